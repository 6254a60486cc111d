/*
 * Checks the facts produced for one call. Agent 2601 with node "9", and queue 6601 and port 1401
 * with media server "7", are passed to yf, statsMgr is loaded, and stats are fetched for this
 * test's own method name. The interaction, customer, queue, per-leg device, classification and
 * merged device facts are then checked in turn. Each is turned into a dictionary, checked for its
 * property count and non-empty keys, and compared with an ExpandoObject of expected values through
 * AssertMock and AssertFacts. dict and nx2 are reused across categories. The expected objects for
 * every category except the per-leg device facts are stored in mCallBible.Facts under distinct
 * keys.
 */
using System;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;

using WF = jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Configuration;

using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;

using jaltaRen.Framework.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture()]
	internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
	{
		/// <summary>
		/// The expected facts describe one path: the call first has two legs on port 1401, the
		/// second transferring it to queue 6601, and then one leg on agent 2601.
		/// </summary>
		[Test()]
		public void Q1_A1_NonCompliant_IVR()
		{
			dynamic nx2 = new ExpandoObject();

			
			//
			// Arrange
			yf.AddAgent(Global.YoursiteDS, 2601, true, true, "9");
			// The queue and port share media server "7", so the queue fact and the 1401 legs
			// expect NodeID "7". The agent's "9" appears as NodeID on the 2601 leg and as
			// DeviceNodeID in the classification fact.
			yf.AddQueueToMedia(Global.YoursiteDS, this.mMediaservers["7"], "P601", "6601");
			yf.AddMessagingPort(Global.YoursiteDS, this.mMediaservers["7"].PKey, "1401");
			// Load comes after the three additions so they are in place before GetStats runs.
			statsMgr.Load();
			


			//
			// Act
			string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
			// GetStats receives the current method name, so renaming this test changes its
			// argument as well as the label built below.
			var stats = GetStats(methodName);


			//
			// Assert 
			Assert.IsNotNull(stats, "Stats is NULL");
			Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

			string converstionName = string.Format("CallScenarioCrediting.{0}", methodName);


			//
			// InteractionFacts
			var Facts = stats.InteractionFacts;
			// Only this category calls ToDictionary with true, and the expected count of 6 applies
			// to that form of the call.
			var dict = Facts.ToDictionary(true);

			// A count mismatch fails before any value is compared. Adding or removing a property
			// on a fact type means updating this number, or the 13, 36, 67 or 11 below.
			Assert.IsTrue(
				(dict.Count == 6), string.Format("[{0}] Interaction Fact property count has changed [{1}]", converstionName, dict.Count));


			//
			nx2 = new ExpandoObject() as dynamic;
			// InteractionID is copied from the actual fact, so the test does not predict it; the
			// remaining fields are fixed expectations.
			nx2.InteractionID = Facts.InteractionID;
			nx2.ANI = "5550100123";
			nx2.DNIS = "1600";
			nx2.StartTime = "20200406 174938";
			nx2.EndTime = "20200406 175019";
			nx2.CallerID = "Sample Retailer";
			AssertMock(dict, nx2, string.Format("{0} InteractionFact", converstionName));
			AssertFacts(dict, nx2, string.Format("{0} InteractionFact", converstionName));
			// Stored expectations go under the keys InteractionFacts, CustomerFacts, QueueFacts,
			// ClassificationFacts, DeviceFacts1 and DeviceFacts2, one per category.
			mCallBible.Facts.Add("InteractionFacts", nx2);
			Facts = null;
			// dict is reassigned from a new ToDictionary call in every category below.
			dict.Clear();
			dict = null;


			//
			// CustomerFacts
			var Facts1 = stats.CustomerFacts;
			dict = Facts1.ToDictionary();

			// The key is checked before the count, so a missing key fails with its own message.
			Assert.IsTrue(Facts1.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
			Assert.IsTrue(
				(dict.Count == 13), string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", converstionName, dict.Count));


			//
			nx2 = new ExpandoObject() as dynamic;
			nx2.InteractionKey = Facts1.InteractionKey;
			nx2.CallerNumber = "5550100123";
			nx2.OtherPartyDN = "2601";
			nx2.IsInternal = false;
			nx2.GlobalCallID = "3B45F580D65B0456C7AE";
			nx2.OfferedTimeStamp = "20200406 174938";
			// The call runs from 174938 to 175019, which is 41 seconds. That is 11 seconds until
			// this answer at 174949, plus the agent's ACDDuration of 30.
			nx2.AnsweredTimeStamp = "20200406 174949";
			nx2.CompletedTimeStamp = "20200406 175019";
			nx2.DateKey = 20200406;
			// TimeKey is the time part of OfferedTimeStamp as an integer, and DateKey is likewise
			// its date part.
			nx2.TimeKey = 174938;
			AssertMock(dict, nx2, string.Format("{0} CustomerFact", converstionName));
			AssertFacts(dict, nx2, string.Format("{0} CustomerFact", converstionName));
			mCallBible.Facts.Add("CustomerFacts", nx2);
			dict.Clear();
			dict = null;
			Facts1 = null;


			//
			// Queues
			var Facts3 = stats.QueueFacts;

			Assert.AreEqual(Facts3.Count, 1, "AllQueueFacts.Count");
			Assert.IsTrue(Facts3.ContainsKey("6601"), "AllQueueFacts.ContainsKey(6601)");
			// These three checks mean the loop below visits one queue holding one fact, so
			// QueueFacts is added to mCallBible only once.
			Assert.AreEqual(Facts3["6601"].Values.Count, 1, "AllQueueFacts[6601].Values.Count");


			foreach (var queue in Facts3)
			{
				if (queue.Key == "6601")
				{
					foreach (var queue1 in queue.Value)
					{
						var qFact = queue1.Value;
						dict = qFact.ToDictionary();

						Assert.IsTrue(
							(dict.Count  == 36), 
								string.Format("{0} QueueFacts Property Count has changed [{1}]", converstionName, dict.Count));

						Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
						Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

						nx2 = new ExpandoObject() as dynamic;
						nx2.QueueInteractionKey = qFact.QueueInteractionKey;
						nx2.InteractionKey = qFact.InteractionKey;
						nx2.NodeID = "7";
						nx2.QueueID = "6601";
						// TimeToAnswer 10 is AnsweredTimeStamp 174949 minus this fact's TimeKey
						// 174939.
						nx2.TimeToAnswer = 10;
						nx2.AnswerCount = 1;
						nx2.TransferInCount = 1;
						// TransferInFromDevice names port 1401, matching TransferOutToQueue "6601"
						// on 1401's second leg.
						nx2.TransferInFromDevice = "1401";
						nx2.TransferInIsBlindTransfer = 1;
						nx2.AnsweringAgentGroup = "161";
						nx2.AgentGroup1 = "161";
						nx2.OfferedToAgentGroup1TimeStamp = "20200406 174940";
						nx2.DateKey = 20200406;
						nx2.TimeKey = 174939;
						AssertMock(dict, nx2, string.Format("{0} QueueFact", converstionName));
						AssertFacts(dict, nx2, string.Format("{0} QueueFact", converstionName));
						mCallBible.Facts.Add("QueueFacts", nx2);
						dict.Clear();
						dict = null;
					}
				}
			}


			//
			// DevicesFacts 
			var Facts2 = stats.DeviceFacts;

			// There are two devices: port 1401 carries two legs and agent 2601 one.
			Assert.AreEqual(Facts2.Count, 2, "AllDevicesFacts.Count");
			Assert.That(Facts2.ContainsKey("1401"), "AllDevicesFacts.ContainsKey(1401)");
			Assert.AreEqual(Facts2["1401"].Values.Count, 2, "AllDevicesFacts[1401].Values.Count");
			Assert.That(Facts2.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
			Assert.AreEqual(Facts2["2601"].Values.Count, 1, "AllDevicesFacts[2601].Values.Count");


			foreach (var device in Facts2)
			{
				if (device.Key == "1401")
				{
					//
					// Media
					var dFact = device.Value.Values.ElementAt(0);
					dict = dFact.ToDictionary();

					Assert.IsTrue(
						(dict.Count == 67), string.Format("[{0}] Device Fact property count has changed [{1}]", converstionName, dict.Count));

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					// This first 1401 leg precedes the transfer to queue 6601, so it is expected
					// to carry no queue key.
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

					//
					nx2 = new ExpandoObject() as dynamic;
					nx2.DeviceInteractionKey = dFact.DeviceInteractionKey;
					nx2.InteractionKey = dFact.InteractionKey;
					nx2.QueueInteractionKey = dFact.QueueInteractionKey;
					nx2.OtherPartyDN = "5550100123";
					// Each 1401 leg has its own GlobalCallID. The 2601 leg, the customer fact and
					// the classification fact share another.
					nx2.GlobalCallID = "3B45F580D65B0456C78F";
					nx2.NodeID = "7";
					nx2.DeviceID = "1401";
					// TimeKey 174938 plus NonACDRingingTime 1 plus NonACDDuration 1 gives
					// HangupTimeStamp 174940.
					nx2.NonACDRingingTime = 1;
					nx2.NonACDCount = 1;
					nx2.NonACDDuration = 1;
					nx2.HangupTimeStamp = "20200406 174940";
					nx2.CompleteTimeStamp = "20200406 174940";
					nx2.DateKey = 20200406;
					nx2.TimeKey = 174938;
					AssertMock(dict, nx2, string.Format("{0} DeviceFact Legs " + dFact.DeviceID + " Element0", converstionName));
					AssertFacts(dict, nx2, string.Format("{0} DeviceFact Legs " + dFact.DeviceID + " Element0", converstionName));
					dict.Clear();
					dict = null;


					// Agent
					dFact = device.Value.Values.ElementAt(1);
					dict = dFact.ToDictionary();

					Assert.IsTrue(
						(dict.Count == 67), string.Format("[{0}] Device Fact property count has changed [{1}]", converstionName, dict.Count));

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					//
					nx2 = new ExpandoObject() as dynamic;
					nx2.DeviceInteractionKey = dFact.DeviceInteractionKey;
					nx2.InteractionKey = dFact.InteractionKey;
					nx2.QueueInteractionKey = dFact.QueueInteractionKey;
					// On this leg OtherPartyDN is the queue number 6601 rather than the caller's
					// number.
					nx2.OtherPartyDN = "6601";
					nx2.GlobalCallID = "3B45F580D65B0456C7A4";
					nx2.NodeID = "7";
					nx2.DeviceID = "1401";
					nx2.TransferOutCount = 1;
					nx2.TransferOutToQueue = "6601";
					nx2.TransferOutResultIsTransferred = 1;
					nx2.HangupTimeStamp = "20200406 174940";
					nx2.CompleteTimeStamp = "20200406 174940";
					nx2.DateKey = 20200406;
					nx2.TimeKey = 174939;
					AssertMock(dict, nx2, string.Format("{0} DeviceFact Legs " + dFact.DeviceID + " Element1", converstionName));
					AssertFacts(dict, nx2, string.Format("{0} DeviceFact Legs " + dFact.DeviceID + " Element1", converstionName));
					dict.Clear();
					dict = null;
				}


				//
				if (device.Key == "2601")
				{
					// 2601 has exactly one leg per the count check, so ElementAt(0) is that leg.
					var dFact = device.Value.Values.ElementAt(0);
					dict = dFact.ToDictionary();

					Assert.IsTrue(
						(dict.Count == 67), string.Format("[{0}] Device Fact property count has changed [{1}]", converstionName, dict.Count));

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					//
					nx2 = new ExpandoObject() as dynamic;
					nx2.DeviceInteractionKey = dFact.DeviceInteractionKey;
					nx2.InteractionKey = dFact.InteractionKey;
					nx2.QueueInteractionKey = dFact.QueueInteractionKey;
					nx2.OtherPartyDN = "5550100123";
					nx2.GlobalCallID = "3B45F580D65B0456C7AE";
					nx2.NodeID = "9";
					nx2.DeviceID = "2601";
					nx2.ACDRingingTime = 9;
					nx2.ACDCount = 1;
					// ACDRingingTime 9 runs from the queue's offer at 174940 to the answer at
					// 174949. ACDDuration 30 runs from 174949 to HangupTimeStamp 175019.
					nx2.ACDDuration = 30;
					nx2.WorkTimerCount = 1;
					nx2.WorkTimerDuration = 60;
					nx2.HangupTimeStamp = "20200406 175019";
					nx2.CompleteTimeStamp = "20200406 175019";
					nx2.DateKey = 20200406;
					// TimeKey 174940 matches OfferedToAgentGroup1TimeStamp in the queue fact, not
					// the customer's offer time.
					nx2.TimeKey = 174940;
					AssertMock(dict, nx2, string.Format("{0} DeviceFact Legs " + dFact.DeviceID, converstionName));
					AssertFacts(dict, nx2, string.Format("{0} DeviceFact Legs " + dFact.DeviceID, converstionName));
					dict.Clear();
					dict = null;
				}
			}


			//
			// Classifications
			var Facts5 = stats.ClassificationFacts;

			Assert.AreEqual(Facts5.Count, 1, 
				string.Format("{0} AllClassificationFacts.Count Expected 1 was {1} ", converstionName, Facts5.Count));


			// ElementAt(0) relies on the count of 1 asserted just above.
			var cFact = Facts5.ElementAt(0);
			Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
			Assert.IsTrue(cFact.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
			dict = cFact.ToDictionary();

			Assert.IsTrue(
				(dict.Count == 11), 
					string.Format("[{0}] ClassificationFacts property count has changed [{1}]", converstionName, dict.Count));


			//
			nx2 = new ExpandoObject() as dynamic;
			nx2.InteractionKey = cFact.InteractionKey;
			nx2.ClassificationID = cFact.ClassificationID;
			nx2.AccountCode = "-1";
			nx2.DeviceID = "2601";
			nx2.DeviceNodeID = "9";
			nx2.QueueID = "6601";
			nx2.QueueNodeID = "7";
			// The code is entered at 175018, one second before the 2601 leg's HangupTimeStamp of
			// 175019.
			nx2.CodeEnteredTimeStamp = "20200406 175018";
			nx2.DateKey = 20200406;
			nx2.TimeKey = 175018;
			// This GlobalCallID matches the agent's leg, not either 1401 leg.
			nx2.GlobalCallID = "3B45F580D65B0456C7AE";
			AssertMock(dict, nx2, string.Format("{0} ClassificationFact", converstionName));
			AssertFacts(dict, nx2, string.Format("{0} ClassificationFact", converstionName));
			mCallBible.Facts.Add("ClassificationFacts", nx2);
			dict.Clear();
			dict = null;


			//
			// Merged-Legs 
			var nMergedDeviceFacts = stats.MergedDeviceFacts;

			// Three per-leg facts become two merged facts, one per device, with 1401's two legs
			// combined.
			Assert.AreEqual(nMergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");
			// List.Find returns null when no item matches, so these assertions fail if either
			// device is absent.
			Assert.IsNotNull(nMergedDeviceFacts.Find(item => item.DeviceID == "1401"));
			Assert.IsNotNull(nMergedDeviceFacts.Find(item => item.DeviceID == "2601"));


			foreach (var device in nMergedDeviceFacts)
			{
				if (device.DeviceID == "1401")
				{
					dict = device.ToDictionary();
					Assert.IsTrue(
						(dict.Count == 67), string.Format("[{0}] Device Fact property count has changed [{1}]", converstionName, dict.Count));
					Assert.IsTrue(device.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(device.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					// Unlike 1401's first leg, the merged 1401 fact must carry a queue key, which
					// the transfer leg provides.
					Assert.IsTrue(device.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					nx2 = new ExpandoObject() as dynamic;
					nx2.DeviceInteractionKey = device.DeviceInteractionKey;
					nx2.InteractionKey = device.InteractionKey;
					nx2.QueueInteractionKey = device.QueueInteractionKey;
					nx2.NodeID = "7";
					nx2.DeviceID = "1401";
					// The merged 1401 expectation combines both legs. The NonACD fields and
					// TimeKey 174938 come from element 0, the TransferOut fields from element 1,
					// and HangupTimeStamp 174940 is common to both. OtherPartyDN and GlobalCallID
					// differ between the legs and are not set.
					nx2.NonACDRingingTime = 1;
					nx2.NonACDCount = 1;
					nx2.NonACDDuration = 1;
					nx2.TransferOutCount = 1;
					nx2.TransferOutToQueue = "6601";
					nx2.TransferOutResultIsTransferred = 1;
					nx2.HangupTimeStamp = "20200406 174940";
					nx2.CompleteTimeStamp = "20200406 174940";
					nx2.DateKey = 20200406;
					nx2.TimeKey = 174938;
					AssertMock(dict, nx2, string.Format("{0} Merged DeviceFact 1401", converstionName));
					AssertFacts(dict, nx2, string.Format("{0} Merged DeviceFact 1401", converstionName));
					// Only the merged device expectations are saved to mCallBible; the per-leg
					// expectations above are checked and then dropped.
					mCallBible.Facts.Add("DeviceFacts1", nx2);
					dict.Clear();
					dict = null;
				}
				if (device.DeviceID == "2601")
				{
					dict = device.ToDictionary();
					Assert.IsTrue(
						(dict.Count == 67), string.Format("[{0}] Device Fact property count has changed [{1}]", converstionName, dict.Count));
					Assert.IsTrue(device.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(device.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(device.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
		
					nx2 = new ExpandoObject() as dynamic;
					nx2.DeviceInteractionKey = device.DeviceInteractionKey;
					nx2.InteractionKey = device.InteractionKey;
					nx2.QueueInteractionKey = device.QueueInteractionKey;
					// With a single leg, the merged 2601 fact expects the same values as its
					// per-leg fact, except that OtherPartyDN and GlobalCallID are left out.
					nx2.NodeID = "9";
					nx2.DeviceID = "2601";
					nx2.ACDCount = 1;
					nx2.ACDRingingTime = 9;
					nx2.ACDDuration = 30;
					nx2.WorkTimerCount = 1;
					nx2.WorkTimerDuration = 60;
					nx2.HangupTimeStamp = "20200406 175019";
					nx2.CompleteTimeStamp = "20200406 175019";
					nx2.DateKey = 20200406;
					nx2.TimeKey = 174940;
					AssertMock(dict, nx2, string.Format("{0} Merged DeviceFact 2601", converstionName));
					AssertFacts(dict, nx2, string.Format("{0} Merged DeviceFact 2601", converstionName));
					mCallBible.Facts.Add("DeviceFacts2", nx2);
					dict.Clear();
					dict = null;
				}
			};
		}
	}
}
