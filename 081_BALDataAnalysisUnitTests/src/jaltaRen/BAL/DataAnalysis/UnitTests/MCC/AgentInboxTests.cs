/*
 * Checks how an email agent's inbox, shift statistics, agent intervals and queue intervals react
 * to streams of comma-separated event records. The first five tests build one record at a time
 * with ALVOTOParser, wrap it in an ALVOTORecord for mccEmailMedia1, and feed it straight to the
 * inbox through UnitTestCredit. ResetDelta is called before each record, so Delta shows only what
 * that record changed. The remaining tests push raw lines through InjectSmdrRecord, starting with
 * REFRESHSTART and LOGIN, then read agent state, inbox contents and accumulated seconds. Every
 * asserted duration is a difference between timestamps in those lines, so editing a timestamp
 * means recomputing the expected numbers. emailAgent1, emailQueue1, mccEmailMedia1 and m_stats are
 * inherited from MCCTesterBase.
 */
#region using
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using NUnit.Framework;
using Rhino;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.UnitTests.Common;
using jaltaRen.Interfaces;
#endregion

namespace jaltaRen.BAL.DataAnalysis.UnitTests.MCC
{
    /// <summary>
    /// Agent inbox testing
    /// </summary>
    [TestFixture]
    public class AgentInboxTests : MCCTesterBase
    {
         #region Fields
        private DateTime baseTime = new DateTime(2013, 4, 30, 10, 0, 0);
        #endregion
        
        /// <summary>
        /// Takes one message through ring, answer and completion by crediting records directly to
        /// the inbox. Items holds the entries still open for the agent. Delta holds the entries
        /// changed by the record just credited, and that includes entries that have just been
        /// removed from Items.
        /// </summary>
        [Test]
        public void TestMCCInboxHappyPath()
        {
            // Each step builds a fresh parser with the same "PFEM1" prefix that begins its line
            // and parses exactly one line, so parser state is never reused between steps.
            ALVOTOParser _parser1 = new ALVOTOParser("PFEM1");
            _parser1.Parse("PFEM1,004,2013/05/03 09:30:49,RINGACD,2001,1001,Sender,,MsgID1,");
           
            // The parsed line is bound to mccEmailMedia1. The inbox is taken from emailAgent1 and
            // cast to MCCAgentInbox to reach ResetDelta and UnitTestCredit.
            ALVOTORecord rec = new ALVOTORecord(mccEmailMedia1, null, _parser1);
            MCCAgentInbox inbox = (MCCAgentInbox)emailAgent1.Inbox;
            // Clearing the delta just before crediting means the Delta assertions after it count
            // only this record's effect, not the leftovers of earlier steps.
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec);

            // RINGACD for MsgID1 creates the single item in Ringing state, and that creation is
            // the one change reported in Delta.
            Assert.IsTrue(inbox.Items.Count == 1);
            Assert.IsTrue(inbox.Delta.Count == 1);
            Assert.IsTrue(inbox.Items[0].State == InboxItemState.Ringing);

            ALVOTOParser _parser2 = new ALVOTOParser("PFEM1");
            // ANSACD carries the same MsgID1, so the existing item moves to ACD and Items.Count
            // stays 1 instead of a second item appearing.
            _parser2.Parse("PFEM1,005,2013/05/03 09:31:11,ANSACD,2001,1001,Sender,,MsgID1,");
            ALVOTORecord rec1 = new ALVOTORecord(mccEmailMedia1, null, _parser2);
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec1);

            Assert.IsTrue(inbox.Items.Count == 1);
            Assert.IsTrue(inbox.Delta.Count == 1);
            Assert.IsTrue(inbox.Items[0].State == InboxItemState.ACD);

            ALVOTOParser _parser3 = new ALVOTOParser("PFEM1");
            // The QCOMPLETE line has a different field layout, with MsgID1 further along.
            // Completion takes the item out of Items, and the removal is reported as a single
            // Delta entry whose state is Completed.
            _parser3.Parse("PFEM1,010,2013/05/03 09:32:46,QCOMPLETE,1001,2013/05/03 09:30:46,2013/05/03 09:31:11,Sender,,,MsgID1,,2001,AnsWithReply,Agent,2001,");
            ALVOTORecord rec2 = new ALVOTORecord(mccEmailMedia1, null, _parser3);
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec2);

            Assert.IsTrue(inbox.Items.Count == 0);
            Assert.IsTrue(inbox.Delta.Count == 1);
            Assert.IsTrue(inbox.Delta[0].State == InboxItemState.Completed);
        }

        /// <summary>
        /// Puts an answered item on hold and takes it back. The item count stays at one throughout;
        /// only its state changes, from ACD to OnHold and back to ACD.
        /// </summary>
        [Test]
        public void TestMCCInboxHold()
        {
            ALVOTOParser _parser1 = new ALVOTOParser("PFEM1");
            _parser1.Parse("PFEM1,004,2013/05/03 09:30:49,RINGACD,2001,1001,Sender,,MsgID1,");

            ALVOTORecord rec = new ALVOTORecord(mccEmailMedia1, null, _parser1);
            MCCAgentInbox inbox = (MCCAgentInbox)emailAgent1.Inbox;
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec);

            Assert.IsTrue(inbox.Items.Count == 1);
            Assert.IsTrue(inbox.Delta.Count == 1);
            Assert.IsTrue(inbox.Items[0].State == InboxItemState.Ringing);

            ALVOTOParser _parser2 = new ALVOTOParser("PFEM1");
            _parser2.Parse("PFEM1,005,2013/05/03 09:31:11,ANSACD,2001,1001,Sender,,MsgID1,");
            ALVOTORecord rec1 = new ALVOTORecord(mccEmailMedia1, null, _parser2);
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec1);

            Assert.IsTrue(inbox.Items.Count == 1);
            Assert.IsTrue(inbox.Delta.Count == 1);
            Assert.IsTrue(inbox.Items[0].State == InboxItemState.ACD);


            ALVOTOParser _parser4 = new ALVOTOParser("PFEM1");
            // The sender field is empty in the hold line, but the item is still found, through
            // MsgID1.
            _parser4.Parse("PFEM1,006,2013/05/03 09:31:52,HOLDACD,2001,1001,,,MsgID1,");
            ALVOTORecord rec3 = new ALVOTORecord(mccEmailMedia1, null, _parser4);
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec3);
            
            Assert.IsTrue(inbox.Items.Count == 1);
            Assert.IsTrue(inbox.Delta.Count == 1);
            // After HOLDACD the state is read from Delta[0], the entry changed by this record,
            // which must be the same single item that is in Items.
            Assert.IsTrue(inbox.Delta[0].State == InboxItemState.OnHold);

            ALVOTOParser _parser5 = new ALVOTOParser("PFEM1");
            _parser5.Parse("PFEM1,007,2013/05/03 09:31:52,HOLDRETRIEVE,2001,1001,,,MsgID1,");
            ALVOTORecord rec4 = new ALVOTORecord(mccEmailMedia1, null, _parser5);
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec4);

            Assert.IsTrue(inbox.Items.Count == 1);
            Assert.IsTrue(inbox.Delta.Count == 1);
            // HOLDRETRIEVE returns the item to ACD, not to Ringing, because it was already
            // answered before the hold.
            Assert.IsTrue(inbox.Delta[0].State == InboxItemState.ACD);
        }


        /// <summary>
        /// Declines a message that is still ringing. The test expects a queue-side clear record to
        /// leave the inbox untouched, and the decline to remove the item as an event-only entry.
        /// </summary>
        [Test]
        public void TestMCCInboxDecline()
        {
            ALVOTOParser _parser1 = new ALVOTOParser("PFEM1");
            _parser1.Parse("PFEM1,004,2013/05/03 09:30:49,RINGACD,2001,1001,Sender,,MsgID1,");

            ALVOTORecord rec = new ALVOTORecord(mccEmailMedia1, null, _parser1);
            MCCAgentInbox inbox = (MCCAgentInbox)emailAgent1.Inbox;
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec);

            Assert.IsTrue(inbox.Items.Count == 1);
            Assert.IsTrue(inbox.Delta.Count == 1);
            Assert.IsTrue(inbox.Items[0].State == InboxItemState.Ringing);

            ALVOTOParser _parser2 = new ALVOTOParser("PFEM1");
            // QACDCLEARED for MsgID1 leaves Items at one and Delta empty, so this record makes no
            // change to the agent's inbox.
            _parser2.Parse("PFEM1,005,2013/05/03 09:31:11,QACDCLEARED,1001,2013/05/03 09:31:11,,,0,MsgID1,ACDDelivered,Queue,,");
            ALVOTORecord rec1 = new ALVOTORecord(mccEmailMedia1, null, _parser2);
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec1);

            Assert.IsTrue(inbox.Items.Count == 1);
            Assert.IsTrue(inbox.Delta.Count == 0);


            ALVOTOParser _parser3 = new ALVOTOParser("PFEM1");
            // AGTDECLINED on a Ringing item removes it from Items. The single Delta entry is
            // EventOnly rather than Completed, because the message was never answered.
            _parser3.Parse("PFEM1,006,2013/05/03 09:50:34,AGTDECLINED,2001,1001,MsgID1,");
            ALVOTORecord rec3 = new ALVOTORecord(mccEmailMedia1, null, _parser3);
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec3);

            Assert.IsTrue(inbox.Items.Count == 0);
            Assert.IsTrue(inbox.Delta.Count == 1);
            Assert.IsTrue(inbox.Delta[0].State == InboxItemState.EventOnly);


            ALVOTOParser _parser2a = new ALVOTOParser("PFEM1");
            // A later IDLE for the same MsgID1 finds no item to change, so Items and Delta both
            // stay empty.
            _parser2a.Parse("PFEM1,007,2013/05/03 09:51:34,IDLE,1001,MsgID1,-1,");
            ALVOTORecord rec1a = new ALVOTORecord(mccEmailMedia1, null, _parser2a);
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec1a);

            Assert.IsTrue(inbox.Items.Count == 0);
            Assert.IsTrue(inbox.Delta.Count == 0);
        }


        /// <summary>
        /// Same decline as the previous test, but sent after ANSACD. Here the removed item is
        /// reported as Completed rather than EventOnly, so the item's state when the decline
        /// arrives decides how the removal is reported.
        /// </summary>
        [Test]
        public void TestMCCInboxDeclineInvalidEventOrder()
        {
            ALVOTOParser _parser1 = new ALVOTOParser("PFEM1");
            _parser1.Parse("PFEM1,004,2013/05/03 09:30:49,RINGACD,2001,1001,Sender,,MsgID1,");

            ALVOTORecord rec = new ALVOTORecord(mccEmailMedia1, null, _parser1);
            MCCAgentInbox inbox = (MCCAgentInbox)emailAgent1.Inbox;
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec);

            Assert.IsTrue(inbox.Items.Count == 1);
            Assert.IsTrue(inbox.Delta.Count == 1);
            Assert.IsTrue(inbox.Items[0].State == InboxItemState.Ringing);

            ALVOTOParser _parser2 = new ALVOTOParser("PFEM1");
            _parser2.Parse("PFEM1,005,2013/05/03 09:31:11,ANSACD,2001,1001,Sender,,MsgID1,");
            ALVOTORecord rec1 = new ALVOTORecord(mccEmailMedia1, null, _parser2);
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec1);

            Assert.IsTrue(inbox.Items.Count == 1);
            Assert.IsTrue(inbox.Delta.Count == 1);
            
            ALVOTOParser _parser3 = new ALVOTOParser("PFEM1");
            _parser3.Parse("PFEM1,006,2013/05/03 09:50:34,AGTDECLINED,2001,1001,MsgID1,");
            ALVOTORecord rec3 = new ALVOTORecord(mccEmailMedia1, null, _parser3);
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec3);

            Assert.IsTrue(inbox.Items.Count == 0);
            Assert.IsTrue(inbox.Delta.Count == 1);
            // Compare with TestMCCInboxDecline: only the answered-before-decline order turns
            // EventOnly into Completed.
            Assert.IsTrue(inbox.Delta[0].State == InboxItemState.Completed);


            ALVOTOParser _parser2a = new ALVOTOParser("PFEM1");
            _parser2a.Parse("PFEM1,007,2013/05/03 09:51:34,IDLE,1001,MsgID1,-1,");
            ALVOTORecord rec1a = new ALVOTORecord(mccEmailMedia1, null, _parser2a);
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec1a);

            Assert.IsTrue(inbox.Items.Count == 0);
            Assert.IsTrue(inbox.Delta.Count == 0);
        }


        /// <summary>
        /// Runs two messages side by side, MsgID1 with 2001 and MsgID2 with 2002, both rung at the
        /// same second. The inbox has to tell them apart by message id and complete each one on its
        /// own.
        /// </summary>
        [Test]
        public void TestMCCInboxMultiItems()
        {
            ALVOTOParser _parser1 = new ALVOTOParser("PFEM1");
            _parser1.Parse("PFEM1,004,2013/05/03 09:30:49,RINGACD,2001,1001,Sender,,MsgID1,");

            ALVOTORecord rec = new ALVOTORecord(mccEmailMedia1, null, _parser1);
            MCCAgentInbox inbox = (MCCAgentInbox)emailAgent1.Inbox;
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec);

            Assert.IsTrue(inbox.Items.Count == 1);
            Assert.IsTrue(inbox.Delta.Count == 1);
            Assert.IsTrue(inbox.Items[0].State == InboxItemState.Ringing);

            ALVOTOParser _parser2 = new ALVOTOParser("PFEM1");
            _parser2.Parse("PFEM1,005,2013/05/03 09:31:11,ANSACD,2001,1001,Sender,,MsgID1,");
            ALVOTORecord rec1 = new ALVOTORecord(mccEmailMedia1, null, _parser2);
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec1);

            Assert.IsTrue(inbox.Items.Count == 1);
            Assert.IsTrue(inbox.Delta.Count == 1);
            Assert.IsTrue(inbox.Items[0].State == InboxItemState.ACD);
            

            ALVOTOParser _parser11 = new ALVOTOParser("PFEM1");
            // A second RINGACD for another message id adds a new item rather than overwriting
            // MsgID1's item.
            _parser11.Parse("PFEM1,004,2013/05/03 09:30:49,RINGACD,2002,1001,Sender,,MsgID2,");
            ALVOTORecord rec11 = new ALVOTORecord(mccEmailMedia1, null, _parser11);
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec11);

            // Items grows to 2 while Delta holds only 1, the newly ringing item; the already
            // answered MsgID1 item is untouched.
            Assert.IsTrue(inbox.Items.Count == 2);
            Assert.IsTrue(inbox.Delta.Count == 1);
            Assert.IsTrue(inbox.Delta[0].State == InboxItemState.Ringing);

            ALVOTOParser _parser21 = new ALVOTOParser("PFEM1");
            _parser21.Parse("PFEM1,005,2013/05/03 09:31:11,ANSACD,2002,1001,Sender,,MsgID2,");
            ALVOTORecord rec21 = new ALVOTORecord(mccEmailMedia1, null, _parser21);
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec21);

            Assert.IsTrue(inbox.Items.Count == 2);
            Assert.IsTrue(inbox.Delta.Count == 1);
            // Delta[0] is the MsgID2 item, now answered. MsgID1 stays in ACD without being
            // reported again.
            Assert.IsTrue(inbox.Delta[0].State == InboxItemState.ACD);


            ALVOTOParser _parser3 = new ALVOTOParser("PFEM1");
            // Completing MsgID1 removes only that item, so Items drops from 2 to 1 and MsgID2
            // remains open.
            _parser3.Parse("PFEM1,010,2013/05/03 09:32:46,QCOMPLETE,1001,2013/05/03 09:30:46,2013/05/03 09:31:11,Sender,,,MsgID1,,2001,AnsWithReply,Agent,2001,");
            ALVOTORecord rec2 = new ALVOTORecord(mccEmailMedia1, null, _parser3);
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec2);

            Assert.IsTrue(inbox.Items.Count == 1);
            Assert.IsTrue(inbox.Delta.Count == 1);
            Assert.IsTrue(inbox.Delta[0].State == InboxItemState.Completed);

            ALVOTOParser _parser31 = new ALVOTOParser("PFEM1");
            // Same completion line except for MsgID2 and 2002, which empties the inbox.
            _parser31.Parse("PFEM1,010,2013/05/03 09:32:46,QCOMPLETE,1001,2013/05/03 09:30:46,2013/05/03 09:31:11,Sender,,,MsgID2,,2002,AnsWithReply,Agent,2001,");
            ALVOTORecord rec31 = new ALVOTORecord(mccEmailMedia1, null, _parser31);
            inbox.ResetDelta();
            inbox.UnitTestCredit(rec31);

            Assert.IsTrue(inbox.Items.Count == 0);
            Assert.IsTrue(inbox.Delta.Count == 1);
            Assert.IsTrue(inbox.Delta[0].State == InboxItemState.Completed);
        }


        /// <summary>
        /// Follows one message from delivery to a no-reply completion and checks the first shift's
        /// counts and durations. Timeline: login 10:10:00, ring 10:10:11, answer 10:10:30,
        /// completion and idle at 10:11:00.
        /// </summary>
        [Test]
        public void TestAgentInboxNoReply()
        {
            DateTime time = new DateTime(2013, 4, 30, 10, 0, 0);
            // REFRESHSTART comes before the login. Every InjectSmdrRecord call in these tests
            // passes "1" as its second argument.
            InjectSmdrRecord("PFEM1,001,2013/04/30 10:00:00,REFRESHSTART,", "1");
            InjectSmdrRecord("PFEM1,002,2013/04/30 10:10:00,LOGIN,1001,alex,10.1.3.121:64715,", "1");

            // Straight after login the agent is Idle and the inbox is empty; the message has not
            // been delivered yet.
            Assert.AreEqual(AgentStates.Idle, emailAgent1.GetOverridingState(), string.Format("Agent state should be Idle, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(0, emailAgent1.Inbox.Items.Count);

            // Queue delivery, agent ring and queue clear are all injected before checking. Agent
            // state and inbox are asserted only after all three records.
            InjectSmdrRecord("PFEM1,003,2013/04/30 10:10:10,QACDDELIVERED,P101,2013/04/30 10:10:10,,asmith@vendor.example (Alex Smith),0,p5wxDN,NewCase,,NewCase,Queue,,asmith@vendor.example (Alex Smith),asmith@vendor.example (Alex Smith),email Queue,customer1@mail.example (customer1@mail.example),test 1", "1");
            InjectSmdrRecord("PFEM1,004,2013/04/30 10:10:11,RINGACD,1001,P101,asmith@vendor.example (Alex Smith),,p5wxDN,", "1");
            InjectSmdrRecord("PFEM1,005,2013/04/30 10:10:11,QACDCLEARED,P101,2013/04/30 10:10:10,,,0,p5wxDN,ACDDelivered,Queue,,", "1");

            Assert.AreEqual(AgentStates.Ringing, emailAgent1.GetOverridingState(), string.Format("Agent state should be Ringing, was {0}", emailAgent1.GetOverridingState()));
            // Dirty is true whenever the inbox has reported changes since it was last read; it
            // stays true in every later step of these tests.
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(1, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.Ringing, emailAgent1.Inbox.Delta.First().State);

            InjectSmdrRecord("PFEM1,006,2013/04/30 10:10:30,ANSACD,1001,P101,asmith@vendor.example (Alex Smith),,p5wxDN,", "1");

            Assert.AreEqual(AgentStates.ACD, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(1, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.ACD, emailAgent1.Inbox.Delta.First().State);

            // QCOMPLETE with NoReplyAns as its outcome removes the item. Delta holds exactly the
            // one Completed entry, and agent state is not asserted at this point.
            InjectSmdrRecord("PFEM1,007,2013/04/30 10:11:00,QCOMPLETE,P101,2013/04/30 10:10:10,2013/04/30 10:10:30,asmith@vendor.example (Alex Smith),,,p5wxDN,,1001,NoReplyAns,Agent,1001,", "1");

            Assert.AreEqual(0, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(1, emailAgent1.Inbox.Delta.Count);
            Assert.AreEqual(InboxItemState.Completed, emailAgent1.Inbox.Delta.First().State);

            // IDLE at the same second as the completion returns the agent to Idle. Delta still
            // holds the single Completed entry, because IDLE has no item left to change.
            InjectSmdrRecord("PFEM1,008,2013/04/30 10:11:00,IDLE,1001,p5wxDN,,", "1");

            Assert.AreEqual(AgentStates.Idle, emailAgent1.GetOverridingState(), string.Format("Agent state should be Idle, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(0, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(1, emailAgent1.Inbox.Delta.Count);
            Assert.AreEqual(InboxItemState.Completed, emailAgent1.Inbox.Delta.First().State);

            MCCAgentShift shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
            // Worked values: idle 11 s is login 10:10:00 to ring 10:10:11; ringing 19 s is
            // 10:10:11 to the answer at 10:10:30; ACD 30 s is 10:10:30 to completion at 10:11:00;
            // shift 60 s is login to 10:11:00.
            Assert.AreEqual(1, shift.ACDCount);
            Assert.AreEqual(30, shift.ACDDuration);
            Assert.AreEqual(1, shift.CompletedCount);
            Assert.AreEqual(1, shift.HandledCount);
            // Completed and handled totals both equal the 30 s of ACD time, since there was no
            // hold in this run.
            Assert.AreEqual(30, shift.CompletedTotalDurationSecs);
            Assert.AreEqual(30, shift.HandledTotalDurationSecs);
            // NoReply is counted once, from the NoReplyAns outcome in the completion line.
            Assert.AreEqual(1, shift.NoReply);
            Assert.AreEqual(11, shift.IdleDurationSecs);
            Assert.AreEqual(1, shift.RingingACDCount);
            Assert.AreEqual(19, shift.RingingACDDuration);
            Assert.AreEqual(60, shift.ShiftDuration);
        }

        /// <summary>
        /// Same timeline as TestAgentInboxNoReply, but the message is closed by a completion that
        /// transfers it to another queue instead of a no-reply answer.
        /// </summary>
        [Test]
        public void TestAgentInboxWithTransfersToQueue()
        {
            DateTime time = new DateTime(2013, 4, 30, 10, 0, 0);
            InjectSmdrRecord("PFEM1,001,2013/04/30 10:00:00,REFRESHSTART,", "1");
            // Before anyone logs in, the queue's current view lists one logged-out agent.
            Assert.AreEqual(1, emailQueue1.QueueNow.LoggedOut.Count);

            InjectSmdrRecord("PFEM1,002,2013/04/30 10:10:00,LOGIN,1001,alex,10.1.3.121:64715,", "1");
            Assert.AreEqual(AgentStates.Idle, emailAgent1.GetOverridingState(), string.Format("Agent state should be Idle, was {0}", emailAgent1.GetOverridingState()));

            InjectSmdrRecord("PFEM1,003,2013/04/30 10:10:10,QACDDELIVERED,P101,2013/04/30 10:10:10,,asmith@vendor.example (Alex Smith),0,p5wxDN,NewCase,,NewCase,Queue,,asmith@vendor.example (Alex Smith),asmith@vendor.example (Alex Smith),email Queue,customer1@mail.example (customer1@mail.example),test 1", "1");
            InjectSmdrRecord("PFEM1,004,2013/04/30 10:10:11,RINGACD,1001,P101,asmith@vendor.example (Alex Smith),,p5wxDN,", "1");
            InjectSmdrRecord("PFEM1,005,2013/04/30 10:10:11,QACDCLEARED,P101,2013/04/30 10:10:10,,,0,p5wxDN,ACDDelivered,Queue,,", "1");

            Assert.AreEqual(AgentStates.Ringing, emailAgent1.GetOverridingState(), string.Format("Agent state should be Ringing, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(1, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.Ringing, emailAgent1.Inbox.Delta.First().State);

            InjectSmdrRecord("PFEM1,006,2013/04/30 10:10:30,ANSACD,1001,P101,asmith@vendor.example (Alex Smith),,p5wxDN,", "1");

            Assert.AreEqual(AgentStates.ACD, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(1, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.ACD, emailAgent1.Inbox.Delta.First().State);

            // The completion's first id is P726 rather than P101, its outcome is TransfFrom to a
            // Queue, and its last field is P101.
            InjectSmdrRecord("PFEM1,007,2013/04/30 10:11:00,QCOMPLETE,P726,2013/04/30 10:10:10,2013/04/30 10:10:30,asmith@vendor.example (Alex Smith),,,p5wxDN,,1001,TransfFrom,Queue,P101,", "1");

            // The inbox item goes away on this completion, but the agent stays in ACD until the
            // IDLE record arrives.
            Assert.AreEqual(AgentStates.ACD, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(0, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.Completed, emailAgent1.Inbox.Delta.First().State);

            InjectSmdrRecord("PFEM1,008,2013/04/30 10:11:00,IDLE,1001,p5wxDN,,", "1");

            Assert.AreEqual(AgentStates.Idle, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(0, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.Completed, emailAgent1.Inbox.Delta.First().State);

            MCCAgentShift shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
            // Counts and durations match the no-reply run (30 s ACD, 19 s ringing, 11 s idle, 60 s
            // shift). The one difference is a transfer counted for the current shift.
            Assert.AreEqual(1, shift.ACDCount);
            Assert.AreEqual(30, shift.ACDDuration);
            Assert.AreEqual(1, shift.HandledCount);
            Assert.AreEqual(30, shift.CompletedTotalDurationSecs);
            Assert.AreEqual(30, shift.HandledTotalDurationSecs);
            Assert.AreEqual(11, shift.IdleDurationSecs);
            Assert.AreEqual(1, shift.RingingACDCount);
            Assert.AreEqual(19, shift.RingingACDDuration);
            Assert.AreEqual(60, shift.ShiftDuration);
            Assert.AreEqual(1, shift.TransferredToAnotherQueueCount);
        }

        /// <summary>
        /// Adds a hold between answer and transfer so the test can check how hold time is split out
        /// of handled time. Timeline: answer 10:10:30, hold 10:10:40, retrieve 10:10:50, completion
        /// 10:11:00.
        /// </summary>
        [Test]
        public void TestAgentInboxHold()
        {
            DateTime time = new DateTime(2013, 4, 30, 10, 0, 0);
            InjectSmdrRecord("PFEM1,001,2013/04/30 10:00:00,REFRESHSTART,", "1");
            Assert.AreEqual(1, emailQueue1.QueueNow.LoggedOut.Count);

            InjectSmdrRecord("PFEM1,002,2013/04/30 10:10:00,LOGIN,1001,blake,10.1.3.121:64715,", "1");
            Assert.AreEqual(AgentStates.Idle, emailAgent1.GetOverridingState(), string.Format("Agent state should be Idle, was {0}", emailAgent1.GetOverridingState()));

            InjectSmdrRecord("PFEM1,003,2013/04/30 10:10:10,QACDDELIVERED,P101,2013/04/30 10:10:10,,bjones@vendor.example (Blake Jones),0,p5wxDN,NewCase,,NewCase,Queue,,bjones@vendor.example (Blake Jones),bjones@vendor.example (Blake Jones),email Queue,customer1@mail.example (customer1@mail.example),test 1", "1");
            InjectSmdrRecord("PFEM1,004,2013/04/30 10:10:11,RINGACD,1001,P101,bjones@vendor.example (Blake Jones),,p5wxDN,", "1");
            InjectSmdrRecord("PFEM1,005,2013/04/30 10:10:11,QACDCLEARED,P101,2013/04/30 10:10:10,,,0,p5wxDN,ACDDelivered,Queue,,", "1");

            Assert.AreEqual(AgentStates.Ringing, emailAgent1.GetOverridingState(), string.Format("Agent state should be Ringing, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(1, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.Ringing, emailAgent1.Inbox.Delta.First().State);

            InjectSmdrRecord("PFEM1,006,2013/04/30 10:10:30,ANSACD,1001,P101,bjones@vendor.example (Blake Jones),,p5wxDN,", "1");

            Assert.AreEqual(AgentStates.ACD, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(1, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.ACD, emailAgent1.Inbox.Delta.First().State);

            InjectSmdrRecord("PFEM1,010,2013/04/30 10:10:40,HOLDACD,1001,P101,,,p5wxDN,", "1");

            // HOLDACD puts the agent in ACDHold and the item in OnHold; the item stays in the
            // inbox.
            Assert.AreEqual(AgentStates.ACDHold, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(1, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.OnHold, emailAgent1.Inbox.Delta.First().State);

            InjectSmdrRecord("PFEM1,011,2013/04/30 10:10:50,HOLDRETRIEVE,1001,P101,,,p5wxDN,", "1");

            // HOLDRETRIEVE brings both the agent and the item back to ACD.
            Assert.AreEqual(AgentStates.ACD, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(1, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.ACD, emailAgent1.Inbox.Delta.First().State);

            InjectSmdrRecord("PFEM1,007,2013/04/30 10:11:00,QCOMPLETE,P726,2013/04/30 10:10:10,2013/04/30 10:10:30,bjones@vendor.example (Blake Jones),,,p5wxDN,,1001,TransfFrom,Queue,P101,", "1");

            Assert.AreEqual(AgentStates.ACD, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(0, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.Completed, emailAgent1.Inbox.Delta.First().State);

            InjectSmdrRecord("PFEM1,008,2013/04/30 10:11:00,IDLE,1001,p5wxDN,,", "1");

            Assert.AreEqual(AgentStates.Idle, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(0, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.Completed, emailAgent1.Inbox.Delta.First().State);

            MCCAgentShift shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
            // ACD 20 s is 10 s before the hold (10:10:30 to 10:10:40) plus 10 s after it (10:10:50
            // to 10:11:00). Hold is 10 s, from 10:10:40 to 10:10:50.
            Assert.AreEqual(1, shift.ACDCount);
            Assert.AreEqual(20, shift.ACDDuration);
            Assert.AreEqual(1, shift.HandledCount);
            Assert.AreEqual(1, shift.HoldACDCount);
            Assert.AreEqual(10, shift.HoldACDDuration);
            // Completed total 30 s runs from answer to completion and includes the hold. Handled
            // total 20 s equals the ACD time without the hold.
            Assert.AreEqual(30, shift.CompletedTotalDurationSecs);
            Assert.AreEqual(20, shift.HandledTotalDurationSecs);
            Assert.AreEqual(11, shift.IdleDurationSecs);
            Assert.AreEqual(1, shift.RingingACDCount);
            Assert.AreEqual(19, shift.RingingACDDuration);
            Assert.AreEqual(60, shift.ShiftDuration);
            Assert.AreEqual(1, shift.TransferredToAnotherQueueCount);
        }


        /// <summary>
        /// Transfers the message while it is still on hold, so the hold never ends with a retrieve.
        /// Timeline: answer 10:10:30, hold 10:10:40, transfer completion 10:11:00.
        /// </summary>
        [Test]
        public void TestAgentInboxTransferFromHold()
        {
            DateTime time = new DateTime(2013, 4, 30, 10, 0, 0);
            InjectSmdrRecord("PFEM1,001,2013/04/30 10:00:00,REFRESHSTART,", "1");
            Assert.AreEqual(1, emailQueue1.QueueNow.LoggedOut.Count);

            InjectSmdrRecord("PFEM1,002,2013/04/30 10:10:00,LOGIN,1001,blake,10.1.3.121:64715,", "1");
            Assert.AreEqual(AgentStates.Idle, emailAgent1.GetOverridingState(), string.Format("Agent state should be Idle, was {0}", emailAgent1.GetOverridingState()));

            InjectSmdrRecord("PFEM1,003,2013/04/30 10:10:10,QACDDELIVERED,P101,2013/04/30 10:10:10,,bjones@vendor.example (Blake Jones),0,p5wxDN,NewCase,,NewCase,Queue,,bjones@vendor.example (Blake Jones),bjones@vendor.example (Blake Jones),email Queue,customer1@mail.example (customer1@mail.example),test 1", "1");
            InjectSmdrRecord("PFEM1,004,2013/04/30 10:10:11,RINGACD,1001,P101,bjones@vendor.example (Blake Jones),,p5wxDN,", "1");
            InjectSmdrRecord("PFEM1,005,2013/04/30 10:10:11,QACDCLEARED,P101,2013/04/30 10:10:10,,,0,p5wxDN,ACDDelivered,Queue,,", "1");

            Assert.AreEqual(AgentStates.Ringing, emailAgent1.GetOverridingState(), string.Format("Agent state should be Ringing, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(1, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.Ringing, emailAgent1.Inbox.Delta.First().State);

            InjectSmdrRecord("PFEM1,006,2013/04/30 10:10:30,ANSACD,1001,P101,bjones@vendor.example (Blake Jones),,p5wxDN,", "1");

            Assert.AreEqual(AgentStates.ACD, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(1, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.ACD, emailAgent1.Inbox.Delta.First().State);

            InjectSmdrRecord("PFEM1,010,2013/04/30 10:10:40,HOLDACD,1001,P101,,,p5wxDN,", "1");

            Assert.AreEqual(AgentStates.ACDHold, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(1, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.OnHold, emailAgent1.Inbox.Delta.First().State);

            // The completion arrives while the item is OnHold. The item is removed, but the agent
            // stays in ACDHold until IDLE.
            InjectSmdrRecord("PFEM1,007,2013/04/30 10:11:00,QCOMPLETE,P726,2013/04/30 10:10:10,2013/04/30 10:10:30,bjones@vendor.example (Blake Jones),,,p5wxDN,,1001,TransfFrom,Queue,P101,", "1");

            Assert.AreEqual(AgentStates.ACDHold, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(0, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.Completed, emailAgent1.Inbox.Delta.First().State);

            InjectSmdrRecord("PFEM1,008,2013/04/30 10:11:00,IDLE,1001,p5wxDN,,", "1");

            Assert.AreEqual(AgentStates.Idle, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(0, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.Completed, emailAgent1.Inbox.Delta.First().State);

            MCCAgentShift shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
            Assert.AreEqual(1, shift.ACDCount);
            // ACD is only 10 s, from 10:10:30 to the hold at 10:10:40. Hold 20 s runs from
            // 10:10:40 to the completion at 10:11:00, since nothing retrieved it.
            Assert.AreEqual(10, shift.ACDDuration);
            Assert.AreEqual(1, shift.HandledCount);
            Assert.AreEqual(1, shift.HoldACDCount);
            Assert.AreEqual(20, shift.HoldACDDuration);
            // Completed total is still 30 s from answer to completion. Handled total 10 s matches
            // ACD time only.
            Assert.AreEqual(30, shift.CompletedTotalDurationSecs);
            Assert.AreEqual(10, shift.HandledTotalDurationSecs);
            Assert.AreEqual(11, shift.IdleDurationSecs);
            Assert.AreEqual(1, shift.RingingACDCount);
            Assert.AreEqual(19, shift.RingingACDDuration);
            Assert.AreEqual(60, shift.ShiftDuration);
            Assert.AreEqual(1, shift.TransferredToAnotherQueueCount);
        }

        /// <summary>
        /// Parks an answered message, logs the agent out and back in, then finishes it. The checks
        /// cover the item surviving logout as OnHold, time spent logged out while parked being
        /// recorded on the conversation, and durations landing in the right shift and intervals.
        /// </summary>
        [Test]
        public void TestParkedItemPlacedOnHoldAndStaysInInbox()
        {   
            DateTime time = new DateTime(2014, 5, 12, 10, 0, 0);
            InjectSmdrRecord("PFEM1,001,2014/05/12 10:00:00,REFRESHSTART,", "1");
            Assert.AreEqual(1, emailQueue1.QueueNow.LoggedOut.Count);

            InjectSmdrRecord("PFEM1,002,2014/05/12 10:10:00,LOGIN,1001,blake,10.1.3.121:64715,", "1");
            Assert.AreEqual(AgentStates.Idle, emailAgent1.GetOverridingState(), string.Format("Agent state should be Idle, was {0}", emailAgent1.GetOverridingState()));

            InjectSmdrRecord("PFEM1,003,2014/05/12 10:10:10,QACDDELIVERED,P101,2013/04/30 10:10:10,,bjones@vendor.example (Blake Jones),0,p5wxDN,NewCase,,NewCase,Queue,,bjones@vendor.example (Blake Jones),bjones@vendor.example (Blake Jones),email Queue,customer1@mail.example (customer1@mail.example),test 1", "1");
            InjectSmdrRecord("PFEM1,004,2014/05/12 10:10:11,RINGACD,1001,P101,bjones@vendor.example (Blake Jones),,p5wxDN,", "1");
            InjectSmdrRecord("PFEM1,005,2014/05/12 10:10:11,QACDCLEARED,P101,2013/04/30 10:10:10,,,0,p5wxDN,ACDDelivered,Queue,,", "1");

            Assert.AreEqual(AgentStates.Ringing, emailAgent1.GetOverridingState(), string.Format("Agent state should be Ringing, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(1, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.Ringing, emailAgent1.Inbox.Delta.First().State);

            InjectSmdrRecord("PFEM1,006,2014/05/12 10:10:30,ANSACD,1001,P101,bjones@vendor.example (Blake Jones),,p5wxDN,", "1");

            Assert.AreEqual(AgentStates.ACD, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(1, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.ACD, emailAgent1.Inbox.Delta.First().State);

            // The shift object is captured before logout. The assertions below read it after
            // LOGOUT, where it still holds the first shift's figures.
            MCCAgentShift shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
            // EMAILPARK and LOGOUT share the 10:12:00 timestamp. The agent becomes LoggedOut, but
            // the parked item stays in the inbox as OnHold.
            InjectSmdrRecord("PFEM1,007,2014/05/12 10:12:00,EMAILPARK,1001,P101,,,p5wxDN,", "1");
            
            InjectSmdrRecord("PFEM1,008,2014/05/12 10:12:00,LOGOUT,1001,blake,,", "1");

            Assert.AreEqual(AgentStates.LoggedOut, emailAgent1.GetOverridingState(), string.Format("Agent state should be logged out, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(1, emailAgent1.Inbox.Items.Count, string.Format("Agent inbox should contain 1 item, has {0}", emailAgent1.Inbox.Items.Count));
            Assert.AreEqual(InboxItemState.OnHold, emailAgent1.Inbox.Items[0].State, string.Format("Inbox item should be on hold, was {0}", emailAgent1.Inbox.Items[0].State));

            // The conversation is looked up by its id p5wxDN. Parking records the parking agent
            // and the logout time; the logged-out park duration stays 0 until the agent returns.
            ConvMetadata call = m_stats.CallTracking.GetCall("p5wxDN");
            Assert.AreEqual(emailAgent1, call.ParkingAgent, string.Format("LinkedCall ParkedAgent property not updated."));
            DateTime logoutTime = new DateTime(2014, 5, 12, 10, 12, 0);
            Assert.AreEqual(logoutTime, call.LastLoggedOutTime, string.Format("Call LastLoggedOutTime should be {0}, was {1}", logoutTime, call.LastLoggedOutTime));
            Assert.AreEqual(0, call.LoggedOutParkDuration, string.Format("Call LoggedOutParkDuration should be zero, was {0}", call.LoggedOutParkDuration));

            Assert.AreEqual(1, shift.ACDCount);
            // ACD 90 s runs from the answer at 10:10:30 to the park at 10:12:00. Shift 120 s runs
            // from login 10:10:00 to logout 10:12:00. Idle 11 s and ringing 19 s are as in the
            // earlier runs.
            Assert.AreEqual(90, shift.ACDDuration);
            Assert.AreEqual(1, shift.HandledCount);
            Assert.AreEqual(11, shift.IdleDurationSecs);
            Assert.AreEqual(1, shift.HoldACDCount);
            // The completed and handled totals already show 90 s at logout, although the message
            // is not finished yet.
            Assert.AreEqual(90, shift.CompletedTotalDurationSecs);
            Assert.AreEqual(90, shift.HandledTotalDurationSecs);
            Assert.AreEqual(1, shift.RingingACDCount);
            Assert.AreEqual(19, shift.RingingACDDuration);
            Assert.AreEqual(120, shift.ShiftDuration);

            InjectSmdrRecord("PFEM1,009,2014/05/12 10:13:00,LOGIN,1001,blake,10.1.3.121:64715,", "1");
            // After the new login, PARKREFRESH carries the last logout time 10:12:00 and 60 s.
            // That 60 s is 10:12:00 to 10:13:00 and becomes LoggedOutParkDuration, and it restores
            // the agent to ACDHold.
            InjectSmdrRecord("PFEM1,010,2014/05/12 10:13:00,PARKREFRESH,1001,P101,,,p5wxDN,2014/05/12 10:12:00,60,", "1");

            Assert.AreEqual(AgentStates.ACDHold, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACDHold, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(1, emailAgent1.Inbox.Items.Count, string.Format("Agent inbox should contain 1 item, has {0}", emailAgent1.Inbox.Items.Count));
            Assert.AreEqual(InboxItemState.OnHold, emailAgent1.Inbox.Items[0].State, string.Format("Inbox item should be on hold, was {0}", emailAgent1.Inbox.Items[0].State));
            Assert.AreEqual(60, call.LoggedOutParkDuration, string.Format("Call LoggedOutParkDuration should be 60, was {0}", call.LoggedOutParkDuration));

            // Retrieving at 10:13:30 ends a 30 s hold counted from the 10:13:00 refresh.
            InjectSmdrRecord("PFEM1,011,2014/05/12 10:13:30,HOLDRETRIEVE,1001,P101,,,p5wxDN,", "1");

            Assert.AreEqual(AgentStates.ACD, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(1, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.ACD, emailAgent1.Inbox.Delta.First().State);

            // The completion line gives the message's start 10:10:10 and answer 10:10:30; those
            // two values feed the queue's time-to-answer below.
            InjectSmdrRecord("PFEM1,012,2014/05/12 10:14:00,QCOMPLETE,P101,2014/05/12 10:10:10,2014/05/12 10:10:30,blake,,,p5wxDN,,1001,NoReplyAns,Agent,1001,", "1");

            Assert.AreEqual(AgentStates.ACD, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(0, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.Completed, emailAgent1.Inbox.Delta.First().State);

            InjectSmdrRecord("PFEM1,013,2014/05/12 10:14:00,IDLE,1001,p5wxDN,,", "1");

            Assert.AreEqual(AgentStates.Idle, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(0, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.Completed, emailAgent1.Inbox.Delta.First().State);

            // CurrentShift is read again, and now it is the second shift, from 10:13:00 to
            // 10:14:00 (60 s). It has 30 s hold (10:13:00 to 10:13:30) and 30 s ACD (10:13:30 to
            // 10:14:00). HandledCount is 0 because the handled count went to the first shift.
            shift = emailAgent1.MCCShiftStats.MCCCurrentShift;

            Assert.AreEqual(30, shift.ACDDuration);
            Assert.AreEqual(0, shift.HandledCount);
            Assert.AreEqual(30, shift.HoldACDDuration);
            // The completed total in this shift is 60 s, the 30 s of hold plus 30 s of ACD after
            // the refresh.
            Assert.AreEqual(60, shift.CompletedTotalDurationSecs);
            Assert.AreEqual(30, shift.HandledTotalDurationSecs);
            Assert.AreEqual(60, shift.ShiftDuration);

            // Queue interval for the 10:00 start: the completed duration of 150 s is the 210 s
            // from answer (10:10:30) to completion (10:14:00), minus the 60 s parked while logged
            // out.
            MCCQueueByPeriodData queue = emailQueue1.IntervalData.GetCreateInterval(time, false) as MCCQueueByPeriodData;
            Assert.AreEqual(1, queue.Completed);
            Assert.AreEqual(150, queue.CompletedDurationSecs);
            Assert.AreEqual(1, queue.Handled);
            Assert.AreEqual(150, queue.HandledTotalDurationSecs);
            Assert.AreEqual(30, queue.HoldDurationSecs);
            Assert.AreEqual(1, queue.Offered);
            // Reading time 19 s is ring to answer. TotalTTAns 20 s is the completion line's start
            // 10:10:10 to its answer 10:10:30.
            Assert.AreEqual(19, queue.ReadingTimeToAnswerSecs);
            Assert.AreEqual(0, queue.ServiceCount);
            Assert.AreEqual(20, queue.TotalTTAns);

            // The agent interval agrees with the queue on completion (150 s). Handled 120 s is the
            // first shift's 90 s plus the second shift's 30 s, and hold is the 30 s after the
            // refresh.
            MCCAgentByPeriodData agentInterval = emailAgent1.MCCShiftStats.MCCShiftIntervalData.GetCreateShiftInterval(time);
            Assert.AreEqual(1, agentInterval.CompletedCount);
            Assert.AreEqual(150, agentInterval.CompletedTotalDurationSecs);
            Assert.AreEqual(1, agentInterval.HandledCount);
            Assert.AreEqual(120, agentInterval.HandledTotalDurationSecs);
            Assert.AreEqual(30, agentInterval.HoldTotalDuration);
        }

        /// <summary>
        /// Recovers a message parked overnight from a single PARKREFRESH after login and completes
        /// it. The checks show today's shift getting only the work done today, while the completion
        /// lands in the interval where the message began the previous evening.
        /// </summary>
        [Test]
        public void TestParkedItemOvernightGetsHandledNextDay()
        {
            DateTime time = new DateTime(2014, 5, 12, 10, 0, 0);
            InjectSmdrRecord("PFEM1,001,2014/05/12 10:00:00,REFRESHSTART,", "1");
            Assert.AreEqual(1, emailQueue1.QueueNow.LoggedOut.Count);

            InjectSmdrRecord("PFEM1,009,2014/05/12 10:05:00,LOGIN,1001,blake,10.1.3.121:64715,", "1");
            // No ring or answer is injected for this message in this run; the refresh alone
            // creates the OnHold item and puts the agent in ACDHold. The 57600 s passed is the 16
            // hours from 18:05:00 the previous evening to the 10:05:00 login.
            InjectSmdrRecord("PFEM1,010,2014/05/12 10:05:00,PARKREFRESH,1001,P101,,,p5wxDN,2014/05/11 18:05:00,57600,", "1");

            Assert.AreEqual(AgentStates.ACDHold, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACDHold, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(1, emailAgent1.Inbox.Items.Count, string.Format("Agent inbox should contain 1 item, has {0}", emailAgent1.Inbox.Items.Count));
            Assert.AreEqual(InboxItemState.OnHold, emailAgent1.Inbox.Items[0].State, string.Format("Inbox item should be on hold, was {0}", emailAgent1.Inbox.Items[0].State));

            ConvMetadata call = m_stats.CallTracking.GetCall("p5wxDN");
            Assert.AreEqual(emailAgent1, call.ParkingAgent, string.Format("LinkedCall ParkedAgent property not updated."));
            DateTime logoutTime = new DateTime(2014, 5, 11, 18, 5, 0);
            Assert.AreEqual(logoutTime, call.LastLoggedOutTime, string.Format("Call LastLoggedOutTime should be {0}, was {1}", logoutTime, call.LastLoggedOutTime));
            Assert.AreEqual(57600, call.LoggedOutParkDuration, string.Format("Call LoggedOutParkDuration should be 57600, was {0}", call.LoggedOutParkDuration));

            // Retrieving at 10:06:00 ends a 60 s hold counted from the 10:05:00 refresh.
            InjectSmdrRecord("PFEM1,011,2014/05/12 10:06:00,HOLDRETRIEVE,1001,P101,,,p5wxDN,", "1");

            Assert.AreEqual(AgentStates.ACD, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(1, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.ACD, emailAgent1.Inbox.Delta.First().State);

            // The completion line gives the start 18:00:00 and answer 18:00:30, both on the
            // previous evening.
            InjectSmdrRecord("PFEM1,012,2014/05/12 10:08:00,QCOMPLETE,P101,2014/05/11 18:00:00,2014/05/11 18:00:30,blake,,,p5wxDN,,1001,NoReplyAns,Agent,1001,", "1");

            Assert.AreEqual(AgentStates.ACD, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(0, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.Completed, emailAgent1.Inbox.Delta.First().State);

            InjectSmdrRecord("PFEM1,013,2014/05/12 10:08:00,IDLE,1001,p5wxDN,,", "1");

            Assert.AreEqual(AgentStates.Idle, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
            Assert.AreEqual(true, emailAgent1.Inbox.Dirty);
            Assert.AreEqual(0, emailAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.Completed, emailAgent1.Inbox.Delta.First().State);

            MCCAgentShift shift = emailAgent1.MCCShiftStats.MCCCurrentShift;

            // Ringing, ACD, hold and handled counts are all 0, because none of those episodes
            // started in this shift. ACD 120 s runs from 10:06 to 10:08, the shift is 180 s (10:05
            // to 10:08), and the completed total 180 s is 60 s hold plus 120 s ACD. Idle is 0,
            // since the refresh lands at the login second.
            Assert.AreEqual(0, shift.ACDCount);
            Assert.AreEqual(120, shift.ACDDuration);
            Assert.AreEqual(0, shift.HandledCount);
            Assert.AreEqual(0, shift.IdleDurationSecs);
            Assert.AreEqual(0, shift.HoldACDCount);
            Assert.AreEqual(180, shift.CompletedTotalDurationSecs);
            Assert.AreEqual(120, shift.HandledTotalDurationSecs);
            Assert.AreEqual(0, shift.RingingACDCount);
            Assert.AreEqual(180, shift.ShiftDuration);

            // Queue figures are read from the 18:00 interval of the previous evening. Completed
            // 450 s: answer 18:00:30 to completion 10:08:00 next morning is 58050 s, minus the
            // 57600 s parked while logged out.
            DateTime firstInterval = new DateTime(2014, 05, 11, 18, 0, 0);
            MCCQueueByPeriodData queue = emailQueue1.IntervalData.GetCreateInterval(firstInterval, false) as MCCQueueByPeriodData;
            Assert.AreEqual(1, queue.Completed);
            Assert.AreEqual(450, queue.CompletedDurationSecs);
            // Handled is 0 while the handled total is 450 s, and TotalTTAns 30 s is the start
            // 18:00:00 to the answer 18:00:30.
            Assert.AreEqual(0, queue.Handled);
            Assert.AreEqual(450, queue.HandledTotalDurationSecs);
            Assert.AreEqual(60, queue.HoldDurationSecs);
            Assert.AreEqual(1, queue.Offered);
            Assert.AreEqual(0, queue.ReadingTimeToAnswerSecs);
            Assert.AreEqual(0, queue.ServiceCount);
            Assert.AreEqual(30, queue.TotalTTAns);

            // Today's agent interval gets the 120 s handled and 60 s hold but no completion. The
            // previous evening's interval gets the completion count and its 450 s.
            MCCAgentByPeriodData agentInterval = emailAgent1.MCCShiftStats.MCCShiftIntervalData.GetCreateShiftInterval(time);
            Assert.AreEqual(0, agentInterval.CompletedCount);
            Assert.AreEqual(0, agentInterval.CompletedTotalDurationSecs);
            Assert.AreEqual(0, agentInterval.HandledCount);
            Assert.AreEqual(120, agentInterval.HandledTotalDurationSecs);
            Assert.AreEqual(60, agentInterval.HoldTotalDuration);
            Assert.AreEqual(0, agentInterval.HoldCount);

            agentInterval = emailAgent1.MCCShiftStats.MCCShiftIntervalData.GetCreateShiftInterval(firstInterval);
            Assert.AreEqual(1, agentInterval.CompletedCount);
            Assert.AreEqual(450, agentInterval.CompletedTotalDurationSecs);
        }
    }
}
