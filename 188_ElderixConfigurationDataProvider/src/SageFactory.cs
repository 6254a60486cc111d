using System;
using System.Data;
using Elderix.Configuration.DataProviders;
using System.Data.RSSBus.Sage;




namespace Elderix.Configuration.DataProviders
{
    /// <summary>
    /// Factory for Sage connections, commands and adapters. It uses the System.Data.RSSBus.Sage
    /// types, not the CData namespace used by most other factories.
    /// </summary>
    public class SageFactory:IRSSBusFactory
    {
#region Public Members
        /// <summary>
        /// Creates an Sage connection.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public IDbConnection CreateConnection(string connectionString)
        {
            return new SageConnection(connectionString);
        }

        /// <summary>
        /// Creates an Sage command object.
        /// </summary>
        /// <returns></returns>
        public IDbCommand CreateCommand()
        {
            return new SageCommand();
        }

        /// <summary>
        /// Creates an Sage data adapter.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The cast throws InvalidCastException unless the command is a SageCommand.
            return new SageDataAdapter((SageCommand)command);
        }

        /// <summary>
        /// Creates a connection string from username, password, security token and url.
        /// For Sage, the url parameter is not used.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="securityToken"></param>
        /// <param name="url"></param>
        /// <returns>Connection string for the this provider.</returns>
        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // Values are inserted without quoting, so a value that contains ';' would end its key
            // early. Offline=false is always set.
            return String.Format("User={0};Password={1};Security Token={2};Offline=false;", username, password, securityToken);
        }
        /// <summary>
        /// Returns the columns for a given table.
        /// </summary>
        /// <param name="connection">Sage Connection object or derived type</param>
        /// <param name="tableName">Id of an object in Sage</param>
        /// <returns>Collection of Field objects</returns>
        public DataTable GetColumnsForTable(IDbConnection connection, String tableName)
        {
            // The table name is the single restriction, which narrows the column list to that
            // table.
            return ((SageConnection)connection).GetSchema("Columns", new String[] {tableName});
        }

        /// <summary>
        /// Returns the tables for the current connection.
        /// </summary>
        /// <param name="connection">Sage connection object or derived type</param>
        /// <returns>DataTable containing the table list</returns>
        public DataTable GetTables(IDbConnection connection)
        {
            // The cast requires a SageConnection; any other type throws.
            return ((SageConnection)connection).GetSchema("Tables");
        }
        #endregion

        #region OAuth members
        /// <summary>
        /// Sage has no OAuth flow here. Each member returns null.
        /// </summary>
        public string OAuthKey { get { return null;}}
        public string OAuthSecret { get{ return null; } }
        public string CallbackUrl { get { return null; } }
        public IDbCommand CreateGetTokenCommand(IDbConnection connection) { return null;}
        #endregion
    }
}
