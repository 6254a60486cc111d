/*
 * Drives one ring group through three batches of raw telephony records and checks how its running
 * totals, its 15- and 60-minute windows, its period intervals and its ring-time spectrums respond.
 * Each batch sets up ports and users and then plays one or more calls. After a batch, and at later
 * points, a time record is injected and the ringGroup state is asserted. Every record goes through
 * the base-class InjectRecord into the shared ringGroup and extns state, so each assertion depends
 * on the exact order of the records before it. The closing part reads intervals and spectrum
 * buckets around a fixed DateTime to confirm where the three calls landed.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;

namespace BAL.DataAnalysis.UnitTests.Statistics
{

    /// <summary>
    /// Test class to validate the queue spectrum data tab
    /// </summary>
    [TestFixture]
    partial class RingGroupByPeriodDataTests:RingGroupBase
    {
        /// <summary>
        /// The whole scenario runs as one test method because the expected figures build on each
        /// other across batches: Answered goes 1, then 2, then 3. Reordering or splitting the steps
        /// changes every later expected number.
        /// </summary>
        [Test]
        public void RingGroupConsultCallsPeriod()
        {
            // Set before any record is injected, so every record in the scenario is processed with
            // the ring-all-members setting in place.
            ringGroup.RingingAlgorithm = RingAlgorithm.RingAllMembers;
            // Opens the stream with a time record of the same form as those injected before each
            // block of assertions. The record strings are passed through unchanged; parsing them
            // is left to the base class and the analysis code.
            base.InjectRecord("08R15470420140807");
            //Port Info
            base.InjectRecord("--y154832|44|1|49|1001-|339353764|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            // This record and the following ones in the block are identical except for the field
            // ending in '-', so one setup record is injected for each of those values before any
            // call is played.
            base.InjectRecord("--y154832|45|1|49|1002-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1003-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1004-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1005-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1006-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1007-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1008-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1009-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y154832|45|1|49|1010-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");

            //Port Retrieval
            base.InjectRecord("--y154832|46|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1001|Sam Tester|||0|DD383541FC9F01904CE2|||");
            //User logon
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1002|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            // Like the logon record above, with only the numeric field before the name changed.
            // Together these records give each of those values a logon ahead of the logoff and
            // port stats records.
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1003|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1004|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1005|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1006|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1007|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1008|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1009|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1010|Sam2 Tester|||0|DD383541FC9F01904CE2|||");

            //User logoff
            base.InjectRecord("--y154834|48|1|49|1000-|331146604|3032|545|6|373|10|9203|1997302|7.RGE|||372|48|7.RGE|3|7|9204|1001|Sam Tester|||373|DD383541FC9F01904CE2|||");

            //Port stats
            base.InjectRecord("--y154834|49|1|49|1001-|339353764|3005|78|2|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1001|Sam Tester|1000||0|DD383541FC9F01904CE2|||");
            // Shorter records with one value per field ending in '-', matching the values set up
            // in the port info block, injected before the call is dialed.
            base.InjectRecord("--y154834|50|1|49|1002-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1003-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1004-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1005-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1006-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1007-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1008-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1009-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y154834|50|1|49|1010-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");

            //Call Dialed
            base.InjectRecord("--y154840|51|1|50|1001-|339353764|3008|150|7|373|DD383541FC9F01904D85|DD383541FC9F01904CE2||");
            //Answered
            base.InjectRecord("--y154842|52|1|49|1001-|339353764|3011|234|2|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||||0|DD383541FC9F01904CE2|DD383541FC9F01904D85||");
            //End
            base.InjectRecord("--y154848|53|1|49|1001-|339353764|3001|10|6|373|0|DD383541FC9F01904CE2|||");
            //times are updating 
            base.InjectRecord("08R15500420140807");
            // The first check comes after a single call. Answered and ExternalACDCount are both 1,
            // so this answered call counts as external.
            Assert.AreEqual(ringGroup.QueueTotals.Answered, 1);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 1);
            // AnswerPercent 100 and AbandonPercent 0 follow from one answered call and no
            // abandoned one.
            Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
            // InterflowCount, and the windows' Interflowed, are expected to be 0 at every check in
            // this test.
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 0);
            // TotalTalk and ExternalACDDuration are both 14 because all talk so far is external.
            // After the second call the figure is 330, so that call adds 330 − 14 = 316.
            Assert.AreEqual(14,ringGroup.QueueTotals.TotalTalk);
            Assert.AreEqual(14, ringGroup.QueueTotals.ExternalACDDuration);
            // TotalTTAns is 2 here, then 4 and 6 after the second and third answered calls, so
            // each answered call in this scenario adds 2.
            Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 2); 

            //Last 15 min and Last 60 mins is updated 
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Answered, 1);
            // The 15-minute window equals the running totals at this point because the only call
            // lies inside it as of the time record just injected.
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDCount, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AnswerPercent, 100);
            // The window objects name these figures AbandonedPerc and Interflowed, not
            // AbandonPercent and InterflowCount as QueueTotals does.
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AbandonedPerc, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 0);
            Assert.AreEqual(14, ringGroup.QueueTotals.Last15Mins.TotalTalk);
            Assert.AreEqual(14, ringGroup.QueueTotals.Last15Mins.ExternalACDDuration);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTTAns, 2); 

            // The 60-minute window matches the 15-minute one here. The two windows diverge only
            // after later time records, when the first call leaves the 15-minute window while it
            // is still held in the 60-minute one.
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Answered, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDCount, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AbandonedPerc, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 0);
            Assert.AreEqual(14, ringGroup.QueueTotals.Last60Mins.TotalTalk);
            Assert.AreEqual(14, ringGroup.QueueTotals.Last60Mins.ExternalACDDuration);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTTAns, 2); 

            //Times are getting updated after 30 min - NOW RESET
            base.InjectRecord("08R15570420140807");

            //Port Info
            base.InjectRecord("--y155732|44|1|49|1001-|339353764|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            // The second batch replays the first batch's setup records, with only the leading
            // field changed. Ports and users are set up again before the next call is played.
            base.InjectRecord("--y155732|45|1|49|1002-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y155732|45|1|49|1003-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y155732|45|1|49|1004-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y155732|45|1|49|1005-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y155732|45|1|49|1006-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y155732|45|1|49|1007-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y155732|45|1|49|1008-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y155732|45|1|49|1009-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y155732|45|1|49|1010-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");

            //Port Retrieval
            base.InjectRecord("--y155732|46|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1001|Sam Tester|||0|DD383541FC9F01904CE2|||");
            //User logon
            base.InjectRecord("--y155732|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1002|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            // Same logon sequence as in the first batch, one record per value of the numeric field
            // before the name.
            base.InjectRecord("--y155732|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1003|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y155732|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1004|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y155732|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1005|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y155732|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1006|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y155732|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1007|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y155732|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1008|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y155732|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1009|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y155732|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1010|Sam2 Tester|||0|DD383541FC9F01904CE2|||");

            //User logoff
            base.InjectRecord("--y155734|48|1|49|1000-|331146604|3032|545|6|373|10|9203|1997302|7.RGE|||372|48|7.RGE|3|7|9204|1001|Sam Tester|||373|DD383541FC9F01904CE2|||");

            //Port stats
            base.InjectRecord("--y155734|49|1|49|1001-|339353764|3005|78|2|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1001|Sam Tester|1000||0|DD383541FC9F01904CE2|||");
            // The port stats records are repeated as in the first batch, so every port has stats
            // before the second call is dialed.
            base.InjectRecord("--y155734|50|1|49|1002-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y155734|50|1|49|1003-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y155734|50|1|49|1004-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y155734|50|1|49|1005-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y155734|50|1|49|1006-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y155734|50|1|49|1007-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y155734|50|1|49|1008-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y155734|50|1|49|1009-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y155734|50|1|49|1010-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");

            //Call Dialed
            base.InjectRecord("--y160239|61|1|50|1001-|339353764|3008|150|7|375|DD383541FC9F019064E7|DD383541FC9F01904CE2||");
            //Ring
            base.InjectRecord("--y160241|62|1|49|1001-|339353764|3006|124|4|375|7|9204|||||0|DD383541FC9F019064E7|||");
            //Answered
            base.InjectRecord("--y160244|63|1|49|1001-|339353764|3011|234|2|375|10|9203|1997302|7.RGE|1000||374|49|7.RGE|3|7|9204|||||0|DD383541FC9F01904CE2|DD383541FC9F019064E7||");
            //End
            base.InjectRecord("--y160250|64|1|49|1001-|339353764|3001|10|6|375|0|DD383541FC9F01904CE2|||");
            //times are updating 
            base.InjectRecord("08R16035120140807");
            // After the second call, Answered and ExternalACDCount are 2 and TotalTalk has risen
            // from 14 to 330, so this call's talk is 316. TotalTTAns goes from 2 to 4.
            Assert.AreEqual(ringGroup.QueueTotals.Answered, 2);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 2);
            Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 0);
            Assert.AreEqual(330, ringGroup.QueueTotals.TotalTalk);
            Assert.AreEqual(330, ringGroup.QueueTotals.ExternalACDDuration);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 4); 

            //Last 15 min and Last 60 mins is updated 
            Assert.AreEqual(1, ringGroup.QueueTotals.Last15Mins.Answered);
            // The 15-minute window now holds only the second call: Answered 1, TotalTalk 316 = 330
            // − 14 and TotalTTAns 2. The first call has left this window by this time record.
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDCount, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AbandonedPerc, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 0);
            Assert.AreEqual(316, ringGroup.QueueTotals.Last15Mins.TotalTalk);
            Assert.AreEqual(316, ringGroup.QueueTotals.Last15Mins.ExternalACDDuration);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTTAns, 2); 

            // The 60-minute window still holds both calls, so it equals the running totals:
            // Answered 2, TotalTalk 330, TotalTTAns 4.
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Answered, 2);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDCount, 2);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AbandonedPerc, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 0);
            Assert.AreEqual(330, ringGroup.QueueTotals.Last60Mins.TotalTalk);
            Assert.AreEqual(330, ringGroup.QueueTotals.Last60Mins.ExternalACDDuration);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTTAns, 4); 

            //Times are not getting reset
            base.InjectRecord("08R16050420140807");

            // No call records come between the two time records, so the running totals must be
            // exactly what they were after the second batch.
            Assert.AreEqual(ringGroup.QueueTotals.Answered, 2);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 2);
            Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 0);
            Assert.AreEqual(330, ringGroup.QueueTotals.TotalTalk);
            Assert.AreEqual(330, ringGroup.QueueTotals.ExternalACDDuration);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 4); 

            // Neither window loses a call across this time record. The 15-minute window keeps the
            // second call (316) and the 60-minute window keeps both calls (330).
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Answered, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDCount, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AbandonedPerc, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 0);
            Assert.AreEqual(316, ringGroup.QueueTotals.Last15Mins.TotalTalk);
            Assert.AreEqual(316, ringGroup.QueueTotals.Last15Mins.ExternalACDDuration);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTTAns, 2); 

            // The 60-minute figures repeat the running totals, as they did before this time
            // record.
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Answered, 2);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDCount, 2);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AbandonedPerc, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 0);
            Assert.AreEqual(330, ringGroup.QueueTotals.Last60Mins.TotalTalk);
            Assert.AreEqual(330, ringGroup.QueueTotals.Last60Mins.ExternalACDDuration);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTTAns, 4); 

            //Times are updating 
            base.InjectRecord("08R16070420140807");
            //Port Info
            base.InjectRecord("--y160832|44|1|49|1001-|339353764|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            // The third batch again replays the same setup records with only the leading field
            // changed, before the consult sequence is played.
            base.InjectRecord("--y160832|45|1|49|1002-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y160832|45|1|49|1003-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y160832|45|1|49|1004-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y160832|45|1|49|1005-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y160832|45|1|49|1006-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y160832|45|1|49|1007-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y160832|45|1|49|1008-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y160832|45|1|49|1009-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");
            base.InjectRecord("--y160832|45|1|49|1010-|339398884|3010|197|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01904CE2|||7|9204|1000||1000||0|");

            //Port Retrieval
            base.InjectRecord("--y160832|46|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1001|Sam Tester|||0|DD383541FC9F01904CE2|||");
            //User logon
            base.InjectRecord("--y160832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1002|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            // The logons are repeated as in the earlier batches.
            base.InjectRecord("--y160832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1003|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y160832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1004|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y160832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1005|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y160832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1006|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y160832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1007|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y160832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1008|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y160832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1009|Sam2 Tester|||0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y160832|47|1|49|1000-|331146604|3032|541|10|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1010|Sam2 Tester|||0|DD383541FC9F01904CE2|||");

            //User logoff
            base.InjectRecord("--y160834|48|1|49|1000-|331146604|3032|545|6|373|10|9203|1997302|7.RGE|||372|48|7.RGE|3|7|9204|1001|Sam Tester|||373|DD383541FC9F01904CE2|||");

            //Port stats
            base.InjectRecord("--y160834|49|1|49|1001-|339353764|3005|78|2|373|10|9203|1997302|7.RGE|1000||372|48|7.RGE|3|7|9204|1001|Sam Tester|1000||0|DD383541FC9F01904CE2|||");
            // Port stats are repeated for each port before the first Call Dialed record of this
            // batch.
            base.InjectRecord("--y160834|50|1|49|1002-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y160834|50|1|49|1003-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y160834|50|1|49|1004-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y160834|50|1|49|1005-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y160834|50|1|49|1006-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y160834|50|1|49|1007-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y160834|50|1|49|1008-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y160834|50|1|49|1009-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");
            base.InjectRecord("--y160834|50|1|49|1010-|339398884|3001|5|6|373|0|DD383541FC9F01904CE2|||");

            //Call Dialed
            base.InjectRecord("--y161001|72|1|50|1001-|339353764|3008|150|7|377|DD383541FC9F01918E01|DD383541FC9F01904CE2||");
            //Ring
            base.InjectRecord("--y161006|73|1|49|1002-|339398884|3010|197|10|378|7|9204|1001|Sam Tester|1002||377|7|9204|||1002||0|7|9204|||||0|1002|DD383541FC9F01918E01|||7|9204|||1002||0|");
            //Ring
            base.InjectRecord("--y161006|74|1|49|1001-|339353764|3003|32|1|377|7|9204|1002|Sam2 Tester|1002||378|7|9204|||1002||0|DD383541FC9F01918E01|DD383541FC9F01904CE2||");
            //Answer
            base.InjectRecord("--y161009|75|1|49|1002-|339398884|3005|78|2|378|7|9204|1001|Sam Tester|1002||377|7|9204|1002|Sam2 Tester|1002||0|DD383541FC9F01918E01|||");
            //Answer
            base.InjectRecord("--y161009|76|1|49|1001-|339353764|3005|73|2|377|7|9204|1002|Sam2 Tester|1002||378|7|9204|1002|Sam2 Tester|1002||378|DD383541FC9F01918E01|DD383541FC9F01904CE2||");
            //End
            base.InjectRecord("--y161021|77|1|49|1002-|339398884|3001|10|6|378|0|DD383541FC9F01918E01|||");
            //Call Dialed
            base.InjectRecord("--y161021|78|1|50|1001-|339353764|3008|161|7|377|DD383541FC9F01918F7F|DD383541FC9F01918E01||");
            //Answered
            base.InjectRecord("--y161026|79|1|49|1001-|339353764|3011|234|2|377|10|9203|1997302|7.RGE|1000||376|50|7.RGE|3|7|9204|||||0|DD383541FC9F01904CE2|DD383541FC9F01918F7F||");
            //End
            base.InjectRecord("--y161135|80|1|49|1001-|339353764|3001|10|6|377|0|DD383541FC9F01904CE2|||");
            //times are updating 
            base.InjectRecord("09R16113520140807");
            // After the third batch, Answered and ExternalACDCount reach 3 and InternalACDCount
            // stays 0. This batch includes Ring and Answer records between its two Call Dialed
            // records, yet it raises Answered by only one and counts no internal ACD call.
            Assert.AreEqual(ringGroup.QueueTotals.Answered, 3);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 3);
            Assert.AreEqual(ringGroup.QueueTotals.InternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 0);
            // Takes the first element of the base-class extns collection as an Extn and reads its
            // ExtensionNow. The talk totals below are checked against that extension's ACDDuration
            // plus ACDHoldDuration, which ties the ring group figures to the per-extension ones.
            ExtnNow m_Entity = ((Extn)(extns[0])).ExtensionNow;
            // By the window figures below, this sum must be 330 + 176 = 506: the running total
            // before this batch plus the third call's talk, which the 15-minute window later shows
            // alone as 176.
            Assert.AreEqual(ringGroup.QueueTotals.TotalTalk, m_Entity.ACDDuration + m_Entity.ACDHoldDuration);
            // InternalACDDuration is 0, matching InternalACDCount 0. None of the talk in this
            // batch counts toward the ring group's internal figures.
            Assert.AreEqual(ringGroup.QueueTotals.InternalACDDuration, 0);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDDuration, m_Entity.ACDDuration + m_Entity.ACDHoldDuration);
            // 6 = 2 + 2 + 2, one increment of 2 for each of the three answered calls.
            Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 6); 

           //Last 15 min and Last 60 mins is updated 
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Answered, 2);
            // The 15-minute window holds the second and third calls: Answered 2, TotalTalk 492 =
            // 316 + 176 and TotalTTAns 4. The first call (14) is outside it.
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDCount, 2);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AbandonedPerc, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTalk, 492);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDDuration, 492);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTTAns, 4); 

            // The 60-minute window still holds all three calls, so it is compared against the same
            // extension sum as the running totals.
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Answered, 3);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDCount, 3);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AbandonedPerc, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTalk, m_Entity.ACDDuration + m_Entity.ACDHoldDuration);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDDuration, m_Entity.ACDDuration + m_Entity.ACDHoldDuration);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTTAns, 6);
  
           // No call records follow this time record, so the running totals asserted next keep
           // their values from the third batch and only the windows move.
           base.InjectRecord("08R16123320140807");
           Assert.AreEqual(ringGroup.QueueTotals.Answered, 3);
           Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 3);
           Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 100);
           Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
           Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 0);
           Assert.AreEqual(ringGroup.QueueTotals.TotalTalk, m_Entity.ACDDuration + m_Entity.ACDHoldDuration);
           Assert.AreEqual(ringGroup.QueueTotals.ExternalACDDuration, m_Entity.ACDDuration + m_Entity.ACDHoldDuration);
           Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 6); 

           //Last 15 min will reset and last 60 min will not
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Answered, 1);
           // The 15-minute window now holds only the third call: Answered 1, TotalTalk 176 = 492 −
           // 316 and TotalTTAns 2.
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDCount, 1);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AnswerPercent, 100);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AbandonedPerc, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTalk, 176);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDDuration, 176);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTTAns, 2); 

           // The 60-minute window keeps all three calls: Answered 3 and TotalTTAns 6.
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Answered, 3);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDCount, 3);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AnswerPercent, 100);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AbandonedPerc, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTalk, m_Entity.ACDDuration + m_Entity.ACDHoldDuration);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDDuration, m_Entity.ACDDuration + m_Entity.ACDHoldDuration);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTTAns, 6); 

           //times are getting reset
           base.InjectRecord("08R16273320140807");
           // The running totals stay the same across all the remaining time records. Each block
           // repeats the same checks against the same extension sum.
           Assert.AreEqual(ringGroup.QueueTotals.Answered, 3);
           Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 3);
           Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 100);
           Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
           Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 0);
           Assert.AreEqual(ringGroup.QueueTotals.TotalTalk, m_Entity.ACDDuration + m_Entity.ACDHoldDuration);
           Assert.AreEqual(ringGroup.QueueTotals.ExternalACDDuration, m_Entity.ACDDuration + m_Entity.ACDHoldDuration);
           Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 6); 

           //Last 15 min and last 60 mins will reset
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Answered, 0);
           // The 15-minute window is empty. AnswerPercent reads 0 rather than 100, so a window
           // with no calls reports a 0 percentage.
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDCount, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AnswerPercent, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AbandonedPerc, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTalk, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDDuration, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTTAns, 0); 


           // The 60-minute window still holds all three calls after this time record.
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Answered, 3);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDCount, 3);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AnswerPercent, 100);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AbandonedPerc, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTalk, m_Entity.ACDDuration + m_Entity.ACDHoldDuration);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDDuration, m_Entity.ACDDuration + m_Entity.ACDHoldDuration);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTTAns, 6);


           //times are getting reset
           base.InjectRecord("08R16483320140807");
           // Running totals are unchanged again.
           Assert.AreEqual(ringGroup.QueueTotals.Answered, 3);
           Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 3);
           Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 100);
           Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
           Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 0);
           Assert.AreEqual(ringGroup.QueueTotals.TotalTalk, m_Entity.ACDDuration + m_Entity.ACDHoldDuration);
           Assert.AreEqual(ringGroup.QueueTotals.ExternalACDDuration, m_Entity.ACDDuration + m_Entity.ACDHoldDuration);
           Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 6); 

           //last 15 min and last 60 min moving
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Answered, 0);
           // The 15-minute window stays empty, with every figure including AnswerPercent at 0.
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDCount, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AnswerPercent, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AbandonedPerc, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTalk, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDDuration, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTTAns, 0); 

           // The 60-minute window has dropped the first call: Answered 2, TotalTalk 492 = 506 − 14
           // and TotalTTAns 4. These are the figures the 15-minute window held right after the
           // third batch.
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Answered, 2);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDCount, 2);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AnswerPercent, 100);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AbandonedPerc, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTalk, 492);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDDuration, 492);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTTAns, 4);

           //times are getting reset
           base.InjectRecord("08R16573320140807");

           // Running totals are unchanged again.
           Assert.AreEqual(ringGroup.QueueTotals.Answered, 3);
           Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 3);
           Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 100);
           Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
           Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 0);
           Assert.AreEqual(ringGroup.QueueTotals.TotalTalk, m_Entity.ACDDuration + m_Entity.ACDHoldDuration);
           Assert.AreEqual(ringGroup.QueueTotals.ExternalACDDuration, m_Entity.ACDDuration + m_Entity.ACDHoldDuration);
           Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 6); 

           //last 15 min and last 60 min moving
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Answered, 0);
           // The 15-minute window is still empty.
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDCount, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AnswerPercent, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AbandonedPerc, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTalk, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTTAns, 0); 

           // The 60-minute window now holds only the third call: Answered 1, TotalTalk 176 and
           // TotalTTAns 2. The second call has left it.
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Answered, 1);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDCount, 1);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AnswerPercent, 100);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AbandonedPerc, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTalk, 176);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDDuration, 176);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTTAns, 2);


            // at this point these are the magic no
           base.InjectRecord("08R17083320140807");
           // All three calls have left both windows, while the running totals still hold 3
           // answered calls and the full talk sum.
           Assert.AreEqual(ringGroup.QueueTotals.Answered, 3);
           Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 3);
           Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 100);
           Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
           Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 0);
           Assert.AreEqual(ringGroup.QueueTotals.TotalTalk, m_Entity.ACDDuration + m_Entity.ACDHoldDuration);
           Assert.AreEqual(ringGroup.QueueTotals.ExternalACDDuration, m_Entity.ACDDuration + m_Entity.ACDHoldDuration);
           Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 6); 

           // Every 15-minute figure is 0, including AnswerPercent, as with any window that holds
           // no calls.
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Answered, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AnswerPercent, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AbandonedPerc, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTalk, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTTAns, 0);

           // The 60-minute window is now empty too, the same as the 15-minute window.
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Answered, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDCount, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AnswerPercent, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AbandonedPerc, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTalk, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDDuration, 0);
           Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTTAns, 0);
            //Test Intervals

           DateTime t = new DateTime(2014, 08, 07, 15, 47, 47);

            #region Test queue  interval

            // t is the fixed point used to select intervals. The interval before the one
            // containing t reports zero interflow, abandon and ACD counts.
            QueueByPeriodData qb = ringGroup.IntervalData.GetCreatePreviousQueueInterval(t);
            Assert.AreEqual(0, qb.InterflowCount );
            Assert.AreEqual(0, qb.AbandonCount );
            Assert.AreEqual(0, qb.ACDCount );

            // The interval containing t holds the first two calls: ACDCount 2, TotalTalk 330 = 14
            // + 316 and TotalTTAns 4 = 2 + 2. These are the running totals after the second batch.
            qb = ringGroup.IntervalData.GetCreateQueueInterval(t);
            Assert.AreEqual(2, qb.ACDCount );
            Assert.AreEqual(0, qb.AbandonCount );
            Assert.AreEqual(2, qb.ExternalACDCount );
            // ShortAbandonCount is cast to double and compared with a delta of 0.0, so the value
            // must be exactly zero.
            Assert.AreEqual(0.00, (double) qb.ShortAbandonCount, 0.0 );
            Assert.AreEqual(0,qb.TotalTTAbd );
            Assert.AreEqual(0, qb.InterflowCount);
            Assert.AreEqual(330, qb.TotalTalk );
            Assert.AreEqual(330, qb.ExternalACDDuration );
            Assert.AreEqual(4, qb.TotalTTAns);

            // The next interval holds only the third call: ACDCount 1, TotalTalk 176 and
            // TotalTTAns 2.
            qb = ringGroup.IntervalData.GetCreateNextQueueInterval(t);

            Assert.AreEqual(1, qb.ACDCount );
            Assert.AreEqual(0, qb.AbandonCount );
            Assert.AreEqual(1, qb.ExternalACDCount );
            Assert.AreEqual(0.00, (double) qb.ShortAbandonCount, 0.0 );
            Assert.AreEqual(0,qb.TotalTTAbd );
            Assert.AreEqual(0, qb.InterflowCount);
            Assert.AreEqual(176, qb.TotalTalk );
            Assert.AreEqual(176, qb.ExternalACDDuration );
            Assert.AreEqual(2, qb.TotalTTAns);


            // The interval thirty minutes after t has no calls, so every figure is 0. With the
            // checks above, the three calls fall in two consecutive intervals, 2 in the first and
            // 1 in the second.
            qb = ringGroup.IntervalData.GetCreateQueueInterval(t.AddMinutes(30));

            // All counts and durations here are expected to be zero, including the abandon-related
            // ones.
            Assert.AreEqual(0, qb.ACDCount );
            Assert.AreEqual(0, qb.AbandonCount );
            Assert.AreEqual(0, qb.ExternalACDCount );
            Assert.AreEqual(0.00, (double) qb.ShortAbandonCount, 0.0 );
            Assert.AreEqual(0,qb.TotalTTAbd );
            Assert.AreEqual(0, qb.InterflowCount);
            Assert.AreEqual(0, qb.TotalTalk );
            Assert.AreEqual(0, qb.ExternalACDDuration );
            Assert.AreEqual(0, qb.TotalTTAns);

            #endregion

            #region test queue spectrum data (empty interval to reset) 

            #region 4 secs
            // GetIntervalIfExists can return null, and this check runs only when a four-second
            // spectrum exists for the interval fifteen minutes before t.
            QueueSpectrumData qs = (QueueSpectrumData) ringGroup.SpectrumDataMgr.GetIntervalIfExists(t.AddMinutes(-15), SpectrumTypes.FourSecondSpectrum);
            // When the interval is missing, no assertion runs. This region therefore accepts
            // either no interval or one whose columns are all zero.
            if (qs != null)
            {
                // The loop uses <= so that index MaxBuckets is included. The test reads columns 0
                // through MaxBuckets, which is MaxBuckets + 1 columns in all.
                for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.FourSecondSpectrum].MaxBuckets; i ++)
                    Assert.AreEqual(0, qs.GetColumn(i));
            }
            #endregion

            // The same conditional all-zero check, for the thirty-second spectrum of the interval
            // before t.
            qs = (QueueSpectrumData) ringGroup.SpectrumDataMgr.GetIntervalIfExists(t.AddMinutes(-15), SpectrumTypes.ThirtySecondSpectrum);
            if (qs != null)
            {
                for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.ThirtySecondSpectrum].MaxBuckets; i ++)
                    Assert.AreEqual(0, qs.GetColumn(i));
            }

            #endregion

            #region test queue spectrum data (calls for current interval)
            //Had two calls ring for lesser than 4 seconds
            qs = (QueueSpectrumData) ringGroup.SpectrumDataMgr.GetIntervalIfExists(t, SpectrumTypes.FourSecondSpectrum);
            // This fetch has no null check, so the interval containing t must have a four-second
            // spectrum, or GetColumn throws and the test fails. The loop stops below MaxBuckets,
            // and the last column is checked separately after it.
            for (int i = 0; i < ringGroup.Spectrums[SpectrumTypes.FourSecondSpectrum].MaxBuckets; i ++)
            {
                // Column 0 must be 0 and every column from 1 to MaxBuckets − 1 must be 2. If
                // MaxBuckets were 5, the expected columns 0 to 4 would be 0, 2, 2, 2, 2.
                if (i >= 1)
                    Assert.AreEqual(2, qs.GetColumn(i));
                else
                    Assert.AreEqual(0, qs.GetColumn(i));

            }
            // The last column, index MaxBuckets, must be 0 even though the columns just below it
            // hold 2.
            Assert.AreEqual(0,qs.GetColumn(ringGroup.Spectrums[SpectrumTypes.FourSecondSpectrum].MaxBuckets));
            //Has one call to the queue for 45 seconds.
            qs = (QueueSpectrumData) ringGroup.SpectrumDataMgr.GetIntervalIfExists(t, SpectrumTypes.ThirtySecondSpectrum);
            // The thirty-second spectrum of the same interval must also exist, because there is no
            // null check.
            for (int i = 0; i < ringGroup.Spectrums[SpectrumTypes.ThirtySecondSpectrum].MaxBuckets; i ++)
            {
                // Columns 0 to 3 must be 0 and columns 4 to MaxBuckets − 1 must be 1.
                if (i >= 4)
                    Assert.AreEqual(1, qs.GetColumn(i));
                else
                    Assert.AreEqual(0, qs.GetColumn(i));
            }
            // Unlike the four-second spectrum, the last column here also holds 1.
            Assert.AreEqual(1,qs.GetColumn(ringGroup.Spectrums[SpectrumTypes.ThirtySecondSpectrum].MaxBuckets));
            #endregion

            #region test queue spectrum data (calls for next interval)

            // The region treats t plus fifteen minutes as the next interval. Its four-second
            // spectrum must exist, because there is no null check.
            qs = (QueueSpectrumData) ringGroup.SpectrumDataMgr.GetIntervalIfExists(t.AddMinutes(15), SpectrumTypes.FourSecondSpectrum);
            for (int i = 0; i < ringGroup.Spectrums[SpectrumTypes.FourSecondSpectrum].MaxBuckets; i ++)
            {
                // Here columns 1 to MaxBuckets − 1 must be 1, matching the single call in the next
                // queue interval. The current interval's columns held 2 for its two calls.
                if (i >= 1)
                    Assert.AreEqual(1, qs.GetColumn(i)); 
                else
                    Assert.AreEqual(0, qs.GetColumn(i));
            }
            // As in the current interval, the last four-second column must be 0.
            Assert.AreEqual(0, qs.GetColumn(ringGroup.Spectrums[SpectrumTypes.FourSecondSpectrum].MaxBuckets));
            // The thirty-second spectrum of the next interval, again fetched without a null check.
            qs = (QueueSpectrumData) ringGroup.SpectrumDataMgr.GetIntervalIfExists(t.AddMinutes(15), SpectrumTypes.ThirtySecondSpectrum);
            for (int i = 0; i < ringGroup.Spectrums[SpectrumTypes.ThirtySecondSpectrum].MaxBuckets; i ++)
            {
                // Every column below MaxBuckets must be 0 in this interval.
                Assert.AreEqual(0, qs.GetColumn(i));
            }
            // The last column must be 1, so it is the only non-zero thirty-second column in this
            // interval.
            Assert.AreEqual(1,qs.GetColumn(ringGroup.Spectrums[SpectrumTypes.ThirtySecondSpectrum].MaxBuckets));

            #endregion

            #region test queue spectrum data (empty interval to reset) 
            // Thirty minutes after t, there must be either no four-second spectrum or one whose
            // columns, MaxBuckets included, are all 0. This matches the empty queue interval at
            // the same time.
            qs = (QueueSpectrumData) ringGroup.SpectrumDataMgr.GetIntervalIfExists(t.AddMinutes(30), SpectrumTypes.FourSecondSpectrum);
            if (qs != null)
            {
                // The <= bound includes the last column, as in the earlier reset checks.
                for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.FourSecondSpectrum].MaxBuckets; i ++)
                    Assert.AreEqual(0, qs.GetColumn(i));
            }

            // The same conditional all-zero check, for the thirty-second spectrum thirty minutes
            // after t.
            qs = (QueueSpectrumData) ringGroup.SpectrumDataMgr.GetIntervalIfExists(t.AddMinutes(30), SpectrumTypes.ThirtySecondSpectrum);
            if (qs != null)
            {
                // All columns from 0 through MaxBuckets must be 0 whenever this interval exists.
                for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.ThirtySecondSpectrum].MaxBuckets; i ++)
                    Assert.AreEqual(0, qs.GetColumn(i));
            }
            #endregion
        }


    }
}
