/*
 * Owns one agent's interval buckets and routes a conversation, or a work-timer span, to the bucket
 * for the time it happened. The base manager calls CreateIntervalData to build new buckets, so
 * every bucket it creates here is an AgnAgentInterval for MyAgent.
 */
using System;

using jaltaRen.CallControl.Events;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    public class AgnAgentIntervalDataMgr : IntervalDataMgr
    {
        public AgnAgentIntervalDataMgr(ConvAgent agent)
            : base(agent)
        {
            MyAgent = agent;
        }

        public ConvAgent MyAgent { get; set; }

        public AgnAgentInterval GetCreateAgentInterval(DateTime time)
        {
            // The as cast yields null if the base manager returns null or another type, and
            // callers check for that.
            return GetCreateInterval(time, false) as AgnAgentInterval;
        }

        protected override IntervalData CreateIntervalData(DateTime date)
        {
            return new AgnAgentInterval(MyAgent, date);
        }

        /// <summary>
        /// The whole conversation is credited to the single interval containing the time it was
        /// offered to this device. It returns null when that interval is missing or nothing was
        /// counted, so callers can tell a credited call from an ignored one.
        /// </summary>
        public AgnAgentInterval CreditConversation(ConvMetadata conv)
        {
            bool acdOrCreditCounted = false;
            DateTime callOfferTime = conv.GetTimeOfferedTodevice(Device);
            AgnAgentInterval callOfferInterval = GetCreateAgentInterval(callOfferTime);
            if (callOfferInterval != null)
            {
                acdOrCreditCounted = callOfferInterval.CreditConversation(conv);
            }

            if (!acdOrCreditCounted)
            {
                return null;
            }
            return callOfferInterval;
        }

        /// <summary>
        /// Work-timer time is credited to the interval containing its start time, even if the span
        /// runs past the end of that interval.
        /// </summary>
        public void CreditWorkTimer(DateTime startTime, int duration, DeviceDomain callDomain)
        {
            AgnAgentInterval agentInt = GetCreateAgentInterval(startTime);
            if (agentInt != null)
            {
                agentInt.CreditWorktimer(duration, callDomain);
            }
        }
    }
}
