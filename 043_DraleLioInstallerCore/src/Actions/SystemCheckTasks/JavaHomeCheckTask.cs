/*
 * Before an upgrade, checks that the search service's Java setting and the JAVA_HOME environment
 * variable agree, using the operating system utility's check. The check runs only when the 32-bit
 * registry key at the configured path exists under LocalMachine and an install directory is
 * recorded. Otherwise the task just logs and passes.
 */
using Microsoft.Win32;
using DraleLio.Installer.Core.Utilities.SystemCheck;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using System;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace DraleLio.Installer.Core.Actions.SystemCheckTasks
{
    public class JavaHomeCheckTask : BaseActionTask
    {
        /// <summary>
        /// Read once from application settings when the type is first used; the same key decides
        /// whether the check runs at all.
        /// </summary>
        internal static readonly String LookUp_RegPath = Properties.Settings.Default.ElasticsearchServiceJavaRegistryPath;
        private static readonly String ErrorMessage = "The Elastic Search Java environment variable is not set to the correct value, please fix before trying to upgrade";

        private IOperatingSystemUtility mOperatingSystemUtility;

        private IRegistryManager mRegistryManager;

        /// <summary>
        /// Takes the OS utility and registry manager; the parameterless overload creates the
        /// default implementations.
        /// </summary>
        public JavaHomeCheckTask(IOperatingSystemUtility operatingSystemUtility, IRegistryManager registryManager)
        {
            mOperatingSystemUtility = operatingSystemUtility;
            mRegistryManager = registryManager;
        }

        public JavaHomeCheckTask()
            : this(new OperatingSystemUtility(), new RegistryManager())
        {
        }

        public override void Process()
        {
            ClearErrorDetail();
            Logger.Log(Level.Debug, "Beginning JAVA_HOME elastic search");
            if (mRegistryManager.SubKeyExists32Bit(RegistryHive.LocalMachine, LookUp_RegPath) && !String.IsNullOrEmpty(SettingsCommonWrapper.InstallDir))
            {
                Logger.Log(Level.Debug, "Checking to see if ES java parameter and JAVA_HOME environment variable are synced");
                Boolean checkESValue = mOperatingSystemUtility.CheckESJavaJvm();

                // A mismatch is both logged and added to mErrors, which ConfigureErrorDetail turns
                // into the task's error detail.
                if (!checkESValue)
                {
                    Logger.Log(Level.Error, ErrorMessage);
                    mErrors.AppendLine(ErrorMessage);
                }
                else
                {
                    Logger.Log(Level.Debug, "The ES java parameter and JAVA_HOME are synced");
                }
            }
            else
            {
                Logger.Log(Level.Debug, "The software is not installed, therefore ES takes care of this issue");
            }

            Logger.Log(Level.Debug, "Finished task");
            ConfigureErrorDetail();
        }
    }
}
