/*
 * Replays a scripted series of JSON conversation events for one SIP call through the offboard
 * tester and checks how the call tracking in mStats follows them. The test first sets the media
 * server's regional dialing rules and PBX type, then registers node 2 and two agents. It then
 * injects events in timestamp order. The call is fetched once after the second event, and later
 * asserts re-read that same object, so the test expects the tracker to update it in place. The
 * participant count must go from two to one to zero, and the call must end up finished.
 */
using BAL.DataAnalysis.UnitTests2;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.BusinessObjects;
using System;
using System.Linq;
namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SIPCallScenarioUnitTest : jaltaRen.UnitTests.Common.OffboardTesterBase
    {
        [Test]
        public void MIVC_TFS515750()
        {

            // Local numbers are 7 to 10 digits long with outbound prefix 9. UseNodeAs below
            // receives the same prefix and bounds, so the node and the media server carry matching
            // dialing settings.
            fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
            fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
            fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
            ((MediaServer)fsMedia1).PBXType = jaltaRen.Configuration.BusinessObjects.SIP.PbxType.PRAIRIE_FIRE;
            UseNodeAs(2, "10.46.56.38", "9", 7, 10);
            // The agent ids 2909 and 2158 are the same values that appear as device Id entries in
            // the injected events.
            SetCurrentAgentAs(ref fsAgent1, "2909", "2909", "agent1", "agent1");
            SetCurrentAgentAs(ref fsAgent2, "2158", "2158", "agent2", "agent2");



            // Every event carries call id 74066 and goes to node 2. The first two events share a
            // timestamp, and after them both agent devices are listed in DIds.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2021-03-04T08:26:55.4142932-08:00\",\"ET\":14,\"Cause\":77,\"CLD\":{ \"GCId\":\"74066\"},\"CId\":{ \"CId\":\"74066\",\"DId\":\"2909\",\"DPkey\":\"02c6036c-daec-4010-bca7-3572b7aec2e8\"},\"DIds\":[{ \"DT\":15,\"Id\":\"2909\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"02c6036c-daec-4010-bca7-3572b7aec2e8\"}],\"FSCId\":\"74066\",\"OIP\":\"192.168.5.58\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2021-03-04T08:26:55.4142932-08:00\",\"ET\":11,\"Cause\":131,\"CLD\":{ \"GCId\":\"74066\"},\"CId\":{ \"CId\":\"74066\",\"DId\":\"2909\",\"DPkey\":\"02c6036c-daec-4010-bca7-3572b7aec2e8\"},\"DIds\":[{ \"DT\":4,\"Id\":\"2909\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"02c6036c-daec-4010-bca7-3572b7aec2e8\"},{ \"DT\":5,\"Id\":\"2158\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7739de66-0f54-4a03-9920-6c3a0b402d10\"}],\"FSCId\":\"74066\",\"OIP\":\"192.168.5.58\",\"MT\":8,\"SS\":3}", 2);
            // Fetching the call here, rather than before the first event, means it already exists
            // when the first count is checked.
            var call = mStats.CallTracking.GetCall("74066");
            Assert.IsTrue(call.CallParticipants.Count == 2, "CallParticipants count is {0} but should be 2", call.CallParticipants.Count);
            // The next two events add device 8026, which has no DevicePkey, and the first of them
            // also has an entry with an empty Id. After both events, only one participant is
            // expected.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2021-03-04T08:26:55.5149949-08:00\",\"ET\":4,\"Cause\":77,\"CLD\":{ \"GCId\":\"74066\"},\"CId\":{ \"CId\":\"74066\",\"DId\":\"2909\",\"DPkey\":\"02c6036c-daec-4010-bca7-3572b7aec2e8\"},\"DIds\":[{ \"DT\":5,\"Id\":\"2158\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7739de66-0f54-4a03-9920-6c3a0b402d10\"},{ \"DT\":3,\"Id\":\"8026\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{ \"DT\":4,\"Id\":\"2909\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"02c6036c-daec-4010-bca7-3572b7aec2e8\"},{ \"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"74066\",\"OIP\":\"192.168.5.58\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2021-03-04T08:26:55.5149949-08:00\",\"ET\":6,\"Cause\":77,\"CLD\":{ \"GCId\":\"74066\"},\"CId\":{ \"CId\":\"74066\",\"DId\":\"2909\",\"DPkey\":\"02c6036c-daec-4010-bca7-3572b7aec2e8\"},\"DIds\":[{ \"DT\":9,\"Id\":\"8026\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{ \"DT\":5,\"Id\":\"2158\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7739de66-0f54-4a03-9920-6c3a0b402d10\"},{ \"DT\":4,\"Id\":\"2909\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"02c6036c-daec-4010-bca7-3572b7aec2e8\"}],\"FSCId\":\"74066\",\"OIP\":\"192.168.5.58\",\"MT\":8,\"SS\":3}", 2);
            Assert.IsTrue(call.CallParticipants.Count == 1, "CallParticipants count is {0} but should be 1", call.CallParticipants.Count);
            // The last two events differ only in their second DIds entry: the first has an empty
            // Id, and the second names 2909 with its key. Only after both may the participant list
            // be empty and the call finished.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2021-03-04T08:27:57.8930321-08:00\",\"ET\":1,\"Cause\":77,\"CLD\":{ \"GCId\":\"74066\"},\"CId\":{ \"CId\":\"74066\",\"DId\":\"2909\",\"DPkey\":\"02c6036c-daec-4010-bca7-3572b7aec2e8\"},\"DIds\":[{ \"DT\":5,\"Id\":\"2909\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"02c6036c-daec-4010-bca7-3572b7aec2e8\"},{ \"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"74066\",\"OIP\":\"192.168.5.58\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2021-03-04T08:27:57.9932217-08:00\",\"ET\":1,\"Cause\":77,\"CLD\":{ \"GCId\":\"74066\"},\"CId\":{ \"CId\":\"74066\",\"DId\":\"2909\",\"DPkey\":\"02c6036c-daec-4010-bca7-3572b7aec2e8\"},\"DIds\":[{ \"DT\":5,\"Id\":\"2909\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"02c6036c-daec-4010-bca7-3572b7aec2e8\"},{ \"DT\":2,\"Id\":\"2909\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"02c6036c-daec-4010-bca7-3572b7aec2e8\"}],\"FSCId\":\"74066\",\"OIP\":\"192.168.5.58\",\"MT\":8,\"SS\":3}", 2);
            Assert.IsTrue(call.CallParticipants.Count == 0, "CallParticipants count is {0} but should be 0", call.CallParticipants.Count);
            Assert.IsTrue(call.IsFinished, "call.IsFinished should be true but it's false");
        }
    }
}
