/*
 * Replays a recorded series of JSON conversation events into node 2 and checks the agent state and
 * inbox that result when one agent silently monitors another agent's call. The test registers a
 * node, two agents, a SIP endpoint and a queue, then injects events in exactly the order written.
 * The call flow runs from the agent logins, to an inbound call to endpoint 666 that is queued and
 * abandoned, to an outbound call from agent 200 to the caller 5705, and last to a call that rings
 * agent 202 and carries the outbound call's id as SMACId. Checkpoints after the logins and at the
 * end read each agent's overriding state and inbox items. The last checks confirm that the
 * monitoring agent's inbox names the outside caller and not the agent being monitored.
 */
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        /// <summary>
        /// The test passes only if every assert holds. After the logins, both agents must be logged
        /// in with empty inboxes. At the end, fsAgent1 must be in CallConnected and fsAgent2 in
        /// Whisper, and each must have exactly one inbox item carrying 5705 and the caller name.
        /// </summary>
        [Test]
        public void DisplayCorrectInboxItemInfoOnSilentMonitoring()
        {
            // Every InjectConversationEvent call below passes 2 as its second argument, and the
            // sip: device ids in the login events use this same host. Changing the node number or
            // the address here therefore means changing them in every event.
            UseNodeAs(2, "10.46.56.38");

            // The events refer to fsAgent1 by the second string, 200 (as sip:200@ in the logins
            // and as a plain Id or DId later), and by the DPkey that begins fc0eebac. That key
            // stays the same in every event for this agent.
            UseAgentAs(fsAgent1, "9200", "200");
            // fsAgent2 appears in the events as 202 with the DPkey that begins eb705dc5. It is the
            // agent that the monitoring call rings near the end.
            UseAgentAs(fsAgent2, "9202", "202");

            // The inbound call arrives with DId 666 and the DPkey that begins 254e838e. The
            // abandon events are also reported against this device rather than the queue.
            AddSIPEndpoint(2, "666", "Main");
            // After the endpoint stage, the inbound call's DId moves to 520 with the DPkey that
            // begins 2519b8d7. The later call detail events about the monitoring session are
            // addressed to this queue device.
            UseQueueAs(fsQueue1, "520", "520");

            // Agent 202 logs in
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:00.2983565Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // This event has the same T and DPkey as the ET 22 event above it. It adds a DIds
            // entry with Id 202 and a GRP list, neither of which the ET 22 event has.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:00.2983565Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"a82b0fa3-c5d5-4f92-ba87-2e84526c113f\"]}", 2);

            // Agent 200 logs in
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:02.0663565Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // This is the same pair of events for agent 200, with its own DPkey and a different
            // GRP GUID. Both login pairs come before any call event, so the checkpoint below
            // reflects the logins alone.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:02.0663565Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"067eef2c-59eb-4f64-84e9-fc2fad8b56ad\"]}", 2);
            
            // This is the first checkpoint, reached before any call event is injected. It
            // establishes the starting state that the final assertions change.
            Assert.AreEqual(AgentStates.LogIn, ((Agent)fsAgent1).GetOverridingState());
            // LoggedIn is checked separately from the overriding state, so both must agree that
            // the login took effect.
            Assert.IsTrue(((Agent)fsAgent1).LoggedIn);
            // An empty inbox here shows that the single item checked at the end comes from the
            // call events, not from login.
            Assert.AreEqual(0, ((Agent)fsAgent1).Inbox.Items.Count);

            // These are the same three checks for fsAgent2, the agent that later receives the
            // monitoring call.
            Assert.AreEqual(AgentStates.LogIn, ((Agent)fsAgent2).GetOverridingState());
            // The check applies to the ET 22 and ET 28 pair injected first.
            Assert.IsTrue(((Agent)fsAgent2).LoggedIn);
            // This inbox must also hold exactly one item by the end.
            Assert.AreEqual(0, ((Agent)fsAgent2).Inbox.Items.Count);

            // Call rings (CE21)
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:13.481\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // Call Detail (CE36)
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:13.575392Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>93acf2c9-be63-4296-892c-419a3462fb6c</GlobalCallId>\"}],\"SS\":3}", 2);
            // This ET 10 event has the same T as the CE21 ring event, even though a CE36 event is
            // injected between them. It moves DS from 1 to 3, and its DT 15 entry now carries the
            // global call id in DeviceCallid, where the ring event had an empty string.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:13.481\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},{\"DT\":9,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // Each CE36 event here holds exactly one XML element in MI[0].CT under the same GCId.
            // This element and the next two carry 5705 under three different names, the value the
            // final assertions expect as FromAddress. In the C# literal, \\\" becomes \" in the
            // JSON text, and the JSON parser turns that into the plain quote the XML declaration
            // needs.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:13.5883918Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>5705</PFANI>\"}],\"SS\":3}", 2);
            // This event gives the same number under the ANI element.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:13.5903926Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>5705</ANI>\"}],\"SS\":3}", 2);
            // This event gives the same number again, as PhoneNumber.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:13.5903926Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>5705</PhoneNumber>\"}],\"SS\":3}", 2);
            // This element and the next give the dialed endpoint 666, once under the PF-prefixed
            // name and once under the plain DNIS name.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:13.5903926Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>666</PFDNIS>\"}],\"SS\":3}", 2);
            // The plain DNIS value matches the PFDNIS value above it.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:13.5913932Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>666</DNIS>\"}],\"SS\":3}", 2);
            // TicketId repeats the global call id that GCId and CId already carry.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:13.5923931Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>93acf2c9-be63-4296-892c-419a3462fb6c</TicketId>\"}],\"SS\":3}", 2);
            // PFCALLERNAME and the CallerName element after it carry the caller name string that
            // the final assertions expect as FromName. The ring event's DT 4 entry already carried
            // the same string as its CLID.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:13.5923931Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>H.AAF</PFCALLERNAME>\"}],\"SS\":3}", 2);
            // This is the last call detail for the inbound call before its state events resume.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:13.5923931Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>H.AAF</CallerName>\"}],\"SS\":3}", 2);
                        
            // This event repeats the device list, DS and T of the ET 10 event injected above, but
            // it has no ET key and its Cause is 77 instead of 120.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:13.481\",\"Cause\":77,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},{\"DT\":9,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            
            // Call presented (CE10)
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:13.621\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},{\"DT\":9,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // ET 6 with Cause 77 moves the endpoint leg's DS from 3 to 16, at the same T as the
            // presented event just before it. The events after it switch the call's DId from 666
            // to the queue 520.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:13.621\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},{\"DT\":9,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // Queue found by IntraCluster Routing (CE10)
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:13.701\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"520\",\"DPkey\":\"2519b8d7-6079-4f0e-a184-41dc398433f0\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DevicePkey\":\"2519b8d7-6079-4f0e-a184-41dc398433f0\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"2519b8d7-6079-4f0e-a184-41dc398433f0\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);
            // This ET 12 event on the queue leg has Cause 103, DS 5 and IsACD true. IsACD first
            // appears on this call here, and some of the later outbound-leg events carry it as
            // well.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:13.701\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"520\",\"DPkey\":\"2519b8d7-6079-4f0e-a184-41dc398433f0\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DevicePkey\":\"2519b8d7-6079-4f0e-a184-41dc398433f0\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"2519b8d7-6079-4f0e-a184-41dc398433f0\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);
            
            // Call abandoned
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:13.952Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
            // This ET 43 event has the same T, ids and device list as the ET 42 event above it.
            // Both are reported against endpoint 666, not the queue.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:13.952Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"666\",\"DPkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"},\"DIds\":[{\"DT\":3,\"Id\":\"666\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"254e838e-ea41-4a5d-bc5b-11b7c9547995\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
            // Unlike the earlier queue-side ET 12, this one, at the abandon instant, has Cause 77,
            // puts the global call id in FSCId and lists 520 only as DT 13 entries.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:13.952Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"520\",\"DPkey\":\"2519b8d7-6079-4f0e-a184-41dc398433f0\"},\"DIds\":[{\"DT\":13,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"2519b8d7-6079-4f0e-a184-41dc398433f0\"},{\"DT\":13,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"2519b8d7-6079-4f0e-a184-41dc398433f0\"}],\"FSCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"SS\":3}", 2);

            // Call dropped CE9 (as callback)
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:15.453Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"2519b8d7-6079-4f0e-a184-41dc398433f0\"},{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"SS\":3}", 2);
            // The ET 9 event above is addressed to sip:200. This ET 3 event with Cause 39 then
            // pairs queue 520 (DT 13) with device 200 (DT 5) under the FSCId of the abandoned
            // call.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:15.703Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DId\":\"520\",\"DPkey\":\"2519b8d7-6079-4f0e-a184-41dc398433f0\"},\"DIds\":[{\"DT\":13,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"2519b8d7-6079-4f0e-a184-41dc398433f0\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"SS\":3}", 2);
           
            // 200 to 5705:  Outbound Call began
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:15.961\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"367501d5-9b85-450e-84fc-54746499cef8\",\"DId\":\"5705\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"367501d5-9b85-450e-84fc-54746499cef8\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);
            // The outbound leg keeps its own CId, 367501d5, while CLD.GCId stays the inbound
            // call's id. Its DT 4 entry (Id 5705, with the caller name as CLID) points back to the
            // inbound call through DeviceCallid. These ids tie the outbound leg to the original
            // caller in the data, and this event moves DS from 1 to 3.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:16.121\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"367501d5-9b85-450e-84fc-54746499cef8\",\"DId\":\"5705\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"367501d5-9b85-450e-84fc-54746499cef8\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);
            // This native event (IsNative true, MT 8) for agent 200 uses the numeric id 76860 in
            // GCId, CId and FSCId instead of a GUID, and its T carries an offset instead of Z. The
            // native events for 202 later follow the same form.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-03T13:51:16.3614054-04:00\",\"ET\":4,\"Cause\":105,\"CLD\":{\"GCId\":\"76860\"},\"CId\":{\"CId\":\"76860\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"76860\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This event takes the outbound leg to ET 6, Cause 77 and DS 16, the same combination
            // the endpoint leg reached before the call moved to the queue.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:23.702\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"367501d5-9b85-450e-84fc-54746499cef8\",\"DId\":\"5705\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"367501d5-9b85-450e-84fc-54746499cef8\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);
            // This ET 46 event names both call ids in BridgeAId and BridgeBId and moves the DId to
            // 200 with its DPkey. DS becomes 15, and CD changes from 2 to 1 even though the CId is
            // still the outbound leg's id.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:23.722\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},\"CId\":{\"CId\":\"367501d5-9b85-450e-84fc-54746499cef8\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"367501d5-9b85-450e-84fc-54746499cef8\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"93acf2c9-be63-4296-892c-419a3462fb6c\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"367501d5-9b85-450e-84fc-54746499cef8\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"93acf2c9-be63-4296-892c-419a3462fb6c\",\"BridgeBId\":\"367501d5-9b85-450e-84fc-54746499cef8\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);
            // This native ET 6 event for id 76860 matches the native ET 4 above it, with device
            // 200 in both its DT 9 and DT 5 entries.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-03T13:51:23.8416033-04:00\",\"ET\":6,\"Cause\":105,\"CLD\":{\"GCId\":\"76860\"},\"CId\":{\"CId\":\"76860\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":9,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"76860\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            
            // call detail (CE36) with outbound call type of SilentMonitor
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:28.4252696Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"367501d5-9b85-450e-84fc-54746499cef8\"},\"CId\":{\"CId\":\"367501d5-9b85-450e-84fc-54746499cef8\",\"DId\":\"520\",\"DPkey\":\"2519b8d7-6079-4f0e-a184-41dc398433f0\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"2519b8d7-6079-4f0e-a184-41dc398433f0\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><OutboundCallType>SilentMonitor</OutboundCallType>\"}],\"SS\":3}", 2);

            // Call to SS - Call presented (CE21)
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:28.782\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"70ff121d-8643-424a-afc8-27681210199a\"},\"CId\":{\"CId\":\"70ff121d-8643-424a-afc8-27681210199a\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"F.200 L.200\",\"DeviceCallid\":\"367501d5-9b85-450e-84fc-54746499cef8\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"70ff121d-8643-424a-afc8-27681210199a\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"70ff121d-8643-424a-afc8-27681210199a\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":18,\"Id\":\"200\",\"CLID\":\"F.200 L.200\",\"DeviceCallid\":\"70ff121d-8643-424a-afc8-27681210199a\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"367501d5-9b85-450e-84fc-54746499cef8\",\"HostIP\":\"10.47.26.28\"}", 2);

            //SS list event
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:28.9276361Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"367501d5-9b85-450e-84fc-54746499cef8\"},\"CId\":{\"CId\":\"367501d5-9b85-450e-84fc-54746499cef8\",\"DId\":\"520\",\"DPkey\":\"2519b8d7-6079-4f0e-a184-41dc398433f0\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"2519b8d7-6079-4f0e-a184-41dc398433f0\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><RequestHelpState>in_progress</RequestHelpState>\"}],\"SS\":3}", 2);
            // This ET 10 event moves the monitoring call's DS from 1 to 3. Unlike the ring event
            // before it, SMACId is empty, the DT 4 entry for 200 has an empty DeviceCallid, and
            // there is no DT 18 entry.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:28.962\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"70ff121d-8643-424a-afc8-27681210199a\"},\"CId\":{\"CId\":\"70ff121d-8643-424a-afc8-27681210199a\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"F.200 L.200\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"70ff121d-8643-424a-afc8-27681210199a\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // This native ET 4 event for 202 uses the numeric id 77289 and lists 200 as its DT 4
            // entry. So in the native events too, the party on the other end of this call is agent
            // 200, not 5705.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-03T13:51:29.1116381-04:00\",\"ET\":4,\"Cause\":105,\"CLD\":{\"GCId\":\"77289\"},\"CId\":{\"CId\":\"77289\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77289\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This ET 6 event with Cause 77 and DS 16 for the monitoring call brings back the
            // SMACId and the DT 18 entry from the ring event, and both point at the outbound leg
            // 367501d5.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:35.361\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"70ff121d-8643-424a-afc8-27681210199a\"},\"CId\":{\"CId\":\"70ff121d-8643-424a-afc8-27681210199a\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"F.200 L.200\",\"DeviceCallid\":\"367501d5-9b85-450e-84fc-54746499cef8\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"70ff121d-8643-424a-afc8-27681210199a\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"70ff121d-8643-424a-afc8-27681210199a\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":18,\"Id\":\"200\",\"CLID\":\"F.200 L.200\",\"DeviceCallid\":\"70ff121d-8643-424a-afc8-27681210199a\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"367501d5-9b85-450e-84fc-54746499cef8\",\"HostIP\":\"10.47.26.28\"}", 2);
            // This ET 45 event, addressed to 202, uses the outbound leg's id as CLD.GCId, CId and
            // FSCId and sets UD to 202. Its T is later than that of the native event injected
            // after it (once the -04:00 offset is applied), so the injection order here does not
            // follow the timestamps.
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:42.749Z\",\"ET\":45,\"Cause\":120,\"CLD\":{\"GCId\":\"367501d5-9b85-450e-84fc-54746499cef8\"},\"CId\":{\"CId\":\"367501d5-9b85-450e-84fc-54746499cef8\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"367501d5-9b85-450e-84fc-54746499cef8\",\"UD\":\"202\",\"SS\":3}", 2);
            // This native ET 6 event for id 77289 matches the native ET 4 for 202 above it.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-03T13:51:35.5716884-04:00\",\"ET\":6,\"Cause\":105,\"CLD\":{\"GCId\":\"77289\"},\"CId\":{\"CId\":\"77289\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":9,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77289\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            
            // call detail (CE36) with call type of RequestHelpState = connected
            InjectConversationEvent("{\"T\":\"2019-05-03T17:51:42.8420705Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"367501d5-9b85-450e-84fc-54746499cef8\"},\"CId\":{\"CId\":\"367501d5-9b85-450e-84fc-54746499cef8\",\"DId\":\"520\",\"DPkey\":\"2519b8d7-6079-4f0e-a184-41dc398433f0\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"2519b8d7-6079-4f0e-a184-41dc398433f0\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><RequestHelpState>connected</RequestHelpState>\"}],\"SS\":3}", 2);

            // Make sure agents received the CallDetail event
            Assert.AreEqual(AgentStates.CallConnected, ((Agent)fsAgent1).GetOverridingState());
            // Index 0 is read only after this count check. A failed Assert.AreEqual throws and
            // stops the test, so a missing item fails here rather than with an index error on the
            // next line.
            Assert.AreEqual(1, ((Agent)fsAgent1).Inbox.Items.Count);
            // The expected value is the outside number 5705, which the DT 4 entries and the
            // ANI-style call detail elements carry.
            Assert.AreEqual("5705", ((Agent)fsAgent1).Inbox.Items[0].FromAddress);
            // This must match the caller name given by the PFCALLERNAME and CallerName details and
            // by the DT 4 CLID of the inbound and outbound legs.
            Assert.AreEqual("H.AAF", ((Agent)fsAgent1).Inbox.Items[0].FromName);

            // fsAgent2 was rung by the call whose SMACId is the outbound leg. After the CE36
            // events carrying OutboundCallType SilentMonitor and then RequestHelpState in_progress
            // and connected, it is expected in Whisper rather than CallConnected.
            Assert.AreEqual(AgentStates.Whisper, ((Agent)fsAgent2).GetOverridingState());
            // There is exactly one item, matching fsAgent1's count, even though 202 took part in
            // only the monitoring call.
            Assert.AreEqual(1, ((Agent)fsAgent2).Inbox.Items.Count);
            // The monitoring call's own DT 4 entry names device 200. FromAddress must still be
            // 5705, the caller of the inbound call that the outbound leg links back to, and not
            // 200.
            Assert.AreEqual("5705", ((Agent)fsAgent2).Inbox.Items[0].FromAddress);
            // Likewise, FromName must be the original caller's name and not the CLID that the
            // monitoring call's events give device 200.
            Assert.AreEqual("H.AAF", ((Agent)fsAgent2).Inbox.Items[0].FromName);
        }

    }
}
