using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace jaltaRen.Framework.Common.Registry
{
    /// <summary>
    /// Class to work with Windows Registry
    /// </summary>
    public class RegistryManager : IRegistryManager
    {
        /// <summary>
        /// If overrides are defined, save registry operation info to a dictionary, preventing actual writes to the
        /// registry (a normal condition during testing). If overrides are not defined (meaning normal operation),
        /// we want to return the actual registry value to the caller
        /// </summary>
        /// <remarks>
        /// Key in the dictionary is a tuple containing the hive / path / key
        /// We don't store the registry override data in a file or an app setting to eliminate the requirement that the
        /// registry action tests run in sequence. If overrides are written to app settings or a file, tests pull the
        /// override data from said location, and unintentionally read data from other tests that are running in
        /// parallel.
        /// 
        /// There are situations where we want to save something to the registry, and return that saved value. If we
        /// don't do this, calling code will get the value of the registry at the defined path, which will be different
        /// from the registry value we want to save in the override.
        /// 
        /// By keeping the registry.GetActualValue unit test as an Integration test instead of a Unit test, we explicitly
        /// prevent unit tests from doing anything against the actual registry.
        /// </remarks>
        private Dictionary<Tuple<RegistryHive, string, string>, object> mRegistryOverrideDictionary;

        /// <summary>
        /// If array is null, create a new instance
        /// </summary>
        public Dictionary<Tuple<RegistryHive, string, string>, object> RegistryOverrideDictionary
        {
            // Reading this property switches the whole instance into override mode, because it
            // creates the dictionary on first access. Every later get and set then uses the
            // in-memory store instead of the registry. Only code that wants override behaviour
            // should touch it.
            get { return mRegistryOverrideDictionary ?? (mRegistryOverrideDictionary = new Dictionary<Tuple<RegistryHive, string, string>, object>()); }
            // Assigning null returns the instance to real-registry mode, but only until the getter
            // is read again and creates a fresh empty dictionary.
            set { mRegistryOverrideDictionary = value; }
        }

        /// <summary>
        /// Read registry key (if flag "is64BitProcess" is true and "path" started with "SOFTWARE" then path will be
        /// converted to 32-bit path).
        /// </summary>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        /// <param name="key">Key name</param>
        /// <returns>Value of the 32-bit registry key</returns>
        public string GetKeyValue32Bit(RegistryHive hive, string path, string key)
        {
            // If current process is 64-bit, we need to redirect path to include "Wow6432Node"
            if (path.StartsWith("SOFTWARE", StringComparison.InvariantCultureIgnoreCase) && Environment.Is64BitProcess && path.IndexOf("Wow6432Node", StringComparison.OrdinalIgnoreCase) < 0)
                path = string.Format("{0}{1}", @"SOFTWARE\Wow6432Node\", path.Substring(path.IndexOf(@"\") + 1));

            // The rewrite above only replaces the first path segment. For example,
            // "Software\Vendor\App" becomes "SOFTWARE\Wow6432Node\Vendor\App". Paths that already
            // contain "Wow6432Node", paths outside SOFTWARE, and any path in a 32-bit process pass
            // through unchanged. The checks for "Wow6432Node" and for "SOFTWARE" both ignore
            // case. The read then goes through GetKeyValue, so in override mode
            // the lookup uses the rewritten path as its dictionary key.
            return GetKeyValue(hive, path, key);
        }

        /// <summary>
        /// Check if  path exists trying to open sub key (if flag "is64BitProcess" is true and "path" started with
        /// "SOFTWARE" then path will be converted to 32-bit path)
        /// </summary>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        /// <returns>True if sub key 32bit exists, otherwise False</returns>
        public bool SubKeyExists32Bit(RegistryHive hive, string path)
        {
            // Each 32-bit helper returns null for hives that are not listed, so an unknown hive
            // reports the key as missing.
            RegistryKey regKey = null;

            switch (hive)
            {
                case RegistryHive.ClassesRoot:
                    regKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey32Bit(path);
                    break;
                case RegistryHive.CurrentConfig:
                    regKey = Microsoft.Win32.Registry.CurrentConfig.OpenSubKey32Bit(path);
                    break;
                case RegistryHive.CurrentUser:
                    regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey32Bit(path);
                    break;
                case RegistryHive.LocalMachine:
                    regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey32Bit(path);
                    break;
                case RegistryHive.PerformanceData:
                    regKey = Microsoft.Win32.Registry.PerformanceData.OpenSubKey32Bit(path);
                    break;
                case RegistryHive.Users:
                    regKey = Microsoft.Win32.Registry.Users.OpenSubKey32Bit(path);
                    break;
            }

            // The key is only needed to test for existence, so it is disposed before returning. A
            // null key is allowed in a using statement.
            using (regKey)
            {
                return regKey != null;
            }
        }

        /// <summary>
        /// Check if  path exists trying to open sub key
        /// </summary>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        /// <returns>True if sub key exists, otherwise False</returns>
        public bool SubKeyExists(RegistryHive hive, string path)
        {
            // Same as SubKeyExists32Bit but on the process's default registry view. No path
            // rewriting happens here.
            RegistryKey regKey = null;

            switch (hive)
            {
                case RegistryHive.ClassesRoot:
                    regKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(path);
                    break;
                case RegistryHive.CurrentConfig:
                    regKey = Microsoft.Win32.Registry.CurrentConfig.OpenSubKey(path);
                    break;
                case RegistryHive.CurrentUser:
                    regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path);
                    break;
                case RegistryHive.LocalMachine:
                    regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path);
                    break;
                case RegistryHive.PerformanceData:
                    regKey = Microsoft.Win32.Registry.PerformanceData.OpenSubKey(path);
                    break;
                case RegistryHive.Users:
                    regKey = Microsoft.Win32.Registry.Users.OpenSubKey(path);
                    break;
            }

            using (regKey)
            {
                return regKey != null;
            }
        }

        /// <summary>
        /// Opens a new RegistryKey that represents the requested key.<br/>
        /// </summary>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        /// <returns>Returns the requested key or a null reference (Nothing in Visual Basic) if the operation failed.</returns>
        public RegistryKey OpenSubKey(RegistryHive hive, string path)
        {
            // The caller owns the returned key and must dispose it. The result is null when the
            // path is missing or the hive is not listed.
            RegistryKey regKey = null;

            switch (hive)
            {
                case RegistryHive.ClassesRoot:
                    regKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(path);
                    break;
                case RegistryHive.CurrentConfig:
                    regKey = Microsoft.Win32.Registry.CurrentConfig.OpenSubKey(path);
                    break;
                case RegistryHive.CurrentUser:
                    regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path);
                    break;
                case RegistryHive.LocalMachine:
                    regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path);
                    break;
                case RegistryHive.PerformanceData:
                    regKey = Microsoft.Win32.Registry.PerformanceData.OpenSubKey(path);
                    break;
                case RegistryHive.Users:
                    regKey = Microsoft.Win32.Registry.Users.OpenSubKey(path);
                    break;
            }

            return regKey;
        }

        /// <summary>
        /// Opens a new RegistryKey that represents the requested key (if flag "is64BitProcess" is true and "path"
        /// started with "SOFTWARE" then path will be converted to 32-bit path)<br/>
        /// </summary>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        /// <returns></returns>
        public RegistryKey OpenSubKey32Bit(RegistryHive hive, string path)
        {
            // The caller owns the returned key and must dispose it. The result is null when the
            // path is missing or the hive is not listed.
            RegistryKey regKey = null;

            switch (hive)
            {
                case RegistryHive.ClassesRoot:
                    regKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey32Bit(path);
                    break;
                case RegistryHive.CurrentConfig:
                    regKey = Microsoft.Win32.Registry.CurrentConfig.OpenSubKey32Bit(path);
                    break;
                case RegistryHive.CurrentUser:
                    regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey32Bit(path);
                    break;
                case RegistryHive.LocalMachine:
                    regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey32Bit(path);
                    break;
                case RegistryHive.PerformanceData:
                    regKey = Microsoft.Win32.Registry.PerformanceData.OpenSubKey32Bit(path);
                    break;
                case RegistryHive.Users:
                    regKey = Microsoft.Win32.Registry.Users.OpenSubKey32Bit(path);
                    break;
            }

            return regKey;
        }

        /// <summary>
        /// Read registry key. To make this work in 64-bit machine, 
        /// the parent key for 64-bit registry must include: HKEY_LOCAL_MACHINE/Software/Wow6432Node.
        /// </summary>
        /// <typeparam name="T">Type of the registry value</typeparam>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        /// <param name="key">Key name</param>
        /// <returns>Value of the registry key</returns>
        public T GetKeyValueGeneric<T>(RegistryHive hive, string path, string key)
        {
            // Override mode is decided by the backing field, not by the property, so checking it
            // here does not create a dictionary. When overrides are active, a hive/path/key triple
            // that was never stored throws KeyNotFoundException rather than returning default(T).
            // The stored object is cast straight to T, so its type must match exactly.
            if (mRegistryOverrideDictionary != null)
                return (T)mRegistryOverrideDictionary[new Tuple<RegistryHive, string, string>(hive, path, key)];

            // Hives not listed below, such as DynData, leave regKey null, so the method returns
            // default(T) for them.
            RegistryKey regKey = null;

            switch (hive)
            {
                // ReadSubTree opens the key read-only for the whole subtree, so this lookup cannot
                // write.
                case RegistryHive.ClassesRoot:
                    regKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(path, RegistryKeyPermissionCheck.ReadSubTree);
                    break;
                case RegistryHive.CurrentConfig:
                    regKey = Microsoft.Win32.Registry.CurrentConfig.OpenSubKey(path, RegistryKeyPermissionCheck.ReadSubTree);
                    break;
                case RegistryHive.CurrentUser:
                    regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path, RegistryKeyPermissionCheck.ReadSubTree);
                    break;
                case RegistryHive.PerformanceData:
                    regKey = Microsoft.Win32.Registry.PerformanceData.OpenSubKey(path, RegistryKeyPermissionCheck.ReadSubTree);
                    break;
                case RegistryHive.Users:
                    regKey = Microsoft.Win32.Registry.Users.OpenSubKey(path, RegistryKeyPermissionCheck.ReadSubTree);
                    break;
                case RegistryHive.LocalMachine:
                    regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path, RegistryKeyPermissionCheck.ReadSubTree);
                    break;
            }

            // Return 'null' or default(T) value, if registry path has not been found
            if (regKey == null)
                return default(T);

            using (regKey)
            {
                // If the key exists but the value name does not, GetValue returns null. The cast
                // then gives null for reference or nullable types, and throws for a non-nullable
                // value type.
                return (T)regKey.GetValue(key);
            }
        }

        /// <summary>
        /// Retrieves the string value associated with the specified name. Only the name/value pairs directly owned by
        /// this Key are searched, subkeys are not searched.
        /// </summary>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        /// <param name="key">Key name</param>
        /// <returns>Value of the registry key</returns>
        public string GetKeyValue(RegistryHive hive, string path, string key)
        {
            // In override mode the stored object is turned into a string. A stored null becomes an
            // empty string, and a triple that was never stored throws KeyNotFoundException.
            if (mRegistryOverrideDictionary != null)
                return Convert.ToString(mRegistryOverrideDictionary[new Tuple<RegistryHive, string, string>(hive, path, key)]);

            RegistryKey regKey = null;

            switch (hive)
            {
                case RegistryHive.ClassesRoot:
                    regKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(path, RegistryKeyPermissionCheck.ReadSubTree);
                    break;
                case RegistryHive.CurrentConfig:
                    regKey = Microsoft.Win32.Registry.CurrentConfig.OpenSubKey(path, RegistryKeyPermissionCheck.ReadSubTree);
                    break;
                case RegistryHive.CurrentUser:
                    regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path, RegistryKeyPermissionCheck.ReadSubTree);
                    break;
                case RegistryHive.PerformanceData:
                    regKey = Microsoft.Win32.Registry.PerformanceData.OpenSubKey(path, RegistryKeyPermissionCheck.ReadSubTree);
                    break;
                case RegistryHive.Users:
                    regKey = Microsoft.Win32.Registry.Users.OpenSubKey(path, RegistryKeyPermissionCheck.ReadSubTree);
                    break;
                case RegistryHive.LocalMachine:
                    regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path, RegistryKeyPermissionCheck.ReadSubTree);
                    break;
            }

            // Return null, if registry path has not been found
            if (regKey == null)
                return null;

            using (regKey)
            {
                // Non-string values are turned into text. For example, a DWORD of 5 comes back as
                // "5", and a byte array comes back as its type name.
                return Convert.ToString(regKey.GetValue(key));
            }
        }

        /// <summary>
        /// Set registry key (if flag "is64BitProcess" is true and "path" started with "SOFTWARE" then path will be converted to 32-bit path)
        /// </summary>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        /// <param name="key">Key name</param>
        /// <param name="data">Value of the key</param>
        public void SetKeyValue32Bit(RegistryHive hive, string path, string key, object data)
        {
            // Unknown lets SetValue pick the value kind from the runtime type of data. For
            // example, an int is stored as DWord, a string as String, a string array as
            // MultiString, and a byte array as Binary.
            SetKeyValue32Bit(hive, path, key, data, RegistryValueKind.Unknown);
        }

        /// <summary>
        /// Set registry key (if flag "is64BitProcess" is true and "path" started with "SOFTWARE" then path will be converted to 32-bit path)
        /// </summary>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        /// <param name="key">Key name</param>
        /// <param name="data">Value of the key</param>
        /// <param name="kind"></param>
        public void SetKeyValue32Bit(RegistryHive hive, string path, string key, object data, RegistryValueKind kind)
        {
            // If current process is 64-bit, we need to redirect path to include "Wow6432Node"
            if (path.StartsWith("SOFTWARE", StringComparison.InvariantCultureIgnoreCase) && Environment.Is64BitProcess && path.IndexOf("Wow6432Node", StringComparison.OrdinalIgnoreCase) < 0)
                path = string.Format("{0}{1}", @"SOFTWARE\Wow6432Node\", path.Substring(path.IndexOf(@"\") + 1));

            // The path was rewritten as in GetKeyValue32Bit, so in override mode the value is
            // stored under the rewritten path. A test must read it back through the same path
            // form.
            SetKeyValue(hive, path, key, data, kind);
        }

        /// <summary>
        /// Set registry key.<br/>
        /// 
        /// This method will create a key under the parent key, if the parent key exists and is writable but does not contain the requested subkey.<br/>
        /// </summary>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        /// <param name="key">Key name</param>
        /// <param name="data">Value of the key</param>
        /// <param name="kind"></param>
        public void SetKeyValue(RegistryHive hive, string path, string key, object data, RegistryValueKind kind)
        {
            // In override mode only the data is kept, and kind is dropped. Nothing reaches the
            // registry, and the last write to a triple wins.
            if (mRegistryOverrideDictionary != null)
            {
                var overrideKey = new Tuple<RegistryHive, string, string>(hive, path, key);

                if (mRegistryOverrideDictionary.ContainsKey(overrideKey))
                    mRegistryOverrideDictionary[overrideKey] = data;
                else
                    mRegistryOverrideDictionary.Add(overrideKey, data);

                return;
            }

            // CreateSubKey opens the key if it exists and creates it, with any missing parent
            // keys, if it does not. The key is opened writable for the whole subtree so that
            // SetValue can succeed.
            RegistryKey regKey = null;

            switch (hive)
            {
                case RegistryHive.ClassesRoot:
                    regKey = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    break;
                case RegistryHive.CurrentConfig:
                    regKey = Microsoft.Win32.Registry.CurrentConfig.CreateSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    break;
                case RegistryHive.CurrentUser:
                    regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    break;
                case RegistryHive.PerformanceData:
                    regKey = Microsoft.Win32.Registry.PerformanceData.CreateSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    break;
                case RegistryHive.Users:
                    regKey = Microsoft.Win32.Registry.Users.CreateSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    break;
                case RegistryHive.LocalMachine:
                    regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    break;
            }

            // Hives that are not listed leave regKey null, and in that case the write is skipped
            // without any error.
            if (regKey != null)
            {
                using (regKey)
                {
                    // The key is disposed right after one value is written, so each call opens and
                    // closes its own handle.
                    regKey.SetValue(key, data, kind);
                }
            }
        }

        /// <summary>
        /// Set registry key
        /// </summary>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        /// <param name="key">Key name</param>
        /// <param name="data">Value of the key</param>
        public void SetKeyValue(RegistryHive hive, string path, string key, object data)
        {
            SetKeyValue(hive, path, key, data, RegistryValueKind.Unknown);
        }

        /// <summary>
        /// Delete key.
        /// </summary>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        /// <param name="throwOnMissing">Indicates whether an exception should be thrown if deleting fails.</param>
        public void DeleteRegKey(RegistryHive hive, string path, bool throwOnMissing)
        {
            // Deletes ignore override mode and always act on the real registry. DeleteSubKey only
            // removes a key with no subkeys. If throwOnMissing is false, a missing key is silently
            // ignored.
            switch (hive)
            {
                case RegistryHive.ClassesRoot:
                    Microsoft.Win32.Registry.ClassesRoot.DeleteSubKey(path, throwOnMissing);
                    break;
                case RegistryHive.CurrentConfig:
                    Microsoft.Win32.Registry.CurrentConfig.DeleteSubKey(path, throwOnMissing);
                    break;
                case RegistryHive.CurrentUser:
                    Microsoft.Win32.Registry.CurrentUser.DeleteSubKey(path, throwOnMissing);
                    break;
                case RegistryHive.PerformanceData:
                    Microsoft.Win32.Registry.PerformanceData.DeleteSubKey(path, throwOnMissing);
                    break;
                case RegistryHive.Users:
                    Microsoft.Win32.Registry.Users.DeleteSubKey(path, throwOnMissing);
                    break;
                case RegistryHive.LocalMachine:
                    Microsoft.Win32.Registry.LocalMachine.DeleteSubKey(path, throwOnMissing);
                    break;
            }
        }

        /// <summary>
        /// Recursively deletes a subkey tree.
        /// </summary>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        /// <param name="throwOnMissing">Indicates whether an exception should be thrown if path is missing.</param>
        public void DeleteSubKeyTree(RegistryHive hive, string path, bool throwOnMissing)
        {
            // Deletes ignore override mode and always act on the real registry. This removes the
            // key together with all of its subkeys and values.
            switch (hive)
            {
                case RegistryHive.ClassesRoot:
                    Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(path, throwOnMissing);
                    break;
                case RegistryHive.CurrentConfig:
                    Microsoft.Win32.Registry.CurrentConfig.DeleteSubKeyTree(path, throwOnMissing);
                    break;
                case RegistryHive.CurrentUser:
                    Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(path, throwOnMissing);
                    break;
                case RegistryHive.PerformanceData:
                    Microsoft.Win32.Registry.PerformanceData.DeleteSubKeyTree(path, throwOnMissing);
                    break;
                case RegistryHive.Users:
                    Microsoft.Win32.Registry.Users.DeleteSubKeyTree(path, throwOnMissing);
                    break;
                case RegistryHive.LocalMachine:
                    Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(path, throwOnMissing);
                    break;
            }
        }

        /// <summary>
        /// Recursively deletes a 32bit subkey tree.
        /// </summary>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        public void DeleteSubKeyTree32Bit(RegistryHive hive, string path)
        {
            // There is no throwOnMissing option here, so behaviour on a missing path depends on
            // DeleteSubKeyTree32Bit.
            switch (hive)
            {
                case RegistryHive.ClassesRoot:
                    Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree32Bit(path);
                    break;
                case RegistryHive.CurrentConfig:
                    Microsoft.Win32.Registry.CurrentConfig.DeleteSubKeyTree32Bit(path);
                    break;
                case RegistryHive.CurrentUser:
                    Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree32Bit(path);
                    break;
                case RegistryHive.PerformanceData:
                    Microsoft.Win32.Registry.PerformanceData.DeleteSubKeyTree32Bit(path);
                    break;
                case RegistryHive.Users:
                    Microsoft.Win32.Registry.Users.DeleteSubKeyTree32Bit(path);
                    break;
                case RegistryHive.LocalMachine:
                    Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree32Bit(path);
                    break;
            }
        }

        /// <summary>
        /// Creates a new subkey or opens an existing subkey for write access. 
        /// NOTE: The returned RegistryKey must be closed/disposed
        /// </summary>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        /// <param name="permissionCheck">Security access rights</param>
        public RegistryKey CreateSubKey32Bit(RegistryHive hive, string path, RegistryKeyPermissionCheck permissionCheck = RegistryKeyPermissionCheck.Default)
        {
            // Unlike SetKeyValue, this ignores override mode and always touches the real registry.
            // The caller must dispose the returned key.
            switch (hive)
            {
                case RegistryHive.ClassesRoot:
                    return Microsoft.Win32.Registry.ClassesRoot.CreateSubKey32Bit(path, permissionCheck);
                case RegistryHive.CurrentConfig:
                    return Microsoft.Win32.Registry.CurrentConfig.CreateSubKey32Bit(path, permissionCheck);
                case RegistryHive.CurrentUser:
                    return Microsoft.Win32.Registry.CurrentUser.CreateSubKey32Bit(path, permissionCheck);
                case RegistryHive.PerformanceData:
                    return Microsoft.Win32.Registry.PerformanceData.CreateSubKey32Bit(path, permissionCheck);
                case RegistryHive.Users:
                    return Microsoft.Win32.Registry.Users.CreateSubKey32Bit(path, permissionCheck);
                case RegistryHive.LocalMachine:
                    return Microsoft.Win32.Registry.LocalMachine.CreateSubKey32Bit(path, permissionCheck);
                // Hives that are not listed return null, so callers must check for null before
                // use.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Creates a new subkey or opens an existing subkey for write access. 
        /// NOTE: The returned RegistryKey must be closed/disposed
        /// </summary>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        /// <param name="permissionCheck">Security access rights</param>
        public RegistryKey CreateSubKey(RegistryHive hive, string path, RegistryKeyPermissionCheck permissionCheck = RegistryKeyPermissionCheck.Default)
        {
            // This ignores override mode. The caller must dispose the returned key, and hives that
            // are not listed return null.
            switch (hive)
            {
                case RegistryHive.ClassesRoot:
                    return Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(path, permissionCheck);
                case RegistryHive.CurrentConfig:
                    return Microsoft.Win32.Registry.CurrentConfig.CreateSubKey(path, permissionCheck);
                case RegistryHive.CurrentUser:
                    return Microsoft.Win32.Registry.CurrentUser.CreateSubKey(path, permissionCheck);
                case RegistryHive.PerformanceData:
                    return Microsoft.Win32.Registry.PerformanceData.CreateSubKey(path, permissionCheck);
                case RegistryHive.Users:
                    return Microsoft.Win32.Registry.Users.CreateSubKey(path, permissionCheck);
                case RegistryHive.LocalMachine:
                    return Microsoft.Win32.Registry.LocalMachine.CreateSubKey(path, permissionCheck);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Delete key (if flag "is64BitProcess" is true and "path" started with "SOFTWARE" 
        /// then path will be converted to 32-bit path). 
        /// </summary>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        /// <param name="throwOnMissing">Indicates whether an exception should be thrown if deleting fails.</param>
        public void DeleteRegKey32Bit(RegistryHive hive, string path, bool throwOnMissing)
        {
            // If current process is 64-bit, we need to redirect path to include "Wow6432Node"
            if (path.StartsWith("SOFTWARE", StringComparison.InvariantCultureIgnoreCase) && Environment.Is64BitProcess && path.IndexOf("Wow6432Node", StringComparison.OrdinalIgnoreCase) < 0)
                path = string.Format("{0}{1}", @"SOFTWARE\Wow6432Node\", path.Substring(path.IndexOf(@"\") + 1));

            // This deletes the rewritten path, for example "SOFTWARE\Wow6432Node\Vendor\App", from
            // the real registry even when overrides are active.
            DeleteRegKey(hive, path, throwOnMissing);
        }

        /// <summary>
        /// Retrieves an array of strings containing all the subkey names (32-bit).
        /// </summary>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        public string[] Get32BitSubKeyNames(RegistryHive hive, string path)
        {
            // If the path does not exist, regKey is null and the call below throws
            // NullReferenceException instead of returning an empty array.
            using (RegistryKey regKey = OpenSubKey32Bit(hive, path))
            {
                return regKey.GetSubKeyNames();
            }
        }

        /// <summary>
        /// Retrieves an array of strings containing all the subkey names.
        /// </summary>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        public string[] GetSubKeyNames(RegistryHive hive, string path)
        {
            // A missing path gives a null key, so the call below throws. Callers can check
            // SubKeyExists first.
            using (RegistryKey regKey = OpenSubKey(hive, path))
            {
                return regKey.GetSubKeyNames();
            }
        }

        /// <summary>
        /// Retrieves an array of strings containing all the value names.
        /// </summary>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        public string[] GetValueNames(RegistryHive hive, string path)
        {
            // A missing path gives a null key, so the call below throws. The names include the
            // default value as an empty string when that value is set.
            using (RegistryKey regKey = OpenSubKey(hive, path))
            {
                return regKey.GetValueNames();
            }
        }

        /// <summary>
        /// Retrieves an array of strings containing all the value names (32-bit).
        /// </summary>
        /// <param name="hive">Hive of the registry</param>
        /// <param name="path">Path to the key</param>
        /// <returns></returns>
        public string[] Get32BitValueNames(RegistryHive hive, string path)
        {
            // A missing 32-bit path gives a null key, so the call below throws.
            using (RegistryKey regKey = OpenSubKey32Bit(hive, path))
            {
                return regKey.GetValueNames();
            }
        }
    }
}
