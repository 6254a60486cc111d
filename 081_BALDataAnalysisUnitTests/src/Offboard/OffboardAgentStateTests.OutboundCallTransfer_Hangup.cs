/*
 * Replays a fixed sequence of JSON conversation events through InjectConversationEvent and checks
 * how two agents, set up with device ids 4005 and 4007, are tracked through an outbound call, a
 * transfer towards the second agent, a consult leg to an outside number, completion of that leg
 * and the final hang-ups. The events are injected strictly in the order written, so each message
 * acts on whatever state the earlier ones left behind. Checkpoints between regions compare each
 * agent's overriding state, inbox item count and inbox item fields. The run must end with both
 * agents Idle, both inboxes empty and IsAllCallsFinished returning true.
 */
using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;

using System;

using Rhino.Mocks;


namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        #region Test Cases

        /// <summary>
        /// Single end-to-end scenario; the regions inside are sequential stages rather than
        /// independent cases, so an assertion in a later region only holds if every earlier
        /// injection produced the state expected at the previous checkpoint.
        /// </summary>
        [Test]
        public void OutboundCallTransfer_Hangup()
        {
            // The agent is passed by ref, so SetCurrentAgentAs can replace the object held in
            // fsAgent1, and every later read of fsAgent1 uses whatever it leaves there. The id
            // 4005 is the value that appears as Id and in the sip-style DId of the events for the
            // first agent, so it has to match them.
            SetCurrentAgentAs(ref fsAgent1, "4005", "4005", "Sergei_4005", "Bobrokvski");
            // Same setup for the second agent with id 4007; events whose devices carry Id 4007 or
            // the DPkey that accompanies 4007 in the connected event below are the ones expected
            // to drive fsAgent2.
            SetCurrentAgentAs(ref fsAgent2, "4007", "4007", "Alex_4007", "Morgan");

            // Expected name of the external party on the consult leg; it is compared as the first
            // name argument of agent1's second inbox item, and the same text appears as the CLID
            // of the DT 5 and DT 9 devices in the consult-leg events, so both places must change
            // together.
            string outboundCallExternalID = "Chris Walker";
            // Expected ID of the external party; "3012" is the Id of the DT 5 and DT 9 devices in
            // the consult-leg events, and the assertion on agent1's second inbox item uses it in
            // place of an agent ID.
            string outboundCallSecondaryTicket = "3012";

            #region Setup Outbound Call

            // Inject the Initiated Event
            string messstr = @"{""T"":""2018-03-02T02:06:26.9862775Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.47.32.159""},""SS"":3}";
            // Every injection in this test passes 2 as the second argument; the first event has an
            // empty CId and a DId with no agent number, so it is not tied to either agent's
            // device.
            InjectConversationEvent(messstr, 2);

            // Inject the Alerting Event
            messstr = @"{""T"":""2018-03-02T02:06:50.9845765Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4005@10.47.32.159"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""FSCId"":"""",""SS"":3}";
            // Alerting message for the first agent's device, identified by both the sip-style DId
            // containing 4005 and the DPkey that later events pair with Id 4005; CLD GCId and
            // FSCId are still empty here.
            InjectConversationEvent(messstr, 2);

            // Inject the Alerting Event
            messstr = @"{""T"":""2018-03-02T02:06:54.2975765Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4005@10.47.32.159"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""FSCId"":"""",""SS"":3}";
            // Identical to the previous message apart from its ET value and timestamp.
            InjectConversationEvent(messstr, 2);

            // Inject the Connected Event
            messstr = @"{""T"":""2018-03-02T02:06:54.2975765Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4005@10.47.32.159"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":3,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""}],""FSCId"":"""",""SS"":3,""GRP"":[""b70efa5d-9706-477c-a776-61d4b4d07b94"",""c0198bcb-c090-41b7-b438-a745623a1778"",""17194b98-ffb8-4fb2-aa31-ba7a1971f749""]}";
            // Unlike the two messages before it, this one carries a DIds list naming device 4005
            // and a GRP list of three ids; the second agent's connected message below carries the
            // same GRP list.
            InjectConversationEvent(messstr, 2);

            // Inject the Alerting Event
            messstr = @"{""T"":""2018-03-02T02:06:58.6735765Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4007@10.47.32.159"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""FSCId"":"""",""SS"":3}";
            // Starts the same alerting and connected sequence for the second agent; the DPkey here
            // is the one later paired with Id 4007 in the call events.
            InjectConversationEvent(messstr, 2);

            // Inject the Alerting Event
            messstr = @"{""T"":""2018-03-02T02:07:02.4365765Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4007@10.47.32.159"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""FSCId"":"""",""SS"":3}";
            // Differs from the previous message only in its ET value and timestamp, mirroring the
            // pair sent for 4005.
            InjectConversationEvent(messstr, 2);

            // Inject the Connected Event
            messstr = @"{""T"":""2018-03-02T02:07:02.4365765Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4007@10.47.32.159"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":3,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""FSCId"":"""",""SS"":3,""GRP"":[""b70efa5d-9706-477c-a776-61d4b4d07b94"",""c0198bcb-c090-41b7-b438-a745623a1778"",""17194b98-ffb8-4fb2-aa31-ba7a1971f749""]}";
            // Same structure and GRP list as the connected message for 4005, but with DIds naming
            // 4007; after this both agents have had device events while no call id has yet
            // appeared.
            InjectConversationEvent(messstr, 2);

            // Initialise the outbound call
            messstr = @"{""T"":""2018-03-02T02:07:36.5525765Z"",""ET"":9,""Cause"":64,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""sip:4005@10.47.32.159"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":8,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":""4313522d-d089-438c-b992-afb002829a6c"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":3,""Id"":""4005"",""CLID"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""}],""FSCId"":"""",""SS"":3}";
            // First message with a non-empty call id; this id is reused as the CLD GCId of the
            // primary call for most of the test, and its DIds name both 4007 and 4005.
            InjectConversationEvent(messstr, 2);

            // The caller is now Alerting...
            messstr = @"{""T"":""2018-03-02T02:07:36.771"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":4,""Id"":""4005"",""CLID"":""Alex_4007 Morgan"",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":5,""Id"":""4005"",""CLID"":""Outbound Call"",""DeviceCallid"":""4313522d-d089-438c-b992-afb002829a6c"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":15,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":9,""Id"":""4005"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}";
            // CId and CLD GCId carry the primary call id with DId 4005; the DIds entries all name
            // 4005 with different DT values, and this message has DS 1.
            InjectConversationEvent(messstr, 2);

            // The caller is now Connected...
            messstr = @"{""IsNative"":true,""T"":""2018-03-01T21:07:36.9316587-05:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""28094""},""CId"":{""CId"":""28094"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":5,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":3,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":4,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""FSCId"":""28094"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            // Native message using the numeric id 28094 as CId, CLD GCId and FSCId, with a
            // timestamp that has an offset rather than Z; the same numeric id is closed by the
            // last two native messages of the test.
            InjectConversationEvent(messstr, 2);

            // Same primary call and device list as the alerting message above, but with DS 16 and
            // a display name in place of the earlier CLID on the DT 5 and DT 9 entries.
            messstr = @"{""T"":""2018-03-02T02:07:37.271"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":4,""Id"":""4005"",""CLID"":""Alex_4007 Morgan"",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":5,""Id"":""4005"",""CLID"":""Mario Lemieux"",""DeviceCallid"":""4313522d-d089-438c-b992-afb002829a6c"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":15,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":9,""Id"":""4005"",""CLID"":""Mario Lemieux"",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}";
            InjectConversationEvent(messstr, 2);

            // First CallDetail message: ET 36 with an MI entry whose CT holds a small XML
            // document. In these messages CId, DId and the single DT 3 device Id are all the
            // primary call id rather than an agent device.
            messstr = @"{""T"":""2018-03-02T02:07:37.3156666Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TargetUriEmbedded />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);

            // The callee is now Connected...
            messstr = @"{""IsNative"":true,""T"":""2018-03-01T21:07:37.3406671-05:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""28094""},""CId"":{""CId"":""28094"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":9,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":5,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":4,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""FSCId"":""28094"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            // Native message for 28094 again; compared with the earlier one it has ET 6 and a
            // different DT ordering in DIds, still naming 4005 and 4007.
            InjectConversationEvent(messstr, 2);

            // First checkpoint: only the primary call is expected to have produced an inbox item,
            // and only for agent1.
            Assert.AreEqual(AgentStates.Connected,       fsAgent1.GetOverridingState());
            Assert.AreEqual(1,                           fsAgent1.Inbox.Items.Count);
            // The second agent stays Idle with no items even though its device received alerting
            // and connected messages earlier; those messages carried no call id.
            Assert.AreEqual(AgentStates.Idle,            fsAgent2.GetOverridingState());
            Assert.AreEqual(0,                           fsAgent2.Inbox.Items.Count);
            #endregion

            #region Transfer Call
            // Start of a run of thirty consecutive CallDetail messages on the primary call, each
            // carrying one XML element in CT. Most elements are empty; no assertion is made until
            // after the call-state messages that follow the run, so this run is checked only by
            // its effect on the next checkpoint.
            messstr = @"{""T"":""2018-03-02T02:07:37.6226721Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><RanQueueWorkflow />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.6226721Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><HistoryUrl />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            // One of the few CallDetail elements in the run with content; its value is the first
            // agent's id.
            messstr = @"{""T"":""2018-03-02T02:07:37.6236733Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PhoneNumber>4005</PhoneNumber>""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            // Carries the primary call id itself as element content, the same value used in CId
            // and CLD GCId.
            messstr = @"{""T"":""2018-03-02T02:07:37.6236733Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>4313522d-d089-438c-b992-afb002829a6c</TicketId>""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.6236733Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PortDN />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.6246723Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><OutboundCallType />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            // Also carries the primary call id as content.
            messstr = @"{""T"":""2018-03-02T02:07:37.6246723Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>4313522d-d089-438c-b992-afb002829a6c</GlobalCallId>""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.6246723Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><Redirect />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.625672Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><MobilePhoneNumber />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.6276818Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><Email />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            // Element content is the first agent's id again; the next message repeats the value
            // under another element name.
            messstr = @"{""T"":""2018-03-02T02:07:37.6286727Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFANI>4005</PFANI>""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.6286727Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ANI>4005</ANI>""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.6296735Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TargetUri />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.6296735Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PreviewUrl />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.6296735Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><RanAgentWorkflow />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.6316774Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><RanResponseWorkkflow />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            // Element content here is the second agent's id; the following message repeats it
            // under another element name.
            messstr = @"{""T"":""2018-03-02T02:07:37.6416728Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFDNIS>4007</PFDNIS>""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.6446734Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><DNIS>4007</DNIS>""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.6446734Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ScreenPopOnRinging />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            // Element content is the first agent's display name with a different surname spelling
            // from the one passed to SetCurrentAgentAs; the next message repeats the same text
            // under another element name.
            messstr = @"{""T"":""2018-03-02T02:07:37.6456728Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>Sergei_4005 Bobrovsky</PFCALLERNAME>""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.6456728Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>Sergei_4005 Bobrovsky</CallerName>""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.6456728Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><RanMediaWorkflow />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.6466755Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><Continutation />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.6466755Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><WorkflowsExecuted />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.6466755Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallbackTimeReceived />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.6476741Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><HuntGroup />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.649682Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallbackPreferredDateTime />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.655673Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><RanInboundWorkflow />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            // The secondary and primary call id elements in this and the next message are both
            // empty.
            messstr = @"{""T"":""2018-03-02T02:07:37.655673Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><SecondaryGlobalCallId />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:07:37.656672Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PrimaryGlobalCallId />""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            // New leg: CId changes to a second call id while CLD GCId stays the primary call id,
            // linking the two. Its DT 4 entry is 4005 with DeviceCallid set to the primary call,
            // and its DT 5 and DT 9 entries are 4007 with the second agent's DPkey.
            messstr = @"{""T"":""2018-03-02T02:07:37.831"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":4,""Id"":""4005"",""CLID"":""Sergei_4005 Bobrovsky"",""DeviceCallid"":""4313522d-d089-438c-b992-afb002829a6c"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":5,""Id"":""4007"",""CLID"":""Outbound Call"",""DeviceCallid"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":15,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":9,""Id"":""4007"",""CLID"":""Outbound Call"",""DeviceCallid"":""4313522d-d089-438c-b992-afb002829a6c"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}";
            InjectConversationEvent(messstr, 2);
            // Same leg and devices as the previous message with DS 3 and a display name replacing
            // the earlier CLID on the DT 5 and DT 9 entries.
            messstr = @"{""T"":""2018-03-02T02:07:37.991"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":4,""Id"":""4005"",""CLID"":""Sergei_4005 Bobrovsky"",""DeviceCallid"":""4313522d-d089-438c-b992-afb002829a6c"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":5,""Id"":""4007"",""CLID"":""Steve Larmer"",""DeviceCallid"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":15,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":9,""Id"":""4007"",""CLID"":""Steve Larmer"",""DeviceCallid"":""4313522d-d089-438c-b992-afb002829a6c"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}";
            InjectConversationEvent(messstr, 2);
            // Native message with numeric id 28095, naming 4007 under DT 5 and DT 3 and 4005 under
            // DT 4; it is closed by the first two native messages at the end.
            messstr = @"{""IsNative"":true,""T"":""2018-03-01T21:07:38.1176819-05:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""28095""},""CId"":{""CId"":""28095"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":5,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":3,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":4,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""}],""FSCId"":""28095"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            InjectConversationEvent(messstr, 2);

            // Checkpoint after the second leg appears: agent1 is unchanged, while agent2 gains one
            // item and moves from Idle to TransferPending.
            Assert.AreEqual(AgentStates.Connected,       fsAgent1.GetOverridingState());
            Assert.AreEqual(1,                           fsAgent1.Inbox.Items.Count);
            Assert.AreEqual(AgentStates.TransferPending, fsAgent2.GetOverridingState());
            Assert.AreEqual(1,                           fsAgent2.Inbox.Items.Count);

            // Argument pattern shared by every AssertInboxItem call here: the item, its expected
            // state, a name and ID pair, a second name and ID pair, then new Guid(), 0, false and
            // two empty strings. The trailing five arguments are identical in all nine calls.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0],
                                   InboxItemState.Connected, fsAgent2.Name, fsAgent2.ID, fsAgent1.Name, fsAgent1.ID, new Guid(), 0, false, string.Empty, string.Empty);
            // Agent2's item is expected in the Outbound state while the agent's overriding state
            // is TransferPending, so item state and agent state are compared separately.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0],
                                   InboxItemState.Outbound,  fsAgent2.Name, fsAgent2.ID, fsAgent1.Name, fsAgent1.ID, new Guid(), 0, false, string.Empty, string.Empty);
            #endregion

            #region Consult
            // ET 6 with DS 16 on the second leg, with CId the second call id and DId 4005; the
            // checkpoint below expects this alone to move agent2 from TransferPending to Inbound.
            messstr = @"{""T"":""2018-03-02T02:07:43.611"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":4,""Id"":""4005"",""CLID"":""Sergei_4005 Bobrovsky"",""DeviceCallid"":""4313522d-d089-438c-b992-afb002829a6c"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":5,""Id"":""4007"",""CLID"":""Steve Larmer"",""DeviceCallid"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":15,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":9,""Id"":""4007"",""CLID"":""Steve Larmer"",""DeviceCallid"":""4313522d-d089-438c-b992-afb002829a6c"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}";
            InjectConversationEvent(messstr, 2);

            // Agent1 keeps one Connected item; only agent2's state and item state change.
            Assert.AreEqual(AgentStates.Connected, fsAgent1.GetOverridingState());
            Assert.AreEqual(1,                     fsAgent1.Inbox.Items.Count);
            Assert.AreEqual(AgentStates.Inbound,   fsAgent2.GetOverridingState());
            Assert.AreEqual(1,                     fsAgent2.Inbox.Items.Count);

            // Agent1's item must keep the same name and ID pairs as before, only the expected
            // state is checked again.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0],
                                   InboxItemState.Connected,  fsAgent2.Name, fsAgent2.ID, fsAgent1.Name, fsAgent1.ID, new Guid(), 0, false, string.Empty, string.Empty);
            // Agent2's item has moved from Outbound to Inbound, matching the agent's new
            // overriding state.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0],
                                   InboxItemState.Inbound,    fsAgent2.Name, fsAgent2.ID, fsAgent1.Name, fsAgent1.ID, new Guid(), 0, false, string.Empty, string.Empty);

            #region Setup Consult Call

            // Inject the Held Event
            messstr = @"{""T"":""2018-03-02T02:07:43.631"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":4,""Id"":""4005"",""CLID"":""Mario Lemieux"",""DeviceCallid"":""4313522d-d089-438c-b992-afb002829a6c"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":5,""Id"":""4007"",""CLID"":""Sergei_4005 Bobrovsky"",""DeviceCallid"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":15,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":9,""Id"":""4007"",""CLID"":""Sergei_4005 Bobrovsky"",""DeviceCallid"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""DS"":15,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""4313522d-d089-438c-b992-afb002829a6c"",""BridgeBId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}";
            // ET 46 message on the second leg with DId 4007 and DS 15; BridgeAId and BridgeBId
            // name the primary call and the second leg, which is how this message refers to both
            // calls at once.
            InjectConversationEvent(messstr, 2);

            messstr = @"{""IsNative"":true,""T"":""2018-03-01T21:07:43.7337932-05:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""28095""},""CId"":{""CId"":""28095"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":9,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":5,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":4,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""}],""FSCId"":""28095"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            // Native 28095 again with ET 6, naming the same three devices as the native message
            // that opened it.
            InjectConversationEvent(messstr, 2);

            // CallDetail on the primary call whose XML reports a TransferringState value of
            // TransferWaiting.
            messstr = @"{""T"":""2018-03-02T02:08:02.5111629Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferWaiting</TransferringState>""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            // ET 47 on the second leg with DS 14; the DT 5 and DT 9 entries here have empty Id and
            // only the second call id as DeviceCallid, and DId is empty.
            messstr = @"{""T"":""2018-03-02T02:08:04.05"",""ET"":47,""Cause"":120,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DId"":""""},""DIds"":[{""DT"":4,""Id"":""4005"",""CLID"":""Mario Lemieux"",""DeviceCallid"":""4313522d-d089-438c-b992-afb002829a6c"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":5,""Id"":"""",""CLID"":"""",""DeviceCallid"":""bbc4b69b-d788-40ff-a602-76e910ba23d7""},{""DT"":15,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""bbc4b69b-d788-40ff-a602-76e910ba23d7""}],""DS"":14,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""4313522d-d089-438c-b992-afb002829a6c"",""BridgeBId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}";
            InjectConversationEvent(messstr, 2);
            // ET 8 where CLD GCId is now the second call id itself rather than the primary call
            // id, with DS 6 and device Ids 4005 and 4007.
            messstr = @"{""T"":""2018-03-02T02:08:04.05"",""ET"":8,""Cause"":120,""CLD"":{""GCId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7""},""CId"":{""CId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":4,""Id"":""4005"",""CLID"":""Steve Larmer"",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":5,""Id"":""4007"",""CLID"":""Sergei_4005 Bobrovsky"",""DeviceCallid"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":15,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":9,""Id"":""4007"",""CLID"":""Sergei_4005 Bobrovsky"",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""DS"":6,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}";
            InjectConversationEvent(messstr, 2);
            #endregion

            // Third call id appears: the consult leg from 4005 to the outside device "3012". Its
            // DT 4 entry keeps the primary call id as DeviceCallid, and the DT 5 and DT 9 entries
            // have no DevicePkey since the far end is not an agent device.
            messstr = @"{""T"":""2018-03-02T02:08:04.23"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""747e3484-a6d7-464f-be4a-b0744a077582""},""CId"":{""CId"":""747e3484-a6d7-464f-be4a-b0744a077582"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":4,""Id"":""4005"",""CLID"":""Sergei_4005 Bobrovsky"",""DeviceCallid"":""4313522d-d089-438c-b992-afb002829a6c"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":5,""Id"":""3012"",""CLID"":""Outbound Call"",""DeviceCallid"":""747e3484-a6d7-464f-be4a-b0744a077582""},{""DT"":15,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":9,""Id"":""3012"",""CLID"":""Outbound Call"",""DeviceCallid"":""""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}";
            InjectConversationEvent(messstr, 2);

            // The caller is now Connected...
            messstr = @"{""T"":""2018-03-02T02:08:04.45"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""747e3484-a6d7-464f-be4a-b0744a077582""},""CId"":{""CId"":""747e3484-a6d7-464f-be4a-b0744a077582"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":4,""Id"":""4005"",""CLID"":""Sergei_4005 Bobrovsky"",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":5,""Id"":""3012"",""CLID"":""Chris Walker"",""DeviceCallid"":""747e3484-a6d7-464f-be4a-b0744a077582""},{""DT"":15,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":9,""Id"":""3012"",""CLID"":""Chris Walker"",""DeviceCallid"":""""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}";
            // Same consult leg with DS 16 and the external display name now in the CLID of the DT
            // 5 and DT 9 entries.
            InjectConversationEvent(messstr, 2);

            // State transfer message sent to agent1 and agent2 respectively
            messstr = @"{""T"":""2018-03-02T02:08:04.5162025Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""747e3484-a6d7-464f-be4a-b0744a077582""},""CId"":{""CId"":""747e3484-a6d7-464f-be4a-b0744a077582"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferAnswered</TransferringState>""}],""SS"":3}";
            // Three TransferAnswered messages follow: the first and third refer to the consult leg
            // with DId set to the primary call id, and the middle one refers to the primary call
            // only. The third differs from the first only in its timestamp.
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:08:04.5182038Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferAnswered</TransferringState>""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:08:04.5182038Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""747e3484-a6d7-464f-be4a-b0744a077582""},""CId"":{""CId"":""747e3484-a6d7-464f-be4a-b0744a077582"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferAnswered</TransferringState>""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);

            // The caller is now Held...
            messstr = @"{""T"":""2018-03-02T02:08:04.59"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""747e3484-a6d7-464f-be4a-b0744a077582"",""DId"":""3012""},""DIds"":[{""DT"":4,""Id"":""4005"",""CLID"":""Mario Lemieux"",""DeviceCallid"":""4313522d-d089-438c-b992-afb002829a6c"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":5,""Id"":""3012"",""CLID"":""Chris Walker"",""DeviceCallid"":""747e3484-a6d7-464f-be4a-b0744a077582""},{""DT"":15,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":9,""Id"":""3012"",""CLID"":""Chris Walker"",""DeviceCallid"":""747e3484-a6d7-464f-be4a-b0744a077582""}],""DS"":9,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""4313522d-d089-438c-b992-afb002829a6c"",""BridgeBId"":""747e3484-a6d7-464f-be4a-b0744a077582"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}";
            // ET 46 with DS 9 whose BridgeAId is the primary call and BridgeBId the consult leg;
            // CId is the consult leg and DId the outside device.
            InjectConversationEvent(messstr, 2);

            // Checkpoint during the consult: agent1 now has two items, and agent2's overriding
            // state becomes Conferenced while it still holds one item.
            Assert.AreEqual(AgentStates.Connected, fsAgent1.GetOverridingState());
            Assert.AreEqual(2,                     fsAgent1.Inbox.Items.Count);
            Assert.AreEqual(AgentStates.Conferenced,      fsAgent2.GetOverridingState());
            Assert.AreEqual(1,                     fsAgent2.Inbox.Items.Count);

            // Agent1's first item is expected OnHold while agent1's overriding state is Connected,
            // so the overriding state is not taken from the first item alone.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0],
                                   InboxItemState.OnHold,       fsAgent2.Name, fsAgent2.ID, fsAgent1.Name, fsAgent1.ID, new Guid(), 0, false, string.Empty, string.Empty);
            // The consult leg's item uses the external name and the "3012" ticket in the first
            // name and ID pair, where the other items use agent2's name and ID.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[1],
                                   InboxItemState.Connected,  outboundCallExternalID, outboundCallSecondaryTicket, fsAgent1.Name, fsAgent1.ID, new Guid(), 0, false, string.Empty, string.Empty);
            // Agent2's single item is expected in the Conferenced state, matching its overriding
            // state.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0],
                                   InboxItemState.Conferenced,  fsAgent2.Name, fsAgent2.ID, fsAgent1.Name, fsAgent1.ID, new Guid(), 0, false, string.Empty, string.Empty);


            // The consultee is now Connected...
            messstr = @"{""T"":""2018-03-02T02:08:06.2842396Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""4313522d-d089-438c-b992-afb002829a6c"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>TransferAnswered</TransferringState>""}],""SS"":3}";
            // This TransferAnswered on the primary call is not followed by its own assertion; its
            // effect is checked only through the checkpoint after the transfer and disconnect
            // messages below.
            InjectConversationEvent(messstr, 2);
            #endregion

            #region Transfer and Hang up
            // Agent1 completes the transfer...
            messstr = @"{""T"":""2018-03-02T02:08:13.23"",""ET"":47,""Cause"":120,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""747e3484-a6d7-464f-be4a-b0744a077582"",""DId"":""3012""},""DIds"":[{""DT"":4,""Id"":""4005"",""CLID"":""Mario Lemieux"",""DeviceCallid"":""4313522d-d089-438c-b992-afb002829a6c"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":5,""Id"":""3012"",""CLID"":""Chris Walker"",""DeviceCallid"":""747e3484-a6d7-464f-be4a-b0744a077582""},{""DT"":15,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":9,""Id"":""3012"",""CLID"":""Chris Walker"",""DeviceCallid"":""747e3484-a6d7-464f-be4a-b0744a077582""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""4313522d-d089-438c-b992-afb002829a6c"",""BridgeBId"":""747e3484-a6d7-464f-be4a-b0744a077582"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}";
            // ET 47 with DS 5 on the consult leg, still bridged to the primary call through
            // BridgeAId and BridgeBId.
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:08:13.481Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7""},""CId"":{""CId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DId"":""3012""},""FSCId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""SS"":3}";
            // ET 1 with Cause 123 closing the second leg, using DId "3012" and FSCId set to the
            // second call id.
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:08:13.481Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""747e3484-a6d7-464f-be4a-b0744a077582""},""CId"":{""CId"":""747e3484-a6d7-464f-be4a-b0744a077582"",""DId"":""3012""},""FSCId"":""747e3484-a6d7-464f-be4a-b0744a077582"",""SS"":3}";
            // Same close for the consult leg, with CLD GCId, CId and FSCId all the consult leg's
            // id.
            InjectConversationEvent(messstr, 2);

            // State transfer message sent to agent1 and agent2 respectively
            messstr = @"{""T"":""2018-03-02T02:08:13.3173783Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7""},""CId"":{""CId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7""},""DIds"":[{""DT"":3,""Id"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>Unknown</TransferringState>""}],""SS"":3}";
            // TransferringState Unknown is sent three times: on the second leg, on the consult leg
            // with DId the primary call id, and on the second leg again. These carry earlier
            // timestamps than the ET 1 messages just before them, yet are injected after them.
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:08:13.3183784Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""747e3484-a6d7-464f-be4a-b0744a077582""},""CId"":{""CId"":""747e3484-a6d7-464f-be4a-b0744a077582"",""DId"":""4313522d-d089-438c-b992-afb002829a6c""},""DIds"":[{""DT"":3,""Id"":""4313522d-d089-438c-b992-afb002829a6c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>Unknown</TransferringState>""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:08:13.3203775Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7""},""CId"":{""CId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7""},""DIds"":[{""DT"":3,""Id"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>Unknown</TransferringState>""}],""SS"":3}";
            InjectConversationEvent(messstr, 2);

            messstr = @"{""T"":""2018-03-02T02:08:13.5703775Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""747e3484-a6d7-464f-be4a-b0744a077582""},""CId"":{""CId"":""747e3484-a6d7-464f-be4a-b0744a077582"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""FSCId"":"""",""SS"":3}";
            // Another ET 1 on the consult leg, this time with DId 4005, DPkey and an empty FSCId.
            InjectConversationEvent(messstr, 2);

            messstr = @"{""T"":""2018-03-02T02:08:21.011"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":4,""Id"":""4005"",""CLID"":""Mario Lemieux"",""DeviceCallid"":""4313522d-d089-438c-b992-afb002829a6c"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":5,""Id"":""4007"",""CLID"":""Steve Larmer"",""DeviceCallid"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":15,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":9,""Id"":""4007"",""CLID"":""Steve Larmer"",""DeviceCallid"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""DS"":15,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""4313522d-d089-438c-b992-afb002829a6c"",""BridgeBId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}";
            // ET 46 with DS 15 on the second leg with DId 4007, bridging the primary call and the
            // second leg again; the checkpoint below expects this to leave agent2 Inbound.
            InjectConversationEvent(messstr, 2);

            // After the consult leg ends, agent1 is back to a single Connected item and agent2
            // returns to Inbound, the same picture as after the consult was first answered.
            Assert.AreEqual(AgentStates.Connected, fsAgent1.GetOverridingState());
            Assert.AreEqual(1,                     fsAgent1.Inbox.Items.Count);
            Assert.AreEqual(AgentStates.Inbound,   fsAgent2.GetOverridingState());
            Assert.AreEqual(1,                     fsAgent2.Inbox.Items.Count);

            // Same expectations as the checkpoint after the consult answer: the consult leg's item
            // is gone and agent1's remaining item is Connected again, no longer OnHold.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0],
                                   InboxItemState.Connected,  fsAgent2.Name, fsAgent2.ID, fsAgent1.Name, fsAgent1.ID, new Guid(), 0, false, string.Empty, string.Empty);
            // Agent2's item is again Inbound with the same name and ID pairs as before.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0],
                                   InboxItemState.Inbound,    fsAgent2.Name, fsAgent2.ID, fsAgent1.Name, fsAgent1.ID, new Guid(), 0, false, string.Empty, string.Empty);
            
            // Current agent hangs up the call...
            messstr = @"{""T"":""2018-03-02T02:08:23.265Z"",""ET"":13,""Cause"":93,""CLD"":{""GCId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7""},""CId"":{""CId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DId"":""sip:4007@10.47.32.159"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""FSCId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""SS"":3}";
            // ET 13 on the second leg using the sip-style DId for 4007 and its DPkey, with FSCId
            // the second call id.
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:08:34.791"",""ET"":47,""Cause"":120,""CLD"":{""GCId"":""4313522d-d089-438c-b992-afb002829a6c""},""CId"":{""CId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":4,""Id"":""4005"",""CLID"":""Mario Lemieux"",""DeviceCallid"":""4313522d-d089-438c-b992-afb002829a6c"",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":5,""Id"":""4007"",""CLID"":""Steve Larmer"",""DeviceCallid"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":15,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":9,""Id"":""4007"",""CLID"":""Steve Larmer"",""DeviceCallid"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""4313522d-d089-438c-b992-afb002829a6c"",""BridgeBId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.26.24""}";
            // ET 47 with DS 5 on the second leg, still bridged to the primary call.
            InjectConversationEvent(messstr, 2);

            messstr = @"{""T"":""2018-03-02T02:08:35.042Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7""},""CId"":{""CId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DId"":""sip:4007@10.47.32.159"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""FSCId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""SS"":3}";
            // ET 1 with Cause 123 on the second leg and 4007's sip-style DId.
            InjectConversationEvent(messstr, 2);
            messstr = @"{""T"":""2018-03-02T02:08:34.8908041Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7""},""CId"":{""CId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""DId"":""bbc4b69b-d788-40ff-a602-76e910ba23d7""},""DIds"":[{""DT"":3,""Id"":""bbc4b69b-d788-40ff-a602-76e910ba23d7"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TransferringState>Unknown</TransferringState>""}],""SS"":3}";
            // TransferringState Unknown again for the second leg, carrying an earlier timestamp
            // than the ET 1 message injected just before it.
            InjectConversationEvent(messstr, 2);

            messstr = @"{""IsNative"":true,""T"":""2018-03-01T21:08:35.023807-05:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""28095""},""CId"":{""CId"":""28095"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":5,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":2,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""}],""FSCId"":""28095"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            // Four native ET 1 messages with Cause 105 close the numeric calls: two for 28095,
            // whose DT 2 entry is first 4005 and then 4007, followed by two for 28094 with DT 2
            // first 4007 and then 4005.
            InjectConversationEvent(messstr, 2);
            messstr = @"{""IsNative"":true,""T"":""2018-03-01T21:08:35.023807-05:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""28095""},""CId"":{""CId"":""28095"",""DId"":""4007"",""DPkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},""DIds"":[{""DT"":5,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""},{""DT"":2,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""FSCId"":""28095"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            InjectConversationEvent(messstr, 2);
            messstr = @"{""IsNative"":true,""T"":""2018-03-01T21:08:35.023807-05:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""28094""},""CId"":{""CId"":""28094"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":5,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":2,""Id"":""4007"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""66ae9acc-39ae-4026-b487-8a7561e5ef1d""}],""FSCId"":""28094"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            // The numeric call 28094 opened by the first native message is closed here.
            InjectConversationEvent(messstr, 2);
            messstr = @"{""IsNative"":true,""T"":""2018-03-01T21:08:35.023807-05:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""28094""},""CId"":{""CId"":""28094"",""DId"":""4005"",""DPkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},""DIds"":[{""DT"":5,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""},{""DT"":2,""Id"":""4005"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c726fd09-6a75-4dee-9a21-16b2b165f9e7""}],""FSCId"":""28094"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            InjectConversationEvent(messstr, 2);

            // Final checkpoint: both agents must be Idle with empty inboxes, so every item added
            // by the primary call, the transfer leg and the consult leg must have been removed.
            Assert.AreEqual(AgentStates.Idle, fsAgent1.GetOverridingState());
            Assert.AreEqual(0,                fsAgent1.Inbox.Items.Count);
            Assert.AreEqual(AgentStates.Idle, fsAgent2.GetOverridingState());
            Assert.AreEqual(0,                fsAgent2.Inbox.Items.Count);

            // Beyond the agents' own state, IsAllCallsFinished must return true, so the whole run
            // has to leave no call still open.
            Assert.AreEqual(true, IsAllCallsFinished());
            #endregion
        }
        #endregion
    }
}
