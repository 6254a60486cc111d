/*
 * Checks nine conversation segments against fixed expected values for one chat. In that chat the
 * chat is queued, rings and is answered by agent 4010, is transferred to 4011, and each agent then
 * gets a work-timer segment. For each position, the actual segment is flattened to a string
 * dictionary. An expected dynamic object is then built that copies the segment's own identifiers
 * and adds hand-written disposition, times, names and parties. Both go to AssertMock and
 * AssertFacts with a message naming the caller's method and the segment index.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        /// <summary>
        /// segments must hold at least nine entries in the expected order, because ElementAt throws
        /// ArgumentOutOfRangeException when there are fewer, and entries past the ninth are never
        /// checked. methodName only feeds the failure-message prefix.
        /// </summary>
        private void AcdChatWithTransferToAgentWorktimer_ValidateCDR(List<ConversationDetailSegment> segments, string methodName)
        {
            // Despite its name, count is a message prefix: for methodName X it becomes
            // ConversationSummaryTests.X, and each assertion appends Segment and the index.
            var count = String.Format("ConversationSummaryTests.{0}", methodName);
            Dictionary<string, string> values;

            // The bound of 9 matches the nine index blocks below; index selects which block of
            // expected values applies.
            for (int index = 0; index < 9; index++)
            {
                var response = segments.ElementAt(index);

                // values is rebuilt from the actual segment on each pass, so every assertion
                // compares only the current segment.
                values = response.ToDictionary();
                // A fresh ExpandoObject on each pass means only properties assigned in this pass
                // exist on it, so nothing carries over from an earlier index.
                dynamic current = new System.Dynamic.ExpandoObject();
                // These fields are copied straight from the actual segment, so they match by
                // construction; only the fields set inside the index blocks are real expectations.
                current.UniqueId = response.UniqueId;
                current.AnsweringId = response.AnsweringId;
                current.Media = response.Media;
                current.ToId = response.ToId;
                current.OriginatingId = response.OriginatingId;
                current.AccountCodePkey = response.AccountCodePkey;
                current.AnsweringId = response.AnsweringId;
                current.ConvId = response.ConvId;
                current.ConvType = response.ConvType;
                current.CurrentQueueKey = response.CurrentQueueKey;

                // Segment 0 is a zero-length Queued marker at 163742, three seconds after the
                // conversation start of 163739.
                if (index == 0)
                {
                    current.SegmentDisposition = "Queued";
                    // Every segment expects the same conversation span, 163739 to 163934, which is
                    // 115 seconds.
                    current.ConvStartTime = "20180403 163739";
                    current.ConvEndTime = "20180403 163934";
                    current.SegmentStartTime = "20180403 163742";
                    current.SegmentEndTime = "20180403 163742";
                    current.FromName = "ChatMan";
                    current.FromAddress = "chatman@chatbot.example";
                    current.ToName = "CQ1";
                    current.OriginatingParty = "Leon_Theremin";
                    current.AnsweringParty = "3201";
                    current.CurrentQueueReporting = "3201";
                }

                // Ringing to 4010 lasts four seconds, 163743 to 163747, and ends exactly where the
                // AgentAnswer in segment 2 begins.
                if (index == 1)
                {
                    current.SegmentDisposition = "Ringing";
                    current.ConvStartTime = "20180403 163739";
                    current.ConvEndTime = "20180403 163934";
                    current.SegmentStartTime = "20180403 163743";
                    current.SegmentEndTime = "20180403 163747";
                    current.FromName = "ChatMan";
                    current.FromAddress = "chatman@chatbot.example";
                    current.ToName = "3201";
                    current.OriginatingParty = "Leon_Theremin";
                    current.AnsweringParty = "4010";
                    current.CurrentQueueReporting = "3201";
                }

                if (index == 2)
                {
                    current.SegmentDisposition = "AgentAnswer";
                    current.ConvStartTime = "20180403 163739";
                    current.ConvEndTime = "20180403 163934";
                    current.SegmentStartTime = "20180403 163747";
                    current.SegmentEndTime = "20180403 163819";
                    current.FromName = "ChatMan";
                    current.FromAddress = "chatman@chatbot.example";
                    current.ToName = "CQ1";
                    current.OriginatingParty = "Leon_Theremin";
                    current.AnsweringParty = "4010";
                    current.CurrentQueueReporting = "3201";
                }

                // The Transfer marker is zero-length at 163819, the moment segment 2 ends;
                // AnsweringParty is the target 4011 while ToName is the transferring agent 4010.
                if (index == 3)
                {
                    current.SegmentDisposition = "Transfer";
                    current.ConvStartTime = "20180403 163739";
                    current.ConvEndTime = "20180403 163934";
                    current.SegmentStartTime = "20180403 163819";
                    current.SegmentEndTime = "20180403 163819";
                    current.FromName = "ChatMan";
                    current.FromAddress = "chatman@chatbot.example";
                    current.ToName = "4010";
                    current.OriginatingParty = "Leon_Theremin";
                    current.AnsweringParty = "4011";
                    current.CurrentQueueReporting = "3201";
                }

                // The first agent's Worktimer starts at the transfer moment and runs 30 seconds to
                // 163849, overlapping segment 5, in which the chat rings to 4011 from 163819 to
                // 163837.
                if (index == 4)
                {
                    current.SegmentDisposition = "Worktimer";
                    current.ConvStartTime = "20180403 163739";
                    current.ConvEndTime = "20180403 163934";
                    current.SegmentStartTime = "20180403 163819";
                    current.SegmentEndTime = "20180403 163849";
                    current.FromName = "ChatMan";
                    current.FromAddress = "chatman@chatbot.example";
                    current.ToName = "4010";
                    current.OriginatingParty = "Leon_Theremin";
                    current.AnsweringParty = "4010";
                    current.CurrentQueueReporting = "3201";
                }

                if (index == 5)
                {
                    current.SegmentDisposition = "Ringing";
                    current.ConvStartTime = "20180403 163739";
                    current.ConvEndTime = "20180403 163934";
                    current.SegmentStartTime = "20180403 163819";
                    current.SegmentEndTime = "20180403 163837";
                    current.FromName = "ChatMan";
                    current.FromAddress = "chatman@chatbot.example";
                    current.ToName = "3201";
                    current.OriginatingParty = "Leon_Theremin";
                    current.AnsweringParty = "4011";
                    current.CurrentQueueReporting = "3201";
                }

                // 4011 answers at 163837, when segment 5's ringing ends, and the answered part
                // lasts 27 seconds, until 163904.
                if (index == 6)
                {
                    current.SegmentDisposition = "AgentAnswer";
                    current.ConvStartTime = "20180403 163739";
                    current.ConvEndTime = "20180403 163934";
                    current.SegmentStartTime = "20180403 163837";
                    current.SegmentEndTime = "20180403 163904";
                    current.FromName = "ChatMan";
                    current.FromAddress = "chatman@chatbot.example";
                    current.ToName = "CQ1";
                    current.OriginatingParty = "Leon_Theremin";
                    current.AnsweringParty = "4011";
                    current.CurrentQueueReporting = "3201";
                }

                // Complete is zero-length at 163904 and is the only block that sets Note, so only
                // segment 7's expected object carries that property.
                if (index == 7)
                {
                    current.SegmentDisposition = "Complete";
                    current.ConvStartTime = "20180403 163739";
                    current.ConvEndTime = "20180403 163934";
                    current.SegmentStartTime = "20180403 163904";
                    current.SegmentEndTime = "20180403 163904";
                    current.FromName = "ChatMan";
                    current.FromAddress = "chatman@chatbot.example";
                    current.ToName = "CQ1";
                    current.OriginatingParty = "Leon_Theremin";
                    current.AnsweringParty = "4011";
                    current.Note = "1";
                    current.CurrentQueueReporting = "3201";
                }

                // The final Worktimer for 4011 runs 30 seconds, 163904 to 163934, ending exactly
                // at the conversation end time expected on every segment.
                if (index == 8)
                {
                    current.SegmentDisposition = "Worktimer";
                    current.ConvStartTime = "20180403 163739";
                    current.ConvEndTime = "20180403 163934";
                    current.SegmentStartTime = "20180403 163904";
                    current.SegmentEndTime = "20180403 163934";
                    current.FromName = "ChatMan";
                    current.FromAddress = "chatman@chatbot.example";
                    current.ToName = "CQ1";
                    current.OriginatingParty = "Leon_Theremin";
                    current.AnsweringParty = "4011";
                    current.CurrentQueueReporting = "3201";
                }

                // Both checks get the same dictionary, expected object and message; for index 3
                // the message reads ConversationSummaryTests.X Segment 3 when methodName is X.
                AssertMock(values, current, $"{count} Segment {index} ");
                AssertFacts(values, current, $"{count} Segment {index} ");
            }
        }
    }
}
