/*
 * Declares the fixed-layout structures that carry data across the native boundary of the MiTAI
 * driver: start-up folders, directory numbers, IP and port, button bindings, events, forward
 * settings, DTMF digits, credentials, call details, outbound caller display, a trust bundle path,
 * error text and a split name. Every string field is marshaled as an inline ANSI character buffer
 * of fixed size, and sequential layout keeps fields in declaration order. The managed definitions
 * must therefore match the native structs field for field. The const members only set buffer
 * sizes; being static, they take no space in the layout.
 */
using System;
using System.Runtime.InteropServices;
using jaltaRen.Interfaces.MiTAI;


namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    #region api structures

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct PF_MiTAI_DRIVER_INIT_PARAMS
    {
        public const int PF_MITAI_SIZEOF_PATH = 0x200;
        /// <summary>
        /// Each buffer is 0x200 + 1 = 513 bytes. ByValTStr writes at most SizeConst - 1 characters
        /// and then a terminating null, so a path of up to 512 ANSI characters fits and a longer
        /// one is cut short.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MITAI_SIZEOF_PATH + 1)]
        public string LogFolder;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MITAI_SIZEOF_PATH + 1)]
        public string CacheFolder;
    }

    /// <summary>
    /// structure for DN
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct PF_MiTAI_DN
    {
        public const int PF_MITAI_SX_SIZEOF_DN = 0x20;

        /// <summary>
        /// A DN buffer is 0x20 + 1 = 33 bytes, so up to 32 characters survive marshaling.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MITAI_SX_SIZEOF_DN + 1)]
        public string m_strDN;
    };

    /// <summary>
    /// struct for IP and Port
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct PF_MiTAI_IP
    {
        public const int PF_MITAI_IP_ADDRESS_SIZE = 100;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MITAI_IP_ADDRESS_SIZE + 1)]
        public string m_strIP;
        /// <summary>
        /// Sequential layout places this 32-bit port after the 101-byte address buffer, padded for
        /// alignment, so with default packing it sits at offset 104.
        /// </summary>
        public Int32 m_nPort;
    };

    /// <summary>
    /// struct to hold Pairs of DN and button number
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct PF_MiTAI_BUTTON_DN
    {
        public const int PF_MITAI_SX_SIZEOF_DN = 0x20;

        /// <summary>
        /// The 32-bit button number sits at offset 0 and the 33-byte DN buffer follows it at offset
        /// 4.
        /// </summary>
        public Int32 m_iButtonNumber;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MITAI_SX_SIZEOF_DN + 1)]
        public string m_strButtonDN;
    };

    /// <summary>
    /// struct to hold the MiTAI events communicated to client
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct PF_MiTAI_EVENT
    {
        public const int PF_MITAI_MAX_EVENT_SIZE = 500;
        /// <summary>
        /// The sequence range of 0 to 99 and the event size are consts, so only the 32-bit monitor
        /// handle and the 501-byte event buffer form the native layout.
        /// </summary>
        public const int PF_MITAI_MIN_SEQ_NUMBER = 0;
        public const int PF_MITAI_MAX_SEQ_NUMBER = 99;
        /// <summary>
        /// monitor handle
        /// </summary>
        public UInt32 m_hmon;

        /// <summary>
        /// event in string format
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MITAI_MAX_EVENT_SIZE + 1)]
        public string m_strEvent;
    };

    /// <summary>
    /// struct to hold the forward info
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct PF_MiTAI_FORWARD_INFO
    {
        public const int PF_MITAI_SX_SIZEOF_DN = 0x20;
        /// <summary>
        /// Forwarding state is a 32-bit integer placed ahead of a 33-byte DN buffer.
        /// </summary>
        public Int32 m_enabled;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MITAI_SX_SIZEOF_DN + 1)]
        public string m_strDN;
    };

    /// <summary>
    /// used for dtmfs for outpulse digits command
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct PF_MiTAI_DTMF_STRING
    {
        public const int PF_MITAI_SX_SIZEOF_DTMF_STRING = 0x40;
        /// <summary>
        /// Up to 64 DTMF characters fit in the 65-byte buffer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MITAI_SX_SIZEOF_DTMF_STRING + 1)]
        public string m_strDTMF;
    }

    /// <summary>
    /// username and password combined in structure
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct PF_MiTAI_COMMAND_USER
    {
        public const int PF_MITAI_SX_SIZEOF_NAME = 0x9f;

        /// <summary>
        /// Each field is 0x9f + 1 = 160 bytes, so user ID and password each hold up to 159
        /// characters, 320 bytes in all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MITAI_SX_SIZEOF_NAME + 1)]
        public string m_strUserID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MITAI_SX_SIZEOF_NAME + 1)]
        public string m_strUserPwd;
    };
        
    /// <summary>
    /// call info
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct PF_MITAI_CALL_INFO
    {
        public const int PF_MITAI_SX_SIZEOF_DN = 0x20;
        public const int SX_SIZEOF_GLOBALCALLID = 20;
        /// <summary>
        /// Two DN sizes are used in this struct: DN gets a 33-byte buffer from 0x20, but
        /// OtherDeviceID gets a 30-byte buffer from 0x1d. The three global call IDs take 21 bytes
        /// each, and OtherDeviceName takes 160.
        /// </summary>
        public const int SX_SIZEOF_DN = 0x1d;
        public const int SX_SIZEOF_NAME = 0x9f;

        /// <summary>
        /// The three 32-bit fields come first, at offsets 0, 4 and 8, before any string buffer.
        /// </summary>
        public Int32 CallRefID;
        public Int32 CallState;
        public Int32 isWorkTimerActive;   // 0=false, 1=true
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MITAI_SX_SIZEOF_DN + 1)]
        public string DN;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = SX_SIZEOF_GLOBALCALLID + 1)]
        public string GlobalCallId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = SX_SIZEOF_GLOBALCALLID + 1)]
        public string PrimaryGlobalCallId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = SX_SIZEOF_GLOBALCALLID + 1)]
        public string SecondaryGlobalCallId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = SX_SIZEOF_DN + 1)]
        public string OtherDeviceID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = SX_SIZEOF_NAME + 1)]
        public string OtherDeviceName;
    };

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct PF_MITAI_OUTBOUND_CLIP
    {
        public const int PF_MITAI_SX_SIZEOF_CALLER_DISPPLAY_ID = 32;
        public const int PF_MITAI_SX_SIZEOF_CALLER_DISPLAY_NAME = 64;

        /// <summary>
        /// Caller ID display holds up to 32 characters in a 33-byte buffer, and the name up to 64
        /// in a 65-byte buffer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MITAI_SX_SIZEOF_CALLER_DISPPLAY_ID + 1)]
        public string CallerIdDisplay;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MITAI_SX_SIZEOF_CALLER_DISPLAY_NAME + 1)]
        public string CallerNameDisplay;
    };

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct PF_MiTAI_TRUST_BUNDLE_PATH
    {
        public const int PF_MITAI_SIZEOF_PATH = 0x200;

        /// <summary>
        /// Same 513-byte path buffer as the driver init folders.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MITAI_SIZEOF_PATH + 1)]
        public string TrustBundlePath;
        
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct PF_MiTAI_ERROR
    {
        public const int PF_MITAI_ERROR_STRING = 300;
        /// <summary>
        /// Error text holds up to 300 characters in a 301-byte buffer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MITAI_ERROR_STRING + 1)]
        public string m_strError;
    };

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct PF_FIRST_AND_LAST_MiTAI_NAME
    {
        // for jaltaRen MiTAI ONLY
        public const int PF_MITAI_SX_SIZEOF_NAME = 0x9f;

        /// <summary>
        /// Three 160-byte name buffers in first, middle, last order, 480 bytes in all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MITAI_SX_SIZEOF_NAME + 1)]
        public string m_strFirstName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MITAI_SX_SIZEOF_NAME + 1)]
        public string m_strMiddleName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MITAI_SX_SIZEOF_NAME + 1)]
        public string m_strLastName;
    }

    #endregion
}
