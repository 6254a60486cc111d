/*
 * Accumulates one device's statistics for a single 15-minute slot of a day, identified by the
 * slot's start time and its index within the day. Call costing goes through CostInterval, which
 * creates one CostedData per call type on first use and adds counts, seconds, cost and subscriber
 * markup to it. CreditConversation runs a fixed sequence of virtual credit hooks that subclasses
 * override for their own counters. Any change sets Dirty, which also bumps the rtDirtyCount change
 * counter. Flush, GetDataFromPreviousPeriod, RecoverState and CreateCostedData are further hooks
 * whose base behavior is minimal.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.Realtime;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    public class IntervalData : IData
    {
        /// <summary>
        /// Zero-based slot number within the day, from 0 to 95.
        /// </summary>
        private int m_Interval;
        private DateTime m_IntervalTime;
        private bool m_IsDirty;
        /// <summary>
        /// One CostedData per call type, created on first use by GetCreateCostedData; it is shared
        /// with any ShallowCopy.
        /// </summary>
        private Dictionary<CostingCallType, CostedData> m_CostData;
        /// <summary>
        /// Change counter; the constructor replaces the initializer's -1 with 0, and each Dirty =
        /// true adds one.
        /// </summary>
        protected long m_rtDirtyCount = -1;

        /// <summary>
        /// CostInterval and CreditConversation read members of this without a null check.
        /// </summary>
        public Device Device { get; set; }

        /// <summary>
        /// Fifteen minutes, the same span the constructor applies directly as 15 * 60 seconds and
        /// as 15-minute rounding.
        /// </summary>
        public static readonly TimeSpan INTERVAL_DURATION = new TimeSpan(0, 15, 0);

        /// <summary>
        /// The base class reports Unknown; subclasses may override it.
        /// </summary>
        public virtual DataTypes Type
        {
            get
            {
                return DataTypes.Unknown;
            }
        }

        public bool Dirty
        {
            get
            {
                return m_IsDirty;
            }
            set
            {
                m_IsDirty = value;
                // Only setting the flag true counts as a change; clearing it leaves rtDirtyCount
                // as it is.
                if (value)
                {
                    // At Int64.MaxValue the counter is reset to -1, so the increment below lands
                    // on 0 instead of wrapping to Int64.MinValue.
                    if (Int64.MaxValue == rtDirtyCount)
                        m_rtDirtyCount = -1;
                    System.Threading.Interlocked.Increment(ref m_rtDirtyCount);
                }
            }
        }

        public long rtDirtyCount
        {
            get
            {
                return m_rtDirtyCount;
            }
        }

        public DateTime IntervalTime
        {
            get
            {
                return m_IntervalTime;
            }
        }

        public int Interval
        {
            get
            {
                return m_Interval;
            }
        }

        /// <summary>
        /// Shifts DayOfWeek to the range 1 to 7, with Sunday as 1 and Saturday as 7.
        /// </summary>
        public int DayOfWeek
        {
            get { return ((int)m_IntervalTime.DayOfWeek) + 1; }
        }

        public Dictionary<CostingCallType, CostedData> CostedData
        {
            get
            {
                return m_CostData;
            }
        }

        public IntervalData(DateTime time, Device device)
        {
            Device = device;
            // Divides the seconds since midnight by 900; for 10:37:20 that is 38240 / 900 = 42.
            m_Interval = (int)time.TimeOfDay.TotalSeconds / (15 * 60);
            // Rounds down to the quarter hour and drops seconds and milliseconds, so 10:37:20
            // becomes 10:30:00. The result has Kind Unspecified whatever the input's Kind.
            m_IntervalTime = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute - time.Minute % (15), 0);
            m_CostData = new Dictionary<CostingCallType, CostedData>();
            m_rtDirtyCount = 0;
        }

        /// <summary>
        /// MemberwiseClone copies fields only, so the copy shares the CostedData dictionary, its
        /// entries and the Device with the original; costing either object changes the same totals.
        /// </summary>
        public IntervalData ShallowCopy()
        {
            return MemberwiseClone() as IntervalData;
        }

        /// <summary>
        /// Returns the entry for the call type, creating it through the overridable
        /// CreateCostedData the first time that type is requested.
        /// </summary>
        public CostedData GetCreateCostedData(CostingCallType costedType)
        {
            if (!m_CostData.ContainsKey(costedType))
            {
                var costedData = CreateCostedData(costedType);
                if (costedData != null)
                    m_CostData.Add(costedType, costedData);
            }

            return m_CostData[costedType];
        }

        /// <summary>
        /// Adds one costed record to this interval's totals for its call type. pegCount adds one to
        /// the call count, and duration goes to talk seconds once the record passes the filters.
        /// Billed seconds, cost and markup are added only when the crediting test below passes.
        /// </summary>
        public void CostInterval(CostedRecord record, bool pegCount, int duration)
        {
            if (record == null)
                return;

            CostingCallType costedType = record.CostedCallType;
            // Internal calls are costed only when the calling extension is known and flagged as
            // costed; other calls skip this check.
            if (record.Record.IsInternalCall)
            {
                if (record.Record.CallingExtn == null || !record.Record.CallingExtn.IsCosted)
                    return;
            }

            CostedData costData = GetCreateCostedData(costedType);
            if (costData == null)
                return;
            // With pegCount true the record is counted even if its account code is invalid.
            if (!pegCount && !record.Record.Parser.IsAccCodeValid)
                return; // #6258  Zero Talk seconds and call count for invalid AC (Based on code) at least

            if (pegCount)
            {
                costData.Count += 1;
                Dirty = true;
            }
            // This adds talk seconds without marking the interval Dirty; the CostedData setter
            // marks only that entry.
            costData.DurationSecs += duration;

            bool toBeCountedLater = false;
            int costDurationSecs = 0;

            // The test below groups as (internal && CreditAnswerOutbound) || external || (internal
            // && AutoAttendant). External calls therefore always bill, and internal calls bill
            // when CreditAnswerOutbound returns true or the device is an AutoAttendant.
            // CreditAnswerOutbound runs for every internal call, AutoAttendant ones included, and
            // its two ref outputs are not read here.
            var ivr = Device.MediaServer;
            // #4076: IF and ONLY IF we find Inbound call credit which is happening later (update, initiation or transfer)
            // Skip CREDITING (lowercase 'ed') in this loop
            if (record.Record.IsInternalCall &&
                record.Record.CreditAnswerOutbound(Device, ivr, ref toBeCountedLater, ref costDurationSecs)
                || !record.Record.IsInternalCall || record.Record.IsInternalCall && Device.Type == jaltaRen.BAL.DeviceTypes.AutoAttendant)
            {
                costData.BilledSecs += record.BilledSeconds;
                costData.Cost += record.Cost;

                double markupCost = 0;
                // Markup comes from the first role in this chain that is this exact Device object,
                // compared by reference. Called-side roles add CalledSubscriberCost and
                // calling-side roles add CallingSubscriberCost, so at most one cost is added. For
                // example, a device that is both CalledExtn and CallingEmployee gets
                // CalledSubscriberCost.
                if (ReferenceEquals(record.Record.CalledEmployee, Device))
                {
                    markupCost += record.CalledSubscriberCost;
                }
                else if (ReferenceEquals(record.Record.CalledAgent, Device))
                {
                    markupCost += record.CalledSubscriberCost;
                }
                else if (ReferenceEquals(record.Record.CalledExtn, Device))
                {
                    markupCost += record.CalledSubscriberCost;
                }
                else if (ReferenceEquals(record.Record.CallingEmployee, Device))
                {
                    markupCost += record.CallingSubscriberCost;
                }
                else if (ReferenceEquals(record.Record.CalledSubscriber, Device))
                {
                    markupCost += record.CalledSubscriberCost;
                }
                else if (ReferenceEquals(record.Record.CallingSubscriber, Device))
                {
                    markupCost += record.CallingSubscriberCost;
                }
                else if (ReferenceEquals(record.Record.CallingAgent, Device))
                {
                    markupCost += record.CallingSubscriberCost;
                }
                else if (ReferenceEquals(record.Record.CallingExtn, Device))
                {
                    markupCost += record.CallingSubscriberCost;
                }
                else if (ReferenceEquals(record.Record.AccountCode, Device) && record.Record.IsOutboundCall)
                {
                    markupCost += record.CallingSubscriberCost;
                }
				// Zero or negative markup leaves both markup totals untouched; a positive markup
				// also adds the call's full duration to MarkedUpSeconds.
				if (markupCost > 0)
                {
                    costData.MarkedUpCost += markupCost;
                    costData.MarkedUpSeconds += duration;
                }

                Dirty = true;
            }
        }

        /// <summary>
        /// Credits only for event-based devices, or for voice extensions where either the call
        /// overflowed from a ring group, or the call has ring groups, no configured agent is logged
        /// in and the call was not transferred out to a ring group. In that case all twelve hooks
        /// run in this order, each one even if an earlier one credited, and the result is true if
        /// any of them returned true.
        /// </summary>
        public virtual bool CreditConversation(ConvMetadata call)
        {
            bool credited = false;
            bool isACDCalled = false;

            if (Device.IsCredittingEventBased || (Device is Statistics.Extension.VoiceExtn && (!((Statistics.Extension.VoiceExtn)Device).HasConfiguredAgentLoggedIn && call.HasRingGroups && !call.IsTransferOutToRingGroup(Device) || call.IsOverflowedFromRingGroup(Device))))
            {
                if (CreditACD(call) == true)
                {
                    if (Logger.ShouldLog(Level.VERBOSE))
                        Logger.Log(Level.VERBOSE, "ACD credited.");
                    credited = true;
                    // Only a ring-group call that ACD credited suppresses the abandoned credit
                    // further down.
                    if (call.HasRingGroups)
                        isACDCalled = true;
                }

                if (CreditNonACD(call) == true)
                {
                    if (Logger.ShouldLog(Level.VERBOSE))
                        Logger.Log(Level.VERBOSE, "NON ACD credited.");
                    credited = true;
                }

                if (CreditAnswerOutbound(call) == true)
                {
                    if (Logger.ShouldLog(Level.VERBOSE))
                        Logger.Log(Level.VERBOSE, "Outbound credited.");
                    credited = true;
                }

                if (CreditAccountCodes(call) == true)
                {
                    if (Logger.ShouldLog(Level.VERBOSE))
                        Logger.Log(Level.VERBOSE, "Account Codes credited.");
                    credited = true;
                }


                if(!isACDCalled && CreditAbandoned(call) == true)
                {
                    if(Logger.ShouldLog(Level.VERBOSE))
                        Logger.Log(Level.VERBOSE, "Abandoned credited.");
                    credited = true;
                }

                if (CreditInterflowed(call) == true)
                {
                    if (Logger.ShouldLog(Level.VERBOSE))
                        Logger.Log(Level.VERBOSE, "Interflow credited.");
                    credited = true;
                }

                if (CreditDialOutOfQueue(call) == true)
                {
                    if (Logger.ShouldLog(Level.VERBOSE))
                        Logger.Log(Level.VERBOSE, "DialOutOfQueue credited.");
                    credited = true;
                }

                if (CreditRequeued(call) == true)
                {
                    if (Logger.ShouldLog(Level.VERBOSE))
                        Logger.Log(Level.VERBOSE, "Requeue credited.");
                    credited = true;
                }

                if (CreditUnavailable(call) == true)
                {
                    if (Logger.ShouldLog(Level.VERBOSE))
                        Logger.Log(Level.VERBOSE, "Unavailable credited.");
                    credited = true;
                }

                if (CreditTransferredIn(call) == true)
                {
                    if (Logger.ShouldLog(Level.VERBOSE))
                        Logger.Log(Level.VERBOSE, "transferred in credited");
                    credited = true;
                }

                if (CreditTransferredOut(call) == true)
                {
                    if (Logger.ShouldLog(Level.VERBOSE))
                        Logger.Log(Level.VERBOSE, "transferred out credited");
                    credited = true;
                }

                if (CreditConferenced(call) == true)
                {
                    if (Logger.ShouldLog(Level.VERBOSE))
                        Logger.Log(Level.VERBOSE, "conferenced credited.");
                    credited = true;
                }

                // Dirty is set once for the whole pass rather than once per hook.
                if (credited)
                    Dirty = true;
            }
            return credited;
        }

        /// <summary>
        /// Every Credit* hook in this class returns false, so the base CreditConversation credits
        /// nothing and returns false; subclasses override the hooks they count.
        /// </summary>
        protected virtual bool CreditACD(ConvMetadata call)
        {
            return false;
        }

        protected virtual bool CreditNonACD(ConvMetadata call)
        {
            return false;
        }

        protected virtual bool CreditAccountCodes(ConvMetadata call)
        {
            return false;
        }

        protected virtual bool CreditAnswerOutbound(ConvMetadata call)
        {
            return false;
        }

        protected virtual bool CreditAbandoned(ConvMetadata call)
        {
            return false;
        }

        protected virtual bool CreditRequeued(ConvMetadata call)
        {
            return false;
        }

        protected virtual bool CreditInterflowed(ConvMetadata call)
        {
            return false;
        }

        protected virtual bool CreditDialOutOfQueue(ConvMetadata call)
        {
            return false;
        }

        protected virtual bool CreditUnavailable(ConvMetadata call)
        {
            return false;
        }

        protected virtual bool CreditTransferredIn(ConvMetadata call)
        {
            return false;
        }

        protected virtual bool CreditTransferredOut(ConvMetadata call)
        {
            return false;
        }

        protected virtual bool CreditConferenced(ConvMetadata call)
        {
            return false;
        }

        [Obsolete("Phase out this function...")]
        public virtual bool CreditInterval(IRecord record)
        {
            return false;
        }

        /// <summary>
        /// The base version ignores the call and returns false.
        /// </summary>
        public virtual bool CreditInterval(Call call)
        {
            return false;
        }

        /// <summary>
        /// Returns false only when the device and its StatisticManager exist but
        /// VoiceDeviceStatStream is null; with no Device or no manager it returns true. The base
        /// class writes nothing itself.
        /// </summary>
        public virtual bool Flush()
        {
            if(Device != null && Device.StatisticManager != null && Device.StatisticManager.VoiceDeviceStatStream == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The base class does nothing with the previous interval.
        /// </summary>
        public virtual void GetDataFromPreviousPeriod(IntervalData previousPeriod, bool startOfPeriod, bool addingMonitors)
        {
            return;
        }

        /// <summary>
        /// The base class ignores the recovered state.
        /// </summary>
        public virtual void RecoverState(BaseStateData data)
        {
            return;
        }

        /// <summary>
        /// Factory used by GetCreateCostedData; a subclass can return its own CostedData type here.
        /// </summary>
        protected virtual CostedData CreateCostedData(CostingCallType costedType)
        {
            return new CostedData(costedType);
        }
    }
}
