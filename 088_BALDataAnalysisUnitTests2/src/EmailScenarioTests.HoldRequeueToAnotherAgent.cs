/*
 * Builds one agent, two email queues and an agent group serving both, loads the statistics
 * manager, then reads this test's recorded statistics and checks each layer of facts against
 * expected values. Expected values go into a fresh ExpandoObject per fact, which is handed with
 * the actual dictionary to AssertMock and AssertFacts. Keys that the code generates are copied
 * from the actual fact, so only their presence and cross-links are tested. The expected numbers
 * trace one email through queue 3304 that device 2303 answers, holds for 180 seconds and requeues,
 * and that device 2301 then finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Transactions;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using Devices = jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2
{
	public partial class EmailScenarioTests : MCCScenarioTestsBase
	{
		[Test]
		public void HoldRequeueToAnotherAgent()
		{
			// A fresh group key is made on each run; it is the only link that ties the group to
			// both queues below.
			var agentGroup2testGuid = Guid.NewGuid(); // group101
			this.yf.AddAgent(Devices.Global.YoursiteDS, 2301, true, true, "1"); // appears that Agents must be added before queues
			var queueGuidQ1 = yf.AddQueueToMedia(Devices.Global.YoursiteDS, this.mMediaservers["1"], "Harbor Supply Co", "3304");
			var queueGuidQ2 = yf.AddQueueToMedia(Devices.Global.YoursiteDS, this.mMediaservers["1"], "General Inquiries", "3305");
			// The name "101" is what the queue facts later expect as AgentGroup1 and
			// AnsweringAgentGroup.
			yf.AddAgentGroup(Devices.Global.YoursiteDS, agentGroup2testGuid, "101", "101");
			yf.AddAgentGroupToQueue(Devices.Global.YoursiteDS, agentGroup2testGuid, queueGuidQ1, 1);
			yf.AddAgentGroupToQueue(Devices.Global.YoursiteDS, agentGroup2testGuid, queueGuidQ2, 1);
			// Load has to run after every device above is added, since the lookups that follow
			// read from what it loaded; each key is "001" followed by the number used above, so
			// 2301 is found as "0012301".
			this.statsMgr.Load();
			this.mAgt1 = this.statsMgr.Agents["0012301"];
			this.mQueue1 = this.statsMgr.Queues["0013304"];
			this.mQueue2 = this.statsMgr.Queues["0013305"];

			// The method name is passed to GetStats together with TestFolder, so renaming this
			// test changes which data it reads.
			var cMethod = MethodInfo.GetCurrentMethod().Name;
			var stats = this.GetStats(TestFolder, cMethod);
			var fn = $"{nameof(EmailScenarioTests)}.{cMethod}";

			dynamic ExpectedInteractionRecord = new ExpandoObject();
			Dictionary<string, string> factValues;
			var ifacts = stats.InteractionFacts;
			// Six properties are expected, matching the six values set below, so the count check
			// fails whenever a fact property is added or removed.
			factValues = ifacts.ToDictionary(true);
			Assert.IsTrue(factValues.Count == 6, $"[{fn}] Interaction Fact property count has changed [{factValues.Count}]");
			// The ID comes from the actual data because it is generated; the queue facts are later
			// checked against this same value.
			ExpectedInteractionRecord.InteractionID = ifacts.InteractionID;
			ExpectedInteractionRecord.StartTime = "20200318 160845";
			ExpectedInteractionRecord.EndTime = "20200318 161226";
			ExpectedInteractionRecord.DNIS = "queue.inbox@mail.example";
			ExpectedInteractionRecord.ANI = "pat.sender@corp.example";
			ExpectedInteractionRecord.CallerID = "Pat Sender";
			AssertMock(factValues, ExpectedInteractionRecord, $"{fn} InteractionFacts");
			AssertFacts(factValues, ExpectedInteractionRecord, "InteractionFacts", $"{fn} InteractionFacts");

			var cfacts = stats.CustomerFacts;
			factValues = cfacts.ToDictionary();
			// Customer facts have 13 properties, of which ten are checked here.
			Assert.IsTrue(factValues.Count == 13, $"[{fn}] Customer Fact property count has changed [{factValues.Count}]");
			ExpectedInteractionRecord = new ExpandoObject();
			ExpectedInteractionRecord.InteractionKey = cfacts.InteractionKey;
			ExpectedInteractionRecord.CallerNumber = "pat.sender@corp.example";
			ExpectedInteractionRecord.IsInternal = false;
			// One hold of 180 seconds, the same hold that device 2303 reports as ACDHoldCount and
			// ACDHoldDuration.
			ExpectedInteractionRecord.HoldCount = 1;
			ExpectedInteractionRecord.HoldDuration = 180;
			ExpectedInteractionRecord.OfferedTimeStamp = "20200318 160845";
			// Answered six seconds after the 160845 offer; this equals 2303's TimeKey 160847 plus
			// its four seconds of ringing.
			ExpectedInteractionRecord.AnsweredTimeStamp = "20200318 160851";
			ExpectedInteractionRecord.CompletedTimeStamp = "20200318 161226";
			// DateKey and TimeKey are the offered timestamp "20200318 160845" split into 20200318
			// and 160845.
			ExpectedInteractionRecord.DateKey = 20200318;
			ExpectedInteractionRecord.TimeKey = 160845;
			AssertMock(factValues, ExpectedInteractionRecord, $"{fn} CustomerFact");
			AssertFacts(factValues, ExpectedInteractionRecord, "CustomerFacts", $"{fn} CustomerFact");

			var allqfacts = stats.QueueFacts;
			// Only queue 3304 yields a fact even though 3305 was set up, and that queue holds
			// exactly one interaction.
			Assert.AreEqual(allqfacts.Count,1,$"{fn} AllQueueFacts.Count Expected 1 Was {allqfacts.Count}");
			Assert.IsTrue(allqfacts.ContainsKey("3304"),$"{fn} AllQueueFacts Expected key 3304 not found.");
			Assert.AreEqual(allqfacts["3304"].Values.Count,1,$"{fn} AllQueueFacts[3304].Values.Count Expected 1 was {allqfacts["3304"].Values.Count}");
			// Given the asserts above, this nested loop runs once, for queue 3304's single
			// interaction.
			foreach (var medianode in allqfacts) {
				foreach (var qinteraction in medianode.Value) {
					var qFact=qinteraction.Value;
					factValues = qFact.ToDictionary();
					Assert.IsTrue(factValues.Count == 36, $"{fn} QueueFacts property count has changed to {factValues.Count}");
					// Both keys must be set before they are copied into the expected record.
					Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty,$"{fn} qFact.QueueInteractionKey != Guid.Empty");
					Assert.IsTrue(qFact.InteractionKey != Guid.Empty,$"{fn} qFact.InteractionKey != Guid.Empty");
					factValues=qFact.ToDictionary();
					ExpectedInteractionRecord = new ExpandoObject();
					// This is taken from the interaction facts, not from qFact, so it checks that
					// the queue fact points at the interaction.
					ExpectedInteractionRecord.InteractionKey = ifacts.InteractionID;
					ExpectedInteractionRecord.QueueInteractionKey = qFact.QueueInteractionKey;
					ExpectedInteractionRecord.QueueID          = qFact.QueueID ;
					ExpectedInteractionRecord.NodeID           = qFact.NodeID ;
					ExpectedInteractionRecord.DateKey          = 20200318 ;
					// A queue other than 3304 would be checked only on its keys, IDs and DateKey.
					if ( qFact.QueueID == "3304")  // Email ACD   Queue
					{
						ExpectedInteractionRecord.QueueID          = "3304" ;
						ExpectedInteractionRecord.AnswerCount      = 1 ;
						// One requeue, matching 2303's ACDRequeueCount.
						ExpectedInteractionRecord.RequeueCount     = 1 ;
						ExpectedInteractionRecord.Junk     = 0 ;
						ExpectedInteractionRecord.TimeKey                  = 160845 ;
						ExpectedInteractionRecord.TimeToAnswer             = 15 ;
						// This is the same moment as device 2303's TimeKey 160847, when the email
						// first reached the group.
						ExpectedInteractionRecord.OfferedToAgentGroup1TimeStamp = "20200318 160847" ;
						ExpectedInteractionRecord.AgentGroup1              = "101" ;
						ExpectedInteractionRecord.AnsweringAgentGroup      = "101" ;
					}
					AssertMock(factValues, ExpectedInteractionRecord, fn);
					AssertFacts(factValues, ExpectedInteractionRecord, "QueueFacts", $"{fn} {qFact.QueueID}");
				}
			}

			var AllDevicesFacts = stats.DeviceFacts;
			// Two top-level entries are expected, each holding device facts keyed by string.
			Assert.AreEqual(AllDevicesFacts.Count, 2, $"{fn} AllDevicesFacts.Count Expected 2 was {AllDevicesFacts.Count} ");
			foreach (var itemByMediaServer in AllDevicesFacts)
			{
				foreach (KeyValuePair<string, DeviceFacts> ItemByDevice in itemByMediaServer.Value)
				{
					DeviceFacts dFact = ItemByDevice.Value;
					factValues.Clear(); factValues = null;
					factValues = dFact.ToDictionary();
					// Device facts carry 67 properties, far more than are set below; the count
					// guards that shape.
					Assert.IsTrue(factValues.Count == 67, $"[{fn}] Device Fact property count has changed [{factValues.Count}]");

					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty   ,$"{fn} dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey       != Guid.Empty   ,$"{fn} dFact.InteractionKey != Guid.Empty");
					// Every device leg must also carry a queue key, linking it to the queue fact.
					Assert.IsTrue(dFact.QueueInteractionKey  != Guid.Empty   ,$"{fn} dFact.QueueInteractionKey != Guid.Empty");

					ExpectedInteractionRecord   = new ExpandoObject();
					ExpectedInteractionRecord.DeviceInteractionKey      = dFact.DeviceInteractionKey;
				    ExpectedInteractionRecord.QueueInteractionKey       = dFact.QueueInteractionKey;
			        ExpectedInteractionRecord.InteractionKey            = dFact.InteractionKey;
			        ExpectedInteractionRecord.DeviceID                  = dFact.DeviceID;
					ExpectedInteractionRecord.NodeID                    = dFact.NodeID;
					ExpectedInteractionRecord.DateKey                   = 20200318;

					// Device 2301 is the second leg, starting at 161200; 161200 plus 8 seconds
					// ringing plus 18 seconds ACD ends at 161226, the interaction's EndTime.
					if (dFact.DeviceID == "2301")
					{
						ExpectedInteractionRecord.DeviceID                  = "2301"      ;
						ExpectedInteractionRecord.ACDCount                  = 1           ;
						ExpectedInteractionRecord.ACDRingingTime            = 8           ;
						ExpectedInteractionRecord.TimeKey                   = 161200      ;
						// The same GlobalCallID is expected on both legs, which is what ties them
						// to one email.
						ExpectedInteractionRecord.GlobalCallID              = "QEo16y"    ;
						ExpectedInteractionRecord.ACDDuration               = 18          ;
						ExpectedInteractionRecord.TimeKey                   = 161200      ;
						ExpectedInteractionRecord.WorkTimerCount            = 1           ;
						ExpectedInteractionRecord.WorkTimerDuration         = 10          ;
						ExpectedInteractionRecord.CompleteTimeStamp         = "20200318 161226" ;
						// Both legs name queue 3304 as the other party.
						ExpectedInteractionRecord.OtherPartyDN              = "3304" ;
					}
					else if (dFact.DeviceID == "2303")
					{
						ExpectedInteractionRecord.DeviceID                  = "2303"      ;
						ExpectedInteractionRecord.ACDCount                  = 1           ;
						ExpectedInteractionRecord.ACDRingingTime            = 4           ;
						ExpectedInteractionRecord.TimeKey                   = 160847      ;
						ExpectedInteractionRecord.GlobalCallID              = "QEo16y"    ;
						ExpectedInteractionRecord.ACDDuration               = 188         ;
						ExpectedInteractionRecord.TimeKey                   = 160847      ;
						ExpectedInteractionRecord.WorkTimerCount            = 1           ;
						ExpectedInteractionRecord.WorkTimerDuration         = 10          ;
						ExpectedInteractionRecord.ACDHoldCount              = 1 ;
						ExpectedInteractionRecord.ACDHoldDuration           = 180 ;
						ExpectedInteractionRecord.CustomerHoldCount         = 1 ;
						ExpectedInteractionRecord.CustomerHoldDuration      = 180 ;
						ExpectedInteractionRecord.CompleteTimeStamp         = "20200318 161159" ;
						ExpectedInteractionRecord.OtherPartyDN              = "3304" ;
						// The requeue is counted on this first leg, the one that gave the email
						// up.
						ExpectedInteractionRecord.ACDRequeueCount           = 1           ;
					}
					AssertMock(factValues, ExpectedInteractionRecord, $"{fn} {dFact.DeviceID}");
					AssertFacts(factValues, ExpectedInteractionRecord, null, $"{fn} {dFact.DeviceID}");
				}

			}

			// The merged set is checked with the same expectations as above, except that
			// GlobalCallID and OtherPartyDN are not set; no count is asserted on it.
			foreach (DeviceFacts dFact in stats.MergedDeviceFacts)
			{
				// factValues still holds the last dictionary from the loop above and is replaced
				// for each merged fact.
				factValues.Clear(); factValues = null;
				factValues = dFact.ToDictionary();
				Assert.IsTrue(factValues.Count == 67, $"[{fn}] Device Fact property count has changed [{factValues.Count}]");
				Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty   ,$"{fn} dFact.DeviceInteractionKey != Guid.Empty");
				Assert.IsTrue(dFact.InteractionKey       != Guid.Empty   ,$"{fn} dFact.InteractionKey != Guid.Empty");
				Assert.IsTrue(dFact.QueueInteractionKey  != Guid.Empty   ,$"{fn} dFact.QueueInteractionKey != Guid.Empty");

				ExpectedInteractionRecord   = new ExpandoObject();
				ExpectedInteractionRecord.DeviceInteractionKey      = dFact.DeviceInteractionKey;
			    ExpectedInteractionRecord.QueueInteractionKey       = dFact.QueueInteractionKey;
			    ExpectedInteractionRecord.InteractionKey            = dFact.InteractionKey;
			    ExpectedInteractionRecord.DeviceID                  = dFact.DeviceID;
				ExpectedInteractionRecord.NodeID                    = dFact.NodeID;
				ExpectedInteractionRecord.DateKey                   = 20200318;

				if (dFact.DeviceID == "2301")
				{
					ExpectedInteractionRecord.DeviceID                  = "2301"      ;
					ExpectedInteractionRecord.ACDCount                  = 1           ;
					ExpectedInteractionRecord.ACDRingingTime            = 8           ;
					ExpectedInteractionRecord.TimeKey                   = 161200      ;
					ExpectedInteractionRecord.ACDDuration               = 18          ;
					ExpectedInteractionRecord.TimeKey                   = 161200      ;
					ExpectedInteractionRecord.WorkTimerCount            = 1           ;
					ExpectedInteractionRecord.WorkTimerDuration         = 10          ;
					ExpectedInteractionRecord.CompleteTimeStamp         = "20200318 161226" ;
				}
				else if (dFact.DeviceID == "2303")
				{
					ExpectedInteractionRecord.DeviceID                  = "2303"      ;
					ExpectedInteractionRecord.ACDCount                  = 1           ;
					ExpectedInteractionRecord.ACDRingingTime            = 4           ;
					ExpectedInteractionRecord.TimeKey                   = 160847      ;
					ExpectedInteractionRecord.ACDDuration               = 188         ;
					ExpectedInteractionRecord.TimeKey                   = 160847      ;
					ExpectedInteractionRecord.WorkTimerCount            = 1           ;
					ExpectedInteractionRecord.WorkTimerDuration         = 10          ;
					ExpectedInteractionRecord.ACDHoldCount              = 1 ;
					ExpectedInteractionRecord.ACDHoldDuration           = 180 ;
					ExpectedInteractionRecord.CustomerHoldCount         = 1 ;
					ExpectedInteractionRecord.CustomerHoldDuration      = 180 ;
					ExpectedInteractionRecord.CompleteTimeStamp         = "20200318 161159" ;
					ExpectedInteractionRecord.ACDRequeueCount           = 1           ;
				}
				AssertMock(factValues, ExpectedInteractionRecord, $"{fn} {dFact.DeviceID}");
				// Unlike the per-server loop, which passes null, this call names the "DeviceFacts"
				// section.
				AssertFacts(factValues, ExpectedInteractionRecord, "DeviceFacts", $"{fn} {dFact.DeviceID}");
			}
		}
	}
}
