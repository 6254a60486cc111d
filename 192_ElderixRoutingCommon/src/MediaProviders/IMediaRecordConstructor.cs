using System;
using ConfigurationBusinessObjects = jaltaRen.Configuration.BusinessObjects;
using IMediaRecord = Elderix.Routing.Workflow.Common.Media.IMediaRecord;
using RequestModels = Elderix.Routing.Common.Routing;

namespace Elderix.Routing.Common.MediaProviders
{
    /// <summary>
    /// Builds the media records that workflows use for calls, emails and stored conversations.
    /// </summary>
    public interface IMediaRecordConstructor
    {
        /// <summary>
        /// Build a media record for inbound conversation
        /// </summary>
        /// <param name="ringingRequestModel">The ringing request model.</param>
        IMediaRecord CreateMediaRecord(RequestModels.RingingRequestModel ringingRequestModel);

        /// <summary>
        /// Build a media record for emails
        /// </summary>
        /// <param name="mediaServer">The media server associated with the email group queue the new email message was detected in.</param>
        /// <param name="ticketNumber">Email ticket number (empty string if its a new email case)</param>
        /// <param name="caseNumber">The case number associated with the email ticket number</param>
        /// <param name="preferredAgent">Preferred agent, for response emails</param>
        IMediaRecord CreateOutboundMediaRecord(ConfigurationBusinessObjects.MediaServerBase mediaServer, string ticketNumber, string caseNumber, Guid? preferredAgent);
        
        /// <summary>
        /// Build a media record using media recordstored in Iinex Elasticsearch store
        /// </summary>
        IMediaRecord CreateMediaRecordFromStorage(string conversationId);
    }
}
