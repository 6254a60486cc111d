/*
 * NUnit tests for the per-extension and per-period statistics kept for ring groups, run on
 * fixtures from RingGroupBase (ringGroup, ringGroup2, extns, overflowPoint). The first test places
 * calls through the base class's helper methods in a loop. After each set of calls it compares the
 * per-device data of the first ring group and of ringGroup2 with running totals kept in the test.
 * The second test replays a fixed list of raw records in order. It then checks that the ring
 * group's talk time equals extension 2's ACD duration, both in the running totals and in the
 * interval that holds 10:12:10.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    /// <summary>
    /// Each test expects the data that its own injected records build up, and reads results
    /// directly from the fixture's ring groups and extensions.
    /// </summary>
    [TestFixture]
    class ExtnByRingGroupTests : RingGroupBase
    {
        /// <summary>
        /// Each pass of the inner loop adds one set of calls and asserts on the cumulative totals,
        /// so a miscount shows up at the pass where it happens.
        /// </summary>
        [Test]
        public void RingGroupACDDeviceByDevice()
        {
            /*
                UUT:
                a. Extension by ring group kpis for all extensions:
                b. Extn by ring group talk time
                c. Extn by ring group acd hold time
                d. Extn by ring group acd calls
                e. Abandoned calls
                f. Abandon hold time
                g. Others: this also uses device daily and shouldn't cause regressions. RIDYR 10 and such
                
                Not covered here:
                a. By-day.
                b: Ringing algorithms other than round-robin
                c. Being a ring group as well as an extension.
             */
            ringGroup.RingingAlgorithm = RingAlgorithm.RoundRobin;
            // ShortAbdn is set to 1 before any call is placed, so it is in effect for the
            // abandoned calls placed in the loop.
            ringGroup.ShortAbdn = 1;

            // The date is a fixed calendar day, so the test does not depend on the system clock.
            DateTime ref1 = new DateTime(2014, 07, 25, 9, 12, 27);
            DateTime callTime = ref1;

            // Check multiple days to make sure dates are handled properly.
            for (int dayse = 1; dayse < 2; dayse++ )
            {
                // Set up our counting variables
                var expTalkTime = 0;
                var overflowTalkTime = 0;

                // This is set up so that each extension gets 5 calls from the ring group, and 1 from the direct line
                for (int cnt = 15; cnt < 20; cnt++)
                {
                    // For cnt = 15 the values are talk1 = 60, interflowTalk = 120, talk2 = 150 and
                    // hold2 = 300. Deriving them from cnt makes every pass add a different amount.
                    var talk1 = cnt * 4;
                    var interflowTalk = cnt * 8;
                    var talk2 = cnt * 10;
                    var hold2 = cnt * 20;

                    // place the calls to the ring group and their interflows
                    PlaceRingGroupCall(callTime, talk1, talk2, hold2);
                    PlaceAbandonedCall(callTime.AddMinutes(1), hold2);
                    // The interflow call is the third placement in each set, at two minutes past
                    // callTime.
                    PlaceInterflowToRingGroupCall(callTime.AddMinutes(2), interflowTalk, talk1, hold2);

                    // Extension 0's ACD duration must count both the talk2 and hold2 passed to
                    // PlaceRingGroupCall. For cnt = 15 this is 150 + 300 = 450, and for cnt = 16
                    // it is 450 + 160 + 320 = 930.
                    expTalkTime += (talk2 + hold2);

                    // The "as" cast gives null when no entry exists or when the entry has another
                    // type, and both cases fail the NotNull check.
                    var data = ringGroup.DeviceByDeviceManager.GetData(extns[0]) as AgentByQueueData;
                    Assert.NotNull(data, "The agent by queue object should exist for {0}", extns[0]); 
                    Assert.AreEqual(expTalkTime, data.ACDDuration);
                    // cnt runs from 15 to 19, so cnt - 14 expects 1 to 5 calls, one more on each
                    // pass.
                    Assert.AreEqual(cnt - 14, data.ACDCount);

                    // Indices 1 to 9 are read, so extns must hold at least ten entries. An
                    // extension with no entry passes, but one that has an entry must show zero ACD
                    // calls and zero duration.
                    for (int i = 1; i < 10; i++)
                    {
                        data = ringGroup.DeviceByDeviceManager.GetData(extns[i]) as AgentByQueueData;
                        if (data != null)
                        {
                            Assert.AreEqual(0, data.ACDDuration);
                            Assert.AreEqual(0, data.ACDCount);
                        }
                    }

                    overflowTalkTime += hold2; // since it was abandoned and placed here

                    // For cnt = 15 the expected duration is 300, and for cnt = 16 it is 300 + 320
                    // = 620. The count follows the same 1-to-5 sequence as extension 0.
                    data = ringGroup2.DeviceByDeviceManager.GetData(overflowPoint) as AgentByQueueData;
                    Assert.NotNull(data, "The agent by queue object {0} should exist.", ringGroup2); 
                    Assert.AreEqual(overflowTalkTime, data.ACDDuration);
                    Assert.AreEqual(cnt - 14, data.ACDCount);

                    // Each set starts 10 minutes after the previous one, keeping the calls in time
                    // order.
                    callTime = callTime.AddMinutes(10);
                }

                // With the bound of 2 the outer loop runs only for dayse = 1. Afterwards callTime
                // is set to ref1 plus 24 hours, the same time of day on the following date.
                callTime = ref1.AddHours(24 * dayse);
            }
        }

        /// <summary>
        /// The records hold their own timestamps and date, so the result depends only on this
        /// sequence, not on the clock.
        /// </summary>
        [Test]
        public void RingGroupCompareQueueAndExtensionByPeriod()
        {
            // The records are injected in array order, so reordering them changes the sequence of
            // events the statistics see.
            var records = new[]
                              {
                                  "73R10042020150512",
                                  "INFO----No alarms 2015-05-12 10:05:31 AM",
                                  "--d100531P304   3004   10.47.40.61     system          Query Queue Request",
                                  "--e100531P304   3004   Remove_Path_DND Remove_Path_DND Query Queue",
                                  "--d100531P305   3005   10.47.40.61     system          Query Queue Request",
                                  "--e100531P305   3005   Remove_Path_DND Remove_Path_DND Query Queue",
                                  "--y100547|24|1|50|1003-|214495980|3008|158|7|308|53843F7A5B7214A87E12|||",
                                  "--y100547|25|1|49|1003-|214495980|3001|10|6|308|0|53843F7A5B7214A87E12|||",
                                  "--y100639|26|1|50|1002-|214515788|3017|278|11|0|",
                                  "--y100639|27|1|50|1002-|214515788|3015|270|6|0|",
                                  "--y100643|28|2|51|1002-|214515788|3029|1204|12||",
                                  "--y100643|29|2|51|1002-|214515788|3029|1203|12||",
                                  "--y100643|30|2|51|1002-|214515788|3029|1201|12||",
                                  "--y100643|31|2|51|1002-|214515788|3029|1202|12||",
                                  "--y100643|32|2|51|1002-|214515788|3029|1200|12||",
                                  "--y100822|33|1|50|0890-|214526564|3017|278|6|0|",
                                  "--y100822|34|1|50|0890-|214526564|3015|270|6|0|",
                                  "--y100834|35|2|52|1003-|214371892|3033|1008|13|1|1000||0|",
                                  "--y100840|36|2|52|1003-|214371892|3033|1007|13|1|1000||0|",
                                  "--y100844|37|2|52|0890-|214371892|3033|1008|13|1|1000||0|",
                                  "--y100848|38|2|52|0890-|214371892|3033|1007|13|1|1000||0|",
                                  "--y100856|39|2|52|1002-|214371892|3033|1008|13|1|1000||0|",
                                  "--y100902|40|2|52|1002-|214371892|3033|1007|13|1|1000||0|",
                                  "43R10100120150512",
                                  "--y101128|41|2|52|0893-|214449092|3033|5|13|0||0|",
                                  "--y101128|42|2|52|1002-|0|3033|5|13|1|105||1|",
                                  "--y101128|43|2|52|1003-|0|3033|5|13|0||0|",
                                  "--y101128|44|2|52|1004-|0|3033|5|13|0||0|",
                                  "--y101128|45|2|52|1005-|0|3033|5|13|1|105||1|",
                                  "--y101128|46|2|52|1006-|0|3033|5|13|1|105||1|",
                                  "--y101128|47|2|52|6100-|0|3033|5|13|1|105||1|",
                                  "--y101128|48|2|52|6002-|214453308|3033|5|13|1|105||1|",
                                  "--y101128|49|2|52|6113-|214466700|3033|5|13|0||0|",
                                  "--y101128|50|2|52|6114-|214477772|3033|5|13|0||0|",
                                  "--y101142|51|1|49|1003-|214495980|3010|197|10|318|10|9203|6135550123|Sample Caller|1000||317|228|Sample Caller|3|7|9204|||1000||0|7|9204|||||0|1000|53843F7A5B7214A899CF|||7|9204|1000|Ring Group - 1|1000||0|",
                                  "--y101142|52|1|49|0890-|214526564|3010|197|10|318|10|9203|6135550123|Sample Caller|1000||317|228|Sample Caller|3|7|9204|||1000||0|7|9204|||||0|1000|53843F7A5B7214A899CF|||7|9204|1000|Ring Group - 1|1000||0|",
                                  "--y101142|53|1|49|1002-|214515788|3010|197|10|318|10|9203|6135550123|Sample Caller|1000||317|228|Sample Caller|3|7|9204|||1000||0|7|9204|||||0|1000|53843F7A5B7214A899CF|||7|9204|1000|Ring Group - 1|1000||0|",
                                  "--y101142|54|1|49|1000-|214371892|3032|541|10|318|10|9203|6135550123|Sample Caller|1000||317|228|Sample Caller|3|7|9204|1003|Ring Grp Ext3 Ring G|||0|53843F7A5B7214A899CF|||",
                                  "--y101142|55|1|49|1000-|214371892|3032|541|10|318|10|9203|6135550123|Sample Caller|1000||317|228|Sample Caller|3|7|9204|0890|Hot desk user Hot de|||0|53843F7A5B7214A899CF|||",
                                  "--y101142|56|1|49|1000-|214371892|3032|541|10|318|10|9203|6135550123|Sample Caller|1000||317|228|Sample Caller|3|7|9204|1002|Ring Grp Ext - 2 Rin|||0|53843F7A5B7214A899CF|||",
                                  "--y101210|57|1|49|1000-|214371892|3032|545|6|318|10|9203|6135550123|Sample Caller|||317|228|Sample Caller|3|7|9204|1003|Ring Grp Ext3 Ring G|||318|53843F7A5B7214A899CF|||",
                                  "--y101210|58|1|49|1003-|214495980|3005|78|2|318|10|9203|6135550123|Sample Caller|1000||317|228|Sample Caller|3|7|9204|1003|Ring Grp Ext3 Ring G|1000||0|53843F7A5B7214A899CF|||",
                                  "--y101210|59|1|49|0890-|214526564|3001|5|6|318|0|53843F7A5B7214A899CF|||",
                                  "--y101210|60|1|49|1002-|214515788|3001|5|6|318|0|53843F7A5B7214A899CF|||",
                                  "--y101234|61|1|49|1003-|214495980|3001|10|6|318|0|53843F7A5B7214A899CF|||",
                                  "93R10150120150512",
                                  "43R10200120150512",
                                  "93R10250120150512",
                                  "43R10300120150512",
                                  "93R10350120150512",
                                  "43R10400120150512",
                                  "93R10450120150512",
                                  "43R10500120150512",
                                  "93R10550120150512",
                                  "37K10594710500000400000000000",
                                  "38K10594710400000000000000000",
                                  "39Q1059473040000000000",
                                  "40Q1059473050000040000",
                              };

            // The records are fed one at a time, and each one is processed before the next is
            // injected.
            foreach (var rec in records)
            {
                // This single-argument overload is used here, while other tests in this folder
                // pass a location such as "1" as well.
                InjectRecord(rec);
            }
            
            // This date and time fall on the same day as the injected records. It picks the period
            // bucket to check.
            var ref1 = new DateTime(2015, 05, 12, 10, 12, 10);

            // Need to see 24 seconds talk time on the ring group
            Assert.AreEqual(24, ringGroup.QueueTotals.TotalTalk);

            // GetInterval returns the bucket that holds ref1. The cast gives null if none exists
            // or if it is not ring-group period data.
            var qDataInt = ringGroup.IntervalData.GetInterval(ref1) as RingGroupByPeriodData;
            Assert.NotNull(qDataInt);
            // The bucket must match the running total of 24, so all the talk falls in the one
            // period that holds 10:12:10.
            Assert.AreEqual(24, qDataInt.TotalTalk);


            // And 24 seconds of talk time on extension 2
            Assert.AreEqual(24, extns[2].ExtensionNow.ACDDuration);


            // The same time picks extension 2's bucket, which lets the queue-side and
            // extension-side figures be compared for one period.
            var extDataInt = extns[2].IntervalData.GetInterval(ref1) as ExtnInterval;
            Assert.NotNull(extDataInt);
            // The extension's interval ACD duration must equal the ring group's talk time, both
            // being 24 seconds.
            Assert.AreEqual(24, extDataInt.ACDDuration);
        }
    }
}
