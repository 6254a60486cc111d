/*
 * Drives one call that overflows from a ring group to a second ring group and is abandoned there,
 * then checks the statistics each group keeps. The test points ringGroup's overflow at
 * REP_RING_GROUP2 and feeds a fixed record sequence through InjectRecord. It then reads back the
 * cumulative QueueTotals, the rolling Last15Mins and Last60Mins windows, the per-interval queue
 * data and the talk and abandoned spectrums. Each record changes the state of ringGroup and
 * ringGroup2, so the assertions hold only for this exact sequence and order.
 */
using System;
using NUnit.Framework;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
   [TestFixture]
   internal partial class RingGroupByPeriodDataTests : RingGroupBase
    {
       [Test]
       public void RingGroupInterflowThenAbandonPeriod()
       {
          // Interflow is only expected because the overflow target is REP_RING_GROUP2, which is
          // the group checked through ringGroup2 below; pointing it elsewhere would move the
          // abandoned call out of ringGroup2's counts.
          ringGroup.OverflowPointID = REP_RING_GROUP2;
          ringGroup.RingingAlgorithm = RingAlgorithm.RoundRobin;
          // Records are applied strictly in the order given, and the short records without pipe
          // separators are interleaved with the pipe-separated ones. Inserting, removing or
          // reordering any record can change which group, window and interval an event is counted
          // in.
          InjectRecord("18R10134720140725");
          // These ten records match field for field except the value before the dash (1001 to
          // 1010), plus two further fields on the first one. There is one record per value, so
          // dropping one changes the set the group works with.
          InjectRecord("--y101347|82|1|49|1002-|291943140|3010|197|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1000||1000||0|");
          InjectRecord("--y101347|83|1|49|1001-|291903660|3010|197|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1000||1000||0|");
          InjectRecord("--y101347|83|1|49|1003-|291903660|3010|197|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1000||1000||0|");
          InjectRecord("--y101347|83|1|49|1004-|291903660|3010|197|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1000||1000||0|");
          InjectRecord("--y101347|83|1|49|1005-|291903660|3010|197|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1000||1000||0|");
          InjectRecord("--y101347|83|1|49|1006-|291903660|3010|197|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1000||1000||0|");
          InjectRecord("--y101347|83|1|49|1007-|291903660|3010|197|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1000||1000||0|");
          InjectRecord("--y101347|83|1|49|1008-|291903660|3010|197|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1000||1000||0|");
          InjectRecord("--y101347|83|1|49|1009-|291903660|3010|197|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1000||1000||0|");
          InjectRecord("--y101347|83|1|49|1010-|291903660|3010|197|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1000||1000||0|");
          // Same pattern as the block above: ten records with the same values 1001 to 1010, here
          // carried in a later field. The values must stay in step with the earlier block.
          InjectRecord("--y101347|84|1|49|1000-|287880052|3032|541|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1002|1002 RGE|||0|BBD450D22B6003E3CE50|||");
          InjectRecord("--y101347|85|1|49|1000-|287880052|3032|541|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1001|1001 RGE|||0|BBD450D22B6003E3CE50|||");
          InjectRecord("--y101347|85|1|49|1000-|287880052|3032|541|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1003|1003 RGE|||0|BBD450D22B6003E3CE50|||");
          InjectRecord("--y101347|85|1|49|1000-|287880052|3032|541|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1004|1004 RGE|||0|BBD450D22B6003E3CE50|||");
          InjectRecord("--y101347|85|1|49|1000-|287880052|3032|541|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1005|1005 RGE|||0|BBD450D22B6003E3CE50|||");
          InjectRecord("--y101347|85|1|49|1000-|287880052|3032|541|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1006|1006 RGE|||0|BBD450D22B6003E3CE50|||");
          InjectRecord("--y101347|85|1|49|1000-|287880052|3032|541|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1007|1007 RGE|||0|BBD450D22B6003E3CE50|||");
          InjectRecord("--y101347|85|1|49|1000-|287880052|3032|541|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1008|1008 RGE|||0|BBD450D22B6003E3CE50|||");
          InjectRecord("--y101347|85|1|49|1000-|287880052|3032|541|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1009|1009 RGE|||0|BBD450D22B6003E3CE50|||");
          InjectRecord("--y101347|85|1|49|1000-|287880052|3032|541|10|2191|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1010|1010 RGE|||0|BBD450D22B6003E3CE50|||");
          InjectRecord("39R10140820140725");
          // From here the records mention 7000 and 1100 alongside 1000. The first ring group's
          // figures below expect this call to count as an interflow, not as an answer or an ACD
          // call.
          InjectRecord("--y101407|86|1|49|7000-|290566756|3010|189|10|2192|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|1000||1000||0|7|9204|||||0|1000|BBD450D22B6003E3CE50|||7|9204|1100||1000||0|");
          InjectRecord("--y101407|87|1|49|1100-|287475556|3032|541|10|2192|10|9203|6103|6103|1000||2190|10667|6103|3|7|9204|7000||||0|BBD450D22B6003E3CE50|||");
          InjectRecord("--y101407|88|1|49|1000-|287880052|3032|553|6|2191|10|9203|6103|6103|||2190|10667|6103|3|7|9204|1100||||0|BBD450D22B6003E3CE50|||");
          // Ten shorter records again cover 1001 to 1010 after the interflow, keeping the same set
          // of values as the blocks above.
          InjectRecord("--y101407|89|1|49|1002-|291943140|3001|5|6|2191|0|BBD450D22B6003E3CE50|||");
          InjectRecord("--y101407|90|1|49|1001-|291903660|3001|5|6|2191|0|BBD450D22B6003E3CE50|||");
          InjectRecord("--y101407|90|1|49|1003-|291903660|3001|5|6|2191|0|BBD450D22B6003E3CE50|||");
          InjectRecord("--y101407|90|1|49|1004-|291903660|3001|5|6|2191|0|BBD450D22B6003E3CE50|||");
          InjectRecord("--y101407|90|1|49|1005-|291903660|3001|5|6|2191|0|BBD450D22B6003E3CE50|||");
          InjectRecord("--y101407|90|1|49|1006-|291903660|3001|5|6|2191|0|BBD450D22B6003E3CE50|||");
          InjectRecord("--y101407|90|1|49|1007-|291903660|3001|5|6|2191|0|BBD450D22B6003E3CE50|||");
          InjectRecord("--y101407|90|1|49|1008-|291903660|3001|5|6|2191|0|BBD450D22B6003E3CE50|||");
          InjectRecord("--y101407|90|1|49|1009-|291903660|3001|5|6|2191|0|BBD450D22B6003E3CE50|||");
          InjectRecord("--y101407|90|1|49|1010-|291903660|3001|5|6|2191|0|BBD450D22B6003E3CE50|||");
          // Together with the next records, this finishes the call at 7000 and 1100. After that,
          // ringGroup2 is expected to report one abandon with a time-to-abandon of 13.
          InjectRecord("42R10141120140725");
          InjectRecord("--y101420|91|1|49|1100-|287475556|3032|549|6|2192|10|9203|||||2190|10667||0|7|9204|7000||||0|BBD450D22B6003E3CE50|||");
          InjectRecord("--y101420|92|1|49|7000-|290566756|3001|5|6|2192|0|BBD450D22B6003E3CE50|||");
          InjectRecord("42R10142020140725");
          InjectRecord("42R10153120140725");
          // First checkpoint. On ringGroup, one interflow shows in the totals and in both rolling
          // windows, and every answer and abandon figure is zero. The arguments here put the
          // actual value first, unlike the interval checks further down.
          Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 1);
          Assert.AreEqual(ringGroup.QueueTotals.Answered, 0);
          Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 0);
          Assert.AreEqual(ringGroup.QueueTotals.InternalACDCount, 0);
          // AnswerPercent and AbandonPercent are both expected to be 0 on ringGroup, although it
          // handled a call; the interflowed call counts toward neither figure here.
          Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 0);
          Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
          Assert.AreEqual(ringGroup.QueueTotals.TotalTalk, 0);
          Assert.AreEqual(ringGroup.QueueTotals.ExternalACDDuration, 0);
          Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Answered, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDCount, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.InternalACDCount, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AnswerPercent, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Abandoned, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ShortAbandoned, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTTAbd, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AbandonedPerc, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 1);
          Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTalk, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDDuration, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTTAns, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Answered, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDCount, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.InternalACDCount, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AnswerPercent, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Abandoned, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ShortAbandoned, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTTAbd, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AbandonedPerc, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 1);
          Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTalk, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDDuration, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTTAns, 0);
          //REP_RING_GROUP2
          Assert.AreEqual(ringGroup2.QueueTotals.Answered, 0);
          // ringGroup2 is expected to hold the overflowed call as an abandon. One abandoned call
          // with no answered call gives AbandonPercent 100. The 13 in TotalTTAbd is that single
          // call's time to abandon, so the total and the average are the same here.
          Assert.AreEqual(ringGroup2.QueueTotals.ExternalACDCount, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.InternalACDCount, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.AnswerPercent, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.AbandonedCount,1);
          Assert.AreEqual(ringGroup2.QueueTotals.AbandonPercent, 100);
          Assert.AreEqual(ringGroup2.QueueTotals.TotalTTAbd, 13);
          Assert.AreEqual(ringGroup2.QueueTotals.InterflowCount, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.TotalTalk, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.ExternalACDDuration, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.TotalTTAns, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.Answered, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.ExternalACDCount, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.InternalACDCount, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.AnswerPercent, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.Abandoned, 1);
          // ShortAbandoned stays 0, so this abandon counts as a full abandon, not a short one; its
          // 13 also appears in TotalTTAbd for each window.
          Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.ShortAbandoned, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.TotalTTAbd, 13);
          Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.AbandonedPerc, 100);
          Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.Interflowed, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.TotalTalk, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.ExternalACDDuration, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.TotalTTAns, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.Answered, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.ExternalACDCount, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.InternalACDCount, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.AnswerPercent, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.Abandoned, 1);
          Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.ShortAbandoned, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.TotalTTAbd, 13);
          Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.AbandonedPerc, 100);
          Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.Interflowed, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.TotalTalk, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.ExternalACDDuration, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.TotalTTAns, 0);
          // This record moves processing far enough that the call drops out of Last15Mins but not
          // out of Last60Mins. The cumulative figures (InterflowCount, AbandonedCount,
          // AbandonPercent, TotalTTAbd) must not change.
          InjectRecord("42R10292120140725");
          Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 1);
          Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 0);
          Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 1);
          Assert.AreEqual(ringGroup2.QueueTotals.AbandonedCount, 1);
          Assert.AreEqual(ringGroup2.QueueTotals.AbandonPercent, 100);
          Assert.AreEqual(ringGroup2.QueueTotals.TotalTTAbd, 13);
          // On ringGroup2 the abandon leaves the 15-minute window at the same point the interflow
          // leaves ringGroup's. Last60Mins still shows 1 abandon, TotalTTAbd 13 and 100 percent.
          Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.Abandoned, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.Abandoned, 1);
          Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.ShortAbandoned, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.TotalTTAbd, 13);
          Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.AbandonedPerc, 100);
          // This record moves processing past the 60-minute window as well. Every rolling figure
          // on both groups should now be zero, while the cumulative totals stay at one interflow
          // and one abandon of 13.
          InjectRecord("42R11142120140725");
          Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 1);
          Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed,0);
          Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.AbandonedCount, 1);
          Assert.AreEqual(ringGroup2.QueueTotals.AbandonPercent, 100);
          Assert.AreEqual(ringGroup2.QueueTotals.TotalTTAbd, 13);
          Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.Abandoned, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.Abandoned, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.ShortAbandoned, 0);
          // Once the 60-minute window is empty, its TotalTTAbd and AbandonedPerc are expected to
          // fall to 0 rather than keep the last value. AbandonPercent in the totals stays at 100.
          Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.TotalTTAbd, 0);
          Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.AbandonedPerc, 0);

          // The same timestamp is passed to the previous, current and next interval lookups. The
          // event must sit only in the interval containing that time, with both neighbours empty,
          // so a wrong boundary calculation fails here.
          var queue15BeforeInterval = new DateTime(2014, 7, 25, 10, 13, 47);
          var queue15Data = ringGroup.IntervalData.GetCreatePreviousQueueInterval(queue15BeforeInterval);
          Assert.AreEqual(0, queue15Data.InterflowCount);
          Assert.AreEqual(0, queue15Data.AbandonCount);
          queue15Data = ringGroup2.IntervalData.GetCreatePreviousQueueInterval(queue15BeforeInterval);
          Assert.AreEqual(0, queue15Data.InterflowCount);
          Assert.AreEqual(0, queue15Data.AbandonCount);


          var queue15Interval = new DateTime(2014, 7, 25, 10, 13, 47);
          // In the interval holding the timestamp, ringGroup has only the interflow: ACDCount,
          // abandon, talk and answer figures are all 0.
          queue15Data = ringGroup.IntervalData.GetCreateQueueInterval(queue15Interval);
          Assert.AreEqual(0, queue15Data.ACDCount);
          Assert.AreEqual(0, queue15Data.AbandonCount);
          Assert.AreEqual(0, queue15Data.ExternalACDCount);
          Assert.AreEqual(0, queue15Data.ShortAbandonCount);
          Assert.AreEqual(0, queue15Data.TotalTTAbd);
          Assert.AreEqual(1, queue15Data.InterflowCount);
          Assert.AreEqual(0, queue15Data.TotalTalk);
          Assert.AreEqual(0, queue15Data.ExternalACDDuration);
          Assert.AreEqual(0, queue15Data.TotalTTAns);
          // In the same interval, ringGroup2 carries the abandon: AbandonCount 1, TotalTTAbd 13,
          // no short abandon and no interflow. The totals above give the same figures.
          queue15Data = ringGroup2.IntervalData.GetCreateQueueInterval(queue15Interval);
          Assert.AreEqual(0, queue15Data.ACDCount);
          Assert.AreEqual(1, queue15Data.AbandonCount);
          Assert.AreEqual(0, queue15Data.ExternalACDCount);
          Assert.AreEqual(0, queue15Data.ShortAbandonCount);
          Assert.AreEqual(13, queue15Data.TotalTTAbd);
          Assert.AreEqual(0, queue15Data.InterflowCount);
          Assert.AreEqual(0, queue15Data.TotalTalk);
          Assert.AreEqual(0, queue15Data.ExternalACDDuration);
          Assert.AreEqual(0, queue15Data.TotalTTAns);

          // The following interval must hold nothing for either group, so an event counted twice
          // or counted one interval late is caught here.
          var queue15NextInterval = new DateTime(2014, 7, 25, 10, 13, 47);
          queue15Data = ringGroup.IntervalData.GetCreateNextQueueInterval(queue15NextInterval);
          Assert.AreEqual(0, queue15Data.InterflowCount);
          Assert.AreEqual(0, queue15Data.AbandonCount);
          queue15Data = ringGroup2.IntervalData.GetCreateNextQueueInterval(queue15NextInterval);
          Assert.AreEqual(0, queue15Data.InterflowCount);
          Assert.AreEqual(0, queue15Data.AbandonCount);

          // The previous 15-minute spectrum intervals are checked only if they exist. If they do,
          // every bucket from 0 through MaxBuckets inclusive must be 0.
          var spec = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(queue15Interval.AddMinutes(-15), SpectrumTypes.Talk);
          if (spec != null)
          {
             for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.Talk].MaxBuckets; i++)
             {
                Assert.AreEqual(0,spec.GetColumn(i));
             }
          }
          spec = (QueueSpectrumData)ringGroup2.SpectrumDataMgr.GetIntervalIfExists(queue15Interval.AddMinutes(-15), SpectrumTypes.Abandoned);
          if (spec != null)
          {
             for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.Abandoned].MaxBuckets; i++)
             {
                Assert.AreEqual(0, spec.GetColumn(i));
             }
          }

          // The current interval's spectrum is used without a null check, so this test needs the
          // talk spectrum interval to exist for ringGroup. If it is missing, the first GetColumn
          // call throws.
          spec = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(queue15Interval, SpectrumTypes.Talk);
          // The loop stops before MaxBuckets. Buckets 0 to 4 must be 0 and every bucket from 5 up
          // to MaxBuckets minus 1 must be 1; the top bucket is checked on its own afterwards.
          for (int i = 0; i < ringGroup.Spectrums[SpectrumTypes.Talk].MaxBuckets; i++)
          {
             if (i >= 5)
             {
                Assert.AreEqual(1, spec.GetColumn(i));
             }
             else
             {
                Assert.AreEqual(0, spec.GetColumn(i));
             }
          }
          // The bucket at index MaxBuckets is expected to be 0, unlike the 1s just below it, so it
          // is asserted separately from the loop.
          Assert.AreEqual(0, spec.GetColumn(ringGroup.Spectrums[SpectrumTypes.Talk].MaxBuckets));
          // ringGroup2's abandoned spectrum follows the same shape with its threshold at index 4.
          // Buckets 0 to 3 are 0, buckets 4 to MaxBuckets minus 1 are 1, and the bucket at
          // MaxBuckets is 0. The loop bound is read from ringGroup's spectrum settings.
          spec = (QueueSpectrumData)ringGroup2.SpectrumDataMgr.GetIntervalIfExists(queue15Interval, SpectrumTypes.Abandoned);
          for (int i = 0; i < ringGroup.Spectrums[SpectrumTypes.Abandoned].MaxBuckets; i++)
          {
             if (i >= 4)
             {
                Assert.AreEqual(1, spec.GetColumn(i));
             }
             else
             {
                Assert.AreEqual(0, spec.GetColumn(i));
             }
          }
          Assert.AreEqual(0, spec.GetColumn(ringGroup.Spectrums[SpectrumTypes.Abandoned].MaxBuckets));

          // The next 15-minute spectrum intervals, if present, must be all zero through MaxBuckets
          // inclusive. As written, both the talk and the abandoned checks read ringGroup's
          // spectrum manager.
          spec = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(queue15Interval.AddMinutes(15), SpectrumTypes.Talk);
          if (spec != null)
          {
             for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.Talk].MaxBuckets; i++)
             {
                Assert.AreEqual(0,spec.GetColumn(i));
             }
          }
          spec = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(queue15Interval.AddMinutes(15), SpectrumTypes.Abandoned);
          if (spec != null)
          {
             for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.Abandoned].MaxBuckets; i++)
             {
                Assert.AreEqual(0,spec.GetColumn(i));
             }
          }

       }
   }
}
