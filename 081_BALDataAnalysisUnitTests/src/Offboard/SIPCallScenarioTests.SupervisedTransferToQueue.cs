/*
 * Replays a recorded supervised transfer through the offboard analysis engine, then checks both
 * the live inbox state and the statistics that the replay builds up. The test feeds JSON
 * conversation events one at a time through InjectConversationEvent. Between events it places
 * Helper.AssertInboxItem checks wherever an agent's line should change state. In the scenario, an
 * inbound call is queued and answered by fsAgent1, who puts it on hold and dials a second queue.
 * fsAgent2 answers from that second queue, the call is handed over, and fsAgent1 ends in work
 * timer. Afterwards the test reads interval, shift-day, queue, agent-by-queue and account-code
 * records at one interval key, then pulses call tracking and requires every call to be finished.
 */
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using Interfaces = jaltaRen.Interfaces;
using Statistics = jaltaRen.BAL.DataAnalysis.Statistics;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        /// <summary>
        /// NUnit test with no parameters. Every agent, queue and account-code object it reads comes
        /// from fixture members. Every count it asserts is exactly one or zero, so the expectations
        /// only hold if those records start empty before the first event below.
        /// </summary>
        [Test]
        public void SupervisedTransferToQueue()
        {
            // Runs before any event is injected. The later assertions read fsAgent1, fsAgent2,
            // fsQueue1, fsQueue2 and fsClasscode, none of which this method body assigns, so the
            // replay only makes sense against what this call prepares.
            SetupInhouseConfig();

            // 2 monitor start..
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-13T11:08:30.5028973-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""3007"",""DPkey"":""3f1b865d-a3e2-4b33-a635-22b64fbddf43""},""DIds"":[{""DT"":15,""Id"":""3007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f1b865d-a3e2-4b33-a635-22b64fbddf43""}],""UD"":""MonitorSet"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            // Second of the two monitor-start events the marker comment mentions, for device 3006.
            // Like the first, its CId is empty, so it belongs to no call. Its T value carries a
            // -04:00 offset, as every IsNative event in the script does.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-13T11:08:30.6923014-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""3006"",""DPkey"":""9847c3d9-8631-4396-820c-b34afb0a257d""},""DIds"":[{""DT"":15,""Id"":""3006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""9847c3d9-8631-4396-820c-b34afb0a257d""}],""UD"":""MonitorSet"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            // INBOUND.. 

            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-13T11:08:30.6923014-04:00"",""ET"":50,        ""Cause"":138,        ""CId"":{""CId"":"""",""DId"":""3003"",""DPkey"":""6ebecdd3-3702-4846-927a-e34ffddf67f1""},""DIds"":[{""DT"":15,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":"""",        ""DevicePkey"":""6ebecdd3-3702-4846-927a-e34ffddf67f1""}],""UD"":""MonitorSet"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            // Monitor start for device 3025. The inbox assertions after the inbound events tie
            // this device's activity to fsAgent1, and this entry comes before any call touches the
            // device.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-13T11:08:30.6923014-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":15,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""UD"":""MonitorSet"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            // Monitor start for device 4006, whose later events are checked against fsAgent2's
            // inbox. The -04:00 local time here is the same instant as the UTC times used by the
            // call events a few lines on.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-13T11:08:30.6923014-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":15,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""UD"":""MonitorSet"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            // From here the non-native events use UTC timestamps and the sip form of the device
            // address. This event and the next have an empty CId and an empty GCId, so they
            // concern device 3025 itself rather than any call.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:09:11.0523014Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":"""",""SS"":3}");
            // Same device-level event for 3025, now with a DIds entry and a GRP array. The group
            // key listed in GRP reappears as the DevicePkey of the DT 9 entry in the later 3025
            // event that carries the inbound call's FSCId.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:09:11.0523014Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":"""",""SS"":3,""GRP"":[""e1008140-2e7d-43cf-bb16-add9f58b207c""]}");
            // Counterpart of the 3025 device events, for 4006. The stray space inside the GCId
            // object is only whitespace in the JSON.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:09:21.6353014Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":"""" },""CId"":{""CId"":"""",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""FSCId"":"""",""SS"":3}");
            // The GRP key registered here for 4006 reappears as a DevicePkey in the 4006 event
            // that carries the consult call's FSCId.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:09:21.6353014Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":"""" },""CId"":{""CId"":"""",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":3,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""FSCId"":"""",""SS"":3,""GRP"":[""e60aae46-ee8d-44f2-a39b-2314d9855862""]}");

            // Call detail for a call id that no other event or assertion uses; its TicketId equals
            // its own call id. The final IsAllCallsFinished check must still pass, so this
            // detail-only call must not be left open.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:10:30.3601639Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""37c4a399-150c-4909-a1a7-2b5841a77a36""},""CId"":{""CId"":""37c4a399-150c-4909-a1a7-2b5841a77a36"",""DId"":""37c4a399-150c-4909-a1a7-2b5841a77a36""},""DIds"":[{""DT"":3,""Id"":""37c4a399-150c-4909-a1a7-2b5841a77a36"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>37c4a399-150c-4909-a1a7-2b5841a77a36</TicketId>""}],""SS"":3}");

            // The inbound call begins here: the global call id starting dab7bb3d first appears,
            // from number 2998 to 9912000, with a caller label in the DT 4 CLID. Its T has no zone
            // suffix, unlike the Z-suffixed detail events that follow.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:10:56.827"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":1,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");
            // Same call and parties as the previous event. The differences are that DS goes from 1
            // to 3 and the DT 15 entry now carries the call id, so this is a state change on the
            // existing call, not a new call.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:10:56.827"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");
            // This event has no ET field at all, only Cause 77; otherwise it repeats the previous
            // one. The test can only pass if injecting a call event without ET does not fail.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:10:56.827"",""Cause"":77,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");
            // Start of a burst of call-detail events for the inbound call, each with one XML
            // element inside MI.CT. The DIds entries in this burst put a space before the colon
            // after DT, which is still valid JSON.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:10:57.2443801Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"" :3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>dab7bb3d-0200-4c18-829d-e289c44c5a23</GlobalCallId>""}],""SS"":3}");
            // The caller-number style details here and on the next two lines all carry 2998. That
            // is the number every later inbox assertion expects for the original caller.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:10:57.247384Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"" :3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFANI>2998</PFANI>""}],""SS"":3}");
            // ANI detail with the same value 2998 as the previous line.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:10:57.247384Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"" :3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ANI>2998</ANI>""}],""SS"":3}");
            // PhoneNumber detail, again 2998, so all three caller-number fields agree.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:10:57.247384Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"" :3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PhoneNumber>2998</PhoneNumber>""}],""SS"":3}");
            // Dialled-number details here and on the next line carry 9912000, the device the call
            // first arrived on.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:10:57.2483835Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"" :3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFDNIS>9912000</PFDNIS>""}],""SS"":3}");
            // DNIS detail, matching the PFDNIS value just before it.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:10:57.2503861Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"" :3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><DNIS>9912000</DNIS>""}],""SS"":3}");
            // TicketId detail that repeats the inbound global call id, as the earlier GlobalCallId
            // detail did.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:10:57.2503861Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"" :3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>dab7bb3d-0200-4c18-829d-e289c44c5a23</TicketId>""}],""SS"":3}");
            // The caller-name details here and on the next line carry the same label as the DT 4
            // CLID. That label is what the inbox assertions expect as the first party's name.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:10:57.2503861Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"" :3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>K.MiVCR</PFCALLERNAME>""}],""SS"":3}");
            // CallerName detail, identical in value to PFCALLERNAME.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:10:57.2503861Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"" :3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>K.MiVCR</CallerName>""}],""SS"":3}");
            // Event on 9912000 with only a DT 3 entry and CD 1; it comes between the detail burst
            // and the move of the call toward 8021.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:10:58.2523861Z"",""ET"":42,""Cause"":120,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""CD"":1,""FSCId"":"""",""SS"":3}");
            // Repeats the DS 3 state of the inbound call on 9912000, about two and a half seconds
            // after the detail burst.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:10:59.628"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");
            // Same parties with DS 16 and Cause 77; it is the last event before the call's CId
            // names 8021.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:10:59.628"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":16,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");
            // The call's CId now names device 8021 while its DT 5 entry still lists 9912000, and a
            // SiteId appears for the first time. The next event switches DT 5 to 8021.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:10:59.847"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""8021"",""DPkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}");
            // First IsACD event on the inbound call, with DT 5 now 8021. The queue statistics at
            // the end attribute this call to fsQueue1, whose key the ringing inbox item also
            // carries.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:10:59.847"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""8021"",""DPkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}");
            // Event on 9912000 with only a DT 3 entry and CD 1; it is the counterpart of the
            // earlier one of the same shape.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:11:00.098Z"",""ET"":43,""Cause"":120,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""CD"":1,""FSCId"":"""",""SS"":3}");
            // Event on 8021 with two identical DT 13 entries, and FSCId set to the inbound global
            // call id. The expected counts at the end are all one, so the duplicated entry adds
            // nothing to them.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:11:10.114Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""8021"",""DPkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},""DIds"":[{""DT"":13,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},{""DT"":13,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""}],""FSCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""SS"":3}");
            // Device event for 3025 under the inbound FSCId. Its DT 9 entry carries the group key
            // registered for 3025 at the start, and its DT 4 entry carries the caller number 2998.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:11:10.865Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":9,""Id"":""1"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e1008140-2e7d-43cf-bb16-add9f58b207c""},{""DT"":4,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""SS"":3}");
            // Queue-side event that pairs 8021 with 3025 in DT 5 under the inbound FSCId. This
            // event and the first agent's answer event are 7.1 seconds apart, which matches the
            // shift ringing duration of 7 asserted later.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:11:11.115Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""8021"",""DPkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},""DIds"":[{""DT"":13,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""SS"":3}");

            // A second call id, starting 48c1d2b1, appears: the leg to 3025. Its GCId is still the
            // inbound id, and DeviceCallid entries tie it back to the inbound call. It is marked
            // IsACD, and its DT 5 label reads Outbound Call until the next event replaces it.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:11:11.727"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""DId"":""2998""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},{""DT"":5,""Id"":""3025"",""CLID"":""Outbound Call"",""DeviceCallid"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""3025"",""CLID"":""Outbound Call"",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}");
            // Same leg with DS 3, and the agent's display name now in the DT 5 and DT 9 labels.
            // The ringing assertion comes after the native event below.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:11:11.867"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""DId"":""2998""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Moreno 3025"",""DeviceCallid"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Moreno 3025"",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}");
            // Native event for the ringing leg, using numeric call id 29486. Its -04:00 time is
            // the same instant as the UTC events a fraction of a second earlier. Later native
            // events reuse 29486 for the first agent's leg.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-13T11:11:11.849211-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""29486""},""CId"":{""CId"":""29486"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":4,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""29486"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            // The first agent's first item must now be Ringing, showing the caller label and 2998
            // as the far party and fsQueue1's key as the queue. The two trailing arguments, 0 and
            // false, are the same in every inbox assertion of this test.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], Interfaces.InboxItemState.Ringing, fsAgent1.Name, fsAgent1.Employee.LineUri, "K.MiVCR", "2998", fsQueue1.PKey, 0, false, "fsAgent1 Is Ringing ACD");

            // .. Agent 1 answers the call.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:11:18.227"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"" },""CId"":{""CId"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""DId"":""2998""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Moreno 3025"",""DeviceCallid"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Moreno 3025"",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}");

            // The answer event just above switches the same item to ACTIVE. Every other expected
            // field stays exactly as it was while ringing.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], Interfaces.InboxItemState.ACTIVE, fsAgent1.Name, fsAgent1.Employee.LineUri, "K.MiVCR", "2998", fsQueue1.PKey, 0, false, "fsAgent1 Is Handling ACD");

            // First event with BridgeAId and BridgeBId: A is the inbound call id and B is the
            // agent leg, so the caller and the first agent's leg are now joined.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:11:18.247"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Moreno 3025"",""DeviceCallid"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Moreno 3025"",""DeviceCallid"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""BridgeBId"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}");
            // Native counterpart of the answer for 29486, with the DT 9 entry now first in its
            // list. It follows the UTC answer event by less than a tenth of a second.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-13T11:11:18.2928797-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""29486""},""CId"":{""CId"":""29486"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":9,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":4,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""29486"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            // Same bridge ids with DS 14. This timestamp is 47.98 seconds after the answer event,
            // which is the 48-second shift ACD duration asserted later.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:06.206"",""ET"":47,""Cause"":120,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Moreno 3025"",""DeviceCallid"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Moreno 3025"",""DeviceCallid"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":14,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""BridgeBId"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");

            // Agent-leg event in which the CLID labels swap: DT 4 is now 3025 itself and DT 5
            // shows the caller label. GCId becomes the agent leg's own id instead of the inbound
            // one.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:06.206"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""48c1d2b1-6380-4778-9a24-dae921efb979""},""CId"":{""CId"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Moreno 3025"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""3025"",""CLID"":""K.MiVCR"",""DeviceCallid"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""3025"",""CLID"":""K.MiVCR"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");
            // Inbound-call event with DS 6 for 3025, at the same instant as the two events before
            // it. After these three events the assertion below expects HOLDING.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:06.206"",""ET"":8,""Cause"":120,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Moreno 3025"",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Moreno 3025"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":6,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");
            // The first agent's item keeps the inbound caller and fsQueue1 but is now HOLDING.
            // Items[0] stays the inbound leg throughout the consult that follows.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], Interfaces.InboxItemState.HOLDING, fsAgent1.Name, fsAgent1.Employee.LineUri, "K.MiVCR", "2998", fsQueue1.PKey, 0, false, "fsAgent1 Is Holding for transfer");

            // Requery

            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:06.707Z"",""ET"":9,""Cause"":35,""CLD"":{""GCId"":""81ce2357-6270-4035-b755-41900835167d""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":8,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":""81ce2357-6270-4035-b755-41900835167d"",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},{""DT"":3,""Id"":""3025"",""CLID"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":4,""Id"":""3025"",""CLID"":""sip:3025@10.47.32.159"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""8022"",""CLID"":""Family Queue"",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""FSCId"":"""",""SS"":3}");
            // The consult call, id starting 81ce2357, from 3025 to 8022, becomes Items[1] in
            // Dialing. fsQueue2's name and ID fill the first party pair and the first agent the
            // second, with Guid.Empty as the queue key. That key only becomes fsQueue2's once the
            // second agent's leg appears.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[1], Interfaces.InboxItemState.Dialing, fsQueue2.Name, fsQueue2.ID, fsAgent1.Name, fsAgent1.Employee.LineUri, Guid.Empty, 0, false, "fsAgent1 Is calling out on line 2");

            // Call detail on the consult call setting TransferringState to TransferRinging. The
            // next assertion shows that this detail leaves the held inbound item as it was.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:06.9859633Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""81ce2357-6270-4035-b755-41900835167d""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"":3,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferRinging</TransferringState>""}],""SS"":3}");
            // The held item is unchanged: still HOLDING on fsQueue1, with the original caller and
            // 2998.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], Interfaces.InboxItemState.HOLDING, fsAgent1.Name, fsAgent1.Employee.LineUri, "K.MiVCR", "2998", fsQueue1.PKey, 0, false, "fsAgent1 Is Handling ACD");


            // Agent-leg event whose DT 5 now names 8022, with the consult call id as its
            // DeviceCallid. This links the first agent's leg to the second queue.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:07.007"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""48c1d2b1-6380-4778-9a24-dae921efb979""},""CId"":{""CId"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Moreno 3025"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""8022"",""CLID"":""K.MiVCR"",""DeviceCallid"":""81ce2357-6270-4035-b755-41900835167d"",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},{""DT"":15,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":9,""Id"":""8022"",""CLID"":""K.MiVCR"",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}");
            // Event on 8022 with two identical DT 13 entries under the consult FSCId. It is 5.1
            // seconds before the second agent answers, which matches fsQueue2's TotalTTAns of 5.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:07.4909633Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""81ce2357-6270-4035-b755-41900835167d""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"":13,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},{""DT"":13,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""FSCId"":""81ce2357-6270-4035-b755-41900835167d"",""SS"":3}");
            // Device event for 4006 under the consult FSCId. Its DT 9 entry carries the group key
            // registered for 4006 at the start, and its DT 4 entry names 3025 as the other party.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:07.7419633Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""81ce2357-6270-4035-b755-41900835167d""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":9,""Id"":""2"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e60aae46-ee8d-44f2-a39b-2314d9855862""},{""DT"":4,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""81ce2357-6270-4035-b755-41900835167d"",""SS"":3}");
            // The consult call now reaches 4006: DT 5 is 4006 with the Outbound Call label and DT
            // 4 is 3025. Unlike the first agent's ring event, this event has no IsACD flag.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:07.927"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""81ce2357-6270-4035-b755-41900835167d""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Moreno"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Outbound Call"",""DeviceCallid"":""81ce2357-6270-4035-b755-41900835167d"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":15,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":""81ce2357-6270-4035-b755-41900835167d"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":9,""Id"":""4006"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");
            // Queue 8022 pairs with 4006 under the consult FSCId. It mirrors the earlier event
            // that paired 8021 with 3025.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:08.177Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""81ce2357-6270-4035-b755-41900835167d""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"":13,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""FSCId"":""81ce2357-6270-4035-b755-41900835167d"",""SS"":3}");

            // Native event for the consult leg on 4006, using numeric call id 29487; the second
            // agent's later native events reuse this id.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-13T11:12:07.9866307-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""29487""},""CId"":{""CId"":""29487"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":3,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":4,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""29487"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            // Consult leg with DS 3 and the second agent's display name. It is 4.2 seconds before
            // the answer, which matches the second agent's shift ringing duration of 4.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:08.387"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""81ce2357-6270-4035-b755-41900835167d""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Moreno"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Dana Whitfield"",""DeviceCallid"":""81ce2357-6270-4035-b755-41900835167d"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":15,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":9,""Id"":""4006"",""CLID"":""Dana Whitfield"",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");

            // The first agent's Items[1] is still Dialing. It now shows the second agent as the
            // first party and fsQueue2's key instead of Guid.Empty, with the first agent still in
            // the second pair.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[1], Interfaces.InboxItemState.Dialing, fsAgent2.Name, fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, fsQueue2.PKey, 0, false, "fsAgent1 Is Outbound on line 2");
            // The second agent's first item rings, showing the first agent as the calling party
            // and fsQueue2's key. These are the same two pairs as the dialing item on the first
            // agent's side.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], Interfaces.InboxItemState.Ringing, fsAgent2.Name, fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, fsQueue2.PKey, 0, false, "fsAgent2 Is Outbound on line 2");

            // A second TransferRinging detail for the consult call, about half a second after the
            // first, with identical content.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:08.4929675Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""81ce2357-6270-4035-b755-41900835167d""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"":3,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferRinging</TransferringState>""}],""SS"":3}");
            // The second agent answers the consult leg, with DS 16, the same DS the first agent's
            // answer carried. The consult bridge ends 44.04 seconds later, which matches the
            // 44-second figures asserted for this agent and fsQueue2.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:12.607"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""81ce2357-6270-4035-b755-41900835167d""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Moreno"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Dana Whitfield"",""DeviceCallid"":""81ce2357-6270-4035-b755-41900835167d"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":15,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":9,""Id"":""4006"",""CLID"":""Dana Whitfield"",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");
            // The second agent's item becomes ACTIVE but still shows the first agent as the
            // caller. The original caller only appears on it after the handover event further
            // down.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], Interfaces.InboxItemState.ACTIVE, fsAgent2.Name, fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, fsQueue2.PKey, 0, false, "fsAgent2 Is Outbound on line 2");

            // Consult-call detail moving TransferringState from TransferRinging to
            // TransferAnswered.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:12.7537945Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""81ce2357-6270-4035-b755-41900835167d""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"":3,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferAnswered</TransferringState>""}],""SS"":3}");

            // Bridge joining the agent leg (A) with the consult leg (B), with GCId set to the
            // agent leg's id. The first agent's device is now linked both to its held leg and to
            // the second agent.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:12.766"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""48c1d2b1-6380-4778-9a24-dae921efb979""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Moreno 3025"",""DeviceCallid"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Moreno"",""DeviceCallid"":""81ce2357-6270-4035-b755-41900835167d"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Moreno"",""DeviceCallid"":""81ce2357-6270-4035-b755-41900835167d"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":9,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""BridgeBId"":""81ce2357-6270-4035-b755-41900835167d"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}");
            // Native answer for 29487 on 4006. Its DT 9 entry moves to the front, as in the first
            // agent's native answer.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-13T11:12:12.7427629-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""29487""},""CId"":{""CId"":""29487"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":9,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":4,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""29487"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            // TransferAnswered detail under the agent leg's GCId. The next line sends it again
            // about four seconds later with the same content.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:14.5066682Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""48c1d2b1-6380-4778-9a24-dae921efb979""},""CId"":{""CId"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"" :3,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferAnswered</TransferringState>""}],""SS"":3}");
            // Duplicate of the previous TransferAnswered detail; the expected counts show no
            // effect from the repeat.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:18.2627527Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""48c1d2b1-6380-4778-9a24-dae921efb979""},""CId"":{""CId"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"" :3,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferAnswered</TransferringState>""}],""SS"":3}");
            // Agent-leg and consult-leg bridge again, now addressed on 4006 with DS 5, and with DT
            // 15 pointing back to 2998.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:18.267"",""ET"":47,""Cause"":120,""CLD"":{""GCId"":""48c1d2b1-6380-4778-9a24-dae921efb979""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Moreno 3025"",""DeviceCallid"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Dana Whitfield"",""DeviceCallid"":""81ce2357-6270-4035-b755-41900835167d"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4006"",""CLID"":""Dana Whitfield"",""DeviceCallid"":""81ce2357-6270-4035-b755-41900835167d"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""48c1d2b1-6380-4778-9a24-dae921efb979"",""BridgeBId"":""81ce2357-6270-4035-b755-41900835167d"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}");
            // Two native Cause 105 events for 29486: this one names 2998 as DT 2 and the next
            // names 3025. After these and the handover event, the first agent must be left with a
            // single inbox item.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-13T11:12:18.4799268-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""29486""},""CId"":{""CId"":""29486"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":2,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""29486"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            // Second Cause 105 native event for 29486, identical to the first except that the DT 2
            // entry is now 3025 itself.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-13T11:12:18.4809267-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""29486""},""CId"":{""CId"":""29486"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":2,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""29486"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            // Handover event: the bridge now joins the inbound call (A) directly to the consult
            // leg (B) on 4006. It carries SPNE, which no other event in the script has, and Cause
            // 116. After it the second agent shows the original caller and the first agent's
            // consult item is gone.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:18.887"",""ET"":46,""Cause"":116,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},{""DT"":5,""Id"":""4006"",""CLID"":""Dana Whitfield"",""DeviceCallid"":""81ce2357-6270-4035-b755-41900835167d"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},{""DT"":9,""Id"":""4006"",""CLID"":""Dana Whitfield"",""DeviceCallid"":""81ce2357-6270-4035-b755-41900835167d"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""BridgeBId"":""81ce2357-6270-4035-b755-41900835167d"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SPNE"":true}");

            // The second agent's item stays ACTIVE but now shows the original caller label and
            // 2998, still on fsQueue2.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], Interfaces.InboxItemState.ACTIVE, fsAgent2.Name, fsAgent2.Employee.LineUri, "K.MiVCR", "2998", fsQueue2.PKey, 0, false, "fsAgent2 Is Outbound on line 2");

            // At this point - agent 1 should have removed the call leg in Inbox.
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 1, $"Expected fsAgent1.Inbox.Items.Count == 1 Was [{fsAgent1.Inbox.Items.Count}]");
            // The first agent's remaining item is the inbound leg, still HOLDING with the original
            // caller. Its queue key is now fsQueue2 instead of fsQueue1.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], Interfaces.InboxItemState.HOLDING, fsAgent1.Name, fsAgent1.Employee.LineUri, "K.MiVCR", "2998", fsQueue2.PKey, 0, false, "fsAgent1 Is Handling ACD");


            // Inbound-call event for 3025 with Cause 116, the same cause as the handover. It is
            // 14.4 seconds after the hold began, which matches the hold duration of 14 asserted
            // for the shift and for fsQueue1.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:20.642Z"",""ET"":15,""Cause"":116,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":16,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":"""",""SS"":3}");
            // After that event the held item's first party switches to the second agent; it stays
            // HOLDING on fsQueue2.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], Interfaces.InboxItemState.HOLDING, fsAgent2.Name, fsAgent2.Employee.LineUri, "K.MiVCR", "2998", fsQueue2.PKey, 0, false, "fsAgent1 Is OnHold");


            // This T is about a tenth of a second earlier than the previous event's. Injection
            // order, not T order, decides what has happened before each assertion. It resets the
            // inbound call's TransferringState to Unknown.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:20.5285667Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"" :3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>Unknown</TransferringState>""}],""SS"":3}");
            // The same Unknown reset for the consult call.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:20.5285667Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""81ce2357-6270-4035-b755-41900835167d""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"" :3,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>Unknown</TransferringState>""}],""SS"":3}");
            // Event on the first agent's sip address under the consult FSCId. Together with the ET
            // 38 event two lines on, it closes out the consult before the work-timer check.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:20.7785667Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""81ce2357-6270-4035-b755-41900835167d""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":""81ce2357-6270-4035-b755-41900835167d"",""SS"":3}");
            // A second Unknown reset for the inbound call, about a quarter second after the first,
            // with identical content.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:20.7957984Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"" :3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>Unknown</TransferringState>""}],""SS"":3}");
            // Last consult event before the work-timer assertion; it carries no DIds at all.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:21.0457984Z"",""ET"":38,""Cause"":122,""CLD"":{""GCId"":""81ce2357-6270-4035-b755-41900835167d""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""SS"":3}");


            // The first agent's item is now Worktimer. The first party is still the second agent,
            // but the queue key is back to fsQueue1, the queue the first agent answered from,
            // unlike the two preceding assertions.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], Interfaces.InboxItemState.Worktimer, fsAgent2.Name, fsAgent2.Employee.LineUri, "K.MiVCR", "2998", fsQueue1.PKey, 0, false, "fsAgent1 Is Worktimer");


            // Two native Cause 18 events for 29486, about a tenth of a second apart, with
            // identical party lists.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-13T11:12:21.0029937-04:00"",""ET"":1,""Cause"":18,""CLD"":{""GCId"":""29486""},""CId"":{""CId"":""29486"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":2,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""29486"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            // Repeat of the previous native event with a later T.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-13T11:12:21.1040616-04:00"",""ET"":1,""Cause"":18,""CLD"":{""GCId"":""29486""},""CId"":{""CId"":""29486"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":2,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""29486"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            // Device event on 3025 under the consult call id. It adds a DT 1 entry for 5432, a
            // number used nowhere else in the script.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:24.6050616Z"",""ET"":35,""Cause"":80,""CLD"":{""GCId"":""81ce2357-6270-4035-b755-41900835167d""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":1,""Id"":""5432"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3}");

            // The inbound-to-consult bridge ends on 4006 with DS 5 and the same bridge ids as the
            // handover. This is 44.04 seconds after the second agent answered.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:56.647"",""ET"":47,""Cause"":120,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},{""DT"":5,""Id"":""4006"",""CLID"":""Dana Whitfield"",""DeviceCallid"":""81ce2357-6270-4035-b755-41900835167d"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},{""DT"":9,""Id"":""4006"",""CLID"":""Dana Whitfield"",""DeviceCallid"":""81ce2357-6270-4035-b755-41900835167d"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""BridgeBId"":""81ce2357-6270-4035-b755-41900835167d"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}");
            // Event under the consult FSCId on 4006's sip address; the assertion after it needs
            // the second agent's inbox to be empty.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:56.897Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""81ce2357-6270-4035-b755-41900835167d""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""FSCId"":""81ce2357-6270-4035-b755-41900835167d"",""SS"":3}");

            // Both the consult leg and the delivered inbound call must be gone from the second
            // agent's inbox here, before the remaining cleanup events.
            Assert.IsTrue(fsAgent2.Inbox.Items.Count == 0, $"Expected fsAgent2.Inbox.Items.Count == 0 was [{fsAgent2.Inbox.Items.Count}]");

            // Same as the previous event but for 3025 and with an empty FSCId.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:56.897Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""81ce2357-6270-4035-b755-41900835167d""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":"""",""SS"":3}");
            // Inbound-call event on 4006 with Cause 127 and DT 16 and DT 17 entries. It is the
            // last non-native event on the inbound call id.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:12:56.897Z"",""ET"":15,""Cause"":127,""CLD"":{""GCId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23""},""CId"":{""CId"":""dab7bb3d-0200-4c18-829d-e289c44c5a23"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":16,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":17,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""FSCId"":"""",""SS"":3}");

            // Native Cause 105 events for 29487, first naming 3025 and then 4006 as DT 2,
            // mirroring the pair sent earlier for 29486.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-13T11:12:56.7066852-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""29487""},""CId"":{""CId"":""29487"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":2,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""29487"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");
            // Second of the pair, with DT 2 now 4006 itself.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2018-03-13T11:12:56.8077548-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""29487""},""CId"":{""CId"":""29487"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":2,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""FSCId"":""29487"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}");

            // Device-level event for 4006 with empty call ids, the same ET as the closing 3025
            // event below.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:13:07.0857548Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""FSCId"":"""",""SS"":3}");
            // Last event on the consult call, for 3025. It is 122.6 seconds after the first agent
            // answered, which matches the 122-second interval ACD duration asserted below.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:13:20.8807548Z"",""ET"":38,""Cause"":123,""CLD"":{""GCId"":""81ce2357-6270-4035-b755-41900835167d""},""CId"":{""CId"":""81ce2357-6270-4035-b755-41900835167d"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""SS"":3}");
            // Device-level event for 3025 with empty call ids; it closes the script, mirroring the
            // device events at the start.
            InjectConversationEvent(@"{""T"":""2018-03-13T15:13:25.6317548Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":"""",""SS"":3}");

            // ++++++++++++++++++++++++++++++++++++++++++++++++++++
            // Agent Stats   
            // ++++++++++++++++++++++++++++++++++++++++++++++++++++
            var _10_11_00 = new DateTime( 2018,03,13,11,00,00);
            // Reads the first agent's interval record at 11:00. That is the hour of the -04:00
            // native timestamps, not the UTC hour used by the other events.
            var alexPerf = fsAgent1.AgentByPeriod.GetCreateAgentInterval(_10_11_00);
            // One ACD call for the first agent; handing the call on does not count it a second
            // time for this agent.
            Assert.IsTrue(alexPerf.ACDCount == 1, $"Expected alexPerf.ACDCount == 1 Was [{alexPerf.ACDCount}]");
            // The call is also counted as having an account code, which the fsClasscode records at
            // the end confirm.
            Assert.IsTrue(alexPerf.ACDCountWithAccountCode == 1, $"Expected alexPerf.ACDCountWithAccountCode == 1 Was [{alexPerf.ACDCountWithAccountCode}]");
            // The figures add up: 48 seconds of talk, 14 on hold and the 60-second work timer
            // asserted for fsQueue1 make 122. That is also the span from the answer to the last
            // consult event.
            Assert.IsTrue(alexPerf.ACDDuration == 122, $"Expected alexPerf.ACDDuration == 122 Was [{alexPerf.ACDDuration}]");
            // One inbound account code for the same call.
            Assert.IsTrue(alexPerf.InboundAccountCodesCount == 1, $"Expected alexPerf.InboundAccountCodesCount == 1 Was [{alexPerf.InboundAccountCodesCount}]");
            // The call counts as internal for this agent.
            Assert.IsTrue(alexPerf.InternalACDCount == 1, $"Expected alexPerf.InternalACDCount == 1 Was [{alexPerf.InternalACDCount}]");
            // The internal duration equals the full ACD duration of 122, so all of the call's time
            // is internal.
            Assert.IsTrue(alexPerf.InternalACDDuration == 122, $"Expected alexPerf.InternalACDDuration == 122 Was [{alexPerf.InternalACDDuration}]");
            // One transfer out, matching the single transfer in counted for the second agent.
            Assert.IsTrue(alexPerf.TransOutCount == 1, $"Expected alexPerf.TransOutCount  == 1 Was [{alexPerf.TransOutCount}]");

            // Shift-day totals are read by casting ShiftStats to the concrete AgentShifts type.
            // This cast throws InvalidCastException if the fixture holds another implementation.
            var alexShift = ((jaltaRen.BAL.DataAnalysis.Statistics.Agents.AgentShifts) fsAgent1.ShiftStats).ShiftDayTotals;
            // One ACD call in the first agent's shift day, as in the interval record.
            Assert.IsTrue(alexShift.ACDCount == 1, $"Expected alexShift.ACDCount == 1 Was [{alexShift.ACDCount}]");
            // 48 seconds: the answer event and the DS 14 event that starts the hold are 47.98
            // seconds apart.
            Assert.IsTrue(alexShift.ACDDuration == 48, $"Expected alexShift.ACDDuration == 48 Was [{alexShift.ACDDuration}]");
            // The average equals the total because the count is one: 48 / 1 = 48.
            Assert.IsTrue(alexShift.AvgACDDuration == 48, $"Expected alexShift.AvgACDDuration == 48 Was [{alexShift.AvgACDDuration}]");
            // One hold on the ACD call.
            Assert.IsTrue(alexShift.HoldACDCount == 1, $"Expected alexShift.HoldACDCount == 1 Was [{alexShift.HoldACDCount}]");
            // 14 seconds: from the start of the hold to the Cause 116 event on 3025 is 14.4
            // seconds.
            Assert.IsTrue(alexShift.HoldACDDuration == 14, $"Expected alexShift.HoldACDDuration == 14 Was [{alexShift.HoldACDDuration}]");
            // One ringing period before the answer.
            Assert.IsTrue(alexShift.RingingACDCount == 1, $"Expected alexShift.RingingACDCount == 1 Was [{alexShift.RingingACDCount}]");
            // 7 seconds: from the event pairing 8021 with 3025 to the answer is 7.1 seconds.
            Assert.IsTrue(alexShift.RingingACDDuration == 7, $"Expected alexShift.RingingACDDuration == 7 Was [{alexShift.RingingACDDuration}]");

            // The second agent's interval record, at the same 11:00 key.
            var danaPerf = fsAgent2.AgentByPeriod.GetCreateAgentInterval(_10_11_00);
            // One ACD call for the second agent, even though it arrived as a handover from another
            // agent.
            Assert.IsTrue(danaPerf.ACDCount == 1, $"Expected danaPerf.ACDCount == 1 Was [{danaPerf.ACDCount}]");
            // Zero calls with an account code here, while the first agent has one for the same
            // inbound call.
            Assert.IsTrue(danaPerf.ACDCountWithAccountCode == 0, $"Expected danaPerf.ACDCountWithAccountCode == 0 Was [{danaPerf.ACDCountWithAccountCode}]");
            // 44 seconds: from the second agent's answer to the end of the inbound-to-consult
            // bridge is 44.04 seconds.
            Assert.IsTrue(danaPerf.ACDDuration == 44, $"Expected danaPerf.ACDDuration == 44 Was [{danaPerf.ACDDuration}]");
            // No inbound account code for the second agent.
            Assert.IsTrue(danaPerf.InboundAccountCodesCount == 0, $"Expected danaPerf.InboundAccountCodesCount == 0 Was [{danaPerf.InboundAccountCodesCount}]");
            // The handed-over call still counts as internal for the second agent.
            Assert.IsTrue(danaPerf.InternalACDCount == 1, $"Expected danaPerf.InternalACDCount == 1 Was [{danaPerf.InternalACDCount}]");
            // The internal duration equals the ACD duration, as for the first agent.
            Assert.IsTrue(danaPerf.InternalACDDuration == 44, $"Expected danaPerf.InternalACDDuration == 44 Was [{danaPerf.InternalACDDuration}]");
            // One transfer in, the counterpart of the first agent's transfer out.
            Assert.IsTrue(danaPerf.TransInCount == 1, $"Expected danaPerf.TransInCount == 1 Was [{danaPerf.TransInCount}]");
            // Same cast to AgentShifts, with the same InvalidCastException risk.
            var danaShift = ((jaltaRen.BAL.DataAnalysis.Statistics.Agents.AgentShifts) fsAgent2.ShiftStats).ShiftDayTotals;
            // One ACD call in the second agent's shift day.
            Assert.IsTrue(danaShift.ACDCount == 1, $"Expected danaShift.ACDCount == 1 Was [{danaShift.ACDCount}]");
            // 44 seconds, matching the interval record, because the second agent never held the
            // call.
            Assert.IsTrue(danaShift.ACDDuration == 44, $"Expected danaShift.ACDDuration == 44 Was [{danaShift.ACDDuration}]");
            // The average equals the total because the count is one: 44 / 1 = 44.
            Assert.IsTrue(danaShift.AvgACDDuration == 44, $"Expected danaShift.AvgACDDuration == 44 Was [{danaShift.AvgACDDuration}]");
            // One ringing period before the answer.
            Assert.IsTrue(danaShift.RingingACDCount == 1, $"Expected danaShift.RingingACDCount == 1 Was [{danaShift.RingingACDCount}]");
            // 4 seconds: from the DS 3 ring event on 4006 to the answer is 4.2 seconds.
            Assert.IsTrue(danaShift.RingingACDDuration == 4, $"Expected danaShift.RingingACDDuration == 4 Was [{danaShift.RingingACDDuration}]");

            // ++++++++++++++++++++++++++++++++++++++++++++++++++++
            // Queue Stats   
            // ++++++++++++++++++++++++++++++++++++++++++++++++++++
            var queue1Perf = fsQueue1.IntervalData.GetCreateInterval(_10_11_00) as jaltaRen.BAL.DataAnalysis.Statistics.Queues.VoiceQueueByPeriodData;
            // queue1Perf comes from an as-cast. If the interval is of another type it is null, and
            // this first member access throws NullReferenceException instead of failing with the
            // message.
            Assert.IsTrue(queue1Perf.ACDCount == 1, $"Expected queue1Perf.ACDCount == 1 was [{queue1Perf.ACDCount}]");
            // One call answered by an agent in fsQueue1.
            Assert.IsTrue(queue1Perf.AnsACDByAgentCount == 1, $"Expected queue1Perf.AnsACDByAgentCount == 1 was [{queue1Perf.AnsACDByAgentCount}]");
            // 108 is the internal duration of 122 minus the 14 seconds on hold.
            Assert.IsTrue(queue1Perf.AnsACDByAgentDuration == 108, $"Expected queue1Perf.AnsACDByAgentDuration == 108 was [{queue1Perf.AnsACDByAgentDuration}]");
            // One hold by the agent on fsQueue1's call.
            Assert.IsTrue(queue1Perf.HoldACDByAgentCount == 1, $"Expected queue1Perf.HoldACDByAgentCount == 1 was [{queue1Perf.HoldACDByAgentCount}]");
            // 14 seconds, the same hold span as the first agent's shift total.
            Assert.IsTrue(queue1Perf.HoldACDByAgentDuration == 14, $"Expected queue1Perf.HoldACDByAgentDuration == 14 was [{queue1Perf.HoldACDByAgentDuration}]");
            // The queue counts the call as internal.
            Assert.IsTrue(queue1Perf.InternalACDCount == 1, $"Expected queue1Perf.InternalACDCount == 1 was [{queue1Perf.InternalACDCount}]");
            // 122 seconds, the same as the first agent's interval figure, hold and work timer
            // included.
            Assert.IsTrue(queue1Perf.InternalACDDuration == 122, $"Expected queue1Perf.InternalACDDuration == 122 was [{queue1Perf.InternalACDDuration}]");
            // Total talk is 122, not the 108 of the answered-by-agent duration.
            Assert.IsTrue(queue1Perf.TotalTalk == 122, $"Expected queue1Perf.TotalTalk == 122 was [{queue1Perf.TotalTalk}]");
            // 8 seconds: from the 8021 event with duplicate DT 13 entries to the first agent's
            // answer is 8.1 seconds.
            Assert.IsTrue(queue1Perf.TotalTTAns == 8, $"Expected queue1Perf.TotalTTAns  == 8 was [{queue1Perf.TotalTTAns}]");
            // One work-timer period is charged to fsQueue1, matching the Worktimer inbox item that
            // carried fsQueue1's key.
            Assert.IsTrue(queue1Perf.WkTimerByAgentCount == 1, $"Expected queue1Perf.WkTimerByAgentCount  == 1 was [{queue1Perf.WkTimerByAgentCount}]");
            // 60 seconds: from the events just before the Worktimer assertion to the last consult
            // event is about 60 seconds.
            Assert.IsTrue(queue1Perf.WkTimerByAgentDuration == 60, $"Expected queue1Perf.WkTimerByAgentDuration  == 60 was [{queue1Perf.WkTimerByAgentDuration}]");
            // One call offered to fsQueue1.
            Assert.IsTrue(queue1Perf.Offered == 1, $"Expected queue1Perf.Offered  == 1 was [{queue1Perf.Offered}]");
            // One call counted for service in fsQueue1.
            Assert.IsTrue(queue1Perf.ServiceCount == 1, $"Expected queue1Perf.ServiceCount  == 1 was [{queue1Perf.ServiceCount}]");

            // Same as-cast pattern for fsQueue2, with the same null behaviour.
            var queue2Perf = fsQueue2.IntervalData.GetCreateInterval(_10_11_00) as jaltaRen.BAL.DataAnalysis.Statistics.Queues.VoiceQueueByPeriodData;
            // One ACD call in fsQueue2: the consult leg.
            Assert.IsTrue(queue2Perf.ACDCount == 1, $"Expected queue2Perf.ACDCount == 1 was [{queue2Perf.ACDCount}]");
            // One call answered by an agent in fsQueue2.
            Assert.IsTrue(queue2Perf.AnsACDByAgentCount == 1, $"Expected queue2Perf.AnsACDByAgentCount == 1 was [{queue2Perf.AnsACDByAgentCount}]");
            // 44 seconds, the second agent's talk span.
            Assert.IsTrue(queue2Perf.AnsACDByAgentDuration == 44, $"Expected queue2Perf.AnsACDByAgentDuration == 44 was [{queue2Perf.AnsACDByAgentDuration}]");
            // The consult leg counts as internal for fsQueue2 as well.
            Assert.IsTrue(queue2Perf.InternalACDCount == 1, $"Expected queue2Perf.InternalACDCount == 1 was [{queue2Perf.InternalACDCount}]");
            // 44 seconds of internal time, equal to the answered duration.
            Assert.IsTrue(queue2Perf.InternalACDDuration == 44, $"Expected queue2Perf.InternalACDDuration == 44 was [{queue2Perf.InternalACDDuration}]");
            // Total talk of 44, as no hold was recorded on this queue's call.
            Assert.IsTrue(queue2Perf.TotalTalk == 44, $"Expected queue2Perf.TotalTalk == 44 was [{queue2Perf.TotalTalk}]");
            // 5 seconds: from the 8022 event with duplicate DT 13 entries to the second agent's
            // answer is 5.1 seconds.
            Assert.IsTrue(queue2Perf.TotalTTAns == 5, $"Expected queue2Perf.TotalTTAns  == 5 was [{queue2Perf.TotalTTAns}]");
            // No work timer for fsQueue2, although the first agent's item carried fsQueue2's key
            // just before it switched to Worktimer on fsQueue1.
            Assert.IsTrue(queue2Perf.WkTimerByAgentCount == 0, $"Expected queue2Perf.WkTimerByAgentCount  == 0 was [{queue2Perf.WkTimerByAgentCount}]");
            // The work-timer duration is zero, consistent with a count of zero.
            Assert.IsTrue(queue2Perf.WkTimerByAgentDuration == 0, $"Expected queue2Perf.WkTimerByAgentDuration  == 0 was [{queue2Perf.WkTimerByAgentDuration}]");
            // One call offered to fsQueue2.
            Assert.IsTrue(queue2Perf.Offered == 1, $"Expected queue2Perf.Offered  == 1 was [{queue2Perf.Offered}]");
            // One call counted for service in fsQueue2.
            Assert.IsTrue(queue2Perf.ServiceCount == 1, $"Expected queue2Perf.ServiceCount  == 1 was [{queue2Perf.ServiceCount}]");

            // Agent-by-queue record for fsAgent1 under fsQueue1, cast with as. A missing or
            // differently typed record reaches AssertDevice as null.
            var agent1ByQueue1Perf = fsQueue1.DeviceByDeviceManager.GetData(fsAgent1) as AgentByQueueData;
            // AssertDevice receives expected values keyed by property name. This row repeats the
            // queue figures: one call, 122 seconds, 8 to answer, and no requeue.
            Helper.AssertDevice(new Dictionary<string, int>()
            {
                {"ACDCount",1 },
                {"ACDDuration",122 },
                {"ACDTimeToAns",8 },
                {"RequeueCount" ,0}
            }, agent1ByQueue1Perf, "Agent1 By Queue1");
            // The second agent's record under fsQueue1.
            var agent2ByQueue1Perf = fsQueue1.DeviceByDeviceManager.GetData(fsAgent2) as AgentByQueueData;
            // All zeros: none of the second agent's handling is charged to the first queue.
            Helper.AssertDevice(new Dictionary<string, int>()
            {
                {"ACDCount",0 },
                {"ACDDuration",0 },
                {"ACDTimeToAns",0 },
                {"RequeueCount" ,0}
            }, agent2ByQueue1Perf, "Agent2 By Queue1");
           
            // The second agent's record under fsQueue2.
            var agent2ByQueue2Perf = fsQueue2.DeviceByDeviceManager.GetData(fsAgent2) as AgentByQueueData;
            // One call, 44 seconds and 5 to answer, matching fsQueue2's interval figures, with no
            // requeue.
            Helper.AssertDevice(new Dictionary<string, int>()
            {
                {"ACDCount",1},
                {"ACDDuration",44 },
                {"ACDTimeToAns",5 },
                {"RequeueCount" ,0}
            }, agent2ByQueue2Perf, "Agent2 By Queue2");

            // The first agent's record under fsQueue2.
            var agent1ByQueue2Perf = fsQueue2.DeviceByDeviceManager.GetData(fsAgent1) as AgentByQueueData;
            // All zeros, although the first agent's held item showed fsQueue2's key for a while.
            Helper.AssertDevice(new Dictionary<string, int>()
            {
                {"ACDCount",0 },
                {"ACDDuration",0 },
                {"ACDTimeToAns",0 },
                {"RequeueCount" ,0}
            }, agent1ByQueue2Perf, "Agent1 By Queue2");


            // Account-code record for the first agent and fsClasscode at the same interval key.
            var agent1ByAccountCode = GetAccountCodeByAgentInterval(fsAgent1, fsClasscode, _10_11_00);
            // One ACD call under the account code, matching ACDCountWithAccountCode.
            Assert.IsTrue(agent1ByAccountCode.ACDCount == 1, $"Expected agent1ByAccountCode.ACDCount == 1 was [{agent1ByAccountCode.ACDCount}]");
            // 122 seconds, the same as the first agent's interval ACD duration.
            Assert.IsTrue(agent1ByAccountCode.ACDDuration == 122, $"Expected agent1ByAccountCode.ACDDuration == 122 was [{agent1ByAccountCode.ACDDuration}]");
            // The record's device must be fsClasscode itself, compared by PKey.
            Assert.IsTrue(agent1ByAccountCode.Device.PKey == fsClasscode.PKey, $"Expected agent1ByAccountCode.Device.PKey == fsClasscode.PKey was [{agent1ByAccountCode.Device.PKey}]");

            // Account-code record for fsQueue1 and fsClasscode at the same key.
            var queueByAccountCode = GetAccountCodeByQueueInterval(fsQueue1, fsClasscode, _10_11_00);
            // One call under the account code for the queue.
            Assert.IsTrue(queueByAccountCode.ACDCount == 1, $"Expected queueByAccountCode.ACDCount == 1 was [{queueByAccountCode.ACDCount}]");
            // 122 seconds, the same as fsQueue1's internal duration.
            Assert.IsTrue(queueByAccountCode.ACDDuration == 122, $"Expected queueByAccountCode.ACDDuration == 122 was [{queueByAccountCode.ACDDuration}]");
            // The record's device must be fsClasscode, compared by PKey.
            Assert.IsTrue(queueByAccountCode.Device.PKey == fsClasscode.PKey, $"Expected queueByAccountCode.Device.PKey == fsClasscode.PKey was [{queueByAccountCode.Device.PKey}]");


            // Pulses call tracking after every statistic has been read, so nothing this call
            // finalises can change the values asserted above.
            mStats.CallTracking.PulseForUnitTest();
            // Requires that, after the pulse, no call the engine tracked from this script is still
            // open, including the detail-only call id.
            Assert.AreEqual(true, IsAllCallsFinished());
        }


    }
}
