/*
 * Runs one NUnit call-crediting scenario: agent 2605 places an outgoing call to 86135556001 and
 * then blind-transfers it into queue 6602, where agent 2602 answers it. The test registers both
 * agents and the queue through yf, loads statsMgr, and fetches the resulting MitaiCallStats by its
 * own method name. It then walks the interaction, customer, queue, per-leg device and merged
 * device facts in turn. For each fact it checks the field count and key GUIDs, then compares the
 * fact's dictionary form to expected values with both AssertMock and AssertFacts. The interaction,
 * customer, queue and merged device expectations are stored in mCallBible.Facts only after their
 * asserts pass.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
	{
		#region A - B
		[Test]
		public void A1Out_BlindXferQ()
		{
			// first agent has xfer q access but no global...which should be ignored
			dynamic extraData = new ExpandoObject();
			// The numbers passed here reappear as DeviceID values in the device facts. The last
			// argument matches the NodeID expected for each device: 1 for 2605 and 2 for 2602.
			yf.AddAgent(Global.YoursiteDS, 2605, true, true, "1");
			// second agent (xfer-q) must not have global
			yf.AddAgent(Global.YoursiteDS, 2602, true, true, "2");

			// Queue 6602 is attached to media server "1", and the queue fact later expects NodeID
			// "1" and QueueID "6602". All setup calls come before statsMgr.Load, and the facts are
			// read only after it.
			yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P602", "6602");
			statsMgr.Load();
			// One dictionary variable is reused for every fact. Each section fills it with
			// ToDictionary, then clears and nulls it before the next section.
			System.Collections.Generic.Dictionary<string, string> dict;

			// GetStats is called with the method's own name, "A1Out_BlindXferQ", so renaming the
			// test changes the key it looks up. The cast throws InvalidCastException if the result
			// is some other type; a null result stays null and is caught by the next assert.
			var testName = MethodInfo.GetCurrentMethod().Name;
			var testStats = (MitaiCallStats)GetStats(testName);
			Assert.IsNotNull(testStats, "Stats is NULL");
			Assert.IsNotNull(testStats.DeviceMgr, "DeviceMgr is NULL");
			// testTrace prefixes every assertion message, so a failure names this scenario and the
			// fact being checked.
			var testTrace = string.Format("CallScenarioCrediting.{0}", testName);

			#region Interaction
			var iFact = testStats.InteractionFacts;

			dict = iFact.ToDictionary(true);
			// The six expected entries set below equal this count, so every field of the
			// interaction fact has an expected value.
			Assert.IsTrue(dict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", testTrace, dict.Count));

			// The same expando goes to both AssertMock and AssertFacts, so both checks use one
			// expected set. InteractionID is copied from the fact itself because the test has no
			// fixed value for it; the rest are literals.
			dynamic KeyValuePairs = new ExpandoObject();
			KeyValuePairs.InteractionID = iFact.InteractionID;
			KeyValuePairs.ANI = "2605";
			KeyValuePairs.DNIS = "86135556001";
			KeyValuePairs.StartTime = "20200424 182719";
			// EndTime 182832 matches the hangup on the 2602 leg, the last leg of the call.
			// StartTime matches the first 2605 leg's TimeKey of 182719.
			KeyValuePairs.EndTime = "20200424 182832";
			KeyValuePairs.CallerID = "SampleAgent";
			AssertMock(dict, KeyValuePairs, string.Format("{0} InteractionFact", testTrace));
			AssertFacts(dict, KeyValuePairs, string.Format("{0} InteractionFact", testTrace));
			mCallBible.Facts.Add("InteractionFacts", KeyValuePairs);

			iFact = null;
			dict.Clear(); dict = null;
			#endregion Interaction

			#region Customer
			var cFact = testStats.CustomerFacts;

			dict = cFact.ToDictionary();
			// Only 11 of the 13 customer fields are given expected values below.
			Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
			Assert.IsTrue(dict.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", testTrace, dict.Count));

			KeyValuePairs = new ExpandoObject();
			KeyValuePairs.InteractionKey = cFact.InteractionKey;
			KeyValuePairs.CallerNumber = "2605";
			KeyValuePairs.IsInternal = true;
			KeyValuePairs.OtherPartyDN = "86135556001";
			// This global call ID equals the one on the second 2605 leg (the transfer), not the
			// one on the first leg.
			KeyValuePairs.GlobalCallID = "3B45F580D65B006EB5C3";
			KeyValuePairs.OfferedTimeStamp = "20200424 182719";
			// Answered minus offered is 182728 - 182719 = 9 seconds, which reappears as
			// OutDialtime on the first 2605 leg. Completion at 182752 is 24 seconds after answer,
			// matching OutDuration.
			KeyValuePairs.AnsweredTimeStamp = "20200424 182728";
			KeyValuePairs.CompletedTimeStamp = "20200424 182752";
			KeyValuePairs.HangUpTimeStamp = "20200424 182752";
			KeyValuePairs.DateKey = 20200424;
			KeyValuePairs.TimeKey = 182719;
			AssertMock(dict, KeyValuePairs, string.Format("{0} CustomerFact", testTrace));
			AssertFacts(dict, KeyValuePairs, string.Format("{0} CustomerFact", testTrace));
			mCallBible.Facts.Add("CustomerFacts", KeyValuePairs);

			cFact = null;
			dict.Clear(); dict = null;
			#endregion Customer

			#region Queue

			var allQueues = testStats.QueueFacts;
			// Exactly one queue group holding one entry is required. That means the loop below
			// runs once and adds "QueueFacts" to mCallBible.Facts a single time.
			Assert.AreEqual(allQueues.Count, 1, "AllQueueFacts.Count");
			Assert.IsTrue(allQueues.ContainsKey("6602"), "AllQueueFacts.ContainsKey(6602)");
			Assert.AreEqual(1, allQueues["6602"].Values.Count, "AllQueueFacts[6602].Values.Count");
			foreach (var queueDfactGroup in allQueues)
			{
				foreach (var qFactEntry in queueDfactGroup.Value)
				{
					var qFact = qFactEntry.Value;
					dict = qFact.ToDictionary();
					Assert.IsTrue(dict.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", testTrace, dict.Count));
					Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
					Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

					KeyValuePairs = new ExpandoObject();
					KeyValuePairs.QueueInteractionKey = qFact.QueueInteractionKey;
					KeyValuePairs.InteractionKey = qFact.InteractionKey;
					KeyValuePairs.NodeID = "1";
					KeyValuePairs.QueueID = "6602";
					KeyValuePairs.AnswerCount = 1;
					// TimeToAnswer of 9 equals ACDRingingTime on the 2602 leg. That leg starts at
					// TimeKey 182751, the same moment as OfferedToAgentGroup1TimeStamp.
					KeyValuePairs.TimeToAnswer = 9;
					KeyValuePairs.AgentGroup1 = "162";
					KeyValuePairs.AnsweringAgentGroup = "162";
					// The transfer-in fields tie the queue back to device 2605.
					// TransferInIsBlindTransfer is 1 for the blind transfer this scenario
					// exercises.
					KeyValuePairs.TransferInCount = 1;
					KeyValuePairs.TransferInFromDevice = "2605";
					KeyValuePairs.TransferInIsBlindTransfer = 1;
					KeyValuePairs.OfferedToAgentGroup1TimeStamp = "20200424 182751";
					KeyValuePairs.DateKey = 20200424;
					KeyValuePairs.TimeKey = 182751;
					AssertMock(dict, KeyValuePairs, string.Format("{0} QueueFact", testTrace));
					AssertFacts(dict, KeyValuePairs, string.Format("{0} QueueFact", testTrace));
					mCallBible.Facts.Add("QueueFacts", KeyValuePairs);

					dict.Clear(); dict = null;
				}
			}
			#endregion Queue

			#region Device

			var allDevices = testStats.DeviceFacts;

			// Device 2605 must have two legs, the outgoing call and the transfer to the queue,
			// while 2602 must have one. Only these two keys are handled in the loop below.
			Assert.AreEqual(allDevices.Count, 2, "AllDevicesFacts.Count");
			Assert.IsTrue(allDevices.ContainsKey("2605"), "AllDevicesFacts.ContainsKey(2605)");
			Assert.AreEqual(allDevices["2605"].Values.Count, 2, "AllDevicesFacts[2605].Values.Count");
			Assert.IsTrue(allDevices.ContainsKey("2602"), "AllDevicesFacts.ContainsKey(2602)");
			Assert.AreEqual(allDevices["2602"].Values.Count, 1, "AllDevicesFacts[2602].Values.Count");

			foreach (var deviceDFactGroup in allDevices)
			{
				if (deviceDFactGroup.Key == "2605")
				{
					// The checks assume the values enumerate in leg order. Element 0 is the
					// outgoing leg starting at 182719, and element 1 is the transfer leg starting
					// at 182749.
					var agent1 = deviceDFactGroup.Value.Values.ElementAt(0);
					var agent2 = deviceDFactGroup.Value.Values.ElementAt(1);


					#region dFact Agent1
					dict = agent1.ToDictionary();
					Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testTrace, dict.Count));
					Assert.IsTrue(agent1.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(agent1.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					// The outgoing leg has no queue link, so its QueueInteractionKey must be
					// empty. The transfer leg below must have one.
					Assert.IsTrue(agent1.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

					KeyValuePairs = new ExpandoObject();
					KeyValuePairs.DeviceInteractionKey = agent1.DeviceInteractionKey;
					KeyValuePairs.InteractionKey = agent1.InteractionKey;
					KeyValuePairs.QueueInteractionKey = agent1.QueueInteractionKey;
					KeyValuePairs.OtherPartyDN = "86135556001";
					KeyValuePairs.GlobalCallID = "3B45F580D65B006EB36F";
					KeyValuePairs.NodeID = "1";
					KeyValuePairs.DeviceID = "2605";
					KeyValuePairs.OutCount = 1;
					KeyValuePairs.OutDialtime = 9;
					// 24 seconds is the span from answer at 182728 to completion at 182752.
					KeyValuePairs.OutDuration = 24;
					KeyValuePairs.HangupTimeStamp = "20200424 182752";
					KeyValuePairs.CompleteTimeStamp = "20200424 182752";
					KeyValuePairs.DateKey = 20200424;
					KeyValuePairs.TimeKey = 182719;
					AssertMock(dict, KeyValuePairs, string.Format("{0} DeviceFact Legs {1} part {2}", testTrace, deviceDFactGroup.Key, 1));
					AssertFacts(dict, KeyValuePairs, string.Format("{0} DeviceFact Legs {1} part {2}", testTrace, deviceDFactGroup.Key, 1));

					dict.Clear(); dict = null;
					#endregion dFact Agent1

					#region dFact Agent2
					dict = agent2.ToDictionary();
					Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testTrace, dict.Count));
					Assert.IsTrue(agent2.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(agent2.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(agent2.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					KeyValuePairs = new ExpandoObject();
					KeyValuePairs.DeviceInteractionKey = agent2.DeviceInteractionKey;
					KeyValuePairs.InteractionKey = agent2.InteractionKey;
					KeyValuePairs.QueueInteractionKey = agent2.QueueInteractionKey;
					// On the transfer leg the other party is the queue itself, 6602, rather than
					// the dialled number.
					KeyValuePairs.OtherPartyDN = "6602";
					KeyValuePairs.GlobalCallID = "3B45F580D65B006EB5C3";
					KeyValuePairs.NodeID = "1";
					KeyValuePairs.DeviceID = "2605";
					KeyValuePairs.TransferOutCount = 1;
					KeyValuePairs.TransferOutToQueue = "6602";
					KeyValuePairs.TransferOutResultIsTransferred = 1;
					KeyValuePairs.HangupTimeStamp = "20200424 182752";
					KeyValuePairs.CompleteTimeStamp = "20200424 182752";
					KeyValuePairs.DateKey = 20200424;
					KeyValuePairs.TimeKey = 182749;
					AssertMock(dict, KeyValuePairs, string.Format("{0} DeviceFact Legs {1} part {2}", testTrace, deviceDFactGroup.Key, 2));
					AssertFacts(dict, KeyValuePairs, string.Format("{0} DeviceFact Legs {1} part {2}", testTrace, deviceDFactGroup.Key, 2));

					dict.Clear(); dict = null;
					#endregion dFact Agent2
				}
				if (deviceDFactGroup.Key == "2602")
				{
					// This leg is the agent that took the call from the queue. Its OtherPartyDN is
					// still the originally dialled number, and it sits on node 2.
					var xferQ = deviceDFactGroup.Value.Values.ElementAt(0);
					dict = xferQ.ToDictionary();
					Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testTrace, dict.Count));
					Assert.IsTrue(xferQ.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(xferQ.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(xferQ.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					KeyValuePairs = new ExpandoObject();
					KeyValuePairs.DeviceInteractionKey = xferQ.DeviceInteractionKey;
					KeyValuePairs.InteractionKey = xferQ.InteractionKey;
					KeyValuePairs.QueueInteractionKey = xferQ.QueueInteractionKey;
					KeyValuePairs.OtherPartyDN = "86135556001";
					KeyValuePairs.GlobalCallID = "3B45F580D65B006EB60D";
					KeyValuePairs.NodeID = "2";
					KeyValuePairs.DeviceID = "2602";
					// Ringing for 9 s from the offer at 182751 puts the answer at 182800.
					// ACDDuration of 32 s then ends at the 182832 hangup.
					KeyValuePairs.ACDRingingTime = 9;
					KeyValuePairs.ACDCount = 1;
					KeyValuePairs.ACDDuration = 32;
					KeyValuePairs.WorkTimerCount = 1;
					KeyValuePairs.WorkTimerDuration = 1;
					KeyValuePairs.HangupTimeStamp = "20200424 182832";
					KeyValuePairs.CompleteTimeStamp = "20200424 182832";
					KeyValuePairs.DateKey = 20200424;
					KeyValuePairs.TimeKey = 182751;
					AssertMock(dict, KeyValuePairs, string.Format("{0} DeviceFact Legs {1} part {2}", testTrace, deviceDFactGroup.Key, 1));
					AssertFacts(dict, KeyValuePairs, string.Format("{0} DeviceFact Legs {1} part {2}", testTrace, deviceDFactGroup.Key, 1));

					dict.Clear(); dict = null;
				}
			}

			// Merged facts are a list with one entry per device, so they are found by DeviceID
			// rather than by key.
			var allDevicesMerged = testStats.MergedDeviceFacts;
			Assert.AreEqual(allDevicesMerged.Count, 2, "MergedDevicesFacts.Count");
			Assert.IsNotNull(allDevicesMerged.Find(item => { return item.DeviceID == "2605"; }));
			Assert.IsNotNull(allDevicesMerged.Find(item => { return item.DeviceID == "2602"; }));

			foreach (var deviceDFactGroup in allDevicesMerged)
			{
				if (deviceDFactGroup.DeviceID == "2605")
				{
					dict = deviceDFactGroup.ToDictionary();
					Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testTrace, dict.Count));
					Assert.IsTrue(deviceDFactGroup.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(deviceDFactGroup.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(deviceDFactGroup.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					// The merged 2605 fact carries the first leg's Out values and TimeKey 182719
					// together with the second leg's TransferOut values. Its QueueInteractionKey
					// is non-empty even though the first leg's was empty.
					KeyValuePairs = new ExpandoObject();
					KeyValuePairs.DeviceInteractionKey = deviceDFactGroup.DeviceInteractionKey;
					KeyValuePairs.InteractionKey = deviceDFactGroup.InteractionKey;
					KeyValuePairs.QueueInteractionKey = deviceDFactGroup.QueueInteractionKey;
					KeyValuePairs.NodeID = "1";
					KeyValuePairs.DeviceID = "2605";
					KeyValuePairs.OutCount = 1;
					KeyValuePairs.OutDialtime = 9;
					KeyValuePairs.OutDuration = 24;
					KeyValuePairs.TransferOutCount = 1;
					KeyValuePairs.TransferOutToQueue = "6602";
					KeyValuePairs.TransferOutResultIsTransferred = 1;
					KeyValuePairs.HangupTimeStamp = "20200424 182752";
					KeyValuePairs.CompleteTimeStamp = "20200424 182752";
					KeyValuePairs.DateKey = 20200424;
					KeyValuePairs.TimeKey = 182719;
					AssertMock(dict, KeyValuePairs, string.Format("{0} Merged DeviceFact", testTrace));
					AssertFacts(dict, KeyValuePairs, string.Format("{0} Merged DeviceFact", testTrace));
					// The two merged devices are stored under separate names, DeviceFacts1 and
					// DeviceFacts2, so each keeps its own entry in mCallBible.Facts.
					mCallBible.Facts.Add("DeviceFacts1", KeyValuePairs);

					dict.Clear(); dict = null;
				}
				if (deviceDFactGroup.DeviceID == "2602")
				{
					dict = deviceDFactGroup.ToDictionary();
					Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testTrace, dict.Count));
					Assert.IsTrue(deviceDFactGroup.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(deviceDFactGroup.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(deviceDFactGroup.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					KeyValuePairs = new ExpandoObject();
					KeyValuePairs.DeviceInteractionKey = deviceDFactGroup.DeviceInteractionKey;
					KeyValuePairs.InteractionKey = deviceDFactGroup.InteractionKey;
					KeyValuePairs.QueueInteractionKey = deviceDFactGroup.QueueInteractionKey;
					// The merged 2602 fact expects the same values as its single leg, except that
					// OtherPartyDN and GlobalCallID are not listed here.
					KeyValuePairs.NodeID = "2";
					KeyValuePairs.DeviceID = "2602";
					KeyValuePairs.ACDRingingTime = 9;
					KeyValuePairs.ACDCount = 1;
					KeyValuePairs.ACDDuration = 32;
					KeyValuePairs.WorkTimerCount = 1;
					KeyValuePairs.WorkTimerDuration = 1;
					KeyValuePairs.HangupTimeStamp = "20200424 182832";
					KeyValuePairs.CompleteTimeStamp = "20200424 182832";
					KeyValuePairs.DateKey = 20200424;
					KeyValuePairs.TimeKey = 182751;
					AssertMock(dict, KeyValuePairs, string.Format("{0} Merged DeviceFact", testTrace));
					AssertFacts(dict, KeyValuePairs, string.Format("{0} Merged DeviceFact", testTrace));
					mCallBible.Facts.Add("DeviceFacts2", KeyValuePairs);

					dict.Clear(); dict = null;
				}
			}
			#endregion Device
		}
		#endregion A - B
	}
}
