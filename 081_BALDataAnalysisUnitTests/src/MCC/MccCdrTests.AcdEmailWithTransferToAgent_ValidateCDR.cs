/*
 * Checks the first seven conversation detail segments of an ACD email that is queued, answered by
 * one agent, transferred, and answered by a second agent. For each index it builds a fresh dynamic
 * object of expected values. It copies the identity and key fields from the actual segment, then
 * overlays fixed dispositions, timestamps, names and parties for that index. The actual segment's
 * dictionary and the expected object go to AssertMock and AssertFacts under a label naming the
 * test and segment index.
 */
namespace BAL.DataAnalysis.UnitTests.MCC
{
    using NUnit.Framework;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
    using jaltaRen.Framework.Common;
    using jaltaRen.UnitTests.Common;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;


    public partial class MccCdrTests : GenericSipTestBase
    {
            /// <summary>
            /// The list must follow the expected sequence from queued to complete. Only indexes 0
            /// to 6 are read, so extra segments are ignored.
            /// </summary>
            private void AcdEmailWithTransferToAgent_ValidateCDR(List<ConversationDetailSegment> segments, string methodName)
            {
                // Becomes the message prefix for both assertions; for methodName "Foo", segment 3
                // is labelled "ConversationSummaryTests.Foo Segment 3 ".
                string summaryKind = string.Format("ConversationSummaryTests.{0}", methodName);

                dynamic segment = new System.Dynamic.ExpandoObject();
                // The count of seven is fixed; a shorter list makes ElementAt throw
                // ArgumentOutOfRangeException before the remaining segments are checked.
                for (int i = 0; i < 7; i++)
                {
                    var conversationDetailSegment = segments.ElementAt(i);
                    // The dictionary form of the actual segment is what both assertions compare
                    // against the expected object.
                    var dict = conversationDetailSegment.ToDictionary();
                    // A new object per index keeps a property set for one segment from carrying
                    // into the next, such as Note, which only segment 6 sets.
                    segment = new System.Dynamic.ExpandoObject();
                    // These fields are copied from the segment under test rather than fixed, so
                    // the expected values below pin only the overlaid fields.
                    segment.UniqueId = conversationDetailSegment.UniqueId;
                    segment.AnsweringId = conversationDetailSegment.AnsweringId;

                    segment.Media = conversationDetailSegment.Media;
                    segment.ToId = conversationDetailSegment.ToId;
                    segment.OriginatingId = conversationDetailSegment.OriginatingId;
                    segment.AccountCodePkey = conversationDetailSegment.AccountCodePkey;
                    segment.AnsweringId = conversationDetailSegment.AnsweringId;
                    segment.ConvId = conversationDetailSegment.ConvId;
                    segment.ConvType = conversationDetailSegment.ConvType;
                    segment.CurrentQueueKey = conversationDetailSegment.CurrentQueueKey;

                    // Every segment shares conversation start 153416 and end 153525 in yyyyMMdd
                    // HHmmss form, a 69 second conversation. Segment 0 is queued and takes no
                    // time.
                    if (i == 0)
                    {
                        segment.SegmentDisposition = "Queued";
                        segment.ConvStartTime = "20180403 153416";
                        segment.ConvEndTime = "20180403 153525";
                        segment.SegmentStartTime = "20180403 153416";
                        segment.SegmentEndTime = "20180403 153416";
                        segment.FromName = "Alex Sample";
                        segment.FromAddress = "alex.sample@corp.example";
                        segment.ToName = "EQ1";
                        segment.OriginatingParty = "alex.sample@mail.example";
                        segment.AnsweringParty = "3101";
                        segment.CurrentQueueReporting = "3101";
                    }

                    // Each segment starts where the previous one ended, so the chain has no gaps.
                    // The ring to agent 4010 runs 153416 to 153423, which is 7 seconds.
                    if (i == 1)
                    {
                        segment.SegmentDisposition = "Ringing";
                        segment.ConvStartTime = "20180403 153416";
                        segment.ConvEndTime = "20180403 153525";
                        segment.SegmentStartTime = "20180403 153416";
                        segment.SegmentEndTime = "20180403 153423";
                        segment.FromName = "Alex Sample";
                        segment.FromAddress = "alex.sample@corp.example";
                        segment.ToName = "3101";
                        segment.OriginatingParty = "alex.sample@mail.example";
                        segment.AnsweringParty = "4010";
                        segment.CurrentQueueReporting = "3101";
                    }

                    // Agent 4010 handles the email for 32 seconds, from 153423 to 153455, and
                    // ToName returns to the queue name.
                    if (i == 2)
                    {
                        segment.SegmentDisposition = "AgentAnswer";
                        segment.ConvStartTime = "20180403 153416";
                        segment.ConvEndTime = "20180403 153525";
                        segment.SegmentStartTime = "20180403 153423";
                        segment.SegmentEndTime = "20180403 153455";
                        segment.FromName = "Alex Sample";
                        segment.FromAddress = "alex.sample@corp.example";
                        segment.ToName = "EQ1";
                        segment.OriginatingParty = "alex.sample@mail.example";
                        segment.AnsweringParty = "4010";
                        segment.CurrentQueueReporting = "3101";
                    }
                    // The transfer is instantaneous at 153455; ToName holds the transferring agent
                    // 4010 and AnsweringParty the target 4011.
                    if (i == 3)
                    {
                        segment.SegmentDisposition = "Transfer";
                        segment.ConvStartTime = "20180403 153416";
                        segment.ConvEndTime = "20180403 153525";
                        segment.SegmentStartTime = "20180403 153455";
                        segment.SegmentEndTime = "20180403 153455";
                        segment.FromName = "Alex Sample";
                        segment.FromAddress = "alex.sample@corp.example";
                        segment.ToName = "4010";
                        segment.OriginatingParty = "alex.sample@mail.example";
                        segment.AnsweringParty = "4011";
                        segment.CurrentQueueReporting = "3101";
                    }
                    // The ring to 4011 lasts 5 seconds, from 153455 to 153500.
                    if (i == 4)
                    {
                        segment.SegmentDisposition = "Ringing";
                        segment.ConvStartTime = "20180403 153416";
                        segment.ConvEndTime = "20180403 153525";
                        segment.SegmentStartTime = "20180403 153455";
                        segment.SegmentEndTime = "20180403 153500";
                        segment.FromName = "Alex Sample";
                        segment.FromAddress = "alex.sample@corp.example";
                        segment.ToName = "3101";
                        segment.OriginatingParty = "alex.sample@mail.example";
                        segment.AnsweringParty = "4011";
                        segment.CurrentQueueReporting = "3101";
                    }
                    // Agent 4011 handles the email for 25 seconds, until the conversation end. The
                    // durations 0+7+32+0+5+25+0 add up to the 69 second conversation.
                    if (i == 5)
                    {
                        segment.SegmentDisposition = "AgentAnswer";
                        segment.ConvStartTime = "20180403 153416";
                        segment.ConvEndTime = "20180403 153525";
                        segment.SegmentStartTime = "20180403 153500";
                        segment.SegmentEndTime = "20180403 153525";
                        segment.FromName = "Alex Sample";
                        segment.FromAddress = "alex.sample@corp.example";
                        segment.ToName = "EQ1";
                        segment.OriginatingParty = "alex.sample@mail.example";
                        segment.AnsweringParty = "4011";
                        segment.CurrentQueueReporting = "3101";
                    }
                    // The closing segment has zero length at the conversation end time and is the
                    // only one that expects Note "1".
                    if (i == 6)
                    {
                        segment.SegmentDisposition = "Complete";
                        segment.ConvStartTime = "20180403 153416";
                        segment.ConvEndTime = "20180403 153525";
                        segment.SegmentStartTime = "20180403 153525";
                        segment.SegmentEndTime = "20180403 153525";
                        segment.FromName = "Alex Sample";
                        segment.FromAddress = "alex.sample@corp.example";
                        segment.ToName = "EQ1";
                        segment.OriginatingParty = "alex.sample@mail.example";
                        segment.AnsweringParty = "4011";
                        segment.Note = "1";
                        segment.CurrentQueueReporting = "3101";
                    }

                    // Both checks get the same per-segment label so a failure message names the
                    // test and the segment index.
                    this.AssertMock(dict, segment, string.Format("{0} Segment {1} ", summaryKind, i));
                    this.AssertFacts(dict, segment, string.Format("{0} Segment {1} ", summaryKind, i));
                }
            }
        }
    }
