/*
 * Replays one web chat through the MCC record pipeline and checks the conversation summary it
 * produces. The chat is answered by agent 4010 from queue 3201, put on hold twice, and followed by
 * a 30-second work timer. The setup builds the devices and account codes that the injected records
 * refer to by number. The raw records are then injected in order. The resulting summary rows are
 * counted, and the list is passed to a validation method that checks each row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;

using jaltaRen.UnitTests.Common;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    /// <summary>
    /// Test the conversation detail summaries. These tests are designed to drive a manual clock 
    /// which is only advanced by MCC records that need preserve relative timing.
    /// </summary>
    public partial class MccCdrTests : GenericSipTestBase
    {
        #region /* RegularAcdHandled */

        [Test]
        public void AcdChatWitMultipleHoldhWorkTimer()
        {
            #region Setup

            // Passed to the media server, agent, group and every injected record, so all of them
            // share one source.
            const int SOURCE = 5;

            // The queue below is attached through this server's PKey, which places the chat queue
            // on a web chat node.
            var mms = CreateMccMediaServer(SOURCE, NodeTypes.MCCWebChat);

			// Agent 4010 is the number that every agent record below refers to.
			var bob = CreateMccAgent(
				SOURCE, 
				4010,
				"Dana",
				"Whitfield");

            // The agent group contains the single agent, so ACD routing from the queue can only
            // reach 4010.
            var ag1 = CreateAgentGroup(
                new Guid("3901A951-763E-405C-A2C9-066E898AD53B"),
                SOURCE,
                "001",
                "ag1",
                bob
                );

            // Queue number 3201 matches the queue field in the QACD, RINGACD and HOLDACD records.
            var cq1 = CreateMccQueue(
                mms.PKey,
                "3201",
                "Leon_Theremin",
                "CQ1",
                ag1);

            // Passed by ref, so cq1 may be replaced. The 30 matches the gap from SETWT at 11:53:23
            // to REMWT at 11:53:53.
            EnableWorkTimer(ref cq1, 30);

            // Registers account codes with a name and a boolean flag each.
            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);

            #endregion

            #region records

            // Timing traced from the records: ringing at 11:51:14 and answer at 11:51:20 give 6 s
            // of ringing. The first hold lasts from 11:51:36 to 11:51:52 (16 s) and the second
            // from 11:52:22 to 11:52:53 (31 s), for 47 s of hold in total. QCOMPLETE follows at
            // 11:53:23.
            InjectMccRecord("PFCH1,021,2018/03/26 11:51:07,LOGIN,4010,,,", SOURCE);
            InjectMccRecord("PFCH1,022,2018/03/26 11:51:07,JOINGRP,4010,,,,", SOURCE);
            InjectMccRecord("PFCH1,023,2018/03/26 11:51:12,CLIENTMSGDETAIL,jctyOc7,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>jctyOc7</TicketId>,", SOURCE);
            InjectMccRecord("PFCH1,024,2018/03/26 11:51:13,CLIENTMSGDETAIL,jctyOc7,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>chatman@chat.example</Email>,", SOURCE);
            InjectMccRecord("PFCH1,025,2018/03/26 11:51:14,QACDDELIVERED,3201,2018/03/26 11:51:14,Leon_Theremin,chatman@chat.example,0,jctyOc7,NewCase,,NewCase,Queue,,ChatMan,chatman@chat.example,,,Chatting,2018/03/26 11:51:12", SOURCE);
            InjectMccRecord("PFCH1,026,2018/03/26 11:51:14,RINGACD,4010,3201,ChatMan,,jctyOc7,1,", SOURCE);
            InjectMccRecord("PFCH1,027,2018/03/26 11:51:14,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", SOURCE);
            InjectMccRecord("PFCH1,028,2018/03/26 11:51:14,QACDCLEARED,3201,2018/03/26 11:51:14,Leon_Theremin,,0,jctyOc7,ACDDelivered,Agent,4010,", SOURCE);
            InjectMccRecord("PFCH1,029,2018/03/26 11:51:20,ANSACD,4010,3201,ChatMan,,jctyOc7,", SOURCE);
            InjectMccRecord("PFCH1,030,2018/03/26 11:51:27,AGENTRESPONSE,4010,3201,,,jctyOc7,", SOURCE);
            InjectMccRecord("PFCH1,031,2018/03/26 11:51:36,HOLDACD,4010,3201,,,jctyOc7,", SOURCE);
            InjectMccRecord("PFCH1,032,2018/03/26 11:51:47,CUSTOMERRESPONSE,4010,3201,,,jctyOc7,", SOURCE);
            InjectMccRecord("PFCH1,033,2018/03/26 11:51:52,HOLDRETRIEVE,4010,3201,,,jctyOc7,", SOURCE);
            InjectMccRecord("PFCH1,034,2018/03/26 11:51:52,AGENTRESPONSE,4010,3201,,,jctyOc7,", SOURCE);
            InjectMccRecord("PFCH1,035,2018/03/26 11:52:22,HOLDACD,4010,3201,,,jctyOc7,", SOURCE);
            InjectMccRecord("PFCH1,036,2018/03/26 11:52:53,HOLDRETRIEVE,4010,3201,,,jctyOc7,", SOURCE);
            InjectMccRecord("PFCH1,037,2018/03/26 11:53:23,QCOMPLETE,3201,2018/03/26 11:51:12,2018/03/26 11:51:20,ChatMan,,,jctyOc7,,4010,AnsWithReply,Agent,4010,", SOURCE);
            InjectMccRecord("PFCH1,038,2018/03/26 11:53:23,IDLE,4010,jctyOc7,,", SOURCE);
            InjectMccRecord("PFCH1,039,2018/03/26 11:53:23,SETWT,4010,jctyOc7,", SOURCE);
            InjectMccRecord("PFCH1,040,2018/03/26 11:53:53,REMWT,4010,,,jctyOc7,", SOURCE);
            InjectMccRecord("PFCH1,041,2018/03/26 11:53:53,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", SOURCE);
            InjectMccRecord("PFCH1,020,2018/03/26 11:54:53,LOGOUT,4010,Whitfield Dana,,", SOURCE);

            #endregion

            // The summary is materialised once, so the count and the validation see the same rows.
            var results = GetConversationSummary("").ToList();
            Assert.AreEqual(9, results.Count);

            // The test name is passed as a label to the shared validation.
            AcdChatWitMultipleHoldhWorkTimer_ValidateCDR(results, "AcdChatWitMultipleHoldhWorkTimer");
        }

        #endregion

    }
}
