/*
 * Builds a small contact-center setup and checks the facts reported for one recorded call. The
 * setup has two agents (2301 and 2303) in one agent group, and that group serves two queues (3306
 * and 3307). The agents, queues and group are added first, then the device manager is loaded, and
 * only then are the agents and queues looked up. The stats are read with GetStats, keyed by this
 * test's method name. Each fact family (interaction, customer, queue, device, merged device and
 * classification) is checked in the same way: it is turned into a dictionary, its property count
 * is asserted, and an ExpandoObject of expected values is passed to AssertMock and AssertFacts.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using BAL.DataAnalysis.UnitTests;
using BAL.DataAnalysis.UnitTests2;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;


namespace BAL.DataAnalysis.UnitTests2
{
	[TestFixture]
	public partial class OpenMediaScenarioTests : MCCScenarioTestsBase
    {


	   [Test]
		public void Agent1Decline_Agent2Answers()
		{
			// One key is shared by AddAgentGroup and both AddAgentGroupToQueue calls, so the same
			// group is attached to both queues.
			var groupKey =  System.Guid.NewGuid();
			//add 2 agents, with start_sessions
			yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
			yf.AddAgent(Global.YoursiteDS, 2303, true, true, "1");

			// The returned queue keys are reused below to attach the agent group to each queue.
			var q1Key = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Lakeside Wiring", "3306");
			var q2Key = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Genenal Inquiries", "3307");
		   //add two agent group with two members

			yf.AddAgentGroup(Global.YoursiteDS, groupKey, "101", "101");

			yf.AddAgentGroupToQueue(Global.YoursiteDS, groupKey, q1Key, 1);
			yf.AddAgentGroupToQueue(Global.YoursiteDS, groupKey, q2Key, 1);

			((DeviceMgr)statsMgr).Load();

			// These lookups only work after Load. Each key is the extension with "001" in front,
			// so 2301 becomes "0012301".
			mAgt1 = (Agent)((DeviceMgr)statsMgr).Agents["0012301"];
			mAgt2 = (Agent)((DeviceMgr)statsMgr).Agents["0012303"];

			mQueue1 = (Queue)((DeviceMgr)statsMgr).Queues["0013306"];
			mQueue2 = (Queue)((DeviceMgr)statsMgr).Queues["0013307"];

			// The method name is passed to GetStats and used in the tag, so renaming this test
			// changes which stats are requested.
			var methodName = MethodBase.GetCurrentMethod().Name;
			var stats = GetStats(TestFolder, methodName);
			var tag = $"CallScenarioCrediting.{methodName}";
		    dynamic args = new System.Dynamic.ExpandoObject();

			// The expected GlobalCallID for both device facts. The classification block repeats
			// the same literal.
			string _iUID = "cfd0014e0a2e485d8ef5f42c8fe8333e";

			var iFact = stats.InteractionFacts;
			// The property count acts as a guard: adding or removing a fact property fails here
			// before any values are compared.
			var d = iFact.ToDictionary(true);
			Assert.IsTrue(d.Count == 6, $"[{tag}] Interaction Fact property count has changed [{d.Count}]");

		    // Key fields are copied from the fact itself, so only the times and numbers listed are
		    // fixed expectations. For example, the call runs from 14:09:50 to 14:11:20, which is
		    // 90 seconds.
		    args.InteractionID = iFact.InteractionID;
		    args.StartTime = "20200324 140950";
		    args.EndTime = "20200324 141120";
		    args.DNIS = "PowersCommision";
		    args.ANI = "HomeOwner1";
		    args.CallerID = "HomeOwner1";
		    AssertMock(d, args, $"{tag} InteractionFacts");
		    AssertFacts(d, args, "InteractionFacts", $"{tag} InteractionFacts");

			var cFact = stats.CustomerFacts;
			d = cFact.ToDictionary();
			Assert.IsTrue(d.Count == 13, $"[{tag}] Customer Fact property count has changed [{d.Count}]");

		    args = new ExpandoObject();
		    args.InteractionKey = cFact.InteractionKey;
		    args.CallerNumber = "HomeOwner1";
		    args.IsInternal = false;
		    args.HoldCount = 0;
		    args.HoldDuration = 0;
		    args.OfferedTimeStamp = "20200324 140950";
		    // The call is answered 23 seconds after it is offered and completes 67 seconds after
		    // it is answered.
		    args.AnsweredTimeStamp = "20200324 141013";
		    args.CompletedTimeStamp = "20200324 141120";
		    args.DateKey = 20200324;
		    args.TimeKey = 140950;
		    AssertMock(d, args, $"{tag} CustomerFact");
		    AssertFacts(d, args, "CustomerFacts", $"{tag} CustomerFact");

			var qs = stats.QueueFacts;
			// Only queue 3306 may report a fact, even though the group is also attached to 3307.
			Assert.AreEqual(qs.Count, 1,	      $"{tag} AllQueueFacts.Count Expected 1 Was {qs.Count}");
			Assert.IsTrue(qs.ContainsKey("3306"), $"{tag} AllQueueFacts Expected key 3306 not found.");
			Assert.AreEqual(qs["3306"].Values.Count, 1, $"{tag} AllQueueFacts[3306].Values.Count Expected 1 was {qs["3306"].Values.Count}");

			foreach (var q in qs)
			{
				foreach (var dq in q.Value)
				{
					var qFact = dq.Value;
					d = qFact.ToDictionary();
					Assert.IsTrue(d.Count == 36, $"{tag} QueueFacts property count has changed to {d.Count}");

					Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{tag} qFact.QueueInteractionKey != Guid.Empty");
					Assert.IsTrue(qFact.InteractionKey != Guid.Empty,      $"{tag} qFact.InteractionKey != Guid.Empty");

				    args = new ExpandoObject();
				    args.InteractionKey = iFact.InteractionID;
				    args.QueueInteractionKey = qFact.QueueInteractionKey;
				    args.QueueID = qFact.QueueID;
				    args.NodeID = qFact.NodeID;
				    args.DateKey = 20200324;
					// Only a 3306 fact gets answer and timing expectations. Any other queue would
					// be checked only on its keys, node and date.
					if (qFact.QueueID == "3306")
					{
					    args.QueueID = "3306";
					    args.AnswerCount = 1;
					    // RequeueCount 1 lines up with the decline recorded for device 2301
					    // further down.
					    args.RequeueCount = 1;
					    // 23 comes from the answer time minus the offer time: 141013 − 140950.
					    args.TimeToAnswer = 23;
					    args.TimeKey = 140950;
					    args.AnsweringAgentGroup = 101;
					    args.AgentGroup1 = 101;
					    // The group is offered the call one second after the interaction starts,
					    // at the same time as 2301's TimeKey.
					    args.OfferedToAgentGroup1TimeStamp = "20200324 140951";
					}

				    AssertMock(d, args, tag);
				    AssertFacts(d, args, "QueueFacts", $"{tag} {qFact.QueueID}");
				}
			}

			var devm = stats.DeviceFacts;
			Assert.AreEqual(devm.Count, 2, $"{tag} AllDevicesFacts.Count Expected 1 was {devm.Count} ");
			Assert.IsTrue(devm.ContainsKey("2303"),    $"{tag} AllDevicesFacts.ContainsKey(2303) does not exists ");
			Assert.AreEqual(devm["2303"].Values.Count, 1, $"{tag} AllDevicesFacts[2303].Values.Count expected 1 was {devm["2303"].Values.Count}");

			Assert.IsTrue(devm.ContainsKey("2301"), $"{tag} AllDevicesFacts.ContainsKey(2301) does not exists ");
			Assert.AreEqual(devm["2301"].Values.Count, 1, $"{tag} AllDevicesFacts[2301].Values.Count expected 1 was {devm["2301"].Values.Count}");

			foreach (var dev in devm)
			{
				foreach (var devFact in dev.Value)
				{
					// On the first pass d still holds the last queue fact dictionary. It is
					// cleared and then rebound to this device's dictionary.
					d.Clear();
					d = null;
					d = devFact.Value.ToDictionary();
					Assert.IsTrue(d.Count == 67, $"[{tag}] Device Fact property count has changed [{d.Count}]");

					var dFact = devFact.Value;
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{tag} dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty,      $"{tag} dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{tag} dFact.QueueInteractionKey != Guid.Empty");


				    args = new ExpandoObject();
				    args.DeviceInteractionKey = dFact.DeviceInteractionKey;
				    args.QueueInteractionKey = dFact.QueueInteractionKey;
				    args.InteractionKey = dFact.InteractionKey;

					if (dFact.DeviceID == "2303")
					{
					    args.DeviceID = "2303";
					    args.NodeID = "1";
					    args.GlobalCallID = _iUID;
					    args.DateKey = 20200324;
					    // Agent 2303 is offered the call at 14:10:02 and rings until 14:10:13,
					    // which gives the 11 seconds of ACDRingingTime.
					    args.TimeKey = 141002;
					    args.ACDCount = 1;
					    // 67 seconds is the time from answer to completion: 14:10:13 to 14:11:20.
					    args.ACDDuration = 67;
					    args.ACDRingingTime = 11;
					    args.CompleteTimeStamp = "20200324 141120";
					    // The other party is the queue the call came through, not the caller.
					    args.OtherPartyDN = "3306";
					}
					else if (dFact.DeviceID == "2301")
					{
					    args.DeviceID = "2301";
					    args.NodeID = "1";
					    args.GlobalCallID = _iUID;
					    args.DateKey = 20200324;
					    // Agent 2301 is offered the call first, declines it, and has no ACD
					    // answer.
					    args.TimeKey = 140951;
					    args.ACDCount = 0;
					    args.ACDRequeueCount = 1;
					    args.ACDDeclineCount = 1;
					    // 11 seconds from 2301's offer at 140951 to the re-offer to 2303 at
					    // 141002.
					    args.ACDRequeueTime = 11;
					}

				    AssertMock(d, args, $"{tag} {dFact.DeviceID}");
				    // The category argument is null here, while the merged device facts below pass
				    // "DeviceFacts".
				    AssertFacts(d, args, null, $"{tag} {dFact.DeviceID}");
				}
			}

			// The merged facts are expected to match the per-device facts, except that
			// GlobalCallID and OtherPartyDN are not asserted.
			foreach (var mDevice in stats.MergedDeviceFacts)
			{
				d.Clear();
				d = null;
				d = mDevice.ToDictionary();
				Assert.IsTrue(d.Count == 67, $"[{tag}] Device Fact property count has changed [{d.Count}]");

				var dFact = mDevice;
				Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{tag} dFact.DeviceInteractionKey != Guid.Empty");
				Assert.IsTrue(dFact.InteractionKey != Guid.Empty,      $"{tag} dFact.InteractionKey != Guid.Empty");
				Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{tag} dFact.QueueInteractionKey != Guid.Empty");


			    args = new ExpandoObject();
			    args.DeviceInteractionKey = dFact.DeviceInteractionKey;
			    args.QueueInteractionKey = dFact.QueueInteractionKey;
			    args.InteractionKey = dFact.InteractionKey;

				if (dFact.DeviceID == "2303")
				{
				    args.DeviceID = "2303";
				    args.NodeID = "1";
				    args.DateKey = 20200324;
				    args.TimeKey = 141002;
				    args.ACDCount = 1;
				    args.ACDDuration = 67;
				    args.ACDRingingTime = 11;
				    args.CompleteTimeStamp = "20200324 141120";
				}
				else if (dFact.DeviceID == "2301")
				{
				    args.DeviceID = "2301";
				    args.NodeID = "1";
				    args.DateKey = 20200324;
				    args.TimeKey = 140951;
				    args.ACDCount = 0;
				    args.ACDRequeueCount = 1;
				    args.ACDDeclineCount = 1;
				    args.ACDRequeueTime = 11;
				}

			    AssertMock(d, args, $"{tag} {dFact.DeviceID}");
			    AssertFacts(d, args, "DeviceFacts", $"{tag} {dFact.DeviceID}");
			}

			var cat = stats.ClassificationFacts;
			// Exactly one account code is expected for this call.
			Assert.AreEqual(cat.Count, 1, $"{tag} AllClassificationFacts.Count Expected 1 was {cat.Count} ");

			foreach (var codex in cat)
			{
				d.Clear();
				d = null;
				d = codex.ToDictionary();
				Assert.IsTrue(d.Count == 11, $"[{tag}] Classification Fact property count has changed [{d.Count}]");

				Assert.IsTrue(codex.ClassificationID != Guid.Empty, $"{tag} codes.ClassificationID != Guid.Empty");
				Assert.IsTrue(codex.InteractionKey != Guid.Empty,  $"{tag} codes.InteractionKey!= Guid.Empty");

			    args = new ExpandoObject();
			    args.ClassificationID = codex.ClassificationID;
			    args.InteractionKey = codex.InteractionKey;
			    args.AccountCode = "11";
			    // The code is entered at 14:10:37, while 2303 holds the answered call (14:10:13 to
			    // 14:11:20), and the fact is credited to 2303 and queue 3306.
			    args.CodeEnteredTimeStamp = "20200324 141037";
			    args.DateKey = 20200324;
			    args.DeviceID = "2303";
			    args.DeviceNodeID = "1";
			    args.QueueID = "3306";
			    args.QueueNodeID = "1";
			    args.TimeKey = 141037;
			    args.GlobalCallID = "cfd0014e0a2e485d8ef5f42c8fe8333e";
			    AssertMock(d, args, $"{tag} {codex.AccountCode}");
			    AssertFacts(d, args, "ClassificationFacts", $"{tag} {codex.AccountCode}");
			}
		}

    }
}
