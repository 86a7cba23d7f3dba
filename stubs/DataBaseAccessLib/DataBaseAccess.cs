// Stand-in for the DataBaseAccessLib library: opens the site's "defaultConnection" through its
// ADO.NET provider and fills DataTables. SQL Server's "(nolock)" table hint is dropped, since
// SQLite has no such hint; the rest of the statement goes to the provider as written.
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace DataBaseAccessLib
{
    public class DataBaseAccess
    {
        private DbProviderFactory factory;
        private DbConnection connection;

        public bool open()
        {
            try
            {
                ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["defaultConnection"];
                factory = DbProviderFactories.GetFactory(settings.ProviderName);
                connection = factory.CreateConnection();
                connection.ConnectionString = settings.ConnectionString;
                connection.Open();
                return true;
            }
            catch (DbException)
            {
                return false;
            }
        }

        public DataTable getDataTable(string sql, DbParameter[] parameters)
        {
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = sql.Replace("(nolock)", " ");
                if (parameters != null)
                    command.Parameters.AddRange(parameters);
                DataTable table = new DataTable();
                using (DbDataReader reader = command.ExecuteReader())
                    table.Load(reader);
                return table;
            }
        }

        public void close()
        {
            if (connection != null)
                connection.Close();
        }
    }
}
