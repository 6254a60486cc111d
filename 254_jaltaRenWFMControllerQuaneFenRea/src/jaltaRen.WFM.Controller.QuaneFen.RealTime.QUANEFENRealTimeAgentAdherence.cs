/*
 * Singleton socket-server collector that turns agent state changes into login and logout lines for
 * one connected client, plus online, offline and keepalive lines. When a client connects, it sends
 * an online line, drops queued messages older than 24 hours, and replays the rest one per second.
 * After that it starts the client's heartbeat and the real-time client. QueueAgentStateChanged
 * stores events in m_Messages under the queued function codes until such a replay. Employee and
 * initialization hooks are empty. Every non-empty hook catches exceptions and logs them at
 * Critical level instead of letting them propagate.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTClient;
using jaltaRen.WFM.Controller.Common;

namespace jaltaRen.WFM.Controller.QuaneFen.RealTime
{
    public class QUANEFENRealTimeAgentAdherence : SocketServerRTDataCollector
    {
        #region Class Variables

        private static QUANEFENRealTimeAgentAdherence m_Instance;

        /// <summary>
        /// FIFO shared by QueueAgentStateChanged, EnqueueMessage, PurgeOldMessages and
        /// SendQueuedMsgs. Messages are added in creation order, so the oldest sits at the head,
        /// which PurgeOldMessages relies on.
        /// </summary>
        private Queue<PF_Extensions_QuaneFenService_Message> m_Messages = new Queue<PF_Extensions_QuaneFenService_Message>();

        #endregion
        
        #region Constructors

        /// <summary>
        /// Private, so Instance is the only way to obtain an object. The base is configured for a
        /// single socket client, a heartbeat interval of 10, and no initial agent state or media
        /// alarm events.
        /// </summary>
        private QUANEFENRealTimeAgentAdherence()
            : base(defaultHeartBeatInterval: 10,
                registerInitialAgentStateEvent: false,
                supportMultiSocketClient: false,
                registerMediaAlarmEvent: false)
        {
        }

        #endregion

        #region Class Properties

        /// <summary>
        /// Creates the instance on first access and returns the same object afterwards.
        /// </summary>
        public static QUANEFENRealTimeAgentAdherence Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new QUANEFENRealTimeAgentAdherence();
                }

                return m_Instance;
            }
        }

        #endregion

        #region Class Methods

        protected override void SocketClientConnectedHandler(long socketClientHandle)
        {
            try
            {
                //Send Message that the services are available for collection
                //It can't hurt to notify them every time, they can handle
                //the redundacy.
                SendServerOnlineMsg(socketClientHandle);

                if (AreThereMessagesInQueue())
                {
                    //Have to purge before we send so as not
                    //to pop off any old messages.
                    this.PurgeOldMessages();
                    this.SendQueuedMsgs(socketClientHandle);
                }

                // Unlike the Send helpers, this indexes the dictionary without a ContainsKey
                // check. A missing handle therefore throws, which is logged by the catch, and
                // StartRTSuperClient is then skipped.
                m_SocketClients[socketClientHandle].StartHeartBeat();

                this.StartRTSuperClient(socketClientHandle);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical,
                    String.Format("Error encountered in {0}: {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Nothing is sent or cleared on disconnect. m_Messages keeps whatever it holds.
        /// </summary>
        protected override void SocketClientDisconnectedHandler(long socketClientHandle)
        {
        }

        /// <summary>
        /// Sends the ApplicationOffline line to the same client whose real-time stream logged out.
        /// </summary>
        protected override void RTStreamLoggedOut(long socketClientHandle)
        {
            try
            {
                this.SendServerOfflineMsg(socketClientHandle);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical,
                    String.Format("Error encountered in {0}: {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Does nothing when the dictionary is null, the handle is absent, or its entry is null.
        /// Otherwise it sends a fresh ApplicationOnline line stamped with the current time.
        /// </summary>
        protected override void SendServerOnlineMsg(long socketClientHandle)
        {
            try
            {
                if (m_SocketClients != null && m_SocketClients.ContainsKey(socketClientHandle))
                {
                    if (m_SocketClients[socketClientHandle] != null)
                    {
                        m_SocketClients[socketClientHandle].Send(
                            new PF_Extensions_QuaneFenService_Message(FunctionCode.ApplicationOnline).FormattedMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical,
                    String.Format("Error encountered in {0}: {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        //Since there is no state maintained, there is no difference between Server Online Msg and Server Back Online Msg
        protected override void SendServerBackOnlineMsg(long socketClientHandle)
        {
            try
            {
                this.SendServerOnlineMsg(socketClientHandle);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical,
                    String.Format("Error encountered in {0}: {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Same guards as SendServerOnlineMsg, but sends ApplicationOffline (code 1).
        /// </summary>
        protected override void SendServerOfflineMsg(long socketClientHandle)
        {
            try
            {
                if (m_SocketClients != null
                   && m_SocketClients.ContainsKey(socketClientHandle))
                {
                    if (m_SocketClients[socketClientHandle] != null)
                    {
                        m_SocketClients[socketClientHandle].Send(
                            new PF_Extensions_QuaneFenService_Message(FunctionCode.ApplicationOffline).FormattedMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical,
                    String.Format("Error encountered in {0}: {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Login is tested first. The two predicates cannot both be true, because
        /// IsAgentConsideredLoggedIn returns false whenever IsAgentConsideredLoggedOut would return
        /// true. When neither holds, nothing is sent and the heartbeat is not reset. For example,
        /// current AvailableState 2 with previous 1 sends a login, while current 2 with previous 2
        /// sends nothing.
        /// </summary>
        protected override void SendAgentStateChanged(long socketClientHandle, ExtendedAgentStateChangedEventArgs e)
        {
            try
            {
                if (m_SocketClients != null
                    && m_SocketClients.ContainsKey(socketClientHandle))
                {
                    if (m_SocketClients[socketClientHandle] != null)
                    {
                        if (this.IsAgentConsideredLoggedIn(e))
                        {
                            //Reset heartbeat timer, 
                            //here we know there will be data
                            //transmission shortly
                            m_SocketClients[socketClientHandle].ResetHeartBeat();

                            m_SocketClients[socketClientHandle].Send(
                                new PF_Extensions_QuaneFenService_Message(
                                        FunctionCode.AgentLogin,
                                        e.AgentReporting,
                                        e.MKB_RC)
                                .FormattedMessage);
                        }
                        else if (this.IsAgentConsideredLoggedOut(e))
                        {
                            //Reset heartbeat timer, 
                            //here we know there will be data
                            //transmission shortly.
                            m_SocketClients[socketClientHandle].ResetHeartBeat();

                            m_SocketClients[socketClientHandle].Send(
                                new PF_Extensions_QuaneFenService_Message(
                                        FunctionCode.AgentLogout,
                                        e.AgentReporting,
                                        e.MKB_RC)
                                .FormattedMessage);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical,
                    String.Format("Error encountered in {0}: {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Uses the same predicates as SendAgentStateChanged but stores AgentLogin_Queued or
        /// AgentLogout_Queued. Replayed events therefore appear with codes 5 and 6 rather than the
        /// live 2 and 3. Each message keeps its own creation time.
        /// </summary>
        protected override void QueueAgentStateChanged(ExtendedAgentStateChangedEventArgs e)
        {
            try
            {
                if (this.IsAgentConsideredLoggedIn(e))
                {
                    this.EnqueueMessage(
                        new PF_Extensions_QuaneFenService_Message(
                            FunctionCode.AgentLogin_Queued,
                            e.AgentReporting,
                            e.MKB_RC));
                }
                else if (this.IsAgentConsideredLoggedOut(e))
                {
                    this.EnqueueMessage(
                        new PF_Extensions_QuaneFenService_Message(
                            FunctionCode.AgentLogout_Queued,
                            e.AgentReporting,
                            e.MKB_RC));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical,
                    String.Format("Error encountered in {0}: {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        protected override void SendAgentStateInitialized(long socketClientHandle, ExtendedAgentStateChangedEventArgs e)
        {
            //Not used as a function during collection/extraction
        }

        protected override void QueueAgentStateInitialized(long socketClientHandle, ExtendedAgentStateChangedEventArgs e)
        {
            //Not used as a function during collection/extraction
        }

        protected override void SignalAllAgentStateInitialized(long socketClientHandle, EventArgs e)
        {
            //Not used as a function during collection/extraction
        }

        protected override void SendEmployeeStateChanged(long socketClientHandle, ExtendedEmployeeStateChangedEventArgs e)
        {
            //Not used as a function during collection/extraction
        }

        protected override void QueueEmployeeStateChanged(ExtendedEmployeeStateChangedEventArgs e)
        {
            //Not used as a function during collection/extraction
        }

        protected override void SendEmployeeStateInitialized(long socketClientHandle, ExtendedEmployeeStateChangedEventArgs e)
        {
            //Not used as a function during collection/extraction
        }

        protected override void QueueEmployeeStateInitialized(long socketClientHandle, ExtendedEmployeeStateChangedEventArgs e)
        {
            //Not used as a function during collection/extraction
        }

        protected override void SignalAllEmployeeStateInitialized(long socketClientHandle, EventArgs e)
        {
            //Not used as a function during collection/extraction
        }

        /// <summary>
        /// The sender argument is ignored. Each call sends a KeepAlive line (code 4) with empty
        /// agent fields to the given client, if it is still registered.
        /// </summary>
        public override void SendHeartbeatMessage(long socketClientHandle, object sender)
        {
            try
            {
                if (m_SocketClients != null
                   && m_SocketClients.ContainsKey(socketClientHandle))
                {
                    if (m_SocketClients[socketClientHandle] != null)
                    {
                        m_SocketClients[socketClientHandle].Send(
                            new PF_Extensions_QuaneFenService_Message(FunctionCode.KeepAlive).FormattedMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical,
                    String.Format("Error encountered in {0}: {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Incoming bytes from the client are ignored.
        /// </summary>
        protected override void OnDataReceived(long socketClientHandle, byte[] data, int bytesRead)
        {
        }

        /// <summary>
        /// First rejects any current state that IsAgentConsideredLoggedOut would accept. It then
        /// returns true only when the previous state was 0, 1, or 4 with an event other than 10, so
        /// it reports a transition into the logged-in condition. For example, current 4 with event
        /// 10 and previous 1 gives true. Current 2 with previous 4 and event 10 gives false.
        /// </summary>
        private Boolean IsAgentConsideredLoggedIn(ExtendedAgentStateChangedEventArgs e)
        {
            if (e.Stats.AvailableState == 1
                || (e.Stats.AvailableState == 4
                    && e.Stats.EventState != 10))
            {
                return false;
            }

            if (e.PreviousAvailableState == 0
                || e.PreviousAvailableState == 1
                || (e.PreviousAvailableState == 4
                    && e.PreviousEventState != 10))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Looks only at the current state, never the previous one. A repeated logged-out state
        /// therefore yields another logout each time. AvailableState 1 gives true, 4 with
        /// EventState 7 gives true, and 4 with EventState 10 gives false.
        /// </summary>
        private Boolean IsAgentConsideredLoggedOut(AgentStateChangedEventArgs e)
        {
            if (e.Stats.AvailableState == 1
                || (e.Stats.AvailableState == 4
                    && e.Stats.EventState != 10))
            {
                return true;
            }

            return false;
        }


        private Boolean AreThereMessagesInQueue()
        {
            return m_Messages.Count > 0;
        }

        /// <summary>
        /// Removes messages from the head while they are more than 24 hours old, recomputing the
        /// cutoff from DateTime.Now on each pass. It stops at the first newer message. For example,
        /// a 25-hour-old head is dropped, and a 23-hour-old one ends the loop.
        /// </summary>
        private void PurgeOldMessages()
        {
            while (m_Messages.Count > 0
                && DateTime.Compare(m_Messages.Peek().MessageDate, DateTime.Now.Subtract(new TimeSpan(24, 0, 0))) < 0)
            {
                //Dequeue all stale messages
                m_Messages.Dequeue();
            }
        }

        /// <summary>
        /// Blocks the calling thread for one second after each send, so 30 queued messages take at
        /// least 30 seconds. If the client entry becomes null, the loop stops and leaves the
        /// remaining messages queued for the next connection.
        /// </summary>
        private void SendQueuedMsgs(long socketClientHandle)
        {
            while (m_Messages.Count > 0)
            {
                if (m_SocketClients[socketClientHandle] == null)
                {
                    break;
                }
                // The message is dequeued while the argument is evaluated, before Send runs.
                m_SocketClients[socketClientHandle].Send(m_Messages.Dequeue().FormattedMessage);
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Purging on every enqueue keeps the queue from growing with messages older than 24 hours
        /// while no client connects.
        /// </summary>
        private void EnqueueMessage(PF_Extensions_QuaneFenService_Message msg)
        {
            m_Messages.Enqueue(msg);

            this.PurgeOldMessages();
        }

        #endregion
    }
}
