/*
 * Builds a scenario with two agents (2301, 2303) and two queues (3306, 3307) that share one agent
 * group, loads the device manager, and fetches the stats stored for this test's name. It then
 * checks the interaction, customer, queue, device and merged device facts in turn. Each section
 * turns a fact into a property dictionary, checks the property count, builds an ExpandoObject of
 * expected values, and passes both to AssertMock and AssertFacts. The agent and queue fields set
 * here hold state shared across the partial class.
 */
#pragma warning disable IDE0052 // Remove unread private members
using NUnit.Framework;
using System;
using System.Reflection;
using Devices = jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

namespace BAL.DataAnalysis.UnitTests2
{
	public partial class OpenMediaScenarioTests : MCCScenarioTestsBase
	{
		[Test]
		public void Pick_SupervisorTransferToEmployee()
		{
			// A fresh key is used so the group created at 25 can be linked to both queues at 27
			// and 28.
			Guid agentGroupOneKey = Guid.NewGuid();

			yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
			yf.AddAgent(Global.YoursiteDS, 2303, true, true, "1");

			// The returned queue keys are kept because the agent group links to queues by key, not
			// by number.
			Guid queueThreeThreeZeroSixKey = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Lakeside Wiring", "3306");
			Guid queueThreeThreeZeroSevenKey = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Genenal Inquiries", "3307");

			yf.AddAgentGroup(Global.YoursiteDS, agentGroupOneKey, "101", "101");

			yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupOneKey, queueThreeThreeZeroSixKey, 1);
			yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupOneKey, queueThreeThreeZeroSevenKey, 1);

			((Devices.DeviceMgr)this.statsMgr).Load();

			// These lookups must come after Load, which fills Agents and Queues; the configured
			// extensions appear here with a "001" prefix.
			this.mAgt1 = ((Devices.DeviceMgr)this.statsMgr).Agents["0012301"];
			this.mAgt2 = ((Devices.DeviceMgr)this.statsMgr).Agents["0012303"];
			this.mQueue1 = ((Devices.DeviceMgr)this.statsMgr).Queues["0013306"];
			this.mQueue2 = ((Devices.DeviceMgr)this.statsMgr).Queues["0013307"];

			// The current method's name selects this scenario's stats through GetStats and also
			// prefixes every assertion message via testName.
			string methodName = MethodBase.GetCurrentMethod().Name;
			jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts.MultiMediaStats stats = GetStats(TestFolder, methodName);
			string testName = string.Format("CallScenarioCrediting.{0}", methodName);
			// An ExpandoObject lets each section set only the properties it expects; a new one is
			// created per section so no values carry over.
			dynamic dynMock = new System.Dynamic.ExpandoObject();
			// The expected global call ID is checked only in the per-device pass, not in the
			// merged pass.
			string agentOneGlobalCallIDOne = "6e342dfed5cc4f5cabc121d2d42deb7e";

			var interactions = stats.InteractionFacts;

			var itemDictionary = interactions.ToDictionary(true);
			// A fixed count makes the test fail when a property is added to or removed from the
			// fact, so the mock can be updated.
			Assert.IsTrue(itemDictionary.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", testName, itemDictionary.Count));

			// InteractionID is copied from the actual fact, so it is not really tested here; the
			// times span 152038 to 152130, which is 52 seconds.
			dynMock.InteractionID = interactions.InteractionID;
			dynMock.StartTime = "20200323 152038";
			dynMock.EndTime = "20200323 152130";
			dynMock.DNIS = "PowersCommision";
			dynMock.ANI = "HomeOwner1";
			dynMock.CallerID = "HomeOwner1";
			AssertMock(itemDictionary, dynMock, string.Format("{0} InteractionFacts", testName));
			AssertFacts(itemDictionary, dynMock, "InteractionFacts", string.Format("{0} InteractionFacts", testName));

			// Customer
			var customer = stats.CustomerFacts;
			itemDictionary = customer.ToDictionary();
			Assert.IsTrue(itemDictionary.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", testName, itemDictionary.Count));

			dynMock = new System.Dynamic.ExpandoObject();
			dynMock.InteractionKey = customer.InteractionKey;
			dynMock.CallerNumber = "HomeOwner1";
			dynMock.IsInternal = false;
			dynMock.HoldCount = 0;
			dynMock.HoldDuration = 0;
			dynMock.OfferedTimeStamp = "20200323 152038";
			// Answered minus offered is 152103 - 152038 = 25 seconds, the same TimeToAnswer
			// expected for queue 3306 below.
			dynMock.AnsweredTimeStamp = "20200323 152103";
			dynMock.CompletedTimeStamp = "20200323 152130";
			// DateKey and TimeKey are the date and time parts of OfferedTimeStamp.
			dynMock.DateKey = 20200323;
			dynMock.TimeKey = 152038;
			AssertMock(itemDictionary, dynMock, string.Format("{0} CustomerFact", testName));

			AssertFacts(itemDictionary, dynMock, "CustomerFacts", string.Format("{0} CustomerFact", testName));

			var queueDict = stats.QueueFacts;
			// Only queue 3306 should produce a fact, even though 3307 is also configured and
			// served by the same group.
			Assert.AreEqual(queueDict.Count, 1, string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", testName, queueDict.Count));

			Assert.IsTrue(queueDict.ContainsKey("3306"), string.Format("{0} AllQueueFacts Expected key 3306 not found.", testName));
			Assert.AreEqual(queueDict["3306"].Values.Count, 1, string.Format("{0} AllQueueFacts[3306].Values.Count Expected 1 was {1}", testName, queueDict["3306"].Values.Count));
			// The outer dictionary is keyed by queue number, and each inner dictionary holds that
			// queue's QueueFacts.
			foreach (var qqDict in queueDict.Values)
			{
				foreach (var qKVP in qqDict)
				{
					QueueFacts qFact = qKVP.Value;
					itemDictionary = qFact.ToDictionary();
					Assert.IsTrue(itemDictionary.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}", testName, itemDictionary.Count));
					Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", testName));
					Assert.IsTrue(qFact.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", testName));

					dynMock = new System.Dynamic.ExpandoObject();
					// Every queue fact must carry the interaction's ID as its InteractionKey,
					// which ties it to the interaction checked above.
					dynMock.InteractionKey = interactions.InteractionID;
					dynMock.QueueInteractionKey = qFact.QueueInteractionKey;
					dynMock.QueueID = qFact.QueueID;
					dynMock.NodeID = qFact.NodeID;
					dynMock.DateKey = 20200323;

					// For any queue other than 3306, only the copied keys and DateKey are
					// expected.
					if (qFact.QueueID == "3306")
					{
						dynMock.QueueID = "3306";
						dynMock.AnswerCount = 1;
						dynMock.TimeToAnswer = 25;
						dynMock.TimeKey = 152038;
						dynMock.AnsweringAgentGroup = 101;
						dynMock.AgentGroup1 = 101;
						// The offer to group 101 at 152058 is 20 seconds after queue entry, and
						// the answer follows at 152103.
						dynMock.OfferedToAgentGroup1TimeStamp = "20200323 152058";
					}
					AssertMock(itemDictionary, dynMock, testName);

					AssertFacts(itemDictionary, dynMock, "QueueFacts", string.Format("{0} {1}", testName, qFact.QueueID));

				}
			}
			var deviceDict = stats.DeviceFacts;
			// Only agent 2301 should have a device fact; agent 2303 is configured but gets none.
			Assert.AreEqual(deviceDict.Count, 1, string.Format("{0} AllDevicesFacts.Count Expected 1 was {1} ", testName, deviceDict.Count));
			Assert.IsTrue(deviceDict.ContainsKey("2301"), string.Format("{0} AllDevicesFacts.ContainsKey(2301) does not exists ", testName));
			Assert.AreEqual(deviceDict["2301"].Values.Count, 1, string.Format("{0} AllDevicesFacts[2301].Values.Count expected 1 was {1}", testName, deviceDict["2301"].Values.Count));


			foreach (var qqDict in deviceDict.Values)
			{
				foreach (var dKvp in qqDict)
				{

					var dFact = dKvp.Value;
					itemDictionary.Clear();
					itemDictionary = null;

					itemDictionary = dFact.ToDictionary();
					Assert.IsTrue(itemDictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, itemDictionary.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", testName));
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", testName));
					// A device fact must link to both the interaction and the queue interaction,
					// so neither key may be empty.
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", testName));

					dynMock = new System.Dynamic.ExpandoObject();
					dynMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
					dynMock.QueueInteractionKey = dFact.QueueInteractionKey;
					dynMock.InteractionKey = dFact.InteractionKey;
					if (dFact.DeviceID == "2301")
					{
						dynMock.DeviceID = "2301";
						dynMock.NodeID = "1";
						dynMock.GlobalCallID = agentOneGlobalCallIDOne;
						dynMock.DateKey = 20200323;
						// The timing works out as 152058 plus 5 seconds of ringing, giving an
						// answer at 152103, then 27 seconds of ACD time to completion at 152130.
						dynMock.TimeKey = 152058;
						dynMock.ACDCount = 1;
						dynMock.ACDDuration = 27;
						dynMock.ACDRingingTime = 5;
						dynMock.CompleteTimeStamp = "20200323 152130";
						// The other party is the queue number the call came through.
						dynMock.OtherPartyDN = "3306";
						dynMock.Picked = 1;
					}

					AssertMock(itemDictionary, dynMock, string.Format("{0} {1}", testName, dFact.DeviceID));
					// Here the section argument is null, while the merged pass below passes
					// "DeviceFacts".
					AssertFacts(itemDictionary, dynMock, null, string.Format("{0} {1}", testName, dFact.DeviceID));
				}

			}

			// Merged device facts use the same 67-property shape, but the mock leaves out
			// GlobalCallID and OtherPartyDN, so those are not compared in this pass.
			foreach (var df in stats.MergedDeviceFacts)
			{
				itemDictionary.Clear();
				itemDictionary = null;

				itemDictionary = df.ToDictionary();
				Assert.IsTrue(itemDictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, itemDictionary.Count));
				Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", testName));
				Assert.IsTrue(df.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", testName));
				Assert.IsTrue(df.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", testName));

				dynMock = new System.Dynamic.ExpandoObject();
				dynMock.DeviceInteractionKey = df.DeviceInteractionKey;
				dynMock.QueueInteractionKey = df.QueueInteractionKey;
				dynMock.InteractionKey = df.InteractionKey;
				// Merged facts for any device other than 2301 are checked only on the three copied
				// keys.
				if (df.DeviceID == "2301")
				{
					dynMock.DeviceID = "2301";
					dynMock.NodeID = "1";
					dynMock.DateKey = 20200323;
					dynMock.TimeKey = 152058;
					dynMock.ACDCount = 1;
					dynMock.ACDDuration = 27;
					dynMock.ACDRingingTime = 5;
					dynMock.CompleteTimeStamp = "20200323 152130";
					dynMock.Picked = 1;
				}

				AssertMock(itemDictionary, dynMock, string.Format("{0} {1}", testName, df.DeviceID));
				AssertFacts(itemDictionary, dynMock, "DeviceFacts", string.Format("{0} {1}", testName, df.DeviceID));
			}
		}
	}

}
#pragma warning restore IDE0052 // Remove unread private members
