/*
 * Checks the first five conversation detail segments of a queued email conversation that finishes
 * with a work timer, against hand-written expectations. For each segment it builds a dictionary of
 * facts from the segment and a dynamic expectation object, fills the object with fixed values
 * chosen by the segment's index, and passes both to AssertMock and AssertFacts. It is a partial
 * part of the MccCdrTests class, so a test method elsewhere in the class supplies the segments and
 * its own name.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        /// <summary>
        /// Expects `segments` to be in conversation order with at least five entries; index 0 must
        /// be the Queued segment and index 4 the Worktimer segment.
        /// </summary>
        private void AcdEmailWithWorkTimer_ValidateCDR(List<ConversationDetailSegment> segments, string methodName)
        {
            // The segment index is appended later, so methodName "X" at index 2 yields the label
            // "ConversationSummaryTests.X Segment 2 ".
            var msg = $"ConversationSummaryTests.{methodName}";

            // Only indices 0 to 4 are checked; any further segments are ignored.
            for (var i = 0; i < 5; i++)
            {
                // ElementAt throws ArgumentOutOfRangeException when the list holds fewer than five
                // segments, so a short list fails the test here rather than in an assertion.
                var cdr = segments.ElementAt(i);

                var segmentFacts = cdr.ToDictionary();

                // ExpandoObject gains a member only when it is assigned, so each expectation holds
                // just the properties set below for that index.
                dynamic segmentScreenshot = new ExpandoObject();

                // These values are read back from the segment itself, so they always agree with
                // it; only the index blocks below pin fixed expected values.
                segmentScreenshot.UniqueId = cdr.UniqueId;
                segmentScreenshot.AnsweringId = cdr.AnsweringId;
                segmentScreenshot.Media = cdr.Media;
                segmentScreenshot.ToId = cdr.ToId;
                segmentScreenshot.OriginatingId = cdr.OriginatingId;

                segmentScreenshot.AccountCodePkey = cdr.AccountCodePkey;
                segmentScreenshot.AnsweringId = cdr.AnsweringId;
                segmentScreenshot.ConvId = cdr.ConvId;

                segmentScreenshot.ConvType = cdr.ConvType;
                segmentScreenshot.CurrentQueueKey = cdr.CurrentQueueKey;

                // The five blocks expect the dispositions Queued, Ringing, AgentAnswer, Complete
                // and Worktimer in that order, all with the same conversation start and end times.
                if (i == 0)
                {
                    segmentScreenshot.SegmentDisposition = "Queued";
                    segmentScreenshot.ConvStartTime = "20180309 101827";
                    segmentScreenshot.ConvEndTime = "20180309 102004";
                    segmentScreenshot.SegmentStartTime = "20180309 101827";
                    segmentScreenshot.SegmentEndTime = "20180309 101827";
                    segmentScreenshot.FromName = "Jordan Rivera";
                    segmentScreenshot.FromAddress = "jordan.rivera@corp.example";
                    segmentScreenshot.ToName = "EQ1";
                    segmentScreenshot.OriginatingParty = "jordan.sender@mail.example";
                    segmentScreenshot.AnsweringParty = "3101";
                    segmentScreenshot.CurrentQueueReporting = "3101";

                }

                if (i == 1)
                {
                    segmentScreenshot.SegmentDisposition = "Ringing";
                    segmentScreenshot.ConvStartTime = "20180309 101827";
                    segmentScreenshot.ConvEndTime = "20180309 102004";
                    // The Ringing segment's end time equals the AgentAnswer segment's start time,
                    // and AgentAnswer's end time is both the start and end of Complete and the
                    // start of Worktimer, so the expected segments join without gaps after the
                    // first.
                    segmentScreenshot.SegmentStartTime = "20180309 101828";
                    segmentScreenshot.SegmentEndTime = "20180309 101833";
                    segmentScreenshot.FromName = "Jordan Rivera";
                    segmentScreenshot.FromAddress = "jordan.rivera@corp.example";
                    segmentScreenshot.ToName = "3101";
                    segmentScreenshot.OriginatingParty = "jordan.sender@mail.example";
                    segmentScreenshot.AnsweringParty = "4010";
                    segmentScreenshot.CurrentQueueReporting = "3101";
                }

                if (i == 2)
                {
                    segmentScreenshot.SegmentDisposition = "AgentAnswer";
                    segmentScreenshot.ConvStartTime = "20180309 101827";
                    segmentScreenshot.ConvEndTime = "20180309 102004";
                    segmentScreenshot.SegmentStartTime = "20180309 101833";
                    segmentScreenshot.SegmentEndTime = "20180309 101934";
                    segmentScreenshot.FromName = "Jordan Rivera";
                    segmentScreenshot.FromAddress = "jordan.rivera@corp.example";
                    segmentScreenshot.ToName = "EQ1";
                    segmentScreenshot.OriginatingParty = "jordan.sender@mail.example";
                    segmentScreenshot.AnsweringParty = "4010";
                    segmentScreenshot.CurrentQueueReporting = "3101";
                }

                if (i == 3)
                {
                    segmentScreenshot.SegmentDisposition = "Complete";
                    segmentScreenshot.ConvStartTime = "20180309 101827";
                    segmentScreenshot.ConvEndTime = "20180309 102004";
                    segmentScreenshot.SegmentStartTime = "20180309 101934";
                    segmentScreenshot.SegmentEndTime = "20180309 101934";
                    segmentScreenshot.FromName = "Jordan Rivera";
                    segmentScreenshot.FromAddress = "jordan.rivera@corp.example";
                    segmentScreenshot.ToName = "EQ1";
                    segmentScreenshot.OriginatingParty = "jordan.sender@mail.example";
                    segmentScreenshot.AnsweringParty = "4010";
                    // Note is set only for the Complete segment; the other four expectations have
                    // no Note member.
                    segmentScreenshot.Note = "1";
                    segmentScreenshot.CurrentQueueReporting = "3101";
                }

                if (i == 4)
                {
                    segmentScreenshot.SegmentDisposition = "Worktimer";
                    segmentScreenshot.ConvStartTime = "20180309 101827";
                    segmentScreenshot.ConvEndTime = "20180309 102004";
                    segmentScreenshot.SegmentStartTime = "20180309 101934";
                    // The Worktimer segment is expected to end at the conversation end time.
                    segmentScreenshot.SegmentEndTime = "20180309 102004";
                    segmentScreenshot.FromName = "Jordan Rivera";
                    segmentScreenshot.FromAddress = "jordan.rivera@corp.example";
                    segmentScreenshot.ToName = "EQ1";
                    segmentScreenshot.OriginatingParty = "jordan.sender@mail.example";
                    segmentScreenshot.AnsweringParty = "4010";
                    segmentScreenshot.CurrentQueueReporting = "3101";
                }

                // Both checks receive the same facts, expectation and label, so a failure message
                // names the method and segment index.
                AssertMock(segmentFacts, segmentScreenshot, $"{msg} Segment {i} ");
                AssertFacts(segmentFacts, segmentScreenshot, $"{msg} Segment {i} ");
            }
        }
    }
}
