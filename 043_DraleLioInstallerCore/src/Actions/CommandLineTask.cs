/*
 * Launches an external program from task parameters, optionally waits for it with a timeout, and
 * records stderr output, timeouts and exceptions as error details instead of throwing. Process
 * first applies the uninstall and client-credential skip rules, then checks requirements, then
 * calls Initialize. Initialize turns the parameter list into Filename, Arguments,
 * WorkingDirectory, WaitForExit and Timeout, and derives a working directory from the file path
 * when none is given. WaitForExit controls both stream redirection and waiting, so output capture,
 * the timeout and ExitCode all apply only when it is true.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using DraleLio.Installer.Core.Data;

using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Exceptions;
using DraleLio.Installer.Core.Utilities.SystemCheck;

namespace DraleLio.Installer.Core.Actions
{
    public class CommandLineTask : BaseActionTask, ICommandLineTask
    {
        
        public string Filename { get; set; }

        public string Arguments { get; set; }

        public string WorkingDirectory { get; set; }

        public bool WaitForExit { get; set;} 

        /// <summary>
        /// Milliseconds passed to Process.WaitForExit; -1 means no limit, and Initialize resets it
        /// to -1 before reading parameters.
        /// </summary>
        public int Timeout { get; set; } 

        /// <summary>
        /// Set only after a waited run finishes; on other paths it keeps its previous value.
        /// </summary>
        public int ExitCode { get; set; }

        /// <summary>
        /// Lets the task run in uninstall mode; XmlIgnore keeps it out of XML serialization, so it
        /// can only be set in code.
        /// </summary>
        [XmlIgnore]
        public bool ForceRun { get; set;}

        private readonly IOperatingSystemUtility mOperatingSystemUtility;

        private readonly ILicenseUtility mLicenseUtility; 

        public CommandLineTask(IOperatingSystemUtility operatingSystemUtility, ILicenseUtility licenseUtility )
        {
            mLicenseUtility = licenseUtility;
            mOperatingSystemUtility = operatingSystemUtility;
        }

        public CommandLineTask()
            : this(new OperatingSystemUtility(), new LicenseUtility())
        {
        }

        #region IBaseActionTask Members

        public override void Process()
        {
            ClearErrorDetail();

            if (GlobalData.ConfigurationData.UninstallMode && !ForceRun)
            {
                return;
            }
            // When client credential data exists, its ForceRun flag must be true for the program
            // to run; with no such data the task runs.
            ClientCredsData clientData = GlobalData.ConfigurationData.GetDataForType<ClientCredsData>();
            if (clientData != null && !clientData.ForceRun)
            {
                Logger.Log(Level.Information, $"Skipping CommandLineTask as ForceRun: {clientData.ForceRun}");
                return;
            }
            Logger.Log(Level.Information, $"Running commandline application");
            

            try
            {
                // Requirements are checked before parameters are read, so a
                // RequirementsWereNotMetException stops the run before anything is launched.
                CheckRequirementsAndThrow(mOperatingSystemUtility, mLicenseUtility);
                Initialize();
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardOutput = WaitForExit,
                    RedirectStandardError = WaitForExit,
                    FileName = Path.Combine(WorkingDirectory, Filename),
                    Arguments = Arguments,
                    WorkingDirectory = WorkingDirectory
                };

                Logger.Log(Level.Information, "Launching {0} {1} in {2}", startInfo.FileName, startInfo.Arguments, startInfo.WorkingDirectory);
                var output = new StringBuilder();
                var error = new StringBuilder();

                using (Process process = new Process())
                {
                    process.StartInfo = startInfo;
                    // The handlers skip the null Data that marks end of stream and collect lines
                    // for logging after the process has been disposed.
                    process.OutputDataReceived += (sender, e) => { if (e.Data != null) output.AppendLine(e.Data); };
                    process.ErrorDataReceived += (sender, e) => { if (e.Data != null) error.AppendLine(e.Data); };                    

                    process.Start();
                    // This two-second pause runs on every launch, waited or not, and adds directly
                    // to the task's run time.
                    System.Threading.Thread.Sleep(2000);
                    
                    if (WaitForExit)
                    {
                        process.BeginOutputReadLine();
                        process.BeginErrorReadLine();

                        // A Timeout of -1 means wait with no limit. On timeout the process is
                        // killed before throwing.
                        if (Timeout != -1)
                        {
                            // WaitForExit(int) returns after Timeout milliseconds even if the
                            // process is still running, so HasExited decides whether it timed out;
                            // for example, Timeout 30000 allows thirty seconds.
                            process.WaitForExit(Timeout);
                            if (!process.HasExited)
                            {
                                try
                                {
                                    process.Kill();
                                }
                                catch (InvalidOperationException)
                                {
                                    // The process exited before it could be killed.
                                }
                                // Thrown after the kill attempt and caught below, so ExitCode is
                                // not updated on a timeout.
                                throw new TimeoutException("The operation has exceeded the timeout without completion.");
                            }
                        }
                        else
                        {
                            process.WaitForExit();
                        }

                        ExitCode = process.ExitCode;
                    }
                }

               

         

                if (output.Length > 0)
                {
                    Logger.Log(Level.Debug, "The following is the output for the process: {0}", output);
                }

                // Any text on stderr counts as a failure regardless of the exit code, which is
                // only stored and not checked here.
                if (error.Length > 0)
                {
                    Logger.Log(Level.Error, "The following errors have occured: {0}", error);
                    mErrors.AppendLine(string.Format("An error occurred while attempting to execute command line application. Please click Retry, and if the problem persists check the log for more details."));
                }

            }
            catch (TimeoutException)
            {
                Logger.Log(Level.Error, "The operation has exceeded the timeout without completion.");
                mErrors.AppendLine("The operation has exceeded the timeout without completion. Please check your firewall settings, click Retry, and if the problem persists check the log for more details.");
            }
            catch (RequirementsWereNotMetException reqException)
            {
                // This catch adds nothing to mErrors itself; the requirement failure is only
                // passed to the logging helper.
                Utilities.Utility.LogRequirementsWereNotMetException(reqException);
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "Exception caught while running commandline application: " + exception);
                mErrors.AppendLine("Error encountered while attempting to execute command line application. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
        }

        /// <summary>
        /// Rebuilds the launch settings from Parameters on every run. Filename, Arguments,
        /// WorkingDirectory and Timeout are reset first, but WaitForExit keeps its previous value
        /// when no waitforexit parameter is present. Keys match case-insensitively and unknown keys
        /// are ignored.
        /// </summary>
        private void Initialize()
        {
            Filename = null;
            Arguments = null;
            WorkingDirectory = null;
            Timeout = -1;
            foreach (TaskParameter param in Parameters)
            {
                // Every value is expanded before use except waitforexit, which is parsed from the
                // raw value.
                var stringValue = Utilities.Utility.ExpandEnvironmentAndSpecialFolders(param.Value);
                switch (param.Key.ToLower())
                {
                    case "filename":
                        Filename = stringValue;
                        break;
                    case "arguments":
                        Arguments = stringValue;
                        break;
                    case "workingdirectory":
                        WorkingDirectory = stringValue;
                        break;
                    case "waitforexit":
                        WaitForExit = Convert.ToBoolean(param.Value);
                        break;
                    case "timeout":
                        // The word default, in any letter case, selects the
                        // CommandlineTimeoutInMilliseconds setting; any other value must parse as
                        // an integer, or Convert throws and the run ends as a general error in
                        // Process.
                        Timeout = (stringValue.Equals("default", StringComparison.CurrentCultureIgnoreCase) ? DraleLio.Installer.Core.Properties.Settings.Default.CommandlineTimeoutInMilliseconds : Convert.ToInt32(stringValue));
                        break;
                    default:
                        break;
                }
            }

            Arguments = Arguments ?? string.Empty;

            //If no working directory then pull it off the filename destination
            if (string.IsNullOrEmpty(WorkingDirectory))
            {
                // A null Filename throws here, which also ends as a general error in Process; a
                // bare name such as cmd.exe runs from the system folder.
                if (!Filename.Contains(@"\"))
                {
                    // If filename doesn't have a directory in it, because that just
                    //  limits where this command can work from.
                    WorkingDirectory = Environment.GetFolderPath(Environment.SpecialFolder.System);
                }
                else
                {
                    // Splits at the last backslash: C:\Tools\app.exe gives WorkingDirectory
                    // C:\Tools\ and Filename app.exe; the trailing backslash is re-added because
                    // Substring drops it.
                    WorkingDirectory = Filename.Substring(0, Filename.LastIndexOf(@"\"));
                    WorkingDirectory = WorkingDirectory.EndsWith(@"\") ? WorkingDirectory : WorkingDirectory + @"\";
                    Filename = Filename.Substring(Filename.LastIndexOf(@"\") + 1);
                }
            }
            WorkingDirectory = Utilities.Utility.ExpandEnvironmentAndSpecialFolders(WorkingDirectory);
            // If this token is still present after expansion it is replaced with a fixed path, and
            // the whole directory string comes out lower-cased.
            if (WorkingDirectory.ToLower().Contains("%chocolateyinstall%"))
            {
                WorkingDirectory = WorkingDirectory.ToLower().Replace("%chocolateyinstall%", @"c:\programdata\chocolatey");
            }
            // Filename is expanded a second time here, after any split above.
            Filename = Utilities.Utility.ExpandEnvironmentAndSpecialFolders(Filename);
        }

        #endregion
    }
}
