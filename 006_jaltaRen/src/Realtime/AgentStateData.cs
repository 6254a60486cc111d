using System;
using System.Collections.Generic;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// One agent's current state: the call it is on, its availability and its monitors. RealtimeMessageSerializer writes and reads
    /// these properties in its own field order.
    /// </summary>
    public class AgentStateData : BaseStateData, IDeviceNowData
    {
        public AgentStateData(Guid pKey)
            : base(pKey, StateDataType.AgentState)
        {
            CurrentCallGlobalCallID = new List<string>();
        }

        public string Extension { get; set; }
        public Guid Path { get; set; }
        public sbyte AvailableState { get; set; }
        public DateTime EventStartedAt { get; set; }
        public sbyte EventState { get; set; }
        public Guid ReasonCodeIfMakeBusyOrDnd { get; set; }
        public bool IsOnSecondaryMedia { get; set; }
        public bool IsExternal { get; set; }
        public string CallerName { get; set; }
        public string CallerNumber { get; set; }
        public string CollectedDigits { get; set; }
        public string DialedDigits { get; set; }
        public string DNIS { get; set; }
        public bool InService { get; set; }
        public bool IsTollFraud { get; set; }
        public DateTime CallEstablishedOn { get; set; }
        public Guid Rate { get; set; }
        public bool ClassificationCodeEntered { get; set; }
        public bool AvailableToRouteTo { get; set; }
        public int WorkTimerCount { get; set; }
        public bool ReasonCodeIsMkb { get; set; }
        public int AgentGroupPresenceCounter { get; set; }
        public Guid AssocExtension { get; set; }
        public Guid MakeBusyCode { get; set; }
        public string SilentMonitorsSupervisors { get; set; }
        public string CoacherDN { get; set; }
        public bool IsSilentMonitored { get; set; }

        /// <summary>The global call ids of the calls the agent is on; they travel joined by '~'.</summary>
        public List<string> CurrentCallGlobalCallID { get; set; }
    }
}
