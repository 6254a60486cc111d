/*
 * Checks how a two-party internal call between stations 2602 and 2601 is credited, with no queue
 * involved. The test adds two station extensions with agents on node 2 and loads the stats
 * manager. It then gets the statistics for the scenario named after the test method. For each fact
 * level in turn (interaction, customer, per-leg device, merged device), it turns the facts into a
 * property dictionary, checks the property count, and compares the dictionary with an
 * ExpandoObject of expected values through AssertMock and AssertFacts. The interaction, customer
 * and merged device expectations are stored in mCallBible.Facts; yf, statsMgr, GetStats and
 * mCallBible come from ElderixStatsCreditingParent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Dynamic;

using NUnit.Framework;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration;
using BAL.DataAnalysis.UnitTests2;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        [Test]
        public void A1CallsA2_A1HangsUp()
        {
            // The node ID "2" given here is the value the device facts are later expected to
            // report as NodeID.
            yf.AddExtn(Global.YoursiteDS, "2", "2601", ExtensionTypes.Station);
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");
            yf.AddExtn(Global.YoursiteDS, "2", "2602", ExtensionTypes.Station);
            yf.AddAgent(Global.YoursiteDS, 2602, true, true, "2");
            // Load runs only after all four extension and agent registrations, so both stations
            // are present when the scenario is processed.
            this.statsMgr.Load();

            Dictionary<string, string> props;

            // The current method name selects the scenario passed to GetStats and labels every
            // assertion message, so renaming the method changes which scenario is read.
            string testName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            MitaiCallStats stats = GetStats(testName, null);

            Assert.IsNotNull(stats, "Stats is NULL");

            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            string testCase = string.Format("CallScenarioCrediting.{0}", testName);

            InteractionFacts iFact = stats.InteractionFacts;

            // Testing Interaction Facts
            
            props = iFact.ToDictionary(true);
            // The exact count of six acts as a guard: adding or removing an InteractionFacts
            // property fails here until these expectations are updated.
            Assert.IsTrue(props.Count == 6,
                    string.Format("[{0}] Interaction Fact property count has changed [{1}]", testCase, props.Count)
            );

            // The ExpandoObject holds only the fields this scenario pins down; the comparison
            // helpers receive it alongside the full property dictionary.
            dynamic testIFact = new ExpandoObject();

            // InteractionID is copied from the actual fact rather than written as a literal.
            testIFact.InteractionID = iFact.InteractionID;
            // ANI 2602 and DNIS 2601 make 2602 the calling side, which the device facts below
            // credit as outbound.
            testIFact.ANI = "2602";
            testIFact.DNIS = "2601";

            testIFact.StartTime = "20200331 155804";
            testIFact.EndTime = "20200331 155836";

            testIFact.CallerID = "Casey02 Sample";

            // Both helpers get the same dictionary, expected object and label, so a failure names
            // the test case and fact level.
            AssertMock(props, testIFact, string.Format("{0} InteractionFact", testCase));
            AssertFacts(props, testIFact, string.Format("{0} InteractionFact", testCase));

            mCallBible.Facts.Add("InteractionFacts", testIFact);

            // The locals are cleared so the customer section below starts with a fresh props
            // dictionary.
            iFact = null;
            props.Clear();
            props = null;


            CustomerFacts cFact = stats.CustomerFacts;

            props = cFact.ToDictionary();

            // The generated key cannot be written as a literal, so the test first requires it to
            // be non-empty and then copies it into the expected object.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(props.Count == 13,
                    string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", testCase, props.Count)
            );

            dynamic testCFact = new ExpandoObject();

            testCFact.InteractionKey = cFact.InteractionKey;



            testCFact.CallerNumber = "2602";

            testCFact.OtherPartyDN = "2601";

            testCFact.IsInternal = true;
            // The same GlobalCallID is expected in the customer fact and in every per-leg device
            // fact.
            testCFact.GlobalCallID = "E65DAB6BB9020A81E32B";

            // Offered at 15:58:04, answered at 15:58:11 and completed at 15:58:36, which gives 7 s
            // of ringing and 25 s of talk.
            testCFact.OfferedTimeStamp = "20200331 155804";
            testCFact.AnsweredTimeStamp = "20200331 155811";
            testCFact.CompletedTimeStamp = "20200331 155836";

            // The hang-up time equals the completion time in this scenario.
            testCFact.HangUpTimeStamp = "20200331 155836";


            // DateKey and TimeKey are the two halves of the offered timestamp "20200331 155804"
            // written as integers.
            testCFact.DateKey = 20200331;
            testCFact.TimeKey = 155804;
            AssertMock(props, testCFact, string.Format("{0} CustomerFact", testCase));
            AssertFacts(props, testCFact, string.Format("{0} CustomerFact", testCase));

            mCallBible.Facts.Add("CustomerFacts", testCFact);


            cFact = null;
            props.Clear();
            props = null;


            // No queue takes part, which is why every device fact below must have an empty
            // QueueInteractionKey.
            Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");

            Dictionary<string, Dictionary<string, DeviceFacts>> devicesFacts = stats.DeviceFacts;

            // The outer dictionary is keyed by device ID; each device is then required to hold
            // exactly one inner entry.
            Assert.AreEqual(devicesFacts.Count, 2, "AllDevicesFacts.Count");

            Assert.IsTrue(devicesFacts.ContainsKey("2602"),
                string.Format("AllDevicesFacts.ContainsKey(2602)")
            );
            Assert.AreEqual(
                        devicesFacts["2602"].Values.Count, 1,
                        "AllDevicesFacts[2602].Values.Count"
            );
            Assert.IsTrue(
                            devicesFacts.ContainsKey("2601"),
                            "AllDevicesFacts.ContainsKey(2601)"
            );
            Assert.AreEqual(
                        devicesFacts["2601"].Values.Count, 1,
                        "AllDevicesFacts[2601].Values.Count"
            );

            // The branch bodies read the first inner entry through ElementAt(0) rather than
            // deviceFacts2; because each device has one entry, each branch runs once.
            foreach (var deviceFacts1 in devicesFacts)
            {
                foreach (var deviceFacts2 in deviceFacts1.Value)
                {

                    if (deviceFacts1.Key == "2602")
                    {

                        DeviceFacts dFact = deviceFacts1.Value.ElementAt(0).Value;

                        props = dFact.ToDictionary();

                        // Device facts expose 67 properties; like the other counts, this fails
                        // whenever the DeviceFacts shape changes.
                        Assert.IsTrue(props.Count == 67,
                                string.Format("[{0}] Device Fact property count has changed [{1}]", testCase, props.Count)
                        );

                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                        dynamic testDFact = new ExpandoObject();

                        testDFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        testDFact.InteractionKey = dFact.InteractionKey;
                        testDFact.QueueInteractionKey = dFact.QueueInteractionKey;
                        testDFact.OtherPartyDN = "2601";

                        testDFact.GlobalCallID = "E65DAB6BB9020A81E32B";
                        testDFact.NodeID = "2";
                        testDFact.DeviceID = "2602";

                        // Caller-side crediting: one outbound call, OutDialtime 7 = 155811 −
                        // 155804 (offer to answer), and OutDuration 25 = 155836 − 155811 (answer
                        // to completion).
                        testDFact.OutCount = 1;
                        testDFact.OutDuration = 25;
                        testDFact.OutDialtime = 7;

                        // Only the calling device's expectations include a hang-up timestamp; the
                        // 2601 block sets none.
                        testDFact.HangupTimeStamp = "20200331 155836";

                        testDFact.CompleteTimeStamp = "20200331 155836";

                        testDFact.DateKey = 20200331;
                        testDFact.TimeKey = 155804;

                        AssertMock(props, testDFact, string.Format("{0} DeviceFact Legs", testCase));
                        AssertFacts(props, testDFact, string.Format("{0} DeviceFact Legs", testCase));

                        props.Clear();
                        props = null;
                    }
                    if (deviceFacts1.Key == "2601")
                    {

                        DeviceFacts dFact = deviceFacts1.Value.ElementAt(0).Value;

                        props = dFact.ToDictionary();

                        Assert.IsTrue(props.Count == 67,
                                string.Format("[{0}] Device Fact property count has changed [{1}]", testCase, props.Count)
                        );

                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                        dynamic testDFact = new ExpandoObject();

                        testDFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        testDFact.InteractionKey = dFact.InteractionKey;
                        testDFact.QueueInteractionKey = dFact.QueueInteractionKey;
                        // On this leg the other party is the caller 2602, mirroring the 2602 leg
                        // above.
                        testDFact.OtherPartyDN = "2602";

                        testDFact.GlobalCallID = "E65DAB6BB9020A81E32B";
                        testDFact.NodeID = "2";
                        testDFact.DeviceID = "2601";

                        // The answering station is credited as a non-ACD call, with the same 7 s
                        // of ringing and 25 s duration that the caller sees as dial time and
                        // outbound duration.
                        testDFact.NonACDRingingTime = 7;
                        testDFact.NonACDCount = 1;
                        testDFact.NonACDDuration = 25;

                        testDFact.CompleteTimeStamp = "20200331 155836";

                        testDFact.DateKey = 20200331;
                        testDFact.TimeKey = 155804;

                        AssertMock(props, testDFact, string.Format("{0} DeviceFact Legs", testCase));
                        AssertFacts(props, testDFact, string.Format("{0} DeviceFact Legs", testCase));

                        props.Clear();
                        props = null;
                    }
                }
            }

            // The merged list holds one DeviceFacts per device, found by DeviceID rather than by
            // dictionary key.
            List<DeviceFacts> deviceFacts3 = stats.MergedDeviceFacts;

            Assert.AreEqual(deviceFacts3.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(
                            deviceFacts3.Find(item => item.DeviceID == "2602")
            );
            Assert.IsNotNull(
                            deviceFacts3.Find(item => item.DeviceID == "2601")
            );
            foreach (DeviceFacts dFact in deviceFacts3)
            {
                if (dFact.DeviceID == "2602")
                {
                    props = dFact.ToDictionary();

                    Assert.IsTrue(props.Count == 67,
                            string.Format("[{0}] Device Fact property count has changed [{1}]", testCase, props.Count)
                    );

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    dynamic testDFact = new ExpandoObject();

                    testDFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    testDFact.InteractionKey = dFact.InteractionKey;
                    testDFact.QueueInteractionKey = dFact.QueueInteractionKey;

                    // The merged expectations do not set OtherPartyDN or GlobalCallID, unlike the
                    // per-leg expectations above. The counts, durations and timestamps are
                    // otherwise the same.
                    testDFact.NodeID = "2";
                    testDFact.DeviceID = "2602";

                    testDFact.OutCount = 1;
                    testDFact.OutDuration = 25;
                    testDFact.OutDialtime = 7;

                    testDFact.HangupTimeStamp = "20200331 155836";

                    testDFact.CompleteTimeStamp = "20200331 155836";

                    testDFact.DateKey = 20200331;
                    testDFact.TimeKey = 155804;
                    AssertMock(props, testDFact, string.Format("{0} Merged DeviceFact", testCase));
                    AssertFacts(props, testDFact, string.Format("{0} Merged DeviceFact", testCase));

                    // Only the merged expectations are stored for the device level, under the
                    // fixed keys DeviceFacts1 for 2602 and DeviceFacts2 for 2601.
                    mCallBible.Facts.Add("DeviceFacts1", testDFact);

                    props.Clear();
                    props = null;
                }
                if (dFact.DeviceID == "2601")
                {
                    props = dFact.ToDictionary();

                    Assert.IsTrue(props.Count == 67,
                            string.Format("[{0}] Device Fact property count has changed [{1}]", testCase, props.Count)
                    );

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    dynamic testDFact = new ExpandoObject();

                    testDFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    testDFact.InteractionKey = dFact.InteractionKey;
                    testDFact.QueueInteractionKey = dFact.QueueInteractionKey;

                    testDFact.NodeID = "2";
                    testDFact.DeviceID = "2601";

                    // The merged fact for the answering station keeps the non-ACD crediting seen
                    // on its leg: one call, 7 s of ringing, 25 s of duration.
                    testDFact.NonACDRingingTime = 7;
                    testDFact.NonACDCount = 1;
                    testDFact.NonACDDuration = 25;

                    testDFact.CompleteTimeStamp = "20200331 155836";

                    testDFact.DateKey = 20200331;
                    testDFact.TimeKey = 155804;
                    AssertMock(props, testDFact, string.Format("{0} Merged DeviceFact", testCase));
                    AssertFacts(props, testDFact, string.Format("{0} Merged DeviceFact", testCase));

                    mCallBible.Facts.Add("DeviceFacts2", testDFact);

                    props.Clear();
                    props = null;
                }
            }
        }
    }
}
