using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DNIS
{
    /// <summary>
    /// Keeps the IQ-only interval totals for a DNIS, separate from its ordinary interval data.
    /// </summary>
    public class VoiceIQDNISIntervalDataMgr : DnisIntervalDataMgr
    {
        /// <summary>
        /// Instantiate a new instance of Interval Data
        /// </summary>
        /// <param name="device">The owning Device for this interval</param>
        public VoiceIQDNISIntervalDataMgr(StatsDNIS device) : base(device) { }

        /// <summary>Gets or creates a new interval data instance of the given time from a queue</summary>
        /// <param name="time">The time of the interval to request</param>
        /// <returns>An existing or newly-created interval data for the given time</returns>
        public VoiceIQDNISIntervalData GetCreateIQDNISInterval(DateTime time)
        {
            // Returns null if the created interval is not a VoiceIQDNISIntervalData, which makes
            // CreditInterval return null.
            return GetCreateInterval(time, false) as VoiceIQDNISIntervalData;
        }

        /// <summary>Entry point for crediting Queue Interval Data and it's children</summary>
        /// <param name="record">The record to credit from</param>
        /// <returns>Returns the interval data if it credited the interval; otherwise, null.</returns>
        public DNISIntervalData CreditInterval(IRecord record)
        {
            bool b_CreditedIntervalData = false;
            VoiceIQDNISIntervalData o_QueueIntervalData = null;
            // Only SMDR records are credited; any other record type leaves the interval null and
            // returns null.
            if (RecordHelper.IsSMDR(record))
            {
                ISMDRRecord o_SMDR = RecordHelper.SMDRCast(record);
                // The interval is chosen by the SMDR record's own time, not the current time.
                o_QueueIntervalData = GetCreateIQDNISInterval(o_SMDR.Parser.RecordTime);

            }

            if (o_QueueIntervalData != null)
            {
                b_CreditedIntervalData = o_QueueIntervalData.CreditInterval(record);
            }

            // A null return means either no interval or nothing credited, so callers cannot tell
            // the two apart.
            if (!b_CreditedIntervalData)
                return null;

            return o_QueueIntervalData;
        }

        /// <summary>Creates the real queue interval data.</summary>
        /// <param name="date">The date.</param>
        protected override IntervalData CreateIntervalData(DateTime date)
        {
            return new VoiceIQDNISIntervalData(MyVoiceDnis, date);
        }
    }
}
