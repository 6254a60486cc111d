/*
 * Replays a recorded call scenario for three agents into the test harness inherited from
 * OffboardTesterBase and checks every agent at three checkpoints. It binds the agent objects to
 * extensions 6000, 6010 and 6020 on one node. It then feeds JSON conversation events one at a time
 * through InjectConversationEvent, each tagged with the same node number. The checkpoints expect
 * all agents idle with empty inboxes, then agent 1 on hold and agents 2 and 3 talking with one
 * "3-Party Conf" inbox item each, then all idle and empty again. The agents' state carries over
 * between injections, so the order of the calls is part of what the test checks.
 */
using NUnit.Framework;
using System;

namespace BAL.DataAnalysis.UnitTests2 {
    using jaltaRen.UnitTests.Common;
    using jaltaRen.BAL.DataAnalysis;

    [TestFixture]
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        /// <summary>
        /// NUnit finds the method through this attribute. The objects it works on (fsAgent1 to
        /// fsAgent3 and fsMedia1) are not declared in this method, so they come from the fixture's
        /// base class or from another part of this partial class.
        /// </summary>
        [Test]
        /*
         Description:
         1.	Agent 1 makes an outside call to Agent 2 – A1CallsA2()
         2.	While the call in progress, Agent 1 makes an outside call to Agent 3 – A1CallsA3()
         3.	Agent 1 enters a conference – all parties 3-Party Conference
         4.	Agent 2 logs out, Agent 2 logs in, re-establish call with Agent 1
         5.	Agent 1 hangs up
         */
        public void A5000_A1CallsA2_A1CallsA3_A1Conference_TFS515894()
        {
            // This is the expected value for both FromName and FromAddress of the single inbox
            // item each agent holds at the middle checkpoint. Changing it changes six assertions
            // at once.
            string satisfactionSurveyTitle = "3-Party Conf";
            // The first argument, 2, is the same value every InjectConversationEvent call below
            // passes as its second argument. The "812" given here also reads as the leading digits
            // of the ids "8126010" and "8126000" that appear in some native events.
            UseNodeAs(2, "10.211.43.217", "812", 5, 10);
            // Agent 1 is bound to "6000", passed twice. The events below refer to this agent under
            // that string, both bare and inside a sip: URI, and pair it with one fixed device key.
            UseAgentAs(fsAgent1, "6000", "6000");
            // Agent 2 is bound to "6010". In the call events this extension takes part in the
            // second call leg.
            UseAgentAs(fsAgent2, "6010", "6010");
            // Agent 3 is bound to "6020". After the setup block, only events marked IsNative
            // mention this extension.
            UseAgentAs(fsAgent3, "6020", "6020");
            // The PBX type is set before the first event is injected, so every event below is
            // handled with SwitchDirect already in effect.
            fsMedia1.PBXType = jaltaRen.Configuration.BusinessObjects.SIP.PbxType.SwitchDirect;

            // Each event is a C# verbatim string, where a doubled quote stands for one quote
            // character in the JSON. This event and the next carry the same timestamp and device
            // key for 6000, with ET 22 first and ET 28 second. The key paired with 6000 here is
            // the DevicePkey that later marks agent 1's entries in the call events.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:24:47.6720012Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:6000@10.211.43.217"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""FSCId"":"""",""SS"":3}",2);
            // The ET 28 event adds a DIds entry for 6000 with the same key, plus a GRP array with
            // one value. Each agent's setup pair carries its own GRP value.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:24:47.6720012Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:6000@10.211.43.217"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""DIds"":[{""DT"":3,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""}],""FSCId"":"""",""SS"":3,""GRP"":[""8dc439d3-49ab-43fa-9c02-f89a3e966b94""]}",2);
            // Unlike the events around it, this ET 37 event names the node address rather than an
            // extension as DId, carries no device key and uses Cause 80 instead of 120.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:24:48.0975414Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.211.43.217""},""SS"":3}",2);
            // This is the same ET 22 then ET 28 pattern as for 6000, now for 6010 with that
            // extension's own device key.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:25:23.5665414Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:6010@10.211.43.217"",""DPkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},""FSCId"":"""",""SS"":3}",2);
            // The GRP value given to 6010 here is repeated unchanged in 6010's second ET 28 event
            // further down.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:25:23.5665414Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:6010@10.211.43.217"",""DPkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},""DIds"":[{""DT"":3,""Id"":""6010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""}],""FSCId"":"""",""SS"":3,""GRP"":[""c49806d5-2ce6-4466-959b-0623b5adaf4c""]}",2);
            // This ET 23 event for 6010 sits between two ET 22/28 pairs for the same extension.
            // The first checkpoint expects agent 2 logged in and idle, so the pair that follows
            // has to be the last word on agent 2 before it.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:25:36.3675414Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:6010@10.211.43.217"",""DPkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},""FSCId"":"""",""SS"":3}",2);

            // This is the setup pair for 6020, with its own device key and its own GRP value.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:25:49.9155414Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:6020@10.211.43.217"",""DPkey"":""3ac19cbd-cee0-4613-afc4-763ffd6f4502""},""FSCId"":"""",""SS"":3}",2);
            InjectConversationEvent(@"{""T"":""2021-03-18T08:25:49.9155414Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:6020@10.211.43.217"",""DPkey"":""3ac19cbd-cee0-4613-afc4-763ffd6f4502""},""DIds"":[{""DT"":3,""Id"":""6020"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3ac19cbd-cee0-4613-afc4-763ffd6f4502""}],""FSCId"":"""",""SS"":3,""GRP"":[""6ed7749a-8841-437b-aa49-91e4844980e9""]}",2);
            // This repeats 6010's ET 22 event with the same key as before, at a later timestamp
            // than the ET 23 event.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:26:38.5945414Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:6010@10.211.43.217"",""DPkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},""FSCId"":"""",""SS"":3}",2);
            // This repeats 6010's ET 28 event with the same DIds entry and the same GRP value as
            // the first one.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:26:38.5945414Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:6010@10.211.43.217"",""DPkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},""DIds"":[{""DT"":3,""Id"":""6010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""}],""FSCId"":"""",""SS"":3,""GRP"":[""c49806d5-2ce6-4466-959b-0623b5adaf4c""]}",2);

            // First checkpoint. GetOverridingState is what the test compares, not a raw state
            // field, and after setup alone it must report Idle for agent 1.
            Assert.AreEqual(AgentStates.Idle, fsAgent1.GetOverridingState());
            // Agent 1 must be logged in before any call event arrives.
            Assert.IsTrue(fsAgent1.LoggedIn);
            // No call events have been injected yet, so agent 1's inbox must still be empty.
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);

            // Agent 2 must read Idle even though its setup included the ET 23 event between its
            // two ET 22/28 pairs.
            Assert.AreEqual(AgentStates.Idle, fsAgent2.GetOverridingState());
            // This holds only because 6010's second ET 22/28 pair comes after its ET 23 event.
            Assert.IsTrue(fsAgent2.LoggedIn);
            // Agent 2's inbox must be empty before any call event.
            Assert.AreEqual(0, fsAgent2.Inbox.Items.Count);

            // Agent 3 received only a single setup pair and must also be Idle.
            Assert.AreEqual(AgentStates.Idle, fsAgent3.GetOverridingState());
            // Agent 3 must be logged in.
            Assert.IsTrue(fsAgent3.LoggedIn);
            // Agent 3's inbox must be empty at this point.
            Assert.AreEqual(0, fsAgent3.Inbox.Items.Count);

            // This opens the first call. GCId and CId hold the same GUID, and that GUID stays the
            // GCId of every GUID-keyed event up to the end. DIds lists 6010 as DT 8, with that
            // GUID as its device call id, and 6000 as DT 3, each with its own device key.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:28:57.8745414Z"",""ET"":9,""Cause"":64,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""sip:6000@10.211.43.217"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""DIds"":[{""DT"":8,""Id"":""6010"",""CLID"":"""",""DeviceCallid"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},{""DT"":3,""Id"":""6000"",""CLID"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""}],""FSCId"":"""",""SS"":3}",2);
            // This ET 21 event for the same call uses DS 1. DId is now the bare "6000" instead of
            // a sip: URI, and the DT 5 and DT 9 entries carry the label "Outbound Call". Its
            // timestamp has no zone suffix, unlike the setup events.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:28:58.561"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""6000"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""DIds"":[{""DT"":4,""Id"":""6000"",""CLID"":""Agent2 6010"",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":5,""Id"":""6000"",""CLID"":""Outbound Call"",""DeviceCallid"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":15,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":9,""Id"":""6000"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.211.43.217"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.20.135""}",2);
            // This ET 10 event for the same call moves to DS 3. The DT 9 entry now has a
            // single-space Id and no device key, keeping only the CLID label "Agent1 6000".
            InjectConversationEvent(@"{""T"":""2021-03-18T08:28:59.041"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""6000"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""DIds"":[{""DT"":4,""Id"":""6000"",""CLID"":""Agent2 6010"",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":5,""Id"":""6000"",""CLID"":""Agent1 6000"",""DeviceCallid"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":15,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":9,""Id"":"" "",""CLID"":""Agent1 6000"",""DeviceCallid"":""""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.211.43.217"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.20.135""}",2);
            // Native events set IsNative and use one numeric id for GCId, CId and FSCId alike, so
            // they are not linked to the GUID call by id. Their timestamps carry an offset:
            // 01:28:59.214 at -07:00 is 08:28:59.214 UTC. That falls between the clock readings of
            // the events on either side. The DT 6 entry is blank and the DT 4 party is "8126010".
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2021-03-18T01:28:59.2141519-07:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""33663048""},""CId"":{""CId"":""33663048"",""DId"":""6000"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""DIds"":[{""DT"":5,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":3,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":4,""Id"":""8126010"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33663048"",""OIP"":""10.211.43.217"",""MT"":3,""SS"":3}",2);
            // This is the only event in the test that sets IgnoreEvent. Apart from the flag, it
            // repeats the previous GUID event's DIds with DS 16.
            InjectConversationEvent(@"{""IgnoreEvent"":true,""T"":""2021-03-18T08:29:00.201"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""6000"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""DIds"":[{""DT"":4,""Id"":""6000"",""CLID"":""Agent2 6010"",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":5,""Id"":""6000"",""CLID"":""Agent1 6000"",""DeviceCallid"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":15,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":9,""Id"":"" "",""CLID"":""Agent1 6000"",""DeviceCallid"":""""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.211.43.217"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.20.135""}",2);
            // This native ET 6 event for the same numeric call lists DT 9, 5 and 4 entries. It has
            // no blank DT 6 entry, unlike the native ET 4 event before it.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2021-03-18T01:29:00.5296511-07:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""33663048""},""CId"":{""CId"":""33663048"",""DId"":""6000"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""DIds"":[{""DT"":9,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":5,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":4,""Id"":""8126010"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33663048"",""OIP"":""10.211.43.217"",""MT"":3,""SS"":3}",2);

            // This starts 24 ET 36 events for the first call, all with Cause 80. Each carries one
            // MI item with CTSt "CallDetail", and its CT holds a single XML element. DId and the
            // DT 3 device Id both equal the global call GUID. In the verbatim string, \"" yields
            // \" in the JSON text, which JSON decoding turns into a plain quote, so the CT value
            // begins with <?xml version="1.0".
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7966784Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TargetUriEmbedded />""}],""SS"":3}",2);
            // This is an empty element, as are most in the block. Only a handful of these events
            // carry a value.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7966784Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><HistoryUrl />""}],""SS"":3}",2);
            // PhoneNumber carries 6000, the extension that started the call.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7966784Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PhoneNumber>6000</PhoneNumber>""}],""SS"":3}",2);
            // TicketId carries the same GUID as the call's GCId.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7966784Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>f0679dcf-84e8-4415-a538-ccffd3272e5e</TicketId>""}],""SS"":3}",2);
            // The events up to here share one timestamp. The rest of the block shares a second,
            // slightly later one.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7966784Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PortDN />""}],""SS"":3}",2);
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7966784Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><OutboundCallType />""}],""SS"":3}",2);
            // GlobalCallId repeats the GCId GUID, the same value TicketId carried.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7976662Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>f0679dcf-84e8-4415-a538-ccffd3272e5e</GlobalCallId>""}],""SS"":3}",2);
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7976662Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><Redirect />""}],""SS"":3}",2);
            // This is empty, like the Email element that follows.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7976662Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><MobilePhoneNumber />""}],""SS"":3}",2);
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7976662Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><Email />""}],""SS"":3}",2);
            // PFANI and the following ANI both carry 6000.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7976662Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFANI>6000</PFANI>""}],""SS"":3}",2);
            // The ANI value matches PFANI and PhoneNumber.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7976662Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ANI>6000</ANI>""}],""SS"":3}",2);
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7976662Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TargetUri />""}],""SS"":3}",2);
            // PreviewUrl is empty.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7976662Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PreviewUrl />""}],""SS"":3}",2);
            // PFDNIS and the following DNIS both carry 6010, the dialled agent.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7976662Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFDNIS>6010</PFDNIS>""}],""SS"":3}",2);
            // DNIS matches PFDNIS.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7976662Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><DNIS>6010</DNIS>""}],""SS"":3}",2);
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7976662Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ScreenPopOnRinging />""}],""SS"":3}",2);
            // The caller-name label "AC15 6000" differs from the "Agent1 6000" label that CLID
            // fields elsewhere use for the same extension.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7976662Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>AC15 6000</PFCALLERNAME>""}],""SS"":3}",2);
            // CallerName repeats the PFCALLERNAME value.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7976662Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>AC15 6000</CallerName>""}],""SS"":3}",2);
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7976662Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallbackTimeReceived />""}],""SS"":3}",2);
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7976662Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><HuntGroup />""}],""SS"":3}",2);
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7976662Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallbackPreferredDateTime />""}],""SS"":3}",2);
            // The secondary and then primary global call id elements both arrive empty, and they
            // close the block.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7976662Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><SecondaryGlobalCallId />""}],""SS"":3}",2);
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:00.7976662Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""DIds"":[{""DT"":3,""Id"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PrimaryGlobalCallId />""}],""SS"":3}",2);

            // This opens the second leg. CId becomes a new GUID while GCId stays the first call's
            // GUID, which ties the leg to that call. The DT 4 entry for 6000 keeps the first GUID
            // as its device call id. The DT 5, 15 and 9 entries carry 6010's device key and the
            // new leg GUID, with DS 1.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:02.382"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""77939e97-4f32-427c-be26-4a2af1e00c93"",""DId"":""6000"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""DIds"":[{""DT"":4,""Id"":""6000"",""CLID"":""AC15 6000"",""DeviceCallid"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":5,""Id"":""6010"",""CLID"":""Outbound Call"",""DeviceCallid"":""77939e97-4f32-427c-be26-4a2af1e00c93"",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},{""DT"":15,""Id"":""6010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},{""DT"":9,""Id"":""6010"",""CLID"":""Outbound Call"",""DeviceCallid"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.211.43.217"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.20.135""}",2);
            // This ET 10 event on the leg moves to DS 3. The DT 5 and DT 9 entries lose their Id
            // (a single space) and key, keeping only "Agent2 6010".
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:02.902"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""77939e97-4f32-427c-be26-4a2af1e00c93"",""DId"":""6000"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""DIds"":[{""DT"":4,""Id"":""6000"",""CLID"":""AC15 6000"",""DeviceCallid"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":5,""Id"":"" "",""CLID"":""Agent2 6010"",""DeviceCallid"":""77939e97-4f32-427c-be26-4a2af1e00c93""},{""DT"":15,""Id"":""6010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},{""DT"":9,""Id"":"" "",""CLID"":""Agent2 6010"",""DeviceCallid"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.211.43.217"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.20.135""}",2);
            // This is a native ET 4 event for 6010 under its own numeric call id. It mirrors agent
            // 1's native ET 4 event, with "8126000" as the DT 4 party and a blank DT 6 entry.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2021-03-18T01:29:03.0515774-07:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""33668680""},""CId"":{""CId"":""33668680"",""DId"":""6010"",""DPkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},""DIds"":[{""DT"":5,""Id"":""6010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},{""DT"":3,""Id"":""6010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},{""DT"":4,""Id"":""8126000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33668680"",""OIP"":""10.211.43.217"",""MT"":3,""SS"":3}",2);
            // On the leg, DS goes to 16. The DT 15 entry becomes "anonymous" with no key, and a DT
            // 7 entry for 6010 with its key and the leg GUID appears.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:19.261"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""77939e97-4f32-427c-be26-4a2af1e00c93"",""DId"":""6000"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""DIds"":[{""DT"":4,""Id"":""6000"",""CLID"":""AC15 6000"",""DeviceCallid"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":5,""Id"":"" "",""CLID"":""Agent2 6010"",""DeviceCallid"":""77939e97-4f32-427c-be26-4a2af1e00c93""},{""DT"":15,""Id"":""anonymous"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":"" "",""CLID"":""Agent2 6010"",""DeviceCallid"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},{""DT"":7,""Id"":""6010"",""DeviceCallid"":""77939e97-4f32-427c-be26-4a2af1e00c93"",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.211.43.217"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.20.135""}",2);
            // This ET 46 event carries BridgeAId set to the first call's GUID and BridgeBId set to
            // the leg GUID. Only this event and the ET 47 event near the end carry bridge fields,
            // and both carry the same pair. CId's DId is a single space here.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:19.281"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""77939e97-4f32-427c-be26-4a2af1e00c93"",""DId"":"" ""},""DIds"":[{""DT"":4,""Id"":""6000"",""CLID"":""Agent1 6000"",""DeviceCallid"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":5,""Id"":"" "",""CLID"":""Agent2 6010"",""DeviceCallid"":""77939e97-4f32-427c-be26-4a2af1e00c93""},{""DT"":15,""Id"":""6010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},{""DT"":9,""Id"":"" "",""CLID"":""Agent2 6010"",""DeviceCallid"":""77939e97-4f32-427c-be26-4a2af1e00c93""}],""DS"":15,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.211.43.217"",""MT"":2,""SS"":3,""BridgeAId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""BridgeBId"":""77939e97-4f32-427c-be26-4a2af1e00c93"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.20.135""}",2);
            
            // This native ET 6 event is for 6010's numeric call and has the same DT 9/5/4 shape as
            // agent 1's native ET 6 event.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2021-03-18T01:29:19.5987847-07:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""33668680""},""CId"":{""CId"":""33668680"",""DId"":""6010"",""DPkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},""DIds"":[{""DT"":9,""Id"":""6010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},{""DT"":5,""Id"":""6010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},{""DT"":4,""Id"":""8126000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33668680"",""OIP"":""10.211.43.217"",""MT"":3,""SS"":3}",2);
            // CId returns to the first call's GUID with DId 6010 and DS 6. The DT 4 entry is
            // "anonymous" on the leg GUID, and a DT 10 entry for 6000 with its key is added.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:29:28.701"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""6010"",""DPkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},""DIds"":[{""DT"":4,""Id"":""anonymous"",""CLID"":""Agent1 6000"",""DeviceCallid"":""77939e97-4f32-427c-be26-4a2af1e00c93""},{""DT"":5,""Id"":""6010"",""CLID"":""Agent2 6010"",""DeviceCallid"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},{""DT"":15,""Id"":""6010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},{""DT"":9,""Id"":""6010"",""CLID"":""Agent2 6010"",""DeviceCallid"":""77939e97-4f32-427c-be26-4a2af1e00c93"",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},{""DT"":10,""Id"":""6000"",""DeviceCallid"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""}],""DS"":6,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.211.43.217"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.20.135""}",2);
            // This is a native ET 8 event for agent 1's numeric call with a single DT 10 entry.
            // Cause 131 appears only here and on the native ET 13 event before the middle
            // checkpoint.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2021-03-18T01:29:28.7810443-07:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""33663048""},""CId"":{""CId"":""33663048"",""DId"":""6000"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""DIds"":[{""DT"":10,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""}],""FSCId"":""33663048"",""OIP"":""10.211.43.217"",""MT"":3,""SS"":3}",2);

            // This starts a third call that is known only through native events, under its own
            // numeric id. It begins with ET 14 and a DT 15 entry for 6000.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2021-03-18T01:29:33.1197891-07:00"",""ET"":14,""Cause"":77,""CLD"":{""GCId"":""33675080""},""CId"":{""CId"":""33675080"",""DId"":""6000"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""DIds"":[{""DT"":15,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""}],""FSCId"":""33675080"",""OIP"":""10.211.43.217"",""MT"":3,""SS"":3}",2);
            // This ET 11 event names 6000 as DT 4 and 6020 as DT 5, each with the device key that
            // agent's setup events used.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2021-03-18T01:29:33.1217673-07:00"",""ET"":11,""Cause"":77,""CLD"":{""GCId"":""33675080""},""CId"":{""CId"":""33675080"",""DId"":""6000"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""DIds"":[{""DT"":4,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":5,""Id"":""6020"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3ac19cbd-cee0-4613-afc4-763ffd6f4502""}],""FSCId"":""33675080"",""OIP"":""10.211.43.217"",""MT"":3,""SS"":3}",2);
            // Two ET 4 events with the same timestamp follow. This one is addressed to 6020 and
            // the next to 6000, with identical DIds.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2021-03-18T01:29:33.4184189-07:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""33675080""},""CId"":{""CId"":""33675080"",""DId"":""6020"",""DPkey"":""3ac19cbd-cee0-4613-afc4-763ffd6f4502""},""DIds"":[{""DT"":5,""Id"":""6020"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3ac19cbd-cee0-4613-afc4-763ffd6f4502""},{""DT"":3,""Id"":""6020"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3ac19cbd-cee0-4613-afc4-763ffd6f4502""},{""DT"":4,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33675080"",""OIP"":""10.211.43.217"",""MT"":3,""SS"":3}",2);
            // This is the 6000 copy of the previous event. One event is sent per device.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2021-03-18T01:29:33.4184189-07:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""33675080""},""CId"":{""CId"":""33675080"",""DId"":""6000"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""DIds"":[{""DT"":5,""Id"":""6020"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3ac19cbd-cee0-4613-afc4-763ffd6f4502""},{""DT"":3,""Id"":""6020"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3ac19cbd-cee0-4613-afc4-763ffd6f4502""},{""DT"":4,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33675080"",""OIP"":""10.211.43.217"",""MT"":3,""SS"":3}",2);
            
            // The ET 6 events also come as a pair with one timestamp. This one is addressed to
            // 6000 and the next to 6020.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2021-03-18T01:29:56.416303-07:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""33675080""},""CId"":{""CId"":""33675080"",""DId"":""6000"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""DIds"":[{""DT"":9,""Id"":""6020"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3ac19cbd-cee0-4613-afc4-763ffd6f4502""},{""DT"":5,""Id"":""6020"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3ac19cbd-cee0-4613-afc4-763ffd6f4502""},{""DT"":4,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""}],""FSCId"":""33675080"",""OIP"":""10.211.43.217"",""MT"":3,""SS"":3}",2);
            // This is the 6020 copy of the ET 6 event.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2021-03-18T01:29:56.416303-07:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""33675080""},""CId"":{""CId"":""33675080"",""DId"":""6020"",""DPkey"":""3ac19cbd-cee0-4613-afc4-763ffd6f4502""},""DIds"":[{""DT"":9,""Id"":""6020"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3ac19cbd-cee0-4613-afc4-763ffd6f4502""},{""DT"":5,""Id"":""6020"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3ac19cbd-cee0-4613-afc4-763ffd6f4502""},{""DT"":4,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""}],""FSCId"":""33675080"",""OIP"":""10.211.43.217"",""MT"":3,""SS"":3}",2);

            // This repeats the ET 10 event for the first call and 6010 with DS 9 instead of 6 and
            // without the DT 10 entry. It also sets IsNative while keeping the GUID ids.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:30:11.041"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DId"":""6010"",""DPkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},""DIds"":[{""DT"":4,""Id"":""anonymous"",""CLID"":""Agent1 6000"",""DeviceCallid"":""77939e97-4f32-427c-be26-4a2af1e00c93""},{""DT"":5,""Id"":""6010"",""CLID"":""Agent2 6010"",""DeviceCallid"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},{""DT"":15,""Id"":""6010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},{""DT"":9,""Id"":""6010"",""CLID"":""Agent2 6010"",""DeviceCallid"":""77939e97-4f32-427c-be26-4a2af1e00c93"",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""}],""DS"":9,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.211.43.217"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.20.135""}",2);
            // This native ET 13 event, again with Cause 131, carries a single DT 14 entry for
            // 6000.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2021-03-18T01:30:10.9445349-07:00"",""ET"":13,""Cause"":131,""CLD"":{""GCId"":""33663048""},""CId"":{""CId"":""33663048"",""DId"":""6000"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""DIds"":[{""DT"":14,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""}],""FSCId"":""33663048"",""OIP"":""10.211.43.217"",""MT"":3,""SS"":3}",2);

            // Middle checkpoint. Agent 1 must report Hold while both other agents report Talking.
            Assert.AreEqual(AgentStates.Hold, fsAgent1.GetOverridingState());
            // Agent 1 must still be logged in after all the call events.
            Assert.IsTrue(fsAgent1.LoggedIn);
            // Exactly one inbox item must exist. NUnit stops the test at the first failed
            // assertion, so the Items[0] reads below run only once this count holds.
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);
            // The item's display name must equal the title set at the top of the test.
            Assert.AreEqual(satisfactionSurveyTitle, fsAgent1.Inbox.Items[0].FromName);
            // The item's address must carry the same title string as its name.
            Assert.AreEqual(satisfactionSurveyTitle, fsAgent1.Inbox.Items[0].FromAddress);

            // Agent 2, reached through the bridged second leg, must be Talking.
            Assert.AreEqual(AgentStates.Talking, fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.LoggedIn);
            // Agent 2 must hold one item, checked before the index read as for agent 1.
            Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);
            // Agent 2's item name must match the title.
            Assert.AreEqual(satisfactionSurveyTitle, fsAgent2.Inbox.Items[0].FromName);
            // Agent 2's item address must match the title.
            Assert.AreEqual(satisfactionSurveyTitle, fsAgent2.Inbox.Items[0].FromAddress);

            // Agent 3 must be Talking, although every event that named 6020 after setup was
            // native.
            Assert.AreEqual(AgentStates.Talking, fsAgent3.GetOverridingState());
            Assert.IsTrue(fsAgent3.LoggedIn);
            // Agent 3 must also hold exactly one item.
            Assert.AreEqual(1, fsAgent3.Inbox.Items.Count);
            // Agent 3's item name must match the title.
            Assert.AreEqual(satisfactionSurveyTitle, fsAgent3.Inbox.Items[0].FromName);
            // Agent 3's item address must match the title.
            Assert.AreEqual(satisfactionSurveyTitle, fsAgent3.Inbox.Items[0].FromAddress);

            // This ET 47 event carries the same bridge pair as the ET 46 event, now with DS 5.
            // Cause 81 here is shared by every event that follows.
            InjectConversationEvent(@"{""T"":""2021-03-18T08:30:23.382"",""ET"":47,""Cause"":81,""CLD"":{""GCId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},""CId"":{""CId"":""77939e97-4f32-427c-be26-4a2af1e00c93"",""DId"":"" ""},""DIds"":[{""DT"":4,""Id"":""anonymous"",""CLID"":""Agent1 6000"",""DeviceCallid"":""f0679dcf-84e8-4415-a538-ccffd3272e5e""},{""DT"":5,""Id"":"" "",""CLID"":""Agent2 6010"",""DeviceCallid"":""77939e97-4f32-427c-be26-4a2af1e00c93""},{""DT"":15,""Id"":""6010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},{""DT"":9,""Id"":"" "",""CLID"":""Agent2 6010"",""DeviceCallid"":""77939e97-4f32-427c-be26-4a2af1e00c93""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.211.43.217"",""MT"":2,""SS"":3,""BridgeAId"":""f0679dcf-84e8-4415-a538-ccffd3272e5e"",""BridgeBId"":""77939e97-4f32-427c-be26-4a2af1e00c93"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.20.135""}",2);
            // This native ET 1 event for agent 1's numeric call names "8126010" as DT 2. The next
            // event on the same call names 6000 itself.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2021-03-18T01:30:23.7546111-07:00"",""ET"":1,""Cause"":81,""CLD"":{""GCId"":""33663048""},""CId"":{""CId"":""33663048"",""DId"":""6000"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""DIds"":[{""DT"":5,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":2,""Id"":""8126010"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33663048"",""OIP"":""10.211.43.217"",""MT"":3,""SS"":3}",2);
            // This is the second ET 1 event on agent 1's numeric call, this time with 6000 as DT
            // 2.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2021-03-18T01:30:24.6600526-07:00"",""ET"":1,""Cause"":81,""CLD"":{""GCId"":""33663048""},""CId"":{""CId"":""33663048"",""DId"":""6000"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""DIds"":[{""DT"":5,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":2,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""}],""FSCId"":""33663048"",""OIP"":""10.211.43.217"",""MT"":3,""SS"":3}",2);
            // 6010's numeric call gets a single ET 1 event, naming 6010 itself as DT 2.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2021-03-18T01:30:44.0301774-07:00"",""ET"":1,""Cause"":81,""CLD"":{""GCId"":""33668680""},""CId"":{""CId"":""33668680"",""DId"":""6010"",""DPkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},""DIds"":[{""DT"":5,""Id"":""6010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""},{""DT"":2,""Id"":""6010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""441142fd-e60d-4dff-ad0d-0ffdced1013d""}],""FSCId"":""33668680"",""OIP"":""10.211.43.217"",""MT"":3,""SS"":3}",2);

            // The third call gets three ET 1 events. The first is addressed to 6000 and names 6020
            // as DT 2. The next two, sharing one timestamp, each name their own device.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2021-03-18T01:30:51.905693-07:00"",""ET"":1,""Cause"":81,""CLD"":{""GCId"":""33675080""},""CId"":{""CId"":""33675080"",""DId"":""6000"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""DIds"":[{""DT"":5,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":2,""Id"":""6020"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3ac19cbd-cee0-4613-afc4-763ffd6f4502""}],""FSCId"":""33675080"",""OIP"":""10.211.43.217"",""MT"":3,""SS"":3}",2);
            // This one is addressed to 6020 and names 6020 as DT 2.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2021-03-18T01:30:52.2086468-07:00"",""ET"":1,""Cause"":81,""CLD"":{""GCId"":""33675080""},""CId"":{""CId"":""33675080"",""DId"":""6020"",""DPkey"":""3ac19cbd-cee0-4613-afc4-763ffd6f4502""},""DIds"":[{""DT"":5,""Id"":""6020"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3ac19cbd-cee0-4613-afc4-763ffd6f4502""},{""DT"":2,""Id"":""6020"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3ac19cbd-cee0-4613-afc4-763ffd6f4502""}],""FSCId"":""33675080"",""OIP"":""10.211.43.217"",""MT"":3,""SS"":3}",2);
            // This one is addressed to 6000 and names 6000 as DT 2.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2021-03-18T01:30:52.2086468-07:00"",""ET"":1,""Cause"":81,""CLD"":{""GCId"":""33675080""},""CId"":{""CId"":""33675080"",""DId"":""6000"",""DPkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},""DIds"":[{""DT"":5,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""},{""DT"":2,""Id"":""6000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""69250c9b-453f-470f-8359-37ebc22d2fda""}],""FSCId"":""33675080"",""OIP"":""10.211.43.217"",""MT"":3,""SS"":3}",2);

            // Final checkpoint. It matches the first one: agent 1 must be back to Idle.
            Assert.AreEqual(AgentStates.Idle, fsAgent1.GetOverridingState());
            // Agent 1 must stay logged in through the closing events.
            Assert.IsTrue(fsAgent1.LoggedIn);
            // The item that was present at the middle checkpoint must be gone once the closing
            // events are processed.
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);

            // Agent 2 must also return to Idle.
            Assert.AreEqual(AgentStates.Idle, fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.LoggedIn);
            // Agent 2's inbox must be empty again.
            Assert.AreEqual(0, fsAgent2.Inbox.Items.Count);

            // Agent 3 must also be Idle, after only native closing events.
            Assert.AreEqual(AgentStates.Idle, fsAgent3.GetOverridingState());
            Assert.IsTrue(fsAgent3.LoggedIn);
            // Agent 3's inbox must be empty again, like the others.
            Assert.AreEqual(0, fsAgent3.Inbox.Items.Count);
        }

    }
}
