/*
 * Seeds the core DB with agent extension 2301 and messaging port 1312, loads the stats manager,
 * then fetches the stats that GetStats returns for this test's method name. The fact families are
 * checked in a fixed order: the interaction fact, the customer fact, the empty queue facts, the
 * per-leg device facts, two classification facts and finally the merged device facts. For each
 * fact, the test builds an ExpandoObject of expected values and passes it, together with the
 * fact's dictionary, to AssertMock and AssertFacts. Generated keys are copied from the facts
 * themselves, so only scenario values are fixed, and several expected sets are saved into
 * mCallBible.Facts.
 */
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using System.Dynamic;
using System;
using System.Reflection;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
	internal partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
	{
        [Test]
        public void IVRNonACD_A1_SameC2()
        {
            // Reused as the expected-values bag; every section assigns a fresh ExpandoObject
            // before filling it, so properties from one fact's expectations never carry into the
            // next.
            dynamic coreData0 = new ExpandoObject();

			// AA-CCD - Agent added to the core DB
			yf.AddExtn(Global.YoursiteDS, "2", "2301", ExtensionTypes.Agent);
			// Agent 2301 is created on node "2", which matches the NodeID and DeviceNodeID values
			// that the 2301 device and classification facts expect below.
			yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");

			// Port 1312 is registered under media server "1"'s key; the 1312 device facts below
			// expect NodeID "1".
			yf.AddMessagingPort(Global.YoursiteDS, (mMediaservers["1"] as Device).PKey, "1312");

			// Runs after all three devices have been added, so the load happens with them already
			// in the core DB.
			statsMgr.Load();

			Dictionary<string, string> dic;

			// The method name picks the scenario data in GetStats and prefixes every assertion
			// label, so renaming the test changes which stats are loaded.
			string methodName = MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(methodName);

            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");



            var statName = $"CallScenarioCrediting.{methodName}";
            var cFact = stats.InteractionFacts;
            dic = cFact.ToDictionary(true);
			// Each property-count assert fails as soon as a fact gains or loses a property, before
			// any values are compared, so the expected sets are re-checked whenever a schema
			// changes.
			Assert.IsTrue(dic.Count == 6, $"[{statName}] Interaction Fact property count has changed [{dic.Count}]");

            coreData0 = new ExpandoObject();
			// The interaction ID is taken from the fact itself because it is generated; only the
			// call data that follows is fixed.
			coreData0.InteractionID = cFact.InteractionID;
			coreData0.ANI = "6135555054";
			coreData0.DNIS = "1330";
			// Timestamps use "yyyyMMdd HHmmss"; 115738 to 115921 spans 103 seconds for the whole
			// call.
			coreData0.StartTime = "20200302 115738";
			coreData0.EndTime = "20200302 115921";
			coreData0.CallerID = "K.External";
            AssertMock(this, dic, coreData0, $"{statName} InteractionFact");
            AssertFacts(this, dic, coreData0, $"{statName} InteractionFact");

            // Saved under a fixed key only after both comparisons have passed.
            mCallBible.Facts.Add("InteractionFacts", coreData0);
			cFact = null;
			dic.Clear(); dic = null;

			var cFact2 = stats.CustomerFacts;
			dic = cFact2.ToDictionary();

            // The customer fact must be linked to an interaction; its key is then copied into the
            // expected set instead of being fixed.
            Assert.IsTrue(cFact2.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
			Assert.IsTrue(dic.Count == 13, $"[{statName}] CustomerFact Fact property count has changed [{dic.Count}]");
            coreData0 = new ExpandoObject();
			coreData0.InteractionKey = cFact2.InteractionKey;
			coreData0.CallerNumber = "6135555054";
			// The other party is agent 2301, not port 1312, and the GlobalCallID ending 9646
			// matches the 2301 device leg rather than either 1312 leg.
			coreData0.OtherPartyDN = "2301";
			coreData0.IsInternal = false;
			coreData0.GlobalCallID = "3B45F580D65B00B69646";
			coreData0.OfferedTimeStamp = "20200302 115738";
			// Answered 11 seconds after being offered (115738 to 115749).
			coreData0.AnsweredTimeStamp = "20200302 115749";
			coreData0.CompletedTimeStamp = "20200302 115921";
			// DateKey and TimeKey are the OfferedTimeStamp split into integers: 20200302 and
			// 115738.
			coreData0.DateKey = 20200302;
			coreData0.TimeKey = 115738;
            AssertMock(this, dic, coreData0, $"{statName} CustomerFact");
            AssertFacts(this, dic, coreData0, $"{statName} CustomerFact");

            mCallBible.Facts.Add("CustomerFacts", coreData0);
			cFact2 = null;
			dic.Clear(); dic = null;

			// The scenario yields no queue facts; every device fact below also requires
			// QueueInteractionKey to be Guid.Empty.
			Assert.AreEqual(stats.QueueFacts.Count, 0, $"AllQueueFacts.Count");

			var devFacts = stats.DeviceFacts;
			// Two devices: 1312 has two legs and 2301 has one, as the next asserts check.
			Assert.AreEqual(devFacts.Count, 2, $"AllDevicesFacts.Count");
			Assert.IsTrue(devFacts.ContainsKey("1312"), $"AllDevicesFacts.ContainsKey(1312)");
			Assert.AreEqual(devFacts["1312"].Values.Count, 2, $"AllDevicesFacts[1312].Values.Count");
			Assert.IsTrue(devFacts.ContainsKey("2301"), $"AllDevicesFacts.ContainsKey(2301)");
			Assert.AreEqual(devFacts["2301"].Values.Count, 1, $"AllDevicesFacts[2301].Values.Count");

			foreach (var kvp in devFacts)
			{
				if (kvp.Key == "1312")
				{
                    // Legs are read by position, so the enumeration order of Values decides which
                    // expected set each leg is compared with; a change in that order would swap
                    // the two 1312 expectations.
                    var dFact = kvp.Value.Values.ElementAt(0);

					dic = dFact.ToDictionary();
					Assert.IsTrue(dic.Count == 67, $"[{statName}] Device Fact property count has changed [{dic.Count}]");

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, $"dFact.QueueInteractionKey == Guid.Empty");
					coreData0 = new ExpandoObject();
					coreData0.DeviceInteractionKey = dFact.DeviceInteractionKey;
					coreData0.InteractionKey = dFact.InteractionKey;
					coreData0.QueueInteractionKey = dFact.QueueInteractionKey;
					coreData0.OtherPartyDN = "6135555054";
					coreData0.GlobalCallID = "3B45F580D65B00B695EF";
					coreData0.NodeID = "1";
					coreData0.DeviceID = "1312";
					// Ringing 2 s plus duration 4 s equals the 6 s from TimeKey 115738 to the
					// hangup at 115744.
					coreData0.NonACDRingingTime = 2;
					coreData0.NonACDCount = 1;
					coreData0.NonACDDuration = 4;
					coreData0.HangupTimeStamp = "20200302 115744";
					coreData0.CompleteTimeStamp = "20200302 115744";
					coreData0.DateKey = 20200302;
					coreData0.TimeKey = 115738;
                    AssertMock(this, dic, coreData0, $"{statName} DeviceFact Legs");
                    AssertFacts(this, dic, coreData0, $"{statName} DeviceFact Legs");
					dic.Clear(); dic = null;

					// The second 1312 leg starts at 115743 with its own GlobalCallID and carries
					// the transfer out to 2301; it sets no NonACD values.
					dFact = kvp.Value.Values.ElementAt(1);
					dic = dFact.ToDictionary();
					Assert.IsTrue(dic.Count == 67, $"[{statName}] Device Fact property count has changed [{dic.Count}]");

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, $"dFact.QueueInteractionKey == Guid.Empty");
					coreData0 = new ExpandoObject();
					coreData0.DeviceInteractionKey = dFact.DeviceInteractionKey;
					coreData0.InteractionKey = dFact.InteractionKey;
					coreData0.QueueInteractionKey = dFact.QueueInteractionKey;
					coreData0.OtherPartyDN = "2301";
					coreData0.GlobalCallID = "3B45F580D65B00B69641";
					coreData0.NodeID = "1";
					coreData0.DeviceID = "1312";
					coreData0.TransferOutCount = 1;
					coreData0.TransferOutToDevice = "2301";
					coreData0.TransferOutResultIsTransferred = 1;
					coreData0.HangupTimeStamp = "20200302 115744";
					coreData0.CompleteTimeStamp = "20200302 115744";
					coreData0.DateKey = 20200302;
					coreData0.TimeKey = 115743;
                    AssertMock(this, dic, coreData0, $"{statName} DeviceFact Legs");
                    AssertFacts(this, dic, coreData0, $"{statName} DeviceFact Legs");
					dic.Clear(); dic = null;
				}

				if (kvp.Key == "2301")
				{
					var dFact = kvp.Value.Values.ElementAt(0);

					dic = dFact.ToDictionary();
					Assert.IsTrue(dic.Count == 67, $"[{statName}] Device Fact property count has changed [{dic.Count}]");

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, $"dFact.QueueInteractionKey == Guid.Empty");
					coreData0 = new ExpandoObject();
					coreData0.DeviceInteractionKey = dFact.DeviceInteractionKey;
					coreData0.InteractionKey = dFact.InteractionKey;
					coreData0.QueueInteractionKey = dFact.QueueInteractionKey;
					coreData0.OtherPartyDN = "6135555054";
					coreData0.GlobalCallID = "3B45F580D65B00B69646";
					coreData0.NodeID = "2";
					coreData0.DeviceID = "2301";
					// Ringing 6 s plus duration 92 s equals the 98 s from TimeKey 115743 to the
					// hangup at 115921.
					coreData0.NonACDRingingTime = 6;
					coreData0.NonACDCount = 1;
					coreData0.NonACDDuration = 92;
					coreData0.TransferInCount = 1;
					// The transfer-in side mirrors the second 1312 leg's TransferOutToDevice
					// "2301".
					coreData0.TransferInFromDevice = "1312";
					coreData0.TransferInWasComplete = 1;
					coreData0.HangupTimeStamp = "20200302 115921";
					coreData0.CompleteTimeStamp = "20200302 115921";
					coreData0.DateKey = 20200302;
					coreData0.TimeKey = 115743;
                    AssertMock(this, dic, coreData0, $"{statName} DeviceFact Legs");
                    AssertFacts(this, dic, coreData0, $"{statName} DeviceFact Legs");
                    dic.Clear(); dic = null;
				}
			}


			var classFacts = stats.ClassificationFacts;
			// Two classification facts are expected, both for account code "11" entered on device
			// 2301.
			Assert.AreEqual(classFacts.Count, 2, $"{statName} AllClassificationFacts.Count Expected 2 was {classFacts.Count} ");

			// Like the device legs, classifications are taken by position: the earlier code entry
			// (115855) is expected first and the later one (115908) second.
			var cls1 = classFacts.ElementAt(0);
			Assert.IsTrue(cls1.InteractionKey != Guid.Empty, $"cFacts.InteractionKey != Guid.Empty");
			Assert.IsTrue(cls1.ClassificationID != Guid.Empty, $"clsFacts.ClassificationID != Guid.Empty");
			dic = cls1.ToDictionary();
			Assert.IsTrue(dic.Count == 11, $"[{statName}] ClassificationFacts property count has changed [{dic.Count}]");
            coreData0 = new ExpandoObject();
			coreData0.InteractionKey = cls1.InteractionKey;
			coreData0.ClassificationID = cls1.ClassificationID;
			coreData0.AccountCode = "11";
			coreData0.DeviceID = "2301";
			coreData0.DeviceNodeID = "2";
			coreData0.CodeEnteredTimeStamp = "20200302 115855";
			coreData0.DateKey = 20200302;
			// In both classification facts, TimeKey is one second earlier than
			// CodeEnteredTimeStamp (115854 vs 115855 here, 115907 vs 115908 below).
			coreData0.TimeKey = 115854;
			coreData0.GlobalCallID = "3B45F580D65B00B69646";
            AssertMock(this, dic, coreData0, $"{statName} ClassificationFact");
            AssertFacts(this, dic, coreData0, $"{statName} ClassificationFact");

			mCallBible.Facts.Add("ClassificationFacts1", coreData0);
			dic.Clear(); dic = null;

            var cls2 = classFacts.ElementAt(1);
			Assert.IsTrue(cls2.InteractionKey != Guid.Empty, $"cFacts.InteractionKey != Guid.Empty");
			Assert.IsTrue(cls2.ClassificationID != Guid.Empty, $"clsFacts.ClassificationID != Guid.Empty");
			dic = cls2.ToDictionary();
			Assert.IsTrue(dic.Count == 11, $"[{statName}] ClassificationFacts property count has changed [{dic.Count}]");
            coreData0 = new ExpandoObject();
			coreData0.InteractionKey = cls2.InteractionKey;
			coreData0.ClassificationID = cls2.ClassificationID;
			coreData0.AccountCode = "11";
			coreData0.DeviceID = "2301";
			coreData0.DeviceNodeID = "2";
			coreData0.CodeEnteredTimeStamp = "20200302 115908";
			coreData0.DateKey = 20200302;
			coreData0.TimeKey = 115907;
			coreData0.GlobalCallID = "3B45F580D65B00B69646";

            AssertMock(this, dic, coreData0, $"{statName} ClassificationFact");
            AssertFacts(this, dic, coreData0, $"{statName} ClassificationFact");
            mCallBible.Facts.Add("ClassificationFacts2", coreData0);
			dic.Clear(); dic = null;

			// Merged facts hold one entry per device, so the two 1312 legs must collapse into a
			// single fact.
			var devFactsMerged = stats.MergedDeviceFacts;
			Assert.AreEqual(devFactsMerged.Count, 2, $"MergedDevicesFacts.Count");
			// Find only confirms that each device is present; the loop below compares the values.
			Assert.IsNotNull(devFactsMerged.Find(item => (item.DeviceID == "1312")));
			Assert.IsNotNull(devFactsMerged.Find(item => (item.DeviceID == "2301")));

			foreach (var dFact in devFactsMerged)
			{
				if (dFact.DeviceID == "1312")
				{
					dic = dFact.ToDictionary();
					Assert.IsTrue(dic.Count == 67, $"[{statName}] Device Fact property count has changed [{dic.Count}]");

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, $"dFact.QueueInteractionKey == Guid.Empty");
                    coreData0 = new ExpandoObject();
					coreData0.DeviceInteractionKey = dFact.DeviceInteractionKey;
					coreData0.InteractionKey = dFact.InteractionKey;
					coreData0.QueueInteractionKey = dFact.QueueInteractionKey;
					coreData0.NodeID = "1";
					coreData0.DeviceID = "1312";
					// The merged 1312 fact combines the NonACD values of the first leg with the
					// transfer-out values of the second, keeps the first leg's TimeKey 115738, and
					// expects no OtherPartyDN or GlobalCallID.
					coreData0.NonACDRingingTime = 2;
					coreData0.NonACDCount = 1;
					coreData0.NonACDDuration = 4;
					coreData0.TransferOutCount = 1;
					coreData0.TransferOutToDevice = "2301";
					coreData0.TransferOutResultIsTransferred = 1;
					coreData0.HangupTimeStamp = "20200302 115744";
					coreData0.CompleteTimeStamp = "20200302 115744";
					coreData0.DateKey = 20200302;
					coreData0.TimeKey = 115738;
					AssertMock(this, dic, coreData0, $"{statName} Merged DeviceFact");
					AssertFacts(this, dic, coreData0, $"{statName} Merged DeviceFact");
					dic.Clear(); dic = null;

					mCallBible.Facts.Add("DeviceFacts1", coreData0);
				}

				if (dFact.DeviceID == "2301")
				{
					dic = dFact.ToDictionary();
					Assert.IsTrue(dic.Count == 67, $"[{statName}] Device Fact property count has changed [{dic.Count}]");

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, $"dFact.QueueInteractionKey == Guid.Empty");
                    coreData0 = new ExpandoObject();
					coreData0.DeviceInteractionKey = dFact.DeviceInteractionKey;
					coreData0.InteractionKey = dFact.InteractionKey;
					coreData0.QueueInteractionKey = dFact.QueueInteractionKey;
					coreData0.OtherPartyDN = "6135555054";
					coreData0.GlobalCallID = "3B45F580D65B00B69646";
					coreData0.NodeID = "2";
					coreData0.DeviceID = "2301";
					// The merged 2301 values differ from its single leg: ringing 5 s instead of 6,
					// and hangup 115920 instead of 115921. Ringing 5 plus duration 92 equals the
					// 97 s from 115743 to 115920.
					coreData0.NonACDRingingTime = 5;
					coreData0.NonACDCount = 1;
					coreData0.NonACDDuration = 92;
					coreData0.TransferInCount = 1;
					coreData0.TransferInFromDevice = "1312";
					coreData0.TransferInWasComplete = 1;
					coreData0.HangupTimeStamp = "20200302 115920";
					coreData0.CompleteTimeStamp = "20200302 115920";
					coreData0.DateKey = 20200302;
					coreData0.TimeKey = 115743;
                    AssertMock(this, dic, coreData0, $"{statName} Merged DeviceFact");
                    AssertFacts(this, dic, coreData0, $"{statName} Merged DeviceFact");
                    dic.Clear(); dic = null;

					// The key is used exactly as written.
					mCallBible.Facts.Add("DviceFacts2", coreData0);
				}
			}
        }
    }
}
