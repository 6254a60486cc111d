/*
 * Sets up a call scenario in which the caller is transferred to an unavailable ACD path while no
 * agents are on the voice media servers. It then loads the statistics and checks the interaction,
 * customer, queue, device and merged device facts field by field. Each fact is flattened to a
 * dictionary and must keep a fixed property count. Its values are compared through AssertMock and
 * AssertFacts, and each expected set is recorded in mCallBible.Facts under its fact name.
 */
using System;
using System.Dynamic;
using System.Linq;

using NUnit.Framework;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;



namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture]
	internal partial class ElderixStatsCreditingTestAtoD: ElderixStatsCreditingParent
	{

		#region SCENARIO A
		#region SCENARIO A - GENERAL TESTS

		
		[Test]
		public void ACDPathUnavailableNoVoiceAgents()
		{
			//SCENARIO: Xfer to unavailable ACDPath, with NO agents on our voice media servers.

			yf.AddExtn(Global.YoursiteDS, "2", "1002", ExtensionTypes.VirtDraleLioAgent);
			// Agent 1002 is tied to the extension "1002" added just above, which is the
			// destination later reported as unavailable.
			yf.AddAgent(Global.YoursiteDS, 1002, true, true, "2");
			// Queue "1700" is placed on media server "1", which is why the queue fact expects
			// NodeID "1" and QueueID "1700", matching the DNIS.
			yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P100", "1700");


			// Load must run after all configuration calls so the statistics reflect the extension,
			// agent and queue added above.
			statsMgr.Load();

			// The method name is the key GetStats uses and also labels every assertion message, so
			// renaming the test changes which statistics are fetched.
			string testName = System.Reflection.MethodBase.GetCurrentMethod().Name;
			var stats = GetStats(testName);
			Assert.IsNotNull(stats);
			var testFacts = string.Format("CallScenarioCrediting.{0}", testName);

			// CONFIRM INTERACTIONFACT
			dynamic exeFact = new ExpandoObject();
			var dict = stats.InteractionFacts.ToDictionary(true);
			// The property counts act as guards: adding or removing a field on a fact type fails
			// here and forces these expectations to be revisited.
			Assert.IsTrue(dict.Count() == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", testFacts, dict.Count()));
			exeFact.InteractionID = stats.InteractionFacts.InteractionID; 
			exeFact.StartTime = "20200303 084431"; 
			// Start 084431 to end 084448 gives a 17-second interaction.
			exeFact.EndTime = "20200303 084448"; 
			exeFact.DNIS = "1700"; 
			exeFact.ANI = "1234567"; 
			exeFact.CallerID = "C.Customer";
			AssertMock(dict, exeFact, $"{testFacts} InteractionFact");
			AssertFacts(dict, exeFact, $"{testFacts} InteractionFact");
			mCallBible.Facts.Add("InteractionFacts", exeFact);

			// CONFIRM CUSTOMERFACT (1)
			dynamic cFact = new ExpandoObject();
			dict = stats.CustomerFacts.ToDictionary();
			Assert.IsTrue(dict.Count() == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", testFacts, dict.Count()));
			cFact.InteractionKey = stats.CustomerFacts.InteractionKey;
			cFact.CallerNumber = "1234567";
			cFact.OtherPartyDN = "1002";
			cFact.GlobalCallID = "B3B229693A7907D42A88";
			cFact.IsInternal = false;
			cFact.OfferedTimeStamp = "20200303 084431";
			// Answered at 084437, six seconds after the offer at 084431.
			cFact.AnsweredTimeStamp = "20200303 084437";
			cFact.CompletedTimeStamp = "20200303 084448";
			// DateKey and TimeKey are the offered timestamp split into integers: "20200303 084431"
			// gives 20200303 and 84431, with the leading zero lost.
			cFact.DateKey = 20200303;
			cFact.TimeKey = 84431;
			AssertMock(dict, cFact, $"{testFacts} CustomerFact");
			AssertFacts(dict, cFact, $"{testFacts} CustomerFact");
			mCallBible.Facts.Add("CustomerFacts", cFact);

			// CONFIRM QUEUEFACTS (1)
			var queueFacts = stats.QueueFacts;
			Assert.AreEqual(1, queueFacts.Count, "AllQueueFacts.Count");
			Assert.IsTrue(queueFacts.ContainsKey("1700"), "AllQueueFacts.ContainsKey(1700)");
			Assert.AreEqual(1, queueFacts["1700"].Values.Count, "AllQueueFacts[1700].Values.Count");
			foreach (var queue in queueFacts)
			{
				foreach (var queueid in queue.Value)
				{
					var queueFact = queueid.Value;

					dict = queueFact.ToDictionary();
					Assert.IsTrue(dict.Count() == 36, $"{testFacts} QueueFacts field count has changed to [{dict.Count()}]");

					//Common fields between CUSTOMER and QUEUE
					Assert.IsTrue(queueFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
					Assert.IsTrue(queueFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");


					cFact = new ExpandoObject();
					cFact.QueueInteractionKey = queueFact.QueueInteractionKey;
					cFact.InteractionKey = queueFact.InteractionKey;
					cFact.NodeID = "1";
					cFact.QueueID = "1700";
					// The unavailable count and destination are compared as strings, not numbers.
					cFact.UnavailableCount = "1"; // change
					cFact.UnavailableDestination = "1002"; // change
					cFact.DateKey = 20200303;
					cFact.TimeKey = 84431;
					AssertMock(dict, cFact, $"{testFacts} QueueFact");
					AssertFacts(dict, cFact, $"{testFacts} QueueFact");
					mCallBible.Facts.Add("QueueFacts", cFact);
					dict.Clear(); dict = null;
				}
			}

			// CONFIRM DEVICEFACTS, 1 DEVICE/LEG expected
			var allDevices = stats.DeviceFacts;
			Assert.AreEqual(1, allDevices.Count, "AllDevicesFacts.Count");
			Assert.IsTrue(allDevices.ContainsKey("1002"), "AllDevicesFacts.ContainsKey(1002)");
			Assert.AreEqual(1, allDevices["1002"].Values.Count, "AllDevicesFacts[1002].Values.Count");
			foreach (var device in allDevices)
			{
				foreach (var deviceid in device.Value)
				{
					var deviceFact = deviceid.Value;

					dict = deviceFact.ToDictionary();
					Assert.IsTrue(dict.Count() == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testFacts, dict.Count()));

					Assert.IsTrue(deviceFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(deviceFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					// The device leg must not be linked to a queue interaction, so its
					// QueueInteractionKey stays empty.
					Assert.IsTrue(deviceFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

					dynamic lFact = new ExpandoObject();
					lFact.DeviceInteractionKey = deviceFact.DeviceInteractionKey;
					lFact.InteractionKey = deviceFact.InteractionKey;
					lFact.QueueInteractionKey = deviceFact.QueueInteractionKey;
					lFact.OtherPartyDN = "1234567";
					lFact.GlobalCallID = "B3B229693A7907D42A88";
					// NodeID "2" comes from the node the extension was added on, unlike the
					// queue's node "1".
					lFact.NodeID = "2";
					lFact.DeviceID = "1002";
					// Ringing runs from 084432 to the answer at 084437, which is five seconds.
					lFact.NonACDRingingTime = 5;
					lFact.NonACDCount = 1;
					// Duration runs from the answer at 084437 to the hangup at 084448, which is 11
					// seconds.
					lFact.NonACDDuration = 11; //resets on device xfer
					lFact.HangupTimeStamp = "20200303 084448";
					lFact.CompleteTimeStamp = "20200303 084448";
					lFact.DateKey = 20200303;
					// The leg starts at 084432, one second after the interaction was offered,
					// hence a TimeKey of 84432.
					lFact.TimeKey = 84432; // changes from 84431	
					AssertMock(dict, lFact, $"{testFacts} DeviceFact Legs");
					AssertFacts(dict, lFact, $"{testFacts} DeviceFact Legs");
					dict.Clear(); dict = null;
				}
			}

			// CONFIRM MERGEDDEVICEFACTS, 1 DEVICE/LEG expected
			var mergedDeviceFacts = stats.MergedDeviceFacts;
			Assert.AreEqual(1, mergedDeviceFacts.Count, "MergedDevicesFacts.Count");
			// This ensures an entry for 1002 exists, because the loop below silently skips any
			// other device ID.
			Assert.IsNotNull(mergedDeviceFacts.Find((item) => item.DeviceID == "1002"));

			foreach (var mdFact in mergedDeviceFacts)
			{
				if (mdFact.DeviceID == "1002")
				{ 
					dict = mdFact.ToDictionary();
					Assert.IsTrue(dict.Count() == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testFacts, dict.Count()));

					Assert.IsTrue(mdFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(mdFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(mdFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

					dynamic lFact = new ExpandoObject();
					lFact.DeviceInteractionKey = mdFact.DeviceInteractionKey;
					lFact.InteractionKey = mdFact.InteractionKey;
					lFact.QueueInteractionKey = mdFact.QueueInteractionKey;
					lFact.OtherPartyDN = "1234567";
					lFact.GlobalCallID = "B3B229693A7907D42A88";
					lFact.NodeID = "2";
					lFact.DeviceID = "1002";
					lFact.NonACDRingingTime = 5;
					lFact.NonACDCount = 1;
					lFact.NonACDDuration = 11;
					lFact.HangupTimeStamp = "20200303 084448";
					lFact.CompleteTimeStamp = "20200303 084448";
					lFact.DateKey = 20200303;
					lFact.TimeKey = 84432; // changes from 84431 
					AssertMock(dict, lFact, $"{testFacts} Merged DeviceFact");
					AssertFacts(dict, lFact, $"{testFacts} Merged DeviceFact");
					// Only the merged device expectations are stored in mCallBible; the per-leg
					// device checks above record nothing.
					mCallBible.Facts.Add("DeviceFacts", lFact);
					dict.Clear(); dict = null;
				}

			}


		}

		#endregion // END SCENARIO A - GENERAL TESTS
		#endregion // END SCENARIO A


	}
}
