/*
 * Feeds a scripted web chat session through raw MCC records and checks the conversation summary
 * segments built from it. The setup comes first: one media server, one agent, a group holding that
 * agent, a queue served by the group with a 30 second work timer, and a set of account codes. The
 * records are then injected in sequence order. They cover login, delivery and answer of the chat,
 * two account code changes, completion, the work timer, and logout. The test checks the segment
 * count here and leaves the detailed field checks to the companion validation method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        [Test]
        public void AcdChatWithMultipleAccountCodeWorkTimer()
        {
            // The same server key is passed to the server, the agent, the group and every injected
            // record, which ties them to one server.
            int serverKey = 5;

            MCCMediaServer pimBoss = CreateMccMediaServer(serverKey, NodeTypes.MCCWebChat);

            // Create agent 4010
            MCCAgent danaWhitfield = CreateMccAgent(serverKey, 4010, "Dana", "Whitfield");

            // Create 1 agent group

            AgentGrp channelKernelAgentGrp = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), serverKey, "001", "ag1", danaWhitfield);

            // The queue is keyed by the media server's PKey rather than by serverKey directly.
            MCCQueue leonCQ = CreateMccQueue(pimBoss.PKey, "3201", "Leon_Theremin", "CQ1", channelKernelAgentGrp);

            // Enable work timer
            EnableWorkTimer(ref leonCQ, 30);

            // Create account codes
            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);

            // Each record has a prefix, a rising sequence number, a timestamp, an event type and
            // then event-specific fields.
            InjectMccRecord("PFCH1,020,2018/03/14 11:35:09,REFRESHSTART,", serverKey);
            InjectMccRecord("PFCH1,021,2018/03/14 11:35:56,LOGIN,4010,,,", serverKey);
            InjectMccRecord("PFCH1,022,2018/03/14 11:35:56,JOINGRP,4010,,,,", serverKey);
            InjectMccRecord("PFCH1,023,2018/03/14 11:36:00,CLIENTMSGDETAIL,Gd0d0lW,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>Gd0d0lW</TicketId>,", serverKey);
            InjectMccRecord("PFCH1,024,2018/03/14 11:36:00,CLIENTMSGDETAIL,Gd0d0lW,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>chatman@chatbot.example</Email>,", serverKey);
            InjectMccRecord("PFCH1,025,2018/03/14 11:36:01,QACDDELIVERED,3201,2018/03/14 11:36:01,Leon_Theremin,chatman@chatbot.example,0,Gd0d0lW,NewCase,,NewCase,Queue,,ChatMan,chatman@chatbot.example,,,Chats 2,2018/03/14 11:36:00", serverKey);
            InjectMccRecord("PFCH1,026,2018/03/14 11:36:02,RINGACD,4010,3201,ChatMan,,Gd0d0lW,1,", serverKey);
            InjectMccRecord("PFCH1,027,2018/03/14 11:36:02,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", serverKey);
            InjectMccRecord("PFCH1,028,2018/03/14 11:36:02,QACDCLEARED,3201,2018/03/14 11:36:01,Leon_Theremin,,0,Gd0d0lW,ACDDelivered,Agent,4010,", serverKey);
            InjectMccRecord("PFCH1,029,2018/03/14 11:36:06,ANSACD,4010,3201,ChatMan,,Gd0d0lW,", serverKey);
            InjectMccRecord("PFCH1,030,2018/03/14 11:36:20,CUSTOMERRESPONSE,4010,3201,,,Gd0d0lW,", serverKey);
            InjectMccRecord("PFCH1,031,2018/03/14 11:36:48,CUSTOMERRESPONSE,4010,3201,,,Gd0d0lW,", serverKey);
            // The two account code records chain: this one's start time is 11:36:37, and the next
            // one starts at 11:37:07, which is this one's own timestamp.
            InjectMccRecord("PFCH1,032,2018/03/14 11:37:07,SETACCODE,4010,2018/03/14 11:36:37,3201,Gd0d0lW,5,", serverKey);
            InjectMccRecord("PFCH1,033,2018/03/14 11:37:41,SETACCODE,4010,2018/03/14 11:37:07,3201,Gd0d0lW,4,", serverKey);
            InjectMccRecord("PFCH1,034,2018/03/14 11:37:41,QCOMPLETE,3201,2018/03/14 11:36:00,2018/03/14 11:36:06,ChatMan,,,Gd0d0lW,,4010,AnsWithReply,Agent,4010,", serverKey);
            InjectMccRecord("PFCH1,035,2018/03/14 11:37:41,IDLE,4010,Gd0d0lW,,", serverKey);
            // SETWT at 11:37:41 and REMWT at 11:38:11 are 30 seconds apart, matching the work
            // timer enabled on the queue.
            InjectMccRecord("PFCH1,036,2018/03/14 11:37:41,SETWT,4010,Gd0d0lW,", serverKey);
            InjectMccRecord("PFCH1,037,2018/03/14 11:38:11,REMWT,4010,,,Gd0d0lW,", serverKey);
            // This record carries the same identifier as SETMKBSY, which closes that busy period.
            InjectMccRecord("PFCH1,038,2018/03/14 11:38:11,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", serverKey);
            InjectMccRecord("PFCH1,039,2018/03/14 11:39:10,LOGOUT,4010,Whitfield Dana,,", serverKey);

            List<ConversationDetailSegment> expectedResults = GetConversationSummary().ToList();
            // The whole session is expected to produce exactly seven summary segments.
            Assert.AreEqual(7, expectedResults.Count);
            AcdChatWithMultipleAccountCodeWorkTimer_ValidateCDR(expectedResults);
        }
    }
}
