/*
 * Replays one offboard call scenario by feeding a fixed, ordered list of JSON conversation events
 * into InjectConversationEvent, then checks the per-agent interval counters that result. The
 * events follow three call ids: 5e96… reaching 9912000 from 5900, a second leg 6d4d… toward
 * extension 3025, and a third leg a5a1… from 3025 to 4006. Native-form events under the short ids
 * 6088 and 6089 run alongside them. ET 46 events then bridge the legs in pairs until the first and
 * third call ids share a bridge and both extensions release. Only the final counters are asserted,
 * so adding, dropping or reordering events changes what those asserts check.
 */
using System;
using Csla;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using jaltaRen.BAL.DataAnalysis.Statistics;
    using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
    using jaltaRen.UnitTests.Common;

    [TestFixture]
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        #region Tests

        /// <summary>
        /// Test suspended transfers
        /// </summary>
        [Test]
        public void NonACDToE1SupTransToE2()
        {
            // SetupConfigAnsBy2 runs before any event is injected, with 0 as its argument. The
            // agent and queue members the assertions read at the end (fsAgent1, fsAgent2,
            // fsQueue1) belong to the test class. They are queried only after every event below
            // has been injected, so the whole replay sits between this setup and the reads.
            SetupConfigAnsBy2(0);
            // Device-only event: GCId, CId and FSCId are all empty, so it is tied to nothing but
            // extension 3025's SIP identifier and its DPkey. Every injection in this test passes 2
            // as the second argument, so none of them differ in that respect.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:39:02.0004216Z\"," +
                "\"ET\":22," +
                "\"Cause\":120," +
                "\"CLD\":{" +
                    "\"GCId\":\"\"}," +
                "\"CId\":{" +
                    "\"CId\":\"\"," +
                    "\"DId\":\"sip:3025@10.47.32.159\"," +
                    "\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                "\"FSCId\":\"\"," +
                "\"SS\":3}",
                2
            );
            // Follows the previous event for the same device at the identical timestamp. It adds a
            // one-entry DIds list for Id 3025, whose DevicePkey equals the DPkey, and a GRP array
            // holding one id. The same ET 22 then ET 28 pair is repeated for 4006 next, so both
            // extensions get the same two-step preamble before any call event arrives.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:39:02.0004216Z\"," +
                "\"ET\":28,\"Cause\":120," +
                "\"CLD\":{" +
                    "\"GCId\":\"\"}," +
                "\"CId\":{" +
                    "\"CId\":\"\"," +
                    "\"DId\":\"sip:3025@10.47.32.159\"," +
                    "\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                "\"DIds\":[" +
                    "{\"DT\":3," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}]," +
                "\"FSCId\":\"\"," +
                "\"SS\":3," +
                "\"GRP\":[\"e1008140-2e7d-43cf-bb16-add9f58b207c\"]}",
                2
            );
            // Same ET 22 shape as the first event, now for extension 4006 with its own DPkey. It
            // comes 1.755 seconds after 3025's (17:39:02.0004 to 17:39:03.7554).
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:39:03.7554216Z\"," +
                "\"ET\":22," +
                "\"Cause\":120," +
                "\"CLD\":{" +
                    "\"GCId\":\"\"}," +
                "\"CId\":{" +
                    "\"CId\":\"\"," +
                    "\"DId\":\"sip:4006@10.47.32.159\"," +
                    "\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                "\"FSCId\":\"\"," +
                "\"SS\":3}",
                2
            );
            // Completes the 4006 preamble in the ET 28 form. Its GRP id differs from the one given
            // for 3025, so the two extensions are reported under different GRP values.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:39:03.7554216Z\"," +
                "\"ET\":28,\"Cause\":120," +
                "\"CLD\":{" +
                    "\"GCId\":\"\"}," +
                "\"CId\":{" +
                    "\"CId\":\"\"," +
                    "\"DId\":\"sip:4006@10.47.32.159\"," +
                    "\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                "\"DIds\":[" +
                    "{\"DT\":3," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}]," +
                "\"FSCId\":\"\"," +
                "\"SS\":3," +
                "\"GRP\":[\"e60aae46-ee8d-44f2-a39b-2314d9855862\"]}",
                2
            );
            // Opens the first call id, 5e96…, with GCId equal to CId and DId 9912000. Its DIds
            // list holds four entries: 5900 under DT 4 and DT 15, and 9912000 under DT 5 and DT 9;
            // these four reappear, with small changes, in the next several events. DS is 1 and CD
            // is 1. The timestamp has no Z or offset, and every event in this test that carries DS
            // uses that same form.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:02.403\"," +
                "\"ET\":21," +
                "\"Cause\":120," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":4," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"B.Carter\"," +
                    "\"DeviceCallid\":\"\"}," +
                    "{\"DT\":5," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                    "{\"DT\":15," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"}," +
                    "{\"DT\":9," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"DS\":1," +
                "\"CD\":1," +
                "\"FSCId\":\"\"," +
                "\"OLLU\":\"\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3," +
                "\"ConferenceID\":\"\"," +
                "\"SMACId\":\"\"," +
                "\"HostIP\":\"10.33.28.91\"}",
                2
            );
            // Repeats the previous event's call ids and timestamp with ET 10 and DS 3. The DT 15
            // entry for 5900 now carries 5e96… as its DeviceCallid where it was empty before.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:02.403\"," +
                "\"ET\":10," +
                "\"Cause\":120," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":4," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"B.Carter\"," +
                    "\"DeviceCallid\":\"\"}," +
                    "{\"DT\":5," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                    "{\"DT\":15," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                    "{\"DT\":9," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"DS\":3," +
                "\"CD\":1," +
                "\"FSCId\":\"\"," +
                "\"OLLU\":\"\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3," +
                "\"ConferenceID\":\"\"," +
                "\"SMACId\":\"\"," +
                "\"HostIP\":\"10.33.28.91\"}",
                2
            );
            // Unlike its neighbours this payload has no ET key. Otherwise it repeats the previous
            // event, with Cause 77 instead of 120 and the same DS 3, DIds list and 02.403
            // timestamp.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:02.403\"," +
                "\"Cause\":77," +
                "\"CLD\":{\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                "\"DId\":\"9912000\"," +
                "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":4," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"B.Carter\"," +
                    "\"DeviceCallid\":\"\"}," +
                    "{\"DT\":5," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                    "{\"DT\":15," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                    "{\"DT\":9," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"DS\":3," +
                "\"CD\":1," +
                "\"FSCId\":\"\"," +
                "\"OLLU\":\"\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3," +
                "\"ConferenceID\":\"\"," +
                "\"SMACId\":\"\"," +
                "\"HostIP\":\"10.33.28.91\"}",
                2
            );
            // Another ET 10 for 5e96… with DS 3, 0.099 seconds after the first three events on
            // this call (02.403 to 02.502). The DIds list is unchanged from the two previous
            // events.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:02.502\"," +
                "\"ET\":10," +
                "\"Cause\":120," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":4," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"B.Carter\"," +
                    "\"DeviceCallid\":\"\"}," +
                    "{\"DT\":5," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                    "{\"DT\":15," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                    "{\"DT\":9," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"DS\":3," +
                "\"CD\":1," +
                "\"FSCId\":\"\"," +
                "\"OLLU\":\"\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3," +
                "\"ConferenceID\":\"\"," +
                "\"SMACId\":\"\"," +
                "\"HostIP\":\"10.33.28.91\"}",
                2
            );
            // Same call and DIds as above, now ET 6 with Cause 77 and DS 16. It carries the same
            // 02.502 timestamp as the ET 10 just before it.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:02.502\"," +
                "\"ET\":6," +
                "\"Cause\":77," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":4," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"B.Carter\"," +
                    "\"DeviceCallid\":\"\"}," +
                    "{\"DT\":5," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                    "{\"DT\":15," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                    "{\"DT\":9," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"DS\":16," +
                "\"CD\":1," +
                "\"FSCId\":\"\"," +
                "\"OLLU\":\"\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3," +
                "\"ConferenceID\":\"\"," +
                "\"SMACId\":\"\"," +
                "\"HostIP\":\"10.33.28.91\"}",
                2
            );
            // ET 42 on 5e96… with a single DIds entry for 9912000 under DT 3, the same shape the
            // CallDetail events below use. Its timestamp, 17:41:02.753Z, is later than the next
            // several events (02.580 to 02.587), so they are injected out of timestamp order. The
            // test fixes the injection order, not a sorted one.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:02.753Z\"," +
                "\"ET\":42,\"Cause\":120," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":3," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"CD\":1," +
                "\"FSCId\":\"\"," +
                "\"SS\":3}",
                2
            );
            // First of a run of ET 36, Cause 80 events on 5e96…. Each carries one MI item of type
            // CallDetail whose CT is a small XML document with a single element; this one's
            // element is GlobalCallId, holding the call id itself. The backslash-escaped quotes in
            // CT are needed because the XML sits inside a JSON string, which in turn sits inside a
            // C# string literal.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:02.5803353Z\"," +
                "\"ET\":36," +
                "\"Cause\":80," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":3," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"MI\":[" +
                    "{\"CTSt\":\"CallDetail\"," +
                    "\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>5e96a804-6dd1-4df3-b4a9-baf3253ad69d</GlobalCallId>\"}]," +
                "\"SS\":3}",
                2
            );
            // Same CallDetail form and the same timestamp as the previous event. It carries PFANI
            // with 5900, the Id listed under DT 4 in this call's DIds.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:02.5803353Z\"," +
                "\"ET\":36," +
                "\"Cause\":80," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":3," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"MI\":[" +
                    "{\"CTSt\":\"CallDetail\"," +
                    "\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>5900</PFANI>\"}]," +
                "\"SS\":3}",
                2
            );
            // CallDetail with ANI 5900, about a millisecond later (02.5803353 to 02.5813295).
            // PFANI and ANI carry the same number in this scenario.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:02.5813295Z\"," +
                "\"ET\":36," +
                "\"Cause\":80," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":3," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"MI\":[" +
                    "{\"CTSt\":\"CallDetail\"," +
                    "\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>5900</ANI>\"}]," +
                "\"SS\":3}",
                2
            );
            // PhoneNumber 5900, at the same timestamp as ANI. Each CallDetail event carries
            // exactly one element, so every value arrives in its own injection.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:02.5813295Z\"," +
                "\"ET\":36," +
                "\"Cause\":80," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":3," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"MI\":[" +
                    "{\"CTSt\":\"CallDetail\"," +
                    "\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>5900</PhoneNumber>\"}]," +
                "\"SS\":3}",
                2
            );
            // PFDNIS with 9912000, the DId of call 5e96…. It has the same timestamp as the two
            // previous events.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:02.5813295Z\"," +
                "\"ET\":36," +
                "\"Cause\":80," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":3," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"MI\":[" +
                    "{\"CTSt\":\"CallDetail\"," +
                    "\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9912000</PFDNIS>\"}]," +
                "\"SS\":3}",
                2);
            // DNIS 9912000, one millisecond after PFDNIS. As with ANI, the PF-prefixed and plain
            // elements carry equal values here.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:02.5823303Z\"," +
                "\"ET\":36," +
                "\"Cause\":80," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":3," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"MI\":[" +
                    "{\"CTSt\":\"CallDetail\"," +
                    "\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9912000</DNIS>\"}]," +
                "\"SS\":3}",
                2
            );
            // TicketId carries the same value as GlobalCallId in the first CallDetail event, which
            // is the 5e96… call id.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:02.5863331Z\"," +
                "\"ET\":36," +
                "\"Cause\":80," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":3," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"MI\":[" +
                    "{\"CTSt\":\"CallDetail\"," +
                    "\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>5e96a804-6dd1-4df3-b4a9-baf3253ad69d</TicketId>\"}]," +
                "\"SS\":3}",
                2
            );
            // PFCALLERNAME carries the same text that appears as the CLID of 5900's DT 4 entry in
            // this call's events.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:02.5863331Z\"," +
                "\"ET\":36," +
                "\"Cause\":80," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":3," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"MI\":[" +
                    "{\"CTSt\":\"CallDetail\"," +
                    "\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>B.Carter</PFCALLERNAME>\"}]," +
                "\"SS\":3}",
                2
            );
            // CallerName with the same text as PFCALLERNAME, about a millisecond later. This ends
            // the CallDetail run before the second call id appears.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:02.5873346Z\"," +
                "\"ET\":36," +
                "\"Cause\":80," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":3," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"MI\":[" +
                    "{\"CTSt\":\"CallDetail\"," +
                    "\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>B.Carter</CallerName>\"}]," +
                "\"SS\":3}",
                2
            );
            // Opens the second call id, 6d4d…, while GCId stays 5e96…, so this leg is reported
            // under the first call's global id. CId.DId is 5900 and CId has no DPkey. In DIds,
            // 3025 now takes the DT 5 and DT 9 places that 9912000 held, with DeviceCallid 6d4d…
            // under DT 5 and 5e96… under DT 9, and CLID Outbound Call. DS is 1 and CD is 2,
            // whereas the first call's events had CD 1.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:03.103\"," +
                "\"ET\":21," +
                "\"Cause\":120," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"," +
                                                   "\"DId\":\"5900\"}," +
                "\"DIds\":[" +
                    "{\"DT\":4," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"B.Carter\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                    "{\"DT\":5," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"Outbound Call\"," +
                    "\"DeviceCallid\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":15," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"}," +
                    "{\"DT\":9," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"Outbound Call\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}]," +
                "\"DS\":1," +
                "\"CD\":2," +
                "\"FSCId\":\"\"," +
                "\"OLLU\":\"\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3," +
                "\"ConferenceID\":\"\"," +
                "\"SMACId\":\"\"," +
                "\"HostIP\":\"10.33.28.91\"}",
                2
            );
            // ET 10, DS 3 on the 6d4d… leg, 0.14 seconds after it opened (03.103 to 03.243). The
            // 3025 entries now carry a named CLID in place of Outbound Call, and the DT 4 and DT 9
            // DeviceCallid values stay 5e96….
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:03.243\"," +
                "\"ET\":10," +
                "\"Cause\":120," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"," +
                    "\"DId\":\"5900\"}," +
                "\"DIds\":[" +
                    "{\"DT\":4," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"B.Carter\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                    "{\"DT\":5," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"Sam Porter 3025\"," +
                    "\"DeviceCallid\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":15," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"}," +
                    "{\"DT\":9," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"Sam Porter 3025\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}]," +
                "\"DS\":3," +
                "\"CD\":2," +
                "\"FSCId\":\"\"," +
                "\"OLLU\":\"\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3," +
                "\"ConferenceID\":\"\"," +
                "\"SMACId\":\"\"," +
                "\"HostIP\":\"10.33.28.91\"}",
                2
            );
            // Native-form event (IsNative true) for extension 3025, using the short id 6088 as
            // GCId, CId and FSCId. Its timestamp has a -04:00 offset: 13:41:03.2696813-04:00 is
            // 17:41:03.2696813 UTC, 26.7 ms after the previous ET 10 on 6d4d…. It lists 3025 under
            // DT 5 and DT 3, and 5900 under DT 4.
            InjectConversationEvent(
                "{\"IsNative\":true," +
                "\"T\":\"2018-08-08T13:41:03.2696813-04:00\"," +
                "\"ET\":4," +
                "\"Cause\":77," +
                "\"CLD\":{" +
                    "\"GCId\":\"6088\"}," +
                "\"CId\":{" +
                    "\"CId\":\"6088\"," +
                    "\"DId\":\"3025\"," +
                    "\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                "\"DIds\":[" +
                    "{\"DT\":5," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":3," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":4," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"}]," +
                "\"FSCId\":\"6088\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3}",
                2
            );
            // ET 43 on 5e96… in the single-entry DT 3 form with CD 1, the same shape as the ET 42
            // event injected earlier on this call. The two are 0.77 seconds apart (02.753 to
            // 03.5207).
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:03.5206813Z\"," +
                "\"ET\":43," +
                "\"Cause\":120," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                "{\"DT\":3," +
                "\"Id\":\"9912000\"," +
                "\"CLID\":\"\"," +
                "\"DeviceCallid\":\"\"," +
                "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"CD\":1," +
                "\"FSCId\":\"\"," +
                "\"SS\":3}",
                2
            );
            // ET 6, Cause 77, DS 16 on the 6d4d… leg, the same ET, Cause and DS values seen on
            // 5e96… at 02.502. It arrives at 17:41:12.003, 8.76 seconds after that leg's ET 10 at
            // 03.243.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:12.003\"," +
                "\"ET\":6," +
                "\"Cause\":77," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"," +
                    "\"DId\":\"5900\"}," +
                "\"DIds\":[" +
                    "{\"DT\":4," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"B.Carter\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                    "{\"DT\":5," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"Sam Porter 3025\"," +
                    "\"DeviceCallid\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":15," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"}," +
                    "{\"DT\":9," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"Sam Porter 3025\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}]," +
                "\"DS\":16," +
                "\"CD\":2," +
                "\"FSCId\":\"\"," +
                "\"OLLU\":\"\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3," +
                "\"ConferenceID\":\"\"," +
                "\"SMACId\":\"\"," +
                "\"HostIP\":\"10.33.28.91\"}",
                2
            );
            // ET 46 carries BridgeAId 5e96… and BridgeBId 6d4d…, linking the first call id with
            // the second leg. CId is now 6d4d… with DId 3025 and a DPkey, DS is 15 and CD returns
            // to 1. The DT 9 entry's DeviceCallid switches from 5e96… to 6d4d…, and the event
            // comes 20 ms after the ET 6 above.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:12.023\"," +
                "\"ET\":46,\"Cause\":120," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"," +
                    "\"DId\":\"3025\"," +
                    "\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                "\"DIds\":[" +
                    "{\"DT\":4," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"B.Carter\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                    "{\"DT\":5," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"Sam Porter 3025\"," +
                    "\"DeviceCallid\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":15," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                    "{\"DT\":9," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"Sam Porter 3025\"," +
                    "\"DeviceCallid\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}]," +
                "\"DS\":15," +
                "\"CD\":1," +
                "\"FSCId\":\"\"," +
                "\"OLLU\":\"\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3," +
                "\"BridgeAId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                "\"BridgeBId\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"," +
                "\"ConferenceID\":\"\"," +
                "\"SMACId\":\"\"," +
                "\"HostIP\":\"10.33.28.91\"}",
                2
            );
            // Native ET 6, Cause 77 for 6088. 13:41:12.0306293-04:00 is 17:41:12.0306 UTC, 7.6 ms
            // after the bridge event. Here DT 9 and DT 5 both name 3025, whereas the earlier
            // native ET 4 listed DT 5 and DT 3.
            InjectConversationEvent(
                "{\"IsNative\":true," +
                "\"T\":\"2018-08-08T13:41:12.0306293-04:00\"," +
                "\"ET\":6,\"Cause\":77," +
                "\"CLD\":{" +
                    "\"GCId\":\"6088\"}," +
                "\"CId\":{" +
                    "\"CId\":\"6088\"," +
                    "\"DId\":\"3025\"," +
                    "\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                "\"DIds\":[" +
                    "{\"DT\":9," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":5," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":4," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"}]," +
                "\"FSCId\":\"6088\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3}",
                2
            );
            // TransferringState TransferWaiting, sent as a CallDetail item whose GCId and CId are
            // both 6d4d…, the second leg, rather than 5e96…. It arrives 21.42 seconds after the
            // 5e96…/6d4d… bridge (12.023 to 33.4438).
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:33.4437874Z\"," +
                "\"ET\":36," +
                "\"Cause\":80," +
                "\"CLD\":{" +
                    "\"GCId\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"}," +
                "\"CId\":{" +
                    "\"CId\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":3," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"MI\":[" +
                    "{\"CTSt\":\"CallDetail\"," +
                    "\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferWaiting</TransferringState>\"}]," +
                "\"SS\":3}",
                2
            );
            // TransferringState TransferAnswered, this time on 5e96…. It comes 0.25 seconds after
            // TransferWaiting (33.4438 to 33.6948).
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:33.6948418Z\"," +
                "\"ET\":36," +
                "\"Cause\":80," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":3," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"MI\":[" +
                    "{\"CTSt\":\"CallDetail\"," +
                    "\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}]," +
                "\"SS\":3}",
                2
            );
            // ET 47, Cause 93, DS 14 on 6d4d…, with the same A and B bridge ids as the ET 46
            // event. It adds a fifth DIds entry, DT 10, for 3025 with DeviceCallid 5e96…. It
            // shares its 33.763 timestamp with the next event.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:33.763\"," +
                "\"ET\":47," +
                "\"Cause\":93," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"," +
                    "\"DId\":\"3025\"," +
                    "\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                "\"DIds\":[" +
                    "{\"DT\":4," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"B.Carter\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                    "{\"DT\":5," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"Sam Porter 3025\"," +
                    "\"DeviceCallid\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":15," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                    "{\"DT\":9," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"Sam Porter 3025\"," +
                    "\"DeviceCallid\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":10," +
                    "\"Id\":\"3025\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}]," +
                "\"DS\":14," +
                "\"CD\":1," +
                "\"FSCId\":\"\"," +
                "\"OLLU\":\"\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3," +
                "\"BridgeAId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                "\"BridgeBId\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"," +
                "\"ConferenceID\":\"\"," +
                "\"SMACId\":\"\"," +
                "\"HostIP\":\"10.33.28.91\"}",
                2
            );
            // ET 8 on 5e96… with DId 3025, DS 6 and the same five DIds entries. The difference is
            // that 3025's DT 5 entry now carries 5e96… and its DT 9 entry has an empty
            // DeviceCallid. The third call id appears 0.62 seconds later (33.763 to 34.382).
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:33.763\"," +
                "\"ET\":8,\"Cause\":120," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                "\"DId\":\"3025\"," +
                "\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                "\"DIds\":[" +
                "{\"DT\":4," +
                "\"Id\":\"5900\"," +
                "\"CLID\":\"B.Carter\"," +
                "\"DeviceCallid\":\"\"}," +
                "{\"DT\":5," +
                "\"Id\":\"3025\"," +
                "\"CLID\":\"Sam Porter 3025\"," +
                "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                "{\"DT\":15," +
                "\"Id\":\"5900\"," +
                "\"CLID\":\"\"," +
                "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "{\"DT\":9," +
                "\"Id\":\"3025\"," +
                "\"CLID\":\"Sam Porter 3025\"," +
                "\"DeviceCallid\":\"\"," +
                "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                "{\"DT\":10," +
                "\"Id\":\"3025\"," +
                "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}]," +
                "\"DS\":6," +
                "\"CD\":1," +
                "\"FSCId\":\"\"," +
                "\"OLLU\":\"\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3," +
                "\"ConferenceID\":\"\"," +
                "\"SMACId\":\"\"," +
                "\"HostIP\":\"10.33.28.91\"}",
                2
            );
            // Opens the third call id, a5a1…, with GCId equal to CId, DId 3025 and 3025's DPkey.
            // In DIds the roles shift one step: 3025 moves to DT 4 and DT 15, with DeviceCallid
            // 6d4d… on DT 4, and 4006 takes DT 5 and DT 9 with CLID Outbound Call. That is the
            // same pattern 3025 had when the second leg opened, and DS 1 with CD 2 match that
            // opening too.
            InjectConversationEvent("{\"T\":\"2018-08-08T17:41:34.382\"," +
                "\"ET\":21," +
                "\"Cause\":120," +
                "\"CLD\":{" +
                    "\"GCId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"}," +
                "\"CId\":{" +
                    "\"CId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DId\":\"3025\"," +
                    "\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                "\"DIds\":[" + 
                    "{\"DT\":4," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"Sam Porter\"," +
                    "\"DeviceCallid\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":5," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"Outbound Call\"," +
                    "\"DeviceCallid\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                    "{\"DT\":15," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":9," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"Outbound Call\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}]," +
                "\"DS\":1," +
                "\"CD\":2," +
                "\"FSCId\":\"\"," +
                "\"OLLU\":\"\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3," +
                "\"ConferenceID\":\"\"," +
                "\"SMACId\":\"\"," +
                "\"HostIP\":\"10.33.28.91\"}",
                2);
            // Native ET 4, Cause 77 for 4006 under short id 6089, mirroring the native 6088 event
            // for 3025. 13:41:34.5714077-04:00 is 17:41:34.5714 UTC, 0.19 seconds after a5a1…
            // opened. Here 3025 is listed under DT 4 where the 6088 event listed 5900.
            InjectConversationEvent(
                "{\"IsNative\":true," +
                "\"T\":\"2018-08-08T13:41:34.5714077-04:00\"," +
                "\"ET\":4," +
                "\"Cause\":77," +
                "\"CLD\":{" +
                    "\"GCId\":\"6089\"}," +
                "\"CId\":{" +
                    "\"CId\":\"6089\"," +
                    "\"DId\":\"4006\"," +
                    "\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                "\"DIds\":[" +
                    "{\"DT\":5," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                    "{\"DT\":3," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                    "{\"DT\":4," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}]," +
                "\"FSCId\":\"6089\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3}",
                2);
            // ET 10, DS 3 on a5a1…, 0.46 seconds after it opened (34.382 to 34.842). 4006's CLID
            // changes from Outbound Call to a named value, and 3025's DT 4 DeviceCallid, which was
            // 6d4d… at the opening, becomes empty.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:34.842\"," +
                "\"ET\":10,\"Cause\":120," +
                "\"CLD\":{" +
                    "\"GCId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"}," +
                "\"CId\":{" +
                    "\"CId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DId\":\"3025\"," +
                    "\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                "\"DIds\":[" +
                    "{\"DT\":4," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"Sam Porter\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":5," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"Rick Hollis\"," +
                    "\"DeviceCallid\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                    "{\"DT\":15," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":9," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"Rick Hollis\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}]," +
                "\"DS\":3," +
                "\"CD\":2," +
                "\"FSCId\":\"\"," +
                "\"OLLU\":\"\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3," +
                "\"ConferenceID\":\"\"," +
                "\"SMACId\":\"\"," +
                "\"HostIP\":\"10.33.28.91\"}",
                2);
            // TransferringState TransferRinging on a5a1…, the third call id. It arrives 0.107
            // seconds after that call's ET 10 (34.842 to 34.9487), the first TransferringState
            // value reported for a5a1….
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:34.9486811Z\"," +
                "\"ET\":36," +
                "\"Cause\":80," +
                "\"CLD\":{" +
                    "\"GCId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"}," +
                "\"CId\":{" +
                    "\"CId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":3," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"MI\":[" +
                    "{\"CTSt\":\"CallDetail\"," +
                    "\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferRinging</TransferringState>\"}]," +
                "\"SS\":3}",
                2);
            // ET 6, Cause 77, DS 16 on a5a1…, the same triple seen earlier on 5e96… and 6d4d…. It
            // comes 3.681 seconds after that call's ET 10 (34.842 to 38.523).
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:38.523\"," +
                "\"ET\":6,\"Cause\":77," +
                "\"CLD\":{" +
                    "\"GCId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"}," +
                "\"CId\":{" +
                    "\"CId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DId\":\"3025\"," +
                    "\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                "\"DIds\":[" +
                    "{\"DT\":4," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"Sam Porter\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":5," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"Rick Hollis\"," +
                    "\"DeviceCallid\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                    "{\"DT\":15," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":9," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"Rick Hollis\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}]," +
                "\"DS\":16," +
                "\"CD\":2," +
                "\"FSCId\":\"\"," +
                "\"OLLU\":\"\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3," +
                "\"ConferenceID\":\"\"," +
                "\"SMACId\":\"\"," +
                "\"HostIP\":\"10.33.28.91\"}",
                2);
            // Native ET 6 for 6089. 13:41:38.6017955-04:00 is 17:41:38.6018 UTC, 79 ms after the
            // previous event. Like the native ET 6 for 6088, it lists the extension (here 4006)
            // under both DT 9 and DT 5.
            InjectConversationEvent(
                "{\"IsNative\":true," +
                "\"T\":\"2018-08-08T13:41:38.6017955-04:00\"," +
                "\"ET\":6,\"Cause\":77," +
                "\"CLD\":{" +
                    "\"GCId\":\"6089\"}," +
                "\"CId\":{" +
                    "\"CId\":\"6089\"," +
                    "\"DId\":\"4006\"," +
                    "\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                "\"DIds\":[" +
                    "{\"DT\":9," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                    "{\"DT\":5," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                    "{\"DT\":4," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}]," +
                "\"FSCId\":\"6089\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3}",
                2);
            // ET 46 bridging 6d4d… (BridgeAId) with a5a1… (BridgeBId), the second and third legs.
            // GCId is 6d4d… here rather than 5e96…, DS is 9 and CD is 2. The DT 15 entry names
            // 5900 again rather than 3025.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:39.123\"," +
                "\"ET\":46,\"Cause\":120," +
                "\"CLD\":{" +
                    "\"GCId\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"}," +
                "\"CId\":{" +
                    "\"CId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DId\":\"4006\"," +
                    "\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                "\"DIds\":[" +
                    "{\"DT\":4," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"Sam Porter\"," +
                    "\"DeviceCallid\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":5," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"Rick Hollis\"," +
                    "\"DeviceCallid\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                    "{\"DT\":15," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"}," +
                    "{\"DT\":9," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"Rick Hollis\"," +
                    "\"DeviceCallid\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}]," +
                "\"DS\":9," +
                "\"CD\":2," +
                "\"FSCId\":\"\"," +
                "\"OLLU\":\"\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3," +
                "\"BridgeAId\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"," +
                "\"BridgeBId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                "\"ConferenceID\":\"\"," +
                "\"SMACId\":\"\"," +
                "\"HostIP\":\"10.33.28.91\"}",
                2);
            // TransferringState TransferAnswered for a5a1…, 3.6 seconds after the 6d4d…/a5a1…
            // bridge (39.123 to 42.7262).
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:42.7262013Z\"," +
                "\"ET\":36," +
                "\"Cause\":80," +
                "\"CLD\":{" +
                    "\"GCId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"}," +
                "\"CId\":{" +
                    "\"CId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":3," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"MI\":[" +
                "{\"CTSt\":\"CallDetail\"," +
                    "\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}]," +
                "\"SS\":3}",
                2);
            // ET 47, Cause 81, DS 5 on a5a1…, with the same A and B bridge ids as the previous ET
            // 46. 4006's CLID in its DT 5 and DT 9 entries now reads 4006 itself. It arrives 2.5
            // seconds after TransferAnswered (42.7262 to 45.223).
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:45.223\"," +
                "\"ET\":47," +
                "\"Cause\":81," +
                "\"CLD\":{" +
                    "\"GCId\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"}," +
                "\"CId\":{" +
                    "\"CId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DId\":\"4006\"," +
                    "\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                "\"DIds\":[" +
                    "{\"DT\":4," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"Sam Porter\"," +
                    "\"DeviceCallid\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":5," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"4006\"," +
                    "\"DeviceCallid\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                    "{\"DT\":15," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"}," +
                    "{\"DT\":9," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"4006\"," +
                    "\"DeviceCallid\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}]," +
                "\"DS\":5," +
                "\"CD\":2," +
                "\"FSCId\":\"\"," +
                "\"OLLU\":\"\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3," +
                "\"BridgeAId\":\"6d4d6232-b5ca-47f1-bc7f-4ed721e090fa\"," +
                "\"BridgeBId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                "\"ConferenceID\":\"\"," +
                "\"SMACId\":\"\"," +
                "\"HostIP\":\"10.33.28.91\"}",
                2);
            // ET 1, Cause 123 on a5a1… against 3025's SIP DId, with FSCId set to the call id and
            // two identical DT 5 entries for 3025. It comes 11.092 seconds after a5a1… opened at
            // 34.382. It shares its timestamp with the matching event on 5e96… that follows.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:45.474Z\"," +
                "\"ET\":1," +
                "\"Cause\":123," +
                "\"CLD\":{" +
                    "\"GCId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"}," +
                "\"CId\":{" +
                    "\"CId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DId\":\"sip:3025@10.47.32.159\"," +
                    "\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                "\"DIds\":[" +
                    "{\"DT\":5," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":5,\"Id\":\"3025\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}]," +
                "\"FSCId\":\"a5a11441-190b-4421-b858-a6736b878cd6\",\"SS\":3}",
                2);
            // The same ET 1, Cause 123 form for 3025, now on 5e96… with FSCId 5e96…. Both ET 1
            // events naming 3025's SIP id carry 45.474.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:45.474Z\"," +
                "\"ET\":1,\"Cause\":123," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DId\":\"sip:3025@10.47.32.159\"," +
                    "\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                "\"DIds\":[" +
                    "{\"DT\":5," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":5,\"Id\":\"3025\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}]," +
                "\"FSCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                "\"SS\":3}",
                2);
            // Native ET 1, Cause 105 for 6088, with 5900 listed under DT 2. 13:41:45.3600472-04:00
            // is 17:41:45.3600 UTC, so by timestamp it precedes the two ET 1 events just injected,
            // even though it is injected after them.
            InjectConversationEvent(
                "{\"IsNative\":true," +
                "\"T\":\"2018-08-08T13:41:45.3600472-04:00\"," +
                "\"ET\":1,\"Cause\":105," +
                "\"CLD\":{" +
                    "\"GCId\":\"6088\"}," +
                "\"CId\":{" +
                    "\"CId\":\"6088\"," +
                    "\"DId\":\"3025\"," +
                    "\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                "\"DIds\":[" +
                    "{\"DT\":5," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":2," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"}]," +
                "\"FSCId\":\"6088\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3}",
                2);
            // A second native ET 1 for 6088, 0.1 seconds later (45.3600 to 45.4612). Its DT 2
            // entry names 3025 with its DevicePkey instead of 5900.
            InjectConversationEvent(
                "{\"IsNative\":true," +
                "\"T\":\"2018-08-08T13:41:45.4611906-04:00\"," +
                "\"ET\":1,\"Cause\":105," +
                "\"CLD\":{" +
                    "\"GCId\":\"6088\"}," +
                "\"CId\":{" +
                    "\"CId\":\"6088\"," +
                    "\"DId\":\"3025\"," +
                    "\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                "\"DIds\":[" +
                    "{\"DT\":5," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":2," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}]," +
                "\"FSCId\":\"6088\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3}",
                2);
            // ET 46, Cause 116 bridging 5e96… (BridgeAId) with a5a1… (BridgeBId), the first call
            // id with the third, while CId is a5a1… with DId 4006 and GCId is 5e96…. It is the
            // only event in this test with SPNE, set to true. Its DS 15 and CD 1 match the earlier
            // 5e96…/6d4d… bridge.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:45.943\"," +
                "\"ET\":46,\"Cause\":116," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DId\":\"4006\"," +
                    "\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                "\"DIds\":[" +
                    "{\"DT\":4," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"B.Carter\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                    "{\"DT\":5," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"Rick Hollis\"," +
                    "\"DeviceCallid\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                    "{\"DT\":15," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                    "{\"DT\":9," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"Rick Hollis\"," +
                    "\"DeviceCallid\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}]," +
                "\"DS\":15," +
                "\"CD\":1," +
                "\"FSCId\":\"\"," +
                "\"OLLU\":\"\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3," +
                "\"BridgeAId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                "\"BridgeBId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                "\"ConferenceID\":\"\"," +
                "\"SMACId\":\"\"," +
                "\"HostIP\":\"10.33.28.91\"," +
                "\"SPNE\":true}",
                2);
            // TransferringState Unknown for 5e96…, 3.47 seconds after the 5e96…/a5a1… bridge
            // (45.943 to 49.4166).
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:49.4166446Z\"," +
                "\"ET\":36," +
                "\"Cause\":80," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":3," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"MI\":[" +
                    "{\"CTSt\":\"CallDetail\"," +
                    "\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}]," +
                "\"SS\":3}",
                2);
            // ET 15, Cause 116 on 5e96… with DId 3025 and a two-entry DIds list: 3025 under DT 16
            // and 4006 under DT 17. No other event here uses DT 16 or DT 17. It shares Cause 116
            // with the bridge event two injections earlier.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:49.6676446Z\"," +
                "\"ET\":15,\"Cause\":116," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DId\":\"3025\"," +
                    "\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                "\"DIds\":[" +
                    "{\"DT\":16," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                    "{\"DT\":17," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}]," +
                "\"FSCId\":\"\"," +
                "\"SS\":3}",
                2
            );
            // TransferringState Unknown, now for a5a1…, 1.77 seconds after the ET 15 event
            // (49.6676 to 51.4359).
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:51.4359071Z\"," +
                "\"ET\":36," +
                "\"Cause\":80," +
                "\"CLD\":{" +
                    "\"GCId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"}," +
                "\"CId\":{" +
                    "\"CId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":3," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"MI\":[" +
                "{\"CTSt\":\"CallDetail\"," +
                "\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}]," +
                "\"SS\":3}",
                2
            );
            // One more Unknown for 5e96…, a millisecond after the a5a1… one. From here on, the
            // latest TransferringState reported for each of the two call ids is Unknown.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:41:51.4369076Z\"," +
                "\"ET\":36," +
                "\"Cause\":80," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                    "\"DId\":\"9912000\"," +
                    "\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}," +
                "\"DIds\":[" +
                    "{\"DT\":3," +
                    "\"Id\":\"9912000\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}]," +
                "\"MI\":[" +
                    "{\"CTSt\":\"CallDetail\"," +
                    "\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}]," +
                "\"SS\":3}",
                2
            );
            // ET 47, Cause 81, DS 5 on a5a1… with the 5e96…/a5a1… bridge ids, matching the earlier
            // ET 47 on the 6d4d…/a5a1… bridge. It comes 32.2 seconds after the last Unknown
            // (17:41:51.4369 to 17:42:23.663).
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:42:23.663\"," +
                "\"ET\":47," +
                "\"Cause\":81," +
                "\"CLD\":{" +
                    "\"GCId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                "\"CId\":{" +
                    "\"CId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DId\":\"4006\"," +
                    "\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                "\"DIds\":[" +
                    "{\"DT\":4," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"B.Carter\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                    "{\"DT\":5," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"Rick Hollis\"," +
                    "\"DeviceCallid\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                    "{\"DT\":15," +
                    "\"Id\":\"5900\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"}," +
                    "{\"DT\":9," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"Rick Hollis\"," +
                    "\"DeviceCallid\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}]," +
                "\"DS\":5," +
                "\"CD\":1," +
                "\"FSCId\":\"\"," +
                "\"OLLU\":\"\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3," +
                "\"BridgeAId\":\"5e96a804-6dd1-4df3-b4a9-baf3253ad69d\"," +
                "\"BridgeBId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                "\"ConferenceID\":\"\"," +
                "\"SMACId\":\"\"," +
                "\"HostIP\":\"10.33.28.91\"}",
                2
            );
            // ET 1, Cause 123 on a5a1… against 4006's SIP DId, with two identical DT 5 entries for
            // 4006, the same shape used for 3025 earlier. It follows 4006's ET 47 by 0.25 seconds
            // (23.663 to 23.914). It is 49.532 seconds after a5a1… opened at 17:41:34.382.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:42:23.914Z\"," +
                "\"ET\":1,\"Cause\":123," +
                "\"CLD\":{" +
                    "\"GCId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"}," +
                "\"CId\":{" +
                    "\"CId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                    "\"DId\":\"sip:4006@10.47.32.159\"," +
                    "\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                "\"DIds\":[" +
                    "{\"DT\":5," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                    "{\"DT\":5," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}]," +
                "\"FSCId\":\"a5a11441-190b-4421-b858-a6736b878cd6\"," +
                "\"SS\":3}",
                2
            );
            // Native ET 1, Cause 105 for 6089, with 3025 under DT 2, mirroring the first native ET
            // 1 for 6088 that listed 5900 there. 13:42:23.8196459-04:00 is 17:42:23.8196 UTC,
            // earlier in time than the a5a1… ET 1 but injected after it.
            InjectConversationEvent(
                "{\"IsNative\":true," +
                "\"T\":\"2018-08-08T13:42:23.8196459-04:00\"," +
                "\"ET\":1,\"Cause\":105," +
                "\"CLD\":{" +
                    "\"GCId\":\"6089\"}," +
                "\"CId\":{" +
                    "\"CId\":\"6089\"," +
                    "\"DId\":\"4006\"," +
                    "\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                "\"DIds\":[{\"DT\":5," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                    "{\"DT\":2," +
                    "\"Id\":\"3025\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}]," +
                "\"FSCId\":\"6089\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3}",
                2
            );

            // Second native ET 1 for 6089, 0.1 seconds later. It lists 4006 itself under DT 2,
            // matching the second 6088 ET 1, which named 3025.
            InjectConversationEvent(
                "{\"IsNative\":true," +
                "\"T\":\"2018-08-08T13:42:23.9207642-04:00\"," +
                "\"ET\":1,\"Cause\":105," +
                "\"CLD\":{" +
                    "\"GCId\":\"6089\"}," +
                "\"CId\":{" +
                    "\"CId\":\"6089\"," +
                    "\"DId\":\"4006\"," +
                    "\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                "\"DIds\":[{\"DT\":5," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                    "{\"DT\":2," +
                    "\"Id\":\"4006\"," +
                    "\"CLID\":\"\"," +
                    "\"DeviceCallid\":\"\"," +
                    "\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}]," +
                "\"FSCId\":\"6089\"," +
                "\"OIP\":\"10.47.32.159\"," +
                "\"MT\":2," +
                "\"SS\":3}",
                2
            );
            // ET 23 for 3025 with all call ids empty, the same device-only shape as the ET 22
            // preamble. 3025's ET 22 was at 17:39:02.0004 and this one is at 17:42:27.6808, 205.68
            // seconds later.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:42:27.6807642Z\"," +
                "\"ET\":23,\"Cause\":120," +
                "\"CLD\":{\"GCId\":\"\"}," +
                "\"CId\":{\"CId\":\"\"," +
                "\"DId\":\"sip:3025@10.47.32.159\"," +
                "\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}," +
                "\"FSCId\":\"\"," +
                "\"SS\":3}",
                2
            );
            // ET 23 for 4006, 2.256 seconds after 3025's. 4006's ET 22 was at 17:39:03.7554, so
            // its ET 22 to ET 23 span is 206.18 seconds, against 205.68 for 3025. This is the last
            // injected event; everything after it only reads results.
            InjectConversationEvent(
                "{\"T\":\"2018-08-08T17:42:29.9367642Z\"," +
                "\"ET\":23,\"Cause\":120," +
                "\"CLD\":{\"GCId\":\"\"}," +
                "\"CId\":{\"CId\":\"\"," +
                "\"DId\":\"sip:4006@10.47.32.159\"," +
                "\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}," +
                "\"FSCId\":\"\"," +
                "\"SS\":3}",
                2
            );

            // dt1 is 13:30:00 with DateTime.Kind Unspecified, since the constructor is given no
            // kind. In the -04:00 offset used by the native events, the whole replay falls between
            // 13:39:02 and 13:42:30, 9 to 13 minutes after dt1. The same dt1 is passed to all
            // three interval lookups below.
            var dt1 = new DateTime(2018, 08, 08, 13, 30, 0);
            // a1 is the result of GetCreateAgentInterval on fsAgent1's AgentByPeriod, called with
            // dt1, and it holds the counters the first five asserts check. a2 comes from the same
            // dt1 argument, so the two agents are compared for the same lookup key.
            var a1 = fsAgent1.AgentByPeriod.GetCreateAgentInterval(dt1);
            // a2 is fetched the same way from fsAgent2, and the last three asserts read it.
            var a2 = fsAgent2.AgentByPeriod.GetCreateAgentInterval(dt1);
            // s is the interval for dt1 from fsQueue1.IntervalData, fetched with false as the
            // second argument.
            var s = fsQueue1.IntervalData.GetCreateInterval(dt1, false);
            // Each check uses Assert.IsTrue with an exact integer comparison and a string.Format
            // message that prints the actual value in brackets, so a failure shows what the
            // counter held. This one requires a1 to record exactly one NonACD call.
            Assert.IsTrue(a1.NonACDCount == 1, string.Format("Expected a1.NonACDCount == 1 Was [{0}]", a1.NonACDCount));
            // NonACDDuration must equal 33 exactly, so any change in the whole number produced
            // fails the test. Among the shown timestamps, the ET 6 on the 6d4d… leg at
            // 17:41:12.003 and the two 3025 ET 1 events at 45.474 are 33.471 seconds apart.
            Assert.IsTrue(a1.NonACDDuration == 33, string.Format("Expected a1.NonACDDuration == 33 Was [{0}]", a1.NonACDDuration));
            // OutCount must be exactly 1 for a1.
            Assert.IsTrue(a1.OutCount == 1, string.Format("Expected a1.v == 1 Was [{0}]", a1.OutCount));
            // OutDuration must equal 11. The a5a1… call id, whose first event lists 4006 with CLID
            // Outbound Call, opened at 17:41:34.382. Its ET 1 against 3025's SIP id came at
            // 45.474, 11.092 seconds later.
            Assert.IsTrue(a1.OutDuration == 11, string.Format("Expected a1.OutDuration == 44 Was [{0}]", a1.OutDuration));
            // TransOutCount must be exactly 1 for a1; this is the last check on a1.
            Assert.IsTrue(a1.TransOutCount == 1, string.Format("Expected a1.TransOutCount == 1 Was [{0}]", a1.TransOutCount));
            // a2 must also record exactly one NonACD call, so each of the two agents shows one,
            // even though the replay contains three call ids.
            Assert.IsTrue(a2.NonACDCount == 1, string.Format("Expected a2.NonACDCount == 1 Was [{0}]", a2.NonACDCount));
            // NonACDDuration for a2 must be 52, a different value from a1's 33. For comparison,
            // a5a1… spans 49.532 seconds, from 17:41:34.382 to 4006's ET 1 at 17:42:23.914, and
            // 4006's ET 23 arrives at 17:42:29.9368.
            Assert.IsTrue(a2.NonACDDuration == 52, string.Format("Expected a2.NonACDDuration == 52 Was [{0}]", a2.NonACDDuration));
            // TransInCount must be exactly 1 for a2, the final assertion of the scenario.
            Assert.IsTrue(a2.TransInCount == 1, string.Format("Expected a2.TransInCount == 1 Was [{0}]", a2.TransInCount));
        }

        #endregion
    }
}
