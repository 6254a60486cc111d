/*
 * Checks a list of conversation detail segments against the expected nine-step record of one
 * queued email conversation: queued, ringing, answered, two hold-and-resume cycles, completion,
 * then a work timer. For each of the first nine segments, the method builds a dynamic expected
 * object. It copies the identity fields from the segment itself and sets fixed literals for
 * disposition, times, names and parties. It then passes that object, together with the segment's
 * dictionary form, to AssertMock and AssertFacts.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Utilities;
using jaltaRen.UnitTests.Common;

using NUnit.Framework;
using NUnit.Mocks;
using Rhino.Mocks;



namespace BAL.DataAnalysis.UnitTests.MCC
{
	public partial class MccCdrTests : GenericSipTestBase
	{
	    /// <summary>
	    /// The caller must supply at least nine segments, in timeline order. ElementAt throws
	    /// ArgumentOutOfRangeException if fewer exist, and any segments past index 8 are never
	    /// inspected.
	    /// </summary>
	    private void AcdEmailWithMultipleHoldWorkTimer_ValidateCDR(List<ConversationDetailSegment> segments, string methodName)
        {
            // The prefix is combined with the segment index in each assertion message, so a
            // failure names both the caller and the segment at fault.
            var testName = $"ConversationSummaryTests.{methodName}";

            // Declared dynamic so that properties can be added freely to the ExpandoObject. Each
            // case adds its own set of members.
            dynamic currentSegment;

            // The bound of 9 matches the cases 0 to 8 in the switch below.
            for (var segIndex = 0; segIndex < 9; segIndex++)
            {
                var seg = segments.ElementAt(segIndex);

                // This dictionary view of the actual segment is what both assertion helpers
                // receive as the actual side.
                var dict = seg.ToDictionary();

                // A fresh ExpandoObject on each pass keeps members from one segment out of the
                // next. For example, Note exists only on segment 7's expected object.
                currentSegment = new ExpandoObject();

                // These identity and key fields are copied from the segment under test rather than
                // set from literals. Their expected values therefore equal whatever the segment
                // already holds.
                currentSegment.UniqueId = seg.UniqueId;
                currentSegment.AnsweringId = seg.AnsweringId;
                currentSegment.Media = seg.Media;
                currentSegment.ToId = seg.ToId;
                currentSegment.OriginatingId = seg.OriginatingId;
                currentSegment.AccountCodePkey = seg.AccountCodePkey;
                currentSegment.AnsweringId = seg.AnsweringId;

                // Conversation id, type and queue key are also taken from the segment, so all nine
                // share whatever values the linking produced.
                currentSegment.ConvId = seg.ConvId;
                currentSegment.ConvType = seg.ConvType;
                currentSegment.CurrentQueueKey = seg.CurrentQueueKey;

                // Times use a date, a space, then HHmmss. Conversation start and end are the same
                // in every case. Each segment starts exactly where the previous one ended, so the
                // total runs from 10:08:37 to 10:11:28, which is 171 seconds.
                switch (segIndex)
                {
                    // Queued has zero length (start equals end). It is the only case where
                    // AnsweringParty is the queue number 3101 rather than the agent 4010.
                    case 0:
                        currentSegment.SegmentDisposition = "Queued";
                        currentSegment.ConvStartTime = "20180326 100837";
                        currentSegment.ConvEndTime = "20180326 101128";
                        currentSegment.SegmentStartTime = "20180326 100837";
                        currentSegment.SegmentEndTime = "20180326 100837";
                        currentSegment.FromName = "Jane Sample";
                        currentSegment.FromAddress = "jane.sample@corp.example";
                        currentSegment.ToName = "EQ1";
                        currentSegment.OriginatingParty = "jane.sample@webmail.example";
                        currentSegment.AnsweringParty = "3101";
                        currentSegment.CurrentQueueReporting = "3101";
                        break;

                    // Ringing lasts 5 seconds, from 10:08:37 to 10:08:42. Here ToName is 3101
                    // instead of EQ1, unlike every other segment.
                    case 1:
                        currentSegment.SegmentDisposition = "Ringing";
                        currentSegment.ConvStartTime = "20180326 100837";
                        currentSegment.ConvEndTime = "20180326 101128";
                        currentSegment.SegmentStartTime = "20180326 100837";
                        currentSegment.SegmentEndTime = "20180326 100842";
                        currentSegment.FromName = "Jane Sample";
                        currentSegment.FromAddress = "jane.sample@corp.example";
                        currentSegment.ToName = "3101";
                        currentSegment.OriginatingParty = "jane.sample@webmail.example";
                        currentSegment.AnsweringParty = "4010";
                        currentSegment.CurrentQueueReporting = "3101";
                        break;

                    // The first answered stretch lasts 31 seconds, from 10:08:42 to 10:09:13.
                    case 2:
                        currentSegment.SegmentDisposition = "AgentAnswer";
                        currentSegment.ConvStartTime = "20180326 100837";
                        currentSegment.ConvEndTime = "20180326 101128";
                        currentSegment.SegmentStartTime = "20180326 100842";
                        currentSegment.SegmentEndTime = "20180326 100913";
                        currentSegment.FromName = "Jane Sample";
                        currentSegment.FromAddress = "jane.sample@corp.example";
                        currentSegment.ToName = "EQ1";
                        currentSegment.OriginatingParty = "jane.sample@webmail.example";
                        currentSegment.AnsweringParty = "4010";
                        currentSegment.CurrentQueueReporting = "3101";
                        break;

                    // The first hold lasts 34 seconds, from 10:09:13 to 10:09:47.
                    case 3:
                        currentSegment.SegmentDisposition = "Hold";
                        currentSegment.ConvStartTime = "20180326 100837";
                        currentSegment.ConvEndTime = "20180326 101128";
                        currentSegment.SegmentStartTime = "20180326 100913";
                        currentSegment.SegmentEndTime = "20180326 100947";
                        currentSegment.FromName = "Jane Sample";
                        currentSegment.FromAddress = "jane.sample@corp.example";
                        currentSegment.ToName = "EQ1";
                        currentSegment.OriginatingParty = "jane.sample@webmail.example";
                        currentSegment.AnsweringParty = "4010";
                        currentSegment.CurrentQueueReporting = "3101";
                        break;

                    // The agent resumes for 25 seconds, from 10:09:47 to 10:10:12.
                    case 4:
                        currentSegment.SegmentDisposition = "AgentAnswer";
                        currentSegment.ConvStartTime = "20180326 100837";
                        currentSegment.ConvEndTime = "20180326 101128";
                        currentSegment.SegmentStartTime = "20180326 100947";
                        currentSegment.SegmentEndTime = "20180326 101012";
                        currentSegment.FromName = "Jane Sample";
                        currentSegment.FromAddress = "jane.sample@corp.example";
                        currentSegment.ToName = "EQ1";
                        currentSegment.OriginatingParty = "jane.sample@webmail.example";
                        currentSegment.AnsweringParty = "4010";
                        currentSegment.CurrentQueueReporting = "3101";
                        break;

                    // The second hold lasts 16 seconds, from 10:10:12 to 10:10:28. Together the
                    // two holds come to 50 seconds.
                    case 5:
                        currentSegment.SegmentDisposition = "Hold";
                        currentSegment.ConvStartTime = "20180326 100837";
                        currentSegment.ConvEndTime = "20180326 101128";
                        currentSegment.SegmentStartTime = "20180326 101012";
                        currentSegment.SegmentEndTime = "20180326 101028";
                        currentSegment.FromName = "Jane Sample";
                        currentSegment.FromAddress = "jane.sample@corp.example";
                        currentSegment.ToName = "EQ1";
                        currentSegment.OriginatingParty = "jane.sample@webmail.example";
                        currentSegment.AnsweringParty = "4010";
                        currentSegment.CurrentQueueReporting = "3101";
                        break;

                    // The final answered stretch lasts 30 seconds, from 10:10:28 to 10:10:58. Talk
                    // time across segments 2, 4 and 6 totals 86 seconds.
                    case 6:
                        currentSegment.SegmentDisposition = "AgentAnswer";
                        currentSegment.ConvStartTime = "20180326 100837";
                        currentSegment.ConvEndTime = "20180326 101128";
                        currentSegment.SegmentStartTime = "20180326 101028";
                        currentSegment.SegmentEndTime = "20180326 101058";
                        currentSegment.FromName = "Jane Sample";
                        currentSegment.FromAddress = "jane.sample@corp.example";
                        currentSegment.ToName = "EQ1";
                        currentSegment.OriginatingParty = "jane.sample@webmail.example";
                        currentSegment.AnsweringParty = "4010";
                        currentSegment.CurrentQueueReporting = "3101";
                        break;

                    // Complete is a zero-length marker at 10:10:58. It shares its timestamp with
                    // the start of the work timer that follows.
                    case 7:
                        currentSegment.SegmentDisposition = "Complete";
                        currentSegment.ConvStartTime = "20180326 100837";
                        currentSegment.ConvEndTime = "20180326 101128";
                        currentSegment.SegmentStartTime = "20180326 101058";
                        currentSegment.SegmentEndTime = "20180326 101058";
                        currentSegment.FromName = "Jane Sample";
                        currentSegment.FromAddress = "jane.sample@corp.example";
                        currentSegment.ToName = "EQ1";
                        currentSegment.OriginatingParty = "jane.sample@webmail.example";
                        currentSegment.AnsweringParty = "4010";
                        // Note is set only here, so it is expected only on the completion segment.
                        currentSegment.Note = "1";
                        currentSegment.CurrentQueueReporting = "3101";
                        break;

                    // The work timer runs 30 seconds, from 10:10:58 to 10:11:28. Its end equals
                    // ConvEndTime, which shows that after-call work counts toward the conversation
                    // end.
                    case 8:
                        currentSegment.SegmentDisposition = "Worktimer";
                        currentSegment.ConvStartTime = "20180326 100837";
                        currentSegment.ConvEndTime = "20180326 101128";
                        currentSegment.SegmentStartTime = "20180326 101058";
                        currentSegment.SegmentEndTime = "20180326 101128";
                        currentSegment.FromName = "Jane Sample";
                        currentSegment.FromAddress = "jane.sample@corp.example";
                        currentSegment.ToName = "EQ1";
                        currentSegment.OriginatingParty = "jane.sample@webmail.example";
                        currentSegment.AnsweringParty = "4010";
                        currentSegment.CurrentQueueReporting = "3101";
                        break;

                    default:
                        break;
                }

                // Both helpers receive the same actual dictionary, expected object and indexed
                // message. They run in this order for each segment before the loop moves on.
                AssertMock(dict, currentSegment, $"{testName} Segment {segIndex} ");

                // This runs only if AssertMock did not throw for the same segment.
                AssertFacts(dict, currentSegment, $"{testName} Segment {segIndex} ");
            }
        }
	}
}
