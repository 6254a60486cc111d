/*
 * Checks the eight segments that call-record linking produced for an ACD email. The email is
 * queued, answered, transferred back to the same queue and answered by a second agent. Each
 * segment is turned into a dictionary and paired with a new dynamic object of expected values for
 * its position. Both are passed, with a label naming the segment, to AssertMock and AssertFacts
 * from the base class. Identity fields are copied from the segment itself, while disposition,
 * times, names, addresses and parties are fixed per index, so the order of segments in the list is
 * part of what is checked.
 */
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        /// <summary>
        /// The caller must pass the segments in conversation order; methodName is used only to
        /// label assertion messages.
        /// </summary>
        private void AcdEmailWithTransferToQueue_ValidateCDR(List<ConversationDetailSegment> segments,
            string methodName)
        {
            // The prefix is always ConversationSummaryTests, not this class's name, so failures
            // read as ConversationSummaryTests.<method> Segment <i>.
            var testName = $"ConversationSummaryTests.{methodName}";

            dynamic ExpectedValues = new System.Dynamic.ExpandoObject();

            // Only the first eight segments are checked: ElementAt throws
            // ArgumentOutOfRangeException if the list has fewer, and any segment past index 7 is
            // not examined.
            for (int i = 0; i < 8; i++)
            {
                var segment = segments.ElementAt(i);
                // The assertions compare against this dictionary form of the segment, not the
                // segment object itself.
                var segmentDictionary = segment.ToDictionary();

                // A fresh object for each segment means its expected set holds only what this
                // iteration assigns, so Note is expected only for segment 7.
                ExpectedValues = new System.Dynamic.ExpandoObject();
                // These identity and key fields come from the segment under test, so they match by
                // construction; only the per-index values below pin down the linking behaviour.
                ExpectedValues.UniqueId = segment.UniqueId;
                ExpectedValues.AnsweringId = segment.AnsweringId;
                ExpectedValues.Media = segment.Media;
                ExpectedValues.ToId = segment.ToId;
                ExpectedValues.OriginatingId = segment.OriginatingId;
                ExpectedValues.AccountCodePkey = segment.AccountCodePkey;
                ExpectedValues.AnsweringId = segment.AnsweringId;
                ExpectedValues.ConvId = segment.ConvId;
                ExpectedValues.ConvType = segment.ConvType;
                ExpectedValues.CurrentQueueKey = segment.CurrentQueueKey;

                // Segment 0 is the initial queueing to EQ1, zero length at 112828, one second
                // after the conversation start, with queue 3101 as answering party. Conversation
                // start and end, and CurrentQueueReporting 3101, are the same for every index.
                if (i == 0)
                {
                    ExpectedValues.SegmentDisposition = "Queued";
                    ExpectedValues.ConvStartTime = "20180404 112827";
                    ExpectedValues.ConvEndTime = "20180404 112955";
                    ExpectedValues.SegmentStartTime = "20180404 112828";
                    ExpectedValues.SegmentEndTime = "20180404 112828";
                    ExpectedValues.FromName = "Sample Sender";
                    ExpectedValues.FromAddress = "sample.sender@company.example";
                    ExpectedValues.ToName = "EQ1";
                    ExpectedValues.OriginatingParty = "sample.sender@mail.example";
                    ExpectedValues.AnsweringParty = "3101";
                    ExpectedValues.CurrentQueueReporting = "3101";
                }

                // Segment 1 rings agent 4010 from 112828 to 112833, starting exactly where segment
                // 0 ended.
                if (i == 1)
                {
                    ExpectedValues.SegmentDisposition = "Ringing";
                    ExpectedValues.ConvStartTime = "20180404 112827";
                    ExpectedValues.ConvEndTime = "20180404 112955";
                    ExpectedValues.SegmentStartTime = "20180404 112828";
                    ExpectedValues.SegmentEndTime = "20180404 112833";
                    ExpectedValues.FromName = "Sample Sender";
                    ExpectedValues.FromAddress = "sample.sender@company.example";
                    ExpectedValues.ToName = "3101";
                    ExpectedValues.OriginatingParty = "sample.sender@mail.example";
                    ExpectedValues.AnsweringParty = "4010";
                    ExpectedValues.CurrentQueueReporting = "3101";
                }

                // Segment 2 is agent 4010 handling the email from the end of ringing until the
                // transfer at 112918; ToName goes back to EQ1.
                if (i == 2)
                {
                    ExpectedValues.SegmentDisposition = "AgentAnswer";
                    ExpectedValues.ConvStartTime = "20180404 112827";
                    ExpectedValues.ConvEndTime = "20180404 112955";
                    ExpectedValues.SegmentStartTime = "20180404 112833";
                    ExpectedValues.SegmentEndTime = "20180404 112918";
                    ExpectedValues.FromName = "Sample Sender";
                    ExpectedValues.FromAddress = "sample.sender@company.example";
                    ExpectedValues.ToName = "EQ1";
                    ExpectedValues.OriginatingParty = "sample.sender@mail.example";
                    ExpectedValues.AnsweringParty = "4010";
                    ExpectedValues.CurrentQueueReporting = "3101";
                }

                // Segment 3 is a zero-length transfer at 112918, with ToName naming the
                // transferring agent 4010 and the answering party back to queue 3101.
                if (i == 3)
                {
                    ExpectedValues.SegmentDisposition = "Transfer";
                    ExpectedValues.ConvStartTime = "20180404 112827";
                    ExpectedValues.ConvEndTime = "20180404 112955";
                    ExpectedValues.SegmentStartTime = "20180404 112918";
                    ExpectedValues.SegmentEndTime = "20180404 112918";
                    ExpectedValues.FromName = "Sample Sender";
                    ExpectedValues.FromAddress = "sample.sender@company.example";
                    ExpectedValues.ToName = "4010";
                    ExpectedValues.OriginatingParty = "sample.sender@mail.example";
                    ExpectedValues.AnsweringParty = "3101";
                    ExpectedValues.CurrentQueueReporting = "3101";
                }

                // Segment 4 requeues the email to EQ1 at the same instant as the transfer, with
                // the same values as segment 0 apart from its times.
                if (i == 4)
                {
                    ExpectedValues.SegmentDisposition = "Queued";
                    ExpectedValues.ConvStartTime = "20180404 112827";
                    ExpectedValues.ConvEndTime = "20180404 112955";
                    ExpectedValues.SegmentStartTime = "20180404 112918";
                    ExpectedValues.SegmentEndTime = "20180404 112918";
                    ExpectedValues.FromName = "Sample Sender";
                    ExpectedValues.FromAddress = "sample.sender@company.example";
                    ExpectedValues.ToName = "EQ1";
                    ExpectedValues.OriginatingParty = "sample.sender@mail.example";
                    ExpectedValues.AnsweringParty = "3101";
                    ExpectedValues.CurrentQueueReporting = "3101";
                }

                // Segment 5 rings a second agent, 4011, for six seconds, from 112918 to 112924.
                if (i == 5)
                {
                    ExpectedValues.SegmentDisposition = "Ringing";
                    ExpectedValues.ConvStartTime = "20180404 112827";
                    ExpectedValues.ConvEndTime = "20180404 112955";
                    ExpectedValues.SegmentStartTime = "20180404 112918";
                    ExpectedValues.SegmentEndTime = "20180404 112924";
                    ExpectedValues.FromName = "Sample Sender";
                    ExpectedValues.FromAddress = "sample.sender@company.example";
                    ExpectedValues.ToName = "3101";
                    ExpectedValues.OriginatingParty = "sample.sender@mail.example";
                    ExpectedValues.AnsweringParty = "4011";
                    ExpectedValues.CurrentQueueReporting = "3101";
                }

                // Segment 6 is agent 4011 answering and keeping the email until 112955, which
                // equals the conversation end time.
                if (i == 6)
                {
                    ExpectedValues.SegmentDisposition = "AgentAnswer";
                    ExpectedValues.ConvStartTime = "20180404 112827";
                    ExpectedValues.ConvEndTime = "20180404 112955";
                    ExpectedValues.SegmentStartTime = "20180404 112924";
                    ExpectedValues.SegmentEndTime = "20180404 112955";
                    ExpectedValues.FromName = "Sample Sender";
                    ExpectedValues.FromAddress = "sample.sender@company.example";
                    ExpectedValues.ToName = "EQ1";
                    ExpectedValues.OriginatingParty = "sample.sender@mail.example";
                    ExpectedValues.AnsweringParty = "4011";
                    ExpectedValues.CurrentQueueReporting = "3101";
                }

                // Segment 7 is the zero-length closing record at the conversation end, and the
                // only index whose expected set includes Note.
                if (i == 7)
                {
                    ExpectedValues.SegmentDisposition = "Complete";
                    ExpectedValues.ConvStartTime = "20180404 112827";
                    ExpectedValues.ConvEndTime = "20180404 112955";
                    ExpectedValues.SegmentStartTime = "20180404 112955";
                    ExpectedValues.SegmentEndTime = "20180404 112955";
                    ExpectedValues.FromName = "Sample Sender";
                    ExpectedValues.FromAddress = "sample.sender@company.example";
                    ExpectedValues.ToName = "EQ1";
                    ExpectedValues.OriginatingParty = "sample.sender@mail.example";
                    ExpectedValues.AnsweringParty = "4011";
                    ExpectedValues.Note = "1";
                    ExpectedValues.CurrentQueueReporting = "3101";
                }


                // Both checks get the same dictionary, expected object and label; the label ends
                // with the segment index and a space, so a failure shows which of the eight
                // segments differed.
                AssertMock(segmentDictionary, ExpectedValues, $"{testName} Segment {i} ");
                AssertFacts(segmentDictionary, ExpectedValues, $"{testName} Segment {i} ");
            }
        }
    }
}
