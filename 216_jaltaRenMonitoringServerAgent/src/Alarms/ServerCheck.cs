/*
 * Decides whether this machine is the enterprise server by reading an Installed value from a fixed
 * key in the 32-bit registry view. Only a string equal to true in any letter case gives true.
 */
using jaltaRen.Framework.Common;
using Microsoft.Win32;
using System;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    public class ServerCheck : IServerCheck
    {
        public bool IsServer
        {
            get
            {
                string installKeyValue = string.Empty;
                try
                {
                    using (RegistryKey compRegKey = jaltaRen.Framework.Common.Registry.RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Enterprise"))
                    if (compRegKey != null)
                    {
                        installKeyValue = (string)compRegKey.GetValue("Installed", null);
                    }
                }
                catch
                {
                }
                return !string.IsNullOrEmpty(installKeyValue) && installKeyValue.ToLower() == "true";
            }
        }
    }
}
