/*
 * Replays a recorded stream of JSON conversation events through InjectConversationEvent, and at
 * fixed points checks the queue mapping, overriding state, credited line state and inbox size of
 * the fixture agents fsAgent1 and fsAgent4. The stream first carries events for one call id. A
 * second call id is then introduced and tied to the first through crossed DeviceCallid values and
 * a BridgeAId/BridgeBId pair, and a third call id is later tied to the second the same way.
 * fsQueue1, fsQueue2, fsAgent1, fsAgent4 and the injection helper are shared fixture state, not
 * declared in this method. The order of calls is the whole test: each assert reads the state left
 * by every event injected before it.
 */
using System;
using System.Linq;
using NUnit.Framework;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.Framework.Common;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
namespace BAL.DataAnalysis.UnitTests.Statistics
{
    [TestFixture()]
    public partial class AgnQueueTests : OffboardTesterBase
    {
        /// <summary>
        /// The method body is one ordered script. Each InjectConversationEvent call feeds a single
        /// JSON event, and each Assert checks the state at that exact point, so moving, dropping or
        /// duplicating an event line changes what every later assert sees. Each \" in these regular
        /// C# literals becomes a plain quote in the JSON text.
        /// </summary>
        [Test]
        [Ignore("")]
        public void AcdCallTransferToAnotherQueue()
        {
            
            // Like the long run of same-shaped events after the two ET 22 events below, this event
            // has an empty CId, Cause 80, no device list and a DId with no extension. Across that
            // run only the T timestamp changes, by roughly five minutes per event.
            InjectConversationEvent("{\"T\":\"2015-06-25T15:38:53.6690631Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            // This and the next event carry ET 22, with empty CLD.GCId, CId and FSCId values and a
            // sip URI in DId. The URI in the next one reappears as the DId of the ET 9 event
            // captured below as e1.
            InjectConversationEvent("{\"T\":\"2015-06-25T15:39:36.7220631Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:8890@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T15:39:50.0090631Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}");
            // From here to the first event with a real call id, each event repeats the shape of
            // the first one above and differs only in its T value.
            InjectConversationEvent("{\"T\":\"2015-06-25T15:44:50.1710924Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T15:49:50.2602631Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T15:54:50.5104347Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T15:59:50.564541Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T16:04:50.5914186Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T16:09:50.6175289Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T16:14:50.6277794Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T16:19:50.6725207Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T16:24:50.6967579Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T16:29:50.9286317Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T16:34:51.03872Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T16:39:51.0698565Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T16:44:51.1430085Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T16:49:51.2088158Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T16:54:51.4298586Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T16:59:51.6018033Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:04:51.6060816Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:09:51.6708849Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:14:51.7180016Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:19:51.8682174Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:24:52.0719775Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:29:52.3079012Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:34:52.3241669Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:39:52.4661463Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            // First event for the first call id: CLD.GCId and CId.CId hold the same id, and DIds
            // lists four entries, all with Id 8890, at DT 4, 5, 15 and 9. Only the DT 4 entry
            // carries the call id as its DeviceCallid. DS is 3 here, and T has no trailing Z,
            // unlike most surrounding events.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:43:51.933\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"8890\"},\"DIds\":[{\"DT\":4,\"Id\":\"8890\",\"CLID\":\"pv1 pv1\",\"DeviceCallid\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},{\"DT\":5,\"Id\":\"8890\",\"CLID\":\"Morgan\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"8890\",\"CLID\":\"Morgan\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // This and the following eight events share one shape: ET 36, Cause 80, DId 20000 with
            // a single DT 3 device, and one MI entry whose CTSt is CallDetail and whose CT is a
            // one-element XML document. The source writes \\\", so the C# string holds \", which
            // JSON parsing turns back into the quote the XML declaration needs.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:43:51.9912952Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0</GlobalCallId>\"}],\"SS\":3}");
            // After GlobalCallId, the elements run PFANI, ANI, PFDNIS, DNIS, CallID, TicketId,
            // PFCALLERNAME and CallerName. The ANI pair carries 8890 and the DNIS pair 20000,
            // while GlobalCallId, CallID and TicketId all repeat the first call id.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:43:52.4811769Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>8890</PFANI>\"}],\"SS\":3}");
            // This and the next event share the same T value, as do other adjacent pairs later in
            // the stream, so only their position in this method orders them.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:43:52.495176Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>8890</ANI>\"}],\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:43:52.495176Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>20000</PFDNIS>\"}],\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:43:52.504177Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>20000</DNIS>\"}],\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:43:52.5051995Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallID>56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0</CallID>\"}],\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:43:52.5051995Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0</TicketId>\"}],\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:43:52.5081726Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>pv1 pv1</PFCALLERNAME>\"}],\"SS\":3}");
            // The last CallDetail element for this call repeats the caller name already sent as
            // PFCALLERNAME, the same text the DT 4 entry of the first call event carried as CLID.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:43:52.5081726Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>pv1 pv1</CallerName>\"}],\"SS\":3}");
            // Three events share this T value. This one has ET 6, Cause 77 and DS 5, lists the DT
            // 5 entry first with the call id as its DeviceCallid, and adds a DT 16 entry whose Id
            // is empty.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:43:56.833\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"8890\"},\"DIds\":[{\"DT\":5,\"Id\":\"8890\",\"CLID\":\"Morgan\",\"DeviceCallid\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},{\"DT\":4,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},{\"DT\":16,\"Id\":\"\",\"DeviceCallid\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"}],\"DS\":5,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            // Matches the first call event field for field, except that DS is 5 instead of 3 and T
            // equals the event above.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:43:56.833\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"8890\"},\"DIds\":[{\"DT\":4,\"Id\":\"8890\",\"CLID\":\"pv1 pv1\",\"DeviceCallid\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},{\"DT\":5,\"Id\":\"8890\",\"CLID\":\"Morgan\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"8890\",\"CLID\":\"Morgan\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // This event has no ET field at all and adds an empty ConferenceID. Compared with the
            // event above, it swaps the CLID text of the DT 4 entry with that of the DT 5 and DT 9
            // entries, and it is the first to fill PreTransferCallerNumber and
            // PreTransferCallerName.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:43:56.833\",\"Cause\":77,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"8890\"},\"DIds\":[{\"DT\":4,\"Id\":\"8890\",\"CLID\":\"Morgan\",\"DeviceCallid\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},{\"DT\":5,\"Id\":\"8890\",\"CLID\":\"pv1 pv1\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"8890\",\"CLID\":\"pv1 pv1\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"8890\",\"PreTransferCallerName\":\"pv1 pv1\",\"ConferenceID\":\"\"}");
            // Same body as the event above except for ET 12, Cause 103 and a CId.DId of 20000
            // instead of 8890. The call id is now reported against 20000, while the device list
            // still names only 8890.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:44:03.393\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8890\",\"CLID\":\"Morgan\",\"DeviceCallid\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},{\"DT\":5,\"Id\":\"8890\",\"CLID\":\"pv1 pv1\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"8890\",\"CLID\":\"pv1 pv1\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"8890\",\"PreTransferCallerName\":\"pv1 pv1\",\"ConferenceID\":\"\"}");
            // Short ET 12 event with Cause 77: a single DT 13 entry for 20000, and the first event
            // for this call id whose FSCId holds the call id rather than an empty string.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:44:03.645Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"SS\":3}");
            // The value returned by InjectConversationEvent is kept in e1 so its
            // ConversationMetadata can be queried right after injection. This ET 9 event names a
            // sip URI in DId, lists a DT 3 entry for that URI and a DT 9 entry with Id 9001, and
            // keeps FSCId on the first call id.
            var e1 = InjectConversationEvent("{\"T\":\"2015-06-25T17:44:04.696Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"9001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"SS\":3}");
            // The metadata on e1 must map fsAgent1 to fsQueue1 here, while the same query on e2
            // later expects fsQueue2 for fsAgent4. The two legs of this scenario are therefore
            // expected to resolve to different queues.
            Assert.AreEqual(fsQueue1, e1.ConversationMetadata.GetQueueForDevice(fsAgent1));
            // ET 3 with Cause 39: the DT 13 entry for 20000 is joined by a DT 5 entry with the
            // bare Id 2000. No earlier device list for this call id names that Id.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:44:04.953Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"SS\":3}");
            // Same device list as the ET 12 event with Cause 103, but with ET 10, Cause 120, empty
            // pre-transfer fields and DS 7. No other event for the first call id reports DS 7.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:44:05.353\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8890\",\"CLID\":\"Morgan\",\"DeviceCallid\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},{\"DT\":5,\"Id\":\"8890\",\"CLID\":\"pv1 pv1\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"8890\",\"CLID\":\"pv1 pv1\",\"DeviceCallid\":\"\"}],\"DS\":7,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // Shares T with the event above but carries ET 21, DS 1 and a new CId.CId, the second
            // call id, while CLD.GCId stays on the first. The DT 5 and DT 9 entries name 2000 with
            // CLID Outbound Call and point back to the first call id through DeviceCallid.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:44:05.353\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"8890\"},\"DIds\":[{\"DT\":4,\"Id\":\"8890\",\"CLID\":\"Morgan\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // Same pair of call ids as the event above, now at DS 3, and the CLID of the 2000
            // entries holds a display name instead of Outbound Call.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:44:05.493\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"8890\"},\"DIds\":[{\"DT\":4,\"Id\":\"8890\",\"CLID\":\"Morgan\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // After the DS 3 event for the second call id, fsAgent1 must report
            // TALKING_CALL_ON_HOLD. The next assert, one event later, expects
            // TALKING_DIRECT_INBOUND_CALL, so the single event between them is what must move the
            // state.
            Assert.AreEqual(AgentStates.TALKING_CALL_ON_HOLD, fsAgent1.GetOverridingState());
            
            
            // ET 6 with the first call id in CId and crossed DeviceCallid values: the DT 5 entry
            // for 2000 points at the second call id, the DT 4 entry for 8890 at the first, and a
            // DT 16 entry names 20000 against the second call id.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:44:07.473\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},{\"DT\":4,\"Id\":\"8890\",\"CLID\":\"Morgan\",\"DeviceCallid\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},{\"DT\":16,\"Id\":\"20000\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"}],\"DS\":5,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            // Read before the two ET 10 events that follow, so this checks the state produced by
            // the ET 6 event alone.
            Assert.AreEqual(AgentStates.TALKING_DIRECT_INBOUND_CALL, fsAgent1.GetOverridingState());
            // These two ET 10 events at DS 5 restate each leg, first the second call id seen from
            // 8890, then the first call id seen from 20000. In each, the 2000 entries carry the
            // other leg's id as DeviceCallid.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:44:07.473\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"8890\"},\"DIds\":[{\"DT\":4,\"Id\":\"8890\",\"CLID\":\"Morgan\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:44:07.493\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8890\",\"CLID\":\"Morgan\",\"DeviceCallid\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");

            
            // ET 22 event with empty ids and a sip URI in DId. The same URI is the DId of the ET 9
            // event later captured as e2, the way an earlier ET 22 event named the URI used by e1.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:45:53.839Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2004@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}");

            
            // ET 47 with DId park keeps the first call id in CLD and CId and links the two legs
            // through BridgeAId (first call id) and BridgeBId (second call id). The DT 5 entry's
            // Id is a path-style string rather than an extension, while DT 9 still names 2000.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:46:56.613\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"park\"},\"DIds\":[{\"DT\":4,\"Id\":\"8890\",\"CLID\":\"Morgan\",\"DeviceCallid\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"BridgeBId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"PreTransferCallerNumber\":\"8890\",\"PreTransferCallerName\":\"pv1 pv1\"}");
            // These nine CallDetail events repeat the earlier pattern for the second call id on
            // 20001. GlobalCallId, CallID and TicketId carry the second call id, and the ANI pair
            // carries 2000.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:46:56.7997134Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":3,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>8c1c1779-9698-49de-8f62-3d10432f27fd</GlobalCallId>\"}],\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:46:56.8069177Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":3,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>2000</PFANI>\"}],\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:46:56.8105651Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":3,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>2000</ANI>\"}],\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:46:56.8105651Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":3,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>20001</PFDNIS>\"}],\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:46:56.8115638Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":3,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>20001</DNIS>\"}],\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:46:56.8146856Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":3,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallID>8c1c1779-9698-49de-8f62-3d10432f27fd</CallID>\"}],\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:46:56.8155614Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":3,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>8c1c1779-9698-49de-8f62-3d10432f27fd</TicketId>\"}],\"SS\":3}");
            // The caller-name pair for this call carries a different name from the one sent for
            // the first call id.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:46:56.8155614Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":3,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>as1 as1</PFCALLERNAME>\"}],\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:46:56.823562Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":3,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>as1 as1</CallerName>\"}],\"SS\":3}");
            // Mirror of the earlier ET 12 event with Cause 103, now for the second call id on
            // 20001. DT 4 names 2000, the DT 5 entry's Id is park, and the pre-transfer fields
            // carry 8890 with a display name.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:47:02.613\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},{\"DT\":5,\"Id\":\"park\",\"CLID\":\"Morgan\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"8890\",\"CLID\":\"Morgan\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"8890\",\"PreTransferCallerName\":\"Morgan\",\"ConferenceID\":\"\"}");
            // As with the first call id, this short ET 12 event is the first for the second call
            // id to set FSCId to that id.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:47:03.372Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":13,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"SS\":3}");
			// Captures the ET 9 event for the second call id in e2. Its DT 9 entry carries Id 9003
			// where e1's carried 9001.
			var e2 = InjectConversationEvent("{\"T\":\"2015-06-25T17:47:03.623Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"sip:2004@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2004@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"9003\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"SS\":3}");
            // Read immediately after injection, before the ET 3 event that adds the device with Id
            // 2004 to this call id.
            Assert.AreEqual(fsQueue2, e2.ConversationMetadata.GetQueueForDevice(fsAgent4));
            // Counterpart of the ET 3 event for the first call id, with the DT 5 entry now naming
            // 2004.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:47:03.875Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":13,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"SS\":3}");
            // DS 7 here, as in the matching event for the first call id. The DT 4 entry names 2000
            // and the other three entries name 8890.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:47:04.173\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},{\"DT\":5,\"Id\":\"8890\",\"CLID\":\"Morgan\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"8890\",\"CLID\":\"Morgan\",\"DeviceCallid\":\"\"}],\"DS\":7,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // Introduces a third call id in CId while CLD.GCId stays on the second, at DS 1. 2000
            // is the DT 4 entry, and 2004 fills the Outbound Call entries, whose DeviceCallid
            // points back to the second call id, matching the step that created the second call
            // id.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:47:04.173\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"9831c4ed-8a6f-4867-97d2-95c6032b30ee\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"9831c4ed-8a6f-4867-97d2-95c6032b30ee\"},{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2004\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // Right after the third call id appears at DS 1, fsAgent1 must be in
            // TALKING_DIRECT_OUTBOUND_CALL. The matching check in the first transfer was made only
            // after the DS 3 event and expected a different state.
            Assert.AreEqual(AgentStates.TALKING_DIRECT_OUTBOUND_CALL, fsAgent1.GetOverridingState());
            // CurrentCredittingLine on fsAgent1 must already be in IN_THE_MIDDLE__LEFT_WITH_OTHERS
            // at this point in the stream.
            Assert.AreEqual(LineStates.IN_THE_MIDDLE__LEFT_WITH_OTHERS, fsAgent1.CurrentCredittingLine.CurrentLineState);
            // Two inbox items are expected here. The later asserts expect one after the first call
            // id's ET 1 event and zero at the end, so fsAgent1's inbox must go 2, then 1, then 0.
            Assert.AreEqual(2, fsAgent1.Inbox.Items.Count);
            // DS 3 for the third call id, with a display name replacing Outbound Call on the 2004
            // entries.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:47:04.313\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"9831c4ed-8a6f-4867-97d2-95c6032b30ee\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"9831c4ed-8a6f-4867-97d2-95c6032b30ee\"},{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"Casey Lane\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2004\",\"CLID\":\"Casey Lane\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // Now fsAgent4, not fsAgent1, is expected in TALKING_CALL_ON_HOLD, the state fsAgent1
            // showed at the matching point of the first transfer.
            Assert.AreEqual(AgentStates.TALKING_CALL_ON_HOLD, fsAgent4.GetOverridingState());

            
            // ET 6 for the second call id with the same crossed DeviceCallid pattern as the first
            // transfer: the 2004 entry points at the third call id, the 2000 entry at the second,
            // and DT 16 names 20001 against the third.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:47:07.833\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"2004\"},\"DIds\":[{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"Casey Lane\",\"DeviceCallid\":\"9831c4ed-8a6f-4867-97d2-95c6032b30ee\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},{\"DT\":16,\"Id\":\"20001\",\"DeviceCallid\":\"9831c4ed-8a6f-4867-97d2-95c6032b30ee\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"}],\"DS\":5,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            // Checked between the ET 6 event and the two ET 10 events that follow it, just as
            // fsAgent1 was checked in the first transfer.
            Assert.AreEqual(AgentStates.TALKING_DIRECT_INBOUND_CALL, fsAgent4.GetOverridingState());
            // These two DS 5 events restate the legs, third call id first and then the second,
            // mirroring the pair that followed the first transfer's ET 6 event.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:47:07.833\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"9831c4ed-8a6f-4867-97d2-95c6032b30ee\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"9831c4ed-8a6f-4867-97d2-95c6032b30ee\"},{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"Casey Lane\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2004\",\"CLID\":\"Casey Lane\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:47:07.853\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"Casey Lane\",\"DeviceCallid\":\"9831c4ed-8a6f-4867-97d2-95c6032b30ee\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2004\",\"CLID\":\"Casey Lane\",\"DeviceCallid\":\"9831c4ed-8a6f-4867-97d2-95c6032b30ee\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            
            
            
            
            
            // Cause 81 and DS 8 on the first call id, and the device list gains a fifth entry at
            // DT 2 whose Id is 2000. The Cause 81 events for the other two call ids below add a DT
            // 2 entry the same way, naming 2000 and 2004.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:47:40.033\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8890\",\"CLID\":\"Morgan\",\"DeviceCallid\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2000\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // Short ET 1 event with Cause 123 on the first call id. It names the same sip URI as
            // e1's DId and keeps FSCId on the first call id.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:47:40.538Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\"},\"CId\":{\"CId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"56cbc0c9-4f7d-4f6c-a399-3b64b01d59d0\",\"SS\":3}");
            // After the first call id's ET 1 event, fsAgent1 must be in WORKING_AFTER_CALL. The
            // second and third call ids have not yet had their Cause 81 or ET 1 events at this
            // point.
            Assert.AreEqual(AgentStates.WORKING_AFTER_CALL, fsAgent1.GetOverridingState());
            // One inbox item remains here, down from the two expected before the first call id's
            // closing events.
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);
            
            // Three events share this T: the third call id at Cause 81 with a DT 2 entry for 2000,
            // then a second ET 47 event, then the second call id at Cause 81 with a DT 2 entry for
            // 2004.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:47:51.613\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"9831c4ed-8a6f-4867-97d2-95c6032b30ee\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"9831c4ed-8a6f-4867-97d2-95c6032b30ee\"},{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"Casey Lane\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2004\",\"CLID\":\"Casey Lane\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},{\"DT\":2,\"Id\":\"2000\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // Links the second and third call ids through BridgeAId and BridgeBId, the way the
            // earlier ET 47 event linked the first and second, but its DId is 20001 instead of
            // park.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:47:51.613\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"Casey Lane\",\"DeviceCallid\":\"9831c4ed-8a6f-4867-97d2-95c6032b30ee\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2004\",\"CLID\":\"Casey Lane\",\"DeviceCallid\":\"9831c4ed-8a6f-4867-97d2-95c6032b30ee\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"BridgeBId\":\"9831c4ed-8a6f-4867-97d2-95c6032b30ee\",\"PreTransferCallerNumber\":\"8890\",\"PreTransferCallerName\":\"Morgan\"}");
            InjectConversationEvent("{\"T\":\"2015-06-25T17:47:51.613\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sam Rivers\",\"DeviceCallid\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"Casey Lane\",\"DeviceCallid\":\"9831c4ed-8a6f-4867-97d2-95c6032b30ee\"},{\"DT\":15,\"Id\":\"8890\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2004\",\"CLID\":\"Casey Lane\",\"DeviceCallid\":\"9831c4ed-8a6f-4867-97d2-95c6032b30ee\"},{\"DT\":2,\"Id\":\"2004\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // ET 1 with Cause 123 for the second call id, naming e2's sip URI. Every assert below
            // reads the state left after this last event.
            InjectConversationEvent("{\"T\":\"2015-06-25T17:47:52.159Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\"},\"CId\":{\"CId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"DId\":\"sip:2004@10.47.32.159\"},\"FSCId\":\"8c1c1779-9698-49de-8f62-3d10432f27fd\",\"SS\":3}");
            // fsAgent1 was last seen in WORKING_AFTER_CALL, so the events for the second and third
            // call ids above must bring it to Idle and empty its inbox.
            Assert.AreEqual(AgentStates.Idle, fsAgent1.GetOverridingState());
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);
            // fsAgent4 must also end Idle with an empty inbox. Its inbox count is asserted only
            // here.
            Assert.AreEqual(AgentStates.Idle, fsAgent4.GetOverridingState());
            Assert.AreEqual(0, fsAgent4.Inbox.Items.Count);
        }
    }
}
