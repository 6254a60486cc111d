using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Elderix.Configuration.DataProviders;
using System.Data.CData.SAP;




namespace Elderix.Configuration.DataProviders
{
    /// <summary>
    /// Factory for SAP. Its connection string takes the url as the RFC url and splits the security
    /// token into three parts.
    /// </summary>
    public class SapFactory:IRSSBusFactory
    {
#region Public Members
        /// <summary>
        /// Creates an SAP connection.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public IDbConnection CreateConnection(string connectionString)
        {
            // The runtime license is set on every connection this factory creates, before the
            // caller opens it.
            return new SAPConnection(connectionString){ RuntimeLicense = "YOUR_SAP_RUNTIME_LICENSE"};
        }

        /// <summary>
        /// Creates an SAP command object.
        /// </summary>
        /// <returns></returns>
        public IDbCommand CreateCommand()
        {
            return new SAPCommand();
        }

        /// <summary>
        /// Creates an SAP data adapter.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The cast throws InvalidCastException unless the command is an SAPCommand.
            return new SAPDataAdapter((SAPCommand)command);
        }

        /// <summary>
        /// Creates a connection string from username, password, security token and url.
        /// For SAP, the security token holds the client, system number and connection type.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="securityToken"></param>
        /// <param name="url"></param>
        /// <returns>Connection string for the this provider.</returns>
        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
           // The token must hold three parts, in this order: client, system number and connection
           // type. They map to result[0], result[1] and result[2].
           IList<string> result = ConnectionStringHelper.SplitData(securityToken, 3); // get the components of the security tocket
           // Verbose logging to a fixed public path is always on. The url, username and password
           // are quoted where needed, so a ';' inside them stays part of the value.
           return String.Format("RFCUrl={0};User={1};Password={2};Client={3};System Number={4};ConnectionType={5};Offline=false;Logfile='C:\\Users\\Public\\SAPLog.txt';Verbosity=3;",QuoteValue(url), QuoteValue(username), QuoteValue(password), result[0], result[1], result[2]);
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
        /// <param name="connection">SAP Connection object or derived type</param>
        /// <param name="tableName">Id of an object in SAP</param>
        /// <returns>Collection of Field objects</returns>
        public DataTable GetColumnsForTable(IDbConnection connection, String tableName)
        {
            // The table name is the single restriction, which narrows the column list to that
            // table.
            return ((SAPConnection)connection).GetSchema("Columns", new String[] {tableName});
        }

        /// <summary>
        /// Returns the tables for the current connection.
        /// </summary>
        /// <param name="connection">SAP connection object or derived type</param>
        /// <returns>DataTable containing the table list</returns>
        public DataTable GetTables(IDbConnection connection)
        {
            // This throws if the connection is not an SAPConnection.
            return ((SAPConnection)connection).GetSchema("Tables");
        }
#endregion

#region OAuth members
        /// <summary>
        /// SAP uses RFC credentials here, so every OAuth member returns null.
        /// </summary>
        public string OAuthKey { get { return null;}}
        public string OAuthSecret { get{ return null; } }
        public string CallbackUrl { get { return null; } }
        public IDbCommand CreateGetTokenCommand(IDbConnection connection) { return null;}
#endregion

    }
}
