using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Net.Sockets;

namespace BrariTo
{
    /// <summary>
    /// Constants and packet structures used to communicate with RAMs
    /// </summary>
    public static class RAM
    {
        private const int DEFAULT_AARAM_PORT							= 6588;
        private const int DEFAULT_RTPRAM_PORT 							= 6618;
        private const int DEFAULT_DATARAM_PORT							= 6628;

        private const int DEFAULT_PORT									= 6477;
        private const string RAM_INI 									= @"C:\RAM\RAM.ini";
        private const string DEFAULTRECORDERIP 							= "127.0.0.1";
		private const int MAX_PACKET_SIZE 								= 3000;
		private const int RECITEMTEXTSIZE 								= 40;
		private const int SIZE_AUDIO_BUFFER 							= 3000;	
        private const int DN_BUF_SIZE 									= 21;
        private const int RTP_CHANNEL_SIZE 								= 21;
        private const int ChannelNameLength 							= 20;
        public static int DefaultAARAMPort { get { return DEFAULT_AARAM_PORT; } }
        public static int DefaultRTPRAMPort { get { return DEFAULT_RTPRAM_PORT; } }
        public static int DefaultDataRAMPort { get { return DEFAULT_DATARAM_PORT; } }
        public static int DefaultPort { get { return DEFAULT_PORT;	} }
        public static string IniLocation { get { return RAM_INI; } }
        public static string DefaultRecorderIP { get { return DEFAULTRECORDERIP; } }
        public static int MaxPacketSize { get { return MAX_PACKET_SIZE; } }
        public static int SizeAudioBuffer { get { return SIZE_AUDIO_BUFFER; } }
        public static int SizeRecItem { get { return RECITEMTEXTSIZE; } }
		

		/// <summary>
		/// With Pack = 1, HEADER is 2+2+4+2 = 10 bytes, and a message body starts at this offset.
		/// </summary>
		public static readonly int HEADER_SIZE									= Marshal.SizeOf(typeof(HEADER));
		/// <summary>
		/// Reference point for times counted in seconds since 1970, such as PACKET_TIME.time.
		/// </summary>
		public static readonly DateTime Epoch 									= new DateTime(1970, 1, 1, 0, 0, 0);
		
        /// <summary>
        /// Constant values for RAM_TYPE
        /// </summary>
        public enum RAM_TYPE
        {
            UNKNOWN_RAM = 0,
            TPOC_RAM = 1,
            RECORDER = 2,
            GPOC_RAM = 3,
            DETS_RAM = 4,
            LOGI_RAM = 5,
            RADAR_RAM = 6,
            CTI_RAM = 7,
            NEBULA_RAM = 8,
            SYNWAY_RAM = 9,
            MITELSRC_RAM = 10,
            NA_RAM = 11,
            CA_RAM = 12,
            AA_RAM = 13,
            MOTOROLA_RAM = 14,
            SIP_RAM = 15,
            RTP_RAM = 16,
            DATA_RAM = 17,
            MAX_RAM_TYPE = 18,

            PSEUDO_RAM_BASE = 1000,
            VOIP_RAM = 1001,
            CISCO_PS_RAM = 1002,
            AVAYA_PS_RAM = 1003,
            CTI_SERVER_RAM = 1004,
            SPEAKERBUS_RAM = 1005,
            MAX_PSEUDO_RAM_TYPE = 1006
        }

        /// <summary>
        /// Constant values for CMD messages
        /// </summary>
        public const ushort CMD_WHO_ARE_YOU = 8;
        public const ushort CMD_SHUTDOWN = 9;
        public const ushort CMD_EVENT_LOG_ENTRY = 17;
        public const ushort CMD_GET_VERSION_INFO = 18;
        public const ushort CMD_RECORDER_READY = 21;
        public const ushort CMD_ADD_ALARM = 22;
        public const ushort CMD_CLEAR_ALARM = 23;
        public const ushort CMD_SET_CHANNEL_NAME = 69;
        public const ushort CMD_DEVICES_STATE_CHANGE = 90;
        public const ushort CMD_ACTIVE_CALL_DATA = 91;
        public const ushort CMD_GET_RECORD_LIST = 95;
        public const ushort CMD_RAM_READY = 99;
        public const ushort CMD_RTP_CHANNEL_OPEN = 100;
        public const ushort CMD_RTP_CHANNEL_CLOSE = 101;
        public const ushort CMD_CTI_SERVER_RESTART = 103;
        public const ushort CMD_ADD_DATARAM_DEVICES = 104;
        public const ushort CMD_END_RAM_CLIENT_CALLS = 105;
        public const ushort CMD_DATARAM_LICENSE_INFO = 106;
        public const ushort CMD_MASTER_SLAVE_SYNCED = 107;

        /// <summary>
        /// Constant values for RSP and other return type messages
		/// </summary>
        public const ushort RSP_WHO_AM_I = 10008;
        public const ushort RSP_SHUTDOWN = 10009;
        public const ushort RSP_VERSION_INFO = 10018;
        public const ushort RSP_RAM_READY = 10021;
        public const ushort RSP_RECORD_LIST = 10095;
        public const ushort RSP_DEVICES_STATE_CHANGE = 10088;
        public const ushort RSP_RTP_CHANNEL_OPEN = 10097;
        public const ushort RSP_RTP_CHANNEL_CLOSE = 10098;
        public const ushort RSP_CTI_SERVER_RESTART = 10100;
        public const ushort RSP_DATARAM_CALL_ACK = 10101;
        
		/// <summary>
        /// Alarm and Log values
        /// </summary>
		/// Alarm values
		public const ushort ALARM_ALERT_NO_AVAYA_REC_DEVICES = 128;
		public const ushort ALARM_ALERT_AVAYA_AES_CONN_LOST = 132;
		public const ushort ALARM_ALERT_CONF_MEMBER_LIMIT = 133;
		public const ushort ALARM_ALERT_UNABLE_TO_RECORD_DEV = 134;
		public const ushort ALARM_ALERT_AVAYA_SSC_UNEXPECTED_ERROR = 141;
		public const ushort ALARM_ALERT_AVAYA_REC_DEVICE_UNREGISTERED = 143;
		public const ushort ALARM_ALERT_RTP_RAM_EXCEEDED_MAX_PORTS = 148;
		public const ushort ALARM_ALERT_RTP_RAM_UNABLE_TO_ALLOCATE_PORTS = 149;
		public const ushort ALARM_ALERT_RTP_RAM_UNABLE_TO_ALLOCATE_SPECIFIC_PORT = 150;
		public const ushort ALARM_ALERT_SHORETEL_NO_ROUTE_POINTS_CONFIGURED = 184;
		//The following are faults rather than alert but we need to present these as alerts in the recorder
		public const ushort ALARM_FAULT_DATARAM_CLIENT_DISCONNECTED = 1053;

		/// LOG values
		public const ushort LOG_ALERT_NO_AVAYA_REC_DEVICES = 174;
		public const ushort LOG_ALERT_AVAYA_AES_CONN_LOST = 177;
		public const ushort LOG_ALERT_CONF_MEMBER_LIMIT = 178;
		public const ushort LOG_ALERT_UNABLE_TO_RECORD_DEV = 179;
		public const ushort LOG_ALERT_AVAYA_SSC_UNEXPECTED_ERROR = 186;
		public const ushort LOG_ALERT_AVAYA_SSC_UNEXPECTED_ERROR_CLEARED = 187;
		public const ushort LOG_ALERT_AVAYA_SSC_UNEXPECTED_ERROR_ALARM_CLEARED = 188;
		public const ushort LOG_ALERT_AVAYA_REC_DEVICE_UNREGISTERED = 190;
		public const ushort LOG_ALERT_AVAYA_REC_DEVICE_REREGISTERED = 191;
		public const ushort LOG_ALERT_RTP_RAM_EXCEEDED_MAX_PORTS = 199;
		public const ushort LOG_ALERT_RTP_RAM_UNABLE_TO_ALLOCATE_PORTS = 200;
		public const ushort LOG_ALERT_RTP_RAM_UNABLE_TO_ALLOCATE_SPECIFIC_PORT = 201;

        /// <summary>
        /// Constant values for CALL_DATA_TYPE
        /// </summary>
        public enum CALL_DATA_TYPE
        {
            CALL_START = 1,
            CALL_AUDIO = 2,
            CALL_END = 3,
            CALL_EXTRAINFO = 4
        }

        /// <summary>
        /// Constant values for PAYLOAD_TYPE
        /// </summary>
        public enum PAYLOAD_TYPE
        {
            G711 = 0,
            G729 = 1
        }

		#region RAM packet structures
		// Reference:
		// http://stackoverflow.com/questions/8353734/how-to-convert-a-structure-to-a-byte-array-in-c
		

		/// <summary>
		/// A class to hold details of a socket and its associated data
		/// </summary>
		public class SocketDetails
		{
			public Socket					socketHandle			{ get; set; }
			public ushort					port					{ get; set; }
			public string 					recItemName				{ get; set; }
			public int						timestampSecs			{ get; set; }
			public int						timeStampUSecs			{ get; set; }
			public uint						ramCallID				{ get; set; }
			public bool						callInProgress			{ get; set; }
			public DateTime					lastRTPPacketRcvd		{ get; set; }
		}

		/// <summary>
		/// Struct to hold audio and oall details
		/// </summary>
		public class AUDIO_BUFFER
		{
			public bool 			stripRTPHeader;
			public uint				RTPHeaderLen;
			public uint				ssrc;
			public int				dataLength;
			public int				writePosition;
			/// <summary>
			/// This constant is used only for marshalling. Code that allocates data must still size
			/// the array itself.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = RAM.SIZE_AUDIO_BUFFER)]
			public byte[] 			data;
			public SocketDetails	socketDetails;
			public PAYLOAD_TYPE 	ePayloadType;
		}

		/// <summary>
		/// Struct to hold alarm details
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct ALARMENTRY
		{
			public uint 	alarmID;
			/// <summary>
			/// ByValTStr reserves 17 chars including the terminator, so at most 16 characters go on
			/// the wire and longer text is truncated.
			/// </summary>
			[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 17)]
			public string 	dateAndTime;
			public uint 	parameter;
			[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 150)]
			public string 	extraInfo;
		}

		/// <summary>
		/// Struct to hold body details
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct BODY 
		{  	
			/// <summary>
			/// The body is always marshalled as exactly MAX_PACKET_SIZE bytes, whatever
			/// header.dataLength says. A null or shorter array makes marshalling throw.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = RAM.MAX_PACKET_SIZE)]
			public byte[] 	data;
		}
		
		/// <summary>
		/// Struct to hold call body details
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct CALL_BODY 
		{  	
			public CALL_DATA 	dataHeader;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = RAM.MAX_PACKET_SIZE)]
			public byte[] 		data;
		};

		/// <summary>
		/// Struct to hold call data details
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct CALL_DATA
		{
			/// <summary>
			/// Packed size is 6+4+4+4+2+2+1+1 = 24 bytes. Reordering or retyping a field changes
			/// the wire layout the peer expects.
			/// </summary>
			public PACKET_TIME	timestamp;
			public uint			ramCallID;
			public uint			dataType;
			public uint			dataLength;
			public ushort 		cardID;
			public ushort 		physicalChannel;
			public byte 		payloadType;
			public byte 		party;
		};
		 
		/// <summary>
		/// Struct to hold call message details
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct CALL_MESSAGE
		{  
			public HEADER 		header;
			public CALL_BODY	body;
		};

		/// <summary>
		/// Struct to hold CTI details
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct CTIServerRestart
		{
			public ushort 		CTIServerType;
		}
		 
		/// <summary>
		/// Struct to hold channel details
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct ChannelName
		{
			/// <summary>
			/// The logical channel is carried here as a 4-byte value ahead of the fixed 20-char
			/// name.
			/// </summary>
			public uint 		logicalChannel; 	// is derived in the CMD_SET_CHANNEL_NAME messag
			[MarshalAs (UnmanagedType.ByValTStr, SizeConst = RAM.ChannelNameLength)]
			public string 		channelName;
			public uint 		deviceID;
		} 

		/// <summary>
		/// Struct to hold DataRAM call details
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct DATARAM_CALL_ACK
		{
			public uint 		SenderID;
			public uint 		SenderCallID;
			public uint 		Status;
		}
		
		/// <summary>
		/// Struct to hold DataRAM licensing details
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct DATARAM_LICENSING_INFO
		{
			public uint 		LicenseInfo1;
			public uint 		LicenseInfo2;
			public uint 		LicenseInfo3;
			public uint 		LicenseInfo4;
			public uint 		LicenseInfo5;
			public uint 		LicenseInfo6;
			public uint 		LicenseInfo7;
			public uint 		LicenseInfo8;
		}
		
		/// <summary>
		/// Struct to hold various types of database fields
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct DBFIELD
		{
			public uint 		dbEnum;
			public uint 		length;
		}

		/// <summary>
		/// Struct to hold message header details
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct HEADER
		{
			/// <summary>
			/// Field order and widths define the 10-byte wire header. Any change shifts every body
			/// offset, including HEADER_SIZE.
			/// </summary>
			public ushort 		msgType;
			public ushort 		senderType;
			public uint 		senderID;
			public ushort 		dataLength;

		}

		/// <summary>
		/// Struct to hold log entry details
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct LOGENTRY
		{
			[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 17)]
			public string dateAndTime;
			[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 257)]
			public string account;
			public uint type;
			public uint eventNum;
			public uint parameter;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 150)]
			public string extraInfo;
		}
		
		/// <summary>
		/// Struct to hold message details
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct MESSAGE
		{  
			public HEADER 		header;
			public BODY 		body;
		}
		
		/// <summary>
		/// Struct to hold packet data and time in seconds and milliseconds
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct PACKET_TIME
		{
			/// <summary>
			/// Packs to 6 bytes with no padding.
			/// </summary>
			public uint 		time;
			public ushort 		milliSeconds;
		}

		/// <summary>
		/// Struct to hold the rec item details
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct RECORDABLEITEM
		{
			public uint 		itemID;
			/// <summary>
			/// I1 marshals the bool as a single byte instead of the 4-byte Win32 BOOL. That keeps
			/// the struct at 4+1+21 = 26 bytes.
			/// </summary>
			[MarshalAs (UnmanagedType.I1)]
			public bool 		itemState;
			[MarshalAs (UnmanagedType.ByValTStr, SizeConst = RAM.DN_BUF_SIZE)]
			public string 		extn;
		}

		/// <summary>
		/// Struct to hold rec items count
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct RECORDABLEITEMLIST
		{
			public ushort 		numberOfItems;
		}

		/// <summary>
		/// Struct to hold RTP details
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct RTPChannelClose
		{
			public uint 		DeviceID;
			[MarshalAs (UnmanagedType.ByValTStr, SizeConst = RAM.RTP_CHANNEL_SIZE)]
			public string 		Channel;
			public ushort 		CTIServerType;
		}
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct RTPChannelOpen
		{
			/// <summary>
			/// Packs to 4+21+2+2+2 = 31 bytes. This is 4 bytes longer than RTPChannelClose, which
			/// has no port fields.
			/// </summary>
			public uint 		DeviceID;
			[MarshalAs (UnmanagedType.ByValTStr, SizeConst = RAM.RTP_CHANNEL_SIZE)]
			public string 		Channel;
			public ushort 		CTIServerType;
			public ushort 		LocalPartyPort;
			public ushort 		RemotePartyPort;
		}

		/// <summary>
		/// Struct to hold specific alarm details
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct SPECIFICALARMENTRY
		{
			public uint 		alarmID;
			[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 17)]
			public string 		dateAndTime;
			public uint 		parameter;
			/// <summary>
			/// This 8-byte field follows parameter with no alignment padding because of Pack = 1.
			/// </summary>
			public UInt64 		alarmNum;
			[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 150)]
			public string 		extraInfo;
		}
		 
		/// <summary>
		/// Struct to hold version details
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct VersionInfo
		{
			[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 20)]
			public string 		item;
			[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 12)]
			public string 		version;
		}
		 #endregion RAM packet structures

        #region Utilities to convert from/to RAM packet structures
        /// <summary>
        /// A function that converts a string into a string with a C-style termination character at its end.
        /// </summary>
        /// <param name="str">string to be converted</param>
        /// <returns>byte[] containing the converted string</returns>
        public static byte[] StringToCString(string str)
        {
            // Takes a normal string and converts it to a string with a \0 at the end.
           
            byte[] asciiEncoded = System.Text.Encoding.ASCII.GetBytes(str);
            // One extra byte holds the terminating zero. For example, "abc" becomes 4 bytes.
            // Non-ASCII characters are encoded as '?', and a null string throws.
            byte[] cString = new byte[asciiEncoded.Length + 1];

            Array.Copy(asciiEncoded, cString, asciiEncoded.Length);

            cString[cString.Length - 1] = 0;

			return cString;
        }

        /// <summary>
        /// A method that serializes an object into bytes
        /// </summary>
        /// <param name="anything">object to be serialized into bytes</param>
        /// <returns>byte[] equivalent of the object</returns>
        public static byte[] RawSerialize(Object anything)
        {
            // Uses the unmanaged (marshalled) size, which for these Pack = 1 structs differs from
            // the managed layout.
            int rawsize = Marshal.SizeOf(anything);
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            try
            {
                // fDeleteOld is false because the freshly allocated block holds no previous structure
                // to release.
                Marshal.StructureToPtr(anything, buffer, false);
                byte[] rawdatas = new byte[rawsize];
                Marshal.Copy(buffer, rawdatas, 0, rawsize);
                return rawdatas;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// A method to deserialize an object back to the type specified from a serialized type
        /// </summary>
        /// <param name="rawData">serialized byte[]</param>
        /// <param name="position">position of the first byte to be deserialized</param>
        /// <param name="anyType">type of the deserialized object that results out of this method</param>
        /// <returns>an object rebuilt from the serialized type</returns>
        public static Object RawDeserialize( byte[] rawData, int position, Type anyType )
        {
            int rawsize = Marshal.SizeOf(anyType);
			
            // Too few bytes returns null instead of throwing. For example, a 10-byte HEADER at
            // position 95 of a 100-byte array leaves 5 bytes, so the result is null. Callers must
            // check for null.
            if(rawsize > rawData.Length - position)
                return null;

            IntPtr buffer = Marshal.AllocHGlobal(rawsize);

            Marshal.Copy(rawData, position, buffer, rawsize);
         
            // Strings and arrays in the result are new managed copies, so freeing the buffer
            // afterwards does not affect them.
            Object retobj = Marshal.PtrToStructure(buffer, anyType);

            Marshal.FreeHGlobal(buffer);

            return retobj;
        }
        #endregion
    }
}
