/*
 * Declares IIS and browser setup steps: checking that a URL can be reached, enabling ISAPI for
 * 32-bit or 64-bit, setting web authentication, and configuring virtual directories and
 * application pools.
 */
using Microsoft.Web.Administration;

using jaltaRen.Configuration.BusinessObjects;

namespace DraleLio.Installer.Core.Utilities.Web
{
    /// <summary>
    /// Interface for performing operations on web components like the EnterpriseService Web Service, or IIS.
    /// </summary>
    public interface IWebUtility
    {
        /// <summary>
        /// Takes a full URL and reports whether it could be reached.
        /// </summary>
        bool CheckIfWebsiteAccessible(string url);

        void SetInternetExplorerCompatibilityModeForProcess(string processFileName);
        bool IsIIS8OrHigher();
        void Sleep();
        void EnableISAPIx64();
        void EnableISAPIx32();

        void SetZENVAFENWebAuthentication(string application, bool isWindowsAuth);

        /// <summary>
        /// customVirtualDirectoryPath is optional, so callers can supply a physical path of their
        /// own.
        /// </summary>
        void ConfigureVirtualDirectory(
            string virtualDirectoryName,
            string appPoolName,
            bool? setPreloadEnabled = null,
            bool forceUninstall = false,
            string customVirtualDirectoryPath = null);

        /// <summary>
        /// Omitted arguments give a pool with LocalSystem identity, the integrated pipeline, auto
        /// start and 32-bit applications enabled, which are the same defaults as
        /// IServerManagerWrapper.CreateOrUpdateAppPool.
        /// </summary>
        void ConfigureAppPools(
            string appPoolName,
            ProcessModelIdentityType identity = ProcessModelIdentityType.LocalSystem,
            ManagedPipelineMode pipelineMode = ManagedPipelineMode.Integrated,
            bool autoStart = true,
            int periodicRestartTime = 1740,
            bool forceUninstall = false,
            string startMode = null,
            bool enable32BitAppOnWin64 = true );

    }
}
