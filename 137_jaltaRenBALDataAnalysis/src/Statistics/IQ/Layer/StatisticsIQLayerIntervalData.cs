/*
 * Counts, for each interval, the inbound calls that entered a menu layer, split into calls that
 * left through an exit code and calls that ended in the layer, and adds up total call seconds.
 * Flush saves the counts through the voice statistics stream and leaves the interval dirty when
 * saving fails.
 */
using System;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Sequencer;

namespace jaltaRen.BAL.DataAnalysis.Statistics.IQ.Layer
{
    public class StatisticsIQLayerIntervalData : IntervalData
    {
        private int m_NumberOfCallsEntered = 0;
        private int m_NumberOfCallsExited = 0;
        private int m_NumberOfCallsEndedInLayer = 0;
        private int m_TotalDurationSeconds = 0;

        public int NumberOfCallsEntered
        {
            get { return m_NumberOfCallsEntered; }
            set { m_NumberOfCallsEntered = value; this.Dirty = true; }
        }

        public int NumberOfCallsExited
        {
            get { return m_NumberOfCallsExited; }
            set { m_NumberOfCallsExited = value; this.Dirty = true; }
        }

        public int NumberOfCallsEndedInLayer
        {
            get { return m_NumberOfCallsEndedInLayer; }
            set { m_NumberOfCallsEndedInLayer = value; this.Dirty = true; }
        }

        public int TotalDurationSeconds
        {
            get { return m_TotalDurationSeconds; }
            set { m_TotalDurationSeconds = value; this.Dirty = true; }
        }

        public StatisticsIQLayerIntervalData(DateTime time, StatisticsIQLayer layer)
            : base(time, layer)
        {
            // Throws ArgumentException for any layer that is not an iQueueMenuNode, repeating the
            // data manager's check.
            if (layer.Type != DeviceTypes.iQueueMenuNode) throw new ArgumentException("layer must be of type iQueueMenuNode", "layer");
        }

        public override bool CreditInterval(IRecord record)
        {
            IQSMDRRecord iqsmdrRecord = record as IQSMDRRecord;

            if (iqsmdrRecord == null)
            {
                return false;
            }

            //Only Count inbound calls
            if (iqsmdrRecord.Parser.IsInboundCall)
            {
                NumberOfCallsEntered++;
                // Each inbound call increments exactly one of Exited and EndedInLayer, so as
                // counted here Entered equals their sum.
                if (iqsmdrRecord.ExitCode != null)
                {
                    NumberOfCallsExited++;
                }
                else
                {
                    NumberOfCallsEndedInLayer++;
                }
            }

            // Seconds are added for every IQ record, inbound or not. Example: an inbound 40-second
            // call with an exit code and an outbound 20-second call give Entered 1, Exited 1 and
            // TotalDurationSeconds 60.
            TotalDurationSeconds += iqsmdrRecord.Parser.CallDurationTotalSecs;

            return true;
        }

        /// <summary>
        /// Flushes to DB
        /// </summary>
        public override bool Flush()
        {
            // The dirty flag is cleared before the write and set again if the save fails, so a
            // failed save is retried.
            this.Dirty = false;

            bool flushed = false;
            try
            {
                // The stream update runs only after a successful base flush; if either step fails
                // or throws, the finally block restores the dirty flag before the exception
                // propagates.
                flushed = base.Flush() && Device.StatisticManager.VoiceDeviceStatStream.UpdateIQLayerByPeriodStats(this);
            }
            finally
            {
                if (!flushed)
                {
                    this.Dirty = true;
                }
            }
            return flushed;
        }
    }
}
