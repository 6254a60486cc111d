using System;
using System.IO;

namespace ClientSupportPackage
{
    /// <summary>
    /// Written from its callers: the package wizard's log file (Form1 names it beside the
    /// executable). Until SetupLogging is called, and after Dispose, nothing is written.
    /// </summary>
    internal class Logger : IDisposable
    {
        private static Logger instance = null;
        private static readonly object padlock = new object();

        private StreamWriter m_LogFile;
        private string m_LogFileName = String.Empty;

        public enum LOG_LEVEL
        {
            INFO = 0,
            ERROR
        }

        private Logger()
        {
        }

        public static Logger GetInstance()
        {
            lock (padlock)
            {
                if (instance == null)
                {
                    instance = new Logger();
                }
                return instance;
            }
        }

        public string LogFileName
        {
            get { return m_LogFileName; }
        }

        /// <summary>
        /// Opens the log file, appending to an earlier one.
        /// </summary>
        public void SetupLogging(string logFileName)
        {
            lock (padlock)
            {
                m_LogFileName = logFileName;
                m_LogFile = new StreamWriter(logFileName, true);
                m_LogFile.AutoFlush = true;
            }
        }

        public void LogEventToFile(LOG_LEVEL level, string message)
        {
            lock (padlock)
            {
                if (m_LogFile != null)
                {
                    m_LogFile.WriteLine(DateTime.Now.ToString("G") + " [" + level.ToString() + "] " + message);
                }
            }
        }

        public void LogExceptionToFile(string message, Exception e)
        {
            LogEventToFile(LOG_LEVEL.ERROR, message + Environment.NewLine + e.ToString());
        }

        public void Dispose()
        {
            lock (padlock)
            {
                if (m_LogFile != null)
                {
                    m_LogFile.Close();
                    m_LogFile = null;
                }
            }
        }
    }
}
