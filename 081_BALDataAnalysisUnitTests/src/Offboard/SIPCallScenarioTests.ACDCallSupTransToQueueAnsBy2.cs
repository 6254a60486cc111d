using System;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Configuration;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        /// <summary>
        /// Runs as a single NUnit test. NUnit stops at the first failing Assert.IsTrue, so a
        /// failure in an early state block hides every statistic check further down. Each assertion
        /// message prints the actual value in brackets, which is the quickest way to see where the
        /// replayed state first diverged.
        /// </summary>
        [Test]
        public void ACDCallSupTransToQueueAnsBy2()
        {
            // Called before anything is injected. The fixture objects that the later asserts read,
            // such as fsAgent2, fsQueue1 and fsCode4321, are first used only after this call, and
            // the argument 0 is passed as it stands.
            SetupConfigAnsBy2(0);
            // Every injection passes one event as a JSON string, plus the same second argument 2.
            // These first two events carry an empty call id and no agent line, and no assertion
            // follows them directly, so nothing here shows their effect beyond preceding the agent
            // lines.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:47:43.89956Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:52:44.0488318Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            // The next four events come in pairs, one pair for 4006's line and then one for
            // 4012's. The two events in a pair share a timestamp, 12:57:34.47 and 12:57:42.50. The
            // second event of each pair lists the line in DIds and the group key e60aae46 in GRP.
            // That same group key reappears later in the events that pick 4006 for the first call
            // and 4012 for the consult.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:57:34.4688318Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:57:34.4688318Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e60aae46-ee8d-44f2-a39b-2314d9855862\"]}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:57:42.4988318Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:57:42.4988318Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":3,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e60aae46-ee8d-44f2-a39b-2314d9855862\"]}", 2);
            // Both fixture agents read Idle after the paired events and before any call exists.
            // GetOverridingState is the value every agent-state block below compares.
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.Idle,
                $"EXPECTED fsAgent2.GetOverridingState() == AgentStates.Idle WAS [{fsAgent2.GetOverridingState()}]");
            Assert.IsTrue(fsAgent3.GetOverridingState() == AgentStates.Idle,
                $"EXPECTED fsAgent3.GetOverridingState() == AgentStates.Idle WAS [{fsAgent3.GetOverridingState()}]");

            // The original call begins here with global call id 53712434, from 2998 toward
            // 9912000. The first three events share the timestamp 12:58:23.458 and the next two
            // share 12:58:23.578. T cannot order events within these groups, so the injection
            // sequence is the only order the replay gives them; keep it when editing the stream.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:23.458\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:23.458\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            // Has the same call and timestamp as the two events before it, but no ET key and a
            // different Cause; it is injected exactly as recorded.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:23.458\",\"Cause\":77,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:23.578\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:23.578\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            // From here CId.DId switches from 9912000 to 8022, whose figures the test reads from
            // fsQueue2 into its q8022 variable. The paired event at the same timestamp is the
            // first for this call with IsACD true. The stream holds this single arrival at 8022,
            // and q8022 later reports Offered 1 and ACDCount 1.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:23.677\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:23.677\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            // These events attach the same global call id to 9912000. The run that follows each
            // carries one CallDetail item in MI, whose CT is a short XML fragment holding one
            // value: the global call id, the originating number 2998, the dialled number 9912000,
            // or the caller name.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:23.927Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:23.927Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
            // These events have T values of 12:58:23.879, earlier than the 12:58:23.927 events
            // just injected, yet they are replayed afterwards. The replay feeds events in arrival
            // order regardless of T, and the state blocks below are checked against that order.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:23.8789204Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>53712434-655c-46e9-b0c2-762cb018829c</GlobalCallId>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:23.8789204Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>2998</PFANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:23.8789204Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>2998</ANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:23.8789204Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>2998</PhoneNumber>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:23.8789204Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9912000</PFDNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:23.8799216Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9912000</DNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:23.8799216Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>53712434-655c-46e9-b0c2-762cb018829c</TicketId>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:23.8799216Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>K.MiVCR</PFCALLERNAME>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:23.8799216Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>K.MiVCR</CallerName>\"}],\"SS\":3}", 2);
            // FSCId now carries the global call id, and both DIds entries name 8022. This is a
            // step on the queue device itself, before any agent line is mentioned for this call.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:24.6319216Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":13,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},{\"DT\":13,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"FSCId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"SS\":3}", 2);
            // This is the first event naming 4006's line for the call. Its DIds pair the group key
            // e60aae46, which 4006's earlier event carried in GRP, with the caller 2998, and FSCId
            // ties it to the global call id.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:25.3849216Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":9,\"Id\":\"2\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e60aae46-ee8d-44f2-a39b-2314d9855862\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"SS\":3}", 2);
            // Names 8022 and 4006 together under the same FSCId, so the queue device and the
            // chosen line appear together before the leg to 4006 is reported.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:25.6359216Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":13,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"SS\":3}", 2);
            // A new call leg, f3a429c9, is created from 2998 to 4006 with IsACD true. Its DIds map
            // the leg back to the global call: the DT 4 entry for 2998 has DeviceCallid 53712434,
            // while the DT 5 entry for 4006 has DeviceCallid f3a429c9. The assertions below use
            // both ids: the ringing item carries the leg id, and after the answer the item carries
            // the global id.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:25.898\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"DId\":\"2998\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            // IsNative events carry a local timestamp with a -04:00 offset and a short numeric
            // call id, 26717, instead of a GUID. 08:58:26.02 at that offset is 12:58:26.02 UTC,
            // just after the leg event above. The Ringing block is checked only after this event.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-27T08:58:26.0203835-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"26717\"},\"CId\":{\"CId\":\"26717\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"26717\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // Ringing for the agent and RingingACD for the item show that the offer was treated as
            // ACD, matching the IsACD flag on the leg event. Index 0 is read in every fsAgent2
            // block below, until the item list shrinks to the consult alone.
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.Ringing,
                $"EXPECTED fsAgent2.GetOverridingState() == AgentStates.Ringing WAS [{fsAgent2.GetOverridingState()}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].State == InboxItemState.RingingACD,
                $"EXPECTED fsAgent2.Inbox.Items[0].State == InboxItemState.RingingACD WAS [{fsAgent2.Inbox.Items[0].State}]");
            // FromAddress and FromName equal the caller's number and name. Those values appear
            // both in the call-detail events and in the DT 4 entry of the leg event, so this test
            // alone does not show which source supplied them.
            Assert.IsTrue(fsAgent2.Inbox.Items[0].FromAddress == "2998",
                $"EXPECTED fsAgent2.Inbox.Items[0].FromAddress == 2998 WAS [{fsAgent2.Inbox.Items[0].FromAddress}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].FromName == "K.MiVCR",
                $"EXPECTED fsAgent2.Inbox.Items[0].FromName == K.MiVCR WAS [{fsAgent2.Inbox.Items[0].FromName}]");
            // QueueID is fsQueue2.PKey, the queue of device 8022, which reported the call before
            // any agent line appeared. The consult item checked later carries fsQueue1.PKey
            // instead.
            Assert.IsTrue(fsAgent2.Inbox.Items[0].QueueID == fsQueue2.PKey,
                $"EXPECTED fsAgent2.Inbox.Items[0].QueueID == fsQueue2.PKey WAS [{fsAgent2.Inbox.Items[0].QueueID}]");
            // While the call is ringing, MessageID is the leg id f3a429c9 from CId.CId of the leg
            // event, not the global id. The same item reads 53712434 after the answer.
            Assert.IsTrue(fsAgent2.Inbox.Items[0].MessageID == "f3a429c9-acfc-4a0f-bdfe-66ec62767a33",
                $"EXPECTED fsAgent2.Inbox.Items[0].MessageID == f3a429c9 - acfc - 4a0f - bdfe - 66ec62767a33 WAS [{fsAgent2.Inbox.Items[0].MessageID}]");
            // ToAddress and ToName equal the fixture's own Employee.LineUri and Name. They do not
            // match the CLID strings the events carry for 4006, which change from event to event,
            // so these checks hold whatever display text the recording used.
            Assert.IsTrue(fsAgent2.Inbox.Items[0].ToAddress == fsAgent2.Employee.LineUri,
                $"EXPECTED fsAgent2.Inbox.Items[0].ToAddress == fsAgent2.Employee.LineUri WAS [{fsAgent2.Inbox.Items[0].ToAddress}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].ToName == fsAgent2.Name,
                $"EXPECTED fsAgent2.Inbox.Items[0].ToName == fsAgent2.ToName WAS [{fsAgent2.Inbox.Items[0].ToName}]");

            // The leg reports again at 12:58:26.338 and at 12:58:29.377. The ACD checks follow the
            // 12:58:29.377 event, plus the bridge and native events just after it. The talk-time
            // sums below measure from 12:58:29.377.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:26.338\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"DId\":\"2998\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:29.377\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"DId\":\"2998\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            // This is a bridge event: BridgeAId is the global call 53712434 and BridgeBId is the
            // leg f3a429c9. After it, the item's MessageID is asserted as 53712434, the BridgeAId.
            // The same pattern holds for 4012's item at both later bridges: the BridgeAId becomes
            // that item's MessageID.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:58:29.398\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"BridgeBId\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            // This is the native counterpart on 4006 for call 26717, at 08:58:29.54 local, which
            // is 12:58:29.54 UTC, about 0.16 s after the 12:58:29.377 event.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-27T08:58:29.5372584-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"26717\"},\"CId\":{\"CId\":\"26717\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"26717\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // ACD for the agent and HandlingACD for the item mark the call as answered. Every
            // other field matches the ringing block except MessageID, so the answer changes only
            // the state and the id the item is known by.
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.ACD,
                $"EXPECTED fsAgent2.GetOverridingState() == AgentStates.ACD WAS [{fsAgent2.GetOverridingState()}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].State == InboxItemState.HandlingACD,
                $"EXPECTED fsAgent2.Inbox.Items[0].State == InboxItemState.HandlingACD WAS [{fsAgent2.Inbox.Items[0].State}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].FromAddress == "2998",
                $"EXPECTED fsAgent2.Inbox.Items[0].FromAddress == 2998 WAS [{fsAgent2.Inbox.Items[0].FromAddress}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].FromName == "K.MiVCR",
                $"EXPECTED fsAgent2.Inbox.Items[0].FromName == K.MiVCR WAS [{fsAgent2.Inbox.Items[0].FromName}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].QueueID == fsQueue2.PKey,
                $"EXPECTED fsAgent2.Inbox.Items[0].QueueID == fsQueue2.PKey WAS [{fsAgent2.Inbox.Items[0].QueueID}]");
            // After the bridge of the global call with the leg, MessageID has switched from the
            // leg id to 53712434, the BridgeAId of that bridge.
            Assert.IsTrue(fsAgent2.Inbox.Items[0].MessageID == "53712434-655c-46e9-b0c2-762cb018829c",
                $"EXPECTED fsAgent2.Inbox.Items[0].MessageID == 53712434-655c-46e9-b0c2-762cb018829c WAS [{fsAgent2.Inbox.Items[0].MessageID}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].ToAddress == fsAgent2.Employee.LineUri,
                $"EXPECTED fsAgent2.Inbox.Items[0].ToAddress == fsAgent2.Employee.LineUri WAS [{fsAgent2.Inbox.Items[0].ToAddress}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].ToName == fsAgent2.Name,
                $"EXPECTED fsAgent2.Inbox.Items[0].ToName == fsAgent2.ToName WAS [{fsAgent2.Inbox.Items[0].ToName}]");

            // Three events share 12:59:04.398. First the bridge of 53712434 and f3a429c9 is
            // reported with a new DS. Then the leg f3a429c9 reports 4006 at both ends. Finally the
            // global call lists 4006 as its DT 5 device. ACDHold is asserted right after, so
            // 12:59:04.398 starts the hold: 12:58:29.377 to 12:59:04.398 is 35.0 s, matching
            // shift4006.ACDDuration and q8022.AnsACDByAgentDuration of 35.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:04.398\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"DS\":14,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"BridgeBId\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:04.398\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\"},\"CId\":{\"CId\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":4,\"Id\":\"4006\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:04.398\",\"ET\":8,\"Cause\":120,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"DS\":6,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            // The held call keeps index 0, with state OnHold and the same caller, queue and
            // MessageID it had while handled. Holding changes only the agent state and the item
            // state.
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.ACDHold,
                $"EXPECTED fsAgent2.GetOverridingState() == AgentStates.ACDHold WAS [{fsAgent2.GetOverridingState()}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].State == InboxItemState.OnHold,
                $"EXPECTED fsAgent2.Inbox.Items[0].State == InboxItemState.OnHold WAS [{fsAgent2.Inbox.Items[0].State}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].FromAddress == "2998",
                $"EXPECTED fsAgent2.Inbox.Items[0].FromAddress == 2998 WAS [{fsAgent2.Inbox.Items[0].FromAddress}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].FromName == "K.MiVCR",
                $"EXPECTED fsAgent2.Inbox.Items[0].FromName == K.MiVCR WAS [{fsAgent2.Inbox.Items[0].FromName}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].QueueID == fsQueue2.PKey,
                $"EXPECTED fsAgent2.Inbox.Items[0].QueueID == fsQueue2.PKey WAS [{fsAgent2.Inbox.Items[0].QueueID}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].MessageID == "53712434-655c-46e9-b0c2-762cb018829c",
                $"EXPECTED fsAgent2.Inbox.Items[0].MessageID == 53712434-655c-46e9-b0c2-762cb018829c WAS [{fsAgent2.Inbox.Items[0].MessageID}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].ToAddress == fsAgent2.Employee.LineUri,
                $"EXPECTED fsAgent2.Inbox.Items[0].ToAddress == fsAgent2.Employee.LineUri WAS [{fsAgent2.Inbox.Items[0].ToAddress}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].ToName == fsAgent2.Name,
                $"EXPECTED fsAgent2.Inbox.Items[0].ToName == fsAgent2.ToName WAS [{fsAgent2.Inbox.Items[0].ToName}]");


            // 4006 starts a consult call toward 8021, with its own global id 4148b621. A second
            // inbox item appears at index 1, while the agent still reads ACDHold. The held ACD
            // call, not the new outbound item, therefore decides GetOverridingState here.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:05.151Z\",\"ET\":9,\"Cause\":35,\"CLD\":{\"GCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":8,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":4,\"Id\":\"4006\",\"CLID\":\"sip:4006@10.47.32.159\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":5,\"Id\":\"8021\",\"CLID\":\"Parent Queue \",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.ACDHold,
                $"EXPECTED fsAgent2.GetOverridingState() == AgentStates.ACDHold WAS [{fsAgent2.GetOverridingState()}]");
            // The consult item's state is Outbound, and FromAddress and FromName equal fsAgent2's
            // own line and name. That is the reverse of the first item, where the caller is the
            // sender and the agent is the recipient.
            Assert.IsTrue(fsAgent2.Inbox.Items[1].State == InboxItemState.Outbound,
                $"EXPECTED fsAgent2.Inbox.Items[1].State == InboxItemState.Outbound WAS [{fsAgent2.Inbox.Items[1].State}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[1].FromAddress == fsAgent2.Employee.LineUri,
                $"EXPECTED fsAgent2.Inbox.Items[1].FromAddress == fsAgent2.Employee.LineUri WAS [{fsAgent2.Inbox.Items[1].FromAddress}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[1].FromName == fsAgent2.Name,
                $"EXPECTED fsAgent2.Inbox.Items[1].FromName == fsAgent2.Name WAS [{fsAgent2.Inbox.Items[1].FromName}]");
            // QueueID is Guid.Empty here, even though ToAddress already equals fsQueue1.ID. After
            // the consult is offered to 4012, the same item reports fsQueue1.PKey, so this check
            // pins the state before a queue is attached to the item.
            Assert.IsTrue(fsAgent2.Inbox.Items[1].QueueID == Guid.Empty,
                $"EXPECTED fsAgent2.Inbox.Items[1].QueueID == Guid.Empty WAS [{fsAgent2.Inbox.Items[1].QueueID}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[1].MessageID == "4148b621-a13c-41bb-abba-9cff57fafcb5",
                $"EXPECTED fsAgent2.Inbox.Items[1].MessageID == 4148b621-a13c-41bb-abba-9cff57fafcb5 WAS [{fsAgent2.Inbox.Items[1].MessageID}]");
            // ToAddress is compared with fsQueue1.ID, while QueueID checks elsewhere compare with
            // PKey; these are separate properties of the queue and are not interchangeable in
            // these asserts.
            Assert.IsTrue(fsAgent2.Inbox.Items[1].ToAddress == fsQueue1.ID,
                $"EXPECTED fsAgent2.Inbox.Items[1].ToAddress == fsQueue1.ID WAS [{fsAgent2.Inbox.Items[1].ToAddress}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[1].ToName == fsQueue1.Name,
                $"EXPECTED fsAgent2.Inbox.Items[1].ToName == fsQueue1.Name WAS [{fsAgent2.Inbox.Items[1].ToName}]");


            // A CallDetail item with TransferringState TransferRinging is attached to 8021 for the
            // consult call. Later events carry TransferAnswered under both the consult and the
            // held-leg ids, and finally Unknown, alongside the call events.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:05.3788622Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":3,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferRinging</TransferringState>\"}],\"SS\":3}", 2);
            // The held leg f3a429c9 reports 8021 as its DT 5 device, with the consult id as
            // DeviceCallid, so the held leg and the consult call appear together in one event.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:05.398\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\"},\"CId\":{\"CId\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":4,\"Id\":\"4006\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":5,\"Id\":\"8021\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":15,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":9,\"Id\":\"8021\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:05.8798622Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"FSCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"SS\":3}", 2);
            // The group key e60aae46 from 4012's earlier event reappears here, with 4012's line in
            // CId and 4006 listed as DT 4. This mirrors how 4006 was picked for the first call.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:06.1298622Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":9,\"Id\":\"2\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e60aae46-ee8d-44f2-a39b-2314d9855862\"},{\"DT\":4,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"SS\":3}", 2);
            // A leg on the consult call 4148b621 is offered from 4006 to 4012. After it,
            // fsAgent2's consult item points at fsAgent3 instead of the queue, and its QueueID
            // holds fsQueue1.PKey.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:06.218\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":4,\"Id\":\"4006\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":15,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":9,\"Id\":\"4012\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);

            // This block checks index 1, the consult item; index 0, the held original call, is not
            // rechecked here, while the agent state still reads ACDHold.
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.ACDHold,
                $"EXPECTED fsAgent2.GetOverridingState() == AgentStates.ACDHold WAS [{fsAgent2.GetOverridingState()}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[1].State == InboxItemState.Outbound,
                $"EXPECTED fsAgent2.Inbox.Items[1].State == InboxItemState.Outbound WAS [{fsAgent2.Inbox.Items[1].State}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[1].FromAddress == fsAgent2.Employee.LineUri,
                $"EXPECTED fsAgent2.Inbox.Items[1].FromAddress == fsAgent2.Employee.LineUri WAS [{fsAgent2.Inbox.Items[1].FromAddress}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[1].FromName == fsAgent2.Name,
                $"EXPECTED fsAgent2.Inbox.Items[1].FromName == fsAgent2.Name WAS [{fsAgent2.Inbox.Items[1].FromName}]");
            // QueueID is now fsQueue1.PKey, where it read Guid.Empty before 4012 was offered the
            // consult.
            Assert.IsTrue(fsAgent2.Inbox.Items[1].QueueID == fsQueue1.PKey,
                $"EXPECTED fsAgent2.Inbox.Items[1].QueueID == fsQueue1.PKey WAS [{fsAgent2.Inbox.Items[1].QueueID}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[1].MessageID == "4148b621-a13c-41bb-abba-9cff57fafcb5",
                $"EXPECTED fsAgent2.Inbox.Items[1].MessageID == 4148b621-a13c-41bb-abba-9cff57fafcb5 WAS [{fsAgent2.Inbox.Items[1].MessageID}]");
            // ToAddress and ToName now equal fsAgent3's line and name. Before the offer to 4012,
            // they equalled fsQueue1's ID and Name.
            Assert.IsTrue(fsAgent2.Inbox.Items[1].ToAddress == fsAgent3.Employee.LineUri,
                $"EXPECTED fsAgent2.Inbox.Items[1].ToAddress == fsAgent3.Employee.LineUri WAS [{fsAgent2.Inbox.Items[1].ToAddress}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[1].ToName == fsAgent3.Name,
                $"EXPECTED fsAgent2.Inbox.Items[1].ToName == fsAgent3.Name WAS [{fsAgent2.Inbox.Items[1].ToName}]");

            // Three events offer the consult to 4012. The first names queue 8021 and 4012 under
            // the consult FSCId at 12:59:06.468. The second is the leg at 12:59:06.378. The third
            // is the native event for call 26718 at 08:59:06.339 local, which is 12:59:06.339 UTC.
            // T runs backwards across the three, yet the Ringing check after them passes.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:06.468Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"FSCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:06.378\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":4,\"Id\":\"4006\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"Jamie3 Holloway\",\"DeviceCallid\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":15,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":9,\"Id\":\"4012\",\"CLID\":\"Jamie3 Holloway\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-27T08:59:06.3389471-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"26718\"},\"CId\":{\"CId\":\"26718\",\"DId\":\"4012\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":3,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":4,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"26718\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // fsAgent3's first item is the consult offer: RingingACD, queued on fsQueue1, with the
            // consult id 4148b621 as MessageID and fsAgent3's own line and name as the recipient.
            Assert.IsTrue(fsAgent3.GetOverridingState() == AgentStates.Ringing,
                $"EXPECTED fsAgent3.GetOverridingState() == AgentStates.Ringing WAS [{fsAgent3.GetOverridingState()}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].State == InboxItemState.RingingACD,
                $"EXPECTED fsAgent3.Inbox.Items[0].State == InboxItemState.RingingACD WAS [{fsAgent3.Inbox.Items[0].State}]");
            // FromAddress and FromName on fsAgent3's item are fsAgent2's line and name, because
            // the consult was placed from 4006. They switch to the original caller 2998 only after
            // the second bridge.
            Assert.IsTrue(fsAgent3.Inbox.Items[0].FromAddress == fsAgent2.Employee.LineUri,
                $"EXPECTED fsAgent3.Inbox.Items[0].FromAddress == fsAgent2.Employee.LineUri WAS [{fsAgent3.Inbox.Items[0].FromAddress}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].FromName == fsAgent2.Name,
                $"EXPECTED fsAgent3.Inbox.Items[0].FromName == fsAgent2.Name WAS [{fsAgent3.Inbox.Items[0].FromName}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].QueueID == fsQueue1.PKey,
                $"EXPECTED fsAgent3.Inbox.Items[0].QueueID == fsQueue1.PKey WAS [{fsAgent3.Inbox.Items[0].QueueID}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].MessageID == "4148b621-a13c-41bb-abba-9cff57fafcb5",
                $"EXPECTED fsAgent3.Inbox.Items[0].MessageID == 4148b621-a13c-41bb-abba-9cff57fafcb5 WAS [{fsAgent3.Inbox.Items[0].MessageID}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].ToAddress == fsAgent3.Employee.LineUri,
                $"EXPECTED fsAgent3.Inbox.Items[0].ToAddress == fsAgent3.Employee.LineUri WAS [{fsAgent3.Inbox.Items[0].ToAddress}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].ToName == fsAgent3.Name,
                $"EXPECTED fsAgent3.Inbox.Items[0].ToName == fsAgent3.ToName WAS [{fsAgent3.Inbox.Items[0].ToName}]");


            // TransferRinging is reported again, then 4012's leg reports at 12:59:13.918 and the
            // ACD checks follow. From the native event at 12:59:06.339 UTC to 12:59:13.918 is 7.58
            // s. shift4012.RingingACDDuration, q8021.TotalTTAns and fsAgent3's ACDTimeToAns are
            // all asserted as 7.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:06.6316157Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":3,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferRinging</TransferringState>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:13.918\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":4,\"Id\":\"4006\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"Jamie3 Holloway\",\"DeviceCallid\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":15,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":9,\"Id\":\"4012\",\"CLID\":\"Jamie3 Holloway\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            // After the answer, only the item's state changes. 4012's item still shows fsAgent2 as
            // its origin and the consult id as MessageID; the original call is joined only by the
            // bridges that follow.
            Assert.IsTrue(fsAgent3.GetOverridingState() == AgentStates.ACD,
                $"EXPECTED fsAgent3.GetOverridingState() == AgentStates.ACD WAS [{fsAgent3.GetOverridingState()}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].State == InboxItemState.HandlingACD,
                $"EXPECTED fsAgent3.Inbox.Items[0].State == InboxItemState.HandlingACD WAS [{fsAgent3.Inbox.Items[0].State}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].FromAddress == fsAgent2.Employee.LineUri,
                $"EXPECTED fsAgent3.Inbox.Items[0].FromAddress == fsAgent2.Employee.LineUri WAS [{fsAgent3.Inbox.Items[0].FromAddress}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].FromName == fsAgent2.Name,
                $"EXPECTED fsAgent3.Inbox.Items[0].FromName == fsAgent2.Name WAS [{fsAgent3.Inbox.Items[0].FromName}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].QueueID == fsQueue1.PKey,
                $"EXPECTED fsAgent3.Inbox.Items[0].QueueID == fsQueue1.PKey WAS [{fsAgent3.Inbox.Items[0].QueueID}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].MessageID == "4148b621-a13c-41bb-abba-9cff57fafcb5",
                $"EXPECTED fsAgent3.Inbox.Items[0].MessageID == 4148b621-a13c-41bb-abba-9cff57fafcb5 WAS [{fsAgent3.Inbox.Items[0].MessageID}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].ToAddress == fsAgent3.Employee.LineUri,
                $"EXPECTED fsAgent3.Inbox.Items[0].ToAddress == fsAgent3.Employee.LineUri WAS [{fsAgent3.Inbox.Items[0].ToAddress}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].ToName == fsAgent3.Name,
                $"EXPECTED fsAgent3.Inbox.Items[0].ToName == fsAgent3.ToName WAS [{fsAgent3.Inbox.Items[0].ToName}]");

            // The native answer counterpart for 26718 and two TransferAnswered details for the
            // consult come before the first bridge at 12:59:14.218.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-27T08:59:14.0892583-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"26718\"},\"CId\":{\"CId\":\"26718\",\"DId\":\"4012\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":9,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":4,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"26718\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:14.1549794Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":3,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:14.1559802Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":3,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}", 2);
            // This is the first bridge of the transfer: BridgeAId is f3a429c9, the held leg, and
            // BridgeBId is 4148b621, the consult. Its CLD.GCId is f3a429c9, while CId stays the
            // consult id. The next assertion shows 4012's item MessageID switching to f3a429c9,
            // the BridgeAId.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:14.218\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"4012\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":4,\"Id\":\"4006\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"4012 4012\",\"DeviceCallid\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":15,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":9,\"Id\":\"4012\",\"CLID\":\"4012 4012\",\"DeviceCallid\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"BridgeBId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);

            // Only MessageID is checked after this bridge. The other item fields are next checked
            // after the second bridge, by which point they show the original caller.
            Assert.IsTrue(fsAgent3.Inbox.Items[0].MessageID ==
                          "f3a429c9-acfc-4a0f-bdfe-66ec62767a33",
                $"EXPECTED fsAgent3.Inbox.Items[0].MessageID == f3a429c9-acfc-4a0f-bdfe-66ec62767a33 WAS [{fsAgent3.Inbox.Items[0].MessageID}]");

            // Another TransferAnswered detail, this time under the held leg's id f3a429c9 rather
            // than the consult id.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:15.9111228Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\"},\"CId\":{\"CId\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":3,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}", 2);

            // At 12:59:27.018 the consult leg reports again under the held leg's GCId. Two native
            // events for 26717 on 4006 follow, at 08:59:27.06 and 08:59:27.16 local, which are
            // 12:59:27.06 and 12:59:27.16 UTC. A repeat of the TransferAnswered detail for
            // f3a429c9 sits between them.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:27.018\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"4012\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":4,\"Id\":\"4006\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"4012 4012\",\"DeviceCallid\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4012\",\"CLID\":\"4012 4012\",\"DeviceCallid\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"BridgeBId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-27T08:59:27.0635729-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"26717\"},\"CId\":{\"CId\":\"26717\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":2,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"26717\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:27.2046681Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\"},\"CId\":{\"CId\":\"f3a429c9-acfc-4a0f-bdfe-66ec62767a33\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":3,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}", 2);
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-27T08:59:27.1646414-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"26717\"},\"CId\":{\"CId\":\"26717\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":2,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"26717\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // This is the second bridge: BridgeAId is the original global call 53712434 and
            // BridgeBId is the consult 4148b621, so the caller 2998 is now joined to 4012. This
            // event is the only one in the stream that carries SPNE. After it, 4012's item reports
            // the original caller's number and name, with MessageID 53712434.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:27.698\",\"ET\":46,\"Cause\":116,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"4012\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\"},{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"4012 4012\",\"DeviceCallid\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\"},{\"DT\":9,\"Id\":\"4012\",\"CLID\":\"4012 4012\",\"DeviceCallid\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"BridgeBId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SPNE\":true}", 2);
            // 4012 stays ACD and HandlingACD through the bridge. QueueID stays fsQueue1.PKey, the
            // consult's queue, not fsQueue2, where the call first arrived.
            Assert.IsTrue(fsAgent3.GetOverridingState() == AgentStates.ACD,
                $"EXPECTED fsAgent3.GetOverridingState() == AgentStates.ACD WAS [{fsAgent3.GetOverridingState()}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].State == InboxItemState.HandlingACD,
                $"EXPECTED fsAgent3.Inbox.Items[0].State == InboxItemState.HandlingACD WAS [{fsAgent3.Inbox.Items[0].State}]");
            // FromAddress and FromName now show the original caller, and MessageID is 53712434,
            // the BridgeAId of the second bridge.
            Assert.IsTrue(fsAgent3.Inbox.Items[0].FromAddress == "2998",
                $"EXPECTED fsAgent3.Inbox.Items[0].FromAddress == 2998 WAS [{fsAgent3.Inbox.Items[0].FromAddress}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].FromName == "K.MiVCR",
                $"EXPECTED fsAgent3.Inbox.Items[0].FromName == K.MiVCR WAS [{fsAgent3.Inbox.Items[0].FromName}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].QueueID == fsQueue1.PKey,
                $"EXPECTED fsAgent3.Inbox.Items[0].QueueID == fsQueue1.PKey WAS [{fsAgent3.Inbox.Items[0].QueueID}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].MessageID == "53712434-655c-46e9-b0c2-762cb018829c",
                $"EXPECTED fsAgent3.Inbox.Items[0].MessageID == 53712434-655c-46e9-b0c2-762cb018829c WAS [{fsAgent3.Inbox.Items[0].MessageID}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].ToAddress == fsAgent3.Employee.LineUri,
                $"EXPECTED fsAgent3.Inbox.Items[0].ToAddress == fsAgent3.Employee.LineUri WAS [{fsAgent3.Inbox.Items[0].ToAddress}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].ToName == fsAgent3.Name,
                $"EXPECTED fsAgent3.Inbox.Items[0].ToName == fsAgent3.ToName WAS [{fsAgent3.Inbox.Items[0].ToName}]");

            // An event on 4006 for the original call 53712434 at 12:59:29.703. After it, fsAgent2
            // holds exactly one inbox item. The original held item has gone and the consult item
            // has moved to index 0, so every later check of fsAgent2 reads index 0 for the consult
            // call 4148b621.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:29.703Z\",\"ET\":15,\"Cause\":116,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":16,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            // fsAgent2 still reads ACDHold, and the remaining consult item now reads OnHold where
            // it read Outbound at index 1. Its FromAddress and FromName now hold the original
            // caller 2998 rather than fsAgent2's own line.
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.ACDHold,
                $"EXPECTED fsAgent2.GetOverridingState() == AgentStates.ACDHold WAS [{fsAgent2.GetOverridingState()}]");
            Assert.IsTrue(fsAgent2.Inbox.Items.Count == 1,
                $"EXPECTED fsAgent2.Inbox.Items[0].Count == 1 WAS [{fsAgent2.Inbox.Items.Count}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].State == InboxItemState.OnHold,
                $"EXPECTED fsAgent2.Inbox.Items[0].State == InboxItemState.OnHold WAS [{fsAgent2.Inbox.Items[0].State}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].FromAddress == "2998",
                $"EXPECTED fsAgent2.Inbox.Items[0].FromAddress == 2998 WAS [{fsAgent2.Inbox.Items[0].FromAddress}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].FromName == "K.MiVCR",
                $"EXPECTED fsAgent2.Inbox.Items[0].FromName == K.MiVCR WAS [{fsAgent2.Inbox.Items[0].FromName}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].QueueID == fsQueue1.PKey,
                $"EXPECTED fsAgent2.Inbox.Items[0].QueueID == fsQueue1.PKey WAS [{fsAgent2.Inbox.Items[0].QueueID}]");
            // MessageID 4148b621 and fsAgent3 as recipient show that index 0 now holds the consult
            // item, not the original call item that sat there before.
            Assert.IsTrue(fsAgent2.Inbox.Items[0].MessageID == "4148b621-a13c-41bb-abba-9cff57fafcb5",
                $"EXPECTED fsAgent2.Inbox.Items[0].MessageID == 4148b621-a13c-41bb-abba-9cff57fafcb5 WAS [{fsAgent2.Inbox.Items[0].MessageID}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].ToAddress == fsAgent3.Employee.LineUri,
                $"EXPECTED fsAgent2.Inbox.Items[0].ToAddress == fsAgent3.Employee.LineUri WAS [{fsAgent2.Inbox.Items[0].ToAddress}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].ToName == fsAgent3.Name,
                $"EXPECTED fsAgent2.Inbox.Items[0].ToName == fsAgent3.ToName WAS [{fsAgent2.Inbox.Items[0].ToName}]");


            // The consult clears on 4006 at 12:59:29.703, followed by TransferringState Unknown
            // for both the original and the consult ids. The hold ends in this window:
            // 12:59:04.398 to 12:59:29.703 is 25.3 s, matching HoldACDDuration 25 on both
            // shift4006 and q8022.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:29.703Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"FSCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:29.7133581Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:29.7133581Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":3,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}", 2);
            // After this event at 12:59:29.963, fsAgent2 reads Worktimer and so does its consult
            // item.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:29.9633581Z\",\"ET\":38,\"Cause\":122,\"CLD\":{\"GCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"SS\":3}", 2);
            // The worktimer item keeps every field checked in the OnHold block, including the
            // original caller as sender and fsAgent3 as recipient; only the state changes.
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.Worktimer,
                $"EXPECTED fsAgent2.GetOverridingState() == AgentStates.Worktimer WAS [{fsAgent2.GetOverridingState()}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].State == InboxItemState.Worktimer,
                $"EXPECTED fsAgent2.Inbox.Items[0].State == InboxItemState.Worktimer WAS [{fsAgent2.Inbox.Items[0].State}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].FromAddress == "2998",
                $"EXPECTED fsAgent2.Inbox.Items[0].FromAddress == 2998 WAS [{fsAgent2.Inbox.Items[0].FromAddress}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].FromName == "K.MiVCR",
                $"EXPECTED fsAgent2.Inbox.Items[0].FromName == K.MiVCR WAS [{fsAgent2.Inbox.Items[0].FromName}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].QueueID == fsQueue1.PKey,
                $"EXPECTED fsAgent2.Inbox.Items[0].QueueID == fsQueue1.PKey WAS [{fsAgent2.Inbox.Items[0].QueueID}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].MessageID == "4148b621-a13c-41bb-abba-9cff57fafcb5",
                $"EXPECTED fsAgent2.Inbox.Items[0].MessageID == 4148b621-a13c-41bb-abba-9cff57fafcb5 WAS [{fsAgent2.Inbox.Items[0].MessageID}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].ToAddress == fsAgent3.Employee.LineUri,
                $"EXPECTED fsAgent2.Inbox.Items[0].ToAddress == fsAgent3.Employee.LineUri WAS [{fsAgent2.Inbox.Items[0].ToAddress}]");
            Assert.IsTrue(fsAgent2.Inbox.Items[0].ToName == fsAgent3.Name,
                $"EXPECTED fsAgent2.Inbox.Items[0].ToName == fsAgent3.ToName WAS [{fsAgent2.Inbox.Items[0].ToName}]");

            // Two native events for 26717 on 4006, about 0.1 s apart, identical except for T.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-27T08:59:29.8874764-04:00\",\"ET\":1,\"Cause\":18,\"CLD\":{\"GCId\":\"26717\"},\"CId\":{\"CId\":\"26717\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":2,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"26717\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-27T08:59:29.9885447-04:00\",\"ET\":1,\"Cause\":18,\"CLD\":{\"GCId\":\"26717\"},\"CId\":{\"CId\":\"26717\",\"DId\":\"4006\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},{\"DT\":2,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"26717\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // At 12:59:59.570, 29.6 s after the event that put fsAgent2 into Worktimer, comes an
            // event with the same ET and CId but a different Cause. The same pairing spans 4012's
            // worktimer below. shift4006.WTDuration and q8022.WkTimerByAgentDuration are both
            // asserted as 30.
            InjectConversationEvent("{\"T\":\"2018-03-27T12:59:59.5695447Z\",\"ET\":38,\"Cause\":123,\"CLD\":{\"GCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"SS\":3}", 2);
            // The consult leg reports at 13:00:14.858 under the original GCId. Clearing of the
            // consult on 4012 follows, then native events for 26718 at 09:00:15.07 local, which is
            // 13:00:15.07 UTC.
            InjectConversationEvent("{\"T\":\"2018-03-27T13:00:14.858\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"4012\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\"},{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"4012 4012\",\"DeviceCallid\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"53712434-655c-46e9-b0c2-762cb018829c\"},{\"DT\":9,\"Id\":\"4012\",\"CLID\":\"4012 4012\",\"DeviceCallid\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"BridgeBId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            InjectConversationEvent("{\"T\":\"2018-03-27T13:00:15.108Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"FSCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"SS\":3}", 2);
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-27T09:00:15.0703003-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"26718\"},\"CId\":{\"CId\":\"26718\",\"DId\":\"4012\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":2,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"26718\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-27T09:00:15.0703003-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"26718\"},\"CId\":{\"CId\":\"26718\",\"DId\":\"4012\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":2,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"FSCId\":\"26718\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // After this event at 13:00:15.320, fsAgent3 reads Worktimer. 4012's handling ran from
            // the answer at 12:59:13.918 to here, about 61.4 s, spanning the boundary between the
            // 8:45 and 9:00 rows read later.
            InjectConversationEvent("{\"T\":\"2018-03-27T13:00:15.3203003Z\",\"ET\":38,\"Cause\":122,\"CLD\":{\"GCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"SS\":3}", 2);
            Assert.IsTrue(fsAgent3.GetOverridingState() == AgentStates.Worktimer,
                $"EXPECTED fsAgent3.GetOverridingState() == AgentStates.Worktimer WAS [{fsAgent3.GetOverridingState()}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].State == InboxItemState.Worktimer,
                $"EXPECTED fsAgent3.Inbox.Items[0].State == InboxItemState.Worktimer WAS [{fsAgent3.Inbox.Items[0].State}]");
            // 4012's item keeps the original caller, fsQueue1 and id 53712434 into worktimer;
            // entering worktimer does not bring back the consult's origin.
            Assert.IsTrue(fsAgent3.Inbox.Items[0].FromAddress == "2998",
                $"EXPECTED fsAgent3.Inbox.Items[0].FromAddress == 2998 WAS [{fsAgent3.Inbox.Items[0].FromAddress}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].FromName == "K.MiVCR",
                $"EXPECTED fsAgent3.Inbox.Items[0].FromName == K.MiVCR WAS [{fsAgent3.Inbox.Items[0].FromName}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].QueueID == fsQueue1.PKey,
                $"EXPECTED fsAgent3.Inbox.Items[0].QueueID == fsQueue1.PKey WAS [{fsAgent3.Inbox.Items[0].QueueID}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].MessageID == "53712434-655c-46e9-b0c2-762cb018829c",
                $"EXPECTED fsAgent3.Inbox.Items[0].MessageID == 53712434-655c-46e9-b0c2-762cb018829c WAS [{fsAgent3.Inbox.Items[0].MessageID}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].ToAddress == fsAgent3.Employee.LineUri,
                $"EXPECTED fsAgent3.Inbox.Items[0].ToAddress == fsAgent3.Employee.LineUri WAS [{fsAgent3.Inbox.Items[0].ToAddress}]");
            Assert.IsTrue(fsAgent3.Inbox.Items[0].ToName == fsAgent3.Name,
                $"EXPECTED fsAgent3.Inbox.Items[0].ToName == fsAgent3.ToName WAS [{fsAgent3.Inbox.Items[0].ToName}]");

            // Two native events for 26718 on 4012, 0.1 s apart and differing only in T, like the
            // pair seen for 4006.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-27T09:00:15.3735319-04:00\",\"ET\":1,\"Cause\":18,\"CLD\":{\"GCId\":\"26718\"},\"CId\":{\"CId\":\"26718\",\"DId\":\"4012\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":2,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"FSCId\":\"26718\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-27T09:00:15.4746134-04:00\",\"ET\":1,\"Cause\":18,\"CLD\":{\"GCId\":\"26718\"},\"CId\":{\"CId\":\"26718\",\"DId\":\"4012\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":2,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"FSCId\":\"26718\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);



            // An event for 53712434 on 4012's line at 13:00:22.997 lists 4321 as a DT 1 device.
            // This is the only place 4321 appears, and the account-code figures later read through
            // fsCode4321 belong to this call. The Idle check for fsAgent2 comes after this event,
            // so any event since the Worktimer check could be the one that returned 4006 to Idle.
            InjectConversationEvent("{\"T\":\"2018-03-27T13:00:22.9966134Z\",\"ET\":35,\"Cause\":80,\"CLD\":{\"GCId\":\"53712434-655c-46e9-b0c2-762cb018829c\"},\"CId\":{\"CId\":\"53712434-655c-46e9-b0c2-762cb018829c\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":3,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":1,\"Id\":\"4321\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.Idle,
                $"EXPECTED fsAgent2.GetOverridingState() == AgentStates.Idle WAS [{fsAgent2.GetOverridingState()}]");

            // An event with an empty call id on 4006's line, of the same form as the paired events
            // at the start. fsAgent2's LoggedOut is checked only after the matching 4012 event
            // below.
            InjectConversationEvent("{\"T\":\"2018-03-27T13:00:27.5116134Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // The closing event for 4012's worktimer, at 13:01:15.147. 13:00:15.320 to
            // 13:01:15.147 is 59.8 s, and shift4012.WTDuration and q8021.WkTimerByAgentDuration
            // are asserted as 60.
            InjectConversationEvent("{\"T\":\"2018-03-27T13:01:15.1466134Z\",\"ET\":38,\"Cause\":123,\"CLD\":{\"GCId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\"},\"CId\":{\"CId\":\"4148b621-a13c-41bb-abba-9cff57fafcb5\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"SS\":3}", 2);
            Assert.IsTrue(fsAgent3.GetOverridingState() == AgentStates.Idle,
                $"EXPECTED fsAgent3.GetOverridingState() == AgentStates.Idle WAS [{fsAgent3.GetOverridingState()}]");

            // The same empty-call-id event for 4012's line. After it, both agents read LoggedOut,
            // so no agent is logged in when the totals are read.
            InjectConversationEvent("{\"T\":\"2018-03-27T13:01:30.1966134Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"FSCId\":\"\",\"SS\":3}", 2);
            Assert.IsTrue(fsAgent2.GetOverridingState() == AgentStates.LoggedOut,
                $"EXPECTED fsAgent2.GetOverridingState() == AgentStates.LoggedOut WAS [{fsAgent2.GetOverridingState()}]");
            Assert.IsTrue(fsAgent3.GetOverridingState() == AgentStates.LoggedOut,
                $"EXPECTED fsAgent3.GetOverridingState() == AgentStates.LoggedOut WAS [{fsAgent3.GetOverridingState()}]");

            // The row keys are built with no DateTimeKind, at 8:45 and 9:00. The events' UTC times
            // of 12:58 to 13:01 are 08:58 to 09:01 at the -04:00 offset the native events carry.
            // That fits the first call's figures appearing in the 8:45 row and part of 4012's
            // figures in the 9:00 row.
            DateTime start = new DateTime(2018, 3, 27, 8, 45, 0);
            // fsAgent2's figures in the 8:45 row. ACDDuration 60 is the 35 s talked plus the 25 s
            // held, the same 60 as q8022.TotalTalk. ACDTimeToAns 4 matches q8022.TotalTTAns and
            // the agent-by-queue row. The internal counters equal the plain ACD ones.
            var a4006 = fsAgent2.AgentByPeriod.GetCreateAgentInterval(start);
            Assert.IsTrue(a4006.ACDCount == 1,
                $"Expect agent4006.ACDCount == 1 Was [{a4006.ACDCount}]");
            Assert.IsTrue(a4006.ACDDuration == 60,
                $"Expect agent4006.ACDDuration == 60 Was [{a4006.ACDDuration}]");
            Assert.IsTrue(a4006.ACDTimeToAns == 4,
                $"Expect agent4006.ACDTimeToAns == 4 Was [{a4006.ACDTimeToAns}]");
            Assert.IsTrue(a4006.InternalACDCount == 1,
                $"Expect agent4006.InternalACDCount == 1 Was [{a4006.InternalACDCount}]");
            Assert.IsTrue(a4006.InternalACDDuration == 60,
                $"Expect agent4006.InternalACDDuration == 60 Was [{a4006.InternalACDDuration}]");
            // TransOutCount 1 matches the single consult in the stream, which ended with the call
            // bridged from 4006 to 4012.
            Assert.IsTrue(a4006.TransOutCount == 1,
                $"Expect agent4006.TransOutCount == 1 Was [{a4006.TransOutCount}]");

            // ShiftDayTotals splits the same call by state. ACDDuration 35 runs from 12:58:29.377
            // to 12:59:04.398, which is 35.0 s. HoldACDDuration 25 runs from 12:59:04.398 to
            // 12:59:29.703, which is 25.3 s. Together, 35 + 25 = 60, the interval ACDDuration
            // above. WTDuration 30 is the 29.6 s between 4006's two worktimer events.
            AgentShiftDayTotals shift4006 = fsAgent2.ShiftStats.ShiftDayTotals;
            Assert.IsTrue(shift4006.ACDCount == 1,
                $"Expect shift4006.ACDCount  == 1 Was [{shift4006.ACDCount}]");
            Assert.IsTrue(shift4006.ACDDuration == 35,
                $"Expect shift4006.ACDDuration == 35 Was [{shift4006.ACDDuration}]");
            Assert.IsTrue(shift4006.HoldACDCount == 1,
                $"Expect shift4006.HoldACDCount == 1 Was [{shift4006.HoldACDCount}]");
            Assert.IsTrue(shift4006.HoldACDDuration == 25,
                $"Expect shift4006.HoldACDDuration == 25 Was [{shift4006.HoldACDDuration}]");
            Assert.IsTrue(shift4006.RingingACDCount == 1,
                $"Expect shift4006.RingingACDCount == 1 Was [{shift4006.RingingACDCount}]");
            Assert.IsTrue(shift4006.RingingACDDuration == 2,
                $"Expect shift4006.RingingACDDuration == 2 Was [{shift4006.RingingACDDuration}]");
            Assert.IsTrue(shift4006.WTCount == 1,
                $"Expect shift4006.WTCount == 1 Was [{shift4006.WTCount}]");
            Assert.IsTrue(shift4006.WTDuration == 30,
                $"Expect shift4006.WTDuration == 30 Was [{shift4006.WTDuration}]");

            // fsAgent3's 8:45 row records one ACD call of 62 s, counted there as an account-code
            // call. The 4321 event is the only account code in the stream. ACDTimeToAns 7 matches
            // the 7.58 s from the native ringing event at 12:59:06.339 to the answer at
            // 12:59:13.918.
            var a4012 = fsAgent3.AgentByPeriod.GetCreateAgentInterval(start);
            Assert.IsTrue(a4012.ACDCount == 1,
                $"Expect agent4012.ACDCount == 1 Was [{a4012.ACDCount}]");
            Assert.IsTrue(a4012.ACDCountWithAccountCode == 1,
                $"Expect agent4012.ACDCountWithAccountCode == 1 Was [{a4012.ACDCountWithAccountCode}]");
            Assert.IsTrue(a4012.ACDDuration == 62,
                $"Expect agent4012.ACDDuration == 62 Was [{a4012.ACDDuration}]");
            Assert.IsTrue(a4012.ACDTimeToAns == 7,
                $"Expect agent4012.ACDTimeToAns == 7 Was [{a4012.ACDTimeToAns}]");
            Assert.IsTrue(a4012.InboundAccountCodesCount == 1,
                $"Expect agent4012.InboundAccountCodesCount == 1 Was [{a4012.InboundAccountCodesCount}]");
            Assert.IsTrue(a4012.InternalACDCount == 1,
                $"Expect agent4012.InternalACDCount == 1 Was [{a4012.InternalACDCount}]");
            Assert.IsTrue(a4012.InternalACDDuration == 62,
                $"Expect agent4012.InternalACDDuration == 62 Was [{a4012.InternalACDDuration}]");
            // The 9:00 row for fsAgent3 has ACDCount, ACDCountWithAccountCode and ACDTimeToAns at
            // 0, but ACDDuration 60. The call is counted only in the 8:45 row, while its duration
            // is split across both rows. 62 + 60 = 122, the duration asserted for the account-code
            // and agent-by-queue rows below.
            DateTime start2 = new DateTime(2018, 3, 27, 9, 0, 0);
            a4012 = fsAgent3.AgentByPeriod.GetCreateAgentInterval(start2);
            Assert.IsTrue(a4012.ACDCount == 0,
                $"Expect agent4012.ACDCount == 0 Was [{a4012.ACDCount}]");
            Assert.IsTrue(a4012.ACDCountWithAccountCode == 0,
                $"Expect agent4012.ACDCountWithAccountCode == 0 Was [{a4012.ACDCountWithAccountCode}]");
            Assert.IsTrue(a4012.ACDDuration == 60,
                $"Expect agent4012.ACDDuration == 60 Was [{a4012.ACDDuration}]");
            Assert.IsTrue(a4012.ACDTimeToAns == 0,
                $"Expect agent4012.ACDTimeToAns == 0 Was [{a4012.ACDTimeToAns}]");

            // fsAgent3's shift totals: ACDDuration 62 equals the 8:45 row's figure.
            // RingingACDDuration 7 comes from the 7.58 s ring, and WTDuration 60 from the 59.8 s
            // worktimer.
            AgentShiftDayTotals shift4012 = fsAgent3.ShiftStats.ShiftDayTotals;
            Assert.IsTrue(shift4012.ACDCount == 1,
                $"Expect shift4012.ACDCount  == 1 Was [{shift4012.ACDCount}]");
            Assert.IsTrue(shift4012.ACDDuration == 62,
                $"Expect shift4012.ACDDuration == 62 Was [{shift4012.ACDDuration}]");
            Assert.IsTrue(shift4012.RingingACDCount == 1,
                $"Expect shift4012.RingingACDCount == 1 Was [{shift4012.RingingACDCount}]");
            Assert.IsTrue(shift4012.RingingACDDuration == 7,
                $"Expect shift4012.RingingACDDuration == 7 Was [{shift4012.RingingACDDuration}]");
            Assert.IsTrue(shift4012.WTCount == 1,
                $"Expect shift4012.WTCount == 1 Was [{shift4012.WTCount}]");
            Assert.IsTrue(shift4012.WTDuration == 60,
                $"Expect shift4012.WTDuration == 60 Was [{shift4012.WTDuration}]");

            // Reads the row pairing fsAgent3 with fsCode4321 at the 8:45 key. Its ACDDuration of
            // 122 equals 62 + 60, the sum of both of 4012's interval rows, even though the key is
            // 8:45 alone. Device.PKey shows that the row belongs to the account code.
            AccountCodeByAgentInterval a4012ByAccountCode = this.GetAccountCodeByAgentInterval(fsAgent3, fsCode4321,
                start);
            Assert.IsTrue(a4012ByAccountCode.ACDCount == 1,
                $"Expected a4012ByAccountCode.ACDCount == 1 was [{a4012ByAccountCode.ACDCount}]");
            Assert.IsTrue(a4012ByAccountCode.ACDDuration == 122,
                $"Expected a4012ByAccountCode.ACDDuration == 122 was [{a4012ByAccountCode.ACDDuration}]");
            Assert.IsTrue(a4012ByAccountCode.Device.PKey == fsCode4321.PKey,
                $"Expected a4012ByAccountCode.Device.PKey == fsCode4321.PKey was [{a4012ByAccountCode.Device.PKey}]");

            // GetCreateInterval is read through an as cast, so a row of another type becomes null
            // and the first assert throws NullReferenceException instead of printing its message.
            // fsQueue2's 8:45 row shows one call offered and serviced, counted under AnsBy1Count.
            // Its AnsACDByAgentDuration 35 and HoldACDByAgentDuration 25 repeat 4006's shift
            // split. WkTimerByAgentDuration 30 is assigned here, even though 4006's item showed
            // fsQueue1.PKey during worktimer.
            QueueByPeriodData q8022 = fsQueue2.IntervalData.GetCreateInterval(start, false) as QueueByPeriodData;
            Assert.IsTrue(q8022.ACDCount == 1,
                $"Expected queue8022.ACDCount == 1 Was {q8022.ACDCount}");
            Assert.IsTrue(q8022.AnsACDByAgentCount == 1,
                $"Expected queue8022.AnsACDByAgentCount == 1 Was {q8022.AnsACDByAgentCount}");
            Assert.IsTrue(q8022.AnsACDByAgentDuration == 35,
                $"Expected queue8022.AnsACDByAgentDuration == 35 Was {q8022.AnsACDByAgentDuration}");
            Assert.IsTrue(q8022.AnsBy1Count == 1,
                $"Expected queue8022.AnsBy1Count == 1 Was {q8022.AnsBy1Count}");
            Assert.IsTrue(q8022.HoldACDByAgentCount == 1,
                $"Expected queue8022.HoldACDByAgentCount  == 1 Was {q8022.HoldACDByAgentCount}");
            Assert.IsTrue(q8022.HoldACDByAgentDuration == 25,
                $"Expected queue8022.HoldACDByAgenttDuration == 25 Was {q8022.HoldACDByAgentDuration}");
            Assert.IsTrue(q8022.InternalACDCount == 1,
                $"Expected queue8022.InternalACDCount  == 1 Was {q8022.InternalACDCount}");
            Assert.IsTrue(q8022.InternalACDDuration == 60,
                $"Expected queue8022.InternalACDDuration == 60 Was {q8022.InternalACDDuration}");
            Assert.IsTrue(q8022.Offered == 1,
                $"Expected queue8022.Offered == 1 Was {q8022.Offered}");
            Assert.IsTrue(q8022.ServiceCount == 1,
                $"Expected queue8022.ServiceCount == 1 Was {q8022.ServiceCount}");
            Assert.IsTrue(q8022.TotalTTAns == 4,
                $"Expected queue8022.TotalTTAns == 4 Was {q8022.TotalTTAns}");
            Assert.IsTrue(q8022.TotalTalk == 60,
                $"Expected queue8022.TotalTalk == 60 Was {q8022.TotalTalk}");
            Assert.IsTrue(q8022.WkTimerByAgentCount == 1,
                $"Expected queue8022.WkTimerByAgentCount == 1 Was {q8022.WkTimerByAgentCount}");
            Assert.IsTrue(q8022.WkTimerByAgentDuration == 30,
                $"Expected queue8022.WkTimerByAgentDuration == 30 Was {q8022.WkTimerByAgentDuration}");
            // Ties the queue's talk figure to its split: 60 = 35 + 25. A change that drops hold
            // time from TotalTalk, or counts it twice, fails here even if each figure above still
            // passes.
            Assert.IsTrue(q8022.TotalTalk == q8022.AnsACDByAgentDuration + q8022.HoldACDByAgentDuration,
                $"Expected queue8022.TotalTalk == queue8022.AnsACDByAgentDuration + queue8022.HoldACDByAgentDuration Was {q8022.TotalTalk}");

            // This is fsAgent2's row within fsQueue2's per-device data, read with a direct cast,
            // so a row of another type throws InvalidCastException. Its ACDDuration 60 and
            // ACDTimeToAns 4 equal the agent's own 8:45 row, and RequeueCount stays 0 for this
            // stream.
            AgentByQueueData q8022BY4006 =
                (AgentByQueueData) fsQueue2.DeviceByDeviceManager.GetCreateData(fsAgent2);
            Assert.IsTrue(q8022BY4006.ACDCount == 1,
                $"Expected q8022Bya4006.ACDCount == 1 was [{q8022BY4006.ACDCount}] ");
            Assert.IsTrue(q8022BY4006.ACDDuration == 60,
                $"Expected q8022Bya4006.ACDDuration == 60 was [{q8022BY4006.ACDDuration}] ");
            Assert.IsTrue(q8022BY4006.ACDTimeToAns == 4,
                $"Expected q8022Bya4006.ACDTimeToAns == 4 was [{q8022BY4006.ACDTimeToAns}] ");
            Assert.IsTrue(q8022BY4006.RequeueCount == 0,
                $"Expected q8022Bya4006.RequeueCount == 0 was [{q8022BY4006.RequeueCount}] ");
            Assert.IsTrue(q8022BY4006.Device.PKey == fsAgent2.PKey,
                $"Expected q8022Bya4006.Device.PKey == fsAgent2.PKey was [{q8022BY4006.Device.PKey}] ");

            // fsQueue1's 8:45 row shows the consult offered and serviced once, counted under
            // AnsBy2Count, the counter the test's name refers to. TotalTTAns 7 is 4012's ringing
            // time. InternalACDDuration and TotalTalk of 62 equal fsAgent3's 8:45 ACDDuration.
            QueueByPeriodData q8021 = fsQueue1.IntervalData.GetCreateInterval(start, false) as QueueByPeriodData;
            Assert.IsTrue(q8021.ACDCount == 1,
                $"Expected queue8021.ACDCount == 1 Was {q8021.ACDCount}");
            Assert.IsTrue(q8021.AnsACDByAgentCount == 0,
                $"Expected queue8021.AnsACDByAgentCount == 1 Was {q8021.AnsACDByAgentCount}");
            // AnsACDByAgentDuration is 47 while AnsACDByAgentCount is 0 in this row. The count
            // appears only in the 9:00 row, while the duration is split 47 and 75 between the two
            // rows.
            Assert.IsTrue(q8021.AnsACDByAgentDuration == 47,
                $"Expected queue8021.AnsACDByAgentDuration == 47 Was {q8021.AnsACDByAgentDuration}");
            Assert.IsTrue(q8021.AnsBy2Count == 1,
                $"Expected queue8021.AnsBy2Coun == 47 Was {q8021.AnsBy2Count}");
            Assert.IsTrue(q8021.InternalACDCount == 1,
                $"Expected queue8021.InternalACDCount  == 1 Was {q8021.InternalACDCount}");
            Assert.IsTrue(q8021.InternalACDDuration == 62,
                $"Expected queue8021.InternalACDDuration == 62 Was {q8021.InternalACDDuration}");
            Assert.IsTrue(q8021.Offered == 1,
                $"Expected queue8021.Offered == 1 Was {q8021.Offered}");
            Assert.IsTrue(q8021.ServiceCount == 1,
                $"Expected queue8021.ServiceCount == 1 Was {q8021.ServiceCount}");
            Assert.IsTrue(q8021.TotalTTAns == 7,
                $"Expected queue8021.TotalTTAns == 7 Was {q8021.TotalTTAns}");
            Assert.IsTrue(q8021.TotalTalk == 62,
                $"Expected queue8021.TotalTalk == 62 Was {q8021.TotalTalk}");
            // fsQueue1's 9:00 row records no new offer but has AnsACDByAgentCount 1 with 75 s; 47
            // + 75 = 122, the same total as the account-code rows. The worktimer count of 1 and
            // its 60 s appear here. That fits 4012's worktimer start at 13:00:15.320, which is
            // 09:00:15 at the -04:00 offset.
            q8021 = fsQueue1.IntervalData.GetCreateInterval(start2, false) as QueueByPeriodData;
            Assert.IsTrue(q8021.ACDCount == 0,
                $"Expected queue8021.ACDCount == 0 Was {q8021.ACDCount}");
            Assert.IsTrue(q8021.AnsACDByAgentCount == 1,
                $"Expected queue8021.AnsACDByAgentCount == 1 Was {q8021.AnsACDByAgentCount}");
            Assert.IsTrue(q8021.AnsACDByAgentDuration == 75,
                $"Expected queue8021.AnsACDByAgentDuration == 75 Was {q8021.AnsACDByAgentDuration}");
            Assert.IsTrue(q8021.InternalACDCount == 0,
                $"Expected queue8021.InternalACDCount  == 0 Was {q8021.InternalACDCount}");
            Assert.IsTrue(q8021.InternalACDDuration == 60,
                $"Expected queue8021.InternalACDDuration == 60 Was {q8021.InternalACDDuration}");
            Assert.IsTrue(q8021.Offered == 0,
                $"Expected queue8021.Offered == 0 Was {q8021.Offered}");
            Assert.IsTrue(q8021.ServiceCount == 0,
                $"Expected queue8021.ServiceCount == 0 Was {q8021.ServiceCount}");
            Assert.IsTrue(q8021.TotalTalk == 60,
                $"Expected queue8021.TotalTalk == 60 Was {q8021.TotalTalk}");
            Assert.IsTrue(q8021.WkTimerByAgentCount == 1,
                $"Expected queue8021.WkTimerByAgentCount == 1 Was {q8021.WkTimerByAgentCount}");
            Assert.IsTrue(q8021.WkTimerByAgentDuration == 60,
                $"Expected queue8021.WkTimerByAgentDuration == 60 Was {q8021.WkTimerByAgentDuration}");

            // The queue-side account-code row for fsQueue1 and fsCode4321 at 8:45 shows the same
            // single call and 122 s (62 + 60) as the agent-side row for fsAgent3.
            AccountCodeByQueueInterval q8021ByAccountCode = this.GetAccountCodeByQueueInterval(fsQueue1, fsCode4321,
                start);
            Assert.IsTrue(q8021ByAccountCode.ACDCount == 1,
                $"Expected queueByAccountCode.ACDCount == 1 was [{q8021ByAccountCode.ACDCount}]");
            Assert.IsTrue(q8021ByAccountCode.ACDDuration == 122,
                $"Expected queueByAccountCode.ACDDuration == 122 was [{q8021ByAccountCode.ACDDuration}]");
            Assert.IsTrue(q8021ByAccountCode.Device.PKey == fsCode4321.PKey,
                $"Expected queueByAccountCode.Device.PKey == fsCode4321.PKey was [{q8021ByAccountCode.Device.PKey}]");

            // fsAgent3's row inside fsQueue1 has ACDDuration 122, again 62 + 60, whereas
            // fsAgent2's row in fsQueue2 holds 60. ACDTimeToAns 7 matches 4012's ringing time.
            AgentByQueueData q8021By4012 = (AgentByQueueData) fsQueue1.DeviceByDeviceManager.GetCreateData(fsAgent3);
            Assert.IsTrue(q8021By4012.ACDCount == 1,
                $"Expected q8021Bya4012.ACDCount == 1 was [{q8021By4012.ACDCount}] ");
            Assert.IsTrue(q8021By4012.ACDDuration == 122,
                $"Expected q8021Bya4012.ACDDuration == 122 was [{q8021By4012.ACDDuration}] ");
            Assert.IsTrue(q8021By4012.ACDTimeToAns == 7,
                $"Expected q8021Bya4012.ACDTimeToAns == 4 was [{q8021By4012.ACDTimeToAns}] ");
            Assert.IsTrue(q8021By4012.RequeueCount == 0,
                $"Expected q8021Bya4012.RequeueCount == 0 was [{q8021By4012.RequeueCount}] ");
            Assert.IsTrue(q8021By4012.Device.PKey == fsAgent3.PKey,
                $"Expected q8021Bya4012.Device.PKey == fsAgent3.PKey was [{q8021By4012.Device.PKey}] ");
            
            // IsAllCallsFinished must report true after every event has been injected. Because it
            // is placed last, it runs only when every statistic above has passed.
            Assert.AreEqual(true, IsAllCallsFinished());
        }
    }
}
