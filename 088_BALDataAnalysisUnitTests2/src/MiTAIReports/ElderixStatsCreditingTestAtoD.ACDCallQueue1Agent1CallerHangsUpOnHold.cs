/*
 * Checks the call-statistics facts produced for one scenario against hand-written expected values.
 * The test adds extensions, an agent, a messaging port and a queue through yf, calls
 * statsMgr.Load, then passes its own method name to GetStats and walks the result section by
 * section: interaction, customer, queue, per-leg device and merged device facts. Each section
 * turns a fact object into a string dictionary, checks its property count and key GUIDs, builds a
 * fresh ExpandoObject of expected values, and runs AssertMock and AssertFacts on the pair. All
 * sections except the per-leg device facts then store their expectations in mCallBible.Facts under
 * fixed keys. The locals mock and bibleContainer are reused across all sections.
 */
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using jaltaRen.Framework.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
	internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
	{
		#region ACDCallQueue1Agent1CallerHangsUpOnHold
		/// <summary>
		/// The expected values describe one call that reaches device 1501, is transferred out to
		/// queue 1700 and is answered by device 1001 with one hold; each section below checks a
		/// different view of that call, and their numbers agree with each other.
		/// </summary>
		[Test]
		public void ACDCallQueue1Agent1CallerHangsUpOnHold()
		{
			// Declaring it dynamic lets each section attach arbitrary members to an ExpandoObject;
			// this first instance is replaced before any member is set.
			dynamic bibleContainer = new ExpandoObject();

			#region Site configuration
			yf.AddExtn(Global.YoursiteDS, "3", "1002", ExtensionTypes.DID);
			yf.AddAgent(Global.YoursiteDS, 1002, true, true, "3");
			yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1501");
			yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["2"], "P170", "1700");
			// Load runs only after all four configuration entries are added, and before GetStats
			// is called.
			statsMgr.Load();
			#endregion

			Dictionary<string, string> mock;
			// The name is both passed to GetStats and embedded in factsname, so renaming the test
			// changes what GetStats receives as well as every assertion message.
			string method = MethodBase.GetCurrentMethod().Name;

			MitaiCallStats stats = GetStats(method, null);
			//CallTrakFacts Field Testing
			Assert.IsNotNull(stats, "Stats is NULL");
			// Null checks come first so later member accesses fail with a clear message instead of
			// a NullReferenceException.
			Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
			var factsname = string.Format("CallScenarioCrediting.{0}", method);

			//InteractionFacts Field Testing
			#region dInteractionFactFields
			InteractionFacts iFact = stats.InteractionFacts;
			// Only the interaction facts use ToDictionary(true); the count of 6 makes the test
			// fail when properties are added to or removed from InteractionFacts without updating
			// these expectations.
			mock = iFact.ToDictionary(true);
			Assert.IsTrue(mock.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", factsname, mock.Count));

			// A new ExpandoObject per section is needed because each one is stored in
			// mCallBible.Facts; reusing one instance would let later sections overwrite stored
			// expectations.
			bibleContainer = new ExpandoObject();
			// Identifiers produced during the run are copied from the actual fact rather than
			// written as literals.
			bibleContainer.InteractionID = iFact.InteractionID;
			bibleContainer.ANI = "2345678";
			bibleContainer.DNIS = "1501";
			// Start at second 27 and end at second 44 give a 17-second interaction, ending at the
			// same time as the customer CompletedTimeStamp.
			bibleContainer.StartTime = "20200403 131127";
			bibleContainer.EndTime = "20200403 131144";
			bibleContainer.CallerID = "C.External 2";
			AssertMock(mock, bibleContainer, string.Format("{0} InteractionFact", factsname));
			AssertFacts(mock, bibleContainer, string.Format("{0} InteractionFact", factsname));

			mCallBible.Facts.Add("InteractionFacts", bibleContainer);

			iFact = null;
			// Clearing mock only empties the actual-value dictionary; the stored bibleContainer is
			// a separate object and is unaffected.
			mock.Clear(); mock = null;
			#endregion dInteractionFactFields
			//CustomerFacts Field Testing
			#region dCustomerFactFields
			CustomerFacts cFact = stats.CustomerFacts;
			mock = cFact.ToDictionary();
			// Checked explicitly because the expectation below copies this key straight from the
			// fact.
			Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
			Assert.IsTrue(mock.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", factsname, mock.Count));

			bibleContainer = new ExpandoObject();
			bibleContainer.InteractionKey = cFact.InteractionKey;
			bibleContainer.CallerNumber = "2345678";
			bibleContainer.OtherPartyDN = "1001";
			bibleContainer.GlobalCallID = "B3B229693A7900BE55FF";
			bibleContainer.IsInternal = false;
			bibleContainer.HoldCount = 1;
			// One hold of 8 seconds matches the ACDHoldCount, ACDHoldDuration, CustomerHoldCount
			// and CustomerHoldDuration expected on device 1001.
			bibleContainer.HoldDuration = 8;
			bibleContainer.OfferedTimeStamp = "20200403 131127";
			// Answered at second 30 and completed at second 44 give 14 seconds, the ACDDuration
			// expected on device 1001; offered at second 27 means the caller waited 3 seconds
			// before answer.
			bibleContainer.AnsweredTimeStamp = "20200403 131130";
			bibleContainer.CompletedTimeStamp = "20200403 131144";
			bibleContainer.HangUpTimeStamp = "20200403 131144";
			// DateKey and TimeKey repeat the date and time parts of OfferedTimeStamp in numeric
			// form.
			bibleContainer.DateKey = 20200403;
			bibleContainer.TimeKey = 131127;

			AssertMock(mock, bibleContainer, string.Format("{0} CustomerFact", factsname));
			AssertFacts(mock, bibleContainer, string.Format("{0} CustomerFact", factsname));

			mCallBible.Facts.Add("CustomerFacts", bibleContainer);

			cFact = null;
			mock.Clear(); mock = null;
			#endregion dCustomerFactFields

			#region dQueueFactFields
			var eqFacts = stats.QueueFacts;
			// One queue key holding one entry means the Add to mCallBible inside the nested loops
			// runs exactly once under "QueueFacts".
			Assert.AreEqual(1, eqFacts.Count, "AllQueueFacts.Count");
			Assert.IsTrue(eqFacts.ContainsKey("1700"), "AllQueueFacts.ContainsKey(1700)");
			Assert.AreEqual(1, eqFacts["1700"].Values.Count, "AllQueueFacts[1700].Values.Count");

			foreach (var entries in eqFacts)
			{
				foreach (KeyValuePair<string, QueueFacts> eKV in entries.Value)
				{
					QueueFacts qFact = eKV.Value;
					mock = qFact.ToDictionary();
					// The count of 36 fails the test when QueueFacts gains or loses a property.
					Assert.IsTrue(mock.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", factsname, mock.Count));
					Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
					Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

					bibleContainer = new ExpandoObject();
					bibleContainer.QueueInteractionKey = qFact.QueueInteractionKey;
					bibleContainer.InteractionKey = qFact.InteractionKey;
					bibleContainer.NodeID = 2;
					bibleContainer.QueueID = 1700;
					// TimeToAnswer of 2 runs from the offer to agent group 1 at second 28 to the
					// customer answer at second 30; the same 2 appears as ACDRingingTime on device
					// 1001.
					bibleContainer.TimeToAnswer = 2;
					bibleContainer.AnswerCount = 1;
					bibleContainer.AnsweringAgentGroup = 100;
					bibleContainer.AgentGroup1 = 100;
					bibleContainer.OfferedToAgentGroup1TimeStamp = "20200403 131128";
					// The blind transfer in from 1501 mirrors TransferOutToQueue 1700 expected on
					// the second leg of device 1501.
					bibleContainer.TransferInFromDevice = 1501;
					bibleContainer.TransferInCount = 1;
					bibleContainer.TransferInIsBlindTransfer = 1;
					bibleContainer.DateKey = 20200403;
					// TimeKey follows OfferedToAgentGroup1TimeStamp (second 28), not the customer
					// offer time (second 27).
					bibleContainer.TimeKey = 131128;
					AssertMock(mock, bibleContainer, string.Format("{0} QueueFact", factsname));
					AssertFacts(mock, bibleContainer, string.Format("{0} QueueFact", factsname));

					mCallBible.Facts.Add("QueueFacts", bibleContainer);
					mock.Clear(); mock = null;
				}
			}
			#endregion dQueueFactFields

			#region dDeviceFactFields
			var aAllDeviceFacts = stats.DeviceFacts;
			// There are two device keys, but 1501 holds two legs and 1001 one, so three per-leg
			// facts are checked here, which become two merged facts below.
			Assert.AreEqual(2, aAllDeviceFacts.Count, "AllDevicesFacts.Count");

			Assert.IsTrue(aAllDeviceFacts.ContainsKey("1501"), "AllDevicesFacts.ContainsKey(1501)");
			Assert.AreEqual(2, aAllDeviceFacts["1501"].Values.Count, "AllDevicesFacts[1501].Values.Count");
			Assert.IsTrue(aAllDeviceFacts.ContainsKey("1001"), "AllDevicesFacts.ContainsKey(1001)");
			Assert.AreEqual(1, aAllDeviceFacts["1001"].Values.Count, "AllDevicesFacts[1001].Values.Count");

			foreach (var aDevice in aAllDeviceFacts)
			{
				if (aDevice.Key == "1501")
				{
					// Legs are taken by position with ElementAt, so these checks depend on the
					// enumeration order of the per-device collection: the first leg must have an
					// empty queue key, the second a non-empty one.
					DeviceFacts firstLeg = aDevice.Value.ElementAt(0).Value;
					mock = firstLeg.ToDictionary();
					Assert.IsTrue(mock.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", factsname, mock.Count));
					Assert.IsTrue(firstLeg.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(firstLeg.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(firstLeg.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

					bibleContainer = new ExpandoObject();
					bibleContainer.DeviceInteractionKey = firstLeg.DeviceInteractionKey;
					bibleContainer.InteractionKey = firstLeg.InteractionKey;
					bibleContainer.QueueInteractionKey = firstLeg.QueueInteractionKey;
					bibleContainer.OtherPartyDN = "2345678";
					bibleContainer.GlobalCallID = "B3B229693A7900BE55E2";
					bibleContainer.NodeID = 1;
					bibleContainer.DeviceID = 1501;

					bibleContainer.NonACDCount = 1;
					bibleContainer.NonACDRingingTime = 1;
					bibleContainer.NonACDDuration = 1;

					bibleContainer.HangupTimeStamp = "20200403 131129";
					bibleContainer.CompleteTimeStamp = "20200403 131129";
					bibleContainer.DateKey = 20200403;
					// The first leg's TimeKey is second 27 and the second leg's is second 28; the
					// merged 1501 fact below expects the earlier one.
					bibleContainer.TimeKey = 131127;
					AssertMock(mock, bibleContainer, string.Format("{0} DeviceFacts {1} Leg {2}", factsname, aDevice.Key, 0));
					AssertFacts(mock, bibleContainer, string.Format("{0} DeviceFacts {1} Leg {2}", factsname, aDevice.Key, 0));

					mock.Clear(); mock = null;

					// The second leg shares the first leg's hangup and complete stamps but has its
					// own GlobalCallID and OtherPartyDN pointing at queue 1700.
					DeviceFacts secondLeg = aDevice.Value.ElementAt(1).Value;
					mock = secondLeg.ToDictionary();
					Assert.IsTrue(mock.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", factsname, mock.Count));
					Assert.IsTrue(secondLeg.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(secondLeg.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(secondLeg.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					bibleContainer = new ExpandoObject();
					bibleContainer.DeviceInteractionKey = secondLeg.DeviceInteractionKey;
					bibleContainer.InteractionKey = secondLeg.InteractionKey;
					bibleContainer.QueueInteractionKey = secondLeg.QueueInteractionKey;
					bibleContainer.OtherPartyDN = "1700";
					bibleContainer.GlobalCallID = "B3B229693A7900BE55F5";
					bibleContainer.NodeID = 1;
					bibleContainer.DeviceID = 1501;

					bibleContainer.TransferOutCount = 1;
					bibleContainer.TransferOutToQueue = 1700;
					bibleContainer.TransferOutResultIsTransferred = 1;

					bibleContainer.HangupTimeStamp = "20200403 131129";
					bibleContainer.CompleteTimeStamp = "20200403 131129";
					bibleContainer.DateKey = 20200403;
					bibleContainer.TimeKey = 131128;
					AssertMock(mock, bibleContainer, string.Format("{0} DeviceFacts {1} Leg {2}", factsname, aDevice.Key, 1));
					AssertFacts(mock, bibleContainer, string.Format("{0} DeviceFacts {1} Leg {2}", factsname, aDevice.Key, 1));

					mock.Clear(); mock = null;
				}
				// The key count of 2 checked above ensures 1501 and 1001 are the only keys this
				// loop meets, so no device fact goes unchecked.
				if (aDevice.Key == "1001")
				{
					DeviceFacts firstLeg = aDevice.Value.ElementAt(0).Value;
					mock = firstLeg.ToDictionary();
					Assert.IsTrue(mock.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", factsname, mock.Count));
					Assert.IsTrue(firstLeg.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(firstLeg.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(firstLeg.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					bibleContainer = new ExpandoObject();
					bibleContainer.DeviceInteractionKey = firstLeg.DeviceInteractionKey;
					bibleContainer.InteractionKey = firstLeg.InteractionKey;
					bibleContainer.QueueInteractionKey = firstLeg.QueueInteractionKey;
					bibleContainer.OtherPartyDN = "2345678";
					bibleContainer.GlobalCallID = "B3B229693A7900BE55FF";
					bibleContainer.NodeID = 3;
					bibleContainer.DeviceID = 1001;

					bibleContainer.ACDCount = 1;
					bibleContainer.ACDRingingTime = 2;
					// ACDDuration 14 is second 44 minus second 30 from the customer answered and
					// completed stamps; ACDRingingTime 2 matches the queue TimeToAnswer.
					bibleContainer.ACDDuration = 14;
					bibleContainer.ACDHoldCount = 1;
					bibleContainer.ACDHoldDuration = 8;
					bibleContainer.CustomerHoldCount = 1;
					bibleContainer.CustomerHoldDuration = 8;
					bibleContainer.WorkTimerCount = 1;
					bibleContainer.WorkTimerDuration = 5;
					// Unlike the legs of 1501, no HangupTimeStamp is expected for 1001.
					bibleContainer.CompleteTimeStamp = "20200403 131144";
					bibleContainer.DateKey = 20200403;
					bibleContainer.TimeKey = 131128;
					AssertMock(mock, bibleContainer, string.Format("{0} DeviceFacts {1} Leg {2}", factsname, aDevice.Key, 0));
					AssertFacts(mock, bibleContainer, string.Format("{0} DeviceFacts {1} Leg {2}", factsname, aDevice.Key, 0));

					mock.Clear(); mock = null;
				}
			}
			#endregion dDeviceFactFields

			// MergedDeviceFacts is a list searched by a string DeviceID, whereas DeviceFacts is
			// keyed by device number with one entry per leg.
			var aAllMergedDeviceFacts = stats.MergedDeviceFacts;
			Assert.AreEqual(2, aAllMergedDeviceFacts.Count, "MergedDevicesFacts.Count");
			Assert.IsNotNull(aAllMergedDeviceFacts.Find(item => item.DeviceID == "1501"));
			Assert.IsNotNull(aAllMergedDeviceFacts.Find(item => item.DeviceID == "1001"));

			foreach (var aDeviceFact in aAllMergedDeviceFacts)
			{
				if (aDeviceFact.DeviceID == "1501")
				{
					mock = aDeviceFact.ToDictionary();
					Assert.IsTrue(mock.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", factsname, mock.Count));
					Assert.IsTrue(aDeviceFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(aDeviceFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					// A non-empty queue key is required here although the first leg of 1501 had
					// none, so the merged fact carries the second leg's queue key.
					Assert.IsTrue(aDeviceFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					bibleContainer = new ExpandoObject();
					bibleContainer.DeviceInteractionKey = aDeviceFact.DeviceInteractionKey;
					bibleContainer.InteractionKey = aDeviceFact.InteractionKey;
					bibleContainer.QueueInteractionKey = aDeviceFact.QueueInteractionKey;
					// The merged 1501 expectation combines the first leg's NonACD values and
					// TimeKey with the second leg's transfer-out values and shares their stamps;
					// it sets no OtherPartyDN or GlobalCallID.
					bibleContainer.NodeID = 1;
					bibleContainer.DeviceID = 1501;
					bibleContainer.NonACDCount = 1;
					bibleContainer.NonACDRingingTime = 1;
					bibleContainer.NonACDDuration = 1;

					bibleContainer.TransferOutCount = 1;
					bibleContainer.TransferOutToQueue = 1700;
					bibleContainer.TransferOutResultIsTransferred = 1;

					bibleContainer.HangupTimeStamp = "20200403 131129";
					bibleContainer.CompleteTimeStamp = "20200403 131129";
					bibleContainer.DateKey = 20200403;
					bibleContainer.TimeKey = 131127;
					AssertMock(mock, bibleContainer, string.Format("{0} MergedDeviceFacts {1}", factsname, aDeviceFact.DeviceID));
					AssertFacts(mock, bibleContainer, string.Format("{0} MergedDeviceFacts {1}", factsname, aDeviceFact.DeviceID));

					// 1501 is stored as DeviceFacts1 and 1001 as DeviceFacts2, so the keys depend
					// on the device, not on list order.
					mCallBible.Facts.Add("DeviceFacts1", bibleContainer);
					mock.Clear(); mock = null;
				}
				if (aDeviceFact.DeviceID == "1001")
				{
					mock = aDeviceFact.ToDictionary();
					Assert.IsTrue(mock.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", factsname, mock.Count));
					Assert.IsTrue(aDeviceFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(aDeviceFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(aDeviceFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					bibleContainer = new ExpandoObject();
					bibleContainer.DeviceInteractionKey = aDeviceFact.DeviceInteractionKey;
					bibleContainer.InteractionKey = aDeviceFact.InteractionKey;
					bibleContainer.QueueInteractionKey = aDeviceFact.QueueInteractionKey;
					// With only one leg to merge, this matches the per-leg 1001 expectation except
					// that OtherPartyDN and GlobalCallID are not set.
					bibleContainer.NodeID = 3;
					bibleContainer.DeviceID = 1001;
					bibleContainer.ACDCount = 1;
					bibleContainer.ACDRingingTime = 2;
					bibleContainer.ACDDuration = 14;
					bibleContainer.ACDHoldCount = 1;
					bibleContainer.ACDHoldDuration = 8;
					bibleContainer.CustomerHoldCount = 1;
					bibleContainer.CustomerHoldDuration = 8;
					bibleContainer.WorkTimerCount = 1;
					bibleContainer.WorkTimerDuration = 5;
					bibleContainer.CompleteTimeStamp = "20200403 131144";
					bibleContainer.DateKey = 20200403;
					bibleContainer.TimeKey = 131128;
					AssertMock(mock, bibleContainer, string.Format("{0} MergedDeviceFacts {1}", factsname, aDeviceFact.DeviceID));
					AssertFacts(mock, bibleContainer, string.Format("{0} MergedDeviceFacts {1}", factsname, aDeviceFact.DeviceID));

					mCallBible.Facts.Add("DeviceFacts2", bibleContainer);
					mock.Clear(); mock = null;
				}
			}
		}
		#endregion ACDCallQueue1Agent1CallerHangsUpOnHold
	}
}
