/*
 * Watches for changes to the current process's log file and reads that file for the log monitor
 * view. ManagedLogWatcher is a lazily created single instance that holds one FileSystemWatcher
 * over the user's Documents folder and its subfolders. Each LogMonitorController hooks that shared
 * watcher when it is built. On each change it waits 250 ms and raises its own Changed event, and
 * GetLog passes reads through to the watcher instance.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using Microsoft.ApplicationBlocks.UIProcess;

namespace jaltaRen.WinForm_Applications.ClientShell
{
    /// <summary>
    /// A singleton that watches the user's documents folder for changes and reads the
    /// log file of the current process on request.
    /// </summary>
    internal sealed class ManagedLogWatcher
    {
        /// <summary>
        /// Created on the first GetInstance call and shared by every controller afterwards.
        /// </summary>
        private static ManagedLogWatcher m_instance;
        private readonly FileSystemWatcher m_watcher;
        private readonly string m_logfilename;

        public FileSystemWatcher Watcher
        {
            get { return m_watcher; }
        }

        private ManagedLogWatcher()
        {
            // The watcher covers the user's Documents folder and its subfolders, filtered to the
            // log file name. The log path is
            // <Documents>\ZENVAFENLogs\<process name>.log.
            StringBuilder buff = new StringBuilder();
            buff.Append(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            // The filter matches any file named after the process with .log, in any subfolder.
            // Reads come only from the ZENVAFENLogs path built below.
            m_watcher = new FileSystemWatcher(buff.ToString(),
                System.Diagnostics.Process.GetCurrentProcess().ProcessName + ".log")
            { IncludeSubdirectories = true, EnableRaisingEvents = true };
            // The same builder still holds the Documents path, so this appends the subfolder and
            // file name to it.
            buff.AppendFormat(@"\ZENVAFENLogs\{0}.log", System.Diagnostics.Process.GetCurrentProcess().ProcessName);
            m_logfilename = buff.ToString();
        }

        public static ManagedLogWatcher GetInstance()
        {
            return m_instance ?? (m_instance = new ManagedLogWatcher());
        }

        public string GetLog()
        {
            StreamReader reader = null;
            FileStream strm = null;
            try
            {
                // FileShare.ReadWrite lets the file be opened while the logger still has it open
                // for writing.
                strm = new FileStream(m_logfilename, FileMode.Open, FileAccess.Read,
                FileShare.ReadWrite);
                reader = new StreamReader(strm);
                return reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                // On any failure, such as a missing file, the exception text is returned and shown
                // in place of the log.
                return ex.ToString();
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (strm != null)
                    strm.Close();
            }
        }
    }

    public class LogMonitorController : ControllerBase
    {
        public event FileChangedEventHandler Changed;
        public LogMonitorController(Navigator navigator)
            : base(navigator)
        {
            // Each controller adds its own handler to the shared watcher.
            ManagedLogWatcher.GetInstance().Watcher.Changed +=
                new FileSystemEventHandler(m_watcher_Changed);
        }
        public string GetLog()
        {
            return ManagedLogWatcher.GetInstance().GetLog();
        }

        void m_watcher_Changed(object sender, FileSystemEventArgs e)
        {
            if (Changed != null)
            {
                // The 250 ms pause runs on the watcher's event thread before subscribers are told,
                // giving the writer time to finish.
                Thread.Sleep(250);
                Changed(this, new EventArgs());
            }
        }
    }
}
