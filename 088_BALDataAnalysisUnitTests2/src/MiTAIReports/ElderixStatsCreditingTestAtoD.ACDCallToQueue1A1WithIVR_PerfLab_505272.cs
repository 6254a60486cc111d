/*
 * Sets up a scenario with one agent (65277), one queue (88718) on media server "1" and one
 * messaging port (53015), reloads the device manager, and then checks the call statistics that
 * GetStats returns for this test. Each fact group is checked the same way: interaction, customer,
 * per-queue, per-device legs and merged per-device. Each group is flattened with ToDictionary, its
 * property count is pinned, and it is compared by AssertMock and AssertFacts against an
 * ExpandoObject of expected values. GUID keys are first asserted non-empty and then copied from
 * the actual fact, so they match by construction. Expectations for the interaction, customer and
 * queue facts and for both merged devices are stored in mCallBible.Facts under fixed names.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;
using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using MiTAIFacts = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture]
	internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
	{
		#region ACDCallToQueue1AB1WithIVR

		[Test]
		public void ACDCallToQueue1A1WithIVR_PerfLab_505272()
		{
			// Set before any setup or stats retrieval, so the flag is already in effect when
			// GetStats runs.
			Global.SortDataAnalyticsEvents = true;
			// Agent extension 65277 is the device key checked later in DeviceFacts and
			// MergedDeviceFacts.
			yf.AddAgent(Global.YoursiteDS, 65277, true, true, "1");
			// Queue 88718 must match the single QueueFacts key and the TransferOutToQueue value
			// expected on device 53015.
			yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P518", "88718");
			// Port 53015 is added under the same media server's PKey, and the device manager is
			// reloaded right after so that the new agent, queue and port are known before stats
			// are built.
			yf.AddMessagingPort(Global.YoursiteDS, ((Device)mMediaservers["1"]).PKey, "53015");
			((DeviceMgr)statsMgr).Load();

			dynamic expect = new ExpandoObject();
			// The test's own method name is passed to GetStats and built into testIdent, so
			// renaming the method changes the GetStats argument as well as every failure message.
			string currentMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
			MiTAIFacts.MitaiCallStats allStats = GetStats(currentMethod, null);
			Assert.IsNotNull(allStats, "Stats is NULL");
			Assert.IsNotNull(allStats.DeviceMgr, "DeviceMgr is NULL");
			var testIdent = String.Format("CallScenarioCrediting.{0}", currentMethod);

			var iFact = allStats.InteractionFacts;
			// The interaction fact alone uses the ToDictionary(true) overload, and the count of 6
			// below is tied to that call.
			var iProps = iFact.ToDictionary(true);
			// Pins the number of flattened properties, so adding or removing a fact property fails
			// here until the expectations are reviewed.
			Assert.IsTrue(iProps.Count == 6, String.Format("[{0}] Interaction Fact property count has changed [{1}]",  testIdent, iProps.Count));
			expect = new ExpandoObject();
			// Copied from the actual fact, so this field cannot cause a mismatch.
			expect.InteractionID = iFact.InteractionID;
			expect.ANI = "21619";
			expect.CallerID = "Private Name";
			expect.DNIS = "55556";
			expect.EndTime = "20200525 130425";
			expect.StartTime = "20200525 130019";
			AssertMock(iProps, expect, String.Format("{0} InteractionFact", testIdent));
			AssertFacts(iProps, expect, String.Format("{0} InteractionFact", testIdent));
			mCallBible.Facts.Add("InteractionFacts", expect);
			iFact = null;
			iProps.Clear();
			iProps = null;


			var cFact = allStats.CustomerFacts;
			var cProps = cFact.ToDictionary();
			// Checked before copying: copying an empty key into expect would otherwise pass the
			// comparison.
			Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
			Assert.IsTrue(cProps.Count == 13, String.Format("[{0}] CustomerFact Fact property count has changed [{1}]",  testIdent, cProps.Count));
			expect = new ExpandoObject();
			expect.InteractionKey = cFact.InteractionKey;
			expect.AnsweredTimeStamp = "20200525 130024";
			expect.CallerNumber = "21619";
			expect.CompletedTimeStamp = "20200525 130424";
			// DateKey and TimeKey are integers, while the timestamps are strings. TimeKey 130019
			// equals the time digits of OfferedTimeStamp.
			expect.DateKey = 20200525;
			// Same GlobalCallID as the agent 65277 device leg expected further down.
			expect.GlobalCallID = "CA3577443022004F7979";
			expect.OfferedTimeStamp = "20200525 130019";
			expect.OtherPartyDN = "65277";
			expect.TimeKey = 130019;
			AssertMock(cProps, expect, String.Format("{0} CustomerFact", testIdent));
			AssertFacts(cProps, expect, String.Format("{0} CustomerFact", testIdent));
			mCallBible.Facts.Add("CustomerFacts", expect);
			cFact = null;
			cProps.Clear();
			cProps = null;	

			var qFacts = allStats.QueueFacts;
			Assert.AreEqual(qFacts.Count, 1, "AllQueueFacts.Count");
			Assert.IsTrue(qFacts.ContainsKey("88718"), "AllQueueFacts.ContainsKey(88718)");
			Assert.AreEqual(qFacts["88718"].Values.Count, 1, "AllQueueFacts[88718].Values.Count");
			// Count 1 and the key 88718 are asserted above, so the body runs exactly once.
			foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> kvp in qFacts)
			{
				if (kvp.Key == "88718")
				{
					// With one value asserted, ElementAt(0) is the only queue fact for 88718.
					var qf = kvp.Value.Values.ElementAt(0);
					var qProps = qf.ToDictionary();
					Assert.IsTrue(qProps.Count == 36, String.Format("{0} QueueFacts field count has changed to [{1}]", testIdent, qProps.Count));
					Assert.IsTrue(qf.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
					Assert.IsTrue(qf.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
					expect = new ExpandoObject();
					expect.QueueInteractionKey = qf.QueueInteractionKey;
					expect.InteractionKey = qf.InteractionKey;
					expect.AgentGroup1 = "538";
					expect.AnswerCount = 1;
					expect.AnsweringAgentGroup = "538";
					expect.DateKey = 20200525;
					expect.NodeID = 1;
					expect.OfferedToAgentGroup1TimeStamp = "20200525 130023";
					expect.QueueID = "88718";
					expect.TimeKey = 130023;
					// One second: the agent group offer above is at 130023, and the customer
					// AnsweredTimeStamp is at 130024.
					expect.TimeToAnswer = 1;
					expect.TransferInCount = 1;
					// The call entered the queue by transfer from port 53015, which matches that
					// port's transfer-out leg below.
					expect.TransferInFromDevice = "53015";
					expect.TransferInIsBlindTransfer = 1;
					AssertMock(qProps, expect, String.Format("{0} QueueFact", testIdent));
					AssertFacts(qProps, expect, String.Format("{0} QueueFact", testIdent));
					mCallBible.Facts.Add("QueueFacts", expect);
					qProps.Clear();
					qProps = null;	
				}
			}

			var dFacts = allStats.DeviceFacts;
			Assert.AreEqual(dFacts.Count, 2, "AllDevicesFacts.Count");
			Assert.IsTrue(dFacts.ContainsKey("53015"), "AllDevicesFacts.ContainsKey(53015)");
			// Port 53015 has two legs and agent 65277 has one. The merged list below reduces these
			// to one entry per device.
			Assert.AreEqual(dFacts["53015"].Values.Count, 2, "AllDevicesFacts[53015].Values.Count");
			Assert.IsTrue(dFacts.ContainsKey("65277"), "AllDevicesFacts.ContainsKey(65277)");
			Assert.AreEqual(dFacts["65277"].Values.Count, 1, "AllDevicesFacts[65277].Values.Count");

			foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> kvp in dFacts)
			{
				if (kvp.Key == "53015")
				{
					// Leg 0 is the first value in the inner dictionary's enumeration, and the
					// leg-specific expectations below rely on that order.
					var df = kvp.Value.Values.ElementAt(0);
					var dProps = df.ToDictionary();
					Assert.IsTrue(dProps.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]",  testIdent, dProps.Count));
					Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(df.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					// The first port leg must have no queue key, while the second leg and the
					// agent leg must have one.
					Assert.IsTrue(df.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

					expect = new ExpandoObject();
					expect.DeviceInteractionKey = df.DeviceInteractionKey;
					expect.InteractionKey = df.InteractionKey;
					expect.QueueInteractionKey = df.QueueInteractionKey;
					expect.CompleteTimeStamp = "20200525 130024";
					expect.DateKey = 20200525;
					expect.DeviceID = "53015";
					// Each port leg has its own GlobalCallID, and neither equals the customer's.
					expect.GlobalCallID = "CA3577443022004F7920";
					expect.HangupTimeStamp = "20200525 130024";
					expect.NodeID = 6;
					expect.NonACDCount =1;
					// Five seconds, from TimeKey 130019 to the hangup at 130024.
					expect.NonACDDuration = 5;
					expect.NonACDHoldCount = 1;
					expect.NonACDHoldDuration = 1;
					expect.CustomerHoldCount = 1;
					expect.CustomerHoldDuration = 1;
					expect.OtherPartyDN = "21619";
					expect.TimeKey = 130019;
					AssertMock(dProps, expect, String.Format("{0} DeviceFacts {1} Leg {2}", testIdent, kvp.Key, 0));
					AssertFacts(dProps, expect, String.Format("{0} DeviceFacts {1} Leg {2}", testIdent, kvp.Key, 0));
					dProps.Clear();
					dProps = null;	

					df = kvp.Value.Values.ElementAt(1);
					dProps = df.ToDictionary();
					Assert.IsTrue(dProps.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]",  testIdent, dProps.Count));
					Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(df.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(df.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
			
					expect = new ExpandoObject();
					expect.DeviceInteractionKey = df.DeviceInteractionKey;
					expect.InteractionKey = df.InteractionKey;
					expect.QueueInteractionKey = df.QueueInteractionKey;
					expect.CompleteTimeStamp = "20200525 130024";
					expect.DateKey = 20200525;
					expect.DeviceID = "53015";
					expect.GlobalCallID = "CA3577443022004F796F";
					expect.HangupTimeStamp = "20200525 130024";
					expect.NodeID = 1;
					// On this leg the other party is the queue itself, not the caller.
					expect.OtherPartyDN = "88718";
					expect.TimeKey = 130023;
					expect.TransferOutCount = 1;
					expect.TransferOutResultIsTransferred = 1;
					expect.TransferOutToQueue = "88718";
					AssertMock(dProps, expect, String.Format("{0} DeviceFacts {1} Leg {2}", testIdent, kvp.Key, 1));
					AssertFacts(dProps, expect, String.Format("{0} DeviceFacts {1} Leg {2}", testIdent, kvp.Key, 1));
					dProps.Clear();
					dProps = null;	
				}

				if (kvp.Key == "65277")
				{
					var df = kvp.Value.Values.ElementAt(0);
					var dProps = df.ToDictionary();
					// The agent leg uses the same 67-property layout as the port legs.
					Assert.IsTrue(dProps.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]",  testIdent, dProps.Count));
					Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(df.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(df.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					expect = new ExpandoObject();
					expect.DeviceInteractionKey = df.DeviceInteractionKey;
					expect.InteractionKey = df.InteractionKey;
					expect.QueueInteractionKey = df.QueueInteractionKey;
					expect.ACDCount = 1;
					expect.ACDDuration = 240;
					expect.ACDRingingTime =  1;
					// One second after the customer CompletedTimeStamp, and the same as
					// HangupTimeStamp.
					expect.CompleteTimeStamp = "20200525 130425";
					expect.DateKey = 20200525;
					expect.DeviceID = "65277";
					// Matches the customer fact's GlobalCallID.
					expect.GlobalCallID = "CA3577443022004F7979";
					expect.HangupTimeStamp = "20200525 130425";
					expect.NodeID = 1;
					expect.OtherPartyDN = "21619";
					expect.TimeKey = 130023;
					expect.WorkTimerCount = 1;
					AssertMock(dProps, expect, String.Format("{0} DeviceFacts {1} Leg {2}", testIdent, kvp.Key, 0));
					AssertFacts(dProps, expect, String.Format("{0} DeviceFacts {1} Leg {2}", testIdent, kvp.Key, 0));
					dProps.Clear();
					dProps = null;	
				}
			}

			// Exactly one merged entry per device is expected, found by DeviceID rather than by
			// position.
			List<DeviceFacts> mergedDeviceFacts = allStats.MergedDeviceFacts;
			Assert.AreEqual(mergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");
			Assert.IsNotNull(mergedDeviceFacts.Find(delegate(DeviceFacts item) { return item.DeviceID == "53015"; }));
			Assert.IsNotNull(mergedDeviceFacts.Find(delegate(DeviceFacts item) { return item.DeviceID == "65277"; }));
			foreach (DeviceFacts df in mergedDeviceFacts)
			{
				if (df.DeviceID == "53015")
				{
					var dProps = df.ToDictionary();
					Assert.IsTrue(dProps.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]",  testIdent, dProps.Count));
					Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(df.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					// Unlike port leg 0, the merged port fact carries a non-empty queue key.
					Assert.IsTrue(df.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					expect = new ExpandoObject();
					expect.DeviceInteractionKey = df.DeviceInteractionKey;
					expect.InteractionKey = df.InteractionKey;
					expect.QueueInteractionKey = df.QueueInteractionKey;
					// The merged port fact combines leg 0's timing, node, NonACD and hold values
					// with leg 1's transfer-out fields. GlobalCallID and OtherPartyDN are not in
					// these expectations.
					expect.CompleteTimeStamp = "20200525 130024";
					expect.DateKey = 20200525;
					expect.DeviceID = "53015";
					expect.HangupTimeStamp = "20200525 130024";
					expect.NodeID = 6;
					expect.NonACDCount =1;
					expect.NonACDDuration = 5;
					expect.NonACDHoldCount = 1;
					expect.NonACDHoldDuration = 1;
					expect.CustomerHoldCount = 1;
					expect.CustomerHoldDuration = 1;
					expect.TimeKey = 130019;
					expect.TransferOutCount = 1;
					expect.TransferOutResultIsTransferred = 1;
					expect.TransferOutToQueue = "88718";
					AssertMock(dProps, expect, String.Format("{0} MergedDeviceFacts {1}", testIdent, df.DeviceID));
					AssertFacts(dProps, expect, String.Format("{0} MergedDeviceFacts {1}", testIdent, df.DeviceID));
					// Stored under a name fixed by DeviceID, so loop order does not change which
					// key is used.
					mCallBible.Facts.Add("DeviceFacts1", expect);
					dProps.Clear();
					dProps = null;	
				}
				if (df.DeviceID == "65277")
				{
					var dProps = df.ToDictionary();
					Assert.IsTrue(dProps.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]",  testIdent, dProps.Count));
					Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(df.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(df.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					expect = new ExpandoObject();
					expect.DeviceInteractionKey = df.DeviceInteractionKey;
					expect.InteractionKey = df.InteractionKey;
					expect.QueueInteractionKey = df.QueueInteractionKey;
					// The same values as the single agent leg above, minus GlobalCallID and
					// OtherPartyDN.
					expect.ACDCount = 1;
					expect.ACDDuration = 240;
					expect.ACDRingingTime =  1;
					expect.CompleteTimeStamp = "20200525 130425";
					expect.DateKey = 20200525;
					expect.DeviceID = "65277";
					expect.HangupTimeStamp = "20200525 130425";
					expect.NodeID = 1;
					expect.TimeKey = 130023;
					expect.WorkTimerCount = 1;
					AssertMock(dProps, expect, String.Format("{0} MergedDeviceFacts {1}", testIdent, df.DeviceID));
					AssertFacts(dProps, expect, String.Format("{0} MergedDeviceFacts {1}", testIdent, df.DeviceID));
					mCallBible.Facts.Add("DeviceFacts2", expect);
					dProps.Clear();
					dProps = null;
				}
			}
		}
		#endregion
	}
}
