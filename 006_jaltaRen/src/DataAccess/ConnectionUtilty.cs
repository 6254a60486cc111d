namespace jaltaRen.DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using jaltaRen.BAL;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Data;
    using jaltaRen.Framework.Common.Logging;
    using Settings = jaltaRen.BAL.Settings;

    /// <summary>
    /// Static helpers that hold a process-wide cached connection string and run role, existence and
    /// locality checks against SQL Server.
    /// </summary>
    public class ConnectionUtilty
    {
        #region Statics and Constants

        private const string mDefaultDb = "ZENVAFENData";
        private const string mAppConfigOverrideKey = "ConnectionStringOverride";

        /// <summary>
        /// Holds the context data. This is the cache. It is initialized when first accessed.
        /// </summary>
        private static string mConnectionString = String.Empty;

        /// <summary>
        /// Get application name to set in the SqlConnectionStringBuilder() as ApplicationName
        /// </summary>
        private static readonly String mAppName = String.Empty;

        #region Static Constructor

        /// <summary>
        /// The entry assembly is null when the code is hosted without a managed entry point, for
        /// example under some test runners. The executing assembly is used then, so that mAppName
        /// is never null.
        /// </summary>
        static ConnectionUtilty()
        {
            try
            {
                Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
                mAppName = assembly.GetName().Name;
            }
            catch (Exception e)
            {
                Logger.Log(e);
                mConnectionString = String.Empty;
            }
        }

        #endregion
        #endregion

        #region Static Public Methods

        /// <summary>
        /// Any failure to open, including a bad string, a missing server or a login failure, is
        /// reported as false. The connection is closed again straight away.
        /// </summary>
        public static bool IsConnectionValid(string connectionString)
        {
            try
            {
                using (var conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Gets the connection string from the registry.
        /// </summary>
        /// <returns>Returns a string that is the connection string or an empty string.</returns>
        public static string GetConnectionString()
        {
            // The cache is filled lazily and refilled whenever it is empty. Setting an empty
            // string through SetConnectionString makes the next call read the settings again.
            if (string.IsNullOrEmpty(mConnectionString))
            {
                mConnectionString = ReadConnectionString();
            }

            return mConnectionString;
        }      

        /// <summary>
        /// Sets the connection string in the cache and (if necessary) the persistant savings (registry)
        /// </summary>
        /// <param name="connectionString">The connection string that will cache the current connection data.</param>
        /// <param name="persist">Will the new settings be saved in registry as well.</param>
        public static void SetConnectionString(string connectionString, bool persist = false)
        {
            // This replaces the cached value for the whole process, including for the methods that
            // do not take a connection string.
            mConnectionString = connectionString;
            if (persist)
            {
                Settings.Server.ConnectionString = connectionString;
            }
        }

        /// <summary>
        /// Creates the connection with the current DataSource.
        /// </summary>
        /// <returns>A Connection with the settings of the server.</returns>
        public static SqlConnection CreateConnection()
        {
            var connectionString = GetConnectionString();
            return CreateConnection(connectionString);
        }



        /// <summary>
        /// Checks if the user has permissions in a database. Compare that the current connection string is for the database they are querying.
        /// </summary>
        /// <param name="rolename">Role name defined in the SQLDBRoleName class. Will build error if the name is incorrect.</param>
        /// <param name="dbname">Name of the database to check</param>
        /// <returns>bool based on success based on the database param and the current Connection string</returns>
        public static bool DoesUserHaveDBPermissions(DatabaseRoles rolename, string dbname)
        {
            // This overload checks against the persisted setting, not the cached string, so a
            // value set with persist false is ignored here.
            return DoesUserHaveDBPermissions(rolename, dbname, Settings.Server.ConnectionString);
        }

        /// <summary>
        /// Checks if the user has permissions in a database. Compare that the current connection string is for the database they are querying.
        /// </summary>
        /// <param name="rolename">Role name defined in the SQLDBRoleName class. Will build error if the name is incorrect.</param>
        /// <param name="dbname">Name of the database to check</param>
        /// <param name="connectionString">The connection string.</param>
        /// <returns>bool based on success based on the database param and the current Connection string</returns>
        public static bool DoesUserHaveDBPermissions(DatabaseRoles roleName, string dbname, string connectionString)
        {
            try
            {
                // The whole catalog value, up to the next ';', is replaced. A string that spells the
                // key differently, such as "Database=", is left unchanged and the check runs
                // against its own catalog.
                connectionString = Regex.Replace(connectionString, "Initial Catalog=[^;]+", string.Format("Initial Catalog={0}", dbname));
                if (!ConvertDatabaseRoleToString(roleName, out var permissionName))
                {
                    return false;
                }

                // The role name comes only from the fixed list in ConvertDatabaseRoleToString, so
                // it can be put straight into the query text. Any exception, including a failed
                // connection, gives false.
                return ExecuteScalar(connectionString, string.Format("IF IS_MEMBER ('{0}') = 1 select 'true' ELSE select 'false'", permissionName), Convert.ToBoolean);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks if a user has permissions in a database. Compare that the current connection string is for the database they are querying. Pass in the userName of the user you want to check.
        /// </summary>
        /// <param name="roleName">Role name defined in the SQLDBRoleName class. Will build error if the name is incorrect.</param>
        /// <param name="dbname">Name of the database to check</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="userName">Username of the user you wish to check for permissions.</param>
        /// <returns>bool based on success based on the database param and the current Connection string for a user</returns>
        public static bool DoesUserHaveDBPermissions(DatabaseRoles roleName, string dbname, string connectionString, string userName)
        {
            try
            {
                // This is the same catalog rewrite as in the overload above.
                connectionString = Regex.Replace(connectionString, "Initial Catalog=[^;]+", string.Format("Initial Catalog={0}", dbname));
                if (!ConvertDatabaseRoleToString(roleName, out var permissionName))
                {
                    return false;
                }

                // The user name goes inside a quoted literal, so its single quotes are doubled. A
                // null user name becomes an empty argument in string.Format.
                return ExecuteScalar(connectionString, string.Format("IF IS_ROLEMEMBER ('{0}','{1}') = 1 select 'true' ELSE select 'false'", permissionName, EscapeSqlLiteral(userName)), Convert.ToBoolean);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Converts a DB Role Enum to the String for checking with a query.
        /// Will build error if the role does not exist in the Enum List of DB Permissions
        /// </summary>
        /// <param name="roleName">The Role you submit.</param>
        /// <param name="permissionName">out string to place the query name assocated with the role.</param>
        /// <returns>returns true if setup correctly in the DBRole Enum Type</returns>
        private static bool ConvertDatabaseRoleToString(DatabaseRoles roleName, out string permissionName)
        {

            // Every enum value maps to its SQL Server role name, except db_public, which maps to
            // "public". Values outside the list return false, so the callers report no permission.
            switch (roleName)
            {
                case DatabaseRoles.db_accessadmin:
                    permissionName = "db_accessadmin";
                    break;
                case DatabaseRoles.db_backupoperator:
                    permissionName = "db_backupoperator";
                    break;
                case DatabaseRoles.db_datareader:
                    permissionName = "db_datareader";
                    break;
                case DatabaseRoles.db_datawriter:
                    permissionName = "db_datawriter";
                    break;
                case DatabaseRoles.db_ddladmin:
                    permissionName = "db_ddladmin";
                    break;
                case DatabaseRoles.db_denydatareader:
                    permissionName = "db_denydatareader";
                    break;
                case DatabaseRoles.db_denydatawriter:
                    permissionName = "db_denydatawriter";
                    break;
                case DatabaseRoles.db_executor:
                    permissionName = "db_executor";
                    break;
                case DatabaseRoles.db_owner:
                    permissionName = "db_owner";
                    break;
                case DatabaseRoles.db_public:
                    permissionName = "public";
                    break;
                case DatabaseRoles.db_securityadmin:
                    permissionName = "db_securityadmin";
                    break;
                default:
                    permissionName = null;
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Executes the any query and returns the scalar of the first cell
        /// </summary>
        /// <param name="commandText">The query to use</param>
        /// <param name="scalarConverter">takes a variable a maps to an object</param>
        /// <typeparam name="T">Result Type</typeparam>
        /// <returns>Scalar Value</returns>
        public static T ExecuteScalar<T>(string commandText, Func<object, T> scalarConverter)
        {
            string connectionString = GetConnectionString();
            return ExecuteScalar(connectionString, commandText, scalarConverter);
        }

        /// <summary>
        /// Executes any query.
        /// </summary>
        /// <param name="commandText">The query to use</param>
        /// <param name="parameters">Array of Field Names and Values to place with the query</param>
        /// <returns>Number of rows retruned by the Query</returns>
        public static int ExecuteNonQuery(string commandText, params Pair<string, object>[] parameters)
        {
            // This passes a null command timeout, which leaves the timeout to DataBaseUtil.
            return ExecuteNonQuery(commandText, CommandType.Text, null, parameters);
        }

        /// <summary>
        /// Executes any query.
        /// </summary>
        /// <param name="commandText">The query to use</param>
        /// <param name="commandType">SQL command type, default is "text"</param>
        /// <param name="commandTimeout">SQL command timeout, in seconds. 0 is default.</param>
        /// <param name="parameters">Array of Field Names and Values to place with the query</param>
        /// <returns>Number of rows retruned by the Query</returns>
        public static int ExecuteNonQuery(string commandText, CommandType commandType = CommandType.Text, TimeSpan? commandTimeout = null, params Pair<string, object>[] parameters)
        {
            string connectionString = GetConnectionString();
            return DataBaseUtil.ExecuteNonQuery(connectionString, commandText, parameters, commandType, commandTimeout);
        }

        /// <summary>
        /// Used to return data from a SQL query.
        /// </summary>
        /// <param name="commandText">Query you wish to use.</param>
        /// <param name="readerOperation">How to parse the Data recieved. This is a delegate with a single parameter that is the IDataReader recieved by the query</param>
        /// <param name="parameters">Array of Field Names and Values to place with the query</param>
        /// <typeparam name="T">Object type you want built from the query data.</typeparam>
        /// <returns>Object that was built with the data from a query</returns>
        public static T ExecuteReader<T>(string commandText, Func<IDataReader, T> readerOperation, params Pair<string, object>[] parameters)
        {
            var connectionString = GetConnectionString();
            return ExecuteReader(connectionString, commandText, readerOperation, parameters);
        }
        #endregion

        /// <summary>
        /// Checks if a user has permissions for various types ofSQL servers
        /// eg. Management Studio, Database Connection App, ie. E-Pelt, E-Web
        /// </summary>
        /// <param name="roleName">Role name defined in the ServerRoles class. Will build error if the name is incorrect.</param>
        /// <returns>bool based on success</returns>
        public static bool DoesUserHaveServerPermissions(ServerRoles roleName)
        {
            return DoesUserHaveServerPermissions(roleName, Settings.Server.ConnectionString);
        }

        /// <summary>
        /// Checks if a user has permissions for various types ofSQL servers
        /// eg. Management Studio, Database Connection App, ie. E-Pelt, E-Web
        /// </summary>
        /// <param name="roleName">Role name defined in the ServerRoles class. Will build error if the name is incorrect.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <returns>bool based on success</returns>
        public static bool DoesUserHaveServerPermissions(ServerRoles roleName, string connectionString)
        {
            try
            {
                if (!ConvertServerRoleToString(roleName, out var permissionName))
                {
                    return false;
                }

                // IS_SRVROLEMEMBER without a login checks the login of the connection itself.
                return ExecuteScalar(connectionString, string.Format("IF IS_SRVROLEMEMBER ('{0}') = 1 select 'true' ELSE select 'false'", permissionName), Convert.ToBoolean);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks if a user has permissions for various types ofSQL servers
        /// eg. Management Studio, Database Connection App, ie. E-Pelt, E-Web. Pass in the userName of the user you want to check.
        /// </summary>
        /// <param name="roleName">Role name defined in the ServerRoles class. Will build error if the name is incorrect.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="userName">Username of the user you wish to check for permissions.</param>
        /// <returns>bool based on success</returns>
        public static bool DoesUserHaveServerPermissions(ServerRoles roleName, string connectionString, string userName)
        {
            try
            {
                if (!ConvertServerRoleToString(roleName, out var permissionName))
                {
                    return false;
                }

                return ExecuteScalar(connectionString, string.Format("IF IS_SRVROLEMEMBER ('{0}','{1}') = 1 select 'true' ELSE select 'false'", permissionName, EscapeSqlLiteral(userName)), Convert.ToBoolean);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Converts a DB Role Enum to the String for checking with a query.
        /// Will build error if the role does not exist in the Enum List of Server Permissions
        /// </summary>
        /// <param name="roleName">The Role you submit.</param>
        /// <param name="permissionName">out string to place the query name assocated with the role.</param>
        /// <returns>returns true if setup correctly in the ServerRoles Enum Type</returns>
        private static bool ConvertServerRoleToString(ServerRoles roleName, out string permissionName)
        {
            // publicRole maps to "public". Every other value uses its enum name. Unknown values
            // return false.
            switch (roleName)
            {
                case ServerRoles.bulkadmin:
                    permissionName = "bulkadmin";
                    break;
                case ServerRoles.dbcreator:
                    permissionName = "dbcreator";
                    break;
                case ServerRoles.diskadmin:
                    permissionName = "diskadmin";
                    break;
                case ServerRoles.processadmin:
                    permissionName = "processadmin";
                    break;
                case ServerRoles.publicRole:
                    permissionName = "public";
                    break;
                case ServerRoles.securityadmin:
                    permissionName = "securityadmin";
                    break;
                case ServerRoles.serveradmin:
                    permissionName = "serveradmin";
                    break;
                case ServerRoles.setupadmin:
                    permissionName = "setupadmin";
                    break;
                case ServerRoles.sysadmin:
                    permissionName = "sysadmin";
                    break;
                default:
                    permissionName = null;
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Checks if a DB currently exists on the server.
        /// </summary>
        /// <param name="dbName">Name of the DB you wish to check.</param>
        /// <returns>bool</returns>
        public static bool DoesDBExist(string dbName)
        {
            return DoesDBExist(dbName, Settings.Server.ConnectionString);
        }


        /// <summary>
        /// Checks if a DB currently exists on the server.
        /// </summary>
        /// <param name="dbName">Name of the DB you wish to check.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <returns>bool</returns>
        public static bool DoesDBExist(string dbName, string connectionString)
        {
            try
            {
                // The name is compared inside a quoted literal, so its quotes are doubled. An open
                // failure or a query failure is logged and reported as "does not exist".
                return ExecuteReader<bool>(connectionString, string.Format(@"SELECT DBName = name FROM master..sysdatabases WHERE name = '{0}'", EscapeSqlLiteral(dbName)), reader =>
                {
                    // Only the first row is checked. No row, or an empty name, gives false.
                    return reader.Read() && !string.IsNullOrEmpty(reader["DBName"].ToString());
                });
            }
            catch (Exception)
            {
                Logger.Log(Level.Warning, "Can't detect the existance of the following database: {0}", dbName);
                return false;
            }
        }

        /// <summary>
        /// Determines if the SQLServer is on the local machine or not
        /// by checking if the dataSource is equal to localhost, 127.0.0.1, the machine IP, * or the machine name
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <returns>bool whether the DB is local</returns>
        public static bool IsSqlLocal(string connectionString)
        {
            // An unparsable string yields an empty DataSource, and that is never treated as local.
            ConnectionStringBuilder builder = new ConnectionStringBuilder(connectionString);
            string dataSource = builder.DataSource;
            return IsSqlInstanceNameLocal(dataSource);
        }

        /// <summary>
        /// Determines if an SQL Instance is located at the localhost.
        /// The machine part of the instance name is compared with "localhost", "127.0.0.1",
        /// the machine name, "." and the IPv4 addresses of the machine.
        /// </summary>
        /// <param name="instanceName">machine and instance name</param>
        /// <returns>true if the instance is on the local machine.</returns>
        public static bool IsSqlInstanceNameLocal(string instanceName)
        {
            var machineName = instanceName.Split('\\')[0];

            if (String.Compare(machineName, "localhost", StringComparison.CurrentCultureIgnoreCase) == 0)
                return true;
            if (machineName.StartsWith("127.0.0.1", StringComparison.CurrentCultureIgnoreCase))
                return true;
            if (String.Compare(machineName, Dns.GetHostName(), StringComparison.CurrentCultureIgnoreCase) == 0) // if the provided computer name is equal to the hostname of this computer
                return true;
            // This also makes "(local)" miss, because that name starts with '(' and not '.'.
            if (machineName.StartsWith(".", StringComparison.CurrentCultureIgnoreCase))
                return true; // The '.' Format is basically an alias for local connections to an instance. Similar to http://localhost/instance
            // Only IPv4 addresses are compared. A name that resolves to nothing gives false, and a
            // failure to resolve throws to the caller.
            return Dns.GetHostAddresses(Environment.MachineName).Where(ip => ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).Any(ip => machineName.StartsWith(ip.ToString(), StringComparison.CurrentCultureIgnoreCase));
        }

        #region Private Static methods
        /// <summary>
        /// Read the current connection string from Registry or .config files and return it to the method.
        /// </summary>
        /// <returns>Current connection string or empty, if no connection string could be read</returns>
        private static string ReadConnectionString()
        {
            // local variables
            String csInUse = String.Empty;

            try
            {
                // The persisted setting is the base value. A ConnectionStringOverride key in
                // appSettings wins over it, even when the override is empty.
                csInUse = Settings.Server.ConnectionString;

                // Check whether Config File is defined
                if (ConfigurationManager.AppSettings.HasKeys() && CollectionUtil.Contains(ConfigurationManager.AppSettings.Keys, mAppConfigOverrideKey))
                {
                    csInUse = ConfigurationManager.AppSettings[mAppConfigOverrideKey];
                    Logger.Log(Level.Warning, "Override connection string found in app.config file.");
                }

                // The string is rebuilt with ApplicationName set to the assembly name. A malformed
                // string throws here and falls through to the default.
                if (!String.IsNullOrEmpty(csInUse))
                    csInUse = new SqlConnectionStringBuilder(csInUse) { ApplicationName = mAppName }.ToString();
            }
            catch (Exception e)
            {
                Logger.Log(e);
                csInUse = String.Empty;
            }

            // No connection string could be created! Build default connection string.  Assume this is for a new database that will be selected in a later step.
            finally
            {
                // This runs after the catch, so an empty, missing or invalid string always ends in
                // the default. The method never returns empty.
                if (String.IsNullOrEmpty(csInUse))
                    csInUse = BuildDefaultConnectionString();
            }

            return csInUse;
        }


        /// <summary>
        /// Builds the default: integrated settings from SqlConnectionStringBuilder against
        /// "(local)" and the ZENVAFENData catalog. The application name is not set.
        /// </summary>
        private static string BuildDefaultConnectionString()
        {
            Logger.Log(Level.Information, @"ReadConnectionString() - No or invalid connection string found in registry or config file. Building default connection string.");

            var csBuilder = new SqlConnectionStringBuilder
            {
                DataSource = "(local)",
                InitialCatalog = mDefaultDb
            };
            var csInUse = csBuilder.ConnectionString;

            return csInUse;
        }

        /// <summary>
        /// Escapes a value that is placed inside a quoted SQL string literal.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // Single quotes are doubled, so "O'Neil" becomes "O''Neil" and the value cannot close
            // the literal early.
            return value == null ? null : value.Replace("'", "''");
        }

        private static T ExecuteScalar<T>(string connectionString, string commandText, Func<object, T> scalarConverter)
        {
            return DataBaseUtil.ExecuteScalar(connectionString, commandText, scalarConverter, null);
        }

        /// <summary>
        /// Create a SQlConnection based on the given Connectionstring.
        /// </summary>
        ///
        /// <param name="connectionString">Connectionstring to be used</param>
        private static SqlConnection CreateConnection(string connectionString)
        {
            return new SqlConnection(connectionString);
        }

        private static T ExecuteReader<T>(string connectionString, string commandText, Func<IDataReader, T> readerOperation, IEnumerable<Pair<string, object>> parameters = null)
        {
            return DataBaseUtil.ExecuteReader(connectionString, commandText, readerOperation, parameters);
        }
        #endregion
    }
}
