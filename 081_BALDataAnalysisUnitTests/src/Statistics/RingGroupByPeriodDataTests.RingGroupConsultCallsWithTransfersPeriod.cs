/*
 * Feeds two batches of call records into a ring group's statistics and checks the results at each
 * stage, with one settings option switched on. The global statistics state is loaded and the test
 * settings are swapped in before the first record is injected. After the first batch the test
 * checks the running totals and the 15- and 60-minute windows. It then injects the start of the
 * second batch and checks the device states and the live queue view. After the rest of that batch
 * it checks the totals again, then the per-interval figures and the Talk and ExternalTalk spectrum
 * columns for both batches' intervals. Every assertion reads the ringGroup and extns state that
 * the InjectRecord calls before it have built up, so an assertion cannot move above the batch it
 * depends on.
 */
using System;
using BAL.DataAnalysis.UnitTests.Statistics;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    partial class RingGroupByPeriodDataTests : RingGroupBase
    {
        /// <summary>
        /// NUnit runs all of this as one test, so the second batch's expected figures include
        /// everything the first batch left behind.
        /// </summary>
        [Test]
        public void RingGroupConsultCallsWithTransfersPeriod()
        {
            // ForceLoad runs before TestReplace so the global statistics are set up before their
            // settings are replaced and before any record is processed.
            StatisticGlobal.ForceLoad();

            // The initializer is empty: only the option set on the next line differs from the
            // TestSMSettings defaults.
            var testSettingsMock = new TestSMSettings
            {

            };
            // Every expected number asserted below assumes this option is true, so it is a
            // precondition of the whole test.
            testSettingsMock.SetCreditTransferredACDCallsAsACDForAllTransferredSegments(true);
            // TestReplace installs the mock as the global settings before the first InjectRecord,
            // so every record in both batches is processed with the same settings in place.
            StatisticGlobal.TestReplace(testSettingsMock);
            // A short record with no field separators opens the first batch, and a matching one
            // closes it before any totals are read.
            InjectRecord("92R09250020140808");
            // This record and the nine after it share the same long hexadecimal field and differ
            // in one field that runs through ten values. The blocks that follow repeat this
            // ten-way pattern.
            InjectRecord("--y092843|81|1|49|1001-|339353764|3010|197|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A3B688|||7|9204|1000||1000||0|");
            InjectRecord("--y092843|82|1|49|1002-|339398884|3010|197|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A3B688|||7|9204|1000||1000||0|");
            InjectRecord("--y092843|82|1|49|1003-|339398884|3010|197|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A3B688|||7|9204|1000||1000||0|");
            InjectRecord("--y092843|82|1|49|1004-|339398884|3010|197|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A3B688|||7|9204|1000||1000||0|");
            InjectRecord("--y092843|82|1|49|1005-|339398884|3010|197|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A3B688|||7|9204|1000||1000||0|");
            InjectRecord("--y092843|82|1|49|1006-|339398884|3010|197|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A3B688|||7|9204|1000||1000||0|");
            InjectRecord("--y092843|82|1|49|1007-|339398884|3010|197|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A3B688|||7|9204|1000||1000||0|");
            InjectRecord("--y092843|82|1|49|1008-|339398884|3010|197|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A3B688|||7|9204|1000||1000||0|");
            InjectRecord("--y092843|82|1|49|1009-|339398884|3010|197|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A3B688|||7|9204|1000||1000||0|");
            InjectRecord("--y092843|82|1|49|1010-|339398884|3010|197|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A3B688|||7|9204|1000||1000||0|");
            // A second block of ten follows, one record for each value of the same varying field,
            // and it carries the same long hexadecimal field as the block above.
            InjectRecord("--y092843|83|1|49|1000-|331146604|3032|541|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1001|Sam Jones|||0|DD383541FC9F01A3B688|||");
            InjectRecord("--y092843|84|1|49|1000-|331146604|3032|541|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1002|Sam2 Jones|||0|DD383541FC9F01A3B688|||");
            InjectRecord("--y092843|84|1|49|1000-|331146604|3032|541|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1003|Sam2 Jones|||0|DD383541FC9F01A3B688|||");
            InjectRecord("--y092843|84|1|49|1000-|331146604|3032|541|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1004|Sam2 Jones|||0|DD383541FC9F01A3B688|||");
            InjectRecord("--y092843|84|1|49|1000-|331146604|3032|541|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1005|Sam2 Jones|||0|DD383541FC9F01A3B688|||");
            InjectRecord("--y092843|84|1|49|1000-|331146604|3032|541|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1006|Sam2 Jones|||0|DD383541FC9F01A3B688|||");
            InjectRecord("--y092843|84|1|49|1000-|331146604|3032|541|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1007|Sam2 Jones|||0|DD383541FC9F01A3B688|||");
            InjectRecord("--y092843|84|1|49|1000-|331146604|3032|541|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1008|Sam2 Jones|||0|DD383541FC9F01A3B688|||");
            InjectRecord("--y092843|84|1|49|1000-|331146604|3032|541|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1009|Sam2 Jones|||0|DD383541FC9F01A3B688|||");
            InjectRecord("--y092843|84|1|49|1000-|331146604|3032|541|10|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1010|Sam2 Jones|||0|DD383541FC9F01A3B688|||");
            InjectRecord("--y092848|85|1|49|1000-|331146604|3032|545|6|380|10|9203|1997302|7.RGE|||379|51|7.RGE|3|7|9204|1001|Sam Jones|||380|DD383541FC9F01A3B688|||");
            InjectRecord("--y092848|86|1|49|1001-|339353764|3005|78|2|380|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1001|Sam Jones|1000||0|DD383541FC9F01A3B688|||");
            // Nine records of the short form follow, one for each value of the varying field
            // except the first.
            InjectRecord("--y092848|87|1|49|1002-|339398884|3001|5|6|380|0|DD383541FC9F01A3B688|||");
            InjectRecord("--y092848|87|1|49|1003-|339398884|3001|5|6|380|0|DD383541FC9F01A3B688|||");
            InjectRecord("--y092848|87|1|49|1004-|339398884|3001|5|6|380|0|DD383541FC9F01A3B688|||");
            InjectRecord("--y092848|87|1|49|1005-|339398884|3001|5|6|380|0|DD383541FC9F01A3B688|||");
            InjectRecord("--y092848|87|1|49|1006-|339398884|3001|5|6|380|0|DD383541FC9F01A3B688|||");
            InjectRecord("--y092848|87|1|49|1007-|339398884|3001|5|6|380|0|DD383541FC9F01A3B688|||");
            InjectRecord("--y092848|87|1|49|1008-|339398884|3001|5|6|380|0|DD383541FC9F01A3B688|||");
            InjectRecord("--y092848|87|1|49|1009-|339398884|3001|5|6|380|0|DD383541FC9F01A3B688|||");
            InjectRecord("--y092848|87|1|49|1010-|339398884|3001|5|6|380|0|DD383541FC9F01A3B688|||");
            // From here the records reference up to three different long hexadecimal fields, and
            // the first one stays in several of them. Despite these extra records, the batch must
            // still yield a single answered call.
            InjectRecord("--y092901|88|1|50|1001-|339353764|3008|150|7|380|DD383541FC9F01A3B7E8|DD383541FC9F01A3B688||");
            InjectRecord("--y092903|89|1|49|1002-|339398884|3010|197|10|381|7|9204|1001|Sam Jones|1002||380|7|9204|||1002||0|7|9204|||||0|1002|DD383541FC9F01A3B7E8|||7|9204|||1002||0|");
            InjectRecord("--y092903|90|1|49|1001-|339353764|3003|32|1|380|7|9204|1002|Sam2 Jones|1002||381|7|9204|||1002||0|DD383541FC9F01A3B7E8|DD383541FC9F01A3B688||");
            InjectRecord("--y092908|91|1|49|1002-|339398884|3005|78|2|381|7|9204|1001|Sam Jones|1002||380|7|9204|1002|Sam2 Jones|1002||0|DD383541FC9F01A3B7E8|||");
            InjectRecord("--y092908|92|1|49|1001-|339353764|3005|73|2|380|7|9204|1002|Sam2 Jones|1002||381|7|9204|1002|Sam2 Jones|1002||381|DD383541FC9F01A3B7E8|DD383541FC9F01A3B688||");
            InjectRecord("--y092927|93|1|50|1001-|339353764|3012|238|6|380|0|DD383541FC9F01A3B9FB|DD383541FC9F01A3B688|DD383541FC9F01A3B7E8|");
            InjectRecord("--y092927|94|1|49|1002-|339398884|3005|97|2|381|10|9203|1997302|7.RGE|1000||379|51|7.RGE|3|7|9204|1001|Sam Jones|1000||0|DD383541FC9F01A3B9FB|DD383541FC9F01A3B7E8||");
            InjectRecord("--y092949|95|1|49|1002-|339398884|3001|10|6|381|0|DD383541FC9F01A3B9FB|||");
            // This short record closes the first batch, so the totals asserted next cover only the
            // records injected up to this point.
            InjectRecord("92R09295520140808");
            // Answered and ExternalACDCount are both 1, so the batch's one answered call is also
            // counted as external. With nothing abandoned, the answer share is 100 and the abandon
            // share is 0.
            Assert.AreEqual(ringGroup.QueueTotals.Answered, 1);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 1);
            Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 0);
            // TotalTalk and ExternalACDDuration are both 61, so all of the batch's talk is counted
            // as external. The time-to-answer total is 5.
            Assert.AreEqual(ringGroup.QueueTotals.TotalTalk, 61);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDDuration, 61);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTTAns, 5);

            // With only one batch injected, the 15-minute and 60-minute windows hold the same
            // values as the running totals. They only diverge after the second batch.
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Answered, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDCount, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AbandonedPerc, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTalk, 61);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDDuration, 61);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTTAns, 5);

            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Answered, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDCount, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AbandonedPerc, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTalk, 61);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDDuration, 61);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTTAns, 5);

            // The second batch has its own opening short record. It replays the first batch's
            // ten-way pattern with new sequence values and a different long hexadecimal field.
            InjectRecord("16R10200020140808");
            InjectRecord("--y102055|06|1|49|1001-|339353764|3010|197|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A4DA19|||7|9204|1000||1000||0|");
            InjectRecord("--y102055|07|1|49|1002-|339398884|3010|197|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A4DA19|||7|9204|1000||1000||0|");
            InjectRecord("--y102055|07|1|49|1003-|339398884|3010|197|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A4DA19|||7|9204|1000||1000||0|");
            InjectRecord("--y102055|07|1|49|1004-|339398884|3010|197|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A4DA19|||7|9204|1000||1000||0|");
            InjectRecord("--y102055|07|1|49|1005-|339398884|3010|197|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A4DA19|||7|9204|1000||1000||0|");
            InjectRecord("--y102055|07|1|49|1006-|339398884|3010|197|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A4DA19|||7|9204|1000||1000||0|");
            InjectRecord("--y102055|07|1|49|1007-|339398884|3010|197|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A4DA19|||7|9204|1000||1000||0|");
            InjectRecord("--y102055|07|1|49|1008-|339398884|3010|197|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A4DA19|||7|9204|1000||1000||0|");
            InjectRecord("--y102055|07|1|49|1009-|339398884|3010|197|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A4DA19|||7|9204|1000||1000||0|");
            InjectRecord("--y102055|07|1|49|1010-|339398884|3010|197|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|||1000||0|7|9204|||||0|1000|DD383541FC9F01A4DA19|||7|9204|1000||1000||0|");

            // After only the second batch's first block, each of the first ten extns entries must
            // report InACDCall as its overriding state. The bound of 10 matches the ten values of
            // the varying field.
            for (int i = 0; i < 10; i++)
            {
                Assert.IsTrue(extns[i].GetOverridingState().Equals(AgentStates.InACDCall));
            }

            // The live queue view must count all ten devices as in ACD, available and present at
            // the same time, and none as DND or idle. So in this snapshot a device in an ACD call
            // is still counted as available.
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DevicesPresent.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.DND.Count == 0);
            Assert.IsTrue(ringGroup.QueueNow.Idle.Count == 0);

            // The rest of the second batch follows the first batch's order of blocks: ten records,
            // then the short-form records, then records carrying further hexadecimal fields.
            InjectRecord("--y102055|08|1|49|1000-|331146604|3032|541|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1001|Sam Jones|||0|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102055|09|1|49|1000-|331146604|3032|541|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1002|Sam2 Jones|||0|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102055|09|1|49|1000-|331146604|3032|541|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1003|Sam2 Jones|||0|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102055|09|1|49|1000-|331146604|3032|541|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1004|Sam2 Jones|||0|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102055|09|1|49|1000-|331146604|3032|541|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1005|Sam2 Jones|||0|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102055|09|1|49|1000-|331146604|3032|541|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1006|Sam2 Jones|||0|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102055|09|1|49|1000-|331146604|3032|541|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1007|Sam2 Jones|||0|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102055|09|1|49|1000-|331146604|3032|541|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1008|Sam2 Jones|||0|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102055|09|1|49|1000-|331146604|3032|541|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1009|Sam2 Jones|||0|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102055|09|1|49|1000-|331146604|3032|541|10|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1010|Sam2 Jones|||0|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102059|10|1|49|1000-|331146604|3032|545|6|385|10|9203|1997302|7.RGE|||384|53|7.RGE|3|7|9204|1001|Sam Jones|||385|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102059|11|1|49|1001-|339353764|3005|78|2|385|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1001|Sam Jones|1000||0|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102059|12|1|49|1002-|339398884|3001|5|6|385|0|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102059|12|1|49|1003-|339398884|3001|5|6|385|0|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102059|12|1|49|1004-|339398884|3001|5|6|385|0|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102059|12|1|49|1005-|339398884|3001|5|6|385|0|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102059|12|1|49|1006-|339398884|3001|5|6|385|0|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102059|12|1|49|1007-|339398884|3001|5|6|385|0|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102059|12|1|49|1008-|339398884|3001|5|6|385|0|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102059|12|1|49|1009-|339398884|3001|5|6|385|0|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102059|12|1|49|1010-|339398884|3001|5|6|385|0|DD383541FC9F01A4DA19|||");
            InjectRecord("--y102105|13|1|50|1001-|339353764|3008|150|7|385|DD383541FC9F01A4DAE1|DD383541FC9F01A4DA19||");
            InjectRecord("--y102108|14|1|49|1002-|339398884|3010|197|10|386|7|9204|1001|Sam Jones|1002||385|7|9204|||1002||0|7|9204|||||0|1002|DD383541FC9F01A4DAE1|||7|9204|||1002||0|");
            InjectRecord("--y102108|15|1|49|1001-|339353764|3003|32|1|385|7|9204|1002|Sam2 Jones|1002||386|7|9204|||1002||0|DD383541FC9F01A4DAE1|DD383541FC9F01A4DA19||");
            // The figures this batch must produce are 23 of talk and 7 of time to answer, against
            // 61 and 5 for the first batch.
            InjectRecord("--y102111|16|1|49|1002-|339398884|3010|217|10|386|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1001|Sam Jones|1000||0|7|9204|||||0|1000|DD383541FC9F01A4DB5D|DD383541FC9F01A4DAE1||7|9204|1001|Sam Jones|1000||0|");
            InjectRecord("--y102111|17|1|50|1001-|339353764|3012|238|6|385|0|DD383541FC9F01A4DB5D|DD383541FC9F01A4DA19|DD383541FC9F01A4DAE1|");
            InjectRecord("--y102114|18|1|49|1002-|339398884|3005|78|2|386|10|9203|1997302|7.RGE|1000||384|53|7.RGE|3|7|9204|1002|Sam2 Jones|1000||0|DD383541FC9F01A4DB5D|||");
            InjectRecord("--y102125|19|1|49|1002-|339398884|3001|10|6|386|0|DD383541FC9F01A4DB5D|||");
            // After this closing record the running totals add both batches: Answered 1 + 1 = 2,
            // TotalTalk 61 + 23 = 84 and TotalTTAns 5 + 7 = 12.
            InjectRecord("93R10213520140808");
            Assert.AreEqual(ringGroup.QueueTotals.Answered, 2);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 2);
            Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.TotalTalk, 84);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDDuration, 84);
            Assert.AreEqual(12, ringGroup.QueueTotals.TotalTTAns);

            // The 15-minute window now holds only the second batch (1 answered, 23 talk, 7 to
            // answer), so the first batch has dropped out of it. The 60-minute window still holds
            // both batches and matches the running totals of 2, 84 and 12.
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Answered, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDCount, 1);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.AbandonedPerc, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.Interflowed, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.TotalTalk, 23);
            Assert.AreEqual(ringGroup.QueueTotals.Last15Mins.ExternalACDDuration, 23);
            Assert.AreEqual(7, ringGroup.QueueTotals.Last15Mins.TotalTTAns);

            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Answered, 2);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDCount, 2);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AnswerPercent, 100);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.AbandonedPerc, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.Interflowed, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.TotalTalk, 84);
            Assert.AreEqual(ringGroup.QueueTotals.Last60Mins.ExternalACDDuration, 84);
            Assert.AreEqual(12, ringGroup.QueueTotals.Last60Mins.TotalTTAns);

            // This is a time inside the first batch's interval. The previous, current and next
            // intervals around it are read through IntervalData.
            DateTime interval_StartDT = new DateTime(2014, 08, 08, 9, 25, 47);

            // The interval before the first batch must show no ACD, abandoned or interflowed
            // calls, because nothing was injected before that batch.
            QueueByPeriodData queue_ByIntervalData = ringGroup.IntervalData.GetCreatePreviousQueueInterval(interval_StartDT);
            Assert.AreEqual(0, queue_ByIntervalData.InterflowCount);
            Assert.AreEqual(0, queue_ByIntervalData.AbandonCount);
            Assert.AreEqual(0, queue_ByIntervalData.ACDCount);

            // The first batch's interval holds that batch's single call: ACD and external ACD
            // counts of 1, talk and external duration of 61, time to answer of 5, and nothing
            // abandoned, short-abandoned or interflowed.
            queue_ByIntervalData = ringGroup.IntervalData.GetCreateQueueInterval(interval_StartDT);
            Assert.AreEqual(1, queue_ByIntervalData.ACDCount);
            Assert.AreEqual(0, queue_ByIntervalData.AbandonCount);
            Assert.AreEqual(1, queue_ByIntervalData.ExternalACDCount);
            Assert.AreEqual(0, queue_ByIntervalData.ShortAbandonCount);
            Assert.AreEqual(0, queue_ByIntervalData.TotalTTAbd);
            Assert.AreEqual(0, queue_ByIntervalData.InterflowCount);
            Assert.AreEqual(61, queue_ByIntervalData.TotalTalk);
            Assert.AreEqual(61, queue_ByIntervalData.ExternalACDDuration);
            Assert.AreEqual(5, queue_ByIntervalData.TotalTTAns);

            // The next interval must be all zero, which shows the first batch's figures are booked
            // into one interval and not spread into the following one.
            queue_ByIntervalData = ringGroup.IntervalData.GetCreateNextQueueInterval(interval_StartDT);
            Assert.AreEqual(0, queue_ByIntervalData.ACDCount);
            Assert.AreEqual(0, queue_ByIntervalData.AbandonCount);
            Assert.AreEqual(0, queue_ByIntervalData.ExternalACDCount);
            Assert.AreEqual(0, queue_ByIntervalData.ShortAbandonCount);
            Assert.AreEqual(0, queue_ByIntervalData.TotalTTAbd);
            Assert.AreEqual(0, queue_ByIntervalData.InterflowCount);
            Assert.AreEqual(0, queue_ByIntervalData.TotalTalk);
            Assert.AreEqual(0, queue_ByIntervalData.ExternalACDDuration);
            Assert.AreEqual(0, queue_ByIntervalData.TotalTTAns);

            // This is a time inside the second batch's interval. Its 23 and 7 must equal the
            // Last15Mins values asserted above, and the interval after it must again be empty.
            interval_StartDT = new DateTime(2014, 08, 08, 10, 20, 47);
            queue_ByIntervalData = ringGroup.IntervalData.GetCreateQueueInterval(interval_StartDT);
            Assert.AreEqual(1, queue_ByIntervalData.ACDCount);
            Assert.AreEqual(0, queue_ByIntervalData.AbandonCount);
            Assert.AreEqual(1, queue_ByIntervalData.ExternalACDCount);
            Assert.AreEqual(0, queue_ByIntervalData.ShortAbandonCount);
            Assert.AreEqual(0, queue_ByIntervalData.TotalTTAbd);
            Assert.AreEqual(0, queue_ByIntervalData.InterflowCount);
            Assert.AreEqual(23, queue_ByIntervalData.TotalTalk);
            Assert.AreEqual(23, queue_ByIntervalData.ExternalACDDuration);
            Assert.AreEqual(7, queue_ByIntervalData.TotalTTAns);

            queue_ByIntervalData = ringGroup.IntervalData.GetCreateNextQueueInterval(interval_StartDT);
            Assert.AreEqual(0, queue_ByIntervalData.ACDCount);
            Assert.AreEqual(0, queue_ByIntervalData.AbandonCount);
            Assert.AreEqual(0, queue_ByIntervalData.ExternalACDCount);
            Assert.AreEqual(0, queue_ByIntervalData.ShortAbandonCount);
            Assert.AreEqual(0, queue_ByIntervalData.TotalTTAbd);
            Assert.AreEqual(0, queue_ByIntervalData.InterflowCount);
            Assert.AreEqual(0, queue_ByIntervalData.TotalTalk);
            Assert.AreEqual(0, queue_ByIntervalData.ExternalACDDuration);
            Assert.AreEqual(0, queue_ByIntervalData.TotalTTAns);

            // Back to the first batch's time, this time to check spectrum data.
            // GetIntervalIfExists can return null, so the neighbouring intervals are checked only
            // when they exist.
            interval_StartDT = new DateTime(2014, 08, 08, 9, 25, 47);

            // The interval 15 minutes earlier is optional, but if it exists every column must be
            // zero. The loop uses <= so that the column at MaxBuckets is included.
            QueueSpectrumData queue_SpectrumData = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(interval_StartDT.AddMinutes(-15), SpectrumTypes.Talk);
            if (queue_SpectrumData != null)
            {
                for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.Talk].MaxBuckets; i++)
                {
                    Assert.AreEqual(0, queue_SpectrumData.GetColumn(i));
                }
            }

            queue_SpectrumData = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(interval_StartDT.AddMinutes(-15), SpectrumTypes.ExternalTalk);
            if (queue_SpectrumData != null)
            {
                for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.ExternalTalk].MaxBuckets; i++)
                {
                    Assert.AreEqual(0, queue_SpectrumData.GetColumn(i));
                }
            }

            // There is no null check here: the first batch's Talk interval must exist, or
            // GetColumn throws a NullReferenceException and the test fails.
            queue_SpectrumData = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(interval_StartDT, SpectrumTypes.Talk);
            // Below MaxBuckets the expected shape is a step: columns 0 and 1 hold 0 and every
            // column from 2 upward holds 1. The MaxBuckets column is checked separately and must
            // be 0.
            for (int i = 0; i < ringGroup.Spectrums[SpectrumTypes.Talk].MaxBuckets; i++)
            {
                if (i >= 2)
                    Assert.AreEqual(1, queue_SpectrumData.GetColumn(i));
                else Assert.AreEqual(0, queue_SpectrumData.GetColumn(i));
            }
            Assert.AreEqual(0, queue_SpectrumData.GetColumn(ringGroup.Spectrums[SpectrumTypes.Talk].MaxBuckets));

            // The ExternalTalk spectrum for the same interval has the opposite shape. Every column
            // below MaxBuckets is 0 and only the MaxBuckets column holds 1, matching the 61 of
            // external duration asserted earlier.
            queue_SpectrumData = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(interval_StartDT, SpectrumTypes.ExternalTalk);
            for (int i = 0; i < ringGroup.Spectrums[SpectrumTypes.ExternalTalk].MaxBuckets; i++)
            {
                Assert.AreEqual(0, queue_SpectrumData.GetColumn(i));
            }
            Assert.AreEqual(1, queue_SpectrumData.GetColumn(ringGroup.Spectrums[SpectrumTypes.ExternalTalk].MaxBuckets));

            // The following interval is checked at +15 minutes for both Talk and
            // ExternalTalk. Both may be absent, and if present they must be all zero.
            queue_SpectrumData = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(interval_StartDT.AddMinutes(15), SpectrumTypes.Talk);
            if (queue_SpectrumData != null)
            {
                for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.Talk].MaxBuckets; i++)
                {
                    Assert.AreEqual(0, queue_SpectrumData.GetColumn(i));
                }
            }

            queue_SpectrumData = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(interval_StartDT.AddMinutes(15), SpectrumTypes.ExternalTalk);
            if (queue_SpectrumData != null)
            {
                for (int i = 0; i <= ringGroup.Spectrums[SpectrumTypes.ExternalTalk].MaxBuckets; i++)
                {
                    Assert.AreEqual(0, queue_SpectrumData.GetColumn(i));
                }
            }

            // Now the second batch's interval, whose call had 23 of talk and 23 of external
            // duration.
            interval_StartDT = new DateTime(2014, 08, 08, 10, 20, 47);

            queue_SpectrumData = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(interval_StartDT, SpectrumTypes.Talk);
            // The Talk step's starting index is computed as Credit(7) on the ExternalTalk
            // spectrum, less one. For example, if Credit(7) returned 3, columns 0 and 1 must be 0
            // and columns 2 through MaxBuckets - 1 must be 1.
            int intervalIndex = ringGroup.Spectrums[SpectrumTypes.ExternalTalk].Credit(7) - 1;
            for (int i = 0; i < ringGroup.Spectrums[SpectrumTypes.Talk].MaxBuckets; i++)
            {
                if (i >= intervalIndex)
                    Assert.AreEqual(1, queue_SpectrumData.GetColumn(i));
                else Assert.AreEqual(0, queue_SpectrumData.GetColumn(i));
            }
            // The Talk spectrum's MaxBuckets column stays 0 in both batches' intervals.
            Assert.AreEqual(0, queue_SpectrumData.GetColumn(ringGroup.Spectrums[SpectrumTypes.Talk].MaxBuckets));

            // Here the external duration of 23 gives a step starting at column 6 with the
            // MaxBuckets column at 0. The first batch's 61, by contrast, landed only in the
            // MaxBuckets column.
            queue_SpectrumData = (QueueSpectrumData)ringGroup.SpectrumDataMgr.GetIntervalIfExists(interval_StartDT, SpectrumTypes.ExternalTalk);
            for (int i = 0; i < ringGroup.Spectrums[SpectrumTypes.ExternalTalk].MaxBuckets; i++)
            {
                if (i >= 6)
                    Assert.AreEqual(1, queue_SpectrumData.GetColumn(i));
                else Assert.AreEqual(0, queue_SpectrumData.GetColumn(i));
            }
            Assert.AreEqual(0, queue_SpectrumData.GetColumn(ringGroup.Spectrums[SpectrumTypes.ExternalTalk].MaxBuckets));
        }
    }
}
