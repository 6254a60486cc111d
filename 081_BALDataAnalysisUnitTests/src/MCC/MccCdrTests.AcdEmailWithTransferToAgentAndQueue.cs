/*
 * Runs one scripted email ticket through the MCC record analysis and checks the conversation
 * summaries it produces. The test first builds fixed setup: a media server, three agents each in
 * their own group, a queue tied to the first group with a work timer, and account codes. It then
 * injects raw comma-separated records in sequence order. These records take ticket fcDEJf from
 * queue 3101 to agent 4010, transfer it to agent 4011 and then back to the queue, redeliver it to
 * 4010 and close it with an account code. Finally the test counts the summaries and passes them on
 * for detailed checks.
 */
using System;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.MCC
{
  // ReSharper disable once InconsistentNaming
  public partial class MccCdrTests : GenericSipTestBase
  {
    #region ACD-based

    #region ACD + Email

    [Test]
    public void AcdEmailWithTransferToAgentTransferToQueueAccountCodeWorktimer()
    {
      // Every create and inject call gets this same node key, so all devices and records share one
      // node.
      var mcaNodeKey = 3;

      var mediaServer = CreateMccMediaServer(mcaNodeKey, jaltaRen.BAL.NodeTypes.MCCEmail);

      var agent1 = CreateMccAgent(mcaNodeKey, 4010, "Adam", "Fielding");
      var agent2 = CreateMccAgent(mcaNodeKey, 4011, "Carl", "Mendez");
      // Agent 4012 is created, but no injected record names it, so it never logs in.
      var agent3 = CreateMccAgent(mcaNodeKey, 4012, "Dana", "Webb");

      var ag1 = CreateAgentGroup(
        new Guid("3901A951-763E-405C-A2C9-066E898AD53B"),
        mcaNodeKey,
        "001",
        "ag1",
        new[] { agent1 });

      var ag2 = CreateAgentGroup(
        new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"),
        mcaNodeKey,
        "002",
        "ag2",
        new[] { agent2 });

      var ag3 = CreateAgentGroup(
        new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"),
        mcaNodeKey,
        "003",
        "ag3",
        new[] { agent3 });

      // The queue is bound to ag1 only, so its deliveries ring 4010. Agent 4011 of ag2 rings only
      // through the agent-to-agent transfer.
      var queue = CreateMccQueue(mediaServer.PKey, "3101", string.Empty, "EQ1", ag1);

      // The 30 matches the record gaps: each SETWT is followed by its REMWT 30 seconds later. For
      // 4010 that is 14:39:07 to 14:39:37, and for 4011 it is 14:39:58 to 14:40:28.
      EnableWorkTimer(ref queue, 30);

      CreateAccountCode("-1", "Non Compliant", true);
      CreateAccountCode("1", "Dog Meat", true);
      CreateAccountCode("2", "Fake News", true);
      CreateAccountCode("3", ": )", true);
      // The later SETACCODE record uses code "4", which is created here with false as its third
      // argument.
      CreateAccountCode("4", "Bank Account", false);
      CreateAccountCode("5", "Account Dracula", false);

      // The second field is a sequence number that runs from 001 to 039 without gaps, and records
      // are injected in that order.
      InjectMccRecord("PFEM1,001,2018/04/04 14:33:11,REFRESHSTART,", mcaNodeKey);

      InjectMccRecord("PFEM1,002,2018/04/04 14:33:28,LOGIN,4010,,,", mcaNodeKey);
      InjectMccRecord("PFEM1,003,2018/04/04 14:33:28,JOINGRP,4010,,,,", mcaNodeKey);

      InjectMccRecord("PFEM1,004,2018/04/04 14:33:31,LOGIN,4011,,,", mcaNodeKey);
      InjectMccRecord("PFEM1,005,2018/04/04 14:33:31,JOINGRP,4011,,,,", mcaNodeKey);

      // These two detail records carry ticket id fcDEJf, and every later ticket record refers to
      // it.
      InjectMccRecord("PFEM1,006,2018/04/04 14:38:00,CLIENTMSGDETAIL,fcDEJf,<?xml version=\"1.0\" encoding=\"utf-16\"?><TicketId>fcDEJf</TicketId>,", mcaNodeKey);
      InjectMccRecord("PFEM1,007,2018/04/04 14:38:00,CLIENTMSGDETAIL,fcDEJf,<?xml version=\"1.0\" encoding=\"utf-16\"?><Email>adam.fielding@company.example</Email>,", mcaNodeKey);
      InjectMccRecord("PFEM1,008,2018/04/04 14:38:01,QACDDELIVERED,3101,2018/04/04 14:38:00,,adam.fielding@company.example,0,fcDEJf,NewCase,,NewCase,Queue,,Adam Fielding,adam.fielding@company.example,,adam.test@mail.example,Complext test [CSE: Q0ABFh TKT: fcDEJf],2018/04/04 14:38:00", mcaNodeKey);
      InjectMccRecord("PFEM1,009,2018/04/04 14:38:01,RINGACD,4010,3101,Adam Fielding,,fcDEJf,1,", mcaNodeKey);
      InjectMccRecord("PFEM1,010,2018/04/04 14:38:01,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mcaNodeKey);
      InjectMccRecord("PFEM1,011,2018/04/04 14:38:01,QACDCLEARED,3101,2018/04/04 14:38:01,,,0,fcDEJf,ACDDelivered,Agent,4010,", mcaNodeKey);
      InjectMccRecord("PFEM1,012,2018/04/04 14:38:19,ANSACD,4010,3101,Adam Fielding,,fcDEJf,", mcaNodeKey);

      // In the first QCOMPLETE, 4010 ends its part with TransfFrom to Agent 4011. In the same
      // second 4010 goes idle into work time and 4011 starts ringing.
      InjectMccRecord("PFEM1,013,2018/04/04 14:39:07,QCOMPLETE,3101,2018/04/04 14:38:00,2018/04/04 14:38:19,Adam Fielding,,,fcDEJf,,4010,TransfFrom,Agent,4011,", mcaNodeKey);
      InjectMccRecord("PFEM1,014,2018/04/04 14:39:07,IDLE,4010,fcDEJf,,", mcaNodeKey);
      InjectMccRecord("PFEM1,015,2018/04/04 14:39:07,SETWT,4010,fcDEJf,", mcaNodeKey);

      InjectMccRecord("PFEM1,016,2018/04/04 14:39:07,RINGACD,4011,3101,Adam Fielding,,fcDEJf,0,", mcaNodeKey);
      InjectMccRecord("PFEM1,017,2018/04/04 14:39:07,SETMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mcaNodeKey);
      InjectMccRecord("PFEM1,018,2018/04/04 14:39:13,ANSACD,4011,3101,Adam Fielding,,fcDEJf,", mcaNodeKey);
      
      InjectMccRecord("PFEM1,019,2018/04/04 14:39:37,REMWT,4010,,,fcDEJf,", mcaNodeKey);
      InjectMccRecord("PFEM1,020,2018/04/04 14:39:37,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mcaNodeKey);

      // In the second QCOMPLETE, 4011 hands the ticket back to queue 3101. The queue redelivers it
      // as TransfTo in the same second and rings 4010 one second later.
      InjectMccRecord("PFEM1,021,2018/04/04 14:39:58,QCOMPLETE,3101,2018/04/04 14:38:00,2018/04/04 14:39:13,Adam Fielding,,,fcDEJf,,4011,TransfFrom,Queue,3101,", mcaNodeKey);
      InjectMccRecord("PFEM1,022,2018/04/04 14:39:58,IDLE,4011,fcDEJf,,", mcaNodeKey);
      InjectMccRecord("PFEM1,023,2018/04/04 14:39:58,SETWT,4011,fcDEJf,", mcaNodeKey);
      InjectMccRecord("PFEM1,024,2018/04/04 14:39:58,QACDDELIVERED,3101,2018/04/04 14:39:58,,adam.fielding@company.example,0,fcDEJf,TransfTo,,TransfTo,Queue,,Adam Fielding,adam.fielding@company.example,,adam.test@mail.example,Complext test [CSE: Q0ABFh TKT: fcDEJf],2018/04/04 14:38:00", mcaNodeKey);

      InjectMccRecord("PFEM1,025,2018/04/04 14:39:59,RINGACD,4010,3101,Adam Fielding,,fcDEJf,1,", mcaNodeKey);
      InjectMccRecord("PFEM1,026,2018/04/04 14:39:59,SETMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mcaNodeKey);
      InjectMccRecord("PFEM1,027,2018/04/04 14:39:59,QACDCLEARED,3101,2018/04/04 14:39:58,,,0,fcDEJf,ACDDelivered,Agent,4010,", mcaNodeKey);
      // A REFRESHSTART falls between the redelivery's QACDCLEARED and 4010's ANSACD, so a refresh
      // occurs while the ticket is active.
      InjectMccRecord("PFEM1,028,2018/04/04 14:40:00,REFRESHSTART,", mcaNodeKey);
      InjectMccRecord("PFEM1,029,2018/04/04 14:40:05,ANSACD,4010,3101,Adam Fielding,,fcDEJf,", mcaNodeKey);

      InjectMccRecord("PFEM1,030,2018/04/04 14:40:28,REMWT,4011,,,fcDEJf,", mcaNodeKey);
      InjectMccRecord("PFEM1,031,2018/04/04 14:40:28,REMMKBSY,4011,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mcaNodeKey);
      // The account code is recorded in the same second as the final QCOMPLETE, which closes the
      // ticket with AnsWithReply by 4010.
      InjectMccRecord("PFEM1,032,2018/04/04 14:40:51,SETACCODE,4010,2018/04/04 14:40:29,3101,fcDEJf,4,", mcaNodeKey);
      InjectMccRecord("PFEM1,033,2018/04/04 14:40:51,QCOMPLETE,3101,2018/04/04 14:38:00,2018/04/04 14:40:05,Adam Fielding,,,fcDEJf,,4010,AnsWithReply,Agent,4010,", mcaNodeKey);
      InjectMccRecord("PFEM1,034,2018/04/04 14:40:51,IDLE,4010,fcDEJf,,", mcaNodeKey);
      InjectMccRecord("PFEM1,035,2018/04/04 14:40:51,SETWT,4010,fcDEJf,", mcaNodeKey);

      InjectMccRecord("PFEM1,036,2018/04/04 14:41:21,REMWT,4010,,,fcDEJf,", mcaNodeKey);
      InjectMccRecord("PFEM1,037,2018/04/04 14:41:21,REMMKBSY,4010,,,9e2648cf-e639-4261-8fee-ae37f3e40574,", mcaNodeKey);
      InjectMccRecord("PFEM1,038,2018/04/04 14:41:37,LOGOUT,4010,Fielding Adam,,", mcaNodeKey);

      InjectMccRecord("PFEM1,039,2018/04/04 14:45:37,LOGOUT,4011,Mendez Carl,,", mcaNodeKey);
      
      // The expected count of 15 covers the whole injected sequence. The list is then validated
      // field by field.
      var cds = GetConversationSummary().ToList();
      Assert.AreEqual(15, cds.Count);

      AcdEmailWithTransferToAgentTransferToQueueAccountCodeWorktimer_ValidateCDR(cds);
    }

    #endregion

    #endregion
  }
}
