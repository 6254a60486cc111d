/*
 * Builds three phone extensions and a ring group containing all three on node "2", loads the
 * statistics manager and switches that ring group to ring-all. It then fetches the MiTAI call
 * statistics recorded under this test method's name. It checks each fact layer in turn:
 * interaction, customer, queue, per-device and merged-device facts. For each fact it checks the
 * property count and that the generated keys are non-empty. It then compares selected fields with
 * expected values through AssertMock and AssertFacts, and adds most expected objects to
 * mCallBible.Facts under fixed keys.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

using jaltaRen.BAL.DataAnalysis.Devices;

using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using System.Data.SqlTypes;


namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture]
	partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
	{

		/// <summary>
		/// Expected values describe one call offered to ring group 1850 at 14:30:59. Extensions
		/// 1601 and 1608 are recorded as ring-all legs, and 1602 is recorded with the ACD fields,
		/// answering at 14:31:19 and clearing at 14:31:53.
		/// </summary>
		[Test()]
		public void ResiliencyFailover_RingGroup_RingAllAnswered()
		{

			// Holds the test name, which prefixes every assertion message so a failure shows which
			// test and fact layer broke.
			string countString;

            // Create 3 extensions
            dynamic testd = new ExpandoObject();
            
			// All three extensions are added to node "2", the same node key used for mMediaservers
			// and expected as NodeID in every queue and device fact.
			yf.AddExtn(Global.YoursiteDS, "2", "1601", ExtensionTypes.Phone);
			yf.AddExtn(Global.YoursiteDS, "2", "1602", ExtensionTypes.Phone);
			yf.AddExtn(Global.YoursiteDS, "2", "1608", ExtensionTypes.Phone);

			// Create schedule
			Guid exceptionList = Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0 ? Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey : yf.AddExclusionList(Global.YoursiteDS);
			// The arguments after "Test" are seven identical groups of 0, 90, true, passed as
			// given.
			Guid schedule = yf.AddSchedule(Global.YoursiteDS, exceptionList,
													"Test",
													0, 90, true, 0, 90, true,
													0, 90, true, 0, 90, true, 0, 
													90, true, 0, 90, true, 0, 90, true);

			// Create rgAgents on schedule
			Guid ringGroupKeyInscope = yf.AddRingGroup(Global.YoursiteDS, "1850", schedule, "1850",
														mMediaservers["2"].PKey, "");
            // Members are added by extension number to the ring group key returned above, so the
            // ring group must be created first.
            yf.AddExtensionToRingGroup (Global.YoursiteDS, 1601, ringGroupKeyInscope);
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 1602, ringGroupKeyInscope);
			yf.AddExtensionToRingGroup(Global.YoursiteDS, 1608, ringGroupKeyInscope);


			// Load runs after the extensions, schedule and ring group are in the dataset, and the
			// ring algorithm is set afterwards on the object it returns. The cast uses "as", so if
			// GetRingGroup returned something other than a RingGroup the assignment would throw a
			// NullReferenceException rather than a cast error.
			statsMgr.Load();

			( statsMgr.GetRingGroup("2", "1850") as jaltaRen.BAL.DataAnalysis.Statistics.Queues.RingGroup ).RingingAlgorithm = jaltaRen.Framework.ContactCenterManagement.Interfaces.RingAlgorithm.RingAll;



			// Create calls:
			// Scenario:
			//	Test Scneario Resiliency (USA):
			//		Answer calls at Ext 1601
			//		Answer calls at Ext 1602

			//		During calls mediaserver fails over
			//		mediaserver 1 activates

			//		Ext1601 and Ext1602 both call an external party
			//		who connects two calls to queue 1850
			//		and then immediately starts executing simulation call hit-hungup

			MethodBase method = MethodBase.GetCurrentMethod();
			// GetCurrentMethod yields this method's name, which is the key handed to GetStats;
			// renaming the test method changes which stats are fetched.
			string testName = method.Name;

			// Create 1st call
			MitaiCallStats mitaiFacts = null;
			mitaiFacts = GetStats(testName, null); // Same method stats

			// Both null checks come before any fact is read, so a missing stats object fails here
			// with a clear message instead of a null dereference further down.
			Assert.IsNotNull(mitaiFacts, "Stats is NULL");
			Assert.IsNotNull(mitaiFacts.DeviceMgr, "DeviceMgr is NULL");

			// Test mCall properties
			countString = testName;

			InteractionFacts iFact = mitaiFacts.InteractionFacts;
			// This is the only ToDictionary call given the true argument; the expected count of 6
			// applies to that form.
			Dictionary<string, string> dictionary = iFact.ToDictionary<InteractionFacts>(true);
			// The count guards the shape of InteractionFacts: adding or removing a property there
			// means updating this number.
			Assert.IsTrue(dictionary.Count == 6 , string.Format("[{0}] Interaction Fact property count has changed [{1}]", countString, dictionary.Count));

			testd = new ExpandoObject();
			// InteractionID is copied from the fact itself because it is generated, so this field
			// cannot mismatch.
			testd.InteractionID = iFact.InteractionID;
			testd.ANI = "6135805900";
			testd.DNIS = "1850";
			testd.StartTime = "20200512 143059";
			// EndTime is 54 seconds after StartTime (14:30:59 to 14:31:53), matching the customer
			// fact's completed and hang-up times below.
			testd.EndTime = "20200512 143153";
			testd.CallerID = "ELDERIX";
			// Each expected object goes to both AssertMock and AssertFacts with the same
			// dictionary and a message naming the fact layer.
			AssertMock(dictionary, testd, string.Format("{0} InteractionFacts", countString));
			AssertFacts(dictionary, testd, string.Format("{0} InteractionFacts", countString));	

			// The expected object, not the actual fact, is what gets stored under
			// "InteractionFacts".
			mCallBible.Facts.Add("InteractionFacts", testd);
			// The dictionary variable is cleared and nulled so it can be reassigned for the next
			// fact layer.
			iFact = null; dictionary.Clear(); dictionary = null;

			//-----------------------------------------------------------------------------
			CustomerFacts cFact = mitaiFacts.CustomerFacts;
			dictionary = cFact.ToDictionary<CustomerFacts>();
			// InteractionKey is generated, so it is checked only for being non-empty and then
			// copied into the expected object.
			Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
			Assert.IsTrue(dictionary.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", countString, dictionary.Count));

			testd = new ExpandoObject();
			testd.InteractionKey = cFact.InteractionKey;
			testd.CallerNumber = "6135805900";
            testd.IsInternal = false;
			// OtherPartyDN is copied from the actual fact, so its value is not pinned by this
			// test.
			testd.OtherPartyDN = cFact.OtherPartyDN;
			testd.GlobalCallID = "3B45F580D65B013FD5B5";
            testd.OfferedTimeStamp = "20200512 143059";
			// Answered minus offered is 20 seconds (14:30:59 to 14:31:19), the same value expected
			// as the queue's TimeToAnswer.
			testd.AnsweredTimeStamp = "20200512 143119";
			testd.CompletedTimeStamp = "20200512 143153";
			testd.HangUpTimeStamp = "20200512 143153";
			// DateKey and TimeKey repeat the date and time parts of OfferedTimeStamp as integers.
			testd.DateKey = 20200512;
			testd.TimeKey = 143059;
            AssertMock(dictionary, testd, string.Format("{0} CustomerFacts", countString));
			AssertFacts(dictionary, testd, string.Format("{0} CustomerFacts", countString));	

			// Stored under "CustomerFacts" after both comparisons have passed.
			mCallBible.Facts.Add("CustomerFacts", testd);
			cFact = null;
			dictionary.Clear(); dictionary = null;

			//-----------------------------------------------------------------------------

			Dictionary<string, Dictionary<string, QueueFacts>> mergedAllQueueFacts = mitaiFacts.QueueFacts;
			// Queue facts are nested by queue ID, then by an inner key; exactly one queue is
			// expected.
			Assert.AreEqual(mergedAllQueueFacts.Count(), 1, "AllQueueFacts.Count");
		

			Assert.IsTrue(mergedAllQueueFacts.ContainsKey("1850"), "AllQueueFacts.ContainsKey(1850)");
			// The inner dictionary for 1850 must hold exactly one entry, so the loop below adds
			// "QueueFacts" to mCallBible once.
			Assert.AreEqual(mergedAllQueueFacts["1850"].Values.Count, 1, "AllQueueFacts[1850].Values.Count");

			foreach(KeyValuePair<string, Dictionary<string, QueueFacts>> kvp1 in mergedAllQueueFacts)
			{
				// Only the 1850 entry is examined; the count check above means no other key
				// exists.
				if (kvp1.Key == "1850")
				{
					foreach(KeyValuePair<string, QueueFacts> kvp2 in kvp1.Value)
					{
						QueueFacts qFact = kvp2.Value;
						
						dictionary = qFact.ToDictionary<QueueFacts>();
						// QueueFacts is expected to expose 36 properties.
						Assert.IsTrue(dictionary.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", countString, dictionary.Count));

						Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
						Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

						testd = new ExpandoObject();
						testd.QueueInteractionKey = qFact.QueueInteractionKey;
						testd.InteractionKey = qFact.InteractionKey;
						testd.NodeID = "2";
						testd.QueueID = "1850";
						// TimeToAnswer of 20 agrees with the customer fact's offered and answered
						// timestamps.
						testd.TimeToAnswer = 20;
						testd.AnswerCount = 1;
						testd.DateKey = 20200512;
						testd.TimeKey = 143059;
						
						AssertMock(dictionary, testd, string.Format("{0} QueueFacts", countString));
						AssertFacts(dictionary, testd, string.Format("{0} QueueFacts", countString));						

						// Added inside the loop, so a second inner entry would try to add the same
						// key again.
						mCallBible.Facts.Add("QueueFacts", testd);
						dictionary.Clear(); dictionary = null;
					}	// sub
				}	// if
			}	// main


			//-----------------------------------------------------------------------------

			Dictionary<string, Dictionary<string, DeviceFacts>> mergedAllDevicesFacts = mitaiFacts.DeviceFacts;
			// One entry per ring group member is expected; each is then required to hold exactly
			// one device leg.
			Assert.AreEqual(mergedAllDevicesFacts.Count(), 3, "AllDevicesFacts.Count");
		

			Assert.IsTrue(mergedAllDevicesFacts.ContainsKey("1601"), "AllDevicesFacts.ContainsKey(1601)");
			Assert.AreEqual(mergedAllDevicesFacts["1601"].Values.Count, 1, "AllDevicesFacts[1601].Values.Count");

			Assert.IsTrue(mergedAllDevicesFacts.ContainsKey("1602"), "AllDevicesFacts.ContainsKey(1602)");
			Assert.AreEqual(mergedAllDevicesFacts["1602"].Values.Count, 1, "AllDevicesFacts[1602].Values.Count");

			Assert.IsTrue(mergedAllDevicesFacts.ContainsKey("1608"), "AllDevicesFacts.ContainsKey(1608)");
			Assert.AreEqual(mergedAllDevicesFacts["1608"].Values.Count, 1, "AllDevicesFacts[1608].Values.Count");

			// Each extension branch takes ElementAt(0), the single entry guaranteed by the counts
			// above, and checks all three keys (device, interaction, queue) are non-empty.
			foreach(KeyValuePair<string, Dictionary<string, DeviceFacts>> kvp1 in mergedAllDevicesFacts)
			{
				if (kvp1.Key == "1601")
				{
					// Extension 1601 is expected as a ring-all leg. Ringing of 20 seconds runs
					// from TimeKey 14:30:59 to CompleteTimeStamp 14:31:19.
					DeviceFacts dFact = kvp1.Value.ElementAt(0).Value;
						
					dictionary = dFact.ToDictionary<DeviceFacts>();
					// Every DeviceFacts instance is expected to have 67 properties, both here and
					// in the merged list.
					Assert.IsTrue(dictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", countString, dictionary.Count));

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					testd = new ExpandoObject();
					testd.DeviceInteractionKey = dFact.DeviceInteractionKey;
					testd.InteractionKey = dFact.InteractionKey;
					testd.QueueInteractionKey = dFact.QueueInteractionKey;
					// OtherPartyDN and GlobalCallID here match the caller number and global call
					// ID in the customer fact.
					testd.OtherPartyDN = "6135805900";
					testd.GlobalCallID = "3B45F580D65B013FD5B5";
					testd.NodeID = "2";
					testd.DeviceID = "1601";
					testd.RingGroupRingAllCount = 1;
					testd.RingGroupRingAllRinging = 20;
					testd.CompleteTimeStamp = "20200512 143119";
					testd.DateKey = 20200512;
					testd.TimeKey = 143059;

					AssertMock(dictionary, testd, string.Format("{0} DeviceFact Legs {1}", countString, kvp1.Key));
					AssertFacts(dictionary, testd, string.Format("{0} DeviceFact Legs {1}", countString, kvp1.Key));	
					dictionary.Clear(); dictionary = null;
				}	// device 1601

				if (kvp1.Key == "1602")
				{
					// Extension 1602 is expected with ACD fields rather than ring-all fields. Its
					// leg starts at 14:31:03 and rings 16 seconds, to 14:31:19. It then lasts 34
					// seconds, to 14:31:53, the completed time of the whole call.
					DeviceFacts dFact = kvp1.Value.ElementAt(0).Value;
						
					dictionary = dFact.ToDictionary<DeviceFacts>();
					Assert.IsTrue(dictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", countString, dictionary.Count));

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					testd = new ExpandoObject();
					testd.DeviceInteractionKey = dFact.DeviceInteractionKey;
					testd.InteractionKey = dFact.InteractionKey;
					testd.QueueInteractionKey = dFact.QueueInteractionKey;
					testd.OtherPartyDN = "6135805900";
					testd.GlobalCallID = "3B45F580D65B013FD5B5";
					testd.NodeID = "2";
					testd.DeviceID = "1602";
					testd.ACDCount = 1;
					testd.ACDRingingTime = 16;
					testd.ACDDuration = 34;
					testd.DateKey = 20200512;
					testd.CompleteTimeStamp =  "20200512 143153";
					testd.TimeKey = 143103;
					
					AssertMock(dictionary, testd, string.Format("{0} DeviceFacts {1}", countString, kvp1.Key));
					AssertFacts(dictionary, testd, string.Format("{0} DeviceFacts {1}", countString, kvp1.Key));	
					dictionary.Clear(); dictionary = null;
				}	// device 1602

				if (kvp1.Key == "1608")
				{
					// Extension 1608 is expected as a ring-all leg starting at 14:31:08. Ringing
					// of 11 seconds ends at 14:31:19, the moment 1602's ringing ends.
					DeviceFacts dFact = kvp1.Value.ElementAt(0).Value;
						
					dictionary = dFact.ToDictionary<DeviceFacts>();
					Assert.IsTrue(dictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", countString, dictionary.Count));

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					testd = new ExpandoObject();
					testd.DeviceInteractionKey = dFact.DeviceInteractionKey;
					testd.InteractionKey = dFact.InteractionKey;
					testd.QueueInteractionKey = dFact.QueueInteractionKey;
					testd.OtherPartyDN = "6135805900";
					testd.GlobalCallID = "3B45F580D65B013FD5B5";
					testd.NodeID = "2";
					testd.DeviceID = "1608";
					testd.RingGroupRingAllCount = 1;
					testd.RingGroupRingAllRinging = 11;
					testd.DateKey = 20200512;
					testd.CompleteTimeStamp = "20200512 143119";
					testd.TimeKey = 143108;

					AssertMock(dictionary, testd, string.Format("{0} DeviceFacts {1}", countString, kvp1.Key));
					AssertFacts(dictionary, testd, string.Format("{0} DeviceFacts {1}", countString, kvp1.Key));	
					dictionary.Clear(); dictionary = null;
				}	// device 1608
			}	// DeviceFacts


			//-----------------------------------------------------------------------------

			List<DeviceFacts> listMergedDevices = mitaiFacts.MergedDeviceFacts;
			// The merged list must hold exactly one fact per extension, and each Find confirms one
			// exists for each device ID.
			Assert.AreEqual(listMergedDevices.Count(), 3, "MergedDevicesFacts.Count");
			Assert.IsNotNull(listMergedDevices.Find(item => item.DeviceID == "1601"));
			Assert.IsNotNull(listMergedDevices.Find(item => item.DeviceID == "1602"));
			Assert.IsNotNull(listMergedDevices.Find(item => item.DeviceID == "1608"));
			// Merged facts are checked with the same expected values as the per-device facts,
			// except that OtherPartyDN and GlobalCallID are not set here.
			foreach (DeviceFacts dFact in listMergedDevices)
			{
				if (dFact.DeviceID == "1601")
				{
					// This ToDictionary call passes no type argument, unlike the per-device
					// section, and still expects 67 properties.
					dictionary = dFact.ToDictionary();
					Assert.IsTrue(dictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", countString, dictionary.Count));

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					testd = new ExpandoObject();
					testd.DeviceInteractionKey = dFact.DeviceInteractionKey;
					testd.InteractionKey = dFact.InteractionKey;
					testd.QueueInteractionKey = dFact.QueueInteractionKey;
					testd.NodeID = "2";
					testd.DeviceID = "1601";
					testd.RingGroupRingAllCount = 1;
					testd.RingGroupRingAllRinging = 20;
					testd.CompleteTimeStamp = "20200512 143119";
					testd.DateKey = 20200512;
					testd.TimeKey = 143059;
				
					AssertMock(dictionary, testd, string.Format("{0} MergedDeviceFacts", countString));
					AssertFacts(dictionary, testd, string.Format("{0} MergedDeviceFacts", countString));
					// Merged expected objects are stored as DeviceFacts1, DeviceFacts2 and
					// DeviceFacts3 for 1601, 1602 and 1608.
					mCallBible.Facts.Add("DeviceFacts1", testd);
					dictionary.Clear(); dictionary = null;
				}	// device 1601

				if (dFact.DeviceID == "1602")
				{
					// The 1602 expectations repeat the ACD values above: 16 seconds ringing and 34
					// seconds duration from TimeKey 14:31:03.
					dictionary = dFact.ToDictionary();
					Assert.IsTrue(dictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", countString, dictionary.Count));

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
					testd = new ExpandoObject();
					testd.DeviceInteractionKey = dFact.DeviceInteractionKey;
					testd.InteractionKey = dFact.InteractionKey;
					testd.QueueInteractionKey = dFact.QueueInteractionKey;
					testd.NodeID = "2";
					testd.DeviceID = "1602";
					testd.ACDCount = 1;
					testd.ACDRingingTime = 16;
					testd.ACDDuration = 34;
					testd.DateKey = 20200512;
					testd.CompleteTimeStamp = "20200512 143153";
					testd.TimeKey = 143103;
					
					AssertMock(dictionary, testd, string.Format("{0} MergedDeviceFacts", countString));
					AssertFacts(dictionary, testd, string.Format("{0} MergedDeviceFacts", countString));
					mCallBible.Facts.Add("DeviceFacts2", testd);
					dictionary.Clear(); dictionary = null;
				}	// device 1602

				if (dFact.DeviceID == "1608")
				{
					// The 1608 expectations repeat the ring-all values above: 11 seconds ringing
					// from TimeKey 14:31:08 to 14:31:19.
					dictionary = dFact.ToDictionary();
					Assert.IsTrue(dictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", countString, dictionary.Count));

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					testd = new ExpandoObject();
					testd.DeviceInteractionKey = dFact.DeviceInteractionKey;
					testd.InteractionKey = dFact.InteractionKey;
					testd.QueueInteractionKey = dFact.QueueInteractionKey;
					testd.NodeID = "2";
					testd.DeviceID = "1608";
					testd.RingGroupRingAllCount = 1;
					testd.RingGroupRingAllRinging = 11;
					testd.DateKey = 20200512;
					testd.CompleteTimeStamp = "20200512 143119";
					testd.TimeKey = 143108;

					AssertMock(dictionary, testd, string.Format("{0} MergedDeviceFacts", countString));
					AssertFacts(dictionary, testd, string.Format("{0} MergedDeviceFacts", countString));
					// This is the last expected object stored; the test has no further steps after
					// the merged-device loop.
					mCallBible.Facts.Add("DeviceFacts3", testd);
					dictionary.Clear();	dictionary = null;
				}	// device 1608
			}

		}
	}
}
