/*
 * Publishes, as performance counter raw values, the percentage of free space on three drives: the
 * drive holding the 32-bit Program Files directory, the drive holding the ZENVAFEN install
 * directory, and the drive holding the SQL file named 'ZENVAFENData'. UpdateCounter creates the
 * three counter helpers on first use, then fills each one from a Get*DriveUsage method. Each of
 * those methods finds a path, takes its root and passes it to CalculateDriveSpace. A lookup
 * failure is logged and reported as -1. Dispose disposes and clears the helpers and turns later
 * updates into no-ops.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using Microsoft.Win32;

namespace jaltaRen.Monitoring.ServerAgent.Counters
{
    internal class DerivedDiskCounters:IDisposable
    {
        private const string cOSPercentAvailablePerfCounterName = "OS Installed Drive % Available";
        private const string cZENVAFENPercentAvailablePerfCounterName = "ZENVAFEN Installed Drive % Available";
        private const string cSQLPercentAvailablePerfCounterName = "SQL Installed Drive % Available";
        /// <summary>
        /// Static, so every instance shares it; disposing any instance disposes and empties it for
        /// all of them.
        /// </summary>
        private static readonly IDictionary<string, CounterHelper<DiskSpaceCounters>> mCounterHelperMap = new Dictionary<string, CounterHelper<DiskSpaceCounters>>();
        private readonly IList<string> mCounterNames = new List<string> {cOSPercentAvailablePerfCounterName, cZENVAFENPercentAvailablePerfCounterName, cSQLPercentAvailablePerfCounterName};
        /// <summary>
        /// Once set, UpdateCounter does nothing, so helpers that Dispose released are never
        /// recreated.
        /// </summary>
        private bool mIsDisposed;

        public void Dispose()
        {
            mIsDisposed = true;
            mCounterHelperMap.Values.ForEach(aCounterHelper => aCounterHelper.Dispose());
            mCounterHelperMap.Clear();
        }

        public void UpdateCounter()
        {
            if(!mIsDisposed)
            {
                // Only names missing from the map get a helper, so the first call creates all
                // three and later calls create none.
                foreach(string counterName in mCounterNames.Where(counterName => !mCounterHelperMap.ContainsKey(counterName)).ToList())
                {
                    mCounterHelperMap.Add(counterName,
                        PerformanceHelper.CreateCounterHelper<DiskSpaceCounters>(counterName));
                }
                
                // Convert.ToInt64 rounds the float to the nearest whole number, so 42.6 becomes
                // 43; the -1 failure value passes through as -1.
                mCounterHelperMap[cOSPercentAvailablePerfCounterName].RawValue(DiskSpaceCounters.OSAvailableSpace, Convert.ToInt64(GetOsDriveUsage()));
                mCounterHelperMap[cZENVAFENPercentAvailablePerfCounterName].RawValue(DiskSpaceCounters.ZENVAFENAvailableSpace, Convert.ToInt64(GetZenvafenDriveUsage()));
                mCounterHelperMap[cSQLPercentAvailablePerfCounterName].RawValue(DiskSpaceCounters.SQLAvailableSpace, Convert.ToInt64(GetSqlDriveUsage()));
            }
        }

        private float GetOsDriveUsage()
        {
            try
            {
                // ProgramFilesDir is read from the 32-bit registry view and reduced to its root,
                // so "C:\Program Files (x86)" becomes "C:\".
                return
                    CalculateDriveSpace(
                        Path.GetPathRoot(new RegistryManager().GetKeyValue32Bit(RegistryHive.LocalMachine, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion", "ProgramFilesDir")
                            .ToString()));
            }
            catch(Exception ex)
            {
                Logger.Log(this, ex);
                return -1;
            }
        }

        private static  float CalculateDriveSpace(string driveName)
        {
            // Compares against the uppercased root, because DriveInfo names look like "C:\".
            // Example: 50 GB free of 200 GB gives 25. If no ready drive matches, the result is 0,
            // not -1.
            return DriveInfo.GetDrives().Where(drive => drive.Name == driveName.ToUpper() && drive.IsReady).Select(drive=>(drive.AvailableFreeSpace*100f)/drive.TotalSize).FirstOrDefault();
        }

        private float GetZenvafenDriveUsage()
        {
            try
            {
            return
                CalculateDriveSpace(
                    Path.GetPathRoot(new RegistryManager().GetKeyValue32Bit(RegistryHive.LocalMachine, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Common", "InstallDir")
                        .ToString()));
            }
            catch(Exception ex)
            {
                Logger.Log(this, ex);
                return -1;
            }
        }

        private float GetSqlDriveUsage()
        {
            // A data source such as "HOST\INSTANCE,1433" splits down to "HOST". The drive is
            // measured only when that name is this machine, "." or "localhost", because DriveInfo
            // can only see local drives.
            string dataSource = new SqlConnectionStringBuilder(BAL.Settings.Server.ConnectionString).DataSource.Split(new[]{"\\", ","}, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
            if(string.Equals(dataSource, Environment.MachineName, StringComparison.OrdinalIgnoreCase) || dataSource == "." || string.Equals(dataSource, "localhost", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    string physicalName;
                    using(SqlConnection connection = ConnectionUtilty.CreateConnection())
                    {
                        connection.Open();
                        using(var command = connection.CreateCommand())
                        {
                            command.CommandText = @"SELECT physical_name
FROM sys.master_files
where name = 'ZENVAFENData'";
                            // If the query returns no row, ExecuteScalar returns null and ToString
                            // throws; the catch below logs it and the method returns -1.
                            physicalName = command.ExecuteScalar().ToString();
                        }
                    }
                    return CalculateDriveSpace(Path.GetPathRoot(physicalName));
                }
                catch(Exception ex)
                {
                    Logger.Log(this, ex);
                }
            }
            // Reached for a remote server and after any logged failure.
            return -1;
        }
    }
}
