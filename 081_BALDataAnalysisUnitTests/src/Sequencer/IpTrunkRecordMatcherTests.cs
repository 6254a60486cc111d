/*
 * Unit tests for IpTrunkRecordMatcher, covering how it stores SMDR records by call ID, finds an
 * earlier record through a shared or associated call ID, and drops records by time. Init runs
 * before each test and gives it a fresh matcher, shared trunk, queue and agent mocks, and a base
 * time of 08:00 today. Each test builds records through the CreateBasicRecord overloads. Every
 * overload ends in the five-argument version, which fills the mock parser with the IDs and times.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using BAL.DataAnalysis.UnitTests.TestingMocks;

namespace BAL.DataAnalysis.UnitTests.Sequencer
{
    /// <summary>
    /// This is a test class for IpTrunkRecordMatcher and is intended
    /// to contain all IpTrunkRecordMatcher Unit Tests
    /// </summary>
    [TestFixture]
    public class IpTrunkRecordMatcherTests
    {
        private TestingTrunk trunk;
        private TestingQueue queue;
        private TestingAgent agent;

        private DateTime baseTime;
        private IpTrunkRecordMatcher matcher;

        /// <summary>
        /// Used as the call length and as the start offset for follow-on records, so a follow-on
        /// record begins when the first one ends.
        /// </summary>
        private TimeSpan defaultCallDuration = TimeSpan.FromMinutes(5);

        [Test]
        public void AddingSmdrRecordDoesntFail()
        {
            TestingSmdrRecord rec = CreateBasicRecord(baseTime, defaultCallDuration);
            matcher.Add(rec);
            Assert.IsTrue(matcher.Contains(rec.Parser.CallID), "Failed to store call with call ID");
            Assert.AreEqual(1, matcher.StoredRecordCount, "List is wrong length");
        }

        [Test]
        public void GetPreviousRecord_RecordWithMatchingCallId_Linked()
        {
            // The records share call ID "A001123" and differ only in sequence character. The
            // second one runs from 08:05 for 10 minutes and is never added, only looked up.
            TestingSmdrRecord firstRecord = CreateBasicRecord(baseTime, defaultCallDuration, "A001123", 'A');
            matcher.Add(firstRecord);

            TestingSmdrRecord recToMatch = CreateBasicRecord(baseTime.Add(defaultCallDuration), TimeSpan.FromMinutes(10), "A001123", 'B');
            var savedFirstRecord = matcher.GetPreviousRecord(recToMatch);
            Assert.AreEqual(firstRecord, savedFirstRecord);
        }

        [Test]
        public void RecordWithMatchingAssocCallIdIsLinked()
        {
            TestingSmdrRecord firstRecord = CreateBasicRecord(baseTime, defaultCallDuration);
            // This record has its own call ID, "B222222", but gives the first record's default
            // "A123456" as its associated call ID, so any match must come through that
            // association.
            TestingSmdrRecord recToMatch = CreateBasicRecord(baseTime.Add(defaultCallDuration), defaultCallDuration, "B222222", firstRecord.Parser.CallID);
            matcher.Add(firstRecord);
            var savedFirstRecord = matcher.GetPreviousRecord(recToMatch);
            Assert.AreEqual(firstRecord, savedFirstRecord);
        }

        [Test]
        public void RecordWithNoCallIdIsNotAdded()
        {
            // With an empty call ID, the test expects Add to store nothing.
            TestingSmdrRecord rec = CreateBasicRecord(baseTime, defaultCallDuration, "");
            matcher.Add(rec);
            Assert.AreEqual(0, matcher.StoredRecordCount);
        }

        [Test]
        public void RecordWithNoCallIdDoesntMatchAnything()
        {
            TestingSmdrRecord firstRecord = CreateBasicRecord(baseTime, defaultCallDuration);
            // Both the call ID and the associated call ID are empty, so neither key can reach the
            // stored "A123456" record.
            TestingSmdrRecord recToMatch = CreateBasicRecord(baseTime.Add(defaultCallDuration), defaultCallDuration, "", "");
            matcher.Add(firstRecord);
            Assert.IsNull(matcher.GetPreviousRecord(recToMatch));
        }

        [Test]
        public void RecordClearedAfterTimeOut()
        {
            TestingSmdrRecord firstRecord = CreateBasicRecord(baseTime, defaultCallDuration);
            matcher.Add(firstRecord);

            // The cutoff is 08:05:01, one second past the record's generated time of 08:05, so the
            // record counts as old.
            matcher.RemoveOldRecords(baseTime.Add(defaultCallDuration).AddSeconds(1));
            Assert.IsFalse(matcher.Contains(firstRecord.Parser.CallID));
            Assert.AreEqual(0, matcher.StoredRecordCount);
        }

        [Test]
        public void OnlyOldRecordsClearedAfterTimeOut()
        {
            TestingSmdrRecord firstRecord = CreateBasicRecord(baseTime, defaultCallDuration);
            // This record has the same default call ID as the first and runs from 08:01 to 08:06.
            // The cutoff at 08:05:01 removes only the first record, and the shared call ID must
            // stay mapped.
            TestingSmdrRecord secondRecord = CreateBasicRecord(baseTime.AddMinutes(1), defaultCallDuration);
            matcher.Add(firstRecord);
            matcher.Add(secondRecord);

            matcher.RemoveOldRecords(baseTime.Add(defaultCallDuration).AddSeconds(1));
            Assert.IsTrue(matcher.Contains(secondRecord.Parser.CallID), "Incorrectly removed call ID from map");
            Assert.AreEqual(1, matcher.StoredRecordCount, "Wrong number of stored records");
        }

        [Test]
        public void MapClearedAfterMultipleReferencesToSingleCallId()
        {
            TestingSmdrRecord firstRecord = CreateBasicRecord(baseTime, defaultCallDuration);

            TestingSmdrRecord secondRecord = CreateBasicRecord(baseTime.AddMinutes(1), defaultCallDuration);
            matcher.Add(firstRecord);
            matcher.Add(secondRecord);

            // A cutoff of 10:05 is past both records' end times, so the shared call ID entry and
            // the list should both empty.
            matcher.RemoveOldRecords(baseTime.Add(defaultCallDuration).AddHours(2));
            Assert.IsFalse(matcher.Contains(secondRecord.Parser.CallID), "Failed to remove call ID from map");
            Assert.AreEqual(0, matcher.StoredRecordCount, "Failed to clear list");
        }

        [Test]
        public void OldCallsClearedAutomaticallyWhenNewCallAdded()
        {
            // The setting is truncated to whole minutes. The second record starts callLength + 1
            // minutes after 08:00, and the test expects Add alone to drop the older first record
            // without calling RemoveOldRecords.
            int callLength = (int)StatisticGlobal.Settings.CallLengthInMinutes;
            TestingSmdrRecord firstRecord = CreateBasicRecord(baseTime, defaultCallDuration);
            TestingSmdrRecord secondRecord = CreateBasicRecord(baseTime.AddMinutes(callLength + 1), defaultCallDuration);
            matcher.Add(firstRecord);
            matcher.Add(secondRecord);

            Assert.IsTrue(matcher.Contains(secondRecord.Parser.CallID), "Incorrectly removed call ID from map");
            Assert.AreEqual(1, matcher.StoredRecordCount, "Wrong number of stored records");
        }
        
        #region Setup / Teardown

        [SetUp]
        public void Init()
        {
            // These mocks become the calling party, the digits-dialed queue and the called party
            // of every record the tests build.
            trunk = new TestingTrunk
            {
                ID = "9999"
            };

            queue = new TestingQueue
            {
                ID = "P123"
            };

            agent = new TestingAgent
            {
                ID = "1000"
            };


            // Date drops the time of day, so every offset lands on a predictable clock time from
            // 08:00 local.
            baseTime = DateTime.Now.Date.AddHours(8);
            // A new matcher for each test keeps StoredRecordCount at zero when the test starts.
            matcher = new IpTrunkRecordMatcher();
        }

        #endregion

        #region Private Methods

        private TestingSmdrRecord CreateBasicRecord(DateTime recordStart, TimeSpan callDuration)
        {
            // Records built through this overload all share call ID "A123456", which the timeout
            // tests depend on.
            return CreateBasicRecord(recordStart, callDuration, "A123456");
        }

        private TestingSmdrRecord CreateBasicRecord(DateTime recordStart, TimeSpan callDuration, string callId)
        {
            // '\0' stands for no sequence character and "" for no associated call ID.
            return CreateBasicRecord(recordStart, callDuration, callId, '\0', "");
        }

        private TestingSmdrRecord CreateBasicRecord(DateTime recordStart, TimeSpan callDuration, string callId, string assocCallId)
        {
            return CreateBasicRecord(recordStart, callDuration, callId, '\0', assocCallId);
        }

        private TestingSmdrRecord CreateBasicRecord(DateTime recordStart, TimeSpan callDuration, string callId, char callIdSeq)
        {
            return CreateBasicRecord(recordStart, callDuration, callId, callIdSeq, "");
        }

        private TestingSmdrRecord CreateBasicRecord(DateTime recordStart, TimeSpan callDuration, string callId, char callIdSeq, string assocCallId)
        {
            TestingSmdrRecord record = new TestingSmdrRecord
            {
                CallingParty = trunk,
                DigitsDialedQueue = queue,
                CalledParty = agent
            };

            // The record's Parser is cast to the testing parser so its fields can be set. The
            // assert stops the test if the cast yields null.
            TestingSmdrParser parser = record.Parser as TestingSmdrParser;
            Assert.IsNotNull(parser);
            parser.CallID = callId;
            parser.CallIDSeq = callIdSeq;
            parser.AssocCallID = assocCallId;

            parser.RecordTime = recordStart;
            // The generated time is start plus duration, for example 08:00 + 5 min = 08:05, and
            // the removal cutoffs are measured against it.
            parser.RecordGenerated = recordStart.Add(callDuration);

            return record;
        }
        #endregion
    }
}
