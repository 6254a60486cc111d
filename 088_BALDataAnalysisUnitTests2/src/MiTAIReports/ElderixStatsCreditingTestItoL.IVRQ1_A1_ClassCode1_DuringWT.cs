/*
 * Checks, in one NUnit test, the facts produced for a call that is blind-transferred from port
 * 1312 into queue 3302, answered by agent device 2303, and then given an account code. Setup adds
 * an extension, an agent, a messaging port and a queue, then calls statsMgr.Load before GetStats
 * is asked for stats named after the running method. Each fact group (interaction, customer,
 * queue, per-leg device, classification and merged device) is turned into a dictionary with
 * ToDictionary. Its property count is pinned, and an ExpandoObject of expected values is passed
 * with it to AssertMock and AssertFacts. Most expected objects are then stored in
 * mCallBible.Facts, while the per-leg device expectations are checked but not stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using System.Dynamic;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture]
	partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
	{
		#region ParameterizedTests

		/// <summary>
		/// The method name doubles as the scenario name: it is read by reflection, passed to
		/// GetStats and used in every assertion label, so renaming the method changes both.
		/// </summary>
		[Test()]
		public void IVRQ1_A1_ClassCode1_DuringWT()
		{
			dynamic expando = new ExpandoObject();
			//Setup
			yf.AddExtn(Global.YoursiteDS, "2", "2303", jaltaRen.BAL.ExtensionTypes.Standard);
			yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");
			yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1312");
			yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P170", "3302");
			// Called once, after every setup call above has run.
			statsMgr.Load();

			Dictionary<string, string> fp;

			//RunTest
			string testName = MethodBase.GetCurrentMethod().Name;
			// GetStats receives the method name and a null second argument. The two IsNotNull
			// checks below stop the test before any fact section dereferences a null stats object
			// or device manager.
			MitaiCallStats stats = this.GetStats(testName, null);

			#region Exceptions Tests
			Assert.IsNotNull(stats, "Stats is NULL");
			Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
			#endregion

			// callScenario prefixes every assertion label, for example
			// "CallScenarioCrediting.IVRQ1_A1_ClassCode1_DuringWT InteractionFact", so a failure
			// names both the test and the fact group.
			string callScenario = string.Format("CallScenarioCrediting.{0}", testName);

			#region Interaction Facts Tests
			InteractionFacts ifact = stats.InteractionFacts;
			fp = ifact.ToDictionary(true);
			// The fixed property counts (6 here, then 13, 36, 67 and 11 below) make the test fail
			// when a fact type gains or loses a property, so the expected values must be revisited
			// whenever a fact's shape changes.
			Assert.IsTrue(fp.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", callScenario, fp.Count));

			expando = new ExpandoObject();
			expando.InteractionID = ifact.InteractionID;
			expando.ANI = "6135555054";
			expando.DNIS = "1330";
			// The interaction spans 151259 to 151415, the same offered and completed times that
			// are expected on the customer fact below.
			expando.StartTime = "20200304 151259";
			expando.EndTime = "20200304 151415";
			expando.CallerID = "K.External";
			AssertMock(fp, expando, string.Format("{0} InteractionFact", callScenario));

			AssertFacts(fp, expando, string.Format("{0} InteractionFact", callScenario));

			// Expected objects are stored under one key per fact group: InteractionFacts,
			// CustomerFacts, QueueFacts, ClassificationFacts, DeviceFacts1 and DeviceFacts2.
			mCallBible.Facts.Add("InteractionFacts", expando);

			ifact = null;
			fp.Clear();
			fp = null;
			#endregion

			#region Customer Tests
			CustomerFacts cfact = stats.CustomerFacts;
			fp = cfact.ToDictionary();
			// Generated keys are only required to be non-empty. Each expected object then copies
			// the actual key, so the key itself cannot cause a mismatch.
			Assert.IsTrue(cfact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
			Assert.IsTrue(fp.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", callScenario, fp.Count));

			expando = new ExpandoObject();
			expando.InteractionKey = cfact.InteractionKey;
			expando.CallerNumber = "6135555054";
			expando.OtherPartyDN = "2303";
			expando.IsInternal = false;
			expando.GlobalCallID = "3B45F580D65B00EEE5DC";
			expando.OfferedTimeStamp = "20200304 151259";
			expando.AnsweredTimeStamp = "20200304 151310";
			expando.CompletedTimeStamp = "20200304 151415";
			// DateKey and TimeKey are the two halves of OfferedTimeStamp: "20200304 151259" gives
			// 20200304 and 151259.
			expando.DateKey = 20200304;
			expando.TimeKey = 151259;

			AssertMock(fp, expando, string.Format("{0} CustomerFact", callScenario));
			AssertFacts(fp, expando, string.Format("{0} CustomerFact", callScenario));

			mCallBible.Facts.Add("CustomerFacts", expando);

			cfact = null;
			fp.Clear();
			fp = null;
			#endregion

			#region Queue Tests
			Dictionary<string, Dictionary<string, QueueFacts>> all_qFacts = stats.QueueFacts;
			// Exactly one queue, 3302, holding one entry is expected, so the loop below runs its
			// body once and adds "QueueFacts" to mCallBible.Facts only once.
			Assert.AreEqual(all_qFacts.Count, 1, "AllQueueFacts.Count");
			Assert.IsTrue(all_qFacts.ContainsKey("3302"), "AllQueueFacts.ContainsKey(3302)");
			Assert.AreEqual(all_qFacts["3302"].Values.Count, 1, "AllQueueFacts[3302].Values.Count");

			foreach (var pair in all_qFacts)
			{
				if (pair.Key == "3302")
				{
					foreach (var qc in pair.Value)
					{
						QueueFacts qFact = qc.Value;
						fp = qFact.ToDictionary();
						Assert.IsTrue(fp.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", callScenario, fp.Count));
						Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
						Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

						expando = new ExpandoObject();
						expando.QueueInteractionKey = qFact.QueueInteractionKey;
						expando.InteractionKey = qFact.InteractionKey;
						expando.NodeID = "1";
						expando.QueueID = "3302";
						// TimeToAnswer 6 is the gap from OfferedToAgentGroup1TimeStamp 151304 to
						// the answer at 151310 expected on the customer fact.
						expando.TimeToAnswer = 6;
						expando.AnswerCount = 1;
						expando.AnsweringAgentGroup = "303";
						expando.AgentGroup1 = "303";
						expando.TransferInCount = 1;
						// The transfer into the queue comes from port 1312, matching
						// TransferOutToQueue 3302 on that port's second leg below.
						expando.TransferInFromDevice = "1312";
						expando.TransferInIsBlindTransfer = 1;
						expando.OfferedToAgentGroup1TimeStamp = "20200304 151304";

						expando.DateKey = 20200304;
						// TimeKey follows OfferedToAgentGroup1TimeStamp (151304), not the call's
						// start at 151259.
						expando.TimeKey = 151304;

						AssertMock(fp, expando, string.Format("{0} QueueFact", callScenario));
						AssertFacts(fp, expando, string.Format("{0} QueueFact", callScenario));

						mCallBible.Facts.Add("QueueFacts", expando);
						fp.Clear();
						fp = null;
					}
				}
			}

			#endregion

			#region Device Tests
			Dictionary<string, Dictionary<string, DeviceFacts>> all_dFacts = stats.DeviceFacts;
			Assert.AreEqual(all_dFacts.Count, 2, "AllDevicesFacts.Count");
			Assert.IsTrue(all_dFacts.ContainsKey("1312"), "AllDevicesFacts.ContainsKey(1312)");
			// Port 1312 is expected to have two legs, before and after the transfer, and agent
			// 2303 one. The loop only uses each key to pick a branch and reads the legs through
			// all_dFacts directly.
			Assert.AreEqual(all_dFacts["1312"].Values.Count, 2, "AllDevicesFacts[1312].Values.Count");
			Assert.IsTrue(all_dFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
			Assert.AreEqual(all_dFacts["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");

			foreach (var pair in all_dFacts)
			{
				if (pair.Key == "1312")
				{
					// Leg 1
					DeviceFacts dFact = all_dFacts["1312"].Values.ElementAt(0);
					// Leg order comes from the enumeration order of the inner dictionary's Values:
					// ElementAt(0) is expected to be the leg from the caller, and ElementAt(1) the
					// transfer leg.
					fp = dFact.ToDictionary();
					Assert.IsTrue(fp.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", callScenario, fp.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					// The first leg precedes any queue, so its QueueInteractionKey is required to
					// be Guid.Empty, unlike every other device fact in this test.
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

					expando = new ExpandoObject();
					expando.DeviceInteractionKey = dFact.DeviceInteractionKey;
					expando.InteractionKey = dFact.InteractionKey;
					expando.QueueInteractionKey = dFact.QueueInteractionKey;
					expando.OtherPartyDN = "6135555054";
					expando.GlobalCallID = "3B45F580D65B00EEE57D";
					expando.NodeID = "1";
					expando.DeviceID = "1312";
					expando.NonACDRingingTime = 1;
					expando.NonACDCount = 1;
					// NonACDDuration 3 agrees with a start at 151259 plus 1 second of ringing,
					// ending at the 151303 hangup.
					expando.NonACDDuration = 3;
					expando.HangupTimeStamp = "20200304 151303";
					expando.CompleteTimeStamp = "20200304 151303";
					expando.DateKey = 20200304;
					expando.TimeKey = 151259;

					AssertMock(fp, expando, string.Format("{0} DeviceFact Legs", callScenario));
					AssertFacts(fp, expando, string.Format("{0} DeviceFact Legs", callScenario));

					fp.Clear();
					fp = null;

					// Leg 2
					dFact = all_dFacts["1312"].Values.ElementAt(1);
					fp = dFact.ToDictionary();
					Assert.IsTrue(fp.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", callScenario, fp.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					// The second leg targets queue 3302, as its OtherPartyDN shows, and so must
					// carry a QueueInteractionKey.
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					expando = new ExpandoObject();
					expando.DeviceInteractionKey = dFact.DeviceInteractionKey;
					expando.InteractionKey = dFact.InteractionKey;
					expando.QueueInteractionKey = dFact.QueueInteractionKey;
					expando.OtherPartyDN = "3302";
					expando.GlobalCallID = "3B45F580D65B00EEE5D2";
					expando.NodeID = "1";
					expando.DeviceID = "1312";
					expando.TransferOutCount = 1;
					expando.TransferOutToQueue = "3302";
					expando.TransferOutResultIsTransferred = 1;
					expando.HangupTimeStamp = "20200304 151303";
					expando.CompleteTimeStamp = "20200304 151303";
					expando.DateKey = 20200304;
					// TimeKey 151304 matches the queue's OfferedToAgentGroup1TimeStamp, even
					// though this leg's hangup is expected at 151303.
					expando.TimeKey = 151304;

					AssertMock(fp, expando, string.Format("{0} DeviceFact Legs", callScenario));
					AssertFacts(fp, expando, string.Format("{0} DeviceFact Legs", callScenario));

					fp.Clear();
					fp = null;
				}

				if (pair.Key == "2303")
				{
					DeviceFacts dFact = all_dFacts["2303"].Values.ElementAt(0);
					fp = dFact.ToDictionary();

					Assert.IsTrue(fp.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", callScenario, fp.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					expando = new ExpandoObject();
					expando.DeviceInteractionKey = dFact.DeviceInteractionKey;
					expando.InteractionKey = dFact.InteractionKey;
					expando.QueueInteractionKey = dFact.QueueInteractionKey;
					expando.OtherPartyDN = "6135555054";
					expando.GlobalCallID = "3B45F580D65B00EEE5DC";
					// NodeID "2" matches the "2" given when 2303 was added in setup, while the
					// port and queue are expected on node "1".
					expando.NodeID = "2";
					expando.DeviceID = "2303";
					expando.ACDRingingTime = 7;
					expando.ACDCount = 1;
					// The agent timings chain: ringing from 151303 for 7 seconds gives an answer
					// at 151310, and 65 seconds of ACD time reaches the 151415 hangup.
					expando.ACDDuration = 65;
					expando.WorkTimerCount = 1;
					expando.WorkTimerDuration = 19;
					expando.HangupTimeStamp = "20200304 151415";
					expando.CompleteTimeStamp = "20200304 151415";
					expando.DateKey = 20200304;
					expando.TimeKey = 151303;

					AssertMock(fp, expando, string.Format("{0} DeviceFact Legs", callScenario));
					AssertFacts(fp, expando, string.Format("{0} DeviceFact Legs", callScenario));

					fp.Clear();
					fp = null;
				}
			}
			#endregion

			#region Classification Tests
			List<ClassificationFacts> all_clsFacts = stats.ClassificationFacts;
			// Only one classification fact is expected, and ElementAt(0) below relies on that
			// count.
			Assert.AreEqual(all_clsFacts.Count, 1, string.Format("{0} AllClassificationFacts.Count Expected 1 was {1} ", callScenario, all_clsFacts.Count));
			// Test
			ClassificationFacts clsFact = all_clsFacts.ElementAt(0);
			Assert.IsTrue(clsFact.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
			Assert.IsTrue(clsFact.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
			fp = clsFact.ToDictionary();
			Assert.IsTrue(fp.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]", callScenario, fp.Count));
			expando = new ExpandoObject();
			expando.InteractionKey = clsFact.InteractionKey;
			expando.ClassificationID = clsFact.ClassificationID;
			expando.AccountCode = "13";
			expando.DeviceID = "2303";
			expando.DeviceNodeID = "2";
			// The classification ties the agent device (2303, node 2) to the queue the call came
			// through (3302, node 1).
			expando.QueueID = "3302";
			expando.QueueNodeID = "1";
			// The code is entered at 151419, four seconds after agent 2303 hung up at 151415.
			// DateKey and TimeKey follow this timestamp rather than the call start.
			expando.CodeEnteredTimeStamp = "20200304 151419";
			expando.DateKey = 20200304;
			expando.TimeKey = 151419;
			expando.GlobalCallID = "3B45F580D65B00EEE5DC";


			AssertMock(fp, expando, string.Format("{0} ClassificationFact", callScenario));
			AssertFacts(fp, expando, string.Format("{0} ClassificationFact", callScenario));

			mCallBible.Facts.Add("ClassificationFacts", expando);

			fp.Clear();
			fp = null;
			#endregion

			#region MergedDeviceFact Tests

			List<DeviceFacts> all_MergedDeviceFacts = stats.MergedDeviceFacts;
			// Merged facts hold one entry per device, so 1312's two legs must appear as a single
			// entry. Find confirms that both devices are present before the loop checks their
			// values.
			Assert.AreEqual(all_MergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");
			Assert.IsNotNull(all_MergedDeviceFacts.Find(item => item.DeviceID == "1312"));
			Assert.IsNotNull(all_MergedDeviceFacts.Find(item => item.DeviceID == "2303"));
			foreach (var dFact in all_MergedDeviceFacts)
			{
				if (dFact.DeviceID == "1312")
				{
					fp = dFact.ToDictionary();
					Assert.IsTrue(fp.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", callScenario, fp.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					expando = new ExpandoObject();
					expando.DeviceInteractionKey = dFact.DeviceInteractionKey;
					expando.InteractionKey = dFact.InteractionKey;
					expando.QueueInteractionKey = dFact.QueueInteractionKey;
					expando.NodeID = "1";
					expando.DeviceID = "1312";
					expando.NonACDRingingTime = 1;
					expando.NonACDCount = 1;
					expando.NonACDDuration = 3;
					expando.TransferOutCount = 1;
					expando.TransferOutToQueue = "3302";
					expando.TransferOutResultIsTransferred = 1;
					expando.HangupTimeStamp = "20200304 151303";
					expando.CompleteTimeStamp = "20200304 151303";
					expando.DateKey = 20200304;
					// The merged 1312 fact combines leg 1's non-ACD counters and TimeKey 151259
					// with leg 2's transfer-out fields and non-empty QueueInteractionKey.
					// OtherPartyDN and GlobalCallID are not set in this expected object.
					expando.TimeKey = 151259;

					AssertMock(fp, expando, string.Format("{0} Merged DeviceFact", callScenario));
					AssertFacts(fp, expando, string.Format("{0} Merged DeviceFact", callScenario));

					// Merged device expectations are stored as DeviceFacts1 and DeviceFacts2,
					// whereas the per-leg expectations above are not stored.
					mCallBible.Facts.Add("DeviceFacts1", expando);

					fp.Clear();
					fp = null;
				}
				if (dFact.DeviceID == "2303")
				{
					fp = dFact.ToDictionary();
					Assert.IsTrue(fp.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", callScenario, fp.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					expando = new ExpandoObject();
					expando.DeviceInteractionKey = dFact.DeviceInteractionKey;
					expando.InteractionKey = dFact.InteractionKey;
					expando.QueueInteractionKey = dFact.QueueInteractionKey;
					expando.NodeID = "2";
					expando.DeviceID = "2303";
					expando.ACDRingingTime = 7;
					expando.ACDCount = 1;
					expando.ACDDuration = 65;
					expando.WorkTimerCount = 1;
					expando.WorkTimerDuration = 19;
					expando.HangupTimeStamp = "20200304 151415";
					expando.CompleteTimeStamp = "20200304 151415";
					expando.DateKey = 20200304;
					// Agent 2303 has a single leg, so its merged expected values repeat that leg's
					// values, minus OtherPartyDN and GlobalCallID.
					expando.TimeKey = 151303;

					AssertMock(fp, expando, string.Format("{0} Merged DeviceFact", callScenario));
					AssertFacts(fp, expando, string.Format("{0} Merged DeviceFact", callScenario));

					mCallBible.Facts.Add("DeviceFacts2", expando);

					fp.Clear();
					fp = null;
				}
			}
			#endregion
		}

		#endregion
	}
}
