// Stand-in do OLE DB (Microsoft.Jet.OLEDB.4.0) para fora do Windows: o Mono não tem OLE DB nem o provedor Jet.
// Só o que o Pxcwgpxn chama da OleDbConnection; o trabalho é entregue ao SQLite pelo Mono.Data.Sqlite do próprio Mono,
// e o Data Source da conexão é um arquivo de base SQLite. No Windows o projeto não compila este arquivo.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Conexão que lê o esquema (tabelas, colunas e chave primária) de uma base SQLite no formato do OLE DB
    /// </summary>
    public class OleDbConnection
    {
        SqliteConnection conexao;

        /// <summary>
        /// Cadeia de conexão do OLE DB (Provider=...;Data Source=arquivo)
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Abre a base indicada no Data Source; falha se o arquivo não existe, como o Jet
        /// </summary>
        public void Open()
        {
            DbConnectionStringBuilder cadeia = new DbConnectionStringBuilder();
            cadeia.ConnectionString = this.ConnectionString;
            this.conexao = new SqliteConnection(String.Format("Data Source={0};FailIfMissing=True", cadeia["Data Source"]));
            this.conexao.Open();
        }

        /// <summary>
        /// Devolve as tabelas da base, com TABLE_TYPE "TABLE" para as tabelas do usuário
        /// </summary>
        /// <param name="colecao">Coleção do esquema ("Tables")</param>
        public DataTable GetSchema(string colecao)
        {
            DataTable tabelas = this.conexao.GetSchema(colecao);
            foreach (DataRow linha in tabelas.Rows)
            {
                linha["TABLE_TYPE"] = linha["TABLE_TYPE"].ToString().ToUpper();
            }
            return tabelas;
        }

        /// <summary>
        /// Devolve as colunas da tabela com o tipo OLE DB nomeado pelo tipo declarado (Empty quando não nomeia nenhum)
        /// </summary>
        /// <param name="colecao">Coleção do esquema ("Columns")</param>
        /// <param name="restricoes">Catálogo, esquema e nome da tabela</param>
        public DataTable GetSchema(string colecao, string[] restricoes)
        {
            DataTable colunas = new DataTable(colecao);
            colunas.Columns.Add("COLUMN_NAME", typeof(string));
            colunas.Columns.Add("IS_NULLABLE", typeof(Boolean));
            colunas.Columns.Add("DATA_TYPE", typeof(Int32));
            foreach (DataRow linha in this.conexao.GetSchema(colecao, restricoes).Rows)
            {
                OleDbType tipo;
                Enum.TryParse<OleDbType>(linha["DATA_TYPE"].ToString(), true, out tipo);
                colunas.Rows.Add(linha["COLUMN_NAME"], linha["IS_NULLABLE"], (Int32)tipo);
            }
            return colunas;
        }

        /// <summary>
        /// Devolve as colunas da chave primária da tabela (o único esquema que o Pxcwgpxn pede)
        /// </summary>
        /// <param name="esquema">OleDbSchemaGuid.Primary_Keys</param>
        /// <param name="restricoes">Catálogo, esquema e nome da tabela</param>
        public DataTable GetOleDbSchemaTable(Guid esquema, object[] restricoes)
        {
            DataTable chave = new DataTable("Primary_Keys");
            chave.Columns.Add("COLUMN_NAME", typeof(string));
            foreach (DataRow linha in this.conexao.GetSchema("Columns", Array.ConvertAll(restricoes, r => (string)r)).Rows)
            {
                if ((Boolean)linha["PRIMARY_KEY"])
                {
                    chave.Rows.Add(linha["COLUMN_NAME"]);
                }
            }
            return chave;
        }

        /// <summary>
        /// Fecha a base e libera o arquivo
        /// </summary>
        public void Dispose()
        {
            if (this.conexao != null)
            {
                this.conexao.Dispose();
            }
        }
    }
}
