/*
 * Keeps the running totals for one agent shift: per-state counts and seconds, plus login and
 * logout times. CreditShift is called as states change. It measures the seconds since
 * LastCreditedTime and adds them to the shift totals under the state that the owning AgentShifts
 * reports as overriding. It also spreads those seconds backward over 15-minute interval records
 * and raises one event per interval it touches. Peg flags in the shared tracker decide which calls
 * get counted, and each flag is cleared once used. Flush checks the totals against sanity limits
 * and passes the shift to the voice device stat stream; RecoverState reloads totals from a
 * realtime snapshot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
	public class AgentShift
	{
		#region PerfData Related Membes

		/// <summary>
		/// Set through the Dirty property; Flush writes the shift only while this is true and
		/// clears it only after the stat stream accepts the update.
		/// </summary>
		private bool m_IsDirty;        // safety to avoid unnecessary flushes to data source
		/// <summary>
		/// Counts how many times Dirty has been set to true; it is never reset on flush, starts at
		/// -1 so the constructor's first Dirty = true makes it 0, and wraps back to 0 at
		/// long.MaxValue.
		/// </summary>
		private Int64 m_rtDirtyCount;   // duration since last flush (snapshot)
		#endregion


		#region Enumerations
		/// <summary>
		/// The base class always reports Traditional; the flush warnings print "Presence" for any
		/// other value, EventBased included.
		/// </summary>
		public enum ShiftReportingType
		{
			Traditional,
			Presence,
			/// <summary>
			/// Only EventBased has an explicit value; Traditional and Presence take 0 and 1
			/// implicitly, so EventBased is simply the next value in sequence.
			/// </summary>
			EventBased = 2,
		}

		#endregion

		#region Member Variables
		/// <summary>
		/// This is an approach to creat a unique agent id which is based on the time of the shift
		/// </summary>
		private static int shiftCounter = 0;
		#endregion

		#region Constructor

		/// <summary>
		/// Requires a non-null agentShifts, because Agent and every statistic read go through
		/// Shifts. Login, Logout, LastCreditedTime and LastAcdTime all begin at the given time, so
		/// the first CreditShift measures from the moment of creation.
		/// </summary>
		public AgentShift(DateTime time, AgentShifts agentShifts)
		{
			Shifts = agentShifts;
			Login = time;
			Logout = time;
			
			LastCreditedTime = time;

			LastAcdTime = time;

			// Must come before Dirty = true so that the increment in the setter leaves the counter
			// at 0.
			m_rtDirtyCount = -1;
			Dirty = true;
			RequeueCount = 0;
            // Each construction consumes one value of the static counter, so two shifts created on
            // the same day still get different ids.
            var agentShiftId = GetShiftID(time);
            AgentShiftId = agentShiftId;
            // CreationTime comes from the agent's media ACD clock, not from the time argument.
            CreationTime = Agent.ActiveMedia.ACDTime;
		}

		#endregion

		/// <summary>
		/// This is an approach to generate the unique Agent Id, based on the time, which is then converted
		/// from datetime to ulong
		/// </summary>
		/// <param name="time"></param>
		/// <returns></returns>
		static ulong GetShiftID( DateTime time )
		{
			// In C#, + binds tighter than <<, so this computes ((((Year << 4) + Month) << 5) +
			// Day) << 32. Year, month and day sit above bit 32, and the running shift counter is
			// added into the low bits.
			return ((ulong)((((long)time.Year << 4) + time.Month << 5) + time.Day << 32) + (ulong)shiftCounter++);
		}
		#region Public Properties

		public virtual ShiftReportingType ReportingType => ShiftReportingType.Traditional;

		public AgentShifts Shifts { get; protected set; }

		/// <summary>
		/// This field exists to avoid CAST problems when accessing the
		/// agent from AgentShift where we need AssocAgent refers to an
		/// interface of Agent
		/// </summary>
		public virtual Agent AssocAgent => Shifts.Agent;

		public Agent Agent => Shifts.Agent;

		public virtual Extn Extn => null;

		public virtual Extn AssocExtn => null;

		public DateTime Login { get; protected set; }

		/// <summary>
		/// Drops seconds and sub-seconds, so a login at 10:07:45.300 yields 10:07:00.
		/// </summary>
		public DateTime LoginHHMM => new DateTime(Login.Year, Login.Month, Login.Day, Login.Hour, Login.Minute, 0);

		public DateTime Logout { get; protected set; }

		public DateTime LogoutHHMM => new DateTime(Logout.Year, Logout.Month, Logout.Day, Logout.Hour, Logout.Minute, 0);

		/// <summary>
		/// This property is used to return the TimeSpan of the Agent Shift
		///  that will show the difference between the Login and Logout Time.
		/// </summary>
		public int ShiftDuration
		{
			// The difference is taken in UTC so a local clock change between login and logout does
			// not distort it; the fractional seconds are truncated toward zero.
			get
			{
			    var val = (int)(this.Logout.ToUniversalTime() - this.Login.ToUniversalTime()).TotalSeconds;
                return val;
			}
		}

		public DateTime LastCreditedTime { get; set; }

		public DateTime LastAcdTime { get; set; }

		public AgentStates LastCreditedState { get; set; }

		public Int32 LastCreditedDuration { get; set; }

		public bool LastCreditedPegCount { get; set; }

		public Int32 DNDCount { get; set; }

		public Int32 DNDDuration { get; set; }

		public Int32 MKBCount { get; set; }

		public Int32 MKBDuration { get; set; }

		public Int32 WTCount { get; set; }

		public Int32 WTDuration { get; set; }

		public Int32 RingingACDCount { get; set; }

		/// <summary>
		/// This property shows the agent ringing duratiion.
		/// </summary>
		public Int32 RingingACDDuration { get; set; }

		public Int32 ACDCount { get; set; }

		/// <summary>
		/// This property shows count of ACD call that is short in length.
		/// </summary>
		public Int32 ShortACDCount { get; set; }

		public Int32 ACDDuration { get; set; }

		public Int32 HoldACDCount { get; set; }

		public Int32 HoldACDDuration { get; set; }

		public Int32 NonACDCount { get; set; }

		public Int32 NonACDDuration { get; set; }

		public Int32 HoldNonACDCount { get; set; }

		public Int32 HoldNonACDDuration { get; set; }

		public Int32 OutCount { get; set; }

		public Int32 OutDuration { get; set; }

		public Int32 HoldOutCount { get; set; }

		public Int32 HoldOutDuration { get; set; }

		/// <summary>
		///  The Queue that the Agent Belongs to might have opted to include the WTDuration(Work Timer Duration)
		///  while calculating the averageACDDuration. If yes, the time spent on the both the ACD and WT shall 
		///  be added(in seconds). The cumulative time shall be divided the the total ACD received count to 
		///  determine the averageACDDuration.
		/// </summary>
		public double AvgACDDuration
		{
			// Example: ACDDuration 600, WTDuration 120, ACDCount 4 and a queue with
			// IncludeWorkTimer gives (600 + 120) / 4 = 180; without the work timer it gives 150;
			// with ACDCount 0 it returns 0 rather than dividing.
			get
			{
				var num = ACDDuration;
				var assgnQ = Agent.AssocQueue;

				if (null == assgnQ)
				{
				    // When the agent has no associated queue, a ConvAgent falls back to the queue
				    // it was last credited on; any other agent type gets no queue, so work time is
				    // left out.
				    if (this.Agent is ConvAgent)
				    {
				        assgnQ = (this.Agent as ConvAgent).LastCreditedQueue;
				    }

				}

				if (assgnQ != null)
				{
					if (assgnQ.IncludeWorkTimer == true)
					{
						num += WTDuration;
					}
				}

				return (ACDCount > 0) ? (double)num / ACDCount : default(double);

			}
		}

		/// <summary>
		/// Sums the ten internal-state durations; the external, roaming and logged-in-not-present
		/// durations are not part of it.
		/// </summary>
		public int Occupancy => ACDDuration
			+ NonACDDuration
			+ OutDuration
			+ HoldACDDuration
			+ HoldNonACDDuration
			+ HoldOutDuration
			+ WTDuration
			+ MKBDuration
			+ DNDDuration
			+ RingingACDDuration;

		#region AgentShift External/Roaming Agents Properties

		public Int32 ExternalACDCount { get; set; }

		public Int32 ExternalACDDuration { get; set; }

		public Int32 ExternalNonACDCount { get; set; }

		public Int32 ExternalNonACDDuration { get; set; }

		public Int32 ExternalOutboundCount { get; set; }

		public Int32 ExternalOutboundDuration { get; set; }

		public Int32 LoggedInNotPresentDuration { get; set; }

		#endregion

		public bool Dirty
		{
			get { return m_IsDirty; }
			// Setting false only clears the flag, while setting true also bumps the counter, so
			// repeated credits between flushes keep raising it.
			set
			{
				m_IsDirty = value;
				if (value == true)
				{
					// At long.MaxValue the counter is reset to -1 so the Interlocked increment
					// below wraps it to 0 instead of overflowing.
					if (long.MaxValue == rtDirtyCount)
					{
						m_rtDirtyCount = -1;
					}
					System.Threading.Interlocked.Increment(ref m_rtDirtyCount);
				}
			}
		}

		/// <summary>
		/// Always reports true, and assignments are ignored.
		/// </summary>
		public bool Valid
		{
			get { return true; }
			set { }
		}

		/// <summary>
		/// Duration since last flush (snapshot)
		/// </summary>
		public Int64 rtDirtyCount => m_rtDirtyCount;

		public Int32 RequeueCount { get; set; }

		public DataTypes Type => DataTypes.AgentShift;
        /// <summary>
        /// A unique ulong representing the agent shift id
        /// </summary>
        public ulong AgentShiftId { get; set; }
        /// <summary>
        /// the datetime the record was created in the agent shift table.
        /// </summary>
        public DateTime CreationTime
        {
            get; set;
        }

		#endregion


		/// <summary>
		/// The base shift has no device, so the DND and MKB branches of CreditShift never count
		/// pegs or credit codes unless a derived class overrides this.
		/// </summary>
		public virtual bool IsDeviceValid => false;

	    public virtual MKBCode MKBCode => null;

	    public virtual DNDCode DNDCode => null;

	    /// <summary>
	    /// Refuses a flush, and logs why, in three cases: the shift ends after the flush cutoff, it
	    /// is almost a whole day long while other same-day shifts exist, or one of its totals
	    /// passes a sanity limit.
	    /// </summary>
	    protected bool IsValidToFlush
		{
			get
			{
				// The cutoff is the earlier of the media ACD time and 23:59:59 on the day of the
				// last credit, so a shift whose last credit is on an earlier day is limited by
				// that day's end.
				var endOfDay = new DateTime(LastCreditedTime.Year, LastCreditedTime.Month, LastCreditedTime.Day, 23, 59, 59);
				var flushDate = this.Agent.ActiveMedia.ACDTime <= endOfDay ? this.Agent.ActiveMedia.ACDTime : endOfDay;

				if (Logout > flushDate)
				{
					Logger.Log(Level.Warning, new Token("AgentShifts"), "AgentShift::IsValidToFlush returned false due to Logout > time. Agent {0}, Agent Type {1}, Shift Type {2}, "
						+ "Created: {3}, Login {4} Logout {5}, ACD Time {6}, EOD {7}",
							   this.Agent.ID, this.Agent.MediaServer.NodeType, this.ReportingType == ShiftReportingType.Traditional ? "Traditional" : "Presence",
							   CreationTime, this.Login, this.Logout, this.Agent.ActiveMedia.ACDTime, endOfDay);
					return false;
				}

				var numShifts = NumberOfSameDayShiftsOfSameType;

				// Both conditions must hold: a single long shift on its day still flushes.
				if (ShiftDuration > 86300 && numShifts > 1) // 23:58:20 seconds
				{
					Logger.Log(Level.Warning, new Token("AgentShifts"), "AgentShift::IsValidToFlush returned false due to ShiftDuration > 86300 && NumberOfSameDayShiftsOfSameType > 1. Logout > time. Agent {0}, Agent Type {1}, Shift Type {2}, "
						   + "Created: {3}, Login {4} Logout {5}, ACD Time {6}, EOD {7}, NumberOfSameDayShiftsOfSameType {8}",
						   this.Agent.ID, this.Agent.MediaServer.NodeType, this.ReportingType == ShiftReportingType.Traditional ? "Traditional" : "Presence",
						   CreationTime, this.Login, this.Logout, this.Agent.ActiveMedia.ACDTime, endOfDay, numShifts);
					return false;
				}

                // Filtering extreme cases.
                if (RingingACDDuration > 43200 || ACDDuration > 43200 || NonACDDuration > 43200 || OutDuration > 43200 || HoldACDDuration > 43200 ||
                    HoldNonACDDuration > 43200 || HoldOutDuration > 43200 || WTDuration > 43200 ||
                    (MKBCount==0 && MKBDuration>86000) || (DNDCount==0 && DNDDuration>86000))
                {
                    Logger.Log(Level.Warning, new Token("AgentShifts"), "AgentShift::IsValidToFlush returned false due to invalid duration. Agent " + this.Agent.ID
                        + ", Agent Type " + this.Agent.MediaServer.NodeType + ", Shift Type " + (this.ReportingType == ShiftReportingType.Traditional ? "Traditional" : "Presence")
                        + ", Created: " + CreationTime + ", Login " + this.Login + ", Logout " + Logout + ", RingingDuration " + RingingACDDuration + ", ACDDuration "
                        + ACDDuration + ", NonACDDuration " + NonACDDuration + ", OutDuration " + OutDuration + ", HoldACDDuration " + HoldACDDuration
                        + ", HoldNonACDDuration " + HoldNonACDDuration + ", HoldOutDuration " + HoldOutDuration + ", WTDuration " + WTDuration + ", MKBCount " + MKBCount
                        + ", MKBDuration " + MKBDuration + ", DNDCount " + DNDCount + ", DNDDuration " + DNDDuration + ", ACD Time " + Agent.ActiveMedia.ACDTime + ", EOD " + endOfDay);

                    return false;
				}

				return true;
			}
		}

		/// <summary>
		/// Compares only the day of month of LastCreditedTime, not month or year, and counts this
		/// shift too if it is in Shifts.Shifts, so a lone shift gives 1.
		/// </summary>
		private int NumberOfSameDayShiftsOfSameType
		{
			get
			{
				var numShifts = 0;
				var day = LastCreditedTime.Day;

				foreach (var shift in Shifts.Shifts)
				{
					if (shift.Type == this.Type)
					{
						if (shift.LastCreditedTime.Day == day)
						{
							++numShifts;
						}
					}
				}

				return numShifts;
			}
		}

		/// <summary>
		/// Returns false without changing anything when there is no agent, during a group presence
		/// refresh event, or when the overriding state is unchanged and forceCredit is false.
		/// Otherwise it credits the time since LastCreditedTime to the current overriding state and
		/// returns true.
		/// </summary>
		public virtual bool CreditShift(DateTime time, bool forceCredit)
		{
			// Length in seconds of one interval record, which is 15 minutes.
			const Int32 intervalDuration = 900;

			if (Agent == null)
				return false;

			if (Shifts.Agent.PresenceData.IsGroupPresenceRefreshFeatureEvent)
			{
				return false;
			}

		    if (null == AssocAgent)
		        return false;

            var overridingState = AssocAgent.GetOverridingState();

            if (overridingState == this.Shifts.OverridingState && forceCredit == false)
            {
                return false;
            }

			Int32 duration;
			Int32 offset;
			var pegCount = false;

			// Truncates to whole seconds so the differences and interval offsets below are whole
			// numbers.
			time = time.AddMilliseconds(-time.Millisecond);

            var timeInUtc = time.ToUniversalTime();
            var lastCreditedTimeInUtc = LastCreditedTime.ToUniversalTime();
            var difference = timeInUtc - lastCreditedTimeInUtc;
            duration = (int)difference.TotalSeconds;
          
            var isNegativeDuration = false;

			// A clock earlier than the last credit credits nothing, and the flag stops
			// LastCreditedTime from moving backward at the end.
			if (duration < 0)
			{
				duration = 0;
				isNegativeDuration = true;
			}

			offset = 0;

			// offset is the number of seconds between the start of the current 15-minute interval
			// and time, capped at duration. Example: time 10:37:20 gives an interval start of
			// 10:30:00 and an offset of 440; if duration were only 300, offset would be 300.
			if (duration > 0)
			{
				var curTime = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute - time.Minute % 15, 0);
				offset = (Int32)(time.TimeOfDay.TotalSeconds - curTime.TimeOfDay.TotalSeconds);

				if (offset > duration)
				{
					offset = duration;
				}

			}

			var overrideState = Shifts.OverridingState;

			// InvalidState means AgentShifts has no overriding state, so the state from the
			// previous credit is reused.
			if (Shifts.OverridingState == AgentStates.InvalidState)
				overrideState = LastCreditedState;

			// Each state branch first credits offset seconds to the interval containing time, then
			// walks to earlier intervals. Each earlier interval takes min(900, remaining) seconds,
			// and remaining drops by 900 per step. Example: duration 1500, offset 440 puts 440 on
			// 10:30, 900 on 10:15 and 160 on 10:00. The shift totals receive the whole 1500 at
			// once.
			if (overrideState == AgentStates.LoggedOff)
			{
				// Logged-off time adds only to the intervals' Shift seconds; no shift duration
				// total is increased.
				var interval = IntervalDataManager.GetCreateShiftInterval(time);
				interval.Shift += offset;
				// Caps only the interval containing time at 900 seconds; the earlier intervals are
				// not capped in the loops.
				interval.Shift = System.Math.Min(intervalDuration, interval.Shift);
				FireAgentShiftIntervalChanged(interval, overrideState, false, offset);

				duration -= offset;

				while (duration > 0)
				{
					interval = IntervalDataManager.GetCreatePreviousShiftInterval(interval.IntervalTime);
					Int32 intervalShift = System.Math.Min(intervalDuration, duration);
					interval.Shift += intervalShift;
					FireAgentShiftIntervalChanged(interval, overrideState, false, intervalShift);
					duration -= intervalDuration;
				}
			}
			else if (overrideState == AgentStates.ACD)
			{
				var line = Shifts.OverridingLine;
				// The ACD peg is counted on the interval where the last credit started, while the
				// talk seconds go to the intervals ending at time.
				var interval = IntervalDataManager.GetCreateShiftInterval(LastCreditedTime);

                // A recall received on the agent's queue suppresses the ACD count and clears the
                // line's peg flag, so the recalled call is not counted later either.
                if (Agent.AssocQueue != null && Shifts.GetAgentRecallReceived(Agent.AssocQueue.ID))
                {
                    pegCount = false;
                    if (line != null) PegCountTracker.SetACDPegCount(line.LineNumber, false);
                }
                else
                {
                    pegCount = (line != null && PegCountTracker.GetACDPegCount(line.LineNumber));
                }

				if (pegCount)
				{
					++this.ACDCount;
					++interval.ACDCount;
					// Clearing the per-line flag once counted means one call is counted a single
					// time, however many times it is credited.
					PegCountTracker.SetACDPegCount(line.LineNumber, false);
				}

				var intervalACD = IntervalDataManager.GetCreateShiftInterval(time);
				intervalACD.Shift += offset;
				intervalACD.Shift = System.Math.Min(intervalDuration, intervalACD.Shift);
				this.ACDDuration += duration;
				intervalACD.ACDDuration += offset;
				FireAgentShiftIntervalChanged(intervalACD, overrideState, pegCount, offset);

				duration -= offset;

				while (duration > 0)
				{
					intervalACD = IntervalDataManager.GetCreatePreviousShiftInterval(intervalACD.IntervalTime);
					Int32 intervalShift = System.Math.Min(intervalDuration, duration);
					intervalACD.ACDDuration += intervalShift;
					intervalACD.Shift += intervalShift;
					FireAgentShiftIntervalChanged(intervalACD, overrideState, false, intervalShift);
					duration -= intervalDuration;
				}
			}
			else if (overrideState == AgentStates.ACDHold)
			{
				var intervalHoldAcd = IntervalDataManager.GetCreateShiftInterval(time);

				var line = Shifts.OverridingLine;
				// All three hold states read and clear the same per-line hold flag, so a single
				// hold is counted under only one of them.
				pegCount = (line != null && PegCountTracker.GetHoldPegCount(line.LineNumber));

				if (pegCount)
				{
					++this.HoldACDCount;
					++intervalHoldAcd.HoldACDCount;
					PegCountTracker.SetHoldPegCount(line.LineNumber, false);
				}

				intervalHoldAcd.Shift += offset;
				intervalHoldAcd.Shift = System.Math.Min(intervalDuration, intervalHoldAcd.Shift);
				this.HoldACDDuration += duration;
				intervalHoldAcd.HoldACDDuration += offset;
				FireAgentShiftIntervalChanged(intervalHoldAcd, overrideState, pegCount, offset);

				duration -= offset;

				while (duration > 0)
				{
					intervalHoldAcd = IntervalDataManager.GetCreatePreviousShiftInterval(intervalHoldAcd.IntervalTime);
					var intervalShift = System.Math.Min(intervalDuration, duration);
					intervalHoldAcd.HoldACDDuration += intervalShift;
					intervalHoldAcd.Shift += intervalShift;
					FireAgentShiftIntervalChanged(intervalHoldAcd, overrideState, false, intervalShift);
					duration -= intervalDuration;
				}
			}
			else if (overrideState == AgentStates.NonACD)
			{
				var interval = IntervalDataManager.GetCreateShiftInterval(time);


				var line = Shifts.OverridingLine;
				var isMonitoredCall = false;

				// Time on a line that a ConvAgent is monitoring credits no NonACD count or
				// duration and no interval time at all.
				if ((AssocAgent is ConvAgent))
				{
					var convAgent = AssocAgent as ConvAgent;
					var agnLine = convAgent.GetOverridingLine() as AgnLineInfo;
					if (agnLine != null)
					{
						if (convAgent.MonitoredCalls.Contains(agnLine.LineKey))
							isMonitoredCall = true;
					}
				}

				if (isMonitoredCall == false)
				{
					pegCount = (line != null && PegCountTracker.GetNonACDPegCount(line.LineNumber));

					if (pegCount)
					{
						++this.NonACDCount;
						++interval.NonACDCount;
						PegCountTracker.SetNonACDPegCount(line.LineNumber, false);
					}

					interval.Shift += offset;
					interval.Shift = System.Math.Min(intervalDuration, interval.Shift);
					this.NonACDDuration += duration;
					interval.NonACDDuration += offset;
					FireAgentShiftIntervalChanged(interval, overrideState, pegCount, offset);

					duration -= offset;

					while (duration > 0)
					{
						interval = IntervalDataManager.GetCreatePreviousShiftInterval(interval.IntervalTime);
						Int32 intervalShift = System.Math.Min(intervalDuration, duration);
						interval.NonACDDuration += intervalShift;
						interval.Shift += intervalShift;
						FireAgentShiftIntervalChanged(interval, overrideState, false, intervalShift);
						duration -= intervalDuration;
					}
				}
			}
			else if (overrideState == AgentStates.NonACDHold)
			{
				var intervalHoldNonAcd = IntervalDataManager.GetCreateShiftInterval(time);


				var line = Shifts.OverridingLine;
				pegCount = (line != null && PegCountTracker.GetHoldPegCount(line.LineNumber));

				if (pegCount)
				{
					++this.HoldNonACDCount;
					++intervalHoldNonAcd.HoldNonACDCount;
					PegCountTracker.SetHoldPegCount(line.LineNumber, false);
				}

				intervalHoldNonAcd.Shift += offset;
				intervalHoldNonAcd.Shift = System.Math.Min(intervalDuration, intervalHoldNonAcd.Shift);
				this.HoldNonACDDuration += duration;
				intervalHoldNonAcd.HoldNonACDDuration += offset;
				FireAgentShiftIntervalChanged(intervalHoldNonAcd, overrideState, pegCount, offset);

				duration -= offset;

				while (duration > 0)
				{
					intervalHoldNonAcd = IntervalDataManager.GetCreatePreviousShiftInterval(intervalHoldNonAcd.IntervalTime);
					Int32 intervalShift = System.Math.Min(intervalDuration, duration);
					intervalHoldNonAcd.HoldNonACDDuration += intervalShift;
					intervalHoldNonAcd.Shift += intervalShift;
					FireAgentShiftIntervalChanged(intervalHoldNonAcd, overrideState, false, intervalShift);
					duration -= intervalDuration;
				}
			}
			else if (overrideState == AgentStates.OutboundOnly)
			{
				var interval = IntervalDataManager.GetCreateShiftInterval(time);

				var line = Shifts.OverridingLine;
				pegCount = (line != null && PegCountTracker.GetOutPegCount(line.LineNumber));

				if (pegCount)
				{
					++this.OutCount;
					++interval.OutCount;
					PegCountTracker.SetOutPegCount(line.LineNumber, false);
				}

				interval.Shift += offset;
				interval.Shift = System.Math.Min(intervalDuration, interval.Shift);
				FireAgentShiftIntervalChanged(interval, overrideState, pegCount, offset);

                // On voice media while silent monitoring, outbound time goes only to the
                // intervals' Shift seconds and no outbound duration is credited.
                if (MediaTypeHelper.IsVoiceMedia(Agent.MediaServer.NodeType) && Agent.IsSilentMonitoring)
                {
                    // no outdound time credit
                    duration -= offset;
                    while (duration > 0)
                    {
                        interval = IntervalDataManager.GetCreatePreviousShiftInterval(interval.IntervalTime);

                        var intervalShift = System.Math.Min(intervalDuration, duration);

                        interval.Shift += intervalShift;
                        FireAgentShiftIntervalChanged(interval, overrideState, false, intervalShift);
                        duration -= intervalDuration;
                    }
                }
                else
                {
                    // Outbound seconds are credited only when the media server credits unanswered
                    // outbound calls or the line's out-duration flag is set; otherwise only
                    // interval Shift time grows.
                    if ((Agent.MediaServer.CreditNonAnsweredOutboundCalls) || (line != null && PegCountTracker.GetOutPegDuration(line.LineNumber)))
                    {
                        this.OutDuration += duration;
                        interval.OutDuration += offset;
                    }
                    
                    duration -= offset;

                    while (duration > 0)
                    {
                        interval = IntervalDataManager.GetCreatePreviousShiftInterval(interval.IntervalTime);

                        var intervalShift = System.Math.Min(intervalDuration, duration);

                        if ((Agent.MediaServer.CreditNonAnsweredOutboundCalls) || (line != null && PegCountTracker.GetOutPegDuration(line.LineNumber)))
                        {
                            interval.OutDuration += intervalShift;
                        }

                        interval.Shift += intervalShift;
                        FireAgentShiftIntervalChanged(interval, overrideState, false, intervalShift);
                        duration -= intervalDuration;
                    }
                }
			}
			else if (overrideState == AgentStates.HoldOutboundOnly)
			{
				var intervalHoldOut = IntervalDataManager.GetCreateShiftInterval(time);

				var line = Shifts.OverridingLine;
				pegCount = (line != null && PegCountTracker.GetHoldPegCount(line.LineNumber));

				if (pegCount)
				{
					++this.HoldOutCount;
					++intervalHoldOut.HoldOutCount;
					PegCountTracker.SetHoldPegCount(line.LineNumber, false);
				}

				intervalHoldOut.Shift += offset;
				intervalHoldOut.Shift = System.Math.Min(intervalDuration, intervalHoldOut.Shift);
				this.HoldOutDuration += duration;
				intervalHoldOut.HoldOutDuration += offset;
				FireAgentShiftIntervalChanged(intervalHoldOut, overrideState, pegCount, offset);

				duration -= offset;

				while (duration > 0)
				{
					intervalHoldOut = IntervalDataManager.GetCreatePreviousShiftInterval(intervalHoldOut.IntervalTime);
					Int32 intervalShift = System.Math.Min(intervalDuration, duration);
					intervalHoldOut.HoldOutDuration += intervalShift;
					intervalHoldOut.Shift += intervalShift;
					FireAgentShiftIntervalChanged(intervalHoldOut, overrideState, false, intervalShift);
					duration -= intervalDuration;
				}
			}
			else if (overrideState == AgentStates.DND)
			{
				var intervalDnd = IntervalDataManager.GetCreateShiftInterval(time);
				// DND and MKB pegs come from single tracker flags, not per-line ones, and need
				// IsDeviceValid.
				pegCount = (IsDeviceValid && PegCountTracker.DNDPegCount);

				if (pegCount)
				{
					++this.DNDCount;
					++intervalDnd.DNDCount;
					PegCountTracker.DNDPegCount = false;
				}

				intervalDnd.Shift += offset;
				intervalDnd.Shift = System.Math.Min(intervalDuration, intervalDnd.Shift);
				this.DNDDuration += duration;
				intervalDnd.DNDDuration += offset;
				FireAgentShiftIntervalChanged(intervalDnd, overrideState, pegCount, offset);

				duration -= offset;

				// The DND code gets the same offset as the current interval, and each earlier
				// interval below gets its own share without a peg.
				if (IsDeviceValid && DNDCode != null) intervalDnd.CreditDNDCode(DNDCode,pegCount, offset);

				while (duration > 0)
				{
					intervalDnd = IntervalDataManager.GetCreatePreviousShiftInterval(intervalDnd.IntervalTime);
					Int32 intervalShift = System.Math.Min(intervalDuration, duration);
					intervalDnd.DNDDuration += intervalShift;
					intervalDnd.Shift += intervalShift;
					if (IsDeviceValid && DNDCode != null) intervalDnd.CreditDNDCode(DNDCode,false, intervalShift);
					FireAgentShiftIntervalChanged(intervalDnd, overrideState, false, intervalShift);
					duration -= intervalDuration;
				}
			}
			else if (overrideState == AgentStates.HoldRinging)
			{
				// HoldRinging is credited as work-timer time.
				var intervalWt = IntervalDataManager.GetCreateShiftInterval(time);
				var line = Shifts.OverridingLine;
				pegCount = (line != null && PegCountTracker.GetWorktimerPegCount(line.LineNumber));

				if (pegCount)
				{
					++this.WTCount;
					++intervalWt.WTCount;
					PegCountTracker.SetWorktimerPegCount(line.LineNumber, false);
				}

				intervalWt.Shift += offset;
				intervalWt.Shift = System.Math.Min(intervalDuration, intervalWt.Shift);
				this.WTDuration += duration;
				intervalWt.WTDuration += offset;
				FireAgentShiftIntervalChanged(intervalWt, overrideState, pegCount, offset);

				duration -= offset;

				while (duration > 0)
				{
					intervalWt = IntervalDataManager.GetCreatePreviousShiftInterval(intervalWt.IntervalTime);
					Int32 intervalShift = System.Math.Min(intervalDuration, duration);
					intervalWt.WTDuration += intervalShift;
					intervalWt.Shift += intervalShift;
					FireAgentShiftIntervalChanged(intervalWt, overrideState, false, intervalShift);
					duration -= intervalDuration;
				}
			}
			else if (overrideState == AgentStates.MKB)
			{
				var intervalMkb = IntervalDataManager.GetCreateShiftInterval(time);
				pegCount = (IsDeviceValid && PegCountTracker.MKBPegCount);

				if (pegCount)
				{
					++this.MKBCount;
					++intervalMkb.MKBCount;
					PegCountTracker.MKBPegCount = false;
				}

				intervalMkb.Shift += offset;
				intervalMkb.Shift = System.Math.Min(intervalDuration, intervalMkb.Shift);
				this.MKBDuration += duration;
				intervalMkb.MKBDuration += offset;
				FireAgentShiftIntervalChanged(intervalMkb, overrideState, pegCount, offset);

				duration -= offset;

				if (IsDeviceValid && MKBCode != null) intervalMkb.CreditMakeBusyCode(MKBCode, pegCount, offset);

				while (duration > 0)
				{
					intervalMkb = IntervalDataManager.GetCreatePreviousShiftInterval(intervalMkb.IntervalTime);
					Int32 intervalShift = System.Math.Min(intervalDuration, duration);
					intervalMkb.MKBDuration += intervalShift;
					intervalMkb.Shift += intervalShift;
					if (IsDeviceValid && MKBCode != null) intervalMkb.CreditMakeBusyCode(MKBCode, false, intervalShift);
					FireAgentShiftIntervalChanged(intervalMkb, overrideState, false, intervalShift);
					duration -= intervalDuration;
				}
			}
			else if (overrideState == AgentStates.Ringing)
			{
				var intervalRinging = IntervalDataManager.GetCreateShiftInterval(time);


				var line = Shifts.OverridingLine;
				pegCount = (line != null && PegCountTracker.GetRingingPegCount(line.LineNumber));

				if (pegCount)
				{
					++this.RingingACDCount;
					++intervalRinging.RingingACDCount;
					PegCountTracker.SetRingingPegCount(line.LineNumber, false);
				}

				intervalRinging.Shift += offset;
				intervalRinging.Shift = System.Math.Min(intervalDuration, intervalRinging.Shift);

				// When the voice extension has a recall received, ringing seconds are credited as
				// ACD duration, while the peg still counts as a ringing ACD call.
				var agentExtn = this.Agent.AssocExtn as VoiceExtn;
				if (agentExtn != null && agentExtn.IsRecallReceived == true)
				{
					this.ACDDuration += duration;
					intervalRinging.ACDDuration += offset;
				}
				else
				{
					this.RingingACDDuration += duration;
					intervalRinging.RingingACDDuration += offset;
				}

				FireAgentShiftIntervalChanged(intervalRinging, overrideState, pegCount, offset);

				duration -= offset;

				while (duration > 0)
				{
					intervalRinging = IntervalDataManager.GetCreatePreviousShiftInterval(intervalRinging.IntervalTime);
					Int32 intervalShift = System.Math.Min(intervalDuration, duration);

					if (agentExtn != null && agentExtn.IsRecallReceived == true)
					{
						intervalRinging.ACDDuration += intervalShift;
					}
					else
					{
						intervalRinging.RingingACDDuration += intervalShift;
					}

					intervalRinging.Shift += intervalShift;
					FireAgentShiftIntervalChanged(intervalRinging, overrideState, false, intervalShift);
					duration -= intervalDuration;
				}
			}

			if (pegCount)
			{
				// Only ever set to true here; whatever else uses this flag is responsible for
				// clearing it.
				Shifts.LastStateChangeCausedPegCount = true;
			}
			
			// Short ACD is checked only when the overriding line's call ended at time, and is
			// skipped for an Ace extension whose overriding state is ACDHold.
			if ((Shifts.OverridingLine != null) && (Shifts.IsACDCallEnded(time)))
			{
				Extn associatedExtn = null;
				var voiceAgent = AssocAgent as VoiceAgent;
				if (voiceAgent != null)
					associatedExtn = voiceAgent.AssocExtn;

				if (associatedExtn == null || associatedExtn.MediaServer.NodeType != NodeTypes.Ace || Shifts.OverridingState != AgentStates.ACDHold)
				{
					// With no associated queue the threshold stays 0, so a call counts as short
					// only if its accumulated talk time is negative.
					Int32 shortAcdTalkTime = 0;

					if (AssocAgent != null && AssocAgent.AssocQueue != null)
						shortAcdTalkTime = AssocAgent.AssocQueue.ShortACDTalk;

					var accumulatedACDTalkTime = Shifts.OverridingLine.AccumulatedACDTalkTime;

					bool isOffBoardMedia = MediaTypeHelper.IsOffboardMedia(AssocAgent.MediaServer.NodeType);

					if (overrideState == AgentStates.ACD && isOffBoardMedia)
					{
						// For offboard media the accumulated talk time is extended by the seconds
						// just credited in the current interval before it is compared.
						accumulatedACDTalkTime = accumulatedACDTalkTime + offset;
					}

					if (Shifts.OverridingState != AgentStates.ACDHold && accumulatedACDTalkTime < shortAcdTalkTime)
					{
						this.ShortACDCount++;
						// The short-call count is added to the interval of the call's answer time,
						// not the interval of time.
						IntervalDataManager.GetCreateShiftInterval(Shifts.OverridingLine.AnswerTimeOfCall).ShortACDCount++;
					}

				}
			}


			// Logout moves even when duration was negative, while LastCreditedTime and LastAcdTime
			// stay put so the next credit still measures from the last good time.
			Logout = time;

			if (isNegativeDuration == false)
			{
				LastCreditedTime = time;
				LastAcdTime = time;
			}

			// This is what remains after the interval loops, so it is usually 0 or negative: in
			// the 1500-second example it is 160 - 900 = -740. If no branch subtracted anything, it
			// stays at the full duration.
			LastCreditedDuration = duration;
			LastCreditedPegCount = pegCount;
			LastCreditedState = overrideState;

			Dirty = true;

			return true;
		}

		/// <summary>
		/// Acts only in live realtime mode with the setting on. At the first call in each new
		/// 15-minute interval of the local clock, it force-credits up to that interval's start, so
		/// the earlier intervals are closed even without a state change.
		/// </summary>
		private void FinalizeAgentIntervalShiftStats()
		{
			if (Global.IsRunningInLiveRealtimeMode && DataAnalysis.Statistics.GlobalStats
			.StatisticGlobal.Settings.FinalizeAgentIntervalShiftStats)
			{
				var now = DateTime.Now;
				var nowIntervalTimeForGetRealtimeAgentShiftData = new DateTime(now.Year, now.Month, now.Day, now.Hour,
					 now.Minute - (now.Minute % 15), 0);

				// LastVerifiedIntervalTime is kept on AgentShifts, so each boundary is
				// force-credited once per AgentShifts.
				if (Shifts.LastVerifiedIntervalTime != nowIntervalTimeForGetRealtimeAgentShiftData)
				{
					CreditShift(nowIntervalTimeForGetRealtimeAgentShiftData, forceCredit: true);
					Shifts.LastVerifiedIntervalTime = nowIntervalTimeForGetRealtimeAgentShiftData;
				}
			}
		}

		/// <summary>
		/// Returns false only when the shift fails the validity checks. It returns true when there
		/// is nothing to write and also when the stream rejects the update, in which case Dirty
		/// stays set for a later retry.
		/// </summary>
		public virtual bool Flush()
		{
			if (IsValidToFlush == false)
			{
				return false;
			}

			if (m_IsDirty)
			{
				// A duration with no counted call is reported as one call, so averages on the
				// stored record never divide by zero.
				if (OutDuration > 0 && OutCount == 0) OutCount = 1;
				if (NonACDDuration > 0 && NonACDCount == 0) NonACDCount = 1;

				if (Agent.StatisticManager.VoiceDeviceStatStream.UpdateAgentShiftStats(this))
				{
					Dirty = false;
				}
			}

			return true;
		}

		public virtual bool Flush(bool currentShift)
		{
			// The interval boundary must be credited before Flush so the written totals include
			// time up to the current interval start.
			if (currentShift)
				FinalizeAgentIntervalShiftStats();

			return Flush();
		}

		/// <summary>
		/// Within the Statistics manager there are two construct that tracks 
		/// Events corresponding to AgentStates that would change duration/count
		/// PerfHelper that tracks room tabs changes and maps to states
		/// ShiftPegCountTracker that sets the flags that this agent hits to that perfhelper
		/// Agent.ActiveMedia.PegTracker holds the pegs that the media sends when for events that will count
		/// as time for the agent
		/// </summary>
		internal virtual PegTracker PegCountTracker => Shifts.ShiftPegCountTracker;

	    /// <summary>
	    /// Source of the 15-minute interval records; the GetCreate methods return the record for a
	    /// time or for the interval before one, creating it when needed.
	    /// </summary>
	    protected virtual AgentShiftIntervalDataMgr IntervalDataManager => Shifts.ShiftIntervalData;

	    /// <summary>
	    /// Checks Agent but raises the event on AssocAgent. The event arguments carry Agent, the
	    /// interval, the credited state, whether a peg was counted, and the seconds added in that
	    /// call.
	    /// </summary>
	    protected virtual void FireAgentShiftIntervalChanged(AgentShiftInterval interval,
			AgentStates state, bool pegCount, Int32 duration)
		{
			if (Agent != null)
			{
				AssocAgent.OnAgentShiftCredited(new AgentShiftIntervalChangedEventArgs(Agent, interval, state, pegCount, duration));
			}
		}


		/// <summary>
		/// Overwrites login, logout and most totals from a realtime snapshot. TimeSpan values
		/// become whole seconds, truncated toward zero, and counts are cast to int. Ringing and
		/// work-timer counts, ringing duration, requeue count and the last-credited fields keep
		/// their current values.
		/// </summary>
		internal void RecoverState(jaltaRen.Realtime.AgentShiftData cData)
		{
			this.Login = cData.LoginTime;
			this.Logout = cData.LogoutTime;
			this.DNDDuration = (int)cData.DNDDuration.TotalSeconds;
			this.MKBDuration = (int)cData.MKBDuration.TotalSeconds;
			this.WTDuration = (int)cData.WTDuration.TotalSeconds;

			this.ACDDuration = (int)cData.ACDDuration.TotalSeconds;
			this.HoldACDDuration = (int)cData.HoldACDDuration.TotalSeconds;
			this.NonACDDuration = (int)cData.NonACDDuration.TotalSeconds;
			this.HoldNonACDDuration = (int)cData.HoldNonACDDuration.TotalSeconds;
			this.OutDuration = (int)cData.OutDuration.TotalSeconds;
			this.HoldOutDuration = (int)cData.HoldOutDuration.TotalSeconds;


			this.DNDCount = (int)cData.DNDCount;
			this.MKBCount = (int)cData.MKBCount;
			this.ACDCount = (int)cData.ACDCount;
			this.ShortACDCount = (int)cData.ShortACDCount;
			this.HoldACDCount = (int)cData.HoldACDCount;
			this.NonACDCount = (int)cData.NonACDCount;
			this.HoldNonACDCount = (int)cData.HoldNonACDCount;
			this.OutCount = (int)cData.OutCount;
			this.HoldOutCount = (int)cData.HoldOutCount;

			this.ExternalACDCount = (int)cData.ExternalACDCount;
			this.ExternalACDDuration = (int)cData.ExternalACDDuration.TotalSeconds;
			this.ExternalNonACDCount = (int)cData.ExternalNonACDCount;
			this.ExternalNonACDDuration = (int)cData.ExternalNonACDDuration.TotalSeconds;
			this.ExternalOutboundCount = (int)cData.ExternalOutboundCount;
			this.ExternalOutboundDuration = (int)cData.ExternalOutboundDuration.TotalSeconds;
			this.LoggedInNotPresentDuration = (int)cData.LoggedInNotPresentDuration.TotalSeconds;

		}
	}
}
