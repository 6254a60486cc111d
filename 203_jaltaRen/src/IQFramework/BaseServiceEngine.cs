/*
 * Forms the base for service engines that can run a periodic background loop. The constructor
 * subscribes a fatal-error logger to the AppDomain's UnhandledException event and starts a timeout
 * that throttles service-info logging. When threading is requested, it also prepares a
 * below-normal-priority background thread. OnStart starts that thread, which waits up to
 * WaitForThread or until signalled and then calls DoWork; the default DoWork logs service info
 * once the timeout has elapsed. OnStop stops the thread, forces a final LogServiceInfo, and
 * unsubscribes the handler.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Timers;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.IQFramework
{
    public abstract class BaseServiceEngine
    {
        protected const int SERVICE_INFO_TIMEOUT = 300000;

        protected const int DEFAULT_SERVICE_THREAD_WAIT = 5000;
        private TimeSpanTimeout m_logServiceInfoTimeout;

        private Thread m_serviceThread;
        /// <summary>
        /// StopThread sets this event to cut the current wait short, so the loop sees the cleared
        /// flag without waiting out the full interval.
        /// </summary>
        private AutoResetEvent m_waitServiceThread;

        /// <summary>
        /// The service thread loops while this is true; it is set just before Start and cleared by
        /// StopThread or when the thread is aborted.
        /// </summary>
        private bool m_threadRunning;

        protected TimeSpan WaitForThread { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseServiceEngine"/> class.
        /// </summary>
        public BaseServiceEngine() : this(false) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseServiceEngine"/> class.
        /// </summary>
        /// <param name="withThreading">set to true if threading should be enabled</param>
        public BaseServiceEngine(bool withThreading)
        {
            // Each setup step has its own try/catch, so a failure is logged and the remaining
            // steps still run; a failed step leaves its fields null.
            try
            {
                AppDomain currentDomain = AppDomain.CurrentDomain;
                currentDomain.UnhandledException += AppDomain_UnhandledException;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            try
            {
                m_logServiceInfoTimeout = new TimeSpanTimeout(SERVICE_INFO_TIMEOUT);
                m_logServiceInfoTimeout.Reset();
                m_logServiceInfoTimeout.Enabled = true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            // Without threading, the thread and event stay null, and StartThread and StopThread do
            // nothing.
            if (withThreading)
            {
                try
                {
                    // Sets the default loop interval: TimeSpan.FromMilliseconds(5000) is 5 seconds
                    // between passes, plus DoWork's own run time.
                    WaitForThread = TimeSpan.FromMilliseconds(DEFAULT_SERVICE_THREAD_WAIT);

                    m_waitServiceThread = new AutoResetEvent(false);
                    m_serviceThread = new Thread(RunServiceThread);
                    m_serviceThread.Priority = ThreadPriority.BelowNormal;
                    m_serviceThread.IsBackground = true;
                    m_serviceThread.Name = Assembly.GetExecutingAssembly().GetName().Name + " Service Thread";
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }
        }

        public abstract void OnCustomCommand(int command);

        public virtual void OnStart()
        {
            StartThread();
        }

        public virtual void OnStop()
        {
            StopThread();

            try
            {
                // Log final service info
                m_logServiceInfoTimeout.Enabled = false;
                // Passes forceLog true, unlike the scheduled call that passes false; the timeout
                // is disabled first.
                LogServiceInfo(true);
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            try
            {
                AppDomain currentDomain = AppDomain.CurrentDomain;
                currentDomain.UnhandledException -= AppDomain_UnhandledException;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        protected void RunServiceThread()
        {
            // Each pass waits until the interval ends or the event is set, then runs DoWork. After
            // StopThread clears the flag and sets the event, DoWork still runs once more before
            // the loop re-checks the flag and exits. Ordinary exceptions are logged, and the loop
            // continues.
            while (m_threadRunning)
            {
                try
                {
                    m_waitServiceThread.WaitOne(WaitForThread);
                    DoWork();
                }
                catch (ThreadAbortException)
                {
                    // An abort from StopThread is cancelled with ResetAbort, and the flag is
                    // cleared, so the thread leaves the loop and ends normally.
                    m_threadRunning = false;
                    Thread.ResetAbort();
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                }
            }
        }

        protected virtual void DoWork()
        {
            LogServiceInfoOnSchedule();
        }

        protected void LogServiceInfoOnSchedule()
        {
            // When the interval has passed, the timeout is restarted before logging, so a failing
            // LogServiceInfo is retried at the next interval and not on every pass.
            if (m_logServiceInfoTimeout.TimeoutExceeded())
            {
                m_logServiceInfoTimeout.Reset();
                m_logServiceInfoTimeout.Enabled = true;

                try
                {
                    LogServiceInfo(false);
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                }
            }
        }

        protected abstract void LogServiceInfo(bool forceLog);

        protected virtual void AppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception theException = e.ExceptionObject as Exception;
            if (theException != null)
            {
                Logger.Log(Level.Fatal, "FATAL ERROR - " + theException.Message + theException.StackTrace);
            }
            else
            {
                Logger.Log(Level.Fatal, "UNHANDLED EXCEPTION! Exception object not provided");
            }
        }

        //Log the memory information
        private void serviceInfoTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            LogServiceInfo(true);
        }

        private void StartThread()
        {
            if ((m_serviceThread != null) && (m_waitServiceThread != null))
            {
                // A Thread cannot be started twice, so a thread that has already run is replaced
                // by a new one with the same name, priority and background setting. An unstarted
                // thread is started as is, and a call while the loop is running does nothing.
                if (m_serviceThread.ThreadState == ThreadState.Unstarted || !m_threadRunning)
                {
                    if ((m_serviceThread.ThreadState & ThreadState.Unstarted) == 0)
                    {
                        Thread restartThread = new Thread(RunServiceThread);
                        restartThread.Priority = ThreadPriority.BelowNormal;
                        restartThread.IsBackground = true;
                        restartThread.Name = m_serviceThread.Name;
                        m_serviceThread = restartThread;
                    }
                    m_threadRunning = true;
                    m_serviceThread.Start();
                }
            }
        }

        private void StopThread()
        {
            if (m_threadRunning)
            {
                if ((m_waitServiceThread != null) && (m_serviceThread != null))
                {
                    m_threadRunning = false;
                    m_waitServiceThread.Set();
                    // Waits up to 10000 ms for the loop to finish its last DoWork and exit, then
                    // aborts the thread.
                    if (!m_serviceThread.Join(10000))
                    {
                        m_serviceThread.Abort();
                    }
                }
            }
        }
    }
}
