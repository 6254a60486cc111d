/*
 * Tests that an agent's state and active media follow a failover from node 1 to node 2. Before the
 * database loads, PreDBLoad points node 1's failover key and those of all agents on node 1 at node
 * 2, and turns on ACD hot desking for both nodes. PostInit sets a fixed base time. Each test
 * injects a refresh and an ACD login tagged "1", then a second login tagged "2" a minute later,
 * and further records tagged "2" or "1", before asserting on the agent or extension.
 */
using System;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
	[TestFixture]
	public class ResilientAgentTests : StatisticTesterBase
	{
		/// <summary>
		/// Set by PostInit to 08:00 today, so the minute offsets used by the records stay on the
		/// same day.
		/// </summary>
		DateTime baseTime;

		[Test]
		public void AgentRecognisesFailover()
		{
			InjectRecord("1", sim.CreateRefreshRecord(baseTime));
			InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID));
			// The same extension and agent log in again under "2" one minute later. The assertions
			// below expect the agent to stay Available with mediaServer2 as its active media.
			InjectRecord("2", sim.CreateACDLogin(baseTime.AddMinutes(1), extn.ID, agent.ID));
			Assert.AreEqual(AgentStates.Available, agent.GetOverridingState());
			Assert.AreEqual(mediaServer2, agent.ActiveMedia);
		}

		[Test]
		public void RegularWorktimerStateRespected()
		{
			InjectRecord("1", sim.CreateRefreshRecord(baseTime));
			InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID));
			InjectRecord("2", sim.CreateACDLogin(baseTime.AddMinutes(1), extn.ID, agent.ID));
			InjectRecord("2", sim.CreateACDRinging(baseTime.AddMinutes(1), queue.ID, agent.ID));
			InjectRecord("2", sim.CreateACDAnswerRemoteACD(baseTime.AddMinutes(1), queue.ID, agent.ID));
			// The worktimer record passes the agent ID twice, following the sim helper's parameter
			// order. After a ringing and remote answer, it should leave the agent ClosedOffline.
			InjectRecord("2", sim.CreateACDWorktimer(baseTime.AddMinutes(2), agent.ID, agent.ID));
			Assert.AreEqual(AgentStates.ClosedOffline, agent.GetOverridingState());
		}

		[Test]
		public void SoftwareWorktimerStateRespected()
		{
			// Hot desking is switched on before any record is injected, so the whole record
			// sequence is handled for a hot-desking agent. The test checks the extension's
			// IsPFWorktimer flag rather than the agent state.
			agent.IsHotdesking = true;
			InjectRecord("1", sim.CreateRefreshRecord(baseTime));
			InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID));
			InjectRecord("2", sim.CreateACDLogin(baseTime.AddMinutes(1), extn.ID, agent.ID));
			InjectRecord("2", sim.CreateACDRinging(baseTime.AddMinutes(1), queue.ID, agent.ID));
			InjectRecord("2", sim.CreateACDAnswerRemoteACD(baseTime.AddMinutes(1), queue.ID, agent.ID));
			InjectRecord("2", sim.CreateACDWorktimer(baseTime.AddMinutes(2), agent.ID, agent.ID));
			Assert.IsTrue(extn.IsPFWorktimer, "PFWorktimer set to false");
		}

		[Test]
		[Ignore("")]
		public void SoftwareWorktimerStateRespectedEvenWhenRequestRecordTimeIsAhead()
		{
			InjectRecord("1", sim.CreateRefreshRecord(baseTime));
			InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID));
			InjectRecord("2", sim.CreateACDLogin(baseTime.AddMinutes(1), extn.ID, agent.ID));
			InjectRecord("2", sim.CreateACDRinging(baseTime.AddMinutes(1), queue.ID, agent.ID));
			InjectRecord("2", sim.CreateACDAnswerRemoteACD(baseTime.AddMinutes(1), queue.ID, agent.ID));
			InjectRecord("2", sim.CreateACDWorktimer(baseTime.AddMinutes(2), agent.ID, agent.ID));
			// The set-MKB request is stamped at base time plus 3 minutes. That is ahead of the
			// remove-worktimer and set-MKB records that follow at plus 2.
			InjectRecord("1", sim.CreateMiTAIAgentSetMKBWithReasonRequest(baseTime.AddMinutes(3), agent.ID, agent.ID, -3));
			InjectRecord("2", sim.CreateACDRemoveWorktimer(baseTime.AddMinutes(2), agent.ID, agent.ID));
			InjectRecord("2", sim.CreateACDSetMKB(baseTime.AddMinutes(2), agent.ID, agent.ID));
			InjectRecord("2", sim.CreateACDSetMKB(baseTime.AddMinutes(2), agent.ID, agent.ID));
			Assert.AreEqual(AgentStates.ClosedOffline, agent.GetOverridingState());
		}

		[Test]
		[Ignore("")]
		public void SoftwareWorktimerStateNotRespectedWhenRequestRecordTimeIsFarBehind()
		{
			InjectRecord("1", sim.CreateRefreshRecord(baseTime));
			InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID));
			InjectRecord("2", sim.CreateACDLogin(baseTime.AddMinutes(1), extn.ID, agent.ID));
			InjectRecord("2", sim.CreateACDRinging(baseTime.AddMinutes(1), queue.ID, agent.ID));
			InjectRecord("2", sim.CreateACDAnswerRemoteACD(baseTime.AddMinutes(1), queue.ID, agent.ID));
			InjectRecord("2", sim.CreateACDWorktimer(baseTime.AddMinutes(2), agent.ID, agent.ID));
			// Unlike the previous test, the request is stamped at base time. That is 2 minutes
			// behind the worktimer records around it.
			InjectRecord("1", sim.CreateMiTAIAgentSetMKBWithReasonRequest(baseTime, agent.ID, agent.ID, -3));
			InjectRecord("2", sim.CreateACDRemoveWorktimer(baseTime.AddMinutes(2), agent.ID, agent.ID));
			InjectRecord("2", sim.CreateACDSetMKB(baseTime.AddMinutes(2), agent.ID, agent.ID));
			InjectRecord("2", sim.CreateACDSetMKB(baseTime.AddMinutes(2), agent.ID, agent.ID));
			Assert.AreEqual(AgentStates.ClosedOffline, agent.GetOverridingState());
		}

		public override void PostInit()
		{
			baseTime = DateTime.Today.AddHours(8);
		}

		protected override void PreDBLoad()
		{
			// LINQ First throws InvalidOperationException if the node table has no row with NodeID
			// 1 or 2.
			Guid node1Key = Global.YoursiteDS.tblEnterpriseConfig_Node.OfType<jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_NodeRow>().First(x => x.NodeID == 1).Pkey;
			Guid node2key = Global.YoursiteDS.tblEnterpriseConfig_Node.OfType<jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_NodeRow>().First(x => x.NodeID == 2).Pkey;
			// Makes node 2 the failover target of node 1.
			Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(node1Key).FKFailOver = node2key;
			SetHotdesking(node1Key);
			SetHotdesking(node2key);
			// Only agents whose FKNode is node 1 get node 2 as their failover.
			foreach (
				jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentRow agentRow in
					Global.YoursiteDS.tblConfig_Agent.OfType
						<
						jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentRow>()
						.Where(x => x.FKNode == node1Key))
			{
				agentRow.FKFailOver = node2key;
			}
		}

		/// <summary>
		/// Despite the parameter name, this is called for both nodes. It flags the first MiTAI
		/// attribute row for the given node as having ACD hot desking, and throws if that node has
		/// none.
		/// </summary>
		void SetHotdesking(Guid node1Key)
		{
			Global.YoursiteDS.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.OfType<jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow>().First(
				row => row.FKNode == node1Key).HasACDHotDesking = true;
		}
	}
}
