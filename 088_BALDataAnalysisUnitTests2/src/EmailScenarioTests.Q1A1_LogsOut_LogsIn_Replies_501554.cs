/*
 * Sets up one agent, one queue and one agent group linked to that queue, loads the statistics
 * manager, then gets aggregate multimedia statistics for this test's email scenario and checks
 * each fact set against expected values. Interaction and customer facts are checked once each.
 * Queue facts, per-device facts and merged device facts are walked in nested loops; count
 * assertions on the queue and device collections come first, so those loop bodies each run for
 * exactly one fact. Each check builds an ExpandoObject of expected values and passes it, with the
 * fact's dictionary, to AssertMock and AssertFacts. Setup must come before statsMgr.Load, and Load
 * before the agent and queue lookups.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

namespace BAL.DataAnalysis.UnitTests2
{
  #region EmailScenarioTests

  [TestFixture]
  public partial class EmailScenarioTests : MCCScenarioTestsBase
  {
    #region Tests

    [Test]
    public void Q1A1_LogsOut_LogsIn_Replies_501554()
    {
      // The same generated id is passed to AddAgentGroup and AddAgentGroupToQueue, so both calls
      // refer to one agent group.
      Guid id = Guid.NewGuid();
      yf.AddAgent(Global.YoursiteDS, 11006, true, true, "1");

      //add queue
      Guid queueKey = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Demo Cs Queue", "306");

      //add agent group to queue
      yf.AddAgentGroup(Global.YoursiteDS, id, "101", "101");
      yf.AddAgentGroupToQueue(Global.YoursiteDS, id, queueKey, 1);

      statsMgr.Load();

      // The lookup keys end in the agent number 11006 and the queue number 306 given during setup.
      mAgt1 = statsMgr.Agents["00111006"];
      mQueue1 = statsMgr.Queues["001306"];

      // The running method's name is passed with TestFolder to GetStats, so renaming this test
      // changes what GetStats is given; it also prefixes every assertion message.
      string method = MethodBase.GetCurrentMethod().Name;
      jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts.MultiMediaStats AggregateStats = GetStats(TestFolder, method);
      string msg = $"{nameof(EmailScenarioTests)}.{method}";

      #region Hydrated Attributes
      var d = AggregateStats.InteractionFacts;
      var dic = d.ToDictionary(true);
      // The entry count acts as a guard: if the fact's dictionary gains or loses an entry, the
      // test fails here before any values are compared.
      Assert.IsTrue(dic.Count == 6, $"[{msg}] Interaction Fact property count has changed [{dic.Count}]");

      dynamic v = new ExpandoObject();
      // Copying the ID from the fact itself makes that entry match by construction; the literal
      // strings below are what is really checked.
      v.InteractionID = d.InteractionID;
      v.StartTime = "20200417 100419";
      v.EndTime = "20200417 100922";
      v.DNIS = "lab.mailbox@mail.example";
      v.ANI = "sample.customer@mail.example";
      v.CallerID = "Sample Customer";

      AssertMock(dic, v, $"{msg} InteractionFacts");
      AssertFacts(dic, v, $"InteractionFacts", $"{msg} InteractionFacts");
      #endregion

      var c = AggregateStats.CustomerFacts;
      dic = c.ToDictionary();
      Assert.IsTrue(dic.Count == 13, $"[{msg}] Customer Fact property count has changed [{dic.Count}]");

      v = new ExpandoObject();
      v.InteractionKey = c.InteractionKey;
      v.CallerNumber = "sample.customer@mail.example";
      v.IsInternal = false;
      // This single 11-second hold reappears as ACDHoldDuration and CustomerHoldDuration in the
      // device facts below.
      v.HoldCount = 1;
      v.HoldDuration = 11;
      v.OfferedTimeStamp = "20200417 100419";
      v.AnsweredTimeStamp = "20200417 100436";
      v.CompletedTimeStamp = "20200417 100922";

      // DateKey and TimeKey are the date and time halves of OfferedTimeStamp written as integers,
      // e.g. the time part 100419 gives TimeKey 100419.
      v.DateKey = 20200417;
      v.TimeKey = 100419;

      AssertMock(dic, v, $"{msg} CustomerFact");
      AssertFacts(dic, v, $"CustomerFacts", $"{msg} CustomerFact");

      #region Show Queues
      //show which queues
      var queues = AggregateStats.QueueFacts;
      // Together these three assertions ensure there is one queue, keyed "306", holding one fact,
      // so the nested loop below checks exactly that fact.
      Assert.AreEqual(1, queues.Count, $"{msg} AllQueueFacts.Count Expected 1 Was {queues.Count}");
      Assert.IsTrue(queues.ContainsKey("306"), $"{msg} AllQueueFacts Expected key 306 not found.");
      Assert.AreEqual(1, queues["306"].Values.Count, $"{msg} AllQueueFacts[306].Values.Count Expected 1 was {queues["306"].Values.Count}");

      foreach (var qKV in queues)
      {
        var es = qKV.Value;
        foreach (var iKV in es)
        {

          var qFact = iKV.Value;
          dic = qFact.ToDictionary();
          Assert.IsTrue(dic.Count == 36, $"{msg} QueueFacts property count has changed to {dic.Count}");
          Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{msg} qFact.QueueInteractionKey != Guid.Empty");
          Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{msg} qFact.InteractionKey != Guid.Empty");
          dic = qFact.ToDictionary();
          v = new ExpandoObject();
          // The expected InteractionKey is the InteractionFacts InteractionID, which ties this
          // queue fact to the interaction checked above.
          v.InteractionKey = d.InteractionID;
          v.QueueInteractionKey = qFact.QueueInteractionKey;
          v.QueueID = qFact.QueueID;
          v.NodeID = qFact.NodeID;
          v.DateKey = 20200417;
          // This second assignment replaces the QueueID copied above, so the expected queue is the
          // literal "306".
          v.QueueID = "306";
          v.AnswerCount = 1;
          v.TimeToAnswer = 180;
          v.TimeKey = 100419;
          v.AnsweringAgentGroup = "101";
          v.AgentGroup1 = "101";
          // The offer to agent group 101 at 100424 is the same time that the device facts expect
          // as TimeKey.
          v.OfferedToAgentGroup1TimeStamp = "20200417 100424";
          v.RequeueCount = 1;
          AssertMock(dic, v, msg);
          // The third argument names the fact set, here "QueueFacts"; the per-device loop passes
          // null in its place.
          AssertFacts(dic, v, $"QueueFacts", $"{msg} {qFact.QueueID}");
        }
      }
      #endregion


      var dDevices = AggregateStats.DeviceFacts;
      Assert.AreEqual(dDevices.Count, 1, $"{msg} AllDevicesFacts.Count Expected 1 was {dDevices.Count} ");
      Assert.IsTrue(dDevices.ContainsKey("11006"), $"{msg} AllDevicesFacts.ContainsKey(11006) does not exists ");
      Assert.AreEqual(dDevices["11006"].Values.Count, 1, $"{msg} AllDevicesFacts[11006].Values.Count expected 1 was {dDevices["11006"].Values.Count}");

      foreach (var devkv in dDevices)
      {
        var devSet = devkv.Value;

        foreach (var kv in devSet)
        {
          var devFact = kv.Value;
          // Clear empties the dictionary assigned last before the variable is pointed at this
          // device fact's dictionary.
          dic.Clear();
          dic = null;
          dic = devFact.ToDictionary();
          Assert.IsTrue(dic.Count == 67, $"[{msg}] Device Fact property count has changed [{dic.Count}]");
          Assert.IsTrue(devFact.DeviceInteractionKey != Guid.Empty, $"{msg} dFact.DeviceInteractionKey != Guid.Empty");
          Assert.IsTrue(devFact.InteractionKey != Guid.Empty, $"{msg} dFact.InteractionKey != Guid.Empty");
          // All three keys must be set; together they link the device fact to the queue fact and
          // the interaction.
          Assert.IsTrue(devFact.QueueInteractionKey != Guid.Empty, $"{msg} dFact.QueueInteractionKey != Guid.Empty");
          v = new ExpandoObject();
          v.DeviceInteractionKey = devFact.DeviceInteractionKey;
          v.QueueInteractionKey = devFact.QueueInteractionKey;
          v.InteractionKey = devFact.InteractionKey;
          v.DeviceID = devFact.DeviceID;
          v.NodeID = devFact.NodeID;
          v.DateKey = 20200417;
          // This replaces the DeviceID copied above, so the expected device is the literal
          // "11006".
          v.DeviceID = "11006";
          v.ACDCount = 1;
          v.ACDRequeueCount = 1;
          v.ACDRequeueTime = 0;
          v.ACDDuration = 122;
          v.ACDRingingTime = 22;
          v.ACDHoldCount = 1;
          v.ACDHoldDuration = 11;
          v.WorkTimerCount = 1;
          v.WorkTimerDuration = 61;
          v.CustomerHoldCount = 1;
          v.CustomerHoldDuration = 11;
          v.CompleteTimeStamp = "20200417 100922";
          v.TimeKey = 100424;
          v.OtherPartyDN = "306";
          v.GlobalCallID = "ZjZC7v";
          AssertMock(dic, v, $"{msg} {devFact.DeviceID}");
          AssertFacts(dic, v, null, $"{msg} {devFact.DeviceID}");
        }
      }

      // Merged device facts get the same expectations as per-device facts, except OtherPartyDN and
      // GlobalCallID, and they are passed with "DeviceFacts" instead of null. No count is asserted
      // for this collection, so an empty one passes this loop.
      foreach (var df in AggregateStats.MergedDeviceFacts)
      {
        var devFact = df;
        dic.Clear();
        dic = null;
        dic = devFact.ToDictionary();
        Assert.IsTrue(dic.Count == 67, $"[{msg}] Device Fact property count has changed [{dic.Count}]");
        Assert.IsTrue(devFact.DeviceInteractionKey != Guid.Empty, $"{msg} dFact.DeviceInteractionKey != Guid.Empty");
        Assert.IsTrue(devFact.InteractionKey != Guid.Empty, $"{msg} dFact.InteractionKey != Guid.Empty");
        Assert.IsTrue(devFact.QueueInteractionKey != Guid.Empty, $"{msg} dFact.QueueInteractionKey != Guid.Empty");
        v = new ExpandoObject();
        v.DeviceInteractionKey = devFact.DeviceInteractionKey;
        v.QueueInteractionKey = devFact.QueueInteractionKey;
        v.InteractionKey = devFact.InteractionKey;
        v.DeviceID = devFact.DeviceID;
        v.NodeID = devFact.NodeID;
        v.DateKey = 20200417;
        v.DeviceID = "11006";
        v.ACDCount = 1;
        v.ACDRequeueCount = 1;
        v.ACDRequeueTime = 0;
        v.ACDDuration = 122;
        v.ACDRingingTime = 22;
        v.ACDHoldCount = 1;
        v.ACDHoldDuration = 11;
        v.WorkTimerCount = 1;
        v.WorkTimerDuration = 61;
        v.CustomerHoldCount = 1;
        v.CustomerHoldDuration = 11;
        v.CompleteTimeStamp = "20200417 100922";
        v.TimeKey = 100424;
        AssertMock(dic, v, $"{msg} {devFact.DeviceID}");
        AssertFacts(dic, v, $"DeviceFacts", $"{msg} {devFact.DeviceID}");
      }

    }
    #endregion
  }

  #endregion
}
