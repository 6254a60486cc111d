/*
 * Runs one answered-chat scenario through the analysis code and checks the statistics it produces.
 * The test registers agent 1401, queue 4001 and agent group 101 through yf and links the group to
 * the queue. It then calls statsMgr.Load so these entries are present before GetStats reads the
 * scenario named after the test method. Each fact family (interaction, customer, queue, per-device
 * and merged device) is checked the same way: a property count guards against schema changes, then
 * an ExpandoObject of expected values goes to AssertMock and AssertFacts.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Timers;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;


namespace BAL.DataAnalysis.UnitTests2
{
	public partial class ChatScenarioTests 
		:MCCScenarioTestsBase
	{

		[Test]
		public void CC_AnsACD()
		{
			// A fresh GUID on every run; the group is tied to the queue only through the link made
			// below, so no expectation depends on this value.
			var agentGroupID = Guid.NewGuid();
			yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 1401, true, true, "1");
			// The returned queueKey1 is what AddAgentGroupToQueue needs. The queue sits on media
			// server "1", the same node value "1" given to the agent and later expected as NodeID.
			var queueKey1 = yf.AddQueueToMedia(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, this.mMediaservers["1"], "DemoChatQ", "4001");

			yf.AddAgentGroup(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, agentGroupID, "101", "101");

			yf.AddAgentGroupToQueue(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, agentGroupID, queueKey1, 1);

			// Load has to come after the yf setup calls, because the agent and queue lookups that
			// follow expect the entries just added.
			statsMgr.Load();
			mAgt1 = statsMgr.Agents["0011401"];
			mQueue1 = statsMgr.Queues["0014001"];

			// reportName is the method name, so the scenario read from TestFolder is chosen by the
			// test's own name, and renaming the method changes which data is loaded.
			var reportName = MethodBase.GetCurrentMethod().Name;
			var stats = GetStats(TestFolder, reportName);

			// One answered interaction should yield exactly one queue fact under key 4001 and one
			// device fact under key 1401.
			const int interactionFactsCount = 6;
			const int queueFactInteractionsCount = 1;
			const int queueFactQueuesCount = 1;
			const int deviceFactCount = 1;
			const int deviceFactDevicesCount = 1;

			var testName = $"CallScenarioCrediting.{reportName}";
			dynamic expectations = new ExpandoObject();
			var interactionFacts = stats.InteractionFacts.ToDictionary(true);
			// A changed count means the fact type gained or lost fields, so the counts and the
			// expectation sets have to be updated together.
			Assert.IsTrue(interactionFacts.Count == interactionFactsCount,
				$"[{testName}] Interaction Fact property count has changed [{interactionFacts.Count}]");

			// Copied from the actual stats so the generated ID always matches; only the fixed
			// timestamps and numbers below pin behaviour.
			expectations.InteractionID = stats.InteractionFacts.InteractionID;
			// The interaction runs from 140930 to 141045, which is 75 seconds.
			expectations.StartTime = "20200324 140930";
			expectations.EndTime = "20200324 141045";
			expectations.DNIS = "4001";
			expectations.ANI = "";
			expectations.CallerID = "";
			AssertMock(interactionFacts, expectations, $"{testName} InteractionFacts");
			AssertFacts(interactionFacts, expectations, "InteractionFacts", $"{testName} InteractionFacts");
			
			var customerFacts = stats.CustomerFacts.ToDictionary();
			Assert.IsTrue(customerFacts.Count == 13,
				$"[{testName}] Customer Fact property count has changed [{customerFacts.Count}]");
			expectations = new ExpandoObject();
			expectations.InteractionKey = stats.CustomerFacts.InteractionKey;
			expectations.CallerNumber = "";
			expectations.IsInternal = false;
			expectations.HoldCount = 0;
			expectations.HoldDuration = 0;
			expectations.OfferedTimeStamp = "20200324 140930";
			// The answer comes 10 seconds after the offer (140940 − 140930), which is the
			// TimeToAnswer expected in the queue fact.
			expectations.AnsweredTimeStamp = "20200324 140940";
			expectations.CompletedTimeStamp = "20200324 141045";
			// DateKey and TimeKey are the offered timestamp split into integer date and time
			// parts.
			expectations.DateKey = 20200324;
			expectations.TimeKey = 140930;
			AssertMock(customerFacts, expectations, $"{testName} CustomerFact");
			AssertFacts(customerFacts, expectations, "CustomerFacts", $"{testName} CustomerFact");
			
			var queueFacts = stats.QueueFacts;
			Assert.AreEqual(queueFacts.Count, queueFactInteractionsCount, $"{testName} AllQueueFacts.Count Expected {queueFactInteractionsCount} Was {queueFacts.Count}");
			Assert.IsTrue(queueFacts.ContainsKey("4001"), $"{testName} AllQueueFacts Expected key 4001 not found.");
			Assert.AreEqual(queueFacts["4001"].Values.Count, queueFactQueuesCount, $"{testName} AllQueueFacts[4001].Values.Count Expected {queueFactQueuesCount} was {queueFacts["4001"].Values.Count}");
			foreach (var queueGroup in queueFacts)
			foreach (var queueFact in queueGroup.Value)
			{
				// ReSharper disable once UseDeconstructionOnParameter
				var qFact = queueFact.Value;
				// interactionFacts is reused as the scratch dictionary for every later fact check.
				interactionFacts = null;
				interactionFacts = qFact.ToDictionary();
				Assert.IsTrue(interactionFacts.Count == 36,
					$"{testName} QueueFacts property count has changed to {interactionFacts.Count}");

				Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{testName} qFact.QueueInteractionKey != Guid.Empty");
				Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{testName} qFact.InteractionKey != Guid.Empty");
				expectations = new ExpandoObject();
				expectations.InteractionKey = stats.InteractionFacts.InteractionID;
				expectations.QueueInteractionKey = qFact.QueueInteractionKey;
				expectations.QueueID = qFact.QueueID;
				expectations.NodeID = qFact.NodeID;
				expectations.DateKey = 20200324;
				// This later assignment replaces the one taken from qFact, so QueueID is compared
				// with the literal queue number.
				expectations.QueueID = "4001";
				expectations.AnswerCount = 1;
				expectations.TimeToAnswer = 10;
				expectations.TimeKey = 140930;
				// Group 101 is both the answering group and the first group, matching the single
				// group-to-queue link made earlier.
				expectations.AnsweringAgentGroup = 101;
				expectations.AgentGroup1 = 101;
				// The offer reaches the agent group at 140932, two seconds after the queue offer,
				// and the device fact's TimeKey below uses the same time.
				expectations.OfferedToAgentGroup1TimeStamp = "20200324 140932";

				AssertMock(interactionFacts, expectations, testName);
				AssertFacts(interactionFacts, expectations, "QueueFacts", $"{testName} {qFact.QueueID}");
			}
			var deviceFacts = stats.DeviceFacts;
			Assert.AreEqual(deviceFacts.Count, deviceFactDevicesCount,
				$"{testName} AllDevicesFacts.Count Expected {deviceFactDevicesCount} was {deviceFacts.Count} ");
			Assert.IsTrue(deviceFacts.ContainsKey("1401"), $"{testName} AllDevicesFacts.ContainsKey(1401) does not exists ");
			Assert.AreEqual(deviceFacts["1401"].Values.Count, deviceFactCount,
				$"{testName} AllDevicesFacts[1401].Values.Count expected {deviceFactCount} was {deviceFacts["1401"].Values.Count}");
			foreach (var deviceGrp in deviceFacts)
			foreach (var deviceFact in deviceGrp.Value)
			{
				// ReSharper disable once UseDeconstructionOnParameter
				var dFact = deviceFact.Value;
				// Empties the dictionary left from the queue-fact loop before the variable is
				// pointed at this device fact's properties.
				interactionFacts.Clear();
				interactionFacts = null;
				interactionFacts = dFact.ToDictionary();
				Assert.IsTrue(interactionFacts.Count == 67,
					$"[{testName}] Device Fact property count has changed [{interactionFacts.Count}]");

				Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{testName} dFact.DeviceInteractionKey != Guid.Empty");
				Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{testName} dFact.InteractionKey != Guid.Empty");
				Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{testName} dFact.QueueInteractionKey != Guid.Empty");

				expectations = new ExpandoObject();
				expectations.DeviceInteractionKey = dFact.DeviceInteractionKey;
				expectations.QueueInteractionKey = dFact.QueueInteractionKey;
				expectations.InteractionKey = dFact.InteractionKey;
				expectations.DeviceID = "1401";
				expectations.NodeID = "1";
				// A fixed value from the recorded scenario; only the per-device facts check it,
				// the merged facts below do not.
				expectations.GlobalCallID = "4828d3a2-b3ba-4e53-b2aa-e1482d6a11a3";
				expectations.DateKey = 20200324;
				expectations.TimeKey = 140932;
				expectations.ACDCount = 1;
				// 65 = 141045 − 140940 (answer to completion). Ringing 8 = 140940 − 140932 (group
				// offer to answer).
				expectations.ACDDuration = 65;
				expectations.ACDRingingTime = 8;
				expectations.CompleteTimeStamp = "20200324 141045";
				expectations.OtherPartyDN = "4001";
				AssertMock(interactionFacts, expectations, $"{testName} {dFact.DeviceID}");
				AssertFacts(interactionFacts, expectations, null, $"{testName} {dFact.DeviceID}");

			}
			// The merged facts are checked against the same timings, but without GlobalCallID and
			// OtherPartyDN, and with "DeviceFacts" as the category instead of null.
			foreach (var dFact in stats.MergedDeviceFacts)
			{
				interactionFacts.Clear();
				interactionFacts = null;
				interactionFacts = dFact.ToDictionary();
				Assert.IsTrue(interactionFacts.Count == 67,
					$"[{testName}] Device Fact property count has changed [{interactionFacts.Count}]");

				Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{testName} dFact.DeviceInteractionKey != Guid.Empty");
				Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{testName} dFact.InteractionKey != Guid.Empty");
				Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{testName} dFact.QueueInteractionKey != Guid.Empty");

				expectations = new ExpandoObject();
				expectations.DeviceInteractionKey = dFact.DeviceInteractionKey;
				expectations.QueueInteractionKey = dFact.QueueInteractionKey;
				expectations.InteractionKey = dFact.InteractionKey;
				expectations.DeviceID = "1401";
				expectations.NodeID = "1";
				expectations.DateKey = 20200324;
				expectations.TimeKey = 140932;
				expectations.ACDCount = 1;
				expectations.ACDDuration = 65;
				expectations.ACDRingingTime = 8;
				expectations.CompleteTimeStamp = "20200324 141045";
				AssertMock(interactionFacts, expectations, $"{testName} {dFact.DeviceID}");
				AssertFacts(interactionFacts, expectations, "DeviceFacts", $"{testName} {dFact.DeviceID}");

			}
		}
	}
}
