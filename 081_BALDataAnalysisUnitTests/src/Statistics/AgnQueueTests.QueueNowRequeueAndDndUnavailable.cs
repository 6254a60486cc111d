/*
 * Replays recorded JSON call events and checks the queue and agent statistics they produce. Each
 * test passes the events one at a time to InjectConversationEvent, and fsAgent1 and fsQueue1 build
 * up state as each is applied, so the order of the calls is the order of processing. Asserts
 * between batches check intermediate values: the agent's overriding state, the live waiting count
 * QueueNow.CW, and counters in QueueTotals. One test follows a call that waits in the queue, is
 * offered to the agent and ends up counted as requeued. The other follows a call to a closed queue
 * and shows when it is counted as unavailable.
 */
using Csla;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using System.Collections.Generic;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
	[TestFixture]
	public partial class AgnQueueTests : OffboardTesterBase
	{
		/// <summary>
		/// Follows one conversation from entering the queue, through an offer to the agent, back to
		/// waiting. It checks that the requeue is counted in QueueTotals.RequeueCount and that the
		/// call is waiting again.
		/// </summary>
		[Test]
		public void QueueNowRequeueCallsPeg()
		{
			// The first two events carry empty conversation ids and set the starting state. The
			// asserts right after them show the agent is busy and nothing is waiting before the
			// queued call arrives.
			InjectConversationEvent("{\"T\":\"2016-08-05T19:20:27.933\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);
			// This event lists the agent's SIP device in DIds and adds a GRP entry. It is the last
			// setup step before the baseline asserts.
			InjectConversationEvent("{\"T\":\"2016-08-05T19:20:27.933\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"b1f9be6f-7f82-4be4-b862-ced4ece7a4f9\"]}", 2);

			// The baseline must hold, or a later CW of 1 could come from setup rather than from
			// the queued call.
			Assert.AreEqual(((Agent)fsAgent1).GetOverridingState(), AgentStates.AgnBusy);
			// CW starts at 0, so each later change to it comes from the conversation injected
			// below.
			Assert.AreEqual(((Queue)fsQueue1).QueueNow.CW, 0);

			// Queue now, make agent busy
			InjectConversationEvent("{\"T\":\"2016-08-05T19:22:27.933\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":4,\"Id\":\"6201\",\"CLID\":\"Alex Sample\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},{\"DT\":15,\"Id\":\"6201\",\"CLID\":\"\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);

			// This event has the same T value as the one before it. Only the order of the two
			// calls decides which is processed first, so they must stay in this order.
			InjectConversationEvent("{\"T\":\"2016-08-05T19:22:27.933\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":5,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},{\"DT\":4,\"Id\":\"6201\",\"CLID\":\"Alex Sample\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},{\"DT\":15,\"Id\":\"6201\",\"CLID\":\"\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"}],\"DS\":16,\"CD\":1,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

			// From here on the T values mix forms with and without a trailing Z. The test still
			// relies only on the order in which the events are injected.
			InjectConversationEvent("{\"T\":\"2016-08-05T19:22:28.184Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":3,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);

			// The conversation id stays the same, but DId changes to 20000, the device the
			// following events use for the queue.
			InjectConversationEvent("{\"T\":\"2016-08-05T19:22:32.514\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"6201\",\"CLID\":\"Alex Sample\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},{\"DT\":15,\"Id\":\"6201\",\"CLID\":\"\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);

			InjectConversationEvent("{\"T\":\"2016-08-05T19:22:32.765Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":3,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);

			// This is the first event in the sequence to set IsACD true.
			InjectConversationEvent("{\"T\":\"2016-08-05T19:22:38.514\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"6201\",\"CLID\":\"Alex Sample\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},{\"DT\":15,\"Id\":\"6201\",\"CLID\":\"\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);

			// The CW assert below shows this is the step at which the call counts as waiting. It
			// is also the first event whose FSCId matches the conversation's GCId.
			InjectConversationEvent("{\"T\":\"2016-08-05T19:22:38.782Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"SS\":3}", 2);

			// The agent stays busy while the call waits. Waiting is tracked on the queue, not
			// through the agent's state.
			Assert.AreEqual(((Agent)fsAgent1).GetOverridingState(), AgentStates.AgnBusy);
			// One call is waiting, so CW is 1.
			Assert.AreEqual(((Queue)fsQueue1).QueueNow.CW, 1);

			// This event and the next one take the call out of the waiting count. The assert after
			// them checks CW is back to 0 while the agent stays busy.
			InjectConversationEvent("{\"T\":\"2016-08-05T19:22:39.032Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":9,\"Id\":\"90\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"6201\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"SS\":3}", 2);

			InjectConversationEvent("{\"T\":\"2016-08-05T19:22:39.283Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"1\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"SS\":3}", 2);

			// The agent is still busy because this conversation has not yet reached the agent's
			// device.
			Assert.AreEqual(((Agent)fsAgent1).GetOverridingState(), AgentStates.AgnBusy);
			Assert.AreEqual(((Queue)fsQueue1).QueueNow.CW, 0);

			// This starts a second conversation id. Its GCId and the DeviceCallid values in DIds
			// still point back to the first call, which ties the offer to the queued call.
			InjectConversationEvent("{\"T\":\"2016-08-05T19:22:39.375\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"d5b53217-ea6d-40d3-9293-13b395a4239c\",\"DId\":\"6201\"},\"DIds\":[{\"DT\":4,\"Id\":\"6201\",\"CLID\":\"Alex Sample\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"d5b53217-ea6d-40d3-9293-13b395a4239c\"},{\"DT\":15,\"Id\":\"6201\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);

			// The offer has reached the agent and changed its state, which the ringing assert
			// below checks.
			InjectConversationEvent("{\"T\":\"2016-08-05T19:22:39.513\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"d5b53217-ea6d-40d3-9293-13b395a4239c\",\"DId\":\"6201\"},\"DIds\":[{\"DT\":4,\"Id\":\"6201\",\"CLID\":\"Alex Sample\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Alex 01\",\"DeviceCallid\":\"d5b53217-ea6d-40d3-9293-13b395a4239c\"},{\"DT\":15,\"Id\":\"6201\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Alex 01\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);

			// CW stays 0 while the call rings at the agent, so an offered call no longer counts as
			// waiting.
			Assert.AreEqual(((Agent)fsAgent1).GetOverridingState(), AgentStates.AgnRinging);
			Assert.AreEqual(((Queue)fsQueue1).QueueNow.CW, 0);

			// Agent just finished queue now requeues
			InjectConversationEvent("{\"T\":\"2016-08-05T19:23:09.121Z\",\"ET\":12,\"Cause\":97,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"SS\":3}", 2);

			// This event comes about thirty seconds after the offer by its T value, and has the
			// same T as the event before it. It lists the agent's SIP device next to the queue
			// device 20000, and the asserts below read it as the offer ending without an answer.
			InjectConversationEvent("{\"T\":\"2016-08-05T19:23:09.121Z\",\"ET\":1,\"Cause\":100,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"UD\":\"0\",\"SS\":3}", 2);

			// After the failed offer the agent's overriding state is disconnected, not busy or
			// ringing.
			Assert.AreEqual(((Agent)fsAgent1).GetOverridingState(), AgentStates.AgnDisconnected);
			// MKBCode is still set as a Device after the disconnect, with its ID reset to "-1"
			// rather than left pointing at the call's device.
			Assert.AreEqual(((Device)((Agent)fsAgent1).MKBCode).ID, "-1");
			// The call returning to the queue is counted once. A second count would mean the same
			// requeue was recorded twice across the two final events.
			Assert.AreEqual(((Queue)fsQueue1).QueueTotals.RequeueCount, 1);

			// CW goes back to 1 because the requeued call waits in the queue again.
			Assert.AreEqual(((Queue)fsQueue1).QueueNow.CW, 1);
		}

		/// <summary>
		/// Checks that a call reaching a closed queue is not counted as unavailable while it waits
		/// or when it leaves. It is counted only when a later event arrives.
		/// </summary>
		[Test]
		public void AcdCallToQueueSetToDndPegsUnavailable()
		{
			((Queue)fsQueue1).ShortAbdn = 240;
			// ShortAbdn is set before any event is injected, so it is in effect for every event
			// below. These two setup events are the same as in the first test.
			InjectConversationEvent("{\"T\":\"2016-08-05T19:20:27.933\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}", 2);

			InjectConversationEvent("{\"T\":\"2016-08-05T19:20:27.933\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"b1f9be6f-7f82-4be4-b862-ced4ece7a4f9\"]}", 2);

			// NumberUnavailable starts at 0, so nothing is counted as unavailable before the queue
			// closes.
			Assert.AreEqual(((Queue)fsQueue1).QueueNow.CW, 0);
			Assert.AreEqual(((Queue)fsQueue1).QueueNow.NumberUnavailable, 0);

			// The IsClosed assert below shows that this event closes the queue. Its DIds name the
			// queue device 20000 together with another id.
			InjectConversationEvent("{\"T\":\"2016-08-05T19:21:27.933\",\"ET\":31,\"Cause\":41,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"usr1\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}", 2);

			// Closing the queue does not change the waiting count and counts nothing as
			// unavailable.
			Assert.AreEqual(((Queue)fsQueue1).QueueNow.CW, 0);
			Assert.AreEqual(((Queue)fsQueue1).QueueNow.IsClosed, true);
			Assert.AreEqual(((Queue)fsQueue1).QueueTotals.TotalUnavailable, 0);
			// This replays the same queued-call events as the first test, now with the queue
			// closed.
			InjectConversationEvent("{\"T\":\"2016-08-05T19:22:27.933\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":4,\"Id\":\"6201\",\"CLID\":\"Alex Sample\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},{\"DT\":15,\"Id\":\"6201\",\"CLID\":\"\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);
			InjectConversationEvent("{\"T\":\"2016-08-05T19:22:27.933\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":5,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},{\"DT\":4,\"Id\":\"6201\",\"CLID\":\"Alex Sample\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},{\"DT\":15,\"Id\":\"6201\",\"CLID\":\"\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"}],\"DS\":16,\"CD\":1,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
			InjectConversationEvent("{\"T\":\"2016-08-05T19:22:28.184Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":3,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
			InjectConversationEvent("{\"T\":\"2016-08-05T19:22:32.514\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"6201\",\"CLID\":\"Alex Sample\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},{\"DT\":15,\"Id\":\"6201\",\"CLID\":\"\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);
			InjectConversationEvent("{\"T\":\"2016-08-05T19:22:32.765Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"DId\":\"1007\"},\"DIds\":[{\"DT\":3,\"Id\":\"1007\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
			InjectConversationEvent("{\"T\":\"2016-08-05T19:22:38.514\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"6201\",\"CLID\":\"Alex Sample\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},{\"DT\":15,\"Id\":\"6201\",\"CLID\":\"\",\"DeviceCallid\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.24.34\"}", 2);
			InjectConversationEvent("{\"T\":\"2016-08-05T19:22:38.782Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"SS\":3}", 2);

			// The call still counts as waiting even though the queue is closed.
			Assert.AreEqual(((Queue)fsQueue1).QueueNow.CW, 1);
			Assert.AreEqual(((Queue)fsQueue1).QueueNow.IsClosed, true);
			// Waiting in a closed queue does not count the call as unavailable.
			Assert.AreEqual(((Queue)fsQueue1).QueueTotals.TotalUnavailable, 0);

			// This ends the call about three minutes after it started waiting by its T values. CW
			// drops to 0, but TotalUnavailable stays 0, so nothing is counted when the call
			// leaves.
			InjectConversationEvent("{\"T\":\"2016-08-05T19:25:38.782Z\",\"ET\":3,\"Cause\":18,\"CLD\":{\"GCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\"},\"CId\":{\"CId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"87c7a5cd-1a62-4a11-aa45-8c2cde69eb5d\",\"SS\":3}", 2);
			Assert.AreEqual(((Queue)fsQueue1).QueueNow.CW, 0);
			Assert.AreEqual(((Queue)fsQueue1).QueueNow.IsClosed, true);
			Assert.AreEqual(((Queue)fsQueue1).QueueTotals.TotalUnavailable, 0);

			// This event carries only a T and an SS field, two minutes after the call ended. It is
			// the step that makes the unavailable count change.
			InjectConversationEvent("{\"T\":\"2016-08-05T19:27:38.782Z\",\"ET\":37,\"SS\":3}", 2);

			// The unavailable call is counted only once this later event has been processed.
			Assert.AreEqual(((Queue)fsQueue1).QueueTotals.TotalUnavailable, 1);
		}
	}
}
