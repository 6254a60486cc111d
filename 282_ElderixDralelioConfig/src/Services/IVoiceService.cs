/*
 * Declares two overloads of IndexOutboundCallAndCaseInElasticsearch that share a directory entry
 * and a ConversationRequestModel. One identifies the party by Employee and Agent, the other by a
 * QueueBase.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using Elderix.DralelioConfig.Models;

namespace Elderix.DralelioConfig.Services
{
    public interface IVoiceService
    {
        void IndexOutboundCallAndCaseInElasticsearch(Employee employee, Agent agent, string conversationId, DirectoryEntryModel activeDirectoryContact,
            ConversationRequestModel model);

        /// <summary>
        /// conversationId comes first here but third in the Employee overload, so the argument
        /// order differs between the two calls.
        /// </summary>
        void IndexOutboundCallAndCaseInElasticsearch(string conversationId, QueueBase queue, DirectoryEntryModel activeDirectoryContact,
            ConversationRequestModel model);
    }
}
