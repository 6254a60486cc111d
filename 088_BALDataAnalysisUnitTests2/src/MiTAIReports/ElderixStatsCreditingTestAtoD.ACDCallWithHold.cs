/*
 * Checks the statistics built for one recorded ACD trunk call that an agent answers, holds and
 * then releases into a work timer. It sets up extensions, agents and queues, loads the stats
 * manager, and fetches stats under the test method's own name. It then checks interaction,
 * customer, queue, per-leg device and merged device facts in turn. Each check compares a property
 * count, then compares a dynamic object of expected values with the fact's dictionary, and adds
 * the expected object to mCallBible.Facts under its fact name.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Dynamic;
using System.Reflection;
using Microsoft.CSharp.RuntimeBinder;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
  [TestFixture]
  partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
  {
    [Test]
    public void ACDCallWithHold()
    {
      // Trunk call placed on hold for a while, and then offered after a secondary onhold timer expires.
      // This is unusual behavior, but the repro bug indicated that is what was happening.
      // uEvents:
      //   ACDQcr[Call],  Count: 1, SbyUniqueID(g_5000:l_461):[20200213125517000] <RA[0x2] N:[T735/V3/L8/S0] D:2301>
      //   ACDQcr[Call],  Count: 1, SbyUniqueID(g_5000:l_461):[20200213125517000] <RA[0x2] N:[T735/V3/L0/S0] D:2301>
      //   CQoS,  Count: 1, SbyUniqueID:[20200213125524000] PartyON:K.External PartyDN:6135555054 PartyChannel:AZ755 PartyID:32 PCrID:0 ACTId:g_5000:l_461 PartyNumber:2301 PartyName:2301<Agent2301> RoutePoint:K.External HeldForDuration:00000031 ACseq:1185001 Private:True
      //   ACDQcr[Hold],  Count: 1, SbyUniqueID(g_5000:l_461):[20200213125610000] <RA[0x2] N:[T735/V3/L0/S0] D:2301>
      //   ACDQcr[Hold],  Count: 1, SbyUniqueID(g_5000:l_461):[20200213125616000] <RA[0x2] N:[T735/V3/L8/S0] D:2301>
      //   CQoS,  Count: 1, SbyUniqueID:[20200213125621000] PartyON:K.External PartyDN:6135555054 PartyChannel:AZ755 PartyID:32 PCrID:0 ACTId:g_5000:l_461 PartyNumber:2303 PartyName:2303<Agent2303> RoutePoint:P303 HeldForDuration:00000057 ACseq:1185001 Private:True
      //   CQoS,  Count: 1, SbyUniqueID:[20200213125621000] PartyON:K.External PartyDN:6135555054 PartyChannel:AZ755 PartyID:32 PCrID:0 ACTId:g_5000:l_461 PartyNumber:2303 PartyName:2303<Agent2303> RoutePoint:P303 HeldForDuration:00000057 ACseq:1185002 Private:True
      //   CQoS,  Count: 1, SbyUniqueID:[20200213125621000] PartyON:K.External PartyDN:6135555054 PartyChannel:AZ755 PartyID:32 PCrID:0 ACTId:g_5000:l_461 PartyNumber:2301 PartyName:2301<Agent2301> RoutePoint:K.External HeldForDuration:00000057 ACseq:1185002 Private:True
      //   CQoS,  Count: 1, SbyUniqueID:[20200213125621000] PartyON:K.External PartyDN:6135555054 PartyChannel:AZ755 PartyID:32 PCrID:0 ACTId:g_5000:l_461 PartyNumber:2301 PartyName:2301<Agent2301> RoutePoint:K.External HeldForDuration:00000057 ACseq:1185002 Private:True
      //   ACDQcr[Work],  Count: 1, SbyUniqueID(g_5000:l_461):[20200213125621000] <RA[0x7] N:[T735/V3/L8/S0] D:2301>
      //   ACDQcr[Release],  Count: 1, SbyUniqueID(g_5000:l_461):[20200213125621000] <RA[0x9] N:[T735/V3/L8/S0] D:2301>

      yf.AddExtn(Global.YoursiteDS, "2", "2301");
      // Extension 2303 and agent 2303 are configured even though the device and merged-device
      // checks below expect a fact only for 2301, although the traced events name agent 2303 on
      // several CQoS records.
      yf.AddExtn(Global.YoursiteDS, "2", "2303");
      yf.AddAgent(Global.YoursiteDS, 2301, on: true, login: true, switchName: "2");
      yf.AddAgent(Global.YoursiteDS, 2303, on: true, login: true, switchName: "2");
      // Queue 3301 on media server "1" is the one the call reaches, so it becomes the
      // interaction's DNIS and the only QueueFacts key, and its NodeID is "1"; the second queue,
      // 3302, must produce no facts, because the count below is asserted to be 1.
      yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
      yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P302", "3302");

      // The load runs only after all extensions, agents and queues above have been added.
      statsMgr.Load();

      // The scenario name is the test method's own name, so renaming the method changes which
      // stats GetStats is asked for.
      string scenario = MethodInfo.GetCurrentMethod().Name;

      // Every check below reads from this one result, so a null here stops the test before any
      // fact is touched.
      var actualStats = GetStats(scenario);
      Assert.IsNotNull(actualStats);

      // The tc prefix is built into every assertion message so that a failure names the scenario
      // it came from.
      string tc = string.Format("CallScenarioCrediting.{0}", scenario);

      // InteractionFacts Validation
      var actualInteractionFacts = actualStats.InteractionFacts.ToDictionary(true);

      // The count of 6 matches the six properties set on the expected object below, so any new or
      // removed interaction property fails here first.
      Assert.IsTrue(actualInteractionFacts.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", tc, actualInteractionFacts.Count));

      var expectedInteractionFacts = (dynamic) new ExpandoObject();
      // The interaction ID is copied from the actual result, so the comparison only confirms it is
      // present rather than checking a fixed value.
      expectedInteractionFacts.InteractionID = actualStats.InteractionFacts.InteractionID;
      // Start and end times match the first ACDQcr event at 125517 and the Work and Release events
      // at 125621.
      expectedInteractionFacts.StartTime = "20200213 125517";
      expectedInteractionFacts.EndTime = "20200213 125621";
      expectedInteractionFacts.DNIS = "3301";
      expectedInteractionFacts.ANI = "6135555054";
      expectedInteractionFacts.CallerID = "K.External";
      AssertMock(actualInteractionFacts, expectedInteractionFacts, string.Format("{0} InteractionFact", tc));
      AssertFacts<InteractionFacts>(actualInteractionFacts, expectedInteractionFacts, string.Format("{0} InteractionFact", tc));
      mCallBible.Facts.Add("InteractionFacts", expectedInteractionFacts);

      // CustomerFacts Validation
      var actualCustomerFacts = actualStats.CustomerFacts.ToDictionary();

      Assert.IsTrue(actualCustomerFacts.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", tc, actualCustomerFacts.Count));

      var expectedCustomerFacts = (dynamic) new ExpandoObject();
      expectedCustomerFacts.InteractionKey = actualStats.CustomerFacts.InteractionKey;
      // From the customer's side the other party is agent 2301, while the device facts below
      // record the caller 6135555054 as their other party.
      expectedCustomerFacts.OtherPartyDN = "2301";
      expectedCustomerFacts.GlobalCallID = "3B45F580D65B05A85522";
      expectedCustomerFacts.CallerNumber = "6135555054";
      expectedCustomerFacts.IsInternal = false;
      expectedCustomerFacts.HoldCount = 1;
      expectedCustomerFacts.HoldDuration = 16;
      expectedCustomerFacts.OfferedTimeStamp = "20200213 125517";
      // The answer time is the first CQoS record at 125524, seven seconds after the 125517 offer,
      // which is also the 7 used for TimeToAnswer and ACDRingingTime.
      expectedCustomerFacts.AnsweredTimeStamp = "20200213 125524";
      expectedCustomerFacts.CompletedTimeStamp = "20200213 125621";
      // DateKey and TimeKey are the offer time 20200213 125517 split into its date and time parts
      // as integers.
      expectedCustomerFacts.DateKey = 20200213;
      expectedCustomerFacts.TimeKey = 125517;
      AssertMock(actualCustomerFacts, expectedCustomerFacts, string.Format("{0} CustomerFact", tc));
      AssertFacts<CustomerFacts>(actualCustomerFacts, expectedCustomerFacts, string.Format("{0} CustomerFact", tc));
      mCallBible.Facts.Add("CustomerFacts", expectedCustomerFacts);

      // QueueFacts Validation
      var allQueueFacts = actualStats.QueueFacts;
      // Exactly one queue, 3301, with exactly one interaction is required, so the nested loops
      // below run their body once and add "QueueFacts" to mCallBible only once.
      Assert.AreEqual(allQueueFacts.Count, 1, "AllQueueFacts.Count");
      Assert.IsTrue(allQueueFacts.ContainsKey("3301"), "AllQueueFacts.ContainsKey(3301)");
      Assert.AreEqual(allQueueFacts["3301"].Values.Count, 1, "AllQueueFacts[3301].Values.Count");

      foreach (var queues in allQueueFacts)
      {
        foreach (var iFact in queues.Value)
        {
          var qFact = iFact.Value;

          var actualQueueFacts = qFact.ToDictionary();
          // The expected object sets far fewer than these 36 properties, so this count is the only
          // guard against queue properties being added or removed.
          Assert.IsTrue(actualQueueFacts.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", tc, actualQueueFacts.Count));

          // Both keys must be non-empty GUIDs before they are copied into the expected object,
          // because copying them alone would let empty keys pass.
          Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
          Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

          var expectedQueueFacts = (dynamic) new ExpandoObject();
          expectedQueueFacts.QueueInteractionKey = qFact.QueueInteractionKey;
          expectedQueueFacts.InteractionKey = qFact.InteractionKey;
          expectedQueueFacts.NodeID = "1";
          expectedQueueFacts.QueueID = "3301";
          expectedQueueFacts.AnswerCount = 1;
          expectedQueueFacts.TimeToAnswer = 7;
          // The answering group and the first offered group are both "3", and the offer to that
          // group is stamped at the call's 125517 start.
          expectedQueueFacts.AnsweringAgentGroup = "3";
          expectedQueueFacts.AgentGroup1 = "3";
          expectedQueueFacts.OfferedToAgentGroup1TimeStamp = "20200213 125517";
          expectedQueueFacts.DateKey = 20200213;
          expectedQueueFacts.TimeKey = 125517;
          AssertMock(actualQueueFacts, expectedQueueFacts, string.Format("{0} QueueFact", tc));
          AssertFacts<QueueFacts>(actualQueueFacts, expectedQueueFacts, string.Format("{0} QueueFact", tc));
          mCallBible.Facts.Add("QueueFacts", expectedQueueFacts);

          // The dictionary is cleared and dropped at the end of each pass, so nothing from one
          // fact is carried into the next.
          actualQueueFacts.Clear();
          actualQueueFacts = null;
        }
      }

      // DeviceFacts Validation
      var allDeviceFacts = actualStats.DeviceFacts;
      // Only device 2301 may have a fact, and it may have only one leg, so the loop body runs
      // once.
      Assert.AreEqual(allDeviceFacts.Count, 1, "AllDevicesFacts.Count");
      Assert.IsTrue(allDeviceFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
      Assert.AreEqual(allDeviceFacts["2301"].Values.Count, 1, "AllDevicesFacts[2301].Values.Count");

      foreach (var devices in allDeviceFacts)
      {
        // Each pass reads the 2301 entry directly instead of the loop variable; with the
        // single-entry count asserted above, the two are the same.
        var dFact = allDeviceFacts["2301"].Values.ElementAt(0);

        var actualDeviceFacts = dFact.ToDictionary();
        Assert.IsTrue(actualDeviceFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", tc, actualDeviceFacts.Count));

        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
        // A device leg must link back to both the interaction and the queue interaction, so all
        // three keys are checked for being non-empty.
        Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

        var expectedDeviceFacts = (dynamic) new ExpandoObject();
        expectedDeviceFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
        expectedDeviceFacts.InteractionKey = dFact.InteractionKey;
        expectedDeviceFacts.QueueInteractionKey = dFact.QueueInteractionKey;
        expectedDeviceFacts.OtherPartyDN = "6135555054";
        expectedDeviceFacts.GlobalCallID = "3B45F580D65B05A85522";
        // NodeID "2" matches the switchName given to the agents, and differs from the queue's node
        // "1".
        expectedDeviceFacts.NodeID = "2";
        expectedDeviceFacts.DeviceID = "2301";
        expectedDeviceFacts.ACDRingingTime = 7;
        expectedDeviceFacts.ACDCount = 1;
        // ACD duration runs from the 125524 answer to the 125621 release, 57 seconds, which
        // matches HeldForDuration 00000057 on the later CQoS records.
        expectedDeviceFacts.ACDDuration = 57;
        expectedDeviceFacts.ACDHoldCount = 1;
        // The agent's hold count and hold time (1 and 16) are required to equal the customer's
        // hold values, and also the CustomerFacts HoldCount and HoldDuration set earlier.
        expectedDeviceFacts.ACDHoldDuration = 16;
        expectedDeviceFacts.CustomerHoldCount = 1;
        expectedDeviceFacts.CustomerHoldDuration = 16;
        expectedDeviceFacts.WorkTimerCount = 1;
        expectedDeviceFacts.WorkTimerDuration = 30;
        expectedDeviceFacts.CompleteTimeStamp = "20200213 125621";
        expectedDeviceFacts.HangupTimeStamp = "20200213 125621";
        expectedDeviceFacts.DateKey = 20200213;
        expectedDeviceFacts.TimeKey = 125517;
        // The leg check does not add its expected object to mCallBible; only the merged device
        // pass below does.
        AssertMock(actualDeviceFacts, expectedDeviceFacts, string.Format("{0} DeviceFact Legs", tc));
        AssertFacts<DeviceFacts>(actualDeviceFacts, expectedDeviceFacts, string.Format("{0} DeviceFact Legs", tc));

        actualDeviceFacts.Clear();
        actualDeviceFacts = null;
      }

      // Merged device facts are kept as a list rather than a keyed map, so 2301 is found by
      // searching DeviceID.
      var allMergedDeviceFacts = actualStats.MergedDeviceFacts;
      Assert.AreEqual(allMergedDeviceFacts.Count, 1, "MergedDevicesFacts.Count");
      Assert.IsNotNull(allMergedDeviceFacts.Find(item => item.DeviceID == "2301"));

      foreach (var dFact in allMergedDeviceFacts)
      {
        var actualDeviceFacts = dFact.ToDictionary();
        Assert.IsTrue(actualDeviceFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", tc, actualDeviceFacts.Count));

        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
        Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

        // The merged expectations are the same as the leg's, except that OtherPartyDN and
        // GlobalCallID are not set here.
        var expectedDeviceFacts = (dynamic) new ExpandoObject();
        expectedDeviceFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
        expectedDeviceFacts.InteractionKey = dFact.InteractionKey;
        expectedDeviceFacts.QueueInteractionKey = dFact.QueueInteractionKey;
        expectedDeviceFacts.NodeID = "2";
        expectedDeviceFacts.DeviceID = "2301";
        expectedDeviceFacts.ACDRingingTime = 7;
        expectedDeviceFacts.ACDCount = 1;
        expectedDeviceFacts.ACDDuration = 57;
        expectedDeviceFacts.ACDHoldCount = 1;
        expectedDeviceFacts.ACDHoldDuration = 16;
        expectedDeviceFacts.CustomerHoldCount = 1;
        expectedDeviceFacts.CustomerHoldDuration = 16;
        expectedDeviceFacts.WorkTimerCount = 1;
        expectedDeviceFacts.WorkTimerDuration = 30;
        expectedDeviceFacts.CompleteTimeStamp = "20200213 125621";
        expectedDeviceFacts.HangupTimeStamp = "20200213 125621";
        expectedDeviceFacts.DateKey = 20200213;
        expectedDeviceFacts.TimeKey = 125517;
        AssertMock(actualDeviceFacts, expectedDeviceFacts, string.Format("{0} Merged DeviceFact", tc));
        AssertFacts<DeviceFacts>(actualDeviceFacts, expectedDeviceFacts, string.Format("{0} Merged DeviceFact", tc));
        // Because the merged list is asserted to hold one item, "DeviceFacts" is added to
        // mCallBible only once.
        mCallBible.Facts.Add("DeviceFacts", expectedDeviceFacts);

        actualDeviceFacts.Clear();
        actualDeviceFacts = null;
      }
    }
  }
}
