/*
 * Replays one recorded sequence of conversation events through InjectConversationEvent and checks
 * the results. Between events it asserts agents' overriding states, inbox counts, queue
 * attribution and consultation links, and at the end it checks the accumulated agent and queue
 * statistics. Every event is applied in the order written, and each assertion reads state built up
 * by all earlier injections, so moving, removing or duplicating one event can change every later
 * result. fsAgent1, fsAgent2, fsAgent3, fsQueue1 and mStats come from outside this method. The
 * closing block requires that flushing mStats clears the dirty flag on the statistics interval the
 * checks just read.
 */
using System;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis;
using Rhino.Mocks;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace BAL.DataAnalysis.UnitTests.Statistics {
    [TestFixture]
    public partial class AgnTransferTests : OffboardTesterBase {

        /// <summary>
        /// Drives three linked call ids through about seventy events, asserting at set points
        /// between them and then checking the final statistics. While the Ignore attribute below is
        /// present, NUnit skips this test.
        /// </summary>
        [Test]
        [Ignore("")]
        public void SupervisedInviteAgnetTransferTest() {
            // The first three events share one shape and differ only in timestamp and in the sip
            // device id they name. Their GCId and CId are empty, so they are tied to no call.
            // start1 and start2 below rebuild the timestamps of the first two.
            InjectConversationEvent("{\"T\":\"2015-06-11T13:09:42\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2015-06-11T13:14:26\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2001@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2015-06-11T13:14:26\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2002@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // From here most events carry the call id beginning d310791b in both CLD and CId. This
            // one and the next several keep the same three DIds entries and vary only ET, Cause
            // and DS.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:33.949\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:33.949\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // This event has no ET key at all, unlike its neighbours, so the parsed event gets no
            // explicit event type from the JSON.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:33.949\",\"Cause\":77,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:34.089\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // DIds lists four entries here, including a DT 16 entry with an empty Id. The FSCId,
            // OLLU and PreTransfer fields that the surrounding events carry are left out.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:34.089\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":16,\"Id\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"}],\"DS\":5,\"CD\":1,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:34.089\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // CId's DId changes from 9000 to 20000 while DIds stay the same. This event and the
            // next repeat the DS 3 and DS 5 pair under the new DId.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:34.109\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:34.109\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // This timestamp ends at 34.361 s, yet the next ten events are stamped between 34.173
            // s and 34.178 s. The test therefore feeds events in the order written, not in
            // timestamp order.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:34.361Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
            // Each ET 36 event in this run carries one MI item of type CallDetail whose content is
            // a one-element XML document. Only the element name and value change between events;
            // the call and device fields stay identical.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:34.1733683Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>d310791b-5158-4d5e-9de4-8023368c2301</GlobalCallId>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:34.1743681Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PortDN>9000</PortDN>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:34.1753679Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>5902</PFANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:34.1753679Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>5902</ANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:34.1763665Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9000</PFDNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:34.1763665Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9000</DNIS>\"}],\"SS\":3}", 2);
            // This timestamp is identical to the previous event's down to the tick, as also
            // happens for some other pairs in this run.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:34.1773683Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallID>d310791b-5158-4d5e-9de4-8023368c2301</CallID>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:34.1773683Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>d310791b-5158-4d5e-9de4-8023368c2301</TicketId>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:34.1783673Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>T.Miller</PFCALLERNAME>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:34.1783673Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>T.Miller</CallerName>\"}],\"SS\":3}", 2);
            // Closes the run of CallDetail items with the same single-entry DIds shape that the
            // run opened with.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:34.4283673Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
            // The timestamp shared by these next events is the one evt rebuilds below, so the
            // statistics interval that the final checks read is the one holding them.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:41\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // DIds hold a single DT 13 entry for 20000, and FSCId now carries the first call's id
            // instead of being empty.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:41\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"SS\":3}", 2);
            // One more CallDetail item, with a Redirect element naming 20000, arrives in the same
            // second as the two events above.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:41\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Redirect>20000</Redirect>\"}],\"SS\":3}", 2);
            // The returned event is kept because its ConversationMetadata is queried on the next
            // line. Its DIds pair the first sip device with a DT 9 entry for 9001, and FSCId again
            // names the first call.
            ConvEvent convEvent = InjectConversationEvent("{\"T\":\"2015-06-11T17:15:41\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"9001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"SS\":3}", 2);
            // Once the event above has been processed, the metadata must attribute fsAgent1 to
            // fsQueue1.
            Assert.AreEqual(fsQueue1, convEvent.ConversationMetadata.GetQueueForDevice(fsAgent1));
            // Another event without an ET key, on the first call with DId 20000.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:42.01\",\"Cause\":77,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // The DT 5 entry now names a sofia/internal path instead of 9000, and the CId's DId is
            // a bare sip value. The next two events repeat this shape with DS 5 and DS 7.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:42.029\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"sip:2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:42.029\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:42.029\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"}],\"DS\":7,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // A second call id, beginning 7a1fe8e3, appears in CId while the CLD GCId stays the
            // first call's, and CD changes from 1 to 2. The DT 5 entry's DeviceCallid points back
            // at the first call, which links the two legs.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:42.029\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"7a1fe8e3-3d90-4ae8-bb94-131aa9a100ee\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"7a1fe8e3-3d90-4ae8-bb94-131aa9a100ee\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // This timestamp is earlier than the one on the event above, another case where the
            // written order, not time, sets the sequence.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:42\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"7a1fe8e3-3d90-4ae8-bb94-131aa9a100ee\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"7a1fe8e3-3d90-4ae8-bb94-131aa9a100ee\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Kim 2000\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // Checked straight after the second leg's first two events, before the events that
            // follow change fsAgent1 again.
            Assert.AreEqual(AgentStates.SupervisedOutbound, fsAgent1.GetOverridingState());
            // FSCId names the first call, and DIds pair 20000 as DT 13 with 2000 as DT 5.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:42.42Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"SS\":3}", 2);
            // DIds place the second call id on the DT 5 and DT 16 entries and the first call id on
            // the DT 4 and DT 15 entries.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:46\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Kim 2000\",\"DeviceCallid\":\"7a1fe8e3-3d90-4ae8-bb94-131aa9a100ee\"},{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":16,\"Id\":\"20000\",\"DeviceCallid\":\"7a1fe8e3-3d90-4ae8-bb94-131aa9a100ee\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"}],\"DS\":5,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // The event above must move fsAgent1 from SupervisedOutbound to NotReady.
            Assert.AreEqual(AgentStates.NotReady, fsAgent1.GetOverridingState());
            // Second-leg event with DS 5, followed by first-call events whose DT 5 entry now
            // points at the second call id.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:46.211\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"7a1fe8e3-3d90-4ae8-bb94-131aa9a100ee\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"7a1fe8e3-3d90-4ae8-bb94-131aa9a100ee\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Kim 2000\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:46.23\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Kim 2000\",\"DeviceCallid\":\"7a1fe8e3-3d90-4ae8-bb94-131aa9a100ee\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // BridgeAId and BridgeBId name the first and second call ids, tying both legs together
            // on the first call's record.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:15:46.23\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Kim 2000\",\"DeviceCallid\":\"7a1fe8e3-3d90-4ae8-bb94-131aa9a100ee\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"BridgeBId\":\"7a1fe8e3-3d90-4ae8-bb94-131aa9a100ee\",\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // Same bridge pair, but the CId's DId is a GUID-shaped value rather than a device
            // number, and the DT 5 DeviceCallid is empty again.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:16:05.87\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"5faabc36-7c17-4b24-9090-828834ee3b20\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Kim 2000\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"BridgeBId\":\"7a1fe8e3-3d90-4ae8-bb94-131aa9a100ee\",\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            InjectConversationEvent("{\"T\":\"2015-06-11T17:16:05.87\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"5faabc36-7c17-4b24-9090-828834ee3b20\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Kim 2000\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            InjectConversationEvent("{\"T\":\"2015-06-11T17:16:05.87\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Kim 2000\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // A third call id, beginning d282b0b0, appears with its own GCId and with 2001 as the
            // DT 5 device.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:16:05.99\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d282b0b0-f33d-492b-ad7d-655172b255d2\"},\"CId\":{\"CId\":\"d282b0b0-f33d-492b-ad7d-655172b255d2\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d282b0b0-f33d-492b-ad7d-655172b255d2\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"Paul Ramsey\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);

            // Before the event below, each of the first two agents holds exactly one inbox item.
            // Assertions after it compare against these counts.
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);
            Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);

            // The returned event is kept for the line lookup and for the later queue check. Its
            // DIds entries have no DT key, 2000 is paired with the first call and 2001 with the
            // third, and FSCId holds the second call id.
            convEvent = InjectConversationEvent("{\"T\":\"2015-06-11T17:16:06.241Z\",\"ET\":2,\"Cause\":34,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"2000\"},\"DIds\":[{\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"d282b0b0-f33d-492b-ad7d-655172b255d2\"}],\"FSCId\":\"7a1fe8e3-3d90-4ae8-bb94-131aa9a100ee\",\"SS\":3}", 2);
            // fsAgent1 must stay NotReady and keep its one inbox item through the event above.
            Assert.AreEqual(AgentStates.NotReady, fsAgent1.GetOverridingState());
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);
            // GetLineForEvent finds fsAgent1's line for the event above, and that line must list
            // fsAgent2 among its devices in consultation.
            Assert.IsTrue(fsAgent1.GetLineForEvent(convEvent).DevicesInConsultation.ContainsKey(fsAgent2));

            // The same event must move fsAgent2 to AgentReserved without adding to or removing
            // from its single inbox item.
            Assert.AreEqual(AgentStates.AgentReserved, fsAgent2.GetOverridingState());
            Assert.AreEqual( 1, fsAgent2.Inbox.Items.Count);

            // This event touches only the third call; afterwards fsAgent2 must move from
            // AgentReserved to PendingActive.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:16:11\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"d282b0b0-f33d-492b-ad7d-655172b255d2\"},\"CId\":{\"CId\":\"d282b0b0-f33d-492b-ad7d-655172b255d2\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"Paul Ramsey\",\"DeviceCallid\":\"d282b0b0-f33d-492b-ad7d-655172b255d2\"},{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d282b0b0-f33d-492b-ad7d-655172b255d2\"},{\"DT\":16,\"Id\":\"\",\"DeviceCallid\":\"d282b0b0-f33d-492b-ad7d-655172b255d2\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d282b0b0-f33d-492b-ad7d-655172b255d2\"}],\"DS\":5,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            Assert.AreEqual(AgentStates.PendingActive, fsAgent2.GetOverridingState());

            // The earlier event on the third call had DS 3; this one repeats its shape with DS 5.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:16:11.949\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d282b0b0-f33d-492b-ad7d-655172b255d2\"},\"CId\":{\"CId\":\"d282b0b0-f33d-492b-ad7d-655172b255d2\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d282b0b0-f33d-492b-ad7d-655172b255d2\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"Paul Ramsey\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);

            // Cause 81 and DS 8 appear here for the first time, on the second call. Its DIds
            // reverse the earlier roles: 2000 is the DT 4 entry, 5902 the DT 5 entry, and an extra
            // DT 2 entry names 2000.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:16:31\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"7a1fe8e3-3d90-4ae8-bb94-131aa9a100ee\"},\"CId\":{\"CId\":\"7a1fe8e3-3d90-4ae8-bb94-131aa9a100ee\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Kim 2000\",\"DeviceCallid\":\"7a1fe8e3-3d90-4ae8-bb94-131aa9a100ee\"},{\"DT\":5,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2000\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);

            // After the event above, fsAgent1 must be back at ReadyForWork with an empty inbox.
            Assert.AreEqual(AgentStates.ReadyForWork, fsAgent1.GetOverridingState());
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);
            // This reuses the event kept earlier. The assertion needs the metadata reachable from
            // that object to attribute fsAgent2 to fsQueue1 now, the same queue asserted for
            // fsAgent1.
            Assert.AreEqual(fsQueue1, convEvent.ConversationMetadata.GetQueueForDevice(fsAgent2));
            // fsAgent2 must be NotReady yet still hold its one inbox item, unlike fsAgent1.
            Assert.AreEqual(AgentStates.NotReady, fsAgent2.GetOverridingState());
            Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);


            // The same Cause and DS pair as the second call's event above, now on the third call
            // with 2001 as the DT 4 entry.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:16:42\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"d282b0b0-f33d-492b-ad7d-655172b255d2\"},\"CId\":{\"CId\":\"d282b0b0-f33d-492b-ad7d-655172b255d2\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":4,\"Id\":\"2001\",\"CLID\":\"Paul Ramsey\",\"DeviceCallid\":\"d282b0b0-f33d-492b-ad7d-655172b255d2\"},{\"DT\":5,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);

            // fsAgent3 must be ReadyForWork with an empty inbox after the third call's event. No
            // earlier assertion in this test reads fsAgent3.
            Assert.AreEqual(AgentStates.ReadyForWork, fsAgent3.GetOverridingState());
            Assert.AreEqual(0, fsAgent3.Inbox.Items.Count);

            // The first call gets the same Cause and DS pair, so each of the three call ids has
            // now had one such event.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:16:42.13\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"T.Miller\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Kim 2000\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"d310791b-5158-4d5e-9de4-8023368c2301\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // FSCId here is a "Linked IDs:" list of five ids with a trailing comma. It contains
            // all three call ids used above plus two that appear nowhere else in this test.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:16:42.379Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"d310791b-5158-4d5e-9de4-8023368c2301\"},\"CId\":{\"CId\":\"d310791b-5158-4d5e-9de4-8023368c2301\",\"DId\":\"sip:2001@10.47.32.159\"},\"FSCId\":\"Linked IDs:6a2de899-03f5-4fcf-b156-525298384657,d310791b-5158-4d5e-9de4-8023368c2301,7a1fe8e3-3d90-4ae8-bb94-131aa9a100ee,9c1ada30-4dd3-4c60-b1da-adf16cdfabfd,d282b0b0-f33d-492b-ad7d-655172b255d2,\",\"SS\":3}", 2);
            // This event and the next carry only T, ET and SS and have identical JSON. They differ
            // only in the second argument.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:16:50\",\"ET\":37,\"SS\":3}", 2);
            // This is the only call in the test that passes 1 as the second argument; every other
            // call passes 2.
            InjectConversationEvent("{\"T\":\"2015-06-11T17:16:50\",\"ET\":37,\"SS\":3}", 1);

            // A DateTime built this way has Kind Unspecified, which ToLocalTime treats as UTC, so
            // the expected times shift by the test machine's offset. For example, on a machine at
            // UTC+2, 13:09:42 becomes 15:09:42.
            DateTime start1 = new DateTime(2015, 6, 11, 13, 9, 42).ToLocalTime();
            DateTime start2 = new DateTime(2015, 6, 11, 13, 14, 26).ToLocalTime();
            // evt is reused by both Check calls and by the Dirty checks to select the statistics
            // interval.
            DateTime evt = new DateTime(2015, 6, 11, 17, 15, 41).ToLocalTime();


            // CheckAgent compares fsAgent1's statistics for fsQueue1 against positional values, so
            // each value's place must match CheckAgent's parameter order. fsAgent1's row opens
            // with 1, 4, 1 where fsAgent2's has zeros, and fsAgent2's row alone has 20 and 1 after
            // the value that follows the time pair.
            CheckAgent(fsAgent1, fsQueue1, 1, 4, 1, 49, 45, 0, 0, 0, start1, evt, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0, 0);
            // fsAgent2's row uses start2 rather than start1, which matches the later timestamp of
            // the second device event at the start.
            CheckAgent(fsAgent2, fsQueue1, 0, 0, 0, 31, 11, 0, 0, 0, start2, evt, 1, 20, 1, 0, 0, 0, 0, 0, 0, 0, 1, 0, 0);

            // Queue totals for fsQueue1. Its values follow the agents' rows: 1 and 4 equal
            // fsAgent1's 1 and 4 plus fsAgent2's zeros, 80 equals 49 plus 31, and 56 equals 45
            // plus 11.
            CheckQueue(fsQueue1, 1, 4, 80, 56, 0, 0, 0, 0, evt, 1, 1, 0, 0, 0);

            // A failed assertion inside the try throws NUnit's AssertionException, which derives
            // from Exception and is therefore caught too. Such a failure is reported again through
            // Assert.Fail with the original exception as text.
            try {
                // The interval containing evt must be dirty before flushing. Checking only after
                // Flush could not tell a cleared flag from one that was never set.
                Assert.IsTrue(fsAgent1.AgentByPeriod.GetInterval(evt).Dirty);
                // Flush on the shared mStats must clear the flag read on the line before, so the
                // two Dirty checks must stay on either side of this call.
                mStats.Flush();
                Assert.IsFalse(fsAgent1.AgentByPeriod.GetInterval(evt).Dirty);
            } catch (Exception ex) {
                // The exception fills the {0} placeholder through its ToString, so the failure
                // message includes its type, message and stack trace.
                Assert.Fail("Exception occurred during flush: {0}", ex);
            }
        }
    }
}
