using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    /// <summary>
    /// Each test replays records through InjectRecord on the ringGroup, extns, overflowPoint,
    /// ringGroup2 and mOtherExtn provided by RingGroupBase. Later asserts depend on the state built
    /// up by earlier records, so records must stay in the order shown.
    /// </summary>
    [TestFixture]
    class RingGroupTotalsTest : RingGroupBase
    {
        #region Enclosing RG as flow source RG
        /// <summary>
        /// The ring group's call is interflowed to the overflow extension. The ring group should
        /// end with one interflow and no answered call, talk or time to answer.
        /// </summary>
        [Test]
        public void RingGroupInterflowToExtension()
        {
            // This configure record comes before the agent records so that they are processed
            // under it.
            InjectRecord("64R12300020140808");//Configure: Agent

            // Puts every member extension into the same starting state before the call arrives.
            // m_NextSequenceNumber is incremented per record so each injected record carries its
            // own sequence value.
            foreach (VoiceExtn ext in ringGroup.Extensions.Values)
            {
                // Argument {1} is the sequence value and {0} is the extension ID, so the same
                // record layout is reused for every member.
                string record = string.Format("--y123116|{1}|1|50|{0}-|216862348|3015|270|6|0|", ext.ID, m_NextSequenceNumber++);
                // The record must be injected inside the loop. Each extension needs its own record
                // for the ACD and available counts to reach NUM_EXTENSION.
                InjectRecord(record);
            }

            //Call                                                                                                                                                                                                                                                                                         loss reason
            // in calling device   in called device calling       called                                                                            alerting  trunk call          small           trunk                                          object  barred account  caller call    connect final         hold          hold          loss      ring
            //flag  calling dev        calling party     called number    alt cust  caller  time  connectTrunk         callingNumber  port  number  classOfRest logicaRest userNum  extNum  position class             feature  port   auth code  moved   ID       ID      direction time  device     device     side reason  status device rep    number    partyID
            InjectRecord("--y123116|21|1|49|1001-|339353764|3010|197|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");
            // One call record is sent per member extension, 1001 through 1010. Every member must
            // see the call for ACD.Count to equal NUM_EXTENSION below.
            InjectRecord("--y123116|22|1|49|1002-|339398884|3010|197|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");
            InjectRecord("--y123116|22|1|49|1003-|339398884|3010|197|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");
            InjectRecord("--y123116|22|1|49|1004-|339398884|3010|197|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");
            InjectRecord("--y123116|22|1|49|1005-|339398884|3010|197|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");
            InjectRecord("--y123116|22|1|49|1006-|339398884|3010|197|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");
            InjectRecord("--y123116|22|1|49|1007-|339398884|3010|197|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");
            InjectRecord("--y123116|22|1|49|1008-|339398884|3010|197|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");
            InjectRecord("--y123116|22|1|49|1009-|339398884|3010|197|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");
            InjectRecord("--y123116|22|1|49|1010-|339398884|3010|197|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");

            // Only the first two extensions are checked here. The queue counts below cover the
            // rest.
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.UserFeature));
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.UserFeature));
            // Every member is counted under ACD while the call is offered, and none under Idle.
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == NUM_EXTENSION);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == NUM_EXTENSION);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 0);


            // Queued records for the same call, one per member extension. These follow the call
            // records, so each member already has the call when it is queued to it.
            InjectRecord("--y123116|23|1|49|1000-|331146604|3032|541|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1001|Alex Tester|||0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123116|24|1|49|1000-|331146604|3032|541|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1002|Alex2 Tester|||0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123116|24|1|49|1000-|331146604|3032|541|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1003|Alex2 Tester|||0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123116|24|1|49|1000-|331146604|3032|541|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1004|Alex2 Tester|||0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123116|24|1|49|1000-|331146604|3032|541|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1005|Alex2 Tester|||0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123116|24|1|49|1000-|331146604|3032|541|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1006|Alex2 Tester|||0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123116|24|1|49|1000-|331146604|3032|541|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1007|Alex2 Tester|||0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123116|24|1|49|1000-|331146604|3032|541|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1008|Alex2 Tester|||0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123116|24|1|49|1000-|331146604|3032|541|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1009|Alex2 Tester|||0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123116|24|1|49|1000-|331146604|3032|541|10|388|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1010|Alex2 Tester|||0|DD383541FC9F01A70E42|||");
            // Call record on the overflow extension 7000. It precedes the records that release the
            // members from the queue.
            InjectRecord("--y123136|25|1|49|7000-|339838180|3010|189|10|389|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|1000||1000||0|7|9204|||||0|1000|DD383541FC9F01A70E42|||7|9204|1000||1000||0|");
            // Record from 1000 naming 7000. It comes after the overflow extension's call record
            // and before the members are released.
            InjectRecord("--y123137|26|1|49|1000-|331146604|3032|553|6|388|10|9203|1997302|7.RGE|||387|54|7.RGE|3|7|9204|7000||||0|DD383541FC9F01A70E42|||");
            // Release records for each member. After them every member is expected in Logoff.
            InjectRecord("--y123137|27|1|49|1001-|339353764|3001|5|6|388|0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123137|28|1|49|1002-|339398884|3001|5|6|388|0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123137|28|1|49|1003-|339398884|3001|5|6|388|0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123137|28|1|49|1004-|339398884|3001|5|6|388|0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123137|28|1|49|1005-|339398884|3001|5|6|388|0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123137|28|1|49|1006-|339398884|3001|5|6|388|0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123137|28|1|49|1007-|339398884|3001|5|6|388|0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123137|28|1|49|1008-|339398884|3001|5|6|388|0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123137|28|1|49|1009-|339398884|3001|5|6|388|0|DD383541FC9F01A70E42|||");
            InjectRecord("--y123137|28|1|49|1010-|339398884|3001|5|6|388|0|DD383541FC9F01A70E42|||");

            // The loop advances i both in the header and in the index, so it steps through every
            // other extension.
            for (int i = 0; i < 10; i++)
            {
                Assert.IsTrue(extns[i++].GetOverridingState().Equals(AgentStates.Logoff));
            }

            // The agent moves to an overflow extension, the agent is not logged in there so it will go to 
            // Logoff. 
            InjectRecord("--y123138|29|1|49|7000-|339838180|3005|78|2|389|10|9203|1997302|7.RGE|1000||387|54|7.RGE|3|7|9204|7000|Alex Overflow|1000||0|DD383541FC9F01A70E42|||");

            // The overflow extension carries the interflowed call as a non-ACD call. The ring
            // group's own ACD total therefore stays zero.
            Assert.IsTrue(overflowPoint.GetOverridingState().Equals(AgentStates.NonACDCall));
            // Release of the overflow extension's call, sent before the final configure record.
            InjectRecord("--y123209|30|1|49|7000-|339838180|3001|5|6|389|0|DD383541FC9F01A70E42|||");

            // Closing configure record. Queue and agent state is checked only after it has been
            // processed.
            InjectRecord("64R12322020140808");
 
            // One relase record does put all agents back in an idle state.
            Assert.IsTrue(overflowPoint.GetOverridingState().Equals(AgentStates.Logoff));
            // With the call gone from every member, ACD drops to zero and all NUM_EXTENSION
            // members are idle, available and present.
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == NUM_EXTENSION);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == NUM_EXTENSION);
            Assert.IsTrue(ringGroup.QueueNow.DevicesPresent.Count == NUM_EXTENSION);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);

            // ACD comp totals pump
            for (int i = 0; i < NUM_EXTENSION; i++)
            {
                // Every member ends logged off with no ACD, hold or non-ACD calls. The call was
                // never answered inside the ring group.
                Assert.IsTrue(extns[i].GetOverridingState().Equals(AgentStates.Logoff));
                Assert.AreEqual(extns[i].ExtensionNow.ACDCount, 0);
                Assert.AreEqual(extns[i].ExtensionNow.ACDHoldCount, 0);
                Assert.AreEqual(extns[i].ExtensionNow.NonACDCount, 0);
            }

            // Ring group totals pump
            Assert.AreEqual(ringGroup.QueueTotals.Answered, 0);
            // The ring group answered nothing. External ACD count, answer percent and abandon
            // percent are all zero.
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
            // The single transfer to the overflow extension is the only thing this ring group
            // records, counted as one interflow.
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 1);
            // There is no talk, ACD duration or time to answer because no member took the call.
            Assert.AreEqual(ringGroup.QueueTotals.TotalTalk, 0);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDDuration, 0);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 0);
        }
        #endregion

        #region Enclosing RG as flow destination RG
        /// <summary>
        /// The call overflows from ringGroup to ringGroup2. Its statistics land on ringGroup2,
        /// while ringGroup's members end idle with no calls.
        /// </summary>
        [Test]
        public void RingGroupInterflowToRingGroup()
        {
            // Points ringGroup's overflow at the second ring group instead of at an extension.
            // Without this line the overflow would not reach ringGroup2 and its totals would stay
            // zero.
            ringGroup.OverflowPointID = REP_RING_GROUP2;

            // Here the agent records come before the configure record, the reverse of the first
            // test.
            foreach (VoiceExtn ext in ringGroup.Extensions.Values)
            {
                // Argument {1} is the sequence value and {0} is the extension ID.
                string record = string.Format("--y115256|{1}|1|50|{0}-|216862348|3015|270|6|0|", ext.ID, m_NextSequenceNumber++);
                // One record per member extension, each with its own sequence value.
                InjectRecord(record);
            }

            // Configure record placed after the agent records and before the call.
            InjectRecord("92R11500020140811");//Configure: Agent

            //Call                                                                                                                                                                                                                                                                                         loss reason
            // in calling device   in called device calling       called                                                                            alerting  trunk call          small           trunk                                          object  barred account  caller call    connect final         hold          hold          loss      ring
            //flag  calling dev        calling party     called number    alt cust  caller  time  connectTrunk         callingNumber  port  number  classOfRest logicaRest userNum  extNum  position class             feature  port   auth code  moved   ID       ID      direction time  device     device     side reason  status device rep    number    partyID
            InjectRecord("--y115256|48|1|49|1001-|339398884|3010|197|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1000||1000||0|");
            // One call record per member. All of them share the call ID used by every later record
            // in this test.
            InjectRecord("--y115256|48|1|49|1002-|339398884|3010|197|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1000||1000||0|");
            InjectRecord("--y115256|48|1|49|1003-|339398884|3010|197|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1000||1000||0|");
            InjectRecord("--y115256|48|1|49|1004-|339398884|3010|197|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1000||1000||0|");
            InjectRecord("--y115256|48|1|49|1005-|339398884|3010|197|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1000||1000||0|");
            InjectRecord("--y115256|48|1|49|1006-|339398884|3010|197|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1000||1000||0|");
            InjectRecord("--y115256|48|1|49|1007-|339398884|3010|197|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1000||1000||0|");
            InjectRecord("--y115256|48|1|49|1008-|339398884|3010|197|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1000||1000||0|");
            InjectRecord("--y115256|48|1|49|1009-|339398884|3010|197|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1000||1000||0|");
            InjectRecord("--y115256|48|1|49|1010-|339398884|3010|197|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1000||1000||0|");

            // The loop advances i twice per pass, so only every other extension is checked.
            for (int i = 0; i < NUM_EXTENSION; i++ )
            {
                // Every member shows UserFeature while the call is offered.
                Assert.IsTrue(extns[i++].GetOverridingState().Equals(AgentStates.UserFeature));
            }
            //Queued                                                                             calling      called
            //in calling device   in called device calling       called number    alt cust  caller  time      calling number port  port ACD number DNIS  MWI   buffer
            //flag  calling dev        calling party     called number    alt cust  caller  time  connectTrunk          callingNumber  port  number  classOfRest logicaRest userNum  extNum  position class             feature  port   auth code  moved   ID       ID      direction time  device     device     side reason  status device rep    number    partyID
            InjectRecord("--y115256|49|1|49|1000-|331146604|3032|541|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1001|Alex2 Tester|||0|DD383541FC9F01F57496|||");
            // Queued records, one per member. They precede the records naming 1100 and 7000.
            InjectRecord("--y115256|49|1|49|1000-|331146604|3032|541|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1002|Alex2 Tester|||0|DD383541FC9F01F57496|||");
            InjectRecord("--y115256|49|1|49|1000-|331146604|3032|541|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1003|Alex2 Tester|||0|DD383541FC9F01F57496|||");
            InjectRecord("--y115256|49|1|49|1000-|331146604|3032|541|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1004|Alex2 Tester|||0|DD383541FC9F01F57496|||");
            InjectRecord("--y115256|49|1|49|1000-|331146604|3032|541|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1005|Alex2 Tester|||0|DD383541FC9F01F57496|||");
            InjectRecord("--y115256|49|1|49|1000-|331146604|3032|541|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1006|Alex2 Tester|||0|DD383541FC9F01F57496|||");
            InjectRecord("--y115256|49|1|49|1000-|331146604|3032|541|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1007|Alex2 Tester|||0|DD383541FC9F01F57496|||");
            InjectRecord("--y115256|49|1|49|1000-|331146604|3032|541|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1008|Alex2 Tester|||0|DD383541FC9F01F57496|||");
            InjectRecord("--y115256|49|1|49|1000-|331146604|3032|541|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1009|Alex2 Tester|||0|DD383541FC9F01F57496|||");
            InjectRecord("--y115256|49|1|49|1000-|331146604|3032|541|10|407|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1010|Alex2 Tester|||0|DD383541FC9F01F57496|||");
            // Call record on overflow extension 7000 with 1100 in place of 1000 in its trailing
            // fields. This ties the call to the second ring group.
            InjectRecord("--y115317|50|1|49|7000-|339167996|3010|189|10|408|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|1000||1000||0|7|9204|||||0|1000|DD383541FC9F01F57496|||7|9204|1100||1000||0|");
            // Queued record on 1100 naming 7000, recorded before any member is released.
            InjectRecord("--y115317|51|1|49|1100-|338898068|3032|541|10|408|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|7000|pat sample|||0|DD383541FC9F01F57496|||");
            // Record from 1000 naming 1100, sent before the members' release records.
            InjectRecord("--y115317|52|1|49|1000-|331146604|3032|553|6|407|10|9203|1997302|7.RGE|||406|61|7.RGE|3|7|9204|1100||||0|DD383541FC9F01F57496|||");
            // Release records for each member of the first ring group.
            InjectRecord("--y115317|53|1|49|1001-|339398884|3001|5|6|407|0|DD383541FC9F01F57496|||");
            InjectRecord("--y115317|53|1|49|1002-|339398884|3001|5|6|407|0|DD383541FC9F01F57496|||");
            InjectRecord("--y115317|53|1|49|1003-|339398884|3001|5|6|407|0|DD383541FC9F01F57496|||");
            InjectRecord("--y115317|53|1|49|1004-|339398884|3001|5|6|407|0|DD383541FC9F01F57496|||");
            InjectRecord("--y115317|53|1|49|1005-|339398884|3001|5|6|407|0|DD383541FC9F01F57496|||");
            InjectRecord("--y115317|53|1|49|1006-|339398884|3001|5|6|407|0|DD383541FC9F01F57496|||");
            InjectRecord("--y115317|53|1|49|1007-|339398884|3001|5|6|407|0|DD383541FC9F01F57496|||");
            InjectRecord("--y115317|53|1|49|1008-|339398884|3001|5|6|407|0|DD383541FC9F01F57496|||");
            InjectRecord("--y115317|53|1|49|1009-|339398884|3001|5|6|407|0|DD383541FC9F01F57496|||");
            InjectRecord("--y115317|53|1|49|1010-|339398884|3001|5|6|407|0|DD383541FC9F01F57496|||");

            // The loop advances i twice per pass, so only every other extension is checked.
            for (int i = 0; i < NUM_EXTENSION; i++)
            {
                // Every checked member is logged off once released, before the overflow happens.
                Assert.IsTrue(extns[i++].GetOverridingState().Equals(AgentStates.Logoff));
            }


            //No Agents Available Record
            //Summary Failure Code: Trunk Status    Number Of Callers Queued
            InjectRecord("--y115321|54|1|49|1100-|338898068|3032|545|6|408|10|9203|1997302|7.RGE|||406|61|7.RGE|3|7|9204|7000|pat sample|||408|DD383541FC9F01F57496|||");


            //Overflow Attempt Record
            //in calling device   in called device calling       called                                                            wait                          overflow overflow overflow
            //flag  calling dev        calling party     called number    alt cust  caller  time  connectTrunk            callingNumber  port  number  disposition call type        status Group Flow     number    Allocation    RefusedDestination Status args
            InjectRecord("--y115321|55|1|49|7000-|339167996|3005|78|2|408|10|9203|1997302|7.RGE|1000||406|61|7.RGE|3|7|9204|7000|pat sample|1000||0|DD383541FC9F01F57496|||");

            // While the call waits in the second ring group, the overflow extension is Holding.
            // ringGroup2 counts exactly one ACD call.
            Assert.IsTrue(overflowPoint.GetOverridingState().Equals(AgentStates.Holding));
            Assert.IsTrue(ringGroup2.QueueNow.ACD.Count == 1);

            // Release of the overflow extension's call. The assertions that follow see its
            // completed totals.
            InjectRecord("--y115326|56|1|49|7000-|339167996|3001|10|6|408|0|DD383541FC9F01F57496|||");

            // Configure record sent after the release so that final state and totals are settled
            // before they are checked.
            InjectRecord("92R11533220140811");//Configure: Agent

            // The first ring group ends with no ACD calls and every member idle, available and
            // present.
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == NUM_EXTENSION);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == NUM_EXTENSION);
            Assert.IsTrue(ringGroup.QueueNow.DevicesPresent.Count == NUM_EXTENSION);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);
            // Agent States and Hold Countersck
            for (int i = 0; i < NUM_EXTENSION; i++)
            {
                // Members of the first ring group took no part in the overflowed call. Every
                // counter stays zero.
                Assert.IsTrue(extns[i].GetOverridingState().Equals(AgentStates.Logoff));
                Assert.AreEqual(extns[i].ExtensionNow.ACDCount, 0);
                Assert.AreEqual(extns[i].ExtensionNow.ACDHoldCount, 0);
                Assert.AreEqual(extns[i].ExtensionNow.NonACDCount, 0);
            }
            // ringGroup2 ends with no ACD calls. Its two members are idle and available.
            Assert.IsTrue(ringGroup2.QueueNow.ACD.Count == 0);
            // ringGroup2 has two members, unlike NUM_EXTENSION for ringGroup.
            Assert.IsTrue(ringGroup2.QueueNow.Idle.Count == 2);
            Assert.AreEqual(2, ringGroup2.QueueNow.DevicesAvailable.Count);
            Assert.IsTrue(ringGroup2.QueueNow.DND.Count == 0);

            //The ringgroup overflows when there are no available agents.  The overflow point ends
            //logged off with the overflowed call counted as ACD.
            Assert.IsTrue(overflowPoint.GetOverridingState().Equals(AgentStates.Logoff));
            // The overflowed call counts once as ACD on the overflow extension, not as a non-ACD
            // call.
            Assert.AreEqual(overflowPoint.ExtensionNow.ACDCount, 1);
            Assert.AreEqual(overflowPoint.ExtensionNow.ACDHoldCount, 0);
            Assert.AreEqual(overflowPoint.ExtensionNow.NonACDCount, 0);

            // Ring group totals pump for queue 2
            Assert.AreEqual(ringGroup2.QueueTotals.Answered, 1);
            // ringGroup2 answered the one call it received. Answered 1 of 1 offered gives
            // AnswerPercent 100.
            Assert.AreEqual(ringGroup2.QueueTotals.ExternalACDCount, 1);
            Assert.AreEqual(ringGroup2.QueueTotals.AnswerPercent, 100);
            Assert.AreEqual(ringGroup2.QueueTotals.AbandonPercent, 0);
            // Interflow is counted on the source ring group, so the destination records none.
            Assert.AreEqual(ringGroup2.QueueTotals.InterflowCount, 0);
            // Talk time and external ACD duration agree: both are 5 for the single call.
            Assert.AreEqual(ringGroup2.QueueTotals.TotalTalk, 5);
            Assert.AreEqual(ringGroup2.QueueTotals.ExternalACDDuration, 5);

        }
        #endregion

        
        /// <summary>
        /// A member answers, puts the call on hold, retrieves it, holds it again and releases it.
        /// The hold counters and totals are then checked.
        /// </summary>
        [Test]
        public void RingGroupCallWithHold()
        {
            // Selects the rotary ringing algorithm, under the enum member's own spelling.
            ringGroup.RingingAlgorithm = RingAlgorithm.Rotatary;
            // Configure record sent before the agent records.
            InjectRecord("60R15525320140724");//Configure: Agent

            // Puts each member into the starting state, one record per extension with its own
            // sequence value.
            foreach (VoiceExtn ext in ringGroup.Extensions.Values)
            {
                // Argument {1} is the sequence value and {0} is the extension ID.
                string record = string.Format("--y155253|{1}|1|50|{0}-|216862348|3015|270|6|0|", ext.ID, m_NextSequenceNumber++);
                // One record per member extension.
                InjectRecord(record);
            }

            //Call                                                                                                                                                                                                                                                                                         loss reason
            // in calling device   in called device calling       called                                                                            alerting  trunk call          small           trunk                                          object  barred account  caller call    connect final         hold          hold          loss      ring
            //flag  calling dev        calling party     called number    alt cust  caller  time  connectTrunk         callingNumber  port  number  classOfRest logicaRest userNum  extNum  position class             feature  port   auth code  moved   ID       ID      direction time  device     device     side reason  status device rep    number    partyID
            InjectRecord("--y155253|69|1|49|1001-|340373780|3010|197|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003CFA5E6|||7|9204|1000||1000||0|");
            // Call records for each member. Only 1001 differs from the others in one field.
            InjectRecord("--y155253|70|1|49|1002-|340356860|3010|197|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003CFA5E6|||7|9204|1000||1000||0|");
            InjectRecord("--y155253|71|1|49|1003-|340356860|3010|197|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003CFA5E6|||7|9204|1000||1000||0|");
            InjectRecord("--y155253|72|1|49|1004-|340356860|3010|197|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003CFA5E6|||7|9204|1000||1000||0|");
            InjectRecord("--y155253|73|1|49|1005-|340356860|3010|197|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003CFA5E6|||7|9204|1000||1000||0|");
            InjectRecord("--y155253|74|1|49|1006-|340356860|3010|197|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003CFA5E6|||7|9204|1000||1000||0|");
            InjectRecord("--y155253|75|1|49|1007-|340356860|3010|197|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003CFA5E6|||7|9204|1000||1000||0|");
            InjectRecord("--y155253|76|1|49|1008-|340356860|3010|197|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003CFA5E6|||7|9204|1000||1000||0|");
            InjectRecord("--y155253|77|1|49|1009-|340356860|3010|197|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003CFA5E6|||7|9204|1000||1000||0|");
            InjectRecord("--y155253|78|1|49|1010-|340356860|3010|197|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||1000||0|7|9204|||||0|1000|BBD450D22B6003CFA5E6|||7|9204|1000||1000||0|");
            
            // Only the first two extensions are checked individually. The queue counts cover the
            // rest.
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.UserFeature));
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.UserFeature));
            // While the call is offered, every member counts under ACD and none under Idle.
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == NUM_EXTENSION);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == NUM_EXTENSION);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 0);

            //Queued                                                                             calling      called
            //in calling device   in called device calling       called number    alt cust  caller  time      calling number port  port ACD number DNIS  MWI   buffer
            //flag  calling dev        calling party     called number    alt cust  caller  time  connectTrunk          callingNumber  port  number  classOfRest logicaRest userNum  extNum  position class             feature  port   auth code  moved   ID       ID      direction time  device     device     side reason  status device rep    number    partyID
            InjectRecord("--y155253|79|1|49|1000-|336940860|3032|541|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1002|1002 RGE|||0|BBD450D22B6003CFA5E6|||");
            // Queued records for the remaining members. 1002 was queued first in the record above.
            InjectRecord("--y155253|80|1|49|1000-|336940860|3032|541|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1001|1001 RGE|||0|BBD450D22B6003CFA5E6|||");
            InjectRecord("--y155253|80|1|49|1000-|336940860|3032|541|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1003|1003 RGE|||0|BBD450D22B6003CFA5E6|||");
            InjectRecord("--y155253|80|1|49|1000-|336940860|3032|541|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1004|1004 RGE|||0|BBD450D22B6003CFA5E6|||");
            InjectRecord("--y155253|80|1|49|1000-|336940860|3032|541|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1005|1005 RGE|||0|BBD450D22B6003CFA5E6|||");
            InjectRecord("--y155253|80|1|49|1000-|336940860|3032|541|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1006|1006 RGE|||0|BBD450D22B6003CFA5E6|||");
            InjectRecord("--y155253|80|1|49|1000-|336940860|3032|541|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1007|1007 RGE|||0|BBD450D22B6003CFA5E6|||");
            InjectRecord("--y155253|80|1|49|1000-|336940860|3032|541|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1008|1008 RGE|||0|BBD450D22B6003CFA5E6|||");
            InjectRecord("--y155253|80|1|49|1000-|336940860|3032|541|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1009|1009 RGE|||0|BBD450D22B6003CFA5E6|||");
            InjectRecord("--y155253|80|1|49|1000-|336940860|3032|541|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1010|1010 RGE|||0|BBD450D22B6003CFA5E6|||");

            InjectRecord("61R15525420140724");//Configure: Agent
            //Conference Add
            //in calling     in called device calling       called                            second call                                        lve                         other 
            //flag  calling dev    calling party     called party     cust  time  conference calling dev calling party     called number relse plan rest reason inst min dur   misc
            InjectRecord("--y155258|81|1|49|1000-|336940860|3032|545|6|2172|10|9203|6103|6103|||2171|10661|6103|3|7|9204|1002|1002 RGE|||2172|BBD450D22B6003CFA5E6|||");
            // 1002 takes the call. It shows Holding, while the call is still attached to the ring
            // group.
            InjectRecord("--y155258|82|1|49|1002-|340356860|3005|78|2|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1002|1002 RGE|1000||0|BBD450D22B6003CFA5E6|||");
            // extns[1] is extension 1002.
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Holding));
            // Release records for every member except 1002. After them only 1002 still holds the
            // call.
            InjectRecord("--y155258|83|1|49|1001-|340373780|3001|5|6|2172|0|BBD450D22B6003CFA5E6|||");
            InjectRecord("--y155258|84|1|49|1003-|340373780|3001|5|6|2172|0|BBD450D22B6003CFA5E6|||");
            InjectRecord("--y155258|85|1|49|1004-|340373780|3001|5|6|2172|0|BBD450D22B6003CFA5E6|||");
            InjectRecord("--y155258|86|1|49|1005-|340373780|3001|5|6|2172|0|BBD450D22B6003CFA5E6|||");
            InjectRecord("--y155258|87|1|49|1006-|340373780|3001|5|6|2172|0|BBD450D22B6003CFA5E6|||");
            InjectRecord("--y155258|88|1|49|1007-|340373780|3001|5|6|2172|0|BBD450D22B6003CFA5E6|||");
            InjectRecord("--y155258|89|1|49|1008-|340373780|3001|5|6|2172|0|BBD450D22B6003CFA5E6|||");
            InjectRecord("--y155258|90|1|49|1009-|340373780|3001|5|6|2172|0|BBD450D22B6003CFA5E6|||");
            InjectRecord("--y155258|91|1|49|1010-|340373780|3001|5|6|2172|0|BBD450D22B6003CFA5E6|||");
            // extns[0] is 1001, which was released, so it is logged off.
            Assert.IsTrue(extns[0].GetOverridingState().Equals(AgentStates.Logoff));
            // One ACD call remains on 1002, so Idle is one short of NUM_EXTENSION. Every member is
            // still available and present.
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 1);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == NUM_EXTENSION - 1);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == NUM_EXTENSION);
            Assert.IsTrue(ringGroup.QueueNow.DevicesPresent.Count == NUM_EXTENSION);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);

            //Agent Responding Record
            //Change Call Status Record
            //in calling     in called device calling       called                            orig call
            //flag  calling dev    calling party     called party     cust  time  routingDest
            InjectRecord("66R15525920140724");//Configure: Agent
            // Change-status record for 1002, after which it shows GotoIdle.
            InjectRecord("--y155306|92|1|50|1002-|340356860|3007|142|5|0|BBD450D22B6003CFA5E6|||");
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.GotoIdle));

            //Hold Record
            //in calling     in called device calling       called                               release   queLimit priority queue                       voice
            //flag  calling dev    calling party     called party     cust  time  aniii callOrigin    ctx           reason     rgDest minDest highThreshold port   rep    call id
            InjectRecord("85R15531820140724");//Configure: Agent
            // First hold record. 1002 moves back to Holding, and this is one of the two holds
            // counted below.
            InjectRecord("--y155318|93|1|49|1002-|340356860|3011|234|2|2173|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||||0|BBD450D22B6003CFA5E6|||");
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Holding));

            //Change Call Status Record
            //in calling     in called device calling       called                            orig call
            //flag  calling dev    calling party     called party     cust  time  routingDest
            InjectRecord("99R15533220140724");//Configure: Agent
            // Second change-status record, returning 1002 to GotoIdle.
            InjectRecord("--y155331|94|1|50|1002-|340356860|3007|142|5|0|BBD450D22B6003CFA5E6|||");
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.GotoIdle));

            //Retrieve Record
            //in calling     in called device calling       called                           connectTrunk    
            //flag  calling dev    calling party     called party     cust  time  ctx    callOrigin minDest destNet USid  qRelease topMinRatio highThreshold lowThreshold QRib QCurTime callSect type  index  rep    QTime   QId   callID
            InjectRecord("03R15533620140724");//Configure: Agent
            // Second hold record. Together with the first, ACDHoldCount reaches 2.
            InjectRecord("--y155336|95|1|49|1002-|340356860|3011|234|2|2174|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||||0|BBD450D22B6003CFA5E6|||");
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Holding));

            //All Calls On Hold Record
            //Held Call Record
            //in calling     in called device calling       called                            
            //flag  calling dev    calling party     called party     cust  time  
            InjectRecord("05R15533820140724");//Configure: Agent
            // Release of 1002's call, followed by the logoff record.
            InjectRecord("--y155338|96|1|49|1002-|340356860|3001|10|6|2174|0|BBD450D22B6003CFA5E6|||");

            //Logoff Record
            InjectRecord("12R15543920140724");//Configure: Agent
            // After logoff the ring group has no ACD calls. All members are idle, available and
            // present.
            Assert.IsTrue(extns[1].GetOverridingState().Equals(AgentStates.Logoff));
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == NUM_EXTENSION);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == NUM_EXTENSION);
            Assert.IsTrue(ringGroup.QueueNow.DevicesPresent.Count == NUM_EXTENSION);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);

            // Two holds of the same call still count as one ACD call on 1002, with two holds
            // recorded separately.
            Assert.AreEqual(extns[1].ExtensionNow.ACDCount, 1, "Scenario should count as one call.");
            // 1001 never took the call, so every one of its counters is zero.
            Assert.AreEqual(extns[0].ExtensionNow.ACDCount, 0, "Scenario should count as no ACD calls for extn 0.");
            Assert.AreEqual(extns[1].ExtensionNow.ACDHoldCount, 2, "Scenario should count as two holds.");
            Assert.AreEqual(extns[0].ExtensionNow.ACDHoldCount, 0, "Scenario should count as no ACD holds for extn 0.");
            Assert.AreEqual(extns[1].ExtensionNow.NonACDCount, 0, "Scenario should count as no non acd counts.");
            Assert.AreEqual(extns[0].ExtensionNow.NonACDCount, 0, "Scenario should count as no non acd counts.");

            // Results
            // Test number answered
            Assert.AreEqual(ringGroup.QueueTotals.Answered, 1);

            // Test number ACD
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 1);

            // Test answer percentage
            Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 100);

            // Test abandon percentage
            Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);

            // Test interflow count
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 0);

            // Test total talk time
            Assert.AreEqual(ringGroup.QueueTotals.TotalTalk, 40);

            // Test ACD Duration
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDDuration, 40);

            // Test Time To Answer
            Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 5);
        }

        /// <summary>
        /// A call answered by extension 1001 is consulted and conference-transferred to 7103. The
        /// test checks the ACD and non-ACD split on both extensions, their interval data and the
        /// other queue's totals.
        /// </summary>
        [Test]
        public void RingGroupConferenceTransferACDStatus()
        {
            // mOtherExtn must be costed for its ACD and non-ACD durations to be checked below.
            mOtherExtn.IsCosted = true;
            //Need to manually add second queue because we are only testing one queue in this test
            RingGroup otherQ = m_stats.GetRingGroup("1", "1000") as RingGroup;
            // Attaches otherQ to mOtherExtn under OTHER_EXTENSION.
            mOtherExtn.RingGroups.Add(OTHER_EXTENSION, otherQ);

            #region Agent logged in directly
            ////ChangeAgentStatus | Context: 7 | OriginCall: 3
            InjectRecord("53R12514220150917");
            ////AgentLogin | IsFollowing: false | UMID: 1556137466 | Firmware: 8230 | SystemID: 6103 | USID: 6103 | AgentID: 1001 | TimeElapsed(Sec):1833 | DeviceTime: 250 ms | Protocol Version: 8
            InjectRecord("--y125247|43|1|50|1001-|130274204|3017|278|11|0|");
            ////SetNextActivity | ACDQueue: 1 | Local MsgSeq: 3 | BADD: 0 | 17 BitActivityFlags | 8 BitQueuePriority
            InjectRecord("--y125249|44|1|50|1001-|130274204|3015|270|6|0|");

            ////AgentLogin | IsFollowing: false | UMID: 207548391 | Firmware: 8230 | SystemID: 6103 | USID: 6103 | AgentID: 7103 | TimeElapsed(Sec):1834 | DeviceTime: 255 ms | Protocol Version: 8
            InjectRecord("--y125255|45|1|50|7103-|130299732|3017|278|11|0|");
            ////SetNextActivity | ACDQueue: 1 | Local MsgSeq: 3 | BADD: 0 | 17 BitActivityFlags | 8 BitQueuePriority
            InjectRecord("--y125257|46|1|50|7103-|130299732|3015|270|6|0|");
            #endregion
            ////Outbound Call Record
            ////in calling device | in called device | calling party | called number | port cust | time | trunk time | connectTrunk | callingNumber | routing port | route number | USID | ACD group | number | DNIS | CDPD routed flag | Microcom security bit | disposition | final call type | routing Rest/DSN priority | sd berttocall number | orig direction time | call device extn | remote device extn | remote side | remote party disconnect reason | inbound call status device | trunk group | rep number | switch end time | customer buffer | route to cust | orig calling party
            InjectRecord("--y125300|47|1|49|1001-|130274204|3010|197|10|1833|10|9203|5902|A.Tester|1000||1832|349|A.Tester|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F0188330D|||7|9204|1000|Queue - 1000|1000||0|");

            // extns[0] is extension 1001, which has the outbound call at this point.
            Assert.AreEqual(AgentStates.UserFeature, extns[0].GetOverridingState());

            #region Consult
            ////InternalConsultationCall
            ////in calling device | in called device | calling party | called number | port cust | time | new caller connect time | connectTrunk | extn call number | port | number | orig call date | orig call time | conf call hold time | call ID | orig call callID | menu cust options | party type | remote PartyID | new callID
            InjectRecord("--y125300|48|1|49|1000-|130214244|3032|541|10|1833|10|9203|5902|A.Tester|1000||1832|349|A.Tester|3|7|9204|1001|Alex 1001|||0|DD383541FC9F0188330D|||");
            // Consultation from 1000 to 1001, sent before 1001's record below.
            InjectRecord("--y125306|49|1|49|1000-|130214244|3032|545|6|1833|10|9203|5902|A.Tester|||1832|349|A.Tester|3|7|9204|1001|Alex 1001|||1833|DD383541FC9F0188330D|||");
            // 1001's record of the consultation, after which it is Holding.
            InjectRecord("--y125306|50|1|49|1001-|130274204|3005|78|2|1833|10|9203|5902|A.Tester|1000||1832|349|A.Tester|3|7|9204|1001|Alex 1001|1000||0|DD383541FC9F0188330D|||");
            // 1001 is Holding while the consultation is set up.
            Assert.AreEqual(AgentStates.Holding, extns[0].GetOverridingState());
            //Internal Conferencing Call Record
            //orig reason 6 - outside consult call
            InjectRecord("--y125326|51|1|50|1001-|130274204|3008|150|7|1833|DD383541FC9F0188351D|DD383541FC9F0188330D||");
            #endregion

            // The conferencing record moves 1001 to GotoIdle.
            Assert.AreEqual(AgentStates.GotoIdle, extns[0].GetOverridingState());

            
            #region Agent1 logged into another agent's extension and pickup a call when signed into regular state
            ////OverheardAgentLogin | FreeAgentInfo: 7 | UMID: 207548391 | Firmware: 8230 | SwitchGroup: 6103 | SystemID: 6103 | USID: 6103 | 11 BitAgentID: 1001 | FreeResourceInfo: 1 | 4 BitFreeResourceID: 1001 | CurrentQueue: 1 | Queue Name: 1001 RGE | 7 BitResourceID: 7103 | 15 BitBAQueueID: 7103 | 15 BitBADDDestID: 7103 |  15 BitIAQueueID: 1001 | IADDDestID: 7103 | Flags: Not In Work Mode | Topology Flags: 0 | Protocol Version: 10
            InjectRecord("--y125330|52|1|49|7103-|130299732|3010|197|10|1834|7|9204|1001|Alex 1001|7103||1833|7|9204|||7103||0|7|9204|||||0|7103|DD383541FC9F0188351D|||7|9204|||7103||0|");
            #endregion

            // mOtherExtn is ringing after the record on 7103.
            Assert.AreEqual(AgentStates.Ringing, mOtherExtn.GetOverridingState());

            ////AgentLogin | LoggedInInfo: ACD | reason code: 1 | 4 Bit Free Resource: 1 | Free Resource ID: 1001 |  Source Group: 1 | Source Queue:  1001 RGE | Send Group: 7 | Destination Group: 7103 | Destination Queue: 7103 | Session ID: 1834 | UMID: 207548391 | Firmware: 8209 | SwitchGroup: 6103 | SystemID: 6103 | USID: 6103 | AgentID: 1001 | Source ACD Queue: 7103 | Source Queue Name: 7103 | Source type Type 1: ACD Call | Destination ACD Queue: 7103 | Destination Queue Name: 7103 | Destination ACD Type 2: ACD Call | USER DATA: McdData | Account Code: A | Account GroupID: 1 | Partition Code: A | PartitionID: 7103 | Flags: Work Mode | Protocol Version: 8
            InjectRecord("--y125330|53|1|49|1001-|130274204|3003|32|1|1833|7|9204|7103|extn 1 extn 1|7103||1834|7|9204|||7103||0|DD383541FC9F0188351D|DD383541FC9F0188330D||");
            ////Outbound Call Record
            ////in calling device | in called device | calling party | called number | port cust | time | trunk time | connectTrunk | callingNumber | routing port | route number | USID | ACD group | number | DNIS | CDPD routed flag | Microcom security bit | disposition | final call type | routing Rest/DSN priority | sd berttocall number | orig direction time | call device extn | remote device extn | remote side | remote party disconnect reason | inbound call status device | trunk group | rep number | switch end time | customer buffer | route to cust | orig calling party
            InjectRecord("--y125330|54|1|49|7103-|130299732|3005|78|2|1834|7|9204|1001|Alex 1001|7103||1833|7|9204|7103|extn 1 extn 1|7103||0|DD383541FC9F0188351D|||");
            // The call on 7103 is a non-ACD call at this point. It is the source of mOtherExtn's
            // one non-ACD count.
            Assert.AreEqual(AgentStates.NonACDCall, mOtherExtn.GetOverridingState());

            #region Consult
            ////InternalConsultationCall | 11 BitNewCallerAgentTime: 7103 | 15 BitExtnCallNumber: 7103 | 4 BitPort: 4 | NumberOfPlayStringsInInternalConsultationCall: 10 | In Queue Descriminator: 0 | OriginDate: 03:32 PM 17/09/2015 | OriginTime:03:32 PM 17/09/2015 | ConferenceCallHoldTime: 03:35 PM 17/09/2015 | 31 Bit Call ID: 3815176 | 31 Bit OriginCallID: 3814473 | 5 Bit MenuCustomerOptions: 0 | PartyType: Agent | PartyID: 2 | Combined ID: 0
            InjectRecord("--y125330|55|1|49|1001-|130274204|3005|73|2|1833|7|9204|7103|extn 1 extn 1|7103||1834|7|9204|7103|extn 1 extn 1|7103||1834|DD383541FC9F0188351D|DD383541FC9F0188330D||");
            ////Internal Conferencing Call Record
            ////in calling device|in called device|calling party|called number|port cust|time|new connect time|new caller ID|queue ext
            InjectRecord("--y125347|56|1|50|7103-|130299732|3007|133|5|1834|DD383541FC9F0188351D|||");
            #endregion
            // The conferencing record on 7103 puts it into NonACDHolding.
            Assert.AreEqual(AgentStates.NonACDHolding, mOtherExtn.GetOverridingState());

            ////AgentLogin | LoggedInInfo: ACD | reason code: 1 | 4 Bit Free Resource: 2 | Free Resource ID: 1001 |  Source Group: 1 | Source Queue:  7103 | Source Flags 0 | Send Group: 7 | Destination Group: 7103 | Destination Queue: 1001 | Session ID: 1835 | UMID: 207548391 | Firmware: 8209 | SwitchGroup: 6103 | SystemID: 6103 | USID: 6103 | AgentID: 7103 | Agent's name: 7103 | Source ACD Queue: 7103 | Source Queue Name: extn 1 extn 17103 | Source ACD Type 1: ACD Call | Destination ACD Queue: 1001 | Destination ACD Queue Name: 7103 | Destination ACD Type 2: ACD Call | USER DATA: McdData | Account Code: B | Account GroupID: 1 | Partition Code: B | PartitionID: 1001 | Flags: Work Mode | Protocol Version: 8
            InjectRecord("--y125347|57|1|50|1001-|130274204|3008|150|7|1833|DD383541FC9F018836BA|DD383541FC9F0188351D||");

            // After this record 1001 is back in GotoIdle.
            Assert.AreEqual(AgentStates.GotoIdle, extns[0].GetOverridingState());

            ////Transfer Completion Record
            ////in calling device | in called device | calling party | called number | port cust | new caller agent | originating caller port | caller connect time | caller connect trunk | extension call number | originating extension call number | original call callID | new callID
            InjectRecord("--y125349|58|1|52|1001-|130274204|3002|18|2|1833|7|9204|1001|Alex 1001|||0|7|9204|1001|Alex 1001|||0|7|9204|7103|extn 1 extn 1|||1834|3|DD383541FC9F018836BA|DD383541FC9F0188330D|DD383541FC9F0188351D|");

            // The transfer completion leaves both extensions Holding.
            Assert.AreEqual(AgentStates.Holding, extns[0].GetOverridingState());
            // mOtherExtn is also Holding after the transfer completion.
            Assert.AreEqual(AgentStates.Holding, mOtherExtn.GetOverridingState());
                        
            ////Speed Call Record
            ////in calling device | in called device | calling party | called number | port cust | new caller agent | auxiliary info | caller connect time | caller connect trunk
            InjectRecord("--y125349|59|1|53|1001-|130274204|3002|18|2|1833|9212|1001|Alex 1001|1833|||3|1|");
            // Speed call records for the three parties, sent after the transfer completion.
            InjectRecord("--y125349|60|1|53|1001-|130274204|3002|18|2|1833|9212|7103|extn 1 extn 1|1834|||3|2|");
            // The third speed call record.
            InjectRecord("--y125349|61|1|53|1001-|130274204|3002|18|2|1833|9206|T 349|MiCCGW1|1832|5902|A.Tester|3|3|");

            #region Queued Call/Picked up call
            ////Completed Transfer Call Record
            ////in calling device | in called device | calling party | called number | port cust | call extension caller state change agent | call extension caller state change agent caller connect time | call extension caller state change agent caller connect trunk | call extension caller state change called agent | call extension caller state change called agent caller connect time | call extension caller state change called agent caller connect trunk
            InjectRecord("--y125349|62|1|52|7103-|130299732|3002|13|2|1834|7|9204|1001|Alex 1001|||1833|7|9204|7103|extn 1 extn 1|||0|7|9204|7103|extn 1 extn 1|||1834|3|DD383541FC9F018836BA|DD383541FC9F0188351D||");

            // 7103's completed-transfer record keeps it in Holding.
            Assert.AreEqual(AgentStates.Holding, mOtherExtn.GetOverridingState());

            // Speed call records for 7103, matching those sent for 1001.
            InjectRecord("--y125349|63|1|53|7103-|130299732|3002|13|2|1834|9212|1001|Alex 1001|1833|||3|1|");
            // Second speed call record for 7103.
            InjectRecord("--y125349|64|1|53|7103-|130299732|3002|13|2|1834|9212|7103|extn 1 extn 1|1834|||3|2|");
            // Third speed call record for 7103.
            InjectRecord("--y125349|65|1|53|7103-|130299732|3002|13|2|1834|9206|T 349|MiCCGW1|1832|5902|A.Tester|3|3|");
            #endregion
            ////AgentLogout Record
            ////in calling | in called device | calling party | called number | port cust | logout reason code | session ID | UMID | Protocol Version
            InjectRecord("--y125407|66|1|49|1001-|130274204|3001|10|6|1833|0|DD383541FC9F018836BA|||");

            // 1001 logs out while 7103 still holds the call, so the two extensions change state
            // independently.
            Assert.AreEqual(AgentStates.Logoff, extns[0].GetOverridingState());
            // mOtherExtn stays Holding after 1001 logs out.
            Assert.AreEqual(AgentStates.Holding, mOtherExtn.GetOverridingState());

            ////NotReady Record
            ////in calling device | in called device | calling party | called number | port cust | not ready reason code | session ID | UMID | Protocol Version
            InjectRecord("--y125407|67|1|51|7103-|130299732|3013|241|2|1834|7|9204|1001|Alex 1001|||0|0|DD383541FC9F018836BA|||");
            ////AgentLogout Record
            ////in calling | in called device | calling party | called number | port cust | logout reason code | session ID | UMID | Protocol Version
            InjectRecord("--y125427|68|1|49|7103-|130299732|3001|10|6|1834|0|DD383541FC9F018836BA|||");

            // 7103 is logged off only after its own not-ready and logout records.
            Assert.AreEqual(AgentStates.Logoff, mOtherExtn.GetOverridingState());

            ////ChangeAgentStatus | Context: 7 | OriginCall: 3
            InjectRecord("53R12554220150917");

            // Time used to look up the interval that holds these calls. It must fall in the same
            // interval as the injected records, or GetInterval returns a different or empty
            // interval.
            System.DateTime intv = new System.DateTime(2015, 9, 17, 12, 52, 47);//For internal consult call 
            // 1001 counts one ACD call lasting 38, with one hold.
            Assert.AreEqual(extns[0].ExtensionNow.ACDCount, 1, "Scenario should count as one ACD calls for extn 0.");
            // ACDDuration for 1001 is 38.
            Assert.AreEqual(extns[0].ExtensionNow.ACDDuration, 38, "Scenario should count as one ACD call for extn 0.");
            // One hold is counted for 1001.
            Assert.AreEqual(extns[0].ExtensionNow.ACDHoldCount, 1, "Scenario should count as one ACD holds for extn 0.");
            Assert.AreEqual(extns[0].ExtensionNow.NonACDCount, 0, "Scenario should count as no non acd counts.");

            // 7103 counts one ACD call of 38 and one non-ACD call of 17 in its current totals.
            Assert.AreEqual(mOtherExtn.ExtensionNow.ACDCount, 1, "Scenario should count as one call.");
            Assert.AreEqual(mOtherExtn.ExtensionNow.ACDDuration, 38);
            // The non-ACD call on 7103 counts once, with duration 17.
            Assert.AreEqual(mOtherExtn.ExtensionNow.NonACDCount, 1, "Scenario should count as one non acd counts.");
            Assert.AreEqual(mOtherExtn.ExtensionNow.NonACDDuration, 17, "Scenario should count as one non acd counts.");

            // Interval figures are checked apart from the current totals. Here 1001's ACD duration
            // is 61, not 38.
            ExtnInterval act_ei_01 = extns[0].IntervalData.GetInterval(intv) as ExtnInterval;
            // The interval must exist for the field checks below to be meaningful.
            Assert.NotNull(act_ei_01);
            Assert.AreEqual(act_ei_01.ACDCount, 1, "Scenario should count as one ACD calls for extn 0.");
            // The interval ACD duration for 1001 is 61.
            Assert.AreEqual(act_ei_01.ACDDuration, 61, "Scenario should count as one ACD call for extn 0.");
            Assert.AreEqual(act_ei_01.NonACDCount, 0, "Scenario should count as no non acd counts.");

            // For 7103 the interval shows a non-ACD duration of 19, against 17 in its current
            // totals.
            ExtnInterval act_ei_02 = mOtherExtn.IntervalData.GetInterval(intv) as ExtnInterval;
            // The interval must exist for the field checks below to be meaningful.
            Assert.NotNull(act_ei_02);
            Assert.AreEqual(act_ei_02.ACDCount, 1);
            Assert.AreEqual(act_ei_02.ACDDuration, 38);
            Assert.AreEqual(act_ei_02.NonACDCount, 1);
            // The interval non-ACD duration for 7103 is 19.
            Assert.AreEqual(act_ei_02.NonACDDuration, 19);


            #region QueueTotal Totals Check
            // Test number answered
            Assert.AreEqual(otherQ.QueueTotals.Answered, 1);

            // Test number ACD
            Assert.AreEqual(otherQ.QueueTotals.ExternalACDCount, 1);

            // Test answer percentage
            Assert.AreEqual(otherQ.QueueTotals.AnswerPercent, 100);

            // Test abandon percentage
            Assert.AreEqual(otherQ.QueueTotals.AbandonPercent, 0);

            // Test interflow count
            Assert.AreEqual(otherQ.QueueTotals.InterflowCount, 0);

            // Test total talk time
            Assert.AreEqual(otherQ.QueueTotals.TotalTalk, 81);

            // Test ACD Duration
            Assert.AreEqual(otherQ.QueueTotals.ExternalACDDuration, 81);

            // Test Time To Answer
            Assert.AreEqual(otherQ.QueueTotals.TotalTTAns, 6);

            //Test Occupancy
            Assert.AreEqual(otherQ.QueueTotals.TotalOccupancy, 124);
            #endregion  
        }
        
        
    }
}
