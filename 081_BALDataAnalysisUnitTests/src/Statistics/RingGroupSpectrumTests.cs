/*
 * Checks the spectrum columns that a ring group's SpectrumDataMgr builds up for one interval as
 * calls are placed through the call-building helpers of RingGroupBase. Each test places eleven
 * calls with the same activeTime. The values passed grow by four per call (4, 8, ..., 44), so
 * every read after a call returns the same interval with one more call counted. After each call
 * the test fetches that interval as QueueSpectrumData and checks every column below MaxBuckets,
 * plus one extra column at index MaxBuckets. The abandon and ACD tests read only ringGroup; the
 * interflow test reads the interflow-in spectrum of ringGroup and the queue and ring-group spectra
 * of ringGroup2.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.UnitTests;
using jaltaRen.Framework.Configuration;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    internal partial class RingGroupByPeriodDataTests : RingGroupBase
    {
        [Test]
        public void RingGroupACDWithTwoSegments()
        {
        }

        [Test]
        public void RingGroupACDWithOverlapSegmentsSecondSegmentLonger()
        {
        }

    }

    /// <summary>
    /// Every test here shares one expectation: with n calls placed so far, column j below
    /// MaxBuckets must equal min(j, n), and the column at index MaxBuckets must equal max(0, n -
    /// MaxBuckets + 1). The interflow-in check replaces the min(j, n) rule with one based on
    /// Credit.
    /// </summary>
    [TestFixture]
    internal class RingGroupSpectrumTests : RingGroupBase
    {
        [Test]
        public void RingGroupAbandonSpectrum()
        {
            ringGroup.RingingAlgorithm = RingAlgorithm.Simultaneous;
            // One fixed activeTime is reused for every call and every lookup, so all eleven calls
            // build up in a single spectrum interval instead of spreading across intervals.
            DateTime activeTime = new DateTime(2014, 7, 25, 9, 12, 27);
            int expectedQS4CallCount = 0;

            for (int i = 1; i < 12; i++)
            {
                PlaceAbandonedCall(activeTime, i * 4);
                expectedQS4CallCount++;

                // The interval is fetched again after every call, so each pass sees the cumulative
                // state of the same interval; the cast expects the abandon spectrum entry to be a
                // QueueSpectrumData.
                QueueSpectrumData qs4 = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(activeTime, SpectrumTypes.SPECTRUM_ABANDON);

                for (int j = 0; j < ringGroup.Spectrums[SpectrumTypes.SPECTRUM_ABANDON].MaxBuckets; j++)
                {
                    // Worked example: after the third call n is 3, so columns 0, 1 and 2 must read
                    // 0, 1 and 2, and every column from 3 up to MaxBuckets - 1 must read 3. Column
                    // j thus counts the calls numbered 1 to j.
                    if (j < expectedQS4CallCount)
                        Assert.AreEqual(j, qs4.GetColumn(j));
                    else
                        Assert.AreEqual(expectedQS4CallCount, qs4.GetColumn(j));
                }

                // The column at index MaxBuckets lies one past the loop. It stays 0 while n is
                // below MaxBuckets, reads 1 when n equals MaxBuckets and grows by one with each
                // further call, so it counts the calls numbered MaxBuckets or higher.
                if (expectedQS4CallCount >= ringGroup.Spectrums[SpectrumTypes.SPECTRUM_ABANDON].MaxBuckets)
                    Assert.AreEqual(expectedQS4CallCount - ringGroup.Spectrums[SpectrumTypes.SPECTRUM_ABANDON].MaxBuckets + 1, qs4.GetColumn(ringGroup.Spectrums[SpectrumTypes.SPECTRUM_ABANDON].MaxBuckets));
                else
                    Assert.AreEqual(0, qs4.GetColumn(ringGroup.Spectrums[SpectrumTypes.SPECTRUM_ABANDON].MaxBuckets));
            }
        }

        [Test]
        public void RingGroupInterflowSpectrum()
        {
            ringGroup.RingingAlgorithm = RingAlgorithm.Simultaneous;
            // ShortAbdn is set to 1 here and in the ACD test before any call is placed; the
            // abandon test leaves it at the base setup's value.
            ringGroup.ShortAbdn = 1;
            DateTime activeTime = new DateTime(2014, 7, 25, 9, 12, 27);
            int expectedQS2CallCount = 0;

            for (int i = 1; i < 12; i++)
            {
                // The same value, four times the loop counter, is passed in all three value
                // positions of PlaceInterflowToRingGroupCall.
                PlaceInterflowToRingGroupCall(activeTime, i * 4, i * 4, i * 4);
                expectedQS2CallCount++;

                QueueSpectrumData qs3 = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(activeTime, SpectrumTypes.SPECTRUM_IF_IN);

                // subtract 1 to account for first bucket is 0
                int creditRG2 = ringGroup.Spectrums[SpectrumTypes.SPECTRUM_RING_GROUP].Credit(i*4) - 1;

                // creditRG2 is the ring-group spectrum's Credit for this call's value, lowered by
                // one. Interflow-in columns from creditRG2 up to, but not including, the
                // ring-group MaxBuckets must hold the full count n, and every other column must
                // equal its own index j.
                for (int j = 0; j < ringGroup.Spectrums[SpectrumTypes.SPECTRUM_IF_IN].MaxBuckets; j++)
                {
                    if (j >= creditRG2 && j < ringGroup.Spectrums[SpectrumTypes.SPECTRUM_RING_GROUP].MaxBuckets)
                        Assert.AreEqual(expectedQS2CallCount, qs3.GetColumn(j));
                    else
                        Assert.AreEqual(j, qs3.GetColumn(j));
                }

                // The extra column at index MaxBuckets follows the same overflow rule as the other
                // spectra: 0 below MaxBuckets calls, then n - MaxBuckets + 1.
                if (expectedQS2CallCount >= ringGroup.Spectrums[SpectrumTypes.SPECTRUM_IF_IN].MaxBuckets)
                    Assert.AreEqual(expectedQS2CallCount - ringGroup.Spectrums[SpectrumTypes.SPECTRUM_IF_IN].MaxBuckets + 1, qs3.GetColumn(ringGroup.Spectrums[SpectrumTypes.SPECTRUM_IF_IN].MaxBuckets));
                else
                    Assert.AreEqual(0, qs3.GetColumn(ringGroup.Spectrums[SpectrumTypes.SPECTRUM_IF_IN].MaxBuckets));

                // From here the checks read ringGroup2's interval data, while the loop bounds and
                // the overflow index still come from ringGroup's Spectrums entries.
                qs3 = (QueueSpectrumData)ringGroup2.SpectrumDataMgr.GetIntervalIfExists(activeTime, SpectrumTypes.SPECTRUM_QUEUE);

                for (int j = 0; j < ringGroup.Spectrums[SpectrumTypes.SPECTRUM_QUEUE].MaxBuckets; j++)
                {
                    if (j < expectedQS2CallCount)
                        Assert.AreEqual(j, qs3.GetColumn(j));
                    else
                        Assert.AreEqual(expectedQS2CallCount, qs3.GetColumn(j));
                }

                if (expectedQS2CallCount >= ringGroup.Spectrums[SpectrumTypes.SPECTRUM_QUEUE].MaxBuckets)
                    Assert.AreEqual(expectedQS2CallCount - ringGroup.Spectrums[SpectrumTypes.SPECTRUM_QUEUE].MaxBuckets + 1, qs3.GetColumn(ringGroup.Spectrums[SpectrumTypes.SPECTRUM_QUEUE].MaxBuckets));
                else
                    Assert.AreEqual(0, qs3.GetColumn(ringGroup.Spectrums[SpectrumTypes.SPECTRUM_QUEUE].MaxBuckets));

                // ringGroup2's ring-group spectrum is expected to show the same min(j, n) pattern
                // as its queue spectrum.
                qs3 = (QueueSpectrumData)ringGroup2.SpectrumDataMgr.GetIntervalIfExists(activeTime, SpectrumTypes.SPECTRUM_RING_GROUP);

                for (int j = 0; j < ringGroup.Spectrums[SpectrumTypes.SPECTRUM_RING_GROUP].MaxBuckets; j++)
                {
                    if (j < expectedQS2CallCount)
                        Assert.AreEqual(j, qs3.GetColumn(j));
                    else
                        Assert.AreEqual(expectedQS2CallCount, qs3.GetColumn(j));
                }

                if (expectedQS2CallCount >= ringGroup.Spectrums[SpectrumTypes.SPECTRUM_RING_GROUP].MaxBuckets)
                    Assert.AreEqual(expectedQS2CallCount - ringGroup.Spectrums[SpectrumTypes.SPECTRUM_RING_GROUP].MaxBuckets + 1, qs3.GetColumn(ringGroup.Spectrums[SpectrumTypes.SPECTRUM_RING_GROUP].MaxBuckets));
                else
                    Assert.AreEqual(0, qs3.GetColumn(ringGroup.Spectrums[SpectrumTypes.SPECTRUM_RING_GROUP].MaxBuckets));
            }
        }

        [Test]
        public void RingGroupACDSpectrum()
        {
            ringGroup.RingingAlgorithm = RingAlgorithm.Simultaneous;
            ringGroup.ShortAbdn = 1;
            DateTime activeTime = new DateTime(2014, 7, 25, 9, 12, 27);
            int expectedQS2CallCount = 0;

            for (int i = 1; i < 12; i++)
            {
                // Each ring-group call gets four times the loop counter as its first value and
                // twice the loop counter as its second and third.
                PlaceRingGroupCall(activeTime, i * 4, i * 2, i * 2);
                expectedQS2CallCount++;

                // The queue spectrum of ringGroup itself is checked first, against the column
                // pattern shared by the fixture.
                QueueSpectrumData qs2 = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(activeTime, SpectrumTypes.SPECTRUM_QUEUE);

                for (int j = 0; j < ringGroup.Spectrums[SpectrumTypes.SPECTRUM_QUEUE].MaxBuckets; j++)
                {
                    if (j < expectedQS2CallCount)
                        Assert.AreEqual(j, qs2.GetColumn(j));
                    else
                        Assert.AreEqual(expectedQS2CallCount, qs2.GetColumn(j));
                }

                if (expectedQS2CallCount >= ringGroup.Spectrums[SpectrumTypes.SPECTRUM_QUEUE].MaxBuckets)
                    Assert.AreEqual(expectedQS2CallCount - ringGroup.Spectrums[SpectrumTypes.SPECTRUM_QUEUE].MaxBuckets + 1, qs2.GetColumn(ringGroup.Spectrums[SpectrumTypes.SPECTRUM_QUEUE].MaxBuckets));
                else
                    Assert.AreEqual(0, qs2.GetColumn(ringGroup.Spectrums[SpectrumTypes.SPECTRUM_QUEUE].MaxBuckets));

                // The ring-group spectrum of the same group must show the identical pattern for
                // the same calls.
                qs2 = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(activeTime, SpectrumTypes.SPECTRUM_RING_GROUP);

                for (int j = 0; j < ringGroup.Spectrums[SpectrumTypes.SPECTRUM_RING_GROUP].MaxBuckets; j++)
                {
                    if (j < expectedQS2CallCount)
                        Assert.AreEqual(j, qs2.GetColumn(j));
                    else
                        Assert.AreEqual(expectedQS2CallCount, qs2.GetColumn(j));
                }

                if (expectedQS2CallCount >= ringGroup.Spectrums[SpectrumTypes.SPECTRUM_RING_GROUP].MaxBuckets)
                    Assert.AreEqual(expectedQS2CallCount - ringGroup.Spectrums[SpectrumTypes.SPECTRUM_RING_GROUP].MaxBuckets + 1, qs2.GetColumn(ringGroup.Spectrums[SpectrumTypes.SPECTRUM_RING_GROUP].MaxBuckets));
                else
                    Assert.AreEqual(0, qs2.GetColumn(ringGroup.Spectrums[SpectrumTypes.SPECTRUM_RING_GROUP].MaxBuckets));
            }
        }
    }
}
