/*
 * Replays a recorded stream of JSON conversation events into the offboard analysis for node 2. At
 * fixed checkpoints it checks how two agents' overriding state, login flag, inbox size and
 * hold-initiator metadata change. Each InjectConversationEvent call feeds one event, and every
 * assertion reads the state built up by all earlier injections. Reordering, dropping or
 * duplicating an event therefore shifts the expected values at every later checkpoint. The events
 * are tied together by shared ids: one GUID global call id with two call legs, and two native call
 * ids, one per agent device. The agents, the node registration and the inject helper are fixture
 * members, not locals of the test.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using System;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        /// <summary>
        /// The scenario runs in six phases. First comes a per-device baseline with no call, then an
        /// outbound call on the first GUID id with its CallDetail burst, then a second leg bridged
        /// to it. Native call records then link both devices, two hold-and-release cycles start
        /// from each device in turn, and finally both native ids are torn down. NUnit runs all of
        /// this as one test, so a failure at an early checkpoint hides the later ones.
        /// </summary>
        [Test]
        public void MiVoiceConnectInternalBlindTransferFSInitiatedOutboundCall()
        {
            // Registers node 2. Every InjectConversationEvent below passes 2 as its node argument,
            // so changing the node id here means changing it in all of those calls too.
            UseNodeAs(2, "10.46.56.38", "", 0, 0);

            // Binds fsAgent1 to "9200" and "200". The events for this agent carry Id or DId "200",
            // either bare or inside a sip: URI, always together with the fc0eebac DevicePkey.
            // Those values and this binding must stay consistent.
            UseAgentAs(fsAgent1, "9200", "200");
            // Binds fsAgent2 to "9202" and "202". Its events carry Id or DId "202" with the
            // eb705dc5 DevicePkey, so any change here has to be mirrored in every event that names
            // device 202.
            UseAgentAs(fsAgent2, "9202", "202");

            // Baseline for device 202: an ET 22 and an ET 28 event at the same instant. Both have
            // empty CId, GCId and FSCId, so they are tied to the device only through DId and
            // DPkey.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:17:19.4356854Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // The ET 28 copy repeats the ET 22 fields. It also adds the device under DIds (DT 3,
            // empty DeviceCallid) and a single GRP entry, whose value differs from the one given
            // for device 200 below.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:17:19.4356854Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"a82b0fa3-c5d5-4f92-ba87-2e84526c113f\"]}", 2);

            // Same two-event baseline for device 200, about two seconds later, keyed by the
            // fc0eebac DevicePkey that belongs to fsAgent1.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:17:21.1916854Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // Its GRP entry is a different GUID from device 202's, and its DIds entry uses Id 200,
            // the value bound to fsAgent1.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:17:21.1916854Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"067eef2c-59eb-4f64-84e9-fc2fad8b56ad\"]}", 2);

            // Checkpoint after the baselines and before any call. Both agents are expected to be
            // logged in but UnavailableAndLoggedOn, with empty inboxes. The final checkpoint
            // returns to exactly these values.
            Assert.AreEqual(AgentStates.UnavailableAndLoggedOn, fsAgent1.GetOverridingState());
            Assert.IsTrue(fsAgent1.LoggedIn);
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);

            Assert.AreEqual(AgentStates.UnavailableAndLoggedOn, fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.LoggedIn);
            Assert.AreEqual(0, fsAgent2.Inbox.Items.Count);

            // Opens the first call. GCId and CId are both the 12c16dc1 GUID, and DIds pair device
            // 203 (carrying that GUID as its DeviceCallid) with device 200. Every non-native event
            // up to the bridge reuses this GCId, making it the common key across the CallDetail
            // burst and the second leg.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:01.0946854Z\",\"ET\":9,\"Cause\":64,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":8,\"Id\":\"203\",\"CLID\":\"\",\"DeviceCallid\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            // Three events for the same CId follow with identical DIds lists, differing only in T
            // and DS, which steps through 1, 3, then 16. Their T values carry no Z, unlike the
            // event before, so the stream mixes timestamp forms. The native events use a -04:00
            // offset, so 11:18:01-04:00 lines up with 15:18:01 in the Z form.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:01.398\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\" \",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // DS 3 step. Apart from T and DS it repeats the previous event field for field,
            // including the four DIds entries that all name device 200.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:01.558\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\" \",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // First native event (IsNative true). Its GCId, CId and FSCId are all 77831, a numeric
            // id separate from the GUID. It lists device 200 under DT 5 and DT 3, plus device 203
            // under DT 4. Every later native event on device 200's side reuses 77831, including
            // the second hold cycle and the final teardown.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-22T11:18:01.7848321-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"77831\"},\"CId\":{\"CId\":\"77831\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":4,\"Id\":\"203\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"77831\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // DS 16 ends the three-step sequence for this leg. The same 1, 3, 16 progression
            // recurs for the second leg.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.238\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\" \",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // Start of 24 ET 36 events with Cause 80. Each has one MI entry of CTSt CallDetail
            // whose CT holds a single XML element, written as JSON-escaped text with a utf-16
            // declaration. Their CId, DId and DIds Id are the GCId itself rather than a device id,
            // so none of them names device 200 or 202.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.3276692Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUriEmbedded />\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.3376697Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HistoryUrl />\"}],\"SS\":3}", 2);
            // One of the few CallDetail elements with a value: PhoneNumber is 200, fsAgent1's
            // device.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.3376697Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>200</PhoneNumber>\"}],\"SS\":3}", 2);
            // TicketId repeats the GCId GUID rather than carrying a separate value.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.3376697Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>12c16dc1-ac63-4f45-8167-392238d2afa6</TicketId>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.3386505Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PortDN />\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.3386505Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><OutboundCallType />\"}],\"SS\":3}", 2);
            // GlobalCallId also repeats the GCId GUID, restating the id that every event in this
            // burst already carries in CLD and CId.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.3386505Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>12c16dc1-ac63-4f45-8167-392238d2afa6</GlobalCallId>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.3396484Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Redirect />\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.3396484Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><MobilePhoneNumber />\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.3396484Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Email />\"}],\"SS\":3}", 2);
            // PFANI and the following ANI both carry 200, matching the device that the call events
            // list first.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.3406488Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>200</PFANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.3406488Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>200</ANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.3406488Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUri />\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.341651Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PreviewUrl />\"}],\"SS\":3}", 2);
            // PFDNIS and the following DNIS both carry 203, the device that the call events pair
            // with 200 in DIds.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.341651Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>203</PFDNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.3436491Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>203</DNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.3436491Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ScreenPopOnRinging />\"}],\"SS\":3}", 2);
            // PFCALLERNAME and the following CallerName carry the same caller name. After this
            // burst, the second-leg events show that name as the CLID of device 200, where earlier
            // events showed blank or fixed text.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.344649Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>F.200 L.200</PFCALLERNAME>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.344649Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>F.200 L.200</CallerName>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.344649Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackTimeReceived />\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.345651Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HuntGroup />\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.345651Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackPreferredDateTime />\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.345651Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><SecondaryGlobalCallId />\"}],\"SS\":3}", 2);
            // Last of the burst. Fifteen of the 24 elements are empty, including both global call
            // id elements here. Only PhoneNumber, TicketId, GlobalCallId, PFANI, ANI, PFDNIS,
            // DNIS, PFCALLERNAME and CallerName carry values.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:04.3466511Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"DIds\":[{\"DT\":3,\"Id\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PrimaryGlobalCallId />\"}],\"SS\":3}", 2);

            // Native 77831 again, now led by a DT 9 entry for device 200 instead of the DT 5 and
            // DT 3 pair. The list still ends with device 203 under DT 4.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-22T11:18:04.4026495-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"77831\"},\"CId\":{\"CId\":\"77831\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":9,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":4,\"Id\":\"203\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"77831\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Second leg: CId switches to the c5c9c184 GUID while GCId keeps the first GUID. DIds
            // tie device 200 to the first GUID and device 203 to the second, so this event is
            // where the two legs first share one global call.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:05.838\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"F.200 L.200\",\"DeviceCallid\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"203\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\"},{\"DT\":15,\"Id\":\"203\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"203\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // DS 3 for the second leg, mirroring the first leg's sequence with the same four-entry
            // DIds list.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:06.018\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"F.200 L.200\",\"DeviceCallid\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"203\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\"},{\"DT\":15,\"Id\":\"203\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"203\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // DS 16 for the second leg. Its DT 15 entry names device 200 with its DevicePkey,
            // where the previous two events named 203 in that slot.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:07.277\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"F.200 L.200\",\"DeviceCallid\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"203\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":9,\"Id\":\"203\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // After both legs reach DS 16, only fsAgent1 changes: it becomes AvailableAndLoggedOn
            // with one inbox item. fsAgent2, whose device has not appeared in any event since the
            // baseline, keeps its baseline values.
            Assert.AreEqual(AgentStates.AvailableAndLoggedOn, fsAgent1.GetOverridingState());
            Assert.IsTrue(fsAgent1.LoggedIn);
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);

            Assert.AreEqual(AgentStates.UnavailableAndLoggedOn, fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.LoggedIn);
            Assert.AreEqual(0, fsAgent2.Inbox.Items.Count);

            // ET 46 sets BridgeAId to the first GUID and BridgeBId to the second, pairing the two
            // legs explicitly; DS here is 15. The DT 9 entry now carries the second GUID as its
            // DeviceCallid.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:07.298\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\",\"DId\":\"203\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"203\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\"},{\"DT\":15,\"Id\":\"203\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"203\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\"}],\"DS\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"BridgeBId\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // DS 6 event whose DIds add a DT 10 entry for device 203 on the second GUID. The next
            // event, with DS 9, drops that entry again.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:20.758\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"F.200 L.200\",\"DeviceCallid\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"203\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\"},{\"DT\":15,\"Id\":\"203\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"203\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},{\"DT\":10,\"Id\":\"203\",\"DeviceCallid\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\"}],\"DS\":6,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:24.417\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"F.200 L.200\",\"DeviceCallid\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"203\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\"},{\"DT\":15,\"Id\":\"203\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"203\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // ET 47 with Cause 81 repeats the same bridge pair with DS 5. No assertion runs
            // between the bridge events and the native records below, so only their combined
            // effect is checked at the next checkpoint.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:24.438\",\"ET\":47,\"Cause\":81,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\",\"DId\":\"203\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"203\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\"},{\"DT\":15,\"Id\":\"203\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"203\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"BridgeBId\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // ET 1 with Cause 123, one per leg, second GUID first. Each sets FSCId to its own CId,
            // unlike the earlier GUID events whose FSCId was empty. The event for the first GUID
            // lists device 200 twice under DT 5.
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:24.69Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\"},\"CId\":{\"CId\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\",\"DId\":\"203\"},\"FSCId\":\"c5c9c184-0eca-4e9e-83e7-6a4b2d163692\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-05-22T15:18:24.69Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\"},\"CId\":{\"CId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"12c16dc1-ac63-4f45-8167-392238d2afa6\",\"SS\":3}", 2);

            // Native 78223 appears for device 202 with the eb705dc5 key, the first event since the
            // baseline to name fsAgent2's device. Its DIds put 203 in the same DT 4 slot that
            // 77831 used at the start.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-22T11:18:24.5531024-04:00\",\"ET\":4,\"Cause\":116,\"CLD\":{\"GCId\":\"78223\"},\"CId\":{\"CId\":\"78223\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"203\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"78223\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // ET 14 on 77831 with a single DT 15 entry for device 200.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-22T11:18:24.6536306-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"77831\"},\"CId\":{\"CId\":\"77831\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77831\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Another ET 4 on 77831, but now DIds name device 202 under DT 5 and DT 3, and put
            // device 200 in the DT 4 slot that 203 held. From here on, both native ids carry the
            // same pair of devices, 202 and 200.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-22T11:18:24.6536306-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"77831\"},\"CId\":{\"CId\":\"77831\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77831\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // ET 6 on 78223 and then on 77831, both with identical DIds: 202 as DT 9 and DT 5, and
            // 200 as DT 4.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-22T11:18:26.2786391-04:00\",\"ET\":6,\"Cause\":116,\"CLD\":{\"GCId\":\"78223\"},\"CId\":{\"CId\":\"78223\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":9,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"78223\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-22T11:18:26.3796395-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"77831\"},\"CId\":{\"CId\":\"77831\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":9,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77831\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // fsAgent1 is expected unchanged since the previous checkpoint, so the native records
            // on 77831 add no second item to its inbox.
            Assert.AreEqual(AgentStates.AvailableAndLoggedOn, fsAgent1.GetOverridingState());
            Assert.IsTrue(fsAgent1.LoggedIn);
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);

            // fsAgent2 now reports Available rather than AvailableAndLoggedOn, so the two agents
            // differ in state even though each holds one item.
            Assert.AreEqual(AgentStates.Available, fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.LoggedIn);
            // fsAgent2's single item appears in this stretch. The only events here naming device
            // 202 are the native ones on 78223 and 77831.
            Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);

            // ET 8 with Cause 131 on 78223, injected twice with the same DIds entry for device 202
            // (DT 10). The first copy uses DId 202 and eb705dc5, the second DId 200 and fc0eebac,
            // so each agent's device gets its own copy. The later ET 13 and ET 8 pairs follow the
            // same two-copy pattern.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-22T11:18:53.2763148-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"78223\"},\"CId\":{\"CId\":\"78223\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":10,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"78223\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-22T11:18:53.2763148-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"78223\"},\"CId\":{\"CId\":\"78223\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":10,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"78223\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Parses the ClientInfo XML of fsAgent1's first inbox item into key/value data and
            // reads HoldInitiatorHeldDevice. The expected value is fsAgent2's line URI, since the
            // pair above names device 202. Items[0] relies on the count of one asserted at the
            // previous checkpoint; the last argument is a label passed to the helper.
            Helper.AssertHoldInitiator(ConvMetadata.CreateKeyValueDataFromXMLData(fsAgent1.Inbox.Items[0].ClientInfo)["HoldInitiatorHeldDevice"], fsAgent2.Employee.LineUri, "Agent 2");
            // fsAgent2's item must carry the same initiator, so a single hold is expected to be
            // reflected in both inboxes.
            Helper.AssertHoldInitiator(ConvMetadata.CreateKeyValueDataFromXMLData(fsAgent2.Inbox.Items[0].ClientInfo)["HoldInitiatorHeldDevice"], fsAgent2.Employee.LineUri, "Agent 2");

            // With the hold in place, fsAgent1 reports HoldAndTalking and fsAgent2 reports
            // OutboundNotAnswered. Both inbox counts stay at one, so the hold changes state
            // without adding items.
            Assert.AreEqual(AgentStates.HoldAndTalking, fsAgent1.GetOverridingState());
            Assert.IsTrue(fsAgent1.LoggedIn);
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);

            Assert.AreEqual(AgentStates.OutboundNotAnswered, fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.LoggedIn);
            Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);

            // ET 13 pair on 78223, injected from each device's side as with the ET 8 pair, with
            // device 202 under DT 14.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-22T11:19:11.5976648-04:00\",\"ET\":13,\"Cause\":131,\"CLD\":{\"GCId\":\"78223\"},\"CId\":{\"CId\":\"78223\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":14,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"78223\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-22T11:19:11.5976648-04:00\",\"ET\":13,\"Cause\":131,\"CLD\":{\"GCId\":\"78223\"},\"CId\":{\"CId\":\"78223\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":14,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"78223\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // After the ET 13 pair the HoldInitiatorHeldDevice key is gone from both items.
            // ContainsKey is used so that absence is tested without reading a value.
            Assert.IsTrue(!(ConvMetadata.CreateKeyValueDataFromXMLData(fsAgent1.Inbox.Items[0].ClientInfo).ContainsKey("HoldInitiatorHeldDevice")));
            Assert.IsTrue(!(ConvMetadata.CreateKeyValueDataFromXMLData(fsAgent2.Inbox.Items[0].ClientInfo).ContainsKey("HoldInitiatorHeldDevice")));

            // States and counts return exactly to the pre-hold checkpoint, so the hold and its
            // release leave nothing behind in state or inbox size.
            Assert.AreEqual(AgentStates.AvailableAndLoggedOn, fsAgent1.GetOverridingState());
            Assert.IsTrue(fsAgent1.LoggedIn);
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);

            Assert.AreEqual(AgentStates.Available, fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.LoggedIn);
            Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);

            // Second cycle, mirrored: ET 8 on 77831 with device 200 under DT 10, injected from
            // device 200's side and then device 202's. The expected initiator therefore follows
            // the device named in DIds and is not carried over from the first cycle.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-22T11:19:23.8818926-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"77831\"},\"CId\":{\"CId\":\"77831\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":10,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77831\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-22T11:19:23.8818926-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"77831\"},\"CId\":{\"CId\":\"77831\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":10,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77831\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Both items again share one initiator, now fsAgent1's line URI.
            Helper.AssertHoldInitiator(ConvMetadata.CreateKeyValueDataFromXMLData(fsAgent1.Inbox.Items[0].ClientInfo)["HoldInitiatorHeldDevice"], fsAgent1.Employee.LineUri, "Agent 1");
            Helper.AssertHoldInitiator(ConvMetadata.CreateKeyValueDataFromXMLData(fsAgent2.Inbox.Items[0].ClientInfo)["HoldInitiatorHeldDevice"], fsAgent1.Employee.LineUri, "Agent 1");

            // Same state pair as in the first cycle: which device held does not change
            // HoldAndTalking for fsAgent1 or OutboundNotAnswered for fsAgent2.
            Assert.AreEqual(AgentStates.HoldAndTalking, fsAgent1.GetOverridingState());
            Assert.IsTrue(fsAgent1.LoggedIn);
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);

            Assert.AreEqual(AgentStates.OutboundNotAnswered, fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.LoggedIn);
            Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);

            // ET 13 pair on 77831 releases the second hold, with DT 14 for device 200 and the same
            // two-copy injection.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-22T11:19:41.0332516-04:00\",\"ET\":13,\"Cause\":131,\"CLD\":{\"GCId\":\"77831\"},\"CId\":{\"CId\":\"77831\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":14,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77831\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-22T11:19:41.0332516-04:00\",\"ET\":13,\"Cause\":131,\"CLD\":{\"GCId\":\"77831\"},\"CId\":{\"CId\":\"77831\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":14,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77831\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // The key is removed again from both items, exactly as after the first release.
            Assert.IsTrue(!(ConvMetadata.CreateKeyValueDataFromXMLData(fsAgent1.Inbox.Items[0].ClientInfo).ContainsKey("HoldInitiatorHeldDevice")));
            Assert.IsTrue(!(ConvMetadata.CreateKeyValueDataFromXMLData(fsAgent2.Inbox.Items[0].ClientInfo).ContainsKey("HoldInitiatorHeldDevice")));

            // Back to the pre-hold states a second time, with one item in each inbox.
            Assert.AreEqual(AgentStates.AvailableAndLoggedOn, fsAgent1.GetOverridingState());
            Assert.IsTrue(fsAgent1.LoggedIn);
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);

            Assert.AreEqual(AgentStates.Available, fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.LoggedIn);
            Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);

            // Teardown of 77831: two ET 1 events at the same instant with Cause 77. They are
            // identical except that the DT 2 entry is blank in the first and names device 200,
            // with its DevicePkey, in the second.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-22T11:19:53.5295531-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"77831\"},\"CId\":{\"CId\":\"77831\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"77831\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-22T11:19:53.5295531-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"77831\"},\"CId\":{\"CId\":\"77831\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":2,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77831\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Matching ET 1 pair for 78223 and device 202, with Cause 116 as on its earlier native
            // events, again blank in the DT 2 entry first and filled second.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-22T11:19:53.6308056-04:00\",\"ET\":1,\"Cause\":116,\"CLD\":{\"GCId\":\"78223\"},\"CId\":{\"CId\":\"78223\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"78223\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-22T11:19:53.6308056-04:00\",\"ET\":1,\"Cause\":116,\"CLD\":{\"GCId\":\"78223\"},\"CId\":{\"CId\":\"78223\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":2,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"78223\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // The final checkpoint equals the opening baseline: both agents UnavailableAndLoggedOn
            // and still logged in. The items added during the call are expected to be gone once
            // both native ids end.
            Assert.AreEqual(AgentStates.UnavailableAndLoggedOn, fsAgent1.GetOverridingState());
            Assert.IsTrue(fsAgent1.LoggedIn);
            // fsAgent1's inbox count drops from one to zero while LoggedIn stays true, so ending
            // the call does not log the agent off.
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);

            Assert.AreEqual(AgentStates.UnavailableAndLoggedOn, fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.LoggedIn);
            // fsAgent2's inbox likewise drops from one to zero, matching the count checked before
            // any call began.
            Assert.AreEqual(0, fsAgent2.Inbox.Items.Count);
        }
    }
}
