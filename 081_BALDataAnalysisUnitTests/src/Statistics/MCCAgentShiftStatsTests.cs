/*
 * NUnit tests that drive an agent's email shift statistics by feeding record lines through the
 * base fixture's InjectSmdrRecord, then reading the counters on emailAgent1's current shift, its
 * day totals, or its per-interval data. Each record line carries a sequence number, a timestamp,
 * an event keyword and event fields, and the tests expect them to be applied in the order
 * injected. Most expected durations are plain differences between record timestamps. The
 * multi-interval tests check how one span is split across 15-minute buckets keyed by each bucket's
 * start time.
 */
using NUnit.Framework;
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
	/// <summary>
	/// Fixture for single-agent shift scenarios; every test starts with a REFRESHSTART and a LOGIN
	/// for device 1001 before any traffic, and reads results from emailAgent1 and m_stats inherited
	/// from MCCTesterBase.
	/// </summary>
	[TestFixture]
	class MCCAgentShiftStatsTests : MCCTesterBase
	{
		/// <summary>
		/// Walks one queued item through ring, answer and completion, asserting counters between
		/// steps so each event's effect is isolated.
		/// </summary>
		[Test]
		public void TestMCCAgentACDScenarioSingleAgent()
		{
			// REFRESHSTART comes before LOGIN in every test here, and the login time of 10:10:00
			// is the base for the idle and shift figures below.
			InjectSmdrRecord("PFEM1,001,2013/04/30 10:00:00,REFRESHSTART,", "1");
			InjectSmdrRecord("PFEM1,002,2013/04/30 10:10:00,LOGIN,1001,user1,10.1.3.121:64715,", "1");

			// The shift reference is taken right after login, and the later asserts expect this
			// same object to show counts from records injected afterwards.
			MCCAgentShift shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
			// Queue delivery alone is not expected to change the agent's ringing or handled
			// counters; those change on RINGACD and ANSACD.
			InjectSmdrRecord("PFEM1,003,2013/04/30 10:10:10,QACDDELIVERED,P101,2013/04/30 10:10:10,,jdoe@agents.example (Jane Doe),0,p5wxDN,NewCase,,NewCase,Queue,,jdoe@agents.example (Jane Doe),jdoe@agents.example (Jane Doe),email Queue,customer@mail.example (customer@mail.example),test 1", "1");
			InjectSmdrRecord("PFEM1,004,2013/04/30 10:10:11,RINGACD,1001,P101,jdoe@agents.example (Jane Doe),,p5wxDN,", "1");
			// RINGACD is expected to bump the ACD ringing count and the overall ringing count
			// together.
			Assert.AreEqual(1, shift.RingingACDCount);
			Assert.AreEqual(1, shift.RingingCount);
			// Clearing the item from the queue leaves the agent's ringing counts at 1, so this
			// record is not expected to count a second ring.
			InjectSmdrRecord("PFEM1,005,2013/04/30 10:10:11,QACDCLEARED,P101,2013/04/30 10:10:10,,,0,p5wxDN,ACDDelivered,Queue,,", "1");
			Assert.AreEqual(1, shift.RingingACDCount);
			Assert.AreEqual(1, shift.RingingCount);
			// Answering turns the ring into an ACD item: the expected ringing time of 19 is
			// RINGACD at 10:10:11 to ANSACD at 10:10:30.
			InjectSmdrRecord("PFEM1,006,2013/04/30 10:10:30,ANSACD,1001,P101,jdoe@agents.example (Jane Doe),,p5wxDN,", "1");
			Assert.AreEqual(1, shift.ACDCount);
			Assert.AreEqual(19, shift.RingingACDDuration);
			Assert.AreEqual(19, shift.RingingDuration);
			Assert.AreEqual(1, shift.HandledCount);
			// Completed stays 0 here because no QCOMPLETE has arrived yet, while handled is
			// already 1 from the answer.
			Assert.AreEqual(0, shift.CompletedCount);
			// The completion record moves the completed count to 1 but leaves the handled count at
			// 1, so answer and completion are not double counted.
			InjectSmdrRecord("PFEM1,009,2013/04/30 10:11:00,QCOMPLETE,P101,2013/04/30 10:10:30,2013/04/30 10:10:11,jdoe@agents.example (Jane Doe),,,p5wxDN,,1001,NoReplySpam,Agent,1001,", "1");
			Assert.AreEqual(1, shift.CompletedCount);
			Assert.AreEqual(1, shift.HandledCount);
			InjectSmdrRecord("PFEM1,010,2013/04/30 10:11:00,IDLE,1001,p5wxDN,,", "1");
			// 30 seconds is ANSACD at 10:10:30 to QCOMPLETE and IDLE at 10:11:00; the durations
			// are asserted only after IDLE has closed the item.
			Assert.AreEqual(30, shift.HandledTotalDurationSecs);
			Assert.AreEqual(30, shift.CompletedTotalDurationSecs);
			Assert.AreEqual(1, shift.ACDCount);
			Assert.AreEqual(30, shift.ACDDuration);
			Assert.AreEqual(1, shift.CompletedCount);
			Assert.AreEqual(30, shift.CompletedTotalDurationSecs);
			// The shift is expected to be flagged as changed after this sequence of updates.
			Assert.IsTrue(shift.Dirty);
		}

		/// <summary>
		/// Same answer-and-complete flow as above, plus two make-busy requests while the item is
		/// open and a removal after the agent goes idle, then a full sweep of shift counters.
		/// </summary>
		[Test]
		public void TestMCCAgentMKBScenarioSingleAgent()
		{
			// Looks up the make-busy code keyed "0" so its PKey can be embedded in the SETMKBSY
			// records.
			MKBCode mkbCode = m_stats.GetMKBCode("0", Guid.Empty);
			InjectSmdrRecord("PFEM1,001,2013/04/30 10:00:00,REFRESHSTART,", "1");
			InjectSmdrRecord("PFEM1,002,2013/04/30 10:10:00,LOGIN,1001,user1,10.1.3.121:64715,", "1");
			InjectSmdrRecord("PFEM1,003,2013/04/30 10:10:10,QACDDELIVERED,P101,2013/04/30 10:10:10,,jdoe@agents.example (Jane Doe),0,p5wxDN,NewCase,,NewCase,Queue,,jdoe@agents.example (Jane Doe),jdoe@agents.example (Jane Doe),email Queue,customer@mail.example (customer@mail.example),test 1", "1");
			InjectSmdrRecord("PFEM1,004,2013/04/30 10:10:11,RINGACD,1001,P101,jdoe@agents.example (Jane Doe),,p5wxDN,", "1");
			InjectSmdrRecord("PFEM1,005,2013/04/30 10:10:11,QACDCLEARED,P101,2013/04/30 10:10:10,,,0,p5wxDN,ACDDelivered,Queue,,", "1");
			InjectSmdrRecord("PFEM1,006,2013/04/30 10:10:30,ANSACD,1001,P101,jdoe@agents.example (Jane Doe),,p5wxDN,", "1");
			// Two SETMKBSY records arrive while the item is still being handled; the expected
			// make-busy count of 1 means the repeat is not counted again.
			InjectSmdrRecord("PFEM1,007,2013/04/30 10:10:40,SETMKBSY,1001,1001,10.1.3.69:63621," + mkbCode.PKey.ToString() + ",", "1");
			InjectSmdrRecord("PFEM1,008,2013/04/30 10:10:50,SETMKBSY,1001,1001,10.1.3.69:63621," + mkbCode.PKey.ToString() + ",", "1");
			InjectSmdrRecord("PFEM1,009,2013/04/30 10:11:00,QCOMPLETE,P101,2013/04/30 10:10:30,2013/04/30 10:10:11,jdoe@agents.example (Jane Doe),,,p5wxDN,,1001,NoReplySpam,Agent,1001,", "1");
			InjectSmdrRecord("PFEM1,010,2013/04/30 10:11:00,IDLE,1001,p5wxDN,,", "1");
			// The expected make-busy duration of 1 is IDLE at 10:11:00 to this REMMKBSY at
			// 10:11:01, so time requested during handling is not expected to count as make-busy.
			InjectSmdrRecord("PFEM1,011,2013/04/30 10:11:01,REMMKBSY,1001,1001,10.1.3.69:63621,", "1");
			// Read only after all records, so every assert below sees the final state.
			MCCAgentShift shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
			Assert.AreEqual(1, shift.ACDCount);
			Assert.AreEqual(30, shift.ACDDuration);
			Assert.AreEqual(1, shift.CompletedCount);
			Assert.AreEqual(30, shift.CompletedTotalDurationSecs);

			Assert.IsTrue(shift.Dirty);

			Assert.AreEqual(0, shift.DNDCount);
			Assert.AreEqual(0, shift.DNDDuration);
			Assert.AreEqual(0, shift.DNDDuration);
			Assert.AreEqual(0, shift.ExternalACDCount);
			Assert.AreEqual(0, shift.ExternalACDDuration);
			Assert.AreEqual(0, shift.ExternalNonACDCount);
			Assert.AreEqual(0, shift.ExternalNonACDDuration);
			Assert.AreEqual(0, shift.ExternalOutboundCount);
			Assert.AreEqual(0, shift.ExternalOutboundDuration);
			Assert.AreEqual(0, shift.MaxHandledDuration);
			Assert.AreEqual(0, shift.MaxHoldDuration);
			Assert.AreEqual(0, shift.MaxIdleDuration);
			Assert.AreEqual(0, shift.MaxMakebusyDuration);
			Assert.AreEqual(0, shift.MaxRingingDuration);
			Assert.AreEqual(0, shift.MaxSystemMakeBusyDuration);
			Assert.AreEqual(0, shift.NonACDCount);
			Assert.AreEqual(0, shift.NonACDDuration);
			Assert.AreEqual(0, shift.OutCount);
			Assert.AreEqual(0, shift.OutDuration);
			Assert.AreEqual(0, shift.RequeueCount);
			Assert.AreEqual(1, shift.HandledCount);
			Assert.AreEqual(30, shift.HandledTotalDurationSecs);
			Assert.AreEqual(0, shift.HoldACDCount);
			Assert.AreEqual(0, shift.HoldACDDuration);
			Assert.AreEqual(0, shift.HoldOutCount);
			Assert.AreEqual(0, shift.HoldOutDuration);
			Assert.AreEqual(0, shift.HoldRecall);
			Assert.AreEqual(0, shift.HoldTotalDuration);
			// 11 seconds of idle is LOGIN at 10:10:00 to RINGACD at 10:10:11, the only stretch
			// with no item and no busy state.
			Assert.AreEqual(11, shift.IdleDurationSecs);
			// A completion whose reason field is NoReplySpam is expected to count as junk, not as
			// no-reply.
			Assert.AreEqual(1, shift.Junk);
			Assert.AreEqual(0, shift.NoReply);
			// Worked example: count 1 and 1 second both come from the single REMMKBSY at 10:11:01
			// after IDLE at 10:11:00.
			Assert.AreEqual(1, shift.MakeBusyCount);
			Assert.AreEqual(1, shift.MakeBusyDurationSecs);
			Assert.AreEqual(1, shift.MKBCount);
			Assert.AreEqual(1, shift.MKBDuration);
			Assert.AreEqual(0, shift.SystemMakeBusyCount);
			Assert.AreEqual(0, shift.SystemMakeBusyDurationSecs);
			// Expected occupancy 50 equals 19 ringing plus 30 ACD plus 1 make-busy second.
			Assert.AreEqual(50, shift.Occupancy);
			Assert.AreEqual(0, shift.RepliedCount);
			Assert.AreEqual(0, shift.RequeueCount);
			Assert.AreEqual(1, shift.RingingACDCount);
			Assert.AreEqual(19, shift.RingingACDDuration);
			Assert.AreEqual(1, shift.RingingCount);
			Assert.AreEqual(19, shift.RingingDuration);
			// 61 runs from LOGIN at 10:10:00 to the last record, REMMKBSY at 10:11:01, while the
			// total on the next line stops at 60, which matches 10:11:00.
			Assert.AreEqual(61, shift.ShiftDuration);
			Assert.AreEqual(60, shift.TotalShiftDurationSecs);
			Assert.AreEqual(0, shift.ShortACDCount);
			Assert.AreEqual(0, shift.ShortHandledCount);
			Assert.AreEqual(0, shift.TransferredToAnotherAgentCount);
			Assert.AreEqual(0, shift.TransferredToAnotherQueueCount);
			Assert.AreEqual(0, shift.TransferredToThisAgentCount);
			Assert.AreEqual(0, shift.WTCount);
			Assert.AreEqual(0, shift.WTDuration);
		}

		/// <summary>
		/// An item rings, the agent sets make-busy with code "-4" and declines, goes idle under
		/// code "-1", then is offered the item again, answers and completes it.
		/// </summary>
		[Test]
		public void TestMCCAgentMKBOverloaded()
		{
			// Two make-busy codes are looked up by key; the first is attached to SETMKBSY and the
			// final IDLE, the second to the IDLE after the decline and the removal that follows
			// it.
			MKBCode mkbCode = m_stats.GetMKBCode("-4", Guid.Empty);
			MKBCode mkbCode1 = m_stats.GetMKBCode("-1", Guid.Empty);
			// JOINGRP after LOGIN puts the agent in a group; the delivery below fills in sender,
			// subject and case fields.
			InjectSmdrRecord("PFEM1,001,2015/02/12 10:22:56,REFRESHSTART,", "1");
			InjectSmdrRecord("PFEM1,008,2015/02/12 10:48:49,LOGIN,1001,1001,10.47.13.92:49304,", "1");
			InjectSmdrRecord("PFEM1,009,2015/02/12 10:48:49,JOINGRP,1001,1001,10.47.13.92:49304,,", "1");
			InjectSmdrRecord("PFEM1,012,2015/02/12 10:49:39,QACDDELIVERED,P101,2015/02/12 10:49:14,sender@mail.example,asmith@agents.example,0,XxqsON,NewCase,,NewCase,Queue,,Smith; Alex,asmith@agents.example,,sender@mail.example,1 [CSE: 11mPgq TKT: XxqsON],2/12/2015 10:49:14 AM", "1");
			InjectSmdrRecord("PFEM1,013,2015/02/12 10:49:52,RINGACD,1001,E100,Smith; Alex,,XxqsON,1,", "1");
			// Make-busy set one second after the first ring, while the item is still offered.
			InjectSmdrRecord("PFEM1,014,2015/02/12 10:49:53,SETMKBSY,1001,,," + mkbCode.PKey.ToString() + ",", "1");
			InjectSmdrRecord("PFEM1,015,2015/02/12 10:49:53,QACDCLEARED,P101,2015/02/12 10:49:39,sender@mail.example,,0,XxqsON,ACDDelivered,Agent,1001,", "1");

			// The agent declines the first offer, so it is not expected to add to the ACD count.
			InjectSmdrRecord("PFEM1,017,2015/02/12 10:50:14,AGTDECLINED,1001,P101,XxqsON,Declined", "1");
			// IDLE carries the second code; the expected 6 seconds below starts at this 10:50:14
			// timestamp.
			InjectSmdrRecord("PFEM1,018,2015/02/12 10:50:14,IDLE,1001,XxqsON," + mkbCode1.PKey.ToString() + ",", "1");
			InjectSmdrRecord("PFEM1,019,2015/02/12 10:50:14,QACDDELIVERED,P101,2015/02/12 10:49:14,sender@mail.example,asmith@agents.example,0,XxqsON,AgentForceFwd,,AgentForceFwd,Queue,,Smith; Alex,asmith@agents.example,,sender@mail.example,1 [CSE: 11mPgq TKT: XxqsON],2/12/2015 10:49:14 AM", "1");
			// REMMKBSY at 10:50:20 with the same second code closes the 6-second span from the
			// IDLE above.
			InjectSmdrRecord("PFEM1,020,2015/02/12 10:50:20,REMMKBSY,1001,1001,10.47.13.92:49304," + mkbCode1.PKey.ToString() + ",", "1");

			// Second offer of the same item, with make-busy set again in the same second.
			InjectSmdrRecord("PFEM1,021,2015/02/12 10:50:21,RINGACD,1001,P101,Smith; Alex,,XxqsON,1,", "1");
			InjectSmdrRecord("PFEM1,022,2015/02/12 10:50:21,SETMKBSY,1001,,," + mkbCode.PKey.ToString() + ",", "1");
			InjectSmdrRecord("PFEM1,023,2015/02/12 10:50:21,QACDCLEARED,P101,2015/02/12 10:50:14,sender@mail.example,,0,XxqsON,ACDDelivered,Agent,1001,", "1");
			InjectSmdrRecord("PFEM1,024,2015/02/12 10:50:23,ANSACD,1001,P101,Smith; Alex,,XxqsON,", "1");
			InjectSmdrRecord("PFEM1,025,2015/02/12 10:50:42,QCOMPLETE,P101,2015/02/12 10:49:14,2015/02/12 10:50:23,Smith; Alex,,,XxqsON,,1000,AnsWithReply,Agent,1001,", "1");
			InjectSmdrRecord("PFEM1,026,2015/02/12 10:50:42,IDLE,1001,XxqsON," + mkbCode.PKey.ToString() + ",", "1");
			// IDLE and REMMKBSY share the 10:50:42 timestamp, so this second make-busy is expected
			// to add no time.
			InjectSmdrRecord("PFEM1,027,2015/02/12 10:50:42,REMMKBSY,1001,,," + mkbCode.PKey.ToString() + ",", "1");

			MCCAgentShift shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
			// Only the answered second offer counts as ACD; the declined first offer does not.
			Assert.AreEqual(1, shift.ACDCount);
			// 6 is 10:50:14 to 10:50:20, the only make-busy span with nonzero length after an
			// IDLE.
			Assert.AreEqual(6, shift.MKBDuration);
			// The same 6 seconds are expected to appear as one system make-busy span.
			Assert.AreEqual(1, shift.SystemMakeBusyCount);
			Assert.AreEqual(6, shift.SystemMakeBusyDurationSecs);

		}

		/// <summary>
		/// Same handled item, then a work timer set at the IDLE time and removed five minutes
		/// later.
		/// </summary>
		[Test]
		public void TestMCCAgentWTScenarioSingleAgent()
		{
			InjectSmdrRecord("PFEM1,001,2013/04/30 10:00:00,REFRESHSTART,", "1");
			InjectSmdrRecord("PFEM1,002,2013/04/30 10:10:00,LOGIN,1001,user1,10.1.3.121:64715,", "1");
			InjectSmdrRecord("PFEM1,003,2013/04/30 10:10:10,QACDDELIVERED,P101,2013/04/30 10:10:10,,jdoe@agents.example (Jane Doe),0,p5wxDN,NewCase,,NewCase,Queue,,jdoe@agents.example (Jane Doe),jdoe@agents.example (Jane Doe),email Queue,customer@mail.example (customer@mail.example),test 1", "1");
			InjectSmdrRecord("PFEM1,004,2013/04/30 10:10:11,RINGACD,1001,P101,jdoe@agents.example (Jane Doe),,p5wxDN,", "1");
			InjectSmdrRecord("PFEM1,005,2013/04/30 10:10:11,QACDCLEARED,P101,2013/04/30 10:10:10,,,0,p5wxDN,ACDDelivered,Queue,,", "1");
			InjectSmdrRecord("PFEM1,006,2013/04/30 10:10:30,ANSACD,1001,P101,jdoe@agents.example (Jane Doe),,p5wxDN,", "1");
			// Completion reason NoReplyAns, which the asserts below expect to count as no-reply,
			// not junk.
			InjectSmdrRecord("PFEM1,009,2013/04/30 10:11:00,QCOMPLETE,P101,2013/04/30 10:10:30,2013/04/30 10:10:11,jdoe@agents.example (Jane Doe),,,p5wxDN,,1001,NoReplyAns,Agent,1001,", "1");
			InjectSmdrRecord("PFEM1,010,2013/04/30 10:11:00,IDLE,1001,p5wxDN,,", "1");

			// Work timer starts at 10:11:00, the same second as IDLE, so it does not overlap the
			// handled item.
			InjectSmdrRecord("PFEM1,112,2013/04/30 10:11:00,SETWT,1001,p5wxDN,", "1");
			// Removal at 10:16:00 gives the expected WTDuration of 300 (10:11:00 to 10:16:00).
			InjectSmdrRecord("PFEM1,113,2013/04/30 10:16:00,REMWT,1001,,,p5wxDN,", "1");

			MCCAgentShift shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
			Assert.AreEqual(1, shift.ACDCount);
			Assert.AreEqual(30, shift.ACDDuration);
			Assert.AreEqual(1, shift.CompletedCount);
			Assert.AreEqual(30, shift.CompletedTotalDurationSecs);

			Assert.IsTrue(shift.Dirty);

			Assert.AreEqual(0, shift.DNDCount);
			Assert.AreEqual(0, shift.DNDDuration);
			Assert.AreEqual(0, shift.DNDDuration);
			Assert.AreEqual(0, shift.ExternalACDCount);
			Assert.AreEqual(0, shift.ExternalACDDuration);
			Assert.AreEqual(0, shift.ExternalNonACDCount);
			Assert.AreEqual(0, shift.ExternalNonACDDuration);
			Assert.AreEqual(0, shift.ExternalOutboundCount);
			Assert.AreEqual(0, shift.ExternalOutboundDuration);
			Assert.AreEqual(0, shift.MaxHandledDuration);
			Assert.AreEqual(0, shift.MaxHoldDuration);
			Assert.AreEqual(0, shift.MaxIdleDuration);
			Assert.AreEqual(0, shift.MaxMakebusyDuration);
			Assert.AreEqual(0, shift.MaxRingingDuration);
			Assert.AreEqual(0, shift.MaxSystemMakeBusyDuration);
			Assert.AreEqual(0, shift.NonACDCount);
			Assert.AreEqual(0, shift.NonACDDuration);
			Assert.AreEqual(0, shift.OutCount);
			Assert.AreEqual(0, shift.OutDuration);
			Assert.AreEqual(0, shift.RequeueCount);
			Assert.AreEqual(1, shift.HandledCount);
			Assert.AreEqual(30, shift.HandledTotalDurationSecs);
			Assert.AreEqual(0, shift.HoldACDCount);
			Assert.AreEqual(0, shift.HoldACDDuration);
			Assert.AreEqual(0, shift.HoldOutCount);
			Assert.AreEqual(0, shift.HoldOutDuration);
			Assert.AreEqual(0, shift.HoldRecall);
			Assert.AreEqual(0, shift.HoldTotalDuration);
			Assert.AreEqual(11, shift.IdleDurationSecs);
			Assert.AreEqual(0, shift.Junk);
			Assert.AreEqual(1, shift.NoReply);
			Assert.AreEqual(0, shift.MakeBusyCount);
			Assert.AreEqual(0, shift.MakeBusyDurationSecs);
			Assert.AreEqual(0, shift.MKBCount);
			Assert.AreEqual(0, shift.MKBDuration);
			Assert.AreEqual(0, shift.SystemMakeBusyCount);
			Assert.AreEqual(0, shift.SystemMakeBusyDurationSecs);
			// Expected occupancy 349 equals 19 ringing plus 30 ACD plus 300 work-timer seconds.
			Assert.AreEqual(349, shift.Occupancy);
			Assert.AreEqual(0, shift.RepliedCount);
			Assert.AreEqual(0, shift.RequeueCount);
			Assert.AreEqual(1, shift.RingingACDCount);
			Assert.AreEqual(19, shift.RingingACDDuration);
			Assert.AreEqual(1, shift.RingingCount);
			Assert.AreEqual(19, shift.RingingDuration);
			// 360 runs from LOGIN at 10:10:00 to REMWT at 10:16:00; the total on the next line
			// stays at 60, which matches the span up to IDLE at 10:11:00.
			Assert.AreEqual(360, shift.ShiftDuration);
			Assert.AreEqual(60, shift.TotalShiftDurationSecs);
			Assert.AreEqual(0, shift.ShortACDCount);
			Assert.AreEqual(0, shift.ShortHandledCount);
			Assert.AreEqual(0, shift.TransferredToAnotherAgentCount);
			Assert.AreEqual(0, shift.TransferredToAnotherQueueCount);
			Assert.AreEqual(0, shift.TransferredToThisAgentCount);
			Assert.AreEqual(1, shift.WTCount);
			Assert.AreEqual(300, shift.WTDuration);
		}

		/// <summary>
		/// Same handled item with do-not-disturb set mid-handling and removed two minutes after
		/// IDLE.
		/// </summary>
		[Test]
		public void TestMCCAgentDNDScenarioSingleAgent()
		{
			// Looks up the do-not-disturb code keyed "1" for the SETDND record.
			DNDCode dndCode = m_stats.GetDNDCode("1", Guid.Empty);
			InjectSmdrRecord("PFEM1,001,2013/04/30 10:00:00,REFRESHSTART,", "1");
			InjectSmdrRecord("PFEM1,002,2013/04/30 10:10:00,LOGIN,1001,user1,10.1.3.121:64715,", "1");
			InjectSmdrRecord("PFEM1,003,2013/04/30 10:10:10,QACDDELIVERED,P101,2013/04/30 10:10:10,,jdoe@agents.example (Jane Doe),0,p5wxDN,NewCase,,NewCase,Queue,,jdoe@agents.example (Jane Doe),jdoe@agents.example (Jane Doe),email Queue,customer@mail.example (customer@mail.example),test 1", "1");
			InjectSmdrRecord("PFEM1,004,2013/04/30 10:10:11,RINGACD,1001,P101,jdoe@agents.example (Jane Doe),,p5wxDN,", "1");
			InjectSmdrRecord("PFEM1,005,2013/04/30 10:10:11,QACDCLEARED,P101,2013/04/30 10:10:10,,,0,p5wxDN,ACDDelivered,Queue,,", "1");
			InjectSmdrRecord("PFEM1,006,2013/04/30 10:10:30,ANSACD,1001,P101,jdoe@agents.example (Jane Doe),,p5wxDN,", "1");
			// SETDND at 10:10:35 arrives while the item is open; the expected 120 seconds below do
			// not include the time before IDLE.
			InjectSmdrRecord("PFEM1,122,2013/04/30 10:10:35,SETDND,1001,1,10.1.3.69:63621," + dndCode.PKey.ToString() + ",", "1");
			InjectSmdrRecord("PFEM1,009,2013/04/30 10:11:00,QCOMPLETE,P101,2013/04/30 10:10:30,2013/04/30 10:10:11,jdoe@agents.example (Jane Doe),,,p5wxDN,,1001,NoReplyAns,Agent,1001,", "1");
			InjectSmdrRecord("PFEM1,010,2013/04/30 10:11:00,IDLE,1001,p5wxDN,,", "1");

			// REMDND at 10:13:00 ends the span; 10:11:00 to 10:13:00 gives the expected
			// DNDDuration of 120.
			InjectSmdrRecord("PFEM1,150,2013/04/30 10:13:00,REMDND,1001,1,10.1.3.69:52067,", "1");

			MCCAgentShift shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
			Assert.AreEqual(1, shift.ACDCount);
			Assert.AreEqual(30, shift.ACDDuration);
			Assert.AreEqual(1, shift.CompletedCount);
			Assert.AreEqual(30, shift.CompletedTotalDurationSecs);

			Assert.IsTrue(shift.Dirty);

			Assert.AreEqual(1, shift.DNDCount);
			Assert.AreEqual(120, shift.DNDDuration);
			Assert.AreEqual(120, shift.DNDDuration);
			Assert.AreEqual(0, shift.ExternalACDCount);
			Assert.AreEqual(0, shift.ExternalACDDuration);
			Assert.AreEqual(0, shift.ExternalNonACDCount);
			Assert.AreEqual(0, shift.ExternalNonACDDuration);
			Assert.AreEqual(0, shift.ExternalOutboundCount);
			Assert.AreEqual(0, shift.ExternalOutboundDuration);
			Assert.AreEqual(0, shift.MaxHandledDuration);
			Assert.AreEqual(0, shift.MaxHoldDuration);
			Assert.AreEqual(0, shift.MaxIdleDuration);
			Assert.AreEqual(0, shift.MaxMakebusyDuration);
			Assert.AreEqual(0, shift.MaxRingingDuration);
			Assert.AreEqual(0, shift.MaxSystemMakeBusyDuration);
			Assert.AreEqual(0, shift.NonACDCount);
			Assert.AreEqual(0, shift.NonACDDuration);
			Assert.AreEqual(0, shift.OutCount);
			Assert.AreEqual(0, shift.OutDuration);
			Assert.AreEqual(0, shift.RequeueCount);
			Assert.AreEqual(1, shift.HandledCount);
			Assert.AreEqual(30, shift.HandledTotalDurationSecs);
			Assert.AreEqual(0, shift.HoldACDCount);
			Assert.AreEqual(0, shift.HoldACDDuration);
			Assert.AreEqual(0, shift.HoldOutCount);
			Assert.AreEqual(0, shift.HoldOutDuration);
			Assert.AreEqual(0, shift.HoldRecall);
			Assert.AreEqual(0, shift.HoldTotalDuration);
			Assert.AreEqual(11, shift.IdleDurationSecs);
			Assert.AreEqual(0, shift.Junk);
			Assert.AreEqual(1, shift.NoReply);
			Assert.AreEqual(0, shift.MakeBusyCount);
			Assert.AreEqual(0, shift.MakeBusyDurationSecs);
			Assert.AreEqual(0, shift.MKBCount);
			Assert.AreEqual(0, shift.MKBDuration);
			Assert.AreEqual(0, shift.SystemMakeBusyCount);
			Assert.AreEqual(0, shift.SystemMakeBusyDurationSecs);
			// Expected occupancy 169 equals 19 ringing plus 30 ACD plus 120 do-not-disturb
			// seconds.
			Assert.AreEqual(169, shift.Occupancy);
			Assert.AreEqual(0, shift.RepliedCount);
			Assert.AreEqual(0, shift.RequeueCount);
			Assert.AreEqual(1, shift.RingingACDCount);
			Assert.AreEqual(19, shift.RingingACDDuration);
			Assert.AreEqual(1, shift.RingingCount);
			Assert.AreEqual(19, shift.RingingDuration);
			// 180 runs from LOGIN at 10:10:00 to REMDND at 10:13:00.
			Assert.AreEqual(180, shift.ShiftDuration);
			Assert.AreEqual(60, shift.TotalShiftDurationSecs);
			Assert.AreEqual(0, shift.ShortACDCount);
			Assert.AreEqual(0, shift.ShortHandledCount);
			Assert.AreEqual(0, shift.TransferredToAnotherAgentCount);
			Assert.AreEqual(0, shift.TransferredToAnotherQueueCount);
			Assert.AreEqual(0, shift.TransferredToThisAgentCount);
			Assert.AreEqual(0, shift.WTCount);
			Assert.AreEqual(0, shift.WTDuration);
		}

		/// <summary>
		/// An answered item is put on hold for 10 seconds, then completed as a transfer to another
		/// queue; both the shift and the day totals are checked.
		/// </summary>
		[Test]
		public void TestMCCAgentHoldScenarioSingleAgent()
		{
			InjectSmdrRecord("PFEM1,001,2013/04/30 10:00:00,REFRESHSTART,", "1");
			InjectSmdrRecord("PFEM1,002,2013/04/30 10:10:00,LOGIN,1001,user2,10.1.3.121:64715,", "1");

			MCCAgentShift shift = emailAgent1.MCCShiftStats.MCCCurrentShift;
			InjectSmdrRecord("PFEM1,003,2013/04/30 10:10:10,QACDDELIVERED,P101,2013/04/30 10:10:10,,jdoe@agents.example (Jane Doe),0,p5wxDN,NewCase,,NewCase,Queue,,jdoe@agents.example (Jane Doe),jdoe@agents.example (Jane Doe),email Queue,customer@mail.example (customer@mail.example),test 1", "1");
			InjectSmdrRecord("PFEM1,004,2013/04/30 10:10:11,RINGACD,1001,P101,jdoe@agents.example (Jane Doe),,p5wxDN,", "1");
			InjectSmdrRecord("PFEM1,005,2013/04/30 10:10:11,QACDCLEARED,P101,2013/04/30 10:10:10,,,0,p5wxDN,ACDDelivered,Queue,,", "1");
			InjectSmdrRecord("PFEM1,006,2013/04/30 10:10:30,ANSACD,1001,P101,jdoe@agents.example (Jane Doe),,p5wxDN,", "1");
			// HOLDACD alone is expected to bump the ACD hold count; the hold duration is asserted
			// only after retrieval.
			InjectSmdrRecord("PFEM1,010,2013/04/30 10:10:40,HOLDACD,1001,P101,,,p5wxDN,", "1");
			Assert.AreEqual(1, shift.HoldACDCount);
			// Retrieval at 10:10:50 closes the 10-second hold begun at 10:10:40, and the same 10
			// seconds land in the total hold time.
			InjectSmdrRecord("PFEM1,011,2013/04/30 10:10:50,HOLDRETRIEVE,1001,P101,,,p5wxDN,", "1");
			Assert.AreEqual(10, shift.HoldACDDuration);
			Assert.AreEqual(0, shift.HoldOutCount);
			Assert.AreEqual(0, shift.HoldOutDuration);
			Assert.AreEqual(0, shift.HoldRecall);
			Assert.AreEqual(10, shift.HoldTotalDuration);
			// Completion reason TransfFrom with a different queue in the record's queue field; the
			// asserts expect it to count as a transfer to another queue.
			InjectSmdrRecord("PFEM1,007,2013/04/30 10:11:00,QCOMPLETE,P726,2013/04/30 10:10:10,2013/04/30 10:10:30,jdoe@agents.example (Jane Doe),,,p5wxDN,,1001,TransfFrom,Queue,P101,", "1");
			InjectSmdrRecord("PFEM1,008,2013/04/30 10:11:00,IDLE,1001,p5wxDN,,", "1");

			// Day totals are read to check that they match the shift values for ACD, hold and
			// occupancy.
			MCCAgentShiftDayTotals dt = emailAgent1.MCCShiftStats.MCCShiftDayTotals;

			Assert.AreEqual(1, shift.ACDCount);
			Assert.AreEqual(1, dt.ACDCount);
			// 20 is the 30 seconds from answer at 10:10:30 to 10:11:00 minus the 10 seconds on
			// hold, while CompletedTotalDurationSecs keeps the full 30.
			Assert.AreEqual(20, shift.ACDDuration);
			Assert.AreEqual(20, dt.ACDDuration);
			Assert.AreEqual(1, shift.CompletedCount);
			Assert.AreEqual(30, shift.CompletedTotalDurationSecs);

			Assert.IsTrue(shift.Dirty);

			Assert.AreEqual(0, shift.DNDCount);
			Assert.AreEqual(0, shift.DNDDuration);
			Assert.AreEqual(0, shift.DNDDuration);
			Assert.AreEqual(0, shift.ExternalACDCount);
			Assert.AreEqual(0, shift.ExternalACDDuration);
			Assert.AreEqual(0, shift.ExternalNonACDCount);
			Assert.AreEqual(0, shift.ExternalNonACDDuration);
			Assert.AreEqual(0, shift.ExternalOutboundCount);
			Assert.AreEqual(0, shift.ExternalOutboundDuration);
			Assert.AreEqual(0, shift.MaxHandledDuration);
			Assert.AreEqual(0, shift.MaxHoldDuration);
			Assert.AreEqual(0, shift.MaxIdleDuration);
			Assert.AreEqual(0, shift.MaxMakebusyDuration);
			Assert.AreEqual(0, shift.MaxRingingDuration);
			Assert.AreEqual(0, shift.MaxSystemMakeBusyDuration);
			Assert.AreEqual(0, shift.NonACDCount);
			Assert.AreEqual(0, shift.NonACDDuration);
			Assert.AreEqual(0, shift.OutCount);
			Assert.AreEqual(0, shift.OutDuration);
			Assert.AreEqual(0, shift.RequeueCount);
			Assert.AreEqual(1, shift.HandledCount);
			Assert.AreEqual(20, shift.HandledTotalDurationSecs);
			Assert.AreEqual(1, shift.HoldACDCount);
			Assert.AreEqual(1, dt.HoldACDCount);
			Assert.AreEqual(10, shift.HoldACDDuration);
			Assert.AreEqual(10, dt.HoldACDDuration);
			Assert.AreEqual(0, shift.HoldOutCount);
			Assert.AreEqual(0, shift.HoldOutDuration);
			Assert.AreEqual(0, shift.HoldRecall);
			Assert.AreEqual(10, shift.HoldTotalDuration);
			Assert.AreEqual(11, shift.IdleDurationSecs);
			Assert.AreEqual(0, shift.Junk);
			Assert.AreEqual(0, shift.NoReply);
			Assert.AreEqual(0, shift.MakeBusyCount);
			Assert.AreEqual(0, shift.MakeBusyDurationSecs);
			Assert.AreEqual(0, shift.MKBCount);
			Assert.AreEqual(0, shift.MKBDuration);
			Assert.AreEqual(0, shift.SystemMakeBusyCount);
			Assert.AreEqual(0, shift.SystemMakeBusyDurationSecs);
			// Expected occupancy 49 equals 19 ringing plus 20 ACD plus 10 hold seconds, the same
			// on the shift and in the day totals.
			Assert.AreEqual(49, shift.Occupancy);
			Assert.AreEqual(49, dt.Occupancy);
			Assert.AreEqual(0, shift.RepliedCount);
			Assert.AreEqual(0, shift.RequeueCount);
			Assert.AreEqual(1, shift.RingingACDCount);
			Assert.AreEqual(19, shift.RingingACDDuration);
			Assert.AreEqual(1, shift.RingingCount);
			Assert.AreEqual(19, shift.RingingDuration);
			Assert.AreEqual(60, shift.ShiftDuration);
			Assert.AreEqual(50, shift.TotalShiftDurationSecs);
			Assert.AreEqual(0, shift.ShortACDCount);
			Assert.AreEqual(0, shift.ShortHandledCount);
			Assert.AreEqual(0, shift.TransferredToAnotherAgentCount);
			// The TransfFrom completion above is the only record that sets this count.
			Assert.AreEqual(1, shift.TransferredToAnotherQueueCount);
			Assert.AreEqual(0, shift.TransferredToThisAgentCount);
			Assert.AreEqual(0, shift.WTCount);
			Assert.AreEqual(0, shift.WTDuration);
		}

		/// <summary>
		/// A 6-minute hold crossing the 10:15 boundary, checked to confirm it is split between two
		/// 15-minute interval buckets.
		/// </summary>
		[Test]
		public void TestMCCAgentHoldSpansMultipleIntervals()
		{
			InjectSmdrRecord("PFEM1,001,2013/04/30 10:00:00,REFRESHSTART,", "1");
			InjectSmdrRecord("PFEM1,002,2013/04/30 10:10:00,LOGIN,1001,user2,10.1.3.121:64715,", "1");
			InjectSmdrRecord("PFEM1,003,2013/04/30 10:10:10,QACDDELIVERED,P101,2013/04/30 10:10:10,,jdoe@agents.example (Jane Doe),0,p5wxDN,NewCase,,NewCase,Queue,,jdoe@agents.example (Jane Doe),jdoe@agents.example (Jane Doe),email Queue,customer@mail.example (customer@mail.example),test 1", "1");
			InjectSmdrRecord("PFEM1,004,2013/04/30 10:10:11,RINGACD,1001,P101,jdoe@agents.example (Jane Doe),,p5wxDN,", "1");
			InjectSmdrRecord("PFEM1,005,2013/04/30 10:10:11,QACDCLEARED,P101,2013/04/30 10:10:10,,,0,p5wxDN,ACDDelivered,Queue,,", "1");
			InjectSmdrRecord("PFEM1,006,2013/04/30 10:10:30,ANSACD,1001,P101,jdoe@agents.example (Jane Doe),,p5wxDN,", "1");
			// Hold starts at 10:10:40 in the 10:00 bucket.
			InjectSmdrRecord("PFEM1,010,2013/04/30 10:10:40,HOLDACD,1001,P101,,,p5wxDN,", "1");
			// Retrieval at 10:16:40 in the 10:15 bucket gives 360 seconds of hold in all.
			InjectSmdrRecord("PFEM1,011,2013/04/30 10:16:40,HOLDRETRIEVE,1001,P101,,,p5wxDN,", "1");
			InjectSmdrRecord("PFEM1,012,2013/04/30 10:17:00,QCOMPLETE,P101,2013/04/30 10:10:10,2013/04/30 10:10:30,jdoe@agents.example (Jane Doe),,,p5wxDN,,1001,AnsWithReply,Agent,1001,", "1");
			InjectSmdrRecord("PFEM1,013,2013/04/30 10:17:00,IDLE,1001,p5wxDN,,",  "1");

			// Two buckets are expected: one starting at 10:00 and one at 10:15.
			Assert.AreEqual(2, emailAgent1.MCCShiftStats.MCCShiftIntervalData.Data.Count);

			// Buckets are keyed by their start time and read back as MCCAgentByPeriodData.
			MCCAgentByPeriodData int1 = emailAgent1.MCCShiftStats.MCCShiftIntervalData.Data[new DateTime(2013, 4, 30, 10, 0, 0)] as MCCAgentByPeriodData;
			MCCAgentByPeriodData int2 = emailAgent1.MCCShiftStats.MCCShiftIntervalData.Data[new DateTime(2013, 4, 30, 10, 15, 0)] as MCCAgentByPeriodData;
			MCCAgentShiftDayTotals dt = emailAgent1.MCCShiftStats.MCCShiftDayTotals;

			//Check the first 15 minute interval
			Assert.AreEqual(1, int1.CompletedCount);
			// 390 is the whole span from answer at 10:10:30 to completion at 10:17:00, booked
			// entirely in the first bucket with the completion count.
			Assert.AreEqual(390, int1.CompletedTotalDurationSecs);
			Assert.AreEqual(11, int1.IdleDurationSecs);
			Assert.AreEqual(1, int1.RingingCount);
			Assert.AreEqual(19, int1.RingingDuration);
			Assert.AreEqual(1, int1.HandledCount);
			// Handled time in the first bucket is 10, from answer at 10:10:30 to hold at 10:10:40;
			// hold time is not counted as handled.
			Assert.AreEqual(10, int1.HandledTotalDurationSecs);
			Assert.AreEqual(1, int1.HoldCount);
			// 260 is the part of the hold before the boundary: 10:10:40 to 10:15:00.
			Assert.AreEqual(260, int1.HoldTotalDuration);
			// 300 is shift time in the first bucket: LOGIN at 10:10:00 to 10:15:00.
			Assert.AreEqual(300, int1.Shift);

			//Check the second 15 minute interval
			Assert.AreEqual(0, int2.CompletedCount);
			Assert.AreEqual(0, int2.CompletedTotalDurationSecs);
			Assert.AreEqual(0, int2.IdleDurationSecs);
			Assert.AreEqual(0, int2.RingingCount);
			Assert.AreEqual(0, int2.RingingDuration);
			Assert.AreEqual(0, int2.HandledCount);
			// 20 is handled time after retrieval: 10:16:40 to 10:17:00; the count stays in the
			// first bucket.
			Assert.AreEqual(20, int2.HandledTotalDurationSecs);
			Assert.AreEqual(0, int2.HoldCount);
			// 100 is the rest of the hold: 10:15:00 to 10:16:40, with no new hold count.
			Assert.AreEqual(100, int2.HoldTotalDuration);
			// 120 is shift time from 10:15:00 to IDLE at 10:17:00.
			Assert.AreEqual(120, int2.Shift);

			Assert.AreEqual(1, dt.HoldACDCount);
			// The day totals carry the unsplit hold of 260 plus 100.
			Assert.AreEqual(360, dt.HoldACDDuration);
			Assert.AreEqual(1, dt.ACDCount);
			Assert.AreEqual(true, dt.Dirty);
		}

		/// <summary>
		/// A work timer from 15:56 to 16:01 crossing the hour; the expected shift time is split
		/// across the 15:45 and 16:00 buckets.
		/// </summary>
		[Test]
		public void TestMCCWorktimerSpansMultipleIntervals()
		{
			InjectSmdrRecord("PFEM1,033,2013/06/01 15:00:00,REFRESHSTART,", "1");
			InjectSmdrRecord("PFEM1,034,2013/06/01 15:55:00,LOGIN,1001,1001,10.1.3.121:53858,", "1");
			InjectSmdrRecord("PFEM1,035,2013/06/01 15:55:00,JOINGRP,1001,1001,10.1.3.121:53858,,", "1");
			InjectSmdrRecord("PFEM1,036,2013/06/01 15:55:30,QACDDELIVERED,P101,2013/06/01 15:55:30,customer@mail.example,rroe@agents.example,0,cxjNAT,NewCase,,NewCase,Queue,,rroe@agents.example,rroe@agents.example,email queue,customer@mail.example,TESTSUBJECT", "1");
			InjectSmdrRecord("PFEM1,037,2013/06/01 15:55:35,RINGACD,1001,P101,rroe@agents.example,,cxjNAT,", "1");
			InjectSmdrRecord("PFEM1,038,2013/06/01 15:55:35,QACDCLEARED,P101,2013/06/01 15:55:30,customer@mail.example,rroe@agents.example,0,cxjNAT,ACDDelivered,Queue,,", "1");
			InjectSmdrRecord("PFEM1,039,2013/06/01 15:55:45,ANSACD,1001,P101,rroe@agents.example,,cxjNAT,", "1");
			InjectSmdrRecord("PFEM1,040,2013/06/01 15:56:00,QCOMPLETE,P101,2013/06/01 15:55:03,2013/06/01 15:55:45,customer@mail.example,rroe@agents.example,,cxjNAT,,1001,AnsWithReply,,,", "1");
			InjectSmdrRecord("PFEM1,041,2013/06/01 15:56:00,IDLE,1001,cxjNAT,,", "1");
			// SETWT at 15:56:00, the same second as IDLE.
			InjectSmdrRecord("PFEM1,042,2013/06/01 15:56:00,SETWT,1001,cxjNAT,", "1");
			// REMWT at 16:01:00 falls in the next bucket, which is why a second bucket is
			// expected.
			InjectSmdrRecord("PFEM1,002,2013/06/01 16:01:00,REMWT,1001,1001,10.1.3.121:53858,cxjNAT,", "1");

			// Buckets start at 15:45 (login at 15:55 falls there) and 16:00.
			Assert.AreEqual(2, emailAgent1.MCCShiftStats.MCCShiftIntervalData.Data.Count);

			MCCAgentByPeriodData int1 = emailAgent1.MCCShiftStats.MCCShiftIntervalData.Data[new DateTime(2013, 6, 1, 15, 45, 0)] as MCCAgentByPeriodData;
			MCCAgentByPeriodData int2 = emailAgent1.MCCShiftStats.MCCShiftIntervalData.Data[new DateTime(2013, 6, 1, 16, 0, 0)] as MCCAgentByPeriodData;

			//Check the first 15 minute interval
			Assert.AreEqual(1, int1.HandledCount);
			Assert.AreEqual(0, int2.HandledCount);
			// 15 is answer at 15:55:45 to completion at 15:56:00.
			Assert.AreEqual(15, int1.HandledTotalDurationSecs);
			// 300 is LOGIN at 15:55:00 to 16:00:00; the second bucket's 60 runs to REMWT at
			// 16:01:00.
			Assert.AreEqual(300, int1.Shift);
			Assert.AreEqual(60, int2.Shift);
		}

		/// <summary>
		/// Make-busy from 15:25 to 15:40 crossing the 15:30 boundary, with no traffic.
		/// </summary>
		[Test]
		public void TestMCCMKBSpansMultipleIntervals()
		{
			MKBCode mkbCode = m_stats.GetMKBCode("0", Guid.Empty);
			InjectSmdrRecord("PFEM1,033,2013/05/30 15:00:00,REFRESHSTART,", "1");
			InjectSmdrRecord("PFEM1,034,2013/05/30 15:20:00,LOGIN,1001,1001,10.1.3.121:53858,", "1");
			InjectSmdrRecord("PFEM1,035,2013/05/30 15:20:00,JOINGRP,1001,1001,10.1.3.121:53858,,", "1");
			// Make-busy starts 5 minutes after login, inside the 15:15 bucket.
			InjectSmdrRecord("PFEM1,036,2013/05/30 15:25:00,SETMKBSY,1001,1001,10.1.3.121:53858," + mkbCode.PKey.ToString() + ",", "1");
			InjectSmdrRecord("PFEM1,002,2013/05/30 15:40:00,REMMKBSY,1001,1001,10.1.3.121:53858,", "1");

			// Buckets start at 15:15 and 15:30.
			Assert.AreEqual(2, emailAgent1.MCCShiftStats.MCCShiftIntervalData.Data.Count);

			MCCAgentByPeriodData int1 = emailAgent1.MCCShiftStats.MCCShiftIntervalData.Data[new DateTime(2013, 5, 30, 15, 15, 0)] as MCCAgentByPeriodData;
			MCCAgentByPeriodData int2 = emailAgent1.MCCShiftStats.MCCShiftIntervalData.Data[new DateTime(2013, 5, 30, 15, 30, 0)] as MCCAgentByPeriodData;

			//Check the first 15 minute interval
			Assert.AreEqual(1, int1.MakeBusyCount);
			// 300 is 15:25 to 15:30, the part before the boundary, where the single count is
			// booked.
			Assert.AreEqual(300, int1.MakeBusyDurationSecs);

			Assert.AreEqual(0, int2.MakeBusyCount);
			// 600 is 15:30 to REMMKBSY at 15:40; the span is counted once, so this bucket's count
			// is 0.
			Assert.AreEqual(600, int2.MakeBusyDurationSecs);

			// 300 idle is LOGIN at 15:20 to SETMKBSY at 15:25.
			Assert.AreEqual(300, int1.IdleDurationSecs);
			// Both buckets hold 600 of shift: 15:20 to 15:30 and 15:30 to 15:40.
			Assert.AreEqual(600, int1.Shift);
			Assert.AreEqual(600, int2.Shift);
		}


		/// <summary>
		/// Do-not-disturb from 15:10 to 15:25 crossing the 15:15 boundary, with no traffic.
		/// </summary>
		[Test]
		public void TestMCCDNDSpansMultipleIntervals()
		{
			DNDCode dndCode = m_stats.GetDNDCode("1", Guid.Empty);
			InjectSmdrRecord("PFEM1,033,2013/05/28 15:00:00,REFRESHSTART,", "1");
			InjectSmdrRecord("PFEM1,034,2013/05/28 15:05:00,LOGIN,1001,1001,10.1.3.121:53858,", "1");
			InjectSmdrRecord("PFEM1,035,2013/05/28 15:05:00,JOINGRP,1001,1001,10.1.3.121:53858,,", "1");
			// DND starts 5 minutes after the 15:05 login, inside the 15:00 bucket.
			InjectSmdrRecord("PFEM1,036,2013/05/28 15:10:00,SETDND,1001,1001,10.1.3.121:53858," + dndCode.PKey.ToString() + ",", "1");
			InjectSmdrRecord("PFEM1,002,2013/05/28 15:25:00,REMDND,1001,1001,10.1.3.121:53858,", "1");

			// Buckets start at 15:00 and 15:15.
			Assert.AreEqual(2, emailAgent1.MCCShiftStats.MCCShiftIntervalData.Data.Count);

			MCCAgentByPeriodData int1 = emailAgent1.MCCShiftStats.MCCShiftIntervalData.Data[new DateTime(2013, 5, 28, 15, 0, 0)] as MCCAgentByPeriodData;
			MCCAgentByPeriodData int2 = emailAgent1.MCCShiftStats.MCCShiftIntervalData.Data[new DateTime(2013, 5, 28, 15, 15, 0)] as MCCAgentByPeriodData;

			//Check the first 15 minute interval
			Assert.AreEqual(1, int1.DNDCount);
			// 300 is 15:10 to 15:15, and the single count is booked in this first bucket.
			Assert.AreEqual(300, int1.DNDDurationSecs);

			Assert.AreEqual(0, int2.DNDCount);
			// 600 is 15:15 to REMDND at 15:25, with no second count.
			Assert.AreEqual(600, int2.DNDDurationSecs);

			Assert.AreEqual(300, int1.IdleDurationSecs);
			// 600 of shift in each bucket: 15:05 to 15:15 and 15:15 to 15:25.
			Assert.AreEqual(600, int1.Shift);
			Assert.AreEqual(600, int2.Shift);
		}

		/// <summary>
		/// Checks that a make-busy request made while an item is being handled is not counted as a
		/// new make-busy, but one made after the agent goes idle is.
		/// </summary>
		[Test]
		public void TestMCCAgentMakeBusyCountInPickAndReplyScenario()
		{
			MKBCode mkbCode = m_stats.GetMKBCode("0", Guid.Empty);
			InjectSmdrRecord("PFEM1,001,2013/10/30 15:00:00,REFRESHSTART,", "1");
			InjectSmdrRecord("PFEM1,002,2013/10/30 15:01:00,LOGIN,1001,1001,10.1.3.121:53858,", "1");
			InjectSmdrRecord("PFEM1,003,2013/10/30 15:02:00,JOINGRP,1001,1001,10.1.3.121:53858,,", "1");
			// First make-busy at 15:16, the first record in the 15:15 bucket, so that bucket
			// exists for the read on the next line.
			InjectSmdrRecord("PFEM1,004,2013/10/30 15:16:00,SETMKBSY,1001,1001,10.1.3.121:53858," + mkbCode.PKey.ToString() + ",", "1");
			// The bucket is read back after each step to see the count as it stands at that point.
			MCCAgentByPeriodData int1 = emailAgent1.MCCShiftStats.MCCShiftIntervalData.Data[new DateTime(2013, 10, 30, 15, 15, 0)] as MCCAgentByPeriodData;
			Assert.AreEqual(1, int1.MakeBusyCount);
			InjectSmdrRecord("PFEM1,005,2013/10/30 15:17:11,RINGACD,1001,P101,jdoe@agents.example (Jane Doe),,p5wxDN,", "1");
			InjectSmdrRecord("PFEM1,006,2013/10/30 15:17:11,QACDCLEARED,P101,2013/04/30 10:10:10,,,0,p5wxDN,ACDDelivered,Queue,,", "1");
			InjectSmdrRecord("PFEM1,007,2013/10/30 15:17:30,ANSACD,1001,P101,jdoe@agents.example (Jane Doe),,p5wxDN,", "1");
			// SETMKBSY while the answered item is open; the count that follows is still expected
			// to be 1.
			InjectSmdrRecord("PFEM1,008,2013/10/30 15:18:00,SETMKBSY,1001,1001,10.1.3.121:53858," + mkbCode.PKey.ToString() + ",", "1");
			// Re-read from the dictionary so the assert sees whatever entry is stored under the
			// 15:15 key after the latest record.
			int1 = emailAgent1.MCCShiftStats.MCCShiftIntervalData.Data[new DateTime(2013, 10, 30, 15, 15, 0)] as MCCAgentByPeriodData;
			Assert.AreEqual(1, int1.MakeBusyCount);
			InjectSmdrRecord("PFEM1,009,2013/10/30 15:18:30,REMMKBSY,1001,1001,10.1.3.121:53858,", "1");
			InjectSmdrRecord("PFEM1,010,2013/10/30 15:18:31,IDLE,1001,p5wxDN,,", "1");
			// After REMMKBSY at 15:18:30 and IDLE at 15:18:31, this new SETMKBSY starts a fresh
			// make-busy.
			InjectSmdrRecord("PFEM1,011,2013/10/30 15:19:00,SETMKBSY,1001,1001,10.1.3.121:53858," + mkbCode.PKey.ToString() + ",", "1");
			int1 = emailAgent1.MCCShiftStats.MCCShiftIntervalData.Data[new DateTime(2013, 10, 30, 15, 15, 0)] as MCCAgentByPeriodData;
			// The count rises to 2 only for the request made after IDLE; the one during handling
			// added nothing.
			Assert.AreEqual(2, int1.MakeBusyCount);
		}
	}
}
