/*
 * Builds a single-server contact-center fixture with one agent in one group serving one queue that
 * has a work timer, and registers account codes. It then replays a fixed sequence of MCC event
 * records for one chat contact, running from agent login through delivery, answer, message
 * exchange, completion and work time to logout. The conversation summary rows built from those
 * records are counted and then passed to a shared validator. The fixture has to exist before
 * injection, because the records name the agent extension and queue number created here.
 */
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.Framework.Common;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
 using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        [Test]
        public void AcdChatWithWorkTimer()
        {
            // This key is used for every fixture object and every injected record, so the records
            // belong to the server created below.
            int localServerPkey = 5;

            MCCMediaServer localServer = CreateMccMediaServer(localServerPkey, NodeTypes.SIP);
            MCCAgent agent = CreateMccAgent(localServerPkey, 4010, "Alex", "Morgan");
            // The group holds only the agent above, so the queue it is attached to has exactly one
            // agent to deliver to.
            AgentGrp agentGrp = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"),
                localServerPkey, "001", "ag1", new Agent[] { agent });

            // Queue number 3201 and this queue name match the values carried in the QACDDELIVERED,
            // RINGACD and QCOMPLETE records below.
            MCCQueue queue = CreateMccQueue(localServer.PKey, "3201", "Leon_Theremin", "CQ1", new AgentGrp[] { agentGrp });

            //We need the work timer to make sure the contact ended
            EnableWorkTimer(ref queue, 30);

            // Four account codes are created with the flag set and two without it, and no injected
            // record refers to any of them.
            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);

            //MCC Events based on the WAV File:
            // "AcdChatMessageThreeWayPromptedConsultSuccessFulXferCallFinishFinalReply.wav"
            InjectMccRecord("PFCH1,059,2018/03/07 13:30:03,REFRESHSTART,", localServerPkey);
            // Extension 4010 matches the agent created above, and login and group join are
            // injected before any contact is offered.
            InjectMccRecord("PFCH1,060,2018/03/07 13:32:00,LOGIN,4010,,,", localServerPkey);
            InjectMccRecord("PFCH1,061,2018/03/07 13:32:00,JOINGRP,4010,,,,", localServerPkey);
            // New chat session (ticket id efKGdWv)
            InjectMccRecord("PFCH1,062,2018/03/07 13:32:32,CLIENTMSGDETAIL,efKGdWv,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>efKGdWv</TicketId>,",localServerPkey);
            InjectMccRecord("PFCH1,063,2018/03/07 13:32:32,CLIENTMSGDETAIL,efKGdWv,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>barf1@b.example</Email>,",localServerPkey);
            InjectMccRecord("PFCH1,064,2018/03/07 13:32:33,QACDDELIVERED,3201,2018/03/07 13:32:33,Leon_Theremin,barf1@b.example,0,efKGdWv,NewCase,,NewCase,Queue,,barf,barf1@b.example,,,qwerty,2018/03/07 13:32:32",localServerPkey);
            InjectMccRecord("PFCH1,065,2018/03/07 13:32:34,RINGACD,4010,3201,barf,,efKGdWv,1,",localServerPkey);
            InjectMccRecord("PFCH1,066,2018/03/07 13:32:34,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,",localServerPkey);
            InjectMccRecord("PFCH1,067,2018/03/07 13:32:34,QACDCLEARED,3201,2018/03/07 13:32:33,Leon_Theremin,,0,efKGdWv,ACDDelivered,Agent,4010,",localServerPkey);
            InjectMccRecord("PFCH1,068,2018/03/07 13:32:39,ANSACD,4010,3201,barf,,efKGdWv,",localServerPkey);
            InjectMccRecord("PFCH1,069,2018/03/07 13:32:45,AGENTRESPONSE,4010,3201,,,efKGdWv,",localServerPkey);
            InjectMccRecord("PFCH1,070,2018/03/07 13:33:01,CUSTOMERRESPONSE,4010,3201,,,efKGdWv,",localServerPkey);
            InjectMccRecord("PFCH1,071,2018/03/07 13:33:03,CUSTOMERRESPONSE,4010,3201,,,efKGdWv,",localServerPkey);
            InjectMccRecord("PFCH1,072,2018/03/07 13:33:09,AGENTRESPONSE,4010,3201,,,efKGdWv,",localServerPkey);
            InjectMccRecord("PFCH1,073,2018/03/07 13:33:15,QCOMPLETE,3201,2018/03/07 13:32:32,2018/03/07 13:32:39,barf,,,efKGdWv,,4010,AnsWithReply,Agent,4010,",localServerPkey);
            InjectMccRecord("PFCH1,074,2018/03/07 13:33:15,IDLE,4010,efKGdWv,,",localServerPkey);
            // SETWT and REMWT are exactly 30 seconds apart, the same value passed to
            // EnableWorkTimer for this queue.
            InjectMccRecord("PFCH1,075,2018/03/07 13:33:15,SETWT,4010,efKGdWv,",localServerPkey);
            InjectMccRecord("PFCH1,076,2018/03/07 13:33:45,REMWT,4010,,,efKGdWv,",localServerPkey);
            // Clears the busy state that SETMKBSY set earlier, using the same identifier.
            InjectMccRecord("PFCH1,077,2018/03/07 13:33:45,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,",localServerPkey);
            // These refresh records and the logout come after the contact and its work time have
            // finished.
            InjectMccRecord("PFCH1,078,2018/03/07 13:35:04,REFRESHSTART,",localServerPkey);
            InjectMccRecord("PFCH1,082,2018/03/07 13:40:04,REFRESHSTART,",localServerPkey);
            InjectMccRecord("PFCH1,082,2018/03/07 13:50:04,REFRESHSTART,",localServerPkey);
            InjectMccRecord("PFCH1,043,2018/03/07 13:50:29,LOGOUT,4010,Morgan Alex,,",localServerPkey);

            List<ConversationDetailSegment> rows = GetConversationSummary("").ToList();
            // The single chat contact is expected to produce exactly five summary segments, and
            // the field-level checks are left to the validator.
            Assert.AreEqual(5, rows.Count);

            // Passes the rows to the shared validation routine along with the test name.
            AcdChatWithWorkTimer_ValidateCDR(rows, "AcdChatWithWorkTimer");
        }
    }
}
