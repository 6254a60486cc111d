/*
 * Replays a fixed sequence of stored conversation events against a small contact-centre setup and
 * checks agent states and inbox contents at checkpoints along the way. The setup has one media
 * server, one endpoint numbered 3000 and three agents, each in its own group, with each group
 * behind its own queue. The checks follow one scenario. An external call reaches agent 1, and
 * agent 1 dials 3000 on a second leg that is routed through Q2 to agent 2. Agent 1's leg toggles
 * between hold and dialing, then the legs merge into a three-party conference. Agent 1 leaves,
 * agent 2 goes through wrap-up to a closed and then removed item, and finally every agent is
 * released. The events must be injected in their numbered order, because each assertion checks
 * state built up by all earlier injections.
 */
namespace BAL.DataAnalysis.UnitTests.Offboard {
    using System;
    using jaltaRen.BAL.DataAnalysis;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.Interfaces;
    using NUnit.Framework;
    using jaltaRen.UnitTests.Common;

    public partial class OffboardInboxTests : GenericSipTestBase {

        /// <summary>
        /// The test is one long script: each InjectConversationEvent call feeds the next numbered
        /// resource with the same second argument, 4, which is also the first argument used to
        /// create the media server, agents and groups. Inserting, dropping or reordering an
        /// injection shifts every expectation after it.
        /// </summary>
        [Test]public void NonACDCallWithNativeConferenceThroughQueueViaIVR() {
            // setup Media Server:
            var ms1 = CreateSipMediaServer(4, "10.47.32.159");

            // setup endpoints:
            var ep1 = CreateEndPoint(ms1.PKey, "IVR", "3000");

            // setup Agents:
            var ag1 = CreateAgent(4, 4010, "4010", "Tom", "Fenwick");
            // Each agent's name and ID are read back later through ag.Name and ag.ID in the inbox
            // assertions, so the values passed here decide what those checks expect.
            var ag2 = CreateAgent(4, 4011, "4011", "Sam", "Ridley");
            var ag3 = CreateAgent(4, 4012, "4012", "Dan", "Hollis");

            // setup agent groups and assign agents to it:
            var g1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", ag1);
            // Each group wraps exactly one agent, and each queue below gets exactly one group, so
            // a routing decision through a queue can land on only one agent; agent 3 is never
            // reached and serves as a control that stays untouched.
            var g2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", ag2);
            var g3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", ag3);

            // setup queues and assign agent group to it:
            var q1 = CreateQueue(ms1.PKey, "3001", "3001", "Q1", g1);
            // q1 is passed by ref, so EnableWorkTimer may change or replace the queue value held
            // in this local; later assertions read q2.PKey from the local after the same kind of
            // call.
            EnableWorkTimer(ref q1, 30);
            var q2 = CreateQueue(ms1.PKey, "3002", "3002", "Q2", g2);
            // q2 is the queue the second leg passes through, since its PKey shows up in later
            // inbox items; its timer argument, 90, is larger than the 30 given to q1 and q3, and
            // agent 2 is the only agent later seen in WrapUp.
            EnableWorkTimer(ref q2, 90);
            var q3 = CreateQueue(ms1.PKey, "3003", "3003", "Q3", g3);
            EnableWorkTimer(ref q3, 30);

            // Outside Call to Agent 1:
            var ani1 = new CallParticipant("Max Power", "8000");
            var dnis1 = new CallParticipant("3000");
            // The agent participants use a "last name, first name" display form and a numeric ID
            // that matches the ID given to CreateAgent; AssertCallParticipants compares inbox
            // items against these objects and against ani1.
            var ag1CallParticipant = new CallParticipant("Fenwick, Tom", 4010);
            var ag2CallParticipant = new CallParticipant("Ridley, Sam", 4011);

            // ------------------------  ( conversation 1 )  ( 8000 > 3000 > 3001 > 4010 )  ------------------------
            // Verify agent state for agent 1:
            Helper.AssertAgentState(ag1, AgentStates.Release, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertAgentState(ag2, AgentStates.Release, AgentAvailableState.NotReady, "Agent 2");
            Helper.AssertAgentState(ag3, AgentStates.Release, AgentAvailableState.NotReady, "Agent 3");

            // Empty inboxes here form the baseline that the final checks return to.
            Assert.AreEqual(0, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, ag3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // inject conversation event:
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_0, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_1, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_2, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_3, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_4, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_5, 4);

            // Verify agent state for agent 1:
            Assert.AreEqual(0, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
            // Inbox counts are checked alongside state, so an event that creates an item too early
            // fails here rather than later.
            Helper.AssertAgentState(ag1, AgentStates.LoggedOnAndAvailable, AgentAvailableState.Available, "Agent 1");
            Assert.AreEqual(0, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(ag2, AgentStates.LoggedOnAndAvailable, AgentAvailableState.Available, "Agent 2");
            Assert.AreEqual(0, ag3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(ag3, AgentStates.LoggedOnAndAvailable, AgentAvailableState.Available, "Agent 3");

            // inject conversation event:
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_6, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_7, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_8, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_9, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_10, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_11, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_12, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_13, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_14, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_15, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_16, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_17, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_18, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_19, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_20, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_21, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_22, 4);

            // Agent 1 now holds exactly one PENDING item with the caller as the other party and
            // Guid.Empty as the expected queue key, unlike the later items that carry q2.PKey.
            Assert.AreEqual(1, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(ag1, AgentStates.HoldingRinging, AgentAvailableState.Ready, "Agent 1");
            // The party arguments follow the order owner name, owner ID, other name, other number,
            // queue key, then the remaining fixed values shared by every call in this test.
            Helper.AssertInboxItem(ag1.Inbox.Items[0], InboxItemState.PENDING, ag1.Name, ag1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1", "");
            Helper.AssertCallParticipants(ag1.Inbox.Items[0], "Agent 1", ani1);

            // Events 23–25 move the item to alerting and the agent to AlertingActive, and add
            // agent 1 to the item's participant list next to the caller.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_23, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_24, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_25, 4);

            Helper.AssertAgentState(ag1, AgentStates.AlertingActive, AgentAvailableState.Ready, "Agent 1");
            Helper.AssertInboxItem(ag1.Inbox.Items[0], InboxItemState.alerting, ag1.Name, ag1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1", "");
            Helper.AssertCallParticipants(ag1.Inbox.Items[0], "Agent 1", ani1, ag1CallParticipant);

            // Events 26–28 answer the call: the item becomes ACTIVE and the agent CallActive,
            // while the participants stay the same.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_26, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_27, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_28, 4);

            Helper.AssertAgentState(ag1, AgentStates.CallActive, AgentAvailableState.Ready, "Agent 1");
            Helper.AssertInboxItem(ag1.Inbox.Items[0], InboxItemState.ACTIVE, ag1.Name, ag1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1", "");
            Helper.AssertCallParticipants(ag1.Inbox.Items[0], "Agent 1", ani1, ag1CallParticipant);

            // Events 29–31 start a second leg from agent 1: the count rises to 2, the first item
            // stays ACTIVE at index 0, and the new item at index 1 is Dialing.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_29, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_30, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_31, 4);

            Assert.AreEqual(2, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(ag1, AgentStates.CallActive, AgentAvailableState.Ready, "Agent 1");
            Helper.AssertInboxItem(ag1.Inbox.Items[0], InboxItemState.ACTIVE, ag1.Name, ag1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1", "");
            // The party order on the new item is reversed compared with item 0: the dialed side,
            // with an empty name and number 3000, comes first and agent 1 second, and its
            // participant list is still empty.
            Helper.AssertInboxItem(ag1.Inbox.Items[1], InboxItemState.Dialing, string.Empty, "3000", ag1.Name, ag1.ID, Guid.Empty, 0, false, "Agent 1", "");
            Helper.AssertCallParticipants(ag1.Inbox.Items[0], "Agent 1", ani1, ag1CallParticipant);
            Helper.AssertCallParticipantsEmpty(ag1.Inbox.Items[1], "Agent 1");

            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_32, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_33, 4);

            // After events 32–33, the dialed side's display name is filled in as "IVR", the same
            // name the endpoint was created with.
            Helper.AssertInboxItem(ag1.Inbox.Items[1], InboxItemState.Dialing, "IVR", "3000", ag1.Name, ag1.ID, Guid.Empty, 0, false, "Agent 1", "");

            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_34, 4);
            // Event 34 replaces that display name with the media server's name and makes agent 1 a
            // participant on the dialed leg.
            Helper.AssertInboxItem(ag1.Inbox.Items[1], InboxItemState.Dialing, ms1.Name, "3000", ag1.Name, ag1.ID, Guid.Empty, 0, false, "Agent 1", "");
            Helper.AssertCallParticipants(ag1.Inbox.Items[1], "Agent 1", ag1CallParticipant);

            // Events 35–50 run without any checks in between; afterwards only the participant list
            // of the dialed leg is verified.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_35, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_36, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_37, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_38, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_39, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_40, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_41, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_42, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_43, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_44, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_45, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_46, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_47, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_48, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_49, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_50, 4);

            Helper.AssertCallParticipants(ag1.Inbox.Items[1], "Agent 1", ag1CallParticipant);
            // After events 51–54 the dialed leg carries q2.PKey, and its display name is back to
            // "IVR": the queue is attached before the answering agent is known.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_51, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_52, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_53, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_54, 4);

            Helper.AssertInboxItem(ag1.Inbox.Items[1], InboxItemState.Dialing, "IVR", "3000", ag1.Name, ag1.ID, q2.PKey, 0, false, "Agent 1", "");
            // Event 55 resolves the far end of agent 1's dialed leg to agent 2, both by name and
            // by ID.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_55, 4);
            Helper.AssertInboxItem(ag1.Inbox.Items[1], InboxItemState.Dialing, ag2.Name, ag2.ID, ag1.Name, ag1.ID, q2.PKey, 0, false, "Agent 1", "");

            // Agent 2 receives exactly one item mirroring agent 1's dialed leg with the parties
            // swapped: agent 2 as owner and agent 1 as the other side, with the same queue key.
            Assert.AreEqual(1, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
            // Agent 2's expected state, AlertingActiveHolding with ReadyEmphasized, differs from
            // agent 1's earlier AlertingActive/Ready at the same point of its own call.
            Helper.AssertAgentState(ag2, AgentStates.AlertingActiveHolding, AgentAvailableState.ReadyEmphasized, "Agent 2");
            Helper.AssertInboxItem(ag2.Inbox.Items[0], InboxItemState.Offered, ag2.Name, ag2.ID, ag1.Name, ag1.ID, q2.PKey, 0, false, "Agent 2", "");
            Helper.AssertCallParticipants(ag2.Inbox.Items[0], "Agent 2", ag1CallParticipant);

            // Events 56–57 connect the leg: both agent 1's dialed item and agent 2's item now list
            // both agents as participants.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_56, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_57, 4);
            Helper.AssertCallParticipants(ag1.Inbox.Items[1], "Agent 1", ag1CallParticipant, ag2CallParticipant);

            // Agent 2 is Busy and its item Connected; agent 1's side is not re-checked for state
            // here.
            Helper.AssertAgentState(ag2, AgentStates.Busy, AgentAvailableState.ReadyEmphasized, "Agent 2");
            Helper.AssertInboxItem(ag2.Inbox.Items[0], InboxItemState.Connected, ag2.Name, ag2.ID, ag1.Name, ag1.ID, q2.PKey, 0, false, "Agent 2", "");
            Helper.AssertCallParticipants(ag2.Inbox.Items[0], "Agent 2", ag1CallParticipant, ag2CallParticipant);

            // Events 58–60 put agent 1's dialed leg OnHold.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_58, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_59, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_60, 4);

            Helper.AssertInboxItem(ag1.Inbox.Items[1], InboxItemState.OnHold, ag2.Name, ag2.ID, ag1.Name, ag1.ID, q2.PKey, 0, false, "Agent 1", "");
            // Events 61, 62 and 63 each flip the leg between Dialing and OnHold, so an assertion
            // runs after every single event; batching them would hide a missed toggle.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_61, 4);

            Helper.AssertInboxItem(ag1.Inbox.Items[1], InboxItemState.Dialing, ag2.Name, ag2.ID, ag1.Name, ag1.ID, q2.PKey, 0, false, "Agent 1", "");
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_62, 4);

            Helper.AssertInboxItem(ag1.Inbox.Items[1], InboxItemState.OnHold, ag2.Name, ag2.ID, ag1.Name, ag1.ID, q2.PKey, 0, false, "Agent 1", "");
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_63, 4);

            Helper.AssertInboxItem(ag1.Inbox.Items[1], InboxItemState.Dialing, ag2.Name, ag2.ID, ag1.Name, ag1.ID, q2.PKey, 0, false, "Agent 1", "");
            // Event 64 reorders agent 1's inbox: the dialed leg moves to index 0 and the original
            // call, back in alerting, sits at index 1; every index-based assertion below depends
            // on this order.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_64, 4);

            Helper.AssertAgentState(ag1, AgentStates.AlertingActive, AgentAvailableState.Ready, "Agent 1");
            Helper.AssertInboxItem(ag1.Inbox.Items[0], InboxItemState.Dialing, ag2.Name, ag2.ID, ag1.Name, ag1.ID, q2.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItem(ag1.Inbox.Items[1], InboxItemState.alerting, ag1.Name, ag1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1", "");
            Helper.AssertCallParticipants(ag1.Inbox.Items[0], "Agent 1", ag1CallParticipant, ag2CallParticipant);
            Helper.AssertCallParticipants(ag1.Inbox.Items[1], "Agent 1", ani1, ag1CallParticipant);

            // Event 65 merges the two legs: agent 1 is left with a single item.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_65, 4);

            Assert.AreEqual(1, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(ag1, AgentStates.AlertingActive, AgentAvailableState.Ready, "Agent 1");
            // Helper.Conf(3) is passed in place of the four party arguments, and the participant
            // list below holds exactly three entries; the queue key is still q2.PKey.
            Helper.AssertInboxItem(ag1.Inbox.Items[0], InboxItemState.alerting, jaltaRen.UnitTests.Common.Helper.Conf(3), q2.PKey, 0, false, "Agent 1", "");
            Helper.AssertCallParticipants(ag1.Inbox.Items[0], "Agent 1", ani1, ag1CallParticipant, ag2CallParticipant);

            // Agent 2 stays Busy/Connected, with the same Conf(3) party value and the same three
            // participants as agent 1, so both inboxes describe the same merged call.
            Helper.AssertAgentState(ag2, AgentStates.Busy, AgentAvailableState.ReadyEmphasized, "Agent 2");
            Helper.AssertInboxItem(ag2.Inbox.Items[0], InboxItemState.Connected, jaltaRen.UnitTests.Common.Helper.Conf(3), q2.PKey, 0, false, "Agent 2", "");
            Helper.AssertCallParticipants(ag2.Inbox.Items[0], "Agent 2", ani1, ag1CallParticipant, ag2CallParticipant);

            // Event 66 removes agent 1: its inbox empties and it becomes available again, while
            // agent 2's item falls back to a two-party view with the caller.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_66, 4);

            Assert.AreEqual(0, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(ag1, AgentStates.LoggedOnAndAvailable, AgentAvailableState.Available, "Agent 1");
            Helper.AssertInboxItem(ag2.Inbox.Items[0], InboxItemState.Connected, ag2.Name, ag2.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 2", "");
            Helper.AssertCallParticipants(ag2.Inbox.Items[0], "Agent 2", ani1, ag2CallParticipant);

            // Events 67–70 put agent 2 into WrapUp/Unavailable while its item stays Connected, now
            // listing only the caller as a participant.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_67, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_68, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_69, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_70, 4);

            Helper.AssertAgentState(ag2, AgentStates.WrapUp, AgentAvailableState.Unavailable, "Agent 2");
            Helper.AssertInboxItem(ag2.Inbox.Items[0], InboxItemState.Connected, ag2.Name, ag2.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 2", "");
            Helper.AssertCallParticipants(ag2.Inbox.Items[0], "Agent 2", ani1);


            // Event 71 marks agent 2's item Closed but leaves it in the inbox.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_71, 4);
            Helper.AssertInboxItem(ag2.Inbox.Items[0], InboxItemState.Closed, ag2.Name, ag2.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 2", "");
            // Events 72–73 remove the closed item and return agent 2 to available, so a closed
            // item disappears only on a later event.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_72, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_73, 4);

            // Agent 2's inbox must be empty before the final release events run.
            Assert.AreEqual(0, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(ag2, AgentStates.LoggedOnAndAvailable, AgentAvailableState.Available, "Agent 2");

            // Events 74–76 return all three agents to the Release/NotReady baseline checked before
            // any events.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_74, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_75, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueueViaIVR_76, 4);

            // Verify agent inbox shouldn't have item:
            Helper.AssertAgentState(ag1, AgentStates.Release, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertAgentState(ag2, AgentStates.Release, AgentAvailableState.NotReady, "Agent 2");
            Helper.AssertAgentState(ag3, AgentStates.Release, AgentAvailableState.NotReady, "Agent 3");

            // All inboxes end empty, matching the initial baseline, so no item from either leg or
            // from the conference may remain.
            Assert.AreEqual(0, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, ag3.Inbox.Items.Count, "Agent 3 Inbox Items");

        }
    }
}
