using System.Linq;

namespace jaltaRen.WinForms.SoftPhone
{
	/// <summary>
	/// Event codes from the native library; values must match it exactly. SoftphoneEventType
	/// repeats these values and both must change together.
	/// </summary>
	public enum PF_MiAUDIO_MSG
	{
		/// <summary>
		/// Negative values signal errors in the event channel rather than phone events.
		/// </summary>
		ERROR_INVALID_SHAREDMEM_MSG = -2,
		ERROR_ALERT_EVENT_QUEUE_OVERAN = -1,
		NO_MSG = 0,												// this value indicates end of event list

		START_PLAY = 1,											// the caller started a request to play an audio file
		STOP_PLAY = 2,											// the caller stopped a request to play an audio file
		START_RECORD = 3,										// the caller started a request to record an audio file
		STOP_RECORD = 4,										// the caller stopped a request to record an audio file
		MINET_DISPLAY_CHANGED = 5,								// MiNET display info changed. Client can query the display
		MINET_CONFIG_CHANGED = 6,								// MiNET configuration changed. Client can query the configuration
		RINGER_CHANGED = 7,										// MiNET ringer info changed. Client can query the ringer volume level
		HOOKSWITCH_CHANGED = 8,									// MiNET handset hook switch changed from ON-HOOK to OFF-HOOK or vise versa
		RTP_RX_DISCONNECTED = 9,
		RTP_TX_DISCONNECTED = 10,
		RTP_TX_CONNECTED = 11,
		RTP_RX_CONNECTED = 12,
		RTP_RX_EMPTY_THE_BUFFER = 13,
		RTP_TX_REFILL_THE_BUFFER = 14,	// this message is deprecated but there can be some client that is still using this,
		//					use the proper General purpose I/O port instead - HeadsetUsed,
		RTP_TX_DISCONNECTED_WHILE_PLAYING = 15,	// this message is to notify the caller that the caller had done the STOP_PLAY while the tx is disconnected
		RTP_RX_DISCONNECTED_WHILE_RECORDING = 16,	// this message is to notify the caller that the caller had done the STOP_RECORD while the tx is disconnected
		STOP_RECORD_EXCEED_MAX_FILE_SIZE = 17,	// the STOP_RECORD was initiated due to exceeding the maximum file size
		STOP_RECORD_BUFFER_OVERFLOW = 18,	// the STOP_RECORD was initiated due to record buffer overflow
		STOP_PLAY_BUFFER_UNDERFLOW = 19,	// the STOP_PLAY was initiated due to play buffer underflow - client process load is too heavy,
		//					the client process that uses the sound card can not keep up with reading next buffer,
		MINET_SOFTKEYS_CHANGED = 20,	// MiNET soft keys info changed. Client can query the soft key strings
		MINET_LINE_LAMP_CHANGED = 21,
		MINET_HOOKSWITCH_CHANGED = 22,
		ELDERIX_IPSRVR_CLOSING = 23,	// this event happens when Elderix IP Switch Server is closing
		WAVE_OUT_BUFFER_EMPTY = 24,	// this event happens when nothing more can be played from windows wave device
		WAVE_OUT_ERROR = 25,
		UI_5220_VISIBLE = 30,
		UI_5220_HIDDEN = 31, // This event happens when user clicked the close button of Minet UI. 
						     // The UI is for debugging purpose however, this scenario can happen in the future
						     // if an application wants to hide the Minet UI overriding the UI_5220_VISIBLE
						     // event.

		DTMF_DIGIT_0 = 48,	// DTMF key 0 was recognized
		DTMF_DIGIT_1 = 49,	// DTMF key 1 was recognized
		DTMF_DIGIT_2 = 50,	// DTMF key 2 was recognized
		DTMF_DIGIT_3 = 51,	// DTMF key 3 was recognized
		DTMF_DIGIT_4 = 52,	// DTMF key 4 was recognized
		DTMF_DIGIT_5 = 53,	// DTMF key 5 was recognized
		DTMF_DIGIT_6 = 54,	// DTMF key 6 was recognized
		DTMF_DIGIT_7 = 55,	// DTMF key 7 was recognized
		DTMF_DIGIT_8 = 56,	// DTMF key 8 was recognized
		DTMF_DIGIT_9 = 57,	// DTMF key 9 was recognized
		DTMF_DIGIT_STAR = 42,	// DTMF key * was recognized
		DTMF_DIGIT_POUND = 35,	// DTMF key # was recognized
		/// <summary>
		/// Values from 128 report audio channel, PBX channel and mic or speaker connection changes.
		/// </summary>
		RX_CODEC_CHANGE = 128,	// receiver audio codec has changed
		TX_CODEC_CHANGE = 129,	// transmitter audio codec has changed
		RX_AUDIO_OPEN = 130,	// receiver audio connection has been open
		RX_AUDIO_CLOSE = 131,	// receiver audio connection has been closed
		TX_AUDIO_OPEN = 132,	// transmitter audio connection has been open
		TX_AUDIO_CLOSE = 133,	// transmitter audio connection has been closed
		MINET_CHANNEL_NOT_CONNECTED_ANY_PBX = 134,	// PBX channel status is not connected any PBX
		MINET_CHANNEL_CONNECTED_TO_PBX = 135,	// PBX channel status is connected to PBX and working
		MINET_CHANNEL_FAILING_OVER_TO_SECONDARY_PBX = 136,	// PBX channel status is failing over to the secondary PBX
		MINET_CHANNEL_FALLING_BACK_TO_PRIMARY_PBX = 137,	// PBX channel status is falling back to the primary PBX
		CONNECTED_MIC = 138,	// Prime Line microphone is connected
		DISCONNECTED_MIC = 139,	// Prime Line microphone is disconnected
		CONNECTED_SPEAKER = 140,	// Prime Line speaker is connected
		DISCONNECTED_SPEAKER = 141,	// Prime Line speaker is disconnected



		// Shared Memory Error message - should never happen if the shared memory works ok.
		SHARED_MEM_OK = 150,
		SHARED_MEM_FAILED = 151,
		SHARED_MEM_MINET_RX_FAILED = 152,
		SHARED_MEM_WRITE_MINET_RX_FAILED = 153,
		SHARED_MEM_ACK_MINET_RX_FAILED = 154,
		SHARED_MEM_MINET_TX_FAILED = 155,
		SHARED_MEM_WRITE_MINET_TX_FAILED = 156,
		SHARED_MEM_ACK_MINET_TX_FAILED = 157,
		SHARED_MEM_DTMF_TX_FAILED = 158,
		SHARED_MEM_WRITE_DTMF_TX_FAILED = 159,
		SHARED_MEM_ACK_DTMF_TX_FAILED = 160,
		SHARED_MEM_DTMF_RX_FAILED = 161,
		SHARED_MEM_WRITE_DTMF_RX_FAILED = 162,
		SHARED_MEM_ACK_DTMF_RX_FAILED = 163,
		SHARED_MEM_EVENT_FAILED = 164,
		SHARED_MEM_WRITE_EVENT_FAILED = 165,
		SHARED_MEM_ACK_EVENT_FAILED = 166,
		SHARED_MEM_EVENT_TX_FAILED = 167,
		SHARED_MEM_WRITE_EVENT_TX_FAILED = 168,
		SHARED_MEM_ACK_EVENT_TX_FAILED = 169,

		// client app exception Error
		MIAUDIO_EXCEPTION = 170,

		// new graceful method for processing unknown commmands
		MIAUDIO_CMD_SUCCESS = 171,
		MIAUDIO_CMD_FAIL = 172,
		MIAUDIO_SERVICE_STARTED = 173,
		MIAUDIO_SERVICE_STOPPED = 174,
		DevicePreAnnouncementStarted = 175,
		DevicePreAnnouncementFinished = 176,
	}
}
