using System;
using System.Data;
using Elderix.Configuration.DataProviders;
using System.Data.CData.HubSpot;




namespace Elderix.Configuration.DataProviders
{
    /// <summary>
    /// Factory for HubSpot connections, commands and adapters. Objects from another provider cannot
    /// be passed back into it.
    /// </summary>
    public class HubSpotFactory:IRSSBusFactory
    {
        #region Public Members
        /// <summary>
        /// Creates an HubSpot connection.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public IDbConnection CreateConnection(string connectionString)
        {
            return new HubSpotConnection(connectionString);
        }

        /// <summary>
        /// Creates an HubSpot command object.
        /// </summary>
        /// <returns></returns>
        public IDbCommand CreateCommand()
        {
            return new HubSpotCommand();
        }

        /// <summary>
        /// Creates an HubSpot data adapter.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The cast throws InvalidCastException unless the command is a HubSpotCommand, such as
            // one from CreateCommand.
            return new HubSpotDataAdapter((HubSpotCommand)command);
        }

        /// <summary>
        /// Creates a connection string from username, password, security token and url.
        /// HubSpot does not use these so an empty string is always returned.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="securityToken"></param>
        /// <param name="url"></param>
        /// <returns>Connection string for the this provider.</returns>
        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // Every input is ignored, so the result is the same whatever credentials are given.
            return "";
        }
        /// <summary>
        /// Returns the columns for a given table.
        /// </summary>
        /// <param name="connection">HubSpot Connection object or derived type</param>
        /// <param name="tableName">Id of an object in HubSpot</param>
        /// <returns>Collection of Field objects</returns>
        public DataTable GetColumnsForTable(IDbConnection connection, String tableName)
        {
            // The single restriction value is the table name, which limits the column list to that
            // table.
            return ((HubSpotConnection)connection).GetSchema("Columns", new String[] {tableName});
        }

        /// <summary>
        /// Returns the tables for the current connection.
        /// </summary>
        /// <param name="connection">HubSpot connection object or derived type</param>
        /// <returns>DataTable containing the table list</returns>
        public DataTable GetTables(IDbConnection connection)
        {
            // The cast requires a HubSpotConnection; passing any other connection type throws.
            return ((HubSpotConnection)connection).GetSchema("Tables");
        }
        #endregion

        #region OAuth members
        /// <summary>
        /// HubSpot uses no OAuth here. Each member returns null to mean the feature is absent.
        /// </summary>
        public string OAuthKey { get { return null;}}
        public string OAuthSecret { get{ return null; } }
        public string CallbackUrl { get { return null; } }
        public IDbCommand CreateGetTokenCommand(IDbConnection connection) { return null;}
        #endregion
    }
}
