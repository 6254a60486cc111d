// Plain stand-in for the two native MiAUDIO phone-driver interfaces that MiAudioInterface routes to
// (the application-level one and the monitoring one). The driver is not installed on this machine:
// every call fails as a missing native library does, and MiAudioInterface.Init's fallback and
// MiAudioPhone's own catches handle it. Only the members MiAudioInterface and MiAudioPhone call.
using System;

namespace jaltaRen.MiAudioLib
{
    class MiAudioAppInterface
    {
        protected static DllNotFoundException NotInstalled()
        {
            return new DllNotFoundException("The MiAUDIO phone driver is not installed on this machine.");
        }

        public static PF_MiAUDIO_RC InitTrustedAppParam(PF_MiAUDIO_TRUSTEDAPP_PARAMS trustedAppParams) => throw NotInstalled();
        public static PF_MiAUDIO_RC Init(PF_MiAUDIO_APP_TYPE TYPE) => throw NotInstalled();
        public static PF_MiAUDIO_RC Destroy() => throw NotInstalled();
        public static PF_MiAUDIO_RC RegisterIPPhone(int iPhoneID, ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC GetIPPhoneInfo(int iPhoneID, ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC Open(ref PF_MiAUDIO_ID ID, int hNewEvent) => throw NotInstalled();
        public static PF_MiAUDIO_RC Close(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC Hide_5220_Display(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC Hide_5220_Display(ref PF_MiAUDIO_ID ID, bool forcePhoneClose) => throw NotInstalled();
        public static PF_MiAUDIO_RC Show_5220_Display(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC GetEvent(ref PF_MiAUDIO_ID ID, ref PF_MiAUDIO_EVENT EVT) => throw NotInstalled();
        public static PF_MiAUDIO_RC GetStatus(ref PF_MiAUDIO_ID ID, ref PF_MiAUDIO_STATUS STATUS) => throw NotInstalled();
        public static PF_MiAUDIO_RC PlayPrompt(ref PF_MiAUDIO_ID ID, ref PF_MiAUDIO_FILENAME FILE) => throw NotInstalled();
        public static PF_MiAUDIO_RC PlayPromptFromBuffer(ref PF_MiAUDIO_ID ID, byte[] buffer, int size) => throw NotInstalled();
        public static PF_MiAUDIO_RC StopPlayPrompt(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC StartAudioBuffer(ref PF_MiAUDIO_ID ID, ref PF_MiAUDIO_AUDIO_BUFFER AUDIO_BUFFER) => throw NotInstalled();
        public static PF_MiAUDIO_RC StopAudioBuffer(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC ReadAudioBuffer(ref PF_MiAUDIO_ID ID, ref PF_MiAUDIO_AUDIO_BUFFER buffer, int offset, int count, bool flush) => throw NotInstalled();
        public static PF_MiAUDIO_RC RecordConversation(ref PF_MiAUDIO_ID ID, ref PF_MiAUDIO_FILENAME FILE) => throw NotInstalled();
        public static PF_MiAUDIO_RC StopRecord(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC GoOffHook(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC GoOnHook(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC PressPrimeLineButton(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC PressCancelButton(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC PressTransConfButton(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC PressDialButton(ref PF_MiAUDIO_ID ID, char cDigit) => throw NotInstalled();
        public static PF_MiAUDIO_RC PressSoftButton(ref PF_MiAUDIO_ID ID, PF_5220_SOFTBUTTON ButtonType) => throw NotInstalled();
        public static PF_MiAUDIO_RC PressLineButton(ref PF_MiAUDIO_ID ID, PF_5220_KEYS KEY) => throw NotInstalled();
        public static PF_MiAUDIO_RC PressMicrophoneButton(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC PressSpeakerButton(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC PressRedialButton(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC PressHoldButton(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC PressMessageButton(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC PressSuperkeyButton(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC PressDTMF(ref PF_MiAUDIO_ID ID, char cDigit) => throw NotInstalled();
        public static PF_MiAUDIO_RC ConnectToSpeakerAndMicrophone(ref PF_MiAUDIO_ID ID, int speakerWaveID, int microphoneWaveID) => throw NotInstalled();
        public static PF_MiAUDIO_RC DisconnectFromSpeakerAndMicrophone(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC ReconnectToMicrophone(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC DisconnectFromMicrophone(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC PlayPreAnnounce(ref PF_MiAUDIO_ID ID, ref PF_MiAUDIO_FILENAME FILE) => throw NotInstalled();
        public static PF_MiAUDIO_RC StopPlayPreAnnounce(ref PF_MiAUDIO_ID ID) => throw NotInstalled();
        public static PF_MiAUDIO_RC InitializeLogging(ref PF_MiAUDIO_FILENAME FILENAME) => throw NotInstalled();
        public static PF_MiAUDIO_RC InitLoggingLevel(PF_MiAUDIO_LOGGING_LEVEL loggingLevel) => throw NotInstalled();
        public static PF_MiAUDIO_RC EnableSilentPacketDetector(ref PF_MiAUDIO_ID ID, int secs) => throw NotInstalled();
    }

    /// <summary>The monitoring interface: the same calls, and the same missing driver.</summary>
    class MiAudioMonitorInterface : MiAudioAppInterface
    {
    }
}
