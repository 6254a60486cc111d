using System;
using System.Data;
using Elderix.Configuration.DataProviders;
using System.Data.CData.RSS;




namespace Elderix.Configuration.DataProviders
{
    /// <summary>
    /// Factory for RSS feed connections, commands and adapters. Its casts accept only RSS provider
    /// types.
    /// </summary>
    public class RssFactory:IRSSBusFactory
    {
#region Public Members
        /// <summary>
        /// Creates an Rss connection.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public IDbConnection CreateConnection(string connectionString)
        {
            return new RSSConnection(connectionString);
        }

        /// <summary>
        /// Creates an Rss command object.
        /// </summary>
        /// <returns></returns>
        public IDbCommand CreateCommand()
        {
            return new RSSCommand();
        }

        /// <summary>
        /// Creates an Rss data adapter.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The cast throws InvalidCastException unless the command is an RSSCommand.
            return new RSSDataAdapter((RSSCommand)command);
        }

        /// <summary>
        /// Creates a connection string from username, password, security token and url.
        /// Rss does not use these so empty string is always returned.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="securityToken"></param>
        /// <param name="url"></param>
        /// <returns>Connection string for the this provider.</returns>
        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // Every input is ignored, so the result is the same on every call.
            return "";
        }
        /// <summary>
        /// Returns the columns for a given table.
        /// </summary>
        /// <param name="connection">Rss Connection object or derived type</param>
        /// <param name="tableName">Id of an object in Rss</param>
        /// <returns>Collection of Field objects</returns>
        public DataTable GetColumnsForTable(IDbConnection connection, String tableName)
        {
            // Only the table name is passed as a restriction, so the column list is for that table
            // alone.
            return ((RSSConnection)connection).GetSchema("Columns", new String[] {tableName});
        }

        /// <summary>
        /// Returns the tables for the current connection.
        /// </summary>
        /// <param name="connection">Rss connection object or derived type</param>
        /// <returns>DataTable containing the table list</returns>
        public DataTable GetTables(IDbConnection connection)
        {
            // This throws if the connection is not an RSSConnection.
            return ((RSSConnection)connection).GetSchema("Tables");
        }
        #endregion

        #region OAuth members
        /// <summary>
        /// RSS uses no OAuth here. Null from every member tells callers the flow is not supported.
        /// </summary>
        public string OAuthKey { get { return null;}}
        public string OAuthSecret { get{ return null; } }
        public string CallbackUrl { get { return null; } }
        public IDbCommand CreateGetTokenCommand(IDbConnection connection) { return null;}
        #endregion
    }
}
