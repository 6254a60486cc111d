using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.TaskManagement;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using jaltaRen.BAL.Settings;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Utils;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Helpers
{
    /// <summary>
    /// Runs an external program described by Parameters, and collects its messages for the user
    /// into ErrorDetails instead of throwing.
    /// </summary>
    public class CommandLineTask : ICommandLineTask
    {
        #region Errors
        // This will be the errors outputted to the end user that allows them to know what steps to take to fix their issues.
        internal readonly StringBuilder mErrors = new StringBuilder();

        #endregion Errors

        public List<TaskParameter> Parameters { get; set; }

        public bool HasErrors
        {
            get;
            set;
        }

        public IErrorDetail ErrorDetails
        {
            get;
            set;
        }

        public string Name { get; set; }

        #region Constructor

        /// <summary>
        /// Constructor for a command line task object.
        /// </summary>
        public CommandLineTask()
        {

        }

        #endregion Constructor

        #region Public Properties

        public string Filename { get; set; }

        public string Arguments { get; set; }

        public string WorkingDirectory { get; set; }

        public bool WaitForExit { get; set; }

        public int Timeout { get; set; }

        public int ExitCode { get; set; }

        [XmlIgnore]
        public bool ForceRun { get; set; }

        #endregion Public Properties

        /// <summary>
        /// Never throws to the caller: every failure is logged, added to mErrors, and reported
        /// through ErrorDetails in the finally block.
        /// </summary>
        public void Process()
        {
            // Clears the state from any earlier run, so HasErrors reflects only this run.
            // ErrorDetails itself is not reset.
            ClearErrorDetail();

            Logger.Log(Level.Debug, "Running commandline application");
            try
            {
                // Initialize overwrites Filename, Arguments, WorkingDirectory and Timeout from
                // Parameters, so values set on those properties beforehand are lost.
                Initialize();

                // Start a process and set the UseShellExecute argument to false
                var si = new ProcessStartInfo
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardOutput = WaitForExit,
                    RedirectStandardError = WaitForExit,
                    FileName = Path.Combine(WorkingDirectory, Filename),
                    Arguments = Arguments,
                    WorkingDirectory = WorkingDirectory
                };
                // The arguments are written to the debug log as given, after expansion.
                Logger.Log(Level.Debug, "Launching {0} {1} in {2}", si.FileName, si.Arguments, si.WorkingDirectory);

                // Get the cmd.exe output using a StringBuilder. For the data received event, we need to run the null check 
                // inside the event because the event is setup to run every time the object to write to the console. If there
                // is no more data because say the process exited, then it will cause exceptions to throw.
                var output = new StringBuilder();
                var error = new StringBuilder();
                using (var process = new Process())
                {
                    process.StartInfo = si;
                    // A null Data value marks the end of the stream, so it is skipped instead of
                    // appended.
                    process.OutputDataReceived += (sender, e) =>
                    {
                        if (e.Data != null)
                        {
                            output.AppendLine(e.Data);
                        }
                    };
                    process.ErrorDataReceived += (sender, e) =>
                        {
                            if (e.Data != null)
                            {
                                error.AppendLine(e.Data);
                            }
                        };

                    //Let's start our process
                    process.Start();
                    // A fixed two-second pause follows every start, even when WaitForExit is
                    // false, so each run takes at least that long.
                    Thread.Sleep(2000);//Let's sleep for the time in milliseconds

                    // We will only wait for the process to exit if we are required to do so
                    if (WaitForExit)
                    {
                        // Asynchronous reads are started only when the streams were redirected,
                        // which happens only when WaitForExit is true; otherwise nothing is
                        // captured.
                        process.BeginOutputReadLine();
                        process.BeginErrorReadLine();

                        // A Timeout of -1 means wait with no limit. Initialize sets -1 unless a
                        // timeout parameter is given, and "default" maps to 900000 ms, which is 15
                        // minutes.
                        if (Timeout != -1)
                        {
                            // WaitForExit returns a value indicating whether the associated process exited (true means that it 
                            // exited normally before the specified timeout elapsed; otherwise, false.)
                            process.WaitForExit(Timeout);
                            if (!process.HasExited)
                            {
                                // The process is stopped before this throws; the catch below
                                // only records the message.
                                try
                                {
                                    process.Kill();
                                }
                                catch (InvalidOperationException)
                                {
                                    // The process exited before it could be stopped.
                                }
                                throw new TimeoutException("The operation has exceeded the timeout without completion.");
                            }
                            process.WaitForExit(); // lets the asynchronous readers finish
                        }
                        else
                        {
                            process.WaitForExit(); //no timeout given so wait indefinitely
                        }

                        // ExitCode is updated only when waiting; without waiting it keeps its
                        // earlier value.
                        ExitCode = process.ExitCode;
                    }
                }

                // if we have outputted some things, let's write them to our log file
                if (output.Length > 0)
                {
                    Logger.Log(Level.Info, "The following is the output for the process: {0}", output);
                }

                // if we have gotten some warning and/or errors, let's put this on our log file
                if (error.Length > 0)
                {
                    // Any output on stderr counts as a failure, even when the exit code is zero.
                    Logger.Log(Level.Error, "The following errors have occured: {0}", error);
                    mErrors.AppendLine(string.Format(
                        @"An error occurred while attempting to execute command line application. Please click Retry, and if the problem persists check the log for more details."));
                }
            }
            catch (TimeoutException timeOut)
            {
                Logger.Log(Level.Error, "The operation has exceeded the timeout without completion.");
                mErrors.AppendLine("The operation has exceeded the timeout without completion. Please check your firewall settings, click Retry, and if the problem persists check the log for more details.");
            }
            catch (Exception except)
            {
                // Log an exception if here somewhere.    
                Logger.Log(Level.Error, "Exception caught while running commandline application: " + except);
                mErrors.AppendLine("Error encountered while attempting to execute command line application. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
        }

        #region Error Handling

        protected void ClearErrorDetail()
        {
            HasErrors = false;
            mErrors.Clear();
        }

        /// <summary>
        /// Severity defaults to Error. The optional "errorseverity" parameter, matched without
        /// regard to case, can change it.
        /// </summary>
        protected void ConfigureErrorDetail()
        {
            var severity = ErrorSeverity.Error; // by default process all errors as errors regardless of whether internally it's warning or error

            if(Parameters != null)
            {
                TaskParameter errorSeverity = Parameters.FirstOrDefault(param => param.Key.Equals("errorseverity", StringComparison.InvariantCultureIgnoreCase));
                if(errorSeverity != null)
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
            // The log path is worked out before the error check, so file-system lookups happen on
            // every run, including successful ones.
            logFilePathOrLogFileName = logFilePathOrLogFileName == null ? GetPathToLatestLogFile() : GetPathToLatestLogFile(logFilePathOrLogFileName);
            // ErrorDetails is replaced only when there are errors; a successful run keeps the
            // previous ErrorDetails.
            if(mErrors.Length > 0)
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

        internal static string GetPathToLatestLogFile()
        {
            // The default log name is the executing assembly's file name without its extension,
            // plus ".log".
            return GetPathToLatestLogFile(Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location));
        }

        void Initialize()
        {
            // Everything is reset first, so a parameter missing this run cannot carry over from
            // the last one. WaitForExit is not reset and keeps its earlier value.
            Filename = null;
            Arguments = null;
            WorkingDirectory = null;
            Timeout = -1;
            // Throws if Parameters is null. Keys are matched without case, and if a key repeats,
            // the last one wins.
            foreach(var parameter in Parameters)
            {
                var value = Utility.ExpandEnvironmentAndSpecialFolders(parameter.Value);
                switch(parameter.Key.ToLower())
                {
                    case "filename":
                        Filename = value;
                        break;
                    case "arguments":
                        Arguments = value;
                        break;
                    case "workingdirectory":
                        WorkingDirectory = value;
                        break;
                    case "waitforexit":
                        // This uses the raw value, not the expanded one, unlike the other keys.
                        WaitForExit = Convert.ToBoolean(parameter.Value);
                        break;
                    case "timeout":
                        Timeout =
                            value.Equals("default",
                                StringComparison.CurrentCultureIgnoreCase)
                                ? 900000
                                : Convert.ToInt32(value);
                        break;
                }
            }
            // Guaranteeing arguments won't be null so that when adding Process.StartInfo.Arguments even if we don't have 
            // anything for this variable
            Arguments = Arguments ?? string.Empty;
            // Let's make sure that if we are not provided with a working directory, we set it to be the windows system 
            // directory
            if (string.IsNullOrEmpty(WorkingDirectory))
            {
                // I'm assuming that if the filename contains no slash, then the command line tool being referenced 
                // is a file contained with the widows system directory
                if (!Filename.Contains(@"\"))
                {
                    // A bare program name is taken to live in the system directory. A null
                    // Filename throws at the Contains call.
                    WorkingDirectory = Environment.GetFolderPath(Environment.SpecialFolder.System);
                }
                else
                {
                    // A path is split into a directory, which always ends with a backslash, and a
                    // file name, so that the Path.Combine in Process rebuilds the full path.
                    WorkingDirectory = Filename.Substring(0, Filename.LastIndexOf(@"\"));
                    WorkingDirectory = WorkingDirectory.EndsWith(@"\") ? WorkingDirectory : WorkingDirectory + @"\";
                    Filename = Filename.Substring(Filename.LastIndexOf(@"\") + 1);
                }
            }

            WorkingDirectory = Utility.ExpandEnvironmentAndSpecialFolders(WorkingDirectory);
            if (WorkingDirectory.ToLower().Contains("%chocolateyinstall%"))
            {
                // Lowercasing here changes the case of the whole path, not just the placeholder.
                WorkingDirectory = WorkingDirectory.ToLower().Replace("%chocolateyinstall%", @"c:\programdata\chocolatey");
            }

            Filename = Utility.ExpandEnvironmentAndSpecialFolders(Filename);
        }
        #endregion

        #region Support Functions

        /// <summary>
        /// A rooted path is returned unchecked. For a bare name, it picks whichever of the
        /// logs-directory copy and the assembly-directory copy was written most recently. It
        /// returns null when neither copy exists or the lookup fails.
        /// </summary>
        public static string GetPathToLatestLogFile(string logFilePathOrLogFileName)
        {
            try
            {
                FileInfo logsDirInfo;
                FileInfo thisAssemblyDirInfo;
                if (Path.IsPathRooted(logFilePathOrLogFileName))
                {
                    return logFilePathOrLogFileName;
                }
                else
                {
                    logsDirInfo = new FileInfo(Path.Combine(SettingsCommonWrapper.LogsDir, logFilePathOrLogFileName.AppendIfDoesNotEndWith(".log")));
                    thisAssemblyDirInfo = new FileInfo(Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName, logFilePathOrLogFileName.AppendIfDoesNotEndWith(".log")));
                }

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
            catch(Exception e)
            {
                // Logs under the PowershellTask token even though this code is in CommandLineTask.
                Logger.Log(Level.Error, new Token(typeof(PowershellTask)), "Error occurred while attempting to get the latest log file. Exception: {0}", e);
            }

            return null;
        }
        #endregion

        #region classes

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

            public override string ToString()
            {
                return string.Format("{0}: {1}", TaskName, Message);
            }
        }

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
