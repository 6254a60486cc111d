/*
 * Finds or creates the layer's interval for a record's time and credits the record there, creating
 * a StatisticsIQLayerIntervalData for each new interval.
 */
using System;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Statistics.IQ.Layer
{
    public class StatisticsIQLayerDataMgr : IntervalDataMgr
    {
        public StatisticsIQLayer Layer { get; set; }

        public StatisticsIQLayerDataMgr(StatisticsIQLayer layer)
            : base(layer)
        {
            this.Layer = layer;

            // The type check runs after the base constructor and the Layer assignment have already
            // taken the layer.
            if (layer.Type != DeviceTypes.iQueueMenuNode) throw new ArgumentException("layer must be of type iQueueMenuNode", "layer");
        }

        public IntervalData CreditInterval(IRecord record)
        {
            bool success = false;

            IQSMDRRecord iqsmdrRecord = record as IQSMDRRecord;

            // The interval is chosen by the parser's RecordTime, so the record must be an
            // IQSMDRRecord; StatisticsIQLayer calls this only after IsIQSMDR is true.
            IntervalData data = GetCreateInterval(iqsmdrRecord.Parser.RecordTime);

            if (data != null)
            {
                success = data.CreditInterval(record);
            }

            // Returns null both when no interval is available and when the interval declines the
            // record.
            if (false == success) return null;

            return data;
        }

        protected override IntervalData CreateIntervalData(DateTime date)
        {
            return new StatisticsIQLayerIntervalData(date, Layer);
        }
    }
}
