-- issue 4: cities per state (capitals and one interior city) and carrier assignments.
INSERT INTO ksUFCapital (idUfCapital, paisId, ufId, ufCapital) VALUES
    (401, '001', 'AC', 'Rio Branco'),
    (402, '001', 'AL', 'Maceió'),
    (403, '001', 'AM', 'Manaus'),
    (404, '001', 'BA', 'Salvador'),
    (405, '001', 'CE', 'Fortaleza'),
    (406, '001', 'DF', 'Brasília'),
    (407, '001', 'ES', 'Vitória'),
    (408, '001', 'GO', 'Goiânia'),
    (409, '001', 'MG', 'Belo Horizonte'),
    (410, '001', 'PE', 'Recife'),
    (411, '001', 'RJ', 'Rio de Janeiro'),
    (412, '001', 'SP', 'São Paulo'),
    (413, '001', 'SP', 'Campinas');
INSERT INTO ksUFCapitalTransportadora (idUfCapitalTransportadora, estabelecimentoId, ufId, IdUfCapital, transportadoraIdCapital, transportadoraIdInterior, transportadoraIdRedespCapital, transportadoraIdRedespInterior) VALUES
    (401, '1', 'AC', 401, 'T1', 'T2', NULL, NULL),
    (402, '1', 'AL', 402, 'T1', 'T2', NULL, NULL),
    (403, '1', 'AM', 403, 'T1', 'T2', NULL, NULL),
    (404, '1', 'BA', 404, 'T1', 'T2', NULL, NULL),
    (405, '1', 'CE', 405, 'T1', 'T2', NULL, NULL),
    (406, '1', 'DF', 406, 'T1', 'T2', NULL, NULL),
    (407, '1', 'ES', 407, 'T1', 'T2', NULL, NULL),
    (408, '1', 'GO', 408, 'T1', 'T2', NULL, NULL),
    (409, '1', 'MG', 409, 'T1', 'T2', NULL, NULL),
    (410, '7', 'PE', 410, 'T3', 'T2', 'T1', NULL),
    (411, '4', 'SP', 412, 'T2', 'T1', 'T3', NULL);
