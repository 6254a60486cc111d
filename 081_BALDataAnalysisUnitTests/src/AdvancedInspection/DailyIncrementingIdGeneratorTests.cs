/*
 * NUnit tests checking that DailyIncrementingIdGenerator returns distinct ulong ids for repeated
 * requests on one date and when requests move between days, forward, backward and back again. The
 * SetUp method builds a fresh generator before each test, so no test sees ids issued by another.
 * All tests share one date, read from the clock when the fixture object is created.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.AdvancedInspection;
using System;
using System.Collections.Generic;

namespace BAL.DataAnalysis.UnitTests.AdvancedInspection
{
    [TestFixture]
    public class DailyIncrementingIdGeneratorTests
    {
        private DateTime date = DateTime.Now;
        private DailyIncrementingIdGenerator generator;

        [Test]
        public void FirstRequestCreatesIdWithoutEror()
        {
            // The test passes as long as this call throws nothing; the returned id is not checked.
            generator.GetNextId(date);
        }

        [Test]
        public void SecondRequestCreatesNewId()
        {
            ulong id1 = GetNextId();
            ulong id2 = GetNextId();

            Assert.AreNotEqual(id1, id2);
        }

        [Test]
        public void FirstRequestOfNewDayDoesntMatchFirstRequestOfOldDay()
        {
            ulong id1 = GetNextId(date);
            ulong id2 = GetNextId(date.AddDays(1));

            Assert.AreNotEqual(id1, id2);
        }

        [Test]
        public void MovingToNextDayAndBackDoesntGiveSameId()
        {
            ulong id1 = GetNextId(date);
            ulong nextDay = GetNextId(date.AddDays(1));
            ulong id2 = GetNextId(date);

            Assert.AreNotEqual(id1, nextDay);
            Assert.AreNotEqual(id1, id2);
        }

        [Test]
        public void MovingToPreviousDayAndBackDoesntGiveSameId()
        {
            ulong id1 = GetNextId(date);
            ulong previousDay = GetNextId(date.AddDays(-1));
            ulong id2 = GetNextId(date);

            Assert.AreNotEqual(id1, previousDay);
            Assert.AreNotEqual(id1, id2);
        }

        [Test]
        public void MovingSeveralDaysAndBackDoesntGiveSameId()
        {
            // Makes fourteen requests over seven consecutive days, visiting each day twice. Each
            // id must differ from all earlier ones, so returning to a day must never repeat an id.
            List<ulong> foundIds = new List<ulong>();

            for (int i = 0; i < 7; ++i)
            {
                AddOnlyNewId(foundIds, GetNextId(date.AddDays(i)));
            }

            for (int i = 0; i < 7; ++i)
            {
                AddOnlyNewId(foundIds, GetNextId(date.AddDays(i)));
            }
        }

        private static void AddOnlyNewId(ICollection<ulong> foundIds, ulong nextId)
        {
            // Fails the test at the first id that was already seen.
            Assert.AreEqual(false, foundIds.Contains(nextId));
            foundIds.Add(nextId);
        }

        private ulong GetNextId()
        {
            return GetNextId(date);
        }

        private ulong GetNextId(DateTime dateTime)
        {
            return generator.GetNextId(dateTime);
        }

        /// <summary>
        /// Runs before every test, so each test starts with a generator that has issued no ids.
        /// </summary>
        [SetUp]
        public void SetupGenerator()
        {
            generator = new DailyIncrementingIdGenerator();
        }
    }
}
