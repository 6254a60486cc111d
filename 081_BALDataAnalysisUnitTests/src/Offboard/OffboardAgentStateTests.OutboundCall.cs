/*
 * Replays a fixed stream of JSON conversation events through the offboard test harness after
 * binding two agents and a queue to ids. Among the bound ids, the events name only 3012 and 4000;
 * they also name 4006. They mix two record shapes: records marked IsNative, with numeric call ids
 * and offset timestamps, and records keyed by GUID call ids whose global id (CLD.GCId) ties legs
 * together. The calls run in the listed order, and later records reuse call ids that earlier ones
 * introduce.
 */
using NUnit.Framework;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        #region Agent-Only Test(s)
        [Test]
        public void OutboundCall()
        {
            // fsAgent2 takes 4000 and fsAgent1 takes 3012, the same two values that appear as
            // device ids in the events; each call passes the id twice.
            UseAgentAs(fsAgent2, "4000", "4000");
            UseAgentAs(fsAgent1, "3012", "3012");
            // fsQueue1 is bound to 2600 in the same way, with both arguments equal.
            UseQueueAs(fsQueue1, "2600", "2600");

            // The first two records carry empty call ids (CId, GCId and FSCId) and refer to 3012
            // only through a SIP-style device id; the second adds a DIds entry and a GRP list
            // holding one group id.
            InjectConversationEvent("{\"T\":\"2017-06-26T18:28:23.1622366Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3012@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2017-06-26T18:28:23.1622366Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3012@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:3012@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"0e0bf9a7-eef2-4224-87c6-b76e35e0a260\"]}", 2);
            // Three native records for 4006 share one timestamp and ET 1, and differ only in call
            // id; they arrive as 21828, 21830, then 21826, so they are not in numeric order, and
            // 4006 is not among the bound ids.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2017-06-26T14:28:27.6143739-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"21828\"},\"CId\":{\"CId\":\"21828\",\"DId\":\"4006\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"21828\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2017-06-26T14:28:27.6143739-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"21830\"},\"CId\":{\"CId\":\"21830\",\"DId\":\"4006\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"21830\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2017-06-26T14:28:27.6143739-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"21826\"},\"CId\":{\"CId\":\"21826\",\"DId\":\"4006\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"21826\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // This is the first record with a GUID call id, and its global id and call id are
            // equal. A DIds entry for 4000 carries that same GUID as CLID and DeviceCallid, which
            // links 4000 to the call from its first record.
            InjectConversationEvent("{\"T\":\"2017-06-26T18:28:31.6293739Z\",\"ET\":9,\"Cause\":64,\"CLD\":{\"GCId\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\"},\"CId\":{\"CId\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\",\"DId\":\"sip:3012@10.47.32.159\"},\"DIds\":[{\"DT\":8,\"Id\":\"4000\",\"CLID\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\",\"DeviceCallid\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\"},{\"DT\":3,\"Id\":\"sip:3012@10.47.32.159\",\"CLID\":\"\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            // This record keeps the same GUID call but now uses the plain 3012 device id instead
            // of the SIP-style one, with ET 21 and DS 1; the later records for this call change DS
            // to 16 and then 15.
            InjectConversationEvent("{\"T\":\"2017-06-26T18:28:35.852\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\"},\"CId\":{\"CId\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\",\"DId\":\"3012\"},\"DIds\":[{\"DT\":4,\"Id\":\"3012\",\"CLID\":\"Terry Lane\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3012\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\"},{\"DT\":15,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3012\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}", 2);
            // Native call 21831 appears here with ET 4 from 3012, listing 4000 as a DT 4 party,
            // and two records later it appears again with ET 6; native call 21832 follows the same
            // ET 4 then ET 6 pairing from the side of 4000.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2017-06-26T14:28:35.9620549-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"21831\"},\"CId\":{\"CId\":\"21831\",\"DId\":\"3012\"},\"DIds\":[{\"DT\":5,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"21831\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2017-06-26T18:28:36.352\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\"},\"CId\":{\"CId\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\",\"DId\":\"3012\"},\"DIds\":[{\"DT\":5,\"Id\":\"3012\",\"CLID\":\"Jamie Fields\",\"DeviceCallid\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\"},{\"DT\":4,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\"},{\"DT\":15,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2017-06-26T14:28:36.467097-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"21831\"},\"CId\":{\"CId\":\"21831\",\"DId\":\"3012\"},\"DIds\":[{\"DT\":9,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"21831\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2017-06-26T14:28:37.2842263-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"21832\"},\"CId\":{\"CId\":\"21832\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"21832\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // A second call id enters here: CId changes to a new GUID while CLD.GCId keeps the
            // first one, so both legs share one global id. Timestamps are not in listed order: the
            // native record just before, at 14:28:37.284 with offset -04:00, is 18:28:37.284 UTC,
            // while this one reads 18:28:37.072 with no offset.
            InjectConversationEvent("{\"T\":\"2017-06-26T18:28:37.072\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\"},\"CId\":{\"CId\":\"cfac81b3-c5a2-4ca7-812f-f98f80230889\",\"DId\":\"3012\"},\"DIds\":[{\"DT\":4,\"Id\":\"3012\",\"CLID\":\"Robin Hale\",\"DeviceCallid\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"cfac81b3-c5a2-4ca7-812f-f98f80230889\"},{\"DT\":15,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}", 2);
            // The same second leg now has ET 10 and DS 3; its DIds still point back to the first
            // GUID through the DeviceCallid fields of the DT 4 and DT 9 entries.
            InjectConversationEvent("{\"T\":\"2017-06-26T18:28:37.172\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\"},\"CId\":{\"CId\":\"cfac81b3-c5a2-4ca7-812f-f98f80230889\",\"DId\":\"3012\"},\"DIds\":[{\"DT\":4,\"Id\":\"3012\",\"CLID\":\"Robin Hale\",\"DeviceCallid\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Jamie Fields 4000\",\"DeviceCallid\":\"cfac81b3-c5a2-4ca7-812f-f98f80230889\"},{\"DT\":15,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4000\",\"CLID\":\"Jamie Fields 4000\",\"DeviceCallid\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}", 2);
            // This ET 6 record with DS 16 on the first GUID, now with DId 4000, mirrors the
            // earlier ET 6 record for 3012 in the same call.
            InjectConversationEvent("{\"T\":\"2017-06-26T18:28:42.912\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\"},\"CId\":{\"CId\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Jamie Fields 4000\",\"DeviceCallid\":\"cfac81b3-c5a2-4ca7-812f-f98f80230889\"},{\"DT\":4,\"Id\":\"3012\",\"CLID\":\"Jamie Fields\",\"DeviceCallid\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\"},{\"DT\":15,\"Id\":\"3012\",\"CLID\":\"Jamie Fields\",\"DeviceCallid\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // This is the only record with BridgeAId and BridgeBId, set to the first and second
            // GUID call ids, which joins the two legs; it follows the previous record by 20 ms
            // (42.912 to 42.932).
            InjectConversationEvent("{\"T\":\"2017-06-26T18:28:42.932\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\"},\"CId\":{\"CId\":\"cfac81b3-c5a2-4ca7-812f-f98f80230889\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":4,\"Id\":\"3012\",\"CLID\":\"Jamie Fields 4000\",\"DeviceCallid\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Robin Hale\",\"DeviceCallid\":\"cfac81b3-c5a2-4ca7-812f-f98f80230889\"},{\"DT\":15,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4000\",\"CLID\":\"Robin Hale\",\"DeviceCallid\":\"cfac81b3-c5a2-4ca7-812f-f98f80230889\"}],\"DS\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"0d3071cf-17e8-4053-8a10-d6294d667bff\",\"BridgeBId\":\"cfac81b3-c5a2-4ca7-812f-f98f80230889\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}", 2);
            // This record closes the native pairing for 21832 with ET 6; it comes after the bridge
            // record and is the last event injected.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2017-06-26T14:28:43.0336328-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"21832\"},\"CId\":{\"CId\":\"21832\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":9,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"21832\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
        }
        #endregion Agent-Only Test(s)
    }
}
