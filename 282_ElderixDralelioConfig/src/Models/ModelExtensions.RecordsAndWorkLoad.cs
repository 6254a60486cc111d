namespace Elderix.DralelioConfig.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
    using jaltaRen.MCC.Server.Common.Models;

    // Methods kept apart from ModelExtensions.ExtensionsContactsAndDirectory.cs because they call members of the kept-out ModelExtensions.ConversationsGreetingsAndAlarms.cs
    // (the Elasticsearch record ToModel, GetAttachmentNames) or of the kept-out .WorkforceCallbackAndFuzzyMatching (WorkLoadMediaType ToModel).
    public static partial class ModelExtensions
    {
        /// <summary>
        /// Creates a new <see cref="ConversationModel" /> that contains the properties of the current instance.
        /// </summary>
        /// <param name="item">The instance to be transformed into a model.</param>
        /// <returns>A new model containing the same property values of the managed entity.</returns>
        public static ConversationModel ToModel(this VoiceRecord item)
        {
            // The shared generic ToModel fills the common fields first; the recording URL is the
            // only voice-specific field added on top.
            var conversation = item.ToModel<VoicePropertyName>();
            conversation.CallRecordingUrl = item.CallRecording;
            return conversation;
        }

        /// <summary>
        /// Creates a new <see cref="ConversationModel" /> that contains the properties of the current instance.
        /// </summary>
        /// <param name="item">The instance to be transformed into a model.</param>
        /// <returns>A new model containing the same property values of the managed entity.</returns>
        public static ConversationModel ToModel(this MsgRecord item)
        {
            // The common fields come from the generic mapping, and the message-specific fields
            // below are layered over them.
            var conversation = item.ToModel<PropertyName>();
            conversation.Body = item.Body;

            // CC and BCC are stored as parallel address and name lists; see
            // GetRecipientListFromAddressesAndNames for the pairing rules.
            conversation.Cc = GetRecipientListFromAddressesAndNames(item.CcAddresses, item.CcNames);
            conversation.Bcc = GetRecipientListFromAddressesAndNames(item.BccAddresses, item.BccNames);
            conversation.OriginSmtpRefId = item.SmtpId;
            conversation.Attachments = item.GetAttachmentNames();
            conversation.OriginalMessageIdForwardingFrom = item.OriginalMessageIdForwardingFrom;
            // The format is a two-digit month followed by a four-digit year with no separator. A
            // missing creation date uses the current UTC month.
            conversation.MonthYearCreated = item.DateCreated.GetValueOrDefault(DateTime.UtcNow).ToString("MMyyyy");
            return conversation;
        }

        /// <summary>
        /// Creates a new <see cref="WorkLoadModel"/> that contains the properties of the current instance.
        /// </summary>
        /// <param name="item">The instance to be transformed into a model.</param>
        /// <returns>A new model containing the same property values of the managed entity.</returns>
        public static WorkLoadModel ToModel(this WorkLoad item)
        {
            WorkLoadModel workLoadModel = new WorkLoadModel
            {
                Id = item.ID,
                Name = item.Name,
                ApplyRuleToOutgoingVoiceCall = item.ApplyRuleToOutgoingVoiceCall,
                IsDefault = item.IsDefault,
                VoiceWorkLoadMediaType = item.VoiceWorkLoadMediaType.ToModel(),
                ChatWorkLoadMediaType = item.ChatWorkLoadMediaType.ToModel(),
                EmailWorkLoadMediaType = item.EmailWorkLoadMediaType.ToModel(),
                OpenMediaWorkLoadMediaType = item.OpenMediaWorkLoadMediaType.ToModel(),
                SMSWorkLoadMediaType = item.SMSWorkLoadMediaType.ToModel()
            };

            return workLoadModel;
        }
    }
}
