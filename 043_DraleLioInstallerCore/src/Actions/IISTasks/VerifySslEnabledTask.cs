/*
 * Checks that the Default Web Site has an https binding on port 443 for all IP addresses, and can
 * create it when enabled, by running a PowerShell script through an injected PowerShell task.
 * Reset and Configure switch EnableSsl and the task name between verify-only and enable mode.
 * Process formats the script with the flag, runs it, logs its output and turns a script error into
 * an exception. That exception is caught, logged and added to mErrors, and ConfigureErrorDetail
 * runs in the finally block.
 */
using System;
using System.Linq;
using System.Text;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Exceptions;
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions.IISTasks
{
    public class VerifySslEnabledTask : BaseActionTask, ISslTask
    {
        private readonly IPowershellTask mVerifySslEnabledPowershellTask;
        /// <summary>
        /// The placeholder {0} follows a '$', so EnableSsl false yields "$enable = $False". If the
        /// binding already exists, the script does nothing whatever the flag is. If the binding is
        /// missing, the script creates it when the flag is true and throws when it is false.
        /// </summary>
        internal const string SslEnabledScript = @"
            Import-Module WebAdministration;
            
            $enable = ${0}
            $existing443WebBinding = Get-WebBinding -Name ""Default Web Site"" -IP ""*"" -Port 443 -Protocol https
            if(-not $existing443WebBinding)
            {{
                if($enable)
                {{        
                    New-WebBinding -Name ""Default Web Site"" -IP ""*"" -Port 443 -Protocol https
                }}
                else
                {{
                    throw ""Https is not enabled""
                }}
            }}
        ";
        #region 
        /// <summary>
        /// Takes the PowerShell runner as a parameter so that a substitute can be supplied; the
        /// parameterless constructor uses a new PowershellTask.
        /// </summary>
        public VerifySslEnabledTask(IPowershellTask verifySslEnabledPowershellTask)
        {
            this.mVerifySslEnabledPowershellTask = verifySslEnabledPowershellTask;
        }

        public VerifySslEnabledTask() : this(new PowershellTask())
        {
        }

        #endregion

        #region properties
        /// <summary>
        /// Decides whether a missing binding is created (true) or reported as an error (false).
        /// </summary>
        public bool EnableSsl { get; set; }

        #endregion

        public override void Process()
        {
            ClearErrorDetail();

            try
            {
                if (!GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(Level.Info, "Attempting to verify SSl enabled in iis : Enable SSL [{0}]", this.EnableSsl);
                    // The parameter list is replaced on each run, so nothing is carried over from
                    // an earlier Process call.
                    this.mVerifySslEnabledPowershellTask.Parameters = new System.Collections.Generic.List<TaskParameter>
                    {
                        new TaskParameter("script", string.Format(SslEnabledScript, this.EnableSsl))
                    };

                    this.mVerifySslEnabledPowershellTask.Process();

                    if (this.mVerifySslEnabledPowershellTask.NonAsyncOutput.Any())
                    {
                        Logger.Log(Level.Info, "The following output was received:");
                        this.mVerifySslEnabledPowershellTask.NonAsyncOutput.ForEach(message => Logger.Log(Level.Info, message));
                    }

                    // Throwing here sends the script error to the general catch below, which adds
                    // it to mErrors with a retry hint.
                    if (this.mVerifySslEnabledPowershellTask.HasErrors)
                    {
                        Logger.Log(Level.Error, "the powershell script had the following error: {0}", this.mVerifySslEnabledPowershellTask.ErrorDetail.Message);
                        throw new Exception("A failure was encountered checking the SSL setting in IIS.  Check your log for more details.");
                    }
                }
            }
            catch (RequirementsWereNotMetException ex)
            {
                Utility.LogRequirementsWereNotMetException(ex);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught in VeryifySslEnabledTask: " + ex);
                mErrors.AppendLine(ex.Message);
                mErrors.AppendLine("Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
        }

        #region ISslTask
        public void Reset()
        {
            this.EnableSsl = false;
            this.Name = "Verify SSL Setting in IIS";
        }

        /// <summary>
        /// No field of cfg is read; the call only switches the task into enable mode.
        /// </summary>
        public void Configure(SslConfigurationData cfg)
        {
            this.Name = "Configure SSL Setting in IIS";
            this.EnableSsl = true;
            Logger.Log(Level.Info, "Configure {0}:", this.ToString());
        }
        #endregion

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Enable SSL Task: ");
            sb.AppendLine(string.Format("EnableSsl [{0}]", this.EnableSsl));
            return sb.ToString();
        }
    }
}
