/*
 * Runs one NUnit case of the partial ConversationSummaryTests class on top of the
 * GenericSipTestBase helpers. It creates a media server, an endpoint, agents, agent groups, queues
 * and account codes, feeds a recorded run of JSON conversation events through
 * InjectConversationEvent, and checks what GetConversationSummary returns afterwards. Setup and
 * events are tied together only by matching strings: the extension numbers, queue numbers,
 * endpoint number and group Guids all reappear inside the JSON. The injections are kept in a fixed
 * order that does not always follow their timestamps, so moving a call changes the input under
 * test.
 */
namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using System;
    using System.Linq;
    using NUnit.Framework;
    using jaltaRen.BAL.DataAnalysis;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.UnitTests.Common;
    
    public partial class ConversationSummaryTests : GenericSipTestBase
    {
        /// <summary>
        /// Drives one call through the endpoint numbered 9913000, then queue 3001, then queue 3002,
        /// and finally to extension 4011 on a second leg that shares the first leg's GCId.
        /// Unrelated events are woven in between. All setup calls come before the first injection,
        /// and every injection comes before GetConversationSummary is read, so the Helper
        /// assertions see only the summary built after the last event.
        /// </summary>
        [Test]
        public void AcdCallWithInterflow()
        {
            // The returned PKey is reused for the endpoint and all three queues, and the media
            // assertion at the end compares against it. The address passed here is the same string
            // that later appears as DId in the first and last events and as OIP in many of the
            // call events. The leading 4 is the same value passed to every agent, every group and
            // every InjectConversationEvent call below, so changing it in one place means changing
            // it everywhere.
            var ms = CreateSipMediaServer(4, "10.47.32.159");

            // The number 9913000 is the DId of the first events for the conversation's GCId. It
            // also appears as the DNIS and PFDNIS values in that call's CallDetail payloads, so
            // the endpoint is where the call first shows up in the event stream.
            CreateEndPoint(ms.PKey, "IVR", "9913000");

            // Agent extensions 4010 and 4011 reappear in the events as the sip: DIds and as plain
            // DIds Ids. Those events carry DPkey 127b0e7b-... for 4010 and e78f166a-... for 4011,
            // and every later event for the same extension repeats that same DPkey.
            var a1 = CreateAgent(4, 4010, "4010", "Alex", "Doe");
            var a2 = CreateAgent(4, 4011, "4011", "Sam", "Roe");
            var a3 = CreateAgent(4, 4012, "4012", "Pat", "Poe");
            // The Guid here is written in upper case. The event for agent 4010 that lists GRP
            // carries the same value in lower case, which links that agent's event to group "001".
            var group1 = CreateAgentGroup(
                new Guid("3901A951-763E-405C-A2C9-066E898AD53B"),
                4, "001", "ag1", a1
                );
            // The group2 Guid turns up twice in the events. It is the GRP of agent 4011's event.
            // It is also the DevicePkey of the DT 9 entry with Id "002" in the event that points
            // the call at sip:4011, so this group is the one through which the call reaches that
            // agent.
            var group2 = CreateAgentGroup(
                new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"),
                4, "002", "ag2", a2
                );
            var group3 = CreateAgentGroup(
                new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"),
                4, "003", "ag3", a3
                );

            // Queue 3001 is the first queue the conversation's DId moves to after the endpoint.
            // The ET 12 event with IsACD set names 3001 as the DT 5 device, and it stays the DId
            // until the ET 3 event that hands the call on to 3002.
            CreateQueue(ms.PKey, "3001", "3001", "Q1", group1);
            // Queue 3002 is where the call lands after leaving 3001. Its group holds the agent
            // with extension 4011, and the ET 3 event later names 4011 as the next DT 5 device of
            // this queue.
            CreateQueue(ms.PKey, "3002", "3002", "Q2", group2);
            CreateQueue(ms.PKey, "3003", "3003", "Q3", group3);

            // The final assertion expects every segment to carry an empty Guid and a null account
            // code. Creating these codes therefore must not, by itself, attach any of them to the
            // conversation's segments.
            var noAccountCode = CreateAccountCode("-1", "Non Compliant");
            var ac1 = CreateAccountCode("1", "Dog Meat");
            var ac2 = CreateAccountCode("2", "Fake News");
            var ac3 = CreateAccountCode("3", ": )");

            // This opens the stream with ET 37, an empty CId and the media server's address as
            // DId. Its only counterpart is the other ET 37 event at the very end, stamped
            // 19:58:50. Every other event lies between the two, even though the call itself ends
            // at 19:37:40.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:35:08.7524474Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.47.32.159""},""SS"":3}",
4
);

            // Each event in this run of ET 36 / Cause 80 events uses one Guid for GCId, CId, DId,
            // the DIds Id and the TicketId in its CallDetail payload. No other event repeats that
            // Guid. The events are about five seconds apart: 19:35:14.12, then 19:35:19.14, then
            // 19:35:24.16, and so on. The same pattern recurs throughout the file, between and
            // after the conversation's own events.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:35:14.1244819Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""04f43ff5-942d-4e80-8e54-cf8952152c32""},""CId"":{""CId"":""04f43ff5-942d-4e80-8e54-cf8952152c32"",""DId"":""04f43ff5-942d-4e80-8e54-cf8952152c32""},""DIds"":[{""DT"":3,""Id"":""04f43ff5-942d-4e80-8e54-cf8952152c32"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>04f43ff5-942d-4e80-8e54-cf8952152c32</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:35:19.1375776Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""1398c11d-4d3a-4945-8ab1-c95a9dc40010""},""CId"":{""CId"":""1398c11d-4d3a-4945-8ab1-c95a9dc40010"",""DId"":""1398c11d-4d3a-4945-8ab1-c95a9dc40010""},""DIds"":[{""DT"":3,""Id"":""1398c11d-4d3a-4945-8ab1-c95a9dc40010"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>1398c11d-4d3a-4945-8ab1-c95a9dc40010</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:35:24.1566626Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""0639be15-2da1-4600-a5a5-02ca58221fae""},""CId"":{""CId"":""0639be15-2da1-4600-a5a5-02ca58221fae"",""DId"":""0639be15-2da1-4600-a5a5-02ca58221fae""},""DIds"":[{""DT"":3,""Id"":""0639be15-2da1-4600-a5a5-02ca58221fae"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>0639be15-2da1-4600-a5a5-02ca58221fae</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:35:29.1916504Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""b2795b70-d3f2-49d1-81af-9a2f35fef2cf""},""CId"":{""CId"":""b2795b70-d3f2-49d1-81af-9a2f35fef2cf"",""DId"":""b2795b70-d3f2-49d1-81af-9a2f35fef2cf""},""DIds"":[{""DT"":3,""Id"":""b2795b70-d3f2-49d1-81af-9a2f35fef2cf"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>b2795b70-d3f2-49d1-81af-9a2f35fef2cf</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:35:34.1957068Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""5f5959da-ca2c-4df4-9c71-66635f3b7085""},""CId"":{""CId"":""5f5959da-ca2c-4df4-9c71-66635f3b7085"",""DId"":""5f5959da-ca2c-4df4-9c71-66635f3b7085""},""DIds"":[{""DT"":3,""Id"":""5f5959da-ca2c-4df4-9c71-66635f3b7085"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>5f5959da-ca2c-4df4-9c71-66635f3b7085</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:35:39.2167008Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""0602553f-11c1-436a-8d2d-e922e8b2abb0""},""CId"":{""CId"":""0602553f-11c1-436a-8d2d-e922e8b2abb0"",""DId"":""0602553f-11c1-436a-8d2d-e922e8b2abb0""},""DIds"":[{""DT"":3,""Id"":""0602553f-11c1-436a-8d2d-e922e8b2abb0"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>0602553f-11c1-436a-8d2d-e922e8b2abb0</TicketId>""}],""SS"":3}",
4
);

            // This pair of ET 22 and ET 28 events for extension 4010 shares one timestamp and has
            // an empty GCId and CId. Only the ET 28 event lists DIds and a GRP entry, and that
            // entry holds group1's Guid.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:35:39.4667008Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4010@10.47.32.159"",""DPkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""},""FSCId"":"""",""SS"":3}",
4
);

            // The GRP array holds one Guid, lower-cased, equal to the one passed for group1. This
            // is the only place the events name that group directly.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:35:39.4667008Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4010@10.47.32.159"",""DPkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""},""DIds"":[{""DT"":3,""Id"":""4010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""}],""FSCId"":"""",""SS"":3,""GRP"":[""3901a951-763e-405c-a2c9-066e898ad53b""]}",
4
);

            // The same ET 22 / ET 28 pattern as for 4010, repeated for extension 4011. It comes
            // 2.525 seconds later, from 19:35:39.4667 to 19:35:41.9917.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:35:41.9917008Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4011@10.47.32.159"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""FSCId"":"""",""SS"":3}",
4
);

            // This GRP carries group2's Guid. The same value comes back later as the DevicePkey of
            // the DT 9 entry when the call is directed at sip:4011.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:35:41.9917008Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4011@10.47.32.159"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""DIds"":[{""DT"":3,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""}],""FSCId"":"""",""SS"":3,""GRP"":[""a84e88da-5411-47da-b6a0-2bd4957da2c9""]}",
4
);

            // More self-contained ET 36 events fall between the agents' ET 28 events and the
            // conversation. Their ids never match the conversation's GCId, which begins with
            // cf38e680.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:35:44.250577Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""a22581c8-d17e-4c5b-9b4d-b9df2101d5c5""},""CId"":{""CId"":""a22581c8-d17e-4c5b-9b4d-b9df2101d5c5"",""DId"":""a22581c8-d17e-4c5b-9b4d-b9df2101d5c5""},""DIds"":[{""DT"":3,""Id"":""a22581c8-d17e-4c5b-9b4d-b9df2101d5c5"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>a22581c8-d17e-4c5b-9b4d-b9df2101d5c5</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:35:49.2725432Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4e1f244e-1ed5-42f2-804b-826c6485895f""},""CId"":{""CId"":""4e1f244e-1ed5-42f2-804b-826c6485895f"",""DId"":""4e1f244e-1ed5-42f2-804b-826c6485895f""},""DIds"":[{""DT"":3,""Id"":""4e1f244e-1ed5-42f2-804b-826c6485895f"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>4e1f244e-1ed5-42f2-804b-826c6485895f</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:35:54.2936388Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""496e02c1-4510-40b4-8582-52a39873bac9""},""CId"":{""CId"":""496e02c1-4510-40b4-8582-52a39873bac9"",""DId"":""496e02c1-4510-40b4-8582-52a39873bac9""},""DIds"":[{""DT"":3,""Id"":""496e02c1-4510-40b4-8582-52a39873bac9"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>496e02c1-4510-40b4-8582-52a39873bac9</TicketId>""}],""SS"":3}",
4
);

            // The ET 24 event for 4010 has a field, MKB, that no other event in the stream
            // carries. The next event for the same device that carries DIds is the ET 25 event at
            // 19:37:54, after the conversation has ended.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:35:56.8036388Z"",""ET"":24,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4010@10.47.32.159"",""DPkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""},""DIds"":[{""DT"":3,""Id"":""4010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""}],""FSCId"":"""",""SS"":3,""MKB"":""c8a9104b-b014-4005-a274-77f7326fd281""}",
4
);

            // These background ET 36 events keep the five-second spacing, 19:35:59.31 then
            // 19:36:04.33, right up to the conversation's first event at 19:36:17.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:35:59.3136905Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""246020f6-b9f1-45b5-ad38-aa6e19185eca""},""CId"":{""CId"":""246020f6-b9f1-45b5-ad38-aa6e19185eca"",""DId"":""246020f6-b9f1-45b5-ad38-aa6e19185eca""},""DIds"":[{""DT"":3,""Id"":""246020f6-b9f1-45b5-ad38-aa6e19185eca"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>246020f6-b9f1-45b5-ad38-aa6e19185eca</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:04.3337674Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""a2e8acae-0e95-4b48-b1ab-a924eb349f4a""},""CId"":{""CId"":""a2e8acae-0e95-4b48-b1ab-a924eb349f4a"",""DId"":""a2e8acae-0e95-4b48-b1ab-a924eb349f4a""},""DIds"":[{""DT"":3,""Id"":""a2e8acae-0e95-4b48-b1ab-a924eb349f4a"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>a2e8acae-0e95-4b48-b1ab-a924eb349f4a</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:09.3537529Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""67ca0047-1cc7-4bfb-8e1d-dc3a46e92266""},""CId"":{""CId"":""67ca0047-1cc7-4bfb-8e1d-dc3a46e92266"",""DId"":""67ca0047-1cc7-4bfb-8e1d-dc3a46e92266""},""DIds"":[{""DT"":3,""Id"":""67ca0047-1cc7-4bfb-8e1d-dc3a46e92266"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>67ca0047-1cc7-4bfb-8e1d-dc3a46e92266</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:14.3718195Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""a2022fb5-11b4-4557-b562-c26dc21c8c5a""},""CId"":{""CId"":""a2022fb5-11b4-4557-b562-c26dc21c8c5a"",""DId"":""a2022fb5-11b4-4557-b562-c26dc21c8c5a""},""DIds"":[{""DT"":3,""Id"":""a2022fb5-11b4-4557-b562-c26dc21c8c5a"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>a2022fb5-11b4-4557-b562-c26dc21c8c5a</TicketId>""}],""SS"":3}",
4
);

// interflow
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:17.516"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":1,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131""}",
4
);

            // This ET 10 event has the same timestamp as the ET 21 event just before it and the
            // same CId. DS goes from 1 to 3, and the DT 15 entry now carries the conversation's id
            // as DeviceCallid, where the ET 21 event left that field empty.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:17.516"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131""}",
4
);

            // This repeats the previous DIds, DS and timestamp but carries Cause 77 where its
            // neighbours carry Cause 120.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:17.516"",""Cause"":77,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131""}",
4
);

            // This ET 42 event is stamped 19:36:17.767Z but is injected before an ET 10 event
            // stamped 19:36:17.616. It also lists only a single DT 3 entry for 9913000 instead of
            // the four-entry DIds of the ET 10 events.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:17.767Z"",""ET"":42,""Cause"":120,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""CD"":1,""FSCId"":"""",""SS"":3}",
4
);

            // This is the third ET 10 event for DId 9913000. Its payload is the same as at .516,
            // but the timestamp is 100 ms later and has no zone suffix.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:17.616"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131""}",
4
);

            // The CallDetail run for the conversation starts here. Each ET 36 event wraps one XML
            // element. This one's GlobalCallId holds the same Guid as the event's GCId and CId.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:17.6489088Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>cf38e680-045e-496c-bd41-ef5d4d182c5e</GlobalCallId>""}],""SS"":3}",
4
);

            // This ET 6 event with Cause 77 and DS 16 keeps the four-entry DIds layout of the ET
            // 10 events and shares the 17.616 timestamp with the previous ET 10.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:17.616"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":16,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131""}",
4
);

            // PFANI and the ANI that follows both hold 8000, the Id of the DT 4 entry in the
            // call's DIds. CallerName later matches that entry's CLID in the same way.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:17.6528617Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFANI>8000</PFANI>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:17.6538614Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ANI>8000</ANI>""}],""SS"":3}",
4
);

            // PhoneNumber repeats the same 8000 as ANI, 1 ms after it.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:17.6548615Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PhoneNumber>8000</PhoneNumber>""}],""SS"":3}",
4
);

            // PFDNIS and the DNIS after it both hold 9913000, the same number as the call's DId
            // and as the endpoint created during setup.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:17.6548615Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFDNIS>9913000</PFDNIS>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:17.6629242Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><DNIS>9913000</DNIS>""}],""SS"":3}",
4
);

            // The TicketId equals the conversation's GCId. The background events follow the same
            // rule with their own Guids, so TicketId alone does not separate them from the call.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:17.6629242Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>cf38e680-045e-496c-bd41-ef5d4d182c5e</TicketId>""}],""SS"":3}",
4
);

            // PFCALLERNAME and the CallerName after it hold the same text as the CLID of the DT 4
            // entry.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:17.6639089Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>Max Power</PFCALLERNAME>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:17.6639089Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>Max Power</CallerName>""}],""SS"":3}",
4
);

            // DId switches from 9913000 to queue number 3001 with a new DPkey, and SiteId appears
            // for the first time. The DT 5 entry still names 9913000 until the ET 12 event at the
            // same instant.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:17.736"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""3001"",""DPkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131"",""SiteId"":""e4df388a-ee5c-449b-8c3e-5e098440c446""}",
4
);

            // This ET 12 event has Cause 103 and IsACD true. The DT 5 entry now names 3001 with
            // that queue's DevicePkey, and DS is 5.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:17.736"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""3001"",""DPkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""""},{""DT"":5,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DevicePkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131"",""SiteId"":""e4df388a-ee5c-449b-8c3e-5e098440c446""}",
4
);

            // This ET 43 event for 9913000 comes 220 ms after the ET 42 event, from 17.767 to
            // 17.987, and has the same single-entry DIds.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:17.987Z"",""ET"":43,""Cause"":120,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""CD"":1,""FSCId"":"""",""SS"":3}",
4
);

            // This ET 12 event has Cause 77. Its DIds hold two DT 13 entries for 3001, and FSCId
            // is set to the conversation's GCId. Its timestamp, 19:36:18.237Z, lines up with the
            // first segment's start of 15:36:18, four hours earlier on the clock.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:18.237Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""3001"",""DPkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""},""DIds"":[{""DT"":13,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""},{""DT"":13,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""}],""FSCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""SS"":3}",
4
);

            // Two background events share the timestamp 19:36:25.9229674 while the call waits in
            // queue 3001.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:25.9229674Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""2f7a1531-bceb-45a3-8c39-21d206dd38b4""},""CId"":{""CId"":""2f7a1531-bceb-45a3-8c39-21d206dd38b4"",""DId"":""2f7a1531-bceb-45a3-8c39-21d206dd38b4""},""DIds"":[{""DT"":3,""Id"":""2f7a1531-bceb-45a3-8c39-21d206dd38b4"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>2f7a1531-bceb-45a3-8c39-21d206dd38b4</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:25.9229674Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""7cc14e43-f397-43f7-900f-a8585f9fb24d""},""CId"":{""CId"":""7cc14e43-f397-43f7-900f-a8585f9fb24d"",""DId"":""7cc14e43-f397-43f7-900f-a8585f9fb24d""},""DIds"":[{""DT"":3,""Id"":""7cc14e43-f397-43f7-900f-a8585f9fb24d"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>7cc14e43-f397-43f7-900f-a8585f9fb24d</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:33.622064Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""15d71e3a-2f25-4a83-9d1a-3a53be525cfc""},""CId"":{""CId"":""15d71e3a-2f25-4a83-9d1a-3a53be525cfc"",""DId"":""15d71e3a-2f25-4a83-9d1a-3a53be525cfc""},""DIds"":[{""DT"":3,""Id"":""15d71e3a-2f25-4a83-9d1a-3a53be525cfc"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>15d71e3a-2f25-4a83-9d1a-3a53be525cfc</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:34.3741345Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""4de21953-8630-4fec-83da-e4bc69d1c1a3""},""CId"":{""CId"":""4de21953-8630-4fec-83da-e4bc69d1c1a3"",""DId"":""4de21953-8630-4fec-83da-e4bc69d1c1a3""},""DIds"":[{""DT"":3,""Id"":""4de21953-8630-4fec-83da-e4bc69d1c1a3"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>4de21953-8630-4fec-83da-e4bc69d1c1a3</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:39.39414Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""79d197b8-f8f2-4856-8a06-584bf86b847b""},""CId"":{""CId"":""79d197b8-f8f2-4856-8a06-584bf86b847b"",""DId"":""79d197b8-f8f2-4856-8a06-584bf86b847b""},""DIds"":[{""DT"":3,""Id"":""79d197b8-f8f2-4856-8a06-584bf86b847b"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>79d197b8-f8f2-4856-8a06-584bf86b847b</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:44.4122745Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d4e3ab65-8391-4627-9777-f68271d08fd0""},""CId"":{""CId"":""d4e3ab65-8391-4627-9777-f68271d08fd0"",""DId"":""d4e3ab65-8391-4627-9777-f68271d08fd0""},""DIds"":[{""DT"":3,""Id"":""d4e3ab65-8391-4627-9777-f68271d08fd0"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>d4e3ab65-8391-4627-9777-f68271d08fd0</TicketId>""}],""SS"":3}",
4
);

            // This ET 3 event with Cause 1 names 3001 as DT 13 and 3002 as DT 5, with 3002's
            // DevicePkey. It is stamped 19:36:48.177Z, which lines up with the 15:36:48 boundary
            // between the first two segments.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:48.1772745Z"",""ET"":3,""Cause"":1,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""3001"",""DPkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""},""DIds"":[{""DT"":13,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""},{""DT"":5,""Id"":""3002"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8d279b0c-944f-48e2-b38f-ed2d76e2cbc3""}],""FSCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""SS"":3}",
4
);

            // This ET 10 event puts DId on 3002, while its DT 5 entry still names 3001. This is
            // the same order seen at 3001, where the ET 12 event at the same instant updates DT 5.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:49.276"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""3002"",""DPkey"":""8d279b0c-944f-48e2-b38f-ed2d76e2cbc3""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""""},{""DT"":5,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DevicePkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131"",""SiteId"":""e4df388a-ee5c-449b-8c3e-5e098440c446""}",
4
);

            // The ET 12 event with Cause 103 and IsACD for queue 3002 mirrors the one for 3001. It
            // is stamped 19:36:49.276, which lines up with the 15:36:49 boundary between segments
            // one and two.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:49.276"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""3002"",""DPkey"":""8d279b0c-944f-48e2-b38f-ed2d76e2cbc3""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""""},{""DT"":5,""Id"":""3002"",""CLID"":"""",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DevicePkey"":""8d279b0c-944f-48e2-b38f-ed2d76e2cbc3""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131"",""SiteId"":""e4df388a-ee5c-449b-8c3e-5e098440c446""}",
4
);

            // This Redirect CallDetail holds 3001, the queue the call has just left. It arrives
            // 156 ms after the ET 12 event for 3002.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:49.4322683Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><Redirect>3001</Redirect>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:49.4342682Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""938f4605-9fff-4c25-8694-89d27956a1c7""},""CId"":{""CId"":""938f4605-9fff-4c25-8694-89d27956a1c7"",""DId"":""938f4605-9fff-4c25-8694-89d27956a1c7""},""DIds"":[{""DT"":3,""Id"":""938f4605-9fff-4c25-8694-89d27956a1c7"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>938f4605-9fff-4c25-8694-89d27956a1c7</TicketId>""}],""SS"":3}",
4
);

            // This ET 12 event for 3002 has two DT 13 entries, like the one for 3001, but its
            // Cause is 102 where that one's was 77.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:49.6852682Z"",""ET"":12,""Cause"":102,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""3002"",""DPkey"":""8d279b0c-944f-48e2-b38f-ed2d76e2cbc3""},""DIds"":[{""DT"":13,""Id"":""3002"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8d279b0c-944f-48e2-b38f-ed2d76e2cbc3""},{""DT"":13,""Id"":""3002"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8d279b0c-944f-48e2-b38f-ed2d76e2cbc3""}],""FSCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""SS"":3}",
4
);

            // This ET 9 event targets sip:4011. Its DT 9 entry has Id "002" and DevicePkey equal
            // to group2's Guid, and its DT 4 entry is 8000. FSCId still carries the conversation's
            // GCId.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:50.1872682Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""sip:4011@10.47.32.159"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""DIds"":[{""DT"":9,""Id"":""002"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""a84e88da-5411-47da-b6a0-2bd4957da2c9""},{""DT"":4,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""SS"":3}",
4
);

            // This ET 3 event with Cause 39 names 3002 as DT 13 and extension 4011 as DT 5, 250 ms
            // after the ET 9 event.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:50.4382682Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DId"":""3002"",""DPkey"":""8d279b0c-944f-48e2-b38f-ed2d76e2cbc3""},""DIds"":[{""DT"":13,""Id"":""3002"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8d279b0c-944f-48e2-b38f-ed2d76e2cbc3""},{""DT"":5,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""}],""FSCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""SS"":3}",
4
);

            // A second CId, 5f2949f2-..., appears while GCId stays on the original call. The DT 4
            // entry's DeviceCallid holds the original id and the DT 5 entry's holds the new one,
            // so both ids appear together in one event. CD is 2 here. The timestamp, 19:36:51.016,
            // lines up with the 15:36:51 boundary.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:51.016"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""5f2949f2-dab1-44b8-95ec-b26670db9b12"",""DId"":""8000""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},{""DT"":5,""Id"":""4011"",""CLID"":""Outbound Call"",""DeviceCallid"":""5f2949f2-dab1-44b8-95ec-b26670db9b12"",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4011"",""CLID"":""Outbound Call"",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131"",""SiteId"":""e4df388a-ee5c-449b-8c3e-5e098440c446""}",
4
);

            // This ET 10 event on the new CId has DS 3. The CLID of the DT 5 and DT 9 entries
            // changes from the text in the ET 21 event to a different name.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:51.095"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""5f2949f2-dab1-44b8-95ec-b26670db9b12"",""DId"":""8000""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},{""DT"":5,""Id"":""4011"",""CLID"":""Alex2 Doe"",""DeviceCallid"":""5f2949f2-dab1-44b8-95ec-b26670db9b12"",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4011"",""CLID"":""Alex2 Doe"",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131"",""SiteId"":""e4df388a-ee5c-449b-8c3e-5e098440c446""}",
4
);

            // IsNative events use a numeric GCId, 30481, and a local time with a -04:00 offset.
            // 15:36:51.187-04:00 equals 19:36:51.187Z, so this event falls 92 ms after the ET 10
            // at 19:36:51.095. Only the device 4011, its DPkey and the DT 4 Id 8000 connect it to
            // the Guid-based events.
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2018-03-21T15:36:51.1872901-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""30481""},""CId"":{""CId"":""30481"",""DId"":""4011"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""DIds"":[{""DT"":5,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":3,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":4,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""30481"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:54.7023376Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""415e5dbf-d9c1-46f7-a1e1-00eaa490137a""},""CId"":{""CId"":""415e5dbf-d9c1-46f7-a1e1-00eaa490137a"",""DId"":""415e5dbf-d9c1-46f7-a1e1-00eaa490137a""},""DIds"":[{""DT"":3,""Id"":""415e5dbf-d9c1-46f7-a1e1-00eaa490137a"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>415e5dbf-d9c1-46f7-a1e1-00eaa490137a</TicketId>""}],""SS"":3}",
4
);

            // This ET 6 event with Cause 77 and DS 16 is on the second CId, 7 seconds after its ET
            // 10, from 51.095 to 58.155.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:58.155"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""5f2949f2-dab1-44b8-95ec-b26670db9b12"",""DId"":""8000""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},{""DT"":5,""Id"":""4011"",""CLID"":""Alex2 Doe"",""DeviceCallid"":""5f2949f2-dab1-44b8-95ec-b26670db9b12"",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4011"",""CLID"":""Alex2 Doe"",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131"",""SiteId"":""e4df388a-ee5c-449b-8c3e-5e098440c446""}",
4
);

            // This ET 46 event sets BridgeAId to the original call id and BridgeBId to the second
            // leg's id. Here the DT 15 entry gains the original id as DeviceCallid and CD drops
            // back to 1. Its timestamp, 19:36:58.175, lines up with the 15:36:58 boundary.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:58.175"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""5f2949f2-dab1-44b8-95ec-b26670db9b12"",""DId"":""4011"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},{""DT"":5,""Id"":""4011"",""CLID"":""Alex2 Doe"",""DeviceCallid"":""5f2949f2-dab1-44b8-95ec-b26670db9b12"",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},{""DT"":9,""Id"":""4011"",""CLID"":""Alex2 Doe"",""DeviceCallid"":""5f2949f2-dab1-44b8-95ec-b26670db9b12"",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""BridgeBId"":""5f2949f2-dab1-44b8-95ec-b26670db9b12"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131"",""SiteId"":""e4df388a-ee5c-449b-8c3e-5e098440c446""}",
4
);

            // 15:36:58.263-04:00 converts to 19:36:58.263Z, 88 ms after the ET 46 event. DIds now
            // start with a DT 9 entry for 4011 instead of DT 5.
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2018-03-21T15:36:58.2633805-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""30481""},""CId"":{""CId"":""30481"",""DId"":""4011"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""DIds"":[{""DT"":9,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":5,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":4,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""30481"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
4
);

            // More background ET 36 events come every five seconds while the two legs are bridged,
            // from 19:36:59.72 to 19:37:39.88.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:36:59.7214009Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d1ef5763-cccc-481b-8bd7-85b81c87b393""},""CId"":{""CId"":""d1ef5763-cccc-481b-8bd7-85b81c87b393"",""DId"":""d1ef5763-cccc-481b-8bd7-85b81c87b393""},""DIds"":[{""DT"":3,""Id"":""d1ef5763-cccc-481b-8bd7-85b81c87b393"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>d1ef5763-cccc-481b-8bd7-85b81c87b393</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:37:04.7415197Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""3d776d7d-d871-491a-b1bf-3d24cca64463""},""CId"":{""CId"":""3d776d7d-d871-491a-b1bf-3d24cca64463"",""DId"":""3d776d7d-d871-491a-b1bf-3d24cca64463""},""DIds"":[{""DT"":3,""Id"":""3d776d7d-d871-491a-b1bf-3d24cca64463"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>3d776d7d-d871-491a-b1bf-3d24cca64463</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:37:09.7615608Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""73cbc126-a2af-4f80-b328-6b03e4d93aa6""},""CId"":{""CId"":""73cbc126-a2af-4f80-b328-6b03e4d93aa6"",""DId"":""73cbc126-a2af-4f80-b328-6b03e4d93aa6""},""DIds"":[{""DT"":3,""Id"":""73cbc126-a2af-4f80-b328-6b03e4d93aa6"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>73cbc126-a2af-4f80-b328-6b03e4d93aa6</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:37:14.7807504Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""760e7094-770a-44b9-98c2-9deac2a8b4e0""},""CId"":{""CId"":""760e7094-770a-44b9-98c2-9deac2a8b4e0"",""DId"":""760e7094-770a-44b9-98c2-9deac2a8b4e0""},""DIds"":[{""DT"":3,""Id"":""760e7094-770a-44b9-98c2-9deac2a8b4e0"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>760e7094-770a-44b9-98c2-9deac2a8b4e0</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:37:19.8007158Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""029c0d11-9f4c-4fa9-a7b5-88684f85f56a""},""CId"":{""CId"":""029c0d11-9f4c-4fa9-a7b5-88684f85f56a"",""DId"":""029c0d11-9f4c-4fa9-a7b5-88684f85f56a""},""DIds"":[{""DT"":3,""Id"":""029c0d11-9f4c-4fa9-a7b5-88684f85f56a"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>029c0d11-9f4c-4fa9-a7b5-88684f85f56a</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:37:24.8207581Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""77cc707e-b33d-43ed-ba90-24bfa4134bf3""},""CId"":{""CId"":""77cc707e-b33d-43ed-ba90-24bfa4134bf3"",""DId"":""77cc707e-b33d-43ed-ba90-24bfa4134bf3""},""DIds"":[{""DT"":3,""Id"":""77cc707e-b33d-43ed-ba90-24bfa4134bf3"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>77cc707e-b33d-43ed-ba90-24bfa4134bf3</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:37:29.8417855Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""6ed6e84a-b9c2-4e67-89de-d0deb9c287b8""},""CId"":{""CId"":""6ed6e84a-b9c2-4e67-89de-d0deb9c287b8"",""DId"":""6ed6e84a-b9c2-4e67-89de-d0deb9c287b8""},""DIds"":[{""DT"":3,""Id"":""6ed6e84a-b9c2-4e67-89de-d0deb9c287b8"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>6ed6e84a-b9c2-4e67-89de-d0deb9c287b8</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:37:34.8609287Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""cec2ffa1-57a6-4e2a-b70b-760beaa12c41""},""CId"":{""CId"":""cec2ffa1-57a6-4e2a-b70b-760beaa12c41"",""DId"":""cec2ffa1-57a6-4e2a-b70b-760beaa12c41""},""DIds"":[{""DT"":3,""Id"":""cec2ffa1-57a6-4e2a-b70b-760beaa12c41"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>cec2ffa1-57a6-4e2a-b70b-760beaa12c41</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:37:39.8789533Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""73474c5e-0896-4c12-8ff4-040d456142b2""},""CId"":{""CId"":""73474c5e-0896-4c12-8ff4-040d456142b2"",""DId"":""73474c5e-0896-4c12-8ff4-040d456142b2""},""DIds"":[{""DT"":3,""Id"":""73474c5e-0896-4c12-8ff4-040d456142b2"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>73474c5e-0896-4c12-8ff4-040d456142b2</TicketId>""}],""SS"":3}",
4
);

            // This ET 47 event carries the same BridgeAId and BridgeBId as the ET 46 event. The
            // gap from 19:36:58.175 to 19:37:40.116 is 41.941 s, and the segment bounded by
            // 15:36:58 and 15:37:40 is asserted to last 42 s.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:37:40.116"",""ET"":47,""Cause"":120,""CLD"":{""GCId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},""CId"":{""CId"":""5f2949f2-dab1-44b8-95ec-b26670db9b12"",""DId"":""4011"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},{""DT"":5,""Id"":""4011"",""CLID"":""Alex2 Doe"",""DeviceCallid"":""5f2949f2-dab1-44b8-95ec-b26670db9b12"",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""cf38e680-045e-496c-bd41-ef5d4d182c5e""},{""DT"":9,""Id"":""4011"",""CLID"":""Alex2 Doe"",""DeviceCallid"":""5f2949f2-dab1-44b8-95ec-b26670db9b12"",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""cf38e680-045e-496c-bd41-ef5d4d182c5e"",""BridgeBId"":""5f2949f2-dab1-44b8-95ec-b26670db9b12"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131"",""SiteId"":""e4df388a-ee5c-449b-8c3e-5e098440c446""}",
4
);

            // This ET 1 event uses the second leg's id as GCId, not the original call's. It is
            // stamped 19:37:40.367Z but is injected before the two native events stamped
            // 19:37:40.208 and 19:37:40.309 once their -04:00 offset is applied.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:37:40.367Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""5f2949f2-dab1-44b8-95ec-b26670db9b12""},""CId"":{""CId"":""5f2949f2-dab1-44b8-95ec-b26670db9b12"",""DId"":""sip:4011@10.47.32.159"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""FSCId"":""5f2949f2-dab1-44b8-95ec-b26670db9b12"",""SS"":3}",
4
);

            // This native ET 1 event with Cause 105 lists DT 5 as 4011 and DT 2 as 8000.
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2018-03-21T15:37:40.2079851-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""30481""},""CId"":{""CId"":""30481"",""DId"":""4011"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""DIds"":[{""DT"":5,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":2,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""30481"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
4
);

            // The second native ET 1 event comes about 100 ms later. Here DT 2 is 4011 itself,
            // with its DevicePkey, instead of 8000.
            InjectConversationEvent(
@"{""IsNative"":true,""T"":""2018-03-21T15:37:40.3089519-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""30481""},""CId"":{""CId"":""30481"",""DId"":""4011"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""DIds"":[{""DT"":5,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":2,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""}],""FSCId"":""30481"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}",
4
);

            // These background events follow the end of the call. They still come before the
            // closing agent events and the final ET 37 event.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:37:44.899037Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9455d0ae-ca08-4981-b027-c94ea98a2173""},""CId"":{""CId"":""9455d0ae-ca08-4981-b027-c94ea98a2173"",""DId"":""9455d0ae-ca08-4981-b027-c94ea98a2173""},""DIds"":[{""DT"":3,""Id"":""9455d0ae-ca08-4981-b027-c94ea98a2173"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>9455d0ae-ca08-4981-b027-c94ea98a2173</TicketId>""}],""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:37:50.012043Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""218d3051-d435-4786-97cd-eb851cfa6a2b""},""CId"":{""CId"":""218d3051-d435-4786-97cd-eb851cfa6a2b"",""DId"":""218d3051-d435-4786-97cd-eb851cfa6a2b""},""DIds"":[{""DT"":3,""Id"":""218d3051-d435-4786-97cd-eb851cfa6a2b"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>218d3051-d435-4786-97cd-eb851cfa6a2b</TicketId>""}],""SS"":3}",
4
);

            // This ET 25 event for 4010 lists DIds and is the only other event for that device
            // besides its ET 22, ET 28, ET 24 and ET 23 events.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:37:54.529043Z"",""ET"":25,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4010@10.47.32.159"",""DPkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""},""DIds"":[{""DT"":3,""Id"":""4010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""}],""FSCId"":"""",""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:37:54.9381065Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""384a99dc-b3f7-4138-b1b0-549f742e0a14""},""CId"":{""CId"":""384a99dc-b3f7-4138-b1b0-549f742e0a14"",""DId"":""384a99dc-b3f7-4138-b1b0-549f742e0a14""},""DIds"":[{""DT"":3,""Id"":""384a99dc-b3f7-4138-b1b0-549f742e0a14"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>384a99dc-b3f7-4138-b1b0-549f742e0a14</TicketId>""}],""SS"":3}",
4
);

            // Each agent gets one ET 23 event after the call, with an empty CId: 4010 at
            // 19:37:59.96 and 4011 at 19:38:03.26.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:37:59.9601065Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4010@10.47.32.159"",""DPkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""},""FSCId"":"""",""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:37:59.9931581Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""a024a066-e3ea-4a59-b1a5-6f9687c7c156""},""CId"":{""CId"":""a024a066-e3ea-4a59-b1a5-6f9687c7c156"",""DId"":""a024a066-e3ea-4a59-b1a5-6f9687c7c156""},""DIds"":[{""DT"":3,""Id"":""a024a066-e3ea-4a59-b1a5-6f9687c7c156"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>a024a066-e3ea-4a59-b1a5-6f9687c7c156</TicketId>""}],""SS"":3}",
4
);

            // This is the last event for 4011, 23 s after its leg's ET 1 event, from 19:37:40.37
            // to 19:38:03.26.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:38:03.2551581Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4011@10.47.32.159"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""FSCId"":"""",""SS"":3}",
4
);

            InjectConversationEvent(
@"{""T"":""2018-03-21T19:38:04.9792659Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""7df149fc-38a3-44ae-a451-0e1a6e742ff5""},""CId"":{""CId"":""7df149fc-38a3-44ae-a451-0e1a6e742ff5"",""DId"":""7df149fc-38a3-44ae-a451-0e1a6e742ff5""},""DIds"":[{""DT"":3,""Id"":""7df149fc-38a3-44ae-a451-0e1a6e742ff5"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>7df149fc-38a3-44ae-a451-0e1a6e742ff5</TicketId>""}],""SS"":3}",
4
);

            // This is the closing ET 37 event, in the same shape as the first one. It comes about
            // 20 minutes and 45 seconds after the event before it, from 19:38:04.98 to
            // 19:58:50.28.
            InjectConversationEvent(
@"{""T"":""2018-03-21T19:58:50.2833067Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.47.32.159""},""SS"":3}",
4
);


            // conversation segment data
            var convSum = GetConversationSummary().ToList();

            // The assertions below index convSum from 0 to 5, so a change in this count means
            // changing every indexed assertion too. The expected overall bounds, 15:36:17 to
            // 15:37:40, sit four hours behind the UTC stamps 19:36:17.516 and 19:37:40.x. That is
            // the same offset the IsNative events show. They span 83 s, which matches the one
            // minute 23 seconds passed to the duration assertion.
            Assert.AreEqual(6, convSum.Count);

// Assert segments are linked
            Helper.AssertSegmentLinking(convSum);
// Assert times and dates sequential
            Helper.AssertSegmentTimeLinking(convSum);
// Assert segment id
            Helper.AssertSegmentId(convSum);
// Assert segment note
            Helper.AssertSegmentNote(null, convSum);
// Assert segment media
            Helper.AssertSegmentMedia(ms.PKey, convSum);
// Assert segment overall conversation start and end fields
            Helper.AssertSegmentConvStartEnd(
                new DateTime(2018, 3, 21, 15, 36, 17),
                new DateTime(2018, 3, 21, 15, 37, 40),
                convSum);
// Assert segment overall conversation duration
            Helper.AssertSegmentConvDuration(new TimeSpan(0, 1, 23), convSum);
// Assert segment type and disposition
            Helper.AssertSegmentType(CallType.Unknown, Disposition.DialingIn, convSum[0]);
            // Segment 1 covers only 15:36:48 to 15:36:49. That is the gap between the ET 3 event
            // that moves the call off 3001 and the ET 10 / ET 12 events for 3002.
            Helper.AssertSegmentType(CallType.Unknown, Disposition.Undetermined, convSum[1]);
            // Segment 2 has the same disposition as segment 0. Each starts at a queue: 3001 for
            // segment 0 and 3002 here.
            Helper.AssertSegmentType(CallType.Unknown, Disposition.DialingIn, convSum[2]);
            // Segment 3 begins with the ET 21 event that opens the second CId and ends at the ET
            // 46 bridge event.
            Helper.AssertSegmentType(CallType.Unknown, Disposition.Transferred, convSum[3]);
            // Segment 4 is the span between the ET 46 and ET 47 events, which carry the same
            // BridgeAId and BridgeBId.
            Helper.AssertSegmentType(CallType.Unknown, Disposition.Answered, convSum[4]);
            // The last segment starts and ends at 15:37:40, the time of the closing ET 1 events,
            // so it has no length.
            Helper.AssertSegmentType(CallType.Unknown, Disposition.Unknown, convSum[5]);
// Assert segment start and end fields
            Helper.AssertSegmentStartEnd(
                new DateTime(2018, 3, 21, 15, 36, 18),
                new DateTime(2018, 3, 21, 15, 36, 48),
                convSum[0]);
            // The bounds are whole seconds. For example, the ET 3 event at 19:36:48.177Z and the
            // ET 10 at 19:36:49.276 give 15:36:48 and 15:36:49 once shifted back four hours and
            // the fraction is dropped.
            Helper.AssertSegmentStartEnd(
                new DateTime(2018, 3, 21, 15, 36, 48),
                new DateTime(2018, 3, 21, 15, 36, 49),
                convSum[1]);
            // This segment starts where segment 1 ends, at 15:36:49. Each start below equals the
            // end of the segment before it.
            Helper.AssertSegmentStartEnd(
                new DateTime(2018, 3, 21, 15, 36, 49),
                new DateTime(2018, 3, 21, 15, 36, 51),
                convSum[2]);
            // The end, 15:36:58, lines up with the ET 46 event at 19:36:58.175.
            Helper.AssertSegmentStartEnd(
                new DateTime(2018, 3, 21, 15, 36, 51),
                new DateTime(2018, 3, 21, 15, 36, 58),
                convSum[3]);
            // This segment runs from 15:36:58 to 15:37:40, the widest span among the six.
            Helper.AssertSegmentStartEnd(
                new DateTime(2018, 3, 21, 15, 36, 58),
                new DateTime(2018, 3, 21, 15, 37, 40),
                convSum[4]);
            // Equal start and end at 15:37:40 mark this segment as zero-length, and the last
            // duration assertion checks 0 for it.
            Helper.AssertSegmentStartEnd(
                new DateTime(2018, 3, 21, 15, 37, 40),
                new DateTime(2018, 3, 21, 15, 37, 40),
                convSum[5]);
// Assert segment field duration
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 30), convSum[0]);
            // The duration is checked apart from the start and end bounds, so how bounds and
            // durations are computed is covered by separate assertions. Here it is 1 s for the
            // 15:36:48 to 15:36:49 span.
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 1), convSum[1]);
            // Segment 2 is expected to last 1 s.
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 1), convSum[2]);
            // Segment 3 is expected to last 8 s. It is the segment that contains the ET 21, ET 10
            // and ET 6 events on the second CId.
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 8), convSum[3]);
            // Segment 4 is expected to last 42 s. That matches 15:36:58 to 15:37:40 and the 41.941
            // s between the ET 46 and ET 47 events.
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 42), convSum[4]);
            // Segment 5 is expected to last 0 s, in line with its equal start and end times.
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 0), convSum[5]);
// Assert segment has no account code
            Helper.AssertSegmentAccountCode(Guid.Empty, null, convSum);
        }
    }
}
