/*
 * Runs one recorded call scenario through the statistics code and checks every fact table it
 * produces. The scenario has two agents, two queues on media server "1" and an aux extension 6303.
 * The topology is registered through yf and then loaded with DeviceMgr.Load, and the test passes
 * its own method name to GetStats to obtain a MitaiCallStats. Interaction, customer, queue,
 * per-leg device and merged device facts are each turned into string dictionaries and compared
 * with an ExpandoObject of expected values through AssertMock and AssertFacts from the parent
 * class. Each checked expected object is then stored in mCallBible.Facts under a fixed key.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Linq;
using MiTAIFacts = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        [Test]
        public void Q1A1_ConsultEmp2_CancelTransfer_CustomHangup()
        {
            // Agents 2301 and 2303 are both registered with the same final argument "2", which
            // matches the NodeID "2" later expected on every device fact for them.
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");

            // Queue DN 3301 is the one the call arrives on, as the DNIS "3301" below shows; 3302
            // is registered but never expected in any fact table.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P302", "3302");

            // The aux extension 6303 gets no fact entry of its own; the device fact count of 2
            // below covers only the two agents.
            yf.AddExtn(Global.YoursiteDS, "1", "6303", jaltaRen.BAL.ExtensionTypes.Aux);

            ((DeviceMgr)statsMgr).Load();

            // The test method's own name feeds both GetStats and every assertion message, so
            // renaming the method changes what GetStats is asked for.
            string testName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            // GetStats is called after Load, so the stats are built against the agents, queues and
            // extension registered above.
            MiTAIFacts.MitaiCallStats stats = GetStats(testName, null);
            Assert.IsNotNull(stats);

            // Every failure message starts with "CallScenarioCrediting." plus the test name, and
            // later sections append the fact type, device and leg.
            string assertMsg = string.Format("CallScenarioCrediting.{0}", testName);

            #region InteractionFacts 
            // Expected values are built as dynamic ExpandoObjects, so the property names here must
            // match the keys ToDictionary produces; a misspelt name is only caught when the
            // comparison runs.
            dynamic expectedInteractionFacts = new System.Dynamic.ExpandoObject();
            Dictionary<string, string> actualInteractionFacts;

            InteractionFacts iFact = stats.InteractionFacts;
            actualInteractionFacts = iFact.ToDictionary(true);
            // The entry count acts as a guard: adding or removing a property on InteractionFacts
            // fails here before any value is compared, so the expected object below must be
            // revisited.
            Assert.IsTrue((actualInteractionFacts.Count == 6), string.Format("[{0}] Interaction Fact property count has changed [{1}]", assertMsg, actualInteractionFacts.Count));

            expectedInteractionFacts = new System.Dynamic.ExpandoObject();
            // InteractionID is generated at run time, so it is copied from the actual fact and
            // compares equal to itself; only the other five values are really checked.
            expectedInteractionFacts.InteractionID = iFact.InteractionID;
            expectedInteractionFacts.ANI = "6135808009";
            expectedInteractionFacts.DNIS = "3301";
            // The call spans 135155 to 135302, which is 67 seconds; these two stamps bound every
            // other timestamp in the test.
            expectedInteractionFacts.StartTime = "20200430 135155";
            expectedInteractionFacts.EndTime = "20200430 135302";
            expectedInteractionFacts.CallerID = "A.Sample";

            // Both helpers receive the same actual and expected pair and the same message, so a
            // mismatch is reported with the fact type attached.
            AssertMock(this, actualInteractionFacts, expectedInteractionFacts, string.Format("{0} InteractionFacts", assertMsg));
            AssertFacts(this, actualInteractionFacts, expectedInteractionFacts, string.Format("{0} InteractionFacts", assertMsg));

            // The checked expected object, not the actual dictionary, is kept in mCallBible under
            // "InteractionFacts".
            mCallBible.Facts.Add("InteractionFacts", expectedInteractionFacts);
            // The actual dictionary is cleared and released before the next section reuses similar
            // local names.
            iFact = null;
            actualInteractionFacts.Clear();
            actualInteractionFacts = null;
            #endregion InteractionFacts 

            #region CustomerFacts 
            CustomerFacts cFact = stats.CustomerFacts;
            dynamic expectedCustomerFacts = new System.Dynamic.ExpandoObject();
            Dictionary<string, string> actualCustomerFacts;
            actualCustomerFacts = cFact.ToDictionary();
            // new Guid() is the all-zero Guid, so this asserts a key was assigned; the copy of
            // InteractionKey into the expected object below cannot fail on its own.
            Assert.IsTrue((cFact.InteractionKey != new Guid()), "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue((actualCustomerFacts.Count == 13), string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", assertMsg, actualCustomerFacts.Count));

            expectedCustomerFacts = new System.Dynamic.ExpandoObject();
            expectedCustomerFacts.InteractionKey = cFact.InteractionKey;
            expectedCustomerFacts.CallerNumber = "6135808009";
            expectedCustomerFacts.IsInternal = false;
            // The customer's other party is 2303, the agent who answered from the queue, not 2301
            // who received the cancelled transfer.
            expectedCustomerFacts.OtherPartyDN = "2303";
            expectedCustomerFacts.GlobalCallID = "3B45F580D65B0002B706";
            expectedCustomerFacts.HoldCount = 1;
            // One hold of 17 seconds; the same count and duration appear again as ACD and customer
            // hold on 2303's queue leg.
            expectedCustomerFacts.HoldDuration = 17;
            expectedCustomerFacts.OfferedTimeStamp = "20200430 135155";
            // Answered at 135202, 7 seconds after the 135155 offer, which is the TimeToAnswer and
            // ACDRingingTime checked later.
            expectedCustomerFacts.AnsweredTimeStamp = "20200430 135202";
            expectedCustomerFacts.CompletedTimeStamp = "20200430 135302";
            expectedCustomerFacts.HangUpTimeStamp = "20200430 135302";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp as integers:
            // "20200430 135155" gives 20200430 and 135155.
            expectedCustomerFacts.DateKey = 20200430;
            expectedCustomerFacts.TimeKey = 135155;

            AssertMock(this, actualCustomerFacts, expectedCustomerFacts, string.Format("{0} CustomerFacts", assertMsg));
            AssertFacts(this, actualCustomerFacts, expectedCustomerFacts, string.Format("{0} CustomerFacts", assertMsg));

            // actualCustomerFacts is reused below for queue and device dictionaries, so it is
            // cleared and nulled here after the customer check.
            mCallBible.Facts.Add("CustomerFacts", expectedCustomerFacts);
            cFact = null;
            actualCustomerFacts.Clear();
            actualCustomerFacts = null;
            #endregion CustomerFacts 

            #region Queue Facts 
            // Queue facts are keyed first by queue DN and then by an inner key whose values the
            // loop below visits one by one.
            Dictionary<string, Dictionary<string, QueueFacts>> allQueueFacts = stats.QueueFacts;

            // Only queue 3301 is expected; the call never reaches 3302.
            Assert.AreEqual(allQueueFacts.Count, 1, "allQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("3301"), "AllQueueFacts.ContainsKey(3303)");

            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> qfq in allQueueFacts)
            {
                if (qfq.Key == "3301")
                {
                    // Every QueueFacts under 3301 is compared with the same expected values, so
                    // more than one entry would be checked against identical numbers.
                    foreach (KeyValuePair<string, QueueFacts> qf in qfq.Value)
                    {
                        QueueFacts qFact = qf.Value;
                        actualCustomerFacts = qFact.ToDictionary();
                        if (qfq.Key == "3301")
                        {
                            // QueueFacts expands to 36 dictionary entries; only the dozen or so
                            // set below carry non-default expectations.
                            Assert.IsTrue((actualCustomerFacts.Count == 36), string.Format("{0} QueueFacts Property Count has changed [{1}]", assertMsg, actualCustomerFacts.Count));
                            Assert.IsTrue((qFact.QueueInteractionKey != new Guid()), "qFact.QueueInteractionKey != Guid.Empty");
                            Assert.IsTrue((qFact.InteractionKey != new Guid()), "qFact.InteractionKey != Guid.Empty");

                            expectedCustomerFacts = new System.Dynamic.ExpandoObject();
                            expectedCustomerFacts.QueueInteractionKey = qFact.QueueInteractionKey;
                            expectedCustomerFacts.InteractionKey = qFact.InteractionKey;
                            // GlobalCallID is copied from the actual queue fact rather than from
                            // the customer value "3B45F580D65B0002B706", so it is not compared
                            // across tables here.
                            expectedCustomerFacts.GlobalCallID = qFact.GlobalCallID;
                            expectedCustomerFacts.NodeID = "1";
                            expectedCustomerFacts.QueueID = "3301";
                            expectedCustomerFacts.AnswerCount = 1;
                            // TimeToAnswer 7 is AnsweredTimeStamp 135202 minus OfferedTimeStamp
                            // 135155.
                            expectedCustomerFacts.TimeToAnswer = 7;
                            expectedCustomerFacts.DateKey = 20200430;
                            expectedCustomerFacts.TimeKey = 135155;
                            // Both the answering group and the first offered group are "3", and
                            // OfferedToAgentGroup1TimeStamp equals the customer offer time, so the
                            // queue offered to that group at once.
                            expectedCustomerFacts.AnsweringAgentGroup = "3";
                            expectedCustomerFacts.AgentGroup1 = "3";
                            expectedCustomerFacts.OfferedToAgentGroup1TimeStamp = "20200430 135155";

                            AssertMock(this, actualCustomerFacts, expectedCustomerFacts, string.Format("{0} QueueFacts {1}", assertMsg, qfq.Key));
                            AssertFacts(this, actualCustomerFacts, expectedCustomerFacts, string.Format("{0} QueueFacts {1}", assertMsg, qfq.Key));
                            // Stored under "QueueFacts"; with one entry under 3301 this key is
                            // added once.
                            mCallBible.Facts.Add("QueueFacts", expectedCustomerFacts);
                            actualCustomerFacts.Clear();
                            actualCustomerFacts = null;                       
                        }
                    }
                }
            }
            #endregion Queue Facts 

            #region DeviceFacts 

            // Device facts are keyed by agent DN, and each inner dictionary holds one DeviceFacts
            // per call leg on that device.
            Dictionary<string, Dictionary<string, DeviceFacts>> allDeviceFacts = stats.DeviceFacts;

            Assert.AreEqual(allDeviceFacts.Count, 2, "AllDevicesFacts.Count");

            Assert.IsTrue(allDeviceFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
            // 2303 has two legs: the queue call it answered and the consultation leg it placed to
            // 2301.
            Assert.AreEqual(allDeviceFacts["2303"].Values.Count, 2, "AllDevicesFacts[2303].Values.Count");

            Assert.IsTrue(allDeviceFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            // 2301 has a single leg, the consultation it received and then hung up.
            Assert.AreEqual(allDeviceFacts["2301"].Values.Count, 1, "AllDevicesFacts[2301].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> dfq in allDeviceFacts)
            {
                // First Leg - on Queue
                if (dfq.Key == "2303")
                {
                    // ElementAt(0) and ElementAt(1) rely on the enumeration order of the inner
                    // dictionary putting the queue leg first and the consultation leg second.
                    DeviceFacts dFact = dfq.Value.Values.ElementAt(0);
                    actualCustomerFacts = dFact.ToDictionary();
                    Assert.IsTrue((actualCustomerFacts.Count == 67), string.Format("[{0}] Device Fact property count has changed [{1}]", assertMsg, actualCustomerFacts.Count));
                    Assert.IsTrue((dFact.DeviceInteractionKey != new Guid()), "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.InteractionKey != new Guid()), "dFact.InteractionKey != Guid.Empty");
                    // Only the queue leg carries a QueueInteractionKey; the other two device legs
                    // below assert it is empty.
                    Assert.IsTrue((dFact.QueueInteractionKey != new Guid()), "dFact.QueueInteractionKey != Guid.Empty");

                    expectedCustomerFacts = new System.Dynamic.ExpandoObject();
                    expectedCustomerFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expectedCustomerFacts.InteractionKey = dFact.InteractionKey;
                    expectedCustomerFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                    // OtherPartyDN and GlobalCallID are copied from the actual fact, so their
                    // values are not checked for device legs.
                    expectedCustomerFacts.OtherPartyDN = dFact.OtherPartyDN;
                    expectedCustomerFacts.GlobalCallID = dFact.GlobalCallID;
                    expectedCustomerFacts.NodeID = "2";
                    expectedCustomerFacts.DeviceID = "2303";
                    expectedCustomerFacts.DateKey = 20200430;
                    expectedCustomerFacts.ACDCount = 1;
                    // ACDDuration 60 runs from the 135202 answer to the 135302 completion.
                    expectedCustomerFacts.ACDDuration = 60;
                    expectedCustomerFacts.ACDRingingTime = 7;
                    // The ACD hold and customer hold numbers equal the 17 second hold in
                    // CustomerFacts.
                    expectedCustomerFacts.ACDHoldDuration = 17;
                    expectedCustomerFacts.ACDHoldCount = 1;
                    expectedCustomerFacts.CustomerHoldCount = 1;
                    expectedCustomerFacts.CustomerHoldDuration = 17;
                    expectedCustomerFacts.TimeKey = 135155;
                    expectedCustomerFacts.WorkTimerCount = 1;
                    // The 30 seconds of work timer are recorded on the queue leg of 2303, not on
                    // the consultation leg.
                    expectedCustomerFacts.WorkTimerDuration = 30;
                    expectedCustomerFacts.CompleteTimeStamp = "20200430 135302";

                    AssertMock(this, actualCustomerFacts, expectedCustomerFacts, string.Format("{0} DeviceFacts {1} Leg {2}", assertMsg, dfq.Key, 0));
                    AssertFacts(this, actualCustomerFacts, expectedCustomerFacts, string.Format("{0} DeviceFacts {1} Leg {2}", assertMsg, dfq.Key, 0));
                    actualCustomerFacts.Clear();
                    actualCustomerFacts = null;

                    // Second Leg - actual Agent
                    dFact = dfq.Value.Values.ElementAt(1);
                    // The second leg is re-counted with the same 67-entry guard, since it is a
                    // separate DeviceFacts object.
                    actualCustomerFacts = dFact.ToDictionary();
                    Assert.IsTrue((actualCustomerFacts.Count == 67), string.Format("[{0}] Device Fact property count has changed [{1}]", assertMsg, actualCustomerFacts.Count));
                    Assert.IsTrue((dFact.DeviceInteractionKey != new Guid()), "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.InteractionKey != new Guid()), "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.QueueInteractionKey == new Guid()), "dFact.QueueInteractionKe27y == Guid.Empty");

                    expectedCustomerFacts = new System.Dynamic.ExpandoObject();
                    expectedCustomerFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expectedCustomerFacts.InteractionKey = dFact.InteractionKey;
                    expectedCustomerFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                    expectedCustomerFacts.OtherPartyDN = dFact.OtherPartyDN;
                    expectedCustomerFacts.GlobalCallID = dFact.GlobalCallID;
                    expectedCustomerFacts.NodeID = "2";
                    expectedCustomerFacts.DeviceID = "2303";
                    expectedCustomerFacts.DateKey = 20200430;
                    // TransferOutCount is credited here even though the transfer was cancelled; no
                    // transfer-in is recorded for this leg.
                    expectedCustomerFacts.TransferOutCount = 1;
                    // The consultation leg starts at 135229 and completes at 135246, which is 17
                    // seconds, inside the 135202 to 135302 span of the queue leg.
                    expectedCustomerFacts.TimeKey = 135229;
                    expectedCustomerFacts.CompleteTimeStamp = "20200430 135246";

                    AssertMock(this, actualCustomerFacts, expectedCustomerFacts, string.Format("{0} DeviceFacts {1} Leg {2}", assertMsg, dfq.Key, 1));
                    AssertFacts(this, actualCustomerFacts, expectedCustomerFacts, string.Format("{0} DeviceFacts {1} Leg {2}", assertMsg, dfq.Key, 1));
                    actualCustomerFacts.Clear();
                    actualCustomerFacts = null;                     
                }

                // 2301 is Custom-Hangup
                if (dfq.Key == "2301")
                {                
                    DeviceFacts dFact = dfq.Value.Values.ElementAt(0);
                    actualCustomerFacts = dFact.ToDictionary();
                    Assert.IsTrue((actualCustomerFacts.Count == 67), string.Format("[{0}] Device Fact property count has changed [{1}]", assertMsg, actualCustomerFacts.Count));
                    Assert.IsTrue((dFact.DeviceInteractionKey != new Guid()), "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.InteractionKey != new Guid()), "dFact.InteractionKey != Guid.Empty");
                    // The 2301 leg came from another agent, not a queue, so its
                    // QueueInteractionKey stays empty.
                    Assert.IsTrue((dFact.QueueInteractionKey == new Guid()), "dFact.QueueInteractionKey == Guid.Empty");

                    expectedCustomerFacts = new System.Dynamic.ExpandoObject();
                    expectedCustomerFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expectedCustomerFacts.InteractionKey = dFact.InteractionKey;
                    expectedCustomerFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                    expectedCustomerFacts.OtherPartyDN = dFact.OtherPartyDN;
                    expectedCustomerFacts.GlobalCallID = dFact.GlobalCallID;
                    expectedCustomerFacts.NodeID = "2";
                    expectedCustomerFacts.DeviceID = "2301";
                    expectedCustomerFacts.DateKey = 20200430;
                    expectedCustomerFacts.AbandonCount = 1;
                    // AbandonDuration 17 is 135246 minus 135229, the whole life of this leg, so
                    // the consultation was never answered.
                    expectedCustomerFacts.AbandonDuration = 17;
                    expectedCustomerFacts.TransferInCount = 1;
                    // TransferInFromDevice is set as the integer 2303, while DeviceID above is a
                    // string.
                    expectedCustomerFacts.TransferInFromDevice = 2303;
                    expectedCustomerFacts.TimeKey = 135229;
                    expectedCustomerFacts.CompleteTimeStamp = "20200430 135246";

                    AssertMock(this, actualCustomerFacts, expectedCustomerFacts, string.Format("{0} DeviceFacts {1} Leg {2}", assertMsg, dfq.Key, 0));
                    AssertFacts(this, actualCustomerFacts, expectedCustomerFacts, string.Format("{0} DeviceFacts {1} Leg {2}", assertMsg, dfq.Key, 0));
                    actualCustomerFacts.Clear();
                    actualCustomerFacts = null;
                }
            }
            #endregion DeviceFacts 

            #region MergedDeviceFacts 
            // Merged device facts hold one row per device, so the count of 2 means both legs of
            // 2303 were folded into one row.
            List<DeviceFacts> mergedDeviceFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(mergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");
            // Together with the count of 2, these two Find checks prove the list holds exactly one
            // row for 2303 and one for 2301.
            Assert.IsNotNull(mergedDeviceFacts.Find(
                delegate (DeviceFacts item)
                {
                    if (item.DeviceID == "2303")
                        return true;
                    else
                        return false;
                }));

            Assert.IsNotNull(mergedDeviceFacts.Find(
                delegate (DeviceFacts item)
                {
                    if (item.DeviceID == "2301")
                        return true;
                    else
                        return false;
                }));

            foreach (DeviceFacts dFact in mergedDeviceFacts)
            {
                if (dFact.DeviceID == "2303")
                {
                    actualCustomerFacts = dFact.ToDictionary();
                    Assert.IsTrue((actualCustomerFacts.Count == 67), string.Format("[{0}] Device Fact property count has changed [{1}]", assertMsg, actualCustomerFacts.Count));
                    Assert.IsTrue((dFact.DeviceInteractionKey != new Guid()), "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.InteractionKey != new Guid()), "dFact.InteractionKey != Guid.Empty");
                    // The merged 2303 row keeps the non-empty QueueInteractionKey of the queue
                    // leg.
                    Assert.IsTrue((dFact.QueueInteractionKey != new Guid()), "dFact.QueueInteractionKey != Guid.Empty");

                    expectedCustomerFacts = new System.Dynamic.ExpandoObject();
                    expectedCustomerFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expectedCustomerFacts.InteractionKey = dFact.InteractionKey;
                    expectedCustomerFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                    // Unlike the per-leg checks, OtherPartyDN and GlobalCallID are not copied
                    // here, so the comparison covers only the properties set below.
                    expectedCustomerFacts.NodeID = "2";
                    expectedCustomerFacts.DeviceID = "2303";
                    expectedCustomerFacts.DateKey = 20200430;
                    expectedCustomerFacts.ACDCount = 1;
                    expectedCustomerFacts.ACDDuration = 60;
                    expectedCustomerFacts.ACDRingingTime = 7;
                    expectedCustomerFacts.ACDHoldDuration = 17;
                    expectedCustomerFacts.ACDHoldCount = 1;
                    expectedCustomerFacts.CustomerHoldCount = 1;
                    expectedCustomerFacts.CustomerHoldDuration = 17;
                    // TimeKey 135155 and CompleteTimeStamp 135302 come from the queue leg, not
                    // from the consultation leg's 135229 and 135246.
                    expectedCustomerFacts.TimeKey = 135155;
                    expectedCustomerFacts.WorkTimerCount = 1;
                    expectedCustomerFacts.WorkTimerDuration = 30;
                    expectedCustomerFacts.CompleteTimeStamp = "20200430 135302";
                    // TransferOutCount 1 comes from the second leg, so the merged row is the queue
                    // leg's values plus the consultation leg's count.
                    expectedCustomerFacts.TransferOutCount = 1;

                    AssertMock(this, actualCustomerFacts, expectedCustomerFacts, string.Format("{0} MergedDeviceFacts {1}", assertMsg, dFact.DeviceID));
                    AssertFacts(this, actualCustomerFacts, expectedCustomerFacts, string.Format("{0} MergedDeviceFacts {1}", assertMsg, dFact.DeviceID));
                    // The merged rows, not the per-leg rows, are stored in mCallBible, as
                    // "DeviceFacts1" for 2303 and "DeviceFacts2" for 2301.
                    mCallBible.Facts.Add("DeviceFacts1", expectedCustomerFacts);
                    actualCustomerFacts.Clear();
                    actualCustomerFacts = null;
                }

                if (dFact.DeviceID == "2301")
                {
                    actualCustomerFacts = dFact.ToDictionary();
                    Assert.IsTrue((actualCustomerFacts.Count == 67), string.Format("[{0}] Device Fact property count has changed [{1}]", assertMsg, actualCustomerFacts.Count));
                    Assert.IsTrue((dFact.DeviceInteractionKey != new Guid()), "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.InteractionKey != new Guid()), "dFact.InteractionKey != Guid.Empty");
                    // With a single leg, the merged 2301 row must equal its per-leg values,
                    // including the empty QueueInteractionKey.
                    Assert.IsTrue((dFact.QueueInteractionKey == new Guid()), "dFact.QueueInteractionKey == Guid.Empty");

                    expectedCustomerFacts = new System.Dynamic.ExpandoObject();
                    expectedCustomerFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expectedCustomerFacts.InteractionKey = dFact.InteractionKey;
                    expectedCustomerFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                    expectedCustomerFacts.NodeID = "2";
                    expectedCustomerFacts.DeviceID = "2301";
                    expectedCustomerFacts.DateKey = 20200430;
                    expectedCustomerFacts.AbandonCount = 1;
                    expectedCustomerFacts.AbandonDuration = 17;
                    expectedCustomerFacts.TransferInCount = 1;
                    expectedCustomerFacts.TransferInFromDevice = 2303;
                    expectedCustomerFacts.TimeKey = 135229;
                    expectedCustomerFacts.CompleteTimeStamp = "20200430 135246";

                    AssertMock(this, actualCustomerFacts, expectedCustomerFacts, string.Format("{0} MergedDeviceFacts {1}", assertMsg, dFact.DeviceID));
                    AssertFacts(this, actualCustomerFacts, expectedCustomerFacts, string.Format("{0} MergedDeviceFacts {1}", assertMsg, dFact.DeviceID));
                    // This is the last stored fact, so mCallBible ends with six entries for the
                    // interaction, customer, queue and two merged device rows.
                    mCallBible.Facts.Add("DeviceFacts2", expectedCustomerFacts);
                    actualCustomerFacts.Clear();
                    actualCustomerFacts = null;
                }
            }
            #endregion MergedDeviceFacts 
        }
        
    }
}
