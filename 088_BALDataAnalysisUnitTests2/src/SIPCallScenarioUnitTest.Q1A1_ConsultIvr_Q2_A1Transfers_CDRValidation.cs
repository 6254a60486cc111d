/*
 * Checks the first five conversation detail segments of a call scenario against hard-coded
 * expected disposition, timestamps, names and parties. For each segment it builds an ExpandoObject
 * of expected values and passes it to AssertMock and AssertFacts, along with the segment's
 * dictionary form and a message naming the test and segment index. Identifier fields of the
 * expected object are copied from the segment itself, so only the hand-written fields can differ.
 * Expectations are chosen by position, so the segments must already arrive in conversation order.
 */
namespace BAL.DataAnalysis.UnitTests2
{
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Linq;
    using NUnit.Framework;
    using jaltaRen.Configuration;
    using jaltaRen.UnitTests.Common;
    using jaltaRen.Framework.Common;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
    [TestFixture]
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        /// <summary>
        /// Validates the first 5 segments of the conversation against the expected values.
        /// </summary>
        /// <param name="methodName">name of the calling test, used in the assertion messages</param>
        /// <param name="segments">the conversation detail segments to validate</param>
        private void Q1A1_ConsultIvr_Q2_A1Transfers_A2AnswersHandle_CDRValidation(
            string methodName,
            IEnumerable<ConversationDetailSegment> segments)
        {
            // Prefix for every assertion message: a methodName of "Foo" gives
            // "SIPCallScenarioUnitTests.Foo", so a failure on segment 2 is labelled
            // "SIPCallScenarioUnitTests.Foo Segment 2 ".
            var testName = string.Format(
                "SIPCallScenarioUnitTests.{0}",
                methodName);

            dynamic mock = new ExpandoObject();
            Dictionary<string, string> actual;

            // Fewer than five segments makes ElementAt throw ArgumentOutOfRangeException, and any
            // segments after the fifth go unchecked.
            for (int i = 0; i < 5; i++)
            {
                var segment = segments.ElementAt(i);
                actual = segment.ToDictionary();
                // A fresh object each pass keeps fields set for one segment from leaking into the
                // next. For example, segment 0 sets AnsweringParty but segment 1 does not.
                mock = new ExpandoObject();
                // These values are read from the segment under test, so they match by
                // construction. They only fill out the expected object alongside the hand-written
                // fields.
                mock.UniqueId = segment.UniqueId;
                mock.AnsweringId = segment.AnsweringId;
                mock.Media = segment.Media;
                mock.ToId = segment.ToId;
                mock.OriginatingId = segment.OriginatingId;
                mock.AccountCodePkey = segment.AccountCodePkey;
                mock.AnsweringId = segment.AnsweringId;

                mock.ConvId = segment.ConvId;
                mock.ConvType = segment.ConvType;
                mock.CurrentQueueKey = segment.CurrentQueueKey;

                // Every segment expects the same conversation span, 135247 to 135411. Each segment
                // starts where the previous one ended: queued 135247–135249, ringing to 135253,
                // answered to 135306, complete at 135306 with zero length, then worktimer to
                // 135411.
                if (i == 0)
                {
                    mock.SegmentDisposition = "Queued";
                    mock.ConvStartTime = "20210319 135247";
                    mock.ConvEndTime = "20210319 135411";
                    mock.SegmentStartTime = "20210319 135247";
                    mock.SegmentEndTime = "20210319 135249";
                    mock.FromName = "Anonymous";
                    mock.FromAddress = "+15555550100";
                    mock.ToName = "[621] Queue";
                    mock.OriginatingParty = "621";
                    mock.AnsweringParty = "621";
                    mock.CurrentQueueReporting= "621";
                }
                else if (i == 1)
                {
                    // The ringing segment sets no AnsweringParty, so the expected object for index
                    // 1 carries no such member at all.
                    mock.SegmentDisposition = "Ringing";
                    mock.ConvStartTime = "20210319 135247";
                    mock.ConvEndTime = "20210319 135411";
                    mock.SegmentStartTime = "20210319 135249";
                    mock.SegmentEndTime = "20210319 135253";
                    mock.FromName = "Anonymous";
                    mock.FromAddress = "+15555550100";
                    mock.ToName = "148";
                    mock.OriginatingParty = "621";
                    mock.CurrentQueueReporting= "621";
                }
                else if (i == 2)
                {
                    mock.SegmentDisposition = "AgentAnswer";
                    mock.ConvStartTime = "20210319 135247";
                    mock.ConvEndTime = "20210319 135411";
                    mock.SegmentStartTime = "20210319 135253";
                    mock.SegmentEndTime = "20210319 135306";
                    mock.FromName = "Anonymous";
                    mock.FromAddress = "+15555550100";
                    mock.ToName = "148";
                    mock.OriginatingParty = "621";
                    mock.AnsweringParty = "148";
                    mock.CurrentQueueReporting= "621";
                }
                else if (i == 3)
                {
                    mock.SegmentDisposition = "Complete";
                    mock.ConvStartTime = "20210319 135247";
                    mock.ConvEndTime = "20210319 135411";
                    mock.SegmentStartTime = "20210319 135306";
                    mock.SegmentEndTime = "20210319 135306";
                    mock.FromName = "Anonymous";
                    mock.FromAddress = "+15555550100";
                    mock.ToName = "148";
                    mock.OriginatingParty = "621";
                    mock.AnsweringParty = "148";
                    mock.CurrentQueueReporting= "621";
                }
                else if (i == 4)
                {
                    // The last segment's end equals ConvEndTime, and its ToName differs from the
                    // "148" expected on segments 1 to 3.
                    mock.SegmentDisposition = "Worktimer";
                    mock.ConvStartTime = "20210319 135247";
                    mock.ConvEndTime = "20210319 135411";
                    mock.SegmentStartTime = "20210319 135306";
                    mock.SegmentEndTime = "20210319 135411";
                    mock.FromName = "Anonymous";
                    mock.FromAddress = "+15555550100";
                    mock.ToName = "agent calling";
                    mock.OriginatingParty = "621";
                    mock.AnsweringParty = "148";
                    mock.CurrentQueueReporting= "621";
                }

                // Both helpers receive the same dictionary, expected object and message, so a
                // failure names the same test and segment index whichever helper reports it.
                this.AssertMock(
                    actual,
                    mock,
                    string.Format(
                        "{0} Segment {1} ",
                        testName,
                        i));
                this.AssertFacts(
                    actual,
                    mock,
                    string.Format(
                        "{0} Segment {1} ",
                        testName,
                        i));
            }
        }
    }
}
