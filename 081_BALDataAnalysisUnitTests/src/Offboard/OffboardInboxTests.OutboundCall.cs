/*
 * Replays one recorded outbound call through the offboard inbox logic and checks agent states and
 * inbox contents at checkpoints between batches of events. The test first builds its configuration
 * with base-class helpers: a SIP media server with an outbound dialing prefix, an IVR endpoint,
 * three agents each alone in an agent group, and three queues each served by one group with a work
 * timer value of 30. It then feeds numbered resource payloads to InjectConversationEvent in
 * ascending order, because each checkpoint asserts state that depends on every earlier event
 * having been processed. The final assertions expect all three agents back to available with empty
 * inboxes.
 */
using System;
using System.ComponentModel;
using BAL.DataAnalysis.UnitTests.Properties;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        /// <summary>
        /// NUnit runs this as one test method; the objects built by the helpers below are kept in
        /// locals and read back by the assertions after each batch of injected events.
        /// </summary>
        [Test]
        public void OutboundCall()
        {
            // The media server is created first because its PKey is needed by the IVR endpoint and
            // by all three queues created below.
            var mediaServer = this.CreateSipMediaServer(4, "10.47.32.159");
            // Passed by ref, so the helper can assign a new value to mediaServer; the later PKey
            // reads use whatever value the helper leaves in the variable.
            this.SetOutboundDialingPrefix(ref mediaServer, "9109");
            // The IVR endpoint is registered on the media server just created, under address 3000,
            // the address the event comments below use for the incoming leg.
            this.CreateEndPoint(mediaServer.PKey, "IVR", "3000");

            // Agents get internal IDs 4010 to 4012 with matching extension strings; these are the
            // numbers the event comments refer to, and agent1 to agent3 are the objects whose
            // states and inboxes are asserted later.
            var agent1 = this.CreateAgent(4, 4010, "4010", "Alan","Whitcombe");
            var agent2 = this.CreateAgent(4, 4011, "4011", "Dana","Ferreira");
            var agent3 = this.CreateAgent(4, 4012, "4012", "Bobby","Orr");

            // Fixed GUIDs keep the group identities the same on every run; each group holds a
            // single agent, so group N ties queue N to agent N.
            var agentGroup1 = this.CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", new Agent[] { agent1 });
            var agentGroup2 = this.CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", new Agent[] { agent2 });
            var agentGroup3 = this.CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", new Agent[] { agent3 });

            // Each queue is bound to the media server by its PKey and served by the one agent
            // group with the same number.
            var convQueue1 = this.CreateQueue(mediaServer.PKey, "3001", "3001", "Q1", new AgentGrp[] { agentGroup1 });
            // ref again lets the helper replace the local variable; the same value 30 is applied
            // to all three queues.
            this.EnableWorkTimer(ref convQueue1, 30);
            var convQueue2 = this.CreateQueue(mediaServer.PKey, "3002", "3002", "Q2", new AgentGrp[] { agentGroup2 });
            this.EnableWorkTimer(ref convQueue2, 30);
            var convQueue3 = this.CreateQueue(mediaServer.PKey, "3003", "3003", "Q3", new AgentGrp[] { agentGroup3 });
            this.EnableWorkTimer(ref convQueue3, 30);

            // Call participants built with named arguments: the first is described by typed
            // digits, the second by address 3000, and the third and fourth by the internal IDs of
            // agent1 and agent2.
            var p1 = new CallParticipant(participantName: "Max Power", typedDigits: "8000");
            var p2 = new CallParticipant("3000");
            var p3 = new CallParticipant(participantName: "Whitcombe, Alan", participantInternalID: 4010);
            var p4 = new CallParticipant(participantName: "Ferreira, Dana", participantInternalID: 4011);


            // Baseline before any event: every agent must start available and active, so any later
            // state change can only come from the injected events.
            Helper.AssertAgentState(agent1, AgentStates.Avail, AgentAvailableState.AvailableActive, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.Avail, AgentAvailableState.AvailableActive, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.Avail, AgentAvailableState.AvailableActive, "Agent 3");
            // Inboxes start empty, so the single item expected at the first checkpoint must be
            // created by the injected events.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // Events are injected in resource-number order, each with the same value 4; their
            // effect is cumulative, so reordering or removing a payload changes what every later
            // checkpoint sees.
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_0, 4);// 8000 callin Q1
                                                                                                                               // Step 1
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_1, 4);// agent1 available
                                                                                                                               // Step 3
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_2, 4);// agent2 available 
                                                                                                                               // Step 5
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_3, 4);// agent3 available
                                                                                                                               // Step 7
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_4, 4);// 3000 callin
                                                                                                                               // Step 9 
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_5, 4);// 3000 IVR Ringing
                                                                                                                               // Step 11

            // Make sure inbox is empty for all agents
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            // After the first six events all three agents are expected to ring while their inboxes
            // stay empty, so ringing by itself does not create an inbox item.
            Helper.AssertAgentState(agent1, AgentStates.RING, AgentAvailableState.Ringing, "Agent 1");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.RING, AgentAvailableState.Ringing, "Agent 2");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.RING, AgentAvailableState.Ringing, "Agent 3");


            // The next three events move agent1 out of ringing; the checkpoint right after them
            // expects agent1's first inbox item.
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_6, 4);//3000 IVR Setup Req - TT UUID 1
                                                                                                                               // Inbox looks like this (SCXML):
                                                                                                                               // - Ringing: Ringing
                                                                                                                               // - Step 13
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_7, 4);// 3000->4010 Ringing
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_8, 4);// 4010->9000 8888 TT UUID 1 
                                                                                                                               // Step 14

            // Make sure inbox for agent 1 getting the new call item
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            // agent1 is now OFF with OffHoldDialing and its inbox holds exactly one item, which
            // makes index 0 below that item.
            Helper.AssertAgentState(agent1, AgentStates.OFF, AgentAvailableState.OffHoldDialing, "Agent 1");
            // At this checkpoint the item is Participant_Conversing with the first two values
            // after the state empty and the next two agent1.ID; Guid.Empty, 0 and false stay the
            // same in every AssertInboxItem call of this test, so only the state and the four
            // values after it differ between checkpoints.
            Helper.AssertInboxItem(agent1.Inbox.Items[0],
                                   InboxItemState.Participant_Conversing,
                                   string.Empty,
                                   string.Empty,
                                   agent1.ID,
                                   agent1.ID,
                                   Guid.Empty,
                                   0,
                                   false,
                                   "Agent 1");
            // Callback details are checked by a separate helper and are expected to be null at
            // every checkpoint of this test.
            Helper.AssertInboxItemCallbackDetailsNull(agent1.Inbox.Items[0], agentName: "Agent 1");


            // Inbox looks like this (SCXML):
            // - Ringing: Ringing
            // - Step 19
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_9, 4);// 4010 Transfer Init Req   
            // From event 9 through event 25 there is no assertion; only the state after the whole
            // batch is checked, and that checkpoint reads index 0 without rechecking agent1's item
            // count.
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_10, 4);// 1 agent Setup Req - TT UUID 2
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_11, 4);// 2 agent Setup Req - TT UUID 2
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_12, 4);// 3 agent Setup Req - TT UUID 2
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_13, 4);// 4010 Transfer Hold 
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_14, 4);// 4010 TransferComplete
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_15, 4);// 1 agent Setup Req - TT UUID 3
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_16, 4);// 2 agent Setup Req - TT UUID 3
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_17, 4);// 3 agent Setup Req - TT UUID 3
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_18, 4);// 2 agent Setup Req - TT UUID 3
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_19, 4);// 4011->9000 8888 TT UUID 2
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_20, 4);// 1 agent Setup Req - TT UUID 4
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_21, 4);// 2 agent Setup Req - TT UUID 4
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_22, 4);// 3 agent Setup Req - TT UUID 4
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_23, 4);// 1 agent invite ok - TT UUID 3
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_24, 4);// 2 agent invite ok - TT UUID 3
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_25, 4);// 3 agent invite ok - TT UUID 3
                                                                                                                               // Step 20

            // Inbox looks like this (SCXML):
            // - Participant_Conversing: consulting with (address not known)

            Helper.AssertInboxItem(agent1.Inbox.Items[0],
                                   InboxItemState.Participant_Conversing,
                                   string.Empty,
                                   agent2.ID,
                                   agent1.ID,
                                   agent1.ID,
                                   Guid.Empty,
                                   0,
                                   false,
                                   "Agent 1");
            Helper.AssertInboxItemCallbackDetailsNull(agent1.Inbox.Items[0], agentName: "Agent 1");

            // Compared with the previous checkpoint, the expected item changed only in its second
            // value, from empty to agent2.ID; after the next three events only the third value
            // changes, to the first-and-last-name form of agent1.
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_26, 4);// 1 agent invite trying - TT UUID 4
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_27, 4);// 2 agent invite ok - TT UUID 4
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_28, 4);// 3 agent invite ok - TT UUID 4
                                                                                                                          // Step 20

            // Inbox looks like this (SCXML):
            // - Participant_Conversing: consulting with Max Power
            Helper.AssertInboxItem(agent1.Inbox.Items[0],
                                   InboxItemState.Participant_Conversing,
                                   string.Empty,
                                   agent2.ID,
                                   Helper.FirstNameLastName(agent1),
                                   agent1.ID,
                                   Guid.Empty,
                                   0,
                                   false,
                                   "Agent 1");
            Helper.AssertInboxItemCallbackDetailsNull(agent1.Inbox.Items[0], agentName: "Agent 1");


            // Events 29 to 36 form the next uninterrupted batch; after it the first value becomes
            // agent2.Name and the third agent1.Name, while the second and fourth keep agent2.ID
            // and agent1.ID.
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_29, 4);// 2 agent ConnectionState updated on Term ( TT 4)
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_30, 4);// 1 agent stop ring - TT UUID 4
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_31, 4);// 2 agent stop ring - TT UUID 4
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_32, 4);// 3 agent stop ring - TT UUID 4
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_33, 4);// 2 agent ConnectionState updated Rec (TT 1)
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_34, 4);// 1 agent end - TT UUID 1
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_35, 4);// 2 agent end - TT UUID 1
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_36, 4);// term unknown host (TT 1)
                                                                                                                               //Step 41;42 split


            // Inbox looks like this (SCXML):
            // - Participant_Conversing: Agent 1: active

            Helper.AssertInboxItem(agent1.Inbox.Items[0],
                                   InboxItemState.Participant_Conversing,
                                   agent2.Name,
                                   agent2.ID,
                                   agent1.Name,
                                   agent1.ID,
                                   Guid.Empty,
                                   0,
                                   false,
                                   "Agent 1");
            Helper.AssertInboxItemCallbackDetailsNull(agent1.Inbox.Items[0], agentName: "Agent 1");

            // agent2's inbox was last asserted empty while it rang; after this one event it must
            // hold exactly one item.
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_37, 4);// step41
                                                                                                                               // Step 41

            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            // agent2 is expected in Chat with OffHoldDialing, and its item carries the same four
            // values agent1's item had at the previous checkpoint but in state
            // Participant_InactiveOnCall.
            Helper.AssertAgentState(agent2, AgentStates.Chat, AgentAvailableState.OffHoldDialing, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0],
                                   InboxItemState.Participant_InactiveOnCall,
                                   agent2.Name,
                                   agent2.ID,
                                   agent1.Name,
                                   agent1.ID,
                                   Guid.Empty,
                                   0,
                                   false,
                                   "Agent 2");
            Helper.AssertInboxItemCallbackDetailsNull(agent2.Inbox.Items[0], agentName: "Agent 2");


            // These two events are expected to put agent2 on hold: agent state Hold and the item
            // moved to Participant_OnHoldHeld, with its four values unchanged.
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_38, 4);// 3000->3001 request conf 2nd leg
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_39, 4);// 3000->3001 5999 Setup Req - TT UUID 3
                                                                                                                               // step 42


            Helper.AssertAgentState(agent2, AgentStates.Hold, AgentAvailableState.OffHoldDialing, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0],
                                   InboxItemState.Participant_OnHoldHeld,
                                   agent2.Name,
                                   agent2.ID,
                                   agent1.Name,
                                   agent1.ID,
                                   Guid.Empty,
                                   0,
                                   false,
                                   "Agent 2");
            Helper.AssertInboxItemCallbackDetailsNull(agent2.Inbox.Items[0], agentName: "Agent 2");


            // Four more events follow with no check in between; afterwards agent2's inbox must be
            // empty again and agent2 back to ringing, so the held item asserted above has been
            // removed.
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_40, 4);// step42
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_41, 4);// 3000->3001 5999 Setup Req - TT UUID 4
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_42, 4);// TAgentEnd conf
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_43, 4);// 2 agent conv complete
                                                                                                                               // Step 45;46 split


            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.RING, AgentAvailableState.Ringing, "Agent 2");


            // After this single event agent1's inbox is expected empty as well and agent1 back to
            // ringing, in the same way agent2 changed above.
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_44, 4);// remove agent2 inbox
                                                                                                                               // Step 49

            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.RING, AgentAvailableState.Ringing, "Agent 1");

            // The last six events are applied as one batch, and the end state below is the only
            // check on them.
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_45, 4);// 3000 ->4010,4011 participant 9000 (Refer Terminated) term TS
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_46, 4);// 3000 ->4010,4011 participant 9000 (Refer Terminated) term NG
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_47, 4);// 4011 stop record
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_48, 4);// 2 agent stop record
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_49, 4);// ci_re_conf ReferSucceeded TS 1
            this.InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_OutboundCall_50, 4);// ci_re_conf ReferSucceeded NG 1
                                                                                                                               // step51 and step52 INTs splitted

            Helper.AssertAgentState(agent1, AgentStates.Avail, AgentAvailableState.AvailableActive, "Agent 1");
            // The final state must equal the baseline checked before the first event: all three
            // agents available and active with empty inboxes, including agent3, which was never
            // expected to hold an inbox item during the call.
            Helper.AssertAgentState(agent2, AgentStates.Avail, AgentAvailableState.AvailableActive, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.Avail, AgentAvailableState.AvailableActive, "Agent 3");
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
        }
    }
}
