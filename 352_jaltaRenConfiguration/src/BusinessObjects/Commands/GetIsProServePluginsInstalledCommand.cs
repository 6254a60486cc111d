/*
 * Reports whether ProServe plugins are installed by checking the 32-bit registry view of a
 * LocalMachine key for an InstallDirectory value. Any exception from the registry read is logged
 * and swallowed, which leaves the flag at false.
 */
using System;
using System.Linq;

using Csla;

using Microsoft.Win32;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    public class GetIsProServePluginsInstalledCommand : CommandBase
    {
        public bool IsProServePluginsInstalled { get; private set; }

        protected override void DataPortal_Execute()
        {
            try
            {
                IsProServePluginsInstalled = IsProservePluginsRegKeyInstalled();
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to determined whether the system has ProServe Plugins installed: {0}", e);
            }
        }

        private bool IsProservePluginsRegKeyInstalled()
        {
            using (var pluginSubKey = RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, @"SOFTWARE\jaltaRen Software Inc\Extensions"))
            {
                // A missing key comes back as null and counts as not installed; the value name
                // must match InstallDirectory exactly, including case.
                return pluginSubKey != null && pluginSubKey.GetValueNames().Any(name => name.Equals("InstallDirectory"));
            }
        }
    }
}
