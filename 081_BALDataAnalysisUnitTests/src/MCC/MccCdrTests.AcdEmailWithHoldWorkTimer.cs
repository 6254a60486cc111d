using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.Configuration;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    /// <summary>
    /// This class contains the unit tests for validating the creation of CDRs based
    /// on the MCC message files.  This set of messages simulate the process that
    /// are primarily executed within the ClientLib over the SIP interface.
    /// </summary>
    /// <remarks>
    /// In order to keep the naming of the tests meaningful, but compact, it has been
    /// decided to label the tests based on the following parameters:
    /// - Direction of the call (Inbound or Outbound)
    /// - Source of the call (External, Mailbox, Conference, Internal, MakeCall)
    /// - Destination of the call (Agent, MailBox, Queue)
    /// </remarks>
    /// <requirements>PP001.001.012</requirements>
    public partial class MccCdrTests : GenericSipTestBase
    {
        [NUnit.Framework.Test]
        public void AcdEmailWithHoldWorkTimer()
        {
            // SETUP
            int serverId = 3;

            var mediaServer = CreateMccMediaServer(serverId, NodeTypes.MCCEmail);
            MCCAgent agent1 = CreateMccAgent(serverId, 4010, "Alex", "Morgan");
            // This group GUID must equal the one in the JOINGRP record, matched without regard to
            // case, or the agent's group join cannot be tied to this group.
            AgentGrp agentGroup = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), serverId, "001", "ag1", agent1);
            MCCQueue emailQueue = CreateMccQueue(mediaServer.PKey, "3101", string.Empty, "EQ1", agentGroup);
            // The 30-second work timer matches the gap between SETWT at 10:06:04 and REMWT at
            // 10:06:34 further down, so the after-contact work span depends on this value.
            EnableWorkTimer(ref emailQueue, 30);

            // Inbound ACD to Agent
            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);
            InjectMccRecord("PFEM1,001,2018/03/26 10:02:56,REFRESHSTART,", serverId);

            // Agents 4011 and 4012 log in and out but never receive the email; they stand as idle
            // agents in the same stream.
            InjectMccRecord("PFEM1,002,2018/03/26 10:03:08,LOGIN,4010,ES GUI App,,", serverId);
            InjectMccRecord("PFEM1,003,2018/03/26 10:03:08,LOGIN,4011,ES GUI App,,", serverId);
            InjectMccRecord("PFEM1,004,2018/03/26 10:03:08,LOGIN,4012,ES GUI App,,", serverId);

            InjectMccRecord("PFEM1,005,2018/03/26 10:03:24,JOINGRP,4010,ServiceLogin,10.47.22.131:64061,3901a951-763e-405c-a2c9-066e898ad53b,", serverId);

            InjectMccRecord("PFEM1,006,2018/03/26 10:03:47,CLIENTMSGDETAIL,Ux2epI,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>Ux2epI</TicketId>,", serverId);
            InjectMccRecord("PFEM1,007,2018/03/26 10:03:47,CLIENTMSGDETAIL,Ux2epI,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>alex.morgan@company.example</Email>,", serverId);

            // The ticket id in this record is the key that ties the later RINGACD, ANSACD,
            // HOLDACD, HOLDRETRIEVE and QCOMPLETE records to this one email.
            InjectMccRecord("PFEM1,008,2018/03/26 10:03:48,QACDDELIVERED,3101,2018/03/26 10:03:48,,alex.morgan@company.example,0,Ux2epI,NewCase,,NewCase,Queue,,Alex Morgan,alex.morgan@company.example,,alex.morgan@mail.example,Hold Park Test [CSE: UXk9wv TKT: Ux2epI],2018/03/26 10:03:47", serverId);

            InjectMccRecord("PFEM1,009,2018/03/26 10:03:49,RINGACD,4010,3101,Alex Morgan,,Ux2epI,1,", serverId);

            // SETMKBSY shares the RINGACD timestamp, so the agent goes make-busy at the same
            // second the email rings, before QACDCLEARED.
            InjectMccRecord("PFEM1,010,2018/03/26 10:03:49,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", serverId);

            InjectMccRecord("PFEM1,011,2018/03/26 10:03:49,QACDCLEARED,3101,2018/03/26 10:03:48,,,0,Ux2epI,ACDDelivered,Agent,4010,", serverId);

            // Accept Answer
            InjectMccRecord("PFEM1,012,2018/03/26 10:04:03,ANSACD,4010,3101,Alex Morgan,,Ux2epI,", serverId);

            // Hold
            InjectMccRecord("PFEM1,013,2018/03/26 10:05:03,HOLDACD,4010,3101,,,Ux2epI,", serverId);

            // Retrieve
            InjectMccRecord("PFEM1,014,2018/03/26 10:05:33,HOLDRETRIEVE,4010,3101,,,Ux2epI,", serverId);

            // Answer at 10:04:03 to completion at 10:06:04 gives 121 seconds of talk, of which 30
            // seconds (10:05:03 to 10:05:33) fall within the hold.
            InjectMccRecord("PFEM1,015,2018/03/26 10:06:04,QCOMPLETE,3101,2018/03/26 10:03:47,2018/03/26 10:04:03,Alex Morgan,,,Ux2epI,,4010,AnsWithReply,Agent,4010,", serverId);

            // IDLE
            InjectMccRecord("PFEM1,016,2018/03/26 10:06:04,IDLE,4010,Ux2epI,,", serverId);

            // SETWT
            InjectMccRecord("PFEM1,017,2018/03/26 10:06:04,SETWT,4010,Ux2epI,", serverId);

            // End Work Timer
            InjectMccRecord("PFEM1,018,2018/03/26 10:06:34,REMWT,4010,,,Ux2epI,", serverId);
            // The busy-reason GUID here must match the one set in SETMKBSY so that the make-busy
            // span is closed.
            InjectMccRecord("PFEM1,019,2018/03/26 10:06:34,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", serverId);

            // Logout
            InjectMccRecord("PFEM1,020,2018/03/26 10:07:12,LOGOUT,4010,Morgan Alex,,", serverId);
            InjectMccRecord("PFEM1,021,2018/03/26 10:07:12,LOGOUT,4011,Lane Chris,,", serverId);
            InjectMccRecord("PFEM1,022,2018/03/26 10:07:12,LOGOUT,4012,Reed Sam,,", serverId);


            #region Verify CDRs
            // The empty filter argument asks for every conversation built from the injected
            // stream.
            var conversations = GetConversationSummary(string.Empty).ToList();

            // Seven records are expected for this single email, and the shared validation step
            // checks their contents, so a change to any injected record may change this count.
            NUnit.Framework.Assert.AreEqual(7, conversations.Count);
            AcdEmailWithHoldWorkTimer_ValidateCDR(conversations, "AcdEmailWithHoldWorkTimer");
            #endregion
        }
    }
}
