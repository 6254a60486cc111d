/*
 * Builds a one-call scenario fixture, loads the statistics, and then checks each group of facts
 * produced for that call. The groups checked are the interaction, the customer, the queue, the
 * per-device legs, two classification records, and the merged device facts. Each fact object is
 * turned into a string dictionary, and its entry count is pinned so that any added or removed
 * property fails the test. The expected values go into an ExpandoObject, which is passed with the
 * dictionary to both AssertMock and AssertFacts and then stored in mCallBible.Facts under a
 * section key. Setup must come before statsMgr.Load, and Load must come before GetStats.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Dynamic;

using NUnit.Framework;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.Framework.ContactCenterManagement;

using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	internal partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
	{
		/// <summary>
		/// Expected values across sections are tied by timing, so changing one timestamp usually
		/// means adjusting durations and keys in several other sections.
		/// </summary>
		[NUnit.Framework.Test()]
		public void IVRQ1_A1_ClassCode2_DuringWT () 
		{				
			// Arrange
			dynamic d;
			// The dict and d variables are reused by every section, so each section rebuilds them
			// before asserting.
			Dictionary<string, string> dict;
			DeviceFacts dFactLocalWT;
			DeviceFacts dFactQLessThan12;
			DeviceFacts dfQueueWTLessThan12;


			// Setup
			yf.AddExtn(Global.YoursiteDS, "2", "2303", ExtensionTypes.HardExtension);
			// The "2" passed here and to AddExtn matches the NodeID "2" and DeviceNodeID "2"
			// expected later for device 2303.
			yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");

			// Port 1312 is the device expected later to transfer the call into queue 3302, with a
			// non-ACD leg and a transfer-out leg.
			yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1312");
			// Queue 3302 is added to the media server keyed "1", and NodeID "1" and QueueNodeID
			// "1" are expected for it later.
			yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P170", "3302");


			// Load 
			statsMgr.Load();

			// Now Target Assert
			string testName = MethodBase.GetCurrentMethod().Name;
			// The current method's name is the first argument, so renaming the test changes what
			// GetStats is asked for.
			MitaiCallStats stats = GetStats(testName, null);

			Assert.IsNotNull(stats, "Stats is NULL");
			Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

			// The prefix is only used in assertion messages and labels to tell which test and
			// section failed.
			string assertPrefix = string.Format("{0}.{1}", "CallScenarioCrediting", testName);

			// Interaction Fact
			InteractionFacts iFact = stats.InteractionFacts;
			// Only InteractionFacts is converted with the true argument; the other fact types use
			// the parameterless overload.
			dict = iFact.ToDictionary(true);
			// Six matches the six properties set on the expected object below, so every
			// interaction property is checked.
			Assert.IsTrue(dict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]",
				assertPrefix, dict.Count));
			d = new ExpandoObject();
			d.InteractionID = iFact.InteractionID;
			d.ANI = "6135555054";
			d.DNIS = "1330";
			// StartTime and EndTime equal the customer's OfferedTimeStamp and CompletedTimeStamp
			// below.
			d.StartTime = "20200304 151259";
			d.EndTime = "20200304 151415";
			d.CallerID = @"K.External";

			AssertMock(dict, d, string.Format("{0} InteractionFact", assertPrefix));
			AssertFacts(dict, d, string.Format("{0} InteractionFact", assertPrefix));
			mCallBible.Facts.Add("InteractionFacts", d);

			// Releases this section's fact and dictionary before the next section reassigns them.
			iFact = null;
			dict.Clear();
			dict = null;

			// Customer Fact
			CustomerFacts cFact = stats.CustomerFacts;
			dict = cFact.ToDictionary();
			// Keys are generated at run time, so they are checked only for being non-empty and
			// then copied into the expected object as is.
			Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
			Assert.IsTrue(dict.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]",
				assertPrefix, dict.Count));

			d = new ExpandoObject();
			d.InteractionKey = cFact.InteractionKey;
			d.CallerNumber = "6135555054";
			// The customer's other party is extension 2303, the agent that answered, not port 1312
			// that took the call first.
			d.OtherPartyDN = "2303";
			d.IsInternal = false;
			d.GlobalCallID = "3B45F580D65B00EEE5DC";
			d.OfferedTimeStamp = "20200304 151259";
			// Answered at 151310: device 2303 starts at 151303 and rings for 7 seconds, giving
			// 151303 + 7 = 151310.
			d.AnsweredTimeStamp = "20200304 151310";
			d.CompletedTimeStamp = "20200304 151415";
			// DateKey and TimeKey are the date and time halves of OfferedTimeStamp written as
			// integers, e.g. "... 151259" gives TimeKey 151259.
			d.DateKey = 20200304;
			d.TimeKey = 151259;

			AssertMock(dict, d, string.Format("{0} CustomerFact", assertPrefix));
			AssertFacts(dict, d, string.Format("{0} CustomerFact", assertPrefix));
			mCallBible.Facts.Add("CustomerFacts", d);

			cFact = null;
			dict.Clear();
			dict = null;

			// QueueFacts are collected in stats by QueueID and by InteractionKey.
			Dictionary<string, Dictionary<string, QueueFacts>> qFactsDict = stats.QueueFacts;
			// The outer dictionary is keyed by queue ID and holds one inner entry per interaction;
			// exactly one queue with one entry is expected.
			Assert.AreEqual(qFactsDict.Count, 1, "AllQueueFacts.Count");
			Assert.IsTrue(qFactsDict.ContainsKey("3302"), "AllQueueFacts.ContainsKey(3302)");
			Assert.AreEqual(qFactsDict["3302"].Values.Count, 1, "AllQueueFacts[3302].Values.Count");

			foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> qfKvp in qFactsDict)
			{
				// Only queue 3302 is inspected, which covers everything because the count
				// assertions above allow no other queue.
				if (qfKvp.Key == "3302")
				{
					foreach (KeyValuePair<string, QueueFacts> qfInteractionIdKvp in qfKvp.Value)
					{
						QueueFacts qFact = qfInteractionIdKvp.Value;
						dict = qFact.ToDictionary();

						Assert.IsTrue(dict.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", assertPrefix, dict.Count));

						Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
						Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

						d = new ExpandoObject();
						d.QueueInteractionKey = qFact.QueueInteractionKey;
						d.InteractionKey = qFact.InteractionKey;
						d.NodeID = "1";
						d.QueueID = "3302";

						// Offered to the agent group at 151304 and answered at 151310, so
						// TimeToAnswer is 151310 − 151304 = 6.
						d.TimeToAnswer = 6;
						d.AnswerCount = 1;
						d.AnsweringAgentGroup = "303";
						d.AgentGroup1 = "303";
						d.TransferInCount = 1;
						// The transfer-in source is port 1312, matching the transfer-out leg of
						// 1312 checked in the device facts.
						d.TransferInFromDevice = "1312";
						d.TransferInIsBlindTransfer = 1;
						d.OfferedToAgentGroup1TimeStamp = "20200304 151304";
						d.DateKey = 20200304;
						// TimeKey follows OfferedToAgentGroup1TimeStamp rather than the customer's
						// offered time.
						d.TimeKey = 151304;

						AssertMock(dict, d, string.Format("{0} QueueFact", assertPrefix));
						AssertFacts(dict, d, string.Format("{0} QueueFact", assertPrefix));
						mCallBible.Facts.Add("QueueFacts", d);

						qFact = null;
						dict.Clear();
						dict = null;
					}
				}
			}

			// AllDeviceFacts are collected in stats by DeviceID and by InteractionKey
			Dictionary<string, Dictionary<string, DeviceFacts>> allDeviceFacts = stats.DeviceFacts;
			// Device 1312 is expected to have two legs and device 2303 one leg, giving three raw
			// device facts.
			Assert.AreEqual(allDeviceFacts.Count, 2, "AllDevicesFacts.Count");
			Assert.IsTrue(allDeviceFacts.ContainsKey("1312"), "AllDevicesFacts.ContainsKey(1312)");
			Assert.AreEqual(allDeviceFacts["1312"].Values.Count, 2, "AllDevicesFacts[1312].Values.Count");
			Assert.IsTrue(allDeviceFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
			Assert.AreEqual(allDeviceFacts["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");

			foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> deviceFacts in allDeviceFacts)
			{
				if (deviceFacts.Key == "1312")
				{
					// Legs are taken by position in the inner dictionary's values, so these checks
					// depend on the order in which the legs were stored.
					dFactLocalWT = deviceFacts.Value.Values.ElementAt(0);
					dict = dFactLocalWT.ToDictionary();
					Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]",
						assertPrefix, dict.Count));

					Assert.IsTrue(dFactLocalWT.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFactLocalWT.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					// This first leg is the only device fact whose QueueInteractionKey must be
					// empty, because it happens before the call reaches the queue.
					Assert.IsTrue(dFactLocalWT.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

					d = new ExpandoObject();
					d.DeviceInteractionKey = dFactLocalWT.DeviceInteractionKey;
					d.InteractionKey = dFactLocalWT.InteractionKey;
					d.QueueInteractionKey = dFactLocalWT.QueueInteractionKey;
					d.OtherPartyDN = "6135555054";
					d.GlobalCallID = "3B45F580D65B00EEE57D";
					d.NodeID = "1";
					d.DeviceID = "1312";
					// Rings 1 second from 151259 and is connected 3 seconds, so 151259 + 1 + 3 =
					// 151303, the hangup time.
					d.NonACDRingingTime = 1;
					d.NonACDCount = 1;
					d.NonACDDuration = 3;
					d.HangupTimeStamp = "20200304 151303";
					d.CompleteTimeStamp = "20200304 151303";
					d.DateKey = 20200304;
					d.TimeKey = 151259;

					AssertMock(dict, d, string.Format("{0} DeviceFact Legs", assertPrefix));
					AssertFacts(dict, d, string.Format("{0} DeviceFact Legs", assertPrefix));
					dict.Clear();
					dict = null;

					// The second leg of 1312 carries the transfer into queue 3302 and therefore
					// has a queue key.
					dFactQLessThan12 = deviceFacts.Value.Values.ElementAt(1);
					dict = dFactQLessThan12.ToDictionary();
					Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]",
						assertPrefix, dict.Count));

					Assert.IsTrue(dFactQLessThan12.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFactQLessThan12.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFactQLessThan12.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					d = new ExpandoObject();
					d.DeviceInteractionKey = dFactQLessThan12.DeviceInteractionKey;
					d.InteractionKey = dFactQLessThan12.InteractionKey;
					d.QueueInteractionKey = dFactQLessThan12.QueueInteractionKey;
					// The other party on this leg is queue 3302 instead of the caller, and its
					// GlobalCallID differs from the first leg's.
					d.OtherPartyDN = "3302";
					d.GlobalCallID = "3B45F580D65B00EEE5D2";
					d.NodeID = "1";
					d.DeviceID = "1312";
					d.TransferOutCount = 1;
					d.TransferOutToQueue = "3302";
					d.TransferOutResultIsTransferred = 1;
					d.HangupTimeStamp = "20200304 151303";
					d.CompleteTimeStamp = "20200304 151303";
					d.DateKey = 20200304;
					d.TimeKey = 151304;

					AssertMock(dict, d, string.Format("{0} DeviceFact Legs", assertPrefix));
					AssertFacts(dict, d, string.Format("{0} DeviceFact Legs", assertPrefix));
					dict.Clear();
					dict = null;
				}

				if (deviceFacts.Key == "2303")
				{
					// Device 2303 has a single leg, so position 0 is its only entry.
					dfQueueWTLessThan12 = deviceFacts.Value.Values.ElementAt(0);
					dict = dfQueueWTLessThan12.ToDictionary();
					Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]",
						assertPrefix, dict.Count));

					Assert.IsTrue(dfQueueWTLessThan12.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dfQueueWTLessThan12.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dfQueueWTLessThan12.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					d = new ExpandoObject();
					d.DeviceInteractionKey = dfQueueWTLessThan12.DeviceInteractionKey;
					d.InteractionKey = dfQueueWTLessThan12.InteractionKey;
					d.QueueInteractionKey = dfQueueWTLessThan12.QueueInteractionKey;
					d.OtherPartyDN = "6135555054";
					// This GlobalCallID equals the customer's, so the agent leg and the customer
					// fact belong to the same call ID.
					d.GlobalCallID = "3B45F580D65B00EEE5DC";
					d.NodeID = "2";
					d.DeviceID = "2303";
					d.ACDRingingTime = 7;
					d.ACDCount = 1;
					// Answered at 151310 and ending at 151415 gives 50 + 15 = 65 seconds of ACD
					// time.
					d.ACDDuration = 65;
					d.WorkTimerCount = 1;
					// The work timer then runs 19 seconds after the 151415 hangup, up to 151434.
					d.WorkTimerDuration = 19;
					d.HangupTimeStamp = "20200304 151415";
					d.CompleteTimeStamp = "20200304 151415";
					d.DateKey = 20200304;
					d.TimeKey = 151303;

					AssertMock(dict, d, string.Format("{0} DeviceFact Legs", assertPrefix));
					AssertFacts(dict, d, string.Format("{0} DeviceFact Legs", assertPrefix));
					dict.Clear();
					dict = null;
				}
			}

			List<ClassificationFacts> classificationFactsList = stats.ClassificationFacts;
			// Two classification records are expected, and they are checked by list position as
			// the first and second entered codes.
			Assert.AreEqual(classificationFactsList.Count, 2, string.Format("{0} AllClassificationFacts.Count Expected 2 was {1} ",
				assertPrefix, classificationFactsList.Count));
			ClassificationFacts clsFacts = classificationFactsList.ElementAt(0);
			Assert.IsTrue(clsFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
			Assert.IsTrue(clsFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
			dict = clsFacts.ToDictionary();
			Assert.IsTrue(dict.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]",
				assertPrefix, dict.Count));

			d = new ExpandoObject();
			d.InteractionKey = clsFacts.InteractionKey;
			d.ClassificationID = clsFacts.ClassificationID;
			d.AccountCode = "13";
			d.DeviceID = "2303";
			d.DeviceNodeID = "2";
			d.QueueID = "3302";
			d.QueueNodeID = "1";
			// Code 13 is entered at 151419, 4 seconds after the 151415 hangup and inside the
			// 19-second work timer.
			d.CodeEnteredTimeStamp = "20200304 151419";
			d.DateKey = 20200304;
			d.TimeKey = 151419;
			d.GlobalCallID = @"3B45F580D65B00EEE5DC";
			AssertMock(dict, d, string.Format("{0} ClassificationFact", assertPrefix));
			AssertFacts(dict, d, string.Format("{0} ClassificationFact", assertPrefix));

			// The two classification records are stored under distinct keys because both are added
			// to the same Facts collection.
			mCallBible.Facts.Add("ClassificationFacts1", d);

			dict.Clear();
			dict = null;

			clsFacts = classificationFactsList.ElementAt(1);
			Assert.IsTrue(clsFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
			Assert.IsTrue(clsFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
			dict = clsFacts.ToDictionary();
			Assert.IsTrue(dict.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]",
				assertPrefix, dict.Count));

			d = new ExpandoObject();
			d.InteractionKey = clsFacts.InteractionKey;
			d.ClassificationID = clsFacts.ClassificationID;
			d.AccountCode = "14";
			d.DeviceID = "2303";
			d.DeviceNodeID = "2";
			d.QueueID = "3302";
			d.QueueNodeID = "1";
			// Code 14 is entered at 151428, 13 seconds after the hangup and still before the work
			// timer ends at 151434.
			d.CodeEnteredTimeStamp = "20200304 151428";
			d.DateKey = 20200304;
			d.TimeKey = 151428;
			d.GlobalCallID = @"3B45F580D65B00EEE5DC";
			AssertMock(dict, d, string.Format("{0} ClassificationFact", assertPrefix));
			AssertFacts(dict, d, string.Format("{0} ClassificationFact", assertPrefix));

			mCallBible.Facts.Add("ClassificationFacts2", d);

			dict.Clear();
			dict = null;

			// Merged device facts
			List<DeviceFacts> devicesFacts = stats.MergedDeviceFacts;
			// Merging collapses the two 1312 legs into one fact, so the three raw device facts
			// become two merged facts.
			Assert.AreEqual(devicesFacts.Count, 2, "MergedDevicesFacts.Count");
			// Find returns null when no element matches, so each assertion fails if the device is
			// missing.
			Assert.IsNotNull(devicesFacts.Find(item => item.DeviceID == "1312"));
			Assert.IsNotNull(devicesFacts.Find(item => item.DeviceID == "2303"));

			foreach (DeviceFacts item in devicesFacts)
			{
				if (item.DeviceID == "1312")
				{
					dict = item.ToDictionary();
					Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]",
						assertPrefix, dict.Count));

					Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					// Unlike the first raw leg of 1312, the merged 1312 fact must carry a
					// non-empty QueueInteractionKey taken over from the transfer leg.
					Assert.IsTrue(item.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					d = new ExpandoObject();
					d.DeviceInteractionKey = item.DeviceInteractionKey;
					d.InteractionKey = item.InteractionKey;
					d.QueueInteractionKey = item.QueueInteractionKey;

					d.NodeID = "1";
					d.DeviceID = "1312";
					// The merged 1312 fact combines the first leg's non-ACD counters with the
					// second leg's transfer-out counters, and keeps the first leg's TimeKey of
					// 151259.
					d.NonACDRingingTime = 1;
					d.NonACDCount = 1;
					d.NonACDDuration = 3;
					d.TransferOutCount = 1;
					d.TransferOutToQueue = "3302";
					d.TransferOutResultIsTransferred = 1;
					d.HangupTimeStamp = "20200304 151303";
					d.CompleteTimeStamp = "20200304 151303";
					d.DateKey = 20200304;
					// Neither merged expectation sets OtherPartyDN or GlobalCallID, although both
					// raw legs did.
					d.TimeKey = 151259;


					AssertMock(dict, d, string.Format("{0} Merged DeviceFact", assertPrefix));
					AssertFacts(dict, d, string.Format("{0} Merged DeviceFact", assertPrefix));
					mCallBible.Facts.Add("DeviceFacts1", d);

					dict.Clear();
					dict = null;
				}

				if (item.DeviceID == "2303")
				{
					dict = item.ToDictionary();
					Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]",
						assertPrefix, dict.Count));

					Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(item.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					d = new ExpandoObject();
					d.DeviceInteractionKey = item.DeviceInteractionKey;
					d.InteractionKey = item.InteractionKey;
					d.QueueInteractionKey = item.QueueInteractionKey;

					// Apart from the omitted OtherPartyDN and GlobalCallID, the merged 2303 values
					// repeat its single raw leg.
					d.NodeID = "2";
					d.DeviceID = "2303";
					d.ACDRingingTime = 7;
					d.ACDCount = 1;
					d.ACDDuration = 65;
					d.WorkTimerCount = 1;
					d.WorkTimerDuration = 19;
					d.HangupTimeStamp = "20200304 151415";
					d.CompleteTimeStamp = "20200304 151415";
					d.DateKey = 20200304;
					d.TimeKey = 151303;

					AssertMock(dict, d, string.Format("{0} Merged DeviceFact", assertPrefix));
					AssertFacts(dict, d, string.Format("{0} Merged DeviceFact", assertPrefix));
					mCallBible.Facts.Add("DeviceFacts2", d);

					dict.Clear();
					dict = null;
				}
			}
		}
	}
}
