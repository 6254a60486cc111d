/*
 * Checks the statistics built for one recorded call scenario: a call to 2601 is held, 2602 gets a
 * supervised transfer that it abandons, and the caller returns to 2601. Two agents are added and
 * statsMgr is loaded, then the stats are fetched by this test's own method name. Each fact object
 * is turned into a property dictionary and compared with an ExpandoObject of expected values
 * through AssertMock and then AssertFacts. The interaction, customer and merged device
 * expectations are then stored in mCallBible.Facts under fixed keys. Property-count asserts fail
 * as soon as a fact type gains or loses a property, even if every checked value still matches.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;
namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{

  [TestFixture]
  partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
  {
    [Test]
    public void NonACDA1_SupervisedXferA2ReturnCaller()
    {
      // Declared but never read. Each section below builds its expected values in outFacts or
      // outFacts1/outFacts2 instead.
      dynamic jsonExMT2PIn = new ExpandoObject();
      // Both agents are registered with the same trailing "2" argument before statsMgr.Load()
      // runs. That value matches the NodeID expected on every device fact below.
      yf.AddAgent(YoursiteDS, 2601, true, true, "2");
      yf.AddAgent(YoursiteDS, 2602, true, true, "2");
      statsMgr.Load();
      Dictionary<string, string> propsOut;

      // The test's own method name is the key passed to GetStats, so renaming this method changes
      // which stats are fetched.
      string mtaName = MethodBase.GetCurrentMethod().Name;
      var stats = GetStats(mtaName);
      Assert.IsNotNull(stats, $"Stats is NULL");
      Assert.IsNotNull(stats.DeviceMgr, $"DeviceMgr is NULL");

      // Prefix added to every failure message so a failing assert names this scenario.
      string spLogic = $"CallScenarioCrediting.{mtaName}";
      var fact = stats.InteractionFacts;
      // Only the interaction fact is converted with the true argument. The other fact types use
      // the parameterless ToDictionary, and the count of 6 applies to this call's output.
      propsOut = fact.ToDictionary(true);
      Assert.IsTrue(propsOut.Count == 6, $"[{spLogic}] Interaction Fact property count has changed [{propsOut.Count}]");
      dynamic outFacts = new ExpandoObject();
      // InteractionID is copied from the actual fact, so it always matches. Only its presence is
      // checked, not its value.
      outFacts.InteractionID = fact.InteractionID;
      outFacts.ANI = "6135555001";
      outFacts.DNIS = "2601";
      outFacts.StartTime = "20200422 150507";
      outFacts.EndTime = "20200422 150628";
      outFacts.CallerID = "Rogers";
      // Every expected property is checked by AssertMock and then again by AssertFacts against the
      // same dictionary and label.
      AssertMock(propsOut, outFacts, $"{spLogic} InteractionFact");
      AssertFacts(propsOut, outFacts, $"{spLogic} InteractionFact");
      mCallBible.Facts.Add("InteractionFacts", outFacts);
      // The local references are dropped and the dictionary is emptied once its asserts are done.
      // The next section then starts from a fresh ToDictionary result.
      fact = null;
      propsOut.Clear();
      propsOut = null;

      var cFact = stats.CustomerFacts;
      propsOut = cFact.ToDictionary();
      // The customer fact must carry a real key. It is copied into the expected values below, so
      // its value is not compared, only its presence.
      Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
      Assert.IsTrue(propsOut.Count == 13, $"[{spLogic}] CustomerFact Fact property count has changed [{propsOut.Count}]");
      outFacts = new ExpandoObject();
      outFacts.InteractionKey = cFact.InteractionKey;
      outFacts.CallerNumber = "6135555001";
      outFacts.IsInternal = false;
      // One hold of 23 seconds, from 15:05:48 to 15:05:11 past the minute, i.e. 15:05:48 to
      // 15:06:11. The device facts for 2601 expect the same hold count and duration.
      outFacts.HoldCount = 1;
      outFacts.HoldDuration = 23;
      outFacts.OtherPartyDN = "2601";
      outFacts.GlobalCallID = "3B45F580D65B003643B6";
      outFacts.OfferedTimeStamp = "20200422 150507";
      // Answered 9 seconds after the 15:05:07 offer. The same 9 appears below as NonACDRingingTime
      // on 2601.
      outFacts.AnsweredTimeStamp = "20200422 150516";
      outFacts.CompletedTimeStamp = "20200422 150628";
      // DateKey and TimeKey are the offered timestamp split into integers. 15:05:07 gives TimeKey
      // 150507.
      outFacts.DateKey = 20200422;
      outFacts.TimeKey = 150507;
      AssertMock(propsOut, outFacts, $"{spLogic} CustomerFact");
      AssertFacts(propsOut, outFacts, $"{spLogic} CustomerFact");
      mCallBible.Facts.Add("CustomerFacts", outFacts);
      cFact = null;
      propsOut.Clear();
      propsOut = null;

      // No queue facts are expected. Accordingly, every device fact below asserts
      // QueueInteractionKey is Guid.Empty.
      Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");

      var allDeviceFacts = stats.DeviceFacts;
      // Together with the ContainsKey checks, the count of 2 means exactly devices 2601 and 2602
      // are present. So the two if blocks in the loop cover every entry.
      Assert.AreEqual(allDeviceFacts.Count, 2, "AllDevicesFacts.Count");
      Assert.IsTrue(allDeviceFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
      // 2601 has two legs, the original call and the transfer consultation, while 2602 has one.
      Assert.AreEqual(allDeviceFacts["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");
      Assert.IsTrue(allDeviceFacts.ContainsKey("2602"), "AllDevicesFacts.ContainsKey(2602)");
      Assert.AreEqual(allDeviceFacts["2602"].Values.Count, 1, "AllDevicesFacts[2602].Values.Count");
      foreach (var device in allDeviceFacts)
      {
        if (device.Key == "2601")
        {
          // Legs are read by position, so the order of Values decides which leg gets which
          // expectations.
          var dFact = device.Value.Values.ElementAt(0);
          propsOut = dFact.ToDictionary();
          Assert.IsTrue(propsOut.Count == 67, $"[{spLogic}] Device Fact property count has changed [{propsOut.Count}]");
          Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
          Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
          Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
          outFacts = new ExpandoObject();
          outFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
          outFacts.InteractionKey = dFact.InteractionKey;
          outFacts.QueueInteractionKey = dFact.QueueInteractionKey;
          outFacts.OtherPartyDN = "6135555001";
          outFacts.GlobalCallID = "3B45F580D65B003643B6";
          outFacts.NodeID = "2";
          outFacts.DeviceID = "2601";
          // Ringing of 9 seconds spans 15:05:07 to 15:05:16. The duration of 72 spans answer at
          // 15:05:16 to completion at 15:06:28.
          outFacts.NonACDRingingTime = 9;
          outFacts.NonACDCount = 1;
          outFacts.NonACDDuration = 72;
          outFacts.NonACDHoldCount = 1;
          outFacts.NonACDHoldDuration = 23;
          outFacts.CustomerHoldCount = 1;
          outFacts.CustomerHoldDuration = 23;
          outFacts.HangupTimeStamp = "20200422 150628";
          outFacts.CompleteTimeStamp = "20200422 150628";
          outFacts.DateKey = 20200422;
          outFacts.TimeKey = 150507;
          AssertMock(propsOut, outFacts, $"{spLogic} DeviceFacts {device.Key} Leg {0}");
          AssertFacts(propsOut, outFacts, $"{spLogic} DeviceFacts {device.Key} Leg {0}");
          propsOut.Clear();
          propsOut = null;

          // Second leg of 2601: the consultation call to 2602, with its own GlobalCallID. Its
          // TimeKey of 150548 marks that leg's start.
          dFact = device.Value.Values.ElementAt(1);
          propsOut = dFact.ToDictionary();
          Assert.IsTrue(propsOut.Count == 67, $"[{spLogic}] Device Fact property count has changed [{propsOut.Count}]");
          Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
          Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
          Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
          outFacts = new ExpandoObject();
          outFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
          outFacts.InteractionKey = dFact.InteractionKey;
          outFacts.QueueInteractionKey = dFact.QueueInteractionKey;
          outFacts.OtherPartyDN = "2602";
          outFacts.GlobalCallID = "E65DAB6BB9020CC50581";
          outFacts.NodeID = "2";
          outFacts.DeviceID = "2601";
          // The outgoing transfer is counted on this leg, not on the original call leg.
          outFacts.TransferOutCount = 1;
          outFacts.DateKey = 20200422;
          outFacts.TimeKey = 150548;
          outFacts.CompleteTimeStamp = "20200422 150611";
          AssertMock(propsOut, outFacts, $"{spLogic} DeviceFacts {device.Key} Leg {1}");
          AssertFacts(propsOut, outFacts, $"{spLogic} DeviceFacts {device.Key} Leg {1}");
          propsOut.Clear();
          propsOut = null;
        }

        if (device.Key == "2602")
        {
          // The single leg of 2602 receives the transfer from 2601. TransferInFromDevice is an
          // integer here, unlike the string DeviceID values.
          var dFact = device.Value.Values.ElementAt(0);
          propsOut = dFact.ToDictionary();
          Assert.IsTrue(propsOut.Count == 67, $"[{spLogic}] Device Fact property count has changed [{propsOut.Count}]");
          Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
          Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
          Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
          outFacts = new ExpandoObject();
          outFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
          outFacts.InteractionKey = dFact.InteractionKey;
          outFacts.QueueInteractionKey = dFact.QueueInteractionKey;
          outFacts.OtherPartyDN = "2601";
          outFacts.GlobalCallID = "E65DAB6BB9020CC50581";
          outFacts.NodeID = "2";
          outFacts.DeviceID = "2602";
          outFacts.AbandonCount = 1;
          // Abandoned after 23 seconds, from 15:05:48 to the 15:06:11 completion. This equals the
          // hold time on 2601.
          outFacts.AbandonDuration = 23;
          outFacts.TransferInCount = 1;
          outFacts.TransferInFromDevice = 2601;
          outFacts.CompleteTimeStamp = "20200422 150611";
          outFacts.DateKey = 20200422;
          outFacts.TimeKey = 150548;
          AssertMock(propsOut, outFacts, $"{spLogic} DeviceFacts {device.Key} Leg {0}");
          AssertFacts(propsOut, outFacts, $"{spLogic} DeviceFacts {device.Key} Leg {0}");
          propsOut.Clear();
          propsOut = null;
        }
      }

      var mergedDeviceFacts = stats.MergedDeviceFacts;
      // Merged facts are a list keyed by DeviceID rather than a dictionary of legs. Find returning
      // non-null confirms each device appears.
      Assert.AreEqual(mergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");
      Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "2601"));
      Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "2602"));
      foreach (var device in mergedDeviceFacts)
      {
        if (device.DeviceID == "2601")
        {
          propsOut = device.ToDictionary();
          Assert.IsTrue(propsOut.Count == 67, $"[{spLogic}] Device Fact property count has changed [{propsOut.Count}]");
          Assert.IsTrue(device.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
          Assert.IsTrue(device.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
          Assert.IsTrue(device.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
          // Merging the two 2601 legs keeps leg 0's timestamps, keys and NonACD counts and adds
          // leg 1's TransferOutCount. The OtherPartyDN and GlobalCallID from either leg are no
          // longer expected.
          dynamic outFacts1 = new ExpandoObject();
          outFacts1.DeviceInteractionKey = device.DeviceInteractionKey;
          outFacts1.InteractionKey = device.InteractionKey;
          outFacts1.QueueInteractionKey = device.QueueInteractionKey;
          outFacts1.NodeID = "2";
          outFacts1.DeviceID = "2601";
          outFacts1.NonACDRingingTime = 9;
          outFacts1.NonACDCount = 1;
          outFacts1.NonACDDuration = 72;
          outFacts1.NonACDHoldCount = 1;
          outFacts1.NonACDHoldDuration = 23;
          outFacts1.CustomerHoldCount = 1;
          outFacts1.CustomerHoldDuration = 23;
          outFacts1.TransferOutCount = 1;
          outFacts1.HangupTimeStamp = "20200422 150628";
          outFacts1.CompleteTimeStamp = "20200422 150628";
          outFacts1.DateKey = 20200422;
          outFacts1.TimeKey = 150507;
          AssertMock(propsOut, outFacts1, $"{spLogic} MergedDeviceFacts {device.DeviceID}");
          AssertFacts(propsOut, outFacts1, $"{spLogic} MergedDeviceFacts {device.DeviceID}");
          // Fixed keys are used when storing each expected set, one for each device.
          mCallBible.Facts.Add("DeviceFacts1", outFacts1);
          propsOut.Clear();
          propsOut = null;
        }
        if (device.DeviceID == "2602")
        {
          propsOut = device.ToDictionary();
          Assert.IsTrue(propsOut.Count == 67, $"[{spLogic}] Device Fact property count has changed [{propsOut.Count}]");
          Assert.IsTrue(device.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
          Assert.IsTrue(device.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
          Assert.IsTrue(device.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
          // The merged fact for 2602 expects the same values as its single leg, minus OtherPartyDN
          // and GlobalCallID.
          dynamic outFacts2 = new ExpandoObject();
          outFacts2.DeviceInteractionKey = device.DeviceInteractionKey;
          outFacts2.InteractionKey = device.InteractionKey;
          outFacts2.QueueInteractionKey = device.QueueInteractionKey;
          outFacts2.NodeID = "2";
          outFacts2.DeviceID = "2602";
          outFacts2.AbandonCount = 1;
          outFacts2.AbandonDuration = 23;
          outFacts2.TransferInCount = 1;
          outFacts2.TransferInFromDevice = 2601;
          outFacts2.CompleteTimeStamp = "20200422 150611";
          outFacts2.DateKey = 20200422;
          outFacts2.TimeKey = 150548;
          AssertMock(propsOut, outFacts2, $"{spLogic} MergedDeviceFacts {device.DeviceID}");
          AssertFacts(propsOut, outFacts2, $"{spLogic} MergedDeviceFacts {device.DeviceID}");
          // Stored alongside the interaction, customer and 2601 expectations, giving four entries
          // in mCallBible.Facts from this test.
          mCallBible.Facts.Add("DeviceFacts2", outFacts2);
          propsOut.Clear();
          propsOut = null;
        }
      }
    }
  }
}
