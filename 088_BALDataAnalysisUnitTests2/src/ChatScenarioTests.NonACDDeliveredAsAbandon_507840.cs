/*
 * Sets up a configuration of one agent, one chat queue with ID "615" on media server "1", and an
 * agent group linked to that queue, then loads stats for this scenario. Those stats are checked in
 * four blocks: interaction facts, customer facts, queue facts and device facts. Each block builds
 * an ExpandoObject of expected values and passes it, with the actual fact dictionary, to
 * AssertMock and AssertFacts. The expected values describe one chat recorded as a single abandon
 * on queue 615, with no device facts at all.
 */
using BAL.DataAnalysis.UnitTests2;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests2
{
  [TestFixture]
  public partial class ChatScenarioTests : MCCScenarioTestsBase
  {
    [Test]
    public void NonACDDeliveredAsAbandon_507840()
    {
      // A fresh key on each run; it ties the group created below to the queue.
      Guid agentGroupKey = Guid.NewGuid();

      yf.AddAgent(Global.YoursiteDS, 65343, true, true, "1");

      // The returned key links the agent group to this queue; "615" is the DNIS and QueueID
      // expected later.
      Guid queueKey = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "OneChat", "615");

      yf.AddAgentGroup(Global.YoursiteDS, agentGroupKey, "1", "1");
      yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupKey, queueKey, 1);
      statsMgr.Load();

      // The method name locates this scenario's input through GetStats under TestFolder and tags
      // every assertion message.
      string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
      MultiMediaStats bStats = GetStats(TestFolder, methodName);

      Dictionary<string, string> actualDict;
      dynamic expectedDict;

      {
        actualDict = bStats.InteractionFacts.ToDictionary(true);

        // Pinning the property count makes the test fail when a property is added or removed,
        // rather than leaving it unchecked.
        Assert.IsTrue(actualDict.Count == 6, $"[{methodName}] Interaction Fact property count has changed [{actualDict.Count}]");

        expectedDict = new ExpandoObject();

        var ef = bStats.InteractionFacts;

        // InteractionID is read back from the actual facts because it is generated per run; only
        // the remaining fields are fixed values.
        expectedDict.InteractionID = ef.InteractionID;
        expectedDict.StartTime = "20200716 070345";
        expectedDict.EndTime = "20200716 071443";
        expectedDict.DNIS = "615";
        expectedDict.ANI = "chat.visitor@mail.example";
        expectedDict.CallerID = "Visitor";

        AssertMock(actualDict, expectedDict, $"{methodName} InteractionFacts");
        AssertFacts(actualDict, expectedDict, "InteractionFacts", $"{methodName} InteractionFacts");
      }

      {
        var cFact = bStats.CustomerFacts;
        actualDict = cFact.ToDictionary();

        Assert.IsTrue(actualDict.Count == 13, $"[{methodName}] Customer Fact property count has changed [{actualDict.Count}]");

        expectedDict = new ExpandoObject();
        expectedDict.InteractionKey = cFact.InteractionKey;
        expectedDict.CallerNumber = "chat.visitor@mail.example";
        expectedDict.OfferedTimeStamp = "20200716 070345";
        expectedDict.DateKey = "20200716";
        // DateKey is the date part of the offered timestamp and TimeKey its 070345 time part
        // without the leading zero.
        expectedDict.TimeKey = "70345";

        AssertMock(actualDict, expectedDict, $"{methodName} CustomerFact");
        AssertFacts(actualDict, expectedDict, "CustomerFacts", $"{methodName} CustomerFact");
      }

      {
        var aqFacts = bStats.QueueFacts;

        Assert.AreEqual(aqFacts.Count, 1, $"{methodName} AllQueueFacts.Count Expected 1 Was {aqFacts.Count}");
        Assert.IsTrue(aqFacts.ContainsKey("615"), $"{methodName} AllQueueFacts Expected key 615 not found.");
        // Exactly one fact under key 615, so the loops below run once.
        Assert.AreEqual(aqFacts["615"].Values.Count, 1, $"{methodName} AllQueueFacts[615].Values.Count Expected 1 was {aqFacts["615"].Values.Count}");

        foreach (var qFacts in aqFacts)
          foreach (var f in qFacts.Value)
          {
            var qFact = f.Value;
            actualDict = qFact.ToDictionary();

            Assert.IsTrue(actualDict.Count == 36, $"{methodName} QueueFacts property count has changed to {actualDict.Count}");
            Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{methodName} qFact.QueueInteractionKey != Guid.Empty");
            Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{methodName} qFact.InteractionKey != Guid.Empty");

            expectedDict = new ExpandoObject();
            expectedDict.InteractionKey = bStats.InteractionFacts.InteractionID;
            expectedDict.QueueInteractionKey = qFact.QueueInteractionKey;
            expectedDict.NodeID = "1";
            expectedDict.QueueID = "615";
            expectedDict.AbandonCount = "1";
            // 658 seconds is EndTime 07:14:43 minus StartTime 07:03:45, that is 10 minutes 58
            // seconds.
            expectedDict.TimeToAbandon = "658";
            expectedDict.DateKey = "20200716";
            expectedDict.TimeKey = "70345";

            AssertMock(actualDict, expectedDict, methodName);
            AssertFacts(actualDict, expectedDict, "QueueFacts", $"{methodName} {qFact.QueueID}");
          }
      }

      {
        var mdFacts = bStats.DeviceFacts;
        // No device facts are expected, neither raw nor merged.
        Assert.IsTrue(mdFacts.Count == 0, $"{methodName} DeviceFact expected NO facts was [{mdFacts.Count}]");

        var mergedDevFacts = bStats.MergedDeviceFacts;
        Assert.IsTrue(mergedDevFacts.Count == 0, $"{methodName} MergedDeviceFacts expected NO facts was [{mergedDevFacts.Count}]");
      }
    }
  }
}
