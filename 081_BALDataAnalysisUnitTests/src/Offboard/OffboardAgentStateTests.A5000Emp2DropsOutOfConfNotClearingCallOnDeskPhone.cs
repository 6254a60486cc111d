/*
 * Replays a recorded stream of conversation events through the offboard agent-state analysis and
 * checks agent states and inbox contents at five checkpoints. Three agents are set up with
 * extensions 2000, 2003 and 3009 on node 2. A call from 3009 to 1111 gains a second leg toward
 * agent 1's 2000. Agent 1's device then places native call 33650340 to agent 2, and later native
 * events list both native calls together. Every inject and assert runs in order on shared agent
 * and inbox state, so each checkpoint depends on all events injected before it, and the asserts
 * expect that state to be updated by the time each inject call returns.
 */
using System;
using NUnit.Framework;
using Rhino.Mocks;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Interfaces;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture()]
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        /// <summary>
        /// offboard case while using dr report.
        /// an agent clicked button to drop from conference. it then moved on to another state that
        /// was supposed to clear the call on deskphone. 
        /// for some reason is stayed in occupied state despite the low_level digital report showing that a 
        /// call has ended.
        /// </summary>
        [Test()]
        public void A5000Emp2DropsOutOfConfNotClearingCallOnDeskPhone_TFS421184()
        {
            (fsMedia1 as MediaServer).PBXType = PbxType.Sigma;

            // now define up the scenario of the agent dropping from the conference by having sequence of:
            // connection, call with caller A, call with caller B,  drop from conference, call with caller A.
            // at this point the agent will be left in occupied state with a call on her desk phone that is not 
            // connected and having call appearance of "none".

            UseNodeAs(2, "10.47.48.41", "124");

            // Agent 1 uses extension 2000, and later events name its device by DevicePkey
            // fecfc53e…; the field is passed by ref, so whatever the helper leaves in it is what
            // every later assert reads.
            this.SetCurrentAgentAs(ref this.fsAgent1, "2000", "2000", "A1FN", "A1LN");
            this.SetCurrentAgentAs(ref this.fsAgent2, "2003", "2003", "A2FN", "A2LN");
            // Agent 3's extension 3009, with DevicePkey 794bc853…, is the caller side of the call
            // to 1111. No state is asserted for agent 3; only its names and extension feed the
            // expected caller values below.
            this.SetCurrentAgentAs(ref this.fsAgent3, "3009", "3009", "A3FN", "A3LN");

            string expectedCallerName = "A3LN, A3FN";
            string expectedCallerId = "3009";

            // Every inject in this test passes node 2, the node number set by UseNodeAs. This pair
            // and the next carry empty call ids and name one agent device each by SIP address and
            // DPkey, with a per-agent GRP list.
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:10.6802589Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2003@10.47.48.41\",\"DPkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"},\"FSCId\":\"\",\"SS\":3}", 2);
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:10.6802589Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2003@10.47.48.41\",\"DPkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"},\"DIds\":[{\"DT\":3,\"Id\":\"2003\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"9c7ff6c5-c7f7-4d91-bd43-bd550a24d62e\"]}", 2);
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:12.6792589Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.48.41\",\"DPkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},\"FSCId\":\"\",\"SS\":3}", 2);
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:12.6792589Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.48.41\",\"DPkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},\"DIds\":[{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"b64f9254-f214-4478-b39c-6f7b857cb222\"]}", 2);

            // With only the four device events injected, both agents are expected to be Occupied.
            // The same state returns at the end of the test, so Occupied with an empty inbox is
            // the baseline these checks come back to.
            Assert.AreEqual(AgentStates.Occupied, this.fsAgent1.GetOverridingState());
            Assert.AreEqual(AgentStates.Occupied, this.fsAgent2.GetOverridingState());

            // The device events alone must not create any inbox item for either agent.
            Assert.AreEqual(0, this.fsAgent1.Inbox.Items.Count);
            Assert.AreEqual(0, this.fsAgent2.Inbox.Items.Count);

            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:23.956\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DId\":\"1111\",\"DPkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},\"DIds\":[{\"DT\":4,\"Id\":\"3009\",\"CLID\":\"N.x3009\",\"DeviceCallid\":\"\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":5,\"Id\":\"1111\",\"CLID\":\"\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},{\"DT\":15,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:23.956\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DId\":\"1111\",\"DPkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},\"DIds\":[{\"DT\":4,\"Id\":\"3009\",\"CLID\":\"N.x3009\",\"DeviceCallid\":\"\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":5,\"Id\":\"1111\",\"CLID\":\"\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},{\"DT\":15,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:23.976\",\"Cause\":77,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DId\":\"1111\",\"DPkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},\"DIds\":[{\"DT\":4,\"Id\":\"3009\",\"CLID\":\"N.x3009\",\"DeviceCallid\":\"\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":5,\"Id\":\"1111\",\"CLID\":\"\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},{\"DT\":15,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // Native events use a numeric call id (33635492 here) as GCId, CId and FSCId. They
            // name 3009 against 1241111, and the string 124 given to UseNodeAs appears in front of
            // 1111 there.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T09:51:24.1379512-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"33635492\"},\"CId\":{\"CId\":\"33635492\",\"DId\":\"3009\",\"DPkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},\"DIds\":[{\"DT\":15,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"}],\"FSCId\":\"33635492\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}", 2);
            // Second native event on 33635492, listing 3009 and 1241111.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T09:51:24.3379712-04:00\",\"ET\":11,\"Cause\":77,\"CLD\":{\"GCId\":\"33635492\"},\"CId\":{\"CId\":\"33635492\",\"DId\":\"3009\",\"DPkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},\"DIds\":[{\"DT\":4,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":5,\"Id\":\"1241111\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"33635492\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}", 2);
            // Third native event on 33635492, now with 1241111 under two DT values alongside 3009.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T09:51:24.3379712-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"33635492\"},\"CId\":{\"CId\":\"33635492\",\"DId\":\"3009\",\"DPkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},\"DIds\":[{\"DT\":5,\"Id\":\"1241111\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"1241111\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"}],\"FSCId\":\"33635492\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}", 2);
            // This event and the eight after it share the call id ae2dc85d… and device 1111 and
            // differ only in the single CallDetail XML element in MI. This one repeats the global
            // call id itself.
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:24.555993Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DId\":\"1111\",\"DPkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},\"DIds\":[{\"DT\":3,\"Id\":\"1111\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05</GlobalCallId>\"}],\"SS\":3}", 2);
            // PFANI carries 3009, the same value as expectedCallerId.
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:24.565994Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DId\":\"1111\",\"DPkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},\"DIds\":[{\"DT\":3,\"Id\":\"1111\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>3009</PFANI>\"}],\"SS\":3}", 2);
            // ANI likewise carries 3009.
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:24.565994Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DId\":\"1111\",\"DPkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},\"DIds\":[{\"DT\":3,\"Id\":\"1111\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>3009</ANI>\"}],\"SS\":3}", 2);
            // PhoneNumber repeats 3009 again.
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:24.565994Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DId\":\"1111\",\"DPkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},\"DIds\":[{\"DT\":3,\"Id\":\"1111\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>3009</PhoneNumber>\"}],\"SS\":3}", 2);
            // PFDNIS carries 1111, the number called on this global call.
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:24.565994Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DId\":\"1111\",\"DPkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},\"DIds\":[{\"DT\":3,\"Id\":\"1111\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>1111</PFDNIS>\"}],\"SS\":3}", 2);
            // DNIS also carries 1111.
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:24.5669941Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DId\":\"1111\",\"DPkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},\"DIds\":[{\"DT\":3,\"Id\":\"1111\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>1111</DNIS>\"}],\"SS\":3}", 2);
            // TicketId carries the same value as the global call id ae2dc85d….
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:24.5709945Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DId\":\"1111\",\"DPkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},\"DIds\":[{\"DT\":3,\"Id\":\"1111\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05</TicketId>\"}],\"SS\":3}", 2);
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:24.5709945Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DId\":\"1111\",\"DPkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},\"DIds\":[{\"DT\":3,\"Id\":\"1111\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>L.3009, F.3009</PFCALLERNAME>\"}],\"SS\":3}", 2);
            // CallerName repeats the same differing text as PFCALLERNAME.
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:24.5709945Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DId\":\"1111\",\"DPkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},\"DIds\":[{\"DT\":3,\"Id\":\"1111\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>L.3009, F.3009</CallerName>\"}],\"SS\":3}", 2);
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:24.8199945Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DId\":\"1111\",\"DPkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},\"DIds\":[{\"DT\":3,\"Id\":\"1111\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:24.856\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DId\":\"1111\",\"DPkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},\"DIds\":[{\"DT\":4,\"Id\":\"3009\",\"CLID\":\"N.x3009\",\"DeviceCallid\":\"\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":5,\"Id\":\"1111\",\"CLID\":\"\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},{\"DT\":15,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:24.856\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DId\":\"1111\",\"DPkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},\"DIds\":[{\"DT\":4,\"Id\":\"3009\",\"CLID\":\"N.x3009\",\"DeviceCallid\":\"\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":5,\"Id\":\"1111\",\"CLID\":\"\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},{\"DT\":15,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // Native call 33635492 again, now listing 1241111 under DT 9 and DT 5 beside 3009.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T09:51:25.0380412-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"33635492\"},\"CId\":{\"CId\":\"33635492\",\"DId\":\"3009\",\"DPkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},\"DIds\":[{\"DT\":9,\"Id\":\"1241111\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"1241111\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"}],\"FSCId\":\"33635492\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}", 2);
            // A second leg, CId 45f27fdc…, joins the same global id ae2dc85d… with CD 2. It is the
            // first event that puts agent 1's device 2000 (CLID "Outbound Call") into a call, with
            // DeviceCallid set to the leg id on one entry and the global id on another.
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:29.035\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"45f27fdc-4646-46a7-8a29-445f067df28f\",\"DId\":\"3009\",\"DPkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},\"DIds\":[{\"DT\":4,\"Id\":\"3009\",\"CLID\":\"N.x3009\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"45f27fdc-4646-46a7-8a29-445f067df28f\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},{\"DT\":15,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:29.115\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"45f27fdc-4646-46a7-8a29-445f067df28f\",\"DId\":\"3009\",\"DPkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},\"DIds\":[{\"DT\":4,\"Id\":\"3009\",\"CLID\":\"N.x3009\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"45f27fdc-4646-46a7-8a29-445f067df28f\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},{\"DT\":15,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // Native call 33643172 names 2000 against 1243009, which also has the 124 text in
            // front of agent 3's extension 3009.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T09:51:29.2394613-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"33643172\"},\"CId\":{\"CId\":\"33643172\",\"DId\":\"2000\",\"DPkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},{\"DT\":4,\"Id\":\"1243009\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"33643172\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}", 2);
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:29.7374613Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DId\":\"1111\",\"DPkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"},\"DIds\":[{\"DT\":3,\"Id\":\"1111\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"0a51b5de-5825-402c-98e2-a9d8e930853d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:30.476\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"45f27fdc-4646-46a7-8a29-445f067df28f\",\"DId\":\"3009\",\"DPkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},\"DIds\":[{\"DT\":4,\"Id\":\"3009\",\"CLID\":\"N.x3009\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"45f27fdc-4646-46a7-8a29-445f067df28f\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},{\"DT\":15,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // BridgeAId and BridgeBId pair the global call ae2dc85d… with leg 45f27fdc…, and DId
            // is now 2000 instead of 3009.
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:51:30.496\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"45f27fdc-4646-46a7-8a29-445f067df28f\",\"DId\":\"2000\",\"DPkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},\"DIds\":[{\"DT\":4,\"Id\":\"3009\",\"CLID\":\"N.x3009\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"45f27fdc-4646-46a7-8a29-445f067df28f\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},{\"DT\":15,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"45f27fdc-4646-46a7-8a29-445f067df28f\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"BridgeBId\":\"45f27fdc-4646-46a7-8a29-445f067df28f\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // After the bridge event, agent 1 is expected to ring with exactly one inbox item.
            // Agent 2 has not been touched by any call yet and is not checked here.
            Assert.AreEqual(AgentStates.Ringing, this.fsAgent1.GetOverridingState());
            // Only one item for agent 1, even though both ae2dc85d… and 45f27fdc… have named its
            // device.
            Assert.AreEqual(1, this.fsAgent1.Inbox.Items.Count);
            
            Helper.AssertInboxItem(this.fsAgent1.Inbox.Items[0], InboxItemState.Ringing,
                            this.fsAgent1.Name,
                            this.fsAgent1.Employee.LineUri,
                            expectedCallerName,
                            expectedCallerId,
                            Guid.Empty,
                            0,
                            false,
                            "",
                            "ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05");
            
            // Native call 33643172 again, listing 2000 under DT 9 and DT 5 beside 1243009.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T09:51:30.5445918-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"33643172\"},\"CId\":{\"CId\":\"33643172\",\"DId\":\"2000\",\"DPkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},\"DIds\":[{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},{\"DT\":4,\"Id\":\"1243009\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"33643172\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}", 2);
            // Leg 45f27fdc… moves to DS 6 while keeping the same device list.
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:52:06.175\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"45f27fdc-4646-46a7-8a29-445f067df28f\",\"DId\":\"3009\",\"DPkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},\"DIds\":[{\"DT\":4,\"Id\":\"3009\",\"CLID\":\"N.x3009\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"45f27fdc-4646-46a7-8a29-445f067df28f\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},{\"DT\":15,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"}],\"DS\":6,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // Native 33643172 now names only 2000, under DT 10, with Cause 105.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T09:52:06.2781648-04:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"33643172\"},\"CId\":{\"CId\":\"33643172\",\"DId\":\"2000\",\"DPkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},\"DIds\":[{\"DT\":10,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"}],\"FSCId\":\"33643172\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}", 2);
            // A new native call 33650340 starts from 2000 alone.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T09:52:11.680705-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"33650340\"},\"CId\":{\"CId\":\"33650340\",\"DId\":\"2000\",\"DPkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},\"DIds\":[{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"}],\"FSCId\":\"33650340\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}", 2);
            // The new native call now lists 2000 and agent 2's 2003, so this is the first call
            // event that reaches agent 2's device.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T09:52:11.880725-04:00\",\"ET\":11,\"Cause\":77,\"CLD\":{\"GCId\":\"33650340\"},\"CId\":{\"CId\":\"33650340\",\"DId\":\"2000\",\"DPkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},{\"DT\":5,\"Id\":\"2003\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"}],\"FSCId\":\"33650340\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}", 2);
            // This and the next line carry identical device lists and differ only in the CId's
            // DId, 2003 here and 2000 next, one event for each side of 33650340.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T09:52:11.880725-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"33650340\"},\"CId\":{\"CId\":\"33650340\",\"DId\":\"2003\",\"DPkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"},\"DIds\":[{\"DT\":5,\"Id\":\"2003\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"},{\"DT\":3,\"Id\":\"2003\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"}],\"FSCId\":\"33650340\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}", 2);
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T09:52:11.880725-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"33650340\"},\"CId\":{\"CId\":\"33650340\",\"DId\":\"2000\",\"DPkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},\"DIds\":[{\"DT\":5,\"Id\":\"2003\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"},{\"DT\":3,\"Id\":\"2003\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"}],\"FSCId\":\"33650340\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}", 2);

            Assert.AreEqual(AgentStates.Conversation, this.fsAgent1.GetOverridingState());
            Assert.AreEqual(2, this.fsAgent1.Inbox.Items.Count);

            // Agent 2's only call so far is native call 33650340 from agent 1, and for it the test
            // expects NonAcdRinging rather than Ringing.
            Assert.AreEqual(AgentStates.NonAcdRinging, this.fsAgent2.GetOverridingState());
            Assert.AreEqual(1, this.fsAgent2.Inbox.Items.Count);

            // ET 6 on call 33650340 from 2000's side; the next line sends the same event from
            // 2003's side.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T09:52:14.480985-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"33650340\"},\"CId\":{\"CId\":\"33650340\",\"DId\":\"2000\",\"DPkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},\"DIds\":[{\"DT\":9,\"Id\":\"2003\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"},{\"DT\":5,\"Id\":\"2003\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"}],\"FSCId\":\"33650340\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}", 2);
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T09:52:14.681005-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"33650340\"},\"CId\":{\"CId\":\"33650340\",\"DId\":\"2003\",\"DPkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"},\"DIds\":[{\"DT\":9,\"Id\":\"2003\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"},{\"DT\":5,\"Id\":\"2003\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"}],\"FSCId\":\"33650340\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}", 2);
            // Leg 45f27fdc… with DS 9; after this event both agents are expected to be Ringing.
            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:53:27.335\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"45f27fdc-4646-46a7-8a29-445f067df28f\",\"DId\":\"3009\",\"DPkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},\"DIds\":[{\"DT\":4,\"Id\":\"3009\",\"CLID\":\"N.x3009\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"45f27fdc-4646-46a7-8a29-445f067df28f\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},{\"DT\":15,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // Agent 1 goes back from Conversation to Ringing with both items still present.
            Assert.AreEqual(AgentStates.Ringing, this.fsAgent1.GetOverridingState());
            Assert.AreEqual(2, this.fsAgent1.Inbox.Items.Count);

            // Agent 2 changes from NonAcdRinging to Ringing while its item count stays at one.
            Assert.AreEqual(AgentStates.Ringing, this.fsAgent2.GetOverridingState());
            Assert.AreEqual(1, this.fsAgent2.Inbox.Items.Count);

            // The item for native call 33650340 is expected to be ConferenceInitiated. Its
            // expected values put agent 2's name and line URI first and agent 1's second, the
            // reverse of the Ringing items, where the agent's own name comes first.
            Helper.AssertInboxItem(this.fsAgent1.Inbox.Items[0], InboxItemState.ConferenceInitiated,
                            this.fsAgent2.Name,
                            this.fsAgent2.Employee.LineUri,
                            this.fsAgent1.Name,
                            this.fsAgent1.Employee.LineUri,
                            Guid.Empty,
                            0,
                            false,
                            "",
                            "33650340");

            Helper.AssertInboxItem(this.fsAgent1.Inbox.Items[1], InboxItemState.Ringing,
                            this.fsAgent1.Name,
                            this.fsAgent1.Employee.LineUri,
                            expectedCallerName,
                            expectedCallerId,
                            Guid.Empty,
                            0,
                            false,
                            "",
                            "ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05");

            // Native 33643172, agent 1's native call toward 1243009, now names 2000 alone under DT
            // 14, with Cause 105.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T09:53:27.2092571-04:00\",\"ET\":13,\"Cause\":105,\"CLD\":{\"GCId\":\"33643172\"},\"CId\":{\"CId\":\"33643172\",\"DId\":\"2000\",\"DPkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},\"DIds\":[{\"DT\":14,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"}],\"FSCId\":\"33643172\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}", 2);
            // Instead of GCId, CLD holds PId 33643172 and SId 33650340, tying agent 1's two native
            // calls together. CIds place 2003 and 1243009 on 33643172, with 2000 under DT 16 and
            // 2003 under DT 17.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T09:53:32.4237785-04:00\",\"ET\":15,\"Cause\":116,\"CLD\":{\"PId\":\"33643172\",\"SId\":\"33650340\"},\"CId\":{\"CId\":\"33643172\",\"DId\":\"2000\",\"DPkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},\"CIds\":[{\"CId\":\"33643172\",\"DId\":\"2003\"},{\"CId\":\"33643172\",\"DId\":\"1243009\"}],\"DIds\":[{\"DT\":16,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},{\"DT\":17,\"Id\":\"2003\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"}],\"FSCId\":\"33643172\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}", 2);
            // The same join reported from 2003's side, with PId 33650340 and SId "0".
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T09:53:32.6237985-04:00\",\"ET\":15,\"Cause\":116,\"CLD\":{\"PId\":\"33650340\",\"SId\":\"0\"},\"CId\":{\"CId\":\"33650340\",\"DId\":\"2003\",\"DPkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"},\"CIds\":[{\"CId\":\"33643172\",\"DId\":\"2003\"},{\"CId\":\"33643172\",\"DId\":\"1243009\"}],\"DIds\":[{\"DT\":16,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fecfc53e-d98e-491d-ae89-1a0764928628\"},{\"DT\":17,\"Id\":\"2003\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"}],\"FSCId\":\"33650340\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}", 2);

            // These two join events alone empty agent 1's inbox, including its Ringing item for
            // ae2dc85d…, before any later event on the leg 45f27fdc….
            Assert.AreEqual(AgentStates.Occupied, this.fsAgent1.GetOverridingState());
            Assert.AreEqual(0, this.fsAgent1.Inbox.Items.Count);

            // Agent 2 keeps exactly one item and stays Ringing across the join.
            Assert.AreEqual(AgentStates.Ringing, this.fsAgent2.GetOverridingState());
            Assert.AreEqual(1, this.fsAgent2.Inbox.Items.Count);

            Helper.AssertInboxItem(this.fsAgent2.Inbox.Items[0], InboxItemState.Ringing,
                            this.fsAgent2.Name,
                            this.fsAgent2.Employee.LineUri,
                            expectedCallerName,
                            expectedCallerId,
                            Guid.Empty,
                            0,
                            false,
                            "",
                            "45f27fdc-4646-46a7-8a29-445f067df28f");

            this.InjectConversationEvent("{\"T\":\"2018-04-13T13:54:11.296\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\"},\"CId\":{\"CId\":\"45f27fdc-4646-46a7-8a29-445f067df28f\",\"DId\":\"2003\",\"DPkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"},\"DIds\":[{\"DT\":4,\"Id\":\"3009\",\"CLID\":\"N.x3009\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":5,\"Id\":\"2003\",\"CLID\":\"F.2003 L.2003\",\"DeviceCallid\":\"45f27fdc-4646-46a7-8a29-445f067df28f\",\"DevicePkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"},{\"DT\":15,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":9,\"Id\":\"2003\",\"CLID\":\"F.2003 L.2003\",\"DeviceCallid\":\"45f27fdc-4646-46a7-8a29-445f067df28f\",\"DevicePkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"ae2dc85d-6c5f-48d9-8cb1-0779be1bcb05\",\"BridgeBId\":\"45f27fdc-4646-46a7-8a29-445f067df28f\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // Native call 33635492 between 3009 and 1241111 gets ET 1 with Cause 105; the next two
            // lines send the same ET and Cause for 33643172 on 2003 and again for 33635492 on
            // 3009.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T09:54:11.4506808-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"33635492\"},\"CId\":{\"CId\":\"33635492\",\"DId\":\"3009\",\"DPkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},\"DIds\":[{\"DT\":5,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":2,\"Id\":\"1241111\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"33635492\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}", 2);
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T09:54:11.6507008-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"33643172\"},\"CId\":{\"CId\":\"33643172\",\"DId\":\"2003\",\"DPkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"},\"DIds\":[{\"DT\":5,\"Id\":\"2003\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"},{\"DT\":2,\"Id\":\"2003\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"7aaaba68-0e38-45d1-ba58-f04eb48aaf99\"}],\"FSCId\":\"33643172\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}", 2);
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-13T09:54:15.4510808-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"33635492\"},\"CId\":{\"CId\":\"33635492\",\"DId\":\"3009\",\"DPkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},\"DIds\":[{\"DT\":5,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"},{\"DT\":2,\"Id\":\"3009\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"794bc853-aca4-43e1-9c65-215b2bdc61e2\"}],\"FSCId\":\"33635492\",\"OIP\":\"10.47.48.41\",\"MT\":2,\"SS\":3}", 2);

            Assert.AreEqual(AgentStates.Occupied, this.fsAgent1.GetOverridingState());
            Assert.AreEqual(0, this.fsAgent1.Inbox.Items.Count);

            Assert.AreEqual(AgentStates.Occupied, this.fsAgent2.GetOverridingState());
            Assert.AreEqual(0, this.fsAgent2.Inbox.Items.Count);

            // The test passes only if IsAllCallsFinished returns true after the last event, so
            // agent states and empty inboxes alone do not satisfy it.
            Assert.AreEqual(true, this.IsAllCallsFinished());
        }
    }
}
