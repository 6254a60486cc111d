using System;
using System.Collections.Generic;
using System.Globalization;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;

namespace Storage.Models
{
    /// <summary>
    /// The queued half of the real-time updater: a conversation that enters a queue moves to the
    /// InQueue folder with that queue as its last one, its file moves to the queue's site, and its
    /// case takes the queue and the conversation's subject. While this runs, the conversation is in
    /// the pending list, so a folder change for it (SetFolder) waits for it.
    /// </summary>
    public partial class RealTimePropertyUpdater
    {
        public void UpdateOnNewQueuedConversation(WorkItemEnqueued queued)
        {
            if (queued == null || string.IsNullOrEmpty(queued.MessageID))
            {
                return;
            }

            mPendingQueuingItems[queued.MessageID] = null;
            try
            {
                var queue = GetQueueFromQueueId(queued.QueueID);
                var messageConversation = new MessageConversation(queued.MessageID, mMessageIndexController, mConfigProvider);
                var properties = messageConversation.LoadProperties(PropertyName.DateCreated, PropertyName.Subject, PropertyName.Case);

                messageConversation.UpdateProperty(PropertyName.Folder, FolderNames.InQueue.ToString());
                if (queue != null)
                {
                    messageConversation.UpdateProperty(PropertyName.LastQueueId, queue.ID.ToString());
                    messageConversation.UpdateProperty(PropertyName.LastQueueName, queue.Name);
                    messageConversation.UpdateProperty(PropertyName.LastQueueReporting, queue.Reporting);
                }
                if (!string.IsNullOrEmpty(queued.CaseID))
                {
                    messageConversation.UpdateProperty(PropertyName.Case, queued.CaseID);
                }
                messageConversation.Update();

                if (queue != null && queue.SiteRefId != Guid.Empty && properties.ContainsKey(PropertyName.DateCreated))
                {
                    MoveFileIfNeeded(queued.MessageID, queue.SiteRefId, properties[PropertyName.DateCreated]);
                }

                var caseId = string.IsNullOrEmpty(queued.CaseID) && properties.ContainsKey(PropertyName.Case) ? properties[PropertyName.Case] : queued.CaseID;
                if (!string.IsNullOrEmpty(caseId))
                {
                    UpdateCase(caseId, queue, null, queued.MessageID);
                    if (properties.ContainsKey(PropertyName.Subject))
                    {
                        UpdateCaseSubject(caseId, properties[PropertyName.Subject]);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Critical, "Exception occured in UpdateOnNewQueuedConversation [ConversationId: {0}]", queued.MessageID);
                Logger.Log(this, ex);
            }
            finally
            {
                mPendingQueuingItems.TryRemove(queued.MessageID, out _);
            }
        }

        /// <summary>
        /// The case takes the agent and the queue as its last ones (added to its nested lists).
        /// </summary>
        private void UpdateCase(string caseId, QueueBase queue, Agent agent, string conversationId)
        {
            if (string.IsNullOrEmpty(caseId) || (queue == null && agent == null))
            {
                return;
            }

            try
            {
                if (!mCaseIndexController.Peek(caseId, CasePropertyName.DateCreated, out var sDateCreated))
                {
                    return;
                }

                var caseRecord = new CaseRecord(caseId)
                {
                    DateCreated = DateTime.TryParse(sDateCreated, CultureInfo.CurrentCulture, DateTimeStyles.None, out var dateCreated) ? dateCreated : (DateTime?)null
                };
                if (agent != null)
                {
                    caseRecord.LastAgentId = agent.ID;
                    caseRecord.LastAgentReporting = agent.Reporting;
                    caseRecord.LastAgentName = agent.Name;
                    mCaseIndexController.AddNestedAgentRecordToCaseRecord(caseRecord, new List<NestedAgentRecord> { new NestedAgentRecord(agent.ID, agent.Reporting, agent.Name, DateTime.UtcNow) });
                }
                if (queue != null)
                {
                    caseRecord.LastQueueId = queue.ID;
                    caseRecord.LastQueueReporting = queue.Reporting;
                    caseRecord.LastQueueName = queue.Name;
                    mCaseIndexController.AddNestedQueueRecordToCaseRecord(caseRecord, new List<NestedQueueRecord> { new NestedQueueRecord(queue.ID, queue.Reporting, queue.Name) });
                }

                mCaseIndexController.Update(caseRecord);
                Logger.Log(this, Level.Summary, "Updated Elasticsearch Case '{0}' for conversation {1}", caseId, conversationId);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Critical, "Elasticsearch Case '{0}' could not be updated for conversation {1}", caseId, conversationId);
                Logger.Log(this, ex);
            }
        }
    }
}
