using Microsoft.Win32;

namespace jaltaRen.Framework.Common.Registry
{
    /// <summary>
    /// Interface used to wrap the .Net Framework RegistryKey class
    /// </summary>
    public interface IRegistryManager
    {
        /// <summary>
        /// This function retrieves the key value for the specified key name.
        /// for 32-bit platforms it is identical to GetKeyValue
        /// </summary>
        /// <param name="hive">The base key of the subkey to open.</param>
        /// <param name="path">The full path to the value we want to retrieve.</param>
        /// <param name="key">The name of the key from which to retrieve the value.</param>
        /// <returns>Returns the key value associated with the specified key name.</returns>
        string GetKeyValue32Bit(RegistryHive hive, string path, string key);

        /// <summary>
        /// This function retrieves the value associated with the specified key name.
        /// </summary>
        /// <param name="hive">The base key of the subkey to open.</param>
        /// <param name="path">The full path to the value we want to retrieve.</param>
        /// <param name="key">The name of the key from which to retrieve the value.</param>
        /// <returns>Returns the key value associated with the specified key name.</returns>
        string GetKeyValue(RegistryHive hive, string path, string key);

        /// <summary>
        /// This function retrieves the value associated with the specified key name.
        /// </summary>
        /// <param name="hive">The base key of the subkey to open.</param>
        /// <param name="path">The full path to the value we want to retrieve.</param>
        /// <param name="key">The name of the key from which to retrieve the value.</param>
        /// <returns>Returns the key value associated with the specified key name.</returns>
        T GetKeyValueGeneric<T>(RegistryHive hive, string path, string key);

        /// <summary>
        /// This function opens the 32-bit subkey of the parent key specified
        /// </summary>
        /// <param name="hive">The base key of the subkey to open.</param>
        /// <param name="path">The full path to the subkey being opened.</param>
        /// <returns>Returns an opened IRegistryManager object that wraps the desired RegistryKey</returns>
        RegistryKey OpenSubKey32Bit(RegistryHive hive, string path);

        /// <summary>
        /// This function opens a subkey of the parent key specified
        /// </summary>
        /// <param name="hive">The base key of the subkey to open.</param>
        /// <param name="path">The full path to the subkey being opened.</param>
        /// <returns>An opened subkey if found. Otherwise, null.</returns>
        RegistryKey OpenSubKey(RegistryHive hive, string path);

        /// <summary>
        /// This function checks for the existence of a 32-bit subkey of the parent key specified
        /// </summary>
        /// <param name="hive">The base key for the subkey we want to check.</param>
        /// <param name="path">The full path to the subkey we want to check.</param>
        /// <returns>A boolean indicating whether or not the subkey exists</returns>
        bool SubKeyExists32Bit(RegistryHive hive, string path);

        /// <summary>
        /// This function checks for the existence of the subkey of the parent key specified
        /// </summary>
        /// <param name="hive">The base key for the subkey we want to check.</param>
        /// <param name="path">The full path to the subkey we want to check.</param>
        /// <returns>A boolean indicating whether or not the subkey exists</returns>
        bool SubKeyExists(RegistryHive hive, string path);

        /// <summary>
        /// This function sets the specified 32-bit value to the given 32-bit data
        /// </summary>
        /// <param name="hive">The base key for the key we want to set. </param>
        /// <param name="path">The full path to the key we want to set.</param>
        /// <param name="key">The name of the value we want to set.</param>
        /// <param name="data">The data we want to set the value equal to.</param>
        void SetKeyValue32Bit(RegistryHive hive, string path ,string key, object data);

        /// <summary>
        /// This function sets the specified 32-bit value to the given 32-bit data
        /// </summary>
        /// <param name="hive">The base key for the key we want to set. </param>
        /// <param name="path">The full path to the key we want to set.</param>
        /// <param name="key">The name of the value we want to set.</param>
        /// <param name="data">The data we want to set the value equal to.</param>
        /// <param name="kind">The type we want to set</param>
        void SetKeyValue32Bit(RegistryHive hive, string path, string key, object data, RegistryValueKind kind);

        /// <summary>
        /// This function sets the specified value to the given data
        /// </summary>
        /// <param name="hive">The base key for the key we want to set. </param>
        /// <param name="path">The full path to the key we want to set.</param>
        /// <param name="key">The name of the value we want to set.</param>
        /// <param name="data">The data we want to set the value equal to.</param>
        void SetKeyValue(RegistryHive hive, string path, string key, object data);

        /// <summary>
        /// This function sets the specified value to the given data
        /// </summary>
        /// <param name="hive">The base key for the key we want to set. </param>
        /// <param name="path">The full path to the key we want to set.</param>
        /// <param name="key">The name of the value we want to set.</param>
        /// <param name="data">The data we want to set the value equal to.</param>
        /// <param name="kind">The type we want to set</param>
        void SetKeyValue(RegistryHive hive, string path, string key, object data, RegistryValueKind kind);

        /// <summary>
        /// This function deletes the given key
        /// </summary>
        /// <param name="hive">The base key for the key we want to delete. </param>
        /// <param name="path">The full path to the key we want to delete.</param>
        /// <param name="throwOnMissing">Determines whether or not to throw a
        /// RegistryKeyNotFoundException if the key doesn't exist.</param>
        void DeleteRegKey(RegistryHive hive, string path, bool throwOnMissing);

        /// <summary>
        /// This function deletes a 32-bit subkey
        /// </summary>
        /// <param name="hive">The parent key where the subkey are deleted</param>
        /// <param name="path">The full path of the subkey to be deleted</param>
        /// <param name="throwOnMissing">Determines whether or not to throw a
        /// RegistryKeyNotFoundException if the key doesn't exist.</param>
        void DeleteRegKey32Bit(RegistryHive hive, string path, bool throwOnMissing);

        /// <summary>
        /// This function deletes a subkey recursively
        /// </summary>
        /// <param name="hive">The parent key where the subkey lies</param>
        /// <param name="path">The path to the subkey directory</param>
        /// <param name="throwOnMissing">Determines whether or not to throw a
        /// RegistryKeyNotFoundException if the key doesn't exist.</param>
        void DeleteSubKeyTree(RegistryHive hive, string path, bool throwOnMissing);

        /// <summary>
        /// This function deletes a subkey recursively
        /// </summary>
        /// <param name="hive">The parent key where the subkey lies</param>
        /// <param name="path">The path to the subkey directory</param>
        void DeleteSubKeyTree32Bit(RegistryHive hive, string path);

        /// <summary>
        /// Creates a new 32-bit Sub Key
        /// </summary>
        /// <param name="hive">The parent hive of the new key</param>
        /// <param name="path">The path of the new key</param>
        /// <param name="permissionCheck">The security permissions required to change the new key</param>
        RegistryKey CreateSubKey32Bit(RegistryHive hive, string path, RegistryKeyPermissionCheck permissionCheck = RegistryKeyPermissionCheck.Default);

        /// <summary>
        /// Creates a new Sub Key
        /// </summary>
        /// <param name="hive">The parent hive of the new key</param>
        /// <param name="path">The path of the new key</param>
        /// <param name="permissionCheck">The security permissions required to change the new key</param>
        RegistryKey CreateSubKey(RegistryHive hive, string path, RegistryKeyPermissionCheck permissionCheck = RegistryKeyPermissionCheck.Default);

        /// <summary>
        /// Gets an array of names of the 32-bit sub keys of a given key
        /// </summary>
        /// <param name="hive">The parent hive of the new key</param>
        /// <param name="path">The path of the new key</param>
        /// <returns>An array of arrays of the sub key name</returns>
        string[] Get32BitSubKeyNames(RegistryHive hive, string path);

        /// <summary>
        /// Gets an array of names of the sub keys of a given key
        /// </summary>
        /// <param name="hive">The parent hive of the new key</param>
        /// <param name="path">The path of the new key</param>
        /// <returns>An array of arrays of the sub key name</returns>
        string[] GetSubKeyNames(RegistryHive hive, string path);

        /// <summary>
        /// Gets an array of names of the 32-bit Value Names of the key
        /// </summary>
        /// <param name="hive">The parent hive of the new key</param>
        /// <param name="path">The path of the new key</param>
        /// <returns>An array of arrays of the Value Names</returns>
        string[] Get32BitValueNames(RegistryHive hive, string path);

        /// <summary>
        /// Gets an array of names of the Value Names of the key
        /// </summary>
        /// <param name="hive">The parent hive of the new key</param>
        /// <param name="path">The path of the new key</param>
        /// <returns>An array of arrays of the Value Names</returns>
        string[] GetValueNames(RegistryHive hive, string path);
    }
}
