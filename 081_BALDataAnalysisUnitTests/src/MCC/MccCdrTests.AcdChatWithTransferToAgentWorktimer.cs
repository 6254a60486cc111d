/*
 * Replays one web-chat conversation through the MCC call-record analysis and checks the
 * conversation detail segments it produces. The test builds a partition holding a chat media
 * server, three agents, three agent groups and one queue with a 30-second work timer, then injects
 * the raw event records in sequence order. In the replayed flow the chat is delivered to queue
 * 3201, answered by agent 4010, transferred to agent 4011, and each agent spends 30 seconds in
 * work time after leaving the chat. The segment list is then counted and passed, with the test
 * name, to the matching validator.
 */
namespace BAL.DataAnalysis.UnitTests.MCC
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using NUnit.Framework;

    using jaltaRen.BAL;
    using jaltaRen.BAL.DataAnalysis;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
    using System.Collections;
    using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using System.Data.SqlClient;
    using jaltaRen.Configuration;
    using jaltaRen.UnitTests.Common;
    
    using jaltaRen.BAL.DataAnalysis.Statistics;
    
    using jaltaRen.Framework.ContactCenterManagement;
    
    public partial class MccCdrTests : GenericSipTestBase
    {
        [Test]
        public void AcdChatWithTransferToAgentWorktimer()
        {
            // The media server, the agents, the agent groups and every injected record are created
            // in this partition.
            int _partitionId = 5;

            MCCMediaServer _mccMediaServer = CreateMccMediaServer(_partitionId, NodeTypes.MCCWebChat);

            MCCAgent _mccAgent2 = CreateMccAgent(_partitionId, 4010, "Alan", "Fenwick");
            MCCAgent _mccAgent6 = CreateMccAgent(_partitionId, 4011, "Dana", "Whitcombe");
            MCCAgent _mccAgent3 = CreateMccAgent(_partitionId, 4012, "Bobby", "Orr");
            // Only this group, holding 4010, is attached to the queue, so the first ring goes to
            // 4010. Agent 4011 reaches the chat only through the transfer in record 015, and 4012
            // never logs in.
            AgentGrp _agGrp1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), _partitionId, "001", "ag1", new MCCAgent[] { _mccAgent2 });
            CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), _partitionId, "002", "ag1", new MCCAgent[] { _mccAgent6 });
            CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), _partitionId, "003", "ag2", new MCCAgent[] { _mccAgent3 });

            MCCQueue _mccChatQueue1 = CreateMccQueue(_mccMediaServer.PKey, "3201", "Leon_Theremin", "CQ1", new AgentGrp[] { _agGrp1 });

            // The 30 matches the gaps in the injected records: SETWT at 16:38:19 and REMWT at
            // 16:38:49 for 4010, and SETWT at 16:39:04 and REMWT at 16:39:34 for 4011.
            EnableWorkTimer(ref _mccChatQueue1, 30);

            // ACCOUNT CODES
            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);

            // Record numbers 001 to 033 rise with the timestamps, so the feed is replayed in event
            // order. Every chat record carries the same ticket id, which is what ties them into
            // one conversation.
            InjectMccRecord("PFCH1,001,2018/04/03 16:35:42,REFRESHSTART,", _partitionId );
            InjectMccRecord("PFCH1,002,2018/04/03 16:36:04,LOGIN,4010,,,", _partitionId );
            InjectMccRecord("PFCH1,003,2018/04/03 16:36:04,JOINGRP,4010,,,,", _partitionId );
            InjectMccRecord("PFCH1,004,2018/04/03 16:36:11,LOGIN,4011,,,", _partitionId );
            InjectMccRecord("PFCH1,005,2018/04/03 16:36:11,JOINGRP,4011,,,,", _partitionId );
            InjectMccRecord("PFCH1,006,2018/04/03 16:37:39,CLIENTMSGDETAIL,8qAJbfL,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>8qAJbfL</TicketId>,", _partitionId );
            InjectMccRecord("PFCH1,007,2018/04/03 16:37:39,CLIENTMSGDETAIL,8qAJbfL,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>chatman@chatbot.example</Email>,", _partitionId );
            InjectMccRecord("PFCH1,008,2018/04/03 16:37:42,QACDDELIVERED,3201,2018/04/03 16:37:42,Leon_Theremin,chatman@chatbot.example,0,8qAJbfL,NewCase,,NewCase,Queue,,ChatMan,chatman@chatbot.example,,,Transfer,2018/04/03 16:37:39", _partitionId  );
            InjectMccRecord("PFCH1,009,2018/04/03 16:37:43,RINGACD,4010,3201,ChatMan,,8qAJbfL,1,", _partitionId );
            InjectMccRecord("PFCH1,010,2018/04/03 16:37:43,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", _partitionId );
            InjectMccRecord("PFCH1,011,2018/04/03 16:37:43,QACDCLEARED,3201,2018/04/03 16:37:42,Leon_Theremin,,0,8qAJbfL,ACDDelivered,Agent,4010,", _partitionId );
            InjectMccRecord("PFCH1,012,2018/04/03 16:37:47,ANSACD,4010,3201,ChatMan,,8qAJbfL,", _partitionId );
            InjectMccRecord("PFCH1,013,2018/04/03 16:38:03,CUSTOMERRESPONSE,4010,3201,,,8qAJbfL,", _partitionId  );
            InjectMccRecord("PFCH1,014,2018/04/03 16:38:10,AGENTRESPONSE,4010,3201,,,8qAJbfL,", _partitionId );
            // This completion closes the first agent's leg as a transfer from 4010 to 4011. In the
            // same second, 4010 goes idle and enters work time, and 4011 starts ringing.
            InjectMccRecord("PFCH1,015,2018/04/03 16:38:19,QCOMPLETE,3201,2018/04/03 16:37:39,2018/04/03 16:37:47,ChatMan,,,8qAJbfL,,4010,TransfFrom,Agent,4011,", _partitionId );
            InjectMccRecord("PFCH1,016,2018/04/03 16:38:19,IDLE,4010,8qAJbfL,,", _partitionId );
            InjectMccRecord("PFCH1,017,2018/04/03 16:38:19,SETWT,4010,8qAJbfL,", _partitionId );
            InjectMccRecord("PFCH1,018,2018/04/03 16:38:19,RINGACD,4011,3201,ChatMan,,8qAJbfL,0,", _partitionId );
            InjectMccRecord("PFCH1,019,2018/04/03 16:38:19,SETMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", _partitionId );
            InjectMccRecord("PFCH1,020,2018/04/03 16:38:37,ANSACD,4011,3201,ChatMan,,8qAJbfL,", _partitionId );
            InjectMccRecord("PFCH1,021,2018/04/03 16:38:41,AGENTRESPONSE,4011,3201,,,8qAJbfL,", _partitionId );
            InjectMccRecord("PFCH1,022,2018/04/03 16:38:43,AGENTRESPONSE,4011,3201,,,8qAJbfL,", _partitionId );
            InjectMccRecord("PFCH1,023,2018/04/03 16:38:44,AGENTRESPONSE,4011,3201,,,8qAJbfL,", _partitionId );
            InjectMccRecord("PFCH1,024,2018/04/03 16:38:45,AGENTRESPONSE,4011,3201,,,8qAJbfL,", _partitionId );
            // 4010 leaves work time and its busy state while 4011 is still handling the chat, so
            // the two agents' states overlap.
            InjectMccRecord("PFCH1,025,2018/04/03 16:38:49,REMWT,4010,,,8qAJbfL,", _partitionId );
            InjectMccRecord("PFCH1,026,2018/04/03 16:38:49,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", _partitionId );
            // The second completion names 4011 as the handling agent and reports the chat answered
            // with a reply.
            InjectMccRecord("PFCH1,027,2018/04/03 16:39:04,QCOMPLETE,3201,2018/04/03 16:37:39,2018/04/03 16:38:37,ChatMan,,,8qAJbfL,,4011,AnsWithReply,Agent,4011,", _partitionId );
            InjectMccRecord("PFCH1,028,2018/04/03 16:39:04,IDLE,4011,8qAJbfL,,", _partitionId );
            InjectMccRecord("PFCH1,029,2018/04/03 16:39:04,SETWT,4011,8qAJbfL,", _partitionId );
            InjectMccRecord("PFCH1,030,2018/04/03 16:39:34,REMWT,4011,,,8qAJbfL,", _partitionId );
            InjectMccRecord("PFCH1,031,2018/04/03 16:39:34,REMMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", _partitionId );
            // Both logouts come after each agent's work timer has been removed, so no work time is
            // left open.
            InjectMccRecord("PFCH1,032,2018/04/03 16:39:55,LOGOUT,4010,Fenwick Alan,,", _partitionId );
            InjectMccRecord("PFCH1,033,2018/04/03 16:42:55,LOGOUT,4011,Whitcombe Dana,,", _partitionId );

            List<ConversationDetailSegment> _cds = GetConversationSummary("").ToList();

            // Nine segments are expected for this single transferred chat. The count is asserted
            // first, so a mismatch stops the test before the detailed validation runs.
            Assert.AreEqual(9, _cds.Count);

            AcdChatWithTransferToAgentWorktimer_ValidateCDR(_cds, "AcdChatWithTransferToAgentWorktimer");
        }
    }
}
