/*
 * Replays a recorded stream of JSON conversation events through the tester base and checks how two
 * agents' overriding states and inbox sizes change as calls are placed, bridged and released
 * between them. Setup binds a node and each agent's extension strings. After that, every
 * InjectConversationEvent call feeds one serialized event, so the order of the calls is the order
 * of the scenario. Assertions sit between groups of events, and each one checks the state reached
 * by everything injected so far, so it depends on all the events above it. Three GUID values in
 * the CId fields and three short numeric CIds on the IsNative events tie the groups together.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.UnitTests.Common;
namespace BAL.DataAnalysis.UnitTests.Offboard
{
	[TestFixture]
	public partial class OffboardAgentStateTests : OffboardTesterBase
	{
		/// <summary>
		/// The scenario runs in phases separated by assertions: login, a first call from the 9000
		/// agent, a second call that reaches 5002, a bridge, a third call placed from 5002, its
		/// release, and a last exchange between the two agents. Each phase relies on the agent
		/// state left by the one before it.
		/// </summary>
		[Test]
		public void OffboardAgentConsultationThenRetrieveHold()
		{
			// Passes 2 as the first argument, and every InjectConversationEvent call below passes
			// the same 2 as its last argument, so the two must be kept in step if either changes.
			// The address string given here is the one the payloads repeat in their DId and OIP
			// fields.
			base.UseNodeAs(2, "10.47.32.159", "", 0, 0);
			// Binds fsAgent1 to the string 9000 in both positions. The payloads below name this
			// extension both as bare 9000 and inside a URI form, so both spellings occur in the
			// events that precede fsAgent1's checks.
			base.UseAgentAs(this.fsAgent1, "9000", "9000");
			// Binds fsAgent4 to 5002 in the same way. The events that carry 5002 in DId or in a
			// DIds entry are the ones leading up to fsAgent4's assertions.
			base.UseAgentAs(this.fsAgent4, "5002", "5002");
			// The opening event has an empty CId, names the node address rather than an agent
			// extension as DId, and has no DIds list. It is the only setup event that names no
			// agent.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":07:53.2146806Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId" +
				"\":\"10.47.32.159\"},\"SS\":3}", 2);
			// An ET 22 event and then an ET 28 event are sent for each agent, both with empty call
			// identifiers. The ET 28 form adds a DT 3 entry for the agent and a GRP array holding
			// one GUID.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":08:09.4026806Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":" +
				"{\"CId\":\"\",\"DId\":\"sip:9000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":08:09.4026806Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":" +
				"{\"CId\":\"\",\"DId\":\"sip:9000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\"" +
				":\"sip:9000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":" +
				"\"\",\"SS\":3,\"GRP\":[\"d6dd31a4-e437-4217-9983-c920a45f3b5d\"]}", 2);
			// Same shape as the 9000 pair, with a later timestamp and a different GRP GUID. This
			// pair must stay ahead of the LoggedIn check on fsAgent4, because no other event above
			// it names 5002.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":08:19.9516806Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":" +
				"{\"CId\":\"\",\"DId\":\"sip:5002@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":08:19.9516806Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":" +
				"{\"CId\":\"\",\"DId\":\"sip:5002@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\"" +
				":\"sip:5002@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":" +
				"\"\",\"SS\":3,\"GRP\":[\"cf18f0a2-30f2-4de9-b403-d41bf6196896\"]}", 2);
			// Checking login here separates setup failures from call-flow failures. If either pair
			// of setup events stops producing a logged-in agent, the test stops before any call
			// events are injected.
			Assert.IsTrue(this.fsAgent1.LoggedIn);
			Assert.IsTrue(this.fsAgent4.LoggedIn);
			// The first call starts with ET 9 under a GUID that is both CId and CLD.GCId. Its DIds
			// pair a DT 3 entry for 9000 with a DT 8 entry whose Id is 5002 and whose CLID and
			// DeviceCallid both repeat the call GUID.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:00.1096806Z\",\"ET\":9,\"Cause\":64,\"CLD\":{\"GCId\":\"2a202e70-5c7b" +
				"-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-103" +
				"f526d2149\",\"DId\":\"sip:9000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":" +
				"\"sip:9000@10.47.32.159\",\"CLID\":\"\"},{\"DT\":8,\"Id\":\"5002\",\"CLID" +
				"\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"DeviceCallid\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"}],\"FSCId\":\"\",\"SS\":3}", 2);
			// ET 21 here and ET 10 next on the same call switch DId from the URI form to bare 9000
			// and report DS 1 and then DS 3. All four DIds entries in each event name 9000, with
			// DT 4, 5, 15 and 9.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:02.553\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"2a202e70-5c7b-4" +
				"e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-103f5" +
				"26d2149\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"9000\",\"CLID\"" +
				":\"Dana 5002\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\"" +
				":\"Outbound Call\",\"DeviceCallid\":\"2a202e70-5c7b-4e9d-9385-103f526d214" +
				"9\"},{\"DT\":15,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"D" +
				"T\":9,\"Id\":\"9000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\"}]," +
				"\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT" +
				"\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}", 2);
			// Apart from ET and DS, this event differs from the previous one only in the timestamp
			// and in the CLID strings of the DT 5 and DT 9 entries.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:02.574\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"2a202e70-5c7b-4" +
				"e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-103f5" +
				"26d2149\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"9000\",\"CLID\"" +
				":\"Dana 5002\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\"" +
				":\"Dana Whitfield\",\"DeviceCallid\":\"2a202e70-5c7b-4e9d-9385-103f526d21" +
				"49\"},{\"DT\":15,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT" +
				"\":9,\"Id\":\"9000\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"\"}],\"D" +
				"S\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2" +
				",\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}", 2);
			// The native event uses its own numeric CId, repeated in FSCId and CLD.GCId, instead
			// of the call GUID. Its DIds hold DT 5 and DT 3 for 9000 and DT 4 for 5002. With the
			// -04:00 offset applied it falls at 20:09:02.686 UTC, 112 ms after the ET 10 event
			// above.
			base.InjectConversationEvent("{\"IsNative\":true,\"T\"" +
				":\"2016-08-03T16:09:02.6863566-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"G" +
				"CId\":\"6503\"},\"CId\":{\"CId\":\"6503\",\"DId\":\"9000\"},\"DIds\":" +
				"[{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT" +
				"\":3,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id" +
				"\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6503\",\"OIP" +
				"\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// The CONSULTATION check comes only after the native event, so it covers the combined
			// effect of the ET 9, ET 21, ET 10 and native ET 4 events on fsAgent1.
			Assert.AreEqual(AgentStates.CONSULTATION, this.fsAgent1.GetOverridingState());
			// The expected count is 1 even though two different CId values, the GUID and the
			// native number, have both named 9000 by this point.
			Assert.AreEqual(1, this.fsAgent1.Inbox.Items.Count);
			// ET 6 at DS 16 on the first call carries the call GUID as DeviceCallid on all three
			// DIds entries. In the earlier events for this call, the DT 4 and DT 15 entries had an
			// empty DeviceCallid.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.095\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"2a202e70-5c7b-4e9" +
				"d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-103f526" +
				"d2149\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":5,\"Id\":\"9000\",\"CLID\"" +
				":\"Dana Whitfield\",\"DeviceCallid\":\"2a202e70-5c7b-4e9d-9385-103f526d214" +
				"9\"},{\"DT\":4,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"2a202e70-" +
				"5c7b-4e9d-9385-103f526d2149\"},{\"DT\":15,\"Id\":\"9000\",\"CLID\":\"\"," +
				"\"DeviceCallid\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"}],\"DS\":16,\"CD\"" +
				":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// Has the same timestamp as the ET 6 event above, with DS 5. The CLID strings on the
			// DT 4 entry and on the DT 5 and DT 9 entries are exchanged compared with the ET 10
			// event of this call.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.095\",\"Cause\":77,\"CLD\":{\"GCId\":\"2a202e70-5c7b-4e9d-9385-103" +
				"f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"" +
				"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"9000\",\"CLID\":\"Dana Whitfiel" +
				"d\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"Dana 5002" +
				"\",\"DeviceCallid\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},{\"DT\":15," +
				"\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"9" +
				"000\",\"CLID\":\"Dana 5002\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId" +
				"\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"Conferenc" +
				"eID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}", 2);
			// The native ET 6 for the same numeric CId replaces the DT 3 entry of the native ET 4
			// event with a DT 9 entry. It keeps DT 5 for 9000 and DT 4 for 5002.
			base.InjectConversationEvent("{\"IsNative\":true,\"T\"" +
				":\"2016-08-03T16:09:19.1497407-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"G" +
				"CId\":\"6503\"},\"CId\":{\"CId\":\"6503\",\"DId\":\"9000\"},\"DIds\":" +
				"[{\"DT\":9,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT" +
				"\":5,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id" +
				"\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6503\",\"OIP" +
				"\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// A run of ET 36 events follows for the first call. Each uses the call GUID as CId,
			// DId and the Id of its single DT 3 entry, plus one MI entry of CTSt CallDetail whose
			// CT is a one-element XML fragment. Only that element and its text change from one
			// event to the next.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.256711Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c7" +
				"b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-10" +
				"3f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUriEmbedded " +
				"/>\"}],\"SS\":3}", 2);
			// No assertion sits between these detail events, so they are tested only through the
			// fsAgent4 checks that follow the second call's native event.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2747685Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HistoryUrl " +
				"/>\"}],\"SS\":3}", 2);
			// PhoneNumber here, like ANI and PFANI further down, carries 9000, while DNIS and
			// PFDNIS carry 5002.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2747685Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber" +
				">9000</PhoneNumber>\"}],\"SS\":3}", 2);
			// TicketId and GlobalCallId repeat the first call's GUID, matching the CId and
			// CLD.GCId of the surrounding events.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2757526Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>2a202e70-" +
				"5c7b-4e9d-9385-103f526d2149</TicketId>\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2757526Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PortDN " +
				"/>\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2757526Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><OutboundCallType " +
				"/>\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2757526Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>2a202e" +
				"70-5c7b-4e9d-9385-103f526d2149</GlobalCallId>\"}],\"SS\":3}", 2);
			// Elements with no value, such as Redirect, are sent as self-closing elements rather
			// than left out of the run.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2767445Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Redirect " +
				"/>\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2767445Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><MobilePhoneNumber " +
				"/>\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2767445Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Email " +
				"/>\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2767445Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>9000</PFANI" +
				">\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2777484Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>9000</ANI" +
				">\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2777484Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUri " +
				"/>\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2777484Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PreviewUrl " +
				"/>\"}],\"SS\":3}", 2);
			// PFDNIS and DNIS name 5002, the extension bound to fsAgent4, even though these detail
			// events carry the GUID of the call begun from 9000.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2787308Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>5002</PFDNIS" +
				">\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2807126Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>5002</DNIS" +
				">\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2817184Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ScreenPopOnRinging " +
				"/>\"}],\"SS\":3}", 2);
			// PFCALLERNAME and CallerName hold the same display text. The same pair recurs for the
			// second and third calls.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2817184Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Dana " +
				"9000</PFCALLERNAME>\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2817184Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Dana " +
				"9000</CallerName>\"}],\"SS\":3}", 2);
			// CallbackTimeReceived and the HuntGroup, CallbackPreferredDateTime,
			// SecondaryGlobalCallId and PrimaryGlobalCallId elements that follow are all sent
			// empty.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2817184Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackTimeReceived" +
				" />\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2827132Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HuntGroup " +
				"/>\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2827132Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackPreferredDateTim" +
				"e />\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2827132Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><SecondaryGlobalCallId" +
				" />\"}],\"SS\":3}", 2);
			// Last detail event for the first call. The next event opens a second CId while
			// CLD.GCId still holds the first call's GUID.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.2827132Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},\"DIds\":" +
				"[{\"DT\":3,\"Id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"CLID\":\"" +
				"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml " +
				"version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PrimaryGlobalCallId" +
				" />\"}],\"SS\":3}", 2);
			// The second call gets a new GUID in CId, but CLD.GCId keeps the first call's GUID.
			// Its DT 5 and DT 9 entries now name 5002 and carry the Outbound Call CLID text.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.555\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"2a202e70-5c7b-4e" +
				"9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"cdab46af-9d46-414b-824c-c1e378e" +
				"916ad\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"9000\",\"CLID\":" +
				"\"Dana 9000\",\"DeviceCallid\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},{" +
				"\"DT\":5,\"Id\":\"5002\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"cd" +
				"ab46af-9d46-414b-824c-c1e378e916ad\"},{\"DT\":15,\"Id\":\"9000\",\"CLID\"" +
				":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"5002\",\"CLID\":\"Outb" +
				"ound Call\",\"DeviceCallid\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"}],\"DS" +
				"\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT" +
				"\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}", 2);
			// As with the first call, ET 21 at DS 1 is followed by ET 10 at DS 3. Between the two,
			// the DT 15 Id changes from 9000 to 5002.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.694\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"2a202e70-5c7b-" +
				"4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"cdab46af-9d46-414b-824c-c1e" +
				"378e916ad\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"9000\",\"CLI" +
				"D\":\"Dana 9000\",\"DeviceCallid\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"}" +
				",{\"DT\":5,\"Id\":\"5002\",\"CLID\":\"Morgan Hale\",\"DeviceCallid\":\"" +
				"cdab46af-9d46-414b-824c-c1e378e916ad\"},{\"DT\":15,\"Id\":\"5002\",\"CLID" +
				"\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"5002\",\"CLID\":\"Mor" +
				"gan Hale\",\"DeviceCallid\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"}],\"DS" +
				"\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT" +
				"\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}", 2);
			// The second call's detail events use the second GUID throughout, including CLD.GCId,
			// unlike its ET 21 and ET 10 events, which kept the first GUID there. Only
			// GlobalCallId, TicketId and the two caller-name elements are sent.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.7538255Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"cdab46af-9d46" +
				"-414b-824c-c1e378e916ad\"},\"CId\":{\"CId\":\"cdab46af-9d46-414b-824c-c1e3" +
				"78e916ad\",\"DId\":\"cdab46af-9d46-414b-824c-c1e378e916ad\"},\"DIds\":[{\"DT" +
				"\":3,\"Id\":\"cdab46af-9d46-414b-824c-c1e378e916ad\",\"CLID\":\"\",\"Device" +
				"Callid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\" +
				"\" encoding=\\\"utf-16\\\"?><GlobalCallId>cdab46af-9d46-414b-824c" +
				"-c1e378e916ad</GlobalCallId>\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.7538255Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"cdab46af-9d46" +
				"-414b-824c-c1e378e916ad\"},\"CId\":{\"CId\":\"cdab46af-9d46-414b-824c-c1e3" +
				"78e916ad\",\"DId\":\"cdab46af-9d46-414b-824c-c1e378e916ad\"},\"DIds\":[{\"DT" +
				"\":3,\"Id\":\"cdab46af-9d46-414b-824c-c1e378e916ad\",\"CLID\":\"\",\"Device" +
				"Callid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\" +
				"\" encoding=\\\"utf-16\\\"?><TicketId>cdab46af-9d46-414b-824c-c1e" +
				"378e916ad</TicketId>\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.7547625Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"cdab46af-9d46" +
				"-414b-824c-c1e378e916ad\"},\"CId\":{\"CId\":\"cdab46af-9d46-414b-824c-c1e3" +
				"78e916ad\",\"DId\":\"cdab46af-9d46-414b-824c-c1e378e916ad\"},\"DIds\":[{\"DT" +
				"\":3,\"Id\":\"cdab46af-9d46-414b-824c-c1e378e916ad\",\"CLID\":\"\",\"Device" +
				"Callid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\" +
				"\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Dana 9000</PFCALLER" +
				"NAME>\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:19.7547625Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"cdab46af-9d46" +
				"-414b-824c-c1e378e916ad\"},\"CId\":{\"CId\":\"cdab46af-9d46-414b-824c-c1e3" +
				"78e916ad\",\"DId\":\"cdab46af-9d46-414b-824c-c1e378e916ad\"},\"DIds\":[{\"DT" +
				"\":3,\"Id\":\"cdab46af-9d46-414b-824c-c1e378e916ad\",\"CLID\":\"\",\"Device" +
				"Callid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\" +
				"\" encoding=\\\"utf-16\\\"?><CallerName>Dana 9000</CallerName>" +
				"\"}],\"SS\":3}", 2);
			// A native ET 4 with a new numeric CId names 5002 as DId and lists 9000 as DT 4. With
			// the offset applied it is 20:09:19.654 UTC, about 39 ms before the ET 10 event above,
			// yet it is injected after the detail events, directly before the Ringing check.
			base.InjectConversationEvent("{\"IsNative\":true,\"T\"" +
				":\"2016-08-03T16:09:19.6547843-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"G" +
				"CId\":\"6504\"},\"CId\":{\"CId\":\"6504\",\"DId\":\"5002\"},\"DIds\"" +
				":[{\"DT\":5,\"Id\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT" +
				"\":3,\"Id\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id" +
				"\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6504\",\"OIP" +
				"\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// Ringing is expected for fsAgent4 once both the second call's GUID events and its
			// native counterpart have named 5002. fsAgent1 is not checked again here.
			Assert.AreEqual(AgentStates.Ringing, this.fsAgent4.GetOverridingState());
			// Mirrors the fsAgent1 inbox check: a single item, even though the second call's GUID
			// and the native numeric CId have both named 5002.
			Assert.AreEqual(1, this.fsAgent4.Inbox.Items.Count);
			// ET 6 at DS 16 uses the first call's GUID but has DId 5002. Its DT 5 entry for 5002
			// carries the second call's GUID as DeviceCallid, so this event refers to both calls.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:38.194\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"2a202e70-5c7b-4e" +
				"9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-103f5" +
				"26d2149\",\"DId\":\"5002\"},\"DIds\":[{\"DT\":5,\"Id\":\"5002\",\"CLID" +
				"\":\"Morgan Hale\",\"DeviceCallid\":\"cdab46af-9d46-414b-824c-c1e378e916" +
				"ad\"},{\"DT\":4,\"Id\":\"9000\",\"CLID\":\"Dana Whitfield\",\"DeviceCall" +
				"id\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},{\"DT\":15,\"Id\":\"9000\"," +
				"\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"" +
				"SS\":3}", 2);
			// ET 46 at DS 15 lists the first call's GUID as BridgeAId and the second's as
			// BridgeBId. Its DeviceCallid values cross over: the DT 4 entry for 9000 holds the
			// second GUID, and the DT 5 entry for 5002 holds the first.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":09:38.214\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"2a202e70-5c7b-4" +
				"e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-103f5" +
				"26d2149\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"9000\",\"CLID\"" +
				":\"Dana Whitfield\",\"DeviceCallid\":\"cdab46af-9d46-414b-824c-c1e378e916ad\"" +
				"},{\"DT\":5,\"Id\":\"5002\",\"CLID\":\"Morgan Hale\",\"DeviceCallid\":" +
				"\"2a202e70-5c7b-4e9d-9385-103f526d2149\"},{\"DT\":15,\"Id\":\"9000\",\"CL" +
				"ID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"9000\",\"CLID\":" +
				"\"Morgan Hale\",\"DeviceCallid\":\"cdab46af-9d46-414b-824c-c1e378e916ad\"}]," +
				"\"DS\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT" +
				"\":2,\"SS\":3,\"BridgeAId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"Bridge" +
				"BId\":\"cdab46af-9d46-414b-824c-c1e378e916ad\",\"SMACId\":\"\",\"HostIP\":\"" +
				"10.47.26.30\"}", 2);
			// The native ET 6 for the second numeric CId closes this group before the TALK check.
			// Converted, it falls at 20:09:38.340 UTC, after both GUID events above.
			base.InjectConversationEvent("{\"IsNative\":true,\"T\"" +
				":\"2016-08-03T16:09:38.3402702-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"G" +
				"CId\":\"6504\"},\"CId\":{\"CId\":\"6504\",\"DId\":\"5002\"},\"DIds\"" +
				":[{\"DT\":9,\"Id\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT" +
				"\":5,\"Id\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id" +
				"\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6504\",\"OIP" +
				"\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// After the bridge events, fsAgent4 is expected to have moved from the Ringing state
			// checked earlier to TALK.
			Assert.AreEqual(AgentStates.TALK, this.fsAgent4.GetOverridingState());
			// The count stays at 1, so the bridge, which names both GUIDs, is expected to add no
			// second item for fsAgent4.
			Assert.AreEqual(1, this.fsAgent4.Inbox.Items.Count);
			// ET 47 at DS 14 keeps the same bridge pair but uses the literal park as the DT 15 and
			// DT 9 Id instead of an extension.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":10:20.894\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"2a202e70-5c7b-" +
				"4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-103" +
				"f526d2149\",\"DId\":\"5002\"},\"DIds\":[{\"DT\":4,\"Id\":\"9000\",\"CLI" +
				"D\":\"Dana Whitfield\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"5002\"," +
				"\"CLID\":\"Morgan Hale\",\"DeviceCallid\":\"2a202e70-5c7b-4e9d-9385-103f526" +
				"d2149\"},{\"DT\":15,\"Id\":\"park\",\"CLID\":\"\",\"DeviceCallid\":\"\"}" +
				",{\"DT\":9,\"Id\":\"park\",\"CLID\":\"Morgan Hale\",\"DeviceCallid\":\"" +
				"\"}],\"DS\":14,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159" +
				"\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"Bri" +
				"dgeBId\":\"cdab46af-9d46-414b-824c-c1e378e916ad\",\"SMACId\":\"\",\"HostIP\"" +
				":\"10.47.26.30\"}", 2);
			// ET 8 at DS 6 arrives at the same timestamp and puts 9000 back as the DT 15 and DT 9
			// Id. No assertion checks state between this event and the third call.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":10:20.894\",\"ET\":8,\"Cause\":120,\"CLD\":{\"GCId\":\"2a202e70-5c7b-4e" +
				"9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-103f5" +
				"26d2149\",\"DId\":\"5002\"},\"DIds\":[{\"DT\":4,\"Id\":\"9000\",\"CLID\"" +
				":\"Dana Whitfield\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"5002\",\"" +
				"CLID\":\"Morgan Hale\",\"DeviceCallid\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"" +
				"},{\"DT\":15,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT" +
				"\":9,\"Id\":\"9000\",\"CLID\":\"Morgan Hale\",\"DeviceCallid\":\"\"}],\"D" +
				"S\":6,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2" +
				",\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}" +
				"", 2);
			// The third call's GUID appears in CId while CLD.GCId holds the second call's GUID,
			// the same way the second call was opened under the first. Its DT 5 and DT 9 entries
			// carry an Id that is neither agent's extension.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":10:21.475\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"cdab46af-9d46-4" +
				"14b-824c-c1e378e916ad\"},\"CId\":{\"CId\":\"bda2c94b-8f2a-4554-978e-2f438" +
				"6a1f445\",\"DId\":\"5002\"},\"DIds\":[{\"DT\":4,\"Id\":\"5002\",\"CLID" +
				"\":\"1000\",\"DeviceCallid\":\"cdab46af-9d46-414b-824c-c1e378e916ad\"},{\"DT" +
				"\":5,\"Id\":\"91098000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\"" +
				":\"bda2c94b-8f2a-4554-978e-2f4386a1f445\"},{\"DT\":15,\"Id\":\"1000\",\"CL" +
				"ID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"91098000\",\"CLID\":" +
				"\"Outbound Call\",\"DeviceCallid\":\"cdab46af-9d46-414b-824c-c1e378e916ad\"}]," +
				"\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT" +
				"\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}", 2);
			// ET 10 at DS 3 moves the DT 15 Id from 1000 to 5002, the same kind of switch the
			// second call made from 9000 to 5002.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":10:21.835\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"cdab46af-9d46-" +
				"414b-824c-c1e378e916ad\"},\"CId\":{\"CId\":\"bda2c94b-8f2a-4554-978e-2f43" +
				"86a1f445\",\"DId\":\"5002\"},\"DIds\":[{\"DT\":4,\"Id\":\"5002\",\"CLID" +
				"\":\"1000\",\"DeviceCallid\":\"cdab46af-9d46-414b-824c-c1e378e916ad\"},{\"DT" +
				"\":5,\"Id\":\"91098000\",\"CLID\":\"MiCCGW1SIP\",\"DeviceCallid\":\"bda2c94" +
				"b-8f2a-4554-978e-2f4386a1f445\"},{\"DT\":15,\"Id\":\"5002\",\"CLID\":\"\"" +
				",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"91098000\",\"CLID\":\"MiCCGW1SIP" +
				"\",\"DeviceCallid\":\"cdab46af-9d46-414b-824c-c1e378e916ad\"}],\"DS\":3,\"C" +
				"D\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS" +
				"\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}", 2);
			// The third call's detail events repeat the second call's four elements with the third
			// GUID. No assertion separates them from the ET 21 and ET 10 events, so the Dialing
			// check covers them as well.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":10:22.0048447Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bda2c94b-8f2" +
				"a-4554-978e-2f4386a1f445\"},\"CId\":{\"CId\":\"bda2c94b-8f2a-4554-978e-2f4" +
				"386a1f445\",\"DId\":\"bda2c94b-8f2a-4554-978e-2f4386a1f445\"},\"DIds\":[{\"" +
				"DT\":3,\"Id\":\"bda2c94b-8f2a-4554-978e-2f4386a1f445\",\"CLID\":\"\",\"Devi" +
				"ceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0" +
				"\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>bda2c94b-8f2a-4554-9" +
				"78e-2f4386a1f445</GlobalCallId>\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":10:22.0048447Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bda2c94b-8f2" +
				"a-4554-978e-2f4386a1f445\"},\"CId\":{\"CId\":\"bda2c94b-8f2a-4554-978e-2f4" +
				"386a1f445\",\"DId\":\"bda2c94b-8f2a-4554-978e-2f4386a1f445\"},\"DIds\":[{\"" +
				"DT\":3,\"Id\":\"bda2c94b-8f2a-4554-978e-2f4386a1f445\",\"CLID\":\"\",\"Devi" +
				"ceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0" +
				"\\\" encoding=\\\"utf-16\\\"?><TicketId>bda2c94b-8f2a-4554-978e-" +
				"2f4386a1f445</TicketId>\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":10:22.0048447Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bda2c94b-8f2" +
				"a-4554-978e-2f4386a1f445\"},\"CId\":{\"CId\":\"bda2c94b-8f2a-4554-978e-2f4" +
				"386a1f445\",\"DId\":\"bda2c94b-8f2a-4554-978e-2f4386a1f445\"},\"DIds\":[{\"" +
				"DT\":3,\"Id\":\"bda2c94b-8f2a-4554-978e-2f4386a1f445\",\"CLID\":\"\",\"Devi" +
				"ceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\" +
				"\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Dana 9000</PFCALLER" +
				"NAME>\"}],\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":10:22.0058732Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bda2c94b-8f2" +
				"a-4554-978e-2f4386a1f445\"},\"CId\":{\"CId\":\"bda2c94b-8f2a-4554-978e-2f4" +
				"386a1f445\",\"DId\":\"bda2c94b-8f2a-4554-978e-2f4386a1f445\"},\"DIds\":[{\"" +
				"DT\":3,\"Id\":\"bda2c94b-8f2a-4554-978e-2f4386a1f445\",\"CLID\":\"\",\"Devi" +
				"ceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0" +
				"\\\" encoding=\\\"utf-16\\\"?><CallerName>Dana 9000</CallerName" +
				">\"}],\"SS\":3}", 2);
			// fsAgent4 is expected to be Dialing here, although the last state checked for it was
			// TALK on the bridged call.
			Assert.AreEqual(AgentStates.Dialing, this.fsAgent4.GetOverridingState());
			// The expected count goes from 1 at the TALK check to 2 here, the first time any inbox
			// count in this test exceeds 1. It falls back to 1 after the release events further
			// down.
			Assert.AreEqual(2, this.fsAgent4.Inbox.Items.Count);
			// ET 6 at DS 16 on the second call sets DId to the Id that the third call's DT 5 entry
			// carried, and that entry's DeviceCallid is the third GUID.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":10:42.215\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"cdab46af-9d46-414b" +
				"-824c-c1e378e916ad\"},\"CId\":{\"CId\":\"cdab46af-9d46-414b-824c-c1e378e9" +
				"16ad\",\"DId\":\"91098000\"},\"DIds\":[{\"DT\":5,\"Id\":\"91098000\"," +
				"\"CLID\":\"MiCCGW1SIP\",\"DeviceCallid\":\"bda2c94b-8f2a-4554-978e-2f4386a1f4" +
				"45\"},{\"DT\":4,\"Id\":\"5002\",\"CLID\":\"Morgan Hale\",\"DeviceCallid\"" +
				":\"cdab46af-9d46-414b-824c-c1e378e916ad\"},{\"DT\":15,\"Id\":\"1000\",\"" +
				"CLID\":\"Morgan Hale\",\"DeviceCallid\":\"cdab46af-9d46-414b-824c-c1e378e9" +
				"16ad\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// ET 46 at DS 15 bridges the second call (BridgeAId) with the third (BridgeBId), the
			// same pattern as the earlier bridge of the first and second calls, shifted one call
			// along.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":10:42.234\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"cdab46af-9d46-4" +
				"14b-824c-c1e378e916ad\"},\"CId\":{\"CId\":\"cdab46af-9d46-414b-824c-c1e37" +
				"8e916ad\",\"DId\":\"5002\"},\"DIds\":[{\"DT\":4,\"Id\":\"5002\",\"CLID" +
				"\":\"Morgan Hale\",\"DeviceCallid\":\"bda2c94b-8f2a-4554-978e-2f4386a1f445\"}" +
				",{\"DT\":5,\"Id\":\"91098000\",\"CLID\":\"MiCCGW1SIP\",\"DeviceCallid\"" +
				":\"cdab46af-9d46-414b-824c-c1e378e916ad\"},{\"DT\":15,\"Id\":\"5002\",\"CL" +
				"ID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"5002\",\"CLID\":" +
				"\"MiCCGW1SIP\",\"DeviceCallid\":\"bda2c94b-8f2a-4554-978e-2f4386a1f445\"}],\"D" +
				"S\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT" +
				"\":2,\"SS\":3,\"BridgeAId\":\"cdab46af-9d46-414b-824c-c1e378e916ad\",\"Bridg" +
				"eBId\":\"bda2c94b-8f2a-4554-978e-2f4386a1f445\",\"SMACId\":\"\",\"HostIP\"" +
				":\"10.47.26.30\"}", 2);
			// ET 47 follows with the same bridge pair but DS 5. Unlike the earlier ET 47, it keeps
			// 5002 as the DT 15 and DT 9 Id rather than park.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":11:13.994\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"cdab46af-9d46-4" +
				"14b-824c-c1e378e916ad\"},\"CId\":{\"CId\":\"cdab46af-9d46-414b-824c-c1e37" +
				"8e916ad\",\"DId\":\"5002\"},\"DIds\":[{\"DT\":4,\"Id\":\"5002\",\"CLID" +
				"\":\"Morgan Hale\",\"DeviceCallid\":\"bda2c94b-8f2a-4554-978e-2f4386a1f445\"}" +
				",{\"DT\":5,\"Id\":\"91098000\",\"CLID\":\"MiCCGW1SIP\",\"DeviceCallid\"" +
				":\"cdab46af-9d46-414b-824c-c1e378e916ad\"},{\"DT\":15,\"Id\":\"5002\",\"CL" +
				"ID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"5002\",\"CLID\":" +
				"\"MiCCGW1SIP\",\"DeviceCallid\":\"bda2c94b-8f2a-4554-978e-2f4386a1f445\"}],\"D" +
				"S\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT" +
				"\":2,\"SS\":3,\"BridgeAId\":\"cdab46af-9d46-414b-824c-c1e378e916ad\",\"Bridg" +
				"eBId\":\"bda2c94b-8f2a-4554-978e-2f4386a1f445\",\"SMACId\":\"\",\"HostIP\"" +
				":\"10.47.26.30\"}", 2);
			// Three ET 1 events with Cause 123 share one timestamp: the third call for 9000, the
			// third call for 5002, then the second call for 9000. The first and third set FSCId
			// equal to their CId, and the second leaves it empty.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":11:14.245Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"bda2c94b-8f2a-4" +
				"554-978e-2f4386a1f445\"},\"CId\":{\"CId\":\"bda2c94b-8f2a-4554-978e-2f438" +
				"6a1f445\",\"DId\":\"sip:9000@10.47.32.159\"},\"FSCId\":\"bda2c94b-8f2a-45" +
				"54-978e-2f4386a1f445\",\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":11:14.245Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"bda2c94b-8f2a-4" +
				"554-978e-2f4386a1f445\"},\"CId\":{\"CId\":\"bda2c94b-8f2a-4554-978e-2f438" +
				"6a1f445\",\"DId\":\"sip:5002@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
			// This release of the second call names only 9000. The same GUID returns as CId in the
			// final exchange between the agents.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":11:14.245Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"cdab46af-9d46-41" +
				"4b-824c-c1e378e916ad\"},\"CId\":{\"CId\":\"cdab46af-9d46-414b-824c-c1e378" +
				"e916ad\",\"DId\":\"sip:9000@10.47.32.159\"},\"FSCId\":\"cdab46af-9d46-414" +
				"b-824c-c1e378e916ad\",\"SS\":3}", 2);
			// Two native ET 1 events with Cause 105 end the second numeric CId, and each agent's
			// extension appears once as DT 2. This one converts to 20:11:14.199 UTC, about 46 ms
			// before the GUID ET 1 events.
			base.InjectConversationEvent("{\"IsNative\":true,\"T\"" +
				":\"2016-08-03T16:11:14.1991372-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"G" +
				"CId\":\"6504\"},\"CId\":{\"CId\":\"6504\",\"DId\":\"5002\"},\"DIds\"" +
				":[{\"DT\":5,\"Id\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT" +
				"\":2,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6504\"" +
				",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// Converted, this event falls at 20:11:14.401 UTC, after all three GUID ET 1 events.
			base.InjectConversationEvent("{\"IsNative\":true,\"T\"" +
				":\"2016-08-03T16:11:14.4011648-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"G" +
				"CId\":\"6504\"},\"CId\":{\"CId\":\"6504\",\"DId\":\"5002\"},\"DIds\"" +
				":[{\"DT\":5,\"Id\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT" +
				"\":2,\"Id\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6504" +
				"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// Only the inbox count is checked here, dropping from 2 to 1 after the release events.
			// No state is asserted for fsAgent4 until its next native ET 4.
			Assert.AreEqual(1, this.fsAgent4.Inbox.Items.Count);
			// ET 13 with Cause 93 is sent for the first call twice, once with the 9000 URI and
			// once with the 5002 URI. Each sets FSCId to the first call's GUID.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":11:41.7581648Z\",\"ET\":13,\"Cause\":93,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"sip:9000@10.47.32.159\"},\"FSCId\":\"2a202e70-5c7b-" +
				"4e9d-9385-103f526d2149\",\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":11:41.7581648Z\",\"ET\":13,\"Cause\":93,\"CLD\":{\"GCId\":\"2a202e70-5c" +
				"7b-4e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-1" +
				"03f526d2149\",\"DId\":\"sip:5002@10.47.32.159\"},\"FSCId\":\"2a202e70-5c7b-" +
				"4e9d-9385-103f526d2149\",\"SS\":3}", 2);
			// The second call's GUID is reused as CId for a new ET 21 and ET 10 pair from 9000
			// toward 5002. This time CLD.GCId equals the CId instead of holding the first call's
			// GUID.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":11:42.134\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"cdab46af-9d46-41" +
				"4b-824c-c1e378e916ad\"},\"CId\":{\"CId\":\"cdab46af-9d46-414b-824c-c1e378" +
				"e916ad\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"9000\",\"CLID\"" +
				":\"Dana Whitfield\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"5002\",\"CL" +
				"ID\":\"Outbound Call\",\"DeviceCallid\":\"cdab46af-9d46-414b-824c-c1e378e91" +
				"6ad\"},{\"DT\":15,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{" +
				"\"DT\":9,\"Id\":\"5002\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"" +
				"\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159" +
				"\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}", 2);
			// The DT 15 entry stays 9000 here, whereas in the second call's earlier ET 10 it had
			// moved to 5002.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":11:42.274\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"cdab46af-9d46-41" +
				"4b-824c-c1e378e916ad\"},\"CId\":{\"CId\":\"cdab46af-9d46-414b-824c-c1e378" +
				"e916ad\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"9000\",\"CLID\"" +
				":\"Dana Whitfield\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"5002\",\"CL" +
				"ID\":\"Morgan Hale\",\"DeviceCallid\":\"cdab46af-9d46-414b-824c-c1e378e916a" +
				"d\"},{\"DT\":15,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"" +
				"DT\":9,\"Id\":\"5002\",\"CLID\":\"Morgan Hale\",\"DeviceCallid\":\"\"}],\"" +
				"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT" +
				"\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}", 2);
			// A third numeric CId appears on this native ET 4, again with DId 5002 and 9000 as DT
			// 4, the same shape as the earlier native ET 4 for 5002.
			base.InjectConversationEvent("{\"IsNative\":true,\"T\"" +
				":\"2016-08-03T16:11:42.2714455-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"G" +
				"CId\":\"6505\"},\"CId\":{\"CId\":\"6505\",\"DId\":\"5002\"},\"DIds\"" +
				":[{\"DT\":5,\"Id\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT" +
				"\":3,\"Id\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id" +
				"\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6505\",\"OIP" +
				"\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// TALK is expected right after this native ET 4. The earlier native ET 4 of the same
			// shape was followed by a Ringing check instead.
			Assert.AreEqual(AgentStates.TALK, this.fsAgent4.GetOverridingState());
			// ET 6 at DS 16 for the second call, followed by a DS 5 event at the same timestamp,
			// repeats the ET 6 then DS 5 sequence sent for the first call.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":12:01.135\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"cdab46af-9d46-414b" +
				"-824c-c1e378e916ad\"},\"CId\":{\"CId\":\"cdab46af-9d46-414b-824c-c1e378e9" +
				"16ad\",\"DId\":\"5002\"},\"DIds\":[{\"DT\":5,\"Id\":\"5002\",\"CLID\"" +
				":\"Morgan Hale\",\"DeviceCallid\":\"cdab46af-9d46-414b-824c-c1e378e916ad\"}," +
				"{\"DT\":4,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"cdab46af-9d4" +
				"6-414b-824c-c1e378e916ad\"},{\"DT\":15,\"Id\":\"9000\",\"CLID\":\"\",\"" +
				"DeviceCallid\":\"cdab46af-9d46-414b-824c-c1e378e916ad\"}],\"DS\":16,\"CD\":2,\"OI" +
				"P\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":12:01.135\",\"Cause\":77,\"CLD\":{\"GCId\":\"cdab46af-9d46-414b-824c-c1e" +
				"378e916ad\"},\"CId\":{\"CId\":\"cdab46af-9d46-414b-824c-c1e378e916ad\",\"DId" +
				"\":\"5002\"},\"DIds\":[{\"DT\":4,\"Id\":\"5002\",\"CLID\":\"Morgan Hale\"" +
				",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9000\",\"CLID\":\"Dana Whitfield\"" +
				",\"DeviceCallid\":\"cdab46af-9d46-414b-824c-c1e378e916ad\"},{\"DT\":15,\"Id" +
				"\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"500" +
				"2\",\"CLID\":\"Dana Whitfield\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"F" +
				"SCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"Confere" +
				"nceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.30\"}", 2);
			// ET 46 at DS 15 bridges the second call (BridgeAId) back to the first (BridgeBId),
			// the reverse order of the first bridge.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":12:01.195\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"cdab46af-9d46-4" +
				"14b-824c-c1e378e916ad\"},\"CId\":{\"CId\":\"cdab46af-9d46-414b-824c-c1e37" +
				"8e916ad\",\"DId\":\"5002\"},\"DIds\":[{\"DT\":4,\"Id\":\"5002\",\"CLID" +
				"\":\"Morgan Hale\",\"DeviceCallid\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"" +
				"},{\"DT\":5,\"Id\":\"5002\",\"CLID\":\"Morgan Hale\",\"DeviceCallid\"" +
				":\"cdab46af-9d46-414b-824c-c1e378e916ad\"},{\"DT\":15,\"Id\":\"9000\",\"CL" +
				"ID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"5002\",\"CLID\":" +
				"\"Morgan Hale\",\"DeviceCallid\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\"}],\"D" +
				"S\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT" +
				"\":2,\"SS\":3,\"BridgeAId\":\"cdab46af-9d46-414b-824c-c1e378e916ad\",\"Bridg" +
				"eBId\":\"2a202e70-5c7b-4e9d-9385-103f526d2149\",\"SMACId\":\"\",\"HostIP\"" +
				":\"10.47.26.30\"}", 2);
			// A single ET 13 with Cause 93 for the first call names only 9000, unlike the earlier
			// pair that also named 5002.
			base.InjectConversationEvent("{\"T\":\"2016-08-03T20" +
				":12:01.446Z\",\"ET\":13,\"Cause\":93,\"CLD\":{\"GCId\":\"2a202e70-5c7b-4" +
				"e9d-9385-103f526d2149\"},\"CId\":{\"CId\":\"2a202e70-5c7b-4e9d-9385-103f5" +
				"26d2149\",\"DId\":\"sip:9000@10.47.32.159\"},\"FSCId\":\"2a202e70-5c7b-" +
				"4e9d-9385-103f526d2149\",\"SS\":3}", 2);
			// The closing native ET 6 for the third numeric CId converts to 20:12:01.164 UTC,
			// earlier than the GUID events above it. It is the last event before the final check.
			base.InjectConversationEvent("{\"IsNative\":true,\"T\"" +
				":\"2016-08-03T16:12:01.1638176-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"G" +
				"CId\":\"6505\"},\"CId\":{\"CId\":\"6505\",\"DId\":\"5002\"},\"DIds\"" +
				":[{\"DT\":9,\"Id\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT" +
				"\":5,\"Id\":\"5002\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id" +
				"\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"6505\",\"OIP" +
				"\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			// The final check expects fsAgent4 still in TALK after the reverse bridge and the
			// first call's last ET 13, the same state asserted before the second call's ET 6 and
			// bridge events.
			Assert.AreEqual(AgentStates.TALK, this.fsAgent4.GetOverridingState());
		}
	}
}
