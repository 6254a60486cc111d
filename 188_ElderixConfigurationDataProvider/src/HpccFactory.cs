using System;
using System.Data;
using Elderix.Configuration.DataProviders;
using System.Data.CData.HPCC;




namespace Elderix.Configuration.DataProviders
{
    /// <summary>
    /// Factory for HPCC connections, commands and adapters. Every object it builds is the
    /// HPCC-specific type, so they can only be mixed with each other.
    /// </summary>
    public class HpccFactory:IRSSBusFactory
    {
#region Public Members
        /// <summary>
        /// Creates an HPCC connection.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public IDbConnection CreateConnection(string connectionString)
        {
            return new HPCCConnection(connectionString);
        }

        /// <summary>
        /// Creates an HPCC command object.
        /// </summary>
        /// <returns></returns>
        public IDbCommand CreateCommand()
        {
            return new HPCCCommand();
        }

        /// <summary>
        /// Creates an HPCC data adapter.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The cast throws InvalidCastException unless the command came from CreateCommand
            // here, or is another HPCCCommand.
            return new HPCCDataAdapter((HPCCCommand)command);
        }

        /// <summary>
        /// Creates a connection string from username, password, security token and url.
        /// HPCC does not use these so empty string is always returned.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="securityToken"></param>
        /// <param name="url"></param>
        /// <returns>Connection string for the this provider.</returns>
        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // All four inputs are ignored, so the caller must get the full connection string some
            // other way.
            return "";
        }
        /// <summary>
        /// Returns the columns for a given table.
        /// </summary>
        /// <param name="connection">HPCC Connection object or derived type</param>
        /// <param name="tableName">Id of an object in HPCC</param>
        /// <returns>Collection of Field objects</returns>
        public DataTable GetColumnsForTable(IDbConnection connection, String tableName)
        {
            // The table name is the only restriction value passed, so the schema lookup is
            // narrowed to that one table.
            return ((HPCCConnection)connection).GetSchema("Columns", new String[] {tableName});
        }

        /// <summary>
        /// Returns the tables for the current connection.
        /// </summary>
        /// <param name="connection">HPCC connection object or derived type</param>
        /// <returns>DataTable containing the table list</returns>
        public DataTable GetTables(IDbConnection connection)
        {
            // The cast requires a connection made by this factory; any other IDbConnection throws.
            return ((HPCCConnection)connection).GetSchema("Tables");
        }
        #endregion

        #region OAuth members
        /// <summary>
        /// HPCC has no OAuth flow here. All four members return null, and callers must treat null
        /// as "not supported".
        /// </summary>
        public string OAuthKey { get { return null;}}
        public string OAuthSecret { get{ return null; } }
        public string CallbackUrl { get { return null; } }
        public IDbCommand CreateGetTokenCommand(IDbConnection connection) { return null;}
        #endregion
    }
}
