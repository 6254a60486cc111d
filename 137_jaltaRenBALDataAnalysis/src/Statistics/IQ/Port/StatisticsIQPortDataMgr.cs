/*
 * Maps IQ SMDR records to the port's intervals by record time and creates a
 * StatisticsIQPortIntervalData for each new interval, following the layer manager but without a
 * device-type check.
 */
using System;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Engine;

namespace jaltaRen.BAL.DataAnalysis.Statistics.IQ.Port
{
    public class StatisticsIQPortDataMgr : IntervalDataMgr
    {
        public StatisticsIQPort Port { get; set; }

        public StatisticsIQPortDataMgr(StatisticsIQPort port)
            : base(port)
        {
            this.Port = port;
        }

        /// <summary>
        /// Returns the credited interval, or null when none is available or it declines the record;
        /// the record must be an IQSMDRRecord, because its parser time is read directly.
        /// </summary>
        public IntervalData CreditInterval(IRecord record)
        {
            bool success = false;
            IQSMDRRecord iqsmdrRecord = record as IQSMDRRecord;
            IntervalData data = GetCreateInterval(iqsmdrRecord.Parser.RecordTime);

            if (data != null)
            {
                success = data.CreditInterval(record);
            }

            if (false == success) return null;

            return data;
        }

        protected override IntervalData CreateIntervalData(DateTime date)
        {
            // Each new interval is bound to the owning port passed to the constructor.
            return new StatisticsIQPortIntervalData(date, Port);
        }
    }
}
