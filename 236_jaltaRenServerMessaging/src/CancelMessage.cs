using System;
using Elderix.Routing.Workflow.Common.Telephony;

namespace jaltaRen.Server.Messaging
{


    /// <summary>
    /// Used to cancel an existing mail item in the Queue
    /// </summary>
    [Serializable]
    public class CancelMessage : ServiceBusMessage
    {

        /// <summary>
        /// Employee Pkey
        /// </summary>

        public Guid EmployeeId
        { get; set; }

        /// <summary>
        /// the transferring state of the conversation.
        /// prior to the auth of Gateway, this was always set to 
        /// due to consult.
        /// </summary>

        public TransferringState TransferringState
        { get; set; }

        /// <summary>
        /// Is current conversation hold?
        /// </summary>

        public bool IsOnHold
        { get; set; }

        /// <summary>
        /// if current conversation is on hold, the ID of the secondary conversation
        /// </summary>

        public string SecondaryConversationIdOnHold
        { get; set; }

        /// <summary>
        /// The conversation ID is used as the message ID, with the UTC clock as event time.
        /// </summary>
        public CancelMessage(string conversationId, Guid employeeId,
            TransferringState transferringState, string mediaSpecificInfo,
            bool isOnHold,string secondaryConversationIdOnHold)

            : base(conversationId, DateTimeOffset.UtcNow)
        {
            EmployeeId = employeeId;
            TransferringState = transferringState;
            MediaSpecificInfo = mediaSpecificInfo;
            IsOnHold = isOnHold;
            SecondaryConversationIdOnHold = secondaryConversationIdOnHold;
        }

        /// <summary>
        /// Shorter overload: not on hold, and the secondary conversation ID is empty rather than
        /// null.
        /// </summary>
        public CancelMessage(string conversationId, Guid employeeId,
            TransferringState transferringState, string mediaSpecificInfo)
            :this(conversationId,employeeId,transferringState,mediaSpecificInfo,false,string.Empty)
        {
        }
    }
}
