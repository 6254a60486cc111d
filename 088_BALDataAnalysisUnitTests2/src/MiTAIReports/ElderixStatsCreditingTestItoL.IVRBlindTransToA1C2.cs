/*
 * Checks how the stats engine credits one call that arrives from an external caller, is handled at
 * 1312 and is blind transferred to agent extension 2301, which holds it until the end. The test
 * registers 2301 and port 1312, loads statsMgr, then fetches the stats built for this test's name.
 * It walks each fact family in turn: interaction, customer, queue, per-leg device, classification
 * and merged device. For each fact it turns the fact into a property dictionary and compares it
 * with an ExpandoObject of expected values through AssertMock and AssertFacts. Most expectation
 * objects are also stored in mCallBible.Facts under fixed keys, and the shared locals o and
 * toMatch are reset before each fact.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

using NUnit.Framework;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using Devices = jaltaRen.BAL.DataAnalysis.Devices;


namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{

  internal partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
  {

    /// <summary>
    /// NUnit runs this method as a test case; the scenario block below it is reference material,
    /// and the assertions that follow are what decide whether the test passes.
    /// </summary>
    [Test]
    /*
      Scenario:
        The agent on 2301 is sitting in a queue.
        A Customer calls in.  Call is answered.
        The agent blind transfers the call
        to another agent on 1312.  The query is
        not answered, and the call drops.

      Report Mock up
      SrcDevice   DestDevice  StartTime           CallerDN   ConnectedDN
      ---------   ----------  ---------           ---------  -----------
      1312/Queue      2301    02/01/20 11:57:38   6135555054 2301

      RTA
      Event Seq   Date        Time      EventDesc  
      ---------   ----------  --------- -------------------------- 
      1           02/01/2020  11:57:38  Ringing Acd (Call Offered to Queue/Skill)
      2           02/01/2020  11:57:40  Ringing Acd 1 (Agent Alerted)
      3           02/01/2020  11:57:41   Ringing Int vdn 1 (Call is in ringing state to Agent)
      4           02/01/2020  11:57:44  Connect Ext (Call Answered by Agent)
      5           02/01/2020  11:57:45  Redirect Int vdn Ext 3371 (Agent blind transfers call to agent (3371 really))
      6           02/01/2020  11:57:49  Connect Init (is for newly screened at 1312 call)
      7           02/01/2020  11:59:21  ConnectionCleared Dest Init (Call Drops)

      Notes:
        -No postscreen
      
      Example Report based on Call Records:
              
        --------------------------------------------------------------------------------------
        Interaction Detail Report
        Tuesday, March 3, 2020
        9:39:08 AM
        --------------------------------------------------------------------------------------
        Global CallID Start Time    Src. Device      Dest. Device  CallerDN    ConnDN
        3B45F56E    35738           1312/Queue       2301          6135555054  2301
        Original Device: 1312

        Device Call Details:
          Name   Node  NODEI     Device Class       Ring    ACD      Non-ACD    Ext.   Out
                                                    Time  Count (sec)   Duration (sec) Xfer
        1312    1     3B45F56E  Q V                 2        1(3)       0           0   1
        2301    1     3B45F56F  Ext V               3        0           2(2)       0   0
        Device Actions:
          Name    Time    Action
        1312    115741      Acd
        1312    115738      Ringing_Acd  
        1312    115741      Connect_Ext
        2301    115738      Ringing_Int  
        2301    115741      Connect_Init
        2301    115738      Ringing_Ext  
        2301    115739      Connect_Acd  
        2301    115740      Connect_Ext  

      Expectations/Reality:
        -Not a ton new.
        -Elderix has 2 extensions (Xfer Out) on for this, that's it.

      Expectations/Reality (facts):
      
        MergedDeviceFacts has 2 devices (1312, 2301)
        Device 1312/Queue is Passive, WasTransferOut, and WasXfer
        Device 1312/Queue has 2 Legs! (Legs, but passive?)

      Expectations/Reality (AgentActivities)
        -1 AgentActivity for 1312/Queue
        -1 AgentActivity for 2301

      Expectations/Reality (QueueFacts)
        -0

    */
    public void IVRBlindTransToA1C2()
    {
      // Extension 2301 is registered as an Agent in group 2, matching the group passed to AddAgent
      // on the next line, and 1312 is added as a messaging port on media server "1" before the
      // stats are loaded.
      yf.AddExtn(ds: Devices.Global.YoursiteDS, strGrp: "2", strExtn: "2301", dtp: ExtensionTypes.Agent);
      yf.AddAgent(ds: Devices.Global.YoursiteDS, extnID: 2301, read: true, write: true, pgrp: "2");
      yf.AddMessagingPort(ds: Devices.Global.YoursiteDS, pKeyMserver: mMediaservers["1"].PKey, strPort: "1312");
      // Load runs only after the three setup calls, so the devices it loads can include the
      // extension, agent and port added just above.
      statsMgr.Load();

      dynamic o = new ExpandoObject();
      System.Collections.Generic.Dictionary<string, string> toMatch;
      // The current method's name, read through reflection, picks the stats in GetStats and
      // prefixes every failure message, so renaming the method changes which stats are fetched.
      string testnm = MethodBase.GetCurrentMethod().Name;

      var stats = GetStats(testnm);
      Assert.IsNotNull(stats, "Stats is NULL");
      Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
      
      var s = $"CallScenarioCrediting.{testnm}";

      //Interaction Facts
      {
        var iFact = stats.InteractionFacts;
        // Comparing property counts means that adding a property to the fact type fails this check
        // until the expected count and expectations here are updated.
        toMatch = iFact.ToDictionary(true);
        Assert.IsTrue(toMatch.Count == 6, $"[{s}] Interaction Fact property count has changed [{toMatch.Count}]");

        // A fresh ExpandoObject is created for every fact so that no expected property from an
        // earlier fact is carried into this comparison.
        o = new ExpandoObject();
        o.InteractionID = iFact.InteractionID;
        o.ANI = "6135555054";
        o.DNIS = "1330";
        // Times use "yyyyMMdd HHmmss"; the call spans 115738 to 115921 on 20200302, and the same
        // pair reappears as the customer offered and completed stamps.
        o.StartTime = "20200302 115738";
        o.EndTime = "20200302 115921";
        o.CallerID = "K.External";
        this.AssertMock(toMatch, o, $"{s} InteractionFact");
  
        mCallBible.Facts.Add("InteractionFacts", o);
        this.AssertFacts(toMatch, o, $"{s} InteractionFact");

        iFact = null;
        toMatch.Clear();
        toMatch = null;
      }

      //CustomerFacts
      {
        var cFact = stats.CustomerFacts;
        toMatch = cFact.ToDictionary();
        // InteractionKey is copied from the fact into the expectation, so the comparison cannot
        // catch an empty key; this separate check does.
        Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
        Assert.IsTrue(toMatch.Count == 13, $"[{s}] CustomerFact Fact property count has changed [{toMatch.Count}]");

        o = new ExpandoObject();
        o.InteractionKey = cFact.InteractionKey;
        o.CallerNumber = "6135555054";
        o.OtherPartyDN = "2301";
        o.IsInternal = false;
        o.GlobalCallID = "3B45F580D65B00B69646";
        o.OfferedTimeStamp = "20200302 115738";
        // Answered at 115749 and completed at 115921 gives 92 seconds, the same figure expected
        // later as 2301's NonACDDuration.
        o.AnsweredTimeStamp = "20200302 115749";
        o.CompletedTimeStamp = "20200302 115921";
        // DateKey and TimeKey repeat the date and time parts of OfferedTimeStamp as integers:
        // 20200302 and 115738.
        o.DateKey = 20200302;
        o.TimeKey = 115738;
        this.AssertMock(toMatch, o, $"{s} CustomerFact");

        this.AssertFacts(toMatch, o, $"{s} CustomerFact");
        mCallBible.Facts.Add("CustomerFacts", o);

        cFact = null;
        toMatch.Clear();
        toMatch = null;
      }

      //QueueFacts
      Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");

      //DeviceFacts
      var allDevices = stats.DeviceFacts;
      // With exactly two entries and both keys present, the switch below covers every device, so
      // its default branch is never reached.
      Assert.AreEqual(allDevices.Count, 2, "AllDevicesFacts.Count");
      Assert.IsTrue(allDevices.ContainsKey("1312"), "AllDevicesFacts.ContainsKey(1312)");
      // Device 1312 is expected to carry two leg facts and 2301 one; the switch reads 1312's legs
      // by position.
      Assert.AreEqual(allDevices["1312"].Values.Count, 2, "AllDevicesFacts[1312].Values.Count");
      Assert.IsTrue(allDevices.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
      Assert.AreEqual(allDevices["2301"].Values.Count, 1, "AllDevicesFacts[2301].Values.Count");
      
      foreach (var kvp in allDevices)
      {
        switch (kvp.Key)
        {
          case "1312":
            //Initial
            var dFact = kvp.Value.Values.ElementAt<DeviceFacts>(0);
            // The first leg of 1312 holds the non-ACD ringing and talk figures, and the second
            // holds the transfer-out figures.
            toMatch = dFact.ToDictionary();
            Assert.IsTrue(toMatch.Count == 67, $"[{s}] Device Fact property count has changed [{toMatch.Count}]");
            Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
            Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
            // QueueInteractionKey must be empty, which agrees with the zero QueueFacts asserted
            // above: no queue fact exists for a key to point to.
            Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

            o = new ExpandoObject();
            o.DeviceInteractionKey = dFact.DeviceInteractionKey;
            o.InteractionKey = dFact.InteractionKey;
            o.QueueInteractionKey = dFact.QueueInteractionKey;
            o.OtherPartyDN = "6135555054";
            o.GlobalCallID = "3B45F580D65B00B695EF";
            o.NodeID = "1";
            o.DeviceID = "1312";
            o.NonACDRingingTime = 2;
            o.NonACDCount = 1;
            // The numbers agree: TimeKey 115738 plus 2 seconds of ringing gives 115740, and hangup
            // at 115744 leaves 4 seconds of duration.
            o.NonACDDuration = 4;
            o.HangupTimeStamp = "20200302 115744";
            o.CompleteTimeStamp = "20200302 115744";
            o.DateKey = 20200302;
            o.TimeKey = 115738;
            AssertMock(toMatch, o, $"{s} DeviceFact Legs");
            AssertFacts(toMatch, o, $"{s} DeviceFact Legs");

            toMatch.Clear();
            toMatch = null;

            //Second One
            dFact = kvp.Value.Values.ElementAt<DeviceFacts>(1);
            // ElementAt(1) relies on Values enumerating the legs in this order; if the order
            // changed, the first-leg and second-leg expectations would swap and both comparisons
            // would fail.
            toMatch = dFact.ToDictionary();
            Assert.IsTrue(toMatch.Count == 67, $"[{s}] Device Fact property count has changed [{toMatch.Count}]");
            Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
            Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

            o = new ExpandoObject();
            o.DeviceInteractionKey = dFact.DeviceInteractionKey;
            o.InteractionKey = dFact.InteractionKey;
            o.QueueInteractionKey = dFact.QueueInteractionKey;
            o.OtherPartyDN = "2301";
            o.GlobalCallID = "3B45F580D65B00B69641";
            o.NodeID = "1";
            o.DeviceID = "1312";
            // This leg records one transfer out to 2301 with a transferred result, starting at
            // TimeKey 115743 and ending at the same 115744 hangup as the first leg.
            o.TransferOutCount = 1;
            o.TransferOutToDevice = "2301";
            o.TransferOutResultIsTransferred = 1;
            o.HangupTimeStamp = "20200302 115744";
            o.CompleteTimeStamp = "20200302 115744";
            o.DateKey = 20200302;
            o.TimeKey = 115743;
            AssertMock(toMatch, o, $"{s} DeviceFact Legs");
            AssertFacts(toMatch, o, $"{s} DeviceFact Legs");

            toMatch.Clear();
            toMatch = null;
            break;

          case "2301":
            // dFact is reused from the 1312 case, which is allowed because switch sections share
            // one scope; it is assigned here before any use.
            dFact = kvp.Value.Values.ElementAt<DeviceFacts>(0);
            toMatch = dFact.ToDictionary();
            Assert.IsTrue(toMatch.Count == 67, $"[{s}] Device Fact property count has changed [{toMatch.Count}]");
            Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
            Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

            o = new ExpandoObject();
            o.DeviceInteractionKey = dFact.DeviceInteractionKey;
            o.InteractionKey = dFact.InteractionKey;
            o.QueueInteractionKey = dFact.QueueInteractionKey;
            o.OtherPartyDN = "6135555054";
            o.GlobalCallID = "3B45F580D65B00B69646";
            o.NodeID = "2";
            o.DeviceID = "2301";
            // Starting at 115743 with 6 seconds of ringing gives an answer at 115749, and hangup
            // at 115921 leaves the 92 seconds of NonACDDuration.
            o.NonACDRingingTime = 6;
            o.NonACDCount = 1;
            o.NonACDDuration = 92;
            // The transfer-in side mirrors 1312's transfer out: one transfer from 1312, marked
            // complete.
            o.TransferInCount = 1;
            o.TransferInFromDevice = "1312";
            o.TransferInWasComplete = 1;
            o.HangupTimeStamp = "20200302 115921";
            o.CompleteTimeStamp = "20200302 115921";
            o.DateKey = 20200302;
            o.TimeKey = 115743;
            AssertMock(toMatch, o, $"{s} DeviceFact Legs");
            AssertFacts(toMatch, o, $"{s} DeviceFact Legs");

            toMatch.Clear();
            toMatch = null;
            break;

          // No other device key can reach this point once the count and key checks above pass.
          default:
            //noop
            break;

        }
      }

      //Classifications
      var allClassifications = stats.ClassificationFacts;
      // Two classification facts are expected, and both are read by position, so their order in
      // ClassificationFacts matters.
      Assert.AreEqual(allClassifications.Count, 2, $"{s} AllClassificationFacts.Count Expected 2 was {allClassifications.Count} ");

      //ClassificationFacts
      {
        // The first classification is account code 11, entered on 2301 at node 2; its entered
        // stamp 115855 is one second after its TimeKey 115854.
        var clssFact = allClassifications.ElementAt(0);
        Assert.IsTrue(clssFact.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
        Assert.IsTrue(clssFact.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
        toMatch = clssFact.ToDictionary();
        Assert.IsTrue(toMatch.Count == 11, $"[{s}] ClassificationFacts property count has changed [{toMatch.Count}]");

        o = new ExpandoObject();
        o.InteractionKey = clssFact.InteractionKey;
        o.ClassificationID = clssFact.ClassificationID;
        o.AccountCode = "11";
        o.DeviceID = "2301";
        o.DeviceNodeID = "2";
        o.CodeEnteredTimeStamp = "20200302 115855";
        o.DateKey = 20200302;
        o.TimeKey = 115854;
        o.GlobalCallID = "3B45F580D65B00B69646";
        this.AssertMock(toMatch, o, $"{s} ClassificationFact");

        this.AssertFacts(toMatch, o, $"{s} ClassificationFact");
        mCallBible.Facts.Add("ClassificationFacts1", o);

        toMatch.Clear();
        toMatch = null;
      }
      {
        // The second classification is account code 12, entered on 2301 at 115908 with TimeKey
        // 115907; it is stored under its own key so that it does not clash with the first one.
        var clssFact = allClassifications.ElementAt(1);
        Assert.IsTrue(clssFact.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
        Assert.IsTrue(clssFact.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
        toMatch = clssFact.ToDictionary();
        Assert.IsTrue(toMatch.Count == 11, $"[{s}] ClassificationFacts property count has changed [{toMatch.Count}]");

        o = new ExpandoObject();
        o.InteractionKey = clssFact.InteractionKey;
        o.ClassificationID = clssFact.ClassificationID;
        o.AccountCode = "12";
        o.DeviceID = "2301";
        o.DeviceNodeID = "2";
        o.CodeEnteredTimeStamp = "20200302 115908";
        o.DateKey = 20200302;
        o.TimeKey = 115907;
        o.GlobalCallID = "3B45F580D65B00B69646";
        this.AssertMock(toMatch, o, $"{s} ClassificationFact");

        this.AssertFacts(toMatch, o, $"{s} ClassificationFact");
        mCallBible.Facts.Add("ClassificationFacts2", o);

        toMatch.Clear();
        toMatch = null;

      }

      //The merged devices
      var allMergedDevices = stats.MergedDeviceFacts;
      // The merged view folds the two legs of 1312 into one fact, so each device appears once and
      // the count falls to two.
      Assert.AreEqual(allMergedDevices.Count, 2, "MergedDevicesFacts.Count");
      Assert.IsNotNull(allMergedDevices.Find(item => {return item.DeviceID == "1312"; }));
      Assert.IsNotNull(allMergedDevices.Find(item => { return item.DeviceID == "2301"; }));
      // Merged facts are matched by DeviceID rather than by position, so their order in the list
      // does not matter here.
      foreach(var dFact in allMergedDevices)
      {
        switch(dFact.DeviceID)
        {
          case "1312":
            toMatch = dFact.ToDictionary();
            Assert.IsTrue(toMatch.Count == 67, $"[{s}] Device Fact property count has changed [{toMatch.Count}]");
            Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
            Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

            o = new ExpandoObject();
            o.DeviceInteractionKey = dFact.DeviceInteractionKey;
            o.InteractionKey = dFact.InteractionKey;
            o.QueueInteractionKey = dFact.QueueInteractionKey;
            o.NodeID = "1";
            o.DeviceID = "1312";
            // The merged 1312 fact joins the first leg's non-ACD values with the second leg's
            // transfer-out values, and it keeps the earlier TimeKey 115738.
            o.NonACDRingingTime = 2;
            o.NonACDCount = 1;
            o.NonACDDuration = 4;
            o.TransferOutCount = 1;
            o.TransferOutToDevice = "2301";
            o.TransferOutResultIsTransferred = 1;
            o.HangupTimeStamp = "20200302 115744";
            o.CompleteTimeStamp = "20200302 115744";
            o.DateKey = 20200302;
            o.TimeKey = 115738;
            AssertMock(toMatch, o, $"{s} Merged DeviceFact");
            AssertFacts(toMatch, o, $"{s} Merged DeviceFact");
            // Only the merged device expectations are stored in mCallBible.Facts; the per-leg
            // expectations above are asserted but never stored.
            mCallBible.Facts.Add("DeviceFacts1", o);

            toMatch.Clear();
            toMatch = null;
            break;

          case "2301":
            toMatch = dFact.ToDictionary();
            Assert.IsTrue(toMatch.Count == 67, $"[{s}] Device Fact property count has changed [{toMatch.Count}]");
            Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
            Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

            o = new ExpandoObject();
            o.DeviceInteractionKey = dFact.DeviceInteractionKey;
            o.InteractionKey = dFact.InteractionKey;
            o.QueueInteractionKey = dFact.QueueInteractionKey;
            // The merged 2301 fact expects the same values as its single leg, without OtherPartyDN
            // and GlobalCallID, because there was nothing to merge.
            o.NodeID = "2";
            o.DeviceID = "2301";
            o.NonACDRingingTime = 6;
            o.NonACDCount = 1;
            o.NonACDDuration = 92;
            o.TransferInCount = 1;
            o.TransferInFromDevice = "1312";
            o.TransferInWasComplete = 1;
            o.HangupTimeStamp = "20200302 115921";
            o.CompleteTimeStamp = "20200302 115921";
            o.DateKey = 20200302;
            o.TimeKey = 115743;
            AssertMock(toMatch, o, $"{s} Merged DeviceFact");
            AssertFacts(toMatch, o, $"{s} Merged DeviceFact");
            mCallBible.Facts.Add("DeviceFacts2", o);

            toMatch.Clear();
            toMatch = null;
            break;



        }
      }
    }


  }

}
