/*
 * Checks the first five conversation detail segments of a chat that is queued, rings an agent, is
 * answered, completes and then enters a work timer. For each index it builds an expected
 * ExpandoObject. Identity fields are copied from the actual segment, and the disposition, times
 * and party fields for that step are added. It then passes the segment's dictionary form and the
 * expectation to AssertMock and AssertFacts, with a label naming the test and segment.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {      

        private void AcdChatWithWorkTimer_ValidateCDR(List<ConversationDetailSegment> segments, string methodName)
        {
            // Used only as a prefix for the assertion labels, so a failure names the calling test
            // and the segment index.
            var filename = $"ConversationSummaryTests.{methodName}";

            // ElementAt throws if fewer than five segments are supplied, and any segments past the
            // fifth are never checked.
            for (int i = 0; i < 5; i++)
            {
                var segment = segments.ElementAt(i);
                var ExpandoDic = segment.ToDictionary();

                dynamic cd = new ExpandoObject();
                // These fields come from the segment itself, so they only have to agree with the
                // segment's own dictionary form, not with fixed values.
                cd.UniqueId = segment.UniqueId;
                cd.AnsweringId = segment.AnsweringId;
                cd.Media = segment.Media;
                cd.ToId = segment.ToId;
                cd.OriginatingId = segment.OriginatingId;
                cd.AccountCodePkey = segment.AccountCodePkey;
                cd.AnsweringId = segment.AnsweringId;
                cd.ConvId = segment.ConvId;
                cd.ConvType = segment.ConvType;
                cd.CurrentQueueKey = segment.CurrentQueueKey;

                // Times are yyyyMMdd HHmmss strings, and every segment repeats the conversation
                // bounds of 133232 to 133345, 73 seconds. The Queued segment is zero length at
                // 133233.
                if (i == 0)
                {
                    cd.SegmentDisposition = "Queued";
                    cd.ConvStartTime = "20180307 133232";
                    cd.ConvEndTime = "20180307 133345";
                    cd.SegmentStartTime = "20180307 133233";
                    cd.SegmentEndTime = "20180307 133233";
                    cd.FromName = "barf";
                    cd.FromAddress = "caller1@mail.example";
                    cd.ToName = "CQ1";
                    cd.OriginatingParty = "Leon_Theremin";
                    cd.AnsweringParty = "3201";
                    cd.CurrentQueueReporting = "3201";
                }

                if (i == 1)
                {
                    // Ringing runs from 133234 to 133239, five seconds, and its ToName equals the
                    // CurrentQueueReporting value rather than the queue name used by the other
                    // segments.
                    cd.SegmentDisposition = "Ringing";
                    cd.ConvStartTime = "20180307 133232";
                    cd.ConvEndTime = "20180307 133345";
                    cd.SegmentStartTime = "20180307 133234";
                    cd.SegmentEndTime = "20180307 133239";
                    cd.FromName = "barf";
                    cd.FromAddress = "caller1@mail.example";
                    cd.ToName = "3201";
                    cd.OriginatingParty = "Leon_Theremin";
                    cd.AnsweringParty = "4010";
                    cd.CurrentQueueReporting = "3201";
                }

                if (i == 2)
                {
                    cd.SegmentDisposition = "AgentAnswer";
                    cd.ConvStartTime = "20180307 133232";
                    cd.ConvEndTime = "20180307 133345";
                    // The answered segment starts exactly where ringing ends and lasts 36 seconds,
                    // to 133315.
                    cd.SegmentStartTime = "20180307 133239";
                    cd.SegmentEndTime = "20180307 133315";
                    cd.FromName = "barf";
                    cd.FromAddress = "caller1@mail.example";
                    cd.ToName = "CQ1";
                    cd.OriginatingParty = "Leon_Theremin";
                    cd.AnsweringParty = "4010";
                    cd.CurrentQueueReporting = "3201";
                }

                if (i == 3)
                {
                    cd.SegmentDisposition = "Complete";
                    cd.ConvStartTime = "20180307 133232";
                    cd.ConvEndTime = "20180307 133345";
                    cd.SegmentStartTime = "20180307 133315";
                    cd.SegmentEndTime = "20180307 133315";
                    cd.FromName = "barf";
                    cd.FromAddress = "caller1@mail.example";
                    cd.ToName = "CQ1";
                    cd.OriginatingParty = "Leon_Theremin";
                    cd.AnsweringParty = "4010";
                    // Note is set only on the Complete segment, which is zero length at 133315,
                    // the instant the answered segment ends.
                    cd.Note = "1";
                    cd.CurrentQueueReporting = "3201";
                }

                if (i == 4)
                {
                    cd.SegmentDisposition = "Worktimer";
                    cd.ConvStartTime = "20180307 133232";
                    cd.ConvEndTime = "20180307 133345";
                    // The work-timer segment starts at the same instant as Complete and runs 30
                    // seconds to 133345, so it ends at ConvEndTime.
                    cd.SegmentStartTime = "20180307 133315";
                    cd.SegmentEndTime = "20180307 133345";
                    cd.FromName = "barf";
                    cd.FromAddress = "caller1@mail.example";
                    cd.ToName = "CQ1";
                    cd.OriginatingParty = "Leon_Theremin";
                    cd.AnsweringParty = "4010";
                    cd.CurrentQueueReporting = "3201";
                }

                // Both checks receive the same dictionary, expectation and label, so a failure in
                // either names the same segment.
                AssertMock(ExpandoDic, cd, $"{filename} Segment {i} ");
                AssertFacts(ExpandoDic, cd, $"{filename} Segment {i} ");
            }
        }
    }
}
