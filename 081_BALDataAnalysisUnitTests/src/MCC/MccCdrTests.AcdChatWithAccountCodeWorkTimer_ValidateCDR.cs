/*
 * Checks the first six conversation detail segments produced for an ACD chat that has an account
 * code and a work timer against fixed expected values. For each position it builds a fresh dynamic
 * object: identity fields are copied from the segment itself, and the per-position literals
 * describe the segment's disposition, times and parties. Both the dictionary form of the segment
 * and that object are then passed to AssertMock and AssertFacts.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        /// <summary>
        /// The list must hold at least six segments, because ElementAt throws
        /// ArgumentOutOfRangeException otherwise; any segments after the sixth are not checked. The
        /// methodName argument only feeds the failure-message prefix.
        /// </summary>
        private void AcdChatWithAccountCodeWorkTimer_ValidateCDR(List<jaltaRen.BAL.DataAnalysis.CallRecordLinking.ConversationDetailSegment> segments, string methodName)
        {
            var indexPrefix = string.Format("ConversationSummaryTests.{0}", methodName);

            dynamic expected = new ExpandoObject();

            // Order matters here: the segments are expected in the sequence Queued, Ringing,
            // AgentAnswer, AccountCode, Complete, Worktimer.
            for (int index = 0; index < 6; index++)
            {
                var result = segments.ElementAt(index);

                var resultValues = result.ToDictionary();

                // A new object for each segment keeps properties set only at one index, such as
                // AccountCodeReporting or Note, from carrying over to later segments.
                expected = new ExpandoObject();

                // These members are copied from the segment under test, so they always agree with
                // it. Only the literals set in the branches below are truly checked against fixed
                // values.
                expected.UniqueId = result.UniqueId;
                expected.AnsweringId = result.AnsweringId;
                expected.Media = result.Media;
                expected.ToId = result.ToId;
                expected.OriginatingId = result.OriginatingId;
                expected.AccountCodePkey = result.AccountCodePkey;
                expected.AnsweringId = result.AnsweringId;
                expected.ConvId = result.ConvId;
                expected.ConvType = result.ConvType;
                expected.CurrentQueueKey = result.CurrentQueueKey;

                // The queued segment has equal start and end times, so its length is zero. Its
                // answering party is the queue's reporting number rather than an agent.
                if (index == 0)
                {
                    expected.SegmentDisposition = "Queued";
                    expected.ConvStartTime = "20180314 113226";
                    expected.ConvEndTime = "20180314 113437";
                    expected.SegmentStartTime = "20180314 113228";
                    expected.SegmentEndTime = "20180314 113228";
                    expected.FromName = "ChatMan";
                    expected.FromAddress = "webvisitor@chat.example";
                    expected.ToName = "CQ1";
                    expected.OriginatingParty = "Leon_Theremin";
                    expected.AnsweringParty = "3201";
                    expected.CurrentQueueReporting = "3201";
                }
                else if (index == 1)
                {
                    // Ringing ends at exactly the time AgentAnswer starts. Here ToName holds the
                    // queue's reporting number, 3201, instead of the queue name CQ1 used by the
                    // other segments.
                    expected.SegmentDisposition = "Ringing";
                    expected.ConvStartTime = "20180314 113226";
                    expected.ConvEndTime = "20180314 113437";
                    expected.SegmentStartTime = "20180314 113229";
                    expected.SegmentEndTime = "20180314 113231";
                    expected.FromName = "ChatMan";
                    expected.FromAddress = "webvisitor@chat.example";
                    expected.ToName = "3201";
                    expected.OriginatingParty = "Leon_Theremin";
                    expected.AnsweringParty = "4010";
                    expected.CurrentQueueReporting = "3201";
                }
                else if (index == 2)
                {
                    expected.SegmentDisposition = "AgentAnswer";
                    expected.ConvStartTime = "20180314 113226";
                    expected.ConvEndTime = "20180314 113437";
                    expected.SegmentStartTime = "20180314 113231";
                    expected.SegmentEndTime = "20180314 113407";
                    expected.FromName = "ChatMan";
                    expected.FromAddress = "webvisitor@chat.example";
                    expected.ToName = "CQ1";
                    expected.OriginatingParty = "Leon_Theremin";
                    expected.AnsweringParty = "4010";
                    expected.CurrentQueueReporting = "3201";
                }
                else if (index == 3)
                {
                    // The account code segment starts inside the answer segment and ends at the
                    // same instant that segment does. It is the only segment that expects
                    // AccountCodeReporting.
                    expected.SegmentDisposition = "AccountCode";
                    expected.ConvStartTime = "20180314 113226";
                    expected.ConvEndTime = "20180314 113437";
                    expected.SegmentStartTime = "20180314 113309";
                    expected.SegmentEndTime = "20180314 113407";
                    expected.FromName = "ChatMan";
                    expected.FromAddress = "webvisitor@chat.example";
                    expected.ToName = "CQ1";
                    expected.OriginatingParty = "Leon_Theremin";
                    expected.AnsweringParty = "4010";
                    expected.AccountCodeReporting = "4";
                    expected.CurrentQueueReporting = "3201";
                }
                else if (index == 4)
                {
                    // Complete is a zero-length segment placed at the end of the answer segment.
                    // It is the only segment that expects a Note value.
                    expected.SegmentDisposition = "Complete";
                    expected.ConvStartTime = "20180314 113226";
                    expected.ConvEndTime = "20180314 113437";
                    expected.SegmentStartTime = "20180314 113407";
                    expected.SegmentEndTime = "20180314 113407";
                    expected.FromName = "ChatMan";
                    expected.FromAddress = "webvisitor@chat.example";
                    expected.ToName = "CQ1";
                    expected.OriginatingParty = "Leon_Theremin";
                    expected.AnsweringParty = "4010";
                    expected.Note = "1";
                    expected.CurrentQueueReporting = "3201";
                }
                else if (index == 5)
                {
                    // The work timer runs from the end of the answer segment to ConvEndTime, so it
                    // covers the rest of the conversation after the agent finishes.
                    expected.SegmentDisposition = "Worktimer";
                    expected.ConvStartTime = "20180314 113226";
                    expected.ConvEndTime = "20180314 113437";
                    expected.SegmentStartTime = "20180314 113407";
                    expected.SegmentEndTime = "20180314 113437";
                    expected.FromName = "ChatMan";
                    expected.FromAddress = "webvisitor@chat.example";
                    expected.ToName = "CQ1";
                    expected.OriginatingParty = "Leon_Theremin";
                    expected.AnsweringParty = "4010";
                    expected.CurrentQueueReporting = "3201";
                }

                // Both assertions receive the same message, for example
                // "ConversationSummaryTests.SomeTest Segment 3 ", so a failure shows which test
                // and which segment position it came from.
                AssertMock(resultValues, expected, string.Format("{0} Segment {1} ", indexPrefix, index));
                AssertFacts(resultValues, expected, string.Format("{0} Segment {1} ", indexPrefix, index));
            }
        }
    }
}
