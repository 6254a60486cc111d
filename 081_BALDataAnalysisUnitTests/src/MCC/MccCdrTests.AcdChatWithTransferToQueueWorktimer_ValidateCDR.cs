/*
 * Checks the ten call-detail segments produced for one chat that is queued, answered, transferred
 * back to the queue, answered by a second agent, and then wrapped up. For each segment index it
 * builds an expected-value object and compares it with the segment's dictionary form through
 * AssertMock and AssertFacts. The chat's start and end times stay the same across all ten
 * segments, while each segment's disposition, times and parties depend on its index. Times are
 * strings in "yyyyMMdd HHmmss" form.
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
        /// The segments must already be in chronological order, because expectations are chosen by
        /// position. A list with fewer than ten entries makes ElementAt throw once the loop passes
        /// its end, and any entries past the tenth are never checked.
        /// </summary>
        private void AcdChatWithTransferToQueueWorktimer_ValidateCDR(List<ConversationDetailSegment> segments, string methodName)
        {
            // This prefix begins every assertion message, so a failure can be traced to the
            // calling test through methodName.
            string tstr = $"ConversationSummaryTests.{methodName}";

            dynamic o = new ExpandoObject();
            // The loop runs over exactly ten segments, and each index p selects one expectation
            // block below.
            for (int p = 0; p < 10; p++)
            {
                ConversationDetailSegment segment = segments.ElementAt(p);
                // The dictionary form is the actual side of both assertions, and o is the expected
                // side.
                Dictionary<string, string> d = segment.ToDictionary();
                // A fresh object is created on every pass so that properties set for one index do
                // not carry over into the next. For example, Note is set only for index 8 and must
                // not appear in the expectations for index 9.
                o = new ExpandoObject();
                // These identity and key fields are copied from the segment itself, so they always
                // match their own values. Only the properties set inside the index blocks act as
                // real expectations.
                o.UniqueId = segment.UniqueId;
                o.AnsweringId = segment.AnsweringId;
                o.Media = segment.Media;
                o.ToId = segment.ToId;
                o.OriginatingId = segment.OriginatingId;
                o.AccountCodePkey = segment.AccountCodePkey;
                o.AnsweringId = segment.AnsweringId;
                o.ConvId = segment.ConvId;
                o.ConvType = segment.ConvType;
                o.CurrentQueueKey = segment.CurrentQueueKey;

                #region Validation of Segment 1
                // The chat arrives in queue CQ1 and starts and ends in the same second (113247),
                // so the segment lasts zero seconds.
                if (p == 0)
                {
                    o.SegmentDisposition = "Queued";
                    o.ConvStartTime = "20180404 113246";
                    o.ConvEndTime = "20180404 113459";
                    o.SegmentStartTime = "20180404 113247";
                    o.SegmentEndTime = "20180404 113247";
                    o.FromName = "ChatMan";
                    o.FromAddress = "chatman@chatbot.example";
                    o.ToName = "CQ1";
                    o.OriginatingParty = "Leon_Theremin";
                    o.AnsweringParty = "3201";
                    o.CurrentQueueReporting = "3201";
                }
                #endregion Validation of Segment 1

                #region Validation of Segment 2
                // The queue offers the chat to agent 4010, which rings from 113247 to 113252, a
                // span of 5 seconds.
                if (p == 1)
                {
                    o.SegmentDisposition = "Ringing";
                    o.ConvStartTime = "20180404 113246";
                    o.ConvEndTime = "20180404 113459";
                    o.SegmentStartTime = "20180404 113247";
                    o.SegmentEndTime = "20180404 113252";
                    o.FromName = "ChatMan";
                    o.FromAddress = "chatman@chatbot.example";
                    o.ToName = "3201";
                    o.OriginatingParty = "Leon_Theremin";
                    o.AnsweringParty = "4010";
                    o.CurrentQueueReporting = "3201";
                }
                #endregion Validation of Segment 2

                #region Validation of Segment 3
                // Agent 4010 answers at the moment ringing ends and handles the chat for 45
                // seconds, until 113337.
                if (p == 2)
                {
                    o.SegmentDisposition = "AgentAnswer";
                    o.ConvStartTime = "20180404 113246";
                    o.ConvEndTime = "20180404 113459";
                    o.SegmentStartTime = "20180404 113252";
                    o.SegmentEndTime = "20180404 113337";
                    o.FromName = "ChatMan";
                    o.FromAddress = "chatman@chatbot.example";
                    o.ToName = "CQ1";
                    o.OriginatingParty = "Leon_Theremin";
                    o.AnsweringParty = "4010";
                    o.CurrentQueueReporting = "3201";
                }
                #endregion Validation of Segment 3

                #region Validation of Segment 4
                // The transfer is a zero-length segment at 113337, with the agent as ToName and
                // the queue number as AnsweringParty. This reverses the pairing seen in the
                // ringing segment.
                if (p == 3)
                {
                    o.SegmentDisposition = "Transfer";
                    o.ConvStartTime = "20180404 113246";
                    o.ConvEndTime = "20180404 113459";
                    o.SegmentStartTime = "20180404 113337";
                    o.SegmentEndTime = "20180404 113337";
                    o.FromName = "ChatMan";
                    o.FromAddress = "chatman@chatbot.example";
                    o.ToName = "4010";
                    o.OriginatingParty = "Leon_Theremin";
                    o.AnsweringParty = "3201";
                    o.CurrentQueueReporting = "3201";
                }
                #endregion Validation of Segment 4

                #region Validation of Segment 5
                // Wrap-up time for 4010 starts at the transfer second and lasts 30 seconds, until
                // 113407. It overlaps the re-queue and ringing segments that follow, so segments
                // are not strictly sequential in time.
                if (p == 4)
                {
                    o.SegmentDisposition = "Worktimer";
                    o.ConvStartTime = "20180404 113246";
                    o.ConvEndTime = "20180404 113459";
                    o.SegmentStartTime = "20180404 113337";
                    o.SegmentEndTime = "20180404 113407";
                    o.FromName = "ChatMan";
                    o.FromAddress = "chatman@chatbot.example";
                    o.ToName = "4010";
                    o.OriginatingParty = "Leon_Theremin";
                    o.AnsweringParty = "4010";
                    o.CurrentQueueReporting = "3201";
                }
                #endregion Validation of Segment 5

                #region Validation of Segment 6
                // The transferred chat re-enters CQ1 at the same second as the transfer, with the
                // same fields as the first queued segment apart from its times.
                if (p == 5)
                {
                    o.SegmentDisposition = "Queued";
                    o.ConvStartTime = "20180404 113246";
                    o.ConvEndTime = "20180404 113459";
                    o.SegmentStartTime = "20180404 113337";
                    o.SegmentEndTime = "20180404 113337";
                    o.FromName = "ChatMan";
                    o.FromAddress = "chatman@chatbot.example";
                    o.ToName = "CQ1";
                    o.OriginatingParty = "Leon_Theremin";
                    o.AnsweringParty = "3201";
                    o.CurrentQueueReporting = "3201";
                }
                #endregion Validation of Segment 6

                #region Validation of Segment 7
                // The second agent, 4011, is offered the chat and rings for 7 seconds, from 113337
                // to 113344.
                if (p == 6)
                {
                    o.SegmentDisposition = "Ringing";
                    o.ConvStartTime = "20180404 113246";
                    o.ConvEndTime = "20180404 113459";
                    o.SegmentStartTime = "20180404 113337";
                    o.SegmentEndTime = "20180404 113344";
                    o.FromName = "ChatMan";
                    o.FromAddress = "chatman@chatbot.example";
                    o.ToName = "3201";
                    o.OriginatingParty = "Leon_Theremin";
                    o.AnsweringParty = "4011";
                    o.CurrentQueueReporting = "3201";
                }
                #endregion Validation of Segment 7

                #region Validation of Segment 8
                // Agent 4011 answers and handles the chat for 45 seconds, until 113429.
                if (p == 7)
                {
                    o.SegmentDisposition = "AgentAnswer";
                    o.ConvStartTime = "20180404 113246";
                    o.ConvEndTime = "20180404 113459";
                    o.SegmentStartTime = "20180404 113344";
                    o.SegmentEndTime = "20180404 113429";
                    o.FromName = "ChatMan";
                    o.FromAddress = "chatman@chatbot.example";
                    o.ToName = "CQ1";
                    o.OriginatingParty = "Leon_Theremin";
                    o.AnsweringParty = "4011";
                    o.CurrentQueueReporting = "3201";
                }
                #endregion Validation of Segment 8

                #region Validation of Segment 9
                // The completion segment has zero length at 113429, the same second in which the
                // conversation ends.
                if (p == 8)
                {
                    o.SegmentDisposition = "Complete";
                    o.ConvStartTime = "20180404 113246";
                    o.ConvEndTime = "20180404 113459";
                    o.SegmentStartTime = "20180404 113429";
                    o.SegmentEndTime = "20180404 113429";
                    o.FromName = "ChatMan";
                    o.FromAddress = "chatman@chatbot.example";
                    o.ToName = "CQ1";
                    o.OriginatingParty = "Leon_Theremin";
                    o.AnsweringParty = "4011";
                    // Note is expected only on this completion segment.
                    o.Note = "1";
                    o.CurrentQueueReporting = "3201";
                }
                #endregion Validation of Segment 9

                #region Validation of Segment 10
                // The final wrap-up runs 30 seconds, from 113429 to 113459, and its end matches
                // ConvEndTime. This ties the last segment to the close of the conversation.
                if (p == 9)
                {
                    o.SegmentDisposition = "Worktimer";
                    o.ConvStartTime = "20180404 113246";
                    o.ConvEndTime = "20180404 113459";
                    o.SegmentStartTime = "20180404 113429";
                    o.SegmentEndTime = "20180404 113459";
                    o.FromName = "ChatMan";
                    o.FromAddress = "chatman@chatbot.example";
                    o.ToName = "CQ1";
                    o.OriginatingParty = "Leon_Theremin";
                    o.AnsweringParty = "4011";
                    o.CurrentQueueReporting = "3201";
                }
                #endregion Validation of Segment 10

                // The message uses the zero-based p, so "Segment 0" refers to the block labelled
                // Segment 1. Both assertions receive the same expected object and message.
                AssertMock(d, o, $"{tstr} Segment {p} ");
                AssertFacts(d, o, $"{tstr} Segment {p} ");
            }
        }
    }
}
