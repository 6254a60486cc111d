#region Using Directives
using jaltaRen.Common;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elderix.Routing.Workflow.Common.Speech;
using Elderix.Routing.Workflow.Common.Telephony;
#endregion

namespace Elderix.Routing.Workflow.Common.Media
{
    /// <summary>
    /// Define standard actions that we can perform over a media record
    /// </summary>
    public interface IVoiceActions : IInteractiveActions
    {
        event EventHandler<InputTimerEventArgs> OnStartInputTimer;

        /// <summary>
        /// Synchronous overload that carries the caller identity and a third-party flag and takes
        /// no campOnBusy or interflow options.
        /// </summary>
        void Transfer(IMediaRecord mediaRecord, TransferTypes transferType, string ani, string callerName, bool destinationIsThirdParty, string destination, int timeout);
        /// <summary>
        /// All trailing flags default to false, so existing callers keep the plain behaviour when
        /// new options are added.
        /// </summary>
        Task Transfer(IMediaRecord mediaRecord, TransferTypes transferType, string destination, bool campOnBusy, bool isInterflow, int actionTimeout, bool maintainPriority = false, bool clearExportChannels = false, bool isFromIvr = false, bool retryPollyEnabled = false);
        /// <summary>
        /// Works from a call ID rather than a media record, so it can target a call with no record
        /// in hand; destinationCallId names the far call.
        /// </summary>
        Task Transfer(string callId, TransferTypes transferType, string destination, string destinationCallId, bool campOnBusy, bool isInterflow, int actionTimeout, bool maintainPriority = false, bool clearExportChannels = false);
        Task SilentMonitor(IMediaRecord mediaRecord, jaltaRen.Common.SilentMonitorLevel silentMonitorLevel, string supervisorDn, int timeout);
        /// <summary>
        /// Three prompt IDs are played at different stages of setting up the conference: before
        /// connecting, while connecting to the customer, and as a greeting.
        /// </summary>
        Task Conference(IMediaRecord mediaRecord, string destination, int switchTimeout, Guid preConnectPromptId, Guid connectingToCustomerPromptId,
                        Guid greetingPromptId, string callerName, string callerNumber);
        /// <summary>
        /// A null agent ID is the default, leaving the choice of agent to the implementation.
        /// </summary>
        Task OfferToAgent(IMediaRecord mediaRecord, int actionTimeout, string agentId = null);
        /// <summary>
        /// Takes a holding device and an action performer because hold can be done on behalf of
        /// another party; the short overload omits both.
        /// </summary>
        Task HoldCall(IMediaRecord mediaRecord, HoldTypes holdType, string holdingDevice, string deviceActionPerformer, int timeout);
        Task HoldCall(IMediaRecord mediaRecord, HoldTypes holdType, int timeout);
        void ConsultationCall(IMediaRecord mediaRecord, string callerNumber, string callerName, string destination, int timeout);
        /// <summary>
        /// When variableToExport is null, no extra variables are exported.
        /// </summary>
        Task MakeCall(IMediaRecord mediaRecord, string destination, bool isExternal, int timeout, string callerName, string callerNumber,
                      bool waitForAnswer, List<string> variableToExport = null, bool retryPollyEnabled = false);
        Task PlayPrompt(IMediaRecord mediaRecord, CallLeg callLeg, bool appendBeep, Guid promptId, bool bargeInEnabled);
        void StopPrompt(IMediaRecord mediaRecord, int delayPost);
        void StartRecordingAudioFile(IMediaRecord mediaRecord, string filename);
        void StopRecordingAudioFile(IMediaRecord mediaRecord);
        void DeleteAudioFile(IMediaRecord mediaRecord);

        void SwapPrompt(IMediaRecord mediaRecord, Guid sourcePromptId, Guid targetPromptId);
        /// <summary>
        /// Returns an integer duration for a prompt, and the result depends on whether a beep is
        /// appended.
        /// </summary>
        int CalculatePromptDuration(IMediaRecord mediaRecord, Guid promptId, bool appendBeep);

        void PressDTMF(IMediaRecord mediaRecord, string dtmf);
        void ListenForSilence(IMediaRecord mediaRecord, int silenceDuration);

        void WaitForAgentToAnswer(IMediaRecord mediaRecord);
        /// <summary>
        /// Mixes speech and digit input: minDigits and maxDigits bound DTMF entry, and
        /// confidenceThreshold filters low-confidence speech results.
        /// </summary>
        Task PlayAndRecognizeSpeech(IMediaRecord mediaRecord, Guid promptId, bool bargeInEnabled, GrammarTypes grammarType, string speechGrammar,
                                    double confidenceThreshold, int noInputTimeout, int RecognitionTimeout, int minDigits, int maxDigits);
        void CancelBridge(IMediaRecord mediaRecord);
        void StopMusicOnHold(IMediaRecord mediaRecord);
        Task StartMusicOnHold(IMediaRecord mediaRecord);
        /// <summary>
        /// Kept apart from StopMusicOnHold, so disabling music on hold is its own operation and not
        /// the same as stopping it.
        /// </summary>
        void DisableMoh(IMediaRecord mediaRecord);
        void StopAudioPlayback(IMediaRecord mediaRecord);
        void DisablePlayPrompt(IMediaRecord mediaRecord);
    }

    /// <summary>
    /// Transfer Types
    /// </summary>
    public enum TransferTypes
    {
        /// <summary>
        /// Blind transfer, handshake happens only between the two participants
        /// without the involvement of the transferer
        /// </summary>
        Blind,
        /// <summary>
        /// Supervised transfer, the transferer creates a consultation call with
        /// the destination and consults, before the two participants handshake
        /// </summary>
        Supervised,
        /// <summary>
        /// Done between the DNs
        /// </summary>
        Warm,
        /// <summary>
        /// Single step transfer: the blind transfer under its other version's name
        /// </summary>
        BlindConference = 3,
        BlindWithConferenceMode = 4,
        Bridge = 5,
        FlashHookValue = 6,
        PreTransferBlind = 7,
        ResumeTransfer = 8,
        eBlind = 9,
        eConsultation = 10,
        OneStepReferral = 11,
        ConsultOffer = 12,
        Agent = 13,
        Transfer = 14,
    }

    /// <summary>
    /// Action performed on an input timer event
    /// </summary>
    public enum InputTimersActions
    {
        /// <summary>
        /// Start the input timer
        /// </summary>
        Start,
        /// <summary>
        /// Force an input timer to timeout immediately
        /// </summary>
        ForceTimeout,
        /// <summary>
        /// Stop the input timer
        /// </summary>
        Cancel,
        StopTimers = 3,
    }

    /// <summary>
    /// Party type, used for hold calls, where an "action performer" and a "holding device"
    /// should be specified
    /// </summary>
    public enum PartyType
    {
        /// <summary>
        /// This party is the owner of the conversation that is being held
        /// </summary>
        thisParty,
        /// <summary>
        /// This is consultation call, on behalf of the conversation that is being held
        /// </summary>
        otherParty,
        /// <summary>
        /// A third party
        /// </summary>
        thirdParty
    }

    /// <summary>
    /// Leg of the call to park
    /// </summary>
    public enum PartyToPark
    {
        /// <summary>
        /// A and B name the two legs of a call, and parkBoth parks the pair.
        /// </summary>
        parkAleg,
        parkBleg,
        parkBoth
    }
}
