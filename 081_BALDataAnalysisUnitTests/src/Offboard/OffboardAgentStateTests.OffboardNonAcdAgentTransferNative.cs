/*
 * Replays a recorded run of PBX and native conversation events through InjectConversationEvent and
 * checks how two agents react. A call on one global call id gains a second call id that shares the
 * same GCId, and the native side links its own short ids into a third conversation. Each JSON
 * string goes in the order of the calls, and the fixture's agents carry state from one injection
 * to the next. Checkpoints sit between three phases: fsAgent1 Busy with one inbox item, then
 * fsAgent2 likewise, then both Idle, logged in and empty. Reordering, adding or dropping events
 * changes what each checkpoint sees.
 */
namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using System;
    using System.Linq;
    using NUnit.Framework;

    using Rhino.Mocks;
    using jaltaRen.BAL.DataAnalysis;
    using jaltaRen.UnitTests.Common;
    using jaltaRen.BAL.DataAnalysis.Devices;


    /// <summary>
    /// Test agent state.
    /// </summary>
    [TestFixture]
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        /// <summary>
        /// Test an agent's overriding state when offboard is receiving native events.
        /// </summary>
        [Test]
        public void OffboardNonAcdAgentTransferNative()
        {
            #region JSON

            // The first three strings carry no call identity. This one holds only T, ET and SS,
            // and the next two leave GCId, CId.CId and FSCId empty. All three are injected before
            // any call exists, so the handler meets events with blank ids ahead of the real
            // traffic.
            string strJSONConversationEvent11 = "{\"T\":\"2016-07-19T19:26:10.706-04:00\",\"ET\":37,\"SS\":3}";
            // Differs from the next string only in the DId of its CId, 2000 here against 2001, so
            // each of those two device ids receives an event of the same shape before the call
            // starts.
            string strJSONConversationEvent12 = "{ \"T\":\"2016-07-19T19:26:10.706\",\"ET\":22,\"Cause\":120,\"CLD\":{ \"GCId\":\"\"},\"CId\":{ \"CId\":\"\",\"DId\":\"2000\"},\"FSCId\":\"\",\"SS\":3}";
            string strJSONConversationEvent13 = "{ \"T\":\"2016-07-19T19:26:10.706\",\"ET\":22,\"Cause\":120,\"CLD\":{ \"GCId\":\"\"},\"CId\":{ \"CId\":\"\",\"DId\":\"2001\"},\"FSCId\":\"\",\"SS\":3}";

            // Opens the call whose id fills CLD.GCId and CId.CId. The same value stays the
            // CLD.GCId of every PBX string in this region. Its DIds list has four entries with DT
            // 4, 5, 15 and 9; the DT 5 entry for device 3000 already carries the call id in
            // DeviceCallid, while the DT 15 entry does not yet.
            string strJSONConversationEvent1 = "{\"T\":\"2016-07-19T19:26:16.706\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - NH\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}";
            // This and the other ET 36 strings below each carry one MI entry of type CallDetail.
            // Its CT is a small XML document with a single element, GlobalCallId here, and its
            // DIds list holds one DT 3 entry for device 3000.
            string strJSONConversationEvent2 = "{\"T\":\"2016-07-19T19:26:16.8260047Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>b908ebe9-c111-4c8d-a327-8313e5259c17</GlobalCallId>\"}],\"SS\":3}";
            // Repeats the opening event's device list with ET 10 instead of 21 and DS 3 instead of
            // 1. The DT 15 entry now holds the call id in DeviceCallid; the remaining fields
            // match.
            string strJSONConversationEvent3 = "{\"T\":\"2016-07-19T19:26:16.706\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - NH\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}";
            // PFANI here and ANI and PhoneNumber in the next two strings all hold 7001, the DT 4
            // device of the opening event. The same number therefore arrives under three element
            // names, each in its own event.
            string strJSONConversationEvent4 = "{\"T\":\"2016-07-19T19:26:16.939016Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>7001</PFANI>\"}],\"SS\":3}";
            string strJSONConversationEvent5 = "{\"T\":\"2016-07-19T19:26:16.9410162Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>7001</ANI>\"}],\"SS\":3}";
            string strJSONConversationEvent5b = "{\"T\":\"2016-07-19T19:26:16.9410162Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>7001</PhoneNumber>\"}],\"SS\":3}";
            // PFDNIS here and DNIS in the next string both hold 3000, the device named in every
            // CId.DId of this call.
            string strJSONConversationEvent6 = "{\"T\":\"2016-07-19T19:26:16.9410162Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>3000</PFDNIS>\"}],\"SS\":3}";
            string strJSONConversationEvent7 = "{\"T\":\"2016-07-19T19:26:16.9430164Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>3000</DNIS>\"}],\"SS\":3}";
            // CallID and TicketId in the next string repeat the global call id inside the XML.
            // Each arrives as a separate ET 36 event, with the same envelope as the others.
            string strJSONConversationEvent8 = "{\"T\":\"2016-07-19T19:26:16.9440165Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallID>b908ebe9-c111-4c8d-a327-8313e5259c17</CallID>\"}],\"SS\":3}";
            string strJSONConversationEvent9 = "{\"T\":\"2016-07-19T19:26:16.9440165Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>b908ebe9-c111-4c8d-a327-8313e5259c17</TicketId>\"}],\"SS\":3}";
            // PFCALLERNAME and CallerName in the next string both hold the CLID label of the DT 4
            // entry from the opening event, so the caller label also arrives under two element
            // names.
            string strJSONConversationEvent9b = "{\"T\":\"2016-07-19T19:26:16.9440165Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>7001 - NH</PFCALLERNAME>\"}],\"SS\":3}";
            string strJSONConversationEvent9c = "{\"T\":\"2016-07-19T19:26:16.9440165Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>7001 - NH</CallerName>\"}],\"SS\":3}";
            // Keeps the device list of event 3, DS 3 included, with Cause 77 in place of 120 and
            // an extra empty ConferenceID key.
            string strJSONConversationEvent10 = "{\"T\":\"2016-07-19T19:26:16.706\",\"Cause\":77,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - NH\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}";
            // Matches event 3 in every field except a later T. The same ET 10 content therefore
            // reaches the handler twice, with the ET 36 strings in between.
            string strJSONConversationEvent11b = "{\"T\":\"2016-07-19T19:26:17.006\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - NH\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}";
            // ET 6 with DS 16 and Cause 77. The DIds list now starts with the DT 5 entry, gives
            // the DT 4 entry the call id in DeviceCallid, and adds a DT 16 entry whose Id is
            // empty.
            string strJSONConversationEvent11a = "{\"T\":\"2016-07-19T19:26:17.006\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - NH\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},{\"DT\":16,\"Id\":\"\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"}],\"DS\":16,\"CD\":1,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}";
            // The ET 42 string here and the ET 43 string further down share a reduced shape: one
            // DT 3 entry for device 3000, CD 1 and no MI. In the injection order they bracket the
            // events on the second call id.
            string strJSONConversationEvent16 = "{\"T\":\"2016-07-19T19:26:17.255Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}";
            // First event on the second call id. CId.CId moves to that id and CId.DId to device
            // 7001, while CLD.GCId stays on the first call and CD becomes 2. The DT 4 and DT 9
            // entries carry the first call id; device 2000's DT 5 entry carries the new one. The
            // shared GCId is what puts both call ids into one event.
            string strJSONConversationEvent14 = "{\"T\":\"2016-07-19T19:26:20.725\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\",\"DId\":\"7001\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - NH\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}";
            // Same as the previous string apart from ET 10, DS 3, and a display name in the CLID
            // of device 2000's two entries, which replaces the earlier label.
            string strJSONConversationEvent15 = "{\"T\":\"2016-07-19T19:26:20.845\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\",\"DId\":\"7001\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - NH\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Dana Whitlock\",\"DeviceCallid\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Dana Whitlock\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}";
            string strJSONConversationEvent17 = "{\"T\":\"2016-07-19T19:26:21.094Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}";

            #endregion

            // PBX events.
            this.InjectConversationEvent(strJSONConversationEvent11, 2);
            // Injection order does not follow the variable numbers. After 11, 12 and 13 the calls
            // run 1 through 9c and 10, then 11b before 11a, and 16 before 14, 15 and 17. Every
            // call passes the same second argument, 2.
            this.InjectConversationEvent(strJSONConversationEvent12, 2);
            this.InjectConversationEvent(strJSONConversationEvent13, 2);
            // From here on each string names the first call id, until events 14 and 15 add the
            // second one.
            this.InjectConversationEvent(strJSONConversationEvent1, 2);
            this.InjectConversationEvent(strJSONConversationEvent2, 2);
            this.InjectConversationEvent(strJSONConversationEvent3, 2);
            this.InjectConversationEvent(strJSONConversationEvent4, 2);
            // All three number strings and, further on, both caller-name strings are injected, so
            // each alternate element name reaches the handler for the same call.
            this.InjectConversationEvent(strJSONConversationEvent5, 2);
            this.InjectConversationEvent(strJSONConversationEvent5b, 2);
            this.InjectConversationEvent(strJSONConversationEvent6, 2);
            this.InjectConversationEvent(strJSONConversationEvent7, 2);
            this.InjectConversationEvent(strJSONConversationEvent8, 2);
            this.InjectConversationEvent(strJSONConversationEvent9, 2);
            this.InjectConversationEvent(strJSONConversationEvent9b, 2);
            this.InjectConversationEvent(strJSONConversationEvent9c, 2);
            this.InjectConversationEvent(strJSONConversationEvent10, 2);
            // 11b, the later copy of event 3's content, goes in ahead of 11a, the ET 6 string with
            // DS 16. The repeated ET 10 is therefore seen before the device list changes.
            this.InjectConversationEvent(strJSONConversationEvent11b, 2);
            this.InjectConversationEvent(strJSONConversationEvent11a, 2);
            // The ET 42 string is injected before events 14 and 15 on the second call id, and the
            // ET 43 string right after them.
            this.InjectConversationEvent(strJSONConversationEvent16, 2);
            this.InjectConversationEvent(strJSONConversationEvent14, 2);
            this.InjectConversationEvent(strJSONConversationEvent15, 2);
            this.InjectConversationEvent(strJSONConversationEvent17, 2);

            // PF events.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T15:26:20.8534074-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1117\"},\"CId\":{\"CId\":\"1117\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1117\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // These four ET 36 strings follow the first native string, which sets IsNative and
            // uses the short id 1117 for CLD.GCId, CId and FSCId. They use the second call id for
            // CLD.GCId, CId.CId, CId.DId and the DT 3 Id, where the earlier ET 36 strings named
            // device 3000. They resend the GlobalCallId, TicketId and both caller-name elements
            // for that call.
            this.InjectConversationEvent("{\"T\":\"2016-07-19T19:26:21.1864407Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\"},\"CId\":{\"CId\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\",\"DId\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\"},\"DIds\":[{\"DT\":3,\"Id\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>09971d13-8e9a-4a8a-b275-72f4cec14fcc</GlobalCallId>\"}],\"SS\":3}", 2);
            this.InjectConversationEvent("{\"T\":\"2016-07-19T19:26:21.1874408Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\"},\"CId\":{\"CId\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\",\"DId\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\"},\"DIds\":[{\"DT\":3,\"Id\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>09971d13-8e9a-4a8a-b275-72f4cec14fcc</TicketId>\"}],\"SS\":3}", 2);
            this.InjectConversationEvent("{\"T\":\"2016-07-19T19:26:21.1874408Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\"},\"CId\":{\"CId\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\",\"DId\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\"},\"DIds\":[{\"DT\":3,\"Id\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>7001 - NH</PFCALLERNAME>\"}],\"SS\":3}", 2);
            this.InjectConversationEvent("{\"T\":\"2016-07-19T19:26:21.1874408Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\"},\"CId\":{\"CId\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\",\"DId\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\"},\"DIds\":[{\"DT\":3,\"Id\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>7001 - NH</CallerName>\"}],\"SS\":3}", 2);
            // ET 6 on the first global call id with CId.DId 2000 and CD 2. The DT 16 entry now
            // names device 3000 with the second call id, and the DT 4 and DT 15 entries keep the
            // first call id. It is the last event before the first checkpoint.
            this.InjectConversationEvent("{\"T\":\"2016-07-19T19:26:24.066\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Dana Whitlock\",\"DeviceCallid\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - NH\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},{\"DT\":16,\"Id\":\"3000\",\"DeviceCallid\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"7001 - NH\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // Confirm some stuff.
            Assert.AreEqual(AgentStates.Busy, ((Agent)this.fsAgent1).GetOverridingState());
            // The exact count matters: after events on two call ids plus a native id, fsAgent1
            // must hold one inbox item, not two or more.
            Assert.AreEqual(1, ((Agent)this.fsAgent1).Inbox.Items.Count);

            // PBX events.
            this.InjectConversationEvent("{\"T\":\"2016-07-19T19:26:24.086\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - NH\",\"DeviceCallid\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Dana Whitlock\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Dana Whitlock\",\"DeviceCallid\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"BridgeBId\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
            // Follows the PBX ET 46 string that names the first call id as BridgeAId and the
            // second as BridgeBId with DS 15. In this native ET 6 on 1117, device 2000 appears as
            // both DT 9 and DT 5, and 7001 as DT 4.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T15:26:24.1537374-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1117\"},\"CId\":{\"CId\":\"1117\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1117\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // ET 10 on the second call id again, now with DS 6; its device list matches event 15.
            this.InjectConversationEvent("{\"T\":\"2016-07-19T19:26:29.305\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\",\"DId\":\"7001\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - NH\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Dana Whitlock\",\"DeviceCallid\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Dana Whitlock\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"}],\"DS\":6,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
            // Native ET 8 with Cause 105 on 1117 lists a single device, 2000, under DT 10.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T15:26:29.4572677-04:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"1117\"},\"CId\":{\"CId\":\"1117\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":10,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1117\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // Starts a second native id, 1118, with 2001 as DT 5 and DT 3, 2000 as DT 4, and 2001
            // as the CId's DId.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T15:26:33.6316851-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1118\"},\"CId\":{\"CId\":\"1118\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1118\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // Native ET 11 on 1118 lists only two devices, 2000 as DT 4 and 2001 as DT 5, with the
            // CId's DId switched to 2000.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T15:26:33.9317151-04:00\",\"ET\":11,\"Cause\":77,\"CLD\":{\"GCId\":\"1118\"},\"CId\":{\"CId\":\"1118\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1118\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // Repeats the ET 4 content of the 1118 start, with the CId's DId changed to 2000. The
            // next string is identical apart from a later T, so the same native state is reported
            // more than once.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T15:26:33.9317151-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1118\"},\"CId\":{\"CId\":\"1118\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1118\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T15:26:40.6653884-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1118\"},\"CId\":{\"CId\":\"1118\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1118\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // PBX ET 10 on the second call id with DS 9; the device list is otherwise the same as
            // the DS 6 string above.
            this.InjectConversationEvent("{\"T\":\"2016-07-19T19:26:40.925\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\",\"DId\":\"7001\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - NH\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Dana Whitlock\",\"DeviceCallid\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Dana Whitlock\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
            // The two ET 15 strings have no GCId; their CLD holds PId and SId instead. This one
            // has PId 1118 and SId 0, the next PId 1117 and SId 1118. Both list CIds that pair id
            // 1119 with devices 7001 and 2001, so 1117 and 1118 each point to 1119.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T15:26:40.9954214-04:00\",\"ET\":15,\"Cause\":116,\"CLD\":{\"PId\":\"1118\",\"SId\":\"0\"},\"CId\":{\"CId\":\"1118\",\"DId\":\"2001\"},\"CIds\":[{\"CId\":\"1119\",\"DId\":\"7001\"},{\"CId\":\"1119\",\"DId\":\"2001\"}],\"DIds\":[{\"DT\":16,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":17,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1118\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // Its DIds mark 2000 as DT 16 and 2001 as DT 17, as in the previous string; only CLD,
            // CId and FSCId differ.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T15:26:40.9954214-04:00\",\"ET\":15,\"Cause\":116,\"CLD\":{\"PId\":\"1117\",\"SId\":\"1118\"},\"CId\":{\"CId\":\"1117\",\"DId\":\"2000\"},\"CIds\":[{\"CId\":\"1119\",\"DId\":\"7001\"},{\"CId\":\"1119\",\"DId\":\"2001\"}],\"DIds\":[{\"DT\":16,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":17,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1117\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // First event on 1119 itself, ET 6 with 2001 as DT 9, 2000 as DT 5 and 7001 as DT 4.
            // It is the last event before the second checkpoint.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T15:26:44.201742-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1119\"},\"CId\":{\"CId\":\"1119\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":9,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1119\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // Confirm some stuff.
            Assert.AreEqual(AgentStates.Busy, ((Agent)this.fsAgent2).GetOverridingState());
            // As with fsAgent1 earlier, exactly one inbox item is required, even after the native
            // ids 1117, 1118 and 1119 and the repeated 1118 strings.
            Assert.AreEqual(1, ((Agent)this.fsAgent2).Inbox.Items.Count);

            // PBX events.
            this.InjectConversationEvent("{\"T\":\"2016-07-19T19:26:49.765\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - NH\",\"DeviceCallid\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Dana Whitlock\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Dana Whitlock\",\"DeviceCallid\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"BridgeBId\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
            // Release phase, after the PBX ET 47 string repeats both bridge ids with DS 5. This ET
            // 1 with Cause 123 is for the second call id, and its CId.DId is a SIP URI rather than
            // a plain device id.
            this.InjectConversationEvent("{\"T\":\"2016-07-19T19:26:50.015Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\"},\"CId\":{\"CId\":\"09971d13-8e9a-4a8a-b275-72f4cec14fcc\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // This and the next ET 1 string for the first call id differ only in FSCId, set to the
            // call id here and empty next, so the end arrives once with FSCId and once without.
            this.InjectConversationEvent("{\"T\":\"2016-07-19T19:26:50.015Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"SS\":3}", 2);
            this.InjectConversationEvent("{\"T\":\"2016-07-19T19:26:50.015Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\"},\"CId\":{\"CId\":\"b908ebe9-c111-4c8d-a327-8313e5259c17\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // Native ET 1 with Cause 105 ends 1119, listing 2001 as DT 5 and DT 2. It is the final
            // event; every assertion below runs after it.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-19T15:26:49.9163134-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1119\"},\"CId\":{\"CId\":\"1119\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1119\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // Confirm some stuff.
            Assert.AreEqual(AgentStates.Idle, ((Agent)this.fsAgent1).GetOverridingState());
            // Ending the calls must not log the agent out: fsAgent1 has to be Idle and still
            // LoggedIn, with the inbox item from the first checkpoint gone.
            Assert.IsTrue(((Agent)this.fsAgent1).LoggedIn);
            Assert.AreEqual(0, ((Agent)this.fsAgent1).Inbox.Items.Count);

            // The same three checks for fsAgent2, whose single item was counted after the native
            // linking events.
            Assert.AreEqual(AgentStates.Idle, ((Agent)this.fsAgent2).GetOverridingState());
            Assert.IsTrue(((Agent)this.fsAgent2).LoggedIn);
            Assert.AreEqual(0, ((Agent)this.fsAgent2).Inbox.Items.Count);
        }
    }
}
