/*
 * Picks the routing workflow to run for multimedia conversations by reading queues and workflows
 * from the config provider. A new mail item is matched to a queue, and then the queue's in-queue
 * workflow or a media server's response workflow is found by Guid. Both lookups return null,
 * logging why, when the input is null, its workflow Guid is empty, no workflow matches, or the
 * workflow has EnableValidationRule false.
 */
using Elderix.Routing.Common.Configuration;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Storage.Common.Models;
using System;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Common.Logging;

namespace Elderix.Routing.Multimedia.MediaProviders
{
    public class MediaProviderHelper
    {
        /// <summary>
        /// String on which the ConversationLog calls in FindMediaServerResponseWorkflow are made.
        /// </summary>
        const string mClassName = nameof(MediaProviderHelper);

        public static QueueBase GetQueueFromNewMailItem(NewMailAvailable newMailMessage, IConfigProvider configProvider)
        {
            // Takes the first queue of either of the two mail node types whose Dialable is a
            // substring of any recipient in ToList. A dialable "sales" also matches a recipient
            // containing "presales". Returns null when no queue matches.
            QueueBase queue = configProvider.Queues.Query(queues => queues.FirstOrDefault(q => (q.MediaServerType == jaltaRen.Lookup.NodeTypes.MautAgentMsgGraph || q.MediaServerType == jaltaRen.Lookup.NodeTypes.MautAgentO365) && newMailMessage.MailItem.ToList.Any(e => e.Contains(q.Dialable))));
            return queue;
        }

        public static IWorkflowEntity FindQueueWorkflow(string conversationId, QueueBase queue, IConfigProvider configProvider)
        {

            // find a workflow for the queue
            IWorkflowEntity workflow = null;

            // A null queue yields null before config is queried.
            if (queue == null)
            {
                Logger.Log(Level.Info, "The queue was not passed for conversation [{0}]. Will not be able to run a workflow.", conversationId);
                return null;
            }

            // An empty Guid means no in-queue workflow is assigned, so the lookup is skipped.
            if (queue.FKInQueueRoutingWorkflow == Guid.Empty)
            {
                Logger.Log(Level.Warning, "The queue [{0}] had an empty Guid for its inqueue workflow for conversation [{1}]. Will not be able to run this workflow.", queue.Name, conversationId);
                return null;
            }

            // Logged before the workflow lookup, so it appears even when no workflow is then
            // found.
            Logger.Log(Level.Debug, "Found a matching queue with dialable [{0}] for conversation [{1}]. Will use this workflow.", queue.Dialable, conversationId);

            workflow = configProvider.Workflows.Query(workFlows => workFlows.FirstOrDefault(w => w.ID == queue.FKInQueueRoutingWorkflow));
            // A workflow with validation disabled is discarded, so callers get the same null as
            // for a missing workflow.
            if (workflow != null && workflow.EnableValidationRule == false)
            {
                Logger.Log(Level.Warning, "Found a matching queue with dialable [{0}] for conversation [{1}]. However the workflow is notvalidated so it can't be used.", queue.Dialable, conversationId);
                workflow = null;
            }

            return workflow;
        }

        /// <summary>
        /// Same steps as FindQueueWorkflow for a media server's response workflow, but it logs
        /// through ConversationLog keyed on the conversation id.
        /// </summary>
        public static IWorkflowEntity FindMediaServerResponseWorkflow(string conversationId, jaltaRen.Configuration.BusinessObjects.MCCMediaServer mediaServer, IConfigProvider configProvider)
        {
            IWorkflowEntity workflow = null;

            if (mediaServer == null)
            {
                mClassName.ConversationLog(Level.Info, conversationId, "The media server was not passed. Will not be able to run a workflow.");
                return null;
            }

            if (mediaServer.ResponseRoutingWorkflowRefID == Guid.Empty)
            {
                mClassName.ConversationLog(Level.Warning, conversationId, "The media server [{0}] had an empty Guid for its response workflow. Will not be able to run this workflow.", mediaServer.Name);
                return null;
            }

            workflow = configProvider.Workflows.Query(workFlows => workFlows.FirstOrDefault(w => w.ID == mediaServer.ResponseRoutingWorkflowRefID));
            // Unlike the queue lookup, a Guid with no matching workflow is logged here as config
            // being out of step.
            if (workflow == null)
            {
                mClassName.ConversationLog(Level.Warning, conversationId, "The media server [{0}] had a Guid of [{1}] for its response workflow. However the config provider returned null when looking for the workflow. The config provider is out of step.", mediaServer.Name, mediaServer.ResponseRoutingWorkflowRefID);
            }
            if (workflow != null && workflow.EnableValidationRule == false)
            {
                mClassName.ConversationLog(Level.Warning, conversationId, "Found an response workflow for [{0}]. However the workflow is not validated so it can't be used.", mediaServer.Name);
                workflow = null;
            }

            return workflow;
        }
    }
}
