/*
 * Checks the call statistics built for one call between two extensions against hand-written
 * expected values. The two extensions are registered, then the stats for the data set named after
 * the test method are loaded. The interaction fact, the customer fact, the per-leg device facts
 * and the merged device facts are each turned into a property dictionary and compared with an
 * ExpandoObject of expected values through AssertMock and AssertFacts. Property counts are
 * asserted before each comparison, so adding or removing a fact property fails the test. The
 * interaction, customer and merged device records are then added to mCallBible.Facts under fixed
 * keys.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using NUnit.Framework.Constraints;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.Framework.ContactCenterManagement;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports;

[TestFixture]
internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
{
    #region NodeDevices

    [Test]
    public void AbandonDurationLessThan0_539672()
    {
        // Both extensions sit on node "1" and are registered before the stats are fetched. Their
        // IDs are the ones later expected as device fact keys and merged DeviceID values.
        yf.AddExtn(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, "1", "9833332", jaltaRen.BAL.ExtensionTypes.None);
        yf.AddExtn(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, "1", "9834113", jaltaRen.BAL.ExtensionTypes.None);

        // data setup
        var lDataSetName = MethodInfo.GetCurrentMethod().Name;

        // The data set is looked up by the test method's own name, so renaming the method changes
        // which data set is loaded.
        MitaiCallStats lStats = GetStats(lDataSetName);
        Assert.IsNotNull(lStats);
        
        // This prefix is put into every assertion message so that a failure names the scenario.
        string lLogMessage = string.Format("CallScenarioCrediting.{0}", lDataSetName);
        dynamic lRecord = new ExpandoObject();

        var lFactProps = lStats.InteractionFacts.ToDictionary(true);
        // The six expected properties set below match this count, so every interaction property
        // gets an expected value.
        Assert.IsTrue(lFactProps.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", lLogMessage, lFactProps.Count));
        lRecord = new ExpandoObject();
        // The interaction ID is generated, so it is copied from the actual fact rather than fixed.
        // It therefore always matches itself.
        lRecord.InteractionID = lStats.InteractionFacts.InteractionID;
        // The call spans 09:05:40 to 09:09:34, which is 234 seconds in total.
        lRecord.StartTime = "20221011 090540";
        lRecord.EndTime = "20221011 090934";
        lRecord.DNIS = "5555550101";
        lRecord.ANI = "5555550102";
        lRecord.CallerID = "Sample Cal";
        AssertMock(this, lFactProps, lRecord, string.Format("{0} InteractionFact", lLogMessage));
        AssertFacts(this, lFactProps, lRecord, string.Format("{0} InteractionFact", lLogMessage));
        mCallBible.Facts.Add("InteractionFacts", lRecord);

        // The dictionary is cleared and dropped so that the next fact starts from a freshly built
        // one.
        lFactProps.Clear();
        lFactProps = null;


        var lcFact = lStats.CustomerFacts;
        lFactProps = lcFact.ToDictionary();
        // The customer fact must carry a real interaction key before its generated keys are copied
        // into the expected record, since copying would hide an empty key.
        Assert.IsTrue(
            lcFact.InteractionKey != Guid.Empty,
            "cFact.InteractionKey != Guid.Empty");
        // Only ten of the thirteen properties get expected values below. The count check still
        // fails if the fact's shape changes.
        Assert.IsTrue(
            lFactProps.Count == 13, 
            string.Format(
            "[{0}] CustomerFact Fact property count has changed [{1}]", lLogMessage, lFactProps.Count));
        lRecord = new ExpandoObject();
        lRecord.InteractionKey = lcFact.InteractionKey;
        lRecord.GlobalCallID = lcFact.GlobalCallID;
        // The other party is the second registered extension, and the caller number equals the
        // interaction's ANI.
        lRecord.OtherPartyDN = "9834113";
        lRecord.CallerNumber = "5555550102";
        lRecord.OfferedTimeStamp = "20221011 090540";
        // Answered five seconds after it was offered, at 09:05:40, which matches the first
        // device's NonACDRingingTime of 5.
        lRecord.AnsweredTimeStamp = "20221011 090545";
        lRecord.CompletedTimeStamp = "20221011 090933";
        lRecord.HangUpTimeStamp = "20221011 090933";
        lRecord.DateKey = "20221011";
        // The TimeKey is the offered time with its leading zero dropped: 090540 becomes 90540.
        lRecord.TimeKey = "90540";
        AssertMock(this, lFactProps, lRecord, string.Format("{0} CustomerFact", lLogMessage));
        AssertFacts(this, lFactProps, lRecord, string.Format("{0} CustomerFact", lLogMessage));
        mCallBible.Facts.Add("CustomerFacts", lRecord);
        lcFact = null;
        lFactProps.Clear();
        lFactProps = null;



        var AllQueueFacts = lStats.QueueFacts;
        // No queue is involved in this call, which is consistent with every QueueInteractionKey
        // being asserted empty below.
        Assert.AreEqual(0, AllQueueFacts.Count, "AllQueueFacts.Count");

        var AllDevicesFacts = lStats.DeviceFacts;
        // There are two legs in total, one per registered extension. Each extension is expected to
        // hold exactly one leg, so ElementAt(0) below picks that leg.
        Assert.AreEqual(AllDevicesFacts.Count, 2, "AllDevicesFacts.Count");
        Assert.IsTrue(AllDevicesFacts.ContainsKey("9833332"), "AllDevicesFacts.ContainsKey(9833332)");
        Assert.AreEqual(AllDevicesFacts["9833332"].Values.Count, 1, "AllDevicesFacts[9833332].Values.Count");

        Assert.IsTrue(AllDevicesFacts.ContainsKey("9834113"), "AllDevicesFacts.ContainsKey(9834113)");
        Assert.AreEqual(AllDevicesFacts["9834113"].Values.Count, 1, "AllDevicesFacts[9834113].Values.Count");

        int lLoopcount = 1;
        // Each branch is chosen by key, so the dictionary's enumeration order does not affect
        // which expectations are applied.
        foreach (var dFactGroup in AllDevicesFacts)
        {
            // Params 1
            if (dFactGroup.Key.Equals("9833332", StringComparison.InvariantCultureIgnoreCase))
            {
                var dFact = dFactGroup.Value.Values.ElementAt(0);
                lFactProps = dFact.ToDictionary();
                Assert.IsTrue(
                lFactProps.Count == 67,
                string.Format(
                "[{0}] Device Fact property count has changed [{1}]", lLogMessage, lFactProps.Count));

                Assert.IsTrue(
                    dFact.DeviceInteractionKey != Guid.Empty,
                    "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(
                    dFact.InteractionKey != Guid.Empty,
                    "dFact.InteractionKey != Guid.Empty");
                // The leg must not be tied to a queue, which matches the empty QueueFacts
                // collection.
                Assert.IsTrue(
                    dFact.QueueInteractionKey == Guid.Empty,
                    "dFact.QueueInteractionKey != Guid.Empty");

                lRecord = new ExpandoObject();
                lRecord.DeviceInteractionKey = dFact.DeviceInteractionKey;
                lRecord.InteractionKey = dFact.InteractionKey;
                lRecord.QueueInteractionKey = dFact.QueueInteractionKey;
                lRecord.GlobalCallID = "2A6140BB5DDC2ACD92EF";
                lRecord.NodeID = "1";
                lRecord.DeviceID = "9833332";
                lRecord.NonACDRingingTime = "5";
                lRecord.NonACDCount = "1";
                // 228 seconds is the span from the answer at 09:05:45 to completion at 09:09:33 (3
                // min 48 s).
                lRecord.NonACDDuration = "228";
                lRecord.CompleteTimeStamp = "20221011 090933";
                lRecord.DateKey = "20221011";
                lRecord.TimeKey = "90540";


                AssertMock(this, lFactProps, lRecord, string.Format("{0} DeviceFact Legs 1 {1}", lLogMessage, dFact.DeviceID));
                AssertFacts(this, lFactProps, lRecord, string.Format("{0} DeviceFact Legs 1 {1}", lLogMessage, dFact.DeviceID));

                lFactProps.Clear();
                lFactProps = null;
            }

            // Params 2
            if (dFactGroup.Key.Equals("9834113", StringComparison.InvariantCultureIgnoreCase))
            {
                var dFact = dFactGroup.Value.Values.ElementAt(0);
                lFactProps = dFact.ToDictionary();
                Assert.IsTrue(
                lFactProps.Count == 67,
                string.Format(
                "[{0}] Device Fact property count has changed [{1}]", lLogMessage, lFactProps.Count));

                Assert.IsTrue(
                    dFact.DeviceInteractionKey != Guid.Empty,
                    "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(
                    dFact.InteractionKey != Guid.Empty,
                    "dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(
                    dFact.QueueInteractionKey == Guid.Empty,
                    "dFact.QueueInteractionKey != Guid.Empty");
                lRecord = new ExpandoObject();
                lRecord.DeviceInteractionKey = dFact.DeviceInteractionKey;
                lRecord.InteractionKey = dFact.InteractionKey;
                lRecord.QueueInteractionKey = dFact.QueueInteractionKey;
                // On this leg the other party is the external caller number, the same value as the
                // interaction's ANI.
                lRecord.OtherPartyDN = "5555550102";
                lRecord.GlobalCallID = "FCDEB3D8991A0AAA81F7";
                lRecord.NodeID = "1";
                lRecord.DeviceID = "9834113";
                lRecord.OutCount = "1";
                lRecord.OutDialtime = "1";
                // The hang-up and completion times both equal the interaction's EndTime.
                lRecord.HangupTimeStamp = "20221011 090934";
                lRecord.CompleteTimeStamp = "20221011 090934";
                lRecord.DateKey = "20221011";
                lRecord.TimeKey = "90544";


                AssertMock(this, lFactProps, lRecord, string.Format("{0} DeviceFact Legs 1 {1}", lLogMessage, dFact.DeviceID));
                AssertFacts(this, lFactProps, lRecord, string.Format("{0} DeviceFact Legs 1 {1}", lLogMessage, dFact.DeviceID));

                lFactProps.Clear();
                lFactProps = null;
            }
        }
        
        
        
        
        
        var mergeDeviceFacts = lStats.MergedDeviceFacts;
        // The merged list must still hold one fact per extension. Find returns null when no item
        // has the given DeviceID, which fails the assertion.
        Assert.AreEqual(mergeDeviceFacts.Count, 2, "MergedDevicesFacts.Count");
        Assert.IsNotNull(mergeDeviceFacts.Find(item => item.DeviceID == "9833332"));
        Assert.IsNotNull(mergeDeviceFacts.Find(item => item.DeviceID == "9834113"));



        // The counter numbers the DeviceFacts keys in the order the merged list is enumerated. The
        // first device handled is stored as DeviceFacts1 and the second as DeviceFacts2.
        lLoopcount = 1;
        foreach (var dFact in mergeDeviceFacts)
        {
            // Params 1
            if (dFact.DeviceID == "9833332")
            {
                lFactProps = dFact.ToDictionary();
                Assert.IsTrue(
                lFactProps.Count == 67,
                string.Format(
                "[{0}] Device Fact property count has changed [{1}]", lLogMessage, lFactProps.Count));

                Assert.IsTrue(
                    dFact.DeviceInteractionKey != Guid.Empty,
                    "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(
                    dFact.InteractionKey != Guid.Empty,
                    "dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(
                    dFact.QueueInteractionKey == Guid.Empty,
                    "dFact.QueueInteractionKey != Guid.Empty");

                // The merged expectation leaves out GlobalCallID, which the per-leg expectation
                // for this device sets. The remaining values repeat those of the per-leg record.
                lRecord = new ExpandoObject();
                lRecord.DeviceInteractionKey = dFact.DeviceInteractionKey;
                lRecord.InteractionKey = dFact.InteractionKey;
                lRecord.QueueInteractionKey = dFact.QueueInteractionKey;
                lRecord.NodeID = "1";
                lRecord.DeviceID = "9833332";
                lRecord.NonACDRingingTime = "5";
                lRecord.NonACDCount = "1";
                lRecord.NonACDDuration = "228";
                lRecord.CompleteTimeStamp = "20221011 090933";
                lRecord.DateKey = "20221011";
                lRecord.TimeKey = "90540";


                AssertMock(this, lFactProps, lRecord, string.Format("{0} MergeDeviceFact Legs 1 {1}", lLogMessage, dFact.DeviceID));
                AssertFacts(this, lFactProps, lRecord, string.Format("{0} MergeDeviceFact Legs 1 {1}", lLogMessage, dFact.DeviceID));

                // The counter is incremented after the key is formatted, so the first stored
                // record takes the number 1.
                mCallBible.Facts.Add(string.Format("DeviceFacts{0}", lLoopcount++), lRecord);

                lFactProps.Clear();
                lFactProps = null;
            }

            // Params 2
            if (dFact.DeviceID == "9834113")
            {
                lFactProps = dFact.ToDictionary();
                Assert.IsTrue(
                lFactProps.Count == 67,
                string.Format(
                "[{0}] Device Fact property count has changed [{1}]", lLogMessage, lFactProps.Count));

                Assert.IsTrue(
                    dFact.DeviceInteractionKey != Guid.Empty,
                    "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(
                    dFact.InteractionKey != Guid.Empty,
                    "dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(
                    dFact.QueueInteractionKey == Guid.Empty,
                    "dFact.QueueInteractionKey != Guid.Empty");
                // Compared with the per-leg record for this device, the merged expectation leaves
                // out both GlobalCallID and OtherPartyDN.
                lRecord = new ExpandoObject();
                lRecord.DeviceInteractionKey = dFact.DeviceInteractionKey;
                lRecord.InteractionKey = dFact.InteractionKey;
                lRecord.QueueInteractionKey = dFact.QueueInteractionKey;
                lRecord.NodeID = "1";
                lRecord.DeviceID = "9834113";
                lRecord.OutCount = "1";
                lRecord.OutDialtime = "1";
                lRecord.HangupTimeStamp = "20221011 090934";
                lRecord.CompleteTimeStamp = "20221011 090934";
                lRecord.DateKey = "20221011";
                lRecord.TimeKey = "90544";


                AssertMock(this, lFactProps, lRecord, string.Format("{0} MergeDeviceFact Legs 1 {1}", lLogMessage, dFact.DeviceID));
                AssertFacts(this, lFactProps, lRecord, string.Format("{0} MergeDeviceFact Legs 1 {1}", lLogMessage, dFact.DeviceID));

                // This stores the record for the second device under the next number in the
                // sequence.
                mCallBible.Facts.Add(string.Format("DeviceFacts{0}", lLoopcount++), lRecord);

                lFactProps.Clear();
                lFactProps = null;
            }
        }
    }


    #endregion
}
