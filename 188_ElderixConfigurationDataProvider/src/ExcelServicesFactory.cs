/*
 * Implements IRSSBusFactory for the Excel Services provider. Connections come from a caller's
 * connection string, commands and adapters are new objects on each call, and table and column
 * lists come from the connection's GetSchema.
 */
using System.Data;
using System.Data.CData.Excel;
using System.Data.CData.ExcelServices;

namespace Elderix.Configuration.DataProviders
{
    public class ExcelServicesFactory : IRSSBusFactory
    {
        public IDbConnection CreateConnection(string connectionString)
        {
            return new ExcelServicesConnection(connectionString);
        }

        public IDbCommand CreateCommand()
        {
            return new ExcelServicesCommand();
        }

        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The cast to ExcelServicesCommand means the command must be one this factory created.
            return new ExcelServicesDataAdapter((ExcelServicesCommand)command);
        }

        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // Returns an empty string for any arguments.
            return "";
        }

        public DataTable GetColumnsForTable(IDbConnection connection, string tableName)
        {
            return ((ExcelServicesConnection)connection).GetSchema("Columns", new string[] { tableName });
        }

        public DataTable GetTables(IDbConnection connection)
        {
            return ((ExcelServicesConnection)connection).GetSchema("Tables");
        }

        public string OAuthKey
        {
            get { return null; }
        }

        public string OAuthSecret
        {
            get { return null; }
        }

        public string CallbackUrl
        {
            get { return null; }
        }

        /// <summary>
        /// Returns null, as the three OAuth properties do, so no token request can be built here.
        /// </summary>
        public IDbCommand CreateGetTokenCommand(IDbConnection connection)
        {
            return null;
        }
    }
}
