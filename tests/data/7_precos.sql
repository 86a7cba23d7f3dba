-- Mobile price table (issue 7): item 07011 at two establishments, 07022 at one, and eight more
-- rows so that the query grid has a second page.
INSERT INTO ksTabelaPrecoMobile VALUES
    ('07011', 'CARBOPLATINA 150MG', 1, 'Onco Matriz Ltda', 'Lab Sete', 'Genérico', 'Carboplatina', '3004.90.79', 'Oncológico', '7890000070111', 'Frasco-ampola', 'Sim', 'Positiva', 10.5, 10.75, 11, 12.25, 12, 12.1, 12.2, 12.3),
    ('07011', 'CARBOPLATINA 150MG', 4, 'Onco Filial São Paulo Ltda', 'Lab Sete', 'Genérico', 'Carboplatina', '3004.90.79', 'Oncológico', '7890000070111', '', 'Sim', 'Positiva', 20, 20, 20, 20, 0, 0, 0, 0),
    ('07022', 'GENCITABINA 1G', 7, 'Onco Filial Recife Ltda', 'Lab Sete', 'Referência', 'Gencitabina', '3004.90.99', 'Oncológico', '7890000070222', '', 'Não', 'Negativa', 30, 30, 30, 30, 0, 0, 0, 0);
WITH RECURSIVE n(x) AS (SELECT 1 UNION ALL SELECT x + 1 FROM n WHERE x < 8)
INSERT INTO ksTabelaPrecoMobile SELECT printf('071%02d', x), printf('VINORELBINA LOTE %02d', x), 7, 'Onco Filial Recife Ltda', 'Lab Sete', 'Genérico', 'Vinorelbina', '', '', '', '', 'Não', 'Neutra', 1, 1, 1, 1, 0, 0, 0, 0 FROM n;
