/*
 * Drives a phone emulation service through a native library reached by P/Invoke, and turns the
 * messages the library queues into .NET events. OpenPhone initializes the library, starts a reader
 * thread and a handler thread, opens the phone with a wait handle, and then blocks until the
 * handler thread signals that a reply arrived. The reader thread drains native messages into a
 * locked list. The handler thread copies that list in batches and dispatches each message,
 * updating the cached status, phone state and microphone flag and raising events. Commands such as
 * button presses, dialing, playback and device selection call the library directly on the caller's
 * thread and log failures instead of throwing. When the service reports a start after a successful
 * open, the phone is registered again and its audio devices are reconnected on a pool thread.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Common.WaveLib;
using jaltaRen.WinForms.Wizards.Common;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'type_or_member'
namespace jaltaRen.WinForms.SoftPhone
    {
    /// <summary>
    /// Implements IPhoneConnection over the native library. One instance holds one phone identity
    /// in m_id, which is passed by reference to the native phone commands so the library can read
    /// it and update it.
    /// </summary>
    public class SharedMemoryConnector : IPhoneConnection, IDisposable{
        /// <summary>
        /// Static, so it is shared by every instance. It is raised synchronously on the handler
        /// thread after a connected-to-PBX message, once GetIPPhoneInfo has refreshed m_id
        /// successfully.
        /// </summary>
        public static event EventHandler<PhoneResiliencyInfodEventArgs> 
            PhoneResiliencyInfoReceived;

        /// <summary>
        /// Static. It is raised with true after a service-start message has been handled by
        /// re-registration, and with false when the stop message arrives.
        /// </summary>
        public static event EventHandler<MiAudioServiceStatusChangedEventArgs> 
            MiAudioServiceStatusChanged;

        /// <summary>
        /// Static. It is raised with empty arguments on the handler thread when the library sends
        /// its exception message.
        /// </summary>
        public static event EventHandler MiAudioExceptionReceived;



        /// <summary>
        /// Raised synchronously on the handler thread. m_phoneState changes on these messages only
        /// when this event has a subscriber.
        /// </summary>
        public event EventHandler<PhoneStateChangedEventArgs> PhoneStateChanged;

        /// <summary>
        /// Raised asynchronously, with one BeginInvoke per subscriber, by ConnectAudioDevices on
        /// success and by DisconnectAudioDevices in every case.
        /// </summary>
        public event EventHandler<AudioDeviceChangedEventArgs> AudioDeviceChanged;

        public event EventHandler<AudioFileEventArgs> PlayingAudioFile;

        public event EventHandler PlayingAudioFileFinished;

        public event EventHandler<AudioFileEventArgs> RecordingAudio;

        public event EventHandler RecordingAudioFinished;

        /// <summary>
        /// Raised asynchronously by ReconnectMic and DisconnectMic whatever the return code, and
        /// synchronously on the handler thread for the connected and disconnected microphone
        /// messages.
        /// </summary>
        public event EventHandler<SwitchChangedEventArgs> MicConnectionStateChanged;

        /// <summary>
        /// Raised only with TX_OPEN. The other audio channel messages are only logged.
        /// </summary>
        public event EventHandler<RXTXChannelEventArgs> RXTXChannelsStateChanged;

        /// <summary>
        /// Raised for every configuration-change message, even when the two LCD lines did not
        /// change.
        /// </summary>
        public event EventHandler<DisplayChangedEventArgs> DisplayChanged;

        /// <summary>
        /// The argument is true when the handset is now on hook, which means the new off-hook flag
        /// is FALSE.
        /// </summary>
        public event EventHandler<SwitchChangedEventArgs> HookSwitchStateChanged;

        /// <summary>
        /// Raised once for each lamp whose value differs between the old cached status and the new
        /// one.
        /// </summary>
        public event EventHandler<LampStateChangedEventArgs> LampStateChanged;

        /// <summary>
        /// Last PBX connection state set by processEvent. Reset sets it to NotConnected, and it
        /// changes only while PhoneStateChanged has subscribers.
        /// </summary>
        private ePhoneState m_phoneState;
        /// <summary>
        /// Phone identity handed by reference to native calls. OpenPhone fills it from its
        /// parameters with phone ID 0, and GetIPPhoneInfo overwrites it with the library's data.
        /// </summary>
        private PF_MiAUDIO_ID m_id;
        /// <summary>
        /// Cached status read by State. It is refreshed only by OpenPhone, by ReRegisterPhone and
        /// by a configuration-change message, never by reading State.
        /// </summary>
        private PF_MiAUDIO_STATUS m_status;
        /// <summary>
        /// Its raw handle is given to the native Open. The reader thread waits on it for at most
        /// 500 ms per pass.
        /// </summary>
        private AutoResetEvent m_event;
        /// <summary>
        /// Reader thread. Its loop exits as soon as this field no longer refers to it, which is how
        /// ClosePhone, a failed OpenPhone or a later open retire an old reader.
        /// </summary>
        private Thread m_eventThread;
        /// <summary>
        /// Stop flag read by both loops. ClosePhone and a failed OpenPhone set it, and Reset clears
        /// it.
        /// </summary>
        private bool m_interruptThreads;
        /// <summary>
        /// Handler thread, retired by the same identity check as the reader.
        /// </summary>
        private Thread m_eventHandlerThread;
        /// <summary>
        /// Speaker and microphone names from the last successful ConnectAudioDevices. State reports
        /// them, and ReConnectAudioDevices reuses them after a service start. They are empty after
        /// Reset or after a successful disconnect.
        /// </summary>
        private string m_iSpeakerID;
        private string m_iMicrophoneID;
        /// <summary>
        /// File last passed to PlayAudio, emptied by StopAudio. When it is not empty, State reports
        /// playback, and the START_PLAY event carries this name.
        /// </summary>
        private string m_strAudioFilePlay;
        private string m_strAudioFileRecord;
        /// <summary>
        /// Messages queued by the reader for the handler. The list is also the lock and the Monitor
        /// target shared by the two threads.
        /// </summary>
        private List<PF_MiAUDIO_MSG> m_events;
        /// <summary>
        /// Scratch copy used only by the handler thread, so that messages are dispatched outside
        /// the lock.
        /// </summary>
        private List<PF_MiAUDIO_MSG> m_tempEventList;
        /// <summary>
        /// Set only by the connected and disconnected microphone messages, and only when
        /// MicConnectionStateChanged has subscribers.
        /// </summary>
        private bool m_bMicConnected;
        /// <summary>
        /// Set by processEvent for most reply messages and waited on by
        /// WaitForMiAudioEmulationServer. Each Reset creates a new one.
        /// </summary>
        private AutoResetEvent m_completionSignal;
        /// <summary>
        /// Becomes true once OpenPhone has received its first reply. Until then, a service-start
        /// message is ignored.
        /// </summary>
        private bool m_breRegisterPhoneOnStart;


        /// <summary>
        /// Opens the phone and blocks for up to timeoutSecs seconds for the first reply. It never
        /// throws: any failure, including a timeout, is logged, the stop flag is set and both
        /// thread fields are cleared. A failure before the first reply leaves re-registration
        /// disabled; a failure in the final GetIPPhoneInfo leaves it enabled.
        /// </summary>
        public void OpenPhone(string nicIP, string strDN, string strIPPBX, string strRegCode, string strReplacementCode, bool useQoS, int timeoutSecs, string mac)
        {						
            // Runs first so that a fresh completion signal exists and the stop flag is clear
            // before any thread starts.
            Reset();

            // New lists and a new wait handle for each open. A reader or handler still running
            // from an earlier open leaves at its next identity check, because the thread fields
            // are replaced or null.
            m_events = new List<PF_MiAUDIO_MSG>();
            m_tempEventList = new List<PF_MiAUDIO_MSG>();
            m_event = new AutoResetEvent(false);

            // The raw handle as a 32-bit int, which is the parameter type the native Open
            // declares.
            var hEvent = m_event.SafeWaitHandle.DangerousGetHandle().ToInt32();

            // Threads are only created here and started after Init succeeds. A held thread that is
            // still alive is kept instead of being replaced.
            if (m_eventThread == null || !m_eventThread.IsAlive)
            {
                m_eventThread = new Thread(getEvents) { IsBackground = true };
            }

            if (m_eventHandlerThread == null || !m_eventHandlerThread.IsAlive)
            {
                m_eventHandlerThread = new Thread(handleEvents) { IsBackground = true };
            }


            // Phone ID 0 is sent to the library, and later GetIPPhoneInfo reads the phone back by
            // the ID held in m_id.
            m_id.m_iPhoneID = 0;

            m_id.m_strNICIP = nicIP;
            m_id.m_strDN = strDN;

            m_id.m_strSwitchIP = strIPPBX;
            m_id.m_strRegistrationCode = strRegCode;
            m_id.m_strReplacementCode = strReplacementCode;


            // The QoS choice is passed as 1 or 0.
            m_id.m_iQOS = useQoS ? 1 : 0;
            m_id.m_strMacAddress = mac;


            try
            {        
                // Init must succeed before the threads start. A failure throws into the catch
                // below, so neither thread is started.
                PF_MiAUDIO_RC returnCode = MiAudioSharedMemoryInterface.Init(PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP);

                if (returnCode != PF_MiAUDIO_RC.SUCCESS)
                {
                    throwSoftPhoneException(string.Format("Failed to Initialize with code {0}", returnCode));                    
                }

                // Both threads start before Open so that the handler is already running when the
                // reply arrives. Otherwise the wait below could only time out.
                m_eventThread.Start();
                m_eventHandlerThread.Start();

                // m_id is passed by reference, so the library may update it during Open.
                returnCode = MiAudioSharedMemoryInterface.Open(ref m_id, hEvent);

                if (returnCode != PF_MiAUDIO_RC.SUCCESS)
                {
                    throwSoftPhoneException(string.Format("Failed to send OpenPhone command with code {0}", returnCode));
                }              
                  
                // Returns as soon as any message that sets the completion signal is processed,
                // including MIAUDIO_CMD_FAIL or MINET_CHANNEL_NOT_CONNECTED_ANY_PBX. It therefore
                // confirms a reply, not a successful registration. For example, timeoutSecs 20
                // becomes WaitOne(20000).
                WaitForMiAudioEmulationServer("OpenPhone", timeoutSecs);

                // From here on, a service-start message triggers ReRegisterPhone.
                m_breRegisterPhoneOnStart = true;

                // Seeds the cached status that State reads and that the first configuration-change
                // comparison uses as the old value.
                m_status = getPhoneStatus();
                                          

                // Replaces m_id with the library's data for the phone ID it holds.
                returnCode = MiAudioSharedMemoryInterface.GetIPPhoneInfo(m_id.m_iPhoneID, ref m_id);

                if (returnCode != PF_MiAUDIO_RC.SUCCESS)
                {
                    throwSoftPhoneException(string.Format("Failed to send GetIPPhoneInfo command with code {0}", returnCode));
                }                                
            }
            catch (Exception exc)
            {
                // Retires both threads: each loop sees the flag or the cleared field at its next
                // pass. Clearing the fields also lets the next OpenPhone create new threads.
                m_interruptThreads = true;
                m_eventThread = null;
                m_eventHandlerThread = null;

                Logger.Log(Level.Exception,  "{0} {1}", exc.Message, exc.StackTrace);
            }
        }

        /// <summary>
        /// Restores per-open state and is called first by OpenPhone. It does not touch m_id, the
        /// lists or the threads.
        /// </summary>
        private void Reset() {

            m_phoneState = ePhoneState.NotConnected;

            m_iSpeakerID = string.Empty;
            m_iMicrophoneID = string.Empty;

            m_strAudioFilePlay = string.Empty;
            m_strAudioFileRecord = string.Empty;

            m_bMicConnected = false;

            // A new AutoResetEvent, so that a signal left over from an earlier session cannot
            // satisfy the first wait.
            m_completionSignal = new AutoResetEvent(false);

            m_breRegisterPhoneOnStart = false;

            m_interruptThreads = false;
        }

        /// <summary>
        /// Retires both threads, which notice at their next loop pass, then sends Close. The cached
        /// status and m_id are kept.
        /// </summary>
        public void ClosePhone()
        {        
            m_interruptThreads = true;
            m_eventThread = null;
            m_eventHandlerThread = null;


            // m_strSwitchIP is null until OpenPhone assigns it, so Close is skipped when no open
            // was attempted or when the PBX address passed in was null.
            if (m_id.m_strSwitchIP != null)
            {
                // A failed Close is only logged. Nothing is thrown and no state is rolled back.
                PF_MiAUDIO_RC returnCode = MiAudioSharedMemoryInterface.Close(ref m_id);

                if (returnCode != PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Exception, "Failed to send Close command with code " + returnCode);
                }
            }
        }

        public void Dispose()
        {

        }

        /// <summary>
        /// Connects the named input and output devices. On a failing return code the thrown
        /// exception is caught here, the stored names stay as they were and no event is raised.
        /// </summary>
        public void ConnectAudioDevices(jaltaRen.Common.WaveLib.WaveDeviceInfo inputDevice, jaltaRen.Common.WaveLib.WaveDeviceInfo outputDevice)
        {
                PF_MiAUDIO_DEVICENAME audioDevices;

                // The input device is stored as the microphone and the output device as the
                // speaker.
                audioDevices.InputDeviceName = inputDevice.DeviceName;
                audioDevices.OutputDeviceName = outputDevice.DeviceName;
    
                try
                {
                    PF_MiAUDIO_RC returnCode = MiAudioSharedMemoryInterface.ConnectToSpeakerAndMicrophone(ref m_id, audioDevices);

                    if (returnCode != PF_MiAUDIO_RC.SUCCESS)
                    {
                        throwSoftPhoneException("Failed to send ConnectAudioDevices command with code " + returnCode);
                    }

                    // Names are recorded only after the library accepted the command.
                    m_iSpeakerID = outputDevice.DeviceName;
                    m_iMicrophoneID = inputDevice.DeviceName;


                    if (AudioDeviceChanged != null)
                    {
                        // Each subscriber is invoked separately through BeginInvoke, so this
                        // caller does not wait for the handlers. EndInvoke in the callback
                        // completes each asynchronous call.
                        foreach (EventHandler<AudioDeviceChangedEventArgs> handler in AudioDeviceChanged.GetInvocationList())
                            handler.BeginInvoke(this, new AudioDeviceChangedEventArgs(m_iSpeakerID, m_iMicrophoneID), result =>
                        {
                            handler.EndInvoke(result);


                        }, null);
                    }

                }
                catch (Exception exc)
                {
                    Logger.Log(Level.Exception,  "{0} {1}", exc.Message, exc.StackTrace);
                }

          
        }

        /// <summary>
        /// Names are cleared only when the library accepts the command. The event with null names
        /// is raised either way.
        /// </summary>
        public void DisconnectAudioDevices()
        {
            try
            {
                PF_MiAUDIO_RC returnCode = MiAudioSharedMemoryInterface.DisconnectFromSpeakerAndMicrophone(ref m_id);

                if (returnCode != PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Exception, "Failed to send DisconnectAudioDevices command with code " + returnCode);
                }
                else
                {               
                    m_iSpeakerID = string.Empty;
                    m_iMicrophoneID = string.Empty;
                }

                // Raised even after a failed disconnect, while State keeps reporting the old
                // device names.
                if (AudioDeviceChanged != null)
                {
                    foreach (EventHandler<AudioDeviceChangedEventArgs> handler in AudioDeviceChanged.GetInvocationList())
                        handler.BeginInvoke(this, new AudioDeviceChangedEventArgs(null, null), result =>
                    {
                        handler.EndInvoke(result);

                    }, null);
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Exception,  "{0} {1}", exc.Message, exc.StackTrace);
            }
        }

        /// <summary>
        /// Maps an interface button to a native press. A button with no case, such as Ringer,
        /// leaves returnCode at SUCCESS and strCmd empty, so nothing is sent and nothing is logged.
        /// </summary>
        public void PressButton(ePhoneButtons button)
        {        
            try
            {
                PF_MiAUDIO_RC returnCode = PF_MiAUDIO_RC.SUCCESS;
                string strCmd = string.Empty;

                switch (button)
                {
                    // LineAppereance1 uses the separate prime-line call. The key lines are offset
                    // by one: LineAppereance2 goes to LINE_01 and LineAppereance14 to LINE_13, the
                    // same pairing comparePhoneStatus uses for lamps.
                    case ePhoneButtons.LineAppereance1:
                        returnCode = MiAudioSharedMemoryInterface.PressPrimeLineButton(ref m_id);
                        strCmd = "Press LineAppereance1";
                        break;
                    case ePhoneButtons.LineAppereance2:
                        returnCode = MiAudioSharedMemoryInterface.PressLineButton(ref m_id, PF_5220_KEYS.LINE_01);
                        strCmd = "Press LineAppereance2";
                        break;
                    case ePhoneButtons.LineAppereance3:
                        returnCode = MiAudioSharedMemoryInterface.PressLineButton(ref m_id, PF_5220_KEYS.LINE_02);
                        strCmd = "Press LineAppereance3";
                        break;
                    case ePhoneButtons.LineAppereance4:
                        returnCode = MiAudioSharedMemoryInterface.PressLineButton(ref m_id, PF_5220_KEYS.LINE_03);
                        strCmd = "Press LineAppereance4";
                        break;
                    case ePhoneButtons.LineAppereance5:
                        returnCode = MiAudioSharedMemoryInterface.PressLineButton(ref m_id, PF_5220_KEYS.LINE_04);
                        strCmd = "Press LineAppereance5";
                        break;
                    case ePhoneButtons.LineAppereance6:
                        returnCode = MiAudioSharedMemoryInterface.PressLineButton(ref m_id, PF_5220_KEYS.LINE_05);
                        strCmd = "Press LineAppereance6";
                        break;
                    case ePhoneButtons.LineAppereance7:
                        returnCode = MiAudioSharedMemoryInterface.PressLineButton(ref m_id, PF_5220_KEYS.LINE_06);
                        strCmd = "Press LineAppereance7";
                        break;
                    case ePhoneButtons.LineAppereance8:
                        returnCode = MiAudioSharedMemoryInterface.PressLineButton(ref m_id, PF_5220_KEYS.LINE_07);
                        strCmd = "Press LineAppereance8";
                        break;
                    case ePhoneButtons.LineAppereance9:
                        returnCode = MiAudioSharedMemoryInterface.PressLineButton(ref m_id, PF_5220_KEYS.LINE_08);
                        strCmd = "Press LineAppereance9";
                        break;
                    case ePhoneButtons.LineAppereance10:
                        returnCode = MiAudioSharedMemoryInterface.PressLineButton(ref m_id, PF_5220_KEYS.LINE_09);
                        strCmd = "Press LineAppereance10";
                        break;
                    case ePhoneButtons.LineAppereance11:
                        returnCode = MiAudioSharedMemoryInterface.PressLineButton(ref m_id, PF_5220_KEYS.LINE_10);
                        strCmd = "Press LineAppereance11";
                        break;
                    case ePhoneButtons.LineAppereance12:
                        returnCode = MiAudioSharedMemoryInterface.PressLineButton(ref m_id, PF_5220_KEYS.LINE_11);
                        strCmd = "Press LineAppereance12";
                        break;
                    case ePhoneButtons.LineAppereance13:
                        returnCode = MiAudioSharedMemoryInterface.PressLineButton(ref m_id, PF_5220_KEYS.LINE_12);
                        strCmd = "Press LineAppereance13";
                        break;
                    case ePhoneButtons.LineAppereance14:
                        returnCode = MiAudioSharedMemoryInterface.PressLineButton(ref m_id, PF_5220_KEYS.LINE_13);
                        strCmd = "Press LineAppereance14";
                        break;
                    // SoftButton1, 2 and 3 map to LEFT, CENTER and RIGHT.
                    case ePhoneButtons.SoftButton1:
                        returnCode = MiAudioSharedMemoryInterface.PressSoftButton(ref m_id, PF_5220_SOFTBUTTON.LEFT);
                        strCmd = "Press SoftButton1";
                        break;
                    case ePhoneButtons.SoftButton2:
                        returnCode = MiAudioSharedMemoryInterface.PressSoftButton(ref m_id, PF_5220_SOFTBUTTON.CENTER);
                        strCmd = "Press SoftButton2";
                        break;
                    case ePhoneButtons.SoftButton3:
                        returnCode = MiAudioSharedMemoryInterface.PressSoftButton(ref m_id, PF_5220_SOFTBUTTON.RIGHT);
                        strCmd = "Press SoftButton3";
                        break;
                    case ePhoneButtons.SuperKey:
                        returnCode = MiAudioSharedMemoryInterface.PressSuperkeyButton(ref m_id);
                        strCmd = "Press SuperKey";
                        break;
                    case ePhoneButtons.Hold:
                        returnCode = MiAudioSharedMemoryInterface.PressHoldButton(ref m_id);
                        strCmd = "Press Hold";
                        break;
                    case ePhoneButtons.TransConf:
                        returnCode = MiAudioSharedMemoryInterface.PressTransConfButton(ref m_id);
                        strCmd = "Press TransConf";
                        break;
                    case ePhoneButtons.Cancel:
                        returnCode = MiAudioSharedMemoryInterface.PressCancelButton(ref m_id);
                        strCmd = "Press Cancel";
                        break;
                    case ePhoneButtons.Redial:
                        returnCode = MiAudioSharedMemoryInterface.PressRedialButton(ref m_id);
                        strCmd = "Press Redial";
                        break;
                    case ePhoneButtons.Speaker:
                        returnCode = MiAudioSharedMemoryInterface.PressSpeakerButton(ref m_id);
                        strCmd = "Press Speaker";
                        break;
                    case ePhoneButtons.Message:
                        returnCode = MiAudioSharedMemoryInterface.PressMessageButton(ref m_id);
                        strCmd = "Press Message";
                        break;
                    case ePhoneButtons.Microphone:
                        returnCode = MiAudioSharedMemoryInterface.PressMicrophoneButton(ref m_id);
                        strCmd = "Press Microphone";
                        break;

                }

                // The command text set in the matching case is included, so the log names the
                // button that failed.
                if (returnCode != PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Exception, "Failed to send command {0} with code {1}", strCmd, returnCode);
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Exception, "{0} {1}", exc.Message, exc.StackTrace);
            }


        }

        /// <summary>
        /// Sends one native press per character in order. For "5#1" that is '5', then '#', then
        /// '1'. A failure on one digit is logged and the remaining digits are still sent. An empty
        /// string sends nothing, and null throws inside the loop, where it is caught and logged.
        /// </summary>
        public void DialString(string digitsToDial)
        {      
            try
            {
                var backupDigitsToDial = digitsToDial;

                foreach (var nextDigit in backupDigitsToDial)
                {                   
                    // With CharSet.Ansi, each char is marshalled as a single ANSI byte.
                    PF_MiAUDIO_RC returnCode = MiAudioSharedMemoryInterface.PressDialButton(ref m_id, nextDigit);

                    if (returnCode != PF_MiAUDIO_RC.SUCCESS)
                    {
                        Logger.Log(Level.Exception, "Failed to send DialString command with code " + returnCode);
                    }
                }
            }
            catch(Exception exc)
            {
                Logger.Log(Level.Exception, "{0} {1}", exc.Message, exc.StackTrace);
            }

        }

        public void SetOnHookSwitch(bool bOnHook)
        {

        }

        /// <summary>
        /// The remembered file is cleared even when the stop command fails, so State then reports
        /// no playback.
        /// </summary>
        public void StopAudio()
        {
            try
            {
                PF_MiAUDIO_RC returnCode = MiAudioSharedMemoryInterface.StopPlayPreAnnounce(ref m_id);

                if (returnCode != PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Exception, "Failed to send StopAudio command with code " + returnCode);
                }

                m_strAudioFilePlay = string.Empty;
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Exception, "{0} {1}", exc.Message, exc.StackTrace);
            }
            
        }



        public void RecordAudio(string strFilename)
        {

        }

        public void StopRecord()
        {

        }

        /// <summary>
        /// m_bMicConnected is not changed here, only by the CONNECTED_MIC message. The true event
        /// is raised even when the command failed.
        /// </summary>
        public void ReconnectMic()
        {
            try
            {
                PF_MiAUDIO_RC returnCode = MiAudioSharedMemoryInterface.ReconnectToMicrophone(ref m_id);

                if (returnCode != PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Exception, "Failed to send ReconnectMic command with code " + returnCode);
                }

                if (MicConnectionStateChanged != null) 
                {
                    foreach (EventHandler<SwitchChangedEventArgs> handler in MicConnectionStateChanged.GetInvocationList())
                        handler.BeginInvoke(this, new SwitchChangedEventArgs(true), result =>
                    {
                        handler.EndInvoke(result);

                    }, null);
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Exception,  "{0} {1}", exc.Message, exc.StackTrace);
            }

        }

        /// <summary>
        /// As in ReconnectMic, the event is raised with false whatever the return code, and the
        /// flag waits for the DISCONNECTED_MIC message.
        /// </summary>
        public void DisconnectMic()
        {
            try
            {
                PF_MiAUDIO_RC returnCode = MiAudioSharedMemoryInterface.DisconnectFromMicrophone(ref m_id);

                if (returnCode != PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Exception, "Failed to send DisconnectMic command with code " + returnCode);
                }

                if (MicConnectionStateChanged != null)
                {
                    foreach (EventHandler<SwitchChangedEventArgs> handler in MicConnectionStateChanged.GetInvocationList())
                        handler.BeginInvoke(this, new SwitchChangedEventArgs(false), result =>
                    {
                        handler.EndInvoke(result);

                    }, null);
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Exception,  "{0} {1}", exc.Message, exc.StackTrace);
            }
            
        }

        /// <summary>
        /// Remembers the file name even when the command fails. The START_PLAY event reports
        /// whatever name is stored when that message is handled, so a second PlayAudio before then
        /// changes the reported name.
        /// </summary>
        public void PlayAudio(string fileName)
        {
            try
            {
                // Wraps the name in the file-name struct the native call takes by reference.
                PF_MiAUDIO_FILENAME file = new PF_MiAUDIO_FILENAME {m_strFILENAME = fileName};

                PF_MiAUDIO_RC returnCode = MiAudioSharedMemoryInterface.PlayPreAnnounce(ref m_id, ref file);

                if (returnCode != PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Exception, "Failed to send PlayAudio command with code " + returnCode);
                }

                m_strAudioFilePlay = fileName;
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Exception,  "{0} {1}", exc.Message, exc.StackTrace);
            }

        }

        /// <summary>
        /// A failure is logged without the return code.
        /// </summary>
        public void ShowIP5220Phone()
        {
            try
            {
                PF_MiAUDIO_RC returnCode = MiAudioSharedMemoryInterface.Show_5220_Display(ref m_id);

                if (returnCode != PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Exception, "Failed to show IP5220 phone.");
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Exception, "{0} {1}", exc.Message, exc.StackTrace);
            }
        }

        /// <summary>
        /// Uses the one-argument overload of the native hide call.
        /// </summary>
        public void HideIP5220Phone()
        {
            try
            {
                PF_MiAUDIO_RC returnCode = MiAudioSharedMemoryInterface.Hide_5220_Display(ref m_id);

                if (returnCode != PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Exception, "Failed to hide IP5220 phone.");
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Exception, "{0} {1}", exc.Message, exc.StackTrace);
            }
        }

        /// <summary>
        /// Both volumes are passed to the library unchanged; no range is enforced here.
        /// </summary>
        public void SetVolumeLevel(ushort speakerVolume, ushort micVolume)
        {
            try
            {
                PF_MiAUDIO_RC returnCode = MiAudioSharedMemoryInterface.SetVolumeLevel(ref m_id, speakerVolume, micVolume);

                if (returnCode != PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Exception, "Failed to send SetVolumeLevel command with code " + returnCode);
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Exception, "{0} {1}", exc.Message, exc.StackTrace);
            }
        }

        /// <summary>
        /// Returns the library's int directly, not a return code. It is -1 only when the call
        /// throws, for example when the library cannot be loaded.
        /// </summary>
        public int GetVolumeLevel(int speakerVolume)
        {
            int volumeLevel = -1;

            try
            {
                volumeLevel = MiAudioSharedMemoryInterface.GetVolumeLevel(ref m_id, speakerVolume);
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Exception, "{0} {1}", exc.Message, exc.StackTrace);
            }

            return volumeLevel;
        }

        /// <summary>
        /// Builds a snapshot from the cached m_status and the fields. Reading it makes no native
        /// call.
        /// </summary>
        public PhoneState State
        {
            get
            {
                PhoneState phoneState = new PhoneState(m_status.m_bHandsetOffHook == PF_BOOL_TYPE.FALSE,
                    m_phoneState,
                    new string[] {m_status.m_strLCDDisplayLine1, m_status.m_strLCDDisplayLine2},
                    new eLampState[]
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

                    },
                    m_iSpeakerID,
                    m_iMicrophoneID,

                    (m_status.m_bReceiveOpen == PF_BOOL_TYPE.TRUE),
                    (m_status.m_bTransmitOpen == PF_BOOL_TYPE.TRUE),
                    (m_strAudioFilePlay != string.Empty),
                    (m_strAudioFileRecord != string.Empty),
                    m_bMicConnected, m_strAudioFilePlay, m_strAudioFileRecord);

                return phoneState;
            }
        }

        /// <summary>
        /// Queries the library for a fresh status. On a failing code it logs and returns the struct
        /// as the call left it. It never throws to its callers.
        /// </summary>
        private PF_MiAUDIO_STATUS getPhoneStatus()
        {
            PF_MiAUDIO_STATUS status = new PF_MiAUDIO_STATUS();

            try
            {
                PF_MiAUDIO_RC returnCode = MiAudioSharedMemoryInterface.GetStatus(ref m_id, ref status);

                if (returnCode != PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Exception, "Failed to fetch softphone status with code " + returnCode);
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Exception, "{0} {1}", exc.Message, exc.StackTrace); 
            }

            return status;
        }

        /// <summary>
        /// Refreshes m_id. On success it raises the static event synchronously with the DN and both
        /// switch addresses. It runs on the handler thread, from the connected-to-PBX message.
        /// </summary>
        void getPhoneResiliencyInfo()
        {
            try
            {
                PF_MiAUDIO_RC returnCode = MiAudioSharedMemoryInterface.GetIPPhoneInfo(m_id.m_iPhoneID, ref m_id);

                if (returnCode != PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Exception, "Failed to fetch phone resiliency info with code " + returnCode);
                }
                else {

                    if (PhoneResiliencyInfoReceived != null){

                        PhoneResiliencyInfoReceived(this, new PhoneResiliencyInfodEventArgs(m_id.m_strDN, m_id.m_strSwitchIP, m_id.m_strSwitchIP2));

                    }
                }

            }
            catch (Exception exc)
            {
                Logger.Log(Level.Exception, "{0} {1}", exc.Message, exc.StackTrace); 
            }
        }



        /// <summary>
        /// Throws SoftPhoneException on timeout, and both callers catch it. The signal is set only
        /// from processEvent on the handler thread, so calling this on that thread would always
        /// time out.
        /// </summary>
        private void WaitForMiAudioEmulationServer(string command, int timeoutSecs)
        {
            // With an AutoResetEvent, a Set that finds no waiter stays signaled until the next
            // WaitOne. A reply to an earlier command can therefore release this wait at once.
            if (m_completionSignal.WaitOne(timeoutSecs*1000) == false)
            {
                throwSoftPhoneException(string.Format ("MiAudioEmulationServer did not respond after {0} seconds, command sent was {1}.", timeoutSecs, command));
            }
        }

        /// <summary>
        /// Copies the four known lamp values through unchanged and maps every other value to
        /// Unknown.
        /// </summary>
        private static eLampState convert(eLampState state)
        {
            eLampState result = eLampState.Unknown;
            switch (state)
            {
                case eLampState.Idle:
                    result = eLampState.Idle;
                    break;
                case eLampState.Talking:
                    result = eLampState.Talking;
                    break;
                case eLampState.Ringing:
                    result = eLampState.Ringing;
                    break;
                case eLampState.Holding:
                    result = eLampState.Holding;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Reader loop. Each pass waits, then drains the whole native queue into m_events.
        /// </summary>
        private void getEvents()
        {
            // One event struct is reused for every GetEvent call.
            PF_MiAUDIO_EVENT evt = new PF_MiAUDIO_EVENT();           

            try
            {
                while (m_interruptThreads == false)
                {                    
                    // The result is ignored: after a signal or after the 500 ms timeout a drain
                    // follows, so the queue is polled at least every half second.
                    m_event.WaitOne(500);
                    // Leaves when ClosePhone or a failed open cleared the field, or a later open
                    // replaced it, even if Reset has meanwhile cleared the stop flag.
                    if (m_eventThread != Thread.CurrentThread) break;

                    PF_MiAUDIO_RC returnCode = PF_MiAUDIO_RC.SUCCESS;

                    // The whole drain runs under the lock, so the handler never copies a partly
                    // drained batch.
                    lock (m_events) //Process all MiAudio events
                    {
                        // Ends at the first code that is not SUCCESS. NO_EVENTS is the normal
                        // empty case; any other code is logged.
                        while (returnCode == PF_MiAUDIO_RC.SUCCESS)
                        {
                            returnCode = MiAudioSharedMemoryInterface.GetEvent(ref m_id, ref evt);

                            if (returnCode == PF_MiAUDIO_RC.SUCCESS)
                            {
                                // Queue-overrun and invalid-message notices are dropped rather
                                // than queued.
                                if (evt.m_MSG != PF_MiAUDIO_MSG.ERROR_ALERT_EVENT_QUEUE_OVERAN &&
                                    evt.m_MSG != PF_MiAUDIO_MSG.ERROR_INVALID_SHAREDMEM_MSG)
                                {
                                    m_events.Add(evt.m_MSG);  
                                    // Wakes the handler if it is waiting on an empty list.
                                    Monitor.PulseAll(m_events);
                                }
                            }
                            else if (returnCode != PF_MiAUDIO_RC.NO_EVENTS)
                            {
                                Logger.Log(Level.Exception, "MiAudio GetEvents has returned with code " + returnCode);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // If the loop throws, the thread ends and events are no longer read until the
                // phone is reopened. A newer reader started by a reopen is left in place.
                if (m_eventThread == Thread.CurrentThread) m_eventThread = null;
                Logger.Log(Level.Exception,  "{0} {1}", exc.Message, exc.StackTrace);
            }

        }

        /// <summary>
        /// Handler loop. It collects queued messages in batches and dispatches them in arrival
        /// order.
        /// </summary>
        private void handleEvents()
        {
            try
            {                
                while (m_interruptThreads == false)
                {
                    lock (m_events) 
                    {
                        // Waits only when the list is empty, and for at most 500 ms. Monitor.Wait
                        // releases the lock so the reader can add messages meanwhile.
                        if (m_events.Count == 0)
                        {
                            Monitor.Wait(m_events, 500);
                        }
                    }

                    // This unconditional pause adds about half a second to every dispatch and lets
                    // further messages collect into the same batch.
                    Thread.Sleep(500);
                    // Same retirement check as the reader, made before the batch is taken.
                    if (m_eventHandlerThread != Thread.CurrentThread) break;

                    lock (m_events)
                    {
                        // Copies and clears under the lock, so the reader can keep queueing while
                        // this batch is dispatched outside it.
                        m_tempEventList.Clear();

                        foreach (PF_MiAUDIO_MSG evt in m_events)
                        {
                            m_tempEventList.Add(evt);
                        }

                        m_events.Clear();
                    }

                    foreach (PF_MiAUDIO_MSG evt in m_tempEventList)
                    {
                        // An exception from a subscriber ends this loop through the catch below.
                        // After that no message is dispatched, so later waits on the completion
                        // signal time out.
                        processEvent(evt);                    
                    }

                }                
            }
            catch (Exception exc)
            {
                // Clears the field only if it still refers to this thread, so a handler started by
                // a later open stays registered.
                if (m_eventHandlerThread == Thread.CurrentThread) m_eventHandlerThread = null;

                Logger.Log(Level.Exception, "{0} {1}", exc.Message, exc.StackTrace); 
            }
        }

        /// <summary>
        /// Runs on the handler thread. Most cases set the completion signal first, so a waiting
        /// caller is released whatever the subscribers. A return when an event has no subscriber
        /// also skips the state update that follows it. Messages without a case are ignored.
        /// </summary>
        private void processEvent(PF_MiAUDIO_MSG msg)
        {
            switch (msg)
            {
                case PF_MiAUDIO_MSG.MINET_CHANNEL_NOT_CONNECTED_ANY_PBX:
                    m_completionSignal.Set();

                    // Without a subscriber, m_phoneState keeps its previous value.
                    if (PhoneStateChanged == null) { return; }

                    m_phoneState = ePhoneState.NotConnected;
                    PhoneStateChanged(this, new PhoneStateChangedEventArgs(ePhoneState.NotConnected));

                    Logger.Log(Level.Debug, "Firing event: MINET_CHANNEL_NOT_CONNECTED_ANY_PBX");

                    break;
                case PF_MiAUDIO_MSG.MINET_CHANNEL_CONNECTED_TO_PBX:
                    m_completionSignal.Set();

                    // For example, a connected message with no PhoneStateChanged subscriber leaves
                    // m_phoneState at NotConnected from Reset, yet the resiliency info below is
                    // still fetched.
                    if (PhoneStateChanged != null)
                    {
                        m_phoneState = ePhoneState.Connected;
                        PhoneStateChanged(this, new PhoneStateChangedEventArgs(ePhoneState.Connected));

                        Logger.Log(Level.Debug, "Firing event: MINET_CHANNEL_CONNECTED_TO_PBX");
                    }

                    // Runs whether or not there are subscribers, and refreshes m_id before raising
                    // the static resiliency event.
                    getPhoneResiliencyInfo();
   
                    break;
                case PF_MiAUDIO_MSG.MINET_CHANNEL_FAILING_OVER_TO_SECONDARY_PBX:
                    m_completionSignal.Set();

                    if (PhoneStateChanged == null) { return; }

                    m_phoneState = ePhoneState.FailingToSecondary;
                    PhoneStateChanged(this, new PhoneStateChangedEventArgs(ePhoneState.FailingToSecondary));

                    Logger.Log(Level.Debug, "Firing event: MINET_CHANNEL_FAILING_OVER_TO_SECONDARY_PBX");
                    break;

                case PF_MiAUDIO_MSG.MINET_CHANNEL_FALLING_BACK_TO_PRIMARY_PBX:
                    m_completionSignal.Set();

                    if (PhoneStateChanged == null) { return; }

                    m_phoneState = ePhoneState.HomingBack;
                    PhoneStateChanged(this, new PhoneStateChangedEventArgs(ePhoneState.HomingBack));

                    Logger.Log(Level.Debug, "Firing event: MINET_CHANNEL_FALLING_BACK_TO_PRIMARY_PBX");

                    break;
                // The microphone flag changes only when MicConnectionStateChanged has subscribers.
                case PF_MiAUDIO_MSG.DISCONNECTED_MIC:
                    m_completionSignal.Set();

                    if (MicConnectionStateChanged == null) { return; }

                    m_bMicConnected = false;
                    MicConnectionStateChanged(this, new SwitchChangedEventArgs(false));

                    break;
                case PF_MiAUDIO_MSG.CONNECTED_MIC:
                    m_completionSignal.Set();

                    if (MicConnectionStateChanged == null) { return; }

                    m_bMicConnected = true;
                    MicConnectionStateChanged(this, new SwitchChangedEventArgs(true));

                    break;
                // The speaker messages only release a waiting caller.
                case PF_MiAUDIO_MSG.CONNECTED_SPEAKER:
                case PF_MiAUDIO_MSG.DISCONNECTED_SPEAKER:
                    m_completionSignal.Set();
                    break;
                case PF_MiAUDIO_MSG.START_PLAY:
                    m_completionSignal.Set();
                    // The arguments are built from the stored play file before the subscriber
                    // check.
                    string strPlayingAudioFile = m_strAudioFilePlay;
                    AudioFileEventArgs fileArgs = new AudioFileEventArgs(strPlayingAudioFile);
                    if (PlayingAudioFile == null) { return; }
                    PlayingAudioFile(this, fileArgs);
                    break;
                case PF_MiAUDIO_MSG.STOP_PLAY:
                    m_completionSignal.Set();
                    if (PlayingAudioFileFinished == null) { return; }
                    PlayingAudioFileFinished(this, EventArgs.Empty);
                    break;
                case PF_MiAUDIO_MSG.START_RECORD:
                    m_completionSignal.Set();
                    string strRecordingAudioFile = m_strAudioFileRecord;
                    AudioFileEventArgs recFileArgs = new AudioFileEventArgs(strRecordingAudioFile);
                    if (RecordingAudio == null) { return; }
                    RecordingAudio(this, recFileArgs);
                    break;
                case PF_MiAUDIO_MSG.STOP_RECORD:
                    m_completionSignal.Set();
                    if (RecordingAudioFinished == null) { return; }
                    RecordingAudioFinished(this, EventArgs.Empty);
                    break;
                // Success and failure replies both release a waiting caller in the same way, so
                // the caller cannot tell them apart.
                case PF_MiAUDIO_MSG.MIAUDIO_CMD_SUCCESS:
                    m_completionSignal.Set();
                    break;
                case PF_MiAUDIO_MSG.MIAUDIO_CMD_FAIL:
                    m_completionSignal.Set();
                    break;
                // Audio channel messages do not set the completion signal. Only TX open raises an
                // event; the other three are only logged.
                case PF_MiAUDIO_MSG.TX_AUDIO_OPEN:

                    Logger.Log(Level.Debug, "Firing TX_AUDIO_OPEN, Call Established...");

                    if (RXTXChannelsStateChanged == null) { return; }
                    RXTXChannelsStateChanged(this, new RXTXChannelEventArgs(RXTXChannelState.TX_OPEN));

                    break;
                case PF_MiAUDIO_MSG.RX_AUDIO_OPEN:

                    Logger.Log(Level.Debug, "Firing RX_AUDIO_OPEN ...");

                    break;
                case PF_MiAUDIO_MSG.TX_AUDIO_CLOSE:

                    Logger.Log(Level.Debug, "Firing TX_AUDIO_CLOSE, call Ended...");

                    break;
                case PF_MiAUDIO_MSG.RX_AUDIO_CLOSE:

                    Logger.Log(Level.Debug, "Firing RX_AUDIO_CLOSE ...");

                    break;
                // Fetches a fresh status and stores it before comparing, so handlers that read
                // State during the comparison see the new values.
                case PF_MiAUDIO_MSG.MINET_CONFIG_CHANGED:
                    try
                    {
                        PF_MiAUDIO_STATUS newStatus = getPhoneStatus();
                        PF_MiAUDIO_STATUS oldStatus = m_status;

                        Logger.Log(Level.Debug, "Handling MINET_CONFIG_CHANGED new status: {0} - {1}", newStatus.m_strLCDDisplayLine1,
                                                newStatus.m_strLCDDisplayLine2);

                        m_status = newStatus;

                        comparePhoneStatus(oldStatus, newStatus);

                    }
                    catch (Exception exc)
                    {
                        Logger.Log(Level.Exception, "{0} {1}", exc.Message, exc.StackTrace);
                    }

                    break;
                // Ignored until OpenPhone has received its first reply.
                case PF_MiAUDIO_MSG.MIAUDIO_SERVICE_STARTED:
                    if (m_breRegisterPhoneOnStart == false) break;
                    // The re-registration waits for a reply that only this handler thread can
                    // signal, so it runs on a pool thread.
                    System.Threading.ThreadPool.QueueUserWorkItem(state =>
                    {
                    try
                    {
                        ReRegisterPhone();
                            
                        if (MiAudioServiceStatusChanged != null)
                        {
                            Logger.Log(Level.Debug, "Firing MIAUDIO_SERVICE_STARTED ...");
                            MiAudioServiceStatusChanged(this, new MiAudioServiceStatusChangedEventArgs(true));
                        }

                        // Uses the stored device names. It runs after the event, which is raised
                        // even when ReRegisterPhone only logged a failure, because that method
                        // catches its own exceptions.
                        ReConnectAudioDevices();
                    }
                    catch (Exception exc)
                    {
                        Logger.Log(Level.Exception, "{0} {1}", exc.Message, exc.StackTrace);
                    }
                    });
                        
                    break;
                // Only raises the event. Cached state is unchanged and both threads keep polling.
                case PF_MiAUDIO_MSG.MIAUDIO_SERVICE_STOPPED:
                    try
                    {                            
                        if (MiAudioServiceStatusChanged != null) 
                        {
                            Logger.Log(Level.Debug, "Firing MIAUDIO_SERVICE_STOPPED ...");
                            MiAudioServiceStatusChanged(this, new MiAudioServiceStatusChangedEventArgs(false));
                        }                      
                    }
                    catch (Exception exc)
                    {
                        Logger.Log(Level.Exception, "{0} {1}", exc.Message, exc.StackTrace);
                    }
                       
                    break;
                // Forwards the library's exception message as a static event without details.
                case PF_MiAUDIO_MSG.MIAUDIO_EXCEPTION:
                    try
                    {
                        if (MiAudioExceptionReceived != null)
                        {
                            Logger.Log(Level.Debug, "Firing MIAUDIO_EXCEPTION ...");
                            MiAudioExceptionReceived(this, new EventArgs());
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.Log(Level.Exception, "{0} {1}", exc.Message, exc.StackTrace);
                    }

                    break;

            }
        }

        /// <summary>
        /// Turns the difference between two statuses into events: a hook change, the display lines,
        /// and one check per lamp.
        /// </summary>
        void comparePhoneStatus(PF_MiAUDIO_STATUS oldState, PF_MiAUDIO_STATUS newState)
        {
            if (HookSwitchStateChanged != null)
            {
                // Raised only when the off-hook flag differs. For example, the flag going from
                // TRUE to FALSE raises HookSwitchStateChanged(true).
                if (oldState.m_bHandsetOffHook != newState.m_bHandsetOffHook)
                {
                    HookSwitchStateChanged(this, new SwitchChangedEventArgs(newState.m_bHandsetOffHook == PF_BOOL_TYPE.FALSE));
                }
            }

            if (DisplayChanged != null)
            {
                // Raised on every comparison, whether or not the text changed.
                DisplayChanged(this, new DisplayChangedEventArgs(new string[] { newState.m_strLCDDisplayLine1, newState.m_strLCDDisplayLine2 }));
            }

            // Lamps are compared as ints. The key-line offset matches PressButton, and the
            // Microphone and Ringer button values label those two lamps.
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
            checkLampState(ePhoneButtons.Ringer, (int)oldState.m_eRingerLED, (int)newState.m_eRingerLED);
        }

        /// <summary>
        /// Fires only when there are subscribers and the value changed. The new value is cast
        /// straight to eLampState without convert, so values outside the four named states keep
        /// their number.
        /// </summary>
        void checkLampState(ePhoneButtons lampToCheck, int oldState, int newState)
        {
            if (LampStateChanged != null)
            {
                if (oldState != newState)
                {
                    LampStateChanged(this, new LampStateChangedEventArgs((eLampState)newState, lampToCheck));
                }
            }
        }

        /// <summary>
        /// Repeats the tail of OpenPhone after a service start: re-register, wait for a reply,
        /// refresh the status and m_id. Init and Open are not called again. Errors are logged, not
        /// thrown.
        /// </summary>
        private void ReRegisterPhone()
        {
            try
            {
                PF_MiAUDIO_RC returnCode = MiAudioSharedMemoryInterface.PF_MiAUDIO_ReRegisterPhone();

                if (returnCode != PF_MiAUDIO_RC.SUCCESS)
                {
                    throwSoftPhoneException(string.Format("Failed to send OpenPhone command with code {0}", returnCode));
                }

                // Timeout in seconds from the application setting. TryParse sets the out value to
                // 0 on failure, so it is set back to 15. For example, "abc" gives 15 seconds and
                // "30" gives a 30000 ms wait.
                int timeoutPBX = 15;
                if (!int.TryParse(jaltaRen.WinForm_Applications.ClientShell.Properties.Settings.Default.WaitForMiaudioTimeoutPBX, out timeoutPBX))
                {
                    timeoutPBX = 15;
                }
                // The "OpenPhone" label appears only in the timeout message.
                WaitForMiAudioEmulationServer("OpenPhone", timeoutPBX);

                // The new status replaces the cache directly, without a comparison, so no hook,
                // display or lamp events fire for changes seen here.
                m_status = getPhoneStatus();

                returnCode = MiAudioSharedMemoryInterface.GetIPPhoneInfo(m_id.m_iPhoneID, ref m_id);

                if (returnCode != PF_MiAUDIO_RC.SUCCESS)
                {
                    throwSoftPhoneException(string.Format("Failed to send GetIPPhoneInfo command with code {0}", returnCode));
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Exception, "{0} {1}", exc.Message, exc.StackTrace);
            }
        }

        /// <summary>
        /// Reconnects using the names stored by ConnectAudioDevices. These are empty strings if no
        /// device was ever connected or after a successful disconnect. A failure is only logged.
        /// </summary>
        private void ReConnectAudioDevices()
        {
            try
            {
                PF_MiAUDIO_DEVICENAME audioDevices;

                audioDevices.InputDeviceName = m_iMicrophoneID;
                audioDevices.OutputDeviceName = m_iSpeakerID;

                PF_MiAUDIO_RC returnCode = MiAudioSharedMemoryInterface.ConnectToSpeakerAndMicrophone(ref m_id, audioDevices);

                if (returnCode != PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Exception, "Failed to send ConnectAudioDevices command with code " + returnCode);
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Exception, "{0} {1}", exc.Message, exc.StackTrace); 
            }

        }

        /// <summary>
        /// Wraps the throw in one helper. Each caller in this class catches the exception within
        /// its own method, so it never reaches the public callers.
        /// </summary>
        private static void throwSoftPhoneException(string strMessage)
        {
            throw new SoftPhoneException(strMessage);  
        }

        /// <summary>
        /// Native entry points bound by export ordinal with the cdecl convention and ANSI string
        /// marshalling. Overloads with the same name are bound to different ordinals.
        /// </summary>
        private static class MiAudioSharedMemoryInterface
        {

            #region Base

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#143", CallingConvention=CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern PF_MiAUDIO_RC Init();

            /// <summary>
            /// OpenPhone calls this overload with the monitor application type.
            /// </summary>
            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#161", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern PF_MiAUDIO_RC Init(PF_MiAUDIO_APP_TYPE TYPE);

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#144", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern PF_MiAUDIO_RC Destroy();

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#145", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]	
            public static extern PF_MiAUDIO_RC RegisterIPPhone (
	            int	iPhoneID,
	            ref PF_MiAUDIO_ID		ID
            );


            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#101", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern PF_MiAUDIO_RC GetIPPhoneInfo (
	            int	iPhoneID,
	            ref PF_MiAUDIO_ID		ID
            );

            /// <summary>
            /// Takes the wait handle as an int, as produced in OpenPhone.
            /// </summary>
            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#102", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern PF_MiAUDIO_RC Open (
	            ref PF_MiAUDIO_ID		ID,
	            int hNewEvent
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#103", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC Close (
	            ref PF_MiAUDIO_ID		ID
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#104", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC Hide_5220_Display (
	            ref PF_MiAUDIO_ID		ID
            );


            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#105", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC Show_5220_Display (
	            ref PF_MiAUDIO_ID		ID
            );

            /// <summary>
            /// Fills EVT with the next message. getEvents treats NO_EVENTS as an empty queue.
            /// </summary>
            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#106", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC GetEvent (
	            ref PF_MiAUDIO_ID		ID, 
	            ref PF_MiAUDIO_EVENT	EVT
            );

            /// <summary>
            /// Fills STATUS in place, which is how getPhoneStatus obtains its result.
            /// </summary>
            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#107", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC GetStatus	(
	            ref PF_MiAUDIO_ID		ID, 
	            ref PF_MiAUDIO_STATUS	STATUS
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#108", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC PlayPrompt	(
	            ref PF_MiAUDIO_ID		ID, 
	            ref PF_MiAUDIO_FILENAME	FILE
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#109", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC StopPlayPrompt	(
	            ref PF_MiAUDIO_ID		ID
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#110", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC RecordConversation	(
	            ref PF_MiAUDIO_ID		ID, 
	            ref PF_MiAUDIO_FILENAME	FILE
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#111", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC StopRecord	(
	            ref PF_MiAUDIO_ID		ID
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#112", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC GoOffHook	(
	            ref PF_MiAUDIO_ID		ID
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#113", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC GoOnHook	(
	            ref PF_MiAUDIO_ID		ID
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#114", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC PressPrimeLineButton (
	            ref PF_MiAUDIO_ID		ID
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#115", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC PressCancelButton (
	            ref PF_MiAUDIO_ID		ID
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#116", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC PressTransConfButton (
	            ref PF_MiAUDIO_ID		ID
            );

            /// <summary>
            /// The digit crosses as a single ANSI byte under CharSet.Ansi.
            /// </summary>
            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#117", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC PressDialButton (
	            ref PF_MiAUDIO_ID		ID, 
	            char cDigit
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#118", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC PressSoftButton	(
	            ref PF_MiAUDIO_ID		ID,
	            PF_5220_SOFTBUTTON		ButtonType
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#119", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC PressLineButton	(
	            ref PF_MiAUDIO_ID		ID, 
	            PF_5220_KEYS		KEY
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#120", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC PressMicrophoneButton	(
	            ref PF_MiAUDIO_ID		ID
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#121", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC PressSpeakerButton	(
	            ref PF_MiAUDIO_ID		ID
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#122", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC PressRedialButton	(
	            ref PF_MiAUDIO_ID		ID
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#123", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC PressHoldButton		(
	            ref PF_MiAUDIO_ID		ID
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#124", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC PressMessageButton	(
	            ref PF_MiAUDIO_ID		ID
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#125", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC PressSuperkeyButton	(
	            ref PF_MiAUDIO_ID		ID
            );





            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#142", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC PressDTMF (
	            ref PF_MiAUDIO_ID		ID, 
	            char cDigit
            );

            #endregion

            #region Simplified Interface Support

            /// <summary>
            /// The device-name struct is passed by value, while the identity goes by reference.
            /// </summary>
            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#146", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]	
            public static extern PF_MiAUDIO_RC ConnectToSpeakerAndMicrophone (
	            ref PF_MiAUDIO_ID		ID,
	            PF_MiAUDIO_DEVICENAME			audioDevices
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#147", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC DisconnectFromSpeakerAndMicrophone	(
	            ref PF_MiAUDIO_ID		ID
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#148", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]	
            public static extern PF_MiAUDIO_RC ReconnectToMicrophone (
	            ref PF_MiAUDIO_ID		ID
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#149", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]	
            public static extern PF_MiAUDIO_RC DisconnectFromMicrophone (
	            ref PF_MiAUDIO_ID		ID
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#150", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]	
            public static extern PF_MiAUDIO_RC PlayPreAnnounce (
	            ref PF_MiAUDIO_ID		ID, 
	            ref PF_MiAUDIO_FILENAME	FILE
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#151", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]	
            public static extern PF_MiAUDIO_RC StopPlayPreAnnounce	(
	            ref PF_MiAUDIO_ID		ID
            );

            #endregion
            #region Logging

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#159", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
	        public static extern PF_MiAUDIO_RC InitializeLogging
	        (
		        ref PF_MiAUDIO_FILENAME ID
	        );

            #endregion


            /// <summary>
            /// A bool parameter is marshalled by default as a 4-byte Win32 BOOL.
            /// </summary>
            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#162", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC Hide_5220_Display (
	            ref PF_MiAUDIO_ID		ID,
	            bool forceClose
            );

            /// <summary>
            /// The byte array is passed as a pointer to its first element, with its length as a
            /// 64-bit value.
            /// </summary>
            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#163", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC PlayPromptFromBuffer	(
	            ref PF_MiAUDIO_ID		ID, 
	            Byte[] bufWaveFile, 
	            Int64 bufSize
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#155", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC SetVolumeLevel	(
	            ref PF_MiAUDIO_ID		ID,
	            System.UInt16 speakerVolume,
	            System.UInt16 micVolume
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#152", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC IncreaseVolume	(
	            ref PF_MiAUDIO_ID		ID
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#153", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC DecreaseVolume	(
	            ref PF_MiAUDIO_ID		ID
            );

            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#157", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_MiAUDIO_RC SetMuteState	(
	            ref PF_MiAUDIO_ID		ID, 
	            int muteON
            );

            /// <summary>
            /// Returns the level itself rather than a return code.
            /// </summary>
            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#154", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern int GetVolumeLevel	(
	            ref PF_MiAUDIO_ID		ID,
	            int					speakerVolume
            );

            /// <summary>
            /// Returns the mute state value directly.
            /// </summary>
            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#156", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]        
            public static extern PF_SOFTPHONE_MUTESTATE  GetMuteState	(
	            ref PF_MiAUDIO_ID		ID
            );

            /// <summary>
            /// Takes no phone identity. ReRegisterPhone calls it and then waits for the reply like
            /// OpenPhone.
            /// </summary>
            [DllImport("PF_MiAUDIO_MONITOR_DLL", EntryPoint = "#163", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern PF_MiAUDIO_RC PF_MiAUDIO_ReRegisterPhone();
        }
    }
}
#pragma warning restore CS1591
