/*
 * Supplies the current time for one media from the statistics manager's ACD time for that media
 * ID, rather than from the local clock, through the TimeSource contract.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace jaltaRen.QueueControlLib
{
    public class LiveMediaServerTimeSource:TimeSource
    {
        private StatisticMgr statisticMgr;
        private string mediaId;

        public LiveMediaServerTimeSource(StatisticMgr statisticMgr, string mediaId)
        {
            this.statisticMgr = statisticMgr;
            this.mediaId = mediaId;
        }


        public DateTime CurrentTime
        {
            get { return statisticMgr.GetACDTimeByMedia(mediaId); }
        }
    }
}
