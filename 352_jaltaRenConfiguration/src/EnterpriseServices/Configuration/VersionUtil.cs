/*
 * Keeps the enterprise configuration schema version in two stores, a column in
 * tblEnterpriseConfig_Enterprise and a value under a 32-bit HKLM registry key, and reconciles
 * them. Reading takes whichever of the two versions is higher, using the default wherever the
 * database read fails or the registry key or value is absent. Writing updates the database when it
 * can and then the registry, so a database failure is only logged. ResyncCurrentVersion reads and
 * then writes, so both stores end up holding the higher version. Small helpers reorder version
 * parts for listed pre-5.8 versions, parse version strings and pull the data source from a
 * connection string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration
{
    public static class VersionUtil
    {
        private const string cEnterpriseRegPath = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Enterprise";
        private const string cLastScriptRun = "LastScriptRun";
        private static readonly List<Version> mPreviousVersions = new List<Version>
        {
            new Version("5.0.0.1"),
            new Version("5.0.0.2"),
            new Version("5.1.0.1"),
            new Version("5.1.0.2"),
            new Version("5.1.0.3"),
            new Version("5.1.0.4"),
            new Version("5.2.0.1"),
            new Version("5.2.0.2"),
            new Version("5.3.0.1"),
            new Version("5.3.0.2"),
            new Version("5.3.0.3"),
            new Version("5.4.0.1"),
            new Version("5.5.0.1"),
            new Version("5.5.0.2"),
            new Version("5.5.0.3"),
            new Version("5.7.0.1")
        };
        /// <summary>
        /// Used when the database value is missing or unreadable and when the registry key or value
        /// is absent.
        /// </summary>
        public const string cDefaultVersion = @"5.0.0.0";

        /// <summary>
        /// Syncs up the referenced schema version with DB version
        /// </summary>
        public static void ResyncCurrentVersion()
        {
            // Update our running schema version
            UpdateCurrentSchemaVersion(GetCurrentSchemaVersion());
        }

        public static Version GetCurrentSchemaVersion()
        {
            // Starting from the default means any database failure still leaves a value to compare
            // with the registry.
            Version lastKnownDbVersion = new Version(cDefaultVersion);

            try
            {
                using (SqlConnection sqlconn = ConnectionUtilty.CreateConnection())
                {
                    Logger.Log(Level.Debug, @"GetCurrentSchemaVersion. Opening connection to {0}", sqlconn.ConnectionString.ExtractDataSourceFromConnectionString());
                    sqlconn.Open();

                    using (SqlCommand sqlcomm = new SqlCommand("select Version from tblEnterpriseConfig_Enterprise", sqlconn))
                    {
                        sqlcomm.CommandType = CommandType.Text;
                        // ExecuteScalar reads the first row's first column and gives null when
                        // there are no rows; a NULL column comes back as DBNull, whose cast throws
                        // and is caught below, leaving the default.
                        string dbv = (string)sqlcomm.ExecuteScalar();
                        if (!string.IsNullOrEmpty(dbv))
                        {
                            if (Regex.IsMatch(dbv, @"^\d+\.\d+\.\d+$"))
                                dbv = String.Format("{0}.{1}.{2}.0", dbv.Split('.')[0], dbv.Split('.')[1], dbv.Split('.')[2]);

                            // Any other format that Version cannot parse throws here and is logged
                            // by the catch.
                            lastKnownDbVersion = new Version(dbv);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log(Level.Debug, String.Format(@"Unable to get schema version from DB {0}", e));
            }

            Version registryVersion;
            using (var lastRunKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine
                , cEnterpriseRegPath))
            {
                // A missing key gives null through ?., and a missing value gives the default, so
                // either case yields 5.0.0.0.
                registryVersion = new Version((string)lastRunKey?.GetValue(cLastScriptRun, cDefaultVersion) ?? cDefaultVersion);
            }
            if (lastKnownDbVersion < registryVersion)
            {
                return registryVersion;
            }
            else
            {
                return lastKnownDbVersion;
            }
        }

        public static string ExtractDataSourceFromConnectionString(this string connectionString)
        {
            try
            {
                // A parse failure is logged and turned into an empty string, so the call can sit
                // inline in a log message without throwing.
                var scsb = new ConnectionStringBuilder() { ConnectionString = connectionString };
                return scsb.DataSource;
            }
            catch (Exception)
            {
                Logger.Log(Level.Warning, "Error while attempting to extract the DataSource entry from a connectionstring.");
            }
            return string.Empty;
        }

        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public static void UpdateCurrentSchemaVersion(Version aVersion)
        {
            Log(Level.Info, "Updating current schema in sql and registry as " + aVersion);
            // Write out the version to the DB and the registry, but don't fail if this doesn't work - in this case we fall back on the registry version
            try
            {
                using (SqlConnection sqlconn = ConnectionUtilty.CreateConnection())
                {
                    sqlconn.Open();

                    // Conditionally update this value
                    ConditionalUpdate("Version", aVersion, sqlconn);
                    // A fresh GUID on each update, written only if the SyncStamp column exists.
                    ConditionalUpdate("SyncStamp", Guid.NewGuid(), sqlconn);
                }
            }
            catch (Exception e)
            {
                Log(Level.Debug, "UpdateCurrentSchemaVersion failed:  " + e);
            }

            // Also keep a record of the version in the registry
            using (var enterpriseKey = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine
                , cEnterpriseRegPath, RegistryKeyPermissionCheck.ReadWriteSubTree))
            {
                // Runs even when the database update failed, and CreateSubKey32Bit opens or
                // creates the key, so the registry keeps the last version set.
                enterpriseKey.SetValue(cLastScriptRun, aVersion.ToString());
            }
        }

        private static void ConditionalUpdate(string aColumnName, object aValue, SqlConnection aConnection)
        {
            // The column check lets older schemas that lack a column skip the update silently;
            // quotename wraps the column name and sp_executesql passes the value as nvarchar; the
            // update has no WHERE, so every row is set.
            using (SqlCommand sqlcomm = new SqlCommand(@"
                if exists(select TABLE_NAME from INFORMATION_SCHEMA.COLUMNS
                    where TABLE_NAME = 'tblEnterpriseConfig_Enterprise' and
                    COLUMN_NAME = @column)
                begin
                    declare @sql nvarchar(max) = N'update tblEnterpriseConfig_Enterprise set ' + quotename(@column) + N' = @value';
                    exec sp_executesql @sql, N'@value nvarchar(max)', @value = @value;
                end", aConnection))
            {
                sqlcomm.CommandType = CommandType.Text;
                sqlcomm.Parameters.AddWithValue("@column", aColumnName);
                // A null value is sent as DBNull, which sets the column to NULL.
                sqlcomm.Parameters.AddWithValue("@value", (object)aValue?.ToString() ?? DBNull.Value);
                sqlcomm.ExecuteNonQuery();
            }
        }
        public static Version ConvertSchemaVersionToMajorMinorSPRev(Version aVersion)
        {
            Version workingVersion = aVersion;
            try
            {
                var migrationPointVersion = new Version(5, 8, 0, 0);
                if (aVersion != null && aVersion < migrationPointVersion)
                {
                    if (mPreviousVersions.Contains(aVersion))
                    { 
                        workingVersion = new Version(aVersion.Major, aVersion.Minor, aVersion.Revision, aVersion.Build);
                    }
                    else if (aVersion.Equals(new Version(5, 7, 0, 2)))
                    {
                        workingVersion = new Version(5, 7, 1, 2);
                    }
                }
            }
            catch (Exception e)
            {
                Log(Level.Error, "Error trying to convert the schema versioning format from pre 5.8.0.0:  " + e);
            }
            return workingVersion;
        }

        private static void Log(Level aLevel, string aMessage)
        {
            Logger.Log(aLevel, new Token(typeof(VersionUtil)), aMessage);
        }
        public static Version ParseVersion(this string version)
        {
            // TryParse leaves the result null on null or malformed input, so callers get null
            // rather than an exception.
            Version.TryParse(version, out Version parsedVersion);
            return parsedVersion;
        }
    }
}
