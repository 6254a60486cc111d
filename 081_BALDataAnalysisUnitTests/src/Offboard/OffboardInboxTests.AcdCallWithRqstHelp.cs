/*
 * Replays one recorded call flow through the agent inbox model and checks agent states and inbox
 * items between batches of serialized conversation events. Setup builds a media server, three
 * agents each alone in its own agent group, and three queues each served by one of those groups.
 * The events then log the agents on and carry a call from extension 3003 through device 9010 into
 * queue number 6001. The call is delivered to agent 3001, who asks agent 3002 for help, and
 * finally everything is torn down and logged out. Each assert reads the objects returned by the
 * Create helpers as left by every event injected before it, so the events must stay in the written
 * order.
 */
using System;
using System.Linq;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.UnitTests;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        /// <summary>
        /// Every InjectConversationEvent call passes the value 2, the same value handed to
        /// CreateSipMediaServer, CreateAgent and CreateAgentGroup. The JSON repeats the setup
        /// values verbatim: the extensions 3001 to 3003, the group GUIDs in lower case, the group
        /// number 101 and the queue number 6001. The asserts depend on those links, so when a setup
        /// value changes, change every JSON occurrence of it as well.
        /// </summary>
        [Test]
        public void AcdCallWithRqstHelp()
        {
            // The server's PKey is the parent for the 9010 endpoint and for all three queues
            // created below. The OIP field of many events repeats the host given here.
            VoiceMediaServer mediaServer = CreateSipMediaServer(2, "192.168.156.61");
            // 9010 is the device the original call is addressed to in the events before that call
            // reaches queue number 6001. It is also the value the first inbox item expects as both
            // its from and its to party while that item is still New.
            string endPt_9010 = CreateEndPoint(mediaServer.PKey, "9010", "9010");

            //Agents
            AgAgent ag_3001 = CreateAgent(2, 3001, "3001", "3001", "3001");
            // Each agent is created with its extension in every identifier slot. The events refer
            // to an agent by that extension, by its SIP device id, and by a DevicePkey that stays
            // the same for that extension across the whole run; for 3001 that key begins 68d082bc.
            AgAgent ag_3002 = CreateAgent(2, 3002, "3002", "3002", "3002");
            // 3003 plays the caller. The original call's events list 3003 as the calling party,
            // and both the customer item and the help item expect ag_3003's Name and ID in the
            // customer position.
            AgAgent ag_3003 = CreateAgent(2, 3003, "3003", "3003", "3003");

            //Agent Groups
            // 3 groups each with 1 agent
            AgentGrp ag1 = CreateAgentGroup(Guid.Parse("1383951A-A49F-43F2-BE55-B9C71D549440"), 2, "101",
                "AG1",
                ag_3001);
            // The group GUIDs are written here in upper case and appear in lower case in the GRP
            // arrays of the agent events injected before the first LoggedOn check. Group 101's
            // GUID also reappears as the DevicePkey of the "101" entry when the call is offered to
            // 3001, which ties that offer to ag1.
            AgentGrp ag2 = CreateAgentGroup(Guid.Parse("4427F44F-A7B4-4BBD-93A9-0AC51E7EFC3A"), 2, "102",
                "AG2",
                ag_3002);
          // ag3 holds only 3003, the extension that places the call in this flow, so no inbox item
          // is ever expected in this group's agent.
          AgentGrp ag3 = CreateAgentGroup(Guid.Parse("BE4B9B38-F476-40AB-98A8-B73AFAFF0FF0"), 2, "103",
                "AG3",
                ag_3003);

            #region Queues
            //Queues
            ConvQueue q1 = CreateQueue(mediaServer.PKey, "111", "6001", "VQu1",
                ag1);
            // EnableWorkTimer takes the queue by ref, so the helper may hand back a different
            // object, and the later asserts read q1.PKey only after this call. The same value 90
            // is given to all three queues. Agent 3001, whose call runs through q1, is later
            // expected in WrapUp with AcwIb after the call ends.
            EnableWorkTimer(ref q1, 90);
            ConvQueue q2 = CreateQueue(mediaServer.PKey, "112", "6002", "VQu2",
                ag2);
            // q2 gets the same timer setting. The help request never routes through it, since
            // 3002's item still expects q1.PKey.
            EnableWorkTimer(ref q2, 90);
            ConvQueue q3 = CreateQueue(mediaServer.PKey, "113", "6003", "VQu3",
                ag3);
            // q3 is configured like the others. No event in this flow is addressed to its number
            // 6003.
            EnableWorkTimer(ref q3, 90);
            #endregion

            // The baseline checks show every agent LoggedOut before any event is injected. Every
            // state seen later therefore comes only from the injected events.
            Helper.AssertAgentState(ag_3001, AgentStates.LoggedOut, AgentAvailableState.LoggedOut, "Agent 1");
            Helper.AssertAgentState(ag_3002, AgentStates.LoggedOut, AgentAvailableState.LoggedOut, "Agent 2");
            Helper.AssertAgentState(ag_3003, AgentStates.LoggedOut, AgentAvailableState.LoggedOut, "Agent 3");

            // All inboxes start empty, so the counts asserted later are the number of items the
            // events created.
            Assert.AreEqual(0, ag_3001.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, ag_3002.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, ag_3003.Inbox.Items.Count, "Agent 3 Inbox Items");

            // Each agent gets a pair of events. The first carries only the agent's SIP device id
            // and device key. The second adds a DIds entry with the bare extension and a GRP array
            // holding that agent's group GUID in lower case. After all six events, the asserts
            // below expect LoggedOn with NotReady.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:43:00.2223193Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3001@192.168.156.61"",""DPkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},""FSCId"":"""",""SS"":3}", 2);
     
            // The GRP value here is ag1's GUID, which places 3001 in the group that queue q1 uses.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:43:00.2223193Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3001@192.168.156.61"",""DPkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},""DIds"":[{""DT"":3,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""}],""FSCId"":"""",""SS"":3,""GRP"":[""1383951a-a49f-43f2-be55-b9c71d549440""]}", 2);
           
            // Same pair for 3002. Its device key begins 45f34141 and recurs in every later event
            // that names 3002.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:43:02.4813193Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3002@192.168.156.61"",""DPkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},""FSCId"":"""",""SS"":3}", 2);
            // GRP carries ag2's GUID, matching the group passed to q2.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:43:02.4813193Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3002@192.168.156.61"",""DPkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},""DIds"":[{""DT"":3,""Id"":""3002"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""}],""FSCId"":"""",""SS"":3,""GRP"":[""4427f44f-a7b4-4bbd-93a9-0ac51e7efc3a""]}", 2);
           
            // Same pair for 3003. Its device key begins 79b699df and recurs wherever 3003 appears
            // as caller.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:43:06.7563193Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3003@192.168.156.61"",""DPkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},""FSCId"":"""",""SS"":3}", 2);
            // GRP carries ag3's GUID, matching the group passed to q3.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:43:06.7563193Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3003@192.168.156.61"",""DPkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},""DIds"":[{""DT"":3,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""}],""FSCId"":"""",""SS"":3,""GRP"":[""be4b9b38-f476-40ab-98a8-b73afaff0ff0""]}", 2);
           
            // After the six events each agent is LoggedOn but NotReady. Being logged on is not the
            // same as being offered work, so no agent is Reserved yet.
            Helper.AssertAgentState(ag_3001, AgentStates.LoggedOn, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertAgentState(ag_3002, AgentStates.LoggedOn, AgentAvailableState.NotReady, "Agent 2");
            Helper.AssertAgentState(ag_3003, AgentStates.LoggedOn, AgentAvailableState.NotReady, "Agent 3");

            // Logging on alone creates no inbox item, so every count is still zero here.
            Assert.AreEqual(0, ag_3001.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, ag_3002.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, ag_3003.Inbox.Items.Count, "Agent 3 Inbox Items");

            #region Conversation Events


            // The original call starts here with global call id d68f35a4, addressed to 9010 under
            // 9010's device key, with 3003 listed as calling party "SUB 3003". That GCId runs
            // through to the final clear of the call, while the CId changes once the call is
            // passed to an agent leg.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:24.771"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""9010"",""DPkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},""DIds"":[{""DT"":4,""Id"":""3003"",""CLID"":""SUB 3003"",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":5,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},{""DT"":15,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":9,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""}],""DS"":1,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""192.168.156.61"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""192.168.156.49""}", 2);
            // The same call at the same moment with a different DS value, and 3003's DIds entry
            // now carries the call id as its DeviceCallid.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:24.771"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""9010"",""DPkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},""DIds"":[{""DT"":4,""Id"":""3003"",""CLID"":""SUB 3003"",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":5,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},{""DT"":15,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":9,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""192.168.156.61"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""192.168.156.49""}", 2);
            // This payload matches the one before it except that Cause is 77 and it has no ET
            // field.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:24.771"",""Cause"":77,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""9010"",""DPkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},""DIds"":[{""DT"":4,""Id"":""3003"",""CLID"":""SUB 3003"",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":5,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},{""DT"":15,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":9,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""192.168.156.61"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""192.168.156.49""}", 2);
            // Short events carrying only a host in DId and no call id recur throughout the flow.
            // They are interleaved exactly as recorded.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:24.8727714Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""192.168.156.61""},""SS"":3}", 2);
            // Events flagged IsNative use a numeric call id (33631797 here) instead of a GUID.
            // This id follows 3003's own leg and appears again when that leg is cleared at the
            // end.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-17T12:47:24.8387735+03:00"",""ET"":14,""Cause"":77,""CLD"":{""GCId"":""33631797""},""CId"":{""CId"":""33631797"",""DId"":""3003"",""DPkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},""DIds"":[{""DT"":15,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""}],""FSCId"":""33631797"",""OIP"":""192.168.156.61"",""MT"":2,""SS"":3}", 2);
            // 3003's native leg again, now listing 9010 as the other party.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-17T12:47:24.8387735+03:00"",""ET"":11,""Cause"":77,""CLD"":{""GCId"":""33631797""},""CId"":{""CId"":""33631797"",""DId"":""3003"",""DPkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},""DIds"":[{""DT"":4,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":5,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33631797"",""OIP"":""192.168.156.61"",""MT"":2,""SS"":3}", 2);
            // The same native leg with 9010 listed twice under different DT values and 3003 last.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-17T12:47:24.8387735+03:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""33631797""},""CId"":{""CId"":""33631797"",""DId"":""3003"",""DPkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},""DIds"":[{""DT"":5,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":3,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""}],""FSCId"":""33631797"",""OIP"":""192.168.156.61"",""MT"":2,""SS"":3}", 2);
            // A run of CallDetail events follows. Each one attaches a single XML element in CT to
            // call d68f35a4 at device 9010: GlobalCallId here, then PFANI, ANI, PhoneNumber,
            // PFDNIS, DNIS, TicketId, PFCALLERNAME and CallerName.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:24.8757604Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""9010"",""DPkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},""DIds"":[{""DT"":3,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>d68f35a4-d23a-4710-97fe-b079a28aa7bf</GlobalCallId>""}],""SS"":3}", 2);
            // PFANI is 3003, the same extension that placed the call.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:24.8767741Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""9010"",""DPkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},""DIds"":[{""DT"":3,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFANI>3003</PFANI>""}],""SS"":3}", 2);
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:24.8767741Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""9010"",""DPkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},""DIds"":[{""DT"":3,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ANI>3003</ANI>""}],""SS"":3}", 2);
            // PhoneNumber repeats 3003.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:24.877768Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""9010"",""DPkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},""DIds"":[{""DT"":3,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PhoneNumber>3003</PhoneNumber>""}],""SS"":3}", 2);
            // PFDNIS and DNIS are 9010, the device the call was addressed to.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:24.8787637Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""9010"",""DPkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},""DIds"":[{""DT"":3,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFDNIS>9010</PFDNIS>""}],""SS"":3}", 2);
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:24.8787637Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""9010"",""DPkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},""DIds"":[{""DT"":3,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><DNIS>9010</DNIS>""}],""SS"":3}", 2);
            // TicketId repeats the call's own global id.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:24.8797676Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""9010"",""DPkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},""DIds"":[{""DT"":3,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>d68f35a4-d23a-4710-97fe-b079a28aa7bf</TicketId>""}],""SS"":3}", 2);
            // The caller name values are "3003, 3003", built from the same strings CreateAgent
            // received for agent 3003.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:24.880769Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""9010"",""DPkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},""DIds"":[{""DT"":3,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>3003, 3003</PFCALLERNAME>""}],""SS"":3}", 2);
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:24.880769Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""9010"",""DPkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},""DIds"":[{""DT"":3,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>3003, 3003</CallerName>""}],""SS"":3}", 2);
            // The call is back at 9010 with DS 3, followed by the same payload with DS 16 and
            // Cause 77.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:27.911"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""9010"",""DPkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},""DIds"":[{""DT"":4,""Id"":""3003"",""CLID"":""SUB 3003"",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":5,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},{""DT"":15,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":9,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""192.168.156.61"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""192.168.156.49""}", 2);
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:27.911"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""9010"",""DPkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},""DIds"":[{""DT"":4,""Id"":""3003"",""CLID"":""SUB 3003"",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":5,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},{""DT"":15,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":9,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""}],""DS"":16,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""192.168.156.61"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""192.168.156.49""}", 2);
            // From here on the call is addressed to 6001, the number given to CreateQueue for q1,
            // under a device key beginning 25114550, and the events now carry a SiteId. Both inbox
            // items later expect q1.PKey as their queue.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:28.031"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""6001"",""DPkey"":""25114550-35ed-477e-8b48-a97442c8a869""},""DIds"":[{""DT"":4,""Id"":""3003"",""CLID"":""SUB 3003"",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":5,""Id"":""6001"",""CLID"":"""",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""25114550-35ed-477e-8b48-a97442c8a869""},{""DT"":15,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":9,""Id"":""6001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""25114550-35ed-477e-8b48-a97442c8a869""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""192.168.156.61"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""192.168.156.49"",""SiteId"":""0288ec28-7214-4853-8606-5eb6a89749c6""}", 2);
            // IsACD is true for the first time in this flow, on the 6001 addressed call.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:28.031"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""6001"",""DPkey"":""25114550-35ed-477e-8b48-a97442c8a869""},""DIds"":[{""DT"":4,""Id"":""3003"",""CLID"":""SUB 3003"",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":5,""Id"":""6001"",""CLID"":"""",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""25114550-35ed-477e-8b48-a97442c8a869""},{""DT"":15,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":9,""Id"":""6001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""25114550-35ed-477e-8b48-a97442c8a869""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""192.168.156.61"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""192.168.156.49"",""SiteId"":""0288ec28-7214-4853-8606-5eb6a89749c6""}", 2);
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:28.135945Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""192.168.156.61""},""SS"":3}", 2);
            // Two events on the 9010 device carry only a DIds entry and CD 1. Their T values are
            // equal.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:28.385945Z"",""ET"":42,""Cause"":120,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""9010"",""DPkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},""DIds"":[{""DT"":3,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""}],""CD"":1,""FSCId"":"""",""SS"":3}", 2);
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:28.385945Z"",""ET"":43,""Cause"":120,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""9010"",""DPkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""},""DIds"":[{""DT"":3,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3b8572ef-0cde-4748-9024-5f770be28ecd""}],""CD"":1,""FSCId"":"""",""SS"":3}", 2);
            // 3003's native leg appears again with 9010 listed twice.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-17T12:47:28.0003959+03:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""33631797""},""CId"":{""CId"":""33631797"",""DId"":""3003"",""DPkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},""DIds"":[{""DT"":9,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""}],""FSCId"":""33631797"",""OIP"":""192.168.156.61"",""MT"":2,""SS"":3}", 2);
            // FSCId here is set to the call's global id, and DIds names 6001 twice.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:31.0143959Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""6001"",""DPkey"":""25114550-35ed-477e-8b48-a97442c8a869""},""DIds"":[{""DT"":13,""Id"":""6001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""25114550-35ed-477e-8b48-a97442c8a869""},{""DT"":13,""Id"":""6001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""25114550-35ed-477e-8b48-a97442c8a869""}],""FSCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""SS"":3}", 2);
            // Addressed to 3001's SIP device. The DIds lists "101" with ag1's GUID as its key,
            // next to 3003, which links the offer to group ag1 and its only agent.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:31.7663959Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""sip:3001@192.168.156.61"",""DPkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},""DIds"":[{""DT"":9,""Id"":""101"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1383951a-a49f-43f2-be55-b9c71d549440""},{""DT"":4,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""}],""FSCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""SS"":3}", 2);
            // Pairs 6001 with 3001's device key, so queue and agent both appear on the original
            // call.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:32.0163959Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""6001"",""DPkey"":""25114550-35ed-477e-8b48-a97442c8a869""},""DIds"":[{""DT"":13,""Id"":""6001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""25114550-35ed-477e-8b48-a97442c8a869""},{""DT"":5,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""}],""FSCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""SS"":3}", 2);
            // A new CId, 3d4c795e, appears while GCId stays d68f35a4. This is the leg from the
            // original call to 3001, labelled "Outbound Call", with CD 2 and IsACD true. The same
            // id later becomes BridgeBId and the help call's SMACId.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:32.35"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""DId"":""3003"",""DPkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},""DIds"":[{""DT"":4,""Id"":""3003"",""CLID"":""SUB 3003"",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":5,""Id"":""3001"",""CLID"":""Outbound Call"",""DeviceCallid"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},{""DT"":15,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":9,""Id"":""3001"",""CLID"":""Outbound Call"",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""192.168.156.61"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""192.168.156.49"",""SiteId"":""0288ec28-7214-4853-8606-5eb6a89749c6""}", 2);
            // Interleaved host-only event, as elsewhere.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:32.402194Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""192.168.156.61""},""SS"":3}", 2);
            // The same 3001 leg with DS 3 instead of 1.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:32.413"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""DId"":""3003"",""DPkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},""DIds"":[{""DT"":4,""Id"":""3003"",""CLID"":""SUB 3003"",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":5,""Id"":""3001"",""CLID"":""Outbound Call"",""DeviceCallid"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},{""DT"":15,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":9,""Id"":""3001"",""CLID"":""Outbound Call"",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""192.168.156.61"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""192.168.156.49"",""SiteId"":""0288ec28-7214-4853-8606-5eb6a89749c6""}", 2);
            // The last host-only event before the first inbox check.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:32.6522177Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""192.168.156.61""},""SS"":3}", 2);

            // After routing, 3001 holds exactly one inbox item and is Reserved with
            // ReservedForCallback, even though the call has not yet been bridged to it.
            Assert.AreEqual(1, ag_3001.Inbox.Items.Count, "Agent 1 Inbox Items");
            // The Reserved state stays in place until the bridge event below moves the item
            // forward.
            Helper.AssertAgentState(ag_3001, AgentStates.Reserved, AgentAvailableState.ReservedForCallback, "Agent 1");
            // While the item is New, its from party is the number the call was first addressed to,
            // not an agent name.
            string from = "9010";

            // The to party is the same 9010 value.
            string to = "9010";
            // The New item already names ag_3003 as the customer and q1 as the queue. The
            // remaining arguments 0, false and "" are passed unchanged in every item check in this
            // flow.
            Helper.AssertInboxItem(ag_3001.Inbox.Items[0], InboxItemState.New, from, to, ag_3003.Name, ag_3003.ID, q1.PKey, 0, false, "Agent 1", "");

            // The 3001 leg with DS 16 and Cause 77, just before the bridge.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:45.651"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""DId"":""3003"",""DPkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},""DIds"":[{""DT"":4,""Id"":""3003"",""CLID"":""SUB 3003"",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":5,""Id"":""3001"",""CLID"":""Outbound Call"",""DeviceCallid"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},{""DT"":15,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":9,""Id"":""3001"",""CLID"":""Outbound Call"",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""192.168.156.61"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""192.168.156.49"",""SiteId"":""0288ec28-7214-4853-8606-5eb6a89749c6""}", 2);
            // BridgeAId is the original call and BridgeBId is the 3001 leg, so the customer and
            // the agent are joined here. The check below shows the item's from and to parties
            // switching from 9010 to agent 3001.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:45.671"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""DId"":""3001"",""DPkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},""DIds"":[{""DT"":4,""Id"":""3003"",""CLID"":""SUB 3003"",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":5,""Id"":""3001"",""CLID"":""Outbound Call"",""DeviceCallid"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},{""DT"":15,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":9,""Id"":""3001"",""CLID"":""Outbound Call"",""DeviceCallid"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""192.168.156.61"",""MT"":2,""SS"":3,""BridgeAId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""BridgeBId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""192.168.156.49"",""SiteId"":""0288ec28-7214-4853-8606-5eb6a89749c6""}", 2);
            // Host-only event after the bridge.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:47:45.7119572Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""192.168.156.61""},""SS"":3}", 2);
            
            // The same item (index 0) is now ServiceDelivered. Its from and to are ag_3001's Name
            // and ID, and the customer and queue are unchanged.
            Helper.AssertInboxItem(ag_3001.Inbox.Items[0], InboxItemState.ServiceDelivered, ag_3001.Name, ag_3001.ID, ag_3003.Name, ag_3003.ID, q1.PKey, 0, false, "Agent 1", "");
            #endregion
            // Names 3001's device with UD set to "3002", the agent who receives the help request
            // next. The CallDetail that follows marks the 3001 leg with OutboundCallType Coach.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:49:06.5140424Z"",""ET"":44,""Cause"":120,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""3001"",""DPkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},""DIds"":[{""DT"":3,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""}],""FSCId"":"""",""UD"":""3002"",""SS"":3}", 2);

            //Request help part

            InjectConversationEvent(@"{""T"":""2019-09-17T09:49:06.8686061Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa""},""CId"":{""CId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""DId"":""6001"",""DPkey"":""25114550-35ed-477e-8b48-a97442c8a869""},""DIds"":[{""DT"":3,""Id"":""6001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""25114550-35ed-477e-8b48-a97442c8a869""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><OutboundCallType>Coach</OutboundCallType>""}],""SS"":3}", 2);

            // The help call, 259036c0, runs from 3001 to 3002. Its SMACId is the 3001 customer
            // leg, the link back to the original call. Its DIds include an extra DT 18 entry for
            // 3001 on the help call id.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:49:07.29"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""259036c0-4108-4ae9-928e-20ed434b2042""},""CId"":{""CId"":""259036c0-4108-4ae9-928e-20ed434b2042"",""DId"":""3001"",""DPkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},""DIds"":[{""DT"":4,""Id"":""3001"",""CLID"":""3001 3001"",""DeviceCallid"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},{""DT"":5,""Id"":""3002"",""CLID"":""Outbound Call"",""DeviceCallid"":""259036c0-4108-4ae9-928e-20ed434b2042"",""DevicePkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},{""DT"":15,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},{""DT"":9,""Id"":""3002"",""CLID"":""Outbound Call"",""DeviceCallid"":""259036c0-4108-4ae9-928e-20ed434b2042"",""DevicePkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},{""DT"":18,""Id"":""3001"",""CLID"":""3001 3001"",""DeviceCallid"":""259036c0-4108-4ae9-928e-20ed434b2042"",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""192.168.156.61"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""HostIP"":""192.168.156.49""}", 2);
            // Host-only event during help setup.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:49:07.3886403Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""192.168.156.61""},""SS"":3}", 2);
            // RequestHelpState in_progress is attached to the 3001 customer leg through device
            // 6001, not to the help call id.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:49:07.3886403Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa""},""CId"":{""CId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""DId"":""6001"",""DPkey"":""25114550-35ed-477e-8b48-a97442c8a869""},""DIds"":[{""DT"":3,""Id"":""6001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""25114550-35ed-477e-8b48-a97442c8a869""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><RequestHelpState>in_progress</RequestHelpState>""}],""SS"":3}", 2);

            // The help call again with DS 3. 3001's DeviceCallid is now empty and the DT 18 entry
            // is gone.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:49:07.471"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""259036c0-4108-4ae9-928e-20ed434b2042""},""CId"":{""CId"":""259036c0-4108-4ae9-928e-20ed434b2042"",""DId"":""3001"",""DPkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},""DIds"":[{""DT"":4,""Id"":""3001"",""CLID"":""3001 3001"",""DeviceCallid"":"""",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},{""DT"":5,""Id"":""3002"",""CLID"":""Outbound Call"",""DeviceCallid"":""259036c0-4108-4ae9-928e-20ed434b2042"",""DevicePkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},{""DT"":15,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},{""DT"":9,""Id"":""3002"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""192.168.156.61"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""192.168.156.49""}", 2);
            // Host-only event.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:49:07.6386885Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""192.168.156.61""},""SS"":3}", 2);
            // The native numeric id 33648437 follows 3002's side of the help call. It is cleared
            // twice near the end of the help segment.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-17T12:49:07.6316523+03:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""33648437""},""CId"":{""CId"":""33648437"",""DId"":""3002"",""DPkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},""DIds"":[{""DT"":5,""Id"":""3002"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},{""DT"":3,""Id"":""3002"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},{""DT"":4,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33648437"",""OIP"":""192.168.156.61"",""MT"":2,""SS"":3}", 2);
            // The help request gives 3002 exactly one item and the same Reserved with
            // ReservedForCallback state that 3001 had when first offered the customer.
            Assert.AreEqual(1, ag_3002.Inbox.Items.Count, "Agent 2 Inbox Items");
            // 3001's own item and state are not checked here; they are checked again after the
            // help call ends.
            Helper.AssertAgentState(ag_3002, AgentStates.Reserved, AgentAvailableState.ReservedForCallback, "Agent 2");
            // The helper's item copies the customer (ag_3003) and queue (q1) of the original call,
            // and names the requesting agent 3001 as its from and to parties.
            Helper.AssertInboxItem(ag_3002.Inbox.Items[0], InboxItemState.New, ag_3001.Name, ag_3001.ID, ag_3003.Name, ag_3003.ID, q1.PKey, 0, false, "Agent 2", "");
            //Change State
            InjectConversationEvent(@"{""T"":""2019-09-17T09:49:15.251"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""259036c0-4108-4ae9-928e-20ed434b2042""},""CId"":{""CId"":""259036c0-4108-4ae9-928e-20ed434b2042"",""DId"":""3001"",""DPkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},""DIds"":[{""DT"":4,""Id"":""3001"",""CLID"":""3001 3001"",""DeviceCallid"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},{""DT"":5,""Id"":""3002"",""CLID"":""Outbound Call"",""DeviceCallid"":""259036c0-4108-4ae9-928e-20ed434b2042"",""DevicePkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},{""DT"":15,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},{""DT"":9,""Id"":""3002"",""CLID"":""Outbound Call"",""DeviceCallid"":""259036c0-4108-4ae9-928e-20ed434b2042"",""DevicePkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},{""DT"":18,""Id"":""3001"",""CLID"":""3001 3001"",""DeviceCallid"":""259036c0-4108-4ae9-928e-20ed434b2042"",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""192.168.156.61"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""HostIP"":""192.168.156.49""}", 2);
            // Host-only event after the help call's DS 16 event.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:49:15.4321012Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""192.168.156.61""},""SS"":3}", 2);

            // An event on the original call at 3002's device, with UD "3002" and FSCId set to the
            // original call id.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:49:15.6831012Z"",""ET"":45,""Cause"":120,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""3002"",""DPkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},""DIds"":[{""DT"":3,""Id"":""3002"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""}],""FSCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""UD"":""3002"",""SS"":3}", 2);
            // RequestHelpState connected on the 3001 leg. Its T value is earlier than the event
            // injected just before it; the asserts were written against injection order, so keep
            // this order when editing.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:49:15.433094Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa""},""CId"":{""CId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""DId"":""6001"",""DPkey"":""25114550-35ed-477e-8b48-a97442c8a869""},""DIds"":[{""DT"":3,""Id"":""6001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""25114550-35ed-477e-8b48-a97442c8a869""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><RequestHelpState>connected</RequestHelpState>""}],""SS"":3}", 2);
            // 3002's native leg with 3002 listed twice and 3001 as the other party.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-17T12:49:15.3981017+03:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""33648437""},""CId"":{""CId"":""33648437"",""DId"":""3002"",""DPkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},""DIds"":[{""DT"":9,""Id"":""3002"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},{""DT"":5,""Id"":""3002"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},{""DT"":4,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33648437"",""OIP"":""192.168.156.61"",""MT"":2,""SS"":3}", 2);
            // Once connected, the helper is OnNonACDCall and Unavailable rather than OnACall,
            // although its item is ServiceDelivered.
            Helper.AssertAgentState(ag_3002, AgentStates.OnNonACDCall, AgentAvailableState.Unavailable, "Agent 2");
            // The help item moves to ServiceDelivered with the same parties it had while New.
            Helper.AssertInboxItem(ag_3002.Inbox.Items[0], InboxItemState.ServiceDelivered, ag_3001.Name, ag_3001.ID, ag_3003.Name, ag_3003.ID, q1.PKey, 0, false, "Agent 2", "");

            // An empty RequestHelpState element. This one is attached to the help call id
            // 259036c0, where the earlier states were attached to the 3001 leg.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:51:54.6422092Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""259036c0-4108-4ae9-928e-20ed434b2042""},""CId"":{""CId"":""259036c0-4108-4ae9-928e-20ed434b2042"",""DId"":""6001"",""DPkey"":""25114550-35ed-477e-8b48-a97442c8a869""},""DIds"":[{""DT"":3,""Id"":""6001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""25114550-35ed-477e-8b48-a97442c8a869""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><RequestHelpState />""}],""SS"":3}", 2);
            // Host-only event.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:51:54.8932565Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""192.168.156.61""},""SS"":3}", 2);
            // Clears the help call at 3002's SIP device, with 3002 listed twice in DIds.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:51:55.1442565Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""259036c0-4108-4ae9-928e-20ed434b2042""},""CId"":{""CId"":""259036c0-4108-4ae9-928e-20ed434b2042"",""DId"":""sip:3002@192.168.156.61"",""DPkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},""DIds"":[{""DT"":5,""Id"":""3002"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},{""DT"":5,""Id"":""3002"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""}],""FSCId"":""259036c0-4108-4ae9-928e-20ed434b2042"",""SS"":3}", 2);
            // The first native clear of 33648437 lists 3001 as the other party.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-17T12:51:54.7942228+03:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""33648437""},""CId"":{""CId"":""33648437"",""DId"":""3002"",""DPkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},""DIds"":[{""DT"":5,""Id"":""3002"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},{""DT"":2,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33648437"",""OIP"":""192.168.156.61"",""MT"":2,""SS"":3}", 2);
            // The second native clear lists 3002 itself as the other party.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-17T12:51:54.7942228+03:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""33648437""},""CId"":{""CId"":""33648437"",""DId"":""3002"",""DPkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},""DIds"":[{""DT"":5,""Id"":""3002"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},{""DT"":2,""Id"":""3002"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""}],""FSCId"":""33648437"",""OIP"":""192.168.156.61"",""MT"":2,""SS"":3}", 2);
            // When the help call ends, the helper's item is removed rather than kept as Completed.
            Assert.AreEqual(0, ag_3002.Inbox.Items.Count, "Agent 2 Inbox Items");


            // The helper goes straight back to LoggedOn NotReady, with no WrapUp step.
            Helper.AssertAgentState(ag_3002, AgentStates.LoggedOn, AgentAvailableState.NotReady, "Agent 2");

            // 3001 still holds its single customer item, and its state is now OnACall with
            // ReservedForCallback, so the help call's end leaves 3001's item in place.
            Assert.AreEqual(1, ag_3001.Inbox.Items.Count, "Agent 2 Inbox Items");
            // The reserved flag stays set while the customer call is active.
            Helper.AssertAgentState(ag_3001, AgentStates.OnACall, AgentAvailableState.ReservedForCallback, "Agent 1");

            // The customer item is unchanged by the help segment: still ServiceDelivered, with the
            // same parties and queue.
            Helper.AssertInboxItem(ag_3001.Inbox.Items[0], InboxItemState.ServiceDelivered, ag_3001.Name, ag_3001.ID, ag_3003.Name, ag_3003.ID, q1.PKey, 0, false, "Agent 1", "");

            // The bridged 3001 leg with both bridge ids, DS 5 and Cause 81. This is the first of
            // the events that end the customer call.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:53:25.39"",""ET"":47,""Cause"":81,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""DId"":""3001"",""DPkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},""DIds"":[{""DT"":4,""Id"":""3003"",""CLID"":""SUB 3003"",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":5,""Id"":""3001"",""CLID"":""Outbound Call"",""DeviceCallid"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},{""DT"":15,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":9,""Id"":""3001"",""CLID"":""Outbound Call"",""DeviceCallid"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""192.168.156.61"",""MT"":2,""SS"":3,""BridgeAId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""BridgeBId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""192.168.156.49"",""SiteId"":""0288ec28-7214-4853-8606-5eb6a89749c6""}", 2);
            // Host-only event.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:53:25.5064189Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""192.168.156.61""},""SS"":3}", 2);
            // Clears the 3001 leg at 3001's SIP device.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:53:25.7574189Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa""},""CId"":{""CId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""DId"":""sip:3001@192.168.156.61"",""DPkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},""DIds"":[{""DT"":5,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},{""DT"":5,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""}],""FSCId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""SS"":3}", 2);
            // Clears the original call at 3003's SIP device, using the original global id.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:53:26.0064189Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf""},""CId"":{""CId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""DId"":""sip:3003@192.168.156.61"",""DPkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},""DIds"":[{""DT"":5,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":5,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""}],""FSCId"":""d68f35a4-d23a-4710-97fe-b079a28aa7bf"",""SS"":3}", 2);
            // 3003's native leg 33631797 is cleared twice: first listing 9010, then 3003 itself.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-17T12:53:25.5004141+03:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""33631797""},""CId"":{""CId"":""33631797"",""DId"":""3003"",""DPkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},""DIds"":[{""DT"":5,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":2,""Id"":""9010"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""33631797"",""OIP"":""192.168.156.61"",""MT"":2,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2019-09-17T12:53:25.6014281+03:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""33631797""},""CId"":{""CId"":""33631797"",""DId"":""3003"",""DPkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},""DIds"":[{""DT"":5,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},{""DT"":2,""Id"":""3003"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""}],""FSCId"":""33631797"",""OIP"":""192.168.156.61"",""MT"":2,""SS"":3}", 2);
            // After every leg is gone, 3001 still holds its one item and enters WrapUp with AcwIb,
            // so the item outlives the call.
            Assert.AreEqual(1, ag_3001.Inbox.Items.Count, "Agent 1 Inbox Items");
            // This WrapUp state is the one that holds until the conversation itself is ended.
            Helper.AssertAgentState(ag_3001, AgentStates.WrapUp, AgentAvailableState.AcwIb, "Agent 1");

            // Agent1 ends the conversation
            InjectConversationEvent(@"{""T"":""2019-09-17T09:53:26.0064189Z"",""ET"":38,""Cause"":122,""CLD"":{""GCId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa""},""CId"":{""CId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""DId"":""sip:3001@192.168.156.61"",""DPkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},""SS"":3}", 2);

            // The Cause 122 event on the 3001 leg leaves the agent state unchanged.
            Helper.AssertAgentState(ag_3001, AgentStates.WrapUp, AgentAvailableState.AcwIb, "Agent 1");

            // The item is now Completed but still in the inbox, with all parties as before.
            Helper.AssertInboxItem(ag_3001.Inbox.Items[0], InboxItemState.Completed, ag_3001.Name, ag_3001.ID, ag_3003.Name, ag_3003.ID, q1.PKey, 0, false, "Agent 1", "");

            // A second event of the same type on the same leg, with Cause 123, removes the
            // completed item.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:54:55.9554281Z"",""ET"":38,""Cause"":123,""CLD"":{""GCId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa""},""CId"":{""CId"":""3d4c795e-16b2-4b0e-a73c-b31025c1e3aa"",""DId"":""sip:3001@192.168.156.61"",""DPkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},""SS"":3}", 2);

            // With the item removed, 3001's inbox is empty again.
            Assert.AreEqual(0, ag_3001.Inbox.Items.Count, "Agent 1 Inbox Items");
            // 3001 leaves WrapUp and returns to LoggedOn NotReady once the item is gone.
            Helper.AssertAgentState(ag_3001, AgentStates.LoggedOn, AgentAvailableState.NotReady, "Agent 1");

            // One event per agent, shaped like the first event of each log-on pair (SIP device id
            // and key only) but with a different ET value. The asserts below expect LoggedOut for
            // all three.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:55:11.0174281Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3001@192.168.156.61"",""DPkey"":""68d082bc-414c-47c5-8392-3bb45fd79dd3""},""FSCId"":"""",""SS"":3}", 2);
            // The same for 3002.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:55:15.0344281Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3002@192.168.156.61"",""DPkey"":""45f34141-0287-4ed0-b257-f3f812fafd00""},""FSCId"":"""",""SS"":3}", 2);
            // The same for 3003.
            InjectConversationEvent(@"{""T"":""2019-09-17T09:55:18.0454281Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3003@192.168.156.61"",""DPkey"":""79b699df-63ab-4f58-a5ed-8f1e76536fd2""},""FSCId"":"""",""SS"":3}", 2);

            // Agents logged out and leave the network

            Helper.AssertAgentState(ag_3001, AgentStates.LoggedOut, AgentAvailableState.LoggedOut, "Agent 1");

            // 3002 is LoggedOut as well.
            Helper.AssertAgentState(ag_3002, AgentStates.LoggedOut, AgentAvailableState.LoggedOut, "Agent 2");
            // 3003, the caller, never held an item and is now LoggedOut.
            Helper.AssertAgentState(ag_3003, AgentStates.LoggedOut, AgentAvailableState.LoggedOut, "Agent 3");

            // The final inbox counts match the baseline before the first event, so no item is left
            // behind by any part of the flow.
            Assert.AreEqual(0, ag_3001.Inbox.Items.Count, "Agent 1 Inbox Items");
            // 3002's inbox is empty after logout.
            Assert.AreEqual(0, ag_3002.Inbox.Items.Count, "Agent 2 Inbox Items");
            // 3003's inbox is empty after logout.
            Assert.AreEqual(0, ag_3003.Inbox.Items.Count, "Agent 3 Inbox Items");
        }

    }
}
