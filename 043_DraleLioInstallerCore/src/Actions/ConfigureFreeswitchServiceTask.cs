/*
 * Installs or removes the FreeSWITCH Windows service by running Freeswitch.exe. Process first
 * picks a target state. It removes in uninstall mode, or when the feature named by the "feature"
 * task parameter is absent or deselected in the feature data; otherwise it installs. It then
 * compares that target with whether a "FreeSWITCH" service already exists and runs the
 * command-line task only when the two differ. Any command failure or non-zero exit code is turned
 * into an exception, logged and recorded as a user-facing error.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using jaltaRen.ZENVAFEN;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.ServiceProcess;

namespace DraleLio.Installer.Core.Actions
{
    public class ConfigureFreeswitchServiceTask : BaseActionTask
    {
        #region Constructor(s)
        /// <summary>
        /// The service installer is created once, here, so every Process call on this instance
        /// checks the service through the same installer object.
        /// </summary>
        public ConfigureFreeswitchServiceTask(
            ICommandLineTask commandLineTask,
            IServiceInstallerFactory serviceInstallerFactory)
        {
            mCommandLineTask = commandLineTask;
            mServiceInstaller = serviceInstallerFactory.Create();
        }
        public ConfigureFreeswitchServiceTask() : this(
            new CommandLineTask(), 
            new ServiceInstallerFactory())
        { }

        #endregion

        #region jaltaRen.Configuration.TaskManagement.ITask Members

        public override void Process()
        {
            Logger.Log(Level.Info, "Started configure freeswitch service task.");

            ClearErrorDetail();

            try
            {
                // This flag starts true and can only be switched off: either by uninstall mode
                // here or by the feature check below.
                bool installMode = true;

                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(Level.Info, "Uninstall mode detected. Will attempt to remove the Freeswitch service.");
                    installMode = false;
                }

                // Parameters are parsed in both modes, but the parsed feature is only consulted
                // while installMode is still true.
                ProcessParameters();

                if (installMode)
                {
                    var featureData = GlobalData.ConfigurationData.GetDataForType<EnableFeatureData>();

                    if (featureData != null)
                    {
                        // Install continues only if some item has an Identifier equal to the
                        // parsed feature and is Selected; for example, a matching item that is
                        // deselected switches the task to removal.
                        if (featureData.SelectorData.ItemDetails.FirstOrDefault(data => data.Identifier == mFeatureNameToCheck && data.Selected) == null)
                        {
                            Logger.Log(Level.Info,"Either feature {0} not present or is deselected.Will attempt to remove the Freeswitch service.", mFeatureNameToCheck);
                            installMode = false;
                        }
                    }
                    else
                    {
                        // Missing feature data only logs a warning and leaves the task in install
                        // mode.
                        Logger.Log(Level.Warn, "No features found!");
                    }
                }

                bool serviceIsInstalled = mServiceInstaller.IsServiceInstalled("FreeSWITCH");

                // The command runs only when the wanted state differs from the current one:
                // install while absent runs -install, and remove while present runs -uninstall.
                if (installMode && serviceIsInstalled)
                {
                    Logger.Log(Level.Info, "The Freeswitch service is already installed. Skipping this task.");
                }
                else if (installMode == false && serviceIsInstalled == false)
                {
                    Logger.Log(Level.Info, "The Freeswitch service is not installed. Will not attempt to uninstall it.");
                }
                else
                {
                    mCommandLineTask.Parameters = new List<TaskParameter>
                    {
                        new TaskParameter("filename", "Freeswitch.exe"),
                        new TaskParameter("arguments", installMode ? "-install" : "-uninstall"),
                        new TaskParameter("workingdirectory", @"[INSTALLDIR]\Services\Freeswitch"),
                        new TaskParameter("waitforexit", "True"),
                        new TaskParameter("timeout", "default")
                    };

                    mCommandLineTask.Process();

                    // Tool errors and non-zero exit codes are both thrown so they reach the single
                    // catch below; with installMode false the message reads "failed to uninstall".
                    if (mCommandLineTask.HasErrors)
                    {
                        throw new Exception(mCommandLineTask.ErrorDetail.Message);
                    }
                    if (mCommandLineTask.ExitCode != 0)
                    {
                        throw new Exception(string.Format("The Freeswitch service failed to {0}install. Exit code: {1}", installMode ? string.Empty : "un", mCommandLineTask.ExitCode));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to configure freeswitch service: {0}", ex);
                // The exception details go only to the log; the user sees this fixed Retry message
                // instead.
                mErrors.AppendLine("An error was encountered while attempting to configure freeswitch as a service. Please click Retry, and if the problem persists check the log for more details.");            
            }
            finally
            {
                // This runs on both success and failure, so the error detail always reflects
                // whatever mErrors holds at this point.
                ConfigureErrorDetail();
            }

            Logger.Log(Level.Info, "Finished configure freeswitch service task.");
        }

        #region Private Methods

        private void ProcessParameters()
        {
            foreach (TaskParameter parameter in Parameters)
            {
                if (parameter.Key.Equals("feature", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The TryParse result is ignored, so a value that does not parse sets the
                    // field to the enum's default value. If several "feature" parameters are
                    // given, the last one wins.
                    Enum.TryParse(parameter.Value, out mFeatureNameToCheck);

                    Logger.Log(Level.Info, "Testing against feature {0}", mFeatureNameToCheck.ToString());
                }
            }
        }

        #endregion
        #endregion

        #region Fields
        private jaltaRen.ZENVAFEN.DraleLioFeature mFeatureNameToCheck;
        private readonly ICommandLineTask mCommandLineTask;
        private readonly IServiceInstaller mServiceInstaller;
        #endregion
    }
}
