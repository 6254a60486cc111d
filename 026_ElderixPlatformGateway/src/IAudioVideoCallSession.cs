using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elderix.PlatformGateway.Messaging;
using Elderix.PlatformGateway.Speech;
using Elderix.Routing.Workflow.Common.Speech;
using Elderix.Routing.Workflow.Common.Telephony;

namespace Elderix.PlatformGateway
{
    /// <summary>
    /// One audio/video call on a platform (a FreeSWITCH call session among others), as the ACD
    /// conversations hold it. Its members come with the callers that use them (the voice media
    /// provider, the ACD conversation manager); so far the call's identity and the state the
    /// callers keep on it.
    /// </summary>
    public interface IAudioVideoCallSession
    {
        string CallId { get; set; }

        /// <summary>The call id of the other party's leg, if the call is bridged to one.</summary>
        string OtherPartyCallId { get; set; }

        string AgentLegCallId { get; set; }

        string FromUri { get; set; }

        /// <summary>The caller's id, where the platform gives one; blank otherwise.</summary>
        string FromId { get; set; }

        /// <summary>The special device DN this call dialled, and the channel of that leg.</summary>
        string SpecialDestinationDn { get; set; }

        string SpecialDestinationDnChannelID { get; set; }

        string ToUri { get; set; }

        /// <summary>The media server the call came in from, and the switch host it runs on.</summary>
        string OriginServer { get; set; }

        string FromHostIP { get; set; }

        /// <summary>The SIP headers the call arrived with.</summary>
        Dictionary<string, string> SipHeaders { get; set; }

        jaltaRen.Framework.Common.Logging.Token LoggingToken { get; set; }

        /// <summary>The device that released the call.</summary>
        string ReleasingDevice { get; set; }

        /// <summary>The device of whoever performed the last action on the call.</summary>
        string ActionPerformerDN { get; set; }

        bool ActionPerformedByConversationOwner { get; set; }

        string GlobalCallId { get; set; }

        string FromName { get; set; }

        string ToName { get; set; }

        /// <summary>The number first dialled, before any redirection.</summary>
        string ToOriginatingUri { get; set; }

        string OtherPartyOnReleasingDevice { get; set; }

        /// <summary>The call id of a consultation leg that was cancelled.</summary>
        string ConsultCallLegCancelled { get; set; }

        bool ActionPerformerOfSupervisedTransfer { get; set; }

        bool ProcessingCompleteTransfer { get; set; }

        /// <summary>Whether the media provider may play prompts on the call.</summary>
        bool AllowedToPlayPrompts { get; set; }

        BlindTransferState BlindTransferInProgress { get; set; }

        bool IsInConference { get; set; }

        bool IsParked { get; set; }

        /// <summary>MinValue until the call is answered.</summary>
        DateTime AnsweredTime { get; set; }

        /// <summary>Named values the routing code marks the call with.</summary>
        ConcurrentDictionary<string, string> Tags { get; set; }

        /// <summary>The call's SIP/channel headers and variables.</summary>
        Dictionary<string, string> CustomHeaders { get; set; }

        DeviceState CallState { get; set; }

        /// <summary>Why the call's last event happened (hangup cause among others).</summary>
        EventCause Cause { get; set; }

        /// <summary>The linked leg of a dial out of the queue, and whether hanging up this call hangs it up too.</summary>
        Tuple<string, bool> DialOutOfQueueLinkedLeg { get; set; }

        /// <summary>The legs this call is connected to, by call id.</summary>
        ConcurrentDictionary<string, Tuple<PartyTypes, string, string>> OtherPartiesConnectedTo { get; }

        bool AgentBlindTransferredCall { get; set; }

        bool IsSupervisedTransferBeingPerformed { get; set; }

        bool PerformBridgeAfterConnected { get; set; }

        bool IsExtraConvCallingSpecialDN { get; set; }

        bool IsSelfCalling { get; set; }

        /// <summary>Set to stop the music on hold that is about to start.</summary>
        bool CancelMoh { get; set; }

        bool AgentDeclinedconversation { get; set; }

        bool IsIVRTransfer { get; set; }

        bool HasSwapHoldBeenPerformed { get; set; }

        bool isChannelSpecialDestinationDn { get; set; }

        bool CallLegExists(string callId);

        /// <summary>Forgets the special device DN and its channel.</summary>
        void ClearSpecialDestinationDnProperties();

        /// <summary>Ends the leg with the cause; true once the platform has taken the command.</summary>
        bool WaitForHangUp(string callId, HangupCause cause = HangupCause.NormalClearing);

        void Hangup(bool isALeg = true, bool force = false, HangupCause cause = HangupCause.NormalClearing, bool currentLeg = false);

        void Hangup(string callId, HangupCause cause);

        /// <summary>Cancels the leg that brought this call into the conference.</summary>
        void OriginateCancel();

        void Answer();

        Task EstablishOutbound(string destination, CallOriginateOptions options);

        /// <summary>
        /// Places the leg callId to the destination with the caller's number and name; the files play
        /// once it answers, and each "name=value" of variablesToExport goes with the leg.
        /// </summary>
        Task EstablishOutbound(string callId, string destination, bool isExternal, int timeoutMs, string callerName, string callerNumber,
            bool waitForAnswer, List<string> filesToPlayAfterAnswered, List<string> variablesToExport);

        /// <summary>Calls the destination as a new leg newCallId that joins this call's conference; answers the new leg's id.</summary>
        Task<string> Invite(string destination, jaltaRen.Lookup.DeviceTypes deviceType, string newCallId, string fromNumber, string fromName, int timeoutMs);

        /// <summary>Calls the destination from this call's party while the call itself waits.</summary>
        Task ConsultationCall(string callerNumber, string callerName, string destination, int timeoutMs);

        /// <summary>Calls a supervisor who listens to (or coaches) this call at the level given.</summary>
        Task SilentMonitor(string destination, global::jaltaRen.Common.SilentMonitorLevel level, string callerName, string callerNumber, int timeoutMs, string supervisorCallId);

        /// <summary>Completes when the call has been silent for the time given.</summary>
        Task ListenForSilence(int silenceTimeoutMs);

        /// <summary>The known device the call was placed to.</summary>
        Guid KnownDeviceToUri { get; set; }
        /// <summary>The line number and the name of the station that answered.</summary>
        string StationLineNumber { get; set; }
        string StationPhoneName { get; set; }
        /// <summary>The other party's short directory number (without the dial plan's host).</summary>
        string OtherPartyDirectoryNumber { get; set; }

        /// <summary>Ends what the session holds: its subscriptions.</summary>
        void Dispose();

        void CancelBridge();

        Task Bridge(string otherCallId, bool reverseBridgeOrder = false, bool hangupAfterBridge = false);

        string GetCallIdToTransfer();

        void SetBlindTransferFromPhoneEventProcessed();

        Task Transfer(string destination, string destinationCallId, Elderix.Routing.Workflow.Common.Media.TransferTypes type, string ringtone, int timeoutMs);

        Task Hold(string holdingCallLeg, string deviceActionPerformer);

        Task RemoveHold();

        Task PerformConferenceAction(string device, ConferenceActionType action, List<string> filenames = null);

        void RemoveOtherPartyConnected(string callId);

        void SetHangupAndParkAfterBridge(bool value);

        void SetMediaByPass(bool enabled);

        void SendTone(string tone);

        /// <summary>Sends the caller an instant message with the text.</summary>
        Task SendMessage(string message);

        /// <summary>Plays the files; the result tells whether the caller barged in.</summary>
        Task<bool> StartAudioPlayback(List<string> files, AudioPlaybackChannel channel, bool bargeInEnabled);

        Task StopAudioPlayback();

        /// <summary>Speaks the text; false when nothing was spoken.</summary>
        Task<bool> Speak(CallLeg callLeg, string language, string voiceName, string text, bool bargeInEnabled);

        Task StartMusicOnHold();

        void StopMusicOnHold();

        void StartAudioRecording(string fileName);

        void StopAudioRecording();

        Task DeleteAudioRecording();

        Task StartSpeechDetection(string languageCode, SpeechInfo speechInfo, string playFile, bool bargeInEnabled, GrammarTypes grammarType,
            string grammar, double confidenceThreshold, int noInputTimeout, int recognitionTimeout, int minDigits, int maxDigits);

        Task StopSpeechDetection();

        IObservable<ICallStateChangedEventArgs> ObserveCallState();

        IObservable<eDigit> ObserveDtmfTones();
        /// <summary>Instant messages that the other party sends on this call.</summary>
        IObservable<string> ObserveIncomingMessages();

        IObservable<IEnumerable<SpeechResult>> ObserveSpeechDetected();

        /// <summary>Keeps a subscription on the call until UnRegisterDisposable disposes them all.</summary>
        void RegisterDisposable(IDisposable disposable);

        void UnRegisterDisposable();
    }
}
