/*
 * Sets up a single-agent MCC email queue with a 30-second work timer and six account codes, all on
 * one device node. It then injects a timed sequence of raw MCC switch records: login, email
 * delivery, ring, answer, completion, work timer, logout. The resulting conversation summary is
 * read once, its segment count is checked, and the list is handed to
 * AcdEmailWithWorkTimer_ValidateCDR for detailed checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NUnit.Framework;
using Rhino.Mocks;

using jaltaRen.UnitTests.Common;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;



namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        /// <summary>
        /// Intention of this test is to create a scenario where an email is delivered to an MCC queue
        /// and the agent enters work timer after completing the handling of the email.
        /// </summary>
        [Test]
        public void AcdEmailWithWorkTimer()
        {
            // The same dn goes to the media server, agent and group builders and to every injected
            // record, so they all land on one device node.
            int dn = 3;
            #region  Build Dn-structure ...
            // build device structure ...
            var ms = CreateMccMediaServer(dn, NodeTypes.MCCEmail);

            // build agent entity
            MCCAgent a = CreateMccAgent(dn
                , 4010   // agent e# 
                , "Alex"
                , "Morgan");

            // Build Ag
            AgentGrp ag = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B")
                , dn
                , "001"
                , "ag1"
                , new Agent[] { a });

            // Build Queue
            // only need the key from the media-server
            MCCQueue q = CreateMccQueue(ms.PKey, "3101", string.Empty, "EQ1", new AgentGrp[] { ag });

            // The queue is passed by ref, so EnableWorkTimer may replace q. The 30 matches the
            // records: SETWT at 10:19:34 plus 30 s gives REMWT at 10:20:04.
            EnableWorkTimer(ref q, 30);

            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);

            #endregion

            #region  Inject raw switch events ...

            // Record sequence numbers rise from 506 to 522 in injection order. A REFRESHSTART
            // record comes first and last, around the agent session.
            InjectMccRecord("PFEM1,506,2018/03/09 10:15:44,REFRESHSTART,", dn);

            InjectMccRecord("PFEM1,507,2018/03/09 10:17:08,LOGIN,4010,,,", dn);
            InjectMccRecord("PFEM1,508,2018/03/09 10:17:08,JOINGRP,4010,,,,", dn);

            // Ticket Titgjd appears in the detail, delivery, ring, answer, complete and work-timer
            // records, tying them to one email.
            InjectMccRecord("PFEM1,509,2018/03/09 10:18:27,CLIENTMSGDETAIL,Titgjd,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>Titgjd</TicketId>,", dn);
            InjectMccRecord("PFEM1,510,2018/03/09 10:18:27,CLIENTMSGDETAIL,Titgjd,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>alex.morgan@company.example</Email>,", dn);
            InjectMccRecord("PFEM1,511,2018/03/09 10:18:27,QACDDELIVERED,3101,2018/03/09 10:18:27,,alex.morgan@company.example,0,Titgjd,NewCase,,NewCase,Queue,,Alex Morgan,alex.morgan@company.example,,alex.morgan@mail.example,Unit Test [CSE: 5iTnNR TKT: Titgjd],2018/03/09 10:18:27", dn);
            InjectMccRecord("PFEM1,512,2018/03/09 10:18:28,RINGACD,4010,3101,Alex Morgan,,Titgjd,1,", dn);
            InjectMccRecord("PFEM1,513,2018/03/09 10:18:28,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", dn);
            InjectMccRecord("PFEM1,514,2018/03/09 10:18:28,QACDCLEARED,3101,2018/03/09 10:18:27,,,0,Titgjd,ACDDelivered,Agent,4010,", dn);
            
            // The email rang at 10:18:28 and was answered at 10:18:33, 5 seconds later.
            InjectMccRecord("PFEM1,515,2018/03/09 10:18:33,ANSACD,4010,3101,Alex Morgan,,Titgjd,", dn);
            // Completion at 10:19:34 gives 61 seconds of handling after the 10:18:33 answer.
            InjectMccRecord("PFEM1,516,2018/03/09 10:19:34,QCOMPLETE,3101,2018/03/09 10:18:27,2018/03/09 10:18:33,Alex Morgan,,,Titgjd,,4010,AnsWithReply,Agent,4010,", dn);
            
            InjectMccRecord("PFEM1,517,2018/03/09 10:19:34,IDLE,4010,Titgjd,,", dn);
            InjectMccRecord("PFEM1,518,2018/03/09 10:19:34,SETWT,4010,Titgjd,", dn);
            InjectMccRecord("PFEM1,519,2018/03/09 10:20:04,REMWT,4010,,,Titgjd,", dn);

            // This carries the same GUID as SETMKBSY, so the agent was marked busy from 10:18:28
            // to 10:20:04, 96 seconds.
            InjectMccRecord("PFEM1,520,2018/03/09 10:20:04,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", dn);
            
            InjectMccRecord("PFEM1,521,2018/03/09 10:20:37,LOGOUT,4010,Morgan Alex,,", dn);

            InjectMccRecord("PFEM1,522,2018/03/09 10:20:44,REFRESHSTART,", dn);

            #endregion

            #region  get summaries ...
            // Materialised once so the count check and the validation use the same segments.
            List<ConversationDetailSegment> csd = GetConversationSummary().ToList();
            Assert.AreEqual(5, csd.Count);
            #endregion

            // nameof passes the test name as a string to the shared validation helper.
            AcdEmailWithWorkTimer_ValidateCDR(csd, nameof(AcdEmailWithWorkTimer));
        }
    }
}
