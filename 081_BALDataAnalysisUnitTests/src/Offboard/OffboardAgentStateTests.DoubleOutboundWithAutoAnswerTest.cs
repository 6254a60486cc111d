/*
 * Replays a fixed sequence of serialized conversation events for one node and then checks the
 * resulting state of two of the three configured agents. The test binds three agent objects to
 * extensions and feeds every event, as a JSON string, through InjectConversationEvent with the
 * same node value. The events fall under three call ids that share one global call id in their CLD
 * block. Between them come IsNative events with short numeric ids, bridge events that pair call
 * ids, and runs of call-detail metadata. The injection order is the scenario itself, so the final
 * assertions depend on every event and on where it sits.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common;
using jaltaRen.UnitTests.Common;


namespace BAL.DataAnalysis.UnitTests.Offboard
{
	[TestFixture]
	public partial class OffboardAgentStateTests : OffboardTesterBase
	{
		/// <summary>
		/// NUnit runs this as a single test with no parameters; everything it checks is built up by
		/// the calls inside it, in order.
		/// </summary>
		[Test]
		public void DoubleOutboundWithAutoAnswerTest()
		{
			// Sets up node 2, the same value passed as the second argument of every
			// InjectConversationEvent call below, so all events are delivered against this node.
			// The address given here is the one that appears as the host part of the sip: device
			// ids and as OIP in the events; the empty string and two zeros are passed as they
			// stand.
			UseNodeAs(2, "10.47.32.159", "", 0, 0);

			// Binds fsAgent1 to extension 4005, passing the same string for both parameters. 4005
			// is the DId of the first call id's events, and it stays on that call id through both
			// bridge events, so the first pair of assertions concerns this agent.
			UseAgentAs(fsAgent1, "4005", "4005");
			// Binds fsAgent2 to 4000, which is the DT 5 entry of the second call id (7865b561…)
			// and the BridgeBId side of the first bridge event.
			UseAgentAs(fsAgent2, "4000", "4000");
			// Binds fsAgent3 to 3012, the DT 5 entry of the third call id (1f5617ae…) and the
			// BridgeBId side of the second bridge event. No assertion at the end reads fsAgent3.
			UseAgentAs(fsAgent3, "3012", "3012");

			// Each agent gets a pair of events that share the same T. First comes an ET 22 event
			// naming the agent's sip: device in CId.DId. Then an ET 28 event repeats that device
			// as a DT 3 entry and adds a GRP list. None of them carries a call id: GCId, CId and
			// FSCId are all empty strings, and Cause is 120.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:18:01.0806995Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4005@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}",
				2);

			// GRP lists two group ids for 4005. The 4000 event below lists only the first of them,
			// and the 3012 event lists both, so 4005 and 3012 have identical GRP lists while 4000
			// shares just one entry.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:18:01.0806995Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4005@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:4005@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"f50e0e85-52a4-419b-909e-e8486227c034\",\"ba14b3b6-b35e-445e-a635-031b6700087d\"]}",
				2);

			// Same ET 22 / ET 28 pair for 4000, with a later T than the 4005 pair.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:18:11.3626995Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}",
				2);

			// Only one GRP entry here, the first id from the 4005 list.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:18:11.3626995Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:4000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"f50e0e85-52a4-419b-909e-e8486227c034\"]}",
				2);

			// Same pair for 3012, the latest of the three setup pairs.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:18:31.1736995Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3012@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}",
				2);

			// This GRP list matches the 4005 list exactly.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:18:31.1736995Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3012@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:3012@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"f50e0e85-52a4-419b-909e-e8486227c034\",\"ba14b3b6-b35e-445e-a635-031b6700087d\"]}",
				2);

			// First event tied to a call: GCId and CId.CId are both the 144a3409… id, and CId.DId
			// is still the sip: form of 4005. DIds adds a DT 8 entry with the plain Id 4000 whose
			// CLID and DeviceCallid both equal that call id. Cause is 64, where the setup events
			// used 120.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:18:59.4986995Z\",\"ET\":9,\"Cause\":64,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"sip:4005@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:4005@10.47.32.159\",\"CLID\":\"\"},{\"DT\":8,\"Id\":\"4000\",\"CLID\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DeviceCallid\":\"144a3409-5d84-4755-a1fa-0bae249da704\"}],\"FSCId\":\"\",\"SS\":3}",
				2);

			// ET 21 under the first call id, now with the plain extension 4005 as DId instead of
			// the sip: form. All four DIds entries (DT 4, 5, 15 and 9) have Id 4005, and DS is 1.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:01.96\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"4005\"},\"DIds\":[{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"Dana Rivers(4000)\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},{\"DT\":15,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
				2);

			// First IsNative event. Its GCId, CId and FSCId are the short numeric 844 rather than
			// a GUID, and its T carries a -04:00 offset. Converted, 22:19:02.0922 at -04:00 is
			// 02:19:02.0922Z, which falls between the ET 21 event before it (02:19:01.96) and the
			// ET 6 event after it (02:19:02.441). DIds put 4005 under DT 5 and DT 3 and put 4000
			// under DT 4.
			InjectConversationEvent(
				"{\"IsNative\":true,\"T\":\"2016-08-09T22:19:02.0922047-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"844\"},\"CId\":{\"CId\":\"844\",\"DId\":\"4005\"},\"DIds\":[{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"844\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
				2);

			// ET 6 for the first call id with DS 16. All three DIds entries (DT 5, 4 and 15) are
			// 4005, and each carries the first call id as DeviceCallid.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.441\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"4005\"},\"DIds\":[{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Chris Lake\",\"DeviceCallid\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},{\"DT\":15,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"144a3409-5d84-4755-a1fa-0bae249da704\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
				2);

			// Event under the first call id with DS 5 and a ConferenceID key that is present but
			// empty. 4000 now holds the DT 5 entry, while 4005 keeps DT 4, DT 15 and DT 9.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.461\",\"Cause\":77,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"4005\"},\"DIds\":[{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"Chris Lake\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Dana Rivers(4000)\",\"DeviceCallid\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},{\"DT\":15,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"Dana Rivers(4000)\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
				2);

			// IsNative ET 6 companion to the 844 event above. Its -04:00 time converts to
			// 02:19:02.4966Z, just after the GUID-id ET 6 event at 02:19:02.441. Here DT 9 and DT
			// 5 are 4005 and DT 4 is 4000.
			InjectConversationEvent(
				"{\"IsNative\":true,\"T\":\"2016-08-09T22:19:02.4965624-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"844\"},\"CId\":{\"CId\":\"844\",\"DId\":\"4005\"},\"DIds\":[{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"844\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
				2);

			// Starts a run of ET 36 events with Cause 80. Each carries one MI item of CTSt
			// CallDetail whose CT is a small UTF-16-declared XML document holding a single
			// element. GCId, CId.CId, CId.DId and the single DT 3 DIds entry all equal the first
			// call id. Many of the elements in the run are empty, as this one is.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6816881Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUriEmbedded />\"}],\"SS\":3}",
				2);

			// Another empty element; the escaped quotes in CT must survive both the C# literal and
			// the JSON string before the XML declaration is readable.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6816881Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HistoryUrl />\"}],\"SS\":3}",
				2);

			// PhoneNumber carries 4005, the extension bound to fsAgent1. Later items in this run
			// set PFANI and ANI to 4005 and set PFDNIS and DNIS to 4000.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6816881Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>4005</PhoneNumber>\"}],\"SS\":3}",
				2);

			// TicketId repeats the call id itself, as GlobalCallId does further down the run.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6826882Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>144a3409-5d84-4755-a1fa-0bae249da704</TicketId>\"}],\"SS\":3}",
				2);

			// Empty PortDN element; its T is 02:19:02.6826882Z, shared with the TicketId item just
			// before it.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6826882Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PortDN />\"}],\"SS\":3}",
				2);

			// Empty OutboundCallType element.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6836899Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><OutboundCallType />\"}],\"SS\":3}",
				2);

			// GlobalCallId equals the GCId and CId of this same event, the first call id.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6836899Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>144a3409-5d84-4755-a1fa-0bae249da704</GlobalCallId>\"}],\"SS\":3}",
				2);

			// Empty Redirect element, sharing its T with the two items before it.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6836899Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Redirect />\"}],\"SS\":3}",
				2);

			// Empty MobilePhoneNumber element.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6886935Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><MobilePhoneNumber />\"}],\"SS\":3}",
				2);

			// Empty Email element at the same T as the previous item.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6886935Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Email />\"}],\"SS\":3}",
				2);

			// PFANI carries 4005; the next item sends ANI with the same value.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6896928Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>4005</PFANI>\"}],\"SS\":3}",
				2);

			// ANI carries 4005, matching PFANI and the PhoneNumber sent earlier in this run.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6896928Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>4005</ANI>\"}],\"SS\":3}",
				2);

			// Empty TargetUri, which is distinct from the TargetUriEmbedded element that opened
			// the run.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6896928Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUri />\"}],\"SS\":3}",
				2);

			// Empty PreviewUrl element.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6896928Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PreviewUrl />\"}],\"SS\":3}",
				2);

			// PFDNIS carries 4000, the extension bound to fsAgent2; DNIS repeats it next.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6906937Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>4000</PFDNIS>\"}],\"SS\":3}",
				2);

			// DNIS carries 4000, matching PFDNIS.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6906937Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>4000</DNIS>\"}],\"SS\":3}",
				2);

			// Empty ScreenPopOnRinging element.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.691695Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ScreenPopOnRinging />\"}],\"SS\":3}",
				2);

			// PFCALLERNAME and the CallerName item after it carry the same text. That text also
			// shows up as the DT 4 CLID on the second and third call ids' ET 21 events.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.691695Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Sam Field 4005</PFCALLERNAME>\"}],\"SS\":3}",
				2);

			// CallerName, identical to PFCALLERNAME above.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.691695Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Sam Field 4005</CallerName>\"}],\"SS\":3}",
				2);

			// Empty CallbackTimeReceived element.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6926951Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackTimeReceived />\"}],\"SS\":3}",
				2);

			// Empty HuntGroup element, at the same T as the items around it.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6926951Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HuntGroup />\"}],\"SS\":3}",
				2);

			// Empty CallbackPreferredDateTime element.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6926951Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackPreferredDateTime />\"}],\"SS\":3}",
				2);

			// Empty SecondaryGlobalCallId element.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6926951Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><SecondaryGlobalCallId />\"}],\"SS\":3}",
				2);

			// Last item of the first call id's metadata run. Across the run T rises from
			// 02:19:02.6816881Z to 02:19:02.6936959Z, and several items share a T, so only the
			// injection order separates them.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.6936959Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"DIds\":[{\"DT\":3,\"Id\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PrimaryGlobalCallId />\"}],\"SS\":3}",
				2);

			// ET 21 that opens a second call id (7865b561…) in CId.CId while CLD.GCId stays the
			// first call id, so both ids sit under one global id. DT 5 is 4000, with the new id as
			// DeviceCallid. DT 9 is also 4000 but carries the first call id. DS is 1, as on the
			// first ET 21.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:02.901\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\",\"DId\":\"4005\"},\"DIds\":[{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"Sam Field 4005\",\"DeviceCallid\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\"},{\"DT\":15,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"144a3409-5d84-4755-a1fa-0bae249da704\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
				2);

			// ET 10 on the second call id with DS 3. DT 15, which was 4005 in the previous event,
			// now names 4000, and DT 5 and DT 9 carry a caller-id text instead of the placeholder
			// CLID.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:03\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\",\"DId\":\"4005\"},\"DIds\":[{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"Sam Field 4005\",\"DeviceCallid\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Robin Hale 4000\",\"DeviceCallid\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\"},{\"DT\":15,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4000\",\"CLID\":\"Robin Hale 4000\",\"DeviceCallid\":\"144a3409-5d84-4755-a1fa-0bae249da704\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
				2);

			// IsNative ET 4 with id 845. It puts 4000 under DT 5 and DT 3 and 4005 under DT 4, the
			// mirror of the 844 event. Its T converts to 02:19:03.1020Z, just after the ET 10
			// event at 02:19:03.
			InjectConversationEvent(
				"{\"IsNative\":true,\"T\":\"2016-08-09T22:19:03.1019776-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"845\"},\"CId\":{\"CId\":\"845\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"845\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
				2);

			// Call-detail run for the second call id. Here GCId equals the second id itself, not
			// the first call id that CLD.GCId carried on the ET 21 and ET 10 events. Only
			// GlobalCallId, TicketId, PFCALLERNAME and CallerName are sent for this leg.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:03.180032Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\"},\"CId\":{\"CId\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\",\"DId\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\"},\"DIds\":[{\"DT\":3,\"Id\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>7865b561-d28c-4aae-987c-82b3636f4c3b</GlobalCallId>\"}],\"SS\":3}",
				2);

			// TicketId equal to the second call id, as with the first leg's run.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:03.1810308Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\"},\"CId\":{\"CId\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\",\"DId\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\"},\"DIds\":[{\"DT\":3,\"Id\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>7865b561-d28c-4aae-987c-82b3636f4c3b</TicketId>\"}],\"SS\":3}",
				2);

			// Same caller-name text as in the first leg's run, under the second call id.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:03.1810308Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\"},\"CId\":{\"CId\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\",\"DId\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\"},\"DIds\":[{\"DT\":3,\"Id\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Sam Field 4005</PFCALLERNAME>\"}],\"SS\":3}",
				2);

			// CallerName closes the second leg's shorter metadata run.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:03.1810308Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\"},\"CId\":{\"CId\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\",\"DId\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\"},\"DIds\":[{\"DT\":3,\"Id\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Sam Field 4005</CallerName>\"}],\"SS\":3}",
				2);

			// ET 6 back under the first call id, but with 4000 as DId and DS 16. The DT 5 entry
			// for 4000 carries the second id as DeviceCallid, while DT 4 and DT 15 (4005) carry
			// the first.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:04.021\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Robin Hale 4000\",\"DeviceCallid\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\"},{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"Chris Lake\",\"DeviceCallid\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},{\"DT\":15,\"Id\":\"4005\",\"CLID\":\"Chris Lake\",\"DeviceCallid\":\"144a3409-5d84-4755-a1fa-0bae249da704\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
				2);

			// ET 46 with BridgeAId set to the first call id and BridgeBId set to the second, and
			// DS 15. Compared with earlier events, the DeviceCallid values are swapped: DT 4 and
			// DT 9 (4005) now hold the second id, and DT 5 (4000) holds the first.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:04.041\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"4005\"},\"DIds\":[{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"Chris Lake\",\"DeviceCallid\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Robin Hale 4000\",\"DeviceCallid\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},{\"DT\":15,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"Robin Hale 4000\",\"DeviceCallid\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\"}],\"DS\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"BridgeBId\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
				2);

			// Closing IsNative ET 6 for 845. Its T converts to 02:19:04.1117Z, after the bridge
			// event at 02:19:04.041.
			InjectConversationEvent(
				"{\"IsNative\":true,\"T\":\"2016-08-09T22:19:04.11167-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"845\"},\"CId\":{\"CId\":\"845\",\"DId\":\"4000\"},\"DIds\":[{\"DT\":9,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"845\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
				2);

			// ET 47 with the same two bridge ids and DS 14. Here DT 15 and DT 9 name the literal
			// device Id park instead of an extension. It shares its T, 02:19:12.16, with the next
			// event, so only the injection order separates them.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:12.16\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"4005\"},\"DIds\":[{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"Chris Lake\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Robin Hale 4000\",\"DeviceCallid\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},{\"DT\":15,\"Id\":\"park\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"park\",\"CLID\":\"Robin Hale 4000\",\"DeviceCallid\":\"\"}],\"DS\":14,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"BridgeBId\":\"7865b561-d28c-4aae-987c-82b3636f4c3b\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
				2);

			// ET 8 at the same T with DS 6. DT 15 and DT 9 return to 4005, DT 5 still names 4000,
			// and ConferenceID is present but empty.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:12.16\",\"ET\":8,\"Cause\":120,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"4005\"},\"DIds\":[{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"Chris Lake\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"4000\",\"CLID\":\"Robin Hale 4000\",\"DeviceCallid\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},{\"DT\":15,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"Robin Hale 4000\",\"DeviceCallid\":\"\"}],\"DS\":6,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
				2);

			// ET 21 that opens a third call id (1f5617ae…) under the same first GCId, with 3012 in
			// DT 5 and DT 9 and DS 1. No ET 10 event follows for this leg; the next event is an ET
			// 6.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:12.68\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\",\"DId\":\"4005\"},\"DIds\":[{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"Sam Field 4005\",\"DeviceCallid\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},{\"DT\":5,\"Id\":\"3012\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\"},{\"DT\":15,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3012\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"144a3409-5d84-4755-a1fa-0bae249da704\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
				2);

			// ET 6 with 3012 as DId and DS 16. The DT 5 CLID contains apostrophes and an
			// ampersand, characters that are special in XML and HTML, so this text also passes
			// through whatever handling the CLID receives.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:12.9\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"3012\"},\"DIds\":[{\"DT\":5,\"Id\":\"3012\",\"CLID\":\"R'obin E& H'ale\",\"DeviceCallid\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\"},{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"Chris Lake\",\"DeviceCallid\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},{\"DT\":15,\"Id\":\"4005\",\"CLID\":\"Chris Lake\",\"DeviceCallid\":\"144a3409-5d84-4755-a1fa-0bae249da704\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
				2);

			// Second ET 46. BridgeAId is again the first call id and BridgeBId is now the third,
			// so the first call id appears in two bridge events, once with each later leg. DS is
			// 15, as in the first bridge event.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:12.92\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},\"CId\":{\"CId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"DId\":\"4005\"},\"DIds\":[{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"Chris Lake\",\"DeviceCallid\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\"},{\"DT\":5,\"Id\":\"3012\",\"CLID\":\"R'obin E& H'ale\",\"DeviceCallid\":\"144a3409-5d84-4755-a1fa-0bae249da704\"},{\"DT\":15,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"R'obin E& H'ale\",\"DeviceCallid\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\"}],\"DS\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"144a3409-5d84-4755-a1fa-0bae249da704\",\"BridgeBId\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
				2);

			// IsNative ET 4 for id 846, with 3012 under DT 5 and DT 3 and 4005 under DT 4. Its T
			// converts to 02:19:12.7942Z, earlier than the two events injected just before it
			// (02:19:12.9 and 02:19:12.92). The list is therefore not strictly in T order, and the
			// expected results hold for this exact order.
			InjectConversationEvent(
				"{\"IsNative\":true,\"T\":\"2016-08-09T22:19:12.7941801-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"846\"},\"CId\":{\"CId\":\"846\",\"DId\":\"3012\"},\"DIds\":[{\"DT\":5,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"846\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
				2);

			// Call-detail run for the third call id, which sends the same four elements as the
			// second leg's run.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:12.963324Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\"},\"CId\":{\"CId\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\",\"DId\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\"},\"DIds\":[{\"DT\":3,\"Id\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>1f5617ae-605a-4f3d-b341-3a26a5cab211</GlobalCallId>\"}],\"SS\":3}",
				2);

			// TicketId equal to the third call id.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:12.963324Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\"},\"CId\":{\"CId\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\",\"DId\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\"},\"DIds\":[{\"DT\":3,\"Id\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>1f5617ae-605a-4f3d-b341-3a26a5cab211</TicketId>\"}],\"SS\":3}",
				2);

			// Caller-name text matches the earlier legs and is sent twice, under PFCALLERNAME and
			// CallerName.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:12.9643253Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\"},\"CId\":{\"CId\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\",\"DId\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\"},\"DIds\":[{\"DT\":3,\"Id\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Sam Field 4005</PFCALLERNAME>\"}],\"SS\":3}",
				2);

			// Last metadata item before the final native event.
			InjectConversationEvent(
				"{\"T\":\"2016-08-10T02:19:12.9643253Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\"},\"CId\":{\"CId\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\",\"DId\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\"},\"DIds\":[{\"DT\":3,\"Id\":\"1f5617ae-605a-4f3d-b341-3a26a5cab211\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Sam Field 4005</CallerName>\"}],\"SS\":3}",
				2);

			// Final IsNative ET 6 for 846, at 02:19:13.1054Z. Because it is the last event, the
			// assertions read state after the second bridge event and its native events.
			InjectConversationEvent(
				"{\"IsNative\":true,\"T\":\"2016-08-09T22:19:13.1054216-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"846\"},\"CId\":{\"CId\":\"846\",\"DId\":\"3012\"},\"DIds\":[{\"DT\":9,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3012\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"846\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
				2);

			// After both bridge events, the 4005 agent is expected to be InCall, as read through
			// GetOverridingState.
			NUnit.Framework.Assert.AreEqual(AgentStates.InCall, fsAgent1.GetOverridingState());
			// Two inbox items are expected for 4005, one more than for 4000. Adding, removing or
			// reordering any call event above can change these counts.
			NUnit.Framework.Assert.AreEqual(2, fsAgent1.Inbox.Items.Count);
			// The 4000 agent, whose call id was the BridgeBId of the first bridge event and which
			// was followed by the park and ET 8 events, is expected to be Ready at the end.
			NUnit.Framework.Assert.AreEqual(AgentStates.Ready, fsAgent2.GetOverridingState());
			// One inbox item is expected for 4000; fsAgent3 is bound but is not checked.
			NUnit.Framework.Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);
		}
	}
}
