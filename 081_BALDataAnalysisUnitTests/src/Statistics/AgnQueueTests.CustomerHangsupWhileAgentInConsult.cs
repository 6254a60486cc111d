/*
 * Replays 51 recorded conversation events, each a JSON string, through InjectConversationEvent,
 * then checks the agent and queue statistics that result. The events run in timestamp order and
 * follow one device at first, then three call ids that are linked through the GCId, CId,
 * DeviceCallid and Bridge fields. After the last event the test reads the agent interval for one
 * fixed time slice and checks its ACD, outbound and non-ACD counts and the queue's external ACD
 * count. It ends by flushing mStats and turns any exception from that flush into an assertion
 * failure.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    [TestFixture]
    public partial class AgnQueueTests : jaltaRen.UnitTests.Common.OffboardTesterBase
    {
        /// <summary>
        /// The Ignore attribute makes NUnit skip this test, so the assertions below do not run in a
        /// normal test run. Before you change the expected counts, remove the attribute locally and
        /// run the test.
        /// </summary>
        [Test]
        [Ignore("Timing Problems with async generation of the statistics. This must be rewritten")]
        public void CustomerHangsupWhileAgentInConsultWithExtension()
        {
            // This is set before the first event is injected, so any handling of the events that
            // reads the flag already sees true. If you move it below the injections, the earlier
            // events may be handled with the old setting.
            fsQueue1.IsWrapUpTimeEnabled = true;
            // The opening event has an empty GCId and names only the sip:1506 device. It sets up
            // device state before any call exists. Every injection in this method passes 2 as the
            // second argument.
            string tempLine1 = "{\"T\":\"2015-07-17T04:00:00.1656797Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:1506@10.47.12.61\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:1506@10.47.12.61\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}";
            InjectConversationEvent(tempLine1, 2);
            // This line and the next have the same shape and no DIds list. They differ only in
            // their timestamps, which are five minutes apart, so both reach the handler as
            // separate events.
            string tempLine2 = "{\"T\":\"2015-07-17T13:20:03.6441953Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.12.61\"},\"SS\":3}";
            InjectConversationEvent(tempLine2, 2);
            string tempLine3 = "{\"T\":\"2015-07-17T13:25:03.6793516Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.12.61\"},\"SS\":3}";
            InjectConversationEvent(tempLine3, 2);
            // This event and the next share one timestamp and both concern the sip:2000 device.
            // Their order in the code is the only thing that orders them, so keep this one first.
            string tempLine4 = "{\"T\":\"2015-07-17T13:28:04.1933516Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.12.61\"},\"FSCId\":\"\",\"SS\":3}";
            InjectConversationEvent(tempLine4, 2);
            string tempLine5 = "{\"T\":\"2015-07-17T13:28:04.1933516Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.12.61\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.12.61\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"2508\",\"2300\"]}";
            InjectConversationEvent(tempLine5, 2);
            // This is the first event with a non-empty GCId. That id is reused as CLD, CId and
            // DeviceCallid in most of the events that follow, and it is what ties them to a single
            // call.
            string tempLine6 = "{\"T\":\"2015-07-17T13:28:29.76\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine6, 2);
            // This has the same timestamp and DIds list as the previous event and differs only in
            // ET and DS. Any handler that orders by timestamp alone therefore relies on the order
            // of injection here.
            string tempLine7 = "{\"T\":\"2015-07-17T13:28:29.76\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine7, 2);
            // Unlike its neighbours, this JSON has no ET key at all and adds an empty
            // ConferenceID. The handler must cope with the missing key, because the rest of the
            // sequence depends on this event being accepted.
            string tempLine8 = "{\"T\":\"2015-07-17T13:28:29.76\",\"Cause\":77,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\",\"ConferenceID\":\"\"}";
            InjectConversationEvent(tempLine8, 2);
            // The timestamp moves on by 40 ms. The DS value then steps through 4, 5, 5, 3 and 5
            // over this line and the next four, all on the same call id.
            string tempLine9 = "{\"T\":\"2015-07-17T13:28:29.8\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine9, 2);
            // In this event the DIds entries come in a different order, with the DT 5 entry first,
            // and a DT 16 entry that has no CLID takes the place of the DT 9 entry. Code that
            // reads DIds by position rather than by DT would get different parties here.
            string tempLine10 = "{\"T\":\"2015-07-17T13:28:29.8\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":16,\"Id\":\"\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"}],\"DS\":5,\"CD\":1,\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3}";
            InjectConversationEvent(tempLine10, 2);
            // This has the same timestamp and the same DS value as the previous event but the
            // other DIds layout. Both arrive, so duplicate-looking state reports on one call must
            // be tolerated.
            string tempLine11 = "{\"T\":\"2015-07-17T13:28:29.8\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine11, 2);
            // This is a later report at .84 on the same call, with DS back at 3, just before the
            // matching report with DS 5 on the next line.
            string tempLine12 = "{\"T\":\"2015-07-17T13:28:29.84\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine12, 2);
            // This carries the same timestamp as the previous event. With DS 5 it closes the run
            // of reports between 13:28:29.76 and 13:28:29.84.
            string tempLine13 = "{\"T\":\"2015-07-17T13:28:29.84\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine13, 2);
            // This starts nine consecutive events with ET 36. Each one carries one MI entry whose
            // CT is an XML declaration followed by a single element. In C#, \\\" writes \" into
            // the JSON text, and JSON turns that back into a plain quote inside CT.
            string tempLine14 = "{\"T\":\"2015-07-17T13:28:29.9557188Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>891c0f4e-a9b7-421a-8473-1f52f4af1eab</GlobalCallId>\"}],\"SS\":3}";
            InjectConversationEvent(tempLine14, 2);
            // The element here holds the calling number also seen as DT 4 Id 10006. Each of these
            // detail events carries exactly one value, so nine separate events are needed to
            // deliver nine values.
            string tempLine15 = "{\"T\":\"2015-07-17T13:28:29.9557188Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>10006</PFANI>\"}],\"SS\":3}";
            InjectConversationEvent(tempLine15, 2);
            // This has the same shape as the previous event and a timestamp that differs by about
            // one millisecond. The detail values arrive in the pairs that share a timestamp.
            string tempLine16 = "{\"T\":\"2015-07-17T13:28:29.9566953Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>10006</ANI>\"}],\"SS\":3}";
            InjectConversationEvent(tempLine16, 2);
            // The element value here is the dialled number 20000, which matches the DId used in
            // this call's CId.
            string tempLine17 = "{\"T\":\"2015-07-17T13:28:29.9566953Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>20000</PFDNIS>\"}],\"SS\":3}";
            InjectConversationEvent(tempLine17, 2);
            // This is the second element that carries 20000, written under a different tag name
            // than the one on the previous line.
            string tempLine18 = "{\"T\":\"2015-07-17T13:28:29.9576719Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>20000</DNIS>\"}],\"SS\":3}";
            InjectConversationEvent(tempLine18, 2);
            // The element here repeats the call id itself. It is the same string as GCId and CId
            // in this event.
            string tempLine19 = "{\"T\":\"2015-07-17T13:28:29.9576719Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallID>891c0f4e-a9b7-421a-8473-1f52f4af1eab</CallID>\"}],\"SS\":3}";
            InjectConversationEvent(tempLine19, 2);
            // This is a third element that repeats the call id, again under its own tag name.
            string tempLine20 = "{\"T\":\"2015-07-17T13:28:29.9586485Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>891c0f4e-a9b7-421a-8473-1f52f4af1eab</TicketId>\"}],\"SS\":3}";
            InjectConversationEvent(tempLine20, 2);
            // The element here holds the caller name already sent as CLID on the DT 4 device.
            string tempLine21 = "{\"T\":\"2015-07-17T13:28:29.9586485Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>J.Smith</PFCALLERNAME>\"}],\"SS\":3}";
            InjectConversationEvent(tempLine21, 2);
            // This is the last of the nine detail events. It repeats the caller name under a
            // second tag, and the next event returns to the four-entry DIds layout.
            string tempLine22 = "{\"T\":\"2015-07-17T13:28:29.9586485Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>J.Smith</CallerName>\"}],\"SS\":3}";
            InjectConversationEvent(tempLine22, 2);
            string tempLine23 = "{\"T\":\"2015-07-17T13:28:35.84\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\",\"ConferenceID\":\"\"}";
            InjectConversationEvent(tempLine23, 2);
            // This event names the dialled number under DT 13 and sets FSCId to the call id. Until
            // now FSCId was empty on this call's events.
            string tempLine24 = "{\"T\":\"2015-07-17T13:28:35.9586485Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"SS\":3}";
            InjectConversationEvent(tempLine24, 2);
            string tempLine25 = "{\"T\":\"2015-07-17T13:28:36.4576485Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"sip:2000@10.47.12.61\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.12.61\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2508\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"SS\":3}";
            InjectConversationEvent(tempLine25, 2);
            // Three events share the 13:28:36.581 timestamp, with DS 3, 5 and 7. In this one the
            // DT 5 Id changes to a sofia/internal path, and the CId DId is sip:2000 rather than
            // 20000.
            string tempLine26 = "{\"T\":\"2015-07-17T13:28:36.581\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"sip:2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.13.91\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine26, 2);
            // This repeats the previous event with DS 5 and the CId DId back to 20000. It shows
            // that the same call can be reported with different DId spellings.
            string tempLine27 = "{\"T\":\"2015-07-17T13:28:36.581\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.13.91\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine27, 2);
            // This is the third event at 13:28:36.581, with DS 7. It is still on the first call
            // id, CD 1.
            string tempLine28 = "{\"T\":\"2015-07-17T13:28:36.581\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.13.91\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":7,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine28, 2);
            // A second call id first appears here as CId and DeviceCallid, while CLD GCId stays on
            // the first call id. The event has CD 2 and DS 1. This pairing of GCId and CId is how
            // the handler can tie the second call to the first.
            string tempLine29 = "{\"T\":\"2015-07-17T13:28:36.581\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\",\"DId\":\"10006\"},\"DIds\":[{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine29, 2);
            // This has the same second call id with DS 3. The CLID on the DT 5 device changes from
            // the text on the previous line to a name.
            string tempLine30 = "{\"T\":\"2015-07-17T13:28:36.601\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\",\"DId\":\"10006\"},\"DIds\":[{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine30, 2);
            // This event on the first call id puts DT 13 Id 20000 next to DT 5 Id 2000, and its
            // FSCId is set. It is the only Cause 39 in the sequence.
            string tempLine31 = "{\"T\":\"2015-07-17T13:28:36.851Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"SS\":3}";
            InjectConversationEvent(tempLine31, 2);
            // The CId is the first call id but the DeviceCallid values cross over. The DT 5 and DT
            // 16 entries carry the second id, and the DT 4 entry carries the first, so both calls
            // are referenced in one event.
            string tempLine32 = "{\"T\":\"2015-07-17T13:28:38.521\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":16,\"Id\":\"20000\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"}],\"DS\":5,\"CD\":2,\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3}";
            InjectConversationEvent(tempLine32, 2);
            string tempLine33 = "{\"T\":\"2015-07-17T13:28:38.521\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\",\"DId\":\"10006\"},\"DIds\":[{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine33, 2);
            // On the first call id, DT 5 and DT 9 now carry the second id as DeviceCallid, which
            // joins the two calls from the first call's side.
            string tempLine34 = "{\"T\":\"2015-07-17T13:28:38.541\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.13.91\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine34, 2);
            // This has ET 47 with BridgeAId set to the first call id and BridgeBId set to the
            // second. The CId DId is park, and the DeviceCallid values on DT 5 and DT 9 are
            // cleared again.
            string tempLine35 = "{\"T\":\"2015-07-17T13:28:51.861\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"park\"},\"DIds\":[{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.13.91\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"BridgeBId\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\",\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine35, 2);
            // These are follow-up reports at the same timestamp as the previous event, with DS 3
            // and then DS 5. The next line switches DId back from park to 20000.
            string tempLine36 = "{\"T\":\"2015-07-17T13:28:51.861\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"park\"},\"DIds\":[{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.13.91\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine36, 2);
            string tempLine37 = "{\"T\":\"2015-07-17T13:28:51.861\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.13.91\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine37, 2);
            // From here on CLD GCId is the second call id instead of the first. DT 4 is now Id
            // 2000 and DT 5 is 10006, so the roles in the DIds list are reversed compared with the
            // first call.
            string tempLine38 = "{\"T\":\"2015-07-17T13:28:52.061\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},\"CId\":{\"CId\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},{\"DT\":5,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"\"}],\"DS\":7,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine38, 2);
            string tempLine39 = "{\"T\":\"2015-07-17T13:28:52.061\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},\"CId\":{\"CId\":\"1b8f971d-5a5b-4e10-a6f1-788e5d63cd45\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"1b8f971d-5a5b-4e10-a6f1-788e5d63cd45\"},{\"DT\":5,\"Id\":\"1505\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"1505\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine39, 2);
            string tempLine40 = "{\"T\":\"2015-07-17T13:28:52.081\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},\"CId\":{\"CId\":\"1b8f971d-5a5b-4e10-a6f1-788e5d63cd45\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"1b8f971d-5a5b-4e10-a6f1-788e5d63cd45\"},{\"DT\":5,\"Id\":\"1505\",\"CLID\":\"Jane Roe\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"1505\",\"CLID\":\"Jane Roe\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine40, 2);
            string tempLine41 = "{\"T\":\"2015-07-17T13:28:54.421\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},\"CId\":{\"CId\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\",\"DId\":\"1505\"},\"DIds\":[{\"DT\":5,\"Id\":\"1505\",\"CLID\":\"Jane Roe\",\"DeviceCallid\":\"1b8f971d-5a5b-4e10-a6f1-788e5d63cd45\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},{\"DT\":16,\"Id\":\"2000\",\"DeviceCallid\":\"1b8f971d-5a5b-4e10-a6f1-788e5d63cd45\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"}],\"DS\":5,\"CD\":2,\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3}";
            InjectConversationEvent(tempLine41, 2);
            // This event on the third id and the next one on the second id both report DS 5, 20 ms
            // apart. Both calls are therefore in the same DS state before the later events.
            string tempLine42 = "{\"T\":\"2015-07-17T13:28:54.421\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},\"CId\":{\"CId\":\"1b8f971d-5a5b-4e10-a6f1-788e5d63cd45\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"1b8f971d-5a5b-4e10-a6f1-788e5d63cd45\"},{\"DT\":5,\"Id\":\"1505\",\"CLID\":\"Jane Roe\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"1505\",\"CLID\":\"Jane Roe\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine42, 2);
            string tempLine43 = "{\"T\":\"2015-07-17T13:28:54.441\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},\"CId\":{\"CId\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},{\"DT\":5,\"Id\":\"1505\",\"CLID\":\"Jane Roe\",\"DeviceCallid\":\"1b8f971d-5a5b-4e10-a6f1-788e5d63cd45\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"1505\",\"CLID\":\"Jane Roe\",\"DeviceCallid\":\"1b8f971d-5a5b-4e10-a6f1-788e5d63cd45\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine43, 2);
            // At 13:29:11.561 the first call id gets DS 8 and Cause 81 with an extra DT 2 entry
            // for 10006. This is the first DS 8 in the sequence.
            string tempLine44 = "{\"T\":\"2015-07-17T13:29:11.561\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"10006\",\"CLID\":\"J.Smith\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.13.91\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"10006\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine44, 2);
            // This has ET 1 and Cause 123 on the first call id, with no DIds list. FSCId still
            // carries the first call id.
            string tempLine45 = "{\"T\":\"2015-07-17T13:29:11.811Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"sip:2000@10.47.12.61\"},\"FSCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"SS\":3}";
            InjectConversationEvent(tempLine45, 2);
            // This has ET 38 and Cause 122 on the first call id, again with no DIds. It is the
            // last event that names the first call id in its CId.
            string tempLine46 = "{\"T\":\"2015-07-17T13:29:12.061Z\",\"ET\":38,\"Cause\":122,\"CLD\":{\"GCId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\"},\"CId\":{\"CId\":\"891c0f4e-a9b7-421a-8473-1f52f4af1eab\",\"DId\":\"sip:2000@10.47.12.61\"},\"SS\":3}";
            InjectConversationEvent(tempLine46, 2);
            string tempLine47 = "{\"T\":\"2015-07-17T13:29:19.321\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},\"CId\":{\"CId\":\"1b8f971d-5a5b-4e10-a6f1-788e5d63cd45\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"1b8f971d-5a5b-4e10-a6f1-788e5d63cd45\"},{\"DT\":5,\"Id\":\"1505\",\"CLID\":\"Jane Roe\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"1505\",\"CLID\":\"Jane Roe\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},{\"DT\":2,\"Id\":\"1505\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine47, 2);
            // This has ET 47 with BridgeAId set to the second call id and BridgeBId set to the
            // third. Only this event fills PreTransferCallerNumber and PreTransferCallerName, and
            // it fills them with the first call's calling number and name.
            string tempLine48 = "{\"T\":\"2015-07-17T13:29:19.321\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},\"CId\":{\"CId\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},{\"DT\":5,\"Id\":\"1505\",\"CLID\":\"Jane Roe\",\"DeviceCallid\":\"1b8f971d-5a5b-4e10-a6f1-788e5d63cd45\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"1505\",\"CLID\":\"Jane Roe\",\"DeviceCallid\":\"1b8f971d-5a5b-4e10-a6f1-788e5d63cd45\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\",\"BridgeBId\":\"1b8f971d-5a5b-4e10-a6f1-788e5d63cd45\",\"PreTransferCallerNumber\":\"10006\",\"PreTransferCallerName\":\"J.Smith\"}";
            InjectConversationEvent(tempLine48, 2);
            // This is the same timestamp as the previous two events. The second call id gets DS 8
            // with a DT 2 entry for 2000, so all three call ids have now had a DS 8 event.
            string tempLine49 = "{\"T\":\"2015-07-17T13:29:19.321\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},\"CId\":{\"CId\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jane08 Roe\",\"DeviceCallid\":\"2a454a1a-5a9f-4f8b-ad5a-512d4b8b5956\"},{\"DT\":5,\"Id\":\"1505\",\"CLID\":\"Jane Roe\",\"DeviceCallid\":\"1b8f971d-5a5b-4e10-a6f1-788e5d63cd45\"},{\"DT\":15,\"Id\":\"10006\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"1505\",\"CLID\":\"Jane Roe\",\"DeviceCallid\":\"1b8f971d-5a5b-4e10-a6f1-788e5d63cd45\"},{\"DT\":2,\"Id\":\"2000\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.12.61\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}";
            InjectConversationEvent(tempLine49, 2);
            // This has ET 30 for the sip:2000 device with an empty GCId, five seconds after the
            // last call event. It is the only ET 30 in the sequence.
            string tempLine50 = "{\"T\":\"2015-07-17T13:29:24.32Z\",\"ET\":30,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.12.61\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.12.61\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}";
            InjectConversationEvent(tempLine50, 2);
            string tempLine51 = "{\"T\":\"2015-07-17T13:29:59.6793516Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.12.61\"},\"SS\":3}";
            InjectConversationEvent(tempLine51, 2);
            
            // This DateTime has Kind Unspecified, and ToLocalTime treats an Unspecified value as
            // UTC before converting it. It therefore names 13:28:35 UTC, the same clock as the
            // Z-suffixed event times. On a machine at UTC+2, for example, the value becomes
            // 15:28:35 local.
            DateTime timeSlice = new DateTime(2015, 7, 17, 13, 28, 35).ToLocalTime();



            // This reads the interval for timeSlice from fsAgent1.AgentByPeriod. The counts below
            // are read only after all 51 events have been injected, so every event can have
            // contributed to them.
            var agent2 = fsAgent1.AgentByPeriod.GetCreateAgentInterval(timeSlice);
            // One ACD call is expected in this interval, even though three call ids appear in the
            // events.
            Assert.AreEqual(1, agent2.ACDCount);
            // One outbound call is expected in this interval.
            Assert.AreEqual(1, agent2.OutCount);
            // No non-ACD calls are expected in this interval, so none of the call ids may be
            // counted that way.
            Assert.AreEqual(0, agent2.NonACDCount);

            // This checks the queue-wide totals on fsQueue1 rather than the agent interval.
            // Exactly one external ACD call is expected.
            Assert.AreEqual(1, fsQueue1.QueueTotals.ExternalACDCount);

            try
            {
                // Flush runs after the assertions, so a failing count is reported before any flush
                // error.
                mStats.Flush();
            }
            catch (Exception ex)
            {
                // NUnit's Assert.Fail formats ex into the message, so any exception from Flush
                // shows up as an assertion failure with its full text instead of an unexpected
                // error.
                Assert.Fail("Exception occurred during flush: {0}", ex);
            }
        }
    }
}
