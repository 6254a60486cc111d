/*
 * Sets up a web chat media server with three agents, three agent groups and a queue that has a
 * 30-second work timer, then replays one chat ticket through the MCC record stream and checks the
 * conversation summary that results. The ticket is delivered from queue 3201 to agent 4010, who
 * transfers it to agent 4011. Agent 4011 sends it back to the queue, where agent 4010 answers it
 * again, sets account code 4 and completes it. The records must be injected in sequence-number
 * order before the summary is read.
 */
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        [Test]
        public void AcdChatWithTransferToAgentTransferToQueueAccountCodeWorktimer()
        {
            int fnac = 5;
            MCCMediaServer mediaServer = CreateMccMediaServer(fnac, NodeTypes.MCCWebChat);
            // Extensions 4010 and 4011 are the agents who log in and appear in the injected
            // records; agent 4012 never logs in.
            MCCAgent firstAgent = CreateMccAgent(fnac, 4010, "Dana", "Whitlock");
            MCCAgent secondAgent = CreateMccAgent(fnac, 4011, "Owen", "Marsh");
            MCCAgent thirdAgent = CreateMccAgent(fnac, 4012, "Bobby", "Orr");

            // Only this group is attached to queue 3201, so queue delivery can only ring agents
            // 4010 or 4011.
            AgentGrp firstAgentGroup = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), fnac, "001", "ag1", firstAgent, secondAgent);
            CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), fnac, "002", "ag1", secondAgent);
            CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), fnac, "003", "ag2", thirdAgent);

            MCCQueue mccQueue = CreateMccQueue(mediaServer.PKey, "3201", "Leon_Theremin", "CQ1", firstAgentGroup);
            // The queue is passed by ref, so the helper can replace the local reference. Each
            // SETWT/REMWT pair in the records below is exactly 30 seconds apart: agent 4010 from
            // 14:35:03 to 14:35:33, agent 4011 from 14:35:42 to 14:36:12, and agent 4010 again
            // from 14:36:42 to 14:37:12.
            EnableWorkTimer(ref mccQueue, 30);

            // Codes "-1" to "3" are created with true and codes "4" and "5" with false. Only code
            // 4 is used by the chat, in the SETACCODE record.
            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);

            // INSERT RECORDS
            InjectMccRecord("PFCH1,001,2018/04/04 14:33:12,REFRESHSTART,");
            InjectMccRecord("PFCH1,002,2018/04/04 14:33:28,LOGIN,4010,,,");
            InjectMccRecord("PFCH1,003,2018/04/04 14:33:28,JOINGRP,4010,,,,");
            InjectMccRecord("PFCH1,004,2018/04/04 14:33:31,LOGIN,4011,,,");
            InjectMccRecord("PFCH1,005,2018/04/04 14:33:31,JOINGRP,4011,,,,");
            // Both client detail records carry ticket 7N4U8Hr, the key that every later chat
            // record shares, and they arrive before the first queue delivery.
            InjectMccRecord("PFCH1,006,2018/04/04 14:34:10,CLIENTMSGDETAIL,7N4U8Hr,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>7N4U8Hr</TicketId>,");
            InjectMccRecord("PFCH1,007,2018/04/04 14:34:10,CLIENTMSGDETAIL,7N4U8Hr,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>chatman@chatbot.example</Email>,");
            InjectMccRecord("PFCH1,008,2018/04/04 14:34:13,QACDDELIVERED,3201,2018/04/04 14:34:13,Leon_Theremin,chatman@chatbot.example,0,7N4U8Hr,NewCase,,NewCase,Queue,,ChatMan,chatman@chatbot.example,,,testo,2018/04/04 14:34:10");
            InjectMccRecord("PFCH1,009,2018/04/04 14:34:14,RINGACD,4010,3201,ChatMan,,7N4U8Hr,1,");
            InjectMccRecord("PFCH1,010,2018/04/04 14:34:24,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,");
            // On the first leg the chat waits in the queue from 14:34:13 until it is cleared to
            // agent 4010 at 14:34:24, which is 11 seconds. It rings the agent from 14:34:14 until
            // it is answered at 14:34:31, which is 17 seconds.
            InjectMccRecord("PFCH1,011,2018/04/04 14:34:24,QACDCLEARED,3201,2018/04/04 14:34:13,Leon_Theremin,,0,7N4U8Hr,ACDDelivered,Agent,4010,");
            InjectMccRecord("PFCH1,012,2018/04/04 14:34:31,ANSACD,4010,3201,ChatMan,,7N4U8Hr,");
            InjectMccRecord("PFCH1,013,2018/04/04 14:34:38,AGENTRESPONSE,4010,3201,,,7N4U8Hr,");
            InjectMccRecord("PFCH1,014,2018/04/04 14:34:46,AGENTRESPONSE,4010,3201,,,7N4U8Hr,");
            // The first leg completes with TransfFrom to Agent 4011. At the same second the
            // transferring agent goes idle into work time and the target agent starts ringing.
            InjectMccRecord("PFCH1,015,2018/04/04 14:35:03,QCOMPLETE,3201,2018/04/04 14:34:10,2018/04/04 14:34:31,ChatMan,,,7N4U8Hr,,4010,TransfFrom,Agent,4011,");
            InjectMccRecord("PFCH1,016,2018/04/04 14:35:03,IDLE,4010,7N4U8Hr,,");
            InjectMccRecord("PFCH1,017,2018/04/04 14:35:03,SETWT,4010,7N4U8Hr,");
            InjectMccRecord("PFCH1,018,2018/04/04 14:35:03,RINGACD,4011,3201,ChatMan,,7N4U8Hr,0,");
            InjectMccRecord("PFCH1,019,2018/04/04 14:35:03,SETMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,");
            // Agent 4011 answers 9 seconds after ringing began at 14:35:03.
            InjectMccRecord("PFCH1,020,2018/04/04 14:35:12,ANSACD,4011,3201,ChatMan,,7N4U8Hr,");
            InjectMccRecord("PFCH1,021,2018/04/04 14:35:17,AGENTRESPONSE,4011,3201,,,7N4U8Hr,");
            InjectMccRecord("PFCH1,022,2018/04/04 14:35:22,CUSTOMERRESPONSE,4011,3201,,,7N4U8Hr,");
            InjectMccRecord("PFCH1,023,2018/04/04 14:35:33,REMWT,4010,,,7N4U8Hr,");
            InjectMccRecord("PFCH1,024,2018/04/04 14:35:33,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,");
            // The second leg completes with TransfFrom to Queue 3201. The chat then re-enters the
            // queue as TransfTo at 14:35:42, keeping its original 14:34:10 arrival time.
            InjectMccRecord("PFCH1,025,2018/04/04 14:35:42,QCOMPLETE,3201,2018/04/04 14:34:10,2018/04/04 14:35:12,ChatMan,,,7N4U8Hr,,4011,TransfFrom,Queue,3201,");
            InjectMccRecord("PFCH1,026,2018/04/04 14:35:42,IDLE,4011,7N4U8Hr,,");
            InjectMccRecord("PFCH1,027,2018/04/04 14:35:42,SETWT,4011,7N4U8Hr,");
            InjectMccRecord("PFCH1,028,2018/04/04 14:35:42,QACDDELIVERED,3201,2018/04/04 14:35:42,Leon_Theremin,chatman@chatbot.example,0,7N4U8Hr,TransfTo,,TransfTo,Queue,,ChatMan,chatman@chatbot.example,,,testo,2018/04/04 14:34:10");
            InjectMccRecord("PFCH1,029,2018/04/04 14:35:42,RINGACD,4010,3201,ChatMan,,7N4U8Hr,1,");
            InjectMccRecord("PFCH1,030,2018/04/04 14:35:43,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,");
            InjectMccRecord("PFCH1,031,2018/04/04 14:35:43,QACDCLEARED,3201,2018/04/04 14:35:42,Leon_Theremin,,0,7N4U8Hr,ACDDelivered,Agent,4010,");
            InjectMccRecord("PFCH1,032,2018/04/04 14:35:47,ANSACD,4010,3201,ChatMan,,7N4U8Hr,");
            InjectMccRecord("PFCH1,033,2018/04/04 14:35:51,AGENTRESPONSE,4010,3201,,,7N4U8Hr,");
            InjectMccRecord("PFCH1,034,2018/04/04 14:36:12,REMWT,4011,,,7N4U8Hr,");
            InjectMccRecord("PFCH1,035,2018/04/04 14:36:12,REMMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,");
            // The record is stamped 14:36:42 but carries an inner time of 14:36:20, and it is
            // written just before the final QCOMPLETE of that leg.
            InjectMccRecord("PFCH1,036,2018/04/04 14:36:42,SETACCODE,4010,2018/04/04 14:36:20,3201,7N4U8Hr,4,"); //Bank Account
            // The last leg ends as AnsWithReply by agent 4010, the same agent named as the target.
            InjectMccRecord("PFCH1,037,2018/04/04 14:36:42,QCOMPLETE,3201,2018/04/04 14:34:10,2018/04/04 14:35:47,ChatMan,,,7N4U8Hr,,4010,AnsWithReply,Agent,4010,");
            InjectMccRecord("PFCH1,038,2018/04/04 14:36:42,IDLE,4010,7N4U8Hr,,");
            InjectMccRecord("PFCH1,039,2018/04/04 14:36:42,SETWT,4010,7N4U8Hr,");
            InjectMccRecord("PFCH1,040,2018/04/04 14:37:12,REMWT,4010,,,7N4U8Hr,");
            InjectMccRecord("PFCH1,041,2018/04/04 14:37:12,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,");
            // A second refresh marker and the two logouts close the session after all three work
            // timers have expired.
            InjectMccRecord("PFCH1,042,2018/04/04 14:40:00,REFRESHSTART,");
            InjectMccRecord("PFCH1,043,2018/04/04 14:41:37,LOGOUT,4010,Whitlock Dana,,");
            InjectMccRecord("PFCH1,044,2018/04/04 14:41:37,LOGOUT,4011,Marsh Owen,,");
            // END INSERT RECORDS

            var cdrs = GetConversationSummary().ToList();
            // The summary built from these records must contain exactly 15 rows.
            Assert.AreEqual(15, cdrs.Count);

            // The test name is passed along so the field-level checks can label their results.
            AcdChatWithTransferToAgentTransferToQueueAccountCodeWorktimer_ValidateCDR(cdrs, nameof(AcdChatWithTransferToAgentTransferToQueueAccountCodeWorktimer));
        }
    }
}
