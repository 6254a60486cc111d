/*
 * Checks the first four segments of a queued chat conversation against fixed expected values, one
 * segment per stage in the order queued, ringing, agent answer and complete. For each segment it
 * turns the segment into a dictionary, builds a dynamic object holding the values that segment
 * must have, and passes both to AssertMock and AssertFacts. Each call also gets a message naming
 * the calling test and the segment index.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using Csla;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        /// <summary>
        /// The caller must pass at least four segments, in stage order; ElementAt throws if fewer
        /// exist, and any segments after the fourth are not checked.
        /// </summary>
        private void AcdChat_ValidateCDR(List<ConversationDetailSegment> segments, string methodName)
        {
            var message = string.Format("ConversationSummaryTests.{0}", methodName);

            dynamic asserts = new ExpandoObject();

            for (var i = 0; i < 4; i++)
            {
                var segment = segments.ElementAt(i);
                var expectedSegment = segment.ToDictionary();
                // A fresh object on each pass means the checks for one segment carry no property
                // that was set for an earlier index.
                asserts = new ExpandoObject();
                // These fields are copied from the segment itself, so they only require the
                // dictionary to agree with the segment's own properties, not with fixed values.
                asserts.UniqueId = segment.UniqueId;
                asserts.AnsweringId = segment.AnsweringId;
                asserts.Media = segment.Media;
                asserts.ToId = segment.ToId;
                asserts.OriginatingId = segment.OriginatingId;
                asserts.AccountCodePkey = segment.AccountCodePkey;
                asserts.AnsweringId = segment.AnsweringId;

                asserts.ConvId = segment.ConvId;
                asserts.ConvType = segment.ConvType;
                asserts.CurrentQueueKey = segment.CurrentQueueKey;

                // The index alone sets the expected disposition, so a segment list in any other
                // order fails here.
                if (i == 0) asserts.SegmentDisposition = "Queued";
                if (i == 1) asserts.SegmentDisposition = "Ringing";
                if (i == 2) asserts.SegmentDisposition = "AgentAnswer";
                if (i == 3) asserts.SegmentDisposition = "Complete";
                
                // Conversation start and end are the same on every segment, while segment times
                // chain: segment 0 starts one second after the conversation, segment 1 runs from
                // 102650 to 102652, segment 2 starts at 102652 and ends with the conversation at
                // 102734, and segment 3 has zero length at that end.
                if (i == 0) asserts.ConvStartTime = "20180314 102648";
                if (i == 0) asserts.ConvEndTime = "20180314 102734";
                if (i == 0) asserts.SegmentStartTime = "20180314 102649";
                if (i == 0) asserts.SegmentEndTime = "20180314 102649";
                if (i == 0) asserts.FromName = "ChatMan";
                if (i == 0) asserts.FromAddress = "chatman@chatbot.example";
                if (i == 0) asserts.ToName = "CQ1";
                if (i == 0) asserts.OriginatingParty = "Sample_Caller";
                if (i == 0) asserts.AnsweringParty = "3201";
                if (i == 0) asserts.CurrentQueueReporting = "3201";

                if (i == 1) asserts.ConvStartTime = "20180314 102648";
                if (i == 1) asserts.ConvEndTime = "20180314 102734";
                if (i == 1) asserts.SegmentStartTime = "20180314 102650";
                if (i == 1) asserts.SegmentEndTime = "20180314 102652";
                if (i == 1) asserts.FromName = "ChatMan";
                if (i == 1) asserts.FromAddress = "chatman@chatbot.example";
                // While ringing, ToName is 3201 rather than CQ1, and from this segment on the
                // answering party is 4010 rather than 3201.
                if (i == 1) asserts.ToName = "3201";
                if (i == 1) asserts.OriginatingParty = "Sample_Caller";
                if (i == 1) asserts.AnsweringParty = "4010";
                if (i == 1) asserts.CurrentQueueReporting = "3201";

                if (i == 2) asserts.ConvStartTime = "20180314 102648";
                if (i == 2) asserts.ConvEndTime = "20180314 102734";
                if (i == 2) asserts.SegmentStartTime = "20180314 102652";
                if (i == 2) asserts.SegmentEndTime = "20180314 102734";
                if (i == 2) asserts.FromName = "ChatMan";
                if (i == 2) asserts.FromAddress = "chatman@chatbot.example";
                if (i == 2) asserts.ToName = "CQ1";
                if (i == 2) asserts.OriginatingParty = "Sample_Caller";
                if (i == 2) asserts.AnsweringParty = "4010";
                if (i == 2) asserts.CurrentQueueReporting = "3201";

                if (i == 3) asserts.ConvStartTime = "20180314 102648";
                if (i == 3) asserts.ConvEndTime = "20180314 102734";
                if (i == 3) asserts.SegmentStartTime = "20180314 102734";
                if (i == 3) asserts.SegmentEndTime = "20180314 102734";
                if (i == 3) asserts.FromName = "ChatMan";
                if (i == 3) asserts.FromAddress = "chatman@chatbot.example";
                if (i == 3) asserts.ToName = "CQ1";
                if (i == 3) asserts.OriginatingParty = "Sample_Caller";
                if (i == 3) asserts.AnsweringParty = "4010";
                // Only the completed segment is expected to carry a Note.
                if (i == 3) asserts.Note = "1";
                if (i == 3) asserts.CurrentQueueReporting = "3201";

                // Both checks get the same pair and a message ending in the segment index, so a
                // failure shows which segment did not match.
                AssertMock(expectedSegment, asserts, string.Format("{0} Segment {1} ", message, i));
                AssertFacts(expectedSegment, asserts, string.Format("{0} Segment {1} ", message, i));
            }
        }
    }
}
