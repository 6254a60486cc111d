/*
 * Frames and parses the binary legacy protocol. A 10-byte header bounded by SOH and EOT carries a
 * message type and a length; the body is handled by LegacyMsgSerializer, which switches on the
 * LegacyMsgTypes tag each LegacyMsg subclass sets in its constructor. Client-to-server messages
 * (identification, clock request, monitor request) are only read from bytes, and server-to-client
 * messages are only written, where only the clock update produces body bytes. The header uses
 * BitConverter's machine byte order; the body uses BinaryReader and BinaryWriter, which are always
 * little-endian.
 */
using System;
using System.IO;
using System.Text;

namespace jaltaRen.RTStream
{
    #region LegacyMsgHeader
    public class LegacyMsgHeader
    {
        /// <summary>
        /// Whole header size: SOH at byte 0, type at 1–2, length at 3–4, zero bytes, then EOT at
        /// byte 9.
        /// </summary>
        public const ushort SIZE = 10;
        public const byte SOH = 0x01;

        protected ushort m_msgType;
        protected ushort m_dataToFollowLength;
        protected uint m_msgID;

        public const byte EOT = 0x04;

        public LegacyMsgHeader(ushort msgType, ushort msgLength)
        {
            this.m_msgType = msgType;
            this.m_dataToFollowLength = msgLength;
        }

        public ushort MsgType
        {
            get { return this.m_msgType; }
        }

        public ushort MsgLength
        {
            get { return this.m_dataToFollowLength; }
        }
    }

    #endregion

    #region LegacyMsg Base Class

    public class LegacyMsg
    {
        /// <summary>
        /// The tag each subclass constructor passes in is what SerializeMsg and DeserializeMsg
        /// switch on.
        /// </summary>
        protected LegacyMsgTypes m_type;

        public LegacyMsg(LegacyMsgTypes type)
        {
            m_type = type;
        }
        public LegacyMsgTypes Type
        {
            get { return m_type; }
        }
    }

    #endregion
    #region Client To Server Legacy Messages

    #region LegacyClientMediaServerIdentMsg

    public class LegacyClientMediaServerIdentMsg : LegacyMsg
    {
        /// <summary>
        /// Number of raw bytes read into TZ; the block is kept as bytes and not decoded here.
        /// </summary>
        internal const int c_TIME_ZONE_STRUCT_SIZE = 172;
        /// <summary>
        /// Deserialization reads a fixed buffer of twice this, 30 bytes, for the name text.
        /// </summary>
        public const int c_MAX_COMPUTERNAME_LENGTH = 15;

        protected UInt32 m_dwTimeZoneRC;
        protected byte[] m_TZ;
        protected Int32 m_iEnterpriseSiteID;
        protected Int32 m_iEnterpriseMediaServerID;
        protected Int32 m_eMediaType;
        protected Int32 m_iIPPort;
        protected string m_szComputerNameAndIP;

        /// <summary>
        /// Every argument is stored as given; TZ keeps the caller's array reference rather than a
        /// copy.
        /// </summary>
        public LegacyClientMediaServerIdentMsg(UInt32 TimeZoneRC, Byte[] TZ, Int32 EnterpriseSiteID, Int32 EnterpriseMediaServerID, Int32 eMediaType, Int32 IPPort, string ComputerNameAndIP)
            : base(LegacyMsgTypes.WALLBOARDER_CLIENT_IDENT_EX)
        {
            m_dwTimeZoneRC = TimeZoneRC;
            m_TZ = TZ;
            m_iEnterpriseSiteID = EnterpriseSiteID;
            m_iEnterpriseMediaServerID = EnterpriseMediaServerID;
            m_eMediaType = eMediaType;
            m_iIPPort = IPPort;
            m_szComputerNameAndIP = ComputerNameAndIP;
        }

    }

    #endregion

    #region LegacyClientClockReqMsg
    public class LegacyClientClockReqMsg : LegacyMsg
    {
        private Int32 m_mediaServerID;

        public LegacyClientClockReqMsg(Int32 mediaServerID)
            : base(LegacyMsgTypes.WALLBOARDER_CLIENT_CLOCK_REQ)
        {
            m_mediaServerID = mediaServerID;
        }

        public Int32 MediaServerID
        {
            get { return m_mediaServerID; }
        }
    }
    #endregion

    #region LegacyClienMonitorRequestMsg

    public class LegacyClienMonitorRequestMsg : LegacyMsg
    {
        /// <summary>
        /// Size of the fixed device-id buffer that follows the length word on the wire.
        /// </summary>
        internal const int c_PF_MAX_STRING_ID = 13;

        protected Int32 m_eMonitorType;
        protected Int32 m_iPkey;
        protected Int32 m_eDeviceType;
        protected Int32 m_iNodeID;
        protected string m_deviceID;

        /// <summary>
        /// Deserialization builds this class for both the request-monitor and the remove-monitor
        /// types, while this constructor always tags it WALLBOARDER_CLIENT_REQ_MONITOR, so Type
        /// alone does not tell the two apart.
        /// </summary>
        public LegacyClienMonitorRequestMsg(Int32 monitorType, Int32 pkey, Int32 eDeviceType, Int32 iNodeID, string deviceID)
            : base(LegacyMsgTypes.WALLBOARDER_CLIENT_REQ_MONITOR)
        {
            m_eMonitorType = monitorType;
            m_iPkey = pkey;
            m_eDeviceType = eDeviceType;
            m_iNodeID = iNodeID;
            m_deviceID = deviceID;
        }

        public Int32 MonitorType
        {
            get { return m_eMonitorType; }
        }

        public Int32 Pkey
        {
            get { return m_iPkey; }
        }

        public Int32 DeviceType
        {
            get { return m_eDeviceType; }
        }

        public Int32 NodeID
        {
            get { return m_iNodeID; }
        }

        public string DeviceID
        {
            get { return m_deviceID; }
        }
    }

    #endregion
    #endregion

    #region Server To Client Legacy Messages

    #region LegacyUpdateClockMsg

    public class LegacyUpdateClockMsg : LegacyMsg
    {
        private DateTime m_time;

        /// <summary>
        /// The time is later written as whole seconds since 1970-01-01, so sub-second parts do not
        /// reach the wire.
        /// </summary>
        public LegacyUpdateClockMsg(DateTime mediaACDClockTime)
            : base(LegacyMsgTypes.WALLBOARDER_CLOCK_UPDATE)
        {
            m_time = mediaACDClockTime;
        }

        public DateTime Time
        {
            get { return m_time; }
        }
    }

    #endregion

    #region LegacyUpdateQueueNowMsg

    /// <summary>
    /// The queue update messages carry only their tag; their serializers write no body bytes.
    /// </summary>
    public class LegacyUpdateQueueNowMsg : LegacyMsg
    {
        public LegacyUpdateQueueNowMsg()
            : base(LegacyMsgTypes.SERVER_UPDATE_QNOW_MONITOR_EX)
        {
        }
    }

    #endregion

    #region LegacyUpdateQueueTotalsMsg

    public class LegacyUpdateQueueTotalsMsg : LegacyMsg
    {
        public LegacyUpdateQueueTotalsMsg()
            : base(LegacyMsgTypes.SERVER_UPDATE_QTOTALS_MONITOR)
        {
        }
    }

    #endregion

    #region LegacyUpdateQueueGrpNowMsg

    public class LegacyUpdateQueueGrpNowMsg : LegacyMsg
    {
        public LegacyUpdateQueueGrpNowMsg()
            : base(LegacyMsgTypes.SERVER_UPDATE_QGRP_NOW_MONITOR_EX)
        {
        }
    }

    #endregion

    #region LegacyUpdateQueueGrpTotalsMsg

    public class LegacyUpdateQueueGrpTotalsMsg : LegacyMsg
    {
        public LegacyUpdateQueueGrpTotalsMsg()
            : base(LegacyMsgTypes.SERVER_UPDATE_QGRP_TOTALS_MONITOR)
        {
        }
    }

    #endregion

    #endregion

    #region LegacyMsgSerializer
    public class LegacyMsgSerializer
    {
        #region Public Methods

        #region Header Serializer
        /// <summary>
        /// Example: type 5 and length 20 on a little-endian machine give the bytes 01 05 00 14 00
        /// 00 00 00 00 04.
        /// </summary>
        public static Byte[] SerializeHeaderMsg(LegacyMsgHeader header)
        {
            Byte[] rawMessage = new Byte[LegacyMsgHeader.SIZE];

            rawMessage[0] = LegacyMsgHeader.SOH;
            Array.Copy(BitConverter.GetBytes(header.MsgType), 0, rawMessage, 1, 2);
            Array.Copy(BitConverter.GetBytes(header.MsgLength), 0, rawMessage, 3, 2);
            // Byte 5 is never written and stays zero from array creation.
            Array.Copy(BitConverter.GetBytes((UInt32)0), 0, rawMessage, 6, 4);
            // Set after the copy above, so EOT replaces the last of the four zero bytes written at
            // 6–9.
            rawMessage[9] = LegacyMsgHeader.EOT;

            return rawMessage;
        }

        /// <summary>
        /// Returns null rather than throwing when rawData is null, fewer than 10 bytes remain after
        /// offset, or the first and tenth bytes are not SOH and EOT; for example, offset 4 on a
        /// 14-byte buffer checks bytes 4 and 13. Type and length are read in machine order,
        /// matching SerializeHeaderMsg, and MsgLength is returned without being compared to the
        /// bytes available.
        /// </summary>
        public static LegacyMsgHeader DeserializeHeaderMsg(Byte[] rawData, int offset)
        {
            LegacyMsgHeader header = null;

            if (rawData != null && (rawData.Length - offset) >= LegacyMsgHeader.SIZE)
            {
                if (rawData[offset] == LegacyMsgHeader.SOH && rawData[offset + LegacyMsgHeader.SIZE - 1] == LegacyMsgHeader.EOT)
                {
                    //This is a crude fast check of the size of the message, can be verified against the actual 
                    //size of the packet after the message is fully deserialized.  
                    //This saves us from doing a full message deserialization only to have to revert back to the header
                    header = new LegacyMsgHeader(BitConverter.ToUInt16(rawData, offset + 1), BitConverter.ToUInt16(rawData, offset + 3));
                }
            }
            return header;
        }

        #endregion

        #region Msg Serializer
        /// <summary>
        /// The writer is disposed before ToArray so its output is flushed into the stream, and
        /// ToArray still works on a closed MemoryStream; types with no body give an empty array.
        /// </summary>
        public static byte[] SerializeMsg(LegacyMsg msg)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    SerializeMsg(msg, writer);
                }
                return stream.ToArray();           
            }
        }

        public static void SerializeMsg(LegacyMsg msg, BinaryWriter writer)
        {
            // Only WALLBOARDER_CLOCK_UPDATE writes bytes; the generic, network-command and queue
            // cases reach methods that return at once, and client-to-server tags and unknown tags
            // fall to the default, so none of them write anything or throw.
            switch (msg.Type)
            {
                case LegacyMsgTypes.SERVER_RECEIVED:
                case LegacyMsgTypes.WALLBOARDER_LOGIN_SUCCEEDED:
                case LegacyMsgTypes.WALLBOARDER_LOGIN_FAILED:
                    SerializeGenericMsg(msg, writer);
                    break;
                case LegacyMsgTypes.WALLBOARDER_CLOCK_UPDATE:
                    SerializeWallboarderServerClockUpdate(msg, writer);
                    break;
                case LegacyMsgTypes.WALLBOARDER_NETWORK_COMMAND:
                    SerializeWallboarderServerNetworkCommand(msg, writer);
                    break;
                case LegacyMsgTypes.SERVER_UPDATE_QNOW_MONITOR_EX:
                    SerializeServerUpdateQNow(msg, writer);
                    break;
                case LegacyMsgTypes.SERVER_UPDATE_QTOTALS_MONITOR:
                    SerializeServerUpdateQTotals(msg, writer);
                    break;
                case LegacyMsgTypes.SERVER_UPDATE_QGRP_NOW_MONITOR_EX:
                    SerializeUpdateQGrpNow(msg, writer);
                    break;
                case LegacyMsgTypes.SERVER_UPDATE_QGRP_TOTALS_MONITOR:
                    SerializeUpdateQGrpTotals(msg, writer);
                    break;
                case LegacyMsgTypes.WALLBOARDER_CLIENT_CLOCK_REQ:
                case LegacyMsgTypes.WALLBOARDER_CLIENT_REQ_MONITOR:
                case LegacyMsgTypes.WALLBOARDER_CLIENT_REQ_REMOVE_MONITOR:
                default:
                    break;
            }
        }

        #endregion

        #region Msg De-Serializer

        /// <summary>
        /// Reads only the window of size bytes from offset; the MemoryStream constructor throws if
        /// that window falls outside rawData, and a fixed-size read past its end throws
        /// EndOfStreamException.
        /// </summary>
        public static LegacyMsg DeserializeMsg(LegacyMsgTypes msgType, byte[] rawData, int offset, int size)
        {
            LegacyMsg msg = null;
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(rawData, offset, size))
            {
                using (System.IO.BinaryReader reader = new System.IO.BinaryReader(stream))
                {
                    msg = DeserializeMsg(msgType, reader);
                }
            }
            return msg;
        }

        public static LegacyMsg DeserializeMsg(LegacyMsgTypes msgType, BinaryReader reader)
        {
            LegacyMsg msg = null;

            // Request-monitor and remove-monitor share one body layout; any other tag, including
            // server-to-client types, returns null.
            switch (msgType)
            {
                case LegacyMsgTypes.WALLBOARDER_CLIENT_CLOCK_REQ:
                    msg = DeserializeWallboarderClientClockReq(reader);
                    break;
                case LegacyMsgTypes.WALLBOARDER_CLIENT_IDENT_EX:
                    msg = DeserializeWallboarderClientIdentEx(reader);
                    break;
                case LegacyMsgTypes.WALLBOARDER_CLIENT_REQ_MONITOR:
                case LegacyMsgTypes.WALLBOARDER_CLIENT_REQ_REMOVE_MONITOR:
                    msg = DeserializeWallboarderClientMonitor(reader);
                    break;
                default:
                    break;
            }

            return msg;
        }

        #endregion
        #region Message serialization

        /// <summary>
        /// Epoch for the clock update; DateTime subtraction ignores Kind, so Time is used as given,
        /// with no time-zone conversion.
        /// </summary>
        static protected DateTime c_1970 = new DateTime(1970, 1, 1, 0, 0, 0);

        protected static void SerializeGenericMsg(LegacyMsg msg, BinaryWriter writer)
        {
            return;
        }

        #endregion

        #region Server -> client Message Serialization
        protected static void SerializeWallboarderServerClockUpdate(LegacyMsg msg, BinaryWriter writer)
        {
            LegacyUpdateClockMsg aMsg = msg as LegacyUpdateClockMsg;
            // Truncates toward zero to whole seconds in a 4-byte Int32; for example, 1970-01-02
            // 00:00:30 gives 86430, and times before 1970 give negative values. If msg carries
            // this tag but is not a LegacyUpdateClockMsg, aMsg is null and this line throws
            // NullReferenceException.
            writer.Write((Int32)(aMsg.Time - c_1970).TotalSeconds);
        }

        protected static void SerializeWallboarderServerNetworkCommand(LegacyMsg msg, BinaryWriter writer)
        {
            return;
        }

        protected static void SerializeServerUpdateQNow(LegacyMsg msg, BinaryWriter writer)
        {
            return;
        }

        protected static void SerializeServerUpdateQTotals(LegacyMsg msg, BinaryWriter writer)
        {
            return;
        }

        protected static void SerializeUpdateQGrpNow(LegacyMsg msg, BinaryWriter writer)
        {
            return;
        }

        protected static void SerializeUpdateQGrpTotals(LegacyMsg msg, BinaryWriter writer)
        {
            return;
        }
        #endregion

        #region Client -> Server Message Deserializer

        protected static LegacyMsg DeserializeWallboarderClientClockReq(BinaryReader reader)
        {
            // The body is a single 4-byte Int32 holding the media server id.
            return new LegacyClientClockReqMsg(reader.ReadInt32());
        }

        protected static LegacyMsg DeserializeWallboarderClientIdentEx(BinaryReader reader)
        {
            //we're going to deserialize in the order of the xxxHeader structure layout
            UInt32 timeZoneRC = reader.ReadUInt32();
            // Fields are read strictly in sequence: 4 bytes, this 172-byte block at 4–175, four
            // Int32s at 176–191, then the name's length word at 192 and its 30-byte buffer, 226
            // bytes in all when the length is positive. ReadBytes returns fewer bytes instead of
            // throwing if the window ends early.
            byte[] TZ = reader.ReadBytes(LegacyClientMediaServerIdentMsg.c_TIME_ZONE_STRUCT_SIZE);
            Int32 siteID = reader.ReadInt32();
            Int32 mediaID = reader.ReadInt32();
            Int32 eMediaType = reader.ReadInt32();
            Int32 ipPort = reader.ReadInt32();
            string name = DeserializeString(reader, LegacyClientMediaServerIdentMsg.c_MAX_COMPUTERNAME_LENGTH * 2);

            return new LegacyClientMediaServerIdentMsg(timeZoneRC, TZ, siteID, mediaID, eMediaType, ipPort, name);
        }

        protected static LegacyMsg DeserializeWallboarderClientMonitor(BinaryReader reader)
        {
            // Layout: four Int32s at 0–15, the device-id length at 16–19, then a 13-byte buffer,
            // 33 bytes in all when the length is positive.
            Int32 monitorType = reader.ReadInt32();
            Int32 pkey = reader.ReadInt32();
            Int32 eDeviceType = reader.ReadInt32();
            Int32 nodeID = reader.ReadInt32();
            string deviceID = DeserializeString(reader, LegacyClienMonitorRequestMsg.c_PF_MAX_STRING_ID);
            return new LegacyClienMonitorRequestMsg(monitorType, pkey, eDeviceType, nodeID, deviceID);
        }

        #endregion
        #endregion

        #region Support Methods
        /// <summary>
        /// Example: a length of 5 with a 13-byte buffer consumes 17 bytes and decodes 5; a length
        /// of 0 or less consumes only the 4 length bytes, leaves the buffer unread and returns the
        /// empty string. Bytes above 127 decode as '?'.
        /// </summary>
        private static string DeserializeString(BinaryReader reader, int stringBufferSize)
        {
            Int32 stringLength = reader.ReadInt32();
            string str = "";

            if (stringLength > 0)
            {
                byte[] bytes = reader.ReadBytes(stringBufferSize);
                // The minimum keeps a length larger than the bytes returned, such as 40 against
                // 13, from indexing past them.
                str = Encoding.ASCII.GetString(bytes, 0, System.Math.Min(stringLength, bytes.Length));
            }
            return str;
        }
        #endregion
    }
    #endregion
}
