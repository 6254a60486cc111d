/*
 * Checks the statistics produced for one call scenario. An outside caller reaches queue 3301,
 * agent extension 2301 answers, and 2301 then runs a consult leg to agentless extension 6303. The
 * test registers agents, queues and the extension, loads the stats manager, and fetches the call's
 * stats by the test's own method name. It then walks the interaction, customer, queue, per-leg
 * device and merged device facts. For each fact it builds an expected dynamic object and compares
 * it to the fact's property map with AssertMock and AssertFacts; the interaction, customer, queue
 * and merged device expectations are also stored in mCallBible.Facts.
 */
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        [Test]
        public void Q1A1_ConsultsExtn1_Swap_Swap_Swap_HoldingExtnHangsup()
        {
            // config
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");// agentgroup 2 id 6 and agent gorup 3 both contain extn2301
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");// agentgroup 2
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");// agentgroup 3
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P302", "3302");// agentgroup 2
            // Registered as agentless on node "1", matching its device facts below, which count
            // NonACD activity and carry NodeID "1" instead of the agents' node "2".
            yf.AddExtn(Global.YoursiteDS, "1", "6303", ExtensionTypes.Agentless);

            // load
            statsMgr.Load();
            // execute
            string testname = MethodBase.GetCurrentMethod().Name;
            // The method name, read by reflection, is both the key passed to GetStats and part of
            // every assertion message, so renaming the test changes which call data GetStats is
            // asked for.
            MitaiCallStats callstats = GetStats(testname);
            // assertion
            Assert.IsNotNull(callstats);

            // Interaction Fact
            string fileprefix = string.Format("CallScenarioCrediting.{0}", testname);
            // One dynamic object is reused for every expectation, replaced with a fresh
            // ExpandoObject before each fact, so it carries only the properties set for the
            // current comparison.
            dynamic fact = new ExpandoObject();

            var inFact = callstats.InteractionFacts;
            var inFactMap = inFact.ToDictionary(true);
            // The count check fails as soon as the number of mapped properties differs from 6,
            // flagging a changed fact shape before any value is compared.
            Assert.IsTrue(inFactMap.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", fileprefix, inFactMap.Count));

            fact = new ExpandoObject();
            fact.InteractionID = inFact.InteractionID;
            fact.ANI = "6135550100";
            fact.DNIS = "3301";
            fact.StartTime = "20200429 122549";
            // The interaction spans 12:25:49 to 12:27:58, 129 seconds, and these bounds match the
            // customer fact's offered and completed timestamps below.
            fact.EndTime = "20200429 122758";
            fact.CallerID = "J.Sample";
            AssertMock(inFactMap, fact, $"{fileprefix} InteractionFacts");
            AssertFacts(inFactMap, fact, $"{fileprefix} InteractionFacts");
            // An NUnit assertion failure throws, so an expectation is only stored here after both
            // comparisons above have passed.
            mCallBible.Facts.Add("InteractionFacts", fact);
            inFact = null;
            inFactMap.Clear();
            inFactMap = null;

            // Customer Facts
            var cusFact = callstats.CustomerFacts;

            var cusFactMap = cusFact.ToDictionary();
            // The key is checked for non-empty rather than compared, since it is copied from the
            // actual fact into the expectation below.
            Assert.IsTrue(cusFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(cusFactMap.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", fileprefix, cusFactMap.Count));

            fact = new ExpandoObject();
            fact.InteractionKey = cusFact.InteractionKey;
            fact.CallerNumber = "6135550100";
            fact.IsInternal = false;
            fact.OtherPartyDN = "2301";
            fact.GlobalCallID = "3B45F580D65B00461996";
            // Two holds totalling 27 seconds; the same pair reappears as ACD hold and customer
            // hold figures on extension 2301's answering leg.
            fact.HoldCount = 2;
            fact.HoldDuration = 27;
            fact.OfferedTimeStamp = "20200429 122549";
            // Answered four seconds after the 122549 offer, which is the queue fact's TimeToAnswer
            // of 4.
            fact.AnsweredTimeStamp = "20200429 122553";
            fact.CompletedTimeStamp = "20200429 122758";
            fact.DateKey = 20200429;
            fact.TimeKey = 122549;
            AssertMock(cusFactMap, fact, $"{fileprefix} CustomerFacts");
            AssertFacts(cusFactMap, fact, $"{fileprefix} CustomerFacts");
            mCallBible.Facts.Add("CustomerFacts", fact);
            cusFact = null;
            cusFactMap.Clear();
            cusFactMap = null;

            // Queue Facts
            var allQueueFacts = callstats.QueueFacts;
            // Only queue 3301 may produce facts for this call; 3302 is configured but must not
            // appear.
            Assert.AreEqual(allQueueFacts.Count, 1, "allQueueFacts.Count");

            Assert.IsTrue(allQueueFacts.ContainsKey("3301"), "AllQueueFacts.ContainsKey(3303)");

            // Each entry maps a queue ID to its facts, so every fact found under 3301 is checked
            // against the same expectations.
            foreach (var qfs in allQueueFacts)
            {
                if (qfs.Key == "3301")
                {
                    foreach (var qf in qfs.Value)
                    {
                        var queueFact = qf.Value;
                        var factMap = queueFact.ToDictionary();

                        if (qfs.Key == "3301")
                        {
                            Assert.IsTrue(factMap.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", fileprefix, factMap.Count));
                            Assert.IsTrue(queueFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                            Assert.IsTrue(queueFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                            fact = new ExpandoObject();
                            fact.QueueInteractionKey = queueFact.QueueInteractionKey;
                            fact.InteractionKey = queueFact.InteractionKey;
                            // Keys and the call ID are copied from the actual fact, so only the
                            // non-empty checks above constrain them; the remaining properties are
                            // fixed values.
                            fact.GlobalCallID = queueFact.GlobalCallID;
                            fact.NodeID = "1";
                            fact.QueueID = "3301";
                            fact.AnswerCount = 1;
                            fact.TimeToAnswer = 4;
                            fact.DateKey = 20200429;
                            fact.TimeKey = 122549;
                            // The answering group is "3" even though 2301 was added with group
                            // "2", so the crediting follows the queue's group rather than the one
                            // passed to AddAgent.
                            fact.AnsweringAgentGroup = "3";
                            fact.AgentGroup1 = "3";
                            // Offered to the group one second after the interaction began at
                            // 122549, and answered three seconds later at 122553.
                            fact.OfferedToAgentGroup1TimeStamp = "20200429 122550";
                            AssertMock(factMap, fact, $"{fileprefix} QueueFacts {qfs.Key}");
                            AssertFacts(factMap, fact, $"{fileprefix} QueueFacts {qfs.Key}");
                            mCallBible.Facts.Add("QueueFacts", fact);
                            factMap.Clear();
                            factMap = null;
                        }
                    }
                }
            }

            // Device Facts
            var allDevicesFacts = callstats.DeviceFacts;
            // Extension 2301 is expected to have two legs and 6303 one; any other count fails here
            // before a single leg is inspected.
            Assert.AreEqual(allDevicesFacts.Count, 2, "AllDevicesFacts.Count");

            Assert.IsTrue(allDevicesFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(allDevicesFacts["2301"].Values.Count, 2, "AllDevicesFacts[2301].Values.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("6303"), "AllDevicesFacts.ContainsKey(6303)");
            Assert.AreEqual(allDevicesFacts["6303"].Values.Count, 1, "AllDevicesFacts[6303].Values.Count");

            foreach (var item in allDevicesFacts)
            {
                if (item.Key == "2301")
                {
                    // Legs are taken by position, so this relies on the collection yielding the
                    // answering leg first and the consult leg second.
                    var deviceFact = item.Value.Values.ElementAt(0);

                    var factMap = deviceFact.ToDictionary();
                    Assert.IsTrue(factMap.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", fileprefix, factMap.Count));

                    Assert.IsTrue(deviceFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(deviceFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Only the answering leg came through the queue, so only it must carry a queue
                    // key; the consult leg checks the opposite below.
                    Assert.IsTrue(deviceFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    fact = new ExpandoObject();
                    fact.DeviceInteractionKey = deviceFact.DeviceInteractionKey;
                    fact.InteractionKey = deviceFact.InteractionKey;
                    fact.QueueInteractionKey = deviceFact.QueueInteractionKey;
                    fact.OtherPartyDN = deviceFact.OtherPartyDN;
                    fact.GlobalCallID = deviceFact.GlobalCallID;
                    fact.NodeID = "2";
                    fact.DeviceID = "2301";
                    fact.DateKey = 20200429;
                    fact.ACDCount = 1;
                    // ACDDuration is answer to completion: offered to 2301 at 122550 plus 3
                    // seconds of ringing gives 122553, and 122553 to 122758 is 2 minutes 5
                    // seconds, or 125.
                    fact.ACDDuration = 125;
                    fact.ACDRingingTime = 3;
                    fact.ACDHoldCount = 2;
                    fact.ACDHoldDuration = 27;
                    fact.TimeKey = 122550;
                    fact.WorkTimerCount = 1;
                    fact.WorkTimerDuration = 29;
                    // Customer hold repeats the leg's ACD hold count and duration, 2 and 27, which
                    // also equal the customer fact's HoldCount and HoldDuration.
                    fact.CustomerHoldDuration = 27;
                    fact.CustomerHoldCount = 2;
                    fact.CompleteTimeStamp = "20200429 122758";
                    fact.HangupTimeStamp = "20200429 122758";
                    AssertMock(factMap, fact, $"{fileprefix} DeviceFacts {item.Key} Leg {0}");
                    AssertFacts(factMap, fact, $"{fileprefix} DeviceFacts {item.Key} Leg {0}");
                    factMap.Clear();
                    factMap = null;

                    deviceFact = item.Value.Values.ElementAt(1);
                    factMap = deviceFact.ToDictionary();

                    Assert.IsTrue(factMap.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", fileprefix, factMap.Count));
                    Assert.IsTrue(deviceFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(deviceFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The consult leg must carry an empty queue key, unlike the answering leg
                    // checked above.
                    Assert.IsTrue(deviceFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKe27y == Guid.Empty");

                    fact = new ExpandoObject();
                    fact.DeviceInteractionKey = deviceFact.DeviceInteractionKey;
                    fact.InteractionKey = deviceFact.InteractionKey;
                    fact.QueueInteractionKey = deviceFact.QueueInteractionKey;
                    fact.OtherPartyDN = deviceFact.OtherPartyDN;
                    fact.GlobalCallID = deviceFact.GlobalCallID;
                    fact.NodeID = "2";
                    fact.DeviceID = "2301";
                    fact.DateKey = 20200429;
                    fact.TransferOutCount = 1;
                    // The consult starts at 122650, and after 3 seconds of dialling 6303 answers
                    // at 122653, in line with 6303's NonACDRingingTime of 3.
                    fact.TransferOutDialTime = 3;
                    fact.TransferOutConsultDuration = 25;
                    fact.TransferOutConsultHoldCount = 2;
                    fact.TransferOutConsultHoldDuration = 31;
                    // TransferOutToDevice here and TransferInFromDevice on 6303 link the two
                    // extensions' legs in each direction.
                    fact.TransferOutToDevice = 6303;
                    fact.TimeKey = 122650;
                    // The consult leg completes at 122748, ten seconds before the answering leg
                    // and the interaction end at 122758.
                    fact.CompleteTimeStamp = "20200429 122748";
                    AssertMock(factMap, fact, $"{fileprefix} DeviceFacts {item.Key} Leg {1}");
                    AssertFacts(factMap, fact, $"{fileprefix} DeviceFacts {item.Key} Leg {1}");
                    factMap.Clear();
                    factMap = null;
                }
                if (item.Key == "6303")
                {
                    var deviceFact = item.Value.Values.ElementAt(0);
                    var factMap = deviceFact.ToDictionary();

                    Assert.IsTrue(factMap.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", fileprefix, factMap.Count));
                    Assert.IsTrue(deviceFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(deviceFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(deviceFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    fact = new ExpandoObject();
                    fact.DeviceInteractionKey = deviceFact.DeviceInteractionKey;
                    fact.InteractionKey = deviceFact.InteractionKey;
                    fact.QueueInteractionKey = deviceFact.QueueInteractionKey;
                    fact.OtherPartyDN = deviceFact.OtherPartyDN;
                    fact.GlobalCallID = deviceFact.GlobalCallID;
                    fact.NodeID = "1";
                    fact.DeviceID = "6303";
                    fact.DateKey = 20200429;
                    fact.NonACDCount = 1;
                    // 55 seconds runs from 6303 answering at 122653 to its hangup at 122748;
                    // TransferInConsultDuration carries the same 55.
                    fact.NonACDDuration = 55;
                    fact.NonACDRingingTime = 3;
                    fact.TransferInCount = 1;
                    fact.TransferInConsultDuration = 55;
                    fact.TransferInFromDevice = 2301;
                    fact.CompleteTimeStamp = "20200429 122748";
                    fact.HangupTimeStamp = "20200429 122748";
                    fact.TimeKey = 122650;
                    AssertMock(factMap, fact, $"{fileprefix} DeviceFacts {item.Key} Leg {0}");
                    AssertFacts(factMap, fact, $"{fileprefix} DeviceFacts {item.Key} Leg {0}");
                    factMap.Clear();
                    factMap = null;
                }
            }

            // Merged facts hold one record per device rather than one per leg, so two records are
            // expected even though three legs were checked above.
            var mergedDevicesFacts = callstats.MergedDeviceFacts;
            Assert.AreEqual(mergedDevicesFacts.Count, 2, "MergedDevicesFacts.Count");
            // List.Find returns null when no element matches, so each of these fails if that
            // device's merged record is absent.
            Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "2301"));
            Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "6303"));

            foreach (var item in mergedDevicesFacts)
            {
                if (item.DeviceID == "2301")
                {
                    var factMap = item.ToDictionary();
                    Assert.IsTrue(factMap.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", fileprefix, factMap.Count));

                    Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(item.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    // The 2301 record is the union of its two legs. ACD, work-timer and
                    // customer-hold values come from the answering leg, and transfer-out values
                    // come from the consult leg. TimeKey, timestamps and the non-empty queue key
                    // match the answering leg.
                    fact = new ExpandoObject();
                    fact.DeviceInteractionKey = item.DeviceInteractionKey;
                    fact.InteractionKey = item.InteractionKey;
                    fact.QueueInteractionKey = item.QueueInteractionKey;
                    // Unlike the per-leg expectations, OtherPartyDN and GlobalCallID are not
                    // copied in here, so neither is part of the merged comparison.
                    fact.NodeID = "2";
                    fact.DeviceID = "2301";
                    fact.DateKey = 20200429;
                    fact.ACDCount = 1;
                    fact.ACDDuration = 125;
                    fact.ACDRingingTime = 3;
                    fact.ACDHoldCount = 2;
                    fact.ACDHoldDuration = 27;
                    fact.TimeKey = 122550;
                    fact.WorkTimerCount = 1;
                    fact.WorkTimerDuration = 29;
                    fact.CompleteTimeStamp = "20200429 122758";
                    fact.HangupTimeStamp = "20200429 122758";
                    fact.TransferOutCount = 1;
                    fact.TransferOutDialTime = 3;
                    fact.TransferOutConsultDuration = 25;
                    fact.TransferOutConsultHoldCount = 2;
                    fact.TransferOutConsultHoldDuration = 31;
                    fact.TransferOutToDevice = 6303;
                    fact.CustomerHoldDuration = 27;
                    fact.CustomerHoldCount = 2;
                    AssertMock(factMap, fact, $"{fileprefix} MergedDeviceFacts {item.DeviceID}");
                    AssertFacts(factMap, fact, $"{fileprefix} MergedDeviceFacts {item.DeviceID}");
                    // Stored under keys chosen by device ID, so DeviceFacts1 is always 2301 and
                    // DeviceFacts2 is always 6303, whatever order the merged list holds.
                    mCallBible.Facts.Add("DeviceFacts1", fact);
                    factMap.Clear();
                    factMap = null;
                }
                if (item.DeviceID == "6303")
                {
                    var factMap = item.ToDictionary();
                    Assert.IsTrue(factMap.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", fileprefix, factMap.Count));

                    Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // With a single leg, 6303's merged record keeps that leg's empty queue key and
                    // repeats its NonACD and transfer-in values unchanged.
                    Assert.IsTrue(item.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    fact = new ExpandoObject();
                    fact.DeviceInteractionKey = item.DeviceInteractionKey;
                    fact.InteractionKey = item.InteractionKey;
                    fact.QueueInteractionKey = item.QueueInteractionKey;
                    fact.NodeID = "2";
                    fact.NodeID = "1";
                    fact.DeviceID = "6303";
                    fact.DateKey = 20200429;
                    fact.NonACDCount = 1;
                    fact.NonACDDuration = 55;
                    fact.NonACDRingingTime = 3;
                    fact.TransferInCount = 1;
                    fact.TransferInConsultDuration = 55;
                    fact.TransferInFromDevice = 2301;
                    fact.CompleteTimeStamp = "20200429 122748";
                    fact.HangupTimeStamp = "20200429 122748";
                    // TimeKey 122650 is when the consult started, not when 6303 answered three
                    // seconds later.
                    fact.TimeKey = 122650;
                    AssertMock(factMap, fact, $"{fileprefix} MergedDeviceFacts {item.DeviceID}");
                    AssertFacts(factMap, fact, $"{fileprefix} MergedDeviceFacts {item.DeviceID}");
                    mCallBible.Facts.Add("DeviceFacts2", fact);
                    factMap.Clear();
                    factMap = null;
                }
            }
        }

    }
}
