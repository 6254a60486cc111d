/*
 * Scripted unit test that feeds a fixed sequence of MCC email records for one partition into the
 * analysis code and checks the conversation summaries that result. It first builds the media
 * server, agents, agent groups, a queue with a work timer and the account codes, then injects the
 * records in timestamp order. In those records agent 4010 takes ticket Waam5v and transfers it
 * back to queue 3101. Agent 4011 then answers and completes it, and both agents go through work
 * time before logging out. The setup has to come first because the records refer to those agents
 * and that queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.MCC
{
	public partial class MccCdrTests : GenericSipTestBase
	{
		#region Mcc Ticket CDRs

		[Test]
		public void AcdEmailWithTransferToQueueWorktimer()
		{
			// The same partition value is passed to every create and inject call below.
			var partition = 3;

			//create some devices for the test
			var mediaServer = CreateMccMediaServer( partition, NodeTypes.MCCEmail );

			//agent definition for the test
			var agent4010 = CreateMccAgent( partition, 4010, "Alan", "Porter" );
			var agent4011 = CreateMccAgent( partition, 4011, "Dana", "Whitfield" );
			var agent4012 = CreateMccAgent( partition, 4012, "Bobby", "Orr" );

			//agent group definition
			var ag1 = CreateAgentGroup( new Guid( "3901A951-763E-405C-A2C9-066E898AD53B" ), partition, "001", "ag1", agent4010 );
			CreateAgentGroup( new Guid( "A84E88DA-5411-47DA-B6A0-2BD4957DA2C9" ), partition, "002", "ag2", agent4011 );
			CreateAgentGroup( new Guid( "7A924EF8-DA84-4974-9056-CA1BE2BD57B1" ), partition, "003", "ag3", agent4012 );

			//queue definition
			var queue = CreateMccQueue( mediaServer.PKey, "3101", string.Empty, "EQ1", ag1 );
			// The 30 matches the work-time pair for agent 4011, which goes from SETWT at 11:36:58
			// to REMWT at 11:37:28, exactly 30 seconds.
			EnableWorkTimer( ref queue, 30 );

			//account codes
			CreateAccountCode( "-1", "Non Compliant", true );
			CreateAccountCode( "1", "Dog Meat" );
			CreateAccountCode( "2", "Fake News" );
			CreateAccountCode( "3", ": )" );
			// Codes 4 and 5 pass qualityAssurance false explicitly, and the other codes leave that
			// argument at its default.
			CreateAccountCode( "4", "Bank Account", qualityAssurance: false );
			CreateAccountCode( "5", "Account Dracula", qualityAssurance: false );

			InjectMccRecord( "PFEM1,026,2018/04/04 11:30:19,REFRESHSTART,", partition );

			// agents login and prepare for email
			InjectMccRecord( "PFEM1,027,2018/04/04 11:32:03,LOGIN,4010,,,", partition );
			InjectMccRecord( "PFEM1,028,2018/04/04 11:32:03,JOINGRP,4010,,,,", partition );
			InjectMccRecord( "PFEM1,029,2018/04/04 11:32:06,LOGIN,4011,,,", partition );
			InjectMccRecord( "PFEM1,030,2018/04/04 11:32:06,JOINGRP,4011,,,,", partition );

			// ticket generated for agent
			InjectMccRecord( "PFEM1,031,2018/04/04 11:35:19,REFRESHSTART,", partition );
			// First delivery to queue 3101, with reason NewCase. The two CLIENTMSGDETAIL records
			// after it carry the same ticket id, Waam5v.
			InjectMccRecord( "PFEM1,032,2018/04/04 11:35:25,QACDDELIVERED,3101,2018/04/04 11:35:25,,alan.porter@mail.example,0,Waam5v,NewCase,,NewCase,Queue,,Alan Porter,alan.porter@mail.example,,alan.porter@alt.example,TransferToQueueWorktimer [CSE: y3TXYj TKT: Waam5v],2018/04/04 11:35:25", partition );
			InjectMccRecord( "PFEM1,033,2018/04/04 11:35:25,CLIENTMSGDETAIL,Waam5v,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>Waam5v</TicketId>,", partition );
			InjectMccRecord( "PFEM1,034,2018/04/04 11:35:25,CLIENTMSGDETAIL,Waam5v,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>alan.porter@mail.example</Email>,", partition );

			// agent 4010 handles it
			InjectMccRecord( "PFEM1,035,2018/04/04 11:35:25,RINGACD,4010,3101,Alan Porter,,Waam5v,1,", partition );
			InjectMccRecord( "PFEM1,036,2018/04/04 11:35:25,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", partition );
			InjectMccRecord( "PFEM1,037,2018/04/04 11:35:25,QACDCLEARED,3101,2018/04/04 11:35:25,,,0,Waam5v,ACDDelivered,Agent,4010,", partition );
			InjectMccRecord( "PFEM1,038,2018/04/04 11:35:31,ANSACD,4010,3101,Alan Porter,,Waam5v,", partition );
			// Agent 4010's ring lasts 6 seconds, from 11:35:25 to 11:35:31, and it handles the
			// ticket until 11:36:06. It then ends its part with TransfFrom to Queue 3101, the
			// queue the ticket came from.
			InjectMccRecord( "PFEM1,039,2018/04/04 11:36:06,QCOMPLETE,3101,2018/04/04 11:35:25,2018/04/04 11:35:31,Alan Porter,,,Waam5v,,4010,TransfFrom,Queue,3101,", partition );
			InjectMccRecord( "PFEM1,040,2018/04/04 11:36:06,IDLE,4010,Waam5v,,", partition );
			InjectMccRecord( "PFEM1,041,2018/04/04 11:36:06,SETWT,4010,Waam5v,", partition );

			// ticket returned to queue for worktimer
			InjectMccRecord( "PFEM1,042,2018/04/04 11:36:06,QACDDELIVERED,3101,2018/04/04 11:36:06,,alan.porter@mail.example,0,Waam5v,TransfTo,,TransfTo,Queue,,Alan Porter,alan.porter@mail.example,,alan.porter@alt.example,TransferToQueueWorktimer [CSE: y3TXYj TKT: Waam5v],2018/04/04 11:35:25", partition );
			// The second delivery, with reason TransfTo, rings agent 4011 one second later while
			// 4010 is still in work time.
			InjectMccRecord( "PFEM1,043,2018/04/04 11:36:07,RINGACD,4011,3101,Alan Porter,,Waam5v,1,", partition );
			InjectMccRecord( "PFEM1,044,2018/04/04 11:36:08,SETMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", partition );
			InjectMccRecord( "PFEM1,045,2018/04/04 11:36:08,QACDCLEARED,3101,2018/04/04 11:36:06,,,0,Waam5v,ACDDelivered,Agent,4011,", partition );
			InjectMccRecord( "PFEM1,046,2018/04/04 11:36:13,ANSACD,4011,3101,Alan Porter,,Waam5v,", partition );

			//worktimer
			InjectMccRecord( "PFEM1,048,2018/04/04 11:36:36,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", partition );
			// Injection follows the timestamps rather than the sequence field, so 048 at 11:36:36
			// comes before 047 at 11:36:37. Agent 4010's work time runs 31 seconds, starting with
			// SETWT at 11:36:06.
			InjectMccRecord( "PFEM1,047,2018/04/04 11:36:37,REMWT,4010,,,Waam5v,", partition );

			// This completion still carries the first delivery time, 11:35:25, and the answer time
			// 11:36:13. It closes as AnsWithReply at agent 4011.
			InjectMccRecord( "PFEM1,049,2018/04/04 11:36:58,QCOMPLETE,3101,2018/04/04 11:35:25,2018/04/04 11:36:13,Alan Porter,,,Waam5v,,4011,AnsWithReply,Agent,4011,", partition );
			InjectMccRecord( "PFEM1,050,2018/04/04 11:36:58,IDLE,4011,Waam5v,,", partition );
			InjectMccRecord( "PFEM1,051,2018/04/04 11:36:58,SETWT,4011,Waam5v,", partition );
			InjectMccRecord( "PFEM1,052,2018/04/04 11:37:28,REMWT,4011,,,Waam5v,", partition );
			InjectMccRecord( "PFEM1,053,2018/04/04 11:37:28,REMMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", partition );

			// all user logout
			InjectMccRecord( "PFEM1,054,2018/04/04 11:37:39,LOGOUT,4010,Porter Alan,,", partition );
			// Both logged-in agents log out before the summaries are read.
			InjectMccRecord( "PFEM1,055,2018/04/04 11:40:39,LOGOUT,4011,Whitfield Dana,,", partition );

			var summaries = GetConversationSummary( "" ).ToList();

			// This record set is expected to give ten summaries. The field-level checks are in the
			// validator, which receives the test name as its label.
			Assert.AreEqual( 10, summaries.Count );

			AcdEmailWithTransferToQueueWorktimer_ValidateCDR( summaries, "AcdEmailWithTransferToQueueWorktimer" );
		}
		#endregion Mcc Ticket CDRs
	}
}
