/*
 * Routes IRSSBusFactory requests to the Google Apps provider. It creates new connections from a
 * given string, unbound commands, adapters around those commands, and schema tables of tables and
 * columns.
 */
using System.Data;
using System.Data.CData.GoogleApps;

namespace Elderix.Configuration.DataProviders
{
    public class GoogleAppsFactory : IRSSBusFactory
    {
        public IDbConnection CreateConnection(string connectionString)
        {
            return new GoogleAppsConnection(connectionString);
        }

        public IDbCommand CreateCommand()
        {
            return new GoogleAppsCommand();
        }

        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // Requires a GoogleAppsCommand; any other command type throws InvalidCastException.
            return new GoogleAppsDataAdapter((GoogleAppsCommand)command);
        }

        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // Returns an empty string and reads none of its arguments.
            return "";
        }

        public DataTable GetColumnsForTable(IDbConnection connection, string tableName)
        {
            return ((GoogleAppsConnection)connection).GetSchema("Columns", new string[] { tableName });
        }

        public DataTable GetTables(IDbConnection connection)
        {
            // GetSchema is called on the connection cast to GoogleAppsConnection, so the
            // connection must come from CreateConnection here.
            return ((GoogleAppsConnection)connection).GetSchema("Tables");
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
        /// Returns null, and the OAuth properties are null as well.
        /// </summary>
        public IDbCommand CreateGetTokenCommand(IDbConnection connection)
        {
            return null;
        }
    }
}
