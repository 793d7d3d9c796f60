-- Base de exemplo para o stand-in do OLE DB (stubs/OleDbConnection.cs): sqlite3 Pxcz01da.db < stubs/Pxcz01da.sql
-- Os tipos declarados são nomes de OleDbType (sem distinguir maiúsculas; o tamanho entre parênteses é ignorado).
CREATE TABLE CLIENTE (
    COD_CLIENTE Integer NOT NULL PRIMARY KEY,
    NOME VarWChar(50) NOT NULL,
    TIPO_PESSOA WChar(1) NOT NULL,
    DATA_CADASTRO Date,
    ATIVO Boolean
);
CREATE TABLE CARTAO (
    NUM_CARTAO Integer NOT NULL,
    COD_CLIENTE Integer NOT NULL,
    BANDEIRA WChar(1) NOT NULL,
    LIMITE Currency,
    PRIMARY KEY (NUM_CARTAO, COD_CLIENTE)
);
