/*
 * Replays a fixed sequence of serialized conversation events for one call through the offboard
 * tester, then checks the requeue and abandon counts recorded for one agent's time slice.
 * SetupInhouseConfig runs first, so every event below is handled under that configuration. Each
 * event is then passed to InjectConversationEvent with the same second argument, in exactly the
 * order written. The events tie together through the shared CLD.GCId value, while per-leg CId
 * values, the device lists under DIds and the IsNative events with numeric ids describe the
 * separate legs. Once all events are in, the test reads the slice from fsAgent1.AgentByPeriod and
 * asserts that both counters equal one.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        /// <summary>
        /// NUnit runs this as one parameterless test. All input comes from the literal event
        /// strings, so the outcome depends only on those strings, the order they are injected in,
        /// and the tester state that the fixture's base class provides.
        /// </summary>
        [Test]
        public void RequeueCallerHangsUpWhileRingingAtAgent()
        {
            // Configuration is set up before any event is injected, so every event below is
            // processed under it.
            SetupInhouseConfig(60);

            // The first two events have an empty CLD.GCId and CId and name only device 3025
            // through its DPkey, so they belong to no call. Both share one timestamp, about 55
            // seconds before the call's first event.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:24:30.7845163Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}",
                2);
            // This event has the same timestamp as the previous one but adds a DIds entry and a
            // GRP list. The GRP value reappears later as the DevicePkey of the DT 9 entry in both
            // ET 9 events, which is how those events refer back to it.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:24:30.7845163Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e1008140-2e7d-43cf-bb16-add9f58b207c\"]}",
                2);
            // This is the call's first event. It introduces the GCId that every later call event
            // carries, with CId equal to it. DS is 1 here and 3 in the next event, which otherwise
            // differs only in ET and in the DeviceCallid of the DT 15 entry.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:25.143\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2);
            // Same timestamp as the previous event. Here the DT 15 entry carries the GCId as its
            // DeviceCallid, where the previous event left it empty.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:25.143\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2);
            // This event has no ET field, unlike every other event in the sequence. How the tester
            // handles a missing ET is therefore part of what this input exercises. Its DIds match
            // the previous event's.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:25.163\",\"Cause\":77,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2);
            // This event is stamped 25.413Z yet is injected before events stamped from 25.244 to
            // 25.343. Injection order here is not timestamp order, so reordering these calls
            // changes the sequence the tester receives. The T formats also vary: some end in Z,
            // some have no zone, and the native ones carry an offset.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:25.413Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}",
                2);
            // This and the next eight events share ET 36 and Cause 80. Each carries one MI item
            // whose CT holds a single XML element for the same CId, in turn GlobalCallId, PFANI,
            // ANI, PhoneNumber, PFDNIS, DNIS, TicketId, PFCALLERNAME and CallerName.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:25.263831Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>48446ed0-2642-4584-9a26-2098283c275d</GlobalCallId>\"}],\"SS\":3}",
                2);
            // The CT value shows the escaping layers. The C# sequence \\\" becomes \" in the JSON
            // text, which a JSON parser then turns into a plain quote inside the XML declaration.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:25.263831Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>2998</PFANI>\"}],\"SS\":3}",
                2);
            // Same timestamp and wrapper as the previous two MI events; only the XML element
            // differs. ANI carries the same value as PFANI.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:25.263831Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>2998</ANI>\"}],\"SS\":3}",
                2);
            // The timestamp moves on by about a millisecond, from .263831Z to .2648302Z. Four MI
            // events share this new stamp.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:25.2648302Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>2998</PhoneNumber>\"}],\"SS\":3}",
                2);
            // PFDNIS, and DNIS in the next event, carry the same value as CId.DId on these events.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:25.2648302Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9912000</PFDNIS>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:25.2648302Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9912000</DNIS>\"}],\"SS\":3}",
                2);
            // TicketId holds the GCId itself, so both this element and GlobalCallId match
            // CLD.GCId.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:25.2648302Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>48446ed0-2642-4584-9a26-2098283c275d</TicketId>\"}],\"SS\":3}",
                2);
            // The last two MI events, stamped .2658307Z, carry the caller name. It matches the
            // CLID of the DT 4 entry on the call's ET 21 and ET 10 events.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:25.2658307Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>K.MiVCR</PFCALLERNAME>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:25.2658307Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>K.MiVCR</CallerName>\"}],\"SS\":3}",
                2);
            // This event is stamped 25.244, earlier than the MI events just injected. Apart from
            // T, it has the same body as the ET 10 event at 25.143. The next event shares this
            // timestamp.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:25.244\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2);
            // ET 6 with Cause 77 and DS 16, at the same instant and still on the original DId.
            // From the next event on, CId.DId and DPkey switch to device 8021.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:25.244\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2);
            // From here CId.DId names device 8021 with its own DPkey, and a SiteId field appears.
            // DIds still lists the original DId in its DT 5 entry until the next event rewrites
            // that entry.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:25.343\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2);
            // ET 12 with Cause 103, DS 5 and IsACD true. The DT 5 entry now names 8021, so from
            // this point the call's DIds point at that device.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:25.343\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2);
            // ET 43 names only the original DId in a DT 3 entry, like the ET 42 event. It comes
            // 181 ms after that event (25.413Z to 25.594Z).
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:25.594Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}",
                2);
            // This is the first event with FSCId set to the GCId. Its DIds list the same DT 13
            // entry for 8021 twice, and the later ET 12 event at 41.37 has identical DIds.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:25.845Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"FSCId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"SS\":3}",
                2);
            // ET 9 names device 3025 through CId.DId, plus a DT 9 entry whose DevicePkey equals
            // the GRP value from the second event. An identical event, differing only in T, recurs
            // about 53 seconds later.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:26.346Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"1\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e1008140-2e7d-43cf-bb16-add9f58b207c\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"SS\":3}",
                2);
            // ET 3 with Cause 39 pairs 8021 (DT 13) with 3025 (DT 5). It comes 250 ms after the ET
            // 9 event (26.346 to 26.596).
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:26.596Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"SS\":3}",
                2);
            // A new CId appears while CLD.GCId stays the call's id. This leg's CId.DId is 2998 and
            // its DT 5 entry is 3025, and the DT 4 and DT 9 entries carry the GCId as
            // DeviceCallid. Both the GCId and these DeviceCallid values tie the leg to the
            // original call.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:26.923\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"55ffef59-b849-44aa-bd75-da2a0ebebc42\",\"DId\":\"2998\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"55ffef59-b849-44aa-bd75-da2a0ebebc42\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2);
            // The same leg, 141 ms later (26.923 to 27.064). Apart from ET, only DS (now 3), the
            // CLID text and the missing IsACD flag differ from the ET 21 event.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:27.064\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"55ffef59-b849-44aa-bd75-da2a0ebebc42\",\"DId\":\"2998\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Alex Morgan 3025\",\"DeviceCallid\":\"55ffef59-b849-44aa-bd75-da2a0ebebc42\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Alex Morgan 3025\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2);
            // IsNative events use a numeric CId and GCId that appear only in their own pair of
            // events, and their T carries a -04:00 offset. So 14:25:27.10-04:00 is 18:25:27.10Z,
            // about 36 ms after the previous event.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-04-13T14:25:27.1008353-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"28444\"},\"CId\":{\"CId\":\"28444\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"28444\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2);
            // ET 12 for 8021 with Cause 99, at the same instant as the next event and with the
            // same DIds as the earlier ET 12 event.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:41.3738353Z\",\"ET\":12,\"Cause\":99,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"FSCId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"SS\":3}",
                2);
            // ET 1 with Cause 14 and UD "45" carries the first leg's CId in both CLD.GCId and CId.
            // The call's GCId is absent, so this event reaches the call only through the CId
            // introduced by the leg's ET 21 event. It comes about 14.45 s after that event (26.923
            // to 41.374).
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:25:41.3738353Z\",\"ET\":1,\"Cause\":14,\"CLD\":{\"GCId\":\"55ffef59-b849-44aa-bd75-da2a0ebebc42\"},\"CId\":{\"CId\":\"55ffef59-b849-44aa-bd75-da2a0ebebc42\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"FSCId\":\"\",\"UD\":\"45\",\"SS\":3}",
                2);
            // Native ET 1 with Cause 105 for id 28444, about 148 ms after the previous pair
            // (41.3738 to 41.5216 in UTC terms). Its DIds hold a DT 2 entry in place of the
            // earlier DT 3 and DT 4 entries.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-04-13T14:25:41.5215653-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"28444\"},\"CId\":{\"CId\":\"28444\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"28444\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2);
            // Three events for 3025 with empty GCId and CId, like the two at the start. ET 30 and
            // ET 25 share one timestamp, and ET 27 follows 250 ms later.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:26:18.3595653Z\",\"ET\":30,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:26:18.3595653Z\",\"ET\":25,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:26:18.6095653Z\",\"ET\":27,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3}",
                2);
            // Repeats the ET 9 event from 25:26.346 with only T changed, about 53.26 s later. It
            // opens a sequence that mirrors the first round to the same device.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:26:19.6105653Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"1\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e1008140-2e7d-43cf-bb16-add9f58b207c\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"SS\":3}",
                2);
            // Mirrors the earlier ET 3 Cause 39 event, again about 250 ms after the ET 9 event.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:26:19.8615653Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"SS\":3}",
                2);
            // A second leg with its own new CId, in the same shape as the first leg's ET 21 event.
            // The shared GCId keeps both legs under one call.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:26:20.603\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"98076579-17d4-4af0-b5c2-b1b2d426c0ce\",\"DId\":\"2998\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"98076579-17d4-4af0-b5c2-b1b2d426c0ce\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2);
            // Comes 120 ms after the ET 21 event (20.603 to 20.723), mirroring the first leg's ET
            // 10 event.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:26:20.723\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"98076579-17d4-4af0-b5c2-b1b2d426c0ce\",\"DId\":\"2998\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Alex Morgan 3025\",\"DeviceCallid\":\"98076579-17d4-4af0-b5c2-b1b2d426c0ce\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Alex Morgan 3025\",\"DeviceCallid\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2);
            // Native ET 4 with a new numeric id, 28445. Its time of 14:26:20.79-04:00 is
            // 18:26:20.79Z, about 71 ms after the previous event.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-04-13T14:26:20.7940688-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"28445\"},\"CId\":{\"CId\":\"28445\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"28445\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2);
            // Unlike the first leg, no later event carries the second leg's CId. Instead come two
            // ET 3 Cause 18 events on the call's GCId with no DIds, about 9.35 s after the ET 10
            // event. This one has FSCId set to the GCId.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:26:30.0690688Z\",\"ET\":3,\"Cause\":18,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"SS\":3}",
                2);
            // Same T, ET, Cause and ids as the previous event, but with FSCId empty, so both forms
            // of this event reach the tester.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:26:30.0690688Z\",\"ET\":3,\"Cause\":18,\"CLD\":{\"GCId\":\"48446ed0-2642-4584-9a26-2098283c275d\"},\"CId\":{\"CId\":\"48446ed0-2642-4584-9a26-2098283c275d\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}",
                2);
            // Native ET 1 with Cause 105 for 28445, matching how the first native id ended. Its
            // time of 14:26:30.35-04:00 falls about 283 ms after the ET 3 pair.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-04-13T14:26:30.3522576-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"28445\"},\"CId\":{\"CId\":\"28445\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"28445\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2);
            // The last event: ET 23 for 3025 with empty GCId and CId and no DIds, about 13.53 s
            // after the native ET 1 event.
            InjectConversationEvent(
                "{\"T\":\"2018-04-13T18:26:43.8822576Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}",
                2);

            // The slice time 14:15 reads like the -04:00 clock of the native events, not UTC: the
            // offers at 18:25Z and 18:26Z read 14:25 and 14:26 there. This constructor gives
            // DateTime Kind Unspecified, so no zone is attached to the value.
            var sliceInterval = new DateTime(2018, 04, 13, 14, 15, 0);

            // The record is looked up by slice time only after every event has been injected, so
            // its counters reflect the whole sequence.
            var agent = fsAgent1.AgentByPeriod.GetCreateAgentInterval(sliceInterval);

            // The message embeds the actual count, so a failure shows a value such as [0] or [2]
            // instead of a bare false.
            Assert.IsTrue(agent.RequeueCount == 1,
                $"Expected agent.RequeueCount == 1 was [{agent.RequeueCount}]");

            // Abandon is checked on the same record. NUnit assertions throw on failure, so if the
            // requeue check fails, this one is never evaluated.
            Assert.IsTrue(agent.AbandonCount == 1,
                $"Expected agent.AbandonCount == 1 was [{agent.AbandonCount}]");
        }
    }
}
