/*
 * Sets up one agent (2301), one queue (3304) and agent group 101 linked to that queue, then
 * reloads the stats manager and fetches the stats recorded for this test. It checks an email
 * interaction answered by that agent with NoReply set, fact type by fact type: interaction,
 * customer, per-queue, per-device and merged device facts. Each block first checks the fact's
 * property count, then fills an ExpandoObject with expected values and passes it, with the fact's
 * dictionary, to both AssertMock and AssertFacts. Key fields copied from the actual facts only
 * carry identity through; the literals are what is really checked.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace BAL.DataAnalysis.UnitTests2
{
	[TestFixture]
	public partial class EmailScenarioTests : MCCScenarioTestsBase
	{
		[Test]
		public void NoReply_AgentFromPreview()
		{
			var ag1Guid = Guid.NewGuid();

			yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
			// The returned queue Guid links the agent group to this queue below.
			var queue1Guid = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"],
				"Lakeside Hardware", "3304");
			yf.AddAgentGroup(Global.YoursiteDS, ag1Guid, "101", "101");
			yf.AddAgentGroupToQueue(Global.YoursiteDS, ag1Guid, queue1Guid, 1);
			// Load must run after all the setup calls so the Agents and Queues lookups below can
			// find the new entries.
			statsMgr.Load();
			// The stats manager is indexed with a longer key than the one given to setup, so agent
			// 2301 is looked up as "0012301" and queue 3304 as "0013304".
			mAgt1 = statsMgr.Agents["0012301"];
			mQueue1 = statsMgr.Queues["0013304"];
			// The method's own name, "NoReply_AgentFromPreview", picks the stats data to load, so
			// renaming the test changes which data GetStats reads.
			var TestName = MethodBase.GetCurrentMethod().Name;
			var stats = GetStats(TestFolder, TestName);
			var TestNameLine = $"EmailScenarioTests.{TestName}";
			dynamic interactionFact = new ExpandoObject();
			Dictionary<string, string> dictionary;
			var ifact = stats.InteractionFacts;
			dictionary = ifact.ToDictionary(true);
			// Each count check fails when the fact type gains or loses properties, so the expected
			// values below get looked at again.
			Assert.IsTrue(dictionary.Count == 6, $"[{TestNameLine}] Interaction Fact property count has changed [{dictionary.Count}]");
			interactionFact.InteractionID = ifact.InteractionID;
			// Start and end are 16:59:06 and 16:59:31, 25 seconds apart. The answer and completion
			// stamps in the customer facts are the same instants.
			interactionFact.StartTime = "20200317 165906";
			interactionFact.EndTime = "20200317 165931";
			interactionFact.DNIS = "support.desk@example.com";
			interactionFact.ANI = "casey.morgan@example.com";
			interactionFact.CallerID = "Casey Morgan";
			AssertMock(dictionary, interactionFact, $"{TestNameLine} InteractionFacts");
			AssertFacts(dictionary, interactionFact, "InteractionFacts", $"{TestNameLine} InteractionFacts");
			var cfact = stats.CustomerFacts;
			dictionary = cfact.ToDictionary();
			Assert.IsTrue(dictionary.Count == 13, $"[{TestNameLine}] Customer Fact property count has changed [{dictionary.Count}]");
			interactionFact = new ExpandoObject();
			interactionFact.InteractionKey = cfact.InteractionKey;
			interactionFact.CallerNumber = "casey.morgan@example.com";
			interactionFact.IsInternal = false;
			interactionFact.HoldCount = 0;
			interactionFact.HoldDuration = 0;
			interactionFact.OfferedTimeStamp = "20200317 165906";
			interactionFact.AnsweredTimeStamp = "20200317 165931";
			interactionFact.CompletedTimeStamp = "20200317 165931";
			// DateKey and TimeKey are the date and the start time of the interaction in numeric
			// form: 20200317 and 165906.
			interactionFact.DateKey = 20200317;
			interactionFact.TimeKey = 165906;

			AssertMock(dictionary, interactionFact, $"{TestNameLine} CustomerFact");
			AssertFacts(dictionary, interactionFact, "CustomerFacts", $"{TestNameLine} CustomerFact");
			var queueFacts = stats.QueueFacts;
			// Exactly one queue, keyed "3304", must hold exactly one fact. Otherwise the loop
			// below would check no facts or several.
			Assert.AreEqual(queueFacts.Count, 1, $"{TestNameLine} AllQueueFacts.Count Expected 1 Was {queueFacts.Count}");
			Assert.IsTrue(queueFacts.ContainsKey("3304"),
				$"{TestNameLine} AllQueueFacts Expected key 3304 not found.");
			Assert.AreEqual(queueFacts["3304"].Values.Count, 1,
				$"{TestNameLine} AllQueueFacts[3304].Values.Count Expected 1 was {queueFacts["3304"].Values.Count}");
			foreach (var queueEntry in queueFacts)
			{
				foreach (var keyValuePair in queueEntry.Value)
				{
					var qFact = keyValuePair.Value;
					dictionary = qFact.ToDictionary();
					Assert.IsTrue(dictionary.Count == 36, $"{TestNameLine} QueueFacts property count has changed to {dictionary.Count}");
					Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{TestNameLine} qFact.QueueInteractionKey != Guid.Empty");
					Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{TestNameLine} qFact.InteractionKey != Guid.Empty");
					dictionary = qFact.ToDictionary();
					interactionFact = new ExpandoObject();
					// The queue fact's InteractionKey is expected to equal the InteractionID of
					// the interaction fact, which ties the two together.
					interactionFact.InteractionKey = ifact.InteractionID;
					interactionFact.QueueInteractionKey = qFact.QueueInteractionKey;
					interactionFact.QueueID = qFact.QueueID;
					interactionFact.NodeID = qFact.NodeID;
					interactionFact.DateKey = 20200317;
					interactionFact.QueueID = "3304";
					interactionFact.AnswerCount = 1;
					interactionFact.Junk = 0;
					interactionFact.NoReply = 1;
					// TimeToAnswer of 25 matches offered at 165906 and answered at 165931.
					interactionFact.TimeToAnswer = 25;
					interactionFact.TimeKey = 165906;
					interactionFact.AnsweringAgentGroup = "101";
					interactionFact.AgentGroup1 = "101";
					// The offer to the agent group comes at 16:59:08, two seconds after the
					// interaction starts. The device facts use this time for their TimeKey.
					interactionFact.OfferedToAgentGroup1TimeStamp = "20200317 165908";
					AssertMock(dictionary, interactionFact, $"{TestNameLine}");
					AssertFacts(dictionary, interactionFact, "QueueFacts", $"{TestNameLine} {qFact.QueueID}");
				}
			}
			var deviceFacts = stats.DeviceFacts;
			Assert.AreEqual(deviceFacts.Count, 1,
				$"{TestNameLine} AllDevicesFacts.Count Expected 1 was {deviceFacts.Count} ");
			Assert.IsTrue(deviceFacts.ContainsKey("2301"),
				$"{TestNameLine} AllDevicesFacts.ContainsKey(2301) does not exists ");
			Assert.AreEqual(deviceFacts["2301"].Values.Count, 1,
				$"{TestNameLine} AllDevicesFacts[2301].Values.Count expected 1 was {deviceFacts["2301"].Values.Count}");
			foreach (var deviceEntry in deviceFacts)
			{
				foreach (var keyValuePair in deviceEntry.Value)
				{
					var dFact = keyValuePair.Value;
					// Clear acts on the dictionary left by the queue loop, so that loop must have
					// set it before this point.
					dictionary.Clear();
					dictionary = null;
					dictionary = dFact.ToDictionary();
					Assert.IsTrue(dictionary.Count == 67, $"[{TestNameLine}] Device Fact property count has changed [{dictionary.Count}]");
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{TestNameLine} dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{TestNameLine} dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{TestNameLine} dFact.QueueInteractionKey != Guid.Empty");
					interactionFact = new ExpandoObject();
					interactionFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
					interactionFact.QueueInteractionKey = dFact.QueueInteractionKey;
					interactionFact.InteractionKey = dFact.InteractionKey;
					interactionFact.DeviceID = dFact.DeviceID;
					interactionFact.NodeID = dFact.NodeID;
					interactionFact.DateKey = 20200317;
					interactionFact.DeviceID = "2301";
					interactionFact.ACDCount = 1;
					interactionFact.ACDDuration = 0;
					interactionFact.NoReply = 1;
					interactionFact.Junk = 0;
					// ACDRingingTime of 23 matches the offer to the agent group at 165908 and the
					// answer at 165931.
					interactionFact.ACDRingingTime = 23;
					interactionFact.WorkTimerCount = 1;
					interactionFact.WorkTimerDuration = 10;
					interactionFact.CompleteTimeStamp = "20200317 165931";
					interactionFact.TimeKey = 165908;
					// OtherPartyDN is the queue number, 3304. The device entries are checked
					// against the queue that delivered the interaction.
					interactionFact.OtherPartyDN = "3304";
					interactionFact.GlobalCallID = "3R9BZB";
					AssertMock(dictionary, interactionFact, $"{TestNameLine} {dFact.DeviceID}");
					// This call passes null as the fact set name, while the merged device check
					// passes "DeviceFacts".
					AssertFacts(dictionary, interactionFact, null, $"{TestNameLine} {dFact.DeviceID}");
				}
			}
			// The merged device facts are expected to carry the same values as the per-device
			// fact, except that OtherPartyDN and GlobalCallID are not set here.
			foreach (var dFact in stats.MergedDeviceFacts)
			{
				dictionary.Clear();
				dictionary = null;
				dictionary = dFact.ToDictionary();
				Assert.IsTrue(dictionary.Count == 67, $"[{TestNameLine}] Device Fact property count has changed [{dictionary.Count}]");
				Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{TestNameLine} dFact.DeviceInteractionKey != Guid.Empty");
				Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{TestNameLine} dFact.InteractionKey != Guid.Empty");
				Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{TestNameLine} dFact.QueueInteractionKey != Guid.Empty");
				interactionFact = new ExpandoObject();
				interactionFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
				interactionFact.QueueInteractionKey = dFact.QueueInteractionKey;
				interactionFact.InteractionKey = dFact.InteractionKey;
				interactionFact.DeviceID = dFact.DeviceID;
				interactionFact.NodeID = dFact.NodeID;
				interactionFact.DateKey = 20200317;
				interactionFact.DeviceID = "2301";
				interactionFact.ACDCount = 1;
				interactionFact.ACDDuration = 0;
				interactionFact.NoReply = 1;
				interactionFact.Junk = 0;
				interactionFact.ACDRingingTime = 23;
				interactionFact.WorkTimerCount = 1;
				interactionFact.WorkTimerDuration = 10;
				interactionFact.CompleteTimeStamp = "20200317 165931";
				interactionFact.TimeKey = 165908;

				AssertMock(dictionary, interactionFact, $"{TestNameLine} {dFact.DeviceID}");
				AssertFacts(dictionary, interactionFact, "DeviceFacts", $"{TestNameLine} {dFact.DeviceID}");
			}
		}
	}
}
