/*
 * Builds Dynamics CRM connections, commands and adapters for IRSSBusFactory, and composes the
 * connection string from settings fixed at construction. CreateConnectionString picks one of three
 * formats. If crmVersion is "CrmOnline" and a tenant id is set, it uses client-credential OAuth.
 * If crmVersion is "CrmOnline" with no tenant id, it uses refresh OAuth with the stored access
 * token. For any other version it uses the user name and password. The OAuth properties and token
 * command return null, so the OAuth values reach the provider only through the connection string.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.CData.DynamicsCRM;
using System.IO;
using jaltaRen.BAL.Settings;
namespace Elderix.Configuration.DataProviders
{
    public class CrmFactory : IRSSBusFactory
    {
        private string oAuthClientId;
        private string oAuthClientSecret;
        private string callbackUrl;
        private string crmVersion;
        private string OAuthAccessToken;
        private string oAuthTenantId;

        /// <summary>
        /// Leaves all six fields null. crmVersion is then not "CrmOnline", so
        /// CreateConnectionString uses the user name and password format.
        /// </summary>
        public CrmFactory()
        { }

        /// <summary>
        /// Omitted arguments become "", not null. An empty tenant id sends the "CrmOnline" format
        /// to the refresh branch.
        /// </summary>
        public CrmFactory(string oAuthClientId = "", string oAuthSecret = "", string callbackUrl = "", string crmVersion = "",string accessToken="",string tenantId="")
        {
            this.oAuthClientId = oAuthClientId;
            this.oAuthClientSecret = oAuthSecret;
            this.callbackUrl = callbackUrl;
            this.crmVersion = crmVersion;
            this.OAuthAccessToken = accessToken;
            this.oAuthTenantId = tenantId;
        }

        public IDbConnection CreateConnection(string connectionString)
        {
            return new DynamicsCRMConnection(connectionString) { RuntimeLicense="YOUR_RUNTIME_LICENSE" };
        }

        public IDbCommand CreateCommand()
        {
            return new DynamicsCRMCommand();
        }

        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            return new DynamicsCRMDataAdapter((DynamicsCRMCommand)command);
        }

        public string CreateConnectionString(string Username, string Password, string securityToken, string url)
        {
            var Domain = ConnectionStringHelper.SplitData(securityToken, 1);
            // This is an exact, case-sensitive match, so "crmonline" goes to the user name and
            // password format.
            if (crmVersion == "CrmOnline")
            {
                var AuthScheme = "OAuth";
                if (!String.IsNullOrEmpty(oAuthTenantId))
                {
                    var OAuthInitiateMode = "GETANDREFRESH";
                    var OAuthGrantType = "CLIENT";
                   // The string array serves as the params array of string.Format and fills {0} to
                   // {7} in order. Username and Password are not used in either OAuth format.
                   return string.Format("AuthScheme={0};InitiateOAuth={1};OAuthGrantType={2};AzureTenant={3};OAuthClientId={4};OAuthClientSecret={5};URL={6};CRM Version={7}", new[] { AuthScheme,OAuthInitiateMode,OAuthGrantType,oAuthTenantId, oAuthClientId, oAuthClientSecret, url, crmVersion });
                }
                else
                {
                    var OAuthInitiateMode = "REFRESH";
                    return string.Format("AuthScheme={0};InitiateOAuth={1};CallbackUrl={2};CRM Version={3};OAuthClientId={4};OAuthClientSecret={5};URL={6};OAuthAccessToken={7}", new[] { AuthScheme, OAuthInitiateMode, callbackUrl, crmVersion, oAuthClientId, oAuthClientSecret, url, OAuthAccessToken });                    
                }
            }
            // This is the non-online branch. It writes a provider log under Common.LogsDir at
            // verbosity 3. The user name, password and url are quoted where needed, so a ';'
            // inside a password does not split the string.
            return string.Format("User={0};Password={1};URL={2};CRM Version={3};Offline=false;Logfile=" + Path.Combine(Common.LogsDir, "mscrmlog.log") + ";Verbosity=3;", QuoteValue(Username), QuoteValue(Password), QuoteValue(url), crmVersion);
        }

        /// <summary>
        /// Substring(2) drops the two characters of "v=" and leaves the value with any quoting the
        /// builder added. For "a;b" that is the value wrapped in double quotes. A null value is
        /// treated as empty.
        /// </summary>
        private static string QuoteValue(string value)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder["v"] = value ?? "";
            return builder.ConnectionString.Substring(2);
        }

        public DataTable GetColumnsForTable(IDbConnection connection, string tableName)
        {
            return ((DynamicsCRMConnection)connection).GetSchema("Columns", new string[] { tableName });
        }

        public DataTable GetTables(IDbConnection connection)
        {
            return ((DynamicsCRMConnection)connection).GetSchema("Tables");
        }

        public string OAuthKey
        {
            get { return null; }
        }

        public string OAuthSecret
        {
            get { return null; }
        }

        public string CallbackUrl
        {
            get { return null; }
        }

        public IDbCommand CreateGetTokenCommand(IDbConnection connection)
        {
            return null;
        }

    }
}
