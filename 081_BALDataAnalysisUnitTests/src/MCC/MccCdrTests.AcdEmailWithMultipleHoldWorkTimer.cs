/*
 * Checks how an email delivered through an MCC queue with a work timer is summarised when the
 * agent puts it on hold twice. The test builds a site with an email media server, one agent, one
 * group and one queue, and registers account codes. It then replays timestamped MCC records in
 * sequence-number order: logins, group join, delivery, ring, answer, two hold and retrieve pairs,
 * completion, the work timer and logouts. The conversation segments built from these records are
 * then checked by count and in detail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : jaltaRen.UnitTests.Common.GenericSipTestBase
    {

        [Test]
        public void AcdEmailWithMultipleHoldWorkTimer()
        {
            int siteKey = 3;
            MCCMediaServer mediaServer = CreateMccMediaServer(siteKey, jaltaRen.BAL.NodeTypes.MCCEmail);
            MCCAgent agent = CreateMccAgent(siteKey, 4010 , "Dana", "Whitcombe");
            // The group Guid and agent 4010 match the JOINGRP record, which carries the same Guid
            // in lower case, so the agent's join links to this group and queue 3101.
            AgentGrp group = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), siteKey , "001", "ag1", new[] { agent });
            MCCQueue queue = CreateMccQueue(mediaServer.PKey, "3101", String.Empty, "EQ1", new[] { group });
            // The 30-second work timer agrees with the records: SETWT at 10:10:58 and REMWT at
            // 10:11:28 are exactly 30 seconds apart.
            this.EnableWorkTimer(ref queue, 30);

            // Six account codes are registered before any record is injected, four with the flag
            // true and two with it false.
            this.CreateAccountCode("-1", "Non Compliant", true);
            this.CreateAccountCode("1", "Dog Meat", true);
            this.CreateAccountCode("2", "Fake News", true);
            this.CreateAccountCode("3", ": )", true);
            this.CreateAccountCode("4", "Bank Account", false);
            this.CreateAccountCode("5", "Account Dracula", false);

            InjectMccRecord("PFEM1,023,2018/03/26 10:07:45,LOGIN,4010,ES GUI App,,", siteKey);
            // Agents 4011 and 4012 log in and out but get no CreateMccAgent setup, so only 4010
            // belongs to the group.
            InjectMccRecord("PFEM1,024,2018/03/26 10:07:45,LOGIN,4011,ES GUI App,,", siteKey);
            InjectMccRecord("PFEM1,025,2018/03/26 10:07:45,LOGIN,4012,ES GUI App,,", siteKey);
            InjectMccRecord("PFEM1,026,2018/03/26 10:07:54,JOINGRP,4010,ServiceLogin,10.47.22.131:64061,3901a951-763e-405c-a2c9-066e898ad53b,", siteKey);
            InjectMccRecord("PFEM1,027,2018/03/26 10:08:37,QACDDELIVERED,3101,2018/03/26 10:08:37,,dana.whitcombe@example.com,0,hpmXRb,NewCase,,NewCase,Queue,,Dana Whitcombe,dana.whitcombe@example.com,,dana.w@example.com,multiple Hold Test [CSE: 52DkxL TKT: hpmXRb],2018/03/26 10:08:37", siteKey);
            InjectMccRecord("PFEM1,028,2018/03/26 10:08:37,RINGACD,4010,3101,Dana Whitcombe,,hpmXRb,1,", siteKey);
            InjectMccRecord("PFEM1,029,2018/03/26 10:08:37,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", siteKey);
            InjectMccRecord("PFEM1,030,2018/03/26 10:08:37,CLIENTMSGDETAIL,hpmXRb,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>hpmXRb</TicketId>,", siteKey);
            InjectMccRecord("PFEM1,031,2018/03/26 10:08:37,CLIENTMSGDETAIL,hpmXRb,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>dana.whitcombe@example.com</Email>,", siteKey);
            InjectMccRecord("PFEM1,032,2018/03/26 10:08:37,QACDCLEARED,3101,2018/03/26 10:08:37,,,0,hpmXRb,ACDDelivered,Agent,4010,", siteKey);
            // The answer comes at 10:08:42, five seconds after the 10:08:37 delivery and ring.
            InjectMccRecord("PFEM1,033,2018/03/26 10:08:42,ANSACD,4010,3101,Dana Whitcombe,,hpmXRb,", siteKey);
            // The first hold lasts 34 seconds (10:09:13 to 10:09:47). The second, after the
            // REFRESHSTART record, lasts 16 seconds (10:10:12 to 10:10:28), so the email is held
            // for 50 seconds in total.
            InjectMccRecord("PFEM1,034,2018/03/26 10:09:13,HOLDACD,4010,3101,,,hpmXRb,", siteKey);
            InjectMccRecord("PFEM1,035,2018/03/26 10:09:47,HOLDRETRIEVE,4010,3101,,,hpmXRb,", siteKey);
            InjectMccRecord("PFEM1,036,2018/03/26 10:10:00,REFRESHSTART,", siteKey);
            InjectMccRecord("PFEM1,037,2018/03/26 10:10:12,HOLDACD,4010,3101,,,hpmXRb,", siteKey);
            InjectMccRecord("PFEM1,038,2018/03/26 10:10:28,HOLDRETRIEVE,4010,3101,,,hpmXRb,", siteKey);
            // QCOMPLETE repeats the 10:08:37 delivery and 10:08:42 answer times and carries the
            // same ticket hpmXRb as every record of this email.
            InjectMccRecord("PFEM1,039,2018/03/26 10:10:58,QCOMPLETE,3101,2018/03/26 10:08:37,2018/03/26 10:08:42,Dana Whitcombe,,,hpmXRb,,4010,AnsWithReply,Agent,4010,", siteKey);
            InjectMccRecord("PFEM1,040,2018/03/26 10:10:58,IDLE,4010,hpmXRb,,", siteKey);
            InjectMccRecord("PFEM1,041,2018/03/26 10:10:58,SETWT,4010,hpmXRb,", siteKey);
            InjectMccRecord("PFEM1,042,2018/03/26 10:11:28,REMWT,4010,,,hpmXRb,", siteKey);
            InjectMccRecord("PFEM1,043,2018/03/26 10:11:28,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", siteKey);
            InjectMccRecord("PFEM1,044,2018/03/26 10:11:49,LOGOUT,4010,Whitcombe Dana,,", siteKey);
            InjectMccRecord("PFEM1,045,2018/03/26 10:11:49,LOGOUT,4011,Hartley Sam,,", siteKey);
            InjectMccRecord("PFEM1,046,2018/03/26 10:15:49,LOGOUT,4012,Penrose Chris,,", siteKey);

            List<ConversationDetailSegment> results = GetConversationSummary().ToList();
            // The summary must hold exactly nine segments before their fields are checked one by
            // one.
            Assert.AreEqual(9, results.Count);
            AcdEmailWithMultipleHoldWorkTimer_ValidateCDR(results, "AcdEmailWithMultipleHoldWorkTimer_ValidateCDR");
        }
    }
}
