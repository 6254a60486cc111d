/*
 * Plays a greeting prompt on a call leg as an asynchronous workflow step and then moves on to the
 * next action. CacheMetadata registers the four in-arguments as runtime arguments. BeginExecute
 * reads them from the context, together with two extensions and the media record, and hands
 * everything to PerformAction, which runs on a worker thread through the delegate's BeginInvoke.
 * PerformAction skips playback when the conversation was aborted for this workflow instance
 * because it dialed out of queue; otherwise it times the playback and stores the duration.
 * EndExecute collects the delegate's result and schedules the next action.
 */
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Data.SqlClient;
using System.Diagnostics;
using Elderix.Routing.Workflow.Common.Variable;
namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class PlayMessageAction:RoutingActivity
    {
        /// <summary>
        /// Wraps PerformAction so it can be started with BeginInvoke and finished with EndInvoke;
        /// its type parameters must match PerformAction's signature and the argument order in
        /// BeginExecute.
        /// </summary>
        private Action<IVoiceActions, IConversationRouterExtension, IMediaRecord, CallLeg, bool, Guid, bool> PerformActionDelegate;

        /// <summary>
        /// Gets or sets the call leg
        /// </summary>
        public InArgument<CallLeg> CallLeg { get; set; }

        public InArgument<bool> AppendBeep { get; set; }

        public InArgument<Guid> GreetingPromptRefID { get; set; }

        public InArgument<bool> BargeInEnabled { get; set; }


        public PlayMessageAction()
        {
            IsAsync = true;
            PerformActionDelegate = PerformAction;
        }


        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            // Each runtime argument's name and type must match its property, because Bind links
            // the property to the argument the runtime evaluates.
            var appendBeepRuntimeArgument = new RuntimeArgument("AppendBeep", typeof(bool), ArgumentDirection.In);
            var greetingPromptRuntimeArgument = new RuntimeArgument("GreetingPromptRefID", typeof(Guid), ArgumentDirection.In);
            var bargeInEnabledRuntimeArgument = new RuntimeArgument("BargeInEnabled", typeof(bool), ArgumentDirection.In);
            var callLegRuntimeArgument = new RuntimeArgument("CallLeg", typeof(CallLeg), ArgumentDirection.In);

            metadata.Bind(this.AppendBeep, appendBeepRuntimeArgument);
            metadata.Bind(this.GreetingPromptRefID, greetingPromptRuntimeArgument);
            metadata.Bind(this.BargeInEnabled, bargeInEnabledRuntimeArgument);
            metadata.Bind(this.CallLeg, callLegRuntimeArgument);

            metadata.AddArgument(appendBeepRuntimeArgument);
            metadata.AddArgument(greetingPromptRuntimeArgument);
            metadata.AddArgument(bargeInEnabledRuntimeArgument);
            metadata.AddArgument(callLegRuntimeArgument);
        }

        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            // Extensions and argument values are pulled from the context here, while it is valid,
            // and only these plain values reach the worker thread.
            var voiceMediaProvider = context.GetExtension<IVoiceActions>();
            var conversationRouterExtension = context.GetExtension<IConversationRouterExtension>();
            var mediaRecord = MediaRecord.Get(context);
            var callLeg = CallLeg.Get(context);
            var appendBeep = AppendBeep.Get(context);
            var audioFileRefID = GreetingPromptRefID.Get(context);
            var bargeEnabled = BargeInEnabled.Get(context);

            // The callback and state go to BeginInvoke so the runtime is notified when
            // PerformAction returns; the IAsyncResult returned is the one EndExecute receives.
            return PerformActionDelegate.BeginInvoke(voiceMediaProvider, conversationRouterExtension, mediaRecord, callLeg, appendBeep, audioFileRefID, bargeEnabled, callback, state);
        }

        protected void PerformAction(IVoiceActions voiceMediaProvider, IConversationRouterExtension conversationRouterExtension, IMediaRecord mediaRecord, CallLeg callLeg, bool appendBeep, Guid fileId, bool bargeEnabled)
        {
            var workflowInstanceID = mediaRecord.GetVariableData<string>("<<WorkflowId>>");
            var globalCallId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");
            // With no router extension the conversation is null, and the prompt is then always
            // played.
            IAcdConversation conversation = (conversationRouterExtension == null) ? null : conversationRouterExtension.GetConversation(globalCallId);

            try
            {
                // Playback is skipped only when all three hold: a conversation exists, it is an
                // offboard voice conversation, and its aborted workflow ID equals this instance's
                // ID. The skip is logged as a warning and no duration is stored.
                if (conversation != null && conversation.IsOffboardVoiceConversation && conversation.AbortedMediaWorkflowApplicationIDDueToDialOutOfQueue == workflowInstanceID)
                {
                    Logger.Log(Level.Warn, "Aborting Prompts For CallID: [{0}] - Dialed Out Of Queue for Media wfID: [{1}] - wfName: [{2}]", 
                        mediaRecord.GetVariableData<string>("<<GlobalCallId>>"),
                        workflowInstanceID,
                        mediaRecord.GetVariableData<string>("<<WorkflowName>>"));
                }
                else
                {
                    Stopwatch playPromptTimeStopwatch = new Stopwatch();
                    playPromptTimeStopwatch.Start();
                    // GetResult blocks the worker thread until the prompt has finished, so the
                    // stopwatch measures the full playback; a fault is rethrown unwrapped, so the
                    // MediaProviderFailureException catch below can match it.
                    voiceMediaProvider.PlayPrompt(mediaRecord, callLeg, appendBeep, fileId, bargeEnabled).GetAwaiter().GetResult();
                    playPromptTimeStopwatch.Stop();
                    // Stores the elapsed time as fractional seconds; for example, a prompt that
                    // takes 3.2 seconds stores 3.2.
                    mediaRecord.UpdateVariableData(VoiceVariableConstants.LastWavePlayedDuration, playPromptTimeStopwatch.Elapsed.TotalSeconds);
                }
            }
            catch (MediaProviderFailureException e)
            {
                // Only MediaProviderFailureException is absorbed here; any other exception escapes
                // PerformAction and is rethrown by EndInvoke in EndExecute.
                VwmLogWrapper.Log(this, e, mediaRecord, true);
            }
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            // EndInvoke rethrows anything PerformAction threw, so the next action is scheduled
            // only when playback finished, was skipped, or its media failure was logged.
            PerformActionDelegate.EndInvoke(result);
            ScheduleNextAction(context);
        }
    }
}
