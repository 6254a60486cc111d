using System;
using System.Collections.Generic;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Lookup;

namespace jaltaRen.Application.Data.RealTime.Commands.DataTransferObjects
{
    /// <summary>
    /// Mutable request model for a conversation update; which other members matter depends on
    /// ConversationAction.
    /// </summary>
    public class ConversationUpdateModel
    {
        public ConversationUpdateModel()
        {
            // Defaults to Unknown (no valid action) so a model with no action set requests no action.
            ConversationAction = ConversationActionType.Unknown;
        }

        public string Id { get; set; }

        public ConversationActionType ConversationAction { get; set; }

        public TransferDestinationType TransferDestinationType { get; set; }

        public ConferenceActionType ConferenceAction { get; set; }

        public string TransferDestination { get; set; }

        public string ConferenceMember { get; set; }

        /// <summary>
        /// Not initialised; stays null unless a caller assigns a list.
        /// </summary>
        public List<string> Invitees { get; set; }

        public string AccountCodeId { get; set; }

        public string DtmfDigit { get; set; }

        /// <summary>
        /// Left at DateTime.MinValue unless set alongside DtmfDigit.
        /// </summary>
        public DateTime LastTimeDigitPressed { get; set; }

        public IEnumerable<KeyValuePair<string, string>> Tags { get; set; }

        public NodeTypes MediaServerType { get; set; }

        /// <summary>
        /// Kept as a string, apart from the typed TransferDestinationType.
        /// </summary>
        public string ActualTransferDestinationType { get; set; }

        public string MediaType { get; set; }

        public ConversationTransferType TransferType { get; set; }

        /// <summary>
        /// The e-mail contact detail placed on an accepted or forwarded e-mail conversation (EmployeeController's accept
        /// and forward routes require it).
        /// </summary>
        public string EmailContactDetail { get; set; }
    }
}
