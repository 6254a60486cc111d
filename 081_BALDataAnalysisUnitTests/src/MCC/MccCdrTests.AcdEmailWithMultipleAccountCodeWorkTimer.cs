/*
 * Sets up an MCC email media server with one agent, one agent group and one queue with a 30-second
 * work timer, then injects a scripted run of MCC event records for a single email ticket. The
 * records follow one ticket from queue delivery through ringing, answer, two account-code changes
 * and completion, then a work-timer period and logout. All setup calls come before injection, and
 * the injected records use the same server id, agent 4010, queue 3101 and ticket id. The
 * conversation summary built from these records is then counted and passed to a shared validation
 * helper.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.UnitTests.Common;


namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        #region MccHeldTimer Tests

        [Test]
        public void AcdEmailWithMultipleAccountCodeWorkTimer()
        {
            // serverId links the media server, agent, group and every injected record, since each
            // InjectMccRecord call receives it.
            int serverId =3;
            MCCMediaServer _mediaServer = CreateMccMediaServer(serverId, jaltaRen.BAL.NodeTypes.MCCEmail);
            MCCAgent agent1 = CreateMccAgent(serverId, 4010, "Alex", "Rivera");
            AgentGrp group = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), serverId, "001", "ag1", agent1); //ACD8000 Queue
            MCCQueue queue = CreateMccQueue(_mediaServer.PKey, "3101", string.Empty, "EQ1", group);
            // The 30-second timer matches the gap between SETWT at 11:47:52 and REMWT at 11:48:22
            // below.
            EnableWorkTimer(ref queue, 30);
            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            // The SETACCODE records below use codes 4 and 5, the only two created here with false
            // as the third argument.
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);
            // Declare our test recordset 
            InjectMccRecord("PFEM1,025,2018/03/14 11:45:09,REFRESHSTART,", serverId);    // System starts
            InjectMccRecord("PFEM1,027,2018/03/14 11:45:51,LOGIN,4010,,,", serverId);    // Agent logs into phone+UI.
            InjectMccRecord("PFEM1,028,2018/03/14 11:45:51,JOINGRP,4010,,,,", serverId); // ***6000***
            // New Email Ticket enters queue 3101. ****6100****
            InjectMccRecord("PFEM1,029,2018/03/14 11:46:04,QACDDELIVERED,3101,2018/03/14 11:46:04,,alex.rivera@company.example," +
                            "0,cA21mJ,NewCase,,NewCase,Queue,,Alex Rivera,alex.rivera@company.example,,sender.test@mail.example,Email test 2 [CSE: cCB2GV TKT: cA21mJ],2018/03/14 11:46:04", serverId);
            // With these 2 CLIENTMSGDETAIL - ticket id & subject information is preserved from above messages.
            InjectMccRecord("PFEM1,030,2018/03/14 11:46:04,CLIENTMSGDETAIL,cA21mJ,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>cA21mJ</TicketId>,", serverId);
            InjectMccRecord("PFEM1,031,2018/03/14 11:46:04,CLIENTMSGDETAIL,cA21mJ,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>alex.rivera@company.example</Email>,", serverId);
            // Agent is offered ticket 
            InjectMccRecord("PFEM1,032,2018/03/14 11:46:05,RINGACD,4010,3101,Alex Rivera,,cA21mJ,1,", serverId);
            // The Email Gadget on UI pops up on ID#032 & also sets the agent to "busy" state in UI
            InjectMccRecord("PFEM1,033,2018/03/14 11:46:05,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", serverId);
            InjectMccRecord("PFEM1,034,2018/03/14 11:46:05,QACDCLEARED,3101,2018/03/14 11:46:04,,,0,cA21mJ,ACDDelivered,Agent,4010,", serverId);     // The Email gets cleared
            InjectMccRecord("PFEM1,035,2018/03/14 11:46:19,ANSACD,4010,3101,Alex Rivera,,cA21mJ,", serverId);
            // Two account codes are set on one ticket. Code 4 carries 11:46:55 and is logged at
            // 11:47:20. Code 5 carries 11:47:20 and is logged at 11:47:52, so the second change
            // starts exactly when the first is logged.
            InjectMccRecord("PFEM1,036,2018/03/14 11:47:20,SETACCODE,4010,2018/03/14 11:46:55,3101,cA21mJ,4,", serverId);
            InjectMccRecord("PFEM1,037,2018/03/14 11:47:52,SETACCODE,4010,2018/03/14 11:47:20,3101,cA21mJ,5,", serverId);
            // QCOMPLETE, IDLE and SETWT share the time 11:47:52, so the work timer starts the
            // moment the email is completed.
            InjectMccRecord("PFEM1,038,2018/03/14 11:47:52,QCOMPLETE,3101,2018/03/14 11:46:04,2018/03/14 11:46:19,Alex Rivera,,,cA21mJ,,4010,AnsWithReply,Agent,4010,", serverId);     // Once agent takes email action (hits "done", so agent is no longer "busy"). ID #038
            InjectMccRecord("PFEM1,039,2018/03/14 11:47:52,IDLE,4010,cA21mJ,,", serverId);     // and email window disappears.
            // Work Timer ******START***** (30sec Timer ) ID 039 - 040 - 041 - 042
            InjectMccRecord("PFEM1,040,2018/03/14 11:47:52,SETWT,4010,cA21mJ,", serverId);   
            InjectMccRecord("PFEM1,041,2018/03/14 11:48:22,REMWT,4010,,,cA21mJ,", serverId);
            // REMMKBSY repeats the identifier given by SETMKBSY at record 033, which closes the
            // busy state opened when the ticket rang.
            InjectMccRecord("PFEM1,042,2018/03/14 11:48:22,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", serverId);
            // Work Timer ******END***** ID 039 - 040 - 041 - 042
            // Close it up
           InjectMccRecord("PFEM1,043,2018/03/14 11:52:38,LOGOUT,4010,Rivera Alex,,", serverId);

            // The summary covers every record injected above, and the empty string is passed
            // unchanged.
            var records = GetConversationSummary("").ToList();

            // The record count is checked before the detailed validation, which uses the test name
            // to select its expectations.
            Assert.AreEqual(7, records.Count);
            AcdEmailWithMultipleAccountCodeWorkTimer_ValidateCDR(records, "AcdEmailWithMultipleAccountCodeWorkTimer");

        }
    }
}
    #endregion
