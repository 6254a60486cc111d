/*
 * Gives IRSSBusFactory callers Eloqua connections, commands and data adapters, and lists tables
 * and columns through the connection's GetSchema. Each Create method returns a new object and
 * keeps no state.
 */
using System.Data;
using System.Data.CData.Eloqua;

namespace Elderix.Configuration.DataProviders
{
    public class EloquaFactory : IRSSBusFactory
    {
        public IDbConnection CreateConnection(string connectionString)
        {
            return new EloquaConnection(connectionString);
        }

        public IDbCommand CreateCommand()
        {
            return new EloquaCommand();
        }

        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            return new EloquaDataAdapter((EloquaCommand)command);
        }

        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // Always returns an empty string; username, password, securityToken and url are
            // ignored.
            return "";
        }

        public DataTable GetColumnsForTable(IDbConnection connection, string tableName)
        {
            return ((EloquaConnection)connection).GetSchema("Columns", new string[] { tableName });
        }

        public DataTable GetTables(IDbConnection connection)
        {
            // The connection must be an EloquaConnection, such as one from CreateConnection, or
            // the cast throws.
            return ((EloquaConnection)connection).GetSchema("Tables");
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
        /// There is no token command, so callers get null.
        /// </summary>
        public IDbCommand CreateGetTokenCommand(IDbConnection connection)
        {
            return null;
        }
    }
}
