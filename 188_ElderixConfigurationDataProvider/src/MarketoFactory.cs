using System;
using System.Data;
using Elderix.Configuration.DataProviders;
using System.Data.CData.Marketo;




namespace Elderix.Configuration.DataProviders
{
    /// <summary>
    /// Factory for Marketo connections, commands and adapters. Its casts accept only Marketo
    /// provider types.
    /// </summary>
    public class MarketoFactory:IRSSBusFactory
    {
#region Public Members
        /// <summary>
        /// Creates an Marketo connection.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public IDbConnection CreateConnection(string connectionString)
        {
            return new MarketoConnection(connectionString);
        }

        /// <summary>
        /// Creates an Marketo command object.
        /// </summary>
        /// <returns></returns>
        public IDbCommand CreateCommand()
        {
            return new MarketoCommand();
        }

        /// <summary>
        /// Creates an Marketo data adapter.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The cast throws InvalidCastException unless the command is a MarketoCommand, such as
            // one from CreateCommand.
            return new MarketoDataAdapter((MarketoCommand)command);
        }

        /// <summary>
        /// Creates a connection string from username, password, security token and url.
        /// Marketo does not use these so empty string is always returned.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="securityToken"></param>
        /// <param name="url"></param>
        /// <returns>Connection string for the this provider.</returns>
        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // All the inputs are ignored, so the connection settings must come from the string
            // given to CreateConnection.
            return "";
        }
        /// <summary>
        /// Returns the columns for a given table.
        /// </summary>
        /// <param name="connection">Marketo Connection object or derived type</param>
        /// <param name="tableName">Id of an object in Marketo</param>
        /// <returns>Collection of Field objects</returns>
        public DataTable GetColumnsForTable(IDbConnection connection, String tableName)
        {
            // The table name is the sole restriction, which narrows the column schema to that
            // table.
            return ((MarketoConnection)connection).GetSchema("Columns", new String[] {tableName});
        }

        /// <summary>
        /// Returns the tables for the current connection.
        /// </summary>
        /// <param name="connection">Marketo connection object or derived type</param>
        /// <returns>DataTable containing the table list</returns>
        public DataTable GetTables(IDbConnection connection)
        {
            // The cast requires a MarketoConnection; any other connection type throws.
            return ((MarketoConnection)connection).GetSchema("Tables");
        }
        #endregion

        #region OAuth members
        /// <summary>
        /// Marketo has no OAuth flow here. Null from every member marks it as unsupported.
        /// </summary>
        public string OAuthKey { get { return null;}}
        public string OAuthSecret { get{ return null; } }
        public string CallbackUrl { get { return null; } }
        public IDbCommand CreateGetTokenCommand(IDbConnection connection) { return null;}
        #endregion
    }
}
