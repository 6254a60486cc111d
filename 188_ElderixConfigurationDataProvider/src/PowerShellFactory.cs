using System;
using System.Data;
using Elderix.Configuration.DataProviders;
using System.Data.CData.PowerShell;




namespace Elderix.Configuration.DataProviders
{
    /// <summary>
    /// Factory for PowerShell connections, commands and adapters. Its casts tie all inputs to the
    /// PowerShell provider types.
    /// </summary>
    public class PowerShellFactory:IRSSBusFactory
    {
#region Public Members
        /// <summary>
        /// Creates an PowerShell connection.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public IDbConnection CreateConnection(string connectionString)
        {
            return new PowerShellConnection(connectionString);
        }

        /// <summary>
        /// Creates an PowerShell command object.
        /// </summary>
        /// <returns></returns>
        public IDbCommand CreateCommand()
        {
            return new PowerShellCommand();
        }

        /// <summary>
        /// Creates an PowerShell data adapter.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The cast throws InvalidCastException unless the command is a PowerShellCommand, such
            // as one from CreateCommand.
            return new PowerShellDataAdapter((PowerShellCommand)command);
        }

        /// <summary>
        /// Creates a connection string from username, password, security token and url.
        /// PowerShell does not use these so empty string is always returned.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="securityToken"></param>
        /// <param name="url"></param>
        /// <returns>Connection string for the this provider.</returns>
        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // All four inputs are ignored, so every call returns the same value.
            return "";
        }
        /// <summary>
        /// Returns the columns for a given table.
        /// </summary>
        /// <param name="connection">PowerShell Connection object or derived type</param>
        /// <param name="tableName">Id of an object in PowerShell</param>
        /// <returns>Collection of Field objects</returns>
        public DataTable GetColumnsForTable(IDbConnection connection, String tableName)
        {
            // Only the table name is given as a restriction, so the columns returned are for that
            // table alone.
            return ((PowerShellConnection)connection).GetSchema("Columns", new String[] {tableName});
        }

        /// <summary>
        /// Returns the tables for the current connection.
        /// </summary>
        /// <param name="connection">PowerShell connection object or derived type</param>
        /// <returns>DataTable containing the table list</returns>
        public DataTable GetTables(IDbConnection connection)
        {
            // The cast requires a PowerShellConnection; any other connection type throws.
            return ((PowerShellConnection)connection).GetSchema("Tables");
        }
        #endregion

        #region OAuth members
        /// <summary>
        /// There is no OAuth support here. Callers get null from every member.
        /// </summary>
        public string OAuthKey { get { return null;}}
        public string OAuthSecret { get{ return null; } }
        public string CallbackUrl { get { return null; } }
        public IDbCommand CreateGetTokenCommand(IDbConnection connection) { return null;}
        #endregion
    }
}
