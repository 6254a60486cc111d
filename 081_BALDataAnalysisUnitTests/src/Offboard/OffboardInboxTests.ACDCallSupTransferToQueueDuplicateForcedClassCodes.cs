/*
 * Replays a recorded sequence of conversation events through the test base for one call that
 * reaches three agents through three single-agent queues, and then checks agent state and the
 * interval statistics that build up. Setup creates a media server, an endpoint, three agents with
 * one group and one queue each, and six account codes; only the first queue enforces
 * classification codes. Agent state and inbox counts are checked three times: before any event,
 * after the first six events, and after the whole recording. The final checks expect account code
 * 2 to be counted once against the first queue and its agent, once against the second queue and
 * its agent, and twice in the code's overall interval.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using System;
using Statistics = jaltaRen.BAL.DataAnalysis.Statistics;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using Statistics = jaltaRen.BAL.DataAnalysis.Statistics;
    [TestFixtureAttribute]
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        /// <summary>
        /// Setup must finish before any event is injected, because every assertion after injection
        /// reads the agents, queues and account code built here. The same value 4 goes to the media
        /// server, every agent, every group and every injected event, so changing it in one place
        /// means changing it in all of them.
        /// </summary>
        [TestAttribute]
        public void ACDCallWithSupervisedTransferToQueueAndDuplicateForcedClassCodes()
        {
            var mediaServer = this.CreateSipMediaServer(4, "10.47.32.159");
            // The media server is passed by ref, so the helper can reassign the local variable;
            // the PKey read on the following lines comes from whatever value the variable holds
            // after this call.
            this.Set24Hour(ref mediaServer, true);

            // Registers extension 3000 on this media server, keyed by the server's PKey rather
            // than by the server object.
            this.CreateEndPoint(mediaServer.PKey, "IVR", "3000");

            // Extensions 4010 to 4012 are used both as the numeric id and as the string extension,
            // and each agent is later placed alone in its own group.
            var agent1 = CreateAgent(4, 4010, "4010", "Alex", "Sample");
            var agent2 = CreateAgent(4, 4011, "4011", "Jordan", "Example");
            var agent3 = CreateAgent(4, 4012, "4012", "Casey", "Tester");

            // The group keys are fixed Guids rather than generated ones, so every run gets the
            // same keys; each group is given exactly one of the agents above.
            var ag1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", agent1);
            var ag2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", agent2);
            var ag3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", agent3);

            // Queue 3001 is served only by ag1, so any call it delivers can only go to agent1.
            var que1 = CreateQueue(mediaServer.PKey, "3001", "3001", "Q1", ag1);
            this.EnableWorkTimer(ref que1, 30);
            // Only que1 has classification codes enforced. Yet the final checks expect code 2 to
            // be counted against que2 as well, so the test also covers a code being recorded for a
            // queue that does not enforce codes.
            this.EnforceClassificationCodes(ref que1);

            // Queue 3002 is served only by ag2 and gets a work-timer value of 60, while que1 and
            // que3 both get 30.
            var que2 = CreateQueue(mediaServer.PKey, "3002", "3002", "Q2", ag2);
            this.EnableWorkTimer(ref que2, 60);

            // Queue 3003 is served only by ag3; none of the final statistics checks refer to que3
            // or agent3.
            var que3 = CreateQueue(mediaServer.PKey, "3003", "3003", "Q3", ag3);
            this.EnableWorkTimer(ref que3, 30);

            // Six account codes are created, but only code 2 is kept in a variable, because it is
            // the only one the statistics checks look up. The last two calls pass an extra false
            // argument; none of the other codes is checked below.
            CreateAccountCode("-1", "Non Compliant");
            CreateAccountCode("1", "Dog Meat");
            var cc2 = CreateAccountCode("2", "Fake News");
            CreateAccountCode("3", ": )");
            CreateAccountCode("4", "Bank Account", false);
            CreateAccountCode("5", "Account Dracula", false);

            // Baseline before any event: all three agents must be available, idle and have empty
            // inboxes, so any later change comes from the injected events alone.
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.Idle, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.Idle, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.Idle, "Agent 3");

            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // The first six recorded events are injected one by one in recorded order; the
            // assertions that follow fix the engine's state at this midpoint.
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_79, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_80, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_81, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_82, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_83, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_84, 4);

            // After event 84 all three agents must be busy and in a call at the same moment, which
            // means the recording has reached each of them by this point.
            Helper.AssertAgentState(agent1, AgentStates.Busy, AgentAvailableState.InCall, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.Busy, AgentAvailableState.InCall, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.Busy, AgentAvailableState.InCall, "Agent 3");

            // Being in a call must not add inbox items; the inbox stays empty for every agent here
            // as well.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // The remaining recorded events carry the transfer, the hang-dalsalor, the
            // classification-code entries and the end of wrap-up. They must be replayed in
            // recorded order, because the engine's state after each event depends on the events
            // before it.
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_85, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_86, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_87, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_88, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_89, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_90, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_91, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_92, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_93, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_94, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_95, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_96, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_97, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_98, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_99, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_100, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_101, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_102, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_103, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_104, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_105, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_106, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_107, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_108, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_109, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_110, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_111, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_112, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_113, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_114, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_115, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_116, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_117, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_118, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_119, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_120, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_121, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_122, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_123, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_124, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_125, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_126, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_127, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_128, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_129, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_130, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_131, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_132, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_133, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_134, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_135, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_136, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_137, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_138, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_139, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_140, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_141, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_142, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_143, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_144, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_145, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_146, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_147, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_148, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_149, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_150, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_151, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_152, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_153, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_154, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_155, 4);
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_156, 4);
            // Event 157 is the last one in the recording; the checks below assume every earlier
            // event has been applied in order.
            this.InjectConversationEvent(Properties.Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes2_157, 4);

            // Once the full recording has been replayed, every agent must be back to available and
            // idle, so no agent is left in a call or in wrap-up.
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.Idle, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.Idle, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.Idle, "Agent 3");

            // The inboxes must also be empty after the recording ends, so no item stays pending
            // for any agent after the classification-code entries and wrap-up.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // The DateTime constructor gives an Unspecified kind, which ToLocalTime treats as UTC,
            // so the interval key is that instant shifted to the machine's local zone. Every
            // lookup below uses this same field value.
            mTestInterval = new DateTime(2018, 11, 6, 17, 45, 0).ToLocalTime();

            // The helper finds the statistics row keyed by queue, account code and interval; the
            // assertion that follows compares it field by field with an expected row built from
            // the same three keys.
            var queCc2 = Helper.GetAccountCodeByQueueInterval(que1, cc2, mTestInterval);
            // Expects one ACD call with a duration of 63 for code 2 on que1. The same 63 appears
            // for agent1 below, because ag1, the only group on que1, contains only agent1.
            Helper.AssertAccountCodeByQueueInterval(new Statistics.DeviceByDevice.AccountCodeByQueueInterval(mTestInterval, cc2, que1) { ACDCount = 1, ACDDuration = 63 }, queCc2, "Queue 1 by Class Code 2");

            // The same account code is looked up again for que2, even though que2 does not enforce
            // classification codes.
            var que2Cc2 = Helper.GetAccountCodeByQueueInterval(que2, cc2, mTestInterval);
            // Expects one ACD call with a duration of 65 on que2. This duration differs from
            // que1's 63, so each queue keeps its own duration for the code rather than sharing
            // one.
            Helper.AssertAccountCodeByQueueInterval(new Statistics.DeviceByDevice.AccountCodeByQueueInterval(mTestInterval, cc2, que2) { ACDCount = 1, ACDDuration = 65 }, que2Cc2, "Queue 2 by Class Code 2");

            // Per-agent rows use the same interval key as the queue rows, so agent1's figures must
            // match que1's.
            var ag1Cc2 = Helper.GetAccountCodeByAgentInterval(agent1, cc2, mTestInterval);
            Helper.AssertAccountCodeByAgentInterval(new Statistics.DeviceByDevice.AccountCodeByAgentInterval(mTestInterval, cc2, agent1) { ACDCount = 1, ACDDuration = 63 }, ag1Cc2, "Agent 1 by Class Code 2");

            // Agent2 is the only agent in the group that serves que2, so its row must match que2's
            // count of 1 and duration of 65.
            var ag2Cc2 = Helper.GetAccountCodeByAgentInterval(agent2, cc2, mTestInterval);
            Helper.AssertAccountCodeByAgentInterval(new Statistics.DeviceByDevice.AccountCodeByAgentInterval(mTestInterval, cc2, agent2) { ACDCount = 1, ACDDuration = 65 }, ag2Cc2, "Agent 2 by Class Code 2");

            // The overall interval row for code 2 is keyed only by code and interval, so it adds
            // up the contributions of every queue and agent.
            var cc2Inv = Helper.GetAccountCodeByInterval(cc2, mTestInterval);
            // The totals are the sum of the two queue rows: ACD count 1 + 1 = 2 and ACD duration
            // 63 + 65 = 128. Because the non-ACD and outbound figures are all 0, the overall count
            // is 2 + 0 + 0 = 2 and the overall duration is 128 + 0 + 0 = 128.
            Helper.AssertAccountCodeInterval(new Statistics.AccountCode.VoiceAccCodeInterval(cc2, mTestInterval) { AccountCodeACDCount = 2, AccountCodeACDDuration = 128, AccountCodeCount = 2, AccountCodeDuration = 128, AccountCodeNonACDCount = 0, AccountCodeNonACDDuration = 0, AccountCodeOutboundCount = 0, AccountCodeOutboundDuration = 0 }, cc2Inv, "Classcode 2 Interval");
        }
    }
}
