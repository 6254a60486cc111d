/*
 * Builds one web-chat site with three agents, three agent groups, a queue and a set of account
 * codes, then replays raw MCC event records in which one chat is delivered from queue 3201 to
 * agent 4010, sent back to the same queue and then delivered to and answered by agent 4011.
 * Afterwards it reads the conversation detail segments and checks their count. It then passes them
 * to a shared validation method together with the test's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.UnitTests.Common;
using Assert = NUnit.Framework.Assert;
namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        [Test]
        public void AcdChatWithTransferToQueue()
        {
            // The same site id goes to the media server, agents and agent groups and to every
            // injected record, so all of them share one site.
            int siteId = 5;

            // The queue created below hangs off this server through its PKey.
            MCCMediaServer mediaServer = CreateMccMediaServer(siteId, jaltaRen.BAL.NodeTypes.MCCWebChat);
            MCCAgent mccAgent1 = CreateMccAgent(siteId, 4010, "Adam", "Marsh");
            MCCAgent mccAgent2 = CreateMccAgent(siteId, 4011, "Carl", "Brooks");
            // Agent 4012 and its group ag3 appear in none of the injected records.
            MCCAgent mccAgent3 = CreateMccAgent(siteId, 4012, "Bobby", "Orr");
            AgentGrp ag1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), siteId, "001", "ag1", mccAgent1);
            AgentGrp ag2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), siteId, "002", "ag1", mccAgent2);
            AgentGrp ag3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), siteId, "003", "ag2", mccAgent3);
            // Number 3201 and name Leon_Theremin are the values the QACDDELIVERED, RINGACD,
            // QCOMPLETE and QACDCLEARED records below carry; only ag1, holding agent 4010, is
            // passed in.
            CreateMccQueue(mediaServer.PKey, "3201", "Leon_Theremin", "CQ1", ag1);
            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);

            // Each record is a comma-separated line of source, sequence number, timestamp, event
            // type and event-specific fields; sequences run 001 to 027 and timestamps never go
            // backwards.
            InjectMccRecord("PFCH1,001,2018/04/04 11:25:19,REFRESHSTART,", siteId);
            InjectMccRecord("PFCH1,002,2018/04/04 11:25:31,LOGIN,4010,,,", siteId);
            InjectMccRecord("PFCH1,003,2018/04/04 11:25:31,JOINGRP,4010,,,,", siteId);
            InjectMccRecord("PFCH1,004,2018/04/04 11:25:37,LOGIN,4011,,,", siteId);
            InjectMccRecord("PFCH1,005,2018/04/04 11:25:37,JOINGRP,4011,,,,", siteId);
            // Both detail records carry chat id 9qEapDu, the id every later event for this
            // conversation repeats.
            InjectMccRecord("PFCH1,006,2018/04/04 11:26:10,CLIENTMSGDETAIL,9qEapDu,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>9qEapDu</TicketId>,", siteId);
            InjectMccRecord("PFCH1,007,2018/04/04 11:26:10,CLIENTMSGDETAIL,9qEapDu,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>visitor@mail.example</Email>,", siteId);
            // The first delivery gives NewCase as its reason; its last field, 11:26:09, is
            // repeated unchanged in the second delivery.
            InjectMccRecord("PFCH1,008,2018/04/04 11:26:13,QACDDELIVERED,3201,2018/04/04 11:26:13,Leon_Theremin,visitor@mail.example,0,9qEapDu,NewCase,,NewCase,Queue,,ChatMan,visitor@mail.example,,,TransferToQueue,2018/04/04 11:26:09", siteId);
            InjectMccRecord("PFCH1,009,2018/04/04 11:26:14,RINGACD,4010,3201,ChatMan,,9qEapDu,1,", siteId);
            InjectMccRecord("PFCH1,010,2018/04/04 11:26:14,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", siteId);
            InjectMccRecord("PFCH1,011,2018/04/04 11:26:14,QACDCLEARED,3201,2018/04/04 11:26:13,Leon_Theremin,,0,9qEapDu,ACDDelivered,Agent,4010,", siteId);
            InjectMccRecord("PFCH1,012,2018/04/04 11:26:18,ANSACD,4010,3201,ChatMan,,9qEapDu,", siteId);
            InjectMccRecord("PFCH1,013,2018/04/04 11:26:31,AGENTRESPONSE,4010,3201,,,9qEapDu,", siteId);
            // Agent 4010's completion ends with TransfFrom, Queue, 3201, and the next
            // QACDDELIVERED at the same second gives TransfTo as its reason.
            InjectMccRecord("PFCH1,014,2018/04/04 11:27:03,QCOMPLETE,3201,2018/04/04 11:26:10,2018/04/04 11:26:18,ChatMan,,,9qEapDu,,4010,TransfFrom,Queue,3201,", siteId);
            InjectMccRecord("PFCH1,015,2018/04/04 11:27:03,IDLE,4010,9qEapDu,,", siteId);
            InjectMccRecord("PFCH1,016,2018/04/04 11:27:03,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", siteId);
            InjectMccRecord("PFCH1,017,2018/04/04 11:27:03,QACDDELIVERED,3201,2018/04/04 11:27:03,Leon_Theremin,visitor@mail.example,0,9qEapDu,TransfTo,,TransfTo,Queue,,ChatMan,visitor@mail.example,,,TransferToQueue,2018/04/04 11:26:09", siteId);
            InjectMccRecord("PFCH1,018,2018/04/04 11:27:04,RINGACD,4011,3201,ChatMan,,9qEapDu,1,", siteId);
            InjectMccRecord("PFCH1,019,2018/04/04 11:27:04,SETMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", siteId);
            InjectMccRecord("PFCH1,020,2018/04/04 11:27:04,QACDCLEARED,3201,2018/04/04 11:27:03,Leon_Theremin,,0,9qEapDu,ACDDelivered,Agent,4011,", siteId);
            InjectMccRecord("PFCH1,021,2018/04/04 11:27:09,ANSACD,4011,3201,ChatMan,,9qEapDu,", siteId);
            InjectMccRecord("PFCH1,022,2018/04/04 11:27:17,AGENTRESPONSE,4011,3201,,,9qEapDu,", siteId);
            // This completion ends with AnsWithReply, Agent, 4011, and keeps 11:26:10 as its first
            // time field, as the completion for agent 4010 did.
            InjectMccRecord("PFCH1,023,2018/04/04 11:27:54,QCOMPLETE,3201,2018/04/04 11:26:10,2018/04/04 11:27:09,ChatMan,,,9qEapDu,,4011,AnsWithReply,Agent,4011,", siteId);
            InjectMccRecord("PFCH1,024,2018/04/04 11:27:54,IDLE,4011,9qEapDu,,", siteId);
            InjectMccRecord("PFCH1,025,2018/04/04 11:27:54,REMMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", siteId);
            // Both agents log out at the same second, after all chat events have finished.
            InjectMccRecord("PFCH1,026,2018/04/04 11:30:16,LOGOUT,4010,Marsh Adam,,", siteId);
            InjectMccRecord("PFCH1,027,2018/04/04 11:30:16,LOGOUT,4011,Brooks Carl,,", siteId);
            
            // ToList materialises the result once, so the count check and the validator read the
            // same list.
            List<ConversationDetailSegment> detailRecords = GetConversationSummary("").ToList();

            Assert.AreEqual(8, detailRecords.Count);
            // nameof keeps the label passed to the validator in step with the method name if the
            // test is renamed.
            AcdChatWithTransferToQueue_ValidateCDR(detailRecords, nameof(AcdChatWithTransferToQueue));
        }
    }
}
