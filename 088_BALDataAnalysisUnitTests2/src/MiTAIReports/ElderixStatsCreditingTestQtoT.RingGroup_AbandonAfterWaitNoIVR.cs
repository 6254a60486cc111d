/*
 * A unit test for one call scenario: a call to ring group 3303 that is abandoned after waiting,
 * with no IVR. It builds a configuration in YoursiteDS: two extensions, a messaging port, a
 * schedule, two ring groups each holding one extension, an agent and a queue. It then loads
 * statsMgr, sets both ring groups to ring all available members, and fetches the call stats for
 * the scenario named after the method. Interaction, customer, per-queue and merged queue facts are
 * checked, and device facts must be absent. Configuration must be added before statsMgr.Load, and
 * the ringing algorithm must be set after Load and before GetStats.
 */
using System;
using System.Dynamic;
using NUnit.Framework;
using System.Reflection;
using jaltaRen.BAL;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
	{
		[Test]
		public void RingGroup_AbandonAfterWaitNoIVR()
		{
			yf.AddExtn(YoursiteDS, "1", "6303", ExtensionTypes.Default);
			yf.AddExtn(YoursiteDS, "1", "6304", ExtensionTypes.Default);

			yf.AddMessagingPort(YoursiteDS, mMediaservers["1"].PKey, "1313");

			// Reuses the first exclusion list already in the dataset and creates one only when the
			// table is empty.
			var exclusionList = YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0
					? YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey
					: yf.AddExclusionList(YoursiteDS);

			// The same triple (0, 90, true) is passed seven times, so every group in the schedule
			// gets identical settings.
			var startendsched = yf.AddSchedule(YoursiteDS, exclusionList, "Test", 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);

			// Ring group 3303 holds only extension 6304; ring group 3304 below holds only 6303.
			var rg1 = yf.AddRingGroup(YoursiteDS, "3303", startendsched, "3303", mMediaservers["1"].PKey, ""); 
			yf.AddExtensionToRingGroup(YoursiteDS, 6304, rg1);

			var rg2 = yf.AddRingGroup(YoursiteDS, "3304", startendsched, "3304", mMediaservers["1"].PKey, "");
			yf.AddExtensionToRingGroup(YoursiteDS, 6303, rg2);

			yf.AddAgent(YoursiteDS, 2301, true, true, "2");
			yf.AddQueueToMedia(YoursiteDS, mMediaservers["1"], "P301", "3301");

			// Load must follow all dataset additions, because the ring groups fetched next come
			// from what Load read.
			statsMgr.Load();

			// The `as` cast yields null if the device is not a RingGroup, so the next line would
			// then throw.
			var rg = statsMgr.GetRingGroup("1", "3303") as RingGroup;
			rg.RingingAlgorithm = RingAlgorithm.AllAvailables;

			var rg2Device = statsMgr.GetRingGroup("1", "3304") as RingGroup;
			rg2Device.RingingAlgorithm = RingAlgorithm.AllAvailables;

			dynamic temp = new ExpandoObject();

			// The method name selects the recorded scenario in GetStats and also prefixes every
			// assertion message.
			var callerName = MethodBase.GetCurrentMethod().Name;
			MitaiCallStats mainStats = GetStats(callerName);

			Assert.IsNotNull(mainStats, "Stats is NULL");
			Assert.IsNotNull(mainStats.DeviceMgr, "DeviceMgr is NULL");
			string logHeading = $"CallScenarioCrediting.{callerName}";


			//---[INTERACTION FACT ASSERTION]---//
			var iFact = mainStats.InteractionFacts;
			// Only interaction facts pass true to ToDictionary; the other fact types call it
			// without arguments.
			var iFactDict = iFact.ToDictionary(true);
			//THE COUNT for ToDictionary with Debug++ Can differ from Release!
			Assert.IsTrue(iFactDict.Count == 6, $"[{logHeading}] Interaction Fact property count has changed [{iFactDict.Count}]");  //NOTE: 6 properties or Ignored
			temp = new ExpandoObject();
			temp.InteractionID = iFact.InteractionID;
			temp.ANI = "6135550100";
			temp.DNIS = "3303";
			// StartTime and EndTime are the date and time of the call joined by a space; their
			// seconds go from 29 to 41.
			temp.StartTime = "20200421 142729";
			temp.EndTime = "20200421 142741";
			temp.CallerID = "A.Sample";
			AssertMock(iFactDict, $"{logHeading} InteractionFacts");
			AssertFacts(iFactDict, $"{logHeading} InteractionFacts");
			mCallBible.Facts.Add("InteractionFacts", temp);
			// The dictionary is cleared and set to null so that the next section starts with fresh
			// variables; cFactDict is reused later for the queue facts.
			iFact = null;
			iFactDict.Clear();
			iFactDict = null;


			//---[CUSTOMER FACT ASSERTION]---//
			var cFact = mainStats.CustomerFacts;
			var cFactDict = cFact.ToDictionary();
			Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
			Assert.IsTrue(cFactDict.Count == 13, $"[{logHeading}] CustomerFact Fact property count has changed [{cFactDict.Count}]");  //NOTE: 17+ properties should be ignored
			temp = new ExpandoObject();
			temp.InteractionKey = cFact.InteractionKey;
			temp.CallerNumber = "6135550100";
			temp.OtherPartyDN = "3303";
			temp.GlobalCallID = "3B45F580D65B001B354C";
			temp.IsInternal = false;
			temp.OfferedTimeStamp = "20200421 142729";
			temp.CompletedTimeStamp = "20200421 142741";
			temp.HangUpTimeStamp = "20200421 142741";
			// DateKey and TimeKey are the date part and the time part of OfferedTimeStamp, stored
			// as integers.
			temp.DateKey = 20200421;
			temp.TimeKey = 142729;
			AssertMock(cFactDict, $"{logHeading} CustomerFacts");
			AssertFacts(cFactDict, $"{logHeading} CustomerFacts");
			mCallBible.Facts.Add("CustomerFacts", temp);
			cFact = null;
			cFactDict.Clear();
			cFactDict = null;

			//---[QUEUE FACT ASSERTION]---//
			var allQueueFacts = mainStats.QueueFacts;
			// Only ring group 3303, the DNIS of the call, produces queue facts; ring group 3304
			// must not appear.
			Assert.AreEqual(allQueueFacts.Count, 1, "allQueueFacts.Count");
			Assert.IsTrue(allQueueFacts.ContainsKey("3303"), "AllQueueFacts.ContainsKey(3303)");

			foreach (var d1 in allQueueFacts)
			{
				if (d1.Key != "3303")
					continue;

				// Each entry under a queue ID is one queue fact, and every one of them is checked
				// against the same expected values.
				foreach (var qFactKV in d1.Value)
				{
					var qFact = qFactKV.Value;
					cFactDict = qFact.ToDictionary();
					if (d1.Key == "3303")
					{
						// The 36 properties are compared without any exclusions, unlike the
						// interaction and customer facts.
						Assert.IsTrue(cFactDict.Count == 36, $"{logHeading} QueueFacts Property Count has changed [{cFactDict.Count}]"); //Do NOT exclude or ignore any properties. This was done for the Extension QueueFact
						Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
						Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
						temp = new ExpandoObject();
					
						temp.QueueInteractionKey = qFact.QueueInteractionKey;
						temp.InteractionKey = qFact.InteractionKey; 
						temp.GlobalCallID = qFact.GlobalCallID;
						temp.NodeID = "1";
						temp.QueueID = "3303";
						temp.AbandonCount = 1; //Why? AbandonBeforeDisconnect
						// 12 is the gap between the offered time and the completed time, 29 to 41
						// seconds.
						temp.TimeToAbandon = 12; //Why? AbandonBeforeDisconnect
						temp.DateKey = 20200421;
						temp.TimeKey = 142729;
						AssertMock(cFactDict, $"{logHeading} QueueFacts {d1.Key}");
						AssertFacts(cFactDict, $"{logHeading} QueueFacts {d1.Key}");
					}

					cFactDict.Clear();
					cFactDict = null;
				}
			}


			// The merged collection holds one fact per queue ID, not a nested dictionary, so there
			// is no inner loop.
			var mergedQueueFacts = mainStats.MergedQueueFacts;
			Assert.AreEqual(mergedQueueFacts.Count, 1, "MergedQueueFacts.Count");
			Assert.IsTrue(mergedQueueFacts.ContainsKey("3303"), "MergedQueueFacts.ContainsKey(3303)");
			foreach (var d1 in mergedQueueFacts)
			{
				if (d1.Key != "3303")
					continue;

				var qFact = d1.Value;
				cFactDict = qFact.ToDictionary();
				Assert.IsTrue(cFactDict.Count == 36, $"{logHeading} QueueFacts Property Count has changed [{cFactDict.Count}]");
				Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
				Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
				temp = new ExpandoObject();
				temp.QueueInteractionKey = qFact.QueueInteractionKey;
				temp.InteractionKey = qFact.InteractionKey; //Ringing 20200421 142729
				temp.NodeID = "1";
				temp.QueueID = "3303";
				temp.AbandonCount = 1; //Why? AbandonBeforeDisconnect
				temp.TimeToAbandon = 12; //Why? AbandonBeforeDisconnect
				temp.DateKey = 20200421;
				temp.TimeKey = 142729;
				AssertMock(cFactDict, $"{logHeading} QueueFacts");
				AssertFacts(cFactDict, $"{logHeading} QueueFacts");
				// Only the merged queue fact is recorded in mCallBible; the per-queue facts above
				// are only asserted.
				mCallBible.Facts.Add("QueueFacts", temp);
				cFactDict.Clear();
				cFactDict = null;
			}

			// Devices
			Assert.AreEqual(mainStats.DeviceFacts.Count, 0, "AllDevicesFacts.Count");
			// Neither ring group member answered, so the scenario must produce no device facts,
			// merged or unmerged.
			Assert.AreEqual(mainStats.MergedDeviceFacts.Count, 0, "MergedDevicesFacts.Count");
		}

	}
}
