using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.ServiceMonitoring;
using DraleLio.Installer.Core.Actions.SqlTasks;
using DraleLio.Installer.Core.Properties;

namespace DraleLio.Installer.Core.Utilities.SQL
{
    public class SqlUtility : ISqlUtility
    {
        /// <summary>
        /// Lowercase to match the lowercased instance name appended in GetServiceControllerFor,
        /// e.g. "sql server (mssqlserver".
        /// </summary>
        public const string SqlServerServiceDisplayNamePrefix = "sql server (";
        private readonly IServiceControllerFactory mServiceControllerFactory;

        public SqlUtility(IServiceControllerFactory factory)
        {
            mServiceControllerFactory = factory;
        }

        public SqlUtility() : this(new ServiceControllerFactory())
        {
        }

        /// <summary>
        /// Checks if the given table exists in the given connection.
        /// </summary>
        /// <param name="connection"></param>
        /// 
        /// <param name="tableName"></param>
        /// <returns>True if the table is found, else false. This method will let other exception to fall through.</returns>
        public bool DoesTableExist(SqlConnection connection, string tableName)
        {
            SqlCommand command =
                new SqlCommand("select COUNT(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME = @tableName", connection);
            // A null name is sent as an empty string, which matches no table and so yields false.
            command.Parameters.AddWithValue("@tableName", (object)tableName ?? string.Empty);

            // COUNT(*) comes back as an int, so this cast holds; a failed query throws instead of
            // returning false.
            var count = (int)command.ExecuteScalar();

            // Exactly one match counts; the same table name in two schemas gives 2 and reads as
            // missing.
            var exists = (count == 1);

            return exists;
        }

        /// <summary>
        /// Checks if a column name exists in a given table using the given connection.
        /// </summary>
        /// <param name="connection"></param>
        /// 
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <returns>True if the column is found, else false. This method will let other exception to fall through.</returns>
        public bool DoesColumnExist(SqlConnection connection, string tableName, string columnName)
        {
            SqlCommand command = new SqlCommand(
                                    @"SELECT COUNT(*) FROM sys.columns WHERE Name = @columnName AND Object_ID = Object_ID(@tableName)",
                                    connection);
            // Null names become empty strings, so the lookup finds nothing rather than failing on
            // a null parameter.
            command.Parameters.AddWithValue("@columnName", (object)columnName ?? string.Empty);
            command.Parameters.AddWithValue("@tableName", (object)tableName ?? string.Empty);
            // Object_ID returns NULL for an unknown table, so the count is 0 and the result false.
            var count = (int)command.ExecuteScalar();

            var exists = (count == 1);
            return exists;
        }

        /// <summary>
        /// Returns null when no service display name contains the prefix plus the instance name; a
        /// null instance name throws.
        /// </summary>
        public IServiceController GetServiceControllerFor(string sqlInstanceName)
        {
            Logger.Log(Level.Info, "Attempting to find all other sql instances on this box until we find one that meets the minimum requirement.");

            // Find the service in the current machine's service list that matches the instance name given by the user.
            return mServiceControllerFactory.GetServiceControllersForServicesThatContains(SqlServerServiceDisplayNamePrefix + sqlInstanceName.ToLower()).FirstOrDefault();
        }

        /// <summary>
        /// Add user to DBOwners role in the ZENVAFENData and ZENVAFENStatisticalData databases
        /// </summary>
        /// <param name="userName">user account to be added</param>
        /// <param name="connectionString">sql connection</param>
        public void TryGrantUserDbOwnerRightsToZENVAFENDataAndZENVAFENStatisticalData(string userName, string connectionString)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                //Gant User as ZENVAFENDataDatabaseName DbOwner permissions.
                if (!DoesUserHaveDBPermissions(DatabaseRoles.db_owner, Properties.Resources.ZENVAFENDataDatabaseName, connectionString, userName) ||
                    !DoesUserHaveDBPermissions(DatabaseRoles.db_owner, "ZENVAFENStatisticalData", connectionString, userName))
                {
                    Logger.Log(Level.Info, "User does not have db_owner rights to ZENVAFENData or ZENVAFENStatisticalData. Attempting to grant rights...");
                    // The script is an embedded resource; a renamed resource makes
                    // GetManifestResourceStream return null and the reader throw.
                    using (StreamReader sr = new StreamReader(System.Reflection.Assembly.GetAssembly(typeof(ValidatingRequiredSQLAccountsTask)).GetManifestResourceStream("DraleLio.Installer.Core.Supplemental.AssignDbOwnerScript.sql")))
                    {
                        // The user name fills {0} (a quoted literal, its quotes doubled) and {1} (a
                        // bracketed identifier, its closing brackets doubled) in the script through
                        // string.Format, so any literal braces in the script must be doubled.
                        var scriptText = string.Format(sr.ReadToEnd(), userName?.Replace("'", "''"), userName?.Replace("]", "]]"));
                        // Allows up to three minutes for the script before the command times out.
                        DataBaseUtil.ExecuteNonQuery(conn, scriptText, null, CommandType.Text, TimeSpan.FromMinutes(3));
                    }
                }
            }
        }
        
        /// <summary>
        /// Grant created user for installation to creat a database
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="connectionString"></param>
        public void TryCreateLoginAndGrantDbCreatorRights(string userName, string connectionString)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();

                // Assign DBCreator role to the new login
                if (!DoesUserHaveServerPermissions(ServerRoles.dbcreator, connectionString, userName))
                {
                    using (var sr = new StreamReader(System.Reflection.Assembly.GetAssembly(typeof(ValidatingRequiredSQLAccountsTask)).
                        GetManifestResourceStream("DraleLio.Installer.Core.Supplemental.AddSystemCreateDBAccount.sql")))
                    {
                        // Same placeholder rule as the db_owner script: the user name is substituted
                        // for {0} as a literal and for {1} as an identifier.
                        var scriptText = String.Format(sr.ReadToEnd(), userName?.Replace("'", "''"), userName?.Replace("]", "]]"));
                        DataBaseUtil.ExecuteNonQuery(conn, scriptText, null, CommandType.Text, TimeSpan.FromMinutes(3));
                    }
                }
                Logger.Log(Level.Info, "Completed validating sql account login for logging database on local sql server instance");
            }
        }

        /// <summary>
        /// Used to determine if sql server is installed locally on the system
        /// </summary>
        /// <param name="connectionString"> </param>
        /// <returns>If sql server is locally installed or not</returns>
        public bool IsSqlLocal(string connectionString)
        {
            return ConnectionUtilty.IsSqlLocal(connectionString);
        }

        public bool DoesUserHaveServerPermissions(ServerRoles roleName, string connectionString, string userName)
        {
            return ConnectionUtilty.DoesUserHaveServerPermissions(roleName, connectionString, userName);
        }

        public bool DoesUserHaveDBPermissions(DatabaseRoles roleName, string dbname, string connectionString, string userName)
        {
            return ConnectionUtilty.DoesUserHaveDBPermissions(roleName, dbname, connectionString, userName);
        }
    }
}
