/*
 * Disables the Windows features named in "feature" parameters by running dism with
 * /disable-feature through a command-line task. Initialize builds the /Featurename: switches into
 * mFeaturesToDisable. Process then picks the dism path for the supported OS versions and runs it,
 * and any exception is logged and turned into a user message before ConfigureErrorDetail is called
 * in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraleLio.Installer.Core.Data;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Windows;
using Level = jaltaRen.Framework.Common.Logging.Level;

using DraleLio.Installer.Core.Utilities.Exceptions;

namespace DraleLio.Installer.Core.Actions.PreReqs
{
    public class DisableWindowsFeaturesTask : BaseActionTask
    {
        private readonly IBaseActionTask mCommandLineTask;
        private readonly IOperatingSystemVersion mOperatingSystemVersion;
        private readonly IEnvironment mEnvironment;

        /// <summary>
        /// Holds the space-separated switches built by Initialize. It stays null when no feature
        /// parameter is given, and string.Format renders null as empty, giving "/online
        /// /disable-feature  /NoRestart".
        /// </summary>
        private string mFeaturesToDisable;

        public DisableWindowsFeaturesTask()
            : this(new CommandLineTask(), new OperatingSystemVersion(), new EnvironmentWrapper())
        {
        }

        public DisableWindowsFeaturesTask(IBaseActionTask aCommandLineTask, IOperatingSystemVersion aOperatingSystemVersion, IEnvironment aEnvironment)
        {
            mCommandLineTask = aCommandLineTask;
            mOperatingSystemVersion = aOperatingSystemVersion;
            mEnvironment = aEnvironment;

        }

        public override void Process()
        {
            Logger.Log(Level.Info, "Started disable windows features task.");

            ClearErrorDetail();
            try
            {
                // This return still passes through finally, so ConfigureErrorDetail is called, but
                // the closing "Finished" log line is skipped.
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(Level.Info, "No processing required for uninstall run.");
                    return;
                }

            	Initialize();

                var osVersion = mOperatingSystemVersion.Current;

                var executableFilename = string.Empty;

                string executableFolder;
                if (mEnvironment.Is64BitOperatingSystem)
                {
                    executableFolder = mEnvironment.Is64BitProcess ? "system32" : "sysnative";
                }
                else
                {
                    executableFolder = "system32";
                }

                const string commandArgs = "/online /disable-feature {0} /NoRestart";
                // Every listed version uses the same dism path. Vista and Win2016 are not listed
                // and fall to InvalidOSException, which the general catch records like any other
                // failure.
                switch (osVersion.OSVersion)
                {
                    case OSVersion.Win2008R2:
                        executableFilename = Path.Combine(mEnvironment.GetFolderPath(Environment.SpecialFolder.Windows), string.Format("{0}\\dism.exe", executableFolder));
                        break;
                    case OSVersion.Win8:
                    case OSVersion.Win81:
                        executableFilename = Path.Combine(mEnvironment.GetFolderPath(Environment.SpecialFolder.Windows), string.Format("{0}\\dism.exe", executableFolder));
                        break;
                    case OSVersion.Win7:
                        executableFilename = Path.Combine(mEnvironment.GetFolderPath(Environment.SpecialFolder.Windows), string.Format("{0}\\dism.exe", executableFolder));
                        break;
					case OSVersion.Win2012:
					case OSVersion.Win2012R2:
                        executableFilename = Path.Combine(mEnvironment.GetFolderPath(Environment.SpecialFolder.Windows), string.Format("{0}\\dism.exe", executableFolder));
                        break;
                    default:
                        throw new InvalidOSException();
                }

                // For example, the features "IIS-WebSockets" and "MSMQ" give "/online
                // /disable-feature /Featurename:IIS-WebSockets /Featurename:MSMQ /NoRestart".
                var executableArgsFmt = string.Format(commandArgs, mFeaturesToDisable);

                Logger.Log(Level.Info, "Attempting to run: {0} {1}", executableFilename, executableArgsFmt);

                mCommandLineTask.Parameters = new List<TaskParameter>
                {
                    new TaskParameter("Filename", executableFilename),
                    new TaskParameter("Arguments", executableArgsFmt),
                    new TaskParameter("WaitForExit", bool.TrueString)
                };

                mCommandLineTask.Process();

                // The exit code is not inspected; only an error recorded by the runner counts as a
                // failure.
                if (mCommandLineTask.HasErrors)
                    throw new Exception(mCommandLineTask.ErrorDetail.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to disable windows features: {0}", ex);
                mErrors.AppendLine("An error was encountered while attempting to disable windows features. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }

            Logger.Log(Level.Info, "Finished disable windows features task.");
        }

        private void Initialize()
        {
            var param = new List<string>();

            // If Parameters is null, the foreach throws, and the catch in Process records that as
            // a failure.
            foreach (var item in Parameters)
            {
                // The key match ignores case using the invariant culture. Each value becomes its
                // own switch and is not validated.
                if (string.Compare(item.Key, "feature", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    param.Add(string.Format("/Featurename:{0}", item.Value));
                }
            }

            if (param.Any())
            {
                mFeaturesToDisable = string.Join(" ", param.ToArray());
            }
        }
    }
}
