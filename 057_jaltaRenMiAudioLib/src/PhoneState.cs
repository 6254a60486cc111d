/*
 * Serializable data contract holding one snapshot of a phone. It covers hook switch, phone state,
 * display lines, lamp states, speaker and microphone ids, receive and transmit channel flags,
 * playback and recording flags with their file names, and whether a microphone is connected. The
 * full constructor stores each value and wraps the lamp array in a LampStateCollection. Every
 * property has a private setter, so values change only through construction or data contract
 * deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.MiAudioLib
{
    [Serializable]
    [DataContract]
    [KnownType(typeof(PhoneState))]
    public class PhoneState
    {
        bool m_bHookSwitch;
        ePhoneState m_phoneState;
        string[] m_strDisplay;
        LampStateCollection m_lampStates;
        Int32? m_SpeakerID;
        Int32? m_MicrophoneID;
        bool m_RXOpen;
        bool m_TXOpen;
        bool m_isPlaying;
        bool m_isRecording;
        bool m_MicConnected;
        string m_strAudioFilePlay;
        string m_strAudioFileRecord;

        /// <summary>
        /// Leaves every field at its default: bools are false, and the nullable ids, strings,
        /// display array and LampState are null.
        /// </summary>
        public PhoneState()
        { }

        /// <summary>
        /// Several parameters share a type and sit next to each other: RX before TX, playing before
        /// recording, and the play file before the record file. Swapping two of them still compiles
        /// and silently stores them in the wrong fields.
        /// </summary>
        public PhoneState(bool bHookSwitch, ePhoneState state, string[] strDisplay, eLampState[] arLampStates, Int32? iSpeakerID, 
            Int32? iMicrophoneID, bool bRXOpen, bool bTXOpen, bool bIsPlaying, bool bIsRecording, bool bIsMicConnected,
            string strAudioFilePlay, string strAudioFileRecord)
        {
            m_bHookSwitch = bHookSwitch;
            m_phoneState = state;
            // The array reference is kept as passed.
            m_strDisplay = strDisplay;
            // The lamp array should have at least 16 entries, in the slot order
            // LampStateCollection expects, for every mapped button to be readable later.
            m_lampStates = new LampStateCollection(arLampStates);
            m_SpeakerID = iSpeakerID;
            m_MicrophoneID = iMicrophoneID;
            m_RXOpen = bRXOpen;
            m_TXOpen = bTXOpen;
            m_isPlaying = bIsPlaying;
            m_isRecording = bIsRecording;
            m_MicConnected = bIsMicConnected;            
            m_strAudioFilePlay = strAudioFilePlay;
            m_strAudioFileRecord = strAudioFileRecord;
         
        }

        /// <summary>
        /// DataMember is placed on the properties rather than the fields, so the private setters
        /// are what deserialization uses to restore each value.
        /// </summary>
        [DataMember]
        public bool HookSwitch
        {
            get
            {
                return m_bHookSwitch;
            }
            private set { m_bHookSwitch = value; }
        }

        [DataMember]
        public ePhoneState State
        {
            get { return m_phoneState; }
            private set { m_phoneState = value; }
        }

        [DataMember]
        public string[] Display        
        {
            get { return m_strDisplay; }
            private set { m_strDisplay = value; }
        }

        /// <summary>
        /// LampStateCollection is marked Serializable rather than DataContract, so under data
        /// contract serialization its lamp array field is written out as a plain field.
        /// </summary>
        [DataMember]
        public LampStateCollection LampState
        {
            get { return m_lampStates; }
            private set { m_lampStates = value; }
        }

        /// <summary>
        /// Null when no speaker id was supplied to the constructor.
        /// </summary>
        [DataMember]
        public Int32? SpeakerID
        {
            get
            {
                return m_SpeakerID;
            }
            private set { m_SpeakerID = value; }
        }

        [DataMember]
        public Int32? MicrophoneID
        {
            get
            {
                return m_MicrophoneID;
            }
            private set { m_MicrophoneID = value; }
        }

        [DataMember]
        public bool TXOpen
        {
            get { return m_TXOpen; }
            private set { m_TXOpen = value; }
        }

        [DataMember]
        public bool RXOpen
        {
            get { return m_RXOpen; }
            private set { m_RXOpen = value; }            
        }

        /// <summary>
        /// Read together with AudioFilePlaying, which holds the file name passed alongside this
        /// flag.
        /// </summary>
        [DataMember]
        public bool IsPlayingAudio
        {
            get
            {
                return m_isPlaying;
            }
            private set { m_isPlaying = value; }
        }

        [DataMember]
        public string AudioFilePlaying
        {
            get
            {
                return m_strAudioFilePlay;
            }
            private set { m_strAudioFilePlay = value; }
        }

        /// <summary>
        /// Read together with AudioFileRecording, which holds the file name passed alongside this
        /// flag.
        /// </summary>
        [DataMember]
        public bool IsRecording
        {
            get
            {
                return m_isRecording;
            }
            private set { m_isRecording = value; }
        }

        [DataMember]
        public string AudioFileRecording
        {
            get
            {
                return m_strAudioFileRecord;
            }
            private set { m_strAudioFileRecord = value; }
        }

        [DataMember]
        public bool MicrophoneConnected
        {
            get
            {
                return m_MicConnected;
            }
            private set { m_MicConnected = value; }
        }
    }
}
