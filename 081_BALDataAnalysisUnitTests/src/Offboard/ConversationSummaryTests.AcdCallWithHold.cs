/*
 * Feeds one inbound call, recorded as a fixed sequence of JSON conversation events, into the
 * summary pipeline and checks the segments that come back. The test first builds what the events
 * refer to: a media server, an endpoint number, three agents each in their own group, three queues
 * each served by one group, and four account codes. It then injects the events in order, reads the
 * result of GetConversationSummary, and expects six segments: queued, ringing, answered, on hold,
 * answered again, completed. The events repeat setup values such as numbers and keys, so a setup
 * value and the event text that repeats it have to be changed together.
 */
using System;
using System.Linq;

using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Framework.ContactCenterManagement.DataAccess;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class ConversationSummaryTests : GenericSipTestBase
    {
        /// <summary>
        /// Only the first agent, its group and queue 3001 appear in the events. No injected event
        /// names extension 4011 or 4012, queue 3002 or 3003, or the keys of the second and third
        /// groups.
        /// </summary>
        [Test]
        public void AcdCallWithHold()
        {
            // The 4 passed here is also passed to every CreateAgent, CreateAgentGroup and
            // InjectConversationEvent call. The address string reappears in the events: as the
            // host part of the sip DId, as OIP, and as the whole DId of the last event. msvr.PKey
            // is later the expected media key.
            VoiceMediaServer msvr = CreateSipMediaServer(4, "10.47.32.159");

            // 9913000 is the DId of the earliest call events and of every call-detail event, under
            // device key 7e5daa6c. No Create call in this test passes that key.
            CreateEndPoint(msvr.PKey, "IVR", "9913000");

            // Extension 4010 is the only agent the events name. It appears as a sip DId at the
            // server address, as the bare Id 4010, and under device key 127b0e7b, which no Create
            // call here passes.
            var a1 = CreateAgent(4, 4010, "4010", "Alan", "Fenwick");
            var a2 = CreateAgent(4, 4011, "4011", "Carl", "Dunmore");
            var a3 = CreateAgent(4, 4012, "4012", "Dana", "Pryce");

            // These Guid strings are upper case. The GRP array of the second injected event and
            // the group entry of the event at 14:12:03.473 write ag1's key in lower case.
            var ag1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", new Agent[] { a1 });
            var ag2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", new Agent[] { a2 });
            var ag3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", new Agent[] { a3 });

            // Queue 3001, served only by ag1, is the queue the events route the call to; they name
            // it under key 9c1739d0.
            CreateQueue(msvr.PKey, "3001", "3001", "Q1", new AgentGrp[] { ag1 });
            CreateQueue(msvr.PKey, "3002", "3002", "Q2", new AgentGrp[] { ag2 });
            CreateQueue(msvr.PKey, "3003", "3003", "Q3", new AgentGrp[] { ag3 });

            // Four account codes exist before injection, yet the final assertion expects an empty
            // Guid and a null code. No injected event has a field named for an account code.
            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);

            // The opening pair carries an empty GCId and names the agent device; the second also
            // lists ag1's key in GRP. Both are stamped 14:11:19, before any call event, yet the
            // expected conversation start is the queue time, not this.
            InjectConversationEvent("{\"T\":\"2018-03-07T14:11:19.8529396Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"FSCId\":\"\",\"SS\":3}", 4);
            InjectConversationEvent("{\"T\":\"2018-03-07T14:11:19.8529396Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":3,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"3901a951-763e-405c-a2c9-066e898ad53b\"]}", 4);
            // The global call id d8fac853 first appears here. From here on, timestamps mix three
            // forms: UTC with a Z, values with no zone, and, in IsNative events, a -05:00 offset.
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:01.873\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\"}", 4);
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:01.873\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\"}", 4);
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:01.873\",\"Cause\":77,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\"}", 4);
            // Injection order is not time order. This event is stamped 14:12:02.124Z, the next
            // 14:12:02.1066986Z, and the one after that 14:12:02.023. The expected segments have
            // to come out of events that arrive out of sequence.
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:02.124Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 4);
            // This and the later events with an MI array each attach one CallDetail element as an
            // XML string. The XML is escaped twice, once for the C# literal and once for JSON, so
            // \\\" in source becomes a plain quote in the XML.
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:02.1066986Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>d8fac853-f468-421d-97c1-cbe1ff3368a0</GlobalCallId>\"}],\"SS\":3}", 4);
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:02.023\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\"}", 4);
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:02.1226402Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>8000</PFANI>\"}],\"SS\":3}", 4);
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:02.1247013Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>8000</ANI>\"}],\"SS\":3}", 4);
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:02.1256411Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>8000</PhoneNumber>\"}],\"SS\":3}", 4);
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:02.1256411Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9913000</PFDNIS>\"}],\"SS\":3}", 4);
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:02.023\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\"}", 4);
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:02.130642Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9913000</DNIS>\"}],\"SS\":3}", 4);
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:02.130642Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>d8fac853-f468-421d-97c1-cbe1ff3368a0</TicketId>\"}],\"SS\":3}", 4);
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:02.1316422Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Max Power</PFCALLERNAME>\"}],\"SS\":3}", 4);
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:02.1316422Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Max Power</CallerName>\"}],\"SS\":3}", 4);
            // First event whose DId is queue 3001, stamped 14:12:02.222. It matches the expected
            // Queued start of 9:12:02, which is five hours earlier, the same shift as the -05:00
            // offset of the native events.
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:02.222\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"3001\",\"DPkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            // Same timestamp as the previous event, but with IsACD set. The DT 5 entry now holds
            // the queue number where earlier events held the IVR number.
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:02.222\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"3001\",\"DPkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3001\",\"CLID\":\"\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DevicePkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            // Stamped 14:12:02.471Z, after the queue events, yet again on the IVR number and key.
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:02.471Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"9913000\",\"DPkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"},\"DIds\":[{\"DT\":3,\"Id\":\"9913000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7e5daa6c-a753-4e7e-91c5-45b42cc65719\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 4);
            // At 14:12:02.721Z this is the first event whose FSCId is the global call id rather
            // than an empty string.
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:02.721Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"3001\",\"DPkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},\"DIds\":[{\"DT\":13,\"Id\":\"3001\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},{\"DT\":13,\"Id\":\"3001\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"}],\"FSCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"SS\":3}", 4);
            // At 14:12:03.473 the agent's sip device is the DId, and the DIds list ag1's code
            // "001" with its key. The Queued segment is still expected to run until 9:12:04, so
            // this event is not expected to end it.
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:03.473Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":9,\"Id\":\"001\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3901a951-763e-405c-a2c9-066e898ad53b\"},{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"SS\":3}", 4);
            // At 14:12:03.723 the queue and extension 4010 appear together in DIds, still under
            // the first call id.
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:03.723Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"3001\",\"DPkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},\"DIds\":[{\"DT\":13,\"Id\":\"3001\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"9c1739d0-49ac-46da-9aeb-0be71279730a\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"SS\":3}", 4);
            // A second call id, 127c062e, starts at 14:12:04.182 under the same global call id,
            // and CD changes from 1 to 2. The Ringing segment is expected to start at 9:12:04.
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:04.182\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"127c062e-2a32-4a8f-90a7-aa796e28cda1\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"127c062e-2a32-4a8f-90a7-aa796e28cda1\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:04.272\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"127c062e-2a32-4a8f-90a7-aa796e28cda1\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Alan Fenwick\",\"DeviceCallid\":\"127c062e-2a32-4a8f-90a7-aa796e28cda1\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Alan Fenwick\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            // First IsNative event, with its own numeric call id in GCId, CId and FSCId. Its stamp
            // 09:12:04.27-05:00 is 14:12:04.27 UTC, just after the event stamped 14:12:04.272.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-07T09:12:04.2727402-05:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"28805\"},\"CId\":{\"CId\":\"28805\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":3,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"28805\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            // Stamped 14:12:12.572, and the bridge event after it 14:12:12.582. Both match the
            // expected end of ringing and start of Answered at 9:12:12.
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:12.572\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"127c062e-2a32-4a8f-90a7-aa796e28cda1\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Alan Fenwick\",\"DeviceCallid\":\"127c062e-2a32-4a8f-90a7-aa796e28cda1\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Alan Fenwick\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            // BridgeAId holds the first call id and BridgeBId the second, so this event names both
            // legs of the conversation together.
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:12.582\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"127c062e-2a32-4a8f-90a7-aa796e28cda1\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"127c062e-2a32-4a8f-90a7-aa796e28cda1\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"127c062e-2a32-4a8f-90a7-aa796e28cda1\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"BridgeBId\":\"127c062e-2a32-4a8f-90a7-aa796e28cda1\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            // Native event at 09:12:12.72-05:00, which is 14:12:12.72 UTC, after the bridge event
            // at 14:12:12.582.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-07T09:12:12.7218461-05:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"28805\"},\"CId\":{\"CId\":\"28805\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"28805\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            // Stamped 14:12:45.542 on the agent leg. It matches the expected start of the OnHold
            // segment at 9:12:45.
            InjectConversationEvent("{\"T\":\"2018-03-07T14:12:45.542\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"127c062e-2a32-4a8f-90a7-aa796e28cda1\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Alan Fenwick\",\"DeviceCallid\":\"127c062e-2a32-4a8f-90a7-aa796e28cda1\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Alan Fenwick\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":6,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            // Native event at 09:12:45.68-05:00, 134 ms after the 14:12:45.542 event in UTC terms
            // (45.676 minus 45.542).
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-07T09:12:45.6762728-05:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"28805\"},\"CId\":{\"CId\":\"28805\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":10,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"28805\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            // Stamped 14:13:18.922. It matches the expected end of the hold and start of the
            // second Answered segment at 9:13:18.
            InjectConversationEvent("{\"T\":\"2018-03-07T14:13:18.922\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"127c062e-2a32-4a8f-90a7-aa796e28cda1\",\"DId\":\"8000\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Alan Fenwick\",\"DeviceCallid\":\"127c062e-2a32-4a8f-90a7-aa796e28cda1\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Alan Fenwick\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            // This native stamp, 09:13:18.69-05:00, is 14:13:18.69 UTC. That is earlier than the
            // 14:13:18.922 event injected before it, another place where injection order and time
            // order differ.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-07T09:13:18.6929437-05:00\",\"ET\":13,\"Cause\":105,\"CLD\":{\"GCId\":\"28805\"},\"CId\":{\"CId\":\"28805\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":14,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"28805\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            // Second bridge event with the same pair of call ids, stamped 14:16:44.542. It matches
            // the expected conversation end and the start of the zero-length Completed segment at
            // 9:16:44.
            InjectConversationEvent("{\"T\":\"2018-03-07T14:16:44.542\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"127c062e-2a32-4a8f-90a7-aa796e28cda1\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":4,\"Id\":\"8000\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"127c062e-2a32-4a8f-90a7-aa796e28cda1\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":15,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},{\"DT\":9,\"Id\":\"4010\",\"CLID\":\"Max Power\",\"DeviceCallid\":\"127c062e-2a32-4a8f-90a7-aa796e28cda1\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"BridgeBId\":\"127c062e-2a32-4a8f-90a7-aa796e28cda1\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.22.131\",\"SiteId\":\"e4df388a-ee5c-449b-8c3e-5e098440c446\"}", 4);
            // Event on the first call id with the agent's sip device as DId, stamped
            // 14:16:44.793Z, after the bridge event.
            InjectConversationEvent("{\"T\":\"2018-03-07T14:16:44.793Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\"},\"CId\":{\"CId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"FSCId\":\"d8fac853-f468-421d-97c1-cbe1ff3368a0\",\"SS\":3}", 4);
            // The two native events are 14:16:44.70 and 14:16:44.80 in UTC terms. They fall on
            // either side of the 14:16:44.793 event, all within the second that the Completed
            // segment is expected to occupy.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-07T09:16:44.7007419-05:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"28805\"},\"CId\":{\"CId\":\"28805\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":2,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"28805\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-03-07T09:16:44.8017401-05:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"28805\"},\"CId\":{\"CId\":\"28805\",\"DId\":\"4010\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"DIds\":[{\"DT\":5,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},{\"DT\":2,\"Id\":\"4010\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"}],\"FSCId\":\"28805\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 4);
            // Like the opening pair, this event has an empty GCId. It and the last event, stamped
            // 14:17:10 and 14:58:50, lie after the expected conversation end, which stays at
            // 9:16:44.
            InjectConversationEvent("{\"T\":\"2018-03-07T14:17:10.4287401Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4010@10.47.32.159\",\"DPkey\":\"127b0e7b-c0aa-489d-863a-dc156ff71a61\"},\"FSCId\":\"\",\"SS\":3}", 4);
            InjectConversationEvent("{\"T\":\"2018-03-07T14:58:50.2833067Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 4);


            // ToList enumerates the summary once and gives the index access that the per-segment
            // checks below use.
            var result = GetConversationSummary().ToList();

            // Six segments are expected from one conversation with two call ids. The count matches
            // the six types listed below, not the number of legs or events.
            Assert.AreEqual(6, result.Count);

            // This and the next helpers take the whole list, so each check covers every segment
            // rather than a single index.
            Helper.AssertSegmentLinking(result);

            Helper.AssertSegmentTimeLinking(result);

            Helper.AssertSegmentId(result);

            Helper.AssertSegmentNote(null, result);

            // The media key expected on the segments is the key of the server created at the
            // start.
            Helper.AssertSegmentMedia(msvr.PKey, result);

            // Start and end are whole seconds, five hours behind the UTC stamps: 14:12:02.222
            // lines up with 9:12:02 and 14:16:44.5 with 9:16:44.
            Helper.AssertSegmentConvStartEnd(new DateTime(2018, 3, 7, 9, 12, 2), new DateTime(2018, 3, 7, 9, 16, 44), result);

            // The expected 4:43 is not the difference of the bounds just asserted, since 9:12:02
            // to 9:16:44 is 4:42. It is also one second more than the six segment durations added
            // together: 1+9+33+33+206+0 = 282 s = 4:42.
            Helper.AssertSegmentConvDuration(new TimeSpan(0, 4, 43), result);

            // One index walks the list, reset before each of the three passes. The checks
            // therefore assume the summary returns segments in time order.
            int firstSegment = 0;

            // A hold inside an answered call is expected to give three segments, Answered, OnHold,
            // Answered, instead of one. Every segment keeps CallType.Inbound, including the one on
            // the agent's leg.
            Helper.AssertSegmentType(CallType.Inbound, Disposition.Queued,          result[firstSegment++]);
            Helper.AssertSegmentType(CallType.Inbound, Disposition.Ringing,         result[firstSegment++]);
            Helper.AssertSegmentType(CallType.Inbound, Disposition.Answered,        result[firstSegment++]);
            Helper.AssertSegmentType(CallType.Inbound, Disposition.OnHold,          result[firstSegment++]);
            Helper.AssertSegmentType(CallType.Inbound, Disposition.Answered,        result[firstSegment++]);
            Helper.AssertSegmentType(CallType.Inbound, Disposition.Completed,       result[firstSegment++]);

            firstSegment = 0;

            // Each expected end equals the next segment's start, so the bounds chain from 9:12:02
            // to 9:16:44 without gaps. The last segment starts and ends at the same second.
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 7, 9, 12, 2), new DateTime(2018, 3,  7,  9, 12, 4),  result[firstSegment++]);
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 7, 9, 12, 4), new DateTime(2018, 3,  7,  9, 12, 12), result[firstSegment++]);
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 7, 9, 12, 12), new DateTime(2018, 3, 7, 9, 12, 45),  result[firstSegment++]);
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 7, 9, 12, 45), new DateTime(2018, 3, 7, 9, 13, 18),  result[firstSegment++]);
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 7, 9, 13, 18), new DateTime(2018, 3, 7, 9, 16, 44),  result[firstSegment++]);
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 7, 9, 16, 44), new DateTime(2018, 3, 7, 9, 16, 44),  result[firstSegment++]);

            firstSegment = 0;

            // For answered, hold and answered, the durations 33 s, 33 s and 3:26 equal their
            // whole-second bounds (12:12 to 12:45, 12:45 to 13:18, 13:18 to 16:44). The first two
            // do not: 1 s against the 2 s between 9:12:02 and 9:12:04, and 9 s against the 8 s
            // between 9:12:04 and 9:12:12. These two expected values cannot be read off the
            // bounds.
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 1), result[firstSegment++]);
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 9), result[firstSegment++]);
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 33), result[firstSegment++]);
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 33), result[firstSegment++]);
            Helper.AssertSegmentDuration(new TimeSpan(0, 3, 26), result[firstSegment++]);
            // The Completed segment has zero length, matching its equal start and end at 9:16:44.
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 0), result[firstSegment++]);

            // An empty Guid and a null code are expected for every segment, although four codes
            // were created during setup.
            Helper.AssertSegmentAccountCode(Guid.Empty, null, result);
        }
    }
}
