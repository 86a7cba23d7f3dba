using System;
using System.Data;
using System.Data.Common;
using OnConect.Repositorio.Factory;

namespace OnConect.Repositorio
{
    /// <summary>
    /// ADO.NET access through the provider and connection string set on RepositorioFactory.
    /// Values go in as parameters named @p0, @p1, ... in the order given.
    /// </summary>
    public abstract class RepositorioBase
    {
        private static DbCommand Comando(DbConnection conexao, string sql, object[] valores)
        {
            DbCommand comando = conexao.CreateCommand();
            comando.CommandText = sql;
            for (int i = 0; i < valores.Length; i++)
            {
                DbParameter parametro = comando.CreateParameter();
                parametro.ParameterName = "@p" + i;
                parametro.Value = valores[i] ?? DBNull.Value;
                comando.Parameters.Add(parametro);
            }
            return comando;
        }

        private static DbConnection Conexao()
        {
            DbConnection conexao = DbProviderFactories.GetFactory(RepositorioFactory.ProviderName).CreateConnection();
            conexao.ConnectionString = RepositorioFactory.ConnectionString;
            conexao.Open();
            return conexao;
        }

        protected static DataTable Consultar(string sql, params object[] valores)
        {
            using (DbConnection conexao = Conexao())
            using (DbCommand comando = Comando(conexao, sql, valores))
            using (DbDataAdapter adaptador = DbProviderFactories.GetFactory(RepositorioFactory.ProviderName).CreateDataAdapter())
            {
                // Filled without the tables' keys, so rows of a join that repeat a key all stay.
                DataTable tabela = new DataTable();
                // Columns hold each row's own value: SQLite types a computed column (SUM, arithmetic, a
                // sub-select) from its first row, so a whole first amount would round the later ones.
                tabela.Columns.CollectionChanged += (s, e) => ((DataColumn)e.Element).DataType = typeof(object);
                adaptador.SelectCommand = comando;
                adaptador.Fill(tabela);
                return tabela;
            }
        }

        protected static int Executar(string sql, params object[] valores)
        {
            using (DbConnection conexao = Conexao())
            using (DbCommand comando = Comando(conexao, sql, valores))
                return comando.ExecuteNonQuery();
        }

        protected static string Texto(DataRow linha, string coluna)
        {
            return linha[coluna] == DBNull.Value ? null : linha[coluna].ToString();
        }

        protected static DateTime? Data(DataRow linha, string coluna)
        {
            return linha[coluna] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(linha[coluna]);
        }
    }
}
