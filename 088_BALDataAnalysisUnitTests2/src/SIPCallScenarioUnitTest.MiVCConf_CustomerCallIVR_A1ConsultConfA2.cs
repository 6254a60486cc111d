/*
 * Replays a fixed script of JSON conversation events through InjectConversationEvent and checks
 * the fixture's two agents, at five checkpoints, for state and inbox items. Setup comes first: a
 * node, fsAgent1 and fsAgent2 bound to extensions 200 and 202, endpoint 666, and buffer and PBX
 * settings on fsMedia1. Events are linked only by the ids they carry: GCId, CId, FSCId, DevicePkey
 * and the BridgeAId/BridgeBId pair. The same few call ids repeat across many events, and the
 * injection order decides the sequence the checkpoints see. Each block of asserts reads the agents
 * right after a block of events, so moving an event across a checkpoint changes what that
 * checkpoint observes.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;
using System;
using System.Threading;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture()]
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        #region Inbound Call Tests

        /// <summary>
        /// The script runs three GUID call ids: 0357… (DId 666, device 5000), 18ec… (agent 200,
        /// same GCId as 0357…) and 6310… (200 and 202). Native events use numeric ids 78989 for 200
        /// and 66865 for 202. Checkpoints pin state and inbox size, and two of them also pin the
        /// addresses on the single remaining inbox item.
        /// </summary>
        [Test()]
        public void MiVCConf_CustomerCallIVR_A1AnswerA1ConsultConfA2_CustomerHangsUP()
        {
            // The node id 2 given here is the same 2 passed as the last argument of every
            // InjectConversationEvent call below, so keep the two in step when editing. The node
            // address reappears as OIP in the call events and as the host part of the agents' sip:
            // DIds.
            var node = UseNodeAs(2, "10.46.56.38", "", 0, 0);
            //Node is using default settings for ANI,DNIS
            var p200 = UseAgentAs(fsAgent1, "200", "200");
            // fsAgent1 is extension 200 and fsAgent2 is extension 202. The events name these
            // agents only through Id "200"/"202", the sip: DIds and the DevicePkey values
            // 8c20f513… for 200 and eb705dc5… for 202, so each key must stay paired with its
            // extension throughout the script.
            var p202 = UseAgentAs(fsAgent2, "202", "202");
            // Endpoint 666 on node 2 is the DId of the first call and of every CallDetail event,
            // all with DevicePkey 254e838e…, so call detail updates below are addressed to this
            // endpoint and not to an agent device.
            AddSIPEndpoint(2, "666", "Main");

            // Set before any event is injected. The wait before the final block is
            // EventBufferDueTime + 300 ms, so with 500 here it is 800 ms, and because it is
            // computed from this field the two stay in step if this value changes.
            fsMedia1.EventBufferDueTime = 500;
            // Set on the same media object right after the buffer time and before the first event,
            // so the setting is already in place for the whole script, including both the
            // GUID-keyed events and the numeric IsNative ones.
            fsMedia1.PBXType = PbxType.Cisco;

            //A1 calls IVR
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:06.5224386Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // This second event for 200 repeats the first event's DId and DevicePkey and adds a
            // single DIds entry and a GRP list. Both events carry empty CId and GCId, so no call
            // exists yet, and the first checkpoint expects empty inboxes after them.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:06.5224386Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"eb40cbcb-cd88-4ad3-997c-410e5388cd6e\"]}", 2);
            // Sent once, between the two agents' pairs, with the node address as the only DId and
            // no DevicePkey, so it names neither agent.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:06.7795897Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.46.56.38\"},\"SS\":3}", 2);
            
            //A2 call IVR
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:07.8125897Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // Mirror of the second event for 200, with 202's DevicePkey and a different GRP value.
            // This pair is the only input for 202 before the first checkpoint.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:07.8125897Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"a82b0fa3-c5d5-4f92-ba87-2e84526c113f\"]}", 2);

            //Assert agent Available
            Assert.AreEqual(AgentStates.Available, fsAgent1.GetOverridingState());
            // First checkpoint, read before any call id appears. Agent 200 must be Available and
            // logged in with zero inbox items, the baseline that the later counts of 2, 1, 1 and 0
            // are measured against.
            Assert.IsTrue(fsAgent1.LoggedIn);
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);
            // The same three checks for fsAgent2. LoggedIn is asserted apart from the state, so a
            // logged-out agent that still reported Available would fail here.
            Assert.AreEqual(AgentStates.Available, fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.LoggedIn);
            Assert.AreEqual(0, fsAgent2.Inbox.Items.Count);

            //Ringing
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:13.936\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            //Holding
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:13.936\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},{\"DT\":9,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            //Failed
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:13.936\",\"Cause\":77,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},{\"DT\":9,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            //Call Setup Complete
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:14.312Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);

            //Assigning Call
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:14.0986947Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>03575525-3912-4002-b3af-35b7a6a7e4eb</GlobalCallId>\"}],\"SS\":3}", 2);
            // This event and those below share one T and call id 0357…, and each carries exactly
            // one XML element in MI CT: PFANI, ANI, PhoneNumber, PFDNIS, DNIS, TicketId,
            // PFCALLERNAME and CallerName, following GlobalCallId just above. The XML sits inside
            // JSON inside a C# literal, so quotes are escaped twice: \\\"1.0\\\" in source becomes
            // \"1.0\" in the JSON text and "1.0" in the XML.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:14.0996929Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>5000</PFANI>\"}],\"SS\":3}", 2);
            // ANI carries 5000, the same value as the PFANI above and as the DT 4 Id in the
            // ringing and holding device lists for this call.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:14.0996929Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>5000</ANI>\"}],\"SS\":3}", 2);
            // PhoneNumber repeats 5000 as well, so three separate details on 0357… all name the
            // same device.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:14.0996929Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>5000</PhoneNumber>\"}],\"SS\":3}", 2);
            // PFDNIS and the DNIS that follows both carry 666, the endpoint registered on node 2.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:14.0996929Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>666</PFDNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:14.0996929Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>666</DNIS>\"}],\"SS\":3}", 2);
            // TicketId repeats the GlobalCallId value exactly, so both details name call 0357…
            // itself.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:14.0996929Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>03575525-3912-4002-b3af-35b7a6a7e4eb</TicketId>\"}],\"SS\":3}", 2);
            // Both caller-name details carry the same text as the CLID of the DT 4 entry in the
            // device lists of the earlier events.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:14.0996929Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Hilaieul aeiou</PFCALLERNAME>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:14.0996929Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Hilaieul aeiou</CallerName>\"}],\"SS\":3}", 2);
            
            // T here is 14.076, earlier than the CallDetail events above and the 14.312Z event
            // before them, so the script is not in timestamp order. Re-sorting by T would change
            // the sequence the checkpoints were written against.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:14.076\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},{\"DT\":9,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // Same four-entry device list as the event above, but with ET 6, Cause 77 and DS 16.
            // It is the last event on CId 0357… with this list before the 200 leg appears.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:14.076\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},{\"DT\":9,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            
            //Phone Rings
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:14.536\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DId\":\"5000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // From the event above onward, 0357… stays as GCId while the CId becomes 18ec…. DT 5
            // is 200 with DeviceCallid 18ec… and 200's DevicePkey, and DT 4 points back to 0357….
            // The bridge event below names exactly this pair of ids.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:14.696\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DId\":\"5000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            //Phone answers
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:14.987Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
            // IsNative events use numeric id 78989 for CId, GCId and FSCId instead of a GUID, MT 8
            // where the GUID device events use MT 2, and local time with a -04:00 offset. Here
            // 14:30:15.01-04:00 equals 18:30:15.01Z, just after the 18:30:14.987Z event above.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2021-10-08T14:30:15.0107055-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"78989\"},\"CId\":{\"CId\":\"78989\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"78989\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            //Calls Bridged
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:22.956\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DId\":\"5000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // BridgeAId 0357… and BridgeBId 18ec… join the 666/5000 call and the 200 leg. The
            // event itself is on CId 18ec… with DId 200 and DS 15, while GCId stays 0357….
            InjectConversationEvent("{\"T\":\"2021-10-08T18:30:22.976\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"BridgeBId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            //Phone Hangs Up
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2021-10-08T14:30:23.1098224-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"78989\"},\"CId\":{\"CId\":\"78989\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":9,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"78989\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            //Consult Call Added
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:00.6636336Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\"},\"CId\":{\"CId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferWaiting</TransferringState>\"}],\"SS\":3}", 2);
            // TransferringState is sent per call id: TransferWaiting on 18ec… just above and
            // TransferAnswered on 0357… here. TransferRinging and TransferAnswered follow later on
            // 6310…, and after the drop both 0357… and 18ec… get Unknown.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:00.6636336Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}", 2);
            // The device list gains a fifth entry, DT 10 for 200 with DeviceCallid 0357…, and
            // keeps the bridge ids. ET 47 arrives with Cause 93 here, while the ET 47 sent after
            // the sleep uses Cause 81.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:00.776\",\"ET\":47,\"Cause\":93,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":10,\"Id\":\"200\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"DS\":14,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"BridgeBId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // This event is on CId 0357… with DId 200. Its DT 5 for 200 now carries DeviceCallid
            // 0357… and its DT 9 DeviceCallid is empty. DS 6 appears nowhere else in the script.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:00.776\",\"ET\":8,\"Cause\":120,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":4,\"Id\":\"5000\",\"CLID\":\"Hilaieul aeiou\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":10,\"Id\":\"200\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"DS\":6,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
           
            //Call A2
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:01.156\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\"},\"CId\":{\"CId\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-2aïeu L-20Çé0\",\"DeviceCallid\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // Call id 6310… is its own GCId. DT 4 is 200 and DT 5 is 202 with 202's DevicePkey. On
            // the ringing event above, the DT 4 DeviceCallid was 18ec…, the leg 200 already holds;
            // in this event it is empty.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:01.316\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\"},\"CId\":{\"CId\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-2aïeu L-20Çé0\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // TransferRinging goes to endpoint 666 but is keyed by the new call id 6310… rather
            // than 18ec….
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:01.4206447Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\"},\"CId\":{\"CId\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferRinging</TransferringState>\"}],\"SS\":3}", 2);

            //A2 Answers
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2021-10-08T14:31:01.6076449-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"66865\"},\"CId\":{\"CId\":\"66865\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"66865\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // ET 6, Cause 77 and DS 16 on 6310… follow the same pattern used on 18ec… before its
            // bridge event. The native 66865 events around it play the part for 202 that the 78989
            // events play for 200.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:04.296\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\"},\"CId\":{\"CId\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-2aïeu L-20Çé0\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // 14:31:04.40-04:00 is 18:31:04.40Z, between the 18:31:04.296 event above and the
            // 18:31:04.936 bridge event below, so this native hang-up sits between them in time as
            // well as in order.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2021-10-08T14:31:04.4008832-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"66865\"},\"CId\":{\"CId\":\"66865\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":9,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"66865\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // The bridge pairs 18ec… as A with 6310… as B. The event's GCId is now 18ec… rather
            // than its own CId 6310…. DT 15 still names 5000, the Id from the first call's DT 4
            // entry, although the device entries are 200 and 202.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:04.936\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\"},\"CId\":{\"CId\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-2a??eu L-20????0\",\"DeviceCallid\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"BridgeBId\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            //Call Merged
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:08.1917166Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\"},\"CId\":{\"CId\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}", 2);

            // Second checkpoint. 200's DevicePkey is on both the 18ec… and 6310… legs, and the
            // assert expects Hold with two inbox items. 202 appears only on 6310… and must be Busy
            // with one item.
            Assert.AreEqual(AgentStates.Hold, fsAgent1.GetOverridingState());
            Assert.IsTrue(fsAgent1.LoggedIn);
            Assert.AreEqual(2, fsAgent1.Inbox.Items.Count);
            Assert.AreEqual(AgentStates.Busy, fsAgent2.GetOverridingState()); //Busy
            // 202 must still be logged in after its native 66865 events, which shows those call
            // events did not log the agent out.
            Assert.IsTrue(fsAgent2.LoggedIn);
            Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);

            //Customer Drops
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:20.2397166Z\",\"ET\":2,\"Cause\":34,\"CLD\":{\"GCId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\"},\"CId\":{\"CId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"}],\"FSCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"SS\":3}", 2);
            // The event above lists six device entries without DT, each pairing an Id with one of
            // the three call ids, and names 0357… as FSCId. After it, InviteInitiator is set to
            // 200 on 18ec….
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:20.2488836Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\"},\"CId\":{\"CId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><InviteInitiator>200</InviteInitiator>\"}],\"SS\":3}", 2);
            // <InviteInitiator /> is a self-closing element, so this detail sends the element with
            // no text for 0357….
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:20.5778891Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><InviteInitiator />\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:21.4939024Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}", 2);
            // Same Unknown detail and same T as the event above, so both 0357… and 18ec… receive
            // it before the third checkpoint.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:21.4939024Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\"},\"CId\":{\"CId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}", 2);

            // Third checkpoint. Agent 200 goes from two inbox items to one and from Hold to Busy.
            // Each agent's single item must show the fixed text 3-Party Conf as both FromAddress
            // and FromName instead of an extension.
            Assert.AreEqual(AgentStates.Busy, fsAgent1.GetOverridingState()); //Busy
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);
            Assert.AreEqual(fsAgent1.Inbox.Items[0].FromAddress, "3-Party Conf");
            Assert.AreEqual(fsAgent1.Inbox.Items[0].FromName, "3-Party Conf");
            // Same expectations for 202, whose count stays at one from the second checkpoint while
            // its item's addresses change to 3-Party Conf.
            Assert.AreEqual(AgentStates.Busy, fsAgent2.GetOverridingState()); //Busy
            Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);
            Assert.AreEqual(fsAgent2.Inbox.Items[0].FromAddress, "3-Party Conf");
            Assert.AreEqual(fsAgent2.Inbox.Items[0].FromName, "3-Party Conf");

            // ET 1 with Cause 140 on CId 0357… has no device list, only the call id, DId 5000 and
            // FSCId. It is the first event after the third checkpoint.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:29.0249024Z\",\"ET\":1,\"Cause\":140,\"CLD\":{\"GCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\"},\"CId\":{\"CId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"DId\":\"5000\"},\"FSCId\":\"03575525-3912-4002-b3af-35b7a6a7e4eb\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:29.0380105Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\"},\"CId\":{\"CId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><InviteInitiator />\"}],\"SS\":3}", 2);
            // IsConference False is sent for 18ec… here and again after the next bridge event,
            // together with repeated empty InviteInitiator details. The fourth checkpoint then
            // expects the 3-Party Conf text to be gone from both inboxes.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:29.0380105Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\"},\"CId\":{\"CId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><IsConference>False</IsConference>\"}],\"SS\":3}", 2);
            // A second bridge event for the same 18ec…/6310… pair, now with DS 15 and a filled-in
            // CLID for 202 in DT 5 and DT 9. DT 15 still names 5000.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:29.195\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\"},\"CId\":{\"CId\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-2a??eu L-20????0\",\"DeviceCallid\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Fr.Çé 202 L-â20â2aïeu\",\"DeviceCallid\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Fr.Çé 202 L-â20â2aïeu\",\"DeviceCallid\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"DS\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"BridgeBId\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // Repeats the empty InviteInitiator already sent to 18ec…, with a later T. Both this
            // duplicate and the next IsConference one are sent as given.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:32.7940842Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\"},\"CId\":{\"CId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><InviteInitiator />\"}],\"SS\":3}", 2);

            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:33.5470749Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\"},\"CId\":{\"CId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><IsConference>False</IsConference>\"}],\"SS\":3}", 2);
            // The only InviteInitiator detail for 6310…. After it, the last InviteInitiator each
            // of the three call ids received is an empty element.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:33.5470749Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\"},\"CId\":{\"CId\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><InviteInitiator />\"}],\"SS\":3}", 2);
            
            // Fourth checkpoint. Both agents stay Busy with one item each, but the item now shows
            // FromAddress 200 and ToAddress 202, the DT 4 and DT 5 Ids of call id 6310….
            Assert.AreEqual(AgentStates.Busy, fsAgent1.GetOverridingState());
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);
            Assert.AreEqual(fsAgent1.Inbox.Items[0].FromAddress, "200");
            Assert.AreEqual(fsAgent1.Inbox.Items[0].ToAddress, "202");
            // 202 must see the same From/To pair as 200, not a reversed one, even though its own
            // device is the DT 5 side.
            Assert.AreEqual(AgentStates.Busy, fsAgent2.GetOverridingState());
            Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);
            Assert.AreEqual(fsAgent2.Inbox.Items[0].FromAddress, "200");
            Assert.AreEqual(fsAgent2.Inbox.Items[0].ToAddress, "202");

            // Must sleep for at least the event buffering time plus some
            // more to make sure it has a chance to hit the timeout and get 
            // far enough to start publishing all the events.  Currently this
            // all happens in one atomic transaction with exclusion semantics
            // so that it's Test-Thread safe as well.
            Thread.Sleep(fsMedia1.EventBufferDueTime + 300);

            // Injected only after the 800 ms wait (500 + 300). ET 47 with Cause 81 and DS 5 on
            // 6310… keeps the 18ec…/6310… bridge ids.
            InjectConversationEvent("{\"T\":\"2021-10-08T18:31:35.135\",\"ET\":47,\"Cause\":81,\"CLD\":{\"GCId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\"},\"CId\":{\"CId\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"Fr-2a??eu L-20????0\",\"DeviceCallid\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Fr.Çé 202 L-â20â2aïeu\",\"DeviceCallid\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":15,\"Id\":\"5000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Fr.Çé 202 L-â20â2aïeu\",\"DeviceCallid\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"18ec31dd-90db-4dff-8b6b-654a76c16a9d\",\"BridgeBId\":\"6310aa62-de2d-4fcf-b863-c91bc66b2a22\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // Native end events come in pairs. The first of each pair has a DT 2 entry with an
            // empty Id, and the second repeats it with the agent's Id and DevicePkey. Both events
            // are sent for 66865 and then for 78989.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2021-10-08T14:31:35.335137-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"66865\"},\"CId\":{\"CId\":\"66865\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"66865\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2021-10-08T14:31:35.335137-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"66865\"},\"CId\":{\"CId\":\"66865\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":2,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"66865\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // 200's pair follows 202's. Its times, 14:31:35.44-04:00 and 14:31:35.54-04:00, equal
            // 18:31:35.44Z and 18:31:35.54Z, after the ET 47 event at 18:31:35.135.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2021-10-08T14:31:35.4381019-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"78989\"},\"CId\":{\"CId\":\"78989\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"78989\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2021-10-08T14:31:35.539105-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"78989\"},\"CId\":{\"CId\":\"78989\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":2,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"78989\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Final checkpoint, after both native pairs. Each agent must be back to the Available
            // state and empty inbox asserted at the start, so no item from any of the three call
            // ids may remain.
            Assert.AreEqual(AgentStates.Available, fsAgent1.GetOverridingState()); //Available
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);
            // Checked separately for 202 because its last events, the 66865 pair, differ from
            // 200's, and either agent can be left with an item on its own.
            Assert.AreEqual(AgentStates.Available, fsAgent2.GetOverridingState()); //Available
            Assert.AreEqual(0, fsAgent2.Inbox.Items.Count);
        }
        #endregion            

    }
}
