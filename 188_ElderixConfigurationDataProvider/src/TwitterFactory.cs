/*
 * Implements the factory contract with the Twitter ADO.NET provider types, casting incoming
 * connections and commands to their Twitter classes. The OAuth client key, secret and callback URL
 * are fixed at construction and read back through properties, which feed both the connection
 * string and the token command. Passing a connection or command made by another factory throws
 * InvalidCastException.
 */
using System.Data;
using System.Data.CData.Twitter;

namespace Elderix.Configuration.DataProviders
{
    public class TwitterFactory : IRSSBusFactory
    {
        private string oAuthKey;
        private string oAuthSecret;
        private string callbackUrl;

        public TwitterFactory(string oAuthKey, string oAuthSecret, string callbackUrl)
        {
            this.oAuthKey = oAuthKey;
            this.oAuthSecret = oAuthSecret;
            this.callbackUrl = callbackUrl;
        }

        public IDbConnection CreateConnection(string connectionString)
        {
            var connection = new TwitterConnection(connectionString);
            connection.RuntimeLicense = "YOUR_CDATA_RUNTIME_LICENSE";
            return connection;
        }

        public IDbCommand CreateCommand()
        {
            var command = new TwitterCommand();
            return command;
        }

        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            var dataAdapter = new TwitterDataAdapter((TwitterCommand)command);
            return dataAdapter;
        }

        public DataTable GetTables(IDbConnection connection)
        {
            return ((TwitterConnection)connection).GetSchema("Tables");
        }

        public DataTable GetColumnsForTable(IDbConnection connection, string tableName)
        {
            // The one-element restriction array limits the Columns schema to the named table.
            return ((TwitterConnection)connection).GetSchema("Columns", new string[] { tableName });
        }

        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // Both username and password must be non-null to add the access token pair; for
            // example, a null password yields only the client ID and secret, and securityToken and
            // url are never used.
            if (username != null && password != null)
            {
                // Here username and password are placed as the OAuth access token and its secret.
                return string.Format("OAuth Client ID={0};OAuth Client Secret={1};Offline=false;OAuth Access Token={2};OAuth Access Token Secret={3};", OAuthKey, OAuthSecret, username, password);
            }
            else
            {
                return string.Format("OAuth Client ID={0};OAuth Client Secret={1};Offline=false;", OAuthKey, OAuthSecret);
            }
        }


        public string OAuthKey
        {
            get
            {
                return oAuthKey;
            }
        }

        public string OAuthSecret
        {
            get
            {
                return oAuthSecret;
            }
        }

        public string CallbackUrl
        {
            get
            {
                return callbackUrl;
            }
        }

        public IDbCommand CreateGetTokenCommand(IDbConnection connection)
        {
            // Built as a stored procedure in App auth mode with the client credentials; the caller
            // executes it on the given connection.
            var cmd = new TwitterCommand("GetOAuthAccessToken", (TwitterConnection)connection) { CommandType = CommandType.StoredProcedure };

            cmd.Parameters.Add(new TwitterParameter("@Authmode", "App"));
            cmd.Parameters.Add(new TwitterParameter("@OAuthClientId", OAuthKey));
            cmd.Parameters.Add(new TwitterParameter("@OAuthClientSecret", OAuthSecret));

            return cmd;
        }

    }
}
