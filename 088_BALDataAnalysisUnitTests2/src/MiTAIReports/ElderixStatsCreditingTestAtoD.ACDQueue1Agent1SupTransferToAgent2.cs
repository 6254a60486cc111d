/*
 * An NUnit test for a call where a customer reaches queue 1700, agent 1001 answers, and 1001 makes
 * a supervised transfer to agent 1002. It registers two extensions and agents plus the queue,
 * loads the device manager, and fetches the call statistics for this scenario by the test method's
 * name. It then checks interaction, customer, queue, per-leg device and merged device facts in
 * that order. Each check builds an ExpandoObject of expected values and compares it with the
 * fact's dictionary through AssertMock and AssertFacts. Most expected objects are then stored in
 * mCallBible.Facts under a fixed key.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.UnitTests.Common;
using System.Reflection;
using BAL.DataAnalysis.UnitTests2;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        /// <summary>
        /// Uses the fixture state inherited from ElderixStatsCreditingParent (yf, statsMgr,
        /// mMediaservers, mCallBible), so this test only runs inside that fixture. Expected values
        /// are built dynamically so each check names only the properties it cares about.
        /// </summary>
        [Test]
        public void ACDQueue1Agent1SupTransferToAgent2()
        {
            dynamic factEvents = new ExpandoObject();

            //Code Snippet here for simple scenario test
            yf.AddExtn(Global.YoursiteDS, "2", "1001");
            // Agent 1001 gets an extension on the same first argument "2" as its agent record;
            // NodeID "2" in the device expectations below matches this value.
            yf.AddAgent(Global.YoursiteDS, 1001);

            yf.AddExtn(Global.YoursiteDS, "2", "1002");
            yf.AddAgent(Global.YoursiteDS, 1002);

            // The queue's number "1700" is the key later used for QueueFacts, the DNIS of the
            // interaction and QueueID in the queue expectation.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P170", "1700");
            ((DeviceMgr)statsMgr).Load();

            // The method's own name selects the recorded scenario data, so renaming this test
            // changes which stats GetStats loads.
            string testCaseName = MethodBase.GetCurrentMethod().Name;
            Dictionary<string, string> dictStats;

            // Every later step dereferences stats and stats.DeviceMgr, so these null checks stop
            // the test with a clear message instead of a NullReferenceException.
            MitaiCallStats stats = GetStats(testCaseName);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            // The prefix "CallScenarioCrediting.<test name>" tags every assertion message so a
            // failure names the fact and leg it came from.
            string test = string.Format("CallScenarioCrediting.{0}", testCaseName);
            var fact = stats.InteractionFacts;
            dictStats = fact.ToDictionary(true);
            // The exact count works as a tripwire: adding or removing a property on the
            // interaction fact type fails here before any value check runs.
            Assert.IsTrue(dictStats.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", test, dictStats.Count));
            
            factEvents = new ExpandoObject();
            factEvents.InteractionID = fact.InteractionID;
            factEvents.ANI = "1234567";
            factEvents.DNIS = "1700";
            // Start 105507 and end 105542 give a 35-second interaction, the span from the customer
            // offer to the last agent hangup below.
            factEvents.StartTime = "20200220 105507";
            factEvents.EndTime = "20200220 105542";
            factEvents.CallerID = "C.Customer";
            
            AssertMock(dictStats, factEvents, test + " InteractionFact");
            AssertFacts(dictStats, factEvents, test + " InteractionFact");
            mCallBible.Facts.Add("InteractionFacts", factEvents);
            
            // References are cleared between sections so a later step can't accidentally compare
            // against the previous fact's dictionary.
            fact = null;
            dictStats.Clear();
            dictStats = null;

            var cFact = stats.CustomerFacts;
            dictStats = cFact.ToDictionary();
            // A non-empty InteractionKey is asserted separately because it is copied into the
            // expectation and so can't be checked by the value comparison.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(dictStats.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", test, dictStats.Count));

            factEvents = new ExpandoObject();
            factEvents.InteractionKey = cFact.InteractionKey;
            factEvents.CallerNumber = "1234567";
            factEvents.IsInternal = false;
            // The customer's other party is 1002, the agent holding the call at the end, not 1001
            // who first answered.
            factEvents.OtherPartyDN = "1002";
            factEvents.GlobalCallID = "E0FC68B5B0F9066379A0";
            // One hold of 14 seconds, the same figures as 1001's ACDHold and CustomerHold values
            // below, since 1001 held the customer during the consult.
            factEvents.HoldCount = 1;
            factEvents.HoldDuration = 14;
            factEvents.OfferedTimeStamp = "20200220 105507";
            // Answered 105512 minus offered 105507 gives the 5 seconds expected as the queue
            // TimeToAnswer.
            factEvents.AnsweredTimeStamp = "20200220 105512";
            factEvents.CompletedTimeStamp = "20200220 105542";
            // DateKey and TimeKey repeat the date and time parts of OfferedTimeStamp as integers.
            factEvents.DateKey = 20200220;
            factEvents.TimeKey = 105507;
            
            AssertMock(dictStats, factEvents, test + " CustomerFact");
            AssertFacts(dictStats, factEvents, test + " CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", factEvents);

            cFact = null;
            dictStats.Clear();
            dictStats = null;

            Dictionary<string, Dictionary<string, QueueFacts>> allQueueFacts = stats.QueueFacts;
            // Exactly one queue and one fact under it are required, so the loop below runs its
            // body once and sets qInteractionKey.
            Assert.AreEqual(allQueueFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("1700"), "AllQueueFacts.ContainsKey(1700)");
            Assert.AreEqual(allQueueFacts["1700"].Values.Count, 1, "AllQueueFacts[1700].Values.Count");
            // Starts empty and is filled from the queue fact; the device expectations later reuse
            // it to prove the device legs link back to this queue row.
            Guid qInteractionKey = Guid.Empty;
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> qFacts in allQueueFacts)
            {
                if (qFacts.Key == "1700")
                {
                    foreach (KeyValuePair<string, QueueFacts> cacheFact in qFacts.Value)
                    {
                        QueueFacts acddFact = cacheFact.Value; 
                        dictStats = acddFact.ToDictionary();
                        // 36 is the current QueueFacts property count; a change to that type fails
                        // here first.
                        Assert.IsTrue(dictStats.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", test, dictStats.Count));
                        Assert.IsTrue(acddFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(acddFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                        qInteractionKey = acddFact.QueueInteractionKey;
                        
                        factEvents = new ExpandoObject();
                        factEvents.QueueInteractionKey = acddFact.QueueInteractionKey;
                        factEvents.InteractionKey = acddFact.InteractionKey;
                        factEvents.NodeID = "1";
                        factEvents.QueueID = "1700"; 
                        factEvents.TimeToAnswer = 5; 
                        factEvents.AnswerCount = 1;
                        // Both the answering group and the first offered group are "100", so the
                        // call was answered within the first group it was offered to.
                        factEvents.AnsweringAgentGroup = "100"; 
                        factEvents.AgentGroup1 = "100";
                        // The offer to the agent group at 105508 is one second after the queue
                        // offer at 105507, and it matches the TimeKey of 1001's ACD leg.
                        factEvents.OfferedToAgentGroup1TimeStamp = "20200220 105508"; 
                        factEvents.DateKey = 20200220;
                        factEvents.TimeKey = 105507;
                        
                        AssertMock(dictStats, factEvents, string.Format("{0} QueueFact", test));
                        AssertFacts(dictStats, factEvents, string.Format("{0} QueueFact", test));
                        mCallBible.Facts.Add("QueueFacts", factEvents);
                        dictStats.Clear();
                        dictStats = null;
                    }
                }
            }

            Dictionary<string, Dictionary<string, DeviceFacts>> allDevicesFacts = stats.DeviceFacts;
            // Device 1001 must have two fact entries, its ACD leg and its consult leg, and 1002
            // only one.
            Assert.AreEqual(allDevicesFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("1001"), "AllDevicesFacts.ContainsKey(1001)");
            Assert.AreEqual(allDevicesFacts["1001"].Values.Count, 2, "AllDevicesFacts[1001].Values.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("1002"), "AllDevicesFacts.ContainsKey(1002)");
            Assert.AreEqual(allDevicesFacts["1002"].Values.Count, 1, "AllDevicesFacts[1002].Values.Count");
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> aDFacts in allDevicesFacts)
            {
                if (aDFacts.Key == "1001")
                {
                    // 2 as one call from here gets recorded on same object 
                    DeviceFacts dFact = aDFacts.Value.ElementAt(0).Value;
                    dictStats = dFact.ToDictionary();
                    Assert.IsTrue(dictStats.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", test, dictStats.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The ACD leg came from the queue, so it must carry a queue key; the consult
                    // leg below is asserted to have none.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    
                    factEvents = new ExpandoObject();
                    factEvents.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    factEvents.InteractionKey = dFact.InteractionKey;
                    // Uses the key captured from the queue fact rather than the device's own
                    // value, so a mismatch between the two fails the comparison.
                    factEvents.QueueInteractionKey = qInteractionKey;
                    factEvents.OtherPartyDN = "1234567";
                    factEvents.GlobalCallID = "B3B229693A79069A25FA";
                    factEvents.NodeID = "2";
                    factEvents.DeviceID = "1001";
                    // TimeKey 105508 plus 4 seconds of ringing gives 105512, the answered time of
                    // the customer fact.
                    factEvents.ACDRingingTime = 4;
                    factEvents.ACDCount = 1;
                    // 19 seconds runs from the answer at 105512 to the hangup at 105531.
                    factEvents.ACDDuration = 19;
                    factEvents.ACDHoldCount = 1;
                    factEvents.ACDHoldDuration = 14;
                    factEvents.WorkTimerCount = 1;
                    // A work timer of 5 seconds is expected on this leg only; the consult leg
                    // below has no work timer entry.
                    factEvents.WorkTimerDuration = 5;
                    factEvents.CustomerHoldCount = 1;
                    factEvents.CustomerHoldDuration = 14;
                    factEvents.HangupTimeStamp = "20200220 105531"; 
                    factEvents.CompleteTimeStamp = "20200220 105531"; 
                    factEvents.DateKey = 20200220;
                    factEvents.TimeKey = 105508;
                    
                    AssertMock(dictStats, factEvents, string.Format("{0} DeviceFacts {1} Leg {2}", test, aDFacts.Key, 0));
                    AssertFacts(dictStats, factEvents, string.Format("{0} DeviceFacts {1} Leg {2}", test, aDFacts.Key, 0));
                    dictStats.Clear();
                    dictStats = null;
                    
                    // The second leg is the consult call placed by 1001 to 1002, so it carries
                    // transfer-out figures and no ACD figures.
                    dFact = aDFacts.Value.ElementAt(1).Value;
                    dictStats = dFact.ToDictionary();
                    Assert.IsTrue(dictStats.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", test, dictStats.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Asserted empty because the consult call was dialled by the agent and never
                    // passed through the queue.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    
                    factEvents = new ExpandoObject();
                    factEvents.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    factEvents.InteractionKey = dFact.InteractionKey;
                    factEvents.QueueInteractionKey = dFact.QueueInteractionKey;
                    factEvents.OtherPartyDN = "1002";
                    // This leg's GlobalCallID differs from the ACD leg's and from the customer's
                    // value, so it is a separate call from the customer call.
                    factEvents.GlobalCallID = "E0FC68B5B0F906637899";
                    factEvents.NodeID = "2";
                    factEvents.DeviceID = "1001";
                    factEvents.TransferOutCount = 1;
                    factEvents.TransferOutToDevice = "1002";
                    // Start 105517 plus 8 seconds of dialling gives 105525, and 6 seconds of
                    // consult then ends at the 105531 hangup.
                    factEvents.TransferOutDialTime = 8;
                    factEvents.TransferOutConsultDuration = 6;
                    factEvents.TransferOutWasSupervised = 1;
                    factEvents.TransferOutResultIsTransferred = 1;
                    factEvents.HangupTimeStamp = "20200220 105531"; 
                    factEvents.CompleteTimeStamp = "20200220 105531"; 
                    factEvents.DateKey = 20200220;
                    // 105517 falls inside the customer hold that began after the 105512 answer,
                    // consistent with the consult placed while the customer was held.
                    factEvents.TimeKey = 105517;
                    
                    AssertMock(dictStats, factEvents, string.Format("{0} DeviceFacts {1} Leg {2}", test, aDFacts.Key, 1));
                    AssertFacts(dictStats, factEvents, string.Format("{0} DeviceFacts {1} Leg {2}", test, aDFacts.Key, 1));
                    dictStats.Clear();
                    dictStats = null;
                }
                if (aDFacts.Key == "1002")
                {
                    DeviceFacts dFact = aDFacts.Value.ElementAt(0).Value;
                    dictStats = dFact.ToDictionary();
                    Assert.IsTrue(dictStats.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", test, dictStats.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // 1002's only leg carries a queue key even though it was reached by transfer,
                    // so the queue link follows the customer call to the new agent.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    
                    factEvents = new ExpandoObject();
                    factEvents.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    factEvents.InteractionKey = dFact.InteractionKey;
                    factEvents.QueueInteractionKey = qInteractionKey;
                    factEvents.OtherPartyDN = "1234567";
                    // Same GlobalCallID as the customer fact, because 1002 ends up connected to
                    // the customer call itself.
                    factEvents.GlobalCallID = "E0FC68B5B0F9066379A0";
                    factEvents.NodeID = "2";
                    factEvents.DeviceID = "1002";
                    factEvents.ACDRingingTime = 4;
                    factEvents.ACDCount = 1;
                    // TimeKey 105521 plus 4 seconds of ringing is 105525, and 17 seconds of ACD
                    // time from there ends at the 105542 hangup, the interaction's end.
                    factEvents.ACDDuration = 17;
                    factEvents.WorkTimerCount = 1;
                    factEvents.WorkTimerDuration = 2;
                    factEvents.TransferInCount = 1;
                    factEvents.TransferInFromDevice = "1001";
                    factEvents.TransferInWasSupervised = 1;
                    // The 6-second consult matches TransferOutConsultDuration on 1001's consult
                    // leg, tying the two sides of the transfer together.
                    factEvents.TransferInConsultDuration = 6;
                    factEvents.HangupTimeStamp = "20200220 105542";
                    factEvents.CompleteTimeStamp = "20200220 105542";
                    factEvents.DateKey = 20200220;
                    factEvents.TimeKey = 105521;

                    AssertMock(dictStats, factEvents, string.Format("{0} DeviceFacts {1} Leg {2}", test, aDFacts.Key, 0));
                    AssertFacts(dictStats, factEvents, string.Format("{0} DeviceFacts {1} Leg {2}", test, aDFacts.Key, 0));
                    dictStats.Clear();
                    dictStats = null;
                }
            }

            // Merged facts hold one entry per device, so 1001's two legs must appear here as one
            // row.
            List<DeviceFacts> mergedDevices = stats.MergedDeviceFacts;
            Assert.AreEqual(mergedDevices.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDevices.Find(item => item.DeviceID == "1001"));
            Assert.IsNotNull(mergedDevices.Find(item => item.DeviceID == "1002"));
            foreach (DeviceFacts mDevicesFact in mergedDevices)
            {
                if (mDevicesFact.DeviceID == "1001")
                {
                    dictStats = mDevicesFact.ToDictionary();
                    Assert.IsTrue(dictStats.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", test, dictStats.Count));
                    Assert.IsTrue(mDevicesFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mDevicesFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mDevicesFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    
                    // The expected merged row for 1001 combines the ACD and hold fields of leg 0
                    // with the transfer-out fields of leg 1, and keeps leg 0's TimeKey 105508 and
                    // queue key.
                    factEvents = new ExpandoObject();
                    factEvents.DeviceInteractionKey = mDevicesFact.DeviceInteractionKey;
                    factEvents.InteractionKey = mDevicesFact.InteractionKey;
                    factEvents.QueueInteractionKey = qInteractionKey;
                    // Unlike the per-leg checks, no OtherPartyDN or GlobalCallID entry is set
                    // here, since the two legs had different values for both.
                    factEvents.NodeID = "2";
                    factEvents.DeviceID = "1001";
                    factEvents.ACDRingingTime = 4;
                    factEvents.ACDCount = 1;
                    factEvents.ACDDuration = 19;
                    factEvents.ACDHoldCount = 1;
                    factEvents.ACDHoldDuration = 14;
                    factEvents.CustomerHoldCount = 1;
                    factEvents.CustomerHoldDuration = 14;
                    factEvents.TransferOutCount = 1;
                    factEvents.TransferOutToDevice = "1002";
                    factEvents.TransferOutDialTime = 8;
                    factEvents.TransferOutConsultDuration = 6;
                    factEvents.TransferOutWasSupervised = 1;
                    factEvents.TransferOutResultIsTransferred = 1;
                    factEvents.WorkTimerCount = 1;
                    factEvents.WorkTimerDuration = 5;
                    factEvents.HangupTimeStamp = "20200220 105531"; 
                    factEvents.CompleteTimeStamp = "20200220 105531"; 
                    factEvents.DateKey = 20200220;
                    factEvents.TimeKey = 105508;

                    AssertMock(dictStats, factEvents, string.Format("{0} MergedDeviceFacts {1}", test, mDevicesFact.DeviceID));
                    AssertFacts(dictStats, factEvents, string.Format("{0} MergedDeviceFacts {1}", test, mDevicesFact.DeviceID));
                    // Only the merged device expectations are stored in mCallBible, under
                    // DeviceFacts1 and DeviceFacts2; the per-leg expectations above are checked
                    // but not kept.
                    mCallBible.Facts.Add("DeviceFacts1", factEvents);
                    dictStats.Clear();
                    dictStats = null;
                }
                if (mDevicesFact.DeviceID == "1002")
                {
                    dictStats = mDevicesFact.ToDictionary();
                    Assert.IsTrue(dictStats.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", test, dictStats.Count));
                    Assert.IsTrue(mDevicesFact.DeviceInteractionKey != Guid.Empty,"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mDevicesFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mDevicesFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    
                    // With a single leg, 1002's merged expectation is the same as its leg
                    // expectation minus OtherPartyDN and GlobalCallID.
                    factEvents = new ExpandoObject();
                    factEvents.DeviceInteractionKey = mDevicesFact.DeviceInteractionKey;
                    factEvents.InteractionKey = mDevicesFact.InteractionKey;
                    factEvents.QueueInteractionKey = qInteractionKey;
                    factEvents.NodeID = "2";
                    factEvents.DeviceID = "1002";
                    factEvents.ACDRingingTime = 4;
                    factEvents.ACDCount = 1;
                    factEvents.ACDDuration = 17;
                    factEvents.WorkTimerCount = 1;
                    factEvents.WorkTimerDuration = 2;
                    factEvents.TransferInCount = 1;
                    factEvents.TransferInFromDevice = "1001";
                    factEvents.TransferInWasSupervised = 1;
                    factEvents.TransferInConsultDuration = 6;
                    factEvents.HangupTimeStamp = "20200220 105542";
                    factEvents.CompleteTimeStamp = "20200220 105542";
                    factEvents.DateKey = 20200220;
                    factEvents.TimeKey = 105521;

                    AssertMock(dictStats, factEvents, string.Format("{0} MergedDeviceFacts {1}", test, mDevicesFact.DeviceID));
                    AssertFacts(dictStats, factEvents, string.Format("{0} MergedDeviceFacts {1}", test, mDevicesFact.DeviceID));
                    mCallBible.Facts.Add("DeviceFacts2", factEvents);
                    dictStats.Clear();
                    dictStats = null;
                }
            }
        }
    }
}
