-- Issue 8: reservations, sales accounts, targets and orders of the current month (dates relative to today).
INSERT INTO ksUsuario (usuarioId, usuarioLogin, usuarioSenha, usuarioNome, usuarioTipoId) VALUES
    ('801', '801', 'x', 'Ana Gerente', 'GER'),
    ('802', '802', 'x', 'Bruno Vendedor', 'REP'),
    ('803', '803', 'x', 'Carla Atendente', 'ATD'),
    ('804', '804', 'x', 'Diego Norte', 'REP'),
    ('805', '805', 'x', 'Eva Atacado', 'REP');

INSERT INTO ksPedidoReserva (pedidoId, itemId, pedidoData, estabelecimentoId, usuarioId, unidadeNegocioId, quantidade) VALUES
    ('801R1', '00101', date('now', 'localtime', '-5 days'), '1', '801', 'UN1', 10),
    ('801R2', '00202', date('now', 'localtime', '-10 days'), '4', '802', 'UN2', 5),
    ('801R3', '00303', date('now', 'localtime', '-2 months'), '1', '801', 'UN1', 7);
-- Twelve more of establishment 7, enough for a second page.
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 12)
INSERT INTO ksPedidoReserva (pedidoId, itemId, pedidoData, estabelecimentoId, usuarioId, unidadeNegocioId, quantidade)
SELECT '8P' || printf('%02d', i), '00101', date('now', 'localtime', '-1 days'), '7', '804', 'UN2', i FROM n;

INSERT INTO ksContaVenda VALUES ('801A', 'Conta Sul', 'Varejo'), ('802A', 'Conta Norte', 'Varejo'), ('803A', 'Conta Atacado', 'Atacado'),
    ('804A', 'Conta Sem Meta', 'Varejo');
INSERT INTO ksUsuarioMeta VALUES ('801', '801A', 1000), ('802', '801A', 500), ('803', '802A', 100), ('804', '802A', 2000), ('805', '803A', 1000);

INSERT INTO ksOperaPay (pedidoId, usuarioId, itemId, opData, opStatus, opValor, opFaturado, opDevolvido) VALUES
    ('801P1', '801', '00101', date('now', 'localtime', 'start of month'), 'Faturado', 700, 700, 0),
    ('801P2', '801', '00202', date('now', 'localtime', 'start of month', '+1 day'), 'Devolvido', 500, 500, 100),
    ('801P3', '801', '00303', date('now', 'localtime', 'start of month', '+1 day'), 'Pendente', 300, 0, 0),
    ('801P9', '801', '00101', date('now', 'localtime', 'start of month', '-1 day'), 'Faturado', 999, 999, 0),
    ('802P1', '802', '00303', date('now', 'localtime', 'start of month'), 'Faturado', 300, 300, 0),
    ('804P1', '804', '00101', date('now', 'localtime', 'start of month', '+2 days'), 'Faturado', 100, 100, 0);

-- Issue 16: market Hospitalar, whose first rows hold whole amounts and later ones cents.
INSERT INTO ksUsuario (usuarioId, usuarioLogin, usuarioSenha, usuarioNome, usuarioTipoId) VALUES
    ('806', '806', 'x', 'Fábio Centavos', 'GER'), ('807', '807', 'x', 'Gil Inteiro', 'REP');
INSERT INTO ksContaVenda VALUES ('806A', 'Conta Inteira', 'Hospitalar'), ('806B', 'Conta Centavos', 'Hospitalar');
INSERT INTO ksUsuarioMeta VALUES ('806', '806B', 1000), ('807', '806A', 2000);
INSERT INTO ksOperaPay (pedidoId, usuarioId, itemId, opData, opStatus, opValor, opFaturado, opDevolvido) VALUES
    ('806P1', '806', '00101', date('now', 'localtime', 'start of month'), 'Faturado', 1000, 1000, 0),
    ('806P2', '806', '00202', date('now', 'localtime', 'start of month', '+1 day'), 'Pendente', 250.25, 250.25, 0),
    ('806P3', '806', '00202', date('now', 'localtime', 'start of month', '+1 day'), 'Pendente', 99.99, 99.99, 0),
    ('807P1', '807', '00303', date('now', 'localtime', 'start of month'), 'Faturado', 2000, 2000, 0);

-- Issue 18: names that HTML would encode, and an order of a product the register lacks (no description).
INSERT INTO ksUsuario (usuarioId, usuarioLogin, usuarioSenha, usuarioNome, usuarioTipoId) VALUES ('808', '808', 'x', 'João Atacadista', 'GER');
INSERT INTO ksContaVenda VALUES ('808A', 'Conta São Paulo & Cia', 'Distribuidor');
INSERT INTO ksUsuarioMeta VALUES ('808', '808A', 1000);
INSERT INTO ksOperaPay (pedidoId, usuarioId, itemId, opData, opStatus, opValor, opFaturado, opDevolvido) VALUES
    ('808P1', '808', '00101', date('now', 'localtime', 'start of month'), 'Faturado', 500, 500, 0),
    ('808P2', '808', '09999', date('now', 'localtime', 'start of month'), 'Faturado', 100, 100, 0);

-- Issue 25: a market whose only account has invoiced orders and a goal of zero.
INSERT INTO ksUsuario (usuarioId, usuarioLogin, usuarioSenha, usuarioNome, usuarioTipoId) VALUES ('809', '809', 'x', 'Hugo Meta Zero', 'GER');
INSERT INTO ksContaVenda VALUES ('809A', 'Conta Meta Zero', 'Institucional');
INSERT INTO ksUsuarioMeta VALUES ('809', '809A', 0);
INSERT INTO ksOperaPay (pedidoId, usuarioId, itemId, opData, opStatus, opValor, opFaturado, opDevolvido) VALUES
    ('809P1', '809', '00101', date('now', 'localtime', 'start of month'), 'Faturado', 200, 200, 0);
