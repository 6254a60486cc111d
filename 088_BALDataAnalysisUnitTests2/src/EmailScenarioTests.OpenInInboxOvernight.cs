/*
 * Checks the statistics built for one email that is offered to a queue in the afternoon, answered
 * four seconds later and closed the next morning. The test registers an agent, two queues and an
 * agent group serving both queues, then reloads the statistics manager so that its agent and queue
 * lookups resolve. It then loads the recorded stats for this test's name and checks the
 * interaction, customer, queue, device and merged device facts in turn. Each section flattens a
 * fact into a dictionary, asserts its property count, builds an expected object and passes both to
 * AssertMock and AssertFacts.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void OpenInInboxOvernight()
        {
            //init
            var agtGroup = Guid.NewGuid();
            // The queues and group must exist before statsMgr.Load, because the dictionary lookups
            // below index by key and would fail on a key that was not loaded.
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            var queue1 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Harbor Lighting", "3304");
            var queue2 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "General Inquiries", "3305");
            yf.AddAgentGroup(Global.YoursiteDS, agtGroup, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agtGroup, queue1, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agtGroup, queue2, 1);
            statsMgr.Load();
            mAgt1 = statsMgr.Agents["0012301"];
            mQueue1 = statsMgr.Queues["0013304"];
            mQueue2 = statsMgr.Queues["0013305"];
            // The method name picks the recorded input under TestFolder and also prefixes every
            // assertion message through tag, so renaming the test changes which data is read.
            var testName = MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(TestFolder, testName);
            string tag = string.Format("{0}.{1}", nameof(EmailScenarioTests), testName);
            dynamic expect;
            Dictionary<string, string> d;
            //intfacts
            {
                InteractionFacts actual = stats.InteractionFacts;
                d = actual.ToDictionary(true);
                // The count assertion keeps the expectations complete: if a property is added to
                // the fact, the count changes and the test fails.
                Assert.IsTrue(d.Count == 6, $"[{tag}] Interaction Fact property count has changed [{d.Count}]");
                expect = new ExpandoObject();
                // Copying the actual generated ID into the expectation makes this field match by
                // construction, so only the literal timestamps and addresses below are really
                // verified.
                expect.InteractionID = actual.InteractionID;
                expect.StartTime = "20200319 161409";
                // The end time is on the next calendar day, which is the overnight case this
                // scenario covers.
                expect.EndTime = "20200320 080131";
                expect.DNIS = "support.inbox@example.com";
                expect.ANI = "jane.sample@example.com";
                expect.CallerID = "Jane Sample";
                AssertMock(d, expect, $"{tag} InteractionFacts");
                AssertFacts(d, expect, "InteractionFacts", $"{tag} InteractionFacts");
            }
            //custfacts
            {
                CustomerFacts actual = stats.CustomerFacts;
                d = actual.ToDictionary();
                Assert.IsTrue(d.Count == 13, $"[{tag}] Customer Fact property count has changed [{d.Count}]");
                expect = new ExpandoObject();
                expect.InteractionKey = actual.InteractionKey;
                expect.CallerNumber = "jane.sample@example.com";
                expect.IsInternal = false;
                expect.HoldCount = 0;
                expect.HoldDuration = 0;
                expect.OfferedTimeStamp = "20200319 161409";
                // Answered at 161413 against offered at 161409 gives the four seconds expected as
                // TimeToAnswer and ACDRingingTime below.
                expect.AnsweredTimeStamp = "20200319 161413";
                expect.CompletedTimeStamp = "20200320 080131";
                // DateKey and TimeKey are the date and time parts of the offered timestamp, so
                // they stay on 20200319 even though the contact completes on 20200320.
                expect.DateKey = 20200319;
                expect.TimeKey = 161409;
                AssertMock(d, expect, $"{tag} CustomerFact");
                AssertFacts(d, expect, "CustomerFacts", $"{tag} CustomerFact");
            }
            //qfacts
            {
                var q  = stats.QueueFacts;
                // Only queue 3304 is expected to hold facts, even though 3305 is served by the
                // same group, and it must hold exactly one entry.
                Assert.AreEqual(q.Count, 1, $"{tag} AllQueueFacts.Count Expected 1 Was {q.Count}");
                Assert.IsTrue(q.ContainsKey("3304"), $"{tag} AllQueueFacts Expected key 3304 not found.");
                Assert.AreEqual(q["3304"].Values.Count, 1, $"{tag} AllQueueFacts[3304].Values.Count Expected 1 was {q["3304"].Values.Count}");
                foreach (var queue in q)
                {
                    foreach (var dev in queue.Value)
                    {
                        var f = dev.Value;
                        d = f.ToDictionary();
                        Assert.IsTrue(d.Count == 36, $"{tag} QueueFacts property count has changed to {d.Count}");
                        Assert.IsTrue(f.QueueInteractionKey != Guid.Empty, $"{tag} qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(f.InteractionKey != Guid.Empty, $"{tag} qFact.InteractionKey != Guid.Empty");
                        // ToDictionary is called again on the same fact, so d is rebuilt here
                        // without any change to its contents.
                        d = f.ToDictionary();
                        expect = new ExpandoObject();
                        expect.InteractionKey = stats.InteractionFacts.InteractionID;
                        expect.QueueInteractionKey = f.QueueInteractionKey;
                        expect.QueueID = f.QueueID;
                        expect.NodeID = f.NodeID;
                        expect.DateKey = 20200319;
                        // For any queue other than 3304, only the identity fields copied from the
                        // fact itself are compared.
                        if (f.QueueID == "3304")
                        {
                            expect.QueueID = "3304";
                            expect.AnswerCount = 1;
                            expect.TimeKey = 161409;
                            expect.TimeToAnswer = 4;
                            expect.OfferedToAgentGroup1TimeStamp = "20200319 161409";
                            expect.AgentGroup1 = "101";
                            expect.AnsweringAgentGroup = "101";
                        }
                        AssertMock(d, expect, tag);
                        AssertFacts(d, expect, "QueueFacts", $"{tag} {f.QueueID}");
                    }
                }
            }
            //device facts
            {
                var f = stats.DeviceFacts;
                // The device facts must contain exactly one outer entry. Each inner device then
                // goes through the same checks.
                Assert.AreEqual(f.Count, 1, $"{tag} AllDevicesFacts.Count Expected 1 was {f.Count} ");
                foreach (var queue in f)
                {
                    foreach (var dev in queue.Value)
                    {
                        var dFact = dev.Value;
                        // The dictionary from the previous section is emptied before d is
                        // reassigned. d is never null here because it was first assigned in the
                        // interaction facts section.
                        d.Clear();
                        d = null;
                        d = dFact.ToDictionary();
                        Assert.IsTrue(d.Count == 67, $"[{tag}] Device Fact property count has changed [{d.Count}]");
                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{tag} dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{tag} dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{tag} dFact.QueueInteractionKey != Guid.Empty");
                        expect = new ExpandoObject();
                        expect.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        expect.QueueInteractionKey = dFact.QueueInteractionKey;
                        expect.InteractionKey = dFact.InteractionKey;
                        expect.DeviceID = dFact.DeviceID;
                        expect.NodeID = dFact.NodeID;
                        expect.DateKey = 20200319;
                        // Detailed expectations are set only for device 2303. Any other device is
                        // checked only on the keys and IDs copied from its own fact.
                        if (dFact.DeviceID == "2303")
                        {
                            expect.DeviceID = "2303";
                            expect.ACDCount = 1;
                            expect.ACDRingingTime = 4;
                            expect.TimeKey = 161409;
                            expect.GlobalCallID = "yTHHgz";
                            // 56838 seconds runs from the answer at 161413 to completion at 080131
                            // the next day: 27947 seconds to midnight plus 28891 seconds after it.
                            expect.ACDDuration = 56838;
                            expect.TimeKey = 161409;
                            expect.WorkTimerCount = 1;
                            // The ten seconds of work time are expected in separate fields and are
                            // not part of the 56838 seconds.
                            expect.WorkTimerDuration = 10;
                            expect.CompleteTimeStamp = "20200320 080131";
                            expect.OtherPartyDN = "3304";
                        }
                        AssertMock(d, expect, $"{tag} {dFact.DeviceID}");
                        // AssertFacts is passed null as the table name here, while the merged
                        // section below passes "DeviceFacts".
                        AssertFacts(d, expect, null, $"{tag} {dFact.DeviceID}");
                    }
                }
            }
            {
                // The merged device facts are a flat sequence rather than a nested dictionary.
                // Their count is not asserted, so an empty sequence passes this section.
                var f = stats.MergedDeviceFacts;
                foreach (var dFact in f)
                {
                    // d still holds the last dictionary from the device facts loop, or an earlier
                    // one if that loop had no devices, so Clear is called on a non-null
                    // dictionary.
                    d.Clear();
                    d = null;
                    d = dFact.ToDictionary();
                    Assert.IsTrue(d.Count == 67, $"[{tag}] Device Fact property count has changed [{d.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{tag} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{tag} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{tag} dFact.QueueInteractionKey != Guid.Empty");
                    expect = new ExpandoObject();
                    expect.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expect.QueueInteractionKey = dFact.QueueInteractionKey;
                    expect.InteractionKey = dFact.InteractionKey;
                    expect.DeviceID = dFact.DeviceID;
                    expect.NodeID = dFact.NodeID;
                    expect.DateKey = 20200319;
                    // The merged expectation for device 2303 matches the per-device one except
                    // that GlobalCallID and OtherPartyDN are not set.
                    if (dFact.DeviceID == "2303")
                    {
                        expect.DeviceID = "2303";
                        expect.ACDCount = 1;
                        expect.ACDRingingTime = 4;
                        expect.TimeKey = 161409;
                        expect.ACDDuration = 56838;
                        expect.TimeKey = 161409;
                        expect.WorkTimerCount = 1;
                        expect.WorkTimerDuration = 10;
                        expect.CompleteTimeStamp = "20200320 080131";
                    }
                    AssertMock(d, expect, $"{tag} {dFact.DeviceID}");
                    // The merged facts are checked with the "DeviceFacts" name, the same table
                    // that the per-device section checks with null.
                    AssertFacts(d, expect, "DeviceFacts", $"{tag} {dFact.DeviceID}");
                }
            }
        }
    }
}
