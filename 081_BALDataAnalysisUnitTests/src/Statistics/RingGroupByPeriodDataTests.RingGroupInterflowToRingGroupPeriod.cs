/*
 * Feeds a scripted sequence of raw records through InjectRecord into the ring group analysis
 * shared via RingGroupBase, with ringGroup's overflow point set to REP_RING_GROUP2. It then checks
 * that the call is counted as an interflow on ringGroup and as an answered external ACD call on
 * ringGroup2. The checks cover cumulative QueueTotals, the Last15Mins and Last60Mins rolling
 * windows, per-interval queue data and spectrum buckets. Time-change records are injected between
 * groups of assertions, so each group depends on the clock position reached by the records before
 * it; reordering the records or the assertions changes what is expected.
 */
namespace BAL.DataAnalysis.UnitTests.Statistics
{
    #region using

    using System;
    using NUnit.Framework;
    using jaltaRen.BAL;
    using jaltaRen.BAL.DataAnalysis;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

    #endregion

    /// <summary>
    /// Tests for Ring Groups.
    /// </summary>
    internal partial class RingGroupByPeriodDataTests : RingGroupBase
    {
        /// <summary>
        /// Runs a few records to test interflows.
        /// </summary>
        [Test]
        public void RingGroupInterflowToRingGroupPeriod()
        {
            //
            // This tests the interflow to the ring group
            //
            ringGroup.OverflowPointID = REP_RING_GROUP2;

            //
            // First inflight record
            //
            InjectRecord("92R11500020140811");
            // The ten records starting here are identical except for one field, which steps
            // through ten values; the ten after them repeat those same values in a later field,
            // and the analysis state builds up record by record in this order.
            InjectRecord("--y115256|48|1|49|1001-|339398884|3010|197|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1000||1000||0|");
            InjectRecord("--y115256|48|1|49|1002-|339398884|3010|197|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1000||1000||0|");
            InjectRecord("--y115256|48|1|49|1003-|339398884|3010|197|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1000||1000||0|");
            InjectRecord("--y115256|48|1|49|1004-|339398884|3010|197|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1000||1000||0|");
            InjectRecord("--y115256|48|1|49|1005-|339398884|3010|197|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1000||1000||0|");
            InjectRecord("--y115256|48|1|49|1006-|339398884|3010|197|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1000||1000||0|");
            InjectRecord("--y115256|48|1|49|1007-|339398884|3010|197|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1000||1000||0|");
            InjectRecord("--y115256|48|1|49|1008-|339398884|3010|197|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1000||1000||0|");
            InjectRecord("--y115256|48|1|49|1009-|339398884|3010|197|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1000||1000||0|");
            InjectRecord("--y115256|48|1|49|1010-|339398884|3010|197|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1000||1000||0|");
            // This second block of ten reuses the ten values from the block above, one per record,
            // in a later field position.
            InjectRecord("--y115256|49|1|49|1000-|331146604|3032|541|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1001|Robin2 Hale|||0|DD383541FC9F01F57496|||");
            InjectRecord("--y115256|49|1|49|1000-|331146604|3032|541|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1002|Robin2 Hale|||0|DD383541FC9F01F57496|||");
            InjectRecord("--y115256|49|1|49|1000-|331146604|3032|541|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1003|Robin2 Hale|||0|DD383541FC9F01F57496|||");
            InjectRecord("--y115256|49|1|49|1000-|331146604|3032|541|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1004|Robin2 Hale|||0|DD383541FC9F01F57496|||");
            InjectRecord("--y115256|49|1|49|1000-|331146604|3032|541|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1005|Robin2 Hale|||0|DD383541FC9F01F57496|||");
            InjectRecord("--y115256|49|1|49|1000-|331146604|3032|541|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1006|Robin2 Hale|||0|DD383541FC9F01F57496|||");
            InjectRecord("--y115256|49|1|49|1000-|331146604|3032|541|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1007|Robin2 Hale|||0|DD383541FC9F01F57496|||");
            InjectRecord("--y115256|49|1|49|1000-|331146604|3032|541|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1008|Robin2 Hale|||0|DD383541FC9F01F57496|||");
            InjectRecord("--y115256|49|1|49|1000-|331146604|3032|541|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1009|Robin2 Hale|||0|DD383541FC9F01F57496|||");
            InjectRecord("--y115256|49|1|49|1000-|331146604|3032|541|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1010|Robin2 Hale|||0|DD383541FC9F01F57496|||");
            // The remaining records carry a later prefix value than the two blocks above; the
            // assertions expect the sequence as a whole to yield exactly one interflow on
            // ringGroup and one answered call on ringGroup2.
            InjectRecord("--y115317|50|1|49|7000-|339167996|3010|189|10|408|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1000||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1100||1000||0|");
            InjectRecord("--y115317|51|1|49|1100-|338898068|3032|541|10|408|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|7000|casey moreno|||0|DD383541FC9F01F57496|||");
            InjectRecord("--y115317|52|1|49|1000-|331146604|3032|553|6|407|10|9203|1997302|7.RGE|||406|61|7.RGE|3|7|9204|1100||||0|DD383541FC9F01F57496|||");
            // These ten short records again take one each of the ten values used in the first
            // block.
            InjectRecord("--y115317|53|1|49|1001-|339398884|3001|5|6|407|0|DD383541FC9F01F57496|||");
            InjectRecord("--y115317|53|1|49|1002-|339398884|3001|5|6|407|0|DD383541FC9F01F57496|||");
            InjectRecord("--y115317|53|1|49|1003-|339398884|3001|5|6|407|0|DD383541FC9F01F57496|||");
            InjectRecord("--y115317|53|1|49|1004-|339398884|3001|5|6|407|0|DD383541FC9F01F57496|||");
            InjectRecord("--y115317|53|1|49|1005-|339398884|3001|5|6|407|0|DD383541FC9F01F57496|||");
            InjectRecord("--y115317|53|1|49|1006-|339398884|3001|5|6|407|0|DD383541FC9F01F57496|||");
            InjectRecord("--y115317|53|1|49|1007-|339398884|3001|5|6|407|0|DD383541FC9F01F57496|||");
            InjectRecord("--y115317|53|1|49|1008-|339398884|3001|5|6|407|0|DD383541FC9F01F57496|||");
            InjectRecord("--y115317|53|1|49|1009-|339398884|3001|5|6|407|0|DD383541FC9F01F57496|||");
            InjectRecord("--y115317|53|1|49|1010-|339398884|3001|5|6|407|0|DD383541FC9F01F57496|||");
            InjectRecord("--y115321|54|1|49|1100-|338898068|3032|545|6|408|10|9203|1997302|7.RGE|||406|61|7.RGE|3|7|9204|7000|casey moreno|||408|DD383541FC9F01F57496|||");
            InjectRecord("--y115321|55|1|49|7000-|339167996|3005|78|2|408|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|7000|casey moreno|1000||0|DD383541FC9F01F57496|||");
            // This is the last call record before the first time-change record, so every event the
            // windowed totals are checked against has been injected by this point.
            InjectRecord("--y115326|56|1|49|7000-|339167996|3001|10|6|408|0|DD383541FC9F01F57496|||");

            //
            // Change the time
            //
            InjectRecord("93R11533220140811");

            //
            // Check the ring group totals.
            //
            Assert.AreEqual(ringGroup.QueueTotals.Answered, 0);
            // The call that interflowed out of ringGroup is not counted as an external ACD call on
            // ringGroup itself.
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 0);
            // With zero answered calls the percentage comes out as 0 rather than failing on an
            // empty count.
            Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
            // Although many records were injected, the single interflowed call counts exactly
            // once.
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 1);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTalk, 0);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDDuration, 0);

            //
            // Last 15 Minutes
            //
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Answered, 0);
            // The windowed totals use their own property names (AbandonedPerc, Interflowed) rather
            // than the QueueTotals names (AbandonPercent, InterflowCount), so both spellings must
            // be kept in step if either type changes.
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AnswerPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AbandonedPerc, 0);
            // After the first clock step the interflow still falls inside the 15-minute window.
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTalk, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDDuration, 0);

            //
            // Last 60 Minutes
            //
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Answered, 0);
            // The 60-minute window matches the 15-minute one here because the events fall inside
            // both windows at this clock position.
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AnswerPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AbandonedPerc, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTalk, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDDuration, 0);

            //
            // Check the ring group 2 totals.
            //
            Assert.AreEqual(ringGroup2.QueueTotals.Answered, 1);
            // On ringGroup2 the one answered call is also the one external ACD call, so both
            // counts are 1.
            Assert.AreEqual(ringGroup2.QueueTotals.ExternalACDCount, 1);
            // 1 answered out of 1 gives 1 / 1 × 100 = 100.
            Assert.AreEqual(ringGroup2.QueueTotals.AnswerPercent, 100);
            Assert.AreEqual(ringGroup2.QueueTotals.AbandonPercent, 0);
            // The interflow is charged only to the group it left, so the receiving group shows 0.
            Assert.AreEqual(ringGroup2.QueueTotals.InterflowCount, 0);
            // TotalTalk and ExternalACDDuration are both 5 because the only talk time comes from
            // the single external ACD call.
            Assert.AreEqual(ringGroup2.QueueTotals.TotalTalk, 5);
            Assert.AreEqual(ringGroup2.QueueTotals.ExternalACDDuration, 5);

            //
            // Last 15 Minutes
            //
            Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.Answered, 1);
            // The 15-minute window on ringGroup2 holds the same single answered call as the
            // cumulative totals at this point.
            Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.ExternalACDCount, 1);
            Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.AnswerPercent, 100);
            Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.AbandonedPerc, 0);
            Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.Interflowed, 0);
            Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.TotalTalk, 5);
            Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.ExternalACDDuration, 5);

            //
            // Last 60 Minutes
            //
            Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.Answered, 1);
            // The 60-minute window repeats the same figures as the 15-minute window before any
            // event has aged out.
            Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.ExternalACDCount, 1);
            Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.AnswerPercent, 100);
            Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.AbandonedPerc, 0);
            Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.Interflowed, 0);
            Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.TotalTalk, 5);
            Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.ExternalACDDuration, 5);

            //
            // Change the time again.
            //
            InjectRecord("92R12082720140811");

            //
            // Check the ring group totals.
            //
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 1);
            // After the second clock step the interflow has aged out of the 15-minute window but
            // not the 60-minute one, while the cumulative InterflowCount stays at 1.
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 1);

            //
            // Check the ring group 2 totals.
            //
            Assert.AreEqual(ringGroup2.QueueTotals.Answered, 1);
            // Cumulative totals on ringGroup2 do not decay when the clock moves; only the rolling
            // windows do.
            Assert.AreEqual(ringGroup2.QueueTotals.ExternalACDCount, 1);
            Assert.AreEqual(ringGroup2.QueueTotals.AnswerPercent, 100);
            Assert.AreEqual(ringGroup2.QueueTotals.TotalTalk, 5);
            Assert.AreEqual(ringGroup2.QueueTotals.ExternalACDDuration, 5);

            //
            // Last 15 Minutes
            //
            Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.Answered, 0);
            // Once the 15-minute window is empty every field in it, including AnswerPercent, reads
            // 0.
            Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.ExternalACDCount, 0);
            Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.AnswerPercent, 0);
            Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.TotalTalk, 0);
            Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.ExternalACDDuration, 0);

            //
            // Last 60 Minutes
            //
            Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.Answered, 1);
            // The 60-minute window still holds the answered call, so its figures match the
            // cumulative totals.
            Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.ExternalACDCount, 1);
            Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.AnswerPercent, 100);
            Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.TotalTalk, 5);
            Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.ExternalACDDuration, 5);

            //
            // Change the time again.
            //
            InjectRecord("92R12532720140811");

            //
            // Check the ring group totals.
            //
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 1);
            // After the third clock step the interflow has left the 60-minute window too, yet the
            // cumulative count is unchanged.
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 0);

            //
            // Check the ring group 2 totals.
            //
            Assert.AreEqual(ringGroup2.QueueTotals.Answered, 1);
            // The cumulative figures on ringGroup2 are still the same after all three clock steps.
            Assert.AreEqual(ringGroup2.QueueTotals.ExternalACDCount, 1);
            Assert.AreEqual(ringGroup2.QueueTotals.AnswerPercent, 100);
            Assert.AreEqual(ringGroup2.QueueTotals.TotalTalk, 5);
            Assert.AreEqual(ringGroup2.QueueTotals.ExternalACDDuration, 5);

            //
            // Last 15 Minutes
            //
            Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.Answered, 0);
            // The 15-minute window stays empty after the further clock step.
            Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.ExternalACDCount, 0);
            Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.AnswerPercent, 0);
            Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.TotalTalk, 0);
            Assert.AreEqual(ringGroup2.QueueTotals.Last15Mins.ExternalACDDuration, 0);

            //
            // Last 60 Minutes
            //
            Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.Answered, 0);
            // The 60-minute window on ringGroup2 has now drained as well, so every field reads 0.
            Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.ExternalACDCount, 0);
            Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.AnswerPercent, 0);
            Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.TotalTalk, 0);
            Assert.AreEqual(ringGroup2.QueueTotals.Last60Mins.ExternalACDDuration, 0);

            //
            // Check the queue periods
            //
            var baseDate = new DateTime(2014, 08, 11, 11, 50, 47);
            // baseDate picks the interval that the events fell into; the interval before it is
            // checked first and must hold no counts for either group.
            var period = ringGroup.IntervalData.GetCreatePreviousQueueInterval(baseDate);

            //
            // Check the default values in the interval period.
            //
            Assert.AreEqual(0, period.ACDCount);
            // No interflow is attributed to the interval before the one containing baseDate.
            Assert.AreEqual(0, period.InterflowCount);
            Assert.AreEqual(0, period.AbandonCount);

            //
            // Check the default values in the interval period.
            //
            period = ringGroup2.IntervalData.GetCreatePreviousQueueInterval(baseDate);
            // ringGroup2's previous interval is likewise empty.
            Assert.AreEqual(0, period.ACDCount);
            Assert.AreEqual(0, period.InterflowCount);
            Assert.AreEqual(0, period.AbandonCount);

            // The interval for baseDate on ringGroup holds only the interflow, with every call and
            // time total at 0.
            period = ringGroup.IntervalData.GetCreateQueueInterval(baseDate);
            Assert.AreEqual(0, period.ACDCount);
            Assert.AreEqual(0, period.AbandonCount);
            Assert.AreEqual(0, period.ExternalACDCount);
            // The third argument is a tolerance of 0, so the comparison is exact.
            Assert.AreEqual(0, period.ShortAbandonCount, 0);
            Assert.AreEqual(0, period.TotalTTAbd);
            // The single interflow lands in this interval, matching the cumulative InterflowCount.
            Assert.AreEqual(1, period.InterflowCount);
            Assert.AreEqual(0, period.TotalTalk);
            Assert.AreEqual(0, period.ExternalACDDuration);
            Assert.AreEqual(0, period.TotalTTAns);

            // The interval for baseDate on ringGroup2 holds the answered call, with the same talk
            // and external duration figures as the cumulative totals.
            period = ringGroup2.IntervalData.GetCreateQueueInterval(baseDate);
            Assert.AreEqual(1, period.ACDCount);
            Assert.AreEqual(0, period.AbandonCount);
            Assert.AreEqual(1, period.ExternalACDCount);
            // The third argument is again a tolerance of 0, making the comparison exact.
            Assert.AreEqual(0, period.ShortAbandonCount, 0);
            Assert.AreEqual(0, period.TotalTTAbd);
            Assert.AreEqual(0, period.InterflowCount);
            Assert.AreEqual(5, period.TotalTalk);
            Assert.AreEqual(5, period.ExternalACDDuration);
            // TotalTTAns is 4 while TotalTalk is 5, so time-to-answer and talk time are
            // accumulated separately.
            Assert.AreEqual(4, period.TotalTTAns);

            // The interval after the one containing baseDate must also be empty, confirming that
            // all activity lands in exactly one interval per group.
            period = ringGroup.IntervalData.GetCreateNextQueueInterval(baseDate);
            Assert.AreEqual(0, period.ACDCount);
            Assert.AreEqual(0, period.InterflowCount);
            Assert.AreEqual(0, period.AbandonCount);

            // ringGroup2's next interval is likewise empty.
            period = ringGroup2.IntervalData.GetCreateNextQueueInterval(baseDate);
            Assert.AreEqual(0, period.ACDCount);
            Assert.AreEqual(0, period.InterflowCount);
            Assert.AreEqual(0, period.AbandonCount);

            //
            // Check the spectrum periods.
            //
            var spectrumData = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(baseDate.AddMinutes(-15), SpectrumTypes.Answered);
            // The spectrum interval 15 minutes before baseDate may not exist; when it is null the
            // check passes without asserting anything.
            if (spectrumData != null)
            {
                // The bound uses <=, so every column from 0 through MaxBuckets is checked, which
                // is MaxBuckets + 1 columns.
                for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.Answered].MaxBuckets; i++)
                {
                    Assert.AreEqual(0, spectrumData.GetColumn(i));
                }
            }

            // The abandoned spectrum on ringGroup2 for the earlier interval, if present, must be
            // all zeros.
            spectrumData = (QueueSpectrumData)ringGroup2.SpectrumDataMgr.GetIntervalIfExists(baseDate.AddMinutes(-15), SpectrumTypes.Abandoned);
            if (spectrumData != null)
            {
                for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.Abandoned].MaxBuckets; i++)
                {
                    Assert.AreEqual(0, spectrumData.GetColumn(i));
                }
            }

            // The AnsweredWithin10 spectrum on ringGroup2 for the earlier interval, if present,
            // must also be all zeros.
            spectrumData = (QueueSpectrumData)ringGroup2.SpectrumDataMgr.GetIntervalIfExists(baseDate.AddMinutes(-15), SpectrumTypes.AnsweredWithin10);
            if (spectrumData != null)
            {
                for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.Abandoned].MaxBuckets; i++)
                {
                    Assert.AreEqual(0, spectrumData.GetColumn(i));
                }
            }

            // Unlike the surrounding checks there is no null guard here, so the spectrum interval
            // for baseDate must exist or the test fails with a null reference.
            spectrumData = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(baseDate, SpectrumTypes.Answered);
            // Columns 0 through 5 must read 0 and columns 6 up to MaxBuckets − 1 must read 1,
            // giving a step at column 6.
            for (int i = 0; i < ringGroup.Spectrums[SpectrumTypes.Answered].MaxBuckets; i++)
            {
                if (i >= 6)
                {
                    Assert.AreEqual(1, spectrumData.GetColumn(i));
                }
                else
                {
                    Assert.AreEqual(0, spectrumData.GetColumn(i));
                }
            }

            // The final column, at index MaxBuckets, lies outside the loop bound and is checked
            // separately; it must read 0.
            Assert.AreEqual(0, spectrumData.GetColumn(ringGroup.Spectrums[SpectrumTypes.Answered].MaxBuckets));

            // The abandoned spectrum interval for baseDate on ringGroup2 is also read without a
            // null guard, so it must exist.
            spectrumData = (QueueSpectrumData)ringGroup2.SpectrumDataMgr.GetIntervalIfExists(baseDate, SpectrumTypes.Abandoned);
            for (int i = 0; i < ringGroup2.Spectrums[SpectrumTypes.Abandoned].MaxBuckets; i++)
            {
                // Here the step is at column 1: column 0 reads 0 and every later column below
                // MaxBuckets reads 1.
                if (i >= 1)
                {
                    Assert.AreEqual(1, spectrumData.GetColumn(i));
                }
                else
                {
                    Assert.AreEqual(0, spectrumData.GetColumn(i));
                }
            }

            // The last column of the abandoned spectrum must read 0.
            Assert.AreEqual(0, spectrumData.GetColumn(ringGroup.Spectrums[SpectrumTypes.Abandoned].MaxBuckets));

            // The AnsweredWithin10 spectrum interval for baseDate on ringGroup2 must exist, since
            // it too has no null guard.
            spectrumData = (QueueSpectrumData)ringGroup2.SpectrumDataMgr.GetIntervalIfExists(baseDate, SpectrumTypes.AnsweredWithin10);
            for (int i = 0; i < ringGroup.Spectrums[SpectrumTypes.AnsweredWithin10].MaxBuckets; i++)
            {
                // The step for this spectrum is at column 2: columns 0 and 1 read 0 and the rest
                // below MaxBuckets read 1.
                if (i >= 2)
                {
                    Assert.AreEqual(1, spectrumData.GetColumn(i));
                }
                else
                {
                    Assert.AreEqual(0, spectrumData.GetColumn(i));
                }
            }

            // The last column of the AnsweredWithin10 spectrum must read 0.
            Assert.AreEqual(0, spectrumData.GetColumn(ringGroup.Spectrums[SpectrumTypes.AnsweredWithin10].MaxBuckets));

            //
            // Check interval savings
            //
            spectrumData = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(baseDate.AddMinutes(15), SpectrumTypes.Answered);
            // The spectrum interval 15 minutes after baseDate, if it exists, must be entirely
            // zero, so nothing was written forward into the following interval.
            if (spectrumData != null)
            {
                for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.Answered].MaxBuckets; i++)
                {
                    Assert.AreEqual(0, spectrumData.GetColumn(i));
                }
            }

            // The abandoned spectrum for the following interval, if present, must be all zeros.
            spectrumData = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(baseDate.AddMinutes(15), SpectrumTypes.Abandoned);
            if (spectrumData != null)
            {
                for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.Abandoned].MaxBuckets; i++)
                {
                    Assert.AreEqual(0, spectrumData.GetColumn(i));
                }
            }

            // The AnsweredWithin10 spectrum for the following interval, if present, must be all
            // zeros across all MaxBuckets + 1 columns.
            spectrumData = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(baseDate.AddMinutes(15), SpectrumTypes.AnsweredWithin10);
            if (spectrumData != null)
            {
                for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.AnsweredWithin10].MaxBuckets; i++)
                {
                    Assert.AreEqual(0, spectrumData.GetColumn(i));
                }
            }
        }
    }
}
