/*
 * Drives one email through the MCC record stream and checks the conversation summary built from
 * it. Setup registers an email media server, agent 4010 in group ag1, queue 3101 with a 30-second
 * work timer, and six account codes. The injected records then follow ticket Jv6a1G: queued,
 * offered, answered, parked, agent logout and login, park refresh and retrieve, completion and
 * work timer, and final logouts. The summary must hold exactly seven segments, and those segments
 * go to a separate validation method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {

        [Test]
        public void AcdEmailWithParkWorkTimer()
        {
            // Every setup call and every injected record uses this server key, so they all belong
            // to one server.
            int e1ServerPKey = 3;

            #region Setup

            var ms = CreateMccMediaServer(e1ServerPKey, NodeTypes.MCCEmail);
            var a2 = CreateMccAgent(e1ServerPKey, 4010, "Alex", "Morgan");
            var ag1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), e1ServerPKey, "001", "ag1", a2);
            var q1 = CreateMccQueue(ms.PKey, "3101", string.Empty, "EQ1", ag1);
            // The timer length is 30, which matches the gap from SETWT at 10:15:22 to REMWT at
            // 10:15:52.
            EnableWorkTimer(ref q1, 30);

            // Four codes pass true and two pass false as the third argument.
            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);
            #endregion

            //Agent Login
            InjectMccRecord("PFEM1,047,2018/03/26 10:12:14,LOGIN,4010,ES GUI App,,", e1ServerPKey);
            // Agents 4011 and 4012 log in and out, but no agent records are created for them and
            // they never join ag1.
            InjectMccRecord("PFEM1,048,2018/03/26 10:12:14,LOGIN,4011,ES GUI App,,", e1ServerPKey);
            InjectMccRecord("PFEM1,049,2018/03/26 10:12:14,LOGIN,4012,ES GUI App,,", e1ServerPKey);

            // agent joins group ag1
            InjectMccRecord("PFEM1,050,2018/03/26 10:12:21,JOINGRP,4010,ServiceLogin,10.47.22.131:64061,3901a951-763e-405c-a2c9-066e898ad53b,", e1ServerPKey);

            //Email Queued
            InjectMccRecord("PFEM1,051,2018/03/26 10:12:44,CLIENTMSGDETAIL,Jv6a1G,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>Jv6a1G</TicketId>,", e1ServerPKey);
            // Both detail records and the queue delivery share ticket Jv6a1G, which later records
            // use to refer to the same email.
            InjectMccRecord("PFEM1,052,2018/03/26 10:12:44,CLIENTMSGDETAIL,Jv6a1G,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>alex.morgan@example.com</Email>,", e1ServerPKey);
            InjectMccRecord("PFEM1,053,2018/03/26 10:12:44,QACDDELIVERED,3101,2018/03/26 10:12:44,,alex.morgan@example.com,0,Jv6a1G,NewCase,,NewCase,Queue,,Alex Morgan,alex.morgan@example.com,,alex.home@example.com,Park Test [CSE: 0hgdYY TKT: Jv6a1G],2018/03/26 10:12:44", e1ServerPKey);

            //Agent1 gets email
            InjectMccRecord("PFEM1,054,2018/03/26 10:12:45,RINGACD,4010,3101,Alex Morgan,,Jv6a1G,1,", e1ServerPKey);
            InjectMccRecord("PFEM1,055,2018/03/26 10:12:45,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", e1ServerPKey);
            // The queue leg clears with ACDDelivered to agent 4010 in the same second the agent is
            // offered the email.
            InjectMccRecord("PFEM1,056,2018/03/26 10:12:45,QACDCLEARED,3101,2018/03/26 10:12:44,,,0,Jv6a1G,ACDDelivered,Agent,4010,", e1ServerPKey);

            // Agent 1 answers
            InjectMccRecord("PFEM1,057,2018/03/26 10:12:50,ANSACD,4010,3101,Alex Morgan,,Jv6a1G,", e1ServerPKey);

            // Agent 1 sends email to Park
            InjectMccRecord("PFEM1,058,2018/03/26 10:13:20,EMAILPARK,4010,3101,,,Jv6a1G,", e1ServerPKey);
            // The agent logs out in the same second the email is parked.
            InjectMccRecord("PFEM1,059,2018/03/26 10:13:20,LOGOUT,4010,Morgan Alex,,", e1ServerPKey);

            // Agent 1 is refreshed and retrieves email from park
            InjectMccRecord("PFEM1,060,2018/03/26 10:14:33,LOGIN,4010,,,", e1ServerPKey);
            InjectMccRecord("PFEM1,061,2018/03/26 10:14:33,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", e1ServerPKey);
            InjectMccRecord("PFEM1,062,2018/03/26 10:14:33,JOINGRP,4010,,,,", e1ServerPKey);
            // The 73 equals the time parked, from 10:13:20 to this record at 10:14:33.
            InjectMccRecord("PFEM1,063,2018/03/26 10:14:33,PARKREFRESH,4010,3101,,,Jv6a1G,2018/03/26 10:13:20,73,", e1ServerPKey);
            // The retrieve comes five seconds after the refresh, on the same ticket.
            InjectMccRecord("PFEM1,064,2018/03/26 10:14:38,HOLDRETRIEVE,4010,3101,,,Jv6a1G,", e1ServerPKey);

            // This record carries no agent, queue or ticket fields.
            InjectMccRecord("PFEM1,065,2018/03/26 10:15:00,REFRESHSTART,", e1ServerPKey);

            //Agent1 completes email and goes into work timer
            InjectMccRecord("PFEM1,066,2018/03/26 10:15:22,QCOMPLETE,3101,2018/03/26 10:12:44,2018/03/26 10:12:50,Alex Morgan,,,Jv6a1G,,4010,AnsWithReply,Agent,4010,",
                e1ServerPKey);
            // Idle and the work timer start in the same second as the completion.
            InjectMccRecord("PFEM1,067,2018/03/26 10:15:22,IDLE,4010,Jv6a1G,,", e1ServerPKey);
            InjectMccRecord("PFEM1,068,2018/03/26 10:15:22,SETWT,4010,Jv6a1G,", e1ServerPKey);

            // Removed 30 seconds after SETWT, the length set on the queue.
            InjectMccRecord("PFEM1,069,2018/03/26 10:15:52,REMWT,4010,,,Jv6a1G,", e1ServerPKey);
            InjectMccRecord("PFEM1,070,2018/03/26 10:15:52,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", e1ServerPKey);

            InjectMccRecord("PFEM1,071,2018/03/26 10:16:23,LOGOUT,4010,Morgan Alex,,", e1ServerPKey);
            InjectMccRecord("PFEM1,072,2018/03/26 10:16:23,LOGOUT,4011,Taylor Sam,,", e1ServerPKey);
            InjectMccRecord("PFEM1,073,2018/03/26 10:19:23,LOGOUT,4012,Reed Casey,,", e1ServerPKey);

            // The summary is built from every record injected above.
            var cdrSegments = GetConversationSummary().ToList();
            // The count check comes before the detailed validation.
            Assert.AreEqual(7, cdrSegments.Count);

            AcdEmailWithParkWorkTimer_ValidateCDR(cdrSegments);
        }
    }
}
