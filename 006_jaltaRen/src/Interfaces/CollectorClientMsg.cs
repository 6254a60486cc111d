/*
 * Builds and parses the pipe-delimited text messages a data collector sends. Each message is a
 * header, version|client type|message type|node, followed by type-specific fields and a closing
 * ';'. The static factory methods build a message object from values and return its ToString text.
 * The string constructors go the other way: CollectorMsg splits the text on '|', then the virtual
 * Parse runs, so each subclass override checks its token count, calls the base Parse for the
 * header and reads its own fields by token index. DataBlockReconstructor rejoins the trailing
 * tokens of a data block whose payload may itself contain '|'.
 */
using System;
using jaltaRen.BAL.DataAnalysis;

namespace jaltaRen.Interfaces
{
    /// <summary>
    /// Header-only collector message and the base of every typed collector message below. With
    /// client type 2, message type 5 and node 12, ToString gives "1|2|5|12;".
    /// </summary>
    public class CollectorClientMsg : CollectorMsg
    {
        protected CollectorClientType m_clientType;
        /// <summary>
        /// Protected so that a subclass can replace the type after the base constructor has set it,
        /// as CollectorBufferedRecordMsg does.
        /// </summary>
        protected CollectorClientMsgType m_msgType;
        /// <summary>
        /// Parsing constructor. The base has already split strMsg into m_tokens when Parse runs.
        /// Because Parse is virtual, a subclass override runs here, after the subclass field
        /// initializers but before the subclass constructor body.
        /// </summary>
        public CollectorClientMsg(string strMsg) : base(strMsg)
        {
            Parse();
        }
        /// <summary>
        /// Building constructor for outgoing messages. m_strMsg and m_tokens stay unset, so such an
        /// instance serves ToString and the getters, not Parse.
        /// </summary>
        public CollectorClientMsg(CollectorClientType clientType, CollectorClientMsgType msgType, int nodeId)
        {
            m_clientType = clientType;
            m_msgType = msgType;
            m_nodeId = nodeId;
        }
        #region "Message factory methods"
        /// <summary>
        /// Each factory builds a throwaway message and returns only its wire text; Login and Logout
        /// carry the caller's node.
        /// </summary>
        public static string CreateCollectorLoginMsg(int node)
        {
            return new CollectorClientMsg(CollectorClientType.DataCollector, CollectorClientMsgType.Login, node).ToString();
        }
        public static string CreateCollectorLogoutMsg(int node)
        {
            return new CollectorClientMsg(CollectorClientType.DataCollector, CollectorClientMsgType.Logout, node).ToString();
        }
        /// <summary>
        /// WatchDog always carries node 0.
        /// </summary>
        public static string CreateCollectorWatchDogMsg()
        {
            return new CollectorClientMsg(CollectorClientType.DataCollector, CollectorClientMsgType.WatchDog, 0).ToString();
        }
        /// <summary>
        /// The node is not passed separately; the CollectorQueueControlRCMsg constructor takes it
        /// from msg.Node.
        /// </summary>
        public static string CreateCollectorQueueControlRcMessage(QueueControlMsg msg, int rc)
        {
            return new CollectorQueueControlRCMsg(msg, rc).ToString();
        }
        public static string CreateCollectorMitaiIPAddressMsg(int node, string IPAddress)
        {
            return new CollectorMiTAIIPAddressMsg(node, IPAddress).ToString();
        }
        public static string CreateCollectorNewRecordMsg(int node, StreamTypes streamType, string record)
        {
            return new CollectorRecordMsg(node, streamType, record).ToString();
        }
        public static string CreateCollectorStartBufferSendMsg(int node, StreamTypes streamType)
        {
            return new CollectorStartBufferSendMsg(node, streamType).ToString();
        }
        public static string CreateCollectorBufferedRecordMsg(int node, StreamTypes streamType, string record)
        {
            return new CollectorBufferedRecordMsg(node, streamType, record).ToString();
        }
        public static string CreateCollectorEndBufferSendMsg(int node, StreamTypes streamType, int count)
        {
            return new CollectorEndBufferSendMsg(node, streamType, count).ToString();
        }
        public static string CreateCollectorAlarmMsg(int node, StreamTypes streamType, uint alarm, bool bStatus)
        {
            return new CollectorAlarmMsg(node, streamType, alarm, bStatus).ToString();
        }
        public static string CreateCollectorConnectionStatusMessage(int node, StreamTypes streamType,
            CollectorConnectionStatusMsg.CollectorConnectionStatus status)
        {
            return new CollectorConnectionStatusMsg(node, streamType, status).ToString();
        }
        public static string CreateCollectorDeviceControlRCMessage(int node, long clientHandle, short clientReqID, int rc)
        {
            return new CollectorDeviceControlRCMsg(node, clientHandle, clientReqID, rc).ToString();
        }
        public static string CreateCollectorDeviceSnapShotMessage(int node, long clientHandle, short clientReqID, int rc, string data)
        {
            return new CollectorDeviceSnapShotMsg(node, clientHandle, clientReqID, rc, data).ToString();
        }
        public static string CreateCollectorDeviceFeatureStateMessage(int node, long clientHandle, short clientReqID, int rc, string data)
        {
            return new CollectorDeviceFeatureStateMsg(node, clientHandle, clientReqID, rc, data).ToString();
        }
        /// <summary>
        /// Only the first size bytes of dataBlock are encoded, as ASCII text, by
        /// CollectorDataBlockMsg.ToString.
        /// </summary>
        public static string CreateCollectorDataBlock(int node, StreamTypes streamType, byte[] dataBlock, int size)
        {
            return new CollectorDataBlockMsg(node, streamType, dataBlock, size).ToString();
        }
        #endregion

        /// <summary>
        /// Header plus terminator only; each subclass replaces this with the header followed by its
        /// own fields.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0};", HeaderToString());
        }

        /// <summary>
        /// Static and working on the raw string, so it can classify text before any message object
        /// exists. It reads token 1 only, and Int32.Parse throws FormatException on non-numeric
        /// text. Values outside 0–99 are rejected. For "1|2|5|12;" it returns 2.
        /// </summary>
        public static CollectorClientType GetClientType(string strMsg)
        {
            string[] tokens = strMsg.Split((char[])m_delimiters);
            if (tokens.Length < 2)
                throw new Exception("Invalid Message: " + strMsg);

            int val = Int32.Parse(tokens[1]);
            if (val < 0 || val >= 100)
                throw new Exception("Invalid client type");

            return (CollectorClientType)val;
        }

        /// <summary>
        /// Same approach for token 2 with the range 0–999. For "1|2|5|12;" it returns 5.
        /// </summary>
        public static CollectorClientMsgType GetMsgType(string strMsg)
        {
            string[] tokens = strMsg.Split((char[])m_delimiters);
            if (tokens.Length < 3)
                throw new Exception("Invalid Message: " + strMsg);

            int val = Int32.Parse(tokens[2]);
            if (val < 0 || val >= 1000)
                throw new Exception("Invalid msg type");

            return (CollectorClientMsgType)val;
        }

        /// <summary>
        /// Always the constant 1 from CollectorMsg; the version token of parsed text is never read
        /// back.
        /// </summary>
        public int Version
        {
            get { return m_version; }
        }

        public CollectorClientType ClientType
        {
            get { return m_clientType; }
        }

        public CollectorClientMsgType MsgType
        {
            get { return m_msgType; }
        }

        public int Node
        {
            get { return m_nodeId; }
        }

        /// <summary>
        /// Shared prefix of every collector message text; subclasses append "|field" parts and the
        /// ';'.
        /// </summary>
        protected string HeaderToString()
        {
            return string.Format("{0}|{1}|{2}|{3}", m_version, (int)m_clientType, (int)m_msgType, m_nodeId);
        }

        /// <summary>
        /// Needs at least four tokens. The two types are read through the static helpers on the raw
        /// string. The node comes from token 3 via GetSubStringAsInt, which yields 0 when the token
        /// is not a plain number.
        /// </summary>
        protected virtual void Parse()
        {
            if (m_tokens.Length < 4)
                throw new Exception("Invalid Message: " + m_strMsg);

            m_clientType = CollectorClientMsg.GetClientType(m_strMsg);
            m_msgType = CollectorClientMsg.GetMsgType(m_strMsg);
            m_nodeId = GetSubStringAsInt(3);
        }
    }

    /// <summary>
    /// Stream record: header, stream type, then record text that may itself contain '|'.
    /// </summary>
    public class CollectorRecordMsg : CollectorClientMsg
    {
        protected StreamTypes m_streamType;
        protected string m_record;

        public CollectorRecordMsg(int node, StreamTypes streamType, string record)
            : base(CollectorClientType.DataCollector, CollectorClientMsgType.NewRecord, node)
        {
            m_streamType = streamType;
            m_record = record;
        }
        public CollectorRecordMsg(string strMsg)
            : base(strMsg)
        {
        }
        
        public StreamTypes StreamType
        {
            get { return m_streamType; }
        }

        public string Record
        {
            get { return m_record; }
        }

        /// <summary>
        /// With stream 2 and record "a|b", the text is the header followed by "|2|a|b;".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}|{1}|{2};", HeaderToString(), (int)m_streamType, m_record);
        }

        /// <summary>
        /// Needs six tokens, so at least one token follows the stream type. The record is cut from
        /// the raw text rather than taken from tokens: the prefix is rebuilt from the parsed header
        /// and stream, and everything after its length is kept, including embedded '|' and the
        /// closing ';'. For "1|2|7|5|2|a|b;" the prefix "1|2|7|5|2|" is 10 characters long and the
        /// record is "a|b;". The lengths match only when the input numbers were written the way
        /// ToString writes them.
        /// </summary>
        protected override void Parse()
        {
            if (m_tokens.Length < 6)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();
            m_streamType = (StreamTypes)GetSubStringAsInt(4);

            string t = string.Format("{0}|{1}|", HeaderToString(), (int)m_streamType);
            m_record = m_strMsg.Substring(t.Length);
        }
    }

    /// <summary>
    /// Carries only a stream type after the header, sent with the BufferedRecordsStart type.
    /// </summary>
    public class CollectorStartBufferSendMsg : CollectorClientMsg
    {
        protected StreamTypes m_streamType;

        public CollectorStartBufferSendMsg(int node, StreamTypes streamType)
            : base(CollectorClientType.DataCollector, CollectorClientMsgType.BufferedRecordsStart, node)
        {
            m_streamType = streamType;

        }
        public CollectorStartBufferSendMsg(string strMsg)
            : base(strMsg)
        {
        }

        public StreamTypes StreamType
        {
            get { return m_streamType; }
        }

        public override string ToString()
        {
            return string.Format("{0}|{1};", HeaderToString(), (int)m_streamType);
        }

        protected override void Parse()
        {
            // Five tokens: the header plus the stream type, which is the last field.
            if (m_tokens.Length < 5)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();
            m_streamType = (StreamTypes)GetSubStringAsInt(4);
        }
    }

    /// <summary>
    /// Same layout as CollectorRecordMsg; only the message type differs.
    /// </summary>
    public class CollectorBufferedRecordMsg : CollectorRecordMsg
    {
        public CollectorBufferedRecordMsg(int node, StreamTypes streamType, string record)
            : base(node, streamType, record)
        {
            // Replaces the NewRecord type set by the base constructor, so ToString writes
            // BufferedRecord. The parsing constructor instead takes the type from the text.
            m_msgType = CollectorClientMsgType.BufferedRecord;
        }
        public CollectorBufferedRecordMsg(string strMsg)
            : base(strMsg)
        {
            // parse handles everything
        }
    }

    /// <summary>
    /// Connection state of one stream, written as two numbers after the header.
    /// </summary>
    public class CollectorConnectionStatusMsg : CollectorClientMsg
    {
        public enum CollectorConnectionStatus
        {
            /// <summary>
            /// Written as "-1". Parse casts any integer without a range check, so values outside
            /// these four pass through as undefined enum values.
            /// </summary>
            Unknown = -1,
            Disconnected = 0,
            Connected = 1,
            UP = 2,
        }
        public CollectorConnectionStatus ConnectionStatus { get; private set; }

        public StreamTypes StreamType { get; private set; }

        public CollectorConnectionStatusMsg(int node, StreamTypes streamType, CollectorConnectionStatus status)
            : base(CollectorClientType.DataCollector, CollectorClientMsgType.ConnectionStatus, node)
        {
            StreamType = streamType;
            ConnectionStatus = status;
        }
      
        public CollectorConnectionStatusMsg(string strMsg)
            : base(strMsg)
        {
            
        }


        public override string ToString()
        {
            return string.Format("{0}|{1}|{2};", HeaderToString(), (Int32)StreamType, (Int32)ConnectionStatus);
        }

        /// <summary>
        /// Six tokens: stream at index 4, status at index 5.
        /// </summary>
        protected override void Parse()
        {
            if (m_tokens.Length < 6)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();
            StreamType = (StreamTypes)GetSubStringAsInt(4);
            ConnectionStatus = (CollectorConnectionStatus)GetSubStringAsInt(5);

        }

      
    }

    public class CollectorEndBufferSendMsg : CollectorClientMsg
    {
        protected StreamTypes m_streamType;
        protected int m_count;

        public CollectorEndBufferSendMsg(int node, StreamTypes streamType, int count)
            : base(CollectorClientType.DataCollector, CollectorClientMsgType.BufferedRecordsEnd, node)
        {
            m_streamType = streamType;
            m_count = count;
        }
        public CollectorEndBufferSendMsg(string strMsg)
            : base(strMsg)
        {
        }

        public StreamTypes StreamType
        {
            get { return m_streamType; }
        }

        public int Count
        {
            get { return m_count; }
        }

        public override string ToString()
        {
            return string.Format("{0}|{1}|{2};", HeaderToString(), (int)m_streamType, m_count);
        }

        protected override void Parse()
        {
            // Six tokens: stream at index 4, count at index 5.
            if (m_tokens.Length < 6)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();
            m_streamType = (StreamTypes)GetSubStringAsInt(4);
            m_count = GetSubStringAsInt(5);
        }
    }

    public class CollectorAlarmMsg : CollectorClientMsg
    {
        protected StreamTypes m_streamType;
        /// <summary>
        /// 32-bit alarm value, carried as an unsigned number.
        /// </summary>
        protected uint m_alarmState;
        protected bool m_bStatus;

        public CollectorAlarmMsg(int node, StreamTypes streamType, uint alarmState, bool bStatus)
            : base(CollectorClientType.DataCollector, CollectorClientMsgType.Alarm, node)
        {
            m_streamType = streamType;
            m_alarmState = alarmState;
            m_bStatus = bStatus;
        }
        public CollectorAlarmMsg(string strMsg)
            : base(strMsg)
        {
        }
       
        public StreamTypes StreamType
        {
            get { return m_streamType; }
        }

        public uint AlarmState
        {
            get { return m_alarmState; }
        }

        public bool Status
        {
            get { return m_bStatus; }
        }

        /// <summary>
        /// The uint goes out through an int cast, so a value with the top bit set prints as a
        /// negative number: 0x80000001 becomes "-2147483647". Status is written as 1 or 0.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}|{1}|{2}|{3};", HeaderToString(), (int)m_streamType, (int)m_alarmState,
                m_bStatus ? 1 : 0);
        }

        /// <summary>
        /// Seven tokens: stream at 4, alarm at 5, status at 6. Casting the parsed int back to uint
        /// restores the original bits, so "-2147483647" returns 0x80000001.
        /// </summary>
        protected override void Parse()
        {
            if (m_tokens.Length < 7)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();
            m_streamType = (StreamTypes)GetSubStringAsInt(4);
            m_alarmState = (uint)GetSubStringAsInt(5);
            m_bStatus = GetSubStringAsInt(6) == 1;
        }
    }

    /// <summary>
    /// Return code for a device control request, sent with the requesting client's handle and
    /// request id.
    /// </summary>
    public class CollectorDeviceControlRCMsg : CollectorClientMsg
    {
        protected long m_clientHandle;
        protected short m_clientReqID;
        protected int m_rc;

        public CollectorDeviceControlRCMsg(int node, long clientHandle, short clientReqID, int rc)
            : base(CollectorClientType.DataCollector, CollectorClientMsgType.DeviceControlRC, node)
        {
            m_clientHandle = clientHandle;
            m_clientReqID = clientReqID;
            m_rc = rc;
        }
        public CollectorDeviceControlRCMsg(string strMsg)
            : base(strMsg)
        {
        }

        public long ClientHandle
        {
            get { return m_clientHandle; }
        }

        public short ClientReqID
        {
            get { return m_clientReqID; }
        }

        public int RC
        {
            get { return m_rc; }
        }

        public override string ToString()
        {
            return string.Format("{0}|{1}|{2}|{3};", HeaderToString(), m_clientHandle, m_clientReqID, m_rc);
        }

        /// <summary>
        /// Seven tokens: handle (long) at 4, request id (short) at 5, code at 6. A request id
        /// outside the short range makes Int16.Parse throw OverflowException, which
        /// GetSubStringAsShort does not catch.
        /// </summary>
        protected override void Parse()
        {
            if (m_tokens.Length < 7)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();
            m_clientHandle = GetSubStringAsLong(4);
            m_clientReqID = GetSubStringAsShort(5);
            m_rc = GetSubStringAsInt(6);
        }
    }

    /// <summary>
    /// Same fields as CollectorDeviceControlRCMsg, followed by a free-text snapshot.
    /// </summary>
    public class CollectorDeviceSnapShotMsg : CollectorClientMsg
    {
        protected Int64 mClientHandle;
        protected short mClientReqID;
        protected int mReturnCode;
        protected string mSnapShotInfo;

        public CollectorDeviceSnapShotMsg(int node, long clientHandle, short clientReqID, int rc, string snapShotInfo)
            : base(CollectorClientType.DataCollector, CollectorClientMsgType.DeviceSnapShotQuery, node)
        {
            mClientHandle = clientHandle;
            mClientReqID = clientReqID;
            mReturnCode = rc;
            mSnapShotInfo = snapShotInfo;
        }

        public CollectorDeviceSnapShotMsg(string strMsg)
            : base(strMsg)
        {
        }

        public long ClientHandle
        {
            get { return mClientHandle; }
        }

        public short ClientReqID
        {
            get { return mClientReqID; }
        }

        public int RC
        {
            get { return mReturnCode; }
        }

        public string SnapShotInfo
        {
            get { return mSnapShotInfo; }
        }

        public override string ToString()
        {
            return string.Format("{0}|{1}|{2}|{3}|{4};", HeaderToString(), mClientHandle, mClientReqID, mReturnCode, mSnapShotInfo);
        }

        /// <summary>
        /// Eight tokens. The text is token 7 alone, so any part of the snapshot after an embedded
        /// '|' is left out. As the last token it also keeps the closing ';'.
        /// </summary>
        protected override void Parse()
        {
            if (m_tokens.Length < 8)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();
            mClientHandle = GetSubStringAsLong(4);
            mClientReqID = GetSubStringAsShort(5);
            mReturnCode = GetSubStringAsInt(6);
            mSnapShotInfo = GetSubString(7);
        }
    }

    /// <summary>
    /// Same layout as CollectorDeviceSnapShotMsg; only the message type and the name of the text
    /// field differ.
    /// </summary>
    public class CollectorDeviceFeatureStateMsg : CollectorClientMsg
    {
        protected Int64 mClientHandle;
        protected short mClientReqID;
        protected int mReturnCode;
        protected string mDeviceFeatureStateInfo;

        public CollectorDeviceFeatureStateMsg(int node, long clientHandle, short clientReqID, int rc, string FeatureStateInfo)
            : base(CollectorClientType.DataCollector, CollectorClientMsgType.DeviceFeatureStateQuery, node)
        {
            mClientHandle = clientHandle;
            mClientReqID = clientReqID;
            mReturnCode = rc;
            mDeviceFeatureStateInfo = FeatureStateInfo;
        }

        public CollectorDeviceFeatureStateMsg(string strMsg)
            : base(strMsg)
        {
        }

        public long ClientHandle
        {
            get { return mClientHandle; }
        }

        public short ClientReqID
        {
            get { return mClientReqID; }
        }

        public int RC
        {
            get { return mReturnCode; }
        }

        public string DeviceFeatureStateInfo
        {
            get { return mDeviceFeatureStateInfo; }
        }

        public override string ToString()
        {
            return string.Format("{0}|{1}|{2}|{3}|{4};", HeaderToString(), mClientHandle, mClientReqID, mReturnCode, mDeviceFeatureStateInfo);
        }

        /// <summary>
        /// Same token positions as the snapshot message: 4 handle, 5 request id, 6 code, 7 text.
        /// </summary>
        protected override void Parse()
        {
            if (m_tokens.Length < 8)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();
            mClientHandle = GetSubStringAsLong(4);
            mClientReqID = GetSubStringAsShort(5);
            mReturnCode = GetSubStringAsInt(6);
            mDeviceFeatureStateInfo = GetSubString(7);
        }
    }

    public class CollectorQueueControlRCMsg : CollectorClientMsg
    {
        protected QueueControlMsg m_queueControlMsg;
        protected int m_rc;

        public CollectorQueueControlRCMsg(QueueControlMsg msg, int rc)
            : base(CollectorClientType.DataCollector, CollectorClientMsgType.QueueControlRC, msg.Node)
        {
            m_queueControlMsg = msg;
            m_rc = rc;
        }
        public CollectorQueueControlRCMsg(string strMsg)
            : base(strMsg)
        {
        }

        public QueueControlMsg QueueControl
        {
            get { return m_queueControlMsg; }
        }

        public int RC
        {
            get { return m_rc; }
        }

        /// <summary>
        /// After the header come request id, reporting, dialable, an empty slot, the action type as
        /// an int, and rc. The empty slot keeps each later field at a fixed index, so a message has
        /// tokens 0 through 9.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6};", HeaderToString(), m_queueControlMsg.RequestID,
                m_queueControlMsg.Reporting, m_queueControlMsg.Dialable, "", (int)m_queueControlMsg.ActionType, m_rc);
        }

        /// <summary>
        /// Ten tokens. The QueueControlMsg is rebuilt from the parsed node, token 4 as a number,
        /// raw tokens 5 and 6, an empty string for the slot at 7, and the action type from token 8.
        /// rc comes from token 9.
        /// </summary>
        protected override void Parse()
        {
            if (m_tokens.Length < 10)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();
            m_queueControlMsg = new QueueControlMsg(m_nodeId, GetSubStringAsInt(4), m_tokens[5], m_tokens[6], "", (QueueControlType)GetSubStringAsInt(8));
            m_rc = GetSubStringAsInt(9);
        }
    }

    public class CollectorMiTAIIPAddressMsg : CollectorClientMsg
    {
        /// <summary>
        /// Field initializers run before the base constructor, so on the parsing path Parse, called
        /// from there, overwrites this default.
        /// </summary>
        protected string m_MitaiIPAddress = string.Empty;
        public CollectorMiTAIIPAddressMsg(int node, string IPAddress)
            : base(CollectorClientType.DataCollector, CollectorClientMsgType.MitaiIPAddress, node)
        {
            m_MitaiIPAddress = IPAddress;
        }
        public CollectorMiTAIIPAddressMsg(string strMsg)
            : base(strMsg)
        {
        }

        public string IPAddress
        { 
            get  { return m_MitaiIPAddress; } 
        }

        public override string ToString()
        {
            return string.Format("{0}|{1};", HeaderToString(), m_MitaiIPAddress);
        }

        protected override void Parse()
        {
            // Five tokens; the address is token 4, taken as raw text.
            if (m_tokens.Length < 5)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();
            m_MitaiIPAddress = m_tokens[4];
        }
    }

    public class CollectorDataBlockMsg : CollectorClientMsg
    {
        protected StreamTypes m_streamType;
        /// <summary>
        /// Payload bytes; only the first m_count of them are written out.
        /// </summary>
        protected byte[] m_dataBlock;
        protected int m_count;

        public CollectorDataBlockMsg(int node, StreamTypes streamType, byte[] dataBlock, int count)
            : base(CollectorClientType.DataCollector, CollectorClientMsgType.DataBlock, node)
        {
            m_streamType = streamType;
            m_dataBlock = dataBlock;
            m_count = count;
        }

        public CollectorDataBlockMsg(string strMsg) : base(strMsg)
        {
        }

        public StreamTypes StreamType
        {
            get { return m_streamType; }
        }

        public byte[] DataBlock
        {
            get { return m_dataBlock; }
        }

        public int Count => m_count;

        /// <summary>
        /// Encodes bytes 0 to m_count-1 as ASCII after the count. Bytes above 0x7F come out as '?',
        /// and a count larger than the array makes GetString throw ArgumentOutOfRangeException.
        /// With count 5 and payload "ab|cd", the text ends "|5|ab|cd;".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}|{1}|{2}|{3};", HeaderToString(), (int)m_streamType, m_count,
                System.Text.Encoding.ASCII.GetString(m_dataBlock, 0, m_count));
        }
        
        /// <summary>
        /// Seven tokens, the seventh being the start of the payload; an empty payload still leaves
        /// ";" as token 6. Count is token 5. Every token from 6 on is handed to
        /// DataBlockReconstructor together with the count, so it can drop the closing ';'.
        /// </summary>
        protected override void Parse()
        {
            if (m_tokens.Length < 7)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();

            m_streamType = (StreamTypes)GetSubStringAsInt(4);
            m_count = GetSubStringAsInt(5);
            var reconstructor = new DataBlockReconstructor(m_tokens, 6, m_count);
            m_dataBlock = reconstructor.Reconstruct();
        }
    }
    /// <summary>
    /// Rejoins a run of '|'-split tokens into the payload bytes that CollectorDataBlockMsg wrote.
    /// </summary>
    public class DataBlockReconstructor
    {
        private readonly string[] tokens;
        private readonly int startingTokenIndex;
        /// <summary>
        /// Payload length announced in the message; used only to recognise the trailing ';'.
        /// </summary>
        private readonly int expectedDataLength;
        private System.Text.StringBuilder reconstructedData;

        public DataBlockReconstructor(string[] tokens, int startingTokenIndex, int count)
        {
            this.tokens = tokens;
            this.startingTokenIndex = startingTokenIndex;
            expectedDataLength = count;
        }

        public byte[] Reconstruct()
        {

            // First pass sizes the builder: each token's length plus one per separator between
            // tokens. For "ab" and "cd;" that is 2 + 1 + 3 = 6.
            int estimatedSize = 0;
            for (int i = startingTokenIndex; i < tokens.Length; i++)
            {
                estimatedSize += tokens[i].Length;
                if (!IsLastToken(i))
                {
                    estimatedSize++; 
                }
            }


            reconstructedData = new System.Text.StringBuilder(estimatedSize);


            // Second pass puts back the '|' that Split removed, between tokens but not after the
            // last one.
            for (int i = startingTokenIndex; i < tokens.Length; i++)
            {
                AddDataBlock(tokens[i]);
                if (!IsLastToken(i))
                {
                    AddDataBlock("|");
                }
            }

            // Drops the terminator only when the text is exactly one character longer than the
            // count and that extra character is ';'. With count 5, "ab|cd;" has length 6 and ';'
            // at index 5, giving "ab|cd". When the lengths differ, the text is kept whole, ';'
            // included.
            if (reconstructedData.Length == expectedDataLength + 1 && reconstructedData[expectedDataLength] == ';')
            {
                reconstructedData.Remove(expectedDataLength, 1);
            }

            // ASCII encoding back to bytes mirrors the ASCII decoding in
            // CollectorDataBlockMsg.ToString.
            return System.Text.Encoding.ASCII.GetBytes(reconstructedData.ToString());
        }

        /// <summary>
        /// True only for the final token, after which no '|' is added.
        /// </summary>
        private bool IsLastToken(int index)
        {
            return index == tokens.Length - 1;
        }

        private void AddDataBlock(string token)
        {
            reconstructedData.Append(token);

        }

    }
}
