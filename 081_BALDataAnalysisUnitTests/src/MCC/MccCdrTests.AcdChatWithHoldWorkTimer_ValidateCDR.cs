/*
 * Checks that a chat conversation is split into exactly the expected seven ordered segments:
 * queued, rung to an agent, answered, held, answered again, released and followed by a work timer.
 * The helper walks the segment list by index and builds a dynamic expected-facts object for each
 * segment. That object holds identifiers copied off the segment plus literal values chosen by
 * index, and it is passed with the segment's dictionary form to AssertMock and AssertFacts.
 * Callers must supply the segments in arrival order, since the index alone selects which
 * expectations apply.
 */
namespace BAL.DataAnalysis.UnitTests.MCC
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Dynamic;
    using NUnit.Framework;

    using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
    using jaltaRen.UnitTests.Common;

    public partial class MccCdrTests : GenericSipTestBase
    {

        #region Private Methods

        /// <summary>
        /// For Inbound Queued, Ringing, Answer, Hold, Release and Work Timer
        /// </summary>
        /// <param name="segments">List of segments</param>
        /// <param name="methodName">Calling Method </param>
        private void AcdChatWithHoldWorkTimer_ValidateCDR(List<ConversationDetailSegment> segments, string methodName)
        {
            // The caller label is later combined with the segment index, so each failure message
            // names both the test method and the segment that failed.
            string caller = $"ConversationSummaryTests.{methodName}";

            // For Each Segment; we receive segments in the order we received the segment, so we can test in that
            // same order.
            for (int segmentIndex = 0; segmentIndex < 7; segmentIndex++)
            {
                // The count of seven is fixed: ElementAt throws ArgumentOutOfRangeException if
                // fewer than seven segments arrive, and any segment after the seventh is never
                // inspected.
                var cdr = segments.ElementAt(segmentIndex);
                // The dictionary form is what both assertions receive; the segment object itself
                // is only read for the identifier fields copied below.
                var cdrPop = cdr.ToDictionary();
                // An ExpandoObject lets each branch add only the properties it sets, so a property
                // never assigned for a segment, such as Note outside segment 5, does not exist on
                // that segment's expected object.
                dynamic expectedFacts = new ExpandoObject();

                // These values come from the segment itself rather than from literals, so only the
                // fields set in the branches below are pinned to fixed expected values.
                expectedFacts.UniqueId = cdr.UniqueId;
                expectedFacts.AnsweringId = cdr.AnsweringId;
                expectedFacts.Media = cdr.Media;
                expectedFacts.ToId = cdr.ToId;
                expectedFacts.OriginatingId = cdr.OriginatingId;
                expectedFacts.AccountCodePkey = cdr.AccountCodePkey;
                expectedFacts.AnsweringId = cdr.AnsweringId;
                expectedFacts.ConvId = cdr.ConvId;
                expectedFacts.ConvType = cdr.ConvType;
                expectedFacts.CurrentQueueKey = cdr.CurrentQueueKey;

                // Inbound Queued, First
                if (segmentIndex == 0)
                {
                    // The queued segment has identical start and end times, making it zero-length,
                    // and both its AnsweringParty and CurrentQueueReporting are 3201, before 4010
                    // appears in any segment.
                    expectedFacts.SegmentDisposition = "Queued";
                    // ConvStartTime and ConvEndTime are identical in all seven branches: every
                    // segment carries the whole conversation's bounds, while only the segment
                    // times differ.
                    expectedFacts.ConvStartTime     = "20180326 114719";
                    expectedFacts.ConvEndTime       = "20180326 115011";
                    expectedFacts.SegmentStartTime  = "20180326 114721";
                    expectedFacts.SegmentEndTime    = "20180326 114721";

                    expectedFacts.FromName = "ChatMan";
                    expectedFacts.FromAddress = "chatman@chatbot.org";
                    expectedFacts.ToName = "CQ1";
                    expectedFacts.OriginatingParty = "Leon_Theremin";
                    expectedFacts.AnsweringParty = "3201";
                    expectedFacts.CurrentQueueReporting = "3201";
                }

                // Inbound Ringing, Second
                else if (segmentIndex == 1)
                {
                    expectedFacts.SegmentDisposition = "Ringing";
                    expectedFacts.ConvStartTime     = "20180326 114719";
                    expectedFacts.ConvEndTime       = "20180326 115011";
                    // Ringing begins just after the queued segment and ends exactly where segment
                    // 2 begins; segments 2 through 5 chain the same way, each start equal to the
                    // previous segment's end.
                    expectedFacts.SegmentStartTime  = "20180326 114722";
                    expectedFacts.SegmentEndTime    = "20180326 114738";

                    expectedFacts.FromName = "ChatMan";
                    expectedFacts.FromAddress = "chatman@chatbot.org";
                    // Only the ringing segment expects ToName 3201 instead of CQ1, while
                    // AnsweringParty switches to 4010 here and stays 4010 for every later segment.
                    expectedFacts.ToName = "3201";
                    expectedFacts.OriginatingParty = "Leon_Theremin";
                    expectedFacts.AnsweringParty = "4010";
                    expectedFacts.CurrentQueueReporting = "3201";

                }

                // Inbound Answer
                else if (segmentIndex == 2)
                {
                    expectedFacts.SegmentDisposition = "AgentAnswer";
                    expectedFacts.ConvStartTime   = "20180326 114719";
                    expectedFacts.ConvEndTime     = "20180326 115011";
                    expectedFacts.SegmentStartTime    = "20180326 114738";
                    expectedFacts.SegmentEndTime  = "20180326 114823";

                    expectedFacts.FromName = "ChatMan";
                    expectedFacts.FromAddress = "chatman@chatbot.org";
                    expectedFacts.ToName = "CQ1";
                    expectedFacts.OriginatingParty = "Leon_Theremin";
                    expectedFacts.AnsweringParty = "4010";
                    expectedFacts.CurrentQueueReporting = "3201";
                }

                // Inbound Hold
                else if (segmentIndex == 3)
                {
                    // Hold fills the gap between the two AgentAnswer segments, and segment 4
                    // reuses the AgentAnswer disposition, so disposition alone cannot tell
                    // segments 2 and 4 apart; only the index does.
                    expectedFacts.SegmentDisposition = "Hold";
                    expectedFacts.ConvStartTime   = "20180326 114719";
                    expectedFacts.ConvEndTime     = "20180326 115011";
                    expectedFacts.SegmentStartTime  = "20180326 114823";
                    expectedFacts.SegmentEndTime    = "20180326 114854";

                    expectedFacts.FromName = "ChatMan";
                    expectedFacts.FromAddress = "chatman@chatbot.org";
                    expectedFacts.ToName = "CQ1";
                    expectedFacts.OriginatingParty = "Leon_Theremin";
                    expectedFacts.AnsweringParty = "4010";
                    expectedFacts.CurrentQueueReporting = "3201";
                }

                // Inbound Answer after Hold
                else if (segmentIndex == 4)
                {
                    expectedFacts.SegmentDisposition = "AgentAnswer";
                    expectedFacts.ConvStartTime   = "20180326 114719";
                    expectedFacts.ConvEndTime     = "20180326 115011";
                    expectedFacts.SegmentStartTime    = "20180326 114854";
                    expectedFacts.SegmentEndTime  = "20180326 114941";

                    expectedFacts.FromName = "ChatMan";
                    expectedFacts.FromAddress = "chatman@chatbot.org";
                    expectedFacts.ToName = "CQ1";
                    expectedFacts.OriginatingParty = "Leon_Theremin";
                    expectedFacts.AnsweringParty = "4010";
                    expectedFacts.CurrentQueueReporting = "3201";
                }

                // Inbound Customer Release
                else if (segmentIndex == 5)
                {
                    // The release is a zero-length Complete segment whose start and end both equal
                    // the end of segment 4.
                    expectedFacts.SegmentDisposition = "Complete";
                    expectedFacts.ConvStartTime   = "20180326 114719";
                    expectedFacts.ConvEndTime     = "20180326 115011";
                    expectedFacts.SegmentStartTime    = "20180326 114941";
                    expectedFacts.SegmentEndTime  = "20180326 114941";

                    expectedFacts.FromName = "ChatMan";
                    expectedFacts.FromAddress = "chatman@chatbot.org";
                    expectedFacts.ToName = "CQ1";
                    expectedFacts.OriginatingParty = "Leon_Theremin";
                    expectedFacts.AnsweringParty = "4010";
                    // Note is expected only on this segment; no other branch defines it.
                    expectedFacts.Note = "1";
                    expectedFacts.CurrentQueueReporting = "3201";
                }

                // Work timer
                else if (segmentIndex == 6)
                {
                    // The work timer starts at the release instant and ends at ConvEndTime, so the
                    // conversation's end is set by the after-release work period rather than by
                    // the release itself.
                    expectedFacts.SegmentDisposition = "Worktimer";
                    expectedFacts.ConvStartTime   = "20180326 114719";
                    expectedFacts.ConvEndTime     = "20180326 115011";
                    expectedFacts.SegmentStartTime    = "20180326 114941";
                    expectedFacts.SegmentEndTime  = "20180326 115011";

                    expectedFacts.FromName = "ChatMan";
                    expectedFacts.FromAddress = "chatman@chatbot.org";
                    expectedFacts.ToName = "CQ1";
                    expectedFacts.OriginatingParty = "Leon_Theremin";
                    expectedFacts.AnsweringParty = "4010";
                    expectedFacts.CurrentQueueReporting = "3201";
                }

                // Both checks receive the same dictionary, expectations and segment-specific
                // label, which ends with a trailing space.
                AssertMock(cdrPop, expectedFacts, $"{caller} Segment {segmentIndex} ");
                AssertFacts(cdrPop, expectedFacts, $"{caller} Segment {segmentIndex} ");
            }
        }

        #endregion Private Methods
    }
}
