/*
 * Serves as a base NUnit fixture for ring-group statistics tests. Init builds a simulated site
 * dataset: ring group 1000 with extensions 1001–1010, ring group 1100 with 7000 and 7001, queue
 * P900 fed by an agent group, agents 2003 and 2004, and three loose extensions. It then links the
 * statistics manager to call accounting and the call sequencer, loads the license, and stores the
 * resolved objects in protected fields. The Place* and Inject* helpers build timestamped text
 * records and pass them to InjectRecord in scenario order. Derived tests read the fields
 * afterwards to check the resulting statistics.
 */
using System;
using System.Text;
using NUnit.Framework;

using UnitTestCommon = jaltaRen.UnitTests.Common;
using Config = jaltaRen.Configuration;
using PfBALNamespace = jaltaRen.BAL;
using PfBALDevice = jaltaRen.BAL.DataAnalysis.Devices;
using PfBALEngine = jaltaRen.BAL.DataAnalysis.Engine;
using PfBALCallAccounting = jaltaRen.BAL.DataAnalysis.CallAccounting;
using PfBALStatistics = jaltaRen.BAL.DataAnalysis.Statistics;
using PfBALObjectLinker = jaltaRen.BAL.DataAnalysis.ObjectLinker;
using PfBALSequencer = jaltaRen.BAL.DataAnalysis.Sequencer;
using PfBALStream = jaltaRen.BAL.DataAnalysis.Stream;
namespace BAL.DataAnalysis.UnitTests.Statistics
{
  public class RingGroupBase : UnitTestCommon.TesterBase
  {
    /// <summary>
    /// Resolves a media id to a linker. A null or empty id returns the fixture's own m_media, a key
    /// in mediasById returns its entry, and any other id returns null.
    /// </summary>
    protected override PfBALObjectLinker.MediaObjectLinker GetMediaLinker(string media)
    {
      PfBALObjectLinker.MediaObjectLinker mediaLinker = null;

      if (string.IsNullOrEmpty(media))
      {
        mediaLinker = m_media;
      }
      else if (mediasById.ContainsKey(media))
      {
        mediaLinker = mediasById[media];
      }

      return mediaLinker;
    }

    [SetUp]
    public virtual void Init()
    {
      // A new factory and dataset are built on every SetUp, but the dataset, license and realtime
      // flag are stored in PfBALDevice.Global statics, so every test in the process shares them
      // until the next Init replaces them.
      yf = new UnitTestCommon.YoursiteFactory();

      PfBALDevice.Global.IsRunningInLiveRealtimeMode = false;

      string repGroup = "1000";
      string dialGroup = "1000";
      string repRGOverflow = "7000";
      // The representation and dial number of ring group 1000 come from these locals, which hold
      // the same values as REP_RING_GROUP, DIAL_RING_GROUP and REP_RG_OVERFLOW. Tests that match
      // records against the constants depend on the two staying equal.
      PfBALDevice.Global.YoursiteDS = yf.CreateOneRingGroupNExtensions(START_EXTENSION, NUM_EXTENSION, repGroup, dialGroup, repRGOverflow);

      Guid repGroupPKey = yf.GetQueueRow(PfBALDevice.Global.YoursiteDS, repGroup).Pkey;

      yf.AddQueueGrp(PfBALDevice.Global.YoursiteDS, "1", new Guid[] { repGroupPKey });

      Guid exclusionListPkey = yf.AddExclusionList(PfBALDevice.Global.YoursiteDS);

      // The schedule takes seven identical triples of 36, 68 and true, and it is tied to the
      // exclusion list created just before. The second ring group below needs this schedule's key.
      Guid schedulePkey = yf.AddSchedule(PfBALDevice.Global.YoursiteDS, exclusionListPkey, "Test",
        36, 68,
        true,
        36, 68,
        true,
        36, 68,
        true,
        36, 68,
        true,
        36, 68,
        true,
        36, 68,
        true,
        36, 68,
        true);


      Guid repGroupPKey2 = yf.AddRingGroup(PfBALDevice.Global.YoursiteDS, REP_RING_GROUP2, schedulePkey, REP_RING_GROUP2,
        PfBALDevice.Global.YoursiteDS.tblEnterpriseConfig_Node[0].Pkey, "1001");

      // Extension 7000, which was created as ring group 1000's overflow extension, is also made a
      // member of ring group 1100.
      yf.AddExtensionToRingGroup(PfBALDevice.Global.YoursiteDS, yf.GetExtnRow(PfBALDevice.Global.YoursiteDS, repRGOverflow).Pkey, repGroupPKey2);

      int offset;
      // This loop runs once, with offset 1, so only extension 7001 is added. Together with the
      // line above, ring group 1100 holds 7000 and 7001, the two numbers the extnsRg2 loop looks
      // up.
      for (offset = 1; offset < 2; offset++)
      {
        yf.AddExtensionToRingGroup(PfBALDevice.Global.YoursiteDS, START_EXTENSION_RG2 + offset, repGroupPKey2);
      }

      Guid agentPkey;
      // Only agent 2003's key is kept and put into agent group 101. Agent 2004 is created but left
      // outside that group.
      agentPkey = yf.AddAgent(PfBALDevice.Global.YoursiteDS, 2003, true);
      yf.AddAgent(PfBALDevice.Global.YoursiteDS, 2004, true);

      Guid agentGroupPkey;
      agentGroupPkey = yf.AddAgentGroup(PfBALDevice.Global.YoursiteDS, 101, 0);

      yf.AddAgentToAgentGroup(PfBALDevice.Global.YoursiteDS, agentPkey, agentGroupPkey);

      Guid schedulePkey2;
      Guid exclusionListPkey2;

      exclusionListPkey2 = yf.AddExclusionList(PfBALDevice.Global.YoursiteDS);
      schedulePkey2 = yf.AddSchedule(PfBALDevice.Global.YoursiteDS, exclusionListPkey2, "Test",
        36, 68,
        true,
        36, 68,
        true,
        36, 68,
        true,
        36, 68,
        true,
        36, 68,
        true,
        36, 68,
        true,
        36, 68,
        true);

      Guid queuePkey2;
      queuePkey2 = yf.AddQueue(PfBALDevice.Global.YoursiteDS, "P900", schedulePkey2, "9000");
      yf.AddAgentGroupToQueue(PfBALDevice.Global.YoursiteDS, agentGroupPkey, queuePkey2, 2);

      yf.AddExtn(PfBALDevice.Global.YoursiteDS, OTHER_EXTENSION, false);
      yf.AddExtn(PfBALDevice.Global.YoursiteDS, HD_EXTENSION, false);

      yf.AddExtn(PfBALDevice.Global.YoursiteDS, OTHER_OTHER_EXTENSION, false);

      // The license is given an empty allocation before it is published globally and passed to
      // m_stats.Load. Setup stops here if Load returns false.
      license = CreateLicense();
      license.SetAllocation(new Config.EnterpriseServices.Management.Types.LicenseAllocation());

      m_stats = new PfBALStatistics.StatisticMgr();
      m_cs = new PfBALSequencer.CallSequencer();
      PfBALCallAccounting.CallAccountingMgr ac = new PfBALCallAccounting.CallAccountingMgr();

      // Chains the analyzers so that the statistics manager passes records on to call accounting,
      // and call accounting passes them on to the sequencer.
      ac.SetOnRecordAnalyzed(m_cs);
      m_stats.SetOnRecordAnalyzed(ac);

      PfBALDevice.Global.License = license;
      Assert.IsTrue(m_stats.Load(license));

      sim = new PfBALStream.SX2KACDSimulationStream("1", new PfBALEngine.SX2KACDParser());
      // The SMDR parser receives the current year when setup runs.
      smdrSim = new PfBALStream.SX2KSMDRSimulationStream_GoldenRules("1", new PfBALEngine.SX2KSMDRParser(DateTime.Now.Year));

      // RingGroupTest stuff
      extns = new PfBALStatistics.Extension.VoiceExtn[NUM_EXTENSION];
      for (int i = 0; i < NUM_EXTENSION; i++)
      {
        PfBALDevice.DeviceMgr dm = m_stats;

        int extension = START_EXTENSION + i;
        // Numbers are formatted with "0000", so 1001 becomes "1001" and a value below 1000 would
        // be zero-padded. The assert makes setup fail if any of 1001–1010 is missing or is not a
        // VoiceExtn.
        PfBALStatistics.Extension.VoiceExtn extn = dm.GetExtn("1", extension.ToString("0000")) as PfBALStatistics.Extension.VoiceExtn;
        Assert.IsNotNull(extn);

        extn.IsCosted = true;

        extns[i] = extn;
      }

      extnsRg2 = new PfBALStatistics.Extension.VoiceExtn[2];
      for (int i = 0; i < 2; i++)
      {
        PfBALDevice.DeviceMgr dm = m_stats;

        int extension = START_EXTENSION_RG2 + i;
        // START_EXTENSION_RG2 + 0 formats to "7000", the same key later used for overflowPoint.
        // extnsRg2[0] and overflowPoint are therefore looked up by an identical id.
        PfBALStatistics.Extension.VoiceExtn extn = dm.GetExtn("1", extension.ToString("0000")) as PfBALStatistics.Extension.VoiceExtn;
        Assert.IsNotNull(extn);

        extn.IsCosted = true;

        extnsRg2[i] = extn;
      }

      ringGroup = m_stats.GetRingGroup("1", "1000") as PfBALStatistics.Queues.RingGroup;
      Assert.IsNotNull(ringGroup);

      ringGroup2 = m_stats.GetRingGroup("1", REP_RING_GROUP2) as PfBALStatistics.Queues.RingGroup;
      Assert.IsNotNull(ringGroup2);

      qgrp = m_stats.GetQueueGrp("1");
      Assert.IsNotNull(qgrp);

      overflowPoint = m_stats.GetExtn("1", REP_RG_OVERFLOW) as PfBALStatistics.Extension.VoiceExtn;
      Assert.IsNotNull(overflowPoint);

      mAgent = m_stats.GetAgentByReportingDN("1", "2003") as PfBALStatistics.Agents.VoiceAgent;
      mAgent2 = m_stats.GetAgentByReportingDN("1", "2004") as PfBALStatistics.Agents.VoiceAgent;
      // mAgent2 is marked as hotdesking, and mHDExtn is resolved further down. Neither agent
      // lookup is asserted.
      mAgent2.IsHotdesking = true;

      mQueue = m_stats.GetQueue("1", "P900") as PfBALStatistics.Queues.VoiceQueue;
      Assert.IsNotNull(mQueue);

      mOtherExtn = m_stats.GetExtn("1", OTHER_EXTENSION) as PfBALStatistics.Extension.VoiceExtn;

      mHDExtn = m_stats.GetExtn("1", HD_EXTENSION) as PfBALStatistics.Extension.VoiceExtn;

      mOtherOtherExtn = m_stats.GetExtn("1", OTHER_OTHER_EXTENSION) as PfBALStatistics.Extension.VoiceExtn;

      mediaServer1 = (PfBALStatistics.VoiceMediaServer)m_stats.GetMedia("1");
      // Sets the local-number minimum length on the media server that m_media wraps below.
      mediaServer1.PhoneRegionalSettings.LocalNumberMinLength = 7;

      m_media = new PfBALObjectLinker.MediaObjectLinker(mediaServer1.PKey, mediaServer1.ID, PfBALNamespace.NodeTypes.ICP3300withMiTAI, this.m_stats, this.m_cs);
      // Both the primary and the secondary stream of the linker are handed to its state machine,
      // one after the other.
      m_media.StateMachine.SetStream(m_media.PrimaryStream);
      m_media.StateMachine.SetStream(m_media.SecondaryStream);


      // stat linker
      mgr = new PfBALObjectLinker.ObjectLinkerMgr();

      // The media linker is registered before the linker manager loads and before PostInit runs.
      AddMedia(m_media);

      mgr.Load(null, license, false);
      this.PostInit();

      // Mark the existing extensions as present
      foreach (PfBALStatistics.Extension.VoiceExtn extension in ringGroup.Extensions.Values)
      {
        // Presence is set through each ring group's QueueNow after all linkers are loaded. Agent
        // default presence is applied last.
        ringGroup.QueueNow.SetPresence(extension, true);
      }

      // Mark the existing extensions as present
      foreach (PfBALStatistics.Extension.VoiceExtn extension in ringGroup2.Extensions.Values)
      {
        ringGroup2.QueueNow.SetPresence(extension, true);
      }

      m_stats.SetDefaultAgentPresence();
    }

    /// <summary>
    /// Simulates a call to ring group 1000 that no member answers. Ten records for 1001–1010 and
    /// ten 1000 records carrying REASON_CALL_DISTRIBUTED's value are stamped at testTime. After
    /// `time` seconds come a 1000 record with REASON_CALL_DISCONNECTED's value and ten 3001
    /// records, with no REASON_CALL_ANSWERED record in between. For example, testTime 10:00:00 with
    /// time 30 puts the second block at 10:00:30, and the closing "30R" header at 10:01:36.
    /// </summary>
    protected void PlaceAbandonedCall(DateTime testTime, int time)
    {
      // Each "NNR" header carries the full time and date in "HHmmssyyyyMMdd" form, while the "--y"
      // records carry only "HHmmss". The headers therefore set the date that the body records rely
      // on.
      InjectRecord(string.Format("28R{0}", testTime.ToString("HHmmssyyyyMMdd")));
      string strCurrentTime = testTime.ToString("HHmmss");
      for (int j = 1; j < 11; j++)
      {
        InjectRecord(string.Format("--y{0}|33|1|49|{1}-|291943140|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|", strCurrentTime, 1000 + j));
      }

      for (int j = 1; j < 11; j++)
      {
        InjectRecord(string.Format("--y{0}|35|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|{1}|{1} RGE|||0|BBD450D22B6003E2AED9|||", strCurrentTime, 1000 + j));
      }

      testTime = testTime.AddSeconds(time);
      InjectRecord(string.Format("29R{0}", testTime.ToString("HHmmssyyyyMMdd")));
      strCurrentTime = testTime.ToString("HHmmss");

      InjectRecord(string.Format("--y{0}|37|1|49|1000-|287880052|3032|549|6|2181|10|9203|||||2180|10663||0|7|9204|||||0|BBD450D22B6003E2AED9|||", strCurrentTime));

      for (int j = 1; j < 11; j++)
      {
        InjectRecord(string.Format("--y{0}|38|1|49|{1}-|291943140|3001|5|6|2181|0|BBD450D22B6003E2AED9|||", strCurrentTime, 1000 + j));
      }
      InjectRecord(string.Format("30R{0}", testTime.AddSeconds(66).ToString("HHmmssyyyyMMdd")));
    }

    protected void PlaceInterflowToRingGroupCall(DateTime testTime, int timeToInterflow, int timeRinging, int timeOnCall)
    {
      // Sets the fixture's ring group 1000 to overflow to ring group 1100 before any record is
      // sent. The change stays in place for the rest of the test.
      ringGroup.OverflowPointID = REP_RING_GROUP2;

      InjectRecord(string.Format("92R{0}", testTime.ToString("HHmmssyyyyMMdd")));
      string strCurrentTime = testTime.ToString("HHmmss");

      for (int j = 1; j < 11; j++)
      {
        InjectRecord(string.Format("--y{0}|48|1|49|{1}-|291943140|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|", strCurrentTime, 1000 + j));
      }

      for (int j = 1; j < 11; j++)
      {
        InjectRecord(string.Format("--y{0}|49|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|{1}|{1} RGE|||0|BBD450D22B6003E2AED9|||", strCurrentTime, 1000 + j));
      }

      // The stage times add up. With testTime 10:00:00, timeToInterflow 10, timeRinging 5 and
      // timeOnCall 20, the 7000/1100 records and REASON_CALL_OVERFLOWED on 1000 land at 10:00:10.
      // The 545 answer on 1100 lands at 10:00:15, the 7000 release at 10:00:35, and the "93R"
      // header at 10:01:41.
      testTime = testTime.AddSeconds(timeToInterflow);
      strCurrentTime = testTime.ToString("HHmmss");

      InjectRecord(string.Format("--y{0}|50|1|49|7000-|339167996|3010|189|10|408|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1000||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1100||1000||0|", strCurrentTime));
      InjectRecord(string.Format("--y{0}|51|1|49|1100-|338898068|3032|541|10|408|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|7000|sample person|||0|BBD450D22B6003E2AED9|||", strCurrentTime));
      InjectRecord(string.Format("--y{0}|52|1|49|1000-|331146604|3032|553|6|407|10|9203|1997302|7.RGE|||406|61|7.RGE|3|7|9204|1100||||0|BBD450D22B6003E2AED9|||", strCurrentTime));
      for (int j = 1; j < 11; j++)
      {
        InjectRecord(string.Format("--y{0}|53|1|49|{1}-|339398884|3001|5|6|407|0|BBD450D22B6003E2AED9|||", strCurrentTime, 1000 + j));
      }

      testTime = testTime.AddSeconds(timeRinging);
      strCurrentTime = testTime.ToString("HHmmss");

      InjectRecord(string.Format("--y{0}|54|1|49|1100-|338898068|3032|545|6|408|10|9203|1997302|7.RGE|||406|61|7.RGE|3|7|9204|7000|sample person|||408|BBD450D22B6003E2AED9|||", strCurrentTime));
      InjectRecord(string.Format("--y{0}|55|1|49|7000-|339167996|3005|78|2|408|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|7000|sample person|1000||0|BBD450D22B6003E2AED9|||", strCurrentTime));

      testTime = testTime.AddSeconds(timeOnCall);
      strCurrentTime = testTime.ToString("HHmmss");

      InjectRecord(string.Format("--y{0}|56|1|49|7000-|339167996|3001|10|6|408|0|BBD450D22B6003E2AED9|||", strCurrentTime));

      InjectRecord(string.Format("93R{0}", testTime.AddSeconds(66).ToString("HHmmssyyyyMMdd")));
    }

    /// <summary>
    /// Simulates a call to ring group 1000 that extension 1001 answers, holds and releases. The
    /// release loop starts at j = 2, so only the nine members that did not answer get 3001 records.
    /// </summary>
    protected void PlaceRingGroupCall(DateTime testTime, int ringTime, int holdTime, int callTime)
    {
      InjectRecord(string.Format("60R{0}", testTime.ToString("HHmmssyyyyMMdd")));
      string strCurrentTime = testTime.ToString("HHmmss");

      for (int j = 1; j < 11; j++)
      {
        InjectRecord(string.Format("--y{0}|48|1|49|{1}-|291943140|3010|197|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003E2AED9|||7|9204|1000||1000||0|", strCurrentTime, 1000 + j));
      }

      for (int j = 1; j < 11; j++)
      {
        InjectRecord(string.Format("--y{0}|49|1|49|1000-|287880052|3032|541|10|2181|10|9203|6103|6103|1000||2180|10663|6103|3|7|9204|{1}|{1} RGE|||0|BBD450D22B6003E2AED9|||", strCurrentTime, 1000 + j));
      }

      testTime = testTime.AddSeconds(ringTime);
      strCurrentTime = testTime.ToString("HHmmss");

      InjectRecord(string.Format("--y{0}|81|1|49|1000-|336940860|3032|545|6|2172|10|9203|6103|6103|||2171|10661|6103|3|7|9204|1001|1001 RGE|||2172|BBD450D22B6003E2AED9|||", strCurrentTime));
      InjectRecord(string.Format("--y{0}|82|1|49|1001-|340356860|3005|78|2|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1001|1001 RGE|1000||0|BBD450D22B6003E2AED9|||", strCurrentTime));
      for (int j = 2; j < 11; j++)
      {
        InjectRecord(string.Format("--y{0}|83|1|49|{1}-|340373780|3001|5|6|2172|0|BBD450D22B6003E2AED9|||", strCurrentTime, 1000 + j));
      }

      // callTime is split into two halves around the hold, and AddSeconds keeps the fraction. The
      // "HHmmss" format drops it, though. With testTime 10:00:00, ringTime 5, holdTime 10 and
      // callTime 20, the records fall at 10:00:05, 10:00:15, 10:00:25 and 10:00:35. With callTime
      // 5 and holdTime 0, the 3007 record at 10:00:07.5 prints as "100007".
      testTime = testTime.AddSeconds(callTime / 2.0);
      strCurrentTime = testTime.ToString("HHmmss");

      InjectRecord(string.Format("--y{0}|92|1|50|1001-|340356860|3007|142|5|0|BBD450D22B6003E2AED9|||", strCurrentTime));

      testTime = testTime.AddSeconds(holdTime);
      strCurrentTime = testTime.ToString("HHmmss");

      InjectRecord(string.Format("--y{0}|93|1|49|1001-|340356860|3011|234|2|2173|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||||0|BBD450D22B6003E2AED9|||", strCurrentTime));

      testTime = testTime.AddSeconds(callTime / 2.0);
      strCurrentTime = testTime.ToString("HHmmss");

      InjectRecord(string.Format("--y{0}|96|1|49|1001-|340356860|3001|10|6|2174|0|BBD450D22B6003E2AED9|||", strCurrentTime));

      InjectRecord(string.Format("28R{0}", testTime.AddSeconds(66).ToString("HHmmssyyyyMMdd")));
    }

    /// <summary>
    /// Each wrapper pairs a reason with a state. The distributed and waiting wrappers use
    /// STATE_RECEIVED, and the answered, overflowed, disconnected and waiting-disconnected wrappers
    /// use STATE_IDLE.
    /// </summary>
    protected void InjectCallDistributed(DateTime eventTime, int callId)
    {
      InjectRingGroupMessage(eventTime, callId, REASON_CALL_DISTRIBUTED, STATE_RECEIVED);
    }

    protected void InjectCallAnswered(DateTime eventTime, int callId)
    {
      InjectRingGroupMessage(eventTime, callId, REASON_CALL_ANSWERED, STATE_IDLE);
    }

    protected void InjectCallOverflowed(DateTime eventTime, int callId)
    {
      InjectRingGroupMessage(eventTime, callId, REASON_CALL_OVERFLOWED, STATE_IDLE);
    }

    protected void InjectCallDisconnected(DateTime eventTime, int callId)
    {
      InjectRingGroupMessage(eventTime, callId, REASON_CALL_DISCONNECTED, STATE_IDLE);
    }

    protected void InjectCallWaitingDisconnected(DateTime eventTime, int callId)
    {
      InjectRingGroupMessage(eventTime, callId, REASON_CALL_WAITING_DISCONNECTED, STATE_IDLE);
    }

    protected void InjectCallIsWaiting(DateTime eventTime, int callId)
    {
      InjectRingGroupMessage(eventTime, callId, REASON_CALL_WAITING, STATE_RECEIVED);
    }

    /// <summary>
    /// Builds one ring-group event for REP_RING_GROUP. The reason selects the tail:
    /// REASON_CALL_WAITING and REASON_CALL_WAITING_DISCONNECTED each have their own, and every
    /// other reason shares the last one. Time 09:15:30, sequence 7, callId 42, reason 545 and state
    /// 6 start the record as "--y091530|07|1|49|1000-|214083060|3032|545|6|0042".
    /// </summary>
    protected void InjectRingGroupMessage(DateTime eventTime, int callId, string reason, string state)
    {
      StringBuilder message = new StringBuilder("--y");
      // The time is formatted with the 24-hour "HH" pattern, as in the Place* helpers; the
      // sequence field is written as "|00", so it is always two digits.
      message.Append(eventTime.ToString("HHmmss")).Append(m_NextSequenceNumber.ToString("|00"));
      message.Append("|1|49|").Append(REP_RING_GROUP).Append("-|214083060").Append('|');
      message.Append(TYPE_RING_GROUP_EVENT).Append('|').Append(reason).Append('|').Append(state);
      // The "|0000" format writes a literal bar followed by a zero-padded id, so callId 42 becomes
      // "|0042". REP_RING_GROUP is appended straight after "833" with no separator.
      message.Append(callId.ToString("|0000")).Append("|10|9203|9999|Test Dude|833").Append(REP_RING_GROUP);
      message.Append("||1071|10422|Test Dude|1|");
      if (reason.Equals(REASON_CALL_WAITING))
      {
        message.Append("GlobalCallID").Append(callId).Append("|||");
      }
      else if (reason.Equals(REASON_CALL_WAITING_DISCONNECTED))
      {
        message.Append("GlobalCallID").Append(callId).Append("|9204|1001||").Append("GlobalCallID").Append(callId).Append("||0|");
        message.Append("GlobalCallID").Append(callId).Append("|||");
      }
      else
      {
        message.Append("7|9204|1001||").Append("GlobalCallID").Append(callId).Append("||0|");
        message.Append("GlobalCallID").Append(callId).Append("|||");
      }

      InjectRecord(message.ToString());
      // The counter is static and Init does not reset it, so numbering carries across tests and
      // fixture instances. It wraps from 99 to 0 so that the "|00" field never grows past two
      // digits.
      m_NextSequenceNumber = (m_NextSequenceNumber + 1) % 100;
    }

    /// <summary>
    /// Wraps mediaServer1 and is the linker GetMediaLinker returns for a null or empty media id.
    /// </summary>
    protected PfBALObjectLinker.MediaObjectLinker m_media;

    /// <summary>
    /// Holds the VoiceExtn objects for 1001–1010 in order, each marked as costed by Init.
    /// </summary>
    protected PfBALStatistics.Extension.VoiceExtn[] extns;
    /// <summary>
    /// Holds 7000 and 7001, the members of ring group 1100, also marked as costed.
    /// </summary>
    protected PfBALStatistics.Extension.VoiceExtn[] extnsRg2;
    protected PfBALStatistics.Extension.VoiceExtn mOtherExtn;
    protected PfBALStatistics.Extension.VoiceExtn mHDExtn;
    protected PfBALStatistics.Extension.VoiceExtn mOtherOtherExtn;
    protected PfBALStatistics.Queues.RingGroup ringGroup;
    protected PfBALStatistics.Queues.RingGroup ringGroup2;
    protected PfBALStatistics.VoiceMediaServer mediaServer1;
    /// <summary>
    /// Extension 7000, looked up with the REP_RG_OVERFLOW id; the same id is used for extnsRg2[0].
    /// </summary>
    protected PfBALStatistics.Extension.VoiceExtn overflowPoint;
    protected PfBALDevice.QueueGrp qgrp;

    protected PfBALStatistics.Agents.VoiceAgent mAgent;
    protected PfBALStatistics.Agents.VoiceAgent mAgent2;

    protected PfBALStatistics.Queues.VoiceQueue mQueue;

    /// <summary>
    /// Together with NUM_EXTENSION, this sets the range 1001–1010 that Init creates, the extns
    /// array covers, and every Place* loop addresses as 1000 + j for j from 1 to 10.
    /// </summary>
    protected const int START_EXTENSION = 1001;
    protected const int NUM_EXTENSION = 10;

    /// <summary>
    /// Ring group 1100's members start here, and NUM_EXTENSION_RG2 holds the same value as the
    /// literal 2 that Init uses to size extnsRg2.
    /// </summary>
    protected const int START_EXTENSION_RG2 = 7000;
    protected const int NUM_EXTENSION_RG2 = 2;
    protected const string OTHER_EXTENSION = "7103";

    protected const string HD_EXTENSION = "5202";
    protected const string OTHER_OTHER_EXTENSION = "7104";
    /// <summary>
    /// InjectRingGroupMessage uses this value as the reporting number of every event, and it equals
    /// the repGroup local in Init.
    /// </summary>
    protected const string REP_RING_GROUP = "1000";
    protected const string REP_RING_GROUP2 = "1100";
    protected const string DIAL_RING_GROUP = "1000";
    protected const string REP_RG_OVERFLOW = "7000";

    /// <summary>
    /// Ring-group event type and reason codes; the Place* records use the same literal values, for
    /// example 541 and 545.
    /// </summary>
    protected const string TYPE_RING_GROUP_EVENT = "3032";
    protected const string REASON_CALL_WAITING = "169";
    protected const string REASON_CALL_DISTRIBUTED = "541";
    protected const string REASON_CALL_ANSWERED = "545";
    protected const string REASON_CALL_DISCONNECTED = "549";
    protected const string REASON_CALL_OVERFLOWED = "553";
    protected const string REASON_CALL_WAITING_DISCONNECTED = "557";
    protected const string STATE_RECEIVED = "10";
    protected const string STATE_IDLE = "6";
    protected const string NODE_ID = "1";
    /// <summary>
    /// Shared by every instance and starts at 1 once per process, so the first injected event in a
    /// run carries "|01".
    /// </summary>
    protected static int m_NextSequenceNumber = 1;
  }
}
