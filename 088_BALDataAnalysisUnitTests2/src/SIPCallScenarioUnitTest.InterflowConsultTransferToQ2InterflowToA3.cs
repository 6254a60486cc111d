/*
 * Replays one recorded call, event by event, into the data-analysis layer and checks how two
 * agents' states and inbox counts change along the way. A call from 115 to endpoint 668 is
 * answered on device 202. A second leg from 202 is routed through queue 520 to device 201. The
 * original call is then bridged to 201, and finally the 201 leg ends. Each event is a JSON string
 * passed to InjectConversationEvent for Node2 in the order written, and the fixture's agent and
 * device objects carry state from one event to the next. Four assertion blocks sample that state
 * along the way, so the order of injections is part of what is tested.
 */
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using System;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.SIP;

using Configuration = jaltaRen.Configuration;
using AC = jaltaRen.Framework.ContactCenterManagement;
using static jaltaRen.UnitTests.Common.OffboardTesterBase;

namespace BAL.DataAnalysis.UnitTests2
{
	[TestFixture]
	public partial class SIPCallScenarioUnitTest : OffboardTesterBase
	{
		/// <summary>
		/// NUnit runs this method as a test. It relies only on the base fixture's fields and on the
		/// setup calls at its top. Each Assert throws on a mismatch, so a failure at an early
		/// checkpoint stops the method before the later events are injected.
		/// </summary>
		[Test]
		public void InterflowConsultTransferToQ2InterflowToA3()
		{
			// Binds Node2 to the host address that reappears in the sip: DIds and in the OIP field
			// of the events below. Every InjectConversationEvent call passes this same
			// Node2.NodeID, so the address here and the one embedded in the JSON must stay
			// identical for the events to land on the bound node.
			UseNodeAs(Node2.NodeID, "10.46.56.38");
			// fsAgent1 is bound to 9202 and 202. The events identify this agent's device only by
			// the second value, 202, and by DevicePkey f56677ad. The assertions commented "9202"
			// therefore check whatever the events addressed to 202 did to fsAgent1.
			UseAgentAs(fsAgent1, "9202", "202");
			// fsAgent3 is bound to 9201 and 201. Events name its device as 201 with DevicePkey
			// 1bdb5f7b. That key first appears on the device-level INVITE below, long before 201
			// joins any call.
			UseAgentAs(fsAgent3, "9201", "201");
			// Queue 520 first shows up when the third call id, 242050bf, is created. From then on
			// it is the device with DevicePkey 865a9912 in the DIds lists of the queue-leg events.
			UseQueueAs(fsQueue1, "520", "520");
			UseQueueAs(fsQueue3, "521", "521");

			// Endpoint 668 on Node2 is the DId of the original call c220f972 and of every
			// CallDetail event, all of which carry DPkey ec7329ca. The next line casts fsMedia1 to
			// MediaServer, which throws InvalidCastException if the fixture holds another type,
			// and sets FreeSwitch before the first injection so that setting is in place for every
			// event.
			AddSIPEndpoint(Node2.NodeID, "668", "Main");
			((MediaServer)this.fsMedia1).PBXType = PbxType.FreeSwitch;

			// Initial INVITE Request from caller to a DID   
			var InviteRequestFromCallerToDID_ET22 = @"{""T"":""2023-02-17T16:38:58.125889Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:201@10.46.56.38"",""DPkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},""FSCId"":"""",""SS"":3}";
			// CId and GCId are empty here, so this event names a device, not a conversation. Its
			// DPkey 1bdb5f7b is the key later events give to 201, which makes this pair of events
			// device-level traffic for fsAgent3.
			InjectConversationEvent(InviteRequestFromCallerToDID_ET22, Node2.NodeID);

			// 200 OK response from PBX to a caller
			var InviteResponseFromDIDToCaller_ET28 = @"{""T"":""2023-02-17T16:38:58.125889Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:201@10.46.56.38"",""DPkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},""DIds"":[{""DT"":3,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""}],""FSCId"":"""",""SS"":3,""GRP"":[""ac1d55f8-10c3-401f-992b-55235e9c8079"",""705cd5f0-a5d0-4f32-928a-530bc84884a9""]}";
			// Same DId and DPkey as the request above. DIds confirms device 201, and GRP lists two
			// ids; the second one, 705cd5f0, recurs in the responses for sip:200 and sip:202
			// below.
			InjectConversationEvent(InviteResponseFromDIDToCaller_ET28, Node2.NodeID);

			// ACK msg to PBX
			var AckMsgbyCaller_ET37 = @"{""T"":""2023-02-17T16:38:58.3803266Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.46.56.38""},""SS"":3}";
			// Carries only the bare host in DId, with no DPkey and no device list, so no agent can
			// be tied to it. Its Cause is 80 rather than the 120 used by the events around it.
			InjectConversationEvent(AckMsgbyCaller_ET37, Node2.NodeID);

			// Initial INVITE Request from PBX to destination (202)
			var DirectInviteRequestFromDIDToAgent202_ET22 = @"{""T"":""2023-02-17T16:39:00.4183266Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:200@10.46.56.38"",""DPkey"":""96f2270d-6224-431b-a646-1cbcffc911e4""},""FSCId"":"""",""SS"":3}";
			// This request, its response and the later ET 24 event all use DId sip:200 and DPkey
			// 96f2270d. No agent in the setup is bound to 200, and no later event reuses that key.
			InjectConversationEvent(DirectInviteRequestFromDIDToAgent202_ET22, Node2.NodeID);

			// 200 OK response from a Agent202(9202) to PBX
			var DirectInviteResponseFromAgent202ToDID_ET28 = @"{""T"":""2023-02-17T16:39:00.4183266Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:200@10.46.56.38"",""DPkey"":""96f2270d-6224-431b-a646-1cbcffc911e4""},""DIds"":[{""DT"":3,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""96f2270d-6224-431b-a646-1cbcffc911e4""}],""FSCId"":"""",""SS"":3,""GRP"":[""705cd5f0-a5d0-4f32-928a-530bc84884a9"",""f5182146-d48d-402d-a9fe-53aafd62ed13""]}";
			// DIds names device 200 with the same key as the request. GRP again contains 705cd5f0,
			// this time in first position.
			InjectConversationEvent(DirectInviteResponseFromAgent202ToDID_ET28, Node2.NodeID);

			// Send Event SessionInitiate - E_T44
			// Initial INVITE Request from PBX to destination (201)
			var InviteRequestFromDIDToAgent201_ET22 = @"{""T"":""2023-02-17T16:39:02.1743266Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:202@10.46.56.38"",""DPkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},""FSCId"":"""",""SS"":3}";
			// DId sip:202 with DPkey f56677ad, the key later used for fsAgent1's device. This pair
			// is the device-level traffic for the agent that will answer the call.
			InjectConversationEvent(InviteRequestFromDIDToAgent201_ET22, Node2.NodeID);


			// 200 OK response from a Agent201(9201) to PBX
			var InviteResponseFromAgent201ToDID_ET28 = @"{""T"":""2023-02-17T16:39:02.1743266Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:202@10.46.56.38"",""DPkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},""DIds"":[{""DT"":3,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""}],""FSCId"":"""",""SS"":3,""GRP"":[""ebf55990-d5a2-45ef-9ee9-b33b3c347528"",""705cd5f0-a5d0-4f32-928a-530bc84884a9""]}";
			// DIds confirms device 202 with key f56677ad. GRP pairs 705cd5f0 with a new id,
			// ebf55990.
			InjectConversationEvent(InviteResponseFromAgent201ToDID_ET28, Node2.NodeID);

			// Send Event SessionEstablish -E_T45
			// ACK Msg for 200 OK from Agent202(9202) to PBX
			var ACKMsgBetweenDIDtoAgent202_ET24 = @"{""T"":""2023-02-17T16:39:07.1823266Z"",""ET"":24,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:200@10.46.56.38"",""DPkey"":""96f2270d-6224-431b-a646-1cbcffc911e4""},""DIds"":[{""DT"":3,""Id"":""200"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""96f2270d-6224-431b-a646-1cbcffc911e4""}],""FSCId"":"""",""SS"":3,""MKB"":""6df72749-ee0e-45c5-84f1-64924923349a""}";
			// The only event in the stream that has an MKB field. It refers to the sip:200 device,
			// not to either bound agent.
			InjectConversationEvent(ACKMsgBetweenDIDtoAgent202_ET24, Node2.NodeID);

			// Send Event TicketEvent-E_T21
			// Agent answering the call
			// Called ID attached to a caller
			var calledIDAttachedToCaller_ET21 = @"{""T"":""2023-02-17T16:39:20.019"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":4,""Id"":""115"",""CLID"":""Sample Softphone 115"",""DeviceCallid"":""""},{""DT"":5,""Id"":""668"",""CLID"":"""",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""DS"":1,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135""}";
			// First event with a non-empty call id: c220f972 serves as both CId and GCId. Every
			// later leg is linked back to it through GCId or BridgeAId. DIds lists 115 as the
			// calling side, with a CLID, and endpoint 668 with key ec7329ca.
			InjectConversationEvent(calledIDAttachedToCaller_ET21, Node2.NodeID);

			// Send Event TicketEvent-E_T10
			// Agent answering the call
			// Called ID attached to a caller
			var calledIDAttachedToCaller_ET10_DS1 = @"{""T"":""2023-02-17T16:39:20.019"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":4,""Id"":""115"",""CLID"":""Sample Softphone 115"",""DeviceCallid"":""""},{""DT"":5,""Id"":""668"",""CLID"":"""",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},{""DT"":9,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135""}";
			// Same call and devices as the ET 21 event above, but DS moves from 1 to 3 and the DT
			// 15 entry for 115 now carries c220f972 as its DeviceCallid.
			InjectConversationEvent(calledIDAttachedToCaller_ET10_DS1, Node2.NodeID);

			// Send Event CallEvent-E_Tse77
			// Agent answering the call
			var _77AgentAnsweringTheCall_ET0 = @"{""T"":""2023-02-17T16:39:20.019"",""Cause"":77,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":4,""Id"":""115"",""CLID"":""Sample Softphone 115"",""DeviceCallid"":""""},{""DT"":5,""Id"":""668"",""CLID"":"""",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},{""DT"":9,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135""}";
			// Otherwise the same as the previous event, but it has no ET key at all and uses Cause
			// 77. It is the only event in this stream without an ET key.
			InjectConversationEvent(_77AgentAnsweringTheCall_ET0, Node2.NodeID);

			// Send Event TicketEvent-E_Tse10
			// Agent answering the call
			var _10AgentAnsweringTheCall_DS3 = @"{""T"":""2023-02-17T16:39:20.159"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":4,""Id"":""115"",""CLID"":""Sample Softphone 115"",""DeviceCallid"":""""},{""DT"":5,""Id"":""668"",""CLID"":"""",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},{""DT"":9,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135""}";
			// Repeats the ET 10, Cause 120, DS 3 payload injected just before, with a later T. The
			// first checkpoint still expects one inbox item for fsAgent1, so the repeat must not
			// add a second entry.
			InjectConversationEvent(_10AgentAnsweringTheCall_DS3, Node2.NodeID);

			// Send Event CallEvent-E_Tse6
			// Agent answering the call
			var _6AgentAnsweringTheCall_DS3 = @"{""T"":""2023-02-17T16:39:20.159"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":4,""Id"":""115"",""CLID"":""Sample Softphone 115"",""DeviceCallid"":""""},{""DT"":5,""Id"":""668"",""CLID"":"""",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},{""DT"":9,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""DS"":16,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135""}";
			// DS reaches 16 on c220f972 with Cause 77. The consult leg later goes through the same
			// ET 10, then ET 6 with DS 16, sequence.
			InjectConversationEvent(_6AgentAnsweringTheCall_DS3, Node2.NodeID);

			// Send 200OK msg from agent to PBX
			var _200OKMsgbtwAgentTohostIP_ET42 = @"{""T"":""2023-02-17T16:39:20.526Z"",""ET"":42,""Cause"":120,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":3,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""CD"":1,""FSCId"":"""",""SS"":3}";
			// ET 42 for c220f972 whose DIds lists only the 668 endpoint, with no agent device in
			// it.
			InjectConversationEvent(_200OKMsgbtwAgentTohostIP_ET42, Node2.NodeID);

			// Send Event ConversationState-E_T36
			// Agent answering the call
			// Global call ID attached
			var _36AgentAnsweringTheCall_DS3 = @"{""T"":""2023-02-17T16:39:20.3881719Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":3,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>c220f972-4dcc-4d32-8959-473a9843e4f0</GlobalCallId>""}],""SS"":3}";
			// First of nine ET 36 events, each attaching one CallDetail XML element to c220f972.
			// In this verbatim C# string, \"" becomes \" in the JSON, which JSON reads as a plain
			// quote inside CT. So CT holds an XML document whose single element here is
			// GlobalCallId, set to the call id itself.
			InjectConversationEvent(_36AgentAnsweringTheCall_DS3, Node2.NodeID);

			// Send Event ConversationState-E_T36
			var _36AgentAnsweringTheCall_ANI = @"{""T"":""2023-02-17T16:39:20.3881719Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":3,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFANI>115</PFANI>""}],""SS"":3}";
			// Attaches PFANI with value 115, the Id of the DT 4 entry in the earlier ticket events
			// for this call.
			InjectConversationEvent(_36AgentAnsweringTheCall_ANI, Node2.NodeID);

			// Send Event ConversationState-E_T36
			var _36AgentAnsweringTheCall_ANI1 = @"{""T"":""2023-02-17T16:39:20.3881719Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":3,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ANI>115</ANI>""}],""SS"":3}";
			// Attaches ANI, again 115. It differs from the previous event only in the element name
			// inside CT.
			InjectConversationEvent(_36AgentAnsweringTheCall_ANI1, Node2.NodeID);

			// Send Event ConversationState-E_T36
			var _36AgentAnsweringTheCall_ANI2 = @"{""T"":""2023-02-17T16:39:20.3881719Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":3,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PhoneNumber>115</PhoneNumber>""}],""SS"":3}";
			// Attaches PhoneNumber 115, in the same envelope as the other CallDetail events.
			InjectConversationEvent(_36AgentAnsweringTheCall_ANI2, Node2.NodeID);

			// Send Event ConversationState-E_T36
			var _36AgentAnsweringTheCall_ANI3 = @"{""T"":""2023-02-17T16:39:20.3881719Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":3,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFDNIS>668</PFDNIS>""}],""SS"":3}";
			// Attaches PFDNIS with value 668, the DId of this call and the endpoint added in
			// setup.
			InjectConversationEvent(_36AgentAnsweringTheCall_ANI3, Node2.NodeID);

			// Send Event ConversationState-E_T36
			var _36AgentAnsweringTheCall_DNIS = @"{""T"":""2023-02-17T16:39:20.3881719Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":3,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><DNIS>668</DNIS>""}],""SS"":3}";
			// Attaches DNIS 668, pairing with the PFDNIS element just as ANI pairs with PFANI.
			InjectConversationEvent(_36AgentAnsweringTheCall_DNIS, Node2.NodeID);

			// Send Event ConversationState-E_T36
			var _36AgentAnsweringTheCall_TicketId = @"{""T"":""2023-02-17T16:39:20.3881719Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":3,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>c220f972-4dcc-4d32-8959-473a9843e4f0</TicketId>""}],""SS"":3}";
			// Attaches TicketId, whose value equals the call id c220f972, as GlobalCallId did.
			InjectConversationEvent(_36AgentAnsweringTheCall_TicketId, Node2.NodeID);

			// Send Event ConversationState-E_T36
			var _36AgentAnsweringTheCall_CallerName = @"{""T"":""2023-02-17T16:39:20.3881719Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":3,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>Sample Softphone 115</PFCALLERNAME>""}],""SS"":3}";
			// Attaches PFCALLERNAME, carrying the same text as the CLID of the DT 4 entry for 115.
			InjectConversationEvent(_36AgentAnsweringTheCall_CallerName, Node2.NodeID);

			// Send Event ConversationState-E_T36
			var _36AgentAnsweringTheCall_CallerName1 = @"{""T"":""2023-02-17T16:39:20.3881719Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":3,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>Sample Softphone 115</CallerName>""}],""SS"":3}";
			// Attaches CallerName with the same text. It is the last of the nine CallDetail events
			// before the consult leg starts.
			InjectConversationEvent(_36AgentAnsweringTheCall_CallerName1, Node2.NodeID);

			// Transfer operation by an agent
			// Consult DId Invite msg by an agent(Outbound Call)
			var _37ConsultDIdInviteMsg1 = @"{""T"":""2023-02-17T16:39:24.339"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DId"":""115""},""DIds"":[{""DT"":4,""Id"":""115"",""CLID"":""Sample Softphone 115"",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},{""DT"":5,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135""}";
			// Opens a second call id, be3748d2, whose GCId stays c220f972. That shared GCId is
			// what links this leg to the original call. The DIds list names device 202 with key
			// f56677ad on both the DT 5 and DT 9 entries, and DS restarts at 1.
			InjectConversationEvent(_37ConsultDIdInviteMsg1, Node2.NodeID);

			// Consult Trying Msg
			var _37TryingMsg1 = @"{""T"":""2023-02-17T16:39:24.519"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DId"":""115""},""DIds"":[{""DT"":4,""Id"":""115"",""CLID"":""Sample Softphone 115"",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},{""DT"":5,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135""}";
			// Moves the be3748d2 leg from DS 1 to DS 3, the same step the original call took with
			// its own ET 21 and ET 10 pair.
			InjectConversationEvent(_37TryingMsg1, Node2.NodeID);

			// Send Event TicketCreateEvent-E_T43
			var _37TickedCreate1 = @"{""T"":""2023-02-17T16:39:24.796Z"",""ET"":43,""Cause"":120,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":3,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""CD"":1,""FSCId"":"""",""SS"":3}";
			// Although it sits inside the consult sequence, this ET 43 event refers to the
			// original call c220f972 and endpoint 668, not to be3748d2.
			InjectConversationEvent(_37TickedCreate1, Node2.NodeID);

			// Send Event CallEvent-E_Tse4
			var _37CallEvent1 = @"{""IsNative"":true,""T"":""2023-02-17T11:39:24.6972877-05:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""97153""},""CId"":{""CId"":""97153"",""DId"":""202"",""DPkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},""DIds"":[{""DT"":5,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":3,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":4,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""97153"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
			// IsNative events use a numeric id, 97153, for CLD, CId and FSCId alike, with MT 8
			// instead of 2. Their T carries an offset instead of a Z suffix. This id accompanies
			// device 202 here and again when 202's calls are cleared.
			InjectConversationEvent(_37CallEvent1, Node2.NodeID);

			// Send Event CallEvent-E_Tse6
			var _37CallEvent2 = @"{""T"":""2023-02-17T16:39:28.259"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DId"":""115""},""DIds"":[{""DT"":4,""Id"":""115"",""CLID"":""Sample Softphone 115"",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},{""DT"":5,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135""}";
			// DS 16 on be3748d2, matching the ET 6 step the original call went through before
			// being answered.
			InjectConversationEvent(_37CallEvent2, Node2.NodeID);

			// Send Event CallEvent-E_Tse46
			var _37CallEvent3 = @"{""T"":""2023-02-17T16:39:28.279"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DId"":""202"",""DPkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},""DIds"":[{""DT"":4,""Id"":""115"",""CLID"":""Sample Softphone 115"",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},{""DT"":5,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},{""DT"":9,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""BridgeAId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""BridgeBId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135""}";
			// BridgeAId c220f972 and BridgeBId be3748d2 join the two legs at device 202. CId is
			// the consult leg, but GCId and the DT 15 DeviceCallid still point at the original
			// call.
			InjectConversationEvent(_37CallEvent3, Node2.NodeID);

			// Send Event CallEvent-E_Tse77
			var _37CallEvent4 = @"{""IsNative"":true,""T"":""2023-02-17T11:39:28.4334685-05:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""97153""},""CId"":{""CId"":""97153"",""DId"":""202"",""DPkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},""DIds"":[{""DT"":9,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":5,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":4,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""97153"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
			// A second native event for 97153, now ET 6. Its DIds lists 202 under both DT 9 and DT
			// 5, plus 115 under DT 4.
			InjectConversationEvent(_37CallEvent4, Node2.NodeID);

			// Send Event ConversationState-E_T36
			var _37ConversationState1 = @"{""T"":""2023-02-17T16:39:38.3062328Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91""},""CId"":{""CId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":3,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferWaiting</TransferringState>""}],""SS"":3}";
			// TransferringState TransferWaiting is attached to be3748d2. The next event marks
			// c220f972 as TransferAnswered, so each leg receives its own state.
			InjectConversationEvent(_37ConversationState1, Node2.NodeID);

			// Send Event ConversationState-E_T36
			var _37ConversationState2 = @"{""T"":""2023-02-17T16:39:38.3062328Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":3,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferAnswered</TransferringState>""}],""SS"":3}";
			// The last event before the first checkpoint; the asserts below read state after the
			// whole stream up to here.
			InjectConversationEvent(_37ConversationState2, Node2.NodeID);

			// Verify
			// Validate Agent 9202 State and Inbox count
			Assert.AreEqual(AgentStates.InCall, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent1).GetOverridingState());
			// fsAgent1 must be InCall with exactly one inbox item. Both c220f972 and be3748d2 have
			// named device 202 by now, so this count shows that the consult leg does not yet add a
			// separate item.
			Assert.AreEqual(1, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent1).Inbox.Items.Count);

			// Validate Agent 9201 State and Inbox count
			Assert.AreEqual(AgentStates.Ready, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent3).GetOverridingState());
			// Device 201 appeared only in the device-level request and response without a call id.
			// Expecting Ready and an empty inbox checks that such traffic alone creates no work
			// item for fsAgent3.
			Assert.AreEqual(0, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent3).Inbox.Items.Count);

			// Send Event TicketUpdateEvent-E_T47
			var _37MakeConsultCall1 = @"{""T"":""2023-02-17T16:39:38.479"",""ET"":47,""Cause"":93,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DId"":""202"",""DPkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},""DIds"":[{""DT"":4,""Id"":""115"",""CLID"":""Sample Softphone 115"",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},{""DT"":5,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},{""DT"":9,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":10,""Id"":""202"",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""}],""DS"":14,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""BridgeAId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""BridgeBId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135""}";
			// ET 47 with Cause 93 and DS 14 on be3748d2. It adds a DT 10 entry for 202 that
			// carries the original call id as DeviceCallid and keeps the bridge ids set by the
			// earlier ET 46 event.
			InjectConversationEvent(_37MakeConsultCall1, Node2.NodeID);

			// Send Event TicketUpdateEvent-E_T12
			var _37MakeConsultCall2 = @"{""T"":""2023-02-17T16:39:38.479"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91""},""CId"":{""CId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DId"":""202"",""DPkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},""DIds"":[{""DT"":4,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":5,""Id"":""202"",""CLID"":""FN.202 LN.202"",""DeviceCallid"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""202"",""CLID"":""FN.202 LN.202"",""DeviceCallid"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135""}";
			// First event with IsACD true. GCId switches to be3748d2 itself, and the DT 4 side is
			// now device 202 instead of 115, with DS 5.
			InjectConversationEvent(_37MakeConsultCall2, Node2.NodeID);

			// Send Event CallEvent-E_Tse8
			var _37CallEvent5 = @"{""T"":""2023-02-17T16:39:38.479"",""ET"":8,""Cause"":120,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""202"",""DPkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},""DIds"":[{""DT"":4,""Id"":""115"",""CLID"":""Sample Softphone 115"",""DeviceCallid"":""""},{""DT"":5,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},{""DT"":9,""Id"":""202"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":10,""Id"":""202"",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""}],""DS"":6,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135""}";
			// ET 8 with DS 6 on the original call c220f972, repeating the DT 10 entry for 202. The
			// original call's state keeps changing while the consult leg proceeds.
			InjectConversationEvent(_37CallEvent5, Node2.NodeID);

			// Send Event RelatedCallEvent-E_T9
			var _37MakeConsultCall3 = @"{""T"":""2023-02-17T16:39:38.98Z"",""ET"":9,""Cause"":35,""CLD"":{""GCId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b""},""CId"":{""CId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DId"":""sip:202@10.46.56.38"",""DPkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},""DIds"":[{""DT"":8,""Id"":""520"",""CLID"":"""",""DeviceCallid"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DevicePkey"":""865a9912-0236-4281-910a-c4ee6982db4b""},{""DT"":3,""Id"":""202"",""CLID"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":4,""Id"":""202"",""CLID"":""sip:202@10.46.56.38"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":5,""Id"":""520"",""CLID"":""QMiVC_520"",""DevicePkey"":""865a9912-0236-4281-910a-c4ee6982db4b""}],""FSCId"":"""",""SS"":3}";
			// Creates a third call id, 242050bf, as both CId and GCId. Its DIds put queue 520 with
			// key 865a9912 beside device 202, the first event to name the queue.
			InjectConversationEvent(_37MakeConsultCall3, Node2.NodeID);

			// Send Event TicketUpdateEvent-E_T12
			var _37MakeConsultCall4 = @"{""T"":""2023-02-17T16:39:39.019"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91""},""CId"":{""CId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DId"":""520"",""DPkey"":""865a9912-0236-4281-910a-c4ee6982db4b""},""DIds"":[{""DT"":4,""Id"":""202"",""CLID"":""FN.202 LN.202"",""DeviceCallid"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":5,""Id"":""520"",""CLID"":""Outbound Call"",""DeviceCallid"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DevicePkey"":""865a9912-0236-4281-910a-c4ee6982db4b""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""520"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""865a9912-0236-4281-910a-c4ee6982db4b""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135"",""SiteId"":""db950e8c-7ec0-491b-933e-553de4d0d9fd""}";
			// GCId and CId are be3748d2 while DId is 520. The DT 5 entry for the queue carries
			// 242050bf as DeviceCallid, which ties the queue leg to the consult leg. SiteId first
			// appears here.
			InjectConversationEvent(_37MakeConsultCall4, Node2.NodeID);

			// Send Event ConversationState-E_T36
			var _37MakeConsultCall5 = @"{""T"":""2023-02-17T16:39:39.0622533Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b""},""CId"":{""CId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":3,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferRinging</TransferringState>""}],""SS"":3}";
			// TransferringState TransferRinging is attached to the queue leg 242050bf. The
			// identical payload is injected again after 201 answers.
			InjectConversationEvent(_37MakeConsultCall5, Node2.NodeID);

			// Send Event CallEvent-E_Tse12
			var _37MakeConsultCall6 = @"{""T"":""2023-02-17T16:39:39.3082533Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b""},""CId"":{""CId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DId"":""520"",""DPkey"":""865a9912-0236-4281-910a-c4ee6982db4b""},""DIds"":[{""DT"":13,""Id"":""520"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""865a9912-0236-4281-910a-c4ee6982db4b""},{""DT"":13,""Id"":""520"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""865a9912-0236-4281-910a-c4ee6982db4b""}],""FSCId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""SS"":3}";
			// ET 12 on 242050bf with FSCId equal to the call id and two identical DT 13 entries
			// for queue 520; duplicate entries in DIds are part of the input.
			InjectConversationEvent(_37MakeConsultCall6, Node2.NodeID);

			// Send Event CallEvent-E_Tse3(queue event)
			var _37MakeConsultCall7 = @"{""T"":""2023-02-17T16:39:49.3272533Z"",""ET"":3,""Cause"":1,""CLD"":{""GCId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b""},""CId"":{""CId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DId"":""520"",""DPkey"":""865a9912-0236-4281-910a-c4ee6982db4b""},""DIds"":[{""DT"":13,""Id"":""520"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""865a9912-0236-4281-910a-c4ee6982db4b""}],""FSCId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""SS"":3}";
			// ET 3 with Cause 1 on 242050bf, with one DT 13 entry for 520 and no agent device yet.
			InjectConversationEvent(_37MakeConsultCall7, Node2.NodeID);

			// Send Event TicketEvent-E_T21
			var _37MakeConsultCall8 = @"{""T"":""2023-02-17T16:39:51.899"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91""},""CId"":{""CId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DId"":""202"",""DPkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},""DIds"":[{""DT"":4,""Id"":""202"",""CLID"":""FN.202 LN.202"",""DeviceCallid"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":5,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b""},{""DT"":9,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135"",""SiteId"":""db950e8c-7ec0-491b-933e-553de4d0d9fd""}";
			// GCId be3748d2 with CId 242050bf, and DIds now lists device 201 with key 1bdb5f7b.
			// This completes the chain c220f972 to be3748d2 to 242050bf through GCId links and is
			// the first event to bring fsAgent3 into a call.
			InjectConversationEvent(_37MakeConsultCall8, Node2.NodeID);

			// Send Event CallEvent-E_Tse10
			var _37MakeConsultCall9 = @"{""T"":""2023-02-17T16:39:52.059"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91""},""CId"":{""CId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DId"":""202"",""DPkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},""DIds"":[{""DT"":4,""Id"":""202"",""CLID"":""FN.202 LN.202"",""DeviceCallid"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":5,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135"",""SiteId"":""db950e8c-7ec0-491b-933e-553de4d0d9fd""}";
			// DS 1 to DS 3 for the 201 leg, the same ET 21 then ET 10 progression seen on both
			// earlier legs.
			InjectConversationEvent(_37MakeConsultCall9, Node2.NodeID);

			// Send Event CallEvent-E_Tse77
			var _37MakeConsultCall10 = @"{""IsNative"":true,""T"":""2023-02-17T11:39:52.2054089-05:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""95100""},""CId"":{""CId"":""95100"",""DId"":""201"",""DPkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},""DIds"":[{""DT"":5,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},{""DT"":3,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},{""DT"":4,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""95100"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
			// Native event for device 201 using its own numeric id, 95100, in the same shape as
			// the 97153 event for 202.
			InjectConversationEvent(_37MakeConsultCall10, Node2.NodeID);

			// Send Event ConversationState-E_T36
			var _37MakeConsultCall11 = @"{""T"":""2023-02-17T16:39:52.3414088Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b""},""CId"":{""CId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":3,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferRinging</TransferringState>""}],""SS"":3}";
			// Repeats the TransferRinging payload already attached to 242050bf, with a later T.
			// The next checkpoint still expects one item for fsAgent3.
			InjectConversationEvent(_37MakeConsultCall11, Node2.NodeID);

			// Send Event CallEvent-E_Tse6
			var _37MakeConsultCall12 = @"{""T"":""2023-02-17T16:40:06.38"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91""},""CId"":{""CId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DId"":""202"",""DPkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},""DIds"":[{""DT"":4,""Id"":""202"",""CLID"":""FN.202 LN.202"",""DeviceCallid"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":5,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},{""DT"":15,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":9,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135"",""SiteId"":""db950e8c-7ec0-491b-933e-553de4d0d9fd""}";
			// DS 16 on the 201 leg. Unlike the other ticket events, its DT 15 entry names 202 with
			// key f56677ad instead of 115.
			InjectConversationEvent(_37MakeConsultCall12, Node2.NodeID);

			// Send Event CallEvent-E_Tse46
			var _37MakeConsultCall13 = @"{""T"":""2023-02-17T16:40:06.4"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91""},""CId"":{""CId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DId"":""201"",""DPkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},""DIds"":[{""DT"":4,""Id"":""202"",""CLID"":""FN.202 LN.202"",""DeviceCallid"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":5,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""}],""DS"":9,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""BridgeAId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""BridgeBId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135"",""SiteId"":""db950e8c-7ec0-491b-933e-553de4d0d9fd""}";
			// BridgeAId be3748d2 and BridgeBId 242050bf join the consult leg to the queue leg with
			// DS 9, paralleling the earlier bridge of the original call and the consult leg.
			InjectConversationEvent(_37MakeConsultCall13, Node2.NodeID);

			//Send Event CallEvent-E_Tse77
			var _37MakeConsultCall14 = @"{""IsNative"":true,""T"":""2023-02-17T11:40:06.4529941-05:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""95100""},""CId"":{""CId"":""95100"",""DId"":""201"",""DPkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},""DIds"":[{""DT"":9,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},{""DT"":5,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},{""DT"":4,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""}],""FSCId"":""95100"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
			// Native ET 6 for 95100, mirroring the 97153 ET 6 event for device 202.
			InjectConversationEvent(_37MakeConsultCall14, Node2.NodeID);

			// Validate Agent 9202 State and Inbox count
			Assert.AreEqual(AgentStates.Hold, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent1).GetOverridingState());
			// fsAgent1 moves from InCall to Hold, and its inbox grows from 1 to 2 over the events
			// from the ET 47 on be3748d2 through the bridge to 242050bf.
			Assert.AreEqual(2, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent1).Inbox.Items.Count);

			// Validate Agent 9201 State and Inbox count
			Assert.AreEqual(AgentStates.InCall, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent3).GetOverridingState());
			// fsAgent3 must be InCall with one item, even though 201 was named by ticket, bridge
			// and native events and the ringing state arrived twice.
			Assert.AreEqual(1, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent3).Inbox.Items.Count);

			// Send Event TicketUpdateEvent-E_T47
			var _37ConversationState3 = @"{""T"":""2023-02-17T16:40:06.88"",""ET"":47,""Cause"":93,""CLD"":{""GCId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91""},""CId"":{""CId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DId"":""201"",""DPkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},""DIds"":[{""DT"":4,""Id"":""202"",""CLID"":""FN.202 LN.202"",""DeviceCallid"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":5,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""BridgeAId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""BridgeBId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135"",""SiteId"":""db950e8c-7ec0-491b-933e-553de4d0d9fd""}";
			// ET 47 with Cause 93 and DS 5 on the 242050bf leg, still under GCId be3748d2, with
			// the bridge ids from the ET 46 event.
			InjectConversationEvent(_37ConversationState3, Node2.NodeID);

			// Send Event CallEvent-E_Tse46
			var _37ConversationState4 = @"{""T"":""2023-02-17T16:40:06.9"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91""},""CId"":{""CId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DId"":""201"",""DPkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},""DIds"":[{""DT"":4,""Id"":""202"",""CLID"":""FN.202 LN.202"",""DeviceCallid"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":5,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""}],""DS"":9,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""BridgeAId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""BridgeBId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135"",""SiteId"":""db950e8c-7ec0-491b-933e-553de4d0d9fd""}";
			// Repeats the earlier ET 46 bridge payload for be3748d2 and 242050bf with a later T;
			// the bridge is reported twice.
			InjectConversationEvent(_37ConversationState4, Node2.NodeID);

			// Send Event ConversationState-E_T36
			var _37ConversationState5 = @"{""T"":""2023-02-17T16:40:10.1190732Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b""},""CId"":{""CId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":3,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferAnswered</TransferringState>""}],""SS"":3}";
			// TransferAnswered on the queue leg 242050bf, the same state the original call
			// received before the first checkpoint.
			InjectConversationEvent(_37ConversationState5, Node2.NodeID);

			// Send Event TicketUpdateEvent-E_T47
			var _37ConversationState6 = @"{""T"":""2023-02-17T16:40:12.699"",""ET"":47,""Cause"":81,""CLD"":{""GCId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91""},""CId"":{""CId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DId"":""201"",""DPkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},""DIds"":[{""DT"":4,""Id"":""202"",""CLID"":""FN.202 LN.202"",""DeviceCallid"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":5,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""BridgeAId"":""be3748d2-3a44-4d6b-9f27-83b1b6a96c91"",""BridgeBId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135"",""SiteId"":""db950e8c-7ec0-491b-933e-553de4d0d9fd""}";
			// ET 47 again on 242050bf, but with Cause 81 instead of the 93 used before the bridge
			// repeat.
			InjectConversationEvent(_37ConversationState6, Node2.NodeID);

			// Send Event CallEvent-E_Tse123
			var _37ConversationState7 = @"{""T"":""2023-02-17T16:40:12.964Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b""},""CId"":{""CId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DId"":""sip:202@10.46.56.38"",""DPkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},""DIds"":[{""DT"":5,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":5,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""}],""FSCId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""SS"":3}";
			// ET 1 with Cause 123 on 242050bf. DId is sip:202, and two identical DT 5 entries name
			// device 202. The next event sends the same payload for c220f972, so both call ids
			// that touch 202 get this event.
			InjectConversationEvent(_37ConversationState7, Node2.NodeID);

			// Send Event CallEvent-E_Tse123
			var _37ConversationState8 = @"{""T"":""2023-02-17T16:40:12.964Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""sip:202@10.46.56.38"",""DPkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},""DIds"":[{""DT"":5,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":5,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""}],""FSCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""SS"":3}";
			// The same ET 1 payload for the original call c220f972, with FSCId set to that id.
			InjectConversationEvent(_37ConversationState8, Node2.NodeID);

			// Send Event CallEvent-E_Tse77
			var _37ConversationState9 = @"{""IsNative"":true,""T"":""2023-02-17T11:40:12.8151351-05:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""97153""},""CId"":{""CId"":""97153"",""DId"":""202"",""DPkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},""DIds"":[{""DT"":5,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""97153"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
			// Native ET 1 for 97153, device 202's numeric id. Its DT 2 entry has an empty Id; the
			// next event repeats it with Id 202 and key f56677ad.
			InjectConversationEvent(_37ConversationState9, Node2.NodeID);

			// Send Event CallEvent-E_Tse1
			var _37ConversationState10 = @"{""IsNative"":true,""T"":""2023-02-17T11:40:12.8151351-05:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""97153""},""CId"":{""CId"":""97153"",""DId"":""202"",""DPkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},""DIds"":[{""DT"":5,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":2,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""}],""FSCId"":""97153"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
			// Second native ET 1 for 97153, now with the DT 2 entry filled in for device 202.
			InjectConversationEvent(_37ConversationState10, Node2.NodeID);

			// Send Event CallEvent-E_Tse46
			var _37ConversationState11 = @"{""T"":""2023-02-17T16:40:13.379"",""ET"":46,""Cause"":116,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DId"":""201"",""DPkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},""DIds"":[{""DT"":4,""Id"":""115"",""CLID"":""Sample Softphone 115"",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},{""DT"":5,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},{""DT"":9,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""BridgeAId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""BridgeBId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135"",""SPNE"":true}";
			// BridgeAId c220f972 with BridgeBId 242050bf joins the original call directly to the
			// 201 leg. The DT 4 side is 115 again, DS is 15, and SPNE appears only here. After
			// this event, be3748d2 is never named again.
			InjectConversationEvent(_37ConversationState11, Node2.NodeID);

			// Send Event CallEvent-E_Tse15
			var _37ConversationState12 = @"{""T"":""2023-02-17T16:40:16.634Z"",""ET"":15,""Cause"":116,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""202"",""DPkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},""DIds"":[{""DT"":16,""Id"":""202"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f56677ad-fdc3-44b0-88fa-6d410fa44eec""},{""DT"":17,""Id"":""520"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""865a9912-0236-4281-910a-c4ee6982db4b""}],""FSCId"":"""",""SS"":3}";
			// ET 15 with Cause 116 on c220f972, pairing device 202 under DT 16 with queue 520
			// under DT 17.
			InjectConversationEvent(_37ConversationState12, Node2.NodeID);

			// Send Event ConversationState-E_T36
			var _37ConversationState13 = @"{""T"":""2023-02-17T16:40:16.6348416Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":3,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>Unknown</TransferringState>""}],""SS"":3}";
			// TransferringState Unknown for the original call; the next event sets the same value
			// on 242050bf, so both transferred legs end with this state.
			InjectConversationEvent(_37ConversationState13, Node2.NodeID);

			// Send Event ConversationState-E_T36
			var _37ConversationState14 = @"{""T"":""2023-02-17T16:40:16.6348416Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b""},""CId"":{""CId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DId"":""668"",""DPkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""},""DIds"":[{""DT"":3,""Id"":""668"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ec7329ca-602a-4cdf-9dcc-91d0a0fc0905""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>Unknown</TransferringState>""}],""SS"":3}";
			// Unknown on the queue leg, the last event before the third checkpoint.
			InjectConversationEvent(_37ConversationState14, Node2.NodeID);

			// Validate Agent 9202 State and Inbox count
			Assert.AreEqual(AgentStates.Ready, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent1).GetOverridingState());
			// After the ET 1 events on 202's call ids and the direct bridge of c220f972 to
			// 242050bf, fsAgent1 must be back to Ready with an empty inbox; both of its items are
			// gone.
			Assert.AreEqual(0, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent1).Inbox.Items.Count);

			// Validate Agent 9201 State and Inbox count
			Assert.AreEqual(AgentStates.InCall, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent3).GetOverridingState());
			// fsAgent3's state and count are unchanged from the previous checkpoint, so
			// re-bridging the original call onto its leg must not add a second item.
			Assert.AreEqual(1, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent3).Inbox.Items.Count);

			// Send Event TicketUpdateEvent-E_47
			var _37TicketUpdate1 = @"{""T"":""2023-02-17T16:40:24.94"",""ET"":47,""Cause"":81,""CLD"":{""GCId"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},""CId"":{""CId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DId"":""201"",""DPkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},""DIds"":[{""DT"":4,""Id"":""115"",""CLID"":""Sample Softphone 115"",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},{""DT"":5,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},{""DT"":15,""Id"":""115"",""CLID"":"""",""DeviceCallid"":""c220f972-4dcc-4d32-8959-473a9843e4f0""},{""DT"":9,""Id"":""201"",""CLID"":""Outbound Call"",""DeviceCallid"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.38"",""MT"":2,""SS"":3,""BridgeAId"":""c220f972-4dcc-4d32-8959-473a9843e4f0"",""BridgeBId"":""242050bf-8b7f-4adf-b3ee-b4fbc2fc1f6b"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.135""}";
			// ET 47 with Cause 81 on 242050bf. GCId is now c220f972 instead of be3748d2, and the
			// bridge ids match the direct bridge of the original call to the 201 leg.
			InjectConversationEvent(_37TicketUpdate1, Node2.NodeID);

			// Send Event CallEvent-E_Tse77
			var _37CallEvent7 = @"{""IsNative"":true,""T"":""2023-02-17T11:40:25.1336027-05:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""95100""},""CId"":{""CId"":""95100"",""DId"":""201"",""DPkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},""DIds"":[{""DT"":5,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""95100"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
			// Native ET 1 for 95100 with an empty DT 2 Id, the same shape as the first ET 1 event
			// for 97153.
			InjectConversationEvent(_37CallEvent7, Node2.NodeID);

			// Send Event CallEvent-E_Tse77
			var _37CallEvent8 = @"{""IsNative"":true,""T"":""2023-02-17T11:40:25.1336027-05:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""95100""},""CId"":{""CId"":""95100"",""DId"":""201"",""DPkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},""DIds"":[{""DT"":5,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""},{""DT"":2,""Id"":""201"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""1bdb5f7b-8cb5-49ec-a8b8-020a4f507cd8""}],""FSCId"":""95100"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}";
			// Second native ET 1 for 95100, with the DT 2 entry naming 201 and key 1bdb5f7b.
			InjectConversationEvent(_37CallEvent8, Node2.NodeID);

			//Verify
			// Validate Agent 9202 State and Inbox count
			Assert.AreEqual(AgentStates.Ready, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent1).GetOverridingState());
			// fsAgent1 was already Ready and empty. Checking it again confirms that the three
			// closing events, which name only 201, leave it unchanged.
			Assert.AreEqual(0, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent1).Inbox.Items.Count);

			// Validate Agent 9201 State and Inbox count
			Assert.AreEqual(AgentStates.Ready, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent3).GetOverridingState());
			// fsAgent3 must reach Ready with an empty inbox from the ET 47 and the two native ET 1
			// events alone, with no further CallDetail or bridge events after them.
			Assert.AreEqual(0, ((jaltaRen.BAL.DataAnalysis.Devices.Agent)fsAgent3).Inbox.Items.Count);
		}
	}
}
