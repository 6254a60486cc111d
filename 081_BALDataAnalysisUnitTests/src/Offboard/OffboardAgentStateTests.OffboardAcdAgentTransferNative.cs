/*
 * Replays a recorded stream of conversation events, written as JSON strings, through
 * InjectConversationEvent and checks the agent state the analysis derives from them. The one NUnit
 * test interleaves two event families: events keyed by GUID call ids, and events flagged
 * "IsNative": true that use short numeric call ids such as 1174, 1175 and 1176. Assertions sit at
 * checkpoints inside the stream and read fsAgent1 and fsAgent2 through GetOverridingState,
 * Inbox.Items.Count and LoggedIn. Each checkpoint therefore depends on every event injected before
 * it, so inserting, removing or reordering an event can change what a later assertion sees.
 */
using System;
using System.Linq;

using NUnit.Framework;
using NUnit.Mocks;

using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardAgentStateTests
      : OffboardTesterBase
    {
        #region CallLogs

        /// <summary>
        /// Runs as a single parameterless NUnit test whose whole scenario lives in the literal JSON
        /// strings below. Every InjectConversationEvent call passes 2 as its second argument, so
        /// the events differ only in their JSON bodies. When editing, keep each string valid JSON
        /// with its inner quotes escaped as \", and keep the doubled escaping (\\\") inside the
        /// embedded XML declarations.
        /// </summary>
        [Test]
        public void OffboardAcdAgentTransferNative()
        {
            #region Offboarding Done by the thin client...
            // The stream opens with a minimal event carrying only T, ET and SS, with no CLD, CId
            // or DIds members. Its T has an explicit -04:00 offset, while most of the following
            // non-native events write T ending in Z or with no zone at all.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:12.706-04:00\",\"ET\":37,\"SS\":3}", 2);
            // An ET 22 event whose GCId, CId and FSCId are all empty strings, so no call id ties
            // it to any later event; only the DId, a sip URI, identifies the device.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:13.0944172Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2001@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
            //returning from restperiod
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:37.6724172Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
            //finshing returning from rest period
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:37.6724172Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"eae1e018-15d2-4f9c-81b3-96176264f924\"]}", 2);

            //server event
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:47.7034172Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>f8878036-cfa6-46cb-9b92-8f69d55e9717</GlobalCallId>\"}],\"SS\":3}", 2);

            // First event of the GUID-keyed call: GCId and CId both hold the same GUID, DId is
            // 3000, and DIds lists four entries with DT 4, 5, 15 and 9. It has DS 1 and CD 1. Its
            // T carries no zone and reads earlier than the ET 36 event just before it, so the
            // injection order here does not follow T order.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:47.645\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Sam Po\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
            // Each ET 36 event with Cause 80 carries exactly one MI item of type CallDetail whose
            // CT is a UTF-16 XML fragment holding a single element. In this run they all name
            // device 3000 as the lone DT 3 entry. The values inside the XML repeat numbers already
            // present in the surrounding events' DIds.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:47.8624172Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>7001</PFANI>\"}],\"SS\":3}", 2);
            // Same call and DIds as the ET 21 event before, except that DS moves from 1 to 3 and
            // the DT 15 entry now has DeviceCallid filled with the call's GUID.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:47.645\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Sam Po\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:47.8934172Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>7001</ANI>\"}],\"SS\":3}", 2);
            // This event and the next share the same T to the tenth of a microsecond, so anything
            // that orders by T alone sees a tie between them.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:48.1404172Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>7001</PhoneNumber>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:48.1404172Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>3000</PFDNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:48.1474172Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>3000</DNIS>\"}],\"SS\":3}", 2);
            // Repeats the DIds of the preceding ET 10 event, with Cause 77 and an added empty
            // ConferenceID member.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:47.645\",\"Cause\":77,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Sam Po\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
            // A second ET 10 event on the same call with identical DIds and DS 3; only T differs
            // from the earlier ET 10.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:47.905\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Sam Po\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
            // ET 42 event naming only device 3000 as DT 3, with CD 1 and no DS. An ET 43 event of
            // exactly the same shape follows later, differing only in ET and T.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:48.376Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
            // ET 6 with Cause 77 and DS 16; the DIds order differs from the ET 10 events (DT 5
            // first), and it includes a DT 16 entry with an empty Id. Both the DT 4 and DT 15
            // entries carry the call GUID as DeviceCallid here.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:47.905\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Sam Po\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":16,\"Id\":\"\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"}],\"DS\":16,\"CD\":1,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // Another run of CallDetail events; for this call GUID they repeat it as CallID and
            // TicketId, then give caller-name text twice under two different element names.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:48.1824172Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallID>f8878036-cfa6-46cb-9b92-8f69d55e9717</CallID>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:48.1834172Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>f8878036-cfa6-46cb-9b92-8f69d55e9717</TicketId>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:48.1854172Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>7001 - Sam Po</PFCALLERNAME>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:48.1864172Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>7001 - Sam Po</CallerName>\"}],\"SS\":3}", 2);
            // The CId DId changes from 3000 to 20000 here while the DT 5 entry still names 3000;
            // the next event moves DT 5 to 20000 as well.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:52.245\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Sam Po\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
            // ET 12 with Cause 103, DS 5 and "IsACD": true, the first event in the stream to carry
            // IsACD. DT 5 now names 20000, matching the CId DId.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:52.245\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Sam Po\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
            // Closes the ET 42 and ET 43 pair on device 3000; apart from ET and T it matches the
            // ET 42 event field for field.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:52.495Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
            // From this event on, FSCId holds the call GUID instead of an empty string, and DIds
            // name 20000 with DT 13.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:52.495Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"SS\":3}", 2);
            // ET 9 event whose CId DId is a sip URI while the GCId stays the same GUID; DIds name
            // Id 100 as DT 9 and 7001 as DT 4.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:53.245Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":9,\"Id\":\"100\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"SS\":3}", 2);
            // ET 3 with Cause 39 names 20000 as DT 13 and a different Id, 322000, as DT 5.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:53.496Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"322000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"SS\":3}", 2);
            // Starts a second GUID as the CId while CLD GCId keeps the first GUID, and CD becomes
            // 2. The DT 4 entry for 7001 carries the first GUID as DeviceCallid and the DT 5 entry
            // for 2000 carries the second, so both call legs can be linked to one GCId.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:53.965\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\",\"DId\":\"7001\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Sam Po\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
            // Same two-GUID layout as the ET 21 event before; DS moves from 1 to 3 and the CLID
            // text on the 2000 entries changes.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:54.085\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\",\"DId\":\"7001\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Sam Po\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
            // First IsNative event: numeric call 1174 used as GCId, CId and FSCId, naming 2000 as
            // DT 5 and DT 3 and 7001 as DT 4. Its T is 16:38:54.14 at -04:00, which is 20:38:54.14
            // UTC. That places it just after the preceding event's 20:38:54.085, which is written
            // without a zone.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T16:38:54.1434172-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1174\"},\"CId\":{\"CId\":\"1174\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1174\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // ET 6 with DS 16 and CD 2 on the first GUID; the DT 16 entry names 20000 with the
            // second GUID as its DeviceCallid.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:58.185\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Sam Po\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":16,\"Id\":\"20000\",\"DeviceCallid\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"7001 - Sam Po\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // First checkpoint, taken once the GUID-keyed call and native call 1174 have both been
            // seen: fsAgent1 must report Talking as its overriding state.
            Assert.AreEqual(AgentStates.Talking, fsAgent1.GetOverridingState());
            // The same checkpoint expects exactly one item in fsAgent1's inbox; the final checks
            // expect this count to drop to 0.
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);
            // ET 46 with DS 15 and IsACD true adds BridgeAId and BridgeBId naming the first and
            // second GUIDs. Compared with the ET 21 event that opened the second GUID, the
            // DeviceCallid values on the DT 4 and DT 5 entries are swapped.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:58.205\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Sam Po\",\"DeviceCallid\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"BridgeBId\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);

            // Native ET 6 on call 1174, with DIds naming 2000 as DT 9 and DT 5 and 7001 as DT 4.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T16:38:58.2504172-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1174\"},\"CId\":{\"CId\":\"1174\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1174\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // CallDetail events for the second GUID use the GUID itself as CLD GCId, CId, DId and
            // the DT 3 Id, unlike the earlier ones, which named device 3000.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:58.4244172Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\"},\"CId\":{\"CId\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\",\"DId\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\"},\"DIds\":[{\"DT\":3,\"Id\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>f1ab249f-2ed9-4e87-b21e-86352836c7a0</GlobalCallId>\"}],\"SS\":3}", 2);
            // Carries the second GUID as TicketId, mirroring the TicketId event sent earlier for
            // the first GUID.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:58.4254172Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\"},\"CId\":{\"CId\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\",\"DId\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\"},\"DIds\":[{\"DT\":3,\"Id\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>f1ab249f-2ed9-4e87-b21e-86352836c7a0</TicketId>\"}],\"SS\":3}", 2);
            // This event and the next carry caller-name text for the second GUID; their T values
            // match the TicketId event to the tenth of a microsecond.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:58.4254172Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\"},\"CId\":{\"CId\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\",\"DId\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\"},\"DIds\":[{\"DT\":3,\"Id\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>7001 - Sam Po</PFCALLERNAME>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2016-07-19T20:38:58.4254172Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\"},\"CId\":{\"CId\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\",\"DId\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\"},\"DIds\":[{\"DT\":3,\"Id\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>7001 - Sam Po</CallerName>\"}],\"SS\":3}", 2);

            //outbound
            InjectConversationEvent("{\"T\":\"2016-07-19T20:39:00.405\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\",\"DId\":\"7001\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Sam Po\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"}],\"DS\":6,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);

            //inbound is connecting

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T16:39:00.4974172-04:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"1174\"},\"CId\":{\"CId\":\"1174\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":10,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1174\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // Opens a second native call, 1175, from 2000 to 2001: 2001 appears as DT 5 and DT 3,
            // and 2000 as DT 4. Call 1174 is still open at this point; its last event before this
            // one is the ET 8 event.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T16:39:04.9434172-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1175\"},\"CId\":{\"CId\":\"1175\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1175\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // ET 11 on call 1175 with the CId DId set to 2000 and two DIds entries, 2000 as DT 4
            // and 2001 as DT 5.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T16:39:05.3684172-04:00\",\"ET\":11,\"Cause\":77,\"CLD\":{\"GCId\":\"1175\"},\"CId\":{\"CId\":\"1175\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1175\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // Repeats the ET 4 event of call 1175 at the same T as the ET 11 event, but with the
            // CId DId set to 2000 instead of 2001.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T16:39:05.3684172-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1175\"},\"CId\":{\"CId\":\"1175\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1175\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // ET 6 on call 1175 viewed from DId 2001, which is listed as both DT 9 and DT 5.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T16:39:09.4634172-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1175\"},\"CId\":{\"CId\":\"1175\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":9,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1175\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // Second checkpoint, after call 1175 is opened: fsAgent2 must report Busy, not
            // Talking.
            Assert.AreEqual(AgentStates.Busy, fsAgent2.GetOverridingState());
            // fsAgent2 must hold exactly one inbox item at this point; it too must be empty at the
            // final checks.
            Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);


            // Same ET 6 on call 1175 as before, now with CId DId 2000 and a later T.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T16:39:09.8834172-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1175\"},\"CId\":{\"CId\":\"1175\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":9,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1175\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // ET 15 with Cause 116 uses PId and SId inside CLD instead of GCId: PId is 1175 and
            // SId is "0". CIds lists a new numeric id, 1176, for both 7001 and 2001, and DIds name
            // 2000 as DT 16 and 2001 as DT 17.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T16:39:14.5324172-04:00\",\"ET\":15,\"Cause\":116,\"CLD\":{\"PId\":\"1175\",\"SId\":\"0\"},\"CId\":{\"CId\":\"1175\",\"DId\":\"2001\"},\"CIds\":[{\"CId\":\"1176\",\"DId\":\"7001\"},{\"CId\":\"1176\",\"DId\":\"2001\"}],\"DIds\":[{\"DT\":16,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":17,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1175\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // GUID-keyed ET 10 on the second GUID with DS 9; it lands between the two native ET 15
            // events.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:39:14.725\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\",\"DId\":\"7001\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Sam Po\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
            // Second ET 15 with Cause 116, now with PId 1174 and SId 1175, so both earlier native
            // calls are referenced next to the same CIds entries for 1176.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T16:39:14.7324172-04:00\",\"ET\":15,\"Cause\":116,\"CLD\":{\"PId\":\"1174\",\"SId\":\"1175\"},\"CId\":{\"CId\":\"1174\",\"DId\":\"2000\"},\"CIds\":[{\"CId\":\"1176\",\"DId\":\"7001\"},{\"CId\":\"1176\",\"DId\":\"2001\"}],\"DIds\":[{\"DT\":16,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":17,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1174\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // After both ET 15 events, fsAgent2 must have moved from Busy to Talking.
            Assert.AreEqual(AgentStates.Talking, fsAgent2.GetOverridingState());
            #endregion

            // ET 47 with DS 5 carries the same BridgeAId and BridgeBId pair as the ET 46 event,
            // with CD 1 and the CId DId back on 20000.
            InjectConversationEvent("{\"T\":\"2016-07-19T20:39:21.865\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},\"CId\":{\"CId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Sam Po\",\"DeviceCallid\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam Porter\",\"DeviceCallid\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"f8878036-cfa6-46cb-9b92-8f69d55e9717\",\"BridgeBId\":\"f1ab249f-2ed9-4e87-b21e-86352836c7a0\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
            // Native ET 1 with Cause 105 on call 1176, the id first seen only inside CIds; it
            // names 2001 as DT 5 and DT 2.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T16:39:21.9694172-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1176\"},\"CId\":{\"CId\":\"1176\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1176\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // Final checks, taken after the ET 47 bridge event and the native ET 1 on 1176:
            // fsAgent1 must be in WrapUp.
            Assert.AreEqual(AgentStates.WrapUp, fsAgent1.GetOverridingState());
            // fsAgent1 must still be logged in after the call ends.
            Assert.IsTrue(fsAgent1.LoggedIn);
            // fsAgent1's inbox count must fall from the 1 asserted at the first checkpoint to 0.
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);
            // fsAgent2 must have moved from Talking to WrapUp.
            Assert.AreEqual(AgentStates.WrapUp, fsAgent2.GetOverridingState());
            // fsAgent2 must still be logged in.
            Assert.IsTrue(fsAgent2.LoggedIn);
            // fsAgent2's inbox count must fall from the 1 asserted at its Busy checkpoint to 0.
            Assert.AreEqual(0, fsAgent2.Inbox.Items.Count);

        }
        #endregion
    }
}
