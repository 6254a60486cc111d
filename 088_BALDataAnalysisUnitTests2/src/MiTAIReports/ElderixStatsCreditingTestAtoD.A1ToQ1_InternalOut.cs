/*
 * Tests how stats are credited for a call that the expected values describe as internal: 2303 is
 * the caller, 3301 is the DNIS and queue, and 2301 takes the call after 8 seconds and talks for
 * 25. The test first sets up a phantom extension and two agents, loads statsMgr and fetches the
 * stats for this test by its own method name. It then checks five groups against expected values
 * built on ExpandoObjects: interaction facts, customer facts, queue facts, per-device leg facts
 * and merged device facts. Each expected object that passes is stored in mCallBible.Facts under a
 * section name.
 */
using NUnit.Framework;
using System;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {

        [Test()]
        public void A1ToQ1_InternalOut()
        {
            // This setup runs before statsMgr.Load(). Agent numbers 2301 and 2303 come back below
            // as the only two devices whose leg and merged facts are checked.
            yf.AddExtn(YoursiteDS, "2", "1305", ExtensionTypes.Phantom);
            yf.AddAgent(YoursiteDS, 2301, true, true, "2");
            yf.AddAgent(YoursiteDS, 2303, true, true, "2");

            statsMgr.Load();

            dynamic mExpected = new System.Dynamic.ExpandoObject();
            Dictionary<string, string> tMockInterFact;

            // Reflection yields "A1ToQ1_InternalOut", so renaming this test changes the name
            // passed to GetStats and the prefix of every assertion message.
            string _chNo = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var tStats = GetStats(_chNo);

            Assert.IsNotNull(tStats);
            
            //
            // Interaction Fact
            //

            string chID = "E65DAB6BB9020ACA2093";

            string errorPrefix = $"CallScenarioCrediting.{_chNo}";

            // tMockInterFact is reused for every section. It is reassigned from a fresh
            // ToDictionary call before each check.
            tMockInterFact = tStats.InteractionFacts.ToDictionary(true);
            // The exact count makes the test fail when the dictionary gains or loses an entry,
            // even if every value checked below still matches.
            Assert.IsTrue(tMockInterFact.Count == 6, $"[{errorPrefix}] Interaction Fact property count has changed [{tMockInterFact.Count}]"); // Changes everytime a property is added / removed

            // InteractionID is copied from the actual fact, so the comparison can only pass for
            // it. Its value is not really checked.
            mExpected.InteractionID = tStats.InteractionFacts.InteractionID;
            // The interaction spans 33 seconds, from 09:43:14 to 09:43:47, on 2020-04-03.
            mExpected.StartTime = "20200403 094314";
            mExpected.EndTime = "20200403 094347";
            mExpected.DNIS = "3301";

            // Expecting ANI
            mExpected.ANI = "2303";

            // Calling Party Info
            mExpected.CallerID = "J.Smith";

            // Both checks get the same dictionary, expected object and label, so a failure names
            // the fact section it came from.
            AssertMock(tMockInterFact, mExpected, $"{errorPrefix} InteractionFact");
            AssertFacts(tMockInterFact, mExpected, $"{errorPrefix} InteractionFact");
            // The expected object is stored only after both checks have returned.
            mCallBible.Facts.Add("InteractionFacts", mExpected);

            Dictionary<string, string> mockCustFact = tStats.CustomerFacts.ToDictionary(); ;
            Assert.IsTrue(mockCustFact.Count == 13, $"[{errorPrefix}] Customer Fact property count has changed [{mockCustFact.Count}]"); // Changes everytime a property is added / removed

            // A new ExpandoObject is needed here. Reusing the old one would carry the interaction
            // members into the customer expectations and would also change the object already
            // stored in mCallBible.Facts.
            mExpected = new System.Dynamic.ExpandoObject();
            mExpected.InteractionKey = tStats.CustomerFacts.InteractionKey;

            mExpected.OtherPartyDN = "2301";
            mExpected.GlobalCallID = chID;

            mExpected.CallerNumber = "2303";
            mExpected.IsInternal = true;

            // The gaps between these times give the durations expected later: answered minus
            // offered is 094322 − 094314 = 8 seconds, and completed minus answered is 094347 −
            // 094322 = 25 seconds.
            mExpected.OfferedTimeStamp = "20200403 094314";
            mExpected.AnsweredTimeStamp = "20200403 094322";
            mExpected.CompletedTimeStamp = "20200403 094347";
            mExpected.HangUpTimeStamp = "20200403 094347";

            // DateKey is the offered date as yyyyMMdd. TimeKey is the offered time 094314 as an
            // integer, so the leading zero drops and it becomes 94314.
            mExpected.DateKey = 20200403;
            mExpected.TimeKey = 94314;

            AssertMock(mockCustFact, mExpected, $"{errorPrefix} CustomerFact");
            AssertFacts(mockCustFact, mExpected, $"{errorPrefix} CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", mExpected);

            //
            // Queue Facts
            //
            Dictionary<string, Dictionary<string, global::jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.QueueFacts>> tQueues = tStats.QueueFacts;

            // Exactly one queue key with one entry is required, so the loop below runs its body
            // once and "QueueFacts" is stored once.
            Assert.AreEqual(tQueues.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(tQueues.ContainsKey("3301"), "AllQueueFacts.ContainsKey(3301)");
            Assert.AreEqual(tQueues["3301"].Values.Count, 1, "AllQueueFacts[3301].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, global::jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.QueueFacts>> pair in tQueues)
            {
                if (pair.Key == "3301")
                {
                    foreach (KeyValuePair<string, global::jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.QueueFacts> pair2 in pair.Value)
                    {
                        global::jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.QueueFacts qFact = pair2.Value;

                        tMockInterFact = qFact.ToDictionary();
                        Assert.IsTrue(tMockInterFact.Count == 36, $"{errorPrefix} QueueFacts Property Count has changed [{tMockInterFact.Count}]"); // Changes everytime a property is added / removed

                        // The expected keys are copied from qFact itself, so the mock comparison
                        // cannot catch an empty key. These explicit Guid.Empty checks are the only
                        // test of it.
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        mExpected = new System.Dynamic.ExpandoObject();
                        mExpected.QueueInteractionKey = qFact.QueueInteractionKey;
                        mExpected.InteractionKey = qFact.InteractionKey;

                        mExpected.NodeID = "1";
                        mExpected.QueueID = "3301";

                        // TimeToAnswer matches the 8-second gap between OfferedTimeStamp 094314
                        // and AnsweredTimeStamp 094322 in the customer fact.
                        mExpected.TimeToAnswer = 8;
                        mExpected.AnswerCount = 1;

                        mExpected.AnsweringAgentGroup = "3";

                        mExpected.AgentGroup1 = "3";
                        mExpected.OfferedToAgentGroup1TimeStamp = "20200403 094314";


                        // As in the customer fact, these keys come from the 094314 offer time and
                        // not from the answer time.
                        mExpected.DateKey = 20200403;
                        mExpected.TimeKey = 94314;

                        AssertMock(tMockInterFact, mExpected, $"{errorPrefix} QueueFacts");
                        AssertFacts(tMockInterFact, mExpected, $"{errorPrefix} QueueFacts");
                        mCallBible.Facts.Add("QueueFacts", mExpected);
                        tMockInterFact.Clear();
                        tMockInterFact = null;
                    }
                }
            }

            //
            // Device Legs / Fact
            //
            Dictionary<string, Dictionary<string, global::jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.DeviceFacts>> tDevFacts = tStats.DeviceFacts;

            // Because the dictionary has exactly two keys and both are asserted, every pass of the
            // loop below enters one of its two branches.
            Assert.AreEqual(tDevFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(tDevFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(tDevFacts["2301"].Values.Count, 1, "AllDevicesFacts[2301].Values.Count");

            Assert.IsTrue(tDevFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
            Assert.AreEqual(tDevFacts["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, global::jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.DeviceFacts>> pairDevice in tDevFacts)
            {
                if (pairDevice.Key == "2303")
                {
                    // ElementAt(0) is enough because each device was asserted to hold exactly one
                    // value.
                    global::jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.DeviceFacts dFact =
                        pairDevice.Value.Values.ElementAt(0);
                    tMockInterFact = dFact.ToDictionary();
                    Assert.IsTrue(tMockInterFact.Count == 67, $"[{errorPrefix}] Device Fact property count has changed [{tMockInterFact.Count}]");

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The calling leg 2303 must carry no queue key, while the answering leg 2301
                    // must carry one. This is how the test tells the outbound leg from the queued
                    // leg.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    mExpected = new System.Dynamic.ExpandoObject();
                    mExpected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mExpected.InteractionKey = dFact.InteractionKey;
                    mExpected.QueueInteractionKey = Guid.Empty;

                    // Each leg names the other party: 2303 expects 2301 here, and 2301 expects
                    // 2303 below.
                    mExpected.OtherPartyDN = "2301";
                    mExpected.GlobalCallID = chID;

                    mExpected.NodeID = "2";
                    mExpected.DeviceID = "2303";

                    // OutDialtime 8 and OutDuration 25 equal the 8-second answer delay and the
                    // 25-second talk time from the customer timestamps.
                    mExpected.OutCount = 1;
                    mExpected.OutDialtime = 8;
                    mExpected.OutDuration = 25;

                    mExpected.CompleteTimeStamp = "20200403 094347";
                    mExpected.HangupTimeStamp = "20200403 094347";


                    mExpected.DateKey = 20200403;
                    mExpected.TimeKey = 94314;
                }
                else if (pairDevice.Key == "2301")
                {
                    global::jaltaRen.BAL.DataAnalysis.CallRecordLinking
                        .DraleLioStats.DeviceFacts dFact =
                        pairDevice.Value.Values.ElementAt(0);

                    tMockInterFact = dFact.ToDictionary();
                    Assert.IsTrue(tMockInterFact.Count == 67, $"[{errorPrefix}] Device Fact property count has changed [{tMockInterFact.Count}]"); // Changes everytime a property is added / removed

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    mExpected = new System.Dynamic.ExpandoObject();
                    mExpected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mExpected.InteractionKey = dFact.InteractionKey;
                    mExpected.QueueInteractionKey = dFact.QueueInteractionKey;

                    // dFact.OtherPartyDN -> Same as ANI for the DNIS segment
                    mExpected.OtherPartyDN = "2303";
                    mExpected.GlobalCallID = chID;

                    mExpected.NodeID = "2";
                    mExpected.DeviceID = "2301";

                    mExpected.ACDCount = 1;
                    mExpected.ACDDuration = 25;
                    // Ringing starts at TimeKey 94316, and 094316 + 6 seconds of ringing = 094322,
                    // the answer time. ACDDuration 25 then runs to the completion at 094347.
                    mExpected.ACDRingingTime = 6;
                    mExpected.WorkTimerCount = 1;
                    mExpected.WorkTimerDuration = 30;

                    mExpected.CompleteTimeStamp = "20200403 094347";

                    mExpected.DateKey = 20200403;
                    mExpected.TimeKey = 94316;
                }

                // tMockInterFact and mExpected always come from whichever branch ran in this pass,
                // because the key checks above rule out any third device.
                AssertMock(tMockInterFact, mExpected, $"{errorPrefix} DeviceFact Legs {pairDevice.Key}");
                AssertFacts(tMockInterFact, mExpected, $"{errorPrefix} DeviceFact Legs {pairDevice.Key}");

                tMockInterFact.Clear();
                tMockInterFact = null;
            }

            //
            // Merged Device Fact
            //

            List<global::jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.DeviceFacts> mergedDevFacts = tStats.MergedDeviceFacts;

            // Two items are required, and each device ID is found, so the two items are one 2301
            // fact and one 2303 fact, and every pass enters a branch.
            Assert.AreEqual(mergedDevFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDevFacts.Find(item => item.DeviceID == "2301"));
            Assert.IsNotNull(mergedDevFacts.Find(item => item.DeviceID == "2303"));

            // ms numbers the stored entries DeviceFacts1 and DeviceFacts2 in list order. Which
            // device gets which number follows the order of MergedDeviceFacts.
            int ms = 1;
            foreach (var pair in mergedDevFacts)
            {
                if (pair.DeviceID == "2303")
                {
                    tMockInterFact = pair.ToDictionary();
                    Assert.IsTrue(tMockInterFact.Count == 67, $"[{errorPrefix}] Device Fact property count has changed [{tMockInterFact.Count}]"); // Changes everytime a property is added / removed

                    Assert.IsTrue(pair.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(pair.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(pair.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");


                    // Unlike the leg expectations, the merged expectations set no OtherPartyDN or
                    // GlobalCallID. Their counts, durations and time keys match the 2303 leg.
                    mExpected = new System.Dynamic.ExpandoObject();
                    mExpected.DeviceInteractionKey = pair.DeviceInteractionKey;
                    mExpected.InteractionKey = pair.InteractionKey;
                    mExpected.QueueInteractionKey = pair.QueueInteractionKey;

                    mExpected.NodeID = "2";
                    mExpected.DeviceID = "2303";

                    mExpected.OutCount = 1;
                    mExpected.OutDialtime = 8;
                    mExpected.OutDuration = 25;

                    mExpected.CompleteTimeStamp = "20200403 094347";
                    mExpected.HangupTimeStamp = "20200403 094347";

                    mExpected.DateKey = 20200403;
                    mExpected.TimeKey = 94314;
                }
                else if (pair.DeviceID == "2301")
                {
                    tMockInterFact = pair.ToDictionary();

                    Assert.IsTrue(tMockInterFact.Count == 67, $"[{errorPrefix}] Device Fact property count has changed [{tMockInterFact.Count}]"); // Changes everytime a property is added / removed

                    Assert.IsTrue(pair.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(pair.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(pair.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    mExpected = new System.Dynamic.ExpandoObject();
                    mExpected.DeviceInteractionKey = pair.DeviceInteractionKey;
                    mExpected.InteractionKey = pair.InteractionKey;
                    mExpected.QueueInteractionKey = pair.QueueInteractionKey;

                    mExpected.NodeID = "2";
                    mExpected.DeviceID = "2301";

                    // These values match the 2301 leg above, including TimeKey 94316, the start of
                    // ringing rather than the offer time.
                    mExpected.ACDCount = 1;
                    mExpected.ACDDuration = 25;
                    mExpected.ACDRingingTime = 6;
                    mExpected.WorkTimerCount = 1;
                    mExpected.WorkTimerDuration = 30;
                    mExpected.CompleteTimeStamp = "20200403 094347";

                    mExpected.DateKey = 20200403;
                    mExpected.TimeKey = 94316;
                }

                AssertMock(tMockInterFact, mExpected, $"{errorPrefix} Merged DeviceFact {pair.DeviceID}");
                AssertFacts(tMockInterFact, mExpected, $"{errorPrefix} Merged DeviceFact {pair.DeviceID}");
                // Only the merged device facts are stored in mCallBible.Facts. The per-device leg
                // expectations above are checked but not kept.
                mCallBible.Facts.Add($"DeviceFacts{ms}", mExpected);

                ms++;

                // Clearing and nulling after each pass means any later use of tMockInterFact must
                // first assign it from ToDictionary again.
                tMockInterFact.Clear();
                tMockInterFact = null;
            }
        }
    }
}
