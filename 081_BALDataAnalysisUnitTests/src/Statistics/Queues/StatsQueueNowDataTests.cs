/*
 * Builds a site with three extensions, two agents, two agent groups and two queues in yf, then
 * Init looks them up through m_stats. Each test replays an ordered stream of records with
 * InjectRecord and asserts on the result. One test checks how many devices the queue P207 reports
 * as present. The other checks an agent's overriding state after a series of login and logout
 * requests.
 */
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using System;
using jaltaRen.BAL.DataAnalysis;

namespace BAL.DataAnalysis.UnitTests.Statistics.Queues
{
	[TestFixture]
	internal class StatsQueueNowDataTests : StatisticTesterBase
	{
		
		/// <summary>
		/// These hold the devices Init fetches by site "1" and the numbers configured in
		/// AdditionalInitializaitons.
		/// </summary>
		protected VoiceQueue queueNow1;
		protected AgentGrp agentGroup1;
		protected VoiceAgent agent1;
		protected VoiceAgent agent2;
		protected Extn extn1;

		/// <summary>
		/// Agent 2020 joins group 502 only, while 2030 joins both 502 and 504. Group 502 serves
		/// queue P207 and group 504 serves P508. Extension 4#026 is never fetched into a field, but
		/// it appears as a device in the first test's records.
		/// </summary>
		public override void AdditionalInitializaitons()
		{
			yf.AddExtn(Global.YoursiteDS, "1030", true);
			yf.AddExtn(Global.YoursiteDS, "1040", true);
			yf.AddExtn(Global.YoursiteDS, "4#026", true);

			Guid agent8Guid = yf.AddAgent(Global.YoursiteDS, 2020, true, true);
			Guid agent11Guid = yf.AddAgent(Global.YoursiteDS, 2030, true, true);

			Guid ag1Guid = yf.AddAgentGroup(Global.YoursiteDS, 502, 0);
			Guid ag3Guid = yf.AddAgentGroup(Global.YoursiteDS, 504, 0);

			Guid queue1Guid = yf.AddQueue(Global.YoursiteDS, "P207", "207");
			Guid queue2Guid = yf.AddQueue(Global.YoursiteDS, "P508", "508");

			yf.AddAgentToAgentGroup(Global.YoursiteDS, agent8Guid, ag1Guid);
			yf.AddAgentToAgentGroup(Global.YoursiteDS, agent11Guid, ag1Guid);
			// Because 2030 also sits in group 504, the first test can clear its presence in group
			// 502 alone.
			yf.AddAgentToAgentGroup(Global.YoursiteDS, agent11Guid, ag3Guid);

			yf.AddAgentGroupToQueue(Global.YoursiteDS, ag1Guid, queue1Guid, 1);
			yf.AddAgentGroupToQueue(Global.YoursiteDS, ag3Guid, queue2Guid, 1);
		}

		[SetUp]
		public override void Init()
		{
			// base.Init runs before the lookups, which read from m_stats. Each Assert.IsNotNull
			// stops setup as soon as a lookup finds nothing.
			base.Init();
			queueNow1 = (VoiceQueue)m_stats.GetQueue("1", "P207");
			Assert.IsNotNull(queueNow1);

			agent1 = (VoiceAgent)m_stats.GetAgentByReportingDN("1", "2020");
			Assert.IsNotNull(agent1);

			agent2 = (VoiceAgent)m_stats.GetAgentByReportingDN("1", "2030");
			Assert.IsNotNull(agent2);

			agentGroup1 = m_stats.GetAgentGrp("1", "502");
			Assert.IsNotNull(agentGroup1);

			extn1 = m_stats.GetExtn("1", "1030");
			Assert.IsNotNull(extn1);
		}

		/// <summary>
		/// Agent2 is marked absent from P207 and from group 502 before the records are replayed.
		/// Later records still show 2030 taking calls, and the queue must keep only one present
		/// device.
		/// </summary>
		[Test]
		public void QueuePresentStateNotChangedIfNotPresentInAgentGroupButRinging()
		{
			agent1.IsHotdesking = true;
			agent2.IsHotdesking = true;

			// These two records use the overload with no site argument, unlike the "1" passed in
			// the extension test.
			base.InjectRecord("12A0606321030   2020   00");
			base.InjectRecord("15A0606401040   2030   00");
			// Presence is cleared both in the queue's now data and in the agent's own presence
			// data for group 502, which sets up the "not present in agent group" condition.
			queueNow1.QueueNow.SetPresence(agent2, false);
			agent2.PresenceData.SetPresentIn(agentGroup1, false);

			// The pipe-separated records that follow reference 4#026, 207, 2020, 2030 and 502.
			// They are injected in the order given, and the final count depends on that whole
			// sequence.
			base.InjectRecord("--y061028|68|1|50|4#026-|226630340|3008|158|7|3411|54C2A86BFD3C053BC303||||");
			base.InjectRecord("--y061029|69|4|50|207-|257218076|3030|357|10|3412|0|7|9204|4#026|4#026|207||3411|7|9204|||||0|54C2A86BFD3C053BC303|||");
			
			base.InjectRecord("--y061029|70|1|49|2020-|257180876|3010|385|10|3412|7|9204|4#026|4#026|207||3411|7|9204|207|207|207||0|7|9204|502|502|207||0|207|54C2A86BFD3C053BC303|||7|9204|207|207|207||0|");
			base.InjectRecord("--y061029|71|4|53|207-|257218076|3030|293|6|3412|0|7|9204|502|502|||0|7|9204|2020|2020 2020|||3412|54C2A86BFD3C053BC303|||");
			base.InjectRecord("--y061029|72|1|49|4#026-|226630340|3003|32|1|3411|7|9204|207|207|207||3412|7|9204|||207||0|54C2A86BFD3C053BC303|||");

			base.InjectRecord("--y061031|73|1|49|2020-|257180876|3005|78|2|3412|7|9204|4#026|4#026|207||3411|7|9204|2020|2020 2020|207||0|54C2A86BFD3C053BC303|||");
			base.InjectRecord("--y061031|74|1|49|4#026-|226630340|3005|73|2|3411|7|9204|2020|2020 2020|207||3412|7|9204|2020|2020 2020|207||3412|54C2A86BFD3C053BC303|||");
			base.InjectRecord("--y061034|75|1|50|4#026-|226630340|3007|133|5|3411|54C2A86BFD3C053BC303|||2020|");
			base.InjectRecord("--y061034|76|1|50|2020-|257180876|3008|150|7|3412|54C2A86BFD3C053BC357|54C2A86BFD3C053BC303||4#026|");
			base.InjectRecord("--y061040|77|1|49|2030-|257229236|3010|197|10|3414|7|9204|2020|2020 2020|2030||3412|7|9204|||2030||0|7|9204|||||0|2030|54C2A86BFD3C053BC357|||7|9204|||2030||0|");
			base.InjectRecord("--y061040|78|1|49|2020-|257180876|3003|32|1|3412|7|9204|2030|2030 2030|2030||3414|7|9204|||2030||0|54C2A86BFD3C053BC357|54C2A86BFD3C053BC303||");
			base.InjectRecord("--y061042|79|1|49|2030-|257229236|3005|78|2|3414|7|9204|2020|2020 2020|2030||3412|7|9204|2030|2030 2030|2030||0|54C2A86BFD3C053BC357|||");
			base.InjectRecord("--y061042|80|1|49|2020-|257180876|3005|73|2|3412|7|9204|2030|2030 2030|2030||3414|7|9204|2030|2030 2030|2030||3414|54C2A86BFD3C053BC357|54C2A86BFD3C053BC303||");
			base.InjectRecord("30G061044P207   2030   00");
			base.InjectRecord("--y061044|81|1|50|2020-|257180876|3012|238|6|3412|0|54C2A86BFD3C053BC41E|54C2A86BFD3C053BC303|54C2A86BFD3C053BC357|");
			base.InjectRecord("--y061044|82|1|49|4#026-|226630340|3005|97|2|3411|7|9204|2030|2030 2030|||3414|7|9204|2020|2020 2020|||0|54C2A86BFD3C053BC41E|54C2A86BFD3C053BC303||");
			base.InjectRecord("--y061044|83|1|49|2030-|257229236|3005|97|2|3414|7|9204|4#026|4#026|207||3411|7|9204|2020|2020 2020|207||0|54C2A86BFD3C053BC41E|54C2A86BFD3C053BC357||");
			base.InjectRecord("32N0610472030   2030   00");
			base.InjectRecord("--y061046|84|1|50|4#026-|226630340|3007|133|5|3411|54C2A86BFD3C053BC41E|||2030|");
			base.InjectRecord("--y061046|85|1|50|2030-|257229236|3008|150|7|3414|54C2A86BFD3C053BC458|54C2A86BFD3C053BC41E||4#026|");
			base.InjectRecord("--y061053|86|1|49|2030-|257229236|3006|124|4|3414|7|9204|00008||||0|54C2A86BFD3C053BC458|||");
			base.InjectRecord("--y061057|87|1|49|2030-|257229236|3001|10|6|3414|0|54C2A86BFD3C053BC458|||");
			base.InjectRecord("--y061057|88|1|49|2030-|257229236|3010|201|10|3414|7|9204|4#026|4#026|207||3411|7|9204|207|207|207||0|7|9204|||||0|207|54C2A86BFD3C053BC41E|||7|9204|207|207|207||0|");

			// Expects one device present, so agent2, cleared above, is not counted again despite
			// its activity in the records.
			Assert.AreEqual(1, queueNow1.QueueNow.DevicesPresent.Count);
		}



		/// <summary>
		/// Expects agent1 to stay Ready rather than fall to Idle after logout and login requests,
		/// an ACD answer and an ACD logout.
		/// </summary>
		[Test]
		public void AgentStateNotChangedToIdleIfMiTAIAgentLoginRequest()
		{
			string callingpc = "1.1.1.1";
			string callingServer = "server";

			agent1.IsHotdesking = true;
			agent2.IsHotdesking = true;

			DateTime time;
			// Every record below is stamped time+1s, so their effect rests only on the order of
			// injection.
			time = DateTime.Now.Date.AddHours(8);

			// The logout request passes agent1.ID in both ID positions.
			String str1 = sim.CreateMiTAIAgentLogoutRequest(time.AddSeconds(1), agent1.ID, agent1.ID, 0, callingpc, callingServer);
			base.InjectRecord(str1);

			String str2 = sim.CreateMiTAIAgentLoginRequest(time.AddSeconds(1), extn1.ID, agent1.ID, 0, callingpc, callingServer);
			base.InjectRecord(str2);

			String str3 = sim.CreateACDLogin(time.AddSeconds(1), extn1.ID, agent1.ID, 0);
			base.InjectRecord(str3);

			String str4 = sim.CreateACDAnswerACD(time.AddSeconds(1), queueNow1.ID, agent1.ID, 0);
			base.InjectRecord(str4);

			String str5 = sim.CreateMiTAIAgentLogoutRequest(time.AddSeconds(1), agent1.ID, agent1.ID, 0, callingpc, callingServer);
			base.InjectRecord(str5);

			// Here agent1.ID takes the first ID position and agent2.ID the second. Agent2 is then
			// logged in on extn1, the extension agent1 used.
			String str6 = sim.CreateMiTAIAgentLogoutRequest(time.AddSeconds(1), agent1.ID, agent2.ID, 0, callingpc, callingServer);
			base.InjectRecord(str6);

			String str7 = sim.CreateMiTAIAgentLoginRequest(time.AddSeconds(1), extn1.ID, agent2.ID, 0, callingpc, callingServer);
			base.InjectRecord(str7);

			// The ACD logout names agent1 on extn1 after agent2 has been logged in there.
			String str8 = sim.CreateACDLogout(time.AddSeconds(1), extn1.ID, agent1.ID, 0);
			base.InjectRecord(str8);
						
			Assert.AreEqual(AgentStates.Ready, agent1.GetOverridingState());
		}


	}
}
