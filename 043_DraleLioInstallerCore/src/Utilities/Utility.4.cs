using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceProcess;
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

        /// <summary>
        /// The repair workflow of the running deployment: "Repair " and the deployment's file name,
        /// in the program data cache, where the workflow browser and a relaunch after reboot find it.
        /// </summary>
        private static string RepairWorkflowPath
        {
            get
            {
                var fileName = DeploymentManager.FileNames[GlobalData.ConfigurationData.DeploymentType];
                if (!fileName.StartsWith("repair ", StringComparison.OrdinalIgnoreCase))
                {
                    fileName = "Repair " + fileName;
                }
                return Path.Combine(Common.ProgramDataDraleLioSetup, fileName);
            }
        }

        /// <summary>
        /// Writes the running workflow, with what its pages and tasks hold so far, as its repair
        /// workflow, so that an interrupted or failed run can be taken up again.
        /// </summary>
        public static void CreateRepairWorkflow()
        {
            Directory.CreateDirectory(Common.ProgramDataDraleLioSetup);
            ConfigurationData.Write(RepairWorkflowPath, GlobalData.ConfigurationData);
        }

        public static void DeleteRepairWorkflowFile()
        {
            if (File.Exists(RepairWorkflowPath))
            {
                File.Delete(RepairWorkflowPath);
            }
        }

        public static IEnumerable<string> GetServicesDisplayNames(IEnumerable<string> serviceNames)
        {
            return serviceNames.Select(name => new ServiceController(name).DisplayName);
        }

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
