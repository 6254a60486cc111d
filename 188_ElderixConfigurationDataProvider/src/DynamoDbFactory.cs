/*
 * Connects IRSSBusFactory callers to DynamoDB through its ADO.NET provider. It supplies a
 * connection from a caller's string, an unbound command, an adapter around a command, and schema
 * tables for tables and columns.
 */
using System.Data;
using System.Data.CData.DynamoDB;

namespace Elderix.Configuration.DataProviders
{
    public class DynamoDbFactory : IRSSBusFactory
    {
        public IDbConnection CreateConnection(string connectionString)
        {
            return new DynamoDBConnection(connectionString);
        }

        public IDbCommand CreateCommand()
        {
            return new DynamoDBCommand();
        }

        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The command must be a DynamoDBCommand, normally one returned by CreateCommand, or
            // the cast throws InvalidCastException.
            return new DynamoDBDataAdapter((DynamoDBCommand)command);
        }

        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            return "";
        }

        public DataTable GetColumnsForTable(IDbConnection connection, string tableName)
        {
            // Returns the "Columns" collection restricted to the one table name given.
            return ((DynamoDBConnection)connection).GetSchema("Columns", new string[] { tableName });
        }

        public DataTable GetTables(IDbConnection connection)
        {
            return ((DynamoDBConnection)connection).GetSchema("Tables");
        }

        /// <summary>
        /// This property and the next two return null, since no OAuth settings are held.
        /// </summary>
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
