/*
 * Runs one NUnit scenario whose expected values describe a call that a blind transfer moves from
 * messaging port 53072 into queue 88713, where agent 65937 answers it. The test registers the
 * agent, port and queue, loads the device manager, and fetches the stats for the scenario named
 * after the test method. It then checks facts in a fixed order: interaction, customer, queue, each
 * device leg, and merged device facts. For each fact it converts the fact to a dictionary, pins
 * the property count, and passes an ExpandoObject of expected values to AssertMock and
 * AssertFacts. Most of the expectation objects are also stored in mCallBible.Facts under a key for
 * their fact type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
        [Test]
        public void IVR_Q1A1_CustomerHangups()
        {
            // exp is assigned a fresh ExpandoObject before each expectation, so objects already
            // added to mCallBible.Facts keep their own values and are not overwritten by later
            // sections.
            dynamic exp = new System.Dynamic.ExpandoObject();

            // The final "3" matches the NodeID "3" expected for agent device 65937 below, while
            // the port and queue are tied to mMediaservers["6"] and expect NodeID "6".
            yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 65937, true, true, "3");
            // The port is attached through the media server's PKey, whereas the queue call on the
            // next line takes the server object itself.
            yf.AddMessagingPort(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, ((jaltaRen.BAL.DataAnalysis.Devices.Device)mMediaservers["6"]).PKey, "53072");
            yf.AddQueueToMedia(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers["6"], "P170", "88713");
            ((jaltaRen.BAL.DataAnalysis.Devices.DeviceMgr)statsMgr).Load();
            Dictionary<string, string> dict;

            // The current method's name, "IVR_Q1A1_CustomerHangups", is the argument GetStats
            // receives, so renaming the test changes which stats are requested.
            string thisTest = System.Reflection.MethodBase.GetCurrentMethod().Name;
            MitaiCallStats stats = this.GetStats(thisTest);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
            // Just used to decorate Assert messages
            string callScenarioCrediting = String.Format("CallScenarioCrediting.{0}", thisTest);

            #region Test Interaction Facts
            {
                var iFact = ((BaseStats)stats).InteractionFacts;

                dict = iFact.ToDictionary(true);
                // The count pins the fact's shape: adding or removing a property on the
                // interaction fact fails the test until both this count and the expected object
                // are updated; here six expected properties match the count of six.
                Assert.IsTrue(dict.Count == 6, String.Format("[{0}] Interaction Fact property count has changed [{1}]", callScenarioCrediting, dict.Count));

                exp = new System.Dynamic.ExpandoObject();
                exp.InteractionID = iFact.InteractionID;
                exp.ANI = "21660";
                exp.DNIS = "55556";
                // Timestamps use the "yyyyMMdd HHmmss" layout, so this call runs from 11:24:43 to
                // 11:29:57.
                exp.StartTime = "20200601 112443";
                exp.EndTime = "20200601 112957";
                exp.CallerID = "Private Name";


                AssertMock(dict, exp, string.Format("{0} InteractionFact", callScenarioCrediting));
                AssertFacts(dict, exp, string.Format("{0} InteractionFact", callScenarioCrediting));


            }

            // The expectation object, not the fact's dictionary, goes into mCallBible.Facts; dict
            // is then cleared and nulled before the next section reuses the variable.
            mCallBible.Facts.Add("InteractionFacts", exp);
            dict.Clear();
            dict = null;

            #endregion

            #region Test Customer Facts

            {
                var cFact = ((BaseStats)stats).CustomerFacts;
                dict = cFact.ToDictionary();

                // Keys are generated values, so the test copies them from the fact into the
                // expectation and only asserts separately that they are not Guid.Empty.
                Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dict.Count == 13, String.Format("[{0}] CustomerFact Fact property count has changed [{1}]", callScenarioCrediting, dict.Count));

                exp = new System.Dynamic.ExpandoObject();
                exp.InteractionKey = cFact.InteractionKey;
                exp.CallerNumber = "21660";
                exp.OtherPartyDN = "65937";
                // This GlobalCallID reappears on the agent leg of device 65937, while the port's
                // first leg carries a different one.
                exp.GlobalCallID = "CA357744302201064A9E";
                exp.OfferedTimeStamp = "20200601 112443";
                // From answer at 11:24:48 to completion at 11:29:56 is 308 seconds, the same
                // figure expected as ACDDuration on the agent device.
                exp.AnsweredTimeStamp = "20200601 112448";
                exp.CompletedTimeStamp = "20200601 112956";
                exp.HangUpTimeStamp = "20200601 112956";
                // DateKey and TimeKey are the integer forms of the date and time in
                // OfferedTimeStamp.
                exp.DateKey = 20200601;
                exp.TimeKey = 112443;

                AssertMock(dict, exp, string.Format("{0} CustomerFact", callScenarioCrediting));
                AssertFacts(dict, exp, string.Format("{0} CustomerFact", callScenarioCrediting));

            }

            mCallBible.Facts.Add("CustomerFacts", exp);
            dict.Clear();
            dict = null;
            #endregion

            #region Test Queue Facts
            {
            var allQFacts = ((BaseStats)stats).QueueFacts;
            // Exactly one queue with one fact under it is required, so the nested loops run their
            // body once and "QueueFacts" is added to mCallBible.Facts only once.
            Assert.AreEqual(allQFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(allQFacts.ContainsKey("88713"), "AllQueueFacts.ContainsKey(88713)");
            Assert.AreEqual(allQFacts["88713"].Values.Count, 1, "AllQueueFacts[88713].Values.Count");
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> allQFactsKVP in allQFacts)
            {
                if (allQFactsKVP.Key == "88713")
                {
                    foreach (KeyValuePair<string, QueueFacts> qFactKVP in allQFactsKVP.Value)
                    {
                        var qFact = qFactKVP.Value;

                        dict = qFact.ToDictionary();
                        Assert.IsTrue(dict.Count == 36, String.Format("{0} QueueFacts Property Count has changed [{1}]", callScenarioCrediting, dict.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        exp = new System.Dynamic.ExpandoObject();
                        exp.QueueInteractionKey = qFact.QueueInteractionKey;
                        exp.InteractionKey = qFact.InteractionKey;
                        exp.NodeID = "6";
                        exp.QueueID = "88713";
                        // Offered to the agent group at 11:24:47 and answered at 11:24:48, per the
                        // customer fact, gives the expected TimeToAnswer of 1.
                        exp.TimeToAnswer = 1;
                        exp.AnswerCount = 1;
                        exp.AnsweringAgentGroup = "533";
                        exp.AgentGroup1 = "533";
                        exp.TransferInCount = 1;
                        // These transfer-in values are the receiving side of the transfer-out
                        // expected on the second leg of device 53072 below.
                        exp.TransferInFromDevice = "53072";
                        exp.TransferInIsBlindTransfer = 1;
                        exp.OfferedToAgentGroup1TimeStamp = "20200601 112447";

                        exp.DateKey = 20200601;
                        // TimeKey follows the queue's offer time 11:24:47, not the interaction
                        // start at 11:24:43.
                        exp.TimeKey = 112447;

                        AssertMock(dict, exp, string.Format("{0} QueueFact", callScenarioCrediting));
                        AssertFacts(dict, exp, string.Format("{0} QueueFact", callScenarioCrediting));

                        mCallBible.Facts.Add("QueueFacts", exp);
                        dict.Clear();
                        dict = null;
                    }
                }
            }
            }
            #endregion

            #region Test Device Facts
            {
            // Verify each device leg
            var allDevFacts = ((BaseStats)stats).DeviceFacts;
            // Two devices are expected: port 53072 with two legs and agent 65937 with one.
            Assert.AreEqual(allDevFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(allDevFacts.ContainsKey("53072"), "AllDevicesFacts.ContainsKey(53072)");
            Assert.AreEqual(allDevFacts["53072"].Values.Count, 2, "AllDevicesFacts[53072].Values.Count");
            Assert.IsTrue(allDevFacts.ContainsKey("65937"), "AllDevicesFacts.ContainsKey(65937)");
            Assert.AreEqual(allDevFacts["65937"].Values.Count, 1, "AllDevicesFacts[65937].Values.Count");
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> allDevFactsKVP in allDevFacts)
            {
                if (allDevFactsKVP.Key == "53072")
                {
                    // ElementAt(0) and ElementAt(1) depend on the order in which the inner
                    // dictionary yields its values; the first is expected to be the non-ACD leg
                    // without a queue key and the second the transfer into queue 88713.
                    var dFact = allDevFacts["53072"].Values.ElementAt(0);

                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", callScenarioCrediting, dict.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // This leg comes before the queue, so its QueueInteractionKey must be empty;
                    // the second leg and the agent leg require a non-empty one.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");


                    exp = new System.Dynamic.ExpandoObject();
                    exp.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    exp.InteractionKey = dFact.InteractionKey;
                    exp.QueueInteractionKey = dFact.QueueInteractionKey;
                    exp.OtherPartyDN = "21660";
                    exp.GlobalCallID = "CA357744302201064A41";
                    exp.NodeID = "6";
                    exp.DeviceID = "53072";
                    exp.NonACDCount = 1;
                    // From the interaction start at 11:24:43 to this leg's hangup at 11:24:47 is 4
                    // seconds, the expected NonACDDuration.
                    exp.NonACDDuration = 4;
                    exp.HangupTimeStamp = "20200601 112447";
                    exp.CompleteTimeStamp = "20200601 112447";
                    exp.DateKey = 20200601;
                    exp.TimeKey = 112443;

                    AssertMock(dict, exp, string.Format("{0} DeviceFact Legs", callScenarioCrediting));
                    AssertFacts(dict, exp, string.Format("{0} DeviceFact Legs", callScenarioCrediting));
                    dict.Clear();
                    dict = null;


                    // dFact is reused for the second leg of the same device, and the same property
                    // count of 67 applies.
                    dFact = allDevFacts["53072"].Values.ElementAt(1);

                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", callScenarioCrediting, dict.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");


                    exp = new System.Dynamic.ExpandoObject();
                    exp.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    exp.InteractionKey = dFact.InteractionKey;
                    exp.QueueInteractionKey = dFact.QueueInteractionKey;
                    exp.OtherPartyDN = "88713";
                    exp.GlobalCallID = "CA357744302201064A92";
                    exp.NodeID = "6";
                    exp.DeviceID = "53072";
                    exp.TransferOutCount = 1;
                    exp.TransferOutToQueue = "88713";
                    exp.TransferOutResultIsTransferred = 1;
                    exp.HangupTimeStamp = "20200601 112447";
                    exp.CompleteTimeStamp = "20200601 112447";

                    exp.DateKey = 20200601;
                    exp.TimeKey = 112447;

                    AssertMock(dict, exp, string.Format("{0} DeviceFact Legs", callScenarioCrediting));
                    AssertFacts(dict, exp, string.Format("{0} DeviceFact Legs", callScenarioCrediting));
                    dict.Clear();
                    dict = null;


                }
                // This is a separate if rather than an else, but the two keys differ, so each
                // iteration matches at most one branch.
                if (allDevFactsKVP.Key == "65937")
                {
                    // Test the Agent #1 leg
                    var dFact = allDevFacts["65937"].Values.ElementAt(0);

                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", callScenarioCrediting, dict.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");


                    exp = new System.Dynamic.ExpandoObject();
                    exp.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    exp.InteractionKey = dFact.InteractionKey;
                    exp.QueueInteractionKey = dFact.QueueInteractionKey;
                    exp.OtherPartyDN = "21660";
                    exp.GlobalCallID = "CA357744302201064A9E";
                    // Node "3" here, against "6" for the port legs, ties back to the arguments
                    // given at setup.
                    exp.NodeID = "3";
                    exp.DeviceID = "65937";
                    exp.ACDRingingTime = 1;
                    exp.ACDCount = 1;
                    // 308 seconds matches the customer fact's span from answer at 11:24:48 to
                    // completion at 11:29:56.
                    exp.ACDDuration = 308;
                    exp.WorkTimerCount = 1;
                    exp.WorkTimerDuration = 0;
                    // The agent leg completes at 11:29:57, the interaction's EndTime, one second
                    // after the customer fact's CompletedTimeStamp.
                    exp.CompleteTimeStamp = "20200601 112957";
                    exp.DateKey = 20200601;
                    exp.TimeKey = 112447;

                    AssertMock(dict, exp, string.Format("{0} DeviceFact Legs", callScenarioCrediting));
                    AssertFacts(dict, exp, string.Format("{0} DeviceFact Legs", callScenarioCrediting));
                    dict.Clear();
                    dict = null;
                }
            }

            // Verify Merged Device Facts
            var allMergedDevFacts = ((BaseStats)stats).MergedDeviceFacts;
            // Merged facts are expected one per DeviceID, so the three legs checked above become
            // two entries.
            Assert.AreEqual(allMergedDevFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(allMergedDevFacts.Find(item => item.DeviceID == "53072"));
            Assert.IsNotNull(allMergedDevFacts.Find(item => item.DeviceID == "65937"));
            foreach (DeviceFacts dFact in allMergedDevFacts)
            {
                if (dFact.DeviceID == "53072")
                {
                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", callScenarioCrediting, dict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");


                    // The merged 53072 fact combines both legs: it takes the NonACD count,
                    // duration and TimeKey 112443 from leg one, and the transfer-out fields and a
                    // non-empty QueueInteractionKey from leg two. OtherPartyDN and GlobalCallID
                    // are not part of this expectation.
                    exp = new System.Dynamic.ExpandoObject();
                    exp.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    exp.InteractionKey = dFact.InteractionKey;
                    exp.QueueInteractionKey = dFact.QueueInteractionKey;
                    exp.NodeID = "6";
                    exp.DeviceID = "53072";
                    exp.NonACDCount = 1;
                    exp.NonACDDuration = 4;
                    exp.TransferOutCount = 1;
                    exp.TransferOutToQueue = "88713";
                    exp.TransferOutResultIsTransferred = 1;
                    exp.HangupTimeStamp = "20200601 112447";
                    exp.CompleteTimeStamp = "20200601 112447";
                    exp.DateKey = 20200601;
                    exp.TimeKey = 112443;

                    AssertMock(dict, exp, string.Format("{0} Merged DeviceFact", callScenarioCrediting));
                    AssertFacts(dict, exp, string.Format("{0} Merged DeviceFact", callScenarioCrediting));
                    // The port is stored as "DeviceFacts1" and the agent as "DeviceFacts2", so
                    // these keys follow the DeviceID match, not the order of the merged list.
                    mCallBible.Facts.Add("DeviceFacts1", exp);
                    dict.Clear();
                    dict = null;
                }
                if (dFact.DeviceID == "65937")
                {
                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", callScenarioCrediting, dict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    // The merged agent fact expects the same values as its single leg, since there
                    // is no second leg to combine.
                    exp = new System.Dynamic.ExpandoObject();
                    exp.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    exp.InteractionKey = dFact.InteractionKey;
                    exp.QueueInteractionKey = dFact.QueueInteractionKey;
                    exp.NodeID = "3";
                    exp.DeviceID = "65937";
                    exp.ACDRingingTime = 1;
                    exp.ACDCount = 1;
                    exp.ACDDuration = 308;
                    exp.WorkTimerCount = 1;
                    exp.WorkTimerDuration = 0;
                    exp.CompleteTimeStamp = "20200601 112957";
                    exp.DateKey = 20200601;
                    exp.TimeKey = 112447;

                    AssertMock(dict, exp, string.Format("{0} Merged DeviceFact", callScenarioCrediting));
                    AssertFacts(dict, exp, string.Format("{0} Merged DeviceFact", callScenarioCrediting));
                    mCallBible.Facts.Add("DeviceFacts2", exp);
                    dict.Clear();
                    dict = null;
                }
            }
            }
            #endregion
        }
    }
}
