/*
 * Costs SMDR call records into this employee's time intervals. A record qualifies only if it is a
 * CostedRecord, casts to SMDR, is accepted by one of four answer or abandon checks for this
 * device, and involves the employee as called, calling or third party on a costed extension.
 * Qualifying records are costed into the interval for the record time, and that interval is
 * returned. Anything else returns null.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallAccounting;

namespace jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee
{
    public class StatisticsEmployeeIntervalDataMgr : IntervalDataMgr
    {
        public StatisticsEmployeeIntervalDataMgr(Employee employee) : base(employee) { }

        public IntervalData CreditInterval(IRecord record)
        {
            IntervalData interval = null;
            if (record is CostedRecord)
            {
                ISMDRRecord smdr = RecordHelper.SMDRCast(record);

                if (smdr == null)
                    return null;

                int duration = 0;
                bool internalcall = false;
                // No media is known here, so null is passed to the outbound check.
                IMedia media = null;
                // Short-circuits: the first check that accepts the record fills internalcall and
                // duration, and the later checks are not called.
                if (smdr.CreditAnswerACD(Device, ref internalcall, ref duration) ||
                    smdr.CreditAnswerNonACD(Device, ref internalcall, ref duration) ||
                    smdr.CreditAnswerOutbound(Device, media, ref internalcall, ref duration) ||
                    smdr.CreditAbandonned(Device, ref internalcall, ref duration))
                {
                    // The employee must be on the matching side of the call and that side's
                    // extension must exist and be costed.
                    if (((smdr.CalledEmployee == Device) && (smdr.CalledExtn != null) && smdr.CalledExtn.IsCosted) ||
                        ((smdr.CallingEmployee == Device) && (smdr.CallingExtn != null) && smdr.CallingExtn.IsCosted) ||
                        ((smdr.ThirdEmployee == Device) && (smdr.ThirdExtn != null) && smdr.ThirdExtn.IsCosted))
                    {
                        interval = GetCreateInterval(smdr.Parser.RecordTime, false);
                        CostedRecord cTemp = record as CostedRecord;
                        if (interval != null)
                        {
                            interval.CostInterval(cTemp, internalcall, duration);
                        }
                    }
                }
            }
            return interval;
        }

        /// <summary>
        /// Each new interval is tied to this manager's device.
        /// </summary>
        override protected IntervalData CreateIntervalData(DateTime date)
        {
            return new IntervalData(date, this.Device);
        }
    }
}
