/*
 * A test that sets up one tenant with an email media server, three agents each in their own group,
 * and queue 3101 served only by the first group. It injects 25 comma-separated MCC event records,
 * numbered 001 to 025, for one ticket, tZQZ7O. The ticket is delivered to the queue and answered
 * by agent 4010, completed with a transfer back to the queue, then delivered again and answered by
 * agent 4011. The test then reads the conversation summary, expects eight records, and hands them
 * to a shared validation method under this scenario's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.MCC
{

    public partial class MccCdrTests : GenericSipTestBase
    {
        [Test]
        public void AcdEmailWithTransferToQueue()
        {
            // Every setup call and every injected record uses this tenant, so all data belongs to
            // the same tenant.
            const int tenantId = 3;

            var mediaServer = CreateMccMediaServer(tenantId, NodeTypes.MCCEmail);

            var fooAgent = CreateMccAgent(tenantId, 4010, "Alan", "Porter");
            var barAgent = CreateMccAgent(tenantId, 4011, "Dana", "Whitfield");
            var bazAgent = CreateMccAgent(tenantId, 4012, "Chris", "Novak");

            // Only the first group is kept because it is the only one attached to queue 3101.
            // Groups 002 and 003 exist but are not linked to any queue, yet agent 4011 from group
            // 002 is later rung on 3101.
            var agentGroup1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), tenantId, "001", "ag1", new[] { fooAgent });
            CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), tenantId, "002", "ag2", new[] { barAgent });
            CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), tenantId, "003", "ag3", new[] { bazAgent });
            // The queue number 3101 must match the queue field in the QACDDELIVERED, RINGACD,
            // QACDCLEARED and QCOMPLETE records below.
            CreateMccQueue(mediaServer.PKey, "3101", "", "EQ1", new[] { agentGroup1 });

            // These account codes are created with a true flag for -1 to 3 and false for 4 and 5;
            // no record below references a code.
            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);
            
            // Each record has the fields: node, sequence number, timestamp, event type, then
            // event-specific fields.
            InjectMccRecord("PFEM1,001,2018/04/04 11:25:19,REFRESHSTART,", tenantId);
            InjectMccRecord("PFEM1,002,2018/04/04 11:25:31,LOGIN,4010,,,", tenantId);
            InjectMccRecord("PFEM1,003,2018/04/04 11:25:31,JOINGRP,4010,,,,", tenantId);
            InjectMccRecord("PFEM1,004,2018/04/04 11:25:37,LOGIN,4011,,,", tenantId);
            InjectMccRecord("PFEM1,005,2018/04/04 11:25:37,JOINGRP,4011,,,,", tenantId);
            InjectMccRecord("PFEM1,006,2018/04/04 11:28:27,CLIENTMSGDETAIL,tZQZ7O,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>tZQZ7O</TicketId>,", tenantId);
            InjectMccRecord("PFEM1,007,2018/04/04 11:28:27,CLIENTMSGDETAIL,tZQZ7O,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>alan.porter@company.example</Email>,", tenantId);
            // This is the first delivery of the ticket, marked NewCase, with the original arrival
            // time 11:28:27 as the last field.
            InjectMccRecord("PFEM1,008,2018/04/04 11:28:28,QACDDELIVERED,3101,2018/04/04 11:28:28,,alan.porter@company.example,0,tZQZ7O,NewCase,,NewCase,Queue,,Alan Porter,alan.porter@company.example,,alan.porter@mail.example,Transfer to Queue! [CSE: ZzLDFK TKT: tZQZ7O],2018/04/04 11:28:27", tenantId);
            InjectMccRecord("PFEM1,009,2018/04/04 11:28:28,RINGACD,4010,3101,Alan Porter,,tZQZ7O,1,", tenantId);
            InjectMccRecord("PFEM1,010,2018/04/04 11:28:28,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", tenantId);
            InjectMccRecord("PFEM1,011,2018/04/04 11:28:28,QACDCLEARED,3101,2018/04/04 11:28:28,,,0,tZQZ7O,ACDDelivered,Agent,4010,", tenantId);
            InjectMccRecord("PFEM1,012,2018/04/04 11:28:33,ANSACD,4010,3101,Alan Porter,,tZQZ7O,", tenantId);
            // Agent 4010 answered at 11:28:33 and completes at 11:29:18, 45 seconds later. The
            // completion is marked TransfFrom to Queue 3101.
            InjectMccRecord("PFEM1,013,2018/04/04 11:29:18,QCOMPLETE,3101,2018/04/04 11:28:27,2018/04/04 11:28:33,Alan Porter,,,tZQZ7O,,4010,TransfFrom,Queue,3101,", tenantId);
            InjectMccRecord("PFEM1,014,2018/04/04 11:29:18,IDLE,4010,tZQZ7O,,", tenantId);
            InjectMccRecord("PFEM1,015,2018/04/04 11:29:18,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", tenantId);
            // The ticket is redelivered as TransfTo at the same second, keeping the original
            // arrival time 11:28:27.
            InjectMccRecord("PFEM1,016,2018/04/04 11:29:18,QACDDELIVERED,3101,2018/04/04 11:29:18,,alan.porter@company.example,0,tZQZ7O,TransfTo,,TransfTo,Queue,,Alan Porter,alan.porter@company.example,,alan.porter@mail.example,Transfer to Queue! [CSE: ZzLDFK TKT: tZQZ7O],2018/04/04 11:28:27", tenantId);
            InjectMccRecord("PFEM1,017,2018/04/04 11:29:18,RINGACD,4011,3101,Alan Porter,,tZQZ7O,1,", tenantId);
            InjectMccRecord("PFEM1,018,2018/04/04 11:29:18,SETMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", tenantId);
            InjectMccRecord("PFEM1,019,2018/04/04 11:29:18,QACDCLEARED,3101,2018/04/04 11:29:18,,,0,tZQZ7O,ACDDelivered,Agent,4011,", tenantId);
            InjectMccRecord("PFEM1,020,2018/04/04 11:29:24,ANSACD,4011,3101,Alan Porter,,tZQZ7O,", tenantId);
            // Agent 4011 answered at 11:29:24 and completes with AnsWithReply at 11:29:55, 31
            // seconds later.
            InjectMccRecord("PFEM1,021,2018/04/04 11:29:55,QCOMPLETE,3101,2018/04/04 11:28:27,2018/04/04 11:29:24,Alan Porter,,,tZQZ7O,,4011,AnsWithReply,Agent,4011,", tenantId);
            InjectMccRecord("PFEM1,022,2018/04/04 11:29:55,IDLE,4011,tZQZ7O,,", tenantId);
            InjectMccRecord("PFEM1,023,2018/04/04 11:29:56,REMMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", tenantId);
            // These logouts close both agents' sessions after the ticket is finished.
            InjectMccRecord("PFEM1,024,2018/04/04 11:30:16,LOGOUT,4010,Porter Alan,,", tenantId);
            InjectMccRecord("PFEM1,025,2018/04/04 11:33:16,LOGOUT,4011,Whitfield Dana,,", tenantId);

            var cdrs = GetConversationSummary("").ToList();

            // One ticket handled twice, plus the agents' session events, is expected to yield
            // exactly eight summary records.
            Assert.AreEqual(8, cdrs.Count);

            AcdEmailWithTransferToQueue_ValidateCDR(cdrs, "AcdEmailWithTransferToQueue");
        }
    }
}
