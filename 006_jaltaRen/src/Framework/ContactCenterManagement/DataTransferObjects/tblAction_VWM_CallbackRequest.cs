/*
 * Carries one callback request. Most properties hold stored columns, while the [NotMapped] ones
 * are left out of the data-annotation table mapping and exist only in memory. The static helpers
 * need no instance and work only on CallbackRequestReason and CallbackRequestStatus values.
 * IsInProgress, IsRequeued and IsRejected test a reason against fixed sets, GetStatusFromReason
 * maps a reason to the status group it belongs to, and IsViewable filters by status. The reason
 * sets in the Is helpers and in GetStatusFromReason are separate lists, so a change to one does
 * not carry over to the other.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Common;

namespace jaltaRen.Framework.ContactCenterManagement.DataTransferObjects
{
    /// <summary>
    /// Callback Request object
    /// </summary>
    public class tblAction_VWM_CallbackRequest
    {
        /// <summary>
        /// Guid key of the request; a new instance holds Guid.Empty until one is assigned.
        /// </summary>
        public Guid Pkey { get; set; }
        public string CallerPhoneNumber { get; set; }
        public string Name { get; set; }
        public CallbackRequestStatus Status { get; set; }
        /// <summary>
        /// Agent-side attempt counter; the client side keeps its own pair in AttemptedCallsClient
        /// and LastAttemptedClient.
        /// </summary>
        public int AttemptedCallsAgent { get; set; }
        public DateTime? LastAttemptedAgent { get; set; }
        public CallbackRequestPriority Priority { get; set; }
        /// <summary>
        /// The nullable DateTime properties stay null until set, so readers must handle a missing
        /// value.
        /// </summary>
        public DateTime? RequestExpiry { get; set; }
        public DateTime? TimeReceived { get; set; }
        public string IPAddressWeb { get; set; }
        public DateTime? LastAttemptedClient { get; set; }
        public int AttemptedCallsClient { get; set; }
        public DateTime? ClientAvailableFrom { get; set; }
        public DateTime? ClientAvailableTo { get; set; }
        public string ANI { get; set; }
        public string DNIS { get; set; }
        public Guid? FKComputer { get; set; }
        public int? LanguageType { get; set; }
        public string DestinationNumber { get; set; }
        public int TimeZoneId { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        /// <summary>
        /// Reason is nullable while Status is not, so a request can carry a status with no recorded
        /// reason; ToString prints a null Reason as empty text.
        /// </summary>
        public CallbackRequestReason? Reason { get; set; }
        public Guid? FKAreaCityCode { get; set; }
        public Guid? FKCountryCode { get; set; }
        public string RecordedFileName { get; set; }
        public string AreaCityName { get; set; }
        public string CountryName { get; set; }
        public string Port { get; set; }
        public string GlobalCallId { get; set; }
        public Guid? FKRegionCode { get; set; }
        public string RegionName { get; set; }
        public Guid? OutboundWorkflowId { get; set; }
        /// <summary>
        /// A plain int, unlike the TimeSpan CallbackTimeExpiryDuration below, which is not mapped;
        /// nothing in this class converts between the two.
        /// </summary>
        public int RequestTimeExpirationDuration { get; set; }
        public int Type { get; set; }
        public string LastAgentHandled { get; set; }
        public int MediaType { get; set; }
        public string MediaRecord { get; set; }
        public Guid? FKSite { get; set; }

        /// <summary>
        /// This and the following [NotMapped] properties are excluded from the table mapping, so
        /// they are neither loaded nor saved with the row and must be filled by the code that uses
        /// the object.
        /// </summary>
        [NotMapped]
        public string Message { get; set; }

        [NotMapped]
        public TimeSpan CallbackTimeExpiryDuration { get; set; }

        [NotMapped]
        public int MaxAttempsToContactClient { get; set; }

        [NotMapped]
        public PhoneNumberType PhoneNumberType { get; set; }

        [NotMapped]
        public eCallbackDestinationType DestinationType { get; set; }

        [NotMapped]
        public string DestinationName { get; set; }

        [NotMapped]
        public string DestinationReporting { get; set; }

        [NotMapped]
        public Guid MediaServerRefId { get; set; }

        /// <summary>
        /// Placeholders are numbered by argument position, not by their place in the text:
        /// CallerPhoneNumber is argument 6 but shown second, and Type is argument 1 but shown last.
        /// A new field's value should be appended as argument 8 rather than inserted, or the
        /// existing indices shift.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Pkey: {0}, CallerPhoneNumber: {6}, Status: {2}, Reason: {3}, ClientAvailableFrom: {5}, RequestExpiry: {7} TimeReceived: {4}, Type: {1}", Pkey, Type, Status, Reason, TimeReceived, ClientAvailableFrom, CallerPhoneNumber, RequestExpiry);
        }

        /// <summary>
        /// Only ReachedMaxAttempts is hidden; every other status, including None, Rejected and
        /// Requeued, returns true.
        /// </summary>
        public static bool IsViewable(CallbackRequestStatus status)
        {
            return status != CallbackRequestStatus.ReachedMaxAttempts;
        }

        /// <summary>
        /// Reasons not listed fall through to false. GetStatusFromReason also maps
        /// EAUnableToAssignCallback to InProgress, but this method returns false for it.
        /// </summary>
        public static bool IsInProgress(CallbackRequestReason reason)
        {
            switch (reason)
            {
                case CallbackRequestReason.CallInProgress:
                case CallbackRequestReason.AgentWrapup:

                case CallbackRequestReason.EAAgentIsUnavailable:
                case CallbackRequestReason.EAAgentIncallWhileAssignedACB:
                case CallbackRequestReason.EAClientDisconnectedBeforeConsultCallReceived:
                case CallbackRequestReason.EAClientDisconnectedBeforeSupervisorEavesdrop:
                case CallbackRequestReason.EAInQueueForSupervisor:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The seventeen reasons here are the same ones GetStatusFromReason maps to Requeued,
        /// including CallSuccessful and CallUnsuccessful; any other reason returns false.
        /// </summary>
        public static bool IsRequeued(CallbackRequestReason reason)
        {
            switch (reason)
            {
                case CallbackRequestReason.EANumberUnreachable:
                case CallbackRequestReason.EANumberBusy:
                case CallbackRequestReason.NumberUnreachable:
                case CallbackRequestReason.NumberBusy:
                case CallbackRequestReason.EAClientNoAnswer:
                case CallbackRequestReason.ClientNoAnswer:
                case CallbackRequestReason.EARequeuedForSelectedAgent:
                case CallbackRequestReason.EARequeuedForLastAgentInquired:
                case CallbackRequestReason.EARequeuedForLastAgent:
                case CallbackRequestReason.EARequeuedForSpecificAgent:
                case CallbackRequestReason.EARequeuedForAnyAgent:
                case CallbackRequestReason.CallSuccessful:
                case CallbackRequestReason.CallUnsuccessful:
                case CallbackRequestReason.EAClientAvailable:
                case CallbackRequestReason.EAClientNoLongerAvailable:
                case CallbackRequestReason.ReRingClient:
                case CallbackRequestReason.ReRingClientCompleted:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Only the two too-soon reasons count here; TooLate and EATooLate return false even though
        /// GetStatusFromReason maps them to Rejected.
        /// </summary>
        public static bool IsRejected(CallbackRequestReason reason)
        {
            switch (reason)
            {
                case CallbackRequestReason.TooSoon:
                case CallbackRequestReason.EATooSoon:
                    return true;
            }

            return false;
        }


        /// <summary>
        /// Each listed reason appears in exactly one group, so the order of the cases does not
        /// change the result. For example, ClientNoAnswer returns Requeued and RequestDeleted
        /// returns ReachedMaxAttempts.
        /// </summary>
        public static CallbackRequestStatus GetStatusFromReason(CallbackRequestReason reason)
        {
            switch (reason)
            {
                case CallbackRequestReason.TooSoon:
                case CallbackRequestReason.TooLate:
                case CallbackRequestReason.EATooLate:
                case CallbackRequestReason.EATooSoon:
                    return CallbackRequestStatus.Rejected;

                case CallbackRequestReason.CallInProgress:
                case CallbackRequestReason.AgentWrapup:
                case CallbackRequestReason.EAAgentIsUnavailable:
                case CallbackRequestReason.EAAgentIncallWhileAssignedACB:
                case CallbackRequestReason.EAUnableToAssignCallback:
                case CallbackRequestReason.EAClientDisconnectedBeforeConsultCallReceived:
                case CallbackRequestReason.EAClientDisconnectedBeforeSupervisorEavesdrop:
                case CallbackRequestReason.EAInQueueForSupervisor:
                    return CallbackRequestStatus.InProgress;

                case CallbackRequestReason.EANumberUnreachable:
                case CallbackRequestReason.EANumberBusy:
                case CallbackRequestReason.NumberUnreachable:
                case CallbackRequestReason.NumberBusy:
                case CallbackRequestReason.EAClientNoAnswer:
                case CallbackRequestReason.ClientNoAnswer:
                case CallbackRequestReason.EARequeuedForSelectedAgent:
                case CallbackRequestReason.EARequeuedForLastAgentInquired:
                case CallbackRequestReason.EARequeuedForLastAgent:
                case CallbackRequestReason.EARequeuedForSpecificAgent:
                case CallbackRequestReason.EARequeuedForAnyAgent:
                case CallbackRequestReason.CallSuccessful:
                case CallbackRequestReason.CallUnsuccessful:
                case CallbackRequestReason.EAClientAvailable:
                case CallbackRequestReason.EAClientNoLongerAvailable:
                case CallbackRequestReason.ReRingClient:
                case CallbackRequestReason.ReRingClientCompleted:
                    return CallbackRequestStatus.Requeued;

                // Expired and deleted requests share the ReachedMaxAttempts status with the
                // max-attempt reasons, so IsViewable hides all of them.
                case CallbackRequestReason.MaxAttemptsReached:
                case CallbackRequestReason.EAMaxAttemptsReached:
                case CallbackRequestReason.ClientMaxAttemptsReached:
                case CallbackRequestReason.EAClientMaxAttemptsReached:
                case CallbackRequestReason.AgentMaxAttemptsReached:
                case CallbackRequestReason.EAAgentMaxAttemptsReached:
                case CallbackRequestReason.RequestExpired:
                case CallbackRequestReason.EARequestExpired:
                case CallbackRequestReason.RequestDeleted:
                case CallbackRequestReason.EARequestDeleted:
                    return CallbackRequestStatus.ReachedMaxAttempts;

                // Any enum value not listed above, including None itself, maps to None.
                default:
                    return CallbackRequestStatus.None;
            }
        }
    }
}
