/*
 * Accumulates one agent's per-shift-day totals: event counts and whole-second durations for
 * do-not-disturb, make-busy, work timer, ringing, ACD, non-ACD and outbound calls and their hold
 * variants, plus shift length and logged-in-not-present time. CreditShift is the main path. When
 * it proceeds, it measures the seconds since LastCreditedTime and credits them to the state held
 * on the owning AgentShifts. It asks that object's peg-count tracker whether a new call or event
 * should also be counted, then moves LastCreditedTime and Logout forward. Per-call ACD and
 * outbound detail goes to a separate extended-calculation object, and an optional employee-level
 * total is reset and incremented alongside. Most changes set Dirty, which also bumps an
 * interlocked counter that readers compare to detect updates.
 */
#region using

using System;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.Realtime;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using System.Collections.Generic;
using jaltaRen.Monitoring.Client;


using System.Threading;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;

#endregion

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    /// <summary>
    ///   Note:   Although the Dirty flag is normally a Data Layer independent flag,
    ///           that actually needs to make a Database trip to be refreshed (and getting
    ///           reset), the _DirtyFlag here is actually a timestamp & is reset & refreshed
    ///           much more frequently because the _DirtyFlag here needs to reflect if the
    ///           particular object instance has seen progress made with it (& gets marked
    ///           Dirty). When such marked objects are picked up & processed by the RefreshProxy
    ///           (this Dirty condition was reevaluated using the Int64 rtDirtyCount property
    ///           & not the Dirty timestamp), the _DirtyFlag Timestamp property is refreshed like
    ///           other objects.
    /// </summary>
    public class AgentShiftDayTotals : IAgentShift
    {
        /// <summary>
        /// Owning shift collection, set once in the constructor; it supplies the agent, the
        /// overriding state and line, and the ShiftPegCountTracker that CreditShift consults for
        /// every counted event.
        /// </summary>
        private readonly AgentShifts m_AgentShifts;
        /// <summary>
        /// Extension the agent had at the end of the previous CreditShift. The short-ACD check
        /// reads it before it is reassigned, so that check sees the extension from the prior
        /// credit.
        /// </summary>
        protected jaltaRen.BAL.DataAnalysis.Devices.Extn m_Extn = null;
        /// <summary>
        /// State, duration and peg decision of the most recent credited interval. The state also
        /// stands in when the shift's overriding state is DoNotDisturbOnCall.
        /// </summary>
        protected AgentStates m_LastCreditedState;
        protected int m_LastCreditedDuration = 0;
        protected bool m_LastCreditedPegCount = false;

        /// <summary>
        /// Logout tracks the latest credit time, with milliseconds removed, so Logout minus Login
        /// spans the credited part of the shift.
        /// </summary>
        protected DateTime m_Login;
        protected DateTime m_Logout;
        /// <summary>
        /// Durations from here on are whole seconds and counts are events. CreditShift is the only
        /// shown code that increments the internal counters; RecoverState and ResetStats overwrite
        /// them.
        /// </summary>
        protected int m_ShiftDuration = 0;
        protected int m_DNDCount = 0;
        protected int m_DNDDuration = 0;
        protected int m_MKBCount = 0;
        protected int m_MKBDuration = 0;
        protected int m_WTCount = 0;
        protected int m_WTDuration = 0;
        protected int m_RingingACDCount = 0;
        protected int m_RingingACDDuration = 0;
        protected int m_ACDCount = 0;
        protected int m_ShortACDCount = 0;
        protected int m_ACDDuration = 0;
        protected int m_HoldACDCount = 0;
        protected int m_HoldACDDuration = 0;
        protected int m_NonACDCount = 0;
        protected int m_NonACDDuration = 0;
        protected int m_HoldNonACDCount = 0;
        protected int m_HoldNonACDDuration = 0;
        protected int m_OutCount = 0;
        protected int m_OutDuration = 0;
        protected int m_HoldOutCount = 0;
        protected int m_HoldOutDuration = 0;
        /// <summary>
        /// DateTime.MinValue means no reseize (requeue) interval is open; otherwise it holds the
        /// time the timer was set.
        /// </summary>
        protected DateTime m_lastSetReseizeTimerTime = DateTime.MinValue;
        protected int m_ReseizeTimerCount = 0;
        protected int m_ReseizeTimerDuration = 0;
        protected int m_ExternalACDCount = 0;
        protected int m_ExternalACDDuration = 0;
        protected int m_ExternalNonACDCount = 0;
        protected int m_ExternalNonACDDuration = 0;
        protected int m_ExternalOutboundCount = 0;
        protected int m_ExternalOutboundDuration = 0;
        /// <summary>
        /// DateTime.MinValue means no logged-in-not-present interval is open; otherwise it holds
        /// the interval's start.
        /// </summary>
        protected DateTime m_LastLoggedInNotPresentTime = DateTime.MinValue;
        protected int m_LoggedInNotPresentDuration = 0;

        protected bool m_IsDirty = false;
        /// <summary>
        /// Receives per-call ACD and outbound durations. ResetStats, CreditShift and
        /// UpdateDurationFromACDRTCallComplete all call into it, so it has to be assigned before
        /// any of them run.
        /// </summary>
        protected ITransConfExtendedCalculations transConfExtendedCalculations;

        #region properties

        /// <summary>
        /// Returns null in this class. CreditShift returns at its first check while this is null,
        /// so only an overriding subclass gets states credited.
        /// </summary>
        public virtual Agent Agent
        {
            get
            {
                return null;
            }
        }


        public Extn Extn
        {
            get { return m_Extn; }

        }

        public AgentShifts Shifts
        {
            get
            {
                return m_AgentShifts;
            }
        }

        /// <summary>
        /// Reads the agent from the owning AgentShifts rather than the virtual Agent property;
        /// CreditShift uses both.
        /// </summary>
        public Agent AssocAgent
        {
            get
            {
                return m_AgentShifts.Agent;
            }
        }

        public DateTime Login
        {
            get
            {
                return m_Login;
            }
            set
            {
                m_Login = value;
            }
        }

        /// <summary>
        /// Login truncated to the minute, for example 08:59:47.300 becomes 08:59:00. The DateTime
        /// constructor used gives the result DateTimeKind.Unspecified whatever Login's kind was.
        /// </summary>
        public DateTime LoginHHMM
        {
            get
            {
                return new DateTime(Login.Year, Login.Month, Login.Day, Login.Hour, Login.Minute, 0);
            }
        }

        public DateTime Logout
        {
            get
            {
                return m_Logout;
            }
        }

        public DateTime LogoutHHMM
        {
            get
            {
                return new DateTime(Logout.Year, Logout.Month, Logout.Day, Logout.Hour, Logout.Minute, 0);
            }
        }

        public int ShiftDuration
        {
            get
            {
                return m_ShiftDuration;
            }
        }

        /// <summary>
        /// Point up to which time has been credited; CreditShift measures each new interval from
        /// here and then advances it.
        /// </summary>
        public DateTime LastCreditedTime
        {
            get;
            internal set;
        }

        public AgentStates LastCreditedState
        {
            get
            {
                return m_LastCreditedState;
            }
        }

        public int LastCreditedDuration
        {
            get
            {
                return m_LastCreditedDuration;
            }
        }

        public bool LastCreditedPegCount
        {
            get
            {
                return m_LastCreditedPegCount;
            }
        }

        public int DNDCount
        {
            get
            {
                return m_DNDCount;
            }
        }

        public int DNDDuration
        {
            get
            {
                return m_DNDDuration;
            }
        }

        public int MKBCount
        {
            get
            {
                return m_MKBCount;
            }
        }

        public int MKBDuration
        {
            get
            {
                return m_MKBDuration;
            }
        }

        public int WTCount
        {
            get
            {
                return m_WTCount;
            }
        }

        public int WTDuration
        {
            get
            {
                return m_WTDuration;
            }
        }

        public int RingingACDCount
        {
            get
            {
                return m_RingingACDCount;
            }
        }

        public int RingingACDDuration
        {
            get
            {
                return m_RingingACDDuration;
            }
        }

        public int ACDCount
        {
            get
            {
                return m_ACDCount;
            }
        }

        public int ShortACDCount
        {
            get
            {
                return m_ShortACDCount;
            }
        }

        public int ACDDuration
        {
            get
            {
                return m_ACDDuration;
            }
        }

        public int HoldACDCount
        {
            get
            {
                return m_HoldACDCount;
            }
        }

        public int HoldACDDuration
        {
            get
            {
                return m_HoldACDDuration;
            }
        }

        public int NonACDCount
        {
            get
            {
                return m_NonACDCount;
            }
        }

        public int NonACDDuration
        {
            get
            {
                return m_NonACDDuration;
            }
        }

        public int HoldNonACDCount
        {
            get
            {
                return m_HoldNonACDCount;
            }
        }

        public int HoldNonACDDuration
        {
            get
            {
                return m_HoldNonACDDuration;
            }
        }

        public int OutCount
        {
            get
            {
                return m_OutCount;
            }
        }

        public int OutDuration
        {
            get
            {
                return m_OutDuration;
            }
        }

        public int HoldOutCount
        {
            get
            {
                return m_HoldOutCount;
            }
        }

        public int HoldOutDuration
        {
            get
            {
                return m_HoldOutDuration;
            }
        }

        public int ExternalACDCount
        {
            get
            {
                return m_ExternalACDCount;
            }
            set
            {
                m_ExternalACDCount = value;
            }
        }

        public int ExternalACDDuration
        {
            get
            {
                return m_ExternalACDDuration;
            }
            set
            {
                m_ExternalACDDuration = value;
            }
        }

        public int ExternalNonACDCount
        {
            get
            {
                return m_ExternalNonACDCount;
            }
            set
            {
                m_ExternalNonACDCount = value;
            }
        }

        public int ExternalNonACDDuration
        {
            get
            {
                return m_ExternalNonACDDuration;
            }
            set
            {
                m_ExternalNonACDDuration = value;
            }
        }

        public int ExternalOutboundCount
        {
            get
            {
                return m_ExternalOutboundCount;
            }
            set
            {
                m_ExternalOutboundCount = value;
            }
        }

        public int ExternalOutboundDuration
        {
            get
            {
                return m_ExternalOutboundDuration;
            }
            set
            {
                m_ExternalOutboundDuration = value;
            }
        }

        /// <summary>
        /// Whole seconds between login and being present in a group, closed off by
        /// SetLoggedInNotPresentTime.
        /// </summary>
        public int LoggedInNotPresentDuration
        {
            get
            {
                return m_LoggedInNotPresentDuration;
            }
            set
            {
                m_LoggedInNotPresentDuration = value;
            }
        }

        public StatisticsEmployeeShiftDayTotals EmployeeShiftDay { get; set; }


        /// <summary>
        /// Sum of the ten state durations, leaving out the external and shift totals. For example,
        /// ACD 300, hold ACD 20, work timer 60 and ringing 15 with all others zero gives 395.
        /// </summary>
        public int Occupancy
        {
            get
            {
                return ACDDuration + NonACDDuration + OutDuration
                    + HoldACDDuration + HoldNonACDDuration + HoldOutDuration
                    + WTDuration + MKBDuration + DNDDuration + RingingACDDuration;
            }

        }

        public double AvgACDDuration
        {
            get
            {
                // Stays 0.0 when no ACD calls were counted, so the division below never sees a
                // zero count.
                double averageAcdDurationInSeconds = 0.0;
                if (ACDCount > 0)
                {
                    int numerator = ACDDuration;

                    Queue queue = Agent.AssocQueue;

                    // We are in a ManagedQueueLogout State
                    if (queue == null && Agent is ConvAgent)
                    {
                        // With no current queue, the queue the agent was last credited for decides
                        // whether work time is included.
                        queue = (Agent as ConvAgent).LastCreditedQueue;
                    }

                    // When the queue includes work time, wrap-up is added to talk time. For
                    // example, ACDDuration 300, WTDuration 60 and ACDCount 4 give 90.0, or 75.0
                    // without work time.
                    if (queue != null && queue.IncludeWorkTimer)
                    {
                        numerator += WTDuration;
                    }

                    averageAcdDurationInSeconds = (double)numerator / ACDCount;
                }
                return averageAcdDurationInSeconds;
            }
        }


        public int RequeueCount
        {
            get;
            set;
        }


        #endregion

        #region IData Members

        /// <summary>
        ///   Note:   Although the Dirty flag is normally a RTM independent flag, that normally
        ///           needs to make a RTM trip to be bookended, the _DirtyFlag here is actually a
        ///           timestamp & is reset & refreshed far more often than even the LastUpdatedOn
        ///           column, mainly since the _DirtyFlag here needs to reflect when the particular
        ///           object instance gets to see some progress made (& thus get marked Dirty).
        ///           When such marked objects are picked up & processed by the RefreshProxy (this
        ///           Dirty condition was reevaluated using the Int64 rtDirtyCount property & not
        ///           the Dirty timestamp), the _DirtyFlag Timestamp property is refreshed like all
        ///           other objects.
        /// </summary>
        public bool Dirty
        {
            get
            {
                return m_IsDirty;
            }
            set
            {
                m_IsDirty = value;

                // Setting false only clears the flag; the counter never goes down, so readers can
                // still see that updates happened.
                if (value == true)
                {
                    // At Int64.MaxValue the counter is set to -1 so the increment below lands on 0
                    // instead of overflowing.
                    if (Int64.MaxValue == rtDirtyCount)
                    {
                        m_rtDirtyCount = -1;
                    }

                    System.Threading.Interlocked.Increment(ref m_rtDirtyCount);
                }

            }
        }

        public bool Valid
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        ///    Note:  unlike the LastUpdatedOn Timestamp, this property is a Counter that gets
        ///           Incremented with Interlocked semantics & is used by the system to see if it
        ///           missed an AgentShift change, for a Lock Free Dirty non-emptiness comparison
        ///           (equality cannot be guarranteed, but the less than part of the comparison if
        ///           there is a chance we missed an update we're not aware of).
        /// </summary>
        protected long m_rtDirtyCount = -1;

        /// <summary>
        /// Starts at -1; the constructor's Dirty = true raises it to 0, and each later Dirty = true
        /// adds one.
        /// </summary>
        public long rtDirtyCount
        {
            get
            {
                return m_rtDirtyCount;
            }
        }

        public DataTypes Type
        {
            get
            {
                return DataTypes.AgentShift;
            }
        }
        #endregion

        /// <summary>
        /// Starts a zero-length shift at the given time: Login, Logout and LastCreditedTime are all
        /// equal, so the first CreditShift measures from here.
        /// </summary>
        public AgentShiftDayTotals(DateTime time, AgentShifts agentshifts)
        {
            m_AgentShifts = agentshifts;
            m_Login = time;
            m_Logout = time;
            LastCreditedTime = time;
            // Reset to -1 just before Dirty is set, so a new record always starts its counter at
            // 0.
            m_rtDirtyCount = -1;
            Dirty = true;

            RequeueCount = 0;

            m_lastSetReseizeTimerTime = DateTime.MinValue;
        }

        /// <summary>
        /// Returns null here, which keeps the DND and make-busy peg counts in CreditShift false
        /// unless a subclass returns a device.
        /// </summary>
        public virtual Device GetDevice()
        {
            return null;
        }

        /// <summary>
        /// Credit Stats for the supplied SMDR record
        /// </summary>
        public void CreditSMDR(ISMDRRecord record)
        {
        }



        /// <summary>
        /// Results can be directly used by the DacTransaction layer & don't for example need Agent level stats
        /// records to be instantiated & marked dirty like the pre existing logic for AgentExtnDayTotals
        /// records. The data generated in this update will move to a separate Shift Data Layer present along
        /// side the Agent Extn Data Layer that will continue to get maintained separately.
        /// </summary>
        public bool Flush()
        {
            return true;
        }


        /// <summary>
        /// Zeroes every call and state total, the shift duration and the not-present tracking, but
        /// keeps Login and Logout. It always returns true.
        /// </summary>
        public virtual bool ResetStats()
        {
            m_DNDCount = 0;
            m_DNDDuration = 0;

            m_MKBCount = 0;
            m_MKBDuration = 0;

            m_WTCount = 0;
            m_WTDuration = 0;

            m_RingingACDCount = 0;
            m_RingingACDDuration = 0;

            m_ACDCount = 0;
            m_ShortACDCount = 0;
            m_ACDDuration = 0;

            m_HoldACDCount = 0;
            m_HoldACDDuration = 0;

            m_NonACDCount = 0;
            m_NonACDDuration = 0;

            m_HoldNonACDCount = 0;
            m_HoldNonACDDuration = 0;

            m_OutCount = 0;
            m_OutDuration = 0;

            m_HoldOutCount = 0;
            m_HoldOutDuration = 0;

            m_ShiftDuration = 0;

            m_ExternalACDCount = 0;
            m_ExternalACDDuration = 0;
            m_ExternalNonACDCount = 0;
            m_ExternalNonACDDuration = 0;
            m_ExternalOutboundCount = 0;
            m_ExternalOutboundDuration = 0;

            m_LastLoggedInNotPresentTime = DateTime.MinValue;
            m_LoggedInNotPresentDuration = 0;

            // Per-call detail is cleared with the totals so the two stay consistent.
            transConfExtendedCalculations.Clear();

            Dirty = true;

            // The employee-level totals are reset in step with these when one is attached.
            if (EmployeeShiftDay != null) EmployeeShiftDay.ResetStats();
            
            return true;
        }

        /// <summary>
        /// Credits the interval since LastCreditedTime to the state stored on Shifts. It runs only
        /// when the agent's newly computed overriding state differs from that stored state, or when
        /// forceCredit is true. It then updates short-call, shift-length and not-present
        /// bookkeeping and advances the credit time.
        /// </summary>
        public virtual void CreditShift(DateTime time, bool forceCredit)
        {
            // CreditShift called even before AgentShift object is constructed
            if (Agent == null || m_AgentShifts.Agent.PresenceData.IsGroupPresenceRefreshFeatureEvent)
            {
                // On this early path no duration is credited and LastCreditedTime is left
                // unchanged, so the next full credit covers the whole gap. Only Logout moves.
                if (Agent != null)
                {
                    // Drops the milliseconds, for example 10:00:05.750 becomes 10:00:05.000, so
                    // stored times are whole seconds.
                    time = time.AddMilliseconds(time.Millisecond * (-1));
                    m_Logout = time;
                    Dirty = true;
                }
                return;
            }

            bool pegCount = false;

            AgentStates overridingState = AssocAgent.GetOverridingState();

            // Nothing changes when the state is unchanged, which lets callers invoke this on every
            // event without double-crediting.
            if ((overridingState == Shifts.OverridingState) && !forceCredit)
            {
                return; // overriding state not changed
            }

            time = time.AddMilliseconds(time.Millisecond * (-1));
            DateTime time_Utc = time.ToUniversalTime();
            // Both times are compared in UTC and truncated to whole seconds. For example, last
            // credit 10:00:00 and time 10:00:05.750 give 5.
            TimeSpan ts = time_Utc - LastCreditedTime.ToUniversalTime();
            int duration = (int)ts.TotalSeconds;
            // A time earlier than the last credit credits 0 seconds instead of subtracting from
            // totals.
            if (0 > duration)
            {
                duration = 0;
            }

            // Do-not-disturb during a call is credited as whatever state was credited last, so the
            // call's time is not lost to DND.
            AgentStates overridingStateWODoNotDisturb = Shifts.OverridingState;
            if (overridingStateWODoNotDisturb == AgentStates.DoNotDisturbOnCall)
            {
                overridingStateWODoNotDisturb = LastCreditedState;
            }

            LineInfo lineInfo;
            switch (overridingStateWODoNotDisturb)
            {
                case AgentStates.LoggingIn:
                    // Closes any open not-present interval at this time; the starting time is not
                    // touched here.
                    SetLoggedInNotPresentTime(time, false);
                    break;

                case AgentStates.ACD:
                    // ACD/IP Call, on Agent Extension (on Acd Talking Event)
                    lineInfo = Shifts.OverridingLine;
                    // A recalled call for the agent's queue is not counted again as a new ACD
                    // call, though its duration is still added below.
                    if (Agent != null && Agent.AssocQueue != null && Shifts.GetAgentRecallReceived(Agent.AssocQueue.ID))
                    {
                        pegCount = false;
                    }
                    else
                    {
                        pegCount = (lineInfo != null) && (m_AgentShifts.ShiftPegCountTracker.GetACDPegCount(lineInfo.LineNumber));
                    }

                    // A counted call opens a new entry in the per-call list. An uncounted interval
                    // is added to the last listed call using the line's accumulated talk plus hold
                    // time.
                    if (pegCount)
                    {
                        transConfExtendedCalculations.AddToACDCalls(lineInfo.StartTimeOfCall, duration);

                        m_ACDCount++;
                        if (EmployeeShiftDay != null) EmployeeShiftDay.ACDCountVoice++;
                    }
                    else if (lineInfo != null)
                    {
                        // Assign Duration to the last call if the talk time was not credited with the call but to a different line.
                        transConfExtendedCalculations.AddToLastACDCallInList(lineInfo.StartTimeOfCall, duration, Convert.ToInt32(lineInfo.AccumulatedTalkTime + lineInfo.AccumulatedHoldTime));
                    }
                    // Talk seconds are added whether or not a call was counted.
                    m_ACDDuration += duration;
                    break;

                case AgentStates.ACDHold:
                    // ACD/IP Call on Hold (on Acd Talking Event)
                    lineInfo = Shifts.OverridingLine;
                    pegCount = (lineInfo != null) && (m_AgentShifts.ShiftPegCountTracker.GetHoldPegCount(lineInfo.LineNumber));

                    // A hold is counted only if it lasted at least one second; its duration is
                    // added regardless.
                    if (pegCount && (duration > 0))
                    {
                        m_HoldACDCount++;
                    }
                    // Assign Duration to the last call if the talk time was not credited with the call but to a different line.
                    if (lineInfo != null) transConfExtendedCalculations.AddToLastACDCallInList(lineInfo.StartTimeOfCall, duration, Convert.ToInt32(lineInfo.AccumulatedTalkTime + lineInfo.AccumulatedHoldTime));
                    m_HoldACDDuration += duration;
                    break;

                case AgentStates.NonACD:
                    // Exclude Silent Monitoring calls based on these two conditions:
                    // 1. Agent mode is in PhantomMode
                    // 2. Current line info is a Silent Monitoring line
                    if (AssocAgent is ConvAgent)
                    {
                        ConvAgent agn = AssocAgent as ConvAgent;
                        AgnLineInfo curLineInfo = agn.GetOverridingLine() as AgnLineInfo;
                        if (curLineInfo != null && agn.MonitoredCalls.Contains(curLineInfo.LineKey))
                        {
                            // Breaking here skips both the count and the duration, so monitored
                            // calls add no non-ACD time at all.
                            break;// Do not count this as NonAcdTalking
                        }
                    }

                    // NonACD/IP Call, on Agent Extension
                    lineInfo = Shifts.OverridingLine;
                    pegCount = (lineInfo != null) && (m_AgentShifts.ShiftPegCountTracker.GetNonACDPegCount(lineInfo.LineNumber));


                    if (pegCount)
                    {
                        // Uses the agent's new state: a call going on hold is counted even when
                        // the talk interval rounded to 0 seconds.
                        if (overridingState == AgentStates.NonACDHold || (duration > 0))
                        {
                            m_NonACDCount++;
                        }
                    }
                    m_NonACDDuration += duration;

                    break;

                case AgentStates.NonACDHold:
                    // NonACD/IP Call on Hold, on Agent Extension
                    lineInfo = Shifts.OverridingLine;
                    pegCount = (lineInfo != null) && (m_AgentShifts.ShiftPegCountTracker.GetHoldPegCount(lineInfo.LineNumber));

                    if (pegCount && (duration > 0))
                    {
                        m_HoldNonACDCount++;
                    }
                    m_HoldNonACDDuration += duration;

                    break;

                case AgentStates.Outbound:
                    // Outbond/IP Call (on MonitoredDeviceAnswered)
                    lineInfo = Shifts.OverridingLine;

                    // Also exclude the Silent Monitoring line
                    if ((lineInfo == null || !lineInfo.IsSilentMonitoringLine) && !Agent.IsSilentMonitoring)
                    {
                        // Silent-monitoring lines and agents are skipped entirely: no count, no
                        // duration and no per-call entry.
                        pegCount = (lineInfo != null) && (m_AgentShifts.ShiftPegCountTracker.GetOutPegCount(lineInfo.LineNumber));

                        if (pegCount)
                        {
                            m_OutCount++;
                        }
                        // Time is credited either when the media server credits unanswered
                        // outbound calls or when the tracker marks this line's duration as
                        // creditable.
                        if (Agent.MediaServer.CreditNonAnsweredOutboundCalls || (lineInfo != null && m_AgentShifts.ShiftPegCountTracker.GetOutPegDuration(lineInfo.LineNumber)))
                        {
                            m_OutDuration += duration;
                        }
                        // The per-call entry is given a start shifted back by the credited
                        // duration.
                        if (lineInfo != null) transConfExtendedCalculations.AddToOutboundCalls((lineInfo.StartTimeOfCall).AddSeconds(-duration), duration);
                    }
                    break;

                case AgentStates.OutboundHold:
                    // Outbound/IP call on Hold
                    lineInfo = Shifts.OverridingLine;

                    pegCount = (lineInfo != null) && (m_AgentShifts.ShiftPegCountTracker.GetHoldPegCount(lineInfo.LineNumber));

                    // Unlike ACD and non-ACD hold, outbound hold is counted even for a 0-second
                    // interval.
                    if (pegCount)
                    {
                        m_HoldOutCount++;
                    }
                    m_HoldOutDuration += duration;
                    if (lineInfo != null) transConfExtendedCalculations.AddToOutboundCalls(lineInfo.StartTimeOfCall, duration);
                    break;

                case AgentStates.DND:
                    // Do Not Disturb
                    if (AssocAgent.IsLoggedIn(LastCreditedTime))
                    {
                        // The device check means no DND event is counted while GetDevice returns
                        // null; duration is still added.
                        pegCount = (GetDevice() != null) &&
                                   (m_AgentShifts.ShiftPegCountTracker.DNDPegCount);

                        if (pegCount)
                        {
                            m_DNDCount++;
                        }
                        m_DNDDuration += duration;
                    }
                    break;

                case AgentStates.Worktimer:
                    // Work Timer
                    if (AssocAgent.IsLoggedIn(LastCreditedTime))
                    {
                        lineInfo = Shifts.OverridingLine;
                        pegCount = (lineInfo != null) && (m_AgentShifts.ShiftPegCountTracker.GetWorktimerPegCount(lineInfo.LineNumber));

                        if (pegCount)
                        {
                            m_WTCount++;
                        }
                        m_WTDuration += duration;
                    }
                    break;

                case AgentStates.MKB:
                    // Make Busy
                    if (AssocAgent.IsLoggedIn(LastCreditedTime))
                    {
                        // Same rule as DND: without a device no make-busy event is counted, but
                        // the duration is still added.
                        pegCount = (GetDevice() != null) &&
                                   (m_AgentShifts.ShiftPegCountTracker.MKBPegCount);

                        if (pegCount)
                        {
                            m_MKBCount++;
                        }
                        m_MKBDuration += duration;
                    }
                    break;

                case AgentStates.Ringing:
                    // Ringing
                    lineInfo = Shifts.OverridingLine;
                    pegCount = (lineInfo != null) && (m_AgentShifts.ShiftPegCountTracker.GetRingingPegCount(lineInfo.LineNumber));

                    if (pegCount)
                    {
                        m_RingingACDCount++;
                    }
                    // Ringing for a recalled call is credited as ACD talk time rather than ringing
                    // time; the ringing count is unaffected.
                    VoiceExtn ext = Agent.AssocExtn as VoiceExtn;
                    if (ext != null && ext.IsRecallReceived)
                    {
                        m_ACDDuration += duration;
                    }
                    else
                    {
                        m_RingingACDDuration += duration;
                    }
                    break;

                // Not-logged-in and unlisted states credit no state total, but shift length and
                // the bookkeeping below still run.
                case AgentStates.NotLoggedIn:
                    break;
                default:
                    break;
            }


            // Short-call detection runs once per credit, after the state totals, whenever the
            // overriding line's ACD call has ended at this time.
            lineInfo = Shifts.OverridingLine;
            if (lineInfo != null)
            {
                if (Shifts.IsACDCallEnded(time))
                {
                    // Skipped only when the previous extension is on an AggregatorOCIS node while
                    // the state is ACD hold.
                    if (m_Extn == null || m_Extn.MediaServer.NodeType != NodeTypes.AggregatorOCIS || Shifts.OverridingState != AgentStates.ACDHold)
                    {
                        // Defaults used when the agent, queue or media server is missing. A
                        // threshold of 0 means no call can be counted as short.
                        int queueShortTalk = 0;
                        bool offboardMedia = true;
                        if (AssocAgent != null && AssocAgent.AssocQueue != null && AssocAgent.MediaServer != null)
                        {
                            queueShortTalk = AssocAgent.AssocQueue.ShortACDTalk;
                            offboardMedia = MediaTypeHelper.IsOffboardMedia(AssocAgent.MediaServer.NodeType);
                        }

                        double accumACDTalkTime = lineInfo.AccumulatedACDTalkTime;
                        // For offboard media the line's accumulated talk time does not yet include
                        // the interval just credited, so it is added here.
                        if (overridingStateWODoNotDisturb == AgentStates.ACD && offboardMedia)
                        {
                            accumACDTalkTime += (double)duration;
                        }


                        // For example, ShortACDTalk 10, accumulated 4 and duration 3 give 7, which
                        // is below 10, so the call is counted as short.
                        if (Shifts.OverridingState != AgentStates.ACDHold && accumACDTalkTime < queueShortTalk)
                        {
                            m_ShortACDCount++;
                        }
                    }
                }
            }


            // Shift length grows only when the agent's previous state was a logged-in one and the
            // agent was logged in at the old LastCreditedTime, which is still unchanged at this
            // point.
            if (AssocAgent.PreviousOveridingState != AgentStates.NotLoggedIn
                && AssocAgent.PreviousOveridingState != AgentStates.None
                && AssocAgent.IsLoggedIn(LastCreditedTime))
            {
                m_ShiftDuration += duration;
            }

            // Moving LastCreditedTime to this time makes the next call measure from here. The
            // stored peg value is false for states that have no peg check.
            m_Logout = time;
            LastCreditedTime = time;
            m_LastCreditedDuration = duration;
            m_LastCreditedPegCount = pegCount;
            m_LastCreditedState = overridingStateWODoNotDisturb;
            m_Extn = AssocAgent.AssocExtn;
            // A logging-in agent with no presence groups starts a not-present interval in UTC,
            // unless one is already open.
            if ((overridingState == AgentStates.LoggingIn) && (0 == m_AgentShifts.Agent.PresenceData.GroupListPresentIn.Count))
            {
                if (DateTime.MinValue == m_LastLoggedInNotPresentTime)
                {
                    m_LastLoggedInNotPresentTime = time.ToUniversalTime();
                }
            }

            Dirty = true;
        }

        /// <summary>
        /// Passes the record to the per-call calculator, which owns the matching logic.
        /// </summary>
        public void UpdateDurationFromACDRTCallComplete(ISMDRRecord smdr, bool tryOutboundFirst)
        {
            transConfExtendedCalculations.UpdateDurationFromACDRTCallComplete(smdr, tryOutboundFirst);
        }

        /// <summary>
        /// With setStartingTime true, opens an interval if none is open. With false, closes an open
        /// interval, adds its whole seconds and marks the record dirty. A second open or close is
        /// ignored.
        /// </summary>
        public void SetLoggedInNotPresentTime(DateTime time, bool setStartingTime)
        {
            if (setStartingTime && DateTime.MinValue == m_LastLoggedInNotPresentTime)
            {
                m_LastLoggedInNotPresentTime = time;
            }
            if (!setStartingTime && DateTime.MinValue != m_LastLoggedInNotPresentTime)
            {
                // For example, a start of 09:00:00 and a time of 09:02:30 add 150 seconds.
                m_LoggedInNotPresentDuration +=
                    (int)(time.ToUniversalTime() - m_LastLoggedInNotPresentTime.ToUniversalTime()).TotalSeconds;
                m_LastLoggedInNotPresentTime = DateTime.MinValue;
                Dirty = true;
            }
        }

        /// <summary>
        /// A true call opens a requeue interval and counts it once; further true calls while one is
        /// open are ignored. A false call closes the interval and adds its seconds.
        /// </summary>
        public void CreditReseizeTimer(DateTime time, bool SetReseizeTimer)
        {
            // Beginning of Acd Requeue
            if (SetReseizeTimer == true && (m_lastSetReseizeTimerTime == DateTime.MinValue))
            {
                m_ReseizeTimerCount++;
                m_lastSetReseizeTimerTime = time;
                Dirty = true;
            }
            // Call recalled back by the same Agent
            if (SetReseizeTimer == false && (m_lastSetReseizeTimerTime > DateTime.MinValue))
            {
                // For example, set at 11:00:00 and cleared at 11:00:42 adds 42 seconds; the time
                // is reset so the next set counts again.
                m_ReseizeTimerDuration += (int)(time.ToUniversalTime() - m_lastSetReseizeTimerTime.ToUniversalTime()).TotalSeconds;
                m_lastSetReseizeTimerTime = DateTime.MinValue;
                Dirty = true;
            }
        }

        /// <summary>
        /// Overwrites totals from persisted shift data, truncating each TimeSpan to whole seconds;
        /// LastCreditedTime is left as it was.
        /// </summary>
        internal void RecoverState(AgentShiftData cData)
        {
            Login = cData.LoginTime;
            m_Logout = cData.LogoutTime;
            m_ShiftDuration = (int)cData.ShiftDuration.TotalSeconds;
            m_DNDDuration = (int)cData.DNDDuration.TotalSeconds;
            m_MKBDuration = (int)cData.MKBDuration.TotalSeconds;
            m_WTDuration = (int)cData.WTDuration.TotalSeconds;
            m_ACDDuration = (int)cData.ACDDuration.TotalSeconds;
            m_HoldACDDuration = (int)cData.HoldACDDuration.TotalSeconds;
            m_NonACDDuration = (int)cData.NonACDDuration.TotalSeconds;
            m_HoldNonACDDuration = (int)cData.HoldNonACDDuration.TotalSeconds;
            m_OutDuration = (int)cData.OutDuration.TotalSeconds;
            m_HoldOutDuration = (int)cData.HoldOutDuration.TotalSeconds;
            m_DNDCount = cData.DNDCount;
            m_MKBCount = cData.MKBCount;
            m_ACDCount = cData.ACDCount;
            m_ShortACDCount = cData.ShortACDCount;
            m_HoldACDCount = cData.HoldACDCount;
            m_NonACDCount = cData.NonACDCount;
            m_HoldNonACDCount = cData.HoldNonACDCount;
            m_OutCount = cData.OutCount;
            m_HoldOutCount = cData.HoldOutCount;

            ExternalACDCount = cData.ExternalACDCount;
            ExternalACDDuration = (int)cData.ExternalACDDuration.TotalSeconds;
            ExternalNonACDCount = cData.ExternalNonACDCount;
            ExternalNonACDDuration = (int)cData.ExternalNonACDDuration.TotalSeconds;
            ExternalOutboundCount = cData.ExternalOutboundCount;
            ExternalOutboundDuration = (int)cData.ExternalOutboundDuration.TotalSeconds;
            LoggedInNotPresentDuration = (int)cData.LoggedInNotPresentDuration.TotalSeconds;
            // Sets the flag directly instead of through Dirty, so rtDirtyCount is not incremented
            // by a recovery.
            m_IsDirty = true;
        }
    }
}
