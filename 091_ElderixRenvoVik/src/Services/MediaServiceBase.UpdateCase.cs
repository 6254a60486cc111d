using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.MCC;
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;

namespace Elderix.RenvoVik.Services
{
    public abstract partial class MediaServiceBase
    {
        /// <summary>
        /// The update path of UpsertCase: the stored case takes this medium, agent and queue as its last ones (added to its
        /// nested lists), the contacts and directory entries when given, and the site when it had none. A resolved or closed
        /// case is reopened (waiting for the customer) unless the item was junked; an ACD case's state is the statistics
        /// service's (UpdateInProgressCase). With updateOnlyIfChanged nothing is written when the last medium, agent, queue
        /// and state stay as stored. Failures are logged and swallowed, as InsertCase does.
        /// </summary>
        private void UpdateCase(string caseId, string subject, Guid? siteKey, Agent agent, QueueBase queue, List<NestedContactRecord> nestedContactRecordModels, List<NestedDirectoryRecord> nestedDirectoryRecordModels, List<QueueBase> voiceQueues, bool isAcd, bool updateOnlyIfChanged, bool isJunked)
        {
            try
            {
                CaseRecord stored = mCaseIndexController.Read(caseId);
                if (stored == null)
                {
                    Logger.Log(this, Level.Warning, "Elasticsearch Case with id '{0}' was not found; it is not updated", caseId);
                    return;
                }

                var caseModel = new CaseRecord(caseId) { DateCreated = stored.DateCreated, LastMediaType = MediaType.ToString() };
                bool changed = stored.LastMediaType != caseModel.LastMediaType;

                if (!stored.SiteKey.HasValue && siteKey.HasValue)
                {
                    caseModel.SiteKey = siteKey;
                    changed = true;
                }
                if (!isAcd && !isJunked && (stored.State == CaseState.Resolved.ToString() || stored.State == CaseState.Closed.ToString()))
                {
                    caseModel.State = CaseState.WaitingForCustomer.ToString();
                    caseModel.WasReopened = true;
                    mCaseIndexController.AddSystemNoteToCaseRecord(caseModel, mCaseIndexController.GetNestedNotesRecords(caseId, stored.DateCreated), SystemNoteType.CaseStateUpdated);
                    changed = true;
                }
                mCaseIndexController.AddNestedMediaTypeRecordToCaseRecord(caseModel, new List<NestedMediaTypeRecord> { new NestedMediaTypeRecord(caseModel.LastMediaType) });

                if (agent != null)
                {
                    caseModel.LastAgentId = agent.ID;
                    caseModel.LastAgentReporting = agent.Reporting;
                    caseModel.LastAgentName = agent.Name;
                    changed |= stored.LastAgentId != agent.ID;
                    mCaseIndexController.AddNestedAgentRecordToCaseRecord(caseModel, new List<NestedAgentRecord> { new NestedAgentRecord(agent.ID, agent.Reporting, agent.Name, DateTime.UtcNow) });
                }
                // As InsertCase: a named queue first (by PKey), else the voice queues (by ID).
                if (queue != null)
                {
                    caseModel.LastQueueId = queue.PKey;
                    caseModel.LastQueueReporting = queue.Reporting;
                    caseModel.LastQueueName = queue.Name;
                    changed |= stored.LastQueueId != queue.PKey;
                    mCaseIndexController.AddNestedQueueRecordToCaseRecord(caseModel, new List<NestedQueueRecord> { new NestedQueueRecord(queue.PKey, queue.Reporting, queue.Name) });
                }
                else if (voiceQueues != null && voiceQueues.Any())
                {
                    mCaseIndexController.AddNestedQueueRecordToCaseRecord(caseModel, voiceQueues.Select(q => new NestedQueueRecord(q.ID, q.Reporting, q.Name)).ToList());
                }

                bool updateContacts = false;
                if (nestedContactRecordModels != null && nestedContactRecordModels.Any())
                {
                    caseModel.Contacts = nestedContactRecordModels;
                    updateContacts = true;
                }
                if (nestedDirectoryRecordModels != null && nestedDirectoryRecordModels.Any())
                {
                    caseModel.Directory = nestedDirectoryRecordModels;
                    updateContacts = true;
                }

                if (updateOnlyIfChanged && !changed && !updateContacts)
                {
                    return;
                }
                mCaseIndexController.Update(caseModel, updateContacts);
                Logger.Log(this, Level.Debugging, "Updated Elasticsearch Case with id '{0}'", caseId);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Critical, "Elasticsearch Case with id '{0}' could not be updated", caseId);
                Logger.Log(this, ex);
            }
        }
    }
}
