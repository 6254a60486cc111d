/*
 * Opens the server-level IIS configuration, finds the servicemodel entry in
 * system.webServer/modules, and sets its preCondition to managedHandler,runtimeVersionv2.0. Any
 * failure is logged only as a warning, so this task never records an error.
 */
using Microsoft.Web.Administration;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Linq;

namespace DraleLio.Installer.Core.Actions.IISTasks
{
    public class SetManagedHeaderForWebModulesTask : BaseActionTask
    {
        public override void Process()
        {
            try
            {
                Logger.Log(Level.Info, "Setting managed header for web modules");
                using (ServerManager serverManager = new ServerManager())
                {
                    Configuration configuration = serverManager.GetApplicationHostConfiguration();
                    ConfigurationSection modulesSection = configuration.GetSection("system.webServer/modules");
                    if (modulesSection != null)
                    {
                        ConfigurationElementCollection modulesCollection = modulesSection.GetCollection();
                        // Names are compared after ToLower, so ServiceModel and servicemodel both
                        // match. Entries whose name is not a string are skipped.
                        ConfigurationElement serviceModelModule = modulesCollection.FirstOrDefault((ConfigurationElement element) => element["name"] is string strName && strName.ToLower() == "servicemodel");
                        if (serviceModelModule != null)
                        {
                            serviceModelModule["preCondition"] = "managedHandler,runtimeVersionv2.0";
                        }
                    }
                    // Changes are committed even when the section or module is absent, in which
                    // case nothing was modified.
                    serverManager.CommitChanges();
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warning, "Exception caught when attempting to set managed header for web modules. Exception: {0}", e);
            }
        }
    }
}
