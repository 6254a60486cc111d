/*
 * Replays a scripted stream of serialized conversation events through the offboard test base. The
 * stream models one inbound ACD call that a first agent answers and holds, then hands over through
 * a consultation call to a second queue, where a second agent picks it up. Each
 * InjectConversationEvent call feeds one JSON event, in the order written. The
 * Helper.AssertInboxItem checks placed between them pin each agent's inbox lines at the moment the
 * events just fed should have changed them. After the last event the test reads hourly agent
 * intervals, shift totals, queue intervals, agent-by-queue rows and account-code rows for one
 * hour, then requires call tracking to report every call finished.
 */
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections.Generic;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        /// <summary>
        /// The script keeps several call ids in play: the trunk call (dab7bb3d), the agent leg
        /// (48c1d2b1), the consultation leg (81ce2357), and the native ids 29486 and 29487 for the
        /// phone-side records of devices 3025 and 4006. Some events pair the CLD GCId of one call
        /// with the CId of another, and the bridge events name two calls at once. Times quoted in
        /// these comments are minute:second within the 15:00 UTC hour, so 11:18.227 is
        /// 15:11:18.227Z.
        /// </summary>
        [Test]
        public void SupervisedTransferToQueueDataTests()
        {
            // The only other 60 in the test is the queue1 WkTimerByAgentDuration expected at the
            // end, so recheck that assertion if this argument changes. Setup comes before any
            // event so that the injected events and the later assertions all work against the same
            // configuration.
            SetupInhouseConfig(60);

            // The five IsNative events with UD MonitorSet name devices 3007, 3006, 3003, 3025 and
            // 4006 before any call traffic. Of these, only 3025 and 4006 take part in the calls
            // below; their events move fsAgent1's and fsAgent2's inboxes. The native events carry
            // a -04:00 offset while most others end in Z, so their wall-clock hour reads 11
            // instead of 15.
            InjectConversationEvent(
            									  "{\"IsNative\":true,\"T\":\"2018-03-13T11:08:30.5028973-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"3007\",\"DPkey\":\"3f1b865d-a3e2-4b33-a635-22b64fbddf43\"},\"DIds\":[{\"DT\":15,\"Id\":\"3007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f1b865d-a3e2-4b33-a635-22b64fbddf43\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent(
            									  "{\"IsNative\":true,\"T\":\"2018-03-13T11:08:30.6923014-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"3006\",\"DPkey\":\"9847c3d9-8631-4396-820c-b34afb0a257d\"},\"DIds\":[{\"DT\":15,\"Id\":\"3006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9847c3d9-8631-4396-820c-b34afb0a257d\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent(
            									  "{\"IsNative\":true,\"T\":\"2018-03-13T11:08:30.6923014-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"3003\",\"DPkey\":\"6ebecdd3-3702-4846-927a-e34ffddf67f1\"},\"DIds\":[{\"DT\":15,\"Id\":\"3003\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"6ebecdd3-3702-4846-927a-e34ffddf67f1\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent(
            									  "{\"IsNative\":true,\"T\":\"2018-03-13T11:08:30.6923014-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent(
            									  "{\"IsNative\":true,\"T\":\"2018-03-13T11:08:30.6923014-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":15,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // Events for sip:3025 arrive as a pair with one timestamp: the first has no device
            // list, and the second adds a DT 3 entry and a GRP array holding one key. That key
            // reappears as the DevicePkey of the DT 9 entry when the trunk call reaches sip:3025
            // later, so editing one without the other breaks that match in the data.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:09:11.0523014Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:09:11.0523014Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e1008140-2e7d-43cf-bb16-add9f58b207c\"]}", 2);

            // Same pairing for sip:4006, ten seconds later and with its own GRP key. That key
            // shows up again as the DT 9 DevicePkey when the consultation leg reaches sip:4006.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:09:21.6353014Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:09:21.6353014Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e60aae46-ee8d-44f2-a39b-2314d9855862\"]}", 2);

            //
            // Queue
            //

            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:10:30.3601639Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"37c4a399-150c-4909-a1a7-2b5841a77a36\"},\"CId\":{\"CId\":\"37c4a399-150c-4909-a1a7-2b5841a77a36\",\"DId\":\"37c4a399-150c-4909-a1a7-2b5841a77a36\"},\"DIds\":[{\"DT\":3,\"Id\":\"37c4a399-150c-4909-a1a7-2b5841a77a36\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>37c4a399-150c-4909-a1a7-2b5841a77a36</TicketId>\"}],\"SS\":3}", 2);

            //
            // PSTN Inbound Call
            //

            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:10:56.827\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            // Repeats the trunk call's first event at the same instant but with a different ET and
            // DS. The DT 15 entry now carries the call id in DeviceCallid, which the previous
            // event left empty. Device 9912000 and its DPkey appear on every trunk-call event
            // until the call moves to 8021.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:10:56.827\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            // Unlike its neighbours, this event carries no ET key, only a Cause. Any stricter
            // validation added to event parsing has to accept it, or this step and everything
            // after it would change.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:10:56.827\",\"Cause\":77,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            // From here to the next section, each event carries one CallDetail item in MI whose CT
            // holds a one-element XML document: GlobalCallId, PFANI, ANI, PhoneNumber, PFDNIS,
            // DNIS, TicketId, PFCALLERNAME and CallerName in turn. Each \\\" in the C# literal
            // becomes \" in the string, which the JSON reader then turns into a plain quote inside
            // the XML declaration.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:10:57.2443801Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>dab7bb3d-0200-4c18-829d-e289c44c5a23</GlobalCallId>\"}],\"SS\":3}", 2);
            // PFANI, ANI and PhoneNumber all hold 2998, the same Id the DT 4 entries of the trunk
            // call use. The inbox assertions later expect "2998" as the caller number on both
            // agents' lines, so these values and those assertions move together.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:10:57.247384Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>2998</PFANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:10:57.247384Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>2998</ANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:10:57.247384Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>2998</PhoneNumber>\"}],\"SS\":3}", 2);
            // PFDNIS and the following DNIS carry 9912000, the device id the trunk call events
            // report as DId.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:10:57.2483835Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9912000</PFDNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:10:57.2503861Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9912000</DNIS>\"}],\"SS\":3}", 2);
            // TicketId here equals the trunk call's GCId. The TicketId event in the first Queue
            // section uses a separate id (37c4a399) that no other event in the script mentions.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:10:57.2503861Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>dab7bb3d-0200-4c18-829d-e289c44c5a23</TicketId>\"}],\"SS\":3}", 2);
            // PFCALLERNAME and the following CallerName repeat the caller name string that the DT
            // 4 entries carry as CLID. The inbox assertions expect that same string in the
            // caller-name position.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:10:57.2503861Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>K.MiVCR</PFCALLERNAME>\"}],\"SS\":3}", 2);
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:10:57.2503861Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>K.MiVCR</CallerName>\"}],\"SS\":3}", 2);
            // ET 42 on 9912000 comes one second after the CallDetail burst. The only later ET 43
            // on the same device arrives at 11:00.098, after 8021 has first appeared at 10:59.847.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:10:58.2523861Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);

            //
            // Queue
            //

            InjectConversationEvent("{\"T\":\"2018-03-13T15:10:59.628\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            // The Queue section sends the trunk call with DS 3 and then this DS 16, Cause 77 event
            // at the same instant, 10:59.628. Both precede the first event naming device 8021.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:10:59.628\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            //
            // Agent
            //

            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:10:59.847\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            // Device 8021 now appears with IsACD true and a SiteId. The previous 8021 event's DT 5
            // entry still named 9912000, while this one names 8021 with its own DevicePkey.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:10:59.847\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            // Timestamp formats in the script are mixed: some end in Z, the native events carry
            // -04:00, and some, like the 8021 events around this one, have no zone designator at
            // all.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:11:00.098Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
            // At 11:10.114 both DIds entries are DT 13 for 8021. FSCId now holds the trunk call
            // id, a field that every earlier event left empty.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:11:10.114Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"FSCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"SS\":3}", 2);
            // sip:3025 receives the trunk call with a DT 9 entry whose DevicePkey is the GRP key
            // from the sip:3025 pair near the top, plus a DT 4 entry for 2998.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:11:10.865Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"1\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e1008140-2e7d-43cf-bb16-add9f58b207c\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"SS\":3}", 2);
            // 8021 (DT 13) is paired with 3025 (DT 5) at 11:11.115. The next event starts the
            // agent leg toward 3025.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:11:11.115Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"SS\":3}", 2);
            // First event of the agent leg. Its CId is the new id 48c1d2b1 while CLD GCId stays
            // the trunk id, and the DT 4 entry's DeviceCallid points back at the trunk call. Its
            // DS 1 here and DS 3 on the next event both come before the answer at 11:18.227.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:11:11.727\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"DId\":\"2998\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            // Same leg with DS 3, where the DT 5 and DT 9 CLIDs for 3025 change from a generic
            // label to a display name. The Ringing assertion runs only after the native event
            // below, not right after this one.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:11:11.867\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"DId\":\"2998\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Alex Carter 3025\",\"DeviceCallid\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Alex Carter 3025\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);

            // Native id 29486 is the phone-side record for 3025 on this call; its DIds pair 3025
            // with 2998. The same id returns on the ET 6 answer and the ET 1 releases for 3025
            // further down.
            InjectConversationEvent(
            									  "{\"IsNative\":true,\"T\":\"2018-03-13T11:11:11.849211-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"29486\"},\"CId\":{\"CId\":\"29486\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"29486\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // Checks Items[0] with state Ringing, fsAgent1's own name and line URI, the caller
            // name and 2998, fsQueue1's key, then 0, false and the failure message. The caller
            // fields echo the trunk events and the CallDetail burst, so changing 2998 or the
            // caller name there means changing every AssertInboxItem that expects them.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.Ringing, fsAgent1.Name, fsAgent1.Employee.LineUri, "K.MiVCR", "2998", fsQueue1.PKey, 0, false, "fsAgent1 Is Ringing ACD");

            // DS 16 on the agent leg at 11:18.227 turns the same line from Ringing to Busy. The
            // durations traced further down start from this timestamp.
            InjectConversationEvent("{\"T\":\"2018-03-13T15:11:18.227\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"DId\":\"2998\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Alex Carter 3025\",\"DeviceCallid\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Alex Carter 3025\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.Busy, fsAgent1.Name, fsAgent1.Employee.LineUri, "K.MiVCR", "2998", fsQueue1.PKey, 0, false, "fsAgent1 Is Handling ACD");

            // The bridge event (ET 46, DS 15) names the trunk call as BridgeAId and the agent leg
            // as BridgeBId, twenty milliseconds after the answer.
            InjectConversationEvent("{\"T\":\"2018-03-13T15:11:18.247\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Alex Carter 3025\",\"DeviceCallid\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Alex Carter 3025\",\"DeviceCallid\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"BridgeBId\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            // Native ET 6 for 29486 at 11:11:18.293 local, which is 15:11:18.293Z, just after the
            // bridge.
            InjectConversationEvent(
            									  "{\"IsNative\":true,\"T\":\"2018-03-13T11:11:18.2928797-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"29486\"},\"CId\":{\"CId\":\"29486\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"29486\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // ET 47 with DS 14 on the same bridge at 12:06.206. From the answer at 11:18.227 this
            // is 47.979 seconds, about the 48 later expected for agent1Shift.ACDDuration and
            // AvgACDDuration.
            InjectConversationEvent("{\"T\":\"2018-03-13T15:12:06.206\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Alex Carter 3025\",\"DeviceCallid\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Alex Carter 3025\",\"DeviceCallid\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":14,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"BridgeBId\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);

            // Two events share 12:06.206. This one gives the agent leg 48c1d2b1 its own GCId with
            // DS 5 and Cause 103; the next puts the trunk call on 3025 into DS 6. The OnHold check
            // comes after both.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:12:06.206\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"48c1d2b1-6380-4778-9a24-dae921efb979\"},\"CId\":{\"CId\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Alex Carter 3025\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:12:06.206\",\"ET\":8,\"Cause\":120,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Alex Carter 3025\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Alex Carter 3025\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":6,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);

            // The hold is checked on Items[0], with fsQueue1's key still attached. It runs from
            // 12:06.206 until the ET 15 event on 3025 at 12:20.642, 14.436 seconds, which is
            // consistent with the 14 expected for HoldACDDuration in both agent1's shift totals
            // and queue1's interval.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.OnHold, fsAgent1.Name, fsAgent1.Employee.LineUri, "K.MiVCR", "2998", fsQueue1.PKey, 0, false, "fsAgent1 Is Holding for transfer");

            // The consultation leg 81ce2357 starts from sip:3025 toward 8022, named by both the DT
            // 8 and DT 5 entries. The check after it expects a second line, Items[1], so the held
            // call has to stay on Items[0].
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:12:06.707Z\",\"ET\":9,\"Cause\":35,\"CLD\":{\"GCId\":\"81ce2357-6270-4035-b755-41900835167d\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":8,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"81ce2357-6270-4035-b755-41900835167d\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"sip:3025@10.47.32.159\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"8022\",\"CLID\":\"Family Queue\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            // On this outbound line, fsQueue2's name and ID sit where Items[0] has the agent's
            // name and line URI, and Guid.Empty sits where the queue key goes. The key becomes
            // fsQueue2.PKey only in the check after 4006 starts ringing.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[1], InboxItemState.BusyOut, fsQueue2.Name, fsQueue2.ID, fsAgent1.Name, fsAgent1.Employee.LineUri, Guid.Empty, 0, false, "fsAgent1 Is calling out on line 2");

            // TransferringState TransferRinging arrives as CallDetail XML on 8022. The check right
            // after it confirms that the held Items[0] is unchanged.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:12:06.9859633Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"81ce2357-6270-4035-b755-41900835167d\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferRinging</TransferringState>\"}],\"SS\":3}", 2);
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.OnHold, fsAgent1.Name, fsAgent1.Employee.LineUri, "K.MiVCR", "2998", fsQueue1.PKey, 0, false, "fsAgent1 Is Handling ACD");
            // At 12:07.007, 3025 is paired with 8022 under GCId 48c1d2b1 with Cause 103 and DS 5.
            // The next event puts 8022 in a DT 13 pair and sets FSCId to the consultation id.
            InjectConversationEvent("{\"T\":\"2018-03-13T15:12:07.007\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"48c1d2b1-6380-4778-9a24-dae921efb979\"},\"CId\":{\"CId\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Alex Carter 3025\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"8022\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"81ce2357-6270-4035-b755-41900835167d\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"8022\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);

            InjectConversationEvent("{\"T\":\"2018-03-13T15:12:07.4909633Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"81ce2357-6270-4035-b755-41900835167d\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":13,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},{\"DT\":13,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"FSCId\":\"81ce2357-6270-4035-b755-41900835167d\",\"SS\":3}", 2);
            // sip:4006 gets the consultation leg with a DT 9 entry carrying the GRP key from the
            // sip:4006 pair near the top. This mirrors what the trunk call did at sip:3025.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:12:07.7419633Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"81ce2357-6270-4035-b755-41900835167d\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":9,\"Id\":\"2\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e60aae46-ee8d-44f2-a39b-2314d9855862\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"81ce2357-6270-4035-b755-41900835167d\",\"SS\":3}", 2);
            // The consultation leg now runs from 3025 to 4006. DS 1 at 12:07.927 and DS 3 at
            // 12:08.387 follow the same order the agent leg showed before its Ringing check.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:12:07.927\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"81ce2357-6270-4035-b755-41900835167d\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Alex Carter\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"81ce2357-6270-4035-b755-41900835167d\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"81ce2357-6270-4035-b755-41900835167d\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:12:08.177Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"81ce2357-6270-4035-b755-41900835167d\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":13,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"81ce2357-6270-4035-b755-41900835167d\",\"SS\":3}", 2);
            // Native id 29487 is the phone-side record for 4006 on the consultation leg, with 3025
            // in the DT 4 entry.
            InjectConversationEvent(
            									  "{\"IsNative\":true,\"T\":\"2018-03-13T11:12:07.9866307-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"29487\"},\"CId\":{\"CId\":\"29487\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"29487\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-13T15:12:08.387\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"81ce2357-6270-4035-b755-41900835167d\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Alex Carter\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"81ce2357-6270-4035-b755-41900835167d\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            // Once 4006 rings, agent1's second line names fsAgent2 as the far end and carries
            // fsQueue2's key. Agent2's first line rings with agent1 as the far end and the same
            // fsQueue2 key, so both sides of the consultation leg share one queue attribution.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[1], InboxItemState.BusyOut, fsAgent2.Name, fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, fsQueue2.PKey, 0, false, "fsAgent1 Is Outbound on line 2");
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.Ringing, fsAgent2.Name, fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, fsQueue2.PKey, 0, false, "fsAgent2 Is Outbound on line 2");

            InjectConversationEvent("{\"T\":\"2018-03-13T15:12:08.4929675Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"81ce2357-6270-4035-b755-41900835167d\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferRinging</TransferringState>\"}],\"SS\":3}", 2);
            // Agent2 answers with DS 16 at 12:12.607. Ringing ran from DS 3 at 12:08.387, 4.22
            // seconds, which matches the 4 expected for agent2Shift.RingingACDDuration.
            InjectConversationEvent("{\"T\":\"2018-03-13T15:12:12.607\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"81ce2357-6270-4035-b755-41900835167d\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Alex Carter\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"81ce2357-6270-4035-b755-41900835167d\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.Busy, fsAgent2.Name, fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, fsQueue2.PKey, 0, false, "fsAgent2 Is Outbound on line 2");
            // TransferAnswered is sent for 8022 right after the Busy check, which therefore does
            // not depend on it.
            InjectConversationEvent("{\"T\":\"2018-03-13T15:12:12.7537945Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"81ce2357-6270-4035-b755-41900835167d\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}", 2);
            // A bridge with DS 9 under GCId 48c1d2b1 names the agent leg as BridgeAId and the
            // consultation leg as BridgeBId. CId here is the consultation id, while both DT 4 and
            // DT 5 entries name 3025.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:12:12.766\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"48c1d2b1-6380-4778-9a24-dae921efb979\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Alex Carter 3025\",\"DeviceCallid\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Alex Carter\",\"DeviceCallid\":\"81ce2357-6270-4035-b755-41900835167d\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Alex Carter\",\"DeviceCallid\":\"81ce2357-6270-4035-b755-41900835167d\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"BridgeBId\":\"81ce2357-6270-4035-b755-41900835167d\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);

            // Native ET 6 for 29487 at 15:12:12.743Z, slightly earlier than the bridge event fed
            // just before it.
            InjectConversationEvent(
            									  "{\"IsNative\":true,\"T\":\"2018-03-13T11:12:12.7427629-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"29487\"},\"CId\":{\"CId\":\"29487\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"29487\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // Two more TransferAnswered details under GCId 48c1d2b1, at 12:14.507 and 12:18.263,
            // repeat a state already sent for this transfer. The counts at the end are reached
            // with these repeats in the stream.
            InjectConversationEvent("{\"T\":\"2018-03-13T15:12:14.5066682Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48c1d2b1-6380-4778-9a24-dae921efb979\"},\"CId\":{\"CId\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-13T15:12:18.2627527Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48c1d2b1-6380-4778-9a24-dae921efb979\"},\"CId\":{\"CId\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}", 2);

            // ET 47 with DS 5 on the consultation bridge at 12:18.267, with 4006 now in the DT 5
            // entry and 2998 back in DT 15.
            InjectConversationEvent("{\"T\":\"2018-03-13T15:12:18.267\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"48c1d2b1-6380-4778-9a24-dae921efb979\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Alex Carter 3025\",\"DeviceCallid\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"81ce2357-6270-4035-b755-41900835167d\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"81ce2357-6270-4035-b755-41900835167d\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"48c1d2b1-6380-4778-9a24-dae921efb979\",\"BridgeBId\":\"81ce2357-6270-4035-b755-41900835167d\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);

            // The native ET 1 events on 29486 with Cause 105 are stamped 15:12:18.480Z. They are
            // fed between the ET 47 above and the event below, whose timestamp of 12:18.887 is
            // later than both.
            InjectConversationEvent(
            									  "{\"IsNative\":true,\"T\":\"2018-03-13T11:12:18.4799268-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"29486\"},\"CId\":{\"CId\":\"29486\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"29486\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent(
            									  "{\"IsNative\":true,\"T\":\"2018-03-13T11:12:18.4809267-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"29486\"},\"CId\":{\"CId\":\"29486\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"29486\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // This event ties 4006 to the trunk call. GCId is back to dab7bb3d and CId is the
            // consultation leg; BridgeAId is the trunk call and BridgeBId the consultation leg,
            // with DS 15, Cause 116 and SPNE true. After it, agent2's line shows the caller name
            // and 2998 instead of agent1's details, and its queue key stays fsQueue2.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:12:18.887\",\"ET\":46,\"Cause\":116,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"81ce2357-6270-4035-b755-41900835167d\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"81ce2357-6270-4035-b755-41900835167d\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"BridgeBId\":\"81ce2357-6270-4035-b755-41900835167d\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SPNE\":true}", 2);
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.Busy, fsAgent2.Name, fsAgent2.Employee.LineUri, "K.MiVCR", "2998", fsQueue2.PKey, 0, false, "fsAgent2 Is Outbound on line 2");

            // Agent1 must keep exactly one line here. The consultation line is gone, and the
            // remaining Items[0] is still OnHold but now carries fsQueue2's key instead of
            // fsQueue1's.
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 1, string.Format("Expected fsAgent1.Inbox.Items.Count == 1 Was [{0}]", fsAgent1.Inbox.Items.Count));
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.OnHold, fsAgent1.Name, fsAgent1.Employee.LineUri, "K.MiVCR", "2998", fsQueue2.PKey, 0, false, "fsAgent1 Is Handling ACD");

            // ET 15 with Cause 116 on 3025 for the trunk call, with a DT 16 entry. After it the
            // held line keeps OnHold but names fsAgent2 and its line URI where the previous check
            // had agent1's own.
            InjectConversationEvent("{\"T\":\"2018-03-13T15:12:20.642Z\",\"ET\":15,\"Cause\":116,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":16,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.OnHold, fsAgent2.Name, fsAgent2.Employee.LineUri, "K.MiVCR", "2998", fsQueue2.PKey, 0, false, "fsAgent1 Is OnHold");

            // This TransferringState Unknown on 9912000 is stamped 12:20.529, earlier than the
            // event above at 12:20.642, yet it is fed after that event. The check above runs
            // before this event exists in the stream, so the written order matters for it.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:12:20.5285667Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}", 2);
            // The same Unknown state is sent for 8022 under the consultation GCId at the same
            // instant.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:12:20.5285667Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"81ce2357-6270-4035-b755-41900835167d\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}", 2);

            // ET 1 with Cause 123 on sip:3025 carries FSCId set to the consultation id. ET 38 with
            // Cause 122 follows on the same device at 12:21.046, and the Worktimer check comes
            // after that pair.
            InjectConversationEvent("{\"T\":\"2018-03-13T15:12:20.7785667Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"81ce2357-6270-4035-b755-41900835167d\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"81ce2357-6270-4035-b755-41900835167d\",\"SS\":3}", 2);
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:12:20.7957984Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}", 2);
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:12:21.0457984Z\",\"ET\":38,\"Cause\":122,\"CLD\":{\"GCId\":\"81ce2357-6270-4035-b755-41900835167d\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"SS\":3}", 2);

            // The line switches to Worktimer and its queue key returns to fsQueue1, although the
            // two previous checks expected fsQueue2; the far-end fields still name fsAgent2.
            // Queue1's interval later expects one 60-second work-timer entry and queue2's expects
            // none, which agrees with this key.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.Worktimer, fsAgent2.Name, fsAgent2.Employee.LineUri, "K.MiVCR", "2998", fsQueue1.PKey, 0, false, "fsAgent1 Is Worktimer");

            // Native ET 1 releases for 29486 with Cause 18, sent twice about a tenth of a second
            // apart.
            InjectConversationEvent(
            									  "{\"IsNative\":true,\"T\":\"2018-03-13T11:12:21.0029937-04:00\",\"ET\":1,\"Cause\":18,\"CLD\":{\"GCId\":\"29486\"},\"CId\":{\"CId\":\"29486\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"29486\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent(
            									  "{\"IsNative\":true,\"T\":\"2018-03-13T11:12:21.1040616-04:00\",\"ET\":1,\"Cause\":18,\"CLD\":{\"GCId\":\"29486\"},\"CId\":{\"CId\":\"29486\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"29486\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // ET 35 on sip:3025 pairs 3025 (DT 3) with 5432 (DT 1). 5432 appears nowhere else in
            // the script.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:12:24.6050616Z\",\"ET\":35,\"Cause\":80,\"CLD\":{\"GCId\":\"81ce2357-6270-4035-b755-41900835167d\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":1,\"Id\":\"5432\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            // Agent2's part ends: ET 47 with DS 5 on the trunk-to-consultation bridge at
            // 12:56.647, then ET 1 with Cause 123 on sip:4006 at 12:56.897. From the answer at
            // 12:12.607 these are 44.04 and 44.29 seconds, and either rounds down to the 44
            // expected across agent2's and queue2's durations.
            InjectConversationEvent("{\"T\":\"2018-03-13T15:12:56.647\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"81ce2357-6270-4035-b755-41900835167d\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"81ce2357-6270-4035-b755-41900835167d\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"BridgeBId\":\"81ce2357-6270-4035-b755-41900835167d\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:12:56.897Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"81ce2357-6270-4035-b755-41900835167d\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"FSCId\":\"81ce2357-6270-4035-b755-41900835167d\",\"SS\":3}", 2);
            // Agent2's inbox must be empty right after the sip:4006 release, before the remaining
            // releases for 3025 and the trunk call are fed.
            Assert.IsTrue(fsAgent2.Inbox.Items.Count == 0, string.Format("Expected fsAgent2.Inbox.Items.Count == 0 was [{0}]", fsAgent2.Inbox.Items.Count));
            // The matching ET 1 for sip:3025 at the same instant, with an empty FSCId unlike the
            // sip:4006 one.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:12:56.897Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"81ce2357-6270-4035-b755-41900835167d\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // ET 15 with Cause 127 on 4006 for the trunk call, with DT 16 and DT 17 entries for
            // 4006. It is the last event in the script that uses the trunk call's CId.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:12:56.897Z\",\"ET\":15,\"Cause\":127,\"CLD\":{\"GCId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\"},\"CId\":{\"CId\":\"dab7bb3d-0200-4c18-829d-e289c44c5a23\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":16,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":17,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"\",\"SS\":3}", 2);

            // Native ET 1 releases for 29487 with Cause 105; the second one lists 4006 in both
            // entries.
            InjectConversationEvent(
            									  "{\"IsNative\":true,\"T\":\"2018-03-13T11:12:56.7066852-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"29487\"},\"CId\":{\"CId\":\"29487\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"29487\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent(
            									  "{\"IsNative\":true,\"T\":\"2018-03-13T11:12:56.8077548-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"29487\"},\"CId\":{\"CId\":\"29487\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":2,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"29487\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // ET 23 on sip:4006 and later on sip:3025, each with empty CId and GCId, pair with the
            // ET 22 events near the top for the same devices, which also carry empty ids.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:13:07.0857548Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // ET 38 with Cause 123 for 3025 at 13:20.881. 122 seconds after the answer at
            // 11:18.227 falls at 13:20.227, and 48 talk plus 14 hold plus 60 work timer also sum
            // to 122, the ACDDuration expected for agent1's hourly interval.
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:13:20.8807548Z\",\"ET\":38,\"Cause\":123,\"CLD\":{\"GCId\":\"81ce2357-6270-4035-b755-41900835167d\"},\"CId\":{\"CId\":\"81ce2357-6270-4035-b755-41900835167d\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"SS\":3}", 2);
            InjectConversationEvent(
            									  "{\"T\":\"2018-03-13T15:13:25.6317548Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}", 2);

            // The hourly interval key is 11:00 wall time, built with Kind Unspecified. The UTC
            // events from 15:08 to 15:13 fall in that hour under the -04:00 offset the native
            // events carry. Every interval lookup below uses this same value.
            DateTime roundedNow = new DateTime(2018, 3, 13, 11, 0, 0);
            // The result of GetCreateAgentInterval is cast directly, so any other interval type
            // throws InvalidCastException here rather than failing an assertion.
            AgnAgentInterval agent1Perf = (AgnAgentInterval)fsAgent1.AgentByPeriod.GetCreateAgentInterval(roundedNow);
            // Agent1 counts the call once each as ACD, internal ACD, with an account code and as
            // an inbound account code, and once as a transfer out. ACDDuration and
            // InternalACDDuration are both 122, the sum noted at the ET 38 event above.
            Assert.IsTrue(agent1Perf.ACDCount == 1, string.Format("Expected agent1Perf.ACDCount == 1 Was [{0}]", agent1Perf.ACDCount));
            Assert.IsTrue(agent1Perf.ACDCountWithAccountCode == 1, string.Format("Expected agent1Perf.ACDCountWithAccountCode == 1 Was [{0}]", agent1Perf.ACDCountWithAccountCode));
            Assert.IsTrue(agent1Perf.ACDDuration == 122, string.Format("Expected agent1Perf.ACDDuration == 122 Was [{0}]", agent1Perf.ACDDuration));
            Assert.IsTrue(agent1Perf.InboundAccountCodesCount == 1, string.Format("Expected agent1Perf.InboundAccountCodesCount == 1 Was [{0}]", agent1Perf.InboundAccountCodesCount));
            Assert.IsTrue(agent1Perf.InternalACDCount == 1, string.Format("Expected agent1Perf.InternalACDCount == 1 Was [{0}]", agent1Perf.InternalACDCount));
            Assert.IsTrue(agent1Perf.InternalACDDuration == 122, string.Format("Expected agent1Perf.InternalACDDuration == 122 Was [{0}]", agent1Perf.InternalACDDuration));
            Assert.IsTrue(agent1Perf.TransOutCount == 1, string.Format("Expected agent1Perf.TransOutCount  == 1 Was [{0}]", agent1Perf.TransOutCount));

            // Shift totals split the same call: 48 seconds of ACD talk, averaging 48 over one
            // call, one hold of 14 seconds and one ringing period of 7 seconds, while the hourly
            // interval keeps the 122 total.
            AgentShiftDayTotals agent1Shift = fsAgent1.ShiftStats.ShiftDayTotals;
            Assert.IsTrue(agent1Shift.ACDCount == 1, string.Format("Expected agent1Shift.ACDCount == 1 Was [{0}]", agent1Shift.ACDCount));
            Assert.IsTrue(agent1Shift.ACDDuration == 48, string.Format("Expected agent1Shift.ACDDuration == 48 Was [{0}]", agent1Shift.ACDDuration));
            Assert.IsTrue(agent1Shift.AvgACDDuration == 48, string.Format("Expected agent1Shift.AvgACDDuration == 48 Was [{0}]", agent1Shift.AvgACDDuration));
            Assert.IsTrue(agent1Shift.HoldACDCount == 1, string.Format("Expected agent1Shift.HoldACDCount == 1 Was [{0}]", agent1Shift.HoldACDCount));
            Assert.IsTrue(agent1Shift.HoldACDDuration == 14, string.Format("Expected agent1Shift.HoldACDDuration == 14 Was [{0}]", agent1Shift.HoldACDDuration));
            Assert.IsTrue(agent1Shift.RingingACDCount == 1, string.Format("Expected agent1Shift.RingingACDCount == 1 Was [{0}]", agent1Shift.RingingACDCount));
            Assert.IsTrue(agent1Shift.RingingACDDuration == 7, string.Format("Expected agent1Shift.RingingACDDuration == 7 Was [{0}]", agent1Shift.RingingACDDuration));

            // Agent2 has one ACD call and one transfer in, no account code, and 44 seconds in
            // every duration field. Its interval and shift durations therefore agree, with no hold
            // or work-timer share.
            AgnAgentInterval agent2Perf = (AgnAgentInterval)fsAgent2.AgentByPeriod.GetCreateAgentInterval(roundedNow);
            Assert.IsTrue(agent2Perf.ACDCount == 1, string.Format("Expected agent2Perf.ACDCount == 1 Was [{0}]", agent2Perf.ACDCount));
            Assert.IsTrue(agent2Perf.ACDCountWithAccountCode == 0, string.Format("Expected agent2Perf.ACDCountWithAccountCode == 0 Was [{0}]", agent2Perf.ACDCountWithAccountCode));
            Assert.IsTrue(agent2Perf.ACDDuration == 44, string.Format("Expected agent2Perf.ACDDuration == 44 Was [{0}]", agent2Perf.ACDDuration));
            Assert.IsTrue(agent2Perf.InboundAccountCodesCount == 0, string.Format("Expected agent2Perf.InboundAccountCodesCount == 0 Was [{0}]", agent2Perf.InboundAccountCodesCount));
            Assert.IsTrue(agent2Perf.InternalACDCount == 1, string.Format("Expected agent2Perf.InternalACDCount == 1 Was [{0}]", agent2Perf.InternalACDCount));
            Assert.IsTrue(agent2Perf.InternalACDDuration == 44, string.Format("Expected agent2Perf.InternalACDDuration == 44 Was [{0}]", agent2Perf.InternalACDDuration));
            Assert.IsTrue(agent2Perf.TransInCount == 1, string.Format("Expected agent2Perf.TransInCount == 1 Was [{0}]", agent2Perf.TransInCount));

            // Agent2's ringing total of 4 matches the 4.22 seconds traced at its DS 16 answer.
            AgentShiftDayTotals agent2Shift = fsAgent2.ShiftStats.ShiftDayTotals;
            Assert.IsTrue(agent2Shift.ACDCount == 1, string.Format("Expected agent2Shift.ACDCount == 1 Was [{0}]", agent2Shift.ACDCount));
            Assert.IsTrue(agent2Shift.ACDDuration == 44, string.Format("Expected agent2Shift.ACDDuration == 44 Was [{0}]", agent2Shift.ACDDuration));
            Assert.IsTrue(agent2Shift.AvgACDDuration == 44, string.Format("Expected agent2Shift.AvgACDDuration == 44 Was [{0}]", agent2Shift.AvgACDDuration));
            Assert.IsTrue(agent2Shift.RingingACDCount == 1, string.Format("Expected agent2Shift.RingingACDCount == 1 Was [{0}]", agent2Shift.RingingACDCount));
            Assert.IsTrue(agent2Shift.RingingACDDuration == 4, string.Format("Expected agent2Shift.RingingACDDuration == 4 Was [{0}]", agent2Shift.RingingACDDuration));

            // The as-cast yields null on a type mismatch, so a different type would show up as
            // NullReferenceException at the first assert. Queue1 expects AnsACDByAgentDuration 108
            // and HoldACDByAgentDuration 14, which sum to its TotalTalk and InternalACDDuration of
            // 122. TotalTTAns is 8 and the work timer is one entry of 60.
            VoiceQueueByPeriodData queue1Perf = fsQueue1.IntervalData.GetCreateInterval(roundedNow, false) as VoiceQueueByPeriodData;
            Assert.IsTrue(queue1Perf.ACDCount == 1, string.Format("Expected queue1Perf.ACDCount == 1 was [{0}]", queue1Perf.ACDCount));
            Assert.IsTrue(queue1Perf.AnsACDByAgentCount == 1, string.Format("Expected queue1Perf.AnsACDByAgentCount == 1 was [{0}]", queue1Perf.AnsACDByAgentCount));
            Assert.IsTrue(queue1Perf.AnsACDByAgentDuration == 108, string.Format("Expected queue1Perf.AnsACDByAgentDuration == 108 was [{0}]", queue1Perf.AnsACDByAgentDuration));
            Assert.IsTrue(queue1Perf.HoldACDByAgentCount == 1, string.Format("Expected queue1Perf.HoldACDByAgentCount == 1 was [{0}]", queue1Perf.HoldACDByAgentCount));
            Assert.IsTrue(queue1Perf.HoldACDByAgentDuration == 14, string.Format("Expected queue1Perf.HoldACDByAgentDuration == 14 was [{0}]", queue1Perf.HoldACDByAgentDuration));
            Assert.IsTrue(queue1Perf.InternalACDCount == 1, string.Format("Expected queue1Perf.InternalACDCount == 1 was [{0}]", queue1Perf.InternalACDCount));
            Assert.IsTrue(queue1Perf.InternalACDDuration == 122, string.Format("Expected queue1Perf.InternalACDDuration == 122 was [{0}]", queue1Perf.InternalACDDuration));
            Assert.IsTrue(queue1Perf.TotalTalk == 122, string.Format("Expected queue1Perf.TotalTalk == 122 was [{0}]", queue1Perf.TotalTalk));
            Assert.IsTrue(queue1Perf.TotalTTAns == 8, string.Format("Expected queue1Perf.TotalTTAns  == 8 was [{0}]", queue1Perf.TotalTTAns));
            Assert.IsTrue(queue1Perf.WkTimerByAgentCount == 1, string.Format("Expected queue1Perf.WkTimerByAgentCount  == 1 was [{0}]", queue1Perf.WkTimerByAgentCount));
            Assert.IsTrue(queue1Perf.WkTimerByAgentDuration == 60, string.Format("Expected queue1Perf.WkTimerByAgentDuration  == 60 was [{0}]", queue1Perf.WkTimerByAgentDuration));
            Assert.IsTrue(queue1Perf.Offered == 1, string.Format("Expected queue1Perf.Offered  == 1 was [{0}]", queue1Perf.Offered));
            Assert.IsTrue(queue1Perf.ServiceCount == 1, string.Format("Expected queue1Perf.ServiceCount  == 1 was [{0}]", queue1Perf.ServiceCount));

            // Queue2 carries the handed-over call: one offered, answered and serviced call, 44
            // seconds of talk and 5 seconds to answer. It has no work timer, which matches the
            // fsQueue1 key on agent1's Worktimer check.
            VoiceQueueByPeriodData queue2Perf = fsQueue2.IntervalData.GetCreateInterval(roundedNow, false) as VoiceQueueByPeriodData;
            Assert.IsTrue(queue2Perf.ACDCount == 1, string.Format("Expected queue2Perf.ACDCount == 1 was [{0}]", queue2Perf.ACDCount));
            Assert.IsTrue(queue2Perf.AnsACDByAgentCount == 1, string.Format("Expected queue2Perf.AnsACDByAgentCount == 1 was [{0}]", queue2Perf.AnsACDByAgentCount));
            Assert.IsTrue(queue2Perf.AnsACDByAgentDuration == 44, string.Format("Expected queue2Perf.AnsACDByAgentDuration == 44 was [{0}]", queue2Perf.AnsACDByAgentDuration));
            Assert.IsTrue(queue2Perf.InternalACDCount == 1, string.Format("Expected queue2Perf.InternalACDCount == 1 was [{0}]", queue2Perf.InternalACDCount));
            Assert.IsTrue(queue2Perf.InternalACDDuration == 44, string.Format("Expected queue2Perf.InternalACDDuration == 44 was [{0}]", queue2Perf.InternalACDDuration));
            Assert.IsTrue(queue2Perf.TotalTalk == 44, string.Format("Expected queue2Perf.TotalTalk == 44 was [{0}]", queue2Perf.TotalTalk));
            Assert.IsTrue(queue2Perf.TotalTTAns == 5, string.Format("Expected queue2Perf.TotalTTAns  == 5 was [{0}]", queue2Perf.TotalTTAns));
            Assert.IsTrue(queue2Perf.WkTimerByAgentCount == 0, string.Format("Expected queue2Perf.WkTimerByAgentCount  == 0 was [{0}]", queue2Perf.WkTimerByAgentCount));
            Assert.IsTrue(queue2Perf.WkTimerByAgentDuration == 0, string.Format("Expected queue2Perf.WkTimerByAgentDuration  == 0 was [{0}]", queue2Perf.WkTimerByAgentDuration));
            Assert.IsTrue(queue2Perf.Offered == 1, string.Format("Expected queue2Perf.Offered  == 1 was [{0}]", queue2Perf.Offered));
            Assert.IsTrue(queue2Perf.ServiceCount == 1, string.Format("Expected queue2Perf.ServiceCount  == 1 was [{0}]", queue2Perf.ServiceCount));

            // Agent-by-queue rows are checked for all four agent and queue combinations, and each
            // agent has non-zero values only against the queue that delivered its leg. Expected
            // values are passed as a dictionary keyed by counter names, so renaming a counter
            // means checking these string keys too.
            AgentByQueueData agent1ByQueue1 = fsQueue1.DeviceByDeviceManager.GetData(fsAgent1) as AgentByQueueData;
            Helper.AssertDevice(
                new Dictionary<string, int>
                {
                    {"ACDCount", 1},
                    {"ACDDuration", 122},
                    {"ACDTimeToAns", 8},
                    {"RequeueCount", 0}
                },
                agent1ByQueue1,
                "Agent1 By Queue1");

            // The crossed rows must read zero. The as-cast gives null if GetData returns some
            // other type, and that null would then reach the helper.
            AgentByQueueData agent2ByQueue1 = fsQueue1.DeviceByDeviceManager.GetData(fsAgent2) as AgentByQueueData;
            Helper.AssertDevice(
                new Dictionary<string, int>
                {
                    {"ACDCount", 0},
                    {"ACDDuration", 0},
                    {"ACDTimeToAns", 0},
                    {"RequeueCount", 0}
                },
                agent2ByQueue1,
                "Agent2 By Queue1");

            // Agent2 against queue2 carries the 44 seconds of talk and 5 seconds to answer, the
            // same values as queue2's interval.
            AgentByQueueData agent2ByQueue2 = fsQueue2.DeviceByDeviceManager.GetData(fsAgent2) as AgentByQueueData;
            Helper.AssertDevice(
                new Dictionary<string, int>
                {
                    {"ACDCount", 1},
                    {"ACDDuration", 44},
                    {"ACDTimeToAns", 5},
                    {"RequeueCount", 0}
                },
                agent2ByQueue2,
                "Agent2 By Queue2");

            // Agent1 against queue2 must stay at zero even though agent1's line carried fsQueue2's
            // key during the hold and handover checks.
            AgentByQueueData agent1ByQueue2 = fsQueue2.DeviceByDeviceManager.GetData(fsAgent1) as AgentByQueueData;
            Helper.AssertDevice(
                new Dictionary<string, int>
                {
                    {"ACDCount", 0},
                    {"ACDDuration", 0},
                    {"ACDTimeToAns", 0},
                    {"RequeueCount", 0}
                },
                agent1ByQueue2,
                "Agent1 By Queue2");

            // Account-code rows for fsClasscode are read for agent1 and for queue1 in the same
            // hour. Each expects one ACD call of 122 seconds and a Device whose PKey equals the
            // class code's. Agent2 gets no such check, which matches its ACDCountWithAccountCode
            // of 0.
            AccountCodeByAgentInterval agent1ByAccountCode = GetAccountCodeByAgentInterval(fsAgent1, fsClasscode, roundedNow);
            Assert.IsTrue(agent1ByAccountCode.ACDCount == 1, string.Format("Expected agent1ByAccountCode.ACDCount == 1 was [{0}]", agent1ByAccountCode.ACDCount));
            Assert.IsTrue(agent1ByAccountCode.ACDDuration == 122, string.Format("Expected agent1ByAccountCode.ACDDuration == 122 was [{0}]", agent1ByAccountCode.ACDDuration));
            Assert.IsTrue(agent1ByAccountCode.Device.PKey == fsClasscode.PKey, string.Format("Expected agent1ByAccountCode.Device.PKey == fsClasscode.PKey was [{0}]", agent1ByAccountCode.Device.PKey));

            // The queue-side account-code row mirrors agent1's, with the same count and duration
            // and the same class code key.
            AccountCodeByQueueInterval queueByAccountCode = GetAccountCodeByQueueInterval(fsQueue1, fsClasscode, roundedNow);
            Assert.IsTrue(queueByAccountCode.ACDCount == 1, string.Format("Expected queueByAccountCode.ACDCount == 1 was [{0}]", queueByAccountCode.ACDCount));
            Assert.IsTrue(queueByAccountCode.ACDDuration == 122, string.Format("Expected queueByAccountCode.ACDDuration == 122 was [{0}]", queueByAccountCode.ACDDuration));
            Assert.IsTrue(queueByAccountCode.Device.PKey == fsClasscode.PKey, string.Format("Expected queueByAccountCode.Device.PKey == fsClasscode.PKey was [{0}]", queueByAccountCode.Device.PKey));

            // PulseForUnitTest is called on the call tracker before the final check, and
            // IsAllCallsFinished must then return true. Every leg the script opened has to be
            // finished by the events above, including the native 29486 and 29487 records, or the
            // test fails here.
            mStats.CallTracking.PulseForUnitTest();
            Assert.AreEqual(true, IsAllCallsFinished());
        }
    }
}
