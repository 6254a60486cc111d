using System;
using System.Data;
using Elderix.Configuration.DataProviders;
using System.Data.CData.QuickBooksPOS;




namespace Elderix.Configuration.DataProviders
{
    /// <summary>
    /// Factory for QuickBooks POS connections, commands and adapters. Note that the provider types
    /// use POS in capitals while this class uses Pos.
    /// </summary>
    public class QuickBooksPosFactory:IRSSBusFactory
    {
#region Public Members
        /// <summary>
        /// Creates an QuickBooksPos connection.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public IDbConnection CreateConnection(string connectionString)
        {
            return new QuickBooksPOSConnection(connectionString);
        }

        /// <summary>
        /// Creates an QuickBooksPos command object.
        /// </summary>
        /// <returns></returns>
        public IDbCommand CreateCommand()
        {
            return new QuickBooksPOSCommand();
        }

        /// <summary>
        /// Creates an QuickBooksPos data adapter.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The cast throws InvalidCastException unless the command is a QuickBooksPOSCommand.
            return new QuickBooksPOSDataAdapter((QuickBooksPOSCommand)command);
        }

        /// <summary>
        /// Creates a connection string from username, password, security token and url.
        /// QuickBooksPos does not use these so empty string is always returned.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="securityToken"></param>
        /// <param name="url"></param>
        /// <returns>Connection string for the this provider.</returns>
        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // All inputs are ignored, so the credentials given have no effect on the result.
            return "";
        }
        /// <summary>
        /// Returns the columns for a given table.
        /// </summary>
        /// <param name="connection">QuickBooksPos Connection object or derived type</param>
        /// <param name="tableName">Id of an object in QuickBooksPos</param>
        /// <returns>Collection of Field objects</returns>
        public DataTable GetColumnsForTable(IDbConnection connection, String tableName)
        {
            // The table name is the sole restriction, which limits the column schema to that
            // table.
            return ((QuickBooksPOSConnection)connection).GetSchema("Columns", new String[] {tableName});
        }

        /// <summary>
        /// Returns the tables for the current connection.
        /// </summary>
        /// <param name="connection">QuickBooksPos connection object or derived type</param>
        /// <returns>DataTable containing the table list</returns>
        public DataTable GetTables(IDbConnection connection)
        {
            // The cast requires a QuickBooksPOSConnection; any other type throws.
            return ((QuickBooksPOSConnection)connection).GetSchema("Tables");
        }
        #endregion

        #region OAuth members
        /// <summary>
        /// There is no OAuth flow here. Each member returns null.
        /// </summary>
        public string OAuthKey { get { return null;}}
        public string OAuthSecret { get{ return null; } }
        public string CallbackUrl { get { return null; } }
        public IDbCommand CreateGetTokenCommand(IDbConnection connection) { return null;}
        #endregion
    }
}
