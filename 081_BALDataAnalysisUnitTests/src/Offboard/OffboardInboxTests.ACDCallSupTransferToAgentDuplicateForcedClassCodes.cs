/*
 * Sets up a media server with three single-agent queues and six classification codes, replays one
 * recorded call scenario as 127 conversation events, and checks the classification-code statistics
 * that result. Setup goes through the base-class helpers in a fixed order: server, extension,
 * agents, groups, queues, then codes. The order matters because each later object takes a key or a
 * reference from an earlier one. The events are injected in two batches, with agent-state and
 * inbox checks before, between and after them, so the test sees the agents at rest, all ringing,
 * and at rest again. Code 2 statistics are then read for one fixed interval and compared per
 * queue, per agent and overall. The queue and overall figures work out to the sum of the two agent
 * figures.
 */
namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using System;

    using NUnit.Framework;

    using jaltaRen.BAL.DataAnalysis;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
    using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
    using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
    using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
    using jaltaRen.UnitTests.Common;

    public partial class OffboardInboxTests : GenericSipTestBase
    {
        /// <summary>
        /// Only queue 1 enforces classification codes, yet code 2 is expected on the ACD figures of
        /// agent 1 and agent 2. Agent 2 can only be reached through queue 2. Agent 3 and queue 3
        /// appear in every state and inbox check, but none of their code statistics are asserted.
        /// </summary>
        [Test]
        public void ACDCallWithSupervisedTransferToAgentAndDuplicateForcedClassCodes()
        {
            // The leading 4 is also the first argument of every CreateAgent call and the second
            // argument of every InjectConversationEvent call below. These values are kept
            // identical throughout the test, so a change to one should be made to all of them.
            var mediaServer = this.CreateSipMediaServer(4, "10.47.32.159");
            // The server is passed by ref, so if the helper replaces the server object, the local
            // variable picks up the new one. Every later read of mediaServer.PKey uses whatever
            // the helper left here, which is why this call comes before any object that takes the
            // server key.
            this.Set24Hour(ref mediaServer, true);

            // Add Monitoring Extension
            this.CreateEndPoint(mediaServer.PKey, "IVR", "3000");

            // Add Agents
            var agent1 = this.CreateAgent(4, 4010, "4010", "Alex", "Sample");
            // Agent numbers run 4010 to 4012 for agents 1 to 3, and each is given both as an
            // integer and as a string with the same digits. The assertion messages below use the
            // ordinal, so a message naming Agent 2 refers to 4011.
            var agent2 = this.CreateAgent(4, 4011, "4011", "Jordan", "Tester");
            var agent3 = this.CreateAgent(4, 4012, "4012", "Casey", "Example");

            // Each group has a fixed GUID, so its key is the same on every run, and each holds
            // exactly one agent. Group N therefore maps one-to-one to agent N and, through the
            // queues below, to queue N.
            var agentGroup1 = this.CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", new[] { agent1 });
            // Group 2 is the only group holding agent 2. Any code 2 figure recorded for agent 2
            // must therefore come from a call that reached it through queue 2.
            var agentGroup2 = this.CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", new[] { agent2 });
            // Group 3 and agent 3 mirror the other two, but no statistic for them is asserted at
            // the end. Their only role in the checks is in the state and inbox assertions.
            var agentGroup3 = this.CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", new[] { agent3 });

            // Each queue is keyed to the media server and served by a single group. Agent 1 takes
            // calls only through queue 1, agent 2 only through queue 2, and agent 3 only through
            // queue 3.
            var queue1 = this.CreateQueue(mediaServer.PKey, "3001", "3001", "Q1", new[] { agentGroup1 });
            // Queue 1 gets a work timer value of 30, queue 2 gets 60 and queue 3 gets 30. As with
            // the server setting, the queue is passed by ref, so the local reflects the helper's
            // changes before the next helper receives it.
            this.EnableWorkTimer(ref queue1, 30);
            // Only queue 1 has classification codes enforced. Queues 2 and 3 differ from it here
            // and in their work timer values only, so this call is the one setting queue 1 alone
            // carries.
            this.EnforceClassificationCodes(ref queue1);

            // Queue 2 is built exactly like queue 1 except for its group and numbering. It is left
            // without enforced classification codes.
            var queue2 = this.CreateQueue(mediaServer.PKey, "3002", "3002", "Q2", new[] { agentGroup2 });
            // At 60, queue 2 has twice the work timer value of queues 1 and 3.
            this.EnableWorkTimer(ref queue2, 60);

            // Queue 3 repeats the queue 1 timer value of 30 without enforcing classification
            // codes, so it matches queue 2 apart from the timer.
            var queue3 = this.CreateQueue(mediaServer.PKey, "3003", "3003", "Q3", new[] { agentGroup3 });
            this.EnableWorkTimer(ref queue3, 30);

            // Six codes are registered: four with true as the last argument and two with false.
            // Only the result for code 2 is kept, because every statistic asserted below is looked
            // up by that one code.
            this.CreateAccountCode("-1", "Non Compliant", true);
            this.CreateAccountCode("1", "Dog Meat", true);
            // `by` holds code 2. It is the key passed to all four statistic lookups and to all
            // four expected objects at the end of the test, so switching the code under test means
            // changing only this variable.
            var by = this.CreateAccountCode("2", "Fake News", true);
            this.CreateAccountCode("3", ": )", true);
            // Codes 4 and 5 are the only ones created with false as the last argument. The code
            // under test, 2, is among the four created with true.
            this.CreateAccountCode("4", "Bank Account", false);
            this.CreateAccountCode("5", "Account Dracula", false);

            // Baseline before any event: every agent must be logged in and available. This is what
            // makes the ringing state checked later attributable to the injected events rather
            // than to setup.
            Helper.AssertAgentState(agent1, AgentStates.AgentLogin, AgentAvailableState.Available, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.AgentLogin, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.AgentLogin, AgentAvailableState.Available, "Agent 3");

            // All three inboxes start empty. The same zero count is checked again after each event
            // batch, so any item the call leaves in an inbox would fail the test.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // First batch: resources 0 to 5, six events in all, applied strictly in index order.
            // Each call passes the same 4 used when creating the server and agents.
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_0, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_1, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_2, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_3, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_4, 4);
            // Resource 5 is the last event before the ringing checks. Those checks are taken after
            // exactly these six events, so moving an event across this boundary changes the state
            // they observe.
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_5, 4);

            // After six events all three agents are ringing with an incoming call at the same
            // time, even though each agent is served only by its own queue.
            Helper.AssertAgentState(agent1, AgentStates.AgentRingingInconv, AgentAvailableState.IncomingCall, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.AgentRingingInconv, AgentAvailableState.IncomingCall, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.AgentRingingInconv, AgentAvailableState.IncomingCall, "Agent 3");

            // Ringing on its own adds nothing to any inbox, so all three counts are still zero.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // Second batch: resources 6 to 126, 121 events injected strictly in order. Together
            // with the first batch that makes 6 + 121 = 127 events, and the statistics below
            // reflect all of them.
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_6, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_7, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_8, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_9, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_10, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_11, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_12, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_13, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_14, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_15, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_16, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_17, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_18, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_19, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_20, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_21, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_22, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_23, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_24, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_25, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_26, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_27, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_28, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_29, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_30, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_31, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_32, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_33, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_34, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_35, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_36, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_37, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_38, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_39, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_40, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_41, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_42, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_43, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_44, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_45, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_46, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_47, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_48, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_49, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_50, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_51, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_52, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_53, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_54, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_55, 4);
            // Resource 126 is the final event. Everything asserted from here on is the state once
            // the full recorded sequence has been processed, and no further events follow.
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_56, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_57, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_58, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_59, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_60, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_61, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_62, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_63, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_64, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_65, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_66, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_67, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_68, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_69, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_70, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_71, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_72, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_73, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_74, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_75, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_76, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_77, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_78, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_79, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_80, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_81, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_82, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_83, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_84, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_85, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_86, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_87, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_88, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_89, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_90, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_91, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_92, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_93, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_94, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_95, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_96, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_97, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_98, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_99, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_100, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_101, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_102, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_103, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_104, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_105, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_106, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_107, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_108, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_109, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_110, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_111, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_112, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_113, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_114, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_115, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_116, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_117, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_118, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_119, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_120, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_121, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_122, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_123, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_124, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_125, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_126, 4);

            // After the last event every agent is logged in and available again, the same state as
            // the baseline before the first event.
            Helper.AssertAgentState(agent1, AgentStates.AgentLogin, AgentAvailableState.Available, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.AgentLogin, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.AgentLogin, AgentAvailableState.Available, "Agent 3");

            // The inboxes are still empty after the whole sequence, so neither the transfer nor
            // the classification entries leave an item behind for any agent.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // The interval comes from a fixed DateTime of kind Unspecified. ToLocalTime treats
            // that kind as UTC and shifts it by the local offset, so the key passed to the lookups
            // depends on the time zone the test runs in. The field is set only after all events,
            // and every lookup below reads it.
            this.mTestInterval = new DateTime(2018, 11, 06, 15, 15, 00).ToLocalTime();

            // Reads queue 1's code 2 row for the interval. The expected object is built from the
            // same interval, code and queue, so only its counters can differ from the actual row.
            var qac = Helper.GetAccountCodeByQueueInterval(queue1, by, this.mTestInterval);
            // Two ACD calls totalling 348 equal the two agent rows below added together: count 1 +
            // 1 = 2, duration 174 + 174 = 348. Agent 2's figures therefore count toward queue 1
            // even though agent 2 is only in queue 2's group.
            Helper.AssertAccountCodeByQueueInterval(new AccountCodeByQueueInterval(this.mTestInterval, by, queue1)
                                                        {
                                                            ACDCount = 2,
                                                            ACDDuration = 348
                                                        },
                                                    qac,
                                                    "Queue 1 by Class Code 2");

            // Reads agent 1's code 2 row for the same interval. Agent 1 is reachable only through
            // queue 1, the queue that enforces codes.
            var aac = Helper.GetAccountCodeByAgentInterval(agent1, by, this.mTestInterval);
            // Agent 1 contributes one ACD call with a duration of 174 under code 2, which is half
            // of the queue 1 total of 348.
            Helper.AssertAccountCodeByAgentInterval(new AccountCodeByAgentInterval(this.mTestInterval, by, agent1)
                                                        {
                                                            ACDCount = 1,
                                                            ACDDuration = 174
                                                        },
                                                    aac,
                                                    "Agent 1 by Class Code 2");

            // Reads agent 2's row. Agent 3 is never looked up, so its code figures are not checked
            // at all.
            var aac2 = Helper.GetAccountCodeByAgentInterval(agent2, by, this.mTestInterval);
            // Agent 2 has the same count and duration as agent 1, 1 and 174, which makes up the
            // other half of the queue 1 total.
            Helper.AssertAccountCodeByAgentInterval(new AccountCodeByAgentInterval(this.mTestInterval, by, agent2)
                                                        {
                                                            ACDCount = 1,
                                                            ACDDuration = 174
                                                        },
                                                    aac2,
                                                    "Agent 2 by Class Code 2");

            // Reads the code 2 total for the interval, not split by queue or agent, using the same
            // code and interval as the rows above.
            var by2 = Helper.GetAccountCodeByInterval(by, this.mTestInterval);
            // AccountCodeCount equals ACD + non-ACD + outbound = 2 + 0 + 0 = 2, and the durations
            // follow the same sum, 348 + 0 + 0 = 348. The ACD figures match the queue 1 row, so no
            // code 2 activity is counted outside ACD or outside queue 1 for this interval.
            Helper.AssertAccountCodeInterval(new VoiceAccCodeInterval(by, this.mTestInterval)
                                                 {
                                                     AccountCodeACDCount = 2,
                                                     AccountCodeACDDuration = 348,
                                                     AccountCodeCount = 2,
                                                     AccountCodeDuration = 348,
                                                     AccountCodeNonACDCount = 0,
                                                     AccountCodeNonACDDuration = 0,
                                                     AccountCodeOutboundCount = 0,
                                                     AccountCodeOutboundDuration = 0
                                                 },
                                             by2,
                                             "Classcode 2 Interval");
        }
    }
}
