/*
 * Runs Get-ExecutionPolicy in a PowerShell instance and fails the check unless the first result,
 * compared case-insensitively, is Unrestricted. Output objects are kept as strings in
 * NonAsyncOutput. If the command writes to the error stream, LogPowerShellErrors logs the errors,
 * filtering out some expected exception types, and the method returns before the policy
 * comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Diagnostics;

using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Actions.SystemCheckTasks
{
    public class PowershellExecutionPolicyCheckTask : BaseActionTask, IPowershellTask
    {
        public List<String> NonAsyncOutput { get; set; }

        private static readonly String ErrorMessage = "The system does not have unrestricted access to run powershell scripts";

        public override void Process()
        {
            ClearErrorDetail();

            //Check Exec policy
            using (PowerShell PowerShellInstance = PowerShell.Create())
            {
                Logger.Log(Level.Debug, "Executing the powershell command Get-ExecutionPolicy synchronously");
                PowerShellInstance.AddCommand("Get-ExecutionPolicy");

                // Reset on each run so results from an earlier call are not mixed in.
                NonAsyncOutput = new List<string>();
                // Runs synchronously; non-terminating errors are collected in Streams.Error
                // instead of being thrown.
                var outputCollection = PowerShellInstance.Invoke();
                if (PowerShellInstance.Streams.Error.Count > 0)
                {
                    Logger.Log(Level.Warn, "Warning executing Get-ExecutionPolicy");
                    LogPowerShellErrors(PowerShellInstance);
                    return;
                }
                else
                {
                    foreach (var psObject in outputCollection)
                    {
                        NonAsyncOutput.Add(psObject.ToString());
                    }
                }
            }

            // Only the first output item is checked: RemoteSigned or Bypass adds the error, and
            // UNRESTRICTED passes because of the ToLower.
            if (NonAsyncOutput[0].ToLower() != "unrestricted")
            {
                Logger.Log(Level.Error, ErrorMessage);
                mErrors.AppendLine(ErrorMessage);
            }
            else
            {
                Logger.Log(Level.Debug, "We have the correct permission to execute our scripts");
            }

            ConfigureErrorDetail();
            Logger.Log(Level.Debug, "Completed");
        }

        /// <summary>
        /// Each error goes into mErrors unless its exception is exactly a KeyNotFoundException or
        /// ArgumentException, or a FileNotFoundException that mentions the named interop assembly.
        /// Types are compared exactly, so subclasses such as ArgumentNullException are still
        /// reported.
        /// </summary>
        private void LogPowerShellErrors(PowerShell lPowerShell)
        {
            if (lPowerShell.Streams.Error.Count > 0)
            {
               
                foreach (var lPowerShellError in lPowerShell.Streams.Error)
                {
                    var typeDebug = lPowerShellError.Exception.GetType().ToString();
                    if (!(lPowerShellError.Exception.GetType() == typeof(KeyNotFoundException) || lPowerShellError.Exception.GetType() == typeof(System.ArgumentException) ||
                         (lPowerShellError.Exception.GetType() == typeof(System.IO.FileNotFoundException) && lPowerShellError.Exception.ToString().Contains("Interop.NetFwTypeLib"))))
                    {
                        Logger.Log(Level.Error, String.Format("PowerShell object error: [{0}]", lPowerShellError.Exception.ToString()));
                        mErrors.AppendLine(String.Format("PowerShell object error occured while attempting to execute the script: {0}", lPowerShellError.Exception.Message));
                    }
                    // An access-denied error gets an extra log line naming the current user, and
                    // the check above also adds it to mErrors.
                    if (typeof(UnauthorizedAccessException) == lPowerShellError.Exception.GetType())
                    {
                        Logger.Log(Level.Error, String.Format("The above error is displayed because the current user is not a member of the Domain Administrators group. To stop the error from appearing, add the user [{0}] to the Domain Administrators group.", Environment.UserName));
                    }
                }
                // The error stream is cleared after logging, so a second call on the same instance
                // reports nothing again.
                lPowerShell.Streams.Error.Clear();
            }
        }

    }
}
