using System;
using System.Data;
using System.Data.Common;
using Elderix.Configuration.DataProviders;
using System.Data.CData.Salesforce;




namespace Elderix.Configuration.DataProviders
{
    /// <summary>
    /// Factory for Salesforce. Its connection string switches to the sandbox whenever the login url
    /// points at test.salesforce.com.
    /// </summary>
    public class SalesforceFactory:IRSSBusFactory
    {
#region Public Members
        /// <summary>
        /// Creates an Salesforce connection.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public IDbConnection CreateConnection(string connectionString)
        {
            // The runtime license is set on every connection this factory creates, before the
            // caller opens it.
            return new SalesforceConnection(connectionString){ RuntimeLicense = "YOUR_SALESFORCE_RUNTIME_LICENSE"};
        }

        /// <summary>
        /// Creates an Salesforce command object.
        /// </summary>
        /// <returns></returns>
        public IDbCommand CreateCommand()
        {
            return new SalesforceCommand();
        }

        /// <summary>
        /// Creates an Salesforce data adapter.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The cast throws InvalidCastException unless the command is a SalesforceCommand.
            return new SalesforceDataAdapter((SalesforceCommand)command);
        }

        /// <summary>
        /// Creates a connection string from username, password, security token and url.
        /// For Salesforce, the url parameter is only used to detect a sandbox.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="securityToken"></param>
        /// <param name="url"></param>
        /// <returns>Connection string for the this provider.</returns>
        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            Boolean isSandbox = url.ToLower().Contains("test.salesforce.com") ;
            // Every connection logs to a fixed public path. Values are quoted by the builder where
            // needed, so each stays within its own key.
            return String.Format("User={0};Password={1};Security Token={2};Offline=false;Logfile='C:\\Users\\Public\\SFLog.txt';UseSandbox={3}",QuoteValue(username), QuoteValue(password), QuoteValue(securityToken), isSandbox?"True":"False"); 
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
        /// <param name="connection">Salesforce Connection object or derived type</param>
        /// <param name="tableName">Id of an object in Salesforce</param>
        /// <returns>Collection of Field objects</returns>
        public DataTable GetColumnsForTable(IDbConnection connection, String tableName)
        {
            // Only the table name is given as a restriction, so columns are returned for that
            // table alone.
            return ((SalesforceConnection)connection).GetSchema("Columns", new String[] {tableName});
        }

        /// <summary>
        /// Returns the tables for the current connection.
        /// </summary>
        /// <param name="connection">Salesforce connection object or derived type</param>
        /// <returns>DataTable containing the table list</returns>
        public DataTable GetTables(IDbConnection connection)
        {
            // The cast requires a SalesforceConnection; any other type throws.
            return ((SalesforceConnection)connection).GetSchema("Tables");
        }
#endregion

#region OAuth members
        /// <summary>
        /// Salesforce logs in with user, password and token here, so every OAuth member returns
        /// null.
        /// </summary>
        public string OAuthKey { get { return null;}}
        public string OAuthSecret { get{ return null; } }
        public string CallbackUrl { get { return null; } }
        public IDbCommand CreateGetTokenCommand(IDbConnection connection) { return null;}
#endregion

    }
}
