/*
 * Implements the factory contract with the Xero ADO.NET provider types, casting incoming
 * connections and commands to their Xero classes. Unlike the Twitter factory, it holds no OAuth
 * settings: those properties return null and no token command is built.
 */
using System.Data;
using System.Data.CData.Xero;

namespace Elderix.Configuration.DataProviders
{
    public class XeroFactory : IRSSBusFactory
    {
        public IDbConnection CreateConnection(string connectionString)
        {
            return new XeroConnection(connectionString);
        }

        public IDbCommand CreateCommand()
        {
            return new XeroCommand();
        }

        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            return new XeroDataAdapter((XeroCommand)command);
        }

        public DataTable GetTables(IDbConnection connection)
        {
            return ((XeroConnection)connection).GetSchema("Tables");
        }

        public DataTable GetColumnsForTable(IDbConnection connection, string tableName)
        {
            // The restriction array narrows the Columns schema to tableName.
            return ((XeroConnection)connection).GetSchema("Columns", new string[] { tableName });
        }

        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // All four arguments are ignored, and an empty string is returned for any input.
            return "";
        }

        public string OAuthKey
        {
            get
            {
                return null;
            }
        }

        public string OAuthSecret
        {
            get
            {
                return null;
            }
        }

        public string CallbackUrl
        {
            get
            {
                return null;
            }
        }

        public IDbCommand CreateGetTokenCommand(IDbConnection connection)
        {
            // Callers of CreateGetTokenCommand must check for null before executing the result.
            return null; 
        }
    }
}
