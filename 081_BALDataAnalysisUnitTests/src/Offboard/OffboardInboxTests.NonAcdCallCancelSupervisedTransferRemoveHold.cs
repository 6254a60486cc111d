/*
 * Runs one NUnit scenario on the shared SIP test base. It builds a media server, three agents each
 * in their own group and queue, then replays an ordered series of recorded conversation events
 * from the Resources class, checking agent state, inbox contents and live call details after
 * selected batches. The checks follow agent 1 calling agent 2, putting that call on hold, dialling
 * agent 3 while agent 2 is held, that second call ending, agent 1 returning to agent 2, and
 * everyone clearing. Each checkpoint holds only for the events injected before it, so the
 * injections must stay in numbered order. At the end, each agent's interval statistics and
 * shift-day totals are compared field by field with expected values.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using jaltaRen.UnitTests.Common.TestDevices;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
    [TestFixture()]
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        /// <summary>
        /// The test keeps its state in local variables and in the mTestInterval field, and it uses
        /// nothing returned by the injection calls. Results are seen only through the agents'
        /// Inbox, AgentNow, state and statistics objects. The same value 4 is passed to the server,
        /// agent and group factories and to every InjectConversationEvent call, so they all use one
        /// shared key; change it in one place and you must change it in all.
        /// </summary>
        [Test]
        public void NonAcdCallCancelSupervisedTransferRemoveHold()
        {
            // The media server is created first because its PKey is needed by the endpoint and by
            // all three queues below.
            jaltaRen.BAL.DataAnalysis.Statistics.VoiceMediaServer vMS = base.CreateSipMediaServer(4, "10.47.32.159");
            // Registers an endpoint on the new server under its PKey. Nothing later reads ep.
            string ep = base.CreateEndPoint(vMS.PKey, "IVR", "9913000");

            // Three agents with separate numbers and names. The rest of the test tells them apart
            // by role: ant is agent 1 (the caller), anr is agent 2 (the first party called) and
            // awk is agent 3 (the second party dialled).
            jaltaRen.BAL.DataAnalysis.Statistics.Agents.AgAgent ant = base.CreateAgent(4, 4010, "4010", "Alex", "Morgan");
            jaltaRen.BAL.DataAnalysis.Statistics.Agents.AgAgent anr = base.CreateAgent(4, 4011, "4011", "Sam", "Porter");
            jaltaRen.BAL.DataAnalysis.Statistics.Agents.AgAgent awk = base.CreateAgent(4, 4012, "4012", "Chris", "Hale");
            // Each group holds exactly one agent, and its GUID is written as a literal, so group
            // keys are the same on every run.
            jaltaRen.BAL.DataAnalysis.Devices.AgentGrp ag1t = base.CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B") , 4, "001", "ag1", ant);
            jaltaRen.BAL.DataAnalysis.Devices.AgentGrp ag2r = base.CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9") , 4, "002", "ag2", anr);
            jaltaRen.BAL.DataAnalysis.Devices.AgentGrp ag3w = base.CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1") , 4, "003", "ag3", awk);

            // Each queue sits on the same server and serves exactly one of the groups. The second
            // argument repeats the queue number given in the first.
            jaltaRen.BAL.DataAnalysis.Devices.Queue q1t = base.CreateQueue(vMS.PKey, "3001", "3001", "Q1", ag1t);
            jaltaRen.BAL.DataAnalysis.Devices.Queue q2r = base.CreateQueue(vMS.PKey, "3002", "3002", "Q2", ag2r);
            jaltaRen.BAL.DataAnalysis.Devices.Queue q3w = base.CreateQueue(vMS.PKey, "3003" , "3003", "Q3", ag3w);

            // Baseline: right after creation, before any event is replayed, every agent must be
            // Ready and Available. Later checks depend on this starting point.
            jaltaRen.UnitTests.Common.Helper.AssertAgentState(ant, jaltaRen.BAL.DataAnalysis.AgentStates.Ready, AgentAvailableState.Available, "Agent 1");
            jaltaRen.UnitTests.Common.Helper.AssertAgentState(anr, jaltaRen.BAL.DataAnalysis.AgentStates.Ready, AgentAvailableState.Available, "Agent 2");
            jaltaRen.UnitTests.Common.Helper.AssertAgentState(awk, jaltaRen.BAL.DataAnalysis.AgentStates.Ready, AgentAvailableState.Available, "Agent 3");


            #region Offboarding NonACD Coversation
            // Events 0 to 6 come before any call. Their only check is that all three agents end up
            // Away and NotAvailable with empty inboxes.
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_0, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_1, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_2, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_3, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_4, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_5, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_6, 4);



            // Agent 3 also becomes Away here, so the later Alerting state for agent 3 comes from
            // the call events and not from this setup.
            jaltaRen.UnitTests.Common.Helper.AssertAgentState(ant, jaltaRen.BAL.DataAnalysis.AgentStates.Away, AgentAvailableState.NotAvailable, "Agent 1");
            jaltaRen.UnitTests.Common.Helper.AssertAgentState(anr, jaltaRen.BAL.DataAnalysis.AgentStates.Away, AgentAvailableState.NotAvailable, "Agent 2");
            jaltaRen.UnitTests.Common.Helper.AssertAgentState(awk, jaltaRen.BAL.DataAnalysis.AgentStates.Away, AgentAvailableState.NotAvailable, "Agent 3");
            // The cast to Devices.Agent reaches the same Inbox that later lines read directly from
            // the agent variable. Zero items here means no call exists yet for any agent.
            Assert.AreEqual(0, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)ant).Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)anr).Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)awk).Inbox.Items.Count, "Agent 3 Inbox Items");

            // Events 7 to 9 are the first ones that create a call item for agent 1.
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_7, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_8, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_9, 4);

            // Agent 1 now has exactly one inbox item and is Dialing. Its AgentNow call details are
            // still empty because no other party is known yet.
            Assert.AreEqual(1, ant.Inbox.Items.Count, "Agent 1 Inbox Items");
            jaltaRen.UnitTests.Common.Helper.AssertAgentState(ant, jaltaRen.BAL.DataAnalysis.AgentStates.Dialing, AgentAvailableState.OnThePhone, "Agent 1");
            jaltaRen.UnitTests.Common.Helper.AssertAgentNowCallDetails(ant.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 1");
            // At this point the item's first two identity fields are empty, and agent 1's ID fills
            // both of the next two. The last four arguments stay null, 0, false and the label in
            // every AssertInboxItem call in this test.
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(ant.Inbox.Items[0], jaltaRen.Interfaces.InboxItemState.Dialing,
                                                                  string.Empty, string.Empty, ant.ID, ant.ID, null, 0, false, "Agent 1");

            // Events 10 to 37 are replayed with no checks between them. The first failing
            // assertion after them therefore cannot tell which of these 28 events caused the
            // problem.
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_10, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_11, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_12, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_13, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_14, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_15, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_16, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_17, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_18, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_19, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_20, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_21, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_22, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_23, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_24, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_25, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_26, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_27, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_28, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_29, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_30, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_31, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_32, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_33, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_34, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_35, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_36, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_37, 4);
            // After that batch, agent 1's live call details and inbox item name agent 2. For the
            // item, agent 1's fields change from ID/ID to Name/ID, and the state stays Dialing.
            jaltaRen.UnitTests.Common.Helper.AssertAgentNowCallDetails(ant.AgentNow, anr.Name, anr.ID, anr.ID, "Agent 1");
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(ant.Inbox.Items[0], jaltaRen.Interfaces.InboxItemState.Dialing,
                                                                  anr.Name, anr.ID, ant.Name, ant.ID, null, 0, false, "Agent 1");

            // One event (38) is enough to give agent 2 an inbox item and put it in Alerting.
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_38, 4);
            Assert.AreEqual(1, anr.Inbox.Items.Count, "Agent 2 Inbox Items");
            jaltaRen.UnitTests.Common.Helper.AssertAgentState(anr, jaltaRen.BAL.DataAnalysis.AgentStates.Alerting, AgentAvailableState.OnThePhone, "Agent 2");
            // While alerting, agent 2's AgentNow details are still empty, even though its inbox
            // item already names agent 1 as the other party.
            jaltaRen.UnitTests.Common.Helper.AssertAgentNowCallDetails(anr.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 2");
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(anr.Inbox.Items[0], jaltaRen.Interfaces.InboxItemState.Created,
                                                                  anr.Name, anr.Employee.LineUri, ant.Name, ant.ID, null, 0, false, "Agent 2");

            // Events 39 and 40 answer the call on agent 2's side.
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_39, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_40, 4);
            jaltaRen.UnitTests.Common.Helper.AssertAgentState(anr, jaltaRen.BAL.DataAnalysis.AgentStates.Talking, AgentAvailableState.OnThePhone, "Agent 2");
            // The third AgentNow field for agent 2 is its own LineUri, while the first two
            // identify agent 1.
            jaltaRen.UnitTests.Common.Helper.AssertAgentNowCallDetails(anr.AgentNow, ant.Name, ant.ID, anr.Employee.LineUri, "Agent 2");
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(anr.Inbox.Items[0], jaltaRen.Interfaces.InboxItemState.alerting,
                                                                  anr.Name, anr.Employee.LineUri, ant.Name, ant.ID, null, 0, false, "Agent 2");

            // Events 41 to 45 put the call on hold. Afterwards agent 1 is Hold, agent 2 is Held,
            // and both inbox items are OnHold.
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_41, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_42, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_43, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_44, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_45, 4);
            jaltaRen.UnitTests.Common.Helper.AssertAgentState(ant, jaltaRen.BAL.DataAnalysis.AgentStates.Hold, AgentAvailableState.OnThePhone, "Agent 1");
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(ant.Inbox.Items[0], jaltaRen.Interfaces.InboxItemState.OnHold,
                                                                  anr.Name, anr.Employee.LineUri, ant.Name, ant.ID, null, 0, false, "Agent 1");
            jaltaRen.UnitTests.Common.Helper.AssertAgentState(anr, jaltaRen.BAL.DataAnalysis.AgentStates.Held, AgentAvailableState.OnThePhone, "Agent 2");
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(anr.Inbox.Items[0], jaltaRen.Interfaces.InboxItemState.OnHold,
                                                                  anr.Name, anr.Employee.LineUri, ant.Name, ant.ID, null, 0, false, "Agent 2");

            // Events 46 and 47 start a second call from agent 1 to agent 3 while agent 2 stays
            // held.
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_46, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_47, 4);
            Assert.AreEqual(1, awk.Inbox.Items.Count, "Agent 3 Inbox Items");
            jaltaRen.UnitTests.Common.Helper.AssertAgentState(awk, AgentStates.Alerting, AgentAvailableState.OnThePhone, "Agent 3");
            jaltaRen.UnitTests.Common.Helper.AssertAgentNowCallDetails(awk.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 3");
            // Both parties in agent 3's item are identified by Employee.LineUri, not by ID.
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(awk.Inbox.Items[0], jaltaRen.Interfaces.InboxItemState.Created,
                                                                  awk.Name, awk.Employee.LineUri, ant.Name, ant.Employee.LineUri, null, 0, false, "Agent 3");




            // Agent 1 now holds two items in creation order: index 0 is the held call to agent 2
            // and index 1 is the new Dialing call to agent 3. AgentNow follows the newer call, so
            // it names agent 3.
            Assert.AreEqual(2, ant.Inbox.Items.Count, "Agent 1 Inbox Items");
            jaltaRen.UnitTests.Common.Helper.AssertAgentNowCallDetails(ant.AgentNow, awk.Name, awk.ID, awk.ID, "Agent 1");
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(ant.Inbox.Items[0], jaltaRen.Interfaces.InboxItemState.OnHold,
                                                                  anr.Name, anr.Employee.LineUri, ant.Name, ant.ID, null, 0, false, "Agent 1");
            // Here agent 1's own fields use its LineUri, unlike index 0, which uses its ID.
            // Swapping the indexes would fail both checks.
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(ant.Inbox.Items[1], jaltaRen.Interfaces.InboxItemState.Dialing,
                                                                  awk.Name, awk.Employee.LineUri, ant.Name, ant.Employee.LineUri, null, 0, false, "Agent 1");

            // Events 48 to 50 end the call to agent 3 on agent 1's side. Agent 1 drops back to one
            // item, the OnHold call to agent 2, and its AgentNow details are empty again.
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_48, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_49, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_50, 4);
            Assert.AreEqual(1, ant.Inbox.Items.Count, "Agent 1 Inbox Items");
            jaltaRen.UnitTests.Common.Helper.AssertAgentNowCallDetails(ant.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 1");
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(ant.Inbox.Items[0], jaltaRen.Interfaces.InboxItemState.OnHold,
                                                                  anr.Name, anr.Employee.LineUri, ant.Name, ant.ID, null, 0, false, "Agent 1");

            // Events 51 to 54 clear agent 3. It ends Away and NotAvailable, not Ready, matching
            // the state it had before its call.
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_51, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_52, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_53, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_54, 4);

            Assert.AreEqual(0, awk.Inbox.Items.Count, "Agent 3 Inbox Items");
            jaltaRen.UnitTests.Common.Helper.AssertAgentState(awk, jaltaRen.BAL.DataAnalysis.AgentStates.Away, AgentAvailableState.NotAvailable, "Agent 3");
            jaltaRen.UnitTests.Common.Helper.AssertAgentNowCallDetails(awk.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 3");


            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_55, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_56, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_57, 4);
            jaltaRen.UnitTests.Common.Helper.AssertAgentNowCallDetails(ant.AgentNow, anr.Name, anr.ID, anr.ID,    "Agent 1");
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(ant.Inbox.Items[0], jaltaRen.Interfaces.InboxItemState.Dialing,  
			                                                      anr.Name, anr.ID, ant.Name, ant.ID, null, 0, false, "Agent 1");

            jaltaRen.UnitTests.Common.Helper.AssertAgentState(anr, jaltaRen.BAL.DataAnalysis.AgentStates.Talking, AgentAvailableState.OnThePhone,  "Agent 2");
            jaltaRen.UnitTests.Common.Helper.AssertAgentNowCallDetails(anr.AgentNow,  ant.Name, ant.ID, anr.Employee.LineUri, "Agent 2");
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(anr.Inbox.Items[0], jaltaRen.Interfaces.InboxItemState.alerting, 
			                                                      anr.Name, anr.Employee.LineUri, ant.Name, ant.ID, null, 0, false, "Agent 2");

            // Events 58 to 60 clear agent 2. Its inbox becomes empty and it returns to Away, while
            // agent 1 still has its item.
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_58, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_59, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_60, 4);
            Assert.AreEqual(0, anr.Inbox.Items.Count, "Agent 2 Inbox Items" );
            jaltaRen.UnitTests.Common.Helper.AssertAgentState(anr, jaltaRen.BAL.DataAnalysis.AgentStates.Away, AgentAvailableState.NotAvailable, "Agent 2");
            jaltaRen.UnitTests.Common.Helper.AssertAgentNowCallDetails(anr.AgentNow, string.Empty, string.Empty, string.Empty,"Agent 2");


            // One final event (61) empties agent 1's inbox and puts it back to Away.
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_61, 4);

            Assert.AreEqual(0, ant.Inbox.Items.Count, "Agent 1 Inbox Items");
            jaltaRen.UnitTests.Common.Helper.AssertAgentState(ant, jaltaRen.BAL.DataAnalysis.AgentStates.Away, AgentAvailableState.NotAvailable, "Agent 1");
            jaltaRen.UnitTests.Common.Helper.AssertAgentNowCallDetails(ant.AgentNow, string.Empty, string.Empty, string.Empty,"Agent 1");

            // Events 62 to 68 bring all three agents back to Ready and Available. No inbox item is
            // created along the way.
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_62, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_63, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_64, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_65, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_66, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_67, 4);
            base.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallCancelSupervisedTransferRemoveHold_68, 4);

            jaltaRen.UnitTests.Common.Helper.AssertAgentState(ant, jaltaRen.BAL.DataAnalysis.AgentStates.Ready, AgentAvailableState.Available, "Agent 1");
            jaltaRen.UnitTests.Common.Helper.AssertAgentState(anr, jaltaRen.BAL.DataAnalysis.AgentStates.Ready, AgentAvailableState.Available, "Agent 2");
            jaltaRen.UnitTests.Common.Helper.AssertAgentState(awk, jaltaRen.BAL.DataAnalysis.AgentStates.Ready, AgentAvailableState.Available, "Agent 3");


            Assert.AreEqual(0, ant.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, anr.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, awk.Inbox.Items.Count, "Agent 3 Inbox Items");

            #endregion Offboarding NonACD Coversation

            #region Comparing to pull statistics
            // The statistics lookup needs a local time. The DateTime literal has Kind Unspecified,
            // and ToLocalTime treats such a value as UTC before converting it, so the local time
            // used depends on the time zone of the machine running the test.
            mTestInterval = new DateTime(2018, 4, 24, 15, 0, 0).ToLocalTime();

            // Reads agent 1's stored interval for mTestInterval through the ConvAgent cast,
            // because AgentByPeriod is reached through that type.
            jaltaRen.BAL.DataAnalysis.Statistics.Agents.AgnAgentInterval agentInterval = ((jaltaRen.BAL.DataAnalysis.Statistics.Agents.ConvAgent)ant).AgentByPeriod.GetCreateAgentInterval(mTestInterval);
            // The expected object is built from the same agent and interval. Only the fields set
            // in the initializer are compared. For agent 1, the single call counts as one internal
            // outbound call of 323. TransOutCount and ConfCount stay 0, so the second call to
            // agent 3 adds to neither the transfer nor the conference counters.
            Helper.AssertVoiceAgentInterval(new jaltaRen.BAL.DataAnalysis.Statistics.AgentInterval(ant, mTestInterval)
            {
                ACDCount = 0,
                ACDCountWithAccountCode = 0,
                ACDDuration = 0,
                ACDTimeToAns = 0,
                AbandonCount = 0,
                ConfCount = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutCount = 0,
                ExternalOutDuration = 0,
                InboundAccountCodesCount = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                InternalNonACDCount = 0,
                InternalNonACDDuration = 0,
                InternalOutCount = 1,
                InternalOutDuration = 323,
                NonACDCount = 0,
                NonACDDuration = 0,
                OutCount = 1,
                OutDuration = 323,
                OutboundAccountCodesCount = 0,
                RequeueCount = 0,
                ShortOutCount = 0,
                TotalTTAbd = 0,
                TransInCount = 0,
                TransOutCount = 0,
            }, agentInterval, "Agent 1");

            // Agent 1's shift split: OutDuration 62 plus HoldOutDuration 260 gives 322, which
            // equals Occupancy. That is one less than the interval's OutDuration of 323.
            // HoldOutCount 1 records the single hold, and ShiftDuration 337 is larger than
            // Occupancy.
            Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals()
            {
                ACDCount = 0,
                ACDDuration = 0,
                AvgACDDuration = 0,
                DNDCount = 0,
                DNDDuration = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutboundCount = 0,
                ExternalOutboundDuration = 0,
                HoldACDCount = 0,
                HoldACDDuration = 0,
                HoldNonACDCount = 0,
                HoldNonACDDuration = 0,
                HoldOutCount = 1,
                HoldOutDuration = 260,
                LastCreditedDuration = 0,
                LoggedInNotPresentDuration = 0,
                MKBCount = 0,
                MKBDuration = 0,
                NonACDCount = 0,
                NonACDDuration = 0,
                Occupancy = 322,
                OutCount = 1,
                OutDuration = 62,
                RequeueCount = 0,
                RingingACDCount = 0,
                RingingACDDuration = 0,
                ShiftDuration = 337,
                ShortACDCount = 0,
                WTCount = 0,
                WTDuration = 0,
            }, ((jaltaRen.BAL.DataAnalysis.Statistics.Agents.ConvAgent)ant).ShiftStats.ShiftDayTotals, "Agent 1");



            // Agent 2's interval is read the same way. It has no outbound counts; its call counts
            // as one internal non-ACD call of 313.
            jaltaRen.BAL.DataAnalysis.Statistics.Agents.AgnAgentInterval agentInterval2 = ((jaltaRen.BAL.DataAnalysis.Statistics.Agents.ConvAgent)anr).AgentByPeriod.GetCreateAgentInterval(mTestInterval);
            Helper.AssertVoiceAgentInterval(new jaltaRen.BAL.DataAnalysis.Statistics.AgentInterval(anr, mTestInterval)
            {
                ACDCount = 0,
                ACDCountWithAccountCode = 0,
                ACDDuration = 0,
                ACDTimeToAns = 0,
                AbandonCount = 0,
                ConfCount = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutCount = 0,
                ExternalOutDuration = 0,
                InboundAccountCodesCount = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                InternalNonACDCount = 1,
                InternalNonACDDuration = 313,
                InternalOutCount = 0,
                InternalOutDuration = 0,
                NonACDCount = 1,
                NonACDDuration = 313,
                OutCount = 0,
                OutDuration = 0,
                OutboundAccountCodesCount = 0,
                RequeueCount = 0,
                ShortOutCount = 0,
                TotalTTAbd = 0,
                TransInCount = 0,
                TransOutCount = 0,
            }, agentInterval2, "Agent 2");

            // Agent 2's shift split: NonACDDuration 40 plus HoldNonACDDuration 273 gives 313,
            // which equals both Occupancy and the interval's InternalNonACDDuration. Its
            // ShiftDuration is 338, one more than the 337 of the other two agents.
            Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals()
            {
                ACDCount = 0,
                ACDDuration = 0,
                AvgACDDuration = 0,
                DNDCount = 0,
                DNDDuration = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutboundCount = 0,
                ExternalOutboundDuration = 0,
                HoldACDCount = 0,
                HoldACDDuration = 0,
                HoldNonACDCount = 1,
                HoldNonACDDuration = 273,
                HoldOutCount = 0,
                HoldOutDuration = 0,
                LastCreditedDuration = 0,
                LoggedInNotPresentDuration = 0,
                MKBCount = 0,
                MKBDuration = 0,
                NonACDCount = 1,
                NonACDDuration = 40,
                Occupancy = 313,
                OutCount = 0,
                OutDuration = 0,
                RequeueCount = 0,
                RingingACDCount = 0,
                RingingACDDuration = 0,
                ShiftDuration = 338,
                ShortACDCount = 0,
                WTCount = 0,
                WTDuration = 0,
            }, ((jaltaRen.BAL.DataAnalysis.Statistics.Agents.ConvAgent)anr).ShiftStats.ShiftDayTotals, "Agent 2");


            // Agent 3's call was never answered, so every counter in its interval is expected to
            // be 0.
            jaltaRen.BAL.DataAnalysis.Statistics.Agents.AgnAgentInterval agentInterval3 = ((jaltaRen.BAL.DataAnalysis.Statistics.Agents.ConvAgent)awk).AgentByPeriod.GetCreateAgentInterval(mTestInterval);
            Helper.AssertVoiceAgentInterval(new jaltaRen.BAL.DataAnalysis.Statistics.AgentInterval(awk, mTestInterval)
            {
                ACDCount = 0,
                ACDCountWithAccountCode = 0,
                ACDDuration = 0,
                ACDTimeToAns = 0,
                AbandonCount = 0,
                ConfCount = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutCount = 0,
                ExternalOutDuration = 0,
                InboundAccountCodesCount = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                InternalNonACDCount = 0,
                InternalNonACDDuration = 0,
                InternalOutCount = 0,
                InternalOutDuration = 0,
                NonACDCount = 0,
                NonACDDuration = 0,
                OutCount = 0,
                OutDuration = 0,
                OutboundAccountCodesCount = 0,
                RequeueCount = 0,
                ShortOutCount = 0,
                TotalTTAbd = 0,
                TransInCount = 0,
                TransOutCount = 0,
            }, agentInterval3, "Agent 3");

            // Agent 3 shows only a ShiftDuration of 337 and no Occupancy. Time spent alerting is
            // not counted as occupied, and no ringing counter is raised either.
            Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals()
            {
                ACDCount = 0,
                ACDDuration = 0,
                AvgACDDuration = 0,
                DNDCount = 0,
                DNDDuration = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutboundCount = 0,
                ExternalOutboundDuration = 0,
                HoldACDCount = 0,
                HoldACDDuration = 0,
                HoldNonACDCount = 0,
                HoldNonACDDuration = 0,
                HoldOutCount = 0,
                HoldOutDuration = 0,
                LastCreditedDuration = 0,
                LoggedInNotPresentDuration = 0,
                MKBCount = 0,
                MKBDuration = 0,
                NonACDCount = 0,
                NonACDDuration = 0,
                Occupancy = 0,
                OutCount = 0,
                OutDuration = 0,
                RequeueCount = 0,
                RingingACDCount = 0,
                RingingACDDuration = 0,
                ShiftDuration = 337,
                ShortACDCount = 0,
                WTCount = 0,
                WTDuration = 0,
            }, ((jaltaRen.BAL.DataAnalysis.Statistics.Agents.ConvAgent)awk).ShiftStats.ShiftDayTotals, "Agent 3");
            #endregion Comparing to pull statistics
        }

    }

}
