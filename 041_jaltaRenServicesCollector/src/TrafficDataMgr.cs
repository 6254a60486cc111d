using System;
using jaltaRen.Common;
using jaltaRen.Interfaces;
using jaltaRen.Framework.Common.Logging;
using System.Diagnostics;

namespace jaltaRen.Services.Collector
{	
	/// <summary>
	/// Traffic stream manager: incoming data passes through a circular buffer to a disk buffer,
	/// then to the enterprise server one block at a time, each awaiting an ACK.
	/// </summary>
	public class TrafficDataMgr : StreamDataMgr
	{
        /// <summary>
        /// 3900 s is 65 minutes of silence on a connected active stream before the connection is
        /// reset.
        /// </summary>
        protected const int c_TrafficNoDataTimeoutSecs = 3900;

        // this buffer is used only when the data is sent
        // from the disk buffer to the .NET enterprise server
        protected byte[] m_periodBuffer = new byte[1024];
        /// <summary>
        /// Earliest time the next block may be sent; pushed 60 s ahead after a timeout or partial
        /// ACK to back off.
        /// </summary>
        protected DateTime m_dtBufferSend = DateTime.Now;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// 
        public TrafficDataMgr(Node node)
        {
			m_streamType = BAL.DataAnalysis.StreamTypes.Traffic;
            m_node = node;
            m_diskBuffer = new TrafficDiskBuffer(NodeBufferDataDir);
            m_dataBuffer= new TrafficDataCircBuffer();
            m_collectorStreams = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList());
            m_dtLastReset = Utility.Now;
            m_dtLastBufferStateSave = Utility.Now;
		}

		/// <summary>
		/// Collect on the data stream(s)
		/// </summary>
		public override void Collect()
		{
			try
			{
                // Nothing is sent or collected until at least one stream has been added.
                if (m_collectorStreams.Count == 0)
                {
                    return;
                }
                // The timeout check runs first so a timed-out block is rewound and can be resent
                // in the same cycle once the back-off has passed.
                CheckPendingBufferSend();
                SendBufferedDataToEnterpriseServer();

                // process the stream(s)
                foreach (BaseCollectorStream stream in m_collectorStreams)
                {
                    if (stream.IsConnected)
                    {
                        stream.Collect();
                    }
                }

                // service the buffer(s)
                int bytes = System.Math.Min(m_periodBuffer.Length, m_dataBuffer.GetAvailableForRead());
                if (m_dataBuffer.GetAvailableForRead() > 0)
                {
                    m_dataBuffer.Read(m_periodBuffer, bytes);
                    OnDataCollected(m_periodBuffer, bytes);
                }

                CheckActiveStream();


                // Any data this cycle refreshes the last-record time; the no-data check only runs
                // on idle cycles.
                if (bytes > 0)
                {
                    ClearDataTimeoutAlarm();
                }
                else
                {
                    CheckDataAlarms();
                }
                CheckSaveDiskBufferState();
            }
			catch(Exception ex)
			{
                Logger.Log(Level.Error, new Token(typeof(TrafficDataMgr)), "{0} {1}", ex.Message, ex.StackTrace);
			}
		}

        
        public override void ClearDataTimeoutAlarm(bool resetLastRecordTime = true)
        {
            // do nothing if not connected to a stream yet
            if (ActiveStream == null)
            {
                return;
            }
            
            if (resetLastRecordTime)
            {
                LastRecordReceived = Utility.Now;
            }
        }
              
        
        /// <summary>
        /// This event is received once we've received an ACK back from .Net enterprise server
        /// </summary>
        /// <param name="count"></param>
        public override void OnBufferedDataReceived(int count)
        {
            if (m_pendingBufferSendState != null)
            {
                Debug.Assert(count <= m_pendingBufferSendState.BufferedRecordsSentCount);
                if (count < m_pendingBufferSendState.BufferedRecordsSentCount)
                {
                    Logger.Log(Level.Error, new Token(typeof(TrafficDataMgr)), "Node {0}, stream: {1}. Received ACK from .Net Enterprise server for {2} bytes received out of {3} bytes sent", m_node.Id, m_streamType, count, m_pendingBufferSendState.BufferedRecordsSentCount);
                    // update the read position to the position as indicated by the acked count
                    m_diskBuffer.ResetReadPosition(m_pendingBufferSendState.ReadFilename, m_pendingBufferSendState.ReadIndex, count);
                    m_dtBufferSend = System.DateTime.Now + Utility.SixtySeconds;
                }
                m_pendingBufferSendState = null;
            }
        }
        
        /// <summary>
		///  Called when data is collected store and process the data
		/// </summary>
		/// <param name="data"></param>
		/// <param name="size"></param>
		protected void OnDataCollected(byte[] data, int size)
		{                            
            // buffer the data to the buffer manager
			BufferDataOnDisk(data, size);

            // send the data from the file buffer to the .NET server
            SendBufferedDataToEnterpriseServer();
		}

        protected void BufferDataOnDisk(byte[] data, int size)
        {
            // buffer the data to the buffer manager
            m_diskBuffer.Write(data, size);
        }


        /// <summary>
        /// Check whether there is data present in the buffer and send it to the .Net Enterpriser server
        /// Send all the new data that is ready for sending and remember the position we need to roll
        /// back to when receiving a "cmd unsuccessful" message back from .NET server
        /// </summary>
        protected override void SendBufferedDataToEnterpriseServer()
        {
            if (System.DateTime.Now < m_dtBufferSend)
            {
                // wait for Nnet server to service its queue
                return;
            }
            // if currently not waiting for an ack send another message
            if (m_pendingBufferSendState == null && m_node.IsLoggedInToRealtimeServer)
            {
                if (m_diskBuffer.HasData)
                {
                    // save the current read position before reading from the buffer
                    string filename = m_diskBuffer.ReadFilename;
                    int readIndex = m_diskBuffer.ReadIndex;

                    int availableBytes;
                    byte[] buffer = m_diskBuffer.Read(m_periodBuffer.Length, out availableBytes);

                    if (availableBytes != 0)
                    {
                        m_pendingBufferSendState = new PendingBufferSendMsg(filename, readIndex, availableBytes);

                        string cmd = CollectorClientMsg.CreateCollectorDataBlock(m_node.Id, m_streamType, buffer, availableBytes);
                        EnterpriseServer.GetInstance().Send(cmd);
                    }
                }
            }
        }

        protected override void CheckDataAlarms()
        {
            //if we have active stream but we haven't receieved records in over 1 hour, send out disconnect\reconnect commands
            BaseCollectorStream stream = ActiveStream;
            if (stream == null || (!stream.IsConnected))
            {
                return;
            }

            // The timestamp is reset before reconnecting so the reset is not repeated on every
            // following cycle.
            if ((Utility.Now - LastRecordReceived).TotalSeconds > c_TrafficNoDataTimeoutSecs)
            {
                LastRecordReceived = Utility.Now;
                Logger.Log(Level.Warning, "Checking traffic data - A connection to the traffic data stream exists but no traffic data has been received for {0} secs", c_TrafficNoDataTimeoutSecs);
                ResetConnection();
            }
        }

        protected override void CheckPendingBufferSend()
        {
            // make sure we haven't timed out sending the buffer
            if ((m_pendingBufferSendState != null) && m_pendingBufferSendState.HasTimedout)
            {
                // reset the read position to where it was before we sent the data, resend it later
                m_diskBuffer.ResetReadPosition(m_pendingBufferSendState.ReadFilename, m_pendingBufferSendState.ReadIndex, 0);
                m_pendingBufferSendState = null;
                Logger.Log(Level.Error, new Token(typeof(TrafficDataMgr)), "Node {0}, stream: {1}. Timed out on receiving ACK from .Net enterprise server", m_node.Id, m_streamType);
                m_dtBufferSend = System.DateTime.Now + Utility.SixtySeconds;
            }
        }
	}
}
