using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream;
using jaltaRen.Server.Registry;

using Level = jaltaRen.Framework.Common.Logging.Level;

namespace jaltaRen.Services.EnterpriseServer
{

    public abstract class RecordFiler
    {
        #region Member variables

        protected static string m_dataDir;

        protected Node m_node;
        protected string m_filePrefix;
        protected DateTime m_currentDay;
        protected StreamWriter m_currentWriter;

        // When records are come pouring in, we don't need to write to the index file, or check for alarms, every time
        protected bool m_bFilingBufferedRecords;
        protected int m_bufferedRecordFiledCount;
        
        protected int m_parsingFailCount;
        protected StreamStats m_stats;

        #endregion

        #region Constructor
        static RecordFiler()
        {   m_dataDir=V46110ZENVAFENCommon.Instance.DataDirectory;
        }

        /// <summary>
        /// Constructor for the RecordFiler class.
        /// </summary>
        /// <param name="node"></param>
        protected RecordFiler(Node node)
        {
            m_node = node;
        }

        #endregion

        #region Public member functions

        /// <summary>
        /// Parse the string and file against the current day.
        /// </summary>
        /// <param name="record"></param>
        /// <returns>true if parse successful; otherwise false.</returns>
        public abstract bool Parse(string record);

        /// <summary>
        /// Returns DateTime representing when the string was generated
        /// </summary>
        public abstract DateTime GeneratedTime { get; }

        /// <summary>
        /// Returns whether or not the last call to Parse() was successful, 
        /// as parsers for different strings files may have different definitions of a successful parse.  
        /// If so, no need to check "LastError" which should equal 0 for a successful parse.
        /// If LastError > 0 identifies the different kinds of errors that may occur on Parse(), 
        /// </summary>
        public abstract bool IsParseable { get; }

        /// <summary>
        /// Returns 0 if the string is successfully filed; otherwise the error code.         
        /// </summary>
        public abstract int LastError{ get; }

        /// <summary>
        /// Parse the record and file it in the 'current day' file.
        /// </summary>
        /// <param name="record">Record to file.</param>
        /// <returns>True if record file successfully; otherwise false.</returns>
        public virtual bool FileRecord(string record)
        {
            return false;
        }

        /// <summary>
        /// Parse the record and file it in the 'current day' file.
        /// </summary>
        /// <param name="record">Record to file.</param>
        /// <returns>True if record file successfully; otherwise false.</returns>
        public virtual bool FileRecord(global::Elderix.PlatformGateway.Messaging.ConversationEvent record)
        {
            return false;
        }

        /// <summary>
        /// File the string in the 'current day's file.
        /// </summary>
        /// <param name="msg"></param>
        public virtual void FileInfoRecord(string msg)
        {
            // Messages without the INFO prefix get "INFO----" in front, so info lines can be told
            // apart from records in the day file.
            if (!msg.StartsWith("INFO"))
            {
                msg = string.Format("INFO----{0}", msg);
            }

            StreamWriter writer = m_currentWriter;
            if (writer != null)
            {
                // Writes and closes both lock on the writer, so a line is never written to a
                // writer while it is being closed.
                lock (writer)
                {
                    Stream baseStream = writer.BaseStream;
                    if (baseStream != null && baseStream.CanWrite)
                    {
                        writer.WriteLine(string.Format("{0} {1}", msg, Utility.Now));
                    }
                }
            }


            // The test is greater than zero, so "switching active" at the very start of the
            // message does not trigger Reset; after the prefix is added it can never sit at
            // position zero.
            if (msg.ToLower().IndexOf("switching active") > 0)
            {
                Reset();
            }
        }
        
        /// <summary>
        /// Resets information, like the parse fail count.
        /// </summary>
        public virtual void Reset()
        {
            m_parsingFailCount = 0;
        }

        /// <summary>
        /// Optionally do special processing at midnight, before any of the new days strings get filed.
        /// </summary>
        public virtual void ProcessAtMidnight()
        {
        }

        /// <summary>
        /// Optionally do special processing on a pulse.
        /// </summary>
        public virtual void Pulse()
        {
        }

        /// <summary>
        /// Write a marker in the current day file that the 'day' starts now, opening a new file.
        /// </summary>
        /// <param name="newDay">The day to mark with a marker</param>
        public void StartNewDay(DateTime newDay)
        {
            // The new file is opened before the counters are cleared, and the counters are cleared
            // even if the file could not be opened.
            InitWriter(newDay.Year, newDay.Month, newDay.Day);

            m_stats.ResetOnNewDay();
        }

        #endregion

        #region Buffering functions

        public void BeginFilingBufferedRecords()
        {
            // A repeated call while already buffering keeps the running count rather than
            // resetting it to zero.
            if (!m_bFilingBufferedRecords)
            {
                m_bFilingBufferedRecords = true;
                m_bufferedRecordFiledCount = 0;
            }
        }

        public void IncrementBufferedRecordReceivedCount()
        {
            if (m_bFilingBufferedRecords)
            {
                m_bufferedRecordFiledCount++;
            }
            else
            {
                Logger.Log(Level.Error, "IncrementBufferedRecordReceivedCount(). Currently not buffering {0} data for node {1}", m_filePrefix, NodeId);
            }
        }

        /// <summary>
        /// The count argument is never used; this only leaves buffering mode.
        /// </summary>
        public void FinishFilingBufferedRecords(int count)
        {
            if (m_bFilingBufferedRecords)
            {
                m_bFilingBufferedRecords = false;
            }
            else
            {
                Logger.Log(Level.Error, "FinishFilingBufferedRecords(). Currently not buffering for node {0}", NodeId);
            }
        }

        public void ResetBuffer(bool bBuffering, int bufferedRecordCount)
        {
            m_bFilingBufferedRecords = bBuffering;
            m_bufferedRecordFiledCount = bufferedRecordCount;

        }

        public virtual void Close()
        {
            CloseCurrentWriter();
            Reset();
        }

        #endregion

        #region Properties

        public DateTime CurrentDay
        {
            get
            {
                // With no open writer this reports today's date rather than the last day opened.
                if (m_currentWriter != null)
                {
                    return m_currentDay;
                }
                else
                {
                    return DateTime.Today;
                }
            }
        }

        public int ParsingFailureCount
        {
            get { return m_parsingFailCount; }
        }

        public StreamStats StreamStats
        {
            get { return m_stats; }
        }

        /// <summary>
        /// True if filing buferred records; otherwise false.
        /// </summary>
        public bool IsFilingBufferedRecords
        {
            get { return m_bFilingBufferedRecords; }
        }

        /// <summary>
        /// Get the count of the number of buffered records have been filed.
        /// </summary>
        public int BufferedRecordsFiledCount
        {
            get { return m_bufferedRecordFiledCount; }
        }

        /// <summary>
        /// Get the id of the node whose data is being filed.
        /// </summary>
        public virtual int NodeId
        {
            get { return m_node.Id; }
        }

        #endregion


        #region Protected member functions

        /// <summary>
        /// Create and initialize the class thats used to write the string to a disk file.
        /// </summary>
        /// <param name="date"></param>
        protected void InitWriter(DateTime date)
        {
            InitWriter(date.Year, date.Month, date.Day);
        }

        /// <summary>
        /// Overridable so can be overridden for testing purposes, without reverting to inheritance for store objects, and extra constructor calls.
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="day"></param>
        protected virtual void InitWriter(int year, int month, int day)
        {
            // Year, month and day of zero or less are ignored without opening anything, though a
            // month or day of zero still passes this check.
            if (year <= 0 || month < 0 || day < 0)
                return;

            // The file is reopened only when no writer is open or the date differs, so repeated
            // calls for the same day keep appending to one file.
            if (m_currentWriter == null || m_currentDay.Year != year || m_currentDay.Month != month || m_currentDay.Day != day)
            {
                DateTime currentTime = new DateTime(year, month, day);
                try
                {

                    Logger.Log(Level.Debug, "Creating a new file writer for date:{0}", currentTime);

                    // First, close current file if any.
                    CloseCurrentWriter();

                    // Second, create the name for the new file
                    string sFilePath = m_filePrefix + currentTime.ToString("yyyyMMdd") + @".txt";

                    string sInputDir;
                    // Ids under 100 are padded to two digits and larger ids to four, so node 7
                    // goes into Node_07 and node 123 into Node_0123.
                    if (NodeId < 100)
                    {
                        sInputDir = string.Format(@"{0}\Node_{1:00}", m_dataDir, NodeId);
                    }
                    else
                    {
                        sInputDir = string.Format(@"{0}\Node_{1:0000}", m_dataDir, NodeId);
                    }

                    CreateDirectoryIfNeeded(sInputDir);

                    string newFileName = string.Format(@"{0}\{1}", sInputDir, sFilePath);

                    // Create the file & StreamWriter.
                    m_currentDay = currentTime;

                    m_currentWriter = new StreamWriter(CreateStream(newFileName), Encoding.UTF8, 4096);
                    // AutoFlush writes each line straight to disk, so a record filed before a
                    // crash is not left in the 4096-byte buffer.
                    m_currentWriter.AutoFlush = true;
                }
                catch (UnauthorizedAccessException e)
                {
                    UpdateAlarms(AlarmTypes.DataFilingIOError, true);
                    Logger.Log(Level.Error, "RecordFiler::InitWriter {0}", e);
                }
                catch (System.IO.IOException e)
                {
                    UpdateAlarms(AlarmTypes.DataFilingIOError, true);
                    Logger.Log(Level.Error, "RecordFiler::InitWriter {0}", e);
                }
                catch (Exception e)
                {
                    // Any other failure is logged but raises no InitWriter alarm, unlike the
                    // access and IO failures above.
                    Logger.Log(Level.Error, "RecordFiler::InitWriter {0}", e);
                }
            }
        }

        /// <summary>
        /// Creates the File Stream. This function is marked virtual for unit test purposes.
        /// </summary>
        /// <param name="fullFilename"></param>
        /// <returns></returns>
        virtual protected Stream CreateStream(string fullFilename)
        {
            // Append mode keeps what is already in the day's file when the service restarts, and
            // ReadWrite sharing lets other processes read the file while it is being written.
            return new System.IO.FileStream(fullFilename, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
        }

        /// <summary>
        /// Creates the directory necessary for the file to be written. This function is marked virtual for unit test purposes.
        /// </summary>
        /// <param name="nodeDirName">The directory to be created.</param>
        virtual protected void CreateDirectoryIfNeeded(string nodeDirName)
        {
            if (System.IO.Directory.Exists(nodeDirName) == false)
            {
                System.IO.Directory.CreateDirectory(nodeDirName);
            }
        }

        /// <summary>
        /// Get whether an alarm is active or not.
        /// </summary>
        /// <param name="alarmType"></param>
        /// <returns></returns>
        virtual protected bool IsSet(AlarmTypes alarmType)
        {
            return m_node.Alarms.IsSet(alarmType);
        }

        virtual protected void UpdateAlarms(AlarmTypes alarmType, bool isActive)
        {
            m_node.UpdateAlarms(alarmType, isActive);
        }

        virtual protected void CloseCurrentWriter()
        {
            try
            {
                if (m_currentWriter != null)
                {
                    lock (m_currentWriter)
                    {
                        m_currentWriter.Flush();
                        m_currentWriter.Close();
                    }
                }
            }
            catch (Exception e)
            {
                UpdateAlarms(AlarmTypes.DataFilingIOError, true);
                Logger.Log(Level.Error, "RecordFiler::CloseCurrentWriter {0}", e);
            }
            finally
            {
                // The writer is cleared even when closing throws, so the next InitWriter always
                // opens a new one.
                m_currentWriter = null;
            }
        }

        #endregion
    }
}
