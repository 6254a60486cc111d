/*
 * An NUnit test that builds a SIP media server with an IVR endpoint, three single-agent groups and
 * three queues, then replays recorded conversation events in order. It checks agent 4010's state
 * and inbox at set points, following one callback call from reservation through connection to
 * clean-up. Each batch of events builds on the state left by the previous batch, so the injections
 * must stay in sequence. At the end it confirms that all three agents are logged out with empty
 * inboxes.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class OffboardInboxTests : GenericSipTestBase
    {

        /// <summary>
        /// Uses helpers from GenericSipTestBase to create configuration and inject events, then
        /// asserts against the agent objects it created. This works because the injected events
        /// update those same AgAgent instances.
        /// </summary>
        [Test()]
        public void CallbackThroughIvrToAgent()
        {
            // create IVR - start
            VoiceMediaServer sip109 = CreateSipMediaServer(4, "10.47.32.159");
            // The server is passed by ref so the helper can update the sip109 variable itself.
            // Later calls read sip109.PKey after this point.
            SetOutboundDialingPrefix(ref sip109, "9109");
            // The IVR number 3000 is the same number later used to build the ivr participant.
            CreateEndPoint(sip109.PKey, "IVR", "3000");
            // create IVR - end

            // create campaign and agent groups and queues - start

            // create agents
            AgAgent ag4010 = CreateAgent(4, 4010, "4010", "Alan", "Smithers");
            // Agents 4011 and 4012 are never given an assertion until the final checks. They are
            // there to show that the events reach only agent 4010.
            AgAgent ag4011 = CreateAgent(4, 4011, "4011", "Dana", "Whitfield");
            AgAgent ag4012 = CreateAgent(4, 4012, "4012", "Chris", "Morrow");

            // create agent groups
            AgentGrp ag1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", ag4010);
            // Each group holds exactly one agent, and each queue below gets one group. That makes
            // the mapping one-to-one: Q1 to ag1 to 4010, Q2 to ag2 to 4011, and Q3 to ag3 to 4012.
            AgentGrp ag2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", ag4011);
            AgentGrp ag3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", ag4012);

            // create queues
            ConvQueue q1 = CreateQueue(sip109.PKey, "3001", "3001", "Q1", ag1);
            // Each queue gets the same work-timer value of 30, applied by ref in the same way as
            // the dialing prefix.
            EnableWorkTimer(ref q1, 30);
            ConvQueue q2 = CreateQueue(sip109.PKey, "3002", "3002", "Q2", ag2);
            EnableWorkTimer(ref q2, 30);
            ConvQueue q3 = CreateQueue(sip109.PKey, "3003", "3003", "Q3", ag3);
            EnableWorkTimer(ref q3, 30);
            // create campaign and agent groups and queues - end

            // call arrives and executes IVR script to insert phone number and call back
            string gatewayName = "MiCCGW1SIP109";
            // The expected external party is the gateway name with number 8000. The inbox item
            // assertions later compare against these same values.
            CallParticipant isp109 = new CallParticipant(gatewayName, "8000");
            CallParticipant ivr = new CallParticipant("3000");
            // The expected agent participant uses the "Last, First" display form and the numeric
            // agent ID. It is expected only once the call is connected.
            CallParticipant agent4010 = new CallParticipant("Smithers, Alan", 4010);

            // Sets the baseline before any event is injected: agent 4010 is logged out with an
            // empty inbox.
            Helper.AssertAgentState(ag4010, AgentStates.LoggedOut, AgentAvailableState.Unknown, "Agent 1");
            Assert.AreEqual(0, ag4010.Inbox.Items.Count, "Agent 1 Inbox Items");

            // agent is logged in
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_0, 4);

            // agent is Available
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_1, 4);

            // After the login and availability events, the agent is available but still has no
            // inbox item.
            Assert.AreEqual(0, ag4010.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(ag4010, AgentStates.LoggedIn, AgentAvailableState.Available, "Agent 1");

            // Events 2 through 25 run with no checks in between. Only the combined outcome is
            // asserted below, so a failure there can come from any event in this batch.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_2, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_3, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_4, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_5, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_6, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_7, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_8, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_9, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_10, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_11, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_12, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_13, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_14, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_15, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_16, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_17, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_18, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_19, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_20, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_21, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_22, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_23, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_24, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_25, 4);

            // While reserved for the callback, the agent's availability reads Paused rather than
            // Available.
            Helper.AssertAgentState(ag4010, AgentStates.Reserved, AgentAvailableState.Paused, "Agent 1");

            Assert.AreEqual(1, ag4010.Inbox.Items.Count, "Agent 1 Inbox Items");
            // Exactly one item is expected, in Reserved state and owned by agent 4010. Its remote
            // party is the gateway with number 8000, and the remaining fields must be empty, zero
            // or false.
            Helper.AssertInboxItem(ag4010.Inbox.Items[0], InboxItemState.Reserved, ag4010.Name, ag4010.ID, gatewayName, "8000", Guid.Empty, 0, false, "Agent 1", "");
            // At reservation only the external party is listed. The agent is not yet a
            // participant.
            Helper.AssertCallParticipants(ag4010.Inbox.Items[0], "Agent 1", isp109);

            // Events 26 through 28 move the reserved item to Connected without creating a second
            // item. The assertions below still read Items[0].
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_26, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_27, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_28, 4);

            Helper.AssertAgentState(ag4010, AgentStates.Connected, AgentAvailableState.Paused, "Agent 1");
            Helper.AssertInboxItem(ag4010.Inbox.Items[0], InboxItemState.Connected, ag4010.Name, ag4010.ID, gatewayName, "8000", Guid.Empty, 0, false, "Agent 1", "");
            // Once connected, both the external party and the agent must appear as participants.
            Helper.AssertCallParticipants(ag4010.Inbox.Items[0], "Agent 1", isp109, agent4010);

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_29, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_30, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_31, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_32, 4);

            // After events 29 through 32 the item is gone from the inbox and the agent is
            // immediately available again.
            Assert.AreEqual(0, ag4010.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(ag4010, AgentStates.LoggedIn, AgentAvailableState.Available, "Agent 1");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_33, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_34, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_CallbackThroughIvrToAgent_35, 4);

            // Events 33 through 35 end the session, and all three agents must now read LoggedOut
            // with Unknown availability.
            Helper.AssertAgentState(ag4010, AgentStates.LoggedOut, AgentAvailableState.Unknown, "Agent 1");
            Helper.AssertAgentState(ag4011, AgentStates.LoggedOut, AgentAvailableState.Unknown, "Agent 2");
            Helper.AssertAgentState(ag4012, AgentStates.LoggedOut, AgentAvailableState.Unknown, "Agent 3");

            // No agent may keep a leftover inbox item, including the two agents the call never
            // reached.
            Assert.AreEqual(0, ag4010.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, ag4011.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, ag4012.Inbox.Items.Count, "Agent 3 Inbox Items");
        }
    }
}
