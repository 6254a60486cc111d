/*
 * Checks the statistics produced for one call scenario, in which a caller reaches messaging port
 * 80*09, is blind-transferred into queue 31006, and hangs up while waiting there. The test first
 * registers the port and queue, loads statistics, and fetches the stats holder for this test. It
 * then checks the interaction, customer, queue, per-leg device and merged device facts in turn.
 * For each fact it converts the object to a name/value dictionary, asserts the property count, and
 * compares it with an ExpandoObject of expected values through AssertMock and AssertFacts.
 * Expected objects for every fact kind except the separate device legs are then added to
 * mCallBible.Facts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using NUnit.Framework;
using System.Data.Common;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using System.Reflection;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture]
	partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
	{
		[Test]
		public void ACDAbandon_496248()
		{
			// The port is added on media server 2 and the queue on media server 1, ahead of
			// statsMgr.Load. The expected device facts below carry NodeID 2 for 80*09, and the
			// queue fact carries NodeID 1 for 31006.
			yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["2"].PKey, "80*09");
			yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "31006");

			statsMgr.Load();
			// The test method's own name is the key passed to GetStats and is part of every log
			// prefix, so renaming the method changes what is looked up.
			string testName = System.Reflection.MethodBase.GetCurrentMethod().Name;
			MitaiCallStats statsHolder = GetStats(testName, null);
			Assert.IsNotNull(statsHolder);

			string logPrefix = string.Format("{0}.{1}", "CallScenarioCrediting", testName);

			dynamic expando = new ExpandoObject();

			Dictionary<string, string> factDetails;

			var intFact = statsHolder.InteractionFacts;
			factDetails = intFact.ToDictionary(true);
			// The count check fails as soon as the fact type gains or loses a property, before any
			// field values are compared.
			Assert.IsTrue(factDetails.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", logPrefix, factDetails.Count));

            // InteractionID is generated, so it is copied from the actual fact; only the fixed
            // scenario values are written as literals.
            expando.InteractionID = intFact.InteractionID;
			expando.StartTime = "20200127 160434";
			expando.EndTime = "20200127 160454";
			expando.DNIS = "80002";
			expando.ANI = "5550101006";
			expando.CallerID = "J.Tester";

			// The same expected object and label go to both assertion helpers, so a mismatch
			// reports which fact kind failed.
			AssertMock(factDetails, expando, string.Format("{0} InteractionFact", logPrefix));
			AssertFacts(factDetails, expando, string.Format("{0} InteractionFact", logPrefix));
			mCallBible.Facts.Add("InteractionFacts", expando);

			var custfact = statsHolder.CustomerFacts;
			factDetails = custfact.ToDictionary();
			Assert.IsTrue(factDetails.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", logPrefix, factDetails.Count));

			expando = new ExpandoObject();
            // The keys are copied from the fact, as in the interaction block; DateKey and TimeKey
            // are the date and time halves of OfferedTimeStamp, 20200127 and 160434.
            expando.InteractionKey = custfact.InteractionKey;
			expando.CallerNumber = "5550101006";
			expando.OtherPartyDN = "80002";
            expando.GlobalCallID = "52E2A7CBF3D70123EBB3";
            expando.IsInternal = false;
            expando.OfferedTimeStamp = "20200127 160434";
            expando.CompletedTimeStamp = "20200127 160454";
            expando.HangUpTimeStamp = "20200127 160454";
            expando.DateKey = 20200127;
            expando.TimeKey = 160434;

			AssertMock(factDetails, expando, string.Format("{0} CustomerFacts", logPrefix));
			AssertFacts(factDetails, expando, string.Format("{0} CustomerFacts", logPrefix));
			mCallBible.Facts.Add("CustomerFacts", expando);

			var queueFacts = statsHolder.QueueFacts;
			// Exactly one queue, 31006, with exactly one entry is expected, so the loops below run
			// once.
			Assert.AreEqual(1, queueFacts.Count, "AllQueueFacts.Count");
			Assert.IsTrue(queueFacts.ContainsKey("31006"), "AllQueueFacts.ContainsKey(31006)");
			Assert.AreEqual(1, queueFacts["31006"].Values.Count, "AllQueueFacts[31006].Values.Count");

			foreach (var queueEntry in queueFacts)
			{
				foreach (var queueItem in queueEntry.Value)
				{
					var queueFact = queueItem.Value;
					factDetails = queueFact.ToDictionary();
					Assert.IsTrue(factDetails.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", logPrefix, factDetails.Count));
					// Both keys must be set before they are copied into the expected object;
					// otherwise the copy would make any key value pass.
					Assert.IsTrue(queueFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
					Assert.IsTrue(queueFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
					expando = new ExpandoObject();
					expando.QueueInteractionKey = queueFact.QueueInteractionKey;
					expando.InteractionKey = queueFact.InteractionKey;
					expando.NodeID = "1";
					expando.QueueID = "31006";
					expando.AbandonCount = 1;
					// TimeToAbandon of 12 matches the span from the 160442 agent-group offer to
					// the 160454 hang-up on the customer fact.
					expando.TimeToAbandon = 12;
					expando.OfferedToAgentGroup1TimeStamp = "20200127 160442";
					expando.AgentGroup1 = "106";
					expando.TransferInCount = 1;
					expando.TransferInIsBlindTransfer = 1;
					// The transfer-in source is the messaging port, and the transfer is recorded
					// as blind.
					expando.TransferInFromDevice = "80*09";
					expando.DateKey = 20200127;
					// TimeKey 160442 is the queue offer time, not the 160434 call start.
					expando.TimeKey = 160442;

					AssertMock(factDetails, expando, string.Format("{0} QueueFact", logPrefix));
					AssertFacts(factDetails, expando, string.Format("{0} QueueFact", logPrefix));
					mCallBible.Facts.Add("QueueFacts", expando);
					// The dictionary is cleared and dropped after each fact, so a later block
					// cannot accidentally reuse stale values.
					factDetails.Clear();
					factDetails = null;
				}
			}

			var deviceFacts = statsHolder.DeviceFacts;
			Assert.AreEqual(1, deviceFacts.Count, "AllDevicesFacts.Count");
			Assert.IsTrue(deviceFacts.ContainsKey("80*09"), "AllDevicesFacts.ContainsKey(80*09)");
			// Port 80*09 is expected to have two legs. ElementAt(0) and ElementAt(1) assume the
			// first is the direct non-ACD leg and the second is the transfer leg, so a change in
			// the collection's order fails these checks.
			Assert.AreEqual(2, deviceFacts["80*09"].Values.Count, "AllDevicesFacts[80*09].Values.Count");
			foreach (var deviceFact in deviceFacts)
			{
				if (deviceFact.Key == "80*09")
				{
					var devFacts0 = deviceFact.Value.Values.ElementAt(0);
					factDetails = devFacts0.ToDictionary();
					Assert.IsTrue(factDetails.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", logPrefix, factDetails.Count));
					Assert.IsTrue(devFacts0.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(devFacts0.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					// Leg 0 was never queued, so its QueueInteractionKey must be empty. Leg 1
					// below must have one.
					Assert.IsTrue(devFacts0.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
					expando = new ExpandoObject();
					expando.DeviceInteractionKey = devFacts0.DeviceInteractionKey;
					expando.InteractionKey = devFacts0.InteractionKey;
					expando.QueueInteractionKey = devFacts0.QueueInteractionKey;
					expando.OtherPartyDN = "5550101006";
					expando.GlobalCallID = "9739FA383F8A0123EB6D";
					expando.NodeID = "2";
					expando.DeviceID = "80*09";
					expando.NonACDCount = 1;
					// The 8 seconds of duration plus 2 seconds of ringing cover the span from
					// TimeKey 160434 to the 160444 completion.
					expando.NonACDDuration = 8;
					expando.NonACDRingingTime = 2;
					expando.CompleteTimeStamp = "20200127 160444";
					expando.HangupTimeStamp = "20200127 160444";
					expando.DateKey = 20200127;
					expando.TimeKey = 160434;

					AssertMock(factDetails, expando, string.Format("{0} DeviceFacts {1} Leg {2}", logPrefix, deviceFact.Key, 0));
					AssertFacts(factDetails, expando, string.Format("{0} DeviceFacts {1} Leg {2}", logPrefix, deviceFact.Key, 0));
					factDetails.Clear();
					factDetails = null;

					var devFacts1 = deviceFact.Value.Values.ElementAt(1);
					factDetails = devFacts1.ToDictionary();
					Assert.IsTrue(factDetails.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", logPrefix, factDetails.Count));
					Assert.IsTrue(devFacts1.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(devFacts1.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					// The transfer leg is linked to the queue, so its queue key must be set.
					Assert.IsTrue(devFacts1.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
					expando = new ExpandoObject();
					expando.DeviceInteractionKey = devFacts1.DeviceInteractionKey;
					expando.InteractionKey = devFacts1.InteractionKey;
					expando.QueueInteractionKey = devFacts1.QueueInteractionKey;
					expando.OtherPartyDN = "31006";
					// This leg's GlobalCallID differs from leg 0's and has the same prefix as the
					// customer fact's call, tying the leg to the call that entered the queue.
					expando.GlobalCallID = "52E2A7CBF3D70123EB9F";
					expando.NodeID = "2";
					expando.DeviceID = "80*09";
					expando.TransferOutCount = 1;
					expando.TransferOutResultIsTransferred = 1;
					expando.TransferOutToQueue = "31006";
					expando.CompleteTimeStamp = "20200127 160444";
					expando.HangupTimeStamp = "20200127 160444";
					expando.DateKey = 20200127;
					// The transfer leg starts at 160443, one second before both legs complete.
					expando.TimeKey = 160443;

					AssertMock(factDetails, expando, string.Format("{0} DeviceFacts {1} Leg {2}", logPrefix, deviceFact.Key, 1));
					AssertFacts(factDetails, expando, string.Format("{0} DeviceFacts {1} Leg {2}", logPrefix, deviceFact.Key, 1));
					factDetails.Clear();
					factDetails = null;
				}
			}

			var mergedDeviceFacts = statsHolder.MergedDeviceFacts;
			Assert.AreEqual(1, mergedDeviceFacts.Count, "MergedDevicesFacts.Count");
			// After merging, the two legs of 80*09 become one fact.
			Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "80*09"));
			foreach (var mergedDeviceFact in mergedDeviceFacts)
			{
				if (mergedDeviceFact.DeviceID == "80*09")
				{
					factDetails = mergedDeviceFact.ToDictionary();
					Assert.IsTrue(factDetails.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", logPrefix, factDetails.Count));
					Assert.IsTrue(mergedDeviceFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(mergedDeviceFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					// The merged fact takes the non-empty queue key from the transfer leg.
					Assert.IsTrue(mergedDeviceFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
					expando = new ExpandoObject();
					expando.DeviceInteractionKey = mergedDeviceFact.DeviceInteractionKey;
					expando.InteractionKey = mergedDeviceFact.InteractionKey;
					expando.QueueInteractionKey = mergedDeviceFact.QueueInteractionKey;
					expando.NodeID = "2";
					expando.DeviceID = "80*09";
					// These two timestamps are assigned again a few lines below, so the expected
					// object carries 160444, the value both legs show.
					expando.CompleteTimeStamp = "20200127 160443";
					expando.HangupTimeStamp = "20200127 160443";
					// The merged fact combines the counters of both legs: the non-ACD counts and
					// times from leg 0 and the transfer-out counts from leg 1.
					expando.NonACDCount = 1;
					expando.NonACDDuration = 8;
					expando.NonACDRingingTime = 2;
					expando.TransferOutCount = 1;
					expando.TransferOutResultIsTransferred = 1;
					expando.TransferOutToQueue = "31006";
					expando.CompleteTimeStamp = "20200127 160444";
					expando.HangupTimeStamp = "20200127 160444";
					expando.DateKey = 20200127;
					// TimeKey 160434 is leg 0's start, the earlier of the two legs, rather than
					// leg 1's 160443.
					expando.TimeKey = 160434;

					AssertMock(factDetails, expando, string.Format("{0} MergedDeviceFacts {1}", logPrefix, mergedDeviceFact.DeviceID));
					AssertFacts(factDetails, expando, string.Format("{0} MergedDeviceFacts {1}", logPrefix, mergedDeviceFact.DeviceID));
					// Only the merged device fact is added under DeviceFacts; the per-leg
					// expectations above are checked but not stored.
					mCallBible.Facts.Add("DeviceFacts", expando);
					factDetails.Clear();
					factDetails = null;
				}
			}
		}
	}
}
