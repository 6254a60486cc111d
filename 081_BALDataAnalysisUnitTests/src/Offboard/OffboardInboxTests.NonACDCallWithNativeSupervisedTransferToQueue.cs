/*
 * Replays a fixed sequence of conversation events through the inbox processing and checks the
 * agents' states and inbox items after each stage. Setup builds one media server, three agents,
 * three single-agent groups and three queues, each queue bound to one group; every creation helper
 * and every InjectConversationEvent call uses the same value 4. The events are resources numbered
 * 0 to 90 and are fed strictly in that order, and each assertion depends on all the events before
 * it. The agents' Inbox.Items lists and states are the shared state that the events change and the
 * assertions read. The run ends with every agent back in its starting state with an empty inbox.
 */
using System;
using jaltaRen.UnitTests.Common;

using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Interfaces;
using AgAgent = jaltaRen.BAL.DataAnalysis.Statistics.Agents.AgAgent;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
    // ReSharper disable once InconsistentNaming
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        /// <summary>
        /// NUnit runs the whole scenario as one test, so a failed assertion stops it at that stage
        /// and the later stages are not checked at all.
        /// </summary>
        [Test]
        public void NonACDCallWithNativeSupervisedTransferToQueue()  
        {
            #region Setup
            // The server's PKey ties the endpoint and all three queues to this server, and its
            // first argument is the same 4 passed to CreateAgent and to every injected event.
            var mediaServer = CreateSipMediaServer(4, "10.47.32.159");
            CreateEndPoint(mediaServer.PKey, "IVR", "3000");
            // Agent IDs 4010 to 4012 are numeric and also given as strings; the comment before
            // event 6 shows 4010 as the local ID the events are mapped to, which is how ag1 ends
            // up receiving the first ringing item.
            var ag1 = CreateAgent(4, 4010, "4010", "Alice", "Example");
            var ag2 = CreateAgent(4, 4011, "4011", "Bob", "Sample");
            var ag3 = CreateAgent(4, 4012, "4012", "Carol", "Tester");

            // Each group has a fixed Guid and exactly one agent, so the keys repeat on every run
            // and a queue can route only to its one agent: q1 to ag1, q2 to ag2 and q3 to ag3.
            var agentGrp1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", ag1);
            var agentGrp2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", ag2);
            var agentGrp3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", ag3);

            // Each queue is bound to one group, so the routing through q3 seen later can only
            // reach ag3, and the assertions near the end depend on that.
            var q1 = CreateQueue(mediaServer.PKey, "3001", "3001", "Q1", agentGrp1);
            // The queue is passed by ref, so EnableWorkTimer may assign a new object to q1; later
            // code must read the variable after this call rather than an earlier copy.
            EnableWorkTimer(ref q1, 30);
            var q2 = CreateQueue(mediaServer.PKey, "3002", "3002", "Q2", agentGrp2);
            EnableWorkTimer(ref q2, 60);
            var q3 = CreateQueue(mediaServer.PKey, "3003", "3003", "Q3", agentGrp3);
            EnableWorkTimer(ref q3, 30);
            #endregion

            // Baseline: every agent starts in WaitingForCall with NotReady and an empty inbox, so
            // every later change can only come from the injected events.
            Helper.AssertAgentState(ag1, AgentStates.WaitingForCall, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertAgentState(ag2, AgentStates.WaitingForCall, AgentAvailableState.NotReady, "Agent 2");
            Helper.AssertAgentState(ag3, AgentStates.WaitingForCall, AgentAvailableState.NotReady, "Agent 3");
            // The inboxes start empty, so the index-based checks later on (Items[0], Items[1])
            // refer only to items created by the events.
            Assert.AreEqual(0, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, ag3.Inbox.Items.Count, "Agent 3 Inbox Items");

            //Call in at Q1
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_0, 4);
            // media - start
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_1, 4);
            // Events go in numeric resource order; skipping, reordering or renumbering one shifts
            // which stage each following assertion checks.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_2, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_3, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_4, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_5, 4);
            // After events 0 to 5, all three agents move to WaitingForCallDistribution with Idle,
            // yet no inbox holds an item, so these events change agent state without creating any
            // inbox item.
            Assert.AreEqual(0, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(ag1, AgentStates.WaitingForCallDistribution, AgentAvailableState.Idle, "Agent 1");
            Assert.AreEqual(0, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(ag2, AgentStates.WaitingForCallDistribution, AgentAvailableState.Idle, "Agent 2");
            Assert.AreEqual(0, ag3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(ag3, AgentStates.WaitingForCallDistribution, AgentAvailableState.Idle, "Agent 3");
            // Agent being rung - 3018 seen but replaced by local id (4010)
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_6, 4);
            // Events 6 to 9 are the first to create an inbox item, and only ag1's inbox gains one.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_7, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_8, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_9, 4);
            // ag1 now holds exactly one item and is Ringing and Busy; ag2 and ag3 are not checked
            // here.
            Assert.AreEqual(1, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(ag1, AgentStates.Ringing, AgentAvailableState.Busy, "Agent 1");
            // At this point the item carries empty strings in its third and fourth arguments,
            // Guid.Empty and ag1's ID in both of the later name and ID positions.
            Helper.AssertInboxItem(ag1.Inbox.Items[0], InboxItemState.Ringing, string.Empty, string.Empty, ag1.ID, ag1.ID, Guid.Empty, 0, false, "Agent 1");
            // Agent Answered - 3023 replaced by local ID (4010)
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_10, 4);
            // Events 10 to 36 form one long batch with no checks in between, so a wrong state
            // partway through shows up only in the single assertion after event 36.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_11, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_12, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_13, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_14, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_15, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_16, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_17, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_18, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_19, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_20, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_21, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_22, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_23, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_24, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_25, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_26, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_27, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_28, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_29, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_30, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_31, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_32, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_33, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_34, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_35, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_36, 4);
            // After the batch, ag1's item is still Ringing but its third and fourth arguments now
            // hold ag2's name and ID, and its fifth argument holds ag1's name where it held ag1's
            // ID before.
            Helper.AssertInboxItem(ag1.Inbox.Items[0], InboxItemState.Ringing, ag2.Name, ag2.ID, ag1.Name, ag1.ID, Guid.Empty, 0, false, "Agent 1");

            // Xfer started2 
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_37, 4);
            // Event 37 alone gives ag2 its first inbox item, in OnHold, while ag2's own state is
            // TalkingInternal; the item state and the agent state differ here by design of the
            // expected values.
            Assert.AreEqual(1, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(ag2, AgentStates.TalkingInternal, AgentAvailableState.Busy, "Agent 2");
            Helper.AssertInboxItem(ag2.Inbox.Items[0], InboxItemState.OnHold, ag2.Name, ag2.ID, ag1.Name, ag1.ID, Guid.Empty, 0, false, "Agent 2");
            // queue answer by agent
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_38, 4);
            // Events 38 to 40 change only ag2 as far as this test checks: the agent becomes Held
            // and its single item becomes TransferStarted.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_39, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_40, 4);
            Helper.AssertAgentState(ag2, AgentStates.Held, AgentAvailableState.Busy, "Agent 2");
            Helper.AssertInboxItem(ag2.Inbox.Items[0], InboxItemState.TransferStarted, ag2.Name, ag2.ID, ag1.Name, ag1.ID, Guid.Empty, 0, false, "Agent 2");
            // Xfer Complete
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_41, 4);
            // After events 41 to 44, ag1's item reads ConferenceComplete while ag2's item on the
            // same call reads Transfer_Complete, so the same call has a different item state in
            // each agent's inbox.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_42, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_43, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_44, 4);
            // ag1 is in HeldCallsPresent, which fits its one item being left in place rather than
            // removed.
            Helper.AssertAgentState(ag1, AgentStates.HeldCallsPresent, AgentAvailableState.Busy, "Agent 1");
            Helper.AssertInboxItem(ag1.Inbox.Items[0], InboxItemState.ConferenceComplete, ag2.Name, ag2.ID, ag1.Name, ag1.ID, Guid.Empty, 0, false, "Agent 1");

            // ag2 has moved from Held to TalkingOut, and its item keeps the same parties as
            // before.
            Helper.AssertAgentState(ag2, AgentStates.TalkingOut, AgentAvailableState.Busy, "Agent 2");
            Helper.AssertInboxItem(ag2.Inbox.Items[0], InboxItemState.Transfer_Complete, ag2.Name, ag2.ID, ag1.Name, ag1.ID, Guid.Empty, 0, false, "Agent 2");

            // Completion acknowledged
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_45, 4);
            // Events 45 to 47 leave ag1's first item unchanged and append a second one, so new
            // items go after existing ones in Items.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_46, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_47, 4);
            // Worked count: ag1 had 1 item, and the new Ringing item from q3 brings the count to
            // 2, with the older ConferenceComplete item still at index 0.
            Assert.AreEqual(2, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertInboxItem(ag1.Inbox.Items[0], InboxItemState.ConferenceComplete, ag2.Name, ag2.ID, ag1.Name, ag1.ID, Guid.Empty, 0, false, "Agent 1");
            // The new item carries the queue's Name and ID where earlier items carried an agent's,
            // and its Guid argument is still Guid.Empty.
            Helper.AssertInboxItem(ag1.Inbox.Items[1], InboxItemState.Ringing, q3.Name, q3.ID, ag1.Name, ag1.ID, Guid.Empty, 0, false, "Agent 1");

            // call resumed by conf complete agent and xfer to ring other agent
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_48, 4);
            // Events 48 to 59 are another long batch checked only once at the end, and only ag1's
            // second item is checked.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_49, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_50, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_51, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_52, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_53, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_54, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_55, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_56, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_57, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_58, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_59, 4);
            // The only change is the seventh argument: Guid.Empty has become q3.PKey, so the item
            // is now linked to the queue while still showing the queue's name and ID.
            Helper.AssertInboxItem(ag1.Inbox.Items[1], InboxItemState.Ringing, q3.Name, q3.ID, ag1.Name, ag1.ID, q3.PKey, 0, false, "Agent 1");
            // agent answering
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_60, 4);
            // Events 60 to 64 swap q3's name and ID on ag1's second item for ag3's and keep
            // q3.PKey, which fits the point above that q3 can reach only ag3.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_61, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_62, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_63, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_64, 4);
            Helper.AssertInboxItem(ag1.Inbox.Items[1], InboxItemState.Ringing, ag3.Name, ag3.ID, ag1.Name, ag1.ID, q3.PKey, 0, false, "Agent 1");
            // ag3 gets its first item here, in WAITING, with ag3 Reserved and Ready, and the item
            // already holds ag1 as the other party and q3.PKey.
            Assert.AreEqual(1, ag3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(ag3, AgentStates.Reserved, AgentAvailableState.Ready, "Agent 3");
            Helper.AssertInboxItem(ag3.Inbox.Items[0], InboxItemState.WAITING, ag3.Name, ag3.ID, ag1.Name, ag1.ID, q3.PKey, 0, false, "Agent 3");

            // Events 65 and 66 move ag3 into TalkingIn, and the agent state and the item state now
            // agree.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_65, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_66, 4);
            Helper.AssertAgentState(ag3, AgentStates.TalkingIn, AgentAvailableState.Ready, "Agent 3");
            Helper.AssertInboxItem(ag3.Inbox.Items[0], InboxItemState.TalkingIn, ag3.Name, ag3.ID, ag1.Name, ag1.ID, q3.PKey, 0, false, "Agent 3");
            
            // call resumed by agent that started transfer
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_67, 4);
            // After events 67 to 72, the two items in ag1's inbox have changed places: index 0 now
            // holds the ag3/q3.PKey item and index 1 the ag2/Guid.Empty item, so these checks
            // depend on item order and not just on content.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_68, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_69, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_70, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_71, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_72, 4);
            Helper.AssertInboxItem(ag1.Inbox.Items[0], InboxItemState.Ringing, ag3.Name, ag3.ID, ag1.Name, ag1.ID, q3.PKey, 0, false, "Agent 1");
            Helper.AssertInboxItem(ag1.Inbox.Items[1], InboxItemState.Ringing, ag2.Name, ag2.ID, ag1.Name, ag1.ID, Guid.Empty, 0, false, "Agent 1");
            // ag2's item has gone back to TransferStarted, and ag3's item is unchanged from the
            // previous stage.
            Helper.AssertInboxItem(ag2.Inbox.Items[0], InboxItemState.TransferStarted, ag2.Name, ag2.ID, ag1.Name, ag1.ID, Guid.Empty, 0, false, "Agent 2");
            Helper.AssertInboxItem(ag3.Inbox.Items[0], InboxItemState.TalkingIn, ag3.Name, ag3.ID, ag1.Name, ag1.ID, q3.PKey, 0, false, "Agent 3");

            // Event 73 alone empties ag1's inbox, sets ag1 Idle, and in ag2's and ag3's items puts
            // ag2's name and ID where ag1's stood.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_73, 4);
            Assert.AreEqual(0, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(ag1, AgentStates.WaitingForCallDistribution, AgentAvailableState.Idle, "Agent 1");
            Helper.AssertAgentState(ag2, AgentStates.Held, AgentAvailableState.Busy, "Agent 2");
            // ag2's item now holds ag3 as the first party and q3.PKey, taking over the details
            // that ag1's removed item had.
            Helper.AssertInboxItem(ag2.Inbox.Items[0], InboxItemState.TransferStarted, ag3.Name, ag3.ID, ag2.Name, ag2.ID, q3.PKey, 0, false, "Agent 2");
            Helper.AssertInboxItem(ag3.Inbox.Items[0], InboxItemState.TalkingIn, ag3.Name, ag3.ID, ag2.Name, ag2.ID, q3.PKey, 0, false, "Agent 3");

            // call resumed
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_74, 4);
            // Events 74 to 76 are checked only through ag3's state, which becomes TalkingOutbound
            // with OnOutbound; no inbox item is checked at this stage.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_75, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_76, 4);
            Helper.AssertAgentState(ag3, AgentStates.TalkingOutbound, AgentAvailableState.OnOutbound, "Agent 3");

            // agent 2 release
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_77, 4);
            // Events 77 and 78 remove ag2's only item and return ag2 to WaitingForCallDistribution
            // with Idle, leaving ag3 as the only agent with an item.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_78, 4);
            Assert.AreEqual(0, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(ag2, AgentStates.WaitingForCallDistribution, AgentAvailableState.Idle, "Agent 2");

            // conference complete
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_79, 4);
            // Events 79 to 83 change ag3's item from TalkingIn to Conferenced and keep ag2 as the
            // other party and q3.PKey.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_80, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_81, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_82, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_83, 4);
            Helper.AssertInboxItem(ag3.Inbox.Items[0], InboxItemState.Conferenced, ag3.Name, ag3.ID, ag2.Name, ag2.ID, q3.PKey, 0, false, "Agent 3");
            // Event 84 is checked against the same expected values as the previous assertion, so
            // it must leave ag3's item unchanged.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_84, 4);
            Helper.AssertInboxItem(ag3.Inbox.Items[0], InboxItemState.Conferenced, ag3.Name, ag3.ID, ag2.Name, ag2.ID, q3.PKey, 0, false, "Agent 2");

            // end of conversation
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_85, 4);
            // Events 85 and 86 clear ag3's inbox, so by now all three inboxes are empty.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_86, 4);
            Assert.AreEqual(0, ag3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(ag3, AgentStates.WaitingForCallDistribution, AgentAvailableState.Idle, "Agent 3");
            // Events 87 to 90 return all three agents from Idle to WaitingForCall with NotReady,
            // the same state checked before any event was injected.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_87, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_88, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_89, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransferToQueue_90, 4);
            Helper.AssertAgentState(ag1, AgentStates.WaitingForCall, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertAgentState(ag2, AgentStates.WaitingForCall, AgentAvailableState.NotReady, "Agent 2");
            Helper.AssertAgentState(ag3, AgentStates.WaitingForCall, AgentAvailableState.NotReady, "Agent 3");
            // The final checks mirror the baseline at the start, so any item an event leaves
            // behind makes one of these counts non-zero.
            Assert.AreEqual(0, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, ag3.Inbox.Items.Count, "Agent 3 Inbox Items");
        }
    }
}
