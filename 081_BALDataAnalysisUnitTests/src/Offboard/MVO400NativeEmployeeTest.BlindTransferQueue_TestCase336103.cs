/*
 * Replays a captured sequence of JSON conversation events through InjectConversationEvent from
 * OffboardTesterBase, one at a time and in a fixed order. It then checks what the resulting model
 * reports for the agent fields fsAgent1 and fsAgent4 and the queue field fsQueue1. The stream
 * holds two GUID-identified calls, with DId 20000 and 20001. Each is followed by a second leg that
 * keeps the first leg's GCId and is later tied to it by BridgeAId/BridgeBId events, interleaved
 * with IsNative events that mostly use short numeric call ids. The assertions sit between
 * injections, so reordering or dropping events changes what they observe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class MVO400NativeEmployeeTest : OffboardTesterBase
    {
        /// <summary>
        /// The test method sets up nothing itself and relies on fields and helpers inherited
        /// through the partial class and OffboardTesterBase. Every injection below passes 2 as the
        /// second argument.
        /// </summary>
        [Test]
        public void BlindTransferQueue_TestCase336103()
        {
            // The opening events have empty CId and GCId and name the device only in sip: form. In
            // these verbatim strings each doubled quote becomes one quote, so {""T"": reaches the
            // JSON parser as {"T":.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:48:32.1899809Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2000@10.47.32.159""},""FSCId"":"""",""SS"":3}",
                2);

            // This event has the same instant and device as the one above but ET 28, a DT 3 entry
            // in DIds and a GRP array holding one GUID. The sip:2004 pair below lists that same
            // GUID as its second GRP entry.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:48:32.1899809Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2000@10.47.32.159""},""DIds"":[{""DT"":3,""Id"":""sip:2000@10.47.32.159"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3,""GRP"":[""b73e6c33-883f-454f-b56a-e4ecb7091235""]}",
                2);
            // This starts the matching pair for device sip:2004 about nineteen seconds later
            // (48:32.19 to 48:51.54), with the same ET 22 shape as the sip:2000 event.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:48:51.5399809Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2004@10.47.32.159""},""FSCId"":"""",""SS"":3}",
                2);

            // GRP here has two entries, and the second equals the single GRP entry of sip:2000.
            // The two devices therefore share that id, and sip:2004 carries one more.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:48:51.5399809Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2004@10.47.32.159""},""DIds"":[{""DT"":3,""Id"":""sip:2004@10.47.32.159"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3,""GRP"":[""1ff91689-7662-43da-a1e8-175d96cef4d1"",""b73e6c33-883f-454f-b56a-e4ecb7091235""]}",
                2);
            // An ET 24 event follows for sip:2004 only and adds an MKB GUID. No other event
            // carries MKB, including the later ET 25 for this same device.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:48:57.0589809Z"",""ET"":24,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2004@10.47.32.159""},""DIds"":[{""DT"":3,""Id"":""sip:2004@10.47.32.159"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3,""MKB"":""95cc8de3-ee6c-4aa3-8b12-fd362bbce663""}",
                2);

            // Call setup
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:05.512"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""3001"",""CLID"":""User 3001"",""DeviceCallid"":""""},{""DT"":5,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":15,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":1,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);
            // The payload and instant match the event that opens the call, except for three
            // changes: ET is 10 instead of 21, DS is 3 instead of 1, and the DT 15 entry for 3001
            // now carries the call GUID as DeviceCallid.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:05.512"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""3001"",""CLID"":""User 3001"",""DeviceCallid"":""""},{""DT"":5,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":15,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);

            // This event has no ET field at all, has Cause 77 and adds an empty ConferenceID;
            // otherwise it repeats the ET 10 payload above. The call with DId 20001 gets the same
            // ET-less event at the same point of its own sequence.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:05.512"",""Cause"":77,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""3001"",""CLID"":""User 3001"",""DeviceCallid"":""""},{""DT"":5,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":15,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);
            // This event comes eighty milliseconds later (05.512 to 05.592), and its DT 9 entry
            // now holds the Id InboundCallHD, the only place that value appears. The matching
            // event of the 20001 call keeps DT 9 empty.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:05.592"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""3001"",""CLID"":""User 3001"",""DeviceCallid"":""""},{""DT"":5,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":15,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":9,""Id"":""InboundCallHD"",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);

            // This is the first IsNative event. It uses numeric id 675 for CId, GCId and FSCId and
            // a -04:00 offset, so 14:49:05.5258468-04:00 is 18:49:05.5258468Z, between the 05.512
            // and 05.592 GUID events around it.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2016-08-03T14:49:05.5258468-04:00"",""ET"":11,""Cause"":77,""CLD"":{""GCId"":""675""},""CId"":{""CId"":""675"",""DId"":""3024""},""DIds"":[{""DT"":4,""Id"":""3024"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""9581000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""675"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);
            // This ET 6 event has DS 16 and lists DT 5 first in DIds. The DT 4 entry for 3001 now
            // has the call GUID as DeviceCallid, the DT 9 entry is dropped, and there are no FSCId
            // or HostIP keys.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:05.592"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""20000""},""DIds"":[{""DT"":5,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":4,""Id"":""3001"",""CLID"":""User 3001"",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":15,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""}],""DS"":16,""CD"":1,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);

            // Native call 675 shares no call id with the GUID events. What links them in the data
            // are device ids: 20000 as DT 5 and DT 3 and 3001 as DT 4, the same values the GUID
            // events use.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2016-08-03T14:49:05.6269419-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""675""},""CId"":{""CId"":""675"",""DId"":""3024""},""DIds"":[{""DT"":5,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":3,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""675"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);

            // This starts a run of ET 36, Cause 80 events whose MI holds one CallDetail item. CT
            // is XML: \"" in the verbatim literal becomes \" in the string, which the JSON parser
            // turns into a plain quote.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:05.7310124Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""20000""},""DIds"":[{""DT"":3,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>18978b29-725b-4222-819c-1f8151258eb8</GlobalCallId>""}],""SS"":3}",
                2);
            // Each event in this run carries exactly one XML element. Here PFANI repeats 3001, the
            // DT 4 id from the call setup.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:05.7440202Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""20000""},""DIds"":[{""DT"":3,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFANI>3001</PFANI>""}],""SS"":3}",
                2);
            // ANI carries the same 3001 as PFANI. The run spans 05.731 to 05.746, and several of
            // its events share one stamp.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:05.7450214Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""20000""},""DIds"":[{""DT"":3,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ANI>3001</ANI>""}],""SS"":3}",
                2);
            // PhoneNumber is again 3001 and has the same T as the ANI event above, so timestamps
            // alone cannot order these two.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:05.7450214Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""20000""},""DIds"":[{""DT"":3,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PhoneNumber>3001</PhoneNumber>""}],""SS"":3}",
                2);
            // PFDNIS carries 20000, the CId.DId of the call, rather than the 3001 value of the
            // three elements above.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:05.7450214Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""20000""},""DIds"":[{""DT"":3,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFDNIS>20000</PFDNIS>""}],""SS"":3}",
                2);
            // DNIS mirrors PFDNIS with 20000 and shares its timestamp.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:05.7450214Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""20000""},""DIds"":[{""DT"":3,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><DNIS>20000</DNIS>""}],""SS"":3}",
                2);
            // TicketId holds the same GUID as GlobalCallId, which is also the GCId of this call.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:05.7450214Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""20000""},""DIds"":[{""DT"":3,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>18978b29-725b-4222-819c-1f8151258eb8</TicketId>""}],""SS"":3}",
                2);
            // PFCALLERNAME carries User 3001, the CLID of the DT 4 entry at call setup.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:05.7450214Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""20000""},""DIds"":[{""DT"":3,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>User 3001</PFCALLERNAME>""}],""SS"":3}",
                2);
            // CallerName closes the nine-element run for this call. The second leg later receives
            // only GlobalCallId, TicketId, PFCALLERNAME and CallerName.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:05.7460292Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""20000""},""DIds"":[{""DT"":3,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>User 3001</CallerName>""}],""SS"":3}",
                2);

            // This is identical to the second ET 10 event of this call except that T is 05.672. It
            // is injected after ET 36 events stamped 05.731 to 05.746, so injection order here
            // does not follow timestamps.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:05.672"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""3001"",""CLID"":""User 3001"",""DeviceCallid"":""""},{""DT"":5,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":15,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);
            // This event has ET 12, Cause 103 and DS 5, and carries the first IsACD true in the
            // stream. Its T equals the event above, and it differs from it only in ET, Cause, DS
            // and the added IsACD and ConferenceID keys.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:05.672"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""3001"",""CLID"":""User 3001"",""DeviceCallid"":""""},{""DT"":5,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":15,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);
            // T ends in Z, unlike the zoneless setup events, and FSCId now equals the call GUID.
            // DIds lists the identical DT 13 entry for 20000 twice; the 20001 call has the same
            // duplicated pair.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:05.922Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""20000""},""DIds"":[{""DT"":13,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":13,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""18978b29-725b-4222-819c-1f8151258eb8"",""SS"":3}",
                2);
            // This is native 675 again at 14:49:05.7280102-04:00, which is 18:49:05.728Z. It is
            // therefore earlier than the 05.922Z ET 12 event injected just before it.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2016-08-03T14:49:05.7280102-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""675""},""CId"":{""CId"":""675"",""DId"":""3024""},""DIds"":[{""DT"":9,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""675"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);

            // This ET 9 event names the call's device in sip: form, sip:2000, as in the opening
            // events, while DT 9 holds Id 100. The 20001 call later gets the same shape with
            // sip:2004 and 101.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:06.4800102Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""sip:2000@10.47.32.159""},""DIds"":[{""DT"":9,""Id"":""100"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""18978b29-725b-4222-819c-1f8151258eb8"",""SS"":3}",
                2);
            // This ET 3, Cause 39 event gives DT 5 as plain 2000, the form the new leg below uses
            // for its DT 5 and DT 9 ids, not the sip: form used just above.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:06.7310102Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""20000""},""DIds"":[{""DT"":13,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""18978b29-725b-4222-819c-1f8151258eb8"",""SS"":3}",
                2);

            // This opens a second leg: CId 5b3fe99a with DId 3001 and CD 2, while CLD.GCId stays
            // 18978b29. DT 4 points back to the first GUID through DeviceCallid, DT 5 points to
            // the new one, and IsACD is already true.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:07.332"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""5b3fe99a-c06b-4587-8564-8225ad84f72f"",""DId"":""3001""},""DIds"":[{""DT"":4,""Id"":""3001"",""CLID"":""User 3001"",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":5,""Id"":""2000"",""CLID"":""Outbound Call"",""DeviceCallid"":""5b3fe99a-c06b-4587-8564-8225ad84f72f""},{""DT"":15,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2000"",""CLID"":""Outbound Call"",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);
            // This is the ET 10 event for the new leg with DS 3. It has the same ids as the event
            // above but no IsACD key.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:07.372"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""5b3fe99a-c06b-4587-8564-8225ad84f72f"",""DId"":""3001""},""DIds"":[{""DT"":4,""Id"":""3001"",""CLID"":""User 3001"",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":5,""Id"":""2000"",""CLID"":""Outbound Call"",""DeviceCallid"":""5b3fe99a-c06b-4587-8564-8225ad84f72f""},{""DT"":15,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2000"",""CLID"":""Outbound Call"",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);

            // New native id 676 lists DT 5 and DT 3 as 2000 and DT 4 as 3001. These are the same
            // devices as the leg just opened, just as 675 matched the devices of the first leg.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2016-08-03T14:49:07.4391964-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""676""},""CId"":{""CId"":""676"",""DId"":""3024""},""DIds"":[{""DT"":5,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":3,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""676"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);

            // This ET 6 event has DS 16 and CD 2, but its CId is the first GUID with DId 2000, not
            // the leg's GUID. DeviceCallid values still cross-link the two GUIDs.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:10.931"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""2000""},""DIds"":[{""DT"":5,""Id"":""2000"",""CLID"":""Outbound Call"",""DeviceCallid"":""5b3fe99a-c06b-4587-8564-8225ad84f72f""},{""DT"":4,""Id"":""3001"",""CLID"":""User 3001"",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":15,""Id"":""3001"",""CLID"":""User 3001"",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""}],""DS"":16,""CD"":2,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);
            // This ET 46 event names both legs: BridgeAId is the first GUID and BridgeBId the
            // leg's. CId and DId return to the first leg's values with CD 1. The DT 4 and DT 5
            // DeviceCallid values are swapped compared with the leg's own setup event.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:10.952"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""3001"",""CLID"":""User 3001"",""DeviceCallid"":""5b3fe99a-c06b-4587-8564-8225ad84f72f""},{""DT"":5,""Id"":""2000"",""CLID"":""Outbound Call"",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":15,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":9,""Id"":""2000"",""CLID"":""Outbound Call"",""DeviceCallid"":""5b3fe99a-c06b-4587-8564-8225ad84f72f""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""18978b29-725b-4222-819c-1f8151258eb8"",""BridgeBId"":""5b3fe99a-c06b-4587-8564-8225ad84f72f"",""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);
            // Native 676 gets DT 9, DT 5 and DT 4 entries, the same ET 6 shape that native 675
            // received earlier.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2016-08-03T14:49:11.0596616-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""676""},""CId"":{""CId"":""676"",""DId"":""3024""},""DIds"":[{""DT"":9,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""676"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);
            // The CallDetail items for the second leg use its own GUID as GCId and even as DId.
            // The leg's other events keep the first GUID as GCId.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:11.2046984Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""5b3fe99a-c06b-4587-8564-8225ad84f72f""},""CId"":{""CId"":""5b3fe99a-c06b-4587-8564-8225ad84f72f"",""DId"":""5b3fe99a-c06b-4587-8564-8225ad84f72f""},""DIds"":[{""DT"":3,""Id"":""5b3fe99a-c06b-4587-8564-8225ad84f72f"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>5b3fe99a-c06b-4587-8564-8225ad84f72f</GlobalCallId>""}],""SS"":3}",
                2);
            // TicketId equals the leg GUID, just as GlobalCallId does in the event above.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:11.2046984Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""5b3fe99a-c06b-4587-8564-8225ad84f72f""},""CId"":{""CId"":""5b3fe99a-c06b-4587-8564-8225ad84f72f"",""DId"":""5b3fe99a-c06b-4587-8564-8225ad84f72f""},""DIds"":[{""DT"":3,""Id"":""5b3fe99a-c06b-4587-8564-8225ad84f72f"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>5b3fe99a-c06b-4587-8564-8225ad84f72f</TicketId>""}],""SS"":3}",
                2);
            // Only four elements arrive for this leg: ANI, DNIS, PhoneNumber and their PF forms
            // never appear for it.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:11.2056992Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""5b3fe99a-c06b-4587-8564-8225ad84f72f""},""CId"":{""CId"":""5b3fe99a-c06b-4587-8564-8225ad84f72f"",""DId"":""5b3fe99a-c06b-4587-8564-8225ad84f72f""},""DIds"":[{""DT"":3,""Id"":""5b3fe99a-c06b-4587-8564-8225ad84f72f"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>User 3001</PFCALLERNAME>""}],""SS"":3}",
                2);
            // CallerName repeats User 3001, the value PFCALLERNAME just carried.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:11.2056992Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""5b3fe99a-c06b-4587-8564-8225ad84f72f""},""CId"":{""CId"":""5b3fe99a-c06b-4587-8564-8225ad84f72f"",""DId"":""5b3fe99a-c06b-4587-8564-8225ad84f72f""},""DIds"":[{""DT"":3,""Id"":""5b3fe99a-c06b-4587-8564-8225ad84f72f"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>User 3001</CallerName>""}],""SS"":3}",
                2);

            // This is an ET 10 event for the second leg with DS 6. The next change on this leg, DS
            // 9, is injected only after the 20001 call has been set up.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:17.052"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""5b3fe99a-c06b-4587-8564-8225ad84f72f"",""DId"":""3001""},""DIds"":[{""DT"":4,""Id"":""3001"",""CLID"":""User 3001"",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":5,""Id"":""2000"",""CLID"":""Outbound Call"",""DeviceCallid"":""5b3fe99a-c06b-4587-8564-8225ad84f72f""},{""DT"":15,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2000"",""CLID"":""Outbound Call"",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""}],""DS"":6,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);
            // Native 676 gets ET 8 with Cause 105 and a single DT 10 entry for 2000.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2016-08-03T14:49:17.1974522-04:00"",""ET"":8,""Cause"":105,""CLD"":{""GCId"":""676""},""CId"":{""CId"":""676"",""DId"":""3024""},""DIds"":[{""DT"":10,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""676"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);
            // This event has the same T as the one above and introduces native id 677, with DId
            // 2000 and one DT 15 entry. Id 677 reappears later on the native events that list 2000
            // and 20001.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2016-08-03T14:49:17.1974522-04:00"",""ET"":14,""Cause"":77,""CLD"":{""GCId"":""677""},""CId"":{""CId"":""677"",""DId"":""2000""},""DIds"":[{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""677"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);

            // This opens a third GUID call, 4400fb44, with DT 4 2000 (CLID 2000) and DId 20001,
            // and its events follow the first call's opening order. Device 2000 is the DT 5 of the
            // first call's second leg.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:22.453"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""20001""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""2000"",""DeviceCallid"":""""},{""DT"":5,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":1,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);
            // This ET 10 event has DS 3 and fills the DT 15 DeviceCallid with the call GUID, as
            // the first call did at this step.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:22.453"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""20001""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""2000"",""DeviceCallid"":""""},{""DT"":5,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);
            // This is the ET-less event for this call, again with Cause 77 and an added empty
            // ConferenceID.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:22.453"",""Cause"":77,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""20001""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""2000"",""DeviceCallid"":""""},{""DT"":5,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);
            // This ET 10 event at 22.512 is the counterpart of the first call's InboundCallHD
            // event, but DT 9 stays empty here.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:22.512"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""20001""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""2000"",""DeviceCallid"":""""},{""DT"":5,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);
            // This ET 6 event has DS 16 and the same reordered DIds and dropped DT 9 entry as the
            // first call's.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:22.512"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""20001""},""DIds"":[{""DT"":5,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},{""DT"":4,""Id"":""2000"",""CLID"":""2000"",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""}],""DS"":16,""CD"":1,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);
            // This repeats the ET 10 payload at 22.612, matching the first call's 05.672 repeat.
            // Here it is injected before the CallDetail run rather than after it.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:22.612"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""20001""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""2000"",""DeviceCallid"":""""},{""DT"":5,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);
            // This event has ET 12, Cause 103, DS 5 and IsACD true, the same step the first call
            // took ahead of its duplicated DT 13 event.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:22.612"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""20001""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""2000"",""DeviceCallid"":""""},{""DT"":5,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);
            // Native 677 now carries ET 11 with DT 4 3024 and DT 5 9581001, where 675 carried
            // 9581000 at the same step.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2016-08-03T14:49:22.6279096-04:00"",""ET"":11,""Cause"":77,""CLD"":{""GCId"":""677""},""CId"":{""CId"":""677"",""DId"":""3024""},""DIds"":[{""DT"":4,""Id"":""3024"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""9581001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""677"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);
            // Native 677's ET 4 lists 20001 as DT 5 and DT 3 and 2000 as DT 4, the devices of the
            // GUID call above.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2016-08-03T14:49:22.6279096-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""677""},""CId"":{""CId"":""677"",""DId"":""3024""},""DIds"":[{""DT"":5,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":3,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""677"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);

            // The CallDetail run for the 20001 call has all nine elements, in the same order as
            // for the first call.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:22.7519918Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""20001""},""DIds"":[{""DT"":3,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>4400fb44-8f23-4965-8488-9f7ef995d1d3</GlobalCallId>""}],""SS"":3}",
                2);
            // PFANI carries 2000, the DT 4 id of this call's setup, as the first call's PFANI
            // carried 3001.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:22.7519918Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""20001""},""DIds"":[{""DT"":3,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFANI>2000</PFANI>""}],""SS"":3}",
                2);
            // ANI repeats 2000 and is stamped about a millisecond after the two events above.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:22.7529923Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""20001""},""DIds"":[{""DT"":3,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ANI>2000</ANI>""}],""SS"":3}",
                2);
            // PhoneNumber is 2000, with the same T as ANI.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:22.7529923Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""20001""},""DIds"":[{""DT"":3,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PhoneNumber>2000</PhoneNumber>""}],""SS"":3}",
                2);
            // PFDNIS carries 20001, this call's CId.DId.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:22.7529923Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""20001""},""DIds"":[{""DT"":3,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFDNIS>20001</PFDNIS>""}],""SS"":3}",
                2);
            // DNIS mirrors PFDNIS with 20001.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:22.7529923Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""20001""},""DIds"":[{""DT"":3,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><DNIS>20001</DNIS>""}],""SS"":3}",
                2);
            // TicketId equals GlobalCallId and the call's GCId, 4400fb44.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:22.7529923Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""20001""},""DIds"":[{""DT"":3,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>4400fb44-8f23-4965-8488-9f7ef995d1d3</TicketId>""}],""SS"":3}",
                2);
            // PFCALLERNAME holds "2000, 2000", a comma-joined pair, unlike the plain CLID 2000 in
            // the setup events.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:22.7529923Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""20001""},""DIds"":[{""DT"":3,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>2000, 2000</PFCALLERNAME>""}],""SS"":3}",
                2);
            // CallerName repeats the same comma-joined value and ends this run.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:22.7529923Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""20001""},""DIds"":[{""DT"":3,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>2000, 2000</CallerName>""}],""SS"":3}",
                2);

            // This ET 12, Cause 77 event has the duplicated DT 13 entry for 20001 and is stamped
            // 23.0029923Z.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:23.0029923Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""20001""},""DIds"":[{""DT"":13,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":13,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""SS"":3}",
                2);
            // Native 677's ET 6 is stamped 14:49:22.7289766-04:00, which is 18:49:22.729Z, about
            // 0.27 s before the event injected just above it.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2016-08-03T14:49:22.7289766-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""677""},""CId"":{""CId"":""677"",""DId"":""3024""},""DIds"":[{""DT"":9,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""677"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);

            // This ET 10 event with DS 9 is on the first call's second leg, still 5b3fe99a with CD
            // 2, injected after the 20001 call was set up.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:24.612"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""5b3fe99a-c06b-4587-8564-8225ad84f72f"",""DId"":""3001""},""DIds"":[{""DT"":4,""Id"":""3001"",""CLID"":""User 3001"",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":5,""Id"":""2000"",""CLID"":""Outbound Call"",""DeviceCallid"":""5b3fe99a-c06b-4587-8564-8225ad84f72f""},{""DT"":15,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2000"",""CLID"":""Outbound Call"",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""}],""DS"":9,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);
            // This is the only event whose CLD holds PId and SId instead of GCId, here native 676
            // and 677, and the only one with a CIds list. Both CIds entries use new id 678, one
            // with DId 3001 and one with DId 20001, while DT 16 is 2000 and DT 17 is 20001.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2016-08-03T14:49:24.4416685-04:00"",""ET"":15,""Cause"":116,""CLD"":{""PId"":""676"",""SId"":""677""},""CId"":{""CId"":""676"",""DId"":""2000""},""CIds"":[{""CId"":""678"",""DId"":""3001""},{""CId"":""678"",""DId"":""20001""}],""DIds"":[{""DT"":16,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":17,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""676"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);

            // First check point, right after the PId/SId event: fsAgent1 must have an empty Inbox.
            // The cast to Agent throws InvalidCastException, rather than failing the assertion, if
            // the field holds another type.
            Assert.AreEqual(0, ((Agent)fsAgent1).Inbox.Items.Count);
            // GetOverridingState on the same agent must return AgentStates.ACD at this point,
            // before any event of the ddb5b12a leg.
            Assert.AreEqual(AgentStates.ACD, ((Agent)fsAgent1).GetOverridingState());

            // This is an ET 25 event for sip:2004 with no MKB; the only MKB appeared on this
            // device's ET 24 before any call.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:30.9676685Z"",""ET"":25,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2004@10.47.32.159""},""DIds"":[{""DT"":3,""Id"":""sip:2004@10.47.32.159"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3}",
                2);

            // This ET 9 event on the 20001 call names sip:2004 with DT 9 Id 101, the same shape
            // the first call had with sip:2000 and 100.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:32.7216685Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""sip:2004@10.47.32.159""},""DIds"":[{""DT"":9,""Id"":""101"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""SS"":3}",
                2);
            // This ET 3, Cause 39 event gives plain 2004 as DT 5, as the first call's gave 2000.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:32.9716685Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""20001""},""DIds"":[{""DT"":13,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""SS"":3}",
                2);

            // This opens the second leg of the 20001 call, ddb5b12a, with GCId still 4400fb44, DT
            // 4 2000 and DT 5 2004. It has CD 2 and IsACD true, mirroring 5b3fe99a.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:33.433"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""2000"",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},{""DT"":5,""Id"":""2004"",""CLID"":""Outbound Call"",""DeviceCallid"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2004"",""CLID"":""Outbound Call"",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);
            // This ET 10 event has DS 3, and the CLID for 2004 is now a display name instead of
            // Outbound Call. CLID text can therefore change between events of one leg.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:33.672"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109"",""DId"":""2000""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""2000"",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},{""DT"":5,""Id"":""2004"",""CLID"":""Alex Morgan"",""DeviceCallid"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2004"",""CLID"":""Alex Morgan"",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);
            // Native 679 is the next id after 678, which appeared only inside CIds. It lists 2004
            // as DT 5 and DT 3 and 2000 as DT 4.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2016-08-03T14:49:33.4845716-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""679""},""CId"":{""CId"":""679"",""DId"":""3024""},""DIds"":[{""DT"":5,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":3,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""679"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);

            // Active Agent 3024
            Assert.AreEqual(1, ((Agent)fsAgent4).Inbox.Items.Count);
            // Second check point: fsAgent4 must hold one Inbox item and report ACW. Both reads
            // happen after the native 679 event and before any bridge event for the 20001 call.
            Assert.AreEqual(AgentStates.ACW, ((Agent)fsAgent4).GetOverridingState()); // 12=ACW

            // Delivered - HD Indication
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:37.472"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""2004""},""DIds"":[{""DT"":5,""Id"":""2004"",""CLID"":""Alex Morgan"",""DeviceCallid"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109""},{""DT"":4,""Id"":""2000"",""CLID"":""2000"",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},{""DT"":15,""Id"":""2000"",""CLID"":""2000"",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""}],""DS"":16,""CD"":2,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);
            // After a single ET 6 event with DS 16 and CD 2 on the 20001 call, whose DId is 2004,
            // the same agent must now report Waiting.
            Assert.AreEqual(AgentStates.Waiting, ((Agent)fsAgent4).GetOverridingState()); // 3-Waiting

            // This ET 46 event bridges the 20001 call and its leg. As with the first call, the DT
            // 4 and DT 5 DeviceCallid values are swapped compared with the leg's setup event.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:37.492"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""20001""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""2000"",""DeviceCallid"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109""},{""DT"":5,""Id"":""2004"",""CLID"":""Alex Morgan"",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},{""DT"":9,""Id"":""2004"",""CLID"":""Alex Morgan"",""DeviceCallid"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""BridgeBId"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109"",""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);
            // CallDetail for ddb5b12a uses its own GUID as GCId and DId, as 5b3fe99a's did.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:37.5190585Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109""},""CId"":{""CId"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109"",""DId"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109""},""DIds"":[{""DT"":3,""Id"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>ddb5b12a-53b8-4b90-b2ee-d556d0a6c109</GlobalCallId>""}],""SS"":3}",
                2);
            // TicketId matches the leg GUID.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:37.5190585Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109""},""CId"":{""CId"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109"",""DId"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109""},""DIds"":[{""DT"":3,""Id"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>ddb5b12a-53b8-4b90-b2ee-d556d0a6c109</TicketId>""}],""SS"":3}",
                2);
            // PFCALLERNAME carries "2000, 2000", the same value the parent call received.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:37.520058Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109""},""CId"":{""CId"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109"",""DId"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109""},""DIds"":[{""DT"":3,""Id"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>2000, 2000</PFCALLERNAME>""}],""SS"":3}",
                2);
            // CallerName closes the four-element set for this leg; no ANI, DNIS or PhoneNumber
            // elements arrive for it.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:37.520058Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109""},""CId"":{""CId"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109"",""DId"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109""},""DIds"":[{""DT"":3,""Id"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>2000, 2000</CallerName>""}],""SS"":3}",
                2);
            // Native 679's ET 6 lists DT 9 and DT 5 as 2004 and DT 4 as 2000.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2016-08-03T14:49:37.5000449-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""679""},""CId"":{""CId"":""679"",""DId"":""3024""},""DIds"":[{""DT"":9,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""679"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);

            // This ET 47 event has the same bridge ids and DS 5, six seconds after the ET 46 that
            // set them.
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:43.493"",""ET"":47,""Cause"":120,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""20001""},""DIds"":[{""DT"":4,""Id"":""2000"",""CLID"":""2000"",""DeviceCallid"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109""},{""DT"":5,""Id"":""2004"",""CLID"":""Alex Morgan"",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},{""DT"":15,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},{""DT"":9,""Id"":""2004"",""CLID"":""Alex Morgan"",""DeviceCallid"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""BridgeBId"":""ddb5b12a-53b8-4b90-b2ee-d556d0a6c109"",""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);

            // Delivered
            InjectConversationEvent(
                @"{""T"":""2016-08-03T18:49:43.743Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3""},""CId"":{""CId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""DId"":""sip:2004@10.47.32.159""},""FSCId"":""4400fb44-8f23-4965-8488-9f7ef995d1d3"",""SS"":3}",
                2);
            // This is the one IsNative event that carries GUID ids and a zoneless T. It is an ET
            // 47 for the first call's bridge, the counterpart of the 43.493 event for the 20001
            // call, and it is injected after a Z event stamped 43.743.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2016-08-03T18:49:43.572"",""ET"":47,""Cause"":120,""CLD"":{""GCId"":""18978b29-725b-4222-819c-1f8151258eb8""},""CId"":{""CId"":""18978b29-725b-4222-819c-1f8151258eb8"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""3001"",""CLID"":""User 3001"",""DeviceCallid"":""5b3fe99a-c06b-4587-8564-8225ad84f72f""},{""DT"":5,""Id"":""2000"",""CLID"":""Outbound Call"",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":15,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""18978b29-725b-4222-819c-1f8151258eb8""},{""DT"":9,""Id"":""2000"",""CLID"":""Outbound Call"",""DeviceCallid"":""5b3fe99a-c06b-4587-8564-8225ad84f72f""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""18978b29-725b-4222-819c-1f8151258eb8"",""BridgeBId"":""5b3fe99a-c06b-4587-8564-8225ad84f72f"",""SMACId"":"""",""HostIP"":""10.47.32.58""}",
                2);

            // Answered
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2016-08-03T14:49:43.5348202-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""679""},""CId"":{""CId"":""679"",""DId"":""3024""},""DIds"":[{""DT"":5,""Id"":""3024"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":2,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""679"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);

            // Native 675 gets ET 1 with Cause 105 and DT 2 20000, the same shape just given to 679
            // with 2004.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2016-08-03T14:49:43.6358872-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""675""},""CId"":{""CId"":""675"",""DId"":""3024""},""DIds"":[{""DT"":5,""Id"":""3024"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":2,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""675"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);

            // Two seconds later native 675 gets a second ET 1, Cause 105, now with DT 2 3001; both
            // of these 675 events list 3024 as DT 5.
            InjectConversationEvent(
                @"{""IsNative"":true,""T"":""2016-08-03T14:49:45.6468669-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""675""},""CId"":{""CId"":""675"",""DId"":""3024""},""DIds"":[{""DT"":5,""Id"":""3024"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":2,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""675"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
                2);

            // Last Event Sent
            InjectConversationEvent(
                @"{""T"":""2016-08-03T19:10:34.654"",""ET"":37,""SS"":3}",
                2);

            // This DateTime is built without a DateTimeKind, so its Kind is Unspecified. 18:48 is
            // the minute of the first injected events (48:32 and 48:51), and the closing ET 37
            // event is stamped 19:10:34.
            DateTime intervalTime = new DateTime(2016, 8, 3, 18, 48, 0);
            // ToLocalTime treats an Unspecified value as UTC, so on a host at UTC-4 the key
            // becomes 14:48 local, the same instant as 18:48Z. The queue's IntervalData is cast to
            // IntervalDataMgr and the interval is read with as QueueByPeriodData. If that yields
            // null, reading ACDCount throws NullReferenceException instead of failing the
            // assertion.
            Assert.AreEqual((((jaltaRen.BAL.DataAnalysis.Statistics.IntervalDataMgr)((Queue)fsQueue1).IntervalData).GetInterval(intervalTime.ToLocalTime()) as jaltaRen.BAL.DataAnalysis.Statistics.Queues.QueueByPeriodData).ACDCount, 1);
        }
    }
}
