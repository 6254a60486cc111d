/*
 * Replays one recorded call, as 54 JSON conversation events fed in a fixed order through
 * InjectConversationEvent, and then checks the statistics that fsQueue1 and fsQueue2 hold. The
 * call comes in from 4011 to 9912000 and is offered on 8021 and to extension 3025. It then moves
 * to 8022, where extension 4006 takes it on a leg that is bridged to the original call.
 * SetupConfigAnsBy2 must run before any event is injected. The assertions read each queue's
 * interval record for the 08:15 slice, then its running QueueTotals. Both reads take place only
 * after the last event is in.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        /// <summary>
        /// Covers a call that leaves its first queue and is answered from the second. The expected
        /// counters and whole-second durations depend on the injection order and the exact
        /// timestamps of the events below. Reordering the events or editing a stamp changes the
        /// input the assertions were written against.
        /// </summary>
        [Test]
        public void ACDInterflow()
        {
            // Runs before the first event, so whatever it configures is already in place when that
            // event is processed. The argument 0 is passed as given.
            SetupConfigAnsBy2(0);

            // The two records for 3025 come before any call exists. They carry empty call ids, and
            // the second one lists group key e1008140 in GRP. The same key later appears as the
            // DevicePkey of the record with Id "1" on the 3025 side.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:25:45.6578117Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:25:45.6578117Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e1008140-2e7d-43cf-bb16-add9f58b207c\"]}",
                2);
            // The same pair of records for 4006, with group key e60aae46 in GRP. That key comes
            // back as the DevicePkey of the record with Id "2" once the call reaches the 4006
            // side. Both opening pairs are stamped about 12 to 16 seconds before the call's first
            // record.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:25:49.1638117Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"FSCId\":\"\",\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:25:49.1638117Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e60aae46-ee8d-44f2-a39b-2314d9855862\"]}",
                2);
            // Call 9ebef86a is first seen here, from 4011 to 9912000. Its CLD.GCId and CId.CId are
            // the same, and most later records keep that GCId. This stamp has no zone suffix,
            // unlike the Z-suffixed and -04:00 stamps elsewhere. The run therefore feeds all three
            // timestamp styles to the same method.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:01.338\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"Jordan2 Reyes\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2);
            // Same call and millisecond as the record before it, now with ET 10 and DS 3. Its DT
            // 15 entry also carries the call id in DeviceCallid, where the previous record left
            // that field empty.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:01.338\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"Jordan2 Reyes\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},{\"DT\":9,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2);
            // This record has no ET field. In every other respect it matches the ET 10 record
            // before it, apart from its later stamp and Cause 77.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:01.359\",\"Cause\":77,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"Jordan2 Reyes\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},{\"DT\":9,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2);
            // Starts nine CallDetail records that each carry a single XML element in MI.CT:
            // GlobalCallId, PFANI, ANI, PhoneNumber, PFDNIS, DNIS, TicketId, PFCALLERNAME and
            // CallerName. The C# sequence backslash-backslash-backslash-quote yields a backslash
            // and a quote in the string. The JSON reader then turns that into a plain quote inside
            // the XML declaration.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:01.451148Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>9ebef86a-1d96-4547-bdd7-0c95a019ca4a</GlobalCallId>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:01.451148Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>4011</PFANI>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:01.451148Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>4011</ANI>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:01.451148Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>4011</PhoneNumber>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:01.451148Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9912000</PFDNIS>\"}],\"SS\":3}",
                2);
            // From this record on, the CallDetail stamps move from .451148Z to .4521465Z. The last
            // five of the nine records share the later value.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:01.4521465Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9912000</DNIS>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:01.4521465Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>9ebef86a-1d96-4547-bdd7-0c95a019ca4a</TicketId>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:01.4521465Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Jordan2 Reyes</PFCALLERNAME>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:01.4521465Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Jordan2 Reyes</CallerName>\"}],\"SS\":3}",
                2);
            // Two records share the .479 stamp for 9912000. The ET 10 record repeats DS 3, and the
            // ET 6 record carries DS 16. After these, the call's records name 8021 instead of
            // 9912000.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:01.479\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"Jordan2 Reyes\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},{\"DT\":9,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:01.479\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"Jordan2 Reyes\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},{\"DT\":9,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2);
            // DId and DPkey switch here to 8021 and 034a0313, and SiteId appears for the first
            // time. Later records for the 8021 and 8022 legs keep the same SiteId.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:01.519\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"Jordan2 Reyes\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":15,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},{\"DT\":9,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2);
            // IsACD first appears as true here, at the same millisecond as the ET 10 record for
            // 8021, with DS 5 and Cause 103.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:01.519\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"Jordan2 Reyes\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":15,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},{\"DT\":9,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2);
            // Two records on the 9912000 side share one stamp, ET 42 followed by ET 43. Both have
            // CD 1 and no DS field.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:01.77Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:01.77Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}",
                2);
            // The FSCId of this 8021 record is set to the call id, and its DIds list holds two
            // identical DT 13 entries. The 3025-side record that follows carries the same
            // 12:26:02.182Z stamp.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:02.182Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"FSCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"SS\":3}",
                2);
            // The DT 9 entry names Id "1" with DevicePkey e1008140, the group key from the opening
            // 3025 records. The entry for 4011 has an empty CLID.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:02.182Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"1\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e1008140-2e7d-43cf-bb16-add9f58b207c\"},{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"SS\":3}",
                2);
            // This record names 8021 and an Id 3000025 that has no DevicePkey. The matching record
            // for 8022 later in the run does carry one.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:02.432Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":5,\"Id\":\"3000025\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"SS\":3}",
                2);
            // A new leg, 843929d4, starts toward 3025. CLD.GCId stays 9ebef86a, which ties the leg
            // to the original call, and CD is 2 rather than 1. The 3025 entries carry the CLID
            // text "Outbound Call".
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:02.778\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"843929d4-adb8-4dbe-b9f9-ec27e94ac891\",\"DId\":\"4011\"},\"DIds\":[{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"Jordan2 Reyes\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"843929d4-adb8-4dbe-b9f9-ec27e94ac891\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2);
            // Same leg, now ET 10 with DS 3. The CLID on the 3025 entries changes from "Outbound
            // Call" to a personal-name text.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:02.92\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"843929d4-adb8-4dbe-b9f9-ec27e94ac891\",\"DId\":\"4011\"},\"DIds\":[{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"Jordan2 Reyes\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Casey Hollis 3025\",\"DeviceCallid\":\"843929d4-adb8-4dbe-b9f9-ec27e94ac891\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Casey Hollis 3025\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2);
            // IsNative is true, and the call id 14822 is numeric rather than a GUID. The record is
            // tied to 3025 only through DPkey ab86c58e. Its stamp, 08:26:02.9205629-04:00, is
            // 12:26:02.9205629 UTC, within a millisecond of the unsuffixed 12:26:02.92 on the
            // record before it.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-06-21T08:26:02.9205629-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"14822\"},\"CId\":{\"CId\":\"14822\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"14822\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2);
            // This is the second ET 12 record for 8021 that has FSCId set. It comes about 20.05
            // seconds after the first, at 12:26:02.182Z, and shares its stamp with the next record
            // for leg 843929d4.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:22.2275629Z\",\"ET\":12,\"Cause\":99,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"FSCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"SS\":3}",
                2);
            // An ET 1 record with Cause 14 for leg 843929d4, whose DIds pair 3025 with 8021. It
            // carries a UD value of "45", which is passed through as it stands.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:22.2275629Z\",\"ET\":1,\"Cause\":14,\"CLD\":{\"GCId\":\"843929d4-adb8-4dbe-b9f9-ec27e94ac891\"},\"CId\":{\"CId\":\"843929d4-adb8-4dbe-b9f9-ec27e94ac891\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"FSCId\":\"\",\"UD\":\"45\",\"SS\":3}",
                2);
            // The native 14822 record, ET 1 at 08:26:22.3363202-04:00. That is 12:26:22.3363202
            // UTC, about 0.11 seconds after the previous record.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-06-21T08:26:22.3363202-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"14822\"},\"CId\":{\"CId\":\"14822\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"14822\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2);
            // Names 8021 and 8022 together, at 12:26:32.6153202Z. That is 30.433 seconds after the
            // 8021 records stamped 12:26:02.182Z. The queue-1 interflow assertions expect 30.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:32.6153202Z\",\"ET\":3,\"Cause\":1,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":5,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"FSCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"SS\":3}",
                2);
            // The call's records now use DId 8022 and DPkey 33eb031b. The 8022 entries carry the
            // same name text that the 3025 leg showed earlier.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:32.779\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"Jordan2 Reyes\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8022\",\"CLID\":\"Casey Hollis 3025\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},{\"DT\":15,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},{\"DT\":9,\"Id\":\"8022\",\"CLID\":\"Casey Hollis 3025\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2);
            // The second IsACD record for the original call, at the same millisecond as the ET 10
            // record for 8022. Like the first one on 8021, it has DS 5, Cause 103 and the SiteId.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:32.779\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"Jordan2 Reyes\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8022\",\"CLID\":\"Casey Hollis 3025\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},{\"DT\":15,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},{\"DT\":9,\"Id\":\"8022\",\"CLID\":\"Casey Hollis 3025\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2);
            // Stamped 12:26:33.029Z, yet injected before the Redirect record stamped
            // 12:26:32.9525553Z. The sequence is therefore not strictly in time order, so moving
            // records around can change the order the processor sees.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:33.029Z\",\"ET\":12,\"Cause\":102,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":13,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},{\"DT\":13,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"FSCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"SS\":3}",
                2);
            // A lone CallDetail record whose Redirect element holds 8021, the first queue number.
            // It arrives after the call's records have already switched to 8022.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:32.9525553Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Redirect>8021</Redirect>\"}],\"SS\":3}",
                2);
            // The DT 9 entry names Id "2" with DevicePkey e60aae46, the group key from the opening
            // 4006 records. This mirrors the Id "1" record on the 3025 side.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:33.7045553Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":9,\"Id\":\"2\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e60aae46-ee8d-44f2-a39b-2314d9855862\"},{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"SS\":3}",
                2);
            // This record pairs 8022 with 4006, and unlike the 8021-to-3000025 record it gives
            // 4006's DevicePkey.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:33.9545553Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":13,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"SS\":3}",
                2);
            // Leg 3cfe99a1 starts toward 4006, with CD 2, IsACD true and CLD.GCId still 9ebef86a.
            // It is stamped 12:26:34.299, exactly 5.000 seconds before the ET 6 record on the same
            // leg.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:34.299\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\",\"DId\":\"4011\"},\"DIds\":[{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"Jordan2 Reyes\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2);
            // The native 14823 record is tied to 4006 through DPkey 475cda1d. Its stamp,
            // 08:26:34.4239833-04:00, is 12:26:34.4239833 UTC.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-06-21T08:26:34.4239833-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"14823\"},\"CId\":{\"CId\":\"14823\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"14823\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2);
            // ET 10 with DS 3 on leg 3cfe99a1. As on the 3025 leg, the CLID text changes from
            // "Outbound Call" to a personal name.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:34.739\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\",\"DId\":\"4011\"},\"DIds\":[{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"Jordan2 Reyes\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Morgan Avery\",\"DeviceCallid\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Morgan Avery\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2);
            // ET 6 with DS 16 at 12:26:39.299. This is 5.000 seconds after the leg's first record,
            // which matches the 5 expected for queue 2's TotalTTAns.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:39.299\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\",\"DId\":\"4011\"},\"DIds\":[{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"Jordan2 Reyes\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Morgan Avery\",\"DeviceCallid\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Morgan Avery\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2);
            // This record carries BridgeAId set to the original call and BridgeBId set to leg
            // 3cfe99a1, with DS 15 and CD 1. It is stamped 12:26:39.32, about 32.18 seconds before
            // the ET 47 record that still carries the same bridge ids.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:26:39.32\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"Jordan2 Reyes\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Morgan Avery\",\"DeviceCallid\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Morgan Avery\",\"DeviceCallid\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"BridgeBId\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2);
            // The native 14823 record with ET 6, at 08:26:39.4562015-04:00, which is
            // 12:26:39.4562015 UTC.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-06-21T08:26:39.4562015-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"14823\"},\"CId\":{\"CId\":\"14823\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"14823\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2);
            // An ET 25 record for 3025 with empty call ids, the same shape as the opening
            // per-extension records. It arrives while the 4006 bridge is still in place.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:27:07.0342015Z\",\"ET\":25,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3}",
                2);
            // ET 47 with Cause 81 and DS 5, keeping both bridge ids, at 12:27:11.5. That is 32.18
            // seconds after the bridge record, and queue 2's talk assertions expect 32.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:27:11.5\",\"ET\":47,\"Cause\":81,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":4,\"Id\":\"4011\",\"CLID\":\"Jordan2 Reyes\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Morgan Avery\",\"DeviceCallid\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Morgan Avery\",\"DeviceCallid\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"BridgeBId\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2);
            // Two ET 1 records with Cause 123 share 12:27:11.751Z, one for leg 3cfe99a1 and one
            // for the original call. Both name 4006. The first lists two identical DT 5 entries
            // for 4006.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:27:11.751Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\"},\"CId\":{\"CId\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\",\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:27:11.751Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\"},\"CId\":{\"CId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":5,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"9ebef86a-1d96-4547-bdd7-0c95a019ca4a\",\"SS\":3}",
                2);
            // The first ET 38 record, on leg 3cfe99a1 at 12:27:12Z, has no DIds or FSCId fields.
            // The next native records are stamped earlier than this one.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:27:12Z\",\"ET\":38,\"Cause\":122,\"CLD\":{\"GCId\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\"},\"CId\":{\"CId\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"SS\":3}",
                2);
            // Two native 14823 ET 1 records share 08:27:11.6389156-04:00, which is
            // 12:27:11.6389156 UTC, earlier than the record injected just before them. They differ
            // only in their DT 2 entry: the first names 4011 and the second names 4006 with its
            // DevicePkey.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-06-21T08:27:11.6389156-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"14823\"},\"CId\":{\"CId\":\"14823\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":2,\"Id\":\"4011\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"14823\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-06-21T08:27:11.6389156-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"14823\"},\"CId\":{\"CId\":\"14823\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":2,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"14823\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2);
            // The second ET 38 record, with Cause 123, at 12:27:41.4559156Z. It comes 29.456
            // seconds after the first ET 38 at 12:27:12Z, which matches the 29 expected for queue
            // 2's WkTimerByAgentDuration.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:27:41.4559156Z\",\"ET\":38,\"Cause\":123,\"CLD\":{\"GCId\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\"},\"CId\":{\"CId\":\"3cfe99a1-0e12-41d8-9b37-5690c5a8ced4\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"SS\":3}",
                2);
            // The run closes with ET 23 records for 4006 and then 3025, both carrying empty call
            // ids like the opening records. The 3025 record is about 3 seconds after the 4006 one.
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:27:48.2209156Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"FSCId\":\"\",\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2018-06-21T12:27:51.2299156Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}",
                2);

            // The 08:15:00 value is built with an unspecified DateTimeKind. The native records put
            // the whole call at 08:26 to 08:27 at a -04:00 offset, which is the same span as the
            // 12:26 to 12:27 UTC stamps.
            DateTime testSlice = new DateTime(2018, 6, 21, 8, 15, 0);
            // With the second argument false, both queues are asked for their 08:15 interval. If
            // the object returned is not a QueueByPeriodData, the as cast yields null, and the
            // first property read on it throws instead of failing an assertion.
            var q1Perf = fsQueue1.IntervalData.GetCreateInterval(testSlice, false) as QueueByPeriodData;
            var q2Perf = fsQueue2.IntervalData.GetCreateInterval(testSlice, false) as QueueByPeriodData;

            // Read after every event has been injected, so these hold the queues' state at the end
            // of the run.
            var q1Totals = fsQueue1.QueueTotals;
            var q2Totals = fsQueue2.QueueTotals;

            // Queue 1 expects no ACD count, yet one offer, one interflow and one requeue. The
            // call's IsACD records for 8021 are followed by the move to 8022 before any bridge
            // forms.
            Assert.IsTrue(q1Perf.ACDCount == 0,
                $"Expected q1Perf.ACDCount == 0 was [{q1Perf.ACDCount}]");
            Assert.IsTrue(q1Perf.Offered == 1,
                $"Expected q1Perf.Offered == 1 was [{q1Perf.Offered}]");
            Assert.IsTrue(q1Perf.InterflowCount == 1,
                $"Expected q1Perf.InterflowCount == 1 was [{q1Perf.InterflowCount}]");
            // Both this and TotalTTInt expect 30 whole seconds. The data offers a 30.433-second
            // span between the 8021 records at 12:26:02.182Z and the 8021-to-8022 record at
            // 12:26:32.6153202Z.
            Assert.IsTrue(q1Perf.InterflowDuration == 30,
                $"Expected q1Perf.InterflowDuration == 30 was [{q1Perf.InterflowDuration}]");
            Assert.IsTrue(q1Perf.RequeueCount == 1,
                $"Expected q1Perf.RequeueCount  == 1 was [{q1Perf.RequeueCount}]");
            Assert.IsTrue(q1Perf.TotalTTInt == 30,
                $"Expected q1Perf.TotalTTInt ==30 was [{q1Perf.TotalTTInt}]");

            // Both the 15- and 60-minute averages expect 30, the same value asserted as the
            // interval's InterflowDuration for its single interflow.
            Assert.IsTrue(q1Totals.AvgIntf_15Min == 30,
                $"Expected q1Totals.AvgIntf_15Min == 30 was [{q1Totals.AvgIntf_15Min}]");
            Assert.IsTrue(q1Totals.AvgIntf_60Min == 30,
                $"Expected q1Totals.AvgIntf_60Min == 30 was [{q1Totals.AvgIntf_60Min}]");
            // The running totals expect the same single interflow as the 08:15 interval record,
            // with both windowed counts also at 1.
            Assert.IsTrue(q1Totals.InterflowCount == 1,
                $"Expected q1Totals.InterflowCount == 1 was [{q1Totals.InterflowCount}]");
            Assert.IsTrue(q1Totals.Interflowed_15Min == 1,
                $"Expected q1Totals.Interflowed_15Min == 1 was [{q1Totals.Interflowed_15Min}]");
            Assert.IsTrue(q1Totals.Interflowed_60Min == 1,
                $"Expected q1Totals.Interflowed_60Min == 1 was [{q1Totals.Interflowed_60Min}]");
            // All three offered counts in the totals expect 1. The one call is counted once on
            // queue 1 even though several records name 8021.
            Assert.IsTrue(q1Totals.Offered == 1, $"Expected q1Totals.Offered == 1 was [{q1Totals.Offered}]");
            Assert.IsTrue(q1Totals.Offered_15Min == 1,
                $"Expected q1Totals.Offered_15Min == 1 was [{q1Totals.Offered_15Min}]");
            Assert.IsTrue(q1Totals.Offered_60Min == 1,
                $"Expected q1Totals.Offered_60Min == 1 was [{q1Totals.Offered_60Min}]");
            // Matches the interval's RequeueCount of 1.
            Assert.IsTrue(q1Totals.RequeueCount == 1,
                $"Expected q1Totals.RequeueCount == 1 was [{q1Totals.RequeueCount}]");

            // Queue 2 expects the ACD count and offer that queue 1 lacked. Only the 8022 and 4006
            // side of the run has a bridge record linking the original call to an answering leg.
            Assert.IsTrue(q2Perf.ACDCount == 1, $"Expected q2Perf.ACDCount == 1 was [{q2Perf.ACDCount}]");
            Assert.IsTrue(q2Perf.Offered == 1, $"Expected q2Perf.Offered == 1 was [{q2Perf.Offered}]");
            Assert.IsTrue(q2Perf.AnsACDByAgentCount == 1,
                $"Expected q2Perf.AnsACDByAgentCount == 1 was [{q2Perf.AnsACDByAgentCount}]");
            // AnsACDByAgentDuration and TotalTalk both expect 32. The span from the bridge record
            // at 12:26:39.32 to the ET 47 record at 12:27:11.5 is 32.18 seconds.
            Assert.IsTrue(q2Perf.AnsACDByAgentDuration == 32,
                $"Expected q2Perf.AnsACDByAgentDuration == 32 was [{q2Perf.AnsACDByAgentDuration}]");
            Assert.IsTrue(q2Perf.AnsBy1Count == 1, $"Expected q2Perf.AnsBy1Count == 1 was [{q2Perf.AnsBy1Count}]");
            Assert.IsTrue(q2Perf.ServiceCount == 1, $"Expected q2Perf.ServiceCount == 1 was [{q2Perf.ServiceCount}]");
            Assert.IsTrue(q2Perf.TotalTalk == 32, $"Expected q2Perf.TotalTalk == 32 was [{q2Perf.TotalTalk}]");
            // 5 matches the exact 5.000-second gap between the leg's first record at 12:26:34.299
            // and its ET 6 record at 12:26:39.299.
            Assert.IsTrue(q2Perf.TotalTTAns == 5, $"Expected q2Perf.TotalTTAns == 5 was [{q2Perf.TotalTTAns}]");
            // One timer record by agent is expected. Its duration check comes next.
            Assert.IsTrue(q2Perf.WkTimerByAgentCount == 1,
                $"Expected q2Perf.WkTimerByAgentCount  == 1 was [{q2Perf.WkTimerByAgentCount}]");
            // 29 matches the 29.456-second gap between the two ET 38 records on leg 3cfe99a1, at
            // 12:27:12Z and 12:27:41.4559156Z.
            Assert.IsTrue(q2Perf.WkTimerByAgentDuration == 29,
                $"Expected q2Perf.WkTimerByAgentDuration  == 29 was [{q2Perf.WkTimerByAgentDuration}]");
        }
    }
}
