/*
 * Sets the IIS "Require SSL" option on the Default Web Site by running a PowerShell script through
 * an injected powershell task. Reset and Configure prepare the instance: Reset turns RunTask off,
 * Configure turns it on and copies the wanted setting, and Process acts only when RunTask is true
 * and the installer is not uninstalling. The sslFlags value is "Ssl" or "None" depending on
 * RequireSsl; script output is logged and a script error becomes a user-facing Retry message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Exceptions;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Actions.IISTasks
{
    public class RequireSslTask : BaseActionTask, ISslTask
    {
        #region Member Variables

        /// <summary>
        /// string.Format fills the single {0} with the sslFlags value; any literal brace added to
        /// this script would have to be doubled.
        /// </summary>
        internal const string RequireSslScript = @"
            Import-Module WebAdministration;

            Set-WebConfigurationProperty -PSPath ""MACHINE/WEBROOT/APPHOST"" -Location ""Default Web Site"" -Filter ""system.webServer/security/access"" -Name ""sslFlags"" -Value ""{0}""
        ";

        private const string mRequired = "Ssl";
        private const string mNotRequired = "None";

        private readonly IPowershellTask mSetRequireSslPowershellTask;

        #endregion

        public RequireSslTask(IPowershellTask requirePowershellTask)
        {
            mSetRequireSslPowershellTask = requirePowershellTask;
        }

        public RequireSslTask()
            : this(new PowershellTask())
        {
        }

        #region Public Properties

        /// <summary>
        /// Chooses between mRequired and mNotRequired when the script is formatted.
        /// </summary>
        public bool RequireSsl { get; set; }

        public bool RunTask { get; set; }

        #endregion

        #region Overrides

        public override void Process()
        {
            ClearErrorDetail();
            try
            {
                if (!GlobalData.ConfigurationData.UninstallMode && RunTask)
                {
                    Logger.Log(Level.Info,
                               "Attempting to set SSL requirement in iis : SSL required [{0}]",
                               RequireSsl);

                    // Replaces the parameter list on each run, so the powershell task receives
                    // only this one "script" entry.
                    mSetRequireSslPowershellTask.Parameters =
                        new List<TaskParameter>
                        {
                            new TaskParameter("script", 
                               string.Format(RequireSslScript, 
                                             RequireSsl ? mRequired : mNotRequired))
                        };

                    mSetRequireSslPowershellTask.Process();

                    // Output lines are logged one by one, and only when there is output.
                    if (mSetRequireSslPowershellTask.NonAsyncOutput.Any())
                    {
                        Logger.Log(Level.Info, "The following output was received:");
                        mSetRequireSslPowershellTask.NonAsyncOutput.ForEach(message => Logger.Log(Level.Info, message));
                    }

                    if (mSetRequireSslPowershellTask.HasErrors)
                    {
                        Logger.Log(Level.Error,
                                   "the powershell script had the following error: {0}",
                                   mSetRequireSslPowershellTask.ErrorDetail.Message);
                        // Thrown to reach the general catch below, which logs it and adds its
                        // message plus the Retry hint to mErrors.
                        throw new Exception(
                            "A failure was encountered setting the SSL requirement in IIS.  Check your log for more details.");
                    }
                }
            }
            catch (RequirementsWereNotMetException reqEx)
            {
                Utility.LogRequirementsWereNotMetException(reqEx);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught in RequireSslTask: " + ex);
                mErrors.AppendLine(ex.Message);
                mErrors.AppendLine("Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
        }

        /// <summary>
        /// Leaves the task a no-op: with RunTask false, Process skips the script and only clears
        /// and reconfigures error detail.
        /// </summary>
        public void Reset()
        {
            Name = "Verify 'Require SSL' Setting in IIS";
            RunTask = false;
            RequireSsl = false;
        }

        /// <summary>
        /// cfg must not be null, since RequireSsl is read from it directly. The log line uses
        /// ToString, which reports both flags after they are set.
        /// </summary>
        public void Configure(SslConfigurationData cfg)
        {
            Name = "Configure 'Require SSL' Setting in IIS";
            RunTask = true;
            RequireSsl = cfg.RequireSsl;

            Logger.Log(Level.Info, "Configure {0}:", ToString());
        }

        #endregion

        #region Object Oveerides

        public override string ToString()
        {
            var s = new StringBuilder();
            s.Append("Require SSL Task: ");
            s.AppendLine(string.Format("RunTask [{0}] ", RunTask));
            s.AppendLine(string.Format("RequireSsl [{0}] ", RequireSsl));
            return s.ToString();
        }

        #endregion
    }


}
