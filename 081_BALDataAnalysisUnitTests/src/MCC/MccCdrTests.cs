/*
 * Drives one web-chat contact through the MCC record pipeline for tenant 5 and checks the
 * conversation summaries it yields. The test first builds the media server, agent 4010, an agent
 * group, queue 3201 and the account codes. It then feeds a fixed, time-ordered script of records
 * through InjectMccRecord, and finally reads the summaries back and passes them to
 * AcdChat_ValidateCDR.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        [Test]
        public void AcdChat()
        {
            // The injected records pass a literal 5 rather than this constant, so changing the
            // tenant here needs the same change in every InjectMccRecord call.
            const int tenantID = 5;
            
            // The server's PKey is what ties queue 3201 to this web-chat server.
            var s = CreateMccMediaServer(tenantID, NodeTypes.MCCWebChat);

            // *** AGENT STOCK-TAKE ***
            //
            var a1 = CreateMccAgent(tenantID, 4010, "Alex", "Morgan");

            // The group holds agent 4010 and is attached to queue 3201, linking the agent named in
            // the records to the queue.
            var ag1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), tenantID, "001", "ag1", a1);

            // *** QUEUE STOCK-TAKE ***
            //
            CreateMccQueue(s.PKey, "3201", "Leon_Theremin", "CQ1", ag1);

            // *** ACOUNT CODE STOCK-TAKE ***
            //
            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);

            // *** SIMULATED CALL ***
            //

            // Inject the call

            InjectMccRecord("PFCH1,001,2018/03/14 10:24:03,REFRESHSTART,", 5);
            // The agent logs in, logs out at 10:25:44 and logs in again at 10:26:10, so two login
            // sessions exist before the chat arrives.
            InjectMccRecord("PFCH1,002,2018/03/14 10:24:37,LOGIN,4010,,,", 5);
            InjectMccRecord("PFCH1,003,2018/03/14 10:24:37,JOINGRP,4010,,,,", 5);
            InjectMccRecord("PFCH1,004,2018/03/14 10:25:44,LOGOUT,4010,Morgan Alex,,", 5);
            InjectMccRecord("PFCH1,005,2018/03/14 10:26:10,LOGIN,4010,,,", 5);
            InjectMccRecord("PFCH1,006,2018/03/14 10:26:10,JOINGRP,4010,,,,", 5);
            // Ticket e0YJcJR recurs in every later chat record and binds them into one contact.
            InjectMccRecord("PFCH1,007,2018/03/14 10:26:48,CLIENTMSGDETAIL,e0YJcJR,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>e0YJcJR</TicketId>,", 5);
            InjectMccRecord("PFCH1,008,2018/03/14 10:26:48,CLIENTMSGDETAIL,e0YJcJR,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>chatman@chatbot.org</Email>,", 5);
            InjectMccRecord("PFCH1,009,2018/03/14 10:26:49,QACDDELIVERED,3201,2018/03/14 10:26:49,Leon_Theremin,chatman@chatbot.org,0,e0YJcJR,NewCase,,NewCase,Queue,,ChatMan,chatman@chatbot.org,,,Chat Unit Test,2018/03/14 10:26:48", 5);
            // Ringing starts at 10:26:50 and ANSACD follows at 10:26:52, a 2-second ring.
            InjectMccRecord("PFCH1,010,2018/03/14 10:26:50,RINGACD,4010,3201,ChatMan,,e0YJcJR,1,", 5);
            InjectMccRecord("PFCH1,011,2018/03/14 10:26:50,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", 5);
            InjectMccRecord("PFCH1,012,2018/03/14 10:26:50,QACDCLEARED,3201,2018/03/14 10:26:49,Leon_Theremin,,0,e0YJcJR,ACDDelivered,Agent,4010,", 5);
            InjectMccRecord("PFCH1,013,2018/03/14 10:26:52,ANSACD,4010,3201,ChatMan,,e0YJcJR,", 5);
            // Five customer responses precede three agent responses on the same ticket.
            InjectMccRecord("PFCH1,014,2018/03/14 10:26:59,CUSTOMERRESPONSE,4010,3201,,,e0YJcJR,", 5);
            InjectMccRecord("PFCH1,015,2018/03/14 10:26:59,CUSTOMERRESPONSE,4010,3201,,,e0YJcJR,", 5);
            InjectMccRecord("PFCH1,016,2018/03/14 10:26:59,CUSTOMERRESPONSE,4010,3201,,,e0YJcJR,", 5);
            InjectMccRecord("PFCH1,017,2018/03/14 10:27:00,CUSTOMERRESPONSE,4010,3201,,,e0YJcJR,", 5);
            InjectMccRecord("PFCH1,018,2018/03/14 10:27:01,CUSTOMERRESPONSE,4010,3201,,,e0YJcJR,", 5);
            InjectMccRecord("PFCH1,019,2018/03/14 10:27:04,AGENTRESPONSE,4010,3201,,,e0YJcJR,", 5);
            InjectMccRecord("PFCH1,020,2018/03/14 10:27:05,AGENTRESPONSE,4010,3201,,,e0YJcJR,", 5);
            InjectMccRecord("PFCH1,021,2018/03/14 10:27:06,AGENTRESPONSE,4010,3201,,,e0YJcJR,", 5);
            // QCOMPLETE repeats the 10:26:48 arrival and the 10:26:52 answer times; from answer to
            // 10:27:34 is 42 seconds.
            InjectMccRecord("PFCH1,022,2018/03/14 10:27:34,QCOMPLETE,3201,2018/03/14 10:26:48,2018/03/14 10:26:52,ChatMan,,,e0YJcJR,,4010,AnsWithReply,Agent,4010,", 5);
            InjectMccRecord("PFCH1,023,2018/03/14 10:27:34,IDLE,4010,e0YJcJR,,", 5);
            InjectMccRecord("PFCH1,024,2018/03/14 10:27:34,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", 5);

            // This logout ends the second session about three minutes after the agent goes idle.
            InjectMccRecord("PFCH1,025,2018/03/14 10:30:45,LOGOUT,4010,Morgan Alex,,", 5);

            // Ensure correct number of call records have been generated
            //
            var cdrs = GetConversationSummary("").ToList();

            Assert.AreEqual(4, cdrs.Count);

            AcdChat_ValidateCDR(cdrs, "AcdChat");
        }
    }
}
