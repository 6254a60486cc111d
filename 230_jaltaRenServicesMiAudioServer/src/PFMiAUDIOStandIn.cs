// Plain stand-in for PFMiAUDIO, the native MiAUDIO phone-driver wrapper that SoftphoneService and
// SoftphoneInstance call. The driver is not installed on this machine: every call fails as a
// missing native library does, and the service's own catches handle it. Only the members called.
using System;

namespace jaltaRen.Services.MiAudioServer
{
	/// <summary>
	/// Driver log levels, as SoftphoneService picks them from its logging level.
	/// </summary>
	public enum PF_MIAUDIO_LOGGING_LEVEL
	{
		ERRORS_LEVEL,
		PF_LOGGING_LEVEL,
		HIEARCHICAL_TRAFFIC_LEVEL
	}

	public static class PFMiAUDIO
	{
		static DllNotFoundException NotInstalled()
		{
			return new DllNotFoundException("The MiAUDIO phone driver is not installed on this machine.");
		}

		public static PF_MiAUDIO_RC Init() => throw NotInstalled();
		public static PF_MiAUDIO_RC Init_App() => throw NotInstalled();
		public static PF_MiAUDIO_RC InitService() => throw NotInstalled();
		public static PF_MiAUDIO_RC Destroy() => throw NotInstalled();
		public static PF_MiAUDIO_RC InitLogging(ref PF_MiAUDIO_FILENAME FILENAME) => throw NotInstalled();
		public static PF_MiAUDIO_RC InitLoggingLevel(PF_MIAUDIO_LOGGING_LEVEL level) => throw NotInstalled();
		public static PF_MiAUDIO_RC InitMiAudioConnectorLogging(ref PF_MiAUDIO_FILENAME FILENAME) => throw NotInstalled();
		public static PF_MiAUDIO_RC InitTrustedAppParam(PF_MiAUDIO_TRUSTEDAPP_PARAMS trustedAppParams) => throw NotInstalled();
		public static PF_MiAUDIO_RC OpenAllSharedMemories() => throw NotInstalled();
		public static PF_MiAUDIO_RC CloseAllSharedMemories() => throw NotInstalled();
		public static PF_MiAUDIO_RC SetMiAudioExceptionEventHandle(int hEvent) => throw NotInstalled();
		public static PF_MiAUDIO_RC setMiAudioTrapOnHangUp() => throw NotInstalled();
		public static PF_MiAUDIO_RC GetIsCallOnGoing() => throw NotInstalled();
		public static PF_MiAUDIO_RC Open(ref PF_MiAUDIO_ID ID, int hNewEvent) => throw NotInstalled();
		public static PF_MiAUDIO_RC Close(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
		public static PF_MiAUDIO_RC CloseIfOpen(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
		public static PF_MiAUDIO_RC GetIPPhoneInfo(int iPhoneID, ref PF_MiAUDIO_ID ID) => throw NotInstalled();
		public static PF_MiAUDIO_RC GetEvent(ref PF_MiAUDIO_ID ID, ref PF_MiAUDIO_EVENT EVT) => throw NotInstalled();
		public static PF_MiAUDIO_RC GetStatus(ref PF_MiAUDIO_ID ID, ref PF_MiAUDIO_STATUS STATUS) => throw NotInstalled();
		public static PF_MiAUDIO_RC GetVoiceStats(ref PF_MiAUDIO_ID ID, ref PF_VOICE_STATS stats) => throw NotInstalled();
		public static PF_MiAUDIO_RC SetVoiceStatsCalculationEnabled(ref PF_MiAUDIO_ID ID, bool enabled) => throw NotInstalled();
		public static PF_MiAUDIO_RC Show_5220_Display(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
		public static PF_MiAUDIO_RC ConnectToSpeakerAndMicrophone(ref PF_MiAUDIO_ID ID, int speakerWaveID, int microphoneWaveID) => throw NotInstalled();
		public static PF_MiAUDIO_RC DisconnectFromSpeakerAndMicrophone(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
		public static PF_MiAUDIO_RC ReconnectToMicrophone(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
		public static PF_MiAUDIO_RC DisconnectFromMicrophone(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
		public static PF_MiAUDIO_RC GoOffHook(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
		public static PF_MiAUDIO_RC GoOnHook(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
		public static PF_MiAUDIO_RC PlayPreAnnounce(ref PF_MiAUDIO_ID ID, ref PF_MiAUDIO_FILENAME FILE) => throw NotInstalled();
		public static PF_MiAUDIO_RC StopPlayPrompt(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
		public static PF_MiAUDIO_RC RecordConversation(ref PF_MiAUDIO_ID ID, ref PF_MiAUDIO_FILENAME FILE) => throw NotInstalled();
		public static PF_MiAUDIO_RC StopRecord(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
		public static PF_MiAUDIO_RC PressDialButton(ref PF_MiAUDIO_ID ID, char cDigit) => throw NotInstalled();
		public static PF_MiAUDIO_RC PressPrimeLineButton(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
		public static PF_MiAUDIO_RC PressLineButton(ref PF_MiAUDIO_ID ID, PF_5220_KEYS KEY) => throw NotInstalled();
		public static PF_MiAUDIO_RC PressSoftButton(ref PF_MiAUDIO_ID ID, PF_5220_SOFTBUTTON ButtonType) => throw NotInstalled();
		public static PF_MiAUDIO_RC PressCancelButton(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
		public static PF_MiAUDIO_RC PressHoldButton(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
		public static PF_MiAUDIO_RC PressMessageButton(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
		public static PF_MiAUDIO_RC PressMicrophoneButton(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
		public static PF_MiAUDIO_RC PressRedialButton(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
		public static PF_MiAUDIO_RC PressSpeakerButton(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
		public static PF_MiAUDIO_RC PressSuperkeyButton(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
		public static PF_MiAUDIO_RC PressTransConfButton(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
	}
}
