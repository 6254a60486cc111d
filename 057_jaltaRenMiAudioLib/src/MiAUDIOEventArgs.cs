/*
 * Sorts PF_MiAUDIO_MSG values into groups and wraps one event with its phone id. The static
 * predicates test a message for DTMF, audio, shared memory, fatal error, connection state or phone
 * status. IsAudio, IsDTMF and IsSharedMemory apply three of those tests to the wrapped event's
 * m_MSG each time they are read. The shared-memory and connection tests compare ranges, so they
 * depend on the order in which the enum declares its members.
 */
namespace jaltaRen.MiAudioLib
{
    public class MiAUDIOEventArgs : MiAUDIOArgs
    {
		/// <summary>
		/// True for exactly twelve messages: digits 0 through 9, star and pound. Every other value
		/// falls through the switch and returns false.
		/// </summary>
		public static bool IsDTMFMessage(PF_MiAUDIO_MSG msg)
		{
			bool isDTMF = false;

			switch (msg)
			{
				case PF_MiAUDIO_MSG.DTMF_DIGIT_POUND:
				case PF_MiAUDIO_MSG.DTMF_DIGIT_STAR:
				case PF_MiAUDIO_MSG.DTMF_DIGIT_0:
				case PF_MiAUDIO_MSG.DTMF_DIGIT_1:
				case PF_MiAUDIO_MSG.DTMF_DIGIT_2:
				case PF_MiAUDIO_MSG.DTMF_DIGIT_3:
				case PF_MiAUDIO_MSG.DTMF_DIGIT_4:
				case PF_MiAUDIO_MSG.DTMF_DIGIT_5:
				case PF_MiAUDIO_MSG.DTMF_DIGIT_6:
				case PF_MiAUDIO_MSG.DTMF_DIGIT_7:
				case PF_MiAUDIO_MSG.DTMF_DIGIT_8:
				case PF_MiAUDIO_MSG.DTMF_DIGIT_9:
					isDTMF = true;
					break;
			}

			return isDTMF;
		}

        /// <summary>
        /// Lists sixteen messages: start and stop of playback and recording, disconnects and stop
        /// reasons during them, wave-out buffer empty and wave-out error, receive and transmit open
        /// and close, and silence detected.
        /// </summary>
        public static bool IsAudioMessage(PF_MiAUDIO_MSG msg)
        {
            bool isAudioMsg = false;

            switch (msg)
            {
				case PF_MiAUDIO_MSG.START_PLAY:
				case PF_MiAUDIO_MSG.STOP_PLAY:
				case PF_MiAUDIO_MSG.START_RECORD:
				case PF_MiAUDIO_MSG.STOP_RECORD:
				case PF_MiAUDIO_MSG.RTP_TX_DISCONNECTED_WHILE_PLAYING:
				case PF_MiAUDIO_MSG.RTP_RX_DISCONNECTED_WHILE_RECORDING:
				case PF_MiAUDIO_MSG.STOP_RECORD_EXCEED_MAX_FILE_SIZE:
				case PF_MiAUDIO_MSG.STOP_RECORD_BUFFER_OVERFLOW:
				case PF_MiAUDIO_MSG.STOP_PLAY_BUFFER_UNDERFLOW:
				case PF_MiAUDIO_MSG.WAVE_OUT_BUFFER_EMPTY:
				case PF_MiAUDIO_MSG.WAVE_OUT_ERROR:
				case PF_MiAUDIO_MSG.RX_AUDIO_OPEN:
				case PF_MiAUDIO_MSG.RX_AUDIO_CLOSE:
				case PF_MiAUDIO_MSG.TX_AUDIO_OPEN:
				case PF_MiAUDIO_MSG.TX_AUDIO_CLOSE:
				case PF_MiAUDIO_MSG.SILENCE_DETECTED:
                    isAudioMsg = true;
                    break;
            }

            return isAudioMsg;
        }

		public static bool IsSharedMemoryMessage(PF_MiAUDIO_MSG msg)
		{
			bool isSharedMem = false;

            // The range is inclusive at both ends, so any enum member declared between
            // SHARED_MEM_OK and SHARED_MEM_ACK_AUDIO_TX_FAILED also counts as a shared-memory
            // message.
            if (msg >= PF_MiAUDIO_MSG.SHARED_MEM_OK && msg <= PF_MiAUDIO_MSG.SHARED_MEM_ACK_AUDIO_TX_FAILED)
				isSharedMem = true;

			return isSharedMem;
		}

		public static bool IsFatalErrorMessage(PF_MiAUDIO_MSG msg)
		{
			bool isError = false;

			// Only MIAUDIO_EXCEPTION is treated as fatal.
			if (msg == PF_MiAUDIO_MSG.MIAUDIO_EXCEPTION)
				isError = true;

			return isError;
		}

        /// <summary>
        /// Stored as passed; none of the Is properties cache their result.
        /// </summary>
        PF_MiAUDIO_EVENT m_event;

        public PF_MiAUDIO_EVENT Event
        {
            get
            {
                return m_event;
            }
        }

        public bool IsAudio
        {
            get
            {
                return IsAudioMessage(m_event.m_MSG);
            }
        }

        public bool IsDTMF
        {
            get
            {
                return IsDTMFMessage(m_event.m_MSG);
            }
        }

		public bool IsSharedMemory
		{
			get
			{
				return IsSharedMemoryMessage(m_event.m_MSG);
			}
		}        

        public MiAUDIOEventArgs(PF_MiAUDIO_ID id, PF_MiAUDIO_EVENT newEvent)
            : base(id)
        {
            m_event = newEvent;
        }

        /// <summary>
        /// Like the shared-memory test, this depends on the enum's declared order of the four
        /// MiNET channel states, inclusive.
        /// </summary>
        public static bool IsConnectionMessage(PF_MiAUDIO_MSG pF_MiAUDIO_MSG)
        {
            if(pF_MiAUDIO_MSG >= PF_MiAUDIO_MSG.MINET_CHANNEL_NOT_CONNECTED_ANY_PBX && pF_MiAUDIO_MSG <= PF_MiAUDIO_MSG.MINET_CHANNEL_FALLING_BACK_TO_PRIMARY_PBX)
            {
                return true;
            }
            return false;
        }

        public static bool IsPhoneStatusMessage(PF_MiAUDIO_MSG pF_MiAUDIO_MSG)
        {
            // Only MINET_CONFIG_CHANGED is treated as a phone status message.
            if ((pF_MiAUDIO_MSG == PF_MiAUDIO_MSG.MINET_CONFIG_CHANGED))
            {
                return true;
            }
            return false;
        }
    }
}
