/*
 * Maps IRSSBusFactory to the Google Sheets provider. It creates the provider's connections,
 * commands and adapters, and reads table and column lists from a Google Sheets connection's
 * schema.
 */
using System.Data;
using System.Data.CData.GoogleSheets;

namespace Elderix.Configuration.DataProviders
{
    public class GoogleSpreadsheetsFactory : IRSSBusFactory
    {
        public IDbConnection CreateConnection(string connectionString)
        {
            return new GoogleSheetsConnection(connectionString);
        }

        public IDbCommand CreateCommand()
        {
            return new GoogleSheetsCommand();
        }

        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The command must be a GoogleSheetsCommand, normally from CreateCommand, or the cast
            // throws.
            return new GoogleSheetsDataAdapter((GoogleSheetsCommand)command);
        }

        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // No string is built, and the result is always empty.
            return "";
        }

        public DataTable GetColumnsForTable(IDbConnection connection, string tableName)
        {
            // The table name is the single restriction on the "Columns" collection.
            return ((GoogleSheetsConnection)connection).GetSchema("Columns", new string[] { tableName });
        }

        public DataTable GetTables(IDbConnection connection)
        {
            return ((GoogleSheetsConnection)connection).GetSchema("Tables");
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

        /// <summary>
        /// Returns null, as the three OAuth properties do.
        /// </summary>
        public IDbCommand CreateGetTokenCommand(IDbConnection connection)
        {
            return null;
        }
    }
}
