/*
 * Abstract per-interval totals for one queue. Subclasses provide storage for the abstract
 * counters, and this class derives Offered, percentages and averages from those counters each time
 * they are read. The protected Credit overrides test a conversation against this queue, using its
 * ShortACDTalk and ServiceLevel thresholds, and increase the matching counters. CreditConversation
 * also passes every conversation to the 15- and 60-minute rolling windows. Audit refreshes both
 * windows and sets Dirty from them. The Last15Mins and Last60Mins properties are not set here, so
 * they must be assigned before crediting or auditing.
 */
using System;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
    public abstract class StatsQueueTotalsData : IntervalData
    {
        #region Last15Mins - QueueLastXMinuteData

        public QueueLastXMinuteData Last15Mins { get; protected set; }

        #endregion

        #region Last60Mins - QueueLastXMinuteData

        public QueueLastXMinuteData Last60Mins { get; protected set; }

        #endregion

        /// <summary>
        /// Is null when the device is not a Queue. The Credit methods pass it to the conversation
        /// checks and read its thresholds from it.
        /// </summary>
        protected Queue mQueue;

        protected int m_LastTimeTo = 0;

        protected StatsQueueTotalsData(DateTime time, Device device)
            : base(time, device)
        {
            mQueue = device as Queue;
        }

        public override DataTypes Type
        {
            get { return DataTypes.QueueTotal; }
        }

        public int DialOutOfQueue { get; set; }
        public abstract int ServiceCount { get; set; }
        /// <summary>
        /// Counts answered, regular abandoned and interflowed calls. Short abandons and unavailable
        /// calls are not included. For example, 15 answered, 3 abandoned and 2 interflowed give an
        /// Offered of 20.
        /// </summary>
        public int Offered
        {
            get { return Answered + AbandonedCount + InterflowCount; }
        }
        /// <summary>
        /// ServiceCount includes answered, abandoned and interflowed calls that fell under the
        /// service level. For example, 18 in service out of 20 offered gives 90.
        /// </summary>
        public int ServicePercent
        {
            get
            {
                return GetSafePercent(ServiceCount, Offered);
            }
        }
        public int Answered
        {
            get { return InternalACDCount + ExternalACDCount; }
        }
        public int AnswerPercent
        {
            get
            {
                return GetSafePercent(Answered, Offered);
            }
        }
        public abstract int TotalTTAns { get; set; }
        /// <summary>
        /// TotalTTAns only adds ring durations above zero, but Answered counts every ACD answer.
        /// Answers with no ring time therefore lower the average.
        /// </summary>
        public int AverageSpeedOfAnswer
        {
            get
            {
                return GetSafeAverage(TotalTTAns, Answered);
            }
        }
        public int AbandonPercent
        {
            get
            {
                return GetSafePercent(AbandonedCount, Offered);
            }
        }

        /// <summary>
        /// Returns 0 when either value is zero or negative, and never returns more than 100.
        /// Math.Round rounds midpoints to even, so 7 of 9 gives 78 but 1 of 8 (12.5) gives 12.
        /// </summary>
        protected static int GetSafePercent(int numerator, int denominator)
        {
            if (numerator <= 0 || denominator <= 0)
                return 0;

            return System.Math.Min(100, (int)System.Math.Round((((double)numerator) * 100) / denominator));
        }

        /// <summary>
        /// Rounds half up by adding 0.5 and truncating. For example, 7 over 2 is 3.5, which becomes
        /// 4.0 and then 4. Only a zero denominator is guarded, and it returns 0.
        /// </summary>
        protected static int GetSafeAverage(int numerator, int denominator)
        {
            if (denominator == 0) return 0;

            return (int)(((float)numerator / (float)denominator) + 0.5);
        }

        public int AverageAbandon
        {
            get
            {
                return GetSafeAverage(TotalTTAbd, AbandonedCount);
            }
        }
        public int AvgTalkTime
        {
            get
            {
                return GetSafeAverage(TotalTalk, Answered);
            }
        }
        public int TotalTalk
        {
            get
            {
                return (InternalACDDuration + ExternalACDDuration);
            }
        }
        public abstract int InternalACDCount { get; set; }
        public abstract int ExternalACDCount { get; set; }
        public abstract int Ans1Count { get; set; }
        public abstract int Ans1Percent { get; }

        public abstract int Ans2Count { get; set; }
        public abstract int Ans2Percent { get; }
        public abstract int Ans3Count { get; set; }
        public abstract int Ans3Percent { get; }
        public abstract int Ans4Count { get; set; }
        public abstract int Ans4Percent { get; }
        public abstract int ShortTalkCount { get; set; }
        public abstract int InternalACDDuration { get; set; }
        public abstract int ExternalACDDuration { get; set; }
        public abstract int AbandonedCount { get; set; }
        public abstract int ShortAbandonedCount { get; set; }
        public abstract int InterflowCount { get; set; }
        public abstract int RequeueCount { get; set; }
        public abstract int TotalTTAbd { get; set; }
        public abstract int TotalUnavailable { get; set; }
        public abstract int CurrentUnavailable { get; set; }
        public abstract int Offered_15Min { get; }
        public abstract int Offered_60Min { get; }
        public abstract int Answered_15Min { get; }
        public abstract int Answered_60Min { get; }
        public abstract int Abandoned_15Min { get; }
        public abstract int Abandoned_60Min { get; }
        public abstract int AbandonedPerc_15Min { get; }
        public abstract int AbandonedPerc_60Min { get; }
        public abstract int Interflowed_15Min { get; }
        public abstract int Interflowed_60Min { get; }
        public abstract int Unavailable_15Min { get; }
        public abstract int Unavailable_60Min { get; }
        public abstract int ReQueued_15Min { get; }
        public abstract int ReQueued_60Min { get; }
        public abstract int ASA_15Min { get; }
        public abstract int ASA_60Min { get; }
        public abstract int AvgAbn_15Min { get; }
        public abstract int AvgAbn_60Min { get; }
        public abstract int AvgIntf_15Min { get; }
        public abstract int AvgIntf_60Min { get; }
        public abstract int ServicePercent_15Min { get; }
        public abstract int ServicePercent_60Min { get; }
        public abstract int AnswerPercent_15Min { get; }
        public abstract int AnswerPercent_60Min { get; }
        public abstract int AvgTalk_15Min { get; }
        public abstract int AvgTalk_60Min { get; }
        public abstract int TotalMkb { get; set; }
        public abstract int TotalWorktimer { get; set; }
        public abstract int TotalOccupancy { get; set; }
        public abstract int LastHourInternalACDCount { get; }
        public abstract int LastHourInternalACDDuration { get; }
        public abstract int LastHourExternalACDCount { get; }
        public abstract int LastHourExternalACDDuration { get; }
        public abstract int LastHourServiceCount { get; }
        public abstract int Last15MinutesInternalACDCount { get; }
        public abstract int Last15MinutesInternalACDDuration { get; }
        public abstract int Last15MinutesExternalACDCount { get; }
        public abstract int Last15MinutesExternalACDDuration { get; }
        public abstract int Last15MinutesServiceCount { get; }
        /// <summary>
        /// Audits both windows and then replaces Dirty with their combined state. Any earlier Dirty
        /// value on this object is discarded.
        /// </summary>
        public virtual void Audit()
        {
            Last15Mins.Audit();
            Last60Mins.Audit();

            Dirty = Last15Mins.Dirty || Last60Mins.Dirty;
        }

        /// <summary>
        /// Empty hook that subclasses override. The same applies to CreditAgentShift and ResetStats
        /// below.
        /// </summary>
        public virtual void Load()
        {
        }

        public virtual void CreditAgentShift(AgentShiftIntervalChangedEventArgs args)
        {
        }

        #region Call Crediting

        /// <summary>
        /// Both rolling windows are credited whatever the base returns. The result reported to the
        /// caller is only the base's result.
        /// </summary>
        public override bool CreditConversation(ConvMetadata call)
        {
            bool credited = base.CreditConversation(call);

            Last15Mins.CreditConversation(call);
            Last60Mins.CreditConversation(call);

            return credited;
        }

        /// <summary>
        /// Credits an ACD answer for this queue. Talk time above zero but below ShortACDTalk counts
        /// as short talk, so 5 against a limit of 10 counts. The domain picks the internal or
        /// external count and duration. An Any domain is only logged, yet the call still adds to
        /// ring time and service and returns true.
        /// </summary>
        protected override bool CreditACD(ConvMetadata call)
        {
            bool credited = false;
            int talkTime;
            int ringTime;
            DeviceDomain domain;

            if (call.IsACDConvForQueue(mQueue, out domain, out talkTime, out ringTime))
            {
                if (talkTime > 0)
                {
                    if (talkTime < mQueue.ShortACDTalk)
                    {
                        ShortTalkCount++;
                    }
                }

                switch (domain)
                {
                    case DeviceDomain.External:
                        ExternalACDCount++;
                        ExternalACDDuration += talkTime;
                        break;
                    case DeviceDomain.Internal:
                        InternalACDCount++;
                        InternalACDDuration += talkTime;
                        break;
                    case DeviceDomain.Any:
                        Logger.Log(Level.Warning, "Queue totals cannot process ANY type distributed calls.");
                        break;
                }

                int answerDuration = call.GetStateDuration(mQueue, AgentStates.Ringing);
                if (answerDuration > 0)
                {
                    TotalTTAns += answerDuration;
                    // The comparison is strict. With a ServiceLevel of 20, a ring time of 12
                    // counts as in service, but exactly 20 does not.
                    if (answerDuration < mQueue.ServiceLevel)
                    {
                        ServiceCount++;
                    }
                }
                // A successful answer, abandon or interflow resets the run of unavailable calls to
                // zero.
                CurrentUnavailable = 0;

                credited = true;
            }

            return credited;
        }

        /// <summary>
        /// When the setting is on, internal short abandons are ignored: nothing is counted,
        /// CurrentUnavailable is not reset and the method returns false. Other short abandons only
        /// increase ShortAbandonedCount, so they stay out of Offered and service. A regular abandon
        /// adds to the count and total time, and also counts as in service if it happens under the
        /// service level, for example at 8 against 20.
        /// </summary>
        protected override bool CreditAbandoned(ConvMetadata call)
        {
            bool credited = false;
            int abandonTime;
            bool bShortAbandoned;
            DeviceDomain domain;

            if (call.IsAbandonedConvForQueue(mQueue, out abandonTime, out domain, out bShortAbandoned))
            {
                if (bShortAbandoned && domain.Equals(DeviceDomain.Internal) && StatisticGlobal.Settings.IgnoreInternalShortAbandonRecords)
                {
                    Logger.Log(Level.Warning, "Ignoring internal short abandon.");
                }
                else
                {
                    if (bShortAbandoned)
                    {
                        ShortAbandonedCount++;
                    }
                    else
                    {
                        AbandonedCount++;

                        TotalTTAbd += abandonTime;

                        if (abandonTime < mQueue.ServiceLevel)
                        {
                            ServiceCount++;
                        }
                    }

                    CurrentUnavailable = 0;

                    credited = true;
                }
            }

            return credited;
        }

        /// <summary>
        /// An interflow always adds to InterflowCount, and therefore to Offered. It also counts as
        /// in service when its wait time is under ServiceLevel.
        /// </summary>
        protected override bool CreditInterflowed(ConvMetadata call)
        {
            bool credited = false;
            int waitTime;

            if (call.IsInterflowedForQueue(mQueue, out waitTime))
            {
                InterflowCount++;

                if (waitTime < mQueue.ServiceLevel)
                {
                    ServiceCount++;
                }

                CurrentUnavailable = 0;

                credited = true;
            }

            return credited;
        }

        /// <summary>
        /// CurrentUnavailable counts unavailable calls since the last answer, abandon or interflow.
        /// TotalUnavailable keeps growing and is not reset by those events. The unavailable time
        /// returned by the check is not used.
        /// </summary>
        protected override bool CreditUnavailable(ConvMetadata call)
        {
            bool credited = false;
            int unavailableTime;

            if (call.IsUnavailableForQueue(mQueue, out unavailableTime))
            {
                CurrentUnavailable++;
                TotalUnavailable++;

                credited = true;
            }

            return credited;
        }

        #endregion
        /// <summary>
        /// Does nothing and always reports success. Subclasses that store data override it.
        /// </summary>
        public override bool Flush()
        {
            return true;
        }

        public virtual void ResetStats()
        {
        }
    }
}
