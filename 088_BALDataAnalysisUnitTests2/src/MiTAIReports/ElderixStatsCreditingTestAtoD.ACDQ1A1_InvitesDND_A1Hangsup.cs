/*
 * Checks the statistics produced for a call scenario in which an agent invites a DND extension
 * into a conference and then hangs up. It first builds the test's devices: an extension and agent
 * on node "8" and a queue "5501" on media server "6". It then calls statsMgr.Load() and fetches
 * the stats recorded under the test's own method name. Next it walks the interaction, customer,
 * queue, per-leg device and merged device facts in turn. For each it asserts the property count,
 * builds an ExpandoObject of expected values and passes it to AssertMock and AssertFacts. Several
 * of those expectation objects are also recorded in mCallBible.Facts.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using Devices=jaltaRen.BAL.DataAnalysis.Devices;
using static jaltaRen.BAL.ExtensionTypes;
using MiTAIFacts = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
	{
                /// <summary>
                /// Agent X invites their DND extension to a conference and then hangup.  
                /// Â· MiTAI Call Stats, MiTAI Event Stats and Device Stats should show that a transfer out has occurred for Agent X. 
                /// Â· On the Agent DND extension, MiTAI Call Stats, MiTAI Event Stats and Device Stats should show the call to have a transfer in.
                /// </summary>
                [Test()]
		public void ACDQ1A1_InvitesDND_A1Hangsup()
		{
			// Node "8" and extension "2501" here match the NodeID and DeviceID expected in every
			// DeviceFacts check below, so changing them means changing those expectations too.
			yf.AddExtn(Devices.Global.YoursiteDS, "8", "2501", xtAgent);
			yf.AddAgent(Devices.Global.YoursiteDS, 2501, true, true, "8");
			// Queue "5501" on media server "6" is the source of the QueueFacts key "5501", QueueID
			// 5501 and NodeID 6, and matches the expected DNIS.
			yf.AddQueueToMedia(Devices.Global.YoursiteDS, this.mMediaservers["6"], "P170", "5501");

			statsMgr.Load();

			dynamic WhereParms = new ExpandoObject();

			string customCallbibleScenario;
			MiTAIFacts.MitaiCallStats foundStats;
			string parentMethodName;

			// GetCurrentMethod().Name gives "ACDQ1A1_InvitesDND_A1Hangsup", so renaming this
			// method changes both the stats lookup key and the scenario label, which becomes
			// "CallScenarioCrediting.ACDQ1A1_InvitesDND_A1Hangsup".
			parentMethodName = MethodBase.GetCurrentMethod().Name;
			foundStats = GetStats(parentMethodName);			

			// Both null checks must pass before any fact property is read below.
			Assert.IsNotNull(foundStats, "Stats is NULL");
			Assert.IsNotNull(foundStats.DeviceMgr, "DeviceMgr is NULL");
			customCallbibleScenario = String.Format("CallScenarioCrediting.{0}", parentMethodName);

			Dictionary<string, string> iFactsDictionary;
			InteractionFacts iFact;
			iFact = (InteractionFacts)foundStats.InteractionFacts;
			iFactsDictionary = iFact.ToDictionary(true);

			// The fixed count of 6 fails the test whenever properties are added to or removed from
			// the fact type, and the message reports the new count.
			Assert.IsTrue(iFactsDictionary.Count == 6, String.Format("[{0}] Interaction Fact property count has changed [{1}]", customCallbibleScenario, iFactsDictionary.Count)); 
			WhereParms = new ExpandoObject();
			// Only the properties set on this ExpandoObject form the expected set; the key comes
			// from the fact itself because it is not a fixed value.
			WhereParms.InteractionID = iFact.InteractionID;
			WhereParms.ANI = "6135550100";
			WhereParms.DNIS = "5501";
			WhereParms.StartTime = "20200423 123356";
			WhereParms.EndTime = "20200423 123425";
			WhereParms.CallerID = "H.AAF7500";

			AssertMock(foundStats, iFactsDictionary, WhereParms, String.Format("{0} InteractionFact", customCallbibleScenario));
			AssertFacts(foundStats, iFactsDictionary, WhereParms, String.Format("{0} InteractionFact", customCallbibleScenario));

			// check to make sure the interaction fact properties match what was expected
			mCallBible.Facts.Add("InteractionFacts", WhereParms);

			// Only WhereParms is stored in mCallBible.Facts, so clearing and dropping the fact
			// dictionary leaves the recorded expectations intact.
			iFact = null;
			iFactsDictionary.Clear();
			iFactsDictionary = null;
			CustomerFacts cFact;
			cFact = foundStats.CustomerFacts;
			iFactsDictionary = cFact.ToDictionary();

			// The expected InteractionKey is copied from the fact under test, so this separate
			// assertion is what checks that the key is non-empty.
			Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
			Assert.IsTrue(iFactsDictionary.Count == 13, String.Format("[{0}] CustomerFact Fact property count has changed [{1}]", customCallbibleScenario, iFactsDictionary.Count));
			// A fresh ExpandoObject is needed because the previous one is now held by
			// mCallBible.Facts, and reusing it would change that recorded entry.
			WhereParms = new ExpandoObject();
			WhereParms.InteractionKey = cFact.InteractionKey;
			WhereParms.CallerNumber = "6135550100";
			WhereParms.OtherPartyDN = "2501";
			WhereParms.HoldCount = 1;
			WhereParms.IsInternal = false;
			WhereParms.GlobalCallID = "3B45F580D65B004DDCFB";
			WhereParms.OfferedTimeStamp = "20200423 123356";
			WhereParms.AnsweredTimeStamp = "20200423 123358";
			WhereParms.CompletedTimeStamp = "20200423 123425";
			// DateKey and TimeKey repeat the date and time parts of OfferedTimeStamp.
			WhereParms.DateKey = 20200423;
			WhereParms.TimeKey = 123356;

			AssertMock(foundStats, iFactsDictionary, WhereParms, String.Format("{0} CustomerFact", customCallbibleScenario));
			AssertFacts(foundStats, iFactsDictionary, WhereParms, String.Format("{0} CustomerFact", customCallbibleScenario));

			// check to make sure the customer fact properties match what was expected
			mCallBible.Facts.Add("CustomerFacts", WhereParms);

			cFact = null;
			iFactsDictionary.Clear();
			iFactsDictionary = null;

			var AllQueueFacts = foundStats.QueueFacts;

			// Exactly one queue with exactly one inner entry is required, so the loop body below
			// runs once.
			Assert.AreEqual(1, AllQueueFacts.Count, "AllQueueFacts.Count");

			Assert.IsTrue(AllQueueFacts.ContainsKey("5501"), "AllQueueFacts.ContainsKey(1700)");

			Assert.AreEqual(1, AllQueueFacts["5501"].Values.Count, "AllQueueFacts[5501].Values.Count");
			foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> Q in AllQueueFacts)
			{
				if (Q.Key == "5501")
				{
					foreach (KeyValuePair<string, QueueFacts> QI in Q.Value)
					{					
						QueueFacts qFact;
						qFact = QI.Value;
						iFactsDictionary = qFact.ToDictionary();

						Assert.IsTrue(iFactsDictionary.Count == 36, String.Format("{0} QueueFacts field count has changed to [{1}]", customCallbibleScenario, iFactsDictionary.Count));
						Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
						Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");						
						WhereParms = new ExpandoObject();
						WhereParms.QueueInteractionKey = qFact.QueueInteractionKey;
						WhereParms.InteractionKey = qFact.InteractionKey;
						WhereParms.NodeID = 6;
						WhereParms.QueueID = 5501;
						// TimeToAnswer 2 agrees with the customer fact timestamps: offered at
						// 123356, answered at 123358.
						WhereParms.TimeToAnswer = 2;
						WhereParms.AnswerCount = 1;
						WhereParms.AnsweringAgentGroup = 151;
						WhereParms.AgentGroup1 = 151;
						WhereParms.OfferedToAgentGroup1TimeStamp = "20200423 123356";
						WhereParms.DateKey = 20200423;
						WhereParms.TimeKey = 123356;

						AssertMock(foundStats, iFactsDictionary, WhereParms, String.Format("{0} QueueFact", customCallbibleScenario));
						AssertFacts(foundStats, iFactsDictionary, WhereParms, String.Format("{0} QueueFact", customCallbibleScenario));

						iFactsDictionary.Clear();
						iFactsDictionary = null;
					}
				}
			}

			// Device facts are keyed by device ID, and each value maps leg keys to one DeviceFacts
			// per call leg.
			var AllDevicesFacts = foundStats.DeviceFacts;
			Assert.AreEqual(AllDevicesFacts.Count, 1, "AllDevicesFacts.Count");

			Assert.IsTrue(AllDevicesFacts.ContainsKey("2501"), "AllDevicesFacts.ContainsKey(2501)");

			// Extension 2501 must have exactly two legs: the queued call and the conference
			// invite.
			Assert.AreEqual(AllDevicesFacts["2501"].Values.Count, 2, "AllDevicesFacts[2501].Values.Count");

			foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> D in AllDevicesFacts)
			{
				if (D.Key == "2501")
				{
					DeviceFacts dFact;

					// ElementAt(0) takes the first entry in the inner dictionary's enumeration
					// order, which is expected to be the queued leg with a non-empty
					// QueueInteractionKey.
					dFact = D.Value.ElementAt(0).Value;

					iFactsDictionary = dFact.ToDictionary();

					Assert.IsTrue(iFactsDictionary.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", customCallbibleScenario, iFactsDictionary.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");			
					WhereParms = new ExpandoObject();
					WhereParms.DeviceInteractionKey = dFact.DeviceInteractionKey;
					WhereParms.InteractionKey = dFact.InteractionKey;
					WhereParms.QueueInteractionKey = dFact.QueueInteractionKey;
					WhereParms.OtherPartyDN = "6135550100";
					WhereParms.GlobalCallID = "3B45F580D65B004DDCFB";
					WhereParms.NodeID = "8";
					WhereParms.DeviceID = "2501";
					WhereParms.ACDRingingTime = 2;
					WhereParms.ACDCount = 1;
					// ACDDuration 27 agrees with the spans from answered 123358 to completed
					// 123425; ACDRingingTime 2 matches TimeToAnswer.
					WhereParms.ACDDuration = 27;
					WhereParms.ACDHoldCount = 1;
					WhereParms.CustomerHoldCount = 1;
					WhereParms.CompleteTimeStamp = "20200423 123425";
					WhereParms.HangupTimeStamp = "20200423 123425";
					WhereParms.WorkTimerCount = 1;
					WhereParms.WorkTimerDuration = 3;
					WhereParms.DateKey = 20200423;
					WhereParms.TimeKey = 123356;

					AssertMock(foundStats, iFactsDictionary, WhereParms, String.Format("{0} DeviceFacts {1} Leg {2}", customCallbibleScenario, D.Key, 0));
					AssertFacts(foundStats, iFactsDictionary, WhereParms, String.Format("{0} DeviceFacts {1} Leg {2}", customCallbibleScenario, D.Key, 0));

					// Only this first leg's expectations are recorded in mCallBible; the second
					// leg's are checked but not added.
					mCallBible.Facts.Add("QueueFacts1", WhereParms);

					iFactsDictionary.Clear();
					iFactsDictionary = null;

					// The second leg is the invite to the DND extension, so it carries no queue
					// key, an empty OtherPartyDN, its own GlobalCallID and TransferOutCount 1.
					dFact = D.Value.ElementAt(1).Value;

					iFactsDictionary = dFact.ToDictionary();

					Assert.IsTrue(iFactsDictionary.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", customCallbibleScenario, iFactsDictionary.Count));
					Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
					Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
					// This leg must have an empty QueueInteractionKey, unlike the first leg.
					Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");					
					WhereParms = new ExpandoObject();
					WhereParms.DeviceInteractionKey = dFact.DeviceInteractionKey;
					WhereParms.InteractionKey = dFact.InteractionKey;
					WhereParms.QueueInteractionKey = dFact.QueueInteractionKey;
					WhereParms.OtherPartyDN = "";
					WhereParms.GlobalCallID = "E65DAB6BB9020CDC9D6E";
					WhereParms.NodeID = "8";
					WhereParms.DeviceID = "2501";
					WhereParms.TransferOutCount = 1;
					WhereParms.CompleteTimeStamp = "20200423 123417";
					WhereParms.DateKey = 20200423;
					// TimeKey 123417 matches this leg's CompleteTimeStamp rather than the queued
					// call's start time.
					WhereParms.TimeKey = 123417;

					AssertMock(foundStats, iFactsDictionary, WhereParms, String.Format("{0} DeviceFacts {1} Leg {2}", customCallbibleScenario, D.Key, 1));
					AssertFacts(foundStats, iFactsDictionary, WhereParms, String.Format("{0} DeviceFacts {1} Leg {2}", customCallbibleScenario, D.Key, 1));
					
					iFactsDictionary.Clear();
					iFactsDictionary = null;
				}
			}

            // MergedDeviceFacts is a list with one entry per device, so Find looks the device up
            // by DeviceID rather than by key.
            var AllDevicesFacts2 = foundStats.MergedDeviceFacts;
            Assert.AreEqual(AllDevicesFacts2.Count, 1, "MergedDevicesFacts.Count");
            // Find returns null when no entry has DeviceID "2501", which fails this assertion.
            Assert.IsNotNull(AllDevicesFacts2.Find(item => item.DeviceID == "2501"));
            foreach (var D in AllDevicesFacts2)
            {
                if (D.DeviceID == "2501")
                {
                    DeviceFacts dFact;

                    dFact = D;

                    iFactsDictionary = dFact.ToDictionary();

                    Assert.IsTrue(iFactsDictionary.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", customCallbibleScenario, iFactsDictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    // The merged expectation combines both legs: ACD, hold and work timer values
                    // and timestamps from the queued leg, plus TransferOutCount 1 from the invite
                    // leg, with a non-empty QueueInteractionKey. OtherPartyDN and GlobalCallID are
                    // not included.
                    WhereParms = new ExpandoObject();
                    WhereParms.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    WhereParms.InteractionKey = dFact.InteractionKey;
                    WhereParms.QueueInteractionKey = dFact.QueueInteractionKey;
                    WhereParms.NodeID = "8";
                    WhereParms.DeviceID = "2501";
                    WhereParms.ACDRingingTime = 2;
                    WhereParms.ACDCount = 1;
                    WhereParms.ACDDuration = 27;
                    WhereParms.ACDHoldCount = 1;
                    WhereParms.WorkTimerCount = 1;
                    WhereParms.WorkTimerDuration = 3;
                    WhereParms.CustomerHoldCount = 1;
                    WhereParms.TransferOutCount = 1;
                    WhereParms.CompleteTimeStamp = "20200423 123425";
                    WhereParms.HangupTimeStamp = "20200423 123425";
                    WhereParms.DateKey = 20200423;
                    WhereParms.TimeKey = 123356;

                    AssertMock(foundStats, iFactsDictionary, WhereParms, String.Format("{0} MergedDeviceFacts {1}", customCallbibleScenario, D.DeviceID));
                    AssertFacts(foundStats, iFactsDictionary, WhereParms, String.Format("{0} MergedDeviceFacts {1}", customCallbibleScenario, D.DeviceID));

                    // The merged device expectation is the one recorded under "DeviceFacts".
                    mCallBible.Facts.Add("DeviceFacts", WhereParms);

                    iFactsDictionary.Clear();
                    iFactsDictionary = null;
                }
            }

        }

    }
}
