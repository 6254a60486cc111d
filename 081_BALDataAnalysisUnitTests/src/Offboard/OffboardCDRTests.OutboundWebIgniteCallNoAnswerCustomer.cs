/*
 * Replays a recorded sequence of conversation events for one outbound call into the offboard
 * call-record pipeline on node 2, then checks how the call was split into segments. The test
 * configures one agent and one SIP endpoint, and marks the media server as a FreeSwitch PBX. It
 * then injects router events, keyed by a GUID global call id, interleaved with native phone
 * events, keyed by short numeric call ids, all through InjectConversationEvent. The injection
 * order is the timeline the pipeline sees. After the last event it looks the call up in
 * mStats.CallTracking by the router's global call id and asserts the type, disposition, parties
 * and duration of each of its three segments.
 */
using System;
using System.Linq;
using BAL.DataAnalysis.UnitTests;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class OffboardCDRTests : OffboardTesterBase
    {
        /// <summary>
        /// Scenario: agent 315 starts an outbound call, then dials 144 on a second leg whose router
        /// call id differs. That leg's LinkedCall still carries the first call's id as its CLD
        /// GCId, which is what lets both legs land on one tracked call. The call ends with
        /// CallInfoChange events before any answer is reported for 144. Every event goes to node 2,
        /// the node set up by UseNodeAs.
        /// </summary>
        [Test]
        public void OutboundWebIgniteCallNoAnswerCustomer()
        {
            // Points everything to sip:315@10.46.56.38
            UseNodeAs(2, "10.46.56.38");

            // Sets up 315 as a true-agent
            UseAgentAs(fsAgent1, "315", "315");

            // Registers a SIP endpoint on node 2. Its number 670 appears in none of the injected
            // events, so no segment below should be attributed to it.
            AddSIPEndpoint(2, "670", "Main");

            ((MediaServer)fsMedia1).PBXType = PbxType.FreeSwitch;

            // Emulate a call coming in
            // SS 3 = JTAPI, CC-Fr
            // ET 22 = CallDeliveredCustomer
            InjectConversationEvent("{\"T\":\"2020-09-26T01:32:57.9873554Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:315@10.46.56.38\",\"DPkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},\"FSCId\":\"\",\"SS\":3}", 2);

            // ET 28 = CallState
            InjectConversationEvent("{\"T\":\"2020-09-26T01:32:57.9873554Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:315@10.46.56.38\",\"DPkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},\"DIds\":[{\"DT\":3,\"Id\":\"315\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"6e496731-cd8c-4aab-9b12-a672b65cf20d\"]}", 2);

            // Once the call is estabilished in FS, emulate the router reporting it back
            // ET 9 = Wait
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:36.5721243Z\",\"ET\":9,\"Cause\":64,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"sip:315@10.46.56.38\",\"DPkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},\"DIds\":[{\"DT\":8,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DevicePkey\":\"235c6a6e-0254-4a78-85f3-f50949fca271\"},{\"DT\":3,\"Id\":\"315\",\"CLID\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"}],\"FSCId\":\"\",\"SS\":3}", 2);

            // Now we want to emulate the queued call  (received this test time)

            // ET 21 = LinkedCall

            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:36.693\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"315\",\"DPkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},\"DIds\":[{\"DT\":4,\"Id\":\"315\",\"CLID\":\"Sidney Crosby\",\"DeviceCallid\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},{\"DT\":5,\"Id\":\"315\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},{\"DT\":15,\"Id\":\"315\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},{\"DT\":9,\"Id\":\"315\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.187\"}", 2);

            // ET 10 = LinkStateChange
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:36.773\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"315\",\"DPkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},\"DIds\":[{\"DT\":4,\"Id\":\"315\",\"CLID\":\"Sidney Crosby\",\"DeviceCallid\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},{\"DT\":5,\"Id\":\"315\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},{\"DT\":15,\"Id\":\"315\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},{\"DT\":9,\"Id\":\"315\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.187\"}", 2);

            // Now the JTAPI phone states the agent is waiting, with reason 4 (Native CallDelivered)
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2020-09-25T21:33:37.0603449-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"71213\"},\"CId\":{\"CId\":\"71213\",\"DId\":\"315\",\"DPkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},\"DIds\":[{\"DT\":5,\"Id\":\"315\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},{\"DT\":3,\"Id\":\"315\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},{\"DT\":4,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"235c6a6e-0254-4a78-85f3-f50949fca271\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"71213\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Then we get the conversation start event
            // ET 6 = StateChange
            InjectConversationEvent("{\"IgnoreEvent\":true,\"T\":\"2020-09-26T01:33:37.793\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"315\",\"DPkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},\"DIds\":[{\"DT\":4,\"Id\":\"315\",\"CLID\":\"Sidney Crosby\",\"DeviceCallid\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},{\"DT\":5,\"Id\":\"315\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},{\"DT\":15,\"Id\":\"315\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},{\"DT\":9,\"Id\":\"315\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.187\"}", 2);

            // Once the phone syncs to the media server, we get all the attached data traffic
            // ET 36 = CallDetailChange
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.8923004Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUriEmbedded />\"}],\"SS\":3}", 2);
            // The CallDetailChange events each carry exactly one XML call-detail element in MI,
            // many of them empty. They all reuse the global call id as both the device Id and the
            // CId, so they attach to the call and not to a phone. Each one must arrive after the
            // StateChange that started the conversation.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9092997Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HistoryUrl />\"}],\"SS\":3}", 2);
            // PhoneNumber is 315, the agent's own number, which fits the call being originated by
            // the agent. This event has the same timestamp as the next three, so only the
            // injection order separates them.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9102988Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>315</PhoneNumber>\"}],\"SS\":3}", 2);
            // TicketId repeats the global call id. It is attached data only and does not create a
            // second call.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9102988Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>7e81a411-bc9a-4b9c-bf7a-4890b148cb1d</TicketId>\"}],\"SS\":3}", 2);
            // An empty PortDN element still arrives as its own event. Empty details are part of
            // the replay even though they carry no value.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9102988Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PortDN />\"}],\"SS\":3}", 2);
            // OutboundCallType is sent empty, so nothing in the attached data marks the call type.
            // The segment type asserted later must come from the device and event data instead.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9102988Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><OutboundCallType />\"}],\"SS\":3}", 2);
            // GlobalCallId in the attached data matches the CLD GCId already used by every router
            // event, so it agrees with the key later passed to GetCall.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9112997Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>7e81a411-bc9a-4b9c-bf7a-4890b148cb1d</GlobalCallId>\"}],\"SS\":3}", 2);
            // Redirect is empty here. The UnknownRedirect disposition expected on the last segment
            // therefore does not come from this detail.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9123006Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Redirect />\"}],\"SS\":3}", 2);
            // MobilePhoneNumber is one more empty detail. It shares its timestamp with the events
            // before and after it.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9123006Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><MobilePhoneNumber />\"}],\"SS\":3}", 2);
            // The Email detail is empty. It is sent in the same event shape as the details that
            // carry values.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9123006Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Email />\"}],\"SS\":3}", 2);
            // PFANI and ANI, in this event and the next, both carry 315. That matches the
            // originating agent expected in every segment.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9163002Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>315</PFANI>\"}],\"SS\":3}", 2);
            // ANI repeats the PFANI value 315 with the same timestamp.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9163002Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>315</ANI>\"}],\"SS\":3}", 2);
            // An empty TargetUri follows the empty TargetUriEmbedded that opened the call-detail
            // burst.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9163002Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUri />\"}],\"SS\":3}", 2);
            // PreviewUrl is empty. It is another field the pipeline receives with no content.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9173032Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PreviewUrl />\"}],\"SS\":3}", 2);
            // PFDNIS and DNIS, in this event and the next, carry 144. This is the same number that
            // appears as a device in the Wait event and that the agent later dials. It is also the
            // "to" number expected on the second and third segments.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9173032Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>144</PFDNIS>\"}],\"SS\":3}", 2);
            // DNIS repeats the PFDNIS value 144.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9173032Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>144</DNIS>\"}],\"SS\":3}", 2);
            // ScreenPopOnRinging is empty.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9173032Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ScreenPopOnRinging />\"}],\"SS\":3}", 2);
            // The caller-name details, in this event and the next, carry a display name. None of
            // the segment assertions below check it.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9173032Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Alex Sample</PFCALLERNAME>\"}],\"SS\":3}", 2);
            // CallerName repeats the value of the PFCALLERNAME detail.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9182974Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Alex Sample</CallerName>\"}],\"SS\":3}", 2);
            // CallbackTimeReceived is empty.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9182974Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackTimeReceived />\"}],\"SS\":3}", 2);
            // HuntGroup is empty, so no group comes from the attached data. The only group id in
            // the replay is the GRP entry on the first CallState event.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9182974Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HuntGroup />\"}],\"SS\":3}", 2);
            // CallbackPreferredDateTime is empty.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9182974Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackPreferredDateTime />\"}],\"SS\":3}", 2);
            // SecondaryGlobalCallId and PrimaryGlobalCallId, in this event and the next, are
            // empty. Segments are not tied to any other call through these fields; the second leg
            // is linked only through the CLD GCId of its router events.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9182974Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><SecondaryGlobalCallId />\"}],\"SS\":3}", 2);
            // This is the last call-detail event. Its timestamp, 01:33:37.919Z, is still before
            // the native StateChange that follows, at 21:33:37.999-04:00, which is 01:33:37.999Z.
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:37.9192992Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PrimaryGlobalCallId />\"}],\"SS\":3}", 2);

            // Now we emulate receiving the native call, at PbxConnect time
            // ET 6 = StateChange
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2020-09-25T21:33:37.9992966-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"71213\"},\"CId\":{\"CId\":\"71213\",\"DId\":\"315\",\"DPkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},\"DIds\":[{\"DT\":9,\"Id\":\"315\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},{\"DT\":5,\"Id\":\"315\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},{\"DT\":4,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"235c6a6e-0254-4a78-85f3-f50949fca271\"}],\"FSCId\":\"71213\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Below here emulates the agent dialing the customer

            // ET 21 = LinkedCall
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:39.234\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7dfdc4a3-954f-4810-8bfa-ce7ae96faf19\",\"DId\":\"315\",\"DPkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},\"DIds\":[{\"DT\":4,\"Id\":\"315\",\"CLID\":\"\",\"DeviceCallid\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},{\"DT\":5,\"Id\":\"144\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"7dfdc4a3-954f-4810-8bfa-ce7ae96faf19\",\"DevicePkey\":\"235c6a6e-0254-4a78-85f3-f50949fca271\"},{\"DT\":15,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"235c6a6e-0254-4a78-85f3-f50949fca271\"},{\"DT\":9,\"Id\":\"144\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DevicePkey\":\"235c6a6e-0254-4a78-85f3-f50949fca271\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.187\"}", 2);

            // ET 10 = LinkStateChange
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:39.254\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\"},\"CId\":{\"CId\":\"7dfdc4a3-954f-4810-8bfa-ce7ae96faf19\",\"DId\":\"315\",\"DPkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},\"DIds\":[{\"DT\":4,\"Id\":\"315\",\"CLID\":\"\",\"DeviceCallid\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},{\"DT\":5,\"Id\":\"144\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"7dfdc4a3-954f-4810-8bfa-ce7ae96faf19\",\"DevicePkey\":\"235c6a6e-0254-4a78-85f3-f50949fca271\"},{\"DT\":15,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"235c6a6e-0254-4a78-85f3-f50949fca271\"},{\"DT\":9,\"Id\":\"144\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"7e81a411-bc9a-4b9c-bf7a-4890b148cb1d\",\"DevicePkey\":\"235c6a6e-0254-4a78-85f3-f50949fca271\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.187\"}", 2);

            // Native delivery event for the dial leg, under its own native call id 76713 on device
            // 144; the agent leg used 71213. Its -04:00 timestamp is 01:33:39.514Z. That places it
            // after the dial leg's LinkStateChange at 39.254 and before the CallInfoChange at
            // 48.045, so it stays in order with the router events.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2020-09-25T21:33:39.5140529-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"76713\"},\"CId\":{\"CId\":\"76713\",\"DId\":\"144\",\"DPkey\":\"235c6a6e-0254-4a78-85f3-f50949fca271\"},\"DIds\":[{\"DT\":5,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"235c6a6e-0254-4a78-85f3-f50949fca271\"},{\"DT\":3,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"235c6a6e-0254-4a78-85f3-f50949fca271\"},{\"DT\":4,\"Id\":\"315\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"76713\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // ET 1 = CallInfoChange
            InjectConversationEvent("{\"T\":\"2020-09-26T01:33:48.0450529Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"7dfdc4a3-954f-4810-8bfa-ce7ae96faf19\"},\"CId\":{\"CId\":\"7dfdc4a3-954f-4810-8bfa-ce7ae96faf19\",\"DId\":\"sip:315@10.46.56.38\",\"DPkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},\"DIds\":[{\"DT\":5,\"Id\":\"315\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},{\"DT\":5,\"Id\":\"315\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"}],\"FSCId\":\"7dfdc4a3-954f-4810-8bfa-ce7ae96faf19\",\"SS\":3}", 2);

            // Native CallInfoChange for the agent leg 71213. Its second DIds entry has DT 2 with
            // an empty Id and no DevicePkey.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2020-09-25T21:33:48.2128942-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"71213\"},\"CId\":{\"CId\":\"71213\",\"DId\":\"315\",\"DPkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},\"DIds\":[{\"DT\":5,\"Id\":\"315\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"71213\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Same timestamp and call id as the previous event. The only difference is that the DT
            // 2 entry now names device 315 with its key, so the pipeline sees the agent-leg change
            // twice, first anonymous and then attributed to the device.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2020-09-25T21:33:48.2128942-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"71213\"},\"CId\":{\"CId\":\"71213\",\"DId\":\"315\",\"DPkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},\"DIds\":[{\"DT\":5,\"Id\":\"315\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"},{\"DT\":2,\"Id\":\"315\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"710ad541-daf5-4ba2-8563-1aad8214b8b5\"}],\"FSCId\":\"71213\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Native CallInfoChange for the dial leg 76713, first with an anonymous DT 2 entry. It
            // mirrors the agent-leg pair above. At 01:33:48.314Z it is the latest event in the
            // replay.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2020-09-25T21:33:48.314303-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"76713\"},\"CId\":{\"CId\":\"76713\",\"DId\":\"144\",\"DPkey\":\"235c6a6e-0254-4a78-85f3-f50949fca271\"},\"DIds\":[{\"DT\":5,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"235c6a6e-0254-4a78-85f3-f50949fca271\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"76713\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Repeats the previous event with the DT 2 entry now naming 144 and its key. This is
            // the last injected event, so every assertion below sees the state after it.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2020-09-25T21:33:48.314303-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"76713\"},\"CId\":{\"CId\":\"76713\",\"DId\":\"144\",\"DPkey\":\"235c6a6e-0254-4a78-85f3-f50949fca271\"},\"DIds\":[{\"DT\":5,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"235c6a6e-0254-4a78-85f3-f50949fca271\"},{\"DT\":2,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"235c6a6e-0254-4a78-85f3-f50949fca271\"}],\"FSCId\":\"76713\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Looks the call up by the router global call id. The dial leg had its own CId,
            // 7dfdc4a3-954f-4810-8bfa-ce7ae96faf19, but its LinkedCall and LinkStateChange carried
            // 7e81a411-bc9a-4b9c-bf7a-4890b148cb1d as CLD GCId, so its segments are expected under
            // this same call.
            ConvMetadata call = mStats.CallTracking.GetCall("7e81a411-bc9a-4b9c-bf7a-4890b148cb1d");

            // The index is advanced with i++ inside each ElementAtOrDefault call. The three blocks
            // below therefore read segments 0, 1 and 2 in the collection's enumeration order, and
            // reordering the blocks changes which segment each block checks.
            int i = 0;
            // The count is checked first. With fewer entries, ElementAtOrDefault would return a
            // default pair, and its Value would reach the helpers instead of failing here with a
            // clear count mismatch.
            Assert.AreEqual(3, call.Segments.Count);
            // First segment: the agent's own leg before the dial.
            var seg = call.Segments.ElementAtOrDefault(i++).Value;
            // Both parties are the tenant's agents. The disposition is ServerFailure, not a normal
            // clear, for the leg that never reached another party.
            Helper.AssertSegmentType(CallType.MyAgentToMyAgent, Disposition.ServerFailure, seg);
            // Expects an empty Guid and null for the first pair, meaning no answering party, and
            // the agent's employee key and line URI for the originating pair. The same expectation
            // repeats for all three segments.
            Helper.AssertSegmentAnsweringOriginating(Guid.Empty, null, fsAgent1.Employee.PKey, fsAgent1.Employee.LineUri, seg);
            // The "to" number is null on this segment, unlike the later two. The expected name is
            // the agent name with commas stripped, so a name such as "Last, First" is compared as
            // "Last First".
            Helper.AssertSegmentToFrom(null, Guid.Empty, fsAgent1.Name.Replace(",", ""), fsAgent1.Employee.LineUri, seg);
            // Zero seconds: the segment has no measured talk or ring time.
            Helper.AssertSegmentDuration(TimeSpan.FromSeconds(0), seg);

            // Second segment: the dial to 144.
            seg = call.Segments.ElementAtOrDefault(i++).Value;
            // ClearConnection is the disposition for this leg, which ended through the
            // CallInfoChange events with no answer reported.
            Helper.AssertSegmentType(CallType.MyAgentToMyAgent, Disposition.ClearConnection, seg);
            // Same answering and originating expectation as the first segment: no answering party,
            // agent originating.
            Helper.AssertSegmentAnsweringOriginating(Guid.Empty, null, fsAgent1.Employee.PKey, fsAgent1.Employee.LineUri, seg);
            // 144 is the number named in the dial leg's device list and in the DNIS detail.
            Helper.AssertSegmentToFrom("144", Guid.Empty, fsAgent1.Name.Replace(",", ""), fsAgent1.Employee.LineUri, seg);
            // Nine seconds lines up with the gap between the dial leg's LinkedCall at
            // 01:33:39.234Z and the CallInfoChange at 01:33:48.045Z, about 8.8 seconds.
            Helper.AssertSegmentDuration(TimeSpan.FromSeconds(9), seg);

            // Third segment: a trailing zero-length segment to the same number.
            seg = call.Segments.ElementAtOrDefault(i++).Value;
            // UnknownRedirect is expected even though the Redirect detail was empty, so this
            // disposition comes from the event sequence, not the attached data.
            Helper.AssertSegmentType(CallType.MyAgentToMyAgent, Disposition.UnknownRedirect, seg);
            // No answering party again, and the same agent originating.
            Helper.AssertSegmentAnsweringOriginating(Guid.Empty, null, fsAgent1.Employee.PKey, fsAgent1.Employee.LineUri, seg);
            // The "to" number stays 144, the same as the second segment.
            Helper.AssertSegmentToFrom("144", Guid.Empty, fsAgent1.Name.Replace(",", ""), fsAgent1.Employee.LineUri, seg);
            // Zero seconds, like the first segment. Only the middle segment carries time.
            Helper.AssertSegmentDuration(TimeSpan.FromSeconds(0), seg);
        }
    }
}
