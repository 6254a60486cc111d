using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using jaltaRen.Common;
using System.Data.CData.NetSuite;


namespace Elderix.Configuration.DataProviders
{
    /// <summary>
    /// Factory for NetSuite. The authentication type chosen at construction decides which
    /// connection-string form CreateConnectionString builds.
    /// </summary>
    public class NetSuiteFactory : IRSSBusFactory
    {
        private DynamicAuthenticationType AuthType;
        private string oAuthClientId;
        private string oAuthClientSecret;
        private string oAuthAccessTokenId;
        private string oAuthAccessTokenSecret;

        /// <summary>
        /// The OAuth values default to empty. They are used only when authType is OAuth and are
        /// ignored for other types.
        /// </summary>
        public NetSuiteFactory(DynamicAuthenticationType authType, string oAuthClientId = "", string oAuthClientSecret = "", string oAuthAccessTokenId = "", string oAuthAccessTokenSecret = "")
        {
            this.AuthType = authType;
            this.oAuthClientId = oAuthClientId;
            this.oAuthClientSecret = oAuthClientSecret;
            this.oAuthAccessTokenId = oAuthAccessTokenId;
            this.oAuthAccessTokenSecret = oAuthAccessTokenSecret;

        }

#region Public Members
        public IDbConnection CreateConnection(string connectionString)
        {
            // The runtime license is set on every connection this factory creates, before the
            // caller opens it.
            return new NetSuiteConnection(connectionString) { RuntimeLicense = "YOUR_NETSUITE_RUNTIME_LICENSE" };
        }

        /// <summary>
        /// Creates an NetSuite command object.
        /// </summary>
        /// <returns></returns>
        public IDbCommand CreateCommand()
        {
            return new NetSuiteCommand();
        }

        /// <summary>
        /// Creates an NetSuite data adapter.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The cast throws InvalidCastException for any command that is not a NetSuiteCommand.
            return new NetSuiteDataAdapter((NetSuiteCommand)command);
        }

        /// <summary>
        /// Creates a connection string from username, password, account id
        /// and the REST API endpoint Url
        /// </summary>
        /// <param name="username">User Account name for the web service</param>
        /// <param name="password"> Password of the web service account</param>
        /// <param name="securityToken">Created from the account Id and the REST endpoint in the form ask the caller</param>
        /// <param name="url">Not used currently</param>
        /// <returns></returns>
        public string CreateConnectionString(string username, String password, string securityToken, string url)
        {
            // Only the first component of the security token is used, and both branches read it as
            // the account id. For example, a token whose first part is 12345 gives
            // AccountId=12345.
            IList<string> result = ConnectionStringHelper.SplitData(securityToken, 1); // get the components of the security tocket
            // In the OAuth branch, username and password are ignored and the constructor's stored
            // values are used instead.
            if (AuthType == DynamicAuthenticationType.OAuth)
            {
                return string.Format("AccountId={0};OAuthClientId={1};OAuthClientSecret={2};OAuthAccessToken={3};OAuthAccessTokenSecret={4}",
                    result[0], oAuthClientId, oAuthClientSecret, oAuthAccessTokenId, oAuthAccessTokenSecret); 
            }
            else
            { 
                // In the non-OAuth branch, the version and auth scheme are fixed values; only
                // username, password and account id vary.
                return string.Format("User={0};Password={1};AccountId={2};Version={3};AuthScheme={4}",
                     QuoteValue(username), QuoteValue(password), result[0], "2020_1", "Basic");
            }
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
        /// <param name="connection">NetSuite Connection object or derived type</param>
        /// <param name="tableName">Id of an object in NetSuite</param>
        /// <returns>Collection of Field objects</returns>
        public DataTable GetColumnsForTable(IDbConnection connection, String tableName)
        {
            // The table name is the single restriction, so columns are returned for that table
            // only.
            return ((NetSuiteConnection)connection).GetSchema("Columns", new String[] { tableName });
        }

        /// <summary>
        /// Returns the tables for the current connection.
        /// </summary>
        /// <param name="connection">NetSuite connection object or derived type</param>
        /// <returns>DataTable containing the table list</returns>
        public DataTable GetTables(IDbConnection connection)
        {
            // The cast requires a NetSuiteConnection; any other type throws.
            return ((NetSuiteConnection)connection).GetSchema("Tables");
        }
#endregion

#region OAuth members
        /// <summary>
        /// These members return null even when AuthType is OAuth, because the token values are
        /// built straight into the connection string instead.
        /// </summary>
        public string OAuthKey { get { return null; } }
        public string OAuthSecret { get { return null; } }
        public string CallbackUrl { get { return null; } }
        public IDbCommand CreateGetTokenCommand(IDbConnection connection) { return null; }
#endregion
    }
}
