/*
 * Runs a monitor-type MiAudio phone. The static Initialize sets up the library for a monitoring
 * application, and the overridden PhoneThread polls the device until mRunning is cleared. The
 * thread refreshes the cached status once at start and again whenever mStatusUpdateTimeout
 * expires, and between refreshes it takes events one at a time. Audio open/close events update
 * mRxOpened and mTxOpened, configuration changes restart the status timer, shared memory errors
 * are logged, and DTMF events are consumed with no action. When no event is waiting, the thread
 * waits on mEvent for up to mPollTimeout.
 */
namespace jaltaRen.MiAudioLib
{
    using Framework.Common.Logging;
    using System;
    using System.Reflection;
    using System.IO;

    public class MiAudioPhoneMonitor : MiAudioPhone
    {
        /// <summary>
        /// Returns the base Initialize result. Logs go to a PF folder beside the executing
        /// assembly: for an assembly at C:\App\Lib.dll that is C:\App\PF.
        /// </summary>
        public static bool Initialize()
        {
            return Initialize(PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP,           // App Type
                              Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "PF"),        // Log File Path
                              String.Empty,                                                                               // Logging Level
                              512);                                                                                       // Poll Timeout
        }

        /// <summary>
        /// Only the port, DN and gateway are supplied; the three remaining string arguments of the
        /// base constructor are empty.
        /// </summary>
        public MiAudioPhoneMonitor(int portID, string DN, string ipGateway)
          : base(portID, DN, ipGateway, String.Empty, String.Empty, String.Empty)
        {
        }

        protected override void PhoneThread()
        {
            try
            {
                // The timer is enabled before the first status read, so the periodic refresh in
                // the loop counts from thread start.
                mStatusUpdateTimeout.Enabled = true;
                PF_MiAUDIO_STATUS status = new PF_MiAUDIO_STATUS();
                
                if (MiAudioInterface.GetStatus(ref mID, ref status) == PF_MiAUDIO_RC.SUCCESS)
                {
                    // The comparison must read mPhoneStatus before the next line replaces it. In
                    // every branch, mPrimeLineState ends equal to the new LED value. If GetStatus
                    // fails, both cached fields keep their previous values.
                    if (status.m_ePrimeLineLED != mPrimeLineState || status.m_strLCDDisplayLine1 != mPhoneStatus.m_strLCDDisplayLine1)
                    {
                        mPrimeLineState = status.m_ePrimeLineLED;
                    }
                    mPhoneStatus = status;
                }

                while (mRunning)
                {
                    try
                    {

                        // If it's time to update the status, then do it here and reset the timer
                        if (mStatusUpdateTimeout.TimeoutExceeded())
                        {
                            // Reset comes before the status call, so the next refresh is timed
                            // from the start of this one even if GetStatus fails.
                            mStatusUpdateTimeout.Reset();
                            status = new PF_MiAUDIO_STATUS();
                            if (MiAudioInterface.GetStatus(ref mID, ref status) == PF_MiAUDIO_RC.SUCCESS)
                            {
                                if (status.m_ePrimeLineLED != mPrimeLineState || status.m_strLCDDisplayLine1 != mPhoneStatus.m_strLCDDisplayLine1)
                                {
                                    mPrimeLineState = status.m_ePrimeLineLED;
                                }
                                mPhoneStatus = status;
                            }
                        }

                        PF_MiAUDIO_EVENT event_ = new PF_MiAUDIO_EVENT();
                        // An event counts only if the call succeeds and returns something other
                        // than NO_MSG; anything else falls to the wait branch.
                        if ((MiAudioInterface.GetEvent(ref mID, ref event_) == PF_MiAUDIO_RC.SUCCESS) &&
                            (event_.m_MSG != PF_MiAUDIO_MSG.NO_MSG))
                        {
                            // Listening for IP change and start reset timeout
                            if (event_.m_MSG == PF_MiAUDIO_MSG.MINET_CONFIG_CHANGED)
                            {
                                // Re-enabling as well as resetting means a config change forces a
                                // status refresh one timeout later, even if the timer had been
                                // disabled.
                                mStatusUpdateTimeout.Enabled = true;
                                mStatusUpdateTimeout.Reset();
                            }

                            // DTMF messages are taken off the queue with no further action.
                            if (MiAUDIOEventArgs.IsDTMFMessage(event_.m_MSG))
                            {
                            }
                            else if (MiAUDIOEventArgs.IsAudioMessage(event_.m_MSG))
                            {
                                switch (event_.m_MSG)
                                {
                                    // Only these four messages change the channel flags; other
                                    // audio messages are consumed without effect.
                                    case PF_MiAUDIO_MSG.RX_AUDIO_OPEN:
                                        mRxOpened = true;
                                        break;
                                    case PF_MiAUDIO_MSG.RX_AUDIO_CLOSE:
                                        mRxOpened = false;
                                        break;
                                    case PF_MiAUDIO_MSG.TX_AUDIO_OPEN:
                                        mTxOpened = true;
                                        break;
                                    case PF_MiAUDIO_MSG.TX_AUDIO_CLOSE:
                                        mTxOpened = false;
                                        break;
                                }
                            }
                            else if (MiAUDIOEventArgs.IsSharedMemoryMessage(event_.m_MSG))
                            {
                                Logger.Log(Level.WARNING, string.Format("[{0}] - Shared Memory error received [{1}]", DN, event_.m_MSG.ToString()));
                            }
                        }
                        else
                        {
                            // Setting mEvent wakes the loop early; otherwise it rechecks mRunning
                            // after at most mPollTimeout milliseconds.
                            mEvent.WaitOne((int)mPollTimeout, false);
                        }
                    }
                    catch (System.Threading.ThreadAbortException)
                    {
                        // Clearing mRunning stops the loop. On .NET Framework the abort is
                        // re-raised at the end of this catch block, so the outer catch and the
                        // finally still run.
                        mRunning = false;
                        Logger.Log(Level.WARNING, string.Format("[{0}:{1}] - Event Thread failed to stop in a timely fashion.", DN, IPGateway));
                        break;
                    }
                    catch (Exception e)
                    {
                        // Other exceptions are logged and the loop goes on to the next iteration,
                        // so one failing event or status call does not end monitoring.
                        Logger.Log(Level.ERROR, e.Message + e.StackTrace);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.ERROR, e.Message + e.StackTrace);
            }
            finally
            {
                // Logged on every exit path: when mRunning is cleared, when the thread is aborted
                // or when an exception escapes the loop.
                Logger.Log(Level.INFO, string.Format("[{0}:{1}] - Event Thread stopped.", DN, IPGateway));
            }
        }
    }
}
