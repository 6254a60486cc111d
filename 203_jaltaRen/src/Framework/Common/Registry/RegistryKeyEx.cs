using System;
using Microsoft.Win32;

namespace jaltaRen.Framework.Common.Registry
{
    /// <summary>
    /// Redirects "SOFTWARE\..." paths to the Wow6432Node branch in a 64-bit process, so 64-bit code
    /// reads and writes the same keys a 32-bit process would.
    /// </summary>
    public static class RegistryKeyEx
    {
        /// <summary>
        /// Wrapper function to create a subkey in the 32 bit view when running as a 64 bit process
        /// Create subkey 32 bit
        /// </summary>
        /// <param name="key">The registry key</param>
        /// <param name="subKey">The subKey to create</param>
        /// <returns>The created or opened subkey</returns>
        public static RegistryKey CreateSubKey32Bit(this RegistryKey key, string subKey)
        {
            return CreateSubKey32Bit(key, subKey, RegistryKeyPermissionCheck.Default);
        }

        /// <summary>
        /// Wrapper function to open a subkey in the 32 bit view when running as a 64 bit process
        /// </summary>
        /// <param name="key">The registry key</param>
        ///  <param name="name">Name or path to subkey.</param>
        /// <returns>The opened subkey, or null if it does not exist</returns>
        public static RegistryKey OpenSubKey32Bit(this RegistryKey key, string name)
        {
            return OpenSubKey32Bit(key, name, false);
        }

        /// <summary>
        /// Wrapper function to create a subkey in the 32 bit view when running as a 64 bit process
        /// Create subkey 32 bit
        /// </summary>
        /// <param name="key">The registry key</param>
        /// <param name="subKey">The subKey to create</param>
        /// <param name="permissionCheck">RegistryKeyPermissionCheck</param>
        /// <returns>The created or opened subkey</returns>
        public static RegistryKey CreateSubKey32Bit(this RegistryKey key, string subKey, RegistryKeyPermissionCheck permissionCheck)
        {
            string subkeyForOSBitness = subKey;
            // Only paths starting with SOFTWARE and not already naming Wow6432Node are rewritten,
            // so the redirect is never applied twice; the match is case-insensitive.
            if (subKey.StartsWith("SOFTWARE", StringComparison.InvariantCultureIgnoreCase) && Is64BitMode() && subKey.IndexOf("Wow6432Node", StringComparison.OrdinalIgnoreCase) < 0)
            {
                // Everything after the first backslash is kept, for example "SOFTWARE\Acme\X"
                // becomes "SOFTWARE\Wow6432Node\Acme\X". A bare "SOFTWARE" has no backslash, so
                // IndexOf gives -1 and the whole name is appended, giving
                // "SOFTWARE\Wow6432Node\SOFTWARE".
                subkeyForOSBitness = @"SOFTWARE\Wow6432Node\" + subKey.Substring(subKey.IndexOf(@"\") + 1);
            }
            return key.CreateSubKey(subkeyForOSBitness, permissionCheck);
        }

        /// <summary>
        /// Wrapper function to open a subkey in the 32 bit view when running as a 64 bit process
        /// </summary>
        /// <param name="key">The registry key</param>
        /// <param name="name">Name or path to subkey.</param>
        /// <param name="writable">True for writable, default is false"</param>
        /// <returns>The opened subkey, or null if it does not exist</returns>
        public static RegistryKey OpenSubKey32Bit(this RegistryKey key, string name, bool writable)
        {
            string subkeyForOSBitness = name;
            if (name.StartsWith("SOFTWARE", StringComparison.InvariantCultureIgnoreCase) && Is64BitMode() && name.IndexOf("Wow6432Node", StringComparison.OrdinalIgnoreCase) < 0)
            {
                // Same rewrite as in CreateSubKey32Bit, so opening and creating resolve to the
                // same path.
                subkeyForOSBitness = @"SOFTWARE\Wow6432Node\" + name.Substring(name.IndexOf(@"\") + 1);
            }
            return key.OpenSubKey(subkeyForOSBitness, writable);
        }

        /// <summary>
        /// Wrapper function to delete a subkey in the 32 bit view when running as a 64 bit process
        /// </summary>
        /// <param name="key">The registry key</param>
        ///  <param name="name">Name or path to subkey.</param>
        public static void DeleteSubKeyTree32Bit(this RegistryKey key, string name)
        {
            string subkeyForOSBitness = name;
            if (name.StartsWith("SOFTWARE", StringComparison.InvariantCultureIgnoreCase) && Is64BitMode() && name.IndexOf("Wow6432Node", StringComparison.OrdinalIgnoreCase) < 0)
            {
                // Same rewrite as in CreateSubKey32Bit, so deleting resolves to the same path.
                subkeyForOSBitness = @"SOFTWARE\Wow6432Node\" + name.Substring(name.IndexOf(@"\") + 1);
            }

            // We should silently delete the subkey if it is not present.
            key.DeleteSubKeyTree(subkeyForOSBitness, false /* throwOnMissingSubKey */);
        }

        /// <summary>
        /// Copies the values of the given key to the destination key
        /// </summary>
        /// <param name="sourceKey">The registry key</param>
        /// <param name="destinationKey">The registry key to which values are to be copied</param>
        public static void CopyValuesTo(this RegistryKey sourceKey, RegistryKey destinationKey)
        {
            // A null source or destination does nothing; only values are copied, not subkeys, and
            // existing destination values with the same names are overwritten.
            if (sourceKey != null && destinationKey != null)
            {
                var valueNames = sourceKey.GetValueNames();
                foreach (var valueName in valueNames)
                {
                    // SetValue infers the registry kind from the .NET type, so the source value's
                    // original kind is not always preserved.
                    destinationKey.SetValue(valueName, sourceKey.GetValue(valueName));
                }
            }
        }

        /// <summary>
        /// Check if the current process runs in 64 bit mode.
        /// </summary>
        /// <returns></returns>
        private static bool Is64BitMode()
        {
            // Pointer size is 8 bytes only in a 64-bit process; a 32-bit process on 64-bit Windows
            // returns false and is redirected by the OS itself.
            return System.Runtime.InteropServices.Marshal.SizeOf(typeof(IntPtr)) == 8;
        }
    }
}
