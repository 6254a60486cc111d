/*
 * Replays a fixed, hand-ordered stream of conversation events, each a JSON string passed to
 * InjectConversationEvent, then checks two transfer counters on one queue interval. The events
 * follow call ebeffcdb from its arrival at 9912000, to 8021, and then to 3025 over a second leg,
 * 39877150. From there 3025 opens call 4bcb79d9 to 4006, and a final bridge pairs ebeffcdb with
 * 4bcb79d9. The steps run in a set order: the configuration call comes first, then every
 * injection, and only after the last event are fsQueue1's interval figures read. The asserted
 * counts are expected to come from the events injected before them.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard {
    [TestFixture]
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        /// <summary>
        /// NUnit test with three phases that must keep their order: configure, inject the whole
        /// event stream, then assert. No assertion runs until every event has been passed in, so a
        /// failure reports only the final counters and not the step that produced them.
        /// </summary>
        [Test]
        public void SupervisedTransToEmployee()
        {
            // Runs the fixture's configuration helper with argument 0 before any injection. This
            // way every event below is processed against that configuration rather than whatever
            // state the fixture held before this test.
            SetupConfigAnsBy2(0);

            // Opens the sequence for extension 3025 with an ET 22 event whose GCId and CId are
            // empty. The only identity it carries is the DId and the DPkey ab86c58e…, the same key
            // that appears on 3025's entries in every later call event.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:57:15.7161761Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":"""",""SS"":3}",
                2);
            // ET 28 for 3025 at the same timestamp adds a DT 3 entry whose DevicePkey matches the
            // DPkey, and a GRP list with one id, e1008140…. That same id comes back later as the
            // DevicePkey of the DT 9 entry with Id "1" in the main call's ET 9 event.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:57:15.7161761Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":"""",""SS"":3,""GRP"":[""e1008140-2e7d-43cf-bb16-add9f58b207c""]}",
                2);
            // Same ET 22 then ET 28 pair for extension 4006, about two seconds after 3025's pair.
            // Both extensions have had this setup before the first event of any call arrives.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:57:17.4731761Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""FSCId"":"""",""SS"":3}",
                2);
            // 4006's GRP id, e60aae46…, differs from 3025's and occurs nowhere else in the
            // sequence. Only 3025's group id is tied to a later call event.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:57:17.4731761Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":3,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""}],""FSCId"":"""",""SS"":3,""GRP"":[""e60aae46-ee8d-44f2-a39b-2314d9855862""]}",
                2);


            // First event of the main call, ET 21. GCId and CId are both ebeffcdb and the DId is
            // 9912000. DIds name 5900 as DT 4 and 9912000 as DT 5 and DT 9. DS is 1, and every
            // event whose CId is ebeffcdb reports CD 1.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:57:42.655"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Harlow"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":1,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}",
                2);
            // ET 10 with DS 3 at the same timestamp. From here on, the DT 15 entry for 5900
            // carries DeviceCallid ebeffcdb, where the event before left it empty.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:57:42.655"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Harlow"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}",
                2);
            // Third event at the same instant, with Cause 77, DS 3 and the same DIds as the ET 10
            // before it.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:57:42.655"",""Cause"":77,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Harlow"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}",
                2);
            // ET 36 events carry an MI list whose CallDetail item holds a small XML document. This
            // one holds the GlobalCallId, equal to GCId ebeffcdb. Its timestamp ends in Z, while
            // the three before it use the same clock with no suffix.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:57:42.7117394Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>ebeffcdb-2789-46be-981d-6ee6277d95ff</GlobalCallId>""}],""SS"":3}",
                2);
            // Repeats the ET 10, DS 3 event 100 ms later (42.655 to 42.755), so the same state is
            // reported twice before the DS 16 event that follows.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:57:42.755"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Harlow"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}",
                2);
            // ET 6 with Cause 77 and DS 16 at the same instant as the repeated ET 10. The DIds
            // still name 9912000 as the DT 5 and DT 9 device.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:57:42.755"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Harlow"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":16,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}",
                2);
            // The DId switches from 9912000 to 8021, with a new DPkey, 11775581…. DS drops back to
            // 3, and a SiteId appears that none of the 9912000 events carried.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:57:42.795"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""8021"",""DPkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Harlow"",""DeviceCallid"":""""},{""DT"":5,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DevicePkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},{""DT"":9,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}",
                2);
            // ET 12 with Cause 103 and DS 5 on 8021 is the first main-call event that sets IsACD
            // to true. Its Cause and the IsACD key tell it apart from the ET 12 with Cause 77 a
            // few events below.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:57:42.795"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""8021"",""DPkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Harlow"",""DeviceCallid"":""""},{""DT"":5,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DevicePkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},{""DT"":9,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}"
                ,
                2);
            // ET 42 for 9912000, about 250 ms after the 8021 events. It has a single DT 3 entry
            // and CD 1, and no DS key.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:57:43.046Z"",""ET"":42,""Cause"":120,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""CD"":1,""FSCId"":"""",""SS"":3}",
                2);
            // Companion of the ET 42 event, identical to it apart from ET 43.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:57:43.046Z"",""ET"":43,""Cause"":120,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""CD"":1,""FSCId"":"""",""SS"":3}",
                2);
            // ET 12 with Cause 77 on 8021. Its DIds hold two identical DT 13 entries for 8021, and
            // its FSCId is set to ebeffcdb, where the earlier events of this call left FSCId
            // empty.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:57:43.046Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""8021"",""DPkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""},""DIds"":[{""DT"":13,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""},{""DT"":13,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""}],""FSCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""SS"":3}",
                2);
            // Timestamp 13:57:42.9629Z is earlier than the 13:57:43.046Z of the three events just
            // injected, so injection order here departs from timestamp order. This event and the
            // next seven each carry one CallDetail element; this one is PFANI, holding 5900.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:57:42.9629086Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFANI>5900</PFANI>""}],""SS"":3}",
                2);
            // ANI element holding 5900, the DT 4 Id in the call's DIds.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:57:42.9639095Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ANI>5900</ANI>""}],""SS"":3}",
                2);
            // PhoneNumber element, again holding 5900.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:57:42.9639095Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PhoneNumber>5900</PhoneNumber>""}],""SS"":3}",
                2);
            // PFDNIS element holding 9912000, the DId the call first reported.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:57:42.9639095Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFDNIS>9912000</PFDNIS>""}],""SS"":3}",
                2);
            // DNIS element holding 9912000. Its timestamp is 1 ms after the previous group of
            // CallDetail events.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:57:42.96491Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><DNIS>9912000</DNIS>""}],""SS"":3}",
                2);
            // This element holds the same value as GCId ebeffcdb, repeating the id carried by the
            // GlobalCallId element earlier.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:57:42.96491Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>ebeffcdb-2789-46be-981d-6ee6277d95ff</TicketId>""}],""SS"":3}",
                2);
            // PFCALLERNAME element holding the same text as the CLID on 5900's DT 4 entry.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:57:42.96491Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>J.Harlow</PFCALLERNAME>""}],""SS"":3}",
                2);
            // CallerName element with that same text. It is the last of the eight CallDetail
            // events before the call moves on to 3025.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:57:42.96491Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>J.Harlow</CallerName>""}],""SS"":3}",
                2);
            // ET 9 with Cause 77 names 3025 as the CId device for the main call, with FSCId
            // ebeffcdb. Its DT 9 entry has Id "1" and DevicePkey e1008140…, the GRP id from 3025's
            // ET 28 event. 5900 is DT 4.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:57:44.46891Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":9,""Id"":""1"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e1008140-2e7d-43cf-bb16-add9f58b207c""},{""DT"":4,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""SS"":3}",
                2);
            // ET 3 with Cause 39 on 8021, 250 ms later. DT 13 is 8021 and DT 5 is 3000025, an Id
            // that occurs nowhere else in the sequence.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:57:44.71891Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""8021"",""DPkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""},""DIds"":[{""DT"":13,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""11775581-3272-4187-8fb8-d3a6a7eff297""},{""DT"":5,""Id"":""3000025"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""SS"":3}",
                2);
            // Second leg 39877150 starts. The CId changes to it while GCId stays ebeffcdb, DId is
            // 5900, CD is 2 and IsACD is true. 3025 fills DT 5 and DT 9 with a placeholder CLID,
            // and the DT 9 DeviceCallid points back to ebeffcdb.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:57:45.114"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""DId"":""5900""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Harlow"",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},{""DT"":5,""Id"":""3025"",""CLID"":""Outbound Call"",""DeviceCallid"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""3025"",""CLID"":""Outbound Call"",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}",
                2);
            // IsNative events use local timestamps with a -04:00 offset and short numeric call
            // ids. 09:57:45.173-04:00 is 13:57:45.173Z, so this ET 4 for native call 6682 on 3025
            // lands 59 ms after the leg's first event.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2018-08-31T09:57:45.1733891-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""6682""},""CId"":{""CId"":""6682"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":4,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""6682"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}"
                ,
                2);
            // ET 10, DS 3 on leg 39877150. The CLID on 3025's entries now holds a display name
            // instead of the placeholder shown when the leg started.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:57:45.233"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""DId"":""5900""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Harlow"",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},{""DT"":5,""Id"":""3025"",""CLID"":""Paul Benton 3025"",""DeviceCallid"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""3025"",""CLID"":""Paul Benton 3025"",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}"
                ,
                2);
            // ET 6 with DS 16 on the second leg about three seconds later. It still reports CD 2
            // and IsACD true.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:57:48.414"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""DId"":""5900""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Harlow"",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},{""DT"":5,""Id"":""3025"",""CLID"":""Paul Benton 3025"",""DeviceCallid"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""3025"",""CLID"":""Paul Benton 3025"",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}"
                ,
                2);
            // ET 46 with DS 15 names BridgeAId ebeffcdb and BridgeBId 39877150, pairing the main
            // call with the second leg. Unlike the other events of this leg it reports CD 1, and
            // its DId is now 3025 with 3025's DPkey.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:57:48.434"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Harlow"",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},{""DT"":5,""Id"":""3025"",""CLID"":""Paul Benton 3025"",""DeviceCallid"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},{""DT"":9,""Id"":""3025"",""CLID"":""Paul Benton 3025"",""DeviceCallid"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""BridgeBId"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}"
                ,
                2);
            // Native ET 6 for call 6682, 63 ms after the bridge in UTC (48.497 against 48.434).
            // Here DT 9 and DT 5 are both 3025, and DT 4 is 5900.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2018-08-31T09:57:48.4974294-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""6682""},""CId"":{""CId"":""6682"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":9,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":4,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""6682"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}"
                ,
                2);
            // About 35 seconds later, the CallDetail TransferringState becomes TransferWaiting. It
            // is reported under GCId 39877150, with the leg id also used as the DId and the DIds
            // Id, and with no DPkey.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:58:23.3364764Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""39877150-6cbb-44d4-9ae0-60d94748eeac""},""CId"":{""CId"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""DId"":""39877150-6cbb-44d4-9ae0-60d94748eeac""},""DIds"":[{""DT"":3,""Id"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferWaiting</TransferringState>""}],""SS"":3}",
                2);
            // TransferringState TransferAnswered then arrives on the main call against 9912000,
            // 251 ms after TransferWaiting on the leg.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:58:23.5876457Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferAnswered</TransferringState>""}],""SS"":3}",
                2);
            // ET 47 with Cause 93 and DS 14 on leg 39877150 keeps the same bridge ids. It adds a
            // DT 10 entry for 3025 whose DeviceCallid is ebeffcdb.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:58:23.635"",""ET"":47,""Cause"":93,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Harlow"",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},{""DT"":5,""Id"":""3025"",""CLID"":""Paul Benton 3025"",""DeviceCallid"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},{""DT"":9,""Id"":""3025"",""CLID"":""Paul Benton 3025"",""DeviceCallid"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":10,""Id"":""3025"",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":14,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""BridgeBId"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}"
                ,
                2);
            // ET 8 at the same timestamp is reported with CId ebeffcdb and DId 3025, and DS 6. The
            // DT 5 entry now carries DeviceCallid ebeffcdb rather than the leg id.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:58:23.635"",""ET"":8,""Cause"":120,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Harlow"",""DeviceCallid"":""""},{""DT"":5,""Id"":""3025"",""CLID"":""Paul Benton 3025"",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},{""DT"":9,""Id"":""3025"",""CLID"":""Paul Benton 3025"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":10,""Id"":""3025"",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":6,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}"
                ,
                2);
            // New call 4bcb79d9 with its own GCId. 3025 is DT 4 with DeviceCallid 39877150, and
            // 4006 is DT 5 and DT 9 with a placeholder CLID. CD is 2, and unlike the second leg's
            // first event it has no IsACD or SiteId key.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:58:24.234"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e""},""CId"":{""CId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Paul Benton"",""DeviceCallid"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Outbound Call"",""DeviceCallid"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":15,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":9,""Id"":""4006"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}",
                2);
            // Native ET 4 for call 6683 on 4006, with 3025 as DT 4. Its 09:58:24.414-04:00 is 180
            // ms after the 13:58:24.234Z event above.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2018-08-31T09:58:24.4142036-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""6683""},""CId"":{""CId"":""6683"",""DId"":""4006"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":3,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":4,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""6683"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}"
                ,
                2);
            // ET 10, DS 3 on call 4bcb79d9. 4006's entries now show a display name in place of the
            // placeholder.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:58:24.694"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e""},""CId"":{""CId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Paul Benton"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Mark Ellery"",""DeviceCallid"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":15,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":9,""Id"":""4006"",""CLID"":""Mark Ellery"",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}",
                2);
            // TransferringState TransferRinging under GCId 4bcb79d9, with the second leg's id
            // 39877150 as the DId.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:58:24.8395546Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e""},""CId"":{""CId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DId"":""39877150-6cbb-44d4-9ae0-60d94748eeac""},""DIds"":[{""DT"":3,""Id"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferRinging</TransferringState>""}],""SS"":3}",
                2);
            // ET 6 with DS 16 on call 4bcb79d9, about three seconds after it reached DS 3.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:58:27.514"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e""},""CId"":{""CId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Paul Benton"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Mark Ellery"",""DeviceCallid"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":15,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":9,""Id"":""4006"",""CLID"":""Mark Ellery"",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}"
                ,
                2);
            // Native ET 6 for call 6683, 125 ms after the ET 6 above once the -04:00 offset is
            // applied.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2018-08-31T09:58:27.6387899-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""6683""},""CId"":{""CId"":""6683"",""DId"":""4006"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":9,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":4,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""6683"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}"
                ,
                2);
            // ET 46 with DS 9 and IsACD true names BridgeAId 39877150, which is also its GCId, and
            // BridgeBId 4bcb79d9. The DT 15 entry names 5900, although its other DIds belong to
            // 3025 and 4006.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:58:28.134"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""39877150-6cbb-44d4-9ae0-60d94748eeac""},""CId"":{""CId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DId"":""4006"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Paul Benton"",""DeviceCallid"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Mark Ellery"",""DeviceCallid"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4006"",""CLID"":""Mark Ellery"",""DeviceCallid"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""}],""DS"":9,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""BridgeBId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}"
                ,
                2);
            // TransferringState TransferAnswered for call 4bcb79d9, about 3.5 seconds after that
            // bridge event.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:58:31.6113077Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e""},""CId"":{""CId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DId"":""39877150-6cbb-44d4-9ae0-60d94748eeac""},""DIds"":[{""DT"":3,""Id"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferAnswered</TransferringState>""}],""SS"":3}",
                2);
            // ET 47 with Cause 81 and DS 5 on the same bridge, about ten seconds later. The CLID
            // on 4006's entries is now the extension number itself.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:58:41.974"",""ET"":47,""Cause"":81,""CLD"":{""GCId"":""39877150-6cbb-44d4-9ae0-60d94748eeac""},""CId"":{""CId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DId"":""4006"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Paul Benton"",""DeviceCallid"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""4006"",""DeviceCallid"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4006"",""CLID"":""4006"",""DeviceCallid"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""BridgeBId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}"
                ,
                2);
            // ET 1 with Cause 123 for 3025 on call 4bcb79d9. It has two identical DT 5 entries for
            // 3025, and its FSCId equals its GCId.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:58:42.224Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e""},""CId"":{""CId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""SS"":3}",
                2);
            // Matching ET 1, Cause 123 for 3025 on the main call, at the same instant, with FSCId
            // ebeffcdb.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:58:42.224Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""SS"":3}",
                2);
            // Native ET 1 with Cause 105 for call 6682, with 5900 as DT 2. 09:58:42.033-04:00 is
            // 13:58:42.033Z, earlier than the two events just injected, so injection order again
            // departs from timestamp order.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2018-08-31T09:58:42.0332148-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""6682""},""CId"":{""CId"":""6682"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":2,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""6682"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}"
                ,
                2);
            // ET 38 with Cause 122 for leg 39877150 on 3025. It carries no DIds list.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:58:42.2842148Z"",""ET"":38,""Cause"":122,""CLD"":{""GCId"":""39877150-6cbb-44d4-9ae0-60d94748eeac""},""CId"":{""CId"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""SS"":3}",
                2);
            // Second native ET 1 with Cause 105 for call 6682, 101 ms later. Here DT 2 is 3025
            // itself rather than 5900.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2018-08-31T09:58:42.1342845-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""6682""},""CId"":{""CId"":""6682"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":2,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""6682"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}"
                ,
                2);
            // Third native ET 1 for call 6682, about 200 ms later, with Cause 18 instead of 105.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2018-08-31T09:58:42.3349071-04:00"",""ET"":1,""Cause"":18,""CLD"":{""GCId"":""6682""},""CId"":{""CId"":""6682"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":2,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""6682"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}"
                ,
                2);
            // ET 46 with Cause 116 names BridgeAId ebeffcdb and BridgeBId 4bcb79d9, with 5900 as
            // DT 4 and 4006 as DT 5. Its GCId is ebeffcdb while its CId is 4bcb79d9, and it is the
            // only event that sets SPNE.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:58:42.714"",""ET"":46,""Cause"":116,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DId"":""4006"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Harlow"",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},{""DT"":5,""Id"":""4006"",""CLID"":""Mark Ellery"",""DeviceCallid"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},{""DT"":9,""Id"":""4006"",""CLID"":""Mark Ellery"",""DeviceCallid"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""BridgeBId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SPNE"":true}",
                2);
            // ET 35 for 3025 on the main call, about three seconds later. Its DT 1 entry, 5432,
            // appears nowhere else.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:58:45.722Z"",""ET"":35,""Cause"":80,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":1,""Id"":""5432"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3}",
                2);
            // ET 15 with Cause 116 on the main call lists 3025 as DT 16 and 4006 as DT 17. Those
            // two DT values occur only in this event.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:58:45.973Z"",""ET"":15,""Cause"":116,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":16,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":17,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""}],""FSCId"":"""",""SS"":3}",
                2);
            // First of three ET 1, Cause 123 events at 13:58:45.973Z. This one is for leg 39877150
            // on 3025, and its FSCId is empty.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:58:45.973Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""39877150-6cbb-44d4-9ae0-60d94748eeac""},""CId"":{""CId"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3}",
                2);
            // Same ET 1, Cause 123 for the main call on 3025, with FSCId ebeffcdb and both DIds
            // entries naming 3025.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:58:45.973Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""SS"":3}",
                2);
            // ET 1, Cause 123 for leg 39877150 again. This time both DIds entries name 3025 and
            // the FSCId is set to the leg's own id.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:58:45.973Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""39877150-6cbb-44d4-9ae0-60d94748eeac""},""CId"":{""CId"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""SS"":3}",
                2);
            // TransferringState Unknown on the main call, timestamped 68 ms before the three ET 1
            // events just injected.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:58:45.9054393Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>Unknown</TransferringState>""}],""SS"":3}",
                2);
            // The same Unknown state for call 4bcb79d9, reported with leg 39877150 as the DId.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:58:45.9054393Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e""},""CId"":{""CId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DId"":""39877150-6cbb-44d4-9ae0-60d94748eeac""},""DIds"":[{""DT"":3,""Id"":""39877150-6cbb-44d4-9ae0-60d94748eeac"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>Unknown</TransferringState>""}],""SS"":3}",
                2);
            // Unknown reported again for the main call, 1 ms later.
            InjectConversationEvent(@"{""T"":""2018-08-31T13:58:45.9064401Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>Unknown</TransferringState>""}],""SS"":3}",
                2);


            // About 23 seconds later, ET 47 with Cause 81 and DS 5 arrives on the
            // ebeffcdb/4bcb79d9 bridge, with 5900 and 4006 as its parties and CD 1.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:59:08.715"",""ET"":47,""Cause"":81,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DId"":""4006"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":4,""Id"":""5900"",""CLID"":""J.Harlow"",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},{""DT"":5,""Id"":""4006"",""CLID"":""Mark Ellery"",""DeviceCallid"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":15,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},{""DT"":9,""Id"":""4006"",""CLID"":""Mark Ellery"",""DeviceCallid"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""BridgeBId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}"
                ,
                2);
            // ET 1 with Cause 123 for 4006 on call 4bcb79d9, with both DIds entries naming 4006.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:59:08.966Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e""},""CId"":{""CId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""}],""FSCId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""SS"":3}",
                2);
            // Matching ET 1 on the main call at the same instant. Its second DIds entry is 5900
            // rather than 4006.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:59:08.966Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":5,""Id"":""5900"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""SS"":3}",
                2);
            // Native ET 1 with Cause 105 for call 6683, with 3025 as DT 2. Its 09:59:08.844-04:00
            // is 13:59:08.844Z, before the two events just injected.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2018-08-31T09:59:08.8435984-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""6683""},""CId"":{""CId"":""6683"",""DId"":""4006"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":2,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""6683"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}"
                ,
                2);
            // The same native event with an identical timestamp, but with DT 2 as 4006 instead of
            // 3025.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2018-08-31T09:59:08.8435984-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""6683""},""CId"":{""CId"":""6683"",""DId"":""4006"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":2,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""}],""FSCId"":""6683"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}"
                ,
                2);
            // ET 38 with Cause 122 for call 4bcb79d9 on 4006, 250 ms after the native events. It
            // carries no DIds list.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:59:09.0935984Z"",""ET"":38,""Cause"":122,""CLD"":{""GCId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e""},""CId"":{""CId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""SS"":3}",
                2);
            // ET 35 for 4006 on the main call, three seconds later. Its DT 1 entry, 4321, appears
            // only here.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:59:12.1035984Z"",""ET"":35,""Cause"":80,""CLD"":{""GCId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff""},""CId"":{""CId"":""ebeffcdb-2789-46be-981d-6ee6277d95ff"",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":3,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":1,""Id"":""4321"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3}",
                2);
            // ET 38 with Cause 123 for call 4bcb79d9, reported on 3025.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:59:12.3545984Z"",""ET"":38,""Cause"":123,""CLD"":{""GCId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e""},""CId"":{""CId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""SS"":3}",
                2);
            // ET 38 with Cause 123 for call 4bcb79d9 again, now on 4006, about 27 seconds later.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:59:39.1705984Z"",""ET"":38,""Cause"":123,""CLD"":{""GCId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e""},""CId"":{""CId"":""4bcb79d9-8fe4-47e3-bdf7-a10873cd220e"",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""SS"":3}",
                2);
            // ET 23 for 3025 with empty call ids. It is the counterpart of the ET 22 that opened
            // this extension's part of the sequence.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:59:43.4365984Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":"""",""SS"":3}",
                2);
            // ET 23 for 4006, two seconds later, is the last event. The counters below are read
            // only after it.
            InjectConversationEvent(
                @"{""T"":""2018-08-31T13:59:45.4395984Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""FSCId"":"""",""SS"":3}",
                2);


            // 09:45 built with the int constructor, so its Kind is Unspecified. The events run
            // from 13:57:15Z to 13:59:45Z, which at the -04:00 offset the native events carry is
            // 09:57:15 to 09:59:45. That places every event between 12 and 15 minutes after this
            // start.
            DateTime startTime = new DateTime(2018, 8, 31, 9, 45, 0);

            // Fetches the QueueByPeriodData that fsQueue1's IntervalData returns for startTime.
            // Both assertions read this one object, so they describe the same interval.
            QueueByPeriodData nextPeriod = fsQueue1.IntervalData.GetCreateQueueInterval(startTime);
            // Exactly one transfer must land in TransferredToAgentACDCount. The message prints the
            // actual value, so a count of 0 or 2 shows up directly in the failure text.
            Assert.IsTrue(nextPeriod.TransferredToAgentACDCount == 1,
                string.Format("Expected q.TransferredToAgentACDCount == 1 Was [{0}]",
                    nextPeriod.TransferredToAgentACDCount));
            // TransferredToNotAgentCount must stay 0, so the scenario counts only in the agent ACD
            // counter. For example, a value of 1 in both counters passes the first assertion and
            // fails here.
            Assert.IsTrue(nextPeriod.TransferredToNotAgentCount == 0,
                string.Format("Expected q.TransferredToNotAgentCount == 0 Was [{0}]",
                    nextPeriod.TransferredToNotAgentCount));
        }
    }
}
