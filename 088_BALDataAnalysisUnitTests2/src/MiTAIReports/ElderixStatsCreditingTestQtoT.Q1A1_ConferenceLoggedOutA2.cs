/*
 * Checks the statistics built for one single-attempt call that is answered at agent 2601 from
 * queue 6601. It adds two agents and a queue, calls statsMgr.Load(), and fetches a MitaiCallStats
 * for this test. Each kind of fact is then checked in order: interaction, customer, queue, device
 * per leg, and merged device. For each one, the fact is turned into a string dictionary, its
 * property count and keys are checked, and it is compared by AssertMock and AssertFacts against an
 * ExpandoObject of expected values. Every expected object except the per-leg device one is then
 * added to mCallBible.Facts under its fact type name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using NUnit.Framework;
using System.Linq;
using System.Dynamic;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.Framework.Common.Interfaces;
using jaltaRen.Configuration;
using jaltaRen.BAL;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
  [TestFixture]
  internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
  {
    #region Single Attempt
    [Test]
    public void Q1A1_ConferenceLoggedOutA2()
    {
      dynamic prop = new ExpandoObject();
      // Both agents and the queue on media server "1" are added before statsMgr.Load() is called.
      // Only 2601 is expected in the device facts later, so the count checks there also show that
      // 2602 produced no facts.
      yf.AddAgent(YoursiteDS, 2601, true, true, "2");
      yf.AddAgent(YoursiteDS, 2602, true, true, "2");
      yf.AddQueueToMedia(YoursiteDS, mMediaservers["1"], "P601", "6601");
      statsMgr.Load();

      Dictionary<string, string> hm;
      // The test's own method name is passed to GetStats, and the same name is used as the prefix
      // of every assertion message.
      string methodName = MethodBase.GetCurrentMethod().Name;
      MitaiCallStats mcs = GetStats(methodName, null);
      Assert.IsNotNull(mcs, "Stats is NULL");
      Assert.IsNotNull(mcs.DeviceMgr, "DeviceMgr is NULL");
      string mn = methodName;
      InteractionFacts i = mcs.InteractionFacts;

      // mitai only
      hm = i.ToDictionary(true);
      // The exact count pins the set of properties that ToDictionary(true) returns. Adding or
      // removing a property on InteractionFacts fails here before any value is compared.
      Assert.IsTrue(hm.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", mn, hm.Count));

      // assert mock
      prop = new ExpandoObject();
      // The key is taken from the fact itself rather than given as a fixed value, so only the
      // other five properties carry real expectations.
      prop.InteractionID = i.InteractionID;
      prop.ANI = "6135550100";
      prop.DNIS = "6601";
      // Start and end times span 09:59:26 to 10:00:45 on 2020-05-07, and the later facts reuse
      // these boundaries.
      prop.StartTime = "20200507 095926";
      prop.EndTime = "20200507 100045";
      prop.CallerID = "ELDERIX";
      AssertMock(hm, prop, string.Format("{0} InteractionFact", mn));

      // assert fact
      AssertFacts(hm, prop, string.Format("{0} InteractionFact", mn));

      // create fact
      mCallBible.Facts.Add("InteractionFacts", prop);
      i = null;
      hm.Clear();
      hm = null;

      CustomerFacts c = mcs.CustomerFacts;
      hm = c.ToDictionary();

      // hm contains reserved properties
      Assert.IsTrue(c.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
      // Ten values are set in the expected object below, while the dictionary must hold 13
      // entries.
      Assert.IsTrue(hm.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", mn, hm.Count));

      // assert mock
      prop = new ExpandoObject();
      prop.InteractionKey = c.InteractionKey;
      prop.CallerNumber = "6135550100";
      prop.OtherPartyDN = "2601";
      prop.IsInternal = false;
      prop.GlobalCallID = "3B45F580D65B00B706FA";
      prop.OfferedTimeStamp = "20200507 095926";
      prop.AnsweredTimeStamp = "20200507 095932";
      prop.CompletedTimeStamp = "20200507 100045";
      // DateKey and TimeKey agree with OfferedTimeStamp. The integer 95926 is 095926 with its
      // leading zero dropped.
      prop.DateKey = 20200507;
      prop.TimeKey = 95926;
      AssertMock(hm, prop, string.Format("{0} CustomerFact", mn));

      // assert fact
      AssertFacts(hm, prop, string.Format("{0} CustomerFact", mn));

      // create fact
      mCallBible.Facts.Add("CustomerFacts", prop);
      c = null;
      hm.Clear();
      hm = null;

      Dictionary<string, Dictionary<string, QueueFacts>> AllQueueFacts = mcs.QueueFacts;
      Assert.AreEqual(AllQueueFacts.Count, 1, "AllQueueFacts.Count");
      Assert.IsTrue(AllQueueFacts.ContainsKey("6601"), "AllQueueFacts.ContainsKey(6601)");
      // Because there is exactly one queue key with exactly one entry, the nested loops below run
      // their body once, and one QueueFacts object is added to mCallBible.Facts.
      Assert.AreEqual(AllQueueFacts["6601"].Values.Count, 1, "AllQueueFacts[6601].Values.Count");

      foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> kvp in AllQueueFacts)
      {
        if (kvp.Key == "6601")
        {
          foreach (KeyValuePair<string, QueueFacts> kvpQ in kvp.Value)
          {
            QueueFacts q = kvpQ.Value;
            hm = q.ToDictionary();
            Assert.IsTrue(hm.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", mn, hm.Count));
            Assert.IsTrue(q.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
            Assert.IsTrue(q.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

            // assert mock
            prop = new ExpandoObject();
            prop.QueueInteractionKey = q.QueueInteractionKey;
            prop.InteractionKey = q.InteractionKey;
            prop.NodeID = "1";
            prop.QueueID = "6601";
            // This agrees with the customer timestamps: answered at 095932 minus offered at 095926
            // gives 6 seconds.
            prop.TimeToAnswer = 6;
            prop.AnswerCount = 1;
            prop.AnsweringAgentGroup = "161";
            prop.AgentGroup1 = "161";
            prop.OfferedToAgentGroup1TimeStamp = "20200507 095926";
            prop.DateKey = 20200507;
            prop.TimeKey = 95926;
            AssertMock(hm, prop, string.Format("{0} QueueFact", mn));

            // assert fact
            AssertFacts(hm, prop, string.Format("{0} QueueFact", mn));

            // create fact
            mCallBible.Facts.Add("QueueFacts", prop);

            hm.Clear();
            hm = null;
          }
        }
      }

      Dictionary<string, Dictionary<string, DeviceFacts>> AllDevicesFacts = mcs.DeviceFacts;
      Assert.AreEqual(AllDevicesFacts.Count, 1, "AllDevicesFacts.Count");
      Assert.IsTrue(AllDevicesFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
      Assert.AreEqual(AllDevicesFacts["2601"].Values.Count, 1, "AllDevicesFacts[2601].Values.Count");

      foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> kvp in AllDevicesFacts)
      {
        if (kvp.Key == "2601")
        {
          // ElementAt(0) is only valid because the assertion above requires exactly one value
          // under "2601".
          DeviceFacts d = AllDevicesFacts["2601"].Values.ElementAt(0);
          hm = d.ToDictionary();
          Assert.IsTrue(hm.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", mn, hm.Count));
          Assert.IsTrue(d.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
          Assert.IsTrue(d.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
          Assert.IsTrue(d.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

          // assert mock
          prop = new ExpandoObject();
          prop.DeviceInteractionKey = d.DeviceInteractionKey;
          prop.InteractionKey = d.InteractionKey;
          prop.QueueInteractionKey = d.QueueInteractionKey;
          prop.OtherPartyDN = "6135550100";
          prop.GlobalCallID = "3B45F580D65B00B706FA";
          prop.NodeID = "2";
          prop.DeviceID = "2601";
          prop.ACDRingingTime = 6;
          prop.ACDCount = 1;
          // This agrees with the customer timestamps: from answer at 09:59:32 to completion at
          // 10:00:45 is 28 + 45 = 73 seconds.
          prop.ACDDuration = 73;
          prop.WorkTimerCount = 1;
          prop.WorkTimerDuration = 20;
          prop.HangupTimeStamp = "20200507 100045";
          prop.CompleteTimeStamp = "20200507 100045";
          prop.DateKey = 20200507;
          prop.TimeKey = 95926;
          // The per-leg device fact is only checked. Unlike the other facts, its expected object
          // is not added to mCallBible.Facts.
          AssertMock(hm, prop, string.Format("{0} DeviceFact Legs", mn));

          AssertFacts(hm, prop, string.Format("{0} DeviceFact Legs", mn));
          hm.Clear();
          hm = null;
        }
      }

      List<DeviceFacts> MergedDeviceFacts = mcs.MergedDeviceFacts;
      Assert.AreEqual(MergedDeviceFacts.Count, 1, "MergedDevicesFacts.Count");
      // Find returns null when no merged fact has DeviceID "2601", so this also guards the loop
      // below from checking nothing.
      Assert.IsNotNull(MergedDeviceFacts.Find(item => item.DeviceID == "2601"));
      foreach (DeviceFacts d in MergedDeviceFacts)
      {
        if (d.DeviceID == "2601")
        {
          hm = d.ToDictionary();
          Assert.IsTrue(hm.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", mn, hm.Count));
          Assert.IsTrue(d.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
          Assert.IsTrue(d.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
          Assert.IsTrue(d.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

          // assert mock
          prop = new ExpandoObject();
          prop.DeviceInteractionKey = d.DeviceInteractionKey;
          prop.InteractionKey = d.InteractionKey;
          prop.QueueInteractionKey = d.QueueInteractionKey;
          // Compared with the per-leg expectations, OtherPartyDN and GlobalCallID are left out, so
          // those two fields are not compared for the merged fact.
          prop.NodeID = "2";
          prop.DeviceID = "2601";
          prop.ACDRingingTime = 6;
          prop.ACDCount = 1;
          prop.ACDDuration = 73;
          prop.WorkTimerCount = 1;
          prop.WorkTimerDuration = 20;
          prop.HangupTimeStamp = "20200507 100045";
          prop.CompleteTimeStamp = "20200507 100045";
          prop.DateKey = 20200507;
          prop.TimeKey = 95926;
          AssertMock(hm, prop, string.Format("{0} Merged DeviceFact", mn));

          // This merged expectation, not the per-leg one, is the one stored under "DeviceFacts" in
          // mCallBible.Facts.
          AssertFacts(hm, prop, string.Format("{0} Merged DeviceFact", mn));

          // create fact
          mCallBible.Facts.Add("DeviceFacts", prop);

          hm.Clear();
          hm = null;
        }
      }
    }
    #endregion
  }
}
