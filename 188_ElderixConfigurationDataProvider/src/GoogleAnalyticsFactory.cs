/*
 * Supplies Google Analytics connections, commands and data adapters for IRSSBusFactory, each
 * connection with its RuntimeLicense set. It writes a connection string from a user name and
 * password through DbConnectionStringBuilder. Table and column lists are read from the
 * connection's "Tables" and "Columns" schema collections.
 */
using System.Data;
using System.Data.Common;
using System.Data.CData.GoogleAnalytics;

namespace Elderix.Configuration.DataProviders
{
    public class GoogleAnalyticsFactory : IRSSBusFactory
    {
        public IDbConnection CreateConnection(string connectionString)
        {
            return new GoogleAnalyticsConnection(connectionString) { RuntimeLicense="YOUR_RUNTIME_LICENSE" };
        }

        public IDbCommand CreateCommand()
        {
            return new GoogleAnalyticsCommand();
        }

        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // A command from another provider fails this cast to GoogleAnalyticsCommand.
            return new GoogleAnalyticsDataAdapter((GoogleAnalyticsCommand)command);
        }

        /// <summary>
        /// Only the user name and password are used. Both values are quoted as needed, so a ';'
        /// in either value stays part of that value.
        /// </summary>
        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            // Assigning null through the indexer removes the key, so a null user or password
            // leaves only the other entries and Offline=false.
            builder["User"] = username;
            builder["Password"] = password;
            builder["Offline"] = "false";
            return builder.ConnectionString;
        }

        public DataTable GetColumnsForTable(IDbConnection connection, string tableName)
        {
            return ((GoogleAnalyticsConnection)connection).GetSchema("Columns", new string[] { tableName });
        }

        public DataTable GetTables(IDbConnection connection)
        {
            return ((GoogleAnalyticsConnection)connection).GetSchema("Tables");
        }

        /// <summary>
        /// All three OAuth properties and CreateGetTokenCommand return null, so the connection
        /// string is the only source of credentials.
        /// </summary>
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
