/*
 * Checks how a VoiceExtn reacts to make-busy, worktimer and call records while an agent is logged
 * in. Before each test, Init builds a dataset with agents 2000 and 2001, extension 1000 and
 * several make-busy codes. It loads a StatisticMgr chained to call accounting and a CallSequencer,
 * and registers a MediaObjectLinker for media "1". Each test sets the media server clock, logs the
 * agent in and then credits records produced by the simulation stream. Those records go through
 * CreateACDRecord, which parses them with the linker's secondary parser and processes them before
 * they are credited.
 */
using System;
using NUnit.Framework;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Devices;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.UnitTests.Common;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
	[TestFixture]
	public class PFWorktimerDeviceTests
	{
        #region SETUP

        /// <summary>
        /// Fields shared by the tests and rebuilt by Init before every test, so no test sees state
        /// left by another.
        /// </summary>
        private VoiceExtn extn;
        private VoiceAgent agent;
        private VoiceAgent agent2;
        private VoiceQueue queue;
        StatisticMgr m_stats;
        CallSequencer m_cs;
        SX2KACDSimulationStream sim;
        private MediaObjectLinker m_media;
        ObjectLinkerMgr mgr;

        /// <summary>
        /// CreateACDRecord copies the media server's ACDTime into each record, so this sets the
        /// time that later records are stamped with. SMDRTime is kept at the same value.
        /// </summary>
        private void SetMediaServerTime(DateTime mediaTime)
        {
			VoiceMediaServer ms = m_stats.GetMedia("1") as VoiceMediaServer;
			ms.ACDTime = mediaTime;
            ms.SMDRTime = mediaTime;
        }
        #endregion

        /// <summary>
        /// A make-busy with code 0 should put the extension in the MKB state without engaging the
        /// PF worktimer.
        /// </summary>
        [Test]
        public void ExtnCreditNormalMakeBusy()
        {
            SetMediaServerTime(DateTime.Now);
            LoginAgent();

            extn.CreditDevice(CreateACDRecord(sim.CreateACDSetMKB(DateTime.Now, extn.ID, agent.ID, 0)));
            Assert.IsFalse(extn.IsPFWorktimer, "PFWorktimer incorrectly engaged");
            Assert.AreEqual(AgentStates.MKB, extn.ExtensionNow.EventState, "ExtensionNow not being set to make busy");
            Assert.IsTrue(extn.IsMKB, "Extension not set to make busy");
        }

        /// <summary>
        /// Credits a refresh, then a worktimer record at the same time, then a refresh 20 seconds
        /// later. The extension's time in state is expected to be exactly 20 whole seconds; the int
        /// cast drops any fraction.
        /// </summary>
        [Test]
        public void ExtnPFWorktimerTimeInState()
        {
            SetMediaServerTime(DateTime.Now);
            LoginAgent();
            DateTime time = DateTime.Now;
            m_stats.GetMedia("1").CreditDevice(CreateACDRecord(sim.CreateRefreshRecord(time)));
            extn.CreditDevice(CreateACDRecord(sim.CreateACDWorktimer(time, extn.ID, agent.ID, 0)));
            m_stats.GetMedia("1").CreditDevice(CreateACDRecord(sim.CreateRefreshRecord(time.AddSeconds(20))));
            Assert.AreEqual(20, (int)extn.ExtensionNow.TimeInState.TotalSeconds, "Timespan invalid");
        }

        /// <summary>
        /// The MiTAI request carries reason -1, and the two ACD make-busy records (code 0, sequence
        /// numbers 13 and 14) and the outbound call follow it. The extension must still report make
        /// busy with code "-1" afterwards.
        /// </summary>
        [Test]
        public void ExtnCreditOutboundWhileOnSysMKB()
        {
            SetMediaServerTime(DateTime.Now);
            LoginAgent();

			extn.CreditDevice(CreateACDRecord(sim.CreateMiTAIAgentSetMKBWithReasonRequest(DateTime.Now, extn.ID, agent.ID, -1)));
			extn.CreditDevice(CreateACDRecord(sim.CreateACDSetMKBWithSeqNumber(DateTime.Now, extn.ID, agent.ID, 0, 13)));
			extn.CreditDevice(CreateACDRecord(sim.CreateACDSetMKBWithSeqNumber(DateTime.Now, extn.ID, agent.ID, 0, 14)));
			extn.CreditDevice(CreateACDRecord(sim.CreateACDMakeOutbound(DateTime.Now, extn.ID, agent.ID, 0)));

            Assert.IsTrue(extn.IsMKB && extn.MKBCode.ID == "-1", "Extension not set to SYS make busy");
        }

		/// <summary>
		/// Same sequence as the outbound case, but ends with a non-ACD inbound answer. Code "-1"
		/// must survive it.
		/// </summary>
		[Test]
		public void ExtnCreditNonACDInboundWhileOnSysMKB()
		{
			SetMediaServerTime(DateTime.Now);
			LoginAgent();

			// put on MIT transfer busy
			extn.CreditDevice(CreateACDRecord(sim.CreateMiTAIAgentSetMKBWithReasonRequest(DateTime.Now, extn.ID, agent.ID, -1)));
			extn.CreditDevice(CreateACDRecord(sim.CreateACDSetMKBWithSeqNumber(DateTime.Now, extn.ID, agent.ID, 0, 13)));
			extn.CreditDevice(CreateACDRecord(sim.CreateACDSetMKBWithSeqNumber(DateTime.Now, extn.ID, agent.ID, 0, 14)));

			// inbound call arrives
			extn.CreditDevice(CreateACDRecord(sim.CreateACDAnswerNonACD(DateTime.Now, extn.ID, agent.ID, 0)));

			Assert.IsTrue(extn.IsMKB && extn.MKBCode.ID == "-1", "Extension not set to SYS make busy");
		}

		#region Private Helpers

        /// <summary>
        /// Credits a login to both the extension and the agent so both see it. Each call to
        /// CreateACDRecord parses the string again and builds a separate record.
        /// </summary>
        private void LoginAgent()
        {
            extn.CreditDevice(CreateACDRecord(sim.CreateACDLogin(DateTime.Now, extn.ID, agent.ID, 0)));
            agent.CreditDevice(CreateACDRecord(sim.CreateACDLogin(DateTime.Now, extn.ID, agent.ID, 0)));
        }

        /// <summary>
        /// The string must be parsed before the record is built, because the record is constructed
        /// from the same parser and reads its parsed state. Calling this again overwrites that
        /// parser's content.
        /// </summary>
        private SX2KACDRecord CreateACDRecord(string recordString)
        {
			m_media.SecondaryParser.Parse(recordString);
			MediaServer media = m_stats.GetMedia("1");
			SX2KACDRecord rec = new SX2KACDRecord(media, m_stats, m_cs, m_media.SecondaryParser as IACDParser);
			// The record takes the media server's current ACDTime, as set by SetMediaServerTime.
			rec.ACDTime = ((VoiceMediaServer)media).ACDTime;
			rec.ProcessRecord();
			Assert.IsNotNull(rec, "Record is null");
			Assert.IsNotNull(((IACDRecord)rec).Parser, "Record's parser is null");
			// Only Failure is rejected here, so any other record return code passes. The parser,
			// however, must report exactly NoError.
			Assert.AreNotEqual(ACDRecordReturnCodes.Failure, ((IACDRecord)rec).LastError, "Record not processed correctly");
			Assert.AreEqual(ACDParserReturnCodes.NoError, ((IACDRecord)rec).Parser.LastError, "Record not parsed correctly");
			return rec;
        }

        #endregion

		/// <summary>
		/// Runs before every test. The dataset and make-busy codes must be complete before
		/// m_stats.Load, and the lookups after Load depend on it returning true.
		/// </summary>
		[SetUp]
		public void Init()
		{
			YoursiteFactory factory = new YoursiteFactory();

			// add global setting to disable CreditQNow Agent on ACD only if Agent is on ACD on this Queue
			TypeUtil.SetPropertyValue(jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.Settings, "CreditQNowAgentOnACDOnlyIfAgentOnACDThisQueue", false);

			// set up yoursite dataset
			Global.YoursiteDS = factory.CreateOneQueueOneAgentGroupOneAgent();
			// Adds agent 2001 and a membership row that places it in the dataset's first agent
			// group, alongside the factory's agent.
			Guid agentpkey2 = factory.AddAgent(Global.YoursiteDS, 2001, true, false);
			tblConfig_AgentGroupMembersRow aRow2 = Global.YoursiteDS.tblConfig_AgentGroupMembers
				.NewtblConfig_AgentGroupMembersRow();
			aRow2.Pkey = Guid.NewGuid();
			aRow2.FKAgent = agentpkey2;
			aRow2.FKAgentGroup = Global.YoursiteDS.tblConfig_AgentGroup[0].Pkey;

			aRow2.CreatedOn = DateTime.Now;
			aRow2.ModifiedOn = DateTime.Now;
			Global.YoursiteDS.tblConfig_AgentGroupMembers.AddtblConfig_AgentGroupMembersRow(aRow2);

			// Extension 1000 is the one Init fetches below and that every test credits.
			factory.AddExtn(Global.YoursiteDS, "1000", false);

			// setup enthusiast
			m_stats = new StatisticMgr();
			m_cs = new CallSequencer();
			CallAccountingMgr callAccountingMgr = new CallAccountingMgr();
			// Chains the managers: the StatisticMgr is handed the CallAccountingMgr, which is
			// handed the CallSequencer.
			callAccountingMgr.SetOnRecordAnalyzed(m_cs);
			m_stats.SetOnRecordAnalyzed(callAccountingMgr);

			// setup license
			LicenseInformation licenseInfo = new LicenseInformation();
			// The same license object is passed to both m_stats.Load and mgr.Load.
			licenseInfo.TotalCCPremiumEmployeeLicenses = 100;
			licenseInfo.IsLicensedForCCNetworkLicense = true;
			licenseInfo.SetAllocation(new LicenseAllocation());

			// setup some make busy codes
			m_stats.HideInReportPhoneNumbers = new jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberCollection();
			factory.AddMakeBusyCode(Global.YoursiteDS, "0", "Default", "1");
			factory.AddMakeBusyCode(Global.YoursiteDS, "1", "MkB1", "1");
			factory.AddMakeBusyCode(Global.YoursiteDS, "2", "MkB2", "1");

			// add sys code for PF Worktimer
			factory.AddMakeBusyCode(Global.YoursiteDS, "-3", "PFWKT", "1");

			Assert.IsTrue(m_stats.Load(licenseInfo));

			// Simulation stream for media "1" that builds the record strings the tests feed to
			// CreateACDRecord.
			sim = new SX2KACDSimulationStream("1", new SX2KACDParser());

			// save agent, queue and extn
			agent = m_stats.GetAgentByReportingDN("1", "2000") as VoiceAgent;
			Assert.IsNotNull(agent);

			agent2 = m_stats.GetAgentByReportingDN("1", "2001") as VoiceAgent;
			Assert.IsNotNull(agent2);

			extn = m_stats.GetExtn("1", "1000") as VoiceExtn;
			Assert.IsNotNull(extn);
            extn.IsCosted = true;

			queue = m_stats.GetQueue("1", "P100") as VoiceQueue;
			Assert.IsNotNull(queue);

			// record is not on an acd call (unlike sim.Record, which is on an acd call currently)
			Assert.AreEqual(AgentStates.Unknown, agent.GetOverridingState());

			// Set up media object linker
			VoiceMediaServer ms = (VoiceMediaServer)m_stats.GetMedia("1");
			// The linker's secondary parser is the one CreateACDRecord parses with.
			m_media = new MediaObjectLinker(ms.PKey, ms.ID, NodeTypes.SX2000ACD, m_stats, m_cs);

			m_media.StateMachine.SetStream(m_media.PrimaryStream);
			m_media.StateMachine.SetStream(m_media.SecondaryStream);

			// initialize object linker manager
			mgr = new ObjectLinkerMgr();
			// The linker is registered under its PKey before mgr.Load is called.
			mgr.Medias.Add(m_media.PKey, m_media);
			mgr.Load(null, licenseInfo, false);
		}
	}
}
