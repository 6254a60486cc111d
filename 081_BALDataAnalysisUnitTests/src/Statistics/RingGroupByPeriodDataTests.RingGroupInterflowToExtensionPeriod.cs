/*
 * Runs one scenario against the shared ringGroup fixture. It feeds raw records through
 * InjectRecord in order, then checks the ring group's results in four places: the running queue
 * totals, the rolling 15- and 60-minute windows, the per-interval data and the ACD spectrum
 * buckets. The expected result is one interflow and nothing answered. Later records then age that
 * interflow out of the rolling windows while the running total keeps it. Each assertion depends on
 * every record injected before it, so the injections and checks must stay in this order.
 */
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using System;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    partial class RingGroupByPeriodDataTests : RingGroupBase
    {

        #region Tests

        /// <summary>
        /// The same single interflow must appear in the totals, in both rolling windows and in the
        /// interval picked by nextDateTime. Answered, external ACD, talk and time-to-answer must
        /// all stay zero everywhere.
        /// </summary>
        [Test]
        public void RingGroupInterflowToExtensionPeriod()
        {
            // This opening record and the matching closing record after the call records bracket
            // the scenario. The totals are checked only after the closing record.
            InjectRecord("64R12300020140808");

            // Ten near-identical records follow, in which one field runs from 1001 to 1010. The
            // three later ten-record blocks repeat that run, one record per value.
            InjectRecord("--y123116|21|1|49|1001-|339353764|3010|197|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");//EXT 2 EXT
            InjectRecord("--y123116|22|1|49|1002-|339398884|3010|197|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");//EXT 2 EXT
            InjectRecord("--y123116|22|1|49|1003-|339398884|3010|197|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");
            InjectRecord("--y123116|22|1|49|1004-|339398884|3010|197|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");
            InjectRecord("--y123116|22|1|49|1005-|339398884|3010|197|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");
            InjectRecord("--y123116|22|1|49|1006-|339398884|3010|197|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");
            InjectRecord("--y123116|22|1|49|1007-|339398884|3010|197|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");
            InjectRecord("--y123116|22|1|49|1008-|339398884|3010|197|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");
            InjectRecord("--y123116|22|1|49|1009-|339398884|3010|197|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");//EXT 2 EXT
            InjectRecord("--y123116|22|1|49|1010-|339398884|3010|197|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");//EXT 2 EXT
            // This block carries the same 1001 to 1010 run in a later field. The expectation that
            // nothing is answered and no external ACD is counted must hold despite these records.
            InjectRecord("--y123116|23|1|49|1000-|331146604|3032|541|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1001|Sam Doe|||0|DD383541FC9F01A70E42|||");//Off-Hook
            InjectRecord("--y123116|24|1|49|1000-|331146604|3032|541|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1002|Sam2 Doe|||0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123116|24|1|49|1000-|331146604|3032|541|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1003|Sam2 Doe|||0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123116|24|1|49|1000-|331146604|3032|541|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1004|Sam2 Doe|||0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123116|24|1|49|1000-|331146604|3032|541|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1005|Sam2 Doe|||0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123116|24|1|49|1000-|331146604|3032|541|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1006|Sam2 Doe|||0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123116|24|1|49|1000-|331146604|3032|541|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1007|Sam2 Doe|||0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123116|24|1|49|1000-|331146604|3032|541|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1008|Sam2 Doe|||0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123116|24|1|49|1000-|331146604|3032|541|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1009|Sam2 Doe|||0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123116|24|1|49|1000-|331146604|3032|541|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1010|Sam2 Doe|||0|DD383541FC9F01A70E42|||");//Off-Hook
            // This is the first record for 7000. The records that follow for 7000 are the ones
            // marked overflow and the last one before the closing record.
            InjectRecord("--y123136|25|1|49|7000-|339838180|3010|189|10|389|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1000||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");//ACD
            InjectRecord("--y123137|26|1|49|1000-|331146604|3032|553|6|388|10|9203|1997302|7.RGE|||387|54|7.RGE|3|7|9204|7000||||0|DD383541FC9F01A70E42|||");
            // These short records repeat the 1001 to 1010 run once more and carry no names or
            // extra fields.
            InjectRecord("--y123137|27|1|49|1001-|339353764|3001|5|6|388|0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123137|28|1|49|1002-|339398884|3001|5|6|388|0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123137|28|1|49|1003-|339398884|3001|5|6|388|0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123137|28|1|49|1004-|339398884|3001|5|6|388|0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123137|28|1|49|1005-|339398884|3001|5|6|388|0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123137|28|1|49|1006-|339398884|3001|5|6|388|0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123137|28|1|49|1007-|339398884|3001|5|6|388|0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123137|28|1|49|1008-|339398884|3001|5|6|388|0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123137|28|1|49|1009-|339398884|3001|5|6|388|0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123137|28|1|49|1010-|339398884|3001|5|6|388|0|DD383541FC9F01A70E42|||");
            // This is the only record marked as overflow in the scenario. The single interflow
            // expected below must come from this sequence and not be counted more than once.
            InjectRecord("--y123138|29|1|49|7000-|339838180|3005|78|2|389|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|7000|Sam Overflow|1000||0|DD383541FC9F01A70E42|||");//OverFlow
            InjectRecord("--y123209|30|1|49|7000-|339838180|3001|5|6|389|0|DD383541FC9F01A70E42|||");

            // All checks that follow read state only after this closing record has been processed.
            InjectRecord("65R12321620140808");                                                    

            Assert.AreEqual(ringGroup.QueueTotals.Answered, 0);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 0);//Check previous external acd count, so it is not getting recorded due to offhook from extension
            Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
            // The running total holds the interflow even though no call was answered. This is why
            // AnswerPercent and AbandonPercent are both expected to be zero.
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 1);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTalk, 0);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDDuration, 0);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 0);

            // The 15-minute window exposes the interflow as Interflowed and the abandon rate as
            // AbandonedPerc, names that differ from the running totals, but it must match them
            // here.
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Answered, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AnswerPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AbandonedPerc, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTalk, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDDuration, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTTAns, 0);

            // The 60-minute window is expected to match the 15-minute window at this point,
            // because nothing has aged out yet.
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Answered, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AnswerPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AbandonedPerc, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTalk, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDDuration, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTTAns, 0);

            // After this record, the interflow must have left the 15-minute window but still be
            // inside the 60-minute window. The running InterflowCount must not change as windows
            // roll.
            InjectRecord("64R12471020140808");

            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 1);            

            // After this record, the interflow must have left both rolling windows. The running
            // total still reports 1, so windows and totals are kept apart.
            InjectRecord("64R13471020140808");

            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 0);

            // This moment selects which queue interval and spectrum interval the remaining checks
            // read. The intervals before and after it are read as neighbours.
            DateTime nextDateTime = new DateTime(2014, 8, 8, 12, 30, 47);

      

            QueueByPeriodData data = null;
            // The interval before the chosen moment must hold no interflow and no abandon. The
            // call must therefore be booked in one interval only.
            data = ringGroup.IntervalData.GetCreatePreviousQueueInterval(nextDateTime);
            Assert.AreEqual(0, data.InterflowCount);
            Assert.AreEqual(0, data.AbandonCount);
            // The interval containing the chosen moment carries the whole scenario: one interflow
            // and zero for every ACD, abandon, talk and answer-time figure.
            data = ringGroup.IntervalData.GetCreateQueueInterval(nextDateTime);
            Assert.AreEqual(0, data.ACDCount);
            Assert.AreEqual(0, data.AbandonCount);
            Assert.AreEqual(0, data.ExternalACDCount);
            Assert.AreEqual(0, data.ShortAbandonCount, 0);
            Assert.AreEqual(0, data.TotalTTAbd);
            Assert.AreEqual(1, data.InterflowCount);
            Assert.AreEqual(0, data.TotalTalk);
            Assert.AreEqual(0, data.ExternalACDDuration);
            Assert.AreEqual(0, data.TotalTTAns);
            // The interval after the chosen moment must also be empty.
            data = ringGroup.IntervalData.GetCreateNextQueueInterval(nextDateTime);
            Assert.AreEqual(0, data.InterflowCount);
            Assert.AreEqual(0, data.AbandonCount);


            QueueSpectrumData spectrumData;
            // The spectrum interval 15 minutes earlier may not exist. It is checked only when
            // present, and then every bucket, including index MaxBuckets, must be zero.
            spectrumData = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(nextDateTime.AddMinutes(-15), SpectrumTypes.AcdSpectrum);
            if (spectrumData != null)
            {
                for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.AcdSpectrum].MaxBuckets; i++)
                {
                    Assert.AreEqual(0, spectrumData.GetColumn(i));
                }
            }

            // The spectrum interval at the chosen moment is not null-checked. A missing interval
            // would make the loop throw, so the test requires it to exist.
            spectrumData = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(nextDateTime, SpectrumTypes.AcdSpectrum);
            for (int i = 0; i < ringGroup.Spectrums[SpectrumTypes.AcdSpectrum].MaxBuckets; i++)
            {
                // Buckets from index 6 up to MaxBuckets - 1 must each hold 1 and lower buckets 0.
                // For example, with MaxBuckets 10, columns 6 to 9 read 1 and columns 0 to 5 read
                // 0.
                if (i >= 6) Assert.AreEqual(1, spectrumData.GetColumn(i));
                else Assert.AreEqual(0, spectrumData.GetColumn(i));
            }
            // The column at index MaxBuckets lies outside the loop above and must be zero.
            Assert.AreEqual(0, spectrumData.GetColumn(ringGroup.Spectrums[SpectrumTypes.AcdSpectrum].MaxBuckets));
            

            // The spectrum interval 15 minutes later is treated like the earlier one: it is
            // optional, but if it exists every bucket must be zero.
            spectrumData = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(nextDateTime.AddMinutes(15), SpectrumTypes.AcdSpectrum);
            if (spectrumData != null)
            {
                for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.AcdSpectrum].MaxBuckets; i++)
                {
                    Assert.AreEqual(0, spectrumData.GetColumn(i));
                }
            }
        }

        #endregion
    }
}
