using System;
using System.Data;
using Elderix.Configuration.DataProviders;
using System.Data.CData.OData;




namespace Elderix.Configuration.DataProviders
{
    /// <summary>
    /// Factory for OData connections, commands and adapters. Its casts accept only OData provider
    /// types.
    /// </summary>
    public class ODataFactory:IRSSBusFactory
    {
#region Public Members
        /// <summary>
        /// Creates an OData connection.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public IDbConnection CreateConnection(string connectionString)
        {
            return new ODataConnection(connectionString);
        }

        /// <summary>
        /// Creates an OData command object.
        /// </summary>
        /// <returns></returns>
        public IDbCommand CreateCommand()
        {
            return new ODataCommand();
        }

        /// <summary>
        /// Creates an OData data adapter.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The cast throws InvalidCastException unless the command is an ODataCommand.
            return new ODataDataAdapter((ODataCommand)command);
        }

        /// <summary>
        /// Creates a connection string from username, password, security token and url.
        /// OData does not use these so empty string is always returned.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="securityToken"></param>
        /// <param name="url"></param>
        /// <returns>Connection string for the this provider.</returns>
        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // All inputs are ignored, so the same value is returned on every call.
            return "";
        }
        /// <summary>
        /// Returns the columns for a given table.
        /// </summary>
        /// <param name="connection">OData Connection object or derived type</param>
        /// <param name="tableName">Id of an object in OData</param>
        /// <returns>Collection of Field objects</returns>
        public DataTable GetColumnsForTable(IDbConnection connection, String tableName)
        {
            // Only the table name is passed as a restriction, so the column list covers that table
            // alone.
            return ((ODataConnection)connection).GetSchema("Columns", new String[] {tableName});
        }

        /// <summary>
        /// Returns the tables for the current connection.
        /// </summary>
        /// <param name="connection">OData connection object or derived type</param>
        /// <returns>DataTable containing the table list</returns>
        public DataTable GetTables(IDbConnection connection)
        {
            // The cast requires an ODataConnection; any other type throws.
            return ((ODataConnection)connection).GetSchema("Tables");
        }
        #endregion

        #region OAuth members
        /// <summary>
        /// OData uses no OAuth here. Null from every member means the flow is not supported.
        /// </summary>
        public string OAuthKey { get { return null;}}
        public string OAuthSecret { get{ return null; } }
        public string CallbackUrl { get { return null; } }
        public IDbCommand CreateGetTokenCommand(IDbConnection connection) { return null;}
        #endregion
    }
}
