/*
 * Replays a recorded series of conversation events through the test harness inherited from
 * OffboardTesterBase, so that one scenario involving several linked calls runs end to end. The
 * single test configures the harness once with SetupConfigAnsBy2(0). It then passes JSON payloads
 * one at a time to InjectConversationEvent, always with 2 as the second argument. The harness
 * receives events in the order of the calls, not in the order of their T values, and several
 * events are out of T order or share a T. The payloads tie three call identifiers, starting
 * 7201be6a, 269fa026 and c301cc6c, together through CLD.GCId, FSCId, DeviceCallid and
 * BridgeAId/BridgeBId, alongside an IsNative thread keyed by 19965.
 */
using System.Data.SqlClient;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;


namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        /// <summary>
        /// The method body is a fixed script, and its order is the input order. Moving a call
        /// changes the sequence the harness sees, even when the T values inside the payloads would
        /// suggest a different order. Under NUnit the test fails if setup or any injection throws.
        /// </summary>
        [Test]
        public void E1BlindTransferToExternalViaIgnite()
        {
            // This runs before any injection, so every event below is processed under whatever
            // configuration it establishes. The argument 0 is passed as it stands.
            SetupConfigAnsBy2(0);
            // The first event has ET 22 and empty CId and GCId strings. Only DId (the sip: form of
            // 3025) and DPkey identify it, so it is tied to a device rather than to a call. Inside
            // a verbatim string each doubled quote becomes one JSON quote: `""ET"":22` reaches the
            // method as "ET":22.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:02:53.1602105Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":"""",""SS"":3}"
                , 2);

            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:02:53.1602105Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":"""",""SS"":3,""GRP"":[""e1008140-2e7d-43cf-bb16-add9f58b207c""]}",
                2);

            // This is an ET 30 event for the same device with no GRP. Its T is 8 minutes 31.8
            // seconds after the two before it, and it is the last device-only event before the
            // call traffic starts.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:24.922Z"",""ET"":30,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":"""",""SS"":3}",
                2);
            // This is the first payload that carries a call identifier: CLD.GCId and CId.CId are
            // both 7201be6a, and DId is 9912000 with its own DPkey. DIds holds four entries with
            // DT 4, 5, 15 and 9. Only the DT 4 entry names Id 5900. T has no zone suffix, unlike
            // the Z-suffixed values before it, so its meaning is left to whatever parses it.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:41.674"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":1,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}",
                2);

            // This event has the same T and call, with ET 10 and DS 3 in place of ET 21 and DS 1.
            // The DT 15 entry now carries DeviceCallid 7201be6a where the previous payload left it
            // empty.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:41.674"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}",
                2);

            // This payload has no ET key at all. Otherwise it matches the previous one apart from
            // Cause 77. It therefore exercises how an event whose ET is absent gets handled.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:41.674"",""Cause"":77,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}",
                2);

            // This is the first ET 36 / Cause 80 event. It has one DT 3 entry for 9912000 and an
            // MI entry with CTSt "CallDetail" whose CT is an XML fragment. The sequence `\""` in
            // the verbatim source becomes `\"` in the string, and JSON then reads it as a plain
            // quote. So the XML declaration arrives as version="1.0".
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:41.7293064Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>7201be6a-b96f-4214-ba46-0955bc8a2974</GlobalCallId>""}],""SS"":3}",
                2);

            // This has the same envelope and T as the previous event. Each call-detail value
            // travels in its own event: here the CT element is PFANI with 5900, the same Id as the
            // DT 4 entries of the 7201be6a call.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:41.7293064Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFANI>5900</PFANI>""}],""SS"":3}",
                2);

            // The value 5900 appears again, this time under the ANI element. The harness therefore
            // sees the same number twice under two element names at one T.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:41.7293064Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ANI>5900</ANI>""}],""SS"":3}",
                2);

            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:41.794"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}",
                2);

            // This event has ET 6, Cause 77 and DS 16 at the same T. It is the last call-wide
            // event that names 9912000 as DId before the call's DId switches to 8021.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:41.794"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":16,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}",
                2);

            // The call keeps CId 7201be6a, but DId is now 8021 with a different DPkey. Both the DT
            // 5 and DT 9 entries point at 8021. SiteId appears here for the first time, with ET 10
            // and DS 3.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:41.874"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""8021"",""DPkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DevicePkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},{""DT"":9,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}",
                2);

            // This event has the same T, with ET 12, Cause 103 and DS 5. IsACD true first appears
            // here on the 7201be6a call while 8021 is its DId.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:41.874"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""8021"",""DPkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DevicePkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},{""DT"":9,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}",
                2);

            // This is an ET 42 event back on DId 9912000, with a single DT 3 entry, CD 1 and a
            // Z-suffixed T of 42.125.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:42.125Z"",""ET"":42,""Cause"":120,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""CD"":1,""FSCId"":"""",""SS"":3}",
                2);

            // ET 43 arrives at the identical T and is otherwise the same as the ET 42 payload
            // before it.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:42.125Z"",""ET"":43,""Cause"":120,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""CD"":1,""FSCId"":"""",""SS"":3}",
                2);

            // This is an ET 12 / Cause 77 event for 8021 whose DIds holds two identical DT 13
            // entries. FSCId is set to 7201be6a, while every earlier event for this call left
            // FSCId empty.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:42.125Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""8021"",""DPkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""},""DIds"":[{""DT"":13,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""},{""DT"":13,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""}],""FSCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""SS"":3}",
                2);

            // The T of 41.9814748Z is about 0.143 s earlier than the 42.125Z of the three events
            // before it, yet this event is injected after them. The CT element here is PhoneNumber
            // with 5900.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:41.9814748Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PhoneNumber>5900</PhoneNumber>""}],""SS"":3}",
                2);

            // The call-detail value here is PFDNIS with 9912000, the call's earlier DId. It shares
            // T 41.9814748Z with the events around it.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:41.9814748Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFDNIS>9912000</PFDNIS>""}],""SS"":3}",
                2);

            // The DNIS element repeats 9912000, pairing with PFDNIS just as ANI pairs with PFANI
            // above.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:41.9814748Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><DNIS>9912000</DNIS>""}],""SS"":3}",
                2);

            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:41.9814748Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>7201be6a-b96f-4214-ba46-0955bc8a2974</TicketId>""}],""SS"":3}",
                2);

            // The PFCALLERNAME value equals the CLID text on the DT 4 entries of this call.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:41.9814748Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>J.Example</PFCALLERNAME>""}],""SS"":3}",
                2);

            // CallerName repeats that text. Its T is 1.0005 ms after the group at 41.9814748
            // (41.9824753 − 41.9814748), and it closes this run of detail events.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:41.9824753Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>J.Example</CallerName>""}],""SS"":3}",
                2);

            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:43.4884753Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":9,""Id"":""1"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e1008140-2e7d-43cf-bb16-add9f58b207c""},{""DT"":4,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""SS"":3}",
                2);

            // This is an ET 3 / Cause 39 event on DId 8021. It has a DT 13 entry for 8021 and a DT
            // 5 entry for Id 3000025 that has no DevicePkey.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:43.7394753Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""8021"",""DPkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""},""DIds"":[{""DT"":13,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""},{""DT"":5,""Id"":""3000025"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""SS"":3}",
                2);
            
            // A second identifier, 269fa026, appears as CId.CId while CLD.GCId stays 7201be6a.
            // This is the first payload where the two differ. DId is 5900 with no DPkey. The DT 4
            // and DT 9 entries carry DeviceCallid 7201be6a, and the DT 5 entry for 3025 carries
            // 269fa026. CD is 2.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:44.074"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""DId"":""5900""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Example"",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},{""DT"":5,""Id"":""3025"",""CLID"":""Outbound Call"",""DeviceCallid"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""3025"",""CLID"":""Outbound Call"",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}",
                2);

            // This is the same leg with ET 10 and DS 3. The CLID on the 3025 entries changes from
            // a fixed label to a named display string, and IsACD, present on the previous event,
            // is absent here.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:44.193"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""DId"":""5900""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Example"",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},{""DT"":5,""Id"":""3025"",""CLID"":""Pat Sample 3025"",""DeviceCallid"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""3025"",""CLID"":""Pat Sample 3025"",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}",
                2);

            // This is the first IsNative event, and its T is in local time at offset −04:00.
            // 16:11:44.2605564−04:00 is 20:11:44.2605564 UTC, 67.6 ms after the 44.193 event
            // before it. CLD.GCId, CId and FSCId are all 19965, so only DId 3025 with its DPkey
            // and the DT 4 Id 5900 overlap with the other calls.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2018-09-13T16:11:44.2605564-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""19965""},""CId"":{""CId"":""19965"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":4,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""19965"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);
            

            // This is an ET 6 / Cause 77 event with DS 16 and CD 2 for the 269fa026 leg. It comes
            // 10.022 s after that leg's ET 10 at 44.193.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:54.215"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""DId"":""5900""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Example"",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},{""DT"":5,""Id"":""3025"",""CLID"":""Pat Sample 3025"",""DeviceCallid"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""3025"",""CLID"":""Pat Sample 3025"",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}",
                2);

            // This ET 46 event links the first two calls explicitly: BridgeAId is 7201be6a and
            // BridgeBId is 269fa026. CId is 269fa026 with DId 3025. The DT 15 entry now carries
            // 7201be6a and the DT 9 entry carries 269fa026, with DS 15 and CD 1.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:11:54.235"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Example"",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},{""DT"":5,""Id"":""3025"",""CLID"":""Pat Sample 3025"",""DeviceCallid"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},{""DT"":9,""Id"":""3025"",""CLID"":""Pat Sample 3025"",""DeviceCallid"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""BridgeBId"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}",
                2);

            // This is the IsNative thread's ET 6 / Cause 77 event. Its T, 16:11:54.3558779−04:00,
            // is 20:11:54.356 UTC, 121 ms after the bridge event.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2018-09-13T16:11:54.3558779-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""19965""},""CId"":{""CId"":""19965"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":9,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":4,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""19965"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);
            
            // This ET 36 detail is keyed entirely by 269fa026: CLD.GCId, CId.CId, DId and even the
            // DT 3 entry's Id use it, with no DPkey. The TransferringState carried is
            // TransferWaiting.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:12:34.1390696Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4""},""CId"":{""CId"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""DId"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4""},""DIds"":[{""DT"":3,""Id"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferWaiting</TransferringState>""}],""SS"":3}",
                2);

            // At the identical T, the 7201be6a call, keyed by 9912000 and its DPkey, receives
            // TransferringState TransferAnswered. The two calls therefore get different states at
            // the same instant.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:12:34.1390696Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferAnswered</TransferringState>""}],""SS"":3}",
                2);

            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:12:34.414"",""ET"":47,""Cause"":93,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Example"",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},{""DT"":5,""Id"":""3025"",""CLID"":""Pat Sample 3025"",""DeviceCallid"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},{""DT"":9,""Id"":""3025"",""CLID"":""Pat Sample 3025"",""DeviceCallid"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":10,""Id"":""3025"",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":14,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""BridgeBId"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}",
                2);

            // This ET 8 event has the same T, but CId is now 7201be6a with DId 3025. It keeps the
            // DT 10 entry and reports DS 6.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:12:34.414"",""ET"":8,""Cause"":120,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""3025"",""CLID"":""Pat Sample 3025"",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},{""DT"":9,""Id"":""3025"",""CLID"":""Pat Sample 3025"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":10,""Id"":""3025"",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":6,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}",
                2);

            // A third identifier, c301cc6c, starts with its own GCId. Its DT 4 entry is 3025
            // carrying DeviceCallid 269fa026, the only link back to the earlier calls. The DT 5
            // and DT 9 entries name a long external Id, with DS 1 and CD 2.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:12:35.035"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5""},""CId"":{""CId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Pat Sample"",""DeviceCallid"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""915550100200300"",""CLID"":""Outbound Call"",""DeviceCallid"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5""},{""DT"":15,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":9,""Id"":""915550100200300"",""CLID"":""Outbound Call"",""DeviceCallid"":""""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}",
                2);

            // This is ET 10 with DS 3 for c301cc6c. The far end's CLID changes to a different
            // label. DT 4 now has an empty DeviceCallid, so the link to 269fa026 exists only in
            // the previous event.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:12:36.673"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5""},""CId"":{""CId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Pat Sample"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""915550100200300"",""CLID"":""MiCCGW1SIP109"",""DeviceCallid"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5""},{""DT"":15,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":9,""Id"":""915550100200300"",""CLID"":""MiCCGW1SIP109"",""DeviceCallid"":""""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}",
                2);

            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:12:36.8942544Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5""},""CId"":{""CId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5"",""DId"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4""},""DIds"":[{""DT"":3,""Id"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferRinging</TransferringState>""}],""SS"":3}",
                2);
            
            // This is an ET 15 / Cause 1 event for 7201be6a on DId 3025 with a single DT 16 entry.
            // It arrives 9.017 s after the TransferRinging at 36.894.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:12:45.9112544Z"",""ET"":15,""Cause"":1,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":16,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":"""",""SS"":3}",
                2);

            // This IsNative ET 1 / Cause 105 event for 19965 has T 16:12:45.7473947−04:00, which
            // is 20:12:45.747 UTC. That is 164 ms earlier than the event injected just before it.
            // The DT 2 entry names 5900.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2018-09-13T16:12:45.7473947-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""19965""},""CId"":{""CId"":""19965"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":2,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""19965"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);

            // This is the same T and envelope as the previous event, but its DT 2 entry is 3025
            // with its DevicePkey instead of 5900.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2018-09-13T16:12:45.7473947-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""19965""},""CId"":{""CId"":""19965"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":2,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""19965"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);
            
            // TransferringState TransferRinging is sent for the 7201be6a call, keyed by 9912000,
            // at 45.9876153Z.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:12:45.9876153Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferRinging</TransferringState>""}],""SS"":3}",
                2);

            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:12:45.9876153Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5""},""CId"":{""CId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5"",""DId"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4""},""DIds"":[{""DT"":3,""Id"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferRinging</TransferringState>""}],""SS"":3}",
                2);

            // This is an ET 1 / Cause 123 event for c301cc6c on the sip: form of 3025. It has two
            // identical DT 5 entries and FSCId equal to c301cc6c.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:12:46.2376153Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5""},""CId"":{""CId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5"",""SS"":3}",
                2);

            // This is the same ET 1 / Cause 123 shape at the same T for 7201be6a, with FSCId equal
            // to that call's identifier.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:12:46.2376153Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""SS"":3}",
                2);

            // This minimal ET 38 / Cause 122 payload for 269fa026 has no DIds and no FSCId key,
            // only the identifiers, DId, DPkey and SS.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:12:46.2376153Z"",""ET"":38,""Cause"":122,""CLD"":{""GCId"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4""},""CId"":{""CId"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""SS"":3}",
                2);

            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:12:46.4876153Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4""},""CId"":{""CId"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3}",
                2);

            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:12:46.4876153Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""SS"":3}",
                2);

            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:12:46.4876153Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4""},""CId"":{""CId"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""SS"":3}",
                2);
            
            // TransferringState Unknown is sent for 7201be6a. Its T of 46.4179271Z is 69.7 ms
            // earlier than the three events injected just before it.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:12:46.4179271Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>Unknown</TransferringState>""}],""SS"":3}",
                2);

            // This is TransferringState Unknown for c301cc6c under DId 269fa026 at the same T.
            // Both calls thus leave the ringing state at one instant.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:12:46.4179271Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5""},""CId"":{""CId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5"",""DId"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4""},""DIds"":[{""DT"":3,""Id"":""269fa026-4bf4-4148-a6a9-8fa3523ffce4"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>Unknown</TransferringState>""}],""SS"":3}",
                2);

            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:12:48.673"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5""},""CId"":{""CId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5"",""DId"":""5900""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""915550100200300"",""CLID"":""MiCCGW1SIP109"",""DeviceCallid"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""915550100200300"",""CLID"":""MiCCGW1SIP109"",""DeviceCallid"":""""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}",
                2);

            // This ET 46 event bridges the first call with the third: BridgeAId is 7201be6a and
            // BridgeBId is c301cc6c. CLD.GCId stays 7201be6a while CId is c301cc6c, and DId is the
            // long external Id, with DS 15 and CD 1.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:12:49.273"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5"",""DId"":""915550100200300""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Example"",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},{""DT"":5,""Id"":""915550100200300"",""CLID"":""MiCCGW1SIP109"",""DeviceCallid"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},{""DT"":9,""Id"":""915550100200300"",""CLID"":""MiCCGW1SIP109"",""DeviceCallid"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""BridgeBId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}",
                2);

            // This ET 35 / Cause 80 event for 7201be6a on the sip: form of 3025 carries a DT 1
            // entry with Id 5432, an Id used nowhere else in this scenario.
            InjectConversationEvent(@"{""T"":""2018-09-13T20:12:52.531Z"",""ET"":35,""Cause"":80,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":1,""Id"":""5432"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3}",
                2);

            // This ET 47 / Cause 81 event with DS 5 is for the 7201be6a/c301cc6c bridge. The far
            // end's CLID now equals its own Id. It comes 19.822 s after the bridge was formed at
            // 20:12:49.273.
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:13:09.095"",""ET"":47,""Cause"":81,""CLD"":{""GCId"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},""CId"":{""CId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5"",""DId"":""915550100200300""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Example"",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},{""DT"":5,""Id"":""915550100200300"",""CLID"":""915550100200300"",""DeviceCallid"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""7201be6a-b96f-4214-ba46-0955bc8a2974""},{""DT"":9,""Id"":""915550100200300"",""CLID"":""915550100200300"",""DeviceCallid"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""7201be6a-b96f-4214-ba46-0955bc8a2974"",""BridgeBId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}",
                2);

            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:13:16.105Z"",""ET"":38,""Cause"":123,""CLD"":{""GCId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5""},""CId"":{""CId"":""c301cc6c-3ee9-429e-b266-cd8057fd43a5"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""SS"":3}",
                2);

            // This ET 23 event mirrors the opening ET 22: it is device-scoped, with empty CId and
            // GCId, on the sip: form of 3025. The JSON is split into three verbatim literals
            // joined with +, which the compiler concatenates into one string. Each piece keeps its
            // doubled quotes, and the splits fall between JSON tokens, so `""CId"":""""," +
            // @"""DId""` yields "CId":"","DId".
            InjectConversationEvent(
                @"{""T"":""2018-09-13T20:13:48.931Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":""""," +
                @"""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":""""," +
                @"""SS"":3}",
                2);
        }
    }
}
