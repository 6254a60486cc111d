/*
 * Pre-install check that lists every database on the configured SQL Server and warns once if any
 * name is outside the configured default lists. It reconnects to master by rewriting the data
 * database name in the saved connection string, reads master..sysdatabases, and compares each name
 * case-insensitively with three settings lists. Every outcome inside the try is reported with
 * Warning severity, and uninstall mode skips the check.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using DraleLio.Installer.Core.Properties;
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions.PreReqs.SystemRequirements
{
    public class VerifyNotHostingOtherDatabasesTask : BaseActionTask
    {
        public override void Process()
        {
            if (GlobalData.ConfigurationData.UninstallMode)
            {
                return;
            }

            ClearErrorDetail();

            try
            {
                // We need to connect to the master database, we can still grab databases by doing select * from master..sysdatabases
                if (!string.IsNullOrEmpty(SettingsServerWrapper.ConnectionString))
                {
                    // Replace the current database with master (keep the server name the same).
                    var masterDbConnectionString = Regex.Replace(SettingsServerWrapper.ConnectionString, Properties.Resources.ZENVAFENDataDatabaseName, "master", RegexOptions.IgnoreCase);
                    // Regex.Replace above treats the database name as a pattern and replaces every
                    // case-insensitive match in the string; this builder is kept only to supply
                    // DataSource for the formattable names below.
                    var sqlConnectionStringBuilder = new SqlConnectionStringBuilder(masterDbConnectionString);

                    using (var conn = new SqlConnection(masterDbConnectionString))
                    {
                        conn.Open();

                        var cmd = conn.CreateCommand();
                        cmd.CommandText = "select name from master..sysdatabases";
                        var reader = cmd.ExecuteReader();

                        while (reader.Read())
                        {
                            var name = reader["name"];
                            if (name != null)
                            {
                                // The three lists are re-read for each row; only a name matching
                                // none of them counts as non-default.
                                var defaultMiCCDBs = Settings.Default.DefaultMiContactCenterDatabases.Cast<string>();
                                var defaultSysDBs = Settings.Default.DefaultSystemDatabases.Cast<string>();
                                var defaultFormattedSysDBs = Settings.Default.DefaultFormattableSystemDatabases.Cast<string>();
                                // Each formattable entry has {0} filled with the server's
                                // DataSource first, e.g. an entry "Audit_{0}" with DataSource
                                // "SQL01" matches a database named "audit_sql01".
                                if (!defaultMiCCDBs.Any(defaultDraleLioName => defaultDraleLioName.Equals(name.ToString(), StringComparison.CurrentCultureIgnoreCase)) &&
                                    !defaultSysDBs.Any(defaultSysDBName => defaultSysDBName.Equals(name.ToString(), StringComparison.CurrentCultureIgnoreCase)) &&
                                    !defaultFormattedSysDBs.Any(defaultSysDBName => String.Format(defaultSysDBName, sqlConnectionStringBuilder.DataSource).Equals(name.ToString(), StringComparison.CurrentCultureIgnoreCase)))
                                {
                                    Logger.Log(Level.Warning, "A non-default database '{0}' has been detected on the system. For optimal performance it is recommended to only host the default system databases.", name);
                                    mErrors.AppendLine("A non-default database has been detected on the system. For optimal performance it is recommended to only host the default system databases.");
                                    // Returning inside the try still runs the finally, so
                                    // ConfigureErrorDetail applies the single warning and later
                                    // rows are not read.
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a refused connection or a malformed connection string,
                // still yields only a warning.
                mErrors.AppendLine("An unknown error occurred while checking for databases. To ensure optimal performance it is recommended to only host the default system databases.");
                Logger.Log(Level.Warning, "Could not scan databases. Exception: {0}", ex);
            }
            finally
            {
                ConfigureErrorDetail(ErrorSeverity.Warning);
            }
        }
    }

}
