/*
 * Starts or stops IIS application pools, or turns their autostart on or off, with one action per
 * task parameter. The key selects the action and the value names the pool. Each action fills a
 * PowerShell template with the escaped pool name and runs it on one injected task that is reused
 * for every parameter. Nothing runs in uninstall mode or when client credentials data exists with
 * ForceRun off. Errors gathered in mErrors go to ConfigureErrorDetail in finally.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.TaskManagement;
using DraleLio.Installer.Core.Utilities.SystemCheck;
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions.IISTasks
{
    public class StartOrStopApplicationPoolsTask : BaseActionTask
    {
        /// <summary>
        /// These are string.Format templates where {0} is the pool name and doubled braces become
        /// literal PowerShell braces. Every script first tests that the pool exists, so a missing
        /// pool does nothing. Start acts only on a pool that is not already Started.
        /// </summary>
        public static string StartScript = "Import-Module WebAdministration; if (Test-Path 'IIS:\\AppPools\\{0}') {{ if ((get-WebAppPoolState -name '{0}').Value -ne \"Started\") {{ Start-WebItem 'IIS:\\AppPools\\{0}' }}}}";
        /// <summary>
        /// After Stop-WebItem, the script polls once a second until the pool reports Stopped or 120
        /// polls have passed. A stop therefore waits at most about two minutes before the next
        /// parameter is handled.
        /// </summary>
        public static string StopScript = "Import-Module WebAdministration; $appPool = 'IIS:\\AppPools\\{0}'; $timeout = 120; if (Test-Path $appPool) {{ if((Get-WebAppPoolState -Name '{0}').Value -eq \"Started\") {{ Stop-WebItem $appPool; while(((Get-WebAppPoolState -Name '{0}').Value -ne \"Stopped\") -and ($timeout -gt 0)) {{ Start-Sleep -Seconds 1; $timeout--; }} }} }}";
        public static string AutoStartTrueScript = "Import-Module WebAdministration; if (Test-Path 'IIS:\\AppPools\\{0}') {{ Set-ItemProperty 'IIS:\\AppPools\\{0}' -Name autoStart -Value True }}";
        public static string AutoStartFalseScript = "Import-Module WebAdministration; if (Test-Path 'IIS:\\AppPools\\{0}') {{ Set-ItemProperty 'IIS:\\AppPools\\{0}' -Name autoStart -Value False }}";

        private IBaseActionTask mPowershellTask;

        public StartOrStopApplicationPoolsTask(IBaseActionTask aPowershellTask)
        {
            this.mPowershellTask = aPowershellTask;
        }

        public StartOrStopApplicationPoolsTask() : this(new PowershellTask())
        {
        }

        /// <summary>
        /// Doubles single quotes so the pool name stays inside the templates' single-quoted
        /// literals; for example, a'b becomes a''b.
        /// </summary>
        private static string EscapeForSingleQuotes(string value)
        {
            return value?.Replace("'", "''");
        }

        public override void Process()
        {
            Logger.Log(Level.Info, "Started StartOrStopApplicationPools task");
            ClearErrorDetail();
            // Returns before the try block, so in uninstall mode neither ConfigureErrorDetail nor
            // the finishing log line is reached.
            if (GlobalData.ConfigurationData.UninstallMode)
            {
                return;
            }

            var clientCredsData = GlobalData.ConfigurationData.GetDataForType<ClientCredsData>();
            if (clientCredsData != null && !clientCredsData.ForceRun)
            {
                Logger.Log(Level.Info, "Skipping StartOrStopApplicationPoolsTask as ForceRun: {0}", clientCredsData.ForceRun);
                return;
            }

            try
            {
                foreach (var param in Parameters)
                {
                    try
                    {
                        // Keys are matched exactly and case-sensitively. Any other key is ignored
                        // without a log entry or an error.
                        switch (param.Key)
                        {
                            case "start":
                                Logger.Log(Level.Info, "Starting {0}", param.Value);
                                mPowershellTask.Parameters = new List<TaskParameter>
                                {
                                    new TaskParameter("script", string.Format(StartScript, EscapeForSingleQuotes(param.Value)))
                                };
                                // Only exceptions from Process affect the result here; the script
                                // task's own error state is not read.
                                mPowershellTask.Process();
                                break;
                            case "stop":
                                Logger.Log(Level.Info, "Stopping {0}", param.Value);
                                mPowershellTask.Parameters = new List<TaskParameter>
                                {
                                    new TaskParameter("script", string.Format(StopScript, EscapeForSingleQuotes(param.Value)))
                                };
                                mPowershellTask.Process();
                                break;
                            case "autostart true":
                                Logger.Log(Level.Info, "Enabling autostart for {0}", param.Value);
                                mPowershellTask.Parameters = new List<TaskParameter>
                                {
                                    new TaskParameter("script", string.Format(AutoStartTrueScript, EscapeForSingleQuotes(param.Value)))
                                };
                                mPowershellTask.Process();
                                break;
                            case "autostart false":
                                Logger.Log(Level.Info, "Disabling autostart for {0}", param.Value);
                                mPowershellTask.Parameters = new List<TaskParameter>
                                {
                                    new TaskParameter("script", string.Format(AutoStartFalseScript, EscapeForSingleQuotes(param.Value)))
                                };
                                mPowershellTask.Process();
                                break;
                        }
                    }
                    catch (NullReferenceException)
                    {
                        if (jaltaRen.BAL.Settings.SettingsCommonWrapper.PreviousVersion != "0.0.0.0")
                        {
                            Logger.Log(Level.Warning, "Couldn't find App Pool {0}.", param.Value);
                            mErrors.AppendLine(string.Format("Couldn't find App Pool {0}", param.Value));
                        }
                    }
                }

                // The retry hint is appended once, after all parameters, and only if a pool error
                // was recorded.
                if (mErrors.Length > 0)
                {
                    mErrors.AppendLine("Please click Retry, and if the problem persists check the log for more details.");
                }
            }
            catch (Exception e)
            {
                // Any other exception ends the loop, so the remaining parameters are not
                // processed.
                Logger.Log(Level.Warning, "Exception caught while attempting to start or stop an application pool. Exception: {0}", e);
                mErrors.AppendLine("Error caught while attempting to configure IIS application pools. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
            Logger.Log(Level.Info, "Finished StartOrStopApplicationPools task");
        }
    }
}
