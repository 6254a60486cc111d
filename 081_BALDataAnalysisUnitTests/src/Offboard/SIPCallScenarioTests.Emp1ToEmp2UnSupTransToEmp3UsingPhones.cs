/*
 * Replays a recorded run of JSON conversation events through InjectConversationEvent and, after
 * chosen steps, checks the first inbox item of fsAgent1, fsAgent2 and fsAgent3. The events cover a
 * call with CId 32116 between devices 3025 and 4006, then a call with CId 32117 from 4006 to 4012.
 * Next come ET 15 events that name a third call id, 32118, for both 3025 and 4012, and finally the
 * release of 32118. Every check casts an agent to Agent and reads Inbox.Items[0], so each assert
 * depends on all earlier injections having been applied by the time the call returns. The order of
 * injection is therefore part of what the test specifies.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common;
using jaltaRen.UnitTests.Common;
using jaltaRen.Interfaces;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        /// <summary>
        /// The asserts show which device each agent stands for. fsAgent1's item is Outbound from
        /// 3025, so fsAgent1 is the party on 3025. fsAgent2 rings on a call whose ToAddress is
        /// 4006, and fsAgent3 rings with ToAddress 4012. The method name follows that reading: the
        /// first agent calls the second, who passes the call on to the third.
        /// </summary>
        [Test]
        public void Emp1ToEmp2UnSupTransToEmp3UsingPhones()
        {
            // Runs before any event is injected, so whatever configuration it sets is already in
            // place when the first event is handled.
            SetupConfigKnownAgentGuids();

            // The first eight events have no IsNative flag, no OIP and empty call ids (GCId, CId
            // and FSCId are all ""). Each names a device only through a sip DId and a DPkey. Every
            // InjectConversationEvent call in the test passes the same second argument, 2.
            InjectConversationEvent( "{\"T\":\"2018-07-30T13:07:06.7884481Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"},\"FSCId\":\"\",\"SS\":3}", 2 );

            // An ET 28 event for the same device and timestamp follows the ET 22 event. It adds a
            // DIds entry with DT 3 and a GRP list. All three ET 28 events in this test carry the
            // same GRP value.
            InjectConversationEvent( "{\"T\":\"2018-07-30T13:07:06.7884481Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"},\"DIds\":[{\"DT\":3,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e60aae46-ee8d-44f2-a39b-2314d9855862\"]}", 2 );

            // Device 4006 gets an ET 23 event before its own ET 22/28 pair, and 4012 gets one
            // after its pair. Both devices then receive a second ET 22/28 pair, so the prefix does
            // not follow one fixed per-device sequence.
            InjectConversationEvent( "{\"T\":\"2018-07-30T13:11:01.3052532Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"FSCId\":\"\",\"SS\":3}", 2 );

            InjectConversationEvent( "{\"T\":\"2018-07-30T13:11:12.8392532Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"},\"FSCId\":\"\",\"SS\":3}", 2 );

            // The ET 22 and ET 28 events for 4006 share a timestamp, as the later pair for 4012
            // does. If the handling depends on order rather than time, it is the order of these
            // calls that separates them.
            InjectConversationEvent( "{\"T\":\"2018-07-30T13:11:21.3592532Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"FSCId\":\"\",\"SS\":3}", 2 );

            InjectConversationEvent( "{\"T\":\"2018-07-30T13:11:21.3592532Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e60aae46-ee8d-44f2-a39b-2314d9855862\"]}", 2 );

            // Device 3025 never gets an ET 22 or ET 28 event. It appears only in native events and
            // in one closing ET 23 event, yet the asserts still expect a full address and name for
            // it on the agents' items.
            InjectConversationEvent( "{\"T\":\"2018-07-30T13:11:28.6162532Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"},\"FSCId\":\"\",\"SS\":3}", 2 );

            InjectConversationEvent( "{\"T\":\"2018-07-30T13:11:28.6162532Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"},\"DIds\":[{\"DT\":3,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e60aae46-ee8d-44f2-a39b-2314d9855862\"]}", 2 );

            // This is the first native event. Its timestamps carry a -04:00 offset instead of Z.
            // For example, 09:11:39-04:00 is 13:11:39 UTC, which is later than the last prefix
            // event at 13:11:28Z, so the recorded times stay ascending once converted. The DIds
            // list 4006 twice (DT 5 and DT 3) and 3025 once (DT 4), with CId.DId set to 4006.
            InjectConversationEvent( "{\"IsNative\":true,\"T\":\"2018-07-30T09:11:39.0525049-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"32116\"},\"CId\":{\"CId\":\"32116\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"32116\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2 );

			// This check comes after only one native event on call 32116. It confirms that
			// fsAgent2's item exists and is RingingNonACD before anything arrives from the 3025
			// side. Items[0] is indexed directly, so an empty inbox fails at the index rather than
			// with the assert's message.
			Assert.IsTrue( ((Agent)fsAgent2).Inbox.Items[0].FromAddress == "3025@10.47.32.159", string.Format( "fsAgent2.Inbox.Items[0].FromAddress Expected 3025@10.47.32.159 was [{0}]", ((Agent)fsAgent2).Inbox.Items[0].FromAddress ) );
			Assert.IsTrue( ((Agent)fsAgent2).Inbox.Items[0].FromName == "Sample, Alex", string.Format( "fsAgent2.Inbox.Items[0].FromName Expected Sample, Alex was [{0}]", ((Agent)fsAgent2).Inbox.Items[0].FromName ) );
			Assert.IsTrue( ((Agent)fsAgent2).Inbox.Items[0].ToAddress == "4006@10.47.32.159", string.Format( "fsAgent2.Inbox.Items[0].ToAddress Expected 4006@10.47.32.159 was [{0}]", ((Agent)fsAgent2).Inbox.Items[0].ToAddress ) );
			Assert.IsTrue( ((Agent)fsAgent2).Inbox.Items[0].ToName == "Last, First", string.Format( "fsAgent2.Inbox.Items[0].ToName Expected Last, First was [{0}]", ((Agent)fsAgent2).Inbox.Items[0].ToName ) );
            // Each assert builds its message with string.Format from the same property it tests,
            // so a failure prints the actual value in brackets.
            Assert.IsTrue( ((Agent)fsAgent2).Inbox.Items[0].State == InboxItemState.RingingNonACD, string.Format( "fsAgent2.Inbox.Items[0].State Expected InboxItemState.RingingNonACD  was [{0}]", ((Agent)fsAgent2).Inbox.Items[0].State ) );

            // The ET 11 event uses the 3025 side as CId.DId and lists only two DIds: 3025 with DT
            // 4 and 4006 with DT 5.
            InjectConversationEvent( "{\"IsNative\":true,\"T\":\"2018-07-30T09:11:39.0525049-04:00\",\"ET\":11,\"Cause\":77,\"CLD\":{\"GCId\":\"32116\"},\"CId\":{\"CId\":\"32116\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"32116\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2 );

			// A second ET 4 event on 32116, now with CId.DId 3025. After this event fsAgent1's
			// item is checked, so the 3025 side of the call is expected to exist at this point.
			InjectConversationEvent( "{\"IsNative\":true,\"T\":\"2018-07-30T09:11:39.4541316-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"32116\"},\"CId\":{\"CId\":\"32116\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"32116\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2 );

			// fsAgent1 sees the same From and To values as fsAgent2 for call 32116. Only the State
			// differs between the two agents.
			Assert.IsTrue( ((Agent)fsAgent1).Inbox.Items[0].FromAddress == "3025@10.47.32.159", string.Format( "fsAgent1.Inbox.Items[0].FromAddress Expected 3025@10.47.32.159 was [{0}]", ((Agent)fsAgent1).Inbox.Items[0].FromAddress ) );
			Assert.IsTrue( ((Agent)fsAgent1).Inbox.Items[0].FromName == "Sample, Alex", string.Format( "fsAgent1.Inbox.Items[0].FromName Expected Sample, Alex was [{0}]", ((Agent)fsAgent1).Inbox.Items[0].FromName ) );
			Assert.IsTrue( ((Agent)fsAgent1).Inbox.Items[0].ToAddress == "4006@10.47.32.159", string.Format( "fsAgent1.Inbox.Items[0].ToAddress Expected 4006@10.47.32.159 was [{0}]", ((Agent)fsAgent1).Inbox.Items[0].ToAddress ) );
			Assert.IsTrue( ((Agent)fsAgent1).Inbox.Items[0].ToName == "Last, First", string.Format( "fsAgent1.Inbox.Items[0].ToName Expected Last, First was [{0}]", ((Agent)fsAgent1).Inbox.Items[0].ToName ) );
            // The same call gives a different state per agent: Outbound for the 3025 side and
            // RingingNonACD for the 4006 side.
            Assert.IsTrue( ((Agent)fsAgent1).Inbox.Items[0].State == InboxItemState.Outbound, string.Format( "fsAgent1.Inbox.Items[0].State Expected InboxItemState.Outbound  was [{0}]", ((Agent)fsAgent1).Inbox.Items[0].State ) );

            // ET 6 is injected twice with identical bodies except CId.DId, first 4006 and then
            // 3025, so that each side of call 32116 receives the event. The DIds now include a DT
            // 9 entry for 4006.
            InjectConversationEvent( "{\"IsNative\":true,\"T\":\"2018-07-30T09:11:40.361788-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"32116\"},\"CId\":{\"CId\":\"32116\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"32116\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2 );

			InjectConversationEvent( "{\"IsNative\":true,\"T\":\"2018-07-30T09:11:40.361788-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"32116\"},\"CId\":{\"CId\":\"32116\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"32116\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2 );

			// After the two ET 6 events, fsAgent2's item for call 32116 keeps its From and To
			// values, but its State moves from RingingNonACD to HandlingNonACD.
			Assert.IsTrue( ((Agent)fsAgent2).Inbox.Items[0].FromAddress == "3025@10.47.32.159", string.Format( "fsAgent2.Inbox.Items[0].FromAddress Expected 3025@10.47.32.159 was [{0}]", ((Agent)fsAgent2).Inbox.Items[0].FromAddress ) );
			Assert.IsTrue( ((Agent)fsAgent2).Inbox.Items[0].FromName == "Sample, Alex", string.Format( "fsAgent2.Inbox.Items[0].FromName Expected Sample, Alex was [{0}]", ((Agent)fsAgent2).Inbox.Items[0].FromName ) );
			Assert.IsTrue( ((Agent)fsAgent2).Inbox.Items[0].ToAddress == "4006@10.47.32.159", string.Format( "fsAgent2.Inbox.Items[0].ToAddress Expected 4006@10.47.32.159 was [{0}]", ((Agent)fsAgent2).Inbox.Items[0].ToAddress ) );
			Assert.IsTrue( ((Agent)fsAgent2).Inbox.Items[0].ToName == "Last, First", string.Format( "fsAgent2.Inbox.Items[0].ToName Expected Last, First was [{0}]", ((Agent)fsAgent2).Inbox.Items[0].ToName ) );
            Assert.IsTrue( ((Agent)fsAgent2).Inbox.Items[0].State == InboxItemState.HandlingNonACD, string.Format( "fsAgent2.Inbox.Items[0].State Expected InboxItemState.HandlingNonACD  was [{0}]", ((Agent)fsAgent2).Inbox.Items[0].State ) );

            // ET 8 with Cause 105 is again sent once per side of 32116. Each copy lists only 4006,
            // with DT 10. The effect shows in the asserts after the next event, where fsAgent1 is
            // OutboundOnHold and fsAgent2 is OnHold.
            InjectConversationEvent( "{\"IsNative\":true,\"T\":\"2018-07-30T09:12:05.6248503-04:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"32116\"},\"CId\":{\"CId\":\"32116\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":10,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"32116\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2 );

			InjectConversationEvent( "{\"IsNative\":true,\"T\":\"2018-07-30T09:12:05.6248503-04:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"32116\"},\"CId\":{\"CId\":\"32116\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":10,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"32116\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2 );

			// This ET 4 event opens call 32117 from 4006 to 4012. Until this point only 32116 has
			// been used, which is why fsAgent3 has an item only from here on.
			InjectConversationEvent( "{\"IsNative\":true,\"T\":\"2018-07-30T09:12:09.5373898-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"32117\"},\"CId\":{\"CId\":\"32117\",\"DId\":\"4012\",\"DPkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"},\"DIds\":[{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"},{\"DT\":3,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"},{\"DT\":4,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"32117\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2 );

			// fsAgent1's item still describes 32116 from 3025 to 4006. Opening 32117 changes its
			// State from Outbound to OutboundOnHold but not its addresses.
			Assert.IsTrue( ((Agent)fsAgent1).Inbox.Items[0].FromAddress == "3025@10.47.32.159", string.Format( "fsAgent1.Inbox.Items[0].FromAddress Expected 3025@10.47.32.159 was [{0}]", ((Agent)fsAgent1).Inbox.Items[0].FromAddress ) );
			Assert.IsTrue( ((Agent)fsAgent1).Inbox.Items[0].FromName == "Sample, Alex", string.Format( "fsAgent1.Inbox.Items[0].FromName Expected Sample, Alex was [{0}]", ((Agent)fsAgent1).Inbox.Items[0].FromName ) );
			Assert.IsTrue( ((Agent)fsAgent1).Inbox.Items[0].ToAddress == "4006@10.47.32.159", string.Format( "fsAgent1.Inbox.Items[0].ToAddress Expected 4006@10.47.32.159 was [{0}]", ((Agent)fsAgent1).Inbox.Items[0].ToAddress ) );
			Assert.IsTrue( ((Agent)fsAgent1).Inbox.Items[0].ToName == "Last, First", string.Format( "fsAgent1.Inbox.Items[0].ToName Expected Last, First was [{0}]", ((Agent)fsAgent1).Inbox.Items[0].ToName ) );
            // This assert is checked after the ET 8 events and the new call 32117. It fails if the
            // hold is not reflected on the 3025 side.
            Assert.IsTrue( ((Agent)fsAgent1).Inbox.Items[0].State == InboxItemState.OutboundOnHold, string.Format( "fsAgent1.Inbox.Items[0].State Expected InboxItemState.OutboundOnHold  was [{0}]", ((Agent)fsAgent1).Inbox.Items[0].State ) );

			// fsAgent2 keeps its first item, call 32116, even though it has started call 32117.
			// Items[0] is therefore expected to stay the held call and not the newer one.
			Assert.IsTrue( ((Agent)fsAgent2).Inbox.Items[0].FromAddress == "3025@10.47.32.159", string.Format( "fsAgent2.Inbox.Items[0].FromAddress Expected 3025@10.47.32.159 was [{0}]", ((Agent)fsAgent2).Inbox.Items[0].FromAddress ) );
			Assert.IsTrue( ((Agent)fsAgent2).Inbox.Items[0].FromName == "Sample, Alex", string.Format( "fsAgent2.Inbox.Items[0].FromName Expected Sample, Alex was [{0}]", ((Agent)fsAgent2).Inbox.Items[0].FromName ) );
			Assert.IsTrue( ((Agent)fsAgent2).Inbox.Items[0].ToAddress == "4006@10.47.32.159", string.Format( "fsAgent2.Inbox.Items[0].ToAddress Expected 4006@10.47.32.159 was [{0}]", ((Agent)fsAgent2).Inbox.Items[0].ToAddress ) );
			Assert.IsTrue( ((Agent)fsAgent2).Inbox.Items[0].ToName == "Last, First", string.Format( "fsAgent2.Inbox.Items[0].ToName Expected Last, First was [{0}]", ((Agent)fsAgent2).Inbox.Items[0].ToName ) );
            // The held call's state for the 4006 side is OnHold, while the 3025 side reads
            // OutboundOnHold in the assert above.
            Assert.IsTrue( ((Agent)fsAgent2).Inbox.Items[0].State == InboxItemState.OnHold, string.Format( "fsAgent2.Inbox.Items[0].State Expected InboxItemState.OnHold  was [{0}]", ((Agent)fsAgent2).Inbox.Items[0].State ) );

			// fsAgent3's first item is the new call 32117, with 4006 as caller and 4012 as callee.
			// The name expected as FromName here is the one fsAgent1 and fsAgent2 see as ToName.
			Assert.IsTrue( ((Agent)fsAgent3).Inbox.Items[0].FromAddress == "4006@10.47.32.159", string.Format( "fsAgent3.Inbox.Items[0].FromAddress Expected 4006@10.47.32.159 was [{0}]", ((Agent)fsAgent3).Inbox.Items[0].FromAddress ) );
			Assert.IsTrue( ((Agent)fsAgent3).Inbox.Items[0].FromName == "Last, First", string.Format( "fsAgent3.Inbox.Items[0].FromName Expected Last, First was [{0}]", ((Agent)fsAgent3).Inbox.Items[0].FromName ) );
			Assert.IsTrue( ((Agent)fsAgent3).Inbox.Items[0].ToAddress == "4012@10.47.32.159", string.Format( "fsAgent3.Inbox.Items[0].ToAddress Expected 4012@10.47.32.159 was [{0}]", ((Agent)fsAgent3).Inbox.Items[0].ToAddress ) );
			Assert.IsTrue( ((Agent)fsAgent3).Inbox.Items[0].ToName == "Tester, Robin", string.Format( "fsAgent3.Inbox.Items[0].ToName Expected Tester, Robin was [{0}]", ((Agent)fsAgent3).Inbox.Items[0].ToName ) );
            // fsAgent3 rings as RingingNonACD, the same starting state fsAgent2 had on call 32116.
            Assert.IsTrue( ((Agent)fsAgent3).Inbox.Items[0].State == InboxItemState.RingingNonACD, string.Format( "fsAgent3.Inbox.Items[0].State Expected InboxItemState.RingingNonACD  was [{0}]", ((Agent)fsAgent3).Inbox.Items[0].State ) );

			// The ET 11 and ET 4 events for 32117 mirror the 32116 sequence, but here every copy
			// keeps CId.DId 4006. Unlike the 32116 sequence, there is no second copy sent from the
			// 4012 side.
			InjectConversationEvent( "{\"IsNative\":true,\"T\":\"2018-07-30T09:12:09.5373898-04:00\",\"ET\":11,\"Cause\":77,\"CLD\":{\"GCId\":\"32117\"},\"CId\":{\"CId\":\"32117\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":4,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"}],\"FSCId\":\"32117\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2 );

			// Two ET 4 events for 32117 differ only in timestamp. A duplicate event of the same
			// type with a later time therefore has to be handled without producing a second item.
			InjectConversationEvent( "{\"IsNative\":true,\"T\":\"2018-07-30T09:12:09.6384891-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"32117\"},\"CId\":{\"CId\":\"32117\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"},{\"DT\":3,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"},{\"DT\":4,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"32117\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2 );

			InjectConversationEvent( "{\"IsNative\":true,\"T\":\"2018-07-30T09:12:10.2397699-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"32117\"},\"CId\":{\"CId\":\"32117\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"},{\"DT\":3,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"},{\"DT\":4,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"32117\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2 );

			// The three ET 15 events use a CLD with PId and SId instead of GCId. Each lists call
			// 32118 in CIds for both 3025 and 4012, and marks 4006 with DT 16 and 4012 with DT 17.
			// This copy is on 32117 and comes from 4012, with SId "0".
			InjectConversationEvent( "{\"IsNative\":true,\"T\":\"2018-07-30T09:12:10.2397699-04:00\",\"ET\":15,\"Cause\":116,\"CLD\":{\"PId\":\"32117\",\"SId\":\"0\"},\"CId\":{\"CId\":\"32117\",\"DId\":\"4012\",\"DPkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"},\"CIds\":[{\"CId\":\"32118\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"CId\":\"32118\",\"DId\":\"4012\",\"DPkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"}],\"DIds\":[{\"DT\":16,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":17,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"}],\"FSCId\":\"32117\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2 );

			// This copy is on 32116 and comes from the 3025 side, again with SId "0".
			InjectConversationEvent( "{\"IsNative\":true,\"T\":\"2018-07-30T09:12:10.2397699-04:00\",\"ET\":15,\"Cause\":116,\"CLD\":{\"PId\":\"32116\",\"SId\":\"0\"},\"CId\":{\"CId\":\"32116\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"CIds\":[{\"CId\":\"32118\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"CId\":\"32118\",\"DId\":\"4012\",\"DPkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"}],\"DIds\":[{\"DT\":16,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":17,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"}],\"FSCId\":\"32116\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2 );

			// Only this last ET 15 event pairs both old calls, with PId 32116 and SId 32117. It
			// comes from 4006, the device that took part in both calls.
			InjectConversationEvent( "{\"IsNative\":true,\"T\":\"2018-07-30T09:12:10.2397699-04:00\",\"ET\":15,\"Cause\":116,\"CLD\":{\"PId\":\"32116\",\"SId\":\"32117\"},\"CId\":{\"CId\":\"32116\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"CIds\":[{\"CId\":\"32118\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"CId\":\"32118\",\"DId\":\"4012\",\"DPkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"}],\"DIds\":[{\"DT\":16,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":17,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"}],\"FSCId\":\"32116\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2 );

			// ET 6 on 32118 is the first event under the new call id. Its DIds give 4012 as DT 9,
			// 4006 as DT 5 and 3025 as DT 4.
			InjectConversationEvent( "{\"IsNative\":true,\"T\":\"2018-07-30T09:12:12.7606594-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"32118\"},\"CId\":{\"CId\":\"32118\",\"DId\":\"4012\",\"DPkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"},\"DIds\":[{\"DT\":9,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"32118\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2 );

			// ET 13 on 32118 comes from the 3025 side and lists 4012 with DT 14. The asserts that
			// follow read the result after this event.
			InjectConversationEvent( "{\"IsNative\":true,\"T\":\"2018-07-30T09:12:12.8617279-04:00\",\"ET\":13,\"Cause\":105,\"CLD\":{\"GCId\":\"32118\"},\"CId\":{\"CId\":\"32118\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":14,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"}],\"FSCId\":\"32118\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2 );

			// After the ET 15, ET 6 and ET 13 events, fsAgent1's Items[0] keeps 3025 as the
			// caller. Its ToAddress and ToName change from 4006 to 4012, so the same first item is
			// expected to be updated to the new far party.
			Assert.IsTrue( ((Agent)fsAgent1).Inbox.Items[0].FromAddress == "3025@10.47.32.159", string.Format( "fsAgent1.Inbox.Items[0].FromAddress Expected 3025@10.47.32.159 was [{0}]", ((Agent)fsAgent1).Inbox.Items[0].FromAddress ) );
			Assert.IsTrue( ((Agent)fsAgent1).Inbox.Items[0].FromName == "Sample, Alex", string.Format( "fsAgent1.Inbox.Items[0].FromName Expected Sample, Alex was [{0}]", ((Agent)fsAgent1).Inbox.Items[0].FromName ) );
			Assert.IsTrue( ((Agent)fsAgent1).Inbox.Items[0].ToAddress == "4012@10.47.32.159", string.Format( "fsAgent1.Inbox.Items[0].ToAddress Expected 4012@10.47.32.159 was [{0}]", ((Agent)fsAgent1).Inbox.Items[0].ToAddress ) );
			Assert.IsTrue( ((Agent)fsAgent1).Inbox.Items[0].ToName == "Tester, Robin", string.Format( "fsAgent1.Inbox.Items[0].ToName Expected Tester, Robin was [{0}]", ((Agent)fsAgent1).Inbox.Items[0].ToName ) );
            // fsAgent1's State returns from OutboundOnHold to Outbound for the joined call.
            Assert.IsTrue( ((Agent)fsAgent1).Inbox.Items[0].State == InboxItemState.Outbound, string.Format( "fsAgent1.Inbox.Items[0].State Expected InboxItemState.Outbound  was [{0}]", ((Agent)fsAgent1).Inbox.Items[0].State ) );

			// fsAgent3's FromAddress and FromName change from 4006 to 3025 while ToAddress stays
			// 4012. The fsAgent3 and fsAgent1 items now describe the same pair of devices.
			// fsAgent2 is not checked after this point.
			Assert.IsTrue( ((Agent)fsAgent3).Inbox.Items[0].FromAddress == "3025@10.47.32.159", string.Format( "fsAgent3.Inbox.Items[0].FromAddress Expected 3025@10.47.32.159 was [{0}]", ((Agent)fsAgent3).Inbox.Items[0].FromAddress ) );
			Assert.IsTrue( ((Agent)fsAgent3).Inbox.Items[0].FromName == "Sample, Alex", string.Format( "fsAgent3.Inbox.Items[0].FromName Expected Sample, Alex was [{0}]", ((Agent)fsAgent3).Inbox.Items[0].FromName ) );
			Assert.IsTrue( ((Agent)fsAgent3).Inbox.Items[0].ToAddress == "4012@10.47.32.159", string.Format( "fsAgent3.Inbox.Items[0].ToAddress Expected 4012@10.47.32.159 was [{0}]", ((Agent)fsAgent3).Inbox.Items[0].ToAddress ) );
			Assert.IsTrue( ((Agent)fsAgent3).Inbox.Items[0].ToName == "Tester, Robin", string.Format( "fsAgent3.Inbox.Items[0].ToName Expected Tester, Robin was [{0}]", ((Agent)fsAgent3).Inbox.Items[0].ToName ) );
            // fsAgent3 moves from RingingNonACD to HandlingNonACD, as fsAgent2 did on call 32116
            // after its ET 6 events.
            Assert.IsTrue( ((Agent)fsAgent3).Inbox.Items[0].State == InboxItemState.HandlingNonACD, string.Format( "fsAgent3.Inbox.Items[0].State Expected InboxItemState.HandlingNonACD  was [{0}]", ((Agent)fsAgent3).Inbox.Items[0].State ) );

			// Three ET 1 events with Cause 105 end call 32118. The first comes from 4012 and lists
			// 3025 with DT 2.
			InjectConversationEvent( "{\"IsNative\":true,\"T\":\"2018-07-30T09:13:52.6463773-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"32118\"},\"CId\":{\"CId\":\"32118\",\"DId\":\"4012\",\"DPkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"},\"DIds\":[{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"32118\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2 );

			// The second comes from 3025 and lists 3025 under both DT 5 and DT 2.
			InjectConversationEvent( "{\"IsNative\":true,\"T\":\"2018-07-30T09:13:52.6463773-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"32118\"},\"CId\":{\"CId\":\"32118\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"32118\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2 );

			// The third repeats CId.DId 4012 from the first ET 1 event, but its DT 2 entry names
			// 4012 instead of 3025. The two events are therefore not exact duplicates.
			InjectConversationEvent( "{\"IsNative\":true,\"T\":\"2018-07-30T09:13:52.6463773-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"32118\"},\"CId\":{\"CId\":\"32118\",\"DId\":\"4012\",\"DPkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"},\"DIds\":[{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"},{\"DT\":2,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"}],\"FSCId\":\"32118\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2 );

			// The closing ET 23 events go back to the prefix format with Z timestamps. 13:13:58Z
			// falls after the last native time, 09:13:52-04:00, which is 13:13:52 UTC.
			InjectConversationEvent( "{\"T\":\"2018-07-30T13:13:58.9013773Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}", 2 );

			InjectConversationEvent( "{\"T\":\"2018-07-30T13:14:01.4073773Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"FSCId\":\"\",\"SS\":3}", 2 );

			// No assert follows these last events. The test only requires that injecting them
			// completes without an exception.
			InjectConversationEvent( "{\"T\":\"2018-07-30T13:14:06.6693773Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"93922d36-43f9-42f0-80ce-33637c3e3075\"},\"FSCId\":\"\",\"SS\":3}", 2 );
		}
	}
}
