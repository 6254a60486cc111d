/*
 * Checks the first seven conversation detail segments of a chat scenario against fixed expected
 * values. In that scenario the chat is queued, answered by one party and transferred to another.
 * For each segment it flattens the actual record with ToDictionary and builds a fresh dynamic bag
 * of expected fields. It copies the identity and queue keys straight from the segment, then adds
 * the disposition, times, names and parties set for that position. Both go to AssertMock and
 * AssertFacts under a label naming the method and segment index. Each segment's expected end time
 * equals the next segment's expected start time.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.Configuration;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;
using NUnit.Framework.Internal;


namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {


        /// <summary>
        /// Callers pass the scenario's segment list and their own method name, which only feeds the
        /// assertion label. The list must hold at least seven segments in this order: ElementAt
        /// throws ArgumentOutOfRangeException for a missing index, and segments past the seventh
        /// are never checked.
        /// </summary>
        private void AcdChatWithTransferToAgent_ValidateCDR(List<ConversationDetailSegment> segments, string methodName)
        {
            //*** Basic Facts
            var title = String.Format("ConversationSummaryTests.{0}", methodName);
            dynamic basicFacts = new ExpandoObject();

            // Index i selects both the segment and the block of expectations below, so reordering
            // either shifts every comparison.
            for (int i = 0; i < 7; i++)
            {
                var segment = segments.ElementAt(i);
                var actual = segment.ToDictionary();
                // A new bag per segment keeps a field set for one index, such as Note on the last
                // segment, from carrying into the next segment's expectations.
                basicFacts = new ExpandoObject();

                // These keys are read from the segment itself rather than fixed, so they are
                // compared against the record's own values; only the hard-coded fields further
                // down tie the check to specific data.
                basicFacts.UniqueId = segment.UniqueId;
                basicFacts.AnsweringId = segment.AnsweringId;
                basicFacts.Media = segment.Media;
                basicFacts.ToId = segment.ToId;
                basicFacts.OriginatingId = segment.OriginatingId;
                basicFacts.AccountCodePkey = segment.AccountCodePkey;
                basicFacts.AnsweringId = segment.AnsweringId;
                basicFacts.ConvId = segment.ConvId;
                basicFacts.ConvType = segment.ConvType;
                basicFacts.CurrentQueueKey = segment.CurrentQueueKey;

                // Times are a date followed by a six-digit time of day. Conversation start and end
                // are the same in every block, while the queued segment starts and ends at the
                // same second.
                if (i == 0)
                {
                    basicFacts.SegmentDisposition = "Queued";
                    basicFacts.ConvStartTime = "20180403 164106";
                    basicFacts.ConvEndTime = "20180403 164227";
                    basicFacts.SegmentStartTime = "20180403 164108";
                    basicFacts.SegmentEndTime = "20180403 164108";
                    basicFacts.FromName = "ChatMan";
                    basicFacts.FromAddress = "visitor@support.example";
                    basicFacts.ToName = "CQ1";
                    basicFacts.OriginatingParty = "Pat_Tester";
                    basicFacts.AnsweringParty = "3201";
                    basicFacts.CurrentQueueReporting = "3201";
                }
                // The first ring lasts from 164108 to 164113, five seconds. ToName carries the
                // same value as CurrentQueueReporting, and AnsweringParty is 4010.
                if (i == 1)
                {
                    basicFacts.SegmentDisposition = "Ringing";
                    basicFacts.ConvStartTime = "20180403 164106";
                    basicFacts.ConvEndTime = "20180403 164227";
                    basicFacts.SegmentStartTime = "20180403 164108";
                    basicFacts.SegmentEndTime = "20180403 164113";
                    basicFacts.FromName = "ChatMan";
                    basicFacts.FromAddress = "visitor@support.example";
                    basicFacts.ToName = "3201";
                    basicFacts.OriginatingParty = "Pat_Tester";
                    basicFacts.AnsweringParty = "4010";
                    basicFacts.CurrentQueueReporting = "3201";
                }
                // Party 4010 holds the AgentAnswer segment from 164113 to 164147, 34 seconds, and
                // ToName is back to CQ1 as in the queued segment.
                if (i == 2)
                {
                    basicFacts.SegmentDisposition = "AgentAnswer";
                    basicFacts.ConvStartTime = "20180403 164106";
                    basicFacts.ConvEndTime = "20180403 164227";
                    basicFacts.SegmentStartTime = "20180403 164113";
                    basicFacts.SegmentEndTime = "20180403 164147";
                    basicFacts.FromName = "ChatMan";
                    basicFacts.FromAddress = "visitor@support.example";
                    basicFacts.ToName = "CQ1";
                    basicFacts.OriginatingParty = "Pat_Tester";
                    basicFacts.AnsweringParty = "4010";
                    basicFacts.CurrentQueueReporting = "3201";
                }
                // The transfer takes zero seconds, at 164147. ToName is the previous answering
                // party 4010, and AnsweringParty becomes 4011.
                if (i == 3)
                {
                    basicFacts.SegmentDisposition = "Transfer";
                    basicFacts.ConvStartTime = "20180403 164106";
                    basicFacts.ConvEndTime = "20180403 164227";
                    basicFacts.SegmentStartTime = "20180403 164147";
                    basicFacts.SegmentEndTime = "20180403 164147";
                    basicFacts.FromName = "ChatMan";
                    basicFacts.FromAddress = "visitor@support.example";
                    basicFacts.ToName = "4010";
                    basicFacts.OriginatingParty = "Pat_Tester";
                    basicFacts.AnsweringParty = "4011";
                    basicFacts.CurrentQueueReporting = "3201";
                }
                // The second ring runs from 164147 to 164153, six seconds, again with ToName 3201
                // but now toward 4011.
                if (i == 4)
                {
                    basicFacts.SegmentDisposition = "Ringing";
                    basicFacts.ConvStartTime = "20180403 164106";
                    basicFacts.ConvEndTime = "20180403 164227";
                    basicFacts.SegmentStartTime = "20180403 164147";
                    basicFacts.SegmentEndTime = "20180403 164153";
                    basicFacts.FromName = "ChatMan";
                    basicFacts.FromAddress = "visitor@support.example";
                    basicFacts.ToName = "3201";
                    basicFacts.OriginatingParty = "Pat_Tester";
                    basicFacts.AnsweringParty = "4011";
                    basicFacts.CurrentQueueReporting = "3201";
                }
                // Party 4011 holds this segment from 164153 to 164227, 34 seconds, ending exactly
                // at the conversation end time.
                if (i == 5)
                {
                    basicFacts.SegmentDisposition = "AgentAnswer";
                    basicFacts.ConvStartTime = "20180403 164106";
                    basicFacts.ConvEndTime = "20180403 164227";
                    basicFacts.SegmentStartTime = "20180403 164153";
                    basicFacts.SegmentEndTime = "20180403 164227";
                    basicFacts.FromName = "ChatMan";
                    basicFacts.FromAddress = "visitor@support.example";
                    basicFacts.ToName = "CQ1";
                    basicFacts.OriginatingParty = "Pat_Tester";
                    basicFacts.AnsweringParty = "4011";
                    basicFacts.CurrentQueueReporting = "3201";
                }
                // Only this final zero-length segment expects a Note field, set to the string "1".
                if (i == 6)
                {
                    basicFacts.SegmentDisposition = "Complete";
                    basicFacts.ConvStartTime = "20180403 164106";
                    basicFacts.ConvEndTime = "20180403 164227";
                    basicFacts.SegmentStartTime = "20180403 164227";
                    basicFacts.SegmentEndTime = "20180403 164227";
                    basicFacts.FromName = "ChatMan";
                    basicFacts.FromAddress = "visitor@support.example";
                    basicFacts.ToName = "CQ1";
                    basicFacts.OriginatingParty = "Pat_Tester";
                    basicFacts.AnsweringParty = "4011";
                    basicFacts.Note = "1";
                    basicFacts.CurrentQueueReporting = "3201";
                }

                // Both checks get the same flattened record, expectation bag and label; the label
                // ends with a space after the segment index.
                AssertMock(actual, basicFacts, String.Format("{0} Segment {1} ", title, i));
                AssertFacts(actual, basicFacts, String.Format("{0} Segment {1} ", title, i));
            }
        }
    }
}
