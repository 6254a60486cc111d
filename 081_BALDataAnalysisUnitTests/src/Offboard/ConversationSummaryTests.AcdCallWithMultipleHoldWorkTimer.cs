/*
 * Replays a fixed sequence of JSON conversation events for one call and checks the conversation
 * summary built from them. Setup comes first: a media server, an endpoint, three agents each in
 * its own group, three queues with a work timer on Q1 only, and four account codes. Then every
 * event is injected in source order, and the summary is read once. The call's events are tied
 * together by one global call id that spans device 9913000, queue 3001 and a second leg on agent
 * 4010. Standalone ticket events and native events keyed by a short id are interleaved with them.
 * The rows must number 9, and ValidateCDR_AcdCallWithMultipleHoldWorkTimer checks their contents.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Framework.ContactCenterManagement;
using System;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class ConversationSummaryTests : GenericSipTestBase
    {
        /// <summary>
        /// NUnit runs this method as a single test case. Setup, injection and assertions run in one
        /// straight line with no branches, so the order of statements is exactly the order in which
        /// configuration and events reach the pipeline.
        /// </summary>
        [Test]
        public void AcdCallWithMultipleHoldWorkTimer()
        {
            // ms is the one setup result that other helpers reuse. Its PKey goes to the endpoint
            // and to all three queues, which places them all on the same media server.
            var ms = CreateSipMediaServer();
            // The endpoint's return value is not kept. The endpoint is only tied to ms.PKey, and
            // nothing later in the test refers to it directly.
            CreateEndPoint(ms.PKey);
            // Every agent and group call here gets the same leading 4 that each
            // InjectConversationEvent call receives as its second argument. Extension 4010 is the
            // only agent that appears in the injected events. It shows up as the SIP device, in
            // the queue-to-agent event, and on the second call leg. From the leg's ET 10 event
            // onward, its first and last name from this call appear as the CLID of its entries.
            var agent1 = CreateAgent(4, 4010, "4010", "Jordan", "Ellery");
            // Agents 4011 and 4012, their groups ag2 and ag3, and queues 3002 and 3003 appear in
            // no injected event. Every event that names an agent, group or queue therefore
            // resolves to 4010, ag1 or 3001.
            var agent2 = CreateAgent(4, 4011, "4011", "Casey", "Randall");
            var agent3 = CreateAgent(4, 4012, "4012", "Bobby", "Orr");
            // Each group gets a fixed Guid because events refer to a group by key. ag1's Guid
            // appears in lowercase in the GRP list of the ET 28 event, and as the DevicePkey of
            // the DT 9 entry with Id "001" in the ET 9 event. As System.Guid values the lowercase
            // and uppercase forms are equal, and "001" is also the group number given here.
            var ag1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", agent1);
            // The ag2 and ag3 Guids and group numbers 002 and 003 occur nowhere in the event data
            // below, so these groups only add configured entities beside ag1.
            var ag2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", agent2);
            var ag3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", agent3);
            // q1 is kept only because EnableWorkTimer takes it by ref. Q1's number 3001 is the DId
            // of the call's events from the ET 10 event at 16:22:32.436 onward. Its only group is
            // ag1, which holds agent 4010.
            var q1 = CreateQueue(ms.PKey, "3001", "3001", "Q1", ag1);
            // Passing q1 by ref lets the helper reassign the local, and q1 is not read again
            // afterwards. Only Q1 receives this call; Q2 and Q3 are created without it. For
            // comparison with the 30 given here, the two ET 38 events on the agent leg near the
            // end are 30.250 s apart (16:25:14.980 to 16:25:45.230).
            EnableWorkTimer(ref q1, 30);
            // The return values for Q2 and Q3 are discarded. Both queues share ms.PKey with Q1 and
            // each has one group.
            CreateQueue(ms.PKey, "3002", "3002", "Q2", ag2);
            CreateQueue(ms.PKey, "3003", "3003", "Q3", ag3);
            // Account codes are passed as strings, including "-1", and each is paired with a
            // description. Like the rest of the setup, they are registered before the first event
            // is injected.
            CreateAccountCode("-1", "Non Compliant");
            CreateAccountCode("1", "Dog Meat");
            CreateAccountCode("2", "Fake News");
            CreateAccountCode("3", ": )");


            // The first two events share one timestamp and concern agent 4010's SIP device with
            // empty call ids. They come about 31.7 s before the call's first event (16:22:00.414
            // to 16:22:32.156).
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:00.4139302Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"FSCId\":\"\",\"SS\":3}", 4);

            // Unlike the ET 22 event before it, this one lists the device in DIds with Id 4010. It
            // also adds GRP holding ag1's Guid, which associates agent 4010's device with group
            // ag1 before any call traffic.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:00.4139302Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":3,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"3901a951-763e-405c-a2c9-066e898ad53b\"]}", 4);

            // Standalone ticket events like this one recur through the whole run about every 5 s.
            // The opening series runs 16:22:07.178, 12.192, 17.212, 22.244, 27.248. Each uses one
            // fresh Guid for GCId, CId, DId, the DIds Id and the TicketId inside its CallDetail
            // XML, so none shares an id with the call under test.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:07.178359Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f75a373e-473c-41a8-ad08-f28748ff4a6e\"},\"CId\":{\"CId\":\"f75a373e-473c-41a8-ad08-f28748ff4a6e\",\"DId\":\"f75a373e-473c-41a8-ad08-f28748ff4a6e\"},\"DIds\":[{\"DT\":3,\"Id\":\"f75a373e-473c-41a8-ad08-f28748ff4a6e\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>f75a373e-473c-41a8-ad08-f28748ff4a6e</TicketId>\"}],\"SS\":3}", 4);

            // Same shape as the previous ticket event with its own Guid, 5.014 s later (07.178 to
            // 12.192).
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:12.1924865Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bb51ba05-2c06-48d7-9be8-e44569a6887d\"},\"CId\":{\"CId\":\"bb51ba05-2c06-48d7-9be8-e44569a6887d\",\"DId\":\"bb51ba05-2c06-48d7-9be8-e44569a6887d\"},\"DIds\":[{\"DT\":3,\"Id\":\"bb51ba05-2c06-48d7-9be8-e44569a6887d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>bb51ba05-2c06-48d7-9be8-e44569a6887d</TicketId>\"}],\"SS\":3}", 4);

            // Another ticket event, 5.019 s after the last one, still before the call begins.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:17.2116162Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"5f94e85f-0ee2-4d6b-bff6-56eaee4fa97e\"},\"CId\":{\"CId\":\"5f94e85f-0ee2-4d6b-bff6-56eaee4fa97e\",\"DId\":\"5f94e85f-0ee2-4d6b-bff6-56eaee4fa97e\"},\"DIds\":[{\"DT\":3,\"Id\":\"5f94e85f-0ee2-4d6b-bff6-56eaee4fa97e\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>5f94e85f-0ee2-4d6b-bff6-56eaee4fa97e</TicketId>\"}],\"SS\":3}", 4);

            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:22.243774Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"9f6569fb-403d-4ca0-9793-1f2585defe8a\"},\"CId\":{\"CId\":\"9f6569fb-403d-4ca0-9793-1f2585defe8a\",\"DId\":\"9f6569fb-403d-4ca0-9793-1f2585defe8a\"},\"DIds\":[{\"DT\":3,\"Id\":\"9f6569fb-403d-4ca0-9793-1f2585defe8a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>9f6569fb-403d-4ca0-9793-1f2585defe8a</TicketId>\"}],\"SS\":3}", 4);

            // The last ticket event before the call's first event, which arrives 4.908 s later
            // (27.248 to 32.156).
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:27.2479045Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"0d8da233-77c8-4319-8839-e5f1913711df\"},\"CId\":{\"CId\":\"0d8da233-77c8-4319-8839-e5f1913711df\",\"DId\":\"0d8da233-77c8-4319-8839-e5f1913711df\"},\"DIds\":[{\"DT\":3,\"Id\":\"0d8da233-77c8-4319-8839-e5f1913711df\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>0d8da233-77c8-4319-8839-e5f1913711df</TicketId>\"}],\"SS\":3}", 4);

            // This is the call's first event: ET 21, DS 1, CD 1, with DId 9913000. The global id
            // appears in CLD, in CId and as the DT 5 entry's DeviceCallid. Its timestamp has no
            // zone designator, unlike the Z-suffixed ticket events, and the same .156 value is
            // reused by two later events for this call.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:32.156\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\"}", 4);

            // Nine CallDetail events from here on carry the call's global id, each adding one XML
            // element. This one is stamped .268Z, yet it is injected before the ET 10 event
            // stamped .156, so injection order and timestamp order differ here.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:32.2680641Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>86a37b97-7312-43e4-84bd-e23678c1797b</GlobalCallId>\"}],\"SS\":3}", 4);

            // ET 10 with DS 3 and the same .156 timestamp as the ET 21 event. The DT 15 entry now
            // carries the global id as DeviceCallid, where it was empty in the ET 21 event.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:32.156\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\"}", 4);
            // PFANI and the following ANI both carry 8000, the Id of the DT 4 entry in the call's
            // device lists.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:32.2770015Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>8000</PFANI>\"}],\"SS\":3}", 4);
            // The ANI and PhoneNumber events share the timestamp 16:22:32.2800011Z, so only their
            // injection order separates them.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:32.2800011Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>8000</ANI>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:32.2800011Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>8000</PhoneNumber>\"}],\"SS\":3}", 4);
            // PFDNIS and the following DNIS carry 9913000, the DId of the call's opening events.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:32.2810016Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9913000</PFDNIS>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:32.2840011Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9913000</DNIS>\"}],\"SS\":3}", 4);
            // TicketId here equals the call's global id. This is the same pattern the standalone
            // ticket events follow with their own Guids.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:32.2850015Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>86a37b97-7312-43e4-84bd-e23678c1797b</TicketId>\"}],\"SS\":3}", 4);
            // PFCALLERNAME and the following CallerName carry the same text as the CLID of the DT
            // 4 entry.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:32.2850015Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Max Power</PFCALLERNAME>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:32.2860014Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Max Power</CallerName>\"}],\"SS\":3}", 4);
            // A standalone ticket event with its own Guid. It shares the CallerName event's
            // timestamp, 16:22:32.2860014Z, so the timestamp alone does not tie it to the call.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:32.2860014Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e1c7df52-7b08-4762-aa6d-3c937f68ee85\"},\"CId\":{\"CId\":\"e1c7df52-7b08-4762-aa6d-3c937f68ee85\",\"DId\":\"e1c7df52-7b08-4762-aa6d-3c937f68ee85\"},\"DIds\":[{\"DT\":3,\"Id\":\"e1c7df52-7b08-4762-aa6d-3c937f68ee85\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>e1c7df52-7b08-4762-aa6d-3c937f68ee85</TicketId>\"}],\"SS\":3}", 4);
            // This event has no ET field. It has Cause 77, DS 3 and the .156 timestamp shared with
            // the call's first two events, and otherwise repeats the ET 10 event's device list.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:32.156\",\"Cause\":77,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\"}", 4);
            // ET 10 again with DS 3, stamped .276. It shares that timestamp with the ET 6 event
            // that follows.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:32.276\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\"}", 4);
            // ET 6 with DS 16 on 9913000. This is the last event for the call before it appears on
            // 3001, 160 ms later (.276 to .436).
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:32.276\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\"}", 4);
            // The first event with DId 3001, Q1's number, and that device's DPkey. It also carries
            // a SiteId that the call's later device-list events keep. The DT 5 entry here still
            // names 9913000.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:32.436\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"3001\",\"DPkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);

            // ET 12 with Cause 103 at the same .436 timestamp. The DT 5 entry now names 3001 with
            // its DevicePkey, and IsACD true appears for the first time.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:32.436\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"3001\",\"DPkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3001\",\"CLID\":\"\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DevicePkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);

            // ET 42 and ET 43 share the timestamp .694Z on 9913000. They carry only a DT 3 entry
            // and no DS, and these are the only events in the run with these ET values.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:32.694Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:32.694Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 4);

            // ET 12 with Cause 77. FSCId is set to the global id, and DIds holds two identical DT
            // 13 entries for 3001, which are injected as recorded, duplicates included.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:32.944Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"3001\",\"DPkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},\"DIds\":[{\"DT\":13,\"Id\":\"3001\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},{\"DT\":13,\"Id\":\"3001\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"}],\"FSCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"SS\":3}", 4);
            // ET 9 on agent 4010's SIP device, 0.500 s after the previous event (32.944 to
            // 33.444). Its DT 9 entry "001", keyed by ag1's Guid, ties this call to group ag1, and
            // FSCId again holds the global id.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:33.444Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":9,\"Id\":\"001\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3901a951-763e-405c-a2c9-066e898ad53b\"},{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"SS\":3}", 4);
            // ET 3 with Cause 39 on 3001, 0.250 s after the ET 9 event. It is the first event
            // whose DIds pairs 3001 (DT 13) with 4010 (DT 5).
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:33.694Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DId\":\"3001\",\"DPkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},\"DIds\":[{\"DT\":13,\"Id\":\"3001\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"SS\":3}", 4);
            // The second leg starts here. CId switches to a new leg id, while CLD GCId keeps the
            // original global id, and the DT 4 and DT 9 entries carry the global id as
            // DeviceCallid. This is how the leg's events reference the first leg. This event is ET
            // 21, DS 1, CD 2, with DId 8000, and 4010's CLID reads Outbound Call.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:34.015\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            // ET 10 with DS 3 on the leg, 81 ms later (34.015 to 34.096). 4010's CLID is now the
            // first and last name given to CreateAgent.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:34.096\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Jordan Ellery\",\"DeviceCallid\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Jordan Ellery\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);

            // A native event. The short id 26652 fills GCId, CId and FSCId, so it shares no Guid
            // with the call; it shares only device 4010 with its key, and 8000. The -04:00 offset
            // makes 12:22:34.155 equal to 16:22:34.155 UTC, which is 59 ms after the preceding ET
            // 10 event.
            InjectConversationEvent(
"{\"IsNative\":true,\"T\":\"2018-03-26T12:22:34.1550472-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"26652\"},\"CId\":{\"CId\":\"26652\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":3,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"26652\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            // Ticket events continue at roughly 5 s intervals alongside the call. This one at
            // 37.288 is about 5 s after the last one at 32.286.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:37.2881894Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"21b7deae-a212-444a-a529-064255786b88\"},\"CId\":{\"CId\":\"21b7deae-a212-444a-a529-064255786b88\",\"DId\":\"21b7deae-a212-444a-a529-064255786b88\"},\"DIds\":[{\"DT\":3,\"Id\":\"21b7deae-a212-444a-a529-064255786b88\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>21b7deae-a212-444a-a529-064255786b88</TicketId>\"}],\"SS\":3}", 4);
            // ET 6 with DS 16, CD 2 on the leg, 8.019 s after the leg's ET 10 event (34.096 to
            // 42.115).
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:42.115\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Jordan Ellery\",\"DeviceCallid\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Jordan Ellery\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);

            // ET 46, 21 ms after the ET 6 event, sets BridgeAId to the global id and BridgeBId to
            // the leg id, with CD 1 and DS 15. The ET 47 event with the same two ids arrives at
            // 16:25:14.616, 152.480 s later.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:42.136\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Jordan Ellery\",\"DeviceCallid\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Jordan Ellery\",\"DeviceCallid\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"BridgeBId\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:42.3072581Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6eea1ea0-a513-4602-aeb5-6aa61a1ce31b\"},\"CId\":{\"CId\":\"6eea1ea0-a513-4602-aeb5-6aa61a1ce31b\",\"DId\":\"6eea1ea0-a513-4602-aeb5-6aa61a1ce31b\"},\"DIds\":[{\"DT\":3,\"Id\":\"6eea1ea0-a513-4602-aeb5-6aa61a1ce31b\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>6eea1ea0-a513-4602-aeb5-6aa61a1ce31b</TicketId>\"}],\"SS\":3}", 4);
            // A native ET 6 event at 16:22:42.245 UTC, 109 ms after the ET 46 event. Its DT 9 and
            // DT 5 entries both name 4010.
            InjectConversationEvent(
"{\"IsNative\":true,\"T\":\"2018-03-26T12:22:42.2452553-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"26652\"},\"CId\":{\"CId\":\"26652\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"26652\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:47.3273843Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"1b1271b3-3ca7-4ebb-8341-7e9b34d4e6b8\"},\"CId\":{\"CId\":\"1b1271b3-3ca7-4ebb-8341-7e9b34d4e6b8\",\"DId\":\"1b1271b3-3ca7-4ebb-8341-7e9b34d4e6b8\"},\"DIds\":[{\"DT\":3,\"Id\":\"1b1271b3-3ca7-4ebb-8341-7e9b34d4e6b8\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>1b1271b3-3ca7-4ebb-8341-7e9b34d4e6b8</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:52.3465131Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"de27003a-3946-4533-b2e2-a1e69f865749\"},\"CId\":{\"CId\":\"de27003a-3946-4533-b2e2-a1e69f865749\",\"DId\":\"de27003a-3946-4533-b2e2-a1e69f865749\"},\"DIds\":[{\"DT\":3,\"Id\":\"de27003a-3946-4533-b2e2-a1e69f865749\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>de27003a-3946-4533-b2e2-a1e69f865749</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:22:57.3657195Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"1431d56e-8d54-4366-b5f3-399c9f27460f\"},\"CId\":{\"CId\":\"1431d56e-8d54-4366-b5f3-399c9f27460f\",\"DId\":\"1431d56e-8d54-4366-b5f3-399c9f27460f\"},\"DIds\":[{\"DT\":3,\"Id\":\"1431d56e-8d54-4366-b5f3-399c9f27460f\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>1431d56e-8d54-4366-b5f3-399c9f27460f</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:23:02.3897787Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f968093d-ea14-44a1-b30e-28f5529165a1\"},\"CId\":{\"CId\":\"f968093d-ea14-44a1-b30e-28f5529165a1\",\"DId\":\"f968093d-ea14-44a1-b30e-28f5529165a1\"},\"DIds\":[{\"DT\":3,\"Id\":\"f968093d-ea14-44a1-b30e-28f5529165a1\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>f968093d-ea14-44a1-b30e-28f5529165a1</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:23:07.4089225Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"276bacad-4ecc-4950-9594-693ee8e00cd0\"},\"CId\":{\"CId\":\"276bacad-4ecc-4950-9594-693ee8e00cd0\",\"DId\":\"276bacad-4ecc-4950-9594-693ee8e00cd0\"},\"DIds\":[{\"DT\":3,\"Id\":\"276bacad-4ecc-4950-9594-693ee8e00cd0\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>276bacad-4ecc-4950-9594-693ee8e00cd0</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:23:12.4290961Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e212bcce-cf86-4a7b-a3dd-a5055fedc696\"},\"CId\":{\"CId\":\"e212bcce-cf86-4a7b-a3dd-a5055fedc696\",\"DId\":\"e212bcce-cf86-4a7b-a3dd-a5055fedc696\"},\"DIds\":[{\"DT\":3,\"Id\":\"e212bcce-cf86-4a7b-a3dd-a5055fedc696\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>e212bcce-cf86-4a7b-a3dd-a5055fedc696</TicketId>\"}],\"SS\":3}", 4);
            // The first of two repeated cycles on the leg. DS 6 here at 16:23:13.836 is followed
            // by DS 9 at 16:23:45.236, 31.400 s later. The second cycle runs DS 6 at 16:24:13.457
            // and DS 9 at 16:24:45.015, 31.558 s apart. Each cycle event repeats the leg's device
            // list unchanged.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:23:13.836\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Jordan Ellery\",\"DeviceCallid\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Jordan Ellery\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":6,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            // A native ET 8 event with Cause 105 and a DT 10 entry for 4010, 41 ms after the DS 6
            // event (13.836 to 13.877 UTC). Its ET 13 partner follows 31.113 s later.
            InjectConversationEvent(
"{\"IsNative\":true,\"T\":\"2018-03-26T12:23:13.8770662-04:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"26652\"},\"CId\":{\"CId\":\"26652\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":10,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"26652\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            // Ticket events keep their 5 s cadence through the cycle. This one is 3.7 s after the
            // native ET 8 event.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:23:17.6102187Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f59e47c9-88cc-448a-8c79-a6eeb9a248c5\"},\"CId\":{\"CId\":\"f59e47c9-88cc-448a-8c79-a6eeb9a248c5\",\"DId\":\"f59e47c9-88cc-448a-8c79-a6eeb9a248c5\"},\"DIds\":[{\"DT\":3,\"Id\":\"f59e47c9-88cc-448a-8c79-a6eeb9a248c5\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>f59e47c9-88cc-448a-8c79-a6eeb9a248c5</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:23:22.6333859Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"5a65e7a2-b7f0-44ba-a77a-b523b92f3f17\"},\"CId\":{\"CId\":\"5a65e7a2-b7f0-44ba-a77a-b523b92f3f17\",\"DId\":\"5a65e7a2-b7f0-44ba-a77a-b523b92f3f17\"},\"DIds\":[{\"DT\":3,\"Id\":\"5a65e7a2-b7f0-44ba-a77a-b523b92f3f17\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>5a65e7a2-b7f0-44ba-a77a-b523b92f3f17</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:23:27.6544769Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"51418aa8-d2ec-4f54-8539-25053a1b2747\"},\"CId\":{\"CId\":\"51418aa8-d2ec-4f54-8539-25053a1b2747\",\"DId\":\"51418aa8-d2ec-4f54-8539-25053a1b2747\"},\"DIds\":[{\"DT\":3,\"Id\":\"51418aa8-d2ec-4f54-8539-25053a1b2747\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>51418aa8-d2ec-4f54-8539-25053a1b2747</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:23:32.6735977Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"c1876f85-2838-4622-ab3a-c9f0fde3bd44\"},\"CId\":{\"CId\":\"c1876f85-2838-4622-ab3a-c9f0fde3bd44\",\"DId\":\"c1876f85-2838-4622-ab3a-c9f0fde3bd44\"},\"DIds\":[{\"DT\":3,\"Id\":\"c1876f85-2838-4622-ab3a-c9f0fde3bd44\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>c1876f85-2838-4622-ab3a-c9f0fde3bd44</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:23:37.6926785Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b11f6650-79c0-4616-b2c4-24925d6cfa5f\"},\"CId\":{\"CId\":\"b11f6650-79c0-4616-b2c4-24925d6cfa5f\",\"DId\":\"b11f6650-79c0-4616-b2c4-24925d6cfa5f\"},\"DIds\":[{\"DT\":3,\"Id\":\"b11f6650-79c0-4616-b2c4-24925d6cfa5f\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>b11f6650-79c0-4616-b2c4-24925d6cfa5f</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:23:42.7128806Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7c50bce1-e3b3-47a8-86d7-c0f72c48571a\"},\"CId\":{\"CId\":\"7c50bce1-e3b3-47a8-86d7-c0f72c48571a\",\"DId\":\"7c50bce1-e3b3-47a8-86d7-c0f72c48571a\"},\"DIds\":[{\"DT\":3,\"Id\":\"7c50bce1-e3b3-47a8-86d7-c0f72c48571a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>7c50bce1-e3b3-47a8-86d7-c0f72c48571a</TicketId>\"}],\"SS\":3}", 4);
            // A native ET 13 event with a DT 14 entry at 16:23:44.990 UTC. It lands 246 ms before
            // the DS 9 event that ends the first cycle, so the native side closes first.
            InjectConversationEvent(
"{\"IsNative\":true,\"T\":\"2018-03-26T12:23:44.9899083-04:00\",\"ET\":13,\"Cause\":105,\"CLD\":{\"GCId\":\"26652\"},\"CId\":{\"CId\":\"26652\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":14,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"26652\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            // DS 9 closes the first cycle, 31.400 s after its DS 6 event.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:23:45.236\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Jordan Ellery\",\"DeviceCallid\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Jordan Ellery\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            // Ticket events resume between the cycles, 2.496 s after DS 9 (45.236 to 47.732).
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:23:47.7319622Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"022b1eb5-7c88-40a5-a732-310c86454f52\"},\"CId\":{\"CId\":\"022b1eb5-7c88-40a5-a732-310c86454f52\",\"DId\":\"022b1eb5-7c88-40a5-a732-310c86454f52\"},\"DIds\":[{\"DT\":3,\"Id\":\"022b1eb5-7c88-40a5-a732-310c86454f52\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>022b1eb5-7c88-40a5-a732-310c86454f52</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:23:52.7520608Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f76aebc6-a558-47fd-9747-0889ffadb51c\"},\"CId\":{\"CId\":\"f76aebc6-a558-47fd-9747-0889ffadb51c\",\"DId\":\"f76aebc6-a558-47fd-9747-0889ffadb51c\"},\"DIds\":[{\"DT\":3,\"Id\":\"f76aebc6-a558-47fd-9747-0889ffadb51c\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>f76aebc6-a558-47fd-9747-0889ffadb51c</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:23:57.7721883Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"8640d697-8f4b-4080-bc14-320e17aca7b1\"},\"CId\":{\"CId\":\"8640d697-8f4b-4080-bc14-320e17aca7b1\",\"DId\":\"8640d697-8f4b-4080-bc14-320e17aca7b1\"},\"DIds\":[{\"DT\":3,\"Id\":\"8640d697-8f4b-4080-bc14-320e17aca7b1\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>8640d697-8f4b-4080-bc14-320e17aca7b1</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:24:02.7913158Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"0445edaa-4fe4-439c-b3fa-5d6a928e40b5\"},\"CId\":{\"CId\":\"0445edaa-4fe4-439c-b3fa-5d6a928e40b5\",\"DId\":\"0445edaa-4fe4-439c-b3fa-5d6a928e40b5\"},\"DIds\":[{\"DT\":3,\"Id\":\"0445edaa-4fe4-439c-b3fa-5d6a928e40b5\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>0445edaa-4fe4-439c-b3fa-5d6a928e40b5</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:24:07.8094681Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"ef5c87db-e97f-4d53-b839-3d07b0c19419\"},\"CId\":{\"CId\":\"ef5c87db-e97f-4d53-b839-3d07b0c19419\",\"DId\":\"ef5c87db-e97f-4d53-b839-3d07b0c19419\"},\"DIds\":[{\"DT\":3,\"Id\":\"ef5c87db-e97f-4d53-b839-3d07b0c19419\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>ef5c87db-e97f-4d53-b839-3d07b0c19419</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:24:12.8335765Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"04c681b1-6275-43b8-a4f1-8ef5729bd643\"},\"CId\":{\"CId\":\"04c681b1-6275-43b8-a4f1-8ef5729bd643\",\"DId\":\"04c681b1-6275-43b8-a4f1-8ef5729bd643\"},\"DIds\":[{\"DT\":3,\"Id\":\"04c681b1-6275-43b8-a4f1-8ef5729bd643\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>04c681b1-6275-43b8-a4f1-8ef5729bd643</TicketId>\"}],\"SS\":3}", 4);
            // The second DS 6 event, 28.221 s after the first cycle's DS 9 (16:23:45.236 to
            // 16:24:13.457). Its device list is identical to the first cycle's.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:24:13.457\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Jordan Ellery\",\"DeviceCallid\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Jordan Ellery\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":6,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            // A native ET 8 event, 141 ms after the second DS 6 event (13.457 to 13.598 UTC),
            // again with a DT 10 entry.
            InjectConversationEvent(
"{\"IsNative\":true,\"T\":\"2018-03-26T12:24:13.5975941-04:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"26652\"},\"CId\":{\"CId\":\"26652\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":10,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"26652\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            // The ticket series continues through the second cycle at about 5 s intervals.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:24:17.6346987Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"03812c80-771e-4b30-a050-7a9d57d985ae\"},\"CId\":{\"CId\":\"03812c80-771e-4b30-a050-7a9d57d985ae\",\"DId\":\"03812c80-771e-4b30-a050-7a9d57d985ae\"},\"DIds\":[{\"DT\":3,\"Id\":\"03812c80-771e-4b30-a050-7a9d57d985ae\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>03812c80-771e-4b30-a050-7a9d57d985ae</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:24:22.6558521Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3e7253bf-34b5-47ec-8de9-37f5db303290\"},\"CId\":{\"CId\":\"3e7253bf-34b5-47ec-8de9-37f5db303290\",\"DId\":\"3e7253bf-34b5-47ec-8de9-37f5db303290\"},\"DIds\":[{\"DT\":3,\"Id\":\"3e7253bf-34b5-47ec-8de9-37f5db303290\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>3e7253bf-34b5-47ec-8de9-37f5db303290</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:24:27.6769545Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"29b9fe70-22b0-4147-bffb-199c345f36c4\"},\"CId\":{\"CId\":\"29b9fe70-22b0-4147-bffb-199c345f36c4\",\"DId\":\"29b9fe70-22b0-4147-bffb-199c345f36c4\"},\"DIds\":[{\"DT\":3,\"Id\":\"29b9fe70-22b0-4147-bffb-199c345f36c4\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>29b9fe70-22b0-4147-bffb-199c345f36c4</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:24:32.6980835Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"08181dc3-929b-409c-8080-f22e9c3466c2\"},\"CId\":{\"CId\":\"08181dc3-929b-409c-8080-f22e9c3466c2\",\"DId\":\"08181dc3-929b-409c-8080-f22e9c3466c2\"},\"DIds\":[{\"DT\":3,\"Id\":\"08181dc3-929b-409c-8080-f22e9c3466c2\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>08181dc3-929b-409c-8080-f22e9c3466c2</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:24:37.7192127Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d016743e-7e92-498b-8a75-e244cedcd71e\"},\"CId\":{\"CId\":\"d016743e-7e92-498b-8a75-e244cedcd71e\",\"DId\":\"d016743e-7e92-498b-8a75-e244cedcd71e\"},\"DIds\":[{\"DT\":3,\"Id\":\"d016743e-7e92-498b-8a75-e244cedcd71e\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>d016743e-7e92-498b-8a75-e244cedcd71e</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:24:42.7393593Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"00131916-6242-4c1e-8628-6d38a952faf7\"},\"CId\":{\"CId\":\"00131916-6242-4c1e-8628-6d38a952faf7\",\"DId\":\"00131916-6242-4c1e-8628-6d38a952faf7\"},\"DIds\":[{\"DT\":3,\"Id\":\"00131916-6242-4c1e-8628-6d38a952faf7\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>00131916-6242-4c1e-8628-6d38a952faf7</TicketId>\"}],\"SS\":3}", 4);
            // A native ET 13 event at 16:24:44.822 UTC, 31.225 s after its ET 8 partner and 193 ms
            // before the DS 9 event that follows.
            InjectConversationEvent(
"{\"IsNative\":true,\"T\":\"2018-03-26T12:24:44.8223933-04:00\",\"ET\":13,\"Cause\":105,\"CLD\":{\"GCId\":\"26652\"},\"CId\":{\"CId\":\"26652\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":14,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"26652\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            // DS 9 closes the second cycle, 31.558 s after its DS 6 event. It is the last
            // device-list event before the bridge ends.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:24:45.015\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Jordan Ellery\",\"DeviceCallid\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Jordan Ellery\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            // Ticket events between the second cycle and the end of the bridge, still about 5 s
            // apart.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:24:47.7595173Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"921fac03-4f64-4edc-85ba-fa82a8f7d225\"},\"CId\":{\"CId\":\"921fac03-4f64-4edc-85ba-fa82a8f7d225\",\"DId\":\"921fac03-4f64-4edc-85ba-fa82a8f7d225\"},\"DIds\":[{\"DT\":3,\"Id\":\"921fac03-4f64-4edc-85ba-fa82a8f7d225\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>921fac03-4f64-4edc-85ba-fa82a8f7d225</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:24:52.7796179Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3bc7776f-a26a-427c-aa84-1b899f4cff93\"},\"CId\":{\"CId\":\"3bc7776f-a26a-427c-aa84-1b899f4cff93\",\"DId\":\"3bc7776f-a26a-427c-aa84-1b899f4cff93\"},\"DIds\":[{\"DT\":3,\"Id\":\"3bc7776f-a26a-427c-aa84-1b899f4cff93\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>3bc7776f-a26a-427c-aa84-1b899f4cff93</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:24:57.7987265Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"0bba36d9-22c6-43da-991d-ee92a5e994e3\"},\"CId\":{\"CId\":\"0bba36d9-22c6-43da-991d-ee92a5e994e3\",\"DId\":\"0bba36d9-22c6-43da-991d-ee92a5e994e3\"},\"DIds\":[{\"DT\":3,\"Id\":\"0bba36d9-22c6-43da-991d-ee92a5e994e3\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>0bba36d9-22c6-43da-991d-ee92a5e994e3</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:25:02.8178544Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7bf375f5-c628-4be3-bcb6-b1d8fe56200d\"},\"CId\":{\"CId\":\"7bf375f5-c628-4be3-bcb6-b1d8fe56200d\",\"DId\":\"7bf375f5-c628-4be3-bcb6-b1d8fe56200d\"},\"DIds\":[{\"DT\":3,\"Id\":\"7bf375f5-c628-4be3-bcb6-b1d8fe56200d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>7bf375f5-c628-4be3-bcb6-b1d8fe56200d</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:25:07.8389835Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"77e244c0-fa55-44e9-9aac-cab5695b8df7\"},\"CId\":{\"CId\":\"77e244c0-fa55-44e9-9aac-cab5695b8df7\",\"DId\":\"77e244c0-fa55-44e9-9aac-cab5695b8df7\"},\"DIds\":[{\"DT\":3,\"Id\":\"77e244c0-fa55-44e9-9aac-cab5695b8df7\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>77e244c0-fa55-44e9-9aac-cab5695b8df7</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:25:12.8581127Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"53e12e49-8389-4aa8-a4b1-adc19536ac6d\"},\"CId\":{\"CId\":\"53e12e49-8389-4aa8-a4b1-adc19536ac6d\",\"DId\":\"53e12e49-8389-4aa8-a4b1-adc19536ac6d\"},\"DIds\":[{\"DT\":3,\"Id\":\"53e12e49-8389-4aa8-a4b1-adc19536ac6d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>53e12e49-8389-4aa8-a4b1-adc19536ac6d</TicketId>\"}],\"SS\":3}", 4);
            // ET 47 with DS 5 and CD 1 repeats the bridge ids of the ET 46 event, 152.480 s after
            // it (16:22:42.136 to 16:25:14.616).
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:25:14.616\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},\"CId\":{\"CId\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Jordan Ellery\",\"DeviceCallid\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"86a37b97-7312-43e4-84bd-e23678c1797b\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Jordan Ellery\",\"DeviceCallid\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"86a37b97-7312-43e4-84bd-e23678c1797b\",\"BridgeBId\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            // ET 1 with Cause 123 on agent 4010's SIP device, 251 ms after the ET 47 event. Here
            // CLD GCId and FSCId hold the leg id rather than the global id.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:25:14.867Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"be95fba2-da1d-432d-a394-f64748ab702e\"},\"CId\":{\"CId\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"FSCId\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"SS\":3}", 4);
            // A native ET 1 event at 16:25:14.729 UTC. That is earlier than the ET 1 event
            // injected just before it (14.867Z), so time order and injection order disagree here.
            // It shares its timestamp with the next event, and the two differ only in the DT 2
            // entry: 8000 here, 4010 there.
            InjectConversationEvent(
"{\"IsNative\":true,\"T\":\"2018-03-26T12:25:14.7292092-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"26652\"},\"CId\":{\"CId\":\"26652\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":2,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"26652\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            // A duplicate-timestamp native ET 1 event whose DT 2 entry names 4010 with its key
            // instead of 8000.
            InjectConversationEvent(
"{\"IsNative\":true,\"T\":\"2018-03-26T12:25:14.7292092-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"26652\"},\"CId\":{\"CId\":\"26652\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":2,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"26652\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            // ET 38 with Cause 122 on the leg id at 14.980Z. The ET 38 event with Cause 123
            // follows at 45.230Z, 30.250 s later.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:25:14.9802092Z\",\"ET\":38,\"Cause\":122,\"CLD\":{\"GCId\":\"be95fba2-da1d-432d-a394-f64748ab702e\"},\"CId\":{\"CId\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"SS\":3}", 4);
            // A native ET 1 event with Cause 18 at 16:25:15.038 UTC. It is the last native event
            // in the run.
            InjectConversationEvent(
"{\"IsNative\":true,\"T\":\"2018-03-26T12:25:15.0382406-04:00\",\"ET\":1,\"Cause\":18,\"CLD\":{\"GCId\":\"26652\"},\"CId\":{\"CId\":\"26652\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":2,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"26652\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            // Ticket events continue through the 30.250 s gap between the two ET 38 events.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:25:17.876242Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"649affc4-4c25-465b-8a5a-13251d768810\"},\"CId\":{\"CId\":\"649affc4-4c25-465b-8a5a-13251d768810\",\"DId\":\"649affc4-4c25-465b-8a5a-13251d768810\"},\"DIds\":[{\"DT\":3,\"Id\":\"649affc4-4c25-465b-8a5a-13251d768810\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>649affc4-4c25-465b-8a5a-13251d768810</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:25:22.8954514Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"71e7e79d-93e0-4ebc-a667-05cdec4c8ab9\"},\"CId\":{\"CId\":\"71e7e79d-93e0-4ebc-a667-05cdec4c8ab9\",\"DId\":\"71e7e79d-93e0-4ebc-a667-05cdec4c8ab9\"},\"DIds\":[{\"DT\":3,\"Id\":\"71e7e79d-93e0-4ebc-a667-05cdec4c8ab9\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>71e7e79d-93e0-4ebc-a667-05cdec4c8ab9</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:25:27.913497Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3456d2d2-78f3-4451-bbfa-30510f630ea9\"},\"CId\":{\"CId\":\"3456d2d2-78f3-4451-bbfa-30510f630ea9\",\"DId\":\"3456d2d2-78f3-4451-bbfa-30510f630ea9\"},\"DIds\":[{\"DT\":3,\"Id\":\"3456d2d2-78f3-4451-bbfa-30510f630ea9\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>3456d2d2-78f3-4451-bbfa-30510f630ea9</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:25:32.9326291Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"76e80d33-ffae-4591-b32a-23ea0292bee5\"},\"CId\":{\"CId\":\"76e80d33-ffae-4591-b32a-23ea0292bee5\",\"DId\":\"76e80d33-ffae-4591-b32a-23ea0292bee5\"},\"DIds\":[{\"DT\":3,\"Id\":\"76e80d33-ffae-4591-b32a-23ea0292bee5\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>76e80d33-ffae-4591-b32a-23ea0292bee5</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:25:37.9507766Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"145e9cda-211d-4d51-9c4c-d81d84defaee\"},\"CId\":{\"CId\":\"145e9cda-211d-4d51-9c4c-d81d84defaee\",\"DId\":\"145e9cda-211d-4d51-9c4c-d81d84defaee\"},\"DIds\":[{\"DT\":3,\"Id\":\"145e9cda-211d-4d51-9c4c-d81d84defaee\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>145e9cda-211d-4d51-9c4c-d81d84defaee</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:25:42.9708829Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"915ae93d-ea18-476c-8d6a-7caa98e89ffb\"},\"CId\":{\"CId\":\"915ae93d-ea18-476c-8d6a-7caa98e89ffb\",\"DId\":\"915ae93d-ea18-476c-8d6a-7caa98e89ffb\"},\"DIds\":[{\"DT\":3,\"Id\":\"915ae93d-ea18-476c-8d6a-7caa98e89ffb\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>915ae93d-ea18-476c-8d6a-7caa98e89ffb</TicketId>\"}],\"SS\":3}", 4);
            // ET 38 with Cause 123 on the leg id closes the pair opened at 14.980Z.
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:25:45.2298829Z\",\"ET\":38,\"Cause\":123,\"CLD\":{\"GCId\":\"be95fba2-da1d-432d-a394-f64748ab702e\"},\"CId\":{\"CId\":\"be95fba2-da1d-432d-a394-f64748ab702e\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:25:47.9890121Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"ff9ad1ca-c9fa-46e1-ac7e-fe097f19903a\"},\"CId\":{\"CId\":\"ff9ad1ca-c9fa-46e1-ac7e-fe097f19903a\",\"DId\":\"ff9ad1ca-c9fa-46e1-ac7e-fe097f19903a\"},\"DIds\":[{\"DT\":3,\"Id\":\"ff9ad1ca-c9fa-46e1-ac7e-fe097f19903a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>ff9ad1ca-c9fa-46e1-ac7e-fe097f19903a</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:25:53.1001755Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"009f4680-b60c-46b7-bafb-22411a0f399d\"},\"CId\":{\"CId\":\"009f4680-b60c-46b7-bafb-22411a0f399d\",\"DId\":\"009f4680-b60c-46b7-bafb-22411a0f399d\"},\"DIds\":[{\"DT\":3,\"Id\":\"009f4680-b60c-46b7-bafb-22411a0f399d\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>009f4680-b60c-46b7-bafb-22411a0f399d</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:25:58.0292681Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"838e1370-2621-4d9b-8e47-a1441db6027c\"},\"CId\":{\"CId\":\"838e1370-2621-4d9b-8e47-a1441db6027c\",\"DId\":\"838e1370-2621-4d9b-8e47-a1441db6027c\"},\"DIds\":[{\"DT\":3,\"Id\":\"838e1370-2621-4d9b-8e47-a1441db6027c\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>838e1370-2621-4d9b-8e47-a1441db6027c</TicketId>\"}],\"SS\":3}", 4);
            // ET 23 on agent 4010's SIP device with empty call ids. It echoes the opening ET 22
            // and ET 28 events and comes 241.379 s after them (16:22:00.414 to 16:26:01.793).
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:26:01.7932681Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":3,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"\",\"SS\":3}", 4);
            // The last ticket event in the regular series, 5.017 s after the one before it (58.029
            // to 03.046).
            InjectConversationEvent(
"{\"T\":\"2018-03-26T16:26:03.0464156Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a2d8888-2f40-4d57-9f0b-573c0346c66a\"},\"CId\":{\"CId\":\"2a2d8888-2f40-4d57-9f0b-573c0346c66a\",\"DId\":\"2a2d8888-2f40-4d57-9f0b-573c0346c66a\"},\"DIds\":[{\"DT\":3,\"Id\":\"2a2d8888-2f40-4d57-9f0b-573c0346c66a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>2a2d8888-2f40-4d57-9f0b-573c0346c66a</TicketId>\"}],\"SS\":3}", 4);
                // ET 37 has no CLD and no DIds, an empty CId and a DId holding only a host
                // address. It comes 1967.237 s after the previous event (16:26:03.046 to
                // 16:58:50.283) and is the final input before the summary is read.
                InjectConversationEvent(
"{\"T\":\"2018-03-26T16:58:50.2833067Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 4);
            // ToList enumerates GetConversationSummary once, so the count check and the validator
            // both see the same materialized rows even if the source is lazily evaluated.
            var summary = GetConversationSummary().ToList();

            // NUnit's AreEqual takes the expected value first. Any count other than 9 fails here,
            // before the row checks run.
            Assert.AreEqual(9, summary.Count);

            // This string is passed unchanged as the validator's first argument. It differs from
            // this test method's name.
            var title = "AcdCallWithMultipleAccountCodeWorktimerClassCode";
            // The validator receives the whole list whose length was just asserted as 9, and its
            // name matches this test's name.
            ValidateCDR_AcdCallWithMultipleHoldWorkTimer(title, summary);
        }
    }
}
