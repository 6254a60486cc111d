using System;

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
    }
}
