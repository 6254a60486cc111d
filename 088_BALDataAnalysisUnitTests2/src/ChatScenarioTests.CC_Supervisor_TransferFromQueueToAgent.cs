using NUnit.Framework;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using System.Collections.Generic;
using System;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2
{
  public partial class ChatScenarioTests : MCCScenarioTestsBase 
  {
    /// <summary>
    /// Chat moved by a supervisor from queue 4001 to agent 1401: every record below must credit one
    /// answered chat to that agent through agent group 101.
    /// </summary>
    [Test]
    public void CC_Supervisor_TransferFromQueueToAgent()
    {
      // A fresh group id keeps this agent group from colliding with groups set up by other tests
      // in the same data source.
      var agGrp = Guid.NewGuid();
      this.yf.AddAgent(Global.YoursiteDS, 1401, true, true, "1");
      var tQ = this.yf.AddQueueToMedia(Global.YoursiteDS, this.mMediaservers["1"], "SampleChatQ", "4001");
      this.yf.AddAgentGroup(Global.YoursiteDS, agGrp, "101", "101");
      this.yf.AddAgentGroupToQueue(Global.YoursiteDS, agGrp, tQ, 1);
      // Load must run after all agents, queues and groups are added, or the lookups below will not
      // find them.
      this.statsMgr.Load();
      // Keys are the node id "001" prefixed to the extension or queue number, so agent 1401 on
      // node 1 becomes "0011401".
      this.mAgt1 = this.statsMgr.Agents["0011401"];
      this.mQueue1 = this.statsMgr.Queues["0014001"];

      // The method name picks the recorded input under the test folder, so renaming this test
      // breaks the data lookup.
      var thisMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
      var stats = GetStats( this.TestFolder, thisMethod );

      string id = string.Format( "CallScenarioCrediting.{0}", thisMethod );

      dynamic params_ = new ExpandoObject();

      // *Begin: Interaction Facts
      Dictionary<string, string> theseFields = stats.InteractionFacts.ToDictionary(true);

      // The field counts act as a guard: adding or removing a fact property fails here until the
      // expected values below are reviewed.
      Assert.IsTrue( theseFields.Count == 6,
        string.Format( "[{0}] Interaction Fact property count has changed [{1}]", id, theseFields.Count ) );

      var iFact = stats.InteractionFacts;
      params_.InteractionID = iFact.InteractionID;
      // Start 17:02:43 and end 17:04:04 give the chat a total life of 81 seconds.
      params_.StartTime = "20200324 170243";
      params_.EndTime = "20200324 170404";
      params_.DNIS = "4001";
      params_.ANI = "visitor@mail.example";
      params_.CallerID = "Visitor";

      AssertMock( theseFields, params_, string.Format( "{0} InteractionFacts", id ) );
      AssertFacts( theseFields, params_, "InteractionFacts", string.Format( "{0} InteractionFacts", id ) );
      // End: Interaction Facts

      // *Begin: Customer Facts
      var cFact = stats.CustomerFacts;
      theseFields = cFact.ToDictionary();

      Assert.IsTrue( theseFields.Count == 13,
        string.Format( "[{0}] Customer Fact property count has changed [{1}]", id, theseFields.Count ) );

      params_ = new ExpandoObject();
      params_.InteractionKey = cFact.InteractionKey;
      params_.CallerNumber = "visitor@mail.example";
      params_.IsInternal = false;
      params_.HoldCount = 0;
      params_.HoldDuration = 0;
      params_.OfferedTimeStamp = "20200324 170243";
      // Answered 17:03:41 minus offered 17:02:43 is the 58 seconds expected as TimeToAnswer in the
      // queue fact.
      params_.AnsweredTimeStamp = "20200324 170341";
      params_.CompletedTimeStamp = "20200324 170404";
      // DateKey and TimeKey are the offered timestamp split into yyyyMMdd and HHmmss integers.
      params_.DateKey = 20200324;
      params_.TimeKey = 170243;

      AssertMock( theseFields, params_, string.Format( "{0} CustomerFact", id ) );
      AssertFacts( theseFields, params_, "CustomerFacts", string.Format( "{0} CustomerFact", id ) );
      // *End: Customer Facts

      // * Begin: QueueFacts
      var qFactsAll = stats.QueueFacts;
      // Exactly one queue and one device entry are expected, because the chat never reached a
      // second queue or agent.
      Assert.AreEqual( qFactsAll.Count, 1, string.Format( "{0} AllQueueFacts.Count Expected 1 Was {1}", id, qFactsAll.Count ) );
      Assert.IsTrue( qFactsAll.ContainsKey( "4001" ), string.Format( "{0} AllQueueFacts Expected key 4001 not found.", id ) );
      Assert.AreEqual( qFactsAll[ "4001" ].Values.Count, 1, string.Format( "{0} AllQueueFacts[4001].Values.Count Expected 1 was {1}", id, qFactsAll[ "4001" ].Values.Count ) );
      foreach (var _ in qFactsAll)
      {
        foreach (var qFactDevice in _.Value)
        {
          QueueFacts qFact = qFactDevice.Value;
          theseFields = qFact.ToDictionary();

          Assert.IsTrue( theseFields.Count == 36,
          string.Format( "{0} QueueFacts property count has changed to {1}", id, theseFields.Count ) );

          Assert.IsTrue( qFact.QueueInteractionKey != Guid.Empty, string.Format( "{0} qFact.QueueInteractionKey != Guid.Empty", id ) );
          Assert.IsTrue( qFact.InteractionKey != Guid.Empty, string.Format( "{0} qFact.InteractionKey != Guid.Empty", id ) );

          params_ = new ExpandoObject();
          // Keys generated at run time are copied from the facts themselves, so only their
          // non-empty check is a real assertion.
          params_.InteractionKey = iFact.InteractionID;  // Guid.Empty can't be used. This value must be overwritten in the consolidates class for subsequent interval by cascading.
          params_.QueueInteractionKey = qFact.QueueInteractionKey;  // Look up above this key should be registered. This value must be overwritten in the consolidates class for subsequent interval by cascading.
          params_.QueueID = qFact.QueueID;
          params_.NodeID = qFact.NodeID;
          params_.DateKey = 20200324;
          // This overrides the QueueID copied two lines above, so a wrong queue id in the fact
          // fails the comparison.
          params_.QueueID = "4001";

          // Contact Counting in Out*
          params_.AnswerCount = 1;
          // 58 seconds matches the customer fact's offered-to-answered gap, so queue and customer
          // timing must agree.
          params_.TimeToAnswer = 58;
          params_.TimeKey = 170243;

          // *Tell Timestamps
          params_.OfferedToAgentGroup1TimeStamp = "20200324 170334";

          // Tell Group Info
          params_.AgentGroup1 = "101";
          // The answering group must equal AgentGroup1, since the chat was offered only to group
          // 101.
          params_.AnsweringAgentGroup = "101";

          // *Begin: Assertions
          AssertMock( theseFields, params_, id );
          AssertFacts( theseFields, params_, "QueueFacts", string.Format( "{0} {1}", id, qFact.QueueID ) );
          // * End: Assertion
        }
      }
      // * End: QueueFacts

      // *Begin: DeviceFacts
      var dFactsAll = stats.DeviceFacts;
      // * Assert the dFact is readable and has the same values as the instance in AllDevicesFacts
      Assert.AreEqual( dFactsAll.Count, 1, string.Format( "{0} AllDevicesFacts.Count Expected 1 was {1} ", id, dFactsAll.Count ) );
      Assert.IsTrue( dFactsAll.ContainsKey( "1401" ), string.Format( "{0} AllDevicesFacts.ContainsKey(1401) does not exists ", id ) );
      Assert.AreEqual( dFactsAll[ "1401" ].Values.Count, 1, string.Format( "{0} AllDevicesFacts[1401].Values.Count expected 1 was {1}", id, dFactsAll[ "1401" ].Values.Count ) );
      foreach (var _ in dFactsAll)
      {
        foreach (var dFactDevice in _.Value)
        {
          DeviceFacts dFact = dFactDevice.Value;
          // Clearing here empties the dictionary still held from the last queue fact before it is
          // replaced.
          theseFields.Clear();
          theseFields = dFact.ToDictionary();

          Assert.IsTrue( theseFields.Count == 67,
            string.Format( "[{0}] Device Fact property count has changed [{1}]", id, theseFields.Count ) );

          Assert.IsTrue( dFact.DeviceInteractionKey != Guid.Empty, string.Format( "{0} dFact.DeviceInteractionKey != Guid.Empty", id ) );
          Assert.IsTrue( dFact.InteractionKey != Guid.Empty, string.Format( "{0} dFact.InteractionKey != Guid.Empty", id ) );
          Assert.IsTrue( dFact.QueueInteractionKey != Guid.Empty, string.Format( "{0} dFact.QueueInteractionKey != Guid.Empty", id ) );

          params_ = new ExpandoObject();
          params_.DeviceInteractionKey = dFact.DeviceInteractionKey;  // Guid.Empty can't be used. This value must be overwritten in the consolidates class for subsequent interval by cascading.
          params_.QueueInteractionKey = dFact.QueueInteractionKey;  // Look up above this key should be registered.
          params_.InteractionKey = dFact.InteractionKey;
          params_.NodeID = "1";
          // A fixed GlobalCallID only passes if the recorded input always produces this same id.
          params_.GlobalCallID = "a596deba-64f0-4eb1-a3fd-577e602c0c0d"; // Internally generated.
          params_.DateKey = 20200324;

          // Take note that Agt1 dFact has uses the Extension as the DeviceID but the GlobalCallID which is also the
          // InteractionID

          params_.DeviceID = "1401"; // This is the extension of the agent above.
          // One ACD contact picked by the agent; a transfer that left the chat unpicked would show
          // Picked as 0.
          params_.ACDCount = 1;
          params_.Picked = 1;
          // Ringing 7 seconds from offer to agent group at 17:03:34 lines up with the 17:03:41
          // answer.
          params_.ACDRingingTime = 7;
          // 23 seconds runs from the 17:03:41 answer to the 17:04:04 completion.
          params_.ACDDuration = 23;
          // The device TimeKey is when the chat reached the agent, 17:03:34, not when the
          // interaction started.
          params_.TimeKey = 170334;

          // * Copied from the Inactive Call stats.
          params_.CompleteTimeStamp = "20200324 170404";
          // The other party is the queue number, since the chat came to the agent from queue 4001.
          params_.OtherPartyDN = "4001";

          // *Begin: Assertions
          AssertMock( theseFields, params_, string.Format( "{0} {1}", id, dFact.DeviceID ) );
          // A null fact name is passed here, while the merged loop below passes "DeviceFacts".
          AssertFacts( theseFields, params_, null, string.Format( "{0} {1}", id, dFact.DeviceID ) );
        }
      }

      // * Begin AgtFacts
      foreach (var dFact in stats.MergedDeviceFacts)
      {
        // Clearing and nulling drop the previous per-device dictionary before the merged fact
        // builds its own.
        theseFields.Clear();
        theseFields = null;
        theseFields = dFact.ToDictionary();

        Assert.IsTrue( theseFields.Count == 67,
          string.Format( "[{0}] Device Fact property count has changed [{1}]", id, theseFields.Count ) );

        Assert.IsTrue( dFact.DeviceInteractionKey != Guid.Empty, string.Format( "{0} dFact.DeviceInteractionKey != Guid.Empty", id ) );
        Assert.IsTrue( dFact.InteractionKey != Guid.Empty, string.Format( "{0} dFact.InteractionKey != Guid.Empty", id ) );
        Assert.IsTrue( dFact.QueueInteractionKey != Guid.Empty, string.Format( "{0} dFact.QueueInteractionKey != Guid.Empty", id ) );

        params_ = new ExpandoObject();
        params_.DeviceInteractionKey = dFact.DeviceInteractionKey;  // Guid.Empty can't be used. This value must be overwritten in the consolidates class for subsequent interval by cascading.
        params_.QueueInteractionKey = dFact.QueueInteractionKey;  // Look up above this key should be registered.
        params_.InteractionKey = dFact.InteractionKey;
        params_.NodeID = "1";
        params_.DateKey = 20200324;

        // Take note that Agt1 dFact has uses the Extension as the DeviceID but the GlobalCallID which is also the
        // InteractionID

        params_.DeviceID = "1401"; // This is the extension of the agent above. Copied.
        // Merged device facts must carry the same counts and durations as the single per-device
        // fact, since only one device took part.
        params_.ACDCount = 1;
        params_.Picked = 1;
        params_.ACDRingingTime = 7;
        params_.ACDDuration = 23;
        params_.TimeKey = 170334;

        // * Copied from the Inactive Call stats.
        params_.CompleteTimeStamp = "20200324 170404";

        // *Begin: Assertions
        AssertMock( theseFields, params_, string.Format( "{0} {1}", id, dFact.DeviceID ) );
        // OtherPartyDN and GlobalCallID are left out of the expected values here, unlike the
        // per-device check above.
        AssertFacts( theseFields, params_, "DeviceFacts", string.Format( "{0} {1}", id, dFact.DeviceID ) );
      }
    }
  }
}
