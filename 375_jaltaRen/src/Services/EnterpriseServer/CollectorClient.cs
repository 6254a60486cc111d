using System;
using System.Collections.Generic;
using System.IO;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Net.Sockets;
using jaltaRen.Interfaces;
using jaltaRen.RTStream;
using jaltaRen.Services.EnterpriseServer.Properties;

namespace jaltaRen.Services.EnterpriseServer
{
    public class CollectorClient
    {
        protected const byte c_MsgDelimiter = 59; //using ';' as a message separator
        protected const int c_SendBufferSize = 5120;
        protected List<int> m_nodes;
        protected CollectorClientType m_clientType;
        protected ClientHandler m_clientHandler;
        protected byte[] m_leftOverBuffer;
        protected Queue<CollectorClientMsg> m_inboundMessageQueue;
        private CollectorMsgHandler m_collectorMsgHandler;

        protected MemoryStream m_sendBuffer;
        private readonly object m_sendBufferLock = new object();
        protected DateTime m_dtLastMsgReceived = Utility.Now;
        protected string m_connDesc;

        private EnterpriseServer mEnterpriseServer;

        public CollectorClient(ClientHandler clientHandler, EnterpriseServer enterpriseServer)
        {
            mEnterpriseServer = enterpriseServer;
            m_nodes = new List<int>();
            m_clientHandler = clientHandler;
            m_inboundMessageQueue = new Queue<CollectorClientMsg>();
            m_leftOverBuffer = new byte[0];
            m_collectorMsgHandler = new CollectorMsgHandler(this, mEnterpriseServer);
            m_sendBuffer = new MemoryStream(c_SendBufferSize);
            SetConnDesc();
        }

        public CollectorClientType Type
        {
            get { return m_clientType; }
            set { m_clientType = value; }
        }

        public ClientHandler ClientHandler
        {
            get { return m_clientHandler; }
        }

        // Handle a tcp incoming data event
        public void OnDataReceived(byte[] data, int bytesRead)
        {
            if (bytesRead <= 0)
                return;

            int dataLength;
            byte[] buffer = null;

            // If there's nothing left over from last time, then simply parse the new buffer
            if (m_leftOverBuffer.Length == 0)
            {
                dataLength = bytesRead;
                buffer = data;
            }
            else // Otherwise join the two
            {
                if (Logger.ShouldLog(Level.Debug))
                    Logger.Log(Level.Debug, "Using the incomplete msg cache of {0} bytes", m_leftOverBuffer.Length);

                dataLength = m_leftOverBuffer.Length + bytesRead;
                buffer = new byte[dataLength];
                Array.Copy(m_leftOverBuffer, 0, buffer, 0, m_leftOverBuffer.Length);
                Array.Copy(data, 0, buffer, m_leftOverBuffer.Length, bytesRead);
                m_leftOverBuffer = new byte[0];
            }

            // Parse inbound messages
            int offset = ParseBuffer(buffer, dataLength);

            // Store the trailing incomplete message, if any
            if (dataLength - offset > 0)
            {
                m_leftOverBuffer = new byte[dataLength - offset];
                Array.Copy(buffer, offset, m_leftOverBuffer, 0, dataLength - offset);
            }
        }

        public bool IsLoggedIn()
        {
            return (m_nodes.Count > 0);
        }

        public bool IsLoggedIn(int nodeId)
        {
            return m_nodes.Contains(nodeId);
        }

        public void SetLoggedIn(int nodeId)
        {
            //if the collectorClient has logged in, we can assume two things:
            //1) the media gateway is online
            //2) and the collectorClient onboard is up

            if (m_nodes.Contains(nodeId) == false)
            {
                string sId = ToString(nodeId);
                Node node = mEnterpriseServer.GetNode(nodeId);
                if (node != null)
                {
                    node.StartFiling();
                    node.FileInfoRecord(string.Format("Collector service ({0}) logged in", sId));     
                    Logger.Log(Level.Verbose, "Collector service ({0}) logged in", sId);

                    //in the event we were still in comm failure mode, let's clear it
                    node.ResetAlarms(); //So we can reset the UI paging alarms, so we are sure the monitor collector services flag is updated
                    node.UpdateAlarms(AlarmTypes.NodeOffline, false); //So the onboard collector service is always in sync with the server
                }
                m_nodes.Add(nodeId);
                mEnterpriseServer.CollectorServer.DumpState();
            }
        }

        public void SetLoggedOut(int nodeId)
        {
            if (m_nodes.Contains(nodeId))
            {
                string sId = ToString(nodeId);
                Node node = mEnterpriseServer.GetNode(nodeId); 
                if (node != null)
                {
                    node.FileInfoRecord(string.Format("Collector service ({0}) logged out", sId));       
                    Logger.Log(Level.Verbose, "Collector service ({0}) logged out", sId);

                    //Let's clear it and post the alarm court of failed communication
                    node.ResetAlarms(); //So we can reset the UI paging alarms, so we are sure the monitor collector services flag is updated
                    node.UpdateAlarms(AlarmTypes.NodeOffline, true); //So the onboard collector service is always in sync with the server

                    node.StopFiling();
                }

                m_nodes.Remove(nodeId);
                mEnterpriseServer.CollectorServer.DumpState();

                if (node == null)
                    return;

                //if the onboard collector service could not talk to the media gateway, then we must tell the queue engine that the media is down
                if (node.IsMiTAI || node.IsOranda)
                {
                    //because we are going down the queue must be marked as unavailable
                    mEnterpriseServer.BALStateMachine.QueueControlEngine.NotifyMediaOffline(nodeId);
                }
                else
                {
                    Logger.Log(Level.Verbose, "Node {0} isOffboard [{1}] type no need to take the queue offline", nodeId, node.IsOffboard);
                }
            }
        }

        public void SetLoggedOut()
        {
            try
            {
                if (m_clientType == CollectorClientType.Onboard)
                {
                    int[] nodeIds = m_nodes.ToArray();
                    foreach (int nodeId in nodeIds)
                        SetLoggedOut(nodeId);
                }
            }
            finally
            {
                m_nodes.Clear();
            }
        }

        public int NodeCount
        {
            get { return m_nodes.Count; }
        }

        public void Pulse()
        {
            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            if (ProcessIncomingMessages() > 0)
                m_dtLastMsgReceived = Utility.Now;

            ProcessOutboundMessages();
            watch.Stop();
            if (watch.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning3, "CollectorClient:Pulse() took {0}", watch.Elapsed);
        }

        public bool HasTimedOut
        {
            get { return (Utility.Now - m_dtLastMsgReceived) >= Utility.SixtySeconds; }
        }

        public void SendMsg(string msg)
        {
            long curPos;
            lock (m_sendBufferLock)
            {
                m_sendBuffer.Write(System.Text.Encoding.ASCII.GetBytes(msg), 0, msg.Length);
                curPos = m_sendBuffer.Position;
            }

            //We don't want to wait until the next pulse for procssing of the outboud messages.
            //We also don't want to process the outbound messages on each message we get otherwise
            //the comms would get bogged down in many small transmissions.
            //Therefore process the outbound messages once they exceed the size of the outbound
            //buffer
            if (curPos > c_SendBufferSize)
                ProcessOutboundMessages();
        }

        public IList<int> Nodes
        {
            get { return m_nodes; }
        }

        public string ConnectionDesc
        {
            get { return m_connDesc; }
        }

        #region Private helpers
        protected int ParseBuffer(byte[] buffer, int size)
        {
            int start = 0;
            int end = -1;

            // Scan the buffer looking for completenm messages
            while (start < size)
            {
                // Get the offset of the terminator for this message
                end = GetEndOfMsgIndex(buffer, start, size);
                if (end < start || end >= size)
                    break; // a return indicates a failure to find the end message delimiter, so leave the buffer
                // intact and attempt to parse on the next pulse after more data has been buffered

                // Skip empty messages between consecutive delimiters
                if (end == start)
                {
                    start = end + 1;
                    continue;
                }

                // Make note of the msg found and queue it
                string msgVal = System.Text.Encoding.ASCII.GetString(buffer, start, end - start);
                CollectorClientMsg msg = m_collectorMsgHandler.Deserialize(msgVal);
                if (msg != null)
                {
                    lock (m_inboundMessageQueue)
                        m_inboundMessageQueue.Enqueue(msg);
                }

                start = end + 1;
            }

            // The offset returned here is the start of the remaining incomplete message (if any)
            return start;
        }

        protected string ToString(int node)
        {
            return string.Format("{0} node {1} at {2}", m_clientType, node, m_connDesc);
        }

        protected int GetEndOfMsgIndex(byte[] buffer, int start, int size)
        {
            int end = start;
            for (; end < size; end++)
            {
                if (buffer[end] == c_MsgDelimiter)
                    break;
            }

            if (end >= size)
                Logger.Log(Level.Verbose, "If an error log follows this warning, there is a possibility of collector buffer problems for collector node at {0}. Start: {1}, size: {2}, offset: {3}",
                    this.m_connDesc, start, size, end);

            return end;
        }
        #endregion

        #region Message processing
        protected int ProcessIncomingMessages()
        {
            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            int messagesToProcess = 0;
            lock (m_inboundMessageQueue)
                messagesToProcess = System.Math.Min(Settings.Default.CollectorRecordRate, m_inboundMessageQueue.Count);

            for (int i = 0; i != messagesToProcess; i++)
            {
                CollectorClientMsg msg;
                lock (m_inboundMessageQueue)
                    msg = m_inboundMessageQueue.Dequeue();
                if (msg != null)
                {
                    m_collectorMsgHandler.Handle(msg);

                    // Clear any comms alarms
                    Node node = mEnterpriseServer.GetNode(msg.Node);
                    if (node != null && node.Alarms.IsSet(AlarmTypes.NodeOffline))
                        node.UpdateAlarms(AlarmTypes.NodeOffline, false);
                }
            }

            watch.Stop();
            if (watch.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning3, "CollectorClient:ProcessIncomingMessages() took {0}", watch.Elapsed);
            return messagesToProcess;
        }

        protected void ProcessOutboundMessages()
        {
            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            byte[] buf = null;
            lock (m_sendBufferLock)
            {
                if (m_sendBuffer.Position > 0)
                {
                    buf = m_sendBuffer.ToArray();
                    m_sendBuffer.SetLength(0);
                }
            }

            if (buf != null && m_clientHandler != null && m_clientHandler.IsConnected)
                m_clientHandler.Send(buf, buf.Length);

            watch.Stop();
            if (watch.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning3, "CollectorClient:ProcessOutboundMessages() took {0}", watch.Elapsed);
        }
        #endregion

        protected void SetConnDesc()
        {
            try
            {
                if (m_clientHandler != null && m_clientHandler.IsConnected)
                    m_connDesc = m_clientHandler.RemoteEndPoint.ToString();
                else
                    m_connDesc = "Unknown collector end point";
            }
            catch
            {
                m_connDesc = "Unknown collector end point";
            }
        }
    }
}
