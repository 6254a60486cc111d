/*
 * Lists ODBC data source names from the registry and tags each one with a driver type.
 * GetUserDataSourceNames reads the current-user hive and GetSystemDataSourceNames the
 * local-machine hive, each through both the default and the 64-bit registry view. GetDSNList walks
 * Software\ODBC\ODBC.INI\ODBC Data Sources under each root, and ConvertToDriverType maps each
 * driver string to ODBCDriverType. GetAllDataSourceNames merges the user and system results into
 * one dictionary.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace jaltaRen.Framework.Common.Utils
{
    public class OdbcManager
    {
        public Dictionary<string, ODBCDriverType> GetAllDataSourceNames()
        {
            // User names are collected first, so when a name exists in both hives the user's entry
            // and its driver type are kept and the system one is skipped.
            var dataSourceNames = GetUserDataSourceNames();
            var systemDsn = GetSystemDataSourceNames();

            foreach (var key in systemDsn.Keys)
            {
                try
                {
                    if (!dataSourceNames.ContainsKey(key))
                    {
                        dataSourceNames.Add(key, systemDsn[key]);
                    }
                }
                catch
                {
                    
                }
            }

            return dataSourceNames;
        }

        public Dictionary<string, ODBCDriverType> GetSystemDataSourceNames()
        {
            var datasourceNames = new Dictionary<string, ODBCDriverType>();

            var lstKeys = new List<RegistryKey>();
            lstKeys.Add(Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software"));
            // The default view follows the process's bitness; adding the explicit 64-bit view lets
            // a 32-bit process also see 64-bit DSNs, while repeats between views are dropped in
            // GetDSNList.
            lstKeys.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey("Software"));

            datasourceNames = GetDSNList(lstKeys);

            return datasourceNames;
        }

        public Dictionary<string, ODBCDriverType> GetUserDataSourceNames()
        {
            var lstKeys = new List<RegistryKey>();
            lstKeys.Add(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software"));
            lstKeys.Add(RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64).OpenSubKey("Software"));

            var datasourceNames = GetDSNList(lstKeys);

            return datasourceNames;
        }

        private Dictionary<string, ODBCDriverType> GetDSNList(List<RegistryKey> regKeys)
        {
            // Get the list of registered ODBC DSN's
            var datasourceNames = new Dictionary<string, ODBCDriverType>();
            foreach (var regKey in regKeys)
            {
                // A null root, or any missing ODBC, ODBC.INI or ODBC Data Sources level below it,
                // skips just that root and moves on to the next.
                if (regKey == null)
                    continue;

                using (var localKey = regKey.OpenSubKey("ODBC"))
                {
                    if (localKey == null) continue;

                    using (var subkey1 = localKey.OpenSubKey("ODBC.INI"))
                    {
                        if (subkey1 == null) continue;

                        using (var subkey2 = subkey1.OpenSubKey("ODBC Data Sources"))
                        {
                            if (subkey2 == null) continue;

                            foreach (var key in subkey2.GetValueNames())
                            {
                                // The first root in regKeys wins a duplicate name, so the default
                                // view takes precedence over the 64-bit view.
                                if (!datasourceNames.ContainsKey(key)) // Gets all the used key names no duplication.
                                {
                                    datasourceNames.Add(key, ConvertToDriverType((string)subkey2.GetValue(key)));
                                }
                            }
                        }
                    }
                }
            }

            return datasourceNames;
        }

        private static ODBCDriverType ConvertToDriverType(string driverData)
        {
            var driverDataName = ODBCDriverType.UNKNOWN;
            // Four driver names must match exactly. Other strings are checked for "MySQL ODBC" and
            // then "IBM DB2" anywhere in the text, so "MySQL ODBC Unicode Driver" maps to MySQL.
            // Anything else stays UNKNOWN.
            switch (driverData)
            {
                case "SQL Server":
                    driverDataName = ODBCDriverType.SQL;
                    break;
                case "Microsoft Access Driver (*.mdb)":
                    driverDataName = ODBCDriverType.MSACCESS;
                    break;
                case "Driver do Microsoft Excel(*.xls)":
                    driverDataName = ODBCDriverType.EXCEL;
                    break;
                case "Microsoft ODBC for Oracle":
                    driverDataName = ODBCDriverType.ORACLE;
                    break;
                default:
                    if (driverData.IndexOf("MySQL ODBC") >= 0)
                    {
                        driverDataName = ODBCDriverType.MySQL;
                    }
                    else if (driverData.IndexOf("IBM DB2") >= 0)
                    {
                        driverDataName = ODBCDriverType.DB2;
                    }
                    break;
            }
            return driverDataName;
        }
    }
}
