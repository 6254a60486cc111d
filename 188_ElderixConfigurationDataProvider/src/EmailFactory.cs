/*
 * Wraps the Email provider in IRSSBusFactory, so its connections, commands, adapters and schema
 * lists are reached through plain ADO.NET interfaces. The factory has no fields, and each call
 * builds a new object.
 */
using System.Data;
using System.Data.CData.Email;

namespace Elderix.Configuration.DataProviders
{
    public class EmailFactory : IRSSBusFactory
    {
        public IDbConnection CreateConnection(string connectionString)
        {
            return new EmailConnection(connectionString);
        }

        public IDbCommand CreateCommand()
        {
            return new EmailCommand();
        }

        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // Only an EmailCommand passes this cast; commands from other factories throw
            // InvalidCastException.
            return new EmailDataAdapter((EmailCommand)command);
        }

        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            return "";
        }

        public DataTable GetColumnsForTable(IDbConnection connection, string tableName)
        {
            // The table name is the single restriction value given to the "Columns" schema query.
            return ((EmailConnection)connection).GetSchema("Columns", new string[] { tableName });
        }

        public DataTable GetTables(IDbConnection connection)
        {
            return ((EmailConnection)connection).GetSchema("Tables");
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
        /// Returns null, matching the null OAuth properties above.
        /// </summary>
        public IDbCommand CreateGetTokenCommand(IDbConnection connection)
        {
            return null;
        }
    }
}
