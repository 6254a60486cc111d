/*
 * Checks the nine conversation detail segments built for one ACD call. That call is queued, rung,
 * answered, put on hold twice with answered stretches between, handled, and then ends in a work
 * timer. For each of the first nine segments the method turns the segment into a string dictionary
 * and builds a fresh expando of expected values. Identifier fields are copied from the segment
 * itself, while disposition, times, names and parties are fixed per index. Both are handed to
 * AssertMock and AssertFacts with a label naming the test and segment. The segments must arrive in
 * chronological order, because the index alone chooses which expected values apply.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class ConversationSummaryTests : GenericSipTestBase
    {
        /// <summary>
        /// ElementAt throws if segments holds fewer than nine items, and any segments after the
        /// ninth are never checked; methodName only feeds the failure label.
        /// </summary>
        private void ValidateCDR_AcdCallWithMultipleHoldWorkTimer(string methodName, List<ConversationDetailSegment> segments)
        {
            // Gives a label such as "ConversationSummaryTests.SomeTest", to which " Segment 3 " is
            // appended for each assertion.
            string testName = string.Format("ConversationSummaryTests.{0}", methodName);
            dynamic expected = new ExpandoObject();
            Dictionary<string, string> actual;

            for (int i = 0; i < 9; i++)
            {
                ConversationDetailSegment segment = segments.ElementAt(i);
                actual = segment.ToDictionary();
                // A new expando is needed on every pass because index 1 sets no AnsweringParty;
                // reusing the object would carry "3001" over from index 0 into the ringing
                // segment's expectations.
                expected = new ExpandoObject();

                // These values are taken from the segment under test rather than from fixed data,
                // so whatever the segment holds here is what is expected.
                expected.UniqueId = segment.UniqueId;
                expected.AnsweringId = segment.AnsweringId;
                expected.Media = segment.Media;
                expected.ToId = segment.ToId;
                expected.OriginatingId = segment.OriginatingId;
                expected.AccountCodePkey = segment.AccountCodePkey;
                expected.AnsweringId = segment.AnsweringId;
                expected.ConvId = segment.ConvId;
                expected.ConvType = segment.ConvType;
                expected.CurrentQueueKey = segment.CurrentQueueKey;

                // The queued segment runs from 12:22:32 to 12:22:34, two seconds. ToName is the
                // queue "Q1", and AnsweringParty equals the queue's reporting value "3001".
                if (i == 0)
                {
                    expected.SegmentDisposition = Disposition.Queued;
                    expected.ConvStartTime = "20180326 122232";
                    expected.ConvEndTime = "20180326 122545";
                    expected.SegmentStartTime = "20180326 122232";
                    expected.SegmentEndTime = "20180326 122234";
                    expected.FromName = "Max Power";
                    expected.FromAddress = "8000";
                    expected.ToName = "Q1";
                    expected.OriginatingParty = "9913000";
                    expected.AnsweringParty = "3001";
                    expected.CurrentQueueReporting = "3001";
                    expected.IsClassificationCode = "False";
                }

                // The ringing segment runs from 12:22:34 to 12:22:42, eight seconds. ToName has
                // moved to the extension "4010", and no answering party is expected yet.
                if (i == 1)
                {
                    expected.SegmentDisposition = Disposition.Ringing;
                    expected.ConvStartTime = "20180326 122232";
                    expected.ConvEndTime = "20180326 122545";
                    expected.SegmentStartTime = "20180326 122234";
                    expected.SegmentEndTime = "20180326 122242";
                    expected.FromName = "Max Power";
                    expected.FromAddress = "8000";
                    expected.ToName = "4010";
                    expected.OriginatingParty = "9913000";
                    expected.CurrentQueueReporting = "3001";
                    expected.IsClassificationCode = "False";
                }

                // The first answered segment runs from 12:22:42 to 12:23:13, 31 seconds, and
                // AnsweringParty becomes "4010". Each segment starts where the previous one ended,
                // so the times chain without gaps.
                if (i == 2)
                {
                    expected.SegmentDisposition = Disposition.Answered;
                    expected.ConvStartTime = "20180326 122232";
                    expected.ConvEndTime = "20180326 122545";
                    expected.SegmentStartTime = "20180326 122242";
                    expected.SegmentEndTime = "20180326 122313";
                    expected.FromName = "Max Power";
                    expected.FromAddress = "8000";
                    expected.ToName = "4010";
                    expected.OriginatingParty = "9913000";
                    expected.AnsweringParty = "4010";
                    expected.CurrentQueueReporting = "3001";
                    expected.IsClassificationCode = "False";
                }

                // The first hold runs from 12:23:13 to 12:23:44, 31 seconds, with the same parties
                // as the answered segment before it.
                if (i == 3)
                {
                    expected.SegmentDisposition = Disposition.Hold;
                    expected.ConvStartTime = "20180326 122232";
                    expected.ConvEndTime = "20180326 122545";
                    expected.SegmentStartTime = "20180326 122313";
                    expected.SegmentEndTime = "20180326 122344";
                    expected.FromName = "Max Power";
                    expected.FromAddress = "8000";
                    expected.ToName = "4010";
                    expected.OriginatingParty = "9913000";
                    expected.AnsweringParty = "4010";
                    expected.CurrentQueueReporting = "3001";
                    expected.IsClassificationCode = "False";
                }

                // Answered again after the first hold, from 12:23:44 to 12:24:13, 29 seconds.
                if (i == 4)
                {
                    expected.SegmentDisposition = Disposition.Answered;
                    expected.ConvStartTime = "20180326 122232";
                    expected.ConvEndTime = "20180326 122545";
                    expected.SegmentStartTime = "20180326 122344";
                    expected.SegmentEndTime = "20180326 122413";
                    expected.FromName = "Max Power";
                    expected.FromAddress = "8000";
                    expected.ToName = "4010";
                    expected.OriginatingParty = "9913000";
                    expected.AnsweringParty = "4010";
                    expected.CurrentQueueReporting = "3001";
                    expected.IsClassificationCode = "False";
                }

                // The second hold runs from 12:24:13 to 12:24:44, 31 seconds, which gives this
                // call its multiple holds.
                if (i == 5)
                {
                    expected.SegmentDisposition = Disposition.Hold;
                    expected.ConvStartTime = "20180326 122232";
                    expected.ConvEndTime = "20180326 122545";
                    expected.SegmentStartTime = "20180326 122413";
                    expected.SegmentEndTime = "20180326 122444";
                    expected.FromName = "Max Power";
                    expected.FromAddress = "8000";
                    expected.ToName = "4010";
                    expected.OriginatingParty = "9913000";
                    expected.AnsweringParty = "4010";
                    expected.CurrentQueueReporting = "3001";
                    expected.IsClassificationCode = "False";
                }

                // The last answered stretch runs from 12:24:44 to 12:25:14, 30 seconds.
                if (i == 6)
                {
                    expected.SegmentDisposition = Disposition.Answered;
                    expected.ConvStartTime = "20180326 122232";
                    expected.ConvEndTime = "20180326 122545";
                    expected.SegmentStartTime = "20180326 122444";
                    expected.SegmentEndTime = "20180326 122514";
                    expected.FromName = "Max Power";
                    expected.FromAddress = "8000";
                    expected.ToName = "4010";
                    expected.OriginatingParty = "9913000";
                    expected.AnsweringParty = "4010";
                    expected.CurrentQueueReporting = "3001";
                    expected.IsClassificationCode = "False";
                }

                if (i == 7)
                {
                    // The Handled segment has zero length: its start and end are both 12:25:14,
                    // the same instant at which the work timer begins.
                    expected.SegmentDisposition = Disposition.Handled;
                    expected.ConvStartTime = "20180326 122232";
                    expected.ConvEndTime = "20180326 122545";
                    expected.SegmentStartTime = "20180326 122514";
                    expected.SegmentEndTime = "20180326 122514";
                    expected.FromName = "Max Power";
                    expected.FromAddress = "8000";
                    expected.ToName = "4010";
                    expected.OriginatingParty = "9913000";
                    expected.AnsweringParty = "4010";
                    expected.CurrentQueueReporting = "3001";
                    expected.IsClassificationCode = "False";
                }

                if (i == 8)
                {
                    // The work timer runs from 12:25:14 to 12:25:45, 31 seconds. Its end equals
                    // ConvEndTime, so the conversation spans 12:22:32 to 12:25:45, or 3 minutes 13
                    // seconds. ToName here is "Fictus Riley" instead of "4010".
                    expected.SegmentDisposition = Disposition.Worktimer;
                    expected.ConvStartTime = "20180326 122232";
                    expected.ConvEndTime = "20180326 122545";
                    expected.SegmentStartTime = "20180326 122514";
                    expected.SegmentEndTime = "20180326 122545";
                    expected.FromName = "Max Power";
                    expected.FromAddress = "8000";
                    expected.ToName = "Fictus Riley";
                    expected.OriginatingParty = "9913000";
                    expected.AnsweringParty = "4010";
                    expected.CurrentQueueReporting = "3001";
                    expected.IsClassificationCode = "False";
                }

                // Both helpers receive the same actual and expected pair, and the label, for
                // example "ConversationSummaryTests.SomeTest Segment 8 ", names the failing
                // segment.
                AssertMock(actual, expected, string.Format("{0} Segment {1} ", testName, i));
                AssertFacts(actual, expected, string.Format("{0} Segment {1} ", testName, i));
            }
        }
    }
}
