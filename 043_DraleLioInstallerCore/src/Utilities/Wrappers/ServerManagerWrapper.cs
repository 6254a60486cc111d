using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Web.Administration;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    /// <summary>
    /// The installer's IServerManagerWrapper: each call opens IIS's ServerManager, makes its change
    /// on the default web site or the application pools, and commits it.
    /// </summary>
    public class ServerManagerWrapper : IServerManagerWrapper
    {
        private const string cDefaultWebSite = "Default Web Site";

        public void CreateOrUpdateVirtualDirectory(string physicalPath, string virtualDirectoryName, string appPoolName)
        {
            using (var serverManager = new ServerManager())
            {
                var path = "/" + virtualDirectoryName;
                var application = serverManager.Sites[cDefaultWebSite].Applications[path]
                    ?? serverManager.Sites[cDefaultWebSite].Applications.Add(path, physicalPath);
                application.VirtualDirectories["/"].PhysicalPath = physicalPath;
                application.ApplicationPoolName = appPoolName;
                serverManager.CommitChanges();
            }
        }

        public void CreateOrUpdateAppPool(string appPoolName, ProcessModelIdentityType identity = ProcessModelIdentityType.LocalSystem,
            ManagedPipelineMode pipelineMode = ManagedPipelineMode.Integrated, bool autoStart = true, int periodicRestartTime = 1740,
            bool enable32BitAppOnWin64 = true)
        {
            using (var serverManager = new ServerManager())
            {
                var pool = serverManager.ApplicationPools[appPoolName] ?? serverManager.ApplicationPools.Add(appPoolName);
                pool.ManagedRuntimeVersion = "v4.0";
                pool.ProcessModel.IdentityType = identity;
                pool.ManagedPipelineMode = pipelineMode;
                pool.AutoStart = autoStart;
                pool.Recycling.PeriodicRestart.Time = TimeSpan.FromMinutes(periodicRestartTime);
                pool.Enable32BitAppOnWin64 = enable32BitAppOnWin64;
                serverManager.CommitChanges();
            }
        }

        public void RemoveAppPool(string appPoolName)
        {
            using (var serverManager = new ServerManager())
            {
                var pool = serverManager.ApplicationPools[appPoolName];
                if (pool != null)
                {
                    serverManager.ApplicationPools.Remove(pool);
                    serverManager.CommitChanges();
                }
            }
        }

        /// <summary>
        /// The pools that the named site's applications run in.
        /// </summary>
        public IEnumerable<string> GetApplicationPoolNames(string appPoolName)
        {
            using (var serverManager = new ServerManager())
            {
                var site = serverManager.Sites[appPoolName];
                return site == null
                    ? new List<string>()
                    : site.Applications.Select(application => application.ApplicationPoolName).Distinct().ToList();
            }
        }

        public IEnumerable<string> GetSiteNames()
        {
            using (var serverManager = new ServerManager())
            {
                return serverManager.Sites.Select(site => site.Name).ToList();
            }
        }

        public void RemoveVirtualDirectory(string physicalPath, string virtualDirectoryName)
        {
            using (var serverManager = new ServerManager())
            {
                var site = serverManager.Sites[cDefaultWebSite];
                var application = site == null ? null : site.Applications["/" + virtualDirectoryName];
                if (application != null)
                {
                    site.Applications.Remove(application);
                    serverManager.CommitChanges();
                }
            }
        }

        /// <summary>
        /// Turns on both Windows and anonymous authentication for each application of that name,
        /// so that the application's own web.config chooses between them.
        /// </summary>
        public void SetAuthenticationOnManyApplications(string appName)
        {
            using (var serverManager = new ServerManager())
            {
                var configuration = serverManager.GetApplicationHostConfiguration();
                foreach (var site in serverManager.Sites)
                {
                    foreach (var application in site.Applications.Where(a => a.Path.EndsWith("/" + appName, StringComparison.OrdinalIgnoreCase)))
                    {
                        var location = site.Name + application.Path;
                        configuration.GetSection("system.webServer/security/authentication/windowsAuthentication", location)["enabled"] = true;
                        configuration.GetSection("system.webServer/security/authentication/anonymousAuthentication", location)["enabled"] = true;
                    }
                }
                serverManager.CommitChanges();
            }
        }

        /// <summary>
        /// ASP.NET's processModel autoConfig: the runtime sizes its threads and connections itself.
        /// </summary>
        public void EnableAutoConfig()
        {
            using (var serverManager = new ServerManager())
            {
                serverManager.GetApplicationHostConfiguration().GetSection("system.web/processModel")["autoConfig"] = true;
                serverManager.CommitChanges();
            }
        }

        public void SetStartMode(string appPoolName, string mode)
        {
            using (var serverManager = new ServerManager())
            {
                serverManager.ApplicationPools[appPoolName].StartMode = (StartMode)Enum.Parse(typeof(StartMode), mode, true);
                serverManager.CommitChanges();
            }
        }

        public void SetPreloadEnabledOnVirtualDirectory(string appPoolName, string virtualDirectoryPath, bool value)
        {
            using (var serverManager = new ServerManager())
            {
                serverManager.Sites[cDefaultWebSite].Applications[virtualDirectoryPath]["preloadEnabled"] = value;
                serverManager.CommitChanges();
            }
        }
    }
}
