/*
 * Replays recorded conversation events through a call between three agents' devices, then a second
 * call, then a merge of all three into one conference, then its teardown, and checks each agent's
 * overriding state and inbox after every stage. Setup fixes fsMedia1's regional settings and
 * registers three agents. Each event string then goes to InjectConversationEvent in order, with
 * the same 2 that opens the UseNodeAs call. Events are tied together only by shared GCId, FSCId
 * and CIds values and by device ids 316, 317 and 318, so order matters: later events name calls
 * opened by earlier ones.
 */
using System;
using System.Threading;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        /// <summary>
        /// The body changes fsMedia1 and fsAgent1 to fsAgent3 in place and never builds fsMedia1,
        /// so that field must already hold an object when the test starts. All checks are plain
        /// Assert.IsTrue calls plus Helper.AssertInboxItem, so the first failing check stops the
        /// rest of the scenario.
        /// </summary>
        [Test]
        public void MIVC_TFS486797()
        {
            // The bounds 7 and 10 and the prefix "9" set on fsMedia1 here are passed again, in the
            // same order, to UseNodeAs below. Both come from the same literals, so keep the two
            // places in step when editing either.
            fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
            fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
            fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
            // PBXType is set before any event is injected, so the SIP setting is already in place
            // when the first event reaches the analysis.
            fsMedia1.PBXType = PbxType.SIP;
            // The leading 2 is the same value that goes with every InjectConversationEvent call in
            // this test. "9", 7 and 10 repeat the regional settings just set on fsMedia1.
            UseNodeAs(2, "10.46.56.38", "9", 7, 10);
            // SetCurrentAgentAs takes the field by ref, so it may assign a new object to fsAgent1,
            // and later reads see whatever it left there. The third argument "317" is the device
            // Id the payloads use for this agent, with a matching DPkey. The asserts expect events
            // naming 317 to land in fsAgent1's inbox.
            SetCurrentAgentAs(ref fsAgent1, "3170", "317", "agent1", "agent1");
            // Likewise "318" ties fsAgent2 to payloads naming device 318, and the next call ties
            // fsAgent3 to 316. Device 315, which appears only in the early events, belongs to none
            // of the three agents.
            SetCurrentAgentAs(ref fsAgent2, "3180", "318", "agent2", "agent2");
            SetCurrentAgentAs(ref fsAgent3, "3160", "316", "agent3", "agent3");
            // line is the text the asserts after the merge expect in all four name and LineUri
            // positions of every agent's item. While the three parties are joined, no item is
            // expected to carry an agent's own Name or LineUri.
            string line = "3-Party Conf";

            // The first events have no IsNative flag, an empty CId, no GCId value and a DId that
            // is either a bare host or a sip: URI. They share no call id with any numbered call
            // that follows.
            InjectConversationEvent("{\"T\":\"2019-09-23T16:51:54.0530459Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.46.56.38\"},\"SS\":3}", 2);
            // This event names device 315 in sip: form. It shares its DPkey with the native event
            // for call 80289 that follows, even though its own CId is empty.
            InjectConversationEvent("{\"T\":\"2019-09-23T16:52:00.0970425Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:315@10.46.56.38\",\"DPkey\":\"594fbb9c-29ca-4215-828a-be9d8e1fb741\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // Call 80289 involves only device 315, and no later event names it. The
            // one-item-per-agent counts checked after this stage leave no room for an inbox item
            // from it.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:45:39.1841022-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"80289\"},\"CId\":{\"CId\":\"80289\",\"DId\":\"315\",\"DPkey\":\"594fbb9c-29ca-4215-828a-be9d8e1fb741\"},\"DIds\":[{\"DT\":5,\"Id\":\"315\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"594fbb9c-29ca-4215-828a-be9d8e1fb741\"},{\"DT\":2,\"Id\":\"315\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"594fbb9c-29ca-4215-828a-be9d8e1fb741\"}],\"FSCId\":\"80289\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Call 79786 on 318 arrives twice: first with an empty Id in the second DIds entry,
            // then with 318 filled in. The same empty-then-filled pair for one call recurs in the
            // hangup groups further down, so repeated events for one call are part of the recorded
            // input.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:45:39.3451042-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"79786\"},\"CId\":{\"CId\":\"79786\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"79786\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:45:39.4911064-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"79786\"},\"CId\":{\"CId\":\"79786\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":2,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"79786\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // A second event of the same shape as the first, again with an empty CId and no agent
            // device in DId.
            InjectConversationEvent("{\"T\":\"2019-09-23T16:52:02.7831829Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.46.56.38\"},\"SS\":3}", 2);
            // These sip: events name 318, 317 and 316 in turn, each with the DPkey of the matching
            // agent. None carries a GCId or FSCId value, so they link to agents only through DId
            // and DPkey.
            InjectConversationEvent("{\"T\":\"2019-09-23T16:52:16.9561829Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:318@10.46.56.38\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-09-23T16:52:19.2141829Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:317@10.46.56.38\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // This event and the matching one for 316 below list the same value in GRP, so 317 and
            // 316 share one GRP entry. The 318 event above has no GRP at all.
            InjectConversationEvent("{\"T\":\"2019-09-23T16:52:19.2141829Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:317@10.46.56.38\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":3,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"c0198bcb-c090-41b7-b438-a745623a1778\"]}", 2);
            InjectConversationEvent("{\"T\":\"2019-09-23T16:52:23.2621829Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:316@10.46.56.38\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-09-23T16:52:23.2621829Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:316@10.46.56.38\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":3,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"c0198bcb-c090-41b7-b438-a745623a1778\"]}", 2);
            // Three more events for 316 follow at the same timestamp with different ET values and
            // identical DIds. They get no checks of their own; their effect shows only through the
            // stage asserts.
            InjectConversationEvent("{\"T\":\"2019-09-23T16:52:23.2621829Z\",\"ET\":25,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:316@10.46.56.38\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":3,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-09-23T16:52:23.2621829Z\",\"ET\":30,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:316@10.46.56.38\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":3,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-09-23T16:52:23.2621829Z\",\"ET\":27,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:316@10.46.56.38\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":3,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            // Call 78185 opens here on 317, fsAgent1's device, and stays in play through the merge
            // until the hangup block. Every later event with GCId 78185 refers back to it.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:40.5054025-04:00\",\"ET\":14,\"Cause\":80,\"CLD\":{\"GCId\":\"78185\"},\"CId\":{\"CId\":\"78185\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":15,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"78185\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // The second DIds entry names 318, so from this event on call 78185 links fsAgent1's
            // device with fsAgent2's.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:40.5054025-04:00\",\"ET\":11,\"Cause\":131,\"CLD\":{\"GCId\":\"78185\"},\"CId\":{\"CId\":\"78185\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":4,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"78185\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Call 79038 is the 318 side of the same pair, and its DIds list both 318 and 317. The
            // checks after this stage expect one item on each agent that names both agents.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:40.8304098-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"79038\"},\"CId\":{\"CId\":\"79038\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":3,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":4,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"79038\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // The two legs receive each ET value in turn: 79038 first, then 78185 with the same
            // DIds, and the same order repeats for the next ET value. Reordering them changes the
            // sequence the analysis sees for each leg before the first checks.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:40.8304098-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"78185\"},\"CId\":{\"CId\":\"78185\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":3,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":4,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"78185\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:43.4894517-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"79038\"},\"CId\":{\"CId\":\"79038\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":9,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":4,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"79038\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:43.4894517-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"78185\"},\"CId\":{\"CId\":\"78185\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":9,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":4,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"78185\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Ensure that involved agents have correct overridden state
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Outbound, "Agent1 should be Outbound but is {0}", fsAgent1.GetOverridingState());
            // The count is checked before Items[0] is read, so an empty inbox fails with the count
            // message rather than an index error.
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 1, "Agent1 should have1 inbox item but has {0}", fsAgent1.Inbox.Items.Count);
            // fsAgent1's and fsAgent2's items use the same argument order: fsAgent2's Name and
            // LineUri first, fsAgent1's second. Only the InboxItemState differs, Outbound here and
            // Inbound on fsAgent2. The trailing Guid.Empty, 0, false and two empty strings are the
            // same in every AssertInboxItem call in this test.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.Outbound
                                   , fsAgent2.Name, fsAgent2.Employee.LineUri
                                   , fsAgent1.Name, fsAgent1.Employee.LineUri
                                   , Guid.Empty, 0, false, "", "");

            // Overriding state and item state are checked separately. Here fsAgent2 pairs NonACD
            // with an Inbound item, whereas fsAgent1 pairs Outbound with Outbound.
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.NonACD, "Agent2 should be NonACD but is {0}", fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.Inbox.Items.Count == 1, "Agent2 should have 1 inbox item but has {0}", fsAgent2.Inbox.Items.Count);
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.Inbound
                                   , fsAgent2.Name, fsAgent2.Employee.LineUri
                                   , fsAgent1.Name, fsAgent1.Employee.LineUri
                                   , Guid.Empty, 0, false, "", "");

            // Send transfer events
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:45.6588416-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"78185\"},\"CId\":{\"CId\":\"78185\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":10,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"78185\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This repeats the previous event on call 78185, but with DId 318 and fsAgent2's
            // DPkey, while its DIds entry still names 317. The same event is thus recorded once
            // under each device of the call.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:45.6588416-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"78185\"},\"CId\":{\"CId\":\"78185\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":10,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"78185\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This is the first event carrying a CIds list, which here names 78185 itself. Its
            // DIds include an entry with no DT value, and a DT 1 entry naming 318.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:45.6588416-04:00\",\"ET\":2,\"Cause\":4,\"CLD\":{\"GCId\":\"78185\"},\"CId\":{\"CId\":\"78185\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"CIds\":[{\"CId\":\"78185\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"DIds\":[{\"DT\":15,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":1,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"78185\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // A new call 79745 opens on 317 while 78185 is still open. The checks after this stage
            // expect fsAgent1 to keep the earlier item at index 0, now OutboundHeld, and to add
            // this one at index 1.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:48.2998832-04:00\",\"ET\":14,\"Cause\":80,\"CLD\":{\"GCId\":\"79745\"},\"CId\":{\"CId\":\"79745\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":15,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"79745\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // The second DIds entry names 316, linking the new call to fsAgent3's device the way
            // the earlier call linked 317 to 318.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:48.4008856-04:00\",\"ET\":11,\"Cause\":131,\"CLD\":{\"GCId\":\"79745\"},\"CId\":{\"CId\":\"79745\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":4,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":5,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"79745\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Call 80767 is the 316 side of the new pair. The two legs get ET 4 and then ET 6, far
            // side first each time, the same interleaving 79038 and 78185 received above.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:48.4008856-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"80767\"},\"CId\":{\"CId\":\"80767\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":5,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":3,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":4,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80767\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:48.5158874-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"79745\"},\"CId\":{\"CId\":\"79745\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":5,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":3,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":4,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"79745\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:51.0796186-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"80767\"},\"CId\":{\"CId\":\"80767\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":9,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":5,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":4,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"80767\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:51.0816196-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"79745\"},\"CId\":{\"CId\":\"79745\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":9,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":5,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":4,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"79745\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Ensure that involved agents have correct overridden state
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Outbound, "Agent1 should be Outbound but is {0}", fsAgent1.GetOverridingState());
            // fsAgent1 now has two items, one per open call. The checks that follow fix their
            // order, so a change in how Inbox.Items is ordered fails both AssertInboxItem calls
            // even when each item is right.
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 2, "Agent1 should have1 inbox item but has {0}", fsAgent1.Inbox.Items.Count);
            // This item keeps the fsAgent2 and fsAgent1 pairing from the first stage; only its
            // state differs, now OutboundHeld.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.OutboundHeld
                                   , fsAgent2.Name, fsAgent2.Employee.LineUri
                                   , fsAgent1.Name, fsAgent1.Employee.LineUri
                                   , Guid.Empty, 0, false, "", "");
            // The second item names fsAgent3 where the first names fsAgent2, with fsAgent1 in the
            // second pair of both.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[1], InboxItemState.Outbound
                                   , fsAgent3.Name, fsAgent3.Employee.LineUri
                                   , fsAgent1.Name, fsAgent1.Employee.LineUri
                                   , Guid.Empty, 0, false, "", "");

            // fsAgent2's overriding state and its item state are both expected to be NonACDHeld,
            // while fsAgent1's overriding state stays Outbound.
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.NonACDHeld, "Agent2 should be NonACDHold but is {0}", fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.Inbox.Items.Count == 1, "Agent2 should have 1 inbox item but has {0}", fsAgent2.Inbox.Items.Count);
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.NonACDHeld
                                   , fsAgent2.Name, fsAgent2.Employee.LineUri
                                   , fsAgent1.Name, fsAgent1.Employee.LineUri
                                   , Guid.Empty, 0, false, "", "");

            // fsAgent3 is expected in the shape fsAgent2 had after the first stage: NonACD, with
            // one Inbound item naming itself first and fsAgent1 second.
            Assert.IsTrue(fsAgent3.GetOverridingState() == AgentStates.NonACD, "Agent3 should be NonACD but is {0}", fsAgent3.GetOverridingState());
            Assert.IsTrue(fsAgent3.Inbox.Items.Count == 1, "Agent3 should have 1 inbox item but has {0}", fsAgent3.Inbox.Items.Count);
            Helper.AssertInboxItem(fsAgent3.Inbox.Items[0], InboxItemState.Inbound
                                   , fsAgent3.Name, fsAgent3.Employee.LineUri
                                   , fsAgent1.Name, fsAgent1.Employee.LineUri
                                   , Guid.Empty, 0, false, "", "");

            // Initaite 3-pary conference between agents 1,2 and 3
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:52.4046459-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"79745\"},\"CId\":{\"CId\":\"79745\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":10,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"79745\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // As with 78185 earlier, the event on 79745 is recorded once under 317 and once under
            // 316, with DIds still naming 317.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:52.4046459-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"79745\"},\"CId\":{\"CId\":\"79745\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":10,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"79745\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // New calls open in this block: 80719 on 318, 80734 and 78021 on 316, and 79477 on
            // 317. Three events carry a CIds list: the one on 79038 names 80719, the one on 80734
            // names 78021, and the one on 78185 names 79477.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:53.4366605-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"80719\"},\"CId\":{\"CId\":\"80719\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":15,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"80719\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // The DIds of 80719 name only 318, unlike the earlier two-party calls, whose DIds
            // named both agents' devices.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:53.4366605-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"80719\"},\"CId\":{\"CId\":\"80719\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":3,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":4,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80719\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:53.4366605-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"80719\"},\"CId\":{\"CId\":\"80719\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":10,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"80719\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This event's CId is 79038, but its CIds list names 80719 and its DT 1 entry names
            // 317. It is the only event in the block joining fsAgent2's older leg to a new call.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:53.4366605-04:00\",\"ET\":2,\"Cause\":4,\"CLD\":{\"GCId\":\"79038\"},\"CId\":{\"CId\":\"79038\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"CIds\":[{\"CId\":\"80719\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"DIds\":[{\"DT\":15,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":1,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"79038\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:53.4366605-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"80734\"},\"CId\":{\"CId\":\"80734\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":15,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"80734\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Call 80734 on 316 lists 318 as its second DIds entry, so fsAgent3's new call is
            // linked to fsAgent2's device, not fsAgent1's.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:53.4366605-04:00\",\"ET\":11,\"Cause\":131,\"CLD\":{\"GCId\":\"80734\"},\"CId\":{\"CId\":\"80734\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":4,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"80734\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:53.4366605-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"78021\"},\"CId\":{\"CId\":\"78021\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":15,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"78021\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // The DIds of 78021 on 316 list 318 before 316, the same order 79477 uses for 318 and
            // 317 below.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:53.4376587-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"78021\"},\"CId\":{\"CId\":\"78021\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":3,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":4,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"78021\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:53.4376587-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"78021\"},\"CId\":{\"CId\":\"78021\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":10,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"78021\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Unlike the CIds event on 79038, the DT 1 entry here has an empty Id and no
            // DevicePkey. The CIds event on 78185 at the end of this block has the same empty
            // entry.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:53.4376587-04:00\",\"ET\":2,\"Cause\":4,\"CLD\":{\"GCId\":\"80734\"},\"CId\":{\"CId\":\"80734\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"CIds\":[{\"CId\":\"78021\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"DIds\":[{\"DT\":15,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":1,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"80734\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Call 79477 opens on 317 and lists 318 beside 317. It is the last call opened before
            // the conference checks.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:54.1996754-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"79477\"},\"CId\":{\"CId\":\"79477\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":15,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"79477\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:54.3056747-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"79477\"},\"CId\":{\"CId\":\"79477\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":3,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":4,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"79477\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:54.3066731-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"79477\"},\"CId\":{\"CId\":\"79477\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":10,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"79477\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:54.3066731-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"79477\"},\"CId\":{\"CId\":\"79477\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":10,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"79477\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This last event before the conference checks names 78185 with CIds 79477. Only after
            // it do the asserts expect every item in its conference form.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:52:54.3066731-04:00\",\"ET\":2,\"Cause\":4,\"CLD\":{\"GCId\":\"78185\"},\"CId\":{\"CId\":\"78185\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"CIds\":[{\"CId\":\"79477\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"DIds\":[{\"DT\":15,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":1,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"78185\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Ensure that involved agents have correct overridden state
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Outbound, "Agent1 should be Outbound but is {0}", fsAgent1.GetOverridingState());
            // All three agents now hold one item each, with line in every name and LineUri
            // position. fsAgent1 keeps the overriding state Outbound even though its item state is
            // Inbound.
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 1, "Agent1 should have1 inbox item but has {0}", fsAgent1.Inbox.Items.Count);
            // Passing line four times means all name and URI fields are expected to hold the same
            // text, not any agent's Name or LineUri.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.Inbound
                                   , line, line
                                   , line, line
                                   , Guid.Empty, 0, false, "", "");

            // fsAgent2 moves from NonACDHeld back to NonACD, and its item goes back to Inbound.
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.NonACD, "Agent2 should be NonACD but is {0}", fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.Inbox.Items.Count == 1, "Agent2 should have 1 inbox item but has {0}", fsAgent2.Inbox.Items.Count);
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.Inbound
                                   , line, line
                                   , line, line
                                   , Guid.Empty, 0, false, "", "");

            // fsAgent3's state stays NonACD, but its item now shows line where it showed fsAgent3
            // and fsAgent1 before.
            Assert.IsTrue(fsAgent3.GetOverridingState() == AgentStates.NonACD, "Agent3 should be NonACD but is {0}", fsAgent3.GetOverridingState());
            Assert.IsTrue(fsAgent3.Inbox.Items.Count == 1, "Agent3 should have 1 inbox item but has {0}", fsAgent3.Inbox.Items.Count);
            Helper.AssertInboxItem(fsAgent3.Inbox.Items[0], InboxItemState.Inbound
                                   , line, line
                                   , line, line
                                   , Guid.Empty, 0, false, "", "");


            // Send hangup events
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:02.0330916-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"80719\"},\"CId\":{\"CId\":\"80719\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":2,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"80719\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // The hangup block covers calls 80719, 79038, 79477, 78185, 78658, 78021 and 80734. It
            // sends nothing for 79745 or 80767, the 317 to 316 call from the second stage. The
            // checks after the wait expect that call's item to remain on fsAgent1 and fsAgent3.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:02.0330916-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"79038\"},\"CId\":{\"CId\":\"79038\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":3,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":4,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"79038\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // In this ET 6 event on 79038 the DT 9 entry names 317, whereas the matching event on
            // 78185 below names 318.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:02.0330916-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"79038\"},\"CId\":{\"CId\":\"79038\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":9,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":4,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"79038\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Another empty-Id-then-filled pair for one call, here on 79038. Calls 78185, 78658
            // and 80734 get the same pair shape below.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:02.0330916-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"79038\"},\"CId\":{\"CId\":\"79038\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"79038\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:02.0340904-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"79038\"},\"CId\":{\"CId\":\"79038\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":2,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"79038\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:02.0340904-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"79477\"},\"CId\":{\"CId\":\"79477\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":5,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":2,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"79477\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:02.0340904-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"78185\"},\"CId\":{\"CId\":\"78185\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":5,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":3,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":4,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"78185\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:02.0350915-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"78185\"},\"CId\":{\"CId\":\"78185\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":9,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":4,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"78185\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:02.345094-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"78185\"},\"CId\":{\"CId\":\"78185\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":5,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"78185\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:02.3460959-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"78185\"},\"CId\":{\"CId\":\"78185\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":5,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":2,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"78185\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Call 78658 appears here for the first time, on device 318, and its only events are
            // this pair.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:02.3460959-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"78658\"},\"CId\":{\"CId\":\"78658\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"78658\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:02.3460959-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"78658\"},\"CId\":{\"CId\":\"78658\",\"DId\":\"318\",\"DPkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},\"DIds\":[{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":2,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"}],\"FSCId\":\"78658\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // 78021 gets a single event with both DIds Ids filled, without the empty-Id event that
            // comes first for the other calls.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:02.3460959-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"78021\"},\"CId\":{\"CId\":\"78021\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":5,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":2,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"78021\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // These three events close 80734, a 316 call from the conference block. 80767, the
            // other 316 call, is still left alone.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:02.5491001-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"80734\"},\"CId\":{\"CId\":\"80734\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":5,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":3,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":4,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80734\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:02.5500972-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"80734\"},\"CId\":{\"CId\":\"80734\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":9,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":5,\"Id\":\"318\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"1a8ec175-f45a-447d-8b41-5ed07687ba26\"},{\"DT\":4,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"80734\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:02.5500972-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"80734\"},\"CId\":{\"CId\":\"80734\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":5,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80734\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:02.5500972-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"80734\"},\"CId\":{\"CId\":\"80734\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":5,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":2,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"80734\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // The state checks that follow the hang-dalsalor run only after this five-second wait.
            // Shortening or removing it changes when these asserts read agent state. The final
            // checks further down have no such wait.
            Thread.Sleep(5000);
            // Ensure that involved agents have correct overridden state
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Outbound, "Agent1 should be Outbound but is {0}", fsAgent1.GetOverridingState());
            // After the teardown, fsAgent1 is expected back at one Outbound item whose first pair
            // is fsAgent3, the shape its second item had before the merge.
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 1, "Agent1 should have1 inbox item but has {0}", fsAgent1.Inbox.Items.Count);
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.Outbound
                                   , fsAgent3.Name, fsAgent3.Employee.LineUri
                                   , fsAgent1.Name, fsAgent1.Employee.LineUri
                                   , Guid.Empty, 0, false, "", "");

            // fsAgent2 is expected Idle with an empty inbox, the only agent in that state before
            // the last hangups.
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.Idle, "Agent2 should be Idle but is {0}", fsAgent2.GetOverridingState());
            // Only the count is checked here, since with zero items any Items[0] read would fail.
            Assert.IsTrue(fsAgent2.Inbox.Items.Count == 0, "Agent2 should have 0 inbox item but has {0}", fsAgent2.Inbox.Items.Count);

            // fsAgent3's expectations repeat those made after the second stage, before the merge,
            // down to the same AssertInboxItem arguments.
            Assert.IsTrue(fsAgent3.GetOverridingState() == AgentStates.NonACD, "Agent3 should be NonACD but is {0}", fsAgent3.GetOverridingState());
            Assert.IsTrue(fsAgent3.Inbox.Items.Count == 1, "Agent3 should have 1 inbox item but has {0}", fsAgent3.Inbox.Items.Count);
            Helper.AssertInboxItem(fsAgent3.Inbox.Items[0], InboxItemState.Inbound
                                   , fsAgent3.Name, fsAgent3.Employee.LineUri
                                   , fsAgent1.Name, fsAgent1.Employee.LineUri
                                   , Guid.Empty, 0, false, "", "");

            // Send hangup events for party3
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:33.1115873-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"80767\"},\"CId\":{\"CId\":\"80767\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":5,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80767\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // 80767 follows the empty-Id-then-filled pattern, and the two events for 79745 below
            // do the same. These are the first events on either call since the second stage.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:33.3115916-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"80767\"},\"CId\":{\"CId\":\"80767\",\"DId\":\"316\",\"DPkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},\"DIds\":[{\"DT\":5,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"},{\"DT\":2,\"Id\":\"316\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0fcebd80-1414-409b-9655-259aab9afaf1\"}],\"FSCId\":\"80767\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:33.3115916-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"79745\"},\"CId\":{\"CId\":\"79745\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":5,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"79745\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-23T12:53:33.3115916-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"79745\"},\"CId\":{\"CId\":\"79745\",\"DId\":\"317\",\"DPkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},\"DIds\":[{\"DT\":5,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"},{\"DT\":2,\"Id\":\"317\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7dbc254b-d0fe-4847-af2c-a1c196d4b47e\"}],\"FSCId\":\"79745\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Ensure that involved agents have correct overridden state
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Idle, "Agent1 should be Idle but is {0}", fsAgent1.GetOverridingState());
            // Only after 79745 and 80767 are closed is fsAgent1 expected to leave Outbound. It
            // stayed Outbound through every earlier stage, including the conference.
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 0, "Agent1 should have 0 inbox item but has {0}", fsAgent1.Inbox.Items.Count);

            // fsAgent2 was already Idle with no items, so checking it again shows the last four
            // events leave it unchanged.
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.Idle, "Agent2 should be Idle but is {0}", fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.Inbox.Items.Count == 0, "Agent2 should have 0 inbox item but has {0}", fsAgent2.Inbox.Items.Count);

            // All three agents end Idle with empty inboxes. Each count is read without touching
            // Items, so no index is needed.
            Assert.IsTrue(fsAgent3.GetOverridingState() == AgentStates.Idle, "Agent3 should be Idle but is {0}", fsAgent3.GetOverridingState());
            Assert.IsTrue(fsAgent3.Inbox.Items.Count == 0, "Agent3 should have 0 inbox item but has {0}", fsAgent3.Inbox.Items.Count);
        }
   }
}
