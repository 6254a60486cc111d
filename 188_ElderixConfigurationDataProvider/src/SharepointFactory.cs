using System;
using System.Data;
using System.Data.Common;
using Elderix.Configuration.DataProviders;
using System.Data.CData.SharePoint;




namespace Elderix.Configuration.DataProviders
{
    /// <summary>
    /// Factory for SharePoint. The security token is reused to carry the authentication scheme.
    /// </summary>
    public class SharepointFactory:IRSSBusFactory
    {
#region Public Members
        /// <summary>
        /// Creates an SharePoint connection.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public IDbConnection CreateConnection(string connectionString)
        {
            // The runtime license is set on every connection this factory creates, before the
            // caller opens it.
            return new SharePointConnection(connectionString){ RuntimeLicense = "YOUR_SHAREPOINT_RUNTIME_LICENSE"};
        }

        /// <summary>
        /// Creates an SharePoint command object.
        /// </summary>
        /// <returns></returns>
        public IDbCommand CreateCommand()
        {
            return new SharePointCommand();
        }

        /// <summary>
        /// Creates an SharePoint data adapter.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The cast throws InvalidCastException unless the command is a SharePointCommand.
            return new SharePointDataAdapter((SharePointCommand)command);
        }

        /// <summary>
        /// Creates a connection string from username, password, security token and url.
        /// For Sharepoint, the securityToken parameter holds the authentication scheme.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="securityToken"></param>
        /// <param name="url"></param>
        /// <returns>Connection string for the this provider.</returns>
        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // The security token is passed through unchanged as the Auth Scheme value. Values are
            // quoted by the builder where needed, so a ';' inside any of them stays part of its value.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder["URL"] = url ?? String.Empty;
            builder["user"] = username ?? String.Empty;
            builder["password"] = password ?? String.Empty;
            builder["Auth Scheme"] = securityToken ?? String.Empty;
            builder["Offline"] = "false";
            return builder.ConnectionString;

        }
        /// <summary>
        /// Returns the columns for a given table.
        /// </summary>
        /// <param name="connection">SharePoint Connection object or derived type</param>
        /// <param name="tableName">Id of an object in SharePoint</param>
        /// <returns>Collection of Field objects</returns>
        public DataTable GetColumnsForTable(IDbConnection connection, String tableName)
        {
            // Only the table name is passed as a restriction, so the column list is for that table
            // alone.
            return ((SharePointConnection)connection).GetSchema("Columns", new String[] {tableName});
        }

        /// <summary>
        /// Returns the tables for the current connection.
        /// </summary>
        /// <param name="connection">SharePoint connection object or derived type</param>
        /// <returns>DataTable containing the table list</returns>
        public DataTable GetTables(IDbConnection connection)
        {
            // The cast requires a SharePointConnection; any other type throws.
            return ((SharePointConnection)connection).GetSchema("Tables");
        }
#endregion

#region OAuth members
        /// <summary>
        /// SharePoint uses a plain credential scheme here, so every OAuth member returns null.
        /// </summary>
        public string OAuthKey { get { return null;}}
        public string OAuthSecret { get{ return null; } }
        public string CallbackUrl { get { return null; } }
        public IDbCommand CreateGetTokenCommand(IDbConnection connection) { return null;}
#endregion

    }
}
