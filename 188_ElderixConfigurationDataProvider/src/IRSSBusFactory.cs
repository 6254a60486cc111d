/*
 * Defines one contract for creating ADO.NET connections, commands and adapters, reading table and
 * column schemas, and building connection strings, so callers need not know the concrete provider
 * types.
 */
using System.Data;

namespace Elderix.Configuration.DataProviders
{
    public interface IRSSBusFactory
    {
        IDbConnection CreateConnection(string connectionString);
        IDbCommand CreateCommand();
        IDbDataAdapter CreateDataAdapter(IDbCommand command);
        DataTable GetTables(IDbConnection connection);
        DataTable GetColumnsForTable(IDbConnection connection, string tableName);
        string CreateConnectionString(string username, string password, string securityToken, string url);
        string OAuthKey { get; }
        string OAuthSecret { get; }
        string CallbackUrl { get; }
        /// <summary>
        /// Implementations may return null, as the Xero one does.
        /// </summary>
        IDbCommand CreateGetTokenCommand(IDbConnection connection); 
    }
}
