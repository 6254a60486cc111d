using System;

namespace jaltaRen.Framework.ContactCenterManagement.DataTransferObjects
{
    /// <summary>
    /// The presence of one device (employee, agent, queue or extension): its availability,
    /// since when, and the reason it stands in that state.
    /// </summary>
    public class PresenceStateModel
    {
        public string DeviceId { get; set; }
        public string Reporting { get; set; }
        public PresenceAvailability State { get; set; }
        public DateTimeOffset EnteredStateOn { get; set; }
        public string Reason { get; set; }
        public string ReasonReporting { get; set; }
        public jaltaRen.Application.Data.RealTime.Statistics.CurrentState AcdState { get; set; }
        public bool IsMakeBusyReason { get; set; }
    }
}
