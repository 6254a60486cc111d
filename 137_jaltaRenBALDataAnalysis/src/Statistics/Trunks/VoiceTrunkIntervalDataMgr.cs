/*
 * Turns a trunk's SMDR records into per-interval VoiceTrunkByPeriodData. CreditInterval classifies
 * each record by the first SMDR credit test that matches and adds counts and seconds to the
 * interval at the record time. It then marks the minutes the trunk was busy through
 * CreditTrunkBusy, which raises TrunkByPeriodChanged for each interval it touches. Requeued,
 * interflowed and unavailable records produce no interval data. Their seconds are held in
 * m_LastTimeTo and added to the time to answer or abandon of the next answered or abandoned
 * record.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Trunks
{
    public class VoiceTrunkIntervalDataMgr : IntervalDataMgr
    {
        /// <summary>
        /// One bit per minute bin of a 15-minute span, bin 0 to bin 14.
        /// </summary>
        private static readonly int [] m_TrunkBusyMask = {1,2,4,8,16,32,64,128,256,512,1024,2048,4096,8192,16384};
        public Trunk Trunk { get; set; }
        /// <summary>
        /// Seconds carried from requeued, interflowed or unavailable records until an ACD, non-ACD
        /// or abandoned record uses and resets them; outbound records leave it untouched.
        /// </summary>
        private int m_LastTimeTo = 0;
        public VoiceTrunkIntervalDataMgr(Trunk trunk) :
            base(trunk)
        {
            this.Trunk = trunk;
        }

        public event TrunkByPeriodChanged OnTrunkByPeriodChanged
        {
            add
            {
                this.onTrunkByPeriodChanged += value;
            }
            remove
            {
                this.onTrunkByPeriodChanged -= value;
            }
        }

        private event TrunkByPeriodChanged onTrunkByPeriodChanged;

        public VoiceTrunkByPeriodData GetCreateTrunkInterval(DateTime time)
        {
            return this.GetCreateInterval(time, false) as VoiceTrunkByPeriodData;
        }

        public VoiceTrunkByPeriodData CreditInterval(IRecord record)
        {
            ISMDRRecord smdrRecord = RecordHelper.SMDRCast(record);
            if (smdrRecord == null) return null;

            bool creditCall = false;
            int time = 0, outTime = 0;
            bool credited = false;
            VoiceTrunkByPeriodData data = null;
            IMedia media = this.Device.DeviceManager.GetMedia(this.Device.MediaServer.ID);

            // The tests run in a fixed order and only the first that returns true applies, so a
            // record matching several categories is counted once, under the earliest. Example: a
            // requeue reporting 20 s followed by an ACD answer with outTime 5 adds 25 to
            // ACDTimeToAns.
            if (smdrRecord.CreditAnswerACD(this.Device, ref creditCall, ref time, ref outTime))
            {
                data = this.GetCreateTrunkInterval(smdrRecord.Parser.RecordTime);
                if (data != null)
                {
                    if (creditCall)
                    {
                        data.ACDCount++;
                        data.ACDTimeToAns += this.m_LastTimeTo + outTime;
                    }
                    data.ACDDuration += time;
                    // Busy time covers both the wait (outTime) and the talk time.
                    this.CreditTrunkBusy(smdrRecord.Parser.RecordTime, outTime + time);
                    this.m_LastTimeTo = 0;
                    credited = true;
                }
            }
            else if (smdrRecord.CreditAnswerNonACD(this.Device, ref creditCall, ref time, ref outTime))
            {
                data = this.GetCreateTrunkInterval(smdrRecord.Parser.RecordTime);                
                if (data != null)
                {
                    if (creditCall)
                    {
                        data.NonACDCount++;
                        data.NonACDTimeToAns += this.m_LastTimeTo + outTime;
                    }
                    data.NonACDDuration += time;
                    this.CreditTrunkBusy(smdrRecord.Parser.RecordTime, outTime + time);
                    this.m_LastTimeTo = 0;
                    credited = true;
                }
            }
            else if (smdrRecord.CreditAnswerOutbound(this.Device, media, ref creditCall, ref time))
            {
                data = this.GetCreateTrunkInterval(smdrRecord.Parser.RecordTime);
                if (data != null)
                {
                    if (creditCall)
                    {
                        data.OutCount++;
                    }
                    var previousRecord = smdrRecord.PreviousRecord;
                    // If the previous record was a non-outbound call to this trunk, its total call
                    // seconds are reported instead of this record's time. This applies when that
                    // call is not abandoned, or when the media credits unanswered outbound calls.
                    if (this.TrunkHasPreviousUncountedDuration(previousRecord) && this.ShouldCreditPotentiallyAbandonedOutboundCall(previousRecord, media))
                    {
                        //Report previous call's duration (abandoned external trunk outbound call)
                        data.OutDuration += previousRecord.Parser.CallDurationTotalSecs;
                    }
                    else
                    {
                        data.OutDuration += time;
                    }
                    this.CreditTrunkBusy(smdrRecord.Parser.RecordTime, time);
                    credited = true; 
                }
            }
            else if (smdrRecord.CreditAbandonned(this.Device, ref creditCall, ref time))
            {
                data = this.GetCreateTrunkInterval(smdrRecord.Parser.RecordTime);
                if (data != null)
                {
                    // Abandoned records leave credited false, so no cost is applied below. They
                    // are counted whatever creditCall is.
                    data.AbandonCount++;
                    data.TimeToAbd += this.m_LastTimeTo + time;
                    this.CreditTrunkBusy(smdrRecord.Parser.RecordTime, time);
                    this.m_LastTimeTo = 0;
                }
            }
            else if (smdrRecord.CreditRequeued(this.Device, ref creditCall, ref time))
            {
                this.m_LastTimeTo += time;
                this.CreditTrunkBusy(smdrRecord.Parser.RecordTime, time);
            }
            else if (smdrRecord.CreditInterflowed(this.Device, ref creditCall, ref time))
            {
                int intflTime = 0;
                // An external ring group overflow takes the record's time to answer, and an
                // internal overflow or a non-ring-group call takes the reported time. Any other
                // ring group overflow adds zero.
                if (smdrRecord.IsExternalRingGroupOverflowCall)
                {
                    intflTime = smdrRecord.Parser.TimeToAnswerSecs;
                }
                else if (smdrRecord.IsInternalRingGroupOverflowCall || (!smdrRecord.IsRingGroupOverflowCall))
                {
                    intflTime = time;
                }
                this.m_LastTimeTo += intflTime;
                this.CreditTrunkBusy(smdrRecord.Parser.RecordTime, intflTime);
            }
            else if (smdrRecord.CreditUnavailable(this.Device, ref creditCall, ref time))
            {
                this.m_LastTimeTo += time;
                this.CreditTrunkBusy(smdrRecord.Parser.RecordTime, time);
            }


            // Cost is applied only to credited answered or outbound intervals. The record is
            // passed as CostedRecord, which is null when the record is not one.
            if((data != null) & credited)
            {
                data.CostInterval(record as CostedRecord,creditCall,time);
            }
            return data;

        }

        private bool ShouldCreditPotentiallyAbandonedOutboundCall(ISMDRRecord previousRecord, IMedia media)
        {
            return (previousRecord.IsAbandonedCall == false) || media.CreditNonAnsweredOutboundCalls;
        }

        private bool TrunkHasPreviousUncountedDuration(ISMDRRecord previousRecord)
        {
            return (previousRecord != null && (!previousRecord.IsOutboundCall && (previousRecord.CalledParty == this.Device)));
        }

        protected override IntervalData CreateIntervalData(DateTime date)
        {
            return new VoiceTrunkByPeriodData(this.Trunk, date);
        }

        private void CreditTrunkBusy(DateTime time, int busyDurSec)
        {
            // Worked example: a record at 10:07:40 busy for 100 s gives seconds 140, passes 3 (two
            // full minutes plus a partial one) and startBin 7, so bits 128, 256 and 512 are set.
            // Starting at minute 14, second 30, with 60 s gives passes 2: bit 16384 in this
            // interval, then bit 1 in the next.
            int seconds = busyDurSec + (int)time.Second;
            int passes = seconds / 60;
            if (seconds % 60 > 0)
                passes++;

            int startBin = (int)(time.Minute) % 15;
            DateTime rTime = time;
            VoiceTrunkByPeriodData rData = this.GetCreateTrunkInterval(rTime);
            for (int i = 0; i < passes; i++)
            {
                rData.BusyPeak1 |= VoiceTrunkIntervalDataMgr.m_TrunkBusyMask[startBin];
                startBin ++;
                if( startBin > 14)
                {
                    // Crossing bin 14 notifies listeners for the finished interval and moves to
                    // the one INTERVAL_DURATION later, restarting at bin 0.
                    rTime += IntervalData.INTERVAL_DURATION;
                    this.FireTrunkByPeriodChangedEvent(rData);
                    rData = this.GetCreateTrunkInterval(rTime);
                    startBin = 0;
                }
                
            }            
            // The last touched interval is always announced, even when passes is zero.
            this.FireTrunkByPeriodChangedEvent(rData);
        }

        private void FireTrunkByPeriodChangedEvent(VoiceTrunkByPeriodData data)
        {
            if (this.onTrunkByPeriodChanged != null && this.Device.StatisticManager != null)
            {
                // The event sender is this manager, while the args carry the owning trunk and the
                // media server's current SMDR time.
                this.onTrunkByPeriodChanged(this, new TrunkByPeriodChangedEventArgs(this.Device.StatisticManager.GetSMDRTimeByMedia(this.Device.MediaServer.ID), this.Trunk, data));
            }
        }
    }
}
