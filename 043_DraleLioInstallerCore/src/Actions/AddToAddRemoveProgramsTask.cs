/*
 * Registers the installed product with Windows Programs and Features by writing a key under the
 * machine-wide Uninstall hive, or deletes that key in uninstall mode. The key name is the package
 * GUID mapped to the current deployment type, wrapped in braces. On install it writes display,
 * version, publisher and date values. It also writes uninstall and modify commands that launch the
 * installer copy under the install directory, passing the deployment's file name. Any exception
 * adds a message that ConfigureErrorDetail reports from the finally.
 */
using System;
using DraleLio.Installer.Core.Data;
using jaltaRen.Framework.Common.Logging;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.IO;
using jaltaRen.BAL.Settings;
namespace DraleLio.Installer.Core.Actions
{
    public class AddToAddRemoveProgramsTask : BaseActionTask
    {
        /// <summary>
        /// Injected so registry writes can be replaced in tests; the parameterless constructor uses
        /// the real manager.
        /// </summary>
        private readonly jaltaRen.Framework.Common.Registry.IRegistryManager mRegistryManager;

        private const string mUninstallHive = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
        private const string mUrlInfoAbout = @"http://www.elderix.com";

        public AddToAddRemoveProgramsTask()
            : this(new jaltaRen.Framework.Common.Registry.RegistryManager())
        {
        }

        public AddToAddRemoveProgramsTask(jaltaRen.Framework.Common.Registry.IRegistryManager manager)
        {
            mRegistryManager = manager;
        }

        public override void Process()
        {
            ClearErrorDetail();

            Logger.Log(Level.TRACE, "Started AddToAddRemoveProgramsTask");

            try
            {
                // The hive constant ends in a backslash, so Path.Combine produces the hive path
                // followed by "{guid}".
                string keyPath = Path.Combine(mUninstallHive, "{" + jaltaRen.Framework.Common.DraleLioSetup.DeploymentManager.PackageGuids[GlobalData.ConfigurationData.DeploymentType].ToString() + "}");
                if (!GlobalData.ConfigurationData.UninstallMode)
                {
                    // Both the icon and the launch commands point at this installer copy under the
                    // install directory.
                    var installerPath =  Path.Combine(SettingsCommonWrapper.InstallDir, "PFInstaller", "DraleLio.Installer.Core.exe");

                    Logger.Log(Level.INFO, "Registering with add/remove programs.");
                    mRegistryManager.SetKeyValue(RegistryHive.LocalMachine, keyPath, "Contact", "Elderix Inc.");
                    mRegistryManager.SetKeyValue(RegistryHive.LocalMachine, keyPath, "DisplayIcon", installerPath);
                    // Any "Repair " text in the deployment name is removed (case-sensitively), so
                    // a repair deployment shows the same name as the normal one.
                    mRegistryManager.SetKeyValue(RegistryHive.LocalMachine, keyPath, "DisplayName", "Elderix " + Regex.Replace(GlobalData.ConfigurationData.DeploymentName,"Repair ",string.Empty));
                    mRegistryManager.SetKeyValue(RegistryHive.LocalMachine, keyPath, "DisplayVersion", GlobalData.ConfigurationData.Version);
                    // Written as year, then a two-digit month and a two-digit day from local time;
                    // for example month 3 and day 7 become 0307 after the year.
                    mRegistryManager.SetKeyValue(RegistryHive.LocalMachine, keyPath, "InstallDate", String.Format("{0}{1:D2}{2:D2}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day));
                    mRegistryManager.SetKeyValue(RegistryHive.LocalMachine, keyPath, "Publisher", "Elderix Inc.");
                    // Built the same way as ModifyPath, with /u added to request uninstall.
                    mRegistryManager.SetKeyValue(RegistryHive.LocalMachine, keyPath, "UninstallString", string.Format("\"{0}\" /w=\"{1}\" /u", installerPath, jaltaRen.Framework.Common.DraleLioSetup.DeploymentManager.FileNames[GlobalData.ConfigurationData.DeploymentType]));
                    mRegistryManager.SetKeyValue(RegistryHive.LocalMachine, keyPath, "URLInfoAbout", mUrlInfoAbout);
                    mRegistryManager.SetKeyValue(RegistryHive.LocalMachine, keyPath, "ModifyPath", string.Format("\"{0}\" /w=\"{1}\"", installerPath, jaltaRen.Framework.Common.DraleLioSetup.DeploymentManager.FileNames[GlobalData.ConfigurationData.DeploymentType]));
                }
                else
                {
                    Logger.Log(Level.INFO, "Unregistering with add/remove programs.");
                    // Removes the key built above, so the entry disappears from Programs and
                    // Features.
                    mRegistryManager.DeleteRegKey(Microsoft.Win32.RegistryHive.LocalMachine, keyPath, false);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "Exception caught while trying to configure add/remove programs: " + ex);
                mErrors.AppendLine("Couldn't register jaltaRen Installer with Programs and Features.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
            Logger.Log(Level.TRACE, "Finished AddToAddRemoveProgramsTask");
        }
    }
}
