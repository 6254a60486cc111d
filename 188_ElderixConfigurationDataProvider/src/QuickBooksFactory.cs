using System;
using System.Data;
using Elderix.Configuration.DataProviders;
using System.Data.CData.QuickBooks;




namespace Elderix.Configuration.DataProviders
{
    /// <summary>
    /// Factory for QuickBooks desktop connections, commands and adapters. It is separate from the
    /// Online and POS factories, and their objects cannot be mixed.
    /// </summary>
    public class QuickBooksFactory:IRSSBusFactory
    {
#region Public Members
        /// <summary>
        /// Creates an QuickBooks connection.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public IDbConnection CreateConnection(string connectionString)
        {
            return new QuickBooksConnection(connectionString);
        }

        /// <summary>
        /// Creates an QuickBooks command object.
        /// </summary>
        /// <returns></returns>
        public IDbCommand CreateCommand()
        {
            return new QuickBooksCommand();
        }

        /// <summary>
        /// Creates an QuickBooks data adapter.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The cast throws InvalidCastException unless the command is a QuickBooksCommand, not
            // a QuickBooksOnline or POS command.
            return new QuickBooksDataAdapter((QuickBooksCommand)command);
        }

        /// <summary>
        /// Creates a connection string from username, password, security token and url.
        /// QuickBooks does not use these so empty string is always returned.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="securityToken"></param>
        /// <param name="url"></param>
        /// <returns>Connection string for the this provider.</returns>
        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // All inputs are ignored, so the result never depends on the credentials given.
            return "";
        }
        /// <summary>
        /// Returns the columns for a given table.
        /// </summary>
        /// <param name="connection">QuickBooks Connection object or derived type</param>
        /// <param name="tableName">Id of an object in QuickBooks</param>
        /// <returns>Collection of Field objects</returns>
        public DataTable GetColumnsForTable(IDbConnection connection, String tableName)
        {
            // The table name is the single restriction, which narrows the column list to that
            // table.
            return ((QuickBooksConnection)connection).GetSchema("Columns", new String[] {tableName});
        }

        /// <summary>
        /// Returns the tables for the current connection.
        /// </summary>
        /// <param name="connection">QuickBooks connection object or derived type</param>
        /// <returns>DataTable containing the table list</returns>
        public DataTable GetTables(IDbConnection connection)
        {
            // The cast requires a QuickBooksConnection; any other type throws.
            return ((QuickBooksConnection)connection).GetSchema("Tables");
        }
        #endregion

        #region OAuth members
        /// <summary>
        /// QuickBooks has no OAuth flow here. Null from each member marks it as unsupported.
        /// </summary>
        public string OAuthKey { get { return null;}}
        public string OAuthSecret { get{ return null; } }
        public string CallbackUrl { get { return null; } }
        public IDbCommand CreateGetTokenCommand(IDbConnection connection) { return null;}
        #endregion
    }
}
