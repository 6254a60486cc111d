/*
 * Tests the analysis of one ACD email ticket that has an account code and a work timer. It sets up
 * a single MCC email node with one agent, one agent group and one queue with a work timer of 30.
 * It then adds account codes and injects a timed sequence of MCC records for ticket 6eLFtO,
 * running from login to logout. Finally it reads the conversation summary, expects six segments,
 * and hands them to a shared validator.
 */
using System.Linq;
using System.Collections.Generic;

using NUnit.Framework;
using Rhino.Mocks;

using jaltaRen.BAL;
using jaltaRen.Configuration;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        [Test]
        public void AcdEmailWithAccountCodeWorkTimer()
        {
            // Every helper below and every injected record uses this node id, so the server,
            // agent, group, queue and events all belong to one node.
            int mccNodeId = 3;

            // Create a MCC Media Server
            MCCMediaServer mccMediaServer = CreateMccMediaServer(mccNodeId, NodeTypes.MCCEmail);

            // Create Mcc Agents
            MCCAgent agent4010 = CreateMccAgent(mccNodeId, 4010, "Alex", "Carter");

            // A fixed Guid gives the agent group the same key on every run.
            AgentGrp agentGrp1 = CreateAgentGroup(new System.Guid("3901A951-763E-405C-A2C9-066E898AD53B"), mccNodeId, "001", "ag1", agent4010); // Test Agent Group

            MCCQueue mccQueue = CreateMccQueue(mccMediaServer.PKey, "3101", string.Empty, "EQ1", agentGrp1);
            // The value 30 matches the records below: SETWT at 11:44:30 and REMWT at 11:45:00 are
            // 30 seconds apart.
            EnableWorkTimer(ref mccQueue, 30);

            // Create Some Account Codes
            CreateAccountCode("-1", "Non Compliant", true);
            // Of these codes only "5" is used later, by the SETACCODE record, and it is one of the
            // two created with false.
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);
            
            // Start injecting records into cdr db
            InjectMccRecord("PFEM1,009,2018/03/14 11:40:09,REFRESHSTART,", mccNodeId);
            // The records carry sequence numbers 009 to 026 and are injected in that order, with
            // the second field counting up by one.
            InjectMccRecord("PFEM1,010,2018/03/14 11:42:38,LOGIN,4010,,,", mccNodeId);
            InjectMccRecord("PFEM1,011,2018/03/14 11:42:38,JOINGRP,4010,,,,", mccNodeId);
            InjectMccRecord("PFEM1,012,2018/03/14 11:43:21,CLIENTMSGDETAIL,6eLFtO,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>6eLFtO</TicketId>,", mccNodeId);
            InjectMccRecord("PFEM1,013,2018/03/14 11:43:21,CLIENTMSGDETAIL,6eLFtO,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>alex.carter@company.example</Email>,", mccNodeId);
            // This record ties queue 3101 to ticket 6eLFtO at 11:43:21, the start time that
            // QACDCLEARED and QCOMPLETE repeat.
            InjectMccRecord("PFEM1,014,2018/03/14 11:43:21,QACDDELIVERED,3101,2018/03/14 11:43:21,,alex.carter@company.example,0,6eLFtO,NewCase,,NewCase,Queue,,Alex Carter,alex.carter@company.example,,alex.carter@mail.example,Email Test1 [CSE: I8uGJp TKT: 6eLFtO],2018/03/14 11:43:21", mccNodeId);
            InjectMccRecord("PFEM1,015,2018/03/14 11:43:22,RINGACD,4010,3101,Alex Carter,,6eLFtO,1,", mccNodeId);
            // The Guid here is matched by the REMMKBSY record at 11:45:00, which closes this busy
            // span.
            InjectMccRecord("PFEM1,016,2018/03/14 11:43:22,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mccNodeId);
            InjectMccRecord("PFEM1,017,2018/03/14 11:43:22,QACDCLEARED,3101,2018/03/14 11:43:21,,,0,6eLFtO,ACDDelivered,Agent,4010,", mccNodeId);
            // The agent answers 5 seconds after delivery, at 11:43:26 against 11:43:21.
            InjectMccRecord("PFEM1,018,2018/03/14 11:43:26,ANSACD,4010,3101,Alex Carter,,6eLFtO,", mccNodeId);
            // Account code 5 is set for ticket 6eLFtO. The record is logged at 11:44:30 but
            // carries the time 11:43:57.
            InjectMccRecord("PFEM1,019,2018/03/14 11:44:30,SETACCODE,4010,2018/03/14 11:43:57,3101,6eLFtO,5,", mccNodeId);
            InjectMccRecord("PFEM1,020,2018/03/14 11:44:30,QCOMPLETE,3101,2018/03/14 11:43:21,2018/03/14 11:43:26,Alex Carter,,,6eLFtO,,4010,AnsWithReply,Agent,4010,", mccNodeId);
            InjectMccRecord("PFEM1,021,2018/03/14 11:44:30,IDLE,4010,6eLFtO,,", mccNodeId);
            InjectMccRecord("PFEM1,022,2018/03/14 11:44:30,SETWT,4010,6eLFtO,", mccNodeId);
            InjectMccRecord("PFEM1,023,2018/03/14 11:45:00,REMWT,4010,,,6eLFtO,", mccNodeId);
            InjectMccRecord("PFEM1,024,2018/03/14 11:45:00,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mccNodeId);
            InjectMccRecord("PFEM1,025,2018/03/14 11:45:09,REFRESHSTART,", mccNodeId);
            InjectMccRecord("PFEM1,026,2018/03/14 11:47:18,LOGOUT,4010,Carter Alex,,", mccNodeId);

            // Query the Conversation Detail View
            List<ConversationDetailSegment> cTypeDetails = GetConversationSummary("").ToList();

            // The summary must hold exactly six segments for this single ticket.
            Assert.AreEqual(6, cTypeDetails.Count);

            // The test name is passed so the validator can choose the expected values for this
            // scenario.
            AcdEmailWithAccountCodeWorkTimer_ValidateCDR(cTypeDetails, "AcdEmailWithAccountCodeWorkTimer");
        }
    }
}
