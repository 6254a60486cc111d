using System;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// One extension's current state: the call on it and what the phone shows. RealtimeMessageSerializer writes and reads
    /// these properties in its own field order.
    /// </summary>
    public class ExtensionStateData : BaseStateData, IDeviceNowData
    {
        public ExtensionStateData(Guid pKey)
            : base(pKey, StateDataType.ExtensionState)
        {
        }

        public Guid Reporting { get; set; }
        public Guid Path { get; set; }
        public sbyte AvailableState { get; set; }
        public sbyte EventState { get; set; }
        public DateTime EventStartedAt { get; set; }
        public Guid ReasonCodeIfMakeBusyOrDnd { get; set; }
        public string CallerName { get; set; }
        public string CallerNumber { get; set; }
        public string CollectedDigits { get; set; }
        public string DialedDigits { get; set; }
        public bool InService { get; set; }
        public bool IsExternal { get; set; }
        public bool IsTollFraud { get; set; }
        public DateTime CallEstablishedOn { get; set; }
        public Guid Rate { get; set; }
        public string ExecutingCallflowName { get; set; }
        public string ExecutingActivityName { get; set; }
        public string PhoneDisplay { get; set; }
        public string PhoneState { get; set; }
        public string HuntGroupDialable { get; set; }
        public string ANI { get; set; }
        public string DTMF { get; set; }
        public string Redirection { get; set; }
        public string DNIS { get; set; }
        public bool IsOnSecondaryMedia { get; set; }
        public bool IsQueueMember { get; set; }
        public string GlobalCallID { get; set; }
        /// <summary>When set, no alarm rows are kept for the extension.</summary>
        public bool AlertsIgnored { get; set; }
    }
}
