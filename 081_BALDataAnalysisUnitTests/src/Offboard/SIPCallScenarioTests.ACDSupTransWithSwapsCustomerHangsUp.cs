namespace BAL.DataAnalysis.UnitTests.Offboard {
    using Csla;
    using NUnit.Framework;
    using jaltaRen.UnitTests.Common;
    using Rhino.Mocks;
    using Rhino.Mocks.Constraints;
    using System.Collections.Generic;
    using jaltaRen.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Devices;

    [TestFixture]
    public partial class SIPCallScenarioTests : OffboardTesterBase {
        /// <summary>
        /// Every InjectConversationEvent call passes the same second argument, 2. The JSON strings
        /// are fed in the order they are listed, not sorted by their T field. Several events carry
        /// a T earlier than the event injected just before them, so reordering the calls to follow
        /// T would change the sequence the assertions were written against.
        /// </summary>
        [Test]
        public void ACDSupTransWithSwapsCustomerHangsUp() {
            // Runs before the first event is injected. Every assertion below reads fsAgent1,
            // fsAgent2, fsQueue1 and fsQueue2 from the fixture, so the agents and queues they
            // refer to have to be in place before any event arrives.
            SetupConfigAnsBy2();

            // Expected caller text on the first agent's call items. It is the same string the
            // recorded events give as the CLID of the DT 4 entry for device 2998, and as the
            // PFCALLERNAME and CallerName CallDetail values. Changing it here without changing
            // those events breaks every assertion that passes cLID.
            string cLID                 = "K.MiVCR";
            // Expected number paired with cLID in the assertions. It matches the Id of the DT 4
            // and DT 15 entries in the events on the first call, and the PFANI, ANI and
            // PhoneNumber CallDetail values, so all of these must change together.
            string lineUri = "2998";

            #region Call Scenario
            // ET 22 and then ET 28 for the SIP device 3025, sent before any call exists. CLD.GCId
            // and CId.CId are empty strings, and only the ET 28 event adds a DIds list and a GRP
            // array for the device.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:14:06.0342594Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":"""",""SS"":3}", 2);
            // The single GRP key listed here reappears later as the DevicePkey of the DT 9 entry
            // with Id 1. That entry is in the ET 9 event sent after the first call's queue leg,
            // which links this group to the first agent's call.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:14:06.0342594Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":"""",""SS"":3,""GRP"":[""e1008140-2e7d-43cf-bb16-add9f58b207c""]}", 2);
            // The same ET 22 and ET 28 pair, this time for SIP device 4006.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:14:50.6552594Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""FSCId"":"""",""SS"":3}", 2);
            // The GRP list here has two keys, and the second is the key the 3025 device was given
            // just above. The first key later reappears as the DevicePkey of the DT 9 entry with
            // Id 2, in the ET 9 event sent before the second agent's item appears.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:14:50.6552594Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":3,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""FSCId"":"""",""SS"":3,""GRP"":[""e60aae46-ee8d-44f2-a39b-2314d9855862"",""e1008140-2e7d-43cf-bb16-add9f58b207c""]}", 2);
            // ET 29 for device 4006 repeats its GRP list with only the key it shares with 3025
            // left. The key unique to 4006 is dropped, while the DIds entry stays the same.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:14:59.9332594Z"",""ET"":29,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":3,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""FSCId"":"""",""SS"":3,""GRP"":[""e1008140-2e7d-43cf-bb16-add9f58b207c""]}", 2);
            // First event on call id 90106dde…, an ET 21 with DS 1 and CD 1. DIds lists 2998 as DT
            // 4 with CLID equal to cLID, and 9912000 as DT 5 and DT 9. The DT 15 entry for 2998
            // still has an empty DeviceCallid at this point.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:02.94"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":1,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // Same content as the ET 21 event except for ET 10, DS 3, and the DT 15 DeviceCallid
            // now set to the call id. From here on, device 2998 is tied to this call in every DIds
            // list on this call.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:15:02.94"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:02.94"",""Cause"":77,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // ET 10 again on the 9912000 leg with a later T and otherwise the same DIds. The
            // handler therefore sees this update twice, and the later assertions expect one item
            // regardless.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:03.061"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // ET 6 with DS 16 on the 9912000 leg, with Cause 77 instead of 120. The same ET and DS
            // pair later comes just before each agent item is asserted Connected.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:03.061"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":16,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // ET 42 with a single DT 3 entry for 9912000 and CD 1. Its T is later than that of
            // several CallDetail events and the 8021 ET 10 injected after it, which shows the
            // listed order rather than T decides when each event reaches the handler.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:03.311Z"",""ET"":42,""Cause"":120,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""CD"":1,""FSCId"":"""",""SS"":3}", 2);
            // Starts a run of ET 36, Cause 80 events, each carrying one CallDetail XML element in
            // MI.CT. Inside the verbatim string, \"" yields the two characters \ and ", so the
            // JSON holds an escaped quote. CT therefore decodes to an XML declaration whose
            // version and encoding attributes are quoted normally, with utf-16 as the encoding.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:03.1766852Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>90106dde-5484-4a2c-b0db-3c436e862766</GlobalCallId>""}],""SS"":3}", 2);
            // PFANI carries 2998, the same value the test checks as lineUri.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:03.1856922Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFANI>2998</PFANI>""}],""SS"":3}", 2);
            // ET 10 on the same call id, but with DId 8021 and DevicePkey 034a0313…. The DT 5 and
            // DT 9 entries move from 9912000 to 8021 while DT 4 and DT 15 stay on 2998. This is
            // also the first event on the call to carry a SiteId.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:03.141"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""8021"",""DPkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":9,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}", 2);
            // ANI also carries 2998.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:03.186693Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ANI>2998</ANI>""}],""SS"":3}", 2);
            // PhoneNumber again carries 2998, giving three CallDetail fields with the caller's
            // number.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:03.1876935Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PhoneNumber>2998</PhoneNumber>""}],""SS"":3}", 2);
            // PFDNIS carries 9912000, the DT 5 and DT 9 Id on the first leg of this call.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:03.1876935Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFDNIS>9912000</PFDNIS>""}],""SS"":3}", 2);
            // DNIS likewise carries 9912000.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:03.1896952Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><DNIS>9912000</DNIS>""}],""SS"":3}", 2);
            // TicketId repeats the call id 90106dde…, as GlobalCallId did at the start of the run.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:03.1906951Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>90106dde-5484-4a2c-b0db-3c436e862766</TicketId>""}],""SS"":3}", 2);
            // PFCALLERNAME carries the same text as cLID.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:03.1906951Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>K.MiVCR</PFCALLERNAME>""}],""SS"":3}", 2);
            // CallerName also carries the cLID text, and it is the last CallDetail event before
            // the call moves on.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:03.1916962Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>K.MiVCR</CallerName>""}],""SS"":3}", 2);
            // ET 12, Cause 103 with IsACD true and DS 5 on the 8021 leg. DT 5 is now 8021, while
            // the DT 9 entry still points at 9912000 and its DevicePkey.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:03.141"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""8021"",""DPkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}", 2);
            // ET 43 on the 9912000 device, carrying the same fields as the earlier ET 42 but with
            // a later T.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:15:03.4426962Z"",""ET"":43,""Cause"":120,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""CD"":1,""FSCId"":"""",""SS"":3}", 2);
            // ET 12, Cause 77 with two identical DT 13 entries for 8021. FSCId is now the call id,
            // where every earlier event on this call left it empty.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:15:03.6926962Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""8021"",""DPkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},""DIds"":[{""DT"":13,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},{""DT"":13,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""}],""FSCId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""SS"":3}", 2);
            // ET 9 for SIP device 3025 on the original call. DT 9 is Id 1 with the group key 3025
            // was listed under at the start, and DT 4 is 2998 with an empty CLID.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:15:03.6926962Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":9,""Id"":""1"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e1008140-2e7d-43cf-bb16-add9f58b207c""},{""DT"":4,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""SS"":3}", 2);

            // ET 3, Cause 39 from 8021 (DT 13) to 3000025 (DT 5). The same ET 3 and Cause 39 shape
            // appears again later from 8022, shortly before the second agent's item is checked
            // alerting.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:15:04.1746962Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""8021"",""DPkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},""DIds"":[{""DT"":13,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},{""DT"":5,""Id"":""3000025"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""SS"":3}", 2);

            // ET 21 opens a second call id, 93f0ea13…, whose CLD.GCId is still 90106dde…, so the
            // leg to device 3025 is grouped under the original call. DT 4 is 2998 with
            // DeviceCallid set to the original call id. This event is IsACD with CD 2.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:04.7"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DId"":""2998""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":5,""Id"":""3025"",""CLID"":""Outbound Call"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""3025"",""CLID"":""Outbound Call"",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}", 2);
            // ET 10 on the 93f0ea13… leg. Apart from T, the changes from the ET 21 event are ET,
            // DS 3, no IsACD field, and the DT 5 and DT 9 CLID now holding a display name.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:04.84"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DId"":""2998""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}", 2);
            
            // IsNative event with T in a -04:00 offset instead of Z. CLD.GCId, CId.CId and FSCId
            // are the short numeric id 33933 rather than a GUID. It is the last event before the
            // first inbox item is checked.
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2018-05-25T12:15:04.8802349-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""33933""},""CId"":{""CId"":""33933"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":4,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33933"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}", 2);
            // First check: the first agent's Items[0] must be alerting, with the agent's name and
            // line, cLID and lineUri, and fsQueue1's key. Every later assertion keeps this
            // argument order: item, expected state, one agent's name and line, caller text and
            // number, then queueId.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.alerting, fsAgent1.Name,
                fsAgent1.Employee.LineUri, cLID, lineUri, queueId: fsQueue1.PKey);

            // ET 6 with DS 16 on the 93f0ea13… leg, the same ET and DS pair seen on the 9912000
            // leg. It is the only event between the alerting check and the Connected check.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:08.581"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DId"":""2998""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}", 2);
            // After that single event the same item at index 0 is expected Connected. Caller, line
            // and queue are unchanged, so only the state moved.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.Connected, fsAgent1.Name,
                fsAgent1.Employee.LineUri, cLID, lineUri, queueId: fsQueue1.PKey);

            // ET 46 with DS 15 and CD 1 links the two call ids through BridgeAId (the original
            // call) and BridgeBId (the 3025 leg). Every later ET 46 and ET 47 event carries one of
            // two such bridge pairs.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:08.601"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""BridgeBId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}", 2);

            // Native ET 6 for id 33933, following the non-native ET 6 on the same device. DT 9 and
            // DT 5 both name 3025.
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2018-05-25T12:15:08.7116208-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""33933""},""CId"":{""CId"":""33933"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":9,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":4,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33933"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}", 2);

            // TransferringState TransferWaiting arrives on GCId 93f0ea13… through device 8022. The
            // same device later fronts the second agent's call.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:42.3551244Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""93f0ea13-317f-4247-a5c6-9c7011d667be""},""CId"":{""CId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"":3,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferWaiting</TransferringState>""}],""SS"":3}", 2);
            // TransferAnswered on the original call through the 9912000 device.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:15:42.6042956Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferAnswered</TransferringState>""}],""SS"":3}", 2);
            // Starts the three-event pattern used for every hold change below: ET 47 with DS 14 on
            // one bridge, then an ET 12 or ET 8 on a leg, and later an ET 46 on the other bridge.
            // Every swap below uses Cause 93 on its ET 47. Here ET 47 names the original bridge.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:42.661"",""ET"":47,""Cause"":93,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":14,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""BridgeBId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // ET 12, Cause 103 on the 93f0ea13… leg with DS 5 and CD 2. DT 4 is now device 3025
            // itself rather than 2998, and the DT 5 CLID drops its trailing number.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:42.661"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""93f0ea13-317f-4247-a5c6-9c7011d667be""},""CId"":{""CId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Morgan"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Morgan"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // ET 8 with DS 6 on the original call id, with DT 5 on 3025 and DeviceCallid set to
            // the original call. It is the last event before the item is checked OnHold.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:42.661"",""ET"":8,""Cause"":120,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":6,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // Still Items[0], now OnHold. Caller text, number and fsQueue1 are unchanged, so the
            // hold must not replace the item's caller details.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.OnHold, fsAgent1.Name,
                fsAgent1.Employee.LineUri, cLID, lineUri, queueId: fsQueue1.PKey);

            // ET 9, Cause 35 opens a third call id, d391b5cf…, from SIP device 3025 towards 8022.
            // DT 8 and DT 5 are 8022 with DevicePkey 33eb031b…, and FSCId is empty.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:15:43.414Z"",""ET"":9,""Cause"":35,""CLD"":{""GCId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":8,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},{""DT"":3,""Id"":""3025"",""CLID"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":4,""Id"":""3025"",""CLID"":""sip:3025@10.47.32.159"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""8022"",""CLID"":""Family Queue"",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""FSCId"":"""",""SS"":3}", 2);
            // TransferRinging on the new call through 8022. Its T is slightly later than that of
            // the ET 12 injected after it.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:15:43.6079748Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"":3,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferRinging</TransferringState>""}],""SS"":3}", 2);
            // ET 12 on the 93f0ea13… leg now lists DT 5 as 8022 with DeviceCallid d391b5cf…. This
            // ties the new call to the leg the first agent is holding.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:43.601"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""93f0ea13-317f-4247-a5c6-9c7011d667be""},""CId"":{""CId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Morgan"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""8022"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}", 2);
            // ET 12, Cause 77 with two identical DT 13 entries for 8022 and FSCId set to the new
            // call id, the same shape as the 8021 event on the first call.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:15:43.8589748Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"":13,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},{""DT"":13,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""FSCId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""SS"":3}", 2);
            // ET 9 for SIP device 4006. DT 9 is Id 2 with the group key unique to 4006 from the
            // start, and DT 4 is 3025.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:15:44.6109748Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":9,""Id"":""2"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e60aae46-ee8d-44f2-a39b-2314d9855862""},{""DT"":4,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""SS"":3}", 2);
            // ET 21 on the new call from 3025 to 4006, with DS 1 and CD 2. Unlike the ET 21 that
            // opened the 93f0ea13… leg, it has no IsACD field, and its DT 15 is 3025 rather than
            // 2998.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:15:44.641"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Morgan"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Outbound Call"",""DeviceCallid"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":15,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":9,""Id"":""4006"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // ET 3, Cause 39 from 8022 to 4006, matching the earlier event from 8021 to 3000025.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:15:44.89Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"":13,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""FSCId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""SS"":3}", 2);
            // Native ET 4 for id 33934 on device 4006, with DT 4 3025. With the ET 3 and ET 21
            // before it, this repeats the sequence that produced the first alerting item.
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2018-05-25T12:15:44.7935802-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""33934""},""CId"":{""CId"":""33934"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":3,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":4,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""33934"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}", 2);
            // The first item keeps index 0 and stays OnHold while the new call rings.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.OnHold, fsAgent1.Name,
                fsAgent1.Employee.LineUri, cLID, lineUri, queueId: fsQueue1.PKey);
            // Items[1] is the first agent's side of the new call, in state consulting. It carries
            // the second agent's name and line as the first pair and the first agent's name and
            // line as caller, under fsQueue2.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[1], InboxItemState.consulting, fsAgent2.Name,
                fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, queueId: fsQueue2.PKey);
            // The second agent has one item, alerting. Its name pair, caller pair and queue are
            // the same as on the consulting item.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.alerting, fsAgent2.Name, 
                fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, queueId: fsQueue2.PKey);

            // ET 10 on the new call. The DT 5 and DT 9 CLID now hold a display name instead of the
            // ET 21 text.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:15:45.08"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Morgan"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Jamie Lee"",""DeviceCallid"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":15,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":9,""Id"":""4006"",""CLID"":""Jamie Lee"",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);

            // TransferRinging again on the new call, with a later T than the first.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:15:45.3625395Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"":3,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferRinging</TransferringState>""}],""SS"":3}", 2);
            // ET 6 with DS 16 on the new call, the same pair that moved the first item to
            // Connected.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:48.22"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Morgan"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Jamie Lee"",""DeviceCallid"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":15,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":9,""Id"":""4006"",""CLID"":""Jamie Lee"",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // Neither of the first agent's items changes when the second agent's call moves on.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.OnHold, fsAgent1.Name,
                fsAgent1.Employee.LineUri, cLID, lineUri, queueId: fsQueue1.PKey);
            // The consulting item stays at Items[1].
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[1], InboxItemState.consulting, fsAgent2.Name,
                fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, queueId: fsQueue2.PKey);
            // Only the second agent's item changes, from alerting to Connected.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.Connected, fsAgent2.Name,
                fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, queueId: fsQueue2.PKey);

            // Native ET 6 for 33934, following the non-native ET 6 on device 4006 as happened for
            // 33933.
            InjectConversationEvent(
    @"{""IsNative"":true,""T"":""2018-05-25T12:15:48.3163444-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""33934""},""CId"":{""CId"":""33934"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":9,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":4,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""33934"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}", 2);
            // TransferAnswered on the new call through 8022.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:48.3743828Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"":3,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferAnswered</TransferringState>""}],""SS"":3}", 2);
            // The identical TransferAnswered again, differing only in T.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:48.3753843Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"":3,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferAnswered</TransferringState>""}],""SS"":3}", 2);
            // ET 46 with DS 9 and CD 2. CLD.GCId is 93f0ea13… while CId.CId is d391b5cf…, and the
            // bridge fields pair the first agent's leg (A) with the new call (B). This event
            // carries a SiteId, while the same bridge's later ET 46 events do not.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:48.62"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""93f0ea13-317f-4247-a5c6-9c7011d667be""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Morgan"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Jamie Lee"",""DeviceCallid"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4006"",""CLID"":""Jamie Lee"",""DeviceCallid"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""DS"":9,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""BridgeBId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}", 2);

            // TransferAnswered on GCId 93f0ea13…, the first agent's leg, rather than on the new
            // call.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:15:51.3831444Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""93f0ea13-317f-4247-a5c6-9c7011d667be""},""CId"":{""CId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"":3,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferAnswered</TransferringState>""}],""SS"":3}", 2);
            // First swap back to the 2998 call. ET 47, Cause 93, DS 14 on the 93f0ea13…/d391b5cf…
            // bridge, with the 4006 entries' CLID now the plain number 4006.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:16:04.1"",""ET"":47,""Cause"":93,""CLD"":{""GCId"":""93f0ea13-317f-4247-a5c6-9c7011d667be""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Morgan"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""4006"",""DeviceCallid"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4006"",""CLID"":""4006"",""DeviceCallid"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""DS"":14,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""BridgeBId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // ET 8, DS 6 on the new call with DId 3000025 and no DPkey. DT 4 is 4006 and DT 5 is
            // 3025, with the caller side reversed from the ET 21 that opened the call.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:16:04.1"",""ET"":8,""Cause"":120,""CLD"":{""GCId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""3000025""},""DIds"":[{""DT"":4,""Id"":""4006"",""CLID"":""4006"",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Morgan"",""DeviceCallid"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Morgan"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":6,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // ET 46, DS 15 on the original bridge (90106dde… with 93f0ea13…), the same shape as
            // the event that first bridged them.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:16:04.82"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""BridgeBId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // After the swap the 2998 item is Connected and now sits at Items[1], not Items[0].
            // The assertions index by position, so they must follow this reordering.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[1], InboxItemState.Connected, fsAgent1.Name,
                fsAgent1.Employee.LineUri, cLID, lineUri, queueId: fsQueue1.PKey);
            // The consulting item moves to Items[0] and is expected consultingHeld.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.consultingHeld, fsAgent2.Name,
                fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, queueId: fsQueue2.PKey);
            // The second agent's single item goes to OnHold.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.OnHold, fsAgent2.Name,
                fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, queueId: fsQueue2.PKey);
            // Swap to the new call: the same three-event pattern with the bridges exchanged,
            // starting with ET 47 on the original bridge.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:16:20.741"",""ET"":47,""Cause"":93,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":14,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""BridgeBId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // ET 8, DS 6 on the original call id, the same content as the event that first put the
            // 2998 item OnHold, apart from T.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:16:20.741"",""ET"":8,""Cause"":120,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""3000025""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":6,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // ET 46, DS 9 on the 93f0ea13…/d391b5cf… bridge. It matches the earlier ET 46 on this
            // bridge except for T and the absence of a SiteId.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:16:21.46"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""93f0ea13-317f-4247-a5c6-9c7011d667be""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Morgan"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Jamie Lee"",""DeviceCallid"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4006"",""CLID"":""Jamie Lee"",""DeviceCallid"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""DS"":9,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""BridgeBId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // State returns to what it was before the first swap, with the 2998 item back at
            // Items[0] and OnHold.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.OnHold, fsAgent1.Name,
                fsAgent1.Employee.LineUri, cLID, lineUri, queueId: fsQueue1.PKey);
            // The consulting item is back at Items[1].
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[1], InboxItemState.consulting, fsAgent2.Name,
                fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, queueId: fsQueue2.PKey);
            // The second agent is Connected again.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.Connected, fsAgent2.Name,
                fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, queueId: fsQueue2.PKey);

            // Second round of the same swaps. These events differ from the first round only in T
            // and CLID text, and the assertions after them repeat the first round's. Any state
            // left by the first round that changes the outcome would therefore surface here.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:16:40.961"",""ET"":47,""Cause"":93,""CLD"":{""GCId"":""93f0ea13-317f-4247-a5c6-9c7011d667be""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Morgan"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Jamie Lee"",""DeviceCallid"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4006"",""CLID"":""Jamie Lee"",""DeviceCallid"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""DS"":14,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""BridgeBId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // ET 8 on the new call. Here DT 4 carries a display name as CLID, where the first
            // round's ET 8 had the number 4006.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:16:40.961"",""ET"":8,""Cause"":120,""CLD"":{""GCId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""3000025""},""DIds"":[{""DT"":4,""Id"":""4006"",""CLID"":""Jamie Lee"",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Morgan"",""DeviceCallid"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Morgan"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":6,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // ET 46 bridges the original call with the first agent's leg again.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:16:41.721"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""BridgeBId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // Same expectations as after the first swap: the 2998 item is Connected at Items[1].
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[1], InboxItemState.Connected, fsAgent1.Name,
                fsAgent1.Employee.LineUri, cLID, lineUri, queueId: fsQueue1.PKey);
            // The consulting item is consultingHeld at Items[0].
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.consultingHeld, fsAgent2.Name,
                fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, queueId: fsQueue2.PKey);
            // The second agent is OnHold.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.OnHold, fsAgent2.Name,
                fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, queueId: fsQueue2.PKey);

            // Second swap back to the new call, with the same content as the first apart from T.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:16:58.101"",""ET"":47,""Cause"":93,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":14,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""BridgeBId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // ET 8 on the original call id.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:16:58.101"",""ET"":8,""Cause"":120,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""3000025""},""DIds"":[{""DT"":4,""Id"":""2998"",""CLID"":""K.MiVCR"",""DeviceCallid"":""""},{""DT"":5,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""90106dde-5484-4a2c-b0db-3c436e862766""},{""DT"":9,""Id"":""3025"",""CLID"":""Alex Morgan 3025"",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""DS"":6,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // ET 46 on the 93f0ea13…/d391b5cf… bridge.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:16:58.821"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""93f0ea13-317f-4247-a5c6-9c7011d667be""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Morgan"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Jamie Lee"",""DeviceCallid"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4006"",""CLID"":""Jamie Lee"",""DeviceCallid"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""DS"":9,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""BridgeBId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // Expectations match the first swap back: the 2998 item at Items[0] is OnHold.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.OnHold, fsAgent1.Name,
                fsAgent1.Employee.LineUri, cLID, lineUri, queueId: fsQueue1.PKey);
            // The consulting item is at Items[1].
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[1], InboxItemState.consulting, fsAgent2.Name,
                fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, queueId: fsQueue2.PKey);
            // The second agent is Connected.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.Connected, fsAgent2.Name,
                fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, queueId: fsQueue2.PKey);

            // Start of the wind-down. ET 1, Cause 123 on the original call id for SIP device 3025,
            // with an empty FSCId and no DIds.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:17:10.112Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":"""",""SS"":3}", 2);
            // TransferringState Unknown on GCId 93f0ea13…. Its T is earlier than that of the ET 1
            // event injected just before it.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:17:09.9348865Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""93f0ea13-317f-4247-a5c6-9c7011d667be""},""CId"":{""CId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"":3,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>Unknown</TransferringState>""}],""SS"":3}", 2);
            // TransferringState Unknown on the new call.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:17:09.935887Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"":3,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>Unknown</TransferringState>""}],""SS"":3}", 2);
            // ET 38, Cause 122 on GCId 93f0ea13… for SIP device 3025. It is the last event before
            // the 2998 item is checked heldConversationExpired.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:17:10.185887Z"",""ET"":38,""Cause"":122,""CLD"":{""GCId"":""93f0ea13-317f-4247-a5c6-9c7011d667be""},""CId"":{""CId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""SS"":3}", 2);
            // The 2998 item is expected at Items[1], although it was at Items[0] after the last
            // swap. Its state is now heldConversationExpired, with caller and queue unchanged.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[1], InboxItemState.heldConversationExpired, fsAgent1.Name,
                fsAgent1.Employee.LineUri, cLID, lineUri, queueId: fsQueue1.PKey);
            // The consulting item is at Items[0], still consulting.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.consulting, fsAgent2.Name,
                fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, queueId: fsQueue2.PKey);
            // The second agent's item is still Connected, so the wind-down on the first call must
            // leave it alone.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.Connected, fsAgent2.Name,
                fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, queueId: fsQueue2.PKey);

            // ET 1, Cause 123 on the original call again, with an empty FSCId.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:17:10.435887Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":"""",""SS"":3}", 2);
            // Same event except that FSCId is set to the call id. Both forms are injected back to
            // back with the same T.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:17:10.435887Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""SS"":3}", 2);
            // One more TransferringState Unknown on the new call, closing the recorded section.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:17:10.4148792Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"":3,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>Unknown</TransferringState>""}],""SS"":3}", 2);
            #endregion Call Scenario

            // ET 35, Cause 80 on the original call id for device 3025. It carries a DT 1 entry
            // with Id 5432, which no other event uses.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:17:16.6888792Z"",""ET"":35,""Cause"":80,""CLD"":{""GCId"":""90106dde-5484-4a2c-b0db-3c436e862766""},""CId"":{""CId"":""90106dde-5484-4a2c-b0db-3c436e862766"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":1,""Id"":""5432"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3}", 2);
            // ET 38 again on GCId 93f0ea13…, now with Cause 123 instead of 122. The same Cause 122
            // then Cause 123 order is used for the new call below.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:17:40.2588792Z"",""ET"":38,""Cause"":123,""CLD"":{""GCId"":""93f0ea13-317f-4247-a5c6-9c7011d667be""},""CId"":{""CId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""SS"":3}", 2);
            // From here only the first agent's Items[0] is checked: the consulting item, still
            // consulting.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.consulting, fsAgent2.Name,
                fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, queueId: fsQueue2.PKey);
            // The second agent is still Connected.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.Connected, fsAgent2.Name,
                fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, queueId: fsQueue2.PKey);

            
            // ET 47 on the 93f0ea13…/d391b5cf… bridge with Cause 81 rather than the 93 used by
            // every swap, and with DS 5 instead of 14.
            InjectConversationEvent(
    @"{""T"":""2018-05-25T16:17:43.601"",""ET"":47,""Cause"":81,""CLD"":{""GCId"":""93f0ea13-317f-4247-a5c6-9c7011d667be""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":4,""Id"":""3025"",""CLID"":""Alex Morgan"",""DeviceCallid"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":5,""Id"":""4006"",""CLID"":""Jamie Lee"",""DeviceCallid"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":15,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4006"",""CLID"":""Jamie Lee"",""DeviceCallid"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""BridgeBId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);
            // ET 1, Cause 123 on GCId 93f0ea13… with FSCId set to that id, the same form as the
            // second ET 1 on the original call.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:17:43.852Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""93f0ea13-317f-4247-a5c6-9c7011d667be""},""CId"":{""CId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":""93f0ea13-317f-4247-a5c6-9c7011d667be"",""SS"":3}", 2);

            // Native ET 1, Cause 105 events for both native ids. There are two for 33933, with DT
            // 2 first 2998 and then 3025, and two for 33934, with DT 2 first 3025 and then 4006.
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2018-05-25T12:17:43.7470675-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""33933""},""CId"":{""CId"":""33933"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":2,""Id"":""2998"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33933"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}", 2);
            // Second 33933 event, with DT 2 now 3025.
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2018-05-25T12:17:43.8477202-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""33933""},""CId"":{""CId"":""33933"",""DId"":""3025"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":5,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},{""DT"":2,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""33933"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}", 2);
            // First 33934 event, on device 4006 with DT 2 3025.
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2018-05-25T12:17:43.8477202-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""33934""},""CId"":{""CId"":""33934"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":2,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":""33934"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}", 2);
            // Second 33934 event, with DT 2 now 4006.
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2018-05-25T12:17:43.8477202-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""33934""},""CId"":{""CId"":""33934"",""DId"":""4006"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""DIds"":[{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},{""DT"":2,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""}],""FSCId"":""33934"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}", 2);

            // ET 38, Cause 122 on the new call for SIP device 4006. This is the same ET and Cause
            // that came just before the 2998 item was checked heldConversationExpired.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:17:44.0977202Z"",""ET"":38,""Cause"":122,""CLD"":{""GCId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""SS"":3}", 2);
            // The second agent's item becomes heldConversationExpired, following the same ET 38,
            // Cause 122 pattern as the 2998 item.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.heldConversationExpired, fsAgent2.Name,
                fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, queueId: fsQueue2.PKey);
                              
            // ET 38, Cause 123 follows on the same call id, as it did for 93f0ea13….
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:18:13.9307202Z"",""ET"":38,""Cause"":123,""CLD"":{""GCId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037""},""CId"":{""CId"":""d391b5cf-170b-4945-ba2a-61ef0f1da037"",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""SS"":3}", 2);

            // ET 23 for SIP device 3025 with empty call ids, the counterpart of the ET 22 sent for
            // this device at the start.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:18:17.4397202Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":"""",""SS"":3}", 2);
            // ET 23 for device 4006. No assertion follows, so these last events only need to be
            // processed without an exception reaching NUnit, which would fail the test.
            InjectConversationEvent(
@"{""T"":""2018-05-25T16:18:21.9617202Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""aac7f9f0-717d-47ed-942e-d5616cd43e8a""},""FSCId"":"""",""SS"":3}", 2);
        }
    }
}
