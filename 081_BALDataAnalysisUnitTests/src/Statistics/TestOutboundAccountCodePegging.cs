/*
 * Drives SMDR outbound records through a statistics manager, a call accounting manager and a call
 * sequencer. It then checks how the 08:00 interval of extension 1000 pegs outbound call count,
 * duration and account codes. Init rebuilds the global site configuration, licence and managers
 * before each test, so no counters carry over. Tests build records with InjectOutboundRecord,
 * often passing the returned record back in as the previous leg, and assert the running totals
 * after each injection. The cases cover codes added mid-call, repeated codes, other trunks or
 * digits, and calls started at another extension.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.Framework.Common;
using jaltaRen.UnitTests.Common;
using System;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
	[TestFixture]
	public class TestOutboundAccountCodePegging
	{
		/// <summary>
		/// Shared call ID, so the records in the SameTwice test differ only by their call ID
		/// sequence letter.
		/// </summary>
		const string MainCallId = "A0011234";
		private StatisticMgr m_stats;
		private CallSequencer m_cs;
		private Extn extn;
		private ExtnIntervalDataMgr intervalData;
		private SX2KSMDRSimulationStream_GoldenRules sim;
		private ExtnInterval _voiceExtnInterval;
		private DateTime baseTime;
		[SetUp]
		public void Init()
		{
			// ------   Setup the YourSite Configuration ----------------------------
			YoursiteFactory yourSiteFactory = new YoursiteFactory();
			// Global static configuration with one queue, agent group and agent, plus extension
			// 1000, which every test measures.
			Global.YoursiteDS = yourSiteFactory.CreateOneQueueOneAgentGroupOneAgent();
			yourSiteFactory.AddExtn(Global.YoursiteDS, "1000");
			// ------   Add a Trunk to the YS config ----------------
			yourSiteFactory.AddTrunk(Global.YoursiteDS,
				Global.YoursiteDS.tblEnterpriseConfig_Node[0].Pkey, "1");
			// ------   Setup the StatisticsManager ------------------------------
			m_stats = new StatisticMgr();
			// defaulting the release interval to zero for testing so that the records will be sent to the engine immediately.
			StatisticGlobal.Settings.SMDRReorderBufferReleaseIntervalInSeconds = 0; 
			m_cs = new CallSequencer();
			// Wires a chain of record-analyzed targets: m_stats is given the call accounting
			// manager, and that manager is given the sequencer.
			CallAccountingMgr _CaMgr = new CallAccountingMgr();
			_CaMgr.SetOnRecordAnalyzed(m_cs);
			m_stats.SetOnRecordAnalyzed(_CaMgr);
			// Set LystarLicense
			jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation lystarInfo =
				new jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation();
			lystarInfo.TotalCCPremiumEmployeeLicenses = 100;
			lystarInfo.IsLicensedForCCNetworkLicense = true;
			lystarInfo.SetAllocation(new jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseAllocation());
			// The same licence object is stored globally and passed to Load, which must return
			// true or setup fails.
			Global.License = lystarInfo;
			m_stats.HideInReportPhoneNumbers = new jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberCollection();
			Assert.IsTrue(m_stats.Load(lystarInfo));
			// Only codes "1" and "2" are registered, keyed by the empty Guid text plus the code;
			// the tests also send code "3", which has no entry.
			AccCode ac1 = new VoiceAccCode(Guid.NewGuid(), "1", "1", m_stats, Guid.Empty);
			AccCode ac2 = new VoiceAccCode(Guid.NewGuid(), "2", "2", m_stats, Guid.Empty);
			m_stats.AccCodes.Add(Guid.Empty.ToString() + "1", ac1);
			m_stats.AccCodes.Add(Guid.Empty.ToString() + "2", ac2);

			// Every injected record uses this time, so all pegging lands in the single interval
			// fetched below.
			baseTime = DateTime.Today.AddHours(8);
			sim = new SX2KSMDRSimulationStream_GoldenRules("1",
				new SX2KSMDRParser(baseTime.Year));
			extn = m_stats.GetExtn("1", "1000") as VoiceExtn;
			Assert.IsNotNull(extn);
			extn.IsCosted = true;
			intervalData = extn.IntervalData;
			Assert.IsNotNull(intervalData);
			// Held for the whole test so the asserts can read its counters as records arrive; the
			// checks below require it to start at zero.
			_voiceExtnInterval = intervalData.GetCreateExtnInterval(baseTime);
			Assert.That(_voiceExtnInterval.OutCount == 0, "SETUP:  OutCount should be 0");
			Assert.That(_voiceExtnInterval.OutDuration == 0, "SETUP:  OutDuration should be 0");
		}
		[TearDown]
		public void Clean()
		{
			// Drops references; Init creates fresh objects before the next test.
			m_stats = null;
			m_cs = null;
			extn = null;
			intervalData = null;
			sim = null;
		}
        [Test]
        public void TestOutboundCall()
        {
            // With no account code, each 100 s record pegs a new call, whatever the trunk or
            // digits: count and duration go 1/100, 2/200, 3/300.
            InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T1", "5551234",
                string.Empty, string.Empty);
            Assert.AreEqual(1, _voiceExtnInterval.OutCount);
            Assert.AreEqual(100, _voiceExtnInterval.OutDuration);
            InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T2", "16135551234",
                string.Empty, string.Empty);
            Assert.AreEqual(2, _voiceExtnInterval.OutCount);
            Assert.AreEqual(200, _voiceExtnInterval.OutDuration);
            InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T1", "5551234",
                string.Empty, string.Empty);
            Assert.AreEqual(3, _voiceExtnInterval.OutCount);
            Assert.AreEqual(300, _voiceExtnInterval.OutDuration);
        }
		[Test]
		public void TestOutboundAccountCode()
		{
			ISMDRRecord record;
			record = InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T1", "5551234",
				string.Empty, string.Empty);
			Assert.AreEqual(1, _voiceExtnInterval.OutCount);
			Assert.AreEqual(100, _voiceExtnInterval.OutDuration);
			// Linked to the first record and carrying code 1: the count stays 1, duration reaches
			// 200 and one account code is pegged.
			record = InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T1", "5551234",
				"1", string.Empty, record);
			Assert.AreEqual(1, _voiceExtnInterval.OutCount);
			Assert.AreEqual(200, _voiceExtnInterval.OutDuration);
			Assert.AreEqual(1, _voiceExtnInterval.OutboundAccountCodesCount);
			record = InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T1", "5551234",
				"2", string.Empty, record);
			Assert.AreEqual(1, _voiceExtnInterval.OutCount);
			Assert.AreEqual(300, _voiceExtnInterval.OutDuration);
			Assert.AreEqual(2, _voiceExtnInterval.OutboundAccountCodesCount);
			// Code 3 is not registered and the trunk changes to T2: a second call is counted,
			// duration reaches 400 and the code count stays 2.
			InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T2", "5551234",
				"3", string.Empty, record);
			Assert.AreEqual(2, _voiceExtnInterval.OutCount);
			Assert.AreEqual(400, _voiceExtnInterval.OutDuration);
			Assert.AreEqual(2, _voiceExtnInterval.OutboundAccountCodesCount);
			// No previous record, but the trunk and digits match the last record: the count stays
			// 2 while code 1 on T2 lifts the code count to 3.
			InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T2", "5551234",
				"1", string.Empty, null);
			Assert.AreEqual(2, _voiceExtnInterval.OutCount);
			Assert.AreEqual(500, _voiceExtnInterval.OutDuration);
			Assert.AreEqual(3, _voiceExtnInterval.OutboundAccountCodesCount);
			// Without an account code, the same trunk and digits still count as a new call, so the
			// count becomes 3.
			InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T2", "5551234",
				string.Empty, string.Empty);
			Assert.AreEqual(3, _voiceExtnInterval.OutCount);
			Assert.AreEqual(600, _voiceExtnInterval.OutDuration);
			Assert.AreEqual(3, _voiceExtnInterval.OutboundAccountCodesCount);
		}
		[Test]
		public void TestOutboundAccountCodeSameTwice()
		{
			ISMDRRecord record;
			record = InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T1", "5551234",
				string.Empty, string.Empty, null, MainCallId);
			Assert.AreEqual(1, _voiceExtnInterval.OutCount);
			Assert.AreEqual(100, _voiceExtnInterval.OutDuration);
			// Code 1 arrives on sequences B and C of one call ID; the repeat adds 100 s but not a
			// second account code.
			record = InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T1", "5551234",
				"1", string.Empty, record, MainCallId, 'B');
			Assert.AreEqual(1, _voiceExtnInterval.OutCount);
			Assert.AreEqual(200, _voiceExtnInterval.OutDuration);
			Assert.AreEqual(1, _voiceExtnInterval.OutboundAccountCodesCount);
			record = InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T1", "5551234",
				"1", string.Empty, record, MainCallId, 'C');
			Assert.AreEqual(1, _voiceExtnInterval.OutCount,"OutCount");
			Assert.AreEqual(300, _voiceExtnInterval.OutDuration);
			Assert.AreEqual(1, _voiceExtnInterval.OutboundAccountCodesCount,"Outbound Account Codes Count");
		}
		[Test]
		public void TestOutboundAccountCodeDiffTrunks()
		{
			InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T1", "5551234",
				string.Empty, string.Empty);
			Assert.AreEqual(1, _voiceExtnInterval.OutCount);
			Assert.AreEqual(100, _voiceExtnInterval.OutDuration);
			InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T2", "5551234",
				string.Empty, string.Empty);
			Assert.AreEqual(2, _voiceExtnInterval.OutCount);
			Assert.AreEqual(200, _voiceExtnInterval.OutDuration);
			Assert.AreEqual(0, _voiceExtnInterval.OutboundAccountCodesCount);
			InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T1", "5551234",
				"1", string.Empty, null);
			Assert.AreEqual(2, _voiceExtnInterval.OutCount);
			Assert.AreEqual(300, _voiceExtnInterval.OutDuration);
			Assert.AreEqual(1, _voiceExtnInterval.OutboundAccountCodesCount);
			// Code 1 on T2 after code 1 on T1 is pegged again, so the code count reaches 2 while
			// the call count stays 2.
			InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T2", "5551234",
				"1", string.Empty, null);
			Assert.AreEqual(2, _voiceExtnInterval.OutCount);
			Assert.AreEqual(400, _voiceExtnInterval.OutDuration);
			Assert.AreEqual(2, _voiceExtnInterval.OutboundAccountCodesCount);
		}
		[Test]
		public void TestOutboundAccountCodeDiffDigitsDialed()
		{
			InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T1", "5551234",
				string.Empty, string.Empty);
			Assert.AreEqual(1, _voiceExtnInterval.OutCount);
			Assert.AreEqual(100, _voiceExtnInterval.OutDuration);
			// Code 1 with different digits dialed is counted as a new call, bringing the count to
			// 2.
			InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T1", "16135551234",
				"1", string.Empty, null);
			Assert.AreEqual(2, _voiceExtnInterval.OutCount);
			Assert.AreEqual(200, _voiceExtnInterval.OutDuration);
			Assert.AreEqual(1, _voiceExtnInterval.OutboundAccountCodesCount);
		}
		[Test]
		public void TestOutboundAccountCodePrevRecordContinuing()
		{
			// Call from 1001 with 1000 as third party, which also sets flag X; nothing is pegged
			// to 1000's outbound counters.
			InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), "1001", "T1", "5551234",
				string.Empty, extn.ID);
			Assert.AreEqual(0, _voiceExtnInterval.OutCount);
			Assert.AreEqual(0, _voiceExtnInterval.OutDuration);
			InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T1", "5551234",
				string.Empty, string.Empty);
			Assert.AreEqual(1, _voiceExtnInterval.OutCount);
			Assert.AreEqual(100, _voiceExtnInterval.OutDuration);
			InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T1", "5551234",
				"1", string.Empty, null);
			Assert.AreEqual(1, _voiceExtnInterval.OutCount);
			Assert.AreEqual(200, _voiceExtnInterval.OutDuration);
			Assert.AreEqual(1, _voiceExtnInterval.OutboundAccountCodesCount);
		}
		[Test]
		public void TestOutboundAccountCodePrevRecordContinuingWithAccountCode()
		{
			ISMDRRecord record;
			record = InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), "1001", "T1", "5551234",
				string.Empty, string.Empty);
			Assert.AreEqual(0, _voiceExtnInterval.OutCount);
			Assert.AreEqual(0, _voiceExtnInterval.OutDuration);
			// Code 1 is entered on 1001's leg, with 1000 as third party; still nothing is pegged
			// to 1000.
			record = InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), "1001", "T1", "5551234",
				"1", extn.ID, record);
			Assert.AreEqual(0, _voiceExtnInterval.OutCount);
			Assert.AreEqual(0, _voiceExtnInterval.OutDuration);
			Assert.AreEqual(0, _voiceExtnInterval.OutboundAccountCodesCount);
			// 1000's leg repeats code 1: its 100 s adds to duration, but neither a call nor that
			// code is pegged for 1000.
			record = InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T1", "5551234",
				"1", string.Empty, record);
			Assert.AreEqual(0, _voiceExtnInterval.OutCount);
			Assert.AreEqual(100, _voiceExtnInterval.OutDuration);
			Assert.AreEqual(0, _voiceExtnInterval.OutboundAccountCodesCount);
			// A new code 2 on 1000's leg is pegged: one code, duration 200, call count still 0.
			InjectOutboundRecord("1", baseTime, TimeSpan.FromSeconds(100), extn.ID, "T1", "5551234",
				"2", string.Empty, record);
			Assert.AreEqual(0, _voiceExtnInterval.OutCount);
			Assert.AreEqual(200, _voiceExtnInterval.OutDuration);
			Assert.AreEqual(1, _voiceExtnInterval.OutboundAccountCodesCount);
		}
		/// <summary>
		/// Builds one SMDR line in the simulator, with extension as the calling party, trunk as the
		/// called party and dd as the digits dialed. A non-empty third party also sets flag X;
		/// callId is applied only when given, and callIdSeq defaults to 'A'. Returns the record so
		/// the caller can pass it as previousRecord for the next leg.
		/// </summary>
		private ISMDRRecord InjectOutboundRecord(
			string mediaID, DateTime time, TimeSpan duration, string extension, string trunk,
			string dd, string accountCode, string thirdparty, ISMDRRecord previousRecord = null,
			string callId = null, char callIdSeq = 'A')
		{
			// Called first so each record starts from a reset simulator before any field is set.
			sim.ResetSMDRRecord();
			sim.SetAccountCode(accountCode);
			sim.SetCalledParty(trunk);
			sim.SetCallingParty(extension);
			sim.SetDigitsDialed(dd);
			sim.SetDurationTime(duration.Hours, duration.Minutes, duration.Seconds);
			sim.SetRecordDate(time);
			sim.SetRecordTime(time);
			sim.SetThirdParty(thirdparty);
			if (!string.IsNullOrEmpty(thirdparty))
			{
				sim.SetTransConf('X');
			}
			if (!String.IsNullOrEmpty(callId))
			{
				sim.SetCallID(callId);
			}
			sim.SetCallIDSeq(callIdSeq);
			// A new parser per record, built with the record's year; the record is constructed
			// around it, and the parse below must succeed before the sequencer processes the
			// record.
			SX2KSMDRParser p = new SX2KSMDRParser(time.Year);
			SX2KSMDRRecord r = new SX2KSMDRRecord(m_stats.GetMedia(mediaID), m_stats, m_cs, p, string.Empty);
			string rec = sim.GetRecordString();
			Assert.IsTrue(p.Parse(rec));
			// Linked after parsing and before processing; null leaves the record unlinked.
			r.PreviousRecord = previousRecord;
			// Echoes the raw line to the test output.
			Console.WriteLine(p.Record.TrimEnd());
			m_cs.ProcessNewRecord(r);
			return r;
		}
	}
}
