/*
 * Declares case upkeep in the Elasticsearch store for a conversation, and attaching a contact to
 * an existing case record.
 */
using jaltaRen.Framework.ContactCenterManagement.MCC;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using System;
using System.Threading.Tasks;
using jaltaRen.Lookup;
using Elderix.Routing.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;

namespace Elderix.Routing.Common.Interfaces
{
    public interface ICaseHelper
    {
        /// <summary>
        /// Only the conversation id, state, node type, queue and agent are required. The media
        /// record and contact default to null, and email and caseId default to empty strings.
        /// </summary>
        Task<CaseRecord> UpsertElasticsearchCase(
            string conversationId,
            CaseState desiredCaseState,
            NodeTypes nodeType,
            Guid queueId,
            Guid agentId,
            IMediaRecord mediaRecord = null,
            Contact contact = null,
            string email = "",
            string caseId = "");

        Task UpdateCaseContact(
            string conversationId,
            CaseRecord caseRecord,
            Contact contact);
    }
}
