/*
 * Replays a scripted stream of raw switch, CTI and SMDR records through InjectRecord and
 * InjectSmdrRecord, one record per call, and checks how the fixture's agents, queues, trunk and
 * DNIS respond. As the asserts trace it, a queued call rings agent1 and is answered. Agent1 holds
 * it while consulting agent2, agent2 leaves the consult, and agent1 resumes, takes work time, and
 * both agents log out. Live state is checked between records, so every assert depends on all
 * records before it. A closing block reads the statistics gathered for testInterval and compares
 * them field by field with expected objects.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using jaltaRen.UnitTests.Common.TestDevices;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    partial class ReportingStatisticsTests: ReportingStatisticsTestBase
    {

        /// <summary>
        /// NUnit test that works on the fixture's shared fields. The asserts pair the label Agent
        /// 2100 with agent1.ID and Agent 2101 with agent2.ID, so stream lines tagged 2100 bear on
        /// agent1 and lines tagged 2101 on agent2. Likewise, queue1's bucket counts follow agent1's
        /// state changes and queue2's follow agent2's. Moving a record or an assert changes what
        /// every later assert observes, because each check reads the state left by all records
        /// injected before it.
        /// </summary>
        [Test]
        public void AcdCallWithConsultAgent2HangsUp()
        {
            // Key for every interval lookup in the closing block: agent-by-device, agent, queue,
            // trunk and DNIS intervals. It also goes into the expected objects built with it.
            // Changing this value makes each GetCreate lookup read the interval for the new value
            // instead, while the SMDR lines still carry times of 14:04 and 14:05.
            testInterval = new DateTime(2017, 12, 5, 14, 00, 0);

            // Setup runs before the first record. The asserts read agent1, agent2, queue1, queue2,
            // port1, trunk1, dnis1, callerName and callerNumber, and this method assigns none of
            // them. They must therefore be in place before any record is injected or any state is
            // checked.
            UpdateParserDate();
            // The startup asserts below are the first check that this configuration matches the
            // stream: each queue holds exactly one idle member and none logged out.
            BuildCommonConfiguration2();

            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //03000000000000k2100000000000000000000000000000 X220081031101431000000000000000000000000000000000000000000000000100000000000000 100001000    100000000000000000000000000000000000
            //05000000000000k2101000000000000000000000000000 X220081031101431000000000000000000000000000000000000000000000000100000000000000 100001000    100000000000000000000000000000000000
            //08000000000000k2100000000000000000000000000000 X220081031101431000000000000000000000000000000000000000000000000100000000000000 100001000    100000000000000000000000000000000000
            //11a0000000000001000001A111                    X000000000031101432                                                                         10000000000000                   

            // ************************************************************
            // Add records 1 at at time to make them easy to pick off for debugging
            InjectRecord("81R14025320171205");
            // Six request and reply pairs follow, one per queue device: P002, P003, P100, P101,
            // P102 and finally P001. Each d line is directly followed by an e line naming the same
            // device and number. The stream is handed over in exactly the order written, so
            // swapping lines changes the sequence of events rather than just the layout.
            InjectRecord("--d140400P002   3001   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e140400P002   3001   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d140400P003   3002   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e140400P003   3002   Remove_Path_DND Remove_Path_DND Query Queue");
            // P100 is the device code that the later call-handling lines and SMDR records carry
            // for the queued call. Its pair is injected here with the other queue devices during
            // startup.
            InjectRecord("--d140400P100   3100   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e140400P100   3100   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d140400P101   3101   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e140400P101   3101   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d140400P102   3102   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e140400P102   3102   Remove_Path_DND Remove_Path_DND Query Queue");
            // P001 comes last rather than first among the six. Records are consumed in the order
            // listed, so this placement, not the numeric order of the devices, sets the sequence
            // the test exercises.
            InjectRecord("--d140400P001   3000   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e140400P001   3000   Remove_Path_DND Remove_Path_DND Query Queue");
            // Agent1's startup block is an h line and an f line with the same 2100 and 1100 values
            // and the ServiceLogin text, then a 02A line for the same device. Agent2's block,
            // tagged 2101 and 1101, mirrors it after the first queue and y records.
            InjectRecord("--h1404121100   2100   0010.33.28.98:55521ServiceLogin    ");
            InjectRecord("--f1404121100   2100   0010.33.28.98:55521ServiceLogin    ");
            InjectRecord("02A1404131100   2100   00");
            // The y records are separated by bars rather than aligned in columns. This group pairs
            // 2100 with 1100, and an equivalent group pairing 2101 with 1101 follows for agent2.
            // Four more y records with the same 2100 and 1100 pairing reappear near the end,
            // shortly before both agents are asserted LoggedOut.
            InjectRecord("--y140412|95|2|49|1100-|222082924|3019|1300|13|2100|1100|1|");
            InjectRecord("--y140412|96|2|49|2100-|222011756|3019|1300|13|2100|1100|1|");
            InjectRecord("--y140412|98|1|50|1100-|222082924|3017|278|11|0|");
            // Lines that begin with two digits, such as 03Q here, rise through the whole stream:
            // 03, 05, 06 and so on up to 73. The -- lines, which carry no such number, are
            // interleaved between them. The test keeps that run ascending from start to finish.
            InjectRecord("03Q1404151000000010000");
            InjectRecord("--y140412|99|1|50|2100-|222011756|3015|270|6|0|");
            InjectRecord("--y140412|01|2|52|2100-|0|3033|5|13|1|110||1|");
            InjectRecord("--y140412|02|2|52|2100-|222011756|3033|5|13|1|110||1|");
            InjectRecord("--y140412|03|2|52|2100-|222011756|3033|5|13|1|110||1|");
            InjectRecord("05K14041711000000100000000000");
            // Agent2's login block mirrors agent1's: h and f ServiceLogin lines followed by a 06A
            // line, all tagged 2101 and 1101. Both blocks come before the startup asserts, which
            // expect both agents Available and one idle member in each queue.
            InjectRecord("--h1404171101   2101   0010.33.28.98:55521ServiceLogin    ");
            InjectRecord("--f1404171101   2101   0010.33.28.98:55521ServiceLogin    ");
            InjectRecord("06A1404171101   2101   00");
            InjectRecord("--y140417|04|2|49|1101-|222079204|3019|1300|13|2101|1101|1|");
            InjectRecord("07K14041811100000100000000000");
            InjectRecord("08Q1404191000000020000");
            InjectRecord("09Q1404191010000010000");
            InjectRecord("--y140417|05|2|49|2101-|222015356|3019|1300|13|2101|1101|1|");
            InjectRecord("--y140417|07|1|50|1101-|222079204|3017|278|11|0|");
            InjectRecord("--y140417|08|1|50|2101-|222015356|3015|270|6|0|");
            InjectRecord("--y140417|09|2|52|2101-|0|3033|5|13|1|111||1|");
            InjectRecord("--y140419|10|2|52|2101-|222015356|3033|5|13|1|111||1|");
            InjectRecord("--y140419|11|2|52|2101-|222015356|3033|5|13|1|111||1|");

            // Now that the startup is complete assert all of the stats things.  These are redundant asserts that should be reasonable pass!
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.Available, "Agent 1");
            // AssertAgentState checks two values together, the AgentStates state and the
            // AgentAvailableState flag. Later steps show the two can differ, such as ACDHold with
            // Talking, NonACD with Busy, and Worktimer with Unavailable.
            Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.Available, "Agent 2");
            // Each queue starts with exactly one idle member and none logged out. The last live
            // checks expect the reverse, 0 idle and 1 logged out, which shows the single member
            // moving between buckets rather than being added or removed.
            Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "Queue1 Idle");
            Assert.AreEqual(0, queue1.QueueNow.LoggedOut.Count, "Queue1 LoggedOut");
            Assert.AreEqual(1, queue2.QueueNow.Idle.Count, "Queue2 Idle");
            Assert.AreEqual(0, queue2.QueueNow.LoggedOut.Count, "Queue2 LoggedOut");

            // ************************************************************
            // toll free call comes in and gets routed to Queue P100
            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //11000000000000k2100000000000000000000000000000 X220081031101432000000000000000000000000000000000000000000000000100000000000000 100001000    100000000000000000000000000000000000
            InjectRecord("11K14042111000000200000000000");
            //1234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890
            //40              4100   AD2DB9A735A50A9B4321                    <?xml version="1.0" encoding="utf-16"?><GlobalCallId>AD2DB9A735A50A9B4321</GlobalCallId>
            InjectRecord("--w140440G0     4100   AD2DB9A735A50A9B4321                    <?xml version=\"1.0\" encoding=\"utf-16\"?><GlobalCallId>AD2DB9A735A50A9B4321</GlobalCallId>");
            // 
            // none generated on the switch side. 
            // 

            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //12B0002      2100000000000000000000000000002100002000001002000300220000abcd00000000000P100      0003001003001001001001005004000032001100000000000000 AD2DB9A735A50A9B4321                     160310000L60241959005000100?????3100            0000
            //1234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890
            //40              4100   AD2DB9A735A50A9B4321                    <?xml version="1.0" encoding="utf-16"?><PFANI>4010</PFANI>
            //40              4100   AD2DB9A735A50A9B4321                    <?xml version="1.0" encoding="utf-16"?><ANI>4010</ANI>
            //40              4100   AD2DB9A735A50A9B4321                    <?xml version="1.0" encoding="utf-16"?><PhoneNumber>4010</PhoneNumber>
            //40              4100   AD2DB9A735A50A9B4321                    <?xml version="1.0" encoding="utf-16"?><PFDNIS>4100</PFDNIS>
            //40              4100   AD2DB9A735A50A9B4321                    <?xml version="1.0" encoding="utf-16"?><DNIS>4100</DNIS>
            //40              4100   AD2DB9A735A50A9B4321                    <?xml version="1.0" encoding="utf-16"?><PrimaryGlobalCallId />
            InjectRecord("--w140440G0     4100   AD2DB9A735A50A9B4321                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFANI>4010</PFANI>");
            // Caller data for the first call id arrives as separate XML records, each carrying one
            // tag: PFANI, ANI, PhoneNumber, a caller name pair, PFDNIS, DNIS and
            // PrimaryGlobalCallId. All of them are under device 4100 and the ...4321 id. Here
            // PrimaryGlobalCallId is an empty element, whereas the later ...4379 and ...43AB
            // records name ...4321 inside it.
            InjectRecord("--w140440G0     4100   AD2DB9A735A50A9B4321                    <?xml version=\"1.0\" encoding=\"utf-16\"?><ANI>4010</ANI>");
            InjectRecord("--w140440G0     4100   AD2DB9A735A50A9B4321                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PhoneNumber>4010</PhoneNumber>");
            InjectRecord("--w140440G0     4100   AD2DB9A735A50A9B4321                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFCALLERNAME>Jordan Whitley</PFCALLERNAME>");
            InjectRecord("--w140440G0     4100   AD2DB9A735A50A9B4321                    <?xml version=\"1.0\" encoding=\"utf-16\"?><CallerName>Jordan Whitley</CallerName>");
            InjectRecord("--w140440G0     4100   AD2DB9A735A50A9B4321                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFDNIS>4100</PFDNIS>");
            InjectRecord("--w140440G0     4100   AD2DB9A735A50A9B4321                    <?xml version=\"1.0\" encoding=\"utf-16\"?><DNIS>4100</DNIS>");
            InjectRecord("--w140440G0     4100   AD2DB9A735A50A9B4321                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId />");
            InjectRecord("--w140440G0     4100   AD2DB9A735A50A9B4321                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId />");
            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //12S0000      2100000000000000000000000000002100003001003001002003011003abcd00000000003P100      1?????100055P3010     0001000001030003450000000000000100004000485505000012922108400112923874529 AD2DB9A735A50A9B4321 AD2DB9A735A50A9B4379                   0000032304040404 4100            0000
            //1234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890
            //40              4100   AD2DB9A735A50A9B4379                    <?xml version="1.0" encoding="utf-16"?><GlobalCallId>AD2DB9A735A50A9B4379</GlobalCallId>
            //40              4100   AD2DB9A735A50A9B4379                    <?xml version="1.0" encoding="utf-16"?><PrimaryGlobalCallId>AD2DB9A735A50A9B4321</PrimaryGlobalCallId>
            //40              4100   AD2DB9A735A50A9B4379                    <?xml version="1.0" encoding="utf-16"?><PrimaryGlobalCallId>AD2DB9A735A50A9B4321</PrimaryGlobalCallId>

            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //16T20      2100 P0110000000000000000000000000003001002002030001901280028001600110004001004005001001000828003001160303000180239189-00?????200015100Agt1DnisIdx aaa   1003092;|                                        tCTI_DNIS_100_PFANI_4010                                                                                                                                                          v~A0B2
            //1234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890
            //16T14030P100  2100   00 

            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //12S20      2100 P010000000000000000000000abcd  3002003001002001005?????1016 1A A100L8100        0000000000107202938085100P100?????3002003001002001005?????101                               v~A0B2
            InjectRecord("--y140438|12|4|50|3100-|221926428|3030|357|10|2030|0|7|9204|4100|IVR Port 4100|3100||2029|7|9204|||||0|AD2DB9A735A50A9B4379|||");
            //12T20      2100 000100000000000000000000001002  3001003002001002005???01                                                                                                                                                                                v~A0B2
            InjectRecord("--y140438|13|1|49|2100-|222011756|3010|385|10|2030|7|9204|4100|IVR Port 4100|3100||2029|7|9204|3100|Queue 3100|3100||0|7|9204|110|Agent Group 110|3100||0|3100|AD2DB9A735A50A9B4379|||7|9204|3100|Queue 3100|3100||0|");

            // The y records after queueing leave agent1 with exactly one inbox item. Every later
            // inbox check on agent1 reads index 0, so an unexpected second item would be caught
            // only by count checks like this one and the empty-inbox check near the end.
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent1 Inbox Items");
            // Before the caller-detail link reaches the agent's leg, AgentNow shows the IVR port
            // text as the party name, port1.ID as its number and queue1.Dialable in the third
            // slot. After the y record that names ...43AB, the same three slots hold callerName,
            // callerNumber and port1.ID.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, "IVR Port 4100", port1.ID, queue1.Dialable, "Agent 1");

            // AD2DB9A735A50A9B4321 <--Primary  port ->Agent1
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Ringing, agent1.Name, agent1.ID, string.Empty, string.Empty, queue1.PKey, 0, false, "Agent1", "");

            // Transfer to External # (Double Inboxed)
            //1108309003CE0AA14BAA service02                                                                                     AD2DB9A735A50A9B4379                    <?xml version="1.0" encoding="utf-16"?><GlobalCallId>AD2DB9A735A50A9B4379</GlobalCallId>
            InjectRecord("--w140438G0     4100   AD2DB9A735A50A9B4379                    <?xml version=\"1.0\" encoding=\"utf-16\"?><GlobalCallId>AD2DB9A735A50A9B4379</GlobalCallId>");
            //1108309003CE0AA14BAA service02                                                                                     AD2DB9A735A50A9B4379                    <?xml version="1.0" encoding="utf-16"?><PrimaryGlobalCallId>AD2DB9A735A50A9B4321</PrimaryGlobalCallId>
            //1108309003CE0AA14BAA service02                                                                                     AD2DB9A735A50A9B4379                    <?xml version="1.0" encoding="utf-16"?><SecondaryGlobalCallId />
            InjectRecord("--w140438G0     4100   AD2DB9A735A50A9B4379                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId>AD2DB9A735A50A9B4321</PrimaryGlobalCallId>");
            // These records tie the ...4379 id to ...4321 by naming it as PrimaryGlobalCallId. The
            // existing note above this block records that the link element action is set up from
            // this chain.
            InjectRecord("--w140438G0     4100   AD2DB9A735A50A9B4379                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId>AD2DB9A735A50A9B4321</PrimaryGlobalCallId>");
            // 
            //While this isn't an actual call, it shows the caller transfered out to another device on port 2100, so setup the link element action:
            //10T20      0010000000000000000000012100  P010022002003003002003002 xnxx1xxxxxx0000000P010315000009           0000009ABC   네 300010000000000026302200720072580026302210072007258800001P010163     0000;|AD2DB9A735A50A9B4321                              4100     020000262u-ABC   N225N225^z~A0B2
            //16T140439P100   2100   00           
            InjectRecord("16T140439P100   2100   00");
            //1133209Y {v34.4.2.0}049{3010}030035$140438|14|4|53|3100-|221926428|3030|293|6|2030|0|7|9204|110|Agent Group 110|||0|7|9204|2100|Agent 2100|||2030|AD2DB9A735A50A9B4379|||                 
            InjectRecord("--y140438|14|4|53|3100-|221926428|3030|293|6|2030|0|7|9204|110|Agent Group 110|||0|7|9204|2100|Agent 2100|||2030|AD2DB9A735A50A9B4379|||");
            // This y record is the first to name both ...43AB and ...4379 together and to carry
            // the caller name. From here on, agent1's views use the caller's details instead of
            // the IVR port text.
            InjectRecord("--y140440|15|1|49|2100-|222011756|3010|217|10|2030|7|9204|4010|Jordan Whitley|4100||2028|7|9204|4100|IVR Port 4100|4100||0|7|9204|||||0|4100|AD2DB9A735A50A9B43AB|AD2DB9A735A50A9B4379||7|9204|4100|IVR Port 4100|4100||0|");
            // From this step, the inbox-item check for agent1 passes callerName and callerNumber
            // in the party slots. Its numeric argument also moves from 0, as asserted while
            // ringing from the port, to 1; every later inbox check in the test keeps it at 1.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, callerName, callerNumber, port1.ID, "Agent 1");

            // AD2DB9A735A50A9B4321 <-Primary port->Agent1
            // AD2DB9A735A50A9B43AB <-Secondary port->Agent1
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Ringing, agent1.Name, agent1.ID, callerName, callerNumber, queue1.PKey, 1, false, "Agent1", "");

            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //12B0002      21009069AA8F99F080C6AA        1AD91C8BD590BE6    2100010000000000OA Support      00000000000006   125186800641065        0907130381600060163300000000000593784530102700000200??????150011940009AD2DB9A735A50A9B4321                              000000092223232323 AD2DB9A735A50A9B4336                  002105100038NET:01,TEL:03,SIP:3;ACDID=14;US=C4;00000000000000000000000000000000000000
            InjectRecord("--w140441G0     4100   AD2DB9A735A50A9B43AB                    <?xml version=\"1.0\" encoding=\"utf-16\"?><GlobalCallId>AD2DB9A735A50A9B43AB</GlobalCallId>");
            // The ...43AB records name ...4321 as primary and ...4379 as secondary. That completes
            // a chain of three ids: ...4321 first, ...4379 pointing back to it, and ...43AB
            // pointing to both.
            InjectRecord("--w140441G0     4100   AD2DB9A735A50A9B43AB                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId>AD2DB9A735A50A9B4321</PrimaryGlobalCallId>");
            InjectRecord("--w140441G0     4100   AD2DB9A735A50A9B43AB                    <?xml version=\"1.0\" encoding=\"utf-16\"?><SecondaryGlobalCallId>AD2DB9A735A50A9B4379</SecondaryGlobalCallId>");


            //TRUNK CALL 2 (Port 4100, Agent 3)
            //                        c1                                                    c2 c3                 dur                                                                                                                                                                                                                 c12
            // 12/02 15:58:00       0000:01:53 T1111   0009 4100 4010                     2100                                  000   4010                 1104               A0002224 A A0002221                                   
            InjectSmdrRecord(" 12/05 14:04:35  0000:00:06 T1111   0000 4010 4100                   4100           X P100                 000   4010                 4100               A0002221 A                                            ", "1");

            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //20      2100 P010002                      220000100000000138916278350000001002    0000005?????000101041031550P100 0027                                                          v~A0B2
            InjectRecord("20G140451P100   2100   00");
            // After the 20G record for 2100, agent1 is ACD with availability Talking for the first
            // time. The next y record then turns the inbox item to Talking, and queue1's member
            // leaves Idle for ACD.
            Helper.AssertAgentState(agent1, AgentStates.ACD, AgentAvailableState.Talking, "Agent 1");
            //120      2100 6pA010004001005000000001AD91C8BD590BE600680A0000001AD91C8BD590BE6           845103320200623222320101320620031063003002001906101007557218988812883097491340610060918723207100920142506010308193182045555555521003103003006602002631442000382980B0B0=0A0B0=0B0D201304080703090307020221000B000000007||    0001010021!
            //78     0010000000000000000000001AD91C8BD590BE6Query Queue Request                                                                                                               
            //1303209P100  2100 6pA010005001005000000001AD91C8BD590BE607340000000000001891300668029004076565540030327940622367194855560203569740004211480000007041501793000A0A001008030554125600003642120921907168200145211080700=0E0E000026490062200000000000]!
            //5203209P100  2100 T010004001005000000001AD91C8BD590BE607341009001A        1 0680A0000001AD91C8BD590BE6                          9999904201000420003620019                                                0      0001600000000]~
            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //11000000000000k2100000000000000000000000000000 X220081031101432000000000000000000000000000000000000000000000000100000000000000 100001000    100000000000000000000000000000000000
            InjectRecord("--y140450|16|1|49|2100-|222011756|3005|78|2|2030|7|9204|4010|Jordan Whitley|4100||2028|7|9204|2100|Agent 2100|4100||0|AD2DB9A735A50A9B43AB|||");

            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //12H2004       2100 P010001       000000100000000138916278350000001002    0031313331010520066452501000001333P100                                                                                                                                320000001000000000
            //1674791389673582
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Talking, agent1.Name, agent1.ID, callerName, callerNumber, queue1.PKey, 1, false, "Agent1", "");
            // Queue1's member moves rather than multiplies: Idle drops from 1 to 0 as ACD rises
            // from 0 to 1, so the queue still accounts for one agent.
            Assert.AreEqual(0, queue1.QueueNow.Idle.Count, "Queue1 Idle");
            // Across the test, queue1's member goes Idle, ACD, Worktimer, Idle, LoggedOut.
            // Queue2's goes Idle, NonACD, Idle, LoggedOut. Each step is asserted as a pair of
            // counts, one dropping and one rising.
            Assert.AreEqual(1, queue1.QueueNow.ACD.Count, "Queue1 LoggedOut");
            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //28      2100            11000000000000k2100000000000000000000000000000 X220081031101432000000000000000000000000000000000000000000000000100000000000000 100001000    100000000000000000000000000000000000                                                           
            InjectRecord("28N1405182100   2100   00");
            // After 28N, agent1's state is ACDHold while availability stays Talking. The closing
            // statistics expect exactly one ACD hold: HoldACDCount 1 with HoldACDDuration 43 in
            // the agent-by-device data, the shift totals and the queue interval.
            Helper.AssertAgentState(agent1, AgentStates.ACDHold, AgentAvailableState.Talking, "Agent 1");

            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //12O2007       2100 P010002   8100AD91C8BD590BE6 AD91C8BD590BE622346742411300000000P100         B0000483081003320131                                09120325                                             Transferring
            InjectRecord("--y140516|17|1|50|2100-|222011756|3008|150|7|2030|AD2DB9A735A50A9B4687|AD2DB9A735A50A9B43AB||4010|");

            // After this y record, agent1's AgentNow is cleared to empty strings in all three
            // slots. Meanwhile the inbox item keeps callerName and callerNumber and changes to
            // Transferring, so the two views are checked separately because they do not change
            // together.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Transferring, agent1.Name, agent1.ID, callerName, callerNumber, queue1.PKey, 1, false, "Agent1", "");

            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //12O3404       2101 P010001   8100AD91C8BD590BE6 AD91C8BD590BE622346742411300000000P100         B0000483081003320131                                09120325                                             
            InjectRecord("--y140516|18|1|49|2101-|222015356|3010|197|10|2031|7|9204|2100|Agent 2100|2101||2030|7|9204|||2101||0|7|9204|||||0|2101|AD2DB9A735A50A9B4687|||7|9204|||2101||0|");
            // The consult leg reaches agent2 as its own inbox item, exactly one. It is tagged with
            // queue1.PKey and the original caller rather than with anything from queue2.
            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent2 Inbox Items");
            // Agent2's AgentNow shows the original caller's name and number, with agent2.ID in the
            // third slot where agent1's view had port1.ID.
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, callerName, callerNumber, agent2.ID, "Agent 1");
            // Agent2's ringing item uses agent2's own name and ID in the first two party slots and
            // the caller in the next two. This is the same layout agent1's item had while it rang.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Ringing, agent2.Name, agent2.ID, callerName, callerNumber, queue1.PKey, 1, false, "Agent2", "");

            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //12O2004       2100 P010002   8100AD91C8BD590BE6 AD91C8BD590BE622346742411300000000P100         B0000483081003320131                                09120325     2101                                    Talking                                                                               
            InjectRecord("--y140516|19|1|49|2100-|222011756|3003|32|1|2030|7|9204|2101|Agent 2101|2101||2031|7|9204|||2101||0|AD2DB9A735A50A9B4687|AD2DB9A735A50A9B43AB||");
            // After this y record for 2100, agent1's view swaps parties. AgentNow shows Agent 2101
            // and agent2.ID with an empty third slot.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, "Agent 2101", agent2.ID, string.Empty, "Agent 1");
            // The inbox item turns consulting, with agent2's name and ID in the first two party
            // slots and agent1's own name and ID where the caller used to be. It still carries
            // queue1.PKey and the numeric argument 1.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.consulting, "Agent 2101", agent2.ID, agent1.Name, agent1.ID, queue1.PKey, 1, false, "Agent1", "");

            //                                      c1c2                                                                      
            //37             2101                 AD91C8BD590BE622346742N                                                     
            InjectRecord("31H1405272101   2101   00");
            // After 31H, agent2 is NonACD with availability Busy. This consult is the only call
            // activity agent2 has, and the statistics later credit it with NonACDCount 1 and
            // InternalNonACDCount 1, each lasting 34 seconds.
            Helper.AssertAgentState(agent2, AgentStates.NonACD, AgentAvailableState.Busy, "Agent 2");
            // Queue2's single member moves from Idle to NonACD. The queue counts a non-ACD call by
            // its member even though the consult's inbox item is tagged queue1.PKey.
            Assert.AreEqual(0, queue2.QueueNow.Idle.Count, "Queue2 Idle");
            Assert.AreEqual(1, queue2.QueueNow.NonACD.Count, "Queue2 LoggedOut");

            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //12TTTTTTTTTT2100020100000000000000AD91C8BD590BE6 0307194036960004020002004P010000010                                                             q{VXA0B2
            InjectRecord("--y140526|20|1|49|2101-|222015356|3005|78|2|2031|7|9204|2100|Agent 2100|2101||2030|7|9204|2101|Agent 2101|2101||0|AD2DB9A735A50A9B4687|||");
            // Both sides of the consult now show each other. Agent2's AgentNow names Agent 2100
            // with agent1.ID and its own ID in the third slot.
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, "Agent 2100", agent1.ID, agent2.ID, "Agent 1");
            // Agent2's inbox item is Talking, with agent1's name and ID in the caller slots, and
            // still tagged queue1.PKey with numeric argument 1.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Talking, agent2.Name, agent2.ID, agent1.Name, agent1.ID, queue1.PKey, 1, false, "Agent2", "");

            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //12TTTTTTTTTT2100020100000000000000AD91C8BD590BE6 0307194036960004020002004P010000010 0010000                                                     o\^XA0B2
            InjectRecord("--y140526|21|1|49|2100-|222011756|3005|73|2|2030|7|9204|2101|Agent 2101|2101||2031|7|9204|2101|Agent 2101|2101||2031|AD2DB9A735A50A9B4687|AD2DB9A735A50A9B43AB||");

            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //40J2101       2101                    28000000000000k2101000000000000000000000000000 X220081031101432000000000000000000000000000000000000000000000000100000000000000 100001000    100000000000000000000000000000000000
            InjectRecord("40J1406012101   2101   000");
            // After 40J, agent2 is back to Available, which is the hang-up in the test's name.
            // From this point agent2 takes no further part in the call.
            Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.Available, "Agent 2");
            // Queue2's member returns from NonACD to Idle, the same counts as at startup.
            Assert.AreEqual(1, queue2.QueueNow.Idle.Count, "Queue2 Idle");
            Assert.AreEqual(0, queue2.QueueNow.NonACD.Count, "Queue2 LoggedOut");

            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //41S2100       2100                    28000000000000k2100000000000000000000000000000 X220081031101432000000000000000000000000000000000000000000000000100000000000000 100001000    100000000000000000000000000000000000
            InjectRecord("41O1406012100   2100   00");
            // After 41O, agent1 is ACD with availability Talking again, leaving the ACDHold state
            // entered during the consult.
            Helper.AssertAgentState(agent1, AgentStates.ACD, AgentAvailableState.Talking, "Agent 1");
            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //12W2101       2100 P010003183112AD9721201C5E9B9092                                           0721144131750060703700840000000000801 AD2DB9A735A50A9B4687 00000539192020192020 AD2DB9A735A50A9B43AB                   170006$ 211001?????0  Agent 210             21a2100         000100?????21F4795101?2315520040?200923
            InjectRecord("--y140600|22|1|49|2101-|222015356|3001|10|6|2031|0|AD2DB9A735A50A9B4687|||");
            // This y record closes agent2's consult leg: the inbox is empty again. Agent2's
            // closing statistics therefore come from the consult alone.
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent2 Inbox Items");
            // AgentNow clears at the same step, so agent2 has neither an inbox entry nor call
            // details, while agent1's later checks show the customer call still in progress.
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 2");

            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //17B2100       2100                    28000000000000k2100000000000000000000000000000 X220081031101432000000000000000000000000000000000000000000000000100000000000000 100001000    100000000000000000000000000000000000
            //11S0612      21000306AA3B823BB0            06AB19A4          3A64B5C99A3D51AC4FEA0000AD91C8BD590BE600?????343                                                                  2500001000?????01  ESD04SPDVM-ET     NOD08CSYRMT                                    J0421000050001?????0000000000000000
            InjectRecord("--y140600|23|1|50|2100-|222011756|3008|161|7|2030|AD2DB9A735A50A9B49DB|AD2DB9A735A50A9B4687|||");
            // Agent1 remains ACD Talking, but this y record leaves AgentNow empty in all three
            // slots. The following y record for 2100 fills them with callerName, callerNumber and
            // port1.ID again.
            Helper.AssertAgentState(agent1, AgentStates.ACD, AgentAvailableState.Talking, "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 1");

            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //12O2007       2100 P010004   2100AD91C8BD590BE6 AD91C8BD590BE622346742A11300000000P100         B0000483081003320131                                18460324                                             
            InjectRecord("--y140600|24|1|49|2100-|222011756|3011|234|2|2030|7|9204|4010|Jordan Whitley|4100||2028|7|9204|||||0|AD2DB9A735A50A9B43AB|AD2DB9A735A50A9B49DB||");
            // Agent1's view returns to the original caller. AgentNow shows callerName,
            // callerNumber and port1.ID.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, callerName, callerNumber, port1.ID, "Agent 1");
            // The inbox item is Talking with the caller details and the numeric argument 1 it had
            // before the consult.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Talking, agent1.Name, agent1.ID, callerName, callerNumber, queue1.PKey, 1, false, "Agent1", "");

            // SMDR record for the internal call between 2100 and 2101, with duration 0000:00:34,
            // that is 34 seconds. The closing statistics expect 34 for agent1's
            // InternalOutDuration and OutDuration, and for agent2's NonACDDuration,
            // InternalNonACDDuration and shift Occupancy.
            InjectSmdrRecord(" 12/05 14:05:27  0000:00:34 2100    0009 2101                      I 2101                                  000                                                                                                 ", "1");
            // After 50L, agent1 is in Worktimer with availability Unavailable. The closing
            // statistics expect one work-timer period of 30 seconds: WTCount 1 and WTDuration 30,
            // and in the queue interval WkTimerByAgentCount 1 and WkTimerByAgentDuration 30.
            InjectRecord("50L1406332100   2100   00");
            Helper.AssertAgentState(agent1, AgentStates.Worktimer, AgentAvailableState.Unavailable, "Agent 1");
            // Queue1's member moves from ACD to Worktimer: ACD drops to 0 and Worktimer rises to
            // 1.
            Assert.AreEqual(0, queue1.QueueNow.ACD.Count, "Queue1 LoggedOut");
            Assert.AreEqual(1, queue1.QueueNow.Worktimer.Count, "Queue1 Worktimer");

            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //12H61720       2100 P010005   2100AD91C8BD590BE6 AD91C8BD590BE622346742101   0000101250090635700700   4100339555                                                             Hold
            InjectRecord("--y140632|25|1|49|2100-|222011756|3001|5|6|2030|1|AD2DB9A735A50A9B43AB|||");
            // With agent1 in work time, AgentNow is cleared again while the inbox item stays in
            // state Worktimer with the caller details.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 1");
            // The SMDR record that follows has duration 0000:01:42, which is 1 × 60 + 42 = 102
            // seconds. That is the ACDDuration, ExternalACDDuration and TotalTalk figure the
            // closing statistics expect for the ACD call.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Worktimer, agent1.Name, agent1.ID, callerName, callerNumber, queue1.PKey, 1, false, "Agent1", "");
            //10T614203P100 2100 T01AA58AD22100600647B022AD91C8BD590BE600Check-in.          2100PFEA0AD2DB9A735A50A9B4321                                    0000000000000000002215P100
            //20      2100 P01AA58AD22100600647B022AD92D2B6B3093FEF2Check-in.                             TFE7201822115P100   010910070800060003030  0001200002006003200030AD2DB9A735A50A9B4321{hhhhhhhhhhhhhhhhhhhhhhhhhhhhh129}
            InjectSmdrRecord(" 12/05 14:04:51  0000:01:42 T1111   0010 P100 110 110                2100                                  000   4010                 4100               A0002224 A A0002221                                   ", "1");

            //5803209Y{v34.4.2.0}049{3019}070143$User Action                                                               
            InjectRecord("--m1407022100   2100   00                                User Action");
            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            //12H2107       2100 P010014       000006000001000000       AD91C8BD590BE622356130          TFACT00111408122P100                                                --09160301060500080008000040000000000000
            //34K2107       2100000000000000000000000000000 X00000000006000001000000000000000000000000000000000000000000000000100000000000000 100001000    100000000000000000000000000000000000
            //10Y{v34.4.2.0}049{3020}030035$User Action  agent08112017                   


            //so much data due to the sleep mode:
            /*
120      2100 P010013     00400010000000000000000003E000000090D40000AD91C78B5E940BA42356120 0035950160457                064300540005004001000050011000000100015026640031570025000AD2DB9A735A50A9B4321{hhhhhhhhhhhhhhhhhhhhh109}
121      2100 P010014     00400010000000000000000003E000000090D40000AD91C78B5E940BA42356130 0050                          TFACTS00111408121P100           0000000000000000000000
*/
            // post login of the agent after the sleep model ( the 2 at the end)
            InjectRecord("59M1407032100   2100   00");
            // After 59M, agent1 is Available again. The inbox item is only emptied by the y record
            // after this, so it outlives the work-timer state change by one record.
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.Available, "Agent 1");
            // Queue1 is back to 1 idle and 0 in work time, matching its startup counts.
            Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "Queue1 Idle");
            Assert.AreEqual(0, queue1.QueueNow.Worktimer.Count, "Queue1 LoggedOut");

            //11C0805      2100000000000000000000000000009A22102070000000000600AD91C8BD590BE600B0000483081003320131160301062800310357107100060703311020000010P100 C0N0000402122290000000005
            InjectRecord("--y140703|26|1|50|2100-|222011756|3018|322|6|0|");
            // Agent1's inbox is empty only after this final y record for 2100. Any leftover item
            // would fail here, since the index-0 checks no longer run.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent1 Inbox Items");

            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            // 12H7172       2101 P010004       000000300000000000       AD91C78B5E940BA45856110012011  TFGLOGIN110823442101                                                --09160301060500080008000040000000000000
            // 34K7172       21010000000000000000000000010 X0912101000040202030202000000000000000000000000000000000000000000000100000000000000 100001000    100000000000000000000000000000000000
            // 64B7172       2101 6pD9A     2800 6pD9A     001001001000000QueryQueue                                                                                                                                 1002          
            // 09Y0907      2101051001?????00?????800TF+PAA4F61DC1ECFB9D862937C35613025                         TMo10000000?????C142105104 XEA05089e93c8fa5bf S?????2101                   g[\XA0B2
            InjectRecord("--h1407172101   2101   0010.33.28.98:55521ServiceLogin    ");
            // Agent2's closing sequence runs in this order: an h ServiceLogin line for 2101, this
            // 64B record, then y records pairing 2101 with 1101. A -- $ line for 2101 and the 65K,
            // 66Q and 67Q records follow.
            InjectRecord("64B1407182101   2101   00");

            // 12/02 15:58:33           0000:00:08 T1111   0009 2101 2100                     I 2100                                  000   2100                 0006               A0002220 A0002221 A0002223      

            //12D7202       2100 P010011       1090950P050000018869024991900420000  AD91C8BD590BE622356620F600119 TFPACKAGED190823252100                                                P"XA0B2
            //34K7202       21000000000000000000000000001919002200020653010170060333080020131960090000000000 0000000000000821F0 0020001000    [[\XA0B2
            InjectRecord("--y140716|27|2|49|2101-|222015356|3019|1300|12|2101|1101|1|");
            //31Q21010000000010000                                                                                          HCCEA0B2
            //12D7212       1101 P010008       1090950P050000018869024991900420001  AD91C8BD590BE622364780650120 TFPACKAGED190833311101                                                PCBXA0B2
            //34K7212       11010000000000000000000000001919002200020653010170060333080020131960090000000000 0000000000000821F0 0020001000    [[\XA0B2
            InjectRecord("--y140716|29|2|49|1101-|222079204|3019|1300|12|2101|1101|1|");
            //12R7212       1101 P010008    E001421A73F696234 AD91C8BD590BE622364780650 TFPACKAGED190833311101 30000000100990006003001P010                                              N+\XA0B2
            //12A7212       1101 P010008          21014409490273051    00Incoming to ID                                          11 P"
            InjectRecord("--y140716|30|1|50|2101-|222015356|3017|278|11|0|");
            //12F7212       1101 P010008900000001AD91C8BD590BE622364780650 TFPACKAGED190833311101 0240000180033                21010000000000000000000000010   1117001000    
            //01hQueue removed previously. Id: 3250&&Queue Name: 2101
            InjectRecord("--y140716|31|1|50|1101-|222079204|3015|270|6|0|");

            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            // 12B7182       2101 P0100120101021Q2102800NODxxPxx6   11D90540010350003350009000700The sys 8DDA66AA1632D3800CBF0012                                                                                           1P
            // 14B7182       2101 P010012A00101800000000000000PDxx3        229552000500 "
            InjectRecord("--$140718       2101   00agent-desk01.lab.example                -111");

            //34K7182       21010000000000000000000000010 X00820101011119000000000000000000000000000000000000000000000000100000000000000 100001000    100000000000000000000000000000000000
            InjectRecord("65K14071811100000000000000000");
            //           1         2         3         4         5         6         7         8         9         10        11        12        13        14        15        16        17        18        19        20        21        22        23        24        25        26        27        28        29        30        31        32        33        34        35        36        37        38        39        40        41
            //0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456
            // 10  TueSep102010 2109 Q   1001081200                  1002        6E381B95E6C802CD                                                                                                                             3P"XA0B2

            InjectRecord("66Q1407191000000010000");
            // 64B9206{SightObject pid 88_Contat SN 3753  querying source tree_Contat Query, SN 3772, OB [] , DN 1003 } debugresult 28016     
            InjectRecord("67Q1407191010000000000");



            // Agent1's closing sequence is tagged 2100 and mirrors agent2's. It starts with an h
            // line, then 69K and 70B, and then four y records follow.
            InjectRecord("--h1407212100   2100   0010.33.28.98:55521ServiceLogin    ");
            //43B1406372109   2109 V3D00000000000000000000000  AD91C8BD590BE6 AD91C8BD590BE62271938561030000000011 27001081200070000108102109051015975820210904191600000000P0000135421002001700000221150559200001911960190510010305109000030000000000000
            InjectRecord("69K14072111000000100000000000");
            // 43F6837 AD91C8BD590BE62322018350                                                           2109051011      6E381B95E6C802CD27021     19187431  027109051020223207557002109051020223343588 1                
            //43B6837       2109 V4E00000000000000000000000  AD91C8BD590BE6 AD91C8BD590BE62322018350110000000011 21001081200040000108102109051006148020210904191600000125600P0000168821002001600000290150630200002028450501000400030405000420000000000000                                                                                                          
            InjectRecord("70B1407212100   2100   00");


            // These four y records use the same 2100 and 1100 pairing as agent1's startup group,
            // in two pairs of 2100-first and 1100-first. They run before the -- $ line for 2100
            // and the final 71Q and 73K records.
            InjectRecord("--y140721|32|2|49|2100-|222011756|3019|1300|12|2100|1100|1|");
            InjectRecord("--y140721|34|2|49|1100-|222082924|3019|1300|12|2100|1100|1|");
            InjectRecord("--y140721|35|1|50|2100-|222011756|3017|278|11|0|");
            InjectRecord("--y140721|36|1|50|1100-|222082924|3015|270|6|0|");
            InjectRecord("--$140721       2100   00agent-desk01.lab.example                -110");
            InjectRecord("71Q1407231000000000000");
            InjectRecord("73K14072511000000000000000000");
            
            // Both agents end LoggedOut in both the state and the availability flag. These checks
            // run before the statistics, so a stream that leaves an agent logged in fails here
            // first.
            Helper.AssertAgentState(agent1, AgentStates.LoggedOut, AgentAvailableState.LoggedOut, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.LoggedOut, AgentAvailableState.LoggedOut, "Agent 2");
            // Each queue's single member has moved to its LoggedOut bucket, the reverse of the
            // startup counts.
            Assert.AreEqual(0, queue1.QueueNow.Idle.Count, "Queue1 Idle");
            Assert.AreEqual(1, queue1.QueueNow.LoggedOut.Count, "Queue1 LoggedOut");
            Assert.AreEqual(0, queue2.QueueNow.Idle.Count, "Queue2 Idle");
            Assert.AreEqual(1, queue2.QueueNow.LoggedOut.Count, "Queue2 LoggedOut");

            // ***************************************************************
            // 
            // ***************************************************************
            // Agent By Device
            // ***************************************************************
            // 

            AgentByDeviceIntervalData actualAgentByDeviceInterval = ((AgentByDeviceDataMgr)agent1.DeviceByDeviceMgr.GetData(queue1)).GetCreateIntervalData(testInterval) as AgentByDeviceIntervalData;
            // The direct cast to AgentByDeviceDataMgr throws InvalidCastException if GetData
            // returns another type, while the as cast on the interval yields null instead. For
            // agent1 in queue1, ACDDuration 102 equals the shift's 59 seconds of ACD talk plus 43
            // seconds of hold. Offered stays 0 even though the queue totals show Offered 1.
            Helper.AssertAgentByDeviceInterval(new AgentByDeviceIntervalData(testInterval, queue1, agent1)
            {
                AcctCodeCount = 0,
                AcctCodeDuration = 0,
                ACDCount = 1,
                ACDDuration = 102,
                ACDTotalTTA = 0,
                ACDMaxTTA = 0,
                CallbackAnswered = 0,
                CallbackHandled = 0,
                CallbackQueuePegged = false,
                CallbackTotalTalkTime = 0,
                DNDCount = 0,
                DNDDuration = 0,
                HoldACDCount = 1,
                HoldACDDuration = 43,
                RequeueCount = 0,
                MKBCount = 0,
                MKBDuration = 0,
                Offered = 0,
                Rejected = 0,
                WTCount = 1,
                WTDuration = 30
            }, actualAgentByDeviceInterval, "Agent 1 Queue 1");

            // Agent2's by-device row for queue1 is read the same way as agent1's, through
            // GetData(queue1) and the same interval key.
            AgentByDeviceIntervalData actualAgentByDeviceInterval2 = ((AgentByDeviceDataMgr)agent2.DeviceByDeviceMgr.GetData(queue1)).GetCreateIntervalData(testInterval) as AgentByDeviceIntervalData;
            // The expected object has no initializer, so every counter must equal what the
            // constructor leaves. The consult carried queue1.PKey on agent2's inbox item, yet
            // nothing from it is expected on this row.
            Helper.AssertAgentByDeviceInterval(new AgentByDeviceIntervalData(testInterval, queue1, agent2), actualAgentByDeviceInterval2, "Agent 2 Queue 1");

            // ***************************************************************
            // 
            // ***************************************************************
            // Agent interval
            // ***************************************************************
            // 

            VoiceAgentInterval actualVoiceAgentInterval = agent1.AgentByPeriod.GetCreateAgentInterval(testInterval);
            // Agent1's interval holds one ACD call, counted as external, lasting 102 seconds with
            // 10 seconds to answer. It also holds one internal outbound call of 34 seconds,
            // matching the consult's SMDR duration. TransOutCount stays 0 even though the inbox
            // item passed through Transferring.
            Helper.AssertVoiceAgentInterval(new AgentInterval(agent1, testInterval)
            {
                ACDCount = 1,
                ACDCountWithAccountCode = 0,
                ACDDuration = 102,
                ACDTimeToAns = 10,
                AbandonCount = 0,
                ConfCount = 0,
                ExternalACDCount = 1,
                ExternalACDDuration = 102,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutCount = 0,
                ExternalOutDuration = 0,
                InboundAccountCodesCount = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                InternalNonACDCount = 0,
                InternalNonACDDuration = 0,
                InternalOutCount = 1,
                InternalOutDuration = 34,
                NonACDCount = 0,
                NonACDDuration = 0,
                OutCount = 1,
                OutDuration = 34,
                OutboundAccountCodesCount = 0,
                RequeueCount = 0,
                ShortOutCount = 0,
                TotalTTAbd = 0,
                TransInCount = 0,
                TransOutCount = 0,
            }, actualVoiceAgentInterval, "Agent 1");

            // Agent2's interval is read for the same testInterval as agent1's.
            VoiceAgentInterval actualVoiceAgentInterval2 = agent2.AgentByPeriod.GetCreateAgentInterval(testInterval);
            // This shows the consult from agent2's side: the 34 seconds agent1 records as
            // InternalOut appear here as one internal non-ACD call. Every ACD and outbound field
            // is zero.
            Helper.AssertVoiceAgentInterval(new AgentInterval(agent2, testInterval)
            {
                ACDCount = 0,
                ACDCountWithAccountCode = 0,
                ACDDuration = 0,
                ACDTimeToAns = 0,
                AbandonCount = 0,
                ConfCount = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutCount = 0,
                ExternalOutDuration = 0,
                InboundAccountCodesCount = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                InternalNonACDCount = 1,
                InternalNonACDDuration = 34,
                InternalOutCount = 0,
                InternalOutDuration = 0,
                NonACDCount = 1,
                NonACDDuration = 34,
                OutCount = 0,
                OutDuration = 0,
                OutboundAccountCodesCount = 0,
                RequeueCount = 0,
                ShortOutCount = 0,
                TotalTTAbd = 0,
                TransInCount = 0,
                TransOutCount = 0,
            }, actualVoiceAgentInterval2, "Agent 2");

            // ***************************************************************
            // 
            // ***************************************************************
            // Shift Stats
            // ***************************************************************
            // 
            Helper.AssertAgentShiftDayTotals(
                new TestAgentShiftDayTotals()
            {
                ACDCount = 1,
                ACDDuration = 59,
                AvgACDDuration = 59,
                DNDCount = 0,
                DNDDuration = 0,
                ExternalACDCount = 1,
                ExternalACDDuration = 102,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutboundCount = 0,
                ExternalOutboundDuration = 0,
                HoldACDCount = 1,
                HoldACDDuration = 43,
                HoldNonACDCount = 0,
                HoldNonACDDuration = 0,
                HoldOutCount = 0,
                HoldOutDuration = 0,
                LastCreditedDuration = 0,
                LoggedInNotPresentDuration = 0,
                MKBCount = 0,
                MKBDuration = 0,
                NonACDCount = 0,
                NonACDDuration = 0,
                Occupancy = 132,
                OutCount = 0,
                OutDuration = 0,
                RequeueCount = 0,
                RingingACDCount = 0,
                RingingACDDuration = 0,
                ShiftDuration = 188,
                ShortACDCount = 0,
                WTCount = 1,
                WTDuration = 30,
            },
                agent1.ShiftStats.ShiftDayTotals, "Agent 1");

            // Shift totals split agent1's call differently from the interval data. ACDDuration 59
            // plus HoldACDDuration 43 gives the 102 of ExternalACDDuration, and Occupancy 132
            // equals 59 + 43 + 30 of work time. Agent1's shift OutCount is 0 although its interval
            // counts one outbound call. For agent2, Occupancy 34 is its NonACDDuration alone, and
            // ShiftDuration 181 is 7 seconds less than agent1's 188.
            Helper.AssertAgentShiftDayTotals(
                new TestAgentShiftDayTotals()
                {
                    ACDCount = 0,
                    ACDDuration = 0,
                    AvgACDDuration = 0,
                    DNDCount = 0,
                    DNDDuration = 0,
                    ExternalACDCount = 0,
                    ExternalACDDuration = 0,
                    ExternalNonACDCount = 0,
                    ExternalNonACDDuration = 0,
                    ExternalOutboundCount = 0,
                    ExternalOutboundDuration = 0,
                    HoldACDCount = 0,
                    HoldACDDuration = 0,
                    HoldNonACDCount = 0,
                    HoldNonACDDuration = 0,
                    HoldOutCount = 0,
                    HoldOutDuration = 0,
                    LastCreditedDuration = 0,
                    LoggedInNotPresentDuration = 0,
                    MKBCount = 0,
                    MKBDuration = 0,
                    NonACDCount = 1,
                    NonACDDuration = 34,
                    Occupancy = 34,
                    OutCount = 0,
                    OutDuration = 0,
                    RequeueCount = 0,
                    RingingACDCount = 0,
                    RingingACDDuration = 0,
                    ShiftDuration = 181,
                    ShortACDCount = 0,
                    WTCount = 0,
                    WTDuration = 0,
                },
                    agent2.ShiftStats.ShiftDayTotals, "Agent 2");

            // ***************************************************************
            // 
            // ***************************************************************
            // AgentByQueue
            // ***************************************************************
            // 
            AgentByQueueData actualAgentByQueueData = queue1.DeviceByDeviceManager.GetData(agent1) as AgentByQueueData;
            // Queue1's row for agent1 repeats the interval figures: one ACD call of 102 seconds
            // with 10 seconds to answer. Only these four fields are set on the expected object;
            // the rest keep what the constructor gives them.
            Helper.AssertAgentByQueue(new AgentByQueueData(agent1, queue1)
            {
                ACDCount = 1,
                ACDDuration = 102,
                ACDTimeToAns = 10,
                RequeueCount = 0,
            }, actualAgentByQueueData, "Queue 1 Agent 1");

            // This passes whether GetData returns null or an object of another type, because as
            // turns a type mismatch into null. Agent2's consult, though tagged with queue1.PKey,
            // must leave no AgentByQueueData row for agent2 in queue1.
            Assert.IsNull(queue1.DeviceByDeviceManager.GetData(agent2) as AgentByQueueData);


            // ***************************************************************
            //
            // ***************************************************************
            // Queue Totals
            // ***************************************************************
            // 
            Helper.AssertQueueTotals(new TestQueueTotalsData()
            {
                ASA_15Min = 10,
                ASA_60Min = 10,
                Abandoned_15Min = 0,
                Abandoned_60Min = 0,
                AbandonPercent = 0,
                AbandonedCount = 0,
                AbandonedPerc_15Min = 0,
                AbandonedPerc_60Min = 0,
                Ans1Count = 1,
                Ans1Percent = 100,
                Ans2Count = 0,
                Ans2Percent = 0,
                Ans3Count = 0,
                Ans3Percent = 0,
                Ans4Count = 0,
                Ans4Percent = 0,
                AnswerPercent = 100,
                AnswerPercent_15Min = 100,
                AnswerPercent_60Min = 100,
                Answered = 1,
                Answered_15Min = 1,
                Answered_60Min = 1,
                AverageAbandon = 0,
                AverageSpeedOfAnswer = 10,
                AvgAbn_15Min = 0,
                AvgAbn_60Min = 0,
                AvgIntf_15Min = 0,
                AvgIntf_60Min = 0,
                AvgTalkTime = 102,
                AvgTalk_15Min = 102,
                AvgTalk_60Min = 102,
                CurrentUnavailable = 0,
                DialOutOfQueue = 0,
                ExternalACDCount = 1,
                ExternalACDDuration = 102,
                InterflowAndAcdCount = 0,
                InterflowCount = 0,
                Interflowed_15Min = 0,
                Interflowed_60Min = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                Last15MinutesExternalACDCount = 1,
                Last15MinutesExternalACDDuration = 102,
                Last15MinutesInternalACDCount = 0,
                Last15MinutesInternalACDDuration = 0,
                Last15MinutesServiceCount = 0,
                LastHourExternalACDCount = 1,
                LastHourExternalACDDuration = 102,
                LastHourInternalACDCount = 0,
                LastHourInternalACDDuration = 0,
                LastHourServiceCount = 0,
                Offered = 1,
                Offered_15Min = 1,
                Offered_60Min = 1,
                ReQueued_15Min = 0,
                ReQueued_60Min = 0,
                RequeueCount = 0,
                ServiceCount = 0,
                ServicePercent = 0,
                ServicePercent_15Min = 0,
                ServicePercent_60Min = 0,
                ShortAbandonedCount = 0,
                ShortTalkCount = 0,
                TTAns_15Min = 10,
                TTAns_60Min = 10,
                TotalMkb = 0,
                TotalOccupancy = 166,
                TotalTTAbd = 0,
                TotalTTAns = 10,
                TotalTalk = 102,
                TotalUnavailable = 0,
                TotalWorktimer = 30,
                Unavailable_15Min = 0,
                Unavailable_60Min = 0,
            }, queue1.QueueTotals, "Queue 1");


            // ***************************************************************
            // 
            // ***************************************************************
            // Queue  Interval
            // ***************************************************************
            // 
            QueueByPeriodData actualQueueInterval = queue1.IntervalData.GetCreateQueueInterval(testInterval);
            // The queue totals above and this interval agree on the call. Both show Offered 1,
            // Answered or ACDCount 1 and Ans1Count or AnsBy1Count 1, which makes Ans1Percent and
            // AnswerPercent 100. TotalTTAns 10 gives an average speed of answer of 10 / 1 = 10,
            // and TotalTalk 102 gives AvgTalkTime 102 / 1. Occupancy 166 equals agent1's shift
            // occupancy 132 plus 34. AnsACDByAgentDuration 59 and HoldACDByAgentDuration 43 repeat
            // the shift split of the 102 seconds.
            Helper.AssertVoiceQueueByPeriodData(new TestQueueByPeriodData()
            {
                ACDCount = 1,
                AbandonCount = 0,
                AnsACDByAgentCount = 1,
                AnsACDByAgentDuration = 59,
                AnsBy1Count = 1,
                AnsBy2Count = 0,
                AnsBy3Count = 0,
                AnsBy4Count = 0,
                AnsweredByNotAnAgentInDB = 0,
                CallbackAbandoned = 0,
                CallbackAnswered = 0,
                CallbackHandled = 0,
                CallbackMaxRetriesExceeded = 0,
                CallbackNew = 0,
                CallbackOffered = 0,
                CallbackRejected = 0,
                CallbackRequeued = 0,
                CallbackShortAbandon = 0,
                CallbackTotalTalkTime = 0,
                DNDCount = 0,
                DNDDuration = 0,
                ExternalACDCount = 1,
                ExternalACDDuration = 102,
                HoldACDByAgentCount = 1,
                HoldACDByAgentDuration = 43,
                InterflowCount = 0,
                InterflowDuration = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                LastAgentsAvailable = 0,
                LastCallsWaiting = 0,
                LastLongestWaiting = 0,
                MKBCount = 0,
                MKBDuration = 0,
                MaxAgents = 1,
                MaxCW = 0,
                MaxLW = 0,
                MinAgents = 0,
                NumberOfExtensionAnsweredDIDCalls = 0,
                NumberOfExtensionExternalOutboundCalls = 0,
                Offered = 1,
                Occupancy = 166,
                RequeueCount = 0,
                ServiceCount = 0,
                ShortAbandonCount = 0,
                ShortTalkCount = 0,
                TotalDurationSecsExtensionAnsweredDIDCalls = 0,
                TotalDurationSecsExtensionExternalOutboundCalls = 0,
                TotalTTAbd = 0,
                TotalTTAns = 10,
                TotalTTInt = 0,
                TotalTalk = 102,
                TransferredToAgentACDCount = 0,
                TransferredToAgentACDCountViaACDRT = 0,
                TransferredToAgentACDDuration = 0,
                TransferredToAgentHoldACDByAgentCount = 0,
                TransferredToAgentHoldACDByAgentDuration = 0,
                TransferredToNotAgentCount = 0,
                UnavailableCount = 0,
                WkTimerByAgentCount = 1,
                WkTimerByAgentDuration = 30,
            }, actualQueueInterval, "Queue 1");

            // ***************************************************************
            // 
            // ***************************************************************
            // Trunk  Interval
            // ***************************************************************
            // 
            VoiceTrunkByPeriodData actualTrunkInterval = trunk1.IntervalData.GetCreateTrunkInterval(testInterval);
            // Trunk1's interval holds the ACD call: 1 call, 102 seconds, 10 seconds to answer. It
            // also holds one non-ACD call of 6 seconds, matching the 0000:00:06 duration on the
            // first SMDR record, the leg from 4010 to 4100. No outbound or abandoned calls are
            // expected.
            Helper.AssertTrunkInterval(new VoiceTrunkByPeriodData(trunk1, testInterval)
            {
                AbandonCount = 0,
                ACDCount = 1,
                ACDDuration = 102,
                ACDTimeToAns = 10,
                BusyPeak1 = 112,
                NonACDCount = 1,
                NonACDDuration = 6,
                NonACDTimeToAns = 0,
                OutCount = 0,
                OutDuration = 0,
                TimeToAbd = 0,
            }, actualTrunkInterval, "Trunk 1");

            // ***************************************************************
            // 
            // ***************************************************************
            // DNIS  By Queue
            // ***************************************************************
            // 
            QueueByDNISData actualDNISByQueue = dnis1.DeviceByDevice.GetCreateData(queue1) as QueueByDNISData;
            // Dnis1's row for queue1 counts one offered and answered ACD call with 102 seconds of
            // talk. TotalTTAns and ACDMaxTimeToAns are both 10 because there is a single call.
            Helper.AssertDnisByQueue(new TestQueueByDNISData()
            {
                AbandonCount = 0,
                ACDCount = 1,
                ACDDuration = 102,
                ACDMaxTimeToAns = 10,
                InterflowCount = 0,
                MaxTimeToAbnd = 0,
                MaxTimeToInterflow = 0,
                Offered = 1,
                RequeueCount = 0,
                ServiceCount = 0,
                ShortAbandonCount = 0,
                TotalTTAbd = 0,
                TotalTTAns = 10,
                TotalTTInt = 0,
                UnavailableCount = 0,
            }, actualDNISByQueue, "DNIS 1 Queue 1");

            // ***************************************************************
            // 
            // ***************************************************************
            // DNIS interval
            // ***************************************************************
            // 
            DNISIntervalData actualDnisInterval = dnis1.IntervalData.GetCreateDNISInterval(testInterval);
            // The DNIS interval adds the IVR side: one IVR offer and 6 seconds of IVR talk, the
            // same 6 seconds as the trunk's non-ACD call. ServiceCount is 1 here, while the queue
            // totals and queue interval both expect ServiceCount 0.
            Helper.AssertDnisInterval(new TestDNISIntervalData()
            {
                AbandonCount = 0,
                ACDCount = 1,
                AnsBy1Count = 1,
                AnsBy2Count = 0,
                AnsBy3Count = 0,
                AnsBy4Count = 0,
                InterflowCount = 0,
                IVROffered = 1,
                IVRTerminated = 0,
                IVRTalk = 6,
                MaxAgents = 0,
                MaxCW = 0,
                MaxLW = 0,
                MinAgents = 0,
                MKBCount = 0,
                MKBDuration = 0,
                NonACDCount = 0,
                NonACDTalk = 0,
                NonACDTTAns = 0,
                Occupancy = 0,
                Offered = 1,
                RequeueCount = 0,
                ServiceCount = 1,
                ShortACDCount = 0,
                ShortAbandonCount = 0,
                ShortTalkCount = 0,
                TerminatingAutoAtt = 0,
                TerminatingVoiceMail = 0,
                TerminatingAgent = 0,
                TerminatingExtension = 0,
                TotalTalk = 102,
                TotalTTAbd = 0,
                TotalTTAns = 10,
                TotalTTInt = 0,
                UnavailableCount = 0,
            }, actualDnisInterval, "DNIS 1");

        }
    }
}
