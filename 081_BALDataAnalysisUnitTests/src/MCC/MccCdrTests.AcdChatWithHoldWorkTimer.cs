/*
 * Builds one webchat queue with a single agent and the work timer turned on, then injects a
 * sequence of MCC records for one chat: login, delivery, ringing, answer, a hold and retrieve,
 * completion, a work-timer period, and logout. The linked conversation summary is then read back
 * and must hold exactly seven entries. Those entries go to a shared validation helper for the
 * detailed checks.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;
using System.Linq;
using System;


namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {

        [Test]
        public void AcdChatWithHoldWorkTimer()
        {
            // This unit number goes to every create and inject call, so all devices and records
            // belong to the same unit.
            int unit = 5;

            // The media server's PKey is what ties the queue built below to this webchat server.
            MCCMediaServer media = base.CreateMccMediaServer(unit, jaltaRen.BAL.NodeTypes.MCCWebChat);
            MCCAgent agent = base.CreateMccAgent(unit, 4010, "Alex", "Morgan");
            // The group holds agent 4010, and queue 3201 is built over that group, so RINGACD and
            // ANSACD can refer to 4010 and 3201 together.
            AgentGrp agentGrp = base.CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), unit, "001", "ag1", agent);
            MCCQueue acdQueue = base.CreateMccQueue(media.PKey, "3201", "Leon_Theremin", "CQ1", agentGrp);
            // The queue is passed by ref, so the call may replace the local reference that the
            // test keeps.
            base.EnableWorkTimer(ref acdQueue);


            // The last argument is true for the first four codes and false for the last two.
            base.CreateAccountCode("-1", "Non Compliant", true);
            base.CreateAccountCode("1", "Dog Meat", true);
            base.CreateAccountCode("2", "Fake News", true);
            base.CreateAccountCode("3", ": )", true);
            base.CreateAccountCode("4", "Bank Account", false);
            base.CreateAccountCode("5", "Account Dracula", false);

            // REFRESHSTART
            base.InjectMccRecord("PFCH1,001,2018/03/26 11:45:09,REFRESHSTART,", unit);
            // Login
            base.InjectMccRecord("PFCH1,002,2018/03/26 11:45:22,LOGIN,4010,,,", unit);
            // Agent 4010 logs in and joins the group in the same second, before any chat arrives.
            base.InjectMccRecord("PFCH1,003,2018/03/26 11:45:22,JOINGRP,4010,,,,", unit);
            // Chat coming in from its prelude to ringing and answered
            base.InjectMccRecord("PFCH1,004,2018/03/26 11:47:19,CLIENTMSGDETAIL,xJjFLLd,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>xJjFLLd</TicketId>,", unit);
            // Every chat record from here on carries ticket xJjFLLd, the shared key for its
            // detail, queue and agent records.
            base.InjectMccRecord("PFCH1,005,2018/03/26 11:47:19,CLIENTMSGDETAIL,xJjFLLd,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>chatman@chatbot.example</Email>,", unit);
            base.InjectMccRecord("PFCH1,006,2018/03/26 11:47:21,QACDDELIVERED,3201,2018/03/26 11:47:21,Leon_Theremin,chatman@chatbot.example,0,xJjFLLd,NewCase,,NewCase,Queue,,ChatMan,chatman@chatbot.example,,,chatting,2018/03/26 11:47:19", unit);
            base.InjectMccRecord("PFCH1,007,2018/03/26 11:47:22,RINGACD,4010,3201,ChatMan,,xJjFLLd,1,", unit);
            // This GUID reappears on REMMKBSY below, pairing the busy-set with its removal.
            base.InjectMccRecord("PFCH1,008,2018/03/26 11:47:29,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", unit);
            base.InjectMccRecord("PFCH1,009,2018/03/26 11:47:30,QACDCLEARED,3201,2018/03/26 11:47:21,Leon_Theremin,,0,xJjFLLd,ACDDelivered,Agent,4010,", unit);
            base.InjectMccRecord("PFCH1,010,2018/03/26 11:47:38,ANSACD,4010,3201,ChatMan,,xJjFLLd,", unit);
            // Caller/customer types something.
            base.InjectMccRecord("PFCH1,011,2018/03/26 11:47:55,AGENTRESPONSE,4010,3201,,,xJjFLLd,",unit);
            // Agent puts chat on hold
            base.InjectMccRecord("PFCH1,012,2018/03/26 11:48:23,HOLDACD,4010,3201,,,xJjFLLd,",unit);
            // Agent retrieves chat from hold
            base.InjectMccRecord("PFCH1,013,2018/03/26 11:48:54,HOLDRETRIEVE,4010,3201,,,xJjFLLd,",unit);
            // Chat completing and corresponding agent record
            base.InjectMccRecord("PFCH1,014,2018/03/26 11:49:41,QCOMPLETE,3201,2018/03/26 11:47:19,2018/03/26 11:47:38,ChatMan,,,xJjFLLd,,4010,AnsWithReply,Agent,4010,", unit);
            // QCOMPLETE, IDLE and SETWT all have the same timestamp, so the work timer starts
            // exactly when the chat completes.
            base.InjectMccRecord("PFCH1,015,2018/03/26 11:49:41,IDLE,4010,xJjFLLd,,", unit);
            base.InjectMccRecord("PFCH1,016,2018/03/26 11:49:41,SETWT,4010,xJjFLLd,", unit);
            // Some query of the system status which updates SystemRecordManager<AgentChange>.
            base.InjectMccRecord("PFCH1,017,2018/03/26 11:50:09,REFRESHSTART,", unit);
            // REMWT comes 30 seconds after SETWT (11:49:41 to 11:50:11) and carries the same
            // ticket.
            base.InjectMccRecord("PFCH1,018,2018/03/26 11:50:11,REMWT,4010,,,xJjFLLd,", unit);
            base.InjectMccRecord("PFCH1,019,2018/03/26 11:50:11,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", unit);
            // Agent logs out for the day.
            base.InjectMccRecord("PFCH1,020,2018/03/26 11:53:27,LOGOUT,4010,Morgan Alex,,", unit);

            // The whole summary is requested with an empty string as the argument.
            var linking = base.GetConversationSummary("");
            var cdr = linking.ToList();
            // Exactly seven linked records are expected from this record sequence.
            Assert.AreEqual(7, cdr.Count);
            AcdChatWithHoldWorkTimer_ValidateCDR(cdr, "AcdChatWithHoldWorkTimer");
        }
    }
}
