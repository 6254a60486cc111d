/*
 * Checks the statistics built for a recorded call scenario whose expected values describe agent
 * 2601 answering a non-queued call, consulting agent 2602 and then conferencing it in. The test
 * registers both agents, loads the statistics manager, fetches the stats by its own method name
 * and checks them in turn: the interaction fact, the customer fact, the per-leg device facts and
 * the merged device facts. Each stage builds an ExpandoObject of expected values and passes it
 * with the fact's dictionary to AssertMock and AssertFacts; some stages then store it in
 * mCallBible.Facts. Because NUnit assertions throw, a failure stops the test before any later
 * stage or store runs.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture]
	partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
	{
		/// <summary>
		/// The method name is also the scenario key, so renaming this test changes which stats
		/// GetStats is asked for and the prefix used in every failure message.
		/// </summary>
		[Test]
		public void NonACDA1_ConsultA2_Conference()
		{
			// Both agents are added on the same data source, enabled, logged on and on team "2".
			// The device facts below expect NodeID "2" and device IDs matching these UCN values.
			yf.AddAgent
			(
				  dmgr: Global.YoursiteDS
				, UCN: 2601
				, enabled: true
				, logon: true
				, team: "2"
			);
			yf.AddAgent
			(
				  dmgr: Global.YoursiteDS
				, UCN: 2602
				, enabled: true
				, logon: true
				, team: "2"
			);
			// Called only after both AddAgent calls, so both agents are in place before any
			// statistics are read.
			statsMgr.Load();

			// Evaluates to "NonACDA1_ConsultA2_Conference", so prefix becomes
			// "CallScenarioCrediting.NonACDA1_ConsultA2_Conference".
			string sScenario = MethodInfo.GetCurrentMethod().Name;

			MitaiCallStats stats = GetStats(sScenario);
			// A null result means no stats exist for this scenario name, and every later step
			// would dereference it.
			Assert.IsNotNull(stats);

			string prefix = $"CallScenarioCrediting.{sScenario}";

			InteractionFacts iFact = stats.InteractionFacts;
			var ifd = iFact.ToDictionary(true);

			// The expected object below also sets exactly six members. A change in the fact's
			// property count fails here first, with the new count in the message, before any value
			// comparison.
			Assert.IsTrue
			(
				   condition: ifd.Count == 6
				, message: $"[{prefix}] Interaction Fact property count has changed [{ifd.Count}]"
			);

			dynamic intData = new ExpandoObject();
			// The ID is copied from the fact itself, so it matches by construction and only the
			// fixed call values are really compared.
			intData.InteractionID = iFact.InteractionID;
			intData.ANI = "6135550100";
			intData.DNIS = "2601";
			intData.StartTime = "20200505 170543";
			intData.EndTime = "20200505 170729";
			intData.CallerID = "ELDERIX";

			AssertMock(ifd, intData, $"{prefix} InteractionFacts");
			AssertFacts(ifd, intData, $"{prefix} InteractionFacts");
			// Reached only if both checks above pass, so the store holds only expected data that
			// was confirmed.
			mCallBible.Facts.Add("InteractionFacts", intData);
			iFact = null;
			ifd.Clear();
			ifd = null;

			CustomerFacts cFact = stats.CustomerFacts;
			var cfd = cFact.ToDictionary();

			// Checked before the key is copied into customerData, because once copied the later
			// comparison cannot detect an empty key.
			NUnit.Framework.Assert.IsTrue
			(
				condition: cFact.InteractionKey != Guid.Empty
				, message: "cFact.InteractionKey != Guid.Empty"
			);

			// The expected object sets all 13 members, so every customer property is compared.
			NUnit.Framework.Assert.IsTrue
			(
				   condition: cfd.Count == 13
				, message: $"[{prefix}] CustomerFact Fact property count has changed [{cfd.Count}]"
			);

			dynamic customerData = new ExpandoObject();
			customerData.InteractionKey = cFact.InteractionKey;
			customerData.CallerNumber = "6135550100";
			customerData.IsInternal = false;
			customerData.OtherPartyDN = "2601";
			customerData.GlobalCallID = "E65DAB6BB902007D273A";
			customerData.HoldCount = 1;
			// The 30-second hold recurs as CustomerHoldDuration and NonACDHoldDuration on 2601's
			// first leg and on its merged fact.
			customerData.HoldDuration = 30;
			customerData.OfferedTimeStamp = "20200505 170543";
			// Offered at 170543 and answered at 170549 is a 6-second gap, the same as
			// NonACDRingingTime expected for 2601's first leg.
			customerData.AnsweredTimeStamp = "20200505 170549";
			customerData.CompletedTimeStamp = "20200505 170725";
			customerData.HangUpTimeStamp = "20200505 170725";
			customerData.DateKey = 20200505;
			customerData.TimeKey = 170543;

			AssertMock(cfd, customerData, $"{prefix} CustomerFacts");
			AssertFacts(cfd, customerData, $"{prefix} CustomerFacts");
			mCallBible.Facts.Add("CustomerFacts", customerData);
			cFact = null;
			cfd.Clear();
			cfd = null;

			// The expected and actual arguments are reversed, so on failure NUnit labels the real
			// count as "expected"; the pass or fail result is unaffected. A zero count agrees with
			// every device fact below expecting an empty QueueInteractionKey.
			NUnit.Framework.Assert.AreEqual
			(
				  expected: stats.QueueFacts.Count
				, actual: 0
				, message: "allQueueFacts.Count"
			);

			// Keyed by device ID string, and each entry's Values holds that device's legs: three
			// for 2601 and one for 2602 per the counts checked next.
			var dFacts = stats.DeviceFacts;

			NUnit.Framework.Assert.AreEqual
			(
				  expected: dFacts.Count
				, actual: 2
				, message: "AllDevicesFacts.Count"
			);

			NUnit.Framework.Assert.IsTrue
			(
				   condition: dFacts.ContainsKey("2601")
				, message: "AllDevicesFacts.ContainsKey(2601)"
			);

			NUnit.Framework.Assert.AreEqual
			(
				  expected: dFacts["2601"].Values.Count
				, actual: 3
				, message: "AllDevicesFacts[2601].Values.Count"
			);

			NUnit.Framework.Assert.IsTrue
			(
				   condition: dFacts.ContainsKey("2602")
				, message: "AllDevicesFacts.ContainsKey(2602)"
			);

			NUnit.Framework.Assert.AreEqual
			(
				  expected: dFacts["2602"].Values.Count
				, actual: 1
				, message: "AllDevicesFacts[2602].Values.Count"
			);

			// Legs are read by position with ElementAt, so the test depends on Values keeping the
			// order the expectations assume: TimeKey 170543, then 170619, then 170647 for 2601.
			foreach (var kvp in dFacts)
			{
				if (kvp.Key == "2601")
				{
					DeviceFacts dFactA = kvp.Value.Values.ElementAt(0);
					var dfdA = dFactA.ToDictionary();

					// Each device fact has 67 properties, but each expected object sets only a
					// subset of them.
					Assert.IsTrue
					(
						   condition: dfdA.Count == 67
						, message: $"[{prefix}] Device Fact property count has changed [{dfdA.Count}]"
					);

					NUnit.Framework.Assert.IsTrue
					(
						   condition: dFactA.DeviceInteractionKey != Guid.Empty
						, message: "dFact.DeviceInteractionKey != Guid.Empty"
					);

					NUnit.Framework.Assert.IsTrue
					(
						   condition: dFactA.InteractionKey != Guid.Empty
						, message: "dFact.InteractionKey != Guid.Empty"
					);

					NUnit.Framework.Assert.IsTrue
					(
						   condition: dFactA.QueueInteractionKey == Guid.Empty
						, message: "dFact.QueueInteractionKey == Guid.Empty"
					);

					// Keys, OtherPartyDN and GlobalCallID are copied from the fact, so only the
					// remaining members can disagree.
					dynamic devOneLegOneData = new ExpandoObject();
					devOneLegOneData.DeviceInteractionKey = dFactA.DeviceInteractionKey;
					devOneLegOneData.InteractionKey = dFactA.InteractionKey;
					devOneLegOneData.QueueInteractionKey = dFactA.QueueInteractionKey;
					devOneLegOneData.OtherPartyDN = dFactA.OtherPartyDN;
					devOneLegOneData.GlobalCallID = dFactA.GlobalCallID;
					devOneLegOneData.NodeID = "2";
					devOneLegOneData.DeviceID = "2601";
					devOneLegOneData.NonACDCount = 1;
					// From TimeKey 170543 to completion at 170729 is 106 seconds; minus the 6
					// seconds of ringing, that leaves the 100 expected here.
					devOneLegOneData.NonACDDuration = 100;
					devOneLegOneData.NonACDRingingTime = 6;
					devOneLegOneData.CustomerHoldCount = 1;
					devOneLegOneData.CustomerHoldDuration = 30;
					devOneLegOneData.NonACDHoldCount = 1;
					devOneLegOneData.NonACDHoldDuration = 30;
					devOneLegOneData.CompleteTimeStamp = "20200505 170729";
					devOneLegOneData.HangupTimeStamp = "20200505 170729";
					devOneLegOneData.TimeKey = 170543;
					devOneLegOneData.DateKey = 20200505;

					AssertMock(dfdA, devOneLegOneData, $"{prefix} DeviceFacts {kvp.Key} Leg {0}");
					AssertFacts(dfdA, devOneLegOneData, $"{prefix} DeviceFacts {kvp.Key} Leg {0}");
					dfdA.Clear();
					dfdA = null;

					// The second leg is the consult: it starts at 170619 and completes at 170649,
					// before the call ends.
					DeviceFacts dFactB = kvp.Value.Values.ElementAt(1);
					var dfdB = dFactB.ToDictionary();

					Assert.IsTrue
					(
						   condition: dfdB.Count == 67
						, message: $"[{prefix}] Device Fact property count has changed [{dfdB.Count}]"
					);

					NUnit.Framework.Assert.IsTrue
					(
						   condition: dFactB.DeviceInteractionKey != Guid.Empty
						, message: "dFact.DeviceInteractionKey != Guid.Empty"
					);

					NUnit.Framework.Assert.IsTrue
					(
						   condition: dFactB.InteractionKey != Guid.Empty
						, message: "dFact.InteractionKey != Guid.Empty"
					);

					NUnit.Framework.Assert.IsTrue
					(
						   condition: dFactB.QueueInteractionKey == Guid.Empty
						, message: "dFact.QueueInteractionKey == Guid.Empty"
					);

					dynamic devOneLegTwoData = new ExpandoObject();
					devOneLegTwoData.DeviceInteractionKey = dFactB.DeviceInteractionKey;
					devOneLegTwoData.InteractionKey = dFactB.InteractionKey;
					devOneLegTwoData.QueueInteractionKey = dFactB.QueueInteractionKey;
					devOneLegTwoData.OtherPartyDN = dFactB.OtherPartyDN;
					devOneLegTwoData.GlobalCallID = dFactB.GlobalCallID;
					devOneLegTwoData.NodeID = "2";
					devOneLegTwoData.DeviceID = "2601";
					devOneLegTwoData.TransferOutCount = 1;
					devOneLegTwoData.TransferOutConsultDuration = 21;
					devOneLegTwoData.TransferOutDialTime = 7;
					// Matches the 2602 leg's TransferInFromDevice of 2601, so the two sides of the
					// consult point at each other.
					devOneLegTwoData.TransferOutToDevice = 2602;
					devOneLegTwoData.CompleteTimeStamp = "20200505 170649";
					devOneLegTwoData.TimeKey = 170619;
					devOneLegTwoData.DateKey = 20200505;

					AssertMock(dfdB, devOneLegTwoData, $"{prefix} DeviceFacts {kvp.Key} Leg {1}");
					AssertFacts(dfdB, devOneLegTwoData, $"{prefix} DeviceFacts {kvp.Key} Leg {1}");
					dfdB.Clear();
					dfdB = null;

					// The third leg starts at 170647, just before the consult leg completes at
					// 170649, and runs to the call end at 170729.
					DeviceFacts dFactC = kvp.Value.Values.ElementAt(2);
					var dfdC = dFactC.ToDictionary();

					Assert.IsTrue
					(
						   condition: dfdC.Count == 67
						, message: $"[{prefix}] Device Fact property count has changed [{dfdC.Count}]"
					);

					NUnit.Framework.Assert.IsTrue
					(
						   condition: dFactC.DeviceInteractionKey != Guid.Empty
						, message: "dFact.DeviceInteractionKey != Guid.Empty"
					);

					NUnit.Framework.Assert.IsTrue
					(
						   condition: dFactC.InteractionKey != Guid.Empty
						, message: "dFact.InteractionKey != Guid.Empty"
					);

					NUnit.Framework.Assert.IsTrue
					(
						   condition: dFactC.QueueInteractionKey == Guid.Empty
						, message: "dFact.QueueInteractionKey == Guid.Empty"
					);

					dynamic devOneLegThreeData = new ExpandoObject();
					devOneLegThreeData.DeviceInteractionKey = dFactC.DeviceInteractionKey;
					devOneLegThreeData.InteractionKey = dFactC.InteractionKey;
					devOneLegThreeData.QueueInteractionKey = dFactC.QueueInteractionKey;
					devOneLegThreeData.OtherPartyDN = dFactC.OtherPartyDN;
					devOneLegThreeData.GlobalCallID = dFactC.GlobalCallID;
					devOneLegThreeData.NodeID = "2";
					devOneLegThreeData.DeviceID = "2601";
					devOneLegThreeData.TransferOutResultIsConferenced = 1;
					// The same 36 seconds is expected as ConferenceJoinDuration on 2602, so
					// initiator and joiner agree on the conference length.
					devOneLegThreeData.ConferenceInitiatorDuration = 36;
					devOneLegThreeData.ConferenceInitiatorCount = 1;
					devOneLegThreeData.CompleteTimeStamp = "20200505 170729";
					devOneLegThreeData.HangupTimeStamp = "20200505 170729";
					devOneLegThreeData.TimeKey = 170647;
					devOneLegThreeData.DateKey = 20200505;

					AssertMock(dfdC, devOneLegThreeData, $"{prefix} DeviceFacts {kvp.Key} Leg {2}");
					AssertFacts(dfdC, devOneLegThreeData, $"{prefix} DeviceFacts {kvp.Key} Leg {2}");
					dfdC.Clear();
					dfdC = null;
				}

				if (kvp.Key == "2602")
				{
					// 2602 has one leg that holds its ringing, consult and conference counters
					// together.
					DeviceFacts dFactA = kvp.Value.Values.ElementAt(0);
					var dfdA = dFactA.ToDictionary();

					Assert.IsTrue
					(
						   condition: dfdA.Count == 67
						, message: $"[{prefix}] Device Fact property count has changed [{dfdA.Count}]"
					);

					NUnit.Framework.Assert.IsTrue
					(
						   condition: dFactA.DeviceInteractionKey != Guid.Empty
						, message: "dFact.DeviceInteractionKey != Guid.Empty"
					);

					NUnit.Framework.Assert.IsTrue
					(
						   condition: dFactA.InteractionKey != Guid.Empty
						, message: "dFact.InteractionKey != Guid.Empty"
					);

					NUnit.Framework.Assert.IsTrue
					(
						   condition: dFactA.QueueInteractionKey == Guid.Empty
						, message: "dFact.QueueInteractionKey == Guid.Empty"
					);

					dynamic devTwoLegOneData = new ExpandoObject();
					devTwoLegOneData.DeviceInteractionKey = dFactA.DeviceInteractionKey;
					devTwoLegOneData.InteractionKey = dFactA.InteractionKey;
					devTwoLegOneData.QueueInteractionKey = dFactA.QueueInteractionKey;
					devTwoLegOneData.OtherPartyDN = dFactA.OtherPartyDN;
					devTwoLegOneData.GlobalCallID = dFactA.GlobalCallID;
					devTwoLegOneData.NodeID = "2";
					devTwoLegOneData.DeviceID = "2602";
					devTwoLegOneData.NonACDCount = 1;
					// From TimeKey 170619 to completion at 170729 is 70 seconds; minus 7 seconds
					// of ringing gives the 63 expected.
					devTwoLegOneData.NonACDDuration = 63;
					devTwoLegOneData.NonACDRingingTime = 7;
					devTwoLegOneData.TransferInCount = 1;
					// The consult is expected as 23 seconds inbound here but 21 seconds outbound
					// on 2601's consult leg, so the two values are not interchangeable.
					devTwoLegOneData.TransferInConsultDuration = 23;
					devTwoLegOneData.TransferInFromDevice = 2601;
					devTwoLegOneData.TransferInResultIsConference = 1;
					devTwoLegOneData.ConferenceJoinCount = 1;
					devTwoLegOneData.ConferenceJoinDuration = 36;
					devTwoLegOneData.CompleteTimeStamp = "20200505 170729";
					devTwoLegOneData.TimeKey = 170619;
					devTwoLegOneData.DateKey = 20200505;

					AssertMock(dfdA, devTwoLegOneData, $"{prefix} DeviceFacts {kvp.Key} Leg {0}");
					AssertFacts(dfdA, devTwoLegOneData, $"{prefix} DeviceFacts {kvp.Key} Leg {0}");
					dfdA.Clear();
					dfdA = null;
				}
			}

			// Merged facts form a list with one entry per device rather than one per leg, hence
			// the count of 2.
			var mDFacts = stats.MergedDeviceFacts;
			NUnit.Framework.Assert.AreEqual
			(
				  expected: mDFacts.Count
				, actual: 2
				, message: "MergedDevicesFacts.Count"
			);

			// Find returns null when no entry matches, so these checks prove each device has a
			// merged entry before the loop compares values.
			NUnit.Framework.Assert.IsNotNull
			(
				mDFacts.Find((item) => { return item.DeviceID == "2601"; })
			);

			NUnit.Framework.Assert.IsNotNull
			(
				mDFacts.Find((item) => { return item.DeviceID == "2602"; })
			);

			// Devices other than 2601 and 2602 would pass through this loop unchecked; the count
			// check above keeps that from happening.
			foreach (var dFact in mDFacts)
			{
				if (dFact.DeviceID == "2601")
				{
					var dfdD = dFact.ToDictionary();

					Assert.IsTrue
					(
						   condition: dfdD.Count == 67
						, message: $"[{prefix}] Device Fact property count has changed [{dfdD.Count}]"
					);

					NUnit.Framework.Assert.IsTrue
					(
						   condition: dFact.DeviceInteractionKey != Guid.Empty
						, message: "dFact.DeviceInteractionKey != Guid.Empty"
					);

					NUnit.Framework.Assert.IsTrue
					(
						   condition: dFact.InteractionKey != Guid.Empty
						, message: "dFact.InteractionKey != Guid.Empty"
					);

					NUnit.Framework.Assert.IsTrue
					(
						   condition: dFact.QueueInteractionKey == Guid.Empty
						, message: "dFact.QueueInteractionKey == Guid.Empty"
					);

					// The expected values are the union of 2601's three leg expectations, with
					// TimeKey taken from the earliest leg, 170543. OtherPartyDN and GlobalCallID
					// are not set here, unlike in the per-leg checks.
					dynamic devFinalOneData = new ExpandoObject();
					devFinalOneData.DeviceInteractionKey = dFact.DeviceInteractionKey;
					devFinalOneData.InteractionKey = dFact.InteractionKey;
					devFinalOneData.QueueInteractionKey = dFact.QueueInteractionKey;
					devFinalOneData.NodeID = "2";
					devFinalOneData.DeviceID = "2601";
					devFinalOneData.NonACDCount = 1;
					devFinalOneData.NonACDDuration = 100;
					devFinalOneData.NonACDRingingTime = 6;
					devFinalOneData.CustomerHoldCount = 1;
					devFinalOneData.CustomerHoldDuration = 30;
					devFinalOneData.NonACDHoldCount = 1;
					devFinalOneData.NonACDHoldDuration = 30;
					devFinalOneData.TransferOutCount = 1;
					devFinalOneData.TransferOutConsultDuration = 21;
					devFinalOneData.TransferOutDialTime = 7;
					devFinalOneData.TransferOutResultIsConferenced = 1;
					devFinalOneData.TransferOutToDevice = 2602;
					devFinalOneData.ConferenceInitiatorDuration = 36;
					devFinalOneData.ConferenceInitiatorCount = 1;
					devFinalOneData.CompleteTimeStamp = "20200505 170729";
					devFinalOneData.HangupTimeStamp = "20200505 170729";
					devFinalOneData.TimeKey = 170543;
					devFinalOneData.DateKey = 20200505;

					AssertMock(dfdD, devFinalOneData, $"{prefix} MergedDeviceFacts {dFact.DeviceID}");
					AssertFacts(dfdD, devFinalOneData, $"{prefix} MergedDeviceFacts {dFact.DeviceID}");
					// Stored under "DeviceFacts1" and "DeviceFacts2" by device, alongside the
					// interaction and customer entries added earlier.
					mCallBible.Facts.Add("DeviceFacts1", devFinalOneData);
					dfdD.Clear();
					dfdD = null;
				}

				if (dFact.DeviceID == "2602")
				{
					var dfdD = dFact.ToDictionary();

					Assert.IsTrue
					(
						   condition: dfdD.Count == 67
						, message: $"[{prefix}] Device Fact property count has changed [{dfdD.Count}]"
					);

					NUnit.Framework.Assert.IsTrue
					(
						   condition: dFact.DeviceInteractionKey != Guid.Empty
						, message: "dFact.DeviceInteractionKey != Guid.Empty"
					);

					NUnit.Framework.Assert.IsTrue
					(
						   condition: dFact.InteractionKey != Guid.Empty
						, message: "dFact.InteractionKey != Guid.Empty"
					);

					NUnit.Framework.Assert.IsTrue
					(
						   condition: dFact.QueueInteractionKey == Guid.Empty
						, message: "dFact.QueueInteractionKey == Guid.Empty"
					);

					// Identical to the single 2602 leg's expectations apart from the copied
					// OtherPartyDN and GlobalCallID, so merging one leg is expected to change none
					// of its values.
					dynamic devFinalTwoData = new ExpandoObject();
					devFinalTwoData.DeviceInteractionKey = dFact.DeviceInteractionKey;
					devFinalTwoData.InteractionKey = dFact.InteractionKey;
					devFinalTwoData.QueueInteractionKey = dFact.QueueInteractionKey;
					devFinalTwoData.NodeID = "2";
					devFinalTwoData.DeviceID = "2602";
					devFinalTwoData.NonACDCount = 1;
					devFinalTwoData.NonACDDuration = 63;
					devFinalTwoData.NonACDRingingTime = 7;
					devFinalTwoData.TransferInCount = 1;
					devFinalTwoData.TransferInConsultDuration = 23;
					devFinalTwoData.TransferInFromDevice = 2601;
					devFinalTwoData.TransferInResultIsConference = 1;
					devFinalTwoData.ConferenceJoinCount = 1;
					devFinalTwoData.ConferenceJoinDuration = 36;
					devFinalTwoData.CompleteTimeStamp = "20200505 170729";
					devFinalTwoData.TimeKey = 170619;
					devFinalTwoData.DateKey = 20200505;

					AssertMock(dfdD, devFinalTwoData, $"{prefix} MergedDeviceFacts {dFact.DeviceID}");
					AssertFacts(dfdD, devFinalTwoData, $"{prefix} MergedDeviceFacts {dFact.DeviceID}");
					mCallBible.Facts.Add("DeviceFacts2", devFinalTwoData);
					dfdD.Clear();
					dfdD = null;
				}
			}
		}
	}
}
