/*
 * Builds a contact-centre setup with three agents (26115, 26119, 26165), two queues (601, 602) and
 * two agent groups, each group attached to one queue, then loads the statistics recorded for this
 * test method and checks them. The email goes from queue 601 to agent 26115, to queue 602 and
 * agent 26119, back to 601 and agent 26165, and finally to 602 again, where it is not answered.
 * Each facts section turns a result into a string dictionary, checks its property count, builds an
 * ExpandoObject of expected values and passes both to AssertMock and then AssertFacts.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests2
{

	public partial class EmailScenarioTests :
		MCCScenarioTestsBase
	{
		/// <summary>
		/// An email goes from a first queue to an agent, is transferred to a second queue and agent,
		/// then back to the first queue where a third agent takes it.
		/// </summary>
		[Test]
		public void FirstAndLastQueueIsTheSameButNewTransfer_Q1A1Q2A2Q1A3()
		{
			//
			//	Setup 
			//
			//	Site Phones
			Guid mAg1Key = Guid.NewGuid();
			// mAg1Key and mAg2Key are the keys of agent groups 101 and 102; they are generated
			// here and only registered at the AddAgentGroup calls below.
			Guid mAg2Key = Guid.NewGuid();
			yf.AddAgent(Global.YoursiteDS, 26115, true, true, "1");
			yf.AddAgent(Global.YoursiteDS, 26119, true, true, "1");
			yf.AddAgent(Global.YoursiteDS, 26165, true, true, "1");
			Guid mQk601 = yf.AddQueueToMedia(Global.YoursiteDS,
				mMediaservers["1"], "601", "601");
			Guid mQk602 = yf.AddQueueToMedia(Global.YoursiteDS,
				mMediaservers["1"], "602", "602");

			yf.AddAgentGroup(Global.YoursiteDS, mAg1Key, "101", "101");
			yf.AddAgentGroup(Global.YoursiteDS, mAg2Key, "102", "102");

			yf.AddAgentGroupToQueue(Global.YoursiteDS, mAg1Key, mQk601, 1);
			yf.AddAgentGroupToQueue(Global.YoursiteDS, mAg2Key, mQk602, 1);
			((DeviceMgr)statsMgr).Load();

			// Agents added as 26115, 26119 and 26165 are found under keys "00126115", "00126119"
			// and "00126165", and queues 601 and 602 under "001601" and "001602".
			mAgt1 = ((DeviceMgr)statsMgr).Agents["00126115"];
			mAgt2 = ((DeviceMgr)statsMgr).Agents["00126119"];
			mAgt3 = ((DeviceMgr)statsMgr).Agents["00126165"];
			mQueue1 = ((DeviceMgr)statsMgr).Queues["001601"];
			mQueue2 = ((DeviceMgr)statsMgr).Queues["001602"];

			// The method name picks the recorded data under TestFolder and also prefixes every
			// assertion message.
			string methodName = System.Reflection.MethodInfo.GetCurrentMethod().Name;

			jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts.MultiMediaStats allStats = GetStats(TestFolder, methodName);

			#region InteractionFacts
			string testName = string.Format("{0}.{1}", "EmailScenarioTests", methodName);
			dynamic expected = new System.Dynamic.ExpandoObject();

			Dictionary<string, string> actual = allStats.InteractionFacts.ToDictionary(true);
			// A count of 6 matches the six properties set in the block below, so a new or removed
			// property fails here first.
			Assert.IsTrue(actual.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]",
				testName, actual.Count));

			#region testData
			// The interaction ID is copied from the result, so it matches by construction; only
			// the remaining values are really compared.
			expected.InteractionID = allStats.InteractionFacts.InteractionID;
			expected.StartTime = "20250313 084627";
			expected.EndTime = "20250313 174639";
			expected.DNIS = "support@mailtest.example";
			expected.ANI = "noreply@mailtest.example";
			expected.CallerID = "noreply@mailtest.example";

			AssertMock(actual, expected, string.Format("{0} InteractionFacts", testName));
			#endregion
			AssertFacts(actual, expected, "InteractionFacts", string.Format("{0} InteractionFacts", testName));
			#endregion InteractionFacts

			#region CustomerFacts
			actual = allStats.CustomerFacts.ToDictionary();
			// Only nine of the thirteen customer properties get expected values below.
			Assert.IsTrue(actual.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]",
				testName, actual.Count));
			#region testData
			expected = new System.Dynamic.ExpandoObject();
			expected.InteractionKey = allStats.CustomerFacts.InteractionKey;
			expected.IsInternal = false;
			expected.HoldCount = 0;
			expected.HoldDuration = 0;
			expected.OfferedTimeStamp = "20250313 084627";
			// The answer comes 56 seconds after the offer (08:46:27 to 08:47:23), the same figure
			// as the first 601 visit's TimeToAnswer and agent 26115's ringing time.
			expected.AnsweredTimeStamp = "20250313 084723";
			expected.CompletedTimeStamp = "20250313 174639";
			expected.DateKey = 20250313;
			// C# has no octal literals, so 084627 is the integer 84627, the time part of
			// StartTime.
			expected.TimeKey = 084627;

			AssertMock(actual, expected, string.Format("{0} CustomerFact", testName));
			#endregion
			AssertFacts(actual, expected, "CustomerFacts", string.Format("{0} CustomerFact", testName));
			#endregion CustomerFacts

			#region AllQueueFacts
			Dictionary<string/*QueueID*/,
				Dictionary<string/*Event*/, QueueFacts>> allQueueFacts = allStats.QueueFacts;

			// Each of the two queues must hold exactly one entry here; the other visit to each
			// queue is found in MTQueueFacts.
			Assert.AreEqual(allQueueFacts.Count, 2,
				string.Format("{0} AllQueueFacts.Count Expected 2 Was {1}", testName, allQueueFacts.Count));

			Assert.IsTrue(allQueueFacts.ContainsKey("601"),
				string.Format("{0} AllQueueFacts Expected key 601 not found.", testName));
			Assert.AreEqual(allQueueFacts["601"].Values.Count, 1,
				string.Format("{0} AllQueueFacts[601].Values.Count Expected 1 was {1}", testName, allQueueFacts["601"].Values.Count));

			Assert.IsTrue(allQueueFacts.ContainsKey("602"),
				string.Format("{0} AllQueueFacts Expected key 602 not found.", testName));
			Assert.AreEqual(allQueueFacts["602"].Values.Count, 1,
				string.Format("{0} AllQueueFacts[602].Values.Count Expected 1 was {1}", testName, allQueueFacts["602"].Values.Count));

			foreach (KeyValuePair<string/*Queue*/, Dictionary<string/*Event*/, QueueFacts>> qPair in allQueueFacts)
			{
				foreach (KeyValuePair<string, QueueFacts> eqPair in qPair.Value)
				{
					QueueFacts qFact = eqPair.Value;

					actual = qFact.ToDictionary();
					Assert.IsTrue(actual.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}",
						testName, actual.Count));

					Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty,
						string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", testName));
					Assert.IsTrue(qFact.InteractionKey != Guid.Empty,
						string.Format("{0} qFact.InteractionKey != Guid.Empty", testName));

					#region testData
					expected = new System.Dynamic.ExpandoObject();
					// Every queue fact must carry the interaction's ID, which links it back to
					// InteractionFacts.
					expected.InteractionKey = allStats.InteractionFacts.InteractionID;
					expected.QueueInteractionKey = qFact.QueueInteractionKey;
					expected.QueueID = qFact.QueueID;
					expected.NodeID = qFact.NodeID;
					expected.DateKey = 20250313;
					// A branch is chosen by queue and TimeKey, and a fact that matches neither
					// branch gets only the count and key checks, because AssertMock and
					// AssertFacts run inside the branches.
					if (qFact.QueueID == "601" && qFact.TimeKey == 172231)
					{
						expected.QueueID = "601";
						expected.AnswerCount = 1;
						// 974 seconds runs from entering 601 at 17:22:31 to agent 26165 answering
						// at 17:38:45 (offered at 17:38:44, ringing 1 second): 16 minutes 14
						// seconds.
						expected.TimeToAnswer = 974;
						expected.InterflowCount = 0;
						expected.TimeToInterflow = 0;
						expected.InterflowDestination = "";
						expected.OfferedToAgentGroup1TimeStamp = "20250313 173844";
						expected.AgentGroup1 = "101";
						expected.AnsweringAgentGroup = "101";
						expected.TransferInFromQueue = "602";
						// This is the return to 601, transferred in by agent 26119, whose device
						// fact shows TransferOutToQueue 601.
						expected.TransferInFromDevice = "26119";
						expected.TransferInCount = 1;
						expected.TransferInIsBlindTransfer = 1;
						expected.Junk = 0;
						expected.TimeKey = 172231;

						AssertMock(actual, expected, testName);
						AssertFacts(actual, expected, "QueueFacts1", string.Format("{0} {1}", testName, qFact.QueueID));
					}
					else
					if (qFact.QueueID == "602" && qFact.TimeKey == 174639)
					{
						expected.QueueID = "602";
						// The last visit to 602 is never answered, so the answer fields and agent
						// groups are empty; it starts at 17:46:39, the interaction's EndTime, when
						// 26165 transfers out.
						expected.AnswerCount = 0;
						expected.TimeToAnswer = 0;
						expected.OfferedToAgentGroup1TimeStamp = null;
						expected.AgentGroup1 = "";
						expected.AnsweringAgentGroup = "";
						expected.TransferInFromQueue = "601";
						expected.TransferInFromDevice = "26165";
						expected.TransferInCount = 1;
						expected.TransferInIsBlindTransfer = 1;
						expected.TimeKey = 174639;

						AssertMock(actual, expected, testName);
						AssertFacts(actual, expected, "QueueFacts2", string.Format("{0} {1}", testName, qFact.QueueID));
					}
					#endregion testData
				}
			}
			#endregion AllQueueFacts

			#region AllMTQueueFacts
			Dictionary<string/*QueueID*/,
				Dictionary<string/*Event*/, List<QueueFacts>>> allMTQueueFacts = allStats.MTQueueFacts;

			// The two earlier visits, 601 from the start and 602 after the first transfer, are
			// checked here; each event key maps to a list of facts.
			Assert.AreEqual(allMTQueueFacts.Count, 2,
				string.Format("{0} AllMTQueueFacts.Count Expected 2 Was {1}", testName, allMTQueueFacts.Count));

			Assert.IsTrue(allMTQueueFacts.ContainsKey("601"),
				string.Format("{0} AllMTQueueFacts Expected key 601 not found.", testName));
			Assert.AreEqual(allMTQueueFacts["601"].Values.Count, 1,
				string.Format("{0} AllMTQueueFacts[601].Values.Count Expected 1 was {1}", testName, allMTQueueFacts["601"].Values.Count));

			Assert.IsTrue(allMTQueueFacts.ContainsKey("602"),
				string.Format("{0} AllMTQueueFacts Expected key 602 not found.", testName));
			Assert.AreEqual(allMTQueueFacts["602"].Values.Count, 1,
				string.Format("{0} AllMTQueueFacts[602].Values.Count Expected 1 was {1}", testName, allMTQueueFacts["602"].Values.Count));

			foreach (KeyValuePair<string/*Queue*/, Dictionary<string/*Event*/, List<QueueFacts>>> qPair in allMTQueueFacts)
			{
				foreach (KeyValuePair<string, List<QueueFacts>> eqPair in qPair.Value)
				{
					foreach (QueueFacts qFact in eqPair.Value)
					{
						Dictionary<string, string> actualMT = qFact.ToDictionary();
						Assert.IsTrue(actualMT.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}",
							testName, actualMT.Count));

						Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty,
							string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", testName));
						Assert.IsTrue(qFact.InteractionKey != Guid.Empty,
							string.Format("{0} qFact.InteractionKey != Guid.Empty", testName));

						#region testData
						expected = new System.Dynamic.ExpandoObject();
						expected.InteractionKey = allStats.InteractionFacts.InteractionID;
						expected.QueueInteractionKey = qFact.QueueInteractionKey;
						expected.QueueID = qFact.QueueID;
						expected.NodeID = qFact.NodeID;
						expected.DateKey = 20250313;
						// The integer 84627 equals the 084627 literal used further down.
						if (qFact.QueueID == "601" && qFact.TimeKey == 84627)
						{
							expected.QueueID = "601";
							// 56 seconds is 08:46:27 to 08:47:23, the answer time in
							// CustomerFacts.
							expected.TimeToAnswer = 56;
							expected.AnswerCount = 1;
							expected.InterflowCount = 0;
							expected.TimeToInterflow = 0;
							expected.InterflowDestination = "";
							expected.AnsweringAgentGroup = "101";
							expected.AgentGroup1 = "101";
							expected.OfferedToAgentGroup1TimeStamp = "20250313 084627";
							expected.TransferInFromQueue = "";
							expected.TransferInFromDevice = "";
							expected.Junk = 0;
							expected.TimeKey = 084627;

							AssertMock(actualMT, expected, testName);
							AssertFacts(actualMT, expected, "MTQueueFacts1", string.Format("{0} {1}", testName, qFact.QueueID));
						}
						else
						if (qFact.QueueID == "602" && qFact.TimeKey == 84727)
						{
							expected.QueueID = "602";
							expected.AnswerCount = 1;
							// 30872 seconds runs from entering 602 at 08:47:27 to agent 26119
							// answering at 17:21:59 (offered at 17:21:56, ringing 3 seconds).
							expected.TimeToAnswer = 30872;
							expected.OfferedToAgentGroup1TimeStamp = "20250313 172156";
							expected.TransferInFromQueue = "601";
							// Agent 26115 transferred the email into 602; its device fact
							// completes at 08:47:27, this fact's TimeKey.
							expected.TransferInFromDevice = "26115";
							expected.TransferInCount = 1;
							expected.TransferInIsBlindTransfer = 1;
							expected.AgentGroup1 = "102";
							expected.AnsweringAgentGroup = "102";
							expected.TimeKey = 084727;

							AssertMock(actualMT, expected, testName);
							AssertFacts(actualMT, expected, "MTQueueFacts2", string.Format("{0} {1}", testName, qFact.QueueID));
						}
						#endregion testData
					}
				}
			}
			// Flattens every list under every event into one list of queue interaction keys.
			var allMTQueueInteractionKeys = allMTQueueFacts.SelectMany(qList => qList.Value.Values).SelectMany(qf => qf).Select(qf => qf.QueueInteractionKey).ToList();
			var allQueueInteractionKeys = allQueueFacts.SelectMany(qList => qList.Value.Values).Select(qf => qf.QueueInteractionKey).ToList();
			// The sum of the counts equals the distinct count only if no QueueInteractionKey
			// appears twice, either within or across QueueFacts and MTQueueFacts.
			Assert.IsTrue(allMTQueueInteractionKeys.Count + allQueueInteractionKeys.Count == allMTQueueInteractionKeys.Concat(allQueueInteractionKeys).Distinct().Count(),
				string.Format("{0} allMTQueueInteractionKeys.Count + allQueueInteractionKeys.Count != allMTQueueInteractionKeys.Concat(allQueueInteractionKeys).Distinct().Count()", testName));

			#endregion AllMTQueueFacts

			#region AllDevicesFacts
			Dictionary<string/*DeviceID*/,
				Dictionary<string/*Event*/, DeviceFacts>> allDevicesFacts = allStats.DeviceFacts;

			// One device entry is expected for each of the three agents.
			Assert.AreEqual(allDevicesFacts.Count, 3,
				string.Format("{0} AllDevicesFacts.Count Expected 3 was {1} ", testName, allDevicesFacts.Count));

			foreach (KeyValuePair<string/*Device*/, Dictionary<string/*Event*/, DeviceFacts>> dPair in allDevicesFacts)
			{
				foreach (KeyValuePair<string, DeviceFacts> edPair in dPair.Value)
				{
					DeviceFacts dFact = edPair.Value;
					// The dictionary left over from the queue checks is emptied before actual is
					// pointed at this device's facts.
					actual.Clear();
					actual = null;
					actual = dFact.ToDictionary();
					Assert.IsTrue(actual.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, actual.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", testName));
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", testName));
					// Every device fact must point to a queue visit, since each agent here was
					// reached through a queue.
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", testName));

					#region testData
					expected = new System.Dynamic.ExpandoObject();
					expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
					expected.QueueInteractionKey = dFact.QueueInteractionKey;
					expected.InteractionKey = dFact.InteractionKey;
					expected.DeviceID = dFact.DeviceID;
					expected.NodeID = dFact.NodeID;
					expected.DateKey = 20250313;
					// Agent 26115 starts at 08:46:27, rings 56 seconds until 08:47:23, and works 4
					// seconds, so it completes at 08:47:27 with the transfer to 602.
					if (dFact.DeviceID == "26115")
					{
						expected.DeviceID = "26115";
						expected.ACDCount = 1;
						expected.ACDRingingTime = 56;
						expected.TimeKey = 140851;
						expected.GlobalCallID = "CjfyOv";
						expected.ACDDuration = 4;
						expected.TimeKey = 84627;
						expected.CompleteTimeStamp = "20250313 084727";
						expected.OtherPartyDN = "601";
						expected.WorkTimerCount = 1;
						expected.WorkTimerDuration = 3;
						expected.TransferOutCount = 1;
						expected.TransferOutToQueue = "602";
						expected.TransferOutResultIsTransferred = 1;
					}
					else
					if (dFact.DeviceID == "26119")
					{
						// Agent 26119 starts at 17:21:56, rings 3 seconds, and works 32 seconds
						// from 17:21:59, so it completes at 17:22:31, when 601's second visit
						// starts.
						expected.DeviceID = "26119";
						expected.ACDCount = 1;
						expected.ACDRingingTime = 3;
						expected.TimeKey = 140851;
						expected.GlobalCallID = "CjfyOv";
						expected.ACDDuration = 32;
						expected.TimeKey = 172156;
						expected.CompleteTimeStamp = "20250313 172231";
						expected.OtherPartyDN = "602";
						expected.WorkTimerCount = 1;
						expected.WorkTimerDuration = 2;
						expected.TransferOutCount = 1;
						expected.TransferOutToQueue = "601";
						expected.TransferOutResultIsTransferred = 1;
					}
					else
					if (dFact.DeviceID == "26165")
					{
						// Agent 26165 starts at 17:38:44, rings 1 second, and works 474 seconds (7
						// minutes 54 seconds) from 17:38:45, so it completes at 17:46:39, the
						// interaction's EndTime; only this device expects Picked = 1.
						expected.DeviceID = "26165";
						expected.ACDCount = 1;
						expected.ACDRingingTime = 1;
						expected.TimeKey = 140851;
						expected.GlobalCallID = "CjfyOv";
						expected.ACDDuration = 474;
						expected.TimeKey = 173844;
						expected.CompleteTimeStamp = "20250313 174639";
						expected.OtherPartyDN = "601";
						expected.WorkTimerCount = 1;
						expected.WorkTimerDuration = 5;
						expected.TransferOutCount = 1;
						expected.TransferOutToQueue = "602";
						expected.TransferOutResultIsTransferred = 1;
						expected.Picked = 1;
					}
					// Unlike the queue loops, AssertMock and AssertFacts run for every device,
					// even one whose ID matches no branch above.
					AssertMock(actual, expected, string.Format("{0} {1}", testName, dFact.DeviceID));
					#endregion testData
					// No facts name is passed for devices, whereas the other sections pass one
					// such as "QueueFacts1".
					AssertFacts(actual, expected, null, string.Format("{0} {1}", testName, dFact.DeviceID));

				}
			}
			#endregion AllDevicesFacts
		}
	}
}
