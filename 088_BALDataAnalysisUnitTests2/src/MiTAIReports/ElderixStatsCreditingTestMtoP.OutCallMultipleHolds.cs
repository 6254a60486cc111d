/*
 * Checks the statistics built for one internal outbound call between two agent devices, 2303
 * calling 2301, with two holds. After setting up the node and agents and loading the stats
 * manager, it compares each fact group with an expected dynamic object: the interaction, the
 * customer, the per-device legs and the merged device facts. Each expectation goes through both
 * AssertMock and AssertFacts, and the interaction, customer and merged device expectations are
 * then stored in mCallBible.Facts under named keys. Generated key values are copied from the
 * actual facts, because only their non-empty state can be predicted.
 */
#region Namespaces
using System;
using System.Reflection;
using System.Dynamic;
using System.Collections.Generic;
using System.Linq;

using NUnit.Framework;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Devices;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

#endregion

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture]
	partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
	{
		[Test]
		public void OutCallMultipleHolds()
		{
			// The node value "2" passed here is the NodeID expected on every device fact below.
			yf.AddExtn(Global.YoursiteDS, "2", "1305");
			// Agents 2301 and 2303 are the two DeviceIDs that the device fact assertions look for.
			yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
			yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");

			// Loading must come after both agents are added, and before GetStats reads the
			// results.
			statsMgr.Load();

			dynamic v;
			Dictionary<string, string> l;

			// The test's own name selects the stats to check and prefixes every assertion message.
			string methodName = MethodInfo.GetCurrentMethod().Name;

			jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts.MitaiCallStats mStats = GetStats(methodName);

			Assert.IsNotNull(mStats);

			string assertMethodName = string.Format("CallScenarioCrediting.{0}", methodName);
			// The expected GlobalCallID, shared by the customer fact and both device legs.
			string lg = "E65DAB6BB9020AB9C36B";

			var iFact = mStats.InteractionFacts;

			l = iFact.ToDictionary(true);
			// The count guards against properties being added to or removed from the fact; the six
			// values in the expectation below match this count.
			Assert.IsTrue(l.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", assertMethodName, l.Count));

			v = new ExpandoObject();
			v.InteractionID = iFact.InteractionID;
			// The span from 184935 to 185057 is 82 seconds: 1 second of dialling plus 81 seconds
			// connected.
			v.StartTime = "20200402 184935";
			v.EndTime = "20200402 185057";
			// ANI 2303 against DNIS 2301 marks 2303 as the calling side, which is why 2303 gets
			// Out counters and 2301 gets NonACD counters further down.
			v.DNIS = "2301";
			v.ANI = "2303";
			v.CallerID = "Alex Sample";

			AssertMock(l, v, string.Format("{0} InteractionFact", assertMethodName));

			AssertFacts(l, v, string.Format("{0} InteractionFact", assertMethodName));

			mCallBible.Facts.Add("InteractionFacts", v);

			var c1Fact = mStats.CustomerFacts;

			l = c1Fact.ToDictionary();
			// The thirteen values set in the expectation below match this count.
			Assert.IsTrue(l.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", assertMethodName, l.Count));

			v = new ExpandoObject();
			v.InteractionKey = c1Fact.InteractionKey;
			v.OtherPartyDN = "2301";
			v.GlobalCallID = lg;
			v.CallerNumber = "2303";
			v.IsInternal = true;
			v.OfferedTimeStamp = "20200402 184935";
			// Answered one second after being offered, which matches OutDialtime and
			// NonACDRingingTime of 1.
			v.AnsweredTimeStamp = "20200402 184936";
			v.CompletedTimeStamp = "20200402 185057";
			v.HangUpTimeStamp = "20200402 185057";
			// Two holds lasting 34 seconds in total, repeated on device 2303 as OutHoldCount and
			// OutHoldDuration.
			v.HoldCount = 2;
			v.HoldDuration = 34;
			// DateKey and TimeKey are the date and time parts of OfferedTimeStamp: 20200402 and
			// 184935.
			v.DateKey = 20200402;
			v.TimeKey = 184935;

			AssertMock(l, v, string.Format("{0} CustomerFact", assertMethodName));

			AssertFacts(l, v, string.Format("{0} CustomerFact", assertMethodName));

			mCallBible.Facts.Add("CustomerFacts", v);

			// No queue takes part in this call, so there are no queue facts, and every
			// QueueInteractionKey must be empty.
			Assert.AreEqual(mStats.QueueFacts.Count, 0, "AllQueueFacts.Count");

            var devBible = mStats.DeviceFacts;
			// Each device is expected to have exactly one leg, and each leg is read at index 0.
			Assert.AreEqual(devBible.Count, 2, "AllDevicesFacts.Count");

			Assert.IsTrue(devBible.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
			Assert.AreEqual(devBible["2301"].Values.Count, 1, "AllDevicesFacts[2301].Values.Count");

			Assert.IsTrue(devBible.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
			Assert.AreEqual(devBible["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");

			int Start = 1;
			foreach (var dev in devBible)
			{
				if (dev.Key == "2303")
				{
                    var dFact2303_Leg0 = devBible["2303"].Values.ElementAt(0); 

					l = dFact2303_Leg0.ToDictionary();
					Assert.IsTrue(l.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", assertMethodName, l.Count));

					// Generated keys are checked only for being set, then copied into the
					// expectation so that the comparison does not fail on their values.
					Assert.IsTrue(dFact2303_Leg0.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact2303_Leg0.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact2303_Leg0.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

					v = new ExpandoObject();
					v.DeviceInteractionKey = dFact2303_Leg0.DeviceInteractionKey;
					v.InteractionKey = dFact2303_Leg0.InteractionKey;
					v.QueueInteractionKey = Guid.Empty;
					v.OtherPartyDN = "2301";
					v.GlobalCallID = lg;
					v.NodeID = "2";
					v.DeviceID = "2303";
					v.OutCount = 1;
					v.OutDialtime = 1;
					// 81 seconds, from the answer at 184936 to completion at 185057.
					v.OutDuration = 81;
					v.OutHoldCount = 2;
					v.OutHoldDuration = 34;
					v.CompleteTimeStamp = "20200402 185057";
					v.HangupTimeStamp = "20200402 185057";
					v.DateKey = 20200402;
					v.TimeKey = 184935;

					AssertMock(l, v, string.Format("{0} DeviceFacts {1} Leg {2}", assertMethodName, dev.Key, 0));

					AssertFacts(l, v, string.Format("{0} DeviceFacts {1} Leg {2}", assertMethodName, dev.Key, 0));
				}
				else if (dev.Key == "2301")
				{
                    var dFact2301_Leg0 = devBible["2301"].Values.ElementAt(0); 

					l = dFact2301_Leg0.ToDictionary();
					Assert.IsTrue(l.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", assertMethodName, l.Count));

					Assert.IsTrue(dFact2301_Leg0.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact2301_Leg0.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact2301_Leg0.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

					v = new ExpandoObject();
					v.DeviceInteractionKey = dFact2301_Leg0.DeviceInteractionKey;
					v.InteractionKey = dFact2301_Leg0.InteractionKey;
					v.QueueInteractionKey = Guid.Empty;
					v.OtherPartyDN = "2303";
					v.GlobalCallID = lg;
					v.NodeID = "2";
					v.DeviceID = "2301";
					// The receiving side is counted as a non-ACD call rather than an outbound one.
					v.NonACDCount = 1;
					v.NonACDDuration = 81;
					v.NonACDRingingTime = 1;
					v.CompleteTimeStamp = "20200402 185057";
					v.DateKey = 20200402;
					v.TimeKey = 184935;

					AssertMock(l, v, string.Format("{0} DeviceFacts {1} Leg {2}", assertMethodName, dev.Key, 0));

					AssertFacts(l, v, string.Format("{0} DeviceFacts {1} Leg {2}", assertMethodName, dev.Key, 0));
				}

				// Per-leg results are only compared and are not stored in mCallBible, so l can be
				// dropped after each device.
				l.Clear();
				l = null;
			}

            // The merged facts are compared with the same values as the legs, except that
            // OtherPartyDN and GlobalCallID are left out of the expectation.
            var mDevFacts = mStats.MergedDeviceFacts;
			Assert.AreEqual(mDevFacts.Count, 2, "MergedDevicesFacts.Count");
			Assert.IsNotNull(mDevFacts.Find(item => item.DeviceID == "2301"));
			Assert.IsNotNull(mDevFacts.Find(item => item.DeviceID == "2303"));

			// Numbering restarts at 1, so the keys are DeviceFacts1 and DeviceFacts2 in the order
			// mDevFacts is enumerated, not in DeviceID order.
			Start = 1;
			foreach (var dev in mDevFacts)
			{
				if (dev.DeviceID == "2303")
				{
					l = dev.ToDictionary();
					Assert.IsTrue(l.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", assertMethodName, l.Count));

					Assert.IsTrue(dev.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dev.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dev.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

					v = new ExpandoObject();
					v.DeviceInteractionKey = dev.DeviceInteractionKey;
					v.InteractionKey = dev.InteractionKey;
					v.QueueInteractionKey = Guid.Empty;
					v.NodeID = "2";
					v.DeviceID = "2303";
					v.OutCount = 1;
					v.OutDialtime = 1;
					v.OutDuration = 81;
					v.OutHoldCount = 2;
					v.OutHoldDuration = 34;
					v.CompleteTimeStamp = "20200402 185057";
					v.HangupTimeStamp = "20200402 185057";
					v.DateKey = 20200402;
					v.TimeKey = 184935;

					AssertMock(l, v, string.Format("{0} MergedDeviceFacts {1}", assertMethodName, dev.DeviceID));

					AssertFacts(l, v, string.Format("{0} MergedDeviceFacts {1}", assertMethodName, dev.DeviceID));

					// Start is incremented after it is formatted, so the first merged device
					// stored gets key suffix 1.
					mCallBible.Facts.Add(string.Format("DeviceFacts{0}", Start++), v);
				}
				else if (dev.DeviceID == "2301")
				{
					l = dev.ToDictionary();
					Assert.IsTrue(l.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", assertMethodName, l.Count));

					Assert.IsTrue(dev.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dev.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dev.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

					v = new ExpandoObject();
					v.DeviceInteractionKey = dev.DeviceInteractionKey;
					v.InteractionKey = dev.InteractionKey;
					v.QueueInteractionKey = Guid.Empty;
					v.NodeID = "2";
					v.DeviceID = "2301";
					v.NonACDCount = 1;
					v.NonACDDuration = 81;
					v.NonACDRingingTime = 1;
					v.CompleteTimeStamp = "20200402 185057";
					v.DateKey = 20200402;
					v.TimeKey = 184935;

					AssertMock(l, v, string.Format("{0} MergedDeviceFacts {1}", assertMethodName, dev.DeviceID));

					AssertFacts(l, v, string.Format("{0} MergedDeviceFacts {1}", assertMethodName, dev.DeviceID));

					mCallBible.Facts.Add(string.Format("DeviceFacts{0}", Start++), v);
				}

				// Only the dictionary made from the fact is cleared, and the expectation v already
				// added to mCallBible.Facts is unaffected.
				l.Clear();
				l = null;
			}
		}
	}
}
