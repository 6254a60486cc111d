/*
 * Replays a recorded stream of JSON conversation events through the offboard analyzer and checks
 * how one inbound call is tracked. The call reaches agent1 through queue 999, and agent2 later
 * joins it in a three-party conference. The NUnit test first sets the phone regional settings and
 * PBX type, then registers node 2, two agents and a queue through helper calls. It then feeds
 * every event in list order through InjectConversationEvent and stops at three checkpoints to
 * assert agent states and inbox items. At the end it compares the agents' interval statistics for
 * mTestInterval and the queue's totals with fixed expected values. Shared fixture fields
 * (fsMedia1, fsAgent1, fsAgent2, fsQueue1, mTestInterval) must be filled by the setup calls before
 * any event is injected.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Linq;
using System.Threading;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        /// <summary>
        /// NUnit runs this parameterless method because of the Test attribute. The first Assert
        /// that does not hold throws, which ends the test, so no later events or checks run after a
        /// failure. Keep setup, injection and checks in this order: the checks read state that only
        /// the earlier injections can have produced.
        /// </summary>
        [Test]
        public void ConferenceACDMiVC()
        {
            // Local numbers of 7 to 10 digits with outbound prefix "9" are configured on the media
            // here. The same prefix and length limits are passed to UseNodeAs two lines below, so
            // the two places carry matching values.
            fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
            fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
            // The caller number in the events, "5555550100", has ten digits, which is the upper
            // end of the 7 to 10 range set above.
            fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
            // The PBX type is set before any event is injected, so every event below is processed
            // with XedgeMiVC already configured on fsMedia1.
            fsMedia1.PBXType = jaltaRen.Configuration.BusinessObjects.SIP.PbxType.XedgeMiVC;
            // Node 2 is the same number that every InjectConversationEvent call below passes as
            // its second argument. The "9", 7 and 10 repeat the outbound prefix and local-number
            // limits set on fsMedia1 above.
            UseNodeAs(2, "10.46.56.146", "9", 7, 10);

            SetCurrentAgentAs(ref fsAgent1, "3170", "317", "agent1", "agent1");
            // Agent2 uses "3180" and "318". Its events use sip:3180@... or plain 318 with DPkey
            // 1a8ec175-..., the key that separates agent2's entries from agent1's in the DIds
            // lists below.
            SetCurrentAgentAs(ref fsAgent2, "3180", "318", "agent2", "agent2");
            // Queue number "999" is the DId the call moves to at 15:18:56.865 UTC, and those
            // events carry DPkey 0043cfdc-.... fsQueue1.PKey is later expected as the queue on
            // both agents' inbox items.
            SetCurrentQueueAs(ref fsQueue1, "999", "999", false, 0);

            // These locals feed only the asserts. In the voice events the DT 4 entries carry Id
            // "+15555550100" with CLID "5555550100", and the inbox checks expect the CLID form as
            // ANI and the full number as DNIS.
            string VoiceInboundAni = "5555550100";
            string VoiceInboundDnis = "+15555550100";
            // Expected text for name, line URI, ANI and DNIS on both agents' inbox items while the
            // conference is up. After the conference calls are released, agent1's item is expected
            // to show its first values again.
            string ConferenceFsCaseId1 = "3-Party Conf";

            // A DateTime built without a kind is Unspecified, and ToLocalTime treats Unspecified
            // as UTC, so this is 15:15 UTC shifted into the machine's local zone. Every event
            // timestamp falls between 15:16:30 and 15:23:12 UTC, within ten minutes after this
            // point. The same value is the key for the agent intervals read at the end.
            mTestInterval = new DateTime(2019, 9, 9, 15, 15, 0).ToLocalTime();

            InjectConversationEvent(@"{""T"":""2019-09-09T15:16:30.7750213Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3170@10.46.56.38"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""FSCId"":"""",""SS"":3}", 2);
            // Unlike its neighbours this event also carries a GRP list with one group id. Its DIds
            // entry names agent1 as plain 317 with the same DPkey as the SIP form.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:16:30.7750213Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3170@10.46.56.38"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":3,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""FSCId"":"""",""SS"":3,""GRP"":[""c0198bcb-c090-41b7-b438-a745623a1778""]}", 2);
            // This event and the next two repeat the same device, cause and DIds as the one above,
            // with only ET changing, all at the same 15:16:30.775 instant.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:16:30.7750213Z"",""ET"":25,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3170@10.46.56.38"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":3,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""FSCId"":"""",""SS"":3}", 2);
            InjectConversationEvent(@"{""T"":""2019-09-09T15:16:30.7750213Z"",""ET"":30,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3170@10.46.56.38"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":3,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""FSCId"":"""",""SS"":3}", 2);
            InjectConversationEvent(@"{""T"":""2019-09-09T15:16:30.7750213Z"",""ET"":27,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3170@10.46.56.38"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":3,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""FSCId"":"""",""SS"":3}", 2);
            // Agent2's device sip:3180@... gets a single event with the same ET as agent1's first
            // one, about six seconds later. Nothing else names agent2 until the native conference
            // events at 11:20-04:00.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:16:36.5440213Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3180@10.46.56.38"",""DPkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},""FSCId"":"""",""SS"":3}", 2);
            //Voice 2019-09-09T15:18:47.2660000
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:47.266"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""540"",""DPkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},""DIds"":[{""DT"":4,""Id"":""+15555550100"",""CLID"":""5555550100"",""DeviceCallid"":""""},{""DT"":5,""Id"":""540"",""CLID"":"""",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},{""DT"":15,""Id"":""+15555550100"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""540"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""}],""DS"":1,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}", 2);
            // Same GCId and CId 95bd840c-... as the voice event before it, still on DNIS device
            // 540. DS changes from 1 to 3, and the DT 15 entry now carries the call id instead of
            // an empty DeviceCallid.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:47.266"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""540"",""DPkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},""DIds"":[{""DT"":4,""Id"":""+15555550100"",""CLID"":""5555550100"",""DeviceCallid"":""""},{""DT"":5,""Id"":""540"",""CLID"":"""",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},{""DT"":15,""Id"":""+15555550100"",""CLID"":"""",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},{""DT"":9,""Id"":""540"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}", 2);
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:47.266"",""Cause"":77,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""540"",""DPkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},""DIds"":[{""DT"":4,""Id"":""+15555550100"",""CLID"":""5555550100"",""DeviceCallid"":""""},{""DT"":5,""Id"":""540"",""CLID"":"""",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},{""DT"":15,""Id"":""+15555550100"",""CLID"":"""",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},{""DT"":9,""Id"":""540"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}", 2);
            // These call-detail events each attach one XML fragment to the call through MI with
            // CTSt "CallDetail": GlobalCallId, PFANI, ANI, PhoneNumber, PFDNIS, DNIS,
            // PFCALLERNAME, CallerName and others. Each fragment holds either the caller number or
            // 540. Their 15:18:48.76 timestamps are later than the next event's 15:18:47.506, so
            // events are fed in list order, not time order.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:48.7629178Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""540"",""DPkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},""DIds"":[{""DT"":3,""Id"":""540"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>95bd840c-abc5-4d56-97f6-12b2d7f9dccc</GlobalCallId>""}],""SS"":3}", 2);
            // This repeats the DS 3 state of the call with T 15:18:47.506 and no other field
            // changed, inserted between the call-detail events.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:47.506"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""540"",""DPkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},""DIds"":[{""DT"":4,""Id"":""+15555550100"",""CLID"":""5555550100"",""DeviceCallid"":""""},{""DT"":5,""Id"":""540"",""CLID"":"""",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},{""DT"":15,""Id"":""+15555550100"",""CLID"":"""",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},{""DT"":9,""Id"":""540"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}", 2);
            // Both PFANI here and ANI below carry "+15555550100", the same string the tests keep
            // in VoiceInboundDnis, not the ten-digit CLID.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:48.7749167Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""540"",""DPkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},""DIds"":[{""DT"":3,""Id"":""540"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFANI>+15555550100</PFANI>""}],""SS"":3}", 2);
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:48.7759174Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""540"",""DPkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},""DIds"":[{""DT"":3,""Id"":""540"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ANI>+15555550100</ANI>""}],""SS"":3}", 2);
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:48.7759174Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""540"",""DPkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},""DIds"":[{""DT"":3,""Id"":""540"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PhoneNumber>+15555550100</PhoneNumber>""}],""SS"":3}", 2);
            // PFDNIS and DNIS carry 540, the device the call first lands on, rather than the queue
            // number 999 used later.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:48.7759174Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""540"",""DPkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},""DIds"":[{""DT"":3,""Id"":""540"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFDNIS>540</PFDNIS>""}],""SS"":3}", 2);
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:48.7769164Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""540"",""DPkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},""DIds"":[{""DT"":3,""Id"":""540"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><DNIS>540</DNIS>""}],""SS"":3}", 2);
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:48.7769164Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""540"",""DPkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},""DIds"":[{""DT"":3,""Id"":""540"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>95bd840c-abc5-4d56-97f6-12b2d7f9dccc</TicketId>""}],""SS"":3}", 2);
            // Both caller-name fragments hold the bare number "5555550100", which equals
            // VoiceInboundAni.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:48.7769164Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""540"",""DPkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},""DIds"":[{""DT"":3,""Id"":""540"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>5555550100</PFCALLERNAME>""}],""SS"":3}", 2);
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:48.777918Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""540"",""DPkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},""DIds"":[{""DT"":3,""Id"":""540"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>5555550100</CallerName>""}],""SS"":3}", 2);
            // DS 16 on device 540 at 15:18:47.506. An ET 42 event follows at 15:18:47.756, and
            // about nine seconds pass before the call moves to queue 999.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:47.506"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""540"",""DPkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},""DIds"":[{""DT"":4,""Id"":""+15555550100"",""CLID"":""5555550100"",""DeviceCallid"":""""},{""DT"":5,""Id"":""540"",""CLID"":"""",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},{""DT"":15,""Id"":""+15555550100"",""CLID"":"""",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},{""DT"":9,""Id"":""540"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""}],""DS"":16,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}", 2);
            // Only device 540 appears in DIds here, with CD 1, the same value every event of the
            // inbound leg carries.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:47.756Z"",""ET"":42,""Cause"":120,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""540"",""DPkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},""DIds"":[{""DT"":3,""Id"":""540"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""}],""CD"":1,""FSCId"":"""",""SS"":3}", 2);
            // From here the same GCId uses DId "999", the number registered for fsQueue1, and the
            // events add a SiteId. DS is 3 here and 5 in the next event.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:56.865"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""999"",""DPkey"":""0043cfdc-c561-4bc7-aadc-e61c21af140e""},""DIds"":[{""DT"":4,""Id"":""+15555550100"",""CLID"":""5555550100"",""DeviceCallid"":""""},{""DT"":5,""Id"":""999"",""CLID"":"""",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DevicePkey"":""0043cfdc-c561-4bc7-aadc-e61c21af140e""},{""DT"":15,""Id"":""+15555550100"",""CLID"":"""",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},{""DT"":9,""Id"":""999"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0043cfdc-c561-4bc7-aadc-e61c21af140e""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24"",""SiteId"":""d592d159-891a-4184-aa8f-e10995a4270c""}", 2);
            // This is the first event that sets IsACD true. It shares its T 15:18:56.865 with the
            // event above, so only list order separates the two.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:56.865"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""999"",""DPkey"":""0043cfdc-c561-4bc7-aadc-e61c21af140e""},""DIds"":[{""DT"":4,""Id"":""+15555550100"",""CLID"":""5555550100"",""DeviceCallid"":""""},{""DT"":5,""Id"":""999"",""CLID"":"""",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DevicePkey"":""0043cfdc-c561-4bc7-aadc-e61c21af140e""},{""DT"":15,""Id"":""+15555550100"",""CLID"":"""",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},{""DT"":9,""Id"":""999"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0043cfdc-c561-4bc7-aadc-e61c21af140e""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24"",""SiteId"":""d592d159-891a-4184-aa8f-e10995a4270c""}", 2);
            // ET 43 arrives back on device 540 at 15:18:57.116, the same instant as the two events
            // marked below.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:57.116Z"",""ET"":43,""Cause"":120,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""540"",""DPkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""},""DIds"":[{""DT"":3,""Id"":""540"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""b49d6646-7e06-45b0-bf07-5d9234dd550d""}],""CD"":1,""FSCId"":"""",""SS"":3}", 2);
            // FSCId is filled with the inbound call id here, while the voice events before it left
            // FSCId empty.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:57.116Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""999"",""DPkey"":""0043cfdc-c561-4bc7-aadc-e61c21af140e""},""DIds"":[{""DT"":13,""Id"":""999"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0043cfdc-c561-4bc7-aadc-e61c21af140e""},{""DT"":13,""Id"":""999"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0043cfdc-c561-4bc7-aadc-e61c21af140e""}],""FSCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""SS"":3}", 2);	//ignore - internal redirection dial
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:57.116Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""sip:317@10.46.56.38"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":9,""Id"":""9000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""+15555550100"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""SS"":3}", 2);   //ignored - internal redirection dial
            // DIds pair the queue 999 (DT 13) with agent1's extension 317 and DPkey at
            // 15:18:57.366. This is the first event that joins the queued call to agent1's device.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:57.366Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DId"":""999"",""DPkey"":""0043cfdc-c561-4bc7-aadc-e61c21af140e""},""DIds"":[{""DT"":13,""Id"":""999"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0043cfdc-c561-4bc7-aadc-e61c21af140e""},{""DT"":5,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""FSCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""SS"":3}", 2);
            // A second leg, CId c5c05779-..., shares GCId 95bd840c-... with the inbound call. Its
            // DIds list 317 with CLID "Outbound Call", CD is 2 instead of 1, and IsACD is set.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:59.125"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""c5c05779-bec5-4fa9-8928-e815bef67c2a"",""DId"":""+15555550100""},""DIds"":[{""DT"":4,""Id"":""+15555550100"",""CLID"":""5555550100"",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},{""DT"":5,""Id"":""317"",""CLID"":""Outbound Call"",""DeviceCallid"":""c5c05779-bec5-4fa9-8928-e815bef67c2a"",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":15,""Id"":""+15555550100"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""317"",""CLID"":""Outbound Call"",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24"",""SiteId"":""d592d159-891a-4184-aa8f-e10995a4270c""}", 2);
            // The agent leg moves from DS 1 at 15:18:59.125 to DS 3 at 15:18:59.285, following the
            // same DS 1 then 3 sequence the inbound leg had on device 540.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:18:59.285"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""c5c05779-bec5-4fa9-8928-e815bef67c2a"",""DId"":""+15555550100""},""DIds"":[{""DT"":4,""Id"":""+15555550100"",""CLID"":""5555550100"",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},{""DT"":5,""Id"":""317"",""CLID"":""Outbound Call"",""DeviceCallid"":""c5c05779-bec5-4fa9-8928-e815bef67c2a"",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":15,""Id"":""+15555550100"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""317"",""CLID"":""Outbound Call"",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24"",""SiteId"":""d592d159-891a-4184-aa8f-e10995a4270c""}", 2);
            // First native event: IsNative is true, MT is 8, the call id is the short numeric
            // 79743, and T has offset -04:00. 11:18:59.54-04:00 is 15:18:59.54 UTC, so it falls
            // between the two agent-leg events around it in time.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:18:59.5402508-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""79743""},""CId"":{""CId"":""79743"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":5,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":3,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":4,""Id"":""+15555550100"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""79743"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // DS 16 on the agent leg at 15:19:06.426 comes 7.301 s after that leg's DS 1 event at
            // 15:18:59.125, since 06.426 + 60 - 59.125 = 7.301.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:19:06.426"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""c5c05779-bec5-4fa9-8928-e815bef67c2a"",""DId"":""+15555550100""},""DIds"":[{""DT"":4,""Id"":""+15555550100"",""CLID"":""5555550100"",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},{""DT"":5,""Id"":""317"",""CLID"":""Outbound Call"",""DeviceCallid"":""c5c05779-bec5-4fa9-8928-e815bef67c2a"",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":15,""Id"":""+15555550100"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""317"",""CLID"":""Outbound Call"",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24"",""SiteId"":""d592d159-891a-4184-aa8f-e10995a4270c""}", 2);
            // BridgeAId names the inbound leg and BridgeBId the agent leg, the only event before
            // the first checkpoint that carries both CIds. Its T is 15:19:06.446, twenty
            // milliseconds after the DS 16 event.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:19:06.446"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""c5c05779-bec5-4fa9-8928-e815bef67c2a"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":4,""Id"":""+15555550100"",""CLID"":""5555550100"",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},{""DT"":5,""Id"":""317"",""CLID"":""Outbound Call"",""DeviceCallid"":""c5c05779-bec5-4fa9-8928-e815bef67c2a"",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":15,""Id"":""+15555550100"",""CLID"":"""",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},{""DT"":9,""Id"":""317"",""CLID"":""Outbound Call"",""DeviceCallid"":""c5c05779-bec5-4fa9-8928-e815bef67c2a"",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""BridgeAId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""BridgeBId"":""c5c05779-bec5-4fa9-8928-e815bef67c2a"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24"",""SiteId"":""d592d159-891a-4184-aa8f-e10995a4270c""}", 2);
            // ET 6 on native call 79743 for extension 317 at 11:19:09.27-04:00 (15:19:09.27 UTC),
            // the last event before the first checkpoint.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:19:09.2716423-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""79743""},""CId"":{""CId"":""79743"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":9,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":5,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":4,""Id"":""+15555550100"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""79743"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);

            // First checkpoint: agent1 is expected Inbound with exactly one ACD inbox item. The
            // item shows its own name and line URI, the caller's ANI and DNIS, and fsQueue1 as the
            // queue.
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Inbound, "Agent1 should be ACD but is {0}", fsAgent1.GetOverridingState());
            // The count is asserted before Items[0] is read, so an empty inbox fails with this
            // message instead of an index exception on the next line.
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 1, "Agent1 should have1 inbox item but has {0}", fsAgent1.Inbox.Items.Count);
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.ACD, fsAgent1.Name, fsAgent1.Employee.LineUri, VoiceInboundAni, VoiceInboundDnis, fsQueue1.PKey, 0, false, "", "");

            // Native events from 11:20:03 to 11:20:09-04:00 (15:20:03 to 15:20:09 UTC) set up the
            // conference. Call 79743 on 317 gets ET 8 and ET 2, a new call 79572 pairs 317 with
            // 318, and calls 80128, 80691, 79158 and 80108 appear on one extension or the other.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:20:03.0620298-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""79743""},""CId"":{""CId"":""79743"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":10,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""FSCId"":""79743"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // ET 2 events carry a CIds list naming a call. Here 79743 lists itself; later, 79158
            // on 318 lists 80691 and 79743 on 317 lists 80108.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:20:03.0640298-04:00"",""ET"":2,""Cause"":4,""CLD"":{""GCId"":""79743""},""CId"":{""CId"":""79743"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""CIds"":[{""CId"":""79743"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""DIds"":[{""DT"":15,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":1,""Id"":""+15555550100"",""CLID"":"""",""DeviceCallid"":""""},{""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""FSCId"":""79743"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // Call 79572 first appears with ET 14 on 317 alone, 2.85 s after the ET 2 event on
            // 79743.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:20:05.9140728-04:00"",""ET"":14,""Cause"":80,""CLD"":{""GCId"":""79572""},""CId"":{""CId"":""79572"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":15,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""FSCId"":""79572"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // Call 79572 lists 317 as DT 4 and 318 as DT 5. It is the first event since 15:16:36
            // UTC that involves agent2's extension or DPkey.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:20:05.9160736-04:00"",""ET"":11,""Cause"":131,""CLD"":{""GCId"":""79572""},""CId"":{""CId"":""79572"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":4,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":5,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""}],""FSCId"":""79572"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // Call 80128 belongs to 318 and lists 317 as DT 4. The event after it shows the same
            // DIds under call 79572 on 317, one tenth of a second later.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:20:06.0100746-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""80128""},""CId"":{""CId"":""80128"",""DId"":""318"",""DPkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},""DIds"":[{""DT"":5,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},{""DT"":3,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},{""DT"":4,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""80128"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:20:06.1110769-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""79572""},""CId"":{""CId"":""79572"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":5,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},{""DT"":3,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},{""DT"":4,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""79572"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // ET 6 arrives for both 80128 on 318 and 79572 on 317 at the identical time
            // 11:20:07.7146592-04:00, with the same DIds.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:20:07.7146592-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""80128""},""CId"":{""CId"":""80128"",""DId"":""318"",""DPkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},""DIds"":[{""DT"":9,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},{""DT"":5,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},{""DT"":4,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""FSCId"":""80128"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:20:07.7146592-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""79572""},""CId"":{""CId"":""79572"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":9,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},{""DT"":5,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},{""DT"":4,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""FSCId"":""79572"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // Two ET 8 events for call 79572 at the same instant, one on DId 317 and one on DId
            // 318. Both list only 317 as DT 10.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:20:08.037274-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""79572""},""CId"":{""CId"":""79572"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":10,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""FSCId"":""79572"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:20:08.037274-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""79572""},""CId"":{""CId"":""79572"",""DId"":""318"",""DPkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},""DIds"":[{""DT"":10,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""FSCId"":""79572"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // Call 79158 opens on 318 with ET 14, and the next event lists 318 as DT 4 and 317 as
            // DT 5, the reverse of the 79572 pairing above.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:20:08.5458887-04:00"",""ET"":14,""Cause"":77,""CLD"":{""GCId"":""79158""},""CId"":{""CId"":""79158"",""DId"":""318"",""DPkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},""DIds"":[{""DT"":15,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""}],""FSCId"":""79158"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:20:08.8638938-04:00"",""ET"":11,""Cause"":131,""CLD"":{""GCId"":""79158""},""CId"":{""CId"":""79158"",""DId"":""318"",""DPkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},""DIds"":[{""DT"":4,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},{""DT"":5,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""FSCId"":""79158"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // A further call 80691 on 318 starts at 11:20:08.86-04:00 and is tied to 79158 by the
            // ET 2 event that follows.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:20:08.8638938-04:00"",""ET"":14,""Cause"":77,""CLD"":{""GCId"":""80691""},""CId"":{""CId"":""80691"",""DId"":""318"",""DPkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},""DIds"":[{""DT"":15,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""}],""FSCId"":""80691"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:20:09.0658989-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""80691""},""CId"":{""CId"":""80691"",""DId"":""318"",""DPkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},""DIds"":[{""DT"":5,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":3,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":4,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""80691"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:20:09.0658989-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""80691""},""CId"":{""CId"":""80691"",""DId"":""318"",""DPkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},""DIds"":[{""DT"":10,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""}],""FSCId"":""80691"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // Call 79158 on 318 lists 80691 in CIds, the same pattern that 79743 on 317 later uses
            // with 80108.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:20:09.0658989-04:00"",""ET"":2,""Cause"":4,""CLD"":{""GCId"":""79158""},""CId"":{""CId"":""79158"",""DId"":""318"",""DPkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},""CIds"":[{""CId"":""80691"",""DId"":""318"",""DPkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""}],""DIds"":[{""DT"":15,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},{""DT"":1,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""},{""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""}],""FSCId"":""79158"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // Call 80108 on 317 runs from ET 14 at 11:20:09.17 to ET 8 at 11:20:09.27-04:00. The
            // DT 4 entry in its ET 4 event is 317 itself.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:20:09.1668985-04:00"",""ET"":14,""Cause"":77,""CLD"":{""GCId"":""80108""},""CId"":{""CId"":""80108"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":15,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""FSCId"":""80108"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:20:09.2679-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""80108""},""CId"":{""CId"":""80108"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":5,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":3,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":4,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""80108"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:20:09.2679-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""80108""},""CId"":{""CId"":""80108"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":10,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""FSCId"":""80108"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // This is the last event before the second checkpoint. It relates 79743 to 80108 on
            // extension 317 through CIds.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:20:09.2679-04:00"",""ET"":2,""Cause"":4,""CLD"":{""GCId"":""79743""},""CId"":{""CId"":""79743"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""CIds"":[{""CId"":""80108"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""DIds"":[{""DT"":15,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":1,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""},{""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""FSCId"":""79743"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);

            // Second checkpoint: agent1 is still expected Inbound with one item, now showing
            // ConferenceFsCaseId1 in all four text fields while the queue stays fsQueue1.PKey.
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Inbound, "Agent1 should be ACD but is {0}", fsAgent1.GetOverridingState());
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 1, "Agent1 should have1 inbox item but has {0}", fsAgent1.Inbox.Items.Count);
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.ACD, ConferenceFsCaseId1, ConferenceFsCaseId1, ConferenceFsCaseId1, ConferenceFsCaseId1, fsQueue1.PKey, 0, false, "", "");

            // Agent2 is expected Inbound with one ACD item as well, although no queue event ever
            // named 318. Its item carries fsQueue1.PKey and the same ConferenceFsCaseId1 text as
            // agent1's.
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.Inbound, "Agent2 should be ACD but is {0}", fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.Inbox.Items.Count == 1, "Agent2 should have1 inbox item but has {0}", fsAgent2.Inbox.Items.Count);
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.ACD, ConferenceFsCaseId1, ConferenceFsCaseId1, ConferenceFsCaseId1, ConferenceFsCaseId1, fsQueue1.PKey, 0, false, "", "");

            // Agent1's item must list agent1's name, agent2's name and the caller number
            // "+15555550100" as participants.
            Helper.AssertCallParticipants(fsAgent1.Inbox.Items[0], "Agent1's participants ", fsAgent1.Name, fsAgent2.Name, VoiceInboundDnis);

            // From 11:22:03-04:00 (15:22:03 UTC) native events close the conference calls. 80691
            // on 318 gets ET 1 first, then 79158 on 318 gets ET 4 and ET 6, which list
            // +15555550100, 317 and 318.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:22:03.0039835-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""80691""},""CId"":{""CId"":""80691"",""DId"":""318"",""DPkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},""DIds"":[{""DT"":5,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},{""DT"":2,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""}],""FSCId"":""80691"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:22:03.0049849-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""79158""},""CId"":{""CId"":""79158"",""DId"":""318"",""DPkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},""DIds"":[{""DT"":5,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},{""DT"":3,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},{""DT"":4,""Id"":""+15555550100"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""79158"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:22:03.0049849-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""79158""},""CId"":{""CId"":""79158"",""DId"":""318"",""DPkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},""DIds"":[{""DT"":9,""Id"":""+15555550100"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":4,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""}],""FSCId"":""79158"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // Each released native call gets two ET 1 events: the first has an empty DT 2 Id, and
            // the second repeats the extension as DT 2. This holds for 80128, 79158, 79572 and
            // 79743 here and below.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:22:03.0999874-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""80128""},""CId"":{""CId"":""80128"",""DId"":""318"",""DPkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},""DIds"":[{""DT"":5,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""80128"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:22:03.2009877-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""80128""},""CId"":{""CId"":""80128"",""DId"":""318"",""DPkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},""DIds"":[{""DT"":5,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},{""DT"":2,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""}],""FSCId"":""80128"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // Only one ET 1 event is sent for call 80108 on 317, the one whose DT 2 entry names
            // 317.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:22:03.2009877-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""80108""},""CId"":{""CId"":""80108"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":5,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":2,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""FSCId"":""80108"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""T"":""2019-09-09T15:22:03.7179877Z"",""ET"":38,""Cause"":122,""CLD"":{""GCId"":""79158""},""CId"":{""CId"":""79158"",""DId"":""sip:317@10.46.56.38"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""SS"":3}", 2); //This event just made up cause I need the Agent 317 to be Available.
            // 79743 on 317 gets ET 4 and ET 6 again with the caller number, the same pattern just
            // used for 79158 on 318.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:22:03.3169916-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""79743""},""CId"":{""CId"":""79743"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":5,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":3,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":4,""Id"":""+15555550100"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""79743"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:22:03.3169916-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""79743""},""CId"":{""CId"":""79743"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":9,""Id"":""+15555550100"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":4,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""FSCId"":""79743"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // Call 79572, the first call pairing 317 and 318, is released last among the
            // conference calls at 11:22:03.81-04:00.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:22:03.8130408-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""79572""},""CId"":{""CId"":""79572"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":5,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""79572"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:22:03.8140409-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""79572""},""CId"":{""CId"":""79572"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":5,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":2,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""FSCId"":""79572"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:22:03.8140409-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""79158""},""CId"":{""CId"":""79158"",""DId"":""318"",""DPkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},""DIds"":[{""DT"":5,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""79158"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:22:03.8140409-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""79158""},""CId"":{""CId"":""79158"",""DId"":""318"",""DPkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},""DIds"":[{""DT"":5,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""},{""DT"":2,""Id"":""318"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1a8ec175-f45a-447d-8b41-5ed07687ba26""}],""FSCId"":""79158"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // This pauses the test thread for 2500 ms of real time before the checks below. It
            // changes no event data, so anything it affects is work that runs outside this thread.
            Thread.Sleep(2500);

            // Third checkpoint: agent1 is still expected to hold one ACD item, which again shows
            // its own name, line URI, caller ANI and DNIS. The agent leg c5c05779-... gets its
            // next event only after this checkpoint.
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Inbound, "Agent1 should be ACD but is {0}", fsAgent1.GetOverridingState());
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 1, "Agent1 should have1 inbox item but has {0}", fsAgent1.Inbox.Items.Count);
            // Same expected values as the first checkpoint, so agent1's item must show the same
            // data before and after the conference.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.ACD, fsAgent1.Name, fsAgent1.Employee.LineUri, VoiceInboundAni, VoiceInboundDnis, fsQueue1.PKey, 0, false, "", "");

            // Agent2 must be Available with an empty inbox, even though agent1 still holds the
            // call.
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.Available, "Agent2 should be IDLE but is {0}", fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.Inbox.Items.Count == 0, "Agent2 should have 0 inbox item but has {0}", fsAgent2.Inbox.Items.Count);

            // ET 47 with DS 5 on the agent leg c5c05779-... at 15:23:02.366 repeats both bridge
            // ids. Native call 79743 is then released at 11:23:02.67-04:00, which is 15:23:02.67
            // UTC.
            InjectConversationEvent(@"{""T"":""2019-09-09T15:23:02.366"",""ET"":47,""Cause"":81,""CLD"":{""GCId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},""CId"":{""CId"":""c5c05779-bec5-4fa9-8928-e815bef67c2a"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":4,""Id"":""+15555550100"",""CLID"":""5555550100"",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},{""DT"":5,""Id"":""317"",""CLID"":""Outbound Call"",""DeviceCallid"":""c5c05779-bec5-4fa9-8928-e815bef67c2a"",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":15,""Id"":""+15555550100"",""CLID"":"""",""DeviceCallid"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc""},{""DT"":9,""Id"":""317"",""CLID"":""Outbound Call"",""DeviceCallid"":""c5c05779-bec5-4fa9-8928-e815bef67c2a"",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""BridgeAId"":""95bd840c-abc5-4d56-97f6-12b2d7f9dccc"",""BridgeBId"":""c5c05779-bec5-4fa9-8928-e815bef67c2a"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24"",""SiteId"":""d592d159-891a-4184-aa8f-e10995a4270c""}", 2);
            // These two ET 1 events for 79743 follow the two-step release pattern used for the
            // conference calls, with the empty DT 2 Id first.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:23:02.6659943-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""79743""},""CId"":{""CId"":""79743"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":5,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""79743"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-09T11:23:02.6679947-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""79743""},""CId"":{""CId"":""79743"",""DId"":""317"",""DPkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},""DIds"":[{""DT"":5,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""},{""DT"":2,""Id"":""317"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7dbc254b-d0fe-4847-af2c-a1c196d4b47e""}],""FSCId"":""79743"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""T"":""2019-09-09T15:23:12.366"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.47.32.159""},""SS"":3}", 2);

            // End state: agent1 must be Available with no inbox items once the agent leg and its
            // native call have both been released.
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Available, "Agent1 should be IDLE but is {0}", fsAgent1.GetOverridingState());
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 0, "Agent1 should have 0 inbox item but has {0}", fsAgent1.Inbox.Items.Count);

            // Both agents' intervals are fetched with the same mTestInterval key. The result is
            // passed to Helper as (AgentInterval), and an explicit cast like that throws
            // InvalidCastException at run time if the object is of another type.
            AgnAgentInterval agent1Interval = fsAgent1.AgentByPeriod.GetCreateAgentInterval(mTestInterval);
            // Agent1's expected totals agree with each other: ACDCount 1 = ExternalACDCount 1 +
            // InternalACDCount 0, and ACDDuration 241 = ExternalACDDuration 241 +
            // InternalACDDuration 0. OutCount 1 = InternalOutCount 1 + ExternalOutCount 0, and
            // OutDuration 3 = InternalOutDuration 3. ConfCount is 1, and ACDTimeToAns 7 reappears
            // as the queue's speed of answer.
            Helper.AssertVoiceAgentInterval(new AgentInterval(fsAgent1, mTestInterval)
            {
                ACDCount = 1,
                ACDCountWithAccountCode = 0,
                ACDDuration = 241,
                ACDTimeToAns = 7,
                AbandonCount = 0,
                ConfCount = 1,
                ExternalACDCount = 1,
                ExternalACDDuration = 241,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutCount = 0,
                ExternalOutDuration = 0,
                InboundAccountCodesCount = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                InternalNonACDCount = 0,
                InternalNonACDDuration = 0,
                InternalOutCount = 1,
                InternalOutDuration = 3,
                NonACDCount = 0,
                NonACDDuration = 0,
                OutCount = 1,
                OutDuration = 3,
                OutboundAccountCodesCount = 0,
                RequeueCount = 0,
                ShortOutCount = 0,
                TotalTTAbd = 0,
                TransInCount = 0,
                TransOutCount = 0,
            }, (AgentInterval)agent1Interval, fsAgent1.Name);

            // Agent2 has ACDTimeToAns 0 and no outbound counts, but one internal non-ACD call:
            // NonACDCount 1 = InternalNonACDCount 1 and NonACDDuration 1 = InternalNonACDDuration
            // 1. Its ACDDuration 114 equals ExternalACDDuration 114. Agent2's extension appears in
            // events only from 11:20:05.91 to 11:22:03.81-04:00, a span of 117.9 s.
            AgnAgentInterval agent2Interval = fsAgent2.AgentByPeriod.GetCreateAgentInterval(mTestInterval);
            Helper.AssertVoiceAgentInterval(new AgentInterval(fsAgent2, mTestInterval)
            {
                ACDCount = 1,
                ACDCountWithAccountCode = 0,
                ACDDuration = 114,
                ACDTimeToAns = 0,
                AbandonCount = 0,
                ConfCount = 1,
                ExternalACDCount = 1,
                ExternalACDDuration = 114,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutCount = 0,
                ExternalOutDuration = 0,
                InboundAccountCodesCount = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                InternalNonACDCount = 1,
                InternalNonACDDuration = 1,
                InternalOutCount = 0,
                InternalOutDuration = 0,
                NonACDCount = 1,
                NonACDDuration = 1,
                OutCount = 0,
                OutDuration = 0,
                OutboundAccountCodesCount = 0,
                RequeueCount = 0,
                ShortOutCount = 0,
                TotalTTAbd = 0,
                TransInCount = 0,
                TransOutCount = 0,
            }, (AgentInterval)agent2Interval, fsAgent2.Name);

            // The queue totals are read from fsQueue1 after all events. With Offered 1 and
            // Answered 1, every AnswerPercent is 1 / 1 × 100 = 100. ServiceCount 1 over Offered 1
            // likewise gives each ServicePercent 100.
            QueueTotalsData queue8021Totals = fsQueue1.QueueTotals;
            // The 15- and 60-minute average speed of answer and AverageSpeedOfAnswer are all 7,
            // the same value as agent1's ACDTimeToAns. A single answered call makes the average
            // equal that one value.
            Assert.IsTrue(queue8021Totals.ASA_15Min == 7, String.Format("Expected queue8021Totals.ASA_15Min == 7 Was {0}", queue8021Totals.ASA_15Min));
            Assert.IsTrue(queue8021Totals.ASA_60Min == 7, String.Format("Expected queue8021Totals.ASA_60Min == 7 Was {0}", queue8021Totals.ASA_60Min));
            Assert.IsTrue(queue8021Totals.AnswerPercent == 100, String.Format("Expected queue8021Totals.AnswerPercent == 100 Was {0}", queue8021Totals.AnswerPercent));
            Assert.IsTrue(queue8021Totals.AnswerPercent_15Min == 100, String.Format("Expected queue8021Totals.AnswerPercent_15Min == 100 Was {0}", queue8021Totals.AnswerPercent_15Min));
            Assert.IsTrue(queue8021Totals.AnswerPercent_60Min == 100, String.Format("Expected queue8021Totals.AnswerPercent_60Min == 100 Was {0}", queue8021Totals.AnswerPercent_60Min));
            Assert.IsTrue(queue8021Totals.Answered == 1, String.Format("Expected queue8021Totals.Answered == 1 Was {0}", queue8021Totals.Answered));
            Assert.IsTrue(queue8021Totals.Answered_15Min == 1, String.Format("Expected queue8021Totals.Answered_15Min == 1 Was {0}", queue8021Totals.Answered_15Min));
            Assert.IsTrue(queue8021Totals.Answered_60Min == 1, String.Format("Expected queue8021Totals.Answered_60Min == 1 Was {0}", queue8021Totals.Answered_60Min));
            Assert.IsTrue(queue8021Totals.AverageSpeedOfAnswer == 7, String.Format("Expected queue8021Totals.AverageSpeedOfAnswer == 7 Was {0}", queue8021Totals.AverageSpeedOfAnswer));
            // AvgTalkTime 235 over one answered call equals the 235 s ExternalACDDuration in both
            // windows. That is smaller than agent1's ACDDuration of 241, so queue talk time and
            // agent ACD duration are expected to differ.
            Assert.IsTrue(queue8021Totals.AvgTalkTime == 235, String.Format("Expected queue8021Totals.AvgTalkTime == 235 Was {0}", queue8021Totals.AvgTalkTime));
            Assert.IsTrue(queue8021Totals.AvgTalk_15Min == 235, String.Format("Expected queue8021Totals.AvgTalk_15Min == 235 Was {0}", queue8021Totals.AvgTalk_15Min));
            Assert.IsTrue(queue8021Totals.AvgTalk_60Min == 235, String.Format("Expected queue8021Totals.AvgTalk_60Min == 235 Was {0}", queue8021Totals.AvgTalk_60Min));
            // Internal ACD counts and durations are expected to be zero in both windows, matching
            // the agent intervals where InternalACDCount is 0 and ExternalACDCount is 1.
            Assert.IsTrue(queue8021Totals.Last15MinutesInternalACDCount == 0, String.Format("Expected queue8021Totals.Last15MinutesInternalACDCount == 0 Was {0}", queue8021Totals.Last15MinutesInternalACDCount));
            Assert.IsTrue(queue8021Totals.Last15MinutesInternalACDDuration == 0, String.Format("Expected queue8021Totals.Last15MinutesInternalACDDuration == 0 Was {0}", queue8021Totals.Last15MinutesInternalACDDuration));
            Assert.IsTrue(queue8021Totals.Last15MinutesServiceCount == 1, String.Format("Expected queue8021Totals.Last15MinutesServiceCount == 1 Was {0}", queue8021Totals.Last15MinutesServiceCount));
            Assert.IsTrue(queue8021Totals.LastHourInternalACDCount == 0, String.Format("Expected queue8021Totals.LastHourInternalACDCount == 0 Was {0}", queue8021Totals.LastHourInternalACDCount));
            Assert.IsTrue(queue8021Totals.LastHourInternalACDDuration == 0, String.Format("Expected queue8021Totals.LastHourInternalACDDuration == 0 Was {0}", queue8021Totals.LastHourInternalACDDuration));
            Assert.IsTrue(queue8021Totals.LastHourInternalACDDuration == 0, String.Format("Expected queue8021Totals.LastHourInternalACDDuration == 0 Was {0}", queue8021Totals.LastHourInternalACDDuration));
            // The external 15-minute and hourly figures carry the whole call: count 1 and duration
            // 235 in both windows, with service counts of 1.
            Assert.IsTrue(queue8021Totals.Last15MinutesExternalACDCount == 1, String.Format("Expected queue8021Totals.Last15MinutesExternalACDCount == 1 Was {0}", queue8021Totals.Last15MinutesExternalACDCount));
            Assert.IsTrue(queue8021Totals.Last15MinutesExternalACDDuration == 235, String.Format("Expected queue8021Totals.Last15MinutesExternalACDDuration == 235 Was {0}", queue8021Totals.Last15MinutesExternalACDDuration));
            Assert.IsTrue(queue8021Totals.Last15MinutesServiceCount == 1, String.Format("Expected queue8021Totals.Last15MinutesServiceCount == 1 Was {0}", queue8021Totals.Last15MinutesServiceCount));
            Assert.IsTrue(queue8021Totals.LastHourExternalACDCount == 1, String.Format("Expected queue8021Totals.LastHourExternalACDCount == 1 Was {0}", queue8021Totals.LastHourExternalACDCount));
            Assert.IsTrue(queue8021Totals.LastHourExternalACDDuration == 235, String.Format("Expected queue8021Totals.LastHourExternalACDDuration == 235 Was {0}", queue8021Totals.LastHourExternalACDDuration));
            Assert.IsTrue(queue8021Totals.LastHourServiceCount == 1, String.Format("Expected queue8021Totals.LastHourServiceCount == 1 Was {0}", queue8021Totals.LastHourServiceCount));
            // Offered is 1 in the total, 15-minute and 60-minute views alike, and Answered and
            // ServiceCount above follow the same pattern.
            Assert.IsTrue(queue8021Totals.Offered == 1, String.Format("Expected queue8021Totals.Offered == 1 Was {0}", queue8021Totals.Offered));
            Assert.IsTrue(queue8021Totals.Offered_15Min == 1, String.Format("Expected queue8021Totals.Offered_15Min == 1 Was {0}", queue8021Totals.Offered_15Min));
            Assert.IsTrue(queue8021Totals.Offered_60Min == 1, String.Format("Expected queue8021Totals.Offered_60Min == 1 Was {0}", queue8021Totals.Offered_60Min));
            Assert.IsTrue(queue8021Totals.ServiceCount == 1, String.Format("Expected queue8021Totals.ServiceCount == 1 Was {0}", queue8021Totals.ServiceCount));
            // ServicePercent is expected to be 100 in every window, consistent with ServiceCount 1
            // and Offered 1 asserted just above.
            Assert.IsTrue(queue8021Totals.ServicePercent == 100, String.Format("Expected queue8021Totals.ServicePercent == 100 Was {0}", queue8021Totals.ServicePercent));
            Assert.IsTrue(queue8021Totals.ServicePercent_15Min == 100, String.Format("Expected queue8021Totals.ServicePercent_15Min == 100 Was {0}", queue8021Totals.ServicePercent_15Min));
            Assert.IsTrue(queue8021Totals.ServicePercent_60Min == 100, String.Format("Expected queue8021Totals.ServicePercent_60Min == 100 Was {0}", queue8021Totals.ServicePercent_60Min));
        }
    }
}
