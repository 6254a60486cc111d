/*
 * Represents one monitored call queue on a given node and forwards its commands to a parent
 * realtime client, each tagged with the queue's node ID. The owning client must assign
 * ParentClient, and QueueDN for DND changes, through the internal setters before any command or
 * the isDND getter is used, since both dereference it. State flows back the other way: the client
 * pushes feature state into SetQueueFeatureState and call events into HandleCallControlEvent,
 * which re-raises them to subscribers as QueueEventReceived.
 */
using System;
using jaltaRen.CallControl;
using jaltaRen.MiTAI;
using jaltaRen.RTStream;
using jaltaRen.RTStream.Softphone;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.CallControl.Events;
using jaltaRen.Client.CallControl;

namespace jaltaRen.Client.CallControl.Realtime
{
    public class RealtimeMonitoredQueue : IMonitoredQueue
    {
        private bool m_isDND;
        private int m_nodeID;
        private string m_queueDN;
        private RealtimeCallControlClient m_parentClient;

        public bool isDND
        {
            // Asks the parent client for queue info on every read, then returns the flag as last
            // stored by SetQueueFeatureState; it stays false until that method has run.
            get
            {
                // Get status from the server when this is accessed
                m_parentClient.GetQueueInfo(this);
                return m_isDND;
            }
        }
                
        public int NodeID
        {
            get
            {
                return m_nodeID;
            }
        }

        public string QueueDN 
        {
            get 
            {
                return m_queueDN; 
            }
            internal set
            {
                m_queueDN = value;
            }
        }

        public RealtimeCallControlClient ParentClient 
        { 
            get
            {
                return m_parentClient;
            }
            internal set
            {
                m_parentClient = value;
            }
        }

        public event EventHandler<CallControlEventArgs> QueueEventReceived;

        public RealtimeMonitoredQueue(int nodeID)
        {
            m_nodeID = nodeID;
        }

        /// <summary>
        /// Uses the QueueDN argument, which hides the property, rather than the stored m_queueDN.
        /// </summary>
        public void TapCall(string QueueDN, string NumberToTap, CallID callID)
        {
            m_parentClient.TapCall(m_nodeID, QueueDN, NumberToTap, callID);
        }

        public void TapCallBack(string QueueDN, string NumberToTap, CallID callID, bool setup)
        {
            m_parentClient.TapCallBack(m_nodeID, QueueDN, NumberToTap, callID, setup);
        }

        /// <summary>
        /// Unlike the tap and redirect calls, this sends the stored m_queueDN, so QueueDN must
        /// already be set.
        /// </summary>
        public void SetQueueDNDStatus(bool status)
        {
            m_parentClient.SetQueueDNDStatus(m_nodeID, m_queueDN, status);
        }

        public void RedirectCall(string QueueDN, string NewDestination, CallID callID)
        {
            m_parentClient.RedirectCall(m_nodeID, QueueDN, QueueDN, NewDestination, callID);
        }

        /// <summary>
        /// Used to set the state on the queue object as provided by MiTAI and communicated back from the Core Server
        /// </summary>
        internal void SetQueueFeatureState(ServerQueueFeatureStateMessage queueFeatures)
        {
            // Only the DND flag is kept from the server message.
            m_isDND = queueFeatures.IsDND;
            Logger.Log(
                Level.Info,
                "Setting Queue feature state - NodeID:[{0}] Path:[{1}] isDND:[{2}]",
                m_nodeID, m_queueDN, queueFeatures.IsDND);
        }

        internal void HandleCallControlEvent(BaseCallControlEvent callControlEvent)
        {
            Logger.Log(
                Level.Info,
                "Handling CallControlEvent received - Class:[{0}] Type:[{1}]",
                callControlEvent.EventClass, callControlEvent.EventType);

            // Exceptions thrown by subscribers are logged and swallowed so they do not reach the
            // code delivering the event, though a throwing subscriber stops later ones in the
            // invocation list.
            try
            {
                // Fire the event when a call event is received for this queue
                if (QueueEventReceived != null)
                {
                    // Raising is skipped when nobody subscribes, since invoking a null delegate
                    // would throw.
                    QueueEventReceived(this, new CallControlEventArgs(callControlEvent, m_nodeID));
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }
    }
}
