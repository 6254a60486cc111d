/*
 * Replays a recorded series of JSON conversation events for one call through the offboard
 * call-tracking code, checking agent, queue and call statistics in the middle of the call and
 * after it is killed. The single test feeds most events through InjectConversationEvent, which is
 * not declared in this class and so comes from OffboardTesterBase, always with the same second
 * argument 2. Partway through, it builds one event itself and passes it to
 * CallTracking.CheckConversations twice through a shared list, to see on which pass a call record
 * is returned. It ends with a kill event naming three call ids and a closing event, then expects
 * every count to be zero and the agent to be logged off. The assertions read fsAgent1, fsQueue1
 * and mStats, which are also not declared here and come from the base fixture, and they depend on
 * the exact order of the injected events.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.UnitTests.Common;
using Csla;
using Elderix.PlatformGateway.Messaging;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    /// <summary>
    /// Holds one test that follows a call handled by an FS node, from the first outbound event to
    /// forced termination. The agent, queue and statistics objects it asserts on are set up by
    /// OffboardTesterBase, so their starting state comes from there and not from this class.
    /// </summary>
    [TestFixture]
    public class FSNodeTests : OffboardTesterBase
    {
        /// <summary>
        /// Each event is one escaped JSON string sent in the order written. The T timestamps do not
        /// strictly increase: several events share a time, the event after the one labelled
        /// Answered carries an earlier time than it, and the ESTABLISHED event built further down
        /// is stamped before most of the injected ones. The order of the calls, not the T values,
        /// therefore sets the order in which the tracker receives the events, and moving a call
        /// changes what the test checks.
        /// </summary>
        [Test]
        public void KillCallTest()
        {
            // The Call starts with initiation of the outbound being attempted
            // All parties involved in the call are not provided here at this stage and are acquite as they arrive
            // It is NOT clear of its the FS that does the hairpinning, or a 3rd party software. If its the FS, the code
            // becomes very tricky

            // Conversation possible new outbound begun event
            InjectConversationEvent("{\"T\":\"2015-08-25T13:06:55.829479Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2); 

            // 1.0 NODE_SEIZED   The FS/FreeSWITCH1 node seized the phone call because of , or as a cause of, a dial out call, or existing external call, that was initiated elsewhere
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:00.591479Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);

            // 2.0 REMOTELY_QUERIED    The FS/FreeSWITCH1 node collects all information, external parties and also the group involved.
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:00.591479Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"1000\"]}", 2);

            // 3.0 ESTABLISHED
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:25.623\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);

            // 4.0 PROCEEDING
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:25.623\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);

            // 5.0 NODE_FAILED
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:25.623\",\"Cause\":77,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\",\"ConferenceID\":\"\"}", 2);

            // 6.0 ESTABLISHED
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:25.703\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);

            // Node failed event
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:25.703\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":16,\"Id\":\"\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"}],\"DS\":5,\"CD\":1,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // Node Created Event
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:25.703\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);

            // NODE DISCONNECTED event - Probably not required to be processed
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:25.703Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);

            // Node Created Event
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:25.763\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);

            // Repeats the preceding event for the same global call id and DId 20000 with the same
            // device list, changing only DS from 3 to 5, so the tracker receives the same parties
            // reported twice under two DS values before the clearing event.
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:25.763\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);



            // FS/FreeSWITCH1 clears the call
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:25.763\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\",\"ConferenceID\":\"\"}", 2);



            // Metadata injection
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:25.9192386Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>91f514ef-8299-4460-80ab-4936e476446d</GlobalCallId>\"}],\"SS\":3}", 2);
            // Like the event above it, each metadata event carries a single CallDetail entry in MI
            // whose CT is a small UTF-16-declared XML fragment holding one element. This one holds
            // PFANI, then come ANI, PFDNIS, DNIS and the id-bearing elements. Each event repeats
            // the global call id under CLD and CId, with DId 9000 and one DT 3 device.
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:25.9732255Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>5902</PFANI>\"}],\"SS\":3}", 2);
            // Sends the same number as the PFANI fragment before it, under the ANI element
            // instead.
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:25.9742294Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>5902</ANI>\"}],\"SS\":3}", 2);
            // PFDNIS carries 9000, the same value used as DId throughout this metadata group.
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:25.9752277Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9000</PFDNIS>\"}],\"SS\":3}", 2);
            // Same value as the PFDNIS event before it, under the DNIS element.
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:25.9822238Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9000</DNIS>\"}],\"SS\":3}", 2);
            // Both this event and the next carry the global call id as their element text and
            // share one timestamp, so only their order in the code separates them.
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:25.9832264Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallID>91f514ef-8299-4460-80ab-4936e476446d</CallID>\"}],\"SS\":3}", 2);
            // Second of the two events with the same timestamp, differing from the one before only
            // in the XML element name.
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:25.9832264Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>91f514ef-8299-4460-80ab-4936e476446d</TicketId>\"}],\"SS\":3}", 2);
            // The caller name in this fragment matches the CLID given for DT 4 device 5902 in the
            // earlier device lists. It shares its timestamp with the next event.
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:25.9842285Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>J.Doe</PFCALLERNAME>\"}],\"SS\":3}", 2);
            // Same caller name and timestamp as the event above, under the CallerName element, and
            // the last of the MI metadata events.
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:25.9842285Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>J.Doe</CallerName>\"}],\"SS\":3}", 2);
            // Closes the DId 9000 group with an ET 43 event that has CD 1, an empty FSCId and one
            // DT 3 device. It has no MI and no DS, and its timestamp matches the next injected
            // event.
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:26.2632285Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);



            // Call at local agent/sip user device
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:26.2632285Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"SS\":3}", 2);

            // Pairs the SIP id from the first two events with a DT 9 entry whose Id "1000" matches
            // the GRP value sent in the REMOTELY_QUERIED event. As in the event just before it,
            // FSCId now holds the global call id, where the earlier events left it empty.
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:26.7632285Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"1000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"SS\":3}", 2);

            // Node Created Event
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:26.663\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"sip:2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);

            // Node Created Event
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:26.663\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);

            // Node Delivered Event
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:26.663\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":7,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);

            // Node Created Event
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:26.683\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"e636166b-ab10-438b-82e8-f1754a7ab7a4\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"e636166b-ab10-438b-82e8-f1754a7ab7a4\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);

            // Answered Event
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:26.934Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"SS\":3}", 2);

            // Node Created Event
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:26.903\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"e636166b-ab10-438b-82e8-f1754a7ab7a4\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"e636166b-ab10-438b-82e8-f1754a7ab7a4\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);

            // Node Mapped Event
            InjectConversationEvent("{\"T\":\"2015-08-25T13:08:34.503\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam 2000\",\"DeviceCallid\":\"e636166b-ab10-438b-82e8-f1754a7ab7a4\"},{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":16,\"Id\":\"20000\",\"DeviceCallid\":\"e636166b-ab10-438b-82e8-f1754a7ab7a4\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"}],\"DS\":5,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // Exactly one inbox item is expected on the agent once all the events above are
            // processed; fsAgent1 is cast to Agent to read Inbox.
            Assert.AreEqual(1, ((Agent)fsAgent1).Inbox.Items.Count);

            // Reads the agent's overriding state at the midpoint of the call, after every injected
            // event so far, so it can be compared with the state read again after the kill.
            AgentStates Queue1Agent1State = ((Agent)fsAgent1).GetOverridingState();
            // Even with one item in the inbox, the expected overriding state is ReadyNotWorking.
            Assert.AreEqual(AgentStates.ReadyNotWorking, Queue1Agent1State);
            // A single active call is expected although the events so far used two different CId
            // values, the global call id and a second id first seen in DS 1, CD 2 events.
            Assert.AreEqual(1, mStats.CallTracking.ActiveCalls);

            // The call then hairpins back into the switch as a local call - so it is a Local call - as we do not know otherwise if WE created it or not

            // NODE ESTABLISHED event real time
            ConversationEvent establishedEvent = ConversationEvent.MakeConversationEvent("{\"T\":\"2015-08-25T13:08:25Z\",\"ET\":39,\"Cause\":120,\"CLD\":{\"GCId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},\"CId\":{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\",\"DId\":\"sip:2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"DT\":5,\"Id\":\"sip:2000\",\"DeviceCallid\":\"e636166b-ab10-438b-82e8-f1754a7ab7a4\"}],\"DS\":5,\"CD\":1,\"OIP\":\"10.47.32.159\",\"SS\":3}");

            // The ESTABLISHED event is built with MakeConversationEvent and handed to
            // CheckConversations directly rather than through InjectConversationEvent, so the test
            // can inspect the list that call returns.
            List<ConversationEvent> conversationEvents = new List<ConversationEvent>();
            conversationEvents.Add(establishedEvent); // important that the Established is first
            // CheckConversations takes a list of event sets. The single inner list is wrapped in
            // an outer list while the test keeps its own reference to the inner one, which lets it
            // empty that set later without rebuilding the outer list.
            List<List<ConversationEvent>> conversationEventsSets = new List<List<ConversationEvent>>();
            conversationEventsSets.Add(conversationEvents);

            

            // First pass, with only the established event in the one set: the returned list is
            // expected to be empty.
            var Ans = mStats.CallTracking.CheckConversations(conversationEventsSets);
            Assert.AreEqual(0, Ans.Count);

            // Passing the established event does not raise the active call count, which stays at
            // the 1 asserted before this pass.
            Assert.AreEqual(1, mStats.CallTracking.ActiveCalls);

            // Clear empties the same list object that conversationEventsSets still holds, so the
            // next call receives one empty set, not an empty outer list.
            conversationEvents.Clear();

            // Second pass over the now empty set, the step that is expected to return a result
            // after the first pass returned none.
            Ans = mStats.CallTracking.CheckConversations(conversationEventsSets);
            // AreNotEqual only rules out zero, so this assertion passes for one record or several.
            Assert.AreNotEqual(0, Ans.Count);       // There should be a new CallRecord in this set of Answers

            // KILL CALL!
            // At call stats statistics at the root switch queue/node level
            InjectConversationEvent("{\"T\":\"2015-08-25T13:18:17.2559457Z\",\"ET\":41,\"Cause\":124,\"CId\":{\"CId\":\"6edcdc4a-f5c1-4df0-a118-f9adc92b58d7\"},\"CIds\":[{\"CId\":\"6edcdc4a-f5c1-4df0-a118-f9adc92b58d7\"},{\"CId\":\"91f514ef-8299-4460-80ab-4936e476446d\"},{\"CId\":\"e636166b-ab10-438b-82e8-f1754a7ab7a4\"}],\"SS\":3}", 2);
            // At conversation terminated event
            InjectConversationEvent("{\"T\":\"2015-08-25T13:18:27.829479Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            // All done now Here is the summary state
            Assert.AreEqual(0, mStats.CallTracking.ActiveCalls);
            // Checked after the kill event, whose CIds list holds the global call id, the second
            // call id seen earlier and one id not used before, and after the closing event, which
            // has the same shape as the event that opened the test. The inbox that held one item
            // mid-call is expected to be empty.
            Assert.AreEqual(0, ((Agent)fsAgent1).Inbox.Items.Count);
            // LinesEnumerable is counted with LINQ Count(), which walks the sequence, and no lines
            // are expected to remain on the agent.
            Assert.AreEqual(0, fsAgent1.LinesEnumerable.Count());
            // Zero talk time is expected at the queue even though the events included one labelled
            // Answered and mid-call checks found an active call.
            Assert.AreEqual(0, ((Queue)fsQueue1).QueueTotals.TotalTalk);
            // The queue's Answered total is also expected to stay at zero for this call.
            Assert.AreEqual(0, ((Queue)fsQueue1).QueueTotals.Answered);
            // Reads the overriding state again with the same call as the mid-call check, now after
            // the kill event and the closing event.
            Queue1Agent1State = ((Agent)fsAgent1).GetOverridingState();
            // The agent is expected to move from ReadyNotWorking, asserted mid-call, to LoggedOff
            // once the call is killed and the closing event is processed.
            Assert.AreEqual(AgentStates.LoggedOff, Queue1Agent1State);
        }
    }
}
