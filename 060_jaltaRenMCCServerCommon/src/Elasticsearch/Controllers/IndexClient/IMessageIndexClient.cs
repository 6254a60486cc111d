using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System.Collections.Generic;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
    /// <summary>
    /// Low-level message client; each call works against one named index.
    /// </summary>
    public interface IMessageIndexClient
      : IMediaIndexClient<MsgRecord, PropertyName>
    {
        #region methods

        #region read

        #region aggregate read

        /// <summary>
        /// Read the nested attachments fields from an index.
        /// </summary>        
        /// <param name="recordId">Target record id</param>
        /// <param name="attachmentPropertyNames">Target nested attachment property names whose lists will be read</param>
        /// <returns>
        /// Fields from the index.  On 'false', the dictionary will be empty
        /// </returns>
        Dictionary<AttachmentPropertyName, IEnumerable<string>> GetAttachmentFields(
           string recordId,
           IEnumerable<AttachmentPropertyName> attachmentPropertyNames,
           string indexName);

        /// <summary>
        /// Upsert a message record for Chat/Sms.  Typically the first time this is called, it will 'Insert' the record
        /// into the index.  Subsequent calls will require an 'Update'.
        /// </summary>
        /// <remarks>
        /// This method will add the 'client_message' record field if it hasn't already been added.  
        /// </remarks>
        /// <param name="recordId">Target record id</param>
        /// <param name="messageTranscript">Value to write to 'client_message'</param>
        /// <param name="messageContent">Value to write to 'formatted_message' and 'content_text'</param>
        /// <param name="isCustomerText">
        /// Is the message originating from the customer?
        /// </param>
        void UpsertChatSmsMessage(
           string recordId,
           string messageTranscript,
           string messageContent,
           string indexName,
           bool isCustomerText);

        #endregion aggregate read

        #endregion read

        #endregion methods
    }
}
