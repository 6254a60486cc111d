/*
 * Exposes the API provider's connection, command, data adapter and schema queries through
 * IRSSBusFactory, so callers can read table and column metadata and fill a DataSet without naming
 * provider types.
 */
using System.Data;
using System.Data.Common;
using System.Data.CData.API;

namespace Elderix.Configuration.DataProviders
{
    public class ApisFactory : IRSSBusFactory
    {
        public IDbConnection CreateConnection(string connectionString)
        {
            return new APIConnection(connectionString);
        }

        public IDbCommand CreateCommand()
        {
            return new APICommand();
        }

        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // Only an APICommand fits this cast, so the command must come from CreateCommand on
            // this factory.
            return new APIDataAdapter((APICommand)command);
        }

        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            return "";
        }

        public DataTable GetColumnsForTable(IDbConnection connection, string tableName)
        {
            // The table name is passed as the one restriction value of the "Columns" collection,
            // and the connection must be an APIConnection.
            return ((APIConnection)connection).GetSchema("Columns", new string[] { tableName });
        }

        public DataTable GetTables(IDbConnection connection)
        {
            return ((APIConnection)connection).GetSchema("Tables");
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

        public IDbCommand CreateGetTokenCommand(IDbConnection connection)
        {
            return null;
        }
    }
}
