/*
 * Serves FreshBooks connections, commands and data adapters through IRSSBusFactory, and returns
 * the provider's "Tables" and "Columns" schema collections for a FreshBooks connection.
 */
using System.Data;
using System.Data.CData.FreshBooks;

namespace Elderix.Configuration.DataProviders
{
    public class FreshbooksFactory : IRSSBusFactory
    {
        public IDbConnection CreateConnection(string connectionString)
        {
            return new FreshBooksConnection(connectionString);
        }

        public IDbCommand CreateCommand()
        {
            return new FreshBooksCommand();
        }

        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // A command that is not a FreshBooksCommand, such as one from another factory, throws
            // InvalidCastException here.
            return new FreshBooksDataAdapter((FreshBooksCommand)command);
        }

        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // The four arguments are unused, and the result is always an empty string.
            return "";
        }

        public DataTable GetColumnsForTable(IDbConnection connection, string tableName)
        {
            // The table name is the only restriction value, which restricts the collection to that
            // table.
            return ((FreshBooksConnection)connection).GetSchema("Columns", new string[] { tableName });
        }

        public DataTable GetTables(IDbConnection connection)
        {
            return ((FreshBooksConnection)connection).GetSchema("Tables");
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
        /// Returns null, like the OAuth properties above.
        /// </summary>
        public IDbCommand CreateGetTokenCommand(IDbConnection connection)
        {
            return null;
        }
    }
}
