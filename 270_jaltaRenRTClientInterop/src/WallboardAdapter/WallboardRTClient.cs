/*
 * Bridges an RTClient connection to COM wallboard clients. COM callers connect, log in and add
 * queue or queue-group monitors through IWallboardRTClient. RTClient events (connection ack,
 * disconnect, login ack, queue stats, media time) are logged and re-raised as COM events. Each
 * outgoing event goes through a Fire helper that invokes every listener separately on the hidden
 * form's thread via Control.Invoke, ignores COMException and counts other failures. The counter is
 * shared by all event types: any successful delivery resets it, and ten counted failures with no
 * success between them trigger a restart request through a service monitor client. The interface
 * methods log exceptions rather than throwing them back to COM.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using jaltaRen.Realtime;
using Timer=System.Threading.Timer;
using Level = jaltaRen.Framework.Common.Logging.Level;
using Logger = jaltaRen.Framework.Common.Logging.Logger;

namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    /// <summary>
    /// ClassInterfaceType.None means COM clients reach the object only through IWallboardRTClient.
    /// ComSourceInterfaces exposes the public events below as connection points for
    /// IWallboardRTClientEvents sinks.
    /// </summary>
    [ComSourceInterfaces(typeof(IWallboardRTClientEvents))]
    [ClassInterface(ClassInterfaceType.None)]
    public class WallboardRTClient : IWallboardRTClient
    {
        /// <summary>
        /// Taken only by Connect and Disconnect when creating or clearing m_rtClient; the other
        /// members read m_rtClient without it.
        /// </summary>
        private object m_lock;
        private string m_enterpriseIP;
        /// <summary>
        /// Null before Connect and again after Disconnect. Login, SetMonitor and RemoveMonitor call
        /// into it without a null check, so while it is null their exception is caught and logged
        /// and the COM caller sees no error.
        /// </summary>
        private RTClient m_rtClient;
        /// <summary>
        /// Every Fire helper calls Invoke on this form, which runs each listener on the thread that
        /// created it (the constructor's thread) and blocks the caller until the listener returns.
        /// </summary>
        private System.Windows.Forms.Form m_syncForm;
        /// <summary>
        /// Counts listener failures since the last successful delivery. All Fire helpers share it,
        /// and IncrementExceptionCount zeroes it on reaching the threshold.
        /// </summary>
        private int m_eventSinkExceptionCount;

        /// <summary>
        /// The count at which IncrementExceptionCount requests a restart and starts counting from
        /// zero again.
        /// </summary>
        private const int MaxConsecutiveErrorCount = 10;

        #region Wallboard OnEvent calls
        /// <summary>
        /// These are raised only through the Fire helpers below, never invoked directly, so every
        /// listener runs on the sync form's thread.
        /// </summary>
        public event ComEventHandler OnConnect;
        public event ComEventHandler OnDisconnect;
        public event LoginStatusHandler OnLoginStatus;
        public event WallboardCommandHandler OnWallboardCommand;
        public event WallboardQueueNowDataHandler OnQueueNowData;
        public event WallboardQueueTotalsDataHandler OnQueueTotalsData;
        /// <summary>
        /// The group events reuse the single-queue delegate types, so group and queue data reach
        /// sinks with identical argument lists.
        /// </summary>
        public event WallboardQueueNowDataHandler OnQueueGroupNowData;
        public event WallboardQueueTotalsDataHandler OnQueueGroupTotalsData;
        public event WallboardServerTimeChangedHandler OnServerTimeChanged;
        #endregion
        #region Properties
        /// <summary>
        /// False before Connect and after Disconnect, because both leave m_rtClient null.
        /// </summary>
        bool IWallboardRTClient.IsConnected => (m_rtClient != null) && m_rtClient.IsConnected;
        /// <summary>
        /// Exposes the live client to the rest of the assembly; it can be null.
        /// </summary>
        internal RTClient RTClient => m_rtClient;
        #endregion

        /// <summary>
        /// Internal, so instances are only created from within this assembly. The form's thread
        /// must keep pumping messages, or every Control.Invoke in the Fire helpers will wait
        /// indefinitely.
        /// </summary>
        internal WallboardRTClient()
        {
            this.m_lock = new object();
            m_eventSinkExceptionCount = 0;
			// This form is used to execute the event sink CALL-OUT in the context of a MFC hidden window
            m_syncForm = new System.Windows.Forms.Form();
            // Opacity 0 keeps the form from flashing when Show runs. Show creates the window
            // handle that Control.Invoke needs, and the form is then hidden.
            m_syncForm.Opacity = 0;
            m_syncForm.Show();
            m_syncForm.Visible = false;
        }

        #region IWallBoarder - IWallboardRTClient
        /// <summary>
        /// Only a call made while no client exists creates one. A second Connect throws inside the
        /// try, and that is only logged, so the existing client and its handlers are left as they
        /// are.
        /// </summary>
        void IWallboardRTClient.Connect(string host, int port)
        {
            const string op = "WallboardRTClient - Connect";
            try
            {
                LoggerUtil.LogInfo(op, "Wallboard Interop connecting - Host:[{0}] Port:[{1}]",
                                  host, port);
                lock (m_lock)
                {
                    if (m_rtClient == null)
                    {
                        m_enterpriseIP = host;
                        m_rtClient = new RTClient(host, port, true);
                        #region Register Event Handlers
                        // The handlers are attached before Connect so that a connection ack
                        // arriving right away is not missed.
                        m_rtClient.ConnectionAck += m_rtClient_ConnectionAck;
                        m_rtClient.DisconnectEvent += m_rtClient_DisconnectEvent;
                        m_rtClient.Ack += m_rtClient_Ack;
                        m_rtClient.Monitors.QueueNow += Monitors_QueueNow;
                        m_rtClient.Monitors.QueueTotals += Monitors_QueueTotals;
                        m_rtClient.Monitors.QueueGroupNow += Monitors_QueueGroupNow;
                        m_rtClient.Monitors.QueueGroupTotals += Monitors_QueueGroupTotals;
                        m_rtClient.DataLink.MediaTimeChanged += DataLink_MediaTimeChanged;
                        #endregion
                        m_rtClient.Connect();
                    }
                    else
                    {
                        throw new InvalidOperationException("RT Client already created");
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerUtil.LogError(op, "Top level interop exception handler - \r\n{0}",
                                  ex.ToString());
            }
        }

        /// <summary>
        /// With no client this only logs; otherwise the client is disconnected and cleared under
        /// the same lock Connect uses.
        /// </summary>
        void IWallboardRTClient.Disconnect()
        {
            const string op = "WallboardRTClient - Disconnect";
            try
            {
                LoggerUtil.LogInfo(op, "Wallboard Interop disconnecting");
                lock (m_lock)
                {
                    // The client is cleared even if it is no longer connected, so a later Connect
                    // can create a new one. Disconnect also stops its connection recovery.
                    if (m_rtClient != null)
                    {
                        m_rtClient.Disconnect();
                        m_rtClient = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerUtil.LogError(op, "Top level interop exception handler - \r\n{0}",
                                  ex.ToString());
            }
        }

        /// <summary>
        /// Returns at once: the login runs on a thread-pool thread through the delegate's
        /// BeginInvoke. The COM caller learns the outcome only from OnLoginStatus, which fires when
        /// the server's Login ack arrives.
        /// </summary>
        void IWallboardRTClient.Login(string username, string password)
        {
            const string op = "WallboardRTClient - Login";
            try
            {
                ThreadStart loginCallback =
                    delegate
                    {
                        // IsConnected is read when the delegate runs on the pool thread, not when
                        // Login was called, so the state can differ from what the caller saw.
                        if (m_rtClient.IsConnected)
                        {
                            m_rtClient.Login(username, password, jaltaRen.RTStream.ClientType.eWallboarder);
                        }
                        else
                        {
                            throw new InvalidOperationException("RTClient must be connected to login");
                        }
                    };

                // EndInvoke rethrows any exception raised inside loginCallback, such as the
                // not-connected InvalidOperationException. That is why it is wrapped here, where
                // the failure is logged and goes no further.
                loginCallback.BeginInvoke(delegate(IAsyncResult result)
                {
                    const string localop = "WallboardRTClient - Login (Async callback)";
                    try
                    {
                        loginCallback.EndInvoke(result);
                    }
                    catch (Exception ex)
                    {
                        LoggerUtil.LogError(localop, "Async callback threw an exception\r\n{0}",
                                            ex.ToString());
                    }
                }, null);
            }
            catch (Exception ex)
            {
                LoggerUtil.LogError(op, "Top level interop exception handler - \r\n{0}",
                                  ex.ToString());
            }
        }

        void IWallboardRTClient.PingWrapper()
        {
            //do nothing, only here to cause a ping timeout if this call hangs
        }

        /// <summary>
        /// devicePkey must parse as a Guid. A malformed or null string throws before the switch, is
        /// logged, and adds no monitor. Each of the four supported types maps to one Add…Monitor
        /// call on RTClient.Monitors; any other type only logs a warning.
        /// </summary>
        void IWallboardRTClient.SetMonitor(MonitorType monitorType, string devicePkey)
        {
            const string op = "WallboardRTClient - SetMonitor";
            try
            {
                var guid = new Guid(devicePkey);
                switch (monitorType)
                {
                    case MonitorType.QTOTALS_MONITOR:
                        m_rtClient.Monitors.AddQueueTotalsMonitor(guid);
                        break;
                    case MonitorType.QNOW_MONITOR:
                        m_rtClient.Monitors.AddQueueNowMonitor(guid);
                        break;
                    case MonitorType.QGRP_TOTALS_MONITOR:
                        m_rtClient.Monitors.AddQueueGroupTotalsMonitor(guid);
                        break;
                    case MonitorType.QGRP_NOW_MONITOR:
                        m_rtClient.Monitors.AddQueueGroupNowMonitor(guid);
                        break;
                    default:
                        LoggerUtil.LogWarning(op, "SetMonitor requested for unsupported type - Type:[{0}]",
                                            monitorType);
                        break;
                }
            }
            catch (Exception ex)
            {
                LoggerUtil.LogError(op, "Top level interop exception handler - \r\n{0}",
                                  ex.ToString());
            }
        }

        /// <summary>
        /// Only the queue-now and queue-totals types remove anything; for any other type no case
        /// matches and the call does nothing. The Guid is parsed inside each case, so a malformed
        /// pkey throws only for those two types.
        /// </summary>
        void IWallboardRTClient.RemoveMonitor(MonitorType monitorType, string devicePkey)
        {
            const string op = "WallboardRTClient - RemoveMonitor";
            try
            {
                switch (monitorType)
                {
                    case MonitorType.QNOW_MONITOR:
                        m_rtClient.Monitors.RemoveQueueNowMonitor(new Guid(devicePkey));
                        break;
                    case MonitorType.QTOTALS_MONITOR:
                        m_rtClient.Monitors.RemoveQueueTotalsMonitor(new Guid(devicePkey));
                        break;
                }
            }
            catch (Exception ex)
            {
                LoggerUtil.LogError(op, "Top level interop exception handler - \r\n{0}",
                                  ex.ToString());
            }
        }
        #endregion

        #region wallboardRTClientMessageHandlers
        /// <summary>
        /// Logs the command and passes it to OnWallboardCommand; FireWallboardCommandHandler turns
        /// the Guid into its string form.
        /// </summary>
        internal void HandleWallboardCommand(WallboardCommandType commandType, Guid devicePkey, string data)
        {
            LoggerUtil.LogInfo("WallboardRTClient - HandleWallboardCommand",
                               "WallboardCommand received - Type:[{0}] Device:[{1}] Data:[{2}]",
                               commandType, devicePkey.ToString(), data);
            FireWallboardCommandHandler(OnWallboardCommand, commandType,
                                        devicePkey, data);
        }
        #endregion

        private void CloseRTClient()
        {
            if (m_rtClient != null)
            {
                if (m_rtClient.IsConnected) m_rtClient.Disconnect();
                m_rtClient = null;
            }
        }

        /// <summary>
        /// Runs for every Login ack, whatever its RC. It first adds the media time monitor that
        /// feeds DataLink_MediaTimeChanged, then reports the RC. If AddMediaTimeMonitor throws, the
        /// catch logs the exception and OnLoginStatus is never raised for that ack.
        /// </summary>
        private void HandleLoginAck(SrvrAckEventArgs e)
        {
            const string op = "WallboardRTClient - HandleLoginAck";
            try
            {
                LoggerUtil.LogInfo(op, "Login ACK received - RC:[{0}]", e.Msg.RC);

                m_rtClient.DataLink.AddMediaTimeMonitor(Guid.Empty);

                FireLoginStatusHandler(e.Msg.RC);
            }
            catch (Exception ex)
            {
                LoggerUtil.LogError(op, ex.ToString());
            }
        }

        /// <summary>
        /// Calls each subscriber on its own rather than invoking the multicast delegate, so one
        /// failing COM sink does not stop later sinks from being called. A COMException neither
        /// resets nor increments the failure count.
        /// </summary>
        private void FireComEventHandler(ComEventHandler handler)
        {
            const string op = "WallboardRTClient - FireComEventHandler";
            if (handler != null)
            {
                // Delegates are immutable, so this array is a snapshot: sinks that attach or
                // detach during the loop do not change it.
                var listeners = handler.GetInvocationList();
                for (int i = 0; i != listeners.Length; i++)
                {
                    try
                    {
                        m_syncForm.Invoke(listeners[i]);
                        // A successful delivery to any listener clears the shared count, including
                        // failures recorded by other event types.
                        ResetExceptionCounter();
                    }
                    catch (COMException)
                    {
						//Suppress com excpetion from being thrown by listener
						// (common scenario for event sinks that have been disconnected by the client)
                    }
                    catch (Exception ex)
                    {
                        // The index i identifies which listener in the snapshot failed;
                        // ListenerCount gives the snapshot's size.
                        LoggerUtil.LogComment(op, "Listener threw an exception - "
                                              + "Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]",
                                              ex.GetType().Name, ex.Message, listeners.Length, i);
                        IncrementExceptionCount();
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same per-listener pattern, but reads the OnLoginStatus field itself instead
        /// of taking the delegate as a parameter.
        /// </summary>
        private void FireLoginStatusHandler(int returnCode)
        {
            const string op = "WallboardRTClient - FireLoginStatusHandler";
            if (OnLoginStatus != null)
            {
                var listeners = OnLoginStatus.GetInvocationList();
                for (int i = 0; i != listeners.Length; i++)
                {
                    try
                    {
                        // The return code is boxed into a one-element array that Invoke passes to
                        // each listener as its only argument.
                        m_syncForm.Invoke(listeners[i], new object[] { returnCode });
                        ResetExceptionCounter();
                    }
                    catch (COMException)
                    {
						//Suppress com excpetion from being thrown by listener
						// (common scenario for event sinks that have been disconnected by the client)
                    }
                    catch (Exception ex)
                    {
                        LoggerUtil.LogComment(op, "Listener threw an exception - "
                                              + "Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]",
                                              ex.GetType().Name, ex.Message, listeners.Length, i);
                        IncrementExceptionCount();
                    }
                }
            }
        }

        /// <summary>
        /// The pkey is sent as pkey.ToString(), so COM sinks receive text rather than a Guid.
        /// </summary>
        private void FireWallboardCommandHandler(WallboardCommandHandler handler,
                                                 WallboardCommandType command,
                                                 Guid pkey, string data)
        {
            const string op = "WallboardRTClient - FireWallboardCommandHandler";
            if (handler != null)
            {
                var listeners = handler.GetInvocationList();
                for (int i = 0; i != listeners.Length; i++)
                {
                    try
                    {
                        m_syncForm.Invoke(listeners[i], new object[] { command, pkey.ToString(), data });
                        ResetExceptionCounter();
                    }
                    catch (COMException)
                    {
						//Suppress com excpetion from being thrown by listener
						// (common scenario for event sinks that have been disconnected by the client)
                    }
                    catch (Exception ex)
                    {
                        LoggerUtil.LogComment(op, "Listener threw an exception - "
                                              + "Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]",
                                              ex.GetType().Name, ex.Message, listeners.Length, i);
                        IncrementExceptionCount();
                    }
                }
            }
        }

        /// <summary>
        /// Serves both single queues and queue groups. The array order is the handler's parameter
        /// order: pkey string, AvailableAgents, ACD, CW, Idle, LW, NonACD, Out, State, Unavailable.
        /// Most counts are cast to int, while LW and State pass through as they are.
        /// </summary>
        private void FireQueueNowEventHandler(WallboardQueueNowDataHandler handler,
                                              QueueNowData stats)
        {
            const string op = "WallboardRTClient - FireQueueNowEventHandler";
            if (handler != null)
            {
                var listeners = handler.GetInvocationList();
                for (int i = 0; i != listeners.Length; i++)
                {
                    try
                    {
                        m_syncForm.Invoke(listeners[i], new object[] { stats.PKey.ToString(),
                                                                       (int)stats.AvailableAgents,
                                                                       (int)stats.ACD, (int)stats.CW,
                                                                       (int)stats.Idle, stats.LW,
                                                                       (int)stats.NonACD, (int)stats.Out,
                                                                       stats.State, (int)stats.Unavailable });
                        ResetExceptionCounter();
                    }
                    catch (COMException)
                    {
						//Suppress com excpetion from being thrown by listener
						// (common scenario for event sinks that have been disconnected by the client)
                    }
                    catch (Exception ex)
                    {
                        LoggerUtil.LogComment(op, "Listener threw an exception - "
                                              + "Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]",
                                              ex.GetType().Name, ex.Message, listeners.Length, i);
                        IncrementExceptionCount();
                    }
                }
            }
        }

        /// <summary>
        /// Serves both queues and queue groups, so the group-only fields are never sent. TimeSpan
        /// values go out as whole seconds truncated by the int cast; for example, an
        /// AverageTalkTime of 00:01:30.9 arrives as 90. CurrentUnavailable and TotalUnavailable are
        /// cast to int, and the remaining values pass through unchanged.
        /// </summary>
        private void FireQueueTotalsEventHandler(WallboardQueueTotalsDataHandler handler,
                                                 QueueTotalsData stats)
        {
            const string op = "WallboardRTClient - FireQueueTotalsEventHandler";
            if (handler != null)
            {
                var listeners = handler.GetInvocationList();
                for (int i = 0; i != listeners.Length; i++)
                {
                    try
                    {
                        m_syncForm.Invoke(listeners[i], new object[] { stats.PKey.ToString(),
                                                                       stats.AbandonedCalls,
                                                                       stats.AnsweredCalls,
                                                                       stats.AnsweredPercentage,
                                                                       (int)stats.AverageTalkTime.TotalSeconds,
                                                                       (int)stats.AverageTimeToAbandon.TotalSeconds,
                                                                       (int)stats.AverageTimeToAnswer.TotalSeconds,
																	   (int)stats.CurrentUnavailable,
																	   stats.InterFlowedCalls,
                                                                       stats.RequeudedCalls,
                                                                       stats.ServicePercentage,
                                                                       (int)stats.TotalTalk.TotalSeconds,
																	   (int)stats.TotalUnavailable,
																	   stats.TotalAbandonedPercentage});
                        ResetExceptionCounter();
                    }
                    catch (COMException)
                    {
						//Suppress com excpetion from being thrown by listener
						// (common scenario for event sinks that have been disconnected by the client)
                    }
                    catch (Exception ex)
                    {
                        LoggerUtil.LogComment(op, "Listener threw an exception - "
                                              + "Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]",
                                              ex.GetType().Name, ex.Message, listeners.Length, i);
                        IncrementExceptionCount();
                    }
                }
            }
        }

        /// <summary>
        /// Delivers the seconds value that DataLink_MediaTimeChanged computes, as the only argument
        /// to each listener.
        /// </summary>
        private void FireServerTimeChangedHandler(WallboardServerTimeChangedHandler handler, int totalSeconds)
        {
            const string op = "WallboardRTClient - FireQueueTotalsEventHandler";
            if (handler != null)
            {
                var listeners = handler.GetInvocationList();
                for (int i = 0; i != listeners.Length; i++)
                {
                    try
                    {
                        m_syncForm.Invoke(listeners[i], new object[] { totalSeconds });
                        ResetExceptionCounter();
                    }
                    catch (COMException)
                    {
						//Suppress com excpetion from being thrown by listener
						// (common scenario for event sinks that have been disconnected by the client)
                    }
                    catch (Exception ex)
                    {
                        LoggerUtil.LogComment(op, "Listener threw an exception - "
                                              + "Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]",
                                              ex.GetType().Name, ex.Message, listeners.Length, i);
                        IncrementExceptionCount();
                    }
                }
            }
        }

        /// <summary>
        /// Called after each successful listener call in any Fire helper, so failures only add up
        /// while no delivery succeeds.
        /// </summary>
        private void ResetExceptionCounter()
        {
            m_eventSinkExceptionCount = 0;
        }

        /// <summary>
        /// Logs the count the increment is about to produce, then increments atomically. Example:
        /// after nine failures, the tenth logs Count:[10], Increment returns 10, the counter goes
        /// back to 0 and a restart is requested. An error from the restart call is logged, not
        /// rethrown, so the Fire helper's loop carries on with the next listener.
        /// </summary>
        private void IncrementExceptionCount()
        {
            const string op = "WallboardRTClient - IncrementExceptionCount";
            LoggerUtil.LogWarning(op, string.Format("Error encountered - Count:[{0}] Threshold:[{1}]",
                                                    m_eventSinkExceptionCount + 1,
                                                    MaxConsecutiveErrorCount));
            if (System.Threading.Interlocked.Increment(ref m_eventSinkExceptionCount) >= MaxConsecutiveErrorCount)
            {
                m_eventSinkExceptionCount = 0;
                LoggerUtil.LogError(op, string.Format("Event sink threshold reached, requesting restart - Threshold:[{0}]",
                                                      MaxConsecutiveErrorCount));

                try
                {
                    // The using block disposes the monitor client even when RestartService throws.
                    using (var monitor = new Monitoring.Client.ServiceMonitoring.ServiceMonitorClient())
                    {
                        monitor.RestartService("PFWallboarder");
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error,
                               "Error occurred issuing a service restart to the wall boarder:  {0}", ex);
                }
            }
        }

        #region RTClient events handlers
        /// <summary>
        /// OnConnect is raised whether or not the server accepted the connection; Accepted only
        /// appears in the log.
        /// </summary>
        private void m_rtClient_ConnectionAck(object sender, SrvrConnectionAckEventArgs args)
        {
            const string op = "WallboardRTClient - m_rtClient_ConnectionAck";
            try
            {
                LoggerUtil.LogInfo(op, "Received Connection Ack - Accepted:[{0}]",
                                   args.Accepted);
                FireComEventHandler(OnConnect);
            }
            catch (Exception ex)
            {
                LoggerUtil.LogError(op, ex.ToString());
            }
        }

        /// <summary>
        /// No try here, because FireComEventHandler already catches each listener's exceptions.
        /// </summary>
        private void m_rtClient_DisconnectEvent(object sender, EventArgs args)
        {
            LoggerUtil.LogInfo("WallboardRTClient - m_rtClient_DisconnectEvent",
                               "Received Disconnect Event");
            FireComEventHandler(OnDisconnect);
        }

        /// <summary>
        /// Acks with no originating message are ignored without logging. Of the rest, only Login
        /// acks lead anywhere; all others are logged and dropped.
        /// </summary>
        private void m_rtClient_Ack(object sender, SrvrAckEventArgs e)
        {
            const string op = "WallboardRTClient - m_rtClient_Ack";
            if (e.Msg.OriginatingMessage != null)
            {
                LoggerUtil.LogComment(op, "Received Ack - OriginatingType:[{0}] RC:[{1}]",
                                      e.Msg.OriginatingMessage.MsgType, e.Msg.RC);
                if (e.Msg.OriginatingMessage.MsgType == jaltaRen.RTStream.ClientMsgType.Login)
                {
                    HandleLoginAck(e);
                }
            }
        }
        #endregion

        #region DataLiveLink stat event handlers
        /// <summary>
        /// TotalOffered in the log is computed as answered + abandoned + interflowed, for example
        /// 40 + 5 + 3 = 48; that total is not sent to sinks.
        /// </summary>
        private void Monitors_QueueTotals(object sender, QueueTotalsEventArgs e)
        {
            const string op = "WallboardRTClient - Monitors_QueueTotals";
            var data = e.Stats;
            LoggerUtil.LogComment(op, "QueueTotals Received - Pkey:[{0}] AverageTimeToAnswer:[{1}] AverageTimeToAbandon:[{2}] AverageTalkTime:[{3}] InterFlowedCalls:[{4}] CurrentUnavailable:[{5}] TotalOffered:[{6}] AnsweredCalls:[{7}] AbandonedCalls:[{8}] AnsweredPercentage:[{9}] TotalAbandonedPercentage:[{10}] data.ServicePercentage[{11}]",
                                  e.DevicePKey, data.AverageTimeToAnswer, data.AverageTimeToAbandon, data.AverageTalkTime, data.InterFlowedCalls, data.CurrentUnavailable,
                                                data.AnsweredCalls + data.AbandonedCalls + data.InterFlowedCalls, data.AnsweredCalls, data.AbandonedCalls,
                                                data.AnsweredPercentage, data.TotalAbandonedPercentage, data.ServicePercentage);
            FireQueueTotalsEventHandler(OnQueueTotalsData, e.Stats);
        }

        /// <summary>
        /// The log line omits State, but State is still forwarded to sinks with the other counts.
        /// </summary>
        private void Monitors_QueueNow(object sender, QueueNowEventArgs e)
        {
            const string op = "WallboardRTClient - Monitors_QueueNow";
            var data = e.Stats;
            LoggerUtil.LogComment(op, "QueueNow Received - Pkey:[{0}] CW:[{1}] LW:[{2}] AvailableAgents:[{3}] Idle:[{4}] ACD:[{5}] NonACD:[{6}] Out:[{7}] Unavailable:[{8}]",
                                  e.DevicePKey, data.CW, data.LW, data.AvailableAgents, data.Idle, data.ACD,
                                        data.NonACD, data.Out, data.Unavailable);
            FireQueueNowEventHandler(OnQueueNowData, e.Stats);
        }

        /// <summary>
        /// The last-hour, last-15-minute and per-group figures appear only in this log line. The
        /// Fire helper forwards the same subset it sends for a single queue.
        /// </summary>
        private void Monitors_QueueGroupTotals(object sender, QueueTotalsEventArgs e)
        {
            const string op = "WallboardRTClient - Monitors_QueueGroupTotals";
            var data = e.Stats;
            LoggerUtil.LogComment(op, "QueueGroupTotals Received - Pkey:[{0}] AbandonedCalls[{1}], AnsweredCalls[{2}], AnsweredByGroup1[{3}], AnsweredByGroup2[{4}], AnsweredByGroup3[{5}], AnsweredByGroup4[{6}], AnsweredPercentage[{7}], AverageTalkTime[{8}], AverageTimeToAbandon[{9}], AverageTimeToAnswer[{10}], CurrentUnavailable[{11}], InterFlowedCalls[{12}], RequeudedCalls[{13}], ServicePercentage[{14}], TotalTalk [{15}], TotalUnavailable[{16}], LastHourOffered[{17}], LastHourTimeToAnswer[{18}], LastHourAnsweredPercentage[{19}], LastHourTSF[{20}], LastHourAnsweredCalls[{21}], LastHourAbandoned[{22}], LastHourInterFlowed[{23}], LastHourUnavailable[{24}], LastHourTalkTime[{25}], Last15MinutesOffered[{26}], Last15MinutesTimeToAnswer[{27}], Last15MinutesAnseredPerentage[{28}], Last15MinutesTSF[{29}], Last15MinutesAnswered[{30}], Last15MinutesAbandoned[{31}], Last15MinutesInterFlowed[{32}], Last15MinutesUnavailable[{33}], Last15MinutesTalkTime[{34}], TotalAbandonedPercentage[{35}], LastHourAbandonedPercentage[{36}], Last15MinutesAbandonedPercentage[{37}]",
                                  e.DevicePKey, data.AbandonedCalls, data.AnsweredCalls, data.AnsweredByGroup1, data.AnsweredByGroup2, data.AnsweredByGroup3, data.AnsweredByGroup4,
                                                data.AnsweredPercentage, data.AverageTalkTime, data.AverageTimeToAbandon, data.AverageTimeToAnswer, data.CurrentUnavailable,
                                                data.InterFlowedCalls, data.RequeudedCalls, data.ServicePercentage, data.TotalTalk, data.TotalUnavailable,
                                                data.LastHourOffered, data.LastHourTimeToAnswer, data.LastHourAnsweredPercentage, data.LastHourTSF, data.LastHourAnsweredCalls,
                                                data.LastHourAbandoned, data.LastHourInterFlowed, data.LastHourUnavailable, data.LastHourTalkTime,
                                                data.Last15MinutesOffered, data.Last15MinutesTimeToAnswer, data.Last15MinutesAnseredPerentage, data.Last15MinutesTSF, data.Last15MinutesAnswered,
                                                data.Last15MinutesAbandoned, data.Last15MinutesInterFlowed, data.Last15MinutesUnavailable, data.Last15MinutesTalkTime,
                                                data.TotalAbandonedPercentage, data.LastHourAbandonedPercentage, data.Last15MinutesAbandonedPercentage);
            FireQueueTotalsEventHandler(OnQueueGroupTotalsData, e.Stats);
        }

        private void Monitors_QueueGroupNow(object sender, QueueNowEventArgs e)
        {
            const string op = "WallboardRTClient - Monitors_QueueGroupNow";
            var data = e.Stats;
            LoggerUtil.LogComment(op, "QueueGroupNow Received - Pkey:[{0}] AvailableAgents[{1}] ACD[{2}] CW[{3}] Idle[{4}] LW[{5}] NonACD[{6}] Out[{7}] State[{8}] Unavailable[{9}]",
                                  e.DevicePKey, data.AvailableAgents, data.ACD, data.CW, data.Idle, data.LW, data.NonACD, data.Out, data.State, data.Unavailable);
            FireQueueNowEventHandler(OnQueueGroupNowData, e.Stats);
        }
        #endregion

        #region DataLink events handler
        /// <summary>
        /// Only node 0's media time is forwarded, as whole seconds since 1970-01-01 UTC; times for
        /// any other node are logged as a warning and dropped. Example: an ACDTime one day and 30
        /// seconds after the origin gives 86400 + 30 = 86430.
        /// </summary>
        private void DataLink_MediaTimeChanged(object sender, MediaTimeChangedEventArgs e)
        {
            const string op = "WallboardRTClient - DataLink_MediaTimeChanged";

            if (e.NodeID == 0)
            {
                var origin = new DateTime(1970, 1, 1);
                // ToUniversalTime treats an ACDTime of kind Unspecified as local time. DateTime
                // subtraction ignores Kind, so the UTC value minus origin is the elapsed time, and
                // the int cast drops the fractional seconds.
                var seconds = (int)(e.ACDTime.ToUniversalTime() - origin).TotalSeconds;

                LoggerUtil.LogComment(op,
                                      "Sending Enterprise Server time to wallboards - Time(true):[{0}] Time(1970):[{1}] SecondsSince1970:[{2}]",
                                      e.ACDTime, origin.AddSeconds(seconds), seconds);
                FireServerTimeChangedHandler(OnServerTimeChanged, seconds);
            }
            else
            {
                LoggerUtil.LogWarning(op,
                                      "Received media time for a media with non-zero NodeID - NodeID:[{0}]",
                                      e.NodeID);
            }
        }
        #endregion
    }
}
