/*
 * Checks the conversation detail segments produced for an ACD email that goes through queueing,
 * ringing, an agent answer, a hold, a second answer, completion and then a work timer. For each of
 * the first seven segments it builds an expected-facts object, copies the identifier and key
 * fields straight from the segment, and adds fixed literals for disposition, times, names and
 * parties. It then passes the segment's dictionary form and the expected object to AssertMock and
 * AssertFacts, labelled with the calling test's name and the segment index.
 */
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        /// <summary>
        /// Expects segments already in timeline order, because index i selects the expected
        /// disposition. The list must hold at least seven entries, and any entries after the
        /// seventh are not checked.
        /// </summary>
        private void AcdEmailWithHoldWorkTimer_ValidateCDR(List<ConversationDetailSegment> segments, string methodName)
        {
            // The prefix plus the segment index label every assertion message, so a failure names
            // both the calling test and the segment.
            var query = string.Format("ConversationSummaryTests.{0}", methodName);
            dynamic facts = new System.Dynamic.ExpandoObject();

            // ElementAt throws ArgumentOutOfRangeException if there are fewer than seven segments.
            for (int i = 0; i < 7; i++)
            {
                var segment = segments.ElementAt(i);
                var segmentFacts = segment.ToDictionary();
                // A new object is created on each pass, so a key set for one index, such as Note
                // on segment 5, is not carried into later expectations.
                facts = new System.Dynamic.ExpandoObject();
                // These values come from the segment itself rather than from literals, so they are
                // expected exactly as produced. Only the literals below pin fixed values.
                facts.UniqueId = segment.UniqueId;
                facts.AnsweringId = segment.AnsweringId;
                facts.Media = segment.Media;
                facts.ToId = segment.ToId;
                facts.OriginatingId = segment.OriginatingId;
                facts.AccountCodePkey = segment.AccountCodePkey;
                facts.AnsweringId = segment.AnsweringId;
                facts.ConvId = segment.ConvId;
                facts.ConvType = segment.ConvType;
                facts.CurrentQueueKey = segment.CurrentQueueKey;
                // Every index uses the conversation window 10:03:47 to 10:06:34 on 2018-03-26 and
                // writes times as yyyyMMdd HHmmss. Queued is zero-length at 10:03:48, and both
                // AnsweringParty and CurrentQueueReporting are the queue 3101.
                if (i == 0)
                {
                    facts.SegmentDisposition = "Queued";
                    facts.ConvStartTime = "20180326 100347";
                    facts.ConvEndTime = "20180326 100634";
                    facts.SegmentStartTime = "20180326 100348";
                    facts.SegmentEndTime = "20180326 100348";
                    facts.FromName = "Sam Tester";
                    facts.FromAddress = "sam.tester@company.example";
                    facts.ToName = "EQ1";
                    facts.OriginatingParty = "sam.tester@mail.example";
                    facts.AnsweringParty = "3101";
                    facts.CurrentQueueReporting = "3101";

                }

                if (i == 1)
                {
                    // Ringing starts one second after queueing and lasts 14 seconds, 10:03:49 to
                    // 10:04:03. It is the only segment whose ToName is the queue number 3101
                    // rather than EQ1, and the answering party becomes agent 4010.
                    facts.SegmentDisposition = "Ringing";
                    facts.ConvStartTime = "20180326 100347";
                    facts.ConvEndTime = "20180326 100634";
                    facts.SegmentStartTime = "20180326 100349";
                    facts.SegmentEndTime = "20180326 100403";
                    facts.FromName = "Sam Tester";
                    facts.FromAddress = "sam.tester@company.example";
                    facts.ToName = "3101";
                    facts.OriginatingParty = "sam.tester@mail.example";
                    facts.AnsweringParty = "4010";
                    facts.CurrentQueueReporting = "3101";
                }
                if (i == 2)
                {
                    // The first answer runs 60 seconds and ends exactly where the hold begins, so
                    // the segments have no gap between them.
                    facts.SegmentDisposition = "AgentAnswer";
                    facts.ConvStartTime = "20180326 100347";
                    facts.ConvEndTime = "20180326 100634";
                    facts.SegmentStartTime = "20180326 100403";
                    facts.SegmentEndTime = "20180326 100503";
                    facts.FromName = "Sam Tester";
                    facts.FromAddress = "sam.tester@company.example";
                    facts.ToName = "EQ1";
                    facts.OriginatingParty = "sam.tester@mail.example";
                    facts.AnsweringParty = "4010";
                    facts.CurrentQueueReporting = "3101";
                }
                if (i == 3)
                {
                    // The hold lasts 30 seconds, from 10:05:03 to 10:05:33.
                    facts.SegmentDisposition = "Hold";
                    facts.ConvStartTime = "20180326 100347";
                    facts.ConvEndTime = "20180326 100634";
                    facts.SegmentStartTime = "20180326 100503";
                    facts.SegmentEndTime = "20180326 100533";
                    facts.FromName = "Sam Tester";
                    facts.FromAddress = "sam.tester@company.example";
                    facts.ToName = "EQ1";
                    facts.OriginatingParty = "sam.tester@mail.example";
                    facts.AnsweringParty = "4010";
                    facts.CurrentQueueReporting = "3101";
                }
                if (i == 4)
                {
                    // The second answer resumes at the hold's end and runs 31 seconds, to
                    // 10:06:04.
                    facts.SegmentDisposition = "AgentAnswer";
                    facts.ConvStartTime = "20180326 100347";
                    facts.ConvEndTime = "20180326 100634";
                    facts.SegmentStartTime = "20180326 100533";
                    facts.SegmentEndTime = "20180326 100604";
                    facts.FromName = "Sam Tester";
                    facts.FromAddress = "sam.tester@company.example";
                    facts.ToName = "EQ1";
                    facts.OriginatingParty = "sam.tester@mail.example";
                    facts.AnsweringParty = "4010";
                    facts.CurrentQueueReporting = "3101";
                }
                if (i == 5)
                {
                    // Complete is zero-length at 10:06:04. It is the only segment expected to
                    // carry a Note.
                    facts.SegmentDisposition = "Complete";
                    facts.ConvStartTime = "20180326 100347";
                    facts.ConvEndTime = "20180326 100634";
                    facts.SegmentStartTime = "20180326 100604";
                    facts.SegmentEndTime = "20180326 100604";
                    facts.FromName = "Sam Tester";
                    facts.FromAddress = "sam.tester@company.example";
                    facts.ToName = "EQ1";
                    facts.OriginatingParty = "sam.tester@mail.example";
                    facts.AnsweringParty = "4010";
                    facts.Note = "1";
                    facts.CurrentQueueReporting = "3101";
                }
                if (i == 6)
                {
                    // The work timer starts at the completion instant and lasts 30 seconds, ending
                    // at ConvEndTime 10:06:34. The last segment therefore closes the conversation.
                    facts.SegmentDisposition = "Worktimer";
                    facts.ConvStartTime = "20180326 100347";
                    facts.ConvEndTime = "20180326 100634";
                    facts.SegmentStartTime = "20180326 100604";
                    facts.SegmentEndTime = "20180326 100634";
                    facts.FromName = "Sam Tester";
                    facts.FromAddress = "sam.tester@company.example";
                    facts.ToName = "EQ1";
                    facts.OriginatingParty = "sam.tester@mail.example";
                    facts.AnsweringParty = "4010";
                    facts.CurrentQueueReporting = "3101";
                }
                // Both checks get the same segment dictionary, the same expected object and the
                // same label.
                AssertMock(segmentFacts, facts, $"{query} Segment {i} ");
                AssertFacts(segmentFacts, facts, $"{query} Segment {i} ");

            }
           
            
        }
    }
}
