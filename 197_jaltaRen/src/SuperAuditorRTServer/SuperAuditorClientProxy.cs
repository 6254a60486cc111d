/*
 * Serves one connected auditor client. The network side queues incoming messages through
 * HandleBasedOnType, and a dedicated background worker handles them in arrival order. Each proxy
 * owns a replay session from the auditor manager, created in the constructor and recreated by a
 * day load if it was disposed. The replay handlers drive that session and acknowledge with the
 * message's sequence number and a result code. Monitor processing reads devices from the session's
 * statistics manager and, while the session is zooming, sends zoom progress instead of monitors.
 * ReleaseSession ends the worker, which then stops and disposes the session under m_sessionLock,
 * the same lock ProcessMonitors holds.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.SuperAuditor;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Net.Sockets;
using jaltaRen.RTServer;
using jaltaRen.RTStream;

namespace jaltaRen.SuperAuditorRTServer
{
    public class SuperAuditorClientProxy : RTClientProxy
    {
        protected SAudSession m_session = null;
        public SAudSession Session
        {
            get { return m_session; }
        }

        protected StatisticMgr m_statsMgr = null;

        Thread m_worker = null;
        /// <summary>
        /// Volatile so the worker sees ReleaseSession's write without taking a lock.
        /// </summary>
        volatile bool m_Running = false;
        /// <summary>
        /// Set on each enqueue and by ReleaseSession. It wakes the worker from its 10-second wait.
        /// </summary>
        AutoResetEvent m_event;
        private readonly object m_sessionLock = new object();
        /// <summary>
        /// Guarded by locking the queue object itself, both here and on the enqueue side.
        /// </summary>
        Queue<ClientMsg> m_msgs;

        public SuperAuditorClientProxy(SuperAuditorServer server, ServerMessagePool messagePool, ClientHandler clientSocket)
            : base(server, messagePool, clientSocket)
        {
            // SuperAuditorServer.RemoveClient relies on this type before casting the proxy to this
            // class.
            m_clientType = ClientType.eSuperAuditor;

            // The session exists before the worker starts, so the first handlers find it.
            CreateAuditorSession();

            m_event = new AutoResetEvent(false);
            m_msgs = new Queue<ClientMsg>();

            m_Running = true;
            m_worker = new Thread(ProcessMsgs);
            m_worker.Name = "SuperAuditorClientProxy Thread";
            m_worker.IsBackground = true;
            m_worker.Start();            
        }

        /// <summary>
        /// Clearing the flag and signalling the event lets the worker leave its wait at once
        /// instead of after up to ten seconds. The worker then releases the session once its
        /// current message is done, so no handler meets a released session.
        /// </summary>
        public void ReleaseSession()
        {
            m_Running = false;
            m_event.Set();
        }

        private void ProcessMsgs()
        {
            int msgCount = 0;
            ClientMsg msg;

            while (m_Running)
            {
                msgCount = 0;
                // Each pass sleeps one second before draining. A message that wakes the worker is
                // therefore handled about a second after arrival.
                Thread.Sleep(TimeSpan.FromSeconds(1));

                lock(m_msgs)
                {
                    // The count is reread after each message, so messages queued while one is
                    // handled are processed in the same pass.
                    msgCount = m_msgs.Count;
                }

                msg = null;
                while (msgCount > 0)
                {
                    lock(m_msgs)
                    {
                        msg = m_msgs.Dequeue();
                    }

                    // After release, the message just dequeued and any still queued are dropped
                    // without an acknowledgement.
                    if (!m_Running)
                        break;

                    switch (msg.MsgType)
                    {
                        case ClientMsgType.Login:
                            OnSALogin(msg as ClientLoginMsg);
                            break;
                        case ClientMsgType.WatchDog:
                            OnSAWatchDog(msg as ClientWatchDogMsg);
                            break;
                        case ClientMsgType.Monitor:
                            OnSAMonitor(msg as MonitorMsg);
                            break;
                        case ClientMsgType.ReplayLoadDay:
                            OnLoadDay(msg as ReplayLoadDayMsg);
                            break;
                        case ClientMsgType.ReplayPlay:
                            OnPlay(msg as ReplayPlayMsg);
                            break;
                        case ClientMsgType.ReplayForward:
                            ClientMsg peek = null;
                            lock (m_msgs)
                            {
                                if (m_msgs.Count > 0)
                                {
                                    peek = m_msgs.Peek();
                                }
                            }
                            // Runs of forward requests are collapsed to the last one. For example,
                            // with F1, F2 and Stop queued, F1 sees F2 next and is skipped, and F2
                            // sees Stop and runs. Only F2 gets an acknowledgement, because
                            // OnForward sends it.
                            if (peek == null || peek.MsgType != ClientMsgType.ReplayForward)
                            {
                                OnForward(msg as ReplayForwardMsg);
                            }
                            break;
                        case ClientMsgType.ReplayStop:
                            OnStop(msg as ReplayStopMsg);
                            break;
                        case ClientMsgType.ReplayPause:
                            OnPause(msg as ReplayPauseMsg);
                            break;
                        default:
                            base.HandleBasedOnType(msg);
                            break;
                    }

                    lock(m_msgs)
                    {
                        msgCount = m_msgs.Count;
                    }
                }
                // The auto-reset event stays set if a message arrived during draining, so this
                // wait then returns at once.
                m_event.WaitOne(TimeSpan.FromSeconds(10));
            }

            // Taken out under the lock, so the monitor pass sees the session whole or not at all.
            // The event handler is detached before disposal so a late zoom-complete cannot reach
            // this proxy.
            SAudSession session;
            lock (m_sessionLock)
            {
                session = m_session;
                m_session = null;
            }
            if (session != null && !session.IsDisposed)
            {
                session.Stop();
                session.AuditZoomCompleteEvent -= AuditorSessionOnAuditZoomCompleteEvent;
                session.Dispose();
            }
        }

        protected override void HandleBasedOnType(ClientMsg msg)
        {
            // Records the receive time and queues the message for the worker. It does no handling
            // on the calling thread.
            m_dtLastMsgReceived = DateTime.Now;
            lock (m_msgs)
            {
                m_msgs.Enqueue(msg);
                m_event.Set();
            }
            return;
        }

        #region Message Handlers

        protected void OnSALogin(ClientLoginMsg msg)
        {
            // Login messages declaring any other client type are ignored without a reply from this
            // class.
            if (msg.ClientType == ClientType.eSuperAuditor)
                OnLogin(msg);
        }

        protected void OnSAWatchDog(ClientWatchDogMsg msg)
        {
            //handle non-login msg
            if (m_bLoggedIn)
                OnWatchDog(msg);
        }

        protected void OnSAMonitor(MonitorMsg msg)
        {
            if (msg.MonitorType == MonitorType.ConfigSAPBXTime)
            {
                AddSAPBXTimeMonitor(msg);
                return;
            }
            OnMonitor(msg);
        }

        protected RTServerReturnCode AddSAPBXTimeMonitor(MonitorMsg msg)
        {
            RTServerReturnCode ret = RTServerReturnCode.Failure;
            try
            {
                // Devices come from the session's statistics manager. With no live session
                // DeviceMgrAccessors is null, the call throws, the empty catch swallows it, and
                // the method returns Failure.
                IStatisticsMedia mgtMediaServer = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey) as IStatisticsMedia;
                if (mgtMediaServer != null)
                {
                    String mKey = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                    // An existing monitor for the same type and device is reused, so a repeated
                    // persistent request replaces the entry with the same object.
                    SrvrMonitor srvrmonitor = m_monitors.ContainsKey(mKey) ? m_monitors[mKey] : new SrvrMonitor(mgtMediaServer as Device, mgtMediaServer.TimeData, SrvrMsgType.PBXTime);
                    if (msg.IsPersistent)
                        m_monitors[mKey] = srvrmonitor;
                    else
                        base.SendMsg(m_messagePool.GetMonitorMessage(srvrmonitor));
                    ret = RTServerReturnCode.Success;                    
                }
            }
            catch { }
            return ret;
        }

        protected void OnLoadDay(ReplayLoadDayMsg msg)
        {
            RTServerReturnCode ret = RTServerReturnCode.Success;
            try
            {
                if (m_bLoggedIn)
                {
                    if (IsAuditorNullOrDisposed())
                    {
                        // A day load is the only handler that recreates a missing or disposed
                        // session. The other replay handlers simply do nothing without one.
                        CreateAuditorSession();
                    }

                    base.SendMsg(new SrvrReplayStatusMsg(msg.Day, ReplayStatusTypes.Load, 0));
                    m_session.LoadDay(msg.Day);

                    // && binds before ||, so Complete at 100 is sent when the day did not load, or
                    // loaded with state INVALID. Otherwise the current load progress is sent.
                    if (m_session.IsDayLoaded && m_session.State == EXECUTION_STATE.INVALID || m_session.IsDayLoaded == false)
                    {
                        base.SendMsg(new SrvrReplayStatusMsg(msg.Day, ReplayStatusTypes.Complete, 100));
                    }
                    else
                    {
                        base.SendMsg(new SrvrReplayStatusMsg(msg.Day, ReplayStatusTypes.Load, m_session.LoadProgress));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
                ret = RTServerReturnCode.Failure;
            }
            finally
            {
                // The acknowledgement is sent in every case. It reports Success even when the
                // client is not logged in and nothing was done.
                SendMsg(new SrvrAckMsg(msg.SeqNumber, RealtimeRCType.RTServer, (int)ret));
            }

        }

        protected void OnPlay(ReplayPlayMsg msg)
        {
            RTServerReturnCode ret = RTServerReturnCode.Success;
            try
            {
                if (m_bLoggedIn && !IsAuditorNullOrDisposed())
                {
                    // The speed is applied before Play. Playback covers one day starting at the
                    // requested time.
                    m_session.Multiplier = msg.Speed;

                    m_session.Play(msg.StartTime, TimeSpan.FromDays(1));
                }

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
                ret = RTServerReturnCode.Failure;
            }
            finally
            {
                SendMsg(new SrvrAckMsg(msg.SeqNumber, RealtimeRCType.RTServer, (int)ret));
            }
        }

        protected void OnForward(ReplayForwardMsg msg)
        {
            RTServerReturnCode ret = RTServerReturnCode.Success;

            try
            {
                if (m_bLoggedIn && !IsAuditorNullOrDisposed())
                {
                    m_session.SkipAhead(msg.StartTime, msg.FwdAmount);

                    // Update auditor stats time
                    DateTime linaacdtime = m_session.StatisticMgr.GetACDTimeByMedia("0");
                    // Keeps the date from media "0"'s current time and replaces its time of day.
                    // For example, a current time of 14:05, StartTime 09:00 and FwdAmount 00:30
                    // give 09:30 on that date for all media servers.
                    DateTime lvaacdtime = linaacdtime.Date;
                    lvaacdtime = lvaacdtime.Add(msg.StartTime);
                    lvaacdtime = lvaacdtime.Add(msg.FwdAmount);
                    m_session.StatisticMgr.SetAllMediaServersTime(lvaacdtime);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
                ret = RTServerReturnCode.Failure;
            }
            finally
            {
                SendMsg(new SrvrAckMsg(msg.SeqNumber, RealtimeRCType.RTServer, (int)ret));
            }
        }

        protected void OnStop(ReplayStopMsg msg)
        {
            RTServerReturnCode ret = RTServerReturnCode.Success;

            try
            {
                if (m_bLoggedIn && !IsAuditorNullOrDisposed())
                {
                    // Stop, like Pause below, is skipped when there is no live session, but an
                    // acknowledgement with Success is still sent.
                    m_session.Stop();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
                ret = RTServerReturnCode.Failure;
            }
            finally
            {
                SendMsg(new SrvrAckMsg(msg.SeqNumber, RealtimeRCType.RTServer, (int)ret));
            }
        }

        protected void OnPause(ReplayPauseMsg msg)
        {
            RTServerReturnCode ret = RTServerReturnCode.Success;

            try
            {
                if (m_bLoggedIn && !IsAuditorNullOrDisposed())
                {
                    m_session.Pause();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
                ret = RTServerReturnCode.Failure;
            }
            finally
            {
                SendMsg(new SrvrAckMsg(msg.SeqNumber, RealtimeRCType.RTServer, (int)ret));
            }
        }

        #endregion Message Handlers

        #region Monitors and stats

        protected override void ProcessMonitors(bool bForceSend)
        {
            // Holding m_sessionLock prevents the worker's teardown from disposing the session in
            // the middle of a monitor pass.
            lock (m_sessionLock)
            {
                if (!IsAuditorNullOrDisposed())
                {
                    if (m_session.IsZooming)
                    {
                        // While zooming, only zoom progress is sent, and the server's
                        // temporary-stats reset skips this session because of this flag.
                        m_session.CanResetTemporaryStats = false;

                        SrvrMsg zoomMsg = new SrvrReplayStatusMsg(m_session.Day, ReplayStatusTypes.Zoom, m_session.ZoomProgress);
                        base.SendMsg(zoomMsg);

                        return;                    
                    }
                    else
                    {
                        m_session.CanResetTemporaryStats = true;
                    }
                }

                // Also runs when there is no session. Monitor data is then looked up through a
                // null DeviceMgrAccessors by the base class.
                base.ProcessMonitors(bForceSend);
                m_messagePool.Flush();
            }
        }

        protected override StatisticMgr DeviceMgrAccessors
        {
            get
            {
                StatisticMgr deviceMgr = null;
                if (!IsAuditorNullOrDisposed())
                {
                    // Monitors read from the replay session's statistics rather than a shared
                    // manager, so each client sees its own replay state.
                    deviceMgr = m_session.StatisticMgr;
                }

                return deviceMgr;
            }
        }

        private void CreateAuditorSession()
        {
            m_session = SuperAuditorMgr.GetInstance().CreateSession();
            // The handler added here is removed in the worker's teardown before disposal.
            m_session.SAudClientProxy = this;
            m_session.AuditZoomCompleteEvent += AuditorSessionOnAuditZoomCompleteEvent;
        }

        private bool IsAuditorNullOrDisposed()
        {
            if (m_session == null)
            {
                return true;
            }

            return m_session.IsDisposed;
        }

        private void AuditorSessionOnAuditZoomCompleteEvent(object sender, EventArgs e)
        {
            if (!IsAuditorNullOrDisposed())
            {
                // Runs on whatever thread raises the event and takes no lock.
                SendMsg(new SrvrReplayStatusMsg(m_session.Day, ReplayStatusTypes.Zoom, m_session.ZoomProgress));
            }
        }

        #endregion Monitors and stats        
    }
}
