using System;
using System.Collections;
using System.Net.Sockets;
using jaltaRen.Services.Collector.Properties;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Server.Registry;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream;
using System.Text;

namespace jaltaRen.Services.Collector
{
    /// <summary>
    /// Common feature implementation for realtime data collection
    /// </summary>    
    public class StreamDataMgr
    {
        public delegate void RecordCollected(int node, string record, StreamTypes streamType);
        public static event RecordCollected OnRecordCollected;

        #region Protected Members
        /// <summary>
        /// Each disk buffer file holds at most this many lines before the next file is started.
        /// </summary>
        protected const int c_MaxNumberOfLinesPerBufferFile = 10000;
        protected const int c_DataTimeoutSecs = 300; // 5 minutes
        protected static string m_bufferDateDir = null;
        protected const int c_MaxDailyErrorCount = 3;

        protected Node m_node;
        protected ClockEngine mClockEngine;
        internal DataCircBuffer m_dataBuffer = null;
        protected DiskBuffer m_diskBuffer = null;
        private AsciiLineDiskBuffer m_lineDiskBuffer = null;
        protected StreamTypes m_streamType;
        protected ArrayList m_collectorStreams = null;
        internal PendingBufferSendMsg m_pendingBufferSendState = null;
        protected DateTime m_dtLastReset;
        protected DateTime m_dtLastBufferStateSave;
        protected bool m_isDoingAutoReset = false;
        protected jaltaRen.Framework.Common.Logging.Token m_logToken;

        #endregion // Protected Members

        #region Properties

        public DateTime LastRecordReceived { get; protected set; }

        #endregion // Properties

        static StreamDataMgr()
        {
            V46110ZENVAFENCommon zenvafen = new V46110ZENVAFENCommon();

            string dir = zenvafen.InstallDir;
            // Trailing backslashes and spaces are trimmed so the appended directory never gets a
            // doubled separator.
            dir = dir.TrimEnd(new char[] { '\\', ' ' });
            // Now append the BufferDataDirectory
            m_bufferDateDir = dir + "\\BufferDataDirectory";
        }

        public StreamDataMgr(Node node, StreamTypes streamType)
        {
            m_node = node;
            m_streamType = streamType;
            m_lineDiskBuffer = new AsciiLineDiskBuffer(NodeBufferDataDir, GetFilePrefixForStreamType(streamType), c_MaxNumberOfLinesPerBufferFile);
            m_diskBuffer = m_lineDiskBuffer;
            m_pendingBufferSendState = null;
            InitDataBuffer();
            m_collectorStreams = ArrayList.Synchronized(new ArrayList());
            LastRecordReceived = Utility.Now;
            m_dtLastReset = Utility.Now;
            m_dtLastBufferStateSave = Utility.Now;

            m_logToken = new Framework.Common.Logging.Token(GetType().Name);

            mClockEngine = new ClockEngine(m_node, m_streamType);
        }        

        protected StreamDataMgr()
        {
            m_logToken = new Framework.Common.Logging.Token(GetType().Name);
        }

        #region Public Properties
        public Node Node { get { return m_node; } }
        public StreamTypes StreamType { get { return m_streamType; } }
        /// <summary>
        /// Node ids are two digits, e.g. node 3 gives "...\BufferDataDirectory\Node_03".
        /// </summary>
        public string NodeBufferDataDir { get { return m_bufferDateDir + @"\Node_" + m_node.Id.ToString("00"); } }
        public bool IsDataTimeoutAlarmActive
        {
            get
            {
                if (ActiveStream == null)
                {
                    return false;
                }

                AlarmTypes checkType = (m_streamType == StreamTypes.ACD) ? AlarmTypes.ACDLinkDown : AlarmTypes.SMDRLinkDown;
                return m_node.IsAlarmSet(checkType);
            }
        }
        #endregion // Public Properties      

        #region Public Methods
        public virtual void SetActiveStream(bool bIsRedundant)
        {
            // Unless no stream matches the requested plane, this always ends with the new stream
            // active and the alarm cleared, even if it was already active.
            BaseCollectorStream newActiveStream = GetCollectorStream(bIsRedundant);
            if (newActiveStream != null)
            {
                BaseCollectorStream curActiveStream = ActiveStream;
                if (newActiveStream != curActiveStream)
                {
                    if (curActiveStream == null)
                    {
                        string info = $"Setting active {m_streamType} stream for node {m_node.Id} to {(newActiveStream.IsRedundant ? "Redundant" : "Normal")}-{newActiveStream.ConnectionString}";
                        Logger.Log(Level.Info, info);
                        SendInfoRecord(info);
                    }
                    else
                    {
                        string info = $"Switching active {m_streamType} plane for node {m_node.Id} from {(curActiveStream.IsRedundant ? "Redundant" : "Normal")}-{curActiveStream.ConnectionString} to {(newActiveStream.IsRedundant ? "Redundant" : "Normal")}-{newActiveStream.ConnectionString}";
                        Logger.Log(Level.Info, info);
                        SendInfoRecord(info);
                        // The old plane is deactivated before the new one is activated so that
                        // ActiveStream, which returns the first active stream, names the new
                        // plane.
                        curActiveStream.SetActive(false);
                    }
                }

                // warn if the new active stream changed its active state less than 1 hr ago
                if (Utility.Now - newActiveStream.TimeOfLastActiveStateChange < Utility.OneHour)
                {
                    Logger.Log(Level.Warn, new Token(typeof(StreamDataMgr)), "Switching from one plane to another in less than one hour?");
                }
                newActiveStream.SetActive(true);
                ClearDataTimeoutAlarm();
            }
        }

        public virtual void Disconnect()
        {
            try
            {
                foreach (BaseCollectorStream coll in m_collectorStreams)
                {
                    if (coll.IsConnected) { coll.Disconnect(); }
                }
            }
            finally
            {
                // The disk buffer is closed even if a stream disconnect throws.
                if (m_diskBuffer != null)
                {
                    m_diskBuffer.Close();
                }
            }
        }

        public bool IsConnected
        {
            get
            {
                // No streams counts as connected; with streams, one connected stream is enough.
                if (m_collectorStreams.Count == 0)
                {
                    // No streams configured for this service => considered connected since we are not stalled
                    return true;
                }

                foreach (BaseCollectorStream coll in m_collectorStreams)
                {
                    if (coll.IsConnected)
                    {
                        return true;
                    }
                }                

                // All streams are disconnected
                return false;
            }
        }

        // local IP address of the first connected TCP stream
        public string LocalIPAddress
        {
            get
            {
                foreach (BaseCollectorStream stream in m_collectorStreams)
                {
                    TcpCollectorStream tcpStream = stream as TcpCollectorStream;

                    if (tcpStream != null &&
                        tcpStream.IsConnected)
                    {
                        return tcpStream.LocalIPAddress;
                    }
                }

                return null;
            }
        }

        public virtual void Collect()
        {            
            try
            {
                // With no streams configured the pass does nothing, not even resend buffered data
                // or check alarms.
                if (m_collectorStreams.Count == 0) { return; }
                // Check for comms error between our local collector and our .Net enterprise server
                CheckPendingBufferSend();
                SendBufferedDataToEnterpriseServer();
                // Collect the data
                foreach (BaseCollectorStream coll in m_collectorStreams)
                {
                    if (coll.IsConnected)
                    {
                        coll.Collect();
                    }
                }

                // At most CollectorRecordRate non-empty records are handled per pass; the rest
                // stay in the circular buffer for the next pass. Empty filtered records do not
                // count toward the limit.
                int cnt = 0;
                while (cnt < Settings.Default.CollectorRecordRate)
                {
                    byte[] bytes = m_dataBuffer.ReadRecord();
                    if (bytes == null) { break; }

                    byte[] filteredBytes = FilterRecord(bytes);
                    if ((filteredBytes != null) && (filteredBytes.Length > 0))
                    {
                        OnDataCollected(filteredBytes);
                        cnt++;
                    }
                }
                CheckActiveStream();

                // Check for data timeout
                if (cnt > 0) // if records were extracted from the buffer (should mean we are getting data)
                {
                    ClearDataTimeoutAlarm();
                }
                else
                {
                    CheckDataAlarms();
                }
                CheckSaveDiskBufferState();
                CheckMaxDailyErrors();               
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(StreamDataMgr)), "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        // handler of raw collected data (the basic client protocol)
        // NOTE: These APIs can only be called from within the Collector thread context
        public virtual void OnDataReceived(byte[] data, int size)
        {
            WriteToDataBuffer(data, size);
        }

        // handler of successfully parsed records
        public void OnRecordGenerated(string record)
        {
            OnDataCollected(record);
        }

        public virtual void InitCollectorStream(string connectionString, bool bIsRedundant)
        {
            BaseCollectorStream stream = GetCollectorStream(bIsRedundant);
            if (stream != null)
            {
                // A changed connection string needs a new stream; the old one is disconnected and
                // removed so GetCollectorStream finds only one stream per plane.
                if (stream.ConnectionString != connectionString)
                {
                    // The connection string has changed for the stream so have to create a new instance
                    if (stream.IsConnected) stream.Disconnect();
                    m_collectorStreams.Remove(stream);
                    stream = null;
                }
            }

            if (stream == null)
            {
                // Unknown protocols give null; the plane is then left without a stream and nothing
                // is connected.
                stream = CreateCollectorStream(connectionString);

                if (stream != null)
                {
                    m_collectorStreams.Add(stream);
                    stream.IsRedundant = bIsRedundant;
                }
            }
            if (stream != null)
            {
                stream.Connect();
            }
        }

        protected virtual BaseCollectorStream CreateCollectorStream(string connectionString)
        {
            BaseCollectorStream stream = null;

            string protocol = GetProtocol(connectionString);

            if (protocol == "tcp")
            {
                stream = new TcpCollectorStream(this, connectionString);
            }
            else if (protocol == "com")
            {
                stream = new SerialCommCollectorStream(this, connectionString);
            }

            return stream;
        }


        public virtual void OnBufferedDataReceived(int count)
        {
            // This callback is called in the Realtime server thread context
            // Since we disconnected from the realtime service before we started
            // resending buffered data this notification should be received
            // prior to new data being received and so we should be in 'resend' state
            // *AND* nothing else should be using 'm_diskBuffer' or its 'sub-class' until we 
            // have finished handling al buffered data
            try
            {
                if (m_pendingBufferSendState != null)
                {

                    // The server threw away records so we need to revert back and retransmit the missing records
                    if (count < m_pendingBufferSendState.BufferedRecordsSentCount)
                    {
                        Logger.Log(Level.Error, new Token(typeof(StreamDataMgr)), "Node {0}, stream: {1}. Received ACK from .Net Enterprise server for {2} records received out of {3} records sent", m_node.Id, m_streamType, count, m_pendingBufferSendState.BufferedRecordsSentCount);
                        m_diskBuffer.ResetReadPosition(m_pendingBufferSendState.ReadFilename, m_pendingBufferSendState.ReadIndex, count);
                    }
                    Logger.Log(Level.Info, new Token("BufferDataToken"), "Node {0}, stream: {1}. Received ACK from .Net Enterprise server for {2} bytes received out of {3} bytes sent", m_node.Id, m_streamType, count, m_pendingBufferSendState.BufferedRecordsSentCount);
                    // Clearing the pending state lets the next Collect pass send the next batch;
                    // only one batch is ever in flight.
                    m_pendingBufferSendState = null;
                }

                // Have to check if we have read all buffered data and remove any active
                // buffer files if we have
                if (!m_diskBuffer.HasData)
                {
                    ((AsciiLineDiskBuffer)m_diskBuffer).MoveSentData();
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Exception occurred OnBufferedDataReceived :{0} {1}", e.InnerException, e.StackTrace);
            }
        }


        public virtual void ResetConnection()
        {
            // Reconnect all streams
            foreach (BaseCollectorStream coll in m_collectorStreams)
            {
                string info = $"Reseting {m_streamType} data link {(coll.IsRedundant ? "Redundant" : "Normal")}-{coll.ConnectionString} for node {m_node.Id}";
                Logger.Log(Level.Info, info);
                SendInfoRecord(info);

                // Each stream reset restarts the reset clock used by CheckTimeouts. With no
                // streams m_dtLastReset is left as it was, but the buffer is still emptied.
                coll.Reset();
                m_dtLastReset = Utility.Now;
            }

            // Clear any data in buffer
            m_dataBuffer.Reset();
        }

        /// <summary>
        /// The data timeout alarm can be cleared by force out of business hours - this is to make sure we don't get stuck in a permanent state when the StreamDataMgr is reused outside business hours
        /// </summary>
        public virtual void ClearDataTimeoutAlarm(bool resetLastRecordTime = true)
        {
            BaseCollectorStream activeStream = ActiveStream;
            if (activeStream == null)
            {
                // No stream configured/active - nothing to clea
                return;
            }

            if (IsDataTimeoutAlarmActive)
            {
                string info = $"Clearing the data alarm for the data link {m_streamType}-{activeStream.ConnectionString} for node {m_node.Id}";
                Logger.Log(Level.Info, info);
                SendInfoRecord(info);

                AlarmTypes alarmType = (m_streamType == StreamTypes.ACD) ? AlarmTypes.ACDLinkDown : AlarmTypes.SMDRLinkDown;
                m_node.ClearAlarm(alarmType);
                m_node.SendAlarms();
            }

            if (resetLastRecordTime)
                LastRecordReceived = Utility.Now;
        }

        public virtual void OnDataCollected(string record)
        {
            mClockEngine.UpdateNodeTime(record);


            // Send any collected record to the real-time server
            if ((m_pendingBufferSendState == null) && m_node.IsLoggedInToRealtimeServer && (!m_diskBuffer.HasData))
            {
                // We should be OK to send the record
                SendRecord(record);
            }
            else
            {
                BufferRecordOnDisk(record);
            }
            RaiseOnRecordCollectedEvent(m_node.Id, record);
        }

        public void ProcessAtMidnight()
        {
            // Call ProcessAtMidnight() on each BaseCollectorStream
            foreach (BaseCollectorStream coll in m_collectorStreams)
            {
                coll.ProcessAtMidnight();
            }
        }

        public bool IsNormalPlaneActive
        {
            get
            {
                foreach (BaseCollectorStream stream in m_collectorStreams)
                {
                    if (stream != null &&
                        !stream.IsRedundant &&
                        stream.IsActive)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        #endregion // Public Methods           

        /// <summary>
        /// Rewinds by the whole sent count so the entire unacknowledged batch is resent, then
        /// allows a new batch.
        /// </summary>
        public void ResetPendingBufferState()
        {
            if (m_pendingBufferSendState != null)
            {
                m_diskBuffer.ResetReadPosition(
                    m_pendingBufferSendState.ReadFilename,
                    m_pendingBufferSendState.ReadIndex,
                    0);

                m_pendingBufferSendState = null;
            }
        }

        #region Protected Methods
        protected void OnDataCollected(byte[] data)
        {
            if (data != null)
            {
                OnDataCollected(System.Text.Encoding.ASCII.GetString(data));
            }
        }

        protected byte[] FilterRecord(byte[] data)
        {
            if (data == null)
            {
                return null;
            }

            // Find the start of the string, by finding the first ASCII char ranging from dec 32 to dec 127 in the char array
            int startPos = 0;
            int endPos = data.Length - 1;

            // Strip off any leading junk
            for (; startPos < data.Length; startPos++)
            {
                if (data[startPos] >= 32 && data[startPos] <= 127)
                {
                    break;
                }
            }

            for (; endPos >= 0; endPos--)
            {
                if (data[endPos] >= 32 && data[endPos] <= 127)
                {
                    break;
                }
            }

            // A record of only junk bytes ends with endPos -1 and startPos at Length, so newLen is
            // negative and null is returned. For an empty array newLen is 0, which equals Length,
            // so the same empty array is returned.
            int newLen = endPos - startPos + 1;
            byte[] arrayToReturn = null;
            
            // When nothing was trimmed the caller's array is returned as is, not copied.
            if (newLen == data.Length)
            {
                // The array has only good data
                arrayToReturn = data;
            }
            else if (newLen > 0)
            {
                arrayToReturn = new byte[newLen];
                Array.Copy(data, startPos, arrayToReturn, 0, newLen);
            }

            return arrayToReturn;
        }

        protected static string GetFilePrefixForStreamType(StreamTypes streamType)
        {
            string prefix = String.Empty;
            if (streamType == StreamTypes.ACD)
            {
                prefix = "A";
            }
            else if (streamType == StreamTypes.SMDR)
            {
                prefix = "S";
            }

            return prefix;
        }

        protected virtual void CheckSaveDiskBufferState()
        {
            // See if we are required to save the read/write state to the disk buffer
            if (Utility.Now - m_dtLastBufferStateSave > Utility.SixtySeconds)
            {
                m_dtLastBufferStateSave = Utility.Now;
                m_diskBuffer.SaveState();
            }
        }

        protected void CheckMaxDailyErrors()
        {
            foreach (BaseCollectorStream stream in m_collectorStreams)
            {
                if ((stream.IsConnected) && (stream.ErrorCount > c_MaxDailyErrorCount))
                {
                    string info = $"{m_streamType} data link {(stream.IsRedundant ? "Redundant" : "Normal")}-{stream.ConnectionString} for node {m_node.Id} has exceeded maximum daily error count of {c_MaxDailyErrorCount}. Resetting the connection";
                    Logger.Log(Level.Error, new Framework.Common.Logging.Token(typeof(StreamDataMgr)), info);
                    SendInfoRecord(info);
                    stream.Reset();
                }
            }
        }

        protected void InitDataBuffer()
        {
            // Mainly to create a large data buffer for SMDR. 
            switch (m_streamType)
            {
                case StreamTypes.ACD:
                    m_dataBuffer = new DataCircBuffer(100 * 1024);
                    break;
                case StreamTypes.SMDR:
                    m_dataBuffer = new DataCircBuffer(100 * 1024);
                    break;
                case StreamTypes.Unknown:
                default:
                    m_dataBuffer = null;
                    break;
            }
        }

        protected void SendRecord(string record)
        {
            //if we are not in 'slave' mode send them out
            if (m_node.IsLoggedInToRealtimeServer)
            {
                string msg = Interfaces.CollectorClientMsg.CreateCollectorNewRecordMsg(m_node.Id, m_streamType, record);
                // Send to enterprise wide service
                EnterpriseServer.GetInstance().Send(msg);
            }
        }

        // sends a record prefixed by INFO----, which are parsed by RTSViewer and not inserted into the database
        protected void SendInfoRecord(string record)
        {
            //if we are not in 'slave' mode send them out
            if (m_node.IsLoggedInToRealtimeServer)
            {
                // replace semicolon because client protocol uses them as field delimiters
                string msg = Interfaces.CollectorClientMsg.CreateCollectorNewRecordMsg(m_node.Id, m_streamType, "INFO----" + record.Replace(';', '-'));
                // Send to enterprise wide service
                EnterpriseServer.GetInstance().Send(msg);
            }
        }


        protected void BufferRecordOnDisk(string record)
        {
            m_lineDiskBuffer.WriteLine(record);
        }

        protected void RaiseOnRecordCollectedEvent(int node, string record)
        {
            if (OnRecordCollected != null)
            {
                OnRecordCollected(node, record, m_streamType);
            }
        }

        protected BaseCollectorStream GetCollectorStream(bool bIsRedundant)
        {
            foreach (BaseCollectorStream stream in m_collectorStreams)
            {
                if (stream.IsRedundant == bIsRedundant)
                {
                    return stream;
                }
            }

            return null;
        }

        protected string GetProtocol(string connectionStr)
        {
            string protocol = String.Empty;

            // Example connection strings: 
            // tcp;hostname;port
            // com2;9600;N;8;1

            int idx = connectionStr.IndexOf(";");
            if (idx >= 0)
            {
                protocol = connectionStr.Substring(0, idx).ToLower();
            }
            return protocol;
        }

        protected virtual void SendBufferedDataToEnterpriseServer()
        {
            if (
                (m_pendingBufferSendState == null) &&
                    (m_node.IsLoggedInToRealtimeServer) &&
                    (m_diskBuffer.HasData)
                )
            {
                // The read position is captured before ReadLines advances it, so a missing or
                // partial ACK can rewind to this point.
                string readFilename = m_diskBuffer.ReadFilename;
                int readIdx = m_diskBuffer.ReadIndex;
                int cnt;
                string[] lines = m_lineDiskBuffer.ReadLines(Settings.Default.CollectorRecordRate, out cnt);

                string data;
                StringBuilder buffer = new StringBuilder();
                for (int i = 0; i < cnt; i++)
                {
                    data = Interfaces.CollectorClientMsg.CreateCollectorBufferedRecordMsg(m_node.Id, m_streamType, lines[i]);
                    buffer.Append(data);
                }

                // No framing is sent for an empty read; if cnt stayed 0 while HasData stayed true,
                // this would repeat every pass.
                if (cnt > 0)
                {
                    // This is specific to .Net enterprise server and is required so it knows we are going to send
                    // buffered data and what the buffer size is.  While we are in this mode the server
                    // MUST NOT send any non-critical data
                    m_pendingBufferSendState = new PendingBufferSendMsg(readFilename, readIdx, cnt);
                    data = Interfaces.CollectorClientMsg.CreateCollectorStartBufferSendMsg(m_node.Id, m_streamType);
                    EnterpriseServer.GetInstance().Send(data);

                    if (buffer.Length > 0)
                    {
                        EnterpriseServer.GetInstance().Send(buffer.ToString());
                    }

                    // The end message carries cnt, which the server's ACK is compared against in
                    // OnBufferedDataReceived.
                    data = Interfaces.CollectorClientMsg.CreateCollectorEndBufferSendMsg(m_node.Id, m_streamType, cnt);
                    EnterpriseServer.GetInstance().Send(data);
                }
            }
        }

        protected virtual void CheckDataAlarms()
        {
            if (ActiveStream == null)
            {
                // Got no active stream, can't check anything
                return;
            }

            int timeoutSeconds = DataTimeoutSeconds;
            int alarmTimeoutSeconds = DataTimeoutAlarmSecs;

            // After hours the agent alarm timeout is capped at the default and SMDR gets -1, so
            // SMDR never alarms after hours. The collection timeout falls back to the stream
            // default, so resets continue.
            if (!IsInBusinessHours)
            {
                // If we are outside business hours need for these alarms are gone.
                // NOTE: there is no other way to clear out the SMDR stream anyway
                alarmTimeoutSeconds = GetAlarmTimeoutSecondsOutsideBusinessHours(alarmTimeoutSeconds);
                timeoutSeconds = GetSafeTimeoutSeconds(-1);

                if (m_streamType == StreamTypes.SMDR)
                {
                    if (IsDataTimeoutAlarmActive)
                    {
                        // This allows it to run multiple shifts
                        ClearDataTimeoutAlarm(false);
                    }
                }
            }

            CheckTimeouts(alarmTimeoutSeconds, timeoutSeconds);
        }

        // Primary methods for watchdogging collector and setting/clearing alarms for data timeout
        public void CheckTimeouts(int alarmTimeoutSeconds, int collectionTimeoutSeconds)
        {
            // Also returns early when every stream is disconnected; no reset or alarm decision is
            // made until a stream reconnects.
            if (!IsConnected)
            {
                // Not configured or already in the middle of a reconnect - can't determine anything
                return;
            }

            if (IsDataTimeoutAlarmActive)
            {
                // Determine if time to reset again during alarm state - e.g. for Shoretel case when ip phone tied to machine needs a reboot

                double secondsSinceLastReset = (Utility.Now - m_dtLastReset).TotalSeconds;

                // Outside business hours collectionTimeoutSeconds is the default cap (300 s for
                // agent data, 7200 s for SMDR), so resets continue after hours even though new
                // alarms are suppressed.
                if (HasTimedOut(collectionTimeoutSeconds, secondsSinceLastReset))
                {
                    if (!HasTimedOut(alarmTimeoutSeconds, secondsSinceLastReset))
                    {
                        // The timeout for collecting data has been passed but the one to trigger a data alarm has not
                        IsPerformingSilentReconnect = true;
                        Logger.Log(Level.Warn, m_logToken, "Resetting {0}-{1} because {2} seconds have elapsed since the last reset but no data has been received", m_streamType, GetConnectionDescription(), (int)secondsSinceLastReset);
                    }

                    // The previous attempt to reset didn't work so trying again...
                    ResetConnection();
                }
            }
            else
            {
                // DataTimout could be setted to either 0(never) or x(minutes)
                if (alarmTimeoutSeconds > 0 && alarmTimeoutSeconds < collectionTimeoutSeconds) // adjustment - start recovery procedure sooner than alarm timeout
                {
                    collectionTimeoutSeconds = alarmTimeoutSeconds;
                }

                double secondsSinceLastRecord = (Utility.Now - LastRecordReceived).TotalSeconds;

                bool performReset, setTimeoutAlarm;

                // After a reset the next reset is measured from that reset, not from the last
                // record; otherwise every Collect pass after the first timeout would reset again
                // immediately.
                if (HasResetSinceLastRecordReceived)
                {
                    // collection timing is tied to when last *reset* was triggered - as per ENT-4463
                    double secondsSinceLastReset = (Utility.Now - m_dtLastReset).TotalSeconds;

                    performReset = HasTimedOut(collectionTimeoutSeconds, secondsSinceLastReset);
                }
                else
                {
                    // first reset has not been triggered - use time since last record received
                    performReset = HasTimedOut(collectionTimeoutSeconds, secondsSinceLastRecord);
                }

                // The alarm is always measured from the last record, so repeated silent resets
                // cannot postpone it.
                setTimeoutAlarm = HasTimedOut(alarmTimeoutSeconds, secondsSinceLastRecord);

                if (performReset)
                {
                    if (!setTimeoutAlarm)
                    {
                        // The timeout for collecting data has been passed but the one to trigger a data alarm has not
                        IsPerformingSilentReconnect = true;

                        string reason = GetReasonForNotTriggeringDataTimeoutAlarms(alarmTimeoutSeconds);
                        Logger.Log(Level.Warn, m_logToken, "Resetting {0}-{1} because {2} seconds have elapsed since the last data was received; data timeout alarm is currently disabled because {3}", m_streamType, GetConnectionDescription(), (int)secondsSinceLastRecord, reason);
                    }

                    ResetConnection();
                }

                // An alarm is raised only when no alarm is active; SetDataTimeoutAlarm also
                // ignores repeat calls and sets nothing outside business hours.
                if (setTimeoutAlarm)
                {
                    // We've waited long enough, to trigger the alarm
                    Logger.Log(Level.Error, m_logToken, "Resetting {0}-{1} because the data timeout alarm period of {2} s has elapsed", m_streamType, GetConnectionDescription(), (int)secondsSinceLastRecord);

                    SetDataTimeoutAlarm();
                }
            }
        }


        private bool HasResetSinceLastRecordReceived => m_dtLastReset > LastRecordReceived;


        private string GetReasonForNotTriggeringDataTimeoutAlarms(int alarmTimeoutSeconds)
        {
            string result;

            if (IsDataTimeoutAlarmEnabled)
            {
                if (alarmTimeoutSeconds > 0)
                {
                    result = "the configured alarm duration of " + alarmTimeoutSeconds.ToString() + " s has not elapsed";
                }
                else if (!IsInBusinessHours)
                {
                    result = "we are outside business hours";
                }
                else if (m_streamType == StreamTypes.SMDR && m_node.IsAlarmSet(AlarmTypes.ACDLinkDown))
                {
                    result = "the ACD data timeout alarm was triggered";
                }
                else
                {
                    result = "no alarm has been configured";
                }
            }
            else
            {
                result = "either alarms were not configured or the data timeout period has been set to 0";
            }

            return result;
        }

        private string GetConnectionDescription()
        {
            BaseCollectorStream stream = ActiveStream;

            if (stream == null)
            {
                // We should never reach this point
                return "[Unknown connection for node " + m_node.Id.ToString() + "-" + m_node.PbxName + "]";
            }

            return stream.ConnectionString;
        }

        private bool IsDataTimeoutAlarmEnabled
        {
            get
            {
                return m_node.HasSchedule && m_node.DataAlarmTimeoutMins > 0;
            }
        }

        // a zero or negative timeout is meaningless - never time out
        private static bool HasTimedOut(int timeoutSeconds, double lastRecordAge)
        {
            return timeoutSeconds > 0 && lastRecordAge > timeoutSeconds;
        }

        private int GetAlarmTimeoutSecondsOutsideBusinessHours(int alarmTimeoutSeconds)
        {
            if (m_streamType != StreamTypes.ACD)
            {
                // NOTE: SMDR is ALREADY cleared out
                return -1;
            }

            return GetSafeTimeoutSeconds(alarmTimeoutSeconds);
        }

        protected virtual void SetDataTimeoutAlarm()
        {
            BaseCollectorStream activeStream = ActiveStream;
            if (activeStream == null)
            {
                // Got no active stream, can't check anything
                return;
            }

            // Only do further (and log) when we are first triggering an alarm
            if (IsDataTimeoutAlarmActive)
            {
                return;
            }

            AlarmTypes alarmType = (m_streamType == StreamTypes.ACD) ? AlarmTypes.ACDLinkDown : AlarmTypes.SMDRLinkDown;
            
            // Outside business hours no alarm is set, but SendAlarms still runs and the log line
            // is still written.
            if (m_node.IsTimeWithinBusinessHours(DateTime.Now))
            {
                m_node.SetAlarm(alarmType);
            } 
            
            m_node.SendAlarms();

            Logger.Log(Level.Warn, new Framework.Common.Logging.Token(typeof(StreamDataMgr)), "{0}-{1} data alarm set for node {2}", m_streamType, activeStream.ConnectionString, m_node.Id);
        }

        /// <summary>
        /// A batch with no ACK within sixty seconds is rewound and resent on a later pass, so a
        /// lost ACK cannot block live sending for good.
        /// </summary>
        protected virtual void CheckPendingBufferSend()
        {
            if (
                (m_pendingBufferSendState != null) &&
                    (m_pendingBufferSendState.HasTimedout)
                )
            {
                ResetPendingBufferState();
                Logger.Log(Level.Error, new Framework.Common.Logging.Token(typeof(StreamDataMgr)), "Node {0}, stream: {1}. Timed out on receiving ACK from .Net enterprise server for receiving buffered records", m_node.Id, m_streamType);
            }
        }

        /// <summary>
        /// Data timeout in seconds derived from the node's alarm rule and business hours schedule.
        /// Returns -1 when no timeout applies (no timeout configured, no schedule, or outside business hours).
        /// Also sets/clears the after hours deactivation alarm.
        /// </summary>
        protected int DataTimeoutSecsFromAlarmRule
        {
            get
            {
                
                // -1 minutes means no data alarm rule. 0 is not caught here and gives a 0 s
                // timeout, which HasTimedOut treats as never.
                if (m_node.DataAlarmTimeoutMins != -1)
                {
                    if (m_node.HasSchedule)
                    {
                        if (m_node.IsTimeWithinBusinessHours(Utility.Now))
                        {
                            if (m_node.IsAlarmSet(AlarmTypes.AlarmOutsideOfBusinessHours))
                            {
                                m_node.ClearAlarm(AlarmTypes.AlarmOutsideOfBusinessHours);
                                m_node.SendAlarms();
                            }

                            return TimeoutSeconds;
                        }
                        else 
                        {
                            // outside of business hours 
                            if (!m_node.IsAlarmSet(AlarmTypes.AlarmOutsideOfBusinessHours))
                            {
                                m_node.SetAlarm(AlarmTypes.AlarmOutsideOfBusinessHours);
                                m_node.SendAlarms();
                            }
                            return -1;
                        }                        
                    }
                    else {
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }
            }
        }

        protected int TimeoutSeconds
        {
            get
            {
                if (m_node.DataAlarmTimeoutMins != -1)
                {
                    // Agent data is capped at c_DataTimeoutSecs, e.g. 10 minutes configured gives
                    // min(600, 300) = 300 s. SMDR uses the full configured time, e.g. 30 minutes
                    // gives 1800 s.
                    if (m_streamType == StreamTypes.ACD)
                    {
                        return System.Math.Min(m_node.DataAlarmTimeoutMins * 60, c_DataTimeoutSecs);
                    }
                    return (m_node.DataAlarmTimeoutMins * 60);
                }
                return -1;
            }
        }

        /// <summary>
        /// Zero or negative means not configured and gives the stream's default; otherwise the
        /// default is an upper bound. SMDR configured at 180 minutes gives min(10800, 7200) = 7200
        /// s.
        /// </summary>
        protected int GetSafeTimeoutSeconds(int configuredValue)
        {
            if (configuredValue <= 0)
                return DefaultTimeout;

            return System.Math.Min(configuredValue, DefaultTimeout);
        }

        public int DataTimeoutSeconds
        {
            get
            {
                return GetSafeTimeoutSeconds(IsInBusinessHours ? TimeoutSeconds : -1);
            }
        }

        private int DefaultTimeout
        {
            get
            {
                if (m_streamType == StreamTypes.ACD)
                {
                    return c_DataTimeoutSecs;
                }
                else // SMDR 2 hr max
                {
                    return 2 * 60 * 60;
                }
            }
        }

        protected bool IsInBusinessHours
        {
            get
            {
                if (!m_node.HasSchedule)
                {
                    // We can't determine what the 'after hours' time is
                    return false;
                }

                return m_node.IsTimeWithinBusinessHours(Utility.Now);
            }
        }


        /// <summary>
        /// The data timeout alarm is only important for RT data collectors (PCCM and RealtimeClient).
        /// SDMR data timeout alarms are handled outside of business hours since the calls and its data
        /// should be cleared when the business hours end.
        /// </summary>
        protected int DataTimeoutAlarmSecs
        {
            get
            {
                // Reading DataTimeoutSecsFromAlarmRule can set or clear the AlarmOutsideOfBusinessHours
                // alarm and send alarms as a side effect.
                int seconds = DataTimeoutSecsFromAlarmRule;
                if (m_streamType == StreamTypes.ACD)
                {         
                    if (m_node.Type == NodeTypes.AvayaAVCC || m_node.Type == NodeTypes.ShortelRealtim)
                    {
                        // Data timeout alarms are activated more quickly under Shoretel and Avaya AVCC RT collectors
                        // This was added because there is no other way to detect that the Shoretel TriVu Vista data module
                        // lost its communication with the Shoretek Media Server that feeds it the data.
                        // The only recourse is to reboot the TriVu machine.  The Avaya AVCC device has the MAX_DATA_TIMEOUT
                        // parameter that can vary greatly by site and so a safe maximum of 1 hour and 15 minutes is used
                        if (seconds == -1)
                        {
                            // -1 means no rule applies, yet these node types still get a 4500 s
                            // alarm. A configured 90 minutes (5400 s) is cut to 4500 s.
                            return 4500; // 75 mins
                        }
                        else // Make sure we're aren't exceeded 75 mins
                        {
                            return System.Math.Min(seconds, 4500); 
                        }
                    }

                    // Don't allow this value to exceed the 5 minutes that we use to do process resets (data watchdogging)
                    if (seconds <= 0)
                    {
                        return c_DataTimeoutSecs;
                    }

                    return System.Math.Min(seconds, c_DataTimeoutSecs);
                }

                // SMDR passes the rule value unchanged, including -1, which HasTimedOut treats as
                // never.
                return seconds;
            }
        }

        // Note - this is the only method that writes to the data buffer.  The caller must make sure this 
        // method is invoked from within the thread context of Collector!
        protected void WriteToDataBuffer(byte[] data, int size)
        {
            // The Write crit section should be limited to copying the bytes into the queue and setting state
            // This should be well below 50ms
            if (!m_dataBuffer.Write(data, size))
            {
                Logger.Log(Level.Error, new Framework.Common.Logging.Token(typeof(StreamDataMgr)), "Node {0}, stream: {1}. Data buffer is full", m_node.Id, m_streamType);

                // Had a problem writing to the buffer - restart connection and flush buffer (this is done inside Reset()
                // There has to be an underlying problem with the connection device
                ResetConnection();
            }
        }

        protected BaseCollectorStream ActiveStream
        {
            get
            {
                foreach (BaseCollectorStream stream in m_collectorStreams)
                {
                    if (stream.IsActive)
                    {
                        return stream;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// True while performing a non-disruptive reconnect triggered by watchdogging (i.e. an alarm has NOT yet been triggered)
        /// If this is true when the reconnect completes (i.e. OnRestartCompleted() is called), then nothing needs to be sent up the line - 
        /// and we silently clear this flag
        /// </summary>
        public bool IsPerformingSilentReconnect { get; protected set; }

        protected void CheckActiveStream()
        {
            if (ActiveStream == null)
            {
                // With streams but none active, the normal plane is chosen; if no normal stream
                // exists, SetActiveStream does nothing.
                if (m_collectorStreams != null && m_collectorStreams.Count > 0)
                {
                    // This should be the default (normal) stream
                    SetActiveStream(false);
                }
            }
        }

        public void SilentReconnectCompleted()
        {
            // Set back to false for our next reconnect (i.e. next time we go through this failover flow, if OBN is enabled)
            IsPerformingSilentReconnect = false;
        }
        #endregion // Protected Methods             

        /// <summary>
        /// Holds the disk read position and record count of the one buffered batch waiting for an
        /// ACK, so the batch can be rewound if the ACK is short or late.
        /// </summary>
        internal class PendingBufferSendMsg
        {
            #region Private Members
            private DateTime m_dtSendTime;
            private string m_readFilename;
            private int m_readIndex;
            private int m_bufferedRecordsSentCount;
            #endregion // Private Members

            #region Constructor
            internal PendingBufferSendMsg(string bufferReadFilename, int bufferReadIndex, int bufferedRecordsSentCount)
            {
                m_dtSendTime = Utility.Now;
                m_readFilename = bufferReadFilename;
                m_readIndex = bufferReadIndex;
                m_bufferedRecordsSentCount = bufferedRecordsSentCount;
            }
            #endregion // Constructor

            #region Internal Properties
            internal string ReadFilename
            {
                get
                {
                    return m_readFilename;
                }
            }

            internal int ReadIndex
            {
                get
                {
                    return m_readIndex;
                }
            }

            internal int BufferedRecordsSentCount
            {
                get
                {
                    return m_bufferedRecordsSentCount;
                }
            }

            internal bool HasTimedout
            {
                get
                {
                    return (Utility.Now - m_dtSendTime) > (Utility.SixtySeconds);
                }
            }
            #endregion // Internal Properties
        }
    }
}
