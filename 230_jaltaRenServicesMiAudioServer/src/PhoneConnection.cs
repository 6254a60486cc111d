/*
 * Exposes a WCF duplex service through which each client session opens a softphone identified by a
 * directory number and a PBX address, drives it, and receives its events. OpenPhone gets the
 * instance from SoftphoneService and stores it in a dictionary shared by every session. It then
 * takes the caller's callback channel and subscribes this session's handlers to the instance's
 * events. Each handler forwards its event data to that callback on a thread-pool thread. Command
 * methods find the instance by the session's stored DN and PBX pair, so OpenPhone must succeed
 * first; ClosePhone unsubscribes, removes and disconnects the instance, then reports NotConnected
 * to the client.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using jaltaRen.MiAudioLib;
using jaltaRen.MiAudioLib.ServiceContracts;
using jaltaRen.Framework.Common.Logging;
using System.Threading;
using System.Collections.Concurrent;

namespace jaltaRen.Services.MiAudioServer
{
    /// <summary>
    /// PerSession gives each client session its own object, holding that client's callback and
    /// DN/PBX pair. Multiple lets calls run concurrently, which is why dictionary lookups and
    /// changes are made under a lock on the dictionary. With UseSynchronizationContext off, calls
    /// are not marshalled to a captured synchronization context.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession,
        UseSynchronizationContext = false,
        ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class PhoneConnection : IPhoneConnector
    {
        /// <summary>
        /// Static, so every session sees the same map, keyed by the (DN, PBX) pair. Add throws on a
        /// duplicate key, and OpenPhone closes any existing entry first, so a pair maps to one
        /// instance at a time. The dictionary itself is the lock object.
        /// </summary>
        private static Dictionary<KeyValuePair<string, string>, SoftphoneInstance> m_softphoneInstances = new Dictionary<KeyValuePair<string, string>, SoftphoneInstance>();
        /// <summary>
        /// Stays null until OpenPhone captures it; until then every event handler skips the client
        /// call.
        /// </summary>
        private IPhoneConnectorCallback m_callback = null;
        /// <summary>
        /// Set by OpenPhone or the second constructor; together with m_strIPPBX it forms the lookup
        /// key for GetSoftPhoneInstance and the parameterless ClosePhone.
        /// </summary>
        private string m_strDN = null;
        private string m_strIPPBX = null;

        public PhoneConnection()
        {

        }

        /// <summary>
        /// Presets the pair that GetSoftPhoneInstance and ClosePhone use as the dictionary key,
        /// without opening a phone.
        /// </summary>
        public PhoneConnection(String dn, String ipPBX)
        {
            m_strDN = dn;
            m_strIPPBX = ipPBX;
        }

        public String DN
        {
            get
            {
                return m_strDN;
            }
        }

        public String IPPBX
        {
            get
            {
                return m_strIPPBX;
            }
        }

        /// <summary>
        /// Every event handler below follows this pattern. It queues the client call to the thread
        /// pool, so the softphone's raising thread does not wait on the network. m_callback is read
        /// when the work item runs, not when it is queued. Exceptions are logged rather than
        /// rethrown, because an unhandled exception on a pool thread would end the process.
        /// </summary>
        void m_instance_RXTXChannelsStateChanged(object sender, RXTXChannelEventArgs e)
        {
            System.Threading.ThreadPool.QueueUserWorkItem((cb) =>
                {
                    try
                    {
                        if (m_callback != null)
                        {
                            m_callback.OnRXTXChannelStateChanged(e.RXOpen, e.TXOpen);
                        }
                    }
                    catch (Exception ex) 
                    { 
                        Logger.Log(Level.Error, "OnRXTXChannelStateChanged. {0} {1}", ex.Message, ex.StackTrace);
                    }
                }
                );
        }

        /// <summary>
        /// Has no payload; it only tells the client that recording stopped.
        /// </summary>
        void m_instance_RecordingAudioFinished(object sender, EventArgs e)
        {
            System.Threading.ThreadPool.QueueUserWorkItem((cb) =>
                {
                    try
                    {
                        if (m_callback != null)
                        {
                            m_callback.OnRecordingAudioFinished();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, "OnRecordingAudioFinished. {0} {1}", ex.Message, ex.StackTrace);
                    }
                }
                );
        }

        /// <summary>
        /// Passes the file name carried by the event, not one stored in this object.
        /// </summary>
        void m_instance_RecordingAudio(object sender, AudioFileEventArgs e)
        {
            System.Threading.ThreadPool.QueueUserWorkItem((cb) =>
                {
                    try
                    {
                        if (m_callback != null)
                        {
                            m_callback.OnRecordingAudio(e.AudioFile);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, "OnRecordingAudio {0} {1}", ex.Message, ex.StackTrace);
                    }
                }
                );
        }

        /// <summary>
        /// Tells the client that playback has finished.
        /// </summary>
        void m_instance_PlayingAudioFileFinished(object sender, EventArgs e)
        {
            System.Threading.ThreadPool.QueueUserWorkItem((cb) =>
                {
                    try
                    {
                        if (m_callback != null)
                        {
                            m_callback.OnPlayingAudioFileFinished();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, "OnPlayingAudioFileFinished {0} {1}", ex.Message, ex.StackTrace);
                    }
                }
            );
        }

        /// <summary>
        /// Passes the file being played, as reported by the event.
        /// </summary>
        void m_instance_PlayingAudioFile(object sender, AudioFileEventArgs e)
        {
            System.Threading.ThreadPool.QueueUserWorkItem((cb) =>
                {
                    try
                    {
                        if (m_callback != null)
                        {
                            m_callback.OnPlayingAudioFile(e.AudioFile);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, "OnPlayingAudioFile {0} {1}", ex.Message, ex.StackTrace);
                    }
                }
                );
        }

        /// <summary>
        /// Besides handling the instance's event, ClosePhone calls this directly to send a
        /// NotConnected state through the same queued path.
        /// </summary>
        void m_instance_PhoneStateChanged(object sender, PhoneStateChangedEventArgs e)
        {
            System.Threading.ThreadPool.QueueUserWorkItem((cb) =>
                {
                    try
                    {
                        if (m_callback != null)
                        {
                            m_callback.OnPhoneStateChanged(e);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, "OnPhoneStateChanged {0} {1}", ex.Message, ex.StackTrace);
                    }
                }
            );
        }

        /// <summary>
        /// Sends the switch state as a single boolean.
        /// </summary>
        void m_instance_MicConnectionStateChanged(object sender, SwitchChangedEventArgs e)
        {
            System.Threading.ThreadPool.QueueUserWorkItem((cb) =>
                {
                    try
                    {
                        if (m_callback != null)
                        {
                            m_callback.OnMicConnectionStateChanged(e.SwitchOn);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, "OnMicConnectionStateChanged {0} {1}", ex.Message, ex.StackTrace);
                    }
                }
            );
        }

        /// <summary>
        /// Sends the button together with its new lamp state, so the client can update one lamp at
        /// a time.
        /// </summary>
        void m_instance_LampStateChanged(object sender, LampStateChangedEventArgs e)
        {
            System.Threading.ThreadPool.QueueUserWorkItem((cb) =>
                {
                    try
                    {
                        if (m_callback != null)
                        {
                            m_callback.OnLampStateChanged(e.AssociatedButton, e.LampState);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, "OnLampStateChanged {0} {1}", ex.Message, ex.StackTrace);
                    }
                }
            );
        }

        /// <summary>
        /// Sends the hook switch state as a single boolean.
        /// </summary>
        void m_instance_HookSwitchStateChanged(object sender, SwitchChangedEventArgs e)
        {
            System.Threading.ThreadPool.QueueUserWorkItem((cb) =>
            {
                try
                {
                    if (m_callback != null)
                    {
                        m_callback.OnHookSwitchStateChanged(e.SwitchOn);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "OnHookSwitchStateChanged {0} {1}", ex.Message, ex.StackTrace);
                }
            }
            );
        }

        /// <summary>
        /// Forwards the event arguments object unchanged to the client.
        /// </summary>
        void m_instance_DisplayChanged(object sender, DisplayChangedEventArgs e)
        {
            System.Threading.ThreadPool.QueueUserWorkItem((cb) =>
                {
                    try
                    {
                        if (m_callback != null)
                        {
                            m_callback.OnDisplayChanged(e);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, "OnDisplayChanged {0} {1}", ex.Message, ex.StackTrace);
                    }
                }
            );
        }

        /// <summary>
        /// Sends the speaker and microphone IDs carried by the event.
        /// </summary>
        void m_instance_AudioDeviceChanged(object sender, AudioDeviceChangedEventArgs e)
        {
            System.Threading.ThreadPool.QueueUserWorkItem((cb) =>
                {
                    try
                    {
                        if (m_callback != null)
                        {
                            m_callback.OnAudioDeviceChanged(e.SpeakerID, e.MicrophoneID);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, "OnAudioDeviceChanged {0} {1}", ex.Message, ex.StackTrace);
                    }
                }
            );
        }

        /// <summary>
        /// Binds this session to the phone for (strDN, strIPPBX), replacing any instance already
        /// registered under that pair, including one opened by another session.
        /// </summary>
        void IPhoneConnector.OpenPhone(String strDN, String strIPPBX, String strRegCode, String strReplacementCode, Boolean useQoS, int phoneId)
        {
            KeyValuePair<string, string> kvpPhone = new KeyValuePair<string,string> (strDN, strIPPBX);

            // The lock covers the whole open sequence. ClosePhone locks the same object again on
            // this thread, which is allowed because Monitor locks are reentrant.
            lock (m_softphoneInstances)
            try
            {
                // Reopening a pair first tears down the existing entry, which also disconnects it
                // through SoftphoneService and queues a NotConnected report.
                if (m_softphoneInstances.ContainsKey(kvpPhone))
                {
                    ClosePhone(strDN, strIPPBX);
                }

                // After any close above, the key is absent, so this branch creates and registers a
                // fresh instance.
                if (!m_softphoneInstances.ContainsKey(kvpPhone))
                {
                    // The session's stored key changes here, so later commands and the
                    // parameterless ClosePhone act on the newly opened pair.
                    m_strDN = strDN;
                    m_strIPPBX = strIPPBX;

                    // If this throws, nothing has been subscribed or stored; the catch logs the
                    // error and returns a fault to the client.
                    SoftphoneInstance sPhoneObject =  SoftphoneService.GetPhoneInstance(this, strDN, strIPPBX, strRegCode, strReplacementCode, useQoS, phoneId);
                    
                    // Needs a current operation context on a duplex channel, so OpenPhone only
                    // works when called as a service operation.
                    m_callback = OperationContext.Current.GetCallbackChannel<IPhoneConnectorCallback>();
                    // Subscribes every handler above; ClosePhone removes the same set, so the two
                    // lists must stay in step.
                    sPhoneObject.AudioDeviceChanged += new EventHandler<AudioDeviceChangedEventArgs>(m_instance_AudioDeviceChanged);
                    sPhoneObject.DisplayChanged += new EventHandler<DisplayChangedEventArgs>(m_instance_DisplayChanged);
                    sPhoneObject.HookSwitchStateChanged += new EventHandler<SwitchChangedEventArgs>(m_instance_HookSwitchStateChanged);
                    sPhoneObject.LampStateChanged += new EventHandler<LampStateChangedEventArgs>(m_instance_LampStateChanged);
                    sPhoneObject.MicConnectionStateChanged += new EventHandler<SwitchChangedEventArgs>(m_instance_MicConnectionStateChanged);
                    sPhoneObject.PhoneStateChanged += new EventHandler<PhoneStateChangedEventArgs>(m_instance_PhoneStateChanged);
                    sPhoneObject.PlayingAudioFile += new EventHandler<AudioFileEventArgs>(m_instance_PlayingAudioFile);
                    sPhoneObject.PlayingAudioFileFinished += new EventHandler(m_instance_PlayingAudioFileFinished);
                    sPhoneObject.RecordingAudio += new EventHandler<AudioFileEventArgs>(m_instance_RecordingAudio);
                    sPhoneObject.RecordingAudioFinished += new EventHandler(m_instance_RecordingAudioFinished);
                    sPhoneObject.RXTXChannelsStateChanged += new EventHandler<RXTXChannelEventArgs>(m_instance_RXTXChannelsStateChanged);

                    // Registered only after all handlers are attached, so any lookup that finds
                    // the instance finds it fully wired.
                    m_softphoneInstances.Add(kvpPhone, sPhoneObject);
                }

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "PhoneConnection::OpenPhone. {0} {1}", ex.Message, ex.StackTrace);
                // The client receives only the message as a fault; the stack trace stays in the
                // server log.
                throw new FaultException(ex.Message);
            }
        }

        /// <summary>
        /// Uses the stored pair. Before any OpenPhone both parts are null, so no entry is found,
        /// but DisconnectPhoneInstance is still called with nulls and NotConnected is still
        /// reported.
        /// </summary>
        void IPhoneConnector.ClosePhone()
        {
            ClosePhone(this.DN, this.IPPBX);
        }

        /// <summary>
        /// Closes any pair, not just this session's own, because the dictionary is shared.
        /// </summary>
        void IPhoneConnector.CloseSpecifiedPhone(string dn, string ipPBX)
        {
            ClosePhone(dn, ipPBX);
        }

        /// <summary>
        /// Closes every registered phone across all sessions, and each close queues a NotConnected
        /// report to this session's callback.
        /// </summary>
        void IPhoneConnector.CloseAllPhones()
        {
            List<KeyValuePair<string, string>> allPhoneInstances = new List<KeyValuePair<string, string>>();

            // Copies the keys under the lock, because ClosePhone removes entries and removing
            // while enumerating the key collection would throw.
            lock (m_softphoneInstances)
            foreach (KeyValuePair<string, string> kvp in m_softphoneInstances.Keys)
            {
                allPhoneInstances.Add(kvp);
            }

            // Each ClosePhone takes the lock again for its own entry, so other calls can
            // interleave between closes.
            allPhoneInstances.ForEach(kvp => ClosePhone(kvp.Key, kvp.Value));
        }

        /// <summary>
        /// All command methods use the same shape: find this session's instance, forward the call,
        /// and turn any failure, including a missing instance, into a logged FaultException.
        /// </summary>
        void IPhoneConnector.ConnectAudioDevices(int iSpeakerID, int iMicID)
        {
            try
            {
                GetSoftPhoneInstance().ConnectAudioDevices(iSpeakerID, iMicID);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "PhoneConnection::ConnectAudioDevices {0} {1}", ex.Message, ex.StackTrace);
                throw new FaultException(ex.Message);
            }
        }

        /// <summary>
        /// Forwards the disconnect to the session's current instance.
        /// </summary>
        void IPhoneConnector.DisconnectAudioDevices()
        {
            try
            {
                GetSoftPhoneInstance().DisconnectAudioDevices();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "PhoneConnection::DisconnectAudioDevices {0} {1}", ex.Message, ex.StackTrace);
                throw new FaultException(ex.Message);
            }
        }

        /// <summary>
        /// The file name goes straight to the instance; progress comes back through the
        /// PlayingAudioFile and PlayingAudioFileFinished callbacks.
        /// </summary>
        void IPhoneConnector.PlayAudio(String strFilename)
        {
            try
            {
                GetSoftPhoneInstance().PlayAudio(strFilename);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "PhoneConnection::PlayAudio {0} {1}", ex.Message, ex.StackTrace);
                throw new FaultException(ex.Message);
            }
        }

        /// <summary>
        /// Completion is reported through the RecordingAudio and RecordingAudioFinished callbacks.
        /// </summary>
        void IPhoneConnector.RecordAudio(String strFilename)
        {
            try
            {
                GetSoftPhoneInstance().RecordAudio(strFilename);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "PhoneConnection::RecordAudio {0} {1}", ex.Message, ex.StackTrace);
                throw new FaultException(ex.Message);
            }
        }

        /// <summary>
        /// Forwards the request to this session's instance without changing local state.
        /// </summary>
        void IPhoneConnector.DisconnectMic()
        {
            try
            {
                GetSoftPhoneInstance().DisconnectMic();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "PhoneConnection::DisconnectMic {0} {1}", ex.Message, ex.StackTrace);
                throw new FaultException(ex.Message);
            }
        }

        /// <summary>
        /// The resulting change reaches the client through the HookSwitchStateChanged callback, if
        /// the instance raises it.
        /// </summary>
        void IPhoneConnector.SetOnHookSwitch(Boolean bOnHook)
        {
            try
            {
                GetSoftPhoneInstance().SetOnHookSwitch(bOnHook);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "PhoneConnection::SetOnHookSwitch {0} {1}", ex.Message, ex.StackTrace);
                throw new FaultException(ex.Message);
            }
        }

        /// <summary>
        /// The button value is passed through unchanged.
        /// </summary>
        void IPhoneConnector.PressButton(ePhoneButtons button)
        {
            try
            {
                GetSoftPhoneInstance().PressButton(button);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "PhoneConnection::PressButton {0} {1}", ex.Message, ex.StackTrace);
                throw new FaultException(ex.Message);
            }
        }

        /// <summary>
        /// The digit string is passed through as given.
        /// </summary>
        void IPhoneConnector.DialString(String digitsToDial)
        {
            try
            {
                GetSoftPhoneInstance().DialString(digitsToDial);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "PhoneConnection::DialString {0} {1}", ex.Message, ex.StackTrace);
                throw new FaultException(ex.Message);
            }
        }

        /// <summary>
        /// Stops playback on this session's instance.
        /// </summary>
        void IPhoneConnector.StopAudio()
        {
            try
            {
                GetSoftPhoneInstance().StopAudio();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "PhoneConnection::StopAudio {0} {1}", ex.Message, ex.StackTrace);
                throw new FaultException(ex.Message);
            }
        }

        /// <summary>
        /// Stops recording on this session's instance.
        /// </summary>
        void IPhoneConnector.StopRecord()
        {
            try
            {
                GetSoftPhoneInstance().StopRecord();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "PhoneConnection::StopRecord {0} {1}", ex.Message, ex.StackTrace);
                throw new FaultException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the instance's status structure as is; GetPhoneState below maps the same data
        /// into a PhoneState.
        /// </summary>
        PhoneStatusState IPhoneConnector.GetCurrentState()
        {
            try
            {
                return GetSoftPhoneInstance().GetState();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "PhoneConnection::GetCurrentState {0} {1}", ex.Message, ex.StackTrace);
                throw new FaultException(ex.Message);
            }
        }

        /// <summary>
        /// Only the lookup and state read are inside the try; the field copy below runs after it.
        /// </summary>
        PhoneState IPhoneConnector.GetPhoneState()
        {
            PhoneStatusState pss;
            try
            {
                pss = GetSoftPhoneInstance().GetState();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "PhoneConnection::GetPhoneState {0} {1}", ex.Message, ex.StackTrace);
                throw new FaultException(ex.Message);
            }

            // Copies the thirteen status fields one to one, in the order the PhoneState
            // constructor takes them.
            PhoneState ps = new PhoneState(pss.bHookSwitch, 
                                            pss.phoneState, 
                                            pss.strDisplay,
                                            pss.lampStates,
                                            pss.SpeakerID,
                                            pss.MicrophoneID,
                                            pss.RXOpen,
                                            pss.TXOpen,
                                            pss.isPlaying,
                                            pss.isRecording,
                                            pss.MicConnected,
                                            pss.strAudioFilePlay,
                                            pss.strAudioFileRecord);

            return ps;
        }

        /// <summary>
        /// Looks the instance up by the session's current pair. For example, before OpenPhone the
        /// key is (null, null), nothing matches, and the method throws, which each caller turns
        /// into a fault.
        /// </summary>
        private SoftphoneInstance GetSoftPhoneInstance()
        {
            KeyValuePair<string, string> kvpPhone = new KeyValuePair<string, string>(this.DN, this.IPPBX);

            // The lock covers only the lookup; callers use the returned instance after it is
            // released.
            lock (m_softphoneInstances)
            if (m_softphoneInstances != null && m_softphoneInstances.ContainsKey(kvpPhone))
            {
                return m_softphoneInstances[kvpPhone];
            }
            else
            {
                Logger.Log(Level.Error, "PhoneConnection::GetSoftPhoneInstance Could not find SoftPhoneInstance for DN {0}", kvpPhone.Key);
                throw new Exception("Could not find SoftPhoneInstance for DN:" + kvpPhone.Key);
            }
        }

        /// <summary>
        /// Unregisters and disconnects the phone for the given pair, and reports NotConnected to
        /// this session even when no entry exists.
        /// </summary>
        private void ClosePhone(String dn, String ipPBX)
        {
            if (m_softphoneInstances != null)
            {
                KeyValuePair<string, string> kvpPhone = new KeyValuePair<string, string>(dn, ipPBX);
                lock (m_softphoneInstances)
                if (m_softphoneInstances.ContainsKey(kvpPhone))
                {
                    // Removing with new delegates works because delegate equality compares target
                    // and method, so only handlers bound to this PhoneConnection object are
                    // detached.
                    m_softphoneInstances[kvpPhone].AudioDeviceChanged -= new EventHandler<AudioDeviceChangedEventArgs>(m_instance_AudioDeviceChanged);
                    m_softphoneInstances[kvpPhone].DisplayChanged -= new EventHandler<DisplayChangedEventArgs>(m_instance_DisplayChanged);
                    m_softphoneInstances[kvpPhone].HookSwitchStateChanged -= new EventHandler<SwitchChangedEventArgs>(m_instance_HookSwitchStateChanged);
                    m_softphoneInstances[kvpPhone].LampStateChanged -= new EventHandler<LampStateChangedEventArgs>(m_instance_LampStateChanged);
                    m_softphoneInstances[kvpPhone].MicConnectionStateChanged -= new EventHandler<SwitchChangedEventArgs>(m_instance_MicConnectionStateChanged);
                    m_softphoneInstances[kvpPhone].PhoneStateChanged -= new EventHandler<PhoneStateChangedEventArgs>(m_instance_PhoneStateChanged);
                    m_softphoneInstances[kvpPhone].PlayingAudioFile -= new EventHandler<AudioFileEventArgs>(m_instance_PlayingAudioFile);
                    m_softphoneInstances[kvpPhone].PlayingAudioFileFinished -= new EventHandler(m_instance_PlayingAudioFileFinished);
                    m_softphoneInstances[kvpPhone].RecordingAudio -= new EventHandler<AudioFileEventArgs>(m_instance_RecordingAudio);
                    m_softphoneInstances[kvpPhone].RecordingAudioFinished -= new EventHandler(m_instance_RecordingAudioFinished);
                    m_softphoneInstances[kvpPhone].RXTXChannelsStateChanged -= new EventHandler<RXTXChannelEventArgs>(m_instance_RXTXChannelsStateChanged);

                    // After removal, GetSoftPhoneInstance for this pair throws until the phone is
                    // opened again.
                    m_softphoneInstances.Remove(kvpPhone);
                }
            }
            // Runs whether or not an entry was found, so SoftphoneService is asked to disconnect
            // the pair in every case.
            SoftphoneService.DisconnectPhoneInstance(dn, ipPBX);
            // Sends a synthetic state change through the normal queued handler, so the client
            // learns of the close as it would any other state change.
            m_instance_PhoneStateChanged(this, new PhoneStateChangedEventArgs(ePhoneState.NotConnected, dn, ipPBX));
        }
    }
}
