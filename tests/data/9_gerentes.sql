-- Issue 9: invoice dashboards and managers' configuration.
INSERT INTO ksClienteGrupoComercial VALUES ('901', 'Hospitais Públicos'), ('902', 'Clínicas Privadas');
INSERT INTO ksUFCapital (paisId, ufId, ufCapital) VALUES ('001', 'TO', 'Palmas'), ('001', 'TO', 'Araguaína'), ('001', 'TO', 'Gurupi');
INSERT INTO ksUsuario (usuarioId, usuarioLogin, usuarioSenha, usuarioNome, usuarioTipoId) VALUES
    ('9R1', 'u9r1', 'x', 'Carlos Lima', 'REP'), ('9R2', 'u9r2', 'x', 'Ana Prado', 'REP'),
    ('9G1', 'u9g1', 'x', 'Gerente Curva', 'GER'), ('9G2', 'u9g2', 'x', 'Gerente Produtos', 'GER'),
    ('9G3', 'u9g3', 'x', 'Gerente Regional', 'GER'), ('9G4', 'u9g4', 'x', 'Gerente Varejo', 'GER');
-- 9G1 sees product 00202 with the curve; the tests set up 9G2, 9G3 and 9G4.
INSERT INTO ksGerente VALUES (901, '9G1', 1, 1), (902, '9G2', 1, 0), (903, '9G3', 0, 0), (904, '9G4', 0, 0);
INSERT INTO ksGerenteConfigProduto VALUES (901, '00202'), (902, '00101');
-- Eleven more managers, so that the managers' grid has a second page.
WITH RECURSIVE n(i) AS (SELECT 10 UNION ALL SELECT i + 1 FROM n WHERE i < 20)
INSERT INTO ksUsuario (usuarioId, usuarioLogin, usuarioSenha, usuarioNome, usuarioTipoId) SELECT '9G' || i, 'u9g' || i, 'x', 'Gerente Zona ' || i, 'GER' FROM n;
INSERT INTO ksGerente (gerenteId, usuarioId) SELECT 900 + CAST(substr(usuarioId, 3) AS INTEGER), usuarioId FROM ksUsuario WHERE usuarioId LIKE '9G__';

-- This month's lines: sales 2.750,49, returns -250,20.
INSERT INTO ksFatBi (tipo, estabelecimentoId, notaFiscal, emissao, clienteCodigo, clienteNome, clienteGrupoComercialId, representanteId, ufId, cidade, itemId, fornecedorCodigo, fornecedorNome, quantidade, valor, curva, codCurva) VALUES
    ('Fatur', '1', 'NF9001', date('now', 'localtime', 'start of month', '+1 day'), 'C901', 'Hospital Santa Luzia', '901', '9R1', 'SP', 'Campinas', '00101', 'F901', 'Laboratório Alfa', 10, 1500, 'A', 'A1'),
    ('Fatur', '4', 'NF9002', date('now', 'localtime', 'start of month', '+2 day'), 'C902', 'Clínica Boa Saúde', '902', '9R2', 'PE', 'Recife', '00202', 'F902', 'Farmacêutica Beta', 5, 250.5, 'B', 'B2'),
    ('Fatur', '7', 'NF9003', date('now', 'localtime', 'start of month', '+3 day'), 'C903', 'Hospital São Lucas', '901', '9R1', 'TO', 'Palmas', '00303', 'F901', 'Laboratório Alfa', 2, 999.99, 'C', 'C1'),
    ('Devol', '1', 'NF9004', date('now', 'localtime', 'start of month', '+4 day'), 'C901', 'Hospital Santa Luzia', '901', '9R1', 'SP', 'Campinas', '00101', 'F901', 'Laboratório Alfa', -1, -150, 'A', 'A1'),
    ('Devol', '4', 'NF9005', date('now', 'localtime', 'start of month', '+5 day'), 'C902', 'Clínica Boa Saúde', '902', '9R2', 'PE', 'Recife', '00202', 'F902', 'Farmacêutica Beta', -2, -100.2, 'B', 'B2'),
    ('Fatur', '1', 'NF9006', '2021-03-15', 'C901', 'Hospital Santa Luzia', '901', '9R1', 'SP', 'Campinas', '00101', 'F901', 'Laboratório Alfa', 4, 700, 'A', 'A1');
-- January 2020: 120 sales and 105 returns, for paging.
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 120)
INSERT INTO ksFatBi (tipo, estabelecimentoId, notaFiscal, emissao, clienteCodigo, clienteNome, ufId, itemId, quantidade, valor)
SELECT 'Fatur', '1', 'NF9V' || substr('00' || i, -3), '2020-01-10', 'C9V' || i, 'Cliente ' || i, 'SP', '00101', 1, 10 FROM n
UNION ALL SELECT 'Devol', '1', 'NF9D' || substr('00' || i, -3), '2020-01-10', 'C9D' || i, 'Cliente ' || i, 'SP', '00101', -1, -10 FROM n WHERE i <= 105;
