/*
 * Sends call detail and annotation records, and requests to monitor them, to the server through
 * the shared client. It also turns the server's detail and annotation messages into events. Each
 * send path calls VerifyConnection, builds a message, sets its GlobalCallID and passes it to
 * m_client.SendMsg. The overloads without a global call ID forward null. Incoming messages reach
 * Handle, which routes the two known types to their On methods.
 */
using System;
using jaltaRen.RTStream;

namespace jaltaRen.RTClient
{
    public class ClientCallDetails : RTSrvrMsgHandler, IClientCallDetails
    {
        public ClientCallDetails(RTClient client) : base(client) { }

        public event EventHandler<ClientCallDetailsEventArgs> ClientCallDetailsReceived;

        public event EventHandler<ClientCallAnnotationsEventArgs> ClientCallAnnotationsReceived;

        /// <summary>
        /// Same as the overload below with no global call ID, so GlobalCallID on the sent message
        /// is null.
        /// </summary>
        public ClientCallDetailMsg AddClientCallDetail(DateTime timeStamp, Guid media, string extnReporting, string miTAICallID, string valueName, string valueData)
        {
            return AddClientCallDetail(timeStamp, media, extnReporting, miTAICallID, valueName, valueData, null);
        }


        /// <param name="globalCallID">The Global Call ID</param>
        public ClientCallDetailMsg AddClientCallDetail(DateTime timeStamp, Guid media, string extnReporting, string miTAICallID, string valueName, string valueData, string globalCallID)
        {
            VerifyConnection();
            var cmd = new ClientCallDetailMsg(timeStamp, media, extnReporting, miTAICallID, valueName, valueData) { GlobalCallID = globalCallID };
            // Details and annotations are sent with the second SendMsg argument set to true,
            // unlike the monitor requests. The message is returned so the caller holds the exact
            // object that was sent.
            m_client.SendMsg(cmd, true);
            return cmd;
        }

        public void AddClientCallDetailMonitor(DateTime timeStamp, Guid media, string miTAICallID)
        {
            AddClientCallDetailMonitor(timeStamp, media, miTAICallID, null);
        }

        /// <param name="globalCallID">The Global Call ID</param>
        public void AddClientCallDetailMonitor(DateTime timeStamp, Guid media, string miTAICallID, string globalCallID)
        {
            VerifyConnection();
            // The monitor request is sent but not returned, so the caller keeps no reference to
            // it.
            m_client.SendMsg(new ClientCallDetailMonitorMsg(timeStamp, media, miTAICallID) { GlobalCallID = globalCallID });
        }

        public ClientCallAnnotationMsg AddCallAnnotation(Guid media, string extn, string callID, string annotation)
        {
            return AddCallAnnotation(media, extn, callID, annotation, null);
        }

        /// <param name="globalCallID">The Global Call ID</param>
        public ClientCallAnnotationMsg AddCallAnnotation(Guid media, string extn, string callID, string annotation, string globalCallID)
        {
            VerifyConnection();
            var cmd = new ClientCallAnnotationMsg(media, extn, callID, annotation) { GlobalCallID = globalCallID };
            m_client.SendMsg(cmd, true);
            return cmd;
        }

        public void AddClientCallAnnotationMonitor(Guid media, string callID, int maxAnnotationCount)
        {
            AddClientCallAnnotationMonitor(media, callID, maxAnnotationCount, null);
        }

        /// <param name="globalCallID">The Global Call ID</param>
        public void AddClientCallAnnotationMonitor(Guid media, string callID, int maxAnnotationCount, string globalCallID)
        {
            VerifyConnection();
            // maxAnnotationCount is passed to the message as given; no range check happens here.
            m_client.SendMsg(new ClientCallAnnotationMonitorMsg(media, callID, maxAnnotationCount) { GlobalCallID = globalCallID });
        }

        protected internal override void Handle(SrvrMsg msg)
        {
            // Only the detail and annotation types are handled; any other message type falls
            // through the switch and is ignored.
            switch (msg.MsgType)
            {
                case SrvrMsgType.ClientCallDetails:
                    OnClientCallDetails(msg as ClientCallDetailsServerMsg);
                    break;
                case SrvrMsgType.ClientCallAnnotations:
                    OnClientCallAnnotations(msg as ClientCallAnnotationsServerMsg);
                    break;
            }
        }

        protected void OnClientCallDetails(ClientCallDetailsServerMsg msg)
        {
            // Copying the delegate to a local first means a subscriber detaching on another thread
            // after the null check cannot leave a null delegate to be invoked.
            var evt = ClientCallDetailsReceived;
            if (evt != null)
            {
                evt(this, new ClientCallDetailsEventArgs(msg));
            }
        }

        protected void OnClientCallAnnotations(ClientCallAnnotationsServerMsg msg)
        {
            var evt = ClientCallAnnotationsReceived;
            if (evt != null)
            {
                evt(this, new ClientCallAnnotationsEventArgs(msg));
            }
        }
    }
}
