// The phone connection's state snapshot, event arguments and exception, written from the
// connectors that raise them (SharedMemoryConnector, SoftPhoneConnector) and the handlers that
// read them.
using System;

namespace jaltaRen.WinForms.SoftPhone
{
	/// <summary>
	/// The lamps of the phone in the connector's order: line appearances 1 to 14 (prime line,
	/// key lines 1 to 13), then the microphone and the ringer.
	/// </summary>
	public class LampStateCollection
	{
		private const int MicrophoneIndex = 14;
		private const int RingerIndex = 15;

		private readonly eLampState[] m_lampStates;

		public LampStateCollection(eLampState[] lampStates)
		{
			m_lampStates = lampStates;
		}

		/// <summary>
		/// A button without a lamp, or one the array does not reach, reads Unknown.
		/// </summary>
		public eLampState this[ePhoneButtons button]
		{
			get
			{
				int index;
				if (button >= ePhoneButtons.LineAppereance1 && button <= ePhoneButtons.LineAppereance14)
					index = (int)button - (int)ePhoneButtons.LineAppereance1;
				else if (button == ePhoneButtons.Microphone)
					index = MicrophoneIndex;
				else if (button == ePhoneButtons.Ringer)
					index = RingerIndex;
				else
					return eLampState.Unknown;

				return (m_lampStates != null && index < m_lampStates.Length) ? m_lampStates[index] : eLampState.Unknown;
			}
		}
	}

	/// <summary>
	/// What the phone shows at one moment, as IPhoneConnection.State reports it.
	/// </summary>
	public class PhoneState
	{
		public PhoneState(bool onHook, ePhoneState state, string[] display, eLampState[] lampStates,
			string speakerID, string microphoneID, bool rxOpen, bool txOpen, bool isPlayingAudio, bool isRecording,
			bool microphoneConnected, string audioFilePlaying, string audioFileRecording)
		{
			OnHook = onHook;
			State = state;
			Display = display;
			LampState = new LampStateCollection(lampStates);
			SpeakerID = speakerID;
			MicrophoneID = microphoneID;
			RXOpen = rxOpen;
			TXOpen = txOpen;
			IsPlayingAudio = isPlayingAudio;
			IsRecording = isRecording;
			MicrophoneConnected = microphoneConnected;
			AudioFilePlaying = audioFilePlaying;
			AudioFileRecording = audioFileRecording;
		}

		public bool OnHook { get; private set; }
		public ePhoneState State { get; private set; }
		public string[] Display { get; private set; }
		public LampStateCollection LampState { get; private set; }
		public string SpeakerID { get; private set; }
		public string MicrophoneID { get; private set; }
		public bool RXOpen { get; private set; }
		public bool TXOpen { get; private set; }
		public bool IsPlayingAudio { get; private set; }
		public bool IsRecording { get; private set; }
		public bool MicrophoneConnected { get; private set; }
		public string AudioFilePlaying { get; private set; }
		public string AudioFileRecording { get; private set; }
	}

	public class PhoneStateChangedEventArgs : EventArgs
	{
		public PhoneStateChangedEventArgs(ePhoneState state)
		{
			State = state;
		}

		public ePhoneState State { get; private set; }
	}

	/// <summary>
	/// A switch (hook switch, microphone connection) went on or off.
	/// </summary>
	public class SwitchChangedEventArgs : EventArgs
	{
		public SwitchChangedEventArgs(bool switchOn)
		{
			SwitchOn = switchOn;
		}

		public bool SwitchOn { get; private set; }
	}

	public class RXTXChannelEventArgs : EventArgs
	{
		public RXTXChannelEventArgs(RXTXChannelState channelState)
		{
			ChannelState = channelState;
		}

		public RXTXChannelState ChannelState { get; private set; }
	}

	/// <summary>
	/// The lines of the phone's display.
	/// </summary>
	public class DisplayChangedEventArgs : EventArgs
	{
		public DisplayChangedEventArgs(string[] display)
		{
			Display = display;
		}

		public string[] Display { get; private set; }
	}

	public class AudioFileEventArgs : EventArgs
	{
		public AudioFileEventArgs(string audioFile)
		{
			AudioFile = audioFile;
		}

		public string AudioFile { get; private set; }
	}

	public class LampStateChangedEventArgs : EventArgs
	{
		public LampStateChangedEventArgs(eLampState lampState, ePhoneButtons button)
		{
			LampState = lampState;
			Button = button;
		}

		public eLampState LampState { get; private set; }
		public ePhoneButtons Button { get; private set; }
	}

	/// <summary>
	/// The names of the audio devices in use; both are null once the devices are disconnected.
	/// </summary>
	public class AudioDeviceChangedEventArgs : EventArgs
	{
		public AudioDeviceChangedEventArgs(string speakerID, string microphoneID)
		{
			SpeakerID = speakerID;
			MicrophoneID = microphoneID;
		}

		public string SpeakerID { get; private set; }
		public string MicrophoneID { get; private set; }
	}

	public class MiAudioServiceStatusChangedEventArgs : EventArgs
	{
		public MiAudioServiceStatusChangedEventArgs(bool miAudioServiceRunning)
		{
			MiAudioServiceRunning = miAudioServiceRunning;
		}

		public bool MiAudioServiceRunning { get; private set; }
	}

	/// <summary>
	/// The extension and the primary and secondary switch addresses the phone registered with.
	/// </summary>
	public class PhoneResiliencyInfodEventArgs : EventArgs
	{
		public PhoneResiliencyInfodEventArgs(string extension, string switchAddress, string switchAddress2)
		{
			this.extension = extension;
			this.switchAddress = switchAddress;
			this.switchAddress2 = switchAddress2;
		}

		public string extension { get; private set; }
		public string switchAddress { get; private set; }
		public string switchAddress2 { get; private set; }
	}

	public class SoftphoneEventArgs : EventArgs
	{
		public SoftphoneEventArgs(SoftphoneEventType eventType)
		{
			EventType = eventType;
		}

		public SoftphoneEventType EventType { get; private set; }
	}

	/// <summary>
	/// A phone command that failed; the connector throws it and the views catch it.
	/// </summary>
	[Serializable]
	public class SoftPhoneException : Exception
	{
		public SoftPhoneException(string message)
			: base(message)
		{
		}
	}
}
