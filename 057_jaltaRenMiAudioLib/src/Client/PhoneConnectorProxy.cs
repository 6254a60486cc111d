/*
 * Gives callers a typed WCF duplex proxy for the phone connector service. Each IPhoneConnector
 * call is forwarded by its operation name to the base class's Invoke. Notifications the service
 * pushes back arrive on a callback object, and the nested Callback turns them into ordinary .NET
 * events. The endpoint is always a net.tcp address on port 7100 built from
 * Common.EnterpriseIPAddress, with a NetTcpBinding taken from Configuration, whatever address or
 * binding the constructors receive. Callers either pass their own IPhoneConnectorCallback, or use
 * the address-only constructors, which supply a new Callback instance instead.
 */
namespace jaltaRen.MiAudioLib.Client
{
    using BAL.Settings;
    using Framework.Common.WCF;
    using ServiceContracts;
    using System;
    using System.ServiceModel;

    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Single, UseSynchronizationContext = false)]  //the callback will run on the thread pool.  It is complicated to make WPF compliant, which you should never touch the UI from outside the UI thread.
    public class PhoneConnectorProxy : ClusterdDuplexServiceProxyBase<IPhoneConnector, IPhoneConnectorCallback>, IPhoneConnector
    {
        public PhoneConnectorProxy(string aIpAddress, WCFBinding bindingType, IPhoneConnectorCallback context) : base(context, Configuration.GetBinding<NetTcpBinding>(), new EndpointAddress(String.Format(ServiceAddress, Common.EnterpriseIPAddress))) { }   //we ignore the the parameters.  BAL.Settings.Common.EnterpriseIPAddress is used instead automatically
        public PhoneConnectorProxy(string aIpAddress, WCFBinding bindingType) : this(new string[] { aIpAddress }, bindingType) { }  //See above note.  EnterpriseIPAddress is used instead.
        /// <summary>
        /// The address array and the binding type are unused here as well. A fresh Callback is
        /// handed to the base as the duplex callback object, so the service's notifications land on
        /// that instance rather than on one the caller chose.
        /// </summary>
        public PhoneConnectorProxy(string[] aIpAddresses, WCFBinding bindingType) : base(new Callback(), Configuration.GetBinding<NetTcpBinding>(), new EndpointAddress(String.Format(ServiceAddress, Common.EnterpriseIPAddress))) { }

        /// <summary>
        /// Adapts the service's callback contract to events. The interface methods are implemented
        /// explicitly, so they are reachable only through IPhoneConnectorCallback, while
        /// subscribers see only the public events.
        /// </summary>
        public class Callback : IPhoneConnectorCallback
        {
            /// <summary>
            /// Set once to the decimal text of this instance's hash code; hash codes are not
            /// guaranteed unique across instances.
            /// </summary>
            string clientId;

            public Callback()
            {
                clientId = this.GetHashCode().ToString();
            }

            public event EventHandler<PhoneStateChangedEventArgs> PhoneStateChanged;
            /// <summary>
            /// Every handler below follows this pattern. With no subscriber, the notification is
            /// silently dropped. Otherwise the event is raised synchronously on the callback thread
            /// with this Callback as sender, so a blocking handler delays the callback and an
            /// exception from a handler propagates out of this method.
            /// </summary>
            void IPhoneConnectorCallback.OnPhoneStateChanged(PhoneStateChangedEventArgs newPhoneState)
            {
                if (PhoneStateChanged != null)
                {
                    PhoneStateChanged(this, newPhoneState);
                }
            }

            public event EventHandler<DisplayChangedEventArgs> DisplayChanged;
            void IPhoneConnectorCallback.OnDisplayChanged(DisplayChangedEventArgs e)
            {
                if (DisplayChanged != null)
                {
                    DisplayChanged(this, e);
                }
            }

            public event EventHandler<SwitchChangedEventArgs> HookSwitchStateChanged;
            /// <summary>
            /// Wraps the raw boolean in SwitchChangedEventArgs. The mic connection event reuses the
            /// same args type, so subscribers tell the two apart only by which event fired.
            /// </summary>
            void IPhoneConnectorCallback.OnHookSwitchStateChanged(bool newHookState)
            {
                if (HookSwitchStateChanged != null)
                {
                    HookSwitchStateChanged(this, new SwitchChangedEventArgs(newHookState));
                }
            }

            public event EventHandler<LampStateChangedEventArgs> LampStateChanged;
            /// <summary>
            /// The argument order flips here: the service sends the button then the state, but
            /// LampStateChangedEventArgs is constructed with the state first and the button second.
            /// </summary>
            void IPhoneConnectorCallback.OnLampStateChanged(ePhoneButtons button, eLampState newState)
            {
                if (LampStateChanged != null)
                {
                    LampStateChanged(this, new LampStateChangedEventArgs(newState, button));
                }
            }

            public event EventHandler<AudioDeviceChangedEventArgs> AudioDeviceChanged;
            /// <summary>
            /// Either ID may be null and is passed through unchanged, so subscribers must handle a
            /// missing speaker or microphone ID.
            /// </summary>
            void IPhoneConnectorCallback.OnAudioDeviceChanged(Nullable<int> speakerID, Nullable<int> micID)
            {
                if (AudioDeviceChanged != null)
                {
                    AudioDeviceChanged(this, new AudioDeviceChangedEventArgs(speakerID, micID));
                }
            }

            public event EventHandler<AudioFileEventArgs> PlayingAudioFile;
            void IPhoneConnectorCallback.OnPlayingAudioFile(string audioFile)
            {
                if (PlayingAudioFile != null)
                {
                    PlayingAudioFile(this, new AudioFileEventArgs(audioFile));
                }
            }

            /// <summary>
            /// Playback and recording each come as a start/finish pair. The finish events carry
            /// EventArgs.Empty and no file name, so a subscriber that needs the name must keep it
            /// from the matching start event.
            /// </summary>
            public event EventHandler PlayingAudioFileFinished;
            void IPhoneConnectorCallback.OnPlayingAudioFileFinished()
            {
                if (PlayingAudioFileFinished != null)
                {
                    PlayingAudioFileFinished(this, EventArgs.Empty);
                }
            }

            public event EventHandler<AudioFileEventArgs> RecordingAudio;
            void IPhoneConnectorCallback.OnRecordingAudio(string audioFile)
            {
                if (RecordingAudio != null)
                {
                    RecordingAudio(this, new AudioFileEventArgs(audioFile));
                }
            }

            public event EventHandler RecordingAudioFinished;
            void IPhoneConnectorCallback.OnRecordingAudioFinished()
            {
                if (RecordingAudioFinished != null)
                {
                    RecordingAudioFinished(this, EventArgs.Empty);
                }
            }

            public event EventHandler<SwitchChangedEventArgs> MicConnectionStateChanged;
            void IPhoneConnectorCallback.OnMicConnectionStateChanged(bool isMicOn)
            {
                if (MicConnectionStateChanged != null)
                {
                    MicConnectionStateChanged(this, new SwitchChangedEventArgs(isMicOn));
                }
            }

            public event EventHandler<RXTXChannelEventArgs> RXTXChannelsStateChanged;
            /// <summary>
            /// Both channel flags arrive together, so each event reports the full RX/TX state
            /// rather than a single change.
            /// </summary>
            void IPhoneConnectorCallback.OnRXTXChannelStateChanged(bool isRXOpen, bool isTXOpen)
            {
                if (RXTXChannelsStateChanged != null)
                {
                    RXTXChannelsStateChanged(this, new RXTXChannelEventArgs(isRXOpen, isTXOpen));
                }
            }
        }

        private const String ServiceAddress = "net.tcp://{0}:7100/IPhoneConnector/PhoneConnection";

        /// <summary>
        /// Every operation below passes its own name as a string literal to the base Invoke,
        /// followed by its arguments in declared order. Renaming a contract method or reordering
        /// its parameters therefore also needs the matching literal and argument list updated here.
        /// </summary>
        public void OpenPhone(string dn, string strIPPBX, string strRegCode, string strReplacementCode, bool useQoS, int phoneId)
        {
            Invoke("OpenPhone", dn, strIPPBX, strRegCode, strReplacementCode, useQoS, phoneId);
        }

        public void CloseAllPhones()
        {
            Invoke("CloseAllPhones");
        }

        public void ClosePhone()
        {
            Invoke("ClosePhone");
        }

        public void CloseSpecifiedPhone(string dn, string ipPBX)
        {
            Invoke("CloseSpecifiedPhone", dn, ipPBX);
        }

        public void ConnectAudioDevices(int iSpeakerID, int iMicID)
        {
            Invoke("ConnectAudioDevices", iSpeakerID, iMicID);
        }

        public void DisconnectAudioDevices()
        {
            Invoke("DisconnectAudioDevices");
        }

        public void PlayAudio(string strFilename)
        {
            Invoke("PlayAudio", strFilename);
        }

        public void RecordAudio(string strFilename)
        {
            Invoke("RecordAudio", strFilename);
        }

        public void DisconnectMic()
        {
            Invoke("DisconnectMic");
        }

        public void SetOnHookSwitch(bool bOnHook)
        {
            Invoke("SetOnHookSwitch", bOnHook);
        }

        public void PressButton(ePhoneButtons button)
        {
            Invoke("PressButton", button);
        }

        public void DialString(string digitsToDial)
        {
            Invoke("DialString", digitsToDial);
        }

        public void StopAudio()
        {
            Invoke("StopAudio");
        }

        public void StopRecord()
        {
            Invoke("StopRecord");
        }

        /// <summary>
        /// Uses the generic Invoke overload so the reply comes back typed as PhoneStatusState;
        /// GetPhoneState does the same for PhoneState.
        /// </summary>
        public PhoneStatusState GetCurrentState()
        {
            return Invoke<PhoneStatusState>("GetCurrentState");
        }

        public void IsOnline()
        {
            Invoke<bool>("IsOnline");
        }

        public PhoneState GetPhoneState()
        {
            return Invoke<PhoneState>("GetPhoneState");
        }
    }
}
