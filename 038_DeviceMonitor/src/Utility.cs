/*
 * Keeps the login fields for a call-control connection under one per-user registry key and builds
 * composite call keys. SaveLoginValues writes what LoadLoginValues reads, and ClearLoginValues
 * overwrites every value with an empty string.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DeviceMonitor
{
    public class Utility
    {
        public static string MakeCallInfoKey(string callingDeviceID, string pbxIPAddress, string calledDeviceID)
        {
            return callingDeviceID + "|" + pbxIPAddress + "|" + calledDeviceID;
        }

        public static void LoadLoginValues(out string server, out string port,
                                           out string username, out string password)
        {
            server = string.Empty;
            // Defaults stand if the key cannot be read.
            port = "5024";
            username = string.Empty;
            password = string.Empty;

            try
            {
                using (RegistryKey pRegKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\CallControlToolkit"))
                if (pRegKey != null)
                {
                    // A missing value makes GetValue return null, so ToString throws; the empty
                    // catch then keeps values assigned so far plus defaults, and skips the port
                    // check below.
                    server = pRegKey.GetValue("Server").ToString();
                    port = pRegKey.GetValue("Port").ToString();
                    username = pRegKey.GetValue("Username").ToString();
                    password = pRegKey.GetValue("Password").ToString();
                }

                // After ClearLoginValues the stored port is empty, so this restores "5024".
                if (port == null || port == string.Empty)
                {
                    port = "5024";
                }
            }
            catch (Exception)
            {
            }
        }

        public static void SaveLoginValues(string server, string port, string username, string password)
        {
            try
            {
                // CreateSubKey opens the key, creating it if absent.
                using (RegistryKey pRegKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\CallControlToolkit"))
                if (pRegKey != null)
                {
                    pRegKey.SetValue("Server", server, RegistryValueKind.String);
                    pRegKey.SetValue("Port", port, RegistryValueKind.String);
                    pRegKey.SetValue("Username", username, RegistryValueKind.String);
                    pRegKey.SetValue("Password", password, RegistryValueKind.String);
                }
            }
            catch (Exception)
            {
            }
        }

        public static void ClearLoginValues()
        {
            // Empty values keep all four names present, so a later load reads without throwing.
            SaveLoginValues(string.Empty, string.Empty, string.Empty, string.Empty);
        }
    }
}
