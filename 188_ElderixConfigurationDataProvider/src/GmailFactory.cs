/*
 * Creates Gmail connections, commands and adapters for IRSSBusFactory, and builds the Gmail
 * connection string from a user name and password with DbConnectionStringBuilder. Every connection
 * gets its RuntimeLicense set before it is returned, and schema lists come from the connection's
 * GetSchema.
 */
using System.Data;
using System.Data.CData.Gmail;
using System.Data.Common;

namespace Elderix.Configuration.DataProviders
{
    public class GmailFactory : IRSSBusFactory
    {
        public IDbConnection CreateConnection(string connectionString)
        {
            return new GmailConnection(connectionString) { RuntimeLicense="YOUR_RUNTIME_LICENSE" };
        }

        public IDbCommand CreateCommand()
        {
            return new GmailCommand();
        }

        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The cast needs a GmailCommand, as made by CreateCommand above.
            return new GmailDataAdapter((GmailCommand)command);
        }

        /// <summary>
        /// Only the username and password are used. Values are quoted as needed, so a ';'
        /// in the password does not split the string.
        /// </summary>
        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            // Assigning null through the builder's indexer removes that key, so a null user or
            // password is left out of the string.
            builder["User"] = username;
            builder["Password"] = password;
            builder["Offline"] = "false";
            return builder.ConnectionString;
        }

        public DataTable GetColumnsForTable(IDbConnection connection, string tableName)
        {
            return ((GmailConnection)connection).GetSchema("Columns", new string[] { tableName });
        }

        public DataTable GetTables(IDbConnection connection)
        {
            return ((GmailConnection)connection).GetSchema("Tables");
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
            // This factory builds no token command, and its OAuth properties return null too.
            return null;
        }
    }
}
