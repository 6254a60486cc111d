/*
 * Checks the statistics recorded for one scenario: an external ACD call offered to queue 3302 that
 * sits on an ACD agent, requeues, and then interflows to extension 1304, where it is answered.
 * After extensions, agents and queues are added and statsMgr is loaded, GetStats returns a
 * MitaiCallStats object for this test. The test checks its interaction, customer, queue, per-leg
 * device and merged device facts in that order. For each group it checks the ToDictionary property
 * count, builds an ExpandoObject of expected values, and passes both to AssertMock and
 * AssertFacts. Most expected objects are also added to mCallBible.Facts under a fixed key.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using System.Collections.Generic;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        #region Interflow of ACD call to Extension

        [Test]
        public void ACDCallInterflowToExtension()
        {
            //Create stats manager so we're ready to receive events. 
            yf.AddExtn(Global.YoursiteDS, "2", "2301", ExtensionTypes.ACD);
            // ACD extensions 2301 and 2303 are on node "2", which matches the NodeID later
            // expected on the device facts.
            yf.AddExtn(Global.YoursiteDS, "2", "2303", ExtensionTypes.ACD);
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");
            // Both queues are attached to media server "1", which matches the NodeID "1" expected
            // on the queue fact; only 3302 is expected to produce queue facts.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P302", "3302");
            // Load is called only after every extension, agent and queue above has been added to
            // Global.YoursiteDS.
            statsMgr.Load();

            //Method name
            string tMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            //Get current stats
            MitaiCallStats stats = GetStats(tMethodName);
            // GetStats receives this method's own name, so renaming the test changes the argument
            // it is given.
            Assert.IsNotNull(stats);

            //collect some information for readability in asserts
            string tValidity = string.Format("CallScenarioCrediting.{0}", tMethodName);

            //get the interaction facts that will be stored this way..
            // stats generalise to callfacts.ToDictionary().
            // this is what is folded into callbible.facts on a CallScenario.
            dynamic tMock = new System.Dynamic.ExpandoObject();

            // Each fact group is checked first for its property count, so adding or removing a
            // property on a facts class fails here before any value is compared.
            Dictionary<string, string> CallFacts = stats.InteractionFacts.ToDictionary(true);
            Assert.IsTrue(( CallFacts.Count == 6),
                string.Format("[{0}] Interaction Fact property count has changed [{1}]", tValidity, CallFacts.Count));

            // The expected object sets all six interaction properties; the keys are copied from
            // the stats because they are generated at run time and cannot be fixed in the test.
            tMock.InteractionID = stats.InteractionFacts.InteractionID;
            // Start and end differ by 66 seconds (11:13:25 to 11:14:31), the full life of the call
            // that the later leg times must fall within.
            tMock.StartTime = "20200213 111325";
            tMock.EndTime = "20200213 111431";
            tMock.DNIS = "3302";
            tMock.ANI = "6135555054";
            tMock.CallerID = "K.External";

            AssertMock(CallFacts, tMock, $"{tValidity} InteractionFact");
            AssertFacts(CallFacts, tMock, $"{tValidity} InteractionFact");

            mCallBible.Facts.Add("InteractionFacts", tMock);

            // Only 10 of the 13 customer properties get expected values.
            Dictionary<string, string> CallerFacts = stats.CustomerFacts.ToDictionary();
            Assert.IsTrue((CallerFacts.Count == 13),
                    string.Format("[{0}] Customer Fact property count has changed [{1}]",
                        tValidity, CallerFacts.Count));

            tMock = new System.Dynamic.ExpandoObject();

            tMock.InteractionKey = stats.CustomerFacts.InteractionKey;
            tMock.CallerNumber = "6135555054";
            // OtherPartyDN is the interflow destination 1304, not the ACD agent 2303, because 1304
            // is the device that finally answers.
            tMock.OtherPartyDN = "1304";
            tMock.GlobalCallID = "3B45F580D65B05A677A7";
            tMock.IsInternal = false;
            tMock.OfferedTimeStamp = "20200213 111325";
            // Answered is 29 seconds after offered (11:13:25 to 11:13:54); the 1304 leg below adds
            // up to this same moment.
            tMock.AnsweredTimeStamp = "20200213 111354";
            tMock.CompletedTimeStamp = "20200213 111431";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp written as
            // integers.
            tMock.DateKey = 20200213;
            tMock.TimeKey = 111325;

            AssertMock(CallerFacts, tMock, $"{tValidity} CustomerFact");
            AssertFacts(CallerFacts, tMock, $"{tValidity} CustomerFact");

            mCallBible.Facts.Add("CustomerFacts", tMock);

            Dictionary<string, Dictionary<string, QueueFacts>> allQueueFacts = stats.QueueFacts;

            // Only queue 3302 is expected; 3301 receives no call in this scenario.
            Assert.AreEqual(allQueueFacts.Count, 1, "AllQueueFacts.Count");

            Assert.IsTrue(allQueueFacts.ContainsKey("3302"),
                "AllQueueFacts.ContainsKey(3302)");

            // Because this count is checked as 1, the loop below runs its body once, and
            // "QueueFacts" is added to mCallBible.Facts only once.
            Assert.AreEqual(allQueueFacts["3302"].Values.Count, 1,
                "AllQueueFacts[3302].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> ent1 in allQueueFacts)
            {
                if (ent1.Key == "3302")
                {
                    foreach (KeyValuePair<string, QueueFacts> ent2 in ent1.Value)
                    {
                        QueueFacts qFact = ent2.Value;
                        CallerFacts = qFact.ToDictionary();

                        // Of the 36 queue properties, 12 get expected values.
                        Assert.IsTrue(( CallerFacts.Count == 36),
                            string.Format("{0} QueueFacts Property Count has changed [{1}]", tValidity, CallerFacts.Count));

                        Assert.IsTrue((qFact.QueueInteractionKey != Guid.Empty),
                            "qFact.QueueInteractionKey != Guid.Empty");

                        Assert.IsTrue((qFact.InteractionKey != Guid.Empty),
                            "qFact.InteractionKey != Guid.Empty");

                        tMock = new System.Dynamic.ExpandoObject();

                        tMock.QueueInteractionKey = qFact.QueueInteractionKey;
                        tMock.InteractionKey = qFact.InteractionKey;
                        tMock.NodeID = "1";
                        tMock.QueueID = "3302";
                        // A requeue count of 1 and an interflow count of 1 mean the call requeued
                        // once before it left the queue.
                        tMock.RequeueCount = "1";
                        tMock.InterflowCount = "1";
                        // The interflow happens 25 seconds after the queue offer: 11:13:25 plus 25
                        // seconds gives 11:13:50, the TimeKey expected on the 1304 device fact.
                        tMock.TimeToInterflow = "25";
                        tMock.InterflowDestination = "1304";
                        tMock.AgentGroup1 = "303";
                        tMock.OfferedToAgentGroup1TimeStamp = "20200213 111325";
                        tMock.DateKey = 20200213;
                        tMock.TimeKey = 111325;

                        AssertMock(CallerFacts, tMock, $"{tValidity} QueueFact");
                        AssertFacts(CallerFacts, tMock, $"{tValidity} QueueFact");

                        mCallBible.Facts.Add("QueueFacts", tMock);

                        // The dictionary is emptied and the variable cleared; it is assigned again
                        // before its next use.
                        CallerFacts.Clear();
                        CallerFacts = null;
                    }
                }
            }

            Dictionary<string, Dictionary<string, DeviceFacts>> allDevicesFacts = stats.DeviceFacts;

            // Two devices are expected: ACD agent 2303 and extension 1304; agent 2301 takes no
            // part in the call.
            Assert.AreEqual(allDevicesFacts.Count, 2, "AllDevicesFacts.Count");

            Assert.IsTrue(allDevicesFacts.ContainsKey("2303"),
                "AllDevicesFacts.ContainsKey(2303)");

            Assert.AreEqual(allDevicesFacts["2303"].Values.Count, 1,
                "AllDevicesFacts[2303].Values.Count");

            Assert.IsTrue(allDevicesFacts.ContainsKey("1304"),
                "AllDevicesFacts.ContainsKey(1304)");

            Assert.AreEqual(allDevicesFacts["1304"].Values.Count, 1,
                "AllDevicesFacts[1304].Values.Count");

            // Each of the two entries is visited once, and only the branch matching its key runs.
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> ent1 in allDevicesFacts)
            {
                if (ent1.Key == "2303")
                {
                    // ElementAt(0) relies on the earlier check that 2303 holds exactly one value.
                    DeviceFacts dFact = allDevicesFacts["2303"].Values.ElementAt(0);

                    CallerFacts = dFact.ToDictionary();

                    // The device fact has 67 properties, and only 11 get expected values here.
                    Assert.IsTrue(( CallerFacts.Count == 67),
                       string.Format("[{0}] Device Fact property count has changed [{1}]", tValidity,
                        CallerFacts.Count));

                    Assert.IsTrue((dFact.DeviceInteractionKey != Guid.Empty),
                        "dFact.DeviceInteractionKey != Guid.Empty");

                    Assert.IsTrue((dFact.InteractionKey != Guid.Empty),
                        "dFact.InteractionKey != Guid.Empty");

                    // The ACD leg must carry a queue interaction key, which ties it to the queue
                    // 3302 fact.
                    Assert.IsTrue((dFact.QueueInteractionKey != Guid.Empty),
                        "dFact.QueueInteractionKey != Guid.Empty");

                    tMock = new System.Dynamic.ExpandoObject();

                    tMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    tMock.InteractionKey = dFact.InteractionKey;
                    tMock.QueueInteractionKey = dFact.QueueInteractionKey;
                    tMock.GlobalCallID = "3B45F580D65B05A677A7";
                    tMock.NodeID = "2";
                    tMock.DeviceID = "2303";
                    tMock.ACDRequeueCount = 1;
                    // ACDRequeueTime is the gap from TimeKey 11:13:25 to CompleteTimeStamp
                    // 11:13:40, which is 15 seconds; the single requeue is counted as 1.
                    tMock.ACDRequeueTime = 15;
                    tMock.CompleteTimeStamp = "20200213 111340";
                    tMock.DateKey = 20200213;
                    tMock.TimeKey = 111325;

                    AssertMock(CallerFacts, tMock, $"{tValidity} DeviceFact Legs");
                    AssertFacts(CallerFacts, tMock, $"{tValidity} DeviceFact Legs");

                    CallerFacts.Clear();
                    CallerFacts = null;
                }

                if (ent1.Key == "1304")
                {
                    // ElementAt(0) relies on the earlier check that 1304 holds exactly one value.
                    DeviceFacts dFact = allDevicesFacts["1304"].Values.ElementAt(0);

                    CallerFacts = dFact.ToDictionary();

                    Assert.IsTrue(( CallerFacts.Count == 67),
                       string.Format("[{0}] Device Fact property count has changed [{1}]", tValidity,
                        CallerFacts.Count));

                    Assert.IsTrue((dFact.DeviceInteractionKey != Guid.Empty),
                        "dFact.DeviceInteractionKey != Guid.Empty");

                    Assert.IsTrue((dFact.InteractionKey != Guid.Empty),
                        "dFact.InteractionKey != Guid.Empty");

                    // Unlike the 2303 leg, the 1304 leg must have an empty queue interaction key,
                    // so the interflowed leg is not linked to the queue fact.
                    Assert.IsTrue((dFact.QueueInteractionKey == Guid.Empty),
                        "dFact.QueueInteractionKey == Guid.Empty");

                    tMock = new System.Dynamic.ExpandoObject();

                    tMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    tMock.InteractionKey = dFact.InteractionKey;
                    tMock.QueueInteractionKey = dFact.QueueInteractionKey;
                    // From the extension's side, the other party is the external caller number.
                    tMock.OtherPartyDN = "6135555054";
                    tMock.GlobalCallID = "3B45F580D65B05A677A7";
                    tMock.NodeID = "2";
                    tMock.DeviceID = "1304";
                    // The ringing time, duration and hangup time add up: the leg starts at
                    // 11:13:50 (TimeKey), rings for 4 seconds until the 11:13:54 answer, and talks
                    // for 37 seconds until hangup at 11:14:31.
                    tMock.NonACDRingingTime = 4;
                    tMock.NonACDCount = 1;
                    tMock.NonACDDuration = 37;
                    tMock.HangupTimeStamp = "20200213 111431";
                    tMock.CompleteTimeStamp = "20200213 111431";
                    tMock.DateKey = 20200213;
                    tMock.TimeKey = 111350;

                    AssertMock(CallerFacts, tMock, $"{tValidity} DeviceFact Legs");
                    AssertFacts(CallerFacts, tMock, $"{tValidity} DeviceFact Legs");

                    CallerFacts.Clear();
                    CallerFacts = null;
                }
            }

            // The merged list is checked separately from the per-leg dictionaries, with the same
            // two devices and the same values.
            List<DeviceFacts> allMergedDevicesFacts = stats.MergedDeviceFacts;

            Assert.AreEqual(allMergedDevicesFacts.Count, 2, "MergedDevicesFacts.Count");

            // List.Find returns null when no element matches, so each IsNotNull fails if a device
            // is missing from the merged list.
            Assert.IsNotNull(allMergedDevicesFacts.Find((item) => { return item.DeviceID == "2303"; }));

            Assert.IsNotNull(allMergedDevicesFacts.Find((item) => { return item.DeviceID == "1304"; }));

            foreach (DeviceFacts dFact in allMergedDevicesFacts)
            {
                if (dFact.DeviceID == "2303")
                {
                    CallerFacts = dFact.ToDictionary();

                    Assert.IsTrue(( CallerFacts.Count == 67),
                       string.Format("[{0}] Device Fact property count has changed [{1}]", tValidity,
                        CallerFacts.Count));

                    Assert.IsTrue((dFact.DeviceInteractionKey != Guid.Empty),
                        "dFact.DeviceInteractionKey != Guid.Empty");

                    Assert.IsTrue((dFact.InteractionKey != Guid.Empty),
                        "dFact.InteractionKey != Guid.Empty");

                    // The merged ACD fact keeps the non-empty queue interaction key of its leg.
                    Assert.IsTrue((dFact.QueueInteractionKey != Guid.Empty),
                        "dFact.QueueInteractionKey != Guid.Empty");

                    tMock = new System.Dynamic.ExpandoObject();

                    // This expected object sets the same values as the 2303 leg check except
                    // GlobalCallID, which is not set here.
                    tMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    tMock.InteractionKey = dFact.InteractionKey;
                    tMock.QueueInteractionKey = dFact.QueueInteractionKey;
                    tMock.NodeID = "2";
                    tMock.DeviceID = "2303";
                    tMock.ACDRequeueCount = 1;
                    tMock.ACDRequeueTime = 15;
                    tMock.CompleteTimeStamp = "20200213 111340";
                    tMock.DateKey = 20200213;
                    tMock.TimeKey = 111325;

                    AssertMock(CallerFacts, tMock, $"{tValidity} Merged DeviceFact");
                    AssertFacts(CallerFacts, tMock, $"{tValidity} Merged DeviceFact");

                    // The merged expectations, not the per-leg ones, are the device facts stored
                    // in mCallBible.Facts, under DeviceFacts1 and DeviceFacts2.
                    mCallBible.Facts.Add("DeviceFacts1", tMock);

                    CallerFacts.Clear();
                    CallerFacts = null;
                }
                if (dFact.DeviceID == "1304")
                {
                    CallerFacts = dFact.ToDictionary();

                    Assert.IsTrue(( CallerFacts.Count == 67),
                       string.Format("[{0}] Device Fact property count has changed [{1}]", tValidity,
                        CallerFacts.Count));

                    Assert.IsTrue((dFact.DeviceInteractionKey != Guid.Empty),
                        "dFact.DeviceInteractionKey != Guid.Empty");

                    Assert.IsTrue((dFact.InteractionKey != Guid.Empty),
                        "dFact.InteractionKey != Guid.Empty");

                    // The merged fact for 1304 also keeps an empty queue interaction key.
                    Assert.IsTrue((dFact.QueueInteractionKey == Guid.Empty),
                        "dFact.QueueInteractionKey == Guid.Empty");

                    tMock = new System.Dynamic.ExpandoObject();

                    tMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    tMock.InteractionKey = dFact.InteractionKey;
                    tMock.QueueInteractionKey = dFact.QueueInteractionKey;
                    tMock.NodeID = "2";
                    tMock.DeviceID = "1304";
                    tMock.NonACDRingingTime = 4;
                    tMock.NonACDCount = 1;
                    tMock.NonACDDuration = 37;
                    tMock.HangupTimeStamp = "20200213 111431";
                    tMock.CompleteTimeStamp = "20200213 111431";
                    tMock.DateKey = 20200213;
                    // These expectations match the per-leg 1304 check, including its 11:13:50
                    // TimeKey.
                    tMock.TimeKey = 111350;

                    AssertMock(CallerFacts, tMock, $"{tValidity} Merged DeviceFact");
                    AssertFacts(CallerFacts, tMock, $"{tValidity} Merged DeviceFact");

                    // The 1304 fact goes under DeviceFacts2, so the two keys stay distinct
                    // whichever order the merged list is visited in.
                    mCallBible.Facts.Add("DeviceFacts2", tMock);

                    CallerFacts.Clear();
                    CallerFacts = null;
                }
            }
        }
        #endregion
    }
}
