/*
 * Replays a recorded stream of JSON conversation events through InjectConversationEvent and checks
 * each of three agents' overriding state and inbox item count at six checkpoints. The agents are
 * bound to extensions 204, 200 and 201, and a queue is bound to 524. The events log the three
 * agents in and send a call from external number 5000 through queue 524 to 204 over a second leg.
 * They then run a second call whose call detail gives 200 as ANI and 204 as DNIS; while 204 is
 * still on the first call, a leg of that call reaches 201. After that the legs are released in
 * turn. Each checkpoint reads state built up by every earlier event, so the order of the
 * injections is part of what is tested.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        /// <summary>
        /// The test body is one straight-line script with no loops or branches. An NUnit assertion
        /// that fails throws and stops the run there, so a later checkpoint only runs when every
        /// earlier one has passed, and a failure message points at the first checkpoint whose
        /// expectations were not met.
        /// </summary>
        [Test]
        public void MiVCCallForwarding_WebigniteOutboundCallForwardedToAgent()
        {
            // Registers node 2. Every InjectConversationEvent call below passes 2 as its second
            // argument, which matches this id. The address given here is the host part of the sip:
            // device ids in the login events and the OIP value of the call events, so the address
            // and the recorded data have to change together to stay consistent.
            this.UseNodeAs(2, "10.46.56.38", string.Empty, 0, 0);
            // Binds fsAgent1 to the pair 9204 and 204. The events use the second value: 204
            // appears as a DIds Id and inside sip:204@ device ids, and the checkpoints show
            // fsAgent1 changing as those events arrive. The first value, 9204, appears in no
            // event.
            base.UseAgentAs(this.fsAgent1, "9204", "204");
            // Binds fsAgent2 to 9200 and 200. No call event names extension 200 until the call
            // that starts at 19:34:25, so fsAgent2 is expected to stay LoggedIn with an empty
            // inbox through the first two checkpoints.
            base.UseAgentAs(this.fsAgent2, "9200", "200");
            // Binds fsAgent3 to 9201 and 201. After the login pair, 201 appears only in the native
            // events for numeric id 77348 and in one ET 6 event that gives it the DT 9 entry. The
            // checkpoints for fsAgent3 change only around those events.
            base.UseAgentAs(this.fsAgent3, "9201", "201");
            // Registers the queue with 524 for both values. 524 is the CId DId of the first call,
            // the device Id of that call's DT 5 and DT 9 entries, and the device Id of the DT 13
            // entries in the ET 12 and ET 3 events that follow.
            base.UseQueueAs(this.fsQueue1, "524", "524");
            
            // Login sequence, one pair of events per extension in the order 201, 200, 204: an ET
            // 22 event, then an ET 28 event with the same timestamp and DPkey. CId, GCId and FSCId
            // are empty in both, so neither event is bound to a call. The ET 28 event adds a
            // single DT 3 DIds entry for the extension and a GRP list holding one id.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:30:42.5908537Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:201@10.46.56.38\",\"DPkey\":\"19c24531-84a3-4449-8535-19f6f4eddab2\"},\"FSCId\":\"\",\"SS\":3}", 2);

            // The DevicePkey inside DIds equals the DPkey in CId. That same key identifies
            // extension 201 in every later event that names it, native ones included, so any edit
            // to this key has to be repeated across the whole script.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:30:42.5908537Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:201@10.46.56.38\",\"DPkey\":\"19c24531-84a3-4449-8535-19f6f4eddab2\"},\"DIds\":[{\"DT\":3,\"Id\":\"201\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"19c24531-84a3-4449-8535-19f6f4eddab2\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"2b8c34b7-3526-4ba7-b094-2859a93effb4\"]}", 2);

            // Pair for extension 200, 2.535 seconds after the one for 201 (19:30:42.5908537 to
            // 19:30:45.1258537). It has its own DPkey, which recurs on every later event that
            // names 200.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:30:45.1258537Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"FSCId\":\"\",\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:30:45.1258537Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"067eef2c-59eb-4f64-84e9-fc2fad8b56ad\"]}", 2);

            // Pair for extension 204, 2.335 seconds after the one for 200. The DPkey given here is
            // the key that the legs of both calls later attach to 204.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:30:47.4608537Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:204@10.46.56.38\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"FSCId\":\"\",\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:30:47.4608537Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:204@10.46.56.38\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"DIds\":[{\"DT\":3,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"964294ff-703b-4867-ad47-18b899f9933d\"]}", 2);

            // First checkpoint, after login events only: each agent is expected in LoggedIn with
            // no inbox items. If the field holds something other than an Agent, the cast throws
            // InvalidCastException and the test fails before the assertion runs.
            Assert.AreEqual(AgentStates.LoggedIn, ((Agent)fsAgent1).GetOverridingState());
            // The LoggedIn property is read only at this checkpoint. Later checkpoints use
            // GetOverridingState alone, where LoggedIn is again the expected value once an agent
            // has no call left.
            Assert.IsTrue(((Agent)fsAgent1).LoggedIn);
            // An empty inbox here is the baseline for the later counts. Every non-zero count
            // further down follows call events, not login events.
            Assert.AreEqual(0, ((Agent)fsAgent1).Inbox.Items.Count);

            Assert.AreEqual(AgentStates.LoggedIn, ((Agent)fsAgent2).GetOverridingState());
            Assert.IsTrue(((Agent)fsAgent2).LoggedIn);
            Assert.AreEqual(0, ((Agent)fsAgent2).Inbox.Items.Count);

            // fsAgent3 was logged in first and fsAgent1 last, yet all three agents carry the same
            // expectations, so the login order does not show in the state.
            Assert.AreEqual(AgentStates.LoggedIn, ((Agent)fsAgent3).GetOverridingState());
            Assert.IsTrue(((Agent)fsAgent3).LoggedIn);
            Assert.AreEqual(0, ((Agent)fsAgent3).Inbox.Items.Count);

            // First call begins with ET 21, DS 1 and CD 1, on a call whose CId and GCId are the
            // same id. DIds has four entries: DT 4 for external number 5000 with a caller name, DT
            // 5 and DT 9 for queue 524 with its DevicePkey, and DT 15 for 5000. In this event DT
            // 15 has an empty DeviceCallid.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:50.31\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Jordan Sample\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // Same call at the same timestamp with ET 10, and DS goes from 1 to 3. From this event
            // on, the DT 15 entry for 5000 carries the call id as its DeviceCallid.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:50.31\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Jordan Sample\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},{\"DT\":9,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // This event has no ET key. Apart from that, it repeats the previous event with the
            // same timestamp and Cause 77 instead of 120.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:50.31\",\"Cause\":77,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Jordan Sample\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},{\"DT\":9,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // A second ET 10 with DS 3, 80 ms later (50.31 to 50.39). Its body matches the ET 10
            // event above it.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:50.39\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Jordan Sample\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},{\"DT\":9,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // ET 6 at the same timestamp with Cause 77 and DS 16, and the first event with IsACD
            // true. IsACD appears on the ET 6, ET 12, ET 21, ET 46 and ET 47 events of this call
            // and its 204 leg, never on their ET 10 events, and never on the call between 200 and
            // 204.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:50.39\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Jordan Sample\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},{\"DT\":9,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // Start of a block of ET 36 events with Cause 80. Each carries one MI entry with CTSt
            // CallDetail, whose CT is a single XML element holding one value. In the C# source,
            // each \\\" is a backslash followed by a quote, which JSON reads as an escaped quote,
            // so the parsed CT value holds an ordinary quoted XML declaration. DIds has a single
            // DT 3 entry for 524.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:50.483559Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":3,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>6e42eaa6-5d59-4daf-bd02-e02aa89d76f7</GlobalCallId>\"}],\"SS\":3}", 2);

            // The nine CallDetail records for this call are GlobalCallId, PFANI, ANI, PhoneNumber,
            // PFDNIS, DNIS, TicketId, PFCALLERNAME and CallerName. The ANI and PhoneNumber fields
            // give 5000, and the DNIS fields give 524.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:50.4935574Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":3,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>5000</PFANI>\"}],\"SS\":3}", 2);

            // ET 10 with DS 3 that also carries a SiteId. Its T of 19:33:50.48 is earlier than the
            // 19:33:50.483559 of the ET 36 event written before it, so the script feeds events in
            // the order written, which is not sorted by T.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:50.48\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Jordan Sample\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},{\"DT\":9,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);

            // The prefixed and plain forms of each field, such as PFANI and ANI, are sent as two
            // separate ET 36 events about a millisecond apart.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:50.4945576Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":3,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>5000</ANI>\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:50.4945576Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":3,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>5000</PhoneNumber>\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:50.4955575Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":3,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>524</PFDNIS>\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:50.4975574Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":3,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>524</DNIS>\"}],\"SS\":3}", 2);

            // TicketId holds the call's global id, the same value as the GlobalCallId record at
            // the top of this block.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:50.4975574Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":3,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>6e42eaa6-5d59-4daf-bd02-e02aa89d76f7</TicketId>\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:50.4975574Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":3,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Jordan Sample</PFCALLERNAME>\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:50.4975574Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":3,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Jordan Sample</CallerName>\"}],\"SS\":3}", 2);

            // ET 12 with Cause 103 and DS 5, again with the four-entry DIds and IsACD true. Its T
            // of 19:33:50.48 is earlier than the ET 36 events written before it.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:50.48\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Jordan Sample\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},{\"DT\":9,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);

            // ET 12 with Cause 77, about 250 ms after the last ET 36. DIds lists DT 13 for 524
            // twice. FSCId holds the call id for the first time; every earlier event of this call
            // had an empty FSCId or none.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:50.7475574Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":13,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},{\"DT\":13,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"}],\"FSCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"SS\":3}", 2);

            // ET 9 that keeps the first call's CId, but its DId and DPkey switch from 524 to
            // sip:204 and 204's key. DIds pairs DT 9 for 524 with DT 4 for 5000. This is the first
            // call event to name extension 204.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:52.0035574Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DId\":\"sip:204@10.46.56.38\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"DIds\":[{\"DT\":9,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"SS\":3}", 2);

            // ET 3 with Cause 39, 250 ms later. It lists DT 13 for 524 and DT 5 for 204, and FSCId
            // still holds the call id.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:52.2535574Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DId\":\"524\",\"DPkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},\"DIds\":[{\"DT\":13,\"Id\":\"524\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ff87b256-e602-4002-885b-96261ee5c32f\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"FSCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"SS\":3}", 2);

            // A second leg starts with ET 21. It has a new CId but the same GCId as the first
            // call, CId DId 5000, and CD 2 where the first leg had CD 1. In DIds, 204 is DT 5 with
            // the new leg's id and DT 9 with the first leg's id, and both entries carry the caller
            // id Outbound Call.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:52.62\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"feb6d792-960d-4e1c-88b1-8f1e833016eb\",\"DId\":\"5000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Jordan Sample\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"feb6d792-960d-4e1c-88b1-8f1e833016eb\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);

            // ET 10 with DS 3 on the new leg, 150 ms later. Unlike the ET 21 before it, it has no
            // IsACD key.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:52.77\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"feb6d792-960d-4e1c-88b1-8f1e833016eb\",\"DId\":\"5000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Jordan Sample\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"feb6d792-960d-4e1c-88b1-8f1e833016eb\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);

            // Native event (IsNative true, MT 8) for 204, with numeric id 77390 as CId, GCId and
            // FSCId. Its T is local time: 15:33:52.9345801-04:00 is 19:33:52.9345801 UTC, which
            // falls between the ET 10 at 19:33:52.77 and the ET 6 at 19:33:55.95 around it. DIds
            // lists 204 as DT 5 and DT 3 and 5000 as DT 4.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:33:52.9345801-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"77390\"},\"CId\":{\"CId\":\"77390\",\"DId\":\"204\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"DIds\":[{\"DT\":5,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":3,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"77390\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // ET 6 with DS 16 on the new leg, about three seconds after the native event.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:55.95\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"feb6d792-960d-4e1c-88b1-8f1e833016eb\",\"DId\":\"5000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Jordan Sample\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"feb6d792-960d-4e1c-88b1-8f1e833016eb\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);

            // ET 46 with DS 15 and CD 1, 10 ms later. It names the first leg as BridgeAId and the
            // new leg as BridgeBId, moves the CId DId from 5000 to 204, and sets the DT 9
            // DeviceCallid to the new leg's id.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:33:55.96\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"feb6d792-960d-4e1c-88b1-8f1e833016eb\",\"DId\":\"204\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Jordan Sample\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"feb6d792-960d-4e1c-88b1-8f1e833016eb\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},{\"DT\":9,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"feb6d792-960d-4e1c-88b1-8f1e833016eb\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"BridgeBId\":\"feb6d792-960d-4e1c-88b1-8f1e833016eb\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);

            // Second checkpoint. fsAgent1 is expected OnCall with exactly one inbox item, although
            // 204 has been named by two leg ids and one native id. The events therefore yield one
            // item, not one per leg or per id.
            Assert.AreEqual(AgentStates.OnCall, ((Agent)fsAgent1).GetOverridingState());
            Assert.AreEqual(1, ((Agent)fsAgent1).Inbox.Items.Count);

            // Only 204 has appeared in call events so far. fsAgent2 and fsAgent3 are checked
            // unchanged to show that state placed on 204 does not reach the other agents on the
            // same node.
            Assert.AreEqual(AgentStates.LoggedIn, ((Agent)fsAgent2).GetOverridingState());
            Assert.AreEqual(0, ((Agent)fsAgent2).Inbox.Items.Count);

            Assert.AreEqual(AgentStates.LoggedIn, ((Agent)fsAgent3).GetOverridingState());
            Assert.AreEqual(0, ((Agent)fsAgent3).Inbox.Items.Count);

            // Native ET 6 for 77390, with 204 as DT 9 and DT 5 and 5000 as DT 4. fsAgent1 is still
            // expected OnCall at the next checkpoint.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:33:56.1316934-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"77390\"},\"CId\":{\"CId\":\"77390\",\"DId\":\"204\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"DIds\":[{\"DT\":9,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"77390\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // A new call begins with ET 9 and Cause 64. DId is sip:200 with 200's key. DIds lists
            // 204 as DT 8, with this call's id as DeviceCallid, and 200 as DT 3. FSCId is empty.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:25.2576934Z\",\"ET\":9,\"Cause\":64,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":8,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"\",\"SS\":3}", 2);

            // ET 21 on the new call with CId DId 200, DS 1 and CD 2. Extension 200 fills DT 4, DT
            // 5, DT 15 and DT 9, with caller id F.204 L.204 on DT 4 and Outbound Call on DT 5 and
            // DT 9.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:25.41\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"F.204 L.204\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // ET 10 with DS 3, 270 ms later.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:25.68\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"F.204 L.204\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // Native ET 4 for 200 with numeric id 78017. DIds lists 200 as DT 5 and DT 3 and 204
            // as DT 4. Its T, 15:34:25.86351-04:00, is 19:34:25.86351 UTC, about 180 ms after the
            // ET 10 before it.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:34:25.86351-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"78017\"},\"CId\":{\"CId\":\"78017\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":4,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"FSCId\":\"78017\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // ET 6 with DS 16, about 2.36 seconds later.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.22\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"F.204 L.204\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // Second block of ET 36 CallDetail records, this time for the call between 200 and
            // 204. Here CId, DId and the single DT 3 DIds Id all hold the call id itself rather
            // than an extension. Of the 24 records, 15 are empty self-closing elements such as
            // TargetUriEmbedded, so the block exercises fields that have no value.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.3875903Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUriEmbedded />\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.38859Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HistoryUrl />\"}],\"SS\":3}", 2);

            // Nine records have a value: PhoneNumber, TicketId, GlobalCallId, PFANI, ANI, PFDNIS,
            // DNIS, PFCALLERNAME and CallerName. PhoneNumber and the ANI fields give 200, the DNIS
            // fields give 204, and both caller-name fields give F.200 L.200.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.38859Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>200</PhoneNumber>\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.3895927Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>f6a02d81-118a-419e-b582-db03fed67a91</TicketId>\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.3895927Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PortDN />\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.3895927Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><OutboundCallType />\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.3905914Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>f6a02d81-118a-419e-b582-db03fed67a91</GlobalCallId>\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.3905914Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Redirect />\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.3905914Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><MobilePhoneNumber />\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.3915914Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Email />\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.3915914Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>200</PFANI>\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.3915914Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>200</ANI>\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.3915914Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUri />\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.3925908Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PreviewUrl />\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.3955901Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>204</PFDNIS>\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.3975901Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>204</DNIS>\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.4015908Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ScreenPopOnRinging />\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.4025907Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>F.200 L.200</PFCALLERNAME>\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.4025907Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>F.200 L.200</CallerName>\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.4035907Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackTimeReceived />\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.4035907Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HuntGroup />\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.4035907Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackPreferredDateTime />\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.4045941Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><SecondaryGlobalCallId />\"}],\"SS\":3}", 2);

            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:28.4045941Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"DIds\":[{\"DT\":3,\"Id\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PrimaryGlobalCallId />\"}],\"SS\":3}", 2);

            // Native ET 6 for 78017, with 200 as DT 9 and DT 5 and 204 as DT 4. Its T,
            // 15:34:28.4035907-04:00, is 19:34:28.4035907 UTC. That is the same instant as the
            // CallbackTimeReceived record, yet the event is written after records stamped
            // 19:34:28.4045941.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:34:28.4035907-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"78017\"},\"CId\":{\"CId\":\"78017\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":9,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":4,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"FSCId\":\"78017\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Second leg of the call between 200 and 204 starts with ET 21: a new CId under the
            // same GCId, DId 200 and CD 2. DT 4 is 200, with caller id F.200 L.200 and the first
            // leg's id as DeviceCallid. DT 5 is 204 with this leg's id, and DT 15 and DT 9 are
            // also 204.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:29.88\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"0af17b05-9d80-4618-9133-246ebc5ac523\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"F.200 L.200\",\"DeviceCallid\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"0af17b05-9d80-4618-9133-246ebc5ac523\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":15,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":9,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // ET 10 with DS 3 on that leg, 170 ms later.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:30.05\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"0af17b05-9d80-4618-9133-246ebc5ac523\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"F.200 L.200\",\"DeviceCallid\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"0af17b05-9d80-4618-9133-246ebc5ac523\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":15,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":9,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // Native ET 1 for 204 under a third numeric id, 77194, with both the DT 5 and DT 2
            // entries set to 204. It shares its timestamp with the next event.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:34:30.2396089-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"77194\"},\"CId\":{\"CId\":\"77194\",\"DId\":\"204\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"DIds\":[{\"DT\":5,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":2,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"FSCId\":\"77194\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Native ET 4 with Cause 21 under numeric id 77348 and DId 201. DIds lists 204 as DT
            // 5, 201 as DT 3 and 200 as DT 4. Since the last checkpoint, this is the only event
            // that names 201 or its key, and fsAgent3 is next expected in Ringing.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:34:30.2396089-04:00\",\"ET\":4,\"Cause\":21,\"CLD\":{\"GCId\":\"77348\"},\"CId\":{\"CId\":\"77348\",\"DId\":\"201\",\"DPkey\":\"19c24531-84a3-4449-8535-19f6f4eddab2\"},\"DIds\":[{\"DT\":5,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":3,\"Id\":\"201\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"19c24531-84a3-4449-8535-19f6f4eddab2\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77348\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Third checkpoint. fsAgent1 keeps OnCall and a single inbox item even though 204
            // appears in the new call's legs and in native id 77194, so those events do not add a
            // second item for it.
            Assert.AreEqual(AgentStates.OnCall, ((Agent)fsAgent1).GetOverridingState());
            Assert.AreEqual(1, ((Agent)fsAgent1).Inbox.Items.Count);

            // fsAgent2 is expected in OnOutboundCall with one inbox item after the call whose
            // CallDetail gives 200 as ANI.
            Assert.AreEqual(AgentStates.OnOutboundCall, ((Agent)fsAgent2).GetOverridingState());
            Assert.AreEqual(1, ((Agent)fsAgent2).Inbox.Items.Count);

            // fsAgent3 is expected in Ringing with one item after only the native 77348 event has
            // named it.
            Assert.AreEqual(AgentStates.Ringing, ((Agent)fsAgent3).GetOverridingState());
            Assert.AreEqual(1, ((Agent)fsAgent3).Inbox.Items.Count);

            // ET 6 with Cause 19 and DS 16 on the second leg. Its DT 9 entry now names 201 with
            // 201's DevicePkey, where the earlier events of this leg gave DT 9 to 204, and DT 15
            // moves from 204 to 200.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:35.939\",\"ET\":6,\"Cause\":19,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"0af17b05-9d80-4618-9133-246ebc5ac523\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"F.200 L.200\",\"DeviceCallid\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"0af17b05-9d80-4618-9133-246ebc5ac523\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":9,\"Id\":\"201\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DevicePkey\":\"19c24531-84a3-4449-8535-19f6f4eddab2\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // ET 46 with DS 15, 20 ms later, bridging the first leg (BridgeAId) to the second
            // (BridgeBId). DIds give DT 15 and DT 9 back to 204, and the DT 4 caller id for 200 is
            // now Outbound Call.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:35.959\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"0af17b05-9d80-4618-9133-246ebc5ac523\",\"DId\":\"204\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"0af17b05-9d80-4618-9133-246ebc5ac523\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":15,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":9,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"0af17b05-9d80-4618-9133-246ebc5ac523\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"DS\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"BridgeBId\":\"0af17b05-9d80-4618-9133-246ebc5ac523\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // Fourth checkpoint: only fsAgent3 changes, from Ringing to OnCallHeld, and its inbox
            // stays at one item. fsAgent1 and fsAgent2 keep the expectations of the previous
            // checkpoint.
            Assert.AreEqual(AgentStates.OnCall, ((Agent)fsAgent1).GetOverridingState());
            Assert.AreEqual(1, ((Agent)fsAgent1).Inbox.Items.Count);

            Assert.AreEqual(AgentStates.OnOutboundCall, ((Agent)fsAgent2).GetOverridingState());
            Assert.AreEqual(1, ((Agent)fsAgent2).Inbox.Items.Count);

            Assert.AreEqual(AgentStates.OnCallHeld, ((Agent)fsAgent3).GetOverridingState());
            Assert.AreEqual(1, ((Agent)fsAgent3).Inbox.Items.Count);

            // Native ET 6 with Cause 21 for 77348, listing 201 as DT 9, 204 as DT 5 and 200 as DT
            // 4. After this event and the ones up to the next checkpoint, fsAgent2 and fsAgent3
            // are expected back at LoggedIn.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:34:36.1720658-04:00\",\"ET\":6,\"Cause\":21,\"CLD\":{\"GCId\":\"77348\"},\"CId\":{\"CId\":\"77348\",\"DId\":\"201\",\"DPkey\":\"19c24531-84a3-4449-8535-19f6f4eddab2\"},\"DIds\":[{\"DT\":9,\"Id\":\"201\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"19c24531-84a3-4449-8535-19f6f4eddab2\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77348\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // ET 47 with Cause 81 and DS 5 on the second leg, carrying the same bridge ids as the
            // ET 46 event above.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:46.039\",\"ET\":47,\"Cause\":81,\"CLD\":{\"GCId\":\"f6a02d81-118a-419e-b582-db03fed67a91\"},\"CId\":{\"CId\":\"0af17b05-9d80-4618-9133-246ebc5ac523\",\"DId\":\"204\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"0af17b05-9d80-4618-9133-246ebc5ac523\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":15,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":9,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"0af17b05-9d80-4618-9133-246ebc5ac523\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"f6a02d81-118a-419e-b582-db03fed67a91\",\"BridgeBId\":\"0af17b05-9d80-4618-9133-246ebc5ac523\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // Native ET 1 events come in pairs. This one has a DT 2 entry with an empty Id and no
            // DevicePkey; the next repeats it 229 ms later with DT 2 set to 201 and its key. The
            // pairs for 78017 and 77390 below have the same shape, but each shares a single
            // timestamp.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:34:46.17429-04:00\",\"ET\":1,\"Cause\":21,\"CLD\":{\"GCId\":\"77348\"},\"CId\":{\"CId\":\"77348\",\"DId\":\"201\",\"DPkey\":\"19c24531-84a3-4449-8535-19f6f4eddab2\"},\"DIds\":[{\"DT\":5,\"Id\":\"201\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"19c24531-84a3-4449-8535-19f6f4eddab2\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"77348\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:34:46.4032931-04:00\",\"ET\":1,\"Cause\":21,\"CLD\":{\"GCId\":\"77348\"},\"CId\":{\"CId\":\"77348\",\"DId\":\"201\",\"DPkey\":\"19c24531-84a3-4449-8535-19f6f4eddab2\"},\"DIds\":[{\"DT\":5,\"Id\":\"201\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"19c24531-84a3-4449-8535-19f6f4eddab2\"},{\"DT\":2,\"Id\":\"201\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"19c24531-84a3-4449-8535-19f6f4eddab2\"}],\"FSCId\":\"77348\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Pair for 78017 on 200: first DT 2 with an empty Id, then DT 2 set to 200 with 200's
            // key.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:34:46.4042927-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"78017\"},\"CId\":{\"CId\":\"78017\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"78017\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:34:46.4042927-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"78017\"},\"CId\":{\"CId\":\"78017\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":2,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"78017\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Fifth checkpoint. After the second call's events, fsAgent2 and fsAgent3 are expected
            // LoggedIn with empty inboxes, while fsAgent1 is still OnCall with one item from the
            // first call.
            Assert.AreEqual(AgentStates.OnCall, ((Agent)fsAgent1).GetOverridingState());
            Assert.AreEqual(1, ((Agent)fsAgent1).Inbox.Items.Count);

            Assert.AreEqual(AgentStates.LoggedIn, ((Agent)fsAgent2).GetOverridingState());
            Assert.AreEqual(0, ((Agent)fsAgent2).Inbox.Items.Count);

            Assert.AreEqual(AgentStates.LoggedIn, ((Agent)fsAgent3).GetOverridingState());
            Assert.AreEqual(0, ((Agent)fsAgent3).Inbox.Items.Count);

            // ET 47 with Cause 81 and DS 5 on the first call's 204 leg, carrying the bridge ids
            // from the ET 46 event at 19:33:55.96. It has the same ET, Cause and DS combination as
            // the event that preceded the second call's return to LoggedIn.
            this.InjectConversationEvent("{\"T\":\"2019-07-12T19:34:50.5\",\"ET\":47,\"Cause\":81,\"CLD\":{\"GCId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},\"CId\":{\"CId\":\"feb6d792-960d-4e1c-88b1-8f1e833016eb\",\"DId\":\"204\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Jordan Sample\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},{\"DT\":5,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"feb6d792-960d-4e1c-88b1-8f1e833016eb\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\"},{\"DT\":9,\"Id\":\"204\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"feb6d792-960d-4e1c-88b1-8f1e833016eb\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"6e42eaa6-5d59-4daf-bd02-e02aa89d76f7\",\"BridgeBId\":\"feb6d792-960d-4e1c-88b1-8f1e833016eb\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);

            // The 77390 pair closes the script, 283 ms after the ET 47. Both events share one
            // timestamp: DT 2 with an empty Id first, then DT 2 set to 204.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:34:50.7825571-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"77390\"},\"CId\":{\"CId\":\"77390\",\"DId\":\"204\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"DIds\":[{\"DT\":5,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"77390\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-07-12T15:34:50.7825571-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"77390\"},\"CId\":{\"CId\":\"77390\",\"DId\":\"204\",\"DPkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},\"DIds\":[{\"DT\":5,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"},{\"DT\":2,\"Id\":\"204\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"073178ce-37f3-419f-b001-7a1eb151c5ca\"}],\"FSCId\":\"77390\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Final checkpoint: every agent is expected back at LoggedIn with an empty inbox, the
            // same state as the first checkpoint. Each inbox item added along the way therefore
            // has to be gone by the end of the script.
            Assert.AreEqual(AgentStates.LoggedIn, ((Agent)fsAgent1).GetOverridingState());
            Assert.AreEqual(0, ((Agent)fsAgent1).Inbox.Items.Count);

            Assert.AreEqual(AgentStates.LoggedIn, ((Agent)fsAgent2).GetOverridingState());
            Assert.AreEqual(0, ((Agent)fsAgent2).Inbox.Items.Count);

            Assert.AreEqual(AgentStates.LoggedIn, ((Agent)fsAgent3).GetOverridingState());
            Assert.AreEqual(0, ((Agent)fsAgent3).Inbox.Items.Count);
        }
    }
}
