/*
 * Runs one full scenario through the reporting statistics. It configures one employee, extension,
 * agent, agent group, queue and queue group, links them, and loads them into m_stats. It then
 * feeds a scripted sequence of raw switch records, followed by a single SMDR record, through the
 * inject helpers. Assertions along the way follow agent1's overriding state and its inbox item,
 * and track queue1's live collections as the call moves from available to ringing, handling, work
 * timer, available and logged out. Closing assertions compare the accumulated totals for the
 * queue, the queue group, the agent's shift day, the testInterval buckets of agent and queue, and
 * the agent-by-queue data. Order matters throughout: links come before Load, and each stage's
 * assertions must run before the records of the next stage change the state.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using Rhino.Mocks;
using jaltaRen.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    internal partial class ReportingStatisticsTests : ReportingStatisticsTestBase
    {
        #region Tests

        /// <summary>
        /// One answered ACD call to queue P001 from agent 2000, followed by work timer, not-ready
        /// and logoff records. The expected results credit exactly one offered, answered and
        /// serviced call, with 62 seconds of talk, to the queue, its group and the agent.
        /// </summary>
        [Test]
        public void StandardAcdWTNotIncluded()
        {
            // Set before any record is injected. The same value later selects the agent and queue
            // interval buckets that the final assertions read, so it has to be the interval the
            // injected activity lands in.
            testInterval = new DateTime(2017, 10, 26, 10, 15, 0);
            // Follows the assignment above so that the update sees the new testInterval, not the
            // value it held before.
            UpdateParserDate();

            // Setup nodes
            UseNodeAs(ref mediaServer1, "10.47.45.25");

            // Setup devices ------------------------------
            // Employees
            UseEmployeeAs(ref employee1, "1000");

            // Extensions
            UseExtensionAs(ref extn1, "1000");

            // Agents
            UseAgentAs(ref agent1, "2000", true);

            // Agent Groups
            UseAgentGroupAs(ref agentGroup1, "100", "1");

            // Queues
            UseQueueAs(ref queue1, "P001", "3000");

            // Employee1 is given both agent1 (2000) and extn1 (1000). Later records carry either
            // number: 1000 appears alongside 2000 in the logoff records.
            yf.AddAgentToEmployee(Global.YoursiteDS, employee1.PKey, agent1.PKey);
            yf.AddExtensionToEmployee(Global.YoursiteDS, employee1.PKey, extn1.PKey);

            // Agent1 reaches queue1 only through agentGroup1. The queue and queue-group collection
            // counts asserted later (Idle, ACD, Worktimer, LoggedOut) depend on this chain.
            yf.AddAgentToAgentGroup(Global.YoursiteDS, agent1.PKey, agentGroup1.PKey);

            // Completes the agent → group → queue chain. Agent1 is the only agent linked, which is
            // why queue1's collections are expected to hold exactly one member.
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroup1.PKey, queue1.PKey, 1);

            // The same key creates the queue group here and indexes m_stats.QueueGrps in every
            // later group assertion, so the two must stay equal.
            string strQG1 = "1";

            // The group holds queue1 alone. That is what lets the group-totals check further down
            // take queue1's own totals as its expected values.
            yf.AddQueueGrp(Global.YoursiteDS, strQG1, new Guid[] { queue1.PKey });

            // Called only after every device and link above exists. The QueueGrps lookups and the
            // queue collection counts afterwards are read from what is loaded here.
            m_stats.Load();

            // Add devices ------------------------------
            // Logger start
            InjectRecord("96R10214720171026"); //"2017102614720171026            0101.51  0000000000"  Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.StartLogMessage

            // Register Queue P001 for queue statistics
            InjectRecord("--d102218P001   3000   10.47.45.25     system          Query Queue Request");
            // Each queue is registered by a pair of records, a request line followed by a reply
            // line, and both carry the same queue and number. P001 with 3000 matches queue1 as set
            // up above.
            InjectRecord("--e102218P001   3000   Remove_Path_DND Remove_Path_DND Query Queue");

            // Register Queue P100 for queue statistics
            InjectRecord("--d102218P100   3100   10.47.45.25     system          Query Queue Request");
            // P100, P002, P003, P101 and P102 are registered as well, although only P001 is
            // configured as a device. None of the assertions read these other queues.
            InjectRecord("--e102218P100   3100   Remove_Path_DND Remove_Path_DND Query Queue");

            // Register Queue P002 for queue statistics
            InjectRecord("--d102218P002   3001   10.47.45.25     system          Query Queue Request");
            // Same request/reply pair for P002 with 3001. Later call records carry 3001 too, but
            // no device is configured for it.
            InjectRecord("--e102218P002   3001   Remove_Path_DND Remove_Path_DND Query Queue");

            // Register Queue P003 for queue statistics
            InjectRecord("--d102218P003   3002   10.47.45.25     system          Query Queue Request");
            // Same pair for P003 with 3002, another queue that has no configured device.
            InjectRecord("--e102218P003   3002   Remove_Path_DND Remove_Path_DND Query Queue");

            // Register Queue P101 for queue statistics
            InjectRecord("--d102218P101   3101   10.47.45.25     system          Query Queue Request");
            // Same pair for P101 with 3101. Its number reappears in the later call records and is
            // not tied to any device set up above.
            InjectRecord("--e102218P101   3101   Remove_Path_DND Remove_Path_DND Query Queue");

            // Register Queue P102 for queue statistics
            InjectRecord("--d102218P102   3102   10.47.45.25     system          Query Queue Request");
            // The last registration pair. From here on the records move from queue registration to
            // agent and status records.
            InjectRecord("--e102218P102   3102   Remove_Path_DND Remove_Path_DND Query Queue");

            // Do this before injection handlers are added for the "testInterval":
            InjectRecord("08B1022332000   2000   00"); //"0102133246150313303B456               "08B10223300002000002000000000" Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.KeyStatusMessage
            // The status record sits between the key-status record for 2000 and the skill-table
            // record. All four run before the first assertions, so that agent1 is already logged
            // in when they are checked.
            InjectRecord("10K10223510000000000000000000"); //"010218354326150313195K500000000000000000000000000"  Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.AACDTenStatusMessage
            // Second status record of this opening block, injected in the same order as the status
            // pair later in the scenario.
            InjectRecord("11Q1022360010000000000"); // "010218362616150313301Q000100000000000" Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.SACDTenStatus1Message
            // This record carries 2000, the number used for agent1. After it, the next assertions
            // expect agent1 to be logged in and available.
            InjectRecord("12A1022381000   2000   00"); //"010218381436150313350A100   2000   00" Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.SkillTable10Message

            // after logged in, the agent should now be IDLE
            Assert.IsTrue(agent1.LoggedIn);
            // GetOverridingState is the state checked at each stage: Available here, ACD while
            // handling the call, Worktimer after release, Available after the not-ready records.
            Assert.AreEqual(agent1.GetOverridingState(), AgentStates.Available, string.Format("Agent overriding state SHOULD be idle: current state is [{0}]", agent1.GetOverridingState()));

            // Queue should have one Idle & Not Logged In :
            Assert.AreEqual(queue1.QueueNow.Idle.Count, 1, string.Format("Queue Idle collection SHOULD be 1: current count is [{0}]", queue1.QueueNow.Idle.Count));

            // Matches the queue's Idle count because queue1 is the group's only queue; a second
            // queue with idle agents would raise this number.
            Assert.AreEqual(m_stats.QueueGrps[strQG1].QueueGroupNow.Idle.Count, 1, string.Format("Queue Group Idle collection SHOULD be 1: current count is [{0}]", m_stats.QueueGrps[strQG1].QueueGroupNow.Idle.Count));

            // Status records that follow the availability check. They change nothing the next
            // assertions read directly.
            InjectRecord("14K10223910000000100000000000"); //"010218391656150313400K300000000100000000000"  Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.AACDTenStatusMessage
            // Second record of this status pair, in the same status-then-queue order as before.
            InjectRecord("15Q1022400010000010000"); //"010218400306150313301Q000100000000000"  Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.SACDTenStatus1Message
            // First of the pipe-separated records. Each one carries a running sequence number
            // after the first bar: 03 here, rising through the batches below.
            InjectRecord("--y102238|03|2|52|2000-|0|3033|5|13|1|1||1|");  //"010218383760313032T101   2052-52             33-526315 0101175   01    0093020003001 1             1      001-0        "              "000100000000"
            // Start of a long run of records for many numbers. Only 3000 (queue1's number) and
            // 2000 (agent1) match devices configured above. The final expected counts of one
            // offered and one answered call show that none of the others is credited to queue1.
            InjectRecord("--y102250|04|1|50|3000-|144484412|3016|272|11|0|");   //"01021839504150313011T101   2050-50             16-50146367843333333 3000  3000  0016                                          0"   "00 000100000000"
            // 3001 appears in the P002 registration but has no configured device.
            InjectRecord("--y102250|05|1|50|3001-|144489348|3016|272|11|0|");   //"01021839507150313011T101   2050-50             16-50146374453333333 3001  3001  0016                                          0"   "00 000100000000"
            InjectRecord("--y102250|06|1|50|3002-|144495020|3016|272|11|0|");   //"01021839509150313011T101   2050-50             16-50146383033333333 3002  3002  0016                                          0"   "00 000100000000"
            // Numbers in the 31xx range correspond to the extra queues registered earlier. They
            // have no devices here.
            InjectRecord("--y102250|07|1|50|3100-|223748044|3016|272|11|0|");   //"01021839513150313011T101   2050-50             16-50223755873333333 3100  3100  0016                                          0"   "00 000100000000"
            InjectRecord("--y102250|08|1|50|3101-|223751644|3016|272|11|0|");   //"01021839516150313011T101   2050-50             16-50223755873333333 3101  3101  0016                                          0"   "00 000100000000"
            InjectRecord("--y102250|09|1|50|3102-|223755244|3016|272|11|0|");   //"01021839519150313011T101   2050-50             16-50223755873333333 3102  3102  0016                                          0"   "00 000100000000"
            // The record for 2000 within this run, the only one in the batch that names agent1.
            InjectRecord("--y102250|10|1|50|2000-|223762228|3016|272|6|0|");    //"01021839525150313011T101   2050-50             16-50223720803333333 2000  2000  0016                                          0000010000"   "00L0000000000"
            InjectRecord("--y102250|11|1|50|2001-|223766932|3016|272|11|0|");   //"01021839528150313011T101   2050-50             16-50223729573333333 2001  2001  0016                                          0"   "00 000100000000"
            // Record for 2002, which has no configured device. The same number is the subject of a
            // later logoff block.
            InjectRecord("--y102250|12|1|50|2002-|223771636|3016|272|6|0|");   //"01021839532150313019T101   2050-50             16-50223831183333333 2002  2002  0016                                          0000010000"   "00L0000000000"
            InjectRecord("--y102250|13|1|50|2003-|223783260|3016|272|11|0|");   //"01021839534150313121T101   2050-50             16-50223726473333333 2003  2003  0016                                          0"   "00 000100000000"
            InjectRecord("--y102250|14|1|50|2004-|223789756|3016|272|11|0|");   //"010218395411503131T100   2050-50             16-50223726293333333 2004  2004  0016                                          0"   "00 000100000000"
            InjectRecord("--y102250|15|1|50|2005-|223794972|3016|272|11|0|");   //"01021839524150313011T101   2050-50             16-50223729103333333 2005  2005  0016                                          0"   "00 000100000000"
            InjectRecord("--y102250|16|1|50|2006-|223799676|3016|272|11|0|");   //"01021839529150313011T101   2050-50             16-50223733293333333 2006  2006  0016                                          0"   "00 000100000000"
            // Same shape as its neighbours, for 2007.
            InjectRecord("--y102250|17|1|50|2007-|223804892|3016|272|11|0|");
            InjectRecord("--y102250|18|1|50|2100-|223809596|3016|272|11|0|");   //"01021839540150313011T101   2050-50             16-50223828393333333 2100  2100  0016                                          0"   "00 000100000000"
            InjectRecord("--y102250|19|1|50|2101-|223814812|3016|272|6|0|");    //"01021839525150313011T101   2050-50             16-50223720803333333 2101  2101  0016                                          0000010000"   "00L0000000000"
            InjectRecord("--y102250|20|1|50|2102-|223831092|3016|272|11|0|");   //"01021839528150313011T101   2050-50             16-50223829623333333 2102  2102  0016                                          0"   "00 000100000000"
            InjectRecord("--y102250|21|1|50|2103-|223823652|3016|272|11|0|");   //"01021839532150313019T101   2050-50             16-50223746763333333 2103  2103  0016                                          0"   "00 000100000000"
            InjectRecord("--y102250|22|1|50|2104-|223834812|3016|272|11|0|");   //"010218395411503131T100   2050-50             16-50223707363333333 2104  2104  0016                                          0"   "00 000100000000"
            InjectRecord("--y102250|23|1|50|2105-|223827372|3016|272|11|0|");   //"01021839524150313011T101   2050-50             16-50223706753333333 2105  2105  0016                                          0"   "00 000100000000"
            // 1000 is both employee1's and extn1's number, so this record touches configured
            // devices through the extension rather than the agent.
            InjectRecord("--y102250|24|1|50|1000-|223873308|3016|272|11|0|");   //"01021839529150313011T101   2050-50             16-50223784633333333 1000  1000  0016                                          0"   "00 000100000000"
            InjectRecord("--y102250|25|1|50|1004-|223862148|3016|272|11|0|");   //"01021839540150313011T102   2050-50             16-50223785303333333 1004  1004  0016                                          0"   "0100 00000000"
            InjectRecord("--y102250|26|1|50|1005-|223865868|3016|272|11|0|");   //"01021839525150313011T101   2050-50             16-50223755873333333 1005  1005  0016                                          0"   "00 000100000000"
            InjectRecord("--y102250|27|1|50|1103-|223850988|3016|272|11|0|");   //"01021839528150313011T101   2050-50             16-50223756263333333 1103  1103  0016                                          0"   "00 000100000000"
            InjectRecord("--y102250|28|1|50|1104-|223847268|3016|272|11|0|");   //"01021839532150313019T101   2050-50             16-50223703743333333 1104  1104  0016                                          0"   "00 000100000000"
            InjectRecord("--y102250|29|1|50|1101-|223854708|3016|272|11|0|");   //"010218395411503131T100   2050-50             16-50223714633333333 1101  1101  0016                                          0"   "00 000100000000"
            InjectRecord("--y102250|30|1|50|1100-|223858428|3016|272|11|0|");   //"01021839524150313011T101   2050-50             16-50223714493333333 1100  1100  0016                                          0"   "00 000100000000"
            InjectRecord("--y102250|31|1|50|1105-|223869588|3016|272|11|0|");   //"01021839529150313011T101   2050-50             16-50223747233333333 1105  1105  0016                                          0"   "0000 000100000000"
            // Last record of this first run; the sequence numbers continue in the next batch.
            InjectRecord("--y102250|32|1|50|1102-|223914084|3016|272|11|0|");   //"01021839529150313011T101   2050-50             16-50223747563333333 1102  1102  0016                                          0"   "00 000100000000"

            // Second run over the same numbers, using a different record shape. This one is again
            // the record for agent1's number 2000.
            InjectRecord("--y102250|33|2|52|2000-|223762228|3033|5|13|1|1||1|");  //"010218395511503132T101   2052-52             33-526315 0101175   01    0093020002001 1             12     001-0        "0000100000161.3.1 SD1-EN-03"-Close
            InjectRecord("--y102250|34|2|52|2001-|223766932|3033|5|13|1|1||1|");    //"010218395511503132T101   2052-52             33-526315 0101175   01    0093020002001 1             12     001-0        "0000100000161.3.1 SD1-EN-03"-Close
            // Differs from the neighbouring 2000 and 2001 records only in the value after the
            // first 1 near the end (2 instead of 1).
            InjectRecord("--y102250|35|2|52|2002-|223771636|3033|5|13|1|2||1|");    //"010218395711503132T101   2052-52             33-526315 0101175   01    0093020003002 1             12     001-0        "0000100000161.3.1 SD1-FR-01"-Follow Up
            // Some records in this run have fewer trailing fields (0||0) than others (1|…||1).
            // Both forms are injected for different numbers.
            InjectRecord("--y102250|36|2|52|2003-|223783260|3033|5|13|0||0|");  //"010218395411503130T101   2052-52             33-526315 0101175   01    0093020002003 1                    001-0        " 000100000000"-Close
            InjectRecord("--y102250|37|2|52|2004-|223789756|3033|5|13|1|2||1|");    //"010218395511503132T101   2052-52             33-526315 0101175   01    0093020002004 1             12     001-0        "0000100000161.3.1 SD1-FR-01"-Close
            InjectRecord("--y102250|38|2|52|2005-|223794972|3033|5|13|1|3||1|");    //"010218395511503132T101   2052-52             33-526315 0101175   01    0093020002005 1             12     001-0        "0000100000161.3.1 SD1-FR-01"-Close
            InjectRecord("--y102250|39|2|52|2006-|223799676|3033|5|13|0||0|");  //"010218395511503130T101   2052-52             33-526315 0101175   01    0093020002006 1                    001-0        " 000100000000"-Close
            // Same short form as the records for 2003 and 2006, for 2007.
            InjectRecord("--y102250|40|2|52|2007-|223804892|3033|5|13|0||0|");

            // The records for 2100 and 2101 carry 110 where the earlier ones carry 1, 2 or 3.
            InjectRecord("--y102250|41|2|52|2100-|223809596|3033|5|13|1|110||1|");  //"010218395511503132T101   2052-52             33-526315 0101175   01    0093020002100 1             12     001-0        "0000100000161.3.1 JEG-FR-02"-Follow Up
            InjectRecord("--y102250|42|2|52|2101-|223814812|3033|5|13|1|110||1|");  //"010218395511503132T101   2052-52             33-526315 0101175   01    0093020002101 1             12     001-0        "0000100000161.3.1 JEG-FR-02"-Follow Up
            InjectRecord("--y102250|43|2|52|2102-|223831092|3033|5|13|0||0|");  //"010218395511503130T101   2052-52             33-526315 0101175   01    0093020002102 1                    001-0        " 000100000000"-Close
            InjectRecord("--y102250|44|2|52|2103-|223823652|3033|5|13|0||0|");  //"010218395511503130T101   2052-52             33-526315 0101175   01    0093020002104 1                    001-0        " 000100000000"-Close
            InjectRecord("--y102250|45|2|52|2104-|223834812|3033|5|13|0||0|");  //"010218395511503130T101   2052-52             33-526315 0101175   01    0093020002105 1                    001-0        " 000100000000"-Close
            // Ends the second run; what follows concerns 2002 and then the call itself.
            InjectRecord("--y102250|46|2|52|2105-|223827372|3033|5|13|0||0|");

            // From here through the next status pair the records concern 2002, which has no device
            // set up. The queue and agent counts asserted later still show one call.
            InjectRecord("19B1022542002   2002   00"); //"010218395113150313132192002   2002   00" Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.SkillTable10Message
            // A pipe record for 2002 carrying 1002 alongside it, like the logoff records for 2000
            // that carry 1000.
            InjectRecord("--y102253|47|2|49|2002-|223771636|3019|1300|12|2002|1002|1|");  //"010218395411503131T100   2049               12  2002  223775356         1002   01                 2002T9002001   0000100000161.3.1 SD1-EN-03"                                                   "0"
            // Sequence number 48 is skipped between this record and the one before it (47, then
            // 49).
            InjectRecord("--y102253|49|1|50|2002-|223771636|3017|278|11|0|");   //"01021839601150313011T101   2050-50             17-50223775356         2002  2002  0016                                          0"   "00 000100000000"
            // Status pair following the 2002 activity, again in status-then-queue order.
            InjectRecord("21K10225510200000000000000000"); //"010218395521503131954K000000200000000000000000"  Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.AACDTenStatusMessage
            InjectRecord("22Q1022560020000000000"); // "010218400521503132001Q000200000000000"  Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.SACDTenStatus1Message
            // A second skill-table record for 2002, followed by a matching pipe record pair for
            // it.
            InjectRecord("25A1023041002   2002   00"); //"01021840471150313210622131002   2002   00" Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.SkillTable10Message
            InjectRecord("--y102303|50|2|49|2002-|223771636|3019|1300|13|2002|1002|1|");  //"010218404711503132T101   2049               13  2002  223775356         1002   01                 2002T9002002   0000100000161.3.1 SD1-EN-03"                                                   "0"
            // Same short shape as the 2000 record in the first run.
            InjectRecord("--y102303|52|1|50|2002-|223771636|3015|270|6|0|");    //"01021840481150313011T101   2050-50             15-50223775096         2002  2002  0016                                          0000010000"   "00L0000000000"
            InjectRecord("--y102303|53|2|52|2002-|223771636|3033|5|13|1|2||1|");    //"010218404911503133T101   2052-52             33-526315 0101175   01    0093020002002 1             12     001-0        "0000100000161.3.1 SD1-FR-01"-Close
            // Injected twice with only the sequence number changing (53, then 54).
            InjectRecord("--y102303|54|2|52|2002-|223771636|3033|5|13|1|2||1|");    //"010218404911503133T101   2052-52             33-526315 0101175   01    0093020002002 1             12     001-0        "0000100000161.3.1 SD1-FR-01"-Close
            // Queue-status record first, then the agent-status record, the reverse of the earlier
            // pairs.
            InjectRecord("26Q1023040020000010000"); // "010218404011503132105v000200000010000"  Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.SACDTenStatus1Message
            // Last status record before the call to P001 begins.
            InjectRecord("28K10230710200000100000000000"); //"010218404811503132129t000200000100000000000"  Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.AACDTenStatusMessage
            // Names P001 and 2000, the configured queue and agent. This starts the sequence that
            // the inbox assertion below expects to have reached RingingACD.
            InjectRecord("30T102312P001   2000   00"); //"0102184458150313451I          P001   2000   00" Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.AnswerTreatmentMessage
            // Carries 3000 (queue1's number), the calling number 4006 and the caller name that the
            // inbox assertions check after the answer.
            InjectRecord("--y102312|55|4|50|3000-|144484412|3030|357|10|843|0|7|9204|4006|Sam Carter|3000||842|7|9204|||||0|AD2DB9A735A506776C60|||");   //"01021845111503131903T601   2050-50             10-50144484412 3000  3000  3030843                                       AD2DB9A735A506776C600xC0E1xA290xBAF0xF840xB042xB085xA29F"   "00 000840000000"
            // Another record for 2000 that repeats the caller's number and name and queue1's 3000,
            // with a further name that the assertions do not check.
            InjectRecord("--y102312|56|1|49|2000-|223762228|3010|385|10|843|7|9204|4006|Sam Carter|3000||842|7|9204|3000|Customer Service|3000||0|7|9204|1|Customer Service Fro|3000||0|3000|AD2DB9A735A506776C60|||7|9204|3000|Customer Service|3000||0|");   //"01021845111503131011T101   2049               10  3000 10009204000730001300026  711   24  3010843 40064006  223747556         090204000001C6022A0001C6A2000500000D80FFFE80843110C1AF04015D010000000000000000000000000000000"   "00 FE0100050000"
            // The third record of the incoming call. All three share the same trailing identifier,
            // which ties them together as one call.
            InjectRecord("--y102312|57|4|53|3000-|144484412|3030|293|6|843|0|7|9204|1|Customer Service Fro|||0|7|9204|2000|Lee Morgan|||843|AD2DB9A735A506776C60|||");  //"01021845111503131773T601   2053-53             11-5314448441210300928434                                      AD2DB9A735A506776C600xC0E1xA290xBAF0xF840xB042xB08510300928"              "000110000000"

            // Validate that the agent's inbox is in the right state:
            Assert.IsTrue(agent1.Inbox.Items[0].State == InboxItemState.RingingACD, string.Format("Aegnt inbox state SHOULD be Ringing ACD: actual {0}", agent1.Inbox.Items[0].State.ToString()));

            // Also names P001 and 2000, and it is followed by the record that moves the inbox item
            // from RingingACD to HandlingACD, as the assertions after it expect.
            InjectRecord("33G102321P001   2000   00"); //"01021846291503132101G          P001   2000   00" Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.RingAgentMessage
            // Same trailing identifier as the three incoming-call records, so it belongs to the
            // same call. It is the last record before the state checks for handling ACD.
            InjectRecord("--y102321|58|1|49|2000-|223762228|3005|78|2|843|7|9204|4006|Sam Carter|3000||842|7|9204|2000|Lee Morgan|3000||0|AD2DB9A735A506776C60|||");  //"010218462915031323T501   2049               05  2000  1200    843300000000                  223747556         090204009301C6022A0001C6A2000500000D80FFFE80843110C1AF04015D010000         AD2DB9A735A506776C600xC0E1xA290xBAF0xF840xB042xB085xA29F"                 "0100 02000000"

            // Now check that all the stats are as we expect
            Assert.AreEqual(agent1.GetOverridingState(), AgentStates.ACD, string.Format("Agent overriding state SHOULD be ACD: is [{0}]", agent1.GetOverridingState()));

            // Queue should have one ACD:
            Assert.AreEqual(queue1.QueueNow.ACD.Count, 1, string.Format("Queue Now ACD SHOULD be 1; current value [{0}]", queue1.QueueNow.ACD.Count));
            // Equal to the queue's ACD count for the same single-queue reason as the Idle check.
            Assert.AreEqual(m_stats.QueueGrps[strQG1].QueueGroupNow.ACD.Count, 1, string.Format("Queue Group Now ACD SHOULD be 1; current value [{0}]", m_stats.QueueGrps[strQG1].QueueGroupNow.ACD.Count));

            // Validate that the agent's inbox is in the right state:
            Assert.IsTrue(agent1.Inbox.Items[0].State == InboxItemState.HandlingACD, string.Format("Aegnt inbox state SHOULD be Handling ACD: actual {0}", agent1.Inbox.Items[0].State.ToString()));
            // The address and name checked here are the ones carried by the incoming-call records
            // for 3000, so changing those records changes what these assertions must expect.
            Assert.IsTrue(agent1.Inbox.Items[0].FromAddress == "4006", string.Format("Aegnt inbox From address SHOULD be 4006: actual {0}", agent1.Inbox.Items[0].FromAddress));
            Assert.IsTrue(agent1.Inbox.Items[0].FromName == "Sam Carter", string.Format("Aegnt inbox From address SHOULD be Sam Carter: actual {0}", agent1.Inbox.Items[0].FromName));
            // The inbox item's QueueID must resolve to queue1's PKey. This depends on P001 having
            // been matched to queue1.
            Assert.IsTrue(agent1.Inbox.Items[0].QueueID == queue1.PKey, string.Format("Aegnt inbox QueueID SHOULD be queue1's pkey: actual {0}", agent1.Inbox.Items[0].QueueID));
            // ToAddress is queue1's number, 3000, not the agent's number 2000.
            Assert.IsTrue(agent1.Inbox.Items[0].ToAddress == "3000", string.Format("Aegnt inbox ToAddress SHOULD be 3000: actual {0}", agent1.Inbox.Items[0].ToAddress));


            // After this record the agent leaves ACD. Both agent1 and queue1's Worktimer
            // collection are expected to show the work-timer state.
            InjectRecord("50L1024232000   2000   00"); //"01021852331503132503L          P001   2000   00" Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.AnswerTreatmentMessage

            // Checked at once after the single record above, before any release or not-ready
            // record is injected.
            Assert.IsTrue(agent1.GetOverridingState() == AgentStates.Worktimer, string.Format("Agent SHOULD be WT : actual Agent [{0}] ", agent1.GetOverridingState().ToString()));
            // Agent1 is counted in the queue's Worktimer collection because of the group link to
            // queue1.
            Assert.IsTrue(queue1.QueueNow.Worktimer.Count == 1, string.Format("Queue SHOULD have one in WT : actual Worktimer count[{0}] ", queue1.QueueNow.Worktimer.Count));

            // A pipe record for 2000 carrying the call's trailing identifier, followed by two
            // not-ready records for 2000. After these the work timer is expected to be gone.
            InjectRecord("--y102423|59|1|49|2000-|223762228|3001|10|6|843|1|AD2DB9A735A506776C60|||"); //"010218534215031326423T501   2049               01  2000  0     843001000000                  223747556         900FE8000009C3000101AD2DB9A735A506776C600xC0E1xA290xBAF0xF840xB042xB0850000"                 "00F401000000"
            // First of two not-ready records, the "--m" line followed by the numbered "M" line.
            InjectRecord("--m1024532000   2000   00                                User Action"); //"010218545615031320550T          2000   00                                User Action" Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.NotReadyMessage
            // Once both not-ready records are in, the assertions below expect agent1 back in
            // Available.
            InjectRecord("58M1024542000   2000   00"); //"010218545715031320551T          2000   00" Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.NotReadyMessage

            // Time for the WT to go away - without crediting the agent
            Assert.AreEqual(agent1.GetOverridingState(), AgentStates.Available, string.Format("Agent overriding state SHOULD be Idle: is [{0}]", agent1.GetOverridingState()));
            // The Worktimer collection empties at the same point that the agent's state returns to
            // Available.
            Assert.IsTrue(queue1.QueueNow.Worktimer.Count == 0, string.Format("Queue SHOULD have no one in WT : actual Worktimer count[{0}] ", queue1.QueueNow.Worktimer.Count));
            // Checks for at least one Idle member rather than exactly one.
            Assert.IsTrue(queue1.QueueNow.Idle.Count > 0, string.Format("Queue SHOULD have one in Idle : actual Worktimer count[{0}] ", queue1.QueueNow.Idle.Count));


            // Record for 2000 with the same short shape as the earlier idle-looking 2000 records.
            // It opens the logoff stage.
            InjectRecord("--y102453|60|1|50|2000-|223762228|3018|322|6|0|");    //"01021854531503132523T101   2050-50             18-50223775096         2000  2000  0016                                          0000010000"   "00L0000000000"
            // The log record for 2000 and the key-status record after it are followed by the
            // LoggedOut check. After them queue1 is expected to count agent1 as logged out.
            InjectRecord("--h1025022000   2000   0010.33.28.91:33838k               "); //"010218550215031320220h  2000   0010.33.28.91:33838k               " Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.LogAgonMessage
            // Key-status record for 2000, the last record injected before the LoggedOut check.
            InjectRecord("62B1025032000   2000   00"); //"010218550315031321103R0002000002000000000" Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.KeyStatusMessage

            // Exactly one LoggedOut member, which is agent1, the only agent linked to queue1.
            Assert.IsTrue(queue1.QueueNow.LoggedOut.Count == 1, string.Format("Queue SHOULD have 1 agents LoggedOut: actual [{0}].", queue1.QueueNow.LoggedOut.Count));

            // Log off existing agent #2000:
            InjectRecord("--y102502|61|2|49|2000-|223762228|3019|1300|12|2000|1000|1|");    //"010218550215031320220T         2049               12  2000  0     20001000000                  223747556        10000000F80013C3000101A41000         0093000010142001-0020000000161.3.1 JEG-FR-01"
            // A matching pipe record for 1000, employee1's extension number, paired with 2000 in
            // the same way as the record before it.
            InjectRecord("--y102502|63|2|49|1000-|223873308|3019|1300|12|2000|1000|1|");
            // Sequence number 62 is skipped, as 48 and 51 were earlier.
            InjectRecord("--y102502|64|1|50|2000-|223762228|3017|278|11|0|");
            // Record for 1000, again with the short shape.
            InjectRecord("--y102502|65|1|50|1000-|223873308|3015|270|6|0|");    //"01021855021503132022T101   2050-50             15-50223775096         1000  1000  0016                                          0000010000"   "00L0000000000"
            // Log record for 2000 with the trailing value -100.
            InjectRecord("--$102503       2000   0010.10.152.159                   -100"); //"010218550315031320223$  2000   0010.10.152.159                   -100" Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.LogAgonMessage
            // Queue-status record placed between the logoff of 2000 and the key-status record for
            // 2002.
            InjectRecord("63Q1025040010000000000"); //"010218550415031320061Q000100000000000" Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.SACDTenStatus1Message
            // Key-status record for 2002, opening its logoff block.
            InjectRecord("64B1025052002   2002   00"); //"010218550515031321103R0002000002000000000" Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.KeyStatusMessage

            // Log off existing agent #2002:
            InjectRecord("--y102505|66|2|49|2002-|223771636|3019|1300|12|2002|1002|1|");    //"010218550515031321103T         2049               12  2000  0     20021000000                  223747556        10000000F80013C3000101A41000         0093000010142001-0020000000161.3.1 JEG-FR-01"
            // Same pattern as the 2000 logoff: a pipe record pair, then the log record with -102.
            InjectRecord("--y102505|68|1|50|2002-|223771636|3017|278|11|0|");
            // Log record for 2002 with the trailing value -102.
            InjectRecord("--$102505       2002   0010.10.152.159                   -102"); //"010218550515031321103$  2002   0010.10.152.159                   -102" Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.LogAgonMessage
            // Two agent-status records with the same timestamp portion, followed by one
            // queue-status record. These close the switch records before the SMDR record.
            InjectRecord("66K10250710000000000000000000"); //"010218550715031320100K000000000000000000000000"  Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.AACDTenStatusMessage
            InjectRecord("67K10250710200000000000000000"); //"010218550715031320100K000200000000000000000000"  Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.AACDTenStatusMessage
            // Last raw switch record before the SMDR record that supplies the talk time and answer
            // time behind the totals.
            InjectRecord("68Q1025080020000000000"); //"010218550815031322104k000200000000000"  Jaltaren.Dac.Acquisition.NortelMeridianAcd.Messages.SACDTenStatus1Message

            // And waa-haah, the record : from agent 2000 to 4006 for one minute
            InjectSmdrRecord(" 10/26 10:23:21  0000:01:02 X101    0009 P001 100 100                2000                                  000   4006                 3000               A0000879 A                                            ", "1");

            // Now check that all the stats are as we expect
            Helper.AssertDevice(new Dictionary<string, int> { { "Ans1Count", 1 }
                , { "Ans1Percent", 100 }
                , { "Answered", 1 }
                , { "Answered_15Min", 1 }
                , { "Answered_60Min", 1 }
                , { "AnswerPercent", 100 }
                , { "AnswerPercent_15Min", 100 }
                , { "AnswerPercent_60Min", 100 }
                , { "ASA_15Min", 9 }
                , { "ASA_60Min", 9 }
                , { "AverageSpeedOfAnswer", 9 }
                , { "AvgTalk_15Min", 62 }
                , { "AvgTalk_60Min", 62 }
                , { "AvgTalkTime", 62 }
                , { "ExternalACDCount", 1 }
                , { "ExternalACDDuration", 62 }
                , { "Last15MinutesExternalACDCount", 1 }
                , { "Last15MinutesExternalACDDuration", 62 }
                , { "Last15MinutesServiceCount", 1 }
                , { "LastHourExternalACDCount", 1 }
                , { "LastHourExternalACDDuration", 62 }
                , { "LastHourServiceCount", 1 }
                , { "Offered", 1 }
                , { "Offered_15Min", 1 }
                , { "Offered_60Min", 1 }
                , { "RequeueCount", 0 }
                , { "ReQueued_15Min", 0 }
                , { "ReQueued_60Min", 0 }
                , { "ServiceCount", 1 }
                , { "ServicePercent", 100 }
                , { "ServicePercent_15Min", 100 }
                , { "ServicePercent_60Min", 100 }
                , { "TotalTalk", 62 }
                , { "TotalTTAns", 9 }
                , { "TTAns_15Min", 9 }
                , { "TTAns_60Min", 9 }
            }, queue1.QueueTotals, "queue1 QueueTotals");

            // The expected values are taken from queue1's own totals, so the group must report
            // exactly what its single queue reports. For queue1 itself, one offered and one
            // answered call make each average equal its total: talk 62/1 = 62, answer time 9/1 =
            // 9. Each percentage is 1 of 1 = 100.
            Helper.AssertDevice(new Dictionary<string, int> { { "Ans1Count", queue1.QueueTotals.Ans1Count }
                , { "Ans1Percent", queue1.QueueTotals.Ans1Percent }
                , { "Answered", queue1.QueueTotals.Answered }
                , { "Answered_15Min", queue1.QueueTotals.Answered_15Min }
                , { "Answered_60Min", queue1.QueueTotals.Answered_60Min }
                , { "AnswerPercent", queue1.QueueTotals.AnswerPercent }
                , { "AnswerPercent_15Min", queue1.QueueTotals.AnswerPercent_15Min }
                , { "AnswerPercent_60Min", queue1.QueueTotals.AnswerPercent_60Min }
                , { "ASA_15Min", queue1.QueueTotals.ASA_15Min }
                , { "ASA_60Min", queue1.QueueTotals.ASA_60Min }
                , { "AverageSpeedOfAnswer", queue1.QueueTotals.AverageSpeedOfAnswer }
                , { "AvgTalk_15Min", queue1.QueueTotals.AvgTalk_15Min }
                , { "AvgTalk_60Min", queue1.QueueTotals.AvgTalk_60Min }
                , { "AvgTalkTime", queue1.QueueTotals.AvgTalkTime }
                , { "ExternalACDCount", queue1.QueueTotals.ExternalACDCount }
                , { "ExternalACDDuration", queue1.QueueTotals.ExternalACDDuration }
                , { "Last15MinutesExternalACDCount", queue1.QueueTotals.Last15MinutesExternalACDCount }
                , { "Last15MinutesExternalACDDuration", queue1.QueueTotals.Last15MinutesExternalACDDuration }
                , { "Last15MinutesServiceCount", queue1.QueueTotals.Last15MinutesServiceCount }
                , { "LastHourExternalACDCount", queue1.QueueTotals.LastHourExternalACDCount }
                , { "LastHourExternalACDDuration", queue1.QueueTotals.LastHourExternalACDDuration }
                , { "LastHourServiceCount", queue1.QueueTotals.LastHourServiceCount }
                , { "Offered", queue1.QueueTotals.Offered }
                , { "Offered_15Min", queue1.QueueTotals.Offered_15Min }
                , { "Offered_60Min", queue1.QueueTotals.Offered_60Min }
                , { "RequeueCount", queue1.QueueTotals.RequeueCount }
                , { "ReQueued_15Min", queue1.QueueTotals.ReQueued_15Min }
                , { "ReQueued_60Min", queue1.QueueTotals.ReQueued_60Min }
                , { "ServiceCount", queue1.QueueTotals.ServiceCount }
                , { "ServicePercent", queue1.QueueTotals.ServicePercent }
                , { "ServicePercent_15Min", queue1.QueueTotals.ServicePercent_15Min }
                , { "ServicePercent_60Min", queue1.QueueTotals.ServicePercent_60Min }
                , { "TotalTalk", queue1.QueueTotals.TotalTalk }
                , { "TotalTTAns", queue1.QueueTotals.TotalTTAns }
                , { "TTAns_15Min", queue1.QueueTotals.TTAns_15Min }
                , { "TTAns_60Min", queue1.QueueTotals.TTAns_60Min }
            }, m_stats.QueueGrps[strQG1].QueueTotals, "QueueGroupTotals");

            // Agent-side shift totals for the same call. ACDDuration 62 equals the queue's
            // TotalTalk, and AvgACDDuration is 62/1. WTCount 1 and WTDuration 31 match the queue's
            // WkTimerByAgentCount and WkTimerByAgentDuration below. Every hold, outbound, non-ACD
            // and DND figure stays 0.
            Helper.AssertDevice(new Dictionary<string, int> { { "ACDCount", 1 }
                , { "ACDDuration", 62 }
                , { "AvgACDDuration", 62 }
                , { "DNDCount", 0 }
                , { "DNDDuration", 0 }
                , { "ExternalACDCount", 1 }
                , { "ExternalACDDuration", 62 }
                , { "ExternalNonACDCount", 0 }
                , { "ExternalNonACDDuration", 0 }
                , { "ExternalOutboundCount", 0 }
                , { "ExternalOutboundDuration", 0 }
                , { "HoldACDCount", 0 }
                , { "HoldACDDuration", 0 }
                , { "HoldNonACDCount", 0 }
                , { "HoldNonACDDuration", 0 }
                , { "HoldOutCount", 0 }
                , { "HoldOutDuration", 0 }
                , { "LastCreditedDuration", 0 }
                , { "LoggedInNotPresentDuration", 0 }
                , { "MKBCount", 0 }
                , { "MKBDuration", 0 }
                , { "NonACDCount", 0 }
                , { "NonACDDuration", 0 }
                , { "OutCount", 0 }
                , { "OutDuration", 0 }
                , { "RequeueCount", 0 }
                , { "RingingACDCount", 0 }
                , { "RingingACDDuration", 0 }
                , { "ShiftDuration", 145 }
                , { "ShortACDCount", 0 }
                , { "WTCount", 1}
                , { "WTDuration", 31}
            }, agent1.ShiftStats.ShiftDayTotals, "agent 1 ShiftDayTotals");

            // Interval figures for agent1. The one call counts as external ACD (1 call, 62 s) with
            // ACDTimeToAns 9, equal to the queue's TotalTTAns. Every internal, outbound, transfer
            // and abandon figure is 0.
            var expectedATBPIntervalData = new Dictionary<string, int> {{"AbandonCount", 0}
                , { "ACDCount", 1 }
                , { "ACDCountWithAccountCode", 0 }
                , { "ACDDuration", 62 }
                , { "ACDTimeToAns", 9 }
                , {"ConfCount", 0}
                , { "ExternalACDCount", 1 }
                , { "ExternalACDDuration", 62 }
                , { "ExternalNonACDCount", 0 }
                , { "ExternalNonACDDuration", 0 }
                , { "ExternalOutCount", 0 }
                , { "ExternalOutDuration", 0 }
                , { "InboundAccountCodesCount", 0 }
                , { "InternalACDCount", 0 }
                , { "InternalACDDuration", 0 }
                , { "InternalNonACDCount", 0 }
                , { "InternalNonACDDuration", 0 }
                , { "InternalOutCount", 0 }
                , { "InternalOutDuration", 0 }
                , { "NonACDCount", 0 }
                , { "NonACDDuration", 0 }
                , { "OutboundAccountCodesCount", 0 }
                , { "OutCount", 0 }
                , { "OutDuration", 0 }
                , { "RequeueCount", 0 }
                , { "ShortOutCount", 0 }
                , { "TotalTTAbd", 0 }
                , { "TransInCount", 0 }
                , { "TransOutCount", 0 }
            };

            // Reads agent1's interval keyed by testInterval. If the injected activity fell outside
            // that interval, these checks would compare the expected values against a bucket that
            // was never credited.
            VoiceAgentInterval statsAgt1PerfIntrvl = agent1.AgentByPeriod.GetCreateAgentInterval(testInterval);
            // Same dictionary-driven comparison as the totals checks, applied to the interval
            // object read above.
            Helper.AssertDevice(expectedATBPIntervalData, statsAgt1PerfIntrvl, "agent 1 PerformanceByPeriod");

            // Queue interval figures agree with the agent's: ACDCount, Offered and ServiceCount
            // are 1, TotalTalk 62, TotalTTAns 9, and WkTimerByAgentDuration 31 equals the agent's
            // WTDuration. MaxAgents is 1 because agent1 is the only member, and every callback,
            // interflow and abandon figure is 0.
            var expectedQueuePerfData = new Dictionary<string, int> {
                { "AbandonCount", 0 }
                , { "ACDCount", 1 }
                , { "AnsACDByAgentCount", 1}
                , { "AnsACDByAgentDuration", 62}
                , { "AnsBy1Count", 1}
                , { "AnsBy2Count", 0}
                , { "AnsBy3Count", 0}
                , { "AnsBy4Count", 0}
                , { "AnsweredByNotAnAgentInDB", 0 }
                , { "CallbackAbandoned", 0 }
                , { "CallbackAnswered", 0 }
                , { "CallbackHandled", 0 }
                , { "CallbackMaxRetriesExceeded", 0 }
                , { "CallbackNew", 0 }
                , { "CallbackOffered", 0 }
                , { "CallbackRejected", 0 }
                , { "CallbackRequeued", 0 }
                , { "CallbackShortAbandon", 0 }
                , { "CallbackTotalTalkTime", 0 }
                , { "DNDCount", 0 }
                , { "DNDDuration", 0 }
                , { "ExternalACDCount", 1 }
                , { "ExternalACDDuration", 62 }
                , { "HoldACDByAgentCount", 0 }
                , { "HoldACDByAgentDuration", 0 }
                , { "InterflowCount", 0 }
                , { "InterflowDuration", 0 }
                , { "InternalACDCount", 0 }
                , { "InternalACDDuration", 0 }
                , { "LastAgentsAvailable", 0 }
                , { "LastCallsWaiting", 0 }
                , { "LastLongestWaiting", 0 }
                , { "MaxAgents", 1 }
                , { "MaxCW", 0 }
                , { "MaxLW", 0 }
                , { "MinAgents", 0 }
                , { "MKBCount", 0 }
                , { "MKBDuration", 0 }
                , { "NumberOfExtensionAnsweredDIDCalls", 0 }
                , { "NumberOfExtensionExternalOutboundCalls", 0 }
                , { "Occupancy", 93 }
                , { "Offered", 1 }
                , { "RequeueCount", 0 }
                , { "ServiceCount", 1 }
                , { "ShortAbandonCount", 0 }
                , { "ShortTalkCount", 0 }
                , { "TotalDurationSecsExtensionAnsweredDIDCalls", 0 }
                , { "TotalDurationSecsExtensionExternalOutboundCalls", 0 }
                , { "TotalTalk", 62 }
                , { "TotalTTAbd", 0 }
                , { "TotalTTAns", 9 }
                , { "TotalTTInt", 0 }
                , { "TransferredToAgentACDCount", 0 }
                , { "TransferredToAgentACDCountViaACDRT", 0 }
                , { "TransferredToAgentACDDuration", 0 }
                , { "TransferredToAgentHoldACDByAgentCount", 0 }
                , { "TransferredToAgentHoldACDByAgentDuration", 0 }
                , { "TransferredToNotAgentCount", 0 }
                , { "UnavailableCount", 0 }
                , { "WkTimerByAgentCount", 1}
                , { "WkTimerByAgentDuration", 31}
            };

            // The interval is read for the same testInterval and cast to VoiceQueueByPeriodData,
            // so the object returned for queue1 must be of that type or the cast throws.
            VoiceQueueByPeriodData statsQ1PerfIntrvl = (VoiceQueueByPeriodData)queue1.IntervalData.GetCreateInterval(testInterval, false);
            // Compared against the expected queue interval figures above.
            Helper.AssertDevice(expectedQueuePerfData, statsQ1PerfIntrvl, "Queue Performance by Period");

            // Per-member data that queue1 holds for agent1, cast to AgentByQueueData for the
            // cross-checks below.
            AgentByQueueData statsByMember = (AgentByQueueData)queue1.DeviceByDeviceManager.GetCreateData(agent1);
            // Cross-checks queue1's interval data against its per-member data for agent1; the
            // empty string is passed as the label.
            Helper.AssertQueuePerfAndByMember(statsQ1PerfIntrvl, statsByMember, "");
            // Cross-checks queue1's interval against agent1's interval, tying the queue and agent
            // views of the single call together.
            Helper.AssertQueuePerfAndAgentPerf(statsQ1PerfIntrvl, statsAgt1PerfIntrvl, "");
        }
        #endregion Tests
    }
}
