/*
 * Builds an email-type MCC setup whose queue is served by one agent group, replays a series of raw
 * MCC records for one ticket, and checks the conversation summaries produced from them. Setup runs
 * before any record is injected, because the records refer to the agent numbers, the queue number
 * and the tenant key created here.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        #region --various--

        [Test]
        public void CDR_Emal_AgentWithRemoteWT()
        {
            var tenantKey = 3;
            // Tenant key 3 is also passed as the second argument of every injected record.
            var ms = CreateMccMediaServer(tenantKey, jaltaRen.BAL.NodeTypes.MCCEmail);
            var agent = CreateMccAgent(tenantKey, 1034, "Alan", "Porter");
            var agent2 = CreateMccAgent(tenantKey, 1006, "Mark", "Dunmore");
            // The group holds only agent 1034, so agent 1006 is created but sits outside the
            // queue's group, even though the ticket is offered to it first.
            var grp = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), tenantKey, "001", "ag1", new Agent[]{agent});
            var queue = CreateMccQueue(((jaltaRen.BAL.DataAnalysis.Devices.Device)ms).PKey, "003013", String.Empty, "EQ1", new AgentGrp[] { grp });
            // Turns on the queue's work timer with a value of 30 before any record is replayed.
            EnableWorkTimer(ref queue,30);
            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            CreateAccountCode("4", "Bank Account",false);
            CreateAccountCode("5", "Account Dracula", false);

            // Records are injected in sequence-number order: 1006 is offered the ticket and
            // declines, then 1034 is offered it, answers, goes idle, sets a work timer, and has it
            // removed before logging out.
            InjectMccRecord("PFEM1,026,2020/07/21 09:30:01,LOGIN,1034,,,",3);
            InjectMccRecord("PFEM1,027,2020/07/21 09:30:01,JOINGRP,1034,,,,PFEM1,204,2020/07/21 08:47:24,RINGACD,1006,003013,intake.example,,yQyKXc,1,",3);
            InjectMccRecord("PFEM1,205,2020/07/21 08:47:24,QACDCLEARED,003013,2020/07/20 14:28:10,,,0,yQyKXc,Picked,Agent,1006,",3);
            InjectMccRecord("PFEM1,206,2020/07/21 08:47:27,QACDDELIVERED,003013,2020/07/20 14:28:10,,queries@council.example,0,yQyKXc,AgentForceFwd,,AgentForceFwd,Queue,,intake.example,queries@council.example,,support@vendor.example,SA135654 - 12 Sample Road Room 5 - Prop ID - 10523 [CSE: XefO4g TKT: yQyKXc],2020/07/20 14:28:09",3);
            InjectMccRecord("PFEM1,207,2020/07/21 08:47:27,AGTDECLINED,1006,003013,yQyKXc,Declined",3);
            InjectMccRecord("PFEM1,208,2020/07/21 08:47:27,IDLE,1006,yQyKXc,baea8308-f4d5-4302-b789-1c5236d5fe6c,",3);
            InjectMccRecord("PFEM1,705,2020/07/21 12:25:41,RINGACD,1034,003013,intake.example,,yQyKXc,1,",3);
            InjectMccRecord("PFEM1,706,2020/07/21 12:25:41,QACDCLEARED,003013,2020/07/20 14:28:10,,,0,yQyKXc,Picked,Agent,1034,",3);
            InjectMccRecord("PFEM1,707,2020/07/21 12:25:41,ANSACD,1034,003013,intake.example,,yQyKXc,",3);            
            InjectMccRecord("PFEM1,720,2020/07/21 12:30:23,IDLE,1034,yQyKXc,f649d99f-8d10-4d84-a3ac-32dfd9a6b04b,",3);
            InjectMccRecord("PFEM1,721,2020/07/21 12:30:23,SETWT,1034,yQyKXc,",3);
            InjectMccRecord("PFEM1,722,2020/07/21 12:30:25,REMWT,1034,Caller: ServiceLogin,10.124.50.52:59988 - Type: ServiceLogin,yQyKXc,",3);
            InjectMccRecord("PFEM1,774,2020/07/21 12:45:00,LOGOUT,1034,Sam Hartley,,",3);

            // ToList runs the query once, so the count check and the validator see the same list.
            var cds = GetConversationSummary().ToList();

           
            Assert.IsTrue(cds.Count() > 0);
            // The second argument is the test's name, which is passed to the shared validator
            // along with the summaries.
            CDR_Email_AGentWithRemoveWT_Validate(cds, "CDR_Emal_AgentWithRemoteWT");

        }
        #endregion
    }
}
