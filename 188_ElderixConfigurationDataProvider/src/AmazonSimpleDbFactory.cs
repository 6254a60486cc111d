/*
 * Wraps the SimpleDB ADO.NET provider behind IRSSBusFactory. Callers get a connection from a
 * connection string, a command, an adapter for that command, and table and column lists read
 * through the connection's GetSchema.
 */
using System.Data;
using System.Data.Common;
using System.Data.CData.SimpleDB;

namespace Elderix.Configuration.DataProviders
{
    public class AmazonSimpleDbFactory : IRSSBusFactory
    {
        public IDbConnection CreateConnection(string connectionString)
        {
            return new SimpleDBConnection(connectionString);
        }

        public IDbCommand CreateCommand()
        {
            return new SimpleDBCommand();
        }

        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The command must come from CreateCommand on this factory, because a command of
            // another provider fails this cast with InvalidCastException.
            return new SimpleDBDataAdapter((SimpleDBCommand)command);
        }

        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // None of the arguments are read, and the result is always an empty string.
            return "";
        }

        public DataTable GetColumnsForTable(IDbConnection connection, string tableName)
        {
            return ((SimpleDBConnection)connection).GetSchema("Columns", new string[] { tableName });
        }

        public DataTable GetTables(IDbConnection connection)
        {
            return ((SimpleDBConnection)connection).GetSchema("Tables");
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
        /// There is no token command here: the result is null, like the three OAuth properties
        /// above.
        /// </summary>
        public IDbCommand CreateGetTokenCommand(IDbConnection connection)
        {
            return null;
        }
    }
}
