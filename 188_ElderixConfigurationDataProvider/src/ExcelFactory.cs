/*
 * Routes IRSSBusFactory calls to the Excel provider. It returns new Excel connections, commands
 * and data adapters, and Excel schema tables for table and column lists.
 */
using System.Data;
using System.Data.CData.Excel;

namespace Elderix.Configuration.DataProviders
{
    public class ExcelFactory : IRSSBusFactory
    {
        public IDbConnection CreateConnection(string connectionString)
        {
            return new ExcelConnection(connectionString);
        }

        public IDbCommand CreateCommand()
        {
            return new ExcelCommand();
        }

        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The command has to be an ExcelCommand, such as one from CreateCommand, or the cast
            // throws.
            return new ExcelDataAdapter((ExcelCommand)command);
        }

        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // Ignores its arguments, and the result is always an empty string.
            return "";
        }

        public DataTable GetColumnsForTable(IDbConnection connection, string tableName)
        {
            // The single table name restricts the "Columns" collection to that table.
            return ((ExcelConnection)connection).GetSchema("Columns", new string[] { tableName });
        }

        public DataTable GetTables(IDbConnection connection)
        {
            return ((ExcelConnection)connection).GetSchema("Tables");
        }
        /// <summary>
        /// The OAuth properties and CreateGetTokenCommand all return null.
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
