/*
 * Tests a ring group's statistics by feeding it text records and then checking its lifetime
 * totals, its rolling windows, its stored interval data and its spectrum data. The fixture
 * inherits from RingGroupBase, and uses its shared ringGroup instance and InjectRecord method.
 * Every record therefore goes into the same ring group, in the order written. The single test
 * sends batches of records and asserts after set points how the totals and the 15- and 60-minute
 * windows change. It ends by reading the interval and spectrum data around a fixed timestamp, to
 * check that the abandoned call is stored in its own interval and not in the ones next to it.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.Common;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    [TestFixture]
    partial class RingGroupByPeriodDataTests : RingGroupBase
    {
        /// <summary>
        /// Checks that one abandoned call appears in the lifetime totals and in both rolling
        /// windows. As later records are injected, it leaves the 15-minute window first and the
        /// 60-minute window after that.
        /// </summary>
        [Test]
        public void RingGroupAbandonPeriod()
        {
            // The short-abandon threshold is set before the first record so that it is in place
            // for every record after it. With this value of 4, the asserts below expect the single
            // abandon, whose total time-to-abandon is 8, not to be counted as short.
            ringGroup.ShortAbdn = 4;
            // All records go to the same ringGroup in this exact order, and asserts sit between
            // some of the injections. Moving a line changes the state that each group of asserts
            // sees.
            InjectRecord("28R09122720140725");
            // Ten records of the same shape are sent one after another.
            InjectRecord("--y091227|33|1|49|1001-|291943140|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|");
            InjectRecord("--y091227|34|1|49|1002-|291903660|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|");
            InjectRecord("--y091227|35|1|49|1003-|291903660|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|");
            InjectRecord("--y091227|36|1|49|1004-|291903660|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|");
            InjectRecord("--y091227|37|1|49|1005-|291903660|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|");
            InjectRecord("--y091227|38|1|49|1006-|291903660|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|");
            InjectRecord("--y091227|39|1|49|1007-|291903660|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|");
            InjectRecord("--y091227|40|1|49|1008-|291903660|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|");
            InjectRecord("--y091227|41|1|49|1009-|291903660|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|");
            InjectRecord("--y091227|42|1|49|1010-|291903660|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|");
            // A second batch of ten records in a shorter form. Even after twenty records, the
            // totals asserted below show one abandoned call and no answered call.
            InjectRecord("--y091227|35|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|1001|1001 RGE|||0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091227|36|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|1002|1002 RGE|||0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091227|36|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|1003|1003 RGE|||0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091227|36|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|1004|1004 RGE|||0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091227|36|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|1005|1005 RGE|||0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091227|36|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|1006|1006 RGE|||0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091227|36|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|1007|1007 RGE|||0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091227|36|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|1008|1008 RGE|||0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091227|36|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|1009|1009 RGE|||0|BBD450D22B6003E2AED9|||");
            InjectRecord("--y091227|36|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|1010|1010 RGE|||0|BBD450D22B6003E2AED9|||");
            // Records like this one, with no leading dashes, separate the batches of dashed
            // records.
            InjectRecord("35R09123520140725");
            InjectRecord("--y091235|37|1|49|1000-|287880052|3032|549|6|2181|10|9203|||||2180|10663||0|7|9204|||||0|BBD450D22B6003E2AED9|||");

            InjectRecord("--y091235|38|1|49|1001-|291943140|3001|5|6|2181|0|BBD450D22B6003E2AED9|||");

            InjectRecord("--y091235|39|1|49|1002-|291903660|3001|5|6|2181|0|BBD450D22B6003E2AED9|||");

            InjectRecord("--y091235|39|1|49|1003-|291903660|3001|5|6|2181|0|BBD450D22B6003E2AED9|||");

            InjectRecord("--y091235|39|1|49|1004-|291903660|3001|5|6|2181|0|BBD450D22B6003E2AED9|||");

            InjectRecord("--y091235|39|1|49|1005-|291903660|3001|5|6|2181|0|BBD450D22B6003E2AED9|||");

            InjectRecord("--y091235|39|1|49|1006-|291903660|3001|5|6|2181|0|BBD450D22B6003E2AED9|||");

            InjectRecord("--y091235|39|1|49|1007-|291903660|3001|5|6|2181|0|BBD450D22B6003E2AED9|||");

            InjectRecord("--y091235|39|1|49|1008-|291903660|3001|5|6|2181|0|BBD450D22B6003E2AED9|||");

            InjectRecord("--y091235|39|1|49|1009-|291903660|3001|5|6|2181|0|BBD450D22B6003E2AED9|||");

            InjectRecord("--y091235|39|1|49|1010-|291903660|3001|5|6|2181|0|BBD450D22B6003E2AED9|||");

            // After this record the first set of asserts runs. Every figure is zero at this point
            // except the abandon fields.
            InjectRecord("35R09183520140725");
            // Lifetime totals: nothing is answered or sent to ACD, so AnswerPercent is 0 and every
            // talk, answer and ACD duration stays 0.
            Assert.AreEqual(ringGroup.QueueTotals.Answered, 0);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.InternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.AbandonedCount, 1);
            Assert.AreEqual(ringGroup.QueueTotals.ShortAbandonedCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTTAbd, 8);
            // With one abandon and nothing answered, the test expects 100 here, while
            // AnswerPercent above is 0.
            Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTalk, 0);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDDuration, 0);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 0);

            // At this point the 15-minute window must hold the same figures as the lifetime
            // totals. Some of its members have different names: Abandoned, ShortAbandoned,
            // AbandonedPerc and Interflowed.
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Answered, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.InternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AnswerPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Abandoned, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ShortAbandoned, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTTAbd, 8);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AbandonedPerc, 100);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTalk, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDDuration, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTTAns, 0);

            // The 60-minute window matches as well, so right after the batches all three views
            // agree.
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Answered, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.InternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AnswerPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Abandoned, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ShortAbandoned, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTTAbd, 8);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AbandonedPerc, 100);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTalk, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDDuration, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTTAns, 0);

            // Only this injection happens between the previous asserts and the next ones, so this
            // record is what changes the windows. Afterwards the abandon is gone from the
            // 15-minute window but is still in the 60-minute window.
            InjectRecord("35R09273620140725");

            // Every 15-minute field is back to zero, including AbandonedPerc. An empty window
            // therefore reports 0 percent and does not keep the earlier 100.
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Answered, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.InternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AnswerPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Abandoned, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ShortAbandoned, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTTAbd, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AbandonedPerc, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTalk, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDDuration, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTTAns, 0);

            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Answered, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.InternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AnswerPercent, 0);
            // The 60-minute window still holds the abandon, with its time-to-abandon of 8 and its
            // 100 percent.
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Abandoned, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ShortAbandoned, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTTAbd, 8);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AbandonedPerc, 100);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTalk, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDDuration, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTTAns, 0);

            // After this later record both rolling windows are empty. The interval data checked
            // further down still holds the call.
            InjectRecord("35R10123620140725");


            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Answered, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.InternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AnswerPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Abandoned, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ShortAbandoned, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTTAbd, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AbandonedPerc, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTalk, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDDuration, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTTAns, 0);

            // Last60Mins is now zero as well, so the two windows empty at different steps, and the
            // shorter one empties first.
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Answered, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.InternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AnswerPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Abandoned, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ShortAbandoned, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTTAbd, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AbandonedPerc, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTalk, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDDuration, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTTAns, 0);

            // The interval and spectrum lookups below are keyed on this timestamp. The cur checks
            // pass only if the abandon was stored under the interval this time falls in.
            var dt1 = new DateTime(2014, 7, 25, 9, 12, 27);
            // The interval before dt1 must hold no abandon, so the call is not counted in the
            // neighbouring earlier interval.
            var prev = ringGroup.IntervalData.GetCreatePreviousQueueInterval(dt1);
            Assert.AreEqual(0, prev.AbandonCount);
            // This interval still holds the abandon after both rolling windows have emptied. The
            // stored interval counts therefore do not depend on Last15Mins or Last60Mins being
            // reset.
            var cur = ringGroup.IntervalData.GetCreateQueueInterval(dt1);
            Assert.AreEqual(cur.ACDCount, 0);
            Assert.AreEqual(1, cur.AbandonCount);
            Assert.AreEqual(cur.ExternalACDCount, 0);
            Assert.AreEqual(cur.ShortAbandonCount, 0);
            Assert.AreEqual(cur.TotalTTAbd, 8);
            Assert.AreEqual(cur.InterflowCount, 0);
            Assert.AreEqual(cur.TotalTalk, 0);
            Assert.AreEqual(cur.ExternalACDDuration, 0);
            Assert.AreEqual(cur.TotalTTAns, 0);
            // The interval after dt1 must also hold no abandon.
            var next = ringGroup.IntervalData.GetCreateNextQueueInterval(dt1);
            Assert.AreEqual(0, next.AbandonCount);

            // The Talk spectrum interval 15 minutes earlier may not exist. If it does, every
            // column from 0 through MaxBuckets inclusive must be zero, which is why this loop uses
            // <=.
            var qs = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(dt1.AddMinutes(-15), SpectrumTypes.Talk);
            if (qs != null)
                for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.Talk].MaxBuckets; ++i)
                    Assert.AreEqual(0, qs.GetColumn(i));

            // This interval is not null-checked, so the test needs it to exist. If the lookup
            // returns null, the GetColumn call throws NullReferenceException and the test fails.
            qs = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(dt1, SpectrumTypes.Talk);
            // Columns 0 and 1 must be 0, and every column from 2 up to MaxBuckets - 1 must be 1.
            // For example, with MaxBuckets of 5, columns 0 and 1 read 0 and columns 2 to 4 read 1.
            // The loop stops before MaxBuckets, so that column is checked on its own below.
            for (int i = 0; i < ringGroup.Spectrums[SpectrumTypes.Talk].MaxBuckets; ++i)
                if (i < 2)
                    Assert.AreEqual(0, qs.GetColumn(i));
                else
                    Assert.AreEqual(1, qs.GetColumn(i));
            Assert.AreEqual(0, qs.GetColumn(ringGroup.Spectrums[SpectrumTypes.Talk].MaxBuckets)); // the overflow bucket of this spectrum must stay empty

            // The same optional check for the interval 15 minutes later: it may be absent, but if
            // it exists all MaxBuckets + 1 columns must be zero.
            qs = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(dt1.AddMinutes(15), SpectrumTypes.Talk);
            if (qs != null)
                for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.Talk].MaxBuckets; ++i)
                    Assert.AreEqual(0, qs.GetColumn(i));
        }
    }
}
