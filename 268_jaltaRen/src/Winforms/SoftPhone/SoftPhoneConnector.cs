/*
 * Wraps a phone emulation connection and gives a WinForms softphone a simpler surface: button
 * presses, digit dialing, audio device routing, volume, local tone playback and event relaying.
 * The constructor builds an IPhoneConnection according to a registry transport setting and
 * subscribes to its events. Connection state changes only when PhoneStateChanged reports it, so
 * Connect returns before the connector counts as connected. Most public operations check that flag
 * first, then log or throw. Two lazily created WaveOut devices play call-progress tones and DTMF
 * feedback on the chosen output device. Nested helpers control the emulation Windows service and
 * persist a primary-to-secondary switch address cache in isolated storage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Common.WaveLib;

namespace jaltaRen.WinForms.SoftPhone
{
	public class SoftPhoneConnector
	{
		/// <summary>
		/// Default value only; the constructor overwrites it from the registry through
		/// InitMiAudioTransportMode before choosing a connection type.
		/// </summary>
		private PF_MIAUDIO_TRANSPORT_MODE m_MiAudioTransportMode = PF_MIAUDIO_TRANSPORT_MODE.SHAREDMEMORY;

		// EVENTS
		public event EventHandler<SoftphoneEventArgs> SoftPhoneEvent;
		/// <summary>
		/// Raised after m_bIsConnected has been updated, so subscribers that read IsConnected see
		/// the new state.
		/// </summary>
		public event EventHandler<PhoneStateChangedEventArgs> ServiceStateChanged;

		// CONSTANTS
		private const string STR_INVALID_OPERATION = "SoftPhone connector is not open. ";
		private const string STR_NULL_REFERENCE = "Softphone connector failed to create m_phoneConnection object";

		// PRIVATE FIELDS
		private bool m_bIsConnected;
		/// <summary>
		/// Mirrors the mic state reported by the connection; ToggleMute reads it to choose between
		/// DisconnectMic and ReconnectMic.
		/// </summary>
		private bool m_bMicConnected;

		// This records the name of the file of the sound file currently playin on the Speakers.
		// If no audio is playing is empty
		private string m_strAudioFilePlay;
		/// <summary>
		/// Holds the line name passed to PlayAudioFile; it is cleared when playback finishes, or
		/// when PlayAudioFile is called while disconnected.
		/// </summary>
		private string m_playingOnLine;

		// The text that is currently displayed on the phone.
		private readonly string[] m_displayLines;

		// This collection stores the state of each line on the phone.
		private readonly List<eLampState> m_lineStates;

		/// <summary>
		/// Plays looping call-progress tones and the one-shot auto-answer signal; it is created on
		/// first use and disposed on disconnect or when the output device changes.
		/// </summary>
		private jaltaRen.Common.WaveLib.WaveOut m_waveOutDevice;
		/// <summary>
		/// Separate device for DTMF digits and the camp-on sound, so key feedback does not share a
		/// device with the call-progress tone.
		/// </summary>
		private jaltaRen.Common.WaveLib.WaveOut m_dtmfOutDevice;

		/// <summary>
		/// Tone that playStateTone plays; callers change it through CurrentStateTone so that a
		/// change also restarts playback.
		/// </summary>
		private CallStateTone m_stateTone;

		/// <summary>
		/// Stays -1 until ConnectAudioDevices records the selected output device; both WaveOut
		/// devices are opened with whatever value it holds at creation time.
		/// </summary>
		private int outputDeviceID = -1;

		/// <summary>
		/// Stored by SetLineIndexes and reset to null by Disconnect.
		/// </summary>
		private KeyValuePair<string, int>[] m_lineIndexes;

		/// <summary>
		/// Loads its contents from isolated storage as the connector is constructed.
		/// </summary>
		private readonly ResilientCache m_cacheData;

		/// <summary>
		/// These three values are filled by the resiliency info event and later written to the
		/// cache by the parameterless SetResilientInfo.
		/// </summary>
		private string m_switchIpAddrr;
		private string m_switchIpAddrr2;
		private string m_extension;

		// The object wrapping around the MiAudio.DLL, this is what actually
		// does all the talking with the emulation layer
		public IPhoneConnection m_phoneConnection;

		/// <summary>
		/// All members share one static ServiceController, and each call sets ServiceName before
		/// reading its status.
		/// </summary>
		public static class MiAudioServiceManager
        {
			private const string serviceName = "MiAudioService";
			private const string processName = "jaltaRen.Services.MiAudioEmulationService";
			private readonly static ServiceController sc = new ServiceController();
			/// <summary>
			/// Each WaitForStatus call waits at most 5 seconds; delay adds a further 5000 ms pause
			/// after a successful start.
			/// </summary>
			private readonly static TimeSpan elapsedTime = new TimeSpan(0, 0, 5);
			private const int delay = 5000;

			public static bool isMiAudioServiceRunning
            {
                // Refresh is needed because ServiceController caches Status; without it a stale
                // state would be returned.
                get
                {
					if (sc != null)
                    {
						sc.ServiceName = serviceName;
						sc.Refresh();
						return sc.Status == ServiceControllerStatus.Running;
                    }
                    else
                    {
						Logger.Log(Level.Error, "isMiAudioServiceRunning - sc is null");
						return false;
                    }
                }
            }

			/// <summary>
			/// The start sequence stops a service that is not already stopped, starts it, waits up
			/// to 5 seconds for Running, then sleeps 5 more seconds. Including a stop, the caller
			/// can be blocked well over 10 seconds.
			/// </summary>
			public static void StartMiAudioService()
			{
				sc.ServiceName = serviceName;

				if (sc != null)
				{
					Logger.Log(Level.Info, "The {0} service status is currently set to {1}", serviceName, sc.Status);

					// Any state other than Stopped, including StartPending or Paused, triggers a
					// full stop first so Start begins from a known state.
					if (sc.Status != ServiceControllerStatus.Stopped)
                    {
						StopMiAudioService();
					}
					try
					{
						Logger.Log(Level.Info, "Starting the {0} service....", serviceName);
						sc.Start();
						try
						{
							// A timeout is swallowed on purpose; the status check below decides
							// whether the start is reported as failed.
							sc.WaitForStatus(ServiceControllerStatus.Running, elapsedTime);
						}
						catch (System.ServiceProcess.TimeoutException)
						{
						}
						if (sc.Status == ServiceControllerStatus.Running)
                        {
							// Runs on the calling thread, so a UI thread caller freezes for the
							// full delay.
							Thread.Sleep(delay);
						}
						else
						{
							Logger.Log(Level.Error, "Could not start the MiAudioEmulation service.");
						}
					}
					catch (InvalidOperationException ioe)
					{
						Logger.Log(Level.Error, "{0} {1}", ioe.Message, ioe.StackTrace);
					}
				}
				else
				{
					Logger.Log(Level.Error, "StartMiAudioService - sc is null");
				}
			}

			/// <summary>
			/// Asks the service to stop, waits up to 5 seconds, and if it is still not Stopped,
			/// kills every process with the service's process name.
			/// </summary>
			public static void StopMiAudioService()
			{
				sc.ServiceName = serviceName;

				if (sc != null)
				{
					Logger.Log(Level.Info, "The {0} service status is currently set to {1}", serviceName, sc.Status);

					try
                    {
						Logger.Log(Level.Info, "Stopping the {0} service....", serviceName);
						sc.Stop();
						try
						{
							sc.WaitForStatus(ServiceControllerStatus.Stopped, elapsedTime);
						}
						catch (System.ServiceProcess.TimeoutException)
						{
						}
						// Reached after a timeout as well as after a prompt stop; Status still
						// holds the value WaitForStatus left when it returned or timed out.
						if (sc.Status != ServiceControllerStatus.Stopped)
                        {
							Logger.Log(Level.Error, "Could not stop the MiAudioEmulation service, attempting to kill the process.");
                            try
                            {
								// Any number of matching processes may be returned; each one is
								// killed and given up to 3000 ms to exit.
								var processes = System.Diagnostics.Process.GetProcessesByName(processName);

								foreach (var process in processes)
                                {
									process.Kill();
									process.WaitForExit(3000);
									if (process.HasExited)
                                    {
										Logger.Log(Level.Info, "Successfully killed process: {0}", processName);
									}
                                    else
                                    {
										Logger.Log(Level.Error, "Failed to kill process: {0}", processName);
                                    }
                                }
                            }
                            catch (Exception e)
                            {
								Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                            }
						}
                    }
                    catch (InvalidOperationException ioe)
                    {
						Logger.Log(Level.Error, "{0} {1}", ioe.Message, ioe.StackTrace);
					}
				}
                else
                {
					Logger.Log(Level.Error, "StopMiAudioService - sc is null");
				}
			}
		}

		// CONSTRUCTOR
		public SoftPhoneConnector()
		{
			m_bMicConnected = false;

			m_bIsConnected = false;

			m_strAudioFilePlay = string.Empty;
			m_playingOnLine = string.Empty;

			// Two entries, one per display row; SendDigit inspects row 1 for the backspace prompt.
			m_displayLines = new string[2];
			m_displayLines[0] = string.Empty;
			m_displayLines[1] = string.Empty;

			// Fourteen lamp states, indexed 0 to 13 to match the line button values used by
			// PressLineButton and findLineInState.
			m_lineStates = new List<eLampState>(14);
			for (int i = 0; i < 14; ++i)
			{
				m_lineStates.Add(eLampState.Idle);
			}

			m_waveOutDevice = null;
			m_dtmfOutDevice = null;

			m_stateTone = CallStateTone.eNone;

			m_lineIndexes = null;

			m_cacheData = new ResilientCache();
			m_switchIpAddrr = string.Empty;
			m_switchIpAddrr2 = string.Empty;
			m_extension = string.Empty;

			// Must run before the switch below, which reads the mode it sets.
			InitMiAudioTransportMode();

			// Only SHAREDMEMORY creates a connection; WCF and LOCAL leave m_phoneConnection null,
			// so the check below throws for those modes.
			switch (this.m_MiAudioTransportMode){
				case PF_MIAUDIO_TRANSPORT_MODE.SHAREDMEMORY:
					if (m_phoneConnection != null)
					{
						m_phoneConnection = null;
					}
					m_phoneConnection = new SharedMemoryConnector();
					break;
				case PF_MIAUDIO_TRANSPORT_MODE.WCF:
					// no transport required
					break;
				case PF_MIAUDIO_TRANSPORT_MODE.LOCAL:
					// no transport required
					break;
			}

			if (m_phoneConnection == null)
			{
				throw new InvalidOperationException(STR_NULL_REFERENCE);
			}

			// Connect our event handlers to the PhoneConnection
			m_phoneConnection.PhoneStateChanged -= new EventHandler<PhoneStateChangedEventArgs>(SoftPhoneConnector_PhoneStateChanged);
			// Removing before adding keeps a handler from being attached twice; the removal only
			// matches a delegate bound to this same instance.
			m_phoneConnection.PhoneStateChanged += new EventHandler<PhoneStateChangedEventArgs>(SoftPhoneConnector_PhoneStateChanged);

			m_phoneConnection.PlayingAudioFile -= new EventHandler<AudioFileEventArgs>(SoftPhoneConnector_PlayingAudioFile);
			m_phoneConnection.PlayingAudioFile += new EventHandler<AudioFileEventArgs>(SoftPhoneConnector_PlayingAudioFile);

			m_phoneConnection.PlayingAudioFileFinished -= new EventHandler(SoftPhoneConnector_PlayingAudioFileFinished);
			m_phoneConnection.PlayingAudioFileFinished += new EventHandler(SoftPhoneConnector_PlayingAudioFileFinished);

			m_phoneConnection.MicConnectionStateChanged -= new EventHandler<SwitchChangedEventArgs>(SoftPhoneConnector_MicConnectionStateChanged);
			m_phoneConnection.MicConnectionStateChanged += new EventHandler<SwitchChangedEventArgs>(SoftPhoneConnector_MicConnectionStateChanged);

			m_phoneConnection.RXTXChannelsStateChanged -= new EventHandler<RXTXChannelEventArgs>(SoftPhoneConnector_RXTXChannelsStateChanged);
			m_phoneConnection.RXTXChannelsStateChanged += new EventHandler<RXTXChannelEventArgs>(SoftPhoneConnector_RXTXChannelsStateChanged);

			m_phoneConnection.DisplayChanged -= new EventHandler<DisplayChangedEventArgs>(SoftPhoneConnector_DisplayChanged);
			m_phoneConnection.DisplayChanged += new EventHandler<DisplayChangedEventArgs>(SoftPhoneConnector_DisplayChanged);

			// These events are static on SharedMemoryConnector, so each connector instance stays
			// subscribed, and referenced, until its handlers are removed.
			SharedMemoryConnector.PhoneResiliencyInfoReceived -= new EventHandler<PhoneResiliencyInfodEventArgs>(SoftPhoneConnector_PhoneResiliencyInfoReceived);
			SharedMemoryConnector.PhoneResiliencyInfoReceived += new EventHandler<PhoneResiliencyInfodEventArgs>(SoftPhoneConnector_PhoneResiliencyInfoReceived);

			SharedMemoryConnector.MiAudioServiceStatusChanged -= new EventHandler<MiAudioServiceStatusChangedEventArgs>(SoftPhoneConnector_MiAudioServiceStatusChanged);
			SharedMemoryConnector.MiAudioServiceStatusChanged += new EventHandler<MiAudioServiceStatusChangedEventArgs>(SoftPhoneConnector_MiAudioServiceStatusChanged);
		
			SharedMemoryConnector.MiAudioExceptionReceived -= new EventHandler(SoftphoneConnector_MiAudioExceptionReceived);
			SharedMemoryConnector.MiAudioExceptionReceived += new EventHandler(SoftphoneConnector_MiAudioExceptionReceived);
		}

		/// <summary>
		/// Only the latest values are kept; they reach the cache only when SetResilientInfo() is
		/// called.
		/// </summary>
		private void SoftPhoneConnector_PhoneResiliencyInfoReceived(object sender, PhoneResiliencyInfodEventArgs e)
		{
			m_extension = e.extension;
			m_switchIpAddrr = e.switchAddress;
			m_switchIpAddrr2 = e.switchAddress2;
		}

		// Open up the softphone connection
		public void Connect(string nicIP, string switchIP, string dn, string regCode, string replacementCode, bool useQos, int timeoutSecs, string mac)
		{
			// Throws only when already connected; a successful OpenPhone does not set the flag
			// itself, since that waits for the Connected state event.
			if (!m_bIsConnected)
			{
				if (m_phoneConnection != null)
				{
					// OpenPhone takes the directory number before the switch address, which is the
					// reverse of Connect's parameter order.
					m_phoneConnection.OpenPhone(nicIP, dn, switchIP, regCode, replacementCode, useQos, timeoutSecs, mac);
				}
			}
			else
			{
				throw new InvalidOperationException(STR_INVALID_OPERATION + "Method invoked - Connect");
			}
		}

		// Close down the softphone connection
		public void Disconnect()
		{
			// ClosePhone errors are logged rather than thrown, and the finally block always resets
			// local state and releases both audio devices.
			try
			{
				if (m_phoneConnection != null)
				{
					m_phoneConnection.ClosePhone();
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
			}
			finally
			{
				m_bIsConnected = false;

				m_lineIndexes = null;

				if (m_waveOutDevice != null)
				{
					m_waveOutDevice.Stop();
					m_waveOutDevice.Dispose();
					m_waveOutDevice = null;

					// The tone is reset only when a tone device existed, so a later connection
					// does not resume an old tone.
					m_stateTone = CallStateTone.eNone;
				}

				if (m_dtmfOutDevice != null)
				{
					m_dtmfOutDevice.Dispose();
					m_dtmfOutDevice = null;
				}
			}
		}

		// Returns an enumerator for accessing all input devices
		public IEnumerable<WaveDeviceInfo> InputWaveDevices
		{
			// The iterator runs lazily, so each enumeration queries the driver again, and one
			// WAVEINCAPS buffer is refilled for each index.
			get
			{
				int numDevices = PFWaveFunctions.waveInGetNumDevs();

				WAVEINCAPS wic = new WAVEINCAPS();

				for (int i = 0; i < numDevices; ++i)
				{
					PFWaveFunctions.waveInGetDevCaps(i, ref wic, Marshal.SizeOf(typeof(WAVEINCAPS)));

					// We don't want to include IP Phones. They are special.
					if (wic.szPname.IndexOf("Elderix IP Phone") >= 0)
						continue;

					yield return new WaveDeviceInfo(i, wic.szPname);
				}
			}
		}

		// Retrieves the input wave device with the given device name. If no device with that name exists
		// then returns WaveDeviceInfo.Empty
		public static WaveDeviceInfo GetInputWaveDevice(string strDeviceName)
		{
			// Returns the first non-phone device whose name matches exactly, or
			// WaveDeviceInfo.Empty when none does.
			WaveDeviceInfo inputWaveInfo = WaveDeviceInfo.Empty;

			int numDevices = PFWaveFunctions.waveInGetNumDevs();

			WAVEINCAPS wic = new WAVEINCAPS();

			for (int i = 0; i < numDevices; ++i)
			{
				PFWaveFunctions.waveInGetDevCaps(i, ref wic, Marshal.SizeOf(typeof(WAVEINCAPS)));

				// We don't want to include IP Phones. They are special.
				if (wic.szPname.IndexOf("Elderix IP Phone") >= 0)
					continue;

				if (wic.szPname == strDeviceName)
				{
					inputWaveInfo = new WaveDeviceInfo(i, wic.szPname);

					break;
				}
			}

			return inputWaveInfo;
		}


		// Retrieves the output wave device with the given device name. If no device with that name exists
		// then returns WaveDeviceInfo.Empty
		public static WaveDeviceInfo GetOutputWaveDevice(string strDeviceName)
		{
			// Unlike the input lookup, the loop does not break on a match, so when several devices
			// share a name the highest index is returned.
			WaveDeviceInfo outputWaveInfo = WaveDeviceInfo.Empty;

			int numDevices = PFWaveFunctions.waveOutGetNumDevs();

			WAVEOUTCAPS woc = new WAVEOUTCAPS();

			for (int i = 0; i < numDevices; ++i)
			{
				PFWaveFunctions.waveOutGetDevCaps(i, ref woc, Marshal.SizeOf(typeof(WAVEOUTCAPS)));

				// We don't want to include IP Phones. They are special.
				if (woc.szPname.IndexOf("Elderix IP Phone") >= 0)
					continue;

				if (woc.szPname == strDeviceName)
				{
					outputWaveInfo = new WaveDeviceInfo(i, woc.szPname);
				}
			}

			return outputWaveInfo;
		}

		// Associate our input and output devices with the wave input and output streams for the phone
		public void ConnectAudioDevices(WaveDeviceInfo inputDevice, WaveDeviceInfo outputDevice)
		{
			Logger.Log(Level.Info, "THE FOLLOWING AUDIO DEVICES WERE SELECTED:");
			Logger.Log(Level.Info, "Input Device ID: {0}. Input Device Name: {1}", inputDevice.DeviceID, inputDevice.DeviceName);
			Logger.Log(Level.Info, "Output Device ID: {0}. Output Device Name: {1}", outputDevice.DeviceID, outputDevice.DeviceName);

			if (m_bIsConnected)
			{
				if (m_phoneConnection != null)
				{
					m_phoneConnection.ConnectAudioDevices(inputDevice, outputDevice);
				}

				// Devices are rebuilt only when the output ID changes; with the same ID the
				// existing device keeps playing.
				if (m_waveOutDevice != null && outputDeviceID != outputDevice.DeviceID)
				{
					m_waveOutDevice.Stop();
					m_waveOutDevice.Dispose();
					m_waveOutDevice = null;
				}

				if (m_dtmfOutDevice != null && outputDeviceID != outputDevice.DeviceID)
				{
					m_dtmfOutDevice.Dispose();
					m_dtmfOutDevice = null;
				}

				// The new ID is recorded before playStateTone so any device it recreates opens on
				// the new output, and the current tone resumes there.
				outputDeviceID = outputDevice.DeviceID;
				playStateTone();
			}
			else
			{
				throw new InvalidOperationException(STR_INVALID_OPERATION + "Method invoked - ConnectAudioDevices");
			}
		}

		// Disconnect the input and output devices from the phone
		public void DisconnectAudioDevices()
		{
			if (m_bIsConnected)
			{
				if (m_phoneConnection != null)
				{
					m_phoneConnection.DisconnectAudioDevices();
				}

				// Reset locally because no mic event is guaranteed to follow a device disconnect;
				// IsMuted then reads true.
				m_bMicConnected = false;

				if (m_waveOutDevice != null)
				{
					m_waveOutDevice.Stop();
					m_waveOutDevice.Dispose();
					m_waveOutDevice = null;

					m_stateTone = CallStateTone.eNone;
				}

				if (m_dtmfOutDevice != null)
				{
					m_dtmfOutDevice.Dispose();
					m_dtmfOutDevice = null;
				}
			}
			else
			{
				Logger.Log(Level.Error, STR_INVALID_OPERATION + "Method invoked - DisconnectAudioDevices");
			}
		}

		// Press the Redial button
		public void PressRedial()
		{
			if (m_bIsConnected)
			{
				if (m_phoneConnection != null)
				{
					m_phoneConnection.PressButton(ePhoneButtons.Redial);
				}
			}
			else
			{
				Logger.Log(Level.Error, STR_INVALID_OPERATION + "Method invoked - PressRedial");
			}
		}

		// Press one of the soft keys (0-2 [left to right])
		public void PressSoftKey(int softKeyIndex)
		{
			if (m_bIsConnected)
			{
				// An index outside 0 to 2 throws only while connected; when disconnected the call
				// is just logged.
				switch (softKeyIndex)
				{
					case 0:
						if (m_phoneConnection != null)
						{
							m_phoneConnection.PressButton(ePhoneButtons.SoftButton1);
						}
						break;
					case 1:
						if (m_phoneConnection != null)
						{
							m_phoneConnection.PressButton(ePhoneButtons.SoftButton2);
						}
						break;
					case 2:
						if (m_phoneConnection != null)
						{
							m_phoneConnection.PressButton(ePhoneButtons.SoftButton3);
						}
						break;

					default:
						throw new ArgumentException("softKeyIndex must be between 0 and 2", "softKeyIndex");
				}
			}
			else
			{
				Logger.Log(Level.Error, STR_INVALID_OPERATION + "Method invoked - PressSoftKey");
			}
		}

		// Press Hold
		public void PressHold()
		{
			if (m_bIsConnected)
			{
				if (m_phoneConnection != null)
				{
					m_phoneConnection.PressButton(ePhoneButtons.Hold);
				}
			}
			else
			{
				Logger.Log(Level.Error, STR_INVALID_OPERATION + "Method invoked - PressHold");
			}
		}

		// Press the cancel button
		public void PressCancel()
		{
			if (m_bIsConnected)
			{
				if (m_phoneConnection != null)
				{
					m_phoneConnection.PressButton(ePhoneButtons.Cancel);
				}
			}
			else
			{
				Logger.Log(Level.Error, STR_INVALID_OPERATION + "Method invoked - PressCancel");
			}
		}

		// Press the Cancel button to perform the default phone call hang up action
		public void PerformHangup()
		{
			if (m_bIsConnected)
			{
				if (m_phoneConnection != null)
				{
					// Hang up is sent as the same Cancel press that PressCancel sends.
					m_phoneConnection.PressButton(ePhoneButtons.Cancel);
				}
			}
			else
			{
				Logger.Log(Level.Error, STR_INVALID_OPERATION + "Method invoked - PerformHangup");
			}
		}

		// Press the TransConf button
		public void PressTransConf()
		{
			if (m_bIsConnected)
			{
				if (m_phoneConnection != null)
				{
					m_phoneConnection.PressButton(ePhoneButtons.TransConf);
				}
			}
			else
			{
				Logger.Log(Level.Error, STR_INVALID_OPERATION + "Method invoked - PressTransConf");
			}
		}

		// Press the SUPER key
		public void PressSuperKey()
		{
			if (m_bIsConnected)
			{
				if (m_phoneConnection != null)
				{
					m_phoneConnection.PressButton(ePhoneButtons.SuperKey);
				}
			}
			else
			{
				Logger.Log(Level.Error, STR_INVALID_OPERATION + "Method invoked - PressSupeKey");
			}
		}

		// Press the Message button
		public void PressMessage()
		{
			if (m_bIsConnected)
			{
				if (m_phoneConnection != null)
				{
					m_phoneConnection.PressButton(ePhoneButtons.Message);
				}
			}
			else
			{
				Logger.Log(Level.Error, STR_INVALID_OPERATION + "Method invoked - PressMessage");
			}
		}

		public void PressLineButton(int lineIndex)
		{
			if (m_bIsConnected)
			{
				if (m_phoneConnection != null)
				{
					// The index is cast straight to ePhoneButtons, so line n must be enum value n;
					// for example, 3 presses the fourth line button.
					if (lineIndex >= 0 && lineIndex <= 13)
						m_phoneConnection.PressButton((ePhoneButtons)lineIndex);
					else
						throw new ArgumentException("lineIndex must be between 0 and 13");
				}
			}
			else
			{
				Logger.Log(Level.Error, STR_INVALID_OPERATION + "Method invoked - PressLineButton");
			}
		}

		// Send a digit to the Elderix phone
		public void SendDigit(string strDigit, bool playDTMF)
		{
			if (m_bIsConnected)
			{
				if (m_phoneConnection != null)
				{
					// Check the display. If it starts with "<--" then send soft key action
					// for backspace. Otherwise just ignore it.
					if (strDigit == "\b")
					{
						if (m_displayLines[1].StartsWith("<--"))
						{
							this.PressSoftKey(0);
						}
					}
					else
					{
						Logger.Log(Level.Debug, "User dialing digit [{0}]", strDigit);

						Stream willPlay;

						// The tone stream is chosen before dialing, so an invalid digit throws
						// before anything is sent to the phone.
						switch (strDigit)
						{
							case "0":
								willPlay = MyResources.DTMFZero;
								break;

							case "1":
								willPlay = MyResources.DTMFOne;
								break;

							case "2":
								willPlay = MyResources.DTMFTwo;
								break;

							case "3":
								willPlay = MyResources.DTMFThree;
								break;

							case "4":
								willPlay = MyResources.DTMFFour;
								break;

							case "5":
								willPlay = MyResources.DTMFFive;
								break;

							case "6":
								willPlay = MyResources.DTMFSix;
								break;

							case "7":
								willPlay = MyResources.DTMFSeven;
								break;

							case "8":
								willPlay = MyResources.DTMFEight;
								break;

							case "9":
								willPlay = MyResources.DTMFNine;
								break;

							case "*":
								willPlay = MyResources.DTMFStar;
								break;

							case "#":
								willPlay = MyResources.DTMFHash;
								break;

							default:
								throw new ArgumentException("strDigit must be between 0-9 or '*' or '#'", "strDigit");
						}

						// The first digit ends dial tone; going through the setter makes
						// playStateTone stop the looping tone device.
						if (m_stateTone == CallStateTone.eDialTone)
						{
							CurrentStateTone = CallStateTone.eNone;
						}

						// dial the string
						m_phoneConnection.DialString(strDigit);

						if (playDTMF)
						{
							try
							{
								if (m_dtmfOutDevice == null)
								{
									// Created on the output device selected when first needed; a
									// later device change disposes it so it is rebuilt on the new
									// device.
									m_dtmfOutDevice = new WaveOut(outputDeviceID, 2, 4096, true);
								}

								// Stopping first cuts off the previous digit's tone, so quick key
								// presses do not queue up.
								m_dtmfOutDevice.Stop();

								// Playback failures are swallowed so that missing audio never
								// blocks dialing, which has already happened by this point.
								m_dtmfOutDevice.Play(willPlay, false);
							}
							catch (Exception)
							{

							}
						}
						else
						{
							// The resource stream is disposed directly when it will not be played.
							willPlay.Dispose();
						}
					}
				}
			}
			else
			{
				Logger.Log(Level.Error, STR_INVALID_OPERATION + "Method invoked - SendDigit");
			}
		}

		// Look for a call to retreive and retreive it.
		public void PerformRetreive()
		{
			if (m_bIsConnected)
			{
				// findLineInState also refreshes m_lineStates; the lowest-numbered holding line is
				// chosen when several are on hold.
				int lineIndex = findLineInState(eLampState.Holding);

				if (lineIndex >= 0)
				{
					PressLineButton(lineIndex);
				}
			}
			else
			{
				Logger.Log(Level.Error, STR_INVALID_OPERATION + "Method invoked - PerformRetreive");
			}
		}

		// Look for a call to answer and answer it.
		public void PerformAnswer()
		{
			if (m_bIsConnected)
			{
				int lineIndex = findLineInState(eLampState.Ringing);

				if (lineIndex >= 0)
				{
					PressLineButton(lineIndex);
				}
			}
			else
			{
				Logger.Log(Level.Error, STR_INVALID_OPERATION + "Method invoked - PerformAnswer");
			}
		}

		// Stop any currently playing audio file
		public void StopPlay()
		{
			if (m_bIsConnected)
			{
				if (m_phoneConnection != null)
				{
					// Only a request; m_strAudioFilePlay is cleared when the connection raises
					// PlayingAudioFileFinished.
					m_phoneConnection.StopAudio();
				}
			}
		}

		// Flip the microphone
		public void ToggleMute()
		{
			if (m_bIsConnected)
			{
				if (m_phoneConnection != null)
				{
					// If the microphone is on, turn it off
					if (m_bMicConnected)
					{
						m_phoneConnection.DisconnectMic();
					}
					// Otherwise turn it on
					else
					{
						m_phoneConnection.ReconnectMic();
					}
				}
			}
			else
			{
				Logger.Log(Level.Error, STR_INVALID_OPERATION + "Method invoked - ToggleMute");
			}
		}

		// Play an audio file
		public void PlayAudioFile(string fileName, string line)
		{
			if (m_bIsConnected)
			{
				if (m_phoneConnection != null)
				{
					m_phoneConnection.PlayAudio(fileName);
				}

				// The line is recorded even when no connection object exists, and stays set until
				// playback finishes.
				m_playingOnLine = line;
			}
			else
			{
				m_playingOnLine = string.Empty;
				Logger.Log(Level.Error, STR_INVALID_OPERATION + "Method invoked - PlayAudioFile");
			}
		}

		public void ShowPhoneUI()
        {
			if (m_bIsConnected)
            {
				// Unlike the other operations, there is no null check on m_phoneConnection here.
				m_phoneConnection.ShowIP5220Phone();
            }
        }

		public void HidePhoneUI()
        {
			if (m_bIsConnected)
            {
				m_phoneConnection.HideIP5220Phone();
            }
        }

		// Do not use. 
		public void IncreaseVolume()
		{
		}

		// Do not use
		public void DecreaseVolume()
		{
		}

		// Set the volume for the speaker and the microphone.
		public void SetVolumeForMicAndSpeakers(ushort speakerVol, ushort micVol)
        {
			if (m_bIsConnected)
			{
				if (m_phoneConnection != null)
				{
					// Ignored while disconnected, with no log entry.
					m_phoneConnection.SetVolumeLevel(speakerVol, micVol);
				}
			}
		}

		// Get the speaker volume. -1 if the volume level could not be read.
		public int SpeakerVolume
		{
			get
			{
				if (m_phoneConnection != null)
				{
					// Channel 1 is read as the speaker and channel 0 as the microphone; reads are
					// not gated on IsConnected.
					return m_phoneConnection.GetVolumeLevel(1);
				}
				else
				{
					return -1;
				}
			}
		}

		// Get the microphone volume. -1 if the volume level could not be read.
		public int MicrophoneVolume
		{
			get
			{
				if (m_phoneConnection != null)
				{
					return m_phoneConnection.GetVolumeLevel(0);
				}
				else
				{
					return -1;
				}
			}
		}

		// Is connected to emulation layer
		public bool IsConnected
		{
			get
			{
				return m_bIsConnected;
			}
		}

		// Is an audio file currently playing?
		public bool IsAudioPlaying
		{
			get
			{
				// Empty until the PlayingAudioFile event arrives, so right after PlayAudioFile
				// this can still read false.
				return !(m_strAudioFilePlay == string.Empty);
			}
		}

		public string PlayingOnLine
		{
			get
			{
				return m_playingOnLine;
			}
		}

		// Is the microphone muted
		public bool IsMuted
		{
			get
			{
				return (!m_bMicConnected);
			}
		}

		public CallStateTone CurrentStateTone
		{
			get
			{
				return m_stateTone;
			}
			set
			{
				// Ignored while disconnected, and setting the current value again does nothing, so
				// a looping tone is not restarted.
				if (m_bIsConnected)
				{
					if (m_stateTone != value)
					{
						Logger.Log(Level.Debug, "Old state tone = {0}, New state tone = {1}", m_stateTone, value);
						
						m_stateTone = value;

						this.playStateTone();
					}
				}
			}
		}

		// The two lines of the phone display
		public string[] PhoneDisplay
		{
			get
			{
				// Returns the internal array itself, so callers see later display updates and any
				// writes they make change the stored text.
				return m_displayLines;
			}
		}

		// Returns a read-only collection of the current states of each of the lines
		// on the phone. Packages use this to update their LED status displays.
		public IList<eLampState> LineState
		{
			get
			{
				// The read-only wrapper still reflects the live list, which changes only when
				// findLineInState runs.
				return m_lineStates.AsReadOnly();
			}
		}

		public void SetLineIndexes(KeyValuePair<string, int>[] lineIndexes)
		{
			// The array reference is stored as given and is not copied.
			m_lineIndexes = lineIndexes;
		}

		// Find a line that is in the given state. Returns -1 on error or not found.
		public int findLineInState(eLampState state)
		{
			if (m_phoneConnection == null)
			{
				return -1;
			}

			// Lamp states are read once; the loop below works from this collection.
			LampStateCollection lampState = m_phoneConnection.State.LampState;

			int lineIndex = -1;

			// Update the line states as we look at our lamp state collection
			for (int loop = 0; loop < 14; ++loop)
			{
				m_lineStates[loop] = lampState[(ePhoneButtons)loop];

				if (lineIndex < 0 && lampState[(ePhoneButtons)loop] == state)
				{
					lineIndex = loop;
				}
			}

			return lineIndex;
		}

		/// <summary>
		/// Not gated on IsConnected, and any failure, including device creation, is silently
		/// ignored.
		/// </summary>
		public void PlayCamponSound()
		{
			try
			{
				if (m_dtmfOutDevice == null)
				{
					m_dtmfOutDevice = new WaveOut(outputDeviceID, 2, 4096, true);
				}

				m_dtmfOutDevice.Stop();

				m_dtmfOutDevice.Play(MyResources.campon, false);
			}
			catch (Exception)
			{
			}
		}

		public void SendAutoAnswerSignal()
        {
			if (m_bIsConnected)
			{
				try
				{
					if (m_waveOutDevice == null)
					{
						// Shares the tone device, so Stop interrupts any call-progress tone;
						// m_stateTone is left unchanged, so that tone comes back only when
						// playStateTone runs again.
						m_waveOutDevice = new WaveOut(outputDeviceID, 3, 266144, true);
					}

					m_waveOutDevice.Stop();

					m_waveOutDevice.Play(MyResources.autoAnswer, false);
				}
				catch (Exception e)
				{
					Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
				}
			}
		}

		public string GetResilientInfo(string strICP, string strDN)
		{
			// Returns an empty string when no alternate has been recorded for this DN and address
			// pair.
			return m_cacheData.GetSecondaryICPInfo(strICP, strDN);
		}

		public void SetResilientInfo()
		{

			if (IsConnected)
			{
				// The primary switch address and extension form the key; the second address is
				// stored as the alternate.
				SetResilientInfo(m_switchIpAddrr, m_extension, m_switchIpAddrr2);
			}
			else
			{
				Logger.Log(Level.Error, "SetResilientInfo - IsConnected is false");
			}
		}

		// Play the given state tone
		private void playStateTone()
		{
			// Reuses or creates the tone device, stops it, then loops the selected tone; eNone
			// leaves the device stopped, which is how tones are silenced.
			if (m_bIsConnected)
			{
				try
				{
					if (m_waveOutDevice == null)
					{
						m_waveOutDevice = new WaveOut(outputDeviceID, 3, 266144, true);
					}

					m_waveOutDevice.Stop();

					switch (m_stateTone)
					{
						case CallStateTone.eDialTone:
							m_waveOutDevice.Play(MyResources.dialtone, true);
							break;

						case CallStateTone.eRingBack:
							m_waveOutDevice.Play(MyResources.ringback, true);
							break;

						case CallStateTone.eBusy:
							m_waveOutDevice.Play(MyResources.busy, true);
							Logger.Log(Level.Debug, "Failed to establish call...");
							break;

						case CallStateTone.eReorder:
							m_waveOutDevice.Play(MyResources.reorder, true);
							Logger.Log(Level.Debug, "Failed to establish call...");
							break;

						case CallStateTone.eNone:
							break;
					}
				}
				catch (Exception e)
				{
					Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
				}
			}
		}

		private void SetResilientInfo(string strICPIP, string strDN, string strAlternateICP)
		{
			m_cacheData.SetSecondaryICPInfo(strICPIP, strDN, strAlternateICP);
		}



		private void InitMiAudioTransportMode()
        {
			// GetValue returns "0" when the value is missing and null when the key is missing, and
			// Convert.ToInt32 turns null into 0. A non-numeric string or a non-string value throws
			// out of the constructor.
			string strMiAudioTransportMode = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common", "MiAudioTransportMode", "0");

			// Any number other than 1 or 2 falls back to shared memory, the only mode that creates
			// a connection.
			switch (Convert.ToInt32(strMiAudioTransportMode))
            {
				case 0:
					this.m_MiAudioTransportMode = PF_MIAUDIO_TRANSPORT_MODE.SHAREDMEMORY;
					break;
				case 1:
					this.m_MiAudioTransportMode = PF_MIAUDIO_TRANSPORT_MODE.WCF;
					break;
				case 2:
					this.m_MiAudioTransportMode = PF_MIAUDIO_TRANSPORT_MODE.LOCAL;
					break;
				default:
					this.m_MiAudioTransportMode = PF_MIAUDIO_TRANSPORT_MODE.SHAREDMEMORY;
					break;

			}

		}

		private void SoftPhoneConnector_MiAudioServiceStatusChanged(object sender, MiAudioServiceStatusChangedEventArgs e)
		{
			// The service status is passed on as a softphone event, so subscribers need only
			// SoftPhoneEvent.
			if (e.MiAudioServiceRunning)
			{
				OnSoftPhoneEvent(SoftphoneEventType.MIAUDIO_SERVICE_STARTED);
			}
			else
			{
				OnSoftPhoneEvent(SoftphoneEventType.MIAUDIO_SERVICE_STOPPED);
			}
		}
		
		private void SoftphoneConnector_MiAudioExceptionReceived(object sender, EventArgs e)
		{
			OnSoftPhoneEvent(SoftphoneEventType.MIAUDIO_EXCEPTION);
		}

		// Called when the display changes.
		private void SoftPhoneConnector_DisplayChanged(object sender, DisplayChangedEventArgs e)
		{
			// Only the first two rows of the display are copied.
			m_displayLines[0] = e.Display[0];
			m_displayLines[1] = e.Display[1];

			OnSoftPhoneEvent(SoftphoneEventType.MINET_CONFIG_CHANGED);
		}

		// We simply pass this event up to the package, which will determine
		// if there are any lines up so that it can play a notification sound.
		private void SoftPhoneConnector_RXTXChannelsStateChanged(object sender, RXTXChannelEventArgs e)
		{
			RXTXChannelState states = e.ChannelState;

			// Other channel states are ignored, so only a transmit open is passed upward.
			if (states == RXTXChannelState.TX_OPEN) // it only opens when we've got a call
			{
				OnSoftPhoneEvent(SoftphoneEventType.TX_AUDIO_OPEN);
			}
		}

		// Called when the mic mute state has changed.
		private void SoftPhoneConnector_MicConnectionStateChanged(object sender, SwitchChangedEventArgs e)
		{
			m_bMicConnected = e.SwitchOn;

			OnSoftPhoneEvent(m_bMicConnected ? SoftphoneEventType.CONNECTED_MIC : SoftphoneEventType.DISCONNECTED_MIC);
		}

		// Called when the phone connection state changes
		private void SoftPhoneConnector_PhoneStateChanged(object sender, PhoneStateChangedEventArgs e)
		{
			// States not listed leave the flag unchanged, but the event is still forwarded below.
			switch (e.State)
			{
				case ePhoneState.Connected:
					m_bIsConnected = true;
					break;

				case ePhoneState.NotConnected:
				case ePhoneState.FailingToSecondary:
				case ePhoneState.HomingBack:
					m_bIsConnected = false;
					break;
			}

			OnServiceStateChanged(e);
		}

		// Called when we start playing an audio file
		private void SoftPhoneConnector_PlayingAudioFile(object sender, AudioFileEventArgs e)
		{
			m_strAudioFilePlay = e.AudioFile;

			OnSoftPhoneEvent(SoftphoneEventType.START_PLAY);
		}

		// Called when we finish playing an audio file
		private void SoftPhoneConnector_PlayingAudioFileFinished(object sender, EventArgs e)
		{
			// Clearing both resets IsAudioPlaying and PlayingOnLine together.
			m_strAudioFilePlay = string.Empty;
			m_playingOnLine = string.Empty;

			OnSoftPhoneEvent(SoftphoneEventType.STOP_PLAY);
		}

		// Raises the ServiceStateChanged event
		private void OnServiceStateChanged(PhoneStateChangedEventArgs e)
		{
			try
			{
				// Handler exceptions are logged, not thrown back into the connection's callback; a
				// throwing subscriber does stop later subscribers in the invocation list.
				if (ServiceStateChanged != null)
				{
					// Subscribers get new args carrying only the State value, not the original
					// args object.
					ServiceStateChanged(this, new PhoneStateChangedEventArgs(e.State));
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
			}
		}

		// Raises the SoftPhoneEvent event
		private void OnSoftPhoneEvent(SoftphoneEventType eventType)
		{
			try
			{
				if (SoftPhoneEvent != null)
				{
					SoftPhoneEvent(this, new SoftphoneEventArgs(eventType));
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
			}
		}

		// This class handles all connector resiliency. Converts a primary address
		// into a secondary address and tracks resiliency state.
		private class ResilientCache
		{
			/// <summary>
			/// Keys have the form "DN-&gt;primary address" and values are the alternate address.
			/// </summary>
			private readonly Dictionary<string, string> m_resilientCacheData;

			public ResilientCache()
			{
				m_resilientCacheData = new Dictionary<string, string>();

				// Loading happens once here; afterwards the file is only written, never re-read.
				readResilientCacheData();
			}
			// Get the secondary ICP info for the given primary ICP and the given DN
			public string GetSecondaryICPInfo(string strICP, string strDN)
			{
				string retVal = string.Empty;

				try
				{
					string keyName = string.Format("{0}->{1}", strDN, strICP);

					if (m_resilientCacheData.ContainsKey(keyName))
					{
						retVal = m_resilientCacheData[keyName];
					}
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
				}

				return retVal;
			}

			// Set the secondary ICP info for the given primary ICP and the given DN
			public void SetSecondaryICPInfo(string strICP, string strDN, string strAlternateICP)
			{
				try
				{
					string keyName = string.Format("{0}->{1}", strDN, strICP);

					// Invalid alternates are dropped, and the file is rewritten only when an entry
					// is new or its value changed.
					if (isValidAlternateAddress(strAlternateICP))
					{
						if (m_resilientCacheData.ContainsKey(keyName))
						{
							if (m_resilientCacheData[keyName] != strAlternateICP)
							{
								m_resilientCacheData[keyName] = strAlternateICP;
								writeResilientCacheData();
							}
						}
						else
						{
							m_resilientCacheData.Add(keyName, strAlternateICP);
							writeResilientCacheData();
						}
					}
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
				}
			}

			// A valid secondary address is one that is not empty or equal to 0.0.0.0
			private static bool isValidAlternateAddress(string strAlternateICP)
			{
				return !string.IsNullOrEmpty(strAlternateICP) && (strAlternateICP != "0.0.0.0");
			}

			// Read ResilientCache.txt and populate the resilient cache data
			private void readResilientCacheData()
			{
				try
				{
					// The store is scoped to the user, application domain and assembly, so other
					// assemblies or users get a separate cache file.
					var isolatedFile = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly | IsolatedStorageScope.Domain |
																	IsolatedStorageScope.User, null, null);

					// Creating an existing directory has no effect, so this is safe on every run.
					isolatedFile.CreateDirectory("SoftphoneData");

					// Searching for the exact path acts as an existence check; when the file is
					// absent, loading is skipped and the cache starts empty.
					var fileNames = isolatedFile.GetFileNames("SoftphoneData/ResilientCache.txt");

					var file = fileNames.Any() ? new IsolatedStorageFileStream("SoftphoneData/ResilientCache.txt", FileMode.Open, isolatedFile) : null;

					if (file != null)
					{
						using (StreamReader sr = new StreamReader(file))
						{
							string line = sr.ReadLine();

							while (line != null)
							{
								string keyName = line.Substring(0, line.IndexOf("-->"));
								string value = line.Substring(line.IndexOf("-->") + 3);

								m_resilientCacheData.Add(keyName, value);

								line = sr.ReadLine();
							}
						}
					}
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
				}
			}

			// Re-write the contents of the resilient cache managed in memory to
			// the ResilientCache.txt file (in IsolatedStorage)
			private void writeResilientCacheData()
			{
				try
				{
					var isolatedFile = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly | IsolatedStorageScope.Domain |
																	IsolatedStorageScope.User, null, null);

					isolatedFile.CreateDirectory("SoftphoneData");

					// FileMode.Create truncates the file, so the whole dictionary is written out
					// again in "key-->value" lines that readResilientCacheData can parse.
					using (IsolatedStorageFileStream file = new IsolatedStorageFileStream("SoftphoneData/ResilientCache.txt", FileMode.Create, isolatedFile))
					{
						using (StreamWriter sw = new StreamWriter(file))
						{
							foreach (string key in m_resilientCacheData.Keys)
							{
								sw.WriteLine("{0}-->{1}", key, m_resilientCacheData[key]);
							}
						}
					}
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
				}
			}
		}
	}

}
