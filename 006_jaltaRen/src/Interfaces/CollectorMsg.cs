/*
 * Provides the shared splitting and field readers for the collector's '|'-delimited text messages,
 * the alarm bit constants, and the messages sent in the server direction. CollectorMsg holds the
 * raw text and its tokens, and its typed readers return 0 when a token has a format error.
 * CollectorServerMsg uses a shorter header, version|message type|node, with static factories that
 * return wire text and a string constructor that runs the virtual Parse. DeviceStateQueryMsg and
 * ServerLoginMsg add their own fields after that header.
 */
using System;
using jaltaRen.BAL.DataAnalysis;

namespace jaltaRen.Interfaces
{
    /// <summary>
    /// Each alarm is a single-bit flag, combined with OR: SQL | ALARMS_ARE_ACTIVE gives 0x80000002.
    /// </summary>
    public class AlarmTypeV4
    {
        public const UInt32 ePFSTREAM_ALARM_NONE                  = 0x0000;
        public const UInt32 ePFSTREAM_ALARM_FILE                  = 0x0001;
        public const UInt32 ePFSTREAM_ALARM_SQL                   = 0x0002;
        public const UInt32 ePFSTREAM_ALARM_SMDR_TIMEOUT          = 0x0004;
        public const UInt32 ePFSTREAM_ALARM_ACD_TIMEOUT           = 0x0008 ;
        public const UInt32 ePFSTREAM_INVALID_CONFIG              = 0x0010 ;
        public const UInt32 ePFSTREAM_ALARM_DISK_SPACE_LOW        = 0x0020;
        public const UInt32 ePFSTREAM_ALARM_SMDR_NOT_EXTEND       = 0x0040;
        public const UInt32 ePFSTREAM_ALARM_PBX_PC_TIME_DRIFT     = 0x0080;
        public const UInt32 ePFSTREAM_ALARM_ACD_RECORD_ERRORS     = 0x0100;
        public const UInt32 ePFSTREAM_ALARM_SMDR_ERRORS           = 0x0200;
        public const UInt32 ePFSTREAM_ALARM_MITAI_LINK_DOWN       = 0x0400;
        public const UInt32 ePFSTREAM_ALARM_EXCHANGE_LINK_DOWN    = 0x0800;
        public const UInt32 ePFSTREAM_ALARM_IQ2_LINK_DOWN         = 0x1000;
        public const UInt32 ePFSTREAM_ALARM_TOO_MANY_AGENTS       = 0x2000;
        public const UInt32 ePFSTREAM_ALARM_TOO_MANY_NODES        = 0x4000;
        public const UInt32 ePFSTREAM_ALARM_MOTIVE_LINK_DOWN      = 0x8000;
        public const UInt32 ePFSTREAM_ALARM_CHAT_LINK_DOWN        = 0x10000;
        public const UInt32 ePFSTREAM_ALARM_OPENMEDIA_LINK_DOWN   = 0x20000;

        public const UInt32 ePFSTREAM_ALARMS_NODE_ONLINE          = 0x40000000;
        public const UInt32 ePFSTREAM_ALARMS_ARE_ACTIVE           = 0x80000000;

        /// <summary>
        /// Keeps the low 16 bits, 0x0001 to 0x8000, so 0x80000002 &amp; 0xFFFF leaves 0x0002. The
        /// chat and open-media bits and the two high flags lie outside this mask.
        /// </summary>
        public const UInt32 ePFSTREAM_ALARM_MASK	              = 0xFFFF ;
    }

    public class CollectorMsg
    {
        /// <summary>
        /// Written as the first field of every message; parsing never compares it.
        /// </summary>
        protected const int m_version = 1;
        protected string m_strMsg;
        /// <summary>
        /// Set only by the parsing constructor; messages built from values leave it null.
        /// </summary>
        protected string[] m_tokens;
        protected int m_nodeId;
        protected static char[] m_delimiters;

        /// <summary>
        /// The static constructor runs before any static or instance member is used, so the static
        /// type helpers can rely on m_delimiters being set.
        /// </summary>
        static CollectorMsg()
        {
            m_delimiters = "|".ToCharArray();
        }

        public CollectorMsg()
        {
        }

        /// <summary>
        /// Splits on '|' only, so the closing ';' stays attached to the last token: "1|3|7;" gives
        /// "1", "3" and "7;".
        /// </summary>
        public CollectorMsg(string strMsg)
        {
            m_strMsg = strMsg;
            m_tokens = m_strMsg.Split((char[])m_delimiters);
        }

        /// <summary>
        /// The numeric readers return 0 only for a FormatException. An index past the end
        /// (IndexOutOfRangeException) or an out-of-range number (OverflowException) still throws.
        /// </summary>
        protected Int64 GetSubStringAsLong(int index)
        {
            try
            {
                return Int64.Parse(m_tokens[index]);
            }
            catch (FormatException)
            {
                return 0;
            }
        }

        protected int GetSubStringAsInt(int index)
        {
            try
            {
                return int.Parse(m_tokens[index]);
            }
            catch (FormatException)
            {
                return 0;
            }
        }

        protected short GetSubStringAsShort(int index)
        {
            try
            {
                return Int16.Parse(m_tokens[index]);
            }
            catch (FormatException)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the token unchanged, including any trailing ';'. An index past the end throws
        /// IndexOutOfRangeException.
        /// </summary>
        protected string GetSubString(int index)
        {
            try
            {
                return m_tokens[index];
            }
            catch (FormatException)
            {
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Server-direction messages, whose header has no client-type field.
    /// </summary>
    public class CollectorServerMsg : CollectorMsg
    {
        protected CollectorServerMsgType m_msgType;

        /// <summary>
        /// For outgoing messages; m_strMsg and m_tokens stay unset.
        /// </summary>
        public CollectorServerMsg(CollectorServerMsgType msgType, int nodeId)
        {
            m_msgType = msgType;
            m_nodeId = nodeId;
        }

        /// <summary>
        /// Parse is virtual, so a subclass override runs from here before the subclass constructor
        /// body.
        /// </summary>
        public CollectorServerMsg(string strMsg) : base(strMsg)
        {  
            Parse();
        }

        #region "Message factory methods"
        /// <summary>
        /// ServerConnect, WatchDog, DBUpdateStart, DBUpdateEnd and DBSync are all built with node
        /// 0.
        /// </summary>
        public static string CreateServerConnectMsg()
        {
            return new CollectorServerMsg(CollectorServerMsgType.ServerConnect, 0).ToString();
        }

        public static string CreateServerLoginMsg(int node, bool bAccepted)
        {
            return new ServerLoginMsg(node, bAccepted).ToString();
        }

        public static string CreateServerLogoutMsg(int node, bool bAccepted)
        {
            return new ServerLogoutMsg(node, bAccepted).ToString();
        }

        public static string CreateServerWatchDogMsg()
        {
            return new CollectorServerMsg(CollectorServerMsgType.WatchDog, 0).ToString();
        }

        public static string CreateDBUpdateStartMsg()
        {
            return new CollectorServerMsg(CollectorServerMsgType.DBUpdateStart, 0).ToString();
        }

        public static string CreateDBUpdateNodeMsg(int node)
        {
            return new CollectorServerMsg(CollectorServerMsgType.DBUpdateNode, node).ToString();
        }

        public static string CreateDBUpdateEndMsg()
        {
            return new CollectorServerMsg(CollectorServerMsgType.DBUpdateEnd, 0).ToString();
        }

        public static string CreateDBSyncMsg()
        {
            return new CollectorServerMsg(CollectorServerMsgType.DBSync, 0).ToString();
        }

        /// <summary>
        /// Forwards all sixteen arguments unchanged to DeviceControlMsg and returns its text.
        /// </summary>
        public static string CreateDeviceControlMsg(Int64 clientHandle, string clientMachineIP, string clientUserName, short reqID, int node, string reporting,
            string DN, string code, string groups, string invokerDN, string loginPIN,
            string sourceQueueDN, string destinationQueueDN, string callID, string extensionDNDNotes, short action)
        {
            return new DeviceControlMsg(clientHandle, clientMachineIP, clientUserName, reqID, node, reporting, DN, code, groups,
                invokerDN, loginPIN, sourceQueueDN, destinationQueueDN, callID, extensionDNDNotes, action).ToString();
        }

        public static string CreateDeviceStateQueryMsg(int nodeId, string deviceDn, DeviceFamily deviceFamily)
        {
            return new DeviceStateQueryMsg(nodeId, deviceDn, deviceFamily).ToString();
        }

        public static string CreateQueueControlMsg(int node, int requestID, string deviceID, string dialable, string reason, QueueControlType type)
        {
            return new QueueControlMsg(node, requestID, deviceID, dialable, reason, type).ToString();
        }

        public static string CreateBufferedRecordsReceivedMsg(int node, StreamTypes streamType, int count)
        {
            return new BufferedRecordsReceivedMsg(node, streamType, count).ToString();
        }

        public static string CreateRequestAlarmsMsg(int node)
        {
            return new CollectorServerMsg(CollectorServerMsgType.RequestAlarms, node).ToString();
        }

        public static string CreateClearAlarmsMsg(int node)
        {
            return new CollectorServerMsg(CollectorServerMsgType.ClearAlarms, node).ToString();
        }

        public static string CreateResetDataLinkMsg(int node, StreamTypes streamType)
        {
            return new ResetDataLinkMsg(node, streamType).ToString();
        }

        #endregion

        public override string ToString()
        {
            return string.Format("{0};",  HeaderToString());
        }

        /// <summary>
        /// Here the message type is token 1, not token 2 as in the client header. Values outside
        /// 0–999 are rejected, and "1|3|7;" gives 3.
        /// </summary>
        public static CollectorServerMsgType GetMsgType(string strMsg)
        {
            string[] tokens = strMsg.Split((char[])m_delimiters);
            if (tokens.Length < 2)
                throw new Exception("Invalid Message: " + strMsg);

            int val = Int32.Parse(tokens[1]);
            if (val < 0 || val >= 1000)
                throw new Exception("Invalid msg type");

            return (CollectorServerMsgType)val;
        }

        public int Version
        {
            get { return m_version; }
        }

        public CollectorServerMsgType MsgType
        {
            get { return m_msgType; }
        }

        public int Node
        {
            get { return m_nodeId; }
        }

        /// <summary>
        /// Type 3 and node 7 give "1|3|7".
        /// </summary>
        protected string HeaderToString()
        {
            return string.Format("{0}|{1}|{2}", m_version, (int)m_msgType, m_nodeId);
        }

        /// <summary>
        /// Needs three tokens. Token 2 is trimmed of ';' before it is read, because in a
        /// header-only message it is the last token: "1|3|7;" yields node 7 rather than 0. The
        /// trimmed value is written back into m_tokens, so subclasses see it without the ';'.
        /// </summary>
        protected virtual void Parse()
        {
            if (m_tokens.Length < 3)
                throw new Exception("Invalid Message: " + m_strMsg);

            m_msgType = CollectorServerMsg.GetMsgType(m_strMsg);
            m_tokens[2] = m_tokens[2].TrimEnd(';');
            m_nodeId = GetSubStringAsInt(2);
        }

        public static string CreateDataBlockReceivedMsg(int node, StreamTypes streamType, int size)
        {
            return new DataBlockReceivedMsg(node, streamType, size).ToString();
        }
    }

    /// <summary>
    /// Asks about one device, identified by DN and family, after the standard header.
    /// </summary>
    public class DeviceStateQueryMsg : CollectorServerMsg
    {
        public string DeviceDN { get; private set; }

        public DeviceFamily DeviceFamily { get; private set; }

        public DeviceStateQueryMsg(int nodeId, string deviceDn, DeviceFamily deviceFamily)
            : base(CollectorServerMsgType.DeviceStateQuery, nodeId)
        {
            DeviceDN = deviceDn;
            DeviceFamily = deviceFamily;
        }

        public DeviceStateQueryMsg(string msg)
            : base(msg)
        {
            Parse();
        }


        public override string ToString()
        {
            return string.Format("{0}|{1}|{2};", HeaderToString(), DeviceDN, (Int32) DeviceFamily);
        }

        /// <summary>
        /// Re-splits on both ';' and '|', which strips the terminator: "1|9|7|D|2;" gives "1", "9",
        /// "7", "D", "2" and "", six tokens. The five-token check passes and the family token
        /// parses cleanly as 2. base.Parse then works on these tokens.
        /// </summary>
        protected override void Parse()
        {
            m_tokens = m_strMsg.Split(";|".ToCharArray());
            if (m_tokens.Length < 5)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();
            DeviceDN = m_tokens[3];
            DeviceFamily = (DeviceFamily) GetSubStringAsInt(4);
        }
    }

    /// <summary>
    /// Login reply whose single field is an accepted flag, written as 1 or 0.
    /// </summary>
    public class ServerLoginMsg : CollectorServerMsg
    {
        protected bool m_bLoginState;

        public ServerLoginMsg(int node, bool bAccepted)
            : base(CollectorServerMsgType.ServerLogin, node)
        {
            m_bLoginState = bAccepted;
        }
        public ServerLoginMsg(string msg)
            : base(msg)
        {
        }

        public bool LoginState
        {
            get { return m_bLoginState; }
        }

        public override string ToString()
        {
            return string.Format("{0}|{1};", HeaderToString(), m_bLoginState ? 1 : 0);
        }

        /// <summary>
        /// Needs four tokens. The flag is the last token, so its ';' is trimmed before reading. Any
        /// value above 0 counts as accepted: "1|2|7|1;" gives true and "1|2|7|0;" gives false.
        /// </summary>
        protected override void Parse()
        {
            if (m_tokens.Length < 4)
                throw new Exception("Invalid Message: " + m_strMsg);

            base.Parse();
            m_tokens[3] = m_tokens[3].TrimEnd(';');
            m_bLoginState = (GetSubStringAsInt(3) > 0);
        }
    }
}
