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

INSERT INTO ksMenu VALUES ('1', NULL, '~/AppPaginas/Home/Home.aspx', 'Início', 1);
INSERT INTO ksMenu VALUES ('2', NULL, '', 'Cadastros', 2);
INSERT INTO ksMenu VALUES ('3', NULL, '', 'Consultas', 3);
INSERT INTO ksMenu VALUES ('2.99', '2', '~/AppPaginas/Cadastros/OncoTeste.aspx', 'Dados do usuário', 99);

INSERT INTO ksUsuario (usuarioId, usuarioLogin, usuarioSenha, usuarioNome, usuarioTipoId, usuarioGenero, perfilAcessoNome, unidadeNegocioDescricao)
VALUES ('ADMIN', 'admin', 'admin', 'Administrador', 'ADM', 'M', 'Administrador', 'Matriz');
