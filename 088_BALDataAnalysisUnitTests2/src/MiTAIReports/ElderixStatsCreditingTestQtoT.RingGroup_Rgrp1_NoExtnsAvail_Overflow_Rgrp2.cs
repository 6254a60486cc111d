/*
 * Builds a call scenario with two ring groups in the shared test dataset, loads the stats manager,
 * and checks the statistics produced for the call named after this test method. The expected facts
 * describe a call that reaches messaging port 1313, overflows from ring group 3303 to ring group
 * 3304, and is answered at extension 6303. The test checks interaction, customer, per-leg queue,
 * merged queue, per-leg device and merged device facts in that order. Each fact is turned into a
 * dictionary and compared with an expando of expected values through AssertMock and AssertFacts.
 * Most expected expandos are then stored in mCallBible.Facts. The merged device check for 6303
 * reuses a key captured in the merged queue loop, so that loop must run first.
 */
using System;
using System.Dynamic;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Framework.Common;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;


namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
	{
		/// <summary>
		///Test Call: Ring Group 3303 (extension 6304) has no available extension,
		///           the call overflows to Ring Group 3304 (extension 6303).
		/// </summary>
		[Test]
		public void RingGroup_Rgrp1_NoExtnsAvail_Overflow_Rgrp2()
		{
			// Both ACD extensions are added before the ring groups that reference them: 6304 is
			// placed in group 3303 and 6303 in group 3304 further down.
			yf.AddExtn(Global.YoursiteDS, "1", "6303", ExtensionTypes.ACD);					
			yf.AddExtn(Global.YoursiteDS, "1", "6304", ExtensionTypes.ACD);                    
			// Port 1313 comes back later as the expected DNIS, as a device with two legs, and as
			// TransferInFromDevice on queue 3304.
			yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1313");

			// Reuses the first existing exclusion list when the dataset already has one; otherwise
			// it creates a list, so the schedule always has a list key to point at.
			Guid g = Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count <= 0
						? yf.AddExclusionList(Global.YoursiteDS)
						: Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey;
					
			Guid schedulegood = yf.AddSchedule(Global.YoursiteDS, g, "Test", 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);
			
			// Group 3303 holds only extension 6304. The expected facts below show this group
			// interflowing once to 3304 and never answering.
			Guid rg = yf.AddRingGroup(Global.YoursiteDS, "3303", schedulegood, "3303", mMediaservers["1"].PKey, "");
			yf.AddExtensionToRingGroup(Global.YoursiteDS, 6304, rg);
			
			// Group 3304 holds only extension 6303, which is the device that the expected facts
			// credit with the answered ACD call.
			Guid rg2 = yf.AddRingGroup(Global.YoursiteDS, "3304", schedulegood, "3304", mMediaservers["1"].PKey, "");
			yf.AddExtensionToRingGroup(Global.YoursiteDS, 6303, rg2);
			
			yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
			yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
			// Load reads the configuration rows added above, so every row must be added before
			// this call, and the ring groups can only be fetched after it.
			statsMgr.Load();		
			
			//Configure Rgrps
			
				RingGroup rgrp1 = statsMgr.GetRingGroup("1", "3303") as RingGroup;
				rgrp1.RingingAlgorithm = RingAlgorithm.Sequential;

				RingGroup rgrp2 = statsMgr.GetRingGroup("1", "3304") as RingGroup;
				rgrp2.RingingAlgorithm = RingAlgorithm.Sequential;
			
			Dictionary<string, string> k;

			// The current method name is passed to GetStats and also forms part of the assertion
			// labels, so renaming the test changes what GetStats receives.
			string fn = MethodInfo.GetCurrentMethod().Name;
			MitaiCallStats stats = GetStats(fn);

				Assert.IsNotNull(stats, "Stats is NULL");
				Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

				string testname = string.Format("{0}.{1}", "CallScenarioCrediting", fn);
				InteractionFacts iFact = stats.InteractionFacts;
				// k is reused for every fact section, and each section clears it and sets it to
				// null once its comparison is done.
				k = iFact.ToDictionary(true);

				// The exact property count makes the test fail whenever the fact type gains or
				// loses a property, even if the compared values still match.
				Assert.IsTrue(k.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", testname, k.Count));
				

				dynamic expando = new ExpandoObject();
				// The interaction ID is generated during processing, so it is copied from the
				// actual fact rather than written as a literal.
				expando.InteractionID = iFact.InteractionID;
				expando.ANI = "6135550123";
				expando.DNIS = "1313";
				expando.StartTime = "20200419 154013";
				expando.EndTime = "20200419 154055";

				expando.CallerID = "Private";

				AssertMock(k, expando, string.Format("{0} InteractionFacts", testname));
				AssertFacts(k, expando, string.Format("{0} InteractionFacts", testname));

				mCallBible.Facts.Add("InteractionFacts", expando);

				iFact = null;
				k.Clear();
				k = null;

				

				CustomerFacts cFact = stats.CustomerFacts;
				k = cFact.ToDictionary();

				// A non-empty interaction key is checked separately because the expando below
				// copies the actual key and so cannot catch an empty one.
				Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");

				Assert.IsTrue(k.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", testname, k.Count));

				expando = new ExpandoObject();
				expando.InteractionKey = cFact.InteractionKey;
				expando.CallerNumber = "6135550123";
				expando.IsInternal = false;
				expando.OtherPartyDN="6303";
				expando.GlobalCallID="3B45F580D65B05AB2ED1";
				expando.OfferedTimeStamp="20200419 154013";
				// The call is answered at time 154020 and completed at 154055, 35 seconds later.
				// This matches the ACDDuration of 35 expected for device 6303.
				expando.AnsweredTimeStamp="20200419 154020";
				expando.CompletedTimeStamp="20200419 154055";
				expando.DateKey = 20200419;
				expando.TimeKey = 154013;

				AssertMock(k, expando, string.Format("{0} CustomerFacts", testname));
				AssertFacts(k, expando, string.Format("{0} CustomerFacts", testname));

				mCallBible.Facts.Add("CustomerFacts", expando);

				cFact = null;
				k.Clear();
				k = null;



				// Queue facts are keyed first by queue ID and then by an inner key per leg.
				// Exactly the two ring groups, 3303 and 3304, must appear.
				Dictionary<string, Dictionary<string, QueueFacts>> allQueueFacts = stats.QueueFacts;
				Assert.AreEqual(allQueueFacts.Count, 2, "allQueueFacts.Count");

				Assert.IsTrue(allQueueFacts.ContainsKey("3304"), "AllQueueFacts.ContainsKey(3304)");
				Assert.IsTrue(allQueueFacts.ContainsKey("3303"), "AllQueueFacts.ContainsKey(3303)");
						
				foreach (var queues in allQueueFacts)
				{
					#region Queue Fact 1
					if(queues.Key == "3303")
					{
						foreach (var queue in queues.Value)
						{
							QueueFacts qFact = queue.Value;
							k = qFact.ToDictionary();

							if (queues.Key == "3303")
							{ 
								Assert.IsTrue(k.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", testname, k.Count));

								Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
								Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

								expando = new ExpandoObject();
								expando.QueueInteractionKey=qFact.QueueInteractionKey;
								expando.InteractionKey=qFact.InteractionKey;
								expando.GlobalCallID=qFact.GlobalCallID;
								expando.NodeID = "1";
								expando.QueueID = "3303";
								// Queue 3303 is credited only with the overflow: one interflow to
								// 3304, and no answer or transfer values.
								expando.InterflowCount=1;
								expando.InterflowDestination="3304";
								expando.DateKey = 20200419;
								// Both queues expect time key 154017, which is the moment the port
								// 1313 legs complete and the call moves to a queue.
								expando.TimeKey=154017;
								
								AssertMock(k, expando, string.Format("{0} QueueFacts {1}", testname, queues.Key));
								AssertFacts(k, expando, string.Format("{0} QueueFacts {1}", testname, queues.Key));

								k.Clear();
								k = null;
							}
						}
					}
					#endregion
					
					#region Queue Fact 2
					if(queues.Key == "3304")
					{

						foreach (var queue in queues.Value)
						{
							QueueFacts qFact = queue.Value;
							k = qFact.ToDictionary();

							if (queues.Key == "3304")
							{
								Assert.IsTrue(k.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", testname, k.Count));

								Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
								Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

								expando = new ExpandoObject();
								expando.QueueInteractionKey=qFact.QueueInteractionKey;
								expando.InteractionKey=qFact.InteractionKey;
								expando.GlobalCallID=qFact.GlobalCallID;
								expando.NodeID = "1";
								expando.QueueID="3304";
								expando.AnswerCount=1;
								// TimeToAnswer 3 is the gap from the 154017 queue entry to the
								// 154020 answered timestamp on the customer fact.
								expando.TimeToAnswer=3;
								// Queue 3304 records the call as one blind transfer in from port
								// 1313, which matches the transfer-out on the second 1313 device
								// leg.
								expando.TransferInCount=1;
								expando.TransferInFromDevice=1313;
								expando.TransferInIsBlindTransfer=1;
								expando.DateKey = 20200419;
								expando.TimeKey=154017;
								
								AssertMock(k, expando, string.Format("{0} QueueFacts {1}", testname, queues.Key));
								AssertFacts(k, expando, string.Format("{0} QueueFacts {1}", testname, queues.Key));

								k.Clear();
								k = null;
							}
						}
					}
					#endregion
				}
				// Merged queue facts hold one fact per queue ID. The expected values match the
				// per-leg facts above, except that GlobalCallID is not set in these expandos.
				Dictionary<string, QueueFacts> allMergedQueueFacts = stats.MergedQueueFacts;

				Assert.AreEqual(allMergedQueueFacts.Count, 2, "MergedQueueFacts.Count");

				
				Assert.IsTrue(allMergedQueueFacts.ContainsKey("3303"), "MergedQueueFacts.ContainsKey(3303)");
				Assert.IsTrue(allMergedQueueFacts.ContainsKey("3304"), "MergedQueueFacts.ContainsKey(3304)");
			
				Guid qInteractionfact = Guid.Empty;
				Guid qFactInteractionFact = Guid.Empty;
			
				foreach (var queue in allMergedQueueFacts)
				{
					#region Merged Queue Fact 1
					if (queue.Key == "3303")
					{
						QueueFacts qFact = queue.Value;
						k = qFact.ToDictionary();

						Assert.IsTrue(k.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", testname, k.Count));

						Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
						Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

						// The 3303 merged key is captured here, but only the 3304 key captured
						// below is used by the later device checks.
						qInteractionfact = qFact.QueueInteractionKey;
						
						expando = new ExpandoObject();
						expando.QueueInteractionKey=qFact.QueueInteractionKey;
						expando.InteractionKey=qFact.InteractionKey;
						expando.NodeID = "1";
						expando.QueueID="3303";
						expando.InterflowCount=1;
						expando.InterflowDestination="3304";
						expando.DateKey = 20200419;
						expando.TimeKey=154017;
						
						AssertMock(k, expando, string.Format("{0} QueueFacts", testname));
						AssertFacts(k, expando, string.Format("{0} QueueFacts", testname));

						mCallBible.Facts.Add("QueueFacts1", expando);
						k.Clear();
						k = null;
					}
					#endregion
					
					#region Merged Queue Fact 2
					if (queue.Key == "3304")
					{

						QueueFacts qFact = queue.Value;
						k = qFact.ToDictionary();
						Assert.IsTrue(k.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", testname, k.Count));

						Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
						Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
						
						// This key becomes the expected QueueInteractionKey for merged device
						// 6303, so this loop must run before the merged device loop.
						qFactInteractionFact = qFact.QueueInteractionKey;

						expando = new ExpandoObject();
						expando.QueueInteractionKey = qFact.QueueInteractionKey;
						expando.InteractionKey  = qFact.InteractionKey;
						expando.NodeID = "1";
						expando.QueueID = "3304";
						expando.AnswerCount = 1;
						expando.TimeToAnswer = 3;
						expando.TransferInCount = 1;
						expando.TransferInFromDevice = 1313;
						expando.TransferInIsBlindTransfer = 1;
						expando.DateKey = 20200419;
						expando.TimeKey = 154017;
						
						AssertMock(k, expando, string.Format("{0} QueueFacts", testname));
						AssertFacts(k, expando, string.Format("{0} QueueFacts", testname));

						mCallBible.Facts.Add("QueueFacts2", expando);
						k.Clear();
						k = null;
					}
					#endregion
				}

				
				// Device facts are keyed by device ID, then by leg. Port 1313 must have two legs
				// and extension 6303 one.
				Dictionary<string, Dictionary<string, DeviceFacts>> allDevicesFacts = stats.DeviceFacts;
				Assert.AreEqual(allDevicesFacts.Count, 2, "AllDevicesFacts.Count");
							
					Assert.IsTrue(allDevicesFacts.ContainsKey("1313"), "AllDevicesFacts.ContainsKey(1313)" );
					Assert.AreEqual(allDevicesFacts["1313"].Values.Count, 2, "AllDevicesFacts[1313].Values.Count");

					Assert.IsTrue(allDevicesFacts.ContainsKey("6303"), "AllDevicesFacts.ContainsKey(6303)" );				
					Assert.AreEqual(allDevicesFacts["6303"].Values.Count, 1, "AllDevicesFacts[6303].Values.Count");				

				foreach (var devs in allDevicesFacts)
				{
					if(devs.Key == "1313")
					{
						#region Device 1313 Fact 1
						// The legs are taken by position, so the test relies on the enumeration
						// order of the inner dictionary. The first leg must be the non-ACD leg,
						// and the second the transfer to a queue.
						DeviceFacts dFact = devs.Value.Values.ElementAt(0);
						k = dFact.ToDictionary();

						Assert.IsTrue(k.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testname, k.Count));

						Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
						Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
						// The first port leg is not linked to any queue, so its queue key must
						// stay empty.
						Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

						expando = new ExpandoObject();
						expando.DeviceInteractionKey=dFact.DeviceInteractionKey;
						expando.InteractionKey=dFact.InteractionKey;
						expando.QueueInteractionKey=dFact.QueueInteractionKey;
						expando.OtherPartyDN="6135550123";
						expando.GlobalCallID=dFact.GlobalCallID;
						expando.NodeID = "1";
						expando.DeviceID = "1313";
						expando.NonACDCount=1;
						// NonACDDuration 4 is the span from the 154013 offer to the 154017
						// completion of this leg.
						expando.NonACDDuration=4;
						expando.CompleteTimeStamp="20200419 154017";
						expando.HangupTimeStamp="20200419 154017";
						expando.DateKey = 20200419;
						expando.TimeKey=154013;
						
						AssertMock(k, expando, string.Format("{0} DeviceFact Legs {1}", testname, devs.Key));
						AssertFacts(k, expando, string.Format("{0} DeviceFact Legs {1}", testname, devs.Key));

						k.Clear();
						k = null;
						#endregion

						#region Device 1313 Fact 2
						// The second port leg is the hand-off to queue 3304, so it must carry a
						// queue key. Its OtherPartyDN is copied from the actual fact rather than
						// fixed.
						dFact = devs.Value.Values.ElementAt(1);
						k = dFact.ToDictionary();

						Assert.IsTrue(k.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testname, k.Count));

						Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
						Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
						Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

						expando = new ExpandoObject();
						expando.DeviceInteractionKey = dFact.DeviceInteractionKey;
						expando.InteractionKey  = dFact.InteractionKey;
						expando.QueueInteractionKey = dFact.QueueInteractionKey;
						expando.OtherPartyDN=dFact.OtherPartyDN;
						expando.GlobalCallID=dFact.GlobalCallID;
						expando.NodeID = "1";
						expando.DeviceID = "1313";
						expando.TransferOutCount=1;
						expando.TransferOutToQueue="3304";
						expando.TransferOutResultIsTransferred=1;
						expando.CompleteTimeStamp="20200419 154017";
						expando.HangupTimeStamp="20200419 154017";
						expando.DateKey = 20200419;
						expando.TimeKey=154017;
						
						AssertMock(k, expando, string.Format("{0} DeviceFact Legs {1}", testname, devs.Key));
						AssertFacts(k, expando, string.Format("{0} DeviceFact Legs {1}", testname, devs.Key));

						k.Clear();
						k = null;
						#endregion
					}
					
					if(devs.Key == "6303")
					{
						#region Device 6303 Fact 1
						// The single 6303 leg is the answered ACD call, and it must be linked to a
						// queue.
						DeviceFacts dFact = devs.Value.Values.ElementAt(0);
						k = dFact.ToDictionary();

						Assert.IsTrue(k.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testname, k.Count));

						Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
						Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
						Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

						expando = new ExpandoObject();
						expando.DeviceInteractionKey=dFact.DeviceInteractionKey;
						expando.InteractionKey=dFact.InteractionKey;
						expando.QueueInteractionKey=dFact.QueueInteractionKey;
						expando.OtherPartyDN=dFact.OtherPartyDN;
						expando.GlobalCallID=dFact.GlobalCallID;
						expando.NodeID = "1";
						expando.DeviceID = "6303";
						expando.DateKey = 20200419;
						expando.TimeKey=154017;
						expando.ACDCount=1;
						// ACDDuration 35 runs from answer at 154020 to hangup at 154055.
						// ACDRingingTime 3 runs from 154017 to 154020.
						expando.ACDDuration=35;
						expando.ACDRingingTime=3;
						expando.HangupTimeStamp="20200419 154055";
						expando.CompleteTimeStamp="20200419 154055";
						
						AssertMock(k, expando, string.Format("{0} DeviceFacts {1}", testname, devs.Key));
						AssertFacts(k, expando, string.Format("{0} DeviceFacts {1}", testname, devs.Key));
						
						k.Clear();
						k = null;
						#endregion
					}	
				}

				// Merged device facts hold one entry per device. The expected values for 1313
				// combine both of its legs.
				List<DeviceFacts> allMergedDeviceFacts = stats.MergedDeviceFacts;
				Assert.AreEqual(allMergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");

				Assert.IsNotNull(allMergedDeviceFacts.Find(item => item.DeviceID == "1313"));
				Assert.IsNotNull(allMergedDeviceFacts.Find(item => item.DeviceID == "6303"));
				
				// i numbers the stored expandos DeviceFacts1 and DeviceFacts2 in list order, not
				// by device ID.
				int i = 1;
				foreach (var device in allMergedDeviceFacts)
				{
					#region Merged Device Fact 1
					if (device.DeviceID == "1313")
					{
						// The expected merged values for 1313 take the non-ACD counts and the
						// 154013 time key from the first leg and the transfer-out values from the
						// second. The comparison happens after both branches.
						k = device.ToDictionary();

						Assert.IsTrue(k.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testname, k.Count));

						Assert.IsTrue(device.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
						Assert.IsTrue(device.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
						Assert.IsTrue(device.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

						expando = new ExpandoObject();
						expando.DeviceInteractionKey=device.DeviceInteractionKey;
						expando.InteractionKey=device.InteractionKey;
						expando.QueueInteractionKey=device.QueueInteractionKey;
						expando.NodeID = "1";
						expando.DeviceID = "1313";

                            expando.NonACDCount = 1;
                            expando.NonACDDuration = 4;
                            expando.CompleteTimeStamp = "20200419 154017";
                            expando.HangupTimeStamp = "20200419 154017";

						expando.DateKey = 20200419;
						expando.TimeKey=154013;

							expando.TransferOutCount=1;
							expando.TransferOutToQueue="3304";
							expando.TransferOutResultIsTransferred=1;
					}
					#endregion

					#region Merged Device Fact 2
					if (device.DeviceID == "6303")
					{
						k = device.ToDictionary();

						Assert.IsTrue(k.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testname, k.Count));

						Assert.IsTrue(device.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
						Assert.IsTrue(device.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
						Assert.IsTrue(device.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

						expando = new ExpandoObject();
						expando.DeviceInteractionKey=device.DeviceInteractionKey;
						expando.InteractionKey=device.InteractionKey;
						// The expected queue key here is the merged 3304 key saved in the merged
						// queue loop, so merging must link the answering extension to the overflow
						// queue.
						expando.QueueInteractionKey=qFactInteractionFact;
						expando.NodeID = "1";
						expando.DeviceID = "6303";
						expando.DateKey = 20200419;
						expando.TimeKey=154017;

                            expando.ACDCount = 1;
                            expando.ACDDuration = 35;
                            expando.ACDRingingTime = 3;
                            expando.HangupTimeStamp = "20200419 154055";
                            expando.CompleteTimeStamp = "20200419 154055";
					}
					#endregion

					// A single comparison serves whichever branch matched above; k and expando
					// hold the values that branch set.
					AssertMock(k, expando, string.Format("{0} MergedDeviceFacts {1}", testname, device.DeviceID));
					AssertFacts(k, expando, string.Format("{0} MergedDeviceFacts {1}", testname, device.DeviceID));

					// Each merged device expando is stored under a numbered key built from i,
					// after its comparison.
					mCallBible.Facts.Add(String.Format("DeviceFacts{0}", i), expando);
					i++;
					k.Clear();
					k = null;
				}
		}
		
	}
}
