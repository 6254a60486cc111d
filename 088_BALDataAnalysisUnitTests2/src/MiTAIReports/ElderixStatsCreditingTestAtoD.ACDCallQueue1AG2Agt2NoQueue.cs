/*
 * Replays one captured call and checks every level of statistics produced from it. The call comes
 * from outside, reaches messaging port 1501, is blind-transferred to queue 1700, and is answered
 * by agent 1002. Devices are registered through yf and loaded with statsMgr.Load() before GetStats
 * is called, so the stats can resolve those numbers. Each fact section follows the same steps:
 * convert the fact to a dictionary, pin its property count, build an ExpandoObject of expected
 * values, and pass both to AssertMock and AssertFacts in both argument orders. Each passing
 * expected object is then stored in mCallBible.Facts.
 */
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD: ElderixStatsCreditingParent
    {
        /// <summary>
        /// The scenario has a single agent in a single agent group, and no call waits in the queue:
        /// the queue offers the call at 141320 and the agent answers at 141325.
        /// </summary>
        [Test]
        public void ACDCallQueue1AG2Agt2NoQueue()
        {
            // Setup mocks

            // Dialed numbers
            yf.AddExtn(Global.YoursiteDS, "3", "1002", ExtensionTypes.Agent);

            // Add agents
            yf.AddAgent(Global.YoursiteDS, 1002, true, true, "3");

            // Add queue
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["2"], "P170", "1700");

            // Add Messaging
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1501");

            // Load Devices
            statsMgr.Load();

            // Setup Captures
            string lCurrentTestName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // The test's own method name is the first argument, so renaming this method changes
            // the name GetStats is asked for. The second argument is null.
            MitaiCallStats lMitaiStats = GetStats(lCurrentTestName, null);
            Assert.IsNotNull(lMitaiStats, "Stats is NULL");
            Assert.IsNotNull(lMitaiStats.DeviceMgr, "DeviceMgr is NULL");

            // Interaction Facts
            string lFactsTitle = string.Format("CallScenarioCrediting.{0}", lCurrentTestName);
            // InteractionFacts is converted with ToDictionary(true). Every other fact type in this
            // test uses the parameterless overload.
            InteractionFacts iFact = lMitaiStats.InteractionFacts;
            Dictionary<string, string> lWriteableProperties = iFact.ToDictionary(true);

            // The count of 6 equals the six properties set on the expected object below. If a
            // property is added to InteractionFacts, this fails until the test is updated to cover
            // it.
            Assert.IsTrue(lWriteableProperties.Count() == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", lFactsTitle, lWriteableProperties.Count()));

            dynamic lExpandoObj = new ExpandoObject();
            // InteractionID is copied from the actual fact, so it is not checked here.
            lExpandoObj.InteractionID = iFact.InteractionID;
            lExpandoObj.ANI = "2345678";
            // DNIS is the messaging port registered in setup, which is the first device the call
            // reaches.
            lExpandoObj.DNIS = "1501";
            lExpandoObj.StartTime = "20200408 141319";
            // EndTime minus StartTime is 141347 − 141319, which is 28 seconds for the whole
            // interaction.
            lExpandoObj.EndTime = "20200408 141347";
            lExpandoObj.CallerID = "C.External 2";
            AssertMock(lWriteableProperties, lExpandoObj, string.Format("{0} InteractionFact", lFactsTitle));
            AssertFacts(lExpandoObj, lWriteableProperties, string.Format("{0} InteractionFact", lFactsTitle));

            // The key is fixed. It is added once per test run.
            mCallBible.Facts.Add("InteractionFacts", lExpandoObj);

            iFact = null;
            // The dictionary is cleared and the variable nulled, so each section must obtain a
            // fresh dictionary from its own ToDictionary call.
            lWriteableProperties.Clear();
            lWriteableProperties = null;

            // Customer Facts
            CustomerFacts cFact = lMitaiStats.CustomerFacts;
            lWriteableProperties = cFact.ToDictionary();
            
            // Emptiness is checked here because the expected InteractionKey is copied from the
            // actual fact, and the comparisons below cannot detect an empty key.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // The expected object sets 10 of the 13 properties.
            Assert.IsTrue(lWriteableProperties.Count() == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", lFactsTitle, lWriteableProperties.Count()));

            lExpandoObj = new ExpandoObject();
            lExpandoObj.InteractionKey = cFact.InteractionKey;
            lExpandoObj.CallerNumber = "2345678";
            // The other party is the answering agent, not the messaging port where the call first
            // arrived.
            lExpandoObj.OtherPartyDN = "1002";
            lExpandoObj.IsInternal = false;
            // The same GlobalCallID is expected on agent 1002's device fact, which ties the
            // customer view to the answered leg.
            lExpandoObj.GlobalCallID = "B3B229693A7901434E2B";
            lExpandoObj.OfferedTimeStamp = "20200408 141319";
            // Answered minus offered is 141325 − 141319, which is 6 seconds. This spans both the
            // port leg and queue ringing.
            lExpandoObj.AnsweredTimeStamp = "20200408 141325";
            lExpandoObj.CompletedTimeStamp = "20200408 141347";
            lExpandoObj.DateKey = 20200408;
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp written as
            // integers: "20200408 141319" gives 20200408 and 141319.
            lExpandoObj.TimeKey = 141319;

            AssertMock(lWriteableProperties, lExpandoObj, string.Format("{0} CustomerFact", lFactsTitle));
            AssertFacts(lExpandoObj, lWriteableProperties, string.Format("{0} CustomerFact", lFactsTitle));

            mCallBible.Facts.Add("CustomerFacts", lExpandoObj);

            cFact = null;
            lWriteableProperties.Clear();
            lWriteableProperties = null;

            // Queue Facts
            Dictionary<string, Dictionary<string, QueueFacts>> lqFacts = lMitaiStats.QueueFacts;

            // There is exactly one queue number key, 1700, holding one entry. The nested loops
            // therefore run once, and the "QueueFacts" key is added only once.
            Assert.AreEqual(1, lqFacts.Count, "AllQueueFacts.Count");
            Assert.IsTrue(lqFacts.ContainsKey("1700"), "AllQueueFacts.ContainsKey(1700)");
            Assert.AreEqual(1, lqFacts["1700"].Values.Count, "AllQueueFacts[1700].Values.Count");
           
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> item_qScenarios in lqFacts)
            {
                foreach (KeyValuePair<string, QueueFacts> item_qFacts in item_qScenarios.Value)
                {
                    QueueFacts qFact = item_qFacts.Value;
                    lWriteableProperties = qFact.ToDictionary();
                    // Queue facts expose 36 properties. Only those with non-default meaning in
                    // this scenario are set on the expected object.
                    Assert.IsTrue(lWriteableProperties.Count() == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", lFactsTitle, lWriteableProperties.Count()));

                    // Link tests
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    lExpandoObj = new ExpandoObject();
                    lExpandoObj.QueueInteractionKey = qFact.QueueInteractionKey;
                    lExpandoObj.InteractionKey = qFact.InteractionKey;

                    // NodeID 2 is the same number as the media server key the queue was attached
                    // to in setup.
                    lExpandoObj.NodeID = 2;
                    lExpandoObj.QueueID = 1700;
                    // Offered to agent group at 141320 and answered at 141325 gives 5 seconds.
                    // This matches agent 1002's ACDRingingTime.
                    lExpandoObj.TimeToAnswer = 5;
                    lExpandoObj.AnswerCount = 1;
                    // The answering group and the first group offered are both 101, since only one
                    // group is involved.
                    lExpandoObj.AnsweringAgentGroup = 101;
                    lExpandoObj.AgentGroup1 = 101;
                    lExpandoObj.OfferedToAgentGroup1TimeStamp = "20200408 141320";
                    // The transfer source is the messaging port. It matches device 1501's
                    // TransferOutToQueue of 1700.
                    lExpandoObj.TransferInFromDevice = 1501;
                    lExpandoObj.TransferInCount = 1;
                    lExpandoObj.TransferInIsBlindTransfer = 1;

                    lExpandoObj.DateKey = 20200408;
                    // TimeKey 141320 comes from the queue offer time, one second after the
                    // interaction start of 141319.
                    lExpandoObj.TimeKey = 141320;

                    AssertMock(lWriteableProperties, lExpandoObj, string.Format("{0} QueueFact", lFactsTitle));
                    AssertFacts(lExpandoObj, lWriteableProperties, string.Format("{0} QueueFact", lFactsTitle));

                    mCallBible.Facts.Add("QueueFacts", lExpandoObj);

                    lWriteableProperties.Clear();
                    lWriteableProperties = null;
                }
            }

            // Device Facts
            Dictionary<string, Dictionary<string, DeviceFacts>> lDeviceInteractionScenarios = lMitaiStats.DeviceFacts;

            // Device 1501 has two legs and agent 1002 has one. With exactly two keys, both
            // present, the branches below cover every entry.
            Assert.AreEqual(2, lDeviceInteractionScenarios.Count, "AllDevicesFacts.Count");
            Assert.IsTrue(lDeviceInteractionScenarios.ContainsKey("1501"), "AllDevicesFacts.ContainsKey(1501)");
            Assert.AreEqual(2, lDeviceInteractionScenarios["1501"].Values.Count, "AllDevicesFacts[1501].Values.Count");

            Assert.IsTrue(lDeviceInteractionScenarios.ContainsKey("1002"), "AllDevicesFacts.ContainsKey(1002)");
            Assert.AreEqual(1, lDeviceInteractionScenarios["1002"].Values.Count, "AllDevicesFacts[1002].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> item_lDeviceInteractionScenarios in lDeviceInteractionScenarios)
            {
                // Legs of 1501 are picked by position. The first one taken is the non-ACD leg with
                // no queue link, and the second is the transfer to the queue.
                if (item_lDeviceInteractionScenarios.Key == "1501")
                {
                    // Device Interaction ID is unknown for StartTime order, but data is still the same
                    DeviceFacts dFact = item_lDeviceInteractionScenarios.Value.ElementAt(0).Value;
                    lWriteableProperties = dFact.ToDictionary();
                    Assert.IsTrue(lWriteableProperties.Count() == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", lFactsTitle, lWriteableProperties.Count()));

                    // Link tests
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The first leg must not be linked to a queue, unlike the second leg and the
                    // agent leg.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    lExpandoObj = new ExpandoObject();
                    lExpandoObj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    lExpandoObj.InteractionKey = dFact.InteractionKey;
                    lExpandoObj.QueueInteractionKey = dFact.QueueInteractionKey;
                    lExpandoObj.OtherPartyDN = "2345678";
                    // Each leg of 1501 carries its own GlobalCallID, different from the one on the
                    // answered agent leg.
                    lExpandoObj.GlobalCallID = "B3B229693A7901434E19";

                    // NodeID 1 is the same number as the media server key the messaging port was
                    // attached to.
                    lExpandoObj.NodeID = 1;
                    lExpandoObj.DeviceID = 1501;
                    lExpandoObj.NonACDCount = 1;
                    // The leg starts at 141319, as TimeKey shows, and hangs up at 141321, giving 2
                    // seconds.
                    lExpandoObj.NonACDDuration = 2;
                    lExpandoObj.HangupTimeStamp = "20200408 141321";
                    lExpandoObj.CompleteTimeStamp = "20200408 141321";

                    lExpandoObj.DateKey = 20200408;
                    lExpandoObj.TimeKey = 141319;

                    AssertMock(lWriteableProperties, lExpandoObj, string.Format("{0} DeviceFacts {1} Leg {2}", lFactsTitle, item_lDeviceInteractionScenarios.Key, 0));
                    AssertFacts(lExpandoObj, lWriteableProperties, string.Format("{0} DeviceFacts {1} Leg {2}", lFactsTitle, item_lDeviceInteractionScenarios.Key, 0));

                    // Leg 2

                    lWriteableProperties.Clear();
                    lWriteableProperties = null;

                    dFact = item_lDeviceInteractionScenarios.Value.ElementAt(1).Value;
                    lWriteableProperties = dFact.ToDictionary();
                    Assert.IsTrue(lWriteableProperties.Count() == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", lFactsTitle, lWriteableProperties.Count()));

                    // Link tests
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The transfer leg is the one linked to a queue interaction.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    lExpandoObj = new ExpandoObject();
                    lExpandoObj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    lExpandoObj.InteractionKey = dFact.InteractionKey;
                    lExpandoObj.QueueInteractionKey = dFact.QueueInteractionKey;
                    // On the transfer leg, the other party is the queue number rather than the
                    // caller.
                    lExpandoObj.OtherPartyDN = "1700";
                    lExpandoObj.GlobalCallID = "B3B229693A7901434E21";

                    lExpandoObj.NodeID = 1;
                    lExpandoObj.DeviceID = 1501;
                    lExpandoObj.TransferOutCount = 1;
                    lExpandoObj.TransferOutToQueue = 1700;
                    // The transfer is counted once, to queue 1700, and is marked as completed as a
                    // transfer.
                    lExpandoObj.TransferOutResultIsTransferred = 1;
                    lExpandoObj.HangupTimeStamp = "20200408 141321";
                    lExpandoObj.CompleteTimeStamp = "20200408 141321";

                    lExpandoObj.DateKey = 20200408;
                    // Both legs of 1501 share TimeKey 141319 and the same hangup time, so these
                    // fields cannot tell them apart.
                    lExpandoObj.TimeKey = 141319;

                    AssertMock(lWriteableProperties, lExpandoObj, string.Format("{0} DeviceFacts {1} Leg {2}", lFactsTitle, item_lDeviceInteractionScenarios.Key, 1));
                    AssertFacts(lExpandoObj, lWriteableProperties, string.Format("{0} DeviceFacts {1} Leg {2}", lFactsTitle, item_lDeviceInteractionScenarios.Key, 1));

                    lWriteableProperties.Clear();
                    lWriteableProperties = null;
                }
                else if (item_lDeviceInteractionScenarios.Key == "1002")
                {
                    // Device Interaction ID is unknown for StartTime order, but data is still the same
                    DeviceFacts dFact = item_lDeviceInteractionScenarios.Value.ElementAt(0).Value;
                    lWriteableProperties = dFact.ToDictionary();
                    Assert.IsTrue(lWriteableProperties.Count() == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", lFactsTitle, lWriteableProperties.Count()));

                    // Link tests
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The agent leg is linked to the queue interaction that offered it.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    lExpandoObj = new ExpandoObject();
                    lExpandoObj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    lExpandoObj.InteractionKey = dFact.InteractionKey;
                    lExpandoObj.QueueInteractionKey = dFact.QueueInteractionKey;
                    lExpandoObj.OtherPartyDN = "2345678";
                    lExpandoObj.GlobalCallID = "B3B229693A7901434E2B";

                    // NodeID 3 matches the "3" passed when the extension and the agent were added
                    // in setup.
                    lExpandoObj.NodeID = 3;
                    lExpandoObj.DeviceID = 1002;
                    lExpandoObj.ACDCount = 1;
                    // ACDRingingTime is 5 seconds, from 141320 to 141325. ACDDuration is 22
                    // seconds, from the answer at 141325 to the hangup at 141347.
                    lExpandoObj.ACDRingingTime = 5;
                    lExpandoObj.ACDDuration = 22;
                    lExpandoObj.WorkTimerCount = 1;
                    lExpandoObj.WorkTimerDuration = 7;
                    // The agent's hangup equals the interaction EndTime, so the agent leg ends the
                    // call.
                    lExpandoObj.HangupTimeStamp = "20200408 141347";
                    lExpandoObj.CompleteTimeStamp = "20200408 141347";

                    lExpandoObj.DateKey = 20200408;
                    // TimeKey 141320 is when the queue offered the call, not when the call
                    // started.
                    lExpandoObj.TimeKey = 141320;

                    AssertMock(lWriteableProperties, lExpandoObj, string.Format("{0} DeviceFacts {1} Leg {2}", lFactsTitle, item_lDeviceInteractionScenarios.Key, 0));
                    AssertFacts(lExpandoObj, lWriteableProperties, string.Format("{0} DeviceFacts {1} Leg {2}", lFactsTitle, item_lDeviceInteractionScenarios.Key, 0));

                    lWriteableProperties.Clear();
                    lWriteableProperties = null;
                }
            }

            // Merged
            List<DeviceFacts> lMergedDeviceFacts = lMitaiStats.MergedDeviceFacts;

            // The merged list holds one entry per device. The two legs of 1501 become a single
            // fact.
            Assert.AreEqual(2, lMergedDeviceFacts.Count, "MergedDevicesFacts.Count");
            // DeviceID is matched as a string here, while the expected objects set it as an
            // integer.
            Assert.IsNotNull(lMergedDeviceFacts.Find(item => item.DeviceID == "1501"));
            Assert.IsNotNull(lMergedDeviceFacts.Find(item => item.DeviceID == "1002"));

            foreach (DeviceFacts item_dFact in lMergedDeviceFacts)
            {
                if (item_dFact.DeviceID == "1501")
                {
                    lWriteableProperties = item_dFact.ToDictionary();
                    Assert.IsTrue(lWriteableProperties.Count() == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", lFactsTitle, lWriteableProperties.Count()));

                    // Link tests
                    Assert.IsTrue(item_dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item_dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The merged 1501 fact has a non-empty queue link, even though its first leg
                    // had none.
                    Assert.IsTrue(item_dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    lExpandoObj = new ExpandoObject();
                    lExpandoObj.DeviceInteractionKey = item_dFact.DeviceInteractionKey;
                    lExpandoObj.InteractionKey = item_dFact.InteractionKey;
                    lExpandoObj.QueueInteractionKey = item_dFact.QueueInteractionKey;

                    lExpandoObj.NodeID = 1;
                    lExpandoObj.DeviceID = 1501;
                    // The merged fact combines both legs: the non-ACD counts come from the first
                    // leg and the transfer-out fields from the second.
                    lExpandoObj.NonACDCount = 1;
                    lExpandoObj.NonACDDuration = 2;
                    lExpandoObj.TransferOutCount = 1;
                    lExpandoObj.TransferOutToQueue = 1700;
                    lExpandoObj.TransferOutResultIsTransferred = 1;
                    // Both legs hung up at 141321, so the merged timestamps stay the same.
                    lExpandoObj.HangupTimeStamp = "20200408 141321";
                    lExpandoObj.CompleteTimeStamp = "20200408 141321";

                    lExpandoObj.DateKey = 20200408;
                    // The merged expected object sets no OtherPartyDN or GlobalCallID, although
                    // each leg had its own values for them.
                    lExpandoObj.TimeKey = 141319;

                    AssertMock(lWriteableProperties, lExpandoObj, string.Format("{0} MergedDeviceFacts {1}", lFactsTitle, item_dFact.DeviceID));
                    AssertFacts(lExpandoObj, lWriteableProperties, string.Format("{0} MergedDeviceFacts {1}", lFactsTitle, item_dFact.DeviceID));

                    // The storage key depends on the device, not on the position in the list. The
                    // same expectations are stored whatever order the merged list has.
                    mCallBible.Facts.Add("DeviceFacts1", lExpandoObj);

                    lWriteableProperties.Clear();
                    lWriteableProperties = null;
                }
                else if (item_dFact.DeviceID == "1002")
                {
                    lWriteableProperties = item_dFact.ToDictionary();
                    Assert.IsTrue(lWriteableProperties.Count() == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", lFactsTitle, lWriteableProperties.Count()));

                    // Link tests
                    Assert.IsTrue(item_dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item_dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(item_dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    lExpandoObj = new ExpandoObject();
                    lExpandoObj.DeviceInteractionKey = item_dFact.DeviceInteractionKey;
                    lExpandoObj.InteractionKey = item_dFact.InteractionKey;
                    lExpandoObj.QueueInteractionKey = item_dFact.QueueInteractionKey;

                    // Agent 1002 had a single leg, so its merged values are the same as those
                    // expected for that leg above.
                    lExpandoObj.NodeID = 3;
                    lExpandoObj.DeviceID = 1002;
                    lExpandoObj.ACDCount = 1;
                    lExpandoObj.ACDRingingTime = 5;
                    lExpandoObj.ACDDuration = 22;
                    lExpandoObj.WorkTimerCount = 1;
                    lExpandoObj.WorkTimerDuration = 7;
                    lExpandoObj.HangupTimeStamp = "20200408 141347";
                    lExpandoObj.CompleteTimeStamp = "20200408 141347";

                    lExpandoObj.DateKey = 20200408;
                    lExpandoObj.TimeKey = 141320;

                    AssertMock(lWriteableProperties, lExpandoObj, string.Format("{0} MergedDeviceFacts {1}", lFactsTitle, item_dFact.DeviceID));
                    AssertFacts(lExpandoObj, lWriteableProperties, string.Format("{0} MergedDeviceFacts {1}", lFactsTitle, item_dFact.DeviceID));

                    // This is stored as the second device fact, alongside "DeviceFacts1" for the
                    // messaging port.
                    mCallBible.Facts.Add("DeviceFacts2", lExpandoObj);

                    lWriteableProperties.Clear();
                    lWriteableProperties = null;
                }
            }

        }
    }
}
