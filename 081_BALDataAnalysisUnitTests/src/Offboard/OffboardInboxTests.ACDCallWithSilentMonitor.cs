/*
 * Runs an offboard inbox scenario from start to finish. It builds a SIP media server, an endpoint,
 * three agents each in a one-member group, and one queue per group, then replays stored
 * conversation events in a fixed order and checks agent states and inbox contents at each stage.
 * All setup goes through the inherited GenericSipTestBase helpers, and every event is injected
 * with the same value 4 that the server, agents and groups were created with. Each assertion
 * checks state built up by all the events before it, so the resource indexes must stay ascending
 * and no batch can move across an assertion. Inbox items are asserted only for agent 1 and agent
 * 2.
 */
using System;
using System.Linq;

using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        /// <summary>
        /// NUnit stops at the first failed assertion, so the text label passed to each
        /// Assert.AreEqual names the agent and the stage where the replay first went wrong.
        /// </summary>
        [Test]
        public void ACDCallWithSilentMonitor()
        {
            //create media server
            VoiceMediaServer server = base.CreateSipMediaServer(4, "10.47.32.159");

            //create endpoint
            base.CreateEndPoint(server.PKey, "IVR", "3000");

            //create agents
            AgAgent agent1 = base.CreateAgent(4, 4010, "4010", "Alex", "Rowan");
            // Each agent's second argument and third argument carry the same number, once as an
            // integer and once as a string, counting up from agent 1's 4010.
            AgAgent agent2 = base.CreateAgent(4, 4011, "4011", "Jamie", "Fenwick");
            AgAgent agent3 = base.CreateAgent(4, 4012, "4012", "Casey", "Dunmore");

            //create agent groups
            AgentGrp agentGrp1 = base.CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", new[] { agent1 });
            // Every group holds exactly one agent, so each queue created below reaches exactly one
            // agent through its group.
            AgentGrp agentGrp2 = base.CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", new[] { agent2 });
            // Each group gets a fixed Guid, so its key is the same on every run.
            AgentGrp agentGrp3 = base.CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", new[] { agent3 });

            //create queues 
            //pass agent groups when creating queue
            ConvQueue queue1 = base.CreateQueue(server.PKey, "3001", "3001", "Q1", new[] { agentGrp1 });
            // The queue is passed by ref, so the helper may replace the local variable, and later
            // reads of queue1.PKey see whatever it left there.
            base.EnableWorkTimer(ref queue1, 30);

            ConvQueue queue2 = base.CreateQueue(server.PKey, "3002", "3002", "Q2", new[] { agentGrp2 });
            // Queue 2's timer is 60, twice the 30 given to queues 1 and 3.
            base.EnableWorkTimer(ref queue2, 60);

            ConvQueue queue3 = base.CreateQueue(server.PKey, "3003", "3003", "Q3", new[] { agentGrp3 });
            base.EnableWorkTimer(ref queue3, 30);

            //assert device states
            Helper.AssertAgentState(agent1, AgentStates.LoggedOffWorkingAvail, AgentAvailableState.Available, "Agent 1");
            // This is the baseline before any event; the final checks expect every agent to return
            // to this same pair of states.
            Helper.AssertAgentState(agent2, AgentStates.LoggedOffWorkingAvail, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.LoggedOffWorkingAvail, AgentAvailableState.Available, "Agent 3");

            // Inboxes start empty, so every item checked later must come from the injected events.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            //set agent availability
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_0, 4);

            //active call to media server
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_1, 4);
            // Events 1 through 6 form one batch, and nothing is checked until all six have been
            // applied.
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_2, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_3, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_4, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_5, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_6, 4);
            
            //validate credit on agent1, should be 0 
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            // After this batch all three agents report Call with RingingReserved, yet none of them
            // has an inbox item yet.
            Helper.AssertAgentState(agent1, AgentStates.Call, AgentAvailableState.RingingReserved, "Agent 1");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.Call, AgentAvailableState.RingingReserved, "Agent 2");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.Call, AgentAvailableState.RingingReserved, "Agent 3");

            //Ringing Agent(s)
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_7, 4);

            //Media server connecting
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_8, 4);
            // Events 8 through 29 run with no checks in between, so the test pins down only the
            // state after event 29, not the steps inside the batch.
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_9, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_10, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_11, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_12, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_13, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_14, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_15, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_16, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_17, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_18, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_19, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_20, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_21, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_22, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_23, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_24, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_25, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_26, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_27, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_28, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_29, 4);

            //Assert Inbox Item on ringing agent
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            // The count check runs before Items[0] is read below, so an empty inbox fails here
            // with a labelled message instead of during the index access.
            Helper.AssertAgentState(agent1, AgentStates.WorkNotReady, AgentAvailableState.Breaktime, "Agent 1");

            // The expected item is in WaitingForAction and carries agent 1's name and ID, the
            // caller strings, and queue 1's key.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.WaitingForAction, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1", "");

            //Agent 1 Accepts Call
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_30, 4);
            // Events 30 and 31 change only the item's state, from WaitingForAction to WAITING;
            // every other expected field stays the same.
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_31, 4);

            //Assert Inbox Item has progressed from ringing
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.WAITING, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1", "");

            // Events 32 through 36 are what give agent 2 its single inbox item.
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_32, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_33, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_34, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_35, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_36, 4);

            //Assert that Agent2 Inbox has one item
            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.AfterTalk, AgentAvailableState.NotAvailable, "Agent 2");

            // Agent 2's item carries agent 1's name and ID and queue 1's key, not agent 2's own or
            // queue 2's, so it tracks the same call agent 1 holds.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.WaitingForAction, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 2", "");

            //Agent 2 Accept Call
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_37, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_38, 4);
            // Events 37 through 39 move agent 2 into SilentMonitor.
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_39, 4);

            //Assert Inbox Item
            Helper.AssertAgentState(agent2, AgentStates.SilentMonitor, AgentAvailableState.NotAvailable, "Agent 2");

            // The item keeps the same identity fields and moves to WAITING, the same change agent
            // 1's item went through after events 30 and 31.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.WAITING, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 2", "");


            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_40, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_41, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_42, 4);
            // Events 40 through 43 remove agent 2's item; agent 1's item is not checked at this
            // point.
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_43, 4);

            //Assert that Agent 2 Inbox is Cleared
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            // Agent 2 returns to Call with RingingReserved, the same pair all agents showed after
            // event 6.
            Helper.AssertAgentState(agent2, AgentStates.Call, AgentAvailableState.RingingReserved, "Agent 2");


            //Customer hangs Up
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_44, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_45, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_46, 4);
            // Only agent 1 is checked after events 44 to 46; it is in Worktimer and Busy while its
            // inbox item is still present.
            Helper.AssertAgentState(agent1, AgentStates.Worktimer, AgentAvailableState.Busy, "Agent 1");

            //Agent 1 End Call
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_47, 4);
            // Events 47 and 48 move agent 1's item to ScheduledForEndCall while keeping its other
            // expected fields.
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_48, 4);

            //Assert that Agent 1 Inbox item is scheduled for end call
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ScheduledForEndCall, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1", "");

            //Agent 1 End Conversation Wrap up call
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_49, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_50, 4);
            // Events 49 to 51 remove the item that was scheduled for end call.
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_51, 4);

            //Assert that Inbox has 0 items
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            // With its inbox empty, agent 1 reports Call with RingingReserved, the same pair agent
            // 2 showed after its item was cleared.
            Helper.AssertAgentState(agent1, AgentStates.Call, AgentAvailableState.RingingReserved, "Agent 1");

            //Agent 1 End Call
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_52, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_53, 4);
            // Events 52 to 54 are the last batch, and the test's final state must hold once they
            // have been applied.
            base.InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSilentMonitor_54, 4);

            //Assert that call is ended for all agents and return to idle state
            Helper.AssertAgentState(agent1, AgentStates.LoggedOffWorkingAvail, AgentAvailableState.Available, "Agent 1");
            // All three agents must end in the same state and availability as the baseline checked
            // before any event.
            Helper.AssertAgentState(agent2, AgentStates.LoggedOffWorkingAvail, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.LoggedOffWorkingAvail, AgentAvailableState.Available, "Agent 3");
            // Every inbox is empty again, so no item outlives the call, including the ones agent 1
            // and agent 2 held.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
        }
    }
}
