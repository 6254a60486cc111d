/*
 * Replays a captured stream of JSON conversation events, in order, through InjectConversationEvent
 * to drive one scenario. An inbound call from 5000 reaches queue 520 and agent 200. Agent 200 then
 * places a consult that passes through 666 and queue 522 to agent 202, and completes the transfer
 * so that agent 202's linked call lists 5000 and 202. Assertions at four checkpoints read the
 * state built up by all earlier events: before the inbound call, during the consult, after the
 * transfer and after the call ends. A static settings field is set by reflection at the start and
 * cleared again at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using NUnit.Framework;

using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        /// <summary>
        /// Runs as one long ordered script with no per-step setup. The switch node, both agents,
        /// both queue numbers, the media server's PBX type and the special-device setting are all
        /// configured here before the first event is injected. Every later assertion reads state
        /// left behind by the events above it, so adding, removing or reordering an injected event
        /// can shift the expected state values, inbox counts or participant keys at any checkpoint
        /// below it. After changing one event, recheck all four assertion blocks, not only the
        /// nearest one.
        /// </summary>
        [Test]
        public void ACDToQ1A1_ConsultRPToIVRToQ2A2_CompleteTransfer_CheckParticipant()
        {
            //Register the Switch
            UseNodeAs(2, "10.46.56.38", "", 0, 0);

            //Register Agents
            UseAgentAs(fsAgent1, "200", "200");
            // Agent 202 is the consult target. Later events refer to this agent in two forms: the
            // SIP-style DId that includes the host part, and the bare Id "202". Both forms carry
            // the same DPkey or DevicePkey value (eb705dc5…), just as agent 200's events carry
            // 8c20f513… in both forms. The mid-consult and post-transfer checks look for the
            // participant key "202", so the number registered here has to match the bare Id
            // strings used in the events' DIds lists.
            UseAgentAs(fsAgent2, "202", "202");

            //Register Queue
            UseQueueAs(fsQueue1, "520", "520");
            // Registers 522, the number the consult reaches after 666. From the ET 10 event at
            // 19:26:08.341 onward, that leg's events carry DId "522" with DPkey 2d6c3c28…, while
            // the original inbound call keeps DId "520" with DPkey 3ceeea6f…. Near the end, the ET
            // 15 event lists 522 as the DT 17 entry beside agent 200 as DT 16. Both queue numbers
            // therefore feed into the transfer steps that the later checkpoints depend on.
            UseQueueAs(fsQueue1, "522", "522");

            ((jaltaRen.BAL.DataAnalysis.Devices.MediaServer)(fsMedia1)).PBXType = jaltaRen.Configuration.BusinessObjects.SIP.PbxType.ShorelineAvaya;

            //DraleLioSipSettings.SpecialDeviceDNs
            FieldInfo f0 = typeof(jaltaRen.Framework.ContactCenterManagement.DraleLioSipSettings).GetField("mSpecialDeviceDNs", BindingFlags.NonPublic | BindingFlags.Static);
            // Writes the private static field mSpecialDeviceDNs through reflection, so the value
            // applies to every reader of that setting in the process, not only to this test. "127"
            // is the Id of the DT 5 and DT 9 entries in agent 200's second outbound leg, call id
            // 75857a93…, introduced by the "New Call Agent1" event. If the field is renamed or
            // made non-static, GetField returns null and this line throws a NullReferenceException
            // before any event is injected. The value is reset as the last step of the method.
            f0.SetValue(null, "127");

            //ET: PreRinging, Agent1
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:39.4739337Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"FSCId\":\"\",\"SS\":3}");

            //ET: 28 Router, The call is going to being handle by the Agent directly 
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:39.476926Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"eb40cbcb-cd88-4ad3-997c-410e5388cd6e\"]}");

            //ET: PreRinging, Duplicated
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:39.4889196Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"FSCId\":\"\",\"SS\":3}");

            //ET: 28, Router, Duplicated
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:39.4889196Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"eb40cbcb-cd88-4ad3-997c-410e5388cd6e\"]}");

            //ET: 37 Switch, in ACD, the Route Point will inform that someone is in waiting, is opposite from Genesys that does it the Agent 
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:39.7167243Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.46.56.38\"},\"SS\":3}");

            //ET: PreRinging, Agent2
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:40.8197243Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"FSCId\":\"\",\"SS\":3}");

            //ET: 28, Router
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:40.8197243Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"a82b0fa3-c5d5-4f92-ba87-2e84526c113f\"]}");

            //Check Agent Registered
            Assert.AreEqual((jaltaRen.BAL.DataAnalysis.AgentStates)(2), fsAgent1.GetOverridingState());
            // First checkpoint. It runs after only pre-ringing, router and switch events,
            // including the duplicated pre-ringing and router pair for agent 200. All of these
            // events have an empty CId and GCId. Agent 200 must report AgentStates value 2, the
            // same value expected again after the transfer and at the end of the test, when its
            // inbox is also empty. Since no event so far names a call, a failure here points at
            // registration or at how the duplicates are handled, not at the call flow that
            // follows.
            Assert.IsTrue(fsAgent1.LoggedIn);
            // Zero inbox items is expected because no event so far carries a call id. The first
            // event with a non-empty CId (48b6aaef…) is the ET 21 media server event that follows
            // this block. Had either duplicated event produced an item for agent 200, this count
            // would catch it before the inbound call begins.
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);

            // Agent 202 received a single pre-ringing event and a single router event at
            // 19:25:40.8197243, with no duplicates. It must still reach the same AgentStates value
            // 2 as agent 200. Comparing the two agents shows whether the duplicated pair left
            // agent 200 in a different state from an agent that saw each event only once.
            Assert.AreEqual((jaltaRen.BAL.DataAnalysis.AgentStates)(2), fsAgent2.GetOverridingState());
            // LoggedIn is asserted for both agents at every checkpoint, including after the call
            // ends. No event in this script may log an agent out: not the native switch events,
            // not the ET 1 events, and not the ET 15 event that drops agent 200 from the original
            // call.
            Assert.IsTrue(fsAgent2.LoggedIn);
            // Agent 202's inbox must also be empty here. Its first item is expected only after the
            // consult leg f8dfa6df… reaches device 202, and the mid-consult checkpoint confirms
            // that with a count of exactly one.
            Assert.AreEqual(0, fsAgent2.Inbox.Items.Count);

            //ET: 21, MediaServer
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:47.979\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");

            //ET: 10, MediaServer
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:47.979\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");

            //Cause = 77, 
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:47.979\",\"Cause\":77,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");

            //ET: 10, MediaServer
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:48.081\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");

            //Cause = 77
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:48.081\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");

            //ET: 10, MediaServer
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:48.14\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}");

            //ET: 12, MediaServer - Network Callflows
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:48.14\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:48.2156542Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>48b6aaef-943d-4063-a4a4-b69cbbc4cfd3</GlobalCallId>\"}],\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:48.2156542Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>5000</PFANI>\"}],\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:48.2156542Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>5000</ANI>\"}],\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:48.2156542Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>5000</PhoneNumber>\"}],\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:48.2156542Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>520</PFDNIS>\"}],\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:48.2156542Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>520</DNIS>\"}],\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:48.2156542Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>48b6aaef-943d-4063-a4a4-b69cbbc4cfd3</TicketId>\"}],\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:48.2156542Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Hilaieul aeiou</PFCALLERNAME>\"}],\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:48.2156542Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Hilaieul aeiou</CallerName>\"}],\"SS\":3}");

            //ET: 12
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:48.3826542Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":13,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},{\"DT\":13,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"FSCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"SS\":3}");

            //ET: 9
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:48.8956542Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"SS\":3}");

            //ET: 3
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:49.1736542Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":13,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"SS\":3}");
            //ET: 21, Agent1 Offhook to New One
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:49.6\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"DId\":\"5000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}");

            //ET: 10
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:49.76\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"DId\":\"5000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}");

            //Cause = 77
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2022-02-28T14:25:49.986796-05:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"80631\"},\"CId\":{\"CId\":\"80631\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80631\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}");

            //Cause = 77
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:57.099\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"DId\":\"5000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}");

            //ET: 46 NC,Cause: 120 Connected / Cause: 116 Redirecting
            InjectConversationEvent("{\"T\":\"2022-02-28T19:25:57.12\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"BridgeBId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}");

            //Cause = 77, Switch, Agent1
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2022-02-28T14:25:57.2121233-05:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"80631\"},\"CId\":{\"CId\":\"80631\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":9,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80631\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:06.887364Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\"},\"CId\":{\"CId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"DId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\"},\"DIds\":[{\"DT\":3,\"Id\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferWaiting</TransferringState>\"}],\"SS\":3}");
            // Sent at the same timestamp as the preceding TransferWaiting detail, but addressed to
            // the original call 48b6aaef… through DId 520. The previous detail is addressed to the
            // consult call c336a7a9…, whose CId, DId and DIds Id are all that call id, with no
            // DPkey. Each call id carries its own TransferringState value in a CallDetail XML
            // payload. The two belong together: the ET 47 and ET 8 events that follow reference
            // both ids, through BridgeAId/BridgeBId and DeviceCallid.
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:06.887364Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}");

            //Cause = 93
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:07.121\",\"ET\":47,\"Cause\":93,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":10,\"Id\":\"200\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"DS\":14,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"BridgeBId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");
            // Carries the same timestamp as the ET 47 Cause 93 event above it, but differs in
            // several ways. It uses CId 48b6aaef… instead of c336a7a9…, has no BridgeAId or
            // BridgeBId, and has DS 6 instead of 14. Its DT 9 entry also has an empty
            // DeviceCallid. Both events include a DT 10 entry for 200 that points back to
            // 48b6aaef…, an entry type that no earlier event in the script contains.
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:07.121\",\"ET\":8,\"Cause\":120,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":10,\"Id\":\"200\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"DS\":6,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");

            //New Call Agent1
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\"},\"CId\":{\"CId\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-200 L-200\",\"DeviceCallid\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"127\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":9,\"Id\":\"127\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");

            //New Call 666-Agent2
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.039\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\"},\"CId\":{\"CId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-200 L-200\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":9,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");

            //ET: 10
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.039\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\"},\"CId\":{\"CId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-200 L-200\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":9,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");

            //Cause = 77
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.06\",\"Cause\":77,\"CLD\":{\"GCId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\"},\"CId\":{\"CId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-200 L-200\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":9,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");

            //Cause = 120, Switch -> Agent1 -> Network
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.06\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\"},\"CId\":{\"CId\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-200 L-200\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"127\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":9,\"Id\":\"127\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");

            //ET: 9, Network
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.32Z\",\"ET\":9,\"Cause\":35,\"CLD\":{\"GCId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\"},\"CId\":{\"CId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":8,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"sip:200@10.46.56.38\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"666\",\"CLID\":\"ShoreTel\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"FSCId\":\"\",\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.1958943Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\"},\"CId\":{\"CId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>6d0e4328-9a19-4a21-968d-819452c5418f</GlobalCallId>\"}],\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.1958943Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\"},\"CId\":{\"CId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>200</PFANI>\"}],\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.1958943Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\"},\"CId\":{\"CId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>200</ANI>\"}],\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.1958943Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\"},\"CId\":{\"CId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>200</PhoneNumber>\"}],\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.1958943Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\"},\"CId\":{\"CId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>666</PFDNIS>\"}],\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.1958943Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\"},\"CId\":{\"CId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>666</DNIS>\"}],\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.1958943Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\"},\"CId\":{\"CId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>6d0e4328-9a19-4a21-968d-819452c5418f</TicketId>\"}],\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.1958943Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\"},\"CId\":{\"CId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>L-200, Fr-200</PFCALLERNAME>\"}],\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.1968893Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\"},\"CId\":{\"CId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>L-200, Fr-200</CallerName>\"}],\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.1968893Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\"},\"CId\":{\"CId\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\",\"DId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\"},\"DIds\":[{\"DT\":3,\"Id\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferRinging</TransferringState>\"}],\"SS\":3}");

            //ET: 10
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.24\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\"},\"CId\":{\"CId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-200 L-200\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":9,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");

            //Cause = 77
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.24\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\"},\"CId\":{\"CId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-200 L-200\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":9,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");

            //Cause = 77
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.26\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\"},\"CId\":{\"CId\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-200 L-200\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"127\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":9,\"Id\":\"127\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");

            //ET: 10
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.341\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\"},\"CId\":{\"CId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DId\":\"522\",\"DPkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-200 L-200\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"522\",\"CLID\":\"\",\"DeviceCallid\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DevicePkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":9,\"Id\":\"522\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}");

            //Cause = 103
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.341\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\"},\"CId\":{\"CId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DId\":\"522\",\"DPkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-200 L-200\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"522\",\"CLID\":\"\",\"DeviceCallid\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DevicePkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":9,\"Id\":\"522\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}");

            //Agent Off Net message, it is the one that generated offnet call
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.592Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\"},\"CId\":{\"CId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}");

            //Agent Off Net message
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.592Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\"},\"CId\":{\"CId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.4528361Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\"},\"CId\":{\"CId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Fr-200 L-200</PFCALLERNAME>\"}],\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.4528361Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\"},\"CId\":{\"CId\":\"6d0e4328-9a19-4a21-968d-819452c5418f\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Fr-200 L-200</CallerName>\"}],\"SS\":3}");

            //ET: 12, Queue2
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.7168361Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\"},\"CId\":{\"CId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DId\":\"522\",\"DPkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"},\"DIds\":[{\"DT\":13,\"Id\":\"522\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"},{\"DT\":13,\"Id\":\"522\",\"CLID\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DeviceCallid\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DevicePkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"}],\"FSCId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"SS\":3}");

            //ET: 46, Cause = 120
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:08.96\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\"},\"CId\":{\"CId\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\",\"DId\":\"127\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-200 L-200\",\"DeviceCallid\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"127\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"127\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"BridgeBId\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");

            //ET: 9, Agent2
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:10.005Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\"},\"CId\":{\"CId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":9,\"Id\":\"522\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"SS\":3}");

            //ET: 21, Agent1 -> Agent2
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:10.079\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\"},\"CId\":{\"CId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-200 L-200\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");

            //ET: 3
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:10.342Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\"},\"CId\":{\"CId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DId\":\"522\",\"DPkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"},\"DIds\":[{\"DT\":13,\"Id\":\"522\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"SS\":3}");

            //ET: 10
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:10.261\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\"},\"CId\":{\"CId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-200 L-200\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:10.5265242Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\"},\"CId\":{\"CId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DId\":\"522\",\"DPkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"},\"DIds\":[{\"DT\":3,\"Id\":\"522\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferRinging</TransferringState>\"}],\"SS\":3}");

            //Cause = 77, Switch, Agent2
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2022-02-28T14:26:10.449552-05:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"75154\"},\"CId\":{\"CId\":\"75154\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"75154\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:12.3575395Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\"},\"CId\":{\"CId\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\",\"DId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\"},\"DIds\":[{\"DT\":3,\"Id\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}");

            //Cause = 77
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:12.799\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\"},\"CId\":{\"CId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-200 L-200\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");

            // Native switch event (IsNative true, FSCId 75154) for agent 202's device. It is the
            // last event before the mid-consult checks. Native events stamp local time with an
            // offset rather than Z: 14:26:12.9248642-05:00 is 19:26:12.9248642 UTC. That is about
            // 0.13 s after the preceding ET 6 event at 19:26:12.799, so this pair arrives in UTC
            // time order. The script as a whole does not: for example, the XML details at
            // 19:26:08.4528361 follow events stamped 19:26:08.592.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2022-02-28T14:26:12.9248642-05:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"75154\"},\"CId\":{\"CId\":\"75154\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":9,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"75154\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}");

            // Mid-consult checkpoint for agent 200. By now agent 200's device appears in the
            // original call 48b6aaef… and in the consult legs c336a7a9…, 75857a93… and f8dfa6df….
            // The test expects AgentStates value 4. That differs from the value 2 it had before
            // any call and from agent 202's value 3 at this same moment, so each agent's role in
            // the consult is expected to leave a distinct state.
            Assert.AreEqual((jaltaRen.BAL.DataAnalysis.AgentStates)(4), fsAgent1.GetOverridingState());
            // LoggedIn must still hold while agent 200 has two inbox items and is taking part in
            // several call ids at once.
            Assert.IsTrue(fsAgent1.LoggedIn);
            // Exactly two inbox items are expected, even though the events so far tie several call
            // ids to agent 200's device: 48b6aaef…, c336a7a9…, 75857a93…, f8dfa6df… and the native
            // id 80631. The inbox therefore does not receive one item per call id seen. Any change
            // that maps more of these ids to separate items raises this count above two, and any
            // change that merges the consult into the original call lowers it.
            Assert.AreEqual(2, fsAgent1.Inbox.Items.Count);

            // Agent 202 is expected at AgentStates value 3, not agent 200's value 4. It keeps
            // value 3 after the transfer, once its linked call lists the caller. Only at the
            // end-of-call checkpoint does it fall back to 2.
            Assert.AreEqual((jaltaRen.BAL.DataAnalysis.AgentStates)(3), fsAgent2.GetOverridingState());
            // Before this point, agent 202 has seen only consult-leg events and its own native ET
            // 4 and ET 6 events for switch call id 75154. It must still be logged in.
            Assert.IsTrue(fsAgent2.LoggedIn);
            // The consult passes through call ids 6d0e4328…, f8dfa6df… and the native 75154 before
            // this point. Even so, agent 202 must have exactly one inbox item. A second item would
            // mean that one of those ids was tracked apart from the consult it belongs to.
            Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);

            //Check Participants Agent1
            Assert.AreEqual(fsAgent1.GetCurrentLinkedCall().CallInfoParticipants.Count, 2);
            // While the consult is up, agent 200's current linked call must list the consult
            // target "202" alongside "200" itself. The line above fixes the count at two, so the
            // caller "5000" and the numbers 666, 522 and 127 that appear in the consult events
            // must not be participants of that call.
            Assert.IsTrue(fsAgent1.GetCurrentLinkedCall().CallInfoParticipants.Keys.Contains("200"));
            // Keys are compared as whole strings. If the participant were recorded under the
            // SIP-style DId form instead of the bare Id "202", this check would fail even though
            // the device is the same.
            Assert.IsTrue(fsAgent1.GetCurrentLinkedCall().CallInfoParticipants.Keys.Contains("202"));

            //Check Participants Agent2
            Assert.AreEqual(fsAgent2.GetCurrentLinkedCall().CallInfoParticipants.Count, 2);
            // Agent 202's current linked call must show the same pair, so both agents resolve to a
            // call with identical participant keys. Before this point, agent 202's device was tied
            // only to the f8dfa6df… and native 75154 ids, yet its call must still list "200".
            Assert.IsTrue(fsAgent2.GetCurrentLinkedCall().CallInfoParticipants.Keys.Contains("200"));
            // Finding "200" here means the call shared with agent 202 includes the consulting
            // agent as a participant. The post-transfer block replaces this expectation with
            // "5000". "200" must therefore leave agent 202's participant set between the two
            // checkpoints, through the ET 46 Cause 116 and ET 15 events injected in between.
            Assert.IsTrue(fsAgent2.GetCurrentLinkedCall().CallInfoParticipants.Keys.Contains("202"));

            //Cause = 93
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:13.54\",\"ET\":47,\"Cause\":93,\"CLD\":{\"GCId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\"},\"CId\":{\"CId\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-200 L-200\",\"DeviceCallid\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"BridgeBId\":\"75857a93-fb9a-4024-aa2a-c5a21ab0645d\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");
            // Arrives 20 ms after the ET 47 Cause 93 event on bridge c336a7a9…/75857a93… and
            // bridges c336a7a9… with f8dfa6df… instead. In both events agent 202 is the DT 5 and
            // DT 9 entry. From here on, the consult bridge uses f8dfa6df…, the same id as agent
            // 202's consult leg. The later ET 47 Cause 81 event refers to that same BridgeBId, and
            // the ET 46 Cause 116 event bridges it with the original call 48b6aaef….
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:13.56\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\"},\"CId\":{\"CId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-200 L-200\",\"DeviceCallid\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"DS\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"BridgeBId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");
            
            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:17.0565419Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\"},\"CId\":{\"CId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DId\":\"522\",\"DPkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"},\"DIds\":[{\"DT\":3,\"Id\":\"522\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}");

            //Cause = 81
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:21.42\",\"ET\":47,\"Cause\":81,\"CLD\":{\"GCId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\"},\"CId\":{\"CId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-200 L-200\",\"DeviceCallid\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"202\",\"DeviceCallid\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"202\",\"DeviceCallid\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"BridgeBId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");

            //ET: 1 Agent1 Online
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:21.716Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\"},\"CId\":{\"CId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"SS\":3}");

            //ET: 1 Agent1 Online, original call
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:21.716Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"SS\":3}");

            //ET: 1, Switch, Agent1
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2022-02-28T14:26:21.6652778-05:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"80631\"},\"CId\":{\"CId\":\"80631\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80631\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}");

            // Repeats the previous native ET 1 event for call 80631 at the same timestamp. The
            // only difference is that the DT 2 entry now carries Id "200" and its DevicePkey
            // instead of empty values. The next event repeats it once more, with Cause 81. All
            // three must be absorbed without leaving agent 200 an inbox item, because the
            // post-transfer check expects that inbox to be empty.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2022-02-28T14:26:21.6652778-05:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"80631\"},\"CId\":{\"CId\":\"80631\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":2,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"80631\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}");

            // Third native ET 1 event for 80631 at the same time, differing from the second only
            // in Cause 81 instead of 77. The non-native ids f8dfa6df… and 48b6aaef… for agent 200
            // received ET 1 with Cause 123 just before. By this point, ET 1 has reached agent
            // 200's device on those two ids and on 80631.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2022-02-28T14:26:21.6652778-05:00\",\"ET\":1,\"Cause\":81,\"CLD\":{\"GCId\":\"80631\"},\"CId\":{\"CId\":\"80631\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":2,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"80631\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}");

            //Agent1 Disappear, Cause = 116
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:22.221\",\"ET\":46,\"Cause\":116,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"BridgeBId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SPNE\":true}");

            //Agent1 Disappear, we have key difference with Genesys, in Shoreline when consulting remote party, the local agent is in the conversation, in Genesys the local agent will not be a member of the consult conversation.
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:25.62Z\",\"ET\":15,\"Cause\":116,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":16,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":17,\"Id\":\"522\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"}],\"FSCId\":\"\",\"SS\":3}");
            
            //Check Agents after the transfer
            Assert.AreEqual((jaltaRen.BAL.DataAnalysis.AgentStates)(2), fsAgent1.GetOverridingState());
            // After the ET 1 events on agent 200's call ids and the ET 15 event that drops it from
            // 48b6aaef…, agent 200 is still expected to be logged in. These events must end its
            // part in the calls without touching its login.
            Assert.IsTrue(fsAgent1.LoggedIn);
            // Agent 200's inbox drops from two items to none between the checkpoints, while agent
            // 202 keeps exactly one. After the transfer, nothing is left on the transferring
            // agent's side, neither the original call nor any consult leg.
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);

            // Agent 202 keeps AgentStates value 3 across the transfer. Being connected to the
            // caller instead of to agent 200 is expected to leave the value unchanged.
            Assert.AreEqual((jaltaRen.BAL.DataAnalysis.AgentStates)(3), fsAgent2.GetOverridingState());
            // Agent 202's login is checked again after the ET 46 Cause 116 event. That event
            // bridges the original call 48b6aaef… to agent 202's leg f8dfa6df… and has SPNE set.
            Assert.IsTrue(fsAgent2.LoggedIn);
            // Agent 202 still has one item, even though the original call id 48b6aaef… is now
            // bridged to its leg. The test expects the bridge not to add a second item for the
            // incoming original call.
            Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);
            // The count stays at two while its contents change. With the count fixed at two and
            // both "5000" and "202" required by the next lines, "200" cannot remain a participant.
            // That is how this block shows the caller replacing agent 200 rather than joining as a
            // third party.
            Assert.AreEqual(fsAgent2.GetCurrentLinkedCall().CallInfoParticipants.Count, 2);
            // "5000" is the Id of the DT 4 entry in the ET 46 Cause 116 event and in every event
            // of the original call. That entry's CLID is a caller name, not the number. This check
            // therefore requires the participant to be keyed by the Id rather than by the CLID or
            // by a call id.
            Assert.IsTrue(fsAgent2.GetCurrentLinkedCall().CallInfoParticipants.Keys.Contains("5000"));
            // "202" stays a participant through the transfer. In the bridging event it appears as
            // the Id of both the DT 5 and the DT 9 entries, alongside 5000 as DT 4 and DT 15.
            Assert.IsTrue(fsAgent2.GetCurrentLinkedCall().CallInfoParticipants.Keys.Contains("202"));

            //ET: 36 Switch
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:25.4432377Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}");

            //ET: 36 Switch, duplicated event
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:25.4432377Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\"},\"CId\":{\"CId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"DId\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\"},\"DIds\":[{\"DT\":3,\"Id\":\"c336a7a9-52a1-45eb-9134-44a5dc7dec75\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}");

            // Third TransferringState Unknown detail stamped 19:26:25.4432377, this time for the
            // consult leg f8dfa6df… on 522. With the two above, each of the three call ids named
            // in the transfer bridges (48b6aaef…, c336a7a9… and f8dfa6df…) receives the same state
            // in one batch. 75857a93… does not.
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:25.4432377Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\"},\"CId\":{\"CId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DId\":\"522\",\"DPkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"},\"DIds\":[{\"DT\":3,\"Id\":\"522\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:25.7099494Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}");

            // Repeats the Unknown detail for f8dfa6df… at 19:26:25.7099494, paired with the one
            // for 48b6aaef… just above. c336a7a9… gets no repeat at this time, and the next batch
            // at 19:26:25.9659927 covers only 48b6aaef…. All of these payloads arrive after the
            // post-transfer checkpoint, so only the final block can reflect their effect.
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:25.7099494Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\"},\"CId\":{\"CId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DId\":\"522\",\"DPkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"},\"DIds\":[{\"DT\":3,\"Id\":\"522\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"2d6c3c28-0a9c-4d7e-a7b9-6ee98e257ea4\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}");

            //XML
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:25.9659927Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}");

            //Cause = 81
            InjectConversationEvent("{\"T\":\"2022-02-28T19:26:31\",\"ET\":47,\"Cause\":81,\"CLD\":{\"GCId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},\"CId\":{\"CId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":13,\"Id\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\",\"DeviceCallid\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"48b6aaef-943d-4063-a4a4-b69cbbc4cfd3\",\"BridgeBId\":\"f8dfa6df-8fce-423e-a77e-b6959a34cac6\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}");

            //ET=1
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2022-02-28T14:26:31.1724988-05:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"75154\"},\"CId\":{\"CId\":\"75154\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"75154\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}");

            //ET=1
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2022-02-28T14:26:31.2797573-05:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"75154\"},\"CId\":{\"CId\":\"75154\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":2,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"75154\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}");

            //Check Agents after the call ended
            Assert.AreEqual((jaltaRen.BAL.DataAnalysis.AgentStates)(2), fsAgent1.GetOverridingState());
            // Follows the ET 47 Cause 81 event on bridge 48b6aaef…/f8dfa6df… and the native ET 1
            // events for 75154. None of these events names agent 200's device key: their DIds list
            // 5000, 202 and a DT 13 entry carrying the 520 key. Agent 200 must still be logged in.
            Assert.IsTrue(fsAgent1.LoggedIn);
            // Agent 200's inbox is already empty at the post-transfer checkpoint and must stay
            // that way. The end-of-call events on the bridged ids must not bring back an item for
            // the agent that handed the call over.
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);

            // Agent 202 returns to AgentStates value 2, the value both agents had before the
            // inbound call. This happens once the ET 47 Cause 81 event and its own native ET 1
            // events for 75154 have been injected.
            Assert.AreEqual((jaltaRen.BAL.DataAnalysis.AgentStates)(2), fsAgent2.GetOverridingState());
            // Agent 202 must remain logged in after the call it received through the transfer has
            // ended.
            Assert.IsTrue(fsAgent2.LoggedIn);
            // Agent 202's single item from the transfer must be gone. Both inboxes are then back
            // where they started at the first checkpoint, with both agents at AgentStates value 2.
            Assert.AreEqual(0, fsAgent2.Inbox.Items.Count);

            // Resets the static mSpecialDeviceDNs set at the start of the method. Because the
            // field is static, "127" would otherwise stay in effect for any test that runs later
            // in the same process and reads that setting.
            f0.SetValue(null, "");
        }
    }
}
