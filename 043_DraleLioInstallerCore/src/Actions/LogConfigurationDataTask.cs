/*
 * Writes the installer's configuration to the log at Info level: each entry of the configuration
 * data list through its ToString, then the package GUID looked up by deployment type, the version,
 * the deployment name and type, and the installed product version. Any exception here, including a
 * failed GUID lookup, is logged as an error and swallowed, so this task never fails the run.
 */
using DraleLio.Installer.Core.Data;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.DraleLioSetup;

namespace DraleLio.Installer.Core.Actions
{
    public class LogConfigurationDataTask : BaseActionTask
    {
        public override void Process()
        {
            try
            {
                GlobalData.ConfigurationData.Data.ForEach(
                    (BaseData data) => { Logger.Log(Level.Info, data.ToString()); });

                Logger.Log(Level.Info, "PackageGuid: {0}", DeploymentManager.PackageGuids[GlobalData.ConfigurationData.DeploymentType]);
                Logger.Log(Level.Info, "Version: {0}", GlobalData.ConfigurationData.Version);
                Logger.Log(Level.Info, "Deployment Name: {0}", GlobalData.ConfigurationData.DeploymentName);
                Logger.Log(Level.Info, "Deployment Type: {0}", GlobalData.ConfigurationData.DeploymentType.ToString());
                Logger.Log(Level.Info, "Installed ProductVersion: {0}", SettingsCommonWrapper.ProductVersion);
            }
            catch(System.Exception e)
            {
                Logger.Log(Level.Error, "Exception caught while trying to output configuration data: " + e);
            }
        }
    }
}
