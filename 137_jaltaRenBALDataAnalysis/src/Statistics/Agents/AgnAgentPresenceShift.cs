/*
 * A presence variant of the agent shift that reads its interval data and peg counter from the
 * owner's presence slots and reports itself as Presence. The empty FireAgentShiftIntervalChanged
 * override means this class raises no interval-changed notification.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    internal class AgnAgentPresenceShift : AgnAgentShift
    {
        public AgnAgentPresenceShift(DateTime time, AgnAgentShifts agentShifts)
            : base(time, agentShifts)
        { }

        protected override AgentShiftIntervalDataMgr IntervalDataManager { get { return Shifts.PresenceShiftIntervalData; } }
        internal override PegTracker PegCountTracker { get { return Shifts.PresenceShiftPegCountTracker; } }
        public override ShiftReportingType ReportingType
        {
            get { return ShiftReportingType.Presence; }
        }

        protected override void FireAgentShiftIntervalChanged(AgentShiftInterval interval, AgentStates state, bool pegCount, int duration)
        {
        }
    }
}
