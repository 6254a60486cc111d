/*
 * Replays a recorded sequence of conversation events against a small contact-centre setup and
 * checks, after each batch, how agent states and the first agent's inbox item change. The test
 * builds one SIP media server, an IVR endpoint, three agents each alone in its own group, and
 * three queues each served by one group. It then injects resource events 0 to 52 in index order
 * through InjectConversationEvent. Checkpoints between batches assert agent state and
 * availability, inbox item counts, the inbox item's state and its call participants. The events
 * must keep that order, since each checkpoint depends on the state left by every earlier event.
 */
using System;
using System.ComponentModel;
using Csla;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
    [TestFixture]
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        #region Tests

        [Test]
        public void DefaultCallbackWorkflowAndSubRoutine()
        {
            // ms is built first because CreateEndPoint and every CreateQueue call need its PKey;
            // the same 4 is also passed to the agent, group and event calls.
            VoiceMediaServer ms = CreateSipMediaServer(4, "10.47.32.159");
            // Passed by ref, so the helper may replace ms; the later ms.PKey reads use whatever
            // instance it leaves behind.
            Set24Hour(ref ms, true);
            
            // The endpoint's name and number are the same as those of the ivr participant declared
            // below.
            CreateEndPoint(ms.PKey, "IVR", "3000");

            // Each agent's numeric argument matches its extension string; agentCall below pairs
            // 4010 with a1's name in "last, first" form.
            AgAgent a1 = CreateAgent(4, 4010, "4010", "Alan", "Carter");
            AgAgent a2 = CreateAgent(4, 4011, "4011", "Dana", "Fischer");
            AgAgent a3 = CreateAgent(4, 4012, "4012", "Chris", "Novak");
            // Each group holds exactly one agent, so q1 can reach only a1, q2 only a2 and q3 only
            // a3; fixed GUIDs give the groups the same keys on every run.
            AgentGrp ag1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1"
                                             , new Agent[] { a1 });
            AgentGrp ag2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2"
                                             , new Agent[] { a2 });
            AgentGrp ag3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3"
                                             , new Agent[] { a3 });
            // Every queue takes ms.PKey, which ties it to the server created above.
            ConvQueue q1 = CreateQueue(ms.PKey, "3001", "3001", "Q1", new AgentGrp[] { ag1 });
            // q2 is given 60 while q1 and q3 get 30; the queue is passed by ref, so the helper may
            // replace the local reference.
            EnableWorkTimer(ref q1, 30);
            ConvQueue q2 = CreateQueue(ms.PKey, "3002", "3002", "Q2", new AgentGrp[] { ag2 });
            EnableWorkTimer(ref q2, 60);
            ConvQueue q3 = CreateQueue(ms.PKey, "3003", "3003", "Q3", new AgentGrp[] { ag3 });
            EnableWorkTimer(ref q3, 30);

            // ptn is the number of both caller and dnis, while ptn2 is used only as the dnis
            // participant's name.
            string ptn = "91098000";
            string ptn2 = "MiCCGW1SIP109";

            // caller and dnis differ only in their name, the callback name versus ptn2; the
            // dialing checkpoints expect caller first and dnis after events 30 to 34.
            CallParticipant caller = new CallParticipant(Helper.Callback("Max Power"), ptn);
            CallParticipant dnis = new CallParticipant(ptn2, ptn);
            CallParticipant ivr = new CallParticipant("IVR", "3000");
            // agentCall stands for the agent's own leg; it drops out of the expected participant
            // list once the item reaches Connected.
            CallParticipant agentCall = new CallParticipant("Carter, Alan", 4010);
            
            //test and verify routing
            Helper.AssertAgentState(a1, AgentStates.Ready, AgentAvailableState.Available, "Agent 1");
            Helper.AssertAgentState(a2, AgentStates.Ready, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentState(a3, AgentStates.Ready, AgentAvailableState.Available, "Agent 3");

            // Baseline: before any event, every agent is Ready and Available with an empty inbox,
            // so any later item comes from the injected events.
            Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, a2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, a3.Inbox.Items.Count, "Agent 3 Inbox Items");

            //test and verify callback routing
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_0, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_1, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_2, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_3, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_4, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_5, 4);

            // After events 0 to 5, all three agents are RouteOut and Unavailable and no inbox item
            // exists yet.
            Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(a1, AgentStates.RouteOut, AgentAvailableState.Unavailable, "Agent 1");

            Assert.AreEqual(0, a2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(a2, AgentStates.RouteOut, AgentAvailableState.Unavailable, "Agent 2");

            Assert.AreEqual(0, a3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(a3, AgentStates.RouteOut, AgentAvailableState.Unavailable, "Agent 3");

            // Events 6 to 26 form one batch with no checkpoint between them; afterwards only a1 is
            // checked.
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_6, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_7, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_8, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_9, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_10, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_11, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_12, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_13, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_14, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_15, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_16, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_17, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_18, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_19, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_20, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_21, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_22, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_23, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_24, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_25, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_26, 4);
           
            // Exactly one item is expected, so Items[0] is the callback; in ReadyToDial it has no
            // call participants yet, while a1 is in Wrup and Busy.
            Assert.AreEqual(1, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(a1, AgentStates.Wrup, AgentAvailableState.Busy, "Agent 1");
            // q1.PKey ties the item to Q1, the only queue whose group contains a1.
            Helper.AssertInboxItem(a1.Inbox.Items[0], InboxItemState.ReadyToDial, a1.Name
                                   , a1.ID, Helper.Callback("Max Power"), ptn, q1.PKey, 0, false, "Agent 1", "");
            Helper.AssertCallParticipantsEmpty(a1.Inbox.Items[0], "Agent 1");

            //test dialing
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_27, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_28, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_29, 4);

            // After events 27 to 29, the item is Dialing and a1 is in CallInit; both the callback
            // party and the agent's leg are present.
            Helper.AssertAgentState(a1, AgentStates.CallInit, AgentAvailableState.Busy, "Agent 1");
            Helper.AssertInboxItem(a1.Inbox.Items[0], InboxItemState.Dialing, a1.Name, a1.ID, Helper.Callback("Max Power"), ptn, q1.PKey, 0, false, "Agent 1", "");
            Helper.AssertCallParticipants(a1.Inbox.Items[0], "Agent 1", new CallParticipant[] { caller, agentCall });

            // Events 30 to 34 keep the Dialing and CallInit states but swap the callback-named
            // party for dnis, the ptn2-named party with the same number ptn.
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_30, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_31, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_32, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_33, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_34, 4);
            
            Helper.AssertAgentState(a1, AgentStates.CallInit, AgentAvailableState.Busy, "Agent 1");
            Helper.AssertInboxItem(a1.Inbox.Items[0], InboxItemState.Dialing, Helper.Callback("Max Power"), ptn, a1.Name, a1.ID, q1.PKey, 0, false, "Agent 1", "");
            Helper.AssertCallParticipants(a1.Inbox.Items[0], "Agent 1", new CallParticipant[] { dnis, agentCall });

            // Event 35 is followed by the same three assertions as before it, which shows that it
            // leaves agent state, item state and participants unchanged.
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_35, 4);

            Helper.AssertAgentState(a1, AgentStates.CallInit, AgentAvailableState.Busy, "Agent 1");
            Helper.AssertInboxItem(a1.Inbox.Items[0], InboxItemState.Dialing, Helper.Callback("Max Power"), ptn, a1.Name, a1.ID, q1.PKey, 0, false, "Agent 1", "");
            Helper.AssertCallParticipants(a1.Inbox.Items[0], "Agent 1", new CallParticipant[] { dnis, agentCall });
            
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_36, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_37, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_38, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_39, 4);

            // After events 36 to 39, the call is Connected, a1 is Conversing with Partial
            // availability, and only dnis remains in the participant list.
            Helper.AssertAgentState(a1, AgentStates.Conversing, AgentAvailableState.Partial, "Agent 1");
            Helper.AssertInboxItem(a1.Inbox.Items[0], InboxItemState.Connected, Helper.Callback("Max Power"), ptn, a1.Name, a1.ID, q1.PKey, 0, false, "Agent 1", "");
            Helper.AssertCallParticipants(a1.Inbox.Items[0], "Agent 1", new CallParticipant[] { dnis });

            // Event 40 is checked the same way as event 35: nothing observable may change.
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_40, 4);

            Helper.AssertAgentState(a1, AgentStates.Conversing, AgentAvailableState.Partial, "Agent 1");
            Helper.AssertInboxItem(a1.Inbox.Items[0], InboxItemState.Connected, Helper.Callback("Max Power"), ptn, a1.Name, a1.ID, q1.PKey, 0, false, "Agent 1", "");
            Helper.AssertCallParticipants(a1.Inbox.Items[0], "Agent 1", new CallParticipant[] { dnis });

            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_41, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_42, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_43, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_44, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_45, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_46, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_47, 4);

            // Events 41 to 47 end the callback; the item leaves a1's inbox and a1 returns to
            // RouteOut and Unavailable, the state seen after events 0 to 5.
            Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(a1, AgentStates.RouteOut, AgentAvailableState.Unavailable, "Agent 1");

            // Events 48 to 52 are the last batch and bring every agent back to the starting
            // baseline.
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_48, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_49, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_50, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_51, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_DefaultCallbackWorkflowAndSubRoutine_52, 4);

            // Ready and Available for all three agents matches the checks made before the first
            // event.
            Helper.AssertAgentState(a1, AgentStates.Ready, AgentAvailableState.Available, "Agent 1");
            Helper.AssertAgentState(a2, AgentStates.Ready, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentState(a3, AgentStates.Ready, AgentAvailableState.Available, "Agent 3");

            // Empty inboxes here show that no callback item is left behind for any agent once the
            // workflow finishes.
            Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, a2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, a3.Inbox.Items.Count, "Agent 3 Inbox Items");
        }
       
        #endregion
    }
}
