/*
 * Holds per-interval statistics for a voice queue, where only queue events from ACD records update
 * the interval. The + operator and Clone build new instances from existing ones through the base
 * class.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
    public class VoiceQueueByPeriodData : QueueByPeriodData
    {

        public VoiceQueueByPeriodData(jaltaRen.BAL.DataAnalysis.Devices.Device queue, DateTime date)
            : base(queue, date)
        { }

        protected VoiceQueueByPeriodData(VoiceQueueByPeriodData cloneMe)
            : base(cloneMe)
        { }

        protected override bool CreditIntervalACD(StatsQueueNowData queueNow, jaltaRen.BAL.DataAnalysis.Interfaces.IACDRecord record)
        {
            // Records the time of day from the parser's hours, minutes and seconds, even when the
            // record turns out not to be a queue event.
            TimeOfRecord = new TimeSpan(record.Parser.Hours, record.Parser.Minutes, record.Parser.Seconds);
            bool statsUpdated = false;
            if (record.Parser is jaltaRen.BAL.DataAnalysis.Interfaces.IACDFunctionCode &&
                ((jaltaRen.BAL.DataAnalysis.Interfaces.IACDFunctionCode)record.Parser).IsQueueEvent)
            {
                // Calls waiting and longest waiting come from the record, while the same current
                // available-device count fills both agent arguments.
                statsUpdated = CreditQueueEventStats(record.Parser.CallsWaiting, record.Parser.LongestWaiting, queueNow.DevicesAvailable.Count, queueNow.DevicesAvailable.Count);
            }
            return statsUpdated;
        }


        public static VoiceQueueByPeriodData operator +(VoiceQueueByPeriodData c1, VoiceQueueByPeriodData c2)
        {
            if (c1 == null)
            {
                throw new System.ArgumentNullException("c1");
            }
            if (c2 == null)
            {
                throw new System.ArgumentNullException("c2");
            }

            // The result takes the queue and interval time from c1 only, and c2's interval time is
            // not compared with it.
            VoiceQueueByPeriodData cRet = new VoiceQueueByPeriodData(c1.m_Queue, c1.IntervalTime);
            VoiceQueueByPeriodData.Plus(c1, c2, cRet);
            return cRet;
        }

        new public static void Plus(VoiceQueueByPeriodData c1, VoiceQueueByPeriodData c2, VoiceQueueByPeriodData result)
        {
            QueueByPeriodData.Plus(c1, c2, result);
        }

        internal VoiceQueueByPeriodData Clone()
        {
            return new VoiceQueueByPeriodData(this);
        }
    }
}
