/*
 * Before each NUnit test, builds a blank site with one cluster that holds a voice node numbered 1
 * and an email node numbered 2, four agents, three agent groups and four queues. It then loads
 * statistics and registers one media object linker per node with a new ObjectLinkerMgr. The
 * statistics manager, call accounting manager and call sequencer are chained through
 * SetOnRecordAnalyzed. Derived tests use the protected agent and media fields, and GetMediaLinker,
 * to drive events. PostInit runs after the linkers load and before default agent presence is set.
 */
using System;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Statistics;
using  jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallAccounting;

using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;


namespace jaltaRen.UnitTests.Common {

	public class AGPTesterBase: TesterBase {

		/// <summary>
		/// Built in Init, one for each node, and registered through AddMedia.
		/// </summary>
		protected MediaObjectLinker m_voiceMedia;
		protected MediaObjectLinker m_emailMedia;

		protected VoiceMediaServer voiceMediaServer = null;
		protected MCCMediaServer emailMediaServer = null;

		protected Guid DefaultClusterKey;

		protected MCCAgent emailAgentForEmail = null;
		protected VoiceAgent voiceAgentForVoice = null;
		protected VoiceAgent voiceAgentForHybrid = null;
		protected MCCAgent emailAgentForHybrid = null;

		
		[SetUp]
		public virtual void Init() {
            // This is a static global setting, so the zero value stays in effect for every later
            // test in the process.
            StatisticGlobal.Settings.SMDRReorderBufferReleaseIntervalInSeconds = 0;

			yf = new YoursiteFactory();
			Global.YoursiteDS = yf.CreateBlankOnlySite();


			Guid clusterKey = yf.AddCluster( Global.YoursiteDS,"ClusterName" );

			int nVoiceNodeNumber = 1;
			yf.Add3300MiTAINode( Global.YoursiteDS, nVoiceNodeNumber, false, clusterKey);

			int nEmailNodeNumber = 2;
			yf.AddMCCNode( Global.YoursiteDS, nEmailNodeNumber, clusterKey, NodeTypes.MCCEmail/* IP-Blue(MCC) */);
			
			// The last argument matches a node number, so the lookups after Load find 2001 and
			// 2003 under "1" and 2002 and 2004 under "2".
			Guid voiceAgentForVoiceKey = yf.AddAgent( Global.YoursiteDS, 2001, true, true, "1");
			Guid emailAgentForEmailKey = yf.AddAgent( Global.YoursiteDS, 2002, true, true, "2");
			Guid voiceAgentForHybridKey = yf.AddAgent( Global.YoursiteDS, 2003, true, true, "1");
			Guid emailAgentForHybridKey = yf.AddAgent( Global.YoursiteDS, 2004, true, true, "2");

			Guid voiceAgentGroupForVoice = yf.AddAgentGroup( Global.YoursiteDS, 301, 0 );
			Guid voiceAgentGroupForHybrid = yf.AddAgentGroup( Global.YoursiteDS, 302, 0 );
			Guid emailAgentGroupForEmail = yf.AddAgentGroup( Global.YoursiteDS, 303, 0 );

			Guid voiceQueueForVoice = yf.AddQueue( Global.YoursiteDS, "P401", "0401" );
			Guid voiceQueueForHybrid = yf.AddQueue( Global.YoursiteDS, "P402", "0402" );
			Guid emailQueueForEmail = yf.AddQueue( Global.YoursiteDS, "P403", "0403" );
			Guid emailQueueForHybrid = yf.AddQueue( Global.YoursiteDS, "P404", "0404" );

			yf.AddAgentToAgentGroup( Global.YoursiteDS, voiceAgentForVoiceKey, voiceAgentGroupForVoice );
			yf.AddAgentToAgentGroup( Global.YoursiteDS, voiceAgentForHybridKey, voiceAgentGroupForHybrid );
			yf.AddAgentToAgentGroup( Global.YoursiteDS, emailAgentForEmailKey, emailAgentGroupForEmail );
			// Both email agents join group 303, so that group serves emailQueueForEmail and
			// emailQueueForHybrid.
			yf.AddAgentToAgentGroup( Global.YoursiteDS, emailAgentForHybridKey, emailAgentGroupForEmail );

			yf.AddAgentGroupToQueue( Global.YoursiteDS, voiceAgentGroupForVoice, voiceQueueForVoice, 1 );
			yf.AddAgentGroupToQueue( Global.YoursiteDS, voiceAgentGroupForHybrid, voiceQueueForHybrid, 1 );
			yf.AddAgentGroupToQueue( Global.YoursiteDS, emailAgentGroupForEmail, emailQueueForEmail, 1 );
			yf.AddAgentGroupToQueue( Global.YoursiteDS, emailAgentGroupForEmail, emailQueueForHybrid, 1 );

			m_stats = new StatisticMgr();
            m_cs = new CallSequencer();
            var cam = new CallAccountingMgr();

            cam.SetOnRecordAnalyzed( m_cs );
            m_stats.SetOnRecordAnalyzed( cam );

			license = CreateLicense();
			license.SetAllocation(new jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseAllocation());
			Global.License = license;

			// This runs after the site and Global.License are set, because every agent and media
			// lookup below reads from the loaded statistics.
			Assert.IsTrue( m_stats.Load() );

			sim = new SX2KACDSimulationStream( "1", new SX2KACDParser() );

			voiceAgentForVoice = m_stats.GetAgentByReportingDN( "1", "2001" ) as VoiceAgent;
			Assert.IsNotNull( voiceAgentForVoice );
			emailAgentForEmail = m_stats.GetAgentByReportingDN( "2", "2002" ) as MCCAgent;
			Assert.IsNotNull( emailAgentForEmail );

			voiceAgentForHybrid = m_stats.GetAgentByReportingDN( "1", "2003" ) as VoiceAgent;
			Assert.IsNotNull( voiceAgentForHybrid );
			emailAgentForHybrid = m_stats.GetAgentByReportingDN( "2", "2004" ) as MCCAgent;
			Assert.IsNotNull( emailAgentForHybrid );

			// The direct cast throws if media "1" is not a VoiceMediaServer. The email lookup
			// below uses as, which gives null instead.
			voiceMediaServer = (VoiceMediaServer)m_stats.GetMedia("1");
			m_voiceMedia = new MediaObjectLinker(voiceMediaServer.PKey, voiceMediaServer.ID, NodeTypes.ICP3300withMiTAI, m_stats, m_cs);
			// Both the primary and the secondary stream are handed to the same state machine, and
			// the email linker does the same.
			m_voiceMedia.StateMachine.SetStream(m_voiceMedia.PrimaryStream);
			m_voiceMedia.StateMachine.SetStream(m_voiceMedia.SecondaryStream);

			emailMediaServer = m_stats.GetMedia("2") as MCCMediaServer;
			m_emailMedia = new MediaObjectLinker(emailMediaServer.PKey, emailMediaServer.ID, NodeTypes.MCCEmail/* IP-Blue(MCC) */, m_stats, m_cs);
			m_emailMedia.StateMachine.SetStream(m_emailMedia.PrimaryStream);
			m_emailMedia.StateMachine.SetStream(m_emailMedia.SecondaryStream);

			mgr = new ObjectLinkerMgr();
			AddMedia(m_voiceMedia);
			AddMedia(m_emailMedia);
			// Load runs only after both linkers are added through AddMedia.
			mgr.Load(null, license, false);

			PostInit();
			m_stats.SetDefaultAgentPresence();
		}

		/// <summary>
		/// A null or empty id selects the voice linker. An id that is not in mediasById returns
		/// null.
		/// </summary>
		protected override MediaObjectLinker GetMediaLinker(string media) 
		{
			MediaObjectLinker linker = null;
			if (string.IsNullOrEmpty(media))
				linker = m_voiceMedia;
			else if (mediasById.ContainsKey(media))
				linker = mediasById[media];
			return linker;
		}
	}
}
