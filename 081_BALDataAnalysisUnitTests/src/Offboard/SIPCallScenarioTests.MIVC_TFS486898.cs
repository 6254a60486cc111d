/*
 * Replays a recorded run of SIP conversation events through the offboard test harness, checking
 * how the states and inbox items of two agents follow them. The method sets the media server's
 * regional dialing values and a node, binds fsAgent1 to extension 1406 and fsAgent2 to 1405, then
 * feeds JSON events one at a time to InjectConversationEvent, always for node 2 and in
 * non-decreasing timestamp order. The events come in phases: one "MonitorSet" event per extension,
 * three pairs the comments call inbounds, a new conversation from 1406 to 1405, further
 * conversations joined through CIds links, and a run of termination events. Assertions between
 * phases fix each agent's expected state and single inbox item. All state lives in the shared
 * fixture, so each phase depends on everything injected before it.
 */
using System;
using System.Linq;
using System.Threading;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using Csla.Core;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Interfaces;
using Rhino.Mocks;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
	public partial class SIPCallScenarioTests : OffboardTesterBase
	{
		// This test would emulate the multiple-agents scenario in TFS486898 
		[Test]
		public void MIVC_TFS486898()
		{
			// SIP server configuration
			fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
			// With the minimum of 7 set just above, the local-number range is 7 to 10 digits.
			// Every extension in the events below has four digits, which is shorter than that
			// range.
			fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
			// The same prefix "9" is passed to UseNodeAs below. The two settings should be changed
			// together, or the media server and the node will hold different dialing prefixes.
			fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
			// Every IsNative event below carries an FSCId equal to its CId, such as 71390 in both
			// fields. In the inbound events both fields are empty.
			fsMedia1.PBXType = jaltaRen.Configuration.BusinessObjects.SIP.PbxType.FreeSwitch;
			// The arguments "9", 7 and 10 repeat the fsMedia1 settings above. Node number 2 is the
			// second argument of every InjectConversationEvent call in the test. The address
			// string equals the OIP field of every IsNative event.
			UseNodeAs(2, "10.46.56.146", "9", 7, 10);
			// Used only as the expected value in all four name and line-uri positions of both
			// AssertInboxItem calls made after the join events.
			string newCall = "3-Party Conf";
 
			// Agent status configuration
			SetCurrentAgentAs(ref fsAgent1, "1406", "1406", "agent1", "agent1");
			// The agent fields are passed by ref, so SetCurrentAgentAs may put a new object into
			// them. Every later assertion reads fsAgent1 and fsAgent2 after these calls. Agent1
			// takes extension 1406 and agent2 takes 1405, each string passed twice.
			SetCurrentAgentAs(ref fsAgent2, "1405", "1405", "agent2", "agent2");

			// Create Conference(S)
			// Event #1
			var joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.1644326-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1400"",""DPkey"":""0a7a522c-2980-4b0e-a703-3d8c6ada193e""},""DIds"":[{""DT"":15,""Id"":""1400"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a7a522c-2980-4b0e-a703-3d8c6ada193e""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Events #1 to #52 share one shape: IsNative true, ET 50, Cause 138, an empty CId
			// string, UD "MonitorSet", and a single DIds entry with DT 15 whose Id and DevicePkey
			// repeat the DId and DPkey of CId. Each names a different extension, 1400 first.
			InjectConversationEvent(joinData, 2);
			// Event #2
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.3374463-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":15,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Extension 1406 belongs to agent1. Its DPkey reappears unchanged on every later event
			// that names 1406, including the inbound pair where DId is written in the sip: form.
			InjectConversationEvent(joinData, 2);
			// Event #3
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.3374463-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1475"",""DPkey"":""604edbf2-ab41-48ba-b767-672c1a555231""},""DIds"":[{""DT"":15,""Id"":""1475"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""604edbf2-ab41-48ba-b767-672c1a555231""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Has the same timestamp as event #2. The two are still injected one after the other,
			// in source order.
			InjectConversationEvent(joinData, 2);
			// Event #4
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.3384447-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1460"",""DPkey"":""f7e34f61-72f5-42fd-97a2-2bdf979e31e3""},""DIds"":[{""DT"":15,""Id"":""1460"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f7e34f61-72f5-42fd-97a2-2bdf979e31e3""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Events #4 to #17 all carry the same timestamp, ending in .3384447.
			InjectConversationEvent(joinData, 2);
			// Event #5
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.3384447-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1411"",""DPkey"":""7cc39c0d-f8d6-43a8-bf21-bf7c790bc196""},""DIds"":[{""DT"":15,""Id"":""1411"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7cc39c0d-f8d6-43a8-bf21-bf7c790bc196""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #6
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.3384447-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1451"",""DPkey"":""e706cbd1-3690-46bd-9c6f-9472e3c92ae7""},""DIds"":[{""DT"":15,""Id"":""1451"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e706cbd1-3690-46bd-9c6f-9472e3c92ae7""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #7
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.3384447-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1402"",""DPkey"":""05322d75-6688-40dc-a6ec-92985915419b""},""DIds"":[{""DT"":15,""Id"":""1402"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""05322d75-6688-40dc-a6ec-92985915419b""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Extension 1402 is also the device of the third inbound pair below, which uses the
			// same DPkey.
			InjectConversationEvent(joinData, 2);
			// Event #8
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.3384447-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1452"",""DPkey"":""680337e5-016e-486f-8c85-a12ea10c71bd""},""DIds"":[{""DT"":15,""Id"":""1452"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""680337e5-016e-486f-8c85-a12ea10c71bd""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #9
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.3384447-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1403"",""DPkey"":""8df5b57d-d59a-484b-92e0-53eccaeca127""},""DIds"":[{""DT"":15,""Id"":""1403"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8df5b57d-d59a-484b-92e0-53eccaeca127""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #10
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.3384447-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":15,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Extension 1405 belongs to agent2. Its DPkey reappears on every later event naming
			// 1405.
			InjectConversationEvent(joinData, 2);
			// Event #11
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.3384447-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1407"",""DPkey"":""f0a51d7b-fc6a-4101-877d-ccb6b1861bfd""},""DIds"":[{""DT"":15,""Id"":""1407"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f0a51d7b-fc6a-4101-877d-ccb6b1861bfd""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #12
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.3384447-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1409"",""DPkey"":""a513b2e8-6ae1-4d11-b67e-4ca0d1a589b1""},""DIds"":[{""DT"":15,""Id"":""1409"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""a513b2e8-6ae1-4d11-b67e-4ca0d1a589b1""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #13
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.3384447-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1413"",""DPkey"":""8cdfc1bc-f033-42e1-b760-f64209d76271""},""DIds"":[{""DT"":15,""Id"":""1413"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8cdfc1bc-f033-42e1-b760-f64209d76271""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #14
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.3384447-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1414"",""DPkey"":""86efee14-bde9-4de3-a45f-a536c90f1ba7""},""DIds"":[{""DT"":15,""Id"":""1414"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""86efee14-bde9-4de3-a45f-a536c90f1ba7""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #15
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.3384447-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1415"",""DPkey"":""dcbf039c-cab8-4530-9223-40e241b12fa1""},""DIds"":[{""DT"":15,""Id"":""1415"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""dcbf039c-cab8-4530-9223-40e241b12fa1""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #16
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.3384447-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1473"",""DPkey"":""ed05c34c-6aac-4528-bbbd-71319309f86c""},""DIds"":[{""DT"":15,""Id"":""1473"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ed05c34c-6aac-4528-bbbd-71319309f86c""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #17
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.3384447-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1461"",""DPkey"":""cf1b21e0-948e-492c-b3b5-6e018f6d05ec""},""DIds"":[{""DT"":15,""Id"":""1461"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""cf1b21e0-948e-492c-b3b5-6e018f6d05ec""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #18
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1423"",""DPkey"":""c50a6a4c-4c0c-42f5-8f80-96e279dadbca""},""DIds"":[{""DT"":15,""Id"":""1423"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c50a6a4c-4c0c-42f5-8f80-96e279dadbca""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Events #18 to #38 share a timestamp, ending in .4454541, about 0.107 s after the
			// previous group.
			InjectConversationEvent(joinData, 2);
			// Event #19
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1456"",""DPkey"":""fbac5142-fefa-49bf-ba7e-7640c39a396b""},""DIds"":[{""DT"":15,""Id"":""1456"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""fbac5142-fefa-49bf-ba7e-7640c39a396b""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #20
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1417"",""DPkey"":""3cae0099-b8be-4a13-8086-9f5a01b7b889""},""DIds"":[{""DT"":15,""Id"":""1417"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3cae0099-b8be-4a13-8086-9f5a01b7b889""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #21
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1418"",""DPkey"":""18338adf-e6b3-4e10-9bed-e7f69771a335""},""DIds"":[{""DT"":15,""Id"":""1418"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""18338adf-e6b3-4e10-9bed-e7f69771a335""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #22
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1420"",""DPkey"":""02864377-ec23-49de-b30d-13f14d46c5c4""},""DIds"":[{""DT"":15,""Id"":""1420"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""02864377-ec23-49de-b30d-13f14d46c5c4""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #23
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1422"",""DPkey"":""f79a9059-841f-4199-bd6f-0a0c57e81682""},""DIds"":[{""DT"":15,""Id"":""1422"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f79a9059-841f-4199-bd6f-0a0c57e81682""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #24
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1424"",""DPkey"":""10a7328c-0b5c-498a-ac60-9b8bb20aebe5""},""DIds"":[{""DT"":15,""Id"":""1424"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""10a7328c-0b5c-498a-ac60-9b8bb20aebe5""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #25
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1453"",""DPkey"":""77fa7849-3489-4b18-9939-ba1d08e5e9a8""},""DIds"":[{""DT"":15,""Id"":""1453"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""77fa7849-3489-4b18-9939-ba1d08e5e9a8""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #26
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1454"",""DPkey"":""eec9475f-89e0-4b75-9b9a-4f8ac29673ca""},""DIds"":[{""DT"":15,""Id"":""1454"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eec9475f-89e0-4b75-9b9a-4f8ac29673ca""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #27
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1462"",""DPkey"":""904f6b4a-e11c-449e-ace3-2fe238741bef""},""DIds"":[{""DT"":15,""Id"":""1462"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""904f6b4a-e11c-449e-ace3-2fe238741bef""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #28
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1458"",""DPkey"":""c97c8ae8-3306-4548-98f1-81b0f59b07e3""},""DIds"":[{""DT"":15,""Id"":""1458"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c97c8ae8-3306-4548-98f1-81b0f59b07e3""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #29
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1466"",""DPkey"":""7b2a56f9-8c5c-440f-af4d-b3432c704337""},""DIds"":[{""DT"":15,""Id"":""1466"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7b2a56f9-8c5c-440f-af4d-b3432c704337""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #30
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1463"",""DPkey"":""962c2336-59da-488a-b400-3d794803f847""},""DIds"":[{""DT"":15,""Id"":""1463"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""962c2336-59da-488a-b400-3d794803f847""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #31
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1467"",""DPkey"":""c828f53c-bc09-4a2c-b6b5-3719e4308449""},""DIds"":[{""DT"":15,""Id"":""1467"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c828f53c-bc09-4a2c-b6b5-3719e4308449""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #32
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1470"",""DPkey"":""9b3446d8-5e29-4ed8-8b2d-4052f3a79f33""},""DIds"":[{""DT"":15,""Id"":""1470"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""9b3446d8-5e29-4ed8-8b2d-4052f3a79f33""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #33
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1471"",""DPkey"":""7c96badf-32e7-4e9f-aafc-b34eb2d684e8""},""DIds"":[{""DT"":15,""Id"":""1471"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7c96badf-32e7-4e9f-aafc-b34eb2d684e8""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #34
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1401"",""DPkey"":""bb002d1b-e247-49a3-b3d3-73bb6a90425e""},""DIds"":[{""DT"":15,""Id"":""1401"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bb002d1b-e247-49a3-b3d3-73bb6a90425e""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #35
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1474"",""DPkey"":""460e566a-43dc-4ecd-a1a4-f493806cf324""},""DIds"":[{""DT"":15,""Id"":""1474"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""460e566a-43dc-4ecd-a1a4-f493806cf324""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #36
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1459"",""DPkey"":""c07a8d00-6596-4bab-a498-2ead8b72f681""},""DIds"":[{""DT"":15,""Id"":""1459"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c07a8d00-6596-4bab-a498-2ead8b72f681""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #37
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1404"",""DPkey"":""58c8a6ad-a87e-4712-8102-86d42a61327c""},""DIds"":[{""DT"":15,""Id"":""1404"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""58c8a6ad-a87e-4712-8102-86d42a61327c""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #38
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4454541-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1408"",""DPkey"":""458a870a-cfeb-41b7-97ae-d837c0a6fe86""},""DIds"":[{""DT"":15,""Id"":""1408"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""458a870a-cfeb-41b7-97ae-d837c0a6fe86""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #39
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4464545-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1412"",""DPkey"":""a03cc79d-c331-4fbd-aee2-f00f0fd3d68c""},""DIds"":[{""DT"":15,""Id"":""1412"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""a03cc79d-c331-4fbd-aee2-f00f0fd3d68c""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Events #39 to #52 share the last timestamp of this block, ending in .4464545, one
			// millisecond after the group before.
			InjectConversationEvent(joinData, 2);
			// Event #40
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4464545-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1416"",""DPkey"":""3d56d2e0-d7d3-4d69-ab12-441021ceda13""},""DIds"":[{""DT"":15,""Id"":""1416"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3d56d2e0-d7d3-4d69-ab12-441021ceda13""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #41
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4464545-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1419"",""DPkey"":""c62b279a-7a2b-49f5-81fa-f060ed04624e""},""DIds"":[{""DT"":15,""Id"":""1419"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c62b279a-7a2b-49f5-81fa-f060ed04624e""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #42
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4464545-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1421"",""DPkey"":""52208a04-e231-479c-8576-619121a299ae""},""DIds"":[{""DT"":15,""Id"":""1421"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""52208a04-e231-479c-8576-619121a299ae""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #43
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4464545-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1457"",""DPkey"":""e453ef90-8849-47e0-a70f-02a96aa471f0""},""DIds"":[{""DT"":15,""Id"":""1457"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e453ef90-8849-47e0-a70f-02a96aa471f0""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #44
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4464545-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1455"",""DPkey"":""b88e872b-73c4-4a5a-8837-3a2db422f8bc""},""DIds"":[{""DT"":15,""Id"":""1455"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""b88e872b-73c4-4a5a-8837-3a2db422f8bc""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #45
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4464545-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1464"",""DPkey"":""71df21db-5787-4dde-8417-975eb7eeda6d""},""DIds"":[{""DT"":15,""Id"":""1464"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""71df21db-5787-4dde-8417-975eb7eeda6d""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #46
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4464545-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1465"",""DPkey"":""fc651f88-b70f-4355-9eea-810f0a1b89a5""},""DIds"":[{""DT"":15,""Id"":""1465"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""fc651f88-b70f-4355-9eea-810f0a1b89a5""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #47
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4464545-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1468"",""DPkey"":""43b7d9f4-2559-4009-bf37-255a7c537910""},""DIds"":[{""DT"":15,""Id"":""1468"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""43b7d9f4-2559-4009-bf37-255a7c537910""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #48
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4464545-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1469"",""DPkey"":""cfa5b136-46cb-4885-8568-30f9160be9d2""},""DIds"":[{""DT"":15,""Id"":""1469"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""cfa5b136-46cb-4885-8568-30f9160be9d2""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #49
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4464545-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1425"",""DPkey"":""473f98e8-a8c1-4ed6-b05b-8cd8d93275d7""},""DIds"":[{""DT"":15,""Id"":""1425"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""473f98e8-a8c1-4ed6-b05b-8cd8d93275d7""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #50
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4464545-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1472"",""DPkey"":""f92c538c-c0cc-4a95-ae11-b2a432f5f9ec""},""DIds"":[{""DT"":15,""Id"":""1472"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f92c538c-c0cc-4a95-ae11-b2a432f5f9ec""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #51
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4464545-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1410"",""DPkey"":""f66f4a05-4002-4dbb-bd68-65a417ca8dbe""},""DIds"":[{""DT"":15,""Id"":""1410"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f66f4a05-4002-4dbb-bd68-65a417ca8dbe""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			InjectConversationEvent(joinData, 2);
			// Event #52
			joinData = @"{""IsNative"":true,""T"":""2019-09-25T14:19:12.4464545-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1490"",""DPkey"":""6feac921-7b95-49a0-b992-98de5e3add50""},""DIds"":[{""DT"":15,""Id"":""1490"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""6feac921-7b95-49a0-b992-98de5e3add50""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// After this event each of the 52 extensions 1400–1425, 1451–1475 and 1490 has had
			// exactly one event. Extension 1499, which appears later, is not among them and never
			// carries a DevicePkey.
			InjectConversationEvent(joinData, 2);

			// Now, to a couple of inbounds (normal calls that are not part of any conferences)
			// Inbound #1
			var inboundData = @"{""T"":""2019-09-25T18:21:52.2484545Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:1406@10.46.56.146"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""FSCId"":"""",""SS"":3}";
			// These events have another shape: no IsNative flag, a UTC "Z" timestamp, DId in the
			// sip:extension@host form, ET 22, Cause 120, empty GCId, CId and FSCId, and no DIds.
			// 18:21:52Z equals 14:21:52 at offset -04:00. That places it after the MonitorSet
			// events at 14:19:12 and before the new conversation at 14:22:49.
			InjectConversationEvent(inboundData, 2);
			// The second half of each pair is ET 28. It adds one DIds entry with DT 3 and the
			// plain extension, plus a GRP array holding one GUID that differs for each pair.
			var firstInboundReady = @"{""T"":""2019-09-25T18:21:52.2484545Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:1406@10.46.56.146"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":3,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],""FSCId"":"""",""SS"":3,""GRP"":[""a2d6c43a-8282-4f5c-9c00-6353ac093408""]}";
			// Injected straight after its ET 22 partner, which has the same timestamp and device.
			InjectConversationEvent(firstInboundReady, 2);
			// Inbound #2
			inboundData = @"{""T"":""2019-09-25T18:21:58.8334545Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:1405@10.46.56.146"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""FSCId"":"""",""SS"":3}";
			// The same pair for agent2's extension 1405, 6.585 s after the first pair (58.8334545
			// − 52.2484545).
			InjectConversationEvent(inboundData, 2);
			var secondInboundReady = @"{""T"":""2019-09-25T18:21:58.8334545Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:1405@10.46.56.146"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":3,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""FSCId"":"""",""SS"":3,""GRP"":[""857a6539-355c-4f39-80bd-acb9d4bc3ba8""]}";
			// Completes the 1405 pair with its own GRP GUID.
			InjectConversationEvent(secondInboundReady, 2);

			// Inbound #5
			inboundData = @"{""T"":""2019-09-25T18:22:07.6144545Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:1402@10.46.56.146"",""DPkey"":""05322d75-6688-40dc-a6ec-92985915419b""},""FSCId"":"""",""SS"":3}";
			// Extension 1402 belongs to neither agent. Its pair follows the same ET 22 then ET 28
			// pattern as the two above.
			InjectConversationEvent(inboundData, 2);
			// Inbound #5
			inboundData = @"{""T"":""2019-09-25T18:22:07.6144545Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:1402@10.46.56.146"",""DPkey"":""05322d75-6688-40dc-a6ec-92985915419b""},""DIds"":[{""DT"":3,""Id"":""1402"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""05322d75-6688-40dc-a6ec-92985915419b""}],""FSCId"":"""",""SS"":3,""GRP"":[""2b69c355-7245-4f1d-b608-4cc54d83f2ab""]}";
			// Last event of this phase. No further event refers to these three pairs.
			InjectConversationEvent(inboundData, 2);

			// The agents should be in idle
			Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Idle, "Agent1 should be Idle but is {0}", fsAgent1.GetOverridingState());
			// Both agents must stay Idle after the inbound pairs on their own extensions. This is
			// the baseline from which the later Outbound and NonACD expectations are measured.
			Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.Idle, "Agent2 should be Idle but is {0}", fsAgent2.GetOverridingState());

			// Agent 1 (14:22:49) ==> Agent 2 (14:22:49)
			// New Outbound origination
			var newOrigInvite = @"{""IsNative"":true,""T"":""2019-09-25T14:22:49.646038-04:00"",""ET"":14,""Cause"":80,""CLD"":{""GCId"":""71390""},""CId"":{""CId"":""71390"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":15,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],""FSCId"":""71390"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Starts conversation 71390 from 1406. The event is ET 14, Cause 80, with one DT 15
			// entry for 1406. CId, GCId and FSCId all hold 71390.
			InjectConversationEvent(newOrigInvite, 2);
			// ET 11, Cause 131, arrives about 6 ms after the ET 14 (49.6520421 − 49.646038). It
			// adds the second device: DT 4 for 1406 and DT 5 for 1405, with agent2's DPkey.
			var newOrigRing = @"{""IsNative"":true,""T"":""2019-09-25T14:22:49.6520421-04:00"",""ET"":11,""Cause"":131,""CLD"":{""GCId"":""71390""},""CId"":{""CId"":""71390"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":4,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":5,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""FSCId"":""71390"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// This is the first event that puts both agents' extensions in one DIds list.
			InjectConversationEvent(newOrigRing, 2);
			// Term that conversation at 14:22:49
			var inPreviousConferenceTerm = @"{""IsNative"":true,""T"":""2019-09-25T14:22:49.9487291-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""71356""},""CId"":{""CId"":""71356"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":5,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":3,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":4,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""71356"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// GCId 71356 has no earlier event in the test; it first appears here as an ET 4 with
			// DId 1405. Its DIds list (DT 5 and DT 3 for 1405, DT 4 for 1406, DT 6 with empty Id)
			// and its timestamp are identical to those of the ET 4 for 71390 below. Only the ids
			// and the DId differ.
			InjectConversationEvent(inPreviousConferenceTerm, 2);
			// The same device list as the 71356 event above, but with CId DId 1406 and the 71390
			// ids.
			var newOrigTerm = @"{""IsNative"":true,""T"":""2019-09-25T14:22:49.9487291-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""71390""},""CId"":{""CId"":""71390"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":5,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":3,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":4,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""71390"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Injected after the 71356 event with the same timestamp, so the harness sees 71356
			// end this step first.
			InjectConversationEvent(newOrigTerm, 2);
			// New Outbound answered 14:22:53 ==> expired at 14:23:03
			var newOrigInService = @"{""IsNative"":true,""T"":""2019-09-25T14:22:53.6826294-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""71356""},""CId"":{""CId"":""71356"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":9,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":5,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":4,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],""FSCId"":""71356"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// ET 6 for 71356 comes 3.734 s after the ET 4 pair (53.6826294 − 49.9487291). Its DIds
			// list DT 9 and DT 5 for 1405 and DT 4 for 1406.
			InjectConversationEvent(newOrigInService, 2);
			// The matching ET 6 for 71390, with the same three DIds entries.
			var newOrigIsInSevice = @"{""IsNative"":true,""T"":""2019-09-25T14:22:53.6836211-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""71390""},""CId"":{""CId"":""71390"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":9,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":5,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":4,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],""FSCId"":""71390"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Arrives about 0.99 ms after the 71356 event (53.6836211 − 53.6826294).
			InjectConversationEvent(newOrigIsInSevice, 2);
			// The Outbound state is checked only after both ET 6 events have been injected.
			Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Outbound, "Agent1 should be Outbound but is {0}", fsAgent1.GetOverridingState());
			// The count is checked before Items[0] is read. A failing count stops the test with
			// the assertion's exception and never reaches the index.
			Assert.IsTrue(fsAgent1.Inbox.Items.Count == 1, "Agent1 should have1 inbox item but has {0}", fsAgent1.Inbox.Items.Count);
			// Arguments are agent2's Name and Employee.LineUri, then agent1's, then Guid.Empty, 0,
			// false and two empty strings, with expected state Outbound.
			Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.Outbound, fsAgent2.Name, fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, Guid.Empty, 0, false, "", "");
			// Agent2 must be NonACD, not Outbound, even though both agents are on the same pair of
			// conversations.
			Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.NonACD, "Agent2 should be NonACD but is {0}", fsAgent2.GetOverridingState());
			// Checked before index 0 is read, as for agent1.
			Assert.IsTrue(fsAgent2.Inbox.Items.Count == 1, "Agent2 should have 1 inbox item but has {0}", fsAgent2.Inbox.Items.Count);
			// The name and line-uri arguments keep the same order as in agent1's check, agent2
			// then agent1. Only the expected InboxItemState changes, from Outbound to Inbound.
			Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.Inbound, fsAgent2.Name, fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, Guid.Empty, 0, false, "", "");

			// Agent 1 (14:23:03) ==> IAO 71493
			var iao = @"{""IsNative"":true,""T"":""2019-09-25T14:23:03.7736339-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""71356""},""CId"":{""CId"":""71356"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":10,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""FSCId"":""71356"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// ET 8, Cause 131, on 71356 with DId 1405. DIds holds a single DT 10 entry for 1405.
			InjectConversationEvent(iao, 2);
			// A repeat of the event above at the same timestamp, except that CId names 1406 with
			// agent1's DPkey. DIds still names 1405.
			iao = @"{""IsNative"":true,""T"":""2019-09-25T14:23:03.7736339-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""71356""},""CId"":{""CId"":""71356"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":10,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""FSCId"":""71356"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Injected after the 1405 version, so both agents' sides of 71356 have seen this ET 8.
			InjectConversationEvent(iao, 2);
			// The first ET 2, Cause 4, in the test. Its CIds array names 71356 itself. DIds holds
			// DT 15 for 1405, DT 1 for 1406, and a third 1405 entry with no DT. The two later ET 2
			// events instead point CIds at a different GCId.
			iao = @"{""IsNative"":true,""T"":""2019-09-25T14:23:03.7786212-04:00"",""ET"":2,""Cause"":4,""CLD"":{""GCId"":""71356""},""CId"":{""CId"":""71356"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""CIds"":[{""CId"":""71356"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""DIds"":[{""DT"":15,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":1,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""FSCId"":""71356"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Arrives 5 ms after the ET 8 pair (03.7786212 − 03.7736339).
			InjectConversationEvent(iao, 2);
			// Starts GCId 71493 from 1405 at 14:23:06.1915317. It has the same ET 14 and Cause 80
			// shape as 71390's first event.
			var newIaoInvite = @"{""IsNative"":true,""T"":""2019-09-25T14:23:06.1915317-04:00"",""ET"":14,""Cause"":80,""CLD"":{""GCId"":""71493""},""CId"":{""CId"":""71493"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":15,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""FSCId"":""71493"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// This is the first event of 71493 the harness sees.
			InjectConversationEvent(newIaoInvite, 2);
			// ET 11 with DT 4 for 1405 and DT 5 for 1499. The 1499 entries carry no DevicePkey,
			// and 1499 had no MonitorSet event.
			var newIaoRing = @"{""IsNative"":true,""T"":""2019-09-25T14:23:06.1915317-04:00"",""ET"":11,""Cause"":131,""CLD"":{""GCId"":""71493""},""CId"":{""CId"":""71493"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":4,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":5,""Id"":""1499"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""71493"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Injected at the same timestamp as the ET 14 above.
			InjectConversationEvent(newIaoRing, 2);
			// ET 4 for 71493 arrives 0.3026 s after the ring (06.4940865 − 06.1915317). It lists
			// DT 5 and DT 3 for 1499, DT 4 for 1405, and an empty DT 6.
			var iaoTerm = @"{""IsNative"":true,""T"":""2019-09-25T14:23:06.4940865-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""71493""},""CId"":{""CId"":""71493"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":5,""Id"":""1499"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":3,""Id"":""1499"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""71493"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Here agent1's extension 1406 is absent from the DIds list, unlike the ET 4 events of
			// 71356 and 71390.
			InjectConversationEvent(iaoTerm, 2);
			// ET 6 for 71493 comes 2.7255 s after its ET 4 (09.2195954 − 06.4940865). DT 9 and DT
			// 5 name 1499, DT 4 names 1405.
			var inServiceTerm = @"{""IsNative"":true,""T"":""2019-09-25T14:23:09.2195954-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""71493""},""CId"":{""CId"":""71493"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":9,""Id"":""1499"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":5,""Id"":""1499"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":4,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""FSCId"":""71493"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// This is the last 71493 event before the quiet period of about 21 s that follows.
			InjectConversationEvent(inServiceTerm, 2);
			// ET 8 on 71493 comes 20.985 s after its ET 6 (30.2042582 − 09.2195954). It has the
			// same single DT 10 shape for 1405 as the ET 8 events on 71356.
			var iaoPostIaoCall = @"{""IsNative"":true,""T"":""2019-09-25T14:23:30.2042582-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""71493""},""CId"":{""CId"":""71493"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":10,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""FSCId"":""71493"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// From here the timestamps move to 14:23:30, where 69910 begins.
			InjectConversationEvent(iaoPostIaoCall, 2);
			// Starts GCId 69910 from 1406. It is ET 14 like 71390 and 71493, but with Cause 77
			// instead of 80.
			var postIaoConferenceInvite = @"{""IsNative"":true,""T"":""2019-09-25T14:23:30.8096567-04:00"",""ET"":14,""Cause"":77,""CLD"":{""GCId"":""69910""},""CId"":{""CId"":""69910"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":15,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],""FSCId"":""69910"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Conversation 69910 begins about 0.6 s after the ET 8 on 71493.
			InjectConversationEvent(postIaoConferenceInvite, 2);
			// ET 4 for 69910 at the same timestamp. Its device list matches the first ET 4 of
			// 71356 and 71390: DT 5 and DT 3 for 1405, DT 4 for 1406, and an empty DT 6.
			var postIaoConferenceTerm = @"{""IsNative"":true,""T"":""2019-09-25T14:23:30.8096567-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""69910""},""CId"":{""CId"":""69910"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":5,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":3,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":4,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""69910"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Injected before the two ET 8 events that follow on 69910.
			InjectConversationEvent(postIaoConferenceTerm, 2);
			// ET 8 with DId 1406 and a single DT 10 entry for 1406.
			var servicing = @"{""IsNative"":true,""T"":""2019-09-25T14:23:30.8096567-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""69910""},""CId"":{""CId"":""69910"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":10,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],""FSCId"":""69910"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Covers agent1's side of 69910's ET 8.
			InjectConversationEvent(servicing, 2);
			// The same event with CId DId 1405, while DIds still names 1406. It mirrors the 71356
			// ET 8 pair, where both events named 1405 in DIds.
			servicing = @"{""IsNative"":true,""T"":""2019-09-25T14:23:30.8096567-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""69910""},""CId"":{""CId"":""69910"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":10,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],""FSCId"":""69910"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Covers agent2's side of 69910's ET 8.
			InjectConversationEvent(servicing, 2);
			// ET 2, Cause 4, on 71390. Its CIds entry names 69910, the first ET 2 that links one
			// GCId to another. DIds holds DT 15 for 1406, DT 1 for 1405, and an untyped 1406
			// entry.
			var joinConf = @"{""IsNative"":true,""T"":""2019-09-25T14:23:30.8096567-04:00"",""ET"":2,""Cause"":4,""CLD"":{""GCId"":""71390""},""CId"":{""CId"":""71390"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""CIds"":[{""CId"":""69910"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],""DIds"":[{""DT"":15,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":1,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],""FSCId"":""71390"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Injected at the same timestamp as the 69910 events, after all of them.
			InjectConversationEvent(joinConf, 2);
			// Starts GCId 69756 from 1405 with ET 14 and Cause 77, 0.5053 s after 69910
			// (31.3149512 − 30.8096567).
			var joinConf2 = @"{""IsNative"":true,""T"":""2019-09-25T14:23:31.3149512-04:00"",""ET"":14,""Cause"":77,""CLD"":{""GCId"":""69756""},""CId"":{""CId"":""69756"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":15,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""FSCId"":""69756"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Conversation 69756 is raised from agent2's side, as 69910 was from agent1's.
			InjectConversationEvent(joinConf2, 2);
			// In this ET 4, 1405 fills all three typed slots (DT 5, DT 3 and DT 4). In the earlier
			// ET 4 events, DT 4 named the other extension or 1405 did not appear.
			var joinConf2part2 = @"{""IsNative"":true,""T"":""2019-09-25T14:23:31.3149512-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""69756""},""CId"":{""CId"":""69756"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":5,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":3,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":4,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""69756"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Injected at the same timestamp as the ET 14 above.
			InjectConversationEvent(joinConf2part2, 2);
			// ET 8 with a single DT 10 entry for 1405, the same shape used on 71356 and 71493.
			var joinConf2part3 = @"{""IsNative"":true,""T"":""2019-09-25T14:23:31.3149512-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""69756""},""CId"":{""CId"":""69756"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":10,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""FSCId"":""69756"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// This is the last 69756 event before it is linked.
			InjectConversationEvent(joinConf2part3, 2);
			// ET 2, Cause 4, on 71356 with CIds naming 69756. The DT 1 entry has an empty Id and
			// no DevicePkey. With the link above, 69910 is tied to 71390 on agent1's side and
			// 69756 to 71356 on agent2's side.
			var joinConf2part4 = @"{""IsNative"":true,""T"":""2019-09-25T14:23:31.3159294-04:00"",""ET"":2,""Cause"":4,""CLD"":{""GCId"":""71356""},""CId"":{""CId"":""71356"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""CIds"":[{""CId"":""69756"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""DIds"":[{""DT"":15,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":1,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""},{""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""FSCId"":""71356"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Arrives about 0.98 ms after 69756's ET 8 (31.3159294 − 31.3149512).
			InjectConversationEvent(joinConf2part4, 2);
			// IAO accepted: Agent 1
			Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Outbound, "Agent1 should be NonACD but is {0}", fsAgent1.GetOverridingState());
			// Still exactly one item, even though GCIds 71493, 69910 and 69756 have appeared since
			// the previous check.
			Assert.IsTrue(fsAgent1.Inbox.Items.Count == 1, "Agent1 should have1 inbox item but has {0}", fsAgent1.Inbox.Items.Count);
			// The single item is now Inbound, and newCall fills all four name and line-uri
			// positions where agent names were expected before.
			Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.Inbound, newCall, newCall, newCall, newCall, Guid.Empty, 0, false, "", "");
			// Agent2's state is unchanged from the previous check.
			Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.NonACD, "Agent2 should be NonACD but is {0}", fsAgent2.GetOverridingState());
			// Agent2 also keeps a single item through the new GCIds.
			Assert.IsTrue(fsAgent2.Inbox.Items.Count == 1, "Agent2 should have 1 inbox item but has {0}", fsAgent2.Inbox.Items.Count);
			// The same newCall expectations as agent1, with the same Inbound state.
			Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.Inbound, newCall, newCall, newCall, newCall, Guid.Empty, 0, false, "", "");

			// Clear the above conversation
			var outboundDropTerm = @"{""IsNative"":true,""T"":""2019-09-25T14:24:06.7311243-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""69756""},""CId"":{""CId"":""69756"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":5,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":2,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""FSCId"":""69756"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// The termination phase uses ET 1 events whose DIds hold only a DT 5 and a DT 2 entry.
			// It begins with 69756, the last conversation linked, with DT 2 naming 1405.
			InjectConversationEvent(outboundDropTerm, 2);
			// ET 4 on 71356 uses the same four-entry device list as its first ET 4.
			outboundDropTerm = @"{""IsNative"":true,""T"":""2019-09-25T14:24:06.7321033-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""71356""},""CId"":{""CId"":""71356"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":5,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":3,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":4,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""71356"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Injected 1 ms after the 69756 ET 1 (06.7321033 − 06.7311243).
			InjectConversationEvent(outboundDropTerm, 2);
			// ET 6 on 71356, where DT 9 now names 1406 and DT 4 names 1405. The earlier ET 6 on
			// 71356 had DT 9 for 1405 and DT 4 for 1406.
			outboundDropTerm = @"{""IsNative"":true,""T"":""2019-09-25T14:24:06.7321033-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""71356""},""CId"":{""CId"":""71356"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":9,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":5,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":4,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""FSCId"":""71356"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Shares its timestamp with the ET 4 above.
			InjectConversationEvent(outboundDropTerm, 2);
			// ET 1 on 71356 whose DT 2 entry has an empty Id and no DevicePkey.
			outboundDropTerm = @"{""IsNative"":true,""T"":""2019-09-25T14:24:06.8291093-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""71356""},""CId"":{""CId"":""71356"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":5,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""71356"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Comes 0.0970 s after the ET 6 (06.8291093 − 06.7321033).
			InjectConversationEvent(outboundDropTerm, 2);
			// A second ET 1 on 71356, 0.1007 s later (06.9298361 − 06.8291093), where DT 2 names
			// 1405. 71356, 71390 and 71493 each get this empty-then-named ET 1 pair. 69756 and
			// 69910 get only the named one.
			outboundDropTerm = @"{""IsNative"":true,""T"":""2019-09-25T14:24:06.9298361-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""71356""},""CId"":{""CId"":""71356"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":5,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":2,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""FSCId"":""71356"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// After this, 71356 has had its ET 4, ET 6 and both ET 1 events.
			InjectConversationEvent(outboundDropTerm, 2);
			// The single ET 1 for 69910, where DT 2 names 1406.
			outboundDropTerm = @"{""IsNative"":true,""T"":""2019-09-25T14:24:06.9298361-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""69910""},""CId"":{""CId"":""69910"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":5,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":2,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],""FSCId"":""69910"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Shares its timestamp with the 71356 ET 1 above.
			InjectConversationEvent(outboundDropTerm, 2);
			// ET 4 on 71390 with the roles swapped from its first ET 4: DT 5 and DT 3 now name
			// 1406 and DT 4 names 1405.
			outboundDropTerm = @"{""IsNative"":true,""T"":""2019-09-25T14:24:06.9298361-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""71390""},""CId"":{""CId"":""71390"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":5,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":3,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":4,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""71390"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Injected at the same timestamp as 69910's ET 1.
			InjectConversationEvent(outboundDropTerm, 2);
			// ET 6 on 71390 with DT 9 and DT 5 for 1405 and DT 4 for 1406, the same as its earlier
			// ET 6.
			outboundDropTerm = @"{""IsNative"":true,""T"":""2019-09-25T14:24:06.9298361-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""71390""},""CId"":{""CId"":""71390"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":9,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":5,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":4,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],""FSCId"":""71390"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Shares its timestamp with the ET 4 above.
			InjectConversationEvent(outboundDropTerm, 2);
			// ET 1 on 71390 with the empty DT 2 entry, at 07.0300466.
			outboundDropTerm = @"{""IsNative"":true,""T"":""2019-09-25T14:24:07.0300466-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""71390""},""CId"":{""CId"":""71390"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":5,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""71390"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Comes 0.1002 s after the ET 6 (07.0300466 − 06.9298361).
			InjectConversationEvent(outboundDropTerm, 2);
			// Named ET 1 on 71390, DT 2 naming 1406, 0.1010 s later (07.1310647 − 07.0300466).
			outboundDropTerm = @"{""IsNative"":true,""T"":""2019-09-25T14:24:07.1310647-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""71390""},""CId"":{""CId"":""71390"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":5,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":2,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],""FSCId"":""71390"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// After this, 71390 has had the full ET 4, ET 6 and ET 1 pair sequence.
			InjectConversationEvent(outboundDropTerm, 2);
			// The empty ET 1 for 71493, at the same timestamp as 71390's named one.
			outboundDropTerm = @"{""IsNative"":true,""T"":""2019-09-25T14:24:07.1310647-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""71493""},""CId"":{""CId"":""71493"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":5,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""71493"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// The 1499 device of 71493 appears in none of its ET 1 events.
			InjectConversationEvent(outboundDropTerm, 2);
			// Named ET 1 for 71493, DT 2 naming 1405.
			outboundDropTerm = @"{""IsNative"":true,""T"":""2019-09-25T14:24:07.1310647-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""71493""},""CId"":{""CId"":""71493"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":5,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":2,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""FSCId"":""71493"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// After this, every GCId raised or linked earlier (71390, 71356, 71493, 69910 and
			// 69756) has had at least one named ET 1.
			InjectConversationEvent(outboundDropTerm, 2);


			// Let the conversations clear/expire
			Thread.Sleep(5000);
			// GCId 71425 is never raised, joined or linked earlier in the test. Only these two ET
			// 1 events mention it.
			outboundDropTerm = @"{""IsNative"":true,""T"":""2019-09-25T14:24:25.5950064-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""71425""},""CId"":{""CId"":""71425"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":5,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""71425"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// Like the other closing pairs, the empty DT 2 comes first.
			InjectConversationEvent(outboundDropTerm, 2);
			// The named DT 2 for 1406 follows 0.1008 s later (25.6958207 − 25.5950064).
			outboundDropTerm = @"{""IsNative"":true,""T"":""2019-09-25T14:24:25.6958207-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""71425""},""CId"":{""CId"":""71425"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":5,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":2,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],""FSCId"":""71425"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}";
			// The last injected event. Both final assertions run after it.
			InjectConversationEvent(outboundDropTerm, 2);

			// Verify all (closed) conversations are terminated/expired
			Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Idle, "Agent1 should be Idle but is {0}", fsAgent1.GetOverridingState());
			// Agent2 must also return to Idle from NonACD.
			Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.Idle, "Agent2 should be Idle but is {0}", fsAgent2.GetOverridingState());
		}
	}
}
