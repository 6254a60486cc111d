/*
 * Replays a recorded stream of JSON conversation events through InjectConversationEvent and
 * checks, at fixed points, the overriding state and inbox items of three agents. The test sets
 * dialing rules, the PBX type and node 2, then binds fsAgent1, fsAgent2 and fsAgent3 to the device
 * Ids 1406, 1405 and 1402. It then feeds two batches of native MonitorSet events covering the same
 * 53 devices, followed by a call from 1406 to 1405, a second call from 1406 to 1402 while the
 * first is kept, the hand-off that leaves 1405 with 1402, and the teardown. State built by each
 * event carries into the next, so the events must stay in this order, and each assertion sees
 * every event above it.
 */
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        /// <summary>
        /// Runs as one NUnit test with no reset between steps. All events act on the same fixture
        /// state, and the only checks are the Assert.IsTrue and Helper.AssertInboxItem calls placed
        /// after chosen events. An NUnit assertion that fails throws and ends the test, so a
        /// failure report names the first checkpoint whose expected agent state or inbox contents
        /// no longer match, and later checkpoints are not run.
        /// </summary>
        [Test]
        public void MIVC_TFS486932()
        {
            // Transfer to HuntGroup Invalid Request message from the server

            fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
            // Together with the minimum of 7 above, this sets the local-number length range to 7
            // through 10 digits. The extensions in the events, such as 1406, have four digits, so
            // by length alone none of them falls inside that range.
            fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
            // The prefix "9" is repeated as the third argument of UseNodeAs below, and the 7 and
            // 10 after it repeat the two lengths above. If one copy is changed without the other,
            // the media's regional settings and the node's settings no longer agree.
            fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
            // The PBX type is MiVC. The replayed events are in the native
            // format of that PBX, so changing this value changes how every native event below is
            // read.
            fsMedia1.PBXType = PbxType.MiVC;
            // Registers node 2 with the PBX address that reappears as OIP in every native event
            // and after the @ in the sip: URIs below. Every InjectConversationEvent call in this
            // test passes the same 2 as its second argument, so all events name this node.
            UseNodeAs(2, "10.46.56.146", "9", 7, 10);

            // Binds fsAgent1 with "1406" as its third argument. 1406 is the device Id of the first
            // non-native call session and of the 69268 native leg that reaches 1402, so fsAgent1
            // is on both calls until the fourth checkpoint, where it must be Idle.
            SetCurrentAgentAs(ref fsAgent1, "11406", "1406", "agent1", "agent1");
            // fsAgent2 gets "1405", the device given as PFDNIS and DNIS in the call-detail events.
            // By the last checkpoint that has a call, it is the agent still on a call with 1402.
            SetCurrentAgentAs(ref fsAgent2, "11405", "1405", "agent2", "agent2");
            // fsAgent3 gets "1402", the device reached by the 69268 and 69012 native legs from
            // 1406. Its inbox is first asserted at the third checkpoint, after those legs appear.
            SetCurrentAgentAs(ref fsAgent3, "11402", "1402", "agent3", "agent3");

            /*
            * Events at 15:10:27.737837, SIP Conversation: 4, SessionType: InboundRegular 
            */

            /*  Event at 15:10:27.8378302  EventType is TraceRouteSet and AddressTo 1400, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:27.8378302-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1400\",\"DPkey\":\"0a7a522c-2980-4b0e-a703-3d8c6ada193e\"},\"DIds\":[{\"DT\":15,\"Id\":\"1400\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a7a522c-2980-4b0e-a703-3d8c6ada193e\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.0758506  EventType is TraceRouteSet and AddressTo 1406, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.0758506-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":15,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1268651  EventType is TraceRouteSet and AddressTo 1475, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1268651-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1475\",\"DPkey\":\"604edbf2-ab41-48ba-b767-672c1a555231\"},\"DIds\":[{\"DT\":15,\"Id\":\"1475\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"604edbf2-ab41-48ba-b767-672c1a555231\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1268651  EventType is TraceRouteSet and AddressTo 1460, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1268651-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1460\",\"DPkey\":\"f7e34f61-72f5-42fd-97a2-2bdf979e31e3\"},\"DIds\":[{\"DT\":15,\"Id\":\"1460\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f7e34f61-72f5-42fd-97a2-2bdf979e31e3\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1268651  EventType is TraceRouteSet and AddressTo 1411, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1268651-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1411\",\"DPkey\":\"7cc39c0d-f8d6-43a8-bf21-bf7c790bc196\"},\"DIds\":[{\"DT\":15,\"Id\":\"1411\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7cc39c0d-f8d6-43a8-bf21-bf7c790bc196\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1268651  EventType is TraceRouteSet and AddressTo 1451, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1268651-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1451\",\"DPkey\":\"e706cbd1-3690-46bd-9c6f-9472e3c92ae7\"},\"DIds\":[{\"DT\":15,\"Id\":\"1451\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e706cbd1-3690-46bd-9c6f-9472e3c92ae7\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1268651  EventType is TraceRouteSet and AddressTo 1402, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1268651-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1402\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"DIds\":[{\"DT\":15,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1278548  EventType is TraceRouteSet and AddressTo 1452, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1278548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1452\",\"DPkey\":\"680337e5-016e-486f-8c85-a12ea10c71bd\"},\"DIds\":[{\"DT\":15,\"Id\":\"1452\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"680337e5-016e-486f-8c85-a12ea10c71bd\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1278548  EventType is TraceRouteSet and AddressTo 1405, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1278548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1405\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":15,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1278548  EventType is TraceRouteSet and AddressTo 1403, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1278548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1403\",\"DPkey\":\"8df5b57d-d59a-484b-92e0-53eccaeca127\"},\"DIds\":[{\"DT\":15,\"Id\":\"1403\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8df5b57d-d59a-484b-92e0-53eccaeca127\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1278548  EventType is TraceRouteSet and AddressTo 1407, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1278548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1407\",\"DPkey\":\"f0a51d7b-fc6a-4101-877d-ccb6b1861bfd\"},\"DIds\":[{\"DT\":15,\"Id\":\"1407\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f0a51d7b-fc6a-4101-877d-ccb6b1861bfd\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1278548  EventType is TraceRouteSet and AddressTo 1409, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1278548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1409\",\"DPkey\":\"a513b2e8-6ae1-4d11-b67e-4ca0d1a589b1\"},\"DIds\":[{\"DT\":15,\"Id\":\"1409\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"a513b2e8-6ae1-4d11-b67e-4ca0d1a589b1\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1278548  EventType is TraceRouteSet and AddressTo 1413, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1278548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1413\",\"DPkey\":\"8cdfc1bc-f033-42e1-b760-f64209d76271\"},\"DIds\":[{\"DT\":15,\"Id\":\"1413\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8cdfc1bc-f033-42e1-b760-f64209d76271\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1278548  EventType is TraceRouteSet and AddressTo 1414, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1278548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1414\",\"DPkey\":\"86efee14-bde9-4de3-a45f-a536c90f1ba7\"},\"DIds\":[{\"DT\":15,\"Id\":\"1414\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"86efee14-bde9-4de3-a45f-a536c90f1ba7\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1278548  EventType is TraceRouteSet and AddressTo 1308, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1278548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1308\",\"DPkey\":\"44a31f7d-9e94-40f3-a165-4b5f3ae19596\"},\"DIds\":[{\"DT\":15,\"Id\":\"1308\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"44a31f7d-9e94-40f3-a165-4b5f3ae19596\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1278548  EventType is TraceRouteSet and AddressTo 1415, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1278548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1415\",\"DPkey\":\"dcbf039c-cab8-4530-9223-40e241b12fa1\"},\"DIds\":[{\"DT\":15,\"Id\":\"1415\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"dcbf039c-cab8-4530-9223-40e241b12fa1\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1278548  EventType is TraceRouteSet and AddressTo 1473, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1278548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1473\",\"DPkey\":\"ed05c34c-6aac-4528-bbbd-71319309f86c\"},\"DIds\":[{\"DT\":15,\"Id\":\"1473\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ed05c34c-6aac-4528-bbbd-71319309f86c\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1278548  EventType is TraceRouteSet and AddressTo 1461, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1278548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1461\",\"DPkey\":\"cf1b21e0-948e-492c-b3b5-6e018f6d05ec\"},\"DIds\":[{\"DT\":15,\"Id\":\"1461\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"cf1b21e0-948e-492c-b3b5-6e018f6d05ec\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1278548  EventType is TraceRouteSet and AddressTo 1423, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1278548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1423\",\"DPkey\":\"c50a6a4c-4c0c-42f5-8f80-96e279dadbca\"},\"DIds\":[{\"DT\":15,\"Id\":\"1423\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c50a6a4c-4c0c-42f5-8f80-96e279dadbca\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1278548  EventType is TraceRouteSet and AddressTo 1456, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1278548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1456\",\"DPkey\":\"fbac5142-fefa-49bf-ba7e-7640c39a396b\"},\"DIds\":[{\"DT\":15,\"Id\":\"1456\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fbac5142-fefa-49bf-ba7e-7640c39a396b\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1278548  EventType is TraceRouteSet and AddressTo 1417, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1278548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1417\",\"DPkey\":\"3cae0099-b8be-4a13-8086-9f5a01b7b889\"},\"DIds\":[{\"DT\":15,\"Id\":\"1417\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3cae0099-b8be-4a13-8086-9f5a01b7b889\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1278548  EventType is TraceRouteSet and AddressTo 1418, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1278548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1418\",\"DPkey\":\"18338adf-e6b3-4e10-9bed-e7f69771a335\"},\"DIds\":[{\"DT\":15,\"Id\":\"1418\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"18338adf-e6b3-4e10-9bed-e7f69771a335\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1278548  EventType is TraceRouteSet and AddressTo 1420, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1278548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1420\",\"DPkey\":\"02864377-ec23-49de-b30d-13f14d46c5c4\"},\"DIds\":[{\"DT\":15,\"Id\":\"1420\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"02864377-ec23-49de-b30d-13f14d46c5c4\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1278548  EventType is TraceRouteSet and AddressTo 1422, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1278548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1422\",\"DPkey\":\"f79a9059-841f-4199-bd6f-0a0c57e81682\"},\"DIds\":[{\"DT\":15,\"Id\":\"1422\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f79a9059-841f-4199-bd6f-0a0c57e81682\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1278548  EventType is TraceRouteSet and AddressTo 1424, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1278548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1424\",\"DPkey\":\"10a7328c-0b5c-498a-ac60-9b8bb20aebe5\"},\"DIds\":[{\"DT\":15,\"Id\":\"1424\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"10a7328c-0b5c-498a-ac60-9b8bb20aebe5\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1288540  EventType is TraceRouteSet and AddressTo 1453, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.128854-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1453\",\"DPkey\":\"77fa7849-3489-4b18-9939-ba1d08e5e9a8\"},\"DIds\":[{\"DT\":15,\"Id\":\"1453\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"77fa7849-3489-4b18-9939-ba1d08e5e9a8\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1288540  EventType is TraceRouteSet and AddressTo 1454, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.128854-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1454\",\"DPkey\":\"eec9475f-89e0-4b75-9b9a-4f8ac29673ca\"},\"DIds\":[{\"DT\":15,\"Id\":\"1454\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eec9475f-89e0-4b75-9b9a-4f8ac29673ca\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1288540  EventType is TraceRouteSet and AddressTo 1458, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.128854-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1458\",\"DPkey\":\"c97c8ae8-3306-4548-98f1-81b0f59b07e3\"},\"DIds\":[{\"DT\":15,\"Id\":\"1458\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c97c8ae8-3306-4548-98f1-81b0f59b07e3\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1288540  EventType is TraceRouteSet and AddressTo 1462, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.128854-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1462\",\"DPkey\":\"904f6b4a-e11c-449e-ace3-2fe238741bef\"},\"DIds\":[{\"DT\":15,\"Id\":\"1462\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"904f6b4a-e11c-449e-ace3-2fe238741bef\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1288540  EventType is TraceRouteSet and AddressTo 1463, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.128854-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1463\",\"DPkey\":\"962c2336-59da-488a-b400-3d794803f847\"},\"DIds\":[{\"DT\":15,\"Id\":\"1463\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"962c2336-59da-488a-b400-3d794803f847\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1288540  EventType is TraceRouteSet and AddressTo 1466, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.128854-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1466\",\"DPkey\":\"7b2a56f9-8c5c-440f-af4d-b3432c704337\"},\"DIds\":[{\"DT\":15,\"Id\":\"1466\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7b2a56f9-8c5c-440f-af4d-b3432c704337\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1288540  EventType is TraceRouteSet and AddressTo 1467, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.128854-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1467\",\"DPkey\":\"c828f53c-bc09-4a2c-b6b5-3719e4308449\"},\"DIds\":[{\"DT\":15,\"Id\":\"1467\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c828f53c-bc09-4a2c-b6b5-3719e4308449\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1288540  EventType is TraceRouteSet and AddressTo 1471, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.128854-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1471\",\"DPkey\":\"7c96badf-32e7-4e9f-aafc-b34eb2d684e8\"},\"DIds\":[{\"DT\":15,\"Id\":\"1471\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7c96badf-32e7-4e9f-aafc-b34eb2d684e8\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1288540  EventType is TraceRouteSet and AddressTo 1470, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.128854-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1470\",\"DPkey\":\"9b3446d8-5e29-4ed8-8b2d-4052f3a79f33\"},\"DIds\":[{\"DT\":15,\"Id\":\"1470\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9b3446d8-5e29-4ed8-8b2d-4052f3a79f33\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1288540  EventType is TraceRouteSet and AddressTo 1401, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.128854-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1401\",\"DPkey\":\"bb002d1b-e247-49a3-b3d3-73bb6a90425e\"},\"DIds\":[{\"DT\":15,\"Id\":\"1401\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"bb002d1b-e247-49a3-b3d3-73bb6a90425e\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1288540  EventType is TraceRouteSet and AddressTo 1459, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.128854-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1459\",\"DPkey\":\"c07a8d00-6596-4bab-a498-2ead8b72f681\"},\"DIds\":[{\"DT\":15,\"Id\":\"1459\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c07a8d00-6596-4bab-a498-2ead8b72f681\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1288540  EventType is TraceRouteSet and AddressTo 1474, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.128854-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1474\",\"DPkey\":\"460e566a-43dc-4ecd-a1a4-f493806cf324\"},\"DIds\":[{\"DT\":15,\"Id\":\"1474\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"460e566a-43dc-4ecd-a1a4-f493806cf324\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1288540  EventType is TraceRouteSet and AddressTo 1404, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.128854-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1404\",\"DPkey\":\"58c8a6ad-a87e-4712-8102-86d42a61327c\"},\"DIds\":[{\"DT\":15,\"Id\":\"1404\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58c8a6ad-a87e-4712-8102-86d42a61327c\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1288540  EventType is TraceRouteSet and AddressTo 1408, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.128854-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1408\",\"DPkey\":\"458a870a-cfeb-41b7-97ae-d837c0a6fe86\"},\"DIds\":[{\"DT\":15,\"Id\":\"1408\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"458a870a-cfeb-41b7-97ae-d837c0a6fe86\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1288540  EventType is TraceRouteSet and AddressTo 1412, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.128854-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1412\",\"DPkey\":\"a03cc79d-c331-4fbd-aee2-f00f0fd3d68c\"},\"DIds\":[{\"DT\":15,\"Id\":\"1412\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"a03cc79d-c331-4fbd-aee2-f00f0fd3d68c\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1288540  EventType is TraceRouteSet and AddressTo 1419, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.128854-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1419\",\"DPkey\":\"c62b279a-7a2b-49f5-81fa-f060ed04624e\"},\"DIds\":[{\"DT\":15,\"Id\":\"1419\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c62b279a-7a2b-49f5-81fa-f060ed04624e\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1288540  EventType is TraceRouteSet and AddressTo 1421, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.128854-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1421\",\"DPkey\":\"52208a04-e231-479c-8576-619121a299ae\"},\"DIds\":[{\"DT\":15,\"Id\":\"1421\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"52208a04-e231-479c-8576-619121a299ae\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1288540  EventType is TraceRouteSet and AddressTo 1416, From 2202, Duration 50
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.128854-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1416\",\"DPkey\":\"3d56d2e0-d7d3-4d69-ab12-441021ceda13\"},\"DIds\":[{\"DT\":15,\"Id\":\"1416\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3d56d2e0-d7d3-4d69-ab12-441021ceda13\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1298548  EventType is TraceRouteSet and AddressTo 1455, From 2202, Duration 50
            */


            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1298548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1455\",\"DPkey\":\"b88e872b-73c4-4a5a-8837-3a2db422f8bc\"},\"DIds\":[{\"DT\":15,\"Id\":\"1455\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b88e872b-73c4-4a5a-8837-3a2db422f8bc\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1298548  EventType is TraceRouteSet and AddressTo 1457, From 2202, Duration 50
            */


            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1298548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1457\",\"DPkey\":\"e453ef90-8849-47e0-a70f-02a96aa471f0\"},\"DIds\":[{\"DT\":15,\"Id\":\"1457\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e453ef90-8849-47e0-a70f-02a96aa471f0\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1298548  EventType is TraceRouteSet and AddressTo 1464, From 2202, Duration 50
            */


            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1298548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1464\",\"DPkey\":\"71df21db-5787-4dde-8417-975eb7eeda6d\"},\"DIds\":[{\"DT\":15,\"Id\":\"1464\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"71df21db-5787-4dde-8417-975eb7eeda6d\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1298548  EventType is TraceRouteSet and AddressTo 1465, From 2202, Duration 50
            */


            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1298548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1465\",\"DPkey\":\"fc651f88-b70f-4355-9eea-810f0a1b89a5\"},\"DIds\":[{\"DT\":15,\"Id\":\"1465\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc651f88-b70f-4355-9eea-810f0a1b89a5\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1298548  EventType is TraceRouteSet and AddressTo 1469, From 2202, Duration 50
            */


            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1298548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1469\",\"DPkey\":\"cfa5b136-46cb-4885-8568-30f9160be9d2\"},\"DIds\":[{\"DT\":15,\"Id\":\"1469\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"cfa5b136-46cb-4885-8568-30f9160be9d2\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1298548  EventType is TraceRouteSet and AddressTo 1468, From 2202, Duration 50
            */


            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1298548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1468\",\"DPkey\":\"43b7d9f4-2559-4009-bf37-255a7c537910\"},\"DIds\":[{\"DT\":15,\"Id\":\"1468\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"43b7d9f4-2559-4009-bf37-255a7c537910\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1298548  EventType is TraceRouteSet and AddressTo 1472, From 2202, Duration 50
            */


            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1298548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1472\",\"DPkey\":\"f92c538c-c0cc-4a95-ae11-b2a432f5f9ec\"},\"DIds\":[{\"DT\":15,\"Id\":\"1472\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f92c538c-c0cc-4a95-ae11-b2a432f5f9ec\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1298548  EventType is TraceRouteSet and AddressTo 1425, From 2202, Duration 50
            */


            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1298548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1425\",\"DPkey\":\"473f98e8-a8c1-4ed6-b05b-8cd8d93275d7\"},\"DIds\":[{\"DT\":15,\"Id\":\"1425\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"473f98e8-a8c1-4ed6-b05b-8cd8d93275d7\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1298548  EventType is TraceRouteSet and AddressTo 1410, From 2202, Duration 50
            */


            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1298548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1410\",\"DPkey\":\"f66f4a05-4002-4dbb-bd68-65a417ca8dbe\"},\"DIds\":[{\"DT\":15,\"Id\":\"1410\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f66f4a05-4002-4dbb-bd68-65a417ca8dbe\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:10:28.1298548  EventType is TraceRouteSet and AddressTo 1490, From 2202, Duration 50
            */


            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:10:28.1298548-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1490\",\"DPkey\":\"6feac921-7b95-49a0-b992-98de5e3add50\"},\"DIds\":[{\"DT\":15,\"Id\":\"1490\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"6feac921-7b95-49a0-b992-98de5e3add50\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);


            /*
            * Events at 15:14:14.986507, SIP Conversation: 3, SessionType: Bridge 
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.2193083-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1400\",\"DPkey\":\"0a7a522c-2980-4b0e-a703-3d8c6ada193e\"},\"DIds\":[{\"DT\":15,\"Id\":\"1400\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a7a522c-2980-4b0e-a703-3d8c6ada193e\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // Second MonitorSet batch, entry for 1406, fsAgent1's device. It has the same DId,
            // DPkey, DT and UD as its first-batch counterpart, stamped under four minutes later.
            // The 1400 entry just above opens this batch, as 1400 opened the first.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.4833299-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":15,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // Here 1475 carries the same timestamp as 1406, while in the first batch 1406 stood
            // alone on its timestamp and 1475 started the next group. As in every entry of both
            // batches, CId.CId, CLID and DeviceCallid are empty strings.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.4833299-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1475\",\"DPkey\":\"604edbf2-ab41-48ba-b767-672c1a555231\"},\"DIds\":[{\"DT\":15,\"Id\":\"1475\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"604edbf2-ab41-48ba-b767-672c1a555231\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // Starts a group of nine entries, 1460 through 1409, that share one timestamp. Within
            // the group, only their position in this method orders them.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.4843272-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1460\",\"DPkey\":\"f7e34f61-72f5-42fd-97a2-2bdf979e31e3\"},\"DIds\":[{\"DT\":15,\"Id\":\"1460\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f7e34f61-72f5-42fd-97a2-2bdf979e31e3\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // As in the first batch, 1411 follows 1460. Each event in the batch lists one DIds
            // entry whose Id and DevicePkey equal CId.DId and CId.DPkey, so the envelope and the
            // device list never name different devices.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.4843272-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1411\",\"DPkey\":\"7cc39c0d-f8d6-43a8-bf21-bf7c790bc196\"},\"DIds\":[{\"DT\":15,\"Id\":\"1411\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7cc39c0d-f8d6-43a8-bf21-bf7c790bc196\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // ET, Cause, MT, SS and UD have the same values in every entry of both batches. The
            // entries differ only in device Id, DPkey and timestamp.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.4843272-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1451\",\"DPkey\":\"e706cbd1-3690-46bd-9c6f-9472e3c92ae7\"},\"DIds\":[{\"DT\":15,\"Id\":\"1451\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e706cbd1-3690-46bd-9c6f-9472e3c92ae7\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // Entry for 1402, fsAgent3's device. Its DPkey is the one carried by every later event
            // that names 1402, including the 69268, 69012 and 70609 native legs.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.4843272-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1402\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"DIds\":[{\"DT\":15,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1452 keeps its place right after 1402, as in the first batch, although there it
            // started a new timestamp group.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.4843272-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1452\",\"DPkey\":\"680337e5-016e-486f-8c85-a12ea10c71bd\"},\"DIds\":[{\"DT\":15,\"Id\":\"1452\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"680337e5-016e-486f-8c85-a12ea10c71bd\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // Here 1403 is injected before 1405, while the first batch had 1405 then 1403. This is
            // one of several swaps between the batches; none of them adds or drops a device.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.4843272-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1403\",\"DPkey\":\"8df5b57d-d59a-484b-92e0-53eccaeca127\"},\"DIds\":[{\"DT\":15,\"Id\":\"1403\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8df5b57d-d59a-484b-92e0-53eccaeca127\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // Entry for 1405, fsAgent2's device. Its DPkey matches the one on every later event
            // naming 1405, in both the bare "1405" form and the sip: form.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.4843272-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1405\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":15,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1407 follows 1405 here, as it did in the first batch. Each device appears exactly
            // once per batch, so the two batches cover the same 53 devices.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.4843272-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1407\",\"DPkey\":\"f0a51d7b-fc6a-4101-877d-ccb6b1861bfd\"},\"DIds\":[{\"DT\":15,\"Id\":\"1407\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f0a51d7b-fc6a-4101-877d-ccb6b1861bfd\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // Last entry on this group's timestamp. The next entry is stamped about one
            // millisecond later (.4843272 to .4853275).
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.4843272-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1409\",\"DPkey\":\"a513b2e8-6ae1-4d11-b67e-4ca0d1a589b1\"},\"DIds\":[{\"DT\":15,\"Id\":\"1409\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"a513b2e8-6ae1-4d11-b67e-4ca0d1a589b1\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // Starts a group of three, 1413, 1414 and 1308, on one timestamp. In the first batch
            // these three sat inside a much longer group of eighteen.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.4853275-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1413\",\"DPkey\":\"8cdfc1bc-f033-42e1-b760-f64209d76271\"},\"DIds\":[{\"DT\":15,\"Id\":\"1413\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8cdfc1bc-f033-42e1-b760-f64209d76271\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1414 follows 1413 in both batches. The pair stays adjacent even though the grouping
            // by time differs.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.4853275-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1414\",\"DPkey\":\"86efee14-bde9-4de3-a45f-a536c90f1ba7\"},\"DIds\":[{\"DT\":15,\"Id\":\"1414\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"86efee14-bde9-4de3-a45f-a536c90f1ba7\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1308 is the only device outside the 14xx range in either batch. Its DPkey is reused
            // unchanged from its first-batch entry, like every other device's.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.4853275-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1308\",\"DPkey\":\"44a31f7d-9e94-40f3-a165-4b5f3ae19596\"},\"DIds\":[{\"DT\":15,\"Id\":\"1308\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"44a31f7d-9e94-40f3-a165-4b5f3ae19596\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // Starts a group of seven, 1415 through 1418, about 51 ms after the previous group
            // (.4853275 to .5363291). Apart from the gap after 1400, this is the largest step in
            // the batch.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5363291-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1415\",\"DPkey\":\"dcbf039c-cab8-4530-9223-40e241b12fa1\"},\"DIds\":[{\"DT\":15,\"Id\":\"1415\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"dcbf039c-cab8-4530-9223-40e241b12fa1\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1473, 1461, 1423 and 1456 follow 1415 in the same order as in the first batch.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5363291-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1473\",\"DPkey\":\"ed05c34c-6aac-4528-bbbd-71319309f86c\"},\"DIds\":[{\"DT\":15,\"Id\":\"1473\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ed05c34c-6aac-4528-bbbd-71319309f86c\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // Like every entry in both batches, this one has no GRP, DS, CD or CLD fields, which
            // the later session events carry. Only device identity, event codes and the UD string
            // reach the handler here.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5363291-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1461\",\"DPkey\":\"cf1b21e0-948e-492c-b3b5-6e018f6d05ec\"},\"DIds\":[{\"DT\":15,\"Id\":\"1461\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"cf1b21e0-948e-492c-b3b5-6e018f6d05ec\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // Like every native event, this timestamp has an explicit -04:00 offset, while the
            // session events below use Z or no suffix. 15:14 at -04:00 is 19:14 UTC, so this batch
            // still comes before the 19:15 Z setup events that follow it.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5363291-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1423\",\"DPkey\":\"c50a6a4c-4c0c-42f5-8f80-96e279dadbca\"},\"DIds\":[{\"DT\":15,\"Id\":\"1423\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c50a6a4c-4c0c-42f5-8f80-96e279dadbca\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1456 has the same neighbours as in the first batch: 1423 before it and 1417 after
            // it.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5363291-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1456\",\"DPkey\":\"fbac5142-fefa-49bf-ba7e-7640c39a396b\"},\"DIds\":[{\"DT\":15,\"Id\":\"1456\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fbac5142-fefa-49bf-ba7e-7640c39a396b\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1417 and 1418 are adjacent in both batches and close this seven-entry group.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5363291-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1417\",\"DPkey\":\"3cae0099-b8be-4a13-8086-9f5a01b7b889\"},\"DIds\":[{\"DT\":15,\"Id\":\"1417\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3cae0099-b8be-4a13-8086-9f5a01b7b889\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // Last of the seven. The next entry moves to a stamp about one millisecond later
            // (.5363291 to .5373319).
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5363291-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1418\",\"DPkey\":\"18338adf-e6b3-4e10-9bed-e7f69771a335\"},\"DIds\":[{\"DT\":15,\"Id\":\"1418\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"18338adf-e6b3-4e10-9bed-e7f69771a335\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // Starts a group of ten entries, 1420 through 1463, that share one timestamp.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5373319-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1420\",\"DPkey\":\"02864377-ec23-49de-b30d-13f14d46c5c4\"},\"DIds\":[{\"DT\":15,\"Id\":\"1420\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"02864377-ec23-49de-b30d-13f14d46c5c4\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1422, 1424 and 1453 keep their first-batch order. In the first batch, though, 1453
            // sat in a later timestamp group than the other two.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5373319-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1422\",\"DPkey\":\"f79a9059-841f-4199-bd6f-0a0c57e81682\"},\"DIds\":[{\"DT\":15,\"Id\":\"1422\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f79a9059-841f-4199-bd6f-0a0c57e81682\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1424 ends the run of devices that formed the first batch's third timestamp group.
            // From 1453 on, the order mostly follows that batch's fourth group.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5373319-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1424\",\"DPkey\":\"10a7328c-0b5c-498a-ac60-9b8bb20aebe5\"},\"DIds\":[{\"DT\":15,\"Id\":\"1424\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"10a7328c-0b5c-498a-ac60-9b8bb20aebe5\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1453, 1454, 1458 and 1462 match the first batch's fourth group in order. The first
            // difference in this stretch comes at 1466.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5373319-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1453\",\"DPkey\":\"77fa7849-3489-4b18-9939-ba1d08e5e9a8\"},\"DIds\":[{\"DT\":15,\"Id\":\"1453\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"77fa7849-3489-4b18-9939-ba1d08e5e9a8\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // The DIds entry again has DT 15, the same value used throughout the 15:10 batch.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5373319-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1454\",\"DPkey\":\"eec9475f-89e0-4b75-9b9a-4f8ac29673ca\"},\"DIds\":[{\"DT\":15,\"Id\":\"1454\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eec9475f-89e0-4b75-9b9a-4f8ac29673ca\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // Both CId.CId and DeviceCallid are empty, so nothing in this entry ties 1458 to any
            // call id that appears later.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5373319-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1458\",\"DPkey\":\"c97c8ae8-3306-4548-98f1-81b0f59b07e3\"},\"DIds\":[{\"DT\":15,\"Id\":\"1458\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c97c8ae8-3306-4548-98f1-81b0f59b07e3\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1462 precedes 1466 here, as it did in the first batch, even though the next two
            // entries swap.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5373319-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1462\",\"DPkey\":\"904f6b4a-e11c-449e-ace3-2fe238741bef\"},\"DIds\":[{\"DT\":15,\"Id\":\"1462\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"904f6b4a-e11c-449e-ace3-2fe238741bef\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1466 comes before 1463 here, the reverse of the first batch's 1463, 1466 order.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5373319-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1466\",\"DPkey\":\"7b2a56f9-8c5c-440f-af4d-b3432c704337\"},\"DIds\":[{\"DT\":15,\"Id\":\"1466\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7b2a56f9-8c5c-440f-af4d-b3432c704337\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // Last of the ten-entry group. The next group is about one millisecond later (.5373319
            // to .5383322).
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5373319-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1463\",\"DPkey\":\"962c2336-59da-488a-b400-3d794803f847\"},\"DIds\":[{\"DT\":15,\"Id\":\"1463\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"962c2336-59da-488a-b400-3d794803f847\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // Starts an eleven-entry group, 1467 through 1416, on one timestamp. In the first
            // batch these devices were spread across one group that also held 1421.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5383322-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1467\",\"DPkey\":\"c828f53c-bc09-4a2c-b6b5-3719e4308449\"},\"DIds\":[{\"DT\":15,\"Id\":\"1467\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c828f53c-bc09-4a2c-b6b5-3719e4308449\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1471 is followed by 1401 here, but by 1470 in the first batch.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5383322-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1471\",\"DPkey\":\"7c96badf-32e7-4e9f-aafc-b34eb2d684e8\"},\"DIds\":[{\"DT\":15,\"Id\":\"1471\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7c96badf-32e7-4e9f-aafc-b34eb2d684e8\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1401 has moved ahead of 1470 compared with the first batch, where it came after both
            // 1471 and 1470.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5383322-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1401\",\"DPkey\":\"bb002d1b-e247-49a3-b3d3-73bb6a90425e\"},\"DIds\":[{\"DT\":15,\"Id\":\"1401\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"bb002d1b-e247-49a3-b3d3-73bb6a90425e\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1470 keeps the same DPkey as its first-batch entry. Only its position relative to
            // 1401 differs.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5383322-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1470\",\"DPkey\":\"9b3446d8-5e29-4ed8-8b2d-4052f3a79f33\"},\"DIds\":[{\"DT\":15,\"Id\":\"1470\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9b3446d8-5e29-4ed8-8b2d-4052f3a79f33\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1459 is followed by 1408 here, while the first batch followed it with 1474.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5383322-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1459\",\"DPkey\":\"c07a8d00-6596-4bab-a498-2ead8b72f681\"},\"DIds\":[{\"DT\":15,\"Id\":\"1459\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c07a8d00-6596-4bab-a498-2ead8b72f681\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1408 precedes 1474, 1419 and 1404 here. In the first batch it came after 1474 and
            // 1404.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5383322-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1408\",\"DPkey\":\"458a870a-cfeb-41b7-97ae-d837c0a6fe86\"},\"DIds\":[{\"DT\":15,\"Id\":\"1408\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"458a870a-cfeb-41b7-97ae-d837c0a6fe86\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1474 now sits between 1408 and 1419.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5383322-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1474\",\"DPkey\":\"460e566a-43dc-4ecd-a1a4-f493806cf324\"},\"DIds\":[{\"DT\":15,\"Id\":\"1474\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"460e566a-43dc-4ecd-a1a4-f493806cf324\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1419 is now ahead of 1404 and 1412, while the first batch placed it after both.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5383322-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1419\",\"DPkey\":\"c62b279a-7a2b-49f5-81fa-f060ed04624e\"},\"DIds\":[{\"DT\":15,\"Id\":\"1419\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c62b279a-7a2b-49f5-81fa-f060ed04624e\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1404 follows 1419 here. In the first batch it directly followed 1474.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5383322-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1404\",\"DPkey\":\"58c8a6ad-a87e-4712-8102-86d42a61327c\"},\"DIds\":[{\"DT\":15,\"Id\":\"1404\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58c8a6ad-a87e-4712-8102-86d42a61327c\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1412 keeps 1404 as its predecessor, as it had in the first batch.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5383322-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1412\",\"DPkey\":\"a03cc79d-c331-4fbd-aee2-f00f0fd3d68c\"},\"DIds\":[{\"DT\":15,\"Id\":\"1412\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"a03cc79d-c331-4fbd-aee2-f00f0fd3d68c\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // Last of the eleven-entry group. In the first batch 1421 came before 1416 on the same
            // timestamp; here 1421 moves to the next timestamp.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5383322-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1416\",\"DPkey\":\"3d56d2e0-d7d3-4d69-ab12-441021ceda13\"},\"DIds\":[{\"DT\":15,\"Id\":\"1416\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3d56d2e0-d7d3-4d69-ab12-441021ceda13\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // Starts the final group of ten, 1421 through 1425, about one millisecond later. Its
            // order mixes the first batch's fourth and fifth groups.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5393294-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1421\",\"DPkey\":\"52208a04-e231-479c-8576-619121a299ae\"},\"DIds\":[{\"DT\":15,\"Id\":\"1421\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"52208a04-e231-479c-8576-619121a299ae\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1464 now precedes 1455, the device that opened the first batch's last group.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5393294-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1464\",\"DPkey\":\"71df21db-5787-4dde-8417-975eb7eeda6d\"},\"DIds\":[{\"DT\":15,\"Id\":\"1464\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"71df21db-5787-4dde-8417-975eb7eeda6d\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1455 follows 1464 instead of opening its group.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5393294-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1455\",\"DPkey\":\"b88e872b-73c4-4a5a-8837-3a2db422f8bc\"},\"DIds\":[{\"DT\":15,\"Id\":\"1455\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b88e872b-73c4-4a5a-8837-3a2db422f8bc\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1465 follows 1455 here. In the first batch 1464 sat between them.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5393294-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1465\",\"DPkey\":\"fc651f88-b70f-4355-9eea-810f0a1b89a5\"},\"DIds\":[{\"DT\":15,\"Id\":\"1465\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc651f88-b70f-4355-9eea-810f0a1b89a5\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1468 comes before 1457 and 1469 here. In the first batch it followed 1469.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5393294-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1468\",\"DPkey\":\"43b7d9f4-2559-4009-bf37-255a7c537910\"},\"DIds\":[{\"DT\":15,\"Id\":\"1468\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"43b7d9f4-2559-4009-bf37-255a7c537910\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1457 sits between 1468 and 1469 here.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5393294-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1457\",\"DPkey\":\"e453ef90-8849-47e0-a70f-02a96aa471f0\"},\"DIds\":[{\"DT\":15,\"Id\":\"1457\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e453ef90-8849-47e0-a70f-02a96aa471f0\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1469 follows 1457, a pair that the first batch separated with 1464 and 1465.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5393294-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1469\",\"DPkey\":\"cfa5b136-46cb-4885-8568-30f9160be9d2\"},\"DIds\":[{\"DT\":15,\"Id\":\"1469\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"cfa5b136-46cb-4885-8568-30f9160be9d2\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1472 keeps its first-batch successor group position but now follows 1469 directly.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5393294-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1472\",\"DPkey\":\"f92c538c-c0cc-4a95-ae11-b2a432f5f9ec\"},\"DIds\":[{\"DT\":15,\"Id\":\"1472\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f92c538c-c0cc-4a95-ae11-b2a432f5f9ec\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1410 comes before 1425 here, the reverse of the first batch.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5393294-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1410\",\"DPkey\":\"f66f4a05-4002-4dbb-bd68-65a417ca8dbe\"},\"DIds\":[{\"DT\":15,\"Id\":\"1410\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f66f4a05-4002-4dbb-bd68-65a417ca8dbe\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1425 is last on this group's timestamp.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5393294-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1425\",\"DPkey\":\"473f98e8-a8c1-4ed6-b05b-8cd8d93275d7\"},\"DIds\":[{\"DT\":15,\"Id\":\"1425\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"473f98e8-a8c1-4ed6-b05b-8cd8d93275d7\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // 1490 closes both batches and stands alone on its own timestamp here. After it, the
            // stream switches from native MonitorSet entries to non-native events that address
            // devices with sip: URIs.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:14:15.5403298-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"1490\",\"DPkey\":\"6feac921-7b95-49a0-b992-98de5e3add50\"},\"DIds\":[{\"DT\":15,\"Id\":\"1490\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"6feac921-7b95-49a0-b992-98de5e3add50\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);


            // First non-native event. It has no IsNative flag and a Z timestamp, and its DId is a
            // sip: URI for 1406 at the node's address instead of the bare "1406" the native events
            // use. The DPkey is fsAgent1's device key, which ties the two spellings to one device.
            // Unlike its ET 28 partner on the next line, it has no DIds array.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:15:28.8133298Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:1406@10.46.56.146\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // Same instant and DId as the line above but with ET 28. It adds a DIds entry with DT
            // 3 for 1406 and a GRP array holding one id. Each of the three agent devices gets such
            // an ET 22 / ET 28 pair, in the order the agents were bound.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:15:28.8133298Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:1406@10.46.56.146\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":3,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"a2d6c43a-8282-4f5c-9c00-6353ac093408\"]}", 2);
            // The 1405 pair comes about eleven seconds later (28.81 s to 39.99 s) with fsAgent2's
            // DPkey. Only the time, device and DPkey differ from the 1406 pair.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:15:39.9953298Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:1405@10.46.56.146\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // Its GRP holds a different id from the 1406 pair's ET 28. Each device's ET 28 carries
            // its own distinct single-entry GRP.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:15:39.9953298Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:1405@10.46.56.146\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":3,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"857a6539-355c-4f39-80bd-acb9d4bc3ba8\"]}", 2);
            // The 1402 pair follows about twelve seconds after 1405's (39.99 s to 51.79 s) and
            // completes the three agent devices. No other device in the stream gets such a pair.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:15:51.7863298Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:1402@10.46.56.146\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // Last setup event before the first checkpoint. Its GRP id differs from both earlier
            // ones.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:15:51.7863298Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:1402@10.46.56.146\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"DIds\":[{\"DT\":3,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"2b69c355-7245-4f1d-b608-4cc54d83f2ab\"]}", 2);

            // First checkpoint. Every event so far has an empty CId.CId, so no call id has
            // appeared yet, and all three agents must report Idle. GetOverridingState is called
            // twice per line, once for the comparison and once as the message argument.
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Idle, "Agent1 should be Idle but is {0}", fsAgent1.GetOverridingState());
            // Same check for fsAgent2 on 1405. A non-Idle state here could only come from the
            // monitor batches and the setup pairs above.
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.Idle, "Agent2 should be Idle but is {0}", fsAgent2.GetOverridingState());
            // fsAgent3's check. At this checkpoint only states are asserted, not inbox counts.
            Assert.IsTrue(fsAgent3.GetOverridingState() == AgentStates.Idle, "Agent3 should be Idle but is {0}", fsAgent3.GetOverridingState());

            // Opens the global call id that every non-native call event below, up to the ET 47
            // one, carries in CLD.GCId. DIds lists 1405 with DT 8 and that id as DeviceCallid, and
            // 1406 with DT 3 and no DeviceCallid key at all. DId uses the sip: spelling of 1406,
            // like the setup pairs.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:16:08.8463298Z\",\"ET\":9,\"Cause\":64,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"sip:1406@10.46.56.146\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":8,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":3,\"Id\":\"1406\",\"CLID\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"\",\"SS\":3}", 2);


            /*
            * Events at 15:17:09.757, SIP Conversation: 5, SessionType: Outbound 
            */

            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:09.756\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"Jane05 Doe\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":5,\"Id\":\"1406\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":15,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":9,\"Id\":\"1406\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.146\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.148\"}", 2);


            /*
            * Events at 15:17:09.936, SIP Conversation: 5, SessionType: Outbound 
            */

            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:09.936\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"Jane05 Doe\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":5,\"Id\":\"1406\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":15,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":9,\"Id\":\"1406\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.146\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.148\"}", 2);


            /*
            * Events at 15:17:10.083764, SIP Conversation: 8, SessionType: Crosslink 
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:17:10.0837643-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"70556\"},\"CId\":{\"CId\":\"70556\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":5,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":3,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":4,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"70556\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);


            /*
            * Events at 15:17:12.575, SIP Conversation: 5, SessionType: Outbound 
            */

            InjectConversationEvent("{\"IgnoreEvent\":true,\"T\":\"2019-09-26T19:17:12.575\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"Jane05 Doe\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":5,\"Id\":\"1406\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":15,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":9,\"Id\":\"1406\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.146\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.148\"}", 2);



            /*  Event at 15:17:12.7069712  EventType is ActiveTalk and AddressTo 1406, From 1406, Duration 1. CallKeyHigh 70556 CallKeyLow 20361
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:17:12.7069712-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"70556\"},\"CId\":{\"CId\":\"70556\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":9,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":5,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":4,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"}],\"FSCId\":\"70556\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);


            /*
            * Events at 15:17:13.027999, SIP Conversation: 3, SessionType: Outbound 
            */

            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0209965Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUriEmbedded />\"}],\"SS\":3}", 2);
            // Each ET 36 event carries one CallDetail field as a small XML fragment in MI[0].CT.
            // DId and the single DIds Id are both set to the global call id, not to a device.
            // Twenty-six such events, a few milliseconds apart, deliver one field each; the first
            // gap, from the event above to this one, is about 42 ms.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0630015Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HistoryUrl />\"}],\"SS\":3}", 2);
            // PhoneNumber carries 1406, fsAgent1's device, the same value that PFANI and ANI carry
            // further down.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0640003Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>1406</PhoneNumber>\"}],\"SS\":3}", 2);
            // The \\\" in the C# literal becomes \" in the JSON text, so after JSON parsing the
            // XML declaration keeps its quoted attribute values. TicketId here repeats the global
            // call id.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0650007Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>2573a888-9d7f-48c2-a0ca-3410dccff5fc</TicketId>\"}],\"SS\":3}", 2);
            // PortDN is an empty element. Only nine of the twenty-six fields carry text:
            // PhoneNumber, TicketId, GlobalCallId, PFANI, ANI, PFDNIS, DNIS, PFCALLERNAME and
            // CallerName.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.066001Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PortDN />\"}],\"SS\":3}", 2);
            // CollectedDigits and OutboundCallType arrive as two separate events with the same
            // timestamp (13.0670006), each holding one field.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0670006Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CollectedDigits />\"}],\"SS\":3}", 2);
            // Each event in this run repeats the full CLD, CId and DIds envelope around its single
            // MI entry. Dropping or reordering one of them changes only that field's delivery.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0670006Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><OutboundCallType />\"}],\"SS\":3}", 2);
            // GlobalCallId repeats the value this event already uses as GCId, CId.CId, DId and
            // DIds Id. TicketId carried the same value four events earlier.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0679998Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>2573a888-9d7f-48c2-a0ca-3410dccff5fc</GlobalCallId>\"}],\"SS\":3}", 2);
            // Redirect and MobilePhoneNumber share one timestamp. Like the other empty fields,
            // they are written as self-closing tags.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.068999Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Redirect />\"}],\"SS\":3}", 2);
            // Cause 80 and SS 3 are the same on every event in this run, so only the MI content
            // and the timestamp vary.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.068999Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><MobilePhoneNumber />\"}],\"SS\":3}", 2);
            // Email is empty and shares its timestamp with the PFANI event that follows.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0699997Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Email />\"}],\"SS\":3}", 2);
            // PFANI and ANI both carry 1406, and PFDNIS and DNIS carry 1405. Together they name
            // both devices of the first call as bare device Ids rather than sip: URIs.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0699997Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>1406</PFANI>\"}],\"SS\":3}", 2);
            // ANI repeats PFANI's 1406 about two milliseconds later (13.0699997 to 13.0720013).
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0720013Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>1406</ANI>\"}],\"SS\":3}", 2);
            // TargetUri is empty, as TargetUriEmbedded was at the start of the run.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0730008Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUri />\"}],\"SS\":3}", 2);
            // PreviewUrl is empty and shares TargetUri's timestamp.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0730008Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PreviewUrl />\"}],\"SS\":3}", 2);
            // PFDNIS gives 1405, fsAgent2's device. The ET 21 event after this run lists 1405 with
            // DT 5 and the CLID "Outbound Call".
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0740004Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>1405</PFDNIS>\"}],\"SS\":3}", 2);
            // DNIS repeats 1405 about eight milliseconds after PFDNIS (13.0740004 to 13.0820084).
            // That is the largest step in the run after the opening 42 ms gap.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0820084Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>1405</DNIS>\"}],\"SS\":3}", 2);
            // membership is empty, and unlike the other tags it is lower-case. XML element names
            // are case-sensitive, so this spelling has to match whatever reads it exactly.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.083021Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><membership />\"}],\"SS\":3}", 2);
            // ScreenPopOnRinging is empty and shares its timestamp with the PFCALLERNAME event
            // that follows.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0840009Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ScreenPopOnRinging />\"}],\"SS\":3}", 2);
            // PFCALLERNAME carries a person-name string. The next ET 21 event puts the same string
            // in the CLID of 1406's DT 4 entry, where the earlier 1406 session events had a
            // different name.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0840009Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>John06 Roe</PFCALLERNAME>\"}],\"SS\":3}", 2);
            // CallerName repeats PFCALLERNAME's value with the same timestamp. The same
            // plain-after-PF pattern appears with ANI after PFANI and DNIS after PFDNIS.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0850017Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>John06 Roe</CallerName>\"}],\"SS\":3}", 2);
            // CallbackTimeReceived is empty.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0850017Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackTimeReceived />\"}],\"SS\":3}", 2);
            // HuntGroup is sent as an empty element, so no hunt group value reaches the call
            // detail in this recording.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0859989Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HuntGroup />\"}],\"SS\":3}", 2);
            // CallbackPreferredDateTime is empty and shares its timestamp with
            // SecondaryGlobalCallId.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0869984Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackPreferredDateTime />\"}],\"SS\":3}", 2);
            // SecondaryGlobalCallId is empty, while GlobalCallId above holds the global id.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.0869984Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><SecondaryGlobalCallId />\"}],\"SS\":3}", 2);
            // PrimaryGlobalCallId, the last field of the run, is empty too. The next event comes
            // about 1.5 s later (13.088 to 14.576) and starts a second session with a new CId
            // under the same GCId.
            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:13.088Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"DIds\":[{\"DT\":3,\"Id\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PrimaryGlobalCallId />\"}],\"SS\":3}", 2);



            /*
            * Events at 15:17:14.576, SIP Conversation: 7, SessionType: Outbound 
            */

            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:14.576\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"ae85551f-a790-41fb-817f-786780aa8149\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"John06 Roe\",\"DeviceCallid\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":5,\"Id\":\"1405\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"ae85551f-a790-41fb-817f-786780aa8149\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":15,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":9,\"Id\":\"1405\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.146\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.148\"}", 2);


            /*
            * Events at 15:17:14.816, SIP Conversation: 7, SessionType: Outbound 
            */

            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:14.816\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"ae85551f-a790-41fb-817f-786780aa8149\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"John06 Roe\",\"DeviceCallid\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":5,\"Id\":\"1405\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"ae85551f-a790-41fb-817f-786780aa8149\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":15,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":9,\"Id\":\"1405\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.146\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.148\"}", 2);



            /*  Event at 15:17:14.9268782  EventType is RemoteConnectionCreated and AddressTo 1405, From 1406 TicketId: . CallKeyHigh 70471 CallKeyLow 29185
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:17:14.9268782-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"70471\"},\"CId\":{\"CId\":\"70471\",\"DId\":\"1405\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":5,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":3,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"70471\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*
            * Events at 15:17:15.876, SIP Conversation: 7, SessionType: Outbound 
            */

            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:15.876\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"ae85551f-a790-41fb-817f-786780aa8149\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"John06 Roe\",\"DeviceCallid\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":5,\"Id\":\"1405\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"ae85551f-a790-41fb-817f-786780aa8149\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":15,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":9,\"Id\":\"1405\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.146\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.148\"}", 2);


            /*
            * Events at 15:17:15.896, SIP Conversation: 8, SessionType: Outbound 
            */

            InjectConversationEvent("{\"T\":\"2019-09-26T19:17:15.896\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"ae85551f-a790-41fb-817f-786780aa8149\",\"DId\":\"1405\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":5,\"Id\":\"1405\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"ae85551f-a790-41fb-817f-786780aa8149\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":15,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":9,\"Id\":\"1405\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"ae85551f-a790-41fb-817f-786780aa8149\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"}],\"DS\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.146\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"BridgeBId\":\"ae85551f-a790-41fb-817f-786780aa8149\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.148\"}", 2);
            // Second checkpoint, after the ET 46 event that names the global call id as BridgeAId
            // and the 1405 leg's CId as BridgeBId. fsAgent1 on 1406 must be Outbound.
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Outbound, "Agent1 should be Outbound but is {0}", fsAgent1.GetOverridingState());
            // Exactly one inbox item must be on 1406. Before this point the non-native events used
            // two CId values and the native ones used two more (70556 and 70471), yet only one
            // item is expected.
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 1, "Agent1 should have1 inbox item but has {0}", fsAgent1.Inbox.Items.Count);
            // The item must be in InboxItemState.Outbound, with fsAgent2's name and LineUri passed
            // first and fsAgent1's second. fsAgent2's own item below is checked with the same pair
            // order.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], jaltaRen.Interfaces.InboxItemState.Outbound, fsAgent2.Name, fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri) ;

            // fsAgent2 on 1405 must be NonACDOutbound, a different state from fsAgent1's Outbound
            // on the same call.
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.NonACDOutbound, "Agent2 should be NonACD but is {0}", fsAgent2.GetOverridingState());
            // Exactly one inbox item on 1405, as on 1406.
            Assert.IsTrue(fsAgent2.Inbox.Items.Count == 1, "Agent2 should have 1 inbox item but has {0}", fsAgent2.Inbox.Items.Count);
            // The item is NonACDInboundTalking. The two ends of one call are checked in different
            // item states, while the name and LineUri pairs match fsAgent1's item exactly.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], jaltaRen.Interfaces.InboxItemState.NonACDInboundTalking, fsAgent2.Name, fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri);



            /*
            * Events at 15:17:16.033456, SIP Conversation: 7, SessionType: Outbound 
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:17:16.0357973-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"70471\"},\"CId\":{\"CId\":\"70471\",\"DId\":\"1405\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":9,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":5,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"70471\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);


            /*
            * Events at 15:18:40.673, SIP Conversation: 7, SessionType: Outbound 
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:18:40.6781212-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"70556\"},\"CId\":{\"CId\":\"70556\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":10,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"70556\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);
            // Same ET, Cause, CId.CId and timestamp as the event just above. The only difference
            // is that CId.DId and DPkey point to 1405, while DIds still lists only 1406 with DT
            // 10.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:18:40.6781212-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"70556\"},\"CId\":{\"CId\":\"70556\",\"DId\":\"1405\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":10,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"70556\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);



            /*
            * Events at 15:18:45.2194066, SIP Conversation: 7, SessionType: Transfer 
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:18:45.2194066-04:00\",\"ET\":14,\"Cause\":80,\"CLD\":{\"GCId\":\"69268\"},\"CId\":{\"CId\":\"69268\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":15,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"69268\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*  Event at 15:18:45.2234108  EventType is ConferenceRequest and AddressTo 1406, From 1402
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:18:45.2234108-04:00\",\"ET\":11,\"Cause\":131,\"CLD\":{\"GCId\":\"69268\"},\"CId\":{\"CId\":\"69268\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":5,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"}],\"FSCId\":\"69268\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);


            /*  Event at 15:18:45.4184259  EventType is RemoteConnectionCreated and AddressTo 1402, From 1406 TicketId: . CallKeyHigh 69012 CallKeyLow 6769
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:18:45.4184259-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"69012\"},\"CId\":{\"CId\":\"69012\",\"DId\":\"1402\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"DIds\":[{\"DT\":5,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":3,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"69012\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            /*
            * Events at 15:18:45.519687, SIP Conversation: 10, SessionType: Transfer 
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:18:45.519687-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"69268\"},\"CId\":{\"CId\":\"69268\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":5,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":3,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"69268\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);



            // Third checkpoint, after the native events for 69268 (1406 with 1402) and 69012 (1402
            // with 1406). fsAgent1 must still be Outbound even though it now has a second call.
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Outbound, "Agent1 should be OutboundHold but is {0}", fsAgent1.GetOverridingState());
            // Two inbox items on 1406. The next two assertions show the first call staying at
            // index 0 and the 1402 call appended at index 1.
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 2, "Agent1 should have 2 inbox item but has {0}", fsAgent1.Inbox.Items.Count);
            // The first item has moved from Outbound to OutboundConsult and keeps the
            // fsAgent2-then-fsAgent1 name and LineUri pair.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], jaltaRen.Interfaces.InboxItemState.OutboundConsult, fsAgent2.Name, fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri);
            // Index 1 is the new call, in Outbound state, with fsAgent3's name and LineUri first
            // and fsAgent1's second.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[1], jaltaRen.Interfaces.InboxItemState.Outbound, fsAgent3.Name, fsAgent3.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri);

            // fsAgent2 must move from NonACDOutbound to NonACDOutboundHold. Since the last
            // checkpoint, the only events addressing 1405 are the 70471 ET 6 and the second 70556
            // ET 8.
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.NonACDOutboundHold, "Agent2 should be NonACDHold but is {0}", fsAgent2.GetOverridingState());
            // Still exactly one item on 1405.
            Assert.IsTrue(fsAgent2.Inbox.Items.Count == 1, "Agent2 should have 1 inbox item but has {0}", fsAgent2.Inbox.Items.Count);
            // That item changes from NonACDInboundTalking to NonACDConsultOutbound, with the pair
            // order unchanged.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], jaltaRen.Interfaces.InboxItemState.NonACDConsultOutbound, fsAgent2.Name, fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri);

            // fsAgent3 on 1402 must be NonACD after the 69012 and 69268 ET 4 events, which list
            // 1402 with DT 5 and DT 3 and list 1406 with DT 4.
            Assert.IsTrue(fsAgent3.GetOverridingState() == AgentStates.NonACD, "Agent1 should be NonACD but is {0}", fsAgent3.GetOverridingState());
            // Exactly one item on 1402, although two native call ids, 69268 and 69012, both
            // involve 1402.
            Assert.IsTrue(fsAgent3.Inbox.Items.Count == 1, "Agent1 should have1 inbox item but has {0}", fsAgent3.Inbox.Items.Count);
            // The item is NonACDInbound, not the Talking variant 1405 had at the previous
            // checkpoint. fsAgent3's pair comes first and fsAgent1's second.
            Helper.AssertInboxItem(fsAgent3.Inbox.Items[0], jaltaRen.Interfaces.InboxItemState.NonACDInbound, fsAgent3.Name, fsAgent3.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri);



            /*
            * Events at 15:18:48.651781, SIP Conversation: 7, SessionType: Transfer 
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:18:48.6517817-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"69268\"},\"CId\":{\"CId\":\"69268\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":5,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"69268\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // The ET 1 for 69268 just above has an empty Id in its DT 2 entry; this one repeats it
            // with Id 1406 and its DevicePkey. The same empty-then-filled pair is replayed for
            // 69012, 70471 and 70609 below.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:18:48.6527836-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"69268\"},\"CId\":{\"CId\":\"69268\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":5,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":2,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"69268\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);


            /*
            * Events at 15:18:48.7508085, SIP Conversation: 10, SessionType: Transfer 
            */


            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:18:48.6527836-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"69012\"},\"CId\":{\"CId\":\"69012\",\"DId\":\"1402\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"DIds\":[{\"DT\":5,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"69012\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // Filled-Id half of the 69012 pair. Its empty half shares a timestamp with the filled
            // 69268 event but has a different CId.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:18:48.7507913-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"69012\"},\"CId\":{\"CId\":\"69012\",\"DId\":\"1402\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"DIds\":[{\"DT\":5,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":2,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"}],\"FSCId\":\"69012\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);


            /*
            * Events at 15:18:48.8019652, SIP Conversation: 10, SessionType: Transfer 
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:18:48.7507913-04:00\",\"ET\":4,\"Cause\":116,\"CLD\":{\"GCId\":\"70609\"},\"CId\":{\"CId\":\"70609\",\"DId\":\"1402\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"DIds\":[{\"DT\":5,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":3,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":4,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":6,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"70609\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // ET 1 for 70556, the native call of the first 1406 session. It arrives only in the
            // filled-Id form; no empty-Id event precedes it. It comes after the 70609 ET 4 that
            // lists 1402, 1405 and, with DT 6, 1406.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:18:48.8517989-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"70556\"},\"CId\":{\"CId\":\"70556\",\"DId\":\"1406\",\"DPkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},\"DIds\":[{\"DT\":5,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":2,\"Id\":\"1406\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"}],\"FSCId\":\"70556\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);


            /*
            * Events at 15:18:53.0910783, SIP Conversation: 7, SessionType: Transfer 
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:18:53.0910783-04:00\",\"ET\":6,\"Cause\":116,\"CLD\":{\"GCId\":\"70609\"},\"CId\":{\"CId\":\"70609\",\"DId\":\"1402\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"DIds\":[{\"DT\":9,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":5,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":4,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"}],\"FSCId\":\"70609\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);



            // Fourth checkpoint, after 70609's ET 6 that pairs 1402 with 1405. fsAgent1 must be
            // Idle.
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Idle, "Agent1 should be Idle but is {0}", fsAgent1.GetOverridingState());
            // Both of fsAgent1's earlier items must be gone, leaving zero.
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 0, "Agent1 should have 0 inbox item but has {0}", fsAgent1.Inbox.Items.Count);

            // fsAgent2 must now be Outbound, the state fsAgent1 held earlier, instead of either
            // NonACD state it had at the two previous checkpoints.
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.Outbound, "Agent2 should be NonACD but is {0}", fsAgent2.GetOverridingState());
            // Exactly one item on 1405, the same count as at both earlier checkpoints.
            Assert.IsTrue(fsAgent2.Inbox.Items.Count == 1, "Agent2 should have 1 inbox item but has {0}", fsAgent2.Inbox.Items.Count);
            // The item is Outbound with fsAgent3's pair first and fsAgent2's second. fsAgent1 no
            // longer appears in any asserted pair.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], jaltaRen.Interfaces.InboxItemState.Outbound, fsAgent3.Name, fsAgent3.Employee.LineUri, fsAgent2.Name, fsAgent2.Employee.LineUri);

            // fsAgent3 must be NonACDOutbound, the state fsAgent2 had at the second checkpoint.
            Assert.IsTrue(fsAgent3.GetOverridingState() == AgentStates.NonACDOutbound, "Agent1 should be NonACD but is {0}", fsAgent3.GetOverridingState());
            // Exactly one item on 1402, unchanged from the third checkpoint.
            Assert.IsTrue(fsAgent3.Inbox.Items.Count == 1, "Agent1 should have1 inbox item but has {0}", fsAgent3.Inbox.Items.Count);
            // The item is NonACDInboundTalking with the same fsAgent3-then-fsAgent2 pair as
            // fsAgent2's item. This mirrors the second checkpoint, with 1402 in 1405's place and
            // 1405 in 1406's.
            Helper.AssertInboxItem(fsAgent3.Inbox.Items[0], jaltaRen.Interfaces.InboxItemState.NonACDInboundTalking, fsAgent3.Name, fsAgent3.Employee.LineUri, fsAgent2.Name, fsAgent2.Employee.LineUri);



            /*
            * Events at 15:20:38.915, SIP Conversation: 12, SessionType: Outbound 
            */

            InjectConversationEvent("{\"T\":\"2019-09-26T19:20:38.915\",\"ET\":47,\"Cause\":81,\"CLD\":{\"GCId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\"},\"CId\":{\"CId\":\"ae85551f-a790-41fb-817f-786780aa8149\",\"DId\":\"1405\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":4,\"Id\":\"1406\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"DevicePkey\":\"0a601e05-4e17-4486-a33b-ab35190d9cfd\"},{\"DT\":5,\"Id\":\"1405\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"ae85551f-a790-41fb-817f-786780aa8149\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":15,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":9,\"Id\":\"1405\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"ae85551f-a790-41fb-817f-786780aa8149\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.146\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"2573a888-9d7f-48c2-a0ca-3410dccff5fc\",\"BridgeBId\":\"ae85551f-a790-41fb-817f-786780aa8149\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.148\"}", 2);
            // Follows the non-native ET 47 with DS 5 on the bridged 1405 session. This is the
            // empty-Id ET 1 for 70471; its filled-Id partner comes next with the identical
            // timestamp.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:20:39.0191647-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"70471\"},\"CId\":{\"CId\":\"70471\",\"DId\":\"1405\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":5,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"70471\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);


            /*
            * Events at 15:20:39.1213018, SIP Conversation: 12, SessionType: Outbound 
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:20:39.0191647-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"70471\"},\"CId\":{\"CId\":\"70471\",\"DId\":\"1405\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":5,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":2,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"}],\"FSCId\":\"70471\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);


            /*
            * Events at 15:20:39.1213018, SIP Conversation: 10, SessionType: Transfer 
            */

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:20:39.0191647-04:00\",\"ET\":1,\"Cause\":116,\"CLD\":{\"GCId\":\"70609\"},\"CId\":{\"CId\":\"70609\",\"DId\":\"1402\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"DIds\":[{\"DT\":5,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"70609\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);

            // Filled-Id half of the 70609 pair, about 101 ms after the empty half (39.0191647 to
            // 39.1201719). Two non-native ET 1 Cause 123 events follow, one for the 1405 session's
            // CId and one for 70609; the second has a DIds entry with no Id or DevicePkey keys at
            // all.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-26T15:20:39.1201719-04:00\",\"ET\":1,\"Cause\":116,\"CLD\":{\"GCId\":\"70609\"},\"CId\":{\"CId\":\"70609\",\"DId\":\"1402\",\"DPkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},\"DIds\":[{\"DT\":5,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"},{\"DT\":2,\"Id\":\"1402\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"05322d75-6688-40dc-a6ec-92985915419b\"}],\"FSCId\":\"70609\",\"OIP\":\"10.46.56.146\",\"MT\":8,\"SS\":3}", 2);


            /*
            * Events at 15:20:41.8841719, SIP Conversation: 12, SessionType: Transfer 
            */

            InjectConversationEvent("{\"T\":\"2019-09-26T19:20:41.8841719Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"ae85551f-a790-41fb-817f-786780aa8149\"},\"CId\":{\"CId\":\"ae85551f-a790-41fb-817f-786780aa8149\",\"DId\":\"sip:1405@10.46.56.146\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":5,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":5,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"}],\"FSCId\":\"ae85551f-a790-41fb-817f-786780aa8149\",\"SS\":3}", 2);


            /*
            * Events at 15:21:14.008272, SIP Conversation: 12, SessionType: Transfer 
            */

            InjectConversationEvent("{\"T\":\"2019-09-26T19:21:14.0081719Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"70609\"},\"CId\":{\"CId\":\"70609\",\"DId\":\"sip:1405@10.46.56.146\",\"DPkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},\"DIds\":[{\"DT\":5,\"Id\":\"1405\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e24cfaa3-95c3-47d4-9eaf-cfb193fe69de\"},{\"DT\":5,\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}", 2);



            /*
            * Events at 15:26:14.124, SIP Conversation: 0, SessionType: Unknown 
            */

            InjectConversationEvent("{\"T\":\"2019-09-26T19:26:14.1245707Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.46.56.146\"},\"SS\":3}", 2);




            /*
            * Events at 15:31:14.198857, SIP Conversation: 0, SessionType: Unknown 
            */

            InjectConversationEvent("{\"T\":\"2019-09-26T19:31:14.1988071Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.46.56.146\"},\"SS\":3}", 2);

            // Final checkpoint, after two ET 37 events five minutes apart that carry only the
            // node's address as DId, with no DIds and no call id. All three agents must be Idle.
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Idle, "Agent1 should be Idle but is {0}", fsAgent1.GetOverridingState());
            // fsAgent2 must be back to Idle, after holding Outbound at the fourth checkpoint.
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.Idle, "Agent2 should be Idle but is {0}", fsAgent2.GetOverridingState());
            // fsAgent3 must be Idle, after holding NonACDOutbound at the fourth checkpoint.
            Assert.IsTrue(fsAgent3.GetOverridingState() == AgentStates.Idle, "Agent3 should be Idle but is {0}", fsAgent3.GetOverridingState());
            // The remaining three assertions check Inbox.Items.Count against zero rather than
            // state. fsAgent1 had already reached zero at the fourth checkpoint.
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 0, "Agent1 should be Idle but is {0}", fsAgent1.Inbox.Items.Count);
            // fsAgent2's single Outbound item from the fourth checkpoint must be gone.
            Assert.IsTrue(fsAgent2.Inbox.Items.Count == 0, "Agent2 should be Idle but is {0}", fsAgent2.Inbox.Items.Count);
            // fsAgent3's single NonACDInboundTalking item must be gone too, so every inbox the
            // test checks ends empty.
            Assert.IsTrue(fsAgent3.Inbox.Items.Count == 0, "Agent3 should be Idle but is {0}", fsAgent3.Inbox.Items.Count);
        }

    }
}
