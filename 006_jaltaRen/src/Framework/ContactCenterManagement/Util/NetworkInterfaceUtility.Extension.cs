using System;
using System.Linq;

namespace jaltaRen.Framework.ContactCenterManagement.Util
{
    public static partial class NetworkInterfaceUtility
    {
        /// <summary>
        /// An extension can seed a MAC address when it has one to twelve characters (the hex digits
        /// of the seed) and each of them is a dial character the conversion map knows.
        /// </summary>
        private static bool CheckIfValidExtension(String extension)
        {
            if (String.IsNullOrEmpty(extension) || extension.Length > 12)
                return false;
            foreach (char c in extension)
            {
                if (!mExtensionToMacConversionMap.ContainsKey(c))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// One address per network interface and configured extension (the softphone's
        /// PerNICAndConfiguration, written from frmConnectProgress, its one caller): the first working
        /// interface's address and the extension are hashed, so the same pair always gives the same
        /// address and another interface or extension another one. Marked unicast and locally
        /// administered, as a generated address is.
        /// </summary>
        private static String GeneratePerNicAndConfigurationMacAddress(String extension)
        {
            byte[] hash;
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                hash = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(GetFirstNetworkInterfaceMacAddress() + "|" + extension));
            }
            var bytes = hash.Take(6).ToArray();
            bytes[0] &= 254;
            bytes[0] |= 2;
            return String.Concat(bytes.Select(@byte => @byte.ToString("X2"))).ToMacAddress();
        }
    }
}
