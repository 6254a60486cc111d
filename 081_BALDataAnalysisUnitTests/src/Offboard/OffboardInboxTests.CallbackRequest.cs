/*
 * Replays one callback request through agent 1's inbox. It first builds a SIP media server, three
 * agents each in its own one-agent group, and three queues, each with one of those groups. It then
 * injects recorded conversation events from the test resources in a fixed order. Each
 * InjectConversationEvent call feeds one stored event in, and the agent objects' states and inbox
 * items build up across calls. The assertions placed between event blocks check that state as the
 * request is offered, accepted, held, transferred, re-offered, rejected, recycled and expired. The
 * test ends with all three agents available and every inbox empty.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using System;
using ArbitraryDateTime = System.DateTime;
using OffboardInboxTestsResources = BAL.DataAnalysis.UnitTests.Properties.Resources;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        #region Callback
        /// <summary>
        /// The whole scenario is a single test method, because every assertion depends on the
        /// events injected before it. Splitting it would mean replaying the same earlier events in
        /// each part.
        /// </summary>
        [Test]
        public void CallbackRequest()
        {
            // The server is created first because the endpoint and all three queues are built from
            // its PKey. The first argument, 4, is passed unchanged to the agents and agent groups
            // below.
            var sipMediaServer = this.CreateSipMediaServer(4, "10.47.32.159");
            // The server is passed by ref, so the helper may replace the variable itself. Every
            // later sipMediaServer.PKey read must come after this call to see that result.
            this.SetOutboundDialingPrefix(ref sipMediaServer, "9109");
            // An endpoint on the same server, created before any events arrive so the injected
            // events have it to refer to.
            this.CreateEndPoint(sipMediaServer.PKey, "IVR", "3000");

            //create 3 agents
            var a1 = this.CreateAgent(4, 4010, "4010", "Dana", "Whitfield");
            // Agents 2 and 3 exist only as extra routing targets. Their state and inbox are
            // asserted just once, at the very end of the test.
            var a2 = this.CreateAgent(4, 4011, "4011", "Casey", "Thornbury");
            var a3 = this.CreateAgent(4, 4012, "4012", "Bobby", "Orr");

            //create agent groups for each agent
            var ag1 = this.CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", new Agent[] { a1 });
            // Each group holds exactly one agent and has a fixed Guid. Fixed Guids let the
            // recorded events, which were captured once, resolve to the same groups on every run.
            var ag2 = this.CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", new Agent[] { a2 });
            // Queue q3 gets this group, so agent 3 is reachable only through q3.
            var ag3 = this.CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", new Agent[] { a3 });

            //create queues
            var q1 = this.CreateQueue(sipMediaServer.PKey, "3001", "3001", "Q1", new AgentGrp[] { ag1 });
            // q1 is passed by ref, as with the server, so the helper may replace it. Later reads
            // of q1.PKey, including the expected queue key in the inbox assertions, see that
            // result.
            EnableWorkTimer(ref q1, 30);
            // Every queue gets the same work-timer value, 30, so no queue routes differently from
            // the others because of its timer.
            var q2 = this.CreateQueue(sipMediaServer.PKey, "3002", "3002", "Q2", new AgentGrp[] { ag2 });
            // Same ref rule as q1: the helper may replace q2.
            EnableWorkTimer(ref q2, 30);
            // Only q1's key shows up in later assertions. q2 and q3 are still created so that
            // every agent has its own queue.
            var q3 = this.CreateQueue(sipMediaServer.PKey, "3003", "3003", "Q3", new AgentGrp[] { ag3 });
            // Same ref rule as q1: the helper may replace q3.
            EnableWorkTimer(ref q3, 30);

            // A baseline check: before any event, agent 1 must be available. Later state changes
            // can then be traced to the events.
            Helper.AssertAgentState(a1, AgentStates.Avail, (AgentAvailableState)AgentAvailableState.Available, "Agent 1");

            // An empty starting inbox proves that the single item counted later comes from the
            // injected events and not from setup.
            Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items");

            //Callback request offered on INBOUND queue(s)
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_0);
            //ringing
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_1);
            //Virtual wait state
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_2);

            // After the first three events (offer on the inbound queue, ringing and virtual wait),
            // no inbox item exists yet.
            Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items");

            // Those same three events move agent 1 out of Avail into Work and NotAvailable, even
            // though its inbox is still empty.
            Helper.AssertAgentState(a1, AgentStates.Work, (AgentAvailableState)AgentAvailableState.NotAvailable, "Agent 1");

            //Virtual call ended
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_3);

            //Callback request offered to queue (AGENT)
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_4);
            //ringing
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_5);
            //Virtual wait state
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_6);

            //Agent accepted callback request
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_7);
            // The accept step spans four consecutive resources, 7 through 10. They are injected
            // strictly in order, because each one is applied to the state left by the previous
            // one.
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_8);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_9);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_10);

            //agent initiates outbound call to consumer
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_11);
            // The outbound call to the consumer is recorded as eight events, 11 through 18. There
            // is no assertion between them, so only the state after the whole block is checked
            // later.
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_12);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_13);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_14);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_15);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_16);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_17);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_18);

            // Events 19 through 26 continue the recorded sequence. This block has no label of its
            // own, and no state is checked inside it.
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_19);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_20);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_21);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_22);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_23);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_24);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_25);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_26);

            // Events 27 through 34 close the stretch that begins with the outbound call. Nothing
            // is asserted until after the transfer block.
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_27);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_28);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_29);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_30);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_31);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_32);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_33);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_34);

            //agent does not contact consumer and places call on hold (music)
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_35);
            // The hold step is four events, 35 through 38. The consult mentioned next injects
            // nothing of its own.
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_36);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_37);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_38);
            //agent consults with co-worker using same process above in regards to callback requests

            //agent transfers consumer to co-worker
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_39);
            // The transfer block is the longest run of events, 39 through 62, with no checks in
            // between. A wrong ordering or a missing event anywhere in it shows up only in the
            // assertions that follow.
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_40);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_41);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_42);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_43);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_44);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_45);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_46);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_47);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_48);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_49);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_50);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_51);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_52);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_53);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_54);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_55);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_56);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_57);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_58);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_59);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_60);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_61);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_62);

            // This count is checked before Items[0] is read. If it fails, the failure names the
            // inbox count instead of throwing an index error.
            Assert.AreEqual(1, a1.Inbox.Items.Count, "Agent 1 Inbox Items");

            // After the transfer, agent 1 is in Wrap and Busy rather than Work or Avail.
            Helper.AssertAgentState(a1, AgentStates.Wrap, (AgentAvailableState)AgentAvailableState.Busy, "Agent 1");

            // The first inbox item must be in state QueueSystemMaxCallback, carry agent 1's name
            // and ID, and reference q1.PKey. That ties the item to the queue whose only group
            // holds agent 1.
            Helper.AssertInboxItem(a1.Inbox.Items[0],  InboxItemState.QueueSystemMaxCallback, a1.Name, a1.ID, Helper.Callback("Max Power"), "8000", q1.PKey, 0, false, "Agent 1");

            // ClientInfo is parsed into a collection indexed by string key. The two callback times
            // are then read from it by name.
            var callInfo = ConvMetadata.CreateKeyValueDataFromXMLData(a1.Inbox.Items[0].ClientInfo);

            // These are plain DateTime variables under the alias. TryParse assigns them through
            // out, so they need no initial value.
            ArbitraryDateTime callbackPreferredDateTime;
            // The return value of TryParse is ignored. If parsing fails, the out value is
            // DateTime.MinValue, and the AreEqual below fails on the value itself.
            ArbitraryDateTime.TryParse(callInfo["CallbackPreferredDateTime"], out callbackPreferredDateTime);
            ArbitraryDateTime callbackTimeReceived;
            ArbitraryDateTime.TryParse(callInfo["CallbackTimeReceived"], out callbackTimeReceived);
            // The expected times rise second by second within one minute. The preferred time is at
            // second 0 and the received time at second 1. The item reaches the system at second 3,
            // the queue at second 4 and the agent at second 5.
            Assert.AreEqual(new ArbitraryDateTime(2018, 8, 9, 14, 41, 0), callbackPreferredDateTime, "Agent 1 Inbox Item CallbackPreferredDateTime");
            Assert.AreEqual(new ArbitraryDateTime(2018, 8, 9, 14, 41, 1), callbackTimeReceived, "Agent 1 Inbox Item CallbackTimeReceived");
            // These are compared as ToString output, not as DateTime values. Both sides use the
            // same current-culture format without fractional seconds, so stored sub-second ticks
            // do not fail the check.
            Assert.AreEqual(new ArbitraryDateTime(2018, 8, 9, 14, 41, 3).ToString(), a1.Inbox.Items[0].TimeOfferedToSystem.ToString(), "Agent 1 Inbox Item TimeOfferedToSystem");
            Assert.AreEqual(new ArbitraryDateTime(2018, 8, 9, 14, 41, 4).ToString(), a1.Inbox.Items[0].TimeOfferedToQueue.ToString(), "Agent 1 Inbox Item TimeOfferedToQueue");
            Assert.AreEqual(new ArbitraryDateTime(2018, 8, 9, 14, 41, 5).ToString(), a1.Inbox.Items[0].TimeOfferedToAgent.ToString(), "Agent 1 Inbox Item TimeOfferedToAgent");

            //Callback request offered to queue (AGENT)
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_63);
            // Events 63 through 66 offer the same callback to the agent again. No new item is
            // added: the next assertion still reads Items[0].
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_64);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_65);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_66);

            // Agent 1 moves from Wrap to Talk and stays Busy.
            Helper.AssertAgentState(a1, AgentStates.Talk, (AgentAvailableState)AgentAvailableState.Busy, "Agent 1");
            // The same item is now Assigned. Every other expected field is identical to the
            // earlier check, including q1.PKey and the callback label.
            Helper.AssertInboxItem(a1.Inbox.Items[0],  InboxItemState.Assigned, a1.Name, a1.ID, Helper.Callback("Max Power"), "8000", q1.PKey, 0, false, "Agent 1");

            //Agent clicks reject
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_67);
            // The reject click is six events, 67 through 72.
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_68);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_69);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_70);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_71);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_72);

            // After the reject, agent 1's state matches the check made before it.
            Helper.AssertAgentState(a1, AgentStates.Talk, (AgentAvailableState)AgentAvailableState.Busy, "Agent 1");
            // The item also stays Assigned after the reject.
            Helper.AssertInboxItem(a1.Inbox.Items[0],  InboxItemState.Assigned, a1.Name, a1.ID, Helper.Callback("Max Power"), "8000", q1.PKey, 0, false, "Agent 1");

            //Callback request offered to queue (RECYCLE)
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_73);
            // Events 73 through 76 recycle the request back to the queue. No assertion follows
            // this block, so its effect is seen only through later checks.
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_74);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_75);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_76);

            //Agent clicks Not Ready (reason is arbitrary)
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_77);
            // The not-ready step is four events, 77 through 80.
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_78);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_79);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_80);

            // Both state values must now be NotReady.
            Helper.AssertAgentState(a1, AgentStates.NotReady, (AgentAvailableState)AgentAvailableState.NotReady, "Agent 1");

            //Call expires
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_81);

            // A single expiry event turns the same item to TimedOut without removing it: it is
            // still at index 0 with unchanged fields.
            Helper.AssertInboxItem(a1.Inbox.Items[0],  InboxItemState.TimedOut, a1.Name, a1.ID, Helper.Callback("Max Power"), "8000", q1.PKey, 0, false, "Agent 1");

            //Agent clicks Ready
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_82);
            // The ready step is nine events, 82 through 90. After them, the timed-out item is
            // expected to be gone.
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_83);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_84);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_85);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_86);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_87);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_88);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_89);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_90);

            // Becoming ready clears the timed-out item, so the count falls from 1 to 0.
            Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items");

            // Agent 1 goes to Work and NotAvailable here, not to Avail.
            Helper.AssertAgentState(a1, AgentStates.Work, (AgentAvailableState)AgentAvailableState.NotAvailable, "Agent 1");

            //Callback request offered on INBOUND queue(s)
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_91);
            //ringing
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_92);
            //Virtual wait state
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_93);

            //Virtual call ended
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_94);
            
            // Events 95 through 126 follow the second virtual call's end and run to the close of
            // the recording. There are no checks in between.
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_95);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_96);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_97);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_98);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_99);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_100);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_101);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_102);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_103);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_104);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_105);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_106);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_107);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_108);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_109);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_110);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_111);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_112);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_113);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_114);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_115);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_116);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_117);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_118);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_119);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_120);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_121);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_122);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_123);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_124);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_125);
            this.InjectConversationEvent(OffboardInboxTestsResources.OffboardInboxTests_CallbackRequest_126);

            // At the end, all three agents must be Avail and Available. This is the first time
            // agents 2 and 3 are checked at all.
            Helper.AssertAgentState(a1, AgentStates.Avail, (AgentAvailableState)AgentAvailableState.Available, "Agent 1");
            Helper.AssertAgentState(a2, AgentStates.Avail, (AgentAvailableState)AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentState(a3, AgentStates.Avail, (AgentAvailableState)AgentAvailableState.Available, "Agent 3");

            // All three inboxes must end empty, so the second callback request leaves no item with
            // any agent.
            Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, a2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, a3.Inbox.Items.Count, "Agent 3 Inbox Items");
        }
        #endregion
    }
}
