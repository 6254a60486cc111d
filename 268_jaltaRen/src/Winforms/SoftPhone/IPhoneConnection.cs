/*
 * A disposable softphone connection. OpenPhone takes network, directory number, registration, QoS,
 * timeout and MAC settings, and ClosePhone closes the phone. Events report changes to phone state,
 * display, hook switch, lamps, audio devices, mic and channels. Methods drive audio devices,
 * playback, recording, buttons, dialing and volume.
 */
using System;
using jaltaRen.Common.WaveLib;

namespace jaltaRen.WinForms.SoftPhone
{
	public interface IPhoneConnection : IDisposable
	{
		event EventHandler<PhoneStateChangedEventArgs> PhoneStateChanged;
		event EventHandler<DisplayChangedEventArgs> DisplayChanged;
		event EventHandler<SwitchChangedEventArgs> HookSwitchStateChanged;
		event EventHandler<LampStateChangedEventArgs> LampStateChanged;
		event EventHandler<AudioDeviceChangedEventArgs> AudioDeviceChanged;
		event EventHandler<AudioFileEventArgs> PlayingAudioFile;
		/// <summary>
		/// Playback and recording each have a start event with file arguments and a plain finished
		/// event.
		/// </summary>
		event EventHandler PlayingAudioFileFinished;
		event EventHandler<AudioFileEventArgs> RecordingAudio;
		event EventHandler RecordingAudioFinished;
		event EventHandler<SwitchChangedEventArgs> MicConnectionStateChanged;
		event EventHandler<RXTXChannelEventArgs> RXTXChannelsStateChanged;

		PhoneState State { get; }

		void OpenPhone(string nicIP, string strDN, string strIPPBX, string strRegCode, string strReplacementCode, bool useQoS, int timeoutSecs, string mac);

		void ClosePhone();

		void ConnectAudioDevices(WaveDeviceInfo inputDevice, WaveDeviceInfo outputDevice);

		void DisconnectAudioDevices();

		void PlayAudio(string strFilename);

		void RecordAudio(string strFilename);

		void DisconnectMic();

		void ReconnectMic();

		void SetOnHookSwitch(bool bOnHook);

		void PressButton(ePhoneButtons button);

		void DialString(string digitsToDial);

		void StopAudio();

		void StopRecord();

		/// <summary>
		/// Setting takes unsigned speaker and mic levels, while getting takes an int and returns an
		/// int.
		/// </summary>
		void SetVolumeLevel(ushort speakerVolume, ushort micVolume);

		int GetVolumeLevel(int speakerVolume);

		void ShowIP5220Phone();

		void HideIP5220Phone();
	}	
}
