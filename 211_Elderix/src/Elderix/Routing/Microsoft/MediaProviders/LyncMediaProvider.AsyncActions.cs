/*
 * Adds the asynchronous workflow actions and the remaining synchronous IVoiceActions forms to the
 * Lync voice media provider. Each action first resolves the call session from the media record,
 * through GetCallSession or CheckAndGetCallSession, and then works on that session's
 * VoiceConversationSession. Queue-specific behaviour, such as stopping hold music or DTMF
 * barge-in, applies only when the session is a UcmaQueuedAudioVideoCallSession. The synchronous
 * forms block the caller, either on a task or on a wait handle, until the session operation
 * finishes.
 */
using System;
using System.Collections.Concurrent;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using MassTransit;
using Microsoft.Rtc.Collaboration.AudioVideo;
using Elderix.PlatformGateway.Messaging;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Application.Data;
using jaltaRen.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Routing.Microsoft.MediaProviders;
using jaltaRen.Server.Messaging;

namespace Elderix.Routing.Microsoft.MediaProviders
{
    public partial class LyncMediaProvider : VoiceMediaProvider, IVoiceActions, IInteractiveActions, IRoutingActions, Consumes<AcdLoginRequest>.All
    {

        #region Queue
        /// <summary>
        /// Stops hold music only for queued sessions; for a missing session or any other session
        /// type it just logs at Verbose level and returns without failing.
        /// </summary>
        public async Task StopMusicOnHoldActionAsync(Workflow.Common.Media.IMediaRecord mediaRecord)
        {
            var callSession = GetCallSession(mediaRecord);
            if (callSession != null && callSession.VoiceConversationSession is UcmaQueuedAudioVideoCallSession queuedSession)
            {
                await queuedSession.StopMusicOnHold();
            }
            else
            {
                Logger.Log(this, Level.Verbose, "{0} - Ignore stop music for this call session", this);
            }
        }
        #endregion


        #region Interactive

        public async Task RunTransferActionAsync(
            Workflow.Common.Media.IMediaRecord mediaRecord,
            Workflow.Common.Media.TransferTypes transferType,
            string destination,
            bool campOnBusy,
            bool isInterflow,
            int actionTimeout,
            bool maintainPriority)
        {
            // Fall back to Consult transfer for now.
            if (transferType == TransferTypes.ConsultOffer)
                transferType = TransferTypes.eConsultation;

            if (transferType == TransferTypes.ConsultOffer)
            {
                var callSession = CheckAndGetCallSession(mediaRecord);
                var consultOfferCallSession = callSession.VoiceConversationSession as UcmaQueuedAudioVideoCallSession;
                if (consultOfferCallSession is null)
                    throw new MediaProviderFailureException("Call session is not of type: UcmaQueuedAudioVideoCallSession!");

                var agentSipAddress = consultOfferCallSession.AgentSipAddress;

                var agentLanguage = (Languages)mediaRecord.GetVariableData<int>("<<Language>>");

                await consultOfferCallSession.OfferToAgent(destination, TransferTypes.Transfer, agentLanguage, actionTimeout);
                await consultOfferCallSession.RemoveFromConference(agentSipAddress);
            }
            else
            {
                // Every transfer type except ConsultOffer is handed to the base provider's
                // Transfer with all of the workflow's options passed through unchanged.
                await base.Transfer(mediaRecord, transferType, destination, campOnBusy, isInterflow,
                    actionTimeout, maintainPriority);
            }
        }
        #endregion
        
        #region IVoiceActionsAsync Members

        public async Task PlayPromptActionAsync(
            Workflow.Common.Media.IMediaRecord mediaRecord,
            Workflow.Common.Telephony.CallLeg callLeg,
            bool appendBeep,
            Guid promptId,
            bool bargeInEnabled)
        {
            // CheckAndGetCallSession runs before the callback lookup, so a prompt is never wired
            // up for a record that has no call session.
            var callSession = CheckAndGetCallSession(mediaRecord);

            // A Guid.Empty callback reference means the record has no queued conversation, so
            // barge-in wiring is skipped and the prompt simply plays.
            var callbackId = mediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>");
            if (callbackId != Guid.Empty)
            {
                var queueConversation = FetchQueueConversation(callbackId);
                // DTMF tones are only observed when both a queued conversation is found and
                // barge-in is enabled; any key press then stops playback on this record's session,
                // and failures are logged instead of thrown.
                if (queueConversation is not null && bargeInEnabled)
                {
                    var session = (UcmaQueuedAudioVideoCallSession)queueConversation.VoiceConversationSession;
                    IDisposable observableToBeDisposed = session.ObserveDtmfTones().Subscribe(s => callSession?.VoiceConversationSession.StopAudioPlayback().LogExceptions());
                    // we have observer we want it get disposed when
                    // UcmaQueuedCallSession get disposed
                    session.RegisterDisposable(observableToBeDisposed);
                }
            }
            
            await base.PlayPrompt(mediaRecord, callLeg, appendBeep, promptId,
                bargeInEnabled);
        }

        #endregion

        #region IVoiceActions forms the other pieces lack

        /// <summary>The hold the workflow asks by device: this provider holds through its own Hold.</summary>
        public Task HoldCall(IMediaRecord mediaRecord, HoldTypes holdType, string holdingDevice, string deviceActionPerformer, int timeout)
        {
            // The holding device and action-performer arguments are ignored; only the hold type
            // and timeout reach Hold.
            return Hold(mediaRecord, holdType, timeout);
        }

        public void ConsultationCall(IMediaRecord mediaRecord, string callerNumber, string callerName, string destination, int timeout)
        {
            // Wait() blocks the caller until the consultation call finishes; a failure surfaces as
            // an AggregateException rather than the original exception.
            CheckAndGetCallSession(mediaRecord).VoiceConversationSession.ConsultationCall(callerNumber, callerName, destination, timeout).Wait();
        }

        /// <summary>Blocks until the call is answered (or ends).</summary>
        public void WaitForAgentToAnswer(IMediaRecord mediaRecord)
        {
            var session = CheckAndGetCallSession(mediaRecord).VoiceConversationSession;
            // The subscription is made before the current state is read, so a state change that
            // lands between the check and the wait still sets the event.
            using (var answered = new System.Threading.ManualResetEventSlim(false))
            using (session.ObserveCallState().Subscribe(e =>
            {
                // HANGUP also releases the waiter, so a caller that hangs up before answering does
                // not block this method.
                if (e.CurrentState == DeviceState.ACTIVE || e.CurrentState == DeviceState.TALKING || e.CurrentState == DeviceState.HANGUP)
                {
                    answered.Set();
                }
            }))
            {
                // If the call is already ACTIVE or TALKING, no wait happens; both disposables are
                // released when the using blocks end.
                if (session.CallState != DeviceState.ACTIVE && session.CallState != DeviceState.TALKING)
                {
                    answered.Wait();
                }
            }
        }

        /// <summary>
        /// Nothing calls this form; this provider transfers through the asynchronous Transfer.
        /// </summary>
        void IVoiceActions.Transfer(IMediaRecord mediaRecord, TransferTypes transferType, string ani, string callerName, bool destinationIsThirdParty, string destination, int timeout)
        {
            // The explicit interface form always throws, so callers holding only an IVoiceActions
            // reference must use the asynchronous transfer instead.
            throw new NotSupportedException("LyncMediaProvider transfers through Transfer(mediaRecord, transferType, destination, campOnBusy, isInterflow, actionTimeout, ...)");
        }

        #endregion
    }
 }
