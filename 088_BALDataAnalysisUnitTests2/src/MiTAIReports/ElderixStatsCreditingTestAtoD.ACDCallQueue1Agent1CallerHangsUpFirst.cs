using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture]
	partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
	{
		[Test]
		public void ACDCallQueue1Agent1CallerHangsUpFirst()
		{
			dynamic t = new ExpandoObject();

			yf.AddExtn(Global.YoursiteDS, "3", "1001", ExtensionTypes.Static);
			yf.AddAgent(Global.YoursiteDS, 1001, true, true, "3");
			yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["2"], "P170", "1700");
			yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1501");
			statsMgr.Load();
			
			var source = MethodBase.GetCurrentMethod().Name;
			MitaiCallStats stats = this.GetStats(source, null);

			//Test begin
			Assert.IsNotNull(stats, "Stats is NULL");
			Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

			// The scenario label is built from the test method name, so renaming the method
			// changes both the data set looked up in GetStats and every failure message prefix.
			var scenario = string.Format("CallScenarioCrediting.{0}", source);
			var facts = stats.InteractionFacts;
			var dictionary = facts.ToDictionary(true);
			// The property count is pinned so that adding or removing a fact field fails here
			// first; any new field needs an expected value in t or AssertMock and AssertFacts will
			// not cover it.
			Assert.IsTrue(dictionary.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", scenario, dictionary.Count));

			t = new ExpandoObject();
			t.InteractionID = facts.InteractionID;			//from denormalised CallRecords.GUID
			t.ANI = "2345678";								//from denormalised CallRecords.dialingStation
			t.DNIS = "1501";								//from denormalised CallRecords.dialedNumber
			t.StartTime = "20200403 083915";				//from denormalised CallRecords.startTimeStamp
			t.EndTime = "20200403 083927";					//from denormalised CallRecords.endTimeStamp
			t.CallerID = "C.External 2";					//from denormalised CallRecords.callerID

			this.AssertMock(dictionary, t, string.Format("{0} InteractionFact", scenario));
			this.AssertFacts(dictionary, t, string.Format("{0} InteractionFact", scenario));
			// Expected values are kept by fact name so later checks can compare against the same
			// call; adding the same key twice throws, so each name is used once per test.
			mCallBible.Facts.Add("InteractionFacts", t);

			facts = null;
			dictionary.Clear();
			dictionary = null;


			var cFact = stats.CustomerFacts;
			dictionary = cFact.ToDictionary();
			Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
			Assert.IsTrue(dictionary.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", scenario, dictionary.Count));

			t = new ExpandoObject();
			t.InteractionKey = cFact.InteractionKey;
			t.CallerNumber = "2345678";
			t.OtherPartyDN = "1001";
			t.IsInternal = false;
			t.GlobalCallID = "B3B229693A7900B95A06";
			t.OfferedTimeStamp = "20200403 083915";
			t.AnsweredTimeStamp = "20200403 083919";
			t.HangUpTimeStamp = "20200403 083927";
			t.CompletedTimeStamp = "20200403 083927";
			t.DateKey = 20200403;
			// Customer TimeKey follows the offer time of 083915, one second before the queue offer
			// time at 083916.
			t.TimeKey = 83915;

			this.AssertMock(dictionary, t, string.Format("{0} CustomerFact", scenario));
			this.AssertFacts(dictionary, t, string.Format("{0} CustomerFact", scenario));
			mCallBible.Facts.Add("CustomerFacts", t);

			cFact = null;
			dictionary.Clear();
			dictionary = null;



			var allQueueFacts = stats.QueueFacts;
			Assert.AreEqual(1, allQueueFacts.Count, "AllQueueFacts.Count");
			Assert.IsTrue(allQueueFacts.ContainsKey("1700"), "AllQueueFacts.ContainsKey(1700)");
			Assert.AreEqual(1, allQueueFacts["1700"].Values.Count, "AllQueueFacts[1700].Values.Count");

			foreach (var kvp in allQueueFacts)
			{
				foreach (var submap in kvp.Value)
				{
					var qFact = submap.Value;
					dictionary = qFact.ToDictionary();
					Assert.IsTrue(dictionary.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", scenario, dictionary.Count));
					Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
					Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

					t = new ExpandoObject();
					t.QueueInteractionKey = qFact.QueueInteractionKey;					//from normalised CallerCallAndQueueingIDKeys.GUID
					t.InteractionKey = qFact.InteractionKey;							//from normalised CallerCallAndQueueingIDKeys.GUID
					t.NodeID = 2;														//there's only Elderix AIs in this test
					t.QueueID = 1700;													//from denormalised NodeQ.qNumber in config DS
					// Three seconds matches the customer fact: offered at 083916 on the queue and
					// answered at 083919.
					t.TimeToAnswer = 3;													//ToSubEnd-ToSubStart
					t.AnswerCount = 1;													//from dataset
					t.AnsweringAgentGroup = 100;										//from dataset
					t.AgentGroup1 = 100;												//ie all agents
					t.OfferedToAgentGroup1TimeStamp = "20200403 083916";				//from denormalised CallRecords.startTimeStamp
					t.TransferInFromDevice = 1501;										//from denormalised CallRecords.trunkID (only populated by media server)
					t.TransferInCount = 1;												//manually coded
					t.TransferInIsBlindTransfer = 1;									//manaully coded
					t.DateKey = 20200403;												//from denormalised CallRecords.startTimeStamp
					t.TimeKey = 83916;													//from denormalised CallRecords.startTimeStamp

					this.AssertMock(dictionary, t, string.Format("{0} QueueFact", scenario));
					this.AssertFacts(dictionary, t, string.Format("{0} QueueFact", scenario));
					mCallBible.Facts.Add("QueueFacts", t);
					dictionary.Clear();
					dictionary = null;
				}
			}




			var allDevicesFacts = stats.DeviceFacts;
			Assert.AreEqual(2, allDevicesFacts.Count, "AllDevicesFacts.Count");
			Assert.IsTrue(allDevicesFacts.ContainsKey("1501"), "AllDevicesFacts.ContainsKey(1501)");
			Assert.AreEqual(2, allDevicesFacts["1501"].Values.Count, "AllDevicesFacts[1501].Values.Count");
			Assert.IsTrue(allDevicesFacts.ContainsKey("1001"), "AllDevicesFacts.ContainsKey(1001)");
			Assert.AreEqual(1, allDevicesFacts["1001"].Values.Count, "AllDevicesFacts[1001].Values.Count");
			foreach (var kvp in allDevicesFacts)
			{
				//2 legs are expected on device 1501
				//first leg from the caller to the media server
				//second leg from the media server to the agent
				if (kvp.Key == "1501")
				{
					// Leg order on device 1501 is assumed stable: leg 0 is the caller to media
					// server leg, leg 1 the media server to agent leg, so ElementAt depends on the
					// enumeration order of this map.
					var dFact = kvp.Value.ElementAt(0).Value;
					dictionary = dFact.ToDictionary();
					Assert.IsTrue(dictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", scenario, dictionary.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					// The first leg has not reached the queue yet, so it must carry no queue key;
					// the second leg and the agent leg must carry one.
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

					t = new ExpandoObject();
					t.DeviceInteractionKey = dFact.DeviceInteractionKey;		//from normalised CallerCallAndQueueingIDKeys.GUID
					t.InteractionKey = dFact.InteractionKey;					//from normalised CallerCallAndQueueingIDKeys.GUID
					t.QueueInteractionKey = dFact.QueueInteractionKey;          //will be Guid empty here
					t.OtherPartyDN = "2345678";
					t.GlobalCallID = "B3B229693A7900B959EB";					//from denormalised CallRecords.callID
					t.NodeID = 1;												//there's only Elderix AIs in this test
					t.DeviceID = 1501;											//from denormalised Devices.deviceID in config DS
					t.NonACDCount = 1;											//manually coded
					// One second of non-ACD time: the caller reached the port at 083915 and it was
					// handed on at 083916.
					t.NonACDDuration = 1;										//manually coded
					t.HangupTimeStamp = "20200403 083916";						//manually coded
					t.CompleteTimeStamp = "20200403 083916";					//manually coded
					t.DateKey = 20200403;										//from denormalised CallRecords.startTimeStamp
					// TimeKey is HHMMSS as an integer, so 083915 becomes 83915 with the leading
					// zero dropped.
					t.TimeKey = 83915;											//from denormalised CallRecords.startTimeStamp

					this.AssertMock(dictionary, t, string.Format("{0} DeviceFacts {1} Leg {2}", scenario, kvp.Key, 0));
					this.AssertFacts(dictionary, t, string.Format("{0} DeviceFacts {1} Leg {2}", scenario, kvp.Key, 0));
					dictionary.Clear();
					dictionary = null;

					dFact = kvp.Value.ElementAt(1).Value;
					dictionary = dFact.ToDictionary();
					Assert.IsTrue(dictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", scenario, dictionary.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					t = new ExpandoObject();
					t.DeviceInteractionKey = dFact.DeviceInteractionKey;		//from normalised CallerCallAndQueueingIDKeys.GUID
					t.InteractionKey = dFact.InteractionKey;					//from normalised CallerCallAndQueueingIDKeys.GUID
					t.QueueInteractionKey = dFact.QueueInteractionKey;
					t.OtherPartyDN = "1700";
					t.GlobalCallID = "B3B229693A7900B959FC";					//from denormalised CallRecords.callID
					t.NodeID = 1;												//there's only Elderix AIs in this test
					t.DeviceID = 1501;											//from denormalised Devices.deviceID in config DS
					t.TransferOutCount = 1;										//manually coded
					t.TransferOutToQueue = 1700;								//manually coded
					t.TransferOutResultIsTransferred = 1;						//manually coded
					t.HangupTimeStamp = "20200403 083916";						//manually coded
					t.CompleteTimeStamp = "20200403 083916";					//manually coded
					t.DateKey = 20200403;										//from denormalised CallRecords.startTimeStamp
					// This leg starts a second later than leg 0, so its TimeKey is 83916 rather
					// than 83915.
					t.TimeKey = 83916;											//from denormalised CallRecords.startTimeStamp

					this.AssertMock(dictionary, t, string.Format("{0} DeviceFacts {1} Leg {2}", scenario, kvp.Key, 1));
					this.AssertFacts(dictionary, t, string.Format("{0} DeviceFacts {1} Leg {2}", scenario, kvp.Key, 1));
					dictionary.Clear();
					dictionary = null;
				}


				//only 1 leg is expected on the extension 1001 device 
				//the leg that delivered the call
				if (kvp.Key == "1001")
				{
					var dFact = kvp.Value.ElementAt(0).Value;
					dictionary = dFact.ToDictionary();
					Assert.IsTrue(dictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", scenario, dictionary.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");


					t = new ExpandoObject();
					t.DeviceInteractionKey = dFact.DeviceInteractionKey;		//from normalised CallerCallAndQueueingIDKeys.GUID
					t.InteractionKey = dFact.InteractionKey;					//from normalised CallerCallAndQueueingIDKeys.GUID
					t.QueueInteractionKey = dFact.QueueInteractionKey;
					t.OtherPartyDN = "2345678";
					t.GlobalCallID = "B3B229693A7900B95A06";					//from denormalised CallRecords.callID
					t.NodeID = 3;												//there's only Elderix AIs in this test
					t.DeviceID = 1001;											//from denormalised Devices.deviceID in config DS
					t.ACDCount = 1;												//from dataset
					// Three seconds of ringing, from the offer at 083916 to the answer at 083919.
					t.ACDRingingTime = 3;										//ToSubStart-FromSubStart (not ce, ce when call answered, sub when extension comes into service with that queue)...sub to sub time
					// Eight seconds of ACD talk time, from the answer at 083919 to the caller
					// hanging up at 083927.
					t.ACDDuration = 8;											//End-ToSubStart
					t.WorkTimerCount = 1;										//from dataset
					t.WorkTimerDuration = 60;									//from dataset
					// No HangupTimeStamp is expected on the agent leg because the caller hung up
					// first; only the completion time is credited.
					t.CompleteTimeStamp = "20200403 083927";					//from denormalised CallRecords.endTimeStamp
					t.DateKey = 20200403;										//from denormalised CallRecords.startTimeStamp
					t.TimeKey = 83916;											//from denormalised CallRecords.startTimeStamp

					this.AssertMock(dictionary, t, string.Format("{0} DeviceFacts {1} Leg {2}", scenario, kvp.Key, 0));
					this.AssertFacts(dictionary, t, string.Format("{0} DeviceFacts {1} Leg {2}", scenario, kvp.Key, 0));
					dictionary.Clear();
					dictionary = null;
				}
			}



			// Merged facts hold one row per device, so the two legs on 1501 collapse into a single
			// row while 1001 stays as it was.
			var allDevicesFacts1 = stats.MergedDeviceFacts;
			Assert.AreEqual(2, allDevicesFacts1.Count, "MergedDevicesFacts.Count");
			Assert.IsNotNull(allDevicesFacts1.Find(item => item.DeviceID == "1501"));
			Assert.IsNotNull(allDevicesFacts1.Find(item => item.DeviceID == "1001"));

			foreach (var dFact in allDevicesFacts1)
			{
				if (dFact.DeviceID == "1501")
				{
					dictionary = dFact.ToDictionary();
					Assert.IsTrue(dictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", scenario, dictionary.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					// The merged 1501 row is the union of both legs: non-ACD counters from leg 0
					// and transfer-out counters from leg 1, with the non-empty queue key from leg
					// 1.
					t = new ExpandoObject();
					t.DeviceInteractionKey = dFact.DeviceInteractionKey;		//from normalised CallerCallAndQueueingIDKeys.GUID
					t.InteractionKey = dFact.InteractionKey;					//from normalised CallerCallAndQueueingIDKeys.GUID
					t.QueueInteractionKey = dFact.QueueInteractionKey;
					t.NodeID = 1;												//there's only Elderix AIs in this test
					t.DeviceID = 1501;											//from denormalised Devices.deviceID in config DS
					t.NonACDCount = 1;											//manually coded
					t.NonACDDuration = 1;										//manually coded
					t.TransferOutCount = 1;										//manually coded
					t.TransferOutToQueue = 1700;								//manually coded
					t.TransferOutResultIsTransferred = 1;						//manually coded
					t.HangupTimeStamp = "20200403 083916";						//manually coded
					t.CompleteTimeStamp = "20200403 083916";					//manually coded
					t.DateKey = 20200403;										//from denormalised CallRecords.startTimeStamp
					// The merged row keeps leg 0's TimeKey of 83915, the earliest start, not leg
					// 1's 83916.
					t.TimeKey = 83915;											//from denormalised CallRecords.startTimeStamp

					this.AssertMock(dictionary, t, string.Format("{0} MergedDeviceFacts {1}", scenario, dFact.DeviceID));
					this.AssertFacts(dictionary, t, string.Format("{0} MergedDeviceFacts {1}", scenario, dFact.DeviceID));
					// Merged device facts are stored under DeviceFacts1 and DeviceFacts2 in the
					// order the devices are met, so the keys depend on list order rather than on
					// device ID.
					mCallBible.Facts.Add("DeviceFacts1", t);
					dictionary.Clear();
					dictionary = null;
				}


				if (dFact.DeviceID == "1001")
				{
					dictionary = dFact.ToDictionary();
					Assert.IsTrue(dictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", scenario, dictionary.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");


					t = new ExpandoObject();
					t.DeviceInteractionKey = dFact.DeviceInteractionKey;		//from normalised CallerCallAndQueueingIDKeys.GUID
					t.InteractionKey = dFact.InteractionKey;					//from normalised CallerCallAndQueueingIDKeys.GUID
					t.QueueInteractionKey = dFact.QueueInteractionKey;
					t.NodeID = 3;												//there's only Elderix AIs in this test
					t.DeviceID = 1001;											//from denormalised Devices.deviceID in config DS
					t.ACDCount = 1;												//from dataset
					t.ACDRingingTime = 3;										//ToSubStart-FromSubStart (not ce, ce when call answered, sub when extension comes into service with that queue)...sub to sub time
					t.ACDDuration = 8;										    //End-ToSubStart
					t.WorkTimerCount = 1;										//from dataset
					t.WorkTimerDuration = 60;									//from dataset
					t.CompleteTimeStamp = "20200403 083927";					//from denormalised CallRecords.endTimeStamp
					t.DateKey = 20200403;										//from denormalised CallRecords.startTimeStamp
					t.TimeKey = 83916;											//from denormalised CallRecords.startTimeStamp

					this.AssertMock(dictionary, t, string.Format("{0} MergedDeviceFacts {1}", scenario, dFact.DeviceID));
					this.AssertFacts(dictionary, t, string.Format("{0} MergedDeviceFacts {1}", scenario, dFact.DeviceID));
					mCallBible.Facts.Add("DeviceFacts2", t);
					dictionary.Clear();
					dictionary = null;
				}
			}
		}
	}
}
