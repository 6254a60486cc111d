using System.IO;
using DraleLio.Installer.Core.Data;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.DraleLioSetup;
using jaltaRen.Framework.Common.Utils;

namespace DraleLio.Installer.Core.Utilities
{
    public static partial class Utility
    {
        /// <summary>
        /// Before a redistributable is repacked, the workflow (.deploy) it carries from the
        /// installer folder is brought to the installed product version; a missing file is left so.
        /// </summary>
        /// <summary>
        /// A client install with no transport to the enterprise server: it can't reach the server,
        /// so the enterprise address is optional and the client features are licensed in advance.
        /// </summary>
        public static bool IsOfflineClientInstall => GlobalData.ConfigurationData.DeploymentType == DeploymentType.Client
            && GlobalData.ConfigurationData.TransportType == ProxyTransport.None;

        public static void UpdateDeployFile(string folder, string deployFileName, IFileAndDirectoryManager fileAndDirectoryManager)
        {
            var path = Path.Combine(folder, deployFileName);
            if (!fileAndDirectoryManager.FileExists(path))
            {
                return;
            }
            var workflow = ConfigurationData.Read(path);
            workflow.Version = SettingsCommonWrapper.ProductVersion;
            ConfigurationData.Write(path, workflow);
        }
    }
}
