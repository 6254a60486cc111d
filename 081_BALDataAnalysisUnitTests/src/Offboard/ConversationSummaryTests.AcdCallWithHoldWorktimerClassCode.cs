/*
 * Feeds a fixed sequence of JSON conversation events for one ACD call into the GenericSipTestBase
 * fixture, then checks the conversation summary built from them. Setup creates a media server, an
 * IVR endpoint, three agents each in its own group, three queues and four account codes. Only the
 * first queue gets a work timer of 30 and enforced classification codes. The events are injected
 * in file order and the summary is read once into a list. Its eight segments are then checked for
 * linking, ids, notes, media, times, types, durations and account codes. The JSON names setup
 * objects by extension and group GUID, so setup values and event strings must change together.
 */
using System;
using System.Linq;
using Rhino.Mocks;
using Rhino.Mocks.Interfaces;
using NUnit.Framework;

using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class ConversationSummaryTests : GenericSipTestBase
    {
        /// <summary>
        /// The whole scenario runs in this one test. The event strings refer to the IVR extension
        /// 9913000, queue 3001, agent extension 4010 and ag1's GUID exactly as they are created in
        /// setup. Renaming any of these in setup therefore needs the matching JSON edited as well,
        /// or the events no longer point at the objects the assertions expect.
        /// </summary>
        [Test]
        public void AcdCallWithHoldWorktimerClassCode()
        {
            // The same 4 given here is passed to each CreateAgent and CreateAgentGroup call and as
            // the second argument of every InjectConversationEvent call below. sipMs.PKey is
            // reused for the endpoint, for all three queues and for the media assertion near the
            // end.
            var sipMs = this.CreateSipMediaServer(4, "10.47.32.159");
            // Extension 9913000 is the DId of the opening call events, before the call moves to
            // queue 3001. It reappears as DNIS and PFDNIS in the CallDetail fragments.
            this.CreateEndPoint(sipMs.PKey, "IVR", "9913000");

            // Only agent1, extension 4010, appears in the injected events. Extensions 4011 and
            // 4012, their groups and queues 3002 and 3003 are never named by any event string, so
            // they only populate the configuration around the call.
            var agent1 = this.CreateAgent(4, 4010, "4010", "Adam", "Testerson");
            var agent2 = this.CreateAgent(4, 4011, "4011", "Carl", "Sampleton");
            var agent3 = this.CreateAgent(4, 4012, "4012", "Dave", "Exampleman");

            // ag1's GUID has to match the events, which name it in lower case. It appears in the
            // GRP list of the second pre-call event and as the DevicePkey of the group entry with
            // Id 001 when the call targets agent 4010.
            var ag1 = this.CreateAgentGroup(new System.Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", agent1);
            var ag2 = this.CreateAgentGroup(new System.Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", agent2);
            var ag3 = this.CreateAgentGroup(new System.Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", agent3);

            // Extension 3001 is the DId the call switches to after the IVR events, in the first
            // event flagged IsACD.
            var queue1 = this.CreateQueue(sipMs.PKey, "3001", "3001", "Q1", ag1);
            // The queue goes in by ref, so the helper can replace the queue1 variable with another
            // instance. Only this queue gets the work timer value 30.
            this.EnableWorkTimer(ref queue1, 30);
            // Classification codes are enforced on queue1 alone. This is the queue the call passes
            // through, and it pairs with the class-code event that later names code 2.
            this.EnforceClassificationCodes(ref queue1 );

            // Queues 2 and 3 use the same media server key but no event targets 3002 or 3003.
            var queue2 = this.CreateQueue(sipMs.PKey, "3002", "3002", "Q2", ag2);
            var queue3 = this.CreateQueue(sipMs.PKey, "3003", "3003", "Q3", ag3);

            // Four account codes are created, but only code 2 is kept in a variable. It is the
            // code named by the class-code event and the one expected on the Wrap segment.
            this.CreateAccountCode("-1", "Non Compliant", true);
            this.CreateAccountCode("1", "Dog Meat", true);
            // ac2's PKey and ID are what segment 3's account code is compared against at the end.
            var ac2 = this.CreateAccountCode("2", "Fake News", true);
            this.CreateAccountCode("3", ": )", true);

            // The two events before the call both target agent 4010's sip DId with an empty GCId,
            // and have the same T value.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:19:49.0618702Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"FSCId\":\"\",\"SS\":3}", 4);
            // The GRP list carries ag1's GUID in lower case, and the DIds entry for 4010 repeats
            // the DevicePkey seen in the CId.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:19:49.0618702Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":3,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"3901a951-763e-405c-a2c9-066e898ad53b\"]}", 4);


            // From here the events share GCId 1599ce0e-f407-4bbb-94c3-bb0e5c22f068 until the agent
            // leg starts. T values come in mixed forms: some end in Z, some have no suffix, and
            // the IsNative ones carry a -05:00 offset. The conversation start asserted later,
            // 14:22:10, is this event's 19:22:10.607 moved back five hours and cut to whole
            // seconds.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:10.607\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\"}", 4);
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:10.858Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 4);
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:10.607\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\"}", 4);
            // This and the following events each carry one CallDetail XML fragment in MI. Each
            // fragment names a single element such as GlobalCallId, PFANI, ANI, PhoneNumber,
            // PFDNIS, DNIS, TicketId, PFCALLERNAME or CallerName for the same call.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:10.8629687Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>1599ce0e-f407-4bbb-94c3-bb0e5c22f068</GlobalCallId>\"}],\"SS\":3}", 4);
            // This event's T, 19:22:10.607, is earlier than that of the event injected just before
            // it, and it has no ET key at all. Events are injected in file order rather than
            // sorted by T, so moving lines changes the input the expectations were written for.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:10.607\",\"Cause\":77,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\"}", 4);
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:10.8909699Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>8000</PFANI>\"}],\"SS\":3}", 4);
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:10.8929692Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>8000</ANI>\"}],\"SS\":3}", 4);
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:10.8929692Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>8000</PhoneNumber>\"}],\"SS\":3}", 4);
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:10.8939695Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9913000</PFDNIS>\"}],\"SS\":3}", 4);
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:10.8979694Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9913000</DNIS>\"}],\"SS\":3}", 4);
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:10.8979694Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>1599ce0e-f407-4bbb-94c3-bb0e5c22f068</TicketId>\"}],\"SS\":3}", 4);
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:10.8989695Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Max Power</PFCALLERNAME>\"}],\"SS\":3}", 4);
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:10.8989695Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Max Power</CallerName>\"}],\"SS\":3}", 4);
            // T advances to 19:22:10.767 while DId stays on 9913000. The next event keeps the same
            // T but changes DS from 3 to 16.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:10.767\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\"}", 4);
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:10.767\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\"}", 4);


            // queued to 3001
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:10.967\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"3001\",\"DPkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            // This is the first event flagged IsACD. Both the DId and the DT 5 entry switch from
            // 9913000 to 3001, while GCId and CId stay on the inbound call's id.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:10.967\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"3001\",\"DPkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3001\",\"CLID\":\"\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DevicePkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:11.217Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 4);
            // This queue event at 19:22:11.968Z matches the first segment's asserted start of
            // 14:22:11. The event on 3001 at 19:22:13.222Z follows 1.254 s later, in line with
            // that Abandon segment's one-second duration.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:11.968Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"3001\",\"DPkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},\"DIds\":[{\"DT\":13,\"Id\":\"3001\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},{\"DT\":13,\"Id\":\"3001\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"}],\"FSCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"SS\":3}", 4);
            // This event targets agent 4010's sip DId and lists group 001 with ag1's GUID as
            // DevicePkey, alongside the caller entry 8000.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:12.972Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":9,\"Id\":\"001\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3901a951-763e-405c-a2c9-066e898ad53b\"},{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"SS\":3}", 4);
            // The DIds pair queue 3001 with agent 4010 at 19:22:13.222Z. That is 14:22:13, where
            // the first segment ends and the second begins.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:13.222Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"3001\",\"DPkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},\"DIds\":[{\"DT\":13,\"Id\":\"3001\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"SS\":3}", 4);
            // A second call id, 6af850ea-3f74-426f-8248-09f430852eef, starts here with DId 8000.
            // CLD GCId keeps the inbound call's id, so the agent leg and the inbound leg share one
            // GCId. CD is 2 here, whereas the inbound-leg events carry 1.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:13.727\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:13.907\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Adam Testerson\",\"DeviceCallid\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Adam Testerson\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            // IsNative events use a third id, 28473, with local time and a -05:00 offset. For
            // example, 14:22:13.906008-05:00 is 19:22:13.906Z, one millisecond before the
            // non-native event injected just before it.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-05T14:22:13.906008-05:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"28473\"},\"CId\":{\"CId\":\"28473\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":3,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"28473\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            // 19:22:20.527 moved back five hours is 14:22:20. At that time the Aux segment ends
            // and both the first Agent segment and the Wrap segment begin.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:20.527\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Adam Testerson\",\"DeviceCallid\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Adam Testerson\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            // BridgeAId and BridgeBId name the inbound id and the agent-leg id. The same pair
            // appears again at 19:24:16.307, the end of the second Agent segment.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:22:20.547\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"BridgeBId\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-05T14:22:20.6550952-05:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"28473\"},\"CId\":{\"CId\":\"28473\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"28473\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            // At 19:23:21.267, that is 14:23:21, the first Agent segment ends and the Hold segment
            // starts. From 19:22:20.527 this is 60.74 s, against the expected 61 s.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:23:21.267\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Adam Testerson\",\"DeviceCallid\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Adam Testerson\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":6,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            // These two native events fall at 14:23:21.50 and 14:23:54.27 local time, so they sit
            // at the edges of the Hold segment asserted as 14:23:21 to 14:23:54.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-05T14:23:21.5048731-05:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"28473\"},\"CId\":{\"CId\":\"28473\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":10,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"28473\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-05T14:23:54.2672931-05:00\",\"ET\":13,\"Cause\":105,\"CLD\":{\"GCId\":\"28473\"},\"CId\":{\"CId\":\"28473\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":14,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"28473\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            // From 19:23:21.267 to 19:23:54.387 is 33.12 s, the Hold segment's expected 33 s. This
            // time is also where the second Agent segment starts.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:23:54.387\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Adam Testerson\",\"DeviceCallid\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Adam Testerson\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            // From 19:23:54.387 this is 21.92 s, matching the second Agent segment's expected 22
            // s. At 14:24:16 the second Agent, Wrap and Handled segments end and the Ringing
            // segment starts.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:24:16.307\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"BridgeBId\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            // From here the agent-leg events use the agent leg's own id,
            // 6af850ea-3f74-426f-8248-09f430852eef, as GCId instead of the inbound call's id.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:24:16.558Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"6af850ea-3f74-426f-8248-09f430852eef\"},\"CId\":{\"CId\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"FSCId\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"SS\":3}", 4);
            // These native events on id 28473 all fall at 14:24:16 local time, which is the same
            // whole second as the Handled segment's zero-length span.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-05T14:24:16.3665742-05:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"28473\"},\"CId\":{\"CId\":\"28473\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":2,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"28473\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-05T14:24:16.4675748-05:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"28473\"},\"CId\":{\"CId\":\"28473\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":2,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"28473\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:24:16.7205748Z\",\"ET\":38,\"Cause\":122,\"CLD\":{\"GCId\":\"6af850ea-3f74-426f-8248-09f430852eef\"},\"CId\":{\"CId\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"SS\":3}", 4);
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-05T14:24:16.7765805-05:00\",\"ET\":1,\"Cause\":18,\"CLD\":{\"GCId\":\"28473\"},\"CId\":{\"CId\":\"28473\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":2,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"28473\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);


            // This is the class-code event. It is sent on the inbound call's GCId to agent 4010
            // and carries a DT 1 entry whose Id "2" matches ac2's ID. Its time, 19:24:29.33Z,
            // shows up as 14:24:29 in segment 3's Note, and ac2 is expected as that segment's
            // account code.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:24:29.3345805Z\",\"ET\":35,\"Cause\":80,\"CLD\":{\"GCId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\"},\"CId\":{\"CId\":\"1599ce0e-f407-4bbb-94c3-bb0e5c22f068\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":3,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":1,\"Id\":\"2\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}", 4);
            // 19:24:46.43Z is 14:24:46, the asserted conversation end and the Ringing segment's
            // end. Measured from the start at 14:22:10, that gives the expected conversation
            // duration of 2 min 36 s.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:24:46.4325805Z\",\"ET\":38,\"Cause\":123,\"CLD\":{\"GCId\":\"6af850ea-3f74-426f-8248-09f430852eef\"},\"CId\":{\"CId\":\"6af850ea-3f74-426f-8248-09f430852eef\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"SS\":3}", 4);
            // After the call, agent 4010 gets an event with an empty GCId, like the two pre-call
            // events.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:24:55.2155805Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"FSCId\":\"\",\"SS\":3}", 4);
            // The last event has no CLD, and its DId is the address given to CreateSipMediaServer
            // rather than a device. At 19:58:50Z it lies long after 14:24:46, yet the asserted
            // conversation end stays at 14:24:46.
            this.InjectConversationEvent("{\"T\":\"2018-03-05T19:58:50.2833067Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 4);

            // ToList reads the summary once into a list, so the segments can be indexed and every
            // later assertion works on the same list.
            var segments = this.GetConversationSummary("").ToList();
            // Eight segments are expected, and the type checks use every index from 0 to 7. A
            // change in the count therefore shifts which segment each later expectation applies
            // to.
            Assert.AreEqual(8, segments.Count);
            // linking
            Helper.AssertSegmentLinking(segments, "");
            // id
            Helper.AssertSegmentId(segments, "");
            // note
            Assert.IsTrue(string.IsNullOrEmpty(segments[0].Note), string.Format("AcdCallWithHoldWorktimerClassCode Expected [string.IsNullOrEmpty(segments[0].Note)] WAS [{0}]", segments[0].Note));
            // Apart from segment 3, every segment checked here must have a null or empty Note.
            Assert.IsTrue(string.IsNullOrEmpty(segments[1].Note), string.Format("AcdCallWithHoldWorktimerClassCode Expected [string.IsNullOrEmpty(segments[1].Note)] WAS [{0}]", segments[1].Note));
            Assert.IsTrue(string.IsNullOrEmpty(segments[2].Note), string.Format("AcdCallWithHoldWorktimerClassCode Expected [string.IsNullOrEmpty(segments[2].Note)] WAS [{0}]", segments[2].Note));
            // Only the Wrap segment has a Note. Its value is the class-code event's time in local
            // form: 19:24:29.33Z moved back five hours and cut to whole seconds, 14:24:29. The
            // comparison is an exact string match, so the format matters as well as the time.
            Assert.IsTrue(segments[3].Note == "2018-03-05 14:24:29", string.Format("AcdCallWithHoldWorktimerClassCode Expected [segments[3].Note == 3/5/2018 2:24:29 PM] WAS [{0}]", segments[3].Note));
            Assert.IsTrue(string.IsNullOrEmpty(segments[4].Note), string.Format("AcdCallWithHoldWorktimerClassCode Expected [string.IsNullOrEmpty(segments[4].Note)] WAS [{0}]", segments[4].Note));
            Assert.IsTrue(string.IsNullOrEmpty(segments[5].Note), string.Format("AcdCallWithHoldWorktimerClassCode Expected [string.IsNullOrEmpty(segments[5].Note)] WAS [{0}]", segments[5].Note));
            Assert.IsTrue(string.IsNullOrEmpty(segments[6].Note), string.Format("AcdCallWithHoldWorktimerClassCode Expected [string.IsNullOrEmpty(segments[6].Note)] WAS [{0}]", segments[6].Note));
            // Media
            Helper.AssertSegmentMedia(sipMs.PKey, segments, "");
            // start/end
            Helper.AssertSegmentConvStartEnd(new DateTime(2018, 3, 5, 14, 22, 10), new DateTime(2018, 3, 5, 14, 24, 46), segments, "");
            // duration
            Helper.AssertSegmentConvDuration(new TimeSpan(0, 2, 36), segments, "");
            // type
            Helper.AssertSegmentType(CallType.Internal, Disposition.Abandon, segments[0], "");
            // Together with the Abandon check above, the dispositions run Abandon, Aux, Agent,
            // Wrap, Hold, Agent, Handled, Ringing. All eight segments are expected as Internal
            // calls.
            Helper.AssertSegmentType(CallType.Internal, Disposition.Aux, segments[1], "");
            Helper.AssertSegmentType(CallType.Internal, Disposition.Agent, segments[2], "");
            // The Wrap segment sits at index 3, between the first Agent segment and the Hold
            // segment, even though it overlaps both in time.
            Helper.AssertSegmentType(CallType.Internal, Disposition.Wrap, segments[3], "");
            Helper.AssertSegmentType(CallType.Internal, Disposition.Hold, segments[4], "");
            Helper.AssertSegmentType(CallType.Internal, Disposition.Agent, segments[5], "");
            Helper.AssertSegmentType(CallType.Internal, Disposition.Handled, segments[6], "");
            Helper.AssertSegmentType(CallType.Internal, Disposition.Ringing, segments[7], "");

            // start/end
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 5, 14, 22, 11), new DateTime(2018, 3, 5, 14, 22, 13), segments[0], "");
            // Leaving out the Wrap segment, the segments run back to back. Their bounds are
            // 14:22:11 to 13, 13 to 20, 20 to 23:21, 23:21 to 23:54, 23:54 to 24:16, a zero-length
            // one at 24:16, and 24:16 to 24:46.
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 5, 14, 22, 13), new DateTime(2018, 3, 5, 14, 22, 20), segments[1], "");
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 5, 14, 22, 20), new DateTime(2018, 3, 5, 14, 23, 21), segments[2], "");
            // The Wrap segment starts with the first Agent segment at 14:22:20 and ends at
            // 14:24:16. It therefore overlaps the Hold, second Agent and Handled segments.
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 5, 14, 22, 20), new DateTime(2018, 3, 5, 14, 24, 16), segments[3], "");
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 5, 14, 23, 21), new DateTime(2018, 3, 5, 14, 23, 54), segments[4], "");
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 5, 14, 23, 54), new DateTime(2018, 3, 5, 14, 24, 16), segments[5], "");
            // The Handled segment starts and ends in the same whole second, 14:24:16.
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 5, 14, 24, 16), new DateTime(2018, 3, 5, 14, 24, 16), segments[6], "");
            // The Ringing segment ends at 14:24:46, the same value as the conversation end
            // asserted above.
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 5, 14, 24, 16), new DateTime(2018, 3, 5, 14, 24, 46), segments[7], "");
            // duration
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 1), segments[0], "");
            // Segment 0's listed bounds are two seconds apart but its expected duration is 1 s,
            // while segment 1's bounds are seven seconds apart and it expects 8 s. The durations
            // are therefore checked on their own rather than derived from the whole-second bounds.
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 8), segments[1], "");
            // 61 s is 14:22:20 to 14:23:21, in line with the 60.74 s between the events at
            // 19:22:20.527 and 19:23:21.267.
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 61), segments[2], "");
            // 1 min 56 s is 14:24:16 minus 14:22:20, the full span of the Wrap segment.
            Helper.AssertSegmentDuration(new TimeSpan(0, 1, 56), segments[3], "");
            // 33 s is 14:23:21 to 14:23:54, the Hold segment.
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 33), segments[4], "");
            // 22 s is 14:23:54 to 14:24:16, the second Agent segment.
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 22), segments[5], "");
            // Zero here matches the Handled segment's equal start and end.
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 0), segments[6], "");
            // 30 s runs from 14:24:16 to the conversation end at 14:24:46.
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 30), segments[7], "");
            // account code
            Helper.AssertSegmentAccountCode(Guid.Empty, null, segments[0], "");
            // Every segment checked here other than the Wrap one expects Guid.Empty and a null ID,
            // so the class code must land on segment 3 alone.
            Helper.AssertSegmentAccountCode(Guid.Empty, null, segments[2], "");
            // The Wrap segment must carry both ac2's PKey and its ID "2", the code named by the
            // class-code event.
            Helper.AssertSegmentAccountCode(ac2.PKey, ac2.ID, segments[3], "");
            Helper.AssertSegmentAccountCode(Guid.Empty, null, segments[4], "");
            Helper.AssertSegmentAccountCode(Guid.Empty, null, segments[5], "");
            Helper.AssertSegmentAccountCode(Guid.Empty, null, segments[6], "");
            Helper.AssertSegmentAccountCode(Guid.Empty, null, segments[7], "");
        }
    }
}
