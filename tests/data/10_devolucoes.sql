-- Returns (issue 10): users of each workflow role, customers' invoices, and returns already open.
INSERT INTO ksUsuario (usuarioId, usuarioLogin, usuarioSenha, usuarioNome, usuarioTipoId, perSacTipo) VALUES
    ('U10SAC', 'u10sac', 'x', 'Sara Atendimento', 'REP', 'Sac'),
    ('U10TEC', 'u10tec', 'x', 'Teresa Tecnica', 'REP', 'Tec'),
    ('U10NADA', 'u10nada', 'x', 'Sem Papel', 'REP', '');

INSERT INTO ksHistCliente (estabelecimentoId, nr_pedCli, nr_nota_fis, serie, dataEmissao, natOperacao, clienteErp, clienteRazao, clienteEndereco,
    clienteBairro, clienteCidade, clienteCep, clienteEstado, clienteTransporta, obsNota, valorTotalNf, itemId, itemDescricao, lote, dataValidadeLote,
    quantidade, precoUnitario, valorTotalItem) VALUES
    ('4', 'P1001', '100001', '1', '2026-11-02 00:00:00', '5.102 Venda', 'C1001', 'Hospital Esperança', 'Rua das Flores, 10', 'Centro', 'São Paulo', '01000-000', 'SP', 'Rápido Sul Transportes', 'Entregar no almoxarifado', 1625.00, '00101', 'PACLITAXEL 100MG', 'L101', '2027-12-31 00:00:00', 10, 12.50, 125.00),
    ('4', 'P1001', '100001', '1', '2026-11-02 00:00:00', '5.102 Venda', 'C1001', 'Hospital Esperança', 'Rua das Flores, 10', 'Centro', 'São Paulo', '01000-000', 'SP', 'Rápido Sul Transportes', 'Entregar no almoxarifado', 1625.00, '00202', 'CISPLATINA 50MG', 'L202', '2028-06-30 00:00:00', 15, 100.00, 1500.00),
    ('7', 'P1002', '100002', '2', '2026-10-15 00:00:00', '6.102 Venda', 'C1002', 'Clínica Recife', 'Av. Boa Viagem, 500', 'Boa Viagem', 'Recife', '51000-000', 'PE', 'Redespacho Nordeste', '', 800.00, '00303', 'DOCETAXEL 80MG', '', NULL, 4, 200.00, 800.00),
    ('1', 'P1003', '100003', '1', '2026-09-01 00:00:00', '5.102 Venda', 'C1003', 'Instituto Oncológico', 'Rua A, 1', 'Centro', 'Campinas', '13000-000', 'SP', 'Expresso Interior', '', 500.00, '00101', 'PACLITAXEL 100MG', 'L103', '2027-01-31 00:00:00', 40, 12.50, 500.00),
    ('1', 'P1004', '100004', '1', '2026-09-05 00:00:00', '5.102 Venda', 'C1003', 'Instituto Oncológico', 'Rua A, 1', 'Centro', 'Campinas', '13000-000', 'SP', 'Expresso Interior', '', 100.00, '00303', 'DOCETAXEL 80MG', 'L104', '2027-03-31 00:00:00', 5, 20.00, 100.00);

-- Twelve more invoices of one customer, so that the invoice search pages.
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 12)
INSERT INTO ksHistCliente (estabelecimentoId, nr_pedCli, nr_nota_fis, serie, dataEmissao, clienteErp, clienteRazao, valorTotalNf, itemId, itemDescricao, quantidade, precoUnitario, valorTotalItem)
SELECT '1', 'P12' || printf('%02d', i), '1200' || printf('%02d', i), '3', '2025-01-' || printf('%02d', i) || ' 00:00:00', 'C1099', 'Farmácia Série', 10, '00303', 'DOCETAXEL 80MG', 1, 10, 10 FROM n;

-- Returns waiting for the manager: 1001 on invoice 100001, 1003 on 100004; 1002 on 100003, approved by the manager and the process;
-- 1004 on 100004, approved by the manager.
INSERT INTO ksControleDevolucao (fadId, usuarioId, estabelecimentoId, nr_nota_fis, serie, nr_pedCli, fadDataEmiss, fadTotalDev, fadCodMot, fadObservacao,
    fadDest, fadTipoDev, fadAut_Gen, fadAut_GenResp, fadAut_Proc, fadAut_ProcResp, fadMail) VALUES
    (1001, 'U10SAC', '4', '100001', '1', 'P1001', '2026-11-10 09:00:00', 25.00, 1, 'CAIXA AMASSADA', 'gerente@onco.example', 'P', 0, '', 0, '', 1),
    (1002, 'U10SAC', '1', '100003', '1', 'P1003', '2026-11-11 09:00:00', 125.00, 2, 'VENCIDO', 'gerente@onco.example', 'P', 1, 'U10SAC', 1, 'U10SAC', 0),
    (1003, 'U10SAC', '1', '100004', '1', 'P1004', '2026-11-12 09:00:00', 20.00, 2, '', 'gerente@onco.example', 'P', 0, '', 0, '', 1),
    (1004, 'U10SAC', '1', '100004', '1', 'P1004', '2026-11-13 09:00:00', 20.00, 2, '', 'gerente@onco.example', 'P', 1, 'U10GER', 0, '', 1);
INSERT INTO ksControleDevolucaoItem (fadId, fadCodItem, fadDescItem, fadLote, fadDtValidLote, fadNatOp, fadQtdOrig, fadQtdDevolucao, fadPrecoUnit, fadTotalDevolucao) VALUES
    (1001, '00101', 'PACLITAXEL 100MG', 'L101', '2027-12-31 00:00:00', '5.102 Venda', 10, 2, 12.50, 25.00),
    (1002, '00101', 'PACLITAXEL 100MG', 'L103', '2027-01-31 00:00:00', '5.102 Venda', 40, 10, 12.50, 125.00),
    (1003, '00303', 'DOCETAXEL 80MG', 'L104', '2027-03-31 00:00:00', '5.102 Venda', 5, 1, 20.00, 20.00),
    (1004, '00303', 'DOCETAXEL 80MG', 'L104', '2027-03-31 00:00:00', '5.102 Venda', 5, 1, 20.00, 20.00);
INSERT INTO ksControleDevolucaoFollow (fadId, dataFollow, usuarioId, assuntoFollow, textoFollow) VALUES
    (1001, '2026-11-10 10:00:00', 'U10SAC', 'COLETA AGENDADA', 'TRANSPORTADORA RETIRA NA SEXTA');
