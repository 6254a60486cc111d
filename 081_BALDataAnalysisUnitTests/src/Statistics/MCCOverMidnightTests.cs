/*
 * Checks how the MCC agent statistics split an agent's shift at midnight. Each test feeds
 * timestamped, comma-separated event records for one email agent through InjectSmdrRecord in time
 * order. The date change arrives as a SYSDATECHANGE at 23:59:59, followed by a REFRESHSTART at
 * 00:00:00. A test keeps a reference to the shift that was current before midnight and checks its
 * closed-out counts and durations after the refresh. It then re-reads MCCCurrentShift to check
 * that the new shift carries the agent's ongoing state but counts time only from 00:00:00.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
	/// <summary>
	/// The agent, queue and media objects used below (emailAgent1, emailQueue1, mccEmailMedia1,
	/// m_stats) are not declared here and come from MCCTesterBase.
	/// </summary>
	[TestFixture]
	public class MCCOverMidnightTests : MCCTesterBase
	{
		#region Over-Midnight Tests

		[Test]
		public void TestMCCHoldOverMidnight()
		{
			// 24-hour mode is switched on before any record so that it is in effect for every
			// event below; the last step of the test switches it back off.
			Set24Hour(mccEmailMedia1, true);
			InjectSmdrRecord("PFEM1,001,2013/04/27 23:00:00,REFRESHSTART,", "1");
			// The refresh alone, before any login, leaves one agent counted as logged out in this
			// queue.
			Assert.AreEqual(1, emailQueue1.QueueNow.LoggedOut.Count);
			InjectSmdrRecord("PFEM1,002,2013/04/27 23:45:00,LOGIN,1001,jdoe,10.1.3.121:64715,", "1");
			InjectSmdrRecord("PFEM1,005,2013/04/27 23:45:00,JOINGRP,1001,jdoe,10.1.3.121:64715,102,", "1");
			Assert.AreEqual(AgentStates.Idle, emailAgent1.GetOverridingState(), string.Format("Agent state should be Idle, was {0}", emailAgent1.GetOverridingState()));
			Assert.AreEqual(1, emailQueue1.QueueNow.Idle.Count);
			InjectSmdrRecord("PFEM1,003,2013/04/27 23:45:10,QACDDELIVERED,P101,2013/04/27 23:45:10,,jdoe@mail.example (Jane Doe),0,p5wxDN,NewCase,,NewCase,Queue,,jdoe@mail.example (Jane Doe),jdoe@mail.example (Jane Doe),email Queue,customer1@mail.example (customer1@mail.example),test 1", "1");
			Assert.AreEqual(1, emailQueue1.QueueNow.CW, string.Format("Should have 1 call waiting. Actual: {0}", emailQueue1.QueueNow.CW));
			InjectSmdrRecord("PFEM1,004,2013/04/27 23:45:11,RINGACD,1001,P101,jdoe@mail.example (Jane Doe),,p5wxDN,", "1");
			InjectSmdrRecord("PFEM1,005,2013/04/27 23:45:11,QACDCLEARED,P101,2013/04/27 23:45:10,,,0,p5wxDN,ACDDelivered,Queue,,", "1");
			Assert.AreEqual(AgentStates.Ringing, emailAgent1.GetOverridingState(), string.Format("Agent state should be Ringing, was {0}", emailAgent1.GetOverridingState()));
			Assert.AreEqual(0, emailQueue1.QueueNow.CW, string.Format("Should have 0 calls waiting. Actual: {0}", emailQueue1.QueueNow.CW));
			InjectSmdrRecord("PFEM1,006,2013/04/27 23:45:30,ANSACD,1001,P101,jdoe@mail.example (Jane Doe),,p5wxDN,", "1");
			Assert.AreEqual(AgentStates.ACD, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
			Assert.AreEqual(1, emailQueue1.QueueNow.ACD.Count);
			InjectSmdrRecord("PFEM1,007,2013/04/27 23:50:00,HOLDACD,1001,P101,,,p5wxDN,", "1");
			Assert.AreEqual(AgentStates.ACDHold, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACDHold, was {0}", emailAgent1.GetOverridingState()));
			// Durations are whole seconds between record timestamps: ACD runs from the answer at
			// 23:45:30 to the hold at 23:50:00, which is 270 s, written as 300-30. Handled time
			// matches it at this point.
			Assert.AreEqual(300-30, emailAgent1.MCCShiftStats.MCCCurrentShift.ACDDuration);
			Assert.AreEqual(1, emailAgent1.MCCShiftStats.MCCCurrentShift.ACDCount);
			Assert.AreEqual(300-30, emailAgent1.MCCShiftStats.MCCCurrentShift.HandledTotalDurationSecs);
			Assert.AreEqual(1, emailAgent1.MCCShiftStats.MCCCurrentShift.HandledCount);
			// Idle runs from the login at 23:45:00 to the ring at 23:45:11 (11 s). Ringing runs
			// from 23:45:11 to the answer at 23:45:30 (19 s). The shift runs from 23:45:00 to the
			// hold at 23:50:00 (300 s).
			Assert.AreEqual(30-19, emailAgent1.MCCShiftStats.MCCCurrentShift.IdleDurationSecs);
			Assert.AreEqual(30-11, emailAgent1.MCCShiftStats.MCCCurrentShift.RingingACDDuration);
			Assert.AreEqual(300, emailAgent1.MCCShiftStats.MCCCurrentShift.ShiftDuration);
			// Date goes over-midnight
			InjectSmdrRecord("PFEM1,009,2013/04/27 23:59:59,SYSDATECHANGE,2013/04/28 00:00:00,", "1");
			// The refresh after the date change opens a new shift, and the agent's hold state has
			// to survive it, since the retrieve below is expected to put the agent back in ACD.
			InjectSmdrRecord("PFEM1,010,2013/04/28 00:00:00,REFRESHSTART,", "1");
			InjectSmdrRecord("PFEM1,011,2013/04/28 00:01:00,HOLDRETRIEVE,1001,P726,,,p5wxDN,", "1");
			Assert.AreEqual(AgentStates.ACD, emailAgent1.GetOverridingState(), string.Format("Agent state should be ACD, was {0}", emailAgent1.GetOverridingState()));
			InjectSmdrRecord("PFEM1,012,2013/04/28 00:01:10,QCOMPLETE,P101,2013/04/27 10:10:10,2013/04/27 10:10:30,jdoe@mail.example (Jane Doe),,,p5wxDN,,1001,AnsWithReply,Agent,1001,", "1");
			InjectSmdrRecord("PFEM1,013,2013/04/28 00:01:10,IDLE,1001,p5wxDN,,", "1");
			Assert.AreEqual(AgentStates.Idle, emailAgent1.GetOverridingState(), string.Format("Agent state should be Idle, was {0}", emailAgent1.GetOverridingState()));
			var shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
			// The new shift counts only from 00:00:00. It holds 60 s on hold until the retrieve at
			// 00:01:00 plus 10 s of ACD until completion at 00:01:10, so the 270 s of ACD before
			// midnight are left out.
			Assert.AreEqual(10 + 60, shift.CompletedTotalDurationSecs);
			Assert.AreEqual(60, shift.HoldACDDuration);
			Assert.AreEqual(1, shift.CompletedCount);
			Set24Hour(mccEmailMedia1, false);
		}


		[Test]
		public void TestMCCAgentLoggedOutAndLoggedInWhileActiveOverMidnight()
		{
			// Under 24-hour mode the date change logs the agent out of the old shift at 23:59:59
			// and back in on a new shift at 00:00:00.
			Set24Hour(mccEmailMedia1, true);
			InjectSmdrRecord("PFEM1,001,2013/04/27 23:00:00,REFRESHSTART,", "1");
			InjectSmdrRecord("PFEM1,002,2013/04/27 23:45:00,LOGIN,1001,jdoe,10.1.3.121:64715,", "1");
			// This reference stays on the pre-midnight shift after the refresh, which is how its
			// logout count and time can still be checked.
			MCCAgentShift shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
			Assert.AreEqual(1, shift.LogInsThisInterval);
			// Date goes over-midnight
			InjectSmdrRecord("PFEM1,009,2013/04/27 23:59:59,SYSDATECHANGE,2013/04/28 00:00:00,", "1");
			InjectSmdrRecord("PFEM1,010,2013/04/28 00:00:00,REFRESHSTART,", "1");
			Assert.AreEqual(1, shift.LogOutsThisInterval);
			Assert.AreEqual(new DateTime(2013, 4, 27, 23, 59, 59), shift.Logout);
			// Re-reading the current shift now yields the shift opened at midnight, with its own
			// login.
			shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
			Assert.AreEqual(1, shift.LogInsThisInterval);
			Assert.AreEqual(new DateTime(2013, 4, 28, 0, 0, 0), shift.Login);
			Set24Hour(mccEmailMedia1, false);
		}

		[Test]
		public void TestMCCMakeBusyOverMidnight()
		{
			// The code's PKey is written into the SETMKBSY record so that the make-busy is tied to
			// a code the statistics object knows.
			MKBCode mkbcode = m_stats.GetMKBCode("0", Guid.Empty);
			InjectSmdrRecord("PFEM1,033,2013/05/30 23:00:00,REFRESHSTART,", "1");
			InjectSmdrRecord("PFEM1,034,2013/05/30 23:55:00,LOGIN,1001,1001,10.1.3.121:53858,", "1");
			InjectSmdrRecord("PFEM1,035,2013/05/30 23:55:00,JOINGRP,1001,1001,10.1.3.121:53858,,", "1");
			MCCAgentShift shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
			InjectSmdrRecord("PFEM1,036,2013/05/30 23:59:00,SETMKBSY,1001,1001,10.1.3.121:53858," + mkbcode.PKey + ",", "1");
			// No 24-hour mode is set in this test, yet the old shift still closes at 23:59:59 with
			// one login and one logout.
			InjectSmdrRecord("PFEM1,037,2013/05/30 23:59:59,SYSDATECHANGE,2013/05/30 00:00:00,", "1");
			InjectSmdrRecord("PFEM1,001,2013/05/31 00:00:00,REFRESHSTART,", "1");
			Assert.AreEqual(1, shift.MakeBusyCount);
			// Make-busy runs from 23:59:00 to 23:59:59, which is 59 s. Idle runs from 23:55:00 to
			// 23:59:00, which is 240 s (300-59-1). The shift runs from 23:55:00 to 23:59:59, which
			// is 299 s.
			Assert.AreEqual(59, shift.MakeBusyDurationSecs);
			Assert.AreEqual(300-59-1, shift.IdleDurationSecs);
			Assert.AreEqual(1, shift.LogInsThisInterval);
			Assert.AreEqual(1, shift.LogOutsThisInterval);
			Assert.AreEqual(300-1, shift.ShiftDuration);
			InjectSmdrRecord("PFEM1,002,2013/05/31 00:01:00,REMMKBSY,1001,1001,10.1.3.121:55108,", "1");
			shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
			// The make-busy began in the old shift. The new shift credits its 60 s from 00:00:00
			// to the removal but counts no new make-busy occurrence.
			Assert.AreEqual(0, shift.MakeBusyCount);
			Assert.AreEqual(60, shift.MakeBusyDurationSecs);
			Assert.AreEqual(1, shift.LogInsThisInterval);
			Assert.AreEqual(300-300+60, shift.ShiftDuration);
		}

		[Test]
		public void TestMCCDNDOverMidnight()
		{
			// This test follows the make-busy test step for step, using a DND code and
			// SETDND/REMDND records, so the expected numbers are the same.
			DNDCode dndcode = m_stats.GetDNDCode("1", Guid.Empty);
			InjectSmdrRecord("PFEM1,033,2013/05/28 23:00:00,REFRESHSTART,", "1");
			InjectSmdrRecord("PFEM1,034,2013/05/28 23:55:00,LOGIN,1001,1001,10.1.3.121:53858,", "1");
			InjectSmdrRecord("PFEM1,035,2013/05/28 23:55:00,JOINGRP,1001,1001,10.1.3.121:53858,,", "1");
			MCCAgentShift shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
			InjectSmdrRecord("PFEM1,036,2013/05/28 23:59:00,SETDND,1001,1001,10.1.3.121:53858," + dndcode.PKey + ",", "1");
			InjectSmdrRecord("PFEM1,037,2013/05/28 23:59:59,SYSDATECHANGE,2013/05/28 00:00:00,", "1");
			InjectSmdrRecord("PFEM1,001,2013/05/29 00:00:00,REFRESHSTART,", "1");
			Assert.AreEqual(1, shift.DNDCount);
			Assert.AreEqual(59, shift.DNDDuration);
			Assert.AreEqual(300 - 59 - 1, shift.IdleDurationSecs);
			Assert.AreEqual(1, shift.LogInsThisInterval);
			Assert.AreEqual(1, shift.LogOutsThisInterval);
			Assert.AreEqual(300 - 1, shift.ShiftDuration);
			InjectSmdrRecord("PFEM1,002,2013/05/29 00:01:00,REMDND,1001,1001,10.1.3.121:55108,", "1");
			shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
			// The DND carried over from before midnight adds 60 s to the new shift but no count.
			Assert.AreEqual(0, shift.DNDCount);
			Assert.AreEqual(60, shift.DNDDuration);
			Assert.AreEqual(1, shift.LogInsThisInterval);
			Assert.AreEqual(300 - 300 + 60, shift.ShiftDuration);
		}

		[Test]
		public void TestMCCWorktimerOverMidnight()
		{
			InjectSmdrRecord("PFEM1,033,2013/06/01 23:00:00,REFRESHSTART,", "1");
			InjectSmdrRecord("PFEM1,034,2013/06/01 23:55:00,LOGIN,1001,1001,10.1.3.121:53858,", "1");
			InjectSmdrRecord("PFEM1,035,2013/06/01 23:55:00,JOINGRP,1001,1001,10.1.3.121:53858,,", "1");
			// The reference is kept before the email is handled so that the pre-midnight totals
			// can be checked after the refresh.
			var shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
			InjectSmdrRecord("PFEM1,036,2013/06/01 23:55:30,QACDDELIVERED,P101,2013/06/01 23:55:30,customer1@mail.example,jdoe@mail.example,0,cxjNAT,NewCase,,NewCase,Queue,,jdoe@mail.example,jdoe@mail.example,email queue,customer1@mail.example,TESTSUBJECT", "1");
			InjectSmdrRecord("PFEM1,037,2013/06/01 23:55:35,RINGACD,1001,P101,jdoe@mail.example,,cxjNAT,", "1");
			InjectSmdrRecord("PFEM1,038,2013/06/01 23:55:35,QACDCLEARED,P101,2013/06/01 23:55:30,customer1@mail.example,jdoe@mail.example,0,cxjNAT,ACDDelivered,Queue,,", "1");
			InjectSmdrRecord("PFEM1,039,2013/06/01 23:55:45,ANSACD,1001,P101,jdoe@mail.example,,cxjNAT,", "1");
			InjectSmdrRecord("PFEM1,040,2013/06/01 23:56:00,QCOMPLETE,P101,2013/06/01 23:55:03,2013/06/01 23:55:45,customer1@mail.example,jdoe@mail.example,,cxjNAT,,1001,AnsWithReply,,,", "1");
			InjectSmdrRecord("PFEM1,041,2013/06/01 23:56:00,IDLE,1001,cxjNAT,,", "1");
			// The work timer starts at 23:56:00, the same second the email completes and the agent
			// goes idle.
			InjectSmdrRecord("PFEM1,042,2013/06/01 23:56:00,SETWT,1001,cxjNAT,", "1");
			InjectSmdrRecord("PFEM1,043,2013/06/01 23:59:59,SYSDATECHANGE,2013/06/01 00:00:00,", "1");
			InjectSmdrRecord("PFEM1,001,2013/06/02 00:00:00,REFRESHSTART,", "1");
			Assert.AreEqual(1, shift.WTCount);
			// The work timer runs from 23:56:00 to 23:59:59, which is 239 s. Idle runs from
			// 23:55:00 to the ring at 23:55:35, which is 35 s. The completed email was answered at
			// 23:55:45 and completed at 23:56:00, which is 15 s.
			Assert.AreEqual(240-1, shift.WTDuration);
			Assert.AreEqual(35, shift.IdleDurationSecs);
			Assert.AreEqual(1, shift.LogInsThisInterval);
			Assert.AreEqual(1, shift.LogOutsThisInterval);
			Assert.AreEqual(300-1, shift.ShiftDuration);
			Assert.AreEqual(1, shift.CompletedCount);
			Assert.AreEqual(15, shift.CompletedTotalDurationSecs);
			InjectSmdrRecord("PFEM1,002,2013/06/02 00:01:00,REMWT,1001,1001,10.1.3.121:53858,cxjNAT,", "1");
			shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
			// As with make-busy, the work timer carried over adds time but no count in the new
			// shift.
			Assert.AreEqual(0, shift.WTCount);
			Assert.AreEqual(60, shift.WTDuration);
			Assert.AreEqual(1, shift.LogInsThisInterval);
			Assert.AreEqual(300 - 300 + 60, shift.ShiftDuration);
		}


		[Test]
		public void TestOverNightLogoutDoesntCrash()
		{
			InjectSmdrRecord("PFEM1,033,2013/06/01 23:00:00,REFRESHSTART,", "1");
			InjectSmdrRecord("PFEM1,034,2013/06/01 23:55:00,LOGIN,1001,1001,10.1.3.121:53858,", "1");
			InjectSmdrRecord("PFEM1,035,2013/06/01 23:55:00,JOINGRP,1001,1001,10.1.3.121:53858,,", "1");
			// LastCreditedTime starts at the login time; after the refresh, the new shift's value
			// is midnight.
			Assert.IsTrue(emailAgent1.MCCShiftStats.MCCCurrentShift.LastCreditedTime == new DateTime(2013, 6, 1, 23, 55, 00));
			InjectSmdrRecord("PFEM1,043,2013/06/01 23:59:59,SYSDATECHANGE,2013/06/01 00:00:00,", "1");
			InjectSmdrRecord("PFEM1,001,2013/06/02 00:00:00,REFRESHSTART,", "1");
			Assert.IsTrue(emailAgent1.MCCShiftStats.MCCCurrentShift.LastCreditedTime == new DateTime(2013, 6, 2, 00, 00, 00));
			InjectSmdrRecord("PFEM1,003,2013/06/02 00:02:00,LOGOUT,1001,1001,,", "1");
			// A logout after midnight must be processed without throwing and must leave the agent
			// with no current shift.
			Assert.IsTrue(emailAgent1.MCCShiftStats.MCCCurrentShift == null);
		}
		
		#endregion
	}

}
