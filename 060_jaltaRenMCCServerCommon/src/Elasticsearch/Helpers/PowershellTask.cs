/*
 * Runs a PowerShell script described by key/value task parameters and turns any failure into a
 * user-facing error record. Process resets the error state, Initialize reads the "script",
 * "workingdirectory" and "async" parameters and sets the process-scope execution policy, and
 * ExecutePowerShellCommand runs the script either synchronously, collecting text into
 * NonAsyncOutput, or asynchronously, streaming each output object through PowershellOutputEvent.
 * Every stage appends user-facing text to mErrors. ConfigureErrorDetail, always run last, converts
 * that text into HasErrors and ErrorDetails, with a link to the newest log file. The PowerShell
 * instance is held in a per-thread static field.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Management.Automation;
using jaltaRen.BAL.Settings;
using System.Reflection;
using System.Text;
using System.Threading;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Helpers
{	
    public class PowershellTask
	{
        #region public members

        /// <summary>
        /// Rebuilt as a new list on every synchronous command, including the execution-policy
        /// command, so after Process it holds only the script's results; the asynchronous path
        /// leaves it untouched.
        /// </summary>
        public List<string> NonAsyncOutput { get; set; }
        /// <summary>
        /// Set to true only by ConfigureErrorDetail when mErrors has text, and reset to false at
        /// the start of each Process.
        /// </summary>
        public bool HasErrors
        {
            get;
            set;
        }

        public List<TaskParameter> Parameters { get; set; }

        /// <summary>
        /// Replaced only when errors exist; ClearErrorDetail does not reset it, so a record from an
        /// earlier failed run stays after a later clean run.
        /// </summary>
        public IErrorDetail ErrorDetails
        {
            get;
            set;
        }

        public string Name { get; set; }

        /// <summary>
        /// Warning is 0 and Error is 1. This nested enum, not any outside one, is the type that
        /// ConvertToEnum targets in ConfigureErrorDetail.
        /// </summary>
        public enum ErrorSeverity
        {
            Warning = 0,
            Error = 1
        }

        #endregion public members

        #region Private Variables

        // Define variable to hold the main PowerShell object
        [ThreadStatic]
        protected static PowerShell powerShell;

        #endregion Private Variables

        #region Events

        /// <summary>
        /// Fires when powershell sends output.
        /// </summary>
        public event EventHandler<PowershellOutputEventArgs> PowershellOutputEvent;

        #endregion Events

        #region Errors
		// This will be the errors outputted to the end user that allows them to know what steps to take to fix their issues.
        internal readonly StringBuilder mErrors = new StringBuilder();
		#endregion Errors

        #region Logging Variables

        // We want our powershell token 
        public readonly Token mToken = new Token(typeof(PowershellTask));

        #endregion

        #region Constructor

		/// <summary>
		/// Constructor for a powershell task object.
		/// </summary>
        public PowershellTask()
		{
		}
		#endregion

        /// <summary>
        /// Any error in Initialize is recorded and the script is then not run.
        /// </summary>
        public void Process()
		{
		    // Clearing first keeps messages from a previous Process call out of this run's
		    // ErrorDetails.
		    ClearErrorDetail();
            try
            {
                Initialize();
                // False when Initialize caught an exception, for example when Parameters is null,
                // so the script is skipped and only the recorded error remains.
                if (initialized)
                {
                    ExecutePowerShellCommand(script);
                }
            }
            catch(Exception except)
            {
                Logger.Log(Level.Error, mToken, "Exception caught while attempting to run PowershellTask: {0}", except);
                mErrors.AppendLine("Exception caught while attempting to run PowershellTask. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                // Runs even after an exception, so HasErrors and ErrorDetails always reflect what
                // this run appended to mErrors.
                ConfigureErrorDetail();
            }
		}
        #region Error Handling

        protected void ClearErrorDetail()
        {
            HasErrors = false;
            mErrors.Clear();
        }

        protected void ConfigureErrorDetail()
        {
            var severity = ErrorSeverity.Error; // by default process all errors as errors regardless of whether internally it's warning or error

            if (Parameters != null)
            {
                // The key is matched case-insensitively, so "ErrorSeverity" and "errorseverity"
                // both count. Only the first match is used.
                TaskParameter errorSeverity = Parameters.FirstOrDefault(param => param.Key.Equals("errorseverity", StringComparison.InvariantCultureIgnoreCase));
                if (errorSeverity != null)
                {
                    severity = Utility.ConvertToEnum<ErrorSeverity>(errorSeverity.Value, true);
                }
            }
            ConfigureErrorDetail(severity);
        }

        /// <remarks>
        /// Incoming as string (and not ISettings) to support nunit testing
        /// </remarks>
        protected void ConfigureErrorDetail(ErrorSeverity severity, string logFilePathOrLogFileName = null)
        {
            // The log path is resolved on every call, even when there are no errors to attach it
            // to.
            logFilePathOrLogFileName = logFilePathOrLogFileName == null ? GetPathToLatestLogFile() : GetPathToLatestLogFile(logFilePathOrLogFileName);
            if (mErrors.Length > 0)
            {
                HasErrors = true;
                ErrorDetails = new ErrorDetail()
                {
                    ErrorSeverity = severity,
                    Message = mErrors.ToString(),
                    TaskName = Name,
                    Link = logFilePathOrLogFileName
                };
            }
        }

        /// <summary>
        /// Derives the log name from the executing assembly's file name. For example, an assembly
        /// at C:\app\Tasks.dll gives "Tasks", which the overload looks for as Tasks.log.
        /// </summary>
        internal static string GetPathToLatestLogFile()
        {
            return GetPathToLatestLogFile(Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location));
        }

        public static string GetPathToLatestLogFile(string logFilePathOrLogFileName)
        {
            try
            {
                FileInfo logsDirInfo;
                FileInfo thisAssemblyDirInfo;
                // A rooted path is returned as given, without checking that the file exists.
                if (Path.IsPathRooted(logFilePathOrLogFileName))
                {
                    return logFilePathOrLogFileName;
                }
                else
                {
                    logsDirInfo = new FileInfo(Path.Combine(SettingsCommonWrapper.LogsDir, logFilePathOrLogFileName.AppendIfDoesNotEndWith(".log")));
                    thisAssemblyDirInfo = new FileInfo(Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName, logFilePathOrLogFileName.AppendIfDoesNotEndWith(".log")));
                }

                // When both candidate files exist, the more recently written one wins. On equal
                // write times the assembly-directory file is chosen, because the comparison is
                // strict.
                if (logsDirInfo.Exists && thisAssemblyDirInfo.Exists)
                {
                    return logsDirInfo.LastWriteTime > thisAssemblyDirInfo.LastWriteTime ?
                            logsDirInfo.FullName : thisAssemblyDirInfo.FullName;
                }
                else if (logsDirInfo.Exists)
                {
                    return logsDirInfo.FullName;
                }
                else if (thisAssemblyDirInfo.Exists)
                {
                    return thisAssemblyDirInfo.FullName;
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, new Token(typeof(PowershellTask)), "Error occurred while attempting to get the latest log file. Exception: {0}", e);
            }

            // Reached when neither candidate exists or when an exception was logged, so
            // ErrorDetails.Link can be null.
            return null;
        }
        #endregion

        private void setExecutionPolicy()
		{
			// Run through ExecutePowerShellCommand, so it uses the same working directory and
			// async setting as the script. Its true/false result is not checked by the caller.
			ExecutePowerShellCommand("Set-ExecutionPolicy -Scope Process Unrestricted");
		}

		protected bool ExecutePowerShellCommand(string psCommand)
		{
            Logger.Log(Level.Debug, mToken, string.Format("Executing powershell script {0}",
                                                                                psCommand ));
			try
			{
                // A fresh runspace is used for each call; the process-scope execution policy
                // still applies to the script's run.
                using(powerShell = PowerShell.Create())
				{
					if(string.IsNullOrEmpty(workingDirectory) == false)
					{
						// The directory goes inside single quotes with embedded quotes doubled,
						// so it is taken literally.
						powerShell.AddScript(string.Format("set-location '{0}';", workingDirectory.Replace("'", "''")));
					}
					// Added after the set-location script, so both run in the same invocation and
					// the command starts in the chosen directory.
					powerShell.AddScript(psCommand);

					// only asynchronously execute PowerShell command
                    if(async)
                    {
                        Logger.Log(Level.Debug, mToken, "Executing powershell script async");

                        var output = new PSDataCollection<PSObject>();
                        // OutputOnDataAdded is attached before BeginInvoke so no output object can
                        // be added before a handler is listening.
                        output.DataAdded += OutputOnDataAdded;
                        // Polls every 500 ms until a terminal state is reached, with no time
                        // limit, then ends the invocation and checks the error stream.
                        IAsyncResult asyncResult = powerShell.BeginInvoke<PSObject, PSObject>(null, output);
                        while(powerShell.InvocationStateInfo.State != PSInvocationState.Completed
                              && powerShell.InvocationStateInfo.State != PSInvocationState.Failed
                              && powerShell.InvocationStateInfo.State != PSInvocationState.Stopped)
                        {
                            Thread.Sleep(500);
                        }
                        powerShell.EndInvoke(asyncResult);

                        // Both paths treat any record in the error stream as failure.
                        // LogPowerShellErrors may filter every record out, in which case this
                        // returns false without adding to mErrors.
                        if(powerShell.Streams.Error.Count > 0)
                        {
                            Logger.Log(Level.Warn, mToken, string.Format("Warning executing {0}", psCommand));
                            LogPowerShellErrors(powerShell);
                            return false;
                        }
                    }
                    else // synchronously execute PowerShell command
                    {
                        Logger.Log(Level.Debug, mToken, "Executing powershell script synchronously");

                        // Cleared before Invoke, so on an error return the list is empty rather
                        // than holding the previous command's output.
                        NonAsyncOutput = new List<string>();
                        System.Collections.ObjectModel.Collection<PSObject> resultString = powerShell.Invoke();

                        // We had something in the error streams, we had some critical problems. Let's print this out to the log file.
                        if(powerShell.Streams.Error.Count > 0)
                        {
                            Logger.Log(Level.Warn, mToken, string.Format("Warning executing {0}", psCommand));
                            LogPowerShellErrors(powerShell);
                            //We should return to prevent the 'success' message below or someone decides to change the logic
                            return false;
                        }
                        else // enumerate the output and put them into our list
                        {
                            foreach(PSObject results in resultString)
                            {
                                foreach(PSPropertyInfo r in results.Properties)
                                {
                                }
                                // Each result is stored as its ToString text, one entry per object
                                // the script returned.
                                NonAsyncOutput.Add(results.ToString());
                            }
                        }
                    }
                    Logger.Log(Level.Debug, mToken, "Completed");
				}
			}
			catch(Exception e)
			{
				Logger.Log(Level.Error, mToken, string.Format("ExecutePowerShellCommand: {0}. Error: [{1}].", psCommand, e));
                mErrors.AppendLine("Exception caught while attempting to run PowershellTask. Please click Retry, and if the problem persists check the log for more details.");
                return false;
			}

            // Reached only when no error records were found and no exception was thrown.
            Logger.Log(Level.Debug, mToken, string.Format("Successfully executed script"));
            return true;
		}


        /// <summary>
		/// Invoked when the powershell object sends output.
		/// </summary>
        private void OutputOnDataAdded(object sender, System.Management.Automation.DataAddedEventArgs dataAddedEventArgs)
        {
            // ReadAll drains the collection, so each object is reported once even though DataAdded
            // fires for every addition. Subscribers to PowershellOutputEvent take the place of the
            // debug log.
            foreach (PSObject output in ((PSDataCollection<PSObject>)sender).ReadAll())
            {
                if (PowershellOutputEvent != null)
                {
                    PowershellOutputEvent.Invoke(this, new PowershellOutputEventArgs() { Output = output.ToString() });
                }
                else
                {
                    Logger.Log(Level.Debug, mToken, output.ToString());
                }
            }
        }

        /// <summary>
        /// Logs powershell errors to our log file.
        /// </summary>
        /// <param name="lPowerShell">The powershell object.</param>
        private void LogPowerShellErrors(PowerShell lPowerShell)
        {
            if (lPowerShell.Streams.Error.Count > 0)
            {
                foreach (ErrorRecord psErrorRecord in lPowerShell.Streams.Error)
                {
                    psErrorRecord.Exception.GetType().ToString();
                    // some things that I will never ever fix some errors so that I don't eat my log file.
                    if (psErrorRecord.Exception.GetType() != typeof(System.Collections.Generic.KeyNotFoundException) && psErrorRecord.Exception.GetType() != typeof(System.ArgumentException))
                    {
                        // Type checks use exact equality, so subclasses such as
                        // ArgumentNullException are still logged. Only a FileNotFoundException
                        // that mentions Interop.NetFwTypeLib is dropped.
                        if (!(psErrorRecord.Exception.GetType() == typeof(FileNotFoundException) && psErrorRecord.Exception.ToString().Contains("Interop.NetFwTypeLib")))
                        {
                            Logger.Log(Level.Error, mToken, string.Format("PowerShell object error: [{0}]", psErrorRecord.Exception.ToString()));
                            mErrors.AppendLine(string.Format("PowerShell object error occured while attempting to execute the script: {0}", psErrorRecord.Exception.Message));
                        }
                    }

                    // This extra hint is logged for an UnauthorizedAccessException in addition to
                    // the error itself; it does not replace that logging.
                    if (psErrorRecord.Exception.GetType() == typeof(UnauthorizedAccessException))
                    {
                        Logger.Log(Level.Error, mToken, string.Format(
                            "The above error is displayed because the current user is not a member of the Domain Administrators group. To stop the error from appearing, add the user [{0}] to the Domain Administrators group.", Environment.UserName));
                    }
                }
                // once we finish working with an object that contains errors and warnings, it's good programming practice to clear this object up. This is also a good practice 
                // on any other object that contains events.
                lPowerShell.Streams.Error.Clear();
            }
        }
        #region Private Functions

        #region Private Properties

        private bool async;
        private string script;
        private string workingDirectory;
        private bool initialized;

        #endregion Private Properties

        #region Functions


        void Initialize()
        {
            // The fields script, workingDirectory and async are not reset here, so a key missing
            // from Parameters keeps the value from an earlier Process call.
            initialized = false;
            try
            {
                foreach(var parameter in Parameters)
                {
                    // Keys are compared case-sensitively here, unlike "errorseverity", so "Script"
                    // would be ignored.
                    if(parameter.Key.Equals("script"))
                    {
                        script = Utility.ExpandEnvironmentAndSpecialFolders(parameter.Value);
                    }
                    if(parameter.Key.Equals("workingdirectory"))
                    {
                        // Unlike the script, the working directory is not expanded for environment
                        // variables or special folders.
                        workingDirectory = parameter.Value;
                    }
                    if(parameter.Key.Equals("async"))
                    {
                        async = Convert.ToBoolean(parameter.Value);
                    }
                }
                // Set before setExecutionPolicy. That call catches its own exceptions, so a
                // failure there is recorded in mErrors but the script still runs.
                initialized = true;
                setExecutionPolicy();
            }
            catch(Exception except)
            {
                Logger.Log(Level.Error, mToken, "Exception caught while initializing Powershell task: {0}", except);
                mErrors.AppendLine("Exception caught while attempting to run PowershellTask. Please click Retry, and if the problem persists check the log for more details.");
            }
        }

        #endregion

        #endregion

        #region classes

        /// <summary>
        /// Carries the error data that ConfigureErrorDetail builds for one Process run.
        /// </summary>
        public class ErrorDetail : IErrorDetail
        {
            public string Message { get; set; }
            public ErrorSeverity ErrorSeverity
            {
                get;
                set;
            }
            public string TaskName { get; set; }

            public string Link { get; set; }

            /// <summary>
            /// Formats the record as "TaskName: Message". For example, with Name "Deploy" and
            /// Message "Failed", the result is "Deploy: Failed".
            /// </summary>
            public override string ToString()
            {
                return String.Format("{0}: {1}", TaskName, Message);
            }
        }

        /// <summary>
        /// Nested in PowershellTask, so it is a different type from the IErrorDetail nested in
        /// CommandLineTask.
        /// </summary>
        public interface IErrorDetail
        {
            string Message { get; set; }
            ErrorSeverity ErrorSeverity { get; set; }
            string TaskName { get; set; }
            string Link { get; set; }
            string ToString();
        }
        #endregion classes
    }
}
