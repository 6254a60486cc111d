using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.UnitTests.Common;
using System;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    /// <summary>
    /// Each test here feeds records for location "1" through the base class and then checks only
    /// the day part of the state machine's ACD time.
    /// </summary>
    [TestFixture]
    public class ClockTests : StatisticTesterBase
    {
        [Test]
        public void ClockAdvancingStaysOnSameDay()
        {
            var ref1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 35, 0);

            // Get location 1 in sync with the current time.
            InjectRecord("1", sim.CreateRefreshRecord(ref1));
            // The login comes 10 minutes after the refresh, at 11:45, so the clock moves forward
            // without getting near midnight.
            InjectRecord("1", sim.CreateACDLogin(ref1.AddMinutes(10), extn.ID, agent.ID, 0));

            // This compares against DateTime.Now rather than ref1, so a run that starts just
            // before midnight and finishes after it can fail.
            Assert.AreEqual(DateTime.Now.Day, m_media.StateMachine.ACDTime.Day);
        }

        [Test]
        public void ClockAdvancingToNextDayRollsOver()
        {
            // 23:35 is chosen so that a 30 minute step lands at 00:05 on the following day.
            var ref1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 35, 0);

            // Get location 1 in sync with the current time.
            InjectRecord("1", sim.CreateRefreshRecord(ref1));
            InjectRecord("1", sim.CreateACDLogin(ref1.AddMinutes(30), extn.ID, agent.ID, 0));            

            // The clock has to cross midnight here: 23:35 plus 30 minutes is 00:05, so the
            // expected day is today plus one.
            Assert.AreEqual(DateTime.Now.AddDays(1).Day, m_media.StateMachine.ACDTime.Day);
        }

        [Test]
        public void ClockAccidentalRollbackStaysOnSameDay()
        {
            // This starts late in the day so that a small step backwards could be misread as a
            // forward jump through midnight.
            var ref1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 35, 0);

            // Get location 1 in sync with the current time.
            InjectRecord("1", sim.CreateRefreshRecord(ref1));      
            
            // subtract 1 minute from the time
            InjectRecord("1", sim.CreateACDLogin(ref1.AddMinutes(-1), extn.ID, agent.ID, 0));

            // A record one minute earlier, at 23:34, must not push the clock onto the next day.
            Assert.AreEqual(DateTime.Now.Day, m_media.StateMachine.ACDTime.Day);
        }

        [Test]
        public void ClockAccidentalRollbackOnTheHourStaysOnSameDay()
        {
            // On the hour, one second earlier is 21:59:59, so the hour field changes as well as
            // the minutes and seconds.
            var ref1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 22, 00, 00);

            // Get location 1 in sync with the current time.
            InjectRecord("1", sim.CreateRefreshRecord(ref1));   

            // subtract 1 second to make sure we didn't rollback AN HOUR last time.
            InjectRecord("1", sim.CreateACDLogin(ref1.AddSeconds(-1), extn.ID, agent.ID, 0));            

            // The hour goes from 22 to 21 here, and the day still has to stay the same.
            Assert.AreEqual(DateTime.Now.Day, m_media.StateMachine.ACDTime.Day);
        }

        [Test]
        public void ClockAccidentalRollbackOnThe23rdHourStaysOnSameDay()
        {
            // One second before 23:00 is 22:59:59, which checks the rollback at the last hour
            // before midnight.
            var ref1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 00, 00);

            // Get location 1 in sync with the current time.
            InjectRecord("1", sim.CreateRefreshRecord(ref1));   

            // subtract 1 second to make sure we didn't rollback AN HOUR last time.
            InjectRecord("1", sim.CreateACDLogin(ref1.AddSeconds(-1), extn.ID, agent.ID, 0));            

            // The day must not change even though the step backwards also crosses an hour
            // boundary.
            Assert.AreEqual(DateTime.Now.Day, m_media.StateMachine.ACDTime.Day);
        }


    }
}
