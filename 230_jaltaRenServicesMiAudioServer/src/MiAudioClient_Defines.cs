/*
 * Declares the shared vocabulary for talking to the audio and phone service: signed return codes,
 * event message codes, transport, LED and ringer state enums, and fixed-size structs whose string
 * fields marshal as inline character buffers. The types hold no behavior. Callers compare results
 * against PF_MiAUDIO_RC, read PF_MiAUDIO_EVENT records whose m_MSG is a PF_MiAUDIO_MSG, and pass
 * or receive the structs by value across the interop boundary. Both sides depend on the enum
 * values and the struct field order, so renumbering a member or reordering a field changes what
 * the other side reads.
 */
using System;

namespace jaltaRen.Services.MiAudioServer
{
	public enum PF_MiAUDIO_RC
	{
		/// <summary>
		/// Only SUCCESS is zero and every other member is negative, so a caller can test for a
		/// result below zero or compare to SUCCESS.
		/// </summary>
		SUCCESS = 0,
		FAILED = -1,

		/// <summary>
		/// Nothing in the event queue
		/// </summary>
		NO_EVENTS = -2,

		#region Failure codes for Open()

		/// <summary>
		/// Elderix API failed:  PortSetRoutingParameters()
		/// </summary>
		OPEN_FAILED_ELDERIX = -3,

		/// <summary>
		/// Failed to open a required file
		/// </summary>
		OPEN_FAILED_FILE = -4,

		/// <summary>
		/// Values passed in by Caller are in error
		/// </summary>
		OPEN_FAILED_BAD_PARAM = -5,

		/// <summary>
		/// Ran out of memory
		/// </summary>
		OPEN_FAILED_NO_MEMORY = -6,

		/// <summary>
		/// Started the wait thread failed.
		/// </summary>
		OPEN_FAILED_THREAD_START = -7,

		/// <summary>
		/// Other Methods were called before Open() was called.
		/// </summary>
		FAILED_NOT_OPEN = -8,

		/// <summary>
		/// Invalid DTMF digit passed in
		/// </summary>
		FAILED_BAD_DTMF = -9,

		/// <summary>
		/// Every value is given explicitly, so inserting a member elsewhere never shifts these
		/// codes.
		/// </summary>
		FAILED_WRITE_SHAREDMEM = -10,
		FAILED_READ_SHAREDMEM = -11,

		FAILED_UNKNOWN_CODEC_TYPE = -12,

		FAILED_WRITING_FILE = -13,
		FAILED_READING_FILE = -14,

		OPEN_FAILED_NOT_MIAUDIO_PORT = -15,
		DTMF_GENERATE_FAILED_BUSY = -16,
		ELDERIX_PORT_NOT_OPEN = -17,
		FAILED_NO_MIAUDIO_PORTS = -18,

		#endregion //Failure codes for Open()

		/// <summary>
		/// The call is understood but refused now (GetIsCallOnGoing: a call is in progress).
		/// </summary>
		SYNTAX_WAS_OK_BUT_FUNCTION_REFUSES_TO_RUN = -19
	};

	public enum PF_MiAUDIO_MSG
	{
		#region system level events

		/// <summary>
		/// System-level codes sit at zero and below, with NO_MSG (0) meaning nothing was read.
		/// </summary>
		ERROR_INVALID_SHARED_MEM_MSG = -2,
		ERROR_ALERT_EVENT_QUEUE_OVERAN = -1,
		NO_MSG = 0,

		#endregion //system level events

		#region v8.3
		/// <summary>
		/// From here the numbering is implicit: START_PLAY is 1 and each following member adds one,
		/// up to WAVE_OUT_BUFFER_EMPTY at 24.
		/// </summary>
		START_PLAY = 1,
		STOP_PLAY,
		START_RECORD,
		STOP_RECORD,
		MINET_DISPLAY_CHANGED,
		MINET_CONFIG_CHANGED,
		RINGER_CHANGED,
		HOOKSWITCH_CHANGED,
		RTP_RX_DISCONNECTED,
		RTP_TX_DISCONNECTED,
		RTP_TX_CONNECTED,
		RTP_RX_CONNECTED,
		#endregion //v8.3

		RTP_RX_EMPTY_THE_BUFFER,
		RTP_TX_REFILL_THE_BUFFER,
		RTP_TX_DISCONNECTED_WHILE_PLAYING,
		RTP_RX_DISCONNECTED_WHILE_RECORDING,
		STOP_RECORD_EXCEED_MAX_FILE_SIZE,
		STOP_RECORD_BUFFER_OVERFLOW,
		STOP_PLAY_BUFFER_UNDERFLOW,

		#region v11.3
		/// <summary>
		/// Members appended after WAVE_OUT_BUFFER_EMPTY continue at 25, and the eleventh such
		/// member would land on 35, the value of '#', duplicating DTMF_DIGIT_POUND.
		/// </summary>
		MINET_SOFTKEYS_CHANGED,
		MINET_LINE_LAMP_CHANGED,
		MINET_HOOKSWITCH_CHANGED,
		ELDERIX_IPSRVR_CLOSING,
		WAVE_OUT_BUFFER_EMPTY,

		#endregion //v11.3

		#region DTMF Events

		/// <summary>
		/// Each digit event takes the character code of its key, so '0' to '9' are 48 to 57, '*' is
		/// 42 and '#' is 35. Casting m_MSG to char yields the pressed key.
		/// </summary>
		DTMF_DIGIT_0 = '0',
		DTMF_DIGIT_1 = '1',
		DTMF_DIGIT_2 = '2',
		DTMF_DIGIT_3 = '3',
		DTMF_DIGIT_4 = '4',
		DTMF_DIGIT_5 = '5',
		DTMF_DIGIT_6 = '6',
		DTMF_DIGIT_7 = '7',
		DTMF_DIGIT_8 = '8',
		DTMF_DIGIT_9 = '9',
		DTMF_DIGIT_STAR = '*',
		DTMF_DIGIT_POUND = '#',

		#endregion

		/// <summary>
		/// Numbering restarts at 130, clear of the digit codes, and the members after it run from
		/// 131 to 141, with DISCONNECTED_SPEAKER at 141.
		/// </summary>
		RX_AUDIO_OPEN = 130,
		RX_AUDIO_CLOSE,
		TX_AUDIO_OPEN,
		TX_AUDIO_CLOSE,

		MINET_CHANNEL_NOT_CONNECTED_ANY_PBX,
		MINET_CHANNEL_CONNECTED_TO_PBX,
		MINET_CHANNEL_FAILING_OVER_TO_SECONDARY_PBX,
		MINET_CHANNEL_FALLING_BACK_TO_PRIMARY_PBX,

		CONNECTED_MIC,
		DISCONNECTED_MIC,
		CONNECTED_SPEAKER,
		DISCONNECTED_SPEAKER
	};

	/// <summary>
	/// The values are explicit, so a mode stored or sent as an int keeps its meaning.
	/// </summary>
	public enum PF_MIAUDIO_TRANSPORT_MODE
	{
		/// <summary>
		/// Using Shared Memory
		/// </summary>
		SHAREDMEMORY = 0,

		/// <summary>
		/// Using WCF
		/// </summary>
		WCF = 1,

		/// <summary>
		/// Using MiAudioLib directly
		/// </summary>
		LOCAL = 2
	}

	/// <summary>
	/// Used to control the state of the LEDs on the 5220
	/// </summary>
	public enum PF_MiAUDIO_LINE_STATE
	{
		#region v9.0
		/// <summary>
		/// Not Initialized
		/// </summary>
		UNKNONN = -1,
		/// <summary>
		/// Off
		/// </summary>
		IDLE = 0,
		/// <summary>
		/// Solid
		/// </summary>
		TALKING = 1,
		/// <summary>
		/// Flash Fast
		/// </summary>		
		RINGING = 5,
		/// <summary>
		/// Flash Slow
		/// </summary>
		HOLDING = 7
		#endregion //v9.0		
	};

	public struct PF_MiAUDIO_FILENAME
	{
		/// <summary>
		/// ByValTStr with SizeConst 129 makes an inline buffer in which the marshaler keeps one
		/// slot for the terminating null. Up to 128 characters fit, and longer strings are
		/// truncated.
		/// </summary>
		public const int PF_MiAUDIO_MAX_FILENAME_SIZE = 128;

		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr,
			SizeConst = PF_MiAUDIO_MAX_FILENAME_SIZE + 1)]
		public string m_strFILENAME;
	};

	public struct PF_MiAUDIO_DIALSTRING
	{
		/// <summary>
		/// The same buffer pattern applies here: 65 slots, so at most 64 dial characters.
		/// </summary>
		public const int PF_MiAUDIO_MAX_DIALSTRING_SIZE = 64;		

		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr,
			SizeConst = PF_MiAUDIO_MAX_DIALSTRING_SIZE + 1)]
		public string m_strDIALSTRING;		
	};

	public struct PF_MiAUDIO_TRUSTEDAPP_PARAMS
	{
		/// <summary>
		/// The buffer holds 129 slots for an application name of up to 128 characters.
		/// </summary>
		public const int PF_MiAUDIO_MAX_TRUSTEDAPP_PARAMS_SIZE = 128;

		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr,
			SizeConst = PF_MiAUDIO_MAX_TRUSTEDAPP_PARAMS_SIZE + 1)]
		public string m_strApplicationName;		
	};

	public enum PF_BOOL_TYPE
	{
		/// <summary>
		/// Explicit values 0 and 1 let these fields marshal as plain ints that the other side reads
		/// directly.
		/// </summary>
		FALSE = 0,
		TRUE = 1
	};

	

	public struct PF_MiAUDIO_ID
	{
		/// <summary>
		/// This one constant sizes all six string fields below, giving each a 33-slot buffer and at
		/// most 32 characters.
		/// </summary>
		public const int PF_MiAUDIO_MAX_NAME_SIZE = 32;

		/// <summary>
		/// Field order is the marshalled layout, because C# structs default to sequential layout.
		/// </summary>
		public int m_iPhoneID;
		public int m_iMinetID;

		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr,
			SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
		public string m_strDN;

		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr,
				SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
		public string m_strSwitchIP;

		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr,
				SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
		public string m_strSwitchIP2;

		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr,
				SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
		public string m_strNICIP;	
	

		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr,
			SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
		public string m_strRegistrationCode;

		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr,
			SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
		public string m_strReplacementCode;

		public int m_iQOS;
	};

	/// <summary>
	/// State of the phone's ringer
	/// </summary>
	public enum PF_MiAUDIO_RINGER_STATE
	{
		UNKNOWN = -1,
		OFF = 0,		
		NEWCALL = 1,		
		RECALL = 2
	}

	/// <summary>
	/// Represents the Visible status of the PhoneControl
	/// </summary>
	public struct PF_MiAUDIO_STATUS
	{
		/// <summary>
		/// There are fourteen line LEDs, one for the prime line and thirteen for the keys, matching
		/// the members of PF_5220_KEYS.
		/// </summary>
		public PF_MiAUDIO_LINE_STATE m_ePrimeLineLED;
		public PF_MiAUDIO_LINE_STATE m_eKeyLine01LED;
		public PF_MiAUDIO_LINE_STATE m_eKeyLine02LED;
		public PF_MiAUDIO_LINE_STATE m_eKeyLine03LED;
		public PF_MiAUDIO_LINE_STATE m_eKeyLine04LED;
		public PF_MiAUDIO_LINE_STATE m_eKeyLine05LED;
		public PF_MiAUDIO_LINE_STATE m_eKeyLine06LED;
		public PF_MiAUDIO_LINE_STATE m_eKeyLine07LED;
		public PF_MiAUDIO_LINE_STATE m_eKeyLine08LED;
		public PF_MiAUDIO_LINE_STATE m_eKeyLine09LED;
		public PF_MiAUDIO_LINE_STATE m_eKeyLine10LED;
		public PF_MiAUDIO_LINE_STATE m_eKeyLine11LED;
		public PF_MiAUDIO_LINE_STATE m_eKeyLine12LED;
		public PF_MiAUDIO_LINE_STATE m_eKeyLine13LED;
		public PF_MiAUDIO_LINE_STATE m_eMicrophoneLED;
		public PF_MiAUDIO_LINE_STATE m_eRingerLED;

		public PF_MiAUDIO_RINGER_STATE m_eRingerState;

		public PF_BOOL_TYPE m_bTransmitOpen;
		public PF_BOOL_TYPE m_bReceiveOpen;

		public PF_BOOL_TYPE m_bSpeakerON;
		public PF_BOOL_TYPE m_bHandsetOffHook;
		public PF_BOOL_TYPE m_bRingerIsAudible;

		/// <summary>
		/// Constants are not instance fields, so declaring them between fields adds nothing to the
		/// marshalled layout.
		/// </summary>
		private const int PF_MiAUDIO_MAX_DN_SIZE = 32;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr,
			SizeConst = PF_MiAUDIO_MAX_DN_SIZE + 1)]
		public string m_strDN;

		/// <summary>
		/// Each LCD line gets a 41-slot buffer, holding 40 visible columns plus the null.
		/// </summary>
		private const int PF_MiAUDIO_MAX_COLUMNS = 40;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr,
			SizeConst = PF_MiAUDIO_MAX_COLUMNS + 1)]
		public string m_strLCDDisplayLine1;

		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr,
			SizeConst = PF_MiAUDIO_MAX_COLUMNS + 1)]
		public string m_strLCDDisplayLine2;	

		public PF_BOOL_TYPE m_bIsOnPrimaryICP;
	};

	public struct PF_MiAUDIO_EVENT
	{
		/// <summary>
		/// One record pairs the phone the event belongs to with the message code, which may be a
		/// status event, a DTMF digit or a negative system error.
		/// </summary>
		public int m_iPhoneID;
		public PF_MiAUDIO_MSG m_MSG;
	};

	public struct PF_VOICE_STATS
	{
		public double m_maxCrossConnectTXDelay;
		public double m_maxCrossConnectRXDelay;
		public double m_avgCrossConnectTXDelay;
		public double m_avgCrossConnectRXDelay;
		/// <summary>
		/// Under default sequential packing, this int is followed by alignment padding before
		/// m_avgBytesLost, so the other side must use the same packing.
		/// </summary>
		public int m_packetLossCount;
		public double m_avgBytesLost;
		public double m_avgBytesInQueue;
		public double m_avgTXDelay;
		public double m_maxTXDelay;
		public double m_avgRXDelay;
		public double m_maxRXDelay;
		public int m_maxConsecutivePacketDrop;
		public int m_5PlusConsecutivePacketDrop;
		public int m_10PlusConsecutivePacketDrop;
	}

	public enum PF_5220_SOFTBUTTON
	{
		/// <summary>
		/// The values 0 to 2 run from left to right across the soft buttons.
		/// </summary>
		LEFT = 0,
		CENTER = 1,
		RIGHT = 2
	}

	public enum PF_5220_KEYS
	{
		/// <summary>
		/// PRIME_LINE is 0 and each LINE_nn has the value nn, so a key number can be used directly
		/// as an index.
		/// </summary>
		PRIME_LINE = 0,
		LINE_01,
		LINE_02,
		LINE_03,
		LINE_04,
		LINE_05,
		LINE_06,
		LINE_07,
		LINE_08,
		LINE_09,
		LINE_10,
		LINE_11,
		LINE_12,
		LINE_13
	}
}
