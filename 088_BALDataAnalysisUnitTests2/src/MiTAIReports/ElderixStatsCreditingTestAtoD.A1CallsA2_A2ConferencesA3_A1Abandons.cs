/*
 * An NUnit test registers three agents (2401–2403), a messaging port and three SIP extensions on
 * node "5", reloads the stats manager, then fetches the statistics for the scenario named after
 * the test method itself. It checks the produced facts layer by layer: the interaction fact, the
 * customer fact, the per-device leg facts and the merged per-device facts. For each one it builds
 * the expected values in an ExpandoObject and passes it to both AssertMock and AssertFacts. Each
 * fact's property count is also checked, so a fact type that gains or loses a property fails here.
 * The expected interaction, customer and merged device objects are added to mCallBible.Facts under
 * fixed keys.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
	internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
		[Test]
		public void A1CallsA2_A2ConferencesA3_A1Abandons()
		{
			yf.AddAgent(YoursiteDS, 2401, true, true, "5");
			yf.AddAgent(YoursiteDS, 2402, true, true, "5");
			yf.AddAgent(YoursiteDS, 2403, true, true, "5");
			yf.AddMessagingPort(YoursiteDS, mMediaservers["5"].PKey, "1211");
			yf.AddExtn(YoursiteDS, "5", "1201", ExtensionTypes.Sip);
			yf.AddExtn(YoursiteDS, "5", "1202", ExtensionTypes.Sip);
			yf.AddExtn(YoursiteDS, "5", "1203", ExtensionTypes.Sip);
			// All the agent, port and extension registrations above come before this Load call.
			statsMgr.Load();

			// The scenario key passed to GetStats is the test method's own name, so renaming the
			// method changes which call data is loaded.
			var cc = MethodInfo.GetCurrentMethod().Name;
			var stats = GetStats(cc);
			
			Assert.IsNotNull(stats, "Stats is NULL");
			Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

			var xLabel=$"CallScenarioCrediting.{cc}";
			var iFact=stats.InteractionFacts;
			var iFacts = iFact.ToDictionary(true);
			// Six matches the six properties assigned to inFact below.
			Assert.IsTrue(iFacts.Count==6,$"[{xLabel}] Interaction Fact property count has changed [{iFacts.Count}]");
			dynamic inFact = new ExpandoObject();
			// The InteractionID is taken from the produced fact rather than fixed, so the expected
			// object matches whatever value the fact holds.
			inFact.InteractionID = iFact.InteractionID;
			inFact.ANI = "2401";
			inFact.CallerID = "Jordan 01 Example";
			inFact.DNIS = "2402";
			// The interaction spans the whole scenario, from 2401's offer at 163109 to the end of
			// the 2402–2403 leg at 163212.
			inFact.EndTime = "20200507 163212";
			inFact.StartTime = "20200507 163109";
			AssertMock(iFacts, inFact, $"{xLabel} InteractionFact");
			AssertFacts(iFacts, inFact, $"{xLabel} InteractionFact");
			// The expected object is stored, not the dictionary, so clearing iFacts just below
			// does not affect what mCallBible keeps.
			mCallBible.Facts.Add("InteractionFacts", inFact);
            iFact = null;
			iFacts.Clear();
			iFacts = null;

			var cFact = stats.CustomerFacts;
            var cFacts = cFact.ToDictionary();
			// The key is copied into the expected object on the next lines, so the comparison
			// alone could not catch an empty key; this check does.
			Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
			// Thirteen matches the thirteen properties assigned to cuFact.
			Assert.IsTrue(cFacts.Count == 13, $"[{xLabel}] CustomerFact Fact property count has changed [{cFacts.Count}]");
			dynamic cuFact = new ExpandoObject();
			cuFact.InteractionKey = cFact.InteractionKey;
			// Answered at 163117 is 8 seconds after the 163109 offer. Completed at 163201 is 44
			// seconds after answer, the same 44 expected as 2401's OutDuration and 2402's
			// NonACDDuration.
			cuFact.AnsweredTimeStamp = "20200507 163117";
			cuFact.CallerNumber = "2401";
			cuFact.CompletedTimeStamp = "20200507 163201";
            cuFact.DateKey = 20200507;
            // The customer fact carries the second call's GlobalCallID (ending 407C), the same one
            // expected on 2402's second leg and on 2403.
            cuFact.GlobalCallID = "E65DAB6BB90200B1407C";
			cuFact.HangUpTimeStamp = "20200507 163201";
            // The one hold, lasting 24 seconds, is also expected on 2402's first leg as
            // NonACDHoldCount and NonACDHoldDuration.
            cuFact.HoldCount = 1;
            cuFact.HoldDuration = 24;
            cuFact.IsInternal = true;
            cuFact.OfferedTimeStamp = "20200507 163109";
			cuFact.OtherPartyDN = "2402";
            // TimeKey 163109 and DateKey 20200507 are the time and date parts of OfferedTimeStamp
            // "20200507 163109".
            cuFact.TimeKey = 163109;
			AssertMock(cFacts, cuFact, $"{xLabel} CustomerFact");
			AssertFacts(cFacts, cuFact, $"{xLabel} CustomerFact");
			mCallBible.Facts.Add("CustomerFacts", cuFact);
            cFact = null;
			cFacts.Clear();
			cFacts = null;

			// No queue facts are expected.
			Assert.AreEqual(stats.QueueFacts.Count,0,"AllQueueFacts.Count");

			var allDFacts = stats.DeviceFacts;
			// Each device ID maps to a collection of legs. The checks below expect one leg for
			// 2401, two for 2402 and one for 2403.
			Assert.AreEqual(allDFacts.Count, 3, "AllDevicesFacts.Count");

			Assert.IsTrue(allDFacts.ContainsKey("2401"), "AllDevicesFacts.ContainsKey(2401)");
			Assert.AreEqual(allDFacts["2401"].Values.Count, 1, "AllDevicesFacts[2401].Values.Count");
			Assert.IsTrue(allDFacts.ContainsKey("2402"), "AllDevicesFacts.ContainsKey(2402)");
			Assert.AreEqual(allDFacts["2402"].Values.Count, 2, "AllDevicesFacts[2402].Values.Count");
			Assert.IsTrue(allDFacts.ContainsKey("2403"), "AllDevicesFacts.ContainsKey(2403)");
			Assert.AreEqual(allDFacts["2403"].Values.Count, 1, "AllDevicesFacts[2402].Values.Count");
			Dictionary<string, string> dFacts = null;
			// Each device's legs are checked in a switch on its ID; any other device ID in the
			// collection fails the test through the default branch.
			foreach (var dFactKp in allDFacts)
			{
				switch (dFactKp.Key)
				{
					case "2401":
						{
							// Legs are read by position with ElementAt, so these checks rely on
							// the order in which the collection enumerates its values.
							var dFact = dFactKp.Value.Values.ElementAt(0);
							dFacts = dFact.ToDictionary();
							Assert.IsTrue(dFacts.Count == 67, $"[{xLabel}] Device Fact property count has changed [{dFacts.Count}]");
							Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
							Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
							Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

							dynamic dFactEx = new ExpandoObject();
							dFactEx.DeviceInteractionKey = dFact.DeviceInteractionKey;
							dFactEx.InteractionKey = dFact.InteractionKey;
							dFactEx.QueueInteractionKey = dFact.QueueInteractionKey;
							dFactEx.CompleteTimeStamp = "20200507 163201";
							dFactEx.DateKey = 20200507;
							dFactEx.DeviceID = "2401";
							// The first call's GlobalCallID (ending 3E54) is shared by 2401's leg
							// and 2402's first leg.
							dFactEx.GlobalCallID = "E65DAB6BB90200B13E54";
							dFactEx.HangupTimeStamp = "20200507 163201";
							dFactEx.NodeID = 5;
							dFactEx.OtherPartyDN = "2402";
							dFactEx.OutCount = 1;
							// Dial time 8 is the gap from the 163109 offer to the 163117 answer.
							// OutDuration 44 is the 52 seconds from offer to 163201 hang-up minus
							// those 8.
							dFactEx.OutDialtime = 8;
							dFactEx.OutDuration = 44;
							dFactEx.OutHoldCount = 1;
							dFactEx.TimeKey = 163109;
							AssertMock(dFacts, dFactEx, $"{xLabel} DeviceFact Legs {dFact.DeviceID} part {0}");
							AssertFacts(dFacts, dFactEx, $"{xLabel} DeviceFact Legs {dFact.DeviceID} part {0}");

							dFacts.Clear();
							dFacts = null;
							break;
						}
					case "2402":
						{
							// The first 2402 leg is the one answered from 2401, so it is counted
							// as non-ACD rather than outgoing and carries the hold.
							var dFact = dFactKp.Value.Values.ElementAt(0);
							dFacts = dFact.ToDictionary();
							Assert.IsTrue(dFacts.Count == 67, $"[{xLabel}] Device Fact property count has changed [{dFacts.Count}]");
							Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
							Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
							Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

							dynamic dFactEx = new ExpandoObject();
							dFactEx.DeviceInteractionKey = dFact.DeviceInteractionKey;
							dFactEx.InteractionKey = dFact.InteractionKey;
							dFactEx.QueueInteractionKey = dFact.QueueInteractionKey;
							dFactEx.CompleteTimeStamp = "20200507 163201";
							dFactEx.DateKey = 20200507;
							dFactEx.DeviceID = "2402";
							dFactEx.GlobalCallID = "E65DAB6BB90200B13E54";
							dFactEx.NodeID = 5;
							dFactEx.NonACDCount = 1;
							dFactEx.NonACDDuration = 44;
							dFactEx.NonACDRingingTime = 8;
							dFactEx.NonACDHoldCount = 1;
							dFactEx.NonACDHoldDuration = 24;
							dFactEx.OtherPartyDN = "2401";
							dFactEx.TimeKey = 163109;
							AssertMock(dFacts, dFactEx, $"{xLabel} DeviceFact Legs {dFact.DeviceID} part {0}");
							AssertFacts(dFacts, dFactEx, $"{xLabel} DeviceFact Legs {dFact.DeviceID} part {0}");
							dFacts.Clear();
							dFacts = null;

							// The second 2402 leg is the call to 2403, which starts at TimeKey
							// 163137 and ends at 163212.
							dFact = dFactKp.Value.Values.ElementAt(1);
							dFacts = dFact.ToDictionary();
							Assert.IsTrue(dFacts.Count == 67, $"[{xLabel}] Device Fact property count has changed [{dFacts.Count}]");
							Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
							Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
							Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
							dynamic dFactEx2 = new ExpandoObject();
							dFactEx2.DeviceInteractionKey = dFact.DeviceInteractionKey;
							dFactEx2.InteractionKey = dFact.InteractionKey;
							dFactEx2.QueueInteractionKey = dFact.QueueInteractionKey;
							dFactEx2.CompleteTimeStamp = "20200507 163212";
							dFactEx2.HangupTimeStamp = "20200507 163212";
							dFactEx2.DateKey = 20200507;
							dFactEx2.DeviceID = "2402";
							dFactEx2.GlobalCallID = "E65DAB6BB90200B1407C";
							dFactEx2.NodeID = 5;
							dFactEx2.OtherPartyDN = "2403";
							dFactEx2.TimeKey = 163137;
							// Consult duration 16 runs from 163145 (163137 plus 8 seconds of
							// dialling) to 163201, when 2401 hung up.
							dFactEx2.TransferOutConsultDuration = 16;
							dFactEx2.TransferOutCount = 1;
							dFactEx2.TransferOutDialTime = 8;
							dFactEx2.TransferOutToDevice = 2403;
							AssertMock(dFacts, dFactEx2, $"{xLabel} DeviceFact Legs {dFact.DeviceID} part {1}");
							AssertFacts(dFacts, dFactEx2, $"{xLabel} DeviceFact Legs {dFact.DeviceID} part {1}");
							dFacts.Clear();
							dFacts = null;
							break;
						}
					case "2403":
						{
							var dFact = dFactKp.Value.Values.ElementAt(0);
							dFacts = dFact.ToDictionary();
							Assert.IsTrue(dFacts.Count == 67, $"[{xLabel}] Device Fact property count has changed [{dFacts.Count}]");
							Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
							Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
							Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

							dynamic dFactEx = new ExpandoObject();
							dFactEx.DeviceInteractionKey = dFact.DeviceInteractionKey;
							dFactEx.InteractionKey = dFact.InteractionKey;
							dFactEx.QueueInteractionKey = dFact.QueueInteractionKey;
							dFactEx.CompleteTimeStamp = "20200507 163212";
							dFactEx.DateKey = 20200507;
							dFactEx.DeviceID = "2403";
							dFactEx.GlobalCallID = "E65DAB6BB90200B1407C";
							dFactEx.NodeID = 5;
							dFactEx.OtherPartyDN = "2402";
							dFactEx.TimeKey = 163137;
							dFactEx.NonACDCount = 1;
							// Duration 27 runs from 163145 (163137 plus 8 seconds of ringing) to
							// the 163212 completion.
							dFactEx.NonACDDuration = 27;
							dFactEx.NonACDRingingTime = 8;
							// The consult figures mirror 2402's second leg: 16 seconds of consult,
							// and one transfer counted as coming from 2402.
							dFactEx.TransferInConsultDuration = 16;
							dFactEx.TransferInCount = 1;
							dFactEx.TransferInFromDevice = "2402";
							AssertMock(dFacts, dFactEx, $"{xLabel} DeviceFact Legs {dFact.DeviceID} part {0}");
							AssertFacts(dFacts, dFactEx, $"{xLabel} DeviceFact Legs {dFact.DeviceID} part {0}");
							dFacts.Clear();
							dFacts = null;

							break;
						}
					default:
						Assert.Fail("[{0}] AllDevicesFacts contains [{1}]", xLabel, dFactKp.Key);
						break;
				}
			}

			var cFacts1 = stats.ClassificationFacts;
			// No classification facts are expected for this scenario.
			Assert.AreEqual(cFacts1.Count, 0, $"{xLabel} AllClassificationFacts.Count Expected 2 was {cFacts1.Count} ");

			// Merged facts are a flat list with one entry per device, found by DeviceID rather
			// than by dictionary key.
			var dFacts1 = stats.MergedDeviceFacts;
			Assert.AreEqual(dFacts1.Count, 3, "MergedDevicesFacts.Count");
			Assert.IsNotNull(dFacts1.Find(item => item.DeviceID == "2401"));
			Assert.IsNotNull(dFacts1.Find(item => item.DeviceID == "2402"));
			Assert.IsNotNull(dFacts1.Find(item => item.DeviceID == "2403"));

			// The merged expectations set no GlobalCallID or OtherPartyDN, unlike the per-leg
			// expectations above.
			foreach (var dFact in dFacts1)
			{
				switch (dFact.DeviceID)
				{
					case "2401":
						{
							dFacts = dFact.ToDictionary();
							Assert.IsTrue(dFacts.Count == 67, $"[{xLabel}] Device Fact property count has changed [{dFacts.Count}]");
							Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
							Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
							Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
							dynamic dFactEx = new ExpandoObject();
							dFactEx.DeviceInteractionKey = dFact.DeviceInteractionKey;
							dFactEx.InteractionKey = dFact.InteractionKey;
							dFactEx.QueueInteractionKey = dFact.QueueInteractionKey;
							dFactEx.CompleteTimeStamp = "20200507 163201";
							dFactEx.DateKey = 20200507;
							dFactEx.DeviceID = "2401";
							dFactEx.HangupTimeStamp = "20200507 163201";
							dFactEx.NodeID = 5;
							dFactEx.OutCount = 1;
							dFactEx.OutDialtime = 8;
							dFactEx.OutDuration = 44;
							dFactEx.OutHoldCount = 1;
							dFactEx.TimeKey = 163109;
							AssertMock(dFacts, dFactEx, $"{xLabel} Merged DeviceFact {dFact.DeviceID}");
							AssertFacts(dFacts, dFactEx, $"{xLabel} Merged DeviceFact {dFact.DeviceID}");
							// Each merged expectation is stored under its own key, DeviceFacts1 to
							// DeviceFacts3, so the three devices do not collide in
							// mCallBible.Facts.
							mCallBible.Facts.Add("DeviceFacts1", dFactEx);
							dFacts.Clear();
							dFacts = null;
							break;
						}
					case "2402":
						{
							// For 2402 the merged fact combines both legs. TimeKey 163109 and the
							// non-ACD and hold figures come from the first leg, while the 163212
							// completion and the transfer figures come from the second.
							dFacts = dFact.ToDictionary();
							Assert.IsTrue(dFacts.Count == 67, $"[{xLabel}] Device Fact property count has changed [{dFacts.Count}]");
							Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
							Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
							Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

							dynamic dFactEx = new ExpandoObject();
							dFactEx.DeviceInteractionKey = dFact.DeviceInteractionKey;
							dFactEx.InteractionKey = dFact.InteractionKey;
							dFactEx.QueueInteractionKey = dFact.QueueInteractionKey;
							dFactEx.CompleteTimeStamp = "20200507 163212";
							dFactEx.HangupTimeStamp = "20200507 163212";
							dFactEx.DateKey = 20200507;
							dFactEx.DeviceID = "2402";
							dFactEx.NodeID = 5;
							dFactEx.NonACDCount = 1;
							dFactEx.NonACDDuration = 44;
							dFactEx.NonACDRingingTime = 8;
							dFactEx.NonACDHoldCount = 1;
							dFactEx.NonACDHoldDuration = 24;
							dFactEx.TimeKey = 163109;
							dFactEx.TransferOutConsultDuration = 16;
							dFactEx.TransferOutCount = 1;
							dFactEx.TransferOutDialTime = 8;
							dFactEx.TransferOutToDevice = 2403;
							AssertMock(dFacts, dFactEx, $"{xLabel} Merged DeviceFact {dFact.DeviceID}");
							AssertFacts(dFacts, dFactEx, $"{xLabel} Merged DeviceFact {dFact.DeviceID}");
							mCallBible.Facts.Add("DeviceFacts2", dFactEx);
							dFacts.Clear();
							dFacts = null;
							break;
						}
					case "2403":
						{
							// The merged 2403 fact expects the same values as its single leg,
							// apart from the GlobalCallID and OtherPartyDN that this list leaves
							// unset.
							dFacts = dFact.ToDictionary();
							Assert.IsTrue(dFacts.Count == 67, $"[{xLabel}] Device Fact property count has changed [{dFacts.Count}]");
							Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                            Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                            Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                            dynamic dFactEx = new ExpandoObject();
                            dFactEx.DeviceInteractionKey = dFact.DeviceInteractionKey;
                            dFactEx.InteractionKey = dFact.InteractionKey;
                            dFactEx.QueueInteractionKey = dFact.QueueInteractionKey;
							dFactEx.CompleteTimeStamp = "20200507 163212";
							dFactEx.DateKey = 20200507;
							dFactEx.DeviceID = "2403";
							dFactEx.NonACDCount = 1;
							dFactEx.NonACDDuration = 27;
							dFactEx.NonACDRingingTime = 8;
							dFactEx.NodeID = 5;
							dFactEx.TimeKey = 163137;
							dFactEx.TransferInConsultDuration = 16;
							dFactEx.TransferInCount = 1;
							dFactEx.TransferInFromDevice = "2402";
							AssertMock(dFacts, dFactEx, $"{xLabel} Merged DeviceFact {dFact.DeviceID}");
							AssertFacts(dFacts, dFactEx, $"{xLabel} Merged DeviceFact {dFact.DeviceID}");
							mCallBible.Facts.Add("DeviceFacts3", dFactEx);
							dFacts.Clear();
							dFacts = null;
							break;
						}
					default:
						Assert.Fail("[{0}] MergedDevicesFacts contains [{1}]", xLabel, dFact.DeviceID);
						break;
				}
			}
		}
    }
}
