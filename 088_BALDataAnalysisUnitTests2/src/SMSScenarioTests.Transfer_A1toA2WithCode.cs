/*
 * Checks the facts produced for a call offered to queue 3310, handled at device 2301, transferred
 * to device 2303, and given account code 12 there. The test first registers an agent, a queue, an
 * agent group and the group's queue link, then loads statsMgr and caches the agent and queue it
 * finds. It then fetches the stats for this method by name and walks each fact kind in turn:
 * interaction, customer, queue, device, merged device and classification. For each fact it builds
 * a property dictionary, pins the property count, and passes a dynamic expected object holding
 * only the scenario's own values to AssertMock and AssertFacts.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;

namespace BAL.DataAnalysis.UnitTests2
{
  [TestFixture]
  public partial class SMSScenarioTests : MCCScenarioTestsBase
  {
    [Test]
    public void Transfer_A1toA2WithCode()
    {
      // A new group key is made on each run, and the same value joins the agent group to queue q1
      // below, under the label 101 that the queue fact later expects as AnsweringAgentGroup and
      // AgentGroup1.
      Guid agroup = Guid.NewGuid();

      yf.AddAgent(YoursiteDS, 2301, true, true, "1");

      var q1 = yf.AddQueueToMedia(YoursiteDS, mMediaservers["1"], "Ixvono Electric", "3310");

      yf.AddAgentGroup(YoursiteDS, agroup, "101", "101");


      yf.AddAgentGroupToQueue(YoursiteDS, agroup, q1, 1);

      // Load runs after every setup call, and the two lookups below then read entries whose keys
      // end in the agent number 2301 and queue number 3310 used above.
      this.statsMgr.Load();

      this.mAgt1 = this.statsMgr.Agents["0012301"];

      this.mQueue1 = this.statsMgr.Queues["0013310"];

      // The method's own name is passed with TestFolder to GetStats and also goes into author,
      // which prefixes every assertion message.
      string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
      var stats = GetStats(TestFolder, methodName);
      var author = $"CallScenarioCrediting.{methodName}";

      // The expected object is rebuilt for each fact and carries only the fields this scenario
      // pins, while the count check before each comparison fails when a fact type gains or loses
      // properties.
      dynamic expected = new ExpandoObject();
      Dictionary<string, string> actual;

      var interactionFacts = stats.InteractionFacts;
      actual = ElderixFactsExtensions.ToDictionary(interactionFacts, true);
      // The interaction dictionary must have exactly 6 entries, one for each expected field set
      // below.
      Assert.IsTrue(actual.Count == 6, $"[{author}] Interaction Fact property count has changed [{actual.Count}]");

      // This value is copied from the fact itself, so it matches by construction, and only the
      // literal values that follow really test anything.
      expected.InteractionID = interactionFacts.InteractionID;
      // The interaction runs from 12:04:47 to 12:06:21, which is 94 seconds, and these are the
      // same stamps the customer fact uses for offered and completed.
      expected.StartTime = "20200325 120447";
      expected.EndTime = "20200325 120621";
      expected.DNIS = "12345678901";
      expected.ANI = "6135550100";
      expected.CallerID = "6135550100";

      AssertMock(actual, expected, $"{author} InteractionFacts");
      AssertFacts(actual, expected, "InteractionFacts", $"{author} InteractionFacts");

      var customerFacts = stats.CustomerFacts;
      actual = ElderixFactsExtensions.ToDictionary(customerFacts);
      Assert.IsTrue(actual.Count == 13, $"[{author}] Customer Fact property count has changed [{actual.Count}]");

      expected = new ExpandoObject();
      expected.InteractionKey = customerFacts.InteractionKey;
      expected.CallerNumber = "6135550100";
      expected.IsInternal = false;
      expected.HoldCount = 0;
      expected.HoldDuration = 0;
      expected.OfferedTimeStamp = "20200325 120447";
      // The call is answered 3 seconds after it is offered (120447 to 120450), which is the
      // TimeToAnswer of 3 the queue fact expects.
      expected.AnsweredTimeStamp = "20200325 120450";
      expected.CompletedTimeStamp = "20200325 120621";
      // DateKey and TimeKey are the numeric date and time parts of the offered timestamp.
      expected.DateKey = 20200325;
      expected.TimeKey = 120447;

      AssertMock(actual, expected, $"{author} CustomerFact");
      AssertFacts(actual, expected, "CustomerFacts", $"{author} CustomerFact");



      var allQueueFacts = stats.QueueFacts;

      // QueueFacts is keyed by queue ID, and each entry holds its own collection of facts, so
      // exactly one queue holding exactly one fact is required.
      Assert.AreEqual(allQueueFacts.Count, 1, $"{author} AllQueueFacts.Count Expected 1 Was {allQueueFacts.Count}");
      Assert.IsTrue(allQueueFacts.ContainsKey("3310"), $"{author} AllQueueFacts Expected key 3310 not found.");
      Assert.AreEqual(allQueueFacts["3310"].Values.Count, 1, $"{author} AllQueueFacts[3310].Values.Count Expected 1 was {allQueueFacts["3310"].Values.Count}");

      foreach (var agentsQueueFacts in allQueueFacts)
      {
        foreach (var qFacts in agentsQueueFacts.Value)
        {
          var qFact = qFacts.Value;

          actual = ElderixFactsExtensions.ToDictionary(qFact);
          Assert.IsTrue(actual.Count == 36, $"{author} QueueFacts property count has changed to {actual.Count}");
          Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{author} qFact.QueueInteractionKey != Guid.Empty");
          Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{author} qFact.InteractionKey != Guid.Empty");

          expected = new ExpandoObject();
          // The queue fact's InteractionKey must equal the interaction fact's ID, which ties the
          // two records together.
          expected.InteractionKey = interactionFacts.InteractionID;
          expected.QueueInteractionKey = qFact.QueueInteractionKey;
          expected.QueueID = qFact.QueueID;
          expected.NodeID = qFact.NodeID;
          expected.DateKey = 20200325;
          // This replaces the QueueID copied a few lines above with the literal 3310, so the queue
          // identity is really compared.
          expected.QueueID = "3310";
          expected.AnswerCount = 1;
          expected.TimeToAnswer = 3;
          expected.TimeKey = 120447;
          expected.AnsweringAgentGroup = "101";
          expected.AgentGroup1 = "101";
          expected.OfferedToAgentGroup1TimeStamp = "20200325 120447";

          AssertMock(actual, expected, author);
          AssertFacts(actual, expected, "QueueFacts", $"{author} {qFact.QueueID}");


        }
      }

      var allDevicesFacts = stats.DeviceFacts;

      // Only agent 2301 was set up, yet two device entries are required, and 2303 is the transfer
      // target named in the expectations below.
      Assert.AreEqual(allDevicesFacts.Count, 2, $"{author} AllDevicesFacts.Count Expected 2 was {allDevicesFacts.Count} ");
      Assert.IsTrue(allDevicesFacts.ContainsKey("2301"), $"{author} AllDevicesFacts.ContainsKey(2301) does not exists ");
      Assert.AreEqual(allDevicesFacts["2301"].Values.Count, 1, $"{author} AllDevicesFacts[2301].Values.Count expected 1 was {allDevicesFacts["2301"].Values.Count}");
      Assert.IsTrue(allDevicesFacts.ContainsKey("2303"), $"{author} AllDevicesFacts.ContainsKey(2303) does not exists ");
      Assert.AreEqual(allDevicesFacts["2303"].Values.Count, 1, $"{author} AllDevicesFacts[2303].Values.Count expected 1 was {allDevicesFacts["2303"].Values.Count}");

      foreach (var agentDevicesFacts in allDevicesFacts)
      {
        foreach (var fact in agentDevicesFacts.Value)
        {
          var dFact = fact.Value;

          // Clear empties the dictionary built for the previous fact before actual is reassigned,
          // so actual must already hold a dictionary at this point.
          actual.Clear();
          actual = null;

          actual = ElderixFactsExtensions.ToDictionary(dFact);
          Assert.IsTrue(actual.Count == 67, $"[{author}] Device Fact property count has changed [{actual.Count}]");

          Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{author} dFact.DeviceInteractionKey != Guid.Empty");
          Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{author} dFact.InteractionKey != Guid.Empty");
          Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{author} dFact.QueueInteractionKey != Guid.Empty");

          expected = new ExpandoObject();
          expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
          expected.QueueInteractionKey = dFact.QueueInteractionKey;
          expected.InteractionKey = dFact.InteractionKey;
          expected.DeviceID = dFact.DeviceID;
          expected.NodeID = "1";
          expected.GlobalCallID = "9OzXihJ5";
          expected.DateKey = 20200325;
          // For the first leg, ringing from 120447 to 120450 plus 53 seconds of talk ends at
          // 120543, which is also the moment the second leg starts.
          if (dFact.DeviceID == "2301")
          {
            expected.TimeKey = 120447;
            expected.ACDCount = 1;
            expected.ACDDuration = 53;
            expected.ACDRingingTime = 3;
            expected.CompleteTimeStamp = "20200325 120543";
            expected.OtherPartyDN = "3310";

            expected.TransferOutCount = 1;
            expected.TransferOutResultIsTransferred = 1;
            expected.TransferOutToDevice = "2303";
          }
          else if (dFact.DeviceID == "2303")
          {
            // For the second leg, ringing from 120543 for 9 seconds is answered at 120552, and 29
            // seconds later it completes at 120621, the interaction's end.
            expected.TimeKey = 120543;
            expected.ACDCount = 1;
            expected.ACDDuration = 29;
            expected.ACDRingingTime = 9;
            expected.CompleteTimeStamp = "20200325 120621";
            expected.OtherPartyDN = "3310";

            expected.TransferInCount = 1;
            expected.TransferInFromDevice = "2301";
            expected.TransferInWasComplete = 1;
            expected.TransferInFromQueue = "3310";
          }

          AssertMock(actual, expected, $"{author} {dFact.DeviceID}");
          // No category name is passed here, unlike the merged-device loop, which passes
          // "DeviceFacts".
          AssertFacts(actual, expected, null, $"{author} {dFact.DeviceID}");

        }
      }

      // The merged device facts use the same timings and transfer fields as the per-device facts,
      // but do not pin GlobalCallID or OtherPartyDN.
      foreach (var mDFact in stats.MergedDeviceFacts)
      {
        var dFact = mDFact;

        actual.Clear();
        actual = null;

        actual = ElderixFactsExtensions.ToDictionary(dFact);
        Assert.IsTrue(actual.Count == 67, $"[{author}] Device Fact property count has changed [{actual.Count}]");

        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{author} dFact.DeviceInteractionKey != Guid.Empty");
        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{author} dFact.InteractionKey != Guid.Empty");
        Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{author} dFact.QueueInteractionKey != Guid.Empty");

        expected = new ExpandoObject();
        expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
        expected.QueueInteractionKey = dFact.QueueInteractionKey;
        expected.InteractionKey = dFact.InteractionKey;
        expected.DeviceID = dFact.DeviceID;
        expected.NodeID = "1";
        expected.DateKey = 20200325;
        if (dFact.DeviceID == "2301")
        {
          expected.TimeKey = 120447;
          expected.ACDCount = 1;
          expected.ACDDuration = 53;
          expected.ACDRingingTime = 3;
          expected.CompleteTimeStamp = "20200325 120543";

          expected.TransferOutCount = 1;
          expected.TransferOutResultIsTransferred = 1;
          expected.TransferOutToDevice = "2303";
        }
        else if (dFact.DeviceID == "2303")
        {
          expected.TimeKey = 120543;
          expected.ACDCount = 1;
          expected.ACDDuration = 29;
          expected.ACDRingingTime = 9;
          expected.CompleteTimeStamp = "20200325 120621";

          expected.TransferInCount = 1;
          expected.TransferInFromDevice = "2301";
          expected.TransferInWasComplete = 1;
          expected.TransferInFromQueue = "3310";
        }

        AssertMock(actual, expected, $"{author} {dFact.DeviceID}");
        AssertFacts(actual, expected, "DeviceFacts", $"{author} {dFact.DeviceID}");
      }







      // Classification 
      var classifications = stats.ClassificationFacts;
      // Exactly one classification fact is required, for the single account code entered.
      Assert.AreEqual(classifications.Count, 1, $"{author} AllClassificationFacts.Count Expected 1 was {classifications.Count} ");
      foreach (var codes in classifications)
      {
        actual.Clear();
        actual = null;

        actual = ElderixFactsExtensions.ToDictionary(codes);
        Assert.IsTrue(actual.Count == 11, $"[{author}] Classification Fact property count has changed [{actual.Count}]");

        Assert.IsTrue(codes.ClassificationID != Guid.Empty, $"{author} codes.ClassificationID != Guid.Empty");
        Assert.IsTrue(codes.InteractionKey != Guid.Empty, $"{author} codes.InteractionKey!= Guid.Empty");

        expected = new ExpandoObject();
        expected.ClassificationID = codes.ClassificationID;
        expected.InteractionKey = codes.InteractionKey;
        expected.AccountCode = "12";
        // The code is entered at 120612, inside the second leg (answered 120552, completed
        // 120621), which is why DeviceID is 2303 rather than 2301.
        expected.CodeEnteredTimeStamp = "20200325 120612";
        expected.DateKey = 20200325;
        expected.DeviceID = "2303";
        expected.DeviceNodeID = "1";
        expected.QueueID = "3310";
        expected.QueueNodeID = "1";
        expected.TimeKey = 120612;
        expected.GlobalCallID = "9OzXihJ5";

        // Failure messages here are labelled with the account code, not the device ID.
        AssertMock(actual, expected, $"{author} {codes.AccountCode}");
        AssertFacts(actual, expected, "ClassificationFacts", $"{author} {codes.AccountCode}");
      }

    }
  }
}
