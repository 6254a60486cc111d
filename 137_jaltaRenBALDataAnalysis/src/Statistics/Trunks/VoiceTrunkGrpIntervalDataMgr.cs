/*
 * Keeps per-period busy-minute intervals for a trunk group and routes each member trunk's period
 * change to the matching one. CreditInterval finds or creates the interval at the event data's
 * IntervalTime and merges the trunk's data into it. CreateIntervalData makes new intervals
 * VoiceTrunkGrpBusyMinutesData, which lets the as-cast in GetCreateTrunkGrpInterval succeed.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;

using jaltaRen.Framework.Common.Logging;
namespace jaltaRen.BAL.DataAnalysis.Statistics.Trunks
{
    public class VoiceTrunkGrpIntervalDataMgr : IntervalDataMgr
    {
        public TrunkGrp TrunkGroup { get; set; }
        public VoiceTrunkGrpIntervalDataMgr(TrunkGrp trunkGrp)
            : base(trunkGrp)
        {
            this.TrunkGroup = trunkGrp;
        }

        public VoiceTrunkGrpBusyMinutesData CreditInterval(TrunkByPeriodChangedEventArgs args)
        {
            VoiceTrunkGrpBusyMinutesData interval = this.GetCreateTrunkGrpInterval(args.Data.IntervalTime);
            // A null result from the base lookup is returned to the caller without crediting.
            if (interval != null)
            {
                interval.CreditInterval(args.Data);
            }
            return interval;
        }

        public VoiceTrunkGrpBusyMinutesData GetCreateTrunkGrpInterval(DateTime time)
        {
            return this.GetCreateInterval(time, false) as VoiceTrunkGrpBusyMinutesData;
        }

        protected override IntervalData CreateIntervalData(DateTime date)
        {
            return new VoiceTrunkGrpBusyMinutesData(this.TrunkGroup, date);
        }
    }
}
