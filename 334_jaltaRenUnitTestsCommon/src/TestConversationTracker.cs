/*
 * A conversation tracker whose clock tests can pin and advance. SetTime pins the time and also
 * sets the ACD time of the time-keeping media if there is one. CurrentTime returns the pinned
 * time, or the base time until one is pinned. AdjustClock shifts the pinned time and the media's
 * ACD time by the same number of seconds.
 */
using System;
using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

namespace jaltaRen.UnitTests.Common
{
    public class TestConversationTracker : ConversationTracker
    {
        /// <summary>
        /// DateTime.MinValue means no time is pinned.
        /// </summary>
        DateTime mTime = DateTime.MinValue;
        public TestConversationTracker (jaltaRen.BAL.DataAnalysis.Statistics.StatisticMgr statsMgr):base(statsMgr)
        {
        }

        public  void SetTime(DateTime time)
        {
            mTime = time;
            if (this.TimeKeepingMedia != null)
            {
                TimeKeepingMedia.ACDTime = time;
            }
        }

        public override DateTime CurrentTime
        {
            get
            {
                if (mTime != DateTime.MinValue)
                {
                    return mTime;
                }
                else
                {
                    return base.CurrentTime;
                }
            }
        }

        public void AdjustClock(int seconds)
        {
            // If nothing is pinned yet, the current time is captured first; for example,
            // AdjustClock(30) with base time T pins T+30. The ACD time moves from its own value,
            // so it can differ from mTime unless SetTime aligned them.
            if (mTime == DateTime.MinValue) { mTime = CurrentTime; }
            mTime = mTime.AddSeconds(seconds);
            if (TimeKeepingMedia != null) 
            {
                TimeKeepingMedia.ACDTime = TimeKeepingMedia.ACDTime.AddSeconds(seconds);
            }
            
        }
    }
}
