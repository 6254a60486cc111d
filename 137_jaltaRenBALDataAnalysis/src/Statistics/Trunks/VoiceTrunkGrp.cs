/*
 * Models a voice trunk group whose busy-minute statistics are fed by its member trunks' period
 * events. Load subscribes to every member's TrunkByPeriodChanged. Each event goes to a
 * VoiceTrunkGrpIntervalDataMgr, which updates the group interval for the same period, and Flush
 * then writes those intervals out at the media's SMDR time.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Trunks
{
    public class VoiceTrunkGrp : TrunkGrp
    {
        private VoiceTrunkGrpIntervalDataMgr m_IntervalData;

        public VoiceTrunkGrp(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(pKey, mediaServer, iD, name, deviceMgr)
        {
            this.m_IntervalData = new VoiceTrunkGrpIntervalDataMgr(this);
        }

        public override bool Load()
        {
            bool rVal;
            rVal = base.Load();
            // Each member is cast to VoiceTrunk, so a member of another type throws
            // InvalidCastException. Subscription happens whatever base.Load returned.
            foreach (VoiceTrunk vTrunk in this.Trunks.Values)
            {
                vTrunk.OnTrunkByPeriodChanged += new TrunkByPeriodChanged(t_OnTrunkByPeriodChanged);
            }
            return rVal;
        }

        public override bool Flush()
        {
            if (base.Flush() == false) return false;
            this.m_IntervalData.Flush(this.StatisticManager.GetSMDRTimeByMedia(this.GetMediaID()));
            return true;
        }

        private void t_OnTrunkByPeriodChanged(object caller, TrunkByPeriodChangedEventArgs args)
        {
            this.m_IntervalData.CreditInterval(args);
        }
      
    }
}
