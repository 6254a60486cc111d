/*
 * Hands out Dynamics GP connections, commands and data adapters through IRSSBusFactory, and reads
 * table and column lists from a Dynamics GP connection's schema collections.
 */
using System.Data;
using System.Data.CData.DynamicsGP;

namespace Elderix.Configuration.DataProviders
{
    public class DynamicsGpFactory : IRSSBusFactory
    {
        public IDbConnection CreateConnection(string connectionString)
        {
            return new DynamicsGPConnection(connectionString);
        }

        public IDbCommand CreateCommand()
        {
            return new DynamicsGPCommand();
        }

        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // A command from another factory fails here, because it is cast to DynamicsGPCommand.
            return new DynamicsGPDataAdapter((DynamicsGPCommand)command);
        }

        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // The arguments are not read, and the result is always an empty string.
            return "";
        }

        public DataTable GetColumnsForTable(IDbConnection connection, string tableName)
        {
            return ((DynamicsGPConnection)connection).GetSchema("Columns", new string[] { tableName });
        }

        public DataTable GetTables(IDbConnection connection)
        {
            return ((DynamicsGPConnection)connection).GetSchema("Tables");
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
        /// Returns null, like the three OAuth properties; nothing here builds a token exchange.
        /// </summary>
        public IDbCommand CreateGetTokenCommand(IDbConnection connection)
        {
            return null;
        }
    }
}
