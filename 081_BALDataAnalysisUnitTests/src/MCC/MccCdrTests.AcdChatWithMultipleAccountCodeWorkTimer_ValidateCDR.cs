/*
 * Checks the first seven segments of a conversation detail record against a fixed script for a
 * queued chat: queued, ringing, agent answer, two account-code periods, completion and a work
 * timer. Each segment becomes a string dictionary, and an expected object is built with the
 * segment's own identifiers plus scripted times, parties and disposition. Both the dictionary and
 * the expected object go to AssertMock and then AssertFacts, labelled with the segment index.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using NUnit.Framework;
using Rhino.Mocks.Constraints;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement.Properties;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        /// <summary>
        /// The segments must be in conversation order, because each index is matched to one fixed
        /// disposition; methodName only changes the label in assertion messages.
        /// </summary>
        private void AcdChatWithMultipleAccountCodeWorkTimer_ValidateCDR(
           List<ConversationDetailSegment> segments,
           string methodName = "AcdChatWithMultipleAccountCodeWorkTimer")
        {
            // This prefix plus the segment index labels each assertion, so a failure names the
            // segment that broke.
            var testName = $"ConversationSummaryTests.{methodName}";
            dynamic expand = new ExpandoObject();
            Dictionary<string, string> CDRToDictionary; 

            // The count is fixed at seven: a shorter list makes ElementAt throw
            // ArgumentOutOfRangeException, and any segments past index 6 are not checked.
            for (var index = 0; index < 7; index++)
            {
                var segment = segments.ElementAt(index);
                // The segment is turned into the dictionary form that both assertion helpers take
                // as the actual values.
                CDRToDictionary = segment.ToDictionary();

                // A fresh object each pass keeps fields set only for some indexes, such as
                // AccountCodeReporting or Note, from carrying over into later segments.
                expand = new ExpandoObject();
                // Identifier, media and queue-key fields are copied from the segment itself, so
                // they are not checked against fixed values here.
                expand.UniqueId = segment.UniqueId;
                expand.AnsweringId = segment.AnsweringId;
                expand.Media = segment.Media;
                expand.ToId = segment.ToId;
                expand.OriginatingId = segment.OriginatingId;
                expand.AccountCodePkey = segment.AccountCodePkey;
                expand.AnsweringId = segment.AnsweringId;
                expand.ConvId = segment.ConvId;
                expand.ConvType =segment.ConvType;
                expand.CurrentQueueKey = segment.CurrentQueueKey;

                // The conversation start and end are the same in every branch, while segment times
                // change; the queued segment starts and ends in the same second (113601).
                if (index == 0)
                {
                    expand.SegmentDisposition = "Queued";
                    expand.ConvStartTime = "20180314 113600";
                    expand.ConvEndTime = "20180314 113811";
                    expand.SegmentStartTime = "20180314 113601";
                    expand.SegmentEndTime = "20180314 113601";
                    
                    expand.FromName = "ChatMan";
                    expand.FromAddress = "visitor@mail.example";
                    expand.ToName = "CQ1";
                    expand.OriginatingParty = "Leon_Theremin";
                    expand.AnsweringParty = "3201";
                    expand.CurrentQueueReporting = "3201";

                }
                // Ringing lasts from 113602 to 113606, and its end is the start of the
                // agent-answer segment.
                if (index == 1)
                {
                    expand.SegmentDisposition = "Ringing";
                    expand.ConvStartTime = "20180314 113600";
                    expand.ConvEndTime = "20180314 113811";
                    expand.SegmentStartTime = "20180314 113602";
                    expand.SegmentEndTime = "20180314 113606";

                    expand.FromName = "ChatMan";
                    expand.FromAddress = "visitor@mail.example";
                    expand.ToName = "3201";
                    expand.OriginatingParty = "Leon_Theremin";
                    expand.AnsweringParty = "4010";
                    expand.CurrentQueueReporting = "3201";

                }
                // The answered segment runs from 113606 to 113741 and wraps the two account-code
                // segments below.
                if (index == 2)
                {
                    expand.SegmentDisposition = "AgentAnswer";
                    expand.ConvStartTime = "20180314 113600";
                    expand.ConvEndTime = "20180314 113811";
                    expand.SegmentStartTime = "20180314 113606";
                    expand.SegmentEndTime = "20180314 113741";

                    expand.FromName = "ChatMan";
                    expand.FromAddress = "visitor@mail.example";
                    expand.ToName = "CQ1";
                    expand.OriginatingParty = "Leon_Theremin";
                    expand.AnsweringParty = "4010";
                    expand.CurrentQueueReporting = "3201";

                }
                if (index == 3)
                {
                    // The first account code, reported as "5", covers 113637 to 113707, which is
                    // 30 seconds inside the answered period.
                    expand.SegmentDisposition = "AccountCode";
                    expand.ConvStartTime = "20180314 113600";
                    expand.ConvEndTime = "20180314 113811";
                    expand.SegmentStartTime = "20180314 113637";
                    expand.SegmentEndTime = "20180314 113707";

                    expand.FromName = "ChatMan";
                    expand.FromAddress = "visitor@mail.example";
                    expand.ToName = "CQ1";
                    expand.OriginatingParty = "Leon_Theremin";
                    expand.AnsweringParty = "4010";
                    expand.AccountCodeReporting = "5";
                    expand.CurrentQueueReporting = "3201";
                }
                // The second account code, "4", starts in the same second the first one ends and
                // lasts 34 seconds to 113741, the end of the answered segment.
                if (index == 4)
                {
                    expand.SegmentDisposition = "AccountCode";
                    expand.ConvStartTime = "20180314 113600";
                    expand.ConvEndTime = "20180314 113811";
                    expand.SegmentStartTime = "20180314 113707";
                    expand.SegmentEndTime = "20180314 113741";

                    expand.FromName = "ChatMan";
                    expand.FromAddress = "visitor@mail.example";
                    expand.ToName = "CQ1";
                    expand.OriginatingParty = "Leon_Theremin";
                    expand.AnsweringParty = "4010";
                    expand.AccountCodeReporting = "4";
                    expand.CurrentQueueReporting = "3201";

                }
                if (index == 5)
                {
                    // Completion takes no time, starting and ending at 113741, and is the only
                    // segment that sets Note.
                    expand.SegmentDisposition = "Complete";
                    expand.ConvStartTime = "20180314 113600";
                    expand.ConvEndTime = "20180314 113811";
                    expand.SegmentStartTime = "20180314 113741";
                    expand.SegmentEndTime = "20180314 113741";

                    expand.FromName = "ChatMan";
                    expand.FromAddress = "visitor@mail.example";
                    expand.ToName = "CQ1";
                    expand.OriginatingParty = "Leon_Theremin";
                    expand.AnsweringParty = "4010";
                    expand.Note = "1";
                    expand.CurrentQueueReporting = "3201";
                }
                if (index == 6)
                {
                    // The work timer runs from completion at 113741 to the conversation end at
                    // 113811, 30 seconds, so the last segment closes the whole conversation.
                    expand.SegmentDisposition = "Worktimer";
                    expand.ConvStartTime = "20180314 113600";
                    expand.ConvEndTime = "20180314 113811";
                    expand.SegmentStartTime = "20180314 113741";
                    expand.SegmentEndTime = "20180314 113811";

                    expand.FromName = "ChatMan";
                    expand.FromAddress = "visitor@mail.example";
                    expand.ToName = "CQ1";
                    expand.OriginatingParty = "Leon_Theremin";
                    expand.AnsweringParty = "4010";
                    expand.CurrentQueueReporting = "3201";
                }
                // Both helpers get the same actual dictionary, expected object and label;
                // AssertMock runs before AssertFacts on every segment.
                AssertMock(CDRToDictionary, expand, $"{testName} Segment {index} ");
                AssertFacts(CDRToDictionary, expand, $"{testName} Segment {index} ");
            }
        }
    }
}
