/*
 * Replays a fixed sequence of conversation events through InjectConversationEvent and checks,
 * between stages, the overriding state and inbox items of three agents. Setup binds fsAgent1,
 * fsAgent2 and fsAgent3 to device ids 1406, 1405 and 1402, and monitor and per-agent events bring
 * all three to idle. Then 1406 reaches 1405, then 1406 reaches 1402 while agent2 sits in
 * NonACDHold, one event leaves 1405 and 1402 sharing a call id with agent1 idle, and the last
 * events end the remaining call ids. Every stage reads state left by the ones before it, so the
 * events and the assert blocks between them must stay in order.
 */
using System;
using System.Linq;
using NUnit.Framework;

using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Interfaces;
using jaltaRen.Configuration.BusinessObjects;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        /// <summary>
        /// Runs as a single NUnit test with no parameters. It reads and changes the fsMedia1 and
        /// fsAgent fields of the test class. The agent fields are bound by SetCurrentAgentAs before
        /// any event is injected, because every later assert reads their names and line URIs.
        /// </summary>
        [Test]
		public void MIVC_TFS486733()
		{

			// Sets the shortest local number length to 7 on fsMedia1. UseNodeAs below gets the
			// same 7, so a change here has to be made in both places to keep the media and node
			// settings equal. Every device id in the injected events has four digits, such as
			// 1406, so none of them reaches this minimum.
			fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
			// The upper bound of 10 pairs with the 7 above to give a range of 7 to 10 digits.
			// UseNodeAs receives the same 10 as its last argument.
			fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
			// The outbound dialing prefix is the string "9", matching the third argument of
			// UseNodeAs. No device id in the events starts with 9, and every CLID in them is
			// empty, so no event in this test carries a number with this prefix.
			fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
			// The PBX type is set on fsMedia1 before the first InjectConversationEvent call, so it
			// is already in place for every event below.
			fsMedia1.PBXType = PbxType.Avaya;
									
			// Registers node 2 with the prefix "9" and the 7 to 10 digit range used on fsMedia1.
			// The 2 matches the second argument of every InjectConversationEvent call in this
			// test. The address string matches the OIP field of every native event and the host
			// part of the sip: ids in the per-agent events, so a change here has to be carried
			// into all of those event strings.
			UseNodeAs(2, "10.46.56.146", "9", 7, 10);

			// Binds fsAgent1 through a ref parameter, so the helper can replace the field itself
			// and not just change the object it refers to. "1406" is the id the events use for
			// this agent's device, both in CId.DId and in DIds entries, always with the same
			// DPkey.
			SetCurrentAgentAs(ref fsAgent1, "11406", "1406", "agent1", "agent1");
			// fsAgent2 is bound to 1405, the device the first call reaches. Every event that names
			// 1405 pairs it with the same DPkey, the one given in its MonitorSet event.
			SetCurrentAgentAs(ref fsAgent2, "11405", "1405", "agent2", "agent2");
			// fsAgent3 is bound to 1402, the device the second call reaches. After the setup block
			// only these three device ids appear in the call events; every other monitored id
			// shows up in a MonitorSet event and nowhere else.
			SetCurrentAgentAs(ref fsAgent3, "11402", "1402", "agent3", "agent3");
			
			#region Events
									
			// Begins a run of 53 events, one per distinct device id. Each has IsNative true, ET
			// 50, Cause 138, UD "MonitorSet", an empty CId and a single DIds entry with DT 15
			// whose DevicePkey equals the event's DPkey. The run covers 1406, 1405 and 1402 among
			// many ids that no agent is bound to, so the analysis sees monitor events for devices
			// that have no agent as well. The timestamps carry a -04:00 offset and never decrease
			// within the block.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.6334374-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1400\",\"DPkey\":\"0a7a522c-2980-4b0e-a703-3d8c6ada193e\"},\"DIds\":[{\"DT\":15,\"Id\":\"1400\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a7a522c-2980-4b0e-a703-3d8c6ada193e\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// The MonitorSet event for 1406, fsAgent1's device. It carries the DPkey that every
			// later event about 1406 repeats, including the non-native events that name the device
			// by a sip: URI.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8134529-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":15,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8134529-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1475\",\"DPkey\":\"604edbf2-ab41-48ba-b767-672c1a555231\"},\"DIds\":[{\"DT\":15,\"Id\":\"1475\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"604edbf2-ab41-48ba-b767-672c1a555231\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8144525-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1460\",\"DPkey\":\"f7e34f61-72f5-42fd-97a2-2bdf979e31e3\"},\"DIds\":[{\"DT\":15,\"Id\":\"1460\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f7e34f61-72f5-42fd-97a2-2bdf979e31e3\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8144525-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1411\",\"DPkey\":\"7cc39c0d-f8d6-43a8-bf21-bf7c790bc196\"},\"DIds\":[{\"DT\":15,\"Id\":\"1411\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7cc39c0d-f8d6-43a8-bf21-bf7c790bc196\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8144525-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1451\",\"DPkey\":\"e706cbd1-3690-46bd-9c6f-9472e3c92ae7\"},\"DIds\":[{\"DT\":15,\"Id\":\"1451\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e706cbd1-3690-46bd-9c6f-9472e3c92ae7\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// The MonitorSet event for 1402, fsAgent3's device. Across the block, the three agent
			// devices are monitored in the order 1406, 1402, 1405, which differs from the order in
			// which the agents were bound.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8144525-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1402\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"DIds\":[{\"DT\":15,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8144525-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1452\",\"DPkey\":\"680337e5-016e-486f-8c85-a12ea10c71bd\"},\"DIds\":[{\"DT\":15,\"Id\":\"1452\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"680337e5-016e-486f-8c85-a12ea10c71bd\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8144525-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1403\",\"DPkey\":\"8df5b57d-d59a-484b-92e0-53eccaeca127\"},\"DIds\":[{\"DT\":15,\"Id\":\"1403\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8df5b57d-d59a-484b-92e0-53eccaeca127\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// The MonitorSet event for 1405, fsAgent2's device. Like the rest of the block, it
			// names one device and has an empty call id, so it ties the device to no call.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8144525-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1405\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":15,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8144525-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1407\",\"DPkey\":\"f0a51d7b-fc6a-4101-877d-ccb6b1861bfd\"},\"DIds\":[{\"DT\":15,\"Id\":\"1407\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f0a51d7b-fc6a-4101-877d-ccb6b1861bfd\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8144525-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1409\",\"DPkey\":\"a513b2e8-6ae1-4d11-b67e-4ca0d1a589b1\"},\"DIds\":[{\"DT\":15,\"Id\":\"1409\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"a513b2e8-6ae1-4d11-b67e-4ca0d1a589b1\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8144525-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1413\",\"DPkey\":\"8cdfc1bc-f033-42e1-b760-f64209d76271\"},\"DIds\":[{\"DT\":15,\"Id\":\"1413\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8cdfc1bc-f033-42e1-b760-f64209d76271\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8674564-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1414\",\"DPkey\":\"86efee14-bde9-4de3-a45f-a536c90f1ba7\"},\"DIds\":[{\"DT\":15,\"Id\":\"1414\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"86efee14-bde9-4de3-a45f-a536c90f1ba7\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// 1308 is the only id in this block that does not start with 14. Like the other ids
			// without an agent, it is monitored here and never named again.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8674564-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1308\",\"DPkey\":\"44a31f7d-9e94-40f3-a165-4b5f3ae19596\"},\"DIds\":[{\"DT\":15,\"Id\":\"1308\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"44a31f7d-9e94-40f3-a165-4b5f3ae19596\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8674564-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1415\",\"DPkey\":\"dcbf039c-cab8-4530-9223-40e241b12fa1\"},\"DIds\":[{\"DT\":15,\"Id\":\"1415\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"dcbf039c-cab8-4530-9223-40e241b12fa1\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8674564-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1473\",\"DPkey\":\"ed05c34c-6aac-4528-bbbd-71319309f86c\"},\"DIds\":[{\"DT\":15,\"Id\":\"1473\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ed05c34c-6aac-4528-bbbd-71319309f86c\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8674564-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1461\",\"DPkey\":\"cf1b21e0-948e-492c-b3b5-6e018f6d05ec\"},\"DIds\":[{\"DT\":15,\"Id\":\"1461\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"cf1b21e0-948e-492c-b3b5-6e018f6d05ec\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8674564-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1423\",\"DPkey\":\"c50a6a4c-4c0c-42f5-8f80-96e279dadbca\"},\"DIds\":[{\"DT\":15,\"Id\":\"1423\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c50a6a4c-4c0c-42f5-8f80-96e279dadbca\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8674564-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1456\",\"DPkey\":\"fbac5142-fefa-49bf-ba7e-7640c39a396b\"},\"DIds\":[{\"DT\":15,\"Id\":\"1456\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fbac5142-fefa-49bf-ba7e-7640c39a396b\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8674564-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1417\",\"DPkey\":\"3cae0099-b8be-4a13-8086-9f5a01b7b889\"},\"DIds\":[{\"DT\":15,\"Id\":\"1417\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3cae0099-b8be-4a13-8086-9f5a01b7b889\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8674564-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1418\",\"DPkey\":\"18338adf-e6b3-4e10-9bed-e7f69771a335\"},\"DIds\":[{\"DT\":15,\"Id\":\"1418\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"18338adf-e6b3-4e10-9bed-e7f69771a335\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8674564-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1420\",\"DPkey\":\"02864377-ec23-49de-b30d-13f14d46c5c4\"},\"DIds\":[{\"DT\":15,\"Id\":\"1420\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"02864377-ec23-49de-b30d-13f14d46c5c4\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8674564-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1422\",\"DPkey\":\"f79a9059-841f-4199-bd6f-0a0c57e81682\"},\"DIds\":[{\"DT\":15,\"Id\":\"1422\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f79a9059-841f-4199-bd6f-0a0c57e81682\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8674564-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1424\",\"DPkey\":\"10a7328c-0b5c-498a-ac60-9b8bb20aebe5\"},\"DIds\":[{\"DT\":15,\"Id\":\"1424\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"10a7328c-0b5c-498a-ac60-9b8bb20aebe5\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8674564-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1453\",\"DPkey\":\"77fa7849-3489-4b18-9939-ba1d08e5e9a8\"},\"DIds\":[{\"DT\":15,\"Id\":\"1453\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"77fa7849-3489-4b18-9939-ba1d08e5e9a8\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8674564-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1454\",\"DPkey\":\"eec9475f-89e0-4b75-9b9a-4f8ac29673ca\"},\"DIds\":[{\"DT\":15,\"Id\":\"1454\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eec9475f-89e0-4b75-9b9a-4f8ac29673ca\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8674564-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1458\",\"DPkey\":\"c97c8ae8-3306-4548-98f1-81b0f59b07e3\"},\"DIds\":[{\"DT\":15,\"Id\":\"1458\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c97c8ae8-3306-4548-98f1-81b0f59b07e3\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8674564-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1462\",\"DPkey\":\"904f6b4a-e11c-449e-ace3-2fe238741bef\"},\"DIds\":[{\"DT\":15,\"Id\":\"1462\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"904f6b4a-e11c-449e-ace3-2fe238741bef\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8674564-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1466\",\"DPkey\":\"7b2a56f9-8c5c-440f-af4d-b3432c704337\"},\"DIds\":[{\"DT\":15,\"Id\":\"1466\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7b2a56f9-8c5c-440f-af4d-b3432c704337\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// From here on the timestamps move from .8674564 to .8684583 seconds, and many events
			// in a row share one T value. T cannot separate those events, but the order of these
			// calls does.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1463\",\"DPkey\":\"962c2336-59da-488a-b400-3d794803f847\"},\"DIds\":[{\"DT\":15,\"Id\":\"1463\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"962c2336-59da-488a-b400-3d794803f847\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1467\",\"DPkey\":\"c828f53c-bc09-4a2c-b6b5-3719e4308449\"},\"DIds\":[{\"DT\":15,\"Id\":\"1467\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c828f53c-bc09-4a2c-b6b5-3719e4308449\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1471\",\"DPkey\":\"7c96badf-32e7-4e9f-aafc-b34eb2d684e8\"},\"DIds\":[{\"DT\":15,\"Id\":\"1471\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7c96badf-32e7-4e9f-aafc-b34eb2d684e8\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1470\",\"DPkey\":\"9b3446d8-5e29-4ed8-8b2d-4052f3a79f33\"},\"DIds\":[{\"DT\":15,\"Id\":\"1470\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9b3446d8-5e29-4ed8-8b2d-4052f3a79f33\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1401\",\"DPkey\":\"bb002d1b-e247-49a3-b3d3-73bb6a90425e\"},\"DIds\":[{\"DT\":15,\"Id\":\"1401\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"bb002d1b-e247-49a3-b3d3-73bb6a90425e\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1459\",\"DPkey\":\"c07a8d00-6596-4bab-a498-2ead8b72f681\"},\"DIds\":[{\"DT\":15,\"Id\":\"1459\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c07a8d00-6596-4bab-a498-2ead8b72f681\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1474\",\"DPkey\":\"460e566a-43dc-4ecd-a1a4-f493806cf324\"},\"DIds\":[{\"DT\":15,\"Id\":\"1474\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"460e566a-43dc-4ecd-a1a4-f493806cf324\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1404\",\"DPkey\":\"58c8a6ad-a87e-4712-8102-86d42a61327c\"},\"DIds\":[{\"DT\":15,\"Id\":\"1404\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58c8a6ad-a87e-4712-8102-86d42a61327c\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1408\",\"DPkey\":\"458a870a-cfeb-41b7-97ae-d837c0a6fe86\"},\"DIds\":[{\"DT\":15,\"Id\":\"1408\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"458a870a-cfeb-41b7-97ae-d837c0a6fe86\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1412\",\"DPkey\":\"a03cc79d-c331-4fbd-aee2-f00f0fd3d68c\"},\"DIds\":[{\"DT\":15,\"Id\":\"1412\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"a03cc79d-c331-4fbd-aee2-f00f0fd3d68c\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1416\",\"DPkey\":\"3d56d2e0-d7d3-4d69-ab12-441021ceda13\"},\"DIds\":[{\"DT\":15,\"Id\":\"1416\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3d56d2e0-d7d3-4d69-ab12-441021ceda13\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1419\",\"DPkey\":\"c62b279a-7a2b-49f5-81fa-f060ed04624e\"},\"DIds\":[{\"DT\":15,\"Id\":\"1419\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c62b279a-7a2b-49f5-81fa-f060ed04624e\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1455\",\"DPkey\":\"b88e872b-73c4-4a5a-8837-3a2db422f8bc\"},\"DIds\":[{\"DT\":15,\"Id\":\"1455\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b88e872b-73c4-4a5a-8837-3a2db422f8bc\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1421\",\"DPkey\":\"52208a04-e231-479c-8576-619121a299ae\"},\"DIds\":[{\"DT\":15,\"Id\":\"1421\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"52208a04-e231-479c-8576-619121a299ae\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1457\",\"DPkey\":\"e453ef90-8849-47e0-a70f-02a96aa471f0\"},\"DIds\":[{\"DT\":15,\"Id\":\"1457\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e453ef90-8849-47e0-a70f-02a96aa471f0\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1465\",\"DPkey\":\"fc651f88-b70f-4355-9eea-810f0a1b89a5\"},\"DIds\":[{\"DT\":15,\"Id\":\"1465\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc651f88-b70f-4355-9eea-810f0a1b89a5\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1464\",\"DPkey\":\"71df21db-5787-4dde-8417-975eb7eeda6d\"},\"DIds\":[{\"DT\":15,\"Id\":\"1464\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"71df21db-5787-4dde-8417-975eb7eeda6d\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1468\",\"DPkey\":\"43b7d9f4-2559-4009-bf37-255a7c537910\"},\"DIds\":[{\"DT\":15,\"Id\":\"1468\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"43b7d9f4-2559-4009-bf37-255a7c537910\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1469\",\"DPkey\":\"cfa5b136-46cb-4885-8568-30f9160be9d2\"},\"DIds\":[{\"DT\":15,\"Id\":\"1469\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"cfa5b136-46cb-4885-8568-30f9160be9d2\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1472\",\"DPkey\":\"f92c538c-c0cc-4a95-ae11-b2a432f5f9ec\"},\"DIds\":[{\"DT\":15,\"Id\":\"1472\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f92c538c-c0cc-4a95-ae11-b2a432f5f9ec\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1425\",\"DPkey\":\"473f98e8-a8c1-4ed6-b05b-8cd8d93275d7\"},\"DIds\":[{\"DT\":15,\"Id\":\"1425\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"473f98e8-a8c1-4ed6-b05b-8cd8d93275d7\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1410\",\"DPkey\":\"f66f4a05-4002-4dbb-bd68-65a417ca8dbe\"},\"DIds\":[{\"DT\":15,\"Id\":\"1410\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f66f4a05-4002-4dbb-bd68-65a417ca8dbe\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// Last MonitorSet event, for 1490. At this point every monitor event has been
			// injected, before any per-agent or call event.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:33:46.8684583-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1490\",\"DPkey\":\"6feac921-7b95-49a0-b992-98de5e3add50\"},\"DIds\":[{\"DT\":15,\"Id\":\"1490\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"6feac921-7b95-49a0-b992-98de5e3add50\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// The non-native events start here. This one and the next are for 1406: ET 22 and then
			// ET 28, both at the same UTC time marked by the Z suffix. 19:35:16Z is 15:35:16 at
			// -04:00, so they fall after the monitor events, stamped 15:33:46, and before the
			// first call event, stamped 15:40:06. Their DId is a sip: URI containing the extension
			// and the node address, not the bare 1406 used in the native events.
			InjectConversationEvent("{\"T\":\"2019-10-01T19:35:16.1064583Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:1406@10.46.56.146\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"FSCId\":\"\",\"SS\":3}", 2);
			// ET 28 for 1406 adds a DIds entry with DT 3 and a GRP array holding one GUID. Each
			// agent's ET 28 has a different GRP value. The DPkey is the one from 1406's monitor
			// event, which ties the sip: form of the id to the same device.
			InjectConversationEvent("{\"T\":\"2019-10-01T19:35:16.1064583Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:1406@10.46.56.146\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":3,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"a2d6c43a-8282-4f5c-9c00-6353ac093408\"]}", 2);
			// The same ET 22 and ET 28 pair for 1405, stamped 19:35:22Z, about seven seconds after
			// the pair for 1406.
			InjectConversationEvent("{\"T\":\"2019-10-01T19:35:22.9024583Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:1405@10.46.56.146\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"FSCId\":\"\",\"SS\":3}", 2);
			InjectConversationEvent("{\"T\":\"2019-10-01T19:35:22.9024583Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:1405@10.46.56.146\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":3,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"857a6539-355c-4f39-80bd-acb9d4bc3ba8\"]}", 2);
			// The pair for 1402 at 19:35:30Z. The three pairs arrive in agent order, fsAgent1,
			// fsAgent2, fsAgent3, and every event in them has empty CId and GCId values.
			InjectConversationEvent("{\"T\":\"2019-10-01T19:35:30.9154583Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:1402@10.46.56.146\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"FSCId\":\"\",\"SS\":3}", 2);
			// ET 28 for 1402 is the last setup event. Its GRP GUID differs from the two given to
			// 1406 and 1405.
			InjectConversationEvent("{\"T\":\"2019-10-01T19:35:30.9154583Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:1402@10.46.56.146\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"DIds\":[{\"DT\":3,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"2b69c355-7245-4f1d-b608-4cc54d83f2ab\"]}", 2);
			#endregion
			
			// Checkpoint before any call event: all three agents are checked here, with only
			// monitor and per-agent events injected so far. The call-stage asserts below start
			// from this point, so a failure here points at the setup events rather than at the
			// call scenario.
			Helper.AssertIfNotIdle(fsAgent1, fsAgent2, fsAgent3);
			
			#region Events
			// The first call begins. Call id 65945 appears on 1406 with ET 14, Cause 80 and a
			// single DT 15 entry for 1406. CLD.GCId, CId.CId and FSCId all carry 65945, and in
			// every native call event below that has a GCId, these three fields hold one and the
			// same value.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:40:06.6431541-04:00\",\"ET\":14,\"Cause\":80,\"CLD\":{\"GCId\":\"65945\"},\"CId\":{\"CId\":\"65945\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":15,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"65945\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// ET 11 on 65945 names two devices, 1406 at DT 4 and 1405 at DT 5. It is the first
			// event in which fsAgent1's and fsAgent2's devices share a call id. After it and the
			// next four events, the asserts expect fsAgent1 Outbound and fsAgent2 Incoming.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:40:06.6491571-04:00\",\"ET\":11,\"Cause\":131,\"CLD\":{\"GCId\":\"65945\"},\"CId\":{\"CId\":\"65945\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":5,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"}],\"FSCId\":\"65945\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// A second call id, 67271, is reported on 1405. Its DIds list 1405 twice, at DT 5 and
			// DT 3, then 1406 at DT 4, then a DT 6 entry with an empty Id and no DevicePkey, so
			// whatever reads DIds meets an entry that names no device. The event arrives before
			// the ET 4 on 65945, so the events of the two call ids interleave.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:40:06.8454474-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"67271\"},\"CId\":{\"CId\":\"67271\",\"DId\":\"1405\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":5,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":3,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"67271\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// ET 4 on 65945 has the same DIds list as the 67271 event just before it. Device 1406
			// now appears under both 65945 and 67271, yet the asserts below expect fsAgent1 to
			// hold one inbox item, so the 67271 events must not add a second item for fsAgent1.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:40:06.9404235-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"65945\"},\"CId\":{\"CId\":\"65945\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":5,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":3,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"65945\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// ET 6 on 67271 drops the entry that had no device. Its DIds now list 1405 at DT 9 and
			// DT 5, and 1406 at DT 4.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:40:12.0916242-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"67271\"},\"CId\":{\"CId\":\"67271\",\"DId\":\"1405\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":9,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":5,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"67271\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// The same ET 6 on 65945, with the same T as the 67271 event. It is the last event of
			// the first call's setup: each of the two call ids has now had ET 4 and ET 6.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:40:12.0916242-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"65945\"},\"CId\":{\"CId\":\"65945\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":9,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":5,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"65945\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			#endregion
			
			#region Asserts
			// After the first call's events, fsAgent1 is expected to be Outbound. The message
			// arguments call GetOverridingState again, so a failure reports the state as read when
			// the message is built.
			Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Outbound, "Agent1 should be Outbound but is {0}", fsAgent1.GetOverridingState()); 
			// Exactly one item is expected for fsAgent1, although its device was named under two
			// call ids.
			Assert.IsTrue(fsAgent1.Inbox.Items.Count == 1, "Agent1 should have1 inbox item but has {0}", fsAgent1.Inbox.Items.Count);
			// AssertInboxItem gets the item, the expected InboxItemState and two name and line URI
			// pairs: fsAgent2's first and fsAgent1's second. These are followed by Guid.Empty, 0,
			// false and two empty strings, and those trailing values are the same in every
			// AssertInboxItem call in this test.
			Helper.AssertInboxItem(fsAgent1.Inbox.Items[0],
				jaltaRen.Interfaces.InboxItemState.Outbound,
				fsAgent2.Name, fsAgent2.Employee.LineUri,
				fsAgent1.Name, fsAgent1.Employee.LineUri,
				Guid.Empty,0,false,"","");
				
			// fsAgent2 is expected to be NonACD after the same events. The second agent to be
			// reached, fsAgent3, is checked against this same state in the next stage.
			Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.NonACD, "Agent2 should be NonACD but is {0}",fsAgent2.GetOverridingState()); 
			Assert.IsTrue(fsAgent2.Inbox.Items.Count == 1, "Agent2 should have 1 inbox item but has {0}", fsAgent2.Inbox.Items.Count);
			// fsAgent2's item is Incoming, but it lists the same pairs in the same order as
			// fsAgent1's Outbound item, so the pair order does not follow whose inbox is being
			// checked.
			Helper.AssertInboxItem(fsAgent2.Inbox.Items[0],
				jaltaRen.Interfaces.InboxItemState.Incoming,
				fsAgent2.Name, fsAgent2.Employee.LineUri,
				fsAgent1.Name, fsAgent1.Employee.LineUri,
				Guid.Empty,0,false,"","");
				
			#endregion

			
			#region Events
			// Second stage. ET 8 on 65945 for 1406, with one DIds entry for 1406 at DT 10. After
			// this block, the asserts expect fsAgent2 in NonACDHold with its item Warned, and
			// fsAgent1's first item in state Conference.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:40:31.8640722-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"65945\"},\"CId\":{\"CId\":\"65945\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":10,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"65945\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// The same ET 8 on 65945 with 1405 as CId.DId. The DIds entry still names 1406 at DT
			// 10, so CId.DId is the only field that differs between the two lines.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:40:31.8640722-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"65945\"},\"CId\":{\"CId\":\"65945\",\"DId\":\"1405\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":10,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"65945\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// ET 13 on 67271 for 1405. Its DIds hold only a DT 14 entry with an empty Id and no
			// DevicePkey, so the event names its device only through CId.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:40:31.8660729-04:00\",\"ET\":13,\"Cause\":131,\"CLD\":{\"GCId\":\"67271\"},\"CId\":{\"CId\":\"67271\",\"DId\":\"1405\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":14,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"67271\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// The same ET 13 on 67271, reported with 1406 as CId.DId.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:40:31.8660729-04:00\",\"ET\":13,\"Cause\":131,\"CLD\":{\"GCId\":\"67271\"},\"CId\":{\"CId\":\"67271\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":14,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"67271\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// A third call id, 67591, starts on 1406 with the same ET 14, Cause 80 shape that
			// began 65945. At this point fsAgent1's item for the first call still exists, as the
			// asserts after this block show.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:40:33.6776194-04:00\",\"ET\":14,\"Cause\":80,\"CLD\":{\"GCId\":\"67591\"},\"CId\":{\"CId\":\"67591\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":15,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"67591\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// ET 11 on 67591 pairs 1406 at DT 4 with 1402 at DT 5. It mirrors the first call's ET
			// 11, with fsAgent3's device in place of fsAgent2's.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:40:33.6776194-04:00\",\"ET\":11,\"Cause\":131,\"CLD\":{\"GCId\":\"67591\"},\"CId\":{\"CId\":\"67591\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":5,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"}],\"FSCId\":\"67591\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// A fourth call id, 65723, is reported on 1402. It has the same four-entry DIds
			// layout, including the DT 6 entry without a device, that 67271 had on 1405. Like
			// 67271, it arrives before the ET 4 of the call id first seen on 1406.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:40:33.9806445-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"65723\"},\"CId\":{\"CId\":\"65723\",\"DId\":\"1402\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"DIds\":[{\"DT\":5,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":3,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"65723\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// ET 4 on 67591. Device 1406 has now appeared in four call ids: 65945, 67271, 67591
			// and 65723.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:40:34.081305-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"67591\"},\"CId\":{\"CId\":\"67591\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":5,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":3,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"67591\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// ET 6 on 65723, with 1402 at DT 9. It comes about 0.1 seconds before the ET 6 on
			// 67591 (37.6114979 against 37.7125251), whereas in the first call both ET 6 events
			// shared one T.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:40:37.6114979-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"65723\"},\"CId\":{\"CId\":\"65723\",\"DId\":\"1402\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"DIds\":[{\"DT\":9,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":5,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"65723\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// ET 6 on 67591 has the same DIds list as the 65723 event before it and ends the
			// second stage's events.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:40:37.7125251-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"67591\"},\"CId\":{\"CId\":\"67591\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":9,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":5,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"67591\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			#endregion
            
			#region Asserts
			// fsAgent1 is still expected to be Outbound, now with two calls involving its device.
			Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Outbound, "Agent1 should be Outbound but is {0}", fsAgent1.GetOverridingState()); 
			// Two items are expected for fsAgent1: the four call ids that named 1406 must come out
			// as two inbox items.
			Assert.IsTrue(fsAgent1.Inbox.Items.Count == 2, "Agent1 should have1 inbox item but has {0}", fsAgent1.Inbox.Items.Count);
			// Items[0] is still the item naming fsAgent2, now in state Conference. The older item
			// keeps index 0, and the new call's item is expected after it.
			Helper.AssertInboxItem(fsAgent1.Inbox.Items[0],
				jaltaRen.Interfaces.InboxItemState.Conference,
				fsAgent2.Name, fsAgent2.Employee.LineUri,
				fsAgent1.Name, fsAgent1.Employee.LineUri,
				Guid.Empty, 0, false, "", "");
			// Items[1] is the new call's item: Outbound, with fsAgent3's pair first and fsAgent1's
			// second.
			Helper.AssertInboxItem(fsAgent1.Inbox.Items[1],
				jaltaRen.Interfaces.InboxItemState.Outbound,
				fsAgent3.Name, fsAgent3.Employee.LineUri,
				fsAgent1.Name, fsAgent1.Employee.LineUri,
				Guid.Empty, 0, false, "", "");
				
			// fsAgent2 is expected to be NonACDHold. No new call id reached 1405 in this stage;
			// only the ET 8 and ET 13 events on its existing call ids came before this check.
			Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.NonACDHold, "Agent2 should be NonACDHold but is {0}",fsAgent2.GetOverridingState()); 
			Assert.IsTrue(fsAgent2.Inbox.Items.Count == 1, "Agent2 should have 1 inbox item but has {0}", fsAgent2.Inbox.Items.Count);
			// fsAgent2 still has one item, now Warned, with the same pairs in the same order as in
			// the first stage.
			Helper.AssertInboxItem(fsAgent2.Inbox.Items[0],
				jaltaRen.Interfaces.InboxItemState.Warned,
				fsAgent2.Name, fsAgent2.Employee.LineUri,
				fsAgent1.Name, fsAgent1.Employee.LineUri,
				 Guid.Empty, 0, false, "", "");
			// fsAgent3 is expected to be NonACD, the state fsAgent2 had when it was first reached.
			Assert.IsTrue(fsAgent3.GetOverridingState() == AgentStates.NonACD, "Agent3 should be NonACD but is {0}",fsAgent3.GetOverridingState()); 
			Assert.IsTrue(fsAgent3.Inbox.Items.Count == 1, "Agent3 should have 1 inbox item but has {0}", fsAgent3.Inbox.Items.Count);
			// fsAgent3's item is Incoming, with fsAgent3's pair first and fsAgent1's second, the
			// same layout that fsAgent2's item had in the first stage.
			Helper.AssertInboxItem(fsAgent3.Inbox.Items[0],
				jaltaRen.Interfaces.InboxItemState.Incoming,
				fsAgent3.Name, fsAgent3.Employee.LineUri,
				fsAgent1.Name, fsAgent1.Employee.LineUri,
				 Guid.Empty, 0, false, "", "");
	
			#endregion
            
			#region Events
			// Third stage. ET 8 on 67591 for 1406, with 1406 at DT 10, the same shape as the ET 8
			// that opened the second stage on 65945.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:41:59.3269124-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"67591\"},\"CId\":{\"CId\":\"67591\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":10,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"67591\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// The same ET 8 on 67591 with 1402 as CId.DId; as before, only CId.DId differs between
			// the pair.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:41:59.3269124-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"67591\"},\"CId\":{\"CId\":\"67591\",\"DId\":\"1402\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"DIds\":[{\"DT\":10,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"67591\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// ET 13 on 65723 for 1402, then for 1406 on the next line. Each carries the DT 14
			// entry that names no device.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:41:59.3269124-04:00\",\"ET\":13,\"Cause\":131,\"CLD\":{\"GCId\":\"65723\"},\"CId\":{\"CId\":\"65723\",\"DId\":\"1402\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"DIds\":[{\"DT\":14,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"65723\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:41:59.3269124-04:00\",\"ET\":13,\"Cause\":131,\"CLD\":{\"GCId\":\"65723\"},\"CId\":{\"CId\":\"65723\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":14,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"65723\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// The ET 13 pair for 1405 and 1406 on 67271 is repeated here with the same shape it
			// had in the second stage, so the analysis sees that pair twice during the test.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:42:00.0330431-04:00\",\"ET\":13,\"Cause\":131,\"CLD\":{\"GCId\":\"67271\"},\"CId\":{\"CId\":\"67271\",\"DId\":\"1405\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":14,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"67271\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:42:00.0330431-04:00\",\"ET\":13,\"Cause\":131,\"CLD\":{\"GCId\":\"67271\"},\"CId\":{\"CId\":\"67271\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":14,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"67271\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// The only event with a CIds array, and the only one whose CLD holds PId and SId
			// instead of GCId. CIds pairs 65723 with both 1405 and 1402, and DIds names 1406 at DT
			// 16 and 1405 at DT 17. After this block, the asserts expect fsAgent1 idle and
			// fsAgent3's item to name fsAgent2, so this event is the one that puts fsAgent2's
			// device under 65723.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:42:00.1380612-04:00\",\"ET\":15,\"Cause\":4,\"CLD\":{\"PId\":\"65723\",\"SId\":\"0\"},\"CId\":{\"CId\":\"65723\",\"DId\":\"1402\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"CIds\":[{\"CId\":\"65723\",\"DId\":\"1405\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"CId\":\"65723\",\"DId\":\"1402\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"}],\"DIds\":[{\"DT\":16,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":17,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"}],\"FSCId\":\"65723\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// ET 1 on 65945, listing 1406 at DT 5 and DT 2. This event and the next are the last
			// events on the two call ids that began on 1406.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:42:00.3390623-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"65945\"},\"CId\":{\"CId\":\"65945\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":5,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":2,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"65945\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// ET 1 on 67591 with the same DIds. This leaves 65723 and 67271 as the only call ids
			// that have not yet had an ET 1.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:42:00.4360786-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"67591\"},\"CId\":{\"CId\":\"67591\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":5,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":2,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"67591\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			#endregion

			#region
			// fsAgent1 is checked on its own, while fsAgent2 and fsAgent3 are still in calls. Its
			// device had been named by all four call ids.
			Helper.AssertIfNotIdle(fsAgent1);
			// fsAgent2 is expected to be back in NonACD, coming from NonACDHold.
			Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.NonACD, "Agent2 should be NonACD but is {0}",fsAgent2.GetOverridingState()); 
			Assert.IsTrue(fsAgent2.Inbox.Items.Count == 1, "Agent2 should have 1 inbox item but has {0}", fsAgent2.Inbox.Items.Count);
			// fsAgent2's single item is expected to be Incoming again, still with fsAgent1's pair
			// second, even though fsAgent1 is idle by now.
			Helper.AssertInboxItem(fsAgent2.Inbox.Items[0],
				jaltaRen.Interfaces.InboxItemState.Incoming,
				fsAgent2.Name, fsAgent2.Employee.LineUri,
				fsAgent1.Name, fsAgent1.Employee.LineUri,
				 Guid.Empty, 0, false, "", "");
			// fsAgent3 is expected to stay NonACD.
			Assert.IsTrue(fsAgent3.GetOverridingState() == AgentStates.NonACD, "Agent3 should be NonACD but is {0}",fsAgent3.GetOverridingState()); 
			Assert.IsTrue(fsAgent3.Inbox.Items.Count == 1, "Agent3 should have 1 inbox item but has {0}", fsAgent3.Inbox.Items.Count);
			// fsAgent3's item now lists fsAgent2's pair first and its own second. In the second
			// stage it listed fsAgent3's and fsAgent1's pairs, so within the same single item the
			// other party has changed from fsAgent1 to fsAgent2.
			Helper.AssertInboxItem(fsAgent3.Inbox.Items[0],
				jaltaRen.Interfaces.InboxItemState.Incoming,
				fsAgent2.Name, fsAgent2.Employee.LineUri,
				fsAgent3.Name, fsAgent3.Employee.LineUri,
				 Guid.Empty, 0, false, "", "");
					
			#endregion
			
			#region Events
			// ET 1 on 65723 for 1402, with a DT 2 entry whose Id is empty. Its Cause is 116,
			// whereas the ET 1 events on the other call ids carry 77.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:42:04.472907-04:00\",\"ET\":1,\"Cause\":116,\"CLD\":{\"GCId\":\"65723\"},\"CId\":{\"CId\":\"65723\",\"DId\":\"1402\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"DIds\":[{\"DT\":5,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"65723\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// The same ET 1 again, with the DT 2 entry now naming 1402, so 65723 receives two ET 1
			// events in a row.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:42:04.5739046-04:00\",\"ET\":1,\"Cause\":116,\"CLD\":{\"GCId\":\"65723\"},\"CId\":{\"CId\":\"65723\",\"DId\":\"1402\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"DIds\":[{\"DT\":5,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":2,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"}],\"FSCId\":\"65723\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// ET 1 on 67271 for 1405, Cause 77, again first with an empty DT 2 Id.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:42:04.5739046-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"67271\"},\"CId\":{\"CId\":\"67271\",\"DId\":\"1405\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":5,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"67271\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			// Second ET 1 on 67271, with DT 2 naming 1405. After it, each of the four call ids has
			// had at least one ET 1, and the closing check expects all three agents to be idle.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-10-01T15:42:04.5739046-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"67271\"},\"CId\":{\"CId\":\"67271\",\"DId\":\"1405\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":5,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":2,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"}],\"FSCId\":\"67271\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
			#endregion
			
			#region
			//All Agents should be completed.
			Helper.AssertIfNotIdle(fsAgent1, fsAgent2, fsAgent3);
	
			#endregion
			
		}
	}
}
