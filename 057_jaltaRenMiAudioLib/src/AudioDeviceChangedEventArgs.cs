/*
 * Carries the speaker and microphone ids reported with an audio device change. Either id may be
 * null, and both are fixed in the constructor because the properties have no setters.
 */
using System;

namespace jaltaRen.MiAudioLib
{
    public class AudioDeviceChangedEventArgs : EventArgs
    {
        private int? m_iSpeakerID;
        private int? m_iMicrophoneID;

        public AudioDeviceChangedEventArgs(int? iSpeakerID, int? iMicrophoneID)
        {
            m_iSpeakerID = iSpeakerID;
            m_iMicrophoneID = iMicrophoneID;
        }

        public Int32? SpeakerID
        {
            get
            {
                return m_iSpeakerID;
            }
        }

        public Int32? MicrophoneID
        {
            get
            {
                return m_iMicrophoneID;
            }
        }
    }
}
