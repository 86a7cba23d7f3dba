-- Registers that several areas' tests share. Each area's own rows go in its own file, with keys
-- that start with its issue number so that no two files collide.
INSERT INTO ksEstabelecimento VALUES ('1', 'Onco Matriz Ltda'), ('4', 'Onco Filial São Paulo Ltda'), ('7', 'Onco Filial Recife Ltda');
INSERT INTO ksProduto VALUES ('00101', 'PACLITAXEL 100MG'), ('00202', 'CISPLATINA 50MG'), ('00303', 'DOCETAXEL 80MG');
INSERT INTO ksTransportadora VALUES ('T1', 'Rápido Sul Transportes'), ('T2', 'Expresso Interior'), ('T3', 'Redespacho Nordeste');
INSERT INTO ksUnidadeNegocio VALUES ('UN1', 'Oncologia'), ('UN2', 'Hospitalar');
