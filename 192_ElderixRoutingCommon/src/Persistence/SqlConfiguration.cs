using System.Data.SqlClient;
using jaltaRen.BAL.Settings;

namespace Elderix.Routing.Common.Persistence
{
    public class SqlConfiguration
    {
        public const string SqlWorkflowCatalog = "SqlWorkflowInstanceStore";
        public const string ZENVAFENRoutingCatalog = "ZENVAFENRouting";

        public static string GetConnectionString(string initialCatalog)
        {
            // This starts from the server's MCC connection string and replaces only the catalog
            // with ZENVAFENRouting. All other settings carry over unchanged.
            var lSqlConnBuilder = new SqlConnectionStringBuilder(jaltaRen.BAL.Settings.Server.MCCConnectionString);
            lSqlConnBuilder.InitialCatalog = ZENVAFENRoutingCatalog;
            return lSqlConnBuilder.ToString();
        }
    }
}
