/*
 * Checks the first ten conversation detail segments of an e-mail conversation, in list order,
 * against an expected sequence built inside the method. For each segment it builds a fresh dynamic
 * expected object and copies the identifier and queue fields straight from the segment. It then
 * sets hard-coded disposition, time, party and queue-reporting values chosen by the segment's
 * index. Both the segment's dictionary form and the expected object go to AssertMock and then
 * AssertFacts, with a label naming the test and the segment index. The caller must pass segments
 * already ordered to match this sequence.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {

        /// <summary>
        /// The expected sequence is Queued, Ringing, AgentAnswer, Transfer, Worktimer, then Queued,
        /// Ringing, AgentAnswer, Complete, Worktimer. All ten share the same conversation start and
        /// end times and the same CurrentQueueReporting value.
        /// </summary>
        private void AcdEmailWithTransferToQueueWorktimer_ValidateCDR(List<ConversationDetailSegment> segments, string methodName)
        {
            // Prefix for every assertion label, so a failure names both the calling test and the
            // segment.
            string dataString = string.Format("ConversationSummaryTests.{0}", methodName);

            dynamic segmentData = new ExpandoObject();
            {
                // Exactly ten segments are checked. A list shorter than ten makes ElementAt throw
                // ArgumentOutOfRangeException, and any segments after index 9 are never examined.
                for (int i = 0; i < 10; i++)
                {
                    var segment = segments.ElementAt(i);
                    // The dictionary form of the segment is the actual value handed to both
                    // assertion helpers. The segment object itself is used only to fill the
                    // expected fields below.
                    var cdr = segment.ToDictionary();
                    // A new ExpandoObject on each pass keeps members set for an earlier index from
                    // carrying over. For example, Note exists only on the expected object for
                    // segment 8.
                    segmentData = new ExpandoObject();
                    // These fields come from the segment under test, so their expected values
                    // mirror the actual ones rather than being fixed by this method. Only the
                    // members assigned inside the index blocks below pin the scenario down.
                    segmentData.UniqueId = segment.UniqueId;
                    segmentData.AnsweringId = segment.AnsweringId;
                    segmentData.Media = segment.Media;
                    segmentData.ToId = segment.ToId;
                    segmentData.OriginatingId = segment.OriginatingId;
                    segmentData.AccountCodePkey = segment.AccountCodePkey;
                    segmentData.AnsweringId = segment.AnsweringId;
                    segmentData.ConvId = segment.ConvId;
                    segmentData.ConvType = segment.ConvType;
                    segmentData.CurrentQueueKey = segment.CurrentQueueKey;

                    // Times use the form "yyyyMMdd HHmmss". Segment 0 has the same start and end
                    // time, so its queued window lasts zero seconds.
                    if (i == 0)
                    {
                        segmentData.SegmentDisposition = "Queued";
                        segmentData.ConvStartTime = "20180404 113525";
                        segmentData.ConvEndTime = "20180404 113728";
                        segmentData.SegmentStartTime = "20180404 113525";
                        segmentData.SegmentEndTime = "20180404 113525";
                        segmentData.FromName = "Jordan Fielding";
                        segmentData.FromAddress = "jordan.fielding@example.com";
                        segmentData.ToName = "EQ1";
                        segmentData.OriginatingParty = "jordan.fielding.home@example.com";
                        segmentData.AnsweringParty = "3101";
                        segmentData.CurrentQueueReporting = "3101";
                    }
                    // The ringing segment runs 6 seconds, from 11:35:25 to 11:35:31. The next
                    // segment starts at exactly 11:35:31, so the two are contiguous.
                    if (i == 1)
                    {
                        segmentData.SegmentDisposition = "Ringing";
                        segmentData.ConvStartTime = "20180404 113525";
                        segmentData.ConvEndTime = "20180404 113728";
                        segmentData.SegmentStartTime = "20180404 113525";
                        segmentData.SegmentEndTime = "20180404 113531";
                        segmentData.FromName = "Jordan Fielding";
                        segmentData.FromAddress = "jordan.fielding@example.com";
                        segmentData.ToName = "3101";
                        segmentData.OriginatingParty = "jordan.fielding.home@example.com";
                        segmentData.AnsweringParty = "4010";
                        segmentData.CurrentQueueReporting = "3101";
                    }
                    if (i == 2)
                    {
                        // Segment 2 keeps the AnsweringParty of segment 1, and its ToName goes
                        // back to the value segment 0 used.
                        segmentData.SegmentDisposition = "AgentAnswer";
                        segmentData.ConvStartTime = "20180404 113525";
                        segmentData.ConvEndTime = "20180404 113728";
                        segmentData.SegmentStartTime = "20180404 113531";
                        segmentData.SegmentEndTime = "20180404 113606";
                        segmentData.FromName = "Jordan Fielding";
                        segmentData.FromAddress = "jordan.fielding@example.com";
                        segmentData.ToName = "EQ1";
                        segmentData.OriginatingParty = "jordan.fielding.home@example.com";
                        segmentData.AnsweringParty = "4010";
                        segmentData.CurrentQueueReporting = "3101";
                    }
                    if (i == 3)
                    {
                        // The transfer segment lasts zero seconds at 11:36:06, which is where
                        // segment 2 ends. Compared with segment 1, the values in ToName and
                        // AnsweringParty are swapped.
                        segmentData.SegmentDisposition = "Transfer";
                        segmentData.ConvStartTime = "20180404 113525";
                        segmentData.ConvEndTime = "20180404 113728";
                        segmentData.SegmentStartTime = "20180404 113606";
                        segmentData.SegmentEndTime = "20180404 113606";
                        segmentData.FromName = "Jordan Fielding";
                        segmentData.FromAddress = "jordan.fielding@example.com";
                        segmentData.ToName = "4010";
                        segmentData.OriginatingParty = "jordan.fielding.home@example.com";
                        segmentData.AnsweringParty = "3101";
                        segmentData.CurrentQueueReporting = "3101";
                    }
                    if (i == 4)
                    {
                        // This worktimer segment starts at the same second as the transfer and
                        // runs 31 seconds, to 11:36:37. It overlaps segments 5 to 7, so the
                        // expected windows are not strictly sequential.
                        segmentData.SegmentDisposition = "Worktimer";
                        segmentData.ConvStartTime = "20180404 113525";
                        segmentData.ConvEndTime = "20180404 113728";
                        segmentData.SegmentStartTime = "20180404 113606";
                        segmentData.SegmentEndTime = "20180404 113637";
                        segmentData.FromName = "Jordan Fielding";
                        segmentData.FromAddress = "jordan.fielding@example.com";
                        segmentData.ToName = "4010";
                        segmentData.OriginatingParty = "jordan.fielding.home@example.com";
                        segmentData.AnsweringParty = "4010";
                        segmentData.CurrentQueueReporting = "3101";
                    }
                    if (i == 5)
                    {
                        // A second queued segment also starts at 11:36:06 and lasts 1 second. It
                        // is followed by ringing and an answer with a different AnsweringParty
                        // than in segments 1 to 4.
                        segmentData.SegmentDisposition = "Queued";
                        segmentData.ConvStartTime = "20180404 113525";
                        segmentData.ConvEndTime = "20180404 113728";
                        segmentData.SegmentStartTime = "20180404 113606";
                        segmentData.SegmentEndTime = "20180404 113607";
                        segmentData.FromName = "Jordan Fielding";
                        segmentData.FromAddress = "jordan.fielding@example.com";
                        segmentData.ToName = "EQ1";
                        segmentData.OriginatingParty = "jordan.fielding.home@example.com";
                        segmentData.AnsweringParty = "3101";
                        segmentData.CurrentQueueReporting = "3101";
                    }
                    if (i == 6)
                    {
                        segmentData.SegmentDisposition = "Ringing";
                        segmentData.ConvStartTime = "20180404 113525";
                        segmentData.ConvEndTime = "20180404 113728";
                        segmentData.SegmentStartTime = "20180404 113607";
                        segmentData.SegmentEndTime = "20180404 113613";
                        segmentData.FromName = "Jordan Fielding";
                        segmentData.FromAddress = "jordan.fielding@example.com";
                        segmentData.ToName = "3101";
                        segmentData.OriginatingParty = "jordan.fielding.home@example.com";
                        segmentData.AnsweringParty = "4011";
                        segmentData.CurrentQueueReporting = "3101";
                    }
                    if (i == 7)
                    {
                        segmentData.SegmentDisposition = "AgentAnswer";
                        segmentData.ConvStartTime = "20180404 113525";
                        segmentData.ConvEndTime = "20180404 113728";
                        segmentData.SegmentStartTime = "20180404 113613";
                        segmentData.SegmentEndTime = "20180404 113658";
                        segmentData.FromName = "Jordan Fielding";
                        segmentData.FromAddress = "jordan.fielding@example.com";
                        segmentData.ToName = "EQ1";
                        segmentData.OriginatingParty = "jordan.fielding.home@example.com";
                        segmentData.AnsweringParty = "4011";
                        segmentData.CurrentQueueReporting = "3101";
                    }
                    if (i == 8)
                    {
                        // The completion segment lasts zero seconds at 11:36:58, where the answer
                        // in segment 7 ends.
                        segmentData.SegmentDisposition = "Complete";
                        segmentData.ConvStartTime = "20180404 113525";
                        segmentData.ConvEndTime = "20180404 113728";
                        segmentData.SegmentStartTime = "20180404 113658";
                        segmentData.SegmentEndTime = "20180404 113658";
                        segmentData.FromName = "Jordan Fielding";
                        segmentData.FromAddress = "jordan.fielding@example.com";
                        segmentData.ToName = "EQ1";
                        segmentData.OriginatingParty = "jordan.fielding.home@example.com";
                        segmentData.AnsweringParty = "4011";
                        // Segment 8 is the only one whose expected object carries a Note member.
                        segmentData.Note = "1";
                        segmentData.CurrentQueueReporting = "3101";
                    }
                    if (i == 9)
                    {
                        // The final worktimer runs 30 seconds, from 11:36:58 to 11:37:28. Its end
                        // equals ConvEndTime, so the last segment closes the conversation.
                        segmentData.SegmentDisposition = "Worktimer";
                        segmentData.ConvStartTime = "20180404 113525";
                        segmentData.ConvEndTime = "20180404 113728";
                        segmentData.SegmentStartTime = "20180404 113658";
                        segmentData.SegmentEndTime = "20180404 113728";
                        segmentData.FromName = "Jordan Fielding";
                        segmentData.FromAddress = "jordan.fielding@example.com";
                        segmentData.ToName = "EQ1";
                        segmentData.OriginatingParty = "jordan.fielding.home@example.com";
                        segmentData.AnsweringParty = "4011";
                        segmentData.CurrentQueueReporting = "3101";
                    }

                    // The same actual dictionary, expected object and label go to both helpers,
                    // AssertMock first and then AssertFacts. The label's trailing segment index
                    // shows which of the ten entries a failure refers to.
                    AssertMock(cdr, segmentData, $"{dataString} Segment {i} ");
                    AssertFacts(cdr, segmentData, $"{dataString} Segment {i} ");
                }
            }
        }
    }
}
