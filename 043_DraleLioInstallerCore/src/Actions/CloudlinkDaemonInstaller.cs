/*
 * Runs the Cloudlink daemon deployment as an external command during install and turns its outcome
 * into this task's error detail. Process checks OS and license requirements and builds the list of
 * accepted exit codes before doing anything. In uninstall mode it stops at that point. Otherwise
 * it passes this task's Parameters straight to the command-line task and retries once if the first
 * run times out. The run fails when the exit code is not in the accepted list.
 * ConfigureErrorDetail always runs in the finally block, including on the uninstall early return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Exceptions;
using DraleLio.Installer.Core.Utilities.SystemCheck;

namespace DraleLio.Installer.Core.Actions
{
    public class CloudlinkDaemonInstaller : BaseActionTask
    {
        /// <summary>
        /// Command runner that receives this task's Parameters unchanged, so keys meant for the
        /// command and the "AllowedExitCode" key share one parameter list.
        /// </summary>
        private readonly ICommandLineTask mCommandLineTask;
        /// <summary>
        /// Rebuilt by Initialize on every Process call, so values from an earlier run never carry
        /// over.
        /// </summary>
        private List<int> mAllowedExitCodes;
        private readonly ILicenseUtility mLicenseUtility;
        private readonly IOperatingSystemUtility mOperatingSystemUtility;

        public CloudlinkDaemonInstaller(ICommandLineTask aCommandLineTask, ILicenseUtility aLicenseUtility, IOperatingSystemUtility aOperatingSystemUtility)
        {
            mOperatingSystemUtility = aOperatingSystemUtility;
            mCommandLineTask = aCommandLineTask;
            mLicenseUtility = aLicenseUtility;
        }

        public CloudlinkDaemonInstaller() : this(new CommandLineTask(), new LicenseUtility(), new OperatingSystemUtility())
        {
        }

        public override void Process()
        {
            Logger.Log(Level.INFO, "Started Cloudlink Daemon Installer");
            ClearErrorDetail();

            try
            {
                // Runs before Initialize, so a failed requirement check leaves the exit-code list
                // unbuilt; the RequirementsWereNotMetException handler below does not read it.
                CheckRequirementsAndThrow(mOperatingSystemUtility, mLicenseUtility);
                Initialize();

                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(Level.INFO, "Skipping Cloudlink Daemon installer since this is an uninstall.");
                    return;
                }

                try
                {
                    mCommandLineTask.Parameters = Parameters;
                    mCommandLineTask.Process();
                    if (mCommandLineTask.HasErrors)
                    {
                        throw new Exception(mCommandLineTask.ErrorDetail.Message);
                    }
                }
                catch (TimeoutException)
                {
                    Logger.Log(Level.INFO, "Cloudlink Daemon deployment didn't complete within the timeout, trying a second time.");
                    mCommandLineTask.Process();
                    if (mCommandLineTask.HasErrors)
                    {
                        throw new Exception(mCommandLineTask.ErrorDetail.Message);
                    }
                }

                // Initialize never leaves the list empty, so this always compares the exit code.
                // With the default list [0], an exit code of 3010 fails the deployment.
                if (mAllowedExitCodes.Any() && !mAllowedExitCodes.Contains(mCommandLineTask.ExitCode))
                {
                    throw new Exception("Package deployment has failed.  Please see logs for more information.");
                }
            }
            catch (RequirementsWereNotMetException e)
            {
                Utility.LogRequirementsWereNotMetException(e);
            }
            catch (TimeoutException)
            {
                Logger.Log(Level.EXCEPTION, "The operation has exceeded the timeout without completion. Please check your firewall settings, click Retry, and if the problem persists check the log for more details.");
                mErrors.AppendLine("The operation has exceeded the timeout without completion. Please check your firewall settings, click Retry, and if the problem persists check the log for more details.");
            }
            catch (Exception e)
            {
                mErrors.Append("Exception caught while attempting to deploy package. Please check your firewall settings, click Retry, and if the problem persists check the log for more details.");
                Logger.Log(Level.EXCEPTION, "Exception caught while attempting to deploy package: {0}", e);
            }
            finally
            {
                ConfigureErrorDetail();
            }
            Logger.Log(Level.INFO, "Finished Cloudlink Daemon Installer");
        }

        /// <summary>
        /// Collects every "AllowedExitCode" parameter, matched case-insensitively, and splits each
        /// value on commas. For example, "0,3010" gives [0, 3010], and two such parameters add to
        /// one list. A piece that is not an integer, such as an empty piece from "0,", makes
        /// Convert.ToInt32 throw. Process then reports that through its generic handler. With no
        /// such parameter, only 0 is accepted.
        /// </summary>
        private void Initialize()
        {
            mAllowedExitCodes = new List<int>();
            foreach (var taskParameter in Parameters)
            {
                if (String.Compare(taskParameter.Key, "AllowedExitCode", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    taskParameter.Value.Split(',').ForEach(val => mAllowedExitCodes.Add(Convert.ToInt32(val)));
                }
            }
            if (!mAllowedExitCodes.Any())
            {
                mAllowedExitCodes.Add(0);
            }
        }
    }
}
