/*
 * Checks how statistics are credited for an internal call. Extension 1305 dials port 1313, and
 * 1313 transfers the call to agent 2302, who answers it. Setup registers the devices and loads
 * statsMgr, then GetStats returns the computed facts. These are checked in order: interaction
 * facts, customer facts, an empty queue-fact list, the per-device leg facts and the merged device
 * facts. For each group an ExpandoObject of expected values is compared with the fact's property
 * dictionary. The interaction, customer and merged expectations are stored in mCallBible.Facts.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture]
	partial class ElderixStatsCreditingTestEtoH : ElderixStatsCreditingParent
	{		
		/// <summary>
		/// Answered Internal Call To Ivr.
		/// </summary>
		[Test]
		public void Extn1ToIvrToA1()
		{
			//Reset
			yf.AddMessagingPort(Global.YoursiteDS, ((Device)this.mMediaservers["2"]).PKey, "1313");
			// The extension 1305 and port 1313 set up here reappear below as ANI and DNIS, and
			// agent 2302 is the device that answers the transferred call.
			yf.AddExtn(Global.YoursiteDS, "1305", false);
			yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
			yf.AddAgent(Global.YoursiteDS, 2302, true, true, "2");
			yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");
			yf.AddQueueToMedia(Global.YoursiteDS, this.mMediaservers["1"], "P301", "3301");
			// Load comes after every device and queue is added, so new setup calls belong above
			// it.
			this.statsMgr.Load();

			dynamic iFacts = new ExpandoObject(); //Interaction Facts
			Dictionary<string, string> props;

			// The method name is both the argument to GetStats and the base of every assertion
			// label, so renaming the test changes what GetStats is asked for.
			string method = System.Reflection.MethodInfo.GetCurrentMethod().Name;
			var allFacts = GetStats(method, null);
			Assert.IsNotNull(allFacts);
			var testName = string.Format("CallScenarioCrediting.{0}", method);

			props = allFacts.InteractionFacts.ToDictionary(true);
			// The property count guards the expectations below: if the fact type gains or loses a
			// property, this fails and the expected values must be revisited along with the count.
			Assert.IsTrue(props.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", testName, props.Count));

			// The ID is copied from the actual facts, so this comparison does not pin its value.
			iFacts.InteractionID = allFacts.InteractionFacts.InteractionID;
			// Timestamps use a yyyyMMdd HHmmss layout; the call runs from 10:47:38 to 10:48:16.
			iFacts.StartTime = "20200406 104738";
			iFacts.EndTime = "20200406 104816";
			iFacts.ANI = "1305";
			iFacts.DNIS = "1313";
			iFacts.CallerID = "Q1 IFlow destin";

			this.AssertMock(props, iFacts, string.Format("{0} InteractionFact", testName));
			this.AssertFacts(props, iFacts, string.Format("{0} InteractionFact", testName));
			this.mCallBible.Facts.Add("InteractionFacts", iFacts);


			//CustomerFacts
			props = allFacts.CustomerFacts.ToDictionary();
			Assert.IsTrue(props.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", testName, props.Count));

			iFacts = new ExpandoObject();
			iFacts.InteractionKey = allFacts.CustomerFacts.InteractionKey;
			iFacts.CallerNumber = "1305";
			iFacts.IsInternal = true;
			iFacts.OfferedTimeStamp = "20200406 104738";
			// Answered at 10:47:43, five seconds after the offer; the same gap appears below as
			// 1305's OutDialtime of 5.
			iFacts.AnsweredTimeStamp = "20200406 104743";
			iFacts.CompletedTimeStamp = "20200406 104816";
			// DateKey and TimeKey split the offered timestamp into its date part 20200406 and its
			// time part 104738.
			iFacts.DateKey = 20200406;
			iFacts.TimeKey = 104738;
			iFacts.GlobalCallID = "E65DAB6BB9020B1A68EC";
			// The other party is the agent 2302 who finally answered, not the port 1313 that was
			// dialled.
			iFacts.OtherPartyDN = "2302";

			this.AssertMock(props, iFacts, string.Format("{0} CustomerFact", testName));
			this.AssertFacts(props, iFacts, string.Format("{0} CustomerFact", testName));
			this.mCallBible.Facts.Add("CustomerFacts", iFacts);

			// No queue handled this call, which is why every device fact below expects an empty
			// QueueInteractionKey.
			Assert.AreEqual(allFacts.QueueFacts.Count, 0, "AllQueueFacts.Count");

			var allDFacts = allFacts.DeviceFacts;
			// The three legs are keyed by device number, one fact each: the caller 1305, the port
			// 1313 and the agent 2302.
			Assert.AreEqual(allDFacts.Count, 3, "AllDevicesFacts.Count");
			Assert.IsTrue(allDFacts.ContainsKey("2302"), "AllDevicesFacts.ContainsKey(2302)");
			Assert.AreEqual(allDFacts["2302"].Values.Count, 1, "AllDevicesFacts[2302].Values.Count");
			Assert.IsTrue(allDFacts.ContainsKey("1305"), "AllDevicesFacts.ContainsKey(1305)");
			Assert.AreEqual(allDFacts["1305"].Values.Count, 1, "AllDevicesFacts[1305].Values.Count");
			Assert.IsTrue(allDFacts.ContainsKey("1313"), "AllDevicesFacts.ContainsKey(1313)");
			Assert.AreEqual(allDFacts["1313"].Values.Count, 1, "AllDevicesFacts[1313].Values.Count");

			foreach (var kvp in allDFacts)
			{
				if (kvp.Key == "2302")
				{
					var dFact = allDFacts["2302"].Values.ElementAt(0);
					props = dFact.ToDictionary();
					Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, props.Count));

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					// The interaction and device keys must be set, while the queue key stays empty
					// because no queue took part.
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
					iFacts = new ExpandoObject();
					iFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
					iFacts.InteractionKey = dFact.InteractionKey;
					iFacts.QueueInteractionKey = dFact.QueueInteractionKey;
					iFacts.GlobalCallID = "E65DAB6BB9020B1A68EC";
					iFacts.NodeID = "2";
					iFacts.DeviceID = "2302";
					iFacts.NonACDCount = 1;
					// Ringing starts at TimeKey 104740 and the call is answered at 104743, giving
					// 3 seconds; NonACDDuration 33 runs from 104743 to the end at 104816.
					iFacts.NonACDRingingTime = 3;
					iFacts.NonACDDuration = 33;
					iFacts.TransferInCount = 1;
					// The call reaches 2302 from the port 1313, matching the transfer-out fields
					// on the 1313 leg.
					iFacts.TransferInFromDevice = 1313;
					iFacts.CompleteTimeStamp = "20200406 104816";
					iFacts.HangupTimeStamp = "20200406 104816";
					iFacts.DateKey = 20200406;
					iFacts.TimeKey = 104740;
					iFacts.OtherPartyDN = "1305";
				}
				else if (kvp.Key == "1313")
				{
					var dFact = allDFacts["1313"].Values.ElementAt(0);
					props = dFact.ToDictionary();
					Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, props.Count));

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
					iFacts = new ExpandoObject();
					iFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
					iFacts.InteractionKey = dFact.InteractionKey;
					iFacts.QueueInteractionKey = dFact.QueueInteractionKey;
					iFacts.GlobalCallID = "E65DAB6BB9020B1A68EC";
					// The port's leg is the only one expected on node 1, the node the queue was
					// added to during setup.
					iFacts.NodeID = "1";
					iFacts.DeviceID = "1313";
					iFacts.NonACDCount = 1;
					iFacts.TransferOutCount = 1;
					iFacts.TransferOutToDevice = "2302";
					iFacts.TransferOutResultIsTransferred = 1;
					// The port's leg ends at 10:47:40, when it hands the call to 2302; that is
					// also the TimeKey at which the 2302 leg starts.
					iFacts.CompleteTimeStamp = "20200406 104740";
					iFacts.DateKey = 20200406;
					iFacts.TimeKey = 104740;
				}
				else if (kvp.Key == "1305")
				{
					var dFact = allDFacts["1305"].Values.ElementAt(0);
					props = dFact.ToDictionary();
					Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, props.Count));

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
					iFacts = new ExpandoObject();
					iFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
					iFacts.InteractionKey = dFact.InteractionKey;
					iFacts.QueueInteractionKey = dFact.QueueInteractionKey;
					iFacts.GlobalCallID = "E65DAB6BB9020B1A68EC";
					iFacts.NodeID = "2";
					iFacts.DeviceID = "1305";
					iFacts.OutCount = 1;
					// The caller's dial time of 5 and duration of 33 add up to the full 38 seconds
					// from 104738 to 104816.
					iFacts.OutDialtime = 5;
					iFacts.OutDuration = 33;
					iFacts.CompleteTimeStamp = "20200406 104816";
					iFacts.DateKey = 20200406;
					iFacts.TimeKey = 104738;
					iFacts.OtherPartyDN = "2302";
				}

				// Both checks get the same props and expectations, labelled with the device key so
				// a failure names the leg.
				this.AssertMock(props, iFacts, string.Format("{0} DeviceFact Legs {1}", testName, kvp.Key));
				this.AssertFacts(props, iFacts, string.Format("{0} DeviceFact Legs {1}", testName, kvp.Key));
				// props is cleared and dropped so the next iteration must rebuild it from its own
				// fact; leg expectations are not stored in mCallBible.
				props.Clear();
				props = null;
			}

			var mergeDFacts = allFacts.MergedDeviceFacts;
			// Merging keeps one fact per device here, so the count stays at three.
			Assert.AreEqual(3, mergeDFacts.Count, "MergedDevicesFacts.Count");
			Assert.IsNotNull(mergeDFacts.Find(item => item.DeviceID == "2302"));
			Assert.IsNotNull(mergeDFacts.Find(item => item.DeviceID == "1313"));
			Assert.IsNotNull(mergeDFacts.Find(item => item.DeviceID == "1305"));

			// x numbers the stored expectations Facts1 to Facts3 in the list's order, so the key
			// does not say which device it holds.
			int x = 1;
			foreach (var dFact in mergeDFacts)
			{
				if (dFact.DeviceID == "2302")
				{
					props = dFact.ToDictionary();
					Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, props.Count));

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
					// Merged expectations repeat the leg values but leave out GlobalCallID and
					// OtherPartyDN.
					iFacts = new ExpandoObject();
					iFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
					iFacts.InteractionKey = dFact.InteractionKey;
					iFacts.QueueInteractionKey = dFact.QueueInteractionKey;
					iFacts.NodeID = "2";
					iFacts.DeviceID = "2302";
					iFacts.NonACDCount = 1;
					iFacts.NonACDRingingTime = 3;
					iFacts.NonACDDuration = 33;
					iFacts.TransferInCount = 1;
					iFacts.TransferInFromDevice = 1313;
					iFacts.CompleteTimeStamp = "20200406 104816";
					iFacts.HangupTimeStamp = "20200406 104816";
					iFacts.DateKey = 20200406;
					iFacts.TimeKey = 104740;
				}
				else if (dFact.DeviceID == "1313")
				{
					props = dFact.ToDictionary();
					Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, props.Count));

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
					iFacts = new ExpandoObject();
					iFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
					iFacts.InteractionKey = dFact.InteractionKey;
					iFacts.QueueInteractionKey = dFact.QueueInteractionKey;
					iFacts.NodeID = "1";
					iFacts.DeviceID = "1313";
					iFacts.NonACDCount = 1;
					iFacts.TransferOutCount = 1;
					iFacts.TransferOutToDevice = "2302";
					iFacts.TransferOutResultIsTransferred = 1;
					iFacts.CompleteTimeStamp = "20200406 104740";
					iFacts.DateKey = 20200406;
					iFacts.TimeKey = 104740;
				}
				else if (dFact.DeviceID == "1305")
				{
					props = dFact.ToDictionary();
					Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, props.Count));

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
					iFacts = new ExpandoObject();
					iFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
					iFacts.InteractionKey = dFact.InteractionKey;
					iFacts.QueueInteractionKey = dFact.QueueInteractionKey;
					iFacts.NodeID = "2";
					iFacts.DeviceID = "1305";
					iFacts.OutCount = 1;
					iFacts.OutDialtime = 5;
					iFacts.OutDuration = 33;
					iFacts.CompleteTimeStamp = "20200406 104816";
					iFacts.DateKey = 20200406;
					iFacts.TimeKey = 104738;
				}

				this.AssertMock(props, iFacts, string.Format("{0} Merged DeviceFact {1}", testName, dFact.DeviceID));
				this.AssertFacts(props, iFacts, string.Format("{0} Merged DeviceFact {1}", testName, dFact.DeviceID));
				// Each merged expectation is stored under its running number rather than its
				// device ID.
				mCallBible.Facts.Add(string.Format("Facts{0}", x), iFacts);
				x++;

				props.Clear();
				props = null;
			}
		}
	}
}
