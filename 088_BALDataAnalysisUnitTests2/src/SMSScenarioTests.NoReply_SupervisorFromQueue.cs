/*
 * Sets up one agent, one queue and an agent group linked to that queue, reloads the stats manager,
 * then reads the MultiMediaStats recorded for this scenario and checks its interaction, customer,
 * queue and device facts in turn. Each section turns a fact object into a string dictionary and
 * asserts its property count, so an added or removed property fails the test. It then builds an
 * ExpandoObject of expected values and passes both to AssertMock and AssertFacts. The scenario
 * expects one answered queue interaction counted as a no-reply, and no device facts at all.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class SMSScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void NoReply_SupervisorFromQueue()
        {
            var _agtGroupKey = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            var _qKey = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Maple Hardware", "3310");
            yf.AddAgentGroup(Global.YoursiteDS, _agtGroupKey, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, _agtGroupKey, _qKey, 1);

            // Load has to run after the seeding above, so that the lookups below can find the
            // agent and queue just added.
            statsMgr.Load();
            mAgt1 = statsMgr.Agents["0012301"];
            mQueue1 = statsMgr.Queues["0013310"];

            // The test's own method name picks the data folder GetStats reads and labels every
            // assertion message, so renaming the test changes which data is loaded.
            string _thisMethodName = MethodBase.GetCurrentMethod().Name;
            MultiMediaStats _stats = GetStats(TestFolder, _thisMethodName);
            string _msg = $"CallScenarioCrediting.{_thisMethodName}";
            dynamic _mock = new ExpandoObject();

            Dictionary<string, string> _fact;

            // INTERACTION FACTS;
            InteractionFacts _baseFact = _stats.InteractionFacts;
            _fact = _baseFact.ToDictionary(true);
            Assert.IsTrue(_fact.Count == 6, $"[{_msg}] Interaction Fact property count has changed [{_fact.Count}]");
            _mock.InteractionID = _baseFact.InteractionID;
            // Start 15:27:34 and end 15:27:45 are 11 seconds apart, which is the TimeToAnswer
            // expected in the queue facts below.
            _mock.StartTime = "20200325 152734";
            _mock.EndTime = "20200325 152745";
            _mock.DNIS = "12345678901";
            _mock.ANI = "5550100200";
            _mock.CallerID = "5550100200";
            AssertMock(_fact, _mock, $"{_msg} InteractionFacts");

            AssertFacts(_fact, _mock, $"InteractionFacts", $"{_msg} InteractionFacts");

            // CUSTOMER FACTS;
            CustomerFacts _cFact = _stats.CustomerFacts;
            _fact = _cFact.ToDictionary();
            Assert.IsTrue(_fact.Count == 13, $"[{_msg}] Customer Fact property count has changed [{_fact.Count}]");
            // A fresh ExpandoObject keeps the interaction expectations from leaking into the
            // customer comparison.
            _mock = new ExpandoObject();
            _mock.InteractionKey = _cFact.InteractionKey;
            _mock.CallerNumber = "5550100200";
            _mock.IsInternal = false;
            _mock.HoldCount = 0;
            _mock.HoldDuration = 0;
            _mock.OfferedTimeStamp = "20200325 152734";
            _mock.CompletedTimeStamp = "20200325 152745";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp, 20200325 and
            // 152734.
            _mock.DateKey = 20200325;
            _mock.TimeKey = 152734;
            AssertMock(_fact, _mock, $"{_msg} CustomerFact");

            AssertFacts(_fact, _mock, $"CustomerFacts", $"{_msg} CustomerFact");

            // THE QUEUE FACT
            Dictionary<string, Dictionary<string, QueueFacts>> _allQFacts = _stats.QueueFacts;
            // The outer dictionary is keyed by queue ID and each inner one holds the facts for
            // that queue; these checks pin both to a single entry, so the loop below runs exactly
            // once.
            Assert.AreEqual(_allQFacts.Count, 1, $"{_msg} AllQueueFacts.Count Expected 1 Was {_allQFacts.Count}");
            Assert.IsTrue(_allQFacts.ContainsKey("3310"), $"{_msg} AllQueueFacts Expected key 3310 not found.");
            Assert.AreEqual(_allQFacts["3310"].Values.Count, 1, $"{_msg} AllQueueFacts[3310].Values.Count Expected 1 was {_allQFacts["3310"].Values.Count}");
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> _queueFacts in _allQFacts)
            {
                foreach (var _nodeFacts in _queueFacts.Value)
                {
                    QueueFacts _qFact = _nodeFacts.Value;
                    _fact = _qFact.ToDictionary();
                    Assert.IsTrue(_fact.Count == 36, $"{_msg} QueueFacts property count has changed to {_fact.Count}");
                    Assert.IsTrue(_qFact.QueueInteractionKey != Guid.Empty, $"{_msg} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(_qFact.InteractionKey != Guid.Empty, $"{_msg} qFact.InteractionKey != Guid.Empty");
                    _mock = new ExpandoObject();
                    _mock.InteractionKey = _baseFact.InteractionID;
                    _mock.QueueInteractionKey = _qFact.QueueInteractionKey;
                    _mock.QueueID = _qFact.QueueID;
                    _mock.NodeID = _qFact.NodeID;
                    _mock.DateKey = 20200325;
                    _mock.QueueID = "3310";
                    _mock.AnswerCount = 1;
                    _mock.NoReply = 1;
                    // 152745 minus 152734 gives 11 seconds from offer to completion.
                    _mock.TimeToAnswer = 11;
                    _mock.TimeKey = 152734;

                    AssertMock(_fact, _mock, _msg);

                    AssertFacts(_fact, _mock, $"QueueFacts", $"{_msg} {_qFact.QueueID}");
                }
            }

            // THE DEVICE FACT
            Dictionary<string, Dictionary<string, DeviceFacts>> _allDeviceFacts = _stats.DeviceFacts;
            // no device loaded into the DB, so it is unknown to the test program, no facts generated
            Assert.AreEqual(_allDeviceFacts.Count, 0, $"{_msg} AllDevicesFacts.Count Expected 0 was {_allDeviceFacts.Count} ");

            // With no per-device facts there is nothing to merge, so the merged list is expected
            // to be empty as well.
            List<DeviceFacts> _mergedDeviceFacts = _stats.MergedDeviceFacts;
            Assert.AreEqual(_mergedDeviceFacts.Count, 0, $"{_msg} MergedDevicesFacts.Count Expected 0 was {_mergedDeviceFacts.Count} ");
        }
    }
}
