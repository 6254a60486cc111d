/*
 * Replays a recorded sequence of JSON conversation events through InjectConversationEvent,
 * inherited from OffboardTesterBase, and then checks the agent statistics for one interval. Events
 * are injected strictly in source order, so the order of the calls is the scenario: device
 * monitoring, logouts for 3025 and 4012, a call that arrives on 9912000 and then appears on 8021,
 * a second call id joining caller 2998 with 3025, and 3025's later activity. The only state shared
 * between steps is whatever the base class keeps across injections, read back through fsAgent1 at
 * the end. The test passes when that interval shows one requeue and no abandon.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        /// <summary>
        /// Every InjectConversationEvent call passes the same second argument, 2. The timestamps
        /// come in three forms: an explicit -04:00 offset (only on events marked IsNative), a
        /// trailing Z, or no zone at all. Reading the sequence in time order therefore needs
        /// conversion; for example, 13:12:46-04:00 is 17:12:46 in UTC.
        /// </summary>
        [Test]
        public void ACDRequeueCustomerHangup()
        {
            // Runs once, before the first event is injected. The test relies on the base class for
            // whatever the argument 60 configures, so it is passed through unchanged.
            SetupInhouseConfig(60);

            // Six IsNative events with UD MonitorSet, one each for devices 3007, 4012, 3006, 3025,
            // 3003 and 4006, pair each device Id with its DevicePkey. Later events for 3025 and
            // 4012 carry the same DPkey even when their DId is written in the sip: form.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T13:12:46.5785358-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"3007\",\"DPkey\":\"3f1b865d-a3e2-4b33-a635-22b64fbddf43\"},\"DIds\":[{\"DT\":15,\"Id\":\"3007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f1b865d-a3e2-4b33-a635-22b64fbddf43\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T13:12:46.7196309-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"4012\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":15,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // The last four monitor events share the timestamp 13:12:46.7706655-04:00, so only the
            // order of the calls separates them.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T13:12:46.7706655-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"3006\",\"DPkey\":\"9847c3d9-8631-4396-820c-b34afb0a257d\"},\"DIds\":[{\"DT\":15,\"Id\":\"3006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9847c3d9-8631-4396-820c-b34afb0a257d\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T13:12:46.7706655-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T13:12:46.7706655-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"3003\",\"DPkey\":\"6ebecdd3-3702-4846-927a-e34ffddf67f1\"},\"DIds\":[{\"DT\":15,\"Id\":\"3003\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"6ebecdd3-3702-4846-927a-e34ffddf67f1\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T13:12:46.7706655-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":15,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // Event for call id 7a52… that carries a CallDetail item with a TicketId. It is
            // stamped 17:13:54Z, which is 13:13:54 at -04:00, before the interval start used by
            // the assertions. No later event refers to this call id.
            InjectConversationEvent("{\"T\":\"2018-04-13T17:13:54.8085862Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7a52520f-6521-4bb5-b0a9-ef5607b7e39a\"},\"CId\":{\"CId\":\"7a52520f-6521-4bb5-b0a9-ef5607b7e39a\",\"DId\":\"7a52520f-6521-4bb5-b0a9-ef5607b7e39a\"},\"DIds\":[{\"DT\":3,\"Id\":\"7a52520f-6521-4bb5-b0a9-ef5607b7e39a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>7a52520f-6521-4bb5-b0a9-ef5607b7e39a</TicketId>\"}],\"SS\":3}", 2);
            // Two ET 37 events for a DId with an empty call id, each about 300 seconds after the
            // one before: 17:13:54.81, then 17:18:54.90, then 17:23:55.07.
            InjectConversationEvent("{\"T\":\"2018-04-13T17:18:54.9048666Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-04-13T17:23:55.0740451Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);

            //Agent3025 logs out
            InjectConversationEvent("{\"T\":\"2018-04-13T17:24:49.4400451Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}", 2);
            
            //Agent3025 UserActivity being the logout
            InjectConversationEvent("{\"T\":\"2018-04-13T17:24:49.4400451Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e1008140-2e7d-43cf-bb16-add9f58b207c\"]}", 2);
            // The same ET 22 then ET 28 pair that the comments above describe for 3025, now for
            // 4012 three seconds later and with a different GRP entry. Both agents have had this
            // pair injected before the call arrives.
            InjectConversationEvent("{\"T\":\"2018-04-13T17:24:52.4460451Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-04-13T17:24:52.4460451Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":3,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e60aae46-ee8d-44f2-a39b-2314d9855862\"]}", 2);

            // The call 62c2… first appears here. Three events share the zoneless timestamp
            // 17:25:05.683 and the same DIds: caller 2998 with a CLID display value, and called
            // device 9912000. DS goes from 1 to 3 between the first event and the second, and the
            // third has no ET key and Cause 77.
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:05.683\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:05.683\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:05.683\",\"Cause\":77,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);

            // Nine ET 36 events within about 7 ms (17:25:06.5188608Z to 17:25:06.5258657Z). Each
            // attaches one CallDetail item to the call at 9912000: GlobalCallId, PFANI, ANI,
            // PhoneNumber, PFDNIS, DNIS, TicketId, PFCALLERNAME and CallerName. Their values
            // repeat the caller, the device and the call id already present in the DIds above.
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:06.5188608Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>62c2a5d3-0b98-493e-9793-e71df96901a1</GlobalCallId>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:06.521863Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>2998</PFANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:06.521863Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>2998</ANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:06.521863Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>2998</PhoneNumber>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:06.5228638Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9912000</PFDNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:06.5248652Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9912000</DNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:06.5248652Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>62c2a5d3-0b98-493e-9793-e71df96901a1</TicketId>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:06.5258657Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>K.MiVCR</PFCALLERNAME>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:06.5258657Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>K.MiVCR</CallerName>\"}],\"SS\":3}", 2);

            //Customer Hangup
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:07.5268657Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);

            // About 1.8 s after the ET 42 event above (17:25:07.527Z to 17:25:09.363), two more
            // events arrive at 9912000, with DS 3 and then DS 16. Like the 8021 events that
            // follow, they carry no zone marker; read as UTC, they sit between the surrounding Z
            // timestamps.
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:09.363\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:09.363\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);

            // 380 ms later the same call id appears with DId 8021, its own DPkey and a SiteId. In
            // the ET 12 event the DT 5 entry switches from 9912000 to 8021 and IsACD is set, the
            // first event of this call to carry that flag.
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:09.743\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:09.743\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);

            // ET 43 at 9912000 for the same call, half a second after the 8021 events. It comes
            // 2.7 s after the ET 42 event under the Customer Hangup comment (17:25:07.527Z to
            // 17:25:10.243Z).
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:10.243Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);

            // At 17:25:23.292Z, 13 s after the last event at 9912000, 8021 reports ET 12 Cause 77
            // with two identical DT 13 entries. FSCId is set to the call id here, whereas it was
            // empty on the earlier events at 9912000 and 8021.
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:23.292Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"FSCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"SS\":3}", 2);
            // Event for sip:3025 whose DT 9 entry has Id 1 and a DevicePkey equal to the GRP value
            // in 3025's logout UserActivity event above. No event addressed to 3025 is injected
            // between that logout pair and this event.
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:24.043Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"1\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e1008140-2e7d-43cf-bb16-add9f58b207c\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"SS\":3}", 2);
            // ET 3 Cause 39 from 8021 names 3025 in its DT 5 entry, about 250 ms after the
            // previous event (17:25:24.043Z to 17:25:24.292Z).
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:24.292Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"SS\":3}", 2);

            // A new call id, cb8b…, begins at DId 2998. Its DT 4 entry carries the first call's id
            // as DeviceCallid, and its DT 5 and DT 9 entries name 3025. CD is 2, where every
            // earlier event that carries CD had 1, and IsACD is set.
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:24.663\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"cb8b00b6-ce41-4463-bc95-a5a4fa5ae4c1\",\"DId\":\"2998\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"cb8b00b6-ce41-4463-bc95-a5a4fa5ae4c1\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);

            // 140 ms later the same leg moves to DS 3. The CLID of the 3025 entries changes from
            // the text Outbound Call to a display name.
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:24.803\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"cb8b00b6-ce41-4463-bc95-a5a4fa5ae4c1\",\"DId\":\"2998\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Alex Sample 3025\",\"DeviceCallid\":\"cb8b00b6-ce41-4463-bc95-a5a4fa5ae4c1\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Alex Sample 3025\",\"DeviceCallid\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);

            // IsNative event for 3025 on its own numeric call id 28443, naming 2998 in a DT 4
            // entry. 13:25:24.8259875-04:00 is 17:25:24.826Z, about 23 ms after the event above.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T13:25:24.8259875-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"28443\"},\"CId\":{\"CId\":\"28443\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"28443\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // About 29 s later, at the same instant 17:25:53.8859875Z, two things happen. 8021
            // reports ET 12 Cause 99 for the first call, and 3025 reports ET 1 Cause 14 for the
            // cb8b… leg, with UD 120 and 8021 named in a DT 13 entry.
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:53.8859875Z\",\"ET\":12,\"Cause\":99,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"FSCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-04-13T17:25:53.8859875Z\",\"ET\":1,\"Cause\":14,\"CLD\":{\"GCId\":\"cb8b00b6-ce41-4463-bc95-a5a4fa5ae4c1\"},\"CId\":{\"CId\":\"cb8b00b6-ce41-4463-bc95-a5a4fa5ae4c1\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"FSCId\":\"\",\"UD\":\"120\",\"SS\":3}", 2);

            // IsNative event on call id 28443 with ET 1 and Cause 105. 13:25:54.1342303-04:00 is
            // 17:25:54.134Z, about 248 ms after the pair above.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T13:25:54.1342303-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"28443\"},\"CId\":{\"CId\":\"28443\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"28443\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // Two ET 3 Cause 18 events at 8021 for the first call, at the same instant about 20 s
            // after the previous pair. The first has no DIds; the second lists 8021 as DT 13.
            InjectConversationEvent("{\"T\":\"2018-04-13T17:26:13.6762303Z\",\"ET\":3,\"Cause\":18,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"FSCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-04-13T17:26:13.6762303Z\",\"ET\":3,\"Cause\":18,\"CLD\":{\"GCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\"},\"CId\":{\"CId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"FSCId\":\"62c2a5d3-0b98-493e-9793-e71df96901a1\",\"SS\":3}", 2);

            // After the calls, two events for sip:3025 with an empty call id: ET 25 at
            // 17:27:54.02Z and ET 23 at 17:28:05.54Z, 11.5 s apart. These are the last events
            // injected, so the assertions see the state left after them.
            InjectConversationEvent("{\"T\":\"2018-04-13T17:27:54.0212303Z\",\"ET\":25,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-04-13T17:28:05.5352303Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}", 2);

            // 13:15 with no zone, on the same wall clock as the -04:00 events. Converted that way,
            // 3025's logout (17:24:49Z is 13:24:49) and the whole call (from 17:25Z, or 13:25)
            // fall after this start. The monitor events (13:12:46) and the TicketId event
            // (13:13:54) fall before it.
            DateTime startOfInterval = new DateTime(2018, 4, 13, 13, 15, 00);

            // fsAgent1 comes from the base class. The interval is looked up by the start above, so
            // the counters checked below are the ones held for that start after every event has
            // been injected.
            AgnAgentInterval agnAgentInterval1 = fsAgent1.AgentByPeriod.GetCreateAgentInterval(startOfInterval);
            // Both checks use Assert.IsTrue with a message that formats the actual count, so a
            // failing run shows the value found. RequeueCount must be exactly 1 and AbandonCount
            // exactly 0.
            Assert.IsTrue(agnAgentInterval1.RequeueCount == 1, string.Format("Expected agent.RequeueCount == 1 was [{0}]", agnAgentInterval1.RequeueCount));
            Assert.IsTrue(agnAgentInterval1.AbandonCount == 0, string.Format("Expected agent.AbandonCount == 0 was [{0}]", agnAgentInterval1.AbandonCount));

        }
    }
}
