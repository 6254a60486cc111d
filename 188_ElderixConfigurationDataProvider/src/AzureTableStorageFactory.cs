/*
 * Maps IRSSBusFactory onto the Azure table provider. Each call makes a fresh Azure connection,
 * command or data adapter, and the schema methods ask an Azure connection for its "Tables" or
 * "Columns" collection.
 */
using System.Data;
using System.Data.Common;
using System.Data.CData.Azure;

namespace Elderix.Configuration.DataProviders
{
    public class AzureTableStorageFactory : IRSSBusFactory
    {
        public IDbConnection CreateConnection(string connectionString)
        {
            return new AzureConnection(connectionString);
        }

        public IDbCommand CreateCommand()
        {
            return new AzureCommand();
        }

        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // A command not made by CreateCommand here fails the cast with InvalidCastException.
            return new AzureDataAdapter((AzureCommand)command);
        }

        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // Ignores all four arguments and always yields an empty string.
            return "";
        }

        public DataTable GetColumnsForTable(IDbConnection connection, string tableName)
        {
            return ((AzureConnection)connection).GetSchema("Columns", new string[] { tableName });
        }

        public DataTable GetTables(IDbConnection connection)
        {
            return ((AzureConnection)connection).GetSchema("Tables");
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
            // All three OAuth properties and CreateGetTokenCommand return null, since this factory
            // keeps no OAuth data.
            get { return null; }            
        }

        public IDbCommand CreateGetTokenCommand(IDbConnection connection)
        {
            return null;
        }
    }
}
