/*
 * Unit tests that inject one formatted SMDR record and check that a trunk's interval data credits
 * it either as an abandoned call or as an ACD call. Each test reads the private m_IntervalData
 * field of trunk "0011" by reflection and gets or creates the interval for the call time. It then
 * injects the record and asserts on counts and durations. PreDBLoad overrides the base class hook
 * to add the trunk and trunk group.
 */
using System;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using System.Collections.Generic;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
    [TestFixture]
    public class VoiceTrunkStats : StatisticTesterBase
    {
        [Test]
        public void TestAbandonCredited()
        {
            // The call is placed at 08:00 today, and the same value both selects the interval and
            // fills the record's date and time fields.
            DateTime callTime = DateTime.Now.Date.Add(new TimeSpan(8, 0, 0));
            // Five minutes of ringing: Minutes 5 and Seconds 0 print as 0000:05:00 in the record,
            // and TotalSeconds gives the 300 expected in TimeToAbd.
            TimeSpan ringing = new TimeSpan(0, 5, 0);
            // The interval is fetched before injection, so the assertions below read the same
            // object the record updates.
            VoiceTrunkByPeriodData byPeriodData =
                (TypeUtil.GetFieldValue((m_stats as DeviceMgr).Trunks["0011"] as VoiceTrunk, 
                "m_IntervalData") as VoiceTrunkIntervalDataMgr).GetCreateTrunkInterval(callTime);
            Assert.IsNotNull(byPeriodData, "No data interval created");

            // Placeholder 0 supplies the month, day and time, 1 the trunk number left-aligned in
            // six characters after T, and 2 and 3 the two-digit minutes and seconds.
            string rcd = "-{0:MM}/{0:dd} {0:HH:mm:ss}  0000:{2:00}:{3:00} T{1,-6} **** P188 330                    "
                 + "P188                                  001   5555550142           0142               I0014524 A";
            InjectSmdrRecord(string.Format(rcd, callTime, 1, ringing.Minutes, ringing.Seconds), "1");
            Assert.AreEqual(1, byPeriodData.AbandonCount, "ACD call not credited");
            Assert.AreEqual((int) (ringing.TotalSeconds), byPeriodData.TimeToAbd);
        }

        [Test]
        public void TestACDCredited()
        {
            DateTime callTime = DateTime.Now.Date.Add(new TimeSpan(8, 0, 0));
            TimeSpan ringing = new TimeSpan(0, 5, 0);
            VoiceTrunkByPeriodData byPeriodData =
                (TypeUtil.GetFieldValue((m_stats as DeviceMgr).Trunks["0011"] as VoiceTrunk, 
                "m_IntervalData") as VoiceTrunkIntervalDataMgr).GetCreateTrunkInterval(callTime);
            Assert.IsNotNull(byPeriodData, "No data interval created");

            string rcd = "-{0:MM}/{0:dd} {0:HH:mm:ss}  0000:{2:00}:{3:00} T{1,-6} 0007 P250 326 326               "
                 + "S1440                                  001   5555550176           0176               I0010826 A "
                 + "                ";
            InjectSmdrRecord(string.Format(rcd, callTime, 1, ringing.Minutes, ringing.Seconds), "1");
            // Same setup as the abandon test, but this record is expected to raise ACDCount to 1
            // and set ACDDuration to 300 seconds.
            Assert.AreEqual(1, byPeriodData.ACDCount, "ACD call not credited");
            Assert.AreEqual((int) (ringing.TotalSeconds), byPeriodData.ACDDuration);
        }

        /// <summary>
        /// Adds one trunk with ID 1 to Global.YoursiteDS, then a trunk group with an empty name
        /// that holds that trunk's Guid.
        /// </summary>
        protected override void PreDBLoad()
        {
            List<Guid> trunk = new List<Guid>(1);
            trunk.Add(yf.AddTrunk(Global.YoursiteDS, "1"));
            yf.AddTrunkGrp(Global.YoursiteDS, "", trunk.ToArray());
        }
    }
}
