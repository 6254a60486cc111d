/*
 * Declares the interop side of a native audio-phone library: return codes, event message codes,
 * line and ringer states, and structs that carry status, dial strings, file names, events and
 * phone configuration. Every string field is marshaled as a fixed-size inline character array
 * (ByValTStr) whose SizeConst is a maximum size plus one, which leaves room for a terminating
 * null. None of the structs carries a StructLayout attribute, so C# lays their fields out
 * sequentially in declaration order. Reordering, inserting or resizing a field therefore changes
 * the memory the native side reads. The event message enum is split into numeric bands, and some
 * bands leave gaps between them.
 */
using System.Runtime.InteropServices;

namespace jaltaRen.MiAudioLib
{
    public enum PF_MiAUDIO_APP_TYPE
    {
        PF_DESKTOP_APP,
        PF_SERVER_APP,
        PF_MONITOR_APP,
        PF_MIAUDIO_SERVICE,
        PF_INTELLIPHONE_APP,
        PF_INTELLISOFTPHONE_APP,
        /// <summary>
        /// INTELLISOFTPHONE_APP is implicitly 5, so this explicit 6 equals the value it would have
        /// had anyway.
        /// </summary>
        PF_MiAUDIO_TYPE_CUSTOM = 6,
    }

    public struct PF_MiAUDIO_TRUSTEDAPP_PARAMS
    {
        public const int PF_MiAUDIO_MAX_TRUSTEDAPP_PARAMS_SIZE = 128;

        /// <summary>
        /// SizeConst is 129: up to 128 characters plus the terminator fit in the inline buffer, and
        /// a longer name does not fit whole.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_TRUSTEDAPP_PARAMS_SIZE + 1)]
        public string m_strApplicationName;
    }

    /// <summary>
    /// Zero is success and every failure is negative (-1 to -23), while codes 1 to 3 are positive.
    /// A sign test therefore groups them with SUCCESS rather than with the failures, but a test for
    /// equality with SUCCESS does not.
    /// </summary>
    public enum PF_MiAUDIO_RC
    {
        SUCCESS                             = 0,
        FAILED                              = -1,
        NO_EVENTS                           = -2,
        OPEN_FAILED_ELDERIX                   = -3,
        OPEN_FAILED_FILE                    = -4,
        OPEN_FAILED_BAD_PARAM               = -5,
        OPEN_FAILED_NO_MEMORY               = -6,
        OPEN_FAILED_THREAD_START            = -7,
        FAILED_NOT_OPEN                     = -8,
        FAILED_BAD_DTMF                     = -9,
        FAILED_WRITE_SHAREDMEM              = -10,
        FAILED_READ_SHAREDMEM               = -11,
        FAILED_UNKNOWN_CODEC_TYPE           = -12,
        FAILED_WRITING_FILE                 = -13,
        FAILED_READING_FILE                 = -14,
        OPEN_FAILED_NOT_MIAUDIO_PORT        = -15,
        DTMF_GENERATE_FAILED_BUSY           = -16,
        ELDERIX_PORT_NOT_OPEN                 = -17,
        FAILED_NO_MIAUDIO_PORTS             = -18,
        FAILED_OPERATION                    = -19,
        FAILED_INVALID_ARGUMENT             = -20,
        FAILED_PHONE_NOTFOUND               = -21,
        FAILED_REQUEST_REJECTED             = -22,
        FAILED_WAIT_FOR_CHANNEL             = -23,
        PF_MiAUDIO_RC_PlayInProgressStarted = 1,
        PF_MiAUDIO_RC_SUCCESS = 2,
        PF_MiAUDIO_RC_WAVE_SUCCESS_WITH_WARNING = 3,
    }

    public enum PF_MiAUDIO_MSG
    {
        ERROR_INVALID_SHARED_MEM_MSG    = -2,   
        ERROR_ALERT_EVENT_QUEUE_OVERAN  = -1,
        NO_MSG                          = 0,

        /// <summary>
        /// START_PLAY is 1 and the implicit run continues to WAVE_OUT_ERROR at 25 (for example
        /// STOP_RECORD is 4 and MINET_DISPLAY_CHANGED is 5).
        /// </summary>
        START_PLAY,     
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
        RTP_RX_EMPTY_THE_BUFFER,
        RTP_TX_REFILL_THE_BUFFER,
        RTP_TX_DISCONNECTED_WHILE_PLAYING,
        RTP_RX_DISCONNECTED_WHILE_RECORDING,
        STOP_RECORD_EXCEED_MAX_FILE_SIZE,
        STOP_RECORD_BUFFER_OVERFLOW,
        STOP_PLAY_BUFFER_UNDERFLOW, 
        MINET_SOFTKEYS_CHANGED,
        MINET_LINE_LAMP_CHANGED,
        MINET_HOOKSWITCH_CHANGED,
        ELDERIX_IPSRVR_CLOSING,
        WAVE_OUT_BUFFER_EMPTY,
        WAVE_OUT_ERROR,
        /// <summary>
        /// Values 26 to 29 have no name, and UI_5220_HIDDEN follows as 31.
        /// </summary>
        UI_5220_VISIBLE = 30,
        UI_5220_HIDDEN,
        /// <summary>
        /// The DTMF members take their character codes ('0' is 48 through '9' at 57, '*' is 42, '#'
        /// is 35), so casting a received digit character to this enum gives the matching member
        /// directly.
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

        /// <summary>
        /// Audio and channel messages run from 130 (RX_AUDIO_OPEN) to 137
        /// (MINET_CHANNEL_FALLING_BACK_TO_PRIMARY_PBX).
        /// </summary>
        RX_AUDIO_OPEN = 130,
        RX_AUDIO_CLOSE,
        TX_AUDIO_OPEN,
        TX_AUDIO_CLOSE,
        MINET_CHANNEL_NOT_CONNECTED_ANY_PBX,
        MINET_CHANNEL_CONNECTED_TO_PBX,
        MINET_CHANNEL_FAILING_OVER_TO_SECONDARY_PBX,
        MINET_CHANNEL_FALLING_BACK_TO_PRIMARY_PBX,

        /// <summary>
        /// The shared-memory run counts up from 150: each channel group has a failed, write-failed
        /// and ack-failed code, from MINET RX at 152 through AUDIO TX ending at 169, and the
        /// service codes follow at 170 to 174.
        /// </summary>
        SHARED_MEM_OK = 150,
        SHARED_MEM_FAILED,
        SHARED_MEM_MINET_RX_FAILED,
        SHARED_MEM_WRITE_MINET_RX_FAILED,
        SHARED_MEM_ACK_MINET_RX_FAILED,
        SHARED_MEM_MINET_TX_FAILED,
        SHARED_MEM_WRITE_MINET_TX_FAILED,
        SHARED_MEM_ACK_MINET_TX_FAILED,

        SHARED_MEM_DTMF_TX_FAILED,
        SHARED_MEM_WRITE_DTMF_TX_FAILED,
        SHARED_MEM_ACK_DTMF_TX_FAILED,

        SHARED_MEM_DTMF_RX_FAILED,
        SHARED_MEM_WRITE_DTMF_RX_FAILED,
        SHARED_MEM_ACK_DTMF_RX_FAILED,

        SHARED_MEM_AUDIO_RX_FAILED,
        SHARED_MEM_WRITE_AUDIO_RX_FAILED,
        SHARED_MEM_ACK_AUDIO_RX_FAILED,

        SHARED_MEM_AUDIO_TX_FAILED,
        SHARED_MEM_WRITE_AUDIO_TX_FAILED,
        SHARED_MEM_ACK_AUDIO_TX_FAILED,
        MIAUDIO_EXCEPTION,
        MIAUDIO_CMD_SUCCESS,
        MIAUDIO_CMD_FAIL,
        MIAUDIO_SERVICE_STARTED,
        MIAUDIO_SERVICE_STOPPED,

        /// <summary>
        /// SILENCE_DETECTED ends the implicit run at 175; the explicit values from 192 onward leave
        /// 176 to 191 unnamed.
        /// </summary>
        SILENCE_DETECTED,

        MIAUDIO_WAVE_RX_RECEIVED = 192,
        PF_MiAUDIO_MSG_CONNECTION_DISCONNECT = 193,
        PF_MiAUDIO_MSG_CONNECTION_STABLE_WITH_FIRMWARE = 194,
        PF_MiAUDIO_MSG_FIRMWARE_NOT_MATCHED = 195,
        PF_MiAUDIO_MSG_PlayInProgressStopped = 196,
        PF_MiAUDIO_MSG_RX_CLOSED = 197,
        PF_MiAUDIO_MSG_SERVER_VERSION_INCOMPATIBLE = 198,
        PF_MiAUDIO_MSG_SilencePacketDetectedPLAYRECORD = 199,
        PF_MiAUDIO_MSG_SilencePacketDetectedWAVEOUT = 200,
        PF_MiAUDIO_MSG_TXRX_CLOSED = 201,
        PF_MiAUDIO_MSG_TXRX_OPENED = 202,
        PF_MiAUDIO_MSG_TX_CLOSED = 203,
        PF_MiAUDIO_MSG_WAVE_OUT_END = 204,
        PF_MiAUDIO_MSG_WAVE_OUT_ERROR = 205,
        PF_MiAUDIO_MSG_WAVE_OUT_START = 206,
        PF_MiAUDIO_MSG_WAVE_OUT_STOPED = 207,
    };

    public enum PF_MiAUDIO_LOGGING_LEVEL
    {
        VERBOSE,
        MEDIUM,
        LOW
    }

    /// <summary>
    /// FALSE is 0 and TRUE is 1, so a status field holding any other nonzero value compares equal
    /// to neither member.
    /// </summary>
    public enum PF_BOOL_TYPE
    {
        FALSE,
        TRUE
    }

    /// <summary>
    /// Values 3, 4 and 6 are unnamed, and eLINE_STATE_CLEAR (8) has no eLampState equivalent.
    /// </summary>
    public enum PF_MiAUDIO_LINE_STATE
    {
        UNKNOWN = -1,
        IDLE = 0,
        TALKING = 1,
        DIALING = 2,
        RINGING = 5,
        HOLDING = 7,
        eLINE_STATE_CLEAR = 8,
    }

    public enum PF_MiAUDIO_RINGER_STATE
    {
        UNKNOWN = -1,
        OFF = 0,
        NEWCALL = 1,
        RECALL = 2
    }
    #region MiAudioAPI 2.0 Structures
    /// <summary>
    /// The fourteen LED fields from m_ePrimeLineLED to m_eKeyLine13LED line up with PF_5220_KEYS
    /// PRIME_LINE (0) to LINE_13 (13). Each enum field has an int underlying type, so it occupies
    /// four bytes in the sequential layout.
    /// </summary>
    public struct PF_MiAUDIO_STATUS
    {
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
        /// Constants take no space in the marshaled layout, so these private consts inside the
        /// struct do not shift any field.
        /// </summary>
        private const int PF_MiAUDIO_MAX_DN_SIZE = 32;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_DN_SIZE + 1)]
        public string m_strDN;

        /// <summary>
        /// Each LCD line reserves 41 characters inline: 40 columns plus the terminator.
        /// </summary>
        private const int PF_MiAUDIO_MAX_COLUMNS = 40;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_COLUMNS + 1)]
        public string m_strLCDDisplayLine1;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_COLUMNS + 1)]
        public string m_strLCDDisplayLine2;
    }

    public struct PF_MiAUDIO_DIALSTRING
    {
        public const int PF_MiAUDIO_MAX_DIALSTRING_SIZE = 64;

        /// <summary>
        /// Holds up to 64 dial characters plus the terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_DIALSTRING_SIZE + 1)]
        public string m_strDIALSTRING;
    }

    public struct PF_MiAUDIO_FILENAME
    {
        public const int PF_MiAUDIO_MAX_FILENAME_SIZE = 256;

        /// <summary>
        /// Holds up to 256 characters of path plus the terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_FILENAME_SIZE + 1)]
        public string m_strFILENAME;
    }

    public enum PF_5220_KEYS
    {
        PRIME_LINE,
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

    public enum PF_5220_SOFTBUTTON
    {
        LEFT,
        CENTER,
        RIGHT
    }

    /// <summary>
    /// m_MSG selects which band of PF_MiAUDIO_MSG applies, and for DTMF messages the code itself is
    /// the digit character. The payload field reserves 161 characters inline.
    /// </summary>
    public struct PF_MiAUDIO_EVENT
    {
        public int m_iPhoneID;
        public PF_MiAUDIO_MSG m_MSG;

        public const int PF_MiAUDIO_MAX_AUDIO_BUFFER_SIZE = 160;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_AUDIO_BUFFER_SIZE + 1)]
        public string payLoad;
    }

    #endregion


    #region Elderix Phone Configuration
    /// <summary>
    /// Eight string fields of 257 characters each take up most of this struct, and m_iQOS sits
    /// between two of them, so moving it changes the offset of every later field.
    /// </summary>
    public struct PF_MiAUDIO_ID
    {
        public int m_iPhoneID;
        public int m_iMinetID;

        public const int PF_MiAUDIO_MAX_NAME_SIZE = 256;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
        public string m_strDN;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
        public string m_strSwitchIP;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
        public string m_strSwitchIP2;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
        public string m_strNICIP;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
        public string m_strRegistrationCode;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
        public string m_strReplacementCode;

        public int m_iQOS;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
        public string m_strMacAdress;
    }

    /// <summary>
    /// The first five fields repeat those of PF_MiAUDIO_ID in the same order and with the same
    /// sizes, so the two layouts agree up to m_strSwitchIP2 only while both
    /// PF_MiAUDIO_MAX_NAME_SIZE constants stay equal.
    /// </summary>
    public struct PF_MiAUDIO_SET_PHONE_CONFIG
    {
        public int m_iPhoneID;
        public int m_iMinetID;

        public const int PF_MiAUDIO_MAX_NAME_SIZE = 256;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
        public string m_strDN;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
        public string m_strSwitchIP;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
        public string m_strSwitchIP2;
    }

    #endregion
}
