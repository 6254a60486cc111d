/*
 * Checks the statistics produced for one email interaction that passes through a single queue
 * served by an agent group. The setup adds an agent, a queue on media server "1", and an agent
 * group linked to that queue, then reloads statsMgr so the new agent and queue can be looked up.
 * The stats are then fetched, and the interaction, customer and queue facts are compared with
 * expected values built in ExpandoObjects. Finally, the test requires that no device facts, raw or
 * merged, were produced.
 */
#region Header


#endregion Header

#region Using Directives

using System;
using System.Collections.Generic;

using NUnit;
using NUnit.Framework;


using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using MultiMediaStats = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts.MultiMediaStats;


using jaltaRen.BAL.DataAnalysis.Devices;



#endregion Using Directives

namespace BAL.DataAnalysis.UnitTests2
    {
        [TestFixture]
        public partial class EmailScenarioTests: MCCScenarioTestsBase
            {
                #region TestCase(s)

                [Test]
                public void NoReply_AgentFromQueue()
                    {
                        // Setup
                        Guid agtGroupId = Guid.NewGuid();

                        yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
                        Guid queueId = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Contoso Plumbing", "3304");
                        yf.AddAgentGroup(Global.YoursiteDS, agtGroupId, "101", "101");
                        // The last argument, 1, is passed with the group and queue ids when the
                        // group is linked to the queue.
                        yf.AddAgentGroupToQueue(Global.YoursiteDS, agtGroupId, queueId, 1);

                        // Load must run after the setup calls, or the lookups below would not find
                        // the new agent and queue.
                        statsMgr.Load();
                        // The lookup keys are the setup ids with "001" in front: agent 2301
                        // becomes "0012301" and queue "3304" becomes "0013304".
                        mAgt1 = statsMgr.Agents["0012301"];
                        mQueue1 = statsMgr.Queues["0013304"];

                        // execute
                        string testName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                        // The reflected name, "NoReply_AgentFromQueue", is passed to GetStats
                        // along with TestFolder and is also used in every assertion message
                        // prefix.
                        MultiMediaStats stats = GetStats(TestFolder, testName);

                        string Prefix = $"EmailScenarioTests.{testName}";
                        dynamic t = new System.Dynamic.ExpandoObject();
                        Dictionary<string, string> d;
                        InteractionFacts f = stats.InteractionFacts;
                        d = f.ToDictionary(true);

                        // A fixed property count makes the test fail when a property is added to
                        // or removed from the fact class, even if the checked values still match.
                        Assert.IsTrue(d.Count == 6, $"[{Prefix}] Interaction Fact property count has changed [{d.Count}]");
                        t.InteractionID = f.InteractionID;
                        // The start time 09:20:13 and end time 09:20:23 are 10 seconds apart,
                        // which is the TimeToAnswer expected in the queue fact below.
                        t.StartTime = "20200318 092013";
                        t.EndTime = "20200318 092023";
                        t.DNIS = "support.inbox@example.com";
                        t.ANI = "jordan.sample@example.com";
                        t.CallerID = "Jordan Sample";
                        AssertMock(d, t, $"{Prefix} InteractionFacts");
                        AssertFacts(d, t, "InteractionFacts", $"{Prefix} InteractionFacts");

                        CustomerFacts c = stats.CustomerFacts;
                        d = c.ToDictionary();
                        Assert.IsTrue(d.Count == 13, $"[{Prefix}] Customer Fact property count has changed [{d.Count}]");

                        // A fresh ExpandoObject is created for each fact so that properties set
                        // for the previous fact are not carried into the next comparison.
                        t = new System.Dynamic.ExpandoObject();
                        // InteractionKey is generated at run time, so the actual value is copied
                        // into the expected object rather than fixed.
                        t.InteractionKey = c.InteractionKey;
                        t.CallerNumber = "jordan.sample@example.com";
                        t.IsInternal = false;
                        t.HoldCount = 0;
                        t.HoldDuration = 0;
                        t.OfferedTimeStamp = "20200318 092013";
                        t.CompletedTimeStamp = "20200318 092023";
                        t.DateKey = 20200318;
                        // TimeKey is the HHmmss start time held as an integer, so 09:20:13 becomes
                        // 92013 and loses its leading zero.
                        t.TimeKey = 92013;
                        AssertMock(d, t, $"{Prefix} CustomerFact");
                        AssertFacts(d, t, "CustomerFacts", $"{Prefix} CustomerFact");

                        Dictionary<string, Dictionary<string, QueueFacts>> AllQueueFacts = stats.QueueFacts;
                        Assert.AreEqual(AllQueueFacts.Count, 1, $"{Prefix} AllQueueFacts.Count Expected 1 Was {AllQueueFacts.Count}");
                        Assert.IsTrue(AllQueueFacts.ContainsKey("3304"), $"{Prefix} AllQueueFacts Expected key 3304 not found.");
                        // These checks leave exactly one queue entry holding one fact, so the
                        // nested loops below run their body once.
                        Assert.AreEqual(AllQueueFacts["3304"].Values.Count, 1, $"{Prefix} AllQueueFacts[3304].Values.Count Expected 1 was {AllQueueFacts["3304"].Values.Count}");
                        foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> Q in AllQueueFacts)
                            {
                                foreach (KeyValuePair<string, QueueFacts> Q2 in Q.Value)
                                    {
                                        QueueFacts q = Q2.Value;
                                        d = q.ToDictionary();
                                        Assert.IsTrue(d.Count == 36, $"{Prefix} QueueFacts property count has changed to {d.Count}");
                                        // Because both keys are generated, the test can only
                                        // require that they are set, and then copies them into the
                                        // expected object.
                                        Assert.IsTrue(q.QueueInteractionKey != Guid.Empty, $"{Prefix} qFact.QueueInteractionKey != Guid.Empty");
                                        Assert.IsTrue(q.InteractionKey != Guid.Empty, $"{Prefix} qFact.InteractionKey != Guid.Empty");
                                        d = q.ToDictionary();
                                        t = new System.Dynamic.ExpandoObject();

                                        // Using the interaction fact's id ties this queue fact to
                                        // the interaction checked above.
                                        t.InteractionKey = f.InteractionID;
                                        t.QueueInteractionKey = q.QueueInteractionKey;
                                        t.QueueID = q.QueueID;
                                        t.NodeID = q.NodeID;
                                        t.DateKey = 20200318;
                                        // This later assignment replaces q.QueueID, so the
                                        // expected QueueID is the literal "3304".
                                        t.QueueID = "3304";
                                        t.AnswerCount = 1;
                                        t.Junk = 0;
                                        // NoReply is expected to be 1 even though AnswerCount is
                                        // also 1.
                                        t.NoReply = 1;
                                        t.TimeToAnswer = 10;
                                        t.TimeKey = 92013;
                                        AssertMock(d, t, Prefix);
                                        AssertFacts(d, t, "QueueFacts", $"{Prefix} {q.QueueID}");
                                    }

                            }

                        IReadOnlyDictionary<string, Dictionary<string, DeviceFacts>> AllDeviceFacts = stats.DeviceFacts;
                        // Both the per-device dictionary and the merged list must be empty.
                        Assert.AreEqual(AllDeviceFacts.Count, 0, $"{Prefix} AllDevicesFacts.Count Expected 0 was {AllDeviceFacts.Count} ");
                        List<DeviceFacts> MergedDevFacts = stats.MergedDeviceFacts;
                        Assert.AreEqual(MergedDevFacts.Count, 0, $"{Prefix} AllDevicesFacts.Count Expected 0 was {MergedDevFacts.Count} ");
                    }

                #endregion TestCase(s)
            }
    }
