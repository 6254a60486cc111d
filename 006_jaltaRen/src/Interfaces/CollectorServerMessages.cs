/*
 * Defines collector-server messages that each travel as one text line: a shared header, then
 * '|'-separated payload fields, ending in ';'. Each class has two construction paths. The typed
 * constructor fills the fields for sending, and ToString writes them after HeaderToString(). The
 * string constructor passes raw text to the base class, and the overridden Parse reads the fields
 * back by position. In every Parse the payload starts at token 3, after the header handled by
 * base.Parse(). Each one checks the token count before calling base.Parse(), so a short message
 * throws before any field is read.
 */
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using System;

namespace jaltaRen.Interfaces
{
    public class ServerLogoutMsg : CollectorServerMsg
    {
        protected bool m_bLogoutState;

        /// <summary>
        /// Sends the acceptance flag on the wire as 1 or 0.
        /// </summary>
        public ServerLogoutMsg(int node, bool bAccepted)
            : base(CollectorServerMsgType.ServerLogout, node)
        {
            m_bLogoutState = bAccepted;
        }

        /// <summary>
        /// Leaves the fields to Parse, which reads them back from the raw text.
        /// </summary>
        public ServerLogoutMsg(string msg)
            : base(msg)
        {
        }

        public bool LogoutState
        {
            get { return m_bLogoutState; }
        }

        public override string ToString()
        {
            // For an accepted logout this writes the header followed by "|1;".
            return string.Format("{0}|{1};", HeaderToString(),
                (m_bLogoutState ? 1 : 0));
        }

        protected override void Parse()
        {
            // Four tokens are needed: the three header tokens plus the flag at index 3.
            if (m_tokens.Length < 4)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();

            // The flag is the last field, so its token still ends with ';'. Trimming it lets "1;"
            // parse as 1.
            m_tokens[3] = m_tokens[3].TrimEnd(';');
            // Any value above zero counts as accepted, so 2 also reads as true and 0 or a negative
            // number reads as false.
            m_bLogoutState = GetSubStringAsInt(3) > 0;
        }
    }

    /// <summary>
    /// Carries a device-control request for one DN, together with the requesting client's handle,
    /// address, user name and request id, and 15 payload fields in all.
    /// </summary>
    public class DeviceControlMsg : CollectorServerMsg
    {
        protected Int64 m_clientHandle;
        protected string m_clientMachineIP;
        protected string m_clientUserName;
        protected Int16 m_reqID;
        protected string m_reporting;
        protected string m_DN;
        protected string m_code;
        protected Int16 m_action;
        protected string m_groups;        
        protected string m_invokerDN;       
        protected string m_loginPIN;
        protected string m_sourceQueueDN;
        protected string m_destinationQueueDN;
        protected string m_callID;
        protected string m_extDNDNotes;

        /// <summary>
        /// The parameters follow the wire order except node, which goes to the base header instead
        /// of the payload.
        /// </summary>
        public DeviceControlMsg(Int64 clientHandle, string clientMachineIP, string clientUserName, Int16 reqID, int node, string reporting, string DN ,string code,
            string groups, string invokerDN, string loginPIN, string sourceQueueDN, string destinationQueueDN, string callID, string extDNDNotes, Int16 action) : base(CollectorServerMsgType.DeviceControl, node)
        {
            m_clientHandle = clientHandle;
            m_clientMachineIP = clientMachineIP;
            m_clientUserName = clientUserName;
            m_reqID = reqID;
            m_reporting = reporting;
            m_DN = DN;
            m_code = code;
            m_groups = groups;
            m_invokerDN = invokerDN;
            m_loginPIN = loginPIN;
            m_sourceQueueDN = sourceQueueDN;
            m_destinationQueueDN = destinationQueueDN;
            m_callID = callID;
            m_extDNDNotes = extDNDNotes;
            m_action = action;
        }

        /// <summary>
        /// Leaves the fields to Parse, which reads them back from the raw text.
        /// </summary>
        public DeviceControlMsg(string strMsg) : base(strMsg)
        {

        }

        public 	Int64	ClientHandle
        {
            get { return m_clientHandle; }
        }

        public string ClientMachineIP
        {
            get { return m_clientMachineIP; }
        }

        public string ClientUserName
        {
            get { return m_clientUserName; }
        }
        public Int16 ReqID
        {
            get { return m_reqID; }
        }
        public string Reporting
        {
            get { return m_reporting; }
        }

        public string DN
        {
            get { return m_DN; }
        }
        public string Code
        {
            get { return m_code; }
        }
        public string Groups
        {
            get { return m_groups; }
        }
        public string InvokerDN
        {
            get { return m_invokerDN; }
        }
        public string LoginPIN
        {
            get { return m_loginPIN; }
        }
        public string SourceQueueDN 
        {
            get { return m_sourceQueueDN; }
        }
        public string DestinationQueueDN
        {
            get { return m_destinationQueueDN; }
        }
        public string CallID
        {
            get { return m_callID; }
        }
        public string ExtDNDNotes
        {
            get { return m_extDNDNotes; }
        }
        public Int16 Action
        {
            get { return m_action; }
        }

        public override string ToString()
        {
            // string.Format writes a null string as empty, so unset fields still keep their
            // positions. String fields are written without escaping, so none of them may contain a
            // delimiter.
            return string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}|{12}|{13}|{14}|{15};", HeaderToString(), 
                m_clientHandle, m_clientMachineIP, m_clientUserName, m_reqID, m_reporting, m_DN, m_code, m_groups, m_invokerDN, m_loginPIN,
                m_sourceQueueDN, m_destinationQueueDN, m_callID, m_extDNDNotes, m_action);
        }

        protected override void Parse()
        {
            // There are 3 header tokens and 15 payload fields, so indices 0 to 17 must exist.
            if (m_tokens.Length < 18)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();

            // The handle is read as a 64-bit number and the request id at index 6 as a 16-bit one.
            // A value out of range for those types is handled by those helpers.
            m_clientHandle = GetSubStringAsLong(3);
            m_clientMachineIP = m_tokens[4];
            m_clientUserName = m_tokens[5];
            m_reqID = GetSubStringAsShort(6);
            m_reporting = m_tokens[7];
            m_DN = m_tokens[8];
            m_code = m_tokens[9];
            m_groups = m_tokens[10];
            m_invokerDN = m_tokens[11];
            m_loginPIN = m_tokens[12];
            m_sourceQueueDN = m_tokens[13];
            m_destinationQueueDN = m_tokens[14];
            m_callID = m_tokens[15];
            m_extDNDNotes = m_tokens[16];
            // The action is the last field and is read without trimming ';', unlike
            // ServerLogoutMsg.
            m_action = GetSubStringAsShort(17);
        }

    }


    /// <summary>
    /// Requests a queue action of a given QueueControlType for a device, with a dialable number and
    /// a reason.
    /// </summary>
    public class QueueControlMsg : CollectorServerMsg
    {
        protected int m_requestID;
        protected string m_reporting;
        protected string m_dialable;
        protected string m_reason;
        protected QueueControlType m_eActionType;

        /// <summary>
        /// The deviceID argument is stored as the reporting field, which Reporting returns.
        /// </summary>
        public QueueControlMsg(int node, int requestID, string deviceID, string dialable, string reason, QueueControlType type)
            : base(CollectorServerMsgType.QueueControl, node)
        {
            m_requestID = requestID;
            m_reporting = deviceID;
            m_dialable = dialable;
            m_reason = reason;
            m_eActionType = type;
        }

        public QueueControlMsg(string msg)
            : base(msg)
        {
        }

        public int RequestID
        {
            get { return m_requestID; }
        }

        public string Reporting
        {
            get { return m_reporting; }
        }

        public string Dialable
        {
            get { return m_dialable; }
        }

        public string Reason
        {
            get { return m_reason; }
        }

        public QueueControlType ActionType
        {
            get { return m_eActionType; }
        }

        public override string ToString()
        {
            // The action type goes on the wire as its integer value.
            return string.Format("{0}|{1}|{2}|{3}|{4}|{5};", HeaderToString(), m_requestID, m_reporting, m_dialable, m_reason, (int)m_eActionType);
        }

        protected override void Parse()
        {
            // Eight tokens cover the header plus the five fields at indices 3 to 7.
            if (m_tokens.Length < 8)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();

            m_requestID = GetSubStringAsInt(3);
            m_reporting = m_tokens[4];
            m_dialable = m_tokens[5];
            m_reason = m_tokens[6];
            // Casting an int to an enum is not range-checked, so an unknown number becomes an
            // undefined QueueControlType value and is not rejected.
            m_eActionType = (QueueControlType)GetSubStringAsInt(7);
        }
    }

    /// <summary>
    /// Reports how many buffered records of one stream type were received.
    /// </summary>
    public class BufferedRecordsReceivedMsg : CollectorServerMsg
    {
        protected StreamTypes m_streamType;
        protected int m_count;

        public BufferedRecordsReceivedMsg(int node, StreamTypes streamType, int count) :
            base(CollectorServerMsgType.BufferedRecordsReceived, node)
        {
            m_streamType = streamType;
            m_count = count;
        }
        public BufferedRecordsReceivedMsg(string msg) : base(msg) {}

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
            return string.Format("{0}|{1}|{2};",
                HeaderToString(), (int)m_streamType, m_count);
        }

        protected override void Parse()
        {
            // Counts the fields by splitting the raw text again rather than using m_tokens. Five
            // parts are needed: three header parts, the stream type and the count.
            if (m_strMsg.Split(CollectorMsg.m_delimiters).Length < 5)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();
           
            m_streamType = (StreamTypes)GetSubStringAsInt(3);
            m_count = GetSubStringAsInt(4);
        }
    }
    /// <summary>
    /// Asks for the data link of one stream type to be reset, and carries only that type.
    /// </summary>
    public class ResetDataLinkMsg : CollectorServerMsg
    {
        protected StreamTypes m_streamType;

        public ResetDataLinkMsg(int node, StreamTypes streamType) :
            base(CollectorServerMsgType.ResetDataLink, node)
        {
            m_streamType = streamType;
        }
        public ResetDataLinkMsg(string msg) : base(msg) { }

        public StreamTypes StreamType
        {
            get { return m_streamType; }
        }

        public override string ToString()
        {
            return string.Format("{0}|{1};",  HeaderToString(), (int)m_streamType);
        }

        protected override void Parse()
        {
            // Four parts are needed, so the stream type must be present at index 3.
            if (m_strMsg.Split(CollectorMsg.m_delimiters).Length < 4)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();

            m_streamType = (StreamTypes)GetSubStringAsInt(3);
        }
    }

    /// <summary>
    /// Acknowledges a received data block of a given size for a stream type. The header type is
    /// DataBlockAck.
    /// </summary>
    public class DataBlockReceivedMsg : CollectorServerMsg
    {
        protected StreamTypes m_streamType;
        protected int m_size;

        public DataBlockReceivedMsg(int node, StreamTypes streamType, int size) :
            base(CollectorServerMsgType.DataBlockAck, node)
        {
            m_streamType = streamType;
            m_size = size;
        }
        public DataBlockReceivedMsg(string msg) : base(msg) { }

        public StreamTypes StreamType
        {
            get { return m_streamType; }
        }

        public int Size
        {
            get { return m_size; }
        }

        public override string ToString()
        {
            return string.Format("{0}|{1}|{2};", HeaderToString(),
                (int)m_streamType, m_size);
        }

        protected override void Parse()
        {
            // Five parts are needed: three header parts, the stream type and the size.
            if (m_strMsg.Split(CollectorMsg.m_delimiters).Length < 5)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();

            m_streamType = (StreamTypes)GetSubStringAsInt(3);
            m_size = GetSubStringAsInt(4);
        }
    }

    /// <summary>
    /// Starts or changes monitoring for an action type, with an optional DN that defaults to an
    /// empty string.
    /// </summary>
    public class MiTAIMonitorMsg : CollectorServerMsg
    {
        private MiTAIMonitorActionTypes m_action;
        private string m_DN = string.Empty;

        public MiTAIMonitorMsg(string msg) : base(msg) { }

        public MiTAIMonitorMsg(int node, MiTAIMonitorActionTypes type, string DN)
            : base(CollectorServerMsgType.MiTAIMonitor, node)
        {
            m_action = type;
            m_DN = DN;
        }

        /// <summary>
        /// Delegates to the three-argument constructor with an empty DN, so the message is written
        /// as "...|action|;" with an empty last field.
        /// </summary>
        public MiTAIMonitorMsg(int node, MiTAIMonitorActionTypes type)
            : this(node, type, string.Empty)
        {
            m_action = type;
        }

        public MiTAIMonitorActionTypes Action
        {
            get { return m_action; }
        }

        public string DN
        {
            get { return m_DN; }
        }

        public override string ToString()
        {
            return string.Format("{0}|{1}|{2};", HeaderToString(),
                (int)m_action,
                DN
                );
        }

        protected override void Parse()
        {
            // The raw text is split here as well, and the DN at index 4 comes from this split
            // rather than from m_tokens.
            string[] args = m_strMsg.Split(CollectorMsg.m_delimiters);
            if (args.Length < 5)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();
            m_action = (MiTAIMonitorActionTypes)GetSubStringAsInt(3);
            m_DN = args[4];
        }
    }

    /// <summary>
    /// Carries the media server's clock as a 14-digit string laid out as yyyyMMddHHmmss.
    /// </summary>
    public class MediaServerTimeMsg : CollectorServerMsg
    {
        private string m_time;
        private const string c_FORMAT = "yyyyMMddHHmmss";

        public MediaServerTimeMsg(int node, DateTime time)
            : base(CollectorServerMsgType.MediaServerTime, node)
        {
            // Formatting keeps whole seconds only, so any milliseconds on the DateTime are lost in
            // the round trip.
            m_time = time.ToString(c_FORMAT);
        }

        public MediaServerTimeMsg(string msg)
            : base(msg)
        {
        }

        public string Time { get { return m_time; } }

        public DateTime MediaTime
        {
            get
            {
                // Parses the stored text on every read. DateTime.ParseExact throws FormatException
                // unless the text matches all 14 digits, and the result has
                // DateTimeKind.Unspecified.
                return DateTime.ParseExact(m_time, c_FORMAT, null);
            }
        }

        protected override void Parse()
        {
            string[] args = m_strMsg.Split(CollectorMsg.m_delimiters);
            if (args.Length < 4)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();

            // The text is stored as received and is checked only when MediaTime is read.
            m_time = args[3];
        }

        public override string ToString()
        {
            return string.Format("{0}|{1};", HeaderToString(),
                m_time);
        }
    }

}
