/*
 * Checks six conversation detail segments against expected values, one at a time in index order.
 * For each index it turns the segment into a string dictionary, builds a fresh dynamic object of
 * expected values, and passes both to AssertMock and AssertFacts with a message prefix naming the
 * test and the segment. Identifier fields are copied from the segment itself, while disposition,
 * times, names and parties are fixed literals. The expected dispositions run Queued, Ringing,
 * AgentAnswer, AccountCode, Complete, Worktimer, and all six share one conversation start and end.
 */
#region

using System.Linq;
using Csla;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Configuration;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;
using System.Collections.Generic;
using System.Dynamic;

#endregion

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        /// <summary>
        /// Expects at least six segments in this order. ElementAt throws
        /// ArgumentOutOfRangeException if there are fewer, and segments after index 5 are not
        /// examined. methodName is used only to build the failure-message prefix.
        /// </summary>
        private void AcdEmailWithAccountCodeWorkTimer_ValidateCDR(List<ConversationDetailSegment> segments, string methodName)
        {
            // Example: methodName "Foo" gives "ConversationSummaryTests.Foo", so segment 2's
            // messages read "ConversationSummaryTests.Foo Segment 2 ", trailing space included.
            string testMethodDescription = string.Format("ConversationSummaryTests.{0}", methodName);
            dynamic testData = new ExpandoObject();

            // Shared by every block below. Each block overwrites it with its own segment's
            // dictionary before asserting, so no block checks against a previous segment's data.
            Dictionary<string, string> segmentData;

            #region Segment 0

            {
                // Each segment's checks sit in their own brace block, which lets the local s be
                // declared again for every segment.
                ConversationDetailSegment s = segments.ElementAt(0);
                segmentData = s.ToDictionary();
                // A new ExpandoObject per segment stops members set for only one segment, such as
                // AccountCodeReporting or Note, from carrying over into the next segment's
                // expected data.
                testData = new ExpandoObject();
                // These identifier members take their values from the segment under test, so this
                // method fixes no literal for them. They are still passed to the assert helpers
                // together with the literals below.
                testData.UniqueId = s.UniqueId;
                testData.AnsweringId = s.AnsweringId;
                testData.Media = s.Media;

                testData.ToId = s.ToId;
                testData.OriginatingId = s.OriginatingId;
                testData.AccountCodePkey = s.AccountCodePkey;
                testData.AnsweringId = s.AnsweringId;
                testData.ConvId = s.ConvId;
                testData.ConvType = s.ConvType;
                testData.CurrentQueueKey = s.CurrentQueueKey;


                #region Basic

                // Segment 0 has zero length: start and end are both 114321, the same as the
                // conversation start. Its answering party has the same value as the reporting
                // queue, 3101, unlike the later segments, which use 4010.
                testData.SegmentDisposition = "Queued";
                // All six segments share this conversation start and end, a span of one minute and
                // 39 seconds (11:43:21 to 11:45:00). Times are compared as literal strings in the
                // form date, space, hours-minutes-seconds.
                testData.ConvStartTime = "20180314 114321";
                testData.ConvEndTime = "20180314 114500";
                testData.SegmentStartTime = "20180314 114321";
                testData.SegmentEndTime = "20180314 114321";
                testData.FromName = "Sam Carter";
                testData.FromAddress = "sam.carter@mail.example";
                testData.ToName = "EQ1";
                testData.OriginatingParty = "sam.carter@webmail.example";
                testData.AnsweringParty = "3101";
                testData.CurrentQueueReporting = "3101";

                #endregion

                #region Asserts

                // Both helpers get the same dictionary, expected object and message prefix, and
                // AssertMock runs before AssertFacts for every segment.
                AssertMock(segmentData, testData, string.Format("{0} Segment {1} ", testMethodDescription, 0));
                AssertFacts(segmentData, testData, string.Format("{0} Segment {1} ", testMethodDescription, 0));

                #endregion
            }

            #endregion

            #region Segment 1

            {
                ConversationDetailSegment s = segments.ElementAt(1);
                segmentData = s.ToDictionary();
                testData = new ExpandoObject();
                testData.UniqueId = s.UniqueId;
                testData.AnsweringId = s.AnsweringId;
                testData.Media = s.Media;

                testData.ToId = s.ToId;
                testData.OriginatingId = s.OriginatingId;
                testData.AccountCodePkey = s.AccountCodePkey;
                testData.AnsweringId = s.AnsweringId;
                testData.ConvId = s.ConvId;
                testData.ConvType = s.ConvType;
                testData.CurrentQueueKey = s.CurrentQueueKey;

                #region Basic

                // Ringing starts one second after the queue segment, at 114322, and lasts four
                // seconds to 114326, the moment the answer segment begins. ToName here is 3101
                // rather than EQ1, which every other segment expects, and the answering party
                // changes to 4010.
                testData.SegmentDisposition = "Ringing";
                testData.ConvStartTime = "20180314 114321";
                testData.ConvEndTime = "20180314 114500";
                testData.SegmentStartTime = "20180314 114322";
                testData.SegmentEndTime = "20180314 114326";
                testData.FromName = "Sam Carter";
                testData.FromAddress = "sam.carter@mail.example";
                testData.ToName = "3101";
                testData.OriginatingParty = "sam.carter@webmail.example";
                testData.AnsweringParty = "4010";
                testData.CurrentQueueReporting = "3101";



                #endregion

                #region Asserts

                // The index in the message prefix matches the ElementAt index above. Keep the two
                // in step so a failure names the segment that was actually checked.
                AssertMock(segmentData, testData, string.Format("{0} Segment {1} ", testMethodDescription, 1));
                AssertFacts(segmentData, testData, string.Format("{0} Segment {1} ", testMethodDescription, 1));

                #endregion
            }

            #endregion


            #region Segment 2

            {
                ConversationDetailSegment s = segments.ElementAt(2);
                segmentData = s.ToDictionary();
                testData = new ExpandoObject();
                testData.UniqueId = s.UniqueId;
                testData.AnsweringId = s.AnsweringId;
                testData.Media = s.Media;

                testData.ToId = s.ToId;
                testData.OriginatingId = s.OriginatingId;
                testData.AccountCodePkey = s.AccountCodePkey;
                testData.AnsweringId = s.AnsweringId;
                testData.ConvId = s.ConvId;
                testData.ConvType = s.ConvType;
                testData.CurrentQueueKey = s.CurrentQueueKey;

                #region Basic

                // The answer segment runs from 114326 to 114430, which is 64 seconds. It ends at
                // the same moment the Complete and Worktimer segments start.
                testData.SegmentDisposition = "AgentAnswer";
                testData.ConvStartTime = "20180314 114321";
                testData.ConvEndTime = "20180314 114500";
                testData.SegmentStartTime = "20180314 114326";
                testData.SegmentEndTime = "20180314 114430";
                testData.FromName = "Sam Carter";
                testData.FromAddress = "sam.carter@mail.example";
                testData.ToName = "EQ1";
                testData.OriginatingParty = "sam.carter@webmail.example";
                testData.AnsweringParty = "4010";
                testData.CurrentQueueReporting = "3101";


                #endregion

                #region Asserts

                AssertMock(segmentData, testData, string.Format("{0} Segment {1} ", testMethodDescription, 2));
                AssertFacts(segmentData, testData, string.Format("{0} Segment {1} ", testMethodDescription, 2));

                #endregion
            }

            #endregion

            #region Segment 3

            {
                ConversationDetailSegment s = segments.ElementAt(3);
                segmentData = s.ToDictionary();
                testData = new ExpandoObject();
                testData.UniqueId = s.UniqueId;
                testData.AnsweringId = s.AnsweringId;
                testData.Media = s.Media;

                testData.ToId = s.ToId;
                testData.OriginatingId = s.OriginatingId;
                testData.AccountCodePkey = s.AccountCodePkey;
                testData.AnsweringId = s.AnsweringId;
                testData.ConvId = s.ConvId;
                testData.ConvType = s.ConvType;
                testData.CurrentQueueKey = s.CurrentQueueKey;

                #region Basic

                // This segment starts at 114357, inside the answer segment's span, and ends with
                // it at 114430. The expected segments therefore overlap rather than follow one
                // after another. Only this segment sets AccountCodeReporting, to "5".
                testData.SegmentDisposition = "AccountCode";
                testData.ConvStartTime = "20180314 114321";
                testData.ConvEndTime = "20180314 114500";
                testData.SegmentStartTime = "20180314 114357";
                testData.SegmentEndTime = "20180314 114430";
                testData.FromName = "Sam Carter";
                testData.FromAddress = "sam.carter@mail.example";
                testData.ToName = "EQ1";
                testData.OriginatingParty = "sam.carter@webmail.example";
                testData.AnsweringParty = "4010";
                testData.AccountCodeReporting = "5";
                testData.CurrentQueueReporting = "3101";



                #endregion

                #region Asserts

                AssertMock(segmentData, testData, string.Format("{0} Segment {1} ", testMethodDescription, 3));
                AssertFacts(segmentData, testData, string.Format("{0} Segment {1} ", testMethodDescription, 3));

                #endregion
            }

            #endregion

            #region Segment 4

            {
                ConversationDetailSegment s = segments.ElementAt(4);
                segmentData = s.ToDictionary();
                testData = new ExpandoObject();
                testData.UniqueId = s.UniqueId;
                testData.AnsweringId = s.AnsweringId;
                testData.Media = s.Media;

                testData.ToId = s.ToId;
                testData.OriginatingId = s.OriginatingId;
                testData.AccountCodePkey = s.AccountCodePkey;
                testData.AnsweringId = s.AnsweringId;
                testData.ConvId = s.ConvId;
                testData.ConvType = s.ConvType;
                testData.CurrentQueueKey = s.CurrentQueueKey;

                #region Basic

                // Complete has zero length at 114430, and it is the only segment that sets Note,
                // to "1".
                testData.SegmentDisposition = "Complete";
                testData.ConvStartTime = "20180314 114321";
                testData.ConvEndTime = "20180314 114500";
                testData.SegmentStartTime = "20180314 114430";
                testData.SegmentEndTime = "20180314 114430";
                testData.FromName = "Sam Carter";
                testData.FromAddress = "sam.carter@mail.example";
                testData.ToName = "EQ1";
                testData.OriginatingParty = "sam.carter@webmail.example";
                testData.AnsweringParty = "4010";
                testData.Note = "1";
                testData.CurrentQueueReporting = "3101";



                #endregion

                #region Asserts

                AssertMock(segmentData, testData, string.Format("{0} Segment {1} ", testMethodDescription, 4));
                AssertFacts(segmentData, testData, string.Format("{0} Segment {1} ", testMethodDescription, 4));

                #endregion
            }

            #endregion

            #region Segment 5

            {
                ConversationDetailSegment s = segments.ElementAt(5);
                segmentData = s.ToDictionary();
                testData = new ExpandoObject();
                testData.UniqueId = s.UniqueId;
                testData.AnsweringId = s.AnsweringId;
                testData.Media = s.Media;

                testData.ToId = s.ToId;
                testData.OriginatingId = s.OriginatingId;
                testData.AccountCodePkey = s.AccountCodePkey;
                testData.AnsweringId = s.AnsweringId;
                testData.ConvId = s.ConvId;
                testData.ConvType = s.ConvType;
                testData.CurrentQueueKey = s.CurrentQueueKey;

                #region Basic

                // The work-timer segment starts at 114430 when Complete ends and runs to 114500,
                // the conversation end. That gives 30 seconds after completion.
                testData.SegmentDisposition = "Worktimer";
                testData.ConvStartTime = "20180314 114321";
                testData.ConvEndTime = "20180314 114500";
                testData.SegmentStartTime = "20180314 114430";
                testData.SegmentEndTime = "20180314 114500";
                testData.FromName = "Sam Carter";
                testData.FromAddress = "sam.carter@mail.example";
                testData.ToName = "EQ1";
                testData.OriginatingParty = "sam.carter@webmail.example";
                testData.AnsweringParty = "4010";
                testData.CurrentQueueReporting = "3101";


                #endregion

                #region Asserts

                // Last check in the method. Nothing here asserts the total number of segments, so
                // a list longer than six still passes if its first six match.
                AssertMock(segmentData, testData, string.Format("{0} Segment {1} ", testMethodDescription, 5));
                AssertFacts(segmentData, testData, string.Format("{0} Segment {1} ", testMethodDescription, 5));

                #endregion
            }

            #endregion
        }
    }
}
