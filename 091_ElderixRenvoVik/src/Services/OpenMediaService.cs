using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using Elderix.RenvoVik.Properties;
using System;
using MassTransit;
using Elderix.Routing.Workflow.Common.Variable;
using System.Diagnostics.CodeAnalysis;
using Elderix.RenvoVik.Models;
using System.Net.Http;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// Open Media Service Implementations
    /// </summary>
    public class OpenMediaService : MediaServiceBase, IOpenMediaService
    {
        private readonly IServiceBus mServiceBus;

        /// <summary>
        /// All collaborators except the service bus are handed to the base class, which exposes the
        /// index controller and configuration used below.
        /// </summary>
        public OpenMediaService(IObservableEntityCache entityCache, IMessageIndexController messageIndexController, ICaseIndexController caseIndexController, IConfiguration configuration, ISearch search, IServiceBus serviceBus, IContactIndexController contactIndexController, ISignalRGroupService signalRGroupService)
            : base(entityCache, messageIndexController, caseIndexController, configuration, search, contactIndexController, signalRGroupService)
        {
            mServiceBus = serviceBus;
        }

        protected override Elderix.DralelioConfig.Models.MediaType MediaType => Elderix.DralelioConfig.Models.MediaType.OpenMedia;

        // Allows agent to perform the NoReply action on items in the AtAgent state
        
        /// <summary>
        /// Tag the item with the 'NoReply' attribute on the ConversationId record, then remove from Agent Queues.
        /// </summary>
        /// <param name="conversationId">The item's conversation ID</param>
        /// <param name="employeeId">The agent's employee ID</param>
        public void NoReply(string conversationId, string employeeId)
        {
            // The lock name is derived from the conversation, so NoReply, Junk and Reroute on the
            // same conversation serialize against each other.
            var mutexName = EmailUtilities.GetMutexNameByConversationId(conversationId, mMessageIndexController, mConfiguration);
            // AcquireAndAct returns false only when the lock is not obtained within the timeout;
            // exceptions thrown inside the lambda propagate to the caller instead.
            if (!MutexUtil.AcquireAndAct(mutexName, () =>
            {
                jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent agent = null;
                // Throws on a null or malformed employeeId before anything is written, so the
                // later IsNullOrEmpty check never sees an empty value here.
                var employeeGuidParsed = Guid.Parse(employeeId);
                // The workflow's own employee id has no agent, so agent stays null and the
                // published AgentID becomes Guid.Empty.
                if (!employeeGuidParsed.Equals(SystemVariableConstants.WorkflowEmployeeId))
                {
                    agent = mConfiguration.GetAgentFromEmployeeIdByMedia(
                       employeeGuidParsed,
                       NodeTypes.Email,
                       ActionType.Login);
                }

                var conversation = new MessageConversation(conversationId, mMessageIndexController, mConfiguration.StoragePath);
                // Folder is written first and on its own so the item leaves the agent folders even
                // if the session fields below never get written.
                conversation.UpdateProperty(PropertyName.Folder, FolderNames.Sent.ToString());

                try
                {
                    // A missing record is tolerated here, and likewise at the final Update in this
                    // method.
                    conversation.Update();
                }
                catch (jaltaRen.MCC.Server.Common.Models.MissingRecordException)
                {
                    // The message may not have been filed since the workflow won't
                    // have completed.  The operation can continue.
                }

                var message = new WorkItemCompleteRequest(
                    conversationId,
                    WorkItemCompletedReason.NoReply,
                    NodeTypes.Email,
                    DateTime.Now
                )
                {
                    AgentID = agent?.ID ?? Guid.Empty,
                };
                // Published inside the lock and before the session fields are saved, so a later
                // failure leaves the completion message already sent.
                mServiceBus.Publish(message);
                Logger.Log(
                    this,
                    Level.Info,
                    "MT=> Published WorkItemCompleteRequest with Reason '{0}' for Interaction Id: {1}, Agent Guid: {2} (Employee Guid: {3})",
                    WorkItemCompletedReason.NoReply.ToString(),
                    conversationId,
                    message.AgentID,
                    employeeGuidParsed
                );

                // Session fields are only stamped when an agent resolved; otherwise only Folder
                // and LSAgentEID change.
                if (agent is not null)
                {
                    conversation.UpdateProperty(PropertyName.LastAgentId, agent.ID.ToString());
                    conversation.UpdateProperty(PropertyName.LastAgentAction, ActionType.NoReply.ToString());
                    conversation.UpdateProperty(PropertyName.LastAgentActionDate, DateTimeExtension.ToElasticsearchDateFormat(DateTime.Now));
                    conversation.UpdateProperty(PropertyName.AgentName, agent.Name);
                    conversation.UpdateProperty(PropertyName.LastAgentReporting, agent.Reporting);
                }

                if (!string.IsNullOrEmpty(employeeId))
                {
                    conversation.UpdateProperty(PropertyName.HandlingEmployeeId, employeeId);
                }
                // Second write commits only the properties set since the first Update.
                try
                {
                    conversation.Update();
                }
                catch (jaltaRen.MCC.Server.Common.Models.MissingRecordException)
                {
                }
            }, Settings.Default.EmailMutexTimeout))
            {
                Logger.Log(this, Level.Warning, "OpenMediaService: Unable to aquire access to {0} for NoReply", mutexName);
                throw new Exception(string.Format("Unable to acquire mutex lock {0}", mutexName));
            }
        }

        /// <summary>
        /// Tag the item with the 'Junk' attribute on the ConversationId record, then remove from Agent Queues.
        /// </summary>
        /// <param name="conversationId">The item's conversation ID</param>
        /// <param name="employeeId">The agent's employee ID</param>
        // Allows agent to perform the Junk action on things in the AtAgent state.
        public void Junk(string conversationId, string employeeId)
        {
            var mutexName = EmailUtilities.GetMutexNameByConversationId(conversationId, mMessageIndexController, mConfiguration);
            if (!MutexUtil.AcquireAndAct(mutexName, () =>
            {
                // Unlike NoReply, the workflow employee id is not special-cased, so the lookup
                // runs for any id and may return null.
                var agent = mConfiguration.GetAgentFromEmployeeIdByMedia(
                    Guid.Parse(employeeId),
                    NodeTypes.Email,
                    ActionType.Login);

                var conversation = new MessageConversation(conversationId, mMessageIndexController, mConfiguration.StoragePath);
                conversation.UpdateProperty(PropertyName.Folder, FolderNames.Junk.ToString());

                try
                {
                    conversation.Update();
                }
                catch (jaltaRen.MCC.Server.Common.Models.MissingRecordException)
                {
                    // The message may not have been filed since the workflow won't
                    // have completed.  The operation can continue.
                }

                var message = new WorkItemCompleteRequest(
                    conversationId,
                    WorkItemCompletedReason.Junk,
                    NodeTypes.Email,
                    DateTime.Now
                )
                {
                    AgentID = agent?.ID ?? Guid.Empty,
                };
                mServiceBus.Publish(message);
                Logger.Log(
                    this,
                    Level.Info,
                    "MT=> Published WorkItemCompleteRequest with Reason '{0}' for Interaction Id: {1}, Agent Guid: {2} (Employee Guid: {3})",
                    WorkItemCompletedReason.Junk.ToString(),
                    conversationId,
                    message.AgentID,
                    employeeId
                );

                if (agent is not null)
                {
                    conversation.UpdateProperty(PropertyName.LastAgentId, agent.ID.ToString());
                    // Session state records Junk so reporting can tell it apart from NoReply,
                    // which otherwise follows the same path.
                    conversation.UpdateProperty(PropertyName.LastAgentAction, ActionType.Junk.ToString());
                    conversation.UpdateProperty(PropertyName.LastAgentActionDate, DateTimeExtension.ToElasticsearchDateFormat(DateTime.Now));
                    conversation.UpdateProperty(PropertyName.AgentName, agent.Name);
                    conversation.UpdateProperty(PropertyName.LastAgentReporting, agent.Reporting);
                }

                if (!string.IsNullOrEmpty(employeeId))
                {
                    conversation.UpdateProperty(PropertyName.HandlingEmployeeId, employeeId);
                }
                // Both writes swallow a missing record, so Junk completes and publishes even when
                // the conversation was never filed.
                try
                {
                    conversation.Update();
                }
                catch (jaltaRen.MCC.Server.Common.Models.MissingRecordException)
                {
                }
            }, Settings.Default.EmailMutexTimeout))
            {
                Logger.Log(this, Level.Warning, "OpenMediaService: Unable to aquire access to {0} for Junk", mutexName);
                throw new Exception(string.Format("Unable to acquire mutex lock {0}", mutexName));
            }
        }

        /// <summary>
        /// Tag the item with the 'RefusedDueToUnavailable' attribute on the ConversationId record, then remove from Agent Queues.
        /// </summary>
        /// <param name="conversationId">The item's conversation ID</param>
        /// <param name="employeeId">The agent's employee ID</param>
        // Allows agent to perform the RefusedRouteHandled action on things in the RefusedRouteUnhandled or AtAgent state to send back to workflow
        public void Reroute(string conversationId, string employeeId)
        {
            // Built outside the lock; ClearPropertiesToUpdate inside the lock drops anything
            // queued on it beforehand.
            var originalConversation = new jaltaRen.MCC.Server.Common.MessageConversation(conversationId, mMessageIndexController, mConfiguration.StoragePath);

            // The item should not get into a state of 'RouteSearching' before being updated.
            // Folder is set to RouteHandled to prevent RouteSearching from coming back in
            var mutexName = EmailUtilities.GetMutexNameByConversationId(conversationId, mMessageIndexController, mConfiguration);
            if (!MutexUtil.AcquireAndAct(mutexName, () =>
            {
                // Ready the Conversation for updating
                originalConversation.ClearPropertiesToUpdate();

                // Load the Folder property for the Conversation
                var properties = originalConversation.LoadProperties(new[] { PropertyName.Folder });

                // String comparison of the existing Folder property and the RefusedRouteUnhandled folder. Strings chosen to deliberately throw an exception for further processing.
                if (originalConversation.GetProperty(properties, PropertyName.Folder) != FolderNames.FailedRoute.ToString())
                {
                    // Only items currently in RefusedRouteUnhandled may be rerouted; the exception
                    // escapes AcquireAndAct and reaches the caller with the reason name as its
                    // message.
                    throw new InvalidOperationException(ErrorReason.FailedRouteHandled.ToString());
                }

                // An empty employeeId is allowed here and skips all agent fields, unlike NoReply
                // and Junk where Guid.Parse would throw.
                if (!String.IsNullOrEmpty(employeeId))
                {
                    var employeeGuidParsed = Guid.Parse(employeeId);
                    if (!employeeGuidParsed.Equals(SystemVariableConstants.WorkflowEmployeeId))
                    {
                        var agent = mConfiguration.GetAgentFromEmployeeIdByMedia(
                            employeeGuidParsed,
                            NodeTypes.Email,
                            ActionType.Login);
                        if (agent is not null)
                        {
                            originalConversation.UpdateProperty(PropertyName.LastAgentId, agent.ID.ToString());
                            originalConversation.UpdateProperty(PropertyName.AgentName, agent.Name);
                            originalConversation.UpdateProperty(PropertyName.LastAgentReporting, agent.Reporting);
                            originalConversation.UpdateProperty(PropertyName.LastAgentActionDate, DateTimeExtension.ToElasticsearchDateFormat(DateTime.Now));
                            originalConversation.UpdateProperty(PropertyName.LastAgentAction, ActionType.RefusedRouteHandled.ToString());
                        }
                    }
                    // Recorded even for the workflow employee id, when no agent fields are
                    // written.
                    originalConversation.UpdateProperty(PropertyName.HandlingEmployeeId, employeeId);
                }

                // Update the override folder property to AtAgent to prevent RouteSearching from beginning. RouteSearching will begin if this is any other name.
                originalConversation.UpdateProperty(PropertyName.OverrideFolder, "0");

                // Make sure EmailWorkflowResponsibility is empty so a new workflow can run.
                originalConversation.UpdateProperty(PropertyName.EmailWorkflowResponsibility, string.Empty);
                // Id and name are cleared together with the responsibility so no part of the
                // previous workflow's claim survives.
                originalConversation.UpdateProperty(PropertyName.EmailWorkflowResponsibilityId, string.Empty);
                originalConversation.UpdateProperty(PropertyName.EmailWorkflowResponsibilityName, string.Empty);
                // Folder changes last among the routing fields, and Update below writes everything
                // in one call, so no reader sees the new folder with stale workflow fields.
                originalConversation.UpdateProperty(PropertyName.Folder, FolderNames.RefusedRouteHandled.ToString());

                // Clear DistributionQueueSearchFilter in order for the content analysis to trigger.
                originalConversation.UpdateProperty(PropertyName.OutboundDistributionQueueSearchFilter, string.Empty);

                // Send back to workflow
                originalConversation.Update();
                // Reached only after Update succeeds; a MissingRecordException is not caught here
                // and aborts the reroute.
                Logger.Log(this, Level.Info, "TagFolder requested for ConversationId: {0}. Item was successfully tagged with folder {1}.", originalConversation.ConversationId, FolderNames.RefusedRouteHandled.ToString());

            }, Settings.Default.EmailMutexTimeout))
            {
                // Any of the three operations failing to lock throws a plain Exception, so callers
                // cannot tell a timeout apart by type from other errors.
                Logger.Log(this, Level.Warning, "OpenMediaService: Unable to aquire access to {0} for Reroute", mutexName);
                throw new Exception(string.Format("Unable to acquire mutex lock {0}", mutexName));
            }
        }
    }
}
