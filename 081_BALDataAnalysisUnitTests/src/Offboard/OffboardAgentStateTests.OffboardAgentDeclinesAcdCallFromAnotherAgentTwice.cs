/*
 * Replays a recorded stream of JSON conversation events into the fixture inherited from
 * OffboardTesterBase, one string per InjectConversationEvent call, and checks the overriding state
 * of fsAgent1 and fsAgent2 at nine checkpoints. The events come in two kinds. Native ones are
 * flagged IsNative, use short numeric call ids from 6190 to 6193 and carry timestamps with a
 * -04:00 offset. The rest are keyed by one GUID call id or by a leg GUID under it, with UTC or
 * zoneless timestamps. Nothing is reset between checkpoints, so each assertion depends on every
 * event injected before it and on their order. Every call passes the same second argument, 2.
 */
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using Rhino.Mocks;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {

        #region AGENT OVERRIDE TESTS

        /// <summary>
        /// Takes fsAgent2 through the same cycle twice, Available and then Released with MKBCode ID
        /// "-1", before a third round leaves it Connected. fsAgent1 stays Ringing from the second
        /// checkpoint until the last one, where both agents end Available. The same GCId stays open
        /// across all three rounds, with a different leg GUID in each. Inserting, removing or
        /// reordering any event changes what every later checkpoint sees.
        /// </summary>
        [Test]
        public void OffboardAgentDeclinesAcdCallFromAnotherAgentTwiceBeforePickingIt()
        {
            // Opening events for the first device: ET 22 with empty call ids, then ET 28, which
            // adds a DT 3 device entry and a GRP list. The second device gets the same pair next,
            // and both ET 28 events name the same GRP id.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:27.2742974Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:27.2742974Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"b1f9be6f-7f82-4be4-b862-ced4ece7a4f9\"]}", 2);
            // Same pair as above for the second device, about 12.8 seconds later (13:56:27.274 to
            // 13:56:40.063). Only the device id and the timestamp differ from the first pair.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:40.0632974Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2001@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:40.0632974Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2001@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2001@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"b1f9be6f-7f82-4be4-b862-ced4ece7a4f9\"]}", 2);

            // Checkpoint one: the four opening events leave both agents in Logout, so every later
            // state change in this test follows the call events below.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Logout);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.Logout);

            // The call GUID first appears here, in an ET 9 event. Its device list pairs a DT 3
            // entry with a DT 8 entry for 20000, whose CLID and DeviceCallid both repeat the GUID.
            // Apart from the two ET 25 events further down, every non-native event from here to
            // the end shares this GCId.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:48.0912974Z\",\"ET\":9,\"Cause\":64,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\"},{\"DT\":8,\"Id\":\"20000\",\"CLID\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            // ET 21 with DS 1, then ET 10 with DS 3, on the same call id and device 2000. Between
            // the two events only the ET, the DS value, the timestamp and the CLID labels of the
            // DT 5 and DT 9 entries change. Both timestamps lack a zone suffix, unlike the
            // Z-suffixed ones around them.
            InjectConversationEvent("{\"T\":\"2016-08-03T13:56:48.435\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"20000\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);
            InjectConversationEvent("{\"T\":\"2016-08-03T13:56:48.574\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"20000\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Jordan 01\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Jordan 01\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);
            // First native event: ET 4 for call id 6190 with DId 2000, whose DT 4 entry names
            // 20000. Its timestamp, 09:56:48.603 at -04:00, is 13:56:48.603 UTC, so in time it
            // follows the ET 10 event above by about 29 ms.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-08-03T09:56:48.6031507-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"6190\"},\"CId\":{\"CId\":\"6190\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6190\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // ET 6 with DS 16 on the call GUID. Its DT 16 entry has an empty Id and no CLID key.
            // The ET 6 event of the third round differs here: its DT 16 Id is 20000.
            InjectConversationEvent("{\"T\":\"2016-08-03T13:56:50.273\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Jordan 01\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},{\"DT\":16,\"Id\":\"\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // This event has no ET key at all. It shares the timestamp of the ET 6 event just
            // before it to the millisecond, carries DS 5 and an empty ConferenceID, and its DT 5
            // CLID is 20000 rather than a text label.
            InjectConversationEvent("{\"T\":\"2016-08-03T13:56:50.273\",\"Cause\":77,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jordan 01\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"20000\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"20000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);
            // Native ET 6 for 6190. Once the -04:00 offset is applied, it is 13:56:50.310 UTC,
            // about 37 ms after the two events above at 13:56:50.273.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-08-03T09:56:50.3101268-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"6190\"},\"CId\":{\"CId\":\"6190\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6190\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // Checkpoint two: after the events on the GUID and on native id 6190, fsAgent1 is
            // Ringing. fsAgent2, which has seen nothing on the second device beyond its opening
            // pair, is still Logout.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Ringing);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.Logout);

            // A run of twenty-four ET 36 events begins here, all Cause 80 on DId 20000 with a
            // single DT 3 entry. Each carries one MI item whose CTSt is CallDetail and whose CT is
            // an XML fragment holding a single element, often empty. No two events in the run use
            // the same element name.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.4192061Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUriEmbedded />\"}],\"SS\":3}", 2);
            // This event shares its timestamp with the next two, and several later groups in the
            // run do the same. Within such a group, only the injection order sets which event
            // comes first.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.4282126Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HistoryUrl />\"}],\"SS\":3}", 2);
            // The CT text sits inside a JSON string inside a C# literal, so its inner quotes are
            // escaped twice, once for each layer. This fragment and a few later ones carry a
            // value; most of the run is empty elements.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.4282126Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>2000</PhoneNumber>\"}],\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.4282126Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>a041d737-aab5-4b72-820d-ccc876045a5d</TicketId>\"}],\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.4292132Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PortDN />\"}],\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.4292132Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><OutboundCallType />\"}],\"SS\":3}", 2);
            // GlobalCallId here repeats the call GUID that CLD.GCId and CId already carry in every
            // event of the run.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.4292132Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>a041d737-aab5-4b72-820d-ccc876045a5d</GlobalCallId>\"}],\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.4292132Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Redirect />\"}],\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.4352177Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><MobilePhoneNumber />\"}],\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.4362183Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Email />\"}],\"SS\":3}", 2);
            // PFANI here and ANI in the next event both hold 2000, and PFDNIS and DNIS further on
            // both hold 20000. These match the DId values used on the call's own events.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.4362183Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>2000</PFANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.4372188Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>2000</ANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.4372188Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUri />\"}],\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.4372188Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PreviewUrl />\"}],\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.4372188Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>20000</PFDNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.4372188Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>20000</DNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.43822Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ScreenPopOnRinging />\"}],\"SS\":3}", 2);
            // PFCALLERNAME here and CallerName in the next event carry the same value, as the
            // PFANI/ANI and PFDNIS/DNIS pairs do.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.43822Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Jordan Miller</PFCALLERNAME>\"}],\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.43822Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Jordan Miller</CallerName>\"}],\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.43822Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackTimeReceived />\"}],\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.43822Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HuntGroup />\"}],\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.4392202Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackPreferredDateTime />\"}],\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.4392202Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><SecondaryGlobalCallId />\"}],\"SS\":3}", 2);
            // Last of the ET 36 run. No assertion comes between this run and the end of the
            // following round, so its effect is checked only through the third checkpoint.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:50.4392202Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PrimaryGlobalCallId />\"}],\"SS\":3}", 2);

            // This ET 12 event, Cause 103, is the first to set IsACD true, and its DT 5 entry now
            // names 20000 instead of 2000. IsACD appears on every later ET 21, ET 46 and ET 47
            // event, while the ET 10 events leave it out.
            InjectConversationEvent("{\"T\":\"2016-08-03T13:56:56.414\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jordan 01\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"20000\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},{\"DT\":15,\"Id\":\"sofia/internal/20000@10.47.24.34\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"20000\",\"CLID\":\"20000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);
            // ET 12 again, now Cause 77 on DId 20000. Its device list holds two identical DT 13
            // entries, and FSCId is the call GUID rather than empty.
            InjectConversationEvent("{\"T\":\"2016-08-03T13:56:56.7142202Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"SS\":3}", 2);
            // ET 9 on the second device, with a DT 9 entry of 90 and a DT 4 entry of 2000. The
            // same event recurs, changed only in its timestamp, before the second and third
            // offers.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:56.9642202Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"sip:2001@10.47.32.159\"},\"DIds\":[{\"DT\":9,\"Id\":\"90\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"SS\":3}", 2);

            // ET 3 with Cause 39 on 20000, whose DT 5 entry has Id 2. It appears once in each of
            // the three rounds, but its place relative to the ET 21 event shifts: before it here,
            // after it in the second round, and before it again in the third.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:57.2142202Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"SS\":3}", 2);
            // ET 21 for the first offer to 2001. CId is a new leg GUID while CLD.GCId stays the
            // original call GUID, and the DT 4 and DT 9 entries point back at the original GUID.
            // Each round puts a different leg GUID in this position.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:57.214\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"22ce9953-c8bd-4217-b866-d95bf8000088\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jordan 01\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"22ce9953-c8bd-4217-b866-d95bf8000088\"},{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2001\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);
            // ET 10 on the same leg. DS moves from 1 to 3 and the CLID labels change, as in the
            // first call's ET 21 and ET 10 pair.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:56:57.354\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"22ce9953-c8bd-4217-b866-d95bf8000088\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jordan 01\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"Jordan 2001\",\"DeviceCallid\":\"22ce9953-c8bd-4217-b866-d95bf8000088\"},{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2001\",\"CLID\":\"Jordan 2001\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);
            // Native ET 4 for call id 6191 on device 2001, with DT 4 naming 2000. Each round has
            // its own native id in this slot: 6191, 6192 and then 6193.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2016-08-03T09:56:57.3533473-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"6191\"},\"CId\":{\"CId\":\"6191\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6191\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // Checkpoint three: fsAgent1 keeps Ringing, and fsAgent2 moves from Logout to
            // Available once the offer to the second device has been injected.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Ringing);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.Available);

            // Three closing events: ET 12 with Cause 99 on 20000, then ET 1 with Cause 99 and UD
            // "0" on the second device, then native ET 1 with Cause 105 for 6191. The native
            // event's time, 09:57:02.597 at -04:00, is 13:57:02.597 UTC, about 24 ms before this
            // ET 12 event, yet it is injected last. This checkpoint is therefore reached with
            // events out of timestamp order.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:02.6213473Z\",\"ET\":12,\"Cause\":99,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"SS\":3}", 2);
            // This ET 1 event has the same timestamp, to the tick, as the ET 12 before it. It
            // carries an empty FSCId, and its DT 13 entry names 20000.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:02.6213473Z\",\"ET\":1,\"Cause\":99,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"sip:2001@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2001@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"UD\":\"0\",\"SS\":3}", 2);
            // DT 2 here names 2001, the same device as DId. The native ET 1 events at the end of
            // the test vary this DT 2 entry.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2016-08-03T09:57:02.5972842-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"6191\"},\"CId\":{\"CId\":\"6191\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6191\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // Checkpoint four: after the three Cause 99 and 105 events, fsAgent2 is Released,
            // while fsAgent1 is still Ringing on the original call.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Ringing);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.Released);
            // The MKBCode ID is compared as the string "-1", not as a number. Checkpoint six makes
            // the same check.
            Assert.AreEqual(fsAgent2.MKBCode.ID, "-1");

            // ET 25 with empty call ids on the second device, followed by the same ET 9 event that
            // came before the first offer. This pair comes before each of the two later offers.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:10.8792842Z\",\"ET\":25,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2001@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2001@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:11.1302842Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"sip:2001@10.47.32.159\"},\"DIds\":[{\"DT\":9,\"Id\":\"90\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"SS\":3}", 2);

            // Second offer, on a new leg GUID. This time ET 21 comes before the ET 3 event. The ET
            // 3 timestamp, 13:57:11.725, is also later than that of the ET 10 event injected after
            // it, 13:57:11.614.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:11.474\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"53ef3e0d-4ea7-47f0-8a24-180405dff740\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jordan 01\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"53ef3e0d-4ea7-47f0-8a24-180405dff740\"},{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2001\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:11.725Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:11.614\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"53ef3e0d-4ea7-47f0-8a24-180405dff740\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jordan 01\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"Jordan 2001\",\"DeviceCallid\":\"53ef3e0d-4ea7-47f0-8a24-180405dff740\"},{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2001\",\"CLID\":\"Jordan 2001\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);
            // Native ET 4 for 6192 completes the second offer, in the same form as 6191 in the
            // first round.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2016-08-03T09:57:11.6290234-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"6192\"},\"CId\":{\"CId\":\"6192\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6192\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // Checkpoint five repeats checkpoint three: fsAgent2 is back from Released to
            // Available, and fsAgent1 is unchanged.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Ringing);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.Available);

            // Same three closing events as in the first round, now for 6192. The native timestamp,
            // 09:57:14.748 at -04:00 or 13:57:14.748 UTC, falls between the ET 12 event at 14.639
            // and the ET 1 event at 14.889, and the native event is again injected last.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:14.6390234Z\",\"ET\":12,\"Cause\":99,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:14.8890234Z\",\"ET\":1,\"Cause\":99,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"sip:2001@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2001@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"UD\":\"0\",\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2016-08-03T09:57:14.7483531-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"6192\"},\"CId\":{\"CId\":\"6192\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6192\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // Checkpoint six repeats checkpoint four, including the "-1" MKBCode ID, so the second
            // round leaves fsAgent2 in the same state as the first.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Ringing);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.Released);
            Assert.AreEqual(fsAgent2.MKBCode.ID, "-1");

            // ET 25 and ET 9 again, about 4.5 seconds after the second round's native event
            // (13:57:14.748 to 13:57:19.262 UTC).
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:19.2623531Z\",\"ET\":25,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2001@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2001@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:20.5153531Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"sip:2001@10.47.32.159\"},\"DIds\":[{\"DT\":9,\"Id\":\"90\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"SS\":3}", 2);

            // ET 3 again comes before ET 21 in this third round, as it did in the first round.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:20.7653531Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"SS\":3}", 2);

            // ET 21 for the third offer, on a third leg GUID. This leg's GUID later appears as
            // BridgeBId in the ET 46 and ET 47 events.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:21.033\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"76daa9fa-7226-483a-aeee-7b4d9387ec69\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jordan 01\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"76daa9fa-7226-483a-aeee-7b4d9387ec69\"},{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2001\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:21.154\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"76daa9fa-7226-483a-aeee-7b4d9387ec69\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jordan 01\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"Jordan 2001\",\"DeviceCallid\":\"76daa9fa-7226-483a-aeee-7b4d9387ec69\"},{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2001\",\"CLID\":\"Jordan 2001\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);
            // Native ET 4 for 6193, the last native id to be opened. 6193 is also the id of the
            // first two native ET 1 events at the end of the test.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2016-08-03T09:57:21.1905501-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"6193\"},\"CId\":{\"CId\":\"6193\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6193\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // Checkpoint seven: fsAgent2 is Available for the third time, and fsAgent1 is still
            // Ringing.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Ringing);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.Available);

            // ET 6 with DS 16, now on DId 2001 rather than 2000. Its DT 16 entry has Id 20000 and
            // the third leg's GUID, and its DT 5 entry carries that leg GUID as DeviceCallid.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:22.953\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"Jordan 2001\",\"DeviceCallid\":\"76daa9fa-7226-483a-aeee-7b4d9387ec69\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jordan 01\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},{\"DT\":16,\"Id\":\"20000\",\"DeviceCallid\":\"76daa9fa-7226-483a-aeee-7b4d9387ec69\"},{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"Jordan 01\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // ET 46, then ET 47, then ET 46 again. Each names the original call GUID as BridgeAId
            // and the third leg as BridgeBId. The ET 46 events carry DS 15 and the ET 47 event DS
            // 5; apart from ET, DS and the timestamp, the three are identical.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:22.974\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jordan 01\",\"DeviceCallid\":\"76daa9fa-7226-483a-aeee-7b4d9387ec69\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"Jordan 2001\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},{\"DT\":15,\"Id\":\"sofia/internal/20000@10.47.24.34\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"20000\",\"CLID\":\"Jordan 2001\",\"DeviceCallid\":\"76daa9fa-7226-483a-aeee-7b4d9387ec69\"}],\"DS\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"BridgeBId\":\"76daa9fa-7226-483a-aeee-7b4d9387ec69\",\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:22.993\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jordan 01\",\"DeviceCallid\":\"76daa9fa-7226-483a-aeee-7b4d9387ec69\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"Jordan 2001\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},{\"DT\":15,\"Id\":\"sofia/internal/20000@10.47.24.34\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"20000\",\"CLID\":\"Jordan 2001\",\"DeviceCallid\":\"76daa9fa-7226-483a-aeee-7b4d9387ec69\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"BridgeBId\":\"76daa9fa-7226-483a-aeee-7b4d9387ec69\",\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:23.034\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jordan 01\",\"DeviceCallid\":\"76daa9fa-7226-483a-aeee-7b4d9387ec69\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"Jordan 2001\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},{\"DT\":15,\"Id\":\"sofia/internal/20000@10.47.24.34\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"20000\",\"CLID\":\"Jordan 2001\",\"DeviceCallid\":\"76daa9fa-7226-483a-aeee-7b4d9387ec69\"}],\"DS\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"BridgeBId\":\"76daa9fa-7226-483a-aeee-7b4d9387ec69\",\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);

            // Native ET 6 for 6193, injected after the bridge events. At 13:57:23.108 UTC it is
            // also later than all of them in time.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2016-08-03T09:57:23.1080261-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"6193\"},\"CId\":{\"CId\":\"6193\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":9,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6193\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // A final ET 47 with the same body as the earlier one, about 31.6 seconds after the
            // last ET 46 (13:57:23.034 to 13:57:54.614). The last event before checkpoint eight is
            // therefore an ET 47.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:54.614\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Jordan 01\",\"DeviceCallid\":\"76daa9fa-7226-483a-aeee-7b4d9387ec69\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"Jordan 2001\",\"DeviceCallid\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},{\"DT\":15,\"Id\":\"sofia/internal/20000@10.47.24.34\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"20000\",\"CLID\":\"Jordan 2001\",\"DeviceCallid\":\"76daa9fa-7226-483a-aeee-7b4d9387ec69\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"BridgeBId\":\"76daa9fa-7226-483a-aeee-7b4d9387ec69\",\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);

            // Checkpoint eight: only after this third round does fsAgent2 reach Connected.
            // fsAgent1 is still Ringing, so the two agents are in different states on the same
            // GCId.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Ringing);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.Connected);

            // ET 1 with Cause 123 for each device's DId, 250 ms apart (54.868 to 55.118 seconds).
            // The first carries the call GUID as FSCId and the second leaves FSCId empty; neither
            // has a DIds list.
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:54.868Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2016-08-03T13:57:55.118Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\"},\"CId\":{\"CId\":\"a041d737-aab5-4b72-820d-ccc876045a5d\",\"DId\":\"sip:2001@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);

            // Two native hang-dalsalor arrive for id 6193 with the same timestamp. They differ only in
            // the DT 2 device id, 2000 and then 2001, and the final states must hold when both are
            // applied.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2016-08-03T09:57:54.8323467-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"6193\"},\"CId\":{\"CId\":\"6193\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6193\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // The native ET 1 events for 6191 and 6192 in the earlier rounds had a DT 2 entry
            // equal to the DId, and this second 6193 event does too.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2016-08-03T09:57:54.8323467-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"6193\"},\"CId\":{\"CId\":\"6193\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6193\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // Two native ET 1 events close 6190. The first shares the timestamp of the 6193 events
            // and has DT 2 Id 20000. The second, about 201 ms later (54.8323467 to 55.0334959
            // seconds), has DT 2 Id 2000, equal to its DId. This is the same shape as the 6193
            // pair, but with distinct timestamps.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2016-08-03T09:57:54.8323467-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"6190\"},\"CId\":{\"CId\":\"6190\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6190\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2016-08-03T09:57:55.0334959-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"6190\"},\"CId\":{\"CId\":\"6190\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6190\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // Final checkpoint: after ET 1 events for all four native ids and for both devices,
            // both agents are Available. It is the only checkpoint after the second one where
            // fsAgent1 is not Ringing.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Available);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.Available);
        }

        #endregion
    }
}
