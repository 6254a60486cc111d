using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using Elderix.PlatformGateway.Common;
using Elderix.PlatformGateway.Freeswitch.FSSocket;
using Elderix.PlatformGateway.Messaging;
using Elderix.PlatformGateway.Speech;
using Elderix.PlatformGateway.Utils;
using Elderix.Routing.Workflow.Common.Speech;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.PlatformGateway.Freeswitch
{
    /// <summary>
    /// A FreeSWITCH call session (the inbound and outbound sessions derive from it). Written for
    /// this build from its callers (the voice media provider, the ACD); so far it holds the
    /// call's identity and the conference and transfer state those callers keep on it. The call
    /// control (hangup, hold, transfer, playback, recording, speech) is a plain stand-in for the
    /// switch: it keeps the call's state and plays, records and recognises nothing; the inbound
    /// and outbound sessions override what they drive on the switch.
    /// </summary>
    public class FreeswitchAudioVideoCallSession : IAudioVideoCallSession
    {
        private ConcurrentDictionary<string, string> mTags = new ConcurrentDictionary<string, string>();

        public FreeswitchAudioVideoCallSession(FSSocketPlatformConnection connection, bool enableMediaByPass)
        {
            Connection = connection;
            MediaByPass = enableMediaByPass;
        }

        /// <summary>The event-socket connection to the switch that carries this call.</summary>
        public FSSocketPlatformConnection Connection { get; }

        public string CallId { get; set; }

        public string OtherPartyCallId { get; set; }

        public string AgentLegCallId { get; set; }

        public string FromUri { get; set; }

        public string FromId { get; set; }

        public string SpecialDestinationDn { get; set; }

        public string SpecialDestinationDnChannelID { get; set; }

        public string ToUri { get; set; }

        public string OriginServer { get; set; }

        public string FromHostIP { get; set; }

        /// <summary>The site the call belongs to (the switch's caller context).</summary>
        public Guid SiteId { get; set; }

        public Dictionary<string, string> SipHeaders { get; set; }

        public Token LoggingToken { get; set; }

        public string ReleasingDevice { get; set; }

        public string ActionPerformerDN { get; set; }

        public bool ActionPerformedByConversationOwner { get; set; }

        public string GlobalCallId { get; set; }

        public string FromName { get; set; }

        public string ToName { get; set; }

        public string ToOriginatingUri { get; set; }

        public string OtherPartyOnReleasingDevice { get; set; }

        public string ConsultCallLegCancelled { get; set; }

        public bool ActionPerformerOfSupervisedTransfer { get; set; }

        public bool ProcessingCompleteTransfer { get; set; }

        public bool AllowedToPlayPrompts { get; set; }

        public BlindTransferState BlindTransferInProgress { get; set; }

        public bool IsParked { get; set; }

        public DateTime AnsweredTime { get; set; }

        public ConcurrentDictionary<string, string> Tags
        {
            get { return mTags; }
            // A session that takes over another's leg shares that session's tags.
            set { mTags = value ?? new ConcurrentDictionary<string, string>(); }
        }

        public Dictionary<string, string> CustomHeaders { get; set; } = new Dictionary<string, string>();

        /// <summary>Tag marking a call the outbound dialer placed (the workflow provider's tag of the same name).</summary>
        public static string OutboundDialerTag = "OutboundDialer";

        public string PerformingInviteCallId { get; set; }

        public string ConferencingCallId { get; set; }

        public bool IsInConference { get; set; }

        public string ConferenceId { get; set; }

        public string ConfMemberId { get; set; }

        public bool AgentDeclinedconversation { get; set; }

        /// <summary>The agent who performed the last action on the call.</summary>
        public Guid ActionPerformerId { get; set; }

        public bool ForceCancelInvite { get; set; }

        /// <summary>Set while a conference action (a bridge of its members) runs on this call, so a second one is skipped.</summary>
        public bool ExecutingConferenceAction { get; set; }

        /// <summary>A leg joined to a conference by the switch: its hangup does not end the conversation.</summary>
        public bool IgnoreHangup { get; set; }

        /// <summary>Set when the customer abandons while a transfer is being started.</summary>
        public bool TransferFailed { get; set; }

        /// <summary>The call came to the queue by a transfer from the IVR.</summary>
        public bool IsIVRTransfer { get; set; }

        /// <summary>The agent swapped the held and the active leg (a swap hold) during the consultation.</summary>
        public bool HasSwapHoldBeenPerformed { get; set; }

        /// <summary>The channel of this leg is the special destination DN's.</summary>
        public bool isChannelSpecialDestinationDn { get; set; }

        /// <summary>Signalled once the outbound leg to the agent is answered or given up.</summary>
        public ManualResetEvent WaitForAnswerHandle { get; } = new ManualResetEvent(false);

        private readonly ManualResetEvent mBlindTransferFromPhoneEventProcessed = new ManualResetEvent(false);
        private TaskCompletionSource<string> mBridged = new TaskCompletionSource<string>();

        private readonly ConcurrentDictionary<string, Tuple<PartyTypes, string, string>> mOtherParties = new ConcurrentDictionary<string, Tuple<PartyTypes, string, string>>();
        private readonly Subject<ICallStateChangedEventArgs> mCallStates = new Subject<ICallStateChangedEventArgs>();
        private readonly Subject<eDigit> mDtmfTones = new Subject<eDigit>();
        private readonly Subject<string> mIncomingMessages = new Subject<string>();
        private readonly Subject<IEnumerable<SpeechResult>> mSpeech = new Subject<IEnumerable<SpeechResult>>();
        private readonly List<IDisposable> mDisposables = new List<IDisposable>();

        public DeviceState CallState { get; set; }

        public EventCause Cause { get; set; }

        public Tuple<string, bool> DialOutOfQueueLinkedLeg { get; set; } = Tuple.Create(string.Empty, false);

        public ConcurrentDictionary<string, Tuple<PartyTypes, string, string>> OtherPartiesConnectedTo
        {
            get { return mOtherParties; }
        }

        public bool AgentBlindTransferredCall { get; set; }

        public bool IsSupervisedTransferBeingPerformed { get; set; }

        public bool PerformBridgeAfterConnected { get; set; }

        public bool IsExtraConvCallingSpecialDN { get; set; }

        public bool IsSelfCalling { get; set; }

        public bool CancelMoh { get; set; }

        public bool HoldMusicEnabled { get; set; }

        public bool HangupAndParkAfterBridge { get; private set; }

        public bool MediaByPass { get; private set; }

        /// <summary>The file of the recording in progress or last made.</summary>
        public string RecordingFile { get; private set; }

        /// <summary>The kind of device this leg conferences (a trap conference among others).</summary>
        public jaltaRen.Lookup.DeviceTypes ConferencingDeviceType { get; set; }

        public void ClearSpecialDestinationDnProperties()
        {
            SpecialDestinationDn = string.Empty;
            SpecialDestinationDnChannelID = string.Empty;
        }

        public virtual bool CallLegExists(string callId)
        {
            if (string.IsNullOrEmpty(callId))
            {
                return false;
            }
            if (callId == CallId)
            {
                return CallState != DeviceState.HANGUP;
            }
            return callId == OtherPartyCallId || mOtherParties.ContainsKey(callId);
        }

        public virtual void Hangup(bool isALeg = true, bool force = false, HangupCause cause = HangupCause.NormalClearing, bool currentLeg = false)
        {
            // A "TerminateCallOnHangup" tag of "false" keeps the call unless force is set.
            if (!force && Tags.TryGetValue("TerminateCallOnHangup", out var terminate) && terminate == "false")
            {
                return;
            }
            CallState = DeviceState.HANGUP;
        }

        public virtual void Hangup(string callId, HangupCause cause)
        {
            if (callId == CallId)
            {
                CallState = DeviceState.HANGUP;
            }
            else
            {
                RemoveOtherPartyConnected(callId);
            }
        }

        public virtual void Answer()
        {
            CallState = DeviceState.ACTIVE;
            if (AnsweredTime == DateTime.MinValue)
            {
                AnsweredTime = DateTime.Now;
            }
        }

        public virtual Task EstablishOutbound(string destination, CallOriginateOptions options)
        {
            ToUri = destination;
            return Task.CompletedTask;
        }

        public virtual void CancelBridge()
        {
            if (!string.IsNullOrEmpty(OtherPartyCallId) && OtherPartyCallId != CallId)
            {
                Hangup(OtherPartyCallId, HangupCause.OriginatorCancel);
                OtherPartyCallId = CallId;
            }
        }

        public virtual Task Transfer(string destination, string destinationCallId, Elderix.Routing.Workflow.Common.Media.TransferTypes type, string ringtone, int timeoutMs)
        {
            return TransferCall(destination, destinationCallId, type, ringtone, TimeSpan.FromMilliseconds(timeoutMs));
        }

        /// <summary>Bridges the call to the destination; answers the leg to track.</summary>
        protected virtual Task<string> TransferCall(string destination, string destinationCallId, Elderix.Routing.Workflow.Common.Media.TransferTypes type, string ringback, TimeSpan timeout)
        {
            OtherPartyCallId = destinationCallId;
            return Task.FromResult(destinationCallId);
        }

        /// <summary>The leg a transfer moves: this call's own.</summary>
        public virtual string GetCallIdToTransfer()
        {
            return CallId;
        }

        /// <summary>True while a transfer runs: the call plays no prompt.</summary>
        public bool DisableMediaPlayback { get; set; }

        protected void Log(Level level, string format, params object[] args)
        {
            Logger.Log(this, level, format, args);
        }

        /// <summary>Actions need a live call.</summary>
        protected bool CheckState()
        {
            return !string.IsNullOrEmpty(CallId) && CallState != DeviceState.HANGUP;
        }

        protected static bool IsRingingOrEstablished(DeviceState state)
        {
            return state == DeviceState.RINGING || state == DeviceState.ACTIVE;
        }

        /// <summary>Ends the leg on the switch with the cause; true once the switch has taken the command.</summary>
        public bool WaitForHangUp(string callId, HangupCause cause = HangupCause.NormalClearing)
        {
            string switchCause = cause == HangupCause.OriginatorCancel ? "ORIGINATOR_CANCEL" : cause == HangupCause.CallRejected ? "CALL_REJECTED" : "NORMAL_CLEARING";
            bool done = FSHelper.GetReturnCode(Connection.ExecuteApi("uuid_kill", callId + " " + switchCause).SerializedData) == RETURN_CODE.SUCCESS;
            if (done && callId == CallId)
            {
                CallState = DeviceState.HANGUP;
            }
            return done;
        }

        /// <summary>Cancels the leg that brought this call into the conference.</summary>
        public void OriginateCancel()
        {
            WaitForHangUp(ConferencingCallId, HangupCause.OriginatorCancel);
        }

        /// <summary>Moves the leg to a dialplan destination ("exten XML context") on the switch.</summary>
        protected void TransferInternally(string callId, string destination, Elderix.Routing.Workflow.Common.Media.TransferTypes type, string ringtone, int timeoutMs)
        {
            if (!string.IsNullOrEmpty(ringtone))
            {
                Connection.SetVariable("transfer_ringback " + ringtone, callId);
            }
            Connection.ExecuteApi("uuid_transfer", callId + " " + destination);
        }

        /// <summary>The caller's number, without its sip: scheme and host, as the caller id of the legs this call opens.</summary>
        protected void FormatCallerIDNumber()
        {
            string number = (FromUri ?? string.Empty).Replace("sip:", string.Empty).Split('@')[0];
            if (number.Length > 0)
            {
                Connection.SetVariable("effective_caller_id_number " + number, CallId);
            }
        }

        public virtual Task Hold(string holdingCallLeg, string deviceActionPerformer)
        {
            ActionPerformerDN = deviceActionPerformer;
            CallState = DeviceState.HELD;
            return Task.CompletedTask;
        }

        public virtual Task RemoveHold()
        {
            CallState = DeviceState.ACTIVE;
            return Task.CompletedTask;
        }

        public virtual Task PerformConferenceAction(string device, ConferenceActionType action, List<string> filenames = null)
        {
            if (action == ConferenceActionType.AddMember)
            {
                mOtherParties.TryAdd(device, Tuple.Create(PartyTypes.External, device, string.Empty));
                IsInConference = true;
            }
            else if (action == ConferenceActionType.Kick)
            {
                RemoveOtherPartyConnected(device);
            }
            return Task.CompletedTask;
        }

        public void RemoveOtherPartyConnected(string callId)
        {
            if (callId != null)
            {
                mOtherParties.TryRemove(callId, out _);
            }
        }

        public void SetHangupAndParkAfterBridge(bool value)
        {
            HangupAndParkAfterBridge = value;
        }

        public void SetMediaByPass(bool enabled)
        {
            MediaByPass = enabled;
        }

        public void SetIsParked(bool parked)
        {
            IsParked = parked;
        }

        public virtual void SendTone(string tone)
        {
        }

        /// <summary>A SIP MESSAGE from the number the caller dialled to the caller, through the switch's chat API.</summary>
        public virtual Task SendMessage(string message)
        {
            Connection.ExecuteApi("chat", "sip|" + ToUri + "|" + FromUri + "|" + message);
            return Task.CompletedTask;
        }

        public virtual Task<bool> StartAudioPlayback(List<string> files, AudioPlaybackChannel channel, bool bargeInEnabled)
        {
            return Task.FromResult(false);
        }

        public virtual Task StopAudioPlayback()
        {
            return Task.CompletedTask;
        }

        public virtual void StopAllAudioPlaybacks()
        {
            StopAudioPlayback();
        }

        public virtual Task<bool> Speak(CallLeg callLeg, string language, string voiceName, string text, bool bargeInEnabled)
        {
            return Task.FromResult(false);
        }

        public virtual Task StartMusicOnHold()
        {
            return StartMusicOnHold(AudioPlaybackChannel.BChannel);
        }

        public virtual Task StartMusicOnHold(AudioPlaybackChannel channel)
        {
            HoldMusicEnabled = !CancelMoh;
            return Task.CompletedTask;
        }

        public virtual void StopMusicOnHold()
        {
            HoldMusicEnabled = false;
        }

        public virtual void StartAudioRecording(string fileName)
        {
            RecordingFile = fileName;
        }

        public virtual void StopAudioRecording()
        {
        }

        public virtual Task DeleteAudioRecording()
        {
            if (!string.IsNullOrEmpty(RecordingFile) && File.Exists(RecordingFile))
            {
                File.Delete(RecordingFile);
            }
            return Task.CompletedTask;
        }

        public virtual Task StartSpeechDetection(string languageCode, SpeechInfo speechInfo, string playFile, bool bargeInEnabled, GrammarTypes grammarType,
            string grammar, double confidenceThreshold, int noInputTimeout, int recognitionTimeout, int minDigits, int maxDigits)
        {
            return Task.CompletedTask;
        }

        public virtual Task StopSpeechDetection()
        {
            return Task.CompletedTask;
        }

        public Guid KnownDeviceToUri { get; set; }
        public string StationLineNumber { get; set; }
        public string StationPhoneName { get; set; }
        public string OtherPartyDirectoryNumber { get; set; }

        /// <summary>The originate arguments of a new leg: its id, caller id, timeout and the exported "name=value" variables.</summary>
        private static string OriginateArgs(string callId, string callerNumber, string callerName, int timeoutMs, IEnumerable<string> variables)
        {
            var vars = new List<string> { "origination_uuid=" + callId, "originate_timeout=" + Math.Max(1, timeoutMs / 1000) };
            if (!string.IsNullOrEmpty(callerNumber)) vars.Add("origination_caller_id_number=" + callerNumber);
            if (!string.IsNullOrEmpty(callerName)) vars.Add("origination_caller_id_name='" + callerName + "'");
            if (variables != null) vars.AddRange(variables.Where(v => !string.IsNullOrEmpty(v)));
            return "{" + string.Join(",", vars) + "}";
        }

        public virtual Task EstablishOutbound(string callId, string destination, bool isExternal, int timeoutMs, string callerName, string callerNumber,
            bool waitForAnswer, List<string> filesToPlayAfterAnswered, List<string> variablesToExport)
        {
            var options = new CallOriginateOptions { MaximumTimeToEstablish = TimeSpan.FromMilliseconds(timeoutMs) };
            foreach (var pair in (variablesToExport ?? new List<string>()).Select(v => v.Split(new[] { '=' }, 2)).Where(p => p.Length == 2))
            {
                options.SipHeaders[pair[0]] = pair[1];
            }
            OtherPartyCallId = callId;
            Log(Level.Debug, "EstablishOutbound - CallId: [{0}] - Destination: [{1}] - Caller: [{2}] {3} - Files after answer: [{4}]",
                callId, destination, callerNumber, callerName, filesToPlayAfterAnswered == null ? 0 : filesToPlayAfterAnswered.Count);
            return EstablishOutbound(destination, options);
        }

        public virtual Task<string> Invite(string destination, jaltaRen.Lookup.DeviceTypes deviceType, string newCallId, string fromNumber, string fromName, int timeoutMs)
        {
            var conference = string.IsNullOrEmpty(ConferencingCallId) ? CallId : ConferencingCallId;
            Connection.ExecuteApi("originate", OriginateArgs(newCallId, fromNumber, fromName, timeoutMs, null) + destination + " &conference(" + conference + ")");
            OtherPartiesConnectedTo[newCallId] = Tuple.Create(PartyTypes.Callee, destination, fromNumber);
            IsInConference = true;
            return Task.FromResult(newCallId);
        }

        public virtual Task ConsultationCall(string callerNumber, string callerName, string destination, int timeoutMs)
        {
            var consultCallId = Guid.NewGuid().ToString();
            Connection.ExecuteApi("originate", OriginateArgs(consultCallId, callerNumber, callerName, timeoutMs, null) + destination + " &park()");
            OtherPartiesConnectedTo[consultCallId] = Tuple.Create(PartyTypes.Callee, destination, callerNumber);
            return Task.CompletedTask;
        }

        /// <summary>The supervisor's leg eavesdrops on this call; coaching also lets the supervisor speak to the agent.</summary>
        public virtual Task SilentMonitor(string destination, global::jaltaRen.Common.SilentMonitorLevel level, string callerName, string callerNumber, int timeoutMs, string supervisorCallId)
        {
            var coach = level == global::jaltaRen.Common.SilentMonitorLevel.Coach || level == global::jaltaRen.Common.SilentMonitorLevel.SilentCoach;
            var variables = coach ? new[] { "eavesdrop_whisper_aleg=true" } : null;
            Connection.ExecuteApi("originate", OriginateArgs(supervisorCallId, callerNumber, callerName, timeoutMs, variables) + destination + " &eavesdrop(" + CallId + ")");
            OtherPartiesConnectedTo[supervisorCallId] = Tuple.Create(PartyTypes.External, destination, callerNumber);
            return Task.CompletedTask;
        }

        /// <summary>The switch reports silence after the time given; the session waits that long for it.</summary>
        public virtual Task ListenForSilence(int silenceTimeoutMs)
        {
            return Task.Delay(Math.Max(0, silenceTimeoutMs));
        }

        public void Dispose()
        {
            UnRegisterDisposable();
        }

        public IObservable<ICallStateChangedEventArgs> ObserveCallState()
        {
            return mCallStates.AsObservable();
        }

        public IObservable<eDigit> ObserveDtmfTones()
        {
            return mDtmfTones.AsObservable();
        }

        public IObservable<string> ObserveIncomingMessages()
        {
            return mIncomingMessages.AsObservable();
        }

        public IObservable<IEnumerable<SpeechResult>> ObserveSpeechDetected()
        {
            return mSpeech.AsObservable();
        }

        public void RegisterDisposable(IDisposable disposable)
        {
            lock (mDisposables)
            {
                mDisposables.Add(disposable);
            }
        }

        public void UnRegisterDisposable()
        {
            lock (mDisposables)
            {
                mDisposables.ForEach(d => d.Dispose());
                mDisposables.Clear();
            }
        }

        /// <summary>Leaves the transfer in progress: no blind or supervised transfer, no cancelled consult leg.</summary>
        public void ClearTransferringProperties()
        {
            BlindTransferInProgress = BlindTransferState.None;
            ProcessingCompleteTransfer = false;
            ActionPerformerOfSupervisedTransfer = false;
            IsSupervisedTransferBeingPerformed = false;
            ConsultCallLegCancelled = null;
        }

        public string GetCallerName()
        {
            return FromName;
        }

        public string GetCallerNumber()
        {
            return FromUri;
        }

        public string GetCalleeName()
        {
            return ToName;
        }

        public string GetCalleeNumber()
        {
            return ToUri;
        }

        /// <summary>The number the caller dialled.</summary>
        public string GetDestinationNumber()
        {
            return string.IsNullOrEmpty(ToOriginatingUri) ? ToUri : ToOriginatingUri;
        }

        public void UpdateCallerDestinationNumber(string number)
        {
            ToUri = number;
        }

        /// <summary>The party the phone of this call shows.</summary>
        public void UpdatePhoneDisplay(string name, string number)
        {
            FromName = name;
            FromUri = number;
        }

        /// <summary>The caller (From header) this leg shows.</summary>
        public void UpdateCallerFromHeader(string number, string name)
        {
            FromUri = number;
            FromName = name;
        }

        /// <summary>The callee (To header) this leg shows.</summary>
        public void UpdateCalleeSipToHeader(string number, string name)
        {
            ToUri = number;
            ToName = name;
        }

        /// <summary>Both parties this leg shows; the destination number is kept when none is given.</summary>
        public void UpdateCallerandCallee(string callerName, string callerNumber, string calleeName, string calleeNumber, string destinationNumber)
        {
            UpdateCallerFromHeader(callerNumber, callerName);
            UpdateCalleeSipToHeader(calleeNumber, calleeName);
            if (!string.IsNullOrEmpty(destinationNumber))
            {
                ToOriginatingUri = destinationNumber;
            }
        }

        /// <summary>Joins this leg to another: the other leg becomes this call's other party.</summary>
        public virtual Task Bridge(string otherCallId, bool reverseBridgeOrder = false, bool hangupAfterBridge = false)
        {
            if (string.IsNullOrEmpty(otherCallId) || otherCallId == CallId)
            {
                throw new ArgumentException("No other leg to bridge to", nameof(otherCallId));
            }
            if (hangupAfterBridge)
            {
                SetHangupAndParkAfterBridge(true);
            }
            OtherPartyCallId = otherCallId;
            mOtherParties.TryAdd(otherCallId, Tuple.Create(PartyTypes.External, otherCallId, string.Empty));
            CallState = DeviceState.ACTIVE;
            mBridged.TrySetResult(otherCallId);
            return Task.CompletedTask;
        }

        /// <summary>Waits until this leg is bridged (to the caller's leg, for the device named); fails after the timeout.</summary>
        public async Task WaitForBridge(string callId, string device, TimeSpan timeout)
        {
            var bridged = mBridged.Task;
            if (await Task.WhenAny(bridged, Task.Delay(timeout)) != bridged)
            {
                throw new TimeoutException(string.Format("Call [{0}] of [{1}] was not bridged to [{2}]", CallId, device, callId));
            }
        }

        /// <summary>Breaks every link of this leg: it stands alone until it is bridged again.</summary>
        public virtual void BreakAll()
        {
            mOtherParties.Clear();
            OtherPartyCallId = CallId;
            mBridged = new TaskCompletionSource<string>();
        }

        /// <summary>Makes this leg the anchor of a new conference.</summary>
        public void CreateConference(Guid conferenceId)
        {
            ConferenceId = conferenceId.ToString();
            ConferencingCallId = CallId;
            IsInConference = true;
        }

        /// <summary>Writes the legs this leg is connected to to the log.</summary>
        public void LogOtherPartiesConnectedTo()
        {
            Log(Level.Debug, "Call [{0}] is connected to [{1}]", CallId, string.Join(", ", mOtherParties.Select(p => p.Key + " (" + p.Value.Item1 + " " + p.Value.Item2 + ")")));
        }

        /// <summary>A blind transfer from the phone has been handled for this leg.</summary>
        public void SetBlindTransferFromPhoneEventProcessed()
        {
            mBlindTransferFromPhoneEventProcessed.Set();
        }

        /// <summary>Waits (up to five seconds) for a blind transfer from the phone to be handled.</summary>
        public bool WaitForBlindTransferFromPhoneEventProcessed()
        {
            return mBlindTransferFromPhoneEventProcessed.WaitOne(TimeSpan.FromSeconds(5));
        }

        /// <summary>The members of this call's conference: this leg and the legs connected to it.</summary>
        public Task<List<ConferenceParticipantInfo>> GetConferenceParticipantInfos()
        {
            var members = new List<ConferenceParticipantInfo>
            {
                new ConferenceParticipantInfo { CallId = CallId, CallerId = FromUri ?? string.Empty, CallerNumber = FromUri ?? string.Empty, CalleeNumber = ToUri ?? string.Empty }
            };
            members.AddRange(mOtherParties.Select(p => new ConferenceParticipantInfo { CallId = p.Key, CallerId = p.Value.Item2 ?? string.Empty, CallerNumber = p.Value.Item2 ?? string.Empty, CalleeNumber = string.Empty }));
            return Task.FromResult(members);
        }
    }

    /// <summary>One member of a conference: its leg and the caller and callee numbers.</summary>
    public class ConferenceParticipantInfo
    {
        public string CallId { get; set; }

        /// <summary>The member's caller id (its number or SIP address).</summary>
        public string CallerId { get; set; }

        public string CallerNumber { get; set; }

        public string CalleeNumber { get; set; }
    }
}
