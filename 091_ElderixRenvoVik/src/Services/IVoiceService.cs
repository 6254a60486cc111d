using Elderix.RenvoVik.Models;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// Provides common operations for handling voice requests in the API Controllers. 
    /// </summary>
    public interface IVoiceService
    {
        /// <summary>
        /// Indexes the Elasticsaearh search when a voice outbound call is made.
        /// </summary>
        void IndexOutboundCallAndCaseInElasticsearch(Employee employee, Agent agent, string conversationId, DirectoryEntryModel activeDirectoryContact, ConversationRequestModel model);

        /// <summary>
        /// Overload for callers that have a dialable or other entity instead of an employee and
        /// agent.
        /// </summary>
        void IndexOutboundCallAndCaseInElasticsearch(string conversationId, IEntity entity, DirectoryEntryModel activeDirectoryContact, ConversationRequestModel model);

    }
}
