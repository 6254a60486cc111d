/*
 * Replays 55 recorded conversation events, resources _0 through _54, against three agents and
 * checks agent states and inbox items at set points. Each agent sits alone in its own group, and
 * each group sits behind its own queue on one media server. The scenario: agent 2's item shows
 * Dialing and agent 1's shows Incoming, then a second call from agent 2 through queue 3 reaches
 * agent 3, the parties merge into a three-way conference, agent 3 drops out, and all agents end up
 * available with empty inboxes. Every check depends on all events injected before it, so the
 * events must stay in resource order and each assertion must stay at its position.
 */
using System;

using NUnit.Framework;
using NUnit.Mocks;

using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Interfaces;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        #region Non Acd call with native conference through queue

        [Test]
        public void NonACDCallWithNativeConferenceThroughQueue3()
        {
            // The server's PKey is passed to the endpoint and to every queue below, which ties
            // them all to this one server. Its first argument, 4, is the same value passed to
            // CreateAgent, CreateAgentGroup and every InjectConversationEvent call.
            VoiceMediaServer voiceMediaServer = CreateSipMediaServer(4, "10.47.32.159");            
            
            // The IVR endpoint with number 3000 is registered on the same server before any event
            // is injected.
            CreateEndPoint(voiceMediaServer.PKey, "IVR", "3000");

            //add agent to our agent group
            AgAgent agent1 = CreateAgent(4, 4010, "4010", "Alan", "Whitfield");
            // The numbers 4010, 4011 and 4012 given here reappear in the CallParticipant objects
            // below, and the participant checks compare against those, so the two sets must stay
            // in step.
            AgAgent agent2 = CreateAgent(4, 4011, "4011", "Colin", "Hartley");
            AgAgent agent3 = CreateAgent(4, 4012, "4012", "Dennis", "Farrow");

            // Each group holds exactly one agent, so a queue can route only to that agent. For
            // queue3 the path is skill3 to agent3, and the later checks on queue3 depend on it.
            AgentGrp skill1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", new Agent[] { agent1 });
            AgentGrp skill2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", new Agent[] { agent2 });
            AgentGrp skill3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", new Agent[] { agent3 });

            // Each queue serves a single group. The ID given to queue3, "3003", is later expected
            // as a participant entry on agent 2's queued item.
            ConvQueue queue1 = CreateQueue(voiceMediaServer.PKey, "3001", "3001", "Q1", new AgentGrp[]{skill1});
            // EnableWorkTimer takes the queue by ref, so the variable may refer to a different
            // object afterwards. It is called for every queue before any event is injected.
            EnableWorkTimer(ref queue1, 30);
            ConvQueue queue2 = CreateQueue(voiceMediaServer.PKey, "3002", "3002", "Q2", new AgentGrp[]{skill2});
            EnableWorkTimer(ref queue2, 30);
            ConvQueue queue3 = CreateQueue(voiceMediaServer.PKey, "3003", "3003", "Q3", new AgentGrp[]{skill3});
            EnableWorkTimer(ref queue3, 30);
            
            CallParticipant customer1 = new CallParticipant("Max Power", "8000");
            CallParticipant endPoint1 = new CallParticipant("3000");
            // Agent participants are built with the agent's surname-first display name and number.
            // Later checks use either their Number or their ToString() form, depending on which
            // form the inbox reports.
            CallParticipant agent1Participant = new CallParticipant("Whitfield, Alan", 4010);
            CallParticipant agent2Participant = new CallParticipant("Hartley, Colin", 4011);
            CallParticipant agent3Participant = new CallParticipant("Farrow, Dennis", 4012);

            // Check that agents are in correct state
            Helper.AssertAgentState((Agent)agent1, AgentStates.AVAILABLE, AgentAvailableState.NCBUSY, "Agent 1");
            // This baseline of AVAILABLE with NCBUSY is the same state the test expects once all
            // events have been replayed.
            Helper.AssertAgentState((Agent)agent2, AgentStates.AVAILABLE, AgentAvailableState.NCBUSY, "Agent 2");
            Helper.AssertAgentState((Agent)agent3, AgentStates.AVAILABLE, AgentAvailableState.NCBUSY, "Agent 3");

            // Check Agent inboxes have no Items
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            // The inboxes start empty, so Items[0] and Items[1] later always mean the first and
            // second items created by injected events.
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // inject the events that will start the conversation
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_0,4);
            // Events 0 to 5 go in back to back. The checks that follow show that they change every
            // agent's state but create no inbox item.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_1,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_2,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_3,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_4,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_5,4);

            // Check Agent inboxes have no items at all
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            // After the first six events each agent reports Talking with NRING while its inbox is
            // still empty, so here agent state moves without any inbox item behind it.
            Helper.AssertAgentState((Agent)agent1, AgentStates.Talking, AgentAvailableState.NRING, "Agent 1");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState((Agent)agent2, AgentStates.Talking, AgentAvailableState.NRING, "Agent 2");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState((Agent)agent3, AgentStates.Talking, AgentAvailableState.NRING, "Agent 3");

            // Event 6 is the first one to create an inbox item, and it is agent 2's.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_6,4);

            // Verify agent2's inbox
            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            // Agent 2 moves to Dialing with NACW. Its item puts agent 2 in the first name/ID pair
            // and agent 1 in the second, carries Guid.Empty in the queue key position, and has no
            // participants yet.
            Helper.AssertAgentState((Agent)agent2, AgentStates.Dialing, AgentAvailableState.NACW, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Dialing, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 2", "");
            Helper.AssertCallParticipantsEmpty(agent2.Inbox.Items[0], "Agent 2");

            // Event 7 gives agent 1 its matching item.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_7,4);

            // Verify agent1's inbox
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            // Agent 1's item has the same pair order as agent 2's, agent 2 then agent 1, but its
            // state is Incoming, and agent 1 is in CONSULTWAIT.
            Helper.AssertAgentState((Agent)agent1, AgentStates.CONSULTWAIT, AgentAvailableState.NACW, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Incoming, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1", "");
            Helper.AssertCallParticipantsEmpty(agent1.Inbox.Items[0], "Agent 1");

            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_8,4);
            // Events 8 and 9 fill both items' participant lists with numbers 4010 and 4011 and
            // leave agent 1's state and item unchanged.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_9,4);

            // Check agent 1
            Helper.AssertAgentState((Agent)agent1, AgentStates.CONSULTWAIT, AgentAvailableState.NACW, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Incoming, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1", "");
            Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", new string[] {agent1Participant.Number, agent2Participant.Number});

            // Check agent 2
            Helper.AssertAgentState((Agent)agent2, AgentStates.CONSULT_HOLD, AgentAvailableState.NACW, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.INTERMEDIATE, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 2", "");
            Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", new string[] { agent1Participant.Number, agent2Participant.Number });

            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_10,4);
            // Events 10 and 11 move only agent 2 forward. It is checked again while agent 1 is
            // left alone.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_11,4);

            // check the second participants inbox
            Helper.AssertAgentState((Agent)agent2, AgentStates.COMPLETEWAIT, AgentAvailableState.NACW, "Agent 2");
            // Agent 2 is now in COMPLETEWAIT with an ALERTSENT item. The participants are
            // unchanged from the previous check.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ALERTSENT, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 2", "");
            Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", new string[] { agent1Participant.Number, agent2Participant.Number });

            // Event 12 is checked only on agent 1, which moves from CONSULTWAIT to Work while its
            // item moves from Incoming to Offering.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_12,4);

            // check agent1's inbox
            Helper.AssertAgentState((Agent)agent1, AgentStates.Work, AgentAvailableState.NACW, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Offering, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1", "");
            Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", new string[] { agent1Participant.Number, agent2Participant.Number });

            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_13,4);
            // Events 13 and 14 add a second item to agent 2. It is appended at index 1, so the
            // original item stays at index 0.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_14,4);

            // agent2 should have two items
            Assert.AreEqual(2, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState((Agent)agent2, AgentStates.COMPLETEWAIT, AgentAvailableState.NACW, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ALERTSENT, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 2", "");
            // The new item names queue3 in the first pair and agent 2 in the second. It still has
            // Guid.Empty as its queue key and has no participants, while the original item is
            // unchanged in ALERTSENT.
            Helper.AssertInboxItem(agent2.Inbox.Items[1], InboxItemState.Incoming, queue3.Name, queue3.ID, agent2.Name, agent2.ID, Guid.Empty, 0, false, "Agent 2", "");
            Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", new string[] { agent1Participant.Number, agent2Participant.Number });
            Helper.AssertCallParticipantsEmpty(agent2.Inbox.Items[1], "Agent 2");

            // Events 15 to 32 are injected without checks in between. Only their combined effect
            // is asserted below.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_15,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_16,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_17,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_18,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_19,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_20,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_21,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_22,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_23,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_24,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_25,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_26,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_27,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_28,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_29,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_30,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_31,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_32,4);

            // Verify conversation state is as expected
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ALERTSENT, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 2", "");
            // After them the queued item carries queue3.PKey where Guid.Empty used to be. The
            // pairs and the Incoming state are unchanged.
            Helper.AssertInboxItem(agent2.Inbox.Items[1], InboxItemState.Incoming, queue3.Name, queue3.ID, agent2.Name, agent2.ID, queue3.PKey, 0, false, "Agent 2", "");
            Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", new string[] { agent1Participant.Number, agent2Participant.Number });
            // Its participants are now agent 2 in ToString() form and the queue's ID "3003", so
            // the queue itself counts as a party at this point.
            Helper.AssertCallParticipants(agent2.Inbox.Items[1], "Agent 2", new string[] { agent2Participant.ToString(), queue3.ID });

            // Events 33 to 36 connect agent 3. They replace queue3 with agent 3 in the queued
            // item's first pair and shrink its participant list to agent 2 alone.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_33,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_34,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_35,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_36,4);

            // Verify conversation state in Agent2's inbox is as expected
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ALERTSENT, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 2", "");
            Helper.AssertInboxItem(agent2.Inbox.Items[1], InboxItemState.Incoming, agent3.Name, agent3.ID, agent2.Name, agent2.ID, queue3.PKey, 0, false, "Agent 2", "");

            // verify the call participants are as expected in Agent2's inbox
            Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", new string[] { agent1Participant.Number, agent2Participant.Number });
            // This overload takes CallParticipant objects instead of number strings.
            Helper.AssertCallParticipants(agent2.Inbox.Items[1], "Agent 2", new CallParticipant[] { agent2Participant });

            // verify the conversation inbox state of Agent 3
            Assert.AreEqual(1, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState((Agent)agent3, AgentStates.ACDRinging, AgentAvailableState.AcdBusy, "Agent 3");
            // Agent 3's item lists agent 3 first and agent 2 second, the same order as agent 2's
            // queued item. It carries queue3.PKey, and its state is Ringing.
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Ringing, agent3.Name, agent3.ID, agent2.Name, agent2.ID, queue3.PKey, 0, false, "Agent 3", "");
            Helper.AssertCallParticipants(agent3.Inbox.Items[0], "Agent 3", new CallParticipant[] { agent2Participant });

            // Events 37 and 38 answer the queued call. Agent 3's item goes from Ringing to
            // Talking, and both sides of the call list agents 2 and 3.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_37,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_38,4);

            // verify Agent2's conversation inbox
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ALERTSENT, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 2", "");
            Helper.AssertInboxItem(agent2.Inbox.Items[1], InboxItemState.Incoming, agent3.Name, agent3.ID, agent2.Name, agent2.ID, queue3.PKey, 0, false, "Agent 2", "");

            // verify Agent2's conversation inbox participants
            Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", new string[] { agent1Participant.Number, agent2Participant.Number });
            Helper.AssertCallParticipants(agent2.Inbox.Items[1], "Agent 2", new CallParticipant[] { agent2Participant, agent3Participant });

            // verify Agent3's conversation inbox
            Helper.AssertAgentState((Agent)agent3, AgentStates.ACDTalking, AgentAvailableState.AcdBusy, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Talking, agent3.Name, agent3.ID, agent2.Name, agent2.ID, queue3.PKey, 0, false, "Agent 3", "");
            Helper.AssertCallParticipants(agent3.Inbox.Items[0], "Agent 3", new CallParticipant[] { agent2Participant, agent3Participant });

            // Events 39 to 41 merge the two calls into one conference.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_39,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_40,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_41,4);

            // all three agents are now in the conference
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            // Only agent 1's item count is asserted here. Every item is now checked with
            // Helper.Conf(3) instead of two name/ID pairs, and each keeps queue3.PKey, even agent
            // 1's item, which began without a queue key.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Talking, Helper.Conf(3), queue3.PKey, 0, false, "Agent 1", "");
            // The three-way participant list is ordered agent 1, agent 2, agent 3, with agent 3
            // given in ToString() form and the other two by number.
            Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", new string[] { agent1Participant.Number, agent2Participant.Number, agent3Participant.ToString() });
            // Agent 2's state stays CONSULT_HOLD while it takes part in the conference.
            Helper.AssertAgentState((Agent)agent2, AgentStates.CONSULT_HOLD, AgentAvailableState.NACW, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Talking, Helper.Conf(3), queue3.PKey, 0, false, "Agent 2", "");
            Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", new string[] { agent1Participant.Number, agent2Participant.Number, agent3Participant.ToString() });
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Talking, Helper.Conf(3), queue3.PKey, 0, false, "Agent 3", "");
            Helper.AssertCallParticipants(agent3.Inbox.Items[0], "Agent 3", new string[] { agent1Participant.Number, agent2Participant.Number, agent3Participant.ToString() });

            // Event 42 changes the item states but not the three-party participant lists. Agent 3
            // is not checked after this event.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_42,4);

            // Agent 1 returns to CONSULTWAIT, and its item returns to Incoming, as they were
            // before the conference.
            Helper.AssertAgentState((Agent)agent1, AgentStates.CONSULTWAIT, AgentAvailableState.NACW, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Incoming, Helper.Conf(3), queue3.PKey, 0, false, "Agent 1", "");
            Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", new string[] { agent1Participant.Number, agent2Participant.Number, agent3Participant.ToString() });
            // Agent 2's item goes from Talking to INTERMEDIATE.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.INTERMEDIATE, Helper.Conf(3), queue3.PKey, 0, false, "Agent 2", "");
            Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", new string[] { agent1Participant.Number, agent2Participant.Number, agent3Participant.ToString() });

            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_43,4);
            // Events 43 and 44 take agent 3 out of the conference, and the participants fall back
            // to agents 1 and 2.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_44,4);

            // The items go back to two name/ID pairs, but now agent 1 is first and agent 2 second,
            // the reverse of the order before the conference, and queue3.PKey is kept.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Incoming, agent1.Name, agent1.ID, agent2.Name, agent2.ID, queue3.PKey, 0, false, "Agent 1", "");
            Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", new string[] { agent1Participant.Number, agent2Participant.Number });
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.INTERMEDIATE, agent1.Name, agent1.ID, agent2.Name, agent2.ID, queue3.PKey, 0, false, "Agent 2", "");
            Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", new string[] { agent1Participant.Number, agent2Participant.Number });
            // Agent 3 moves to WORK2 with NWORK while its item still reads Talking and lists only
            // agents 1 and 2, so its state and its item no longer agree.
            Helper.AssertAgentState((Agent)agent3, AgentStates.WORK2, AgentAvailableState.NWORK, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Talking, agent1.Name, agent1.ID, agent2.Name, agent2.ID, queue3.PKey, 0, false, "Agent 3", "");
            Helper.AssertCallParticipants(agent3.Inbox.Items[0], "Agent 3", new string[] { agent1Participant.Number, agent2Participant.Number });

            // Events 45 to 47 are checked only on agent 3's item.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_45,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_46,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_47,4);

            // Agent 3's item becomes Ended but stays in the inbox with the same pairs,
            // participants and queue key.
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Ended, agent1.Name, agent1.ID, agent2.Name, agent2.ID, queue3.PKey, 0, false, "Agent 3", "");
            Helper.AssertCallParticipants(agent3.Inbox.Items[0], "Agent 3", new string[] { agent1Participant.Number, agent2Participant.Number });

            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_48,4);
            // Events 48 and 49 clear agent 2's inbox of both items.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_49,4);

            // verify that the first conversation (the orginal one) has gone
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            // With its inbox empty, agent 2 falls back to Talking with NRING, the same state it
            // had after the first six events.
            Helper.AssertAgentState((Agent)agent2, AgentStates.Talking, AgentAvailableState.NRING, "Agent 2");

            // Event 50 does the same for agent 1: the inbox is emptied, and the state becomes
            // Talking with NRING.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_50,4);
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState((Agent)agent1, AgentStates.Talking, AgentAvailableState.NRING, "Agent 1");

            // Event 51 clears agent 3's Ended item and puts agent 3 into the same Talking/NRING
            // state.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_51,4);
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState((Agent)agent3, AgentStates.Talking, AgentAvailableState.NRING, "Agent 3");

            // these are the rest of the events sent after the last verification - ok to just inject these now
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_52,4);
            // Events 52 to 54 run with no checks in between. Only the final state is asserted.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_53,4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue3_54,4);

            // check all the agents returned to available
            Helper.AssertAgentState((Agent)agent1, AgentStates.AVAILABLE, AgentAvailableState.NCBUSY, "Agent 1");
            // Every agent must be back at the baseline that was asserted before the first event.
            Helper.AssertAgentState((Agent)agent2, AgentStates.AVAILABLE, AgentAvailableState.NCBUSY, "Agent 2");
            Helper.AssertAgentState((Agent)agent3, AgentStates.AVAILABLE, AgentAvailableState.NCBUSY, "Agent 3");

            // Check Agent inboxes have no Items
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            // All three inboxes must be empty again, which covers agent 3's Ended item and both of
            // agent 2's items.
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
        }
        #endregion
    }
}
