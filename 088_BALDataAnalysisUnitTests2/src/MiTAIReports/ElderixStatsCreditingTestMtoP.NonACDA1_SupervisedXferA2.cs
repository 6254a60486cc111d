/*
 * Checks crediting statistics for a call in which an outside caller reaches agent device 2601, who
 * puts the caller on hold, consults 2602 and completes a supervised transfer. Two agents are
 * registered, the stats manager is loaded, and the stats for this test's method name are fetched.
 * The interaction, customer, per-leg device and merged device facts are each flattened to a
 * dictionary and compared with expected values built on a dynamic ExpandoObject through AssertMock
 * and AssertFacts. The interaction, customer and merged device expectations are also stored in
 * mCallBible.Facts under fixed keys.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture]
	partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
	{
		/// <summary>
		/// Supervised consult transfer from 2601 to 2602. Every expected number below is consistent
		/// with the timestamps, so a change to one value usually means related values need checking
		/// too.
		/// </summary>
		[Test]
		public void NonACDA1_SupervisedXferA2()
		{
			// One dynamic bag holds the expected values. It is replaced with a new ExpandoObject
			// before each fact so that properties set for one fact are not compared against the
			// next.
			dynamic iplist34 = new ExpandoObject();

			// CONSULT Call.   In and out.  Someone supervsied
			yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");
			// The trailing "2" passed for both agents is the same value later expected as NodeID
			// on every device fact.
			yf.AddAgent(Global.YoursiteDS, 2602, true, true, "2");

			// Load is called after both agents are added and before GetStats reads results; keep
			// that order.
			statsMgr.Load();
			// The method name is both the lookup key for GetStats and part of every failure label,
			// so renaming the test changes what stats are fetched.
			var methodName = MethodBase.GetCurrentMethod().Name;

			Dictionary<string, string> testlist;

			#region case 09
			var stats = GetStats(methodName);

			Assert.IsNotNull(stats, "Stats is NULL");
			Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
			string testNameIndentifier = $"CallScenarioCrediting.{methodName}";

			// TEST INTERACTION
			var iFact = stats.InteractionFacts;

			// The property count guards the fact's shape: adding or removing a property fails here
			// before any value is compared.
			testlist = iFact.ToDictionary(log: true);
			Assert.IsTrue(testlist.Count == 6, $"[{testNameIndentifier}] Interaction Fact property count has changed [{testlist.Count}]");

			iplist34 = new ExpandoObject();
			// Keys are generated at run time, so they are copied from the fact itself and only the
			// presence of a matching entry is checked.
			iplist34.InteractionID = iFact.InteractionID;
			iplist34.ANI = "6135555001";
			iplist34.DNIS = "2601";
			// Timestamps use the form yyyyMMdd HHmmss; this interaction runs from 15:57:49 to
			// 15:59:15, 86 seconds.
			iplist34.StartTime = "20200422 155749";
			iplist34.EndTime = "20200422 155915";
			iplist34.CallerID = "Rogers";

			// Both checks receive the same dictionary and expectations; the label names which fact
			// failed.
			AssertMock(testlist, iplist34, $"{testNameIndentifier} InteractionFact");
			AssertFacts(testlist, iplist34, $"{testNameIndentifier} InteractionFact");
			mCallBible.Facts.Add("InteractionFacts", iplist34);

			iFact = null;

			testlist.Clear();

			testlist = null;

			// TEST CUSTOMER FACT
			var cFact = stats.CustomerFacts;

			testlist = cFact.ToDictionary();
			// A non-empty InteractionKey is asserted separately because its value is copied into
			// the expectations and so is never checked against a constant.
			Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
			Assert.IsTrue(testlist.Count == 13, $"[{testNameIndentifier}] CustomerFact Fact property count has changed [{testlist.Count}]");

			iplist34 = new ExpandoObject();
			iplist34.InteractionKey = cFact.InteractionKey;
			iplist34.CallerNumber = "6135555001";
			iplist34.OtherPartyDN = "2602";
			// IsInternal is false because the caller is an outside number, not one of the agent
			// devices.
			iplist34.IsInternal = false;
		   
			iplist34.HoldCount = 1;
			// Hold of 29 seconds matches 2601's NonACDHoldDuration and CustomerHoldDuration.
			iplist34.HoldDuration = 29;

			
			// The customer fact carries the same GlobalCallID as the 2602 leg, not either 2601
			// leg, and OtherPartyDN is 2602, the device holding the call at the end.
			iplist34.GlobalCallID = "E65DAB6BB9020CC5FEA1";
			
			iplist34.OfferedTimeStamp = "20200422 155749";
			// Offered 15:57:49 to answered 15:57:58 gives the 9 seconds expected as 2601's
			// NonACDRingingTime.
			iplist34.AnsweredTimeStamp = "20200422 155758";
			// Completion at 15:59:15 equals 2602's hangup; 2601 left earlier at 15:58:56.
			iplist34.CompletedTimeStamp = "20200422 155915";
			// DateKey and TimeKey are the numeric form of OfferedTimeStamp.
			iplist34.DateKey = 20200422;
			iplist34.TimeKey = 155749;

			AssertMock(testlist, iplist34, $"{testNameIndentifier} CustomerFact");
			AssertFacts(testlist, iplist34, $"{testNameIndentifier} CustomerFact");
			mCallBible.Facts.Add("CustomerFacts", iplist34);

			cFact = null;

			testlist.Clear();

			testlist = null;

			// No queue is involved, so no queue facts are expected.
			Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");

			var deviceFacts = stats.DeviceFacts;
			// 2601 has two legs, the delivered call and the consult call; 2602 has one.
			Assert.AreEqual(deviceFacts.Count, 2, "AllDevicesFacts.Count");
			Assert.IsTrue(deviceFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
			Assert.AreEqual(deviceFacts["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");
			Assert.IsTrue(deviceFacts.ContainsKey("2602"), "AllDevicesFacts.ContainsKey(2602)");
			Assert.AreEqual(deviceFacts["2602"].Values.Count, 1, "AllDevicesFacts[2602].Values.Count");

			// Each branch runs at most once because dictionary keys are unique, and the count
			// check above ensures no other keys exist.
			foreach (var item in deviceFacts)
			{
				// delivered call to agent A - Agent goes on Hold, Consult call, 
				if (item.Key == "2601")
				{
					#region call to 2601 legs
					// TEST DEVICE FACT A1 - call "delihvered-to" (delivered to 2601)
					var dFact = deviceFacts["2601"].Values.ElementAt(0);

					// dFact was taken with ElementAt(0), so this check depends on the order of the
					// legs in the 2601 entry.
					testlist = dFact.ToDictionary();
					Assert.IsTrue(testlist.Count == 67, $"[{testNameIndentifier}] Device Fact property count has changed [{testlist.Count}]");

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					// QueueInteractionKey stays empty because the call never passed through a
					// queue.
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

					iplist34 = new ExpandoObject();
					iplist34.DeviceInteractionKey = dFact.DeviceInteractionKey;
					iplist34.InteractionKey = dFact.InteractionKey;
					iplist34.QueueInteractionKey = dFact.QueueInteractionKey;
					iplist34.OtherPartyDN = "6135555001";
					
					iplist34.GlobalCallID = "3B45F580D65B00373AB2";
					iplist34.NodeID = "2";
					iplist34.DeviceID = "2601";


					iplist34.NonACDRingingTime = 9;
					iplist34.NonACDCount = 1;
					// Answered 15:57:58 to hangup 15:58:56 gives 58 seconds.
					iplist34.NonACDDuration = 58;
					// The consult leg starts at 15:58:27; 15:58:27 plus 29 seconds of hold reaches
					// the 15:58:56 hangup.
					iplist34.NonACDHoldDuration = 29;
					iplist34.NonACDHoldCount = 1;
					iplist34.CustomerHoldCount = 1;
					iplist34.CustomerHoldDuration = 29;
					iplist34.HangupTimeStamp = "20200422 155856";		   
					iplist34.CompleteTimeStamp = "20200422 155856";
					
					iplist34.DateKey = 20200422;
					iplist34.TimeKey = 155749;
					AssertMock(testlist, iplist34, $"{testNameIndentifier} DeviceFact Legs {dFact.DeviceID} part {1}");
					AssertFacts(testlist, iplist34, $"{testNameIndentifier} DeviceFact Legs {dFact.DeviceID} part {1}");

					testlist.Clear();

					testlist = null;




					// TEST DEVICE FACT A2 - consult call, 
					dFact = deviceFacts["2601"].Values.ElementAt(1);

					testlist = dFact.ToDictionary();
					
					Assert.IsTrue(testlist.Count == 67, $"[{testNameIndentifier}] Device Fact property count has changed [{testlist.Count}]");

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

					iplist34 = new ExpandoObject();
					iplist34.DeviceInteractionKey = dFact.DeviceInteractionKey;
					iplist34.InteractionKey = dFact.InteractionKey;
					iplist34.QueueInteractionKey = dFact.QueueInteractionKey;
					iplist34.OtherPartyDN = "2602";
					
					iplist34.GlobalCallID = "E65DAB6BB9020CC5FC51";
					iplist34.NodeID = "2";
					iplist34.DeviceID = "2601";					

					// Dial time 8 plus consult time 21 equals the 29 seconds of hold. The 8
					// seconds match 2602's NonACDRingingTime; consult runs 15:58:35 to 15:58:56.
					iplist34.TransferOutDialTime = 8;
					iplist34.TransferOutConsultDuration = 21;
					iplist34.TransferOutCount = 1;
					iplist34.TransferOutToDevice = "2602";
					iplist34.TransferOutWasSupervised = 1;					
					iplist34.TransferOutResultIsTransferred = 1;
					iplist34.HangupTimeStamp = "20200422 155856";
					iplist34.CompleteTimeStamp = "20200422 155856";

					iplist34.DateKey = 20200422;
					// TimeKey is the consult leg's own start, 15:58:27, not the interaction start.
					iplist34.TimeKey = 155827;
					AssertMock(testlist, iplist34, $"{testNameIndentifier} DeviceFact Legs {dFact.DeviceID} part {2}");
					AssertFacts(testlist, iplist34, $"{testNameIndentifier} DeviceFact Legs {dFact.DeviceID} part {2}");

					testlist.Clear();

					testlist = null;
					#endregion


				}

				if (item.Key == "2602")
				{
					#region call to 2602. 
					// Test leg 1 of call created from Consult Transfer
					var dFact = deviceFacts["2602"].Values.ElementAt(0);

					testlist = dFact.ToDictionary();
					Assert.IsTrue(testlist.Count == 67, $"[{testNameIndentifier}] Device Fact property count has changed [{testlist.Count}]");

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");


					iplist34 = new ExpandoObject();
					iplist34.DeviceInteractionKey = dFact.DeviceInteractionKey;
					iplist34.InteractionKey = dFact.InteractionKey;
					iplist34.QueueInteractionKey = dFact.QueueInteractionKey;
					iplist34.OtherPartyDN = "6135555001";
					
					iplist34.GlobalCallID = "E65DAB6BB9020CC5FEA1";
					iplist34.NodeID = "2";
					iplist34.DeviceID = "2602";



					iplist34.NonACDRingingTime = 8;
					iplist34.NonACDCount = 1;
					// 2602 is answered at 15:58:35 (start 15:58:27 plus 8 ringing) and hangs up at
					// 15:59:15, giving 40 seconds.
					iplist34.NonACDDuration = 40;
					// These TransferIn values mirror 2601's TransferOut values on the consult leg.
					iplist34.TransferInConsultDuration = 21;
					iplist34.TransferInCount = 1;

					iplist34.TransferInFromDevice = "2601";
					iplist34.TransferInWasSupervised = 1;
					iplist34.HangupTimeStamp = "20200422 155915";		   
					iplist34.CompleteTimeStamp = "20200422 155915";
					iplist34.DateKey = 20200422;
					iplist34.TimeKey = 155827;

					AssertMock(testlist, iplist34, $"{testNameIndentifier} DeviceFacts {item.Key} Leg {0}");
					AssertFacts(testlist, iplist34, $"{testNameIndentifier} DeviceFacts {item.Key} Leg {0}");

					testlist.Clear();

					testlist = null;

					#endregion
				}
			}

			// Test Merged Device Facts
			var mergedDeviceFacts = stats.MergedDeviceFacts;

			// Merged facts hold one entry per device, so 2601's two legs become one.
			Assert.AreEqual(mergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");
			// Find returns null when no entry has that DeviceID, which fails these asserts.
			Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "2601"));
			Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "2602"));

			foreach (var dFact in mergedDeviceFacts)
			{
				// delivered call to agent A - Agent goes on Hold, Consult call, 
				if (dFact.DeviceID == "2601")
				{
					#region call to 2601 merged Device Fact
					testlist = dFact.ToDictionary();
					Assert.IsTrue(testlist.Count == 67, $"[{testNameIndentifier}] Device Fact property count has changed [{testlist.Count}]");

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

					iplist34 = new ExpandoObject();
					iplist34.DeviceInteractionKey = dFact.DeviceInteractionKey;
					iplist34.InteractionKey = dFact.InteractionKey;
					// Unlike the leg expectations, OtherPartyDN and GlobalCallID are not set for
					// merged facts.
					iplist34.QueueInteractionKey = dFact.QueueInteractionKey;

					
					iplist34.NodeID = "2";
					iplist34.DeviceID = "2601";




					// The merged 2601 values combine the first leg's NonACD and hold figures with
					// the consult leg's TransferOut figures. TimeKey comes from the first leg and
					// the shared hangup time is kept.
					iplist34.NonACDRingingTime = 9;
					iplist34.NonACDCount = 1;
					iplist34.NonACDDuration = 58;
					iplist34.NonACDHoldCount = 1;
					iplist34.NonACDHoldDuration = 29;
					iplist34.CustomerHoldCount = 1;
					iplist34.CustomerHoldDuration = 29;

					iplist34.TransferOutDialTime = 8;
					iplist34.TransferOutConsultDuration = 21;
					iplist34.TransferOutCount = 1;
					iplist34.TransferOutToDevice = "2602";
					iplist34.TransferOutWasSupervised = 1;
					iplist34.TransferOutResultIsTransferred = 1;

					iplist34.HangupTimeStamp = "20200422 155856";
					iplist34.CompleteTimeStamp = "20200422 155856";
					iplist34.DateKey = 20200422;
					iplist34.TimeKey = 155749;

					AssertMock(testlist, iplist34, $"{testNameIndentifier} Merged DeviceFact {dFact.DeviceID}");
					AssertFacts(testlist, iplist34, $"{testNameIndentifier} Merged DeviceFact {dFact.DeviceID}");
					// Stored under DeviceFacts1; 2602's merged expectations go under DeviceFacts2.
					mCallBible.Facts.Add("DeviceFacts1", iplist34);

					testlist.Clear();

					testlist = null;
					#endregion
				}

				if (dFact.DeviceID == "2602")
				{
					#region call to 2602, 2nd device fact
					testlist = dFact.ToDictionary();
					Assert.IsTrue(testlist.Count == 67, $"[{testNameIndentifier}] Device Fact property count has changed [{testlist.Count}]");

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

					iplist34 = new ExpandoObject();
					iplist34.DeviceInteractionKey = dFact.DeviceInteractionKey;
					iplist34.InteractionKey = dFact.InteractionKey;
					iplist34.QueueInteractionKey = dFact.QueueInteractionKey;
					
					iplist34.NodeID = "2";
					iplist34.DeviceID = "2602";





					// With a single leg, merged 2602 equals that leg minus OtherPartyDN and
					// GlobalCallID.
					iplist34.NonACDRingingTime = 8;
					iplist34.NonACDCount = 1;
					iplist34.NonACDDuration = 40;
					iplist34.TransferInConsultDuration = 21;
					iplist34.TransferInCount = 1;
					iplist34.TransferInFromDevice = "2601";
					iplist34.TransferInWasSupervised = 1;

					iplist34.HangupTimeStamp = "20200422 155915";
					iplist34.CompleteTimeStamp = "20200422 155915";
					iplist34.DateKey = 20200422;
					iplist34.TimeKey = 155827;
					AssertMock(testlist, iplist34, $"{testNameIndentifier} Merged DeviceFact {dFact.DeviceID}");
					AssertFacts(testlist, iplist34, $"{testNameIndentifier} Merged DeviceFact {dFact.DeviceID}");
					mCallBible.Facts.Add("DeviceFacts2", iplist34);
					testlist.Clear();
					testlist = null;
					#endregion
				}
			}
			#endregion
		}


	}
}
