/*
 * Owns one RTClient created from a host, a port and a recovery flag. It exposes the client's
 * handlers as pass-through properties: device control, data link, monitors, MCC messaging, chat
 * and replay. It also stores two timestamps for a connection request and its acknowledgement.
 * Nothing here sets them, so they hold default(DateTime) until a caller assigns them.
 */
namespace jaltaRen.CallControl.Toolkit
{
    using System;
    using jaltaRen.RTClient;
    
    internal class ClientWrapper
    {
        private RTClient m_client;
        private DateTime				m_dtConnectionReqSent;
        private DateTime				m_dtConnectionAckReceived;
        public ClientWrapper(string host, int port, bool bRecoveryEnabled)
        {
            // m_client is assigned only here, so every handler property reads from the same client
            // for the wrapper's lifetime.
            m_client = new RTClient(host, port, bRecoveryEnabled);
        }

        public DateTime ConnectionReqSent
        {
            get
            {
                return m_dtConnectionReqSent;
            }
            set
            {
                m_dtConnectionReqSent = value;
            }
        }

        public DateTime ConnectionAckReceived
        {
            get
            {
                return m_dtConnectionAckReceived;
            }
            set
            {
                m_dtConnectionAckReceived = value;
            }
        }

        public RTClient Client
        {
            get
            {
                return m_client;
            }
        }
        public DeviceCtrlHandler DeviceCtrl
        {
            get
            {
                return m_client.DeviceCtrl;
            }
        }

        public DataLinkHandler DataLink
        {
            get
            {
                return m_client.DataLink;
            }
        }

        public MonitorHandler Monitor
        {
            get
            {
                // This property maps to the client's Monitors property.
                return m_client.Monitors;
            }
        }

        public MCCMsgCtrlHandler MCCCtrl
        {
            get
            {
                return m_client.MCCCtrl;
            }
        }
        public MCCChatMsgCtrlHandler MCCChatCtrl
        {
            get
            {
                return m_client.MCCChatCtrl;
            }
        }

        public ReplayHandler Replay
        {
            get
            {
                return m_client.Replay;
            }
        }
    }
}
