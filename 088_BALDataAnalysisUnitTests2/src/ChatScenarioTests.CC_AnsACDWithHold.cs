/*
 * Checks the statistics produced for an answered chat that was put on hold once. The test
 * registers an agent, a chat queue and an agent group linked to that queue, and reloads the stats
 * manager. It then calls GetStats with the test folder and this method's name. Each fact set
 * (interaction, customer, queue, device and merged device) is turned into a string dictionary. Its
 * entry count is asserted, and it is compared with an ExpandoObject holding only the expected
 * fields through AssertMock and AssertFacts.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using System.Dynamic;


namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class ChatScenarioTests : MCCScenarioTestsBase
    {
        [Test]
		public void CC_AnsACDWithHold()
		{
			// A fresh key for the agent group, reused when the group is attached to the queue so
			// the two records refer to the same group.
			Guid qKey = Guid.NewGuid();
			yf.AddAgent(Global.YoursiteDS,1401,true,true,"1");
			Guid fq = yf.AddQueueToMedia(Global.YoursiteDS,mMediaservers["1"],"SampleChatQ","4001");
			yf.AddAgentGroup(Global.YoursiteDS,qKey,"101","101");
			yf.AddAgentGroupToQueue(Global.YoursiteDS,qKey,fq,1);
			
			// Load runs after the setup calls so that the agent and queue lookups just below run
			// against data that includes them.
			statsMgr.Load();
			mAgt1 = statsMgr.Agents["0011401"];
			mQueue1 = statsMgr.Queues["0014001"];
			// The current method name is both the argument to GetStats and part of every assertion
			// message.
			var mtd = MethodBase.GetCurrentMethod().Name;
			MultiMediaStats stats = GetStats(TestFolder, mtd);
			var caseName = string.Format("CallScenarioCrediting.{0}", mtd);
			// One dynamic variable is reused for each expected set; each new ExpandoObject carries
			// only the properties assigned to it.
			dynamic f;
			var iFacts = stats.InteractionFacts;
			var interaction = iFacts.ToDictionary(true);
			// The fixed entry counts (6, 13, 36, 67) fail the test whenever a fact type gains or
			// loses a property, even if the compared fields still match.
			Assert.IsTrue(interaction.Count == (6), string.Format("[{0}] Interaction Fact property count has changed [{1}]", caseName, interaction.Count));
			f = new ExpandoObject();
			f.InteractionID = iFacts.InteractionID;
			f.StartTime = "20200324 165104";
			f.EndTime = "20200324 165148";
			f.DNIS = "4001";
			f.ANI = "casey@mail.example";
			f.CallerID = "Casey";
			AssertMock((Dictionary<string, string>)interaction, (ExpandoObject)f, $"{caseName} InteractionFacts");
			AssertFacts((Dictionary<string, string>)interaction, (ExpandoObject)f, "InteractionFacts", $"{caseName} InteractionFacts");
			var cFacts = stats.CustomerFacts;
			var customer = cFacts.ToDictionary();
			Assert.IsTrue(customer.Count == (13), string.Format("[{0}] Customer Fact property count has changed [{1}]", caseName, customer.Count));
			f = new ExpandoObject();
			f.InteractionKey = cFacts.InteractionKey;
			f.CallerNumber = "casey@mail.example";
			f.IsInternal = false;
			// One hold of 13 seconds; the same count and duration are expected again as ACD and
			// customer hold on the device facts.
			f.HoldCount = 1;
			f.HoldDuration = 13;
			f.OfferedTimeStamp = "20200324 165104";
			// Answered at 165111 after being offered at 165104, which is the 7 seconds expected as
			// TimeToAnswer on the queue fact.
			f.AnsweredTimeStamp = "20200324 165111";
			f.CompletedTimeStamp = "20200324 165148";
			f.DateKey = 20200324;
			f.TimeKey = 165104;
			
			AssertMock((Dictionary<string, string>)customer, (ExpandoObject)f, $"{caseName} CustomerFact");
			AssertFacts((Dictionary<string, string>)customer, (ExpandoObject)f, "CustomerFacts", $"{caseName} CustomerFact");

			#region QueueFacts
			var aQueueFacts = stats.QueueFacts;
			// The outer dictionary is keyed by queue number, so with one key and one inner value
			// both loops below run exactly once.
			Assert.AreEqual(aQueueFacts.Count, 1, $"{caseName} AllQueueFacts.Count Expected 1 Was {aQueueFacts.Count}");

			Assert.IsTrue(aQueueFacts.ContainsKey("4001"), $"{caseName} AllQueueFacts Expected key 4001 not found.");
			Assert.AreEqual(aQueueFacts["4001"].Values.Count, (1), $"{caseName} AllQueueFacts[4001].Values.Count Expected 1 was {aQueueFacts["4001"].Values.Count}");
			foreach (var qFactsDateKey in aQueueFacts)
			{
				foreach (var qFactKey in qFactsDateKey.Value)
				{
					var qFact = qFactKey.Value;
					var queue = qFact.ToDictionary();
					Assert.IsTrue(queue.Count == (36), $"{caseName} QueueFacts property count has changed to {queue.Count}");
					Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{caseName} qFact.QueueInteractionKey != Guid.Empty");
					Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{caseName} qFact.InteractionKey != Guid.Empty");
					f = new ExpandoObject();
					// The queue fact's InteractionKey is expected to equal the interaction facts'
					// InteractionID.
					f.InteractionKey = iFacts.InteractionID;
					f.QueueInteractionKey = qFact.QueueInteractionKey;
					f.QueueID = qFact.QueueID;
					f.NodeID = qFact.NodeID;
					f.DateKey = 20200324;
					f.QueueID = "4001";
					f.AnswerCount = 1;
					f.TimeToAnswer = 7;
					f.TimeKey = 165104;
					f.AnsweringAgentGroup = 101;
					f.AgentGroup1 = 101;
					// The chat reached agent group 101 at 165105, one second after it was offered
					// to the queue.
					f.OfferedToAgentGroup1TimeStamp = "20200324 165105";
					AssertMock((Dictionary<string, string>)queue, (ExpandoObject)f, $"{caseName}");
					AssertFacts((Dictionary<string, string>)queue, (ExpandoObject)f, "QueueFacts", $"{caseName} {qFact.QueueID}");
				}
			}
			#endregion

			#region DeviceFacts
			var aDeviceFacts = stats.DeviceFacts;
			Assert.AreEqual(aDeviceFacts.Count, 1, $"{caseName} AllDevicesFacts.Count Expected 1 was {aDeviceFacts.Count} ");
			// Device facts are keyed by the agent number 1401 registered in setup.
			Assert.IsTrue(aDeviceFacts.ContainsKey("1401"), $"{caseName} AllDevicesFacts.ContainsKey(1401) does not exists ");
            Assert.AreEqual(aDeviceFacts["1401"].Values.Count, 1, $"{caseName} AllDevicesFacts[1401].Values.Count expected 1 was {aDeviceFacts["1401"].Values.Count}");

            foreach (var dFacts in aDeviceFacts)
			{
				foreach (var dFactKey in dFacts.Value)
				{
					var dFact = dFactKey.Value;
					var device2 = dFact.ToDictionary();
					Assert.IsTrue(device2.Count == (67), string.Format("[{0}] Device Fact property count has changed [{1}]", caseName, device2.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{caseName} dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{caseName} dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{caseName} dFact.QueueInteractionKey != Guid.Empty");
					f = new ExpandoObject();
					// Key fields are copied from the fact itself, so those comparisons pass only
					// if the fact agrees with its own values. The non-empty checks above are what
					// actually test them.
					f.DeviceInteractionKey = dFact.DeviceInteractionKey;
					f.QueueInteractionKey = dFact.QueueInteractionKey;
					f.InteractionKey = dFact.InteractionKey;
					f.DeviceID = "1401";
					f.NodeID = "1";
					f.GlobalCallID = "279012e0-f3fc-492b-9c60-b8118c58e7bf";
					f.DateKey = 20200324;
					f.TimeKey = 165105;
					f.ACDHoldCount = 1;
					f.ACDHoldDuration = 13;
					f.CustomerHoldCount = 1;
					f.CustomerHoldDuration = 13;
					f.ACDCount = 1;
					// Complete 165148 minus answered 165111 gives 37 seconds; ringing 6 is
					// answered 165111 minus the 165105 offer to the agent group.
					f.ACDDuration = 37;
					f.ACDRingingTime = 6;
                    f.CompleteTimeStamp = "20200324 165148";
					f.OtherPartyDN = "4001";
                    AssertMock((Dictionary<string, string>)device2, (ExpandoObject)f, $"{caseName} {dFact.DeviceID}");
					// This call passes null as the fact category, where the other AssertFacts
					// calls name one.
					AssertFacts((Dictionary<string, string>)device2, (ExpandoObject)f, null, $"{caseName} {dFact.DeviceID}");
				}
			}
			#endregion

			// Merged device facts expect the same values as the per-device facts, except that
			// GlobalCallID and OtherPartyDN are not compared.
			foreach (var mFact in stats.MergedDeviceFacts)
			{
				var device2 = mFact.ToDictionary();
				Assert.IsTrue(device2.Count == (67), string.Format("[{0}] Device Fact property count has changed [{1}]", caseName, device2.Count));
				Assert.IsTrue(mFact.DeviceInteractionKey != Guid.Empty, $"{caseName} dFact.DeviceInteractionKey != Guid.Empty");
				Assert.IsTrue(mFact.InteractionKey != Guid.Empty, $"{caseName} dFact.InteractionKey != Guid.Empty");
				Assert.IsTrue(mFact.QueueInteractionKey != Guid.Empty, $"{caseName} dFact.QueueInteractionKey != Guid.Empty");
				f = new ExpandoObject();
				f.DeviceInteractionKey = mFact.DeviceInteractionKey;
				f.QueueInteractionKey = mFact.QueueInteractionKey;
				f.InteractionKey = mFact.InteractionKey;
				f.DeviceID = "1401";
				f.NodeID = "1";
				f.DateKey = 20200324;
				f.TimeKey = 165105;
                f.ACDHoldCount = 1;
                f.ACDHoldDuration = 13;
                f.CustomerHoldCount = 1;
                f.CustomerHoldDuration = 13;
				f.ACDCount = 1;
				f.ACDDuration = 37;
                f.ACDRingingTime = 6;
                f.CompleteTimeStamp = "20200324 165148";
				AssertMock((Dictionary<string, string>)device2, (ExpandoObject)f, $"{caseName} {mFact.DeviceID}");
				AssertFacts((Dictionary<string, string>)device2, (ExpandoObject)f, "DeviceFacts", $"{caseName} {mFact.DeviceID}");
			}
		}
    }
}
