/*
 * NUnit tests that replay a scripted sequence of MCC web-chat records against one queue and check
 * the per-period statistics it builds. Each test builds the same fixtures: a web-chat media
 * server, two agents, two agent groups and one queue linked only to the first group. It then
 * injects the records in timestamp order and reads back the interval keyed at 16:30. It compares
 * every counter against a full expected snapshot. The two tests share the opening records and
 * differ in how the single chat ticket moves between agents: agent to agent twice, or agent to
 * agent and then back through the queue.
 */
using System;
using NUnit.Framework;
using Rhino.Mocks;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Configuration;
using jaltaRen.UnitTests.Common;
using jaltaRen.UnitTests.Common.TestDevices;

namespace BAL.DataAnalysis.UnitTests.MCC
{

    /// <summary>
    /// The fixture factories and InjectMccRecord are called unqualified with no static imports, so
    /// they come from GenericSipTestBase; each test builds its own fixtures, so the two tests do
    /// not depend on each other's records.
    /// </summary>
    public class MccReportingTests : GenericSipTestBase
    {
        /// <summary>
        /// Tests a case where an agent responds to a chat, and is then transferred between agents.
        /// </summary>
        [Test]
        public void AcdChatWithTransferBetweenAgents()
        {
            #region Set up

            // The same offset value is passed to every factory call and to every injected record
            // in this test, so changing it in one place means changing it in all of them.
            var mccOffset = 5;

            // The queue below is created against this server's PKey, which ties the injected queue
            // records to a web-chat node.
            var mccMediaServer = CreateMccMediaServer(mccOffset, 
                NodeTypes.MCCWebChat);

            // The extensions 4010 and 4011 given here are the agent numbers that appear in the
            // LOGIN, RINGACD, ANSACD and QCOMPLETE records, so they must stay in step with the
            // record strings.
            var mccDani = CreateMccAgent(mccOffset, 4010, "Dana", "Whitfield");
            var mccSuzuki = CreateMccAgent(mccOffset, 4011, "Omar", "Castellan");

            // Fixed keys keep the groups identical across runs and across both tests. Both groups
            // carry the name "ag1" and differ only by code and member; only the first group,
            // holding agent 4010, is linked to the queue.
            var echoMccAgentGrp1PKey = new Guid("3901A951-763E-405C-A2C9-066E898AD53B");
            var echoMccAgentGrp1 = CreateAgentGroup(echoMccAgentGrp1PKey, mccOffset, "001", "ag1", mccDani);
            var echoMccAgentGrp2PKey = new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9");
            var echoMccAgentGrp2 = CreateAgentGroup(echoMccAgentGrp2PKey, mccOffset, "002", "ag1", mccSuzuki);

            // The records refer to this queue by the number 3201 and by the name Leon_Theremin, so
            // changing either here means changing the QACDDELIVERED, QACDCLEARED and QCOMPLETE
            // strings too.
            var mccQueue1 = CreateMccQueue(mccMediaServer.PKey, "3201", "Leon_Theremin", "CQ1", echoMccAgentGrp1);

            // Each record is a comma-separated line: source tag, a sequence number rising by one
            // per record, a timestamp, an event type, then event fields. They are injected
            // strictly in time order so that later events find the agent and chat state set up by
            // earlier ones.
            InjectMccRecord("PFCH1,034,2025/03/03 16:40:38,LOGIN,4010,,,", mccOffset);
            InjectMccRecord("PFCH1,035,2025/03/03 16:40:38,JOINGRP,4010,,,,", mccOffset);

            InjectMccRecord("PFCH1,036,2025/03/03 16:40:41,LOGIN,4011,,,", mccOffset);
            InjectMccRecord("PFCH1,037,2025/03/03 16:40:41,JOINGRP,4011,,,,", mccOffset);

            InjectMccRecord("PFCH1,038,2025/03/03 16:40:42,REFRESHSTART,", mccOffset);
            // Both client detail records carry the identifier nwjhqiq, which every later chat
            // record repeats, so the whole run is one chat ticket moving between agents.
            InjectMccRecord("PFCH1,039,2025/03/03 16:41:06,CLIENTMSGDETAIL,nwjhqiq,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>nwjhqiq</TicketId>,", mccOffset);
            InjectMccRecord("PFCH1,040,2025/03/03 16:41:06,CLIENTMSGDETAIL,nwjhqiq,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>visitor@chat.example</Email>,", mccOffset);
            // This is the only delivery to the queue in this test, which matches the expected
            // Offered and DeliveredToQueue of 1; its last field, 16:41:06, is the same time the
            // client detail arrived.
            InjectMccRecord("PFCH1,041,2025/03/03 16:41:08,QACDDELIVERED,3201,2025/03/03 16:41:08,Leon_Theremin,visitor@chat.example,0,nwjhqiq,NewCase,,NewCase,Queue,,ChatMan,visitor@chat.example,,,TransferTest2,2025/03/03 16:41:06", mccOffset);
            InjectMccRecord("PFCH1,042,2025/03/03 16:41:08,RINGACD,4010,3201,ChatMan,,nwjhqiq,1,", mccOffset);
            // Each busy flag set with this key is later removed with the same key when the agent
            // goes idle, bracketing every handling segment.
            InjectMccRecord("PFCH1,043,2025/03/03 16:41:08,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mccOffset);
            InjectMccRecord("PFCH1,044,2025/03/03 16:41:08,QACDCLEARED,3201,2025/03/03 16:41:08,Leon_Theremin,,0,nwjhqiq,ACDDelivered,Agent,4010,", mccOffset);
            // The first answered segment runs from this ANSACD at 16:41:13 to the QCOMPLETE at
            // 16:41:47, 34 seconds.
            InjectMccRecord("PFCH1,045,2025/03/03 16:41:13,ANSACD,4010,3201,ChatMan,,nwjhqiq,", mccOffset);
            InjectMccRecord("PFCH1,046,2025/03/03 16:41:17,AGENTRESPONSE,4010,3201,,,nwjhqiq,", mccOffset);
            
            // The agent, not the queue, is the transfer target here, one of the two agent
            // transfers that give TransferredToAnotherAgent = 2. This record's start 16:41:06 and
            // answer 16:41:13 give the 7 seconds expected in TotalTTAns.
            InjectMccRecord("PFCH1,047,2025/03/03 16:41:47,QCOMPLETE,3201,2025/03/03 16:41:06,2025/03/03 16:41:13,ChatMan,,,nwjhqiq,,4010,TransfFrom,Agent,4011,", mccOffset);
            InjectMccRecord("PFCH1,048,2025/03/03 16:41:47,IDLE,4010,nwjhqiq,,", mccOffset);
            InjectMccRecord("PFCH1,049,2025/03/03 16:41:47,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mccOffset);
            // The second agent is rung in the same second the first completes, with no new queue
            // delivery between them.
            InjectMccRecord("PFCH1,050,2025/03/03 16:41:47,RINGACD,4011,3201,ChatMan,,nwjhqiq,0,", mccOffset);
            InjectMccRecord("PFCH1,051,2025/03/03 16:41:47,SETMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mccOffset);
            // Second segment: answered at 16:41:53 and completed at 16:42:47, 54 seconds.
            InjectMccRecord("PFCH1,052,2025/03/03 16:41:53,ANSACD,4011,3201,ChatMan,,nwjhqiq,", mccOffset);
            InjectMccRecord("PFCH1,053,2025/03/03 16:41:59,AGENTRESPONSE,4011,3201,,,nwjhqiq,", mccOffset);
            InjectMccRecord("PFCH1,054,2025/03/03 16:42:01,CUSTOMERRESPONSE,4011,3201,,,nwjhqiq,", mccOffset);

            // Second agent-to-agent transfer, sending the chat back to 4010, which belongs to the
            // queue's linked group.
            InjectMccRecord("PFCH1,055,2025/03/03 16:42:47,QCOMPLETE,3201,2025/03/03 16:41:06,2025/03/03 16:41:53,ChatMan,,,nwjhqiq,,4011,TransfFrom,Agent,4010,", mccOffset);
            InjectMccRecord("PFCH1,056,2025/03/03 16:42:47,IDLE,4011,nwjhqiq,,", mccOffset);
            InjectMccRecord("PFCH1,057,2025/03/03 16:42:47,REMMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mccOffset);
            InjectMccRecord("PFCH1,058,2025/03/03 16:42:47,RINGACD,4010,3201,ChatMan,,nwjhqiq,0,", mccOffset);
            InjectMccRecord("PFCH1,059,2025/03/03 16:42:47,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mccOffset);
            // Third segment: answered at 16:42:53 and completed at 16:43:27, 34 seconds.
            InjectMccRecord("PFCH1,060,2025/03/03 16:42:53,ANSACD,4010,3201,ChatMan,,nwjhqiq,", mccOffset);
            InjectMccRecord("PFCH1,061,2025/03/03 16:42:59,AGENTRESPONSE,4010,3201,,,nwjhqiq,", mccOffset);
            InjectMccRecord("PFCH1,062,2025/03/03 16:43:01,CUSTOMERRESPONSE,4010,3201,,,nwjhqiq,", mccOffset);

            // This final completion has no transfer target and is marked AnsWithReply. Its start
            // field, 16:41:08, is the first delivery time, not the 16:41:06 carried by the earlier
            // completions.
            InjectMccRecord("PFCH1,063,2025/03/03 16:43:27,QCOMPLETE,3201,2025/03/03 16:41:08,2025/03/03 16:42:53,ChatMan,,,nwjhqiq,,4011,AnsWithReply,Agent,4010,", mccOffset);
            InjectMccRecord("PFCH1,064,2025/03/03 16:43:27,IDLE,4010,nwjhqiq,,", mccOffset);
            InjectMccRecord("PFCH1,065,2025/03/03 16:43:27,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mccOffset);

            // Both agents log out after the last completion, so every segment is closed before the
            // interval is read.
            InjectMccRecord("PFCH1,066,2025/03/03 16:43:46,LOGOUT,4010,Whitfield Dana,,", mccOffset);
            InjectMccRecord("PFCH1,067,2025/03/03 16:43:46,LOGOUT,4011,Castellan Omar,,", mccOffset);

            //    ===============================================================
            #endregion

            var testDate = new DateTime(2025, 3, 3, 16, 30, 00);

            // Every injected timestamp falls between 16:40 and 16:44, after this 16:30 key. The as
            // cast yields null if the interval is of another type, and that null is then handed to
            // the assertion.
            var queueByPeriodData = mccQueue1.IntervalData.GetCreateQueueInterval(testDate) as MCCChatQueueByPeriodData;

            // ACDCount and ExternalACDCount of 3 match the three answered segments, and
            // ExternalACDDuration, TotalTalk and HandledTotalDurationSecs of 122 are their lengths
            // 34 + 54 + 34. CompletedDurationSecs of 34 equals the final segment, 16:42:53 to
            // 16:43:27.
            Helper.AssertMccQueueByPeriodData(new TestMccQueueByPeriodData()
            {
                ACDCount = 3,
                AbandonCount = 0,
                AgentsTotalAvailableMannedTimeSecs = 0,
                AnsACDByAgentCount = 0,
                AnsACDByAgentDuration = 0,
                AnsBy1Count = 0,
                AnsBy2Count = 0,
                AnsBy3Count = 0,
                AnsBy4Count = 0,
                AnsweredByNotAnAgentInDB = 0,
                CallbackAbandoned = 0,
                CallbackAnswered = 0,
                CallbackHandled = 0,
                CallbackMaxRetriesExceeded = 0,
                CallbackNew = 0,
                CallbackOffered = 0,
                CallbackQueuePegged = false,
                CallbackRejected = 0,
                CallbackRequeued = 0,
                CallbackShortAbandon = 0,
                CallbackTotalTalkTime = 0,
                Completed = 1,
                CompletedDurationSecs = 34,
                ContinuingFromAnExistingCase = 0,
                DeliveredToQueue = 1,
                DNDCount = 0,
                DNDDuration = 0,
                ExternalACDCount = 3,
                ExternalACDDuration = 122,
                Handled = 1,
                HandledByFirstOrUnKnownAgentGroup = 1,
                HandledByFourthAgentGroup = 0,
                HandledByNotAnAgentAssocToThisQueue = 0,
                HandledBySecondAgentGroup = 0,
                HandledByThirdAgentGroup = 0,
                HandledTotalDurationSecs = 122,
                HoldACDByAgentCount = 0,
                HoldACDByAgentDuration = 0,
                HoldDurationSecs = 0,
                InterflowCount = 0,
                InterflowDuration = 0,
                InterflowedTotalDurationSecs = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                LastAgentsAvailable = -1,
                LastCallsWaiting = 0,
                LastLongestWaiting = 0,
                MaxAgents = 0,
                MaxAgentsActive = 0,
                MaxAgentsIdle = 0,
                MaxAgentsLoggedIn = 0,
                MaxAgentsMkBusy = 0,
                MaxAgentsSystemMkBusy = 0,
                MaxCW = 0,
                MaxLW = 0,
                MaxWaiting = 0,
                MaxWaitingTimeInSecs = 0,
                MinAgents = 0,
                MinAgentsLoggedIn = 0,
                MKBCount = 0,
                MKBDuration = 0,
                NoReply = 0,
                NumberOfExtensionAnsweredDIDCalls = 0,
                NumberOfExtensionExternalOutboundCalls = 0,
                Occupancy = 0,
                Offered = 1,
                ReadingTimeToAnswerSecs = 17,
                RepliedToCount = 0,
                RequeueCount = 0,
                ReQueued = 0,
                ServiceCount = 1,
                ShortAbandonCount = 0,
                ShortDurationCount = 0,
                ShortTalkCount = 0,
                TotalDurationSecsExtensionAnsweredDIDCalls = 0,
                TotalDurationSecsExtensionExternalOutboundCalls = 0,
                TotalTalk = 122,
                TotalTTAbd = 0,
                TotalTTAns = 7,
                TotalTTInt = 0,
                TransferredToAgentACDCount = 0,
                TransferredToAgentACDCountViaACDRT = 0,
                TransferredToAgentACDDuration = 0,
                TransferredToAgentHoldACDByAgentCount = 0,
                TransferredToAgentHoldACDByAgentDuration = 0,
                TransferredToAnotherAgent = 2,
                TransferredToAnotherQueue = 0,
                TransferredToNotAgentCount = 0,
                TransferredToNotAnAgentOrQueue = 0,
                TransferredToThisQueue = 0,
                UnavailableCount = 0,
                WkTimerByAgentCount = 0,
                WkTimerByAgentDuration = 0
            }, queueByPeriodData, "Queue 1");

        }

        /// <summary>
        /// Tests a case where an agent responds to a chat, and is then transferred between agents and 
        /// queues.
        /// </summary>
        [Test]
        public void AcdChatWithTransferBetweenAgentsAndQueue()
        {
            #region Set up

            // Same shared offset as in the first test; every call below must use it.
            var mccOffset = 5;

            var mccMediaServer = CreateMccMediaServer(mccOffset, 
                NodeTypes.MCCWebChat);

            // Same agents as in the first test, matching the extensions in the records below.
            var mccDani = CreateMccAgent(mccOffset, 4010, "Dana", "Whitfield");
            var mccSuzuki = CreateMccAgent(mccOffset, 4011, "Omar", "Castellan");

            // Same fixed group keys as the first test, again with only the first group linked to
            // the queue.
            var echoMccAgentGrp1PKey = new Guid("3901A951-763E-405C-A2C9-066E898AD53B");
            var echoMccAgentGrp1 = CreateAgentGroup(echoMccAgentGrp1PKey, mccOffset, "001", "ag1", mccDani);
            var echoMccAgentGrp2PKey = new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9");
            var echoMccAgentGrp2 = CreateAgentGroup(echoMccAgentGrp2PKey, mccOffset, "002", "ag1", mccSuzuki);

            // Queue 3201 is also the transfer target of the second completion below, so the chat
            // leaves and re-enters this same queue.
            var mccQueue1 = CreateMccQueue(mccMediaServer.PKey, "3201", "Leon_Theremin", "CQ1", echoMccAgentGrp1);

            // The records up to the first completion repeat the first test exactly, so any
            // difference in the expected counters comes from what happens after the chat reaches
            // agent 4011.
            InjectMccRecord("PFCH1,034,2025/03/03 16:40:38,LOGIN,4010,,,", mccOffset);
            InjectMccRecord("PFCH1,035,2025/03/03 16:40:38,JOINGRP,4010,,,,", mccOffset);

            InjectMccRecord("PFCH1,036,2025/03/03 16:40:41,LOGIN,4011,,,", mccOffset);
            InjectMccRecord("PFCH1,037,2025/03/03 16:40:41,JOINGRP,4011,,,,", mccOffset);

            InjectMccRecord("PFCH1,038,2025/03/03 16:40:42,REFRESHSTART,", mccOffset);
            InjectMccRecord("PFCH1,039,2025/03/03 16:41:06,CLIENTMSGDETAIL,nwjhqiq,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>nwjhqiq</TicketId>,", mccOffset);
            InjectMccRecord("PFCH1,040,2025/03/03 16:41:06,CLIENTMSGDETAIL,nwjhqiq,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>visitor@chat.example</Email>,", mccOffset);
            InjectMccRecord("PFCH1,041,2025/03/03 16:41:08,QACDDELIVERED,3201,2025/03/03 16:41:08,Leon_Theremin,visitor@chat.example,0,nwjhqiq,NewCase,,NewCase,Queue,,ChatMan,visitor@chat.example,,,TransferTest2,2025/03/03 16:41:06", mccOffset);
            InjectMccRecord("PFCH1,042,2025/03/03 16:41:08,RINGACD,4010,3201,ChatMan,,nwjhqiq,1,", mccOffset);
            InjectMccRecord("PFCH1,043,2025/03/03 16:41:08,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mccOffset);
            InjectMccRecord("PFCH1,044,2025/03/03 16:41:08,QACDCLEARED,3201,2025/03/03 16:41:08,Leon_Theremin,,0,nwjhqiq,ACDDelivered,Agent,4010,", mccOffset);
            InjectMccRecord("PFCH1,045,2025/03/03 16:41:13,ANSACD,4010,3201,ChatMan,,nwjhqiq,", mccOffset);
            InjectMccRecord("PFCH1,046,2025/03/03 16:41:17,AGENTRESPONSE,4010,3201,,,nwjhqiq,", mccOffset);

            // First segment, 16:41:13 to 16:41:47, 34 seconds, transferred to agent 4011. Its
            // start 16:41:06 and answer 16:41:13 give 7 seconds toward TotalTTAns.
            InjectMccRecord("PFCH1,047,2025/03/03 16:41:47,QCOMPLETE,3201,2025/03/03 16:41:06,2025/03/03 16:41:13,ChatMan,,,nwjhqiq,,4010,TransfFrom,Agent,4011,", mccOffset);
            InjectMccRecord("PFCH1,048,2025/03/03 16:41:47,IDLE,4010,nwjhqiq,,", mccOffset);
            InjectMccRecord("PFCH1,049,2025/03/03 16:41:47,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mccOffset);
            InjectMccRecord("PFCH1,050,2025/03/03 16:41:47,RINGACD,4011,3201,ChatMan,,nwjhqiq,0,", mccOffset);
            InjectMccRecord("PFCH1,051,2025/03/03 16:41:47,SETMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mccOffset);
            // Second segment starts here at 16:41:53 and ends with the queue transfer at 16:42:42,
            // 49 seconds.
            InjectMccRecord("PFCH1,052,2025/03/03 16:41:53,ANSACD,4011,3201,ChatMan,,nwjhqiq,", mccOffset);
            InjectMccRecord("PFCH1,053,2025/03/03 16:41:59,AGENTRESPONSE,4011,3201,,,nwjhqiq,", mccOffset);
            InjectMccRecord("PFCH1,054,2025/03/03 16:42:01,CUSTOMERRESPONSE,4011,3201,,,nwjhqiq,", mccOffset);

            // Unlike the first test, the target type here is Queue with number 3201, this same
            // queue. The expected TransferredToAnotherQueue and TransferredToThisQueue are both 1,
            // and TransferredToAnotherAgent drops to 1.
            InjectMccRecord("PFCH1,055,2025/03/03 16:42:42,QCOMPLETE,3201,2025/03/03 16:41:06,2025/03/03 16:41:53,ChatMan,,,nwjhqiq,,4011,TransfFrom,Queue,3201,", mccOffset);
            InjectMccRecord("PFCH1,056,2025/03/03 16:42:42,IDLE,4011,nwjhqiq,,", mccOffset);
            // The wrap timer set here for 4011 is removed by the REMWT record 30 seconds later, at
            // 16:43:12.
            InjectMccRecord("PFCH1,057,2025/03/03 16:42:42,SETWT,4011,nwjhqiq,", mccOffset);
            // Second delivery to the queue, marked TransfTo, which brings Offered and
            // DeliveredToQueue to 2. Its two embedded times, 16:41:42 and 16:41:10, differ from
            // the record's own 16:42:42 timestamp.
            InjectMccRecord("PFCH1,058,2025/03/03 16:42:42,QACDDELIVERED,3201,2025/03/03 16:41:42,Leon_Theremin,visitor@chat.example,0,nwjhqiq,TransfTo,,TransfTo,Queue,,ChatMan,visitor@chat.example,,,testo,2025/03/03 16:41:10", mccOffset);
            InjectMccRecord("PFCH1,059,2025/03/03 16:42:42,RINGACD,4010,3201,ChatMan,,nwjhqiq,1,", mccOffset);
            // The busy flag for 4010 is set one second after the ring, unlike the same-second
            // pairs elsewhere in these tests.
            InjectMccRecord("PFCH1,060,2025/03/03 16:42:43,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mccOffset);
            InjectMccRecord("PFCH1,061,2025/03/03 16:42:43,QACDCLEARED,3201,2025/03/03 16:42:42,Leon_Theremin,,0,nwjhqiq,ACDDelivered,Agent,4010,", mccOffset);
            // Third segment: answered at 16:42:47 and completed at 16:43:27, 40 seconds.
            InjectMccRecord("PFCH1,062,2025/03/03 16:42:47,ANSACD,4010,3201,ChatMan,,nwjhqiq,", mccOffset);
            InjectMccRecord("PFCH1,063,2025/03/03 16:42:51,AGENTRESPONSE,4010,3201,,,nwjhqiq,", mccOffset);

            // Replied to

            InjectMccRecord("PFCH1,064,2025/03/03 16:43:12,REMWT,4011,,,nwjhqiq,", mccOffset);
            // Agent 4011's busy flag is removed only here, together with the wrap timer, not at
            // its IDLE record, so 4011 stays flagged busy while 4010 handles the chat.
            InjectMccRecord("PFCH1,065,2025/03/03 16:43:12,REMMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mccOffset);

            // Final completion: its start 16:41:08 and answer 16:42:47 are 99 seconds apart, which
            // with the earlier 7 matches the expected TotalTTAns of 106.
            InjectMccRecord("PFCH1,066,2025/03/03 16:43:27,QCOMPLETE,3201,2025/03/03 16:41:08,2025/03/03 16:42:47,ChatMan,,,nwjhqiq,,4011,AnsWithReply,Agent,4010,", mccOffset);
            InjectMccRecord("PFCH1,067,2025/03/03 16:43:27,IDLE,4010,nwjhqiq,,", mccOffset);
            InjectMccRecord("PFCH1,068,2025/03/03 16:43:27,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mccOffset);

            // Both agents log out after the final completion, closing all three segments before
            // the interval is read.
            InjectMccRecord("PFCH1,069,2025/03/03 16:43:46,LOGOUT,4010,Whitfield Dana,,", mccOffset);
            InjectMccRecord("PFCH1,070,2025/03/03 16:43:46,LOGOUT,4011,Castellan Omar,,", mccOffset);

            //    ===============================================================
            #endregion

            var testDate = new DateTime(2025, 3, 3, 16, 30, 00);
            // The same 16:30 interval as in the first test, since these records also fall between
            // 16:40 and 16:44.
            var queueByPeriodData = mccQueue1.IntervalData.GetCreateQueueInterval(testDate) as MCCChatQueueByPeriodData;

            // ExternalACDDuration, TotalTalk and HandledTotalDurationSecs of 123 are the segment
            // lengths 34 + 49 + 40. CompletedDurationSecs of 74 equals 34 + 40, the first and last
            // segments, leaving out the 49-second segment that ended in the queue transfer.
            Helper.AssertMccQueueByPeriodData(new TestMccQueueByPeriodData()
            {
                ACDCount = 3,
                AbandonCount = 0,
                AgentsTotalAvailableMannedTimeSecs = 0,
                AnsACDByAgentCount = 0,
                AnsACDByAgentDuration = 0,
                AnsBy1Count = 0,
                AnsBy2Count = 0,
                AnsBy3Count = 0,
                AnsBy4Count = 0,
                AnsweredByNotAnAgentInDB = 0,
                CallbackAbandoned = 0,
                CallbackAnswered = 0,
                CallbackHandled = 0,
                CallbackMaxRetriesExceeded = 0,
                CallbackNew = 0,
                CallbackOffered = 0,
                CallbackQueuePegged = false,
                CallbackRejected = 0,
                CallbackRequeued = 0,
                CallbackShortAbandon = 0,
                CallbackTotalTalkTime = 0,
                Completed = 2,
                CompletedDurationSecs = 74,
                ContinuingFromAnExistingCase = 0,
                DeliveredToQueue = 2,
                DNDCount = 0,
                DNDDuration = 0,
                ExternalACDCount = 3,
                ExternalACDDuration = 123,
                Handled = 2,
                HandledByFirstOrUnKnownAgentGroup = 2,
                HandledByFourthAgentGroup = 0,
                HandledByNotAnAgentAssocToThisQueue = 0,
                HandledBySecondAgentGroup = 0,
                HandledByThirdAgentGroup = 0,
                HandledTotalDurationSecs = 123,
                HoldACDByAgentCount = 0,
                HoldACDByAgentDuration = 0,
                HoldDurationSecs = 0,
                InterflowCount = 0,
                InterflowDuration = 0,
                InterflowedTotalDurationSecs = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                LastAgentsAvailable = -1,
                LastCallsWaiting = 0,
                LastLongestWaiting = 0,
                MaxAgents = 0,
                MaxAgentsActive = 0,
                MaxAgentsIdle = 0,
                MaxAgentsLoggedIn = 0,
                MaxAgentsMkBusy = 0,
                MaxAgentsSystemMkBusy = 0,
                MaxCW = 0,
                MaxLW = 0,
                MaxWaiting = 0,
                MaxWaitingTimeInSecs = 0,
                MinAgents = 0,
                MinAgentsLoggedIn = 0,
                MKBCount = 0,
                MKBDuration = 0,
                NoReply = 0,
                NumberOfExtensionAnsweredDIDCalls = 0,
                NumberOfExtensionExternalOutboundCalls = 0,
                Occupancy = 0,
                Offered = 2,
                ReadingTimeToAnswerSecs = 16,
                RepliedToCount = 0,
                RequeueCount = 0,
                ReQueued = 0,
                ServiceCount = 1,
                ShortAbandonCount = 0,
                ShortDurationCount = 0,
                ShortTalkCount = 0,
                TotalDurationSecsExtensionAnsweredDIDCalls = 0,
                TotalDurationSecsExtensionExternalOutboundCalls = 0,
                TotalTalk = 123,
                TotalTTAbd = 0,
                TotalTTAns = 106,
                TotalTTInt = 0,
                TransferredToAgentACDCount = 0,
                TransferredToAgentACDCountViaACDRT = 0,
                TransferredToAgentACDDuration = 0,
                TransferredToAgentHoldACDByAgentCount = 0,
                TransferredToAgentHoldACDByAgentDuration = 0,
                TransferredToAnotherAgent = 1,
                TransferredToAnotherQueue = 1,
                TransferredToNotAgentCount = 0,
                TransferredToNotAnAgentOrQueue = 0,
                TransferredToThisQueue = 1,
                UnavailableCount = 0,
                WkTimerByAgentCount = 0,
                WkTimerByAgentDuration = 0
            }, queueByPeriodData, "Queue 1");

        }
    }
}
