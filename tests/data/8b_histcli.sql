-- Issue 8: customer history (esp_histcli); dates relative to today.
-- Customer 8C01: twelve invoices, one a day back from yesterday, enough for a second page.
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 12)
INSERT INTO ksHistCliente (estabelecimentoId, nr_pedCli, nr_nota_fis, serie, dataEmissao, clienteErp, clienteRazao, clienteCidade, clienteEstado, obsNota,
    valorTotalNf, itemId, itemDescricao, quantidade, precoUnitario, valorTotalItem)
SELECT '1', '8H' || printf('%02d', i), '8N' || printf('%02d', i), '1', datetime('now', 'localtime', '-' || i || ' days'), '8C01', 'Hospital Oitavo Alfa',
    'São Paulo', 'SP', CASE i WHEN 1 THEN 'Entregar na farmácia central' ELSE '' END, 25, '00101', 'PACLITAXEL 100MG', 2, 12.50, 25 FROM n;

INSERT INTO ksHistCliente (estabelecimentoId, nr_pedCli, nr_nota_fis, serie, dataEmissao, clienteErp, clienteRazao, clienteCidade, clienteEstado,
    valorTotalNf, itemId, itemDescricao, lote, quantidade, precoUnitario, valorTotalItem) VALUES
    ('4', '8H20', '8N20', '1', datetime('now', 'localtime', '-3 days'), '8C02', 'Clínica Oito Beta', 'Recife', 'PE', 500, '00202', 'CISPLATINA 50MG', '8L20', 5, 100, 500),
    ('7', '8H21', '8N21', '1', datetime('now', 'localtime', '-45 days'), '8C02', 'Clínica Oito Beta', 'Recife', 'PE', 800, '00303', 'DOCETAXEL 80MG', '8L21', 4, 200, 800),
    ('4', '8H22', '8N22', '1', datetime('now', 'localtime', '-70 days'), '8C02', 'Clínica Oito Beta', 'Recife', 'PE', 100, '00202', 'CISPLATINA 50MG', '8L22', 1, 100, 100),
    ('1', '8H30', '8N30', '2', datetime('now', 'localtime', '-2 days'), '8C03', 'Hospital Oitavo Gama', 'Campinas', 'SP', 50, '00303', 'DOCETAXEL 80MG', '', 1, 50, 50);

-- Eleven customers of old invoices, enough for a second page of the customer search.
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 11)
INSERT INTO ksHistCliente (estabelecimentoId, nr_pedCli, nr_nota_fis, serie, dataEmissao, clienteErp, clienteRazao, valorTotalNf, itemId, itemDescricao, quantidade, precoUnitario, valorTotalItem)
SELECT '7', '8H4' || printf('%02d', i), '8N4' || printf('%02d', i), '1', '2020-01-01 00:00:00', '8C4' || printf('%02d', i), 'Posto Oito ' || printf('%02d', i), 1, '00101', 'PACLITAXEL 100MG', 1, 1, 1 FROM n;
