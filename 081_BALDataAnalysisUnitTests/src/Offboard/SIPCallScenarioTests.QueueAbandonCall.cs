/*
 * Replays one inbound call through InjectConversationEvent and checks that the queue counts it as
 * offered once and abandoned once, after a wait of about 24 seconds. SetupInhouseConfig runs
 * first, then JSON events are injected in time order: setup events for extensions 3025 and 4006,
 * the call's events sharing one global call id, a second leg toward 4006, the hang-up, and a final
 * event five minutes later. The assertions then read fsQueue1's running totals, its interval
 * record and its abandon-time spectrum. Last, IsAllCallsFinished must return true.
 */
using System;

using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.ContactCenterManagement;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        /// <summary>
        /// Takes no arguments. Each check uses Assert.IsTrue with a formatted message that includes
        /// the actual value, so a failure shows what was computed instead of only the expected
        /// number.
        /// </summary>
        [Test]
        public void QueueAbandonCall()
        {
            // Runs before the first injection. Every event below names extensions, device keys or
            // group keys, and fsQueue1 is read only after all of them have been applied, so this
            // setup must come before any event.
            SetupInhouseConfig();

            // Events are applied in the order they are injected, and every call passes the same
            // second argument. This pair uses one ET value for extensions 3025 and 4006, each
            // named by SIP URI and device key. Neither carries a global call id, so they stand
            // apart from the call that follows.
            InjectConversationEvent("{\"T\":\"2018-02-05T05:00:00.072817Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T05:00:00.1748849Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            // This pair repeats the two extensions with another ET value and adds a GRP array. The
            // key listed for 3025 reappears as the DevicePkey of the DT 9 entry in the event at
            // 18:20:07.733, which ties that later event to this group.
            InjectConversationEvent("{\"T\":\"2018-02-05T17:17:14.0891953Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e1008140-2e7d-43cf-bb16-add9f58b207c\"]}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:22:31.812Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e60aae46-ee8d-44f2-a39b-2314d9855862\"]}", 2);


            // The call starts here. Every event from this point through the hang-up carries the
            // same CLD GCId. The first three share one timestamp, so only injection order sets
            // their sequence. This timestamp has no zone suffix, unlike the Z-suffixed and -05:00
            // forms below, so the run mixes all three formats.
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:06.492\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            // Same instant and device list as the event above, but with a different ET and DS
            // value. Its DT 15 entry now carries the global call id in DeviceCallid.
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:06.492\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:06.492\",\"Cause\":77,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            // These nine ET 36 events each carry one CallDetail item in MI. The content is a small
            // XML fragment with a single element such as GlobalCallId, ANI, DNIS, TicketId or
            // CallerName. All of them are addressed to 9912000 and fall within about one
            // millisecond of each other.
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:06.5493645Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>33095597-86a3-4db5-b808-f663d7ebfc4c</GlobalCallId>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:06.5493645Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>2998</PFANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:06.5493645Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>2998</ANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:06.5493645Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>2998</PhoneNumber>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:06.5493645Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9912000</PFDNIS>\"}],\"SS\":3}", 2);
            // The timestamp steps forward by about one millisecond from here on. The detail events
            // stay in injection order either way, because none of them shares an instant with a
            // non-detail event.
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:06.5503634Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9912000</DNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:06.5503634Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>33095597-86a3-4db5-b808-f663d7ebfc4c</TicketId>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:06.5503634Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>K.MiVCR</PFCALLERNAME>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:06.5503634Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>K.MiVCR</CallerName>\"}],\"SS\":3}", 2);
            // At 18:20:06.59 two events with different ET values arrive at the same instant. The
            // second one changes DS from 3 to 16 for the same device list.
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:06.59\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:06.59\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            // The CId DId switches here from 9912000 to 8021, with a different DPkey, and a SiteId
            // appears, while the DIds list still names 9912000. The next event, at the same
            // instant, lists 8021 as the DT 5 device and sets IsACD.
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:06.731\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:06.731\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            // ET 42 and ET 43 arrive at one instant, back on 9912000, with CD 1 and no DS or full
            // device list. They are injected in this order.
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:06.981Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:06.981Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
            // From 18:20:07.232 the events put the global call id into FSCId and name 8021 as DT
            // 13, listed twice. The asserted 24-second wait fits the span from here to the hang-up
            // at 18:20:31.521: 31.521 minus 7.232 is 24.289 s, and from the next event 31.521
            // minus 7.733 is 23.788 s. Both are 24 to the nearest second.
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:07.232Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"FSCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"SS\":3}", 2);
            // The DT 9 entry here is the group key from the earlier 3025 setup event, while the
            // CId DId is 4006's SIP URI. The DT 4 entry names 2998, the same number that the
            // call's first events list as DT 4.
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:07.733Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":9,\"Id\":\"1\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e1008140-2e7d-43cf-bb16-add9f58b207c\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"SS\":3}", 2);
            // Addressed to 8021 with 4006 listed as DT 5, a quarter of a second after the event
            // above, and still carrying the global call id in FSCId.
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:07.983Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"SS\":3}", 2);
            // A second leg begins with its own CId, DId 2998, CD 2 instead of 1, and IsACD set.
            // Its DT 9 entry points at 4006 and carries the original global call id in
            // DeviceCallid, which links the leg to the call. The CLID text on this event and the
            // next is not asserted.
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:08.211\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"24d6d2fc-3b4a-49cd-a589-999b002d8a23\",\"DId\":\"2998\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"24d6d2fc-3b4a-49cd-a589-999b002d8a23\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            // The IsNative event uses a separate numeric call id and a -05:00 offset.
            // 13:20:08.325-05:00 is 18:20:08.325Z, so in real time it falls between its UTC
            // neighbours at 08.211 and 08.712.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-08T13:20:08.3249759-05:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"14468\"},\"CId\":{\"CId\":\"14468\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"14468\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // The same second leg as two events above, now with DS 3 instead of 1, half a second
            // later.
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:08.712\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"24d6d2fc-3b4a-49cd-a589-999b002d8a23\",\"DId\":\"2998\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Alex Morgan\",\"DeviceCallid\":\"24d6d2fc-3b4a-49cd-a589-999b002d8a23\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Alex Morgan\",\"DeviceCallid\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);

            // Two events with the same instant, ET and Cause, which differ only in whether FSCId
            // is empty or holds the global call id. No later event names 8021 or opens another
            // leg. The assertions expect the call to count as abandoned by this point.
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:31.521Z\",\"ET\":3,\"Cause\":18,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-08T18:20:31.521Z\",\"ET\":3,\"Cause\":18,\"CLD\":{\"GCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\"},\"CId\":{\"CId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"FSCId\":\"33095597-86a3-4db5-b808-f663d7ebfc4c\",\"SS\":3}", 2);
            // 13:20:31.538-05:00 is 18:20:31.538Z, 17 ms after the pair above. It uses the same
            // native call id as the IsNative event at 18:20:08.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-08T13:20:31.5384558-05:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"14468\"},\"CId\":{\"CId\":\"14468\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":2,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"14468\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // Its timestamp is exactly five minutes after the hang-up, and it has no CLD, device
            // list or call id. IsAllCallsFinished is checked only after this event has been
            // injected.
            InjectConversationEvent("{\"T\":\"2018-02-08T18:25:31.521\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.12.71\"},\"SS\":3}", 2);

          

            // One offered call that was abandoned gives 1 / 1 = 100 percent for the overall figure
            // and for both rolling windows. The average abandon time equals the single wait, 24 /
            // 1 = 24. The 15- and 60-minute values match the overall ones because all of the
            // call's events fall within about 25 seconds.
            var queueTotals = fsQueue1.QueueTotals;
            Assert.IsTrue(queueTotals.Offered == 1, string.Format("expected queueTotals.Offered == 1 was [{0}])",queueTotals.Offered));
            Assert.IsTrue(queueTotals.AbandonedCount == 1, string.Format("expected queueTotals.AbandonedCount == 1 was [{0}])", queueTotals.AbandonedCount));
            // Both window percentages are expected at 100, the same as AbandonPercent below, since
            // the only offered call in each window is the abandoned one.
            Assert.IsTrue(queueTotals.AbandonedPerc_15Min == 100, string.Format("expected queueTotals.AbandonedPerc_15Min == 100 was [{0}])", queueTotals.AbandonedPerc_15Min));
            Assert.IsTrue(queueTotals.AbandonedPerc_60Min == 100, string.Format("expected queueTotals.AbandonedPerc_60Min == 100 was [{0}])", queueTotals.AbandonedPerc_60Min));
            Assert.IsTrue(queueTotals.Abandoned_15Min == 1, string.Format("expected queueTotals.Abandoned_15Min == 1 was [{0}])", queueTotals.Abandoned_15Min));
            Assert.IsTrue(queueTotals.Abandoned_60Min == 1, string.Format("expected queueTotals.Abandoned_60Min == 1 was [{0}])", queueTotals.Abandoned_60Min));
            Assert.IsTrue(queueTotals.AbandonPercent == 100, string.Format("expected queueTotals.AbandonPercent == 100 was [{0}])", queueTotals.AbandonPercent));
            // Three averages over one call all equal that call's wait. With two abandoned calls of
            // 24 and 36 seconds, the same averages would read (24 + 36) / 2 = 30.
            Assert.IsTrue(queueTotals.AverageAbandon == 24, string.Format("expected queueTotals.AverageAbandon == 24 was [{0}])", queueTotals.AverageAbandon));
            Assert.IsTrue(queueTotals.AvgAbn_15Min == 24, string.Format("expected queueTotals.AvgAbn_15Min == 24 was [{0}])", queueTotals.AvgAbn_15Min));
            Assert.IsTrue(queueTotals.AvgAbn_60Min == 24, string.Format("expected queueTotals.AvgAbn_60Min == 24 was [{0}])", queueTotals.AvgAbn_60Min));
            // Offered in both windows is 1, the same as Offered overall, so the second leg toward
            // 4006 is not expected to count as a further offer.
            Assert.IsTrue(queueTotals.Offered_15Min == 1, string.Format("expected queueTotals.Offered_15Min == 1 was [{0}])", queueTotals.Offered_15Min));
            Assert.IsTrue(queueTotals.Offered_60Min == 1, string.Format("expected queueTotals.Offered_60Min == 1 was [{0}])", queueTotals.Offered_60Min));


            // The interval is looked up by its local start, 13:15 on the call's day. The call's
            // UTC time, 18:20, is 13:20 at the -05:00 offset that the native events carry, and the
            // enclosing quarter hour starts at 13:15. The result is cast with as, so a lookup of
            // another type yields null and the next line throws NullReferenceException.
            var queuePerf = (fsQueue1.IntervalData.GetCreateInterval(new DateTime(2018,2,8,13,15,0),false) as VoiceQueueByPeriodData);
            Assert.IsTrue(queuePerf.AbandonCount == 1, string.Format("expected queuePerf.AbandonCount == 1 was [{0}])", queuePerf.AbandonCount));
            Assert.IsTrue(queuePerf.Offered == 1, string.Format("expected queuePerf.Offered == 1 was [{0}])", queuePerf.Offered));
            // With one call, the expected TotalTTAbd agrees with the averages above: 24 / 1 = 24.
            Assert.IsTrue(queuePerf.TotalTTAbd == 24, string.Format("expected queuePerf.TotalTTAbd == 24 was [{0}])", queuePerf.TotalTTAbd));

            // Uses the same 13:15 key, read from the spectrum manager for the AbandonTimes
            // spectrum. The same as cast applies, so a wrong type fails on the next line.
            // MaxTimeTo of 24 equals the single wait.
            var spectrum = (fsQueue1.SpectrumDataMgr.GetCreateInterval(new DateTime(2018, 2, 8, 13, 15, 0), SpectrumTypes.AbandonTimes) as QueueSpectrumData);
            // The one call is expected in Column7, Column8 and Column9 at once while TotalCalls is
            // 1. These columns therefore overlap rather than split TotalCalls into separate
            // buckets.
            Assert.IsTrue(spectrum.Column7 == 1, string.Format("expected spectrum.Column7  == 1 was [{0}])", spectrum.Column7));
            Assert.IsTrue(spectrum.MaxTimeTo == 24, string.Format("expected spectrum.MaxTimeTo  == 24 was [{0}])", spectrum.MaxTimeTo));
            Assert.IsTrue(spectrum.TotalCalls == 1, string.Format("expected spectrum.TotalCalls  == 1 was [{0}])", spectrum.TotalCalls));
            Assert.IsTrue(spectrum.Column8 == 1, string.Format("expected spectrum.Column8  == 1 was [{0}])", spectrum.Column8));
            Assert.IsTrue(spectrum.Column9 == 1, string.Format("expected spectrum.Column9  == 1 was [{0}])", spectrum.Column9));


            // Checked last, once all statistics assertions have passed. It requires
            // IsAllCallsFinished to return true after every event, including the late one at
            // 18:25:31.521, has been injected.
            Assert.AreEqual(true, IsAllCallsFinished());
        }
    }
}
