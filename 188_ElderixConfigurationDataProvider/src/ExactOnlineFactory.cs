/*
 * Adapts the Exact Online provider to IRSSBusFactory. Connections are built from a caller's
 * string, commands start unbound, adapters wrap a command, and the schema methods read "Tables"
 * and "Columns".
 */
using System.Data;
using System.Data.CData.ExactOnline;

namespace Elderix.Configuration.DataProviders
{
    public class ExactOnlineFactory : IRSSBusFactory
    {
        public IDbConnection CreateConnection(string connectionString)
        {
            return new ExactOnlineConnection(connectionString);
        }

        public IDbCommand CreateCommand()
        {
            return new ExactOnlineCommand();
        }

        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            return new ExactOnlineDataAdapter((ExactOnlineCommand)command);
        }

        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // No connection string is composed here, and every call returns an empty string.
            return "";
        }

        public DataTable GetColumnsForTable(IDbConnection connection, string tableName)
        {
            // Both schema methods cast the connection to ExactOnlineConnection, so a connection of
            // another provider throws.
            return ((ExactOnlineConnection)connection).GetSchema("Columns", new string[] { tableName });
        }

        public DataTable GetTables(IDbConnection connection)
        {
            return ((ExactOnlineConnection)connection).GetSchema("Tables");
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
        /// Returns null, since this factory keeps no OAuth key, secret or callback url.
        /// </summary>
        public IDbCommand CreateGetTokenCommand(IDbConnection connection)
        {
            return null;
        }
    }
}
