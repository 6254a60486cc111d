/*
 * Finds or creates the time-interval bucket of one VoiceDNIS and credits a record or a call to it.
 * ACD records are bucketed by the statistic manager's ACD time for the record's media. SMDR
 * records are bucketed by the parser's RecordTime and wrapped in AdvancedInspection start and
 * finish calls. Both CreditInterval overloads return the interval only when crediting succeeded,
 * and null otherwise. The CreateIntervalData override makes the base create VoiceDNISIntervalData
 * buckets.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Sequencer;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DNIS
{
    public class VoiceDNISIntervalDataMgr : IntervalDataMgr
    {
        public VoiceDNIS MyVoiceDnis { get; set; }

        [ExcludeFromCodeCoverage]
        public VoiceDNISIntervalDataMgr(VoiceDNIS queue)
            : base(queue)
        {
            // The same object is handed to the base and kept here typed as VoiceDNIS.
            MyVoiceDnis = queue;
        }

        public VoiceDNISIntervalData GetCreateDNISInterval(DateTime time)
        {
            // The as-cast yields null if the base returns another interval type;
            // CreateIntervalData below makes it VoiceDNISIntervalData.
            return GetCreateInterval(time) as VoiceDNISIntervalData;
        }

        public VoiceDNISIntervalData CreditInterval(IRecord record)
        {
            bool creditSucceeded = false;
            VoiceDNISIntervalData creditInterval = null;
            bool AdvancedInspection = false;

            if (RecordHelper.IsACD(record))
            {
                // Without a statistic manager an ACD record finds no interval, so the method
                // returns null.
                if (Device.StatisticManager != null)
                    creditInterval = GetCreateDNISInterval(Device.StatisticManager.GetACDTimeByMedia(record.Media.ID));
            }
            else if (RecordHelper.IsSMDR(record))
            {
                ISMDRRecord smdrRecord = RecordHelper.SMDRCast(record);
                creditInterval = GetCreateDNISInterval(smdrRecord.Parser.RecordTime);
                // Only SMDR records are reported to AdvancedInspection.
                AdvancedInspection = true;
            }

            if (creditInterval != null)
            {
                if (AdvancedInspection)
                    Global.AdvancedInspection.CreditStarting((DNISDigits)MyVoiceDnis, creditInterval);
                creditSucceeded = creditInterval.CreditInterval(record);
                if (AdvancedInspection)
                    Global.AdvancedInspection.CreditFinished((DNISDigits)MyVoiceDnis, creditInterval);
            }
            // Also null for a record that is neither ACD nor SMDR, since no interval is chosen.
            return !creditSucceeded ? null : creditInterval;
        }

        public VoiceDNISIntervalData CreditInterval(Call call)
        {
            bool creditSucceeded = false;

            // Inbound call must not be null, this is a media call with SMDR
            // - There should only be one smdr record so never worry about GetNextInbound

            ISMDRRecord smdrRecord = call.GetFirstInboundRecord() as ISMDRRecord;
            // A call whose first inbound record is not SMDR is not credited.
            if (smdrRecord == null)
            {
                return null;
            }

            VoiceDNISIntervalData creditInterval = GetCreateDNISInterval(smdrRecord.Parser.RecordTime);
            if (creditInterval != null)
            {
                creditSucceeded = creditInterval.CreditInterval(call);
            }
            return !creditSucceeded ? null : creditInterval;
        }

        /// <summary>
        /// Called by the base when no interval exists for the given time.
        /// </summary>
        protected override IntervalData CreateIntervalData(DateTime date)
        {
            return new VoiceDNISIntervalData(MyVoiceDnis, date);
        }
    }
}
