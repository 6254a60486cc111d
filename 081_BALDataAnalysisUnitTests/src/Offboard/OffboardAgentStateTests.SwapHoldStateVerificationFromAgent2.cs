/*
 * Replays a fixed script of JSON conversation events into node 2 and checks, at four checkpoints,
 * the overriding state and inbox item count of three agents bound to 3012, 4000 and 4005. Three
 * call ids appear. The first opens on sip:3012 and lists 4000. The second is a leg on 4000 that
 * carries the first call's global id. The third is tied to queue 2501 and reaches 4005. Rows
 * carrying BridgeAId and BridgeBId pair 4000's legs in turn. Node, agent and queue bindings come
 * before any injection, and each checkpoint depends on the exact order of the rows above it.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard {
    [TestFixture]
    public partial class OffboardAgentStateTests : OffboardTesterBase {
        /// <summary>
        /// The scenario centres on fsAgent2 (4000), which is paired first with the first call, then
        /// with the third, then back with the first. fsAgent1 (3012) and fsAgent3 (4005) hold the
        /// other ends. The assertions read only GetOverridingState and Inbox.Items.Count, so the
        /// rows matter to this test only through those two values per agent.
        /// </summary>
        [Test]
        public void SwapHoldStateVerificationFromAgent2() {
            // Registers node index 2. Every InjectConversationEvent call below passes 2 as its
            // second argument. The SIP DId values in the device rows use the same address given
            // here after the "sip:NNNN@" prefix.
            UseNodeAs(2, "10.47.32.159", "", 0, 0);

            // Each agent gets the same string in both identifier arguments. The numbering does not
            // follow the extensions: fsAgent3 is 4005, fsAgent2 is 4000 and fsAgent1 is 3012. Keep
            // this mapping in mind when reading the asserts, which name fsAgent2 for the 4000
            // activity.
            UseAgentAs(fsAgent3, "4005", "4005");
            UseAgentAs(fsAgent2, "4000", "4000");
            UseAgentAs(fsAgent1, "3012", "3012");
            // Binds fsQueue1 with a zero-padded form and a short form. The events use only the
            // short form 2501: as the DT 8 Id in the third call's opening row, and as DT 5 and DT
            // 9 Ids in later rows. The padding pattern shows again for 4005 as "0004005" further
            // down.
            UseQueueAs(fsQueue1, "002501", "2501");
            // The opening row has an empty CId and uses the node's own address as DId, so it names
            // no device or call. It comes before the per-device rows.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:04:39.5023113Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            // For each of the three SIP device ids, an ET 22 row is followed at once by an ET 28
            // row with the same T. The ET 28 row repeats the device as a DT 3 entry and adds a GRP
            // list. All six rows have empty call ids, so every device has rows before any call id
            // appears.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:05:31.8283113Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3012@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}",
                2);
            // This GRP has two identifiers. The 4000 row below lists only the first of them, and
            // the 4005 row lists both. So 3012 and 4005 carry the same group list, and 4000
            // carries part of it.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:05:31.8283113Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3012@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:3012@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"f50e0e85-52a4-419b-909e-e8486227c034\",\"ba14b3b6-b35e-445e-a635-031b6700087d\"]}",
                2);
            // The same ET 22/ET 28 pairing, here for sip:4000, the device bound to fsAgent2.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:05:41.3653113Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:05:41.3653113Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:4000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"f50e0e85-52a4-419b-909e-e8486227c034\"]}",
                2);
            // The same pairing for sip:4005, bound to fsAgent3. After this pair, all three agents
            // have device rows and none has a call id.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:01.6855178Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4005@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:01.6855178Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4005@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:4005@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"f50e0e85-52a4-419b-909e-e8486227c034\",\"ba14b3b6-b35e-445e-a635-031b6700087d\"]}",
                2);

            // Introduces the first call id with ET 9 on sip:3012. It has two DIds entries: DT 3
            // for the device itself, and DT 8 naming 4000, whose CLID and DeviceCallid both repeat
            // the call id. Its T is earlier than the sip:4005 rows above. The calls still run in
            // the order written, so line order, not T, sets the sequence.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:05:59.4323113Z\",\"ET\":9,\"Cause\":64,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"sip:3012@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:3012@10.47.32.159\",\"CLID\":\"\"},{\"DT\":8,\"Id\":\"4000\",\"CLID\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DeviceCallid\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"}],\"FSCId\":\"\",\"SS\":3}",
                2);
            // ET 21 with DS 1 on the first call, with DId "3012" and no SIP prefix. The DT 4, DT
            // 5, DT 15 and DT 9 entries all name 3012. Only the DT 5 entry carries the call id in
            // DeviceCallid.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.017\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"3012\"},\"DIds\":[{\"DT\":4,\"Id\":\"3012\",\"CLID\":\"Phil Kessel(4000)\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3012\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},{\"DT\":15,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3012\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // ET 6 with Cause 77 and DS 16 on the same call. Here the DT 5, DT 4 and DT 15 entries
            // all carry the first call id as DeviceCallid, and there is no DT 9 entry.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.258\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"3012\"},\"DIds\":[{\"DT\":5,\"Id\":\"3012\",\"CLID\":\"D'ana E& W'hitfield\",\"DeviceCallid\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},{\"DT\":4,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},{\"DT\":15,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2);
            // A DS 5 row with no ET key, which is otherwise shaped like the ET 21 row two steps
            // up. It also carries an empty ConferenceID, a field the ET 8 rows later include too.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.278\",\"Cause\":77,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"3012\"},\"DIds\":[{\"DT\":4,\"Id\":\"3012\",\"CLID\":\"D'ana E& W'hitfield\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3012\",\"CLID\":\"Phil Kessel(4000)\",\"DeviceCallid\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},{\"DT\":15,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3012\",\"CLID\":\"Phil Kessel(4000)\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // Every ET 36 row from here to the blank line has CId and DId both equal to the first
            // call id. Each has one MI item of type CallDetail whose CT is a one-element XML
            // document. The element changes per row, and many are empty, like TargetUriEmbedded
            // here. So the call attributes arrive one per row rather than as one record.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4327963Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUriEmbedded />\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.443805Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HistoryUrl />\"}],\"SS\":3}",
                2);
            // The PhoneNumber element holds 3012, the device bound to fsAgent1.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4448078Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>3012</PhoneNumber>\"}],\"SS\":3}",
                2);
            // TicketId repeats the first call id, as GlobalCallId does a few rows down. This is
            // the same value as CLD.GCId on every row of this block.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4448078Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>f02f9969-f56f-4709-b2cb-6db9a0810e00</TicketId>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4448078Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PortDN />\"}],\"SS\":3}",
                2);
            // Empty elements such as OutboundCallType, Redirect, MobilePhoneNumber and Email are
            // still sent, each in its own row with a key and no text.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4458069Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><OutboundCallType />\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4458069Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>f02f9969-f56f-4709-b2cb-6db9a0810e00</GlobalCallId>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4468101Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Redirect />\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4468101Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><MobilePhoneNumber />\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4478088Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Email />\"}],\"SS\":3}",
                2);
            // PFANI and the ANI row after it both hold 3012. A few rows later, PFDNIS and DNIS
            // both hold 4000. Each prefixed element is paired with an unprefixed one carrying the
            // same value.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4478088Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>3012</PFANI>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4488096Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>3012</ANI>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4488096Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUri />\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4488096Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PreviewUrl />\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4498108Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>4000</PFDNIS>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4518127Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>4000</DNIS>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4528151Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ScreenPopOnRinging />\"}],\"SS\":3}",
                2);
            // PFCALLERNAME and the CallerName row after it carry identical text. The second call's
            // detail rows and the queue-side rows later repeat both elements with that same text.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4528151Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Martin Brodeur</PFCALLERNAME>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4538163Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Martin Brodeur</CallerName>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4538163Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackTimeReceived />\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4538163Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HuntGroup />\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4548154Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackPreferredDateTime />\"}],\"SS\":3}",
                2);
            // SecondaryGlobalCallId and PrimaryGlobalCallId close the block empty. Within the
            // block, the first call id appears in the XML only in GlobalCallId and TicketId.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4548154Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><SecondaryGlobalCallId />\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.4548154Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"DIds\":[{\"DT\":3,\"Id\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PrimaryGlobalCallId />\"}],\"SS\":3}",
                2);

            // Introduces the second call id. CLD.GCId is still the first call id, but CId is new.
            // The DT 5 entry puts 4000 on the new DeviceCallid, while the DT 4 entry keeps 3012 on
            // the first. DS 1 matches the first call's ET 21 row.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:00.957\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"3012\"},\"DIds\":[{\"DT\":4,\"Id\":\"3012\",\"CLID\":\"Martin Brodeur\",\"DeviceCallid\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},{\"DT\":15,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // ET 10 with DS 3 on the second call. Compared with the row above, the DT 15 entry now
            // names 4000 instead of 3012. CLID texts also change on the DT 5 and DT 9 entries.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:01.057\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"3012\"},\"DIds\":[{\"DT\":4,\"Id\":\"3012\",\"CLID\":\"Martin Brodeur\",\"DeviceCallid\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},{\"DT\":15,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // The second call's detail rows set CLD.GCId to the second call id itself. The two
            // rows above kept the first call's id there. Only GlobalCallId, TicketId and the two
            // caller-name elements are sent for this id.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:01.1815143Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"DIds\":[{\"DT\":3,\"Id\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>7a85e6e2-e379-4e1c-a39b-d99ddaf02301</GlobalCallId>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:01.1835171Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"DIds\":[{\"DT\":3,\"Id\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>7a85e6e2-e379-4e1c-a39b-d99ddaf02301</TicketId>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:01.1845178Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"DIds\":[{\"DT\":3,\"Id\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Martin Brodeur</PFCALLERNAME>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:01.1845178Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"DIds\":[{\"DT\":3,\"Id\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Martin Brodeur</CallerName>\"}],\"SS\":3}",
                2);

            // ET 6 with Cause 77 and DS 16 on the first call, now with DId 4000. Its DIds tie 4000
            // to the second call id and 3012 to the first. This is the last row before the first
            // checkpoint.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:02.077\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},{\"DT\":4,\"Id\":\"3012\",\"CLID\":\"D'ana E& W'hitfield\",\"DeviceCallid\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},{\"DT\":15,\"Id\":\"3012\",\"CLID\":\"D'ana E& W'hitfield\",\"DeviceCallid\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2);

            // First checkpoint. fsAgent1 on 3012 is ACTIVE and fsAgent2 on 4000 is Busy, each with
            // one inbox item. fsAgent3 on 4005 has had only device rows so far and is expected
            // Ready with an empty inbox.
            Assert.AreEqual(AgentStates.ACTIVE, fsAgent1.GetOverridingState());
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);
            Assert.AreEqual(AgentStates.Busy, fsAgent2.GetOverridingState());
            Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);
            Assert.AreEqual(AgentStates.Ready, fsAgent3.GetOverridingState());
            Assert.AreEqual(0, fsAgent3.Inbox.Items.Count);

            // The first row with Bridge fields: ET 46 with DS 15 on the first call. It names the
            // first call id as BridgeAId and the second as BridgeBId, and earlier rows have
            // introduced both ids. The DT 4 and DT 9 entries now carry the second call id as
            // DeviceCallid, and the DT 5 entry carries the first.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:02.097\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"3012\"},\"DIds\":[{\"DT\":4,\"Id\":\"3012\",\"CLID\":\"D'ana E& W'hitfield\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},{\"DT\":15,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3012\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"}],\"DS\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"BridgeBId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // ET 47 with DS 14 on the same bridge pair. The DT 15 and DT 9 entries name "park"
            // instead of a device number, and the DT 4 entry for 3012 has an empty DeviceCallid.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:15.618\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":4,\"Id\":\"3012\",\"CLID\":\"D'ana E& W'hitfield\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},{\"DT\":15,\"Id\":\"park\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"park\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"\"}],\"DS\":14,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"BridgeBId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // ET 8 with DS 6 on the first call, sharing the ET 47 row's T. Its DT 15 and DT 9
            // entries return to 3012. Unlike the two rows above, it has no Bridge fields but does
            // carry an empty ConferenceID.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:15.618\",\"ET\":8,\"Cause\":120,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":4,\"Id\":\"3012\",\"CLID\":\"D'ana E& W'hitfield\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},{\"DT\":15,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3012\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"\"}],\"DS\":6,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);

            // Introduces the third call id with ET 9 and Cause 64 on sip:4000. Its DT 8 entry
            // names 2501, the short form bound to fsQueue1. This matches the shape of the first
            // call's opening row, where the DT 8 entry named 4000.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:16.868Z\",\"ET\":9,\"Cause\":64,\"CLD\":{\"GCId\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"},\"CId\":{\"CId\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\",\"DId\":\"sip:4000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:4000@10.47.32.159\",\"CLID\":\"\"},{\"DT\":8,\"Id\":\"2501\",\"CLID\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\",\"DeviceCallid\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"}],\"FSCId\":\"\",\"SS\":3}",
                2);
            // ET 12 with Cause 103, DId 4000 and DS 5 on the second call, with IsACD set to true.
            // Its DT 5 and DT 9 entries name 2501, and its DT 5 DeviceCallid is the third call id.
            // This row is what links the second and third ids through the queue.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:16.917\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2501\",\"CLID\":\"Martin Brodeur\",\"DeviceCallid\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"},{\"DT\":15,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2501\",\"CLID\":\"Martin Brodeur\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // Two detail rows for the second call whose DId is 2501 rather than the call id. They
            // repeat the caller-name elements sent earlier.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:16.9923462Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"2501\"},\"DIds\":[{\"DT\":3,\"Id\":\"2501\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Martin Brodeur</PFCALLERNAME>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:16.9933437Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"2501\"},\"DIds\":[{\"DT\":3,\"Id\":\"2501\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Martin Brodeur</CallerName>\"}],\"SS\":3}",
                2);

            // Second checkpoint. fsAgent1 moves from ACTIVE to Connecting and fsAgent2 from Busy
            // to Wrap, yet each still has exactly one inbox item. fsAgent3 is still expected Ready
            // and empty, and no row so far has carried 4005 together with a call id.
            Assert.AreEqual(AgentStates.Connecting, fsAgent1.GetOverridingState());
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);
            Assert.AreEqual(AgentStates.Wrap, fsAgent2.GetOverridingState());
            Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);
            Assert.AreEqual(AgentStates.Ready, fsAgent3.GetOverridingState());
            Assert.AreEqual(0, fsAgent3.Inbox.Items.Count);

            // PFANI and ANI for the second call again hold 3012, the device bound to fsAgent1,
            // even though DId is the queue's 2501.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:16.9933437Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"2501\"},\"DIds\":[{\"DT\":3,\"Id\":\"2501\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>3012</PFANI>\"}],\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:16.9933437Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"2501\"},\"DIds\":[{\"DT\":3,\"Id\":\"2501\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>3012</ANI>\"}],\"SS\":3}",
                2);
            // ET 12 with Cause 77 on the second call, DId 2501. It has two DT 13 entries on 2501,
            // the second carrying the third call id as CLID and DeviceCallid. FSCId is filled with
            // the second call id rather than left empty.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:17.2433437Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"2501\"},\"DIds\":[{\"DT\":13,\"Id\":\"2501\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":13,\"Id\":\"2501\",\"CLID\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\",\"DeviceCallid\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"}],\"FSCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"SS\":3}",
                2);
            // ET 9 on sip:4005 under the second call id, with a DT 9 entry naming "3500" and a DT
            // 4 entry naming 4000. This is the first row that carries 4005 with a call id.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:17.7443437Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"sip:4005@10.47.32.159\"},\"DIds\":[{\"DT\":9,\"Id\":\"3500\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"SS\":3}",
                2);
            // ET 3 with Cause 39 on the second call. It names "0004005", the zero-padded form, as
            // its DT 5 Id, alongside a DT 13 entry on 2501.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:17.9943437Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"2501\"},\"DIds\":[{\"DT\":13,\"Id\":\"2501\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"0004005\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"SS\":3}",
                2);
            // ET 21 with DS 1, where CId is the third call id and CLD.GCId is the second. This
            // repeats the pattern the second call used when it started under the first. The DT 5
            // and DT 9 entries name 4005, and IsACD is true.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:18.917\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"},{\"DT\":15,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"},{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // ET 6 with Cause 77 and DS 16 on the second call, with DId 4005. CLD adds a PId
            // holding the third call id, and no other row in the script has a PId.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:19.298\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"PId\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"4005\"},\"DIds\":[{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Sidney Crosby\",\"DeviceCallid\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"},{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"},{\"DT\":15,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2);

            // Third checkpoint. fsAgent3 on 4005 is now Talk with one item. fsAgent2 has two items
            // while still in Wrap, one more than at the previous checkpoint. fsAgent1 is unchanged
            // at Connecting with one item.
            Assert.AreEqual(AgentStates.Connecting, fsAgent1.GetOverridingState());
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);
            Assert.AreEqual(AgentStates.Wrap, fsAgent2.GetOverridingState());
            Assert.AreEqual(2, fsAgent2.Inbox.Items.Count);
            Assert.AreEqual(AgentStates.Talk, fsAgent3.GetOverridingState());
            Assert.AreEqual(1, fsAgent3.Inbox.Items.Count);

            // The bridge rows now use the second call id as BridgeAId and the third as BridgeBId.
            // Across these three rows DS goes 15, 5, 15, each with IsACD true.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:19.318\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"},{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Sidney Crosby\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},{\"DT\":15,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2501\",\"CLID\":\"Sidney Crosby\",\"DeviceCallid\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"}],\"DS\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"BridgeBId\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:19.597\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"},{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Sidney Crosby\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},{\"DT\":15,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2501\",\"CLID\":\"Sidney Crosby\",\"DeviceCallid\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"BridgeBId\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // The same as the first of these three rows except for T, so ET 46 with DS 15 arrives
            // twice, on either side of the ET 47 row with DS 5.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:19.617\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"},{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Sidney Crosby\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},{\"DT\":15,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2501\",\"CLID\":\"Sidney Crosby\",\"DeviceCallid\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"}],\"DS\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"BridgeBId\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);

            // ET 47 with DS 14 and the DT 9 entry on "park", the same shape the first bridge pair
            // went through before the queue rows. Here the DT 4 entry for 4000 has an empty
            // DeviceCallid.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:33.138\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Sidney Crosby\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},{\"DT\":15,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"park\",\"CLID\":\"Sidney Crosby\",\"DeviceCallid\":\"\"}],\"DS\":14,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"BridgeBId\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // ET 8 with DS 6 on the third call. Its CLD.GCId is the third id itself, and it has no
            // Bridge fields. It shares its T with the ET 47 row above.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:33.138\",\"ET\":8,\"Cause\":120,\"CLD\":{\"GCId\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"},\"CId\":{\"CId\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"Sidney Crosby\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"},{\"DT\":15,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"\"}],\"DS\":6,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // The pairing switches back: BridgeAId stays the second call id, while BridgeBId is
            // now the first call id instead of the third. DS is 9, and the DT 4 and DT 9 entries
            // carry the first call id as DeviceCallid.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:34.078\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},{\"DT\":15,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2501\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"BridgeBId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // Two ET 13 rows with Cause 93 on the first call, one for sip:3012 and one for
            // sip:4000. Both have the same T and FSCId set to the first call id.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:34.578Z\",\"ET\":13,\"Cause\":93,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"sip:3012@10.47.32.159\"},\"FSCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:34.578Z\",\"ET\":13,\"Cause\":93,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"sip:4000@10.47.32.159\"},\"FSCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"SS\":3}",
                2);
            // ET 47 with DS 5 on the same second/first bridge pair. This is the last row that
            // names the first call id in a Bridge field.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:57.498\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},{\"DT\":15,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2501\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"BridgeBId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // Three ET 1 rows with Cause 123 follow, all with the same T. Two are for the first
            // call, on sip:3012 and sip:4000, and one is for the second call on sip:4000. Of the
            // two first-call rows, only the sip:3012 one has FSCId filled in.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:57.749Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"sip:3012@10.47.32.159\"},\"FSCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:57.749Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\"},\"CId\":{\"CId\":\"f02f9969-f56f-4709-b2cb-6db9a0810e00\",\"DId\":\"sip:4000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:57.749Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"sip:4000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}",
                2);
            // ET 3 with Cause 18 on the second call for sip:4000, with FSCId set to the second
            // call id.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:06:57.749Z\",\"ET\":3,\"Cause\":18,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"sip:4000@10.47.32.159\"},\"FSCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"SS\":3}",
                2);
            // ET 13 with Cause 93 on the third call for sip:4000. The matching row for sip:4005
            // comes later, after the second call's rows restart on 4000.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:07:08.783Z\",\"ET\":13,\"Cause\":93,\"CLD\":{\"GCId\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"},\"CId\":{\"CId\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\",\"DId\":\"sip:4000@10.47.32.159\"},\"FSCId\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\",\"SS\":3}",
                2);
            // The second call id appears again on 4000 with the ET 21/DS 1 and ET 10/DS 3 pair
            // seen when it was introduced. That pair is followed by ET 6/DS 16 and a DS 5 row
            // without ET. Every DIds entry in these four rows names 4000.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:07:09.217\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"Sidney Crosby\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},{\"DT\":15,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:07:09.337\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"Sidney Crosby\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},{\"DT\":15,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:07:10.357\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},{\"DT\":15,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2);
            // The second row in the script without an ET key. It has DS 5 and an empty
            // ConferenceID, like the one after the first call's ET 6 row.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:07:10.377\",\"Cause\":77,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Sidney Crosby\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},{\"DT\":15,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4000\",\"CLID\":\"Sidney Crosby\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // ET 13 on the third call for sip:4005. Its T is later than the next row's T, but the
            // next row still runs after it because the calls execute in the order written.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:07:10.628Z\",\"ET\":13,\"Cause\":93,\"CLD\":{\"GCId\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"},\"CId\":{\"CId\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\",\"DId\":\"sip:4005@10.47.32.159\"},\"FSCId\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\",\"SS\":3}",
                2);
            // The bridge pair is again the second and third call ids, with DS 15 here and DS 5 on
            // the next row. Every DIds entry in both rows names 4000 only.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:07:10.438\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},{\"DT\":15,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"}],\"DS\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"BridgeBId\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:07:38.238\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},{\"DT\":15,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4000\",\"CLID\":\"Dana Whitfield 4000\",\"DeviceCallid\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"BridgeBId\":\"7c6786c3-4c56-4eae-ae63-dbc2a44f2f58\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // The final ET 1 rows with Cause 123 are on the second call, for sip:4000 and then
            // sip:4005. This makes a second ET 1 row on the second call for sip:4000. No ET 1 row
            // is sent for the third call id or for 2501.
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:07:38.489Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"sip:4000@10.47.32.159\"},\"FSCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"SS\":3}",
                2);
            InjectConversationEvent(
                "{\"T\":\"2016-09-14T10:07:59.8Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\"},\"CId\":{\"CId\":\"7a85e6e2-e379-4e1c-a39b-d99ddaf02301\",\"DId\":\"sip:4005@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}",
                2);

            // Final checkpoint. All three agents are expected Ready with empty inboxes, so every
            // item counted earlier, including fsAgent2's two, has to be gone once the last ET 1
            // rows are injected.
            Assert.AreEqual(AgentStates.Ready, fsAgent1.GetOverridingState());
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);
            Assert.AreEqual(AgentStates.Ready, fsAgent2.GetOverridingState());
            Assert.AreEqual(0, fsAgent2.Inbox.Items.Count);
            Assert.AreEqual(AgentStates.Ready, fsAgent3.GetOverridingState());
            Assert.AreEqual(0, fsAgent3.Inbox.Items.Count);
        }
    }
}
