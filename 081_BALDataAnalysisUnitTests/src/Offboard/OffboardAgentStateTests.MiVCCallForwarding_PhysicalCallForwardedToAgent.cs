/*
 * Feeds a fixed sequence of JSON conversation events for node 2 into the offboard tester, then
 * checks three agents' overriding states and inbox counts at six checkpoints. Setup maps three
 * agents and one queue to extensions, and a pair of events per agent device leaves all three
 * logged in and Available. A queue call on 524 then gains a second, bridged leg tied to device
 * 204, alongside native calls on 204, 200 and 201. State builds up across every injection, so each
 * checkpoint holds only for events injected in the order written.
 */
using System;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        /// <summary>
        /// One test method drives the whole scenario, and nothing is reset between phases. Each
        /// block of assertions therefore depends on every earlier injection, and adding, removing
        /// or moving an event shifts the state seen at every later checkpoint.
        /// </summary>
        [Test]
        public void MiVCCallForwarding_WebignitePhysicalCallForwardedToAgent()
        {
            // Registers node 2 with its address. Every InjectConversationEvent call below passes
            // the same 2 as its second argument, so changing the node number here means changing
            // it in each of those calls too.
            UseNodeAs(2, "10.46.56.38");
            // The third string given to each agent is the extension that appears in event device
            // ids: "204" for fsAgent1, "200" for fsAgent2 and "201" for fsAgent3. The sip: DIds
            // and the device Ids below refer to these values, so changing one here means editing
            // every matching event.
            UseAgentAs(fsAgent1, "9204", "204");
            UseAgentAs(fsAgent2, "9200", "200");
            UseAgentAs(fsAgent3, "9201", "201");
            // The queue id "524" is the DId and the queue device Id on the GUID-keyed queue call
            // events that start after the first checkpoint.
            UseQueueAs(fsQueue1, "524", "524");

            // Events come in one pair per device: an ET 22 event first, then an ET 28 event with
            // the same sip: DId and DPkey. The second event adds a DT 3 device entry and a GRP
            // list. The devices arrive in the order 200, 204, 201, which differs from the order
            // the agents were set up above.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:36:36.5802968Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:200@10.46.56.38"",""DPkey"":""fc0eebac-fe4a-46e3-8507-98b9d7469b0e""},""FSCId"":"""",""SS"":3}",
2);
            // Second event of the pair for device 200 (fsAgent2). Its DevicePkey repeats the DPkey
            // of the event before it, which ties the device entry to the same device.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:36:36.5802968Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:200@10.46.56.38"",""DPkey"":""fc0eebac-fe4a-46e3-8507-98b9d7469b0e""},""DIds"":[{""DT"":3,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""fc0eebac-fe4a-46e3-8507-98b9d7469b0e""}],""FSCId"":"""",""SS"":3,""GRP"":[""067eef2c-59eb-4f64-84e9-fc2fad8b56ad""]}",
2);
            // Pair for device 204, the extension given to fsAgent1. That same device later appears
            // on the queue call's second leg.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:36:38.5892968Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:204@10.46.56.38"",""DPkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},""FSCId"":"""",""SS"":3}",
2);
            // Like the other second events, this one carries a GRP list with a single entry that
            // differs from the other devices' entries.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:36:38.5892968Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:204@10.46.56.38"",""DPkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},""DIds"":[{""DT"":3,""Id"":""204"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""}],""FSCId"":"""",""SS"":3,""GRP"":[""964294ff-703b-4867-ad47-18b899f9933d""]}",
2);
            // Pair for device 201 (fsAgent3). Once it is injected, every agent has had both events
            // of its pair.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:36:42.1092968Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:201@10.46.56.38"",""DPkey"":""19c24531-84a3-4449-8535-19f6f4eddab2""},""FSCId"":"""",""SS"":3}",
2);
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:36:42.1092968Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:201@10.46.56.38"",""DPkey"":""19c24531-84a3-4449-8535-19f6f4eddab2""},""DIds"":[{""DT"":3,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""19c24531-84a3-4449-8535-19f6f4eddab2""}],""FSCId"":"""",""SS"":3,""GRP"":[""2b8c34b7-3526-4ba7-b094-2859a93effb4""]}",
2);

            // First checkpoint. With only the paired device events injected, each agent must be
            // logged in, report Available as its overriding state and hold no inbox items. The
            // fsAgent fields are cast to Agent to reach GetOverridingState, LoggedIn and Inbox.
            Assert.AreEqual(AgentStates.Available, ((Agent)fsAgent1).GetOverridingState());
            Assert.IsTrue(((Agent)fsAgent1).LoggedIn);
            // Inbox counts are checked alongside state because later checkpoints expect exactly
            // one item for each agent named in the active call events. A count of zero here shows
            // that the device pair events add no item.
            Assert.AreEqual(0, ((Agent)fsAgent1).Inbox.Items.Count);

            Assert.AreEqual(AgentStates.Available, ((Agent)fsAgent2).GetOverridingState());
            Assert.IsTrue(((Agent)fsAgent2).LoggedIn);
            Assert.AreEqual(0, ((Agent)fsAgent2).Inbox.Items.Count);

            Assert.AreEqual(AgentStates.Available, ((Agent)fsAgent3).GetOverridingState());
            Assert.IsTrue(((Agent)fsAgent3).LoggedIn);
            Assert.AreEqual(0, ((Agent)fsAgent3).Inbox.Items.Count);

            // The queue call starts here. CId and CLD GCId share one GUID, DId is the queue 524,
            // and DIds list caller 5000 and the queue under several DT values. This event has DS
            // 1, and later events for the same call carry DS 3, 16 and 5.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:21.709"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DId"":""524"",""DPkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},""DIds"":[{""DT"":4,""Id"":""5000"",""CLID"":""Casey Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""524"",""CLID"":"""",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},{""DT"":15,""Id"":""5000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""524"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""}],""DS"":1,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}",
2);
            // A run of ET 36, Cause 80 events follows. Each carries one MI entry of type
            // CallDetail, whose CT is a short XML string holding a single element. The quotes
            // inside it are doubled because the JSON sits in a verbatim C# string. This first one
            // carries the global call id.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:21.8132279Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DId"":""524"",""DPkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},""DIds"":[{""DT"":3,""Id"":""524"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>919c6ff0-28b4-4a1b-bc4c-7100ee2ac745</GlobalCallId>""}],""SS"":3}",
2);
            // ET 10 on the same call with DS 3. Its DT 15 device entry now has DeviceCallid set to
            // the call GUID, where the DS 1 event left it empty.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:21.709"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DId"":""524"",""DPkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},""DIds"":[{""DT"":4,""Id"":""5000"",""CLID"":""Casey Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""524"",""CLID"":"""",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},{""DT"":15,""Id"":""5000"",""CLID"":"""",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},{""DT"":9,""Id"":""524"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}",
2);
            // The PFANI element carries the caller number 5000, which matches the Id of the DT 4
            // device entry.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:21.8372284Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DId"":""524"",""DPkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},""DIds"":[{""DT"":3,""Id"":""524"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFANI>5000</PFANI>""}],""SS"":3}",
2);
            // ANI here and PhoneNumber in the next event repeat the caller number 5000. Each
            // CallDetail element arrives in its own event rather than together in one MI list.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:21.8382283Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DId"":""524"",""DPkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},""DIds"":[{""DT"":3,""Id"":""524"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ANI>5000</ANI>""}],""SS"":3}",
2);
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:21.8382283Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DId"":""524"",""DPkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},""DIds"":[{""DT"":3,""Id"":""524"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PhoneNumber>5000</PhoneNumber>""}],""SS"":3}",
2);
            // PFDNIS here and DNIS in the next event both carry the queue id 524.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:21.8392286Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DId"":""524"",""DPkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},""DIds"":[{""DT"":3,""Id"":""524"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFDNIS>524</PFDNIS>""}],""SS"":3}",
2);
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:21.8412281Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DId"":""524"",""DPkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},""DIds"":[{""DT"":3,""Id"":""524"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><DNIS>524</DNIS>""}],""SS"":3}",
2);
            // TicketId repeats the global call id that the first CallDetail event sent as
            // GlobalCallId.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:21.8412281Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DId"":""524"",""DPkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},""DIds"":[{""DT"":3,""Id"":""524"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>919c6ff0-28b4-4a1b-bc4c-7100ee2ac745</TicketId>""}],""SS"":3}",
2);
            // PFCALLERNAME here and CallerName in the next event carry the same caller name that
            // appears as CLID on the DT 4 device entry.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:21.8412281Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DId"":""524"",""DPkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},""DIds"":[{""DT"":3,""Id"":""524"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>Casey Example</PFCALLERNAME>""}],""SS"":3}",
2);
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:21.8422284Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DId"":""524"",""DPkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},""DIds"":[{""DT"":3,""Id"":""524"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>Casey Example</CallerName>""}],""SS"":3}",
2);
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:21.709"",""Cause"":77,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DId"":""524"",""DPkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},""DIds"":[{""DT"":4,""Id"":""5000"",""CLID"":""Casey Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""524"",""CLID"":"""",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},{""DT"":15,""Id"":""5000"",""CLID"":"""",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},{""DT"":9,""Id"":""524"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}",
2);
            // Another ET 10 for the call with DS 3, stamped later than the earlier ET 10 and
            // otherwise carrying the same device list.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:21.809"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DId"":""524"",""DPkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},""DIds"":[{""DT"":4,""Id"":""5000"",""CLID"":""Casey Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""524"",""CLID"":"""",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},{""DT"":15,""Id"":""5000"",""CLID"":"""",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},{""DT"":9,""Id"":""524"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}",
2);
            // ET 6 with DS 16 and IsACD true. The same DS value and IsACD flag reappear later on
            // the agent-side leg.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:21.809"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DId"":""524"",""DPkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},""DIds"":[{""DT"":4,""Id"":""5000"",""CLID"":""Casey Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""524"",""CLID"":"""",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},{""DT"":15,""Id"":""5000"",""CLID"":"""",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},{""DT"":9,""Id"":""524"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""}],""DS"":16,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28""}",
2);
            // From this event on, the queue-side events carry a SiteId, which the earlier events
            // for this call lack.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:21.899"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DId"":""524"",""DPkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},""DIds"":[{""DT"":4,""Id"":""5000"",""CLID"":""Casey Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""524"",""CLID"":"""",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},{""DT"":15,""Id"":""5000"",""CLID"":"""",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},{""DT"":9,""Id"":""524"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28"",""SiteId"":""6fc198f9-b3ad-4b08-9655-adac4b7bfe40""}",
2);
            // ET 12 with Cause 103 and DS 5. DS 5 appears again on the final ET 47 event of the
            // bridged leg.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:21.899"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DId"":""524"",""DPkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},""DIds"":[{""DT"":4,""Id"":""5000"",""CLID"":""Casey Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""524"",""CLID"":"""",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},{""DT"":15,""Id"":""5000"",""CLID"":"""",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},{""DT"":9,""Id"":""524"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28"",""SiteId"":""6fc198f9-b3ad-4b08-9655-adac4b7bfe40""}",
2);
            // This ET 12 event uses a Z-suffixed timestamp and a short form. It has two identical
            // DT 13 entries for the queue, and its FSCId is set to the global call id, where the
            // longer events above leave FSCId empty.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:22.149Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DId"":""524"",""DPkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},""DIds"":[{""DT"":13,""Id"":""524"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},{""DT"":13,""Id"":""524"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""}],""FSCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""SS"":3}",
2);
            // ET 9 keeps the queue call's CId but names device 204 (fsAgent1) as DId and DPkey.
            // This is the first event that ties the queue call to that agent's device.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:23.153Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DId"":""sip:204@10.46.56.38"",""DPkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},""DIds"":[{""DT"":9,""Id"":""524"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},{""DT"":4,""Id"":""5000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""SS"":3}",
2);
            // ET 3 lists the queue under DT 13 and extension 204 under DT 5, again with the global
            // call id as FSCId.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:23.404Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DId"":""524"",""DPkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},""DIds"":[{""DT"":13,""Id"":""524"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ff87b256-e602-4002-885b-96261ee5c32f""},{""DT"":5,""Id"":""204"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""}],""FSCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""SS"":3}",
2);
            // A second call id starts here. DId is 5000, while CLD GCId still holds the global
            // call id, so both legs share one global id. In DIds, the 5000 entry's DeviceCallid is
            // the global id, the 204 entries carry either the new id or the global one, and CD is
            // 2 instead of 1.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:23.799"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""1755117c-61dd-4f12-8c81-90b7945f122d"",""DId"":""5000""},""DIds"":[{""DT"":4,""Id"":""5000"",""CLID"":""Casey Example"",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},{""DT"":5,""Id"":""204"",""CLID"":""Outbound Call"",""DeviceCallid"":""1755117c-61dd-4f12-8c81-90b7945f122d"",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},{""DT"":15,""Id"":""5000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""204"",""CLID"":""Outbound Call"",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28"",""SiteId"":""6fc198f9-b3ad-4b08-9655-adac4b7bfe40""}",
2);
            // ET 10 for the new leg with DS 3, mirroring the ET 10 events of the queue-side leg.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:23.949"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""1755117c-61dd-4f12-8c81-90b7945f122d"",""DId"":""5000""},""DIds"":[{""DT"":4,""Id"":""5000"",""CLID"":""Casey Example"",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},{""DT"":5,""Id"":""204"",""CLID"":""Outbound Call"",""DeviceCallid"":""1755117c-61dd-4f12-8c81-90b7945f122d"",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},{""DT"":15,""Id"":""5000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""204"",""CLID"":""Outbound Call"",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28"",""SiteId"":""6fc198f9-b3ad-4b08-9655-adac4b7bfe40""}",
2);
            // First native event (IsNative true, MT 8). It uses a short numeric call id in CId,
            // CLD GCId and FSCId instead of GUIDs. Its timestamp carries a -04:00 offset, four
            // hours behind UTC under ISO 8601, so once converted its time falls between its
            // neighbours' times. Device 204 is listed under DT 5 and DT 3, and 5000 under DT 4.
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2019-07-12T15:37:24.1631642-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""78564""},""CId"":{""CId"":""78564"",""DId"":""204"",""DPkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},""DIds"":[{""DT"":5,""Id"":""204"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},{""DT"":3,""Id"":""204"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},{""DT"":4,""Id"":""5000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""78564"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}",
2);
            // ET 6 on the second leg with DS 16 and IsACD, the same DS value the queue-side leg
            // reached earlier.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:26.889"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""1755117c-61dd-4f12-8c81-90b7945f122d"",""DId"":""5000""},""DIds"":[{""DT"":4,""Id"":""5000"",""CLID"":""Casey Example"",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},{""DT"":5,""Id"":""204"",""CLID"":""Outbound Call"",""DeviceCallid"":""1755117c-61dd-4f12-8c81-90b7945f122d"",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},{""DT"":15,""Id"":""5000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""204"",""CLID"":""Outbound Call"",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28"",""SiteId"":""6fc198f9-b3ad-4b08-9655-adac4b7bfe40""}",
2);
            // ET 46 sets BridgeAId to the global call id and BridgeBId to the second leg's id,
            // which joins the two legs. Its DId is 204. The DT 9 entry now carries the second
            // leg's id, and the DT 15 entry carries the global id where it was empty before.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:26.899"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""1755117c-61dd-4f12-8c81-90b7945f122d"",""DId"":""204"",""DPkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},""DIds"":[{""DT"":4,""Id"":""5000"",""CLID"":""Casey Example"",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},{""DT"":5,""Id"":""204"",""CLID"":""Outbound Call"",""DeviceCallid"":""1755117c-61dd-4f12-8c81-90b7945f122d"",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},{""DT"":15,""Id"":""5000"",""CLID"":"""",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},{""DT"":9,""Id"":""204"",""CLID"":""Outbound Call"",""DeviceCallid"":""1755117c-61dd-4f12-8c81-90b7945f122d"",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""BridgeAId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""BridgeBId"":""1755117c-61dd-4f12-8c81-90b7945f122d"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28"",""SiteId"":""6fc198f9-b3ad-4b08-9655-adac4b7bfe40""}",
2);
            // Native ET 6 on the same numeric call for device 204. It lists 204 under DT 9 and DT
            // 5, where the earlier native event used DT 5 and DT 3.
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2019-07-12T15:37:27.0715455-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""78564""},""CId"":{""CId"":""78564"",""DId"":""204"",""DPkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},""DIds"":[{""DT"":9,""Id"":""204"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},{""DT"":5,""Id"":""204"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},{""DT"":4,""Id"":""5000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""78564"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}",
2);

            // Second checkpoint. After the bridged leg and the native events on 204, fsAgent1 is
            // Notready with one inbox item.
            Assert.AreEqual(AgentStates.Notready, ((Agent)fsAgent1).GetOverridingState());
            Assert.AreEqual(1, ((Agent)fsAgent1).Inbox.Items.Count);

            // No event since the first checkpoint has named device 200 or 201, so fsAgent2 and
            // fsAgent3 still show the Available state and empty inboxes from setup.
            Assert.AreEqual(AgentStates.Available, ((Agent)fsAgent2).GetOverridingState());
            Assert.AreEqual(0, ((Agent)fsAgent2).Inbox.Items.Count);

            Assert.AreEqual(AgentStates.Available, ((Agent)fsAgent3).GetOverridingState());
            Assert.AreEqual(0, ((Agent)fsAgent3).Inbox.Items.Count);

            // Native call 78505 on device 200 (fsAgent2). The ET 14 event lists only 200, under DT
            // 15. The ET 11 event that follows, with Cause 131, lists 200 under DT 4 and 204 under
            // DT 5.
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2019-07-12T15:37:35.0743254-04:00"",""ET"":14,""Cause"":77,""CLD"":{""GCId"":""78505""},""CId"":{""CId"":""78505"",""DId"":""200"",""DPkey"":""fc0eebac-fe4a-46e3-8507-98b9d7469b0e""},""DIds"":[{""DT"":15,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""fc0eebac-fe4a-46e3-8507-98b9d7469b0e""}],""FSCId"":""78505"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}",
2);
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2019-07-12T15:37:35.0753248-04:00"",""ET"":11,""Cause"":131,""CLD"":{""GCId"":""78505""},""CId"":{""CId"":""78505"",""DId"":""200"",""DPkey"":""fc0eebac-fe4a-46e3-8507-98b9d7469b0e""},""DIds"":[{""DT"":4,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""fc0eebac-fe4a-46e3-8507-98b9d7469b0e""},{""DT"":5,""Id"":""204"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""}],""FSCId"":""78505"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}",
2);
            // Native call 77293 names device 204 under both DT 5 and DT 2 with ET 1. No other
            // event uses this id, and fsAgent1's state and inbox count are the same at the next
            // checkpoint.
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2019-07-12T15:37:35.1753264-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""77293""},""CId"":{""CId"":""77293"",""DId"":""204"",""DPkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},""DIds"":[{""DT"":5,""Id"":""204"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},{""DT"":2,""Id"":""204"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""}],""FSCId"":""77293"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}",
2);
            // Call 78470 on device 201 (fsAgent3), with Cause 21, lists 204, 201 and 200 together.
            // The ET 4 event that follows for 78505 carries the same three devices, so both native
            // calls name all three agents' extensions.
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2019-07-12T15:37:35.2763278-04:00"",""ET"":4,""Cause"":21,""CLD"":{""GCId"":""78470""},""CId"":{""CId"":""78470"",""DId"":""201"",""DPkey"":""19c24531-84a3-4449-8535-19f6f4eddab2""},""DIds"":[{""DT"":5,""Id"":""204"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},{""DT"":3,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""19c24531-84a3-4449-8535-19f6f4eddab2""},{""DT"":4,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""fc0eebac-fe4a-46e3-8507-98b9d7469b0e""}],""FSCId"":""78470"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}",
2);
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2019-07-12T15:37:35.3773274-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""78505""},""CId"":{""CId"":""78505"",""DId"":""200"",""DPkey"":""fc0eebac-fe4a-46e3-8507-98b9d7469b0e""},""DIds"":[{""DT"":5,""Id"":""204"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},{""DT"":3,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""19c24531-84a3-4449-8535-19f6f4eddab2""},{""DT"":4,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""fc0eebac-fe4a-46e3-8507-98b9d7469b0e""}],""FSCId"":""78505"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}",
2);

            // Third checkpoint. fsAgent1 keeps the Notready state and single item it had at the
            // previous checkpoint.
            Assert.AreEqual(AgentStates.Notready, ((Agent)fsAgent1).GetOverridingState());
            Assert.AreEqual(1, ((Agent)fsAgent1).Inbox.Items.Count);

            // fsAgent2, whose device 200 is the DId of call 78505, is now OnHold and holds one
            // inbox item.
            Assert.AreEqual(AgentStates.OnHold, ((Agent)fsAgent2).GetOverridingState());
            Assert.AreEqual(1, ((Agent)fsAgent2).Inbox.Items.Count);

            // fsAgent3, whose device 201 is the DId of call 78470, is OffHook with one inbox item.
            Assert.AreEqual(AgentStates.OffHook, ((Agent)fsAgent3).GetOverridingState());
            Assert.AreEqual(1, ((Agent)fsAgent3).Inbox.Items.Count);

            // ET 6 arrives on 78470 and then on 78505. Both events list 201 under DT 9, where the
            // ET 4 events listed it under DT 3.
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2019-07-12T15:37:39.6139528-04:00"",""ET"":6,""Cause"":21,""CLD"":{""GCId"":""78470""},""CId"":{""CId"":""78470"",""DId"":""201"",""DPkey"":""19c24531-84a3-4449-8535-19f6f4eddab2""},""DIds"":[{""DT"":9,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""19c24531-84a3-4449-8535-19f6f4eddab2""},{""DT"":5,""Id"":""204"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},{""DT"":4,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""fc0eebac-fe4a-46e3-8507-98b9d7469b0e""}],""FSCId"":""78470"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}",
2);
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2019-07-12T15:37:39.7149567-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""78505""},""CId"":{""CId"":""78505"",""DId"":""200"",""DPkey"":""fc0eebac-fe4a-46e3-8507-98b9d7469b0e""},""DIds"":[{""DT"":9,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""19c24531-84a3-4449-8535-19f6f4eddab2""},{""DT"":5,""Id"":""204"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},{""DT"":4,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""fc0eebac-fe4a-46e3-8507-98b9d7469b0e""}],""FSCId"":""78505"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}",
2);

            // Only fsAgent3 changes at this checkpoint.
            Assert.AreEqual(AgentStates.Notready, ((Agent)fsAgent1).GetOverridingState());
            Assert.AreEqual(1, ((Agent)fsAgent1).Inbox.Items.Count);
            Assert.AreEqual(AgentStates.OnHold, ((Agent)fsAgent2).GetOverridingState());
            Assert.AreEqual(1, ((Agent)fsAgent2).Inbox.Items.Count);
            // fsAgent3 moves from OffHook to WrapUp and keeps its inbox item, so the item outlives
            // the state change.
            Assert.AreEqual(AgentStates.WrapUp, ((Agent)fsAgent3).GetOverridingState());
            Assert.AreEqual(1, ((Agent)fsAgent3).Inbox.Items.Count);

            // Calls 78505 and 78470 each get two ET 1 events: one with an empty DT 2 device entry,
            // and one naming the call's own device under DT 2. The four events come in the order
            // 78505, 78470, 78470, 78505, and each call's empty-entry variant comes first.
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2019-07-12T15:37:47.6920393-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""78505""},""CId"":{""CId"":""78505"",""DId"":""200"",""DPkey"":""fc0eebac-fe4a-46e3-8507-98b9d7469b0e""},""DIds"":[{""DT"":5,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""fc0eebac-fe4a-46e3-8507-98b9d7469b0e""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""78505"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}",
2);
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2019-07-12T15:37:47.6920393-04:00"",""ET"":1,""Cause"":21,""CLD"":{""GCId"":""78470""},""CId"":{""CId"":""78470"",""DId"":""201"",""DPkey"":""19c24531-84a3-4449-8535-19f6f4eddab2""},""DIds"":[{""DT"":5,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""19c24531-84a3-4449-8535-19f6f4eddab2""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""78470"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}",
2);
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2019-07-12T15:37:47.6920393-04:00"",""ET"":1,""Cause"":21,""CLD"":{""GCId"":""78470""},""CId"":{""CId"":""78470"",""DId"":""201"",""DPkey"":""19c24531-84a3-4449-8535-19f6f4eddab2""},""DIds"":[{""DT"":5,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""19c24531-84a3-4449-8535-19f6f4eddab2""},{""DT"":2,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""19c24531-84a3-4449-8535-19f6f4eddab2""}],""FSCId"":""78470"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}",
2);
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2019-07-12T15:37:48.149038-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""78505""},""CId"":{""CId"":""78505"",""DId"":""200"",""DPkey"":""fc0eebac-fe4a-46e3-8507-98b9d7469b0e""},""DIds"":[{""DT"":5,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""fc0eebac-fe4a-46e3-8507-98b9d7469b0e""},{""DT"":2,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""fc0eebac-fe4a-46e3-8507-98b9d7469b0e""}],""FSCId"":""78505"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}",
2);

            // Fourth checkpoint. fsAgent1 is unchanged, since neither the bridged leg nor native
            // call 78564 has had an event since the previous checkpoint.
            Assert.AreEqual(AgentStates.Notready, ((Agent)fsAgent1).GetOverridingState());
            Assert.AreEqual(1, ((Agent)fsAgent1).Inbox.Items.Count);

            // After both native calls have had their ET 1 pairs, fsAgent2 and fsAgent3 are
            // Available with empty inboxes, undoing the OnHold and WrapUp states.
            Assert.AreEqual(AgentStates.Available, ((Agent)fsAgent2).GetOverridingState());
            Assert.AreEqual(0, ((Agent)fsAgent2).Inbox.Items.Count);

            Assert.AreEqual(AgentStates.Available, ((Agent)fsAgent3).GetOverridingState());
            Assert.AreEqual(0, ((Agent)fsAgent3).Inbox.Items.Count);

            // ET 47 on the second leg, with Cause 81 and DS 5, still carrying both bridge ids.
            InjectConversationEvent(
@"{""T"":""2019-07-12T19:37:53.639"",""ET"":47,""Cause"":81,""CLD"":{""GCId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},""CId"":{""CId"":""1755117c-61dd-4f12-8c81-90b7945f122d"",""DId"":""204"",""DPkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},""DIds"":[{""DT"":4,""Id"":""5000"",""CLID"":""Casey Example"",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},{""DT"":5,""Id"":""204"",""CLID"":""Outbound Call"",""DeviceCallid"":""1755117c-61dd-4f12-8c81-90b7945f122d"",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},{""DT"":15,""Id"":""5000"",""CLID"":"""",""DeviceCallid"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745""},{""DT"":9,""Id"":""204"",""CLID"":""Outbound Call"",""DeviceCallid"":""1755117c-61dd-4f12-8c81-90b7945f122d"",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""BridgeAId"":""919c6ff0-28b4-4a1b-bc4c-7100ee2ac745"",""BridgeBId"":""1755117c-61dd-4f12-8c81-90b7945f122d"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.28"",""SiteId"":""6fc198f9-b3ad-4b08-9655-adac4b7bfe40""}",
2);
            // Call 78564 on device 204 gets the same pair of ET 1 events as the other native
            // calls: first with an empty DT 2 entry, then with 204 named.
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2019-07-12T15:37:53.9160922-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""78564""},""CId"":{""CId"":""78564"",""DId"":""204"",""DPkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},""DIds"":[{""DT"":5,""Id"":""204"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""78564"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}",
2);
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2019-07-12T15:37:53.9160922-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""78564""},""CId"":{""CId"":""78564"",""DId"":""204"",""DPkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},""DIds"":[{""DT"":5,""Id"":""204"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""},{""DT"":2,""Id"":""204"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""073178ce-37f3-419f-b001-7a1eb151c5ca""}],""FSCId"":""78564"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}",
2);

            // Final checkpoint. Every agent is Available with an empty inbox, so each inbox item
            // seen at earlier checkpoints has been removed by the events injected since.
            Assert.AreEqual(AgentStates.Available, ((Agent)fsAgent1).GetOverridingState());
            Assert.AreEqual(0, ((Agent)fsAgent1).Inbox.Items.Count);

            Assert.AreEqual(AgentStates.Available, ((Agent)fsAgent2).GetOverridingState());
            Assert.AreEqual(0, ((Agent)fsAgent2).Inbox.Items.Count);

            Assert.AreEqual(AgentStates.Available, ((Agent)fsAgent3).GetOverridingState());
            Assert.AreEqual(0, ((Agent)fsAgent3).Inbox.Items.Count);
        }
    }
}
