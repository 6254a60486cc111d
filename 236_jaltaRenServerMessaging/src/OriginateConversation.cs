/*
 * Request to start a conversation for an employee with a given media type. As a
 * ServiceBusMessageRequest it gets a new CorrelationId on construction, so it can be sent through
 * BusHelper.PublishWaitResponse and matched to an OriginateConversationResponse.
 */
using System;

using Newtonsoft.Json;

using jaltaRen.CallControl.Events;
using jaltaRen.Common;
using jaltaRen.Lookup;
using jaltaRen.RTStream.Softphone;
using jaltaRen.Server.Messaging.Common;
using jaltaRen.Storage.Common.Models;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class OriginateConversation : ServiceBusMessageRequest
    {
        public OriginateConversation( string messageID, string employeeId, string to, string from, string subject,
                                      MediaType mediaType, string mediaSpecificInfo, ControlMessageType controlMessageType = ControlMessageType.OriginateCall, string agentCallLegId = "" )
            : base( messageID, DateTimeOffset.Now )
        {
            EmployeeId = employeeId;
            To = to;
            From = from;
            Subject = subject;
            MediaType = mediaType;
            // Replaces the empty string set by the base constructor.
            MediaSpecificInfo = mediaSpecificInfo;
            ControlMessageType = controlMessageType;
            AgentCallLegId = agentCallLegId;
        }

        public string EmployeeId { get; set; }
        public string To { get; set; }
        public string From { get; set; }
        public string Subject { get; set; }
        public MediaType MediaType { get; set; }

        /// <summary>
        /// Whether this message is create from a SoftPhone "Originate" command or is start from a Softphone without
        /// originate and need conversation information in ESM
        /// </summary>
        public ControlMessageType ControlMessageType { get; set; }

        /// <summary>
        /// Empty unless the caller passes a value, since the default argument is "".
        /// </summary>
        public string AgentCallLegId { get; set; }
    }
}
