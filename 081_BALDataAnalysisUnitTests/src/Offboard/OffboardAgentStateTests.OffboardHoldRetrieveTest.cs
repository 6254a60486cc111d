/*
 * Replays a recorded stream of JSON conversation events for one offboard agent, fsAgent1, through
 * InjectConversationEvent from OffboardTesterBase. Between batches it checks the agent's login
 * flag, overriding state and inbox count. Most events use one of two call ids: the first call, and
 * a second leg whose CLD.GCId still points at the first. A further group of events marked IsNative
 * uses its own short id. Every event goes through the same injector with the same second argument,
 * so only the JSON content and the order of injection vary. Each assert depends on every event
 * injected before it.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        /// <summary>
        /// fsAgent1 and InjectConversationEvent are not declared in this method; they are members
        /// of the partial class or its base. The test treats fsAgent1 as the single agent whose
        /// state the events should move.
        /// </summary>
        [Test]
        public void OffboardHoldRetrieveTest()
        {

            // The first three events carry no usable call id (GCId is empty or absent) and name
            // the device by a sip URI rather than the short number 2000 used later. The LoggedIn
            // assert below is the only check that they took effect. This one has a -04:00 offset
            // in T although it lacks IsNative.
            InjectConversationEvent("{\"T\":\"2016-07-20T14:45:30.706-04:00\",\"ET\":37,\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2016-07-21T13:44:44.7974592Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}",2);
            // Carries a GRP list with one group id, which no later event repeats.
            InjectConversationEvent("{\"T\":\"2016-07-20T14:45:38.6925891Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"eae1e018-15d2-4f9c-81b3-96176264f924\"]}",2);

            // Checks login before any call events arrive, so a failure here points at the first
            // three events rather than at call handling.
            Assert.IsTrue(fsAgent1.LoggedIn);

            // The first call begins with three events that use the first call id as both CLD.GCId
            // and CId.CId and list four participants by DT code. Between this event (DS 1) and the
            // next (DS 3), the DT 15 entry gains a DeviceCallid, so participant data changes
            // between otherwise similar events.
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:48.306\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - SC\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}",2);
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:48.306\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - SC\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}",2);
            // This event has no ET key and adds an empty ConferenceID. Otherwise it repeats the
            // event above with the same timestamp, so the handler sees the same call details twice
            // at one instant.
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:48.306\",\"Cause\":77,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - SC\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}",2);
            // Ten ET 36 events follow. Each has one MI entry whose CTSt is CallDetail and whose CT
            // is a one-element XML fragment. In order they supply GlobalCallId, PFANI, ANI,
            // PhoneNumber, PFDNIS, DNIS, CallID, TicketId, PFCALLERNAME and CallerName for the
            // first call. Their only DIds entry is DT 3 keyed by 3000, the CId.DId of this call,
            // not the agent's 2000.
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:48.5079736Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>052955d9-eebf-45cc-85d4-070543328472</GlobalCallId>\"}],\"SS\":3}",2);
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:48.5199748Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>7001</PFANI>\"}],\"SS\":3}",2);
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:48.5209749Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>7001</ANI>\"}],\"SS\":3}",2);
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:48.5209749Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>7001</PhoneNumber>\"}],\"SS\":3}",2);
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:48.521975Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>3000</PFDNIS>\"}],\"SS\":3}",2);
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:48.5239752Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>3000</DNIS>\"}],\"SS\":3}",2);
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:48.5239752Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallID>052955d9-eebf-45cc-85d4-070543328472</CallID>\"}],\"SS\":3}",2);
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:48.5239752Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>052955d9-eebf-45cc-85d4-070543328472</TicketId>\"}],\"SS\":3}",2);
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:48.5239752Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>7001 - SC</PFCALLERNAME>\"}],\"SS\":3}",2);
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:48.5249753Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>7001 - SC</CallerName>\"}],\"SS\":3}",2);
            // Repeats the ET 10, DS 3 shape from above with a later timestamp, so the first call
            // receives this kind of event twice before the DS 16 event below.
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:48.586\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - SC\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}",2);
            // The DIds list reorders the participants and adds a DT 16 entry with an empty Id. Its
            // DS 16 is matched later by a second DS 16 event that names the second leg.
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:48.586\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - SC\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"},{\"DT\":16,\"Id\":\"\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"}],\"DS\":16,\"CD\":1,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",2);
            // This ET 42 on the first call pairs with the ET 43 event three lines down; together
            // they bracket the first events of the second leg.
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:48.835Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}",2);
            // The second leg starts here. CId.CId switches to the second id while CLD.GCId keeps
            // the first, and CD changes from 1 to 2. The DIds entries cross-reference both ids
            // through DeviceCallid, and in the data these fields are the only link between the two
            // ids.
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:51.485\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\",\"DId\":\"7001\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - SC\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}",2);
            // Same leg at DS 3. Compared with the event above, only DS, the timestamp and the CLID
            // strings of the two 2000 entries differ.
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:51.625\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\",\"DId\":\"7001\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - SC\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}",2);
            // Injected before the native event below, although its time of 13:49:51.874Z is later
            // than that event's 09:49:51.644-04:00, which is 13:49:51.644 UTC. Injection order and
            // timestamp order therefore disagree.
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:51.874Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}",2);
            // Native events set IsNative, use local -04:00 timestamps and identify the call by the
            // short id 1517 in GCId, CId and FSCId instead of either call id. Their DIds carry no
            // DeviceCallid, so the only values they share with other events are the device Ids
            // 2000 and 7001, CId.DId and OIP.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T09:49:51.6442872-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1517\"},\"CId\":{\"CId\":\"1517\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1517\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",2);
            // Four ET 36 call-detail events for the second leg follow. Unlike that leg's ET 21 and
            // ET 10 events, they put the second id in CLD.GCId, CId.CId, CId.DId and the DIds Id.
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:51.8193047Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\"},\"CId\":{\"CId\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\",\"DId\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\"},\"DIds\":[{\"DT\":3,\"Id\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6</GlobalCallId>\"}],\"SS\":3}",2);
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:51.8193047Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\"},\"CId\":{\"CId\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\",\"DId\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\"},\"DIds\":[{\"DT\":3,\"Id\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6</TicketId>\"}],\"SS\":3}",2);
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:51.8203048Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\"},\"CId\":{\"CId\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\",\"DId\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\"},\"DIds\":[{\"DT\":3,\"Id\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>7001 - SC</PFCALLERNAME>\"}],\"SS\":3}",2);
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:51.8203048Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\"},\"CId\":{\"CId\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\",\"DId\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\"},\"DIds\":[{\"DT\":3,\"Id\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>7001 - SC</CallerName>\"}],\"SS\":3}",2);
            // This is the second DS 16 event, now with CD 2. The DT 16 entry names 3000 with the
            // second id as its DeviceCallid, and CId.DId becomes 2000, while CLD.GCId and CId.CId
            // stay on the first call id.
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:53.005\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - SC\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"},{\"DT\":16,\"Id\":\"3000\",\"DeviceCallid\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"7001 - SC\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",2);
            // This ET 46 event names both legs at once, with BridgeAId set to the first id and
            // BridgeBId to the second. DS 15 and CD 1 put it on the first call's record.
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:53.025\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - SC\",\"DeviceCallid\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"BridgeBId\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}",2);
            // This native event is at 13:49:53.044 UTC. Its DIds include a DT 9 entry for 2000
            // that the native event at 13:49:51.644 UTC did not have.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T09:49:53.0444272-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1517\"},\"CId\":{\"CId\":\"1517\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1517\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",2);

            // After the bridge, the overriding state must be WORK_ONLY, an AgentStates value
            // distinct from Work, which is asserted later.
            Assert.AreEqual(AgentStates.WORK_ONLY,fsAgent1.GetOverridingState());
            // Both call ids have appeared by now, yet exactly one inbox item is expected. The two
            // legs must therefore end up as a single item; one item per id would give 2.
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);

            // The second leg moves to DS 6 and is followed by a native ET 8 event. The next assert
            // expects Work after these two.
            InjectConversationEvent("{\"T\":\"2016-07-21T13:49:57.166\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\",\"DId\":\"7001\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - SC\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"}],\"DS\":6,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}",2);
            // Native events from here on carry Cause 105, where the earlier native events had 77.
            // This one's only DIds entry is DT 10 for 2000.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T09:49:57.2458473-04:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"1517\"},\"CId\":{\"CId\":\"1517\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":10,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1517\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",2);

            // Work must differ from the WORK_ONLY asserted above. The next native event switches
            // the state back.
            Assert.AreEqual(AgentStates.Work,fsAgent1.GetOverridingState());

            // This native ET 13 event has a single DT 14 entry, and no other event comes between
            // it and the next assert, so it alone must move the state.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T09:50:10.2451471-04:00\",\"ET\":13,\"Cause\":105,\"CLD\":{\"GCId\":\"1517\"},\"CId\":{\"CId\":\"1517\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":14,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1517\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",2);

            // The state returns to the value asserted before the DS 6 event. The two native events
            // together must leave the overriding state where it was.
            Assert.AreEqual(AgentStates.WORK_ONLY,
                fsAgent1.GetOverridingState());

            // Natively, when the agent resumes the wrap, we don't recieve any event for this step 
            InjectConversationEvent(
                "{\"T\":\"2016-07-21T13:50:10.486\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\",\"DId\":\"7001\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - SC\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}",2);
            // This ET 47 event repeats the bridge pair from the ET 46 event with DS 5 and CD 1,
            // ahead of two ET 1 events.
            InjectConversationEvent("{\"T\":\"2016-07-21T13:50:18.926\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"052955d9-eebf-45cc-85d4-070543328472\"},\"CId\":{\"CId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - SC\",\"DeviceCallid\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"052955d9-eebf-45cc-85d4-070543328472\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"052955d9-eebf-45cc-85d4-070543328472\",\"BridgeBId\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}",2);
            // This ET 1 event on the second id has no DIds and a sip URI in CId.DId, the same form
            // the login events at the start use.
            InjectConversationEvent("{\"T\":\"2016-07-21T13:50:19.175Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\"},\"CId\":{\"CId\":\"ba87a2a3-e6f2-40ef-a5cf-8ebb9a83d6f6\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}",2);
            // This native ET 1 event is at 13:50:18.951 UTC, earlier than the 13:50:19.175Z event
            // injected just before it. Injection order and timestamp order disagree here as well.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T09:50:18.9510176-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1517\"},\"CId\":{\"CId\":\"1517\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1517\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",2);

            // After the last three events, the overriding state must be WrapUp rather than
            // WORK_ONLY or Work.
            Assert.AreEqual(AgentStates.WrapUp,fsAgent1.GetOverridingState());

            // Call handling must not clear the login established by the first three events.
            Assert.IsTrue(fsAgent1.LoggedIn);
            // The inbox item counted as 1 earlier must be gone after the final events; 0 means no
            // item remains for either call id.
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);

        }
    }
}
