/*
 * Checks one call scenario end to end: after extension 2501, an agent and queues P551/5501 and
 * P552/5502 are set up and the stats manager loads, the MitaiCallStats for this test's name must
 * hold one interaction fact, one customer fact, one queue fact each for 5501 and 5502, two device
 * legs for 2501 and one merged device fact. Each fact is turned into a dictionary, its property
 * count is pinned, and its values are compared with an ExpandoObject of expected values through
 * AssertMock and AssertFacts. The Guid keys are copied from the actual fact into the expected
 * object, so the separate Guid.Empty asserts are their only check. The interaction, customer, both
 * queue and merged device expectations are stored in mCallBible.Facts under fixed names; the two
 * per-leg device expectations are not.
 */
using System;
using System.Dynamic;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL;


namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
	{
		[Test]
		public void ACDQ1A1_InvQ2_Cancel_A1Drops()
		{

			// The site setup must come before statsMgr.Load() and GetStats below, so that the
			// facts read afterwards belong to this configuration.
			yf.AddExtn(Global.YoursiteDS, "8", "2501"); //Add Extn 2501
			yf.AddAgent(Global.YoursiteDS, 2501, true, true, "8"); //Add Agent to site Secondary
			yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["6"], "P551", "5501");
			yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["6"], "P552", "5502");

			statsMgr.Load();

			dynamic cFact = new ExpandoObject();
			Dictionary<string, string> dict;
			// The current method name is the key passed to GetStats, so renaming the test changes
			// which stats are fetched.
			string MethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            MitaiCallStats s = this.GetStats(MethodName);

			Assert.IsNotNull(s, "Stats is NULL");
            Assert.IsNotNull(s.DeviceMgr, "DeviceMgr is NULL");

			string testDescription = string.Format("CallScenarioCrediting.{0}", MethodName);

			InteractionFacts iFact = s.InteractionFacts;
			dict = iFact.ToDictionary(true);
			// Each pinned property count fails first when a fact class gains or loses a property;
			// the number must then be updated along with the expected values.
			Assert.IsTrue(dict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]",
				testDescription, dict.Count));

			cFact = new ExpandoObject();
			cFact.InteractionID = iFact.InteractionID;
			cFact.ANI = "5555550100";
			cFact.DNIS = "5501";
			// EndTime minus StartTime is 32 seconds, the same span as CustomerFact offered 172422
			// to completed 172454.
			cFact.StartTime = "20200423 172422";
			cFact.EndTime = "20200423 172454";
			cFact.CallerID = "H.AAF7500";
			AssertMock(cFact, string.Format("{0} InteractionFact", testDescription));
			AssertFacts(dict, cFact, string.Format("{0} InteractionFact", testDescription));
			mCallBible.Facts.Add("InteractionFacts", cFact);
			// Locals are released after each block so a later block cannot compare against a stale
			// fact or dictionary.
			iFact = null;
			dict.Clear();
			dict = null;

			CustomerFacts custFact = s.CustomerFacts;
			dict = custFact.ToDictionary();
			Assert.IsTrue(custFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
			Assert.IsTrue(dict.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]",
				testDescription, dict.Count));
			cFact = new ExpandoObject();
			cFact.InteractionKey = custFact.InteractionKey;
			cFact.CallerNumber = "5555550100";
			cFact.OtherPartyDN = "2501";
			// One hold of 10 seconds is expected on the customer side and reappears as
			// CustomerHold and ACDHold values on device 2501.
			cFact.HoldCount = 1;
			cFact.HoldDuration = 10;
			cFact.IsInternal = false;
			cFact.GlobalCallID = "3B45F580D65B00532E64";
			cFact.OfferedTimeStamp = "20200423 172422";
			// Answered 172426 minus offered 172422 gives the 4 seconds expected as TimeToAnswer
			// for 5501 and ACDRingingTime for 2501.
			cFact.AnsweredTimeStamp = "20200423 172426";
			cFact.CompletedTimeStamp = "20200423 172454";
			cFact.DateKey = 20200423;
			cFact.TimeKey = 172422;

			AssertMock(cFact, string.Format("{0} CustomerFact", testDescription));
			AssertFacts(dict, cFact, string.Format("{0} CustomerFact", testDescription));
			mCallBible.Facts.Add("CustomerFacts", cFact);
			custFact = null;
			dict.Clear();
			dict = null;

			// Exactly two queues are expected, each with a single fact, so the inner loops below
			// each run once.
			var allQueueFacts = s.QueueFacts;
			Assert.AreEqual(2, allQueueFacts.Count, "AllQueueFacts.Count");
			Assert.IsTrue(allQueueFacts.ContainsKey("5501"), "AllQueueFacts.ContainsKey(1700)");
			Assert.AreEqual(1, allQueueFacts["5501"].Values.Count, "AllQueueFacts[5501].Values.Count");
			Assert.IsTrue(allQueueFacts.ContainsKey("5502"), "AllQueueFacts.ContainsKey(5502)");
			Assert.AreEqual(1, allQueueFacts["5502"].Values.Count, "AllQueueFacts[5502].Values.Count");

			foreach (var pair in allQueueFacts)
			{
				if (pair.Key == "5501")
				{
					// Queue 5501 is the queue that was answered: an answer by agent group 151
					// after 4 seconds and no abandon.
					foreach (var qPair in pair.Value)
					{
						QueueFacts qFact = qPair.Value;
						dict = qFact.ToDictionary();
						Assert.IsTrue(dict.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]",
							testDescription, dict.Count));
						Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
						Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

						cFact = new ExpandoObject();
						cFact.QueueInteractionKey = qFact.QueueInteractionKey;
						cFact.InteractionKey = qFact.InteractionKey;
						cFact.NodeID = 6;
						cFact.QueueID = 5501;
						cFact.TimeToAnswer = 4;
						cFact.AnswerCount = 1;
						cFact.AnsweringAgentGroup = 151;
						cFact.AgentGroup1 = 151;
						cFact.OfferedToAgentGroup1TimeStamp = "20200423 172422";
						cFact.DateKey = 20200423;
						cFact.TimeKey = 172422;

						AssertMock(cFact, string.Format("{0} QueueFact", testDescription));
						AssertFacts(dict, cFact, string.Format("{0} QueueFact", testDescription));
						// The Add calls run once per key here only because each queue holds a
						// single fact.
						mCallBible.Facts.Add("QueueFacts1", cFact);
						dict.Clear();
						dict = null;
					}
				}

				if (pair.Key == "5502")
				{
					foreach (var qPair in pair.Value)
					{
						QueueFacts qFact = qPair.Value;
						dict = qFact.ToDictionary();
						Assert.IsTrue(dict.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]",
							testDescription, dict.Count));
						Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
						Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

						// Queue 5502 is the second queue, reached by transfer from 2501 and
						// abandoned rather than answered.
						cFact = new ExpandoObject();
						cFact.QueueInteractionKey = qFact.QueueInteractionKey;
						cFact.InteractionKey = qFact.InteractionKey;
						cFact.NodeID = 6;
						cFact.QueueID = 5502;
						cFact.AgentGroup1 = 152;
						cFact.AbandonCount = 1;
						// Offered at 172433 plus 10 seconds of TimeToAbandon gives 172443, the
						// CompleteTimeStamp of device leg 1.
						cFact.TimeToAbandon = 10;
						cFact.OfferedToAgentGroup1TimeStamp = "20200423 172433";
						cFact.TransferInCount = 1;
						cFact.TransferInFromDevice = "2501";
						// TransferInIsConsultationOnly is 1 and TimeKey is 172433, so this queue's
						// fact is keyed to the consultation start rather than the call start.
						cFact.TransferInIsConsultationOnly = 1;
						cFact.DateKey = 20200423;
						cFact.TimeKey = 172433;

						AssertMock(cFact, string.Format("{0} QueueFact", testDescription));
						AssertFacts(dict, cFact, string.Format("{0} QueueFact", testDescription));
						mCallBible.Facts.Add("QueueFacts2", cFact);
						dict.Clear();
						dict = null;
					}
				}
			}

			// Device 2501 is the only device with facts; its two values are the answered ACD leg
			// and the consultation leg.
			var allDevicesFacts = s.DeviceFacts;
			Assert.AreEqual(allDevicesFacts.Count, 1, "AllDevicesFacts.Count");
			Assert.IsTrue(allDevicesFacts.ContainsKey("2501"), "AllDevicesFacts.ContainsKey(2501)");
			Assert.AreEqual(allDevicesFacts["2501"].Values.Count, 2, "AllDevicesFacts[2501].Values.Count");

			foreach (var pair in allDevicesFacts)
			{
				if (pair.Key == "2501")
				{
					// Leg order comes from ElementAt on the values collection, so the assertions
					// depend on leg 0 being the ACD leg and leg 1 the transfer leg.
					DeviceFacts dFact = pair.Value.Values.ElementAt(0);
					dict = dFact.ToDictionary();
					Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]",
						testDescription, dict.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

					cFact = new ExpandoObject();
					cFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
					cFact.InteractionKey = dFact.InteractionKey;
					cFact.QueueInteractionKey = dFact.QueueInteractionKey;
					cFact.OtherPartyDN = "5555550100";
					cFact.GlobalCallID = "3B45F580D65B00532E64";
					cFact.NodeID = "8";
					cFact.DeviceID = "2501";
					cFact.CustomerHoldCount = 1;
					cFact.CustomerHoldDuration = 10;
					cFact.ACDRingingTime = 4;
					cFact.ACDCount = 1;
					// ACDDuration 28 equals completed 172454 minus answered 172426.
					cFact.ACDDuration = 28;
					cFact.ACDHoldCount = 1;
					cFact.ACDHoldDuration = 10;
					cFact.CompleteTimeStamp = "20200423 172454";
					cFact.HangupTimeStamp = "20200423 172454";
					cFact.WorkTimerCount = 1;
					// The work timer of 3 seconds is expected only on leg 0 and again on the
					// merged fact.
					cFact.WorkTimerDuration = 3;

					cFact.DateKey = 20200423;
					cFact.TimeKey = 172422;
					AssertMock(cFact, string.Format("{0} DeviceFacts {1} Leg {2}", testDescription, pair.Key, 0));
					AssertFacts(dict, cFact, string.Format("{0} DeviceFacts {1} Leg {2}", testDescription, pair.Key, 0));
					dict.Clear();
					dict = null;

					// Leg 1 carries its own GlobalCallID and OtherPartyDN 5502, unlike leg 0,
					// which carries the customer number and the call's GlobalCallID.
					dFact = pair.Value.Values.ElementAt(1);
					dict = dFact.ToDictionary();
					Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]",
						testDescription, dict.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

					cFact = new ExpandoObject();
					cFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
					cFact.InteractionKey = dFact.InteractionKey;
					cFact.QueueInteractionKey = dFact.QueueInteractionKey;
					cFact.OtherPartyDN = "5502";
					cFact.GlobalCallID = "E65DAB6BB9020CE1EE12";
					cFact.NodeID = "8";
					cFact.DeviceID = "2501";
					cFact.TransferOutCount = 1;
					cFact.TransferOutToQueue = "5502";
					// TransferOutDialTime 10 matches 172443 minus 172433, the span of the
					// consultation to 5502.
					cFact.TransferOutDialTime = 10;
					cFact.CompleteTimeStamp = "20200423 172443";
					cFact.DateKey = 20200423;
					cFact.TimeKey = 172433;
					AssertMock(cFact, string.Format("{0} DeviceFacts {1} Leg {2}", testDescription, pair.Key, 1));
					AssertFacts(dict, cFact, string.Format("{0} DeviceFacts {1} Leg {2}", testDescription, pair.Key, 1));
					dict.Clear();
					dict = null;
				}
			}

			// One merged fact is expected for 2501, built from both legs.
			var lstMergedDeviceFacts = s.MergedDeviceFacts;
			Assert.AreEqual(lstMergedDeviceFacts.Count, 1, "MergedDevicesFacts.Count");
			Assert.IsNotNull(lstMergedDeviceFacts.Find(item => item.DeviceID == "2501"));

			foreach (var pair in lstMergedDeviceFacts)
			{
				if (pair.DeviceID == "2501")
				{
					DeviceFacts dFact = pair;
					dict = dFact.ToDictionary();
					Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]",
						testDescription, dict.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

					cFact = new ExpandoObject();
					cFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
					cFact.InteractionKey = dFact.InteractionKey;
					cFact.QueueInteractionKey = dFact.QueueInteractionKey;
					cFact.NodeID = "8";
					cFact.DeviceID = "2501";
					// The ACD, hold and work-timer values match leg 0, while the transfer-out
					// values below match leg 1.
					cFact.CustomerHoldCount = 1;
					cFact.CustomerHoldDuration = 10;
					cFact.ACDRingingTime = 4;
					cFact.ACDCount = 1;
					cFact.ACDDuration = 28;
					cFact.ACDHoldCount = 1;
					cFact.ACDHoldDuration = 10;
					cFact.WorkTimerCount = 1;
					cFact.WorkTimerDuration = 3;
					// The merged fact keeps leg 0's timestamps and TimeKey 172422, and its
					// expected object lists no OtherPartyDN or GlobalCallID, unlike either leg.
					cFact.TransferOutCount = 1;
					cFact.TransferOutToQueue = "5502";
					cFact.TransferOutDialTime = 10;
					cFact.CompleteTimeStamp = "20200423 172454";
					cFact.HangupTimeStamp = "20200423 172454";
					cFact.DateKey = 20200423;
					cFact.TimeKey = 172422;
					AssertMock(cFact, string.Format("{0} MergedDeviceFacts {1}", testDescription, pair.DeviceID));
					AssertFacts(dict, cFact, string.Format("{0} MergedDeviceFacts {1}", testDescription, pair.DeviceID));
					// Only the merged device fact is stored under DeviceFacts; the two per-leg
					// expectations are checked but not kept.
					mCallBible.Facts.Add("DeviceFacts", cFact);
					dict.Clear();
					dict = null;
				}
			}

		}
	}

}
