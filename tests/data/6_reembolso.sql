-- Issue 6: reimbursement rules and market rules.
INSERT INTO ksEstabelecimento VALUES ('601', 'Onco Loja 601'), ('602', 'Onco Loja 602'), ('603', 'Onco Loja 603'), ('604', 'Onco Loja 604'),
    ('605', 'Onco Loja 605'), ('606', 'Onco Loja 606'), ('607', 'Onco Loja 607'), ('608', 'Onco Loja 608');

INSERT INTO ksReembolsoRegraMercado VALUES (690, 'Mercado Sul'), (691, 'Mercado Grande'), (692, 'Mercado Norte');
INSERT INTO ksReembolsoRegraMercadoEstabelecimento VALUES (690, '1'), (690, '4'),
    (691, '1'), (691, '4'), (691, '7'), (691, '601'), (691, '602'), (691, '603'), (691, '604'), (691, '605'), (691, '606'), (691, '607'), (691, '608');

INSERT INTO ksReembolsoRegra VALUES
    (601, '1', 1, 'Ana Lima', '00101', 100, 0, 0, '2026-01-01 00:00:00', '2026-12-31 00:00:00', 690),
    (602, '4', 1, 'Bruno Alves', '00101', 0, 20, 0, '2026-01-01 00:00:00', '2026-12-31 00:00:00', 690),
    (603, '4', 3, 'Carlos Mendes', '00202', 150, 0, 5, '2026-02-01 00:00:00', '2026-06-30 00:00:00', 691),
    (604, '0', 2, NULL, '00303', 0, 0, 12.5, '2026-01-01 00:00:00', '2026-12-31 00:00:00', 691),
    (605, '7', 3, 'Ana Paula Reis', '00202', 0, 35, 0, '2026-01-01 00:00:00', '2026-12-31 00:00:00', 692);
INSERT INTO ksReembolsoRegra
    WITH RECURSIVE n(i) AS (SELECT 606 UNION ALL SELECT i + 1 FROM n WHERE i < 612)
    SELECT i, '1', 2, NULL, '00303', 0, 0, 2, '2026-01-01 00:00:00', '2026-12-31 00:00:00', 692 FROM n;
