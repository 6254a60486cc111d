/*
 * Replays a recorded sequence of conversation events, each a JSON string, into the offboard
 * analysis inherited from OffboardTesterBase, and checks how three agents' states and inbox items
 * change as the calls develop. Setup sets the dialing rules, a node, endpoint "540" and three
 * agents on devices 316, 318 and 317; every event is then injected in order with the same 2 that
 * UseNodeAs receives. Assertions are grouped into checkpoints: all idle, a two-party call from 316
 * to 318, 318 holding that call while dialing 540, that second leg moving to 317, and finally one
 * shared conference item on all three agents. Each checkpoint depends on everything injected
 * before it, so reordering, adding or removing events changes what the later assertions see.
 */
using System;
using NUnit.Framework;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using jaltaRen.Configuration.BusinessObjects.SIP;
using System.Diagnostics.CodeAnalysis;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        #region Offboard Tests
        #region Scenario39
        /// <summary>
        /// The method creates no call data itself: it reads fsMedia1, the three agent fields and
        /// Helper from the partial class and its base, and changes state only through the setup
        /// helpers and InjectConversationEvent. Each Assert.IsTrue passes the current value as the
        /// {0} argument, so a failure message reports the state or count that was actually reached
        /// instead of only the expected one.
        /// </summary>
        [Test]
        public void MIVC_484831()
        {
            // Local numbers are 7 to 10 digits long with outbound prefix "9"; UseNodeAs below
            // receives the same "9", 7 and 10, so keep the two sets equal when editing either one.
            fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
            fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
            fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
            // The PBX type is set before the node, endpoint and agents are created and before any
            // event arrives, so setup and event handling both see this value from the start.
            fsMedia1.PBXType = PbxType.Avaya;
            // The first argument, 2, is the value passed as the second argument to every
            // InjectConversationEvent call in this test, and the address given here is the DId of
            // the first event, the host part of every sip DId and the OIP of every native event.
            UseNodeAs(2, "10.46.56.38", "9", 7, 10);
            // Device "540" is the DId of every non-native event that shares the GUID-valued GCId,
            // and the dialing item asserted for agent2 at the third and fourth checkpoints expects
            // "540" as its address.
            SetEndPointAs("540", "Main3");
            // CTI1 is expected in all four name and address positions of each agent's single inbox
            // item at the final checkpoint, after the native calls have been linked through their
            // CIds lists.
            const string CTI1 = "3-Party Conf";
            // The second argument of each SetCurrentAgentAs call is the device Id used in the
            // events: "316" for fsAgent1, "318" for fsAgent2 and "317" for fsAgent3. The
            // checkpoints bear this out; for example agent1 turns Outbound with an item dialing
            // agent2 once call 80423 lists 316 as DT 4 and 318 as DT 5. The field is passed by ref
            // so the helper can replace the agent object it refers to.
            SetCurrentAgentAs(ref fsAgent1, "3160", "316", "agent1", "agent1");
            SetCurrentAgentAs(ref fsAgent2, "3180", "318", "agent2", "agent2");
            // fsAgent3 takes part in no call until the second GUID call names device 317, so it is
            // asserted only at the first, fifth and final checkpoints.
            SetCurrentAgentAs(ref fsAgent3, "3170", "317", "agent3", "agent3");

            // The opening event has an empty CId, the node address as DId and no DIds list, so it
            // names no agent device at all.
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:33:16.9384744Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.46.56.38\"},\"SS\":3}",
                2);
            // This and the next three events all address device 317 through a sip DId and its
            // DPkey while CId, GCId and FSCId stay empty; the first carries no DIds, and the ET 28
            // one adds a GRP list with one group GUID.
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:33:33.8554744Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:317@10.46.56.38\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"FSCId\":\"\",\"SS\":3}",
                2);
            // The GRP group GUID here is the same one that appears on the ET 28 event for device
            // 316 further down.
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:33:33.8554744Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:317@10.46.56.38\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":3,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"c0198bcb-c090-41b7-b438-a745623a1778\"]}",
                2);
            // ET 25 and then ET 27 complete the run for device 317 with the same single DT 3 entry
            // as the ET 28 event before them.
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:33:33.8554744Z\",\"ET\":25,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:317@10.46.56.38\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":3,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"\",\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:33:34.7404744Z\",\"ET\":27,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:317@10.46.56.38\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":3,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"\",\"SS\":3}",
                2);
            // Device 318 gets only one event of this kind, an ET 22 with no DIds, before the
            // events for device 316 begin.
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:33:56.1494744Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:318@10.46.56.38\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"FSCId\":\"\",\"SS\":3}",
                2);
            // Device 316 follows the same ET 22 then ET 28 pattern as 317, including the same GRP
            // group GUID, and both events share one timestamp.
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:33:59.1604744Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:316@10.46.56.38\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"FSCId\":\"\",\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:33:59.1604744Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:316@10.46.56.38\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":3,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"c0198bcb-c090-41b7-b438-a745623a1778\"]}",
                2);

            // First checkpoint: none of the events so far carries a call id, and all three agents
            // must still be Idle, so these empty-CId device events must not move any agent out of
            // Idle.
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Idle,
                "Agent1 should be Idle but is {0}",
                fsAgent1.GetOverridingState());
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.Idle,
                "Agent2 should be Idle but is {0}",
                fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent3.GetOverridingState() == AgentStates.Idle,
                "Agent3 should be Idle but is {0}",
                fsAgent3.GetOverridingState());

            // Three more empty-CId events for device 316 come after the checkpoint, among them ET
            // 30, a code that none of the earlier device events used; all share the timestamp of
            // the preceding 316 events.
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:33:59.1604744Z\",\"ET\":25,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:316@10.46.56.38\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":3,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"\",\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:33:59.1604744Z\",\"ET\":30,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:316@10.46.56.38\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":3,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"\",\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:33:59.1604744Z\",\"ET\":27,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:316@10.46.56.38\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":3,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"\",\"SS\":3}",
                2);
            // From here on, events marked IsNative carry numeric call ids, a local timestamp with
            // an offset, FSCId equal to CId, OIP set to the node address and MT 8, while the
            // non-native ones carry UTC or zoneless timestamps. This first native event opens call
            // 80423 on device 316 with a single DT 15 entry.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:36:32.3275979-04:00\",\"ET\":14,\"Cause\":80,\"CLD\":{\"GCId\":\"80423\"},\"CId\":{\"CId\":\"80423\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":15,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"80423\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            // Call 80423 now lists 316 as DT 4 and 318 as DT 5, the first event in the test that
            // places two agents' devices in one DIds list.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:36:32.4416003-04:00\",\"ET\":11,\"Cause\":131,\"CLD\":{\"GCId\":\"80423\"},\"CId\":{\"CId\":\"80423\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":4,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"80423\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            // A second call id, 79995, appears with DId 318 while its DIds list 318 twice, 316
            // once and an empty-Id DT 6 entry without DevicePkey. At the next checkpoint agent1
            // and agent2 each hold exactly one item, so 80423 and 79995 must end up as one
            // two-party conversation rather than two.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:36:32.4416003-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"79995\"},\"CId\":{\"CId\":\"79995\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":3,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":4,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"79995\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            // The same four-entry DIds list is then sent under call 80423, so both call ids now
            // carry identical participant lists.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:36:32.5636024-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"80423\"},\"CId\":{\"CId\":\"80423\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":3,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":4,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80423\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            // ET 6 follows for 79995 and then for 80423, again with matching DIds in which 318
            // appears as both DT 9 and DT 5 and 316 as DT 4.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:36:34.4056493-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"79995\"},\"CId\":{\"CId\":\"79995\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":9,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":4,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"79995\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:36:34.5296528-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"80423\"},\"CId\":{\"CId\":\"80423\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":9,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":4,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"80423\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            // Second checkpoint: agent1 on device 316 is Outbound and agent2 on device 318 is
            // NonACD, each with exactly one inbox item.
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Outbound,
                "Agent1 should be Outbound but is {0}",
                fsAgent1.GetOverridingState());
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 1,
                "Agent1 should have1 inbox item but has {0}",
                fsAgent1.Inbox.Items.Count);
            // Both agents' items are checked with the same name and LineUri pairs in the same
            // order, agent2's pair first and agent1's second; only the state differs, Dialing here
            // and Inbound on agent2. The trailing Guid.Empty, 0, false and two empty strings are
            // the same in every AssertInboxItem call in this test.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.Dialing, fsAgent2.Name,
                fsAgent2.Employee.LineUri,
                fsAgent1.Name, fsAgent1.Employee.LineUri,
                Guid.Empty, 0, false, "", "");
            // Agent2 is NonACD rather than an inbound ACD state, as expected for a direct
            // agent-to-agent call with no group in the native events.
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.NonACD,
                "Agent2 should be NonACD but is {0}",
                fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.Inbox.Items.Count == 1,
                "Agent2 should have 1 inbox item but has {0}",
                fsAgent2.Inbox.Items.Count);
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.Inbound, fsAgent2.Name,
                fsAgent2.Employee.LineUri,
                fsAgent1.Name, fsAgent1.Employee.LineUri,
                Guid.Empty, 0, false, "", "");
            // Two ET 8 events for call 79995 share one timestamp and list only device 318 as DT
            // 10; the first has DId 318 and the second DId 316.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:36:38.5697481-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"79995\"},\"CId\":{\"CId\":\"79995\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":10,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"79995\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:36:38.5697481-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"79995\"},\"CId\":{\"CId\":\"79995\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":10,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"79995\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            // This ET 2 event is the first to carry a CIds array, which here holds only 79995
            // itself; its third DIds entry has no DT field at all.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:36:38.7287538-04:00\",\"ET\":2,\"Cause\":4,\"CLD\":{\"GCId\":\"79995\"},\"CId\":{\"CId\":\"79995\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"CIds\":[{\"CId\":\"79995\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"DIds\":[{\"DT\":15,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":1,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"79995\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            // The non-native events for endpoint 540 start here, all sharing one GUID GCId. Each
            // ET 36 event carries one MI entry of type CallDetail holding an XML fragment with a
            // single element, so call details arrive one field per event; this one holds
            // GlobalCallId equal to the GCId.
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:36:44.6710509Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\"},\"CId\":{\"CId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DId\":\"540\",\"DPkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},\"DIds\":[{\"DT\":3,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>89d63aa2-8a28-4d82-b287-2209285d4055</GlobalCallId>\"}],\"SS\":3}",
                2);
            // ET 21 lists 318 as DT 4 and DT 15 and 540 as DT 5 and DT 9, with DS 1 and CD 1. Its
            // timestamp has no zone suffix and is numerically a little earlier than the UTC
            // timestamp of the ET 36 event injected before it, yet it is injected after that
            // event.
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:36:44.596\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\"},\"CId\":{\"CId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DId\":\"540\",\"DPkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},\"DIds\":[{\"DT\":4,\"Id\":\"318\",\"CLID\":\"Dana Whitlow\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":5,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},{\"DT\":15,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":9,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // The following CallDetail events give PFANI, ANI and PhoneNumber as 318, PFDNIS and
            // DNIS as 540, another field equal to the GCId, and the caller name twice.
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:36:44.6850515Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\"},\"CId\":{\"CId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DId\":\"540\",\"DPkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},\"DIds\":[{\"DT\":3,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>318</PFANI>\"}],\"SS\":3}",
                2);
            // ET 10 repeats the ET 21 participant list with DS 3 instead of 1, and its DT 15 entry
            // for 318 now carries the GCId as DeviceCallid.
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:36:44.596\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\"},\"CId\":{\"CId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DId\":\"540\",\"DPkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},\"DIds\":[{\"DT\":4,\"Id\":\"318\",\"CLID\":\"Dana Whitlow\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":5,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},{\"DT\":15,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":9,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:36:44.6980524Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\"},\"CId\":{\"CId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DId\":\"540\",\"DPkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},\"DIds\":[{\"DT\":3,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>318</ANI>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:36:44.7000511Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\"},\"CId\":{\"CId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DId\":\"540\",\"DPkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},\"DIds\":[{\"DT\":3,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>318</PhoneNumber>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:36:44.7000511Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\"},\"CId\":{\"CId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DId\":\"540\",\"DPkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},\"DIds\":[{\"DT\":3,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>540</PFDNIS>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:36:44.7010528Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\"},\"CId\":{\"CId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DId\":\"540\",\"DPkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},\"DIds\":[{\"DT\":3,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>540</DNIS>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:36:44.7010528Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\"},\"CId\":{\"CId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DId\":\"540\",\"DPkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},\"DIds\":[{\"DT\":3,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>89d63aa2-8a28-4d82-b287-2209285d4055</TicketId>\"}],\"SS\":3}",
                2);
            // PFCALLERNAME and CallerName carry the same value, which the next checkpoint expects
            // on agent2's second inbox item.
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:36:44.7020523Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\"},\"CId\":{\"CId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DId\":\"540\",\"DPkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},\"DIds\":[{\"DT\":3,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Norberg, Elias</PFCALLERNAME>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:36:44.7020523Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\"},\"CId\":{\"CId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DId\":\"540\",\"DPkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},\"DIds\":[{\"DT\":3,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Norberg, Elias</CallerName>\"}],\"SS\":3}",
                2);

            // Third checkpoint: agent1 is OutboundHold with its item in DialingHold, and agent2 is
            // NonACDHold with two items. Since the second checkpoint only the ET 8 and ET 2 native
            // events on 79995 and the GUID-call events for 540 were injected; no native event
            // names 80423 in between.
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.OutboundHold,
                "Agent1 should be OutboundHold but is {0}",
                fsAgent1.GetOverridingState());
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 1, "Agent1 should have1 inbox item but has {0}",
                fsAgent1.Inbox.Items.Count);
            // Agent1's item keeps the same name and LineUri pairs as at the second checkpoint;
            // only the state changes from Dialing to DialingHold.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.DialingHold, fsAgent2.Name,
                fsAgent2.Employee.LineUri,
                fsAgent1.Name, fsAgent1.Employee.LineUri,
                Guid.Empty, 0, false, "", "");
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.NonACDHold,
                "Agent2 should be NonACDHold but is {0}",
                fsAgent2.GetOverridingState());
            // Agent2's count is now 2: the original call from agent1 plus a new item for the call
            // to 540.
            Assert.IsTrue(fsAgent2.Inbox.Items.Count == 2,
                "Agent2 should have 1 inbox item but has {0}",
                fsAgent2.Inbox.Items.Count);
            // The first item is the original call from agent1, now in InboundHold, with the same
            // pairs as before.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.InboundHold, fsAgent2.Name,
                fsAgent2.Employee.LineUri,
                fsAgent1.Name, fsAgent1.Employee.LineUri,
                Guid.Empty, 0, false, "", "");
            // The second item is Dialing with an empty name and "540" in the first pair, and in
            // the second pair the caller name from the PFCALLERNAME and CallerName events together
            // with agent2's own LineUri.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[1], InboxItemState.Dialing, "",
                "540",
                "Norberg, Elias", fsAgent2.Employee.LineUri,
                Guid.Empty, 0, false, "", "");
            // This event repeats the ET 10 participant list with Cause 77 but has no ET field,
            // unlike every other event; the next checkpoint still expects two items for agent2.
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:36:44.596\",\"Cause\":77,\"CLD\":{\"GCId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\"},\"CId\":{\"CId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DId\":\"540\",\"DPkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},\"DIds\":[{\"DT\":4,\"Id\":\"318\",\"CLID\":\"Dana Whitlow\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":5,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},{\"DT\":15,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":9,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // Native call 80764 starts on device 318 and, in the next two events, pairs 318 as DT
            // 4 with 540 as DT 5, the same two devices as the GUID call.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:36:44.8271084-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"80764\"},\"CId\":{\"CId\":\"80764\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":15,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"80764\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:36:44.9401118-04:00\",\"ET\":11,\"Cause\":131,\"CLD\":{\"GCId\":\"80764\"},\"CId\":{\"CId\":\"80764\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":4,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":5,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"}],\"FSCId\":\"80764\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:36:45.0631169-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"80764\"},\"CId\":{\"CId\":\"80764\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":5,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},{\"DT\":3,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},{\"DT\":4,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80764\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            // ET 42 on endpoint 540 carries CD 1 and a single DT 3 entry for 540.
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:36:47.8471169Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\"},\"CId\":{\"CId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DId\":\"540\",\"DPkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},\"DIds\":[{\"DT\":3,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:36:48.156\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\"},\"CId\":{\"CId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DId\":\"540\",\"DPkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},\"DIds\":[{\"DT\":4,\"Id\":\"318\",\"CLID\":\"Dana Whitlow\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":5,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},{\"DT\":15,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":9,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // ET 10 and then ET 6 for the GUID call reuse the same participant list, the ET 6 one
            // with DS 16; the native ET 6 on 80764 follows.
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:36:48.156\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\"},\"CId\":{\"CId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DId\":\"540\",\"DPkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},\"DIds\":[{\"DT\":4,\"Id\":\"318\",\"CLID\":\"Dana Whitlow\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":5,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},{\"DT\":15,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":9,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:36:49.9688186-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"80764\"},\"CId\":{\"CId\":\"80764\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":9,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},{\"DT\":5,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},{\"DT\":4,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"80764\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            // Fourth checkpoint: agent1 and agent2's first item are unchanged from the third
            // checkpoint, and agent2 still has two items.
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.OutboundHold,
                "Agent1 should be OutboundHold but is {0}",
                fsAgent1.GetOverridingState());
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 1, "Agent1 should have1 inbox item but has {0}",
                fsAgent1.Inbox.Items.Count);
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.DialingHold, fsAgent2.Name,
                fsAgent2.Employee.LineUri,
                fsAgent1.Name, fsAgent1.Employee.LineUri,
                Guid.Empty, 0, false, "", "");
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.NonACDHold,
                "Agent2 should be NonACDHold but is {0}",
                fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.Inbox.Items.Count == 2,
                "Agent2 should have 1 inbox item but has {0}",
                fsAgent2.Inbox.Items.Count);
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.InboundHold, fsAgent2.Name,
                fsAgent2.Employee.LineUri,
                fsAgent1.Name, fsAgent1.Employee.LineUri,
                Guid.Empty, 0, false, "", "");
            // Only agent2's second item differs from the third checkpoint: its first name is now
            // "Test Node" and its second pair is agent2's own Name and LineUri instead of the
            // caller name, while "540" and the Dialing state stay the same.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[1], InboxItemState.Dialing, "Test Node",
                "540",
                fsAgent2.Name, fsAgent2.Employee.LineUri,
                Guid.Empty, 0, false, "", "");
            // A second GUID CId appears for device 318 while the GCId stays the 540 call's GUID.
            // DIds now name 317 as DT 5 and DT 9 with CLID "Outbound Call" and 318 as DT 4, CD
            // rises to 2, and the DT 4 entry's DeviceCallid points back to the first GUID call.
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:36:58.016\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\"},\"CId\":{\"CId\":\"893b97f5-446a-4730-b7d8-e1fd9b46fa0b\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":4,\"Id\":\"318\",\"CLID\":\"Dana Whitlow\",\"DeviceCallid\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":5,\"Id\":\"317\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"893b97f5-446a-4730-b7d8-e1fd9b46fa0b\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":15,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":9,\"Id\":\"317\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // ET 10 repeats that list with DS 3 instead of 1.
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:36:58.176\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\"},\"CId\":{\"CId\":\"893b97f5-446a-4730-b7d8-e1fd9b46fa0b\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":4,\"Id\":\"318\",\"CLID\":\"Dana Whitlow\",\"DeviceCallid\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":5,\"Id\":\"317\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"893b97f5-446a-4730-b7d8-e1fd9b46fa0b\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":15,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":9,\"Id\":\"317\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);

            // Native call 80558 on device 317 lists 317 as DT 5 and DT 3 and 318 as DT 4, the same
            // shape as the 80764 events for 540.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:37:01.1356065-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"80558\"},\"CId\":{\"CId\":\"80558\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":5,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":3,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":4,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80558\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            // ET 6 on the second GUID call carries DS 16; the native ET 6 on 80558 follows with
            // 317 as DT 9 and DT 5.
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:37:02.636\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\"},\"CId\":{\"CId\":\"893b97f5-446a-4730-b7d8-e1fd9b46fa0b\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":4,\"Id\":\"318\",\"CLID\":\"Dana Whitlow\",\"DeviceCallid\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":5,\"Id\":\"317\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"893b97f5-446a-4730-b7d8-e1fd9b46fa0b\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":15,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":9,\"Id\":\"317\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:37:02.8298952-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"80558\"},\"CId\":{\"CId\":\"80558\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":9,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":5,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":4,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"80558\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            // ET 46 is the only event here with BridgeAId and BridgeBId, which name the first and
            // second GUID call ids; its DId is 317, CD is back to 1, and its DT 9 entry for 317
            // now carries the second GUID instead of the first.
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:37:02.656\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\"},\"CId\":{\"CId\":\"893b97f5-446a-4730-b7d8-e1fd9b46fa0b\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":4,\"Id\":\"318\",\"CLID\":\"Dana Whitlow\",\"DeviceCallid\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":5,\"Id\":\"317\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"893b97f5-446a-4730-b7d8-e1fd9b46fa0b\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":15,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":9,\"Id\":\"317\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"893b97f5-446a-4730-b7d8-e1fd9b46fa0b\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"BridgeBId\":\"893b97f5-446a-4730-b7d8-e1fd9b46fa0b\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);

            // Fifth checkpoint: agent1 and agent2's first item are unchanged, while agent2's
            // second item now dials agent3.
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.OutboundHold,
                "Agent1 should be OutboundHold but is {0}",
                fsAgent1.GetOverridingState());
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 1, "Agent1 should have1 inbox item but has {0}",
                fsAgent1.Inbox.Items.Count);
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.DialingHold, fsAgent2.Name,
                fsAgent2.Employee.LineUri,
                fsAgent1.Name, fsAgent1.Employee.LineUri,
                Guid.Empty, 0, false, "", "");
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.NonACDHold,
                "Agent2 should be NonACDHold but is {0}",
                fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.Inbox.Items.Count == 2,
                "Agent2 should have 1 inbox item but has {0}",
                fsAgent2.Inbox.Items.Count);
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.InboundHold, fsAgent2.Name,
                fsAgent2.Employee.LineUri,
                fsAgent1.Name, fsAgent1.Employee.LineUri,
                Guid.Empty, 0, false, "", "");
            // The second pair is agent2 and the first is agent3, so "540" no longer appears in any
            // asserted item.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[1], InboxItemState.Dialing, fsAgent3.Name,
                fsAgent3.Employee.LineUri,
                fsAgent2.Name, fsAgent2.Employee.LineUri,
                Guid.Empty, 0, false, "", "");
            // Agent3 becomes NonACD with one Inbound item whose pairs match agent2's dialing item
            // in the same order, the same layout as agent1 and agent2 at the second checkpoint.
            Assert.IsTrue(fsAgent3.GetOverridingState() == AgentStates.NonACD,
                "Agent1 should be NonACD but is {0}",
                fsAgent3.GetOverridingState());
            Assert.IsTrue(fsAgent3.Inbox.Items.Count == 1,
                "Agent1 should have1 inbox item but has {0}",
                fsAgent3.Inbox.Items.Count);
            Helper.AssertInboxItem(fsAgent3.Inbox.Items[0], InboxItemState.Inbound, fsAgent3.Name,
                fsAgent3.Employee.LineUri,
                fsAgent2.Name, fsAgent2.Employee.LineUri,
                Guid.Empty, 0, false, "", "");
            // ET 43 on endpoint 540 with CD 1 is the last non-native event; every event after it
            // is native.
            InjectConversationEvent(
                "{\"T\":\"2019-09-24T14:37:04.959Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\"},\"CId\":{\"CId\":\"89d63aa2-8a28-4d82-b287-2209285d4055\",\"DId\":\"540\",\"DPkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"},\"DIds\":[{\"DT\":3,\"Id\":\"540\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b49d6646-7e06-45b0-bf07-5d9234dd550d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}",
                2);
            // Call 80764 gets ET 8 events with DId 318 and then 317, both listing only 318 as DT
            // 10, the same pattern as the earlier ET 8 pair on 79995.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:37:10.8861603-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"80764\"},\"CId\":{\"CId\":\"80764\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":10,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"80764\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:37:10.8861603-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"80764\"},\"CId\":{\"CId\":\"80764\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":10,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"80764\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            // Native call 79893 opens on device 316, pairs 316 as DT 4 with 318 as DT 5, and then
            // gets ET 8 events for both devices.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:37:11.2082315-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"79893\"},\"CId\":{\"CId\":\"79893\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":15,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"79893\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:37:11.3432367-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"79893\"},\"CId\":{\"CId\":\"79893\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":3,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":4,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"79893\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:37:11.3432367-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"79893\"},\"CId\":{\"CId\":\"79893\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":10,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"79893\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:37:11.3432367-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"79893\"},\"CId\":{\"CId\":\"79893\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":10,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"79893\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            // ET 2 on call 80423 lists 79893 in CIds, the first CIds entry that differs from the
            // event's own CId; its DIds name 316 as DT 15, 318 as DT 1 and an untyped 316.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:37:11.3442361-04:00\",\"ET\":2,\"Cause\":4,\"CLD\":{\"GCId\":\"80423\"},\"CId\":{\"CId\":\"80423\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"CIds\":[{\"CId\":\"79893\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"DIds\":[{\"DT\":15,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":1,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"80423\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            // Call 79353 on device 318 follows the same open, pair and ET 8 pattern, except that
            // every typed entry in its DIds names 318.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:37:11.9107702-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"79353\"},\"CId\":{\"CId\":\"79353\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":15,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"79353\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:37:12.0117751-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"79353\"},\"CId\":{\"CId\":\"79353\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":3,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":4,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"79353\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:37:12.0117751-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"79353\"},\"CId\":{\"CId\":\"79353\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":10,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"79353\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);
            // The final event is ET 2 on call 79995 with 79353 in CIds; its DT 1 entry has an
            // empty Id and no DevicePkey, unlike the DT 1 entry for 318 in the ET 2 on 80423.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2019-09-24T10:37:12.0117751-04:00\",\"ET\":2,\"Cause\":4,\"CLD\":{\"GCId\":\"79995\"},\"CId\":{\"CId\":\"79995\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"CIds\":[{\"CId\":\"79353\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"DIds\":[{\"DT\":15,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":1,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"79995\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",
                2);

            // Final checkpoint: agent1 is Outbound again and agent2 and agent3 are NonACD, each
            // with exactly one item, so the dialing, inbound and held items from earlier
            // checkpoints are replaced rather than added to.
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Outbound,
                "Agent1 should be NonACD but is {0}",
                fsAgent1.GetOverridingState());
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 1,
                "Agent1 should have1 inbox item but has {0}",
                fsAgent1.Inbox.Items.Count);
            // Each name and address position holds CTI1, and the item is Inbound even though
            // agent1's own state is Outbound.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.Inbound, CTI1, CTI1,
                CTI1, CTI1,
                Guid.Empty, 0, false, ""
                , "");
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.NonACD,
                "Agent2 should be NonACD but is {0}",
                fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.Inbox.Items.Count == 1,
                "Agent2 should have 1 inbox item but has {0}",
                fsAgent2.Inbox.Items.Count);
            // Agent2's count drops from 2 to 1, so its held item and its dialing item are both
            // replaced by the single CTI1 item.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.Inbound, CTI1, CTI1,
                CTI1, CTI1,
                Guid.Empty, 0, false, ""
                , "");
            Assert.IsTrue(fsAgent3.GetOverridingState() == AgentStates.NonACD,
                "Agent2 should be NonACD but is {0}",
                fsAgent3.GetOverridingState());
            Assert.IsTrue(fsAgent3.Inbox.Items.Count == 1,
                "Agent2 should have 1 inbox item but has {0}",
                fsAgent3.Inbox.Items.Count);
            // Agent3's single item has the same CTI1 values and Inbound state as the other two, so
            // all three agents show identical items at the end.
            Helper.AssertInboxItem(fsAgent3.Inbox.Items[0], InboxItemState.Inbound, CTI1, CTI1,
                CTI1, CTI1,
                Guid.Empty, 0, false, ""
                , "");
        }
        #endregion
        #endregion
    }
}
