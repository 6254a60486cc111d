/*
 * Replays a recorded stream of JSON call events for one inbound call and checks the conversation
 * summary built from them. In the stream, the call enters at endpoint 9913000, moves to queue
 * 3001, is offered to extension 4010, returns to the queue, and then reaches extension 4011, where
 * one event pairs the main call id with the 4011 leg id. The test first creates the configuration
 * the events point at: a media server, an endpoint, three agents each in their own group, three
 * queues and four account codes. It then injects the events through InjectConversationEvent and
 * reads them back with GetConversationSummary. The assertions fix eight linked segments with given
 * dispositions, bounds and durations, plus the conversation-wide start, end, duration, media, note
 * and account code.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;
using System;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class ConversationSummaryTests : GenericSipTestBase
    {
        #region Methods

        /// <summary>
        /// Runs as one NUnit test on GenericSipTestBase, in three phases: configuration calls,
        /// event injection, then assertions on the summary. This file holds no fields, so each
        /// value the test relies on is either a local here or lives in the base class.
        /// </summary>
        [Test]
        public void AcdCallWithRequeue()
        {
            // The returned PKey is reused by AssertSegmentMedia at the end. The server address
            // passed here is the same value that the call events carry in their OIP field.
            var media = CreateSipMediaServer(4, "10.47.32.159");
            // The number 9913000 is the DId of start, create and d1 to d14's predecessors d1 to
            // d12. So, in the events, the main call sits at this endpoint before its DId changes
            // to queue 3001 in d13.
            CreateEndPoint(media.PKey, "IVR", "9913000");

            // Extensions 4010, 4011 and 4012 reappear in the events both as sip URIs and as plain
            // ids. Only 4010 and 4011 are ever offered the call. Extension 4012 shows up only in
            // begin2, enqueue2 and t8.
            var a = CreateAgent(4, 4010, "4010", "Dana", "Holt");
            // a1's extension 4011 receives the second offer, d24, and the leg that is later
            // bridged to the main call in d35.
            var a1 = CreateAgent(4, 4011, "4011", "Sam", "Fischer");
            // a2 is placed in g3, whose queue 3003 no call event names. As a result, a2 takes part
            // only through its begin, enqueue and t8 events.
            var a2 = CreateAgent(4, 4012, "4012", "Bobby", "Orr");

            // The group GUIDs have to stay fixed because the enqueue events list them, lowercased,
            // in their GRP arrays. In addition, d17 and d24 carry g1's GUID as the DevicePkey of a
            // DT 9 entry whose Id is "001", the code given to g1 here.
            var g1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", a);
            // g2 is created with a1 only. Even so, enqueue1 for 4011 lists g1's GUID alongside
            // g2's, so in the events 4011 is also tied to group 001, and d24 offers the call to
            // 4011 under group 001.
            var g2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", a1);
            // g3's GUID appears only in enqueue2's GRP array. No offer event refers to it.
            var g3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", a2);

            // Of the three queues, only 3001 occurs in the events: as DId from d13 on, and as DT
            // 13 entries in d15, d19, ra1, e1 and d26. Queues 3002 and 3003 are created but never
            // named by an event.
            CreateQueue(media.PKey, "3001", "3001", "Q1", g1);
            CreateQueue(media.PKey, "3002", "3002", "Q2", g2);
            CreateQueue(media.PKey, "3003", "3003", "Q3", g3);

            // Four codes, "-1" through "3", are registered with the same flag. No injected event
            // has a field naming an account code, and the final assertion expects Guid.Empty and a
            // null code.
            CreateAccountCode("-1", "Non Compliant", true);
            CreateAccountCode("1", "Dog Meat", true);
            CreateAccountCode("2", "Fake News", true);
            CreateAccountCode("3", ": )", true);



            // begin, begin1 and begin2 share one shape: an empty GCId, CId and FSCId, with DId and
            // DPkey naming one agent extension and its device key. Each begin is injected just
            // before the enqueue event for the same extension.
            const string begin = @"{""T"":""2018-03-22T13:08:24.5914005Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4010@10.47.32.159"",""DPkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""},""FSCId"":"""",""SS"":3}";

            // enqueue repeats begin's device fields and adds two things: a DIds entry for 4010 and
            // a GRP array. That array holds one GUID, g1's, the group created for a.
            const string enqueue = @"{""T"":""2018-03-22T13:08:24.5914005Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4010@10.47.32.159"",""DPkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""},""DIds"":[{""DT"":3,""Id"":""4010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""}],""FSCId"":"""",""SS"":3,""GRP"":[""3901a951-763e-405c-a2c9-066e898ad53b""]}";

            // begin1 has the same layout as begin, for extension 4011 with its own device key
            // e78f166a…. That key is used again by every later 4011 event, including the native
            // ones.
            const string begin1 = @"{""T"":""2018-03-22T13:08:24.5914005Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4011@10.47.32.159"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""FSCId"":"""",""SS"":3}";

            // enqueue1 is the only enqueue whose GRP array has two entries: g2's GUID first, then
            // g1's. This is the link that lets the later d24 offer reach 4011 through group 001.
            const string enqueue1 = @"{""T"":""2018-03-22T13:08:24.5914005Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4011@10.47.32.159"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""DIds"":[{""DT"":3,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""}],""FSCId"":"""",""SS"":3,""GRP"":[""a84e88da-5411-47da-b6a0-2bd4957da2c9"",""3901a951-763e-405c-a2c9-066e898ad53b""]}";

            // begin2 announces extension 4012 with key b42428ae…. The same key returns only in
            // enqueue2 and t8.
            const string begin2 = @"{""T"":""2018-03-22T13:08:24.5914005Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4012@10.47.32.159"",""DPkey"":""b42428ae-6698-4769-a87b-18a55fddbcc3""},""FSCId"":"""",""SS"":3}";

            // enqueue2's GRP array lists only g3's GUID. No event of the main call names 4012 or
            // g3.
            const string enqueue2 = @"{""T"":""2018-03-22T13:08:24.5914005Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4012@10.47.32.159"",""DPkey"":""b42428ae-6698-4769-a87b-18a55fddbcc3""},""DIds"":[{""DT"":3,""Id"":""4012"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""b42428ae-6698-4769-a87b-18a55fddbcc3""}],""FSCId"":"""",""SS"":3,""GRP"":[""7a924ef8-da84-4974-9056-ca1be2bd57b1""]}";

            // i1 and every later i-event use one fresh GUID for GCId, CId, DId, the DIds Id and
            // the TicketId inside the CallDetail XML. That GUID occurs nowhere else in the test.
            // The i-events are spaced about five seconds apart, for example i1 at 13:08:27.10 and
            // i2 at 13:08:32.12, and they interleave with the call's own events.
            const string i1 = @"{""T"":""2018-03-22T13:08:27.1004855Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""161e0d9c-043c-4666-a40f-eae1e10ae1ff""},""CId"":{""CId"":""161e0d9c-043c-4666-a40f-eae1e10ae1ff"",""DId"":""161e0d9c-043c-4666-a40f-eae1e10ae1ff""},""DIds"":[{""DT"":3,""Id"":""161e0d9c-043c-4666-a40f-eae1e10ae1ff"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>161e0d9c-043c-4666-a40f-eae1e10ae1ff</TicketId>""}],""SS"":3}";
            // i2 to i5 continue the five-second spacing up to 13:08:47.18. All of them come before
            // start at 13:08:51.336.
            const string i2 = @"{""T"":""2018-03-22T13:08:32.1195307Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""6e05fbd5-81ab-4097-8847-fbfc30269c38""},""CId"":{""CId"":""6e05fbd5-81ab-4097-8847-fbfc30269c38"",""DId"":""6e05fbd5-81ab-4097-8847-fbfc30269c38""},""DIds"":[{""DT"":3,""Id"":""6e05fbd5-81ab-4097-8847-fbfc30269c38"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>6e05fbd5-81ab-4097-8847-fbfc30269c38</TicketId>""}],""SS"":3}";
            const string i3 = @"{""T"":""2018-03-22T13:08:37.1386704Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""c1a2fa6c-ef2b-4e67-8336-44c9f5602c70""},""CId"":{""CId"":""c1a2fa6c-ef2b-4e67-8336-44c9f5602c70"",""DId"":""c1a2fa6c-ef2b-4e67-8336-44c9f5602c70""},""DIds"":[{""DT"":3,""Id"":""c1a2fa6c-ef2b-4e67-8336-44c9f5602c70"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>c1a2fa6c-ef2b-4e67-8336-44c9f5602c70</TicketId>""}],""SS"":3}";
            const string i4 = @"{""T"":""2018-03-22T13:08:42.1586574Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""2f18d42b-1266-44e3-ba38-a9de736ba2ac""},""CId"":{""CId"":""2f18d42b-1266-44e3-ba38-a9de736ba2ac"",""DId"":""2f18d42b-1266-44e3-ba38-a9de736ba2ac""},""DIds"":[{""DT"":3,""Id"":""2f18d42b-1266-44e3-ba38-a9de736ba2ac"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>2f18d42b-1266-44e3-ba38-a9de736ba2ac</TicketId>""}],""SS"":3}";
            const string i5 = @"{""T"":""2018-03-22T13:08:47.1777216Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""483a468a-1b0b-4a11-a188-800c641a050b""},""CId"":{""CId"":""483a468a-1b0b-4a11-a188-800c641a050b"",""DId"":""483a468a-1b0b-4a11-a188-800c641a050b""},""DIds"":[{""DT"":3,""Id"":""483a468a-1b0b-4a11-a188-800c641a050b"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>483a468a-1b0b-4a11-a188-800c641a050b</TicketId>""}],""SS"":3}";

            // start opens the main call. Its GCId and CId, d932…, is the id that each later call
            // event keeps in CLD.GCId, including the agent legs that switch CId. The asserted
            // conversation start, 09:08:51, is this event's clock time 13:08:51.336 minus four
            // hours, in whole seconds.
            const string start = @"{""T"":""2018-03-22T13:08:51.336"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":1,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131""}";
            // create carries the same ids, DIds and time as start. It differs in ET and DS (3
            // instead of 1), and its DT 15 entry gains the main call id as DeviceCallid.
            const string create = @"{""T"":""2018-03-22T13:08:51.336"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131""}";

            // d1 repeats create's device list and DS 3 under Cause 77, at the same 51.336 time as
            // start and create.
            const string d1 = @"{""T"":""2018-03-22T13:08:51.336"",""Cause"":77,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131""}";
            // d2 to d10 each add one CallDetail item to the main call at 9913000. In turn they
            // name GlobalCallId, PFANI, ANI, PhoneNumber, PFDNIS, DNIS, TicketId, PFCALLERNAME and
            // CallerName. Every value is either the main call id or a number or caller id already
            // present in start.
            const string d2 = @"{""T"":""2018-03-22T13:08:51.442775Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>d932b485-f604-4afe-ad61-7aac3442488b</GlobalCallId>""}],""SS"":3}";
            const string d3 = @"{""T"":""2018-03-22T13:08:51.4437776Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFANI>8000</PFANI>""}],""SS"":3}";
            const string d4 = @"{""T"":""2018-03-22T13:08:51.4437776Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ANI>8000</ANI>""}],""SS"":3}";
            const string d5 = @"{""T"":""2018-03-22T13:08:51.4447773Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PhoneNumber>8000</PhoneNumber>""}],""SS"":3}";
            const string d6 = @"{""T"":""2018-03-22T13:08:51.4447773Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFDNIS>9913000</PFDNIS>""}],""SS"":3}";
            const string d7 = @"{""T"":""2018-03-22T13:08:51.4457777Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><DNIS>9913000</DNIS>""}],""SS"":3}";
            // d8's TicketId is the main call id. This matches how each i-event uses its own GCId
            // as its TicketId.
            const string d8 = @"{""T"":""2018-03-22T13:08:51.4457777Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>d932b485-f604-4afe-ad61-7aac3442488b</TicketId>""}],""SS"":3}";
            const string d9 = @"{""T"":""2018-03-22T13:08:51.4457777Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>Max Power</PFCALLERNAME>""}],""SS"":3}";
            const string d10 = @"{""T"":""2018-03-22T13:08:51.4467775Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>Max Power</CallerName>""}],""SS"":3}";
            // d11 and d12 come 120 ms after start (51.456 against 51.336), still at 9913000. d12
            // differs from d11 in ET 6, Cause 77 and DS 16.
            const string d11 = @"{""T"":""2018-03-22T13:08:51.456"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131""}";
            const string d12 = @"{""T"":""2018-03-22T13:08:51.456"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":16,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131""}";
            // d13 is the first event whose DId is queue 3001, with a new DPkey 9c1739d0…. It also
            // adds SiteId, which every later full call record carries.
            const string d13 = @"{""T"":""2018-03-22T13:08:51.616"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""3001"",""DPkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131"",""SiteId"":""e4df388a-ee5c-449b-8c3e-5e098440c446""}";
            // d14 also replaces the DT 5 entry's Id and key with 3001's and sets IsACD to true, at
            // the same 51.616 time as d13.
            const string d14 = @"{""T"":""2018-03-22T13:08:51.616"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""3001"",""DPkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""""},{""DT"":5,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DevicePkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b""},{""DT"":9,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131"",""SiteId"":""e4df388a-ee5c-449b-8c3e-5e098440c446""}";



            // acdCallResolve and acdCallCanceled have identical time, ids and DIds and differ only
            // in ET (42 and 43). Both still name 9913000 as DId, although d13 and d14 before them
            // already name 3001.
            const string acdCallResolve = @"{""T"":""2018-03-22T13:08:51.866Z"",""ET"":42,""Cause"":120,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""CD"":1,""FSCId"":"""",""SS"":3}";
            const string acdCallCanceled = @"{""T"":""2018-03-22T13:08:51.866Z"",""ET"":43,""Cause"":120,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""9913000"",""DPkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""},""DIds"":[{""DT"":3,""Id"":""9913000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7e5daa6c-a753-4e7e-91c5-45b42cc65719""}],""CD"":1,""FSCId"":"""",""SS"":3}";



            // d15 is the first event whose FSCId equals the main call id. Its two DT 13 entries
            // are the same queue 3001 record. It opens the time range, 13:08:52, of the first
            // asserted segment.
            const string d15 = @"{""T"":""2018-03-22T13:08:52.117Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""3001"",""DPkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""},""DIds"":[{""DT"":13,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""},{""DT"":13,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""}],""FSCId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""SS"":3}";
            // i6 follows the same pattern as the earlier i-events. It is injected between d15 and
            // d17 because its time, 52.195, lies between theirs.
            const string i6 = @"{""T"":""2018-03-22T13:08:52.1947872Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d1677add-3cf0-4487-b733-ad9a50234db1""},""CId"":{""CId"":""d1677add-3cf0-4487-b733-ad9a50234db1"",""DId"":""d1677add-3cf0-4487-b733-ad9a50234db1""},""DIds"":[{""DT"":3,""Id"":""d1677add-3cf0-4487-b733-ad9a50234db1"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>d1677add-3cf0-4487-b733-ad9a50234db1</TicketId>""}],""SS"":3}";
            // d17 points the call at extension 4010: its DId and DPkey are 4010's sip URI and key,
            // and its DT 9 entry is group 001 with g1's GUID. Together with d19 it falls in
            // summary[0]'s asserted window, 09:08:52 to 09:08:53.
            const string d17 = @"{""T"":""2018-03-22T13:08:52.9477872Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""sip:4010@10.47.32.159"",""DPkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""},""DIds"":[{""DT"":9,""Id"":""001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3901a951-763e-405c-a2c9-066e898ad53b""},{""DT"":4,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""SS"":3}";
            // d19 pairs queue 3001 as DT 13 with 4010 as DT 5, under the main id.
            const string d19 = @"{""T"":""2018-03-22T13:08:53.1987872Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""3001"",""DPkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""},""DIds"":[{""DT"":13,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""},{""DT"":5,""Id"":""4010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""}],""FSCId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""SS"":3}";
            // d21 begins a separate leg for 4010. Its CId becomes 445ac466…, DId is 8000 and CD is
            // 2, while CLD.GCId stays the main id, so the leg remains under the same conversation
            // id.
            const string d21 = @"{""T"":""2018-03-22T13:08:53.716"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""445ac466-1533-4444-a5f1-f120fe523a7a"",""DId"":""8000""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b""},{""DT"":5,""Id"":""4010"",""CLID"":""Outbound Call"",""DeviceCallid"":""445ac466-1533-4444-a5f1-f120fe523a7a"",""DevicePkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4010"",""CLID"":""Outbound Call"",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DevicePkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131"",""SiteId"":""e4df388a-ee5c-449b-8c3e-5e098440c446""}";
            // d23 repeats d21's ids with DS 3 and a different CLID on the DT 5 and DT 9 entries.
            // Its time, 53.896, is inside summary[1]'s window.
            const string d23 = @"{""T"":""2018-03-22T13:08:53.896"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""445ac466-1533-4444-a5f1-f120fe523a7a"",""DId"":""8000""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b""},{""DT"":5,""Id"":""4010"",""CLID"":""Dana Holt"",""DeviceCallid"":""445ac466-1533-4444-a5f1-f120fe523a7a"",""DevicePkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4010"",""CLID"":""Dana Holt"",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DevicePkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131"",""SiteId"":""e4df388a-ee5c-449b-8c3e-5e098440c446""}";
            // create1 is an IsNative event that uses the number 30517 for every call id and gives
            // its time with a -04:00 offset. Converted, 09:08:53.882-04:00 is 13:08:53.882, which
            // is 14 ms before d23 even though it is injected after it. It shares 4010's DPkey and
            // the 8000 DT 4 entry with the other 4010 events.
            const string create1 = @"{""IsNative"":true,""T"":""2018-03-22T09:08:53.8818849-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""30517""},""CId"":{""CId"":""30517"",""DId"":""4010"",""DPkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""},""DIds"":[{""DT"":5,""Id"":""4010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""},{""DT"":3,""Id"":""4010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""},{""DT"":4,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""30517"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";

            // i7 to i12 keep the five-second spacing through the time the 4010 leg is open, from
            // 13:08:57.22 to 13:09:22.32.
            const string i7 = @"{""T"":""2018-03-22T13:08:57.2158512Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""fa3d9001-19d2-4881-ba89-076e13c9e042""},""CId"":{""CId"":""fa3d9001-19d2-4881-ba89-076e13c9e042"",""DId"":""fa3d9001-19d2-4881-ba89-076e13c9e042""},""DIds"":[{""DT"":3,""Id"":""fa3d9001-19d2-4881-ba89-076e13c9e042"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>fa3d9001-19d2-4881-ba89-076e13c9e042</TicketId>""}],""SS"":3}";
            const string i8 = @"{""T"":""2018-03-22T13:09:02.2419147Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""e19bf72c-497b-4c8e-845e-1a6685bc9752""},""CId"":{""CId"":""e19bf72c-497b-4c8e-845e-1a6685bc9752"",""DId"":""e19bf72c-497b-4c8e-845e-1a6685bc9752""},""DIds"":[{""DT"":3,""Id"":""e19bf72c-497b-4c8e-845e-1a6685bc9752"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>e19bf72c-497b-4c8e-845e-1a6685bc9752</TicketId>""}],""SS"":3}";
            const string i9 = @"{""T"":""2018-03-22T13:09:07.262039Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""ef6d2211-d6f9-4072-9c11-0217c5357cf9""},""CId"":{""CId"":""ef6d2211-d6f9-4072-9c11-0217c5357cf9"",""DId"":""ef6d2211-d6f9-4072-9c11-0217c5357cf9""},""DIds"":[{""DT"":3,""Id"":""ef6d2211-d6f9-4072-9c11-0217c5357cf9"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>ef6d2211-d6f9-4072-9c11-0217c5357cf9</TicketId>""}],""SS"":3}";
            const string i10 = @"{""T"":""2018-03-22T13:09:12.2821206Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""e1432c7b-6b1b-4f1c-a278-8b70b5606c9d""},""CId"":{""CId"":""e1432c7b-6b1b-4f1c-a278-8b70b5606c9d"",""DId"":""e1432c7b-6b1b-4f1c-a278-8b70b5606c9d""},""DIds"":[{""DT"":3,""Id"":""e1432c7b-6b1b-4f1c-a278-8b70b5606c9d"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>e1432c7b-6b1b-4f1c-a278-8b70b5606c9d</TicketId>""}],""SS"":3}";
            const string i11 = @"{""T"":""2018-03-22T13:09:17.3021683Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""3067f5e2-c52a-40d2-8dd9-001119cab51e""},""CId"":{""CId"":""3067f5e2-c52a-40d2-8dd9-001119cab51e"",""DId"":""3067f5e2-c52a-40d2-8dd9-001119cab51e""},""DIds"":[{""DT"":3,""Id"":""3067f5e2-c52a-40d2-8dd9-001119cab51e"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>3067f5e2-c52a-40d2-8dd9-001119cab51e</TicketId>""}],""SS"":3}";
            const string i12 = @"{""T"":""2018-03-22T13:09:22.3222056Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""2af13945-eccf-4647-8112-0aa018877a53""},""CId"":{""CId"":""2af13945-eccf-4647-8112-0aa018877a53"",""DId"":""2af13945-eccf-4647-8112-0aa018877a53""},""DIds"":[{""DT"":3,""Id"":""2af13945-eccf-4647-8112-0aa018877a53"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>2af13945-eccf-4647-8112-0aa018877a53</TicketId>""}],""SS"":3}";

            // t1, ra1 and e1 share the time 13:09:23.075, which matches the asserted end of
            // summary[1] and start of summary[2] at 09:09:23. t1 and e1 use the 4010 leg id
            // 445ac466… as their GCId, not the main id.
            const string t1 = @"{""T"":""2018-03-22T13:09:23.0752056Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""445ac466-1533-4444-a5f1-f120fe523a7a""},""CId"":{""CId"":""445ac466-1533-4444-a5f1-f120fe523a7a"",""DId"":""sip:4010@10.47.32.159"",""DPkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""},""FSCId"":"""",""SS"":3}";
            // ra1 has d15's layout for queue 3001, with Cause 99 instead of 77, under the main
            // GCId and FSCId.
            const string ra1 = @"{""T"":""2018-03-22T13:09:23.0752056Z"",""ET"":12,""Cause"":99,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""3001"",""DPkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""},""DIds"":[{""DT"":13,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""},{""DT"":13,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""}],""FSCId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""SS"":3}";
            // e1 lists both 4010 (DT 3) and 3001 (DT 13) in its DIds. It is the only event
            // carrying a UD field.
            const string e1 = @"{""T"":""2018-03-22T13:09:23.0752056Z"",""ET"":1,""Cause"":14,""CLD"":{""GCId"":""445ac466-1533-4444-a5f1-f120fe523a7a""},""CId"":{""CId"":""445ac466-1533-4444-a5f1-f120fe523a7a"",""DId"":""sip:4010@10.47.32.159"",""DPkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""},""DIds"":[{""DT"":3,""Id"":""4010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""},{""DT"":13,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""}],""FSCId"":"""",""UD"":""120"",""SS"":3}";
            // t2 uses create1's native ids, 30517. Its time, 09:09:23.197-04:00, converts to about
            // 122 ms after t1. Its DT 2 entry names 4010.
            const string t2 = @"{""IsNative"":true,""T"":""2018-03-22T09:09:23.1972166-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""30517""},""CId"":{""CId"":""30517"",""DId"":""4010"",""DPkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""},""DIds"":[{""DT"":5,""Id"":""4010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""},{""DT"":2,""Id"":""4010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""}],""FSCId"":""30517"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";


            // d24 and d26 repeat d17 and d19 for extension 4011, again with group 001 and g1's
            // GUID. Their times, 23.700 and 23.951, sit inside summary[3]'s window, 09:09:23 to
            // 09:09:24.
            const string d24 = @"{""T"":""2018-03-22T13:09:23.7002166Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""sip:4011@10.47.32.159"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""DIds"":[{""DT"":9,""Id"":""001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3901a951-763e-405c-a2c9-066e898ad53b""},{""DT"":4,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""SS"":3}";
            // d26 pairs 3001 with 4011 exactly as d19 paired 3001 with 4010.
            const string d26 = @"{""T"":""2018-03-22T13:09:23.9512166Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DId"":""3001"",""DPkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""},""DIds"":[{""DT"":13,""Id"":""3001"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""9c1739d0-49ac-46da-9aeb-0be71279730a""},{""DT"":5,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""}],""FSCId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""SS"":3}";
            // d31 and d32 open the 4011 leg 8c743318… the same way d21 and d23 opened the 4010
            // leg: DId 8000, CD 2, and CLD.GCId still the main id. d31 at 24.555 matches the start
            // of summary[5].
            const string d31 = @"{""T"":""2018-03-22T13:09:24.555"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""8c743318-9651-4044-bd06-dc74001210d1"",""DId"":""8000""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b""},{""DT"":5,""Id"":""4011"",""CLID"":""Outbound Call"",""DeviceCallid"":""8c743318-9651-4044-bd06-dc74001210d1"",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4011"",""CLID"":""Outbound Call"",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131"",""SiteId"":""e4df388a-ee5c-449b-8c3e-5e098440c446""}";
            // As in d23, the CLID on the DT 5 and DT 9 entries changes from d31 to d32 while the
            // ids stay the same.
            const string d32 = @"{""T"":""2018-03-22T13:09:24.696"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""8c743318-9651-4044-bd06-dc74001210d1"",""DId"":""8000""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b""},{""DT"":5,""Id"":""4011"",""CLID"":""Dana2 Holt"",""DeviceCallid"":""8c743318-9651-4044-bd06-dc74001210d1"",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4011"",""CLID"":""Dana2 Holt"",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131"",""SiteId"":""e4df388a-ee5c-449b-8c3e-5e098440c446""}";
            // create2 mirrors create1 for 4011 with native id 30518. Its time, 09:09:24.712-04:00,
            // converts to 13:09:24.712, just after d32 at 24.696.
            const string create2 = @"{""IsNative"":true,""T"":""2018-03-22T09:09:24.7122794-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""30518""},""CId"":{""CId"":""30518"",""DId"":""4011"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""DIds"":[{""DT"":5,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":3,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":4,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""30518"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";



            // i13 is the only i-event declared and injected between the 4011 leg opening and the
            // bridge events.
            const string i13 = @"{""T"":""2018-03-22T13:09:27.3432675Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""1254b9c3-fbbc-41cb-a9dc-2f843945c351""},""CId"":{""CId"":""1254b9c3-fbbc-41cb-a9dc-2f843945c351"",""DId"":""1254b9c3-fbbc-41cb-a9dc-2f843945c351""},""DIds"":[{""DT"":3,""Id"":""1254b9c3-fbbc-41cb-a9dc-2f843945c351"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>1254b9c3-fbbc-41cb-a9dc-2f843945c351</TicketId>""}],""SS"":3}";





            // d33 on the 4011 leg carries the same ET 6, Cause 77 and DS 16 that d12 carried on
            // the endpoint call. Its time, 31.895, matches the asserted end of summary[5] at
            // 09:09:31.
            const string d33 = @"{""T"":""2018-03-22T13:09:31.895"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""8c743318-9651-4044-bd06-dc74001210d1"",""DId"":""8000""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b""},{""DT"":5,""Id"":""4011"",""CLID"":""Dana2 Holt"",""DeviceCallid"":""8c743318-9651-4044-bd06-dc74001210d1"",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4011"",""CLID"":""Dana2 Holt"",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b"",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131"",""SiteId"":""e4df388a-ee5c-449b-8c3e-5e098440c446""}";
            // d35 is the first event with BridgeAId and BridgeBId, pairing the main id d932… with
            // the 4011 leg id 8c74…. Its DId is 4011, and CD returns to 1. At 31.915 it opens
            // summary[6]'s window.
            const string d35 = @"{""T"":""2018-03-22T13:09:31.915"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""8c743318-9651-4044-bd06-dc74001210d1"",""DId"":""4011"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b""},{""DT"":5,""Id"":""4011"",""CLID"":""Dana2 Holt"",""DeviceCallid"":""8c743318-9651-4044-bd06-dc74001210d1"",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b""},{""DT"":9,""Id"":""4011"",""CLID"":""Dana2 Holt"",""DeviceCallid"":""8c743318-9651-4044-bd06-dc74001210d1"",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""BridgeBId"":""8c743318-9651-4044-bd06-dc74001210d1"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131"",""SiteId"":""e4df388a-ee5c-449b-8c3e-5e098440c446""}";
            // ra2 is the native event for 30518. At 09:09:31.987-04:00 it falls 72 ms after d35,
            // and it lists 4011 as both DT 9 and DT 5.
            const string ra2 = @"{""IsNative"":true,""T"":""2018-03-22T09:09:31.9873133-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""30518""},""CId"":{""CId"":""30518"",""DId"":""4011"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""DIds"":[{""DT"":9,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":5,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":4,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""30518"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            // Despite its name, d36 has the i-event layout: one GUID used throughout and a
            // TicketId, 97f5e26c…, that no other event shares.
            const string d36 = @"{""T"":""2018-03-22T13:09:32.3603572Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""97f5e26c-7976-48c5-bc12-b6c094fab1d7""},""CId"":{""CId"":""97f5e26c-7976-48c5-bc12-b6c094fab1d7"",""DId"":""97f5e26c-7976-48c5-bc12-b6c094fab1d7""},""DIds"":[{""DT"":3,""Id"":""97f5e26c-7976-48c5-bc12-b6c094fab1d7"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>97f5e26c-7976-48c5-bc12-b6c094fab1d7</TicketId>""}],""SS"":3}";
            // i14 to i21 continue at five-second steps while the bridged 4011 leg is open, up to
            // 13:10:12.52.
            const string i14 = @"{""T"":""2018-03-22T13:09:37.3804077Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""62ccfcab-2a13-4cbd-ac56-2c9c83a779de""},""CId"":{""CId"":""62ccfcab-2a13-4cbd-ac56-2c9c83a779de"",""DId"":""62ccfcab-2a13-4cbd-ac56-2c9c83a779de""},""DIds"":[{""DT"":3,""Id"":""62ccfcab-2a13-4cbd-ac56-2c9c83a779de"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>62ccfcab-2a13-4cbd-ac56-2c9c83a779de</TicketId>""}],""SS"":3}";
            const string i15 = @"{""T"":""2018-03-22T13:09:42.4004285Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d56a556d-d32c-4162-aaf6-c5ee55c915ca""},""CId"":{""CId"":""d56a556d-d32c-4162-aaf6-c5ee55c915ca"",""DId"":""d56a556d-d32c-4162-aaf6-c5ee55c915ca""},""DIds"":[{""DT"":3,""Id"":""d56a556d-d32c-4162-aaf6-c5ee55c915ca"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>d56a556d-d32c-4162-aaf6-c5ee55c915ca</TicketId>""}],""SS"":3}";
            const string i16 = @"{""T"":""2018-03-22T13:09:47.4194965Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""f322b4ed-4d81-4676-b033-9618391f992f""},""CId"":{""CId"":""f322b4ed-4d81-4676-b033-9618391f992f"",""DId"":""f322b4ed-4d81-4676-b033-9618391f992f""},""DIds"":[{""DT"":3,""Id"":""f322b4ed-4d81-4676-b033-9618391f992f"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>f322b4ed-4d81-4676-b033-9618391f992f</TicketId>""}],""SS"":3}";
            const string i17 = @"{""T"":""2018-03-22T13:09:52.4386349Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""1e2cef24-c2cd-4414-986c-8eaca736c209""},""CId"":{""CId"":""1e2cef24-c2cd-4414-986c-8eaca736c209"",""DId"":""1e2cef24-c2cd-4414-986c-8eaca736c209""},""DIds"":[{""DT"":3,""Id"":""1e2cef24-c2cd-4414-986c-8eaca736c209"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>1e2cef24-c2cd-4414-986c-8eaca736c209</TicketId>""}],""SS"":3}";
            const string i18 = @"{""T"":""2018-03-22T13:09:57.4586647Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""5cfc43a3-ebcd-48af-b68b-683769b544ba""},""CId"":{""CId"":""5cfc43a3-ebcd-48af-b68b-683769b544ba"",""DId"":""5cfc43a3-ebcd-48af-b68b-683769b544ba""},""DIds"":[{""DT"":3,""Id"":""5cfc43a3-ebcd-48af-b68b-683769b544ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>5cfc43a3-ebcd-48af-b68b-683769b544ba</TicketId>""}],""SS"":3}";
            const string i19 = @"{""T"":""2018-03-22T13:10:02.4786853Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""bced6426-4be8-4d7c-86e9-787517f3929b""},""CId"":{""CId"":""bced6426-4be8-4d7c-86e9-787517f3929b"",""DId"":""bced6426-4be8-4d7c-86e9-787517f3929b""},""DIds"":[{""DT"":3,""Id"":""bced6426-4be8-4d7c-86e9-787517f3929b"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>bced6426-4be8-4d7c-86e9-787517f3929b</TicketId>""}],""SS"":3}";
            const string i20 = @"{""T"":""2018-03-22T13:10:07.4977504Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""d38c1c83-b66b-4728-b39b-6b2bad594597""},""CId"":{""CId"":""d38c1c83-b66b-4728-b39b-6b2bad594597"",""DId"":""d38c1c83-b66b-4728-b39b-6b2bad594597""},""DIds"":[{""DT"":3,""Id"":""d38c1c83-b66b-4728-b39b-6b2bad594597"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>d38c1c83-b66b-4728-b39b-6b2bad594597</TicketId>""}],""SS"":3}";
            const string i21 = @"{""T"":""2018-03-22T13:10:12.5178751Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""72920bec-b44a-44a2-b2e3-e20188a4f5ae""},""CId"":{""CId"":""72920bec-b44a-44a2-b2e3-e20188a4f5ae"",""DId"":""72920bec-b44a-44a2-b2e3-e20188a4f5ae""},""DIds"":[{""DT"":3,""Id"":""72920bec-b44a-44a2-b2e3-e20188a4f5ae"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>72920bec-b44a-44a2-b2e3-e20188a4f5ae</TicketId>""}],""SS"":3}";
            // d37 repeats d35's bridge ids with DS 5 at 13:10:15.156. Minus four hours and in
            // whole seconds, this is both the asserted end of summary[6] and the conversation end,
            // 09:10:15.
            const string d37 = @"{""T"":""2018-03-22T13:10:15.156"",""ET"":47,""Cause"":120,""CLD"":{""GCId"":""d932b485-f604-4afe-ad61-7aac3442488b""},""CId"":{""CId"":""8c743318-9651-4044-bd06-dc74001210d1"",""DId"":""4011"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""DIds"":[{""DT"":4,""Id"":""8000"",""CLID"":""Max Power"",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b""},{""DT"":5,""Id"":""4011"",""CLID"":""Dana2 Holt"",""DeviceCallid"":""8c743318-9651-4044-bd06-dc74001210d1"",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":15,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""d932b485-f604-4afe-ad61-7aac3442488b""},{""DT"":9,""Id"":""4011"",""CLID"":""Dana2 Holt"",""DeviceCallid"":""8c743318-9651-4044-bd06-dc74001210d1"",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""d932b485-f604-4afe-ad61-7aac3442488b"",""BridgeBId"":""8c743318-9651-4044-bd06-dc74001210d1"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.47.22.131"",""SiteId"":""e4df388a-ee5c-449b-8c3e-5e098440c446""}";
            // t3 uses the 4011 leg id 8c74… as GCId, CId and FSCId, just as t1 used the 4010 leg
            // id, but with a non-empty FSCId.
            const string t3 = @"{""T"":""2018-03-22T13:10:15.407Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""8c743318-9651-4044-bd06-dc74001210d1""},""CId"":{""CId"":""8c743318-9651-4044-bd06-dc74001210d1"",""DId"":""sip:4011@10.47.32.159"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""FSCId"":""8c743318-9651-4044-bd06-dc74001210d1"",""SS"":3}";
            // t4 and t5 share a time and the 30518 ids and differ only in the DT 2 entry's Id
            // (8000 against 4011). Converted to 13:10:15.336, they are about 71 ms earlier than t3
            // at 15.407, yet they are injected after it, so injection order is not strict time
            // order.
            const string t4 = @"{""IsNative"":true,""T"":""2018-03-22T09:10:15.3358521-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""30518""},""CId"":{""CId"":""30518"",""DId"":""4011"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""DIds"":[{""DT"":5,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":2,""Id"":""8000"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""30518"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";
            const string t5 = @"{""IsNative"":true,""T"":""2018-03-22T09:10:15.3358521-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""30518""},""CId"":{""CId"":""30518"",""DId"":""4011"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""DIds"":[{""DT"":5,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},{""DT"":2,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""}],""FSCId"":""30518"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}";


            // i22 to i24 fall after the conversation's asserted end. They are unrelated to the
            // main id, like every i-event.
            const string i22 = @"{""T"":""2018-03-22T13:10:17.537882Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""1bd72b2b-93e0-40c1-b6f1-a0e3f0d902f9""},""CId"":{""CId"":""1bd72b2b-93e0-40c1-b6f1-a0e3f0d902f9"",""DId"":""1bd72b2b-93e0-40c1-b6f1-a0e3f0d902f9""},""DIds"":[{""DT"":3,""Id"":""1bd72b2b-93e0-40c1-b6f1-a0e3f0d902f9"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>1bd72b2b-93e0-40c1-b6f1-a0e3f0d902f9</TicketId>""}],""SS"":3}";
            const string i23 = @"{""T"":""2018-03-22T13:10:22.5629436Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""0cbfdbbb-a91c-4aa1-9a4e-e67b0365a242""},""CId"":{""CId"":""0cbfdbbb-a91c-4aa1-9a4e-e67b0365a242"",""DId"":""0cbfdbbb-a91c-4aa1-9a4e-e67b0365a242""},""DIds"":[{""DT"":3,""Id"":""0cbfdbbb-a91c-4aa1-9a4e-e67b0365a242"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>0cbfdbbb-a91c-4aa1-9a4e-e67b0365a242</TicketId>""}],""SS"":3}";
            const string i24 = @"{""T"":""2018-03-22T13:10:27.5790841Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""2a957741-d896-40ca-a965-7e12b15f49f7""},""CId"":{""CId"":""2a957741-d896-40ca-a965-7e12b15f49f7"",""DId"":""2a957741-d896-40ca-a965-7e12b15f49f7""},""DIds"":[{""DT"":3,""Id"":""2a957741-d896-40ca-a965-7e12b15f49f7"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>2a957741-d896-40ca-a965-7e12b15f49f7</TicketId>""}],""SS"":3}";
            // t6, t7 and t8 have begin, begin1 and begin2's layout with a different ET and one
            // DIds entry each, one per agent extension. All three share the time 13:10:28.081,
            // after the asserted conversation end.
            const string t6 = @"{""T"":""2018-03-22T13:10:28.0810841Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4010@10.47.32.159"",""DPkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""},""DIds"":[{""DT"":3,""Id"":""4010"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""127b0e7b-c0aa-489d-863a-dc156ff71a61""}],""FSCId"":"""",""SS"":3}";
            const string t7 = @"{""T"":""2018-03-22T13:10:28.0810841Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4011@10.47.32.159"",""DPkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""},""DIds"":[{""DT"":3,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e78f166a-2965-42d0-83e2-1cd847782b50""}],""FSCId"":"""",""SS"":3}";
            const string t8 = @"{""T"":""2018-03-22T13:10:28.0810841Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4012@10.47.32.159"",""DPkey"":""b42428ae-6698-4769-a87b-18a55fddbcc3""},""DIds"":[{""DT"":3,""Id"":""4012"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""b42428ae-6698-4769-a87b-18a55fddbcc3""}],""FSCId"":"""",""SS"":3}";
            // The final i-events, i25 to i30, run to 13:10:52.68. No i26 is declared or injected.
            const string i25 = @"{""T"":""2018-03-22T13:10:32.5980802Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""dcf97c0d-05e5-495e-9d11-7003bb832007""},""CId"":{""CId"":""dcf97c0d-05e5-495e-9d11-7003bb832007"",""DId"":""dcf97c0d-05e5-495e-9d11-7003bb832007""},""DIds"":[{""DT"":3,""Id"":""dcf97c0d-05e5-495e-9d11-7003bb832007"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>dcf97c0d-05e5-495e-9d11-7003bb832007</TicketId>""}],""SS"":3}";
            const string i27 = @"{""T"":""2018-03-22T13:10:37.6181361Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""04e1abf0-58ed-468d-add4-a30a4156441c""},""CId"":{""CId"":""04e1abf0-58ed-468d-add4-a30a4156441c"",""DId"":""04e1abf0-58ed-468d-add4-a30a4156441c""},""DIds"":[{""DT"":3,""Id"":""04e1abf0-58ed-468d-add4-a30a4156441c"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>04e1abf0-58ed-468d-add4-a30a4156441c</TicketId>""}],""SS"":3}";
            const string i28 = @"{""T"":""2018-03-22T13:10:42.6372006Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""b9fb044e-9ab9-4488-8895-f3fb347774da""},""CId"":{""CId"":""b9fb044e-9ab9-4488-8895-f3fb347774da"",""DId"":""b9fb044e-9ab9-4488-8895-f3fb347774da""},""DIds"":[{""DT"":3,""Id"":""b9fb044e-9ab9-4488-8895-f3fb347774da"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>b9fb044e-9ab9-4488-8895-f3fb347774da</TicketId>""}],""SS"":3}";
            const string i29 = @"{""T"":""2018-03-22T13:10:47.6563298Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""830e302c-632d-43dc-baa5-119344157886""},""CId"":{""CId"":""830e302c-632d-43dc-baa5-119344157886"",""DId"":""830e302c-632d-43dc-baa5-119344157886""},""DIds"":[{""DT"":3,""Id"":""830e302c-632d-43dc-baa5-119344157886"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>830e302c-632d-43dc-baa5-119344157886</TicketId>""}],""SS"":3}";
            const string i30 = @"{""T"":""2018-03-22T13:10:52.675328Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""6712434d-8abb-4fa2-aca2-660003366601""},""CId"":{""CId"":""6712434d-8abb-4fa2-aca2-660003366601"",""DId"":""6712434d-8abb-4fa2-aca2-660003366601""},""DIds"":[{""DT"":3,""Id"":""6712434d-8abb-4fa2-aca2-660003366601"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>6712434d-8abb-4fa2-aca2-660003366601</TicketId>""}],""SS"":3}";




            // Every injection passes 4, the same number given earlier to CreateSipMediaServer,
            // CreateAgent and CreateAgentGroup. The begin and enqueue pairs for all three
            // extensions are injected before any event of the main call.
            InjectConversationEvent(begin, 4);
            InjectConversationEvent(enqueue, 4);

            // 4011's pair comes second. Its enqueue1 GRP array carries g1's GUID, which d24 later
            // uses for the offer to 4011.
            InjectConversationEvent(begin1, 4);
            InjectConversationEvent(enqueue1, 4);

            InjectConversationEvent(begin2, 4);
            InjectConversationEvent(enqueue2, 4);

            // The first five i-events are injected before start, in line with their earlier
            // timestamps.
            InjectConversationEvent(i1, 4);
            InjectConversationEvent(i2, 4);
            InjectConversationEvent(i3, 4);
            InjectConversationEvent(i4, 4);
            InjectConversationEvent(i5, 4);

            // start and create share the timestamp 51.336 and are injected in that order, before
            // the CallDetail events d2 to d10 that add data to the same main id.
            InjectConversationEvent(start, 4);

            
            InjectConversationEvent(create, 4);
         
            // d1 to d14 follow in declaration order, ending with the call under queue 3001 with
            // IsACD set in d14.
            InjectConversationEvent(d1, 4);
            InjectConversationEvent(d2, 4);
            InjectConversationEvent(d3, 4);
            InjectConversationEvent(d4, 4);
            InjectConversationEvent(d5, 4);
            InjectConversationEvent(d6, 4);
            InjectConversationEvent(d7, 4);
            InjectConversationEvent(d8, 4);
            InjectConversationEvent(d9, 4);
            InjectConversationEvent(d10, 4);
            InjectConversationEvent(d11, 4);
            InjectConversationEvent(d12, 4);
            InjectConversationEvent(d13, 4);
            InjectConversationEvent(d14, 4);

            // These two same-time events are injected between d14 (51.616) and d15 (52.117),
            // matching their 51.866 timestamp.
            InjectConversationEvent(acdCallResolve, 4);
            InjectConversationEvent(acdCallCanceled, 4);


            // First offer cycle, to 4010: queue record d15, the unrelated i6, the offer d17, the
            // pairing d19, then the 4010 leg events d21 and d23 and the native create1.
            InjectConversationEvent(d15, 4);
            InjectConversationEvent(i6, 4);
            InjectConversationEvent(d17, 4);
            InjectConversationEvent(d19, 4);
            InjectConversationEvent(d21, 4);
            InjectConversationEvent(d23, 4);
            InjectConversationEvent(create1, 4);

            // Six unrelated i-events separate the 4010 leg opening from its end, spanning 13:08:57
            // to 13:09:22.
            InjectConversationEvent(i7, 4);
            InjectConversationEvent(i8, 4);
            InjectConversationEvent(i9, 4);
            InjectConversationEvent(i10, 4);
            InjectConversationEvent(i11, 4);
            InjectConversationEvent(i12, 4);

            // The 4010 leg ends here with t1, ra1, e1 and the native t2, all before the second
            // offer d24. This group of events marks the 09:09:23 boundary between summary[1] and
            // summary[2].
            InjectConversationEvent(t1, 4);
            InjectConversationEvent(ra1, 4);
            InjectConversationEvent(e1, 4);
            InjectConversationEvent(t2, 4);

            // Second offer cycle, to 4011, in the same order as the first: offer, pairing, leg
            // start, leg confirmation, native create. This time no unrelated event sits between
            // them.
            InjectConversationEvent(d24, 4);
            InjectConversationEvent(d26, 4);
            InjectConversationEvent(d31, 4);
            InjectConversationEvent(d32, 4);
            InjectConversationEvent(create2, 4);

            
            // i13 at 13:09:27.34 falls inside summary[5]'s asserted window, 09:09:24 to 09:09:31.
            InjectConversationEvent(i13, 4);


            
            // d33 (31.895), d35 (31.915) and ra2 (31.987) cluster around the asserted 09:09:31
            // boundary between summary[5] and summary[6].
            InjectConversationEvent(d33, 4);
            InjectConversationEvent(d35, 4);
            InjectConversationEvent(ra2, 4);

            // d36 and i14 to i21 fill the bridged period before d37, each with an id of its own.
            InjectConversationEvent(d36, 4);
            InjectConversationEvent(i14, 4);
            InjectConversationEvent(i15, 4);
            InjectConversationEvent(i16, 4);
            InjectConversationEvent(i17, 4);
            InjectConversationEvent(i18, 4);
            InjectConversationEvent(i19, 4);
            InjectConversationEvent(i20, 4);
            InjectConversationEvent(i21, 4);
            // d37, t3, t4 and t5 close the 4011 leg at about 13:10:15, the asserted conversation
            // end. t4 and t5 come last even though their converted time precedes t3.
            InjectConversationEvent(d37, 4);
            InjectConversationEvent(t3, 4);
            InjectConversationEvent(t4, 4);
            InjectConversationEvent(t5, 4);


            InjectConversationEvent(i22, 4);
            InjectConversationEvent(i23, 4);
            InjectConversationEvent(i24, 4);
            // t6 to t8 and the remaining i-events come after the conversation end. The assertions
            // below still expect the end at 09:10:15.
            InjectConversationEvent(t6, 4);
            InjectConversationEvent(t7, 4);
            InjectConversationEvent(t8, 4);
            InjectConversationEvent(i25, 4);
            InjectConversationEvent(i27, 4);
            InjectConversationEvent(i28, 4);
            InjectConversationEvent(i29, 4);
            InjectConversationEvent(i30, 4);

            // The summary is read once after every injection. ToList turns it into a list so that
            // Count and summary[0] to summary[7] can be used, and the index order is the order
            // GetConversationSummary yields.
            var summary = GetConversationSummary().ToList();
            // Eight entries are expected, one per segment checked by index below.
            Assert.AreEqual(8, summary.Count);
            // The linking, time-linking and id helpers receive the whole list rather than single
            // segments, so they check relations between entries as well as each entry on its own.
            Helper.AssertSegmentLinking(summary);
            Helper.AssertSegmentTimeLinking(summary);
            Helper.AssertSegmentId(summary);
            // null is passed as the expected note. No injected event has a note field.
            Helper.AssertSegmentNote(null, summary);
            // Uses the PKey of the server created at the top, whose address matches the OIP value
            // in the call events.
            Helper.AssertSegmentMedia(media.PKey, summary);
            // Expected conversation bounds are the clock times of start (13:08:51.336) and d37
            // (13:10:15.156) minus four hours, in whole seconds. Four hours is the same gap as the
            // -04:00 offset of the IsNative events.
            Helper.AssertSegmentConvStartEnd(new DateTime(2018, 3, 22, 9, 8, 51), new DateTime(2018, 3, 22, 9, 10, 15), summary);
            // One minute 24 seconds is 09:10:15 minus 09:08:51.
            Helper.AssertSegmentConvDuration(new TimeSpan(0, 1, 24), summary);
            // Each of the eight segments is expected as Internal, and only the Disposition varies.
            // summary[0] is Inbound and covers the d15 to d19 window.
            Helper.AssertSegmentType(CallType.Internal, Disposition.Inbound, summary[0]);
            // summary[1] is Abandoned. Its window runs from the 4010 leg opening in d21 to that
            // leg's end events t1 and e1.
            Helper.AssertSegmentType(CallType.Internal, Disposition.Abandoned, summary[1]);
            // summary[2] is NotChecked. It is a zero-length segment at 09:09:23, where t1, ra1, e1
            // and t2 all fall.
            Helper.AssertSegmentType(CallType.Internal, Disposition.NotChecked, summary[2]);
            // summary[3] is Queued. Its window, 09:09:23 to 09:09:24, holds d24 and d26, the
            // second offer and its pairing with 3001.
            Helper.AssertSegmentType(CallType.Internal, Disposition.Queued, summary[3]);
            // summary[4] is Resolved and zero-length at 09:09:24, between d26 and d31.
            Helper.AssertSegmentType(CallType.Internal, Disposition.Resolved, summary[4]);
            // summary[5] is the second Abandoned segment. Its window runs from d31 at 24.555 to
            // d33 at 31.895, the 4011 leg before the bridge event d35.
            Helper.AssertSegmentType(CallType.Internal, Disposition.Abandoned, summary[5]);
            // summary[6] is Incoming. It covers the bridged period from d35 at 31.915 to d37 at
            // 15.156.
            Helper.AssertSegmentType(CallType.Internal, Disposition.Incoming, summary[6]);
            // summary[7] is NotChecked and zero-length at 09:10:15, where t3, t4 and t5 fall.
            Helper.AssertSegmentType(CallType.Internal, Disposition.NotChecked, summary[7]);
            // The expected bounds chain, each start equalling the previous end: 52, 53, 23, 23,
            // 24, 24, 31 and 15 seconds. summary[0] starts one second after the conversation start
            // of 09:08:51.
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 22, 9, 8, 52), new DateTime(2018, 3, 22, 9, 8, 53), summary[0]);
            // The start 09:08:53 is the second of d19 (53.199) and d21 (53.716). The end 09:09:23
            // is the second of t1, ra1 and e1.
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 22, 9, 8, 53), new DateTime(2018, 3, 22, 9, 9, 23), summary[1]);
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 22, 9, 9, 23), new DateTime(2018, 3, 22, 9, 9, 23), summary[2]);
            // The end, 09:09:24, is the second of d31 (24.555), the event that opens the 4011 leg.
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 22, 9, 9, 23), new DateTime(2018, 3, 22, 9, 9, 24), summary[3]);
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 22, 9, 9, 24), new DateTime(2018, 3, 22, 9, 9, 24), summary[4]);
            // The end, 09:09:31, is the second of d33 (31.895), 20 ms before d35.
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 22, 9, 9, 24), new DateTime(2018, 3, 22, 9, 9, 31), summary[5]);
            // The end is the conversation end, with d37 at 15.156 and t3 at 15.407 inside the same
            // second.
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 22, 9, 9, 31), new DateTime(2018, 3, 22, 9, 10, 15), summary[6]);
            Helper.AssertSegmentStartEnd(new DateTime(2018, 3, 22, 9, 10, 15), new DateTime(2018, 3, 22, 9, 10, 15), summary[7]);
            // Expected durations cannot be derived by subtracting the bounds above. Here the
            // bounds differ by one second, yet zero is expected.
            Helper.AssertSegmentDuration(new TimeSpan(0,0,0), summary[0]);
            // summary[1] expects 31 seconds, while its asserted bounds, 09:08:53 to 09:09:23,
            // differ by 30.
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 31), summary[1]);
            // summary[2] is zero-length in both bounds and duration.
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 0), summary[2]);
            // summary[3]'s bounds differ by one second (23 to 24), yet zero is expected, as with
            // summary[0].
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 0), summary[3]);
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 0), summary[4]);
            // summary[5] expects 8 seconds, while its bounds, 09:09:24 to 09:09:31, differ by 7.
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 8), summary[5]);
            // summary[6] expects 44 seconds, exactly the difference between 09:09:31 and 09:10:15.
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 44), summary[6]);            
            Helper.AssertSegmentDuration(new TimeSpan(0, 0, 0), summary[7]);
            // Guid.Empty and null are expected even though four account codes were created. No
            // injected event carries an account-code field for the summary to pick up.
            Helper.AssertSegmentAccountCode(Guid.Empty, null, summary);
        }

        #endregion
    }
}
