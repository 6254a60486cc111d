/*
 * Declares IIS administration operations built on the Microsoft.Web.Administration types:
 * creating, updating and removing application pools and virtual directories, listing pool and site
 * names, and setting authentication, auto-configuration, start mode and preload.
 */
using System.Collections.Generic;

using Microsoft.Web.Administration;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    public interface IServerManagerWrapper
    {
        void CreateOrUpdateVirtualDirectory(string physicalPath, string virtualDirectoryName, string appPoolName);

        /// <summary>
        /// These defaults match IWebUtility.ConfigureAppPools, so leaving the arguments out gives
        /// the same pool settings through either interface.
        /// </summary>
        void CreateOrUpdateAppPool(string appPoolName, 
            ProcessModelIdentityType identity = ProcessModelIdentityType.LocalSystem,
            ManagedPipelineMode pipelineMode = ManagedPipelineMode.Integrated,
            bool autoStart = true, 
            int periodicRestartTime = 1740,
            bool enable32BitAppOnWin64 = true);

        void RemoveAppPool(string appPoolName);

        IEnumerable<string> GetApplicationPoolNames(string appPoolName);

        IEnumerable<string> GetSiteNames();

        /// <summary>
        /// Removal needs both the physical path and the directory name, the same pair that creation
        /// takes.
        /// </summary>
        void RemoveVirtualDirectory(string physicalPath, string virtualDirectoryName);

        void SetAuthenticationOnManyApplications(string appName);

        void EnableAutoConfig();

        void SetStartMode(string appPoolName, string mode);
        /// <summary>
        /// Preload is set on a virtual directory path, but the call also takes the pool name.
        /// </summary>
        void SetPreloadEnabledOnVirtualDirectory(string appPoolName, string virtualDirectoryPath, bool value);
    }
}
