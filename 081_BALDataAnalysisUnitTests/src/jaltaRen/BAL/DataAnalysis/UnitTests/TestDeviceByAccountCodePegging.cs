/*
 * Builds an in-memory site with one extension, one agent, a trunk and four account codes, then
 * feeds simulated SMDR and ACD records into the call sequencer and checks the account-code
 * counters kept per extension, per agent and per account code. Init links the statistics manager,
 * the call-accounting manager and the sequencer, loads statistics under a license, and fetches the
 * interval storage objects by reflection. The tests keep those objects and read their counters
 * after each injected record. Init runs before every test and Clean after it, so each test starts
 * from zero counters.
 */
using System;
using System.Collections.Generic;

#region Test
using NUnit.Framework;

using Rhino;
using Rhino.Mocks;
using NUnit.Mocks;
using Rhino.Mocks.Interfaces;

using jaltaRen.BAL.DataAnalysis.Statistics;

using jaltaRen.BAL.DataAnalysis.Devices;

using jaltaRen.BAL.DataAnalysis.Statistics.Extension;

using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Engine;

using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Stream;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

using jaltaRen.Framework.Common.Reflection;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
#endregion

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
    [TestFixture]
    public class TestDeviceByAccountCodePegging
    {
        #region Data

        /// <summary>
        /// Statistics manager: the source of every extension, agent, queue and account-code object
        /// these tests inspect, and the start of the analysis chain set up in Init.
        /// </summary>
        StatisticMgr m_stats;
        CallSequencer m_cs;
        VoiceExtn extn;
        VoiceAgent agent;
        AgentGrp agentGroup;
        Queue queue;

        /// <summary>
        /// Per-device account-code data for code "1". It is created once in Init and kept so each
        /// test can ask it for interval objects.
        /// </summary>
        AccountCodeByExtnData m_ExtnByAccCode;
        AccountCodeByAgentData m_AgentByAccCode;
        /// <summary>
        /// Agent data for account code "-1". Only the default non-compliance test reads it.
        /// </summary>
        AccountCodeByAgentData m_AgentByDefAccCode;

        /// <summary>
        /// Builds raw SMDR record strings field by field. The Inject helpers reset it before each
        /// record, so no field carries over from one call to the next.
        /// </summary>
        SX2KSMDRSimulationStream_GoldenRules sim;
        /// <summary>
        /// Generates raw ACD record strings, which InjectACDRecord then parses.
        /// </summary>
        SX2KACDSimulationStream acdSim;
        CallAccountingMgr mCostAccountingManager;
        #endregion

        #region Init/Clean
        /// <summary>
        /// Order matters here: the site dataset must exist before Load, the license must be
        /// assigned to Global before Load, and Load must succeed before any GetExtn, GetAgent or
        /// GetAccCode lookup can return an object.
        /// </summary>
        [SetUp]
        public void Init()
        {
            jaltaRen.UnitTests.Common.YoursiteFactory fact = new YoursiteFactory();
            // Global.YoursiteDS is static, so each test replaces the whole site configuration
            // before anything reads it.
            Global.YoursiteDS = fact.CreateOneQueueOneAgentGroupOneAgent();

            // The reorder buffer release interval is set to zero. The tests read counters right
            // after each injection, and Clean restores the value to 60 because the setting is
            // shared beyond this fixture.
            StatisticGlobal.Settings.SMDRReorderBufferReleaseIntervalInSeconds = (uint)0;

            fact.AddExtn(Global.YoursiteDS, "1000", false);
            fact.AddTrunk(Global.YoursiteDS, Global.YoursiteDS.tblEnterpriseConfig_Node[0].Pkey, "1");
            fact.AddAgent(Global.YoursiteDS, 2001, true, false);
            // Four account codes are added. "-1" backs the default non-compliance agent data, and
            // "1" is the normal code used by most tests. "3" is the only code added with the flag
            // set to true, and TestClassificationCodeByAgent expects no pegging for it.
            fact.AddAccountCode(Global.YoursiteDS, "-1", false);
            fact.AddAccountCode(Global.YoursiteDS, "1", false);
            fact.AddAccountCode(Global.YoursiteDS, "2", false);
            fact.AddAccountCode(Global.YoursiteDS, "3", true);

            m_stats = new StatisticMgr();

            StatisticGlobal.Settings.SMDRReorderBufferReleaseIntervalInSeconds = (uint)0;

            m_cs = new CallSequencer();

            mCostAccountingManager = new CallAccountingMgr();

            // These calls link the statistics manager, the call-accounting manager and the
            // sequencer through SetOnRecordAnalyzed, with costing enabled on the accounting
            // manager.
            mCostAccountingManager.SetOnRecordAnalyzed(m_cs as ICallSequencer);
            mCostAccountingManager.UseCosting = true;

            m_stats.SetOnRecordAnalyzed(mCostAccountingManager);            

            // The license grants 100 premium employee licenses and the network license, and gets
            // an empty allocation. It is published through Global as well as passed to Load.
            LicenseInformation lic = new LicenseInformation();
            lic.TotalCCPremiumEmployeeLicenses = 100;
            lic.IsLicensedForCCNetworkLicense = true;
            lic.SetAllocation(new LicenseAllocation());

            Global.License = lic;

            m_stats.HideInReportPhoneNumbers = new PhoneNumberCollection();
            Assert.IsTrue(m_stats.Load(lic));

            // This parser is built with the current year. The Inject helpers each build their own
            // parser from the record's year instead.
            sim = new SX2KSMDRSimulationStream_GoldenRules("1", new SX2KSMDRParser(DateTime.Now.Year));
            acdSim = new SX2KACDSimulationStream("1", new SX200ACDParser());

            extn = m_stats.GetExtn("1", "1000") as VoiceExtn;
            Assert.IsNotNull(extn);
            // The extension is marked as costed before any record is injected.
            extn.IsCosted = true;

            DeviceByDeviceDataMgr m_Storage = extn.DeviceByDeviceData;
            Assert.IsNotNull(m_Storage);            

            // GetCreateData is called by name through TypeUtil, and its result is cast with as. If
            // the method or type differs, m_ExtnByAccCode is null, and the first test that uses it
            // fails with a null reference rather than an assertion.
            m_ExtnByAccCode = TypeUtil.Invoke(m_Storage, "GetCreateData", new object[] { m_stats.GetAccCode("1", Guid.Empty) }) as AccountCodeByExtnData;

            agent = m_stats.GetAgentByReportingDN("1", "2001") as VoiceAgent;
            Assert.IsNotNull(agent);

            // These are the group "101" and queue "P100" whose IDs appear in the "P100 101 101"
            // digits-dialed string of the inbound ACD records.
            agentGroup = m_stats.GetAgentGrp("1", "101");
            Assert.IsNotNull(agentGroup);

            queue = m_stats.GetQueue("1", "P100");
            Assert.IsNotNull(queue);

            m_Storage = agent.DeviceByDeviceMgr;
            Assert.IsNotNull(m_Storage);

            // The agent's device-by-device manager provides two data objects, one for code "1" and
            // one for code "-1", so the normal and default cases are counted apart.
            m_AgentByAccCode = TypeUtil.Invoke(m_Storage, "GetCreateData", new object[] { m_stats.GetAccCode("1", Guid.Empty) }) as AccountCodeByAgentData;
            m_AgentByDefAccCode = TypeUtil.Invoke(m_Storage, "GetCreateData", new object[] { m_stats.GetAccCode("-1", Guid.Empty) }) as AccountCodeByAgentData;
        }

        /// <summary>
        /// Clean clears the references and restores the shared reorder-buffer interval that Init
        /// set to zero.
        /// </summary>
        [TearDown]
        public void Clean()
        {
            m_stats = null;
            m_cs = null;
            extn = null;
            sim = null;

            StatisticGlobal.Settings.SMDRReorderBufferReleaseIntervalInSeconds = (uint)60;
        }
        #endregion

        #region Common Methods

        /// <summary>
        /// Returns the extension's interval for code "1" that covers the given time, obtained by
        /// reflection through GetCreateInterval.
        /// </summary>
        private AccountCodeByExtnInterval GetExtnIntervalData(DateTime date)
        {
            return TypeUtil.Invoke(m_ExtnByAccCode, "GetCreateInterval", new object[] { date }) as AccountCodeByExtnInterval;
        }

        private AccountCodeByAgentInterval GetAgentIntervalData(DateTime date)
        {
            return TypeUtil.Invoke(m_AgentByAccCode, "GetCreateInterval", new object[] { date }) as AccountCodeByAgentInterval;
        }

        /// <summary>
        /// Same as GetAgentIntervalData, but it reads the agent data for code "-1".
        /// </summary>
        private AccountCodeByAgentInterval GetAgentIntervalDataForDefaultNonCompliance(DateTime date)
        {
            return TypeUtil.Invoke(m_AgentByDefAccCode, "GetCreateInterval", new object[] { date }) as AccountCodeByAgentInterval;
        }
        /// <summary>
        /// Returns the account code's own interval for code "1". This interval splits totals into
        /// ACD, non-ACD and outbound buckets, plus an overall count and duration.
        /// </summary>
        private VoiceAccCodeInterval GetVoiceAccCodeInterval(DateTime d)
        {
            VoiceAccCodeIntervalDataMgr intervalData = (m_stats.GetAccCode("1", Guid.Empty) as VoiceAccCode).IntervalData;
            Assert.IsNotNull(intervalData, "Couldn't get interval manager");
            return (intervalData).GetCreateAccCodeInterval(d);
        }

        /// <summary>
        /// Fills an outbound SMDR record with the calling extension, the trunk as called party, the
        /// digits dialed and the account code. It then parses the record and passes it to the
        /// sequencer. callCompletionFlag defaults to a space, and a non-empty third party also sets
        /// the transfer/conference field to 'X'.
        /// </summary>
        private void InjectOutboundRecord(string mediaID, DateTime time, TimeSpan duration,
                                    string callingExtn, string trunk, string dd, string accountCode, string thirdparty, char callCompletionFlag = ' ')
        {
            sim.ResetSMDRRecord();

            sim.SetAccountCode(accountCode);
            sim.SetCalledParty(trunk);
            sim.SetCallingParty(callingExtn);
            sim.SetDigitsDialed(dd);
            // Only whole hours, minutes and seconds of the duration are written, so any fraction
            // of a second is dropped.
            sim.SetDurationTime(duration.Hours, duration.Minutes, duration.Seconds);
            sim.SetRecordDate(time);
            sim.SetRecordTime(time);
            sim.SetThirdParty(thirdparty);
            sim.SetCallCompletion(callCompletionFlag);

            if (!string.IsNullOrEmpty(thirdparty))
            {
                sim.SetTransConf('X');
            }

            // The parser takes the record's year, so the date written by SetRecordDate is read
            // back in that same year.
            SX2KSMDRParser parser = new SX2KSMDRParser(time.Year);
            SX2KSMDRRecord rec = new SX2KSMDRRecord(m_stats.GetMedia(mediaID), m_stats, m_cs, parser, string.Empty);
            // The record is written to the console after parsing, which shows the exact simulated
            // line when a test fails.
            Assert.IsTrue(parser.Parse(sim.GetRecordString()));
            Console.WriteLine(parser.Record.TrimEnd());            

            m_cs.ProcessNewRecord(rec);
        }

        /// <summary>
        /// This is the inbound form of InjectOutboundRecord: the trunk is the calling party and the
        /// extension or agent is the called party. tta is the time to answer, and acFlag marks the
        /// attendant field with '*'. ANI and DNIS are always written, even when empty.
        /// </summary>
        private void InjectInboundRecord(string mediaID, DateTime time, TimeSpan duration, int tta,
                                    string calledExtn, string trunk, string dd, string accountCode, string thirdparty, bool acFlag, string ani, string dnis, char callCompletionFlag = ' ')
        {
            sim.ResetSMDRRecord();

            sim.SetAccountCode(accountCode);
            sim.SetCallingParty(trunk);
            sim.SetCalledParty(calledExtn);
            sim.SetDigitsDialed(dd);
            sim.SetDurationTime(duration.Hours, duration.Minutes, duration.Seconds);
            sim.SetTimeToAnswer(tta);
            sim.SetRecordDate(time);
            sim.SetRecordTime(time);
            sim.SetThirdParty(thirdparty);
            sim.SetCallCompletion(callCompletionFlag);

            if (!string.IsNullOrEmpty(thirdparty))
            {
                sim.SetTransConf('X');
            }

            if (acFlag)
            {
                sim.SetAttendant('*');
            }

            sim.SetANI(ani);
            sim.SetDNIS(dnis);

            SX2KSMDRParser parser = new SX2KSMDRParser(time.Year);
            SX2KSMDRRecord rec = new SX2KSMDRRecord(m_stats.GetMedia(mediaID), m_stats, m_cs, parser, string.Empty);
            Assert.IsTrue(parser.Parse(sim.GetRecordString()));
            Console.WriteLine(parser.Record.TrimEnd());

            m_cs.ProcessNewRecord(rec);
        }

        /// <summary>
        /// Parses a ready-made ACD record string for media "1". It asserts that both the parse and
        /// ProcessRecord succeed before the record is handed to the sequencer.
        /// </summary>
        private void InjectACDRecord(string record)
        {
            SX2KACDParser acdParser = new SX2KACDParser();
            Assert.IsTrue(acdParser.Parse(record));
            SX2KACDRecord rec = new SX2KACDRecord(m_stats.GetMedia("1"), m_stats, m_cs, acdParser);
            Assert.IsTrue(rec.ProcessRecord());
            Console.WriteLine(acdParser.Record);

            m_cs.ProcessNewRecord(rec);
        }

        #endregion

        /// <summary>
        /// Traces the extension counters for code "1". An outbound 10 s call gives 1/10. An
        /// unanswered inbound call with no account code leaves 1/10. An answered ACD call gives
        /// 2/20, and a non-ACD call dialed to "1000" gives 3/30. So ACDCount on the extension grows
        /// for every call that carries code "1", whatever its direction.
        /// </summary>
        [Test]
        public void TestAccountCodeByExtn()
        {
            DateTime d = DateTime.Now;
            // The time is fixed at 11:15 today. Records stamped one minute later are still read
            // from the interval obtained for this time.
            d = new DateTime(d.Year, d.Month, d.Day, 11, 15, 0);
            AccountCodeByExtnInterval i = this.GetExtnIntervalData(d);

            Assert.AreEqual(0, i.ACDCount);
            Assert.AreEqual(0, i.ACDDuration);

            //Outbound
            this.InjectOutboundRecord("1", d, TimeSpan.FromSeconds(10), extn.ID, "T1", "16135990045", "1", string.Empty);

            Assert.AreEqual(1, i.ACDCount);
            Assert.AreEqual(10, i.ACDDuration);

            // Make inbound abandoned record with matching ring No Answer
            this.InjectInboundRecord("1", d.AddMinutes(1), TimeSpan.FromSeconds(10), 5, extn.ID, "T1", "P100 101 101", string.Empty, string.Empty, false, string.Empty, string.Empty);

            Assert.AreEqual(1, i.ACDCount);
            Assert.AreEqual(10, i.ACDDuration);

            //Inbound answered
            this.InjectInboundRecord("1", d.AddMinutes(1), TimeSpan.FromSeconds(10), 0, extn.ID, "T1", "P100 101 101", "1", string.Empty, false, string.Empty, string.Empty);

            Assert.AreEqual(2, i.ACDCount);
            Assert.AreEqual(20, i.ACDDuration);

            //NonACD
            this.InjectInboundRecord("1", d.AddMinutes(1), TimeSpan.FromSeconds(10), 6, extn.ID, "T1", "1000", "1", string.Empty, false, string.Empty, string.Empty);
            Assert.AreEqual(3, i.ACDCount);
            Assert.AreEqual(30, i.ACDDuration);
        }

        /// <summary>
        /// This test checks two views side by side: the agent interval counts every call with code
        /// "1" in ACDCount, and the account code's interval places each call in one bucket. After
        /// the outbound, ACD and non-ACD calls, each bucket holds 1 call of 10 s, and
        /// AccountCodeCount/Duration add up to 3/30.
        /// </summary>
        [Test]
        public void TestAccountCodeByAgent()
        {
            DateTime d = DateTime.Now;
            d = new DateTime(d.Year, d.Month, d.Day, 11, 15, 0);
            AccountCodeByAgentInterval i = this.GetAgentIntervalData(d);
            VoiceAccCodeInterval intvl = GetVoiceAccCodeInterval(d);

            Assert.AreEqual(0, i.ACDCount);
            Assert.AreEqual(0, i.ACDDuration);

            //Outbound
            this.InjectOutboundRecord("1", d, TimeSpan.FromSeconds(10), agent.ID, "T1", "16135990045", "1", string.Empty, 'C');

            Assert.AreEqual(1, i.ACDCount);
            Assert.AreEqual(10, i.ACDDuration);

            Assert.AreEqual(0, intvl.AccountCodeACDCount);
            Assert.AreEqual(0, intvl.AccountCodeACDDuration);

            Assert.AreEqual(0, intvl.AccountCodeNonACDCount);
            Assert.AreEqual(0, intvl.AccountCodeNonACDDuration);

            Assert.AreEqual(1, intvl.AccountCodeOutboundCount);
            Assert.AreEqual(10, intvl.AccountCodeOutboundDuration);

            Assert.AreEqual(1, intvl.AccountCodeCount);
            Assert.AreEqual(10, intvl.AccountCodeDuration);

            // Make inbound abandoned record with matching ring No Answer
            this.InjectInboundRecord("1", d.AddMinutes(1), TimeSpan.FromSeconds(10), 5, agent.ID, "T1", "P100 101 101", string.Empty, string.Empty, false, string.Empty, string.Empty);

            Assert.AreEqual(1, i.ACDCount);
            Assert.AreEqual(10, i.ACDDuration);

            Assert.AreEqual(0, intvl.AccountCodeACDCount);
            Assert.AreEqual(0, intvl.AccountCodeACDDuration);

            Assert.AreEqual(0, intvl.AccountCodeNonACDCount);
            Assert.AreEqual(0, intvl.AccountCodeNonACDDuration);

            Assert.AreEqual(1, intvl.AccountCodeOutboundCount);
            Assert.AreEqual(10, intvl.AccountCodeOutboundDuration);

            Assert.AreEqual(1, intvl.AccountCodeCount);
            Assert.AreEqual(10, intvl.AccountCodeDuration);

            //Inbound answered
            this.InjectInboundRecord("1", d.AddMinutes(1), TimeSpan.FromSeconds(10), 0, agent.ID, "T1", "P100 101 101", "1", string.Empty, false, string.Empty, string.Empty);

            Assert.AreEqual(2, i.ACDCount);
            Assert.AreEqual(20, i.ACDDuration);

            Assert.AreEqual(1, intvl.AccountCodeACDCount);
            Assert.AreEqual(10, intvl.AccountCodeACDDuration);

            Assert.AreEqual(0, intvl.AccountCodeNonACDCount);
            Assert.AreEqual(0, intvl.AccountCodeNonACDDuration);

            Assert.AreEqual(1, intvl.AccountCodeOutboundCount);
            Assert.AreEqual(10, intvl.AccountCodeOutboundDuration);

            Assert.AreEqual(2, intvl.AccountCodeCount);
            Assert.AreEqual(20, intvl.AccountCodeDuration);

            //NonACD
            this.InjectInboundRecord("1", d.AddMinutes(5), TimeSpan.FromSeconds(10), 6, agent.ID, "T1", "1000", "1", string.Empty, false, string.Empty, string.Empty, 'R');

            Assert.AreEqual(1, intvl.AccountCodeACDCount);
            Assert.AreEqual(10, intvl.AccountCodeACDDuration);

            Assert.AreEqual(1, intvl.AccountCodeNonACDCount);
            Assert.AreEqual(10, intvl.AccountCodeNonACDDuration);

            Assert.AreEqual(1, intvl.AccountCodeOutboundCount);
            Assert.AreEqual(10, intvl.AccountCodeOutboundDuration);

            Assert.AreEqual(3, intvl.AccountCodeCount);
            Assert.AreEqual(30, intvl.AccountCodeDuration);
        }

        /// <summary>
        /// Code "3" carries the true flag from Init. None of the four records, whether outbound,
        /// unanswered, ACD or non-ACD, pegs the agent's code "1" interval, which stays at 0/0
        /// throughout.
        /// </summary>
        [Test]
        public void TestClassificationCodeByAgent()
        {
            DateTime d = DateTime.Now;
            d = new DateTime(d.Year, d.Month, d.Day, 11, 15, 0);
            AccountCodeByAgentInterval i = this.GetAgentIntervalData(d);            

            Assert.AreEqual(0, i.ACDCount);
            Assert.AreEqual(0, i.ACDDuration);

            //Outbound
            this.InjectOutboundRecord("1", d, TimeSpan.FromSeconds(10), agent.ID, "T1", "16135990045", "3", string.Empty);

            //Classification records should not appear in Voice Account Code Statistics
            Assert.AreEqual(0, i.ACDCount);
            Assert.AreEqual(0, i.ACDDuration);

            // Make inbound abandoned record with matching ring No Answer
            this.InjectInboundRecord("1", d.AddMinutes(1), TimeSpan.FromSeconds(10), 5, agent.ID, "T1", "P100 101 101", string.Empty, string.Empty, false, string.Empty, string.Empty);

            Assert.AreEqual(0, i.ACDCount);
            Assert.AreEqual(0, i.ACDDuration);

            //Inbound answered
            this.InjectInboundRecord("1", d.AddMinutes(1), TimeSpan.FromSeconds(10), 0, agent.ID, "T1", "P100 101 101", "3", string.Empty, false, string.Empty, string.Empty);

            Assert.AreEqual(0, i.ACDCount);
            Assert.AreEqual(0, i.ACDDuration);

            //NonACD
            this.InjectInboundRecord("1", d.AddMinutes(1), TimeSpan.FromSeconds(10), 6, agent.ID, "T1", "1000", "3", string.Empty, false, string.Empty, string.Empty);

            Assert.AreEqual(0, i.ACDCount);
            Assert.AreEqual(0, i.ACDDuration);
        }

        /// <summary>
        /// An ACD answer record is injected first, then the matching inbound record carrying
        /// DefaultNonComplianceCodeID. The agent data for code "-1" counts the call as 1/10, but
        /// the agent's own ACDCountWithAccountCode stays at 0.
        /// </summary>
        [Test]
        [Description("Verifies that a default non-compliance account code doesn't increase the ACD Count with Account Code pegging")]
        public void TestNoACDCountPegOnDefaultClassificationCode()
        {
            DateTime d = DateTime.Now;
            d = new DateTime(d.Year, d.Month, d.Day, 11, 15, 0);
            AccountCodeByAgentInterval i = this.GetAgentIntervalDataForDefaultNonCompliance(d);

            Assert.AreEqual(0, i.ACDCount);
            Assert.AreEqual(0, i.ACDDuration);

            //ACD ANSWER
            InjectACDRecord(acdSim.CreateACDAnswerACD(d, "1", agent.ID, 0));

            // Make inbound abandoned record with matching ring No Answer
            this.InjectInboundRecord("1", d, TimeSpan.FromSeconds(10), 5, agent.ID, "T1", "P100 101 101", AccCode.DefaultNonComplianceCodeID, string.Empty, false, string.Empty, string.Empty);

            Assert.AreEqual(1, i.ACDCount);
            Assert.AreEqual(10, i.ACDDuration);

            // The agent's period data is cast to IntervalDataMgr to fetch the agent interval at d.
            // The false argument is passed to GetCreateInterval as it stands.
            VoiceAgentInterval intvl = ((IntervalDataMgr)agent.AgentByPeriod).GetCreateInterval(d, false) as VoiceAgentInterval;

            int assignedCount = intvl.ACDCountWithAccountCode;
            Assert.AreEqual(0, assignedCount, "Should not have pegged noncompliance code as acd count");
        }

        /// <summary>
        /// This mirrors the previous test with code "1": the same ACD answer and inbound pair pegs
        /// 1/10 on the agent's code data and raises ACDCountWithAccountCode to 1.
        /// </summary>
        [Test]
        [Description("Verifies that a normal account code increases the ACD Count with Account Code pegging")]
        public void TestACDCountPegOnNonDefaultClassificationCode()
        {
            DateTime d = DateTime.Now;
            d = new DateTime(d.Year, d.Month, d.Day, 11, 15, 0);
            AccountCodeByAgentInterval i = this.GetAgentIntervalData(d);

            Assert.AreEqual(0, i.ACDCount);
            Assert.AreEqual(0, i.ACDDuration);

            //ACD ANSWER
            InjectACDRecord(acdSim.CreateACDAnswerACD(d, "1", agent.ID, 0));

            // Make inbound abandoned record with matching ring No Answer
            this.InjectInboundRecord("1", d, TimeSpan.FromSeconds(10), 5, agent.ID, "T1", "P100 101 101", "1", string.Empty, false, string.Empty, string.Empty);

            Assert.AreEqual(1, i.ACDCount);
            Assert.AreEqual(10, i.ACDDuration);

            VoiceAgentInterval intvl = ((IntervalDataMgr)agent.AgentByPeriod).GetCreateInterval(d, false) as VoiceAgentInterval;

            int assignedCount = intvl.ACDCountWithAccountCode;
            Assert.AreEqual(1, assignedCount, "Should have pegged normal code as acd count");
        }
    }
}
