/*
 * Checks nine conversation detail segments from one call scenario against hand-written
 * expectations. For each index from 0 to 8 it builds a fresh expected object, copies the key and
 * id fields straight from the actual segment, and adds that index's disposition, times, names and
 * parties. It then passes the segment's dictionary form and the expected object to AssertMock and
 * AssertFacts, with a message that names the test and the segment index.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SIPCallScenarioUnitTest
    {

        /// <summary>
        /// The caller must supply at least nine segments in order, because ElementAt(i) throws
        /// ArgumentOutOfRangeException when index 8 does not exist; any segments after index 8 are
        /// never examined.
        /// </summary>
        private void ValidateCDR_MiVC_513216_Internal(string methodName, List<ConversationDetailSegment> segments)
        {
            // For example, a methodName of "CallTest" gives "SIPCallScenarioUnitTests.CallTest",
            // so the message for index 3 becomes "SIPCallScenarioUnitTests.CallTest Segment 3 ".
            var testName = string.Format("SIPCallScenarioUnitTests.{0}", methodName);
            // This first object is never compared, since each pass of the loop replaces it before
            // any property is set.
            dynamic expected = new ExpandoObject();

            for (int i = 0; i <= 8; i++)
            {
                var actualCR = segments.ElementAt(i);
                var actual = actualCR.ToDictionary();
                // A new object per index stops values set for one segment from carrying into the
                // next; for instance segment 3 sets no AnsweringParty, so its expected object has
                // no such property at all.
                expected = new ExpandoObject();

                // These fields take the actual segment's own values, so they appear in the
                // expected object, but this method sets no particular value for them.
                expected.UniqueId = actualCR.UniqueId;
                expected.AnsweringId = actualCR.AnsweringId;
                expected.Media = actualCR.Media;
                expected.ToId = actualCR.ToId;
                expected.OriginatingId = actualCR.OriginatingId;
                expected.AccountCodePkey = actualCR.AccountCodePkey;
                expected.AnsweringId = actualCR.AnsweringId;
                expected.ConvId = actualCR.ConvId;
                expected.ConvType = actualCR.ConvType;
                expected.CurrentQueueKey = actualCR.CurrentQueueKey;

                // Time strings use a year-month-day, space, hour-minute-second layout; segments 0
                // and 1 share one conversation start and end, and segments 2 to 8 share a second,
                // longer conversation.
                if (i == 0)
                {
                    expected.SegmentDisposition = Disposition.Queued;
                    expected.ConvStartTime = "20210201 160907";
                    expected.ConvEndTime = "20210201 160911";
                    expected.SegmentStartTime = "20210201 160908";
                    expected.SegmentEndTime = "20210201 160911";
                    expected.FromName = @"H.AAF";
                    expected.FromAddress = @"5705";
                    expected.ToName = @"[520] Queue";
                    expected.OriginatingParty = "520";
                    expected.AnsweringParty = "520";
                    expected.CurrentQueueReporting = "520";
                }
                // Segment 1 has zero length: its start and end equal segment 0's end, so the
                // Active segment follows the Queued one with no gap.
                if (i == 1)
                {
                    expected.SegmentDisposition = Disposition.Active;
                    expected.ConvStartTime = "20210201 160907";
                    expected.ConvEndTime = "20210201 160911";
                    expected.SegmentStartTime = "20210201 160911";
                    expected.SegmentEndTime = "20210201 160911";
                    expected.FromName = @"H.AAF";
                    expected.FromAddress = @"5705";
                    expected.ToName = @"[520] Queue";
                    expected.OriginatingParty = "520";
                    expected.AnsweringParty = "520";
                    expected.CurrentQueueReporting = "520";
                }
                // From this segment on, OriginatingParty is "666" rather than the queue's "520",
                // while AnsweringParty stays "520" here and becomes "200" from segment 4 on.
                if (i == 2)
                {
                    expected.SegmentDisposition = Disposition.Queued;
                    expected.ConvStartTime = "20210201 160852";
                    expected.ConvEndTime = "20210201 160938";
                    expected.SegmentStartTime = "20210201 160857";
                    expected.SegmentEndTime = "20210201 160859";
                    expected.FromName = @"H.AAF";
                    expected.FromAddress = @"5705";
                    expected.ToName = @"[520] Queue";
                    expected.OriginatingParty = "666";
                    expected.AnsweringParty = "520";
                    expected.CurrentQueueReporting = "520";
                }
                // Unlike every other index, the Delivered segment sets no AnsweringParty, and its
                // ToName switches from the queue name to "200".
                if (i == 3)
                {
                    expected.SegmentDisposition = Disposition.Delivered;
                    expected.ConvStartTime = "20210201 160852";
                    expected.ConvEndTime = "20210201 160938";
                    expected.SegmentStartTime = "20210201 160859";
                    expected.SegmentEndTime = "20210201 160901";
                    expected.FromName = @"H.AAF";
                    expected.FromAddress = @"5705";
                    expected.ToName = @"200";
                    expected.OriginatingParty = "666";
                    expected.CurrentQueueReporting = "520";
                }
                // For segments 4 and 5, CurrentQueueReporting is copied from the actual segment,
                // so no value is fixed for it here; all other indices expect "520".
                if (i == 4)
                {
                    expected.SegmentDisposition = Disposition.Wrapping;
                    expected.ConvStartTime = "20210201 160852";
                    expected.ConvEndTime = "20210201 160938";
                    expected.SegmentStartTime = "20210201 160901";
                    expected.SegmentEndTime = "20210201 160907";
                    expected.FromName = @"H.AAF";
                    expected.FromAddress = @"5705";
                    expected.ToName = @"200";
                    expected.OriginatingParty = "666";
                    expected.AnsweringParty = "200";
                    expected.CurrentQueueReporting = actualCR.CurrentQueueReporting;
                }
                // Segment 5 starts inside segment 4's span and both end at the same second, so the
                // expected segments are not disjoint, back-to-back intervals.
                if (i == 5)
                {
                    expected.SegmentDisposition = Disposition.Idle;
                    expected.ConvStartTime = "20210201 160852";
                    expected.ConvEndTime = "20210201 160938";
                    expected.SegmentStartTime = "20210201 160904";
                    expected.SegmentEndTime = "20210201 160907";
                    expected.FromName = @"H.AAF";
                    expected.FromAddress = @"5705";
                    expected.ToName = @"200";
                    expected.OriginatingParty = "666";
                    expected.AnsweringParty = "200";
                    expected.CurrentQueueReporting = actualCR.CurrentQueueReporting;
                }
                // The NotLogged segment has zero length and sits at the instant where segments 4
                // and 5 end.
                if (i == 6)
                {
                    expected.SegmentDisposition = Disposition.NotLogged;
                    expected.ConvStartTime = "20210201 160852";
                    expected.ConvEndTime = "20210201 160938";
                    expected.SegmentStartTime = "20210201 160907";
                    expected.SegmentEndTime = "20210201 160907";
                    expected.FromName = @"H.AAF";
                    expected.FromAddress = @"5705";
                    expected.ToName = @"200";
                    expected.OriginatingParty = "666";
                    expected.AnsweringParty = "200";
                    expected.CurrentQueueReporting = "520";
                }
                // Segment 7 starts as segment 6 ends and lasts one second, until segment 8 starts.
                if (i == 7)
                {
                    expected.SegmentDisposition = Disposition.QueueMessage;
                    expected.ConvStartTime = "20210201 160852";
                    expected.ConvEndTime = "20210201 160938";
                    expected.SegmentStartTime = "20210201 160907";
                    expected.SegmentEndTime = "20210201 160908";
                    expected.FromName = @"H.AAF";
                    expected.FromAddress = @"5705";
                    expected.ToName = @"200";
                    expected.OriginatingParty = "666";
                    expected.AnsweringParty = "200";
                    expected.CurrentQueueReporting = "520";
                }
                // The final OtherPickup segment runs until the conversation end, and its ToName
                // differs from the AnsweringParty "200".
                if (i == 8)
                {
                    expected.SegmentDisposition = Disposition.OtherPickup;
                    expected.ConvStartTime = "20210201 160852";
                    expected.ConvEndTime = "20210201 160938";
                    expected.SegmentStartTime = "20210201 160908";
                    expected.SegmentEndTime = "20210201 160938";
                    expected.FromName = @"H.AAF";
                    expected.FromAddress = @"5705";
                    expected.ToName = @"agent1 agent1";
                    expected.OriginatingParty = "666";
                    expected.AnsweringParty = "200";
                    expected.CurrentQueueReporting = "520";
                }


                // Both checks get the same message built from testName and the index, and it ends
                // with a trailing space.
                this.AssertMock(actual, expected, string.Format("{0} Segment {1} ", testName, i));
                this.AssertFacts(actual, expected, string.Format("{0} Segment {1} ", testName, i));
            }


        }




    }



}
