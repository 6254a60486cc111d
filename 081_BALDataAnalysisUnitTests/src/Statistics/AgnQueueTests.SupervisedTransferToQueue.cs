/*
 * Replays a recorded sequence of conversation events, each a JSON string passed to
 * InjectConversationEvent, against agents, a queue and a statistics object. These come from the
 * partial AgnQueueTests class and its OffboardTesterBase base as fsAgent1, fsAgent3, fsAgent6,
 * fsQueue1 and mStats. Each injection changes state held by those shared objects, and the
 * assertions between injections read that state at that point, so the events must stay in this
 * order for every check to see what it expects. The checks cover agents' overriding states and
 * inbox items, one queue value and one queue lookup, and the run ends by flushing mStats.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    public partial class AgnQueueTests: OffboardTesterBase
    {
        /// <summary>
        /// NUnit treats the method as a test, but the Ignore attribute, here with an empty reason,
        /// makes NUnit report it as ignored instead of running it. The body does no setup of its
        /// own. It relies on the agent, queue and statistics fields being ready before it starts,
        /// and on InjectConversationEvent turning each string into a ConvEvent and applying it.
        /// Every call passes 2 as the second argument, so the JSON text is the only thing that
        /// varies from one injection to the next.
        /// </summary>
        [Test]
        [Ignore("")]
        public void SupervisedTransferToQueue()
        {
            /*1	19:15:18.203	CallQueued	00:00:00	640d93d2-cc12-490b-aa8a-dceb73ff99a0	(640d93d2-cc12-490b-aa8a-dceb73ff99a0, 2200) 
             * AgentStateChange	2200	0	0	InboundCall ConvEvent(0)	*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T13:15:13.0694024Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            /* 2	19:15:18.233	Authorize	00:00:00	e56484a9-9d95-47c3-a1f9-cdc07855a066	null	 1*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:00:03.2566383Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2002@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // 3	19:15:18.253	CallAuthResult	00:00:00.0200000	e56484a9-9d95-47c3-a1f9-cdc07855a066	null	 0*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:02:06.5946383Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2200@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
            /*4	19:15:18.273	ConversationLegStart	00:00:00	640d93d2-cc12-490b-aa8a-dceb73ff99a0	(640d93d2-cc12-490b-aa8a-dceb73ff99a0, 2200) 
             * Channel 3 ConnectToSipDevice	null	4 2 SC:Outgoing AgIn:RingingInbound AgOut:RingingOutboundCall FsAgent6	2015-07-28T15:02:06.5946383Z */
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:02:06.5946383Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2200@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2200@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"9007\"]}", 2);
            // 5	19:15:18.293	Authorized	00:00:00.0400000	e56484a9-9d95-47c3-a1f9-cdc07855a066	null	 0*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:02:49.0066383Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
            /*6	19:15:18.353	ConversationLegConnected	00:00:00.0800000	640d93d2-cc12-490b-aa8a-dceb73ff99a0	(640d93d2-cc12-490b-aa8a-dceb73ff99a0, 2200) 
             * Channel 3 FlipToAgent	0	4 2 SC:Outgoing AgIn:Connected AgOut:RingingOutboundCall */
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:18:51.107\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},\"CId\":{\"CId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\",\"DId\":\"2200\"},\"DIds\":[{\"DT\":4,\"Id\":\"2200\",\"CLID\":\"ua1 ua1\",\"DeviceCallid\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},{\"DT\":5,\"Id\":\"2200\",\"CLID\":\"Chris Baker\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2200\",\"CLID\":\"Chris Baker\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            
            /*7	19:15:20.176	ConversationLegEnd	00:00:04.9700000	640d93d2-cc12-490b-aa8a-dceb73ff99a0	(640d93d2-cc12-490b-aa8a-dceb73ff99a0, 2200) 
             * Channel 3 DisconnectFromAgent	null	4 6 SC:Outgoing AgIn:Connected AgOut:NotReady FsAgent6	2015-07-28T15:18:55.186-07:00	 1 0 0 9 “true”*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:18:53.907\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},\"CId\":{\"CId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\",\"DId\":\"2200\"},\"DIds\":[{\"DT\":5,\"Id\":\"2200\",\"CLID\":\"Chris Baker\",\"DeviceCallid\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},{\"DT\":4,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},{\"DT\":16,\"Id\":\"\",\"DeviceCallid\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"}],\"DS\":5,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // This is the first check, made after seven injections that all use the first call id:
            // fsAgent6 must report AcwPostOutbound. If the field holds some other type, the cast
            // to Agent throws InvalidCastException, and the test fails before any comparison is
            // made.
            Assert.AreEqual(AgentStates.AcwPostOutbound, ((Agent)fsAgent6).GetOverridingState());
            // The count is asserted before Items[0] is read. If the item is missing, the test
            // fails with a clear count mismatch instead of an index exception on the next line.
            Assert.AreEqual(1, ((Agent)fsAgent6).Inbox.Items.Count);
            // The single item must be InAcw. The overriding state and the item state are checked
            // separately, so a run where one agrees and the other drifts is still caught.
            Assert.AreEqual(InboxItemState.InAcw, ((Agent) fsAgent6).Inbox.Items[0].State);
            /*8	19:15:53.107	ChannelConnected	00:00:32.9470000	640d93d2-cc12-490b-aa8a-dceb73ff99a0 f6d9a078-7442-43fe-b4d1-55388374d600	Agent6
             * (640d93d2-cc12-490b-aa8a-dceb73ff99a0, 2200) Channel 3 FlipToAgent	0	7 2 SC:Outgoing AgIn:Connected AgOut:NotReady*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:18:53.907\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},\"CId\":{\"CId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\",\"DId\":\"2200\"},\"DIds\":[{\"DT\":4,\"Id\":\"2200\",\"CLID\":\"ua1 ua1\",\"DeviceCallid\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},{\"DT\":5,\"Id\":\"2200\",\"CLID\":\"Chris Baker\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2200\",\"CLID\":\"Chris Baker\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            /* 10	19:15:53.907	TransferPendingChanged	00:00:04.9730000	640d93d2-cc12-490b-aa8a-dceb73ff99a0 640d93d2-cc12-490b-aa8a-dceb73ff99a0 
             * Agent232473 false	2015-07-28T15:18:53.9070000-07:00	true	b357484c-4a5a-427d-82f8-5ee0cb8a9b42*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:18:53.907\",\"Cause\":77,\"CLD\":{\"GCId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},\"CId\":{\"CId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\",\"DId\":\"2200\"},\"DIds\":[{\"DT\":4,\"Id\":\"2200\",\"CLID\":\"Chris Baker\",\"DeviceCallid\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},{\"DT\":5,\"Id\":\"2200\",\"CLID\":\"ua1 ua1\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2200\",\"CLID\":\"ua1 ua1\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"2200\",\"PreTransferCallerName\":\"ua1 ua1\",\"ConferenceID\":\"\"}", 2);
            
            /*11	19:15:54.058	ChannelConnected	00:00:00.1510000	640d93d2-cc12-490b-aa8a-dceb73ff99a0 b357484c-4a5a-427d-82f8-5ee0cb8a9b42	Agent6
             * (640d93d2-cc12-490b-aa8a-dceb73ff99a0, 2200) Channel 3 FlipToAgent	0	5 5 SC:Outgoing AgIn:Connected AgOut:Connected*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:18:54.067\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},\"CId\":{\"CId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\",\"DId\":\"2200\"},\"DIds\":[{\"DT\":4,\"Id\":\"2200\",\"CLID\":\"Chris Baker\",\"DeviceCallid\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},{\"DT\":5,\"Id\":\"2200\",\"CLID\":\"ua1 ua1\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2200\",\"CLID\":\"ua1 ua1\",\"DeviceCallid\":\"\"}],\"DS\":7,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            /*12	19:15:55.878	ConversationLegStart	00:00:05.7800000	f6d9a078-7442-43fe-b4d1-55388374d600	(f6d9a078-7442-43fe-b4d1-55388374d600, 2200) 
             * Channel 7 ConnectToSipDevice	null	9 28 SC:Outgoing AgIn:RingingOutboundCall AgOut:Connected FsAgent4	2015-07-28T15:18:55.878-07:00*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:18:54.067\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"2200\"},\"DIds\":[{\"DT\":4,\"Id\":\"2200\",\"CLID\":\"Chris Baker\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // 13	19:15:55.918	ConversationLegConnected	00:00:00.0400000	f6d9a078-7442-43fe-b4d1-55388374d600	(f6d9a078-7442-43fe-b4d1-55388374d600, 2200) 
            // Channel 7 FlipToAgent	0	9 28 SC:Outgoing AgIn:Connected AgOut:Connected
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:18:54.107\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"2200\"},\"DIds\":[{\"DT\":4,\"Id\":\"2200\",\"CLID\":\"Chris Baker\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // This is the first check on fsAgent3. The two injections before it carry a new CId
            // while their CLD GCId still holds the first call's id, and after them fsAgent3 must
            // be BrokeringPreConnect.
            Assert.AreEqual(AgentStates.BrokeringPreConnect, ((Agent)fsAgent3).GetOverridingState());
            // Exactly one item is expected, so a second inbox entry for this agent at this point
            // fails the test even if the overriding state is right.
            Assert.AreEqual(1, ((Agent)fsAgent3).Inbox.Items.Count);
            // InCreation is the item state that goes with BrokeringPreConnect here; the next block
            // shows the same agent one injection later, with both states moved on.
            Assert.AreEqual(InboxItemState.InCreation, ((Agent)fsAgent3).Inbox.Items[0].State);
            /*15	19:15:57.810	ConversationLegEnd	00:00:04.0020000	640d93d2-cc12-490b-aa8a-dceb73ff99a0	(640d93d2-cc12-490b-aa8a-dceb73ff99a0, 2200) 
             * Channel 3 DisconnectFromAgent	null	5 6 SC:Transfer AgIn:Connected AgOut:NotReady FsAgent6	2015-07-28T15:18:57.866-07:00	 0 0 0 0 “true”*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:18:55.886\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},\"CId\":{\"CId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\",\"DId\":\"2002\"},\"DIds\":[{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},{\"DT\":4,\"Id\":\"2200\",\"CLID\":\"Chris Baker\",\"DeviceCallid\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},{\"DT\":16,\"Id\":\"2200\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"}],\"DS\":5,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // One injection after the previous checks, fsAgent3's overriding state must have moved
            // from BrokeringPreConnect to PostConv.
            Assert.AreEqual(AgentStates.PostConv, ((Agent)fsAgent3).GetOverridingState());
            // The count stays at 1 across that change, so the event must not leave a second entry
            // beside the first.
            Assert.AreEqual(1, ((Agent)fsAgent3).Inbox.Items.Count);
            // The item moves from InCreation to InConv on the same event, so the test pins both
            // transitions to that single injection.
            Assert.AreEqual(InboxItemState.InConv, ((Agent)fsAgent3).Inbox.Items[0].State);
            /*16	19:15:57.850	ChannelDisconnected	00:00:04.7900000	640d93d2-cc12-490b-aa8a-dceb73ff99a0 640d93d2-cc12-490b-aa8a-dceb73ff99a0	Agent6
             * (640d93d2-cc12-490b-aa8a-dceb73ff99a0, 2200) Channel 3 DisconnectFromAgent	null	5 6 SC:Transfer AgIn:Connected AgOut:NotReady*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:18:55.886\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"2200\"},\"DIds\":[{\"DT\":4,\"Id\":\"2200\",\"CLID\":\"Chris Baker\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            /* 19	19:15:57.910	TransferNow	slower__10. Go to dashboard.	f6d9a078-7442-43fe-b4d1-55388374d600 bb277bf8 b357484c-4a5a-427d-82f8-5ee0cb8a9b42*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:18:55.906\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},\"CId\":{\"CId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\",\"DId\":\"2200\"},\"DIds\":[{\"DT\":4,\"Id\":\"2200\",\"CLID\":\"Chris Baker\",\"DeviceCallid\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            /*20	19:16:04.353	ConversationLegEnd	00:00:06.5030000	640d93d2-cc12-490b-aa8a-dceb73ff99a0	(640d93d2-cc12-490b-aa8a-dceb73ff99a0, park) 
             * Channel 3 TransferToConference	null	4 6 SC:Transfer AgIn:Connected AgOut:Connected FsAgent6	2015-07-28T15:19:08.793-07:00f6d9a078-7442-43fe-b4d1-55388374d600	b357484c-4a5a-427d-82f8-5ee0cb8a9b42	Agent232473	2200*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:19:08.786\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},\"CId\":{\"CId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\",\"DId\":\"park\"},\"DIds\":[{\"DT\":4,\"Id\":\"2200\",\"CLID\":\"Chris Baker\",\"DeviceCallid\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},{\"DT\":5,\"Id\":\"2200\",\"CLID\":\"Robin\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\",\"BridgeBId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"PreTransferCallerNumber\":\"2200\",\"PreTransferCallerName\":\"ua1 ua1\"}", 2);
            /*21	19:16:04.356	Authorized	00:00:00	f6d9a078-7442-43fe-b4d1-55388374d600	367811b8-9b9 packet 0 
             * ANI [2002] DNIS [20000] Nature None Reason None ResultCode 87 Delay 0 CallId [f6d9a078-7442-43fe-b4d1-55388374d600] 
             * AuthInfo [BridgeAId:f6d9a078-7442-43fe-b4d1-55388374d600 
             * BridgeBId:b357484c-4a5a-427d-82f8-5ee0cb8a9b42 OutboundCallerNumber:2200 ] 
             * LegId 0 AgentId 232473 TicketId f6d9a078-7442-43fe-b4d1-55388374d600*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:19:08.8026206Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>f6d9a078-7442-43fe-b4d1-55388374d600</GlobalCallId>\"}],\"SS\":3}", 2);
            // Nine injections in a row share the same CLD GCId, CId and DIds: this one, the one
            // before it and the seven after it. They differ only in the XML element carried in
            // MI's CT value: GlobalCallId, PFANI, ANI, PFDNIS, DNIS, CallID, TicketId,
            // PFCALLERNAME and CallerName. The XML quotes are escaped twice. The C# text
            // \\\"1.0\\\" becomes \"1.0\" in the string, and a JSON reader then turns that into
            // "1.0" inside CT.
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:19:08.8026206Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>2002</PFANI>\"}],\"SS\":3}", 2);
            // As in the rest of the run, the payload is one XML element, so each event adds a
            // single detail and the order of arrival decides which details exist when a later
            // event is handled.
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:19:08.8036178Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>2002</ANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:19:08.8036178Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>20000</PFDNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:19:08.8036178Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>20000</DNIS>\"}],\"SS\":3}", 2);
            // T values across the run rise by about three milliseconds in total, and several
            // consecutive events share an identical T. Any handling that orders these events by T
            // alone therefore meets ties here.
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:19:08.8046155Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallID>f6d9a078-7442-43fe-b4d1-55388374d600</CallID>\"}],\"SS\":3}", 2);
            // The TicketId and CallID values repeat the CId already in the event, so only the
            // element name differs between this event and the one above.
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:19:08.8046155Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>f6d9a078-7442-43fe-b4d1-55388374d600</TicketId>\"}],\"SS\":3}", 2);
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:19:08.8056152Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>ub1 ub1</PFCALLERNAME>\"}],\"SS\":3}", 2);
            // This is the last event of the run. The assertions below read the state only after
            // all nine call-detail events have been applied, so they do not show which single
            // event caused a change.
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:19:08.8056152Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>ub1 ub1</CallerName>\"}],\"SS\":3}", 2);
            // After the run, fsAgent3 must be BrokeringSpecial. Across the three checks on
            // fsAgent3 so far, its overriding state has gone from BrokeringPreConnect to PostConv
            // to BrokeringSpecial, always with a single inbox item.
            Assert.AreEqual(AgentStates.BrokeringSpecial, ((Agent)fsAgent3).GetOverridingState());
            // The count is still 1, so none of the nine call-detail events may add an inbox entry
            // for fsAgent3.
            Assert.AreEqual(1, ((Agent)fsAgent3).Inbox.Items.Count);
            // The item state moves from InConv to InHoldSecondary.
            Assert.AreEqual(InboxItemState.InHoldSecondary, ((Agent)fsAgent3).Inbox.Items[0].State);

            // fsAgent6 was last checked in AcwPostOutbound with an InAcw item; it must now be
            // Hold.
            Assert.AreEqual(AgentStates.Hold, ((Agent)fsAgent6).GetOverridingState());
            // fsAgent6 also keeps exactly one item, the same count it had at its first check.
            Assert.AreEqual(1, ((Agent)fsAgent6).Inbox.Items.Count);
            // Both agents' single items are InHoldSecondary even though their overriding states
            // differ (BrokeringSpecial versus Hold). The item state alone therefore does not
            // determine the overriding state, and a change to either mapping needs both pairs of
            // checks to pass.
            Assert.AreEqual(InboxItemState.InHoldSecondary, ((Agent)fsAgent6).Inbox.Items[0].State);

            /*25	19:16:25.033	ConversationLegStart	00:00:00	f6d9a078-7442-43fe-b4d1-55388374d600	(f6d9a078-7442-43fe-b4d1-55388374d600, 20000) 
             * Channel 13 ConnectToTelephony	null	12 3 SC:Conversation AgIn:Null AgOut:Null FsAgent3	2015-07-28T15:19:25.031-07:00*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:19:14.966\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Chris Baker\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2200\",\"CLID\":\"Chris Baker\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"2200\",\"PreTransferCallerName\":\"Chris Baker\",\"ConferenceID\":\"\"}", 2);
            // 26	19:16:25.130	DialedCall	00:00:00	f6d9a078-7442-43fe-b4d1-55388374d600	(f6d9a078-7442-43fe-b4d1-55388374d600, 20000) 
            // Channel 13 ConnectToTelephony	null f6d9a078-7442-43fe-b4d1-55388374d600	20000
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:19:15.059Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"SS\":3}", 2);
            // fsQueue1 is cast to Queue to read QueueNow.CW, which must be 1 after the two
            // injections since the previous checks. This is the only QueueNow value the test
            // checks.
            Assert.AreEqual(1, ((Queue)fsQueue1).QueueNow.CW);
            /* 27	19:16:26.040	ConversationLegStart	00:00:00.0100000	f6d9a078-7442-43fe-b4d1-55388374d600	(f6d9a078-7442-43fe-b4d1-55388374d600, sip:9001@10.47.32.159) 
             * Channel 13 DeliverMessageToSipUser	null	9 13 SC:Conversation AgIn:Null AgOut:Null FsAgent6	2015-07-28T15:19:26.041-07:00 0 0 0 0 “false” 0 ANI [20000] DNIS [20000]*/
            ConvEvent convEvent = InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:19:16.068Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"9001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"SS\":3}", 2);
            // The ConvEvent returned by this injection is kept so that its ConversationMetadata
            // can be queried: GetQueueForDevice, given fsAgent1, must return an object equal to
            // fsQueue1. fsAgent1 is cast to Device here and to Agent further down, so it must be
            // of a type that is both.
            Assert.AreEqual(fsQueue1, convEvent.ConversationMetadata.GetQueueForDevice((Device)fsAgent1));
            
            /*29	19:16:27.850	ConversationLegConnected	00:00:01.8300000	f6d9a078-7442-43fe-b4d1-55388374d600	(f6d9a078-7442-43fe-b4d1-55388374d600, 2200) 
             * Channel 7 FlipToAgent	0	9 28 SC:Outgoing AgIn:Ringing AgOut:Connected*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:19:16.167\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},{\"DT\":5,\"Id\":\"2200\",\"CLID\":\"Chris Baker\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2200\",\"CLID\":\"Chris Baker\",\"DeviceCallid\":\"\"}],\"DS\":7,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // The CLD GCId stays on the second call id, but the CId switches to a third id not
            // used before. The next injection repeats this CId with different DS and CLID values,
            // so the checks below see the state after both.
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:19:16.167\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"b357484c-4a5a-427d-82f8-5ee0cb8a9b42\",\"DId\":\"2002\"},\"DIds\":[{\"DT\":4,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"b357484c-4a5a-427d-82f8-5ee0cb8a9b42\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // This is the second event of that pair. The two inbox items expected for fsAgent3
            // below appear only after it, alongside the first state checks on fsAgent1.
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:19:16.307\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"b357484c-4a5a-427d-82f8-5ee0cb8a9b42\",\"DId\":\"2002\"},\"DIds\":[{\"DT\":4,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"b357484c-4a5a-427d-82f8-5ee0cb8a9b42\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Morgan 2000\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Morgan 2000\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // fsAgent3 stays BrokeringSpecial, even though its inbox grows in the same step.
            Assert.AreEqual(AgentStates.BrokeringSpecial, ((Agent)fsAgent3).GetOverridingState());
            // The count goes from 1 to 2, and the two index checks below expect the older entry at
            // index 0 and the new one at index 1.
            Assert.AreEqual(2, ((Agent)fsAgent3).Inbox.Items.Count);
            // The earlier item keeps InHoldSecondary, so adding a second item must not alter the
            // first.
            Assert.AreEqual(InboxItemState.InHoldSecondary, ((Agent)fsAgent3).Inbox.Items[0].State);
            // The new item starts in InAcw rather than a creation or conversation state.
            Assert.AreEqual(InboxItemState.InAcw, ((Agent)fsAgent3).Inbox.Items[1].State);

            // This is the first check on fsAgent1: it must be ConversationSupervised after the leg
            // whose CId differs from both earlier ids.
            Assert.AreEqual(AgentStates.ConversationSupervised, ((Agent)fsAgent1).GetOverridingState());
            // fsAgent1 holds a single item, so the earlier events on the first two call ids must
            // have left no inbox entries for it.
            Assert.AreEqual(1, ((Agent)fsAgent1).Inbox.Items.Count);
            // The item state InConvSupervised matches the supervised overriding state checked
            // above.
            Assert.AreEqual(InboxItemState.InConvSupervised, ((Agent)fsAgent1).Inbox.Items[0].State);
            
            /*30	19:16:27.850	ConversationLegStart	00:00:00	f6d9a078-7442-43fe-b4d1-55388374d600	(f6d9a078-7442-43fe-b4d1-55388374d600, 2002) 
             * Channel 13 ConnectToSipDevice	null	9 28 SC:Conversation AgIn:Connected AgOut:Connected*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:19:16.558Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"SS\":3}", 2);
            // 31	19:16:30.188	ConversationLegEnd	00:00:03.3350000	f6d9a078-7442-43fe-b4d1-55388374d600	(f6d9a078-7442-43fe-b4d1-55388374d600, sip:9001@10.47.32.159) 
            // Channel 13 DisconnectFromAgent	null	9 13 SC:Conversation AgIn:Connected AgOut:Conversation	2015-07-28T15:19:32.072-07:00	 f6d9a078-7442-43fe-b4d1-55388374d600	15.961
            /*32	19:16:30.195	ChannelDisconnected	00:00:03.3440000	f6d9a078-7442-43fe-b4d1-55388374d600 641538bd		
             * (f6d9a078-7442-43fe-b4d1-55388374d600, sip:9001@10.47.32.159) Channel 13 DisconnectFromAgent	null	9 13 SC:Conversation AgIn:Connected AgOut:Conversation*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:19:19.906\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Morgan 2000\",\"DeviceCallid\":\"b357484c-4a5a-427d-82f8-5ee0cb8a9b42\"},{\"DT\":4,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},{\"DT\":16,\"Id\":\"20000\",\"DeviceCallid\":\"b357484c-4a5a-427d-82f8-5ee0cb8a9b42\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"}],\"DS\":5,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // Two injections later, fsAgent1 must have moved from ConversationSupervised to
            // ConsultUnsupervised.
            Assert.AreEqual(AgentStates.ConsultUnsupervised, ((Agent)fsAgent1).GetOverridingState());
            // Still one item: the change updates the agent's existing entry count rather than
            // adding to it.
            Assert.AreEqual(1, ((Agent)fsAgent1).Inbox.Items.Count);
            // The item moves from InConvSupervised to InConsultUnsupervised in step with the
            // overriding state.
            Assert.AreEqual(InboxItemState.InConsultUnsupervised, ((Agent)fsAgent1).Inbox.Items[0].State);
            /*33	19:16:30.195	ChannelConnected	00:00:02.3260000	f6d9a078-7442-43fe-b4d1-55388374d600 b357484c-4a5a-427d-82f8-5ee0cb8a9b42	Agent6 
             * (f6d9a078-7442-43fe-b4d1-55388374d600, 2002) Channel 13 FlipToAgent	0	9 28 SC:Conversation AgIn:Connected AgOut:Connected*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:19:19.906\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"b357484c-4a5a-427d-82f8-5ee0cb8a9b42\",\"DId\":\"2002\"},\"DIds\":[{\"DT\":4,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"b357484c-4a5a-427d-82f8-5ee0cb8a9b42\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Morgan 2000\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Morgan 2000\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            /*34	19:16:30.235	ChannelDisconnected	00:00:02.9170000	f6d9a078-7442-43fe-b4d1-55388374d600 f6d9a078-7442-43fe-b4d1-55388374d600	
             * Agent6 (f6d9a078-7442-43fe-b4d1-55388374d600, 20000) Channel 13 FlipToAgent	0	9 2 SC:Conversation AgIn:Connected AgOut:Conversation*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:19:19.926\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Morgan 2000\",\"DeviceCallid\":\"b357484c-4a5a-427d-82f8-5ee0cb8a9b42\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Morgan 2000\",\"DeviceCallid\":\"b357484c-4a5a-427d-82f8-5ee0cb8a9b42\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            /* 35	19:17:29.042	ChannelDisconnected	00:01:09.0960000	640d93d2-cc12-490b-aa8a-dceb73ff99a0 b357484c-4a5a-427d-82f8-5ee0cb8a9b42	Agent6 
             * (640d93d2-cc12-490b-aa8a-dceb73ff99a0, 2002) Channel 3 DisconnectFromAgent	null	13 6 SC:Conversation AgIn:Conversation AgOut:AcwPostOutbound	2015-07-28T15:20:17.138-07:00*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:20:17.187\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"b357484c-4a5a-427d-82f8-5ee0cb8a9b42\",\"DId\":\"2002\"},\"DIds\":[{\"DT\":4,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"b357484c-4a5a-427d-82f8-5ee0cb8a9b42\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Morgan 2000\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Morgan 2000\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},{\"DT\":2,\"Id\":\"2000\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // This injection's DIds end with an entry holding only DT 2 and an Id, together with
            // Cause 81 and DS 8. After it, fsAgent1 must be Conversation with no inbox items left.
            // Events of the same shape come before fsAgent3's inbox shrinking and fsAgent6's inbox
            // emptying further down.
            Assert.AreEqual(AgentStates.Conversation, ((Agent)fsAgent1).GetOverridingState());
            // With zero items expected, no index check follows; reading Items[0] here would throw.
            Assert.AreEqual(0, ((Agent)fsAgent1).Inbox.Items.Count);
            /*36	19:17:29.058	ChannelConnected	00:00:28.9140000	f6d9a078-7442-43fe-b4d1-55388374d600 f6d9a078-7442-43fe-b4d1-55388374d600	
             * Agent6 (640d93d2-cc12-490b-aa8a-dceb73ff99a0, 2200) Channel 3 FlipToAgent	0	9 2 SC:Outgoing AgIn:Connected AgOut:Consult*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:20:17.207\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Morgan 2000\",\"DeviceCallid\":\"b357484c-4a5a-427d-82f8-5ee0cb8a9b42\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Morgan 2000\",\"DeviceCallid\":\"b357484c-4a5a-427d-82f8-5ee0cb8a9b42\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"BridgeBId\":\"b357484c-4a5a-427d-82f8-5ee0cb8a9b42\",\"PreTransferCallerNumber\":\"2200\",\"PreTransferCallerName\":\"Chris Baker\"}", 2);
            // This event has the same CId and T as the injection above it, but its DIds end with
            // the DT 2 entry, here naming a different Id from the one before fsAgent1's check.
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:20:17.207\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Morgan 2000\",\"DeviceCallid\":\"b357484c-4a5a-427d-82f8-5ee0cb8a9b42\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Morgan 2000\",\"DeviceCallid\":\"b357484c-4a5a-427d-82f8-5ee0cb8a9b42\"},{\"DT\":2,\"Id\":\"2002\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // fsAgent3 keeps BrokeringSpecial even though its inbox changes under it.
            Assert.AreEqual(AgentStates.BrokeringSpecial, ((Agent) fsAgent3).GetOverridingState());
            // The inbox drops from two items to one. Which of the two remains is not checked, so a
            // change that swaps them still passes here.
            Assert.AreEqual(1, ((Agent) fsAgent3).Inbox.Items.Count);
            /*37	19:17:29.239	ConversationLegConnected	00:00:00.1810000	f6d9a078-7442-43fe-b4d1-55388374d600	(f6d9a078-7442-43fe-b4d1-55388374d600, 2002) 
             * Channel 13 FlipToAgent	0	9 28 SC:Conversation AgIn:Connected AgOut:Conversation*/
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:20:17.458Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\"},\"CId\":{\"CId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"f6d9a078-7442-43fe-b4d1-55388374d600\",\"SS\":3}", 2);
            // 38	19:17:33.018	ChannelDisconnected	00:05:02.0880000	640d93d2-cc12-490b-aa8a-dceb73ff99a0 b357484c-4a5a-427d-82f8-5ee0cb8a9b42	
            // Agent6 (640d93d2-cc12-490b-aa8a-dceb73ff99a0, 2200) Channel 3 DisconnectFromAgent	null	7 6 SC:Incoming AgIn:Consult AgOut:NotReady
            InjectConversationEvent(
                "{\"T\":\"2015-07-28T15:20:21.607\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},\"CId\":{\"CId\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\",\"DId\":\"2200\"},\"DIds\":[{\"DT\":4,\"Id\":\"2200\",\"CLID\":\"Chris Baker\",\"DeviceCallid\":\"640d93d2-cc12-490b-aa8a-dceb73ff99a0\"},{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"2200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"Robin\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2200\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}", 2);
            // After the third event with the trailing DT 2 entry, this time on the first call id,
            // fsAgent6 must have moved from Hold to Conversation.
            Assert.AreEqual(AgentStates.Conversation, ((Agent)fsAgent6).GetOverridingState());
            // The inbox must be empty, so the single InHoldSecondary item seen earlier has to be
            // gone.
            Assert.AreEqual(0, ((Agent)fsAgent6).Inbox.Items.Count);
            // This injection has the same shape as the first one in the test: an empty CId, no CLD
            // or DIds, and only T, ET, Cause, the CId block and SS.
            InjectConversationEvent(
                "{\"T\":\"2015-06-29T15:20:31.8186758Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.12.61\"},\"SS\":3}", 2);
            
            // After that last event, the overriding states of fsAgent1 and fsAgent6 are checked
            // again. The event must leave them at the Conversation values already established.
            Assert.AreEqual(AgentStates.Conversation, ((Agent)fsAgent1).GetOverridingState());
            // fsAgent6 must stay in Conversation, the same as just before the last injection.
            Assert.AreEqual(AgentStates.Conversation, ((Agent)fsAgent6).GetOverridingState());
            // fsAgent1's inbox is checked again and must still be empty. fsAgent3 is not rechecked
            // after the last event, so its single remaining item is not covered here.
            Assert.AreEqual(0, ((Agent)fsAgent1).Inbox.Items.Count);
            // fsAgent6's inbox must also still be empty, so the last event must not create a new
            // entry for an agent with none.
            Assert.AreEqual(0, ((Agent)fsAgent6).Inbox.Items.Count);
            // mStats.Flush runs only after every event and assertion above, so it works on the
            // statistics built up by the whole sequence.
            try
            {
                // Ensure flush works.
                mStats.Flush();
            }
            catch (Exception e)
            {
                // Assert.Fail sits in the catch block, not in the try, so the exception it throws
                // to fail the test is not caught by the same handler. The caught exception's text
                // is inserted through the {0} placeholder, so the failure message shows what Flush
                // threw.
                Assert.Fail("Exception occurred during flush: {0}", e);
            }

        }
    }
}
