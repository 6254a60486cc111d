/*
 * Checks nine conversation detail segments, in order, against expected values for one email
 * conversation. The expected order of dispositions is Queued, Ringing, AgentAnswer, Transfer,
 * Worktimer, Ringing, AgentAnswer, Complete, Worktimer. For each index from 0 to 8, the method
 * builds a dynamic expected context and turns the matching segment into a string dictionary with
 * ToDictionary. It then passes both, with a label naming the suite and the segment index, to
 * AssertMock and then AssertFacts. The identifier-like fields are copied from the segment itself.
 * The disposition, the times, the names, the parties and the reporting queue are fixed literals.
 */
using System.Collections.Generic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;
using System.CodeDom;
using System.Dynamic;
using System.Linq;
using jaltaRen.Framework.Common.Utils;
using BAL.DataAnalysis.UnitTests;
using jaltaRen.Configuration;
using jaltaRen.Framework.Common;
using Rhino.Mocks;
using Newtonsoft.Json;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {

        #region AcdEmailWithTransferToAgentWorktimer

        /// <summary>
        /// The segments list must hold at least nine entries in the expected order. ElementAt on a
        /// List with an index past its count throws ArgumentOutOfRangeException, so a shorter list
        /// fails at the first missing index rather than at an assertion. The methodName argument
        /// only shapes the failure label.
        /// </summary>
        private void AcdEmailWithTransferToAgentWorktimer_ValidateCDR(List<ConversationDetailSegment> segments, string methodName)
        {
            // For example, a methodName of "Foo" gives "ConversationSummaryTests.Foo", and the
            // label for the first segment becomes "ConversationSummaryTests.Foo Segment 0 ", with
            // a trailing space.
            var suiteName = string.Format("ConversationSummaryTests.{0}", methodName);

            dynamic context1;
            Dictionary<string, string> _Dictionary1;
            context1 = new ExpandoObject();
            // The expected ids, media, conversation type, account code and queue key are read back
            // from the segment under test rather than written as literals, so these values are not
            // pinned to specific constants here.
            context1.UniqueId = segments.ElementAt(0).UniqueId;
            context1.AnsweringId = segments.ElementAt(0).AnsweringId;
            context1.Media = segments.ElementAt(0).Media;
            context1.ToId = segments.ElementAt(0).ToId;
            context1.OriginatingId = segments.ElementAt(0).OriginatingId;
            context1.AccountCodePkey = segments.ElementAt(0).AccountCodePkey;
            context1.AnsweringId = segments.ElementAt(0).AnsweringId;
            context1.ConvId = segments.ElementAt(0).ConvId;
            context1.ConvType = segments.ElementAt(0).ConvType;
            context1.CurrentQueueKey = segments.ElementAt(0).CurrentQueueKey;
            // Every timestamp uses the "yyyyMMdd HHmmss" pattern. The conversation bounds are the
            // same for all nine segments: 15:29:26 to 15:32:25, which is 179 seconds.
            context1.SegmentDisposition = "Queued";
            context1.ConvStartTime = "20180403 152926";
            context1.ConvEndTime = "20180403 153225";
            // The queued segment starts 14 seconds after the conversation (15:29:40 minus
            // 15:29:26) and has zero length, because its start and end are equal.
            context1.SegmentStartTime = "20180403 152940";
            context1.SegmentEndTime = "20180403 152940";
            context1.FromName = "Jane Tester";
            context1.FromAddress = "jane.tester@corp.example";
            context1.ToName = "EQ1";
            context1.OriginatingParty = "jane.tester@mail.example";
            context1.AnsweringParty = "3101";
            // The dictionary comes from the segment, not from the expando context, so setting
            // CurrentQueueReporting on the context after this call does not change what is
            // compared.
            _Dictionary1 = segments.ElementAt(0).ToDictionary();
            context1.CurrentQueueReporting = "3101";
            // The same dictionary, context and label go to both helpers, and the mock check runs
            // before the facts check for every segment.
            AssertMock(_Dictionary1, context1, string.Format("{0} Segment {1} ", suiteName, 0));
            AssertFacts(_Dictionary1, context1, string.Format("{0} Segment {1} ", suiteName, 0));
            dynamic context2;
            Dictionary<string, string> _Dictionary2;
            context2 = new ExpandoObject();
            context2.UniqueId = segments.ElementAt(1).UniqueId;
            context2.AnsweringId = segments.ElementAt(1).AnsweringId;
            context2.Media = segments.ElementAt(1).Media;
            context2.ToId = segments.ElementAt(1).ToId;
            context2.OriginatingId = segments.ElementAt(1).OriginatingId;
            context2.AccountCodePkey = segments.ElementAt(1).AccountCodePkey;
            context2.AnsweringId = segments.ElementAt(1).AnsweringId;
            context2.ConvId = segments.ElementAt(1).ConvId;
            context2.ConvType = segments.ElementAt(1).ConvType;
            context2.CurrentQueueKey = segments.ElementAt(1).CurrentQueueKey;
            // Segment 1 begins one second after the queued segment, at 15:29:41, and lasts 23
            // seconds, until 15:30:04. ToName is the queue number 3101 and the expected answering
            // party is 4010.
            context2.SegmentDisposition = "Ringing";
            context2.ConvStartTime = "20180403 152926";
            context2.ConvEndTime = "20180403 153225";
            context2.SegmentStartTime = "20180403 152941";
            context2.SegmentEndTime = "20180403 153004";
            context2.FromName = "Jane Tester";
            context2.FromAddress = "jane.tester@corp.example";
            context2.ToName = "3101";
            context2.OriginatingParty = "jane.tester@mail.example";
            context2.AnsweringParty = "4010";
            _Dictionary2 = segments.ElementAt(1).ToDictionary();
            context2.CurrentQueueReporting = "3101";
            AssertMock(_Dictionary2, context2, string.Format("{0} Segment {1} ", suiteName, 1));
            AssertFacts(_Dictionary2, context2, string.Format("{0} Segment {1} ", suiteName, 1));
            dynamic context3;
            Dictionary<string, string> _Dictionary3;
            context3 = new ExpandoObject();
            context3.UniqueId = segments.ElementAt(2).UniqueId;
            context3.AnsweringId = segments.ElementAt(2).AnsweringId;
            context3.Media = segments.ElementAt(2).Media;
            context3.ToId = segments.ElementAt(2).ToId;
            context3.OriginatingId = segments.ElementAt(2).OriginatingId;
            context3.AccountCodePkey = segments.ElementAt(2).AccountCodePkey;
            context3.AnsweringId = segments.ElementAt(2).AnsweringId;
            context3.ConvId = segments.ElementAt(2).ConvId;
            context3.ConvType = segments.ElementAt(2).ConvType;
            context3.CurrentQueueKey = segments.ElementAt(2).CurrentQueueKey;
            // The answer segment starts in the same second the ringing ended, 15:30:04, and lasts
            // 34 seconds, until 15:30:38. Its ToName goes back to "EQ1" while the answering party
            // stays 4010.
            context3.SegmentDisposition = "AgentAnswer";
            context3.ConvStartTime = "20180403 152926";
            context3.ConvEndTime = "20180403 153225";
            context3.SegmentStartTime = "20180403 153004";
            context3.SegmentEndTime = "20180403 153038";
            context3.FromName = "Jane Tester";
            context3.FromAddress = "jane.tester@corp.example";
            context3.ToName = "EQ1";
            context3.OriginatingParty = "jane.tester@mail.example";
            context3.AnsweringParty = "4010";
            _Dictionary3 = segments.ElementAt(2).ToDictionary();
            context3.CurrentQueueReporting = "3101";
            AssertMock(_Dictionary3, context3, string.Format("{0} Segment {1} ", suiteName, 2));
            AssertFacts(_Dictionary3, context3, string.Format("{0} Segment {1} ", suiteName, 2));
            dynamic context4;
            Dictionary<string, string> _Dictionary4;
            context4 = new ExpandoObject();
            context4.UniqueId = segments.ElementAt(3).UniqueId;
            context4.AnsweringId = segments.ElementAt(3).AnsweringId;
            context4.Media = segments.ElementAt(3).Media;
            context4.ToId = segments.ElementAt(3).ToId;
            context4.OriginatingId = segments.ElementAt(3).OriginatingId;
            context4.AccountCodePkey = segments.ElementAt(3).AccountCodePkey;
            context4.AnsweringId = segments.ElementAt(3).AnsweringId;
            context4.ConvId = segments.ElementAt(3).ConvId;
            context4.ConvType = segments.ElementAt(3).ConvType;
            context4.CurrentQueueKey = segments.ElementAt(3).CurrentQueueKey;
            // The transfer is a zero-length segment at 15:30:38. Here ToName holds the
            // transferring party 4010 and AnsweringParty holds the target 4011.
            context4.SegmentDisposition = "Transfer";
            context4.ConvStartTime = "20180403 152926";
            context4.ConvEndTime = "20180403 153225";
            context4.SegmentStartTime = "20180403 153038";
            context4.SegmentEndTime = "20180403 153038";
            context4.FromName = "Jane Tester";
            context4.FromAddress = "jane.tester@corp.example";
            context4.ToName = "4010";
            context4.OriginatingParty = "jane.tester@mail.example";
            context4.AnsweringParty = "4011";
            _Dictionary4 = segments.ElementAt(3).ToDictionary();
            context4.CurrentQueueReporting = "3101";
            AssertMock(_Dictionary4, context4, string.Format("{0} Segment {1} ", suiteName, 3));
            AssertFacts(_Dictionary4, context4, string.Format("{0} Segment {1} ", suiteName, 3));
            dynamic context5;
            Dictionary<string, string> _Dictionary5;
            context5 = new ExpandoObject();
            context5.UniqueId = segments.ElementAt(4).UniqueId;
            context5.AnsweringId = segments.ElementAt(4).AnsweringId;
            context5.Media = segments.ElementAt(4).Media;
            context5.ToId = segments.ElementAt(4).ToId;
            context5.OriginatingId = segments.ElementAt(4).OriginatingId;
            context5.AccountCodePkey = segments.ElementAt(4).AccountCodePkey;
            context5.AnsweringId = segments.ElementAt(4).AnsweringId;
            context5.ConvId = segments.ElementAt(4).ConvId;
            context5.ConvType = segments.ElementAt(4).ConvType;
            context5.CurrentQueueKey = segments.ElementAt(4).CurrentQueueKey;
            // This worktimer segment starts at the transfer second and runs for 30 seconds, until
            // 15:31:08. It is expected with 4010 as both ToName and AnsweringParty.
            context5.SegmentDisposition = "Worktimer";
            context5.ConvStartTime = "20180403 152926";
            context5.ConvEndTime = "20180403 153225";
            // Segments 3, 4 and 5 all start at 15:30:38. The worktimer for 4010 (segment 4) and
            // the ringing toward 4011 (segment 5) therefore overlap in time, and the expected data
            // does not follow a strictly sequential timeline.
            context5.SegmentStartTime = "20180403 153038";
            context5.SegmentEndTime = "20180403 153108";
            context5.FromName = "Jane Tester";
            context5.FromAddress = "jane.tester@corp.example";
            context5.ToName = "4010";
            context5.OriginatingParty = "jane.tester@mail.example";
            context5.AnsweringParty = "4010";
            _Dictionary5 = segments.ElementAt(4).ToDictionary();
            context5.CurrentQueueReporting = "3101";
            AssertMock(_Dictionary5, context5, string.Format("{0} Segment {1} ", suiteName, 4));
            AssertFacts(_Dictionary5, context5, string.Format("{0} Segment {1} ", suiteName, 4));
            dynamic context6;
            Dictionary<string, string> _Dictionary6;
            context6 = new ExpandoObject();
            context6.UniqueId = segments.ElementAt(5).UniqueId;
            context6.AnsweringId = segments.ElementAt(5).AnsweringId;
            context6.Media = segments.ElementAt(5).Media;
            context6.ToId = segments.ElementAt(5).ToId;
            context6.OriginatingId = segments.ElementAt(5).OriginatingId;
            context6.AccountCodePkey = segments.ElementAt(5).AccountCodePkey;
            context6.AnsweringId = segments.ElementAt(5).AnsweringId;
            context6.ConvId = segments.ElementAt(5).ConvId;
            context6.ConvType = segments.ElementAt(5).ConvType;
            context6.CurrentQueueKey = segments.ElementAt(5).CurrentQueueKey;
            // The second ringing segment runs for 15 seconds, from 15:30:38 to 15:30:53. Its
            // ToName is again the queue number 3101, and the expected answering party is now 4011.
            context6.SegmentDisposition = "Ringing";
            context6.ConvStartTime = "20180403 152926";
            context6.ConvEndTime = "20180403 153225";
            context6.SegmentStartTime = "20180403 153038";
            context6.SegmentEndTime = "20180403 153053";
            context6.FromName = "Jane Tester";
            context6.FromAddress = "jane.tester@corp.example";
            context6.ToName = "3101";
            context6.OriginatingParty = "jane.tester@mail.example";
            context6.AnsweringParty = "4011";
            _Dictionary6 = segments.ElementAt(5).ToDictionary();
            context6.CurrentQueueReporting = "3101";
            AssertMock(_Dictionary6, context6, string.Format("{0} Segment {1} ", suiteName, 5));
            AssertFacts(_Dictionary6, context6, string.Format("{0} Segment {1} ", suiteName, 5));
            dynamic context7;
            Dictionary<string, string> _Dictionary7;
            context7 = new ExpandoObject();
            context7.UniqueId = segments.ElementAt(6).UniqueId;
            context7.AnsweringId = segments.ElementAt(6).AnsweringId;
            context7.Media = segments.ElementAt(6).Media;
            context7.ToId = segments.ElementAt(6).ToId;
            context7.OriginatingId = segments.ElementAt(6).OriginatingId;
            context7.AccountCodePkey = segments.ElementAt(6).AccountCodePkey;
            context7.AnsweringId = segments.ElementAt(6).AnsweringId;
            context7.ConvId = segments.ElementAt(6).ConvId;
            context7.ConvType = segments.ElementAt(6).ConvType;
            context7.CurrentQueueKey = segments.ElementAt(6).CurrentQueueKey;
            // Agent 4011 is expected to answer at 15:30:53, the second the ringing ended, and the
            // segment lasts 56 seconds, until 15:31:49.
            context7.SegmentDisposition = "AgentAnswer";
            context7.ConvStartTime = "20180403 152926";
            context7.ConvEndTime = "20180403 153225";
            context7.SegmentStartTime = "20180403 153053";
            context7.SegmentEndTime = "20180403 153149";
            context7.FromName = "Jane Tester";
            context7.FromAddress = "jane.tester@corp.example";
            context7.ToName = "EQ1";
            context7.OriginatingParty = "jane.tester@mail.example";
            context7.AnsweringParty = "4011";
            _Dictionary7 = segments.ElementAt(6).ToDictionary();
            context7.CurrentQueueReporting = "3101";
            AssertMock(_Dictionary7, context7, string.Format("{0} Segment {1} ", suiteName, 6));
            AssertFacts(_Dictionary7, context7, string.Format("{0} Segment {1} ", suiteName, 6));
            dynamic context8;
            Dictionary<string, string> _Dictionary8;
            context8 = new ExpandoObject();
            context8.UniqueId = segments.ElementAt(7).UniqueId;
            context8.AnsweringId = segments.ElementAt(7).AnsweringId;
            context8.Media = segments.ElementAt(7).Media;
            context8.ToId = segments.ElementAt(7).ToId;
            context8.OriginatingId = segments.ElementAt(7).OriginatingId;
            context8.AccountCodePkey = segments.ElementAt(7).AccountCodePkey;
            context8.AnsweringId = segments.ElementAt(7).AnsweringId;
            context8.ConvId = segments.ElementAt(7).ConvId;
            context8.ConvType = segments.ElementAt(7).ConvType;
            context8.CurrentQueueKey = segments.ElementAt(7).CurrentQueueKey;
            // The completion is a zero-length segment at 15:31:49, the same second the answer
            // segment ends.
            context8.SegmentDisposition = "Complete";
            context8.ConvStartTime = "20180403 152926";
            context8.ConvEndTime = "20180403 153225";
            context8.SegmentStartTime = "20180403 153149";
            context8.SegmentEndTime = "20180403 153149";
            context8.FromName = "Jane Tester";
            context8.FromAddress = "jane.tester@corp.example";
            context8.ToName = "EQ1";
            context8.OriginatingParty = "jane.tester@mail.example";
            context8.AnsweringParty = "4011";
            // Note is set only on this segment's context. The other eight expando contexts never
            // define a Note member.
            context8.Note = "1";
            // Here CurrentQueueReporting is assigned before ToDictionary is called, while the
            // earlier blocks assign it afterward. Because the context and the segment are separate
            // objects, this order has no effect on the comparison.
            context8.CurrentQueueReporting = "3101";
            _Dictionary8 = segments.ElementAt(7).ToDictionary();
            AssertMock(_Dictionary8, context8, string.Format("{0} Segment {1} ", suiteName, 7));
            AssertFacts(_Dictionary8, context8, string.Format("{0} Segment {1} ", suiteName, 7));
            // The ninth segment uses unnumbered variable names, but its expected values and its
            // label index 8 follow the same pattern as the others.
            dynamic context;
            Dictionary<string, string> _Dictionary;
            context = new ExpandoObject();
            context.UniqueId = segments.ElementAt(8).UniqueId;
            context.AnsweringId = segments.ElementAt(8).AnsweringId;
            context.Media = segments.ElementAt(8).Media;
            context.ToId = segments.ElementAt(8).ToId;
            context.OriginatingId = segments.ElementAt(8).OriginatingId;
            context.AccountCodePkey = segments.ElementAt(8).AccountCodePkey;
            context.AnsweringId = segments.ElementAt(8).AnsweringId;
            context.ConvId = segments.ElementAt(8).ConvId;
            context.ConvType = segments.ElementAt(8).ConvType;
            context.CurrentQueueKey = segments.ElementAt(8).CurrentQueueKey;
            // The closing worktimer runs for 36 seconds, from 15:31:49 to 15:32:25, and ends
            // exactly at ConvEndTime. Segment 8 is the only one whose end matches the conversation
            // end.
            context.SegmentDisposition = "Worktimer";
            context.ConvStartTime = "20180403 152926";
            context.ConvEndTime = "20180403 153225";
            context.SegmentStartTime = "20180403 153149";
            context.SegmentEndTime = "20180403 153225";
            context.FromName = "Jane Tester";
            context.FromAddress = "jane.tester@corp.example";
            context.ToName = "EQ1";
            context.OriginatingParty = "jane.tester@mail.example";
            context.AnsweringParty = "4011";
            context.CurrentQueueReporting = "3101";
            _Dictionary = segments.ElementAt(8).ToDictionary();
            // Index 8 here, with the ElementAt(8) calls above, is the highest position read, which
            // is why the list needs at least nine segments.
            AssertMock(_Dictionary, context, string.Format("{0} Segment {1} ", suiteName, 8));
            AssertFacts(_Dictionary, context, string.Format("{0} Segment {1} ", suiteName, 8));
        }
        #endregion
    }
}
