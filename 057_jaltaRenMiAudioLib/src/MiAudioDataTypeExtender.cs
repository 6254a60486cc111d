/*
 * Defines the managed view of a phone that the service contracts exchange: an index for each
 * button, lamp states, connection states, and the PhoneStatusState snapshot returned by
 * GetCurrentState. eLampState takes its numbers from PF_MiAUDIO_LINE_STATE, so a cast between the
 * two keeps the meaning for every state they share.
 */
namespace jaltaRen.MiAudioLib
{
    public enum ePhoneButtons
    {
        LineAppereance1 = 0,
        LineAppereance2,
        LineAppereance3,
        LineAppereance4,
        LineAppereance5,
        LineAppereance6,
        LineAppereance7,
        LineAppereance8,
        LineAppereance9,
        LineAppereance10,
        LineAppereance11,
        LineAppereance12,
        LineAppereance13,
        LineAppereance14,
        LineAppereance15,
        LineAppereance16,
        LineAppereance17,
        LineAppereance18,
        LineAppereance19,
        LineAppereance20,
        /// <summary>
        /// The twenty line appearances take values 0 to 19, so SoftButton1 is 20 and the run
        /// continues to Ringer at 34; inserting a member anywhere shifts every value after it.
        /// </summary>
        SoftButton1,
        SoftButton2,
        SoftButton3,
        SoftButton4,
        SoftButton5,
        SoftButton6,
        SuperKey,
        Hold,
        TransConf,
        Cancel,
        Redial,
        Speaker,
        Message,
        Microphone,
        Ringer
    }
    public enum eLampState
    {
        Unknown = -1,
        Idle = (int)PF_MiAUDIO_LINE_STATE.IDLE,
        Talking = (int)PF_MiAUDIO_LINE_STATE.TALKING,
        Dialing = (int)PF_MiAUDIO_LINE_STATE.DIALING,
        Ringing = (int)PF_MiAUDIO_LINE_STATE.RINGING,
        /// <summary>
        /// PF_MiAUDIO_LINE_STATE.eLINE_STATE_CLEAR (8) has no named counterpart here, so casting it
        /// yields an eLampState value that matches no member.
        /// </summary>
        Holding = (int)PF_MiAUDIO_LINE_STATE.HOLDING,
    }
    public enum ePhoneState
    {
        NotConnected,
        Connected,
        FailingToSecondary,
        HomingBack
    }

    public struct PhoneStatusState
    {
        public bool bHookSwitch;
        public ePhoneState phoneState;
        public string[] strDisplay;
        public eLampState[] lampStates;
        public int? SpeakerID;
        public int? MicrophoneID;
        public bool RXOpen;
        public bool TXOpen;
        public bool isPlaying;
        public bool isRecording;
        public bool MicConnected;
        public string strAudioFilePlay;
        public string strAudioFileRecord;
    }
}
