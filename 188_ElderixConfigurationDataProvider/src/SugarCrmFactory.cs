using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Elderix.Configuration.DataProviders;
using System.Data.CData.SugarCRM;




namespace Elderix.Configuration.DataProviders
{
    /// <summary>
    /// Factory for SugarCRM. It connects with user, password and site url, and writes a verbose
    /// log.
    /// </summary>
    public class SugarCrmFactory:IRSSBusFactory
    {
#region Public Members
        /// <summary>
        /// Creates an SugarCRM connection.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public IDbConnection CreateConnection(string connectionString)
        {
            // The runtime license is set on every connection this factory creates, before the
            // caller opens it.
            return new SugarCRMConnection(connectionString){ RuntimeLicense = "YOUR_SUGARCRM_RUNTIME_LICENSE"};
        }

        /// <summary>
        /// Creates an SugarCRM command object.
        /// </summary>
        /// <returns></returns>
        public IDbCommand CreateCommand()
        {
            return new SugarCRMCommand();
        }

        /// <summary>
        /// Creates an SugarCRM data adapter.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The cast throws InvalidCastException unless the command is a SugarCRMCommand.
            return new SugarCRMDataAdapter((SugarCRMCommand)command);
        }

        /// <summary>
        /// Creates a connection string from username, password, security token and url.
        /// For SugarCRM, the securityToken parameter is not used.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="securityToken"></param>
        /// <param name="url"></param>
        /// <returns>Connection string for the this provider.</returns>
        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            IList<string> result = ConnectionStringHelper.SplitData(securityToken, 1); // get the components of the security tocket
            // Only username, password and url reach the string. Logging to a fixed public path at
            // verbosity 3 is always on.
            return String.Format("User={0};Password={1};URL={2};Logfile='C:\\Users\\Public\\SurgarCRMLog.txt';Verbosity=3;",QuoteValue(username), QuoteValue(password), QuoteValue(url)); 
        }

        private static string QuoteValue(string value)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder["v"] = value ?? "";
            return builder.ConnectionString.Substring(2);
        }
        /// <summary>
        /// Returns the columns for a given table.
        /// </summary>
        /// <param name="connection">SugarCRM Connection object or derived type</param>
        /// <param name="tableName">Id of an object in SugarCRM</param>
        /// <returns>Collection of Field objects</returns>
        public DataTable GetColumnsForTable(IDbConnection connection, String tableName)
        {
            // The table name is the sole restriction, which narrows the column schema to that
            // table.
            return ((SugarCRMConnection)connection).GetSchema("Columns", new String[] {tableName});
        }

        /// <summary>
        /// Returns the tables for the current connection.
        /// </summary>
        /// <param name="connection">SugarCRM connection object or derived type</param>
        /// <returns>DataTable containing the table list</returns>
        public DataTable GetTables(IDbConnection connection)
        {
            // This throws if the connection is not a SugarCRMConnection.
            return ((SugarCRMConnection)connection).GetSchema("Tables");
        }
#endregion

#region OAuth members
        /// <summary>
        /// SugarCRM uses no OAuth here. Each member returns null.
        /// </summary>
        public string OAuthKey { get { return null;}}
        public string OAuthSecret { get{ return null; } }
        public string CallbackUrl { get { return null; } }
        public IDbCommand CreateGetTokenCommand(IDbConnection connection) { return null;}
#endregion

    }
}
