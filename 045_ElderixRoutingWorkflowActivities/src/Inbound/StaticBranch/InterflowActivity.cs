/*
 * Handles an interflow step in routing. Chat-type workflows first wait for the active conversation
 * to be validated within the configured timeout. For an internal transfer, the target queue is
 * resolved, the attempt is logged to the conversation log and database trace, and the conversation
 * router is told to interflow the item to that queue's id. If no queue resolves, the inherited
 * route action runs instead, while external transfers go through RunExternalTransfer. Each
 * asynchronous call is blocked on with Wait, so PerformAction returns only after the call
 * finishes.
 */
using System;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Activities.Base;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using MassTransit;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Common.Realtime;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class InterflowActivity : RouteActivity
    {
        protected override void PerformAction(string activityId, IMediaRecord mediaRecord, IRoutingActions actions, IConfigProvider configProvider, IConversationRouterExtension conversationRouter, Guid workflowInstanceId, bool externalTransfer, IWorkflowInstanceInfo workflowInstanceInfo, IRealtimeProvider inqueueRealtimeProvider, int timeout, IServiceBus serviceBus, IAlarmProvider alarmProvider, ITrackingParticipant trackingParticipant)
        {
            if (WorkflowTypeHelper.IsChatType(mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>")))
            {
                // Blocks until validation finishes; the timeout comes from the caller in
                // milliseconds.
                actions.ValidateActiveConversation(mediaRecord, TimeSpan.FromMilliseconds(timeout)).Wait();
            }

            if (!externalTransfer)
            {
                var interflowQueue = GetQueue(mediaRecord, configProvider, true);

                if (interflowQueue != null)
                {
                    var interflowingCommand = $"Attempting to Interflow to Queue [{interflowQueue.Name}] - [{interflowQueue.Reporting}]";

                    TraceHelper.ConversationLog(this, Level.Debug, mediaRecord, interflowingCommand );

                    TraceHelper.DbTraceLog(this, trackingParticipant, mediaRecord, interflowingCommand, "Activity");

                    // The router call is passed the queue id as a string and the cause Interflown,
                    // and blocks until it completes.
                    conversationRouter.InterflowItem(mediaRecord, interflowQueue.ID.ToString(), false, OutQueueEventCause.Interflown).Wait();
                }
                else
                {
                    // Without a resolvable interflow queue, this falls back to the base route
                    // behaviour with the same arguments.
                    base.PerformAction(activityId, mediaRecord, actions, configProvider, conversationRouter, workflowInstanceId, externalTransfer, workflowInstanceInfo, inqueueRealtimeProvider, timeout, serviceBus, alarmProvider, trackingParticipant);
                }
            }
            else
            {
                RunExternalTransfer(mediaRecord, alarmProvider, workflowInstanceInfo, inqueueRealtimeProvider, trackingParticipant, conversationRouter).Wait();
            }
        }
    }
}
