-- Departments and item-department links (issue 5).
INSERT INTO ksItemDepto (IdDepto, nomeDepto, descricaoDepto, ativoDepto, ordemDepto, idDeptoPai) VALUES
    (501, 'Oncologia', 'Medicamentos oncológicos', '1', 1, 0),
    (502, 'Hematologia', '', '1', 2, 0),
    (503, 'Quimioterapia', '', '1', 3, 501),
    (504, 'Suporte', '', '0', 4, 0),
    (505, 'Imunologia', '', '1', 5, 0),
    (506, 'Urologia', '', '1', 6, 0),
    (507, 'Mastologia', '', '1', 7, 0),
    (508, 'Dermatologia', '', '1', 8, 0),
    (509, 'Neurologia', '', '1', 9, 0),
    (510, 'Pediatria', '', '1', 10, 0),
    (511, 'Cirurgia', 'Centro cirúrgico', '1', 3, 501),
    (512, 'Zeladoria', '', '1', 999, 0),
    (513, 'Suprimentos', '', '1', 500, 0),
    (514, 'ONCO PEDIÁTRICA', '', '1', 11, 0);
INSERT INTO ksItemDeptoDetail (ItemId, IdDepto, ItemTipoSaida) VALUES
    ('00101', 501, 1), ('00101', 503, 1), ('00202', 502, 2);
-- A product in eleven departments, enough for a second page of its links.
INSERT INTO ksProduto VALUES ('00505', 'ZOLEDRONICO 4MG');
INSERT INTO ksItemDeptoDetail (ItemId, IdDepto, ItemTipoSaida) SELECT '00505', IdDepto, 1 FROM ksItemDepto WHERE IdDepto BETWEEN 501 AND 511;
