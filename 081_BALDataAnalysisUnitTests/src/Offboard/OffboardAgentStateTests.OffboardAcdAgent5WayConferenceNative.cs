/*
 * Replays a recorded stream of JSON conversation events through InjectConversationEvent and checks
 * how agent analysis reacts when one routed call grows into a five-party conference built from
 * native calls. Each string is fed in the order written, not in timestamp order, and every call
 * passes the same second argument. Checkpoints between batches read shared state: fsAgent1 to
 * fsAgent4 for login, overriding state and inbox size, and mStats.CallTracking for whether each
 * agent counts as conferenced on the tracked call. After every party drops away, the test expects
 * all four agents idle, still logged in and with empty inboxes.
 */
using System;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
	[TestFixture]
	public partial class OffboardAgentStateTests : OffboardTesterBase
	{
		/// <summary>
		/// NUnit runs this as one long scenario in which each assertion depends on every event
		/// injected before it. Inserting, removing or reordering a single event can therefore
		/// change the outcome of every later check, not just the nearest one.
		/// </summary>
		[Test]
		public void OffboardAcdAgent5WayConferenceNative()
		{
			// Setup pairs: for each of four sip devices, two event kinds arrive together. The
			// first is a bare event with no DIds, and the second lists the device with an entry
			// typed 3 and a GRP array. All four pairs come before any call event, and the login
			// checks below depend on them.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:55:46.8881107Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2002@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
			// This GRP value is the same as the one in the third pair, while the other two pairs
			// carry values of their own. Two of the four agents therefore share a group entry.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:55:46.8881107Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2002@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2002@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"1671eaf2-46fc-4e03-830a-f4ae55730d6d\"]}", 2);
			InjectConversationEvent("{\"T\":\"2016-07-21T18:55:46.8881107Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
			// The second pair has the same timestamp as the first, so the two arrive as one
			// instant in event time.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:55:46.8881107Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"eae1e018-15d2-4f9c-81b3-96176264f924\"]}", 2);
			// The third pair carries a later timestamp than the first two, but every other field
			// follows the same shape.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:55:54.7401107Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2004@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
			InjectConversationEvent("{\"T\":\"2016-07-21T18:55:54.7401107Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2004@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2004@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"1671eaf2-46fc-4e03-830a-f4ae55730d6d\"]}", 2);
			// This is the last setup pair. Its GRP value is distinct from the other three.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:02.4681107Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2001@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:02.4681107Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2001@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2001@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"7f505070-c6fa-43e2-97e6-01510898db44\"]}", 2);

			// These checks confirm the setup alone: if an agent were not logged in here, the
			// conference and state checks further down would test a different situation. A failure
			// here points to the setup events and not to conference handling.
			Assert.IsTrue(fsAgent1.LoggedIn);
			Assert.IsTrue(fsAgent2.LoggedIn);
			Assert.IsTrue(fsAgent3.LoggedIn);
			Assert.IsTrue(fsAgent4.LoggedIn);

			// The routed call begins here. Every event through the first bridge event keeps one
			// GCId and CId, and its DIds list holds four entries typed 4, 5, 15 and 9. The DS
			// value changes across these events, for example 1 here, then 3, and later 5, 16 and
			// 15.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:11.405\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Dana Lee\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
			// This repeats the previous event's ids and devices with DS 3. The entry typed 15 now
			// has a DeviceCallid equal to the call id, where before it was empty.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:11.405\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Dana Lee\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
			// This event has the same ids and device list as its neighbours but contains no ET
			// key. It also adds an empty ConferenceID field.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:11.405\",\"Cause\":77,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Dana Lee\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
			// This repeats the ET 10 update a tenth of a second later with the same DS 3.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:11.505\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Dana Lee\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
			// Here DIds lists the entry typed 5 first and adds an entry typed 16 with an empty Id,
			// which differs in order and shape from the surrounding events. DS is 16 for this
			// event.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:11.505\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Dana Lee\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":16,\"Id\":\"\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"}],\"DS\":16,\"CD\":1,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// This event's timestamp is later than those of the ET 36 events that follow it. The
			// replay therefore feeds events in call order, not time order.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:11.754Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
			// This is the start of the call-detail batch. Each ET 36 event wraps one XML fragment
			// in MI with CTSt set to CallDetail, one element per event: GlobalCallId, PFANI, ANI,
			// PhoneNumber, PFDNIS, DNIS, CallID, TicketId, PFCALLERNAME and CallerName. All of
			// them carry the same GCId and CId as the events above.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:11.5722513Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>249cad59-5fc8-4898-be25-262086fbb478</GlobalCallId>\"}],\"SS\":3}", 2);
			// PFANI, ANI and PhoneNumber all carry 7001, the same Id as the entry typed 4 in the
			// earlier device lists.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:11.5822523Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>7001</PFANI>\"}],\"SS\":3}", 2);
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:11.5832524Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>7001</ANI>\"}],\"SS\":3}", 2);
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:11.5832524Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>7001</PhoneNumber>\"}],\"SS\":3}", 2);
			// PFDNIS and DNIS both carry 3000, which matches the DId the call's CId has held so
			// far.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:11.5842525Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>3000</PFDNIS>\"}],\"SS\":3}", 2);
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:11.5862527Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>3000</DNIS>\"}],\"SS\":3}", 2);
			// CallID and TicketId both repeat the call's GCId value, so three detail fields name
			// the same call id.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:11.5872528Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallID>249cad59-5fc8-4898-be25-262086fbb478</CallID>\"}],\"SS\":3}", 2);
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:11.5872528Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>249cad59-5fc8-4898-be25-262086fbb478</TicketId>\"}],\"SS\":3}", 2);
			// PFCALLERNAME and CallerName carry the same text as the CLID of the entry typed 4 in
			// the earlier events.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:11.5872528Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>7001 - Dana Lee</PFCALLERNAME>\"}],\"SS\":3}", 2);
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:11.5882529Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>7001 - Dana Lee</CallerName>\"}],\"SS\":3}", 2);
			// From here the CId's DId changes from 3000 to 20000, while GCId and CId stay the
			// same.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:14.886\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Dana Lee\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
			// This is the first event on this call with IsACD set to true. The entry typed 5 now
			// names 20000 instead of 3000, and DS is 5.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:14.886\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Dana Lee\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
			// The CId's DId goes back to 3000 here, the same as the ET 42 event earlier on this
			// call.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:15.135Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"3000\"},\"DIds\":[{\"DT\":3,\"Id\":\"3000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
			// The two DIds entries are identical, so the replay feeds a duplicated device entry.
			// FSCId now holds the call id, where before it was empty.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:15.135Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"SS\":3}", 2);
			// The CId here carries a sip-style DId instead of a bare number, and the DIds name 100
			// and 7001.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:16.131Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":9,\"Id\":\"100\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"SS\":3}", 2);
			// The entry typed 5 names 322000, a number that appears in no other event of this
			// replay.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:16.38Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"322000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"SS\":3}", 2);

			// A second call id appears. The CId changes while CLD keeps the first GCId, and the
			// entries typed 4 and 9 point back to the first id through DeviceCallid. CD is 2 for
			// events on this leg, against 1 on the first.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:16.766\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"e1b46be9-4741-4be4-b409-41fac263c040\",\"DId\":\"7001\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Dana Lee\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"e1b46be9-4741-4be4-b409-41fac263c040\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
			// The CLID on the entries typed 5 and 9 changes from its earlier text to a name, and
			// DS moves to 3.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:16.806\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"e1b46be9-4741-4be4-b409-41fac263c040\",\"DId\":\"7001\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Dana Lee\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"e1b46be9-4741-4be4-b409-41fac263c040\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
			// This is the first native event. IsNative is true, the ids are short numeric strings
			// instead of the long ids used above, and the timestamp carries a local offset instead
			// of a UTC marker. It names devices 2000 and 7001, which also appear on the second
			// leg.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:16.9477888-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1676\"},\"CId\":{\"CId\":\"1676\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1676\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// This event returns to the first call id and lists an entry typed 16 whose Id is
			// 20000 and whose DeviceCallid is the second call id. DS is 16 and CD is 2.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:18.786\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"e1b46be9-4741-4be4-b409-41fac263c040\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Dana Lee\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":16,\"Id\":\"20000\",\"DeviceCallid\":\"e1b46be9-4741-4be4-b409-41fac263c040\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"7001 - Dana Lee\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// Checkpoint after the routed call reaches its agent: fsAgent1 must report ACD and
			// hold exactly one inbox item.
			Assert.AreEqual(AgentStates.ACD, fsAgent1.GetOverridingState());
			Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);

			// BridgeAId and BridgeBId name the first and second call ids. The DeviceCallid values
			// in DIds are swapped compared with the events just before, and DS is 15.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:18.806\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Dana Lee\",\"DeviceCallid\":\"e1b46be9-4741-4be4-b409-41fac263c040\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"e1b46be9-4741-4be4-b409-41fac263c040\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"BridgeBId\":\"e1b46be9-4741-4be4-b409-41fac263c040\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
			// This native event on 1676 lists 2000 twice under two different types, together with
			// 7001.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:18.8479788-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1676\"},\"CId\":{\"CId\":\"1676\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1676\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// A second call-detail batch starts here. This time it is keyed by the second call id
			// in GCId, CId and DId alike.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:19.0339974Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e1b46be9-4741-4be4-b409-41fac263c040\"},\"CId\":{\"CId\":\"e1b46be9-4741-4be4-b409-41fac263c040\",\"DId\":\"e1b46be9-4741-4be4-b409-41fac263c040\"},\"DIds\":[{\"DT\":3,\"Id\":\"e1b46be9-4741-4be4-b409-41fac263c040\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>e1b46be9-4741-4be4-b409-41fac263c040</GlobalCallId>\"}],\"SS\":3}", 2);
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:19.0339974Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e1b46be9-4741-4be4-b409-41fac263c040\"},\"CId\":{\"CId\":\"e1b46be9-4741-4be4-b409-41fac263c040\",\"DId\":\"e1b46be9-4741-4be4-b409-41fac263c040\"},\"DIds\":[{\"DT\":3,\"Id\":\"e1b46be9-4741-4be4-b409-41fac263c040\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>e1b46be9-4741-4be4-b409-41fac263c040</TicketId>\"}],\"SS\":3}", 2);
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:19.0349975Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e1b46be9-4741-4be4-b409-41fac263c040\"},\"CId\":{\"CId\":\"e1b46be9-4741-4be4-b409-41fac263c040\",\"DId\":\"e1b46be9-4741-4be4-b409-41fac263c040\"},\"DIds\":[{\"DT\":3,\"Id\":\"e1b46be9-4741-4be4-b409-41fac263c040\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>7001 - Dana Lee</PFCALLERNAME>\"}],\"SS\":3}", 2);
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:19.0359976Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e1b46be9-4741-4be4-b409-41fac263c040\"},\"CId\":{\"CId\":\"e1b46be9-4741-4be4-b409-41fac263c040\",\"DId\":\"e1b46be9-4741-4be4-b409-41fac263c040\"},\"DIds\":[{\"DT\":3,\"Id\":\"e1b46be9-4741-4be4-b409-41fac263c040\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>7001 - Dana Lee</CallerName>\"}],\"SS\":3}", 2);
			// This is another update on the second leg, with DS 6 and CD still 2.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:23.125\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"e1b46be9-4741-4be4-b409-41fac263c040\",\"DId\":\"7001\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Dana Lee\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"e1b46be9-4741-4be4-b409-41fac263c040\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"}],\"DS\":6,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
			// This native event on 1676 carries a single DIds entry typed 10. The same
			// single-entry shape is sent later on 1678 before each new native call begins.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:23.2484188-04:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"1676\"},\"CId\":{\"CId\":\"1676\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":10,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1676\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

			// Native call 1677 runs from device 2000 to 2001 over six events: ET 14, 4, 11, 4, 6
			// and 6. The later native calls 1679 and 1680 repeat this shape toward 2002 and 2004.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:23.4484388-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"1677\"},\"CId\":{\"CId\":\"1677\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1677\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:26.8487788-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1677\"},\"CId\":{\"CId\":\"1677\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1677\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:27.0487988-04:00\",\"ET\":11,\"Cause\":77,\"CLD\":{\"GCId\":\"1677\"},\"CId\":{\"CId\":\"1677\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1677\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// This event has the same timestamp as the ET 11 event before it. Its DIds repeat
			// those of the earlier ET 4 event, but the CId's DId is 2000 instead of 2001.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:27.0487988-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1677\"},\"CId\":{\"CId\":\"1677\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1677\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

			// The two ET 6 events list the same three devices but differ in the CId's DId, 2001 in
			// the first and 2000 in the second.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:30.7471686-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1677\"},\"CId\":{\"CId\":\"1677\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":9,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1677\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:30.9471886-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1677\"},\"CId\":{\"CId\":\"1677\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":9,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1677\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// Before any native event links 1677 to the routed call, fsAgent2 must be in NonACD
			// with one inbox item. The native call on its own is therefore not counted toward ACD.
			Assert.AreEqual(AgentStates.NonACD, fsAgent2.GetOverridingState());
			Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);

			// This is a further update on the second leg, with DS 9.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:56:33.645\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"e1b46be9-4741-4be4-b409-41fac263c040\",\"DId\":\"7001\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Dana Lee\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"e1b46be9-4741-4be4-b409-41fac263c040\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);

			// These ET 2 events carry a CIds array that maps devices 2000, 7001 and 2001 to a new
			// native id, 1678. One event is sent on 1677 and one on 1676 with the same list. The
			// checks that follow require these two events to bring fsAgent2 onto the routed call.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:33.5504489-04:00\",\"ET\":2,\"Cause\":105,\"CLD\":{\"GCId\":\"1677\"},\"CId\":{\"CId\":\"1677\",\"DId\":\"2001\"},\"CIds\":[{\"CId\":\"1678\",\"DId\":\"2000\"},{\"CId\":\"1678\",\"DId\":\"7001\"},{\"CId\":\"1678\",\"DId\":\"2001\"}],\"DIds\":[{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1677\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// The event on 1676 repeats the CIds list of the one on 1677; only CLD, CId and FSCId
			// differ.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:33.7504689-04:00\",\"ET\":2,\"Cause\":105,\"CLD\":{\"GCId\":\"1676\"},\"CId\":{\"CId\":\"1676\",\"DId\":\"2000\"},\"CIds\":[{\"CId\":\"1678\",\"DId\":\"2000\"},{\"CId\":\"1678\",\"DId\":\"7001\"},{\"CId\":\"1678\",\"DId\":\"2001\"}],\"DIds\":[{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1676\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

			// This looks up the tracked call by the routed call's id. The conference checks below
			// read that record.
			ConvMetadata cm = mStats.CallTracking.GetCallById("249cad59-5fc8-4898-be25-262086fbb478");
			// Both agents must now count as conferenced on the routed call. fsAgent2 moves from
			// NonACD to ACD with no event other than the two native ET 2 events above.
			Assert.IsTrue(cm.IsConferenced(fsAgent1));
			Assert.IsTrue(cm.IsConferenced(fsAgent2));
			Assert.AreEqual(AgentStates.ACD, fsAgent2.GetOverridingState());

			// This native event on 1678 has a single entry typed 10, matching the one sent on 1676
			// before the first merge.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:34.9555894-04:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"1678\"},\"CId\":{\"CId\":\"1678\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":10,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1678\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

			// Native call 1679 repeats the six-event pattern of 1677, this time from device 2000
			// to 2002.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:35.1556094-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"1679\"},\"CId\":{\"CId\":\"1679\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1679\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:39.1100048-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1679\"},\"CId\":{\"CId\":\"1679\",\"DId\":\"2002\"},\"DIds\":[{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1679\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:39.3100248-04:00\",\"ET\":11,\"Cause\":77,\"CLD\":{\"GCId\":\"1679\"},\"CId\":{\"CId\":\"1679\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1679\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:39.3100248-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1679\"},\"CId\":{\"CId\":\"1679\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1679\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:40.6141552-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1679\"},\"CId\":{\"CId\":\"1679\",\"DId\":\"2002\"},\"DIds\":[{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1679\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:40.8141752-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1679\"},\"CId\":{\"CId\":\"1679\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":9,\"Id\":\"2002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1679\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// As with fsAgent2 earlier, the new native call on its own leaves fsAgent3 in NonACD
			// with one inbox item.
			Assert.AreEqual(1, fsAgent3.Inbox.Items.Count);
			Assert.AreEqual(AgentStates.NonACD, fsAgent3.GetOverridingState());

			// These are the merge events for 1679. Its CIds list has an entry with an empty DId,
			// and the matching DIds entry has an empty Id, so the linking is fed empty device ids
			// alongside real ones.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:42.422336-04:00\",\"ET\":2,\"Cause\":105,\"CLD\":{\"GCId\":\"1679\"},\"CId\":{\"CId\":\"1679\",\"DId\":\"2002\"},\"CIds\":[{\"CId\":\"1678\",\"DId\":\"2000\"},{\"CId\":\"1678\",\"DId\":\"\"},{\"CId\":\"1678\",\"DId\":\"2002\"}],\"DIds\":[{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2002\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1679\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// The event on 1678 for DId 2001 names all four devices in the conference so far:
			// 2001, 2000, 7001 and 2002.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:42.622356-04:00\",\"ET\":2,\"Cause\":105,\"CLD\":{\"GCId\":\"1678\"},\"CId\":{\"CId\":\"1678\",\"DId\":\"2001\"},\"CIds\":[{\"CId\":\"1678\",\"DId\":\"2001\"},{\"CId\":\"1678\",\"DId\":\"2000\"},{\"CId\":\"1678\",\"DId\":\"7001\"},{\"CId\":\"1678\",\"DId\":\"2002\"}],\"DIds\":[{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2002\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1678\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// A second event on 1678, this one for DId 2000, repeats the shorter list that holds
			// the empty entry.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:56:42.622356-04:00\",\"ET\":2,\"Cause\":105,\"CLD\":{\"GCId\":\"1678\"},\"CId\":{\"CId\":\"1678\",\"DId\":\"2000\"},\"CIds\":[{\"CId\":\"1678\",\"DId\":\"2000\"},{\"CId\":\"1678\",\"DId\":\"\"},{\"CId\":\"1678\",\"DId\":\"2002\"}],\"DIds\":[{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2002\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1678\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

			// This fetches the call again by id instead of reusing the earlier reference, so the
			// checks read whatever record the tracker returns after the latest events.
			cm = mStats.CallTracking.GetCallById("249cad59-5fc8-4898-be25-262086fbb478");
			Assert.IsTrue(cm.IsConferenced(fsAgent1));
			Assert.IsTrue(cm.IsConferenced(fsAgent2));
			// fsAgent3 now joins fsAgent1 and fsAgent2 as conferenced on the routed call.
			Assert.IsTrue(cm.IsConferenced(fsAgent3));

			// Both agents brought in through native calls must report ACD once the merge events
			// link them.
			Assert.AreEqual(AgentStates.ACD, fsAgent2.GetOverridingState());
			Assert.AreEqual(AgentStates.ACD, fsAgent3.GetOverridingState());

			// This is the same single-entry event on 1678 that came before the previous native
			// call.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:04.5355471-04:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"1678\"},\"CId\":{\"CId\":\"1678\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":10,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1678\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

			// Native call 1680 repeats the six-event pattern, this time toward device 2004.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:04.7355671-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"1680\"},\"CId\":{\"CId\":\"1680\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1680\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:07.9618897-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1680\"},\"CId\":{\"CId\":\"1680\",\"DId\":\"2004\"},\"DIds\":[{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2004\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1680\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:08.1619097-04:00\",\"ET\":11,\"Cause\":77,\"CLD\":{\"GCId\":\"1680\"},\"CId\":{\"CId\":\"1680\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1680\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:08.1619097-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1680\"},\"CId\":{\"CId\":\"1680\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2004\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1680\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:10.1641099-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1680\"},\"CId\":{\"CId\":\"1680\",\"DId\":\"2004\"},\"DIds\":[{\"DT\":9,\"Id\":\"2004\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1680\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:10.3641299-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1680\"},\"CId\":{\"CId\":\"1680\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":9,\"Id\":\"2004\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1680\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// Before its call is linked, fsAgent4 must be in NonACD with one inbox item, like the
			// two agents before it.
			Assert.AreEqual(1, fsAgent4.Inbox.Items.Count);
			Assert.AreEqual(AgentStates.NonACD, fsAgent4.GetOverridingState());

			// These are the merge events for 1680. The first again carries an empty device entry,
			// and the two events on 1678 that follow name all five devices, each in a different
			// order.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:11.4722407-04:00\",\"ET\":2,\"Cause\":105,\"CLD\":{\"GCId\":\"1680\"},\"CId\":{\"CId\":\"1680\",\"DId\":\"2004\"},\"CIds\":[{\"CId\":\"1678\",\"DId\":\"2000\"},{\"CId\":\"1678\",\"DId\":\"\"},{\"CId\":\"1678\",\"DId\":\"2004\"}],\"DIds\":[{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2004\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1680\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:11.7242659-04:00\",\"ET\":2,\"Cause\":105,\"CLD\":{\"GCId\":\"1678\"},\"CId\":{\"CId\":\"1678\",\"DId\":\"2002\"},\"CIds\":[{\"CId\":\"1678\",\"DId\":\"2002\"},{\"CId\":\"1678\",\"DId\":\"2000\"},{\"CId\":\"1678\",\"DId\":\"7001\"},{\"CId\":\"1678\",\"DId\":\"2001\"},{\"CId\":\"1678\",\"DId\":\"2004\"}],\"DIds\":[{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2004\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1678\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:11.7242659-04:00\",\"ET\":2,\"Cause\":105,\"CLD\":{\"GCId\":\"1678\"},\"CId\":{\"CId\":\"1678\",\"DId\":\"2001\"},\"CIds\":[{\"CId\":\"1678\",\"DId\":\"2001\"},{\"CId\":\"1678\",\"DId\":\"2000\"},{\"CId\":\"1678\",\"DId\":\"7001\"},{\"CId\":\"1678\",\"DId\":\"2002\"},{\"CId\":\"1678\",\"DId\":\"2004\"}],\"DIds\":[{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2004\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1678\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// The last merge event, on 1678 for DId 2000, carries the shorter list with the empty
			// entry, as in the previous merge.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:11.8242759-04:00\",\"ET\":2,\"Cause\":105,\"CLD\":{\"GCId\":\"1678\"},\"CId\":{\"CId\":\"1678\",\"DId\":\"2000\"},\"CIds\":[{\"CId\":\"1678\",\"DId\":\"2000\"},{\"CId\":\"1678\",\"DId\":\"\"},{\"CId\":\"1678\",\"DId\":\"2004\"}],\"DIds\":[{\"DT\":15,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"2004\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1678\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

			// This is the five-party checkpoint. All four agents must count as conferenced on the
			// routed call, and agents two to four must report ACD.
			cm = mStats.CallTracking.GetCallById("249cad59-5fc8-4898-be25-262086fbb478");
			Assert.IsTrue(cm.IsConferenced(fsAgent1));
			Assert.IsTrue(cm.IsConferenced(fsAgent2));
			Assert.IsTrue(cm.IsConferenced(fsAgent3));
			Assert.IsTrue(cm.IsConferenced(fsAgent4));
			Assert.AreEqual(AgentStates.ACD, fsAgent2.GetOverridingState());
			Assert.AreEqual(AgentStates.ACD, fsAgent3.GetOverridingState());
			Assert.AreEqual(AgentStates.ACD, fsAgent4.GetOverridingState());

			// The closing rounds begin here. Each round sends ET 1 events on 1678, one per device,
			// and every event in the round carries an entry typed 2 naming the same device. In
			// this round that device is 2000 and four events are sent. Later rounds name 2002 with
			// three events, 2004 with two and 2001 with one.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:32.477341-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1678\"},\"CId\":{\"CId\":\"1678\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1678\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// The remaining events in this round share one timestamp and differ only in the CId's
			// DId and the matching entry typed 5.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:32.5993532-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1678\"},\"CId\":{\"CId\":\"1678\",\"DId\":\"2004\"},\"DIds\":[{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1678\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:32.5993532-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1678\"},\"CId\":{\"CId\":\"1678\",\"DId\":\"2002\"},\"DIds\":[{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1678\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:32.5993532-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1678\"},\"CId\":{\"CId\":\"1678\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1678\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

			// This check uses the reference fetched before the round instead of a fresh lookup.
			// fsAgent1 is not checked here; agents two to four must stay conferenced and in ACD
			// after the first round.
			Assert.IsTrue(cm.IsConferenced(fsAgent2));
			Assert.IsTrue(cm.IsConferenced(fsAgent3));
			Assert.IsTrue(cm.IsConferenced(fsAgent4));
			// Their states must still be ACD, so one round of ET 1 events is not enough to drop
			// the remaining agents out of the routed call.
			Assert.AreEqual(AgentStates.ACD, fsAgent2.GetOverridingState());
			Assert.AreEqual(AgentStates.ACD, fsAgent3.GetOverridingState());
			Assert.AreEqual(AgentStates.ACD, fsAgent4.GetOverridingState());

			// In the second round the entry typed 2 names 2002. Events are sent for 2002, 2004 and
			// 2001, so 2000 no longer appears.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:43.1014033-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1678\"},\"CId\":{\"CId\":\"1678\",\"DId\":\"2002\"},\"DIds\":[{\"DT\":5,\"Id\":\"2002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2002\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1678\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:43.3014233-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1678\"},\"CId\":{\"CId\":\"1678\",\"DId\":\"2004\"},\"DIds\":[{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2002\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1678\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:43.5014433-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1678\"},\"CId\":{\"CId\":\"1678\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2002\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1678\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

			// In the third round the entry typed 2 names 2004, and events are sent only for 2004
			// and 2001.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:45.1026034-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1678\"},\"CId\":{\"CId\":\"1678\",\"DId\":\"2004\"},\"DIds\":[{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2004\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1678\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:45.3306262-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1678\"},\"CId\":{\"CId\":\"1678\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2004\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1678\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

			// This non-native event on the routed call again carries BridgeAId and BridgeBId, with
			// DS 5 and CD 1. It is injected between the third round and the last native event.
			InjectConversationEvent("{\"T\":\"2016-07-21T18:57:48.526\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"249cad59-5fc8-4898-be25-262086fbb478\"},\"CId\":{\"CId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"7001\",\"CLID\":\"7001 - Dana Lee\",\"DeviceCallid\":\"e1b46be9-4741-4be4-b409-41fac263c040\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":15,\"Id\":\"7001\",\"CLID\":\"\",\"DeviceCallid\":\"249cad59-5fc8-4898-be25-262086fbb478\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"e1b46be9-4741-4be4-b409-41fac263c040\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"249cad59-5fc8-4898-be25-262086fbb478\",\"BridgeBId\":\"e1b46be9-4741-4be4-b409-41fac263c040\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.32\"}", 2);
			// In the final round a single event is sent for 2001, and its entry typed 2 names 2001
			// itself.
			InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-21T14:57:48.5309462-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1678\"},\"CId\":{\"CId\":\"1678\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1678\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

			// These are the end-state checks. Each agent must be Idle, still logged in and hold no
			// inbox items, so the closing events clear call state without logging anyone out.
			Assert.AreEqual(AgentStates.Idle, fsAgent1.GetOverridingState());
			Assert.IsTrue(fsAgent1.LoggedIn);
			Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);

			// The same end-state checks apply to the agent first checked after the 1677 events.
			Assert.AreEqual(AgentStates.Idle, fsAgent2.GetOverridingState());
			Assert.IsTrue(fsAgent2.LoggedIn);
			Assert.AreEqual(0, fsAgent2.Inbox.Items.Count);

			// The same end-state checks apply to the agent first checked after the 1679 events.
			Assert.AreEqual(AgentStates.Idle, fsAgent3.GetOverridingState());
			Assert.IsTrue(fsAgent3.LoggedIn);
			Assert.AreEqual(0, fsAgent3.Inbox.Items.Count);

			// The same end-state checks apply to the agent first checked after the 1680 events,
			// the last one to join.
			Assert.AreEqual(AgentStates.Idle, fsAgent4.GetOverridingState());
			Assert.IsTrue(fsAgent4.LoggedIn);
			Assert.AreEqual(0, fsAgent4.Inbox.Items.Count);
		}
	}
}
