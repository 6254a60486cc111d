/*
 * An NUnit test that builds the call statistics for one recorded scenario and checks each fact
 * type the statistics produce against expected values. It registers devices 2601 and 2602 and
 * loads the device manager. It then fetches the stats keyed by the test method's own name and
 * walks through the interaction fact, the customer fact, the per-leg device facts and the merged
 * per-device facts in turn. Each expected fact is an ExpandoObject whose set properties are
 * compared with the fact's dictionary form. The interaction, customer and merged expectations are
 * also stored in mCallBible.Facts.
 */
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        [Test]
        public void A1Out_SupervisedXferA2ReturnCaller()
        {
            dynamic InteractionFactMock = new ExpandoObject();

            // 2601 and 2602 are the only device keys the later device-fact checks accept. Both
            // calls pass "2" as the last argument, the same value expected as NodeID on every
            // device fact below.
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2602, true, true, "2");

            ((DeviceMgr)statsMgr).Load();

            Dictionary<string, string> dict;
            // The key is the method name, so renaming the test changes what GetStats is asked for
            // and the prefix of every failure message.
            string key = MethodBase.GetCurrentMethod().Name;

            MitaiCallStats stats = GetStats(key, null);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            string msgBase = string.Format("CallScenarioCrediting.{0}", key);

            InteractionFacts iFact = stats.InteractionFacts;
            dict = iFact.ToDictionary(true);
            // Six entries equal the six properties the mock sets below, so every interaction field
            // is pinned; a field added to or removed from the fact fails here before any value is
            // compared.
            Assert.IsTrue(dict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", msgBase, dict.Count));

            InteractionFactMock = new ExpandoObject();
            // The ID is copied from the fact itself, so it matches by construction and only the
            // other five values are really tested.
            InteractionFactMock.InteractionID = iFact.InteractionID;
            InteractionFactMock.ANI = "2601";
            // The DNIS has one more leading digit than the OtherPartyDN expected on the customer
            // and first device facts.
            InteractionFactMock.DNIS = "86135555004";
            InteractionFactMock.StartTime = "20200429 115627";
            // End minus start is 115758 − 115627, which is 91 seconds for the whole interaction.
            InteractionFactMock.EndTime = "20200429 115758";
            InteractionFactMock.CallerID = "Casey01 Sample";

            AssertMock(dict, InteractionFactMock, string.Format("{0} InteractionFact", msgBase));
            AssertFacts(dict, InteractionFactMock, string.Format("{0} InteractionFact", msgBase));
            mCallBible.Facts.Add("InteractionFacts", InteractionFactMock);
            iFact = null;
            dict.Clear();
            dict = null;

            CustomerFacts cFact = stats.CustomerFacts;
            dict = cFact.ToDictionary();
            // The key is checked non-empty before being copied into the mock, because copying an
            // empty key would make the comparison pass trivially.
            Assert.IsTrue((cFact.InteractionKey != Guid.Empty), "cFact.InteractionKey != Guid.Empty");
            // The customer fact has 13 entries but the mock sets 11, so two of its fields are not
            // compared.
            Assert.IsTrue(dict.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", msgBase, dict.Count));

            dynamic CustomerFactMock = new ExpandoObject();
            CustomerFactMock.InteractionKey = cFact.InteractionKey;
            CustomerFactMock.CallerNumber = "2601";
            CustomerFactMock.IsInternal = true;
            CustomerFactMock.OtherPartyDN = "6135555004";
            CustomerFactMock.GlobalCallID = "E65DAB6BB90200455913";
            CustomerFactMock.OfferedTimeStamp = "20200429 115627";
            // Answer time minus offer time is 115633 − 115627 = 6 seconds, which reappears as
            // OutDialtime on 2601's first leg. Answer to hang-up, 115633 to 115758, is 85 seconds,
            // matching OutDuration.
            CustomerFactMock.AnsweredTimeStamp = "20200429 115633";
            CustomerFactMock.CompletedTimeStamp = "20200429 115758";
            CustomerFactMock.HangUpTimeStamp = "20200429 115758";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp written as
            // integers, e.g. "… 115627" gives TimeKey 115627.
            CustomerFactMock.DateKey = 20200429;
            CustomerFactMock.TimeKey = 115627;

            AssertMock(dict, CustomerFactMock, string.Format("{0} CustomerFact", msgBase));
            AssertFacts(dict, CustomerFactMock, string.Format("{0} CustomerFact", msgBase));
            mCallBible.Facts.Add("CustomerFacts", CustomerFactMock);
            cFact = null;
            dict.Clear();
            dict = null;

            // The call never produced a queue fact, which is consistent with every device fact
            // below expecting an empty QueueInteractionKey.
            Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");
            Dictionary<string, Dictionary<string, DeviceFacts>> byDeviceFacts = stats.DeviceFacts;
            Assert.AreEqual(byDeviceFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(byDeviceFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            // 2601 has two legs, with different GlobalCallIDs ending 5913 and 5BDA. 2602 has one
            // leg, which shares the 5BDA call ID with 2601's second leg.
            Assert.AreEqual(byDeviceFacts["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");
            Assert.IsTrue(byDeviceFacts.ContainsKey("2602"), "AllDevicesFacts.ContainsKey(2602)");
            Assert.AreEqual(byDeviceFacts["2602"].Values.Count, 1, "AllDevicesFacts[2602].Values.Count");

            // Only keys 2601 and 2602 are examined; the count of 2 asserted above means no other
            // key can slip through unchecked.
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> kvp in byDeviceFacts)
            {
                if (kvp.Key == "2601")
                {
                    // Index 0 is expected to be 2601's original outbound leg, carrying the
                    // 6-second dial time and 85-second talk time traced from the customer fact.
                    DeviceFacts dFact = byDeviceFacts["2601"].Values.ElementAt(0);
                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msgBase, dict.Count));

                    Assert.IsTrue((dFact.DeviceInteractionKey != Guid.Empty), "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.InteractionKey != Guid.Empty), "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.QueueInteractionKey == Guid.Empty), "dFact.QueueInteractionKey == Guid.Empty");

                    dynamic Legs1Mock = new ExpandoObject();
                    Legs1Mock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    Legs1Mock.InteractionKey = dFact.InteractionKey;
                    Legs1Mock.QueueInteractionKey = dFact.QueueInteractionKey;
                    Legs1Mock.OtherPartyDN = "6135555004";
                    Legs1Mock.GlobalCallID = "E65DAB6BB90200455913";
                    Legs1Mock.NodeID = "2";
                    Legs1Mock.DeviceID = "2601";
                    Legs1Mock.OutCount = 1;
                    Legs1Mock.OutDialtime = 6;
                    Legs1Mock.OutDuration = 85;
                    // The hold values are given here as strings, while the merged 2601 mock gives
                    // the same hold count and duration as integers.
                    Legs1Mock.OutHoldCount = "1";
                    // The 25-second hold equals the length of the 5BDA leg, from TimeKey 115702 to
                    // its CompleteTimeStamp 115727.
                    Legs1Mock.OutHoldDuration = "25";
                    Legs1Mock.HangupTimeStamp = "20200429 115758";
                    Legs1Mock.CompleteTimeStamp = "20200429 115758";
                    Legs1Mock.DateKey = 20200429;
                    Legs1Mock.TimeKey = 115627;

                    AssertMock(dict, Legs1Mock, string.Format("{0} DeviceFact Legs {1} part {2}", msgBase, kvp.Key, 1));
                    AssertFacts(dict, Legs1Mock, string.Format("{0} DeviceFact Legs {1} part {2}", msgBase, kvp.Key, 1));
                    dict.Clear();
                    dict = null;

                    // Index 1 is the second leg, toward 2602. It is expected to record only the
                    // transfer out, with its own start time 115702 rather than the call's 115627.
                    dFact = byDeviceFacts["2601"].Values.ElementAt(1);
                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msgBase, dict.Count));

                    Assert.IsTrue((dFact.DeviceInteractionKey != Guid.Empty), "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.InteractionKey != Guid.Empty), "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.QueueInteractionKey == Guid.Empty), "dFact.QueueInteractionKey == Guid.Empty");

                    dynamic Legs2Mock = new ExpandoObject();
                    Legs2Mock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    Legs2Mock.InteractionKey = dFact.InteractionKey;
                    Legs2Mock.QueueInteractionKey = dFact.QueueInteractionKey;
                    Legs2Mock.OtherPartyDN = "2602";
                    Legs2Mock.GlobalCallID = "E65DAB6BB90200455BDA";
                    Legs2Mock.NodeID = "2";
                    Legs2Mock.DeviceID = "2601";
                    Legs2Mock.TransferOutCount = 1;
                    Legs2Mock.DateKey = 20200429;
                    Legs2Mock.TimeKey = 115702;
                    Legs2Mock.CompleteTimeStamp = "20200429 115727";

                    AssertMock(dict, Legs2Mock, string.Format("{0} DeviceFact Legs {1} part {2}", msgBase, kvp.Key, 2));
                    AssertFacts(dict, Legs2Mock, string.Format("{0} DeviceFact Legs {1} part {2}", msgBase, kvp.Key, 2));

                    dict.Clear();
                    dict = null;
                }

                if (kvp.Key == "2602")
                {
                    // 2602's single leg is the receiving side of the transfer from 2601. It counts
                    // one transfer in and one abandon lasting 25 seconds, which is 115727 −
                    // 115702.
                    DeviceFacts dFact = byDeviceFacts["2602"].Values.ElementAt(0);
                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msgBase, dict.Count));

                    Assert.IsTrue((dFact.DeviceInteractionKey != Guid.Empty), "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.InteractionKey != Guid.Empty), "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.QueueInteractionKey == Guid.Empty), "dFact.QueueInteractionKey == Guid.Empty");

                    dynamic Legs1Mock = new ExpandoObject();
                    Legs1Mock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    Legs1Mock.InteractionKey = dFact.InteractionKey;
                    Legs1Mock.QueueInteractionKey = dFact.QueueInteractionKey;
                    Legs1Mock.OtherPartyDN = "2601";
                    Legs1Mock.GlobalCallID = "E65DAB6BB90200455BDA";
                    Legs1Mock.NodeID = "2";
                    Legs1Mock.DeviceID = "2602";
                    Legs1Mock.TransferInCount = 1;
                    Legs1Mock.TransferInFromDevice = "2601";
                    Legs1Mock.AbandonCount = 1;
                    Legs1Mock.AbandonDuration = 25;
                    Legs1Mock.CompleteTimeStamp = "20200429 115727";

                    // The date and time keys follow this leg's own start, 115702, not the
                    // interaction's start.
                    Legs1Mock.DateKey = 20200429;
                    Legs1Mock.TimeKey = 115702;

                    AssertMock(dict, Legs1Mock, string.Format("{0} DeviceFact Legs {1} part {2}", msgBase, kvp.Key, 1));
                    AssertFacts(dict, Legs1Mock, string.Format("{0} DeviceFact Legs {1} part {2}", msgBase, kvp.Key, 1));
                    dict.Clear();
                    dict = null;
                }
            }

            // Merging yields one fact per device, so two entries are expected even though 2601 had
            // two legs.
            List<DeviceFacts> mergedDeviceFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(mergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");
            // Find returns null when no item matches, so these asserts prove each device has a
            // merged entry regardless of list order.
            Assert.IsNotNull(mergedDeviceFacts.Find(delegate (DeviceFacts item) { return (item.DeviceID == "2601"); }));
            Assert.IsNotNull(mergedDeviceFacts.Find(delegate (DeviceFacts item) { return (item.DeviceID == "2602"); }));

            foreach (DeviceFacts dFact in mergedDeviceFacts)
            {
                // Branching on DeviceID instead of position keeps the checks independent of the
                // order of the merged list.
                if (dFact.DeviceID == "2601")
                {
                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msgBase, dict.Count));

                    Assert.IsTrue((dFact.DeviceInteractionKey != Guid.Empty), "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.InteractionKey != Guid.Empty), "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.QueueInteractionKey == Guid.Empty), "dFact.QueueInteractionKey == Guid.Empty");

                    dynamic MergedFactMock = new ExpandoObject();
                    MergedFactMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    MergedFactMock.InteractionKey = dFact.InteractionKey;
                    MergedFactMock.QueueInteractionKey = dFact.QueueInteractionKey;
                    // The merged mock sets no OtherPartyDN or GlobalCallID, because 2601's two
                    // legs disagree on both, so those fields are left uncompared.
                    MergedFactMock.NodeID = "2";
                    MergedFactMock.DeviceID = "2601";
                    // 2601's merged fact combines the first leg's outbound counters with the
                    // second leg's TransferOutCount of 1.
                    MergedFactMock.OutCount = 1;
                    MergedFactMock.OutDialtime = 6;
                    MergedFactMock.OutDuration = 85;
                    MergedFactMock.OutHoldCount = 1;
                    MergedFactMock.OutHoldDuration = 25;
                    MergedFactMock.TransferOutCount = 1;
                    MergedFactMock.HangupTimeStamp = "20200429 115758";
                    // The merged completion time is 115758, the later of the two legs' completion
                    // times, 115758 and 115727.
                    MergedFactMock.CompleteTimeStamp = "20200429 115758";
                    MergedFactMock.DateKey = 20200429;
                    // The merged TimeKey keeps the earlier start, 115627, from the first leg.
                    MergedFactMock.TimeKey = 115627;

                    AssertMock(dict, MergedFactMock, string.Format("{0} Merged DeviceFact", msgBase));
                    AssertFacts(dict, MergedFactMock, string.Format("{0} Merged DeviceFact", msgBase));

                    // The merged expectations, not the per-leg ones, are what get recorded as the
                    // device facts for this scenario.
                    mCallBible.Facts.Add("DeviceFacts1", MergedFactMock);

                    dict.Clear();
                    dict = null;
                }

                if (dFact.DeviceID == "2602")
                {
                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msgBase, dict.Count));

                    Assert.IsTrue((dFact.DeviceInteractionKey != Guid.Empty), "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.InteractionKey != Guid.Empty), "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.QueueInteractionKey == Guid.Empty), "dFact.QueueInteractionKey == Guid.Empty");

                    // 2602 had a single leg, so its merged expectation repeats that leg's values
                    // without OtherPartyDN and GlobalCallID.
                    dynamic MergedFactMock = new ExpandoObject();
                    MergedFactMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    MergedFactMock.InteractionKey = dFact.InteractionKey;
                    MergedFactMock.QueueInteractionKey = dFact.QueueInteractionKey;
                    MergedFactMock.NodeID = "2";
                    MergedFactMock.DeviceID = "2602";
                    MergedFactMock.TransferInCount = 1;
                    MergedFactMock.TransferInFromDevice = "2601";
                    MergedFactMock.AbandonCount = 1;
                    MergedFactMock.AbandonDuration = 25;
                    MergedFactMock.CompleteTimeStamp = "20200429 115727";

                    MergedFactMock.DateKey = 20200429;
                    MergedFactMock.TimeKey = 115702;

                    AssertMock(dict, MergedFactMock, string.Format("{0} Merged DeviceFact", msgBase));
                    AssertFacts(dict, MergedFactMock, string.Format("{0} Merged DeviceFact", msgBase));

                    mCallBible.Facts.Add("DeviceFacts2", MergedFactMock);
                    dict.Clear();
                    dict = null;
                }
            }
        }
    }
}
