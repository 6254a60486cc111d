using System;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {

        /// <summary>
        /// This replays one internal call from the queue through answer, talk and work timer, with
        /// the account code arriving during the timer. It then checks the agent, queue,
        /// account-code, agent-by-queue and spectrum figures for the 12:30 local interval.
        /// </summary>
        [Test]
        public void AnsACDWithCodeDuringTimerDataTests()
        {
            // The in-house configuration must be set up before any event is injected, since it
            // provides fsAgent1, fsQueue1 and fsClasscode, which the asserts compare against.
            this.SetupInhouseConfig();
            // These first events carry empty call ids, and the two devices named in them are
            // joined to groups by the GRP events two lines down. That puts agent 3025 in a group
            // before any call arrives, so later ACD figures can be charged to it.
            InjectConversationEvent("{\"T\":\"2018-02-05T05:00:00.072817Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T05:00:00.1748849Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:17:14.0891953Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e1008140-2e7d-43cf-bb16-add9f58b207c\"]}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:22:31.812Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e60aae46-ee8d-44f2-a39b-2314d9855862\"]}", 2);
            // Native events use a -05:00 offset, while most other events are in UTC. Keeping both
            // forms in the replay checks that the engine lines them up in one time base.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-05T09:36:50.4042557-05:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"3006\",\"DPkey\":\"9847c3d9-8631-4396-820c-b34afb0a257d\"},\"DIds\":[{\"DT\":15,\"Id\":\"3006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9847c3d9-8631-4396-820c-b34afb0a257d\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-05T09:36:52.9413111-05:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"3007\",\"DPkey\":\"3f1b865d-a3e2-4b33-a635-22b64fbddf43\"},\"DIds\":[{\"DT\":15,\"Id\":\"3007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f1b865d-a3e2-4b33-a635-22b64fbddf43\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-05T09:36:52.9413111-05:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-05T09:36:52.9413111-05:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"3003\",\"DPkey\":\"6ebecdd3-3702-4846-927a-e34ffddf67f1\"},\"DIds\":[{\"DT\":15,\"Id\":\"3003\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"6ebecdd3-3702-4846-927a-e34ffddf67f1\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-05T09:36:52.9423109-05:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":15,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-05T11:11:41.0989623-05:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"3006\",\"DPkey\":\"9847c3d9-8631-4396-820c-b34afb0a257d\"},\"DIds\":[{\"DT\":15,\"Id\":\"3006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9847c3d9-8631-4396-820c-b34afb0a257d\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-05T11:11:44.2781465-05:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"3007\",\"DPkey\":\"3f1b865d-a3e2-4b33-a635-22b64fbddf43\"},\"DIds\":[{\"DT\":15,\"Id\":\"3007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f1b865d-a3e2-4b33-a635-22b64fbddf43\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-05T11:11:44.2781465-05:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-05T11:11:44.2781465-05:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":15,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-05T11:11:44.2781465-05:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"3003\",\"DPkey\":\"6ebecdd3-3702-4846-927a-e34ffddf67f1\"},\"DIds\":[{\"DT\":15,\"Id\":\"3003\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"6ebecdd3-3702-4846-927a-e34ffddf67f1\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-05T11:38:38.1418968-05:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"3007\",\"DPkey\":\"3f1b865d-a3e2-4b33-a635-22b64fbddf43\"},\"DIds\":[{\"DT\":15,\"Id\":\"3007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f1b865d-a3e2-4b33-a635-22b64fbddf43\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-05T11:38:39.551567-05:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"3006\",\"DPkey\":\"9847c3d9-8631-4396-820c-b34afb0a257d\"},\"DIds\":[{\"DT\":15,\"Id\":\"3006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9847c3d9-8631-4396-820c-b34afb0a257d\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-05T11:38:39.6027451-05:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-05T11:38:39.6027451-05:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"3003\",\"DPkey\":\"6ebecdd3-3702-4846-927a-e34ffddf67f1\"},\"DIds\":[{\"DT\":15,\"Id\":\"3003\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"6ebecdd3-3702-4846-927a-e34ffddf67f1\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-05T11:38:39.6027451-05:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":15,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // This event and the one near the end carry only the host address and no call id. They
            // bracket the call without adding to any call count.
            InjectConversationEvent("{\"T\":\"2018-02-05T17:15:12.3351953Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            // The call's set-up events share the global id 421b4f83 and all come before the queue
            // event. The call-detail events that follow attach caller data to that same id.
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:22.016\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:22.016\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:22.036\",\"Cause\":77,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:22.578547Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54</GlobalCallId>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:22.5925571Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>2998</PFANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:22.5935577Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>2998</ANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:22.5935577Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>2998</PhoneNumber>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:22.5935577Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9912000</PFDNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:22.59656Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9912000</DNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:22.59656Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54</TicketId>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:22.59656Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>K.MiVCR</PFCALLERNAME>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:22.59656Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>K.MiVCR</CallerName>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:23.34556Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
            // This event belongs to a separate call id that never reaches the queue or the agent.
            // Queue Offered must still be 1, so this id must not be counted against 8021.
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:23.3350931Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf2f793-d2b9-46b9-9614-c3f5b5845b02\"},\"CId\":{\"CId\":\"bcf2f793-d2b9-46b9-9614-c3f5b5845b02\",\"DId\":\"bcf2f793-d2b9-46b9-9614-c3f5b5845b02\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf2f793-d2b9-46b9-9614-c3f5b5845b02\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>bcf2f793-d2b9-46b9-9614-c3f5b5845b02</TicketId>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:24.277\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:24.277\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:24.516\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            // The call enters queue 8021 here, and this is the first event that carries IsACD. The
            // queue Offered count of 1 and all later time-to-answer figures are tied to this call
            // id.
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:24.516\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:25.016Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:30.775Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"FSCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:31.777Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"1\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e1008140-2e7d-43cf-bb16-add9f58b207c\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:32.278Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:32.577\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"24be8677-398a-4045-986f-a772f83d644c\",\"DId\":\"2998\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"24be8677-398a-4045-986f-a772f83d644c\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:32.736\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"24be8677-398a-4045-986f-a772f83d644c\",\"DId\":\"2998\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Alex Morgan 3025\",\"DeviceCallid\":\"24be8677-398a-4045-986f-a772f83d644c\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Alex Morgan 3025\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            // This native event refers to the call by a short numeric id rather than the global
            // id. The engine has to match it to the same device key, ab86c58e, to join it to the
            // ACD call.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-05T12:31:32.8280937-05:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"14352\"},\"CId\":{\"CId\":\"14352\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"14352\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:34.577\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"24be8677-398a-4045-986f-a772f83d644c\",\"DId\":\"2998\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Alex Morgan 3025\",\"DeviceCallid\":\"24be8677-398a-4045-986f-a772f83d644c\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Alex Morgan 3025\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            // Talk is counted from around here. Its stamp of 17:31:34.597 and the 17:33:46.159
            // hang-up give the 132 seconds checked as handle time.
            InjectConversationEvent("{\"T\":\"2018-02-05T17:31:34.597\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"24be8677-398a-4045-986f-a772f83d644c\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"Alex Morgan 3025\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"24be8677-398a-4045-986f-a772f83d644c\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"24be8677-398a-4045-986f-a772f83d644c\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"BridgeBId\":\"24be8677-398a-4045-986f-a772f83d644c\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-05T12:31:34.6415808-05:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"14352\"},\"CId\":{\"CId\":\"14352\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"14352\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:33:45.657\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"24be8677-398a-4045-986f-a772f83d644c\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"Alex Morgan 3025\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"24be8677-398a-4045-916c-a772f83d644c\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"24be8677-398a-4045-986f-a772f83d644c\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"BridgeBId\":\"24be8677-398a-4045-986f-a772f83d644c\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            // Three ET 1 events follow with the same stamp: one for the original call id and two
            // for the agent leg, one with an empty FSCId. Every call the engine tracks must get a
            // closing event, or the IsAllCallsFinished check at the end fails.
            InjectConversationEvent("{\"T\":\"2018-02-05T17:33:46.159Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:33:46.159Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"24be8677-398a-4045-986f-a772f83d644c\"},\"CId\":{\"CId\":\"24be8677-398a-4045-986f-a772f83d644c\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"24be8677-398a-4045-986f-a772f83d644c\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:33:46.159Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"24be8677-398a-4045-986f-a772f83d644c\"},\"CId\":{\"CId\":\"24be8677-398a-4045-986f-a772f83d644c\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // The native hang-up is stamped 12:33:45.72-05:00, which is before the UTC hang-dalsalor
            // just above it. Events are therefore not injected in strict time order, and the
            // totals must not depend on that order.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-05T12:33:45.7228887-05:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"14352\"},\"CId\":{\"CId\":\"14352\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"14352\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:33:45.9738887Z\",\"ET\":38,\"Cause\":122,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"SS\":3}", 2);
            // This event carries the account code. It arrives after the hang-up events and between
            // the two ET 38 events, so the code lands during the work timer rather than during
            // talk. That is the case the test name describes. Moving it before the hang-up would
            // test a different path.
            InjectConversationEvent("{\"T\":\"2018-02-05T17:34:01.2648887Z\",\"ET\":35,\"Cause\":80,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":1,\"Id\":\"5432\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:34:15.8018887Z\",\"ET\":38,\"Cause\":123,\"CLD\":{\"GCId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\"},\"CId\":{\"CId\":\"421b4f83-e7fe-45ff-90f5-d8eb7ebc2c54\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:40:15.376427Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-05T17:40:15.376427Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}", 2);


            // The interval key is local time, and the native events carry a -05:00 offset, so
            // 12:30 here is the same half hour as the 17:30 UTC stamps on the call events.
            // Pointing this at 17:30 would read a different, empty interval.
            AgentInterval agentPerf = fsAgent1.AgentByPeriod.GetCreateAgentInterval(new DateTime(2018, 02, 05, 12, 30, 00));

            // agentPerf results
            Assert.IsTrue(agentPerf.ACDCount == 1, string.Format("Expected agentPerf.ACDCount == 1 Was {0}", agentPerf.ACDCount));
            Assert.IsTrue(agentPerf.ACDCountWithAccountCode == 1, string.Format("Expected agentPerf.ACDCountWithAccountCode == 1 Was {0}", agentPerf.ACDCountWithAccountCode));
            // The period duration of 161 is the 132 seconds of talk checked below plus the 29
            // seconds of work timer. Period figures include wrap-up, while the now and shift
            // figures further down hold talk only.
            Assert.IsTrue(agentPerf.ACDDuration == 161, string.Format("Expected agentPerf.ACDDuration == 161 Was {0}", agentPerf.ACDDuration));
            Assert.IsTrue(agentPerf.ACDTimeToAns == 4, string.Format("Expected agentPerf.ACDTimeToAns == 4 Was {0}", agentPerf.ACDTimeToAns));
            // agentNow results
            AgentNowData agentNow = fsAgent1.AgentNow;
            Assert.IsTrue(agentNow.ACDCount == 1, string.Format("Expected agentNow.ACDCount == 1 Was {0}", agentNow.ACDCount));
            // This is 132, not 161: the now figures hold only the talk leg. Talk runs from about
            // 17:31:34.6 to 17:33:46.2, roughly 131.6 seconds, which becomes 132.
            Assert.IsTrue(agentNow.ACDDuration == 132, string.Format("Expected agentNow.ACDDuration == 132 Was {0}", agentNow.ACDDuration));
            // Two idle periods are expected from the one replay. Both come from agent state
            // changes in the injected stream, not from the call itself.
            Assert.IsTrue(agentNow.IdleCount == 2, string.Format("Expected agentNow.IdleCount == 2 Was {0}", agentNow.IdleCount));

            // agentShift results
            AgentShiftDayTotals agentShift = fsAgent1.ShiftStats.ShiftDayTotals;
            Assert.IsTrue(agentShift.ACDCount == 1, string.Format("Expected agentShift.ACDCount == 1 Was {0}", agentShift.ACDCount));
            Assert.IsTrue(agentShift.ACDDuration == 132, string.Format("Expected agentShift.ACDDuration == 132 Was {0}", agentShift.ACDDuration));
            Assert.IsTrue(agentShift.AvgACDDuration == 132, string.Format("Expected agentShift.ACDDuration == 132 Was {0}", agentShift.ACDDuration));
            Assert.IsTrue(agentShift.WTCount == 1, string.Format("Expected agentShift.WTCount == 1 Was {0}", agentShift.WTCount));
            // The work timer opens at the 17:33:46 hang-up and closes at the 17:34:15.8 event,
            // about 29.6 seconds, which is asserted as 29. The ACD totals above come out as 132,
            // so the two legs are not reduced to whole seconds the same way.
            Assert.IsTrue(agentShift.WTDuration == 29, string.Format("Expected agentShift.WTDuration == 29 Was {0}", agentShift.WTDuration));

            // queue8021Totals results
            QueueTotalsData queue8021Totals = fsQueue1.QueueTotals;
            // With one answered call, each ASA and average over the 15- and 60-minute windows
            // equals that call's own value. Likewise each percent is 100, since the one offered
            // call was answered inside service.
            Assert.IsTrue(queue8021Totals.ASA_15Min == 4, string.Format("Expected queue8021Totals.ASA_15Min == 4 Was {0}", queue8021Totals.ASA_15Min));
            Assert.IsTrue(queue8021Totals.ASA_60Min == 4, string.Format("Expected queue8021Totals.ASA_60Min == 4 Was {0}", queue8021Totals.ASA_60Min));
            Assert.IsTrue(queue8021Totals.AnswerPercent == 100, string.Format("Expected queue8021Totals.AnswerPercent == 100 Was {0}", queue8021Totals.AnswerPercent));
            Assert.IsTrue(queue8021Totals.AnswerPercent_15Min == 100, string.Format("Expected queue8021Totals.AnswerPercent_15Min == 100 Was {0}", queue8021Totals.AnswerPercent_15Min));
            Assert.IsTrue(queue8021Totals.AnswerPercent_60Min == 100, string.Format("Expected queue8021Totals.AnswerPercent_15Min == 100 Was {0}", queue8021Totals.AnswerPercent_60Min));
            Assert.IsTrue(queue8021Totals.Answered == 1, string.Format("Expected queue8021Totals.Answered == 1 Was {0}", queue8021Totals.Answered));
            Assert.IsTrue(queue8021Totals.Answered_15Min == 1, string.Format("Expected queue8021Totals.Answered_15Min == 1 Was {0}", queue8021Totals.Answered_15Min));
            Assert.IsTrue(queue8021Totals.Answered_60Min == 1, string.Format("Expected queue8021Totals.Answered_60Min == 1 Was {0}", queue8021Totals.Answered_60Min));
            // Expected answer time is 4 seconds wherever it appears: the agent, queue totals,
            // per-period, agent-by-queue and spectrum figures all must agree.
            Assert.IsTrue(queue8021Totals.AverageSpeedOfAnswer == 4, string.Format("Expected queue8021Totals.AverageSpeedOfAnswer == 5 Was {0}", queue8021Totals.AverageSpeedOfAnswer));
            // Queue talk time is 161, the period figure that includes wrap-up, not the 132 handle
            // time. The queue figures follow the agent period figures.
            Assert.IsTrue(queue8021Totals.AvgTalkTime == 161, string.Format("Expected queue8021Totals.AvgTalkTime == 161 Was {0}", queue8021Totals.AvgTalkTime));
            Assert.IsTrue(queue8021Totals.AvgTalk_15Min == 161, string.Format("Expected queue8021Totals.AvgTalk_15Min == 161 Was {0}", queue8021Totals.AvgTalk_15Min));
            Assert.IsTrue(queue8021Totals.AvgTalk_60Min == 161, string.Format("Expected queue8021Totals.AvgTalk_60Min == 161 Was {0}", queue8021Totals.AvgTalk_60Min));
            Assert.IsTrue(queue8021Totals.Last15MinutesInternalACDCount == 1, string.Format("Expected queue8021Totals.Last15MinutesInternalACDCount == 1 Was {0}", queue8021Totals.Last15MinutesInternalACDCount));
            Assert.IsTrue(queue8021Totals.Last15MinutesInternalACDDuration == 161, string.Format("Expected queue8021Totals.Last15MinutesInternalACDDuration == 161 Was {0}", queue8021Totals.Last15MinutesInternalACDDuration));
            Assert.IsTrue(queue8021Totals.Last15MinutesServiceCount == 1, string.Format("Expected queue8021Totals.Last15MinutesServiceCount == 1 Was {0}", queue8021Totals.Last15MinutesServiceCount));
            Assert.IsTrue(queue8021Totals.LastHourInternalACDCount == 1, string.Format("Expected queue8021Totals.LastHourInternalACDCount == 1 Was {0}", queue8021Totals.LastHourInternalACDCount));
            Assert.IsTrue(queue8021Totals.LastHourInternalACDDuration == 161, string.Format("Expected queue8021Totals.LastHourInternalACDDuration == 161 Was {0}", queue8021Totals.LastHourInternalACDDuration));
            Assert.IsTrue(queue8021Totals.LastHourInternalACDDuration == 161, string.Format("Expected queue8021Totals.LastHourInternalACDDuration == 161 Was {0}", queue8021Totals.LastHourInternalACDDuration));
            Assert.IsTrue(queue8021Totals.LastHourServiceCount == 1, string.Format("Expected queue8021Totals.LastHourServiceCount == 1 Was {0}", queue8021Totals.LastHourServiceCount));
            Assert.IsTrue(queue8021Totals.Offered == 1, string.Format("Expected queue8021Totals.Offered == 1 Was {0}", queue8021Totals.Offered));
            Assert.IsTrue(queue8021Totals.Offered_15Min == 1, string.Format("Expected queue8021Totals.Offered_15Min == 1 Was {0}", queue8021Totals.Offered_15Min));
            Assert.IsTrue(queue8021Totals.Offered_60Min == 1, string.Format("Expected queue8021Totals.Offered == 1 Was {0}", queue8021Totals.Offered_60Min));
            Assert.IsTrue(queue8021Totals.ServiceCount == 1, string.Format("Expected queue8021Totals.ServiceCount == 1 Was {0}", queue8021Totals.ServiceCount));
            Assert.IsTrue(queue8021Totals.ServicePercent == 100, string.Format("Expected queue8021Totals.ServicePercent == 100 Was {0}", queue8021Totals.ServicePercent));
            Assert.IsTrue(queue8021Totals.ServicePercent_15Min == 100, string.Format("Expected queue8021Totals.ServicePercent_15Min == 100 Was {0}", queue8021Totals.ServicePercent_15Min));
            Assert.IsTrue(queue8021Totals.ServicePercent_60Min == 100, string.Format("Expected queue8021Totals.ServicePercent_60Min == 100 Was {0}", queue8021Totals.ServicePercent_60Min));
            Assert.IsTrue(queue8021Totals.TTAns_15Min == 4, string.Format("Expected queue8021Totals.TTAns_15Min == 5 Was {0}", queue8021Totals.TTAns_15Min));
            Assert.IsTrue(queue8021Totals.TTAns_60Min == 4, string.Format("Expected queue8021Totals.TTAns_60Min == 5 Was {0}", queue8021Totals.TTAns_60Min));
            Assert.IsTrue(queue8021Totals.TotalTTAns == 4, string.Format("Expected queue8021Totals.TotalTTAns == 5 Was {0}", queue8021Totals.TotalTTAns));
            Assert.IsTrue(queue8021Totals.TotalTalk == 161, string.Format("Expected queue8021Totals.TotalTalk == 161 Was {0}", queue8021Totals.TotalTalk));
            // Queue work timer matches the agent's 29 seconds, so wrap-up is charged both to the
            // agent and to the queue the call came from.
            Assert.IsTrue(queue8021Totals.TotalWorktimer == 29, string.Format("Expected queue8021Totals.TotalWorktimer == 29 Was {0}", queue8021Totals.TotalWorktimer));
            // queue8021Perf results 
            VoiceQueueByPeriodData queue8021Perf = fsQueue1.IntervalData.GetCreateInterval(new DateTime(2018, 02, 05, 12, 30, 00), false) as VoiceQueueByPeriodData;
            Assert.IsTrue(queue8021Perf.ACDCount == 1, string.Format("Expected queue8021Perf.ACDCount == 1 Was {0}", queue8021Perf.ACDCount));
            Assert.IsTrue(queue8021Perf.AnsACDByAgentCount == 1, string.Format("Expected queue8021Perf.AnsACDByAgentCount == 1 Was {0}", queue8021Perf.AnsACDByAgentCount));
            Assert.IsTrue(queue8021Perf.AnsACDByAgentDuration == 161, string.Format("Expected queue8021Perf.AnsACDByAgentDuration == 161 Was {0}", queue8021Perf.AnsACDByAgentDuration));
            Assert.IsTrue(queue8021Perf.Offered == 1, string.Format("Expected queue8021Perf.Offered == 1 Was {0}", queue8021Perf.Offered));
            Assert.IsTrue(queue8021Perf.ServiceCount == 1, string.Format("Expected queue8021Perf.ServiceCount == 1 Was {0}", queue8021Perf.ServiceCount));
            Assert.IsTrue(queue8021Perf.TotalTTAns == 4, string.Format("Expected queue8021Perf.TotalTTAns == 4 Was {0}", queue8021Perf.TotalTTAns));
            Assert.IsTrue(queue8021Perf.TotalTalk == 161, string.Format("Expected queue8021Perf.TotalTalk == 161 Was {0}", queue8021Perf.TotalTalk));
            Assert.IsTrue(queue8021Perf.WkTimerByAgentCount == 1, string.Format("Expected queue8021Perf.WkTimerByAgentCount == 1 Was {0}", queue8021Perf.WkTimerByAgentCount));
            Assert.IsTrue(queue8021Perf.WkTimerByAgentDuration == 29, string.Format("Expected queue8021Perf.WkTimerByAgentDuration == 30 Was {0}", queue8021Perf.WkTimerByAgentDuration));

            // agent1ByAccountCode results
            AccountCodeByAgentInterval agent1ByAccountCode = GetAccountCodeByAgentInterval(fsAgent1, fsClasscode, new DateTime(2018, 02, 05, 12, 30, 00));
            Assert.IsTrue(agent1ByAccountCode.ACDCount == 1, string.Format("Expected agent1ByAccountCode.ACDCount == 1 was [{0}]", agent1ByAccountCode.ACDCount));
            Assert.IsTrue(agent1ByAccountCode.ACDDuration == 161, string.Format("Expected agent1ByAccountCode.ACDDuration == 161 was [{0}]", agent1ByAccountCode.ACDDuration));
            Assert.IsTrue(agent1ByAccountCode.Device.PKey == fsClasscode.PKey, string.Format("Expected agent1ByAccountCode.Device.PKey == fsClasscode.PKey was [{0}]", agent1ByAccountCode.Device.PKey));
            // queueByAccountCode results
            AccountCodeByQueueInterval queueByAccountCode = GetAccountCodeByQueueInterval(fsQueue1, fsClasscode, new DateTime(2018, 02, 05, 12, 30, 00));
            Assert.IsTrue(queueByAccountCode.ACDCount == 1, string.Format("Expected queueByAccountCode.ACDCount == 1 was [{0}]", queueByAccountCode.ACDCount));
            Assert.IsTrue(queueByAccountCode.ACDDuration == 161, string.Format("Expected queueByAccountCode.ACDDuration == 61 was [{0}]", queueByAccountCode.ACDDuration));
            Assert.IsTrue(queueByAccountCode.Device.PKey == fsClasscode.PKey, string.Format("Expected queueByAccountCode.Device.PKey == fsClasscode.PKey was [{0}]", queueByAccountCode.Device.PKey));
            // The queue-by-account-code row carries only the ACD count and duration. Offered,
            // service, answer-time, abandon and interflow fields stay 0, because the code arrived
            // after queueing and answering were already counted.
            Assert.IsTrue(queueByAccountCode.ACDMaxTimeToAns == 0, string.Format("Expected queueByAccountCode.ACDMaxTimeToAns == 0 was [{0}]", queueByAccountCode.ACDMaxTimeToAns));
            Assert.IsTrue(queueByAccountCode.ACDTimeToAns == 0, string.Format("Expected queueByAccountCode.ACDTimeToAns == 0 was [{0}]", queueByAccountCode.ACDTimeToAns));
            Assert.IsTrue(queueByAccountCode.ACDTotalTimeToAns == 0, string.Format("Expected queueByAccountCode.ACDTotalTimeToAns == 0 was [{0}]", queueByAccountCode.ACDTotalTimeToAns));
            Assert.IsTrue(queueByAccountCode.InterflowCount == 0, string.Format("Expected queueByAccountCode.InterflowCount == 0 was [{0}]", queueByAccountCode.InterflowCount));
            Assert.IsTrue(queueByAccountCode.LongAbndCount == 0, string.Format("Expected queueByAccountCode.LongAbndCount == 0 was [{0}]", queueByAccountCode.LongAbndCount));
            Assert.IsTrue(queueByAccountCode.MaxTimeToAbnd == 0, string.Format("Expected queueByAccountCode.MaxTimeToAbnd == 0 was [{0}]", queueByAccountCode.MaxTimeToAbnd));
            Assert.IsTrue(queueByAccountCode.MaxTimeToInterflow == 0, string.Format("Expected queueByAccountCode.MaxTimeToInterflow == 0 was [{0}]", queueByAccountCode.MaxTimeToInterflow));
            Assert.IsTrue(queueByAccountCode.Offered == 0, string.Format("Expected queueByAccountCode.Offered == 0 was [{0}]", queueByAccountCode.Offered));
            Assert.IsTrue(queueByAccountCode.RequeueCount == 0, string.Format("Expected queueByAccountCode.RequeueCount == 0 was [{0}]", queueByAccountCode.RequeueCount));
            Assert.IsTrue(queueByAccountCode.ServiceCount == 0, string.Format("Expected queueByAccountCode.ServiceCount == 0 was [{0}]", queueByAccountCode.ServiceCount));
            Assert.IsTrue(queueByAccountCode.ShortAbndCount == 0, string.Format("Expected queueByAccountCode.ShortAbndCount == 0 was [{0}]", queueByAccountCode.ShortAbndCount));
            Assert.IsTrue(queueByAccountCode.TotalTimeToInterflow == 0, string.Format("Expected queueByAccountCode.TotalTimeToInterflow == 0 was [{0}]", queueByAccountCode.TotalTimeToInterflow));
            Assert.IsTrue(queueByAccountCode.TotalTimeToLongAbnd == 0, string.Format("Expected queueByAccountCode.TotalTimeToLongAbnd == 0 was [{0}]", queueByAccountCode.TotalTimeToLongAbnd));

            // aByQueue results
            AgentByQueueData aByQueue = (AgentByQueueData)fsQueue1.DeviceByDeviceManager.GetCreateData(fsAgent1);
            Assert.IsTrue(aByQueue.ACDCount == 1, string.Format("Expected aByQueue.ACDCount == 1 was [{0}] ", aByQueue.ACDCount));
            Assert.IsTrue(aByQueue.ACDDuration == 161, string.Format("Expected aByQueue.ACDDuration == 161 was [{0}] ", aByQueue.ACDDuration));
            Assert.IsTrue(aByQueue.ACDTimeToAns == 4, string.Format("Expected aByQueue.ACDTimeToAns == 4 was [{0}] ", aByQueue.ACDTimeToAns));
            Assert.IsTrue(aByQueue.RequeueCount == 0, string.Format("Expected aByQueue.RequeueCount == 0 was [{0}] ", aByQueue.RequeueCount));
            Assert.IsTrue(aByQueue.Device.PKey == fsAgent1.PKey, string.Format("Expected qByAgent.Device.PKey == fsAgent1.PKey was [{0}] ", aByQueue.Device.PKey));

            // These cross-checks hold the queue's per-period figures and its agent-by-queue
            // breakdown to the same values. With one agent the two must match exactly.
            Assert.IsTrue(queue8021Perf.ACDCount == aByQueue.ACDCount, string.Format("Expected queue8021Perf.ACDCount == qByAgent.ACDCount was [{0}] [{1}] ", queue8021Perf.ACDCount, aByQueue.ACDCount));
            Assert.IsTrue(queue8021Perf.TotalTalk == aByQueue.ACDDuration, string.Format("Expected queue8021Perf.TotalTalk == qByAgent.ACDDuration was [{0}] [{1}] ", queue8021Perf.TotalTalk, aByQueue.ACDDuration));
            Assert.IsTrue(queue8021Perf.TotalTTAns == aByQueue.ACDTimeToAns, string.Format("Expected queue8021Perf.TotalTTAns == qByAgent.ACDTimeToAns was [{0}] [{1}] ", queue8021Perf.TotalTTAns, aByQueue.ACDTimeToAns));

            // ansSpectrum results
            QueueSpectrumData ansSpectrum = fsQueue1.SpectrumDataMgr.GetCreateInterval(new DateTime(2018, 02, 05, 12, 30, 00), SpectrumTypes.ans) as QueueSpectrumData;
            Assert.IsTrue(ansSpectrum.Column2 == 1, string.Format("expected ansSpectrum .Column2 == 1 waas [{0}])", ansSpectrum.Column2));
            Assert.IsTrue(ansSpectrum.MaxTimeTo == 4, string.Format("expected ansSpectrum .MaxTimeTo  == 24 waas [{0}])", ansSpectrum.MaxTimeTo));
            Assert.IsTrue(ansSpectrum.TotalCalls == 1, string.Format("expected ansSpectrum .TotalCalls  == 1 waas [{0}])", ansSpectrum.TotalCalls));
            Assert.IsTrue(ansSpectrum.Column3 == 1, string.Format("expected ansSpectrum .Column3 == 1 waas [{0}])", ansSpectrum.Column3));
            Assert.IsTrue(ansSpectrum.Column4 == 1, string.Format("expected ansSpectrum .Column4 == 1 waas [{0}])", ansSpectrum.Column4));
            Assert.IsTrue(ansSpectrum.Column5 == 1, string.Format("expected ansSpectrum .Column5 == 1 waas [{0}])", ansSpectrum.Column5));
            Assert.IsTrue(ansSpectrum.Column6 == 1, string.Format("expected ansSpectrum .Column6 == 1 waas [{0}])", ansSpectrum.Column6));
            Assert.IsTrue(ansSpectrum.Column7 == 1, string.Format("expected ansSpectrum .Column7  == 1 waas [{0}])", ansSpectrum.Column7));
            Assert.IsTrue(ansSpectrum.Column8 == 1, string.Format("expected ansSpectrum .Column8  == 1 waas [{0}])", ansSpectrum.Column8));
            Assert.IsTrue(ansSpectrum.Column9 == 1, string.Format("expected ansSpectrum .Column9  == 1 waas [{0}])", ansSpectrum.Column9));

            // handleSpectrum results
            QueueSpectrumData handleSpectrum = fsQueue1.SpectrumDataMgr.GetCreateInterval(new DateTime(2018, 02, 05, 12, 30, 00), SpectrumTypes.handle) as QueueSpectrumData;
            // Handle spectrum uses the 132-second talk figure, not 161. With one call, the max and
            // the single column count both describe that call.
            Assert.IsTrue(handleSpectrum.Column10 == 1, string.Format("expected handleSpectrum.Column10 == 1 waas [{0}])", handleSpectrum.Column10));
            Assert.IsTrue(handleSpectrum.MaxTimeTo == 132, string.Format("expected handleSpectrum.MaxTimeTo  == 132 waas [{0}])", handleSpectrum.MaxTimeTo));
            Assert.IsTrue(handleSpectrum.TotalCalls == 1, string.Format("expected handleSpectrum.TotalCalls  == 1 waas [{0}])", handleSpectrum.TotalCalls));

            // The tracking pulse must run before the finished check, so the check sees the state
            // after tracking has processed the closing events, not before.
            mStats.CallTracking.PulseForUnitTest();
            // Every call id opened during the replay, including the stray one and the native
            // numeric one, must be closed by the events above for this to hold.
            Assert.AreEqual(true, IsAllCallsFinished());

        }

    }
}
