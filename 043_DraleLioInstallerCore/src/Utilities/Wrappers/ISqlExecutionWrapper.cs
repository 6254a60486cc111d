namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    using System.Data.SqlClient;

    using jaltaRen.DataAccess;

    /// <summary>
    /// Interface for performing Sql execution actions.
    /// </summary>
    public interface ISqlExecutionWrapper
    {
        /// <summary>
        /// Runs the script file on a connection the caller supplies.
        /// </summary>
        void ExecuteScriptFile(string scriptFileName, SqlConnection connection);

        /// <summary>
        /// Runs the script file on a new connection built from the connection string.
        /// </summary>
        void ExecuteScriptFile(string scriptFileName, string connectionString);

        /// <summary>
        /// Runs the script text on a new connection built from the connection string.
        /// </summary>
        void ExecuteScript(string script, string connectionString);

        /// <summary>
        /// Runs the script held in the named embedded resource on a connection the caller supplies.
        /// </summary>
        void ExecuteScriptFromEmbeddedResource(string embeddedResourceName, SqlConnection connection);

        /// <summary>
        /// Runs the script held in the named embedded resource on a new connection built from the
        /// connection string.
        /// </summary>
        void ExecuteScriptFromEmbeddedResource(string embeddedResourceName, string connectionString);

        /// <summary>
        /// Runs a single script, chosen by name.
        /// </summary>
        void RunScript(string aScriptName);

        /// <summary>
        /// Runs the scripts that share the given name.
        /// </summary>
        void RunScripts(string aScriptName);

        /// <summary>
        /// Checks whether the database exists, using the default connection.
        /// </summary>
        bool DoesDBExist(string aDBName);
        /// <summary>
        /// Checks whether the database exists, using the given connection.
        /// </summary>
        bool DoesDBExist(string aDBName, string connectionString);

        /// <summary>
        /// Checks whether the table exists in the named database.
        /// </summary>
        bool CheckTablesExists(string aTableName, string dbName);

        /// <summary>
        /// Reports whether the current SQL connection can be opened.
        /// </summary>
        bool IsSqlConnectionValid();

        /// <summary>
        /// Reports whether the named server is this machine.
        /// </summary>
        bool IsLocal(string aServerName);

        /// <summary>
        /// Clears every SqlClient connection pool, so that later connections are opened fresh.
        /// </summary>
        void ClearAllPools();

        /// <summary>
        /// Builds a connection string to the default SQL instance on this machine.
        /// </summary>
        string GetSQLConnectionStringToLocalDefaultSQLInstance();

        /// <summary>
        /// Reports whether the server version is the minimum version or higher.
        /// </summary>
        bool CheckSQLMinimumVersion(string connectionString,System.Version minimumVersion);

        /// <summary>
        /// Checks the database version and the caller's rights on it; the check uses both the given
        /// and the local connection strings, and returns a string.
        /// </summary>
        string CheckIfValidDBVersionAndHaveOwnershipOrCreationRights(string connectionString, string localConnectionString);

        /// <summary>
        /// This checks if the credentials input has database ownership (and creation) rights on the existing ZENVAFEN database
        /// the wizard is trying to connect to.  If it does not exist, it will check if the credentials have the appropriate SQL server
        /// rights for that version of SQL server.
        /// </summary>
        /// <param name="databaseName">Name of the database. This is normally "ZENVAFENData".</param>
        /// <param name="connectionString">The connection string.</param>
        /// <returns>true if the credentials are appropriate and have the right permissions needed.</returns>
        bool CheckIfValidCredentialsForDBOwnershipOrCreation(string databaseName, string connectionString);

        /// <summary>
        /// Gets the collation for server.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <returns></returns>
        string GetCollationForServer(string connectionString);

        /// <summary>
        /// Gets the collation for database.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="databaseName">Name of the database.</param>
        /// <returns></returns>
        string GetCollationForDatabase(string connectionString, string databaseName);

        /// <summary>
        /// An internal function to get the server collation and uses the connection string and name.
        /// </summary>
        /// <param name="connectionString">The connection string</param>
        /// <param name="command">The command to execute</param>
        /// <param name="timeout">The client side timeout to use for this method call</param>
        /// <returns></returns>
        string ExecuteSqlCommand(string connectionString, string command, System.TimeSpan timeout);

        /// <summary>
        /// Builds a connection string for the SQL instance behind the named Windows service.
        /// </summary>
        SqlConnectionStringBuilder GetSQLConnectionStringBuilderBySqlServiceName(string name);

        /// <summary>
        /// Reports whether the collation is supported.
        /// </summary>
        bool IsCollationSupported(string collation);

        /// <summary>
        /// Reports whether the server runs SQL Server 2014 or later.
        /// </summary>
        bool CheckIfSQLVersion2014OrLater(string connectionString);

        /// <summary>
        /// Reports whether the login holds the sysadmin server role.
        /// </summary>
        bool IsUserSysAdmin(string connectionString);
    }
}
