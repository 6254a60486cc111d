/*
 * Replays a recorded sequence of JSON conversation events through a single NUnit test, then checks
 * how many items the first agent's inbox holds. The test first sets the PBX type on the media
 * server and assigns node 2 an address. It then gives two agents and two queues their numbers and
 * adds a SIP endpoint on node 2; the later events refer to all of these numbers. Each event string
 * is then passed in a fixed order to InjectConversationEvent for node 2, reusing one local
 * variable. The events trace one external call whose CLD GCId stays fixed while its CId and DId
 * move from the endpoint to a queue and to agent 3656, plus further calls tied to it through GCId,
 * DeviceCallid and BridgeAId/BridgeBId values. Only one assertion is made, after the last event.
 */
using System;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        /// <summary>
        /// Takes no parameters and returns nothing. All the state it touches comes from fields such
        /// as fsMedia1, fsAgent1, fsQueue1 and fsQueue2, and from helpers reachable through
        /// OffboardTesterBase or the other parts of this partial class.
        /// </summary>
        [Test]
        public void BUG_515769()
        {
            ((MediaServer)fsMedia1).PBXType = PbxType.Elderix;

            // Node 2 is the same node number that AddSIPEndpoint and every InjectConversationEvent
            // call below use. The address given here is the one that reappears as the OIP field
            // and inside the sip: URIs of several events.
            UseNodeAs(2, "192.168.5.58");

            // Number 3656 is the agent that most of the recorded events route to: as a DT 5 or DT
            // 9 entry, as a CId DId, and in sip: URI form. fsAgent1 is also the agent whose inbox
            // the final assertion checks.
            UseAgentAs(fsAgent1, "3656", "3656");
            // Number 2930 only appears in the later part of the recording, where a second call
            // reaches it in sip: URI form and it is also the subject of native events with CId
            // 66674.
            UseAgentAs(fsAgent2, "2930", "2930");

            // The field is passed by ref so the helper can assign a different queue object to
            // fsQueue1. Of its two numbers, 9987 becomes the CId DId of the first call once it
            // leaves the endpoint, and 997 appears as a DT 9 entry when that call is offered to
            // agent 3656.
            SetCurrentQueueAs(ref fsQueue1, "997", "9987", false);
            // Here too the field is passed by ref. Queue number 4410 is the one the later calls C,
            // D and E are offered through, as DT 8 and DT 5 entries. Number 321 does not appear in
            // any event below.
            SetCurrentQueueAs(ref fsQueue2, "321", "4410", false);

            // Endpoint 3722 on node 2 matches the CId DId of the first six events, and its
            // DevicePkey b73dacd3 is carried in their CId and DIds entries.
            AddSIPEndpoint(2, "3722", "Elderix Test");

            // First event of call fb0af5d1, called call A below; call A's id is used as both CLD
            // GCId and CId. Its four DIds entries have DT values 4, 5, 15 and 9, and the DT 15
            // entry still has an empty DeviceCallid. DS is 1 and CD is 1.
            string vmEvent =
"{\"T\":\"2021-03-07T14:54:33.711\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DId\":\"3722\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":4,\"Id\":\"+15550100123\",\"CLID\":\"JOHN SAMPLE\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3722\",\"CLID\":\"\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3722\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\"}";

            // Every injection passes node 2. The events are fed strictly in source order, and
            // nothing here sorts them by their T timestamps, so each event meets whatever state
            // the events before it left behind.
            InjectConversationEvent(vmEvent, 2);

            // Carries the same T text as the previous event and differs from it only in ET, in DS
            // (3 instead of 1), and in the DT 15 entry now carrying call A's id as its
            // DeviceCallid.
            vmEvent =
"{\"T\":\"2021-03-07T14:54:33.711\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DId\":\"3722\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":4,\"Id\":\"+15550100123\",\"CLID\":\"JOHN SAMPLE\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3722\",\"CLID\":\"\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},{\"DT\":9,\"Id\":\"3722\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\"}";

            InjectConversationEvent(vmEvent, 2);

            // Has no ET key at all, and its Cause is 77. The rest of its content equals the
            // previous event, so this step shows how a payload with a missing ET field is handled
            // inside a live conversation.
            vmEvent =
"{\"T\":\"2021-03-07T14:54:33.711\",\"Cause\":77,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DId\":\"3722\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":4,\"Id\":\"+15550100123\",\"CLID\":\"JOHN SAMPLE\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3722\",\"CLID\":\"\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},{\"DT\":9,\"Id\":\"3722\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\"}";

            InjectConversationEvent(vmEvent, 2);

            // Repeats the content of the event before the last one with a later T, so the same
            // ET/DS combination for call A reaches the handler twice.
            vmEvent =
"{\"T\":\"2021-03-07T14:54:33.832\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DId\":\"3722\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":4,\"Id\":\"+15550100123\",\"CLID\":\"JOHN SAMPLE\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3722\",\"CLID\":\"\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},{\"DT\":9,\"Id\":\"3722\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\"}";

            InjectConversationEvent(vmEvent, 2);

            // ET 6 with Cause 77 and DS 16 closes out this group of events for endpoint 3722 on
            // call A; the DIds list is unchanged from the previous event.
            vmEvent =
"{\"T\":\"2021-03-07T14:54:33.832\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DId\":\"3722\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":4,\"Id\":\"+15550100123\",\"CLID\":\"JOHN SAMPLE\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3722\",\"CLID\":\"\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},{\"DT\":9,\"Id\":\"3722\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\"}";

            InjectConversationEvent(vmEvent, 2);

            // Short form: a single DIds entry with DT 3 for endpoint 3722, a T value with a Z
            // suffix, and no DS, OIP, MT or HostIP keys.
            vmEvent =
"{\"T\":\"2021-03-07T14:54:34.083Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DId\":\"3722\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":3,\"Id\":\"3722\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // Call A keeps its CId and GCId, but its CId DId and DPkey now name queue number 9987
            // instead of the endpoint, and the DT 5 and DT 9 entries follow it. This event also
            // adds a SiteId.
            vmEvent =
"{\"T\":\"2021-03-07T14:54:34.031\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DId\":\"9987\",\"DPkey\":\"55d19d85-cc31-454c-b664-059a2a7bcdac\"},\"DIds\":[{\"DT\":4,\"Id\":\"+15550100123\",\"CLID\":\"JOHN SAMPLE\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9987\",\"CLID\":\"\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DevicePkey\":\"55d19d85-cc31-454c-b664-059a2a7bcdac\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},{\"DT\":9,\"Id\":\"9987\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"55d19d85-cc31-454c-b664-059a2a7bcdac\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}";

            // Its T text is numerically earlier than the preceding event's T, whose text also
            // carries a Z suffix. The injection order is still the source order.
            InjectConversationEvent(vmEvent, 2);

            // Same call and queue with ET 12, Cause 103, DS 5 and IsACD set to true. This is the
            // first event in the recording to set IsACD.
            vmEvent =
"{\"T\":\"2021-03-07T14:54:34.031\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DId\":\"9987\",\"DPkey\":\"55d19d85-cc31-454c-b664-059a2a7bcdac\"},\"DIds\":[{\"DT\":4,\"Id\":\"+15550100123\",\"CLID\":\"JOHN SAMPLE\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9987\",\"CLID\":\"\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DevicePkey\":\"55d19d85-cc31-454c-b664-059a2a7bcdac\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},{\"DT\":9,\"Id\":\"9987\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"55d19d85-cc31-454c-b664-059a2a7bcdac\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}";

            InjectConversationEvent(vmEvent, 2);

            // The counterpart of the earlier short ET 42 event for endpoint 3722: same single DT 3
            // entry and keys, but with ET 43 and a later T.
            vmEvent =
"{\"T\":\"2021-03-07T14:54:34.281Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DId\":\"3722\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":3,\"Id\":\"3722\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // Call A again, on queue 9987. The DIds list holds two identical DT 13 entries, so a
            // duplicate device entry reaches the handler. FSCId is now call A's id, and CD and DS
            // are absent.
            vmEvent =
"{\"T\":\"2021-03-07T14:54:34.281Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DId\":\"9987\",\"DPkey\":\"55d19d85-cc31-454c-b664-059a2a7bcdac\"},\"DIds\":[{\"DT\":13,\"Id\":\"9987\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"55d19d85-cc31-454c-b664-059a2a7bcdac\"},{\"DT\":13,\"Id\":\"9987\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"55d19d85-cc31-454c-b664-059a2a7bcdac\"}],\"FSCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // The CId DId is agent 3656 in sip: URI form with its DevicePkey 58cfab2b. The DIds
            // name queue number 997 as DT 9 with its own DevicePkey, plus the external caller as
            // DT 4. 997 and 9987 are the two numbers given to fsQueue1, so one queue shows up
            // under both numbers.
            vmEvent =
"{\"T\":\"2021-03-07T14:54:34.778Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DId\":\"sip:3656@192.168.5.58\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":9,\"Id\":\"997\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e37b0523-968f-4f88-976f-6f159e247bc3\"},{\"DT\":4,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // ET 3 with Cause 39 on queue 9987. The DIds pair the DT 13 queue entry with a DT 5
            // entry for agent 3656.
            vmEvent =
"{\"T\":\"2021-03-07T14:54:35.029Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DId\":\"9987\",\"DPkey\":\"55d19d85-cc31-454c-b664-059a2a7bcdac\"},\"DIds\":[{\"DT\":13,\"Id\":\"9987\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"55d19d85-cc31-454c-b664-059a2a7bcdac\"},{\"DT\":5,\"Id\":\"3656\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"}],\"FSCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // A second call id, a8fdec44, called call B below, appears as CId while CLD GCId stays
            // call A. Agent 3656's DT 5 entry carries call B's id and its DT 9 entry carries call
            // A's id. The CId DId is the external number, CD is 2 and DS is 1.
            vmEvent =
"{\"T\":\"2021-03-07T14:54:35.33\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DId\":\"+15550100123\"},\"DIds\":[{\"DT\":4,\"Id\":\"+15550100123\",\"CLID\":\"JOHN SAMPLE\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},{\"DT\":5,\"Id\":\"3656\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3656\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}";

            InjectConversationEvent(vmEvent, 2);

            // Same call B content as the previous event, with DS 3 and a later T.
            vmEvent =
"{\"T\":\"2021-03-07T14:54:35.85\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DId\":\"+15550100123\"},\"DIds\":[{\"DT\":4,\"Id\":\"+15550100123\",\"CLID\":\"JOHN SAMPLE\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},{\"DT\":5,\"Id\":\"3656\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3656\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}";

            InjectConversationEvent(vmEvent, 2);

            // Native event (IsNative true) whose GCId, CId and FSCId are all the short numeric id
            // 75429 rather than a GUID. Its T carries a local offset instead of a Z suffix, MT is
            // 8, and the last DIds entry is DT 6 with an empty Id.
            vmEvent = "{\"IsNative\":true,\"T\":\"2021-03-07T06:54:35.9031513-08:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"75429\"},\"CId\":{\"CId\":\"75429\",\"DId\":\"3656\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":5,\"Id\":\"3656\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":3,\"Id\":\"3656\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":4,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"75429\",\"OIP\":\"192.168.5.58\",\"MT\":8,\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // ET 6 with Cause 77 and DS 16 on call B. Together with the ET 6 native event for
            // 75429 below, this ends the setup of call B to agent 3656.
            vmEvent =
"{\"T\":\"2021-03-07T14:54:41.032\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DId\":\"+15550100123\"},\"DIds\":[{\"DT\":4,\"Id\":\"+15550100123\",\"CLID\":\"JOHN SAMPLE\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},{\"DT\":5,\"Id\":\"3656\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3656\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}";

            InjectConversationEvent(vmEvent, 2);

            // Links the two calls: BridgeAId is call A and BridgeBId is call B. The DT 15 entry
            // now carries call A, the DT 9 entry carries call B, DS is 15 and CD is back to 1.
            vmEvent =
"{\"T\":\"2021-03-07T14:54:41.051\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DId\":\"3656\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":4,\"Id\":\"+15550100123\",\"CLID\":\"JOHN SAMPLE\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},{\"DT\":5,\"Id\":\"3656\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},{\"DT\":9,\"Id\":\"3656\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"BridgeBId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}";

            InjectConversationEvent(vmEvent, 2);

            // Native ET 6 event for id 75429. Its three DIds entries are DT 9, DT 5 and DT 4, and
            // it has no DT 6 entry this time.
            vmEvent = "{\"IsNative\":true,\"T\":\"2021-03-07T06:54:41.1224432-08:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"75429\"},\"CId\":{\"CId\":\"75429\",\"DId\":\"3656\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":9,\"Id\":\"3656\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":5,\"Id\":\"3656\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":4,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"75429\",\"OIP\":\"192.168.5.58\",\"MT\":8,\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // ET 47 with Cause 93 and DS 14, keeping the A/B bridge ids. It adds a DT 10 entry for
            // 3656 that carries call A's id. This event has no SiteId.
            vmEvent =
"{\"T\":\"2021-03-07T14:55:21.21\",\"ET\":47,\"Cause\":93,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DId\":\"3656\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":4,\"Id\":\"+15550100123\",\"CLID\":\"JOHN SAMPLE\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},{\"DT\":5,\"Id\":\"3656\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},{\"DT\":9,\"Id\":\"3656\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":10,\"Id\":\"3656\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"}],\"DS\":14,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"BridgeBId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\"}";

            InjectConversationEvent(vmEvent, 2);

            // Call B now stands alone: GCId and CId are both call B. Agent 3656 appears as the DT
            // 4 entry as well as DT 5 and DT 9. ET 12, Cause 103, DS 5, CD 2.
            vmEvent =
"{\"T\":\"2021-03-07T14:55:21.21\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\"},\"CId\":{\"CId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DId\":\"3656\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":4,\"Id\":\"3656\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":5,\"Id\":\"3656\",\"CLID\":\"Jane Tester\",\"DeviceCallid\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3656\",\"CLID\":\"Jane Tester\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\"}";

            InjectConversationEvent(vmEvent, 2);

            // Call A at the same T as the two previous events: ET 8, DS 6, CD 1, with the CId DId
            // now agent 3656 and the DT 10 entry kept.
            vmEvent =
"{\"T\":\"2021-03-07T14:55:21.21\",\"ET\":8,\"Cause\":120,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DId\":\"3656\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":4,\"Id\":\"+15550100123\",\"CLID\":\"JOHN SAMPLE\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3656\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},{\"DT\":9,\"Id\":\"3656\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":10,\"Id\":\"3656\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"}],\"DS\":6,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\"}";

            InjectConversationEvent(vmEvent, 2);

            // A third call id, a3950c1c, called call C below, is used as both GCId and CId. It
            // names queue number 4410 as a DT 8 entry carrying call C, and agent 3656 as DT 3 and
            // DT 4, the DT 4 CLID being the agent's sip: URI. Cause is 35.
            vmEvent =
"{\"T\":\"2021-03-07T14:55:22.208Z\",\"ET\":9,\"Cause\":35,\"CLD\":{\"GCId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\"},\"CId\":{\"CId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DId\":\"sip:3656@192.168.5.58\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":8,\"Id\":\"4410\",\"CLID\":\"\",\"DeviceCallid\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DevicePkey\":\"34b478ae-52cb-40aa-9aff-3d0aa08f78df\"},{\"DT\":3,\"Id\":\"3656\",\"CLID\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":4,\"Id\":\"3656\",\"CLID\":\"sip:3656@192.168.5.58\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":5,\"Id\":\"4410\",\"CLID\":\"Fulfillment Center\",\"DevicePkey\":\"34b478ae-52cb-40aa-9aff-3d0aa08f78df\"}],\"FSCId\":\"\",\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // Call B's ET 12 event. Its DT 5 and DT 9 entries are now queue number 4410, and the
            // DT 5 entry carries call C's id, which ties call B to the newly created call C.
            vmEvent =
"{\"T\":\"2021-03-07T14:55:22.39\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\"},\"CId\":{\"CId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DId\":\"3656\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":4,\"Id\":\"3656\",\"CLID\":\"Jane Tester\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":5,\"Id\":\"4410\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DevicePkey\":\"34b478ae-52cb-40aa-9aff-3d0aa08f78df\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4410\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"34b478ae-52cb-40aa-9aff-3d0aa08f78df\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}";

            InjectConversationEvent(vmEvent, 2);

            // Mirrors the earlier duplicate DT 13 event for queue 9987, this time for 4410 on call
            // C: two identical entries, FSCId set to call C, no CD or DS.
            vmEvent =
"{\"T\":\"2021-03-07T14:55:22.6477862Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\"},\"CId\":{\"CId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DId\":\"4410\",\"DPkey\":\"34b478ae-52cb-40aa-9aff-3d0aa08f78df\"},\"DIds\":[{\"DT\":13,\"Id\":\"4410\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"34b478ae-52cb-40aa-9aff-3d0aa08f78df\"},{\"DT\":13,\"Id\":\"4410\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"34b478ae-52cb-40aa-9aff-3d0aa08f78df\"}],\"FSCId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // Call C's CId DId is agent 2930 in sip: URI form. The DIds hold a DT 9 entry for
            // number 121 with its own DevicePkey and a DT 4 entry for 3656. Number 121 is not
            // configured anywhere in this test.
            vmEvent =
"{\"T\":\"2021-03-07T14:55:23.8937862Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\"},\"CId\":{\"CId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DId\":\"sip:2930@192.168.5.58\",\"DPkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"},\"DIds\":[{\"DT\":9,\"Id\":\"121\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"d2ad38de-1a4e-4077-8a3d-f3dabdbe123e\"},{\"DT\":4,\"Id\":\"3656\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"}],\"FSCId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // ET 21 on call C with the CId DId set to agent 3656. Agent 2930 is the DT 5 and DT 9
            // device, and the DT 15 entry for 3656 carries call C's id. DS 1, CD 2.
            vmEvent =
"{\"T\":\"2021-03-07T14:55:24.05\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\"},\"CId\":{\"CId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DId\":\"3656\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":4,\"Id\":\"3656\",\"CLID\":\"Jane Tester\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":5,\"Id\":\"2930\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DevicePkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"},{\"DT\":15,\"Id\":\"3656\",\"CLID\":\"\",\"DeviceCallid\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":9,\"Id\":\"2930\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\"}";

            InjectConversationEvent(vmEvent, 2);

            // Same call C content with DS 3. The DT 15 entry's DeviceCallid is empty again, the
            // reverse of the change seen between the first two events of call A.
            vmEvent =
"{\"T\":\"2021-03-07T14:55:24.11\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\"},\"CId\":{\"CId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DId\":\"3656\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":4,\"Id\":\"3656\",\"CLID\":\"Jane Tester\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":5,\"Id\":\"2930\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DevicePkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"},{\"DT\":15,\"Id\":\"3656\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":9,\"Id\":\"2930\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\"}";

            InjectConversationEvent(vmEvent, 2);

            // ET 3 with Cause 39 for queue 4410, paired with a DT 5 entry for agent 2930. It
            // follows the same pattern as the earlier 9987/3656 step.
            vmEvent =
"{\"T\":\"2021-03-07T14:55:24.363Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\"},\"CId\":{\"CId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DId\":\"4410\",\"DPkey\":\"34b478ae-52cb-40aa-9aff-3d0aa08f78df\"},\"DIds\":[{\"DT\":13,\"Id\":\"4410\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"34b478ae-52cb-40aa-9aff-3d0aa08f78df\"},{\"DT\":5,\"Id\":\"2930\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"}],\"FSCId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // Native event for the second numeric id 66674 on agent 2930. Like the native event
            // for 75429, it has DT 5, DT 3, DT 4 and an empty DT 6 entry, and its T carries a
            // local offset.
            vmEvent = "{\"IsNative\":true,\"T\":\"2021-03-07T06:55:24.3045395-08:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"66674\"},\"CId\":{\"CId\":\"66674\",\"DId\":\"2930\",\"DPkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"},\"DIds\":[{\"DT\":5,\"Id\":\"2930\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"},{\"DT\":3,\"Id\":\"2930\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"},{\"DT\":4,\"Id\":\"3656\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"66674\",\"OIP\":\"192.168.5.58\",\"MT\":8,\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // ET 6 with Cause 77 and DS 16 on call C, matching the closing step that calls A and B
            // went through earlier.
            vmEvent =
"{\"T\":\"2021-03-07T14:55:28.23\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\"},\"CId\":{\"CId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DId\":\"3656\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":4,\"Id\":\"3656\",\"CLID\":\"Jane Tester\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":5,\"Id\":\"2930\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DevicePkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"},{\"DT\":15,\"Id\":\"3656\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":9,\"Id\":\"2930\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\"}";

            InjectConversationEvent(vmEvent, 2);

            // Native ET 6 event for 66674 with DT 9, DT 5 and DT 4 entries, the counterpart of the
            // one for 75429.
            vmEvent = "{\"IsNative\":true,\"T\":\"2021-03-07T06:55:28.4224069-08:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"66674\"},\"CId\":{\"CId\":\"66674\",\"DId\":\"2930\",\"DPkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"},\"DIds\":[{\"DT\":9,\"Id\":\"2930\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"},{\"DT\":5,\"Id\":\"2930\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"},{\"DT\":4,\"Id\":\"3656\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"}],\"FSCId\":\"66674\",\"OIP\":\"192.168.5.58\",\"MT\":8,\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // Bridges call B (BridgeAId) and call C (BridgeBId). CLD GCId is call B while CId is
            // call C, and the CId DId is agent 2930. DS is 9 and CD is 2, unlike the DS 15/CD 1 of
            // the A/B bridge event.
            vmEvent =
"{\"T\":\"2021-03-07T14:55:28.89\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\"},\"CId\":{\"CId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DId\":\"2930\",\"DPkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"},\"DIds\":[{\"DT\":4,\"Id\":\"3656\",\"CLID\":\"Jane Tester\",\"DeviceCallid\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":5,\"Id\":\"2930\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DevicePkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2930\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DevicePkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"BridgeBId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}";

            InjectConversationEvent(vmEvent, 2);

            // ET 47 with Cause 81 and DS 5 on the B/C bridge. The CLID of agent 2930's DT 5 and DT
            // 9 entries has changed to the number itself.
            vmEvent =
"{\"T\":\"2021-03-07T14:56:12.371\",\"ET\":47,\"Cause\":81,\"CLD\":{\"GCId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\"},\"CId\":{\"CId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DId\":\"2930\",\"DPkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"},\"DIds\":[{\"DT\":4,\"Id\":\"3656\",\"CLID\":\"Jane Tester\",\"DeviceCallid\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":5,\"Id\":\"2930\",\"CLID\":\"2930\",\"DeviceCallid\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DevicePkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2930\",\"CLID\":\"2930\",\"DeviceCallid\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DevicePkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"BridgeBId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}";

            InjectConversationEvent(vmEvent, 2);

            // ET 1 on call C, whose CId DId is agent 3656 in sip: URI form. The second DT 5 entry
            // has no Id key at all, and FSCId is empty.
            vmEvent =
"{\"T\":\"2021-03-07T14:56:12.623Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\"},\"CId\":{\"CId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DId\":\"sip:3656@192.168.5.58\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":5,\"Id\":\"3656\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":5,\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // Native ET 1 event for 66674. Its DT 2 entry has an empty Id and no DevicePkey.
            vmEvent = "{\"IsNative\":true,\"T\":\"2021-03-07T06:56:12.5329397-08:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"66674\"},\"CId\":{\"CId\":\"66674\",\"DId\":\"2930\",\"DPkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"},\"DIds\":[{\"DT\":5,\"Id\":\"2930\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"66674\",\"OIP\":\"192.168.5.58\",\"MT\":8,\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // Same content as the ET 1 event two steps earlier with a later T, so the device entry
            // with no Id is delivered a second time.
            vmEvent =
"{\"T\":\"2021-03-07T14:56:12.9005356Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\"},\"CId\":{\"CId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DId\":\"sip:3656@192.168.5.58\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":5,\"Id\":\"3656\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":5,\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // Same T as the previous event, but the second DT 5 entry now names 3656 with its
            // DevicePkey, and FSCId is call C. One ET 1 for call C therefore arrives in two shapes
            // in a row.
            vmEvent =
"{\"T\":\"2021-03-07T14:56:12.9005356Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\"},\"CId\":{\"CId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DId\":\"sip:3656@192.168.5.58\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":5,\"Id\":\"3656\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":5,\"Id\":\"3656\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"}],\"FSCId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // Native ET 1 for 66674 again, now with the DT 2 entry filled in as 2930 with its
            // DevicePkey, matching the fill-in of the previous event.
            vmEvent = "{\"IsNative\":true,\"T\":\"2021-03-07T06:56:12.6336286-08:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"66674\"},\"CId\":{\"CId\":\"66674\",\"DId\":\"2930\",\"DPkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"},\"DIds\":[{\"DT\":5,\"Id\":\"2930\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"},{\"DT\":2,\"Id\":\"2930\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"}],\"FSCId\":\"66674\",\"OIP\":\"192.168.5.58\",\"MT\":8,\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // The smallest payload in the sequence: only T, ET 38, Cause 122, CLD, CId and SS,
            // with no DIds list. The CId DId is agent 2930 in sip: URI form on call C.
            vmEvent =
"{\"T\":\"2021-03-07T14:56:13.0950772Z\",\"ET\":38,\"Cause\":122,\"CLD\":{\"GCId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\"},\"CId\":{\"CId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DId\":\"sip:2930@192.168.5.58\",\"DPkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"},\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // Repeats the A/B bridge event (ET 46, DS 15) with a later T and no SiteId, after call
            // C has gone through its ET 1 and ET 38 events.
            vmEvent =
"{\"T\":\"2021-03-07T14:56:33.151\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DId\":\"3656\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":4,\"Id\":\"+15550100123\",\"CLID\":\"JOHN SAMPLE\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},{\"DT\":5,\"Id\":\"3656\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},{\"DT\":9,\"Id\":\"3656\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"BridgeBId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\"}";

            InjectConversationEvent(vmEvent, 2);

            // Second ET 38 for call C and agent 2930, differing from the earlier one in Cause
            // (123) and T.
            vmEvent =
"{\"T\":\"2021-03-07T14:56:42.6338044Z\",\"ET\":38,\"Cause\":123,\"CLD\":{\"GCId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\"},\"CId\":{\"CId\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DId\":\"sip:2930@192.168.5.58\",\"DPkey\":\"8b0e94b9-e247-4df5-ad75-346cb22b8b19\"},\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // Repeats the ET 47 / Cause 93 / DS 14 event on the A/B bridge with a later T,
            // including the DT 10 entry carrying call A.
            vmEvent =
"{\"T\":\"2021-03-07T14:57:34.791\",\"ET\":47,\"Cause\":93,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DId\":\"3656\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":4,\"Id\":\"+15550100123\",\"CLID\":\"JOHN SAMPLE\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},{\"DT\":5,\"Id\":\"3656\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},{\"DT\":9,\"Id\":\"3656\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":10,\"Id\":\"3656\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"}],\"DS\":14,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"BridgeBId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\"}";

            InjectConversationEvent(vmEvent, 2);

            // Call B's ET 12 again. Unlike the earlier ET 12 with 3656 as DT 5, that entry now
            // carries call C's id as its DeviceCallid instead of call B's.
            vmEvent =
"{\"T\":\"2021-03-07T14:57:34.791\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\"},\"CId\":{\"CId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DId\":\"3656\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":4,\"Id\":\"3656\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":5,\"Id\":\"3656\",\"CLID\":\"Jane Tester\",\"DeviceCallid\":\"a3950c1c-5526-4bc9-bd4b-5318c33d5bd9\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3656\",\"CLID\":\"Jane Tester\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\"}";

            InjectConversationEvent(vmEvent, 2);

            // Same content as the earlier ET 8 / DS 6 event for call A, delivered again at a later
            // T.
            vmEvent =
"{\"T\":\"2021-03-07T14:57:34.791\",\"ET\":8,\"Cause\":120,\"CLD\":{\"GCId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},\"CId\":{\"CId\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DId\":\"3656\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":4,\"Id\":\"+15550100123\",\"CLID\":\"JOHN SAMPLE\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3656\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\"},{\"DT\":9,\"Id\":\"3656\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":10,\"Id\":\"3656\",\"DeviceCallid\":\"fb0af5d1-86d2-4bf7-ab6f-f04053e4dacd\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"}],\"DS\":6,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\"}";

            InjectConversationEvent(vmEvent, 2);

            // A fourth call id, 117ad1f5, called call D below, follows the same shape as the Cause
            // 35 event that introduced call C: queue number 4410 as DT 8, agent 3656 as DT 3 and
            // DT 4.
            vmEvent =
"{\"T\":\"2021-03-07T14:57:35.44Z\",\"ET\":9,\"Cause\":35,\"CLD\":{\"GCId\":\"117ad1f5-9443-4a6f-8f1f-ca1210362c92\"},\"CId\":{\"CId\":\"117ad1f5-9443-4a6f-8f1f-ca1210362c92\",\"DId\":\"sip:3656@192.168.5.58\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":8,\"Id\":\"4410\",\"CLID\":\"\",\"DeviceCallid\":\"117ad1f5-9443-4a6f-8f1f-ca1210362c92\",\"DevicePkey\":\"34b478ae-52cb-40aa-9aff-3d0aa08f78df\"},{\"DT\":3,\"Id\":\"3656\",\"CLID\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":4,\"Id\":\"3656\",\"CLID\":\"sip:3656@192.168.5.58\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":5,\"Id\":\"4410\",\"CLID\":\"Fulfillment Center\",\"DevicePkey\":\"34b478ae-52cb-40aa-9aff-3d0aa08f78df\"}],\"FSCId\":\"\",\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // Call B's ET 12 names 4410 with a DeviceCallid of 4fd16783, called call E below,
            // which does not match call D from the previous event. Its T text has no Z suffix and
            // is numerically earlier than the previous event's.
            vmEvent =
"{\"T\":\"2021-03-07T14:57:35.43\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\"},\"CId\":{\"CId\":\"a8fdec44-063f-4c8b-823e-2609c22f154b\",\"DId\":\"3656\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":4,\"Id\":\"3656\",\"CLID\":\"Jane Tester\",\"DeviceCallid\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":5,\"Id\":\"4410\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"4fd16783-188d-4654-999f-ee6104cb12c0\",\"DevicePkey\":\"34b478ae-52cb-40aa-9aff-3d0aa08f78df\"},{\"DT\":15,\"Id\":\"+15550100123\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4410\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"34b478ae-52cb-40aa-9aff-3d0aa08f78df\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"192.168.5.58\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"192.168.5.83\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}";

            InjectConversationEvent(vmEvent, 2);

            // Call E's own Cause 35 event, with the same shape as the events for calls C and D,
            // offering 4410 to agent 3656. It is the last event before the assertion.
            vmEvent =
"{\"T\":\"2021-03-07T14:57:35.541Z\",\"ET\":9,\"Cause\":35,\"CLD\":{\"GCId\":\"4fd16783-188d-4654-999f-ee6104cb12c0\"},\"CId\":{\"CId\":\"4fd16783-188d-4654-999f-ee6104cb12c0\",\"DId\":\"sip:3656@192.168.5.58\",\"DPkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},\"DIds\":[{\"DT\":8,\"Id\":\"4410\",\"CLID\":\"\",\"DeviceCallid\":\"4fd16783-188d-4654-999f-ee6104cb12c0\",\"DevicePkey\":\"34b478ae-52cb-40aa-9aff-3d0aa08f78df\"},{\"DT\":3,\"Id\":\"3656\",\"CLID\":\"\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":4,\"Id\":\"3656\",\"CLID\":\"sip:3656@192.168.5.58\",\"DevicePkey\":\"58cfab2b-01ed-4193-8d26-eede4e33cab4\"},{\"DT\":5,\"Id\":\"4410\",\"CLID\":\"Fulfillment Center\",\"DevicePkey\":\"34b478ae-52cb-40aa-9aff-3d0aa08f78df\"}],\"FSCId\":\"\",\"SS\":3}";

            InjectConversationEvent(vmEvent, 2);

            // Agent 3656's inbox is checked only once, after the whole sequence, so the expected
            // count of two reflects the combined effect of every injected event. Casting fsAgent1
            // to Agent throws if it is not one, which fails the test before the count is compared.
            Assert.AreEqual(2, ((Agent)fsAgent1).Inbox.Items.Count);
        }
    }
}
