/*
 * Replays a recorded sequence of conversation events through the agent state and inbox logic, then
 * checks agent 1's state and inbox after each stage. The test first builds five make-busy codes,
 * one media server with an IVR endpoint, and three agents, each in its own group and queue. It
 * then injects resource events 0 to 96 strictly in order. Each assertion checks the state left by
 * every event before it, so reordering, removing or inserting an event changes what the following
 * assertions must expect. The call under test reaches agent 1 through queue 1; a consult call to
 * extension 4011 is then swapped with it several times.
 */
using System;
using System.ComponentModel;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;
using AgentGrp = jaltaRen.BAL.DataAnalysis.Devices.AgentGrp;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
    [TestFixture]
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        #region Make Busy

        /// <summary>
        /// Runs as one long test. Setup, login, the queued call, the repeated consult swaps, make
        /// busy and logout share the same agent objects, so an early failure stops every later
        /// stage. The numbered resource suffixes must stay contiguous with the injection calls:
        /// skipping a number leaves a gap in the event stream the assertions were written against.
        /// </summary>
        [Test]
        public void ACDCallWithConsultToInternalExtensionWithMultipleSwapHold()
        {
            #region Offboard Inbox Test Configuration

            // Registers make-busy codes "0" through "-4", each under a fixed GUID with a
            // description. Agent 1 reaches the MKB state later in the test, so these codes are in
            // place before any event arrives.
            CreateMkbCode(new Guid("{C8A9104B-B014-4005-A274-77F7326FD281}"), "0", "No Make Busy Code");
            CreateMkbCode(new Guid("{B3ED486E-33E2-46E1-B47C-66192A3EE6D2}"), "-1", "System Make Busy Code");
            CreateMkbCode(new Guid("{E661AC41-B551-4EB5-9538-56B140DF4946}"), "-2", "Reseize Timer");
            CreateMkbCode(new Guid("{8CD60155-8FE7-45F2-AC81-51A2A1F3AFF0}"), "-3", "Contact Center Work Timer");
            CreateMkbCode(new Guid("{9E2648CF-E639-4261-8FEE-AE37F3E40574}"), "-4", "Overloaded");

            // Every agent, queue and injected event uses the same value 4 that is passed here. The
            // queues are attached to this server through switch1.PKey, and the IVR endpoint is
            // created on it.
            var switch1 = CreateSipMediaServer(4, "10.47.32.159");
            CreateEndPoint(switch1.PKey, "IVR", "9913000");

            // The second and third arguments repeat the same extension as a number and as a
            // string. Agents 2 and 3 are only checked at the start and end; every mid-call
            // assertion targets agent 1.
            var agent1 = CreateAgent(4, 4010, "4010", "Alex", "Sample");
            var agent2 = CreateAgent(4, 4013, "4013", "Chris", "Example");
            var agent3 = CreateAgent(4, 4012, "4012", "Bobby", "Orr");

            // Each group holds exactly one agent, so a call routed to a queue can reach only that
            // queue's single agent.
            var agentGroup1 = CreateAgentGroup(new Guid("{3901A951-763E-405C-A2C9-066E898AD53B}"), 4, "001", "ag1", new Agent[] { agent1 });
            var agentGroup2 = CreateAgentGroup(new Guid("{A84E88DA-5411-47DA-B6A0-2BD4957DA2C9}"), 4, "002", "ag2", new Agent[] { agent2 });
            var agentGroup3 = CreateAgentGroup(new Guid("{7A924EF8-DA84-4974-9056-CA1BE2BD57B1}"), 4, "003", "ag3", new Agent[] { agent3 });

            // Queue 1 holds agent 1's group. The queued call's inbox item is asserted against
            // queue1.PKey, which ties that item to this queue.
            var queue1 = CreateQueue(switch1.PKey, "3001", "3001", "Q1", new AgentGrp[] { agentGroup1 });
            // The queue is passed by ref, so the helper may replace the queue1 reference. Every
            // later queue1.PKey read happens after this call and sees the queue it leaves behind.
            // The value 30 is the work-timer setting.
            EnableWorkTimer(ref queue1, 30);
            var queue2 = CreateQueue(switch1.PKey, "3002", "3002", "Q2", new AgentGrp[] { agentGroup2 });
            // Queue 2 gets a reseize timer of 30 instead of a work timer. Its agent is never in a
            // call during this test.
            EnableReseizeTimer(ref queue2, 30);
            // Queue 3's result is not stored because no assertion refers to it.
            CreateQueue(switch1.PKey, "3003", "3003", "Q3", new AgentGrp[] { agentGroup3 });

            // These are the expected number and display label of the consult party. Inbox items
            // for the consult call show this pair in the first party slot and agent 1 in the
            // second.
            const string aCaller = "4011";
            const string aCallerLabel = "Alex2 Sample";

            // This baseline proves that setup alone logs no agent in and creates no inbox items.
            // Any state seen later therefore comes from the injected events.
            Helper.AssertAgentState(agent1, AgentStates.LoggedOff, AgentAvailableState.LoggedOff, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.LoggedOff, AgentAvailableState.LoggedOff, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.LoggedOff, AgentAvailableState.LoggedOff, "Agent 3");

            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            #endregion
            #region Log Agents In

            // Events 0 to 5 perform the login. The second argument matches the server value 4 used
            // in setup.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_0, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_1, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_2, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_3, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_4, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_5, 4);

            // After login, agent 1 is logged in but has not yet set ready, and still has no inbox
            // items.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.ReadyNotSet, AgentAvailableState.NotReady, "Agent 1");
            #endregion
            #region ACD Call New -> Consult -> Agent Busy -> Conference -> Agent Busy

            // Events 6 to 28 bring the queued call to agent 1. There are no assertions between
            // them, so only the end state after event 28 is checked.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_6, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_7, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_8, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_9, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_10, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_11, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_12, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_13, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_14, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_15, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_16, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_17, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_18, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_19, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_20, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_21, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_22, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_23, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_24, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_25, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_26, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_27, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_28, 4);
            
            // Exactly one item is expected here. A stray item from any of events 6 to 28 would
            // shift the indexes used by every following assertion.
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.Conference, AgentAvailableState.Busy, "Agent 1");
            // Argument layout: item, item state, first party name and number, second party name
            // and number, queue key, a zero, a false flag, and a failure-message label. For this
            // queued call, agent 1 fills the first party slot and the queue key is queue1.PKey.
            // The agent is in the Conference state while the item itself is ACTIVE.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ACTIVE, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");
            #endregion
            #region Agent Conference Queued Call

            // Events 29 and 30 move both the agent and the item into their conference states.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_29, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_30, 4);

            // From this point, the agent state alternates between TwoPartyConference and
            // MakeConsultCall as the consult call is placed, swapped and rejoined.
            Helper.AssertAgentState(agent1, AgentStates.TwoPartyConference, AgentAvailableState.Busy, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Conference, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");

            // Events 31 to 35 are injected singly with no checks in between. Only the combined
            // result is asserted after event 35.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_31, 4);

            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_32, 4);

            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_33, 4);

            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_34, 4);

            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_35, 4);

            // Starting the consult puts the queued call on hold. It stays at index 0 until the
            // consult item appears.
            Helper.AssertAgentState(agent1, AgentStates.MakeConsultCall, AgentAvailableState.Busy, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.OnHold, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");

            // Events 36 and 37 add the consult item. A consult item is recognised by Guid.Empty in
            // the queue-key slot, which marks it as not queued.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_36, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_37, 4);

            // The count of 2 fixes the list layout used below: the held queued call at index 0 and
            // the new consult call at index 1.
            Assert.AreEqual(2, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.MakeConsultCall, AgentAvailableState.Busy, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.OnHold, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");
            // This item is in the Dialing state. The connected state only appears after the next
            // batch of events.
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Dialing, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");

            // Events 38 to 45 carry the consult call from dialing to connected. Index 0 is not
            // rechecked at the end of this batch.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_38, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_39, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_40, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_41, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_42, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_43, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_44, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_45, 4);

            // Only index 1 is checked because only the consult item is expected to change in this
            // step.
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Connected, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");

            // This single event returns the agent to TwoPartyConference and reorders the inbox,
            // which the next two assertions show.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_46, 4);

            Helper.AssertAgentState(agent1, AgentStates.TwoPartyConference, AgentAvailableState.Busy, "Agent 1");
            // After the swap, the consult item is at index 0 and the queued call at index 1. Index
            // positions follow the event sequence, not the order in which the items were created.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Connected, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Conference, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");

            // Events 47 to 53 form one swap-hold round. The same pattern repeats for events 54 to
            // 60, 61 to 67 and 68 to 74, and every round expects the same states and indexes.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_47, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_48, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_49, 4);

            // Placing the queued call on hold keeps the index order from the previous step:
            // consult connected at 0, queued call on hold at 1.
            Helper.AssertAgentState(agent1, AgentStates.MakeConsultCall, AgentAvailableState.Busy, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Connected, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.OnHold, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");

            // Event 50 reorders the list again. The queued call moves back to index 0, and the
            // consult item reads Dialing rather than Connected.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_50, 4);

            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.OnHold, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Dialing, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");

            // Two events take the consult item from Dialing back to Connected at index 1,
            // repeating the step at events 38 to 45.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_51, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_52, 4);

            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Connected, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");

            // The single closing event of each round restores TwoPartyConference, with the consult
            // item at index 0 and the queued item in Conference at index 1.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_53, 4);

            Helper.AssertAgentState(agent1, AgentStates.TwoPartyConference, AgentAvailableState.Busy, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Connected, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Conference, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");

            // Second round. Its injections and assertions are identical to the round at events 47
            // to 53, so a change in one round's expectations usually applies to all of them.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_54, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_55, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_56, 4);

            Helper.AssertAgentState(agent1, AgentStates.MakeConsultCall, AgentAvailableState.Busy, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Connected, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.OnHold, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");

            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_57, 4);

            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.OnHold, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Dialing, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");

            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_58, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_59, 4);

            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Connected, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");

            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_60, 4);

            Helper.AssertAgentState(agent1, AgentStates.TwoPartyConference, AgentAvailableState.Busy, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Connected, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Conference, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");

            // Third round. It has the same shape and the same expected index swaps as the previous
            // rounds.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_61, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_62, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_63, 4);

            Helper.AssertAgentState(agent1, AgentStates.MakeConsultCall, AgentAvailableState.Busy, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Connected, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.OnHold, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");

            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_64, 4);

            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.OnHold, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Dialing, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");

            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_65, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_66, 4);

            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Connected, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");

            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_67, 4);

            Helper.AssertAgentState(agent1, AgentStates.TwoPartyConference, AgentAvailableState.Busy, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Connected, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Conference, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");

            // Fourth and last full round, identical in shape to the three before it.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_68, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_69, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_70, 4);

            Helper.AssertAgentState(agent1, AgentStates.MakeConsultCall, AgentAvailableState.Busy, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Connected, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.OnHold, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");

            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_71, 4);

            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.OnHold, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Dialing, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");

            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_72, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_73, 4);

            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Connected, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");

            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_74, 4);

            Helper.AssertAgentState(agent1, AgentStates.TwoPartyConference, AgentAvailableState.Busy, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Connected, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Conference, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");

            // Events 75 to 80 begin another round, but this one ends with the consult leg leaving
            // the inbox instead of rejoining the conference.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_75, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_76, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_77, 4);

            Helper.AssertAgentState(agent1, AgentStates.MakeConsultCall, AgentAvailableState.Busy, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Connected, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.OnHold, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");

            // The list reaches the same layout as after events 50, 57, 64 and 71: queued call on
            // hold at 0, consult dialing at 1.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_78, 4);

            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.OnHold, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Dialing, aCallerLabel, aCaller, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");

            // Unlike the earlier rounds, no Connected check follows these two events. The next
            // assertion only counts the items.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_79, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_80, 4);
            
            // A count of 1 shows one item has been removed. Which item survived is only confirmed
            // at the Conference check after event 85.
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            #endregion
            #region Agent Make Busy
            // Events 81 to 85 return the single remaining queued call to the conference state
            // before make busy is applied.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_81, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_82, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_83, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_84, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_85, 4);

            // The queued item is back at index 0, since it is now the only item.
            Helper.AssertAgentState(agent1, AgentStates.TwoPartyConference, AgentAvailableState.Busy, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Conference, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");

            // Events 86 to 88 apply make busy while the queued call is still in the inbox. This
            // ties the test to the make-busy codes created in setup.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_86, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_87, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_88, 4);
            
            // Only the agent state is checked here. The item's state is checked after the
            // following batch.
            Helper.AssertAgentState(agent1, AgentStates.MKB, AgentAvailableState.MakeBusy, "Agent 1");

            // Events 89 to 92 move the still-present queued item into the Joining state.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_89, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_90, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_91, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_92, 4);
            
            // The inbox still holds the call at index 0 while the agent is in make busy.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Joining, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1");

            // Event 93 empties the inbox and takes the agent from MKB to ReadyNotSet and NotReady,
            // the same pair asserted right after login.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_93, 4);
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.ReadyNotSet, AgentAvailableState.NotReady, "Agent 1");
            #endregion
            #region Log Agents Out

            // Events 94 to 96 log the agents out. This is the first check of agents 2 and 3 since
            // the baseline.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_94, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_95, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConsultToInternalExtensionWithMultipleSwapHold_96, 4);

            // Every agent must end LoggedOff, matching the baseline, so no injected event may
            // leave an agent logged in.
            Helper.AssertAgentState(agent1, AgentStates.LoggedOff, AgentAvailableState.LoggedOff, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.LoggedOff, AgentAvailableState.LoggedOff, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.LoggedOff, AgentAvailableState.LoggedOff, "Agent 3");

            // All three inboxes must end empty, matching the counts asserted before the first
            // event.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            #endregion
        }
        #endregion
    }
}
