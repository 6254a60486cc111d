/*
 * Runs one NUnit test that sets up a web-chat media server, one agent in one group, and a queue
 * with a 30-second work timer, and registers six account codes. It then injects a timed series of
 * MCC records for one chat: the agent logs in, and the chat is queued, rung, answered, given an
 * account code and completed. A work timer is then set and removed before the agent logs out. The
 * resulting conversation summary is then counted and passed to a validation method.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
namespace BAL.DataAnalysis.UnitTests.MCC
{
	public partial class MccCdrTests : GenericSipTestBase
	{
        [Test]
        public void AcdChatWithAccountCodeWorkTimer()
        {
            // The same organisation key is given to the media server, the agent, the group and
            // every injected record.
            int orgKey = 5;

            MCCMediaServer mediaServer = CreateMccMediaServer(orgKey, jaltaRen.BAL.NodeTypes.MCCWebChat);
            MCCAgent agent1 = CreateMccAgent(orgKey, 4010, "Dana", "Fairweather");
            AgentGrp AgentGrp1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), orgKey, "001", "ag1", new Agent[] { agent1 });

            MCCQueue CQueue1 = CreateMccQueue(mediaServer.PKey, "3201", "Leon_Theremin", "CQ1", new AgentGrp[] { AgentGrp1 });
            // The 30-second timer matches the gap between SETWT at 11:34:07 and REMWT at 11:34:37.
            EnableWorkTimer(ref CQueue1, 30);

            // The account codes are registered before any record is injected, so code 4, later set
            // by SETACCODE, is among them.
            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);

            // REFRESHSTART records at 11:30:09 and 11:50:09 bracket the session; the closing one
            // reuses sequence number 001.
            InjectMccRecord("PFCH1,001,2018/03/14 11:30:09,REFRESHSTART,", orgKey);
            InjectMccRecord("PFCH1,002,2018/03/14 11:30:46,LOGIN,4010,,,", orgKey);
            InjectMccRecord("PFCH1,003,2018/03/14 11:30:46,JOINGRP,4010,,,,", orgKey);
            InjectMccRecord("PFCH1,004,2018/03/14 11:32:26,CLIENTMSGDETAIL,8fiBAbH,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>8fiBAbH</TicketId>,", orgKey);
            InjectMccRecord("PFCH1,005,2018/03/14 11:32:26,CLIENTMSGDETAIL,8fiBAbH,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>chatman@chatbot.example</Email>,", orgKey);
            // Ticket 8fiBAbH links every chat record, and queue 3201 and agent 4010 match the
            // objects created above.
            InjectMccRecord("PFCH1,006,2018/03/14 11:32:28,QACDDELIVERED,3201,2018/03/14 11:32:28,Leon_Theremin,chatman@chatbot.example,0,8fiBAbH,NewCase,,NewCase,Queue,,ChatMan,chatman@chatbot.example,,,chat,2018/03/14 11:32:26", orgKey);
            InjectMccRecord("PFCH1,007,2018/03/14 11:32:29,RINGACD,4010,3201,ChatMan,,8fiBAbH,1,", orgKey);
            InjectMccRecord("PFCH1,008,2018/03/14 11:32:29,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", orgKey);
            InjectMccRecord("PFCH1,009,2018/03/14 11:32:29,QACDCLEARED,3201,2018/03/14 11:32:28,Leon_Theremin,,0,8fiBAbH,ACDDelivered,Agent,4010,", orgKey);
            InjectMccRecord("PFCH1,010,2018/03/14 11:32:31,ANSACD,4010,3201,ChatMan,,8fiBAbH,", orgKey);
            InjectMccRecord("PFCH1,011,2018/03/14 11:32:38,CUSTOMERRESPONSE,4010,3201,,,8fiBAbH,", orgKey);
            InjectMccRecord("PFCH1,012,2018/03/14 11:32:44,AGENTRESPONSE,4010,3201,,,8fiBAbH,", orgKey);
            // The record is stamped 11:34:07 but carries an earlier time, 11:33:09, and account
            // code 4.
            InjectMccRecord("PFCH1,013,2018/03/14 11:34:07,SETACCODE,4010,2018/03/14 11:33:09,3201,8fiBAbH,4,", orgKey);
            // Arrival at 11:32:26 and answer at 11:32:31 put 5 seconds between them, and 96 more
            // pass before completion at 11:34:07.
            InjectMccRecord("PFCH1,014,2018/03/14 11:34:07,QCOMPLETE,3201,2018/03/14 11:32:26,2018/03/14 11:32:31,ChatMan,,,8fiBAbH,,4010,AnsWithReply,Agent,4010,", orgKey);
            InjectMccRecord("PFCH1,015,2018/03/14 11:34:07,IDLE,4010,8fiBAbH,,", orgKey);
            InjectMccRecord("PFCH1,016,2018/03/14 11:34:07,SETWT,4010,8fiBAbH,", orgKey);
            InjectMccRecord("PFCH1,017,2018/03/14 11:34:37,REMWT,4010,,,8fiBAbH,", orgKey);
            InjectMccRecord("PFCH1,018,2018/03/14 11:34:37,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", orgKey);
            InjectMccRecord("PFCH1,019,2018/03/14 11:40:54,LOGOUT,4010,Fairweather Dana,,", orgKey);
            InjectMccRecord("PFCH1,001,2018/03/14 11:50:09,REFRESHSTART,", orgKey);


            // The summary is read only after every record is injected, and ToList fixes one set of
            // segments for both checks.
            var returnedSegments = GetConversationSummary("").ToList();

            Assert.AreEqual(6, returnedSegments.Count);
            // The per-segment checks are made by a validation method that also receives the test's
            // name.
            AcdChatWithAccountCodeWorkTimer_ValidateCDR(returnedSegments, "AcdChatWithAccountCodeWorkTimer");
        }
    }
}
