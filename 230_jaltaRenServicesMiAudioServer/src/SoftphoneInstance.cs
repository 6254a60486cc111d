/*
 * Wraps one softphone from the native MiAudio library: callers open it with registration details,
 * then drive it by pressing buttons, dialing, going on or off hook, connecting audio devices and
 * playing or recording files, and read its state through GetState. After OpenPhone succeeds, two
 * background threads work together. getEvents drains native messages into a de-duplicated pending
 * list whenever the wait handle passed to Open is signalled. handleEvents takes that list in
 * batches and turns each message into a .NET event. Status read from the library is cached in
 * m_status and replaced only when a configuration-changed message arrives; m_syncObject guards it
 * along with the device IDs and audio file names. OpenPhone must be called before any other
 * command, and ClosePhone ends the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using System.Configuration;
using jaltaRen.MiAudioLib;
using System.ServiceModel;


namespace jaltaRen.Services.MiAudioServer
{
    /// <summary>
    /// Each instance holds one phone identity in m_id. OpenPhone fills it, every native call takes
    /// it by reference, and GetIPPhoneInfo writes the rest of it back.
    /// </summary>
    public class SoftphoneInstance
    {
        #region Public API
        #region Events

        // Event declarations
        public event EventHandler<PhoneStateChangedEventArgs> PhoneStateChanged;
        /// <summary>
        /// Raises PhoneStateChanged synchronously on the calling thread; processEvent calls it from
        /// the handler thread for the four channel connection messages.
        /// </summary>
        protected void OnPhoneStateChanged(PhoneStateChangedEventArgs newPhoneState)
        {
            if (PhoneStateChanged != null)
            {
                PhoneStateChanged(this, newPhoneState);
            }
        }
        /// <summary>
        /// DisplayChanged, HookSwitchStateChanged, LampStateChanged, the play and record events,
        /// RXTXChannelsStateChanged and PhoneStateChanged are raised synchronously on the event
        /// handler thread. AudioDeviceChanged and MicConnectionStateChanged are raised
        /// asynchronously, one BeginInvoke per subscriber, on the thread that made the request.
        /// </summary>
        public event EventHandler<DisplayChangedEventArgs> DisplayChanged;
        public event EventHandler<SwitchChangedEventArgs> HookSwitchStateChanged;
        public event EventHandler<LampStateChangedEventArgs> LampStateChanged;
        public event EventHandler<AudioDeviceChangedEventArgs> AudioDeviceChanged;
        public event EventHandler<AudioFileEventArgs> PlayingAudioFile;
        public event EventHandler PlayingAudioFileFinished;
        public event EventHandler<AudioFileEventArgs> RecordingAudio;
        public event EventHandler RecordingAudioFinished;
        public event EventHandler<SwitchChangedEventArgs> MicConnectionStateChanged;
        public event EventHandler<RXTXChannelEventArgs> RXTXChannelsStateChanged;

        #endregion

        /// <summary>
        /// Constructor
        /// Class does not do too much here.
        /// It instantiates the event lists to empty and creates the voice stats timer.
        /// </summary>
        public SoftphoneInstance()
        {
            // m_events is shared between the reader and handler threads and locked on itself;
            // m_tempEventList is touched only by the handler thread.
            m_events = new List<PF_MiAUDIO_MSG>();
            m_tempEventList = new List<PF_MiAUDIO_MSG>();
            // A Timer built with only a callback does not fire until Change gives it a due time,
            // and OpenPhone does that only when voice stats are enabled in configuration.
            m_voiceStatsTimer = new Timer(flushVoiceStats);
        }

        /// <summary>
        /// Return the state of this softphone
        /// Other objects will query this when they need information.
        /// </summary>
        /// <returns>struct of values for the state properties</returns>
        public PhoneStatusState GetState()
        {
            PhoneStatusState retVal;

            // The whole snapshot is taken under m_syncObject, so it cannot mix fields from before
            // and after a status swap in processEvent.
            lock (m_syncObject)
            {
                // The flag is inverted: bHookSwitch is true when the handset is not off hook.
                // comparePhoneStatus uses the same inversion for HookSwitchStateChanged.
                retVal.bHookSwitch = m_status.m_bHandsetOffHook == PF_BOOL_TYPE.FALSE;

                // Playing and recording are inferred from non-empty file names. These are set only
                // after the native call succeeds and cleared only by StopAudio and StopRecord, not
                // by the STOP_PLAY or STOP_RECORD messages.
                retVal.isPlaying = m_strAudioFilePlay != string.Empty;
                retVal.isRecording = m_strAudioFileRecord != string.Empty;

                retVal.MicrophoneID = m_iMicrophoneID;
                retVal.SpeakerID = m_iSpeakerID;

                retVal.strAudioFilePlay = m_strAudioFilePlay;
                retVal.strAudioFileRecord = m_strAudioFileRecord;

                // RX and TX come from the cached m_status, which is replaced only on
                // MINET_CONFIG_CHANGED. The RX/TX open and close messages do not update it.
                retVal.RXOpen = m_status.m_bReceiveOpen == PF_BOOL_TYPE.TRUE;
                retVal.TXOpen = m_status.m_bTransmitOpen == PF_BOOL_TYPE.TRUE;

                retVal.strDisplay = new string[] { m_status.m_strLCDDisplayLine1, m_status.m_strLCDDisplayLine2 };

                retVal.lampStates = new eLampState[] 
                { 
                    convert(m_status.m_ePrimeLineLED),
                    convert(m_status.m_eKeyLine01LED),
                    convert(m_status.m_eKeyLine02LED),
                    convert(m_status.m_eKeyLine03LED),
                    convert(m_status.m_eKeyLine04LED),
                    convert(m_status.m_eKeyLine05LED),
                    convert(m_status.m_eKeyLine06LED),
                    convert(m_status.m_eKeyLine07LED),
                    convert(m_status.m_eKeyLine08LED),
                    convert(m_status.m_eKeyLine09LED),
                    convert(m_status.m_eKeyLine10LED),
                    convert(m_status.m_eKeyLine11LED),
                    convert(m_status.m_eKeyLine12LED),
                    convert(m_status.m_eKeyLine13LED),
                    convert(m_status.m_eMicrophoneLED),
                    convert(m_status.m_eRingerLED)
                };

                retVal.MicConnected = m_bMiConnected;
                retVal.phoneState = m_phoneState;
            }

            return retVal;
        }

        /// <summary>
        /// Maps the four known native line states to eLampState. Any other value falls through and
        /// returns (eLampState)(-1); for example, a state outside IDLE, TALKING, RINGING and
        /// HOLDING yields -1 rather than a named member.
        /// </summary>
        private eLampState convert(PF_MiAUDIO_LINE_STATE state)
        {
            eLampState retVal = (eLampState)(-1);

            switch (state)
            {
                case PF_MiAUDIO_LINE_STATE.IDLE:
                    retVal = eLampState.Idle;
                    break;
                case PF_MiAUDIO_LINE_STATE.TALKING:
                    retVal = eLampState.Talking;
                    break;
                case PF_MiAUDIO_LINE_STATE.RINGING:
                    retVal = eLampState.Ringing;
                    break;
                case PF_MiAUDIO_LINE_STATE.HOLDING:
                    retVal = eLampState.Holding;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Starts up this phone and places it in the "ready" state.
        /// </summary>
        /// <param name="strDN">Directory Number of this device</param>
        /// <param name="strIPPBX">IP address of the associated switch</param>
        /// <param name="strRegCode">Registration code of this device</param>
        /// <param name="strReplacementCode">Replacement code of this device</param>
        /// <param name="useQoS">True to use QoS. False otherwise.</param>
        public void OpenPhone(string strDN, string strIPPBX, string strRegCode, string strReplacementCode,bool useQoS, int phoneId)
        {

            // The auto-reset event's handle goes to the native Open as an int, and getEvents waits
            // on the same event.
            m_event = new AutoResetEvent(false);
            int iEventHandle = m_event.Handle.ToInt32();
            // Both threads are created before the native Open so the catch block can reach them.
            // They are started only after Open, GetIPPhoneInfo and GetStatus have all succeeded.
            m_eventThread = new Thread(getEvents);
            m_eventThread.IsBackground = true;
            m_eventHandlerThread = new Thread(handleEvents);
            m_eventHandlerThread.IsBackground = true;

            m_id.m_iPhoneID = phoneId;
            m_id.m_strDN = strDN;
            m_id.m_strSwitchIP = strIPPBX;
            m_id.m_strRegistrationCode = strRegCode;
            m_id.m_strReplacementCode = strReplacementCode;
            // The native identity takes QoS as an integer: 1 when requested, 0 otherwise.
            m_id.m_iQOS = useQoS ? 1 : 0;

            try
            {
                // A non-success code is turned into an exception so the catch block below logs it,
                // tears down and closes the phone.
                PF_MiAUDIO_RC rc = PFMiAUDIO.Open(ref m_id, iEventHandle);

                if (rc != PF_MiAUDIO_RC.SUCCESS)
                {
                    throw new InvalidOperationException("MiAudio Open failed with code " + rc.ToString());
                }

                // Completes m_id with the phone information the library reports for this phone ID.
                rc = PFMiAUDIO.GetIPPhoneInfo(m_id.m_iPhoneID, ref m_id);
                if (rc != PF_MiAUDIO_RC.SUCCESS)
                {
                    PFMiAUDIO.Close(ref m_id);
                    throw new InvalidOperationException("MiAudio GetIPPhoneInfo failed with code " + rc.ToString());
                }

                // The first status snapshot is the baseline that the first MINET_CONFIG_CHANGED is
                // compared against. If GetStatus fails it throws into the catch block below.
                m_status = getPhoneStatus();

                m_eventThread.Start();
                m_eventHandlerThread.Start();

                // Voice stats are enabled only when the flushVoiceStats setting equals "True",
                // ignoring case. A missing setting is null, compares unequal, and leaves the timer
                // idle.
                if (string.Compare(System.Configuration.ConfigurationManager.AppSettings["flushVoiceStats"], true.ToString(), true) == 0)
                {
                    rc = PFMiAUDIO.SetVoiceStatsCalculationEnabled(ref m_id, true);
                    int d;
                    // The period in seconds is parsed from the same setting and falls back to 300
                    // when it is not an integer. It is used both as the first due time and as the
                    // repeat interval.
                    if (!int.TryParse(System.Configuration.ConfigurationManager.AppSettings["flushVoiceStats"], out d))
                    {
                        d = 300;
                    }
                    m_voiceStatsTimer.Change(TimeSpan.FromSeconds(d), TimeSpan.FromSeconds(d));
                }
            }
            catch (Exception exc)
            {
                // On any failure: log, drop the event, interrupt and forget both threads, close
                // the native phone, then rethrow to the caller.
                Logger.Log(Level.Error, "SoftphoneInstance::OpenPhone {0} {1}", exc.Message, exc.StackTrace);

                m_event = null;
                if (m_eventThread != null)
                {
                    m_eventThread.Interrupt();
                }

                m_eventThread = null;

                if (m_eventHandlerThread != null)
                {
                    m_eventHandlerThread.Interrupt();
                }

                m_eventHandlerThread = null;
                PFMiAUDIO.Close(ref m_id);
                throw exc;
            }
        }

        /// <summary>
        /// Shuts down this softphone device.
        /// </summary>
        public void ClosePhone()
        {
            try
            {
                // The timer is disposed first so flushVoiceStats does not run while the native
                // phone is closed.
                m_voiceStatsTimer.Dispose();
                PF_MiAUDIO_RC rc = PFMiAUDIO.Close(ref m_id);

                // Interrupt wakes each thread from WaitOne, Monitor.Wait or Sleep with
                // ThreadInterruptedException, which its loop catches in order to exit.
                m_eventThread.Interrupt();
                m_eventThread = null;

                m_eventHandlerThread.Interrupt();
                m_eventHandlerThread = null;

                m_event = null;

                // Any pending messages are discarded without being processed.
                m_events.Clear();
                m_events = null;

                // The close result is checked only after teardown, so the threads are stopped even
                // when Close fails. The exception is caught just below and only logged, so
                // ClosePhone does not report it to the caller.
                if (rc != PF_MiAUDIO_RC.SUCCESS)
                {
                    throw new InvalidOperationException("MiAudio ClosePhone failed with code " + rc.ToString());
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Error, "SoftphoneInstance::ClosePhone {0} {1}", exc.Message, exc.StackTrace);
            }
        }

        /// <summary>
        /// Connects audio devices for output and input.
        /// </summary>
        /// <param name="iSpeakerID">Output device ID</param>
        /// <param name="iMicID">Input device ID</param>
        public void ConnectAudioDevices(int iSpeakerID, int iMicID)
        {
            try
            {
                // The lock spans the native call and the field updates, so GetState never shows
                // device IDs that differ from what the library was last told.
                lock (m_syncObject)
                {
                    PF_MiAUDIO_RC rc = PFMiAUDIO.ConnectToSpeakerAndMicrophone(ref m_id, iSpeakerID, iMicID);
                    if (rc != PF_MiAUDIO_RC.SUCCESS)
                    {
                        throw new InvalidOperationException("MiAudio ConnectToSpeakerAndMicrophone failed with code " + rc.ToString());
                    }

                    m_iSpeakerID = iSpeakerID;
                    m_iMicrophoneID = iMicID;
                }

                // Subscribers are invoked asynchronously, outside the lock, and the caller does
                // not wait for them. EndInvoke in each callback completes its asynchronous call.
                if (AudioDeviceChanged != null)
                {
                    foreach (EventHandler<AudioDeviceChangedEventArgs> handler in AudioDeviceChanged.GetInvocationList())
                        handler.BeginInvoke(this,
                        new AudioDeviceChangedEventArgs(iSpeakerID, iMicID),
                        result =>
                        {
                            handler.EndInvoke(result);
                        }, null);

                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Error, "SoftphoneInstance::ConnectAudioDevices {0} {1}", exc.Message, exc.StackTrace);
                throw exc;
            }
        }

        /// <summary>
        /// Disconnects the audio output and input.
        /// </summary>
        public void DisconnectAudioDevices()
        {
            try
            {
                lock (m_syncObject)
                {
                    PF_MiAUDIO_RC rc = PFMiAUDIO.DisconnectFromSpeakerAndMicrophone(ref m_id);
                    if (rc != PF_MiAUDIO_RC.SUCCESS)
                    {
                        throw new InvalidOperationException("MiAudio DisconnectFromSpeakerAndMicrophone failed with code " + rc.ToString());
                    }

                    // Null IDs mean no device is connected; GetState reports them as null and the
                    // event carries (null, null).
                    m_iSpeakerID = null;
                    m_iMicrophoneID = null;
                }

                if (AudioDeviceChanged != null)
                {
                    foreach (EventHandler<AudioDeviceChangedEventArgs> handler in AudioDeviceChanged.GetInvocationList())
                        handler.BeginInvoke(this,
                        new AudioDeviceChangedEventArgs(null, null),
                        result =>
                        {
                            handler.EndInvoke(result);
                        }, null);

                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Error, "SoftphoneInstance::DisconnectAudioDevices {0} {1}", exc.Message, exc.StackTrace);
                throw exc;
            }
        }

        /// <summary>
        /// Change the state of the hook switch
        /// </summary>
        /// <param name="bOnHook">True to close the hook switch. False to open it.</param>
        public void SetOnHookSwitch(bool bOnHook)
        {
            // true sends GoOnHook and false sends GoOffHook. Nothing is cached here; a hook change
            // reaches subscribers later, when a MINET_CONFIG_CHANGED status comparison sees it.
            try
            {
                PF_MiAUDIO_RC rc = PF_MiAUDIO_RC.FAILED;
                if (bOnHook)
                {
                    rc = PFMiAUDIO.GoOnHook(ref m_id);
                }
                else
                {
                    rc = PFMiAUDIO.GoOffHook(ref m_id);
                }

                if (rc != PF_MiAUDIO_RC.SUCCESS)
                {
                    throw new InvalidOperationException("MiAudio GoOn/OffHook failed with code " + rc.ToString());
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Error, "SoftphoneInstance::SetHookSwitch {0} {1}", exc.Message, exc.StackTrace);
                throw exc;
            }
        }

        /// <summary>
        /// Play an audio file
        /// </summary>
        /// <param name="strFilename">Audio file to play</param>
        public void PlayAudio(string strFilename)
        {
            try
            {
                // The file name is stored only after PlayPreAnnounce succeeds, so the START_PLAY
                // message reports it. A second PlayAudio overwrites the name.
                lock (m_syncObject)
                {
                    PF_MiAUDIO_FILENAME file;
                    file = new PF_MiAUDIO_FILENAME();
                    file.m_strFILENAME = strFilename;
                    PF_MiAUDIO_RC rc = PFMiAUDIO.PlayPreAnnounce(ref m_id, ref file);
                    if (rc != PF_MiAUDIO_RC.SUCCESS)
                    {
                        throw new InvalidOperationException("MiAudio PlayPreAnnounce failed with code " + rc.ToString());
                    }

                    m_strAudioFilePlay = strFilename;
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Error, "SoftphoneInstance::PlayAudio {0} {1}", exc.Message, exc.StackTrace);
                throw exc;
            }
        }

        /// <summary>
        /// Records the conversation (input and output) to a file.
        /// </summary>
        /// <param name="strFilename">Name of the file to record to</param>
        public void RecordAudio(string strFilename)
        {
            try
            {
                // Same pattern as PlayAudio: the name stored after RecordConversation succeeds is
                // what START_RECORD later reports.
                lock (m_syncObject)
                {
                    PF_MiAUDIO_FILENAME file;
                    file = new PF_MiAUDIO_FILENAME();
                    file.m_strFILENAME = strFilename;
                    PF_MiAUDIO_RC rc = PFMiAUDIO.RecordConversation(ref m_id, ref file);
                    if (rc != PF_MiAUDIO_RC.SUCCESS)
                    {
                        throw new InvalidOperationException("MiAudio RecordConversation failed with code " + rc.ToString());
                    }

                    m_strAudioFileRecord = strFilename;
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Error, "SoftphoneInstance::RecordAudio {0} {1}", exc.Message, exc.StackTrace);
                throw exc;
            }
        }

        /// <summary>
        /// Turns off the microphone
        /// </summary>
        public void DisconnectMic()
        {
            try
            {
                // No lock and no cached field are involved; only the native call and the
                // asynchronous MicConnectionStateChanged(false) notification.
                PF_MiAUDIO_RC rc = PFMiAUDIO.DisconnectFromMicrophone(ref m_id);
                if (rc != PF_MiAUDIO_RC.SUCCESS)
                {
                    throw new InvalidOperationException("MiAudio DisconnectFromMicrophone faile with code " + rc.ToString());
                }

                if (MicConnectionStateChanged != null)
                {
                    foreach (EventHandler<SwitchChangedEventArgs> handler in MicConnectionStateChanged.GetInvocationList())
                        handler.BeginInvoke(this,
                        new SwitchChangedEventArgs(false),
                        result =>
                        {
                            handler.EndInvoke(result);
                        }, null);
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Error, "SoftphoneInstance::DisconnectMic {0} {1}", exc.Message, exc.StackTrace);
                throw exc;
            }
        }

        /// <summary>
        /// Turns the microphone back on.
        /// </summary>
        public void ReconnectMic()
        {
            try
            {
                // Mirror of DisconnectMic; subscribers are told true asynchronously once the
                // native reconnect succeeds.
                PF_MiAUDIO_RC rc = PFMiAUDIO.ReconnectToMicrophone(ref m_id);
                if (rc != PF_MiAUDIO_RC.SUCCESS)
                {
                    throw new InvalidOperationException("MiAudio ReconnectToMicrophone faile with code " + rc.ToString());
                }

                if (MicConnectionStateChanged != null)
                {
                    foreach (EventHandler<SwitchChangedEventArgs> handler in MicConnectionStateChanged.GetInvocationList())
                        handler.BeginInvoke(this,
                        new SwitchChangedEventArgs(true),
                        result =>
                        {
                            handler.EndInvoke(result);
                        }, null);
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Error, "SoftphoneInstance::ReconnectMic {0} {1}", exc.Message, exc.StackTrace);
                throw exc;
            }
        }

        /// <summary>
        /// Stops playing an audio file that is currently playing.
        /// </summary>
        public void StopAudio()
        {
            try
            {
                // Clearing the name under the lock is what makes GetState report isPlaying as
                // false again.
                lock (m_syncObject)
                {
                    PF_MiAUDIO_RC rc = PFMiAUDIO.StopPlayPrompt(ref m_id);
                    if (rc != PF_MiAUDIO_RC.SUCCESS)
                    {
                        throw new InvalidOperationException("MiAudio StopPlayPrompt failed with code " + rc.ToString());
                    }

                    m_strAudioFilePlay = string.Empty;
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Error, "SoftphoneInstance::StopAudio {0} {1}", exc.Message, exc.StackTrace);
                throw exc;
            }
        }

        /// <summary>
        /// Stops recording the conversation.
        /// </summary>
        public void StopRecord()
        {
            try
            {
                // Clearing the record name makes GetState report isRecording as false.
                lock (m_syncObject)
                {
                    PF_MiAUDIO_RC rc = PFMiAUDIO.StopRecord(ref m_id);
                    if (rc != PF_MiAUDIO_RC.SUCCESS)
                    {
                        throw new InvalidOperationException("MiAudio StopRecord failed with code " + rc.ToString());
                    }

                    m_strAudioFileRecord = string.Empty;
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Error, "SoftphoneInstance::StopRecord {0} {1}", exc.Message, exc.StackTrace);
                throw exc;
            }
        }

        /// <summary>
        /// Dials a string of digits.
        /// </summary>
        /// <param name="digitsToDial">Digits to dial.
        /// One character at a time is dialed.</param>
        public void DialString(string digitsToDial)
        {
            try
            {
                // Each character is sent as a separate dial button press, in order. The first
                // failure stops the loop with earlier digits already sent; for "12#" failing on
                // '#', '1' and '2' have been dialed. An empty string sends nothing and succeeds.
                PF_MiAUDIO_RC rc = PF_MiAUDIO_RC.FAILED;
                foreach (char digit in digitsToDial)
                {
                    rc = PFMiAUDIO.PressDialButton(ref m_id, digit);
                    if (rc != PF_MiAUDIO_RC.SUCCESS)
                    {
                        throw new InvalidOperationException("MiAudio PressDialButton failed with code " + rc.ToString());
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Error, "SoftphoneInstance::DialString {0} {1}", exc.Message, exc.StackTrace);
                throw exc;
            }
        }

        /// <summary>
        /// Presses a button on this phone device.
        /// </summary>
        /// <param name="button">The button to push.</param>
        public void PressButton(ePhoneButtons button)
        {
            try
            {
                // rc starts at SUCCESS, so a button with no case here, such as Ringer, sends
                // nothing and reports no error.
                PF_MiAUDIO_RC rc = PF_MiAUDIO_RC.SUCCESS;

                switch (button)
                {
                    // LineAppereance1 is the prime line, and LineAppereanceN for N of 2 to 14
                    // presses LINE_(N-1). This is the same offset used for the lamp array in
                    // GetState.
                    case ePhoneButtons.LineAppereance1:
                        rc = PFMiAUDIO.PressPrimeLineButton(ref m_id);
                        break;
                    case ePhoneButtons.LineAppereance2:
                        rc = PFMiAUDIO.PressLineButton(ref m_id, PF_5220_KEYS.LINE_01);
                        break;
                    case ePhoneButtons.LineAppereance3:
                        rc = PFMiAUDIO.PressLineButton(ref m_id, PF_5220_KEYS.LINE_02);
                        break;
                    case ePhoneButtons.LineAppereance4:
                        rc = PFMiAUDIO.PressLineButton(ref m_id, PF_5220_KEYS.LINE_03);
                        break;
                    case ePhoneButtons.LineAppereance5:
                        rc = PFMiAUDIO.PressLineButton(ref m_id, PF_5220_KEYS.LINE_04);
                        break;
                    case ePhoneButtons.LineAppereance6:
                        rc = PFMiAUDIO.PressLineButton(ref m_id, PF_5220_KEYS.LINE_05);
                        break;
                    case ePhoneButtons.LineAppereance7:
                        rc = PFMiAUDIO.PressLineButton(ref m_id, PF_5220_KEYS.LINE_06);
                        break;
                    case ePhoneButtons.LineAppereance8:
                        rc = PFMiAUDIO.PressLineButton(ref m_id, PF_5220_KEYS.LINE_07);
                        break;
                    case ePhoneButtons.LineAppereance9:
                        rc = PFMiAUDIO.PressLineButton(ref m_id, PF_5220_KEYS.LINE_08);
                        break;
                    case ePhoneButtons.LineAppereance10:
                        rc = PFMiAUDIO.PressLineButton(ref m_id, PF_5220_KEYS.LINE_09);
                        break;
                    case ePhoneButtons.LineAppereance11:
                        rc = PFMiAUDIO.PressLineButton(ref m_id, PF_5220_KEYS.LINE_10);
                        break;
                    case ePhoneButtons.LineAppereance12:
                        rc = PFMiAUDIO.PressLineButton(ref m_id, PF_5220_KEYS.LINE_11);
                        break;
                    case ePhoneButtons.LineAppereance13:
                        rc = PFMiAUDIO.PressLineButton(ref m_id, PF_5220_KEYS.LINE_12);
                        break;
                    case ePhoneButtons.LineAppereance14:
                        rc = PFMiAUDIO.PressLineButton(ref m_id, PF_5220_KEYS.LINE_13);
                        break;
                    // Soft buttons 1, 2 and 3 map to the left, center and right soft buttons.
                    case ePhoneButtons.SoftButton1:
                        rc = PFMiAUDIO.PressSoftButton(ref m_id, PF_5220_SOFTBUTTON.LEFT);
                        break;
                    case ePhoneButtons.SoftButton2:
                        rc = PFMiAUDIO.PressSoftButton(ref m_id, PF_5220_SOFTBUTTON.CENTER);
                        break;
                    case ePhoneButtons.SoftButton3:
                        rc = PFMiAUDIO.PressSoftButton(ref m_id, PF_5220_SOFTBUTTON.RIGHT);
                        break;
                    case ePhoneButtons.SuperKey:
                        rc = PFMiAUDIO.PressSuperkeyButton(ref m_id);
                        break;
                    case ePhoneButtons.Hold:
                        rc = PFMiAUDIO.PressHoldButton(ref m_id);
                        break;
                    case ePhoneButtons.TransConf:
                        rc = PFMiAUDIO.PressTransConfButton(ref m_id);
                        break;
                    case ePhoneButtons.Cancel:
                        rc = PFMiAUDIO.PressCancelButton(ref m_id);
                        break;
                    case ePhoneButtons.Redial:
                        rc = PFMiAUDIO.PressRedialButton(ref m_id);
                        break;
                    case ePhoneButtons.Speaker:
                        rc = PFMiAUDIO.PressSpeakerButton(ref m_id);
                        break;
                    case ePhoneButtons.Message:
                        rc = PFMiAUDIO.PressMessageButton(ref m_id);
                        break;
                    case ePhoneButtons.Microphone:
                        rc = PFMiAUDIO.PressMicrophoneButton(ref m_id);
                        break;
                }

                if (rc != PF_MiAUDIO_RC.SUCCESS)
                {
                    throw new InvalidOperationException("MiAudio pressing button " + button.ToString() + " has failed with reason code " + rc.ToString());
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Error, "SoftphoneInstance::PressButton {0} {1}", exc.Message, exc.StackTrace);
                throw exc;
            }
        }

        /// <summary>
        /// Displays the softphone emulator window.
        /// </summary>
        public void ShowPhoneUI()
        {
            try
            {
                // Unlike the other commands, a failure here is only logged and not rethrown.
                PF_MiAUDIO_RC rc = PFMiAUDIO.Show_5220_Display(ref m_id);
                if (rc != PF_MiAUDIO_RC.SUCCESS)
                {
                    throw new InvalidOperationException("MiAudio Show5220Display failed with reason code " + rc.ToString());
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Error, "SoftphoneInstance::ShowPhoneUI {0} {1}", exc.Message, exc.StackTrace);
            }
        }
        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Timer callback, run on a thread-pool thread each period. It fetches the library's voice
        /// statistics and writes them as one block of informational log lines, or logs the error
        /// code and skips the block if GetVoiceStats fails.
        /// </summary>
        private void flushVoiceStats(object state)
        {
            PF_VOICE_STATS voiceStats = new PF_VOICE_STATS();
            PF_MiAUDIO_RC retVal = PFMiAUDIO.GetVoiceStats(ref m_id, ref voiceStats);
            if (retVal != PF_MiAUDIO_RC.SUCCESS)
            {
                Logger.Log(Level.Error, "SoftphoneInstance::flushVoiceStats - GetVoiceStats returned error " + retVal.ToString());
                return;
            }

            Logger.Log(Level.Informational, "+++++++++++++++++++++++++++++ Starting Voice Stats +++++++++++++++++++++++++++++");
            Logger.Log(Level.Informational, "Avg send delay = {0} ms", voiceStats.m_avgCrossConnectTXDelay);
            Logger.Log(Level.Informational, "Max send delay = {0} ms", voiceStats.m_maxCrossConnectTXDelay);
            Logger.Log(Level.Informational, "Avg receive delay = {0} ms", voiceStats.m_avgCrossConnectRXDelay);
            Logger.Log(Level.Informational, "Max receive delay = {0} ms", voiceStats.m_maxCrossConnectRXDelay);
            Logger.Log(Level.Informational, "Lost packet count = {0}", voiceStats.m_packetLossCount);
            Logger.Log(Level.Informational, "Avg bytes lost = {0}", voiceStats.m_avgBytesLost);
            Logger.Log(Level.Informational, "Max consecutive packet drop count = {0}", voiceStats.m_maxConsecutivePacketDrop);
            Logger.Log(Level.Informational, "5+ consecutive packet drop count = {0}", voiceStats.m_5PlusConsecutivePacketDrop);
            Logger.Log(Level.Informational, "10+ consecutive packet drop count = {0}", voiceStats.m_10PlusConsecutivePacketDrop);
            Logger.Log(Level.Informational, "Avg bytes in queue = {0}", voiceStats.m_avgBytesInQueue);            
            Logger.Log(Level.Informational, "Avg TX send execution time = {0} ms", voiceStats.m_avgTXDelay);
            Logger.Log(Level.Informational, "Max TX send execution time = {0} ms", voiceStats.m_maxTXDelay);
            Logger.Log(Level.Informational, "Avg RX delay time = {0} ms", voiceStats.m_avgRXDelay);
            Logger.Log(Level.Informational, "Max RX delay time = {0} ms", voiceStats.m_maxRXDelay);
            Logger.Log(Level.Informational, "+++++++++++++++++++++++++++++ Ending Voice Stats +++++++++++++++++++++++++++++");
        }

        /// <summary>
        /// Reader thread loop: it waits for the native signal, drains every queued native message
        /// into m_events, and repeats. An Interrupt from OpenPhone's failure path or from
        /// ClosePhone ends the loop.
        /// </summary>
        private void getEvents()
        {
            PF_MiAUDIO_EVENT evt;
            evt = new PF_MiAUDIO_EVENT();
            PF_MiAUDIO_RC rc = PF_MiAUDIO_RC.SUCCESS;

            try
            {
                while (true)
                {
                    // Returns when signalled or after 5000 ms, whichever comes first, so the
                    // native queue is drained at least every five seconds even without a signal.
                    m_event.WaitOne(5000);
                    rc = PF_MiAUDIO_RC.SUCCESS;

                    // The lock is held for the whole drain, so the handler thread never copies a
                    // partly drained batch.
                    lock (m_events)
                    {
                        while (rc == PF_MiAUDIO_RC.SUCCESS)
                        {
                            // Draining continues while GetEvent returns SUCCESS. NO_EVENTS ends it
                            // quietly; any other code is logged, ends this drain, and the loop
                            // goes back to waiting.
                            rc = PFMiAUDIO.GetEvent(ref m_id, ref evt);
                            if (rc == PF_MiAUDIO_RC.SUCCESS)
                            {
                                // The two error messages are dropped, and a message already
                                // pending is not added again. For example, START_PLAY, STOP_PLAY,
                                // START_PLAY arriving before a batch is taken leaves START_PLAY,
                                // STOP_PLAY, in order of first arrival.
                                if (evt.m_MSG != PF_MiAUDIO_MSG.ERROR_ALERT_EVENT_QUEUE_OVERAN &&
                                    evt.m_MSG != PF_MiAUDIO_MSG.ERROR_INVALID_SHARED_MEM_MSG &&
                                    !m_events.Contains(evt.m_MSG))
                                {
                                    m_events.Add(evt.m_MSG);
                                    // PulseAll wakes handleEvents from Monitor.Wait, which can
                                    // resume only after this lock is released.
                                    Monitor.PulseAll(m_events);
                                }
                            }
                            else if (rc != PF_MiAUDIO_RC.NO_EVENTS)
                            {
                                Logger.Log(Level.Error, "SoftphoneInstance::getEvents - MiAudio GetEvents has returned with code " + rc.ToString());
                            }
                        }
                    }
                }
            }
            catch (ThreadInterruptedException)
            {

            }
        }

        /// <summary>
        /// Reads a fresh status struct from the library. A failure becomes an
        /// InvalidOperationException: OpenPhone lets it propagate, and processEvent catches and
        /// logs it.
        /// </summary>
        private PF_MiAUDIO_STATUS getPhoneStatus()
        {
            PF_MiAUDIO_STATUS stat = new PF_MiAUDIO_STATUS();
            PF_MiAUDIO_RC rc = PFMiAUDIO.GetStatus(ref m_id, ref stat);
            if (rc != PF_MiAUDIO_RC.SUCCESS)
            {
                throw new InvalidOperationException("MiAudio GetStatus returned with code " + rc.ToString());
            }

            return stat;
        }

        /// <summary>
        /// Handler thread loop: it waits for pending messages, takes them as a batch, and
        /// dispatches each one through processEvent.
        /// </summary>
        private void handleEvents()
        {
            try
            {
                while (true)
                {
                    lock (m_events)
                    {
                        // It waits only when the list is empty; messages added while nothing was
                        // waiting are picked up without a pulse.
                        if (m_events.Count == 0)
                        {
                            Monitor.Wait(m_events);
                        }
                    }

                    // The sleep is outside the lock, so getEvents can keep adding messages.
                    // Messages arriving in these 500 ms join the same batch, and duplicates
                    // collapse into one.
                    Thread.Sleep(500);

                    lock (m_events)
                    {
                        // The batch is copied and the shared list cleared under the lock, then
                        // processed outside it, so slow subscribers do not hold up getEvents.
                        m_tempEventList.Clear();
                        foreach (PF_MiAUDIO_MSG msg in m_events)
                        {
                            m_tempEventList.Add(msg);
                        }
                        m_events.Clear();
                    }

                    foreach (PF_MiAUDIO_MSG msg in m_tempEventList)
                    {
                        processEvent(msg);
                    }
                }
            }
            catch (ThreadInterruptedException)
            {

            }
        }

        /// <summary>
        /// Runs on the handler thread, and subscribers are called synchronously, so a slow handler
        /// delays every later message in the batch and the next batch.
        /// </summary>
        private void processEvent(PF_MiAUDIO_MSG msg)
        {
            switch (msg)
            {
                case PF_MiAUDIO_MSG.START_PLAY:
                    // The name is whatever PlayAudio last stored, read under the lock; it is empty
                    // if no play was requested through this instance.
                    string filename = string.Empty;
                    lock (m_syncObject)
                    {
                        filename = m_strAudioFilePlay;
                    }

                    AudioFileEventArgs playEvt = new AudioFileEventArgs(filename);
                    if (PlayingAudioFile != null)
                    {
                        PlayingAudioFile(this, playEvt);
                    }
                    break;

                case PF_MiAUDIO_MSG.STOP_PLAY:
                    if (PlayingAudioFileFinished != null)
                    {
                        PlayingAudioFileFinished(this, EventArgs.Empty);
                    }
                    break;

                case PF_MiAUDIO_MSG.START_RECORD:
                    string recordedFilename = string.Empty;
                    lock (m_syncObject)
                    {
                        recordedFilename = m_strAudioFileRecord;
                    }

                    AudioFileEventArgs recordEvt = new AudioFileEventArgs(recordedFilename);
                    if (RecordingAudio != null)
                    {
                        RecordingAudio(this, recordEvt);
                    }
                    break;

                case PF_MiAUDIO_MSG.STOP_RECORD:
                    if (RecordingAudioFinished != null)
                    {
                        RecordingAudioFinished(this, EventArgs.Empty);
                    }
                    break;

                case PF_MiAUDIO_MSG.MINET_CONFIG_CHANGED:
                    // The fresh status is fetched outside the lock and swapped in under it. The
                    // old and new values are then compared outside the lock, so subscribers run
                    // without holding m_syncObject.
                    try
                    {
                        PF_MiAUDIO_STATUS oldState;
                            
                        PF_MiAUDIO_STATUS newState = getPhoneStatus();
                        Logger.Log(Level.Verbose, "Handling MINET_CONFIG_CHANGED new status: {0} - {1}", newState.m_strLCDDisplayLine1, newState.m_strLCDDisplayLine2);
                        lock (m_syncObject)
                        {
                            oldState = m_status;
                            m_status = newState;
                        }

                        comparePhoneStatus(oldState, newState);
                    }
                    catch (Exception exc)
                    {
                        // If GetStatus fails, m_status keeps its old value and no change events
                        // are raised for this message.
                        Logger.Log(Level.Error, "SoftphoneInstance::processEvent {0} {1}", exc.Message, exc.StackTrace);
                    }
                    break;

                case PF_MiAUDIO_MSG.RX_AUDIO_OPEN:
                case PF_MiAUDIO_MSG.RX_AUDIO_CLOSE:
                case PF_MiAUDIO_MSG.TX_AUDIO_OPEN:
                case PF_MiAUDIO_MSG.TX_AUDIO_CLOSE:
                    try
                    {
                        bool isRXOpen = false;
                        bool isTXOpen = false;

                        // Any of the four RX/TX messages leads to one event carrying both current
                        // flags. The fresh status is not stored, so m_status and GetState keep the
                        // older RX/TX values until the next configuration change.
                        PF_MiAUDIO_STATUS newState = getPhoneStatus();
                        lock (m_syncObject)
                        {
                            isRXOpen = newState.m_bReceiveOpen == PF_BOOL_TYPE.TRUE;
                            isTXOpen = newState.m_bTransmitOpen == PF_BOOL_TYPE.TRUE;
                        }

                        if (RXTXChannelsStateChanged != null)
                        {
                            RXTXChannelsStateChanged(this,new RXTXChannelEventArgs(isRXOpen,isTXOpen));
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.Log(Level.Error, "SoftphoneInstance::processEvent {0} {1}", exc.Message, exc.StackTrace);
                    }
                    break;

                case PF_MiAUDIO_MSG.MINET_CHANNEL_NOT_CONNECTED_ANY_PBX:
                    // Each channel message maps to one ePhoneState and carries the directory
                    // number and switch IP held in m_id.
                    OnPhoneStateChanged(new PhoneStateChangedEventArgs(ePhoneState.NotConnected,m_id.m_strDN,m_id.m_strSwitchIP));
                    break;

                case PF_MiAUDIO_MSG.MINET_CHANNEL_CONNECTED_TO_PBX:
                    OnPhoneStateChanged(new PhoneStateChangedEventArgs(ePhoneState.Connected, m_id.m_strDN, m_id.m_strSwitchIP));
                    break;

                case PF_MiAUDIO_MSG.MINET_CHANNEL_FAILING_OVER_TO_SECONDARY_PBX:
                    OnPhoneStateChanged(new PhoneStateChangedEventArgs(ePhoneState.FailingToSecondary, m_id.m_strDN, m_id.m_strSwitchIP));
                    break;

                case PF_MiAUDIO_MSG.MINET_CHANNEL_FALLING_BACK_TO_PRIMARY_PBX:
                    OnPhoneStateChanged(new PhoneStateChangedEventArgs(ePhoneState.HomingBack, m_id.m_strDN, m_id.m_strSwitchIP));
                    break;

                // Ignored here; display text reaches subscribers through comparePhoneStatus when
                // MINET_CONFIG_CHANGED arrives.
                case PF_MiAUDIO_MSG.MINET_DISPLAY_CHANGED:
                    break;
            }
        }

        /// <summary>
        /// Turns one old/new status pair into events: hook switch only when it changed, display
        /// always, and each lamp only when its value changed.
        /// </summary>
        private void comparePhoneStatus(PF_MiAUDIO_STATUS oldState, PF_MiAUDIO_STATUS newState)
        {
            if (HookSwitchStateChanged != null)
            {
                // The flag passed is true when the handset is no longer off hook, the same
                // inversion GetState uses.
                if (oldState.m_bHandsetOffHook != newState.m_bHandsetOffHook)
                {
                    HookSwitchStateChanged(this, new SwitchChangedEventArgs(newState.m_bHandsetOffHook == PF_BOOL_TYPE.FALSE));
                }
            }

            // Always pass back the display. The display uses both lines to pass back info so there could be a change
            // on one, but not the other. Not going to bother checking against the old state to find out which one
            // had actually changed. Just pass them both back.
            if (DisplayChanged != null)
            {                
                DisplayChanged(this, new DisplayChangedEventArgs(m_id.m_strDN,m_id.m_strSwitchIP,
                    new string[]{newState.m_strLCDDisplayLine1,
                                newState.m_strLCDDisplayLine2}));
            }

            // The lamp-to-button mapping matches PressButton. For example, the prime line LED
            // going from IDLE to RINGING raises one LampStateChanged for LineAppereance1, and
            // unchanged lamps raise nothing.
            checkLampState(ePhoneButtons.LineAppereance1, (int)oldState.m_ePrimeLineLED, (int)newState.m_ePrimeLineLED);
            checkLampState(ePhoneButtons.LineAppereance2, (int)oldState.m_eKeyLine01LED, (int)newState.m_eKeyLine01LED);
            checkLampState(ePhoneButtons.LineAppereance3, (int)oldState.m_eKeyLine02LED, (int)newState.m_eKeyLine02LED);
            checkLampState(ePhoneButtons.LineAppereance4, (int)oldState.m_eKeyLine03LED, (int)newState.m_eKeyLine03LED);
            checkLampState(ePhoneButtons.LineAppereance5, (int)oldState.m_eKeyLine04LED, (int)newState.m_eKeyLine04LED);
            checkLampState(ePhoneButtons.LineAppereance6, (int)oldState.m_eKeyLine05LED, (int)newState.m_eKeyLine05LED);
            checkLampState(ePhoneButtons.LineAppereance7, (int)oldState.m_eKeyLine06LED, (int)newState.m_eKeyLine06LED);
            checkLampState(ePhoneButtons.LineAppereance8, (int)oldState.m_eKeyLine07LED, (int)newState.m_eKeyLine07LED);
            checkLampState(ePhoneButtons.LineAppereance9, (int)oldState.m_eKeyLine08LED, (int)newState.m_eKeyLine08LED);
            checkLampState(ePhoneButtons.LineAppereance10, (int)oldState.m_eKeyLine09LED, (int)newState.m_eKeyLine09LED);
            checkLampState(ePhoneButtons.LineAppereance11, (int)oldState.m_eKeyLine10LED, (int)newState.m_eKeyLine10LED);
            checkLampState(ePhoneButtons.LineAppereance12, (int)oldState.m_eKeyLine11LED, (int)newState.m_eKeyLine11LED);
            checkLampState(ePhoneButtons.LineAppereance13, (int)oldState.m_eKeyLine12LED, (int)newState.m_eKeyLine12LED);
            checkLampState(ePhoneButtons.LineAppereance14, (int)oldState.m_eKeyLine13LED, (int)newState.m_eKeyLine13LED);
            checkLampState(ePhoneButtons.Microphone, (int)oldState.m_eMicrophoneLED, (int)newState.m_eMicrophoneLED);
            // The ringer LED is reported under ePhoneButtons.Ringer. The microphone LED is
            // reported under Microphone.
            checkLampState(ePhoneButtons.Ringer, (int)oldState.m_eRingerLED, (int)newState.m_eRingerLED);
        }

        /// <summary>
        /// Raises nothing when there are no subscribers or the values are equal. Otherwise the new
        /// native value is cast numerically to eLampState rather than passed through convert.
        /// </summary>
        private void checkLampState(ePhoneButtons lampToCheck, int oldState, int newState)
        {
            if (LampStateChanged != null)
            {
                if (oldState != newState)
                {
                    LampStateChanged(this, new LampStateChangedEventArgs((eLampState)newState, lampToCheck));
                }
            }
        }
        #endregion

        #region Variables
 
        /// <summary>
        /// Phone identity filled by OpenPhone and passed by reference to every native call.
        /// </summary>
        private PF_MiAUDIO_ID m_id;
        /// <summary>
        /// Last status snapshot; written in OpenPhone and on MINET_CONFIG_CHANGED, and read under
        /// m_syncObject.
        /// </summary>
        private PF_MiAUDIO_STATUS m_status;
        /// <summary>
        /// Auto-reset event whose handle the native library receives in Open; getEvents waits on
        /// it.
        /// </summary>
        private AutoResetEvent m_event;
        /// <summary>
        /// Reader thread running getEvents.
        /// </summary>
        private Thread m_eventThread;

        /// <summary>
        /// Handler thread running handleEvents.
        /// </summary>
        private Thread m_eventHandlerThread;

        /// <summary>
        /// Null until ConnectAudioDevices succeeds and again after DisconnectAudioDevices.
        /// </summary>
        private int? m_iSpeakerID;
        private int? m_iMicrophoneID;

        /// <summary>
        /// Guards m_status, the device IDs and the audio file names. The message list uses its own
        /// monitor instead.
        /// </summary>
        private object m_syncObject = new object();
        /// <summary>
        /// Pending de-duplicated messages, filled by getEvents and emptied by handleEvents, locked
        /// on itself.
        /// </summary>
        private List<PF_MiAUDIO_MSG> m_events;
        /// <summary>
        /// Reused batch buffer, touched only by the handler thread.
        /// </summary>
        private List<PF_MiAUDIO_MSG> m_tempEventList;

        /// <summary>
        /// An empty string means nothing is playing or recording, as far as this class was told.
        /// </summary>
        private string m_strAudioFilePlay = string.Empty;
        private string m_strAudioFileRecord = string.Empty;

        private bool m_bMiConnected;
        private ePhoneState m_phoneState;
        /// <summary>
        /// Periodic voice statistics logger, started by OpenPhone when enabled and disposed by
        /// ClosePhone.
        /// </summary>
        private Timer m_voiceStatsTimer;
        #endregion
    }
}
