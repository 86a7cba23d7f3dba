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
    usuarioUltimoAcesso DATETIME NULL,
    usuarioEmail TEXT NOT NULL DEFAULT '',
    perIpadMode INTEGER NOT NULL DEFAULT 0,
    perWebMode INTEGER NOT NULL DEFAULT 0,
    perXlsExport INTEGER NOT NULL DEFAULT 0,
    gerenteNome TEXT NULL,
    -- the reason and time of the last block (usuarioAtivo 0) or unblock (usuarioAtivo 1)
    blockMotivo TEXT NULL,
    blockData DATETIME NULL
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

-- Product departments; idDeptoPai 0 = no parent. ativoDepto holds '1' or '0'.
CREATE TABLE ksItemDepto (
    IdDepto INTEGER PRIMARY KEY AUTOINCREMENT,
    nomeDepto TEXT NOT NULL,
    descricaoDepto TEXT NOT NULL DEFAULT '',
    ativoDepto TEXT NOT NULL DEFAULT '1',
    ordemDepto INTEGER NOT NULL,
    idDeptoPai INTEGER NOT NULL DEFAULT 0
);

-- The departments an item belongs to, with the item's exit type.
CREATE TABLE ksItemDeptoDetail (
    ItemId TEXT NOT NULL,
    IdDepto INTEGER NOT NULL,
    ItemTipoSaida INTEGER NOT NULL,
    PRIMARY KEY (ItemId, IdDepto)
);

-- Reimbursement rule types: 1 by client, 2 for all, 3 by doctor.
CREATE TABLE ksReembolsoTipoRegra (
    idTipoRole INTEGER PRIMARY KEY,
    tipoRoleDesc TEXT NOT NULL
);
INSERT INTO ksReembolsoTipoRegra VALUES (1, 'Por cliente'), (2, 'Geral'), (3, 'Por médico');

-- Market rules: named groups of establishments.
CREATE TABLE ksReembolsoRegraMercado (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    nomeMercado TEXT NOT NULL
);

CREATE TABLE ksReembolsoRegraMercadoEstabelecimento (
    mercadoRegraId INTEGER NOT NULL,
    estabelecimentoId TEXT NOT NULL,
    PRIMARY KEY (mercadoRegraId, estabelecimentoId)
);

-- Reimbursement rules; cod_estabel '0' stands for all establishments.
CREATE TABLE ksReembolsoRegra (
    idRole INTEGER PRIMARY KEY AUTOINCREMENT,
    cod_estabel TEXT NOT NULL,
    idTipoRole INTEGER NOT NULL,
    cliMedDesc TEXT NULL,
    itemId TEXT NOT NULL,
    vlProdVend NUMERIC NOT NULL,
    vlReemb NUMERIC NOT NULL,
    percReemb NUMERIC NOT NULL,
    dataVigIniRole DATETIME NOT NULL,
    dataVigFimRole DATETIME NOT NULL,
    mercadoRegraID INTEGER NOT NULL
);

-- The mobile price table: one item's prices at one establishment per row, replaced by each import.
-- ItemId is kept with five digits ("00101"), as the query page's filters compare it.
CREATE TABLE ksTabelaPrecoMobile (
    ItemId TEXT NOT NULL,
    ItemDescricao TEXT,
    EstabelecimentoId INTEGER NOT NULL,
    EstabelecimentoDescricao TEXT,
    Laboratorio TEXT,
    Tipo TEXT,
    NomeQuimico TEXT,
    NCM TEXT,
    Categoria TEXT,
    EAN TEXT,
    Observacoes TEXT,
    Hospitalar TEXT,
    Lista TEXT,
    Preco_17 REAL NOT NULL,
    Preco_17_5 REAL NOT NULL,
    Preco_18 REAL NOT NULL,
    Preco_20 REAL NOT NULL,
    PF_CMED_17 REAL NOT NULL,
    PF_CMED_17_5 REAL NOT NULL,
    PF_CMED_18 REAL NOT NULL,
    PF_CMED_20 REAL NOT NULL
);

-- Who imported the mobile price table, and when.
CREATE TABLE ksHistoricoTabelaPrecoMobile (
    idHistorico INTEGER PRIMARY KEY AUTOINCREMENT,
    UsuarioID TEXT NOT NULL,
    UsuarioNome TEXT,
    DataHistorico DATETIME NOT NULL
);

-- Stock reserved for orders: one row per order and product.
CREATE TABLE ksPedidoReserva (
    pedidoId TEXT NOT NULL,
    itemId TEXT NOT NULL,
    pedidoData DATE NOT NULL,
    estabelecimentoId TEXT NOT NULL,
    usuarioId TEXT NOT NULL,
    unidadeNegocioId TEXT NOT NULL,
    quantidade NUMERIC NOT NULL,
    PRIMARY KEY (pedidoId, itemId)
);

-- Sales accounts (teams of issuers), each in one market.
CREATE TABLE ksContaVenda (
    contaId TEXT PRIMARY KEY,
    contaNome TEXT NOT NULL,
    tipoMercado TEXT NOT NULL
);

-- An issuer's sales account and monthly target.
CREATE TABLE ksUsuarioMeta (
    usuarioId TEXT PRIMARY KEY,
    contaId TEXT NOT NULL,
    usuarioMeta NUMERIC NOT NULL DEFAULT 0
);

-- The issuers' orders: their status, value, what of it was invoiced and what came back.
CREATE TABLE ksOperaPay (
    pedidoId TEXT PRIMARY KEY,
    usuarioId TEXT NOT NULL,
    itemId TEXT NOT NULL,
    opData DATE NOT NULL,
    opStatus TEXT NOT NULL,
    opValor NUMERIC NOT NULL DEFAULT 0,
    opFaturado NUMERIC NOT NULL DEFAULT 0,
    opDevolvido NUMERIC NOT NULL DEFAULT 0
);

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

-- The role in the returns workflow (esp_fadcontrole, esp_fadResposta): Sac, Gen, Proc, Tec, Rec, Exp or empty.
ALTER TABLE ksUsuario ADD COLUMN perSacTipo TEXT NOT NULL DEFAULT '';
-- The date the current password was set, and the passwords each login had before.
ALTER TABLE ksUsuario ADD COLUMN usuarioSenhaData DATETIME NULL;
CREATE TABLE ksUsuarioSenhaHistorico (
    usuarioLogin TEXT NOT NULL COLLATE NOCASE,
    usuarioSenha TEXT NOT NULL,
    senhaData DATETIME NOT NULL
);

-- The pages each user opened.
CREATE TABLE ksNaviLog (
    idNaviLog INTEGER PRIMARY KEY AUTOINCREMENT,
    usuarioId TEXT,
    pagina TEXT NOT NULL,
    dataAcesso DATETIME NOT NULL
);

-- The customers' invoices, one row per invoice line.
CREATE TABLE ksHistCliente (
    estabelecimentoId TEXT NOT NULL,
    nr_pedCli TEXT NOT NULL,
    nr_nota_fis TEXT NOT NULL,
    serie TEXT NOT NULL,
    dataEmissao DATETIME NOT NULL,
    natOperacao TEXT NOT NULL DEFAULT '',
    clienteErp TEXT NOT NULL,
    clienteRazao TEXT NOT NULL,
    clienteEndereco TEXT NOT NULL DEFAULT '',
    clienteBairro TEXT NOT NULL DEFAULT '',
    clienteCidade TEXT NOT NULL DEFAULT '',
    clienteCep TEXT NOT NULL DEFAULT '',
    clienteEstado TEXT NOT NULL DEFAULT '',
    clienteTransporta TEXT NOT NULL DEFAULT '',
    obsNota TEXT NOT NULL DEFAULT '',
    valorTotalNf NUMERIC NOT NULL DEFAULT 0,
    itemId TEXT NOT NULL,
    itemDescricao TEXT NOT NULL,
    lote TEXT NOT NULL DEFAULT '',
    dataValidadeLote DATETIME NULL,
    quantidade INTEGER NOT NULL,
    precoUnitario NUMERIC NOT NULL,
    valorTotalItem NUMERIC NOT NULL DEFAULT 0
);

CREATE TABLE ksMotivoDevolucao (
    idMotivo INTEGER PRIMARY KEY,
    motivoDevolucao TEXT NOT NULL
);

-- Returns (FAD): the invoice returned, the answer of each stage (GEN, PROC, TEC, REC, EXP) and who gave it.
CREATE TABLE ksControleDevolucao (
    fadId INTEGER PRIMARY KEY AUTOINCREMENT,
    usuarioId TEXT NOT NULL,
    estabelecimentoId TEXT NOT NULL,
    nr_nota_fis TEXT NOT NULL,
    serie TEXT NOT NULL,
    nr_pedCli TEXT NOT NULL,
    fadDataEmiss DATETIME NOT NULL,
    fadTotalDev NUMERIC NOT NULL DEFAULT 0,
    fadCodMot INTEGER NOT NULL,
    fadObservacao TEXT NOT NULL DEFAULT '',
    fadObservacaoNF TEXT NOT NULL DEFAULT '',
    fadDest TEXT NOT NULL DEFAULT '',
    fadDestCC TEXT NOT NULL DEFAULT '',
    fadTipoDev TEXT NOT NULL DEFAULT '',
    fadSelo INTEGER NOT NULL DEFAULT 0,
    fadCartaConf INTEGER NOT NULL DEFAULT 0,
    fadRepCli INTEGER NOT NULL DEFAULT 0,
    fadAut_Gen INTEGER NOT NULL DEFAULT 0,
    fadAut_GenResp TEXT NOT NULL DEFAULT '',
    fadAut_Exp INTEGER NOT NULL DEFAULT 0,
    fadAut_ExpResp TEXT NOT NULL DEFAULT '',
    fadAut_Tecno INTEGER NOT NULL DEFAULT 0,
    fadAut_TecnoResp TEXT NOT NULL DEFAULT '',
    fadAut_Rec INTEGER NOT NULL DEFAULT 0,
    fadAut_RecResp TEXT NOT NULL DEFAULT '',
    fadAut_Proc INTEGER NOT NULL DEFAULT 0,
    fadAut_ProcResp TEXT NOT NULL DEFAULT '',
    fadMail INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE ksControleDevolucaoItem (
    fadId INTEGER NOT NULL,
    fadCodItem TEXT NOT NULL,
    fadDescItem TEXT NOT NULL DEFAULT '',
    fadLote TEXT NOT NULL DEFAULT '',
    fadDtValidLote DATETIME NULL,
    fadNatOp TEXT NOT NULL DEFAULT '',
    fadQtdOrig INTEGER NOT NULL,
    fadQtdDevolucao INTEGER NOT NULL,
    fadPrecoUnit NUMERIC NOT NULL,
    fadTotalDevolucao NUMERIC NOT NULL
);

CREATE TABLE ksControleDevolucaoFollow (
    idFollow INTEGER PRIMARY KEY AUTOINCREMENT,
    fadId INTEGER NOT NULL,
    dataFollow DATETIME NOT NULL,
    usuarioId TEXT NOT NULL DEFAULT '',
    assuntoFollow TEXT NOT NULL DEFAULT '',
    textoFollow TEXT NOT NULL DEFAULT ''
);

CREATE TABLE ksControleDevolucaoAnexo (
    idtAnexo INTEGER PRIMARY KEY AUTOINCREMENT,
    fadId INTEGER NOT NULL,
    dataAnexo DATETIME NOT NULL,
    caminhoAnexo TEXT NOT NULL,
    nomeAnexo TEXT NOT NULL,
    usuarioId TEXT NOT NULL DEFAULT ''
);

INSERT INTO ksMotivoDevolucao VALUES (1, 'Avaria no transporte'), (2, 'Produto vencido'), (3, 'Erro no pedido'), (4, 'Recusa do cliente');

INSERT INTO ksMenu VALUES ('1', NULL, '~/AppPaginas/Home/Home.aspx', 'Início', 1);
INSERT INTO ksMenu VALUES ('2', NULL, '', 'Cadastros', 2);
INSERT INTO ksMenu VALUES ('3', NULL, '', 'Consultas', 3);
INSERT INTO ksMenu VALUES ('2.99', '2', '~/AppPaginas/Cadastros/OncoTeste.aspx', 'Dados do usuário', 99);

INSERT INTO ksMenu VALUES ('2.31', '2', '~/AppPaginas/Cadastros/esp_BlockUser.aspx', 'Bloqueio de usuários', 131);
INSERT INTO ksMenu VALUES ('2.32', '2', '~/AppPaginas/Cadastros/esp_pefrep.aspx', 'Perfil de representantes', 132);

INSERT INTO ksMenu VALUES ('2.41', '2', '~/AppPaginas/Cadastros/esp_ufcapital.aspx', 'Capitais por UF', 141);
INSERT INTO ksMenu VALUES ('2.42', '2', '~/AppPaginas/Cadastros/esp_ufcapitaltransportadora.aspx', 'Transportadoras por UF', 142);

INSERT INTO ksMenu VALUES ('2.51', '2', '~/AppPaginas/Cadastros/esp_deptos.aspx', 'Departamentos', 501);
INSERT INTO ksMenu VALUES ('2.52', '2', '~/AppPaginas/Cadastros/esp_itensDepto.aspx', 'Itens por departamento', 502);

INSERT INTO ksMenu VALUES ('2.61', '2', '~/AppPaginas/Cadastros/esp_reembolsoregra.aspx', 'Regras de reembolso', 161);
INSERT INTO ksMenu VALUES ('2.62', '2', '~/AppPaginas/Cadastros/CadReembRegraMercEstabelecimento.aspx', 'Regras de mercado', 162);

INSERT INTO ksMenu VALUES ('2.71', '2', '~/AppPaginas/Cadastros/CadTabelaPrecoImportacaoMobile.aspx', 'Importação da tabela de preços mobile', 171);
INSERT INTO ksMenu VALUES ('3.71', '3', '~/AppPaginas/Consultas/esp_tabelaPrecoMobile.aspx', 'Tabela de preços mobile', 171);
INSERT INTO ksMenu VALUES ('3.72', '3', '~/AppPaginas/Consultas/esp_simuladorPrecos.aspx', 'Simulador de preços', 172);

INSERT INTO ksMenu VALUES ('3.80', '3', '~/AppPaginas/Consultas/esp_histcli.aspx', 'Histórico de clientes', 80);
INSERT INTO ksMenu VALUES ('3.81', '3', '~/AppPaginas/Consultas/esp_reservas_con.aspx', 'Reservas', 81);
INSERT INTO ksMenu VALUES ('3.82', '3', '~/AppPaginas/Consultas/esp_rankme.aspx', 'Ranking e metas', 82);

INSERT INTO ksMenu VALUES ('2.91', '2', '~/AppPaginas/Cadastros/esp_gerconf.aspx', 'Configuração de gerentes', 91);
INSERT INTO ksMenu VALUES ('3.91', '3', '~/AppPaginas/Consultas/esp_gernfs.aspx?Dashboard=cliente', 'Notas fiscais por cliente e produto', 91);
INSERT INTO ksMenu VALUES ('3.92', '3', '~/AppPaginas/Consultas/esp_gernfs.aspx?Dashboard=admvendas', 'Notas fiscais (adm. de vendas)', 92);
INSERT INTO ksMenu VALUES ('3.93', '3', '~/AppPaginas/Consultas/esp_gernfs.aspx?Dashboard=estado', 'Notas fiscais por estado', 93);
INSERT INTO ksMenu VALUES ('3.94', '3', '~/AppPaginas/Consultas/esp_gernfs.aspx?Dashboard=representante', 'Notas fiscais por representante', 94);

INSERT INTO ksMenu VALUES ('2.101', '2', '~/AppPaginas/Cadastros/esp_fadcontrole.aspx', 'Controle de devoluções', 101);

INSERT INTO ksMenu VALUES ('2.111', '2', '~/AppPaginas/Cadastros/esp_Mylestones.aspx', 'Marcos das devoluções', 111);
INSERT INTO ksMenu VALUES ('2.112', '2', '~/AppPaginas/Cadastros/esp_modelo_2.aspx', 'Relatório de devoluções', 112);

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

INSERT INTO ksUsuario (usuarioId, usuarioLogin, usuarioSenha, usuarioNome, usuarioTipoId, usuarioGenero, perfilAcessoNome, unidadeNegocioDescricao, perSacTipo)
VALUES ('admin', 'admin', 'admin', 'Administrador', 'ADM', 'M', 'Administrador', 'Matriz', 'Sac');
