/*
 * Accumulates one queue's call statistics for an interval and mirrors them into two rolling
 * windows, one of 15 minutes and one of 60 minutes. The counters cover answered calls (internal
 * and external ACD), abandoned, short abandoned, interflowed, requeued, dial-out-of-queue and
 * unavailable calls, with their durations and service-level hits. Conversation metadata reaches
 * the overridden CreditACD, CreditAbandoned and related creditors. SMDR records go through
 * CreditInterval, which carries queued seconds in m_LastTimeTo from requeue and unavailable
 * records to the next answer, abandon or interflow. Percentages and averages are derived on read;
 * ResetStats zeroes the counters and RecoverState reloads them from a realtime snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Interfaces.Oranda;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Realtime;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
   
   
    public class QueueTotalsData : IntervalData
    {
        #region Fields
        /// <summary>
        /// Abandons whose queued time reached the queue's ShortAbdn threshold; shorter ones go to
        /// m_iShortAbandonCount and are not part of Offered.
        /// </summary>
        int m_iAbd;
        int m_iIflow;
        int m_iReQ;
        /// <summary>
        /// Share of answered calls per agent group 1 to 4, stored rather than computed on read;
        /// UpdateAnsByPerc keeps them summing to 100 where it can, and RecoverState writes them
        /// straight from a snapshot.
        /// </summary>
        int m_iAns1Perc;
        int m_iAns2Perc;
        int m_iAns3Perc;
        int m_iAns4Perc;
        /// <summary>
        /// Summed seconds queued by counted abandons; the divisor for AverageAbandon.
        /// </summary>
        int m_iTotalTTAbd;
        /// <summary>
        /// Summed time-to-answer seconds; the divisor for AverageSpeedOfAnswer. Only non-negative
        /// or positive service times are added, depending on the credit path.
        /// </summary>
        int m_iTotalTTAns;
        /// <summary>
        /// Calls dequeued before the queue's ServiceLevel threshold, whether answered, abandoned or
        /// interflowed, so ServicePercent is measured against Offered.
        /// </summary>
        int m_iServiceCount;
        int m_iAns1Count;
        int m_iAns2Count;
        int m_iAns3Count;
        int m_iAns4Count;
        /// <summary>
        /// Running total of unavailable hits; m_iCurrentUnavailable is the streak since the last
        /// handled call and is set back to 0 by the answer, abandon, interflow, requeue and
        /// dial-out credits.
        /// </summary>
        int m_iTotalUnavailable;
        int m_iCurrentUnavailable;
        int m_iShortAbandonCount;
        int m_iShortTalkCount;
        int m_iInternalACDCount;
        int m_iInternalACDDuration;
        int m_iExternalACDCount;
        int m_iExternalACDDuration;
        /// <summary>
        /// Seconds of agent state credited through CreditAgentShift: Wait time, make-busy time and
        /// occupancy-state time.
        /// </summary>
        int m_totalWorktimer;
        int m_totalMkb;
        protected int m_totalOccupancy;
        /// <summary>
        /// The queue being credited. The constructor sets it by casting the device, which gives
        /// null for a non-queue device. CreditConversation(call, queue) and CreditInterval(queue,
        /// record) replace it.
        /// </summary>
        protected Queue mQueue;
        /// <summary>
        /// Seconds carried from requeue and unavailable SMDR records. When
        /// EnableServiceLevelAffectedByTotalTimeInQueue is set, they are added to the next answer,
        /// abandon or interflow time. The carry is cleared after answer and interflow records, and
        /// after checked abandon records.
        /// </summary>
        protected int m_LastTimeTo;

        #endregion
        #region Properties

        public override DataTypes Type
        {
            get
            {
                return DataTypes.QueueTotal;
            }
        }

        /// <summary>
        /// Data structure for last 15 mins
        /// </summary>
        public QueueLastXMinuteData Last15Mins { get; protected set; }

        /// <summary>
        /// Data structure for last 60 mins
        /// </summary>
        public QueueLastXMinuteData Last60Mins { get; protected set; }

        /// <summary>
        /// Offered includes this count, so AbandonPercent, AnswerPercent and ServicePercent shift
        /// with it; all three are recomputed on every read.
        /// </summary>
        public int AbandonedCount
        {
            get { return m_iAbd; }
            set
            {
                m_iAbd = value;
                UpdateServicePerc();
                UpdateAnsPerc();

                Dirty = true;
            }
        }

        public int ShortAbandonedCount
        {
            get { return m_iShortAbandonCount; }
            set
            {
                m_iShortAbandonCount = value;
                Dirty = true;
            }
        }

        /// <summary>
        /// Rounded and capped at 100. For example, 3 abandons out of 7 offered gives 42.86, which
        /// becomes 43; no offered calls gives 0.
        /// </summary>
        public int AbandonPercent
        {
            get
            {
                return GetSafePercent(AbandonedCount, Offered);
            }
        }

        /// <summary>
        /// For example, 95 seconds over 4 abandons gives 23.75 + 0.5, truncated to 24. Zero
        /// abandons gives 0.
        /// </summary>
        public int AverageAbandon
        {
            get
            {
                return GetSafeAverage(TotalTTAbd, AbandonedCount);
            }
        }

        public int TotalTTAbd
        {
            get { return m_iTotalTTAbd; }
            set
            {
                m_iTotalTTAbd = value;
                UpdateAvgTTAbn();
                Dirty = true;
            }
        }

        /// <summary>
        /// 15 min
        /// </summary>
        public int Abandoned_15Min
        {
            get { return Last15Mins.Abandoned; }
        }

        public int Abandoned_60Min
        {
            get { return Last60Mins.Abandoned; }
        }

        /// <summary>
        /// 15 mins
        /// </summary>
        public int AbandonedPerc_15Min
        {
            get { return Last15Mins.AbandonedPerc; }
        }

        public int AbandonedPerc_60Min
        {
            get { return Last60Mins.AbandonedPerc; }
        }

        public int AvgAbn_15Min
        {
            get { return Last15Mins.AvgAbn; }
        }

        public int AvgAbn_60Min
        {
            get { return Last60Mins.AvgAbn; }
        }

        public int InterflowCount
        {
            get { return m_iIflow; }
            set
            {
                m_iIflow = value;
                Dirty = true;
            }
        }

        /// <summary>
        /// 15 mins
        /// </summary>
        public int Interflowed_15Min
        {
            get { return Last15Mins.Interflowed; }
        }

        public int Interflowed_60Min
        {
            get { return Last60Mins.Interflowed; }
        }

        /// <summary>
        /// 15 mins
        /// </summary>
        public int AvgIntf_15Min
        {
            get { return Last15Mins.AvgIntf; }
        }

        public int AvgIntf_60Min
        {
            get { return Last60Mins.AvgIntf; }
        }

        public int RequeueCount
        {
            get { return m_iReQ; }
            set
            {
                m_iReQ = value;
                Dirty = true;
            }
        }

        /// <summary>
        /// 15 mins
        /// </summary>
        public int ReQueued_15Min
        {
            get { return Last15Mins.ReQueued; }
        }

        public int ReQueued_60Min
        {
            get { return Last60Mins.ReQueued; }
        }

        public int TotalTTAns
        {
            get { return m_iTotalTTAns; }
            set
            {
                m_iTotalTTAns = value;
                UpdateAvgTTAns();
                Dirty = true;
            }
        }

        /// <summary>
        /// Answered is derived from the two ACD counters only, so group counts and ShortTalkCount
        /// do not affect it.
        /// </summary>
        public int Answered
        {
            get { return InternalACDCount + ExternalACDCount; }
        }

        /// <summary>
        /// Answered is the divisor for the per-group shares, so changing either ACD count
        /// recomputes them through UpdateAnsByPerc.
        /// </summary>
        public int InternalACDCount
        {
            get { return m_iInternalACDCount; }
            set
            {
                m_iInternalACDCount = value;
                UpdateServicePerc();
                UpdateAnsPerc();
                UpdateAvgTTAns();
                UpdateAnsByPerc();
                Dirty = true;
            }
        }

        public int ExternalACDCount
        {
            get { return m_iExternalACDCount; }
            set
            {
                m_iExternalACDCount = value;
                UpdateServicePerc();
                UpdateAnsPerc();
                UpdateAvgTTAns();
                UpdateAnsByPerc();
                Dirty = true;
            }
        }

        /// <summary>
        /// Talk seconds for internal ACD calls. CreditWorktimerAsInternalACD also adds here without
        /// raising the count, which lifts AvgTalkTime.
        /// </summary>
        public int InternalACDDuration
        {
            get { return m_iInternalACDDuration; }
            set
            {
                m_iInternalACDDuration = value;
                UpdateAvgTTalk();
                Dirty = true;
            }
        }

        public int ExternalACDDuration
        {
            get { return m_iExternalACDDuration; }
            set
            {
                m_iExternalACDDuration = value;
                UpdateAvgTTalk();
                Dirty = true;
            }
        }

        /// <summary>
        /// Passthroughs to the rolling windows, which keep their own counters and are fed by the
        /// same credit calls as the totals.
        /// </summary>
        public int LastHourInternalACDCount
        {
            get { return Last60Mins.InternalACDCount; }
        }

        public int LastHourInternalACDDuration
        {
            get { return Last60Mins.InternalACDDuration; }
        }

        public int LastHourExternalACDCount
        {
            get { return Last60Mins.ExternalACDCount; }
        }

        public int LastHourExternalACDDuration
        {
            get { return Last60Mins.ExternalACDDuration; }
        }

        public int Last15MinutesInternalACDCount
        {
            get { return Last15Mins.InternalACDCount; }
        }

        public int Last15MinutesInternalACDDuration
        {
            get { return Last15Mins.InternalACDDuration; }
        }

        public int Last15MinutesExternalACDCount
        {
            get { return Last15Mins.ExternalACDCount; }
        }

        public int Last15MinutesExternalACDDuration
        {
            get { return Last15Mins.ExternalACDDuration; }
        }

        public int AnswerPercent
        {
            // For example, 18 answered out of 24 offered gives 75.
            get { return GetSafePercent(Answered, Offered); }
        }

        public int AverageSpeedOfAnswer
        {
            // Average time to answer in whole seconds; for example, 130 seconds over 12 answered
            // gives 10.83 + 0.5, truncated to 11.
            get { return GetSafeAverage(TotalTTAns, Answered); }
        }

        public int Ans1Count
        {
            get { return m_iAns1Count; }
            set
            {
                m_iAns1Count = value;
                UpdateAnsByPerc();
                Dirty = true;
            }
        }

        /// <summary>
        /// Read-only; changes only through UpdateAnsByPerc or a restore, never from its own setter.
        /// </summary>
        public int Ans1Percent
        {
            get { return m_iAns1Perc; }
        }

        public int Ans2Count
        {
            get { return m_iAns2Count; }
            set
            {
                m_iAns2Count = value;
                UpdateAnsByPerc();
                Dirty = true;
            }
        }

        public int Ans2Percent
        {
            get { return m_iAns2Perc; }
        }

        public int Ans3Count
        {
            get { return m_iAns3Count; }
            set
            {
                m_iAns3Count = value;
                UpdateAnsByPerc();
                Dirty = true;
            }
        }

        public int Ans3Percent
        {
            get { return m_iAns3Perc; }
        }

        public int Ans4Count
        {
            get { return m_iAns4Count; }
            set
            {
                m_iAns4Count = value;
                UpdateAnsByPerc();
                Dirty = true;
            }
        }

        public int Ans4Percent
        {
            get { return m_iAns4Perc; }
        }

        public int Answered_15Min
        {
            get { return Last15Mins.Answered; }
        }

        public int Answered_60Min
        {
            get { return Last60Mins.Answered; }
        }

        public int TTAns_60Min
        {
            get { return Last60Mins.TotalTTAns; }
        }

        public int TTAns_15Min
        {
            get { return Last15Mins.TotalTTAns; }
        }

        public int AnswerPercent_15Min
        {
            get { return Last15Mins.AnswerPercent; }
        }

        public int AnswerPercent_60Min
        {
            get { return Last60Mins.AnswerPercent; }
        }

        public int ShortTalkCount
        {
            get { return m_iShortTalkCount; }
            set
            {
                m_iShortTalkCount = value;
                Dirty = true;
            }
        }

        public int TotalTalk
        {
            // Sum of internal and external ACD seconds, including worktimer seconds credited as
            // internal ACD.
            get { return m_iInternalACDDuration + m_iExternalACDDuration; }
        }

        public int AvgTalkTime
        {
            // Talk seconds divided by answered calls with half-up rounding; 0 when nothing was
            // answered.
            get { return GetSafeAverage(TotalTalk, Answered); }
        }

        /// <summary>
        /// 15 mins
        /// </summary>
        public int AvgTalk_15Min
        {
            get { return Last15Mins.AvgTalk; }
        }

        public int AvgTalk_60Min
        {
            get { return Last60Mins.AvgTalk; }
        }

        public int Offered
        {
            // Short abandons, requeues, unavailable hits and dial-outs are left out. For example,
            // 10 answered + 3 abandoned + 2 interflowed = 15 offered.
            get { return (Answered + AbandonedCount + InterflowCount); }
        }

        public int Offered_15Min
        {
            get { return Last15Mins.Offered; }
        }

        public int Offered_60Min
        {
            get { return Last60Mins.Offered; }
        }

        public int ServicePercent
        {
            get
            {
                // Service hits over Offered. For example, 12 of 15 gives 80; the value cannot
                // exceed 100 even if ServiceCount were larger.
                return GetSafePercent(ServiceCount, Offered);
            }
        }

        public int ServiceCount
        {
            get { return m_iServiceCount; }
            set
            {
                m_iServiceCount = value;
                UpdateServicePerc();
                Dirty = true;
            }
        }

        /// <summary>
        /// 15 mins
        /// </summary>
        public int ServicePercent_15Min
        {
            get { return Last15Mins.ServicePercent; }
        }

        public int ServicePercent_60Min
        {
            get { return Last60Mins.ServicePercent; }
        }

        public int LastHourServiceCount
        {
            get { return Last60Mins.ServiceCount; }
        }

        public int Last15MinutesServiceCount
        {
            get { return Last15Mins.ServiceCount; }
        }

        public int TotalUnavailable
        {
            get { return m_iTotalUnavailable; }
            set
            {
                m_iTotalUnavailable = value;
                Dirty = true;
            }
        }

        public int CurrentUnavailable
        {
            get { return m_iCurrentUnavailable; }
            // Unlike TotalUnavailable, this counter is set back to 0 by the answer, abandon,
            // interflow, requeue and dial-out credits, so it measures the streak since the last
            // handled call.
            set
            {
                m_iCurrentUnavailable = value;
                Dirty = true;
            }
        }

        /// <summary>
        /// 15 min
        /// </summary>
        public int Unavailable_15Min
        {
            get { return Last15Mins.Unavailable; }
        }

        public int Unavailable_60Min
        {
            get { return Last60Mins.Unavailable; }
        }

        public int ASA_15Min
        {
            get { return Last15Mins.ASA; }
        }

        public int ASA_60Min
        {
            get { return Last60Mins.ASA; }
        }


        /// <summary>
        /// Virtual. Besides marking this object dirty, the setter flags the totals of every group
        /// in the queue's QGrps, so group-level aggregates get refreshed.
        /// </summary>
        public virtual int TotalWorktimer
        {
            get { return m_totalWorktimer; }
            set
            {
                m_totalWorktimer = value;

                Dirty = true;
                DirtyQueueGroupTotals();
            }
        }

        public virtual int TotalOccupancy
        {
            get { return m_totalOccupancy; }
            set
            {
                m_totalOccupancy = value;

                Dirty = true;
                DirtyQueueGroupTotals();
            }
        }

        public virtual int TotalMkb
        {
            get { return m_totalMkb; }
            set
            {
                m_totalMkb = value;

                Dirty = true;
                DirtyQueueGroupTotals();
            }
        }


        /// <summary>
        /// Plain auto-property: incrementing it does not set Dirty or touch the queue groups.
        /// </summary>
        public int DialOutOfQueue { get; set; }

        #endregion

        #region Constructors

        public QueueTotalsData(DateTime date, Device queue)
            : base(date, queue)
        {
            // The windows are created with the same device, so they can credit the same queue as
            // the totals.
            Last15Mins = new QueueLastXMinuteData(queue, 15);
            Last60Mins = new QueueLastXMinuteData(queue, 60);

            // Null when the device is not a Queue; CreditInterval(Queue, IRecord) then returns
            // false before any counter changes.
            mQueue = queue as Queue;
        }
        #endregion

        #region Methods

        public virtual void Load()
        {
            return;
        }

        public virtual void Audit()
        {
            // Each window audits itself first, so its Dirty flag is current before it is read
            // below.
            Last15Mins.Audit();
            Last60Mins.Audit();

            // The flag is set from the two windows alone, true when either reports changes.
            Dirty = Last15Mins.Dirty || Last60Mins.Dirty;
        }

        public void CreditConversation(ConvMetadata call, Queue queue)
        {
            // Rebinds both the queue field and the base Device before crediting, so the overridden
            // creditors and DirtyQueueGroupTotals work against the queue passed in. The base
            // result is not returned.
            mQueue = queue;
            Device = queue;

            base.CreditConversation(call);
            Last15Mins.CreditConversation(call, queue);
            Last60Mins.CreditConversation(call, queue);
        }

        public void CreditWorktimerAsInternalACD(int value)
        {
            // Adds seconds to talk time only; InternalACDCount is unchanged, so Answered and
            // Offered stay as they were.
            InternalACDDuration += value;
            Last15Mins.CreditWorktimerAsInternalACD(value);
            Last60Mins.CreditWorktimerAsInternalACD(value);
        }

        public override bool CreditConversation(ConvMetadata call)
        {
            // Both windows are credited whatever the base call returns; the caller only sees the
            // totals' result.
            bool blnRetVal = base.CreditConversation(call);
            Last15Mins.CreditConversation(call);
            Last60Mins.CreditConversation(call);

            return blnRetVal;
        }

        public override bool CreditInterval(IRecord record)
        {
            bool blnRetVal = false;

            // Only SMDR records are credited here; any other record returns false without reaching
            // the windows.
            if (RecordHelper.IsSMDR(record))
            {
                blnRetVal = CreditInterval(mQueue, record);
            }

            return blnRetVal;
        }

        public void CreditAgentShift(AgentShiftIntervalChangedEventArgs args)
        {
            // An occupancy state is added to TotalOccupancy, and a Wait or MKB state is also added
            // to its own total, so one shift segment can raise two totals.
            if (AgentStateHelper.IsQueueOccupancyState(args.StateCredited))
            {
                TotalOccupancy += args.StateDuration;
            }
            switch (args.StateCredited)
            {
                case AgentStates.Wait:
                    TotalWorktimer += args.StateDuration;
                    break;
                case AgentStates.MKB:
                    TotalMkb += args.StateDuration;
                    break;
            }

        }

        public void ResetStats()
        {
            // Writes the fields directly rather than through the setters, so no per-property
            // recalculation or group dirtying happens; Dirty is set once at the end. m_LastTimeTo
            // and mQueue are left as they are.
            m_iAbd = 0;
            m_iIflow = 0;
            m_iReQ = 0;

            m_iAns1Perc = 0;
            m_iAns2Perc = 0;
            m_iAns3Perc = 0;
            m_iAns4Perc = 0;

            m_iTotalTTAbd = 0;
            m_iTotalTTAns = 0;
            m_iServiceCount = 0;

            m_iAns1Count = 0;
            m_iAns2Count = 0;
            m_iAns3Count = 0;
            m_iAns4Count = 0;

            m_iTotalUnavailable = 0;
            m_iCurrentUnavailable = 0;

            m_iShortAbandonCount = 0;

            m_iShortTalkCount = 0;

            m_iInternalACDCount = 0;
            m_iInternalACDDuration = 0;

            m_iExternalACDCount = 0;
            m_iExternalACDDuration = 0;

            Last15Mins.ResetStats();
            Last60Mins.ResetStats();

            m_totalWorktimer = 0;
            m_totalMkb = 0;
            m_totalOccupancy = 0;

            DialOutOfQueue = 0;

            Dirty = true;
        }

        public void RecoverState(global::jaltaRen.Realtime.QueueTotalsData data)
        {
            try
            {
                // Windows are restored first. The totals are then set through their setters, each
                // of which marks Dirty and, for the ACD counts, recomputes group shares from
                // whatever group counts are present at that moment.
                Last15Mins.RestoreStats(data.Last15MinutesOffered, data.Last15MinutesTimeToAnswer,
                                        data.Last15MinutesAvgTimeToAnswer, data.Last15MinutesAnseredPerentage,
                                        data.Last15MinutesTSF, data.Last15MinutesAnswered, data.Last15MinutesAbandoned,
                                        data.Last15MinutesInterFlowed, data.Last15MinutesUnavailable,
                                        data.Last15MinutesTalkTime, data.Last15MinutesAbandonedPercentage,
                                        data.Last15MinutesInternalACDCount, data.Last15MinutesInternalACDDuration,
                                        data.Last15MinutesExternalACDCount, data.Last15MinutesExternalACDDuration,
                                        data.Last15MinutesServiceCount);

                Last60Mins.RestoreStats(data.LastHourOffered, data.LastHourTimeToAnswer, data.LastHourAvgTimeToAnswer,
                                        data.LastHourAnsweredPercentage, data.LastHourTSF, data.LastHourAnsweredCalls,
                                        data.LastHourAbandoned, data.LastHourInterFlowed, data.LastHourUnavailable,
                                        data.LastHourTalkTime, data.LastHourAbandonedPercentage,
                                        data.LastHourInternalACDCount, data.LastHourInternalACDDuration,
                                        data.LastHourExternalACDCount, data.LastHourExternalACDDuration,
                                        data.LastHourServiceCount);

                InternalACDCount = data.InternalACDCount;
                // Snapshot durations are TimeSpans, truncated to whole seconds; for example, 90.9
                // seconds becomes 90.
                InternalACDDuration = (int)data.InternalACDDuration.TotalSeconds;
                ExternalACDCount = data.ExternalACDCount;
                ExternalACDDuration = (int)data.ExternalACDDuration.TotalSeconds;
                TotalTTAns = (int)data.TotalTTAns.TotalSeconds;
                TotalTTAbd = (int)data.TotalTTAbd.TotalSeconds;
                ServiceCount = data.ServiceCount;
                AbandonedCount = data.AbandonedCalls;
                InterflowCount = data.InterFlowedCalls;
                DialOutOfQueue = data.DialOutOfQueueCalls;
                RequeueCount = data.RequeudedCalls;
                // Group shares and counts are written directly after the ACD counts, so the
                // snapshot's percentages overwrite whatever the earlier setters computed.
                m_iAns1Perc = data.AnsweredByGroup1;
                m_iAns1Count = data.AnsweredByGroup1Count;
                m_iAns2Perc = data.AnsweredByGroup2;
                m_iAns2Count = data.AnsweredByGroup2Count;
                m_iAns3Perc = data.AnsweredByGroup3;
                m_iAns3Count = data.AnsweredByGroup3Count;
                m_iAns4Perc = data.AnsweredByGroup4;
                m_iAns4Count = data.AnsweredByGroup4Count;
                TotalUnavailable = data.TotalUnavailable;
                CurrentUnavailable = data.CurrentUnavailable;
                // These setters also mark every queue group's totals dirty.
                TotalMkb = (int)data.TotalMakeBusy.TotalSeconds;
                TotalWorktimer = (int)data.TotalWorktimer.TotalSeconds;
                TotalOccupancy = (int)data.TotalOccupancy.TotalSeconds;

            }
            catch (Exception ex)
            {
                // An exception stops the restore at the failing line: values set before it stay,
                // later ones keep their old values, and only the message is written to the
                // console.
                Console.WriteLine(ex.Message);
            }
        }

         #endregion

        #region Internal - Creditors

        protected override bool CreditACD(ConvMetadata call)
        {
            bool blnRetVal = false;

            List<CallSegmentInfo> segments;
            // One conversation can yield several ACD segments for this queue, and each is credited
            // separately.
            if (call.IsACDConvForDevice(mQueue, out segments))
            {
                foreach (var itrCall in segments)
                {
                    // Only want acd/alt calls.
                    if (itrCall.isAcd)
                    {
                        // On MiCollab nodes only segments with positive ACD time are credited. On
                        // other nodes zero-length segments are also credited.
                        if (itrCall.acdTime > 0 || mQueue.MediaServer.NodeType != NodeTypes.MiCollab )
                        {
                            // Determine the domain.
                            switch (itrCall.domain)
                            {
                                // The domain decides which ACD counter and duration grow, and
                                // Answered sums both.
                                case CallControl.Events.DeviceDomain.External:
                                    ++ExternalACDCount;
                                    ExternalACDDuration += itrCall.acdTime;
                                    break;
                                case CallControl.Events.DeviceDomain.Internal:
                                    ++InternalACDCount;
                                    InternalACDDuration += itrCall.acdTime;

                                    break;
                                case CallControl.Events.DeviceDomain.Distributed:
                                    // Distributed segments add to neither ACD counter, but they
                                    // still go through the short-talk, group and service steps
                                    // below.
                                    Logger.Log(Level.Debug, "Queue totals cannot process ANY type distributed calls.");
                                    break;
                            }

                            // Determine short talk status.
                            if (itrCall.acdTime < mQueue.ShortACDTalk)
                            {
                                // Don't credit zero-length short talk on MiCollab nodes
                                if (mQueue.MediaServer.NodeType != NodeTypes.MiCollab && itrCall.acdTime >= 0 ||
                                    mQueue.MediaServer.NodeType == NodeTypes.MiCollab && itrCall.acdTime > 0)
                                {
                                    // The threshold test is strict. For example, with ShortACDTalk
                                    // 10, 9 seconds counts as short talk and 10 does not. On
                                    // MiCollab nodes a zero-length segment is excluded.
                                    ++ShortTalkCount;
                                }
                            }

                            // Determine the groups
                            switch (itrCall.agentGroupIndex)
                            {
                                // Group index 0 is only logged. Indexes above 4 are counted under
                                // group 4, so the four group counts can still total the credited
                                // segments.
                                case 0:
                                    Logger.Log(Level.Debug, "No agent group number provided for call segment.");
                                    break;
                                case 1:
                                    ++Ans1Count;
                                    break;
                                case 2:
                                    ++Ans2Count;
                                    break;
                                case 3:
                                    ++Ans3Count;
                                    break;
                                case 4:
                                    ++Ans4Count;
                                    break;
                                default:
                                    ++Ans4Count;
                                    break;
                            }

                            // Apply service time to the total money shot.
                            if (itrCall.timeToAnswer >= 0)
                            {
                                // A negative time to answer is skipped entirely, adding neither to
                                // TotalTTAns nor to the service count.
                                TotalTTAns += itrCall.timeToAnswer;

                                // Determine service level status.
                                if (itrCall.timeToAnswer < mQueue.ServiceLevel)
                                {
                                    // Strictly below ServiceLevel. For example, with a level of
                                    // 20, an answer at 19 seconds counts and one at 20 does not.
                                    ++ServiceCount;
                                }
                            }
                        }
                    }

                    // Sits outside the isAcd test, so any segment list returned for this queue
                    // resets the unavailable streak and makes the method return true, even when
                    // nothing was counted.
                    CurrentUnavailable = 0;
                    blnRetVal = true;
                }
            }

            return blnRetVal;
        }

        protected override bool CreditAbandoned(ConvMetadata call)
        {
            bool blnRetVal = false;

            List<ConvMetadata.DequeuedUnansweredData> dequeuedUnansweredData;
            if (call.IsAbandonedForQueue(mQueue, out dequeuedUnansweredData) && dequeuedUnansweredData != null)
            {
                // One conversation can hold several dequeued-unanswered entries for this queue,
                // each credited on its own.
                foreach (ConvMetadata.DequeuedUnansweredData d in dequeuedUnansweredData)
                {
                    Logger.Log(Level.Info, "Abandoned call Queue->{0} Duration->{1} : {2}", mQueue.ID, d.mTimeQueued, call);

                    // Determine short abandon status.
                    if (d.mTimeQueued < mQueue.ShortAbdn)
                    {
                        // internal
                        if (call.ANIDomain.Equals(CallControl.Events.DeviceDomain.Internal)
                            && StatisticGlobal.Settings.IgnoreInternalShortAbandonRecords)
                        {
                            // Internal short abandons are dropped only when the global setting
                            // asks for it; external ones are always counted as short abandons.
                            Logger.Log(Level.Debug, "Ignoring internal short abandon.");
                        }
                        else
                        {
                            ++ShortAbandonedCount;
                        }
                    }
                    else
                    {
                        // Only abandons at or above ShortAbdn enter Offered and the abandon-time
                        // average. For example, with ShortAbdn 5, a call queued 4 seconds is short
                        // and one queued 5 seconds is a full abandon.
                        ++AbandonedCount;

                        // Add the abandoment time.
                        TotalTTAbd += d.mTimeQueued;

                        // Determine service level status.
                        if (d.mTimeQueued < mQueue.ServiceLevel)
                        {
                            // Abandons under ServiceLevel also count as service hits, so quick
                            // abandons raise ServicePercent.
                            ++ServiceCount;
                        }
                    }

                    CurrentUnavailable = 0;
                    blnRetVal = true;
                }
            }

            return blnRetVal;
        }

        protected override bool CreditRequeued(ConvMetadata call)
        {
            // Always false, so conversation metadata never raises RequeueCount; only the SMDR path
            // does.
            return false; // There are no requeues involved with queues, or requeues occur on the same record that is abandoned.
        }

        protected override bool CreditInterflowed(ConvMetadata call)
        {
            bool blnRetVal = false;

            List<ConvMetadata.DequeuedUnansweredData> dequeuedUnansweredData;
            if (call.IsInterflowForQueue(mQueue, out dequeuedUnansweredData) && dequeuedUnansweredData != null)
            {
                foreach (var d in dequeuedUnansweredData)
                {
                    // If the queue dequeues in less than the short abandon threshold, then credit.
                    if (d.mTimeQueued >= mQueue.ShortAbdn || d.mIsTransferedOutNoAnswer ||  d.mIsDialOutOfQueue)
                    {
                        Logger.Log(Level.Trace, "Interflow Period Queue->{0} Duration->{1} : {2}",
                            mQueue.ID, d.mTimeQueued, call);

                        ++InterflowCount;
                        // Interflows under ServiceLevel count as service hits, the same as answers
                        // and abandons.
                        if (d.mTimeQueued < mQueue.ServiceLevel)
                        {
                            ++ServiceCount;
                        }

                        CurrentUnavailable = 0;
                        blnRetVal = true;
                    }
                }
            }

            return blnRetVal;
        }
        protected override bool CreditDialOutOfQueue(ConvMetadata call)
        {
            bool blnRetVal = false;

            List<ConvMetadata.DequeuedUnansweredData> dequeuedUnansweredData;
            // No threshold applies: each dequeued entry adds one dial-out, and DialOutOfQueue is
            // not part of Offered.
            if (call.IsDialOutOfQueue(mQueue, out dequeuedUnansweredData) && dequeuedUnansweredData != null)
            {
                foreach (var d in dequeuedUnansweredData)
                {

                    Logger.Log(Level.Info, "DialOutOfQueue Period Queue->{0} Duration->{1} : {2}",
                        mQueue.ID, d.mTimeQueued, call);

                    ++DialOutOfQueue;

                    CurrentUnavailable = 0;
                    blnRetVal = true;

                }
            }
            return blnRetVal;
        }

        protected override bool CreditUnavailable(ConvMetadata call)
        {
            bool blnRetVal = false;

            List<ConvMetadata.DequeuedUnansweredData> dequeuedUnansweredData;
            if (call.IsUnavailbleForQueue(mQueue, out dequeuedUnansweredData) 
                && dequeuedUnansweredData != null )
            {
                // Each dequeued entry adds one to both the running total and the current streak;
                // an empty list returns false.
                if (dequeuedUnansweredData.Count() > 0)
                {
                    CurrentUnavailable += dequeuedUnansweredData.Count();
                    TotalUnavailable += dequeuedUnansweredData.Count();
                    blnRetVal = true;
                }
            }

            return blnRetVal;
        }

        protected void UpdateServicePerc()
        {
            GetSafePercent(ServiceCount, Offered);

            Dirty = true;
        }

        protected void UpdateAnsPerc()
        {
            GetSafePercent(Answered, Offered);

            Dirty = true;
        }

        protected void UpdateAvgTTAns()
        {
            GetSafeAverage(TotalTTAns, Answered);

            Dirty = true;
        }

        protected void UpdateAvgTTAbn()
        {
            GetSafeAverage(TotalTTAbd, AbandonedCount);

            Dirty = true;

        }

        protected void UpdateAvgTTalk()
        {
            GetSafeAverage(TotalTalk, Answered);
            Dirty = true;
        }

        protected void UpdateAnsByPerc()
        {
            // Groups 1 to 3 are rounded shares of Answered, and group 4 takes what is left to 100.
            // For example, counts 2,1,1,1 of 5 answered give 40, 20 and 20, a sum of 80, so group
            // 4 gets 20.
            m_iAns1Perc = GetSafePercent(Ans1Count, Answered);
            int runningAverage = m_iAns1Perc;

            m_iAns2Perc = GetSafePercent(Ans2Count, Answered);
            runningAverage += m_iAns2Perc;

            m_iAns3Perc = GetSafePercent(Ans3Count, Answered);
            runningAverage += m_iAns3Perc;

            // Never have to doll out any percentages?
            if (runningAverage >= 100
                ||
                runningAverage <= 00)
            {
                // If no share was given to groups 1 to 3, group 4 gets its own rounded share; for
                // example, counts 0,0,0,5 of 5 give 100. If the first three already reach 100,
                // group 4 is set to 0.
                m_iAns4Perc = runningAverage <= 0 ? GetSafePercent(Ans4Count, Answered) : 0;
                Dirty = true;
                return;
            }

            // The last one is the remaining to total 100.
            int fourthPercentage = 100 - runningAverage;

            // A group 4 with calls absorbs the rounding gap. For example, counts 1,1,1,1 of 4 give
            // 25 each, a sum of 75, so group 4 gets 25.
            if (m_iAns4Count > 0)
            {
                m_iAns4Perc = fourthPercentage;
            }
            // If the 4th is zero but some other group is non zero, dump it into the first group this show opps.
            else if (m_iAns1Count > 0)
            {
                // With no group 4 calls, the gap goes to the first group that has calls. For
                // example, counts 1,1,1,0 of 3 give 33 each, a sum of 99, so group 1 becomes 34
                // and the shares total 100.
                m_iAns1Perc += fourthPercentage;
            }
            else if (m_iAns2Count > 0)
            {
                m_iAns2Perc += fourthPercentage;
            }
            else if (m_iAns3Count > 0)
            {
                m_iAns3Perc += fourthPercentage;
            }

            Dirty = true;
        }

        /// <summary>
        /// Non optimized version of 'CreditConversation'
        /// </summary>
        /// <param name="queue"></param>
        /// <param name="record"></param>
        /// <returns></returns>
        protected virtual bool CreditInterval(Queue queue, IRecord record)
        {
            // Never credit with a null queue.
            if (queue == null)
            {
                return false;
            }

            // Skip ringgroups. Credit only queues.
            if (queue.IsRingGroup)
            {
                return false;
            }

            // Credits one SMDR record by trying answer, abandon, requeue, interflow and
            // unavailable in that order; the first match wins. Carried time in m_LastTimeTo links
            // consecutive records of the same call.
            mQueue = queue;

            var smdrRecord = RecordHelper.SMDRCast(record);
            if (smdrRecord == null)
            {
                return false;
            }

            int duration = 0;
            int ringDuration = 0;
            // Service/Offered Period.
            int serviceTime = 0;

            bool isReal = false;
            bool blnRetVal = false;

            // Answered
            if (smdrRecord.CreditAnswerACD(queue, ref isReal, ref duration, ref serviceTime) == true)
            {
                // Determine the domain.
                if (isReal)
                {
                    // Only real answers add to the ACD counts, but the durations below are
                    // credited for any matched answer record.
                    if (smdrRecord.IsInternalCall)
                    {
                        ++InternalACDCount;
                    }
                    else
                    {
                        ++ExternalACDCount;
                    }

                    // Short talk applies only when the ACD duration equals the whole call duration
                    // and is under ShortACDTalk. For example, with a 10-second threshold, a
                    // 7-second call that was all ACD counts.
                    if (duration == smdrRecord.Parser.CallDurationTotalSecs &&
                        duration < queue.ShortACDTalk)
                    {
                        ++ShortTalkCount;
                    }
                }

                if (smdrRecord.IsInternalCall)
                {
                    InternalACDDuration += duration;
                }
                else
                {
                    ExternalACDDuration += duration;
                }

                // Apply service time to the total money shot.
                // Apply QT time only when configured.
                if (StatisticGlobal.Settings.EnableServiceLevelAffectedByTotalTimeInQueue)
                {
                    // With the setting on, queued seconds carried from earlier requeue or
                    // unavailable records are added. For example, 8 seconds carried plus a
                    // 12-second answer gives a 20-second service time.
                    serviceTime += m_LastTimeTo;
                }

                // Zero or negative service time adds nothing to TotalTTAns; the answer count still
                // raises the divisor for the average.
                if (0 < serviceTime)
                {
                    TotalTTAns += serviceTime;
                }

                if (isReal == true)
                {
                    // Determine service level status.
                    if (0 <= serviceTime && serviceTime < queue.ServiceLevel)
                    {
                        ++ServiceCount;
                    }

                    // Group numbers outside 1 to 4 are ignored here, unlike CreditACD, which
                    // counts them under group 4.
                    switch (smdrRecord.AnsBy)
                    {
                        case 1:
                            ++Ans1Count;
                            break;
                        case 2:
                            ++Ans2Count;
                            break;
                        case 3:
                            ++Ans3Count;
                            break;
                        case 4:
                            ++Ans4Count;
                            break;
                    }
                }

                // Carried time is consumed by this answer, so it cannot inflate a later call.
                m_LastTimeTo = 0;

                CurrentUnavailable = 0;
                blnRetVal = true;
            }
                // Is this record an abandon?
            else if (smdrRecord.CreditAbandonned(queue, ref isReal, ref duration))
            {
                // Some CM 9.1 U1 & U2 have a time to Answer value wrong.
                int previousDuration = 0;

                // Lot of filtering on Pegs as we now dont want them to even
                // have an Abandoned record...since they are actually unrouted.
                bool checkPreviousUnansweredDuration = true;
                // For these records the whole abandon body is skipped, so nothing is counted,
                // carried time is kept and the method returns false; the windows are still
                // credited below.
                if (StatisticGlobal.Settings.IgnoreAbandonedHPiQPegs &&
                    smdrRecord.ThirdExtn != null &&
                    smdrRecord.ThirdExtn.ExtensionType == ExtensionType.ExternalVMAgent)
                {
                    checkPreviousUnansweredDuration = false;
                }

                if( checkPreviousUnansweredDuration)
                {
                    // Time queued on the previous record is added before the short-abandon test.
                    // For example, with ShortAbdn 5, 3 seconds here plus 4 before gives 7, a full
                    // abandon.
                    VoiceQueue.CheckForPreviousQueuedDuration(smdrRecord.PreviousRecord, ref previousDuration);
                    duration += previousDuration;

                    // Determine short abandon status.
                    if (duration < queue.ShortAbdn)
                    {
                        ++ShortAbandonedCount;
                    }
                    else
                    {
                        ++AbandonedCount;

                        // Add the abandoment time.

                        // Apply QT time only when configured.
                        if (StatisticGlobal.Settings.EnableServiceLevelAffectedByTotalTimeInQueue)
                        {
                            // Carried time is added after the short-abandon decision, so it
                            // affects only the abandon-time total and the service check.
                            duration += m_LastTimeTo;
                        }
                        TotalTTAbd += duration;

                        // Determine service level status.
                        if (isReal && duration < queue.ServiceLevel)
                        {
                            ++ServiceCount;
                        }
                    }

                    // Cleared for short abandons as well as full ones.
                    m_LastTimeTo = 0;

                    CurrentUnavailable = 0;
                    blnRetVal = true;
                }
            }
                // Is this record a requeue.
            else if (smdrRecord.CreditRequeued(queue, ref isReal, ref duration))
            {
                // Only real requeues count and make the method return true, but the duration is
                // carried either way, so it reaches the next answer, abandon or interflow.
                if (isReal)
                {
                    ++RequeueCount;

                    blnRetVal = true;
                }
                m_LastTimeTo += duration;

                CurrentUnavailable = 0;
            }
                // Is this record an interflow.
            else if (smdrRecord.CreditInterflowed(queue, ref isReal, ref duration))
            {
                #region Interflow Specific

                // Oranda records flagged as dialled out of queue also raise DialOutOfQueue, in
                // addition to the interflow count below.
                if (smdrRecord is IOrandaSmdrRecord)
                {
                    var oSrecord = smdrRecord as IOrandaSmdrRecord;
                    if (oSrecord.IsDialedOutOfQueueCall)
                    {
                        ++DialOutOfQueue;
                    }
                }

                // Counted whether or not the record is real; only the service check depends on
                // isReal.
                ++InterflowCount;

                // Periods Offered are calculated slightly differently.
                int realDuration = 0;
                // External ring-group overflows use the parser's time to answer, while internal
                // overflows and non-ring-group calls use the matched duration. Any other
                // ring-group overflow keeps 0, which counts as a service hit whenever ServiceLevel
                // is above 0.
                if (smdrRecord.IsExternalRingGroupOverflowCall)
                {
                    realDuration = smdrRecord.Parser.TimeToAnswerSecs;
                }
                else if (smdrRecord.IsInternalRingGroupOverflowCall
                         || !smdrRecord.IsRingGroupOverflowCall) // Do not need the offered row to have new change
                {
                    realDuration = duration;
                }

                // Determine service level status.
                if (isReal)
                {
                    // same as above.
                    // The reason to keep it is that we are allowed q time
                    if (StatisticGlobal.Settings.EnableServiceLevelAffectedByTotalTimeInQueue)
                    {
                        realDuration += m_LastTimeTo;
                    }

                    if (realDuration < queue.ServiceLevel)
                    {
                        ++ServiceCount;
                    }
                }

                // Carried time is cleared whatever the isReal outcome.
                m_LastTimeTo = 0;

                #endregion

                CurrentUnavailable = 0;
                blnRetVal = true;
            }
                // Is this record a queue unavailable.
            else if (smdrRecord.CreditUnavailable(queue, ref isReal, ref duration))
            {
                // The duration is carried, so the time spent unavailable can count toward the next
                // answer, abandon or interflow when the total-time-in-queue setting is on.
                ++CurrentUnavailable;
                ++TotalUnavailable;

                blnRetVal = true;

                m_LastTimeTo += duration;
            }
            else if (smdrRecord.IsAnsweredACDCall && smdrRecord.Parser.RouteOptFlag == 'R'
                     && smdrRecord.CalledAgent != null
                     && Device.MediaServer != smdrRecord.CalledAgent.MediaServer)
            {
                // If the call is real acd, and the call is the inbound to 'a node', and the calling device
                // is not a member of that node, then credit it as being answered.

                if (smdrRecord.IsInternalCall)
                {
                    InternalACDDuration += smdrRecord.Parser.CallDurationTotalSecs;
                }
                else
                {
                    ExternalACDDuration += smdrRecord.Parser.CallDurationTotalSecs;
                }
            }

            // Both windows see every SMDR record that passed the early checks, whichever branch
            // matched or none; records rejected by the null-queue, ring-group or cast checks never
            // reach them.
            Last15Mins.Credit(record, mQueue);
            Last60Mins.Credit(record, mQueue);

            return (blnRetVal);
        }

        private void DirtyQueueGroupTotals()
        {
            // Device is the base's device, which CreditConversation(call, queue) keeps in step
            // with mQueue; a non-queue device marks nothing.
            var qUeue = Device as Queue;
            if (qUeue != null)
            {
                foreach (QueueGrp item in qUeue.QGrps.Values)
                {
                    item.QueueTotals.Dirty = true;
                }
            }
        }

        #endregion
        #region Internal - Statics

        protected static int GetSafePercent(int numerator, int denominator)
        {
            // Zero or negative inputs give 0, so an empty interval never divides by zero.
            if (numerator <= 0 || denominator <= 0)
            {
                return 0;
            }

            // Computed in double, so numerator * 100 cannot overflow int. Math.Round rounds halves
            // to even, so 1 of 8 (12.5) gives 12 and 3 of 40 (7.5) gives 8. The result is capped
            // at 100.
            return (System.Math.Min(100, (int)System.Math.Round((double)numerator * 100 / denominator)));
        }


        protected static int GetSafeAverage(int numerator, int denominator)
        {
            // Only a zero divisor is guarded; the callers pass non-negative counters.
            if (denominator == 0)
            {
                return 0;
            }

            // Adding 0.5 and truncating rounds positive halves up. For example, 7 over 2 gives 3.5
            // + 0.5 = 4, and 10 over 4 gives 2.5 + 0.5 = 3.
            return (int)((float)numerator / (float)denominator + 0.5);
        }

        #endregion
    }
}
