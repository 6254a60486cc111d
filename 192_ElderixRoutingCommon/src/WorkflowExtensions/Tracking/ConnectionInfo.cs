/*
 * Builds the routing database connection string from the configured connection and runs SQL script
 * files against it through SQL Server Management Objects. HasConnectionString only checks the text
 * of the configured string.
 */
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using System.Data.SqlClient;
using System.IO;

namespace Elderix.Routing.Common.WorkflowExtensions.Tracking
{
    public static class ConnectionInfo
    {
        /// <summary>
        /// Uses the configured connection but always forces the catalog to ZENVAFENRouting. For example,
        /// a string with Initial Catalog=Main gets Initial Catalog=ZENVAFENRouting.
        /// </summary>
        public static string GetConnectionString()
        {
            var connectionUser = SettingsWrapper.GetMCCConnectionString();
            var auxCssb = new SqlConnectionStringBuilder(connectionUser) {InitialCatalog = "ZENVAFENRouting"};
            return auxCssb.ToString();
        }

        public static void RunScript(string scriptFile)
        {
            string connectionString = GetConnectionString();

            // The whole file is read into memory and sent in one ExecuteNonQuery call.
            string script = File.ReadAllText(scriptFile);
            // The connection uses the Microsoft.Data.SqlClient type, while GetConnectionString
            // uses System.Data.SqlClient only to rewrite the string.
            Server server = new Server(new ServerConnection(new global::Microsoft.Data.SqlClient.SqlConnection(connectionString)));
            server.ConnectionContext.ExecuteNonQuery(script);
        }
        
        public static bool HasConnectionString()
        {
            var connectionUser = SettingsWrapper.GetMCCConnectionString();
            // Only the presence of substrings is checked, and case matters, so "data source=..."
            // in lower case returns false; the values are not validated.
            return (!string.IsNullOrEmpty(connectionUser)
                    && connectionUser.Contains("Data Source")
                   && connectionUser.Contains("Initial Catalog"));
        }
    }
}
