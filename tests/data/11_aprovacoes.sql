-- Approvals from the mail link (issue 11): approvers of each role, a blocked one, invoices of their own and returns
-- waiting for them (1103 has no destination, so its feedback mail can't go).
INSERT INTO ksUsuario (usuarioId, usuarioLogin, usuarioSenha, usuarioNome, usuarioTipoId, perSacTipo, usuarioAtivo) VALUES
    ('U11GEN', 'u11gen', 'g11', 'Gerson Gerente', 'REP', 'Gen', 1),
    ('U11TEC', 'u11tec', 't11', 'Tania Tecnica', 'REP', 'Tec', 1),
    ('U11BLQ', 'u11blq', 'b11', 'Bruno Bloqueado', 'REP', 'Gen', 0);

INSERT INTO ksHistCliente (estabelecimentoId, nr_pedCli, nr_nota_fis, serie, dataEmissao, natOperacao, clienteErp, clienteRazao, clienteEndereco,
    clienteBairro, clienteCidade, clienteCep, clienteEstado, clienteTransporta, obsNota, valorTotalNf, itemId, itemDescricao, lote, dataValidadeLote,
    quantidade, precoUnitario, valorTotalItem) VALUES
    ('4', 'P1101', '110001', '1', '2026-11-03 00:00:00', '5.102 Venda', 'C1101', 'Hospital Aurora', 'Av. Paulista, 1100', 'Bela Vista', 'São Paulo', '01310-100', 'SP', 'Rápido Sul Transportes', 'Entrega agendada', 1500.00, '00202', 'CISPLATINA 50MG', 'L1101', '2028-06-30 00:00:00', 15, 100.00, 1500.00),
    ('7', 'P1102', '110002', '2', '2026-10-16 00:00:00', '6.102 Venda', 'C1102', 'Clínica Olinda', 'Rua do Sol, 11', 'Carmo', 'Olinda', '53000-000', 'PE', 'Redespacho Nordeste', '', 800.00, '00303', 'DOCETAXEL 80MG', '', NULL, 4, 200.00, 800.00);

INSERT INTO ksControleDevolucao (fadId, usuarioId, estabelecimentoId, nr_nota_fis, serie, nr_pedCli, fadDataEmiss, fadTotalDev, fadCodMot, fadObservacao,
    fadDest, fadDestCC, fadTipoDev, fadSelo, fadMail) VALUES
    (1101, 'U10SAC', '4', '110001', '1', 'P1101', '2026-11-20 09:00:00', 200.00, 4, 'CLIENTE RECUSOU', 'sac11@onco.example;vendas11@onco.example', 'copia11@onco.example', 'P', 1, 0),
    (1102, 'U10SAC', '7', '110002', '2', 'P1102', '2026-11-21 09:00:00', 200.00, 1, 'CAIXA AVARIADA', 'sac11@onco.example', '', 'P', 0, 0),
    (1103, 'U10SAC', '7', '110002', '2', 'P1102', '2026-11-22 09:00:00', 200.00, 1, '', '', '', 'P', 0, 1);
INSERT INTO ksControleDevolucaoItem (fadId, fadCodItem, fadDescItem, fadLote, fadDtValidLote, fadNatOp, fadQtdOrig, fadQtdDevolucao, fadPrecoUnit, fadTotalDevolucao) VALUES
    (1101, '00202', 'CISPLATINA 50MG', 'L1101', '2028-06-30 00:00:00', '5.102 Venda', 15, 2, 100.00, 200.00),
    (1102, '00303', 'DOCETAXEL 80MG', '', NULL, '6.102 Venda', 4, 1, 200.00, 200.00),
    (1103, '00303', 'DOCETAXEL 80MG', '', NULL, '6.102 Venda', 4, 1, 200.00, 200.00);
