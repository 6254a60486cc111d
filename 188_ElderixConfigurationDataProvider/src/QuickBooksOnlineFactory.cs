using System;
using System.Data;
using Elderix.Configuration.DataProviders;
using System.Data.CData.QuickBooksOnline;




namespace Elderix.Configuration.DataProviders
{
    /// <summary>
    /// Factory for QuickBooks Online connections, commands and adapters. Its types are distinct
    /// from the desktop and POS providers, so objects cannot be passed between them.
    /// </summary>
    public class QuickBooksOnlineFactory:IRSSBusFactory
    {
#region Public Members
        /// <summary>
        /// Creates an QuickBooksOnline connection.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public IDbConnection CreateConnection(string connectionString)
        {
            return new QuickBooksOnlineConnection(connectionString);
        }

        /// <summary>
        /// Creates an QuickBooksOnline command object.
        /// </summary>
        /// <returns></returns>
        public IDbCommand CreateCommand()
        {
            return new QuickBooksOnlineCommand();
        }

        /// <summary>
        /// Creates an QuickBooksOnline data adapter.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The cast throws InvalidCastException unless the command is a
            // QuickBooksOnlineCommand.
            return new QuickBooksOnlineDataAdapter((QuickBooksOnlineCommand)command);
        }

        /// <summary>
        /// Creates a connection string from username, password, security token and url.
        /// QuickBooksOnline does not use these so empty string is always returned.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="securityToken"></param>
        /// <param name="url"></param>
        /// <returns>Connection string for the this provider.</returns>
        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // Every input is ignored, so the same value is returned on every call.
            return "";
        }
        /// <summary>
        /// Returns the columns for a given table.
        /// </summary>
        /// <param name="connection">QuickBooksOnline Connection object or derived type</param>
        /// <param name="tableName">Id of an object in QuickBooksOnline</param>
        /// <returns>Collection of Field objects</returns>
        public DataTable GetColumnsForTable(IDbConnection connection, String tableName)
        {
            // Only the table name is passed as a restriction, so columns are returned for that
            // table alone.
            return ((QuickBooksOnlineConnection)connection).GetSchema("Columns", new String[] {tableName});
        }

        /// <summary>
        /// Returns the tables for the current connection.
        /// </summary>
        /// <param name="connection">QuickBooksOnline connection object or derived type</param>
        /// <returns>DataTable containing the table list</returns>
        public DataTable GetTables(IDbConnection connection)
        {
            // This throws if the connection is not a QuickBooksOnlineConnection.
            return ((QuickBooksOnlineConnection)connection).GetSchema("Tables");
        }
        #endregion

        #region OAuth members
        /// <summary>
        /// Although this provider is online, no OAuth values are supplied here; every member
        /// returns null.
        /// </summary>
        public string OAuthKey { get { return null;}}
        public string OAuthSecret { get{ return null; } }
        public string CallbackUrl { get { return null; } }
        public IDbCommand CreateGetTokenCommand(IDbConnection connection) { return null;}
        #endregion
    }
}
