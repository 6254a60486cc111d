/*
 * Routes incoming Lync audio/video calls. A call's destination SIP address is matched first to a
 * front-end media server, which starts that server's inbound workflow, and otherwise to a queue's
 * dialable address, which runs the in-queue workflow. On the inbound path the code checks the
 * license, a concurrent-call alarm and the workflow file, then builds a media record and
 * conversation, answers the call and starts the workflow. When the alarm trips, the call goes back
 * through the dispatcher after a wait, so the two methods can call each other repeatedly. The
 * explicit interface members only forward to the base provider.
 */
using System;
using System.Activities;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Reactive.Linq;
using System.Diagnostics;

using MassTransit;
using jaltaRen.Server.Messaging;

using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client;
using jaltaRen.Routing.Microsoft.MediaProviders;

using Elderix.PlatformGateway;
using Microsoft.Rtc.Collaboration;


using Elderix.Routing.Common;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Acd;
using Elderix.Routing.Workflow.Common.Speech;

namespace Elderix.Routing.Microsoft.MediaProviders
{
    public partial class LyncMediaProvider : VoiceMediaProvider, IVoiceActions, IInteractiveActions, IRoutingActions, Consumes<AcdLoginRequest>.All
    {
        #region Private Members

        private static readonly Token mLogToken = new Token(typeof(LyncMediaProvider));

        #endregion

        #region Private Methods

        /// <summary>
        /// Scans every conversation for a queued call session whose custom headers contain the
        /// callback header key and, as any header value, the id's string form. The value match is
        /// not tied to that header. A scan that finds nothing returns from the try directly, so the
        /// alert below is reached only after an exception.
        /// </summary>
        private IAcdConversation FetchQueueConversation(Guid callBackRefId)
        {
            try
            {
                return mConversationMgr.GetAllConversations.FirstOrDefault(c => (c.Value.VoiceConversationSession is UcmaQueuedAudioVideoCallSession &&
                        c.Value.VoiceConversationSession.CustomHeaders.ContainsKey("X-Elderix-CallBackRequestId") &&
                        c.Value.VoiceConversationSession.CustomHeaders.ContainsValue(callBackRefId.ToString()))).Value;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            Logger.Log(this, Level.Alert, "{0} - Coud not find Queue Conversation with CallbackRefId = [{1}]", this, callBackRefId);

            return null;
        }

        private async Task RunInboundWorkflow(IAudioVideoCallSession call, FrontEndMediaServer mediaServer, Guid workflowId)
        {
            // Checked first, so an unlicensed call is never answered and gets no conversation or
            // media record.
            if (mConfigProvider.IsLicensedExpired)
            {
                Logger.Log(this, Level.Alert, "{0} - License has expired", this);
                return;
            }

            // When the concurrent-call alarm check returns true, the call is not started here:
            // after a blocking two-second wait it is handed back to HandleInQueueCall, so it is
            // retried rather than dropped. The wait blocks the calling thread, not just this task.
            if (CheckAndSetConcurrentCallsAlarm(PlatformType.MSLync, true))
            {
                Task.Delay(2000).Wait();
                await HandleInQueueCall(call);
                return;
            }

            // The callflow comes from the entity cache by workflow id. Its file path is validated
            // with a label built from the destination URI plus "-Inbound". An invalid path ends
            // processing before the call is answered.
            var callflow = mEntityCache.GetDevice<Callflow>(workflowId);
            var wfCallflow = new ExecutingWorkflow(callflow);
            if (!CommonHelper.IsValidXamlPath(wfCallflow.FilePath, string.Format("{0}-Inbound", call.ToUri), mAlarmProvider))
            {
                Logger.Log(this, Level.Alert, "{0} - Failed to Start Workflow - FilePath is Null or Empty - WorkflowRefId: [{1}].", this, workflowId);
                return;
            }

            Logger.Log(this, Level.Info,
                                "{0} - Received New Incoming Call - Ani: [{1}] - Dnis: [{2}] - CallId: [{3}]",
                                this, call.FromUri, call.ToUri, call.CallId);

            // A null record stops processing here, before any conversation exists, leaving the
            // call unanswered.
            var mediaRecord = GetOrCreateMediaRecord(mediaServer, call);
            if (mediaRecord == null)
            {
                Logger.Log(this, Level.Alert, "{0} - Failed To Process IncomingCall - MediaRecord is NULL.", this);
                return;
            }

            // The record's token is copied to the call before the conversation is created, so the
            // call's later logging uses the record's token.
            call.LoggingToken = mediaRecord.GetVariableData<Token>("<<TokenId>>");
            // The conversation and its event handlers are set up before Answer, so the handlers
            // are already attached when the call is answered.
            var converstation = mConversationMgr.CreateConversation(call, this, mediaRecord, true);
            RegisterCallEvents(converstation);

            ReportDataToEnterprise(false, false);

            call.Answer();

            // Startworkflow fills this id by reference. This method does not use the value
            // afterwards.
            var workflowApplicationId = Guid.Empty;
            Startworkflow(wfCallflow, mediaRecord, ref workflowApplicationId);

            Logger.Log(this, Level.Info, "{0} - Total number of Calls being processed currently: [{1}]", this, GetNumberOfLiveCalls());
        }

        /// <summary>
        /// Picks the inbound or in-queue path for a call. It refuses new calls once mRun is false.
        /// Any exception is logged, so nothing propagates to the caller.
        /// </summary>
        private async Task HandleInQueueCall(IAudioVideoCallSession call)
        {
            try
            {
                if (!mRun)
                {
                    Logger.Log(this, Level.Always, "{0} - Cannot Process Incoming Call - Service is stopping....", this);
                    return;
                }

                QueueBase queue = null;
                FrontEndMediaServer media = null;

                try
                {
                    // Matching is case-insensitive on both sides: each endpoint's SIP address is
                    // lowered and compared with the lowered destination URI. If the lookup throws,
                    // media stays null and the code falls through to the queue lookup.
                    media = mConfigProvider.LyncMediaServers.Query<FrontEndMediaServer>(mediaServers => mediaServers.OfType<FrontEndMediaServer>().FirstOrDefault(m => m.EndpointHelper.Members.Select<Endpoint, string>(n => n.Sip.ToLower()).Contains(call.ToUri.ToLower())));
                }
                catch (Exception)
                {
                    Logger.Log(this, Level.Alert, "{0} - Could not find MediaServer for IncomingSipAddress: [{1}], using the first Lync Media Server", this, call.ToUri);
                }

                // Queues are consulted only when no media server matched, so a media server match
                // takes precedence.
                if (media == null)
                    queue = mConfigProvider.Queues.Query<QueueBase>(qs => qs.FirstOrDefault(q => q.Dialable.ToLower() == call.ToUri.ToLower()));

                if (media == null && queue == null)
                {
                    Logger.Log(this, Level.Warning,
                                "Incoming call: [{0}] does not come from inbound or queue workflow, ignoring it ...",
                                call.CallId);

                    return;
                }
                else if (media != null)
                    await RunInboundWorkflow(call, media, media.InboundRoutingWorkflowRefID);
                else
                {
                    // Only in-queue failures remove the conversation, with the DestinationUnknown
                    // cause. Inbound workflow exceptions reach the outer catch without this
                    // cleanup.
                    try
                    {
                        await RunInqueueWorkflow(call, queue);
                    }
                    catch (Exception ex)
                    {
                        // clean up the conversation
                        await mConversationRouter.RemoveConversation(call.CallId, jaltaRen.CallControl.Events.OutQueueEventCause.DestinationUnknown);

                        Logger.Log(this, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Looks up the entity's music engine by name under the lock, then stops it outside the
        /// lock, because an await cannot occur inside a lock block. The UCMA platform is shut down
        /// whether or not an engine was found. An exception while stopping the engine skips the
        /// platform shutdown.
        /// </summary>
        private async Task StopAnnouncementMusicEngine(IEntity fms)
        {
            try
            {
                IMusicEngine musicEngine;
                lock (mMusicEnginesLock)
                    mMusicEngines.TryGetValue(fms.Name, out musicEngine);

                if (musicEngine != null)
                    await StopMusicEngine(musicEngine);

                if (mUcmaPlatform != null)
                    await mUcmaPlatform.Shutdown();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        #endregion

        #region Interface Implementations

        /// <summary>
        /// Each explicit interface member forwards unchanged to the base provider, so workflow code
        /// calling through these interfaces gets the base behavior.
        /// </summary>
        void IVoiceActions.StopPrompt(IMediaRecord callRecord, int promptId)
        {
            base.StopPrompt(callRecord, promptId);
        }

        void IVoiceActions.StartRecordingAudioFile(IMediaRecord callRecord, string filePath)
        {
            base.StartRecordingAudioFile(callRecord, filePath);
        }

        void IVoiceActions.StopRecordingAudioFile(IMediaRecord callRecord)
        {
            base.StopRecordingAudioFile(callRecord);
        }

        void IVoiceActions.DeleteAudioFile(IMediaRecord callRecord)
        {
            base.DeleteAudioFile(callRecord);
        }

        void IVoiceActions.SwapPrompt(IMediaRecord callRecord, Guid promptIdToRemove, Guid newPromptId)
        {
            base.SwapPrompt(callRecord, promptIdToRemove, newPromptId);
        }

        void IVoiceActions.StopMusicOnHold(IMediaRecord callRecord)
        {
            base.StopMusicOnHold(callRecord);
        }

        Task IVoiceActions.StartMusicOnHold(IMediaRecord callRecord)
        {
            return base.StartMusicOnHold(callRecord);
        }

        /// <summary>
        /// Subscriptions made through the interface attach to and detach from the base event
        /// itself, so the base class raises them directly.
        /// </summary>
        event EventHandler<InputTimerEventArgs> IVoiceActions.OnStartInputTimer
        {
            add { base.OnStartInputTimer += value; }
            remove { base.OnStartInputTimer -= value; }
        }

        void IInteractiveActions.Answer(IMediaRecord callRecord, TimeSpan timeout)
        {
            base.Answer(callRecord, timeout);
        }

        void IInteractiveActions.SendData(IMediaRecord callRecord, string data, int wait)
        {
            base.SendData(callRecord, data, wait);
        }

        event EventHandler<CollectedDataArg> IInteractiveActions.OnCollectedDataReceived
        {
            add { base.OnCollectedDataReceived += value; }
            remove { base.OnCollectedDataReceived -= value; }
        }

        void IRoutingActions.Route(IMediaRecord callRecord, Guid? routeTo, TimeSpan timeout)
        {
            base.Route(callRecord, routeTo, timeout);
        }

        /// <summary>
        /// The base Task is returned as is, so callers await the base validation and see its
        /// exceptions.
        /// </summary>
        Task IRoutingActions.ValidateActiveConversation(IMediaRecord callRecord, TimeSpan timeout)
        {
            return base.ValidateActiveConversation(callRecord, timeout);
        }

        #endregion
    }
}
