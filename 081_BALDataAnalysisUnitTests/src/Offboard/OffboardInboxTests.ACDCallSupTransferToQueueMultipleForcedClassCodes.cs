/*
 * Replays a stored sequence of conversation events through the analysis code and checks the agent
 * states, agent inboxes and classification-code statistics that result. The single NUnit test
 * builds a media server, an endpoint, three groups with one agent each, three queues (only the
 * first enforces classification codes) and six account codes. It then injects 79 event resources
 * in index order. Agent state and inbox counts are checked before any event, after the first six
 * events, and after the last one. The closing checks read per-queue, per-agent and per-code
 * interval statistics for two of the codes and compare each with an expected record built in
 * place.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.UnitTests.Common;
using System;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;
using AgentGroup = jaltaRen.BAL.DataAnalysis.Devices.AgentGrp;

namespace BAL.DataAnalysis.UnitTests.Offboard {
    using BAL.DataAnalysis.UnitTests.Properties;

    public partial class OffboardInboxTests :GenericSipTestBase {

        /// <summary>
        /// Every device and code is created before the first event is injected. The agent and inbox
        /// checks then run at three points, so a failure message shows whether the state went wrong
        /// at the start, after the first six events, or only after the whole flow.
        /// </summary>
        [Test]
        public void ACDCallWithSupervisedTransferToQueueAndMultipleForcedClassCodes ()
        {
            // The literal 4 passed here is passed again to every CreateAgent, CreateAgentGroup and
            // InjectConversationEvent call in this test, so all of them use one value. The PKey of
            // the returned server links the endpoint and all three queues to it.
            var mediaServer = CreateSipMediaServer(4, "10.47.32.159");
            // Because mediaServer is passed by ref, the helper may assign a new object to the
            // variable. The later reads of mediaServer.PKey see whatever object it leaves there.
            Set24Hour(ref mediaServer, true);

            // The endpoint takes number 3000 and the queues below take 3001 to 3003, so the four
            // devices on this server have distinct numbers.
            var endpoint = CreateEndPoint(mediaServer.PKey, "IVR", "3000");

            // Each agent gets its number twice, once as an integer and once as a string, for
            // example 4010 and "4010". The three agents use 4010, 4011 and 4012.
            var agent1        = CreateAgent(4, 4010, "4010", "Alan", "Porter");
            var agent2        = CreateAgent(4, 4011, "4011", "Dana", "Whitfield");
            var agent3        = CreateAgent(4, 4012, "4012", "Bobby", "Orr");
            // Each group is built with a fixed Guid, a three-character code and exactly one agent:
            // ag1 holds agent 1, ag2 holds agent 2 and ag3 holds agent 3. The fixed Guids give the
            // groups the same keys on every run.
            var agentGroup1   = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", agent1);
            var agentGroup2   = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", agent2);
            var agentGroup3   = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", agent3);

            // Each queue serves one group, so Q1 pairs with agent 1, Q2 with agent 2 and Q3 with
            // agent 3. The closing checks follow this pairing: they expect Q1 and agent 1 to share
            // the 1 and 53 figures, and Q2 and agent 2 to share the 1 and 77 figures.
            var q1 = CreateQueue(mediaServer.PKey, "3001", "3001", "Q1", agentGroup1);
            // q1 is passed by ref, so EnableWorkTimer and EnforceClassificationCodes may replace
            // the object. Every later use, including the statistic lookups, then sees the result.
            // The 30 given here is the same as for Q3, while Q2 gets 60.
            EnableWorkTimer(ref q1, 30);
            // Only Q1 gets EnforceClassificationCodes. Q2 and Q3 keep whatever setting CreateQueue
            // and EnableWorkTimer leave them with.
            EnforceClassificationCodes(ref q1);

            // Q2 is the only queue given 60 instead of 30. It is also the queue that the final
            // checks expect to carry class code 2, with a count of 1 and a duration of 77.
            var q2 = CreateQueue(mediaServer.PKey, "3002", "3002", "Q2", agentGroup2);
            EnableWorkTimer(ref q2, 60);

            // Q3 appears nowhere else in the test. Its agent is used only in the state and inbox
            // checks, where agent 3 is expected to stay Available at every checkpoint. No
            // statistic is read for Q3 or agent 3.
            var q3 = CreateQueue(mediaServer.PKey, "3003", "3003", "Q3", agentGroup3);
            EnableWorkTimer(ref q3, 30);

            // Six codes are created, with the strings -1 to 5. The third argument is true for -1,
            // 1, 2 and 3 and false for 4 and 5. Only the objects for codes 1 and 2 are kept,
            // because only those two are looked up at the end.
            CreateAccountCode("-1", "Non Compliant", true);
            // cc1 and cc2 are the keys for every statistic read below. Each is checked against
            // both Q1 and Q2, both agent 1 and agent 2, and on its own per-code interval.
            var cc1 = CreateAccountCode("1", "Dog Meat", true);
            var cc2  = CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);

            // This is the baseline before any event: all three agents must start Available, so any
            // later change in state comes from the injected events. The last argument labels the
            // failure message.
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.Available, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.Available, "Agent 3");

            // NUnit's Assert.AreEqual takes the expected value first, the actual value second and
            // a message third. Every inbox must start empty, so that the counts checked later do
            // not include anything left over from setup.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            #region Call flow

            // Arriving on a EndPoint
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_0, 4);                                                                                                                // 2020-02-07 10:37:02.5730
            // The first three resources, indices 0 to 2, make up the arrival step. They are read
            // from the Resources class in the Properties namespace, and each is injected with the
            // same 4 as the setup calls.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_1, 4);                                                                                                                // 2020-02-07 10:37:02.5730
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_2, 4);                                                                                                                // 2020-02-07 10:37:02.5730

            // Queued to Agent 4010
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_3, 4);                                                                                                                // 2020-02-07 10:37:02.5730
            // Indices 3 to 5 make up the queueing step. The checks that follow look at the state
            // reached once index 5 has been applied.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_4, 4);                                                                                                                // 2020-02-07 10:37:02.5730
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_5, 4);                                                                                                                // 2020-02-07 10:37:02.5730

            // After six events, agent 1 is expected to be InboundTalking in both state enums,
            // while agents 2 and 3 stay Available. Only agent 1 has changed by this point.
            Helper.AssertAgentState(agent1, AgentStates.InboundTalking, AgentAvailableState.InboundTalking, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.Available, "Agent 3");

            // A talking agent is still expected to have an empty inbox, and none of the three
            // inboxes may hold an item at this point.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // Indices 6 to 78, 73 events in all, run with no check in between, so a wrong result
            // from any of them shows only in the final state and statistics checks. The trailing
            // comments give each event's time. Events that share a time are still applied one at a
            // time, in index order.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_6, 4);                                                                                                                // 2020-02-07 10:37:03.6600
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_7, 4);                                                                                                                // 2020-02-07 10:37:03.6600
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_8, 4);                                                                                                                // 2020-02-07 10:37:03.6600
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_9, 4);                                                                                                                // 2020-02-07 10:37:03.6600
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_10, 4);                                                                                                               // 2020-02-07 10:37:04.3090
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_11, 4);                                                                                                               // 2020-02-07 10:37:04.3090
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_12, 4);                                                                                                               // 2020-02-07 10:37:04.3090
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_13, 4);                                                                                                               // 2020-02-07 10:37:04.3090
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_14, 4);                                                                                                                // 2020-02-07 10:37:04.3290
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_15, 4);                                                                                                                // 2020-02-07 10:37:04.3290
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_16, 4);                                                                                                                // 2020-02-07 10:37:04.3290
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_17, 4);                                                                                                                // 2020-02-07 10:37:04.3290
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_18, 4);                                                                                                                // 2020-02-07 10:37:04.7330
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_19, 4);                                                                                                                // 2020-02-07 10:37:04.7330
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_20, 4);                                                                                                                // 2020-02-07 10:37:04.7330
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_21, 4);                                                                                                                // 2020-02-07 10:37:04.7330
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_22, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_23, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_24, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_25, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_26, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_27, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_28, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_29, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_30, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_31, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_32, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_33, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_34, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_35, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_36, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_37, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_38, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_39, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_40, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_41, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_42, 4);                                                                                                                // 2020-02-07 10:37:05.5710
            // From here the trailing times move to a later group. The loop-free list keeps each
            // resource in its own call, so reordering two lines changes the order in which the
            // events reach the analysis code.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_43, 4);                                                                                                                // 2020-02-07 10:37:10.2070
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_44, 4);                                                                                                                // 2020-02-07 10:37:10.2070
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_45, 4);                                                                                                                // 2020-02-07 10:37:10.2070
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_46, 4);                                                                                                                // 2020-02-07 10:37:10.2070
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_47, 4);                                                                                                                // 2020-02-07 10:37:10.2070
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_48, 4);                                                                                                                // 2020-02-07 10:37:10.2070
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_49, 4);                                                                                                                // 2020-02-07 10:37:10.2070
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_50, 4);                                                                                                                // 2020-02-07 10:37:10.2070
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_51, 4);                                                                                                                // 2020-02-07 10:37:10.2070
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_52, 4);                                                                                                                // 2020-02-07 10:37:10.2070
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_53, 4);                                                                                                                // 2020-02-07 10:37:10.2070
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_54, 4);                                                                                                                // 2020-02-07 10:37:10.2070
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_55, 4);                                                                                                                // 2020-02-07 10:37:10.2070
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_56, 4);                                                                                                                // 2020-02-07 10:37:10.2070
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_57, 4);                                                                                                                // 2020-02-07 10:37:10.2070
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_58, 4);                                                                                                                // 2020-02-07 10:37:10.2070
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_59, 4);                                                                                                                // 2020-02-07 10:37:10.2070
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_60, 4);                                                                                                                // 2020-02-07 10:37:10.2070
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_61, 4);                                                                                                                // 2020-02-07 10:37:10.2070
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_62, 4);                                                                                                                // 2020-02-07 10:37:10.6710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_63, 4);                                                                                                                // 2020-02-07 10:37:10.6710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_64, 4);                                                                                                                // 2020-02-07 10:37:10.6710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_65, 4);                                                                                                                // 2020-02-07 10:37:18.1610
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_66, 4);                                                                                                                // 2020-02-07 10:37:18.1610
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_67, 4);                                                                                                                // 2020-02-07 10:37:18.1610
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_68, 4);                                                                                                                // 2020-02-07 10:37:18.1610
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_69, 4);                                                                                                                // 2020-02-07 10:37:18.2750
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_70, 4);                                                                                                                // 2020-02-07 10:37:18.2750
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_71, 4);                                                                                                                // 2020-02-07 10:37:21.0710
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_72, 4);                                                                                                                // 2020-02-07 10:37:22.2730
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_73, 4);                                                                                                                // 2020-02-07 10:37:22.2730
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_74, 4);                                                                                                                // 2020-02-07 10:37:22.2730
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_75, 4);                                                                                                                // 2020-02-07 10:37:22.2730
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_76, 4);                                                                                                                // 2020-02-07 10:37:22.4080
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_77, 4);                                                                                                                // 2020-02-07 10:37:22.4080
            // Index 78 is the last event. The resources run from 0 to 78 with no gap, and the
            // final checks see the state left after this one.
            InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_78, 4);                                                                                                                // 2020-02-07 10:37:22.4080

            #endregion

            // After the whole flow, every agent is expected to be Available again, in both state
            // enums. Nothing from the call may remain in any agent's state.
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.Available, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.Available, "Agent 3");

            // The inbox counts are checked against the same zero used at the start and in the
            // middle. A nonzero count here means an item was left behind after the flow ended.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // mTestInterval is not declared in this method, so it is a member of this class or its
            // base. DateTime.ToLocalTime treats a value of unspecified kind as UTC, so the local
            // value depends on the time zone of the machine running the test. The same value is
            // used for every lookup and every expected record below, so each pair refers to one
            // interval.
            mTestInterval = new DateTime(2018, 11, 6, 17, 30, 0).ToLocalTime();

            // Each statistic check has two steps. Helper.Get reads the stored record for a device,
            // a code and the interval. Helper.Assert then compares that record with an expected
            // one built from the same three keys and the values set in the object initializer.
            var qc1 = Helper.GetAccountCodeByQueueInterval(q1, cc1, mTestInterval);
            // Q1 with class code 1 is expected to hold an ACDCount of 1 and an ACDDuration of 53.
            // The same 1 and 53 appear again for agent 1 with code 1 and in the class code 1
            // interval totals.
            Helper.AssertAccountCodeByQueueInterval(new jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice.AccountCodeByQueueInterval(mTestInterval, cc1, q1) { ACDCount = 1, ACDDuration = 53 }, qc1, "Queue 1 by Class Code 1");

            // This zero record checks that class code 2 left nothing on Q1: ACDCount and
            // ACDDuration are both expected to be 0.
            var qc2 = Helper.GetAccountCodeByQueueInterval(q1, cc2, mTestInterval);
            Helper.AssertAccountCodeByQueueInterval(new jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice.AccountCodeByQueueInterval(mTestInterval, cc2, q1) { ACDCount = 0, ACDDuration = 0 }, qc2, "Queue 1 by Class Code 2");

            // This mirrors the previous check: class code 1 is expected to leave nothing on Q2,
            // with both figures at 0.
            var qa1 = Helper.GetAccountCodeByQueueInterval(q2, cc1, mTestInterval);
            Helper.AssertAccountCodeByQueueInterval(new jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice.AccountCodeByQueueInterval(mTestInterval, cc1, q2) { ACDCount = 0, ACDDuration = 0 }, qa1, "Queue 2 by Class Code 1");

            // Q2 with class code 2 is expected to hold an ACDCount of 1 and an ACDDuration of 77.
            // Agent 2 with code 2 and the class code 2 totals repeat the same 1 and 77.
            var qa2 = Helper.GetAccountCodeByQueueInterval(q2, cc2, mTestInterval);
            Helper.AssertAccountCodeByQueueInterval(new jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice.AccountCodeByQueueInterval(mTestInterval, cc2, q2) { ACDCount = 1, ACDDuration = 77 }, qa2, "Queue 2 by Class Code 2");

            // The per-agent records repeat the per-queue pattern, with agent 1 in place of Q1 and
            // agent 2 in place of Q2. The figures are expected to be identical: 1 and 53 for agent
            // 1 with code 1, 1 and 77 for agent 2 with code 2, and zeros for the crossed pairs.
            var ag1cc1 = Helper.GetAccountCodeByAgentInterval(agent1, cc1, mTestInterval);
            Helper.AssertAccountCodeByAgentInterval(new jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice.AccountCodeByAgentInterval(mTestInterval, cc1, agent1) { ACDCount = 1, ACDDuration = 53 }, ag1cc1, "Agent 1 by Class Code 1");

            // Agent 1 is expected to have no class code 2 count or duration, matching the zero
            // record for Q1 with code 2.
            var ag1cc2 = Helper.GetAccountCodeByAgentInterval(agent1, cc2, mTestInterval);
            Helper.AssertAccountCodeByAgentInterval(new jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice.AccountCodeByAgentInterval(mTestInterval, cc2, agent1) { ACDCount = 0, ACDDuration = 0 }, ag1cc2, "Agent 1 by Class Code 2");

            // Agent 2 is expected to have no class code 1 count or duration, matching the zero
            // record for Q2 with code 1.
            var ag2cc1 = Helper.GetAccountCodeByAgentInterval(agent2, cc1, mTestInterval);
            Helper.AssertAccountCodeByAgentInterval(new jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice.AccountCodeByAgentInterval(mTestInterval, cc1, agent2) { ACDCount = 0, ACDDuration = 0 }, ag2cc1, "Agent 2 by Class Code 1");

            var ag2cc2 = Helper.GetAccountCodeByAgentInterval(agent2, cc2, mTestInterval);
            Helper.AssertAccountCodeByAgentInterval(new jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice.AccountCodeByAgentInterval(mTestInterval, cc2, agent2) { ACDCount = 1, ACDDuration = 77 }, ag2cc2, "Agent 2 by Class Code 2");

            // The per-code totals are read by code and interval only, with no device key. For
            // class code 1, the only nonzero device records above are Q1 and agent 1, each with 1
            // and 53.
            var acc1 = Helper.GetAccountCodeByInterval(cc1, mTestInterval);
            // The expected values keep the overall count and duration equal to the ACD ones, with
            // the non-ACD and outbound figures at zero: count 1 = 1 + 0 + 0 and duration 53 = 53 +
            // 0 + 0.
            Helper.AssertAccountCodeInterval(new VoiceAccCodeInterval(cc1, mTestInterval) { AccountCodeACDCount = 1, AccountCodeACDDuration = 53, AccountCodeCount = 1, AccountCodeDuration = 53, AccountCodeNonACDCount = 0, AccountCodeNonACDDuration = 0, AccountCodeOutboundCount = 0, AccountCodeOutboundDuration = 0 }, acc1, "Classcode 1 Interval");

            var acc2 = Helper.GetAccountCodeByInterval(cc2, mTestInterval);
            // Class code 2 has the same shape: count 1 = 1 + 0 + 0 and duration 77 = 77 + 0 + 0.
            // The test ends here, so no statistic is read for codes -1, 3, 4 or 5, for Q3 or for
            // agent 3.
            Helper.AssertAccountCodeInterval(new VoiceAccCodeInterval(cc2, mTestInterval) { AccountCodeACDCount = 1, AccountCodeACDDuration = 77, AccountCodeCount = 1, AccountCodeDuration = 77, AccountCodeNonACDCount = 0, AccountCodeNonACDDuration = 0, AccountCodeOutboundCount = 0, AccountCodeOutboundDuration = 0 }, acc2, "Classcode 2 Interval");
        }
    }
}
