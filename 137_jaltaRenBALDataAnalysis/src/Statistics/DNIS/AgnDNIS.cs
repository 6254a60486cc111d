/*
 * Extends the statistics DNIS with a third interval manager and credits it from conversation
 * events. Each conversation goes through the base class first, then the interval manager, the
 * device-by-device manager and the IQ interval manager, in that order. Flush and ResetStats drive
 * the same three managers. Each gets the ACD time that StatisticManager returns for this DNIS's
 * media server, so all three run on one clock.
 */
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using System;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DNIS
{
    public class AgnDNIS : StatsDNIS
    {
        /// <summary>
        /// Created in the constructor after the base constructor has built IntervalData and
        /// DeviceByDevice; being readonly, it is never replaced.
        /// </summary>
        readonly VoiceIQDNISIntervalDataMgr m_IqIntervalData;

        public override bool IsCredittingEventBased
        {
            get { return true; }
        }

        public AgnDNIS(Guid pKey, MediaServer mediaID, string iD, string name, StatisticMgr deviceMgr) : base(pKey, mediaID, iD, name, deviceMgr)
        {            
            m_IqIntervalData = new VoiceIQDNISIntervalDataMgr(this);
        }

        public override void CreditConversation(ConvMetadata convMetadata)
        {
            base.CreditConversation(convMetadata);
            IntervalData.CreditConversationEvent(convMetadata);
            DeviceByDevice.CreditConversation(convMetadata);
            m_IqIntervalData.CreditConversationEvent(convMetadata);
        }

        /// <summary>
        /// If the base flush reports failure, none of the three managers is flushed and false is
        /// returned.
        /// </summary>
        public override bool Flush()
        {
            if (!base.Flush())
            {
                return false;
            }

            IntervalData.Flush(StatisticManager.GetACDTimeByMedia(MediaServer.ID));
            DeviceByDevice.Flush(StatisticManager.GetACDTimeByMedia(MediaServer.ID));
            m_IqIntervalData.Flush(StatisticManager.GetACDTimeByMedia(MediaServer.ID));

            return true;
        }

        public override void ResetStats()
        {
            if (IntervalData != null && StatisticManager != null)
            {
                IntervalData.ResetStats(StatisticManager.GetACDTimeByMedia(MediaServer.ID));
            }

            if (DeviceByDevice != null && StatisticManager != null)
            {
                DeviceByDevice.ResetStats(StatisticManager.GetACDTimeByMedia(MediaServer.ID));
            }

            if (m_IqIntervalData != null && StatisticManager != null)
            {
                m_IqIntervalData.ResetStats(StatisticManager.GetACDTimeByMedia(MediaServer.ID));
            }
        }
    }
}
