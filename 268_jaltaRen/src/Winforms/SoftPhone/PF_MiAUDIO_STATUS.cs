/*
 * A native phone status snapshot. It holds lamp states for the prime line, thirteen key lines, the
 * microphone and the ringer. Then come the ringer state, channel, speaker, hook and audible flags
 * as PF_BOOL_TYPE, and fixed-size directory number and display strings.
 */
using System.Runtime.InteropServices;

namespace jaltaRen.WinForms.SoftPhone
{
	public struct PF_MiAUDIO_STATUS
	{
		public eLampState m_ePrimeLineLED;
		public eLampState m_eKeyLine01LED;
		public eLampState m_eKeyLine02LED;
		public eLampState m_eKeyLine03LED;
		public eLampState m_eKeyLine04LED;
		public eLampState m_eKeyLine05LED;
		public eLampState m_eKeyLine06LED;
		public eLampState m_eKeyLine07LED;
		public eLampState m_eKeyLine08LED;
		public eLampState m_eKeyLine09LED;
		public eLampState m_eKeyLine10LED;
		public eLampState m_eKeyLine11LED;
		public eLampState m_eKeyLine12LED;
		public eLampState m_eKeyLine13LED;
		public eLampState m_eMicrophoneLED;
		public eLampState m_eRingerLED;

		public PF_MiAUDIO_RINGER_STATE m_eRingerState;

		public PF_BOOL_TYPE m_bTransmitOpen;
		public PF_BOOL_TYPE m_bReceiveOpen;
		public PF_BOOL_TYPE m_bSpeakerON;
		public PF_BOOL_TYPE m_bHandsetOffHook;
		public PF_BOOL_TYPE m_bRingerIsAudible;

		/// <summary>
		/// The DN buffer holds 32 + 1 = 33 characters, and each display line holds 40 + 1 = 41,
		/// with one character going to the null.
		/// </summary>
		private const int PF_MiAUDIO_MAX_DN_SIZE = 32;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_DN_SIZE + 1)]
		public string m_strDN;	// valid only if m_strLCDDisplayLine1 is not blank	
		private const int PF_MiAUDIO_MAX_COLUMNS = 40;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_COLUMNS + 1)]
		public string m_strLCDDisplayLine1;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_COLUMNS + 1)]
		public string m_strLCDDisplayLine2;

		/// <summary>
		/// This flag comes after the strings, so the field order must stay as it is, because the
		/// struct's sequential layout is what gets marshaled.
		/// </summary>
		public PF_BOOL_TYPE m_bIsOnPrimaryICP;

	}
}
