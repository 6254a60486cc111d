/*
 * Accumulates one agent's shift statistics for a single time interval: totals for calls, holds,
 * wrap time, make busy and DND, plus a per-code breakdown of make busy and DND time.
 * AgentShiftIntervalDataMgr builds one interval per time through its CreateIntervalData factory,
 * and each interval takes the manager's current reporting type. Callers set the totals through
 * properties that mark the interval dirty, and add per-code time through CreditMakeBusyCode and
 * CreditDNDCode. Flush sends the dirty totals to the statistic stream, then flushes or discards
 * the per-code entries depending on the reporting type. The voice and conv subclasses differ only
 * in the agent type their constructors accept.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    using System;
    using System.Collections.Generic;
    using Devices;
    using Interfaces;
    using Framework.Common.Logging;
    using DeviceByDevice;
    using System.Linq;

    /// <summary>
    /// One agent's shift totals for one interval. Every public counter setter sets Dirty, so the
    /// next Flush resends the totals. Resetting a value to the same number still marks the interval
    /// dirty.
    /// </summary>
    public class AgentShiftInterval : IntervalData
    {
        /// <summary>
        /// Counts and durations exposed by the properties below. IsValidToFlush compares the
        /// durations against thresholds in seconds.
        /// </summary>
        private int m_Shift;
        private int m_DNDCount;
        private int m_DNDDuration;
        private int m_MKBCount;
        private int m_MKBDuration;
        private int m_WTCount;
        private int m_WTDuration;
        private int m_RingingACDCount;
        private int m_RingingACDDuration;
        private int m_ACDCount;
        private int m_ShortACDCount;
        private int m_ACDDuration;
        private int m_HoldACDCount;
        private int m_HoldACDDuration;
        private int m_NonACDCount;
        private int m_NonACDDuration;
        private int m_HoldNonACDCount;
        private int m_HoldNonACDDuration;
        private int m_OutCount;
        private int m_OutDuration;
        private int m_HoldOutCount;
        private int m_HoldOutDuration;
        private int m_RequeueCount;
        /// <summary>
        /// Per-code make busy breakdowns keyed by MKBCode.MakeKey(). Entries are created on first
        /// credit and are dropped by FlushDeviceByDeviceData.
        /// </summary>
        private Dictionary<string, IDeviceByDeviceIntervalData> m_mkbData;
        /// <summary>
        /// Per-code DND breakdowns keyed by DNDCode.MakeKey(). They follow the same lifecycle as
        /// the make busy dictionary.
        /// </summary>
        private Dictionary<string, IDeviceByDeviceIntervalData> m_dndData;

        public override DataTypes Type
        {
            get
            {
                return DataTypes.AgentShiftInterval;
            }
        }

        public int Shift
        {
            get { return m_Shift; }
            set { m_Shift = value; Dirty = true; }
        }
        public int DNDCount
        {
            get { return m_DNDCount; }
            set { m_DNDCount = value; Dirty = true; }
        }
        public int DNDDuration
        {
            get { return m_DNDDuration; }
            set { m_DNDDuration = value; Dirty = true; }
        }
        public int MKBCount
        {
            get { return m_MKBCount; }
            set { m_MKBCount = value; Dirty = true; }
        }
        public int MKBDuration
        {
            get { return m_MKBDuration; }
            set { m_MKBDuration = value; Dirty = true; }
        }
        public int WTCount
        {
            get { return m_WTCount; }
            set { m_WTCount = value; Dirty = true; }
        }
        public int WTDuration
        {
            get { return m_WTDuration; }
            set { m_WTDuration = value; Dirty = true; }
        }
        public int RingingACDCount
        {
            get { return m_RingingACDCount; }
            set { m_RingingACDCount = value; Dirty = true; }
        }
        public int RingingACDDuration
        {
            get { return m_RingingACDDuration; }
            set { m_RingingACDDuration = value; Dirty = true; }
        }
        public int ACDCount
        {
            get { return m_ACDCount; }
            set { m_ACDCount = value; Dirty = true; }
        }
        public int ShortACDCount
        {
            get { return m_ShortACDCount; }
            set { m_ShortACDCount = value; Dirty = true; }
        }
        public int ACDDuration
        {
            get { return m_ACDDuration; }
            set { m_ACDDuration = value; Dirty = true; }
        }
        public int HoldACDCount
        {
            get { return m_HoldACDCount; }
            set { m_HoldACDCount = value; Dirty = true; }
        }
        public int HoldACDDuration
        {
            get { return m_HoldACDDuration; }
            set { m_HoldACDDuration = value; Dirty = true; }
        }
        public int NonACDCount
        {
            get { return m_NonACDCount; }
            set { m_NonACDCount = value; Dirty = true; }
        }
        public int NonACDDuration
        {
            get { return m_NonACDDuration; }
            set { m_NonACDDuration = value; Dirty = true; }
        }
        public int HoldNonACDCount
        {
            get { return m_HoldNonACDCount; }
            set { m_HoldNonACDCount = value; Dirty = true; }
        }
        public int HoldNonACDDuration
        {
            get { return m_HoldNonACDDuration; }
            set { m_HoldNonACDDuration = value; Dirty = true; }
        }
        public int OutCount
        {
            get { return m_OutCount; }
            set { m_OutCount = value; Dirty = true; }
        }
        public int OutDuration
        {
            get { return m_OutDuration; }
            set { m_OutDuration = value; Dirty = true; }
        }
        public int HoldOutCount
        {
            get { return m_HoldOutCount; }
            set { m_HoldOutCount = value; Dirty = true; }
        }
        public int HoldOutDuration
        {
            get { return m_HoldOutDuration; }
            set { m_HoldOutDuration = value; Dirty = true; }
        }
        public int RequeueCount
        {
            get { return m_RequeueCount; }
            set { m_RequeueCount = value; Dirty = true; }
        }

        public Agent MyAgent { get; set; }
        public AgentShift.ShiftReportingType ReportingType { get; set; }
        /// <summary>
        /// True only for Traditional reporting. In any other mode, each flush clears both per-code
        /// dictionaries, so codes credited meanwhile are never sent.
        /// </summary>
        public bool IncludeDeviceByDeviceInFlush
        {
            get { return ReportingType == AgentShift.ShiftReportingType.Traditional; }
        }

        public AgentShiftInterval(Agent agent, DateTime time, AgentShift.ShiftReportingType reportingType) :
            base(time, agent)
        {
            m_mkbData = new Dictionary<string, IDeviceByDeviceIntervalData>();
            m_dndData = new Dictionary<string, IDeviceByDeviceIntervalData>();
            MyAgent = agent;
            ReportingType = reportingType;
        }

        /// <summary>
        /// Returns false only when the base flush fails, and in that case nothing here is sent.
        /// Otherwise it returns true, even if the totals were not accepted.
        /// </summary>
        public override bool Flush()
        {
            if (!base.Flush()) { return false; }
            // The && chain short-circuits, so IsValidToFlush, and its error log, runs only for
            // dirty intervals. Dirty is cleared only when the stream reports success, so rejected
            // or invalid totals stay dirty and are retried on the next flush.
            if (Dirty && IsValidToFlush && Device.StatisticManager != null && Device.StatisticManager.VoiceDeviceStatStream.UpdateAgentShiftStats(this))
            {
                Dirty = false;
            }

            // Per-code data is flushed whether or not the totals above were sent. The agent's
            // ACDTimeByMediaUsingAssocExtn is the reference time for the 24-hour age check.
            if (Device.StatisticManager != null)
            {
                FlushByMakeBusyandDNDCode(MyAgent.ACDTimeByMediaUsingAssocExtn);
            }

            return true;
        }

        /// <summary>
        /// this function performs a query to check if the totals to 
        /// be flushed are valid and make any sense to be sent to the
        /// server, since we flush every min it can easily lead accumation
        /// of wait times > onhook.
        /// Voice agents with a call duration above 12 hours, or with a make busy
        /// or DND duration above 86000 seconds without a count, are logged as
        /// an error and not flushed.
        /// </summary>
        private bool IsValidToFlush
        {
            get
            {
                // Non-voice agents skip the duration checks entirely and are always valid.
                if (!MediaTypeHelper.IsVoiceMedia(MyAgent.MediaServer.NodeType))
                {
                    return true;
                }

                // 12 * 3600 = 43200 seconds, and every check is strict. An ACDDuration of 43200
                // passes, while 43201 fails. MKBDuration 90000 with MKBCount 1 passes, but with
                // MKBCount 0 it fails.
                if (RingingACDDuration > (12 * 3600) || ACDDuration > (12 * 3600) || NonACDDuration > (12 * 3600)
                    || OutDuration > (12 * 3600) || HoldACDDuration > (12 * 3600) || HoldNonACDDuration > (12 * 3600) || HoldOutDuration > (12 * 3600)
                    || WTDuration > (12 * 3600) || ((MKBCount == 0 && MKBDuration > 86000) || (DNDCount == 0 && DNDDuration > 86000)))
                {
                    Logger.Log(Level.ERROR, new Token("AgentShifts"), "AgentShiftInterval::IsValidToFlush returned false due to invalid duration. Agent " + MyAgent.ID
                        + ", Agent Type " + MyAgent.MediaServer.NodeType.ToString()
                        + ", Shift Type " + (ReportingType == AgentShift.ShiftReportingType.Traditional ? "Traditional" : "Presence")
                        + ", RingingDuration " + RingingACDDuration.ToString()
                        + ", ACDDuration " + ACDDuration.ToString() + ", NonACDDuration " + NonACDDuration.ToString() + ", OutDuration " + OutDuration.ToString()
                        + ", HoldACDDuration " + HoldACDDuration.ToString() + ", HoldNonACDDuration " + HoldNonACDDuration.ToString() + ", HoldOutDuration " + HoldOutDuration.ToString()
                        + ", WTDuration " + WTDuration.ToString() + ", MKBCount " + MKBCount.ToString() + ", MKBDuration " + MKBDuration.ToString()
                        + ", DNDCount " + DNDCount.ToString() + ", DNDDuration " + DNDDuration.ToString() + ", ACD Time " + MyAgent.ActiveMedia.ACDTime.ToString());
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Adds duration to the entry for this make busy code, creating the entry if needed, and
        /// increments its count only when pegCount is set. It returns false only when no entry
        /// could be obtained.
        /// </summary>
        public bool CreditMakeBusyCode(MKBCode mkBCode, bool pegCount, int duration)
        {
            bool res = false;
            // A null result comes from the caught ArgumentNullException, or from a stored entry
            // that is not an IMakeBusyCodeByAgentInterval. In that case nothing is credited.
            IMakeBusyCodeByAgentInterval mkBInt = GetCreateMkBInterval(mkBCode);

            if (mkBInt != null)
            {
                if (pegCount) { mkBInt.MkBCount++; }
                mkBInt.MkBDuration += duration;
                res = true;
            }

            return res;
        }

        /// <summary>
        /// Works like CreditMakeBusyCode but for DND codes, using m_dndData.
        /// </summary>
        public bool CreditDNDCode(DNDCode dndCode, bool pegCount, int duration)
        {
            bool res = false;
            DNDCodeByAgentInterval dndInt = GetCreateDNDInterval(dndCode);

            if (dndInt != null)
            {
                if (pegCount) { dndInt.DNDCount++; }
                dndInt.DNDDuration += duration;
                res = true;
            }

            return res;
        }

        /// <summary>
        /// Get-or-create keyed by MakeKey(). Dictionary throws ArgumentNullException for a null
        /// key, which is logged and turned into a null return.
        /// </summary>
        protected IMakeBusyCodeByAgentInterval GetCreateMkBInterval(MKBCode mkBCode)
        {
            IMakeBusyCodeByAgentInterval mkBInt = null;

            try
            {
                if (!m_mkbData.ContainsKey(mkBCode.MakeKey()))
                {
                    // The new entry takes this shift interval's IntervalTime and Device, so its
                    // age is measured from the shift interval's start.
                    mkBInt = new MakeBusyCodeByAgentInterval(IntervalTime, mkBCode, this.Device);
                    m_mkbData.Add(mkBCode.MakeKey(), (IDeviceByDeviceIntervalData)mkBInt);
                }
                else
                {
                    mkBInt = m_mkbData[mkBCode.MakeKey()] as IMakeBusyCodeByAgentInterval;
                }
            }
            catch (ArgumentNullException e)
            {
                Logger.Log(Level.ERROR, "{0} {1}", e.Message, e.StackTrace);
            }

            return mkBInt;
        }

        /// <summary>
        /// Works like GetCreateMkBInterval for DND codes. The stored value is the concrete
        /// DNDCodeByAgentInterval, so no cast is needed on insertion.
        /// </summary>
        private DNDCodeByAgentInterval GetCreateDNDInterval(DNDCode dndCode)
        {
            DNDCodeByAgentInterval dndInt = null;

            try
            {
                if (!m_dndData.ContainsKey(dndCode.MakeKey()))
                {
                    dndInt = new DNDCodeByAgentInterval(IntervalTime, dndCode, this.Device);
                    m_dndData.Add(dndCode.MakeKey(), dndInt);
                }
                else
                {
                    dndInt = m_dndData[dndCode.MakeKey()] as DNDCodeByAgentInterval;
                }
            }
            catch (ArgumentNullException e)
            {
                Logger.Log(Level.ERROR, "{0} {1}", e.Message, e.StackTrace);
            }

            return dndInt;
        }

        /// <summary>
        /// Make busy entries are processed before DND entries. The two dictionaries are
        /// independent, so the order does not affect the result.
        /// </summary>
        private void FlushByMakeBusyandDNDCode(DateTime time)
        {
            // Flush MKB code by agent data
            FlushDeviceByDeviceData(time, m_mkbData);
            // Flush DND code by agent data
            FlushDeviceByDeviceData(time, m_dndData);
        }

        /// <summary>
        /// Entries are removed only when they are null, or when they are dirty, flush successfully
        /// and are more than 24 hours older than time. Clean entries stay however old they are, and
        /// a failed flush keeps the entry for a retry.
        /// </summary>
        private void FlushDeviceByDeviceData(DateTime time, Dictionary<string, IDeviceByDeviceIntervalData> deviceByDeviceData)
        {
            if (!IncludeDeviceByDeviceInFlush)
            {
                // Presence-style reporting discards the breakdown instead of sending it.
                deviceByDeviceData.Clear();
                return;
            }

            // Removals are collected first and applied after the loop, because removing from a
            // Dictionary while enumerating its Keys throws InvalidOperationException.
            List<string> removeData = new List<string>();

            foreach (string key in deviceByDeviceData.Keys)
            {
                IDeviceByDeviceIntervalData data = deviceByDeviceData[key];
                if (data != null)
                {
                    if (data.Dirty)
                    {
                        if (data.Flush() && IsMoreThan24HoursOld(data, time))
                        {
                            removeData.Add(key);
                        }
                    }
                }
                else
                {
                    removeData.Add(key);
                }
            }

            foreach (string key in removeData)
            {
                deviceByDeviceData.Remove(key);
            }
        }

        /// <summary>
        /// Compares against 24 * 60 * 60 = 86400 seconds, strictly. For an entry at 08:00 and a
        /// reference time of 08:00:01 the next day, 86401 &gt; 86400, so it is old. At exactly 24
        /// hours it is kept.
        /// </summary>
        private static bool IsMoreThan24HoursOld(IDeviceByDeviceIntervalData data, DateTime time)
        {
            return (time - data.IntervalTime).TotalSeconds > 24 * 60 * 60;
        }
    }

    /// <summary>
    /// Shift interval whose constructor accepts only a VoiceAgent. All counting and flushing comes
    /// from AgentShiftInterval.
    /// </summary>
    public class VoiceAgentShiftInterval : AgentShiftInterval
    {
        public VoiceAgentShiftInterval(VoiceAgent agent, DateTime time, AgentShift.ShiftReportingType reportingType)
            : base(agent, time, reportingType)
        {
            base.ReportingType = reportingType;
        }
    }

    /// <summary>
    /// Shift interval whose constructor accepts only a ConvAgent. All behaviour is inherited.
    /// </summary>
    public class ConvAgentShiftInterval : AgentShiftInterval
    {
        public ConvAgentShiftInterval(ConvAgent agent, DateTime time, AgentShift.ShiftReportingType reportingType)
            : base(agent, time, reportingType)
        {
            base.ReportingType = reportingType;
        }
    }

    /// <summary>
    /// Agent shift Interval data.
    /// </summary>
    public class AgentShiftIntervalDataMgr : IntervalDataMgr
    {
        /// <summary>
        /// Backing value for ReportingType. Intervals created later read it through
        /// CreateIntervalData.
        /// </summary>
        private AgentShift.ShiftReportingType reportingType;
        public Agent MyAgent { get; set; }
        public AgentShift.ShiftReportingType ReportingType
        {
            get
            {
                return reportingType;
            }
            // Changing the mode also pushes it to every existing AgentShiftInterval in m_Data.
            // OfType skips nulls and other interval types, so already-created intervals switch
            // their flush behaviour at once.
            set
            {
                reportingType = value;
                foreach (AgentShiftInterval interval in m_Data.Values.OfType<AgentShiftInterval>())
                {
                    interval.ReportingType = value;
                }
            }
        }

        public AgentShiftIntervalDataMgr(Agent agent)
            : base(agent)
        {
            MyAgent = agent;
            // Assigned through the property so the propagation loop runs, making Traditional the
            // starting mode.
            ReportingType = AgentShift.ShiftReportingType.Traditional;
        }

        /// <summary>
        /// Get the Agent Shift data for the time passed, creates 
        /// an interval for the time and returns that.
        /// </summary>
        /// <param name="time">The time stamp.</param>
        /// <returns>An Agent Shift data.</returns>
        public AgentShiftInterval GetCreateShiftInterval(DateTime time)
        {
            // Returns null if the stored interval for this time is not an AgentShiftInterval,
            // because of the as cast.
            return GetCreateInterval(time, false) as AgentShiftInterval;
        }

        /// <summary>
        /// Get the Agent Shift data for the previous 15 minute period in relation to the passed in time.
        /// </summary>
        /// <param name="time">The time stamp.</param>
        /// <returns>An Agent Shift data.</returns>
        public AgentShiftInterval GetCreatePreviousShiftInterval(DateTime time)
        {
            return GetCreatePreviousInterval(time) as AgentShiftInterval;
        }

        /// <summary>
        /// Factory used by the base manager when an interval for a new time is needed. The interval
        /// captures the current ReportingType at creation.
        /// </summary>
        protected override IntervalData CreateIntervalData(DateTime date)
        {
            return new AgentShiftInterval(MyAgent, date, ReportingType);
        }
    }

    public class ConvAgentShiftIntervalDataMgr : AgentShiftIntervalDataMgr
    {
        public ConvAgentShiftIntervalDataMgr(ConvAgent agent)
            : base(agent)
        {
        }

        protected override IntervalData CreateIntervalData(DateTime date)
        {
            // MyAgent is a ConvAgent when it comes from the constructor. If MyAgent is later set
            // to another Agent type, the as cast passes null to the constructor.
            return new ConvAgentShiftInterval(MyAgent as ConvAgent, date, ReportingType);
        }
    }

    public class VoiceAgentShiftIntervalDataMgr : AgentShiftIntervalDataMgr
    {
        public VoiceAgentShiftIntervalDataMgr(VoiceAgent agent)
            : base(agent)
        {
        }

        protected override IntervalData CreateIntervalData(DateTime date)
        {
            // Same pattern as the conv manager, building voice shift intervals for the VoiceAgent
            // held in MyAgent.
            return new VoiceAgentShiftInterval(MyAgent as VoiceAgent, date, ReportingType);
        }
    }
}
