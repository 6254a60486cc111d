/*
 * Drives one web-chat contact through the MCC record injection and checks the conversation summary
 * that results. The test builds a chat media server, three agents, three agent groups, one queue
 * and several account codes, all under the same agi value. It then injects raw comma-separated
 * records in time order: agent logins, delivery of the chat to queue 3201 and agent 4010, a
 * transfer to agent 4011, completion of the chat, and logouts. Every chat record carries the
 * ticket id nwjhqiq, which ties the events to one conversation. Finally it reads the summary,
 * expects seven rows and passes them to a validation helper along with the test name.
 */
using System;
using System.Linq;
using jaltaRen.BAL;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        [Test]
        public void AcdChatWithTransferToAgent()
        {
            // Every create call and every injected record passes this value, so the setup and all
            // the records share one agi.
            const int agi = 5;

            ///     INSTANTIATION OF TEST PREREQUISITES     ///
            var mccMediaServer = CreateMccMediaServer(agi, NodeTypes.MCCWebChat);
            // Agent numbers 4010, 4011 and 4012 are the ids that the records below refer to. Only
            // 4010 and 4011 appear in any record.
            var mccAgent1 = CreateMccAgent(agi, 4010, "Alan", "Porter");
            var mccAgent2 = CreateMccAgent(agi, 4011, "Sam", "Dorsey");
            var mccAgent3 = CreateMccAgent(agi, 4012, "Bobby", "Orr");
            // Only the first group's result is kept, because it is the group passed to the queue.
            // The other two groups are created only for their side effects.
            var mccAgentGroup = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), agi, "001", "ag1", mccAgent1);
            CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), agi, "002", "ag1", mccAgent2);
            CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), agi, "003", "ag2", mccAgent3);
            // The queue is tied to the media server's PKey and uses number 3201, which the QACD,
            // RINGACD and QCOMPLETE records name as the queue.
            CreateMccQueue(mccMediaServer.PKey, "3201", "Leon_Theremin", "CQ1", mccAgentGroup);
            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);


            ///     INSERTION OF CHAT RECORDS     ///
            #region      Login Records

            InjectMccRecord("PFCH1,034,2018/04/03 16:40:38,LOGIN,4010,,,", agi);
            // Each record holds a prefix, a three-digit sequence number that rises by one with
            // each record, a timestamp, an event type and event-specific fields. Records are
            // injected in sequence order.
            InjectMccRecord("PFCH1,035,2018/04/03 16:40:38,JOINGRP,4010,,,,", agi);
            InjectMccRecord("PFCH1,036,2018/04/03 16:40:41,LOGIN,4011,,,", agi);
            InjectMccRecord("PFCH1,037,2018/04/03 16:40:41,JOINGRP,4011,,,,", agi);
            InjectMccRecord("PFCH1,038,2018/04/03 16:40:42,REFRESHSTART,", agi);

            #endregion

            #region      Chat Start

            // The two CLIENTMSGDETAIL records attach XML details to ticket nwjhqiq at 16:41:06,
            // two seconds before the chat is delivered to the queue.
            InjectMccRecord("PFCH1,039,2018/04/03 16:41:06,CLIENTMSGDETAIL,nwjhqiq,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>nwjhqiq</TicketId>,", agi);
            InjectMccRecord("PFCH1,040,2018/04/03 16:41:06,CLIENTMSGDETAIL,nwjhqiq,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>chatman@chat.example</Email>,", agi);
            // The final field, 16:41:06, is the same start time that both QCOMPLETE records repeat
            // later.
            InjectMccRecord("PFCH1,041,2018/04/03 16:41:08,QACDDELIVERED,3201,2018/04/03 16:41:08,Leon_Theremin,chatman@chat.example,0,nwjhqiq,NewCase,,NewCase,Queue,,ChatMan,chatman@chat.example,,,TransferTest2,2018/04/03 16:41:06", agi);
            InjectMccRecord("PFCH1,042,2018/04/03 16:41:08,RINGACD,4010,3201,ChatMan,,nwjhqiq,1,", agi);
            InjectMccRecord("PFCH1,043,2018/04/03 16:41:08,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", agi);
            InjectMccRecord("PFCH1,044,2018/04/03 16:41:08,QACDCLEARED,3201,2018/04/03 16:41:08,Leon_Theremin,,0,nwjhqiq,ACDDelivered,Agent,4010,", agi);
            // Agent 4010 answers at 16:41:13, five seconds after RINGACD, and that answer time
            // reappears in the first QCOMPLETE.
            InjectMccRecord("PFCH1,045,2018/04/03 16:41:13,ANSACD,4010,3201,ChatMan,,nwjhqiq,", agi);
            InjectMccRecord("PFCH1,046,2018/04/03 16:41:17,AGENTRESPONSE,4010,3201,,,nwjhqiq,", agi);

            #endregion

            #region      Agent Transfer

            // This QCOMPLETE ends agent 4010's part with TransfFrom and names agent 4011 as the
            // target, so 4011's RINGACD follows in the same second.
            InjectMccRecord("PFCH1,047,2018/04/03 16:41:47,QCOMPLETE,3201,2018/04/03 16:41:06,2018/04/03 16:41:13,ChatMan,,,nwjhqiq,,4010,TransfFrom,Agent,4011,", agi);
            InjectMccRecord("PFCH1,048,2018/04/03 16:41:47,IDLE,4010,nwjhqiq,,", agi);
            InjectMccRecord("PFCH1,049,2018/04/03 16:41:47,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", agi);
            InjectMccRecord("PFCH1,050,2018/04/03 16:41:47,RINGACD,4011,3201,ChatMan,,nwjhqiq,0,", agi);
            InjectMccRecord("PFCH1,051,2018/04/03 16:41:47,SETMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", agi);
            InjectMccRecord("PFCH1,052,2018/04/03 16:41:53,ANSACD,4011,3201,ChatMan,,nwjhqiq,", agi);
            InjectMccRecord("PFCH1,053,2018/04/03 16:41:59,AGENTRESPONSE,4011,3201,,,nwjhqiq,", agi);
            // Four CUSTOMERRESPONSE records arrive within two seconds, all attributed to agent
            // 4011.
            InjectMccRecord("PFCH1,054,2018/04/03 16:42:01,CUSTOMERRESPONSE,4011,3201,,,nwjhqiq,", agi);
            InjectMccRecord("PFCH1,055,2018/04/03 16:42:02,CUSTOMERRESPONSE,4011,3201,,,nwjhqiq,", agi);
            InjectMccRecord("PFCH1,056,2018/04/03 16:42:02,CUSTOMERRESPONSE,4011,3201,,,nwjhqiq,", agi);
            InjectMccRecord("PFCH1,057,2018/04/03 16:42:03,CUSTOMERRESPONSE,4011,3201,,,nwjhqiq,", agi);

            #endregion

            #region      Chat End

            // The second QCOMPLETE closes the chat for 4011 with AnsWithReply. Its answer time of
            // 16:41:53 matches 4011's ANSACD.
            InjectMccRecord("PFCH1,058,2018/04/03 16:42:27,QCOMPLETE,3201,2018/04/03 16:41:06,2018/04/03 16:41:53,ChatMan,,,nwjhqiq,,4011,AnsWithReply,Agent,4011,", agi);
            InjectMccRecord("PFCH1,059,2018/04/03 16:42:27,IDLE,4011,nwjhqiq,,", agi);
            InjectMccRecord("PFCH1,060,2018/04/03 16:42:27,REMMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", agi);

            #endregion

            #region      Logout Records

            // Agent 4010 logs out after the chat has ended, and 4011 logs out three minutes later.
            InjectMccRecord("PFCH1,061,2018/04/03 16:42:46,LOGOUT,4010,Porter Alan,,", agi);
            InjectMccRecord("PFCH1,062,2018/04/03 16:45:46,LOGOUT,4011,Dorsey Sam,,", agi);

            #endregion

            ///     GET AND VALIDATE CONVERSATION SUMMARY     ///
            var result = GetConversationSummary("").ToList();

            // Seven summary rows are expected. Field-level checks are left to the helper named
            // after this test.
            Assert.AreEqual(7, result.Count);
            AcdChatWithTransferToAgent_ValidateCDR(result, "AcdChatWithTransferToAgent");
        }
    }
}
