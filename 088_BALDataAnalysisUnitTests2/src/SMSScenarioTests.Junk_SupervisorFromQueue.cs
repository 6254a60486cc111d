/*
 * Sets up agent 2301, queue 3310 and a new agent group tied to that queue, then reloads statsMgr
 * and looks up the agent and queue it now holds. Next it reads the stats for the scenario named
 * after this test method. It checks interaction, customer and queue facts against fixed expected
 * values, and checks that no device facts were produced. Each fact set is turned into a
 * dictionary, and its property count is checked before its values are compared.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class SMSScenarioTests: MCCScenarioTestsBase
    {
        [Test]
        public void Junk_SupervisorFromQueue()
        {
            // One fresh key per run; passing the same value to both group calls makes them refer
            // to the same group.
            Guid ag = Guid.NewGuid();

            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            Guid qKey = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Northfield Lighting", "3310");
            yf.AddAgentGroup(Global.YoursiteDS, ag, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, ag, qKey, 1);
            // Load must follow the setup calls so the lookups below find keys "0012301" and
            // "0013310", which are "001" followed by the agent and queue numbers used above.
            statsMgr.Load();
            mAgt1 = statsMgr.Agents["0012301"];
            mQueue1 = statsMgr.Queues["0013310"];

            // The method name "Junk_SupervisorFromQueue" selects the stats input under TestFolder
            // and also prefixes every assertion message through scenario.
            string name = MethodBase.GetCurrentMethod().Name;
            jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts.MultiMediaStats stats = this.GetStats(this.TestFolder, name);

            var scenario = $"CallScenarioCrediting.{name}";
            dynamic tmpResults1 = new ExpandoObject();

            var d = stats.InteractionFacts.ToDictionary(true);
            // A fixed count of 6 makes the test fail whenever the fact gains or loses a property,
            // so the expected values must then be revisited.
            Assert.IsTrue(d.Count == 6, $"[{scenario}] Interaction Fact property count has changed [{d.Count}]");

            // InteractionID is copied from the stats because the test does not fix its value, so
            // only the timestamps and numbers below are real expectations.
            tmpResults1.InteractionID = stats.InteractionFacts.InteractionID;
            tmpResults1.StartTime = "20200325 152800";
            tmpResults1.EndTime = "20200325 152805";
            tmpResults1.DNIS = "12345678901";
            tmpResults1.ANI = "6135550100";
            tmpResults1.CallerID = "6135550100";
            AssertMock(d, tmpResults1, $"{scenario} InteractionFacts");
            AssertFacts(d, tmpResults1, "InteractionFacts", $"{scenario} InteractionFacts");

            var cFacts = stats.CustomerFacts;
            d = cFacts.ToDictionary();
            Assert.IsTrue(d.Count == 13, $"[{scenario}] Customer Fact property count has changed [{d.Count}]");

            // A new ExpandoObject per fact set keeps properties from the previous expectation from
            // carrying over.
            tmpResults1 = new ExpandoObject();
            tmpResults1.InteractionKey = cFacts.InteractionKey;
            tmpResults1.CallerNumber = "6135550100";
            tmpResults1.IsInternal = false;
            tmpResults1.HoldCount = 0;
            tmpResults1.HoldDuration = 0;
            tmpResults1.OfferedTimeStamp = "20200325 152800";
            tmpResults1.CompletedTimeStamp = "20200325 152805";
            // DateKey 20200325 and TimeKey 152800 are the date and time halves of OfferedTimeStamp
            // "20200325 152800", written as integers.
            tmpResults1.DateKey = 20200325;
            tmpResults1.TimeKey = 152800;
            AssertMock(d, tmpResults1, $"{scenario} CustomerFact");
            AssertFacts(d, tmpResults1, "CustomerFacts", $"{scenario} CustomerFact");

            var allQueueFacts = stats.QueueFacts;
            // One queue key, "3310", holding one entry, is required, so the nested loops below run
            // once.
            Assert.AreEqual(allQueueFacts.Count, 1, $"{scenario} AllQueueFacts.Count Expected 1 Was {allQueueFacts.Count}");
            Assert.IsTrue(allQueueFacts.ContainsKey("3310"), $"{scenario} AllQueueFacts Expected key 3310 not found.");
            Assert.AreEqual(allQueueFacts["3310"].Values.Count, 1, $"{scenario} AllQueueFacts[3310].Values.Count Expected 1 was {allQueueFacts["3310"].Values.Count}");

            foreach (var anItem in allQueueFacts)
            {
                foreach (var aQueue in anItem.Value)
                {
                    var qFact = aQueue.Value;
                    d = qFact.ToDictionary();
                    Assert.IsTrue(d.Count == 36, $"{scenario} QueueFacts property count has changed to {d.Count}");

                    Assert.IsTrue(qFact.QueueInteractionKey != System.Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", scenario));
                    Assert.IsTrue(qFact.InteractionKey != System.Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", scenario));

                    tmpResults1 = new ExpandoObject();
                    tmpResults1.InteractionKey = stats.InteractionFacts.InteractionID;
                    // These keys are taken from the fact itself, so they match by construction;
                    // QueueID is set again below to the fixed "3310", and that later value is the
                    // one compared.
                    tmpResults1.QueueInteractionKey = qFact.QueueInteractionKey;
                    tmpResults1.QueueID = qFact.QueueID;
                    tmpResults1.NodeID = qFact.NodeID;
                    tmpResults1.DateKey = 20200325;
                    tmpResults1.QueueID = "3310";
                    tmpResults1.AnswerCount = 1;
                    tmpResults1.NoReply = 1;
                    tmpResults1.Junk = 1;
                    // Five seconds is the gap between the 152800 start and the 152805 end.
                    tmpResults1.TimeToAnswer = 5;
                    tmpResults1.TimeKey = 152800;
                    AssertMock(d, tmpResults1, $"{scenario}");
                    AssertFacts(d, tmpResults1, "QueueFacts", $"{scenario} {qFact.QueueID}");
                }
            }

            var allDevicesFacts = stats.DeviceFacts;
            // No device fact, plain or merged, is expected for this scenario, so both counts must
            // be zero.
            Assert.AreEqual(allDevicesFacts.Count, 0, string.Format("{0} AllDevicesFacts.Count Expected 1 was {1} ", scenario, allDevicesFacts.Count));
            var mergedDevicesFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(mergedDevicesFacts.Count, 0, string.Format("{0} MergedDevicesFacts.Count Expected 1 was {1} ", scenario, mergedDevicesFacts.Count));
        }
    }
}
