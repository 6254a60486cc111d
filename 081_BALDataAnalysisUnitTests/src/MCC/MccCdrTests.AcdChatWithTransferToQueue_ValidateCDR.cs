/*
 * Checks the first eight conversation detail segments of an ACD chat that is answered, transferred
 * back to its queue and answered again. For each segment it reads the actual values through
 * ToDictionary and builds a fresh ExpandoObject of expected values. Identifier fields are copied
 * from the segment, and dispositions, timestamps and party fields are fixed per index. It then
 * passes both to AssertMock and AssertFacts under a message that names the test method and
 * segment. The expected dispositions run Queued, Ringing, AgentAnswer, Transfer, Queued, Ringing,
 * AgentAnswer, Complete.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Xml.Serialization;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Configuration;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;
using Assert = NUnit.Framework.Assert;
using RangeConstraint = Rhino.Mocks.Constraints.Range;
#endregion

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        /// <summary>
        /// The segments list must hold at least eight entries, because ElementAt throws
        /// ArgumentOutOfRangeException for a missing index. Any segments past the eighth are not
        /// checked. methodName is used only to build the assertion message.
        /// </summary>
        private void AcdChatWithTransferToQueue_ValidateCDR(List<ConversationDetailSegment> segments, string methodName)
        {
            var prefix = string.Format("ConversationSummaryTests.{0}", methodName);
            dynamic dyn = new ExpandoObject();
            {
                Dictionary<string, string> values;
                // The fixed bound of 8 matches the eight index branches below. Each expected-value
                // branch is selected by position, so the segments must arrive in conversation
                // order.
                for (var index = 0; index < 8; index++)
                {
                    var segment = segments.ElementAt(index);
                    // values holds the actual data for the segment, and dyn holds what it is
                    // expected to contain.
                    values = segment.ToDictionary();
                    // A new object is created for each segment, so no expected property carries
                    // over from the previous one. Note, for example, is set only for index 7.
                    dyn = new ExpandoObject();

                    // These identifier fields are taken from the segment itself rather than fixed,
                    // so the test does not pin them to particular values.
                    dyn.UniqueId = segment.UniqueId;
                    dyn.AnsweringId = segment.AnsweringId;
                    dyn.Media = segment.Media;
                    dyn.ToId = segment.ToId;
                    dyn.OriginatingId = segment.OriginatingId;
                    dyn.AccountCodePkey = segment.AccountCodePkey;
                    dyn.AnsweringId = segment.AnsweringId;
                    dyn.ConvId = segment.ConvId;
                    dyn.ConvType = segment.ConvType;
                    dyn.CurrentQueueKey = segment.CurrentQueueKey;

                    // The first queue entry lasts zero seconds, because start and end are both
                    // 112613.
                    if (index == 0)
                    {
                        dyn.SegmentDisposition = "Queued";
                        // Every segment carries the same conversation bounds, 112610 to 112754,
                        // which is 1 minute 44 seconds.
                        dyn.ConvStartTime = "20180404 112610";
                        dyn.ConvEndTime = "20180404 112754";
                        dyn.SegmentStartTime = "20180404 112613";
                        dyn.SegmentEndTime = "20180404 112613";
                        dyn.FromName = "ChatMan";
                        dyn.FromAddress = "chatman@chatbot.org";
                        dyn.ToName = "CQ1";
                        dyn.OriginatingParty = "Leon_Theremin";
                        dyn.AnsweringParty = "3201";
                        // CurrentQueueReporting stays "3201" in all eight segments, including
                        // after the transfer.
                        dyn.CurrentQueueReporting = "3201";
                    }
                    // The chat rings agent 4010 from 112614 to 112618, which is 4 seconds. ToName
                    // is 3201 here instead of "CQ1".
                    if (index == 1)
                    {
                        dyn.SegmentDisposition = "Ringing";
                        dyn.ConvStartTime = "20180404 112610";
                        dyn.ConvEndTime = "20180404 112754";
                        dyn.SegmentStartTime = "20180404 112614";
                        dyn.SegmentEndTime = "20180404 112618";
                        dyn.FromName = "ChatMan";
                        dyn.FromAddress = "chatman@chatbot.org";
                        dyn.ToName = "3201";
                        dyn.OriginatingParty = "Leon_Theremin";
                        dyn.AnsweringParty = "4010";
                        dyn.CurrentQueueReporting = "3201";
                    }
                    // Agent 4010 handles the chat from 112618 to 112703, which is 45 seconds.
                    if (index == 2)
                    {
                        dyn.SegmentDisposition = "AgentAnswer";
                        dyn.ConvStartTime = "20180404 112610";
                        dyn.ConvEndTime = "20180404 112754";
                        dyn.SegmentStartTime = "20180404 112618";
                        dyn.SegmentEndTime = "20180404 112703";
                        dyn.FromName = "ChatMan";
                        dyn.FromAddress = "chatman@chatbot.org";
                        dyn.ToName = "CQ1";
                        dyn.OriginatingParty = "Leon_Theremin";
                        dyn.AnsweringParty = "4010";
                        dyn.CurrentQueueReporting = "3201";
                    }
                    // The transfer is instantaneous at 112703. AnsweringParty returns to 3201 and
                    // ToName becomes 4010, the transferring agent.
                    if (index == 3)
                    {
                        dyn.SegmentDisposition = "Transfer";
                        dyn.ConvStartTime = "20180404 112610";
                        dyn.ConvEndTime = "20180404 112754";
                        dyn.SegmentStartTime = "20180404 112703";
                        dyn.SegmentEndTime = "20180404 112703";
                        dyn.FromName = "ChatMan";
                        dyn.FromAddress = "chatman@chatbot.org";
                        dyn.ToName = "4010";
                        dyn.OriginatingParty = "Leon_Theremin";
                        dyn.AnsweringParty = "3201";
                        dyn.CurrentQueueReporting = "3201";
                    }
                    // The chat is requeued and starts at the same second the transfer ended,
                    // lasting 1 second until 112704.
                    if (index == 4)
                    {
                        dyn.SegmentDisposition = "Queued";
                        dyn.ConvStartTime = "20180404 112610";
                        dyn.ConvEndTime = "20180404 112754";
                        dyn.SegmentStartTime = "20180404 112703";
                        dyn.SegmentEndTime = "20180404 112704";
                        dyn.FromName = "ChatMan";
                        dyn.FromAddress = "chatman@chatbot.org";
                        dyn.ToName = "CQ1";
                        dyn.OriginatingParty = "Leon_Theremin";
                        dyn.AnsweringParty = "3201";
                        dyn.CurrentQueueReporting = "3201";
                    }
                    // A second agent, 4011, rings for 5 seconds, from 112704 to 112709.
                    if (index == 5)
                    {
                        dyn.SegmentDisposition = "Ringing";
                        dyn.ConvStartTime = "20180404 112610";
                        dyn.ConvEndTime = "20180404 112754";
                        dyn.SegmentStartTime = "20180404 112704";
                        dyn.SegmentEndTime = "20180404 112709";
                        dyn.FromName = "ChatMan";
                        dyn.FromAddress = "chatman@chatbot.org";
                        dyn.ToName = "3201";
                        dyn.OriginatingParty = "Leon_Theremin";
                        dyn.AnsweringParty = "4011";
                        dyn.CurrentQueueReporting = "3201";
                    }
                    // Agent 4011 handles the chat until 112754, which equals ConvEndTime, so no
                    // time passes between the answer ending and the conversation ending.
                    if (index == 6)
                    {
                        dyn.SegmentDisposition = "AgentAnswer";
                        dyn.ConvStartTime = "20180404 112610";
                        dyn.ConvEndTime = "20180404 112754";
                        dyn.SegmentStartTime = "20180404 112709";
                        dyn.SegmentEndTime = "20180404 112754";
                        dyn.FromName = "ChatMan";
                        dyn.FromAddress = "chatman@chatbot.org";
                        dyn.ToName = "CQ1";
                        dyn.OriginatingParty = "Leon_Theremin";
                        dyn.AnsweringParty = "4011";
                        dyn.CurrentQueueReporting = "3201";
                    }
                    // The closing segment is zero-length at the conversation end, and it is the
                    // only one that expects Note to be "1".
                    if (index == 7)
                    {
                        dyn.SegmentDisposition = "Complete";
                        dyn.ConvStartTime = "20180404 112610";
                        dyn.ConvEndTime = "20180404 112754";
                        dyn.SegmentStartTime = "20180404 112754";
                        dyn.SegmentEndTime = "20180404 112754";
                        dyn.FromName = "ChatMan";
                        dyn.FromAddress = "chatman@chatbot.org";
                        dyn.ToName = "CQ1";
                        dyn.OriginatingParty = "Leon_Theremin";
                        dyn.AnsweringParty = "4011";
                        dyn.Note = "1";
                        dyn.CurrentQueueReporting = "3201";
                    }

                    // Both assertions receive the same actual values, expected object and message.
                    // A failure therefore reads like "ConversationSummaryTests.Foo Segment 7 ",
                    // which points at the segment index.
                    AssertMock(values, dyn, string.Format("{0} Segment {1} ", prefix, index));
                    AssertFacts(values, dyn, string.Format("{0} Segment {1} ", prefix, index));
                }
            }
        }
    }
}
