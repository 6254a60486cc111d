using System;
using Elderix.Routing.Workflow.Common.Telephony;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Used to swap the held and the active conversation
    /// </summary>
    [Serializable]
    public class SwapHoldMessage : ServiceBusMessage
    {

        /// <summary>
        /// Employee Pkey
        /// </summary>

        public Guid EmployeeId
        { get; set; }

        /// <summary>
        /// The conversation ID is used as the message ID, with the UTC clock as event time.
        /// </summary>
        public SwapHoldMessage(string conversationId, Guid employeeId,
            string mediaSpecificInfo)
            : base(conversationId, DateTimeOffset.UtcNow)
        {
            EmployeeId = employeeId;
            MediaSpecificInfo = mediaSpecificInfo;
        }
    }
}
