-- Schema of the site's database (SQLite) and the rows the program itself needs.
CREATE TABLE ksMenu (
    menuId TEXT PRIMARY KEY,
    menuIdPai TEXT NULL,
    menuURL TEXT NOT NULL DEFAULT '',
    menuDescricao TEXT NOT NULL,
    menuOrdem INTEGER NOT NULL
);

CREATE TABLE ksUsuario (
    usuarioId TEXT PRIMARY KEY,
    usuarioLogin TEXT NOT NULL UNIQUE COLLATE NOCASE,
    usuarioSenha TEXT NOT NULL,
    usuarioNome TEXT NOT NULL,
    usuarioAtivo INTEGER NOT NULL DEFAULT 1,
    usuarioTipoId TEXT NOT NULL,
    usuarioGenero TEXT NOT NULL DEFAULT 'M',
    perfilAcessoNome TEXT,
    unidadeNegocioDescricao TEXT,
    usuarioUltimoAcesso DATETIME NULL
);

CREATE TABLE ksUnidadeNegocio (
    unidadeNegocioId TEXT PRIMARY KEY,
    unidadeNegocioDescricao TEXT NOT NULL
);

CREATE TABLE ksUsuarioUnidadeNegocio (
    usuarioId TEXT NOT NULL,
    unidadeNegocioId TEXT NOT NULL,
    PRIMARY KEY (usuarioId, unidadeNegocioId)
);

CREATE TABLE ksEstabelecimento (
    estabelecimentoId TEXT PRIMARY KEY,
    estabelecimentoRazaoSocial TEXT NOT NULL
);

CREATE TABLE ksProduto (
    itemId TEXT PRIMARY KEY,
    itemDescricao TEXT NOT NULL
);

CREATE TABLE ksPais (
    paisId TEXT PRIMARY KEY,
    paisNome TEXT NOT NULL
);

CREATE TABLE ksUF (
    ufId TEXT NOT NULL,
    paisId TEXT NOT NULL,
    estadoNome TEXT NOT NULL,
    PRIMARY KEY (ufId, paisId)
);

CREATE TABLE ksTransportadora (
    transportadoraId TEXT PRIMARY KEY,
    transportadoraNome TEXT NOT NULL
);

-- The cities registered per state; an assignment below names its state's capital among them.
CREATE TABLE ksUFCapital (
    idUfCapital INTEGER PRIMARY KEY AUTOINCREMENT,
    paisId TEXT NOT NULL,
    ufId TEXT NOT NULL,
    ufCapital TEXT NOT NULL
);

-- The carriers an establishment uses in a state: for the capital, the interior, and the redispatches.
CREATE TABLE ksUFCapitalTransportadora (
    idUfCapitalTransportadora INTEGER PRIMARY KEY AUTOINCREMENT,
    estabelecimentoId TEXT NOT NULL,
    ufId TEXT NOT NULL,
    IdUfCapital INTEGER NOT NULL,
    transportadoraIdCapital TEXT NOT NULL,
    transportadoraIdInterior TEXT NOT NULL,
    transportadoraIdRedespCapital TEXT NULL,
    transportadoraIdRedespInterior TEXT NULL
);

-- issue 3: tables


-- issue 4: tables


-- issue 5: tables


-- issue 6: tables


-- issue 7: tables


-- issue 8: tables


-- issue 9: tables
CREATE TABLE ksClienteGrupoComercial (
    clienteGrupoComercialId TEXT PRIMARY KEY,
    clienteGrupoComercialNome TEXT NOT NULL
);

-- Invoice lines for the dashboards: tipo 'Fatur' (sales) or 'Devol' (returns, negative amounts);
-- representanteId is a user of type 'REP'; curva/codCurva are the line's curve class and code.
CREATE TABLE ksFatBi (
    fatBiId INTEGER PRIMARY KEY AUTOINCREMENT,
    tipo TEXT NOT NULL,
    estabelecimentoId TEXT NOT NULL,
    notaFiscal TEXT NOT NULL,
    emissao DATE NOT NULL,
    clienteCodigo TEXT NOT NULL,
    clienteNome TEXT NOT NULL,
    clienteGrupoComercialId TEXT NOT NULL DEFAULT '',
    representanteId TEXT NOT NULL DEFAULT '',
    ufId TEXT NOT NULL,
    cidade TEXT NOT NULL DEFAULT '',
    itemId TEXT NOT NULL,
    fornecedorCodigo TEXT NOT NULL DEFAULT '',
    fornecedorNome TEXT NOT NULL DEFAULT '',
    quantidade NUMERIC NOT NULL DEFAULT 0,
    valor NUMERIC NOT NULL DEFAULT 0,
    curva TEXT NOT NULL DEFAULT '',
    codCurva TEXT NOT NULL DEFAULT ''
);

-- Managers (users) and their dashboard configuration: tipo 0 regional (client groups x cities),
-- 1 products, 2 retail outlets; gerenteExibeCurva 1 shows the curve columns.
CREATE TABLE ksGerente (
    gerenteId INTEGER PRIMARY KEY,
    usuarioId TEXT NOT NULL UNIQUE,
    gerenteTipo INTEGER NOT NULL DEFAULT 0,
    gerenteExibeCurva INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE ksGerenteConfigProduto (
    gerenteId INTEGER NOT NULL,
    itemId TEXT NOT NULL
);

CREATE TABLE ksGerenteConfigGeo (
    gerenteId INTEGER NOT NULL,
    clienteGrupoComercialId TEXT NOT NULL,
    ufId TEXT NOT NULL,
    cidade TEXT NOT NULL
);

CREATE TABLE ksGerenteConfigVarejo (
    gerenteId INTEGER NOT NULL,
    estabelecimentoId TEXT NOT NULL
);


-- issue 10: tables


-- issue 11: tables


INSERT INTO ksMenu VALUES ('1', NULL, '~/AppPaginas/Home/Home.aspx', 'Início', 1);
INSERT INTO ksMenu VALUES ('2', NULL, '', 'Cadastros', 2);
INSERT INTO ksMenu VALUES ('3', NULL, '', 'Consultas', 3);
INSERT INTO ksMenu VALUES ('2.99', '2', '~/AppPaginas/Cadastros/OncoTeste.aspx', 'Dados do usuário', 99);

-- menu rows by issue
-- issue 3: menu

-- issue 4: menu

-- issue 5: menu

-- issue 6: menu

-- issue 7: menu

-- issue 8: menu

-- issue 9: menu
INSERT INTO ksMenu VALUES ('2.91', '2', '~/AppPaginas/Cadastros/esp_gerconf.aspx', 'Configuração de gerentes', 91);
INSERT INTO ksMenu VALUES ('3.91', '3', '~/AppPaginas/Consultas/esp_gernfs.aspx?Dashboard=cliente', 'Notas fiscais por cliente e produto', 91);
INSERT INTO ksMenu VALUES ('3.92', '3', '~/AppPaginas/Consultas/esp_gernfs.aspx?Dashboard=admvendas', 'Notas fiscais (adm. de vendas)', 92);
INSERT INTO ksMenu VALUES ('3.93', '3', '~/AppPaginas/Consultas/esp_gernfs.aspx?Dashboard=estado', 'Notas fiscais por estado', 93);
INSERT INTO ksMenu VALUES ('3.94', '3', '~/AppPaginas/Consultas/esp_gernfs.aspx?Dashboard=representante', 'Notas fiscais por representante', 94);

-- issue 10: menu

-- issue 11: menu


INSERT INTO ksPais VALUES ('001', 'Brasil');
INSERT INTO ksUF (ufId, paisId, estadoNome) VALUES
    ('AC', '001', 'Acre'),
    ('AL', '001', 'Alagoas'),
    ('AP', '001', 'Amapá'),
    ('AM', '001', 'Amazonas'),
    ('BA', '001', 'Bahia'),
    ('CE', '001', 'Ceará'),
    ('DF', '001', 'Distrito Federal'),
    ('ES', '001', 'Espírito Santo'),
    ('GO', '001', 'Goiás'),
    ('MA', '001', 'Maranhão'),
    ('MT', '001', 'Mato Grosso'),
    ('MS', '001', 'Mato Grosso do Sul'),
    ('MG', '001', 'Minas Gerais'),
    ('PA', '001', 'Pará'),
    ('PB', '001', 'Paraíba'),
    ('PR', '001', 'Paraná'),
    ('PE', '001', 'Pernambuco'),
    ('PI', '001', 'Piauí'),
    ('RJ', '001', 'Rio de Janeiro'),
    ('RN', '001', 'Rio Grande do Norte'),
    ('RS', '001', 'Rio Grande do Sul'),
    ('RO', '001', 'Rondônia'),
    ('RR', '001', 'Roraima'),
    ('SC', '001', 'Santa Catarina'),
    ('SP', '001', 'São Paulo'),
    ('SE', '001', 'Sergipe'),
    ('TO', '001', 'Tocantins');

INSERT INTO ksUsuario (usuarioId, usuarioLogin, usuarioSenha, usuarioNome, usuarioTipoId, usuarioGenero, perfilAcessoNome, unidadeNegocioDescricao)
VALUES ('ADMIN', 'admin', 'admin', 'Administrador', 'ADM', 'M', 'Administrador', 'Matriz');
