/*
 * Finds the extension interval for a given time and credits work to it. A conversation goes to the
 * interval covering the time it was offered to the device, and a work-timer duration goes to the
 * interval covering its start time. GetCreateInterval is called with false; if the result is not
 * an ExtnInterval it becomes null and nothing is credited.
 */
using System;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Extension
{
    public abstract class ExtnIntervalDataMgr : IntervalDataMgr
    {
        protected ExtnIntervalDataMgr(Device device) : base(device)
        {
        }

        /// <summary>
        /// Returns null when there is no interval or when the interval reports no update, so
        /// callers get an interval back only when it changed.
        /// </summary>
        public ExtnInterval CreditConversation(ConvMetadata record)
        {
            bool wasUpdated = false;
            DateTime time = record.GetTimeOfferedTodevice(Device);
            
            ExtnInterval interval = GetCreateExtnInterval(time);
            if (interval != null)
            {
                wasUpdated = interval.CreditConversation(record);
            }

            if (!wasUpdated)
            {
                return null;
            }

            return interval;
        }

        public virtual ExtnInterval CreditInterval(IRecord record)
        {
            Logger.Log(Level.Debug, "ExtnIntervalDataMgr does not implement a hanlder for IRecord: {0}", record);
            return null;
        }

        public ExtnInterval GetCreateExtnInterval(DateTime time)
        {
            var interval = GetCreateInterval(time, false);
            return interval as ExtnInterval;
        }

        public void CreditWorkTimer(DateTime startTime, int duration, CallDomain callDomain, AcdCallType callType)
        {
            ExtnInterval interval = GetCreateExtnInterval(startTime);
            if (interval != null)
            {
                interval.CreditWorktimer(duration, callDomain, callType);
            }
        }
    }
}
