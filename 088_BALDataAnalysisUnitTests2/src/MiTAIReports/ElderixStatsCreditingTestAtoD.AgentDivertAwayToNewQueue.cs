/*
 * Builds a call scenario and checks the crediting statistics produced for it. A call reaches queue
 * 5240, interflows to queue 5209 and is handled by agent 3612, who later enters an account code.
 * The test registers a messaging port, three agents and two queues, then loads the statistics
 * manager and fetches this scenario's stats. It checks each fact family in turn: interaction,
 * customer, queue, raw and merged device, and classification. For each fact it builds an
 * ExpandoObject of expected values and compares it with the fact's dictionary through AssertMock
 * and AssertFacts. Most of those expectations are also recorded in mCallBible.Facts under
 * per-family keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using System.Dynamic;
using System.Reflection;

using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Configuration.Data;
using jaltaRen.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using MiTAIFacts = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        /// <summary>
        /// The devices and queues are added through yf before statsMgr.Load() runs, so the load
        /// starts with them already registered; keep any new setup calls above the load.
        /// </summary>
        [Test]
        public void AgentDivertAwayToNewQueue()
        {
            // The messaging port goes on media server "4", while both queues below are attached to
            // media server "1".
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["4"].PKey, "8101");
            yf.AddAgent(Global.YoursiteDS, 7162, true, true, "1");
            yf.AddAgent(Global.YoursiteDS, 3612, true, true, "1");
            // Agent 7440 is registered, but the device checks expect exactly two device entries,
            // 7162 and 3612, so this agent must end up with no device fact for the scenario to
            // pass.
            yf.AddAgent(Global.YoursiteDS, 7440, true, true, "1");

            // Queue 5240 is where the call is first offered; its queue fact later expects
            // InterflowDestination 5209.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "5240"); //5240 is diverted from
            // Queue 5209 is the interflow target; its queue fact expects the answer, and the
            // classification fact expects the account code to be credited against it.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P302", "5209"); //5209 is diverted to

            statsMgr.Load();

            // The test method's own name is passed to GetStats and also prefixes every assertion
            // message, so renaming the method changes the argument GetStats receives.
            string methodName = MethodBase.GetCurrentMethod().Name;
            MiTAIFacts.MitaiCallStats stats = GetStats(methodName);
            Assert.IsNotNull(stats);

            string format = $"CallScenarioCrediting.{methodName}";
            //InteractionFact
            {
                InteractionFacts iFact = stats.InteractionFacts;
                // The interaction fact is read with ToDictionary(true) in the count check and in
                // both comparisons, while every other fact uses ToDictionary(); keep the argument
                // consistent within a block. The fixed count of 6 fails as soon as the fact gains
                // or loses a property, which forces these expectations to be revisited.
                Assert.IsTrue(iFact.ToDictionary(true).Count == 6, $"[{format}] Interaction Fact property count has changed [{iFact.ToDictionary(true).Count}]");

                dynamic iWallable = new ExpandoObject();
                // InteractionID is copied from the actual fact, so it always matches; only the
                // time span 093116 to 093644 and the number fields are really checked.
                iWallable.InteractionID = iFact.InteractionID;
                iWallable.StartTime = "20210520 093116";
                iWallable.EndTime = "20210520 093644";
                iWallable.DNIS = "01632960123";
                iWallable.ANI = "07700900123";
                iWallable.CallerID = "Private Name";

                AssertMock(iFact.ToDictionary(true), iWallable, $"{format} InteractionFact");
                AssertFacts(iFact.ToDictionary(true), iWallable, $"{format} InteractionFact");
                // Each expectation is stored under a family key after both comparisons; a failed
                // assertion stops the test before the Add is reached.
                mCallBible.Facts.Add("InteractionFacts", iWallable);

                iFact = null;
            }

            //CustomerFact
            {
                var cFact = stats.CustomerFacts;
                // Keys are only checked to be non-empty and are then copied into the expectation,
                // because their values are generated rather than fixed.
                Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(cFact.ToDictionary().Count == 13, $"[{format}] CustomerFact Fact property count has changed [{cFact.ToDictionary().Count}]");

                //Assert against the Spool File values
                dynamic cWallable = new ExpandoObject();
                cWallable.InteractionKey = cFact.InteractionKey;
                cWallable.GlobalCallID = cFact.GlobalCallID;
                // The other party is agent 3612, not 7162. The answer time 093139 is queue 5209's
                // offer time 093137 plus its TimeToAnswer of 2 seconds.
                cWallable.OtherPartyDN = "3612";
                cWallable.CallerNumber = "07700900123";
                cWallable.OfferedTimeStamp = "20210520 093116";
                cWallable.AnsweredTimeStamp = "20210520 093139";
                cWallable.CompletedTimeStamp = "20210520 093644";
                cWallable.HangUpTimeStamp = "20210520 093644";
                cWallable.DateKey = "20210520"; 
                // TimeKey is the offered time 093116 written as a number without the leading zero,
                // and DateKey is the date part of the same timestamp.
                cWallable.TimeKey = "93116";

                AssertMock(cFact.ToDictionary(), cWallable, $"{format} CustomerFact");
                AssertFacts(cFact.ToDictionary(), cWallable, $"{format} CustomerFact");
                mCallBible.Facts.Add("CustomerFacts", cWallable);

                cFact = null;
            }

            //QueueFacts
            {
                var qFacts = stats.QueueFacts;

                // Exact counts are asserted before the loop, so each branch below can safely take
                // ElementAt(0) of a queue's values.
                Assert.AreEqual(2, qFacts.Count, "AllQueueFacts.Count");
                Assert.IsTrue(qFacts.ContainsKey("5240"), "AllQueueFacts.ContainsKey(5240)");
                Assert.AreEqual(1, qFacts["5240"].Values.Count, "AllQueueFacts[5240].Values.Count");
                Assert.IsTrue(qFacts.ContainsKey("5209"), "AllQueueFacts.ContainsKey(5209)");
                Assert.AreEqual(1, qFacts["5209"].Values.Count, "AllQueueFacts[5209].Values.Count");

                // The QueueFacts1/QueueFacts2 keys follow the enumeration order of qFacts, not the
                // queue ID, so 5240 is not guaranteed to be QueueFacts1.
                int s = 1;
                foreach(var qFactList in qFacts)
                {
                    if (qFactList.Key == "5240")
                    {
                        var qFact = qFactList.Value.Values.ElementAt(0);

                        Assert.IsTrue(qFact.ToDictionary().Count == 36, $"{format} QueueFacts Property Count has changed [{qFact.ToDictionary().Count}]");
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        dynamic qWallable = new ExpandoObject();
                        qWallable.QueueInteractionKey = qFact.QueueInteractionKey;
                        qWallable.InteractionKey = qFact.InteractionKey;
                        qWallable.NodeID = "1";
                        qWallable.QueueID = "5240";
                        qWallable.InterflowCount = "1";
                        // TimeToInterflow 21 is 093137, when 5209 is offered the call, minus
                        // 093116, when 5240 was.
                        qWallable.TimeToInterflow = "21";
                        qWallable.InterflowDestination = "5209";


                        // Agent group 5540 is offered the call at the same second the queue
                        // receives it, 093116.
                        qWallable.AgentGroup1 = "5540";
                        qWallable.OfferedToAgentGroup1TimeStamp = "20210520 093116";
                        qWallable.DateKey = "20210520";
                        qWallable.TimeKey = "93116";

                        AssertMock(qFact.ToDictionary(), qWallable, $"{format} QueueFact Leg 1 {qFactList.Key}");
                        AssertFacts(qFact.ToDictionary(), qWallable, $"{format} QueueFact Leg 1 {qFactList.Key}");
                        mCallBible.Facts.Add($"QueueFacts{s++}", qWallable);
                    }

                    if (qFactList.Key == "5209")
                    {
                        var qFact = qFactList.Value.Values.ElementAt(0);

                        Assert.IsTrue(qFact.ToDictionary().Count == 36, $"{format} QueueFacts Property Count has changed [{qFact.ToDictionary().Count}]");
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        dynamic qWallable = new ExpandoObject();
                        qWallable.QueueInteractionKey = qFact.QueueInteractionKey;
                        qWallable.InteractionKey = qFact.InteractionKey;
                        qWallable.NodeID = "1";
                        qWallable.QueueID = "5209";
                        // TimeToAnswer 2 is the gap from the offer to group 5550 at 093137 to the
                        // customer answer at 093139.
                        qWallable.TimeToAnswer = "2";
                        qWallable.AnswerCount = "1";
                        qWallable.AnsweringAgentGroup = "5550";


                        qWallable.DateKey = "20210520";
                        // This queue's DateKey/TimeKey come from its own offer time 093137, not
                        // from the interaction start at 093116.
                        qWallable.TimeKey = "93137";
                        qWallable.AgentGroup1 = "5550";
                        qWallable.OfferedToAgentGroup1TimeStamp = "20210520 093137";

                        // The "Leg 1" label is shared by both queue branches; the queue key
                        // appended to it is what tells the two failure messages apart.
                        AssertMock(qFact.ToDictionary(), qWallable, $"{format} QueueFact Leg 1 {qFactList.Key}");
                        AssertFacts(qFact.ToDictionary(), qWallable, $"{format} QueueFact Leg 1 {qFactList.Key}");
                        mCallBible.Facts.Add($"QueueFacts{s++}", qWallable);
                    }
                }
            }

            //DeviceFacts
            {
                var dFacts = stats.DeviceFacts;

                //Should be 1 extension per notifier
                Assert.AreEqual(dFacts.Count, 2, "AllDevicesFacts.Count");
                Assert.IsTrue(dFacts.ContainsKey("7162"), "AllDevicesFacts.ContainsKey(7162)");
                Assert.AreEqual(dFacts["7162"].Values.Count, 1, "AllDevicesFacts[7162].Values.Count");

                Assert.IsTrue(dFacts.ContainsKey("3612"), "AllDevicesFacts.ContainsKey(3612)");
                Assert.AreEqual(dFacts["3612"].Values.Count, 1, "AllDevicesFacts[3612].Values.Count");


                int s = 1;
                foreach (var dFactList in dFacts)
                {
                    if (dFactList.Key == "7162")
                    {
                        var dFact = dFactList.Value.Values.ElementAt(0);

                        // 67 is the full property count of a device fact. It is asserted for raw
                        // and merged facts alike, so a property change breaks all four device
                        // branches at once.
                        Assert.IsTrue(dFact.ToDictionary().Count == 67, $"[{format}] Device Fact property count has changed [{dFact.ToDictionary().Count}]");
                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        // The message text reads "==", but the condition requires a non-empty
                        // QueueInteractionKey, tying this device leg to a queue fact.
                        Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                        dynamic dWallable = new ExpandoObject();
                        dWallable.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        dWallable.InteractionKey = dFact.InteractionKey;
                        dWallable.QueueInteractionKey = dFact.QueueInteractionKey;
                        // GlobalCallID and, for 3612, OtherPartyDN appear only in the raw device
                        // expectations; the merged expectations below leave them out.
                        dWallable.GlobalCallID = "FC886C3CE28A0D5A5437";
                        dWallable.NodeID = "1";
                        dWallable.DeviceID = "7162";
                        dWallable.AbandonCount = "1";
                        // AbandonDuration 21 is the same span as the queue's TimeToInterflow: from
                        // 093116 until the call left at 093137, which is also this leg's
                        // CompleteTimeStamp.
                        dWallable.AbandonDuration = "21";
                        dWallable.TransferOutCount = "1";
                        // The transfer target 5209 equals queue 5240's InterflowDestination, so
                        // both views credit the move to the same queue.
                        dWallable.TransferOutToDevice = "5209";
                        dWallable.TransferOutResultIsTransferred = "1";
                        dWallable.CompleteTimeStamp = "20210520 093137";
                        dWallable.DateKey = "20210520";
                        dWallable.TimeKey = "93116";

                        AssertMock(dFact.ToDictionary(), dWallable, $"{format} DeviceFact Legs 1 {dFact.DeviceID}");
                        // Raw device expectations are compared but never added to mCallBible; only
                        // the merged ones below are recorded.
                        AssertFacts(dFact.ToDictionary(), dWallable, $"{format} DeviceFact Legs 1 {dFact.DeviceID}");
                    }

                    if (dFactList.Key == "3612")
                    {
                        var dFact = dFactList.Value.Values.ElementAt(0);

                        Assert.IsTrue(dFact.ToDictionary().Count == 67, $"[{format}] Device Fact property count has changed [{dFact.ToDictionary().Count}]");
                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                        dynamic dWallable = new ExpandoObject();
                        dWallable.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        dWallable.InteractionKey = dFact.InteractionKey;
                        dWallable.QueueInteractionKey = dFact.QueueInteractionKey;
                        dWallable.OtherPartyDN = "07700900123";
                        // This GlobalCallID is different from 7162's and matches the one expected
                        // on the classification fact.
                        dWallable.GlobalCallID = "FC886C3CE28A0D5A543C";
                        dWallable.NodeID = "1";
                        dWallable.DeviceID = "3612";
                        dWallable.ACDRingingTime = "2";
                        dWallable.ACDCount = "1";
                        // ACDDuration 305 is 093644 minus the 093139 answer, that is 5 minutes 5
                        // seconds, and 093644 is also this leg's CompleteTimeStamp.
                        dWallable.ACDDuration = "305";
                        dWallable.WorkTimerCount = "1";
                        // WorkTimerDuration 87 is counted after the 093644 completion, so the work
                        // timer lasts until 093811.
                        dWallable.WorkTimerDuration = "87";
                        dWallable.CompleteTimeStamp = "20210520 093644";
                        dWallable.DateKey = "20210520";
                        // TimeKey 93137 follows this device's offer time, which is the same as
                        // queue 5209's, not the interaction start.
                        dWallable.TimeKey = "93137";

                        AssertMock(dFact.ToDictionary(), dWallable, $"{format} DeviceFact Legs 1 {dFact.DeviceID}");
                        AssertFacts(dFact.ToDictionary(), dWallable, $"{format} DeviceFact Legs 1 {dFact.DeviceID}");
                    }
                  }


                // The merged list is checked with Find by DeviceID rather than by dictionary key,
                // and it must also contain exactly the two devices 7162 and 3612.
                List<DeviceFacts> mergedDeviceFacts = stats.MergedDeviceFacts;
                Assert.AreEqual(mergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");

                Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "7162"));
                Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "3612"));

                // The counter is reset so the merged facts are stored as DeviceFacts1 and
                // DeviceFacts2 in list order, which decides which device gets which key.
                s = 1;
                foreach (var dFact in mergedDeviceFacts)
                {
                    if (dFact.DeviceID == "7162")
                    {
                        Assert.IsTrue(dFact.ToDictionary().Count == 67, $"[{format}] Device Fact property count has changed [{dFact.ToDictionary().Count}]");
                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                        dynamic dWallable = new ExpandoObject();
                        dWallable.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        dWallable.InteractionKey = dFact.InteractionKey;
                        dWallable.QueueInteractionKey = dFact.QueueInteractionKey;
                        dWallable.NodeID = "1";
                        dWallable.DeviceID = "7162";
                        // The merged 7162 values repeat the raw ones (abandon 21 seconds, transfer
                        // to 5209, complete 093137), so merging must not change these counters.
                        dWallable.AbandonCount = "1";
                        dWallable.AbandonDuration = "21";
                        dWallable.TransferOutCount = "1";
                        dWallable.TransferOutToDevice = "5209";
                        dWallable.TransferOutResultIsTransferred = "1";
                        dWallable.CompleteTimeStamp = "20210520 093137";
                        dWallable.DateKey = "20210520";
                        dWallable.TimeKey = "93116";

                        AssertMock(dFact.ToDictionary(), dWallable, $"{format} Merged DeviceFact");
                        AssertFacts(dFact.ToDictionary(), dWallable, $"{format} Merged DeviceFact");
                        // Only merged device expectations are added to mCallBible, each under the
                        // next numbered DeviceFacts key.
                        mCallBible.Facts.Add("DeviceFacts" + s++, dWallable);
                    }

                    if (dFact.DeviceID == "3612")
                    {
                        Assert.IsTrue(dFact.ToDictionary().Count == 67, $"[{format}] Device Fact property count has changed [{dFact.ToDictionary().Count}]");
                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "7922 dFact.QueueInteractionKey != Guid.Empty");

                        dynamic dWallable = new ExpandoObject();
                        dWallable.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        dWallable.InteractionKey = dFact.InteractionKey;
                        dWallable.QueueInteractionKey = dFact.QueueInteractionKey;
                        dWallable.NodeID = "1";
                        dWallable.DeviceID = "3612";
                        // The merged 3612 values repeat the raw ringing, ACD and work-timer
                        // figures, so merging must keep 2, 305 and 87 unchanged.
                        dWallable.ACDRingingTime = "2";
                        dWallable.ACDCount = "1";
                        dWallable.ACDDuration = "305";
                        dWallable.WorkTimerCount = "1";
                        dWallable.WorkTimerDuration = "87";
                        dWallable.CompleteTimeStamp = "20210520 093644";
                        dWallable.DateKey = "20210520";
                        dWallable.TimeKey = "93137";

                        AssertMock(dFact.ToDictionary(), dWallable, $"{format} Merged DeviceFact");
                        AssertFacts(dFact.ToDictionary(), dWallable, $"{format} Merged DeviceFact");
                        mCallBible.Facts.Add("DeviceFacts" +s++, dWallable);
                    }
                }
            }

            //ClassificationFacts
            {
                List<ClassificationFacts> cFacts = stats.ClassificationFacts;

                // Exactly one classification is expected, since the account code is entered once
                // in this scenario.
                Assert.AreEqual(cFacts.Count, 1, $"{format} AllClassificationFacts.Count Expected 1 was {cFacts.Count} ");
                int s = 1;
                foreach (var clsFacts in cFacts)
                {
                    Assert.IsTrue(clsFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
                    Assert.IsTrue(clsFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");

                    // 11 is the classification fact's property count and acts as the same change
                    // guard as the other families.
                    Assert.IsTrue(clsFacts.ToDictionary().Count == 11, $"[{format}] ClassificationFacts property count has changed [{clsFacts.ToDictionary().Count}]");

                    dynamic clsWallable = new ExpandoObject();
                    clsWallable.InteractionKey = clsFacts.InteractionKey;
                    clsWallable.ClassificationID = clsFacts.ClassificationID;
                    // The code is credited to queue 5209 and device 3612, the queue that
                    // interflowed in and the agent that handled the call, both on node 1.
                    clsWallable.QueueID = "5209";
                    clsWallable.AccountCode = "731";
                    clsWallable.DeviceNodeID = "1";
                    clsWallable.DeviceID = "3612";
                    clsWallable.QueueNodeID = "1";
                    // 093737 is after the 093644 completion and inside the 87-second work timer
                    // that runs to 093811, so the code is entered during wrap-up.
                    clsWallable.CodeEnteredTimeStamp = "20210520 093737";
                    clsWallable.DateKey = "20210520";
                    clsWallable.TimeKey = "93737";
                    // This must equal the GlobalCallID expected for 3612's raw device fact, which
                    // links the classification to that leg.
                    clsWallable.GlobalCallID = "FC886C3CE28A0D5A543C";

                    AssertMock(clsFacts.ToDictionary(), clsWallable, $"{format} ClassificationFact {s}");
                    AssertFacts(clsFacts.ToDictionary(), clsWallable, $"{format} ClassificationFact {s}");
                    // Classification keys use an underscore and are numbered from 1 in list order;
                    // with the single expected fact this gives ClassificationFacts_1.
                    mCallBible.Facts.Add($"ClassificationFacts_{s}", clsWallable);
                    s++;
                }
            }
        }
    }
}
