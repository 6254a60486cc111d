/*
 * Feeds one recorded stream of JSON conversation events into the offboard agent-state model and
 * checks the agent states it produces. The single test maps one node, three agents and one queue,
 * then injects the events one by one, each to node 2, in the order written. It asserts state,
 * login and inbox size for every agent twice: once after the per-device events that precede any
 * call, and once after the whole call flow. The call order is the scenario itself. Later events
 * reuse CId, GCId and DevicePkey values that earlier events introduced, so moving or dropping an
 * event changes what the final assertions see.
 */
using System;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using BAL.DataAnalysis.UnitTests;
using Rhino.Mocks;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        /// <summary>
        /// NUnit runs this as one test. Each step inside works on the same agent and queue fields
        /// configured in its first lines. The two assertion blocks therefore depend on every event
        /// injected before them, and the steps cannot be split into separate tests without
        /// replaying the earlier events.
        /// </summary>
        [Test]
        public void MiVoiceConnectAgentMakeNativeConsultCallToQueueAndHangsUPOnRinging()
        {
            // Registers node 2 with the address that appears in every sip: DId below and in each
            // OIP value. Every InjectConversationEvent call in this test passes the same number 2.
            // The events are therefore read against this node, and changing one side without the
            // other breaks that match.
            UseNodeAs(2, "10.46.56.38");

            // Binds each agent field to two identifiers. The third argument (200, 202, 201) is the
            // value the events carry as a DIds Id and inside their sip: DId, which is how the
            // assertions tie events to agents. The mapping is not in numeric order: fsAgent2 gets
            // 202 and fsAgent3 gets 201.
            UseAgentAs(fsAgent1, "9200", "200");
            UseAgentAs(fsAgent2, "9202", "202");
            UseAgentAs(fsAgent3, "9201", "201");
            // Maps the queue field to 521 for both arguments. Later events name the queue by DId
            // 521 and by one DevicePkey used in all of its entries. That key never appears on an
            // agent device, so queue entries and agent entries stay apart.
            UseQueueAs(fsQueue1, "521", "521");

            // Each device gets an ET 22 event and then an ET 28 event before any call starts. Both
            // carry an empty CId and GCId and the device's DPkey. Later events reuse that key as
            // the DevicePkey for the same Id, so the pairing of device and key is fixed here. This
            // first pair is for device 202.
            var mivoiceXMLCallPlaced = @"{""T"":""2019-09-24T19:11:54.9054871Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:202@10.46.56.38"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""FSCId"":"""",""SS"":3}";
            // Both events of a pair share the same T. The ET 28 event adds a DIds entry with DT 3
            // and a GRP list, and each device's GRP value is different.
            InjectConversationEvent(mivoiceXMLCallPlaced, 2);

            // The ET 28 half of the 202 pair. Its single DIds entry repeats the device Id and
            // DPkey from the event above.
            var mivoiceXMLCallDelivered = @"{""T"":""2019-09-24T19:11:54.9054871Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:202@10.46.56.38"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":3,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""FSCId"":"""",""SS"":3,""GRP"":[""a82b0fa3-c5d5-4f92-ba87-2e84526c113f""]}";
            InjectConversationEvent(mivoiceXMLCallDelivered, 2);

            // The same pair of events for device 200 and its own DPkey. Its T is a few seconds
            // after the 202 pair.
            var mivoiceXMLCallPlaced2 = @"{""T"":""2019-09-24T19:11:57.7014871Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:200@10.46.56.38"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""FSCId"":"""",""SS"":3}";
            InjectConversationEvent(mivoiceXMLCallPlaced2, 2);

            // The ET 28 half of the 200 pair, with a GRP value different from the 202 pair's.
            var mivoiceXMLCallDelivered2 = @"{""T"":""2019-09-24T19:11:57.7014871Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:200@10.46.56.38"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":3,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""FSCId"":"""",""SS"":3,""GRP"":[""eb40cbcb-cd88-4ad3-997c-410e5388cd6e""]}";
            InjectConversationEvent(mivoiceXMLCallDelivered2, 2);

            // The same pair for device 201, the last of the three. After this, every agent device
            // has been introduced once.
            var mivoiceXMLCallPlaced3 = @"{""T"":""2019-09-24T19:12:00.2134871Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:201@10.46.56.38"",""DPkey"":""121762af-b1f7-483b-9828-465e6850ea02""},""FSCId"":"""",""SS"":3}";
            InjectConversationEvent(mivoiceXMLCallPlaced3, 2);

            // The ET 28 half of the 201 pair. Nothing after this point introduces a new device
            // key.
            var mivoiceXMLCallDelivered3 = @"{""T"":""2019-09-24T19:12:00.2134871Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:201@10.46.56.38"",""DPkey"":""121762af-b1f7-483b-9828-465e6850ea02""},""DIds"":[{""DT"":3,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""121762af-b1f7-483b-9828-465e6850ea02""}],""FSCId"":"""",""SS"":3,""GRP"":[""2b8c34b7-3526-4ba7-b094-2859a93effb4""]}";
            InjectConversationEvent(mivoiceXMLCallDelivered3, 2);

            // Baseline check: after only the per-device events, all three agents read Ready,
            // logged in, with empty inboxes. A failure here points at the set-up events, not at
            // the call flow below.
            Assert.AreEqual(AgentStates.Ready, fsAgent1.GetOverridingState());
            // LoggedIn is checked only in this baseline block. The final block checks state and
            // inbox size only.
            Assert.IsTrue(fsAgent1.LoggedIn);
            // An empty inbox here means the later counts of one come from events injected after
            // this point.
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);

            // The same baseline for the agent mapped to 202, which takes part in the most calls
            // below.
            Assert.AreEqual(AgentStates.Ready, fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.LoggedIn);
            Assert.AreEqual(0, fsAgent2.Inbox.Items.Count);

            // The same baseline for the agent mapped to 201, which the final block expects to be
            // ringing.
            Assert.AreEqual(AgentStates.Ready, fsAgent3.GetOverridingState());
            Assert.IsTrue(fsAgent3.LoggedIn);
            Assert.AreEqual(0, fsAgent3.Inbox.Items.Count);

            //Before Consult Physical
            var mivoiceEvent1 = @"{""T"":""2019-09-24T19:12:38.4344871Z"",""ET"":41,""Cause"":124,""CLD"":{""GCId"":""51198212-9e24-4567-ae55-3803209df5aa""},""CId"":{""CId"":""51198212-9e24-4567-ae55-3803209df5aa"",""DId"":""sip:201@10.46.56.38"",""DPkey"":""121762af-b1f7-483b-9828-465e6850ea02""},""FSCId"":"""",""SS"":3}";
            // ET 41, Cause 124 for sip:201 under GCId 5119…, which equals its CId. The last event
            // of the test (event 45) repeats this one with only T changed, 60.2 seconds later.
            InjectConversationEvent(mivoiceEvent1, 2);


            //Agent Status.
            //200 Agent Places a Call to 202
            var mivoiceEvent2 = @"{""T"":""2019-09-24T19:12:59.2954871Z"",""ET"":9,""Cause"":64,""CLD"":{""GCId"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb""},""CId"":{""CId"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb"",""DId"":""sip:200@10.46.56.38"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":8,""Id"":""202"",""CLID"":"""",""DeviceCallid"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":3,""Id"":""200"",""CLID"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""FSCId"":"""",""SS"":3}";
            // Opens GCId 5ee2…, with a CId equal to it and DId 200. DIds lists 202 with DT 8 and
            // 200 with DT 3. Events 3, 4, 6, 8, 9, 11, 12 and 30 reuse this GCId, so it is the
            // longest-lived id in the test.
            InjectConversationEvent(mivoiceEvent2, 2);

            // ET 21 here and ET 10 in the next event, for the same CId. They differ in DS (1, then
            // 3), Cause stays 120, and both have CD 2. Their T values have no zone suffix, unlike
            // the Z and offset forms used elsewhere in the stream.
            var mivoiceEvent3 = @"{""T"":""2019-09-24T19:12:59.843"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb""},""CId"":{""CId"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":""F.202 L.202"",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""200"",""CLID"":""Outbound Call"",""DeviceCallid"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb"",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":15,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":9,""Id"":""200"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}";
            InjectConversationEvent(mivoiceEvent3, 2);

            // Same DIds as event 3. Only ET, DS and T change, which keeps both events on CId
            // 5ee2….
            var mivoiceEvent4 = @"{""T"":""2019-09-24T19:13:00.023"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb""},""CId"":{""CId"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":""F.202 L.202"",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""200"",""CLID"":""Outbound Call"",""DeviceCallid"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb"",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":15,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":9,""Id"":""200"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}";
            InjectConversationEvent(mivoiceEvent4, 2);

            // First IsNative event. Its ids are the number 85036 instead of a GUID, FSCId equals
            // that CId, and T carries a -04:00 offset. Read as UTC, it still falls in order:
            // 15:13:00.15 at -04:00 is 19:13:00.15Z. That is after event 4 at 19:13:00.023 and
            // before event 6 at 19:13:02.923.
            var mivoiceEvent5 = @"{""IsNative"":true,""T"":""2019-09-24T15:13:00.1521914-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""85036""},""CId"":{""CId"":""85036"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":5,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":3,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":4,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""85036"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
            InjectConversationEvent(mivoiceEvent5, 2);

            // The only event in the test with IgnoreEvent set to true. It keeps the DIds of events
            // 3 and 4 but has ET 6, Cause 77 and DS 16.
            var mivoiceEvent6 = @"{""IgnoreEvent"":true,""T"":""2019-09-24T19:13:02.923"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb""},""CId"":{""CId"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":""F.202 L.202"",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""200"",""CLID"":""Outbound Call"",""DeviceCallid"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb"",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":15,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":9,""Id"":""200"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}";
            InjectConversationEvent(mivoiceEvent6, 2);

            // Second IsNative event for 85036, now ET 6. Its DIds list 200 twice and 202 once, and
            // unlike event 5 it has no DT 6 entry with an empty Id.
            var mivoiceEvent7 = @"{""IsNative"":true,""T"":""2019-09-24T15:13:03.1609765-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""85036""},""CId"":{""CId"":""85036"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":9,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":4,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""FSCId"":""85036"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
            InjectConversationEvent(mivoiceEvent7, 2);

            // Keeps GCId 5ee2… but brings a new CId, 2ce8…, with 202 on the DT 5 entry. The
            // DeviceCallid values link the two CIds: 200's entry carries the old CId and 202's
            // carries the new one. Event 38 later uses 2ce8… as its GCId.
            var mivoiceEvent8 = @"{""T"":""2019-09-24T19:13:04.443"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb""},""CId"":{""CId"":""2ce8e803-e802-4c02-ac2f-59d0f8c57fd3"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":""F.200 L.200"",""DeviceCallid"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb"",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""2ce8e803-e802-4c02-ac2f-59d0f8c57fd3"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":15,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":9,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}";
            InjectConversationEvent(mivoiceEvent8, 2);

            // DS 3 for the new CId, repeating for 2ce8… the 1-then-3 DS step that events 3 and 4
            // gave the first CId.
            var mivoiceEvent9 = @"{""T"":""2019-09-24T19:13:04.603"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb""},""CId"":{""CId"":""2ce8e803-e802-4c02-ac2f-59d0f8c57fd3"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":""F.200 L.200"",""DeviceCallid"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb"",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""2ce8e803-e802-4c02-ac2f-59d0f8c57fd3"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":15,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":9,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}";
            InjectConversationEvent(mivoiceEvent9, 2);

            // IsNative 85137 with DId 202, following the same ET 4 shape as event 5. The id 85137
            // recurs in events 13, 14, 14a, 31 and 32.
            var mivoiceEvent10 = @"{""IsNative"":true,""T"":""2019-09-24T15:13:04.9809906-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""85137""},""CId"":{""CId"":""85137"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":5,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":3,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":4,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""85137"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
            InjectConversationEvent(mivoiceEvent10, 2);

            // DS 16 and ET 6 for CId 2ce8…, the same values event 6 had for the first CId. This
            // event has no IgnoreEvent flag.
            var mivoiceEvent11 = @"{""T"":""2019-09-24T19:13:08.243"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb""},""CId"":{""CId"":""2ce8e803-e802-4c02-ac2f-59d0f8c57fd3"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":""F.200 L.200"",""DeviceCallid"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb"",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""2ce8e803-e802-4c02-ac2f-59d0f8c57fd3"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":15,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":9,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}";
            InjectConversationEvent(mivoiceEvent11, 2);

            // The only event carrying BridgeAId and BridgeBId. They hold the first and second CId
            // under GCId 5ee2…, so one record names both. It also has ET 46, DS 15 and DId 202.
            var mivoiceEvent12 = @"{""T"":""2019-09-24T19:13:08.263"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb""},""CId"":{""CId"":""2ce8e803-e802-4c02-ac2f-59d0f8c57fd3"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":""Outbound Call"",""DeviceCallid"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb"",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""2ce8e803-e802-4c02-ac2f-59d0f8c57fd3"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":15,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":9,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""2ce8e803-e802-4c02-ac2f-59d0f8c57fd3"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""DS"":15,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""BridgeAId"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb"",""BridgeBId"":""2ce8e803-e802-4c02-ac2f-59d0f8c57fd3"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}";
            InjectConversationEvent(mivoiceEvent12, 2);

            // IsNative ET 6 for 85137, mirroring event 7 with 202 and 200 swapped.
            var mivoiceEvent13 = @"{""IsNative"":true,""T"":""2019-09-24T15:13:08.4666311-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""85137""},""CId"":{""CId"":""85137"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":9,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":5,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":4,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""FSCId"":""85137"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
            InjectConversationEvent(mivoiceEvent13, 2);

            // Events 14 and 14a share T, ET 8, Cause 131 and DIds. They differ only in CId.DId and
            // DPkey: 202 here and 200 in the next. The same record is therefore delivered once
            // with each device as DId.
            var mivoiceEvent14 = @"{""IsNative"":true,""T"":""2019-09-24T15:13:11.6381735-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""85137""},""CId"":{""CId"":""85137"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":10,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""FSCId"":""85137"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
            InjectConversationEvent(mivoiceEvent14, 2);
            // Second copy, with 200 as DId. Its single DIds entry still names 202 with DT 10.
            var mivoiceEvent14a = @"{""IsNative"":true,""T"":""2019-09-24T15:13:11.6381735-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""85137""},""CId"":{""CId"":""85137"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":10,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""FSCId"":""85137"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
            InjectConversationEvent(mivoiceEvent14a, 2);

            // New GCId f870… with DId 521, the queue. DIds place 202 against 521, and CD is 1
            // where the events between 200 and 202 had CD 2. Events 15, 16 and 17 share one T.
            var mivoiceEvent15 = @"{""T"":""2019-09-24T19:13:15.003"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""f87008ca-aecd-4cad-bbd4-d0026722f875""},""CId"":{""CId"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""DId"":""521"",""DPkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},""DIds"":[{""DT"":4,""Id"":""202"",""CLID"":""Alex Desk 202"",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":5,""Id"":""521"",""CLID"":"""",""DeviceCallid"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},{""DT"":15,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":9,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""}],""DS"":1,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}";
            InjectConversationEvent(mivoiceEvent15, 2);

            // DS 3 for the queue call. The 202 entry with DT 15 now carries f870… as DeviceCallid,
            // where event 15 left it empty.
            var mivoiceEvent16 = @"{""T"":""2019-09-24T19:13:15.003"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""f87008ca-aecd-4cad-bbd4-d0026722f875""},""CId"":{""CId"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""DId"":""521"",""DPkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},""DIds"":[{""DT"":4,""Id"":""202"",""CLID"":""Alex Desk 202"",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":5,""Id"":""521"",""CLID"":"""",""DeviceCallid"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},{""DT"":15,""Id"":""202"",""CLID"":"""",""DeviceCallid"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":9,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}";
            InjectConversationEvent(mivoiceEvent16, 2);

            // Repeats event 16 without an ET field and with Cause 77 in place of 120. Event 28
            // does the same for event 27, so both queue flows include an event without ET.
            var mivoiceEvent17 = @"{""T"":""2019-09-24T19:13:15.003"",""Cause"":77,""CLD"":{""GCId"":""f87008ca-aecd-4cad-bbd4-d0026722f875""},""CId"":{""CId"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""DId"":""521"",""DPkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},""DIds"":[{""DT"":4,""Id"":""202"",""CLID"":""Alex Desk 202"",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":5,""Id"":""521"",""CLID"":"""",""DeviceCallid"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},{""DT"":15,""Id"":""202"",""CLID"":"""",""DeviceCallid"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":9,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}";
            InjectConversationEvent(mivoiceEvent17, 2);

            // IsNative 85159 for 202: ET 14 here, ET 11 in the next event at the identical T, then
            // ET 4 in event 19. 85159 recurs in events 33 and 34.
            var mivoiceEvent18 = @"{""IsNative"":true,""T"":""2019-09-24T15:13:15.3112028-04:00"",""ET"":14,""Cause"":77,""CLD"":{""GCId"":""85159""},""CId"":{""CId"":""85159"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":15,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""FSCId"":""85159"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
            InjectConversationEvent(mivoiceEvent18, 2);

            // ET 11, Cause 131 with DIds 202 and 521. It is the only IsNative event naming the
            // queue before event 19.
            var mivoiceEvent18a = @"{""IsNative"":true,""T"":""2019-09-24T15:13:15.3112028-04:00"",""ET"":11,""Cause"":131,""CLD"":{""GCId"":""85159""},""CId"":{""CId"":""85159"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":4,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":5,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""}],""FSCId"":""85159"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
            InjectConversationEvent(mivoiceEvent18a, 2);

            // ET 4 for 85159, with 521 on the DT 5 and DT 3 entries and 202 on DT 4.
            var mivoiceEvent19 = @"{""IsNative"":true,""T"":""2019-09-24T15:13:15.4202062-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""85159""},""CId"":{""CId"":""85159"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":5,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},{""DT"":3,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},{""DT"":4,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""85159"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
            InjectConversationEvent(mivoiceEvent19, 2);

            // Back on GCId f870…, now with an FSCId equal to the GCId instead of empty. Both DIds
            // entries are the same DT 13 entry for 521.
            var mivoiceEvent20 = @"{""T"":""2019-09-24T19:13:18.1822062Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""f87008ca-aecd-4cad-bbd4-d0026722f875""},""CId"":{""CId"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""DId"":""521"",""DPkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},""DIds"":[{""DT"":13,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},{""DT"":13,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""}],""FSCId"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""SS"":3}";
            InjectConversationEvent(mivoiceEvent20, 2);

            // ET 9 with DId sip:201 and DIds 521 and 202. Event 22 follows with ET 3, Cause 39 and
            // DIds 521 and 201. Events 39 to 41 repeat this three-step pattern for GCId 1eee…,
            // with 200 in place of 202.
            var mivoiceEvent21 = @"{""T"":""2019-09-24T19:13:18.9372062Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""f87008ca-aecd-4cad-bbd4-d0026722f875""},""CId"":{""CId"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""DId"":""sip:201@10.46.56.38"",""DPkey"":""121762af-b1f7-483b-9828-465e6850ea02""},""DIds"":[{""DT"":9,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},{""DT"":4,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""FSCId"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""SS"":3}";
            InjectConversationEvent(mivoiceEvent21, 2);

            // ET 3, Cause 39 names 201 on the DT 5 entry. Here 201 first appears in the f870…
            // flow.
            var mivoiceEvent22 = @"{""T"":""2019-09-24T19:13:19.1872062Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""f87008ca-aecd-4cad-bbd4-d0026722f875""},""CId"":{""CId"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""DId"":""521"",""DPkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},""DIds"":[{""DT"":13,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},{""DT"":5,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""121762af-b1f7-483b-9828-465e6850ea02""}],""FSCId"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""SS"":3}";
            InjectConversationEvent(mivoiceEvent22, 2);

            // New CId 7b5e… under GCId f870…, with IsACD true. DIds pair 202, whose DeviceCallid
            // is f870…, with 201. Event 29 later uses 7b5e… as its GCId, and event 42 has this
            // same shape for 200 and 201.
            var mivoiceEvent23 = @"{""T"":""2019-09-24T19:13:19.543"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""f87008ca-aecd-4cad-bbd4-d0026722f875""},""CId"":{""CId"":""7b5eb560-b539-4a0f-8c57-3fa796a18181"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":4,""Id"":""202"",""CLID"":""Alex Desk 202"",""DeviceCallid"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":5,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""7b5eb560-b539-4a0f-8c57-3fa796a18181"",""DevicePkey"":""121762af-b1f7-483b-9828-465e6850ea02""},{""DT"":15,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":9,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""DevicePkey"":""121762af-b1f7-483b-9828-465e6850ea02""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}";
            InjectConversationEvent(mivoiceEvent23, 2);

            // DS 3 for CId 7b5e…, and IsACD is absent. It follows the DS 1-then-3 step seen for
            // earlier CIds.
            var mivoiceEvent24 = @"{""T"":""2019-09-24T19:13:19.703"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""f87008ca-aecd-4cad-bbd4-d0026722f875""},""CId"":{""CId"":""7b5eb560-b539-4a0f-8c57-3fa796a18181"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":4,""Id"":""202"",""CLID"":""Alex Desk 202"",""DeviceCallid"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":5,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""7b5eb560-b539-4a0f-8c57-3fa796a18181"",""DevicePkey"":""121762af-b1f7-483b-9828-465e6850ea02""},{""DT"":15,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":9,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""DevicePkey"":""121762af-b1f7-483b-9828-465e6850ea02""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}";
            InjectConversationEvent(mivoiceEvent24, 2);

            // IsNative 85223 with DId 201 and 202 on the DT 4 entry. Events 35 and 36 reuse 85223.
            var mivoiceEvent25 = @"{""IsNative"":true,""T"":""2019-09-24T15:13:19.9002379-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""85223""},""CId"":{""CId"":""85223"",""DId"":""201"",""DPkey"":""121762af-b1f7-483b-9828-465e6850ea02""},""DIds"":[{""DT"":5,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""121762af-b1f7-483b-9828-465e6850ea02""},{""DT"":3,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""121762af-b1f7-483b-9828-465e6850ea02""},{""DT"":4,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""85223"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
            InjectConversationEvent(mivoiceEvent25, 2);

            // Second queue flow, GCId 1eee…, identical in shape to events 15 to 17 but with 200 in
            // every slot 202 had. From here on, events for f870…, 5ee2… and 2ce8… are interleaved
            // with this flow.
            var mivoiceEvent26 = @"{""T"":""2019-09-24T19:13:22.903"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""1eee9f22-a577-470a-b2e5-6ee33e367656""},""CId"":{""CId"":""1eee9f22-a577-470a-b2e5-6ee33e367656"",""DId"":""521"",""DPkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":""F.200 L.200"",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""521"",""CLID"":"""",""DeviceCallid"":""1eee9f22-a577-470a-b2e5-6ee33e367656"",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},{""DT"":15,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":9,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""}],""DS"":1,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}";
            InjectConversationEvent(mivoiceEvent26, 2);

            // DS 3 for 1eee…, with 200's DT 15 entry now carrying 1eee… as DeviceCallid.
            var mivoiceEvent27 = @"{""T"":""2019-09-24T19:13:22.903"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""1eee9f22-a577-470a-b2e5-6ee33e367656""},""CId"":{""CId"":""1eee9f22-a577-470a-b2e5-6ee33e367656"",""DId"":""521"",""DPkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":""F.200 L.200"",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""521"",""CLID"":"""",""DeviceCallid"":""1eee9f22-a577-470a-b2e5-6ee33e367656"",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},{""DT"":15,""Id"":""200"",""CLID"":"""",""DeviceCallid"":""1eee9f22-a577-470a-b2e5-6ee33e367656"",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":9,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}";
            InjectConversationEvent(mivoiceEvent27, 2);

            // The ET-less, Cause 77 copy of event 27, matching what event 17 was for event 16.
            var mivoiceEvent28 = @"{""T"":""2019-09-24T19:13:22.903"",""Cause"":77,""CLD"":{""GCId"":""1eee9f22-a577-470a-b2e5-6ee33e367656""},""CId"":{""CId"":""1eee9f22-a577-470a-b2e5-6ee33e367656"",""DId"":""521"",""DPkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":""F.200 L.200"",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""521"",""CLID"":"""",""DeviceCallid"":""1eee9f22-a577-470a-b2e5-6ee33e367656"",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},{""DT"":15,""Id"":""200"",""CLID"":"""",""DeviceCallid"":""1eee9f22-a577-470a-b2e5-6ee33e367656"",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":9,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}";
            InjectConversationEvent(mivoiceEvent28, 2);

            // ET 1, Cause 123 on GCId 7b5e…, the CId from event 23, with DId sip:202. Both DIds
            // entries are the same 202 entry.
            var mivoiceEvent29 = @"{""T"":""2019-09-24T19:13:23.2535651Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""7b5eb560-b539-4a0f-8c57-3fa796a18181""},""CId"":{""CId"":""7b5eb560-b539-4a0f-8c57-3fa796a18181"",""DId"":""sip:202@10.46.56.38"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":5,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":5,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""FSCId"":""7b5eb560-b539-4a0f-8c57-3fa796a18181"",""SS"":3}";
            InjectConversationEvent(mivoiceEvent29, 2);

            // ET 3, Cause 18 on GCId f870… for sip:202, with no DIds array. Its FSCId is f870…,
            // whereas event 37, the same shape for sip:201, has an empty FSCId.
            var mivoiceEvent29a = @"{""T"":""2019-09-24T19:13:23.2535651Z"",""ET"":3,""Cause"":18,""CLD"":{""GCId"":""f87008ca-aecd-4cad-bbd4-d0026722f875""},""CId"":{""CId"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""DId"":""sip:202@10.46.56.38"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""FSCId"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""SS"":3}";
            InjectConversationEvent(mivoiceEvent29a, 2);

            // ET 36, Cause 80 on GCId 5ee2… with DId 521 and an MI array. Its CT value is an XML
            // text whose GlobalCallId equals this GCId. In the verbatim string, each backslash
            // before a doubled quote becomes a backslash and a quote, which JSON reads as an
            // escaped quote inside CT.
            var mivoiceEvent30 = @"{""T"":""2019-09-24T19:13:23.25724Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb""},""CId"":{""CId"":""5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb"",""DId"":""521"",""DPkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},""DIds"":[{""DT"":3,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>5ee2490a-85c7-4b2b-bd5b-2e8ad9c2bafb</GlobalCallId>""}],""SS"":3}";
            InjectConversationEvent(mivoiceEvent30, 2);

            // Events 31 to 36 are IsNative ET 1 pairs at close T, for 85137, 85159 and 85223 in
            // turn. Events 31 and 32 are identical apart from T.
            var mivoiceEvent31 = @"{""IsNative"":true,""T"":""2019-09-24T15:13:23.2812416-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""85137""},""CId"":{""CId"":""85137"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":5,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":2,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""FSCId"":""85137"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
            InjectConversationEvent(mivoiceEvent31, 2);

            // Second ET 1 for 85137. Only T differs from event 31, by about a tenth of a second.
            var mivoiceEvent32 = @"{""IsNative"":true,""T"":""2019-09-24T15:13:23.3822406-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""85137""},""CId"":{""CId"":""85137"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":5,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":2,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""FSCId"":""85137"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
            InjectConversationEvent(mivoiceEvent32, 2);

            // In this event the DT 2 entry has an empty Id and no DevicePkey. Event 34 fills both,
            // so the pair gives a blank entry and then a filled one.
            var mivoiceEvent33 = @"{""IsNative"":true,""T"":""2019-09-24T15:13:23.3862423-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""85159""},""CId"":{""CId"":""85159"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":5,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""85159"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
            InjectConversationEvent(mivoiceEvent33, 2);

            // Filled counterpart of event 33, with 202 and its key on the DT 2 entry.
            var mivoiceEvent34 = @"{""IsNative"":true,""T"":""2019-09-24T15:13:23.388243-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""85159""},""CId"":{""CId"":""85159"",""DId"":""202"",""DPkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},""DIds"":[{""DT"":5,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""},{""DT"":2,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eb705dc5-8b19-4f53-9ba0-4a477cdba4df""}],""FSCId"":""85159"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
            InjectConversationEvent(mivoiceEvent34, 2);

            // Blank-entry half of the 85223 pair for 201, like event 33.
            var mivoiceEvent35 = @"{""IsNative"":true,""T"":""2019-09-24T15:13:23.6892462-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""85223""},""CId"":{""CId"":""85223"",""DId"":""201"",""DPkey"":""121762af-b1f7-483b-9828-465e6850ea02""},""DIds"":[{""DT"":5,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""121762af-b1f7-483b-9828-465e6850ea02""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""85223"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
            InjectConversationEvent(mivoiceEvent35, 2);

            // Filled half of the 85223 pair, naming 201 on the DT 2 entry.
            var mivoiceEvent36 = @"{""IsNative"":true,""T"":""2019-09-24T15:13:23.690244-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""85223""},""CId"":{""CId"":""85223"",""DId"":""201"",""DPkey"":""121762af-b1f7-483b-9828-465e6850ea02""},""DIds"":[{""DT"":5,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""121762af-b1f7-483b-9828-465e6850ea02""},{""DT"":2,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""121762af-b1f7-483b-9828-465e6850ea02""}],""FSCId"":""85223"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
            InjectConversationEvent(mivoiceEvent36, 2);

            // ET 3, Cause 18 on GCId f870… for sip:201, with an empty FSCId. This completes the
            // f870… events for both devices that event 29a began.
            var mivoiceEvent37 = @"{""T"":""2019-09-24T19:13:24.944244Z"",""ET"":3,""Cause"":18,""CLD"":{""GCId"":""f87008ca-aecd-4cad-bbd4-d0026722f875""},""CId"":{""CId"":""f87008ca-aecd-4cad-bbd4-d0026722f875"",""DId"":""sip:201@10.46.56.38"",""DPkey"":""121762af-b1f7-483b-9828-465e6850ea02""},""FSCId"":"""",""SS"":3}";
            InjectConversationEvent(mivoiceEvent37, 2);

            // ET 1, Cause 123 on GCId 2ce8…, the second CId from event 8, for sip:200. Its second
            // DIds entry has no Id field at all, not even an empty one.
            var mivoiceEvent38 = @"{""T"":""2019-09-24T19:13:25.697244Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""2ce8e803-e802-4c02-ac2f-59d0f8c57fd3""},""CId"":{""CId"":""2ce8e803-e802-4c02-ac2f-59d0f8c57fd3"",""DId"":""sip:200@10.46.56.38"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":5,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":"""",""SS"":3}";
            InjectConversationEvent(mivoiceEvent38, 2);

            // Starts the 1eee… counterpart of events 20 to 22, with the same DT 13 pair for 521.
            var mivoiceEvent39 = @"{""T"":""2019-09-24T19:13:25.948244Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""1eee9f22-a577-470a-b2e5-6ee33e367656""},""CId"":{""CId"":""1eee9f22-a577-470a-b2e5-6ee33e367656"",""DId"":""521"",""DPkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},""DIds"":[{""DT"":13,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},{""DT"":13,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""}],""FSCId"":""1eee9f22-a577-470a-b2e5-6ee33e367656"",""SS"":3}";
            InjectConversationEvent(mivoiceEvent39, 2);

            // ET 9 with sip:201 and DIds 521 and 200, mirroring event 21.
            var mivoiceEvent40 = @"{""T"":""2019-09-24T19:13:26.993244Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""1eee9f22-a577-470a-b2e5-6ee33e367656""},""CId"":{""CId"":""1eee9f22-a577-470a-b2e5-6ee33e367656"",""DId"":""sip:201@10.46.56.38"",""DPkey"":""121762af-b1f7-483b-9828-465e6850ea02""},""DIds"":[{""DT"":9,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},{""DT"":4,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""}],""FSCId"":""1eee9f22-a577-470a-b2e5-6ee33e367656"",""SS"":3}";
            InjectConversationEvent(mivoiceEvent40, 2);

            // ET 3, Cause 39 naming 201 again. 201 is now named in both queue flows.
            var mivoiceEvent41 = @"{""T"":""2019-09-24T19:13:27.244244Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""1eee9f22-a577-470a-b2e5-6ee33e367656""},""CId"":{""CId"":""1eee9f22-a577-470a-b2e5-6ee33e367656"",""DId"":""521"",""DPkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},""DIds"":[{""DT"":13,""Id"":""521"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bea830e7-38e5-44f5-95c9-b26a7c7a6220""},{""DT"":5,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""121762af-b1f7-483b-9828-465e6850ea02""}],""FSCId"":""1eee9f22-a577-470a-b2e5-6ee33e367656"",""SS"":3}";
            InjectConversationEvent(mivoiceEvent41, 2);

            // New CId 96aa… under 1eee…, with IsACD true, pairing 200 with 201. These two ids are
            // the agents whose inboxes hold one item at the end.
            var mivoiceEvent42 = @"{""T"":""2019-09-24T19:13:27.703"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""1eee9f22-a577-470a-b2e5-6ee33e367656""},""CId"":{""CId"":""96aa7fe7-05ba-4c38-8051-60e470e1b835"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":""F.200 L.200"",""DeviceCallid"":""1eee9f22-a577-470a-b2e5-6ee33e367656"",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""96aa7fe7-05ba-4c38-8051-60e470e1b835"",""DevicePkey"":""121762af-b1f7-483b-9828-465e6850ea02""},{""DT"":15,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":9,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""1eee9f22-a577-470a-b2e5-6ee33e367656"",""DevicePkey"":""121762af-b1f7-483b-9828-465e6850ea02""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}";
            InjectConversationEvent(mivoiceEvent42, 2);

            // DS 3 for CId 96aa…. No later event names 96aa…, so it is the last record for that
            // CId.
            var mivoiceEvent43 = @"{""T"":""2019-09-24T19:13:27.863"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""1eee9f22-a577-470a-b2e5-6ee33e367656""},""CId"":{""CId"":""96aa7fe7-05ba-4c38-8051-60e470e1b835"",""DId"":""200"",""DPkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":""F.200 L.200"",""DeviceCallid"":""1eee9f22-a577-470a-b2e5-6ee33e367656"",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":5,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""96aa7fe7-05ba-4c38-8051-60e470e1b835"",""DevicePkey"":""121762af-b1f7-483b-9828-465e6850ea02""},{""DT"":15,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":9,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""1eee9f22-a577-470a-b2e5-6ee33e367656"",""DevicePkey"":""121762af-b1f7-483b-9828-465e6850ea02""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}";
            InjectConversationEvent(mivoiceEvent43, 2);

            // IsNative 85462 for 201, with 200 on the DT 4 entry. 85462 appears only here.
            var mivoiceEvent44 = @"{""IsNative"":true,""T"":""2019-09-24T15:13:28.0849957-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""85462""},""CId"":{""CId"":""85462"",""DId"":""201"",""DPkey"":""121762af-b1f7-483b-9828-465e6850ea02""},""DIds"":[{""DT"":5,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""121762af-b1f7-483b-9828-465e6850ea02""},{""DT"":3,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""121762af-b1f7-483b-9828-465e6850ea02""},{""DT"":4,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8c20f513-b31a-4d49-b4b4-fa120a281dad""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""85462"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
            InjectConversationEvent(mivoiceEvent44, 2);

            // Same as the first ET 41 event except for T. It comes just before the final
            // assertions, so its effect on 201 is the last input they see.
            var mivoiceEvent45 = @"{""T"":""2019-09-24T19:13:38.6689957Z"",""ET"":41,""Cause"":124,""CLD"":{""GCId"":""51198212-9e24-4567-ae55-3803209df5aa""},""CId"":{""CId"":""51198212-9e24-4567-ae55-3803209df5aa"",""DId"":""sip:201@10.46.56.38"",""DPkey"":""121762af-b1f7-483b-9828-465e6850ea02""},""FSCId"":"""",""SS"":3}";
            InjectConversationEvent(mivoiceEvent45, 2);

            // Final state: the agent mapped to 200 is in ConsultCall with one inbox item. The
            // agent mapped to 202 is back to Ready with an empty inbox, even though 202 was named
            // in every flow. The agent mapped to 201 is in InboundCallRinging with one inbox item.
            Assert.AreEqual(AgentStates.ConsultCall, fsAgent1.GetOverridingState());
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);

            // fsAgent2 must read Ready again with nothing left in its inbox, after the ET 1 events
            // 29 and 31 to 34 for its device.
            Assert.AreEqual(AgentStates.Ready, fsAgent2.GetOverridingState());
            Assert.AreEqual(0, fsAgent2.Inbox.Items.Count);

            // fsAgent3 is expected to be ringing with one item. The last events naming 201 are
            // events 42 to 45, which follow every ET 1 event for 85223.
            Assert.AreEqual(AgentStates.InboundCallRinging, fsAgent3.GetOverridingState());
            Assert.AreEqual(1, fsAgent3.Inbox.Items.Count);
        }

    }
}
