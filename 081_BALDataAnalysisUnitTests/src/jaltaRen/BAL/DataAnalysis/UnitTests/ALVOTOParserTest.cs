/*
 * Tests for ALVOTOParser that each build a fresh parser for source "PFEM1", feed it one
 * comma-separated record line through Parse, and then read the parsed fields back through its
 * properties. Every record shown starts with the same source name, then a sequence number, a
 * timestamp in yyyy/MM/dd HH:mm:ss form, the function code and that code's own fields, and ends
 * with a trailing comma. Each test checks that Parse returned true, that IsParsed and
 * IsParsedSuccessfully are set, and that FunctionCode and RecordTime match the record. Queue and
 * agent records are also checked for their category flag and field values. No state is shared
 * between tests, so they can run in any order.
 */
namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
	using System;
	using NUnit.Framework;

	using jaltaRen.BAL.DataAnalysis.Engine;

	/// <summary>
	/// Class to test both <see cref="ALVOTOParser"/> RecordTypes
	/// SERVERINFO.
	/// </summary>
	[TestFixture]
	public class ALVOTOParserTest
	{
		#region SERVERINFO


		/// <summary>
		/// Tests the validity of CallEventType completion code SERVERSTART.
		/// </summary>
		[Test]
		public void TestServerStart()
		{
			// Each test constructs its own parser, so results from one Parse call cannot carry
			// into another test's assertions.
			ALVOTOParser target = new ALVOTOParser("PFEM1");

			// SERVERSTART carries nothing after the function code, so the record ends with an
			// empty field after the final comma.
			Assert.IsTrue( target.Parse("PFEM1,001,2002/12/30 12:58:59,SERVERSTART,")); 

			// Parse's return value is checked first; these two flags then confirm the parser
			// recorded both that a parse happened and that it succeeded.
			Assert.IsTrue( target.IsParsed );
			Assert.IsTrue( target.IsParsedSuccessfully ); 
			Assert.AreEqual( "SERVERSTART",	target.FunctionCode );
			// RecordTime is built from the third field, "2002/12/30 12:58:59", and read as year,
			// month, day, hour, minute and second.
			Assert.AreEqual( new DateTime(2002,12,30,12,58,59),	target.RecordTime );			
		}

		/// <summary>
		/// Tests the validity of CallEventType completion code SERVERSTOP.
		/// </summary>
		[Test]
		public void TestServerStop()
		{
			ALVOTOParser target = new ALVOTOParser("PFEM1");

			// The second field, here "002", changes from test to test, but no test asserts it;
			// only the function code and later fields are checked.
			Assert.IsTrue( target.Parse("PFEM1,002,2002/12/30 12:58:59,SERVERSTOP,")); 
			
			Assert.IsTrue( target.IsParsed ); 
			Assert.IsTrue( target.IsParsedSuccessfully ); 
			Assert.AreEqual( "SERVERSTOP",	target.FunctionCode );
			Assert.AreEqual( new DateTime(2002,12,30,12,58,59), target.RecordTime );			
		}

		/// <summary>
		/// Tests the validity of CallEventType completion code REFRESHSTART.
		/// </summary>
		[Test]
		public void TestRefreshStart()
		{
			ALVOTOParser target = new ALVOTOParser("PFEM1");

			Assert.IsTrue( target.Parse("PFEM1,003,2002/12/30 12:58:59,REFRESHSTART,")); 

			Assert.IsTrue( target.IsParsed ); 
			Assert.IsTrue( target.IsParsedSuccessfully ); 
			Assert.AreEqual( "REFRESHSTART",	target.FunctionCode );
			Assert.AreEqual( new DateTime(2002,12,30,12,58,59), target.RecordTime );			
		}

		/// <summary>
		/// Tests the validity of CallEventType completion code REFRESHEND.
		/// </summary>
		[Test]
		public void TestRefreshEnd()
		{
			ALVOTOParser target = new ALVOTOParser("PFEM1");

			Assert.IsTrue( target.Parse("PFEM1,004,2002/12/30 12:58:59,REFRESHEND,")); 

			Assert.IsTrue( target.IsParsed ); 
			Assert.IsTrue( target.IsParsedSuccessfully ); 
			Assert.AreEqual( "REFRESHEND",	target.FunctionCode );
			Assert.AreEqual( new DateTime(2002,12,30,12,58,59),	target.RecordTime );			
		}

		/// <summary>
		/// Tests the validity of CallEventType completion code INFORMATION.
		/// </summary>
		[Test]
		public void TestINFO()
		{
			ALVOTOParser target = new ALVOTOParser("PFEM1");

			// The free-text field "My Information Record" is not asserted, so this test only shows
			// that an INFORMATION record with one text field still parses successfully.
			Assert.IsTrue( target.Parse("PFEM1,005,2002/12/30 12:58:59,INFORMATION,My Information Record,")); 

			Assert.IsTrue( target.IsParsed ); 
			Assert.IsTrue( target.IsParsedSuccessfully ); 
			Assert.AreEqual( "INFORMATION",		target.FunctionCode );
			Assert.AreEqual( new DateTime (2002,12,30,12,58,59),	target.RecordTime );			
		}

		/// <summary>
		/// Tests the validity of CallEventType completion code SYSDATECHANGE.
		/// </summary>
		[Test]
		public void TestSystemDateChange()
		{
			ALVOTOParser target = new ALVOTOParser("PFEM1");

			// This record holds two timestamps, and the assertion below expects RecordTime to come
			// from the third field (2002/12/30 12:58:59), not from the date after SYSDATECHANGE
			// (2002/10/03 10:59:40).
			Assert.IsTrue( target.Parse("PFEM1,006,2002/12/30 12:58:59,SYSDATECHANGE,2002/10/03 10:59:40,"));  
			
			Assert.IsTrue( target.IsParsed ); 
			Assert.IsTrue( target.IsParsedSuccessfully ); 
			Assert.AreEqual( "SYSDATECHANGE",	target.FunctionCode );
			Assert.AreEqual( new DateTime (2002,12,30,12,58,59),	target.RecordTime );			
		}

		/// <summary>
		/// Tests the validity of CallEventType completion code DATETIME.
		/// </summary>
		[Test]
		public void TestDateTime()
		{
			ALVOTOParser target = new ALVOTOParser("PFEM1");

			Assert.IsTrue( target.Parse("PFEM1,007,2002/12/30 12:58:59,DATETIME,"));

			Assert.IsTrue( target.IsParsed ); 
			Assert.IsTrue( target.IsParsedSuccessfully ); 
			Assert.AreEqual( "DATETIME",	target.FunctionCode );
			Assert.AreEqual( new DateTime (2002,12,30,12,58,59),	target.RecordTime );			
		}

		/// <summary>
		/// Tests the validity of CallEventType completion code ALARMSTATUS.
		/// </summary>
		[Test]
		public void TestAlarmStatus()
		{
			ALVOTOParser target = new ALVOTOParser("PFEM1");

			// The three ALARMSTATUS fields ("Exchange", "Alarm", "12") are not asserted; only the
			// common header fields are checked.
			Assert.IsTrue( target.Parse("PFEM1,008,2002/12/30 12:58:59,ALARMSTATUS,Exchange,Alarm,12,")); 

			Assert.IsTrue( target.IsParsed ); 
			Assert.IsTrue( target.IsParsedSuccessfully ); 
			Assert.AreEqual( "ALARMSTATUS",	target.FunctionCode );
			Assert.AreEqual( new DateTime (2002,12,30,12,58,59),	target.RecordTime );			
		}

		#endregion SERVERINFO		
		#region QUEUEINFO

		/// <summary>
		/// Tests the validity of CallEventType completion code QSTATUS.
		/// </summary>
		/// <remarks>
		/// Q_IN_DND is displayed when during a PM call and a call is in the queue
		/// or when a call previously in the queue is in DND.
		/// </remarks>
		[Test]
		public void TestQueueStatus()
		{
			ALVOTOParser target = new ALVOTOParser("PFEM1");
  
			// QSTATUS fields in order: queue "P1234", messages waiting "7", agents available "8",
			// a queued-at timestamp, and the DND marker "Q_IN_DND".
			Assert.IsTrue( target.Parse("PFEM1,012,2002/12/30 12:58:59,QSTATUS,P1234,7,8,2002/12/30 12:57:59,Q_IN_DND,"));

			Assert.IsTrue( target.IsParsed ); 
			Assert.IsTrue( target.IsParsedSuccessfully ); 
			Assert.AreEqual( "QSTATUS",	target.FunctionCode );
			Assert.AreEqual( new DateTime(2002,12,30,12,58,59),	target.RecordTime );
			Assert.AreEqual( "P1234",	target.Queue );

			// IsQueueEvent marks this as a queue record, unlike the SERVERINFO records above,
			// which are only checked for header fields.
			Assert.IsTrue( target.IsQueueEvent );
			Assert.AreEqual( 7,	target.MessagesWaiting );
			Assert.AreEqual( 8,	target.AgentsAvailable );
			// The expected 60 matches the number of seconds between the record time 12:58:59 and
			// the queued timestamp 12:57:59 in the same record.
			Assert.AreEqual( 60, target.LongestWaiting );
			// The "Q_IN_DND" text in the last field is what this test expects to set IsQueueDND.
			Assert.IsTrue( target.IsQueueDND );
		}

		/// <summary>
		/// Tests the Parsing of the QACDELIVERED record.
		/// </summary>
		[Test]
		public void TestQueueACDDelivered()
		{
			ALVOTOParser target = new ALVOTOParser("PFEM1");
			// QACDDELIVERED fields after the function code: queue, queued-at time, queue dialable
			// address, caller ID (empty), case ID, message ID, case status text, last agent
			// (empty), message status text, and then blank trailing fields.
			Assert.IsTrue( target.Parse("PFEM1,019,2005/09/28 00:14:02,QACDDELIVERED,P153,2005/09/28 00:13:42,messagecentre@mail.example,,1146,2001239,NewCase,,NewMsg,,,"));

			Assert.IsTrue( target.IsParsed ); 
			Assert.IsTrue( target.IsParsedSuccessfully ); 
			Assert.AreEqual( "QACDDELIVERED", target.FunctionCode );
			Assert.AreEqual( new DateTime(2005,9,28,0,14,2), target.RecordTime );

			Assert.IsTrue( target.IsQueueEvent );
			Assert.AreEqual( "P153", target.Queue );
			Assert.AreEqual( new DateTime(2005,9,28,0,13,42), target.QueuedAtTime );
			Assert.AreEqual( "messagecentre@mail.example", target.QueueDialable );
			Assert.AreEqual( "", target.CallerID ); // Blank on outgoing email
			Assert.AreEqual( "1146", target.CaseID );
			Assert.AreEqual( "2001239", target.MessageID );
			// The status text "NewCase" is expected to become MCCHandledStatus.Ringing_NewCase.
			Assert.AreEqual( MCCHandledStatus.Ringing_NewCase, target.CaseHandledStatus );
			Assert.AreEqual( "", target.LastAgent );
			// The text "NewMsg" in the record maps to MCCHandledStatus.Ringing_NewMsg, so the enum
			// name need not match the record text.
			Assert.AreEqual( MCCHandledStatus.Ringing_NewMsg, target.MsgHandledStatus );
			// The device-type position in this record is blank, and the test still expects
			// DeviceTypes.ECS, with LastID as an empty string.
			Assert.AreEqual( jaltaRen.BAL.DeviceTypes.ECS, target.LastHandledDeviceType );
			Assert.AreEqual( String.Empty, target.LastID );
		}

		/// <summary>
		/// Tests the Parsing of the QACDCleared record.
		/// </summary>
		[Test]
		public void TestQueueACDCleared()
		{
			ALVOTOParser target = new ALVOTOParser("PFEM1");
			// QACDCLEARED uses the same leading layout as QACDDELIVERED up to the message ID,
			// followed by case status "ContinueMsg", destination device type "Agent" and
			// destination device "2041".
			Assert.IsTrue( target.Parse("PFEM1,756,2005/09/28 10:01:23,QACDCLEARED,P151,2005/09/28 10:01:22,support@helpdesk.example,,1151,2001244,ContinueMsg,Agent,2041,"));

			Assert.IsTrue( target.IsParsed ); 
			Assert.IsTrue( target.IsParsedSuccessfully ); 
			Assert.AreEqual( "QACDCLEARED", target.FunctionCode );
			Assert.AreEqual( new DateTime(2005,9,28,10,1,23), target.RecordTime );

			Assert.IsTrue( target.IsQueueEvent );
			Assert.AreEqual( "P151", target.Queue );
			Assert.AreEqual( new DateTime(2005,9,28,10,1,22), target.QueuedAtTime );
			Assert.AreEqual( "support@helpdesk.example", target.QueueDialable );
			Assert.AreEqual( String.Empty, target.CallerID ); // Blank on outgoing email
			Assert.AreEqual( "1151", target.CaseID );
			Assert.AreEqual( "2001244", target.MessageID );
			// "ContinueMsg" in the record is expected as Ringing_ContinuingMsg, another case where
			// the enum name differs from the record text.
			Assert.AreEqual( MCCHandledStatus.Ringing_ContinuingMsg, target.CaseHandledStatus );
			// The text "Agent" becomes DeviceTypes.Agent, and "2041" is then read as the
			// destination device.
			Assert.AreEqual( jaltaRen.BAL.DeviceTypes.Agent, target.ToDeviceType );
			Assert.AreEqual( "2041", target.ToDevice );
		}

		/// <summary>
		/// Tests the Parsing of the QCOMPLETE record.
		/// </summary>
		[Test]
		public void TestQueueComplete()
		{
			ALVOTOParser target = new ALVOTOParser("PFEM1");
			// QCOMPLETE carries two timestamps after the queue, then dialable, an empty caller ID,
			// case ID, message ID, agent group "100", "2044", status "AnsWithReply" and an empty
			// device field; the second timestamp and "2044" are not asserted.
			Assert.IsTrue( target.Parse("PFEM1,240,2005/09/28 08:23:42,QCOMPLETE,P151,2005/09/27 19:09:36,2005/09/28 07:59:54,support@helpdesk.example,,1133,2001226,100,2044,AnsWithReply,,"));

			Assert.IsTrue( target.IsParsed ); 
			Assert.IsTrue( target.IsParsedSuccessfully ); 
			Assert.AreEqual( "QCOMPLETE", target.FunctionCode );
			Assert.AreEqual( new DateTime(2005,9,28,8,23,42), target.RecordTime );

			Assert.IsTrue( target.IsQueueEvent );
			Assert.AreEqual( "P151", target.Queue );
			// QueuedAtTime is the first timestamp after the queue (2005/09/27 19:09:36), which
			// falls on the day before the record time.
			Assert.AreEqual( new DateTime(2005,9,27,19,9,36), target.QueuedAtTime );
			Assert.AreEqual( "support@helpdesk.example", target.QueueDialable );
			Assert.AreEqual( String.Empty, target.CallerID ); // Blank on outgoing email
			Assert.AreEqual( "1133", target.CaseID );
			Assert.AreEqual( "2001226", target.MessageID );
			Assert.AreEqual( "100", target.AgentGroup );
			// "AnsWithReply" in the record is expected as MCCHandledStatus.Answered_With_Reply.
			Assert.AreEqual( MCCHandledStatus.Answered_With_Reply, target.CaseHandledStatus );
			// As in the QACDDELIVERED test, a blank device-type field is expected to give
			// DeviceTypes.ECS, with ToDevice as an empty string.
			Assert.AreEqual( jaltaRen.BAL.DeviceTypes.ECS, target.ToDeviceType );
			Assert.AreEqual( String.Empty, target.ToDevice );
		}
		#endregion QUEUE

		#region AGENTEVENT
		/// <summary>
		/// Tests the Parsing of the AgentLogin record.
		/// </summary>
		[Test]
		public void TestAgentLogin()
		{
			ALVOTOParser target = new ALVOTOParser("PFEM1");
			Assert.IsTrue( target.Parse("PFEM1,846,2005/09/28 08:57:46,LOGIN,2041,agentuser1,10.1.1.230,"));

			Assert.IsTrue( target.IsParsed ); 
			Assert.IsTrue( target.IsParsedSuccessfully ); 
			Assert.AreEqual( "LOGIN", target.FunctionCode );
			Assert.AreEqual( new DateTime(2005,9,28,8,57,46), target.RecordTime );

			// IsAgentEvent sets agent records apart from queue records; these tests do not check
			// IsQueueEvent.
			Assert.IsTrue( target.IsAgentEvent );
			Assert.AreEqual( "2041", target.Agent );
			Assert.AreEqual( "agentuser1", target.CausingName );
			Assert.AreEqual( "10.1.1.230", target.CausingIP );
		}

		/// <summary>
		/// Tests the Parsing of the AgentLogout record.
		/// </summary>
		[Test]
		public void TestAgentLogout()
		{
			ALVOTOParser target = new ALVOTOParser("PFEM1");
			// This record is the same as the LOGIN record except for the function code, so the two
			// tests differ only in FunctionCode.
			Assert.IsTrue( target.Parse("PFEM1,846,2005/09/28 08:57:46,LOGOUT,2041,agentuser1,10.1.1.230,"));

			Assert.IsTrue( target.IsParsed ); 
			Assert.IsTrue( target.IsParsedSuccessfully ); 
			Assert.AreEqual( "LOGOUT", target.FunctionCode );
			Assert.AreEqual( new DateTime(2005,9,28,8,57,46), target.RecordTime );

			Assert.IsTrue( target.IsAgentEvent );
			Assert.AreEqual( "2041", target.Agent );
			Assert.AreEqual( "agentuser1", target.CausingName );
			Assert.AreEqual( "10.1.1.230", target.CausingIP );
		}

		/// <summary>
		/// Tests the Parsing of the AgentIdle record.
		/// </summary>
		[Test]
		public void TestAgentIdle()
		{
			ALVOTOParser target = new ALVOTOParser("PFEM1");
			// IDLE fields: agent "2044", message ID "2001241", and an empty make-busy field before
			// the trailing comma.
			Assert.IsTrue( target.Parse("PFEM1,252,2005/09/28 09:03:03,IDLE,2044,2001241,,"));

			Assert.IsTrue( target.IsParsed ); 
			Assert.IsTrue( target.IsParsedSuccessfully ); 
			Assert.AreEqual( "IDLE", target.FunctionCode );
			Assert.AreEqual( new DateTime(2005,9,28,9,3,3), target.RecordTime );

			Assert.IsTrue( target.IsAgentEvent );
			Assert.AreEqual( "2044", target.Agent );
			Assert.AreEqual( "2001241", target.MessageID );
			// The empty make-busy field is expected to give an empty string for MakeBusyCode.
			Assert.AreEqual( "", target.MakeBusyCode );
		}

		/// <summary>
		/// Tests the Parsing of the AgentSetMakeBusy record.
		/// </summary>
		[Test]
		public void TestAgentSetMakeBusy()
		{
			ALVOTOParser target = new ALVOTOParser("PFEM1");
			// SETMKBSY has the same agent, name and IP fields as LOGIN, followed by a make-busy
			// code field, here "1".
			Assert.IsTrue( target.Parse("PFEM1,118,2005/09/28 09:53:03,SETMKBSY,2012,agentuser2,10.1.1.67,1,"));

			Assert.IsTrue( target.IsParsed ); 
			Assert.IsTrue( target.IsParsedSuccessfully ); 
			Assert.AreEqual( "SETMKBSY", target.FunctionCode );
			Assert.AreEqual( new DateTime(2005,9,28,9,53,3), target.RecordTime );

			Assert.IsTrue( target.IsAgentEvent );
			Assert.AreEqual( "2012", target.Agent );
			Assert.AreEqual( "agentuser2", target.CausingName );
			Assert.AreEqual( "10.1.1.67", target.CausingIP );
			Assert.AreEqual( "1", target.MakeBusyCode ); // Manual Make Busy
		}

		/// <summary>
		/// Tests the Parsing of the AgentRemoveMakeBusy record.
		/// </summary>
		[Test]
		public void TestAgentRemoveMakeBusy()
		{
			ALVOTOParser target = new ALVOTOParser("PFEM1");
			// REMMKBSY has no make-busy code field after the IP address, and the test does not
			// check MakeBusyCode.
			Assert.IsTrue( target.Parse("PFEM1,097,2005/09/28 09:52:54,REMMKBSY,2012,agentuser2,10.1.1.67,"));

			Assert.IsTrue( target.IsParsed ); 
			Assert.IsTrue( target.IsParsedSuccessfully ); 
			Assert.AreEqual( "REMMKBSY", target.FunctionCode );
			Assert.AreEqual( new DateTime(2005,9,28,9,52,54), target.RecordTime );

			Assert.IsTrue( target.IsAgentEvent );
			Assert.AreEqual( "2012", target.Agent );
			Assert.AreEqual( "agentuser2", target.CausingName );
			Assert.AreEqual( "10.1.1.67", target.CausingIP );
		}

		/// <summary>
		/// Tests the Parsing of the AgentRingACD record.
		/// </summary>
		[Test]
		public void TestAgentRingACD()
		{
			ALVOTOParser target = new ALVOTOParser("PFEM1");
			// RINGACD fields: agent "2041", queue "P151", an empty caller ID, case ID "1151" and
			// message ID "2001244".
			Assert.IsTrue( target.Parse("PFEM1,755,2005/09/28 10:01:23,RINGACD,2041,P151,,1151,2001244,"));

			Assert.IsTrue( target.IsParsed ); 
			Assert.IsTrue( target.IsParsedSuccessfully ); 
			Assert.AreEqual( "RINGACD", target.FunctionCode );
			Assert.AreEqual( new DateTime(2005,9,28,10,1,23), target.RecordTime );

			// This record is flagged as an agent event, yet it also fills Queue, CaseID and
			// MessageID, which the queue tests read too.
			Assert.IsTrue( target.IsAgentEvent );
			Assert.AreEqual( "2041", target.Agent );
			Assert.AreEqual( "P151", target.Queue );
			Assert.AreEqual( "", target.CallerID ); // null on outgoing email
			Assert.AreEqual( "1151", target.CaseID );
			Assert.AreEqual( "2001244", target.MessageID );
		}

		/// <summary>
		/// Tests the Parsing of the AgentAnswerACD record.
		/// </summary>
		[Test]
		public void TestAgentAnswerACD()
		{
			ALVOTOParser target = new ALVOTOParser("PFEM1");
			// ANSACD uses the same five-field layout as RINGACD: agent, queue, caller ID, case ID
			// and message ID.
			Assert.IsTrue( target.Parse("PFEM1,595,2005/09/28 10:38:11,ANSACD,2012,P150,,1154,2001247,"));

			Assert.IsTrue( target.IsParsed ); 
			Assert.IsTrue( target.IsParsedSuccessfully ); 
			Assert.AreEqual( "ANSACD", target.FunctionCode );
			Assert.AreEqual( new DateTime(2005,9,28,10,38,11), target.RecordTime );

			Assert.IsTrue( target.IsAgentEvent );
			Assert.AreEqual( "2012", target.Agent );
			Assert.AreEqual( "P150", target.Queue );
			Assert.AreEqual( "", target.CallerID ); // null on outgoing email
			Assert.AreEqual( "1154", target.CaseID );
			Assert.AreEqual( "2001247", target.MessageID );
		}

		/// <summary>
		/// Tests the Parsing of the AgentHoldACD record.
		/// </summary>
		[Test]
		public void TestAgentHoldACD()
		{
			ALVOTOParser target = new ALVOTOParser("PFEM1");
			// HOLDACD repeats the RINGACD layout, and its case and message IDs (1151, 2001244) are
			// the same as in the RINGACD and QACDCLEARED records above.
			Assert.IsTrue( target.Parse("PFEM1,932,2005/09/28 10:03:35,HOLDACD,2044,P151,,1151,2001244,"));

			Assert.IsTrue( target.IsParsed ); 
			Assert.IsTrue( target.IsParsedSuccessfully ); 
			Assert.AreEqual( "HOLDACD", target.FunctionCode );
			Assert.AreEqual( new DateTime(2005,9,28,10,3,35), target.RecordTime );

			Assert.IsTrue( target.IsAgentEvent );
			Assert.AreEqual( "2044", target.Agent );
			Assert.AreEqual( "P151", target.Queue );
			Assert.AreEqual( "", target.CallerID ); // null on outgoing email
			Assert.AreEqual( "1151", target.CaseID );
			Assert.AreEqual( "2001244", target.MessageID );
		}
		#endregion AGENTEVENT
	}
}
