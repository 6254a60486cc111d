/*
 * Replays one recorded call, identified by a single GCId, as it passes through three queues and
 * reaches fsAgent1, fsAgent4 and fsAgent5 in turn, feeding each JSON conversation event through
 * InjectConversationEvent in a fixed order. Agent and queue objects keep their state across the
 * whole method, so every assert depends on all the events injected before it, and moving, dropping
 * or reordering an event can change later results. Asserts placed mid-stream check the queue
 * recorded for the receiving agent, each agent's overriding state and, for fsAgent1, whether
 * routing is allowed. The final block checks the day totals for offers, ACD calls, requeues and
 * interflows on each queue and agent.
 */
using System;
using System.Linq;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using Rhino.Mocks;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    public partial class AgnTransferTests : OffboardTesterBase
    {
        /// <summary>
        /// One long scenario rather than several small tests, because each leg of the call reuses
        /// the GCId, the device events and the agent states that earlier legs left behind, and
        /// splitting it would lose that carried-over state. Every assert uses NUnit's
        /// expected-then-actual argument order, so a failure message reports the right-hand value
        /// as the one the engine produced.
        /// </summary>
        [Test]
        public void MultipleQueueTransferAndInterflow()
        {
            // Host-level event with an empty CId and no DIds, over two hours before the call's
            // first event. With the similar event just before the call and the closing one at the
            // end of the method, it brackets the call with host activity on both sides.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T15:17:09.4092541Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.47.12.61""},""SS"":3}");
            // Three events, one for each of the sip devices for 2000, 2004 and 2100, with empty
            // CIds and an empty GCId. They come before any call event, so whatever the engine
            // records for these devices already exists when the call reaches them. The same three
            // devices are named on the events after which fsQueue1 with fsAgent1, fsQueue2 with
            // fsAgent4 and fsQueue3 with fsAgent5 are checked.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T15:18:20.5502541Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2000@10.47.12.61""},""FSCId"":"""",""SS"":3}");
            // Same shape as the event above; only the device and the timestamp change, and the
            // three stay in ascending time.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T15:18:44.6462541Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2004@10.47.12.61""},""FSCId"":"""",""SS"":3}");
            // Last of the three device events, still about two hours before the call's first
            // event.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T15:18:49.9162541Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:2100@10.47.12.61""},""FSCId"":"""",""SS"":3}");

            // Repeats the host-level event about four minutes before the call starts, with the
            // same ET, Cause and DId as the first one. Only T differs, so the engine sees two
            // points on the host's timeline before any call activity.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:29:47.0586633Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.47.12.61""},""SS"":3}");

            // Sample Call from 2015.07.07
            ConvEvent transferStart =
                InjectConversationEvent(
                    @"{""T"":""2015-07-07T17:33:52.509"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":1,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");

            // Same T, CId and DIds as the transferStart event just above; only ET and DS differ.
            // The two arrive back to back with identical timestamps, so injection order is the
            // only thing that separates them.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:52.509"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // Third event at the same millisecond, this one with an empty ConferenceID. The DIds
            // list repeats the same four entries (DT 4, 5, 15 and 9) as the two events before it.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:52.509"",""Cause"":77,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":"""",""ConferenceID"":""""}");
            // CallDetail items start here. Each event carries one MI entry whose CT is a small XML
            // document with a single element, and its DIds list names only 20000 with DT 3. These
            // three share one timestamp and carry GlobalCallId, PFANI and ANI, one per event.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:52.5667655Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":3,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>4a3f8879-3321-4d6f-b507-8afbb6968707</GlobalCallId>""}],""SS"":3}");
            // PFANI holds 10006, which matches the Id of the DT 4 and DT 15 entries in the call's
            // DIds list.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:52.5667655Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":3,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFANI>10006</PFANI>""}],""SS"":3}");
            // ANI holds the same 10006 as PFANI. The XML prolog in every CT declares utf-16 even
            // though the text sits inside a JSON string.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:52.5667655Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":3,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ANI>10006</ANI>""}],""SS"":3}");

            // Back to the call's own events: DS is 4 here, after 1 on transferStart and 3 on the
            // next two events, with everything else unchanged.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:52.569"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":4,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");

            // ET 6 event with a different DIds layout: DT 5 comes first, a DT 16 entry with an
            // empty Id and no CLID is added, and DT 9 is absent. Every DeviceCallid in it equals
            // the GCId.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:52.569"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":5,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":16,""Id"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""}],""DS"":5,""CD"":1,""OIP"":""10.47.12.61"",""MT"":2,""SS"":3}");
            // Same timestamp as the ET 6 event. DS goes back to 5 here, and 40 ms later it runs 3
            // and then 5 again on the next two events.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:52.569"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // DS 3 at the later timestamp; this event and the next differ only in DS.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:52.609"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // DS 5 again, after which the sequence returns to CallDetail items for the same call.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:52.609"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");

            // Second burst of CallDetail items, about a quarter of a second after the first.
            // PFDNIS and DNIS both carry 20000, the DId in the call's CId.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:52.8177769Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":3,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFDNIS>20000</PFDNIS>""}],""SS"":3}");
            // DNIS repeats the value given as PFDNIS, so the dialled number arrives under both
            // element names.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:52.8177769Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":3,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><DNIS>20000</DNIS>""}],""SS"":3}");
            // CallID on this event and TicketId on the next both carry the GCId itself.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:52.8177769Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":3,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallID>4a3f8879-3321-4d6f-b507-8afbb6968707</CallID>""}],""SS"":3}");
            // TicketId event with the same timestamp as the CallID one.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:52.8177769Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":3,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>4a3f8879-3321-4d6f-b507-8afbb6968707</TicketId>""}],""SS"":3}");
            // Caller-name items come about a millisecond after the ones above. PFCALLERNAME and
            // CallerName, on this event and the next, carry the same CLID text as the DT 4 entry
            // of the call's DIds list.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:52.8187552Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":3,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>J.Doe</PFCALLERNAME>""}],""SS"":3}");
            // Last CallDetail item before the first handover. Every one of these items has a DIds
            // list holding only the DT 3 entry for 20000.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:52.8187552Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":3,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>J.Doe</CallerName>""}],""SS"":3}");

            // Written as multi-line JSON for readability. JSON ignores whitespace between tokens,
            // so this event is equivalent to the one-line form used elsewhere. It is ET 12 with
            // Cause 103 and repeats the full four-entry DIds list with DS 5 and an empty
            // ConferenceID.
            InjectConversationEvent(@"{
  ""T"": ""2015-07-07T17:33:58.609"",
  ""ET"": 12,
  ""Cause"": 103,
  ""CLD"": {
    ""GCId"": ""4a3f8879-3321-4d6f-b507-8afbb6968707""
  },
  ""CId"": {
    ""CId"": ""4a3f8879-3321-4d6f-b507-8afbb6968707"",
    ""DId"": ""20000""
  },
  ""DIds"": [
    {
      ""DT"": 4,
      ""Id"": ""10006"",
      ""CLID"": ""J.Doe"",
      ""DeviceCallid"": ""4a3f8879-3321-4d6f-b507-8afbb6968707""
    },
    {
      ""DT"": 5,
      ""Id"": ""20000"",
      ""CLID"": """",
      ""DeviceCallid"": """"
    },
    {
      ""DT"": 15,
      ""Id"": ""10006"",
      ""CLID"": """",
      ""DeviceCallid"": ""4a3f8879-3321-4d6f-b507-8afbb6968707""
    },
    {
      ""DT"": 9,
      ""Id"": """",
      ""CLID"": """",
      ""DeviceCallid"": """"
    }
  ],
  ""DS"": 5,
  ""CD"": 1,
  ""FSCId"": """",
  ""OLLU"": """",
  ""OIP"": ""10.47.12.61"",
  ""MT"": 2,
  ""SS"": 3,
  ""PreTransferCallerNumber"": """",
  ""PreTransferCallerName"": """",
  ""ConferenceID"": """"
}");
            // ET 12 again, now with Cause 77, a single DT 13 entry for 20000, and FSCId set to the
            // GCId. It is the first event in the method with a non-empty FSCId, and the ET 9 event
            // that follows keeps FSCId at the GCId.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:58.8427552Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":13,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""SS"":3}");
            // Kept as transferEnd so that its ConversationMetadata can be read below. The CId's
            // DId switches from 20000 to the sip device for 2000, the DIds list adds a DT 9 entry
            // with Id 1500, and FSCId still holds the GCId.
            ConvEvent transferEnd = InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:59.3447552Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""sip:2000@10.47.12.61""},""DIds"":[{""DT"":3,""Id"":""sip:2000@10.47.12.61"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""1500"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""SS"":3}");

            // Checked immediately after transferEnd and before any later event, so no later
            // injection can have changed the result yet. fsQueue1 is the first of the three queues
            // the call passes through; fsQueue2 and fsQueue3 are checked the same way for fsAgent4
            // and fsAgent5 after the matching ET 9 events.
            Assert.AreEqual(fsQueue1,  transferEnd.ConversationMetadata.GetQueueForDevice(fsAgent1));
            // Call events now name the DT 5 device as an internal device string built from 20000
            // instead of plain 20000. This first one has DId sip:2000 with no host part, and the
            // next two go back to 20000.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:59.408"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""sip:2000""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20000@10.47.13.139"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // Same timestamp as the events around it. DS runs 3, 5, 7 across these three events
            // while the call's CId stays the same.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:59.408"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20000@10.47.13.139"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // DS reaches 7 here, a value not seen on the GCId leg before this point.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:59.408"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20000@10.47.13.139"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":7,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // A second CId appears, with DId 10006 and CD 2, while CLD still carries the original
            // GCId. Its DT 5 and DT 9 entries point at device 2000 and give the GCId as
            // DeviceCallid, which ties the new leg to the original call.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:59.408"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""42c2cc48-0de1-4220-ba19-61a7d0709510"",""DId"":""10006""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""42c2cc48-0de1-4220-ba19-61a7d0709510""},{""DT"":5,""Id"":""2000"",""CLID"":""Outbound Call"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2000"",""CLID"":""Outbound Call"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // About 40 ms later the new leg moves from DS 1 to DS 3. The CLID of its DT 5 and DT 9
            // entries changes from the outbound label to a named value.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:59.448"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""42c2cc48-0de1-4220-ba19-61a7d0709510"",""DId"":""10006""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""42c2cc48-0de1-4220-ba19-61a7d0709510""},{""DT"":5,""Id"":""2000"",""CLID"":""Alex01"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2000"",""CLID"":""Alex01"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");

            // fsAgent1 must be Talking once the second CId reaches DS 3. This is the first state
            // check on any agent, and the same check is made on fsAgent4 and fsAgent5 for their
            // legs.
            Assert.AreEqual(AgentStates.AGN_State_Talking, fsAgent1.GetOverridingState());
            // RoutingAllowed stays false for fsAgent1 through Talking, ACW and WorkNotReady and
            // turns true only in Ready below. Routing is asserted for fsAgent1 and for no other
            // agent.
            Assert.IsFalse(fsAgent1.AgentNow.RoutingAllowed);

            // ET 3 with Cause 39 for 20000, naming device 2000 as DT 5. The same ET 3 and Cause 39
            // pair appears on the later legs right after each agent's Talking check.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:33:59.699Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":13,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""2000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""SS"":3}");
            // ET 6 about five and a half seconds later. The DT 5 and DT 16 entries now give the
            // second CId as DeviceCallid, while DT 4 and DT 15 keep the GCId, so both leg ids
            // appear crossed in one DIds list.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:05.329"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""2000""},""DIds"":[{""DT"":5,""Id"":""2000"",""CLID"":""Alex01"",""DeviceCallid"":""42c2cc48-0de1-4220-ba19-61a7d0709510""},{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":16,""Id"":""20000"",""DeviceCallid"":""42c2cc48-0de1-4220-ba19-61a7d0709510""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""}],""DS"":5,""CD"":2,""OIP"":""10.47.12.61"",""MT"":2,""SS"":3}");
            // fsAgent1 has left Talking by this point. Only the ET 3 event and this ET 6 event lie
            // between the Talking check and this assert, so one of those two is what moves the
            // agent to ACW.
            Assert.AreEqual(AgentStates.AGN_State_ACW, fsAgent1.GetOverridingState());
            // Routing is still blocked in ACW, as it was in Talking.
            Assert.IsFalse(fsAgent1.AgentNow.RoutingAllowed);
            // Both legs now report DS 5 close together: the second CId first, and the GCId leg 20
            // ms later, its DT 5 entry being the internal device string with the named CLID.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:05.329"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""42c2cc48-0de1-4220-ba19-61a7d0709510"",""DId"":""10006""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""42c2cc48-0de1-4220-ba19-61a7d0709510""},{""DT"":5,""Id"":""2000"",""CLID"":""Alex01"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2000"",""CLID"":""Alex01"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // On the GCId leg the DT 5 and DT 9 entries now give the second CId as DeviceCallid,
            // the reverse of the links the second leg carried above.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:05.349"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20000@10.47.13.139"",""CLID"":""Alex01"",""DeviceCallid"":""42c2cc48-0de1-4220-ba19-61a7d0709510""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":""2000"",""CLID"":""Alex01"",""DeviceCallid"":""42c2cc48-0de1-4220-ba19-61a7d0709510""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");

            // ET 15 with Cause 116 on the sip device for 2000. It adds a DT 17 entry for 20001,
            // which becomes the DId of the second queue leg. Its T is later than that of the next
            // several events, so the scenario feeds an older event after a newer one and does not
            // inject in strict timestamp order.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:18.4Z"",""ET"":15,""Cause"":116,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""sip:2000@10.47.12.61""},""DIds"":[{""DT"":16,""Id"":""sip:2000@10.47.12.61"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":17,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3}");

            // Redirect CallDetail item pointing at 20000, timestamped about 0.2 s before the ET 15
            // event that was injected just before it.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:18.1727022Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20000""},""DIds"":[{""DT"":3,""Id"":""20000"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><Redirect>20000</Redirect>""}],""SS"":3}");
            // The second CId ends its part with DS 8, Cause 81 and an added DT 2 entry for 2000.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:18.169"",""ET"":10,""Cause"":81,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""42c2cc48-0de1-4220-ba19-61a7d0709510"",""DId"":""10006""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""42c2cc48-0de1-4220-ba19-61a7d0709510""},{""DT"":5,""Id"":""2000"",""CLID"":""Alex01"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2000"",""CLID"":""Alex01"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":2,""Id"":""2000""}],""DS"":8,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // ET 47 links the two legs: BridgeAId is the GCId and BridgeBId is the second CId. The
            // DId on the GCId leg is now 20001.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:18.169"",""ET"":47,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20001""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20000@10.47.13.139"",""CLID"":""Alex01"",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":""2000"",""CLID"":""Alex01"",""DeviceCallid"":""""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""BridgeAId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""BridgeBId"":""42c2cc48-0de1-4220-ba19-61a7d0709510"",""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // Cause 121 with DS 3 on the GCId leg. The next event returns the leg to DS 5 with
            // Cause 120.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:18.169"",""ET"":10,""Cause"":121,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20001""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20000@10.47.13.139"",""CLID"":""Alex01"",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":""2000"",""CLID"":""Alex01"",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");            
            // Last call event at this timestamp before the events that change fsAgent1's state.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:18.169"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20001""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20000@10.47.13.139"",""CLID"":""Alex01"",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":""2000"",""CLID"":""Alex01"",""DeviceCallid"":""""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // ET 38 with Cause 122 for the sip device for 2000, with no DIds. fsAgent1 is expected
            // in WorkNotReady after this event.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:18.419Z"",""ET"":38,""Cause"":122,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""sip:2000@10.47.12.61""},""SS"":3}");
            // WorkNotReady follows ACW for fsAgent1. fsAgent5 goes through the same Talking, ACW,
            // WorkNotReady, Ready sequence on the third leg.
            Assert.AreEqual(AgentStates.AGN_State_WorkNotReady, fsAgent1.GetOverridingState());
            // Still false in WorkNotReady; only the Ready check below expects it true.
            Assert.IsFalse(fsAgent1.AgentNow.RoutingAllowed);
            // The expected value has no fractional seconds and DateTimeKind.Unspecified, and
            // ToLocalTime treats an unspecified time as UTC, so it is the instant 17:34:18.000 UTC
            // shown in the machine's local zone. DateTime equality compares ticks, so
            // OldestWorktimer must match exactly, although nearby events carry fractional times
            // such as .169, .4 and .419. If it kept those fractions, or held the UTC clock value,
            // the assert would fail, the second case on any machine whose offset is not zero.
            Assert.AreEqual(new DateTime(2015, 07, 07, 17, 34, 18).ToLocalTime(), fsAgent1.AgentNow.OldestWorktimer);
            // ET 38 with Cause 123 on the same sip device, about five seconds after the Cause 122
            // event.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:23.438Z"",""ET"":38,""Cause"":123,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""sip:2000@10.47.12.61""},""SS"":3}");
            // The Cause 122 event put fsAgent1 in WorkNotReady; this Cause 123 event is expected
            // to return it to Ready.
            Assert.AreEqual(AgentStates.AGN_State_Ready, fsAgent1.GetOverridingState());
            // Ready is the only state in which fsAgent1's routing is asserted as allowed.
            Assert.IsTrue(fsAgent1.AgentNow.RoutingAllowed);

            // Second call

            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:24.168"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20001""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20000@10.47.13.139"",""CLID"":""Alex01"",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":""2000"",""CLID"":""Alex01"",""DeviceCallid"":""""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":"""",""ConferenceID"":""""}");
            // Same pattern as before the first handover. The ET 12 Cause 103 event on the GCId leg
            // comes just above, and here ET 12 with Cause 77 carries a single DT 13 entry, now for
            // 20001 instead of 20000.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:24.442Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20001""},""DIds"":[{""DT"":13,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""SS"":3}");
            // transferStart is reassigned to the ET 9 event for the sip device for 2004, whose
            // DIds list adds DT 9 with Id 1501. Its metadata is read on the next line.
            transferStart = InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:24.442Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""sip:2004@10.47.12.61""},""DIds"":[{""DT"":3,""Id"":""sip:2004@10.47.12.61"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""1501"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""SS"":3}");

            // The call is expected in fsQueue2 for fsAgent4. The final totals count this leg in
            // fsQueue2 as a requeue and an interflow, not as an internal ACD call.
            Assert.AreEqual(fsQueue2, transferStart.ConversationMetadata.GetQueueForDevice(fsAgent4));
            // The DId on this first event is sip:2004 with no host part and becomes 20001 on the
            // next two. They repeat the first leg's DS 3, 5, 7 run, with the internal device
            // string now built from 20001.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:24.509"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""sip:2004""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20001@10.47.13.139"",""CLID"":""Alex01"",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":""2000"",""CLID"":""Alex01"",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // Matches the first leg's DS 5 step; only the DId and the device string differ.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:24.509"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20001""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20001@10.47.13.139"",""CLID"":""Alex01"",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":""2000"",""CLID"":""Alex01"",""DeviceCallid"":""""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // DS 7 comes just before the new outbound CId, as on the first leg.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:24.509"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20001""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20001@10.47.13.139"",""CLID"":""Alex01"",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":""2000"",""CLID"":""Alex01"",""DeviceCallid"":""""}],""DS"":7,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // A third CId appears with DId 10006 and CD 2. The DeviceCallid of its DT 5 and DT 9
            // entries for device 2004 ties it to the GCId.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:24.509"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""61c8dead-a673-46bf-af9d-83e968ccb8f2"",""DId"":""10006""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""61c8dead-a673-46bf-af9d-83e968ccb8f2""},{""DT"":5,""Id"":""2004"",""CLID"":""Outbound Call"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2004"",""CLID"":""Outbound Call"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // 20 ms later the third CId moves to DS 3 and its CLID changes to a second named
            // value. fsAgent4 is expected to be Talking after this event.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:24.529"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""61c8dead-a673-46bf-af9d-83e968ccb8f2"",""DId"":""10006""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""61c8dead-a673-46bf-af9d-83e968ccb8f2""},{""DT"":5,""Id"":""2004"",""CLID"":""Alex02"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2004"",""CLID"":""Alex02"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");

            // fsAgent4 is Talking on its leg; routing is not checked for this agent.
            Assert.AreEqual(AgentStates.AGN_State_Talking, fsAgent4.GetOverridingState());

            // ET 3 with Cause 39 for 20001, naming 2004 as DT 5, in the same place as on the first
            // leg.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:24.779Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20001""},""DIds"":[{""DT"":13,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""2004"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""SS"":3}");
            // Unlike the first leg, no ET 6 event follows the ET 3 event. This leg goes straight
            // to DS 8 with a DT 2 entry for 2004 about 30 seconds later, and fsAgent4 is never
            // checked for ACW.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:54.509"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""61c8dead-a673-46bf-af9d-83e968ccb8f2"",""DId"":""10006""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""61c8dead-a673-46bf-af9d-83e968ccb8f2""},{""DT"":5,""Id"":""2004"",""CLID"":""Alex02"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2004"",""CLID"":""Alex02"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":2,""Id"":""2004""}],""DS"":8,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // The GCId leg goes back to DS 5 and then DS 3 at the same timestamp. This leg has no
            // ET 47 bridging event, while the first and third legs do.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:54.509"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20001""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20001@10.47.13.139"",""CLID"":""Alex02"",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":""2004"",""CLID"":""Alex02"",""DeviceCallid"":""""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // DS 3, with the DT 9 entry still naming 2004.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:54.509"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20001""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20001@10.47.13.139"",""CLID"":""Alex02"",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":""2004"",""CLID"":""Alex02"",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // ET 1 with Cause 100 for the sip device for 2004, listing 20001 as DT 13. fsAgent4 is
            // expected in NotReady after it, so this leg ends without the ACW and WorkNotReady
            // states that fsAgent1 and fsAgent5 pass through.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:54.76Z"",""ET"":1,""Cause"":100,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""sip:2004@10.47.12.61""},""DIds"":[{""DT"":3,""Id"":""sip:2004@10.47.12.61"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":13,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3}");

            // NotReady rather than ACW or Ready. The final totals give fsAgent4 one requeue and no
            // ACD call, unlike the other two agents.
            Assert.AreEqual(AgentStates.AGN_State_NotReady, fsAgent4.GetOverridingState());
            // ET 12 with Cause 97 on 20001, after fsAgent4's NotReady check. The call's next
            // events move the DId to 20002 for the third leg.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:34:54.76Z"",""ET"":12,""Cause"":97,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20001""},""DIds"":[{""DT"":13,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""SS"":3}");

            // Third Call
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:25.048"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20002""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20001@10.47.13.139"",""CLID"":""Alex02"",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":""2004"",""CLID"":""Alex02"",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // The GCId leg now has DId 20002, while the internal device string is still built from
            // 20001. The DS 3 event just above carries the same timestamp.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:25.048"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20002""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20001@10.47.13.139"",""CLID"":""Alex02"",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":""2004"",""CLID"":""Alex02"",""DeviceCallid"":""""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // ET 3 with Cause 1 for 20001, where the other ET 3 events use Cause 39. Its T is
            // later than that of the Redirect item injected after it, another place where
            // injection order differs from timestamp order.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:25.299Z"",""ET"":3,""Cause"":1,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20001""},""DIds"":[{""DT"":13,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""SS"":3}");
            // Redirect CallDetail item pointing at 20001, the counterpart of the one for 20000 on
            // the first leg.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:25.1923479Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20001""},""DIds"":[{""DT"":3,""Id"":""20001"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><Redirect>20001</Redirect>""}],""SS"":3}");
            // ET 12 with Cause 103 on 20002, as before each earlier handover.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:31.049"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20002""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20001@10.47.13.139"",""CLID"":""Alex02"",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":""2004"",""CLID"":""Alex02"",""DeviceCallid"":""""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":"""",""ConferenceID"":""""}");
            // Cause 102 here, where the earlier handovers used Cause 77 on the matching ET 12
            // event with a single DT 13 entry.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:31.2153479Z"",""ET"":12,""Cause"":102,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20002""},""DIds"":[{""DT"":13,""Id"":""20002"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""SS"":3}");
            // transferStart is reassigned to the ET 9 event for the sip device for 2100, with a DT
            // 9 entry whose Id is 1502.
            transferStart = InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:32.2193479Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""sip:2100@10.47.12.61""},""DIds"":[{""DT"":3,""Id"":""sip:2100@10.47.12.61"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""1502"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""SS"":3}");

            // Third queue and third agent: fsQueue3 for fsAgent5, read right after the ET 9 event
            // as on the other two legs.
            Assert.AreEqual(fsQueue3, transferStart.ConversationMetadata.GetQueueForDevice(fsAgent5));
            // The same DS 3, 5, 7 run on the GCId leg. The DId is first sip:2100 with no host part
            // and then 20002, and the device string is now built from 20002.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:32.369"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""sip:2100""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20002@10.47.13.139"",""CLID"":""Alex02"",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":""2004"",""CLID"":""Alex02"",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // Matches the DS 5 step of the earlier legs.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:32.369"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20002""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20002@10.47.13.139"",""CLID"":""Alex02"",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":""2004"",""CLID"":""Alex02"",""DeviceCallid"":""""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // DS 7, followed by the fourth CId for the outbound leg.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:32.369"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20002""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20002@10.47.13.139"",""CLID"":""Alex02"",""DeviceCallid"":""""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":""2004"",""CLID"":""Alex02"",""DeviceCallid"":""""}],""DS"":7,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // A fourth CId with DId 10006 and CD 2, tied to the GCId through its DT 5 and DT 9
            // entries for device 2100.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:32.369"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""0c11d950-36c5-4c3b-8476-b52758d16c02"",""DId"":""10006""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""0c11d950-36c5-4c3b-8476-b52758d16c02""},{""DT"":5,""Id"":""2100"",""CLID"":""Outbound Call"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2100"",""CLID"":""Outbound Call"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // DS 3 on the fourth CId. Unlike the other legs, its CLID keeps the outbound label and
            // does not change to a named value.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:32.389"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""0c11d950-36c5-4c3b-8476-b52758d16c02"",""DId"":""10006""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""0c11d950-36c5-4c3b-8476-b52758d16c02""},{""DT"":5,""Id"":""2100"",""CLID"":""Outbound Call"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2100"",""CLID"":""Outbound Call"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");

            // fsAgent5 is Talking once the fourth CId reaches DS 3.
            Assert.AreEqual(AgentStates.AGN_State_Talking, fsAgent5.GetOverridingState());

            // ET 3 with Cause 39 for 20002, naming 2100 as DT 5.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:32.64Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20002""},""DIds"":[{""DT"":13,""Id"":""20002"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""2100"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""SS"":3}");
            // ET 6 with crossed DeviceCallid values, as on the first leg. The assert that follows
            // expects fsAgent5 in ACW after it.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:35.488"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""2100""},""DIds"":[{""DT"":5,""Id"":""2100"",""CLID"":""Outbound Call"",""DeviceCallid"":""0c11d950-36c5-4c3b-8476-b52758d16c02""},{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":16,""Id"":""20002"",""DeviceCallid"":""0c11d950-36c5-4c3b-8476-b52758d16c02""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""}],""DS"":5,""CD"":2,""OIP"":""10.47.12.61"",""MT"":2,""SS"":3}");
            // ACW for fsAgent5, following the same sequence as the first leg.
            Assert.AreEqual(AgentStates.AGN_State_ACW, fsAgent5.GetOverridingState());
            // The fourth CId and then the GCId leg report DS 5. The GCId leg's entries now point
            // at the fourth CId.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:35.488"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""0c11d950-36c5-4c3b-8476-b52758d16c02"",""DId"":""10006""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""0c11d950-36c5-4c3b-8476-b52758d16c02""},{""DT"":5,""Id"":""2100"",""CLID"":""Outbound Call"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2100"",""CLID"":""Outbound Call"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // GCId leg at DS 5, with DT 5 and DT 9 giving the fourth CId as DeviceCallid.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:35.508"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20002""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20002@10.47.13.139"",""CLID"":""Outbound Call"",""DeviceCallid"":""0c11d950-36c5-4c3b-8476-b52758d16c02""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":""2100"",""CLID"":""Outbound Call"",""DeviceCallid"":""0c11d950-36c5-4c3b-8476-b52758d16c02""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");

            // Redirect item with an empty element, where the earlier Redirect items carried a
            // number.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:35.7342564Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20002""},""DIds"":[{""DT"":3,""Id"":""20002"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><Redirect />""}],""SS"":3}");
            // The fourth CId ends with DS 8, Cause 81 and a DT 2 entry for 2100, about 16 seconds
            // after the ET 6 event.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:52.089"",""ET"":10,""Cause"":81,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""0c11d950-36c5-4c3b-8476-b52758d16c02"",""DId"":""10006""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""0c11d950-36c5-4c3b-8476-b52758d16c02""},{""DT"":5,""Id"":""2100"",""CLID"":""Outbound Call"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""2100"",""CLID"":""Outbound Call"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":2,""Id"":""2100""}],""DS"":8,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // ET 47 links the GCId leg and the fourth CId, as the first leg's ET 47 did with the
            // second CId.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:52.089"",""ET"":47,""Cause"":120,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20002""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20002@10.47.13.139"",""CLID"":""Outbound Call"",""DeviceCallid"":""0c11d950-36c5-4c3b-8476-b52758d16c02""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":""2100"",""CLID"":""Outbound Call"",""DeviceCallid"":""0c11d950-36c5-4c3b-8476-b52758d16c02""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""BridgeAId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""BridgeBId"":""0c11d950-36c5-4c3b-8476-b52758d16c02"",""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");
            // The GCId leg also reaches DS 8 with Cause 81 and a DT 2 entry for 10006. The first
            // leg had no such step: there the GCId leg went back to DS 3 and 5 after its bridge.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:52.089"",""ET"":10,""Cause"":81,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""20002""},""DIds"":[{""DT"":4,""Id"":""10006"",""CLID"":""J.Doe"",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":5,""Id"":""sofia/internal/20002@10.47.13.139"",""CLID"":""Outbound Call"",""DeviceCallid"":""0c11d950-36c5-4c3b-8476-b52758d16c02""},{""DT"":15,""Id"":""10006"",""CLID"":"""",""DeviceCallid"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},{""DT"":9,""Id"":""2100"",""CLID"":""Outbound Call"",""DeviceCallid"":""0c11d950-36c5-4c3b-8476-b52758d16c02""},{""DT"":2,""Id"":""10006""}],""DS"":8,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.12.61"",""MT"":2,""SS"":3,""PreTransferCallerNumber"":"""",""PreTransferCallerName"":""""}");

            // ET 38 with Cause 122 on the sip device for 2100. fsAgent5 is expected in
            // WorkNotReady after this event.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:52.34Z"",""ET"":38,""Cause"":122,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""sip:2100@10.47.12.61""},""SS"":3}");
            // WorkNotReady for fsAgent5, as for fsAgent1 after the same kind of event.
            Assert.AreEqual(AgentStates.AGN_State_WorkNotReady, fsAgent5.GetOverridingState());

            // Three ET 1 events with Cause 123 and FSCId set to the GCId come before the ET 38
            // Cause 123 event. On the first leg, the ET 38 Cause 123 event followed the Cause 122
            // one directly.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:52.34Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""sip:2100@10.47.12.61""},""FSCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""SS"":3}");
            // Second ET 1 Cause 123 event, about a second after the first.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:53.343Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""sip:2100@10.47.12.61""},""FSCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""SS"":3}");
            // Third ET 1 Cause 123 event, half a second later. No state assert follows any of
            // these three.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:53.845Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""sip:2100@10.47.12.61""},""FSCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""SS"":3}");
            // ET 38 with Cause 123, about three and a half seconds after the last ET 1 event.
            // fsAgent5 is expected in Ready after it.
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:35:57.359Z"",""ET"":38,""Cause"":123,""CLD"":{""GCId"":""4a3f8879-3321-4d6f-b507-8afbb6968707""},""CId"":{""CId"":""4a3f8879-3321-4d6f-b507-8afbb6968707"",""DId"":""sip:2100@10.47.12.61""},""SS"":3}");
            // The Ready check comes only after the ET 38 event, so the agent's state between the
            // ET 1 events is never asserted.
            Assert.AreEqual(AgentStates.AGN_State_Ready, fsAgent5.GetOverridingState());

            // Seria log timeout
            InjectConversationEvent(
                @"{""T"":""2015-07-07T17:36:09.4092541Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.47.12.61""},""SS"":3}");

            // Totals are read only after the closing host-level event, so they cover the whole
            // call. One GCId passes through all three queues, yet each queue expects Offered 1:
            // three offers in total for one call, one per queue rather than one per event.
            var queueTotals = fsQueue1.QueueTotals;
            // One offer into fsQueue1.
            Assert.AreEqual(1, queueTotals.Offered);
            // fsQueue1's single offer counts as an internal ACD call, which matches fsAgent1's
            // ACDCount of 1 below.
            Assert.AreEqual(1, queueTotals.InternalACDCount);
            // No interflow out of fsQueue1, even though the call later reaches fsQueue2 and
            // fsQueue3. RequeueCount is not asserted for this queue.
            Assert.AreEqual(0, queueTotals.InterflowCount);

            // fsQueue2 holds the leg that ended in NotReady for fsAgent4 with no ACW, and its
            // totals differ from those of the other two queues.
            queueTotals = fsQueue2.QueueTotals;
            // Offered once, like the other queues.
            Assert.AreEqual(1, queueTotals.Offered);
            // One requeue, which matches fsAgent4's RequeueCount of 1.
            Assert.AreEqual(1, queueTotals.RequeueCount);
            // No internal ACD call on this queue, which matches fsAgent4's ACDCount of 0.
            Assert.AreEqual(0, queueTotals.InternalACDCount);
            // The only non-zero InterflowCount among the three queues. Summed over fsQueue1,
            // fsQueue2 and fsQueue3, the expected totals are 1 + 1 + 1 offers, 1 + 0 + 1 internal
            // ACD calls and 0 + 1 + 0 interflows.
            Assert.AreEqual(1, queueTotals.InterflowCount);

            // fsQueue3 is expected to match fsQueue1 on every counter checked.
            queueTotals = fsQueue3.QueueTotals;
            // One offer into fsQueue3.
            Assert.AreEqual(1, queueTotals.Offered);
            // Counted as an internal ACD call, which matches fsAgent5's ACDCount of 1.
            Assert.AreEqual(1, queueTotals.InternalACDCount);
            // No interflow from the last queue the call reaches.
            Assert.AreEqual(0, queueTotals.InterflowCount);

            // Agent day totals come from each agent's ShiftStats and are read after the same
            // closing event as the queue totals.
            var agnTotals = fsAgent1.ShiftStats.AgnShiftDayTotals;
            // fsAgent1 has no requeue.
            Assert.AreEqual(0, agnTotals.RequeueCount);
            // fsAgent1 gets one ACD call, the agent-side counterpart of fsQueue1's
            // InternalACDCount.
            Assert.AreEqual(1, agnTotals.ACDCount);

            // fsAgent4's totals mirror fsQueue2: one requeue and no ACD call.
            agnTotals = fsAgent4.ShiftStats.AgnShiftDayTotals;
            // One requeue for fsAgent4, the agent whose leg ended in NotReady.
            Assert.AreEqual(1, agnTotals.RequeueCount);
            // fsAgent4's leg is not counted as an ACD call.
            Assert.AreEqual(0, agnTotals.ACDCount);

            // fsAgent5 is expected to match fsAgent1.
            agnTotals = fsAgent5.ShiftStats.AgnShiftDayTotals;
            // fsAgent5 has no requeue.
            Assert.AreEqual(0, agnTotals.RequeueCount);
            // fsAgent5 gets one ACD call, matching fsQueue3's InternalACDCount.
            Assert.AreEqual(1, agnTotals.ACDCount);
        }
    }
}
