/*
 * Checks the statistics produced for one email interaction that waits in a queue from one
 * afternoon until the next morning, when an agent answers it. The test registers an agent, two
 * queues and an agent group tied to both, loads the stats manager, and then reads the recorded
 * stats for the scenario named after this method. Each fact family (interaction, customer, queue,
 * device and merged device) is turned into a dictionary and its property count is pinned. An
 * ExpandoObject of expected values is then passed with that dictionary to AssertMock and
 * AssertFacts.
 */
namespace BAL.DataAnalysis.UnitTests2
{
    using NUnit.Framework;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using System;
    using System.Dynamic;
    using MultiMediaFacts = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;

    [TestFixture]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void WaitingOvernight()
        {
            // IDs are kept as strings because they serve as dictionary keys and as expected
            // QueueID and OtherPartyDN values.
            const string testAgt1 = "2301";
            const string testIQ = "3304";
            const string testEmailQ = "3305";

            var agentGroupKey = Guid.NewGuid();
            this.yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            Guid emailQKey = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Harbor Lighting Co", testIQ);
            Guid generalInqKey = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "General Inquiries", testEmailQ);
            // Both queues are tied to the same agent group with the same value of 1.
            this.yf.AddAgentGroup(Global.YoursiteDS, agentGroupKey, "101", "101");
            this.yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupKey, emailQKey, 1);
            this.yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupKey, generalInqKey, 1);

            // The setup calls above come before Load. The lookups after it use keys formed by
            // prefixing "001" to each ID, e.g. "0012301" for the agent.
            this.statsMgr.Load();
            this.mAgt1 = this.statsMgr.Agents["001" + testAgt1];
            this.mQueue1 = this.statsMgr.Queues["001" + testIQ];
            this.mQueue2 = this.statsMgr.Queues["001" + testEmailQ];

            // The method name both selects the recorded stats under TestFolder and labels every
            // failure message, so renaming the test changes which data is read.
            var testName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            MultiMediaFacts.MultiMediaStats stats = GetStats(TestFolder, testName);
            var scenario = $"{nameof(EmailScenarioTests)}.{testName}";

            dynamic expiFact = new ExpandoObject();
            var iFacts = stats.InteractionFacts.ToDictionary(true);
            // Pinning the count makes any added or removed property fail here, before values are
            // compared.
            Assert.IsTrue(iFacts.Count == 6, $"[{scenario}] Interaction Fact property count has changed [{iFacts.Count}]");
            // InteractionID is copied from the actual stats, so it is not held to a fixed value.
            expiFact.InteractionID = stats.InteractionFacts.InteractionID;
            // Start and end span the overnight wait, from 16:15:43 one day to 08:01:54 the next.
            expiFact.StartTime = "20200319 161543";
            expiFact.EndTime = "20200320 080154";
            expiFact.DNIS = "support.inbox@mail.example";
            expiFact.ANI = "sample.sender@mail.example";
            expiFact.CallerID = "Sample Sender";
            AssertMock(iFacts, expiFact, $"{scenario} InteractionFacts");
            AssertFacts(iFacts, expiFact, $"InteractionFacts", $"{scenario} InteractionFacts");

            var ctFacts = stats.CustomerFacts.ToDictionary();
            Assert.IsTrue(ctFacts.Count == 13, $"[{scenario}] Customer Fact property count has changed [{ctFacts.Count}]");
            expiFact = new ExpandoObject();
            expiFact.InteractionKey = stats.CustomerFacts.InteractionKey;
            expiFact.CallerNumber = "sample.sender@mail.example";
            expiFact.IsInternal = false;
            expiFact.HoldCount = 0;
            expiFact.HoldDuration = 0;
            // Offered, answered and completed times give a wait of about sixteen hours and an
            // 8-second handling span. DateKey and TimeKey split the offered timestamp into a date
            // and an hhmmss integer.
            expiFact.OfferedTimeStamp = "20200319 161543";
            expiFact.AnsweredTimeStamp = "20200320 080146";
            expiFact.CompletedTimeStamp = "20200320 080154";
            expiFact.DateKey = 20200319;
            expiFact.TimeKey = 161543;
            AssertMock(ctFacts, expiFact, $"{scenario} CustomerFact");
            AssertFacts(ctFacts, expiFact, $"CustomerFacts", $"{scenario} CustomerFact");

            var lnkedQFacts = stats.QueueFacts;
            // Only queue 3304 is expected to carry a fact, with exactly one entry. Queue 3305 is
            // set up the same way but must not appear.
            Assert.AreEqual(lnkedQFacts.Count, 1, $"{scenario} AllQueueFacts.Count Expected 1 Was {lnkedQFacts.Count}");
            Assert.IsTrue(lnkedQFacts.ContainsKey(testIQ), $"{scenario} AllQueueFacts Expected key {testIQ} not found.");
            Assert.AreEqual(lnkedQFacts[testIQ].Values.Count, 1, $"{scenario} AllQueueFacts[{testIQ}].Values.Count Expected 1 was {lnkedQFacts[testIQ].Values.Count}");

            foreach (var kvpLnkedQFact in lnkedQFacts)
            {
                foreach (var kvpQFact in kvpLnkedQFact.Value)
                {
                    var qFact = kvpQFact.Value;
                    iFacts = qFact.ToDictionary();
                    Assert.IsTrue(iFacts.Count == 36, $"{scenario} QueueFacts property count has changed to {iFacts.Count}");
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{scenario} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{scenario} qFact.InteractionKey != Guid.Empty");

                    iFacts = qFact.ToDictionary();
                    expiFact = new ExpandoObject();
                    // The expected InteractionKey is the interaction fact's InteractionID, which
                    // ties the queue fact to that interaction.
                    expiFact.InteractionKey = stats.InteractionFacts.InteractionID;
                    expiFact.QueueInteractionKey = qFact.QueueInteractionKey;
                    expiFact.QueueID = qFact.QueueID;
                    expiFact.NodeID = qFact.NodeID;
                    // The queue fact is dated on the day of the offer, not the day of the answer.
                    expiFact.DateKey = 20200319;
                    if (qFact.QueueID == "3304")
                    {
                        expiFact.QueueID = "3304";
                        expiFact.AnswerCount = 1;
                        expiFact.TimeKey = 161543;
                        // TimeToAnswer runs from the offer at 16:15:43 to the answer at 08:01:46.
                        // That is 27,857 s to midnight plus 28,906 s after it, so 56,763 s.
                        expiFact.TimeToAnswer = 56763;
                    }
                    AssertMock(iFacts, expiFact, scenario);
                    AssertFacts(iFacts, expiFact, $"QueueFacts", $"{scenario} {qFact.QueueID}");
                }
            }

            var lnkedDevFacts = stats.DeviceFacts;
            // Exactly one device entry is expected at the outer level of the linked device facts.
            Assert.AreEqual(lnkedDevFacts.Count, 1, $"{scenario} AllDevicesFacts.Count Expected 1 was {lnkedDevFacts.Count} ");

            foreach (var kvpDFact in lnkedDevFacts)
            {
                foreach (var subKvpDFacts in kvpDFact.Value)
                {
                    var dFact = subKvpDFacts.Value;
                    iFacts.Clear();
                    iFacts = null;
                    iFacts = dFact.ToDictionary();
                    // Device facts are pinned at 67 properties. All three keys must be non-empty,
                    // so the device fact links back to both the queue fact and the interaction.
                    Assert.IsTrue(iFacts.Count == 67, $"[{scenario}] Device Fact property count has changed [{iFacts.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{scenario} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{scenario} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{scenario} dFact.QueueInteractionKey != Guid.Empty");
                    expiFact = new ExpandoObject();
                    expiFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expiFact.QueueInteractionKey = dFact.QueueInteractionKey;
                    expiFact.InteractionKey = dFact.InteractionKey;
                    expiFact.DeviceID = dFact.DeviceID;
                    expiFact.NodeID = dFact.NodeID;
                    // Unlike the queue fact, the device fact is dated on the answer day.
                    expiFact.DateKey = 20200320;
                    if (dFact.DeviceID == "2303")
                    {
                        expiFact.DeviceID = "2303";
                        expiFact.ACDCount = 1;
                        expiFact.ACDRingingTime = 0;
                        // 80146 is 08:01:46 written as an integer, so the leading zero is dropped.
                        expiFact.TimeKey = 80146;
                        expiFact.GlobalCallID = "62RKuf";
                        // ACDDuration covers 08:01:46 to 08:01:54, which is 8 s. One work timer of
                        // 10 s follows.
                        expiFact.ACDDuration = 8;
                        expiFact.WorkTimerCount = 1;
                        expiFact.WorkTimerDuration = 10;
                        expiFact.CompleteTimeStamp = "20200320 080154";
                        // OtherPartyDN names the queue the email came from.
                        expiFact.OtherPartyDN = "3304";
                    }
                    AssertMock(iFacts, expiFact, $"{scenario} {dFact.DeviceID}");
                    // Linked device facts pass null as the third argument, where the merged pass
                    // below passes "DeviceFacts".
                    AssertFacts(iFacts, expiFact, null, $"{scenario} {dFact.DeviceID}");
                }
            }

            // Merged device facts repeat the expectations above without OtherPartyDN. No count is
            // asserted, so if this collection is empty, nothing in the loop is checked.
            foreach (var dFact in stats.MergedDeviceFacts)
            {
                iFacts.Clear();
                iFacts = null;
                iFacts = dFact.ToDictionary();
                Assert.IsTrue(iFacts.Count == 67, $"[{scenario}] Device Fact property count has changed [{iFacts.Count}]");
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{scenario} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{scenario} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{scenario} dFact.QueueInteractionKey != Guid.Empty");
                expiFact = new ExpandoObject();
                expiFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                expiFact.QueueInteractionKey = dFact.QueueInteractionKey;
                expiFact.InteractionKey = dFact.InteractionKey;
                expiFact.DeviceID = dFact.DeviceID;
                expiFact.NodeID = dFact.NodeID;
                expiFact.DateKey = 20200320;
                // Only device 2303 gets fixed expected values. Any other device is checked just
                // against its own keys, IDs and DateKey.
                if (dFact.DeviceID == "2303")
                {
                    expiFact.DeviceID = "2303";
                    expiFact.ACDCount = 1;
                    expiFact.ACDRingingTime = 0;
                    expiFact.TimeKey = 80146;
                    expiFact.GlobalCallID = "62RKuf";
                    expiFact.ACDDuration = 8;
                    expiFact.WorkTimerCount = 1;
                    expiFact.WorkTimerDuration = 10;
                    expiFact.CompleteTimeStamp = "20200320 080154";
                }
                AssertMock(iFacts, expiFact, $"{scenario} {dFact.DeviceID}");
                AssertFacts(iFacts, expiFact, $"DeviceFacts", $"{scenario} {dFact.DeviceID}");
            }
        }
    }
}
