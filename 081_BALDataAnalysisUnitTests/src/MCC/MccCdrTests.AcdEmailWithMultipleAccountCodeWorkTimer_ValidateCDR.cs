/*
 * Checks seven conversation detail segments for one e-mail contact handled through queue 3101
 * against fixed expectations, one segment at a time. For each index it turns the segment into a
 * string dictionary, builds a fresh dynamic expectation object from the segment's own identifiers
 * plus hard-coded values for that index, and passes both to the shared AssertMock and AssertFacts
 * helpers. The seven hard-coded cases describe, in order: queued, ringing, agent answer, two
 * account code periods, completion, and a work timer period.
 */
using NUnit.Framework;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        /// <summary>
        /// Expects segments ordered as the calls above would produce them and holding at least
        /// seven items; any item after index 6 is never checked.
        /// </summary>
        private void AcdEmailWithMultipleAccountCodeWorkTimer_ValidateCDR(List<ConversationDetailSegment> segments, string methodName)
        {
            // Prefix for every failure message, so a failing assertion names the calling test; the
            // segment index is appended at each assertion.
            string descr = string.Format("ConversationSummaryTests.{0}", methodName);

            // Declared dynamic so fields can be added per segment without a fixed type; only the
            // fields set in a given iteration exist on the object.
            dynamic expected;

                Dictionary<string, string> act;


                // The count of seven is fixed and must match the number of index blocks below.
                for (int segIdx = 0; segIdx < 7; segIdx++)
                {
                    // ElementAt throws ArgumentOutOfRangeException if the list holds fewer than
                    // seven segments, so a missing segment fails the test here rather than in an
                    // assertion.
                    var seg = segments.ElementAt(segIdx);

                    act = seg.ToDictionary();


                     // A new object on each pass keeps fields set only for some indexes, such as
                     // AccountCodeReporting or Note, from carrying into later segments.
                     expected = new System.Dynamic.ExpandoObject();
                    // Identifier and key fields are copied from the segment itself, so they are
                    // not pinned to fixed values; only the hard-coded fields below test the
                    // expected content.
                    expected.UniqueId =  seg.UniqueId;
                    expected.AnsweringId =  seg.AnsweringId;
                    expected.Media =  seg.Media;
                    expected.ToId =  seg.ToId;
                    expected.OriginatingId =  seg.OriginatingId;
                    expected.AccountCodePkey =  seg.AccountCodePkey;
                    expected.AnsweringId =  seg.AnsweringId;
                    expected.ConvId =  seg.ConvId;
                    expected.ConvType =  seg.ConvType;
                    expected.CurrentQueueKey =  seg.CurrentQueueKey;

                    // The queued segment starts and ends in the same second, at the conversation
                    // start; the full conversation spans 138 seconds.
                    if(segIdx == 0)
                    {
                        expected.SegmentDisposition = "Queued";
                        expected.ConvStartTime =  "20180314 114604";
                        expected.ConvEndTime =  "20180314 114822";
                        expected.SegmentStartTime =  "20180314 114604";
                        expected.SegmentEndTime =  "20180314 114604";
                        expected.FromName =  "Jane Sample";
                        expected.FromAddress =  "jane.sample@corp.example";
                        expected.ToName = "EQ1";
                        expected.OriginatingParty = "jane.home@mail.example";
                        expected.AnsweringParty =  "3101";
                        expected.CurrentQueueReporting =  "3101";
                    }
                    // Ringing lasts 14 seconds and is the only segment whose ToName is the queue
                    // number rather than the queue name.
                    if(segIdx == 1)
                    {
                        expected.SegmentDisposition = "Ringing";
                        expected.ConvStartTime =  "20180314 114604";
                        expected.ConvEndTime =  "20180314 114822";
                        expected.SegmentStartTime =  "20180314 114605";
                        expected.SegmentEndTime =  "20180314 114619";
                        expected.FromName =  "Jane Sample";
                        expected.FromAddress =  "jane.sample@corp.example";
                        expected.ToName = "3101";
                        expected.OriginatingParty = "jane.home@mail.example";
                        expected.AnsweringParty =  "4010";
                        expected.CurrentQueueReporting =  "3101";
                    }
                    // The answer segment runs 93 seconds and ends where completion and the work
                    // timer begin.
                    if(segIdx ==2)
                    {
                        expected.SegmentDisposition = "AgentAnswer";
                        expected.ConvStartTime =  "20180314 114604";
                        expected.ConvEndTime =  "20180314 114822";
                        expected.SegmentStartTime =  "20180314 114619";
                        expected.SegmentEndTime =  "20180314 114752";
                        expected.FromName =  "Jane Sample";
                        expected.FromAddress =  "jane.sample@corp.example";
                        expected.ToName = "EQ1";
                        expected.OriginatingParty = "jane.home@mail.example";
                        expected.AnsweringParty =  "4010";
                        expected.CurrentQueueReporting =  "3101";
                    }
                    // First account code period, reported as "4", runs 25 seconds and lies inside
                    // the answer segment.
                    if(segIdx == 3)
                    {
                        expected.SegmentDisposition = "AccountCode";
                        expected.ConvStartTime =  "20180314 114604";
                        expected.ConvEndTime =  "20180314 114822";
                        expected.SegmentStartTime =  "20180314 114655";
                        expected.SegmentEndTime =  "20180314 114720";
                        expected.FromName =  "Jane Sample";
                        expected.FromAddress =  "jane.sample@corp.example";
                        expected.ToName = "EQ1";
                        expected.OriginatingParty = "jane.home@mail.example";
                        expected.AnsweringParty =  "4010";
                        expected.AccountCodeReporting =  "4";
                        expected.CurrentQueueReporting =  "3101";
                    }
                    // Second account code period, reported as "5", starts the same second the
                    // first ends and runs 32 seconds to the end of the answer segment.
                    if(segIdx == 4)
                    {
                        expected.SegmentDisposition = "AccountCode";
                        expected.ConvStartTime =  "20180314 114604";
                        expected.ConvEndTime =  "20180314 114822";
                        expected.SegmentStartTime =  "20180314 114720";
                        expected.SegmentEndTime =  "20180314 114752";
                        expected.FromName =  "Jane Sample";
                        expected.FromAddress =  "jane.sample@corp.example";
                        expected.ToName = "EQ1";
                        expected.OriginatingParty = "jane.home@mail.example";
                        expected.AnsweringParty =  "4010";
                        expected.AccountCodeReporting =  "5";
                        expected.CurrentQueueReporting =  "3101";
                    }
                    // Completion is a zero-length segment and is the only one that also expects a
                    // Note value.
                    if(segIdx == 5)
                    {
                        expected.SegmentDisposition =  "Complete";
                        expected.ConvStartTime =  "20180314 114604";
                        expected.ConvEndTime =  "20180314 114822";
                        expected.SegmentStartTime =  "20180314 114752";
                        expected.SegmentEndTime =  "20180314 114752";
                        expected.FromName =  "Jane Sample";
                        expected.FromAddress =  "jane.sample@corp.example";
                        expected.ToName = "EQ1";
                        expected.OriginatingParty = "jane.home@mail.example";
                        expected.AnsweringParty =  "4010";
                        expected.Note =  "1";
                        expected.CurrentQueueReporting =  "3101";
                    }
                    // The work timer period runs 30 seconds and ends exactly at the conversation
                    // end time shared by all seven segments.
                    if(segIdx == 6)
                    {
                        expected.SegmentDisposition = "Worktimer";
                        expected.ConvStartTime =  "20180314 114604";
                        expected.ConvEndTime =  "20180314 114822";
                        expected.SegmentStartTime =  "20180314 114752";
                        expected.SegmentEndTime =  "20180314 114822";
                        expected.FromName =  "Jane Sample";
                        expected.FromAddress =  "jane.sample@corp.example";
                        expected.ToName = "EQ1";
                        expected.OriginatingParty = "jane.home@mail.example";
                        expected.AnsweringParty =  "4010";
                        expected.CurrentQueueReporting =  "3101";
                    }
                    // Both helpers receive the same dictionary, expectation and message, so a
                    // failure from either names the same segment index.
                    this.AssertMock(act, expected, string.Format("{0} Segment {1} ",descr, segIdx));
                    this.AssertFacts(act, expected, string.Format("{0} Segment {1} ", descr, segIdx));
                }

        }
    }
}
