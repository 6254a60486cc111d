/*
 * Sets the startup type of Windows services by running sc.exe through an injected PowerShell task,
 * with one service per task parameter. Each parameter's key is the service name and its value is
 * the start type, and both are escaped before being placed in the script. The run is skipped when
 * client credentials data exists with ForceRun off. Exceptions are collected into mErrors and
 * handed to ConfigureErrorDetail at the end.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.BAL.Settings;
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions.ConfigureServicesTasks
{
    public class ChangeServicesStartupTypeTask : BaseActionTask
    {
        private IPowershellTask mPowershellTask;

        /// <summary>
        /// One PowerShell task instance is reused for every service, and its Parameters are
        /// replaced before each Process call.
        /// </summary>
        public ChangeServicesStartupTypeTask(IPowershellTask powershellTask)
        {
            this.mPowershellTask = powershellTask;
        }

        public ChangeServicesStartupTypeTask() : this(new PowershellTask())
        {
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a PowerShell single-quoted literal;
        /// for example, a'b becomes a''b. A null value stays null.
        /// </summary>
        private static string EscapeForSingleQuotes(string value)
        {
            return value?.Replace("'", "''");
        }

        public override void Process()
        {
            ClearErrorDetail();
            var clientCredsData = GlobalData.ConfigurationData.GetDataForType<ClientCredsData>();
            // A missing credentials record does not cause a skip; only a present record with
            // ForceRun false does.
            if (clientCredsData != null && !clientCredsData.ForceRun)
            {
                Logger.Log(Level.Info, "Skipping ChangeServicesStartupTypeTask as ForceRun: {0}", clientCredsData.ForceRun);
                return;
            }

            try
            {
                foreach (var param in Parameters)
                {
                    Logger.Log(Level.Info, "Changing startup type of {0} to {1}", param.Key, param.Value);
                    mPowershellTask.Parameters = new List<TaskParameter>
                    {
                        new TaskParameter("script", $"sc.exe config '{EscapeForSingleQuotes(param.Key)}' start='{EscapeForSingleQuotes(param.Value)}'")
                    };
                    mPowershellTask.Process();

                    Logger.Log(Level.Info, "Setting startup type: {0} start={1} ", param.Key, param.Value);

                    // A failed script is only logged as warnings. Nothing is added to mErrors, and
                    // the loop moves on to the next service.
                    if (mPowershellTask.HasErrors)
                    {
                        Logger.Log(Level.Warning, "There was an error during the execution of powershell script. Output:");
                        mPowershellTask.NonAsyncOutput.ForEach(message =>
                        {
                            Logger.Log(Level.Warning, message);
                        });
                    }
                }
            }
            catch (Exception e)
            {
                // Only an exception marks the task as failed. It also ends the loop, so the
                // services after it are not changed.
                Logger.Log(Level.Error, "Exception caught while attempting to change services startup types. Exception: {0}", e);
                mErrors.AppendLine("Exception caught while attempting to change services' startup types Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
        }
    }
}
