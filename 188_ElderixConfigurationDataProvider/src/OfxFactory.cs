using System;
using System.Data;
using Elderix.Configuration.DataProviders;
using System.Data.CData.OFX;




namespace Elderix.Configuration.DataProviders
{
    /// <summary>
    /// Factory for OFX connections, commands and adapters. Objects from another provider are
    /// rejected by its casts.
    /// </summary>
    public class OfxFactory:IRSSBusFactory
    {
#region Public Members
        /// <summary>
        /// Creates an OFX connection.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public IDbConnection CreateConnection(string connectionString)
        {
            return new OFXConnection(connectionString);
        }

        /// <summary>
        /// Creates an OFX command object.
        /// </summary>
        /// <returns></returns>
        public IDbCommand CreateCommand()
        {
            return new OFXCommand();
        }

        /// <summary>
        /// Creates an OFX data adapter.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The cast throws InvalidCastException unless the command is an OFXCommand.
            return new OFXDataAdapter((OFXCommand)command);
        }

        /// <summary>
        /// Creates a connection string from username, password, security token and url.
        /// OFX does not use these so empty string is always returned.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="securityToken"></param>
        /// <param name="url"></param>
        /// <returns>Connection string for the this provider.</returns>
        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // Every input is ignored, so the credentials given have no effect on the result.
            return "";
        }
        /// <summary>
        /// Returns the columns for a given table.
        /// </summary>
        /// <param name="connection">OFX Connection object or derived type</param>
        /// <param name="tableName">Id of an object in OFX</param>
        /// <returns>Collection of Field objects</returns>
        public DataTable GetColumnsForTable(IDbConnection connection, String tableName)
        {
            // The table name is the sole restriction, which limits the column schema to that
            // table.
            return ((OFXConnection)connection).GetSchema("Columns", new String[] {tableName});
        }

        /// <summary>
        /// Returns the tables for the current connection.
        /// </summary>
        /// <param name="connection">OFX connection object or derived type</param>
        /// <returns>DataTable containing the table list</returns>
        public DataTable GetTables(IDbConnection connection)
        {
            // This throws if the connection is not an OFXConnection.
            return ((OFXConnection)connection).GetSchema("Tables");
        }
        #endregion

        #region OAuth members
        /// <summary>
        /// OFX has no OAuth flow here. Each member returns null to show it is absent.
        /// </summary>
        public string OAuthKey { get { return null;}}
        public string OAuthSecret { get{ return null; } }
        public string CallbackUrl { get { return null; } }
        public IDbCommand CreateGetTokenCommand(IDbConnection connection) { return null;}
        #endregion
    }

}
