/*
 * Describes a presence-type shift for a voice agent. Its interval data and peg-count tracker come
 * from the presence collections of the owning shifts object, and interval changes raise no
 * notification.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
	/// <summary>
	/// This class stores the presence interval data for a single shift for a specified agent.
	/// </summary>
	[Serializable]
	internal class VoiceAgentPresenceShift : VoiceAgentShift
	{
		/// <summary>
		/// The `as` cast passes null to the base constructor when agentShifts is not a
		/// VoiceAgentShifts.
		/// </summary>
		public VoiceAgentPresenceShift(DateTime time, AgentShifts agentShifts) : base(time, (Object)agentShifts as VoiceAgentShifts)
		{
		}
		#region Properties

		protected override AgentShiftIntervalDataMgr IntervalDataManager
		{
			get
			{
				return Shifts.PresenceShiftIntervalData;
			}
		}

		internal override PegTracker PegCountTracker
		{
			get { return Shifts.PresenceShiftPegCountTracker; }
		}
		#endregion

		#region Abstract Members
		public override ShiftReportingType ReportingType
		{
			get { return ShiftReportingType.Presence; }
		}

		/// <summary>
		/// Presence shifts fire no interval-changed notification; this override returns at once.
		/// </summary>
		protected override void FireAgentShiftIntervalChanged(AgentShiftInterval interval, AgentStates state, bool pegCount, int duration)
		{
			return;
		}
		#endregion

	}
}
