using System;
using System.Collections.Generic;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// One employee's current state, with the agent groups the employee is present in. RealtimeMessageSerializer writes and reads
    /// these properties in its own field order.
    /// </summary>
    public class EmployeeStateData : BaseStateData
    {
        public EmployeeStateData(Guid pKey)
            : base(pKey, StateDataType.EmployeeState)
        {
            GroupsPresentIn = new List<Guid>();
        }

        public string Extension { get; set; }
        public Guid Path { get; set; }
        public Guid AgentID { get; set; }
        public sbyte AvailableState { get; set; }
        public sbyte EventState { get; set; }
        public DateTime EventStartedAt { get; set; }
        public Guid ReasonCodeIfMakeBusyOrDnd { get; set; }
        public bool IsOnSecondaryMedia { get; set; }
        public string CallerName { get; set; }
        public string CallerNumber { get; set; }
        public string CollectedDigits { get; set; }
        public string DialedDigits { get; set; }
        public string DNIS { get; set; }
        public bool IsTollFraud { get; set; }
        public DateTime CallEstablishedOn { get; set; }
        public Guid Rate { get; set; }
        public bool ReasonCodeIsMkb { get; set; }
        public int OverridingAgentNodeFamily { get; set; }

        /// <summary>The agent groups the employee is present in; they travel joined by '|'.</summary>
        public List<Guid> GroupsPresentIn { get; set; }
    }
}
