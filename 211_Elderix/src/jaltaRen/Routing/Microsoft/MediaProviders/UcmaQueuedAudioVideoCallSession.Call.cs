using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Microsoft.Rtc.Collaboration.AudioVideo;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Messaging;
using Elderix.PlatformGateway.Speech;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Speech;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Common;

namespace jaltaRen.Routing.Microsoft.MediaProviders
{
    /// <summary>
    /// The call-session members that the queued Lync call answers besides its conference work:
    /// the state the routing code keeps on a call, and the actions, which go to the caller's leg or
    /// to the conference. What only a SIP switch does (bridging, recording, speech, outbound legs)
    /// is not supported on a Lync conference.
    /// </summary>
    internal partial class UcmaQueuedAudioVideoCallSession
    {
        private readonly ConcurrentDictionary<string, Tuple<PartyTypes, string, string>> mOtherPartiesConnectedTo =
            new ConcurrentDictionary<string, Tuple<PartyTypes, string, string>>();

        public string FromHostIP { get; set; }
        public Dictionary<string, string> SipHeaders { get; set; }
        public string SpecialDestinationDn { get; set; }
        public string SpecialDestinationDnChannelID { get; set; }
        public string ReleasingDevice { get; set; }
        public string ActionPerformerDN { get; set; }
        public bool ActionPerformedByConversationOwner { get; set; }
        public string OtherPartyOnReleasingDevice { get; set; }
        public string ConsultCallLegCancelled { get; set; }
        public bool ActionPerformerOfSupervisedTransfer { get; set; }
        public bool ProcessingCompleteTransfer { get; set; }
        public bool AllowedToPlayPrompts { get; set; } = true;
        public BlindTransferState BlindTransferInProgress { get; set; }
        public bool IsParked { get; set; }
        public EventCause Cause { get; set; }
        public Tuple<string, bool> DialOutOfQueueLinkedLeg { get; set; } = Tuple.Create(string.Empty, false);
        public ConcurrentDictionary<string, Tuple<PartyTypes, string, string>> OtherPartiesConnectedTo { get { return mOtherPartiesConnectedTo; } }
        public bool AgentBlindTransferredCall { get; set; }
        public bool IsSupervisedTransferBeingPerformed { get; set; }
        public bool PerformBridgeAfterConnected { get; set; }
        public bool IsExtraConvCallingSpecialDN { get; set; }
        public bool IsSelfCalling { get; set; }
        public bool CancelMoh { get; set; }
        public bool AgentDeclinedconversation { get; set; }
        public bool IsIVRTransfer { get; set; }
        public bool HasSwapHoldBeenPerformed { get; set; }
        public bool isChannelSpecialDestinationDn { get; set; }
        public Guid KnownDeviceToUri { get; set; }
        public string StationLineNumber { get; set; }
        public string StationPhoneName { get; set; }
        public string OtherPartyDirectoryNumber { get; set; }
        public bool HangupAndParkAfterBridge { get; private set; }
        public bool IsMediaByPassEnabled { get; private set; }
        public bool BlindTransferFromPhoneEventProcessed { get; private set; }

        public bool CallLegExists(string callId)
        {
            if (String.IsNullOrEmpty(callId))
            {
                return false;
            }
            return callId == CallId || (mIncomingCallLeg != null && mIncomingCallLeg.CallId == callId) ||
                   callId == OtherPartyCallId || mOtherPartiesConnectedTo.ContainsKey(callId);
        }

        public void ClearSpecialDestinationDnProperties()
        {
            SpecialDestinationDn = String.Empty;
            SpecialDestinationDnChannelID = String.Empty;
        }

        /// <summary>The caller's leg ends; the conference follows when the caller leaves it.</summary>
        public bool WaitForHangUp(string callId, HangupCause cause = HangupCause.NormalClearing)
        {
            return mIncomingCallLeg != null && mIncomingCallLeg.WaitForHangUp(callId, cause);
        }

        void IAudioVideoCallSession.Hangup(bool isALeg, bool force, HangupCause cause, bool currentLeg)
        {
            Hangup(isALeg, force).LogExceptions();
        }

        public void Hangup(string callId, HangupCause cause)
        {
            if (mIncomingCallLeg != null)
            {
                mIncomingCallLeg.Hangup(callId, cause);
            }
        }

        /// <summary>Cancels the invite that is bringing a party into the conference.</summary>
        public void OriginateCancel()
        {
            CancelBridge().LogExceptions();
        }

        void IAudioVideoCallSession.Answer()
        {
            Answer().LogExceptions();
        }

        void IAudioVideoCallSession.CancelBridge()
        {
            CancelBridge().LogExceptions();
        }

        void IAudioVideoCallSession.StopMusicOnHold()
        {
            StopMusicOnHold().LogExceptions();
        }

        public Task EstablishOutbound(string destination, CallOriginateOptions options)
        {
            throw new NotSupportedException("A queued Lync call is not placed outbound");
        }

        public Task EstablishOutbound(string callId, string destination, bool isExternal, int timeoutMs, string callerName, string callerNumber,
            bool waitForAnswer, List<string> filesToPlayAfterAnswered, List<string> variablesToExport)
        {
            throw new NotSupportedException("A queued Lync call is not placed outbound");
        }

        /// <summary>Dials the destination into the call's conference.</summary>
        public async Task<string> Invite(string destination, jaltaRen.Lookup.DeviceTypes deviceType, string newCallId, string fromNumber, string fromName, int timeoutMs)
        {
            await ConferenceParty(destination, timeoutMs);
            return newCallId;
        }

        public Task ConsultationCall(string callerNumber, string callerName, string destination, int timeoutMs)
        {
            throw new NotSupportedException("Consultation calls are made from the agent's Lync client");
        }

        /// <summary>The supervisor's own leg is made by the conference, so no call id is given to it.</summary>
        public Task SilentMonitor(string destination, SilentMonitorLevel level, string callerName, string callerNumber, int timeoutMs, string supervisorCallId)
        {
            return SilentMonitor(destination, level, callerName, callerNumber, timeoutMs);
        }

        public Task ListenForSilence(int silenceTimeoutMs)
        {
            throw new NotSupportedException("Silence detection is not available on a Lync conference");
        }

        public Task Bridge(string otherCallId, bool reverseBridgeOrder = false, bool hangupAfterBridge = false)
        {
            throw new NotSupportedException("Parties join a Lync call through its conference, not by bridging");
        }

        /// <summary>A transfer moves the caller's leg.</summary>
        public string GetCallIdToTransfer()
        {
            return mIncomingCallLeg != null ? mIncomingCallLeg.CallId : CallId;
        }

        public void SetBlindTransferFromPhoneEventProcessed()
        {
            BlindTransferFromPhoneEventProcessed = true;
        }

        public Task Transfer(string destination, string destinationCallId, TransferTypes type, string ringtone, int timeoutMs)
        {
            return Transfer(destination, type, ringtone, timeoutMs);
        }

        public Task Hold(string holdingCallLeg, string deviceActionPerformer)
        {
            throw new NotSupportedException("The agent holds a Lync call from the Lync client");
        }

        public Task RemoveHold()
        {
            throw new NotSupportedException("The agent holds a Lync call from the Lync client");
        }

        public void RemoveOtherPartyConnected(string callId)
        {
            Tuple<PartyTypes, string, string> party;
            mOtherPartiesConnectedTo.TryRemove(callId, out party);
        }

        public void SetHangupAndParkAfterBridge(bool value)
        {
            HangupAndParkAfterBridge = value;
        }

        public void SetMediaByPass(bool enabled)
        {
            IsMediaByPassEnabled = enabled;
        }

        /// <summary>Sends the DTMF digits through the tone leg.</summary>
        public void SendTone(string tone)
        {
            if (mToneController == null || String.IsNullOrEmpty(tone))
            {
                return;
            }
            foreach (var digit in tone)
            {
                if (Char.IsDigit(digit))
                {
                    mToneController.Send(ToneId.Tone0 + (digit - '0'));
                }
                else if (digit == '*')
                {
                    mToneController.Send(ToneId.Star);
                }
                else if (digit == '#')
                {
                    mToneController.Send(ToneId.Pound);
                }
            }
        }

        public Task SendMessage(string message)
        {
            return mIncomingCallLeg != null ? mIncomingCallLeg.SendMessage(message) : Task.FromResult<Object>(null);
        }

        public void StartAudioRecording(string fileName)
        {
            throw new NotSupportedException("Recording is not available on a Lync conference");
        }

        public void StopAudioRecording()
        {
            throw new NotSupportedException("Recording is not available on a Lync conference");
        }

        public Task DeleteAudioRecording()
        {
            throw new NotSupportedException("Recording is not available on a Lync conference");
        }

        public Task StartSpeechDetection(string languageCode, SpeechInfo speechInfo, string playFile, bool bargeInEnabled, GrammarTypes grammarType,
            string grammar, double confidenceThreshold, int noInputTimeout, int recognitionTimeout, int minDigits, int maxDigits)
        {
            throw new NotSupportedException("Speech recognition is not available on a Lync conference");
        }

        public Task StopSpeechDetection()
        {
            return Task.FromResult<Object>(null);
        }

        /// <summary>The queued call's state is its caller's.</summary>
        public IObservable<ICallStateChangedEventArgs> ObserveCallState()
        {
            return mIncomingCallLeg != null ? mIncomingCallLeg.ObserveCallState() : Observable.Never<ICallStateChangedEventArgs>();
        }

        /// <summary>The caller's instant messages on its leg.</summary>
        public IObservable<string> ObserveIncomingMessages()
        {
            return mIncomingCallLeg != null ? mIncomingCallLeg.ObserveIncomingMessages() : Observable.Never<string>();
        }

        /// <summary>No speech is recognised on a Lync conference.</summary>
        public IObservable<IEnumerable<SpeechResult>> ObserveSpeechDetected()
        {
            return Observable.Never<IEnumerable<SpeechResult>>();
        }

        public void UnRegisterDisposable()
        {
            lock (mSync)
            {
                mDisposables.ForEach(d => d.Dispose());
                mDisposables.Clear();
            }
        }
    }
}
