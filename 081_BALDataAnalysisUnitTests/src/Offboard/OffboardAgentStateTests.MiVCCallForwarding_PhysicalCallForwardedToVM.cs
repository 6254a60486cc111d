/*
 * Replays a recorded stream of JSON conversation events into node 2 and checks how two agents'
 * overriding state and inbox item counts change as the events arrive. The setup helpers register
 * the node and map fsAgent1 to 204, fsAgent2 to 200 and a queue to 524. The events then run in
 * blocks: priming, a queue call whose second leg is bridged to 204, then groups of native events
 * with short numeric call ids. Each group ends with assertions on both agents. Agent state carries
 * over from one block to the next, so every assertion depends on every event injected before it,
 * in the order listed.
 */
namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using NUnit.Framework;
    using jaltaRen.BAL.DataAnalysis;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.UnitTests.Common;

    [TestFixture]
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        /// <summary>
        /// In this variation of the MiV-C Call Forwarding scenario, the incoming call to the extension device is forwarded to voicemail
        /// using a 'WiseAnswer' or 'Webignite' setting (Not a line appearance state).
        /// 
        /// This test should confirm that the agent is not changed to an 'Other' state, as well as that the agents do not
        /// get the prompt inbox item.
        /// </summary>
        [Test]
        public void MiVCCallForwarding_WebignitePhysicalCallForwardedToVM()
        {
            // Registers node index 2 under the address that also appears in every sip device id
            // and OIP field below. Every InjectConversationEvent call in this test passes 2 as its
            // second argument. Keep the index and the address in step with the events when editing
            // either one.
            UseNodeAs(2, "10.46.56.38");
            // Maps fsAgent1 to the pair 9204 and 204. The events never use 9204. They reach this
            // agent through 204: as the user part of a sip device id, as a DIds Id, and together
            // with the device key that starts 073178ce. Every fsAgent1 assertion below relies on
            // those events being matched to it.
            UseAgentAs(fsAgent1, "9204", "204");
            // Maps fsAgent2 to 9200 and 200. Its events use 200 and the device key that starts
            // fc0eebac, in the same way the 204 events identify fsAgent1.
            UseAgentAs(fsAgent2, "9200", "200");
            // Both strings are 524. In the first block, 524 is the CId DId, the dialed-number
            // detail and a DIds entry, so the queue call is tied to this queue through that one
            // value.
            UseQueueAs(fsQueue1, "524", "524");

            // The first four events prime the agents before any call exists. Each carries an empty
            // GCId and CId, and names one agent by its sip device id and device key. Agent 204's
            // pair comes first, and agent 200's pair follows about two seconds later.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:42.4734646Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:204@10.46.56.38\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // The second event of each priming pair adds a single DIds entry for the extension and
            // one GRP id. Each agent gets its own GRP id.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:42.4734646Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:204@10.46.56.38\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"DIds\":[{\"DT\":3,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"964294ff-703b-4867-ad47-18b899f9933d\"]}", 2);
            // Same two-event shape as the pair above, now for agent 200 and its device key.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:44.2324646Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:44.2324646Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"067eef2c-59eb-4f64-84e9-fc2fad8b56ad\"]}", 2);

            // Baseline that every later block is measured against: after priming, each agent's
            // overriding state is OffDuty. The `as` cast yields null if fsAgent1 is not an Agent,
            // so such a mismatch would end the test with a NullReferenceException rather than an
            // assertion message.
            Assert.AreEqual(AgentStates.OffDuty, (fsAgent1 as Agent).GetOverridingState());
            // LoggedIn is already true while the state is OffDuty, so the two are checked as
            // separate properties. Only this baseline checks LoggedIn; the later assertions look
            // at state and inbox only.
            Assert.IsTrue((fsAgent1 as Agent).LoggedIn);
            // An empty inbox here means that each later count of 1 comes from the events in
            // between, and that a later count of 0 is a return to this baseline.
            Assert.AreEqual(0, (fsAgent1 as Agent).Inbox.Items.Count);

            // Agent 200 gets the same three baseline checks. It acts as the control while the
            // first block involves only 204.
            Assert.AreEqual(AgentStates.OffDuty, (fsAgent2 as Agent).GetOverridingState());
            Assert.IsTrue((fsAgent2 as Agent).LoggedIn);
            Assert.AreEqual(0, (fsAgent2 as Agent).Inbox.Items.Count);

            //Step 1: The caller calls the 524 Queue. The outer IVR plays.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:46.71\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Sam Rivera\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // Follows the unnumbered opening event of the queue call, using the same global call
            // id and the same four DIds entries. Two things differ: DS moves from 1 to 3, and the
            // type-15 entry for 5000 now carries the global call id as its DeviceCallid, where it
            // was empty before.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:46.71\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Sam Rivera\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},{\"DT\":9,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // Nine of the next ten events share one shape, with ET 36 and a single DIds entry for
            // the queue. Each attaches one CallDetail item whose CT is a one-element XML fragment
            // declared as utf-16. Together they supply the global call id, the caller number 5000
            // under three names, the dialed 524 under two names, a ticket id, and the caller name
            // under two names.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:46.8487692Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":3,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>4476b548-7ae5-490f-a550-12a2f8b6ccd3</GlobalCallId>\"}],\"SS\":3}", 2);
            // This event has no ET field, only Cause 77, and repeats the full DIds set with DS 3.
            // Its timestamp, 46.71, is earlier than that of the CallDetail event just before it
            // (46.8487692Z). The events reach the processor in the listed order, whatever their T
            // values say.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:46.71\",\"Cause\":77,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Sam Rivera\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},{\"DT\":9,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // The PFANI detail carries 5000, the same number as the type-4 DIds entry of the
            // full-shape events.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:46.8607696Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":3,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>5000</PFANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:46.8637695Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":3,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>5000</ANI>\"}],\"SS\":3}", 2);
            // PhoneNumber also carries 5000, so three of these details repeat the caller number.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:46.8637695Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":3,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>5000</PhoneNumber>\"}],\"SS\":3}", 2);
            // PFDNIS and DNIS in the next event both carry 524, matching the queue registered in
            // setup.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:46.8637695Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":3,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>524</PFDNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:46.8677715Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":3,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>524</DNIS>\"}],\"SS\":3}", 2);
            // TicketId holds the same value as the global call id, just as the GlobalCallId detail
            // above does.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:46.8687702Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":3,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>4476b548-7ae5-490f-a550-12a2f8b6ccd3</TicketId>\"}],\"SS\":3}", 2);
            // PFCALLERNAME and, in the next event, CallerName repeat the CLID that the type-4 DIds
            // entries carry for 5000.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:46.8687702Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":3,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Sam Rivera</PFCALLERNAME>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:46.8697711Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":3,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Sam Rivera</CallerName>\"}],\"SS\":3}", 2);
            // Returns to the full four-entry shape at 46.79 with DS 3, the same values as the
            // follow-up event at 46.71.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:46.79\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Sam Rivera\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},{\"DT\":9,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // The first event in the test with IsACD set to true. It pairs that flag with DS 16
            // and Cause 77 on the queue call.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:46.79\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Sam Rivera\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},{\"DT\":9,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // Adds a SiteId to the full-shape event. Every later full-shape event on this global
            // call id carries the same SiteId.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:46.88\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Sam Rivera\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},{\"DT\":9,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);
            // IsACD again, now with DS 5 and Cause 103. This is the last full-shape event on the
            // first leg before the shorter events that follow.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:46.88\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Sam Rivera\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},{\"DT\":9,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);
            // Here FSCId changes from empty to the global call id, and it keeps that value in the
            // next two events. DIds lists the queue twice with identical type-13 entries.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:47.13Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":13,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},{\"DT\":13,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"FSCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"SS\":3}", 2);
            // The first event of the call that names agent 204's device. The CId's DId becomes
            // 204's sip device id and device key, while GCId stays the queue call's global id.
            // DIds pair the queue with 5000, which ties this extension to the ongoing queue call.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:48.385Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DId\":\"sip:204@10.46.56.38\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"DIds\":[{\"DT\":9,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"SS\":3}", 2);
            // DIds pair a type-13 queue entry with a type-5 entry for 204 and its device key,
            // Cause 39, still under the queue call's global id.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:48.636Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":13,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"FSCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"SS\":3}", 2);
            // Starts a second leg. CId switches to a new id beginning 974af28d with DId 5000,
            // while GCId is still the first leg's global id, so both legs share one global id. In
            // this leg, 204 is listed with CLID Outbound Call, CD is 2 instead of 1, and the
            // type-4 entry for 5000 now holds the first leg's id.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:49.04\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"974af28d-9fbd-4de9-9455-751f3e61570a\",\"DId\":\"5000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Sam Rivera\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"974af28d-9fbd-4de9-9455-751f3e61570a\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);
            // Follows up on the second leg with DS 3, keeping CD 2 and the same DIds as the event
            // that opened it.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:49.2\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"974af28d-9fbd-4de9-9455-751f3e61570a\",\"DId\":\"5000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Sam Rivera\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"974af28d-9fbd-4de9-9455-751f3e61570a\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);

            //Step 3: The IVR is '*' out, the call gets placed on hold, then a call is put through to the agent. In this section
            //of events, the MiVoice Connect Call Manager system agent software places a call to the FreeSWITCH extension, which 
            //quickly answers. MiV's Call Manager agent software then able to whisper information about whom is calling to the agent.
            //
            //The agent's extension is then set to forward all of its calls to the agent's FreeSWITCH login. The call is then put onto
            //the agent. Though it appears to the software that the agent answered a Call Manager extension, but knows it is using its
            //fs ext. login.
            //
            //First Caller:
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:15:49.3457935-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"77947\"},\"CId\":{\"CId\":\"77947\",\"DId\":\"204\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"DIds\":[{\"DT\":5,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":3,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"77947\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Continues the second leg with DS 16 and IsACD, as the first leg did. Its time,
            // 52.649 in UTC, falls between the two native events of this block. The unnumbered one
            // at 15:15:49.3457935-04:00 is 19:15:49.35 in UTC, and the one below at
            // 15:15:52.8298265-04:00 is 19:15:52.83.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:52.649\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"974af28d-9fbd-4de9-9455-751f3e61570a\",\"DId\":\"5000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Sam Rivera\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"974af28d-9fbd-4de9-9455-751f3e61570a\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);
            // Bridges the legs. BridgeAId is the first leg's global id and BridgeBId is the second
            // leg's id. Compared with the event before it, the type-9 entry for 204 now carries
            // the second leg's id instead of the first. The type-15 entry gains the first leg's
            // id, and CD returns to 1.
            InjectConversationEvent("{\"T\":\"2019-07-12T19:15:52.659\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"974af28d-9fbd-4de9-9455-751f3e61570a\",\"DId\":\"204\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Sam Rivera\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"974af28d-9fbd-4de9-9455-751f3e61570a\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},{\"DT\":9,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"974af28d-9fbd-4de9-9455-751f3e61570a\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"BridgeBId\":\"974af28d-9fbd-4de9-9455-751f3e61570a\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);
            // A native event for call 77947 on agent 204's device. Native events use short numeric
            // call ids that never equal the queue call's global id. They link to the agent only
            // through 204 and its device key.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:15:52.8298265-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"77947\"},\"CId\":{\"CId\":\"77947\",\"DId\":\"204\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"DIds\":[{\"DT\":9,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"77947\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // After the bridge and the native events, agent 204 must be in ACDTalking. This is the
            // first change from the OffDuty baseline.
            Assert.AreEqual(AgentStates.ACDTalking, (fsAgent1 as Agent).GetOverridingState());
            // Exactly one item is expected. A second item created from either leg or from the
            // native call 77947 would fail here.
            Assert.AreEqual(1, (fsAgent1 as Agent).Inbox.Items.Count);
            // None of this block's events names 200 or its device key, so agent 200 must still
            // match its baseline.
            Assert.AreEqual(AgentStates.OffDuty, (fsAgent2 as Agent).GetOverridingState());
            Assert.AreEqual(0, (fsAgent2 as Agent).Inbox.Items.Count);




            //==========================


            //Second Caller:
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:16:00.122477-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"78294\"},\"CId\":{\"CId\":\"78294\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"78294\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Native call 78294 belongs to agent 200's device key. Here its DIds list 200 as type
            // 4 and 204 as type 5, so the call involves both extensions, with Cause 131 instead of
            // the 77 used on the surrounding native events.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:16:00.2224784-04:00\",\"ET\":11,\"Cause\":131,\"CLD\":{\"GCId\":\"78294\"},\"CId\":{\"CId\":\"78294\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"FSCId\":\"78294\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // A separate native call id, 78361, on agent 204's device. It is stamped about a
            // millisecond before the next 78294 event (00.3254793 against 00.3264808), so the two
            // calls interleave.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:16:00.3254793-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"78361\"},\"CId\":{\"CId\":\"78361\",\"DId\":\"204\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"DIds\":[{\"DT\":5,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":2,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"FSCId\":\"78361\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Back on 78294, id 105 appears as a type-3 entry between 204 and 200. No agent or
            // queue is registered for 105 in this test.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:16:00.3264808-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"78294\"},\"CId\":{\"CId\":\"78294\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":5,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":3,\"Id\":\"105\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"78294\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Closes the block with 105 as type 9. No event in this block carries the queue call's
            // global id or either leg id.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:16:00.4254793-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"78294\"},\"CId\":{\"CId\":\"78294\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":9,\"Id\":\"105\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"78294\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Agent 204 keeps ACDTalking and its single inbox item, even though 204 appears in the
            // DIds of 78294 and owns call 78361.
            Assert.AreEqual(AgentStates.ACDTalking, (fsAgent1 as Agent).GetOverridingState());
            // The count stays at one, so neither native call in this block may add an item for
            // 204.
            Assert.AreEqual(1, (fsAgent1 as Agent).Inbox.Items.Count);
            // Agent 200 moves from OffDuty to Misc, the only assertion in the test that expects
            // this state.
            Assert.AreEqual(AgentStates.Misc, (fsAgent2 as Agent).GetOverridingState());
            // Agent 200 gains one inbox item. The next block's events must bring this count back
            // to zero.
            Assert.AreEqual(1, (fsAgent2 as Agent).Inbox.Items.Count);



            //==========================

            //Third Caller:
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:16:18.8873621-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"78294\"},\"CId\":{\"CId\":\"78294\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"78294\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Second event of a pair on 78294. Its unnumbered partner has an empty type-2 Id. This
            // one fills it with 200 and 200's device key. The fourth block repeats this two-event
            // shape on 77947 for agent 204.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:16:18.9863629-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"78294\"},\"CId\":{\"CId\":\"78294\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":2,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"78294\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // These two events name only 200, so agent 204 must keep the state it had at the end
            // of the first block.
            Assert.AreEqual(AgentStates.ACDTalking, (fsAgent1 as Agent).GetOverridingState());
            // The count is still one, so the 78294 events remove nothing from agent 204's inbox.
            Assert.AreEqual(1, (fsAgent1 as Agent).Inbox.Items.Count);
            // Agent 200 is back to OffDuty after the pair above, the same value as the baseline.
            Assert.AreEqual(AgentStates.OffDuty, (fsAgent2 as Agent).GetOverridingState());
            // Zero items means the item added in the second block is gone after the third block's
            // pair.
            Assert.AreEqual(0, (fsAgent2 as Agent).Inbox.Items.Count);


            //==========================


            //Fourth Caller:
            InjectConversationEvent("{\"T\":\"2019-07-12T19:16:24.418\",\"ET\":47,\"Cause\":81,\"CLD\":{\"GCId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},\"CId\":{\"CId\":\"974af28d-9fbd-4de9-9455-751f3e61570a\",\"DId\":\"204\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Sam Rivera\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"974af28d-9fbd-4de9-9455-751f3e61570a\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\"},{\"DT\":9,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"974af28d-9fbd-4de9-9455-751f3e61570a\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"4476b548-7ae5-490f-a550-12a2f8b6ccd3\",\"BridgeBId\":\"974af28d-9fbd-4de9-9455-751f3e61570a\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);
            // The unnumbered event just before this one repeats the bridge ids on the second leg
            // with DS 5 and Cause 81. This event begins the same two-event shape as the third
            // block, now on 77947 for agent 204, with an empty type-2 Id.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:16:24.5584269-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"77947\"},\"CId\":{\"CId\":\"77947\",\"DId\":\"204\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"DIds\":[{\"DT\":5,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"77947\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // The filled-in partner carries 204 and its device key in the type-2 entry, mirroring
            // the 200 event of the third block.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:16:24.6594247-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"77947\"},\"CId\":{\"CId\":\"77947\",\"DId\":\"204\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"DIds\":[{\"DT\":5,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":2,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"FSCId\":\"77947\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Agent 204 ends at OffDuty, leaving the ACDTalking state it has held since the first
            // block.
            Assert.AreEqual(AgentStates.OffDuty, (fsAgent1 as Agent).GetOverridingState());
            // Agent 204's inbox is empty again, matching the baseline taken after priming.
            Assert.AreEqual(0, (fsAgent1 as Agent).Inbox.Items.Count);
            // Agent 200 is still at its restored baseline, because the fourth block names only 204
            // and the two legs.
            Assert.AreEqual(AgentStates.OffDuty, (fsAgent2 as Agent).GetOverridingState());
            // Both agents end where priming left them, with no inbox items.
            Assert.AreEqual(0, (fsAgent2 as Agent).Inbox.Items.Count);
        }
    }
}
