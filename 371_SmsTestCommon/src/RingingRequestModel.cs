using System;
using System.Collections.Generic;
using Sms.Common.Models;

namespace Sms.TestCommon
{
    /// <summary>
    /// Model representing the data needed for creating a conversation and sending it to the SMS service.
    /// </summary>
    public class RingingRequestModel
    {
        /// <summary>
        /// The amount of time from the start of a stress run to wait before sending the conversation.
        /// </summary>
        public TimeSpan TimeToSend { get; set; }

        /// <summary>
        /// True if the conversation has failed validation.
        /// </summary>
        public bool FailedValidation { get; set; }
        
        /// <summary>
        /// The reason we couldn't validate the conversation.
        /// </summary>
        public string FailedValidationReason { get; set; }

        /// <summary>
        /// As per model definition in Sms.Common.Models.RingingRequestModel
        /// </summary>
        public string MediaType { get; set; }
        
        /// <summary>
        /// As per model definition in Sms.Common.Models.RingingRequestModel
        /// </summary>
        public string ConversationId { get; set; }

        /// <summary>
        /// As per model definition in Sms.Common.Models.RingingRequestModel
        /// </summary>
        public string To { get; set; }

        /// <summary>
        /// As per model definition in Sms.Common.Models.RingingRequestModel
        /// </summary>
        public string From { get; set; }

        /// <summary>
        /// As per model definition in Sms.Common.Models.RingingRequestModel
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// As per model definition in Sms.Common.Models.RingingRequestModel
        /// </summary>
        public string CaseId { get; set; }
        
        /// <summary>
        /// As per model definition in Sms.Common.Models.RingingRequestModel
        /// </summary>
        public Guid? MediaServerId { get; set; }

        /// <summary>
        /// As per model definition in Sms.Common.Models.RingingRequestModel
        /// </summary>
        public Guid? SiteId { get; set; }

        /// <summary>
        /// As per model definition in Sms.Common.Models.RingingRequestModel
        /// </summary>
        public Guid? QueueId { get; set; }

        /// <summary>
        /// As per model definition in Sms.Common.Models.RingingRequestModel
        /// </summary>
        public bool ForQueueRoute { get; set; }

        /// <summary>
        /// As per model definition in Sms.Common.Models.RingingRequestModel
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> VariableData { get; set; }
    }
}
