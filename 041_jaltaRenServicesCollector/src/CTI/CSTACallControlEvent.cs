using System;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace jaltaRen.Services.Collector.CTI {
    /// <summary>
    /// Base of the mappers from a switch's CSTA call events (Elderix.Dralelio) to conversation events.
    /// </summary>
    public abstract class CSTACallControlEvent : IElderixCallControlEvent {
        public abstract ConversationEvent ToConversationEvent();

        /// <summary>
        /// The conversation cause for a CSTA event's cause: both follow the ECMA-323 cause list, so the
        /// name is matched (case aside); a cause the list lacks, or none, is a normal one.
        /// </summary>
        protected static EventCause GenerateConvCause(string aCause) {
            EventCause cause;
            return !string.IsNullOrEmpty(aCause) && Enum.TryParse(aCause, true, out cause) && Enum.IsDefined(typeof(EventCause), cause) ? cause : EventCause.normal;
        }
    }
}
