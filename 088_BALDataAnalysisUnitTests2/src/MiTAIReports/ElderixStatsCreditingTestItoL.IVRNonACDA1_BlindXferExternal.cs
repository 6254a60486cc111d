/*
 * Checks the facts MitaiCallStats produces for one recorded call scenario once its devices are
 * registered and the statistics are loaded. The test registers an agent extension and a messaging
 * port, loads the stats manager, and fetches the call's stats under the test method's own name. It
 * then checks each fact group in order: the interaction fact, the customer fact, the empty queue
 * facts, each device's per-leg facts and finally the merged device facts. Each group is turned
 * into a string dictionary, its property count is pinned, and an ExpandoObject of expected values
 * is passed with it to AssertMock and AssertFacts. The expectations for the interaction, customer
 * and merged device facts are also stored in mCallBible.Facts under fixed keys.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Dynamic;

using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
  /// <summary>
  /// Checks statistics crediting for one non-ACD inbound call: port 1402 answers, hands the call to
  /// extension 2601, and 2601 blind-transfers it to an outside number. Shared helpers and fixtures
  /// such as yf, statsMgr and mCallBible come from ElderixStatsCreditingParent.
  /// </summary>
  [TestFixture]
  partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
  {
    #region NON ACD Inbound

    [Test]
    public void IVRNonACDA1_BlindXferExternal()
    {
      var expectations = new ExpandoObject();
      dynamic d = expectations;

      // Extension 2601 is registered with zero ring-no-answer and trunk-call auto answer enabled.
      // Its later device facts report NodeID "2".
      yf.AddAgent(Global.YoursiteDS, 2601, useZeroRingNoAnswer: true, autoAnswerTrunkCalls: true, ExtnGroup: "2");

      // The messaging port is tied to the media server stored under key "1", and the device facts
      // for 1402 report NodeID "1".
      yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1402");
      // Both devices are added before Load, and GetStats is called only after it. Moving either
      // AddAgent or AddMessagingPort below this line changes what the load sees.
      statsMgr.Load();

      Dictionary<string, string> d1;
      // The method name is read through reflection, so renaming this test changes the name passed
      // to GetStats and the context labels.
      string sTestName = MethodBase.GetCurrentMethod().Name;
      // Every later assertion dereferences stats, so the null checks below stop the test at a
      // clear message instead of a NullReferenceException.
      MitaiCallStats stats = GetStats(sTestName);

      Assert.IsNotNull(stats, "Stats is NULL");
      Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

      // The context prefix is embedded in every assertion message, so a failure names the
      // scenario, the fact group and, for device facts, the device and leg.
      string context = string.Format("CallScenarioCrediting.{0}", sTestName);

      var ifact = stats.InteractionFacts;
      d1 = ifact.ToDictionary(true);
      // The pinned count of 6 matches the six expected properties set below. Adding a property to
      // the interaction fact breaks this check until the number is raised.
      Assert.IsTrue(d1.Count == 6,
        string.Format("[{0}] Interaction Fact property count has changed [{1}]", context, d1.Count));

      // Each fact group gets a fresh ExpandoObject, so expectations from one group do not leak
      // into the next comparison.
      d = new ExpandoObject();
      d.InteractionID = ifact.InteractionID;
      d.ANI = "6132873912";
      d.DNIS = "1402";
      d.StartTime = "20200417 124929";
      d.EndTime = "20200417 125022";
      d.CallerID = "Best Buy";
      // AssertMock and AssertFacts receive the same expectation object, the actual dictionary and
      // the same label.
      AssertMock(d, d1, string.Format("{0} InteractionFact", context));
      AssertFacts(d, d1, string.Format("{0} InteractionFact", context));
      // The stored expectation is the object d points to now. Later groups reassign d to new
      // objects rather than changing this one.
      mCallBible.Facts.Add("InteractionFacts", d);

      // The fact reference and the dictionary are released before the next group reuses d1.
      ifact = null;
      d1.Clear();
      d1 = null;

      var cfact = stats.CustomerFacts;
      d1 = cfact.ToDictionary();
      Assert.IsTrue(cfact.InteractionKey != Guid.Empty,
        "cFact.InteractionKey != Guid.Empty");
      // The customer fact exposes 13 properties, but only 10 are given expected values below. The
      // count still has to change if the fact class gains or loses a property.
      Assert.IsTrue(d1.Count == 13,
        string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", context, d1.Count));

      d = new ExpandoObject();
      d.InteractionKey = cfact.InteractionKey;
      d.CallerNumber = "6132873912";
      // The other party on the customer fact is the extension that handled the talk time, 2601,
      // not the port 1402 that first answered.
      d.OtherPartyDN = "2601";
      d.IsInternal = false;
      d.HoldCount = 1;
      // This GlobalCallID matches the one expected on 2601's first leg, not those on either 1402
      // leg.
      d.GlobalCallID = "3B45F580D65B05735249";
      d.OfferedTimeStamp = "20200417 124929";
      // Answered is eleven seconds after offered. That equals 2601's TimeKey, one second after the
      // offer, plus its NonACDRingingTime of 10.
      d.AnsweredTimeStamp = "20200417 124940";
      d.DateKey = 20200417;
      d.TimeKey = 124929;

      AssertMock(d, d1, string.Format("{0} CustomerFact", context));
      AssertFacts(d, d1, string.Format("{0} CustomerFact", context));
      mCallBible.Facts.Add("CustomerFacts", d);

      cfact = null;
      d1.Clear();
      d1 = null;

      // Queue Facts should be filtered
      Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");

      // The outer key is the device ID and the inner dictionary holds that device's legs. Two
      // devices with two legs each are expected.
      Dictionary<string, Dictionary<string, DeviceFacts>> ddf = stats.DeviceFacts;

      Assert.AreEqual(ddf.Count, 2, "AllDevicesFacts.Count");
      Assert.IsTrue(ddf.ContainsKey("1402"), "AllDevicesFacts.ContainsKey(1402)");
      Assert.AreEqual(ddf["1402"].Values.Count, 2, "AllDevicesFacts[1402].Values.Count");

      Assert.IsTrue(ddf.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
      Assert.AreEqual(ddf["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");

      // Only the keys 1402 and 2601 are handled. The count check above already makes sure no other
      // key is present.
      foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> pair in ddf)
      {
        if (pair.Key == "1402")
        {
          #region 1402

          // Legs are picked by position, so "leg 0" and "leg 1" follow the inner dictionary's
          // enumeration order, not any key value.
          DeviceFacts dfact = pair.Value.ElementAt(0).Value;
          d1 = dfact.ToDictionary();
          Assert.IsTrue(d1.Count == 67,
            string.Format("[{0}] Device Fact property count has changed [{1}]", context, d1.Count));
          Assert.IsTrue(dfact.DeviceInteractionKey != Guid.Empty,
            "dFact.DeviceInteractionKey != Guid.Empty");
          Assert.IsTrue(dfact.InteractionKey != Guid.Empty,
            "dFact.InteractionKey != Guid.Empty");
          // No queue took part in this non-ACD call, so every device leg must carry an empty
          // QueueInteractionKey.
          Assert.IsTrue(dfact.QueueInteractionKey == Guid.Empty,
            "dFact.QueueInteractionKey == Guid.Empty");

          d = new ExpandoObject();
          d.DeviceInteractionKey = dfact.DeviceInteractionKey;
          d.InteractionKey = dfact.InteractionKey;
          d.QueueInteractionKey = dfact.QueueInteractionKey;
          d.OtherPartyDN = "6132873912";
          d.GlobalCallID = "3B45F580D65B05735234";
          d.NodeID = "1";
          d.DeviceID = "1402";
          d.NonACDCount = 1;
          // Hangup is two seconds after the leg's TimeKey, which gives the NonACDDuration of 2
          // seconds.
          d.NonACDDuration = 2;
          d.HangupTimeStamp = "20200417 124931";
          d.CompleteTimeStamp = "20200417 124931";
          d.DateKey = 20200417;
          d.TimeKey = 124929;
          AssertMock(d, d1, string.Format("{0} DeviceFacts {1} Leg {2}", context, pair.Key, 0));
          AssertFacts(d, d1, string.Format("{0} DeviceFacts {1} Leg {2}", context, pair.Key, 0));

          d1.Clear();
          d1 = null;

          // The second leg of 1402 carries the hand-off to 2601 rather than the non-ACD talk
          // counts, and it shares the first leg's timestamps.
          dfact = pair.Value.ElementAt(1).Value;
          d1 = dfact.ToDictionary();
          Assert.IsTrue(d1.Count == 67,
            string.Format("[{0}] Device Fact property count has changed [{1}]", context, d1.Count));
          Assert.IsTrue(dfact.DeviceInteractionKey != Guid.Empty,
            "dFact.DeviceInteractionKey != Guid.Empty");
          Assert.IsTrue(dfact.InteractionKey != Guid.Empty,
            "dFact.InteractionKey != Guid.Empty");
          Assert.IsTrue(dfact.QueueInteractionKey == Guid.Empty,
            "dFact.QueueInteractionKey == Guid.Empty");

          d = new ExpandoObject();
          d.DeviceInteractionKey = dfact.DeviceInteractionKey;
          d.InteractionKey = dfact.InteractionKey;
          d.QueueInteractionKey = dfact.QueueInteractionKey;
          d.OtherPartyDN = "2601";
          d.GlobalCallID = "3B45F580D65B0573523F";
          d.NodeID = "1";
          d.DeviceID = "1402";
          // The transfer-out counters on this leg are later expected, combined with leg 0's
          // non-ACD counters, on the merged 1402 fact.
          d.TransferOutCount = 1;
          d.TransferOutToDevice = "2601";
          d.TransferOutResultIsTransferred = 1;
          d.HangupTimeStamp = "20200417 124931";
          d.CompleteTimeStamp = "20200417 124931";
          d.DateKey = 20200417;
          d.TimeKey = 124929;
          AssertMock(d, d1, string.Format("{0} DeviceFacts {1} Leg {2}", context, pair.Key, 1));
          AssertFacts(d, d1, string.Format("{0} DeviceFacts {1} Leg {2}", context, pair.Key, 1));

          d1.Clear();
          d1 = null;

          #endregion
        }

        if (pair.Key == "2601")
        {
          #region 2601

          DeviceFacts dfact = pair.Value.ElementAt(0).Value;
          d1 = dfact.ToDictionary();
          Assert.IsTrue(d1.Count == 67,
            string.Format("[{0}] Device Fact property count has changed [{1}]", context, d1.Count));
          Assert.IsTrue(dfact.DeviceInteractionKey != Guid.Empty,
            "dFact.DeviceInteractionKey != Guid.Empty");
          Assert.IsTrue(dfact.InteractionKey != Guid.Empty,
            "dFact.InteractionKey != Guid.Empty");
          Assert.IsTrue(dfact.QueueInteractionKey == Guid.Empty,
            "dFact.QueueInteractionKey == Guid.Empty");

          d = new ExpandoObject();
          d.DeviceInteractionKey = dfact.DeviceInteractionKey;
          d.InteractionKey = dfact.InteractionKey;
          d.QueueInteractionKey = dfact.QueueInteractionKey;
          d.OtherPartyDN = "6132873912";
          // This leg shares the customer fact's GlobalCallID, which ties 2601's talk leg to the
          // customer side of the call.
          d.GlobalCallID = "3B45F580D65B05735249";
          d.NodeID = "2";
          d.DeviceID = "2601";
          d.NonACDRingingTime = 10;
          d.NonACDCount = 1;
          // Ringing 10 plus NonACDDuration 42 covers the 52 seconds from TimeKey 124930 to hangup
          // at 125022.
          d.NonACDDuration = 42;
          d.NonACDHoldCount = 1;
          d.CustomerHoldCount = 1;
          // The transfer-in fields point back to 1402, which matches the TransferOutToDevice on
          // 1402's second leg.
          d.TransferInCount = 1;
          d.TransferInFromDevice = "1402";
          d.TransferInWasComplete = 1;
          d.HangupTimeStamp = "20200417 125022";
          d.CompleteTimeStamp = "20200417 125022";
          d.DateKey = 20200417;
          d.TimeKey = 124930;
          AssertMock(d, d1, string.Format("{0} DeviceFacts {1} Leg {2}", context, pair.Key, 0));
          AssertFacts(d, d1, string.Format("{0} DeviceFacts {1} Leg {2}", context, pair.Key, 0));

          d1.Clear();
          d1 = null;

          // The second leg of 2601 is the blind transfer to the outside number. Its TimeKey equals
          // its hangup time, so no talk or ringing time is expected on it.
          dfact = pair.Value.ElementAt(1).Value;
          d1 = dfact.ToDictionary();
          Assert.IsTrue(d1.Count == 67,
            string.Format("[{0}] Device Fact property count has changed [{1}]", context, d1.Count));
          Assert.IsTrue(dfact.DeviceInteractionKey != Guid.Empty,
            "dFact.DeviceInteractionKey != Guid.Empty");
          Assert.IsTrue(dfact.InteractionKey != Guid.Empty,
            "dFact.InteractionKey != Guid.Empty");
          Assert.IsTrue(dfact.QueueInteractionKey == Guid.Empty,
            "dFact.QueueInteractionKey == Guid.Empty");

          d = new ExpandoObject();
          d.DeviceInteractionKey = dfact.DeviceInteractionKey;
          d.InteractionKey = dfact.InteractionKey;
          d.QueueInteractionKey = dfact.QueueInteractionKey;
          // The other party and the transfer target are the same external number, and this leg has
          // its own GlobalCallID.
          d.OtherPartyDN = "6135556001";
          d.GlobalCallID = "E65DAB6BB9020C3EB3E0";
          d.NodeID = "2";
          d.DeviceID = "2601";
          d.TransferOutCount = 1;
          d.TransferOutToDevice = "6135556001";
          d.TransferOutResultIsTransferred = 1;
          d.HangupTimeStamp = "20200417 125022";
          d.CompleteTimeStamp = "20200417 125022";
          d.DateKey = 20200417;
          d.TimeKey = 125022;
          AssertMock(d, d1, string.Format("{0} DeviceFacts {1} Leg {2}", context, pair.Key, 1));
          AssertFacts(d, d1, string.Format("{0} DeviceFacts {1} Leg {2}", context, pair.Key, 1));

          d1.Clear();
          d1 = null;

          #endregion
        }
      }

      // The merged list holds one combined fact per device and is searched by DeviceID, not by
      // position.
      List<DeviceFacts> mdf = stats.MergedDeviceFacts;

      Assert.AreEqual(mdf.Count, 2, "MergedDevicesFacts.Count");
      Assert.IsNotNull(mdf.Find(item => item.DeviceID == "1402"));
      Assert.IsNotNull(mdf.Find(item => item.DeviceID == "2601"));

      foreach (DeviceFacts dfact in mdf)
      {
        if (dfact.DeviceID == "1402")
        {
          #region 1402

          // A merged fact has the same 67 properties as a single leg, so the same pinned count
          // applies.
          d1 = dfact.ToDictionary();

          Assert.IsTrue(d1.Count == 67,
            string.Format("[{0}] Device Fact property count has changed [{1}]", context, d1.Count));
          Assert.IsTrue(dfact.DeviceInteractionKey != Guid.Empty,
            "dFact.DeviceInteractionKey != Guid.Empty");
          Assert.IsTrue(dfact.InteractionKey != Guid.Empty,
            "dFact.InteractionKey != Guid.Empty");
          Assert.IsTrue(dfact.QueueInteractionKey == Guid.Empty,
            "dFact.QueueInteractionKey == Guid.Empty");

          // OtherPartyDN and GlobalCallID are not expected on merged facts, while the counters of
          // both legs appear together.
          d = new ExpandoObject();
          d.DeviceInteractionKey = dfact.DeviceInteractionKey;
          d.InteractionKey = dfact.InteractionKey;
          d.QueueInteractionKey = dfact.QueueInteractionKey;
          d.NodeID = "1";
          d.DeviceID = "1402";
          d.NonACDCount = 1;
          d.NonACDDuration = 2;
          // For 1402 the merge combines leg 0's NonACDCount and NonACDDuration with leg 1's
          // transfer-out fields. Both legs share TimeKey 124929, so that value is kept.
          d.TransferOutCount = 1;
          d.TransferOutToDevice = "2601";
          d.TransferOutResultIsTransferred = 1;
          d.HangupTimeStamp = "20200417 124931";
          d.CompleteTimeStamp = "20200417 124931";
          d.DateKey = 20200417;
          d.TimeKey = 124929;
          AssertMock(d, d1, string.Format("{0} MergedDeviceFacts {1}", context, dfact.DeviceID));
          AssertFacts(d, d1, string.Format("{0} MergedDeviceFacts {1}", context, dfact.DeviceID));
          // The merged expectations are stored as DeviceFacts1 for 1402 and DeviceFacts2 for 2601.
          mCallBible.Facts.Add("DeviceFacts1", d);

          d1.Clear();
          d1 = null;

          #endregion
        }

        if (dfact.DeviceID == "2601")
        {
          #region 2601

          d1 = dfact.ToDictionary();

          Assert.IsTrue(d1.Count == 67,
            string.Format("[{0}] Device Fact property count has changed [{1}]", context, d1.Count));
          Assert.IsTrue(dfact.DeviceInteractionKey != Guid.Empty,
            "dFact.DeviceInteractionKey != Guid.Empty");
          Assert.IsTrue(dfact.InteractionKey != Guid.Empty,
            "dFact.InteractionKey != Guid.Empty");
          Assert.IsTrue(dfact.QueueInteractionKey == Guid.Empty,
            "dFact.QueueInteractionKey == Guid.Empty");

          // The merge for 2601 combines leg 0's ringing, talk, hold and transfer-in values with
          // leg 1's transfer-out values.
          d = new ExpandoObject();
          d.DeviceInteractionKey = dfact.DeviceInteractionKey;
          d.InteractionKey = dfact.InteractionKey;
          d.QueueInteractionKey = dfact.QueueInteractionKey;
          d.NodeID = "2";
          d.DeviceID = "2601";
          d.NonACDRingingTime = 10;
          d.NonACDCount = 1;
          d.NonACDDuration = 42;
          d.NonACDHoldCount = 1;
          d.CustomerHoldCount = 1;
          d.TransferOutCount = 1;
          d.TransferOutToDevice = "6135556001";
          d.TransferOutResultIsTransferred = 1;
          d.TransferInCount = 1;
          d.TransferInFromDevice = "1402";
          d.TransferInWasComplete = 1;
          d.HangupTimeStamp = "20200417 125022";
          d.CompleteTimeStamp = "20200417 125022";
          d.DateKey = 20200417;
          // The merged TimeKey is 124930 from leg 0, not 125022 from leg 1, and the hangup and
          // complete times are those shared by both legs.
          d.TimeKey = 124930;
          AssertMock(d, d1, string.Format("{0} MergedDeviceFacts {1}", context, dfact.DeviceID));
          AssertFacts(d, d1, string.Format("{0} MergedDeviceFacts {1}", context, dfact.DeviceID));
          mCallBible.Facts.Add("DeviceFacts2", d);

          d1.Clear();
          d1 = null;

          #endregion
        }
      }
    }

    #endregion

  }
}
