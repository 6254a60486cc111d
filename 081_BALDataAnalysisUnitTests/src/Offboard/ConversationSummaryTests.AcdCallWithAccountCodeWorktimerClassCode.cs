/*
 * Builds a small contact-centre setup, injects recorded call data for one queued call, and checks
 * each conversation-summary segment the analysis produces for it. The setup is a SIP media server
 * with an IVR endpoint, three agents each in their own group and queue, and six account codes.
 * Queue 3001 alone gets a 30 work timer and enforced classification codes. The configuration is
 * created before the records are injected, and the summary is read only after injection. Seven
 * segments are then checked in order, each against a dynamic object of expected fields, by both
 * AssertMock and AssertFacts.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class ConversationSummaryTests : GenericSipTestBase
    {
        [Test]
        public void AcdCallWithAccountCodeWorktimerClassCode()
        {
            // The method name is used both to find the call-record folder and to label failures,
            // so renaming this test means renaming its record folder too.
            var MN = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // Prefix for AssertFacts failure messages; AssertMock is labelled with the bare method
            // name instead.
            var request = string.Format("SIPCallScenarioUnitTests.{0}", MN);

            // Segment 0 fills this first object; each later segment starts from a new
            // ExpandoObject so that fields set for one segment, such as Note or
            // AccountCodeReporting, are not carried into the next.
            dynamic expected = new ExpandoObject();

            // The same value 4 is passed to the agents, groups and InjectRecords below.
            VoiceMediaServer mediaServer = CreateSipMediaServer(4, "10.47.32.159");
            // The endpoint number 9913000 comes back as OriginatingParty in every expected
            // segment.
            string tNineThousandThirteen = CreateEndPoint(mediaServer.PKey, "IVR", "9913000");
            
            // Only agent 4010 appears in the expected segments; the other agents, groups and
            // queues 3002 and 3003 are set up but never named in an expectation.
            AgAgent agent1 = CreateAgent(4, 4010, "4010", "Sam", "Porter");
            AgAgent agent2 = CreateAgent(4, 4011, "4011", "Lee", "Hanson");
            AgAgent agent3 = CreateAgent(4, 4012, "4012", "Chris", "Dunn");
            // Each group has a fixed GUID and holds exactly one agent, so queue 3001 can only
            // route to agent 4010.
            AgentGrp group1 =
                CreateAgentGroup(Guid.Parse("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", agent1);
            AgentGrp group2 =
                CreateAgentGroup(Guid.Parse("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", agent2);
            AgentGrp group3 =
                CreateAgentGroup(Guid.Parse("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", agent3);

            ConvQueue queue1 = CreateQueue(mediaServer.PKey, "3001", "3001", "Q1", group1);
            // queue1 is passed by ref to both helpers, so each one can replace the queue instance
            // this variable refers to.
            EnableWorkTimer(ref queue1, 30);
            EnforceClassificationCodes(ref queue1);
            CreateQueue(mediaServer.PKey, "3002", "3002", "Q2", group2);
            CreateQueue(mediaServer.PKey, "3003", "3003", "Q3", group3);
            // The expectations below pair code 2, created with true, with IsClassificationCode
            // true, and code 4, created with false, with IsClassificationCode false.
            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);
            
            // The record folder is a relative path,
            // .\Offboard\CallRecords\AcdCallWithAccountCodeWorktimerClassCode, resolved against
            // the test's working directory.
            InjectRecords(Path.Combine(@".\Offboard\CallRecords", MN), 4);

            // The list is indexed by position, so the test depends on segment order and on at
            // least seven segments being returned; fewer throws an out-of-range exception.
            var segements = GetConversationSummary("").ToList();
            Dictionary<string, string> actual;
            int segment = 0;

            actual = segements[segment].ToDictionary();
            // Identifier and key fields are copied from the actual segment, so they always match;
            // the literal values that follow carry the real checks.
            expected.UniqueId = segements[segment].UniqueId;
            expected.ConvId = segements[segment].ConvId;
            expected.ConvType = segements[segment].ConvType;
            expected.Media = segements[segment].Media;
            expected.ToId = segements[segment].ToId;
            expected.OriginatingId = segements[segment].OriginatingId;
            expected.AnsweringId = segements[segment].AnsweringId;
            expected.AccountCodePkey = segements[segment].AccountCodePkey;
            expected.CurrentQueueKey = segements[segment].CurrentQueueKey;
            // Offered segment: the call sits at queue 3001 for one second, 16:17:49 to 16:17:50,
            // and AnsweringParty is the queue itself.
            expected.SegmentDisposition = Disposition.Offered;
            // Times use the yyyyMMdd HHmmss form; every segment shares the conversation span
            // 16:17:48 to 16:19:24.
            expected.ConvStartTime = "20180313 161748";
            expected.ConvEndTime = "20180313 161924";
            expected.SegmentStartTime = "20180313 161749";
            expected.SegmentEndTime = "20180313 161750";
            expected.FromName = "Max Power";
            expected.FromAddress = "8000";
            expected.ToName = "Q1";
            expected.OriginatingParty = "9913000";
            expected.AnsweringParty = "3001";
            expected.CurrentQueueReporting = "3001";

            // Both checks run on the same pair, so a mismatch is reported under either label.
            AssertMock(actual, expected, $"{MN} Segment {segment} ");
            AssertFacts(actual, expected, $"{request} Segment {segment} ");

            segment++;
            actual = segements[segment].ToDictionary();
            expected = new ExpandoObject();
            expected.UniqueId = segements[segment].UniqueId;
            expected.ConvId = segements[segment].ConvId;
            expected.ConvType = segements[segment].ConvType;
            expected.Media = segements[segment].Media;
            expected.ToId = segements[segment].ToId;
            expected.OriginatingId = segements[segment].OriginatingId;
            expected.AnsweringId = segements[segment].AnsweringId;
            expected.AccountCodePkey = segements[segment].AccountCodePkey;
            expected.CurrentQueueKey = segements[segment].CurrentQueueKey;
            // Ringing segment at agent 4010 from 16:17:50 to 16:17:52; AnsweringParty is
            // deliberately not set because nobody has answered yet.
            expected.SegmentDisposition = Disposition.Ringing;
            expected.ConvStartTime = "20180313 161748";
            expected.ConvEndTime = "20180313 161924";
            expected.SegmentStartTime = "20180313 161750";
            expected.SegmentEndTime = "20180313 161752";
            expected.FromName = "Max Power";
            expected.FromAddress = "8000";
            expected.ToName = "4010";
            expected.OriginatingParty = "9913000";
            expected.CurrentQueueReporting = "3001";

            AssertMock(actual, expected, $"{MN} Segment {segment} ");
            AssertFacts(actual, expected, $"{request} Segment {segment} ");

            segment++;
            actual = segements[segment].ToDictionary();
            expected = new ExpandoObject();
            expected.UniqueId = segements[segment].UniqueId;
            expected.ConvId = segements[segment].ConvId;
            expected.ConvType = segements[segment].ConvType;
            expected.Media = segements[segment].Media;
            expected.ToId = segements[segment].ToId;
            expected.OriginatingId = segements[segment].OriginatingId;
            expected.AnsweringId = segements[segment].AnsweringId;
            expected.AccountCodePkey = segements[segment].AccountCodePkey;
            expected.CurrentQueueKey = segements[segment].CurrentQueueKey;
            // Connected segment runs 62 seconds, 16:17:52 to 16:18:54, and AnsweringParty moves
            // from the queue to agent 4010.
            expected.SegmentDisposition = Disposition.Connected;
            expected.ConvStartTime = "20180313 161748";
            expected.ConvEndTime = "20180313 161924";
            expected.SegmentStartTime = "20180313 161752";
            expected.SegmentEndTime = "20180313 161854";
            expected.FromName = "Max Power";
            expected.FromAddress = "8000";
            expected.ToName = "4010";
            expected.OriginatingParty = "9913000";
            expected.CurrentQueueReporting = "3001";
            expected.AnsweringParty = "4010";

            AssertMock(actual, expected, $"{MN} Segment {segment} ");
            AssertFacts(actual, expected, $"{request} Segment {segment} ");

            segment++;
            actual = segements[segment].ToDictionary();
            expected = new ExpandoObject();
            expected.UniqueId = segements[segment].UniqueId;
            expected.ConvId = segements[segment].ConvId;
            expected.ConvType = segements[segment].ConvType;
            expected.Media = segements[segment].Media;
            expected.ToId = segements[segment].ToId;
            expected.OriginatingId = segements[segment].OriginatingId;
            expected.AnsweringId = segements[segment].AnsweringId;
            expected.AccountCodePkey = segements[segment].AccountCodePkey;
            expected.CurrentQueueKey = segements[segment].CurrentQueueKey;
            // The classification-code segment reuses the connected segment's exact start and end
            // rather than following it in time.
            expected.SegmentDisposition = Disposition.ClassificationCode;
            expected.ConvStartTime = "20180313 161748";
            expected.ConvEndTime = "20180313 161924";
            expected.SegmentStartTime = "20180313 161752";
            expected.SegmentEndTime = "20180313 161854";
            expected.FromName = "Max Power";
            expected.FromAddress = "8000";
            // Here ToName is the agent's name, last name first, not the extension 4010 used by the
            // ringing and connected segments.
            expected.ToName = "Porter Sam";
            expected.OriginatingParty = "9913000";
            expected.CurrentQueueReporting = "3001";
            expected.AnsweringParty = "4010";
            // Code 2 is one of the account codes created with true.
            expected.AccountCodeReporting = "2";
            // Formatting 2018-03-13 16:19:14 gives "2018-03-13 16:19:14", a different layout from
            // the segment times; that moment falls inside the after-call-work span 16:18:55 to
            // 16:19:24, after the connected segment has ended.
            expected.Note = new DateTime(2018, 3, 13, 16, 19, 14).ToString("yyyy-MM-dd HH:mm:ss");
            expected.IsClassificationCode = true;

            AssertMock(actual, expected, $"{MN} Segment {segment} ");
            AssertFacts(actual, expected, $"{request} Segment {segment} ");

            segment++;
            actual = segements[segment].ToDictionary();
            expected = new ExpandoObject();
            expected.UniqueId = segements[segment].UniqueId;
            expected.ConvId = segements[segment].ConvId;
            expected.ConvType = segements[segment].ConvType;
            expected.Media = segements[segment].Media;
            expected.ToId = segements[segment].ToId;
            expected.OriginatingId = segements[segment].OriginatingId;
            expected.AnsweringId = segements[segment].AnsweringId;
            expected.AccountCodePkey = segements[segment].AccountCodePkey;
            expected.CurrentQueueKey = segements[segment].CurrentQueueKey;
            // The account-code segment starts at 16:18:23, midway through the connected span, and
            // ends with it at 16:18:54, so it overlaps rather than extends the timeline.
            expected.SegmentDisposition = Disposition.AccountCode;
            expected.ConvStartTime = "20180313 161748";
            expected.ConvEndTime = "20180313 161924";
            expected.SegmentStartTime = "20180313 161823";
            expected.SegmentEndTime = "20180313 161854";
            expected.FromName = "Max Power";
            expected.FromAddress = "8000";
            expected.ToName = "4010";
            expected.OriginatingParty = "9913000";
            expected.CurrentQueueReporting = "3001";
            expected.AnsweringParty = "4010";
            // Code 4 was created with false, matching the explicit false flag set below.
            expected.AccountCodeReporting = "4";
            expected.IsClassificationCode = false;

            AssertMock(actual, expected, $"{MN} Segment {segment} ");
            AssertFacts(actual, expected, $"{request} Segment {segment} ");

            segment++;
            actual = segements[segment].ToDictionary();
            expected = new ExpandoObject();
            expected.UniqueId = segements[segment].UniqueId;
            expected.ConvId = segements[segment].ConvId;
            expected.ConvType = segements[segment].ConvType;
            expected.Media = segements[segment].Media;
            expected.ToId = segements[segment].ToId;
            expected.OriginatingId = segements[segment].OriginatingId;
            expected.AnsweringId = segements[segment].AnsweringId;
            expected.AccountCodePkey = segements[segment].AccountCodePkey;
            expected.CurrentQueueKey = segements[segment].CurrentQueueKey;
            // Released segment lasts one second, 16:18:54 to 16:18:55, picking up exactly where
            // the connected segment ended.
            expected.SegmentDisposition = Disposition.Released;
            expected.ConvStartTime = "20180313 161748";
            expected.ConvEndTime = "20180313 161924";
            expected.SegmentStartTime = "20180313 161854";
            expected.SegmentEndTime = "20180313 161855";
            expected.FromName = "Max Power";
            expected.FromAddress = "8000";
            expected.ToName = "4010";
            expected.OriginatingParty = "9913000";
            expected.CurrentQueueReporting = "3001";
            expected.AnsweringParty = "4010";

            AssertMock(actual, expected, $"{MN} Segment {segment} ");
            AssertFacts(actual, expected, $"{request} Segment {segment} ");

            segment++;
            actual = segements[segment].ToDictionary();
            expected = new ExpandoObject();
            expected.UniqueId = segements[segment].UniqueId;
            expected.ConvId = segements[segment].ConvId;
            expected.ConvType = segements[segment].ConvType;
            expected.Media = segements[segment].Media;
            expected.ToId = segements[segment].ToId;
            expected.OriginatingId = segements[segment].OriginatingId;
            expected.AnsweringId = segements[segment].AnsweringId;
            expected.AccountCodePkey = segements[segment].AccountCodePkey;
            expected.CurrentQueueKey = segements[segment].CurrentQueueKey;
            // After-call work fills the rest of the conversation, 16:18:55 to 16:19:24, so its end
            // equals ConvEndTime.
            expected.SegmentDisposition = Disposition.AfterCallWork;
            expected.ConvStartTime = "20180313 161748";
            expected.ConvEndTime = "20180313 161924";
            expected.SegmentStartTime = "20180313 161855";
            expected.SegmentEndTime = "20180313 161924";
            expected.FromName = "Max Power";
            expected.FromAddress = "8000";
            // As in the classification-code segment, ToName switches to the agent's name, last
            // name first.
            expected.ToName = "Porter Sam";
            expected.OriginatingParty = "9913000";
            expected.CurrentQueueReporting = "3001";
            expected.AnsweringParty = "4010";

            AssertMock(actual, expected, $"{MN} Segment {segment} ");
            AssertFacts(actual, expected, $"{request} Segment {segment} ");
        }
    }
}
