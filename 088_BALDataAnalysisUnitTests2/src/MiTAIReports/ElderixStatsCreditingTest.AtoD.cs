/*
 * Checks that one call offered to queue 1700 and abandoned produces the expected MiTAI facts: one
 * interaction fact, one customer fact, one queue fact and one device fact, checked both per leg
 * and merged. The test registers an extension, an agent and a queue, calls statsMgr.Load(), then
 * gets a MitaiCallStats from GetStats. Each fact is turned into a dictionary and its field count
 * is checked. An ExpandoObject of expected values is then compared with it through AssertMock and
 * AssertFacts. The expectations for the interaction, customer, queue and merged device facts are
 * stored in mCallBible.Facts under fixed names.
 */
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using System;
using System.Dynamic;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// Unit tests to validate that the statistics crediting from Elderix CallRecords/Call Events is according to Elderix Interaction Taxomonmy (MiTAI)
    /// </summary>
    [TestFixture]
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        /// <summary>
        /// Tests that a Call Attempt offered to a queue is credited as a long abandon
        /// </summary>
        [Test]
        public void ACDLongAbandon()
        {
            //add the devices and agents
            yf.AddExtn(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, "2", "1001", ExtensionTypes.Undefined);
            // Agent 1001 uses the same number as the extension above, and its trailing "2" is the
            // same node argument. The device facts later expect NodeID "2".
            yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 1001, true, true, "2");
            // Queue "1700" is the number the call is expected to reach: it reappears as DNIS and
            // as the key of the queue facts.
            yf.AddQueueToMedia(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers["1"], "P170", "1700");

            // All three registrations run before Load(), so new setup calls belong above this
            // line.
            statsMgr.Load();

            //execute the stats
            string methodNameOld = MethodBase.GetCurrentMethod().Name;
            // The test's own name, "ACDLongAbandon", is passed to GetStats and reused as the
            // prefix of every failure message below.
            MitaiCallStats stats = GetStats(methodNameOld, null);

            Assert.IsNotNull(stats);

            string propertyErrorMsg = $"CallScenarioCrediting.{methodNameOld}";
            dynamic callbibleFields = new System.Dynamic.ExpandoObject();

            var nextFact = stats.InteractionFacts.ToDictionary(true);
            // Each fact type's field count is pinned (6, 13, 36, 67), so adding or removing a
            // field fails here before any value is compared.
            Assert.IsTrue(nextFact.Count == 6, $"[{propertyErrorMsg}] Interaction Fact property count has changed [{nextFact.Count}]");

            callbibleFields.InteractionID = stats.InteractionFacts.InteractionID;
            // Start 14:28:31 to end 14:28:51 is 20 seconds. The same span is expected later as
            // TimeToAbandon and AbandonDuration.
            callbibleFields.StartTime = "20200320 142831";
            callbibleFields.EndTime = "20200320 142851";
            callbibleFields.DNIS = "1700";
            callbibleFields.ANI = "2345678";
            callbibleFields.CallerID = "C.External 2";

            //test that the interactionfact values were correctly populated from the CallRecord and CallEvent XML
            AssertMock(nextFact, callbibleFields, $"{propertyErrorMsg} InteractionFact");
            AssertFacts(nextFact, callbibleFields, $"{propertyErrorMsg} InteractionFact");

            //add to the mock interactionfact dataset
            mCallBible.Facts.Add("InteractionFacts", callbibleFields);

            nextFact = stats.CustomerFacts.ToDictionary();
            Assert.IsTrue(nextFact.Count == 13, $"[{propertyErrorMsg}] Customer Fact property count has changed [{nextFact.Count}]");

            callbibleFields = new System.Dynamic.ExpandoObject();
            // InteractionKey is copied from the actual fact rather than written as a literal, so
            // only the other fields are truly checked.
            callbibleFields.InteractionKey = stats.CustomerFacts.InteractionKey;
            callbibleFields.CallerNumber = "2345678";
            // From the customer's side the other party is the agent device 1001. The device facts
            // below mirror this by expecting the caller's number 2345678 as OtherPartyDN.
            callbibleFields.OtherPartyDN = "1001";
            callbibleFields.IsInternal = false;
            callbibleFields.GlobalCallID = "B3B229693A7909999CD7";
            callbibleFields.OfferedTimeStamp = "20200320 142831";
            callbibleFields.CompletedTimeStamp = "20200320 142851";
            callbibleFields.HangUpTimeStamp = "20200320 142851";
            // DateKey and TimeKey are the two halves of OfferedTimeStamp "20200320 142831", turned
            // into integers: 20200320 and 142831.
            callbibleFields.DateKey = 20200320;
            callbibleFields.TimeKey = 142831;

            AssertMock(nextFact, callbibleFields, $"{propertyErrorMsg} CustomerFact");
            AssertFacts(nextFact, callbibleFields, $"{propertyErrorMsg} CustomerFact");

            //add to the mock customerfact dataset
            mCallBible.Facts.Add("CustomerFacts", callbibleFields);

            //queuefacts - nested dictionary: node0->queue0->fact
            var cNestedQueueFact = stats.QueueFacts;
            // Queue facts are keyed by queue number. The asserted single queue with a single fact
            // makes the loop body below run once, so "QueueFacts" is added to mCallBible.Facts
            // only once.
            Assert.AreEqual(1, cNestedQueueFact.Count, "AllQueueFacts.Count");
            Assert.IsTrue(cNestedQueueFact.ContainsKey("1700"), "AllQueueFacts.ContainsKey(1700)");
            Assert.AreEqual(1, cNestedQueueFact[$"1700"].Values.Count, $"AllQueueFacts[1700].Values.Count");

            foreach (var nestedQueueFact in cNestedQueueFact)
            {
                foreach (var queueFact in nestedQueueFact.Value)
                {
                    QueueFacts qFact = queueFact.Value;

                    //test that the queuefact values were correctly populated from the CallRecord and CallEvent XML
                    nextFact = qFact.ToDictionary();
                    Assert.IsTrue(nextFact.Count == 36, $"{propertyErrorMsg} QueueFacts field count has changed to [{nextFact.Count}]");
                    // The keys are generated per run, so the expectation can only copy them. These
                    // non-empty checks are the only real test of the keys.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"qFact.InteractionKey != Guid.Empty");

                    callbibleFields = new System.Dynamic.ExpandoObject();

                    callbibleFields.QueueInteractionKey = qFact.QueueInteractionKey;
                    callbibleFields.InteractionKey = qFact.InteractionKey;
                    callbibleFields.NodeID = "1";
                    callbibleFields.QueueID = "1700";
                    callbibleFields.AbandonCount = 1;
                    // 142851 minus 142831 gives 20 seconds between offer and hang-up, which is the
                    // expected time to abandon.
                    callbibleFields.TimeToAbandon = 20;
                    callbibleFields.AgentGroup1 = "100";
                    callbibleFields.OfferedToAgentGroup1TimeStamp = "20200320 142831";
                    callbibleFields.DateKey = 20200320;
                    callbibleFields.TimeKey = 142831;

                    AssertMock(nextFact, callbibleFields, $"{propertyErrorMsg} QueueFact");
                    AssertFacts(nextFact, callbibleFields, $"{propertyErrorMsg} QueueFact");

                    //add to the mock queuefact dataset
                    mCallBible.Facts.Add("QueueFacts", callbibleFields);
                    // nextFact is rebuilt by ToDictionary on each pass, so clearing it here only
                    // releases this pass's entries.
                    nextFact.Clear();
                    nextFact = null;
                }
            }

            //devicefacts - nested dictionary: node0->device0->fact
            var cNestedDeviceFact = stats.DeviceFacts;
            // Device facts are keyed by the extension number "1001", with exactly one fact under
            // it.
            Assert.AreEqual(1, cNestedDeviceFact.Count, "AllDevicesFacts.Count");
            Assert.IsTrue(cNestedDeviceFact.ContainsKey("1001"), "AllDevicesFacts.ContainsKey(1002)");
            Assert.AreEqual(1, cNestedDeviceFact["1001"].Values.Count, $"AllDevicesFacts[1002].Values.Count");

            foreach (var nestedDeviceFact in cNestedDeviceFact)
            {
                foreach (var deviceFact in nestedDeviceFact.Value)
                {
                    DeviceFacts dFact = deviceFact.Value;

                    //test that the Devicefact values were correctly populated from the CallRecord and CallEvent XML
                    nextFact = dFact.ToDictionary();
                    Assert.IsTrue(nextFact.Count == 67, $"[{propertyErrorMsg}] Device Fact property count has changed [{nextFact.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
                    // A device leg of a queued call must point back to its queue fact, so
                    // QueueInteractionKey has to be set here as well as on the queue fact.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"dFact.QueueInteractionKey != Guid.Empty");

                    callbibleFields = new System.Dynamic.ExpandoObject();

                    callbibleFields.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    callbibleFields.InteractionKey = dFact.InteractionKey;
                    callbibleFields.QueueInteractionKey = dFact.QueueInteractionKey;
                    callbibleFields.OtherPartyDN = "2345678";
                    callbibleFields.GlobalCallID = "B3B229693A7909999CD7";
                    // NodeID "2" matches the node argument given to AddExtn and AddAgent, while
                    // the queue fact expects NodeID "1".
                    callbibleFields.NodeID = "2";
                    callbibleFields.DeviceID = "1001";
                    callbibleFields.AbandonCount = "1";
                    callbibleFields.AbandonDuration = "20";
                    callbibleFields.CompleteTimeStamp = "20200320 142851";
                    callbibleFields.DateKey = 20200320;
                    callbibleFields.TimeKey = 142831;

                    // The per-leg expectation is only asserted, never added to mCallBible.Facts.
                    // Only the merged device fact below is stored under "DeviceFacts".
                    AssertMock(nextFact, callbibleFields, $"{propertyErrorMsg} DeviceFact Legs");
                    AssertFacts(nextFact, callbibleFields, $"{propertyErrorMsg} DeviceFact Legs");

                    nextFact.Clear();
                    nextFact = null;
                }
            }

            //merged devicefacts - nested dictionary node+device
            var nestedDeviceFactMerged = stats.MergedDeviceFacts;
            // MergedDeviceFacts is a flat list rather than a nested dictionary, so lookup uses
            // Find on DeviceID instead of a key.
            Assert.AreEqual(1, nestedDeviceFactMerged.Count, "MergedDevicesFacts.Count");
            Assert.IsNotNull(nestedDeviceFactMerged.Find(item => item.DeviceID == "1001"));

            foreach (var deviceFactMerged in nestedDeviceFactMerged)
            {
                // Only device 1001 is checked and stored. With the count of 1 asserted above, this
                // is the only entry.
                if (deviceFactMerged.DeviceID == "1001")
                {
                    //devicefacts Mocking
                    nextFact = deviceFactMerged.ToDictionary();
                    // The merged fact exposes the same 67 fields as a per-leg device fact.
                    Assert.IsTrue(nextFact.Count == 67, $"[{propertyErrorMsg}] Device Fact property count has changed [{nextFact.Count}]");
                    Assert.IsTrue(deviceFactMerged.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(deviceFactMerged.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(deviceFactMerged.QueueInteractionKey != Guid.Empty, $"dFact.QueueInteractionKey != Guid.Empty");

                    callbibleFields = new System.Dynamic.ExpandoObject();

                    callbibleFields.DeviceInteractionKey = deviceFactMerged.DeviceInteractionKey;
                    callbibleFields.InteractionKey = deviceFactMerged.InteractionKey;
                    callbibleFields.QueueInteractionKey = deviceFactMerged.QueueInteractionKey;
                    // The merged expectation leaves out the OtherPartyDN and GlobalCallID checked
                    // on the per-leg fact, but keeps the same abandon count, duration and time
                    // keys.
                    callbibleFields.NodeID = "2";
                    callbibleFields.DeviceID = "1001";
                    callbibleFields.AbandonCount = "1";
                    callbibleFields.AbandonDuration = "20";
                    callbibleFields.CompleteTimeStamp = "20200320 142851";
                    callbibleFields.DateKey = 20200320;
                    callbibleFields.TimeKey = 142831;

                    AssertMock(nextFact, callbibleFields, $"{propertyErrorMsg} Merged DeviceFact");
                    AssertFacts(nextFact, callbibleFields, $"{propertyErrorMsg} Merged DeviceFact");

                    //add to the mock devicefact dataset
                    mCallBible.Facts.Add("DeviceFacts", callbibleFields);
                    // Cleared after the merged expectation is stored, matching the cleanup done in
                    // the earlier loops.
                    nextFact.Clear();
                    nextFact = null;
                }
            }
        }
    }
}
