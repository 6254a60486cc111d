using System;
using System.Activities;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;
using System.Net;
using System.Threading.Tasks;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    /// <summary>
    /// Ends a conversation with the router, and then either deletes the interaction in CloudLink or
    /// falls back to the Say activity when the interaction id is not a GUID.
    /// </summary>
    public class EndSessionActivity : SayActivity
    {
        private TimeSpan mCloudlinkTimeout;

        public EndSessionActivity()
        {
            // The default message that the Say path plays or sends when the session is not a
            // CloudLink one.
            Message = "/endsession";
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Stored on the instance so that the async CloudLink call can read it after Execute
            // returns, because it runs without a workflow context.
            mCloudlinkTimeout = TimeSpan.FromMilliseconds(Timeout.Get(context));
            IMediaRecord mediaRecord = this.MediaRecord.Get(context);
            try
            {
                var interactionId = GetInteractionId(mediaRecord);

                // pull the CallRouter so we can send an agent end event
                IConversationRouterExtension cr = context.GetExtension<IConversationRouterExtension>();
                if (cr != null)
                {
                    // The cause stays None for every workflow type except custom and modern chat,
                    // which report that the CloudLink session ended.
                    var cause = jaltaRen.CallControl.Events.OutQueueEventCause.None;

                    var workflowType = mediaRecord.GetVariableData<WorkflowType>(SystemVariableConstants.WorkflowType);
                    if (workflowType == WorkflowType.CustomChat ||
                        workflowType == WorkflowType.ModernChat)
                    {
                        cause = jaltaRen.CallControl.Events.OutQueueEventCause.CloudLinkSessionEnded;
                    }

                    // The router removes the conversation before CloudLink is called, so this
                    // happens even when the CloudLink delete fails.
                    cr.RemoveConversation(interactionId, cause);
                }

                // if the id is a guid, then it's a cloudlink conversation so call cloudlink to end the interaction
                if (Guid.TryParse(interactionId, out var interactionGuid))
                {
                    // the interaction id is a guid so this is a CloudLink chat
                    EndInteractionInCloudlink(mediaRecord, interactionGuid, context.GetExtension<IRoutingActions>()).ContinueWith(task =>
                    {
                        // The task is never awaited, so the workflow goes on without waiting for
                        // CloudLink. Task.Result is false on any failure, because
                        // EndInteractionInCloudlink catches its own exceptions.
                        if (task.Result)
                        {
                            // success
                            TraceHelper.ConversationLog(this, Level.Verbose, mediaRecord, "Interaction ended in CloudLink");
                        }
                    });
                }
                else
                {
                    // this is not a CloudLink conversation, use the Say activity to play the processed message or a blank message
                    base.Execute(context);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so this activity never faults the workflow.
                TraceHelper.ConversationLog(this, mediaRecord, ex);
            }
        }

        private string GetInteractionId(IMediaRecord mediaRecord)
        {
            // The Room variable comes first. GlobalCallId is the fallback when Room is null, empty
            // or whitespace.
            var interactionId = mediaRecord.GetVariableData<String>(ChatVariableConstants.Room);
            if (string.IsNullOrWhiteSpace(interactionId))
            {
                // some types of conversations don't have the room property (like teams meetings)
                interactionId = mediaRecord.GetVariableData<String>(SystemVariableConstants.GlobalCallId);
            }

            return interactionId;
        }

        /// <summary>
        /// Ends an interaction in an external system (i.e. Cloudlink)
        /// </summary>
        /// <param name="mediaRecord"></param>
        /// <param name="interactionId"></param>
        /// <param name="routingActions"></param>
        /// <returns></returns>
        private async Task<bool> EndInteractionInCloudlink(IMediaRecord mediaRecord, Guid interactionId, IRoutingActions routingActions)
        {
            try
            {
                if (routingActions != null)
                {
                    // check if this is a chat type
                    if (mediaRecord.GetVariableData<WorkflowType>(SystemVariableConstants.WorkflowType).IsChatType())
                    {
                        // check CloudLink to see if the conversation is still active (even though the agent may have left the conversation, the customer may still be on the line)
                        TraceHelper.ConversationLog(this, Level.Verbose, mediaRecord, "Checking if interaction is still active in CloudLink");
                        // This waits, without blocking, until CloudLink answers or the timeout runs out. An
                        // exception thrown here falls to the catch, so the delete is skipped and
                        // false is returned.
                        await routingActions.ValidateActiveConversation(mediaRecord, mCloudlinkTimeout);
                        TraceHelper.ConversationLog(this, Level.Verbose, mediaRecord, "Interaction is still active in CloudLink, ending it now");
                    }
                }
                else
                {
                    TraceHelper.ConversationLog(this, Level.Warn, mediaRecord, "RoutingActions extension is NULL! Unable to validate that the conversation is active!");
                }

                // Each call uses its own proxy, so the timeout set here does not affect other
                // activities.
                var cloudlinkProxy = new CloudlinkProxy();
                cloudlinkProxy.HttpClientTimeout = mCloudlinkTimeout;

                // The device id is sent as a GUID. It can be Guid.Empty if neither variable is
                // set.
                var deviceId = GetBotIdFromMediaRecord(mediaRecord);
                var response = await cloudlinkProxy.DeleteAsync($"interaction/{interactionId}?deviceId={deviceId}");
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return true;
                }

                TraceHelper.ConversationLog(this, Level.Error, mediaRecord,
                    "HTTP status code {0} was returned when trying to end the chat interaction in CloudLink",
                    response.StatusCode);
            }
            catch (Exception ex)
            {
                TraceHelper.ConversationLog(this, mediaRecord, ex);
            }

            // False comes back both for a non-OK HTTP status and for any exception.
            return false;
        }

        /// <summary>
        /// Chat types prefer QueueId and fall back to MediaId when QueueId is empty. All other
        /// types always use MediaId.
        /// </summary>
        private static Guid GetBotIdFromMediaRecord(IMediaRecord mediaRecord)
        {
            Guid botId;
            var wfType = mediaRecord.GetVariableData<WorkflowType>(SystemVariableConstants.WorkflowType);
            if (wfType == WorkflowType.ModernChat ||
                wfType == WorkflowType.CustomChat)
            {
                botId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.Queue);
                if (botId.Equals(Guid.Empty))
                {
                    botId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.MediaId);
                }
            }
            else
            {
                botId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.MediaId);
            }

            return botId;
        }
    }
}
