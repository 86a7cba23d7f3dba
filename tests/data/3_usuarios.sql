-- Users for the block and representative-profile pages (issue 3).
INSERT INTO ksUsuario (usuarioId, usuarioLogin, usuarioSenha, usuarioNome, usuarioAtivo, usuarioTipoId, blockMotivo, blockData) VALUES
    ('u301', 'u301', 'x3', 'Bloqueável Trezentos Um', 1, 'REP', NULL, NULL),
    ('u302', 'u302', 'x3', 'Bloqueado Trezentos Dois', 0, 'REP', 'Licença', '2026-01-05 08:00:00'),
    ('u303', 'u303', 'x3', 'Unidades Trezentos Três', 1, 'GER', NULL, NULL),
    ('u304', 'u304', 'x3', 'Inativo Trezentos Quatro', 0, 'REP', 'Férias', '2026-02-10 09:15:00');
INSERT INTO ksUsuarioUnidadeNegocio VALUES ('u303', 'UN1'), ('u303', 'UN2');
INSERT INTO ksUsuario (usuarioId, usuarioLogin, usuarioSenha, usuarioNome, usuarioTipoId, usuarioEmail, gerenteNome, perWebMode) VALUES
    ('u311', 'u311', 'x3', 'Representante Norte', 'REP', 'norte@onco.com', 'Gerente Norte', 1),
    ('u312', 'u312', 'x3', 'Representante Sul', 'REP', 'sul@onco.com', 'Gerente Sul', 1),
    ('u313', 'u313', 'x3', 'Representante Oeste', 'REP', 'oeste@onco.com', 'Gerente Sul', 0),
    ('u314', 'u314', 'x3', 'Representante Edição', 'REP', 'EDICAO@Onco.com', 'Gerente Leste', 0),
    ('u315', 'u315', 'x3', 'Representante Login', 'REP', 'login@onco.com', 'Gerente Leste', 0);
INSERT INTO ksUsuario (usuarioId, usuarioLogin, usuarioSenha, usuarioNome, usuarioTipoId) VALUES
    ('u321', 'u321', 'x3', 'Paginado 21', 'REP'), ('u322', 'u322', 'x3', 'Paginado 22', 'REP'), ('u323', 'u323', 'x3', 'Paginado 23', 'REP'),
    ('u324', 'u324', 'x3', 'Paginado 24', 'REP'), ('u325', 'u325', 'x3', 'Paginado 25', 'REP'), ('u326', 'u326', 'x3', 'Paginado 26', 'REP'),
    ('u327', 'u327', 'x3', 'Paginado 27', 'REP'), ('u328', 'u328', 'x3', 'Paginado 28', 'REP'), ('u329', 'u329', 'x3', 'Paginado 29', 'REP'),
    ('u330', 'u330', 'x3', 'Paginado 30', 'REP'), ('u331', 'u331', 'x3', 'Paginado 31', 'REP'), ('u332', 'u332', 'x3', 'Paginado 32', 'REP');
