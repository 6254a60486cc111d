/*
 * A unit test for one call scenario: it adds an extension, agent and queue to the site
 * configuration, loads the stats manager, then takes the stats for this test and checks each fact
 * family in turn (interaction, customer, queue, device, classification and merged device). Each
 * check turns a fact into a name/value dictionary, asserts the property count as a guard against
 * schema changes, and builds an ExpandoObject of expected values. That object is handed to
 * AssertMock and AssertFacts with a label made from the test name. Most expected objects are then
 * stored in mCallBible.Facts under the family name.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.Common;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
	partial class ElderixStatsCreditingTestQtoT:ElderixStatsCreditingParent
	{
		#region CallScenarioCrediting Q1-Q10
		/// <summary>
		/// Expected values below are tied to the timeline in the Q1A1 region comment, so changing a
		/// time there means changing the matching stamps, keys and durations here.
		/// </summary>
		[Test]
		public void Q1A1_ClassCode1_DuringWT()
		{
			/*=============================================================================
			 * ARRANGE STUFF
			 ===============================================================================*/
			#region Q1A1
			/*  Utilising filtered Answering DN flag for Agent Groups (FLT_AGENT_ANS_GROUPS)
             *
             *  Start Handling Queue = P170@M1
             *
             *  at 08:28:54    >> A1: Queue: P170-Filtered on UNAVAIL (1216)
             *					  P170-Filtered on FilterCall[1612]
             *  at 08:28:55    >> A1: Queue: P170-Transferred to queue
             *					  L405-Transferred to queue
             *					  P170-Transferred from 0 @ (P170)
             *					  P170-Filtered off (1216)
             *					  DEV: 3302 -> Joined -> 5167214 (P170)[Transfered]
             *	at 08:28:55     >> D3302 TRANSFER
             *                    
             *  at 08:28:57    >> A1: Queue: L405-WT
             *	at 08:29:03    >> A1: Queue: L405-WT
             *  at 08:29:04    >> A1: Queue: L405-Transfer to Agent 1, 1: 3302 -> Joined -> 5167214(L405)[ACD]
             *                    
             *  at 08:29:04    >> D3302: ACD(71) >> L405-Work (21)
             *                
             *  at 08:29:55    >> A1: Queue: L405-Complete
             *  at 08:30:12    >> A1: Queue: L405-Release
             *
             *	at 08:30:12    >> A1: Hangup (25)
             *  at 08:30:12    >> D3302: Hangup (25)
             *  at 08:30:12    >> D3302: Code-->(CD13 Multi Site transfer complete)
			*/
			#endregion
			/*=============================================================================
			* YOURSITE DS
			===============================================================================*/
			yf.AddExtn(Global.YoursiteDS, "2", "2303");
			// Agent 2303 matches extension 2303 added on the line above and is the DeviceID
			// expected in the device, classification and merged device facts.
			yf.AddAgent(Global.YoursiteDS, 2303, a_bASCG: true, a_bASC: true);
			// Queue "3302" is the QueueID checked in the queue and classification facts and the
			// DNIS expected in the interaction fact.
			yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P170", "3302");
			// Runs after the extension, agent and queue entries above are added and before any
			// stats are read.
			statsMgr.Load();
			/*=============================================================================
			* ASSERTS
			===============================================================================*/
			string mTestName = MethodBase.GetCurrentMethod().Name;
			// The method name found by reflection selects the stats and also builds every message
			// prefix, so renaming the test changes both.
			var sf = GetStats(mTestName);

			// These checks stop the test with a clear message before later steps dereference sf.
			Assert.NotNull(sf, "Stats is NULL");
			Assert.NotNull(sf.DeviceMgr, "DeviceMgr is NULL");

			// For example, this gives "CallScenarioCrediting.Q1A1_ClassCode1_DuringWT", which
			// starts every assertion label below.
			var mPrefix = string.Format("CallScenarioCrediting.{0}",mTestName);

			// INTERACTION FACT
			var iFact = sf.InteractionFacts;
            // Only the interaction fact is read with database property names; the other families
            // use the default ToDictionary.
            var mDict = iFact.ToDictionary(useDBPropertyName: true);
			// Six properties exist and all six are set in the expected object below, so here every
			// property is compared, unlike the other families, where only a subset is set.
			Assert.IsTrue(mDict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]",mPrefix, mDict.Count));
			dynamic parms = new ExpandoObject();
			// The ID is copied from the fact itself, so its comparison always matches; only the
			// other five values test the crediting.
			parms.InteractionID = 			iFact.InteractionID;
			parms.ANI = 					"6135555054";
			parms.DNIS = 					"3302";
			// Stamps are "yyyyMMdd HHmmss" strings; StartTime 08:28:54 is the first queue event in
			// the timeline and EndTime is 08:30:11.
			parms.StartTime = 				"20200304 082854";
			parms.EndTime = 				"20200304 083011";
			parms.CallerID = 				"K.External";
            AssertMock(mDict, parms, string.Format("{0} InteractionFact", mPrefix));
			AssertFacts(mDict, parms, string.Format("{0} InteractionFact", mPrefix));

			// The expected object, not the dictionary, is stored; parms is later pointed at a new
			// ExpandoObject instead of being changed, so this stored entry keeps its values.
			mCallBible.Facts.Add("InteractionFacts", parms);
			iFact = null;
			mDict.Clear();
			mDict = null;


			// CUSTOMER FACT
			var cFact = sf.CustomerFacts;
			mDict = cFact.ToDictionary();
			// Because InteractionKey is copied into the expected values below, this non-empty
			// check is the only real test of the key.
			Assert.IsTrue(cFact.InteractionKey != System.Guid.Empty, "cFact.InteractionKey != Guid.Empty");
			// Thirteen properties exist but only ten expected values are set.
			Assert.IsTrue(mDict.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]",mPrefix, mDict.Count));
			parms = new ExpandoObject();
			parms.InteractionKey = 			cFact.InteractionKey;
			parms.CallerNumber = 			"6135555054";
			parms.OtherPartyDN = 			"2303";
			parms.IsInternal = 				false;
			parms.GlobalCallID = 			"3B45F580D65B00E77F63";
			parms.OfferedTimeStamp = 		"20200304 082854";
			// Answered at 08:29:00, six seconds after the 08:28:54 offer; that gap equals the
			// TimeToAnswer of 6 expected in the queue fact.
			parms.AnsweredTimeStamp = 		"20200304 082900";
			parms.CompletedTimeStamp = 		"20200304 083011";
			parms.DateKey = 				20200304;
			// C# has no octal literals, so 082854 is the decimal 82854, the HHmmss of the offered
			// stamp without its leading zero.
			parms.TimeKey = 				082854;
			AssertMock(mDict, parms, string.Format("{0} CustomerFact", mPrefix));
			AssertFacts(mDict, parms, string.Format("{0} CustomerFact", mPrefix));

			mCallBible.Facts.Add("CustomerFacts", parms);
			cFact = null;
			mDict.Clear();
			mDict = null;


			// QUEUE FACT
			var qFactParent = sf.QueueFacts;
			// Exactly one queue, keyed by "3302", holding one entry, so the loops below should
			// reach the assertions once.
			Assert.AreEqual(qFactParent.Count, 1, "AllQueueFacts.Count");
			Assert.IsTrue(qFactParent.ContainsKey("3302"), "AllQueueFacts.ContainsKey(3302)");
			Assert.AreEqual(qFactParent["3302"].Values.Count, 1, "AllQueueFacts[3302].Values.Count");
			foreach (var futilDict in qFactParent)
			{
				if (futilDict.Key == "3302")
				{
					// The Value of each entry in the inner collection is a queue fact.
					foreach (var outerArray in futilDict.Value)
					{
						var qFact = outerArray.Value;
						mDict = qFact.ToDictionary();
						Assert.IsTrue(mDict.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]",mPrefix, mDict.Count));
						Assert.IsTrue(qFact.QueueInteractionKey != System.Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
						Assert.IsTrue(qFact.InteractionKey != System.Guid.Empty, "qFact.InteractionKey != Guid.Empty");
						parms = new ExpandoObject();
						parms.QueueInteractionKey = 		qFact.QueueInteractionKey;
						parms.InteractionKey =				qFact.InteractionKey;
						parms.NodeID = 						"1";
						parms.QueueID = 					"3302";
						// Six seconds, matching offered 08:28:54 to answered 08:29:00 in the
						// customer fact.
						parms.TimeToAnswer = 				6;
						parms.AnswerCount = 				1;
						// The answering group and the first offered group are both "303", offered
						// at 08:28:55, the transfer time in the timeline.
						parms.AnsweringAgentGroup = 		"303";
						parms.AgentGroup1 = 				"303";
						parms.OfferedToAgentGroup1TimeStamp = "20200304 082855";
						parms.DateKey = 					20200304;
						parms.TimeKey = 					082854;
						AssertMock(mDict, parms, string.Format("{0} QueueFact", mPrefix));
						AssertFacts(mDict, parms, string.Format("{0} QueueFact", mPrefix));

						mCallBible.Facts.Add("QueueFacts", parms);
						mDict.Clear();
						mDict = null;
					}
				}
			}

			// DEVICE FACT
			var dFactParent = sf.DeviceFacts;
			// One device, "2303", with one leg; ElementAt(0) below takes that single leg.
			Assert.AreEqual(dFactParent.Count, 1, "AllDevicesFacts.Count");
			Assert.IsTrue(dFactParent.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
			Assert.AreEqual(dFactParent["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");
			foreach (var futilDict in dFactParent)
			{
				if (futilDict.Key == "2303")
				{
					var dFact = futilDict.Value.ElementAt(0).Value;
					mDict = dFact.ToDictionary();
					Assert.IsTrue(mDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]",mPrefix, mDict.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != System.Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != System.Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					// The device fact must link to both the interaction and the queue interaction,
					// so all three keys are checked as non-empty.
					Assert.IsTrue(dFact.QueueInteractionKey != System.Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
					parms = new ExpandoObject();
					parms.DeviceInteractionKey = 			dFact.DeviceInteractionKey;
					parms.InteractionKey = 					dFact.InteractionKey;
					parms.QueueInteractionKey = 			dFact.QueueInteractionKey;
					parms.OtherPartyDN = 					"6135555054";
					parms.GlobalCallID = 					"3B45F580D65B00E77F63";
					// The device is on node "2" while the queue fact expects node "1".
					parms.NodeID = 							"2";
					parms.DeviceID = 						"2303";
					parms.ACDRingingTime = 					5;
					parms.ACDCount = 						1;
					// The ACD and work durations of 71 and 21 are the values shown beside the
					// D3302 ACD and Work events in the timeline.
					parms.ACDDuration = 					71;
					parms.WorkTimerCount = 					1;
					parms.WorkTimerDuration = 				21;
					parms.HangupTimeStamp = 				"20200304 083011";
					parms.CompleteTimeStamp = 				"20200304 083011";
					parms.DateKey = 						20200304;
					// TimeKey 082855 follows the device leg joining at 08:28:55, one second after
					// the interaction start.
					parms.TimeKey = 						082855;
					AssertMock(mDict, parms, string.Format("{0} DeviceFact Legs", mPrefix));
					AssertFacts(mDict, parms, string.Format("{0} DeviceFact Legs", mPrefix));

					// This per-leg device fact is not stored in mCallBible; only the merged device
					// fact below is stored, under "DeviceFacts".
					mDict.Clear();
					mDict = null;
				}
			}

			// CLASSIFICATION FACT
			var cFacts = sf.ClassificationFacts;
			// The single classification comes from the code entered on the device (CD13 in the
			// timeline), whose AccountCode "13" is expected below.
			Assert.AreEqual(cFacts.Count, 1, string.Format("{0} AllClassificationFacts.Count Expected 1 was {1} ",mPrefix, cFacts.Count));
			var clsFacts = cFacts.ElementAt(0);
			Assert.IsTrue(clsFacts.InteractionKey != System.Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
			Assert.IsTrue(clsFacts.ClassificationID != System.Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
			mDict = clsFacts.ToDictionary();
			Assert.IsTrue(mDict.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]",mPrefix, mDict.Count));
			parms = new ExpandoObject();

			parms.InteractionKey = 			clsFacts.InteractionKey;
			parms.ClassificationID = 		clsFacts.ClassificationID;
			parms.AccountCode = 			"13";
			parms.DeviceID = 				"2303";
			parms.DeviceNodeID = 			"2";
			parms.QueueID = 				"3302";
			parms.QueueNodeID = 			"1";
			// The code-entered stamp 08:30:20 is later than the 08:30:11 hangup and completion
			// stamps.
			parms.CodeEnteredTimeStamp = 	"20200304 083020";
			parms.DateKey = 				20200304;
			parms.TimeKey = 				083020;
			parms.GlobalCallID = 			"3B45F580D65B00E77F63";

			AssertMock(mDict, parms, string.Format("{0} ClassificationFact", mPrefix));
			AssertFacts(mDict, parms, string.Format("{0} ClassificationFact", mPrefix));

			mCallBible.Facts.Add("ClassificationFacts", parms);
			mDict.Clear();
			mDict = null;

			// MERGED DEVICE FACT
			var mdFacts = sf.MergedDeviceFacts;
			// Find confirms the 2303 entry exists before the loop, so a missing device fails here
			// rather than silently skipping the loop.
			Assert.AreEqual(mdFacts.Count, 1, "MergedDevicesFacts.Count");
			Assert.IsNotNull(mdFacts.Find(item => item.DeviceID == "2303"));
			foreach (var dFact in mdFacts)
			{
				if (dFact.DeviceID == "2303")
				{

					mDict = dFact.ToDictionary();
					Assert.IsTrue(mDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]",mPrefix, mDict.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != System.Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != System.Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != System.Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
					parms = new ExpandoObject();
					// The expected values repeat those of the per-leg device fact, so for this
					// single-leg call merging must leave every checked value unchanged.
					parms.DeviceInteractionKey = 			dFact.DeviceInteractionKey;
					parms.InteractionKey = 					dFact.InteractionKey;
					parms.QueueInteractionKey = 			dFact.QueueInteractionKey;
					parms.OtherPartyDN = 					"6135555054";
					parms.GlobalCallID = 					"3B45F580D65B00E77F63";
					parms.NodeID = 							"2";
					parms.DeviceID = 						"2303";
					parms.ACDRingingTime = 					5;
					parms.ACDCount = 						1;
					parms.ACDDuration = 					71;
					parms.WorkTimerCount = 					1;
					parms.WorkTimerDuration = 				21;
					parms.HangupTimeStamp = 				"20200304 083011";
					parms.CompleteTimeStamp = 				"20200304 083011";
					parms.DateKey = 						20200304;
					parms.TimeKey = 						082855;
					AssertMock(mDict, parms, string.Format("{0} Merged DeviceFact", mPrefix));
					AssertFacts(mDict, parms, string.Format("{0} Merged DeviceFact", mPrefix));

					// Stored under "DeviceFacts", the key the per-leg device check above does not
					// use.
					mCallBible.Facts.Add("DeviceFacts", parms);
					mDict.Clear();
					mDict = null;
				}
			}
		}
		#endregion
		
	}
}
