/*
 * Builds Facebook provider connections, commands and adapters for IRSSBusFactory, and holds the
 * OAuth client id, secret and callback url passed to its constructor. CreateConnectionString uses
 * an access token when the caller passes one, and otherwise those client credentials.
 * CreateGetTokenCommand turns the same three values into a stored-procedure call that asks the
 * provider for an access token.
 */
using System;
using System.Data;
using System.Data.CData.Facebook;
using System.Data.CData.GoogleAnalytics;

namespace Elderix.Configuration.DataProviders
{
    public class FacebookFactory : IRSSBusFactory
    {
        /// <summary>
        /// These are set once in the constructor and exposed read-only through OAuthKey,
        /// OAuthSecret and CallbackUrl.
        /// </summary>
        private string oAuthKey;
        private string oAuthSecret;
        private string callbackUrl;

        public FacebookFactory(string oAuthKey, string oAuthSecret, string callbackUrl)
        {
            this.oAuthKey = oAuthKey;
            this.oAuthSecret = oAuthSecret;
            this.callbackUrl = callbackUrl;
        }

        public IDbConnection CreateConnection(string connectionString)
        {
            return new FacebookConnection(connectionString) { RuntimeLicense = "YOUR_RUNTIME_LICENSE" };
        }

        public IDbCommand CreateCommand()
        {
            return new FacebookCommand();
        }

        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            return new FacebookDataAdapter((FacebookCommand)command);
        }

        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // The username argument carries the access token. Only null selects the
            // client-credential form, so an empty string still gives "OAuth Access
            // Token=;Offline=false;".
            if (username != null)
            {
                return String.Format("OAuth Access Token={0};Offline=false;", username);
            }
            return String.Format("OAuth Client ID={0};OAuth Client Secret={1};Offline=false;", OAuthKey, OAuthSecret);
        }

        public DataTable GetColumnsForTable(IDbConnection connection, string tableName)
        {
            return ((FacebookConnection)connection).GetSchema("Columns", new string[] { tableName });
        }

        public DataTable GetTables(IDbConnection connection)
        {
            return ((FacebookConnection)connection).GetSchema("Tables");
        }

        public string OAuthKey
        {
            get { return oAuthKey; }
        }

        public string OAuthSecret
        {
            get { return oAuthSecret; }
        }

        public string CallbackUrl
        {
            get { return callbackUrl;}
        }

        public IDbCommand CreateGetTokenCommand(IDbConnection connection)
        {
            // The connection is cast to FacebookConnection, so it must come from CreateConnection
            // here. The command is a stored-procedure call to GetOAuthAccessToken with four
            // parameters, the first fixed to "APP".
            var command = new FacebookCommand("GetOAuthAccessToken", (FacebookConnection)
            connection) { CommandType = CommandType.StoredProcedure };
            command.Parameters.Add(new FacebookParameter("@AuthMode", "APP"));
            command.Parameters.Add(new FacebookParameter("@OAuthClientId", OAuthKey));
            command.Parameters.Add(new FacebookParameter("@OAuthClientSecret", OAuthSecret));
            command.Parameters.Add(new FacebookParameter("@CallbackUrl", CallbackUrl));
            return command;
        }
    }
}
