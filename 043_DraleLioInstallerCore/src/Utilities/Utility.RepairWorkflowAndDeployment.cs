using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using DraleLio.Installer.Core.Data;
using jaltaRen.BAL;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.DraleLioSetup;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.ZENVAFEN;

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

        /// <summary>
        /// The names of the shortcuts that the finished page puts in the Startup folder, one a
        /// finished page style (the names the start menu shortcuts have).
        /// </summary>
        public static readonly Dictionary<FinishedPageType, string> StartupFolderShortcutNames = new Dictionary<FinishedPageType, string>
        {
            { FinishedPageType.ccc, "Contact Center Client" },
            { FinishedPageType.ignite, "Ignite" },
            { FinishedPageType.yse, "YourSite Explorer" },
            { FinishedPageType.ccmweb, "jaltaRen Contact Center Management" },
            { FinishedPageType.archive, "Elasticsearch Manager" },
        };

        /// <summary>
        /// Removes the finished page's Startup folder shortcuts, so that no application starts at
        /// logon while the prerequisites run; a missing shortcut is skipped.
        /// </summary>
        public static void DeleteShortcutsFromStartupFolder()
        {
            var startup = "[STARTUP]".ExpandEnvironmentAndSpecialFolders();
            foreach (var shortcutName in StartupFolderShortcutNames.Values)
            {
                new jaltaRen.Common.ShortCutFactory().DeleteShortCut(startup, shortcutName);
            }
        }

        /// <summary>
        /// Marks the deployment type being installed as installed (the flags the licence
        /// registration and the other installers read), as the silent command line does.
        /// </summary>
        public static void SetInstalledRegistryValue()
        {
            jaltaRen.BAL.Settings.Client.Installed = GlobalData.ConfigurationData.DeploymentType == DeploymentType.Client;
            jaltaRen.BAL.Settings.Server.Installed = GlobalData.ConfigurationData.DeploymentType == DeploymentType.Enterprise;
            jaltaRen.BAL.Settings.RemoteServer.Installed = GlobalData.ConfigurationData.DeploymentType == DeploymentType.Remote;
        }

        /// <summary>
        /// The feature selection given on the command line: the workflow's feature selector marks
        /// the features named in the comma list (and only those) and shares them in the settings, a
        /// client takes the named Role, and the platform is stored. An empty or unknown value
        /// leaves its part as the workflow has it.
        /// </summary>
        public static void ConfigureFeatureSelection(string features, string roles, string platform)
        {
            var data = GlobalData.ConfigurationData.GetDataForType<EnableFeatureData>();
            if (!string.IsNullOrEmpty(features) && data != null && data.SelectorData != null && data.SelectorData.ItemDetails != null)
            {
                var names = features.Split(',');
                foreach (var item in data.SelectorData.ItemDetails)
                {
                    item.Selected = names.Any(name => string.Equals(name, item.Identifier.ToString(), StringComparison.OrdinalIgnoreCase));
                }
                jaltaRen.BAL.Settings.Common.FeatureList = data.SelectorData.ItemDetails.ToDictionary(item => item.Identifier, item => item.Selected);
            }

            Role role;
            if (data is ClientEnableFeatureData && Enum.TryParse(roles, true, out role))
            {
                ((ClientEnableFeatureData)data).ClientRole = (int)role;
                jaltaRen.BAL.Settings.Client.SelectedRole = role;
            }

            DraleLioPlatform draleLioPlatform;
            if (Enum.TryParse(platform, true, out draleLioPlatform))
            {
                jaltaRen.BAL.Settings.Common.DraleLioPlatform = draleLioPlatform;
            }
        }
    }
}
