/*
 * Watches the results of MiTAI commands for one PBX connection and raises error events in three
 * ways. A fatal result, or a call to HandleFatalError, fires a fatal MiTAIError at once.
 * Otherwise, while tracking is enabled, each result is stamped and queued. A background thread
 * started by Start wakes every 30 seconds, keeps only the stamps inside the sliding window, and
 * fires a non-fatal MiTAIError when the share of critical codes and the command count both reach
 * their thresholds. Separately, an unbroken streak of timeout-style codes that lasts long enough
 * fires TimedOutCommandThresholdReached.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Collections;
using System.Xml.XPath;
using System.Net.Sockets;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.Framework.Common;
using jaltaRen.Monitoring.Client.Alarms;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public class MitaiErrorRateMonitor : MitaiCommandResultHandler
    {
        /// <summary>
        /// Wakes the checker thread before its 30-second wait ends; within this class it is set
        /// only when the thread is being terminated.
        /// </summary>
        AutoResetEvent errorAutoResetEvent = new AutoResetEvent(false);

        /// <summary>
        /// Guards the tracking flag and the three rate settings below, so values written by one
        /// thread are read consistently by the checker thread.
        /// </summary>
        private object ERROR_TRACKING_SETTINGS_LOCK = new object();
        private Thread errorTrackingThread;

        /// <summary>
        /// The hot path and the checker thread read this field directly, without the lock; volatile
        /// makes each of those reads see the latest write.
        /// </summary>
        volatile Boolean m_errorTrackingEnabled = false;
        /// <summary>
        /// Loop condition for the checker thread; it is cleared each time a new thread is started.
        /// </summary>
        volatile Boolean errorCheckerStopRequested = false;
        /// <summary>
        /// Guards timeoutErrorCount and timeoutErrorsStarted, which the result path changes and the
        /// checker thread also reads and resets.
        /// </summary>
        private object TIMEOUT_TRACKING_LOCK = new object();
        /// <summary>
        /// Defaults for the rate check: a 5-minute window, a 25% critical ratio and at least 20
        /// commands.
        /// </summary>
        TimeSpan errorSlidingWindow = TimeSpan.FromMinutes(5);
        float errorRate = 0.25f;
        int minCommandForError = 20;

        private MitaiPbxConnection pbx;
        public MitaiPbxConnection Pbx
        {
            get { return pbx; }
            set { pbx = value; }
        }

        /// <summary>
        /// Number of consecutive timeout-style results. Any other result resets it to zero, and so
        /// does firing the timeout event.
        /// </summary>
        private int timeoutErrorCount;

        /// <summary>
        /// Time of the first timeout in the current streak. MaxValue means there is no streak; the
        /// elapsed time is then negative, so the window test cannot pass.
        /// </summary>
        private DateTime timeoutErrorsStarted = DateTime.MaxValue;
        private event TimedOutCommandThresholdReachedEvent timeoutHandler; 

        private void InvokeTimeoutHandler(EventArgs eventArgs)
        {
            if (timeoutHandler != null)
            {
                timeoutHandler(this, eventArgs);
            }
        }
        public Boolean ErrorTrackingEnabled
        {
            get {
                lock (ERROR_TRACKING_SETTINGS_LOCK) {
                    return m_errorTrackingEnabled; 
                }
            }
            set {
                lock (ERROR_TRACKING_SETTINGS_LOCK) {
                    this.m_errorTrackingEnabled = value; 
                }
            }
        }

        public int TimeoutErrorThreshold { get; set; }
        public TimeSpan TimeoutErrorWindow { get; set; }


        private object COMMANDS_TRACKING_LOCK = new object();
        /// <summary>
        /// Holds stamps gathered since the last evaluation, plus those it put back. In this class
        /// every access takes COMMANDS_TRACKING_LOCK.
        /// </summary>
        internal List<MiTAICommandStamp> m_allCommandStamps = new List<MiTAICommandStamp>();

        private event MiTAIEngine.MiTAIErrorHandler mitaiErrorHandler;
        private void InvokeMitaiErrorHandler(MiTAIErrorEventArgs e)
        {
            if (this.mitaiErrorHandler != null)
            {
                mitaiErrorHandler(this, e);
            }
        }

        public event MiTAIEngine.MiTAIErrorHandler MiTAIError
        {
            add { this.mitaiErrorHandler += value; }
            remove { this.mitaiErrorHandler -= value; }
        }

        public event TimedOutCommandThresholdReachedEvent TimedOutCommandThresholdReached
        {
            add { this.timeoutHandler += value; }
            remove { this.timeoutHandler -= value; }
        }

        /// <summary>
        /// The timeout defaults require at least 5 timeouts spanning at least 5 minutes. Rate
        /// evaluation still needs Start; the timeout streak is tracked from the first result
        /// whenever tracking is enabled.
        /// </summary>
        public MitaiErrorRateMonitor(MitaiPbxConnection pbx, bool enableTracking)
        {
            this.Pbx = pbx;
            this.TimeoutErrorThreshold = 5;
            this.TimeoutErrorWindow = TimeSpan.FromMinutes(5.0);
            this.ErrorTrackingEnabled = enableTracking;
        }

        /// <summary>
        /// Fatal results skip the enabled flag and all counting. Non-fatal results are dropped
        /// entirely when tracking is off, so neither the rate list nor the timeout streak advances.
        /// </summary>
        public void HandleCommandResult(MITAI_RETURN_CODE returnCode, Guid commandTag, bool isFatal)
        {
            if (isFatal)
            {
                FireFatalErrorEvent();
                return;
            }

            if (!this.m_errorTrackingEnabled)
            {
                return;
            }

            MiTAICommandStamp commandStamp = new MiTAICommandStamp(commandTag, GetCurrentTime(), returnCode);

            AddToCommandStampList(commandStamp);

            // Timeout thresholds are also checked right here, so a streak can fire on the result
            // path without waiting for the checker thread.
            CheckForTimeout(returnCode);
        }

        public void Start()
        {
            this.StartErrorCheckerThread();
        }

        /// <summary>
        /// Only congestion and the two server-timeout codes extend the streak; any other code,
        /// success included, breaks it. Example with the defaults: timeouts arrive at minutes 0, 1,
        /// 2, 3, 4 and 5. At minute 4 the count is 5 but only 4 minutes have passed, so nothing
        /// fires. At minute 5 the count is 6 and 5 minutes have passed, so the event fires.
        /// </summary>
        private void CheckForTimeout(MITAI_RETURN_CODE returnCode)
        {
            lock (this.TIMEOUT_TRACKING_LOCK)
            {
                if (returnCode == MITAI_RETURN_CODE.SXERR_CONGESTION ||
                    returnCode == MITAI_RETURN_CODE.SXERR_HCI_SERVER_TIMEOUT_ERROR ||
                    returnCode == MITAI_RETURN_CODE.SXERR_MITAI_SERVER_TIMEOUT_ERROR)
                {
                    UpdateErrorCount();
                }
                else
                {
                    ResetTimeoutCounter();
                }
            }

            PerformTimeoutEvaluation();
        }

        /// <summary>
        /// The test and the reset happen together under the lock, so the result path and the
        /// checker thread cannot both fire for the same streak. The handler runs after the lock is
        /// released, so subscribers never run while holding it.
        /// </summary>
        private void PerformTimeoutEvaluation()
        {
            bool thresholdsExceeded = false;
            lock (this.TIMEOUT_TRACKING_LOCK)
            {
                if (TimeoutThresholdsExceeded == true)
                {
                    ResetTimeoutCounter();
                    thresholdsExceeded = true;
                }
            }
            if (thresholdsExceeded)
            {
                InvokeTimeoutHandler(new EventArgs());
            }
        }

        /// <summary>
        /// Both conditions must hold: enough timeouts, and a streak lasting at least
        /// TimeoutErrorWindow. Its only caller holds TIMEOUT_TRACKING_LOCK.
        /// </summary>
        private Boolean TimeoutThresholdsExceeded
        {
            get
            {
                return ((timeoutErrorCount >= TimeoutErrorThreshold) &&
                        (((GetCurrentTime() - timeoutErrorsStarted) >= TimeoutErrorWindow)));
            }
        }

        /// <summary>
        /// Only the first timeout of a streak sets the start time, because any real time is earlier
        /// than the MaxValue left by a reset.
        /// </summary>
        private void UpdateErrorCount()
        {
            DateTime currentTime = GetCurrentTime();

            if (timeoutErrorsStarted > currentTime)
            {
                timeoutErrorsStarted = currentTime;
            }

            timeoutErrorCount += 1;
        }

        private void ResetTimeoutCounter()
        {
            timeoutErrorsStarted = DateTime.MaxValue;
            timeoutErrorCount = 0;
        }

        /// <summary>
        /// Virtual so a subclass can supply its own clock; every time comparison in this class goes
        /// through it.
        /// </summary>
        protected virtual DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        // Don't consider unused because called from outside.
        public void HandleFatalError(Boolean isOSException)
        {
            // Always fires the fatal event, whatever the tracking flag says; isOSException only
            // changes the logged text.
            FireFatalErrorEvent(isOSException);
        }

        /// <summary>
        /// The flag is checked again here, so a result arriving just as tracking is turned off is
        /// dropped. Failures are logged rather than thrown, so the caller's result handling carries
        /// on.
        /// </summary>
        private void AddToCommandStampList(MiTAICommandStamp commandStamp)
        {
            try
            {
                if (this.m_errorTrackingEnabled)
                {
                    lock (this.COMMANDS_TRACKING_LOCK)
                    {
                        this.m_allCommandStamps.Add(commandStamp);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Exception, new Token(typeof (MitaiErrorRateMonitor)), "{0} {1}", new object[] { e.Message, e.StackTrace });
            }
        } //AddToCommandStampList

        /// <summary>
        /// If the thread is still alive this only logs. A missing or finished thread is replaced,
        /// and the stop flag is cleared first so the new loop actually runs.
        /// </summary>
        private void StartErrorCheckerThread()
        {
            if (this.errorTrackingThread == null || !this.errorTrackingThread.IsAlive)
            {
                this.errorCheckerStopRequested = false;
                errorTrackingThread = new Thread(new ThreadStart(this.EvaluateErrorRate));
                errorTrackingThread.IsBackground = true;
                errorTrackingThread.Name = string.Format("MiTAI Error Tracking Thread");
                errorTrackingThread.Start();

                Logger.Log(Level.Debug, new Token(typeof (MitaiErrorRateMonitor)), "MiTAI Error Tracking Thread started");
            }
            else {
                Logger.Log(Level.Debug, new Token(typeof (MitaiErrorRateMonitor)), "MiTAI Error Tracking Thread already started!");
            }
        } //StartErrorCheckerThread

        /// <summary>
        /// The stop flag is set before the event, so when the wait returns early the loop ends
        /// after its current evaluation. A thread that has not ended within two seconds is aborted,
        /// and EvaluateErrorRate handles the abort by turning tracking off. errorTrackingThread
        /// must be non-null when this is called.
        /// </summary>
        private void TerminateFatalErrorCheckerThread()
        {
            //Let thread die nicely.
            this.errorCheckerStopRequested = true;
            this.errorAutoResetEvent.Set();

            bool threadExitedSuccessfully = this.errorTrackingThread.Join(TimeSpan.FromSeconds(2));
            if (!threadExitedSuccessfully)
            {
                Logger.Log(Level.Warning, new Token(typeof (MitaiErrorRateMonitor)), "MiTAI Error Tracking Thread did not respond to exit event, aborting");
                this.errorTrackingThread.Abort();
            }

            errorTrackingThread = null;
        } //TerminateFatalErrorCheckerThread

        /// <summary>
        /// Lists the codes counted as failures in the error ratio. Any other code, success
        /// included, adds only to the total.
        /// </summary>
        private static Boolean IsCriticalError(MITAI_RETURN_CODE returnCode)
        {
            switch (returnCode)
            {
                case MITAI_RETURN_CODE.SXERR_FAIL:
                case MITAI_RETURN_CODE.SXERR_NOT_INITIALIZED:
                case MITAI_RETURN_CODE.SXERR_NONTERMINAL_COMMS_ERROR:
                case MITAI_RETURN_CODE.SXERR_OUT_OF_MEMORY:
                case MITAI_RETURN_CODE.SXERR_CONGESTION:
                case MITAI_RETURN_CODE.SXERR_PBX_NOT_OPEN:
                case MITAI_RETURN_CODE.SXERR_CANNOT_GET_SHARED_MEMORY:
                case MITAI_RETURN_CODE.SXERR_LAN_FAILING:
                case MITAI_RETURN_CODE.SXERR_LAN_TIMEOUT:
                case MITAI_RETURN_CODE.SXERR_INVALID_LAN_MSG:
                case MITAI_RETURN_CODE.SXERR_SERVICE_FULL:
                case MITAI_RETURN_CODE.SXERR_CANNOT_CONNECT_SERVICE:
                case MITAI_RETURN_CODE.SXERR_LAN_PARSER_FAILED:
                case MITAI_RETURN_CODE.SXERR_LAN_ENCODER_FAILED:
                case MITAI_RETURN_CODE.SXERR_SERVER_NOT_READY:
                case MITAI_RETURN_CODE.SXERR_HCI_SERVER_TIMEOUT_ERROR:
                case MITAI_RETURN_CODE.SXERR_MITAI_SERVER_TIMEOUT_ERROR:
                case MITAI_RETURN_CODE.SXERR_MITAI_APPS_ACK_TIMEOUT:
                case MITAI_RETURN_CODE.SXERR_MITAI_APPS_TIMEOUT:
                case MITAI_RETURN_CODE.SXERR_HCI_SERVICE_NOT_FOUND:
                case MITAI_RETURN_CODE.SXERR_MITAI_INTERNAL:
                    return true;

                default:
                    return false;
            }
        } //IsCriticalError

        /// <summary>
        /// An abort is cancelled with ResetAbort and turns tracking off, so later results are no
        /// longer recorded. Any other exception is logged and ends the thread; Start can then
        /// create a new one.
        /// </summary>
        protected void EvaluateErrorRate()
        {
            try
            {
                // The loop ends only when a stop is requested; the wait below returns early if
                // the event is set.
                while (!this.errorCheckerStopRequested)
                {
                    PerformErrorRateWait();
                    PerformErrorRateEvaluation();
                }
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
                this.m_errorTrackingEnabled = false;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Exception, new Token(typeof (MitaiErrorRateMonitor)), e.ToString());
            }
        }//EvaluateErrorRate

        /// <summary>
        /// Virtual so a subclass can change the pacing. It returns when the 30 seconds are up or
        /// when errorAutoResetEvent is set.
        /// </summary>
        protected virtual void PerformErrorRateWait()
        {
            this.errorAutoResetEvent.WaitOne(30000, false); //every 30 seconds.
        }

        /// <summary>
        /// At each evaluation, stamps older than the current time minus this span are dropped.
        /// </summary>
        public TimeSpan ErrorSlidingWindow {
            get {
                lock (this.ERROR_TRACKING_SETTINGS_LOCK) {
                    return this.errorSlidingWindow;
                }
            }
            set {
                lock (this.ERROR_TRACKING_SETTINGS_LOCK)
                {
                    this.errorSlidingWindow = value; }
                }
            }

        /// <summary>
        /// Gets or sets the error ratio threshold 
        /// When the error ratio reaches this value, the 
        /// ErrorThresholdReachedEvent is fired.
        /// </summary>
        public float ErrorRateThreshold {
            get { lock (ERROR_TRACKING_SETTINGS_LOCK) { return this.errorRate; } }
            set { lock (ERROR_TRACKING_SETTINGS_LOCK) { this.errorRate = value; } }
        }

        /// <summary>
        /// Minimum number of stamps in the window before the ratio can fire, so a few failures in a
        /// quiet period do not trigger the event.
        /// </summary>
        public int ErrorMinCommandThreshold {
            get { lock (ERROR_TRACKING_SETTINGS_LOCK) { return this.minCommandForError; } }
            set { lock (ERROR_TRACKING_SETTINGS_LOCK) { this.minCommandForError = value; } }
        }

        /// <summary>
        /// Takes the whole stamp list under the lock and works on a copy, so results can keep
        /// arriving meanwhile. If the event fires, the stamps are not put back and counting starts
        /// afresh; otherwise the stamps kept in the window go back for the next pass.
        /// </summary>
        protected void PerformErrorRateEvaluation()
        {
            if (!this.m_errorTrackingEnabled)
            {
                return;
            }

            try
            {
                // Lets a streak that already spans the window fire even when no new results
                // arrive.
                PerformTimeoutEvaluation();

                List<MiTAICommandStamp> localAllCommands = new List<MiTAICommandStamp>();
                lock (this.COMMANDS_TRACKING_LOCK)
                {
                    localAllCommands.AddRange(this.m_allCommandStamps);
                    this.m_allCommandStamps.Clear();
                }

                TrimCommandList(localAllCommands);

                int totalFailCount = GetTotalFailCount(localAllCommands);
                // An empty window divides by 1 and gives a ratio of 0; with the default minimum of
                // 20 commands, the count test fails in any case.
                int totalCount = localAllCommands.Count > 0 ? localAllCommands.Count : 1;

                float currentErrorRatio = (float) totalFailCount / (float) totalCount;

                // Example with the defaults: 20 stamps with 5 critical give 5/20 = 0.25, which
                // meets 0.25, and 20 meets 20, so the event fires. 19 stamps with 10 critical do
                // not fire, because the count is too low.
                if ((currentErrorRatio >= this.ErrorRateThreshold) &&
                    (totalCount >= this.ErrorMinCommandThreshold))
                {
                    Logger.Log(Level.Exception, new Token(typeof (MitaiErrorRateMonitor)), "ERROR: MITAI ENGINE HAS ENCOUNTERED A RATE OF {0}% FATAL MITAI ERRORS. Notifying all listeners.", currentErrorRatio * 100);
                    FireErrorEvent(totalCount, totalFailCount, currentErrorRatio, this.ErrorRateThreshold, this.ErrorSlidingWindow.TotalMinutes);
                }
                else if (localAllCommands.Count > 0)
                {
                    // Stamps put back here land after any that arrived during the evaluation, so
                    // the list is not in time order. TrimCommandList checks every entry, so the
                    // order does not matter.
                    lock (this.COMMANDS_TRACKING_LOCK)
                    {
                        this.m_allCommandStamps.AddRange(localAllCommands);
                    }
                }

                int timedOutCommandCount = GetTimedOutCommandCount(localAllCommands);

                localAllCommands.Clear();
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Exception, new Token(typeof (MitaiErrorRateMonitor)), "Unexpected error checking error rate: {0} {1}", new object[] { e.Message, e.StackTrace });
            }
        } //PerformErrorRateEvaluation

        private static Int32 GetTotalFailCount(IEnumerable<MiTAICommandStamp> localAllCommands)
        {
            int total = 0;
            foreach (MiTAICommandStamp stamp in localAllCommands)
            {
                if (IsCriticalError(stamp.MiTAIReturnCode))
                {
                    total += 1;
                }
            }
            return total;
        }

        private static Int32 GetTimedOutCommandCount(IEnumerable<MiTAICommandStamp> localAllCommands)
        {
            int total = 0;
            foreach (MiTAICommandStamp stamp in localAllCommands)
            {
                if (IsTimedOutCommand(stamp))
                {
                    total += 1;
                }
            }
            return total;
        }

        /// <summary>
        /// Removes entries in place. The index moves on only when an entry is kept, because a
        /// removal shifts the next entry into the same slot. Example: with now = T and a 5-minute
        /// window, a stamp from T minus 6 minutes is removed and one from T minus 4 minutes is
        /// kept.
        /// </summary>
        private void TrimCommandList(IList<MiTAICommandStamp> localAllCommands)
        {
            DateTime slidingWindow = GetCurrentTime().Subtract(ErrorSlidingWindow);

            for (int i = 0; i < localAllCommands.Count; )
            {
                MiTAICommandStamp stamp = localAllCommands[i];
                if (stamp.ExecutionCompleteTime < slidingWindow)
                {
                    localAllCommands.Remove(stamp);
                }
                else
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// A wider set than the streak codes in CheckForTimeout: it also includes the LAN timeout,
        /// too many blocking commands and the two apps timeouts.
        /// </summary>
        private static bool IsTimedOutCommand(MiTAICommandStamp stamp)
        {
            switch (stamp.MiTAIReturnCode)
            {
                case MITAI_RETURN_CODE.SXERR_CONGESTION:
                case MITAI_RETURN_CODE.SXERR_LAN_TIMEOUT:
                case MITAI_RETURN_CODE.SXERR_TOO_MANY_BLOCKING_CMDS:
                case MITAI_RETURN_CODE.SXERR_HCI_SERVER_TIMEOUT_ERROR:
                case MITAI_RETURN_CODE.SXERR_MITAI_SERVER_TIMEOUT_ERROR:
                case MITAI_RETURN_CODE.SXERR_MITAI_APPS_ACK_TIMEOUT:
                case MITAI_RETURN_CODE.SXERR_MITAI_APPS_TIMEOUT:
                    return true;

                default:
                    return false;
            }
        }

        protected void FireFatalErrorEvent()
        {
            FireFatalErrorEvent(false);
        }

        /// <summary>
        /// The fatal event carries zero counts and a zero window. Pbx must be set, because its
        /// MediaID and Address are read here.
        /// </summary>
        private void FireFatalErrorEvent(bool isApiOSException)
        {
            Logger.Log(Level.Exception, new Token(typeof (MitaiErrorRateMonitor)), "FATAL ERROR - FIRING FATAL ERROR EVENT - API OS Exception:[{0}]", isApiOSException);

            MiTAIErrorEventArgs args = new MiTAIErrorEventArgs(Pbx.MediaID, Pbx.Address, 0, 0, 0, 0, TimeSpan.FromMinutes(0));
            args.FatalError = true;
            InvokeMitaiErrorHandler(args);
        } //FireFatalErrorEvent

        /// <summary>
        /// Passes the measured totals, ratio, threshold and window on to subscribers; FatalError is
        /// false, which sets this event apart from the fatal path.
        /// </summary>
        protected void FireErrorEvent(int totalCount, int totalFailCount, float currentErrorRatio,
            float errorRatioThreshold, double slidingWindowMinutes)
        {
            MiTAIErrorEventArgs eventArgs = new MiTAIErrorEventArgs(Pbx.MediaID, Pbx.Address, totalCount, totalFailCount, currentErrorRatio,
                errorRatioThreshold, TimeSpan.FromMinutes(slidingWindowMinutes));
            eventArgs.FatalError = false;
            InvokeMitaiErrorHandler(eventArgs);
        }//FireErrorEvent
    }
}
