/*
 * Checks one email scenario by preparing one agent, one queue and one agent group, loading
 * statsMgr, and reading the MultiMediaStats that GetStats returns for the test folder and this
 * method's name. Each fact category (interaction, customer, queue, device and merged device) is
 * turned into a dictionary with ToDictionary, and its entry count is checked against a fixed
 * number. An ExpandoObject of expected values is then passed to AssertMock and AssertFacts
 * together with that dictionary. The diffs dictionary and the dynamic dbFacts object are shared
 * across sections, so each section reassigns them before use.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void NoReply_AgentAfterAccept()
        {
            Guid queueGroupID = Guid.NewGuid();

            // The numbers 2301 and "3304" given here reappear below as the DeviceFacts and
            // QueueFacts keys, so they must change together.
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            Guid queueKey = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Sample Queue Co", "3304");
            yf.AddAgentGroup(Global.YoursiteDS, queueGroupID, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, queueGroupID, queueKey, 1);
            statsMgr.Load();
            // These lookup keys end with the agent and queue numbers passed above; "0012301" pairs
            // with 2301 and "0013304" with "3304".
            mAgt1 = statsMgr.Agents["0012301"];
            mQueue1 = statsMgr.Queues["0013304"];

            // The method name selects the folder GetStats reads, so renaming the test changes
            // which input is loaded.
            string methodName = MethodBase.GetCurrentMethod().Name;
            MultiMediaStats stats = GetStats(TestFolder, methodName);
            string logprefix = $"{nameof(EmailScenarioTests)}.{methodName}";

            //InteractionFacts
            dynamic dbFacts = new ExpandoObject();
            // Reused for every section; each ToDictionary call below replaces the previous
            // dictionary.
            Dictionary<string, string> diffs;
            InteractionFacts iFacts = stats.InteractionFacts;
            diffs = iFacts.ToDictionary(true);
            // The fixed count of 6 fails as soon as the dictionary gains or loses an entry, which
            // forces the expected values below to be revisited. Only this call passes true to
            // ToDictionary.
            Assert.IsTrue(diffs.Count == 6, $"[{logprefix}] Interaction Fact property count has changed [{diffs.Count}]");
            dbFacts.InteractionID = iFacts.InteractionID;
            // Timestamps use the "yyyyMMdd HHmmss" form; this interaction spans 171054 to 171121,
            // which is 27 seconds.
            dbFacts.StartTime = "20200317 171054";
            dbFacts.EndTime = "20200317 171121";
            dbFacts.DNIS = "support.inbox@mail.example";
            dbFacts.ANI = "jane.doe@mail.example";
            dbFacts.CallerID = "Jane Doe";
            AssertMock(diffs, dbFacts, $"{logprefix} InteractionFacts");
            AssertFacts(diffs, dbFacts, "InteractionFacts", $"{logprefix} InteractionFacts");

            //CustomerFacts
            CustomerFacts cFacts = stats.CustomerFacts;
            diffs = cFacts.ToDictionary();
            Assert.IsTrue(diffs.Count == 13, $"[{logprefix}] Customer Fact property count has changed [{diffs.Count}]");
            // A fresh ExpandoObject keeps the interaction members from leaking into the customer
            // expectations.
            dbFacts = new ExpandoObject();
            dbFacts.InteractionKey = cFacts.InteractionKey;
            dbFacts.CallerNumber = "jane.doe@mail.example";
            dbFacts.IsInternal = false;
            dbFacts.HoldCount = 0;
            dbFacts.HoldDuration = 0;
            dbFacts.OfferedTimeStamp = "20200317 171054";
            // Answered 14 seconds after the offer at 171054, which matches TimeToAnswer 14 in the
            // queue facts.
            dbFacts.AnsweredTimeStamp = "20200317 171108";
            dbFacts.CompletedTimeStamp = "20200317 171121";
            // DateKey and TimeKey are the offered timestamp written as numbers: 20200317 and
            // 171054.
            dbFacts.DateKey = 20200317;
            dbFacts.TimeKey = 171054;
            AssertMock(diffs, dbFacts, $"{logprefix} CustomerFact");
            AssertFacts(diffs, dbFacts, "CustomerFacts", $"{logprefix} CustomerFact");

            //QueueFacts
            Assert.AreEqual(stats.QueueFacts.Count, 1, $"{logprefix} AllQueueFacts.Count Expected 1 Was {stats.QueueFacts.Count}");
            Assert.IsTrue(stats.QueueFacts.ContainsKey("3304"), $"{logprefix} AllQueueFacts Expected key 3304 not found.");
            // Together with the two checks above, this confines the nested loop to exactly one
            // queue fact.
            Assert.AreEqual(stats.QueueFacts["3304"].Values.Count, 1, $"{logprefix} AllQueueFacts[3304].Values.Count Expected 1 was {stats.QueueFacts["3304"].Values.Count}");
            foreach (var nodeFacts in stats.QueueFacts)
                foreach (var queueFacts in nodeFacts.Value)
                {
                    QueueFacts qFact = queueFacts.Value;

                    diffs = qFact.ToDictionary();
                    Assert.IsTrue(diffs.Count == 36, $"{logprefix} QueueFacts property count has changed to {diffs.Count}");
                    // The keys are only checked to be non-empty and are then copied from the
                    // actual fact into the expectations.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{logprefix} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{logprefix} qFact.InteractionKey != Guid.Empty");

                    diffs = qFact.ToDictionary();
                    dbFacts = new ExpandoObject();
                    // Expecting the interaction's ID here ties the queue fact to the interaction
                    // checked first.
                    dbFacts.InteractionKey = iFacts.InteractionID;
                    dbFacts.QueueInteractionKey = qFact.QueueInteractionKey;
                    dbFacts.QueueID = qFact.QueueID;
                    dbFacts.NodeID = qFact.NodeID;
                    dbFacts.DateKey = 20200317;
                    dbFacts.QueueID = "3304";
                    dbFacts.AnswerCount = 1;
                    dbFacts.Junk = 0;
                    dbFacts.NoReply = 1;
                    // 171108 minus 171054 gives 14 seconds from offer to answer.
                    dbFacts.TimeToAnswer = 14;
                    dbFacts.TimeKey = 171054;
                    dbFacts.AnsweringAgentGroup = "101";
                    dbFacts.AgentGroup1 = "101";
                    // The offer to the agent group comes one second after the interaction starts,
                    // the same moment as the device TimeKey below.
                    dbFacts.OfferedToAgentGroup1TimeStamp = "20200317 171055";
                    AssertMock(diffs, dbFacts, logprefix);
                    AssertFacts(diffs, dbFacts, "QueueFacts", $"{logprefix} {qFact.QueueID}");
                }

            //DeviceFacts
            Assert.AreEqual(stats.DeviceFacts.Count, 1, $"{logprefix} AllDevicesFacts.Count Expected 1 was {stats.DeviceFacts.Count} ");
            Assert.IsTrue(stats.DeviceFacts.ContainsKey("2301"), $"{logprefix} AllDevicesFacts.ContainsKey(2301) does not exists ");
            // With the count and key checks above, the device loop runs for exactly one fact.
            Assert.AreEqual(stats.DeviceFacts["2301"].Values.Count, 1, $"{logprefix} AllDevicesFacts[2301].Values.Count expected 1 was {stats.DeviceFacts["2301"].Values.Count}");
            foreach (var nodeFacts in stats.DeviceFacts)
                foreach (var deviceFacts in nodeFacts.Value)
                {
                    DeviceFacts dFact = deviceFacts.Value;
                    diffs.Clear();
                    diffs = null;
                    diffs = dFact.ToDictionary();
                    // A fixed count of 67, kept in step with the merged section below.
                    Assert.IsTrue(diffs.Count == 67, $"[{logprefix}] Device Fact property count has changed [{diffs.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{logprefix} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{logprefix} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{logprefix} dFact.QueueInteractionKey != Guid.Empty");

                    dbFacts = new ExpandoObject();
                    // These keys come from the actual fact, so they match by construction; their
                    // non-emptiness is checked above.
                    dbFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dbFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                    dbFacts.InteractionKey = dFact.InteractionKey;
                    dbFacts.DeviceID = dFact.DeviceID;
                    dbFacts.NodeID = dFact.NodeID;
                    dbFacts.DateKey = 20200317;
                    dbFacts.DeviceID = "2301";
                    dbFacts.ACDCount = 1;
                    // From the device TimeKey 171055 to the answer at 171108 is 13 seconds, the
                    // same value as ACDRingingTime.
                    dbFacts.ACDDuration = 13;
                    dbFacts.NoReply = 1;
                    dbFacts.Junk = 0;
                    dbFacts.ACDRingingTime = 13;
                    dbFacts.WorkTimerCount = 1;
                    dbFacts.WorkTimerDuration = 10;
                    // Same completion time as the interaction and customer end times.
                    dbFacts.CompleteTimeStamp = "20200317 171121";
                    dbFacts.TimeKey = 171055;

                    // These two expectations appear only in this section, not in the merged device
                    // section.
                    dbFacts.OtherPartyDN = "3304";
                    dbFacts.GlobalCallID = "5rXKff";

                    AssertMock(diffs, dbFacts, $"{logprefix} {dFact.DeviceID}");
                    // A null category name is passed here, whereas the merged section passes
                    // "DeviceFacts".
                    AssertFacts(diffs, dbFacts, null, $"{logprefix} {dFact.DeviceID}");
                }

            //MergedFacts
            foreach (var mergedFact in stats.MergedDeviceFacts)
            {
                DeviceFacts dFact = mergedFact;
                // At this point diffs still holds the last device dictionary from the loop above.
                diffs.Clear();
                diffs = null;
                diffs = dFact.ToDictionary();
                // The same 67 as for per-device facts, since merged entries are also DeviceFacts.
                Assert.IsTrue(diffs.Count == 67, $"[{logprefix}] Device Fact property count has changed [{diffs.Count}]");
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{logprefix} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{logprefix} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{logprefix} dFact.QueueInteractionKey != Guid.Empty");

                dbFacts = new ExpandoObject();
                dbFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                dbFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                dbFacts.InteractionKey = dFact.InteractionKey;
                dbFacts.DeviceID = dFact.DeviceID;
                dbFacts.NodeID = dFact.NodeID;
                // Apart from OtherPartyDN and GlobalCallID, these expected values repeat those of
                // the per-device section.
                dbFacts.DateKey = 20200317;
                dbFacts.DeviceID = "2301";
                dbFacts.ACDCount = 1;
                dbFacts.ACDDuration = 13;
                dbFacts.NoReply = 1;
                dbFacts.Junk = 0;
                dbFacts.ACDRingingTime = 13;
                dbFacts.WorkTimerCount = 1;
                dbFacts.WorkTimerDuration = 10;
                dbFacts.CompleteTimeStamp = "20200317 171121";
                dbFacts.TimeKey = 171055;
                AssertMock(diffs, dbFacts, $"{logprefix} {dFact.DeviceID}");
                // The scenario's NoReply count of 1 is expected on the queue, device and merged
                // device facts alike.
                AssertFacts(diffs, dbFacts, "DeviceFacts", $"{logprefix} {dFact.DeviceID}");
            }
        }
    }
}
