using System;
using jaltaRen.Common;

namespace Elderix.DralelioConfig.Models
{
    /// <summary>
    /// A callback request as the API gives it (ModelExtensions.ToModel of tblAction_VWM_CallbackRequest):
    /// the row's dates as DateTimeOffset, its optional references as plain Guids.
    /// </summary>
    public class CallbackRequestModel : Resource
    {
        public Guid Id { get; set; }
        public string CallerPhoneNumber { get; set; }
        public string Name { get; set; }
        public CallbackRequestStatus Status { get; set; }
        public int AttemptedCallsToAgent { get; set; }
        public DateTimeOffset LastAttemptByAgent { get; set; }
        public CallbackRequestPriority Priority { get; set; }
        public DateTimeOffset RequestExpiry { get; set; }
        public DateTimeOffset TimeReceived { get; set; }
        public string IpAddress { get; set; }
        public DateTimeOffset LastAttemptToClient { get; set; }
        public int AttemptedCallsToClient { get; set; }
        public DateTimeOffset ClientAvailableFrom { get; set; }
        public DateTimeOffset ClientAvailableTo { get; set; }
        public string Ani { get; set; }
        public string Dnis { get; set; }
        public Guid? ComputerRefId { get; set; }
        public int LanguageType { get; set; }
        public string DestinationNumber { get; set; }
        public int TimeZoneId { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTimeOffset ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public CallbackRequestReason Reason { get; set; }
        public Guid AreaCityCodeRefId { get; set; }
        public Guid CountryCodeRefId { get; set; }
        public string RecordingFileName { get; set; }
        public string AreaCityName { get; set; }
        public string CountryName { get; set; }
        public string Port { get; set; }
        public string GlobalCallId { get; set; }
        public Guid RegionCodeRefId { get; set; }
        public string RegionName { get; set; }
        public Guid OutboundWorkflowRefId { get; set; }
        public int RequestTimeExpirationDuration { get; set; }
        public int Type { get; set; }
        public string LastAgentHandled { get; set; }
        public Guid SiteRefId { get; set; }
    }
}
