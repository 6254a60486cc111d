using System;
using System.Data;
using Elderix.Configuration.DataProviders;
using System.Data.CData.LDAP;




namespace Elderix.Configuration.DataProviders
{
    /// <summary>
    /// Factory for LDAP connections, commands and adapters. The casts below tie every input to the
    /// LDAP types.
    /// </summary>
    public class LdapFactory:IRSSBusFactory
    {
        #region Public Members
        /// <summary>
        /// Creates an LDAP connection.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public IDbConnection CreateConnection(string connectionString)
        {
            return new LDAPConnection(connectionString);
        }

        /// <summary>
        /// Creates an LDAP command object.
        /// </summary>
        /// <returns></returns>
        public IDbCommand CreateCommand()
        {
            return new LDAPCommand();
        }

        /// <summary>
        /// Creates an LDAP data adapter.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The cast throws InvalidCastException for any command that is not an LDAPCommand.
            return new LDAPDataAdapter((LDAPCommand)command);
        }

        /// <summary>
        /// Creates a connection string from username, password, security token and url.
        /// LDAP does not use these so empty string is always returned.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="securityToken"></param>
        /// <param name="url"></param>
        /// <returns>Connection string for the this provider.</returns>
        public string CreateConnectionString(string username, string password, string securityToken, string url)
        {
            // The credentials and url are all ignored, so every call returns the same value.
            return "";
        }
        /// <summary>
        /// Returns the columns for a given table.
        /// </summary>
        /// <param name="connection">LDAP Connection object or derived type</param>
        /// <param name="tableName">Id of an object in LDAP</param>
        /// <returns>Collection of Field objects</returns>
        public DataTable GetColumnsForTable(IDbConnection connection, String tableName)
        {
            // Only the table name is given as a restriction, so the column list is for that table
            // alone.
            return ((LDAPConnection)connection).GetSchema("Columns", new String[] {tableName});
        }

        /// <summary>
        /// Returns the tables for the current connection.
        /// </summary>
        /// <param name="connection">LDAP connection object or derived type</param>
        /// <returns>DataTable containing the table list</returns>
        public DataTable GetTables(IDbConnection connection)
        {
            // This throws if the connection was not built as an LDAPConnection.
            return ((LDAPConnection)connection).GetSchema("Tables");
        }
        #endregion

        #region OAuth members
        /// <summary>
        /// There is no OAuth support here. Null from each member tells callers to skip the token
        /// flow.
        /// </summary>
        public string OAuthKey { get { return null;}}
        public string OAuthSecret { get{ return null; } }
        public string CallbackUrl { get { return null; } }
        public IDbCommand CreateGetTokenCommand(IDbConnection connection) { return null;}
        #endregion
    }
}
