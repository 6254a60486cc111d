/*
 * Sets up an email media server, an agent, a group, a queue and account code 243 on site 3. It
 * then injects a day of comma-separated MCC event lines for the single ticket Arbzlw, in list
 * order, and reads back the conversation summary. In those lines the ticket is queued, answered,
 * completed with a system transfer back to the queue, redelivered, answered again, tagged twice
 * with the account code and completed. The assertions check segments by index, so the summary has
 * to come back in a stable order.
 */
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Dynamic;
using System.Linq;


namespace BAL.DataAnalysis.UnitTests.MCC
{
	/// <summary>
	/// Tests that conversation metadata/segments are assembled correctly according to activity on MCC
	/// </summary>
	internal class ConvMetadataTest : GenericSipTestBase
	{
		[Test]
		public void SegmentAccountCode()
		{
			//
			// Arrange
			//
			var siteKey = 3;
			var ms = CreateMccMediaServer(siteKey, NodeTypes.MCCEmail);
			var newAgent = CreateMccAgent(siteKey, 655648, "Sample Purchasing", "Mailer");
			var group = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), siteKey, "001", "ag1", newAgent);
			// Queue "122" and agent 655648 are the identifiers the event lines carry in their
			// queue and agent fields, so they must stay in step with the records below.
			var newQueue = CreateMccQueue(ms.PKey, "122", string.Empty, "EQ1", group);
			var mccRecords = new List<string>();
			// Code 243 is the value in the last field of both SETACCODE lines.
			var account = CreateAccountCode("243", "Sales Order", false);
			// Each line begins with the same node prefix, a number and the event timestamp,
			// followed by the event type and its own fields; these two CLIENTMSGDETAIL lines come
			// before the first delivery of the ticket.
			mccRecords.Add("PFEM1,470,2021/07/05 00:13:40,CLIENTMSGDETAIL,Arbzlw,<?xml version=\"1.0\" encoding=\"utf - 16\"?><TicketId>Arbzlw</TicketId>,");
			mccRecords.Add("PFEM1,471,2021/07/05 00:13:40,CLIENTMSGDETAIL,Arbzlw,<?xml version=\"1.0\" encoding=\"utf - 16\"?><Email>no-reply@mailer.example</Email>,");
			mccRecords.Add("PFEM1,472,2021/07/05 00:13:40,QACDDELIVERED,122,2021/07/05 00:13:40,orders@supplier.example,no-reply@mailer.example,0,Arbzlw,NewCase,,NewCase,Queue,,Sample Purchasing Mailer,no-reply@mailer.example,; ,buyer@customer.example; orders@supplier.example,Purchase Order Notification - RPG0004976610-6 [CSE: 2aDTnD TKT: Arbzlw],2021/07/05 00:13:40");
 			mccRecords.Add("PFEM1,682,2021/07/05 07:37:12,LOGIN,655648,,,");	
			mccRecords.Add("PFEM1,683,2021/07/05 07:37:12,JOINGRP,655648,,,,");
			mccRecords.Add("PFEM1,923,2021/07/05 08:09:26,RINGACD,655648,122,Sample Purchasing Mailer,,Arbzlw,1,");
			mccRecords.Add("PFEM1,924,2021/07/05 08:09:26,QACDCLEARED,122,2021/07/05 00:13:40,orders@supplier.example,,0,Arbzlw,Picked,Agent,655648,");
			mccRecords.Add("PFEM1,928,2021/07/05 08:09:44,ANSACD,655648,122,Sample Purchasing Mailer,,Arbzlw,");
			mccRecords.Add("PFEM1,156,2021/07/05 08:16:30,QCOMPLETE,122,2021/07/05 00:13:40,2021/07/05 08:09:44,buyer@customer.example; orders@supplier.example,,,Arbzlw,,655648,SysTransferFrom,Queue,122,");
			mccRecords.Add("PFEM1,157,2021/07/05 08:16:30,IDLE,655648,Arbzlw,,");
			mccRecords.Add("PFEM1,158,2021/07/05 08:16:30,LOGOUT,655648,Alex Sample,,");
			// This second QACDDELIVERED at 08:16:30 puts the ticket back on queue 122 after the
			// SysTransferFrom completion; results[5] is expected to start and end at this instant.
			mccRecords.Add("PFEM1,159,2021/07/05 08:16:30,QACDDELIVERED,122,2021/07/05 08:16:30,orders@supplier.example,no-reply@mailer.example,0,Arbzlw,SysTransferFrom,,SysTransferFrom,Queue,,Sample Purchasing Mailer,no-reply@mailer.example,; ,buyer@customer.example; orders@supplier.example,Purchase Order Notification - RPG0004976610-6 [CSE: 2aDTnD TKT: Arbzlw],2021/07/05 00:13:40");
			mccRecords.Add("PFEM1,587,2021/07/05 08:27:00,LOGIN,655648,,,");
			mccRecords.Add("PFEM1,588,2021/07/05 08:27:00,JOINGRP,655648,,,,");
			mccRecords.Add("PFEM1,636,2021/07/05 08:27:38,RINGACD,655648,122,Sample Purchasing Mailer,,Arbzlw,1,");
			mccRecords.Add("PFEM1,639,2021/07/05 08:27:38,QACDCLEARED,122,2021/07/05 08:16:30,orders@supplier.example,,0,Arbzlw,Picked,Agent,655648,");
			mccRecords.Add("PFEM1,699,2021/07/05 08:28:51,ANSACD,655648,122,Sample Purchasing Mailer,,Arbzlw,");
			// The first SETACCODE carries 08:12:29, which is earlier than the agent's second
			// login. results[4] is expected to run from that value to this record's own time,
			// 08:30:31. The next line repeats code 243 starting at 08:30:31.
			mccRecords.Add("PFEM1,815,2021/07/05 08:30:31,SETACCODE,655648,2021/07/05 08:12:29,122,Arbzlw,243,");
			mccRecords.Add("PFEM1,097,2021/07/05 08:34:05,SETACCODE,655648,2021/07/05 08:30:31,122,Arbzlw,243,");
			mccRecords.Add("PFEM1,098,2021/07/05 08:34:05,QCOMPLETE,122,2021/07/05 08:16:30,2021/07/05 08:28:51,Sample Purchasing Mailer,,,Arbzlw,,655648,NoReplyAns,Agent,655648,");
			mccRecords.Add("PFEM1,099,2021/07/05 08:34:05,IDLE,655648,Arbzlw,,");
			mccRecords.Add("PFEM1,236,2021/07/05 17:29:45,LOGOUT,655648,Alex Sample,,");
			//
			// Injection
			//
			mccRecords.ForEach(mccRecord => InjectMccRecord(mccRecord, siteKey));
			//
			// Act
			//
			var results = GetConversationSummary().ToList();
			//
			// Assert - We should see 12 segments
			//
			Assert.AreEqual(12, results.Count);
			Helper.AssertSegmentMedia(ms.PKey, results);
			Helper.AssertSegmentStartEnd(new DateTime(2021, 7, 5, 0, 13, 40), new DateTime(2021, 7, 5, 0, 13, 40), results[0]);
			// Each expected bound equals a record timestamp. results[2] spans the first RINGACD
			// (08:09:26) to the ANSACD (08:09:44), and results[3] runs from that answer to the
			// QCOMPLETE at 08:16:30.
			Helper.AssertSegmentStartEnd(new DateTime(2021, 7, 5, 8, 9, 26), new DateTime(2021, 7, 5, 8, 9, 44), results[2]);
			Helper.AssertSegmentStartEnd(new DateTime(2021, 7, 5, 8, 9, 44), new DateTime(2021, 7, 5, 8, 16, 30), results[3]);
			Helper.AssertSegmentStartEnd(new DateTime(2021, 7, 5, 8, 12, 29), new DateTime(2021, 7, 5, 8, 30, 31), results[4]);
			Helper.AssertSegmentStartEnd(new DateTime(2021, 7, 5, 8, 16, 30), new DateTime(2021, 7, 5, 8, 16, 30), results[5]);
			// results[7] and results[8] share the second ring window, 08:27:38 to 08:28:51.
			// results[9] runs from the second ANSACD to the final QCOMPLETE at 08:34:05.
			// results[1], [6], [10] and [11] have no time checks.
			Helper.AssertSegmentStartEnd(new DateTime(2021, 7, 5, 8, 27, 38), new DateTime(2021, 7, 5, 8, 28, 51), results[7]);
			Helper.AssertSegmentStartEnd(new DateTime(2021, 7, 5, 8, 27, 38), new DateTime(2021, 7, 5, 8, 28, 51), results[8]);
			Helper.AssertSegmentStartEnd(new DateTime(2021, 7, 5, 8, 28, 51), new DateTime(2021, 7, 5, 8, 34, 5), results[9]);
			// Every segment is Inbound. Each delivery yields the same sequence, Answered, None,
			// Answered, Flow, NonEngagement (indices 0–4 and 6–10). The redelivery at index 5 is
			// Ignored and index 11 is Completed.
			Helper.AssertSegmentType(CallType.Inbound, Disposition.Answered, results[0]);
			Helper.AssertSegmentType(CallType.Inbound, Disposition.None, results[1]);
			Helper.AssertSegmentType(CallType.Inbound, Disposition.Answered, results[2]);
			Helper.AssertSegmentType(CallType.Inbound, Disposition.Flow, results[3]);
			Helper.AssertSegmentType(CallType.Inbound, Disposition.NonEngagement, results[4]);
			Helper.AssertSegmentType(CallType.Inbound, Disposition.Ignored, results[5]);
			Helper.AssertSegmentType(CallType.Inbound, Disposition.Answered, results[6]);
			Helper.AssertSegmentType(CallType.Inbound, Disposition.None, results[7]);
			Helper.AssertSegmentType(CallType.Inbound, Disposition.Answered, results[8]);
			Helper.AssertSegmentType(CallType.Inbound, Disposition.Flow, results[9]);
			Helper.AssertSegmentType(CallType.Inbound, Disposition.NonEngagement, results[10]);
			Helper.AssertSegmentType(CallType.Inbound, Disposition.Completed, results[11]);
		}
	}
}
