/*
 * Checks how one supervised internal transfer call is credited. Two agents are registered and the
 * stats are loaded. The call stats are then fetched by the test method's own name, and each fact
 * group is compared with hand-written expected values: interaction, customer, queue, per-device
 * legs and merged per-device rows. Each expected set is built as an ExpandoObject, checked against
 * the fact's property dictionary by AssertMock and AssertFacts, and the interaction, customer and
 * merged device sets are stored in mCallBible.Facts under fixed keys.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

using NUnit.Framework;


using jaltaRen.BAL.DataAnalysis;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

using jaltaRen.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture]
	internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
	{
		#region Call Scenario #1 [Out_SupervisedXferInternal]

		/// <summary>
		/// Call Scenario #1: agent 2501 calls out, consults 2504 and completes a supervised
		/// transfer to it.
		/// </summary>
		[Test]
		public void A1Out_SupervisedXferInternal()
		{
			dynamic mData = new ExpandoObject();
			{
				// The last argument here, "8" for 2501 and "9" for 2504, is the value later
				// expected as NodeID on each device's facts.
				yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 2501, true, true, "8");
				yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 2504, true, true, "9");

				// Both agents are added before Load is called.
				statsMgr.Load();
			}

			{
				// The scenario is looked up by the method name "A1Out_SupervisedXferInternal", so
				// renaming the test changes which stats GetStats returns.
				string CallScenarioName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				MitaiCallStats stats = GetStats(CallScenarioName);
				Assert.IsNotNull(stats, "Stats is NULL");
				Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
				// Prefixes every assertion message so a failure names the scenario and the fact
				// group.
				var filename = string.Format($"CallScenarioCrediting.{CallScenarioName}");

				#region Interaction Summary
				InteractionFacts iFact = stats.InteractionFacts;
				Dictionary<string, string> dProps = iFact.ToDictionary(true);
				// The property count is pinned, so adding or removing a property on the fact type
				// fails the test until the expectations here are updated.
				Assert.IsTrue(dProps.Count == 6, $"[{filename}] Interaction Fact property count has changed [{dProps.Count}]");
				mData = new ExpandoObject();
				mData.InteractionID = iFact.InteractionID;
				mData.ANI = "2501";
				mData.DNIS = "86135807500";
				// The interaction runs from 01:43:56 to 01:44:36, 40 seconds, ending when 2504
				// completes, later than the 01:44:23 hang-up on 2501.
				mData.StartTime = "20200430 014356";
				mData.EndTime = "20200430 014436";
				mData.CallerID = "H.A.Agt2501";

				// Both helpers get the same dictionary, expected object and label, so one expected
				// set is checked twice.
				AssertMock(dProps, mData, string.Format($"{filename} InteractionFact"));
				AssertFacts(dProps, mData, string.Format($"{filename} InteractionFact"));

				mCallBible.Facts.Add("InteractionFacts", mData);

				
				iFact = null;
				dProps.Clear();
				dProps = null;
				#endregion Interaction Summary

				#region Customer Summary
				CustomerFacts cFact = stats.CustomerFacts;
				dProps = cFact.ToDictionary();
				// The customer fact must be linked to an interaction, which shows as a non-empty
				// key.
				Assert.IsTrue((cFact.InteractionKey != Guid.Empty), $"cFact.InteractionKey != Guid.Empty");
				Assert.IsTrue(dProps.Count == 13, $"[{filename}] CustomerFact Fact property count has changed [{dProps.Count}]");
				mData = new ExpandoObject();
				mData.InteractionKey = cFact.InteractionKey;
				mData.CallerNumber = "2501";
				mData.IsInternal = true;
				mData.OtherPartyDN = "2504";
				mData.GlobalCallID = "E65DAB6BB902005481A3";
				mData.OfferedTimeStamp = "20200430 014356";
				// Offered at 01:43:56 and answered at 01:44:00 gives the 4-second OutDialtime
				// below, and answered to completed at 01:44:23 gives the 23-second OutDuration.
				mData.AnsweredTimeStamp = "20200430 014400";
				mData.CompletedTimeStamp = "20200430 014423";
				mData.HangUpTimeStamp = "20200430 014423";
				mData.DateKey = 20200430;
				// DateKey and TimeKey are integer forms of the offered timestamp, so 014356
				// becomes 14356 once the leading zero is dropped.
				mData.TimeKey = 14356;

				AssertMock(dProps, mData, string.Format($"{filename} CustomerFact"));
				AssertFacts(dProps, mData, string.Format($"{filename} CustomerFact"));

				mCallBible.Facts.Add("CustomerFacts", mData);

				cFact = null;
				dProps.Clear();
				dProps = null;
				#endregion Customer Summary

				#region Queue Analysis
				// No queue takes part in this scenario, so no queue facts are expected.
				Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");
				#endregion Queue Analysis

				#region Devices Facts
				var allDevsFacts = stats.DeviceFacts;
				// Device 2501 is expected to hold two legs (the outgoing call and the transfer
				// consult) and 2504 one leg.
				Assert.AreEqual(allDevsFacts.Count, 2, "AllDevicesFacts.Count");
				Assert.IsTrue(allDevsFacts.ContainsKey("2501"), "AllDevicesFacts.ContainsKey(2501)");
				Assert.AreEqual(allDevsFacts["2501"].Values.Count, 2, "AllDevicesFacts[2501].Values.Count");
				Assert.IsTrue(allDevsFacts.ContainsKey("2504"), "AllDevicesFacts.ContainsKey(2504)");
				Assert.AreEqual(allDevsFacts["2504"].Values.Count, 1, "AllDevicesFacts[2504].Values.Count");
				
				// Each branch is chosen by key, so the checks do not depend on the order in which
				// the dictionary yields its entries.
				foreach (var kvp in allDevsFacts)
				{
					if (kvp.Key == "2501")
					{
						// The leg index relies on the order the values come back: index 0 must be
						// the first outgoing call, index 1 the consult.
						DeviceFacts dFact = allDevsFacts["2501"].Values.ElementAt(0);
						dProps = dFact.ToDictionary();
						Assert.IsTrue(dProps.Count == 67, $"[{filename}] Device Fact property count has changed [{dProps.Count}]");

						Assert.IsTrue((dFact.DeviceInteractionKey != Guid.Empty), $"dFact.DeviceInteractionKey != Guid.Empty");
						Assert.IsTrue((dFact.InteractionKey != Guid.Empty), $"dFact.InteractionKey != Guid.Empty");
						// Every leg here must carry an interaction key and its own device key, but
						// no queue key.
						Assert.IsTrue((dFact.QueueInteractionKey == Guid.Empty), $"dFact.QueueInteractionKey == Guid.Empty");

						mData = new ExpandoObject();
						mData.DeviceInteractionKey = dFact.DeviceInteractionKey;
						mData.InteractionKey = dFact.InteractionKey;
						mData.QueueInteractionKey = dFact.QueueInteractionKey;

						mData.OtherPartyDN = "6135807500";
						mData.GlobalCallID = "E65DAB6BB902005481A3";
						mData.NodeID = "8";
						mData.DeviceID = "2501";
						mData.OutCount = 1;
						mData.OutDialtime = 4;
						mData.OutDuration = 23;
						mData.HangupTimeStamp = "20200430 014423";
						mData.CompleteTimeStamp = "20200430 014423";
						mData.DateKey = 20200430;
						mData.TimeKey = 14356;

						AssertMock(dProps, mData, string.Format($"{filename} DeviceFacts {kvp.Key} Leg {0}"));
						AssertFacts(dProps, mData, string.Format($"{filename} DeviceFacts {kvp.Key} Leg {0}"));
						dProps.Clear();
						dProps = null;


						// The second 2501 leg is the consult to 2504, with its own GlobalCallID
						// and a later TimeKey of 14417 (01:44:17).
						dFact = allDevsFacts["2501"].Values.ElementAt(1);
						dProps = dFact.ToDictionary();
						Assert.IsTrue(dProps.Count == 67, $"[{filename}] Device Fact property count has changed [{dProps.Count}]");

						Assert.IsTrue((dFact.DeviceInteractionKey != Guid.Empty), $"dFact.DeviceInteractionKey != Guid.Empty");
						Assert.IsTrue((dFact.InteractionKey != Guid.Empty), $"dFact.InteractionKey != Guid.Empty");
						Assert.IsTrue((dFact.QueueInteractionKey == Guid.Empty), $"dFact.QueueInteractionKey == Guid.Empty");

						mData = new ExpandoObject();
						mData.DeviceInteractionKey = dFact.DeviceInteractionKey;
						mData.InteractionKey = dFact.InteractionKey;
						mData.QueueInteractionKey = dFact.QueueInteractionKey;
						
						mData.OtherPartyDN = "2504";
						mData.GlobalCallID = "E65DAB6BB90200548003";
						mData.NodeID = "8";
						mData.DeviceID = "2501";
						mData.TransferOutCount = 1;
						mData.TransferOutDialTime = 1;
						// A 1-second consult dial plus 5 seconds of consultation, supervised, and
						// the result is a completed transfer.
						mData.TransferOutConsultDuration = 5;
						mData.TransferOutToDevice = "2504";
						mData.TransferOutWasSupervised = 1;
						mData.TransferOutResultIsTransferred = 1;
						mData.HangupTimeStamp = "20200430 014423";
						mData.CompleteTimeStamp = "20200430 014423";
						mData.DateKey = 20200430;
						mData.TimeKey = 14417;

						AssertMock(dProps, mData, string.Format($"{filename} DeviceFacts {kvp.Key} Leg {1}"));
						AssertFacts(dProps, mData, string.Format($"{filename} DeviceFacts {kvp.Key} Leg {1}"));
						dProps.Clear();
						dProps = null;
					}
					else if (kvp.Key == "2504")
					{
						DeviceFacts dFact = allDevsFacts["2504"].Values.ElementAt(0);
						dProps = dFact.ToDictionary();
						Assert.IsTrue(dProps.Count == 67, $"[{filename}] Device Fact property count has changed [{dProps.Count}]");

						Assert.IsTrue((dFact.DeviceInteractionKey != Guid.Empty), $"dFact.DeviceInteractionKey != Guid.Empty");
						Assert.IsTrue((dFact.InteractionKey != Guid.Empty), $"dFact.InteractionKey != Guid.Empty");
						Assert.IsTrue((dFact.QueueInteractionKey == Guid.Empty), $"dFact.QueueInteractionKey == Guid.Empty");

						mData = new ExpandoObject();
						mData.DeviceInteractionKey = dFact.DeviceInteractionKey;
						mData.InteractionKey = dFact.InteractionKey;
						mData.QueueInteractionKey = dFact.QueueInteractionKey;

						mData.OtherPartyDN = "6135807500";
						mData.GlobalCallID = "E65DAB6BB9020054821B";
						mData.NodeID = "9";
						mData.DeviceID = "2504";
						// The values agree: the leg starts at 01:44:17, rings for 1 second and
						// lasts 18 seconds, reaching the 01:44:36 interaction end.
						mData.NonACDRingingTime = 1;
						mData.NonACDCount = 1;
						mData.NonACDDuration = 18;
						mData.TransferInCount = 1;
						mData.TransferInConsultDuration = 5;
						mData.TransferInFromDevice = "2501";
						mData.TransferInWasSupervised = 1;
						// 2504 expects no HangupTimeStamp, unlike the 2501 legs.
						mData.CompleteTimeStamp = "20200430 014436";
						mData.DateKey = 20200430;
						mData.TimeKey = 14417;

						AssertMock(dProps, mData, string.Format($"{filename} DeviceFacts {kvp.Key} Leg {0}"));
						AssertFacts(dProps, mData, string.Format($"{filename} DeviceFacts {kvp.Key} Leg {0}"));
						dProps.Clear();
						dProps = null;
					}
				}

				#region Merged DeviceFacts (temporary)
				// Merged facts hold one row per device, so 2501's two legs must collapse into a
				// single row.
				var allDevsFacts2 = stats.MergedDeviceFacts;
				Assert.AreEqual(allDevsFacts2.Count, 2, "MergedDevicesFacts.Count");
				Assert.IsNotNull(allDevsFacts2.Find(item => item.DeviceID == "2501"));
				Assert.IsNotNull(allDevsFacts2.Find(item => item.DeviceID == "2504"));

				foreach(var dFact in allDevsFacts2)
				{
					if(dFact.DeviceID == "2501")
					{
						dProps = dFact.ToDictionary();
						Assert.IsTrue(dProps.Count == 67, $"[{filename}] Device Fact property count has changed [{dProps.Count}]");

						Assert.IsTrue((dFact.DeviceInteractionKey != Guid.Empty), $"dFact.DeviceInteractionKey != Guid.Empty");
						Assert.IsTrue((dFact.InteractionKey != Guid.Empty), $"dFact.InteractionKey != Guid.Empty");
						Assert.IsTrue((dFact.QueueInteractionKey == Guid.Empty), $"dFact.QueueInteractionKey == Guid.Empty");

						mData = new ExpandoObject();
						mData.DeviceInteractionKey = dFact.DeviceInteractionKey;
						mData.InteractionKey = dFact.InteractionKey;
						mData.QueueInteractionKey = dFact.QueueInteractionKey;

						// The merged 2501 row combines both legs: the Out counters from leg 0 and
						// the TransferOut counters from leg 1. OtherPartyDN and GlobalCallID are
						// left out because the legs differ on them.
						mData.NodeID = "8";
						mData.DeviceID = "2501";
						mData.OutCount = 1;
						mData.OutDialtime = 4;
						mData.OutDuration = 23;

						mData.TransferOutCount = 1;
						mData.TransferOutDialTime = 1;
						mData.TransferOutConsultDuration = 5;
						mData.TransferOutToDevice = "2504";
						mData.TransferOutWasSupervised = 1;
						mData.TransferOutResultIsTransferred = 1;

						mData.HangupTimeStamp = "20200430 014423";
						mData.CompleteTimeStamp = "20200430 014423";
						mData.DateKey = 20200430;
						// The merged row keeps the first leg's TimeKey 14356, not the consult
						// leg's 14417.
						mData.TimeKey = 14356;

						AssertMock(dProps, mData, string.Format($"{filename} Merged DeviceFact"));
						AssertFacts(dProps, mData, string.Format($"{filename} Merged DeviceFact"));

						mCallBible.Facts.Add("DeviceFacts1", mData);

						dProps.Clear();
						dProps = null;
					}
					

					// A separate if rather than else-if; the DeviceID checks are exclusive, so
					// each row still matches one branch at most.
					if (dFact.DeviceID == "2504")
					{
						dProps = dFact.ToDictionary();
						Assert.IsTrue(dProps.Count == 67, $"[{filename}] Device Fact property count has changed [{dProps.Count}]");

						Assert.IsTrue((dFact.DeviceInteractionKey != Guid.Empty), $"dFact.DeviceInteractionKey != Guid.Empty");
						Assert.IsTrue((dFact.InteractionKey != Guid.Empty), $"dFact.InteractionKey != Guid.Empty");
						Assert.IsTrue((dFact.QueueInteractionKey == Guid.Empty), $"dFact.QueueInteractionKey == Guid.Empty");

						mData = new ExpandoObject();
						mData.DeviceInteractionKey = dFact.DeviceInteractionKey;
						mData.InteractionKey = dFact.InteractionKey;
						mData.QueueInteractionKey = dFact.QueueInteractionKey;

						// 2504 had a single leg, so its merged expectations equal the per-leg ones
						// except for OtherPartyDN and GlobalCallID.
						mData.NodeID = "9";
						mData.DeviceID = "2504";
						mData.NonACDRingingTime = 1;
						mData.NonACDCount = 1;
						mData.NonACDDuration = 18;
						mData.TransferInCount = 1;
						mData.TransferInConsultDuration = 5;
						mData.TransferInFromDevice = "2501";
						mData.TransferInWasSupervised = 1;
						mData.CompleteTimeStamp = "20200430 014436";
						mData.DateKey = 20200430;
						mData.TimeKey = 14417;

						AssertMock(dProps, mData, string.Format($"{filename} Merged DeviceFact"));
						AssertFacts(dProps, mData, string.Format($"{filename} Merged DeviceFact"));

						// The two merged device sets are recorded as DeviceFacts1 and
						// DeviceFacts2, next to the interaction and customer sets.
						mCallBible.Facts.Add("DeviceFacts2", mData);

						dProps.Clear();
						dProps = null;
					}
				}
				#endregion Merged DeviceFacts (temporary)
				#endregion Devices Facts
			}
		}

		#endregion Call Scenario #1 [Out_SupervisedXferInternal]

		
	}
}
