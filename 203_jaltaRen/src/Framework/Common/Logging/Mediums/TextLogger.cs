using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging.Core;
using jaltaRen.Framework.Common.Properties;
using jaltaRen.Framework.Common.Reflection;
using System.Text.RegularExpressions;

namespace jaltaRen.Framework.Common.Logging.Mediums
{
    /// <summary>
    /// Writes events to one log file, rolling it to a timestamped copy when it reaches MaxFileSize
    /// and keeping at most MaxNumFiles matching files. When a write fails, it moves to a numbered
    /// failover file beside the original. All public logging goes through LogEvent, which locks on
    /// this instance.
    /// </summary>
    public class TextLogger : ILoggerMedium, IDisposable
    {
        // variables
        private const string mEventSeparatorString = "-------------------------------------------------------";
        /// <summary>
        /// The cached FileInfo length goes stale while this writer appends, so it is refreshed only
        /// every 500 logged events, when the counter passes the limit. Until then the roll-over
        /// check uses the old size and the file can grow past MaxFileSize.
        /// </summary>
        private const int mWrittenLinesBeforeRefresh = 500; // refresh size on disk every n lines logged, so we account for other masters
        private const int mTabSize = 5;
        private const int mHeaderTabs = 15;
        private const int mMaxFailoverLogFileNumber = 10;
        private const int mMaximumLogRetries = 5;
        private StreamWriter mFileWriter;
        private FileInfo mLogFileInfo;
        private readonly int mMaxFileSize;
        private readonly int mMaxNumFiles;
        private int mLinesSinceRefresh;
        private readonly bool mDeleteOldFiles;
        private bool mUseFlatFileFormat;
        private bool mLogEventHeaderLast;
        private int mFailureCount;

        // constructors
        /// <summary>
        /// A text file logger, all logs into the desired file, no rolling.
        /// </summary>
        /// <param name="fileName">a FileInfo class representing the file you wish to create, OpenOrCreate is performed on the call to this method. You must have write access to the directory.</param>
        public TextLogger(string fileName)
            : this(fileName, 0, 2, true)
        {
        }

        /// <summary>
        /// A text file logger, logs into a file until it's maximum length is reached, then creates a new file.
        /// </summary>
        /// <param name="fileName">a FileInfo class representing the file you wish to create, OpenOrCreate is performed on the call to this method. You must have write access to the directory.</param>
        /// <param name="maxLength">an integer value used as the maximum size of the file your are logging to. Specify 0, or omit this parameter for the file to just keep on growing</param>
        public TextLogger(string fileName, int maxLength)
            : this(fileName, maxLength, 2, true)
        {
        }

        /// <summary>
        /// A text file logger, logs into a file until it's maximum length is reached, then creates a new file, until the max number of spare files is reached, at which time logs are bounced.
        /// </summary>
        /// <param name="fileName">a FileInfo class representing the file you wish to create, OpenOrCreate is performed on the call to this method. You must have write access to the directory.</param>
        /// <param name="maxLength">an integer value used as the maximum size of the file your are logging to. Specify 0, or omit this parameter for the file to just keep on growing</param>
        /// <param name="maxNumFiles">an integer value representing the maximum number of files to use. Specify 0, or omit this parameter for files to be backed up each time they reach
        ///  the maximum length specified above, but not deleted.</param>
        public TextLogger(string fileName, int maxLength, int maxNumFiles)
            : this(fileName, maxLength, maxNumFiles, true)
        {
        }

        /// <summary>
        /// A text file logger, logs into a file until it's maximum length is reached, then creates a new file.
        /// </summary>
        /// <param name="fileName">a FileInfo class representing the file you wish to create, OpenOrCreate is performed on the call to this method. You must have write access to the directory.</param>
        /// <param name="maxLength">an integer value used as the maximum size of the file your are logging to. Specify 0, or omit this parameter for the file to just keep on growing</param>
        /// <param name="maxNumFiles">an integer value representing the maximum number of files to use. Specify 0, or omit this parameter for files to be backed up each time they reach
        ///  the maximum length specified above, but not deleted.</param>
        /// <param name="deleteOldFiles">When the max logging size is reached and the max number of files is exceeded, the oldest file is deleted if this bool is set to true.</param>
        public TextLogger(string fileName, int maxLength, int maxNumFiles, bool deleteOldFiles)
        {
            // Zero is accepted for both limits and turns the feature off, so only negative values
            // are rejected.
            if (maxLength < 0)
            {
                throw new ArgumentOutOfRangeException("maxLength", maxLength, "maxLEngth should be > 0");
            }

            if (maxNumFiles < 0)
            {
                throw new ArgumentOutOfRangeException("maxNumFiles", maxNumFiles, "maxNumFiles should be > 0");
            }

            mMaxFileSize = maxLength;
            mMaxNumFiles = maxNumFiles;
            mDeleteOldFiles = deleteOldFiles;
            FileName = fileName;
            LogFileInfo = new FileInfo(fileName);

            try
            {
                // FileShare.ReadWrite lets other processes read and append to the same file while
                // this writer holds it open.
                mFileWriter = new StreamWriter(LogFileInfo.Open(FileMode.Append, FileAccess.Write, FileShare.ReadWrite));
                LogStartup();
            }
            catch (Exception e)
            {
                // If failover also fails, the writer is cleared, and every later LogToFile call
                // returns true without writing anything.
                if (!LogCriticalTextLoggerFailureAndAttemptFailover(string.Format("Failure to open file : {0}", fileName), e))
                {
                    mFileWriter = null;
                }

                TraceLog("Failed to create TextLogger file  {0}:  ", e);
            }

            //Initializes the event source program so it's there if we need it
            try
            {
                // Creating an event source needs administrative rights, so failure here is only
                // traced. LogToEventViewer then fails and traces as well.
                if (!EventLog.SourceExists("ZENVAFENErrorReporting"))
                {
                    EventLog.CreateEventSource("ZENVAFENErrorReporting", "Application");
                }
            }
            catch (Exception err)
            {
                TraceLog("Error creating event source:  {0}", err);
            }
        }

        public int MaxFileSize { get { return mMaxFileSize; } }

        public int MaxNumFiles { get { return mMaxNumFiles; } }

        public bool UseFlatFileFormat
        {
            get
            {
                return mUseFlatFileFormat;
            }
            set
            {
                mUseFlatFileFormat = value;
            }
        }

        public bool LogEventHeaderLast
        {
            get
            {
                return mLogEventHeaderLast;
            }
            set
            {
                mLogEventHeaderLast = value;
            }
        }

        /// <summary>
        /// The file name this logger was created for (LogFileInfo may move to a failover file).
        /// </summary>
        public string FileName { get; private set; }

        public FileInfo LogFileInfo
        {
            get
            {
                return mLogFileInfo;
            }
            set
            {
                mLogFileInfo = value;
            }
        }

        public bool FileOpen { get { return !(mFileWriter == null); } }

        #region Public Methods

        #region ILoggerMedium Members

        public string Name
        {
            get { return "FileLogger"; }
        }

        public Level LogLevel { get; set; }

        public bool LogEvent(Event eventToLog)
        {
            lock (this)
            {
                // A size of zero means no rolling, so the size refresh and all the file-count
                // logic are skipped.
                if (mMaxFileSize == 0)
                {
                    return LogToFile(eventToLog);
                }
                // The counter is compared before it is incremented, so a refresh happens on the
                // 502nd call after the last reset.
                if (mLinesSinceRefresh++ > mWrittenLinesBeforeRefresh)
                {
                    LogFileInfo.Refresh();
                    mLinesSinceRefresh = 0;
                }
                if (LogFileInfo.Length < mMaxFileSize)
                {
                    return LogToFile(eventToLog);
                }

                // The writer is closed before the copy and delete so the file handle does not
                // block Delete. If the delete fails, the same file is reopened and appended to.
                if (mFileWriter != null)
                {
                    mFileWriter.Close();
                    mFileWriter = null;

                    var now = DateTime.Now;

                    // "logzip.2222.log" --> "logzip.2222.20110809121333.log"
                    var altFilename = string.Format("{0}.{1}{2}{3}.{4}{5}{6}{7}", Logger.NameWithoutExtension(LogFileInfo), now.Year, now.Month.ToString("00"), now.Day.ToString("00"), now.Hour.ToString("00"), now.Minute.ToString("00"), now.Second.ToString("00"), LogFileInfo.Extension);
                    try
                    {
                        // The copy is named with second precision, and overwrite is true, so two
                        // roll-overs in the same second replace the earlier copy.
                        LogFileInfo.CopyTo(Path.Combine(LogFileInfo.DirectoryName, altFilename), true);
                        LogFileInfo.Delete();

                    }
                    catch (Exception e)
                    {
                        TraceLog("Unable to roll over log file {0} because {1}", LogFileInfo.FullName, e);
                    }
                }
                // With no file limit, rolled copies are kept forever and a fresh file is opened at
                // once.
                if (mMaxNumFiles == 0)
                {
                    mFileWriter = new StreamWriter(LogFileInfo.Open(FileMode.Append, FileAccess.Write, FileShare.ReadWrite));
                    LogStartup();
                    LogFileInfo.Refresh();
                    return LogToFile(eventToLog);
                }

                var logDir = LogFileInfo.Directory;
                // The failover suffix is removed so that the count covers files from both the
                // original name and the failover names. For example, "app.failover.3" becomes
                // "app".
                var logNoExt = Regex.Replace(Logger.NameWithoutExtension(LogFileInfo), @"\.failover\.\d*", String.Empty);

                // The pattern also matches the live file and any ".fatal" copies, so these count
                // toward MaxNumFiles.
                var logFiles = logDir.GetFiles(logNoExt + "." + "*" + LogFileInfo.Extension);

                // The reopened file is new and small after the roll-over, so the next size check
                // passes.
                if (logFiles.Length < mMaxNumFiles)
                {
                    mFileWriter = new StreamWriter(LogFileInfo.Open(FileMode.Append, FileAccess.Write, FileShare.ReadWrite));
                    LogStartup();
                    LogFileInfo.Refresh();
                    return LogToFile(eventToLog);
                }

                // we now have too many retained files
                //try to delete the oldest one, but if you can't just stop
                if (mDeleteOldFiles)
                {
                    // iterate over the logfiles, and try to delete one, until it succeeds
                    // this is meant to be robust to files locked by other processes
                    // that can't be deleted
                    foreach (var info in logFiles.OrderByDescending(info => info.LastWriteTime, (time, dateTime) => dateTime.CompareTo(time)))
                    {
                        try
                        {
                            // Only one file is removed for each roll-over, and the first deletion
                            // that succeeds ends the loop. Files locked by other processes are
                            // skipped.
                            info.Delete();
                            break;
                        }
                        catch (Exception e)
                        {
                            TraceLog("Unable to delete old log file {0} because {1}", info.FullName, e);
                        }
                    }

                    //try to reopen the original log file as long as we have file space (deletion may have been unsuccessful)
                    mFileWriter = new StreamWriter(LogFileInfo.Open(FileMode.Append, FileAccess.Write, FileShare.ReadWrite));
                    LogStartup();
                    LogFileInfo.Refresh();
                    return LogToFile(eventToLog);
                }

                // When the limit is reached and deletion is turned off, the writer stays null and
                // this event and every later one are dropped. Each of those calls returns false.
                return false;
            }
        }

        public Event[] GetEvents()
        {
            throw new NotImplementedException("This method has not yet been implemented");
        }

        public Event[] GetEvents(object filter)
        {
            throw new NotImplementedException("This method has not yet been implemented");
        }

        #endregion

        /// <summary>
        /// Call the CloseFile method in this case for both Dispose and Close ... you would most like call the CloseFile method or rely on Dispose
        /// </summary>
        public void Dispose()
        {
            CloseFile();
        }

        public void CloseFile()
        {
            if (mFileWriter != null)
            {
                try
                {
                    mFileWriter.Close();
                }
                catch (Exception e)
                {
                    LogToEventViewer(string.Format("Failure to Close {0} log file", LogFileInfo.Name), e);
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// When rethrowException is true, a write failure in the header reaches the failover
        /// routine, so it tries the next failover file.
        /// </summary>
        private void LogStartup(bool rethrowException = false)
        {
            if (mFileWriter != null)
            {
                // Create header for this run
                try
                {
                    mFileWriter.WriteLine();
                    mFileWriter.WriteLine();
                    mFileWriter.WriteLine("***********************************STARTING LOGGING {0}***********************************", DateTime.Now.ToString("yyyy-MMM-dd HH:mm:ss.fff"));
                    Event evt = new Event("STARTING", string.Empty);
                    mFileWriter.WriteLine(CreateProcessMetaData(evt));
                }
                catch (Exception e)
                {
                    LogToEventViewer(string.Format("Failure to write startup paramaters to {0} log file", LogFileInfo.Name), e);
                    if (rethrowException)
                    {
                        throw;
                    }
                }
            }

        }

        private static string CreateDetailedMessage(Event aEvent)
        {
            return string.Format("{0}{5}Header: {1}{5}Text: {2}{5}StackTrace: {3}{5}{4}",
                    CreateProcessMetaData(aEvent),
                    aEvent.Header,
                    aEvent.Message,
                    aEvent.StackTrace,
                    mEventSeparatorString,
                    Environment.NewLine);
        }

        private static string CreateProcessMetaData(Event aEvent)
        {
            return String.Format("AppName: {0}{10}ProcessID: {1}{10}UserName: {2}{10}MachineID: {3}{10}DateTimeLabel: {4}{10}{10}OSVersion: {5}{10}Assembly product version: {6}{10}Assembly file version: {9}{10}Logging Level: {7}{10}64 bit Mode: {8}{10}",
                                    aEvent.ApplicationName,
                                    aEvent.ProcessID,
                                    aEvent.UserID,
                                    aEvent.MachineID,
                                    aEvent.GetFormattedTimeStamp(),
                                    aEvent.OperatingSystem,
                                    aEvent.RuntimeDLLVersion,
                                    LevelName.Of(Logger.Detailed == null ? Settings.Default.LoggingLevel : (int)Logger.Detailed.LoggingLevel),
                                    aEvent.Is64BitMode.ToString(CultureInfo.InvariantCulture),
                                    aEvent.EntryFileVersion,
                                    Environment.NewLine);
        }


        private bool LogToFile(Event aEvent)
        {

            if (mFileWriter != null)
            {
                string message = string.Empty;
                try
                {
                    if (mUseFlatFileFormat)
                    {
                        if (mLogEventHeaderLast)
                        {
                            // This pads the message toward a fixed column of 15 tabs of 5
                            // characters each. A 20-character message gets 4 tabs' worth of length
                            // and 11 extra tabs. A message of 75 characters or more always gets a
                            // single tab.
                            int tabs = aEvent.Message.Length / mTabSize;
                            string extraTabs = new string('\t', (tabs < mHeaderTabs ? (mHeaderTabs - tabs) : 1));
                            message = String.Format("{0}: {1}   {2}{3}({4})", LevelName.Of(aEvent.EventLevel), aEvent.GetFormattedTimeStamp(), aEvent.Message, extraTabs, aEvent.Header);
                        }
                        else
                        {
                            message = String.Format("{0,-10}{1,-26} {2}\t{3}", LevelName.Of(aEvent.EventLevel), aEvent.GetFormattedTimeStamp(), string.IsNullOrEmpty(aEvent.Header) ? aEvent.Message : aEvent.Header, string.IsNullOrEmpty(aEvent.Header) ? "" : aEvent.Message);
                        }
                        if (!String.IsNullOrEmpty(aEvent.StackTrace))
                        {
                            //stack can't begin with \t otherwise the logviewer will merge it with the previous row
                            message = message + "\n\t\t\t STACK: " + aEvent.StackTrace;
                        }
                    }
                    else
                    {
                        message = CreateDetailedMessage(aEvent);
                    }
                    mFileWriter.WriteLine(message);
                    mFileWriter.Flush();

                    //when a fatal event is logged, generate a log file for just that fatal event
                    //this allows devs or QA to see the specific log associated with a crash
                    if (aEvent.EventLevel == (int)Level.Fatal)
                    {
                        try
                        {
                            // Old fatal copies are removed before the new one is added, so the
                            // retained count includes the copy about to be made.
                            CleanupOldFatalLogFiles(LogFileInfo.DirectoryName);

                            string logNoExt = Regex.Replace(Logger.NameWithoutExtension(LogFileInfo), @"\.failover\.\d*", String.Empty);

                            File.Copy(LogFileInfo.FullName, Path.Combine(LogFileInfo.DirectoryName, logNoExt + "." + DateTime.Now.ToString("yyyyMMddHHmmss") + ".fatal" + LogFileInfo.Extension), true);
                        }
                        catch (Exception e)
                        {
                            TraceLog("Error generating fatal log file:  {0}", e);
                        }
                    }
                }
                catch (Exception e)
                {
                    // If failover succeeds, the event that failed is still lost, because it is not
                    // written again to the new file.
                    LogCriticalTextLoggerFailureAndAttemptFailover(message, e);
                    return false;
                }
            }

            return true;
        }


        private void CleanupOldFatalLogFiles(string dirName)
        {
            // The file pattern uses the log file's own extension, as the fatal copies do.
            string logNoExt = Regex.Replace(Logger.NameWithoutExtension(LogFileInfo), @"\.failover\.\d*", String.Empty);

            string[] fatalFiles = Directory.GetFiles(
                dirName,
                logNoExt + ".*" + ".fatal" + LogFileInfo.Extension,
                SearchOption.TopDirectoryOnly);

            //We don't need to do anything if the number of log files we're retaining is larger than the number of files now.
            if (Settings.Default.NumberOfLogFilesToRetain > fatalFiles.Length)
            {
                return;
            }

            DateTime[] fileDate = new DateTime[fatalFiles.Length];

            for (int i = 0; i < fatalFiles.Length; ++i)
            {
                fileDate[i] = new FileInfo(fatalFiles[i]).CreationTime;
            }

            // Array.Sort puts the file names in the same order as the creation times, oldest
            // first, so deletion starts with the oldest file.
            Array.Sort(fileDate, fatalFiles);//sort in order of creation date, from oldest to newest

            int numFatalFiles = fatalFiles.Length;

            // Files are deleted until fewer than NumberOfLogFilesToRetain remain. This leaves one
            // free slot for the copy made right after. If the retain setting is 3 and there are 5
            // fatal files, 3 are deleted and 2 remain.
            for (int i = 0; Settings.Default.NumberOfLogFilesToRetain <= numFatalFiles; ++i)
            {
                File.Delete(fatalFiles[i]);
                --numFatalFiles;
            }

        }

        private void LogToEventViewer(string originalMessage, Exception error)
        {

            //If the logging to the file cannot happen, write this to the event log
            try
            {
                using (var log = new EventLog("Application", Environment.MachineName, "ZENVAFENErrorReporting"))
                {
                    var text = string.Format("An error occured writing to {0}.  The original messsage was {1}.  There has been {2} log failures.  The exception was:  {3}", LogFileInfo.Name, originalMessage, mFailureCount, error);
                    log.WriteEntry(text, EventLogEntryType.Error);
                }
            }

            catch (Exception e)
            {
                TraceLog("Error occurred writing to the event viewer:  {0}", e);
            }
        }
        /// <summary>
        /// This is called when we failed to log
        /// </summary>
        private bool LogCriticalTextLoggerFailureAndAttemptFailover(string originalMessage, Exception error, int retries = 1)
        {
            bool logSuccessfully;

            // The count increases on every failure, including retries. Its value modulo 10 picks
            // the failover file, so failover names cycle from .failover.0 to .failover.9.
            mFailureCount++;

            LogToEventViewer(originalMessage, error);


            var logNoExt = Regex.Replace(Logger.NameWithoutExtension(LogFileInfo), @"\.failover\.\d*", String.Empty);

            var failoverLogfile = Path.Combine(LogFileInfo.DirectoryName, string.Format("{0}{1}{2}.log", logNoExt, ".failover.", (mFailureCount % mMaxFailoverLogFileNumber)));

            //If we can, close the current file if we can, we created the file, not the filewriter
            try
            {
                // The handle under the writer is closed directly rather than through Close. A
                // broken writer could throw while flushing buffered data during Close.
                SafelyCloseHandle(mFileWriter);
                mFileWriter = null;
                LogFileInfo = new FileInfo(failoverLogfile);
                mFileWriter = new StreamWriter(LogFileInfo.Open(FileMode.Append, FileAccess.Write, FileShare.ReadWrite));
                LogStartup(true);
                logSuccessfully = true;
            }
            // Last chance exception handling.
            catch (Exception ex3)
            {
                // This deletes the failover file if it opened but could not be started. The writer
                // is null when the open failed, so the main log is never deleted here.
                SafelyDeleteFile(mFileWriter);
                if (retries < mMaximumLogRetries)
                {
                    // Each retry raises mFailureCount, so it moves to the next failover file name.
                    // There are at most 5 attempts in total.
                    logSuccessfully = LogCriticalTextLoggerFailureAndAttemptFailover("Failure opening the file " + failoverLogfile, ex3, retries + 1);
                }
                else
                {
                    logSuccessfully = false;
                    TraceLog("Failed to create failover file:  {0}", ex3);
                }
            }
            return logSuccessfully;
        }

        private void SafelyDeleteFile(StreamWriter writer)
        {
            try
            {
                if (writer != null)
                {
                    var fs = (FileStream)writer.BaseStream;
                    SafelyCloseHandle(writer);
                    if (File.Exists(fs.Name))
                    {
                        File.Delete(fs.Name);
                    }
                }
            }
            catch (Exception e)
            {
                LogToEventViewer("Unable to delete fail over file", e);
            }
        }

        private void SafelyCloseHandle(StreamWriter writer)
        {
            try
            {
                if (writer != null)
                {
                    var baseStream = writer.BaseStream;
                    // This reads the private "_handle" field of the stream by reflection. A
                    // runtime that names the field differently throws here, and the error goes to
                    // the event log.
                    var handle = (Microsoft.Win32.SafeHandles.SafeFileHandle)baseStream.GetFieldValue("_handle");
                    if (!handle.IsClosed)
                    {
                        handle.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                LogToEventViewer("Unable to close file handle", e);
            }

        }

        private static void TraceLog(string messageFormat, params object[] messageParams)
        {
            Trace.WriteLine(string.Format(messageFormat, messageParams));
        }
        #endregion
    }
}
