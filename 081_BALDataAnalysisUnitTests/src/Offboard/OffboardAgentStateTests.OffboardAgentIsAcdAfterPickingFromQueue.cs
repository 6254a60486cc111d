/*
 * Drives one queued call through the event pipeline as a fixed script and checks the agent states
 * it produces. The script sets up node 2, agents 9000 and 5002, and queue 1202, then injects JSON
 * conversation events in the order written. Every call passes node 2, so all events land on the
 * same configured node. Assertions between groups of events read each agent's overriding state at
 * that exact point. Moving, removing or reordering events therefore changes what each assertion
 * observes. By the end, 9000 is expected in wrap-up and 5002 back in ACD, both with empty inboxes.
 */
using System;
using System.Linq;

using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration;
using jaltaRen.UnitTests.Common;

using NUnit.Framework;
using Rhino.Mocks;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        /// <summary>
        /// One scripted scenario. Agent 9000 calls queue 1202 and the call is delivered to agent
        /// 5002, who has been put into ACD. The test checks 5002 is ACD before the call, 9000 is
        /// ringing once the queue leg appears, 5002 is talking after the bridge, and after teardown
        /// 9000 is in wrap-up and 5002 is ACD again. Timestamps in the events do not always
        /// increase, so the injection order drives the outcome, not sorted T values.
        /// </summary>
        [Test]
        public void OffboardAgentIsAcdAfterPickingFromQueue()
        {
            // Registers node 2, the same value passed as the second argument of every
            // InjectConversationEvent call below and looked up as media "2" further down. The
            // empty string and the two zeros are passed as given.
            UseNodeAs(2, "10.47.32.159", "", 0, 0);
            // Binds fsAgent1 to id 9000. That id appears as device Id, DId and CLID values
            // throughout the events below, which is how those events reach this agent.
            UseAgentAs(fsAgent1, "9000", "9000");
            // Binds fsAgent4 to id 5002. It receives the call once the queue hands it on, and it
            // is the agent put into ACD before the call starts.
            UseAgentAs(fsAgent4, "5002", "5002");
            // Binds fsQueue2 to 1202. The events address the queue by that bare id in DIds entries
            // and DId fields, and as the CLID of 9000's entries once the call is under way.
            UseQueueAs(fsQueue2, "1202", "1202");

            // First of a pair for agent 9000's device: ET 22 with an empty global call id and no
            // DIds list. No call exists yet, so these events concern the agent rather than a
            // conversation.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:17:36.8077774Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:9000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2
            );

            // Same T as the previous event but ET 28. It adds one DIds entry for 9000's own device
            // and a GRP array holding a single group id. The next pair repeats this shape for 5002
            // with a different group id.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:17:36.8077774Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:9000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:9000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"d6dd31a4-e437-4217-9983-c920a45f3b5d\"]}", 2
            );

            // The ET 22 half of 5002's pair, built exactly like the one for 9000.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:17:59.1987774Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:5002@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2
            );

            // The ET 28 half of 5002's pair, carrying its own single GRP id.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:17:59.1987774Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:5002@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:5002@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"cf18f0a2-30f2-4de9-b403-d41bf6196896\"]}", 2
            );

            // Both agents must be logged in after just the two ET 22/ET 28 pairs, before any call
            // traffic. The later state checks build on this starting point.
            Assert.IsTrue(fsAgent1.LoggedIn);
            Assert.IsTrue(fsAgent4.LoggedIn);

            // Looks up, from mStats, the code keyed "-1" at the site of media 2. The next event
            // needs that entry's real primary key, which is not known when the literal is written.
            var code = mStats.GetMKBCode("-1", mStats.GetMedia("2").FKSite);

            // ET 24 for 5002 only. Replace swaps the placeholder GUID in the MKB field for
            // code.PKey.ToString(), so the event carries the key of the entry mStats just
            // returned. 9000 gets no such event.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:19:47.8777774Z\",\"ET\":24,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:5002@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:5002@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"MKB\":\"e2ea352d-cafc-4906-8dd2-a67dccd30c0f\"}".Replace("e2ea352d-cafc-4906-8dd2-a67dccd30c0f", code.PKey.ToString()), 2
            );

            // After that single event, 5002 must report ACD. 9000 is not checked here.
            Assert.AreEqual(AgentStates.ACD, fsAgent4.GetOverridingState());

            // First event tied to call id 917fe2aa-…: ET 9, Cause 64. DIds pairs 9000's device
            // with queue 1202, and the queue entry's CLID and DeviceCallid both equal the call id.
            // Every later event shares this id as CLD.GCId, except the IsNative ones.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:00.1767774Z\",\"ET\":9,\"Cause\":64,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"sip:9000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:9000@10.47.32.159\",\"CLID\":\"\"},{\"DT\":8,\"Id\":\"1202\",\"CLID\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DeviceCallid\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"}],\"FSCId\":\"\",\"SS\":3}", 2
            );

            // ET 21 on the same call with DS 1. DIds lists 9000 in four DT roles, and the DT 4
            // entry has 1202 as its CLID. T has no zone suffix, unlike the Z-suffixed events
            // before it.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:02.608\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"9000\",\"CLID\":\"1202\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},{\"DT\":15,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"9000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}", 2
            );

            // ET 10 on the same call. It matches the previous event except DS is 3 instead of 1
            // and the CLID text changes.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:02.648\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"9000\",\"CLID\":\"1202\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"Jordan Miles\",\"DeviceCallid\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},{\"DT\":15,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"9000\",\"CLID\":\"Jordan Miles\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}", 2
            );

            // IsNative event with its own id 3289 as GCId, CId and FSCId, not the call's GUID. Its
            // T is written with a -04:00 offset. 12:20:02.77-04:00 is 16:20:02.77Z, which falls
            // between the previous event (16:20:02.648) and the next one (16:20:08.868).
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2016-07-26T12:20:02.7708577-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"3289\"},\"CId\":{\"CId\":\"3289\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"3289\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2
            );

            // ET 6 with DS 16. It includes a DT 16 entry whose Id is empty, and every DIds entry
            // carries the call id as DeviceCallid.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:08.868\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"Jordan Miles\",\"DeviceCallid\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},{\"DT\":4,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},{\"DT\":16,\"Id\":\"\",\"DeviceCallid\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},{\"DT\":15,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2
            );

            // No ET member appears in this event; the other fields follow the ET 21/10 shape, with
            // DS 5 and 1202 as CLID of 9000's DT 5 and DT 9 entries.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:08.888\",\"Cause\":77,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"9000\",\"CLID\":\"Jordan Miles\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"1202\",\"DeviceCallid\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},{\"DT\":15,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"9000\",\"CLID\":\"1202\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}", 2
            );

            // First ET 36 event. DId is the queue 1202, and the MI array holds one CallDetail item
            // whose CT is an XML fragment. In source, \\\" becomes \" in the string, which JSON
            // reads as ", so the XML declaration arrives with normal quotes.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.0182849Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUriEmbedded />\"}],\"SS\":3}", 2
            );

            // The check sits right after the first queue-side ET 36 event and before the IsACD
            // event that follows. At this point 9000 must be Ringing.
            Assert.AreEqual(AgentStates.Ringing, fsAgent1.GetOverridingState());

            // ET 12 with IsACD true. T is 16:20:09.008, earlier than the previous event's 09.018,
            // yet it is injected after it. The DT 5 and DT 9 entries now name 1202, and the DT 15
            // Id is a path-style string rather than a bare id.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.008\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"9000\",\"CLID\":\"Jordan Miles\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"1202\",\"CLID\":\"1202\",\"DeviceCallid\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},{\"DT\":15,\"Id\":\"sofia/internal/1202@10.47.26.30\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"1202\",\"CLID\":\"1202\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}", 2
            );

            // Starts a run of ET 36 events that are identical apart from T and the one XML element
            // inside CT. Many elements are empty; a few carry 9000, 1202 or the call id. Every one
            // addresses queue 1202 with the same call id.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.039286Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HistoryUrl />\"}],\"SS\":3}", 2
            );

            // One of the run's non-empty elements: its value is 9000, the calling agent's id.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.040287Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>9000</PhoneNumber>\"}],\"SS\":3}", 2
            );

            // This element's value is the call id itself, the same GUID used as GCId and CId.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.040287Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>917fe2aa-a8a5-46cc-a681-923d42cf21b1</TicketId>\"}],\"SS\":3}", 2
            );

            // Another empty element; it still goes through the same MI/CallDetail path as the
            // non-empty ones.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.040287Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PortDN />\"}],\"SS\":3}", 2
            );

            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.0412865Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><OutboundCallType />\"}],\"SS\":3}", 2
            );

            // Carries the call id again, this time inside a differently named element.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.0412865Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>917fe2aa-a8a5-46cc-a681-923d42cf21b1</GlobalCallId>\"}],\"SS\":3}", 2
            );

            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.0412865Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Redirect />\"}],\"SS\":3}", 2
            );

            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.0412865Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><MobilePhoneNumber />\"}],\"SS\":3}", 2
            );

            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.0422871Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Email />\"}],\"SS\":3}", 2
            );

            // Value 9000 again, the calling agent's id, as in the ANI element two events later.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.0422871Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>9000</PFANI>\"}],\"SS\":3}", 2
            );

            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.0432867Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>9000</ANI>\"}],\"SS\":3}", 2
            );

            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.0432867Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUri />\"}],\"SS\":3}", 2
            );

            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.0432867Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PreviewUrl />\"}],\"SS\":3}", 2
            );

            // Value 1202, the queue id; the DNIS element that follows carries the same value.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.0442873Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>1202</PFDNIS>\"}],\"SS\":3}", 2
            );

            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.0462875Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>1202</DNIS>\"}],\"SS\":3}", 2
            );

            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.0473411Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ScreenPopOnRinging />\"}],\"SS\":3}", 2
            );

            // Carries a caller-name text rather than an id; the next event repeats the same text
            // under another element name.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.0473411Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Jordan 9000</PFCALLERNAME>\"}],\"SS\":3}", 2
            );

            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.0473411Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Jordan 9000</CallerName>\"}],\"SS\":3}", 2
            );

            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.0473411Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackTimeReceived />\"}],\"SS\":3}", 2
            );

            // The run continues with empty elements up to the final ET 36 event.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.0482876Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HuntGroup />\"}],\"SS\":3}", 2
            );

            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.0482876Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackPreferredDateTime />\"}],\"SS\":3}", 2
            );

            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.0482876Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><SecondaryGlobalCallId />\"}],\"SS\":3}", 2
            );

            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.0482876Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":3,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PrimaryGlobalCallId />\"}],\"SS\":3}", 2
            );

            // ET 12, Cause 77, on the queue's DId. DIds holds two identical DT 13 entries for
            // 1202. FSCId now equals the call id, where earlier events for this call left it
            // empty.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:09.2992876Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":13,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":13,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"SS\":3}", 2
            );

            // IsNative ET 6 for 3289. 12:20:09.033-04:00 is 16:20:09.033Z, earlier than the
            // 09.299Z event just injected. This is another point where injection order and T order
            // differ.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2016-07-26T12:20:09.0333053-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"3289\"},\"CId\":{\"CId\":\"3289\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":9,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"3289\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2
            );

            // ET 9 on 5002's device, marking the call's move from the queue toward the second
            // agent. The first DIds entry has no Id member at all. The DT 4 entry names 9000.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:18.8233053Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"sip:5002@10.47.32.159\"},\"DIds\":[{\"DT\":9,\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"SS\":3}", 2
            );

            // ET 3, Cause 20, on the queue's DId. DIds pairs 1202 in DT 13 with 5002 in DT 5, and
            // FSCId is again the call id.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:19.0733053Z\",\"ET\":3,\"Cause\":20,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"1202\"},\"DIds\":[{\"DT\":13,\"Id\":\"1202\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"SS\":3}", 2
            );

            // The second leg appears. CId switches to b7395e35-… while CLD.GCId stays the original
            // call id, which ties both legs to one conversation. DS is 1 and IsACD is true; 9000's
            // entry keeps the first id as DeviceCallid.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:19.308\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"b7395e35-d43c-4869-9589-27060c2708d0\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"9000\",\"CLID\":\"Jordan Miles\",\"DeviceCallid\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},{\"DT\":5,\"Id\":\"5002\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"b7395e35-d43c-4869-9589-27060c2708d0\"},{\"DT\":15,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"5002\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}", 2
            );

            // Same second leg with DS 3 and a caller-name CLID for 5002. IsACD is absent here,
            // unlike the event before it.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:19.448\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"b7395e35-d43c-4869-9589-27060c2708d0\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"9000\",\"CLID\":\"Jordan Miles\",\"DeviceCallid\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},{\"DT\":5,\"Id\":\"5002\",\"CLID\":\"Casey Brooks\",\"DeviceCallid\":\"b7395e35-d43c-4869-9589-27060c2708d0\"},{\"DT\":15,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"5002\",\"CLID\":\"Casey Brooks\",\"DeviceCallid\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}", 2
            );

            // IsNative ET 4 for a second native id, 3290, on 5002's device, with 9000 as the DT 4
            // entry. Its -04:00 time is 16:20:19.436Z, which falls between its neighbours.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2016-07-26T12:20:19.4360789-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"3290\"},\"CId\":{\"CId\":\"3290\",\"DId\":\"5002\"},\"DIds\":[{\"DT\":5,\"Id\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"3290\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2
            );

            // ET 6 with DS 16, now addressed to 5002. Its DT 16 entry carries 1202 as Id, where
            // the earlier DS 16 event had an empty Id.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:31.928\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"5002\"},\"DIds\":[{\"DT\":5,\"Id\":\"5002\",\"CLID\":\"Casey Brooks\",\"DeviceCallid\":\"b7395e35-d43c-4869-9589-27060c2708d0\"},{\"DT\":4,\"Id\":\"9000\",\"CLID\":\"Jordan Miles\",\"DeviceCallid\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},{\"DT\":16,\"Id\":\"1202\",\"DeviceCallid\":\"b7395e35-d43c-4869-9589-27060c2708d0\"},{\"DT\":15,\"Id\":\"9000\",\"CLID\":\"Jordan Miles\",\"DeviceCallid\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2
            );

            // ET 46 with DS 15. It is the first event to carry BridgeAId and BridgeBId, set to the
            // first and second leg ids. The next two events repeat it with ET 47/DS 5 and then ET
            // 46/DS 15 again.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:31.948\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"9000\",\"CLID\":\"Jordan Miles\",\"DeviceCallid\":\"b7395e35-d43c-4869-9589-27060c2708d0\"},{\"DT\":5,\"Id\":\"5002\",\"CLID\":\"Casey Brooks\",\"DeviceCallid\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},{\"DT\":15,\"Id\":\"sofia/internal/1202@10.47.26.30\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"1202\",\"CLID\":\"Casey Brooks\",\"DeviceCallid\":\"b7395e35-d43c-4869-9589-27060c2708d0\"}],\"DS\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"BridgeBId\":\"b7395e35-d43c-4869-9589-27060c2708d0\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}", 2
            );

            // ET 47 counterpart with DS 5; all other fields, including both bridge ids, match the
            // event before.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:31.968\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"9000\",\"CLID\":\"Jordan Miles\",\"DeviceCallid\":\"b7395e35-d43c-4869-9589-27060c2708d0\"},{\"DT\":5,\"Id\":\"5002\",\"CLID\":\"Casey Brooks\",\"DeviceCallid\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},{\"DT\":15,\"Id\":\"sofia/internal/1202@10.47.26.30\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"1202\",\"CLID\":\"Casey Brooks\",\"DeviceCallid\":\"b7395e35-d43c-4869-9589-27060c2708d0\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"BridgeBId\":\"b7395e35-d43c-4869-9589-27060c2708d0\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}", 2
            );

            // Repeats the ET 46/DS 15 event exactly apart from T. The 5002 state check below comes
            // after this repeat.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:20:31.988\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"9000\",\"CLID\":\"Jordan Miles\",\"DeviceCallid\":\"b7395e35-d43c-4869-9589-27060c2708d0\"},{\"DT\":5,\"Id\":\"5002\",\"CLID\":\"Casey Brooks\",\"DeviceCallid\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},{\"DT\":15,\"Id\":\"sofia/internal/1202@10.47.26.30\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"1202\",\"CLID\":\"Casey Brooks\",\"DeviceCallid\":\"b7395e35-d43c-4869-9589-27060c2708d0\"}],\"DS\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"BridgeBId\":\"b7395e35-d43c-4869-9589-27060c2708d0\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}", 2
            );

            // IsNative ET 6 for 3290, the last event before 5002's state is checked.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2016-07-26T12:20:32.0580405-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"3290\"},\"CId\":{\"CId\":\"3290\",\"DId\":\"5002\"},\"DIds\":[{\"DT\":9,\"Id\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"3290\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2
            );

            // Once the legs are bridged, 5002 must report Talking. This is the only Talking check
            // in the scenario.
            Assert.AreEqual(AgentStates.Talking, fsAgent4.GetOverridingState());

            // ET 47 stamped 16:22:11.888, yet injected before the ET 1 events stamped 16:22:09.73.
            // Their effect on state follows this written order.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:22:11.888\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"9000\",\"CLID\":\"Jordan Miles\",\"DeviceCallid\":\"b7395e35-d43c-4869-9589-27060c2708d0\"},{\"DT\":5,\"Id\":\"5002\",\"CLID\":\"Casey Brooks\",\"DeviceCallid\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},{\"DT\":15,\"Id\":\"sofia/internal/1202@10.47.26.30\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"1202\",\"CLID\":\"Casey Brooks\",\"DeviceCallid\":\"b7395e35-d43c-4869-9589-27060c2708d0\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"BridgeBId\":\"b7395e35-d43c-4869-9589-27060c2708d0\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}", 2
            );

            // ET 1, Cause 123, on 9000's device with FSCId set to the call id. No DIds list is
            // sent.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:22:09.7303465Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"sip:9000@10.47.32.159\"},\"FSCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"SS\":3}", 2
            );

            // Same as the previous event but for 5002's device, and FSCId is empty instead of the
            // call id.
            InjectConversationEvent(
                "{\"T\":\"2016-07-26T16:22:09.7303465Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\"},\"CId\":{\"CId\":\"917fe2aa-a8a5-46cc-a681-923d42cf21b1\",\"DId\":\"sip:5002@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2
            );

            // IsNative ET 1, Cause 105, for 3289. DIds pairs 9000 in DT 5 with 9000 in DT 2.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2016-07-26T12:22:11.9787081-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"3289\"},\"CId\":{\"CId\":\"3289\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"3289\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2
            );

            // IsNative ET 1 for 3290. Its DT 2 entry names 9000, not 5002.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2016-07-26T12:22:12.0796641-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"3290\"},\"CId\":{\"CId\":\"3290\",\"DId\":\"5002\"},\"DIds\":[{\"DT\":5,\"Id\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"3290\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2
            );

            // A second IsNative ET 1 for 3290, now with 5002 as the DT 2 entry. It is the last
            // event before the final checks.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2016-07-26T12:22:12.2817228-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"3290\"},\"CId\":{\"CId\":\"3290\",\"DId\":\"5002\"},\"DIds\":[{\"DT\":5,\"Id\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"3290\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2
            );

            // After teardown, the calling agent 9000 must be in WrapUp, not back to idle or ACD.
            Assert.AreEqual(AgentStates.WrapUp, fsAgent1.GetOverridingState());
            // No inbox items may remain for 9000 once every event for both legs has been
            // processed.
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);
            // 5002 returns to ACD, the state it held before the call, rather than WrapUp.
            Assert.AreEqual(AgentStates.ACD, fsAgent4.GetOverridingState());
            // Like 9000, 5002 must end with an empty inbox, so the bridged second leg leaves
            // nothing behind.
            Assert.AreEqual(0, fsAgent4.Inbox.Items.Count);
        }
    }
}
