/*
 * An NUnit test of the facts built for a call offered at 23:59:56 on 20200601 and ended at
 * 00:03:56 on 20200602, so that it crosses midnight. It registers agent 66075, queue 70067 and
 * port 50820, then calls statsMgr.Load() and gets the stats for this test by its method name. It
 * then checks five stages in order: interaction, customer, queue, per-leg device and merged device
 * facts. Each stage checks the field count and the non-empty keys, then compares the fact's
 * dictionary with an ExpandoObject of expected values. The interaction, customer, queue and merged
 * device expectations are also stored in mCallBible.Facts under fixed names.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Common;
using jaltaRen.Configuration;

#endregion

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// Test Call Scenario Crediting functionality of ElderixStats.
    /// </summary>
    /// <remarks>
    /// 505595-MtoP
    /// </remarks>
    internal partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
        #region Class Specific Code ****************************************

        [Test]
        public void OverMidnightCall2_505595()
        {
            // The node "3" given here matches the NodeID 3 expected on device 66075, and media
            // server "5" matches the NodeID 5 expected on the queue and on device 50820.
            yf.AddAgent(Global.YoursiteDS, 66075, true, true, "3");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["5"], "P524", "70067");
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["5"].PKey, "50820");
            // Load runs only after all three setup calls, so the agent, queue and port added above
            // are in place before the stats are read.
            statsMgr.Load();
            dynamic dynamicObject = new System.Dynamic.ExpandoObject();

            #region Stage - Call Data

            // GetStats receives the current method's name, OverMidnightCall2_505595, so renaming
            // this test changes what it is given.
            BaseStats stats = GetStats(MethodBase.GetCurrentMethod().Name, null);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            #endregion


            #region Stage - Interaction
            var iFacts = stats.InteractionFacts;
            int iFactsPropertyCount;

            // dynamicObject and iMockFact are reused by every stage: each stage gets a new
            // ExpandoObject and assigns a new dictionary before filling them.
            dynamicObject = new System.Dynamic.ExpandoObject();
            Dictionary<string, string> iMockFact;
            // The prefix appears in every assertion message, so a failure shows which stage and
            // device it came from.
            const string idAssertPrefix = "CallScenarioCrediting.OverMidnightCall2_505595";

            iMockFact = iFacts.ToDictionary(true);

            iFactsPropertyCount = iMockFact.Count;
            // The count guard fails whenever the interaction fact type gains or loses a property,
            // even if the values compared below are still correct. The expected object lists all
            // six fields.
            Assert.IsTrue(iFactsPropertyCount == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", idAssertPrefix, iFactsPropertyCount));

            // InteractionID is copied from the fact itself, so the comparison below can't detect a
            // wrong value for it.
            dynamicObject.InteractionID = iFacts.InteractionID;
            dynamicObject.ANI = "22188";
            dynamicObject.CallerID = "Private Name";
            dynamicObject.DNIS = "55559";
            // The span from 23:59:56 to 00:03:56 is 240 seconds, across the date change from
            // 20200601 to 20200602.
            dynamicObject.EndTime = "20200602 000356";
            dynamicObject.StartTime = "20200601 235956";

            AssertMock(iMockFact, dynamicObject, string.Format("{0} InteractionFact", idAssertPrefix));
            AssertFacts(iMockFact, dynamicObject, string.Format("{0} InteractionFact", idAssertPrefix));
            // Each stored expectation is kept under a fixed key: InteractionFacts, CustomerFacts,
            // QueueFacts1, DeviceFacts1 and DeviceFacts2.
            mCallBible.Facts.Add("InteractionFacts", dynamicObject);

            iFacts = null;
            iMockFact.Clear();
            iMockFact = null;
            #endregion


            #region Stage - CustomerFacts
            var cFact = stats.CustomerFacts;
            int cFactPropertyCount;

            iMockFact = cFact.ToDictionary();

            // The expected object copies InteractionKey from the fact, so only this assertion
            // guards against an empty key.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");

            cFactPropertyCount = iMockFact.Count;
            // Only nine of the 13 customer fields are given expected values below.
            Assert.IsTrue(cFactPropertyCount == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", idAssertPrefix, cFactPropertyCount));

            dynamicObject = new System.Dynamic.ExpandoObject();
            dynamicObject.InteractionKey = cFact.InteractionKey;
            dynamicObject.AnsweredTimeStamp = "20200602 000001";
            dynamicObject.CallerNumber = "22188";
            dynamicObject.CompletedTimeStamp = "20200602 000355";
            // DateKey 20200601 and TimeKey 235956 follow the offered time, 23:59:56 before
            // midnight, not the answer or completion times after it.
            dynamicObject.DateKey = 20200601;
            // This GlobalCallID is the same string expected later on device 66075, and it differs
            // from both legs on port 50820.
            dynamicObject.GlobalCallID = "62193CDBD1CF011420BE";
            dynamicObject.OfferedTimeStamp = "20200601 235956";
            dynamicObject.OtherPartyDN = "66075";
            dynamicObject.TimeKey = 235956;

            AssertMock(iMockFact, dynamicObject, string.Format("{0} CustomerFact", idAssertPrefix));
            AssertFacts(iMockFact, dynamicObject, string.Format("{0} CustomerFact", idAssertPrefix));

            mCallBible.Facts.Add("CustomerFacts", dynamicObject);

            cFact = null;
            iMockFact.Clear();
            iMockFact = null;
            #endregion


            #region Stage - QueueFacts
            var queueFacts = stats.QueueFacts;

            // The call passes through exactly one queue, and that queue holds a single fact.
            Assert.AreEqual(queueFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(queueFacts.ContainsKey("70067"), "AllQueueFacts.ContainsKey(70068)");

            Assert.AreEqual(queueFacts["70067"].Values.Count, 1, "AllQueueFacts[70068].Values.Count");

            // Only key 70067 is inspected. The count assertion above rules out other keys, so the
            // loop body runs once.
            foreach (var qFacts in queueFacts)
            {
                if (qFacts.Key == "70067")
                {
                    var qf = qFacts.Value.Values.ElementAt(0);

                    iMockFact = qf.ToDictionary();
                    // 36 fields exist on the queue fact, but only 13 are set in the expected
                    // object.
                    Assert.IsTrue(iMockFact.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", idAssertPrefix, iMockFact.Count));
                    Assert.IsTrue(qf.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qf.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    dynamicObject = new System.Dynamic.ExpandoObject();
                    dynamicObject.QueueInteractionKey = qf.QueueInteractionKey;
                    dynamicObject.InteractionKey = qf.InteractionKey;
                    dynamicObject.AgentGroup1 = "522";
                    dynamicObject.AnswerCount = 1;  //The agent did answer
                    dynamicObject.AnsweringAgentGroup = "522";
                    // DateKey 20200602 follows OfferedToAgentGroup1TimeStamp, 00:00:00. The
                    // customer fact keeps 20200601 because its offered time was before midnight.
                    dynamicObject.DateKey = 20200602;
                    dynamicObject.NodeID = 5;
                    dynamicObject.OfferedToAgentGroup1TimeStamp = "20200602 000000";
                    dynamicObject.QueueID = "70067";
                    // One second separates 00:00:00, when the call was offered to the agent group,
                    // from 00:00:01, the customer fact's answered time.
                    dynamicObject.TimeToAnswer = 1; //Answered within the second!
                    dynamicObject.TransferInCount = 1;
                    // The call arrives from port 50820 by a blind transfer. This mirrors
                    // TransferOutToQueue 70067 on leg 1 of that port below.
                    dynamicObject.TransferInFromDevice = "50820";
                    dynamicObject.TransferInIsBlindTransfer = 1;
                    AssertMock(iMockFact, dynamicObject, string.Format("{0} QueueFact", idAssertPrefix));
                    AssertFacts(iMockFact, dynamicObject, string.Format("{0} QueueFact", idAssertPrefix));

                    mCallBible.Facts.Add("QueueFacts1", dynamicObject);

                    iMockFact.Clear();
                    iMockFact = null;
                }
            }
            #endregion


            #region Stage - DeviceFacts
            var deviceFacts = stats.DeviceFacts;

            // Exactly two device keys are expected: port 50820 with two legs, and agent 66075 with
            // one.
            Assert.AreEqual(deviceFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(deviceFacts.ContainsKey("50820"), "AllDevicesFacts.ContainsKey(53001)");
            Assert.AreEqual(deviceFacts["50820"].Values.Count, 2, "AllDevicesFacts[53001].Values.Count");

            Assert.IsTrue(deviceFacts.ContainsKey("66075"), "AllDevicesFacts.ContainsKey(65177)");
            Assert.AreEqual(deviceFacts["66075"].Values.Count, 1, "AllDevicesFacts[65177].Values.Count");

            foreach (var dFacts in deviceFacts)
            {
                if (dFacts.Key == "50820")
                {
                    // The legs are read by position, so the test depends on Values yielding the
                    // 23:59:56 leg first and the post-midnight leg second.
                    var df0 = dFacts.Value.Values.ElementAt(0);


                    iMockFact = df0.ToDictionary();

                    iFactsPropertyCount = iMockFact.Count;
                    Assert.IsTrue(iFactsPropertyCount == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", idAssertPrefix, iFactsPropertyCount));

                    Assert.IsTrue(df0.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df0.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Leg 0 must have an empty QueueInteractionKey, while leg 1 and the agent's
                    // leg must have non-empty ones.
                    Assert.IsTrue(df0.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dynamicObject = new System.Dynamic.ExpandoObject();
                    dynamicObject.DeviceInteractionKey = df0.DeviceInteractionKey;
                    dynamicObject.InteractionKey = df0.InteractionKey;
                    dynamicObject.QueueInteractionKey = df0.QueueInteractionKey;
                    dynamicObject.CompleteTimeStamp = "20200602 000000";
                    // DateKey 20200601 with TimeKey 235956 dates this leg from before midnight,
                    // even though it hangs up at 00:00:00 on 20200602.
                    dynamicObject.DateKey = 20200601;
                    dynamicObject.DeviceID = "50820";
                    dynamicObject.GlobalCallID = "62193CDBD1CF0114206D";
                    dynamicObject.HangupTimeStamp = "20200602 000000";
                    dynamicObject.NodeID = 5;
                    dynamicObject.NonACDCount = 1;
                    // A ringing time of 1 and a duration of 3 together cover the four seconds from
                    // 23:59:56 to the 00:00:00 hangup.
                    dynamicObject.NonACDDuration = 3;
                    dynamicObject.NonACDRingingTime = 1;
                    dynamicObject.OtherPartyDN = "22188";
                    dynamicObject.TimeKey = 235956;
                    AssertMock(iMockFact, dynamicObject, string.Format("{0} DeviceFacts {1} Leg {2}", idAssertPrefix, dFacts.Key, 0));
                    AssertFacts(iMockFact, dynamicObject, string.Format("{0} DeviceFacts {1} Leg {2}", idAssertPrefix, dFacts.Key, 0));

                    iMockFact.Clear();
                    iMockFact = null;

                    // The second leg on the same port is the transfer to queue 70067. It carries
                    // no NonACD counters but does carry the transfer-out fields.
                    var df1 = dFacts.Value.Values.ElementAt(1);

                    iMockFact = df1.ToDictionary();

                    iFactsPropertyCount = iMockFact.Count;
                    Assert.IsTrue(iFactsPropertyCount == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", idAssertPrefix, iFactsPropertyCount));

                    Assert.IsTrue(df1.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df1.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(df1.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    dynamicObject = new System.Dynamic.ExpandoObject();
                    dynamicObject.DeviceInteractionKey = df1.DeviceInteractionKey;
                    dynamicObject.InteractionKey = df1.InteractionKey;
                    dynamicObject.QueueInteractionKey = df1.QueueInteractionKey;
                    dynamicObject.CompleteTimeStamp = "20200602 000000";
                    // This leg gets DateKey 20200602 and no TimeKey in its expected values, unlike
                    // leg 0.
                    dynamicObject.DateKey = 20200602;
                    dynamicObject.DeviceID = "50820";
                    dynamicObject.GlobalCallID = "62193CDBD1CF011420B5";
                    dynamicObject.HangupTimeStamp = "20200602 000000";
                    dynamicObject.NodeID = 5;
                    dynamicObject.OtherPartyDN = "70067";
                    dynamicObject.TransferOutCount = 1;
                    dynamicObject.TransferOutResultIsTransferred = 1;
                    dynamicObject.TransferOutToQueue = "70067";

                    AssertMock(iMockFact, dynamicObject, string.Format("{0} DeviceFacts {1} Leg {2}", idAssertPrefix, dFacts.Key, 1));
                    AssertFacts(iMockFact, dynamicObject, string.Format("{0} DeviceFacts {1} Leg {2}", idAssertPrefix, dFacts.Key, 1));


                    iMockFact.Clear();
                    iMockFact = null;
                }

                // A separate if, not an else, is used here. Each key matches at most one branch,
                // and any other key is skipped.
                if (dFacts.Key == "66075")
                {
                    var df2 = dFacts.Value.Values.ElementAt(0);

                    iMockFact = df2.ToDictionary();

                    iFactsPropertyCount = iMockFact.Count;
                    Assert.IsTrue(iFactsPropertyCount == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", idAssertPrefix, iFactsPropertyCount));

                    Assert.IsTrue(df2.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df2.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(df2.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    dynamicObject = new System.Dynamic.ExpandoObject();
                    dynamicObject.DeviceInteractionKey = df2.DeviceInteractionKey;
                    dynamicObject.InteractionKey = df2.InteractionKey;
                    dynamicObject.QueueInteractionKey = df2.QueueInteractionKey;
                    dynamicObject.ACDCount = 1;
                    // 234 seconds is the span from the customer fact's answered time, 00:00:01, to
                    // its completed time, 00:03:55.
                    dynamicObject.ACDDuration = 234;
                    dynamicObject.ACDRingingTime = 1;
                    // The agent leg completes at 00:03:56, the interaction EndTime. This is one
                    // second after the customer fact's CompletedTimeStamp.
                    dynamicObject.CompleteTimeStamp = "20200602 000356";
                    dynamicObject.DateKey = 20200602;
                    dynamicObject.DeviceID = "66075";
                    dynamicObject.GlobalCallID = "62193CDBD1CF011420BE";
                    dynamicObject.HangupTimeStamp = "20200602 000356";
                    dynamicObject.NodeID = 3;
                    dynamicObject.OtherPartyDN = "22188";
                    // WorkTimerCount appears only on the agent device, in both its per-leg and
                    // merged expectations.
                    dynamicObject.WorkTimerCount = 1;

                    AssertMock(iMockFact, dynamicObject, string.Format("{0} DeviceFacts {1} Leg {2}", idAssertPrefix, dFacts.Key, 0));
                    AssertFacts(iMockFact, dynamicObject, string.Format("{0} DeviceFacts {1} Leg {2}", idAssertPrefix, dFacts.Key, 0));

                    iMockFact.Clear();
                    iMockFact = null;
                }
            }
            #endregion


            #region Stage - MergedDeviceFacts
            // Merging reduces the three device legs to one fact per device, so two are expected,
            // and each is looked up by DeviceID rather than by position.
            var mergedDeviceFacts = stats.MergedDeviceFacts;

            Assert.AreEqual(mergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");

            // Find is used only to assert that each device is present. The loop below does the
            // value checks.
            Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "50820"));
            Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "66075"));

            foreach (var mergedDeviceFact in mergedDeviceFacts)
            {
                if (mergedDeviceFact.DeviceID == "50820")
                {
                    iMockFact = mergedDeviceFact.ToDictionary();

                    iFactsPropertyCount = iMockFact.Count;
                    Assert.IsTrue(iFactsPropertyCount == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", idAssertPrefix, iFactsPropertyCount));

                    Assert.IsTrue(mergedDeviceFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedDeviceFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The merged fact for 50820 must have a non-empty QueueInteractionKey, which
                    // only leg 1 had.
                    Assert.IsTrue(mergedDeviceFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    dynamicObject = new System.Dynamic.ExpandoObject();
                    dynamicObject.DeviceInteractionKey = mergedDeviceFact.DeviceInteractionKey;
                    dynamicObject.InteractionKey = mergedDeviceFact.InteractionKey;
                    dynamicObject.QueueInteractionKey = mergedDeviceFact.QueueInteractionKey;
                    dynamicObject.CompleteTimeStamp = "20200602 000000";
                    // The merged 50820 expectations combine both legs. DateKey, TimeKey and the
                    // NonACD counters match leg 0, while the transfer-out fields match leg 1.
                    // GlobalCallID and OtherPartyDN are not listed, although each leg had them.
                    dynamicObject.DateKey = 20200601;
                    dynamicObject.DeviceID = "50820";
                    dynamicObject.HangupTimeStamp = "20200602 000000";
                    dynamicObject.NodeID = 5;
                    dynamicObject.NonACDCount = 1;
                    dynamicObject.NonACDDuration = 3;
                    dynamicObject.NonACDRingingTime = 1;
                    dynamicObject.TimeKey = 235956;
                    dynamicObject.TransferOutCount = 1;
                    dynamicObject.TransferOutResultIsTransferred = 1;
                    dynamicObject.TransferOutToQueue = "70067";

                    AssertMock(iMockFact, dynamicObject, string.Format("{0} MergedDeviceFacts {1}", idAssertPrefix, mergedDeviceFact.DeviceID));
                    AssertFacts(iMockFact, dynamicObject, string.Format("{0} MergedDeviceFacts {1}", idAssertPrefix, mergedDeviceFact.DeviceID));

                    // The stored device expectations come from the merged facts; the per-leg
                    // expectations above are checked but not stored.
                    mCallBible.Facts.Add("DeviceFacts1", dynamicObject);

                    iMockFact.Clear();
                    iMockFact = null;
                }

                if (mergedDeviceFact.DeviceID == "66075")
                {
                    iMockFact = mergedDeviceFact.ToDictionary();

                    iFactsPropertyCount = iMockFact.Count;
                    Assert.IsTrue(iFactsPropertyCount == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", idAssertPrefix, iFactsPropertyCount));

                    Assert.IsTrue(mergedDeviceFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedDeviceFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedDeviceFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    dynamicObject = new System.Dynamic.ExpandoObject();
                    dynamicObject.DeviceInteractionKey = mergedDeviceFact.DeviceInteractionKey;
                    dynamicObject.InteractionKey = mergedDeviceFact.InteractionKey;
                    dynamicObject.QueueInteractionKey = mergedDeviceFact.QueueInteractionKey;
                    dynamicObject.ACDCount = 1;
                    // The agent's merged values repeat its single leg. They differ only in
                    // omitting GlobalCallID and OtherPartyDN, since there was no second leg to
                    // combine.
                    dynamicObject.ACDDuration = 234;
                    dynamicObject.ACDRingingTime = 1;
                    dynamicObject.CompleteTimeStamp = "20200602 000356";
                    dynamicObject.DateKey = 20200602;
                    dynamicObject.DeviceID = "66075";
                    dynamicObject.HangupTimeStamp = "20200602 000356";
                    dynamicObject.NodeID = 3;
                    dynamicObject.WorkTimerCount = 1;

                    AssertMock(iMockFact, dynamicObject, string.Format("{0} MergedDeviceFacts {1}", idAssertPrefix, mergedDeviceFact.DeviceID));
                    AssertFacts(iMockFact, dynamicObject, string.Format("{0} MergedDeviceFacts {1}", idAssertPrefix, mergedDeviceFact.DeviceID));

                    // DeviceFacts2 is added only when the 66075 branch runs, and the Find
                    // assertion above requires that it does.
                    mCallBible.Facts.Add("DeviceFacts2", dynamicObject);

                    iMockFact.Clear();
                    iMockFact = null;
                }
            }
            #endregion
        }
        #endregion
    }
}
