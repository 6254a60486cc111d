/*
 * Sets up one MCC email media server with one agent, one agent group, one queue and six account
 * codes. It then injects a scripted run of email-channel records for ticket npNUPo, which is
 * delivered, rung, answered and completed, followed by a second login session with no email work.
 * Finally it reads the conversation summaries, expects four of them, and passes them to
 * AcdEmail_ValidateCDR under the label "AcdEmail".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using Rhino.Mocks;
using jaltaRen.BAL;
using jaltaRen.Framework.Common;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        [Test]
        public void AcdEmail()
        {
            #region Acd-Email
            // Node number passed to the media server, agent, group and every injected record,
            // tying them together.
            int mod1 = 3;

            MCCMediaServer ms = CreateMccMediaServer(mod1, NodeTypes.MCCEmail); ;

            MCCAgent agent = CreateMccAgent(mod1, 4010, "Jordan", "Blake");
            // The group holds agent 4010, the agent referenced by the injected records.
            AgentGrp grp1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), mod1, "001", "ag1", new Agent[] { agent });

            // Queue 3101 sits on the media server created above and is served by grp1; the
            // delivery and completion records name this queue.
            CreateMccQueue(ms.PKey, "3101", string.Empty, "EQ1", new AgentGrp[] { grp1 }); ;

            // Four codes are created with true as the third argument and two with false.
            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);

            // The records are injected in sequence-number order, 001 to 017, each giving a
            // timestamp and event type before its fields.
            InjectMccRecord("PFEM1,001,2018/03/14 10:24:03,REFRESHSTART,", mod1);
            InjectMccRecord("PFEM1,002,2018/03/14 10:24:37,LOGIN,4010,,,", mod1);
            InjectMccRecord("PFEM1,003,2018/03/14 10:24:37,JOINGRP,4010,,,,", mod1);
            // Both detail records are keyed to ticket npNUPo before the ticket reaches the queue.
            InjectMccRecord(@"PFEM1,004,2018/03/14 10:24:44,CLIENTMSGDETAIL,npNUPo,<?xml version=""1.0"" encoding=""utf-16""?><TicketId>npNUPo</TicketId>,", mod1);
            InjectMccRecord(@"PFEM1,005,2018/03/14 10:24:44,CLIENTMSGDETAIL,npNUPo,<?xml version=""1.0"" encoding=""utf-16""?><Email>jordan.blake@company.example</Email>,", mod1);
            InjectMccRecord(@"PFEM1,006,2018/03/14 10:24:44,QACDDELIVERED,3101,2018/03/14 10:24:44,,jordan.blake@company.example,0,npNUPo,NewCase,,NewCase,Queue,,Jordan Blake,jordan.blake@company.example,,jordan.blake@mail.example,Email Unit Test [CSE: aM42r6 TKT: npNUPo],2018/03/14 10:24:44", mod1);
            // The email rings at 10:24:44 and is answered at 10:24:57, 13 seconds later; QCOMPLETE
            // comes 35 seconds after the answer.
            InjectMccRecord(@"PFEM1,007,2018/03/14 10:24:44,RINGACD,4010,3101,Jordan Blake,,npNUPo,1,", mod1);
            InjectMccRecord(@"PFEM1,008,2018/03/14 10:24:51,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mod1);
            InjectMccRecord(@"PFEM1,009,2018/03/14 10:24:51,QACDCLEARED,3101,2018/03/14 10:24:44,,,0,npNUPo,ACDDelivered,Agent,4010,", mod1);
            InjectMccRecord(@"PFEM1,010,2018/03/14 10:24:57,ANSACD,4010,3101,Jordan Blake,,npNUPo,", mod1);
            InjectMccRecord(@"PFEM1,011,2018/03/14 10:25:32,QCOMPLETE,3101,2018/03/14 10:24:44,2018/03/14 10:24:57,Jordan Blake,,,npNUPo,,4010,AnsWithReply,Agent,4010,", mod1);
            InjectMccRecord(@"PFEM1,012,2018/03/14 10:25:32,IDLE,4010,npNUPo,,", mod1);
            // The GUID matches the SETMKBSY record 008, pairing the busy start and end.
            InjectMccRecord(@"PFEM1,013,2018/03/14 10:25:32,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mod1);
            InjectMccRecord(@"PFEM1,014,2018/03/14 10:25:44,LOGOUT,4010,Blake Jordan,,", mod1);
            // The second session lasts from 10:26:10 to 10:27:41, 91 seconds, and handles no
            // email.
            InjectMccRecord(@"PFEM1,015,2018/03/14 10:26:10,LOGIN,4010,,,", mod1);
            InjectMccRecord(@"PFEM1,016,2018/03/14 10:26:10,JOINGRP,4010,,,,", mod1);
            InjectMccRecord(@"PFEM1,017,2018/03/14 10:27:41,LOGOUT,4010,Blake Jordan,,", mod1);

            // The result is turned into a list so the count check and the validation see the same
            // items.
            var convo = GetConversationSummary("").ToList();
            Assert.AreEqual(4, convo.Count);

            AcdEmail_ValidateCDR(convo, @"AcdEmail");

            #endregion
        }


    }
}
