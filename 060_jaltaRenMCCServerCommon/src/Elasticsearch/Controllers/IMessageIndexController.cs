using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers
{
   /// <summary>
   /// Message records are media records keyed by PropertyName, with nested attachments on top.
   /// </summary>
   public interface IMessageIndexController
      : IMediaIndexController<MsgRecord, PropertyName>
   {
      #region methods

      #region read

      #region aggregate read

      /// <summary>
      /// Read nested attachments property values for the given index record id in the current roll.  Searches might take a few iterations if the record resides in an older roll.
      /// </summary>
      /// <param name="recordId">Target record id</param>
      /// <param name="dateCreated">
      /// In the case where we have the record's 'date_created' value, we can optimize its lookup 
      /// through the roll
      /// </param>
      /// <param name="propertyNames">Target property names for values to read</param>
      /// <returns>
      /// Property values for associated record id.  If the record can't be found, or the property is empty, the value will be null.
      /// </returns>
      Dictionary<AttachmentPropertyName, IEnumerable<string>> Read(
         string recordId, 
         IEnumerable<AttachmentPropertyName> propertyNames, 
         DateTime? dateCreated = null);

      /// <summary>
      /// Update a message record for Chat/Sms.  Typically the first time this is called, it will 'Insert' the record
      /// into the index.  Subsequent calls will require an 'Update'.
      /// </summary>
      /// <remarks>
      /// This method will add the 'client_message' record field if it hasn't already been added.  
      /// <see cref="MessageIndexController.AuditCheckClientMessage(string, string)"/>
      /// </remarks>
      /// <param name="recordId">Target record id</param>
      /// <param name="messageTranscript">Value to write to 'client_message'</param>
      /// <param name="messageContent">Value to write to 'formatted_message' and 'content_text'</param>
      /// <param name="dateCreated">Creation date for the chat/sms conversation</param>
      /// <param name="isCustomerText">
      /// Is the message originating from the customer?
      /// </param>
      void UpsertChatSmsMessage(
         string recordId,
         string messageTranscript,
         string messageContent, 
         DateTime dateCreated,
         bool isCustomerText);

      /// <summary>
      /// Writes one property of a message record (an e-mail's changed fields after an agent's answer), in the background.
      /// </summary>
      /// <param name="recordId">Target record id</param>
      /// <param name="propertyName">The property to write</param>
      /// <param name="value">Its value; empty removes it</param>
      System.Threading.Tasks.Task WriteAsync(string recordId, PropertyName propertyName, string value);

      #endregion aggregate read

      #endregion read

      #endregion methods

   }
}
