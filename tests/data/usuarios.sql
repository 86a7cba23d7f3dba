INSERT INTO ksUsuario (usuarioId, usuarioLogin, usuarioSenha, usuarioNome, usuarioAtivo, usuarioTipoId, usuarioGenero, perfilAcessoNome, unidadeNegocioDescricao, usuarioUltimoAcesso)
VALUES ('MARIA', 'maria', 'segredo', 'Maria Souza', 1, 'REP', 'F', 'Representante', 'Oncologia', '2026-03-05 14:30:00');
INSERT INTO ksUsuario (usuarioId, usuarioLogin, usuarioSenha, usuarioNome, usuarioAtivo, usuarioTipoId, usuarioGenero)
VALUES ('INATIVO', 'inativo', 'segredo', 'Usuário Inativo', 0, 'REP', 'M');
