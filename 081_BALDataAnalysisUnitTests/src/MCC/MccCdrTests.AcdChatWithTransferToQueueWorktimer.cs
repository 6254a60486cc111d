/*
 * Runs one web-chat session through the MCC record pipeline and checks the conversation summaries
 * it produces. The test first builds a media server, agents, agent groups, a queue with a work
 * timer and account codes. It then injects a time-ordered stream of comma-separated MCC records
 * for ticket yz8crxa. In that stream, agent 4010 answers the chat and transfers it back to queue
 * 3201, and agent 4011 picks it up and completes it. Finally it reads the summaries, asserts their
 * count and passes them to a shared validation method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using jaltaRen.Framework.Common;
using Rhino.Mocks;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        [Test]
        public void AcdChatWithTransferToQueueWorktimer()
        {
            // Passed to the media server, agent, group, record and queue-unrelated setup calls
            // below; the queue itself takes mediaServer.PKey instead.
            var serverDbKey = 5;
            var mediaServer = CreateMccMediaServer(serverDbKey, NodeTypes.MCCWebChat);
            // Extensions 4010 and 4011 are the agents that appear in the injected records; 4012
            // appears in none of them.
            var agent1 = CreateMccAgent(serverDbKey, 4010, "Alan", "Sample");
            var agent2 = CreateMccAgent(serverDbKey, 4011, "Dana", "Tester");
            var agent3 = CreateMccAgent(serverDbKey, 4012, "Bobby", "Orr");
            var agentGroup1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), serverDbKey, "001",
                                               "ag1", agent1);
            var agentGroup2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), serverDbKey, "002",
                                               "ag1", agent2);
            var agentGroup3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), serverDbKey, "003",
                                               "ag2", agent3);
            // Queue code 3201 is the queue named in every QACD and QCOMPLETE record below, and
            // only agentGroup1 is attached to it.
            var mccQueue = CreateMccQueue(mediaServer.PKey, "3201", "Leon_Theremin", "CQ1", agentGroup1);
            // The work timer of 30 matches the injected gaps: 4010 is set to work time at 11:33:37
            // and released at 11:34:07, and 4011 at 11:34:29 and 11:34:59, each 30 seconds apart.
            // The queue is passed by ref, so the helper may replace the variable.
            EnableWorkTimer(ref mccQueue, 30);
            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);

            // Each record carries a sequence number, running from 028 to 060 without gaps, plus a
            // timestamp; REFRESHSTART appears here and again at 11:35:19.
            InjectMccRecord("PFCH1,028,2018/04/04 11:30:19,REFRESHSTART,", serverDbKey);
            InjectMccRecord("PFCH1,029,2018/04/04 11:32:03,LOGIN,4010,,,", serverDbKey);
            InjectMccRecord("PFCH1,030,2018/04/04 11:32:03,JOINGRP,4010,,,,", serverDbKey);
            InjectMccRecord("PFCH1,031,2018/04/04 11:32:06,LOGIN,4011,,,", serverDbKey);
            InjectMccRecord("PFCH1,032,2018/04/04 11:32:06,JOINGRP,4011,,,,", serverDbKey);
            // These detail records attach a ticket id and an email to yz8crxa, the id that every
            // later chat record repeats.
            InjectMccRecord("PFCH1,033,2018/04/04 11:32:46,CLIENTMSGDETAIL,yz8crxa,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>yz8crxa</TicketId>,", serverDbKey);
            InjectMccRecord("PFCH1,034,2018/04/04 11:32:46,CLIENTMSGDETAIL,yz8crxa,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>chatman@chat.example</Email>,", serverDbKey);
            // First delivery to queue 3201, as NewCase; the chat rings 4010 at 11:32:47 and is
            // answered at 11:32:52, 5 seconds later.
            InjectMccRecord("PFCH1,035,2018/04/04 11:32:47,QACDDELIVERED,3201,2018/04/04 11:32:47,Leon_Theremin,chatman@chat.example,0,yz8crxa,NewCase,,NewCase,Queue,,ChatMan,chatman@chat.example,,,TransferToQueueWorktimer,2018/04/04 11:32:45", serverDbKey);
            InjectMccRecord("PFCH1,036,2018/04/04 11:32:47,RINGACD,4010,3201,ChatMan,,yz8crxa,1,", serverDbKey);
            InjectMccRecord("PFCH1,037,2018/04/04 11:32:48,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", serverDbKey);
            InjectMccRecord("PFCH1,038,2018/04/04 11:32:48,QACDCLEARED,3201,2018/04/04 11:32:47,Leon_Theremin,,0,yz8crxa,ACDDelivered,Agent,4010,", serverDbKey);
            InjectMccRecord("PFCH1,039,2018/04/04 11:32:52,ANSACD,4010,3201,ChatMan,,yz8crxa,", serverDbKey);
            InjectMccRecord("PFCH1,040,2018/04/04 11:32:56,AGENTRESPONSE,4010,3201,,,yz8crxa,", serverDbKey);
            // QCOMPLETE with TransfFrom, Queue, 3201 ends 4010's leg at 11:33:37 by sending the
            // chat back into the same queue; 4010 then goes idle and enters work time in the same
            // second.
            InjectMccRecord("PFCH1,041,2018/04/04 11:33:37,QCOMPLETE,3201,2018/04/04 11:32:46,2018/04/04 11:32:52,ChatMan,,,yz8crxa,,4010,TransfFrom,Queue,3201,", serverDbKey);
            InjectMccRecord("PFCH1,042,2018/04/04 11:33:37,IDLE,4010,yz8crxa,,", serverDbKey);
            InjectMccRecord("PFCH1,043,2018/04/04 11:33:37,SETWT,4010,yz8crxa,", serverDbKey);
            // Redelivery as TransfTo still carries the original 11:32:45 in its last field; 4011
            // rings at 11:33:37 and answers at 11:33:44, 7 seconds later.
            InjectMccRecord("PFCH1,044,2018/04/04 11:33:37,QACDDELIVERED,3201,2018/04/04 11:33:37,Leon_Theremin,chatman@chat.example,0,yz8crxa,TransfTo,,TransfTo,Queue,,ChatMan,chatman@chat.example,,,TransferToQueueWorktimer,2018/04/04 11:32:45", serverDbKey);
            InjectMccRecord("PFCH1,045,2018/04/04 11:33:37,RINGACD,4011,3201,ChatMan,,yz8crxa,1,", serverDbKey);
            InjectMccRecord("PFCH1,046,2018/04/04 11:33:37,SETMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", serverDbKey);
            InjectMccRecord("PFCH1,047,2018/04/04 11:33:37,QACDCLEARED,3201,2018/04/04 11:33:37,Leon_Theremin,,0,yz8crxa,ACDDelivered,Agent,4011,", serverDbKey);
            InjectMccRecord("PFCH1,048,2018/04/04 11:33:44,ANSACD,4011,3201,ChatMan,,yz8crxa,", serverDbKey);
            InjectMccRecord("PFCH1,049,2018/04/04 11:33:52,AGENTRESPONSE,4011,3201,,,yz8crxa,", serverDbKey);
            InjectMccRecord("PFCH1,050,2018/04/04 11:33:53,AGENTRESPONSE,4011,3201,,,yz8crxa,", serverDbKey);
            // 4010's work time ends here while 4011 still holds the chat, so the two agents' legs
            // overlap in time.
            InjectMccRecord("PFCH1,051,2018/04/04 11:34:07,REMWT,4010,,,yz8crxa,", serverDbKey);
            InjectMccRecord("PFCH1,052,2018/04/04 11:34:07,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", serverDbKey);
            // The final QCOMPLETE, AnsWithReply by 4011, keeps the 11:32:46 start of the first
            // QCOMPLETE but records the new answer time of 11:33:44.
            InjectMccRecord("PFCH1,053,2018/04/04 11:34:29,QCOMPLETE,3201,2018/04/04 11:32:46,2018/04/04 11:33:44,ChatMan,,,yz8crxa,,4011,AnsWithReply,Agent,4011,", serverDbKey);
            InjectMccRecord("PFCH1,054,2018/04/04 11:34:29,IDLE,4011,yz8crxa,,", serverDbKey);
            InjectMccRecord("PFCH1,055,2018/04/04 11:34:29,SETWT,4011,yz8crxa,", serverDbKey);
            InjectMccRecord("PFCH1,056,2018/04/04 11:34:59,REMWT,4011,,,yz8crxa,", serverDbKey);
            InjectMccRecord("PFCH1,057,2018/04/04 11:34:59,REMMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", serverDbKey);
            InjectMccRecord("PFCH1,058,2018/04/04 11:35:19,REFRESHSTART,", serverDbKey);
            // Logouts close both active agents after the chat has ended.
            InjectMccRecord("PFCH1,059,2018/04/04 11:37:39,LOGOUT,4010,Sample Alan,,", serverDbKey);
            InjectMccRecord("PFCH1,060,2018/04/04 11:37:39,LOGOUT,4011,Tester Dana,,", serverDbKey);

            // The results are materialized once, so the count check and the validator see the same
            // list.
            var cdrs = GetConversationSummary("").ToList() ;
            Assert.AreEqual(10, cdrs.Count);
            // The shared validator checks the individual summaries; it is given the test name as
            // its second argument.
            AcdChatWithTransferToQueueWorktimer_ValidateCDR(cdrs, "AcdChatWithTransferToQueueWorktimer");
        }
    }
}
