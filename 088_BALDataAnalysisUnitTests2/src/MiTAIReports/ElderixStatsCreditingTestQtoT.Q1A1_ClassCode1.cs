/*
 * An NUnit test for one call scenario. It registers an extension, an agent and a queue with
 * YoursiteDS, loads statsMgr, and fetches the statistics recorded under this test's own method
 * name. It then checks each family of facts in turn: interaction, customer, queue, device,
 * classification and merged device. For each family it asserts the property count and the
 * non-empty Guid keys, then compares the values against an ExpandoObject fragment of expected
 * values. The fragments are stored in mCallBible.Facts. The setup calls must come before
 * statsMgr.Load so that the loaded stats can resolve the devices involved.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using System.Dynamic;
using jaltaRen.BAL.DataAnalysis.Devices;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        #region QtoT Scenario's

        #region Q1A1 Tests

        /// <summary>
        /// NUnit runs this method; the partial class supplies the shared fixtures (yf, YoursiteDS,
        /// mMediaservers, statsMgr, mCallBible) through ElderixStatsCreditingParent.
        /// </summary>
        [Test]
        public void Q1A1_ClassCode1()
        {
            dynamic aj = new System.Dynamic.ExpandoObject();
            // The IDs set up here recur in the expected fragments below: agent "2303" on node "2"
            // and queue "3302" on media server "1".
            yf.AddExtn(YoursiteDS, "2", "2303");
            yf.AddAgent(YoursiteDS, 2303, true, true,"2");
            yf.AddQueueToMedia(YoursiteDS, mMediaservers["1"], "P170", "3302");

            // Load runs after the device setup so the extension, agent and queue just added are
            // part of what gets loaded.
            statsMgr.Load();

            // The name resolves to "Q1A1_ClassCode1", so renaming this method changes the key that
            // GetStats looks up.
            string methodBaseName = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats stats = GetStats(methodBaseName);

            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            // One dictionary variable is reused for every fact family; it is cleared and nulled
            // after each section before the next ToDictionary call fills it again.
            Dictionary<string, string> iFactProps;
            string errorText = $"CallScenarioCrediting.{methodBaseName}";

            var iFact = stats.InteractionFacts;
            iFactProps = iFact.ToDictionary(true);
            // A count other than 6 means the interaction fact type gained or lost properties, so
            // this fragment and the helpers' expectations need revisiting.
            Assert.IsTrue(iFactProps.Count == 6, $"[{errorText}] Interaction Fact property count has changed [{iFactProps.Count}]");
            // The fragment lists only the fields this scenario fixes; the InteractionID is copied
            // from the actual fact because it is generated at run time.
            dynamic iFragment1 = new System.Dynamic.ExpandoObject();
            iFragment1.InteractionID = iFact.InteractionID;
            iFragment1.ANI = "6135555054";
            iFragment1.DNIS = "3302";
            iFragment1.StartTime = "20200304 082854";
            iFragment1.EndTime = "20200304 083011";
            iFragment1.CallerID = "K.External";
            // Both helpers receive the same props, fragment and label; a failure message carries
            // the label, which names the method and fact family.
            this.AssertMock(iFactProps, iFragment1, $"{errorText} InteractionFact");
            this.AssertFacts(iFactProps, iFragment1, $"{errorText} InteractionFact");
            // The expected fragment, not the live fact, is what gets recorded, keyed by fact
            // family.
            mCallBible.Facts.Add("InteractionFacts", iFragment1);

            iFact = null;
            iFactProps.Clear();
            iFactProps = null;

            var cFact = stats.CustomerFacts;
            // Unlike the interaction fact, ToDictionary is called here without the true argument.
            iFactProps = cFact.ToDictionary();

            // The Guid key must be generated, so it is checked for non-empty and then copied into
            // the fragment rather than hard-coded.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(iFactProps.Count == 13, $"[{errorText}] CustomerFact Fact property count has changed [{iFactProps.Count}]");

            dynamic cFragment1 = new System.Dynamic.ExpandoObject();
            cFragment1.InteractionKey = cFact.InteractionKey;
            cFragment1.CallerNumber = "6135555054";
            cFragment1.OtherPartyDN = "2303";
            cFragment1.IsInternal = false;
            cFragment1.GlobalCallID = "3B45F580D65B00E77F63";
            // The expected timestamps are consistent: offered at 08:28:54 and answered at 08:29:00
            // gives the 6-second TimeToAnswer expected on the queue fact below.
            cFragment1.OfferedTimeStamp = "20200304 082854";
            cFragment1.AnsweredTimeStamp = "20200304 082900";
            cFragment1.CompletedTimeStamp = "20200304 083011";
            cFragment1.DateKey = 20200304;
            // TimeKey is the offered time as an integer, so "082854" becomes 82854 with the
            // leading zero lost, and DateKey is the date part 20200304.
            cFragment1.TimeKey = 82854;
            this.AssertMock(iFactProps, cFragment1, $"{errorText} CustomerFact");
            this.AssertFacts(iFactProps, cFragment1, $"{errorText} CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", cFragment1);

            cFact = null;
            iFactProps.Clear();
            iFactProps = null;

            var queueFactsDic = stats.QueueFacts;
            // Exactly one queue, "3302", must carry facts, and it must hold one entry, so the
            // nested loops below add a single "QueueFacts" record.
            Assert.AreEqual(queueFactsDic.Count, 1, $"AllQueueFacts.Count");
            Assert.IsTrue(queueFactsDic.ContainsKey("3302"), $"AllQueueFacts.ContainsKey(3302)");
            Assert.AreEqual(queueFactsDic["3302"].Values.Count, 1, $"AllQueueFacts[3302].Values.Count");
            foreach (var item in queueFactsDic)
            {
                if (item.Key == "3302")
                {
                    foreach (var deviceFactsPair in item.Value)
                    {
                        var f = deviceFactsPair.Value;
                        iFactProps = f.ToDictionary();
                        // The queue fact exposes 36 properties; the fragment sets only the handful
                        // this scenario determines.
                        Assert.IsTrue(iFactProps.Count == 36, $"{errorText} QueueFacts Property Count has changed [{iFactProps.Count}]");
                        Assert.IsTrue(f.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(f.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        dynamic qFragment1 = new System.Dynamic.ExpandoObject();
                        qFragment1.QueueInteractionKey = f.QueueInteractionKey;
                        qFragment1.InteractionKey = f.InteractionKey;
                        qFragment1.NodeID = "1";
                        qFragment1.QueueID = "3302";
                        // Six seconds is 08:28:54 (offered) to 08:29:00 (answered);
                        // OfferedToAgentGroup1TimeStamp 08:28:55 marks the hand-off to agent group
                        // "303".
                        qFragment1.TimeToAnswer = 6;
                        qFragment1.AnswerCount = 1;
                        qFragment1.AnsweringAgentGroup = "303";
                        qFragment1.AgentGroup1 = "303";
                        qFragment1.OfferedToAgentGroup1TimeStamp = "20200304 082855";
                        qFragment1.DateKey = 20200304;
                        qFragment1.TimeKey = 82854;
                        this.AssertMock(iFactProps, qFragment1, $"{errorText} QueueFact");
                        this.AssertFacts(iFactProps, qFragment1, $"{errorText} QueueFact");
                        mCallBible.Facts.Add("QueueFacts", qFragment1);

                        iFactProps.Clear();
                        iFactProps = null;
                    }
                }
            }

            #region Getting and Testing Device Facts
            var allDeviceFacts = stats.DeviceFacts;
            // The device facts are keyed by device ID, and only agent device "2303" is expected,
            // holding one entry.
            Assert.AreEqual(allDeviceFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(allDeviceFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
            Assert.AreEqual(allDeviceFacts["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");
            foreach (var item in allDeviceFacts)
            {
                if (item.Key == "2303")
                {
                    // ElementAt(0) is safe to rely on only because the count of 1 was asserted
                    // just above.
                    var f = item.Value.ElementAt(0).Value;
                    iFactProps = f.ToDictionary();
                    Assert.IsTrue(iFactProps.Count == 67, $"[{errorText}] Device Fact property count has changed [{iFactProps.Count}]");
                    Assert.IsTrue(f.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(f.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(f.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    dynamic dFragment1 = new System.Dynamic.ExpandoObject();
                    dFragment1.DeviceInteractionKey = f.DeviceInteractionKey;
                    dFragment1.InteractionKey = f.InteractionKey;
                    dFragment1.QueueInteractionKey = f.QueueInteractionKey;
                    dFragment1.OtherPartyDN = "6135555054";
                    dFragment1.GlobalCallID = "3B45F580D65B00E77F63";
                    dFragment1.NodeID = "2";
                    dFragment1.DeviceID = "2303";
                    // The numbers trace the call: ringing 08:28:55 to answer 08:29:00 is 5
                    // seconds, and answer to hangup at 08:30:11 is 71 seconds of ACDDuration.
                    dFragment1.ACDRingingTime = 5;
                    dFragment1.ACDCount = 1;
                    dFragment1.ACDDuration = 71;
                    dFragment1.WorkTimerCount = 1;
                    dFragment1.WorkTimerDuration = 21;
                    dFragment1.HangupTimeStamp = "20200304 083011";
                    dFragment1.CompleteTimeStamp = "20200304 083011";
                    dFragment1.DateKey = 20200304;
                    // The device TimeKey is 82855, from 08:28:55 when the call reached the agent
                    // group, one second after the customer fact's 82854.
                    dFragment1.TimeKey = 82855;
                    this.AssertMock(iFactProps, dFragment1, $"{errorText} DeviceFact Legs");
                    this.AssertFacts(iFactProps, dFragment1, $"{errorText} DeviceFact Legs");
                    // This device fragment is checked but not stored in mCallBible; the matching
                    // merged device fragment below is stored as "DeviceFacts1".
                    iFactProps.Clear();
                    iFactProps = null;
                }
            }
            #endregion

            var allClassFacts = stats.ClassificationFacts;
            Assert.AreEqual(allClassFacts.Count, 1, $"{errorText} AllClassificationFacts.Count Expected 1 was {allClassFacts.Count} ");
            // ElementAt(0) takes the single classification fact that the count assertion above
            // guarantees.
            var clsFacts = allClassFacts.ElementAt(0);
            Assert.IsTrue(clsFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(clsFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
            iFactProps = clsFacts.ToDictionary();
            Assert.IsTrue(iFactProps.Count == 11, $"[{errorText}] ClassificationFacts property count has changed [{iFactProps.Count}]");

            dynamic clsFragment1 = new System.Dynamic.ExpandoObject();
            clsFragment1.InteractionKey = clsFacts.InteractionKey;
            clsFragment1.ClassificationID = clsFacts.ClassificationID;
            // Account code "13" was entered at 08:29:11, eleven seconds after the answer, and it
            // ties the code to both the agent device ("2303", node "2") and the queue ("3302",
            // node "1").
            clsFragment1.AccountCode = "13";
            clsFragment1.DeviceID = "2303";
            clsFragment1.DeviceNodeID = "2";
            clsFragment1.QueueID = "3302";
            clsFragment1.QueueNodeID = "1";
            clsFragment1.CodeEnteredTimeStamp = "20200304 082911";
            clsFragment1.DateKey = 20200304;
            // The classification TimeKey follows the code-entry time, 82911, not the call's
            // offered time.
            clsFragment1.TimeKey = 82911;
            clsFragment1.GlobalCallID = "3B45F580D65B00E77F63";
            this.AssertMock(iFactProps, clsFragment1, $"{errorText} ClassificationFact");
            this.AssertFacts(iFactProps, clsFragment1, $"{errorText} ClassificationFact");
            mCallBible.Facts.Add("ClassificationFacts", clsFragment1);

            iFactProps.Clear();
            iFactProps = null;

            #region Getting and Testing Merged Devices
            var mergedDevicesFacts = stats.MergedDeviceFacts;
            // MergedDeviceFacts is a list, so lookup uses Find on DeviceID; Find returns null when
            // nothing matches, which is what the IsNotNull assertion catches.
            Assert.AreEqual(mergedDevicesFacts.Count, 1, $"MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "2303"));
            foreach (var f in mergedDevicesFacts)
            {
                if (f.DeviceID == "2303")
                {
                    iFactProps = f.ToDictionary();
                    // The merged device fact has the same 67-property shape as the per-device
                    // fact. The expected values are identical too, because this call involved only
                    // one device leg.
                    Assert.IsTrue(iFactProps.Count == 67, $"[{errorText}] Device Fact property count has changed [{iFactProps.Count}]");
                    Assert.IsTrue(f.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(f.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(f.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    dynamic dFragment1 = new System.Dynamic.ExpandoObject();
                    dFragment1.DeviceInteractionKey = f.DeviceInteractionKey;
                    dFragment1.InteractionKey = f.InteractionKey;
                    dFragment1.QueueInteractionKey = f.QueueInteractionKey;
                    dFragment1.OtherPartyDN = "6135555054";
                    dFragment1.GlobalCallID = "3B45F580D65B00E77F63";
                    dFragment1.NodeID = "2";
                    dFragment1.DeviceID = "2303";
                    dFragment1.ACDRingingTime = 5;
                    dFragment1.ACDCount = 1;
                    dFragment1.ACDDuration = 71;
                    dFragment1.WorkTimerCount = 1;
                    dFragment1.WorkTimerDuration = 21;
                    dFragment1.HangupTimeStamp = "20200304 083011";
                    dFragment1.CompleteTimeStamp = "20200304 083011";
                    dFragment1.DateKey = 20200304;
                    dFragment1.TimeKey = 82855;
                    this.AssertMock(iFactProps, dFragment1, $"{errorText} Merged DeviceFact");
                    this.AssertFacts(iFactProps, dFragment1, $"{errorText} Merged DeviceFact");
                    // This is the only device fragment recorded in mCallBible, under the key
                    // "DeviceFacts1".
                    mCallBible.Facts.Add("DeviceFacts1", dFragment1);

                    iFactProps.Clear();
                    iFactProps = null;
                }
            }
            #endregion
        }
        #endregion
        #endregion
    }
}
