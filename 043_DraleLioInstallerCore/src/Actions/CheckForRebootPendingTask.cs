/*
 * Runs an embedded PowerShell script through an injected PowerShell task and scans the script's
 * output lines for reboot markers. When a reboot is pending it stops the install by throwing
 * RestartRequiredException. The manifest reader supplies the script text and the PowerShell task
 * runs it. Process reads NonAsyncOutput only after the task's own Process has returned. A
 * configuration setting can turn a detected reboot into a logged notice instead of an exception,
 * and any other failure is recorded as an error detail rather than thrown.
 */
using System;
using System.Linq;
using System.Management;
using System.Collections.Generic;

using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Framework.Common.Utils;

using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using Microsoft.Win32;

using DraleLio.Installer.Core.Properties;

namespace DraleLio.Installer.Core.Actions
{
    public class CheckForRebootPendingTask : BaseActionTask
    {
        private IManifestStreamReader mManifestStreamReader;
        private IPowershellTask mPowershellTask;

        public List<TaskParameter> Parameters { get; set; }

        public CheckForRebootPendingTask(IManifestStreamReader aManifestStreamReader, IPowershellTask aPowershellTask)
        {
            mManifestStreamReader = aManifestStreamReader;
            mPowershellTask = aPowershellTask;
        }

        public CheckForRebootPendingTask()
            : this(new ManifestStreamReader(), new PowershellTask())
        {
            
        }

        /// <summary>
        /// Checks whether the system has a reboot pending.
        /// </summary>
        #region IBaseActionTask Members

        public override void Process()
        {
            Logger.Log(Level.Information, "Started Check for Reboot Pending.");

            ClearErrorDetail();
            try
            {
                bool bPendingReboot = false;
                bool bOverrideNetFramework = false;

                // The return sits inside the try, so the finally block still calls
                // ConfigureErrorDetail; RunAlways lets the check run during uninstall as well.
                if (GlobalData.ConfigurationData.UninstallMode && !this.RunAlways)
                {
                    Logger.Log(Level.Information, "Uninstall mode detected, skipping reboot pending check");
                    return;
                }

                string checkScript = mManifestStreamReader.ReadIntoString(typeof(CheckForRebootPendingTask), "DraleLio.Installer.Core.Supplemental.Get-RebootPending.ps1");
                // No async parameter is passed, so a freshly built PowershellTask runs
                // synchronously and fills NonAsyncOutput with one string per output object.
                mPowershellTask.Parameters = new List<TaskParameter> { new TaskParameter("script", checkScript) };
                mPowershellTask.Process();
                var result = mPowershellTask.NonAsyncOutput;
                
                Logger.Log(Level.Debug, "Check for reboot output: {0}", result);

                // Contains is a case-sensitive ordinal match tested against every line: a line
                // reading WindowsUpdate=True sets the flag, while windowsupdate=true would not.
                if (result.Any(x => x.Contains("WindowsUpdate=True")))
                {
                    bOverrideNetFramework = true;
                    Logger.Log(Level.Warning, "The system must reboot due to windows update requiring a pending update.");
                }

                if (result.Any(x => x.Contains("CBServicing=True")))
                {
                    bPendingReboot = true;
                    Logger.Log(Level.Warning, "The system must reboot due to windows component based servicing.");
                }

                if (bOverrideNetFramework | bPendingReboot)
                {
                    if (Settings.Default.SkipRebootChecks)
                    {
                        Logger.Log(Level.Information, "Reboot checks have been disabled. Skipping reboot check.");
                    }
                    else
                    {
                        // Either marker leads here unless SkipRebootChecks is set; the exception
                        // passes through the rethrow below, so the caller receives it instead of
                        // an error detail.
                        throw new RestartRequiredException();
                    }
                }
            }
            catch (RestartRequiredException)
            {
                throw;
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to check for reboot pending: {0}", exception);
                mErrors.AppendLine("Error encountered while attempting to check for reboot pending.  Check logs for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }

            Logger.Log(Level.Information, "Finished Check for Reboot Pending.");
        }

        #endregion
    }

    /// <summary>
    /// Signal exception with no message or extra data; callers act on its type alone.
    /// </summary>
    public class RestartRequiredException : Exception
    {
        public RestartRequiredException()
        {

        }
    }
}
