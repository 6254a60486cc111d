/*
 * Checks the statistics produced for one call scenario: an external caller reaches device 2601,
 * which makes a supervised transfer to extension 8202. The test registers the extension and the
 * agent on the shared `yf` object and only then calls `statsMgr.Load()`, so both devices are known
 * when `GetStats` is asked for facts under this method's name. It then checks each fact group in
 * turn: the interaction, the customer, the per-leg device facts, and finally the merged device
 * facts. For each one it builds an `ExpandoObject` of expected values and passes it with the
 * fact's property dictionary to `AssertMock` and `AssertFacts`. Some expected objects are also
 * stored in `mCallBible.Facts`.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2
{

    namespace MiTAIReports
    {
        [TestFixture]
        partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
        {
            /// <summary>
            /// Expected values trace one timeline: offered at 10:55:33, answered at 10:55:43, 2601
            /// hangs up at 10:56:33 after the transfer, and 8202 ends the call at 10:57:03.
            /// </summary>
            [Test]
            public void NonACDA1_SupervisedXferExt()
            {
                // Declared `dynamic` so each section can attach only the expected properties
                // relevant to that fact; a fresh `ExpandoObject` is assigned per fact, so no
                // property carries over from one check to the next.
                dynamic player;

                // The node arguments here ("1" for 8202, "2" for 2601) are the same values
                // expected later in each device fact's `NodeID`.
                yf.AddExtn(Global.YoursiteDS, "1", "8202");
                yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");

                // Runs after both devices are added, so the loaded data includes them.
                statsMgr.Load();

                // Reused for every fact in turn; it is cleared and nulled after each section so a
                // later section cannot silently reuse stale entries.
                Dictionary<string, string> properties;

                // *******************************************

                string testID = MethodBase.GetCurrentMethod().Name;
                // The current method name is passed as the test ID, so renaming this method
                // changes what `GetStats` is asked for.
                MitaiCallStats stats = GetStats(testID, null);

                // Stops the test here rather than failing later with a null reference in the fact
                // checks.
                Assert.IsNotNull(stats, "Stats is NULL");
                Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

                // *******************************************

                string testPrefix = string.Format("CallScenarioCrediting.{0}", testID);

                var iFact = stats.InteractionFacts;
                // Note the `true` argument here, unlike the plain `ToDictionary()` calls used for
                // the other fact types below.
                properties = iFact.ToDictionary(true);

                // Pins the property count to 6, so any property added to or removed from the fact
                // class fails here and forces the expectations to be reviewed.
                Assert.IsTrue(properties.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", testPrefix, properties.Count));

                player = new ExpandoObject();
                // Copied from the actual fact because the scenario does not fix its value, so this
                // field always matches itself.
                player.InteractionID = iFact.InteractionID; // Guid

                // Assignment not required properties as these have been tested already
                player.ANI = "6135555001"; // string
                player.DNIS = "2601"; // string
                // Start 10:55:33 to end 10:57:03 spans the whole call, 90 seconds.
                player.StartTime = "20200423 105533"; // string
                player.EndTime = "20200423 105703"; // string
                player.CallerID = "Sample Caller"; // string

                // Both helpers get the same dictionary and expected object; the label string
                // identifies the fact group in their failure messages.
                this.AssertMock(properties, player, string.Format("{0} InteractionFact", testPrefix));
                this.AssertFacts(properties, player, string.Format("{0} InteractionFact", testPrefix));

                // Keeps this expected object under a fixed key alongside the customer and merged
                // device expectations.
                mCallBible.Facts.Add("InteractionFacts", player);

                iFact = null;
                properties.Clear();
                properties = null;

                // *******************************************

                var cFact = stats.CustomerFacts;
                // Note the plain `ToDictionary()` call, without the `true` argument used for the
                // interaction fact above.
                properties = cFact.ToDictionary();

                // A key equal to `Guid.Empty` would mean the customer fact was never linked to an
                // interaction.
                Assert.IsTrue(cFact.InteractionKey != System.Guid.Empty, "cFact.InteractionKey != Guid.Empty");
                // Pinned at 13 properties; the expected object below supplies 12 of them.
                Assert.IsTrue(properties.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", testPrefix, properties.Count));

                player = new ExpandoObject();
                player.InteractionKey = cFact.InteractionKey;// Guid
                player.CallerNumber = "6135555001"; // string
                player.OtherPartyDN = "8202"; // string
                player.IsInternal = false; // bool
                // One hold of 21 seconds; the same figures appear as 2601's `NonACDHold` and
                // `CustomerHold` values on leg 0.
                player.HoldCount = 1; // int
                player.HoldDuration = 21; // int
                player.GlobalCallID = "E65DAB6BB9020CDAD1AE"; // string
                // Offered 10:55:33 to answered 10:55:43 is 10 seconds, matching 2601's
                // `NonACDRingingTime` of 10; completed 10:57:03 matches 8202's hangup.
                player.OfferedTimeStamp = "20200423 105533"; // string
                player.AnsweredTimeStamp = "20200423 105543"; // string
                player.CompletedTimeStamp = "20200423 105703"; // string
                // `DateKey` and `TimeKey` are the date and time parts of `OfferedTimeStamp`
                // written as integers.
                player.DateKey = 20200423; // int
                player.TimeKey = 105533; // int

                this.AssertMock(properties, player, string.Format("{0} CustomerFact", testPrefix));
                this.AssertFacts(properties, player, string.Format("{0} CustomerFact", testPrefix));

                mCallBible.Facts.Add("CustomerFacts", player);

                cFact = null;
                properties.Clear();
                properties = null;

                // *******************************************

                Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");

                var devicesFacts = stats.DeviceFacts;

                // Two devices are expected: 2601 with two legs (the customer leg and the
                // consult/transfer leg) and 8202 with one.
                Assert.AreEqual(devicesFacts.Count, 2, "AllDevicesFacts.Count");

                Assert.IsTrue(devicesFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
                Assert.AreEqual(devicesFacts["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");

                Assert.IsTrue(devicesFacts.ContainsKey("8202"), "AllDevicesFacts.ContainsKey(8202)");
                Assert.AreEqual(devicesFacts["8202"].Values.Count, 1, "AllDevicesFacts[8202].Values.Count");

                // Loops over every device, and the key tests below pick out the expectations for
                // each one; any other key would go unchecked, but the count check above already
                // rules that out.
                foreach (var kvp_dFact in devicesFacts)
                {
                    if (kvp_dFact.Key == "2601")
                    {
                        // Leg 0 is expected to be the customer leg, which has the caller as its
                        // other party; this depends on the order in which `Values` yields the
                        // legs.
                        var dFact = kvp_dFact.Value.Values.ElementAt(0);
                        properties = dFact.ToDictionary();

                        Assert.IsTrue(properties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testPrefix, properties.Count));

                        Assert.IsTrue(dFact.DeviceInteractionKey != System.Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != System.Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        // No queue is involved on this leg, so `QueueInteractionKey` stays
                        // `Guid.Empty`.
                        Assert.IsTrue(dFact.QueueInteractionKey == System.Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                        player = new ExpandoObject();
                        player.DeviceInteractionKey = dFact.DeviceInteractionKey; // Guid
                        player.InteractionKey = dFact.InteractionKey; // Guid
                        player.QueueInteractionKey = dFact.QueueInteractionKey; // Guid

                        // Assignment not required properties as these have been tested already
                        player.OtherPartyDN = "6135555001"; // string
                        // Each leg carries its own `GlobalCallID`; the transfer leg below uses the
                        // same ID as the customer fact.
                        player.GlobalCallID = "3B45F580D65B004C0FCC"; // string
                        player.NodeID = "2"; // string
                        player.DeviceID = "2601"; // string

                        // Ringing 10 seconds (10:55:33 to 10:55:43) plus a 50-second talk period
                        // (10:55:43 to 10:56:33) ends at the leg's 10:56:33 hangup.
                        player.NonACDRingingTime = 10; // int
                        player.NonACDCount = 1; // int
                        player.NonACDDuration = 50; // int
                        player.NonACDHoldCount = 1; // int
                        player.NonACDHoldDuration = 21; // int
                        player.CustomerHoldCount = 1; // int
                        player.CustomerHoldDuration = 21; // int

                        player.HangupTimeStamp = "20200423 105633"; // string
                        player.CompleteTimeStamp = "20200423 105633"; // string
                        player.DateKey = 20200423; // int
                        // The leg starts when the call is offered, 10:55:33.
                        player.TimeKey = 105533; // int

                        this.AssertMock(properties, player, string.Format("{0} DeviceFacts {1} Leg {2}", testPrefix, kvp_dFact.Key, 0));
                        this.AssertFacts(properties, player, string.Format("{0} DeviceFacts {1} Leg {2}", testPrefix, kvp_dFact.Key, 0));

                        properties.Clear();
                        properties = null;

                        // Leg 1 is the consult leg, from 2601 to extension 8202.
                        dFact = kvp_dFact.Value.Values.ElementAt(1);
                        properties = dFact.ToDictionary();

                        Assert.IsTrue(properties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testPrefix, properties.Count));

                        Assert.IsTrue(dFact.DeviceInteractionKey != System.Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != System.Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.QueueInteractionKey == System.Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                        player = new ExpandoObject();
                        player.DeviceInteractionKey = dFact.DeviceInteractionKey; // Guid
                        player.InteractionKey = dFact.InteractionKey; // Guid
                        player.QueueInteractionKey = dFact.QueueInteractionKey; // Guid

                        // Assignment not required properties as these have been tested already
                        player.OtherPartyDN = "8202"; // string
                        player.GlobalCallID = "E65DAB6BB9020CDAD1AE"; // string
                        player.NodeID = "2"; // string
                        player.DeviceID = "2601"; // string

                        // The leg begins at 10:56:12; 5 seconds of dialing plus 16 seconds of
                        // consult is 21 seconds, ending at the 10:56:33 hangup.
                        player.TransferOutDialTime = 5; // int
                        player.TransferOutConsultDuration = 16; // int
                        // Supervised-transfer flags are ints (1 for set), not bools.
                        player.TransferOutWasSupervised = 1; // int
                        player.TransferOutResultIsTransferred = 1; // int
                        player.TransferOutCount = 1; // int
                        player.TransferOutToDevice = "8202"; // string
                        player.HangupTimeStamp = "20200423 105633"; // string
                        player.CompleteTimeStamp = "20200423 105633"; // string
                        player.DateKey = 20200423; // int
                        // 10:56:12 is the time the consult leg starts, which is later than leg 0's
                        // start.
                        player.TimeKey = 105612; // int

                        this.AssertMock(properties, player, string.Format("{0} DeviceFacts {1} Leg {2}", testPrefix, kvp_dFact.Key, 1));
                        this.AssertFacts(properties, player, string.Format("{0} DeviceFacts {1} Leg {2}", testPrefix, kvp_dFact.Key, 1));

                        properties.Clear();
                        properties = null;
                    }
                    if (kvp_dFact.Key == "8202")
                    {
                        // Extension 8202 has only one leg, so index 0 is its whole record.
                        var dFact = kvp_dFact.Value.Values.ElementAt(0);
                        properties = dFact.ToDictionary();

                        Assert.IsTrue(properties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testPrefix, properties.Count));

                        Assert.IsTrue(dFact.DeviceInteractionKey != System.Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != System.Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.QueueInteractionKey == System.Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                        player = new ExpandoObject();
                        player.DeviceInteractionKey = dFact.DeviceInteractionKey; // Guid
                        player.InteractionKey = dFact.InteractionKey; // Guid
                        player.QueueInteractionKey = dFact.QueueInteractionKey; // Guid

                        // Assignment not required properties as these have been tested already
                        player.OtherPartyDN = "6135555001"; // string
                        // A third distinct `GlobalCallID`, used only by 8202's leg.
                        player.GlobalCallID = "E65DAB6BB9020CDAD34D"; // string
                        player.NodeID = "1"; // string
                        player.DeviceID = "8202"; // string

                        // The leg starts at 10:56:13; 4 seconds of ringing ends at 10:56:17, and
                        // 46 seconds of talk ends at the 10:57:03 hangup.
                        player.NonACDRingingTime = 4; // int
                        player.NonACDCount = 1; // int
                        player.NonACDDuration = 46; // int
                        player.TransferInCount = 1; // int
                        // The 16-second consult and the supervised flag mirror 2601's transfer-out
                        // values, linking the two sides of the transfer.
                        player.TransferInConsultDuration = 16; // int
                        player.TransferInFromDevice = "2601"; // string
                        player.TransferInWasSupervised = 1; // int
                        player.HangupTimeStamp = "20200423 105703"; // string
                        player.CompleteTimeStamp = "20200423 105703"; // string
                        player.DateKey = 20200423; // int
                        player.TimeKey = 105613; // int

                        this.AssertMock(properties, player, string.Format("{0} DeviceFacts {1} Leg {2}", testPrefix, kvp_dFact.Key, 0));
                        this.AssertFacts(properties, player, string.Format("{0} DeviceFacts {1} Leg {2}", testPrefix, kvp_dFact.Key, 0));

                        properties.Clear();
                        properties = null;
                    }
                }

                // Merged facts hold one entry per device, combining that device's legs.
                var mergedDevicesFacts = stats.MergedDeviceFacts;

                Assert.AreEqual(mergedDevicesFacts.Count, 2, "MergedDevicesFacts.Count");
                // `List.Find` returns null when no entry matches, so these checks confirm both
                // devices are present.
                Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "2601"));
                Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "8202"));

                foreach (var mergedDeviceFacts in mergedDevicesFacts)
                {
                    if (mergedDeviceFacts.DeviceID == "2601")
                    {
                        // For 2601, the merged fact is expected to carry leg 0's non-ACD and hold
                        // counters together with leg 1's transfer-out counters.
                        properties = mergedDeviceFacts.ToDictionary();

                        Assert.IsTrue(properties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testPrefix, properties.Count));

                        Assert.IsTrue(mergedDeviceFacts.DeviceInteractionKey != System.Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(mergedDeviceFacts.InteractionKey != System.Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(mergedDeviceFacts.QueueInteractionKey == System.Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                        player = new ExpandoObject();
                        player.DeviceInteractionKey = mergedDeviceFacts.DeviceInteractionKey; // Guid
                        player.InteractionKey = mergedDeviceFacts.InteractionKey; // Guid
                        player.QueueInteractionKey = mergedDeviceFacts.QueueInteractionKey; // Guid

                        // Assignment not required properties as these have been tested already
                        player.NodeID = "2"; // string
                        player.DeviceID = "2601"; // string

                        // Leg 0 values: 10 seconds ringing, 50 seconds talk, one 21-second hold.
                        player.NonACDRingingTime = 10; // int
                        player.NonACDCount = 1; // int
                        player.NonACDDuration = 50; // int
                        player.NonACDHoldCount = 1; // int
                        player.NonACDHoldDuration = 21; // int
                        player.CustomerHoldCount = 1; // int
                        player.CustomerHoldDuration = 21; // int
                        // Leg 1 values: 5 seconds dialing, 16 seconds consult, one supervised
                        // transfer to 8202.
                        player.TransferOutDialTime = 5; // int
                        player.TransferOutConsultDuration = 16; // int
                        player.TransferOutResultIsTransferred = 1; // int
                        player.TransferOutWasSupervised = 1; // int
                        player.TransferOutCount = 1; // int
                        player.TransferOutToDevice = "8202"; // string
                        player.HangupTimeStamp = "20200423 105633"; // string
                        player.CompleteTimeStamp = "20200423 105633"; // string
                        player.DateKey = 20200423; // int
                        // The merged `TimeKey` is the earlier leg's start, 10:55:33, not the
                        // consult leg's 10:56:12.
                        player.TimeKey = 105533; // int

                        this.AssertMock(properties, player, string.Format("{0} Merged DeviceFact {1}", testPrefix, mergedDeviceFacts.DeviceID));
                        this.AssertFacts(properties, player, string.Format("{0} Merged DeviceFact {1}", testPrefix, mergedDeviceFacts.DeviceID));

                        // Stored under a numbered key; 8202's merged expectation below uses the
                        // next number.
                        mCallBible.Facts.Add("DeviceFacts1", player);

                        properties.Clear();
                        properties = null;
                    }
                    if (mergedDeviceFacts.DeviceID == "8202")
                    {
                        // 8202 has only one leg, so its merged fact is expected to match that leg
                        // field for field.
                        properties = mergedDeviceFacts.ToDictionary();

                        Assert.IsTrue(properties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testPrefix, properties.Count));

                        Assert.IsTrue(mergedDeviceFacts.DeviceInteractionKey != System.Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(mergedDeviceFacts.InteractionKey != System.Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(mergedDeviceFacts.QueueInteractionKey == System.Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                        player = new ExpandoObject();
                        player.DeviceInteractionKey = mergedDeviceFacts.DeviceInteractionKey; // Guid
                        player.InteractionKey = mergedDeviceFacts.InteractionKey; // Guid
                        player.QueueInteractionKey = mergedDeviceFacts.QueueInteractionKey; // Guid

                        // Assignment not required properties as these have been tested already
                        player.NodeID = "1"; // string
                        player.DeviceID = "8202"; // string

                        player.NonACDRingingTime = 4; // int
                        player.NonACDCount = 1; // int
                        player.NonACDDuration = 46; // int
                        player.TransferInCount = 1; // int
                        player.TransferInConsultDuration = 16; // int
                        player.TransferInFromDevice = "2601"; // string
                        player.TransferInWasSupervised = 1; // int
                        player.HangupTimeStamp = "20200423 105703"; // string
                        player.CompleteTimeStamp = "20200423 105703"; // string
                        player.DateKey = 20200423; // int
                        player.TimeKey = 105613; // int

                        this.AssertMock(properties, player, string.Format("{0} Merged DeviceFact {1}", testPrefix, mergedDeviceFacts.DeviceID));
                        this.AssertFacts(properties, player, string.Format("{0} Merged DeviceFact {1}", testPrefix, mergedDeviceFacts.DeviceID));

                        // Completes the set of stored expectations: interaction, customer and both
                        // merged device facts.
                        mCallBible.Facts.Add("DeviceFacts2", player);

                        properties.Clear();
                        properties = null;
                    }
                }
            }
        }
    }

}
