/*
 * Watches one directory, without subdirectories, and reports created or changed files in batches
 * instead of one event per change. FileSystemWatcher callbacks add each full path once to a shared
 * list and restart a timeout. A repeating timer checks that timeout; once it has run out, the
 * timer fires FileUpdatedHandler with a copy of the list and clears it. m_syncUpdateLock guards
 * the list, timeout and timer across the watcher and timer threads. Start must run before any
 * change is seen, and Stop disables both sources without disposing them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;

namespace jaltaRen.IQFramework
{

    ////*********************************************************************************/
    //// FilesUpdatedEventArgs - FileSystemWatcher Event Argument Class
    ////*********************************************************************************

    public class FilesUpdatedEventArgs : EventArgs
    {
        
        /// <summary>
        /// The constructor that takes a list copies it with AddRange, so clearing or changing the
        /// caller's list later does not reach these args.
        /// </summary>
        private List<string> m_affectedFiles = new List<string>();
        public List<string> AffectedFiles
        {
            get { return m_affectedFiles; }
            set { m_affectedFiles = value; }
        }

        public FilesUpdatedEventArgs()
            : base()
        { }

        public FilesUpdatedEventArgs(List<string> affectedFiles)
            : base()
        {
            m_affectedFiles.AddRange(affectedFiles);
        }
    }

    ////*********************************************************************************/
    //// IQFileWatcher - Filesystem Watcher
    ////*********************************************************************************
    
    public class IQFileWatcher : IDisposable
    {
        /// <summary>
        /// Default quiet period handed to TimeSpanTimeout when no delay is given.
        /// </summary>
        private const int BUFFERED_UPDATE_DELAY_DEFAULT = 3000;
        /// <summary>
        /// Interval of the timer that polls the timeout; System.Timers.Timer takes milliseconds, so
        /// the check runs once a second.
        /// </summary>
        private const int TIMER_INTERVAL_DEFAULT = 1000;
        
        ////****************************************************/
        //// Events
        ////*******************************************/
        
        ////* Files Changed Notification Event */
        public event EventHandler<FilesUpdatedEventArgs> FileUpdatedHandler;

        ////* Support Private Fields
        private FileSystemWatcher m_fileWatcher;
        private DirectoryInfo m_watchedDirectory;
        /// <summary>
        /// Gates DirectoryUpdated: while false, paths are still collected but the timer is not
        /// restarted.
        /// </summary>
        private bool m_enabled = false;
        /// <summary>
        /// Makes repeated Start or Stop calls do nothing.
        /// </summary>
        private bool m_started = false;

        private object m_syncUpdateLock = new object();
        private Timer m_updateTimer = null;
        /// <summary>
        /// Paths gathered since the last notification, without duplicates; it is read and cleared
        /// only under m_syncUpdateLock.
        /// </summary>
        private List<string> m_affectedFiles = new List<string>();
        /// <summary>
        /// Created in Start and reset by every update; the timer raises the event only once this
        /// reports exceeded.
        /// </summary>
        private TimeSpanTimeout m_updateTimeout = null;
        private int m_timerInterval = TIMER_INTERVAL_DEFAULT;
        private int m_bufferedUpdateDelay = BUFFERED_UPDATE_DELAY_DEFAULT;
        private bool m_disposed = false;

        ////* Files Watch - Enabled */
        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }

        ////* Files Watch - DirectoryInfo Object */
        public DirectoryInfo WatchedDirectory
        {
            get { return m_watchedDirectory; }
            set { m_watchedDirectory = value; }
        }

        ////****************************************************/
        //// Default Constructor
        ////*******************************************/
        public IQFileWatcher(DirectoryInfo watchedDirectory) : this(watchedDirectory, BUFFERED_UPDATE_DELAY_DEFAULT) { }

        ////****************************************************/
        //// Overload Constructors
        ////*******************************************/
        public IQFileWatcher(DirectoryInfo watchedDirectory, int bufferedUpdateDelay)
        {

            m_watchedDirectory = watchedDirectory;
            m_bufferedUpdateDelay = bufferedUpdateDelay;
        }

        ////****************************************************/
        //// IMS - Start()
        ////*******************************************/
        public void Start()
        {

            if (!m_started)
            {
                m_started = true;
                // Handlers are attached before EnableRaisingEvents, so they are in place when the
                // first change is reported.
                m_fileWatcher = new FileSystemWatcher(m_watchedDirectory.FullName);
                m_fileWatcher.Created += new FileSystemEventHandler(FileWatcher_Created);
                m_fileWatcher.Changed += new FileSystemEventHandler(FileWatcher_Changed);
                m_fileWatcher.IncludeSubdirectories = false;
                m_enabled = true;
                m_fileWatcher.EnableRaisingEvents = true;

                // The timer is created stopped. DirectoryUpdated starts it on the first change,
                // and the elapsed handler stops it after notifying.
                m_updateTimer = new Timer(m_timerInterval);
                m_updateTimer.Elapsed += new ElapsedEventHandler(UpdateTimer_Elapsed);
                // AutoReset keeps it ticking every interval until the timeout has run out.
                m_updateTimer.AutoReset = true;
                m_updateTimer.Stop();
                m_updateTimeout = new TimeSpanTimeout(m_bufferedUpdateDelay);

            }
        }

        ////****************************************************/
        //// IMS - Stop()
        ////*******************************************/
        public void Stop()
        {

            if (m_started)
            {
                m_started = false;
                m_enabled = false;
                if (m_fileWatcher != null)
                {
                    // A new delegate over the same method and instance compares equal, so this
                    // removes the handler added in Start.
                    m_fileWatcher.Created -= new FileSystemEventHandler(FileWatcher_Created);
                    m_fileWatcher.Changed -= new FileSystemEventHandler(FileWatcher_Changed);
                    m_fileWatcher.IncludeSubdirectories = false;
                    m_fileWatcher.EnableRaisingEvents = false;
                }
                if (m_updateTimer != null)
                {
                    m_updateTimer.Elapsed -= new ElapsedEventHandler(UpdateTimer_Elapsed);
                    m_updateTimer.AutoReset = false;
                    m_updateTimer.Stop();
                }
                m_updateTimeout.Enabled = false;
            }
        }
        
        ////****************************************************/
        //// IMS - Dispose
        ////*******************************************/
        public void Dispose()
        {

            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ////****************************************************/
        //// Update Notification - Thread synchronized to allow
        //// the timer to buffer the updates.
        ////*******************************************/
        private void DirectoryUpdated()
        {

            // Reset and Start run under the lock that the elapsed handler also takes, so a tick
            // cannot stop the timer between them.
            lock (m_syncUpdateLock)
            {
                if (m_enabled)
                {
                    // Each change pushes the deadline back, so a steady stream of changes keeps
                    // postponing the notification until the changes pause for the buffered delay.
                    m_updateTimeout.Reset();
                    m_updateTimer.Start();
                }
            }
        }

        ////****************************************************/
        //// Directory Update Timer
        ////*******************************************/
        private void UpdateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {

            // The event is raised synchronously inside this lock, so new file events wait until
            // subscribers return.
            lock (m_syncUpdateLock)
            {
                // Ticks before the timeout runs out do nothing, and AutoReset tries again next
                // interval.
                if (m_updateTimeout.TimeoutExceeded())
                {
                    //* Stop the Timer
                    m_updateTimer.Stop();

                    //* Notify the files have changed.
                    EventHelper.FireEvent(FileUpdatedHandler, new FilesUpdatedEventArgs(m_affectedFiles));

                    //* Clear the list of modified files for the next notification.
                    m_affectedFiles.Clear();
                }

            }
        }

        ////****************************************************/
        //// IMS - Dispose
        ////*******************************************/
        protected virtual void Dispose(bool disposing)
        {
            // Disposes the watcher and the timer.
            if (!m_disposed)
            {
                // Only managed cleanup happens here. The flag is set even when disposing is false,
                // so a later Dispose(true) releases nothing.
                if (disposing && m_fileWatcher != null)
                    m_fileWatcher.Dispose();
                if (disposing && m_updateTimer != null)
                    m_updateTimer.Dispose();
            }
            m_disposed = true;
        }

        protected virtual void FileWatcher_Created(Object sender, FileSystemEventArgs e)
        {

            lock (m_syncUpdateLock)
            {
                // Contains keeps the list a set of paths, so repeated events for one file report
                // it once.
                if (!m_affectedFiles.Contains(e.FullPath))
                    m_affectedFiles.Add(e.FullPath);
            }

            DirectoryUpdated();

        }

        protected virtual void FileWatcher_Changed(Object sender, FileSystemEventArgs e)
        {

            // Built only to test whether the changed path is an existing directory.
            var directoryInfo = new DirectoryInfo(e.FullPath);

            lock (m_syncUpdateLock)
            {
                // The path is recorded for every change type, including those that do not restart
                // the timer.
                if (!m_affectedFiles.Contains(e.FullPath))
                    m_affectedFiles.Add(e.FullPath);
            }

            switch (e.ChangeType)
            {
                case WatcherChangeTypes.Changed:

                    // A changed file is not an existing directory, so it restarts the timer. A
                    // change reported on a subdirectory itself is recorded but does not.
                    if (!directoryInfo.Exists)
                        DirectoryUpdated();

                    break;

                // Only the Changed event is wired to this handler, and the remaining cases take no
                // action.
                case WatcherChangeTypes.Created:
                    
                    break;

                case WatcherChangeTypes.Deleted:
                    break;

                case WatcherChangeTypes.Created | WatcherChangeTypes.Deleted:
                    break;

                case WatcherChangeTypes.Renamed:
                    break;

            }

        }

    }

}
