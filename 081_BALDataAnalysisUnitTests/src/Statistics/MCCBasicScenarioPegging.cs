/*
 * Replays hand-written SMDR record lines and checks how MCC queue interval data, queue totals,
 * spectrum data, agent shift statistics, agent availability and conversation tracking are pegged.
 * Each line is comma-separated: source name, sequence number, timestamp and event keyword come
 * first, followed by event fields such as agent number, queue number and a ticket id that ties the
 * lines of one contact together. Most tests feed lines one at a time with InjectSmdrRecord. A few
 * use parseAndQueueTransaction and then executePendingTransactionsNow, so several lines run
 * together in the order they were queued. The second argument goes with the queue under test: "1"
 * with the email queues, "2" with the chat queues and "3" with the SMS queue. The expected counts
 * and durations follow from the timestamps in the lines, so changing a time changes the numbers
 * the tests assert.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.UnitTests.Common;
using System;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    /// <summary>
    /// Tests read the queues, agents and m_stats supplied through MCCTesterBase, build each
    /// scenario purely from record lines, and assert on those members once the lines have been
    /// processed.
    /// </summary>
    [TestFixture]
    public class MCCBasicScenarioPegging : MCCTesterBase
    {
        #region PFEM1
        /// <summary>
        /// Walks one email ticket through login, delivery, ring, answer, NoReply completion and
        /// idle, then checks both the queue's interval and the agent's current shift. Every
        /// expected duration is a difference between two timestamps in the lines below.
        /// </summary>
        [Test]
        public void TestMCCEmailNoReplyQueueStatsShiftStats()
        {
            // "1" is the argument used with emailQueue1 and emailAgent1 throughout this file.
            string queueArgs = "1";

            #region setup
            //notice different sequence numbers for actual calls, which start with 001 for each file
            DateTime expectedTime = new DateTime(2013, 4, 29, 10, 00, 00);
            // when agent is FODLIN and does not log in, what would typically log him in is the REFRESHSTART. 
            string s = "PFEM1,001,2013/04/29 10:00:00,REFRESHSTART,";
            // A REFRESHSTART at 10:00:00 with no LOGIN leaves the agent counted as logged out,
            // which the next assertion checks.
            InjectSmdrRecord(s, queueArgs);

            Assert.AreEqual(1, ((Queue)emailQueue1).QueueNow.LoggedOut.Count);


            // Let's get our agent in the queue.
            //NOTE: because we start in a login state, the call sequence must start where the last ave state sequence
            //is different from the settings sequence.  However, we no longer load a next sequence into the queues'
            //setting mgrs. I'm not sure what I'm talking about but in that scenario I know that this starts at state and not atSeq01.
            s = "PFEM1,002,2013/04/29 10:10:00,LOGIN,1001,sam,10.1.3.121:64715,";
            // LOGIN at 10:10:00 opens the shift. The expected ShiftDuration of 60 runs from here
            // to the IDLE at 10:11:00.
            InjectSmdrRecord(s, queueArgs);

            // The agent becomes Idle and is counted in QueueNow.Idle only after JOINGRP. Its
            // timestamp, 10:10:00, is also where the 11 seconds of IdleDurationSecs begin.
            s = "PFEM1,005,2013/04/29 10:10:00,JOINGRP,1001,sam,10.1.3.121:64715,102,";
            InjectSmdrRecord(s, queueArgs);

            Assert.AreEqual(AgentStates.Idle, ((Agent)emailAgent1).GetOverridingState(), String.Format("Agent state should be Idle, was {0}", ((Agent)emailAgent1).GetOverridingState()));
            Assert.AreEqual(1, ((Queue)emailQueue1).QueueNow.Idle.Count);

            // inject an call and get our agent to answer it
            s = "PFEM1,003,2013/04/29 10:10:10,QACDDELIVERED,P101,2013/04/29 10:10:10,,agent.one@mail.example (Sam Carter),0,p5wxDN,NewCase,,NewCase,Queue,,agent.one@mail.example (Sam Carter),agent.one@mail.example (Sam Carter),email Queue,customer.one@mail.example (customer.one@mail.example),test 1";
            // Delivery at 10:10:10 to queue P101 for ticket p5wxDN. This is the start of the 20
            // seconds later expected in TotalTTAns: 10:10:30 minus 10:10:10.
            InjectSmdrRecord(s, queueArgs);
            Assert.AreEqual(1, ((Queue)emailQueue1).QueueNow.CW, String.Format("Should have 1 call waiting. Actual: {0}", ((Queue)emailQueue1).QueueNow.CW));

            // RINGACD at 10:10:11 ends the idle stretch (10:10:11 minus 10:10:00 gives 11 seconds)
            // and starts ringing, which lasts until the answer at 10:10:30, giving 19 seconds.
            s = "PFEM1,004,2013/04/29 10:10:11,RINGACD,1001,P101,agent.one@mail.example (Sam Carter),,p5wxDN,";
            InjectSmdrRecord(s, queueArgs);

            // CLEARED means picked up by agent.
            s = "PFEM1,005,2013/04/29 10:10:11,QACDCLEARED,P101,2013/04/29 10:10:10,,,0,p5wxDN,ACDDelivered,Queue,,";
            // With reason ACDDelivered, the clear leaves the agent in Ringing, not yet ACD, and
            // brings the queue's CW from 1 back to 0.
            InjectSmdrRecord(s, queueArgs);

            Assert.AreEqual(AgentStates.Ringing, ((Agent)emailAgent1).GetOverridingState(), String.Format("Agent state should be Ringing, was {0}", ((Agent)emailAgent1).GetOverridingState()));
            Assert.AreEqual(0, ((Queue)emailQueue1).QueueNow.CW, String.Format("Should have 0 calls waiting. Actual: {0}", ((Queue)emailQueue1).QueueNow.CW));

            // ANSACD at 10:10:30 moves the agent to ACD. This timestamp starts the 30 seconds of
            // ACD and handled time.
            s = "PFEM1,006,2013/04/29 10:10:30,ANSACD,1001,P101,agent.one@mail.example (Sam Carter),,p5wxDN,";
            InjectSmdrRecord(s, queueArgs);

            Assert.AreEqual(AgentStates.ACD, ((Agent)emailAgent1).GetOverridingState(), String.Format("Agent state should be ACD, was {0}", ((Agent)emailAgent1).GetOverridingState()));
            Assert.AreEqual(1, ((Queue)emailQueue1).QueueNow.ACD.Count);

            // complete the ticket - NoReply
            s = "PFEM1,007,2013/04/29 10:11:00,QCOMPLETE,P101,2013/04/29 10:10:10,2013/04/29 10:10:30,agent.one@mail.example (Sam Carter),,,p5wxDN,,1001,NoReplyAns,Agent,1001,";
            // The completion carries the delivery time (10:10:10), the answer time (10:10:30),
            // agent 1001 and the NoReplyAns disposition. The test expects this one ticket to show
            // as exactly one offered and one answered in the queue totals.
            InjectSmdrRecord(s, queueArgs);
            Assert.AreEqual(1, ((Queue)emailQueue1).QueueTotals.Answered);
            Assert.AreEqual(1, ((Queue)emailQueue1).QueueTotals.Offered);

            // idle our agent
            s = "PFEM1,008,2013/04/29 10:11:00,IDLE,1001,p5wxDN,,";
            // IDLE shares the completion's timestamp, so no time passes between ending the ACD and
            // returning to Idle.
            InjectSmdrRecord(s, queueArgs);

            Assert.AreEqual(AgentStates.Idle, ((Agent)emailAgent1).GetOverridingState(), String.Format("Agent state should be Idle, was {0}", ((Agent)emailAgent1).GetOverridingState()));
            #endregion ////// test queue and agent pegging here ----

            #region CHECK PEGGING
            // The period keyed 10:00:00 must hold every event from 10:10:10 to 10:11:00 for these
            // assertions to pass.
            MCCQueueByPeriodData interval = (MCCQueueByPeriodData)((Queue)emailQueue1).IntervalData.GetCreateInterval(expectedTime) as MCCQueueByPeriodData;
            Assert.AreEqual(1, interval.Handled);
            Assert.AreEqual(1, interval.Completed);
            Assert.AreEqual(1, interval.DeliveredToQueue);
            // 30 seconds is the span from the answer at 10:10:30 to the completion at 10:11:00.
            // Handled time on the next line uses the same span.
            Assert.AreEqual(30, interval.CompletedDurationSecs);
            Assert.AreEqual(30, interval.HandledTotalDurationSecs);
            // NoReply counts the single NoReplyAns completion. It is in addition to Completed, not
            // instead of it.
            Assert.AreEqual(1, interval.NoReply);
            // 20 seconds is the delivery-to-answer gap: 10:10:30 minus 10:10:10.
            Assert.AreEqual(20, interval.TotalTTAns);

            // The same ticket is checked from the agent's side. Its shift counters must agree with
            // the queue interval above: 1 ACD, 30 seconds.
            MCCAgentShift shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
            Assert.AreEqual(1, shift.ACDCount);
            Assert.AreEqual(30, shift.ACDDuration);
            Assert.AreEqual(1, shift.CompletedCount);
            Assert.AreEqual(1, shift.HandledCount);
            Assert.AreEqual(30, shift.CompletedTotalDurationSecs);
            Assert.AreEqual(30, shift.HandledTotalDurationSecs);
            Assert.AreEqual(1, shift.NoReply);
            // 11 seconds covers only 10:10:00 to 10:10:11. The idle stretch that starts at
            // 10:11:00 adds nothing, because the scenario ends at that second.
            Assert.AreEqual(11, shift.IdleDurationSecs);
            Assert.AreEqual(1, shift.RingingACDCount);
            // 19 seconds is the ring from 10:10:11 to the answer at 10:10:30. The single RINGACD
            // line gives RingingACDCount 1.
            Assert.AreEqual(19, shift.RingingACDDuration);
            // 60 seconds runs from LOGIN at 10:10:00 to the last agent event at 10:11:00.
            Assert.AreEqual(60, shift.ShiftDuration);
            #endregion

        }
        #endregion
        #region PFSM1
        /// <summary>
        /// Repeats the email NoReply flow against the SMS queue, dated 2013/04/30, on queue P301
        /// with argument "3". It checks only the queue interval, not the agent shift.
        /// </summary>
        [Test]
        public void TestMCCSMSNoReplyQueueStatsShiftStats()
        {
            // "3" goes with smsQueue1 and smsAgent1.
            string queueArgs = "3";

            #region setup
            DateTime expectedTime = new DateTime(2013, 4, 30, 10, 00, 00);
            // when agent is FODLIN and does not log in, what would typically log him in is the REFRESHSTART. 
            string s = "PFSM1,001,2013/04/30 10:00:00,REFRESHSTART,";
            // As in the email test, REFRESHSTART without a LOGIN should leave one agent logged out
            // on the SMS queue.
            InjectSmdrRecord(s, queueArgs);

            Assert.AreEqual(1, ((Queue)smsQueue1).QueueNow.LoggedOut.Count);


            // Let's get our agent in the queue.
            s = "PFSM1,002,2013/04/30 10:10:00,LOGIN,1001,sam,10.1.3.121:64715,";
            InjectSmdrRecord(s, queueArgs);

            s = "PFSM1,005,2013/04/30 10:10:00,JOINGRP,1001,sam,10.1.3.121:64715,102,";
            InjectSmdrRecord(s, queueArgs);

            Assert.AreEqual(AgentStates.Idle, ((Agent)smsAgent1).GetOverridingState(), String.Format("Agent state should be Idle, was {0}", ((Agent)smsAgent1).GetOverridingState()));
            Assert.AreEqual(1, ((Queue)smsQueue1).QueueNow.Idle.Count);

            // inject an call and get our agent to answer it
            s = "PFSM1,003,2013/04/30 10:10:10,QACDDELIVERED,P301,2013/04/30 10:10:10,,agent.one@mail.example (Sam Carter),0,p5wxDN,NewCase,,NewCase,Queue,,agent.one@mail.example (Sam Carter),agent.one@mail.example (Sam Carter),email Queue,customer.one@mail.example (customer.one@mail.example),test 1";
            // Delivery at 10:10:10. With the answer at 10:10:30, this gives the 20 seconds of
            // TotalTTAns asserted below.
            InjectSmdrRecord(s, queueArgs);
            Assert.AreEqual(1, ((Queue)smsQueue1).QueueNow.CW, String.Format("Should have 1 call waiting. Actual: {0}", ((Queue)smsQueue1).QueueNow.CW));

            s = "PFSM1,004,2013/04/30 10:10:11,RINGACD,1001,P301,agent.one@mail.example (Sam Carter),,p5wxDN,";
            InjectSmdrRecord(s, queueArgs);

            // CLEARED means picked up by agent.
            s = "PFSM1,005,2013/04/30 10:10:11,QACDCLEARED,P301,2013/04/30 10:10:10,,,0,p5wxDN,ACDDelivered,Queue,,";
            InjectSmdrRecord(s, queueArgs);

            Assert.AreEqual(AgentStates.Ringing, ((Agent)smsAgent1).GetOverridingState(), String.Format("Agent state should be Ringing, was {0}", ((Agent)smsAgent1).GetOverridingState()));
            Assert.AreEqual(0, ((Queue)smsQueue1).QueueNow.CW, String.Format("Should have 0 calls waiting. Actual: {0}", ((Queue)smsQueue1).QueueNow.CW));

            s = "PFSM1,006,2013/04/30 10:10:30,ANSACD,1001,P301,agent.one@mail.example (Sam Carter),,p5wxDN,";
            InjectSmdrRecord(s, queueArgs);

            Assert.AreEqual(AgentStates.ACD, ((Agent)smsAgent1).GetOverridingState(), String.Format("Agent state should be ACD, was {0}", ((Agent)smsAgent1).GetOverridingState()));
            Assert.AreEqual(1, ((Queue)smsQueue1).QueueNow.ACD.Count);

            // complete the ticket - NoReply
            s = "PFSM1,007,2013/04/30 10:11:00,QCOMPLETE,P301,2013/04/30 10:10:10,2013/04/30 10:10:30,agent.one@mail.example (Sam Carter),,,p5wxDN,,1001,NoReplyAns,Agent,1001,";
            // NoReplyAns completion at 10:11:00. The answer-to-complete span is again 30 seconds.
            InjectSmdrRecord(s, queueArgs);
            Assert.AreEqual(1, ((Queue)smsQueue1).QueueTotals.Answered);
            Assert.AreEqual(1, ((Queue)smsQueue1).QueueTotals.Offered);

            // idle our agent
            s = "PFSM1,008,2013/04/30 10:11:00,IDLE,1001,p5wxDN,,";
            InjectSmdrRecord(s, queueArgs);

            Assert.AreEqual(AgentStates.Idle, ((Agent)smsAgent1).GetOverridingState(), String.Format("Agent state should be Idle, was {0}", ((Agent)smsAgent1).GetOverridingState()));
            #endregion ////// test queue and agent pegging here ----

            #region CHECK PEGGING
            // The events from 10:10 to 10:11 on 2013/04/30 are expected in the period keyed
            // 10:00:00. The values match the email test because the timestamps are the same.
            MCCQueueByPeriodData interval = (MCCQueueByPeriodData)((Queue)smsQueue1).IntervalData.GetCreateInterval(expectedTime) as MCCQueueByPeriodData;
            Assert.AreEqual(1, interval.Handled);
            Assert.AreEqual(1, interval.Completed);
            Assert.AreEqual(1, interval.DeliveredToQueue);
            Assert.AreEqual(30, interval.CompletedDurationSecs);
            Assert.AreEqual(30, interval.HandledTotalDurationSecs);
            Assert.AreEqual(1, interval.NoReply);
            Assert.AreEqual(20, interval.TotalTTAns);

            #endregion

        }
        #endregion
        #region PFEM1
        /// <summary>
        /// Completes a ticket with the TransfFrom disposition back to queue P101 and re-delivers it
        /// as TransfTo. This shows how a transfer is pegged on the queue and on the agent who
        /// handled the first leg.
        /// </summary>
        [Test]
        public void TestMCCTransferAgentToQueue()
        {

            // Email queue argument again, with emailQueue1 and emailAgent1.
            string queueArgs = "1";

            #region setup
            //notice different sequence numbers for actual calls, which start with 001 for each file
            DateTime expectedTime = new DateTime(2013, 4, 30, 10, 00, 00);
            // when agent is FODLIN and does not log in, what would typically log him in is the REFRESHSTART. 
            string s = "PFEM1,001,2013/04/30 10:00:00,REFRESHSTART,";
            // Same opening as the first test but dated 2013/04/30, so the interval key below uses
            // that date.
            InjectSmdrRecord(s, queueArgs);

            Assert.AreEqual(1, ((Queue)emailQueue1).QueueNow.LoggedOut.Count);

            // Let's get our agent in the queue.
            //NOTE: because we start in a login state, the call sequence must start where the last ave state sequence
            //is different from the settings sequence.  However, we no longer load a next sequence into the queues'
            //setting mgrs. I'm not sure what I'm talking about but in that scenario I know that this starts at state and not atSeq01.
            s = "PFEM1,002,2013/04/30 10:10:00,LOGIN,1001,sam,10.1.3.121:64715,";
            InjectSmdrRecord(s, queueArgs);

            s = "PFEM1,005,2013/04/30 10:10:00,JOINGRP,1001,sam,10.1.3.121:64715,102,";
            InjectSmdrRecord(s, queueArgs);

            Assert.AreEqual(AgentStates.Idle, ((Agent)emailAgent1).GetOverridingState(), String.Format("Agent state should be Idle, was {0}", ((Agent)emailAgent1).GetOverridingState()));
            Assert.AreEqual(1, ((Queue)emailQueue1).QueueNow.Idle.Count);

            // inject an call and get our agent to answer it
            s = "PFEM1,003,2013/04/30 10:10:10,QACDDELIVERED,P101,2013/04/30 10:10:10,,agent.one@mail.example (Sam Carter),0,p5wxDN,NewCase,,NewCase,Queue,,agent.one@mail.example (Sam Carter),agent.one@mail.example (Sam Carter),email Queue,customer.one@mail.example (customer.one@mail.example),test 1";
            // First delivery, reason NewCase, at 10:10:10. It is one of the two deliveries counted
            // in DeliveredToQueue.
            InjectSmdrRecord(s, queueArgs);
            Assert.AreEqual(1, ((Queue)emailQueue1).QueueNow.CW, String.Format("Should have 1 call waiting. Actual: {0}", ((Queue)emailQueue1).QueueNow.CW));

            s = "PFEM1,004,2013/04/30 10:10:11,RINGACD,1001,P101,agent.one@mail.example (Sam Carter),,p5wxDN,";
            InjectSmdrRecord(s, queueArgs);

            // CLEARED means picked up by agent.
            s = "PFEM1,005,2013/04/30 10:10:11,QACDCLEARED,P101,2013/04/30 10:10:10,,,0,p5wxDN,ACDDelivered,Queue,,";
            InjectSmdrRecord(s, queueArgs);

            Assert.AreEqual(AgentStates.Ringing, ((Agent)emailAgent1).GetOverridingState(), String.Format("Agent state should be Ringing, was {0}", ((Agent)emailAgent1).GetOverridingState()));
            Assert.AreEqual(0, ((Queue)emailQueue1).QueueNow.CW, String.Format("Should have 0 calls waiting. Actual: {0}", ((Queue)emailQueue1).QueueNow.CW));

            s = "PFEM1,006,2013/04/30 10:10:30,ANSACD,1001,P101,agent.one@mail.example (Sam Carter),,p5wxDN,";
            // Answer at 10:10:30. ACD time runs from here to the transfer completion at 10:11:00,
            // which gives 30 seconds.
            InjectSmdrRecord(s, queueArgs);

            Assert.AreEqual(AgentStates.ACD, ((Agent)emailAgent1).GetOverridingState(), String.Format("Agent state should be ACD, was {0}", ((Agent)emailAgent1).GetOverridingState()));
            Assert.AreEqual(1, ((Queue)emailQueue1).QueueNow.ACD.Count);

            // transfer from queue
            s = "PFEM1,007,2013/04/30 10:11:00,QCOMPLETE,P101,2013/04/30 10:10:10,2013/04/30 10:10:30,agent.one@mail.example (Sam Carter),,,p5wxDN,,1001,TransfFrom,Queue,P101,";
            // The completion names P101 as the target with disposition TransfFrom. The agent's
            // TransferredToAnotherQueueCount still expects 1 even though the target number matches
            // the queue the ticket came from.
            InjectSmdrRecord(s, queueArgs);

            // idle our agent
            s = "PFEM1,008,2013/04/30 10:11:00,IDLE,1001,p5wxDN,,";
            // The agent goes idle at the same second as the transfer. The assertion after it
            // checks that the transfer did not leave the agent in ACD.
            InjectSmdrRecord(s, queueArgs);

            Assert.AreEqual(AgentStates.Idle, ((Agent)emailAgent1).GetOverridingState(), String.Format("Agent state should be Idle, was {0}", ((Agent)emailAgent1).GetOverridingState()));

            // the ticket is re-queued
            s = "PFEM1,009,2013/04/30 10:11:00,QACDDELIVERED,P101,2013/04/30 10:11:00,,agent.one@mail.example (Sam Carter),0,p5wxDN,TransfTo,,TransfTo,Queue,,agent.one@mail.example (Sam Carter),agent.one@mail.example (Sam Carter),email Queue,customer.one@mail.example (customer.one@mail.example),test 1";
            // Re-delivery at 10:11:00 with reason TransfTo. It is the second delivery and the one
            // transfer into this queue, and it should show up in the queue's CW again.
            InjectSmdrRecord(s, queueArgs);
            Assert.AreEqual(1, ((Queue)emailQueue1).QueueNow.CW, String.Format("Should have 1 call waiting. Actual: {0}", ((Queue)emailQueue1).QueueNow.CW));
            // let's have some idle time
            s = "PFEM1,001,2013/04/30 10:11:10,REFRESHSTART,";
            // A REFRESHSTART with a later timestamp, 10:11:10, moves time forward. The shift
            // figures asserted below are still 11 seconds idle and 60 seconds of shift, so this
            // gap is not expected in them.
            InjectSmdrRecord(s, queueArgs);
            #endregion ////// test queue and agent pegging here ----

            #region CHECK PEGGING
            MCCQueueByPeriodData interval = (MCCQueueByPeriodData)((Queue)emailQueue1).IntervalData.GetCreateInterval(expectedTime) as MCCQueueByPeriodData;
            Assert.AreEqual(1, interval.Handled);
            // Completed is 1 here because the ticket ended with TransfFrom. Compare the
            // SysTransferFrom tests further down, where the same sort of hand-off leaves Completed
            // at 0.
            Assert.AreEqual(1, interval.Completed);
            // 2 = the NewCase delivery at 10:10:10 plus the TransfTo delivery at 10:11:00.
            // TransferredToThisQueue counts only the second one.
            Assert.AreEqual(2, interval.DeliveredToQueue);
            Assert.AreEqual(1, interval.TransferredToThisQueue);
            MCCAgentShift shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
            Assert.AreEqual(1, shift.ACDCount);
            Assert.AreEqual(30, shift.ACDDuration);
            Assert.AreEqual(1, shift.HandledCount);
            Assert.AreEqual(30, shift.CompletedTotalDurationSecs);
            Assert.AreEqual(30, shift.HandledTotalDurationSecs);
            // These match the first test: 11 seconds of idle from 10:10:00 to 10:10:11, and a
            // 60-second shift up to 10:11:00.
            Assert.AreEqual(11, shift.IdleDurationSecs);
            Assert.AreEqual(1, shift.RingingACDCount);
            Assert.AreEqual(19, shift.RingingACDDuration);
            Assert.AreEqual(60, shift.ShiftDuration);
            // The handling agent is credited with the transfer out, while the queue records it as
            // a transfer into itself.
            Assert.AreEqual(1, shift.TransferredToAnotherQueueCount);

            #endregion

        }
        #endregion
        
        #region PFCH1
        /// <summary>
        /// A chat contact arrives before any agent logs in. The test checks queue-now counts and
        /// totals through answer, agent/customer responses, completion and idle.
        /// </summary>
        [Test]
        public void TestMCCChatQueueNowAndQueueTotals()
        {

            // "2" goes with the chat queues, chatQueue1 and chatQueue2, and with chatAgent1.
            string queueArgs = "2";

            #region setup
            // when agent is FODLIN and does not log in, what would typically log him in is the REFRESHSTART. 
            string s = "PFCH1,001,2013/05/24 09:00:00,REFRESHSTART,";
            InjectSmdrRecord(s, queueArgs);

            Assert.AreEqual(1, ((Queue)chatQueue1).QueueNow.LoggedOut.Count);

            // Delivered at 09:45:30, half a minute before the LOGIN at 09:46:00. The queue must
            // show it in CW with no agent present.
            InjectSmdrRecord("PFCH1,007,2013/05/24 09:45:30,QACDDELIVERED,P201,2013/05/24 09:45:30,pftest,arnold,0,ac072230-a5dd-4e23-8f7a-e79890f0eae9,NewCase,,NewCase,Queue,,arnold,arnold,chat queue P201,t1k@mail.example,Test%Subject", queueArgs);
            Assert.AreEqual(1, ((Queue)chatQueue1).QueueNow.CW, String.Format("Should have 1 call waiting. Actual: {0}", ((Queue)chatQueue1).QueueNow.CW));

            s = "PFCH1,008,2013/05/24 09:46:00,LOGIN,1001,sam,10.1.3.76:64133,";
            InjectSmdrRecord(s, queueArgs);

            // The group field of this JOINGRP is empty, and the agent is still expected to reach
            // Idle and be counted in QueueNow.Idle.
            s = "PFCH1,009,2013/05/24 09:46:00,JOINGRP,1001,sam,10.1.3.76:64133,,";
            InjectSmdrRecord(s, queueArgs);

            Assert.AreEqual(AgentStates.Idle, ((Agent)chatAgent1).GetOverridingState(), String.Format("Agent state should be Idle, was {0}", ((Agent)chatAgent1).GetOverridingState()));
            Assert.AreEqual(1, ((Queue)chatQueue1).QueueNow.Idle.Count);


            // RINGACD and QACDCLEARED are one second apart here. The agent is Ringing afterwards
            // and the waiting count returns to 0.
            InjectSmdrRecord("PFCH1,010,2013/05/24 09:46:00,RINGACD,1001,P201,arnold,,ac072230-a5dd-4e23-8f7a-e79890f0eae9,", queueArgs);
            InjectSmdrRecord("PFCH1,012,2013/05/24 09:46:01,QACDCLEARED,P201,2013/05/24 09:45:30,pftest,,0,ac072230-a5dd-4e23-8f7a-e79890f0eae9,ACDDelivered,Queue,,", queueArgs);

            Assert.AreEqual(AgentStates.Ringing, ((Agent)chatAgent1).GetOverridingState(), String.Format("Agent state should be Ringing, was {0}", ((Agent)chatAgent1).GetOverridingState()));
            Assert.AreEqual(0, ((Queue)chatQueue1).QueueNow.CW, String.Format("Should have 0 calls waiting. Actual: {0}", ((Queue)chatQueue1).QueueNow.CW));

            // Answer at 09:46:10, 40 seconds after delivery. Three response events follow before
            // the completion.
            InjectSmdrRecord("PFCH1,013,2013/05/24 09:46:10,ANSACD,1001,P201,arnold,,ac072230-a5dd-4e23-8f7a-e79890f0eae9,", queueArgs);
            Assert.AreEqual(AgentStates.ACD, ((Agent)chatAgent1).GetOverridingState(), String.Format("Agent state should be ACD, was {0}", ((Agent)chatAgent1).GetOverridingState()));
            Assert.AreEqual(1, ((Queue)chatQueue1).QueueNow.ACD.Count);

            // ansagent these two happen independently after the answer.
            InjectSmdrRecord("PFCH1,014,2013/05/24 09:46:12,AGENTRESPONSE,1001,P201,,,ac072230-a5dd-4e23-8f7a-e79890f0eae9,", queueArgs);
            // Together with the AGENTRESPONSE before it and the one after, these lines fall
            // between answer and completion. The totals below expect them to add no extra offered
            // or answered counts.
            InjectSmdrRecord("PFCH1,015,2013/05/24 09:46:24,CUSTOMERRESPONSE,1001,P201,,,ac072230-a5dd-4e23-8f7a-e79890f0eae9,", queueArgs);
            InjectSmdrRecord("PFCH1,016,2013/05/24 09:46:49,AGENTRESPONSE,1001,P201,,,ac072230-a5dd-4e23-8f7a-e79890f0eae9,", queueArgs);

            // complete the ticket
            InjectSmdrRecord("PFCH1,017,2013/05/24 09:47:10,QCOMPLETE,P201,2013/05/24 09:45:30,2013/05/24 09:46:10,arnold,,,ac072230-a5dd-4e23-8f7a-e79890f0eae9,,1001,AnsWithReply,Agent,1001,", queueArgs);
            // After the AnsWithReply completion at 09:47:10, exactly one contact is offered and
            // answered.
            Assert.AreEqual(1, ((Queue)chatQueue1).QueueTotals.Answered);
            Assert.AreEqual(1, ((Queue)chatQueue1).QueueTotals.Offered);

            // idle our agent
            s = "PFCH1,018,2013/05/24 09:47:10,IDLE,1001,ac072230-a5dd-4e23-8f7a-e79890f0eae9,,";
            InjectSmdrRecord(s, queueArgs);

            Assert.AreEqual(AgentStates.Idle, ((Agent)chatAgent1).GetOverridingState(), String.Format("Agent state should be Idle, was {0}", ((Agent)chatAgent1).GetOverridingState()));
            #endregion

            #region move time forward
            // A later REFRESHSTART at 09:47:30 ends the scenario. No assertion follows it, so this
            // step only needs to process without throwing.
            s = "PFCH1,001,2013/05/24 09:47:30,REFRESHSTART,";
            InjectSmdrRecord(s, queueArgs);
            #endregion
        }

        /// <summary>
        /// Rings a chat at agent 1001, who has not logged in but is set busy, and lets the ring
        /// timer requeue it. It checks that the requeue is pegged on the queue and the agent, and
        /// that nothing counts as handled.
        /// </summary>
        [Test]
        public void TestMCCRequeueCausedByRingTimerExpiry()
        {
            String args = "2";
            // get pkeys
            MKBCode agentEnabledCode = m_stats.GetMKBCode(MccDeviceMgr.AGENT_ENABLED_CODE, Guid.Empty);
            MKBCode stateIdleCode = m_stats.GetMKBCode(MccDeviceMgr.STATE_IDLE, Guid.Empty);

            // log in
            String smdrInputLine = "PFCH1,001,2013/06/13 11:00:00,REFRESHSTART,"; 
            // Only REFRESHSTART, with no LOGIN or JOINGRP. RINGACD still names agent 1001.
            InjectSmdrRecord(smdrInputLine, args);

            // offer call
            smdrInputLine = "PFCH1,004,2013/06/13 11:04:35,QACDDELIVERED,P201,2013/06/13 11:05:35,testPF,test11,0,724b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,NewCase,,NewCase,Queue,,test11,test11,chat queue,test@test.tse,tester";
            InjectSmdrRecord(smdrInputLine, args);

            // ring
            smdrInputLine ="PFCH1,005,2013/06/13 11:04:35,RINGACD,1001,P201,test11,,724b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,";  
            InjectSmdrRecord(smdrInputLine, args);

            // not available
            smdrInputLine = String.Concat("PFCH1,006,2013/06/13 11:04:35,SETMKBSY,1001,,,",agentEnabledCode.PKey.ToString(),",");
            // SETMKBSY with the agent-enabled code arrives in the same second as RINGACD.
            InjectSmdrRecord(smdrInputLine, args);

            // agent not picked up call
            smdrInputLine ="PFCH1,007,2013/06/13 11:04:35,QACDCLEARED,P201,2013/06/13 11:04:35,testPF,,0,724b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,ACDDelivered,Queue,,";
            InjectSmdrRecord(smdrInputLine, args);

            // ring timer expires, requeue call
            smdrInputLine = "PFCH1,008,2013/06/13 11:14:35,REQUEUEACD,1001,P201,724b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,";
            // REQUEUEACD at 11:14:35, ten minutes after the ring. It is the only requeue line,
            // matching ReQueued and RequeueCount of 1.
            InjectSmdrRecord(smdrInputLine, args);

            // now shows as available (idle)
            smdrInputLine = String.Concat("PFCH1,009,2013/06/13 11:14:39,IDLE,1001,724b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,",stateIdleCode.PKey.ToString(),",");
            // IDLE carries the idle-state code's PKey in its code field, just as SETMKBSY carried
            // the agent-enabled code.
            InjectSmdrRecord(smdrInputLine, args);

            // verify time pegging on interval
            DateTime intervalTime = new DateTime(2013, 6, 13, 11, 00, 00);
            // The period keyed 11:00:00 must hold everything from 11:04:35 to 11:14:39.
            MCCQueueByPeriodData interval = (MCCQueueByPeriodData)chatQueue1.IntervalData.GetCreateInterval(intervalTime) as MCCQueueByPeriodData;
            Assert.AreEqual(1, interval.ReQueued);
            // One QACDDELIVERED gives one delivery. Handled and Completed stay at 0 because no
            // ANSACD or QCOMPLETE line is sent.
            Assert.AreEqual(1, interval.DeliveredToQueue);
            Assert.AreEqual(0, interval.Handled);
            Assert.AreEqual(0, interval.Completed);
            Assert.AreEqual(0, interval.TransferredToThisQueue);
            Assert.AreEqual(0, interval.TransferredToAnotherQueue);

            // verify time pegging on agent shift
            MCCAgentShift shift = chatAgent1.MCCShiftStats.MCCCurrentShift;
            // The requeue is charged to the agent whose ring timed out.
            Assert.AreEqual(1, shift.RequeueCount);
            Assert.AreEqual(0, shift.CompletedCount);
            Assert.AreEqual(0, shift.HandledCount);
        }

        /// <summary>
        /// Agent 1001 declines a ringing chat, and the chat is re-delivered with reason
        /// AgentForceFwd. The test expects a requeue, not a second delivery.
        /// </summary>
        [Test]
        public void TestMCCRequeueCausedByAgentDecline()
        {
            String args = "2";
            // get pkeys
            MKBCode agentEnabledCode = m_stats.GetMKBCode(MccDeviceMgr.AGENT_ENABLED_CODE, Guid.Empty);
            MKBCode stateIdleCode = m_stats.GetMKBCode(MccDeviceMgr.STATE_IDLE, Guid.Empty);
            // login/setup
            String smdrInputLine = "PFCH1,002,2013/06/13 10:30:01,LOGIN,1001,sam,10.1.3.121:63034,";
            // No REFRESHSTART comes first. The scenario starts directly with LOGIN and JOINGRP at
            // 10:30:01.
            InjectSmdrRecord(smdrInputLine, args);
            smdrInputLine = "PFCH1,003,2013/06/13 10:30:01,JOINGRP,1001,sam,10.1.3.121:63034,,";
            InjectSmdrRecord(smdrInputLine, args);
            // get call offered and deliver agent
            smdrInputLine = "PFCH1,004,2013/06/13 10:30:35,QACDDELIVERED,P201,2013/06/13 10:30:35,testPF,test11,0,624b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,NewCase,,NewCase,Queue,,test11,test11,chat queue,test@test.tse,tester";
            InjectSmdrRecord(smdrInputLine, args);
            smdrInputLine ="PFCH1,005,2013/06/13 10:30:35,RINGACD,1001,P201,test11,,624b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,";
            InjectSmdrRecord(smdrInputLine, args);
            smdrInputLine = String.Concat("PFCH1,006,2013/06/13 10:30:35,SETMKBSY,1001,,,",agentEnabledCode.PKey.ToString(),",");
            InjectSmdrRecord(smdrInputLine, args);
            smdrInputLine ="PFCH1,007,2013/06/13 10:30:35,QACDCLEARED,P201,2013/06/13 10:30:35,testPF,,0,624b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,ACDDelivered,Queue,,";
            InjectSmdrRecord(smdrInputLine, args);
            // now decline the call
            smdrInputLine = "PFCH1,008,2013/06/13 10:35:27,AGTDECLINED,1001,P201,624b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,";
            // The decline at 10:35:27 comes almost five minutes after the ring at 10:30:35, with
            // no answer in between.
            InjectSmdrRecord(smdrInputLine, args);
            smdrInputLine = String.Concat("PFCH1,009,2013/06/13 10:35:27,IDLE,1001,624b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,",stateIdleCode.PKey.ToString(),",");
            InjectSmdrRecord(smdrInputLine, args);

            // now requque
            smdrInputLine = "PFCH1,010,2013/06/13 10:35:28,QACDDELIVERED,P201,2013/06/13 10:35:28,testPF,test11,0,624b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,AgentForceFwd,,AgentForceFwd,Queue,,test11,test11,chat queue,test@test.tse,tester";
            // The ticket arrives again with reason AgentForceFwd. DeliveredToQueue is still
            // expected to be 1 and ReQueued 1. Compare the TransfTo re-delivery in the transfer
            // test, which raised DeliveredToQueue to 2.
            InjectSmdrRecord(smdrInputLine, args);

            // verify time pegging on interval
            DateTime intervalTime = new DateTime(2013, 6, 13, 10, 30, 00);
            // All events from 10:30:01 to 10:35:28 fall in the period keyed 10:30:00.
            MCCQueueByPeriodData interval = (MCCQueueByPeriodData)chatQueue1.IntervalData.GetCreateInterval(intervalTime) as MCCQueueByPeriodData;
            Assert.AreEqual(1, interval.ReQueued);
            Assert.AreEqual(1, interval.DeliveredToQueue);
            Assert.AreEqual(0, interval.Handled);
            Assert.AreEqual(0, interval.Completed);
            Assert.AreEqual(0, interval.TransferredToThisQueue);
            Assert.AreEqual(0, interval.TransferredToAnotherQueue);

            MCCAgentShift shift = chatAgent1.MCCShiftStats.MCCCurrentShift;
            // The declining agent gets the requeue. With no answer, there is nothing handled or
            // completed.
            Assert.AreEqual(1, shift.RequeueCount);
            Assert.AreEqual(0, shift.CompletedCount);
            Assert.AreEqual(0, shift.HandledCount);
        }


        /// <summary>
        /// Agent 1001 logs out while a chat is still ringing, and the system forwards it back to
        /// the queue. Queued lines are used so that the forward, idle, busy removal and logout all
        /// run as one batch in a fixed order.
        /// </summary>
        [Test]
        public void TestMCCRequeueCausedByAgentLogoutWithMessageRinging()
        {
            String args = "2";
            // get pkeys
            MKBCode agentEnabledCode = m_stats.GetMKBCode(MccDeviceMgr.AGENT_ENABLED_CODE, Guid.Empty);

            // reframeshstart (note, actually the email queues are different but we can't tell from this data)
            String smdrInputLine = "PFCH1,001,2013/06/13 10:00:00,REFRESHSTART,";
            // REFRESHSTART at 10:00:00. Later events up to 10:14:28 are expected in the 10:00:00
            // period.
            InjectSmdrRecord(smdrInputLine, args);

            // now login
            smdrInputLine = "PFCH1,002,2013/06/13 10:11:01,LOGIN,1001,sam,10.1.3.121:63034,";
            InjectSmdrRecord(smdrInputLine, args);
            smdrInputLine = "PFCH1,003,2013/06/13 10:11:01,JOINGRP,1001,sam,10.1.3.121:63034,,";
            InjectSmdrRecord(smdrInputLine, args);

            // ring call and agent not answer
            parseAndQueueTransaction("PFCH1,004,2013/06/13 10:11:35,QACDDELIVERED,P201,2013/06/13 10:11:35,testPF,test11,0,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,NewCase,,NewCase,Queue,,test11,test11,chat queue,test@test.tse,tester", args);
            // From here, lines go through parseAndQueueTransaction instead of InjectSmdrRecord.
            // They take effect at the next executePendingTransactionsNow.
            parseAndQueueTransaction("PFCH1,005,2013/06/13 10:11:35,RINGACD,1001,P201,test11,,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,", args);
            parseAndQueueTransaction(String.Concat("PFCH1,006,2013/06/13 10:11:35,SETMKBSY,1001,,,",agentEnabledCode.PKey.ToString(),","), args);
            parseAndQueueTransaction("PFCH1,007,2013/06/13 10:11:35,QACDCLEARED,P201,2013/06/13 10:11:35,testPF,,0,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,ACDDelivered,Queue,,", args);

            // These four lines, 008 to 011 (LOGOUT comes later), share the timestamp 10:14:27.
            // They are only built as strings here and are queued after the shift has been
            // captured.
            String smdrInputLine2 = "PFCH1,008,2013/06/13 10:14:27,SYSFORCEFWDACD,1001,P201,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,";
            String smdrInputLine3 = "PFCH1,009,2013/06/13 10:14:27,IDLE,1001,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,,";
            String smdrInputLine4 = "PFCH1,010,2013/06/13 10:14:27,REMMKBSY,1001,,,";

            // Runs the queued delivery, ring, busy and clear lines, so the agent is ringing before
            // the shift object is read.
            executePendingTransactionsNow();
            // The shift reference is taken before LOGOUT is processed. The agent assertions at the
            // end read this object, whatever shift is current after the logout.
            MCCAgentShift agentShift = chatAgent1.MCCShiftStats.MCCCurrentShift;

            // agent logs out
            String smdrInputLine5 = "PFCH1,011,2013/06/13 10:14:27,LOGOUT,1001,Carter Samuel,,";

            // now we can execute them in the right order
            parseAndQueueTransaction(smdrInputLine2, args); 
            parseAndQueueTransaction(smdrInputLine3, args); 
            parseAndQueueTransaction(smdrInputLine4, args); 
            // Queue order sets the processing order for lines that share a timestamp: forward,
            // idle, remove busy, then logout.
            parseAndQueueTransaction(smdrInputLine5, args);            

            // Re-delivery at 10:14:28 with reason AgentForceFwd. Like the decline test, it is
            // expected to count as a requeue, not a second delivery.
            parseAndQueueTransaction("PFCH1,012,2013/06/13 10:14:28,QACDDELIVERED,P201,2013/06/13 10:14:28,testPF,test11,0,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,AgentForceFwd,,AgentForceFwd,Queue,,test11,test11,chat queue,test@test.tse,tester", args);
            // Runs the five lines queued since the last flush.
            executePendingTransactionsNow();

            // verify time pegging on interval
            DateTime intervalTime = new DateTime(2013, 6, 13, 10, 00, 00);
            MCCQueueByPeriodData interval = (MCCQueueByPeriodData)chatQueue1.IntervalData.GetCreateInterval(intervalTime) as MCCQueueByPeriodData;
            Assert.AreEqual(1, interval.ReQueued);
            // One delivery in total. Handled and Completed stay at 0 because the chat was never
            // answered.
            Assert.AreEqual(1, interval.DeliveredToQueue);
            Assert.AreEqual(0, interval.Handled); // how can you complete/handle a call you never answered? 
            Assert.AreEqual(0, interval.Completed);
            Assert.AreEqual(0, interval.TransferredToThisQueue);
            Assert.AreEqual(0, interval.TransferredToAnotherQueue);
            // verify time pegging on agent shift
            Assert.AreEqual(1, agentShift.RequeueCount); // agent gets one
            Assert.AreEqual(0, agentShift.CompletedCount);
            Assert.AreEqual(0, agentShift.HandledCount);
        }

        /// <summary>
        /// The agent answers, and the chat is completed as SysTransferFrom. The agent then logs out
        /// and the chat returns to the queue as SysTransferFrom, so the test expects one handled
        /// contact, no completion and one requeue.
        /// </summary>
        [Test]
        public void TestMCCRequeueCausedByAgentLogoutWithMessageOpen()
        {
            String args = "2";
            // get pkeys
            MKBCode agentEnabledCode = m_stats.GetMKBCode(MccDeviceMgr.AGENT_ENABLED_CODE, Guid.Empty);

            // reframeshstart (note, actually the email queues are different but we can't tell from this data)
            String smdrInputLine = "PFCH1,001,2013/06/13 09:08:17,REFRESHSTART,";
            // REFRESHSTART at 09:08:17. Everything after it falls in the 09:00:00 period.
            InjectSmdrRecord(smdrInputLine, args);

            // now login
            smdrInputLine = "PFCH1,002,2013/06/13 09:11:01,LOGIN,1001,sam,10.1.3.121:63034,";
            InjectSmdrRecord(smdrInputLine, args);
            smdrInputLine = "PFCH1,003,2013/06/13 09:11:01,JOINGRP,1001,sam,10.1.3.121:63034,,";
            InjectSmdrRecord(smdrInputLine, args);

            // ring call and agent answer
            InjectSmdrRecord("PFCH1,004,2013/06/13 09:11:35,QACDDELIVERED,P201,2013/06/13 09:11:35,testPF,test11,0,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,NewCase,,NewCase,Queue,,test11,test11,chat queue,test@test.tse,tester", args);
            InjectSmdrRecord("PFCH1,005,2013/06/13 09:11:35,RINGACD,1001,P201,test11,,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,", args);
            InjectSmdrRecord(String.Concat("PFCH1,006,2013/06/13 09:11:35,SETMKBSY,1001,,,",agentEnabledCode.PKey.ToString(),","), args);
            InjectSmdrRecord("PFCH1,007,2013/06/13 09:11:35,QACDCLEARED,P201,2013/06/13 09:11:35,testPF,,0,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,ACDDelivered,Queue,,", args);
            // Answer at 09:12:06. This makes the contact count as handled, for both the queue and
            // the agent.
            InjectSmdrRecord("PFCH1,008,2013/06/13 09:12:06,ANSACD,1001,P201,test11,,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,", args);

            // it's sys transfered off to another agent to split the chat session with 2 agents/threads on ticket. 
            InjectSmdrRecord("PFCH1,009,2013/06/13 09:14:40,QCOMPLETE,P201,2013/06/13 09:11:35,2013/06/13 09:12:06,test@test.tse,,,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,,1001,SysTransferFrom,Queue,P201,", args);

            // These lines share 09:14:40 with the SysTransferFrom completion just above. Like the
            // ringing-logout test, they are queued after the shift is captured.
            String smdrInputLine2 = "PFCH1,010,2013/06/13 09:14:40,IDLE,1001,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,,";
            String smdrInputLine3 = "PFCH1,011,2013/06/13 09:14:40,REMMKBSY,1001,,,";
            // Runs whatever is still pending, so the completion has been applied when the shift is
            // read.
            executePendingTransactionsNow();
            // Captured before LOGOUT is queued, so the agent assertions refer to the shift in
            // which the chat was answered.
            MCCAgentShift agentShift = chatAgent1.MCCShiftStats.MCCCurrentShift;

            // agent logs out
            String smdrInputLine4 ="PFCH1,012,2013/06/13 09:14:40,LOGOUT,1001,Carter Sam,,";

            // now we can execute them in the right order
            parseAndQueueTransaction(smdrInputLine2, args);
            parseAndQueueTransaction(smdrInputLine3, args);
            parseAndQueueTransaction(smdrInputLine4, args);          

            // the call gets back in the queue so the othher agent can open it.
            parseAndQueueTransaction("PFCH1,014,2013/06/13 09:14:40,QACDDELIVERED,P201,2013/06/13 09:14:40,testPF,test11,0,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,SysTransferFrom,,SysTransferFrom,Queue,,test11,test11,chat queue,test@test.tse,tester", args);
            executePendingTransactionsNow();

            // verify time pegging on interval
            DateTime intervalTime = new DateTime(2013, 6, 13, 9, 00, 00);
            MCCQueueByPeriodData interval = (MCCQueueByPeriodData)chatQueue1.IntervalData.GetCreateInterval(intervalTime) as MCCQueueByPeriodData;
            Assert.AreEqual(1, interval.ReQueued);
            Assert.AreEqual(1, interval.DeliveredToQueue);
            // Handled is 1 because of the answer, while Completed is 0. The SysTransferFrom
            // completion is not counted the way the TransfFrom completion was in the transfer
            // test.
            Assert.AreEqual(1, interval.Handled);
            Assert.AreEqual(0, interval.Completed);
            Assert.AreEqual(0, interval.TransferredToThisQueue);
            Assert.AreEqual(0, interval.TransferredToAnotherQueue);
            // verify time pegging on agent shift
            Assert.AreEqual(1, agentShift.RequeueCount); // agent gets this count as he logged out.
            Assert.AreEqual(0, agentShift.CompletedCount);
            Assert.AreEqual(1, agentShift.HandledCount);
        }

        /// <summary>
        /// An answered chat goes on hold, the agent sets a make-busy code, then retrieves the chat
        /// and system-transfers it. The test checks hold time alongside the requeue, handled and
        /// completed counts.
        /// </summary>
        [Test]
        public void TestMCCRequeueCausedByHoldTimerExpiry()
        {
            String args = "2";
            // get pkeys
            MKBCode agentEnabledCode = m_stats.GetMKBCode(MccDeviceMgr.AGENT_ENABLED_CODE, Guid.Empty);
            // Both codes are looked up: the agent-enabled code is used while ringing, and the
            // make-busy code while the chat is on hold.
            MKBCode makeMKBCode = m_stats.GetMKBCode(MccDeviceMgr.MAKE_BUSY_CODE, Guid.Empty);

            // reframeshstart (note, actually the email queues are different but we can't tell from this data)
            String smdrInputLine = "PFCH1,001,2013/06/13 09:00:00,REFRESHSTART,";
            InjectSmdrRecord(smdrInputLine, args);

            // now login
            smdrInputLine = "PFCH1,002,2013/06/13 09:05:00,LOGIN,1001,sam,10.1.3.121:63034,";
            InjectSmdrRecord(smdrInputLine, args);
            smdrInputLine = "PFCH1,003,2013/06/13 09:05:00,JOINGRP,1001,sam,10.1.3.121:63034,,";
            InjectSmdrRecord(smdrInputLine, args);

            // ring call and agent answer
            InjectSmdrRecord("PFCH1,004,2013/06/13 09:10:00,QACDDELIVERED,P201,2013/06/13 09:10:00,testPF,test11,0,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,NewCase,,NewCase,Queue,,test11,test11,chat queue,test@test.tse,tester", args);
            InjectSmdrRecord("PFCH1,005,2013/06/13 09:10:00,RINGACD,1001,P201,test11,,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,", args);
            InjectSmdrRecord(String.Concat("PFCH1,006,2013/06/13 09:10:00,SETMKBSY,1001,,,",agentEnabledCode.PKey.ToString(),","), args);
            InjectSmdrRecord("PFCH1,007,2013/06/13 09:10:00,QACDCLEARED,P201,2013/06/13 09:10:00,testPF,,0,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,ACDDelivered,Queue,,", args);
            
            // call comes in and agent answers and puts call on hold
            InjectSmdrRecord("PFCH1,008,2013/06/13 09:10:30,ANSACD,1001,P201,test11,,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,", args);
            // Hold starts at 09:10:40, ten seconds after the answer at 09:10:30.
            InjectSmdrRecord("PFCH1,009,2013/06/13 09:10:40,HOLDACD,1001,P201,,,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,", args);
            // agent off to a MCC system 
            InjectSmdrRecord(String.Concat("PFCH1,010,2013/06/13 09:12:40,SETMKBSY,1001,Enterprise Server,,",makeMKBCode.PKey.ToString(),","), args);
            //agent gets call back
            InjectSmdrRecord("PFCH1,011,2013/06/13 09:12:40,HOLDRETRIEVE,1001,P201,,,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,", args);
            
            // agent sys transfers off call with another agent to help
            InjectSmdrRecord("PFCH1,012,2013/06/13 09:14:40,QCOMPLETE,P201,2013/06/13 09:10:00,2013/06/13 09:10:30,test@test.tse,,,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,,1001,SysTransferFrom,Queue,P201,", args);

            // we can execute these in the right order, unscrambled out of the Smdr
            String smdrInputLine2 = "PFCH1,013,2013/06/13 09:14:40,IDLE,1001,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,,";
            // Runs anything still pending from the lines above before the final re-delivery is
            // injected.
            executePendingTransactionsNow();

            // call gets back in queue
            InjectSmdrRecord("PFCH1,014,2013/06/13 09:14:40,QACDDELIVERED,P201,2013/06/13 09:14:40,testPF,test11,0,524b92a8-c4a4-4aa0-8cb8-b6dddf8ccd6a,SysTransferFrom,,SysTransferFrom,Queue,,test11,test11,chat queue,test@test.tse,tester", args);

            // verify time pegging on interval
            DateTime intervalTime = new DateTime(2013, 6, 13, 9, 00, 00);
            MCCQueueByPeriodData interval = (MCCQueueByPeriodData)chatQueue1.IntervalData.GetCreateInterval(intervalTime) as MCCQueueByPeriodData;
            Assert.AreEqual(1, interval.ReQueued);
            Assert.AreEqual(1, interval.DeliveredToQueue);
            Assert.AreEqual(1, interval.Handled);
            Assert.AreEqual(0, interval.Completed);
            Assert.AreEqual(0, interval.TransferredToThisQueue);
            Assert.AreEqual(0, interval.TransferredToAnotherQueue);
            // 2*60 = 120 seconds, from HOLDACD at 09:10:40 to HOLDRETRIEVE at 09:12:40. The
            // SETMKBSY in the same second as the retrieve is expected not to change it.
            Assert.AreEqual((long)2*60, interval.HoldDurationSecs);

            // verify time pegging on agent shift
            MCCAgentShift agentShift = chatAgent1.MCCShiftStats.MCCCurrentShift;
            Assert.AreEqual(1, agentShift.RequeueCount);
            Assert.AreEqual(0, agentShift.CompletedCount);
            // One handled contact, with no completion because of the SysTransferFrom ending. The
            // requeue comes from the re-delivery at 09:14:40.
            Assert.AreEqual(1, agentShift.HandledCount);
            Assert.AreEqual(1, agentShift.HoldCount);
            // Matches the queue's hold time: one hold of 120 seconds.
            Assert.AreEqual((long)2 * 60, agentShift.HoldTotalDuration);
        }

        /// <summary>
        /// Sets the agent-enabled make-busy code while a chat rings, then answers and completes it.
        /// The test expects the ACD time to be pegged normally and the make-busy pegged once with
        /// no duration of its own.
        /// </summary>
        [Test]
        public void TestMCCOverloadedMKBShouldPeggedAsMKB()
        {
            // "Certain MKBs (Not Present At Work) are considered an ‘Engaged’ state for queuing in Spectrum 
            // (i.e. an agent in this state is still recognized as being available to accept queued work). 
            // See Appendix E – Agent Assignment Algorithm on page 531 of the Networking_Contact_Center_-_System_Guide.pdf 
            // for more details. If one of this particular class of MKBs is pressed when an agent is ringing, the agent 
            // is considered to have answered the ringing call.  It MUST be reported as an Ans (MCC Engaged), and not 
            // as NoAns/SetMKBSy. These “engaged” MKBs are configured with an overload attribute in the device_mgr’’ “btable"

            String args = "2";
            // get pkeys
            MKBCode agentEnabledCode = m_stats.GetMKBCode(MccDeviceMgr.AGENT_ENABLED_CODE, Guid.Empty);

            // reframeshstart (note, actually the email queues are different but we can't tell from this data)
            String smdrInputLine = "PFCH1,001,2013/09/25 09:07:13,REFRESHSTART,";
            InjectSmdrRecord(smdrInputLine, args);

            // now login
            smdrInputLine = "PFCH1,002,2013/09/25 09:07:49,LOGIN,1001,sam,10.2.8.221:55234,";
            InjectSmdrRecord(smdrInputLine, args);
            smdrInputLine = "PFCH1,003,2013/09/25 09:07:49,JOINGRP,1001,sam,10.2.8.221:55234,,";
            InjectSmdrRecord(smdrInputLine, args);

            // ring call and agent cancel, then answer (this is the ringing conditions that are being stricter tested)
            InjectSmdrRecord("PFCH1,009,2013/09/25 09:08:05,QACDDELIVERED,P201,2013/09/25 09:08:05,testtest,test@test.example,0,gkx7f3P,NewCase,,NewCase,Queue,,tester,test@test.example,,,test 1", args);
            InjectSmdrRecord("PFCH1,010,2013/09/25 09:08:06,RINGACD,1001,P201,tester,,gkx7f3P,", args);
            // SETMKBSY with the agent-enabled code at 09:08:06, the same second as RINGACD and
            // QACDCLEARED.
            InjectSmdrRecord(String.Concat("PFCH1,011,2013/09/25 09:08:06,SETMKBSY,1001,,,",agentEnabledCode.PKey.ToString(),","), args);
            InjectSmdrRecord("PFCH1,012,2013/09/25 09:08:06,QACDCLEARED,P201,2013/09/25 09:08:05,testtest,,0,gkx7f3P,ACDDelivered,Queue,,", args);
            // Answer at 09:08:10, four seconds after the ring.
            InjectSmdrRecord("PFCH1,013,2013/09/25 09:08:10,ANSACD,1001,P201,tester,,gkx7f3P,", args);

            // and then complete withj reply and idle

            InjectSmdrRecord("PFCH1,015,2013/09/25 09:08:15,QCOMPLETE,P201,2013/09/25 09:08:04,2013/09/25 09:08:10,tester,,,gkx7f3P,,1001,AnsWithReply,Agent,1001,", args);

            // agent off to a MCC system NPW
            InjectSmdrRecord(String.Concat("PFCH1,016,2013/09/25 09:08:15,IDLE,1001,gkx7f3P,",agentEnabledCode.PKey.ToString(),","), args);
            // IDLE, carrying the agent-enabled code, and REMMKBSY both at 09:08:15, the time of
            // the completion.
            InjectSmdrRecord("PFCH1,017,2013/09/25 09:08:15,REMMKBSY,1001,,,", args);

            MCCAgentShift agentShift = chatAgent1.MCCShiftStats.MCCCurrentShift;
            // One make-busy is expected, lasting 0 seconds. No time is expected under the system
            // make-busy counters either.
            Assert.AreEqual(1, agentShift.MakeBusyCount);
            Assert.AreEqual(0, agentShift.MakeBusyDurationSecs); // because its not messed up and doesnt include it on each other.
            Assert.AreEqual(0, agentShift.SystemMakeBusyCount);
            Assert.AreEqual(0, agentShift.SystemMakeBusyDurationSecs);

            Assert.AreEqual(1, agentShift.ACDCount);
            // 5 seconds runs from ANSACD at 09:08:10 to QCOMPLETE at 09:08:15. The make-busy set
            // while ringing must not eat into it.
            Assert.AreEqual(5, agentShift.ACDDuration);

        }

        /// <summary>
        /// A chat rings, is cleared, then completed as Abandoned. The test expects it to show up in
        /// the queue's spectrum data as one call.
        /// </summary>
        [Test]
        public void TestMCCChatQueueSpectrumAbandon()
        {
            // The spectrum period keyed 11:20:00 is where the events at 11:26 are expected to be
            // counted.
            DateTime queue21120TimeInterval = new DateTime(2013, 9, 25, 11, 20, 00);
            String args = "2";

            // email queues starts at 11:00:00 "PFEM1,004,2013/09/25 11:00:00,REFRESHSTART,";
            // input from smdr file.
            String smdrInputLine = "PFCH1,001,2013/09/25 11:00:00,REFRESHSTART,";
            InjectSmdrRecord(smdrInputLine, args);
            MCCQueueSpectrumData spectrum;

            // now login one agent and run another message through to see that we have not contiued to peg to that first log in.
            smdrInputLine = "PFCH1,002,2013/09/25 11:25:49,LOGIN,1001,sam,10.2.8.221:55234,";
            InjectSmdrRecord(smdrInputLine, args);
            smdrInputLine = "PFCH1,003,2013/09/25 11:25:49,JOINGRP,1001,sam,10.2.8.221:55234,,";
            InjectSmdrRecord(smdrInputLine, args);

            InjectSmdrRecord("PFCH1,006,2013/09/25 11:26:36,QACDDELIVERED,P201,2013/09/25 11:26:36,testtest,test@test.example,0,CcSfhvl,NewCase,,NewCase,Queue,,tester,test@test.example,,,test",args);
            InjectSmdrRecord("PFCH1,007,2013/09/25 11:26:36,RINGACD,1001,P201,tester,,CcSfhvl,", args);
            InjectSmdrRecord("PFCH1,014,2013/09/25 11:26:37,QACDCLEARED,P201,2013/09/25 11:26:36,testtest,,0,CcSfhvl,ACDDelivered,Queue,,", args);
            // The Abandoned disposition comes after a ring and clear, with no ANSACD in between.
            InjectSmdrRecord("PFCH1,015,2013/09/25 11:26:44,QCOMPLETE,P201,2013/09/25 11:26:36,2013/09/25 11:26:37,tester,,,CcSfhvl,,1001,Abandoned,Agent,1001,", args);
            // This IDLE names agent 3114, not 1001. No assertion depends on it.
            InjectSmdrRecord("PFCH1,016,2013/09/25 11:26:44,IDLE,3114,CcSfhvl,,", args);

            spectrum = chatQueue1.SpectrumDataMgr.GetCreateInterval(queue21120TimeInterval) as MCCQueueSpectrumData;
            // One ticket, CcSfhvl, gives one call in the 11:20:00 spectrum period.
            Assert.AreEqual(1, spectrum.TotalCalls);
        }

        /// <summary>
        /// The abandon is reported only by QACDCLEARED with reason Abandoned, with no RINGACD and
        /// no QCOMPLETE. The spectrum must still count one call.
        /// </summary>
        [Test]
        public void TestMCCChatQueueSpectrumAbandonWhenMissingQComplete()
        {
            // The 11:20:00 spectrum period on 2024/04/22 is where the events at 11:26 are
            // expected.
            DateTime queue21120TimeInterval = new DateTime(2024, 4, 22, 11, 20, 00);
            String args = "2";

            String smdrInputLine = "PFCH1,001,2024/04/22 11:00:00,REFRESHSTART,";
            InjectSmdrRecord(smdrInputLine, args);
            MCCQueueSpectrumData spectrum;

            // now login one agent and run another message through to see that we have not contiued to peg to that first log in.
            smdrInputLine = "PFCH1,002,2024/04/22 11:25:49,LOGIN,1001,sam,10.2.8.221:55234,";
            InjectSmdrRecord(smdrInputLine, args);
            smdrInputLine = "PFCH1,003,2024/04/22 11:25:49,JOINGRP,1001,sam,10.2.8.221:55234,,";
            InjectSmdrRecord(smdrInputLine, args);

            InjectSmdrRecord("PFCH1,006,2024/04/22 11:26:36,QACDDELIVERED,P201,2024/04/22 11:26:36,testtest,test@test.example,0,CcSfhvl,NewCase,,NewCase,Queue,,tester,test@test.example,,,test", args);
            // Abandoned arrives as the clear reason, one second after delivery, and no completion
            // line follows for this ticket.
            InjectSmdrRecord("PFCH1,014,2024/04/22 11:26:37,QACDCLEARED,P201,2024/04/22 11:26:36,testtest,,0,CcSfhvl,Abandoned,,,", args);
            InjectSmdrRecord("PFCH1,015,2024/04/22 11:26:44,IDLE,3114,CcSfhvl,,", args);

            spectrum = chatQueue1.SpectrumDataMgr.GetCreateInterval(queue21120TimeInterval) as MCCQueueSpectrumData;
            Assert.AreEqual(1, spectrum.TotalCalls);
        }

        /// <summary>
        /// A chat that is cleared with RoutingFailure and later completed as NoReplySpam. Both
        /// lines refer to ticket CcSfhvl, and the spectrum must count it once, not twice.
        /// </summary>
        [Test]
        public void TestMCCChatQueueSpectrumAbandonForNoReplySpam()
        {
            // this should count as 1 as all these are the same chat sequence.

            DateTime queue21120TimeInterval = new DateTime(2024, 4, 22, 11, 20, 00);
            String args = "2";

            String smdrInputLine = "PFCH1,001,2024/04/22 11:00:00,REFRESHSTART,";
            InjectSmdrRecord(smdrInputLine, args);
            MCCQueueSpectrumData spectrum;

            // now login one agent and run another message through to see that we have not contiued to peg to that first log in.
            smdrInputLine = "PFCH1,002,2024/04/22 11:25:49,LOGIN,1001,sam,10.2.8.221:55234,";
            InjectSmdrRecord(smdrInputLine, args);
            smdrInputLine = "PFCH1,003,2024/04/22 11:25:49,JOINGRP,1001,sam,10.2.8.221:55234,,";
            InjectSmdrRecord(smdrInputLine, args);

            InjectSmdrRecord("PFCH1,006,2024/04/22 11:26:36,QACDDELIVERED,P201,2024/04/22 11:26:36,testtest,test@test.example,0,CcSfhvl,NewCase,,NewCase,Queue,,tester,test@test.example,,,test", args);
            // The clear, with reason RoutingFailure, comes at 11:26:37, nine seconds before the
            // QCOMPLETE at 11:26:46.
            InjectSmdrRecord("PFCH1,015,2024/04/22 11:26:37,QACDCLEARED,P201,2024/04/22 11:26:36,testtest,,0,CcSfhvl,RoutingFailure,,,", args);
            InjectSmdrRecord("PFCH1,014,2024/04/22 11:26:46,QCOMPLETE,P201,2024/04/22 11:26:36,2024/04/22 11:26:37,tester,,,CcSfhvl,,1001,NoReplySpam,Queue,1001,", args);
            InjectSmdrRecord("PFCH1,016,2024/04/22 11:26:46,IDLE,3114,CcSfhvl,,", args);

            spectrum = chatQueue1.SpectrumDataMgr.GetCreateInterval(queue21120TimeInterval) as MCCQueueSpectrumData;
            // One call despite two closing lines for the same ticket.
            Assert.AreEqual(1, spectrum.TotalCalls);
        }

        #region [ TestMCCIsAvailableToQueue ]

        /// <summary>
        /// Checks IsAvailableToQueue on the chat agent at each step: before login, after join,
        /// while a system make-busy code is set and after it is removed, while a DND code is set
        /// and after it is removed, and after logout.
        /// </summary>
        [Test]
        public void TestMCCIsAvailableToQueue()
        {
            // The DND and MKB codes are fetched by casting m_stats to MccDeviceMgr. The
            // unavailable state is asserted before any record line is injected.
            String args = "2";
            // input from smdr file.
            DNDCode agentNotEnabledDNDCode = ((MccDeviceMgr)m_stats).GetDNDCode(MccDeviceMgr.AGENT_NOT_ENABLED_CODE, Guid.Empty);
            // an agent is only available when he does not have the DND code set. which he is set to logged out {
            Assert.IsFalse(((MCCAgent)chatAgent1).IsAvailableToQueue);

            // "PFCH1,002,2013/06/13 09:08:17,LOGIN,1001,sam,10.1.3.121:63034,
            // now login
            MKBCode syncLncbBusyMKBCode = ((MccDeviceMgr)m_stats).GetMKBCode(MccDeviceMgr.SYS_MAKE_BUSY_CODE_1, Guid.Empty);

            // "PFCH1,001,2013/06/13 09:00:00,REFRESHSTART, " (note, actually the email queues are different but we can't tell from this data)
            string smdrInputLine = "PFCH1,001,2013/06/13 09:00:00,REFRESHSTART,";
            InjectSmdrRecord(smdrInputLine, args);

            // "PFCH1,002,2013/06/13 09:08:17,LOGIN,1001,sam,10.1.3.121:63034,";
            smdrInputLine = "PFCH1,002,2013/06/13 09:05:00,LOGIN,1001,sam,10.1.3.121:63034,";
            InjectSmdrRecord(smdrInputLine, args);
            smdrInputLine = "PFCH1,003,2013/06/13 09:05:00,JOINGRP,1001,sam,10.1.3.121:63034,,";
            // JOINGRP completes the login sequence. After it the agent must be available.
            InjectSmdrRecord(smdrInputLine, args);

            // The first true value comes only after both LOGIN and JOINGRP.
            Assert.IsTrue(((MCCAgent)chatAgent1).IsAvailableToQueue);

            // "PFCH1,006,2013-06-13 09:11:35,SETMKBSY,1001,,,669f711a-0d4f-48b0-81cf-4d9edd621c68,
            InjectSmdrRecord(String.Concat("PFCH1,006,2013/06/13 09:11:35,SETMKBSY,1001,,,", syncLncbBusyMKBCode.PKey.ToString(), ","), args);
            // A SETMKBSY carrying the SYS_MAKE_BUSY_CODE_1 key must make the agent unavailable.
            Assert.IsFalse(((MCCAgent)chatAgent1).IsAvailableToQueue, "Should not consider agent available when not enabled.");
            // "PFCH1,011,2013-06-13 09:11:40,REMMKBSY,1001,,,
            InjectSmdrRecord("PFCH1,011,2013/06/13 09:11:40,REMMKBSY,1001,,,", args);
            // REMMKBSY carries no code, yet it must restore availability.
            Assert.IsTrue(((MCCAgent)chatAgent1).IsAvailableToQueue);

            // "PFCH1,006,2013-06-13 09:14:35,SETDND,1001,,,5de208fc-2c65-459e-bdb0-a42cbd789f35,
            InjectSmdrRecord(String.Concat("PFCH1,006,2013/06/13 09:14:35,SETDND,1001,,,", agentNotEnabledDNDCode.PKey.ToString(), ","), args);
            // SETDND with the agent-not-enabled DND code must also make the agent unavailable.
            Assert.IsFalse(((MCCAgent)chatAgent1).IsAvailableToQueue, "Should not consider agent available when in DND.");
            // "PFCH1,011,2013-06-13 09:14:40,REMDND,1001,,,
            InjectSmdrRecord("PFCH1,011,2013/06/13 09:14:40,REMDND,1001,,,", args);
            // REMDND restores availability, just as REMMKBSY did.
            Assert.IsTrue(((MCCAgent)chatAgent1).IsAvailableToQueue);

            // Now log the agent out and check he is not available to a queue.

            // "PFCH1,012,2013-06-13 09:15:40,LOGOUT,1001,Carter Sam,,
            InjectSmdrRecord("PFCH1,012,2013/06/13 09:15:40,LOGOUT,1001,Carter Sam,,", args);
            
            // Logout is the last state tested. The agent must end up unavailable, as before login.
            Assert.IsFalse(((MCCAgent)chatAgent1).IsAvailableToQueue, "Should not consider agent available when logged out.");

        }

        /// <summary>
        /// Moves a chat from queue P201 to P202 by interflow. It checks that only the queue the
        /// chat left counts the interflow, and that neither queue counts it as a transfer.
        /// </summary>
        [Test]
        public void TestMCCQueueToQueueTransferPegsInterflow()
        {
            #region MCC Queue2Queue
            //PFCH1,010,2013/08/12 10:46:08,QACDDELIVERED,P201,2013/08/12 10:46:08,Sales,bob@mail.example,0,euwKybA,NewCase,,NewCase,Queue,,bob,bob@mail.example,,,hi
            //PFCH1,011,2013/08/12 10:46:36,QACDCLEARED,P201,2013/08/12 10:46:08,Sales,,0,euwKybA,IntfFrom,Queue,,
            //PFCH1,012,2013/08/12 10:46:36,QACDDELIVERED,P202,2013/08/12 10:46:36,Support,bob@mail.example,0,euwKybA,IntfTo,,IntfTo,Queue,,bob,bob@mail.example,,,hi
            #endregion

            string args = "2";

            String smdrInputLine = "PFCH1,001,2013/08/12 10:00:00,REFRESHSTART,";
            // Only a REFRESHSTART comes first, with no agent login. The test concerns queue
            // pegging only.
            InjectSmdrRecord(smdrInputLine, args);

            //stop at the moment of sending off and intfrom to drop back in, and investigate the agent state pegging
            smdrInputLine = "PFCH1,002,2013/08/12 10:46:08,QACDDELIVERED,P201,2013/08/12 10:46:08,Sales,bob@mail.example,0,euwKybA,NewCase,,NewCase,Queue,,bob,bob@mail.example,,,hi";
            InjectSmdrRecord(smdrInputLine, args);
            smdrInputLine = "PFCH1,003,2013/08/12 10:46:36,QACDCLEARED,P201,2013/08/12 10:46:08,Sales,,0,euwKybA,IntfFrom,Queue,,";
            // Clearing with reason IntfFrom takes the ticket out of P201.
            InjectSmdrRecord(smdrInputLine, args);
            smdrInputLine = "PFCH1,004,2013/08/12 10:46:36,QACDDELIVERED,P202,2013/08/12 10:46:36,Support,bob@mail.example,0,euwKybA,IntfTo,,IntfTo,Queue,,bob,bob@mail.example,,,hi";
            // The same ticket, euwKybA, arrives in P202 with reason IntfTo, in the same second as
            // the clear.
            InjectSmdrRecord(smdrInputLine, args);

            // The period keyed 10:45:00 must hold the events at 10:46:08 and 10:46:36 for both
            // queues.
            DateTime expectedTime = new DateTime(2013, 08, 12, 10, 45, 00);
            MCCQueueByPeriodData emailNAQueueInterval = (MCCQueueByPeriodData)((Queue)chatQueue1).IntervalData.GetCreateInterval(expectedTime) as MCCQueueByPeriodData;
            MCCQueueByPeriodData emailSaQueueInterval = (MCCQueueByPeriodData)((Queue)chatQueue2).IntervalData.GetCreateInterval(expectedTime) as MCCQueueByPeriodData;

            Assert.AreEqual(1, emailNAQueueInterval.DeliveredToQueue);
            // The interflow is counted on chatQueue1, the queue the ticket left. None of the
            // transfer counters move.
            Assert.AreEqual(1, emailNAQueueInterval.InterflowCount);
            Assert.AreEqual(0, emailNAQueueInterval.TransferredToAnotherQueue);
            Assert.AreEqual(0, emailNAQueueInterval.TransferredToNotAnAgentOrQueue);
            Assert.AreEqual(0, emailNAQueueInterval.TransferredToAnotherAgent);
            Assert.AreEqual(0, emailNAQueueInterval.TransferredToThisQueue);

            Assert.AreEqual(1, emailSaQueueInterval.DeliveredToQueue);
            // chatQueue2 counts its delivery but no interflow. TransferredToThisQueue stays 0, so
            // IntfTo is not treated as a transfer.
            Assert.AreEqual(0, emailSaQueueInterval.InterflowCount);
            Assert.AreEqual(0, emailSaQueueInterval.TransferredToAnotherQueue);
            Assert.AreEqual(0, emailSaQueueInterval.TransferredToNotAnAgentOrQueue);
            Assert.AreEqual(0, emailSaQueueInterval.TransferredToAnotherAgent);
            Assert.AreEqual(0, emailSaQueueInterval.TransferredToThisQueue);
        }

        /// <summary>
        /// Follows ticket p5wxDN through m_stats.CallTracking, across two answered legs separated
        /// by a TransfFrom/TransfTo re-queue. It checks segment counts, participants, dispositions
        /// and start and end times. All times are offsets from baseTime, 10:00:00.
        /// </summary>
        [Test]
        public void TestMccTraceLinking()
        {
            DateTime baseTime = new DateTime(2013, 4, 30, 10, 00, 00);
            // input from smdr file.
            String s = "PFEM1,001,2013/04/30 10:00:00,REFRESHSTART,";

            // This is our first look at the data, so setup explicit index states for the full scenario.
            InjectSmdrRecord(s, "1");

            // Let's get our agent in the queue.
            s = "PFEM1,002,2013/04/30 10:10:00,LOGIN,1001,sam,10.1.3.121:64715,";
            InjectSmdrRecord(s, "1");

            s = "PFEM1,005,2013/04/30 10:10:00,JOINGRP,1001,sam,10.1.3.121:64715,102,";
            InjectSmdrRecord(s, "1");

            // inject an call and get our agent to answer it
            s = "PFEM1,003,2013/04/30 10:10:10,QACDDELIVERED,P101,2013/04/30 10:10:10,,agent.one@mail.example (Sam Carter),0,p5wxDN,NewCase,,NewCase,Queue,,agent.one@mail.example (Sam Carter),agent.one@mail.example (Sam Carter),email Queue,customer.one@mail.example (customer.one@mail.example),test 1";
            InjectSmdrRecord(s, "1");

            // call is delivered, let's check our conversation tracking
            ConvMetadata meta = m_stats.CallTracking.GetCall("p5wxDN");
            // After the first delivery, the conversation has one participant and one segment.
            Assert.AreEqual(1, meta.CallParticipants.Count);
            Assert.AreEqual(1, meta.Segments.Count);
            Assert.NotNull(meta.ActiveSegment);
            // 610 seconds after 10:00:00 is 10:10:10, the delivery time. It is both the start of
            // this segment and the start of the conversation.
            Assert.AreEqual(baseTime.AddSeconds(610), meta.ActiveSegment.SegmentStartTime);
            Assert.AreEqual(baseTime.AddSeconds(610), meta.ActiveSegment.ConvStartTime);
            // The segment's UniqueId is kept so that the segment can be read back later from
            // meta.Segments by key, after it is no longer active.
            Int64 lastActiveSegmentPKey = meta.ActiveSegment.UniqueId;

            s = "PFEM1,004,2013/04/30 10:10:11,RINGACD,1001,P101,agent.one@mail.example (Sam Carter),,p5wxDN,";
            InjectSmdrRecord(s, "1");
            // Ringing the agent adds a second participant.
            Assert.AreEqual(2, meta.CallParticipants.Count);

            // CLEARED means picked up by agent.
            s = "PFEM1,005,2013/04/30 10:10:11,QACDCLEARED,P101,2013/04/30 10:10:10,,,0,p5wxDN,ACDDelivered,Queue,,";
            InjectSmdrRecord(s, "1");
            // The clear drops back to one participant without opening a new segment.
            Assert.AreEqual(1, meta.CallParticipants.Count);
            Assert.AreEqual(1, meta.Segments.Count);

            s = "PFEM1,006,2013/04/30 10:10:30,ANSACD,1001,P101,agent.one@mail.example (Sam Carter),,p5wxDN,";
            InjectSmdrRecord(s, "1");
            // Answering opens a second segment at 630 seconds (10:10:30). The conversation start
            // stays at 610 seconds.
            Assert.AreEqual(2, meta.Segments.Count);
            Assert.NotNull(meta.ActiveSegment);
            Assert.AreEqual(baseTime.AddSeconds(630), meta.ActiveSegment.SegmentStartTime);
            Assert.AreEqual(baseTime.AddSeconds(610), meta.ActiveSegment.ConvStartTime);
            // The first segment is read back by its saved id, and its id must differ from the
            // active one.
            ConversationDetailSegment firstSegment = meta.Segments[lastActiveSegmentPKey];
            Assert.NotNull(firstSegment);
            Assert.AreNotEqual(firstSegment.UniqueId, meta.ActiveSegment.UniqueId);
            // The first segment ended at 610 seconds with disposition Returned.
            Assert.AreEqual(firstSegment.SegmentEndTime, baseTime.AddSeconds(610));
            Assert.AreEqual(firstSegment.SegmentDisposition, Disposition.Returned);
            lastActiveSegmentPKey = meta.ActiveSegment.UniqueId;

            // complete the ticket
            s = "PFEM1,007,2013/04/30 10:11:00,QCOMPLETE,P101,2013/04/30 10:10:10,2013/04/30 10:10:30,agent.one@mail.example (Sam Carter),,,p5wxDN,,1001,TransfFrom,Queue,P101,";
            InjectSmdrRecord(s, "1");
            // The TransfFrom completion brings the count to 3 segments and leaves no participants.
            // The conversation reports itself finished.
            Assert.AreEqual(3, meta.Segments.Count);
            ConversationDetailSegment secondSegment = meta.Segments[lastActiveSegmentPKey];
            Assert.NotNull(secondSegment);
            Assert.AreEqual(0, meta.CallParticipants.Count);
            Assert.IsTrue(meta.IsFinished);
            Assert.AreEqual(secondSegment.SegmentDisposition, Disposition.TransferredFrom);
            // At this point the first segment's ConvEndTime is 610 seconds. The second segment
            // ends at 660 seconds (10:11:00), both as a segment and as a conversation.
            Assert.AreEqual(baseTime.AddSeconds(610), firstSegment.ConvEndTime);
            Assert.AreEqual(baseTime.AddSeconds(660), secondSegment.ConvEndTime);
            Assert.AreEqual(baseTime.AddSeconds(660), secondSegment.SegmentEndTime);
            Assert.AreNotEqual(meta.ActiveSegment.UniqueId, secondSegment.UniqueId);
            lastActiveSegmentPKey = meta.ActiveSegment.UniqueId;

            // idle our agent
            s = "PFEM1,008,2013/04/30 10:11:00,IDLE,1001,p5wxDN,,";
            InjectSmdrRecord(s, "1");

            // the ticket is re-queued
            s = "PFEM1,009,2013/04/30 10:11:00,QACDDELIVERED,P101,2013/04/30 10:11:00,,agent.one@mail.example (Sam Carter),0,p5wxDN,TransfTo,,TransfTo,Queue,,agent.one@mail.example (Sam Carter),agent.one@mail.example (Sam Carter),email Queue,customer.one@mail.example (customer.one@mail.example),test 1";
            InjectSmdrRecord(s, "1");
            // The segment that was active after the completion is now closed with TransferredTo,
            // once the ticket is re-delivered.
            ConversationDetailSegment thirdSegment = meta.Segments[lastActiveSegmentPKey];
            Assert.NotNull(thirdSegment);
            Assert.AreEqual(Disposition.TransferredTo, thirdSegment.SegmentDisposition);
            // The re-delivery brings back one participant, and a new active segment starting at
            // 660 seconds has disposition Returned.
            Assert.AreEqual(1, meta.CallParticipants.Count); 
            Assert.AreEqual(baseTime.AddSeconds(660), meta.ActiveSegment.SegmentStartTime);
            Assert.AreNotEqual(lastActiveSegmentPKey, meta.ActiveSegment.UniqueId);
            // The re-delivery is the fourth segment.
            Assert.AreEqual(4, meta.Segments.Count);
            Assert.AreEqual(Disposition.Returned, meta.ActiveSegment.SegmentDisposition);
            lastActiveSegmentPKey = meta.ActiveSegment.UniqueId;

            s = "PFEM1,004,2013/04/30 10:11:20,RINGACD,1001,P101,agent.one@mail.example (Sam Carter),,p5wxDN,";
            InjectSmdrRecord(s, "1");

            // CLEARED means picked up by agent.
            s = "PFEM1,005,2013/04/30 10:11:20,QACDCLEARED,P101,2013/04/30 10:10:10,,,0,p5wxDN,ACDDelivered,Queue,,";
            InjectSmdrRecord(s, "1");

            s = "PFEM1,006,2013/04/30 10:11:30,ANSACD,1001,P101,agent.one@mail.example (Sam Carter),,p5wxDN,";
            InjectSmdrRecord(s, "1");

            // The second ring, clear and answer bring the count to 6. The new active segment's
            // disposition is TransferredFrom.
            Assert.AreEqual(6, meta.Segments.Count);
            Assert.AreNotEqual(lastActiveSegmentPKey, meta.ActiveSegment.UniqueId);
            Assert.AreEqual(Disposition.TransferredFrom, meta.ActiveSegment.SegmentDisposition);
            lastActiveSegmentPKey = meta.ActiveSegment.UniqueId;

            // complete the ticket
            s = "PFEM1,007,2013/04/30 10:13:30,QCOMPLETE,P101,2013/04/30 10:10:10,2013/04/30 10:10:30,agent.one@mail.example (Sam Carter),,,p5wxDN,,1001,AnsWithReply,Queue,P101,";
            InjectSmdrRecord(s, "1");
            // The final AnsWithReply completion at 810 seconds (10:13:30) brings the count to 8.
            // The new active segment is Complete.
            Assert.AreEqual(8, meta.Segments.Count);
            Assert.AreNotEqual(lastActiveSegmentPKey, meta.ActiveSegment.UniqueId);
            Assert.AreEqual(Disposition.Complete, meta.ActiveSegment.SegmentDisposition);
            // The first segment's ConvEndTime, asserted as 610 seconds earlier, must now read 810,
            // and likewise for the second and third segments. Finishing the conversation updates
            // the end time on every earlier segment.
            Assert.AreEqual(baseTime.AddSeconds(810), firstSegment.ConvEndTime);
            Assert.AreEqual(baseTime.AddSeconds(810), secondSegment.ConvEndTime);
            Assert.AreEqual(baseTime.AddSeconds(810), thirdSegment.ConvEndTime);

            s = "PFEM1,012,2013/04/30 10:14:00,LOGOUT,1001,Carter Sam,,";
            InjectSmdrRecord(s, "2");
        }

        /// <summary>
        /// An email ticket delivered on Saturday 2018/03/17 at 15:50:42 is cleared by interflow to
        /// P101 on 2018/03/19 at 08:00:04. The test checks the queue period and totals for that
        /// interflow.
        /// </summary>
        [Test]
        public void TestMCCQueuedOutsideOfBusinessHoursThenInterflowed()
        {
            #region test data
            //PFEM1,CD4,2018-03-17 10:00:00,REFRESHSTART,
            //PFAA,002,2018-03-17 15:50:42,QACDDELIVERED,P102,2018-03-17 15:50:42,agent.one@mail.example,customer.two@mail.example,0,3A1T55,NewCase,,NewCase,Queue,,Alex Morgan,customer.two@mail.example,,agent.one@mail.example,Assignment ABCD [Case: qwcPOY Ticket: 3A1T55],2018-03-17 15:50:42
            //PFAA,006,2018-03-19 08:00:04,QACDCLEARED,P102,2018-03-17 15:50:42,agent.one@mail.example,,0,3A1T55,IntfFrom,Queue,P101,
            #endregion

            String args = "1";
            // input from smdr file.
            String s = "PFEM1,001,2018/03/17 10:00:00,REFRESHSTART,";
            // A REFRESHSTART at 10:00:00 on 2018/03/17, with no agent logged in for the rest of
            // the test.
            InjectSmdrRecord(s, args);

            s = "PFEM1,002,2018/03/17 15:50:42,QACDDELIVERED,P102,2018/03/17 15:50:42,agent.one@mail.example,customer.two@mail.example,0,3A1T55,NewCase,,NewCase,Queue,,Alex Morgan,customer.two@mail.example,,agent.one@mail.example,Assignment ABCD [Case: qwcPOY Ticket: 3A1T55],2018/03/17 15:50:42";
            // The ticket 3A1T55 is delivered to P102, and the line ends with an extra timestamp
            // field.
            InjectSmdrRecord(s, args);

            s = "PFEM1,006,2018/03/19 08:00:04,QACDCLEARED,P102,2018/03/17 15:50:42,agent.one@mail.example,,0,3A1T55,IntfFrom,Queue,P101,";
            // The clear comes with reason IntfFrom and target P101, a little over 40 hours after
            // delivery.
            InjectSmdrRecord(s, args);

            // The lookup key is the period of the clear, 08:00:00 on 2018/03/19, not of the
            // delivery. The offer and interflow are expected there.
            DateTime expectedTime = new DateTime(2018, 3, 19, 8, 00, 00);
            // emailQueue2 is the queue checked for P102, the source of the interflow.
            MCCQueueByPeriodData interval = (MCCQueueByPeriodData)((Queue)emailQueue2).IntervalData.GetCreateInterval(expectedTime) as MCCQueueByPeriodData;
            MCCQueueTotalsData totals = ((Queue)emailQueue2).QueueTotals as MCCQueueTotalsData;

            Assert.AreEqual(1, interval.Offered);
            Assert.AreEqual(1, interval.InterflowCount);
            // The interflowed ticket is expected to be counted as one offered and one within
            // service.
            Assert.AreEqual(1, interval.ServiceCount);
            Assert.AreEqual(1, totals.Offered);
            Assert.AreEqual(1, totals.InterflowCount);
            Assert.AreEqual(1, totals.ServiceCount);
            // 100 percent is 1 in service out of 1 offered.
            Assert.AreEqual(100, totals.ServicePercent);
        }
        #endregion [ TestMCCIsAvailableToQueue ]
        #endregion

    }

}
