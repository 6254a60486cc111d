using System;

using NUnit.Framework;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    // Notes:
    // 1) Each test follows a three phase approach - Phase 1) Create, Phase 2) Inject Records, Phase 3) Validation.
    // 2) There are a set of base abstract classes to reduce the amount of redundant boilerpalte code used across all tests.
    //    We need to have knowledge of the CDR in order to correctly predict what it's going to look like.  Therefore,
    //    each test class is responsible for having knowledge of the set of record that's going to be injected so that
    //    to can properly instantiate the Composite objects that represent the CDR.
    //

    public partial class MccCdrTests : GenericSipTestBase
    {
        [Test]
        public void AcdEmailWithTransferToAgent()
        {
            #region Phase 1: Create

            // Every agent, group and injected record uses this same site key.
            var inSiteKey = 3;

            //
            // Create media servers
            //
            var mediaServer = CreateMccMediaServer(inSiteKey, NodeTypes.MCCEmail);

            //
            // Create Mcc Goodiess
            //
            var ag1 = CreateMccAgent(inSiteKey, 4010, "Dana", "Whitfield");
            var ag2 = CreateMccAgent(inSiteKey, 4011, "Sam", "Kettering");
            // The third agent is created but never logs in or takes part in the email.
            var ag3 = CreateMccAgent(inSiteKey, 4012, "Bobby", "Orr");

            var ag1AgentGrp = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), inSiteKey, "001", "ag1", new[] { ag1 });
            var ag2AgentGrp = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), inSiteKey, "002", "ag2", new[] { ag2 });
            var ag3AgentGrp = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), inSiteKey, "003", "ag3", new[] { ag3 });

            // Only the first agent group is attached to queue EQ1; the second agent is reached by
            // transfer, not by queue delivery.
            var queue1 = CreateMccQueue(mediaServer.PKey, "3101", string.Empty, "EQ1", new[] { ag1AgentGrp });

            // The true and false flags on the account codes are fixed by this setup; no account
            // code appears in the injected records.
            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);
            #endregion

            #region Phase 2: Inject Records

            //
            // Agent login.
            //
            InjectMccRecord("PFEM1,028,2018/04/03 15:33:44,LOGIN,4010,,,", inSiteKey);
            // Each agent logs in and joins a group before the email arrives, so both are available
            // when the queue delivers or the transfer rings.
            InjectMccRecord("PFEM1,029,2018/04/03 15:33:44,JOINGRP,4010,,,,", inSiteKey);
            InjectMccRecord("PFEM1,030,2018/04/03 15:33:48,LOGIN,4011,,,", inSiteKey);
            InjectMccRecord("PFEM1,031,2018/04/03 15:33:48,JOINGRP,4011,,,,", inSiteKey);
            //
            // Call Setup.
            //
            InjectMccRecord("PFEM1,032,2018/04/03 15:34:16,QACDDELIVERED,3101,2018/04/03 15:34:16,,dana.whitfield@example.com,0,OxT1AW,NewCase,,NewCase,Queue,,Dana Whitfield,dana.whitfield@example.com,,dana.home@mail.example,TransferWorktimerTest [CSE: KYWYYG TKT: OxT1AW],2018/04/03 15:34:16",inSiteKey);
            // The first RINGACD carries 1 in the field after the ticket id and the second carries
            // 0; the records keep the values as logged for the first delivery and the transfer.
            InjectMccRecord("PFEM1,033,2018/04/03 15:34:16,RINGACD,4010,3101,Dana Whitfield,,OxT1AW,1,", inSiteKey);
            InjectMccRecord("PFEM1,034,2018/04/03 15:34:16,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", inSiteKey);
            InjectMccRecord("PFEM1,035,2018/04/03 15:34:16,CLIENTMSGDETAIL,OxT1AW,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>OxT1AW</TicketId>,", inSiteKey);
            InjectMccRecord("PFEM1,036,2018/04/03 15:34:16,CLIENTMSGDETAIL,OxT1AW,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>dana.whitfield@example.com</Email>,", inSiteKey);
            InjectMccRecord("PFEM1,037,2018/04/03 15:34:16,QACDCLEARED,3101,2018/04/03 15:34:16,,,0,OxT1AW,ACDDelivered,Agent,4010,", inSiteKey);
            InjectMccRecord("PFEM1,038,2018/04/03 15:34:23,ANSACD,4010,3101,Dana Whitfield,,OxT1AW,", inSiteKey);
            //
            // Call Cleanup.
            //
            InjectMccRecord("PFEM1,039,2018/04/03 15:34:55,QCOMPLETE,3101,2018/04/03 15:34:16,2018/04/03 15:34:23,Dana Whitfield,,,OxT1AW,,4010,TransfFrom,Agent,4011,", inSiteKey);
            InjectMccRecord("PFEM1,040,2018/04/03 15:34:55,IDLE,4010,OxT1AW,,", inSiteKey);
            InjectMccRecord("PFEM1,041,2018/04/03 15:34:55,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", inSiteKey);
            //
            // Call Setup
            //
            InjectMccRecord("PFEM1,042,2018/04/03 15:34:55,RINGACD,4011,3101,Dana Whitfield,,OxT1AW,0,", inSiteKey);
            InjectMccRecord("PFEM1,043,2018/04/03 15:34:55,SETMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", inSiteKey);
            // REFRESHSTART sits between the second ring and answer and is kept in the stream as
            // recorded.
            InjectMccRecord("PFEM1,044,2018/04/03 15:35:00,REFRESHSTART,", inSiteKey);
            InjectMccRecord("PFEM1,045,2018/04/03 15:35:00,ANSACD,4011,3101,Dana Whitfield,,OxT1AW,", inSiteKey);
            //
            // Call Cleanup
            //
            InjectMccRecord("PFEM1,046,2018/04/03 15:35:25,QCOMPLETE,3101,2018/04/03 15:34:16,2018/04/03 15:35:00,Dana Whitfield,,,OxT1AW,,4011,AnsWithReply,Agent,4011,", inSiteKey);
            InjectMccRecord("PFEM1,047,2018/04/03 15:35:25,IDLE,4011,OxT1AW,,", inSiteKey);
            InjectMccRecord("PFEM1,048,2018/04/03 15:35:25,REMMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", inSiteKey);

            //
            // Agent logout.
            //
            InjectMccRecord("PFEM1,049,2018/04/03 15:35:53,LOGOUT,4010,Whitfield Dana,,", inSiteKey);
            InjectMccRecord("PFEM1,050,2018/04/03 15:38:53,LOGOUT,4011,Kettering Sam,,", inSiteKey);
            #endregion

            #region Phase 3: Validation

            // The descending-order list is passed whole to the validator, so it is expected to
            // line up with the seven segments in that order.
            var cds_DescOrder = GetConversationSummary("").ToList();

            //
            // conversation details view an email transfered to an agent.
            //
            Assert.AreEqual(7, cds_DescOrder.Count);
            AcdEmailWithTransferToAgent_ValidateCDR(cds_DescOrder, "AcdEmailWithTransferToAgent_ValidateCDR");

            #endregion
        }
    }
}
