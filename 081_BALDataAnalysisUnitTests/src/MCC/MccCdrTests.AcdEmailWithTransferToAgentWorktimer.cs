/*
 * Runs one MCC email scenario through call-record analysis and checks the conversation detail
 * segments it yields. The test builds one tenant with an email media server, three agents, three
 * agent groups and a queue with a work timer. It then injects a scripted series of MCC records. In
 * that script, agent 4010 answers a queued email, transfers it to agent 4011 and sits in a work
 * timer while 4011 answers and completes it. Finally it reads the segments, checks their count and
 * passes them to AcdEmailWithTransferToAgentWorktimer_ValidateCDR.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NUnit.Framework;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.MCC
{
	public partial class MccCdrTests : GenericSipTestBase
	{
		[Test]
		public void AcdEmailWithTransferToAgentWorktimer()				// Task 142
		{
			#region pre-Test Database Setup
			// Every create and inject call below takes this id, so all servers, agents, queues and
			// records share one tenant.
			const Int32 tenentId = 3;

			// create server...
			MCCMediaServer mccServer = CreateMccMediaServer(tenentId, NodeTypes.MCCEmail);

			// create agents...
			MCCAgent agent1 = CreateMccAgent(tenentId, 4010, "Dana", "Whitfield");
			MCCAgent agent2 = CreateMccAgent(tenentId, 4011, "Sam", "Porter");
			MCCAgent agent3 = CreateMccAgent(tenentId, 4012, "Bobby", "Orr");

			// create agent groups...
			AgentGrp ag1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), tenentId, "001", "ag1", new Agent[] { agent1 });
			// The queue below is built with ag1 only, so agent 4011 in ag2 receives the email
			// through the transfer record, not through queue membership.
			AgentGrp ag2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), tenentId, "002", "ag2", new Agent[] { agent2 });
			AgentGrp ag3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), tenentId, "003", "ag3", new Agent[] { agent3 });

			// create a queue...
			MCCQueue queue = CreateMccQueue(mccServer.PKey, "3101", string.Empty, "EQ1", new AgentGrp[] { ag1 });
			// The agent 4010 SETWT and REMWT records injected later lie 30 seconds apart, the same
			// figure passed here.
			EnableWorkTimer(ref queue, 30);
			#endregion

			CreateAccountCode("-1", "Non Compliant", true);
			CreateAccountCode("1", "Dog Meat", true);
			CreateAccountCode("2", "Fake News", true);
			CreateAccountCode("3", ": )", true);
			CreateAccountCode("4", "Bank Account", false);
			CreateAccountCode("5", "Account Dracula", false);

			// sequence - server restart
			InjectMccRecord("PFEM1,001,2018/04/03 15:28:01,REFRESHSTART,", tenentId);
			// sequence # 1 - agent 4010 login ( this causes AgentState([agent]:Login:AGENT) )
			InjectMccRecord("PFEM1,002,2018/04/03 15:28:30,LOGIN,4010,,,", tenentId);
			// Each agent logs in and joins its group in the same second, before any contact rings.
			InjectMccRecord("PFEM1,003,2018/04/03 15:28:30,JOINGRP,4010,,,,", tenentId);
			// sequence # 1 - agent 4011 login ( this causes AgentState([agent]:Login:AGENT) )
			InjectMccRecord("PFEM1,004,2018/04/03 15:28:34,LOGIN,4011,,,", tenentId);
			InjectMccRecord("PFEM1,005,2018/04/03 15:28:34,JOINGRP,4011,,,,", tenentId);
			// sequence # 2 - ACD call starts in proxy with case number (this causes ConversationStart([email])
			InjectMccRecord("PFEM1,006,2018/04/03 15:29:26,CLIENTMSGDETAIL,1EJkk7,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>1EJkk7</TicketId>,", tenentId);
			InjectMccRecord("PFEM1,007,2018/04/03 15:29:26,CLIENTMSGDETAIL,1EJkk7,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>dana.whitfield@corp.example</Email>,", tenentId);
			// The email enters queue 3101 here, one second before it rings at agent 4010.
			InjectMccRecord("PFEM1,008,2018/04/03 15:29:40,QACDDELIVERED,3101,2018/04/03 15:29:39,,dana.whitfield@corp.example,0,1EJkk7,NewCase,,NewCase,Queue,,Dana Whitfield,dana.whitfield@corp.example,,dana.home@mail.example,TransferTest [CSE: 9yBKF8 TKT: 1EJkk7],2018/04/03 15:29:25", tenentId);
			// sequence # 3 - ACD call delivered to agent
			InjectMccRecord("PFEM1,009,2018/04/03 15:29:41,RINGACD,4010,3101,Dana Whitfield,,1EJkk7,1,", tenentId);
			InjectMccRecord("PFEM1,010,2018/04/03 15:29:42,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", tenentId);
			// The queue clears the contact to Agent 4010 after the ring, marking the hand-off from
			// queue to agent.
			InjectMccRecord("PFEM1,011,2018/04/03 15:29:43,QACDCLEARED,3101,2018/04/03 15:29:40,,,0,1EJkk7,ACDDelivered,Agent,4010,", tenentId);
			// sequence # 4 - agent answers their ACD call
			InjectMccRecord("PFEM1,012,2018/04/03 15:30:04,ANSACD,4010,3101,Dana Whitfield,,1EJkk7,", tenentId);
			// sequence # 13 - agent transfers the email call (to agent EQ from worktimer)
			InjectMccRecord("PFEM1,013,2018/04/03 15:30:38,QCOMPLETE,3101,2018/04/03 15:29:26,2018/04/03 15:30:04,Dana Whitfield,,,1EJkk7,,4010,TransfFrom,Agent,4011,", tenentId);
			// agent transitions to "Not Ready (work timer)" and receives new email: 
			InjectMccRecord("PFEM1,014,2018/04/03 15:30:38,IDLE,4010,1EJkk7,,", tenentId);		// cause Ticket(1EJkk7):Status Not Ready
			// The work timer for agent 4010 starts in the same second as the transfer, so the
			// first agent's wrap-up overlaps the second agent's ringing.
			InjectMccRecord("PFEM1,015,2018/04/03 15:30:38,SETWT,4010,1EJkk7,", tenentId);
			InjectMccRecord("PFEM1,016,2018/04/03 15:30:38,RINGACD,4011,3101,Dana Whitfield,,1EJkk7,0,", tenentId);
			InjectMccRecord("PFEM1,017,2018/04/03 15:30:38,SETMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", tenentId);
			// agent answers their transferred email: 
			InjectMccRecord("PFEM1,018,2018/04/03 15:30:53,ANSACD,4011,3101,Dana Whitfield,,1EJkk7,", tenentId);
			// agent worktimer expires (and agent is now in Ready state)
			InjectMccRecord("PFEM1,019,2018/04/03 15:31:08,REMWT,4010,,,1EJkk7,", tenentId);
			// Removing the work timer and the busy mark together returns agent 4010 from work
			// timer to ready.
			InjectMccRecord("PFEM1,020,2018/04/03 15:31:08,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", tenentId);
			// sequence # 20 - agent completes the transferred contact
			InjectMccRecord("PFEM1,021,2018/04/03 15:31:49,QCOMPLETE,3101,2018/04/03 15:29:26,2018/04/03 15:30:53,Dana Whitfield,,,1EJkk7,,4011,AnsWithReply,Agent,4011,", tenentId);
			// After completing, agent 4011 also goes idle and into a work timer on the same
			// ticket.
			InjectMccRecord("PFEM1,022,2018/04/03 15:31:49,IDLE,4011,1EJkk7,,", tenentId);
			InjectMccRecord("PFEM1,023,2018/04/03 15:31:49,SETWT,4011,1EJkk7,", tenentId);
			// These two records are injected in timestamp order, so the record numbered 025 goes
			// in before 024.
			InjectMccRecord("PFEM1,025,2018/04/03 15:32:24,REMMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", tenentId);
			InjectMccRecord("PFEM1,024,2018/04/03 15:32:25,REMWT,4011,,,1EJkk7,", tenentId);
			// agents signout to wrap things up...
			InjectMccRecord("PFEM1,026,2018/04/03 15:32:40,LOGOUT,4010,Whitfield Dana,,", tenentId);
			// Both logged-in agents log out last, closing their sessions. Agent 4012 never logs
			// in.
			InjectMccRecord("PFEM1,027,2018/04/03 15:35:40,LOGOUT,4011,Porter Sam,,", tenentId);

			// validate...
			List<ConversationDetailSegment> cdrRecords = GetConversationSummary("").ToList();
			// The segment count is checked before the detailed validation, so a wrong count fails
			// here first.
			Assert.AreEqual(9, cdrRecords.Count);

			// The test name is passed along with the segments to the shared validator.
			AcdEmailWithTransferToAgentWorktimer_ValidateCDR(cdrRecords, nameof(AcdEmailWithTransferToAgentWorktimer));
		}
	}
}
