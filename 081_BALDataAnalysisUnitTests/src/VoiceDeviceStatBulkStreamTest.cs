/*
 * Checks that VoiceDeviceStatBulkStream writes chat, email and open-media queue and agent
 * statistics as comma-separated rows into bulk files, one file per table. Each test builds a new
 * stream and fills one statistics object with distinct small numbers, so the column each field
 * lands in can be seen. It builds the expected row from the device key and from dates and times
 * packed as yyyymmdd and hhmmss numbers. It then calls the matching Update method and closes the
 * stream. Finally GetBulkStreamString reads back the last line of the file named after the target
 * table in CurrentDataFilesDir. Comparing tests shows which columns each media type leaves at
 * zero.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using System.IO;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.DataExport;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;

namespace BAL.DataAnalysis.UnitTests
{
    [TestFixture]
    public class VoiceDeviceStatBulkStreamTest
    {
        public TestContext TestContext { get; set; }

        /// <summary>
        /// The twenty chat queue fields get the values 1 to 20. In the row, the first five of them
        /// are scattered among zero columns, while 6 to 20 appear in assignment order at the end.
        /// </summary>
        [Test]
        public void UpdateChatQueueByPeriodStatsTest()
        {
            VoiceDeviceStatBulkStream target = new VoiceDeviceStatBulkStream();

            // The queue is built with null in the third-to-last and last constructor slots. Only
            // its PKey is read later, for the expected row.
            MCCQueue testQueue = new MCCQueue(Guid.NewGuid(), null, "999", "Test", null);

            MCCChatQueueByPeriodData queueData = new MCCChatQueueByPeriodData(testQueue, DateTime.Now);
            // The row's key column comes from the data's Device, and the expected string uses
            // testQueue.PKey. Assigning one to the other makes them match whatever key each object
            // started with.
            queueData.Device.PKey = testQueue.PKey;
            queueData.ServiceCount = 1;
            queueData.Completed = 2;
            queueData.TotalTTAns = 3;
            queueData.CompletedDurationSecs = 4;
            queueData.HoldDurationSecs = 5;
            queueData.HandledByFirstOrUnKnownAgentGroup = 6;
            queueData.HandledBySecondAgentGroup = 7;
            queueData.HandledByThirdAgentGroup = 8;
            queueData.HandledByFourthAgentGroup = 9;
            queueData.InterflowCount = 10;
            queueData.InterflowedTotalDurationSecs = 11;
            queueData.UnavailableCount = 12;
            queueData.ReQueued = 13;
            queueData.TransferredToThisQueue = 14;
            queueData.TransferredToAnotherQueue = 15;
            queueData.TransferredToAnotherAgent = 16;
            queueData.TransferredToNotAnAgentOrQueue = 17;
            queueData.ShortAbandons = 18;
            queueData.LongAbandons = 19;
            queueData.TotalTimeToAbandon = 20;

            // Count positions after the time field, and compare with the email queue test.
            // ServiceCount, Completed, TotalTTAns, CompletedDurationSecs and HoldDurationSecs sit
            // at 5, 7, 8, 9 and 11, the same places email uses. The zeros at 2, 3, 6 and 12 to 15
            // are the columns email fills with DeliveredToQueue, Handled,
            // HandledTotalDurationSecs, RepliedToCount, NoReply, Junk and
            // ContinuingFromAnExistingCase. The last three values, 18 to 20, are ShortAbandons,
            // LongAbandons and TotalTimeToAbandon, which email leaves at 0.
            string expected = string.Format("0,{0},{1},{2},31,0,0,0,1,0,2,3,4,0,5,0,0,0,0,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20"
                , testQueue.PKey, GetBigIntDate(queueData.IntervalTime), GetBigIntTime(queueData.IntervalTime));

            // The boolean result is asserted true before the file is inspected. A false return
            // then fails with its own message rather than with a string mismatch.
            bool updateMccBulkCopyStreamResult = target.UpdateMCCQueueByPeriodStats(queueData);
            // The file is read only after Close, so the comparison sees the row as the closed
            // stream leaves it on disk.
            target.Close();

            Assert.AreEqual(true, updateMccBulkCopyStreamResult, "UpdateChatQueueByPeriodStats returned false.");
            // Chat, email and open-media queue data all go through UpdateMCCQueueByPeriodStats and
            // are read back from this one file. Their expected rows have the same number of
            // fields.
            string resultsString = GetBulkStreamString(target, "tblData_MCC_QueuePerformanceByPeriod");

            Assert.AreEqual(expected, resultsString);
        }

        /// <summary>
        /// Chat agent shift written as an agent event row. Login and logout come from the shift
        /// object, and ten counters are set to 1 through 10.
        /// </summary>
        [Test]
        public void UpdateChatAgentShiftStatsTest()
        {
            VoiceDeviceStatBulkStream target = new VoiceDeviceStatBulkStream();

            Guid id = Guid.NewGuid();
            StatisticMgr statsMgr = null;
            // The helper assigns statsMgr through its ref parameter. The agent built next
            // therefore shares the statistics manager of the server it belongs to.
            MCCMediaServer server = GetTestMccMediaServer(ref statsMgr);
            MCCAgent testAgent = new MCCAgent(id, server, "999", "TEST", statsMgr);
            MCCAgentShifts testAgentShifts = new MCCAgentShifts(testAgent);
            MCCChatAgentShift shift = new MCCChatAgentShift(DateTime.Now, testAgentShifts);

            // As with the queue tests, the shift's Agent key is set to the test agent's key so the
            // first data column is predictable.
            shift.Agent.PKey = testAgent.PKey;
            shift.IdleDurationSecs = 1;
            shift.HandledCount = 2;
            shift.HandledTotalDurationSecs = 3;
            shift.RingingCount = 4;
            shift.RingingDuration = 5;
            shift.MakeBusyCount = 6;
            shift.MakeBusyDurationSecs = 7;
            shift.SystemMakeBusyCount = 8;
            shift.SystemMakeBusyDurationSecs = 9;
            shift.ShortHandledCount = 10;

            // Key, login date, login time, logout date and logout time precede the counters. The
            // four zeros after 3 sit where the email shift test puts CompletedCount,
            // CompletedTotalDurationSecs, HoldCount and HoldTotalDuration. Chat shifts leave those
            // columns empty.
            string expected = string.Format("0,{0},{1},{2},{3},{4},0,1,2,3,0,0,0,0,4,5,6,7,8,9,10,0,0,0,0"
                , shift.Agent.PKey
                , GetBigIntDate(shift.Login)
                , GetBigIntTime(shift.Login)
                , GetBigIntDate(shift.Logout)
                , GetBigIntTime(shift.Logout)
                );

            // Every shift type goes through UpdateMCCAgentEvents into tblData_MCC_AgentEvents.
            bool updateMccBulkCopyStreamResult = target.UpdateMCCAgentEvents(shift);
            target.Close();

            Assert.AreEqual(true, updateMccBulkCopyStreamResult, "UpdateMCCAgentEvents returned false.");
            string resultsString = GetBulkStreamString(target, "tblData_MCC_AgentEvents");
            Assert.AreEqual(expected, resultsString);
        }

        /// <summary>
        /// Chat agent per-period row. It uses the same table and method as the email and open-media
        /// period tests, but fewer fields are set.
        /// </summary>
        [Test]
        public void UpdateChatAgentByPeriodStatsTest()
        {
            VoiceDeviceStatBulkStream target = new VoiceDeviceStatBulkStream();

            Guid id = Guid.NewGuid();
            // The server and statistics manager are built inline here, the same way
            // GetTestMccMediaServer builds them.
            StatisticMgr statsMgr = new jaltaRen.BAL.DataAnalysis.ObjectLinker.ObjectLinkerMgr().StatisticManager;
            MCCMediaServer server = new MCCMediaServer(Guid.NewGuid(), "1", "MCCTestNode", statsMgr) { IsLicensedForVoice = true };
            MCCAgent testAgent = new MCCAgent(id, server, "999", "TEST", statsMgr);
            MCCChatAgentByPeriodData periodData = new MCCChatAgentByPeriodData(testAgent, DateTime.Now);
            periodData.Device.PKey = testAgent.PKey;
            periodData.Shift = 1;
            periodData.IdleDurationSecs = 2;
            periodData.CompletedCount = 3;
            periodData.CompletedTotalDurationSecs = 4;
            periodData.RequeuedCount = 5;
            periodData.ValidAccountCodeCount = 6;
            periodData.MakeBusyCount = 7;
            periodData.MakeBusyDurationSecs = 8;
            periodData.SystemMakeBusyCount = 9;
            periodData.SystemMakeBusyDurationSecs = 10;

            // After the time, Shift, IdleDurationSecs, CompletedCount and
            // CompletedTotalDurationSecs take 1 to 4. The next four zeros are the handled and hold
            // columns the email period test fills with 5 to 8. The two zeros after RequeuedCount
            // (5) are its NoReplyNeeded and Junk columns.
            string expected = string.Format("0,{0},{1},{2},1,2,3,4,0,0,0,0,5,0,0,6,7,8,9,10"
                , testAgent.PKey
                , GetBigIntDate(periodData.IntervalTime)
                , GetBigIntTime(periodData.IntervalTime) 
                );

            bool updateMccBulkCopyStreamResult = target.UpdateMCCAgentByPeriodStats(periodData);
            target.Close();

            Assert.AreEqual(true, updateMccBulkCopyStreamResult, "UpdateMCCAgentByPeriodStats returned false.");
            string resultsString = GetBulkStreamString(target, "tblData_MCC_AgentPerformanceByPeriod");
            Assert.AreEqual(expected, resultsString);
        }

        [Test]
        public void UpdateEmailQueueByPeriodStatsTest()
        {
            VoiceDeviceStatBulkStream target = new VoiceDeviceStatBulkStream();

            // Email and open-media queue data are built on a plain Queue rather than an MCCQueue,
            // with the same nulls in the constructor.
            Queue testQueue = new Queue(Guid.NewGuid(), null, "999", "Test", null);

            MCCEmailQueueByPeriodData queueData = new MCCEmailQueueByPeriodData(testQueue, DateTime.Now);
            queueData.Device.PKey = testQueue.PKey;
            queueData.DeliveredToQueue = 4;
            queueData.Handled = 5;
            queueData.TotalTTAns = 6;
            queueData.ServiceCount = 7;
            queueData.HandledTotalDurationSecs = 8;
            queueData.Completed = 9;
            queueData.CompletedDurationSecs = 10;
            queueData.HoldDurationSecs = 11;
            queueData.NoReply = 12;
            queueData.Junk = 13;
            queueData.ContinuingFromAnExistingCase = 14;
            queueData.HandledByFirstOrUnKnownAgentGroup = 15;
            queueData.HandledBySecondAgentGroup = 16;
            queueData.HandledByThirdAgentGroup = 17;
            queueData.HandledByFourthAgentGroup = 18;
            queueData.InterflowCount = 19;
            queueData.InterflowedTotalDurationSecs = 20;
            queueData.UnavailableCount = 21;
            queueData.ReQueued = 22;
            queueData.TransferredToThisQueue = 23;
            queueData.TransferredToAnotherQueue = 24;
            queueData.TransferredToAnotherAgent = 25;
            queueData.TransferredToNotAnAgentOrQueue = 26;
            queueData.RepliedToCount = 27;
            
            // Column order differs from assignment order. TotalTTAns was set to 6 but appears
            // after Completed (9), and RepliedToCount (27) sits right after HoldDurationSecs (11),
            // ahead of NoReply (12). The three trailing zeros are the abandon columns that only
            // the chat test fills.
            string expected = string.Format("0,{0},{1},{2},28,4,5,0,7,8,9,6,10,0,11,27,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,0,0,0"
                , testQueue.PKey, GetBigIntDate(queueData.IntervalTime), GetBigIntTime(queueData.IntervalTime));

            bool updateMccBulkCopyStreamResult = target.UpdateMCCQueueByPeriodStats(queueData);
            target.Close();
            Assert.AreEqual(true, updateMccBulkCopyStreamResult, "UpdateMCCQueueByPeriodStats returned false.");
            string resultsString = GetBulkStreamString(target, "tblData_MCC_QueuePerformanceByPeriod");
            Assert.AreEqual(expected, resultsString);
        }

        [Test]
        public void UpdateEmailAgentShiftStatsTest()
        {
            // Email shifts fill every counter column the chat shift leaves at zero, so only the
            // trailing four columns stay 0.
            VoiceDeviceStatBulkStream target = new VoiceDeviceStatBulkStream();

            Guid id = Guid.NewGuid();
            StatisticMgr statsMgr = null;
            MCCMediaServer server = GetTestMccMediaServer(ref statsMgr);
            MCCAgent testAgent = new MCCAgent(id, server, "999", "TEST", statsMgr);
            MCCAgentShifts testAgentShifts = new MCCAgentShifts(testAgent);
            MCCEmailAgentShift shift = new MCCEmailAgentShift(DateTime.Now, testAgentShifts);

            shift.Agent.PKey = testAgent.PKey;
            shift.IdleDurationSecs = 1;
            shift.HandledCount = 2;
            shift.HandledTotalDurationSecs = 3;
            shift.CompletedCount = 4;
            shift.CompletedTotalDurationSecs = 5;
            shift.HoldCount = 6;
            shift.HoldTotalDuration = 7;
            shift.RingingCount = 8;
            shift.RingingDuration = 9;
            shift.MakeBusyCount = 10;
            shift.MakeBusyDurationSecs = 11;
            shift.SystemMakeBusyCount = 12;
            shift.SystemMakeBusyDurationSecs = 13;
            shift.ShortHandledCount = 14;

            // Because all fourteen counters are set, the values run 1 to 14 in order. This layout
            // is the reference for reading the zeros in the chat shift row.
            string expected = string.Format("0,{0},{1},{2},{3},{4},0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,0,0,0,0"
                , shift.Agent.PKey
                , GetBigIntDate(shift.Login)
                , GetBigIntTime(shift.Login)
                , GetBigIntDate(shift.Logout)
                , GetBigIntTime(shift.Logout)
                );

            bool updateMccBulkCopyStreamResult = target.UpdateMCCAgentEvents(shift);
            target.Close();

            Assert.AreEqual(true, updateMccBulkCopyStreamResult, "UpdateMCCAgentEvents returned false.");
            string resultsString = GetBulkStreamString(target, "tblData_MCC_AgentEvents");
            Assert.AreEqual(expected, resultsString);
        }

        [Test]
        public void UpdateEmailAgentByPeriodStatsTest()
        {
            VoiceDeviceStatBulkStream target = new VoiceDeviceStatBulkStream();

            Guid id = Guid.NewGuid();
            StatisticMgr statsMgr = null;
            MCCMediaServer server = GetTestMccMediaServer(ref statsMgr);
            MCCAgent testAgent = new MCCAgent(id, server, "999", "TEST", statsMgr);
            // Email agent per-period data fills all sixteen counters. The expected row is
            // therefore a straight run from 1 to 16 after the time.
            MCCEmailAgentByPeriodData periodData = new MCCEmailAgentByPeriodData(testAgent, DateTime.Now);
            periodData.Device.PKey = testAgent.PKey;
            periodData.Shift = 1;
            periodData.IdleDurationSecs = 2;
            periodData.CompletedCount = 3;
            periodData.CompletedTotalDurationSecs = 4;
            periodData.HandledCount = 5;
            periodData.HandledTotalDurationSecs = 6;
            periodData.HoldCount = 7;
            periodData.HoldTotalDuration = 8;
            periodData.RequeuedCount = 9;
            periodData.NoReplyNeeded = 10;
            periodData.Junk = 11;
            periodData.ValidAccountCodeCount = 12;
            periodData.MakeBusyCount = 13;
            periodData.MakeBusyDurationSecs = 14;
            periodData.SystemMakeBusyCount = 15;
            periodData.SystemMakeBusyDurationSecs = 16;

            // This row gives every period column a non-zero value. The chat period test's zeros
            // can be matched against it position by position.
            string expected = string.Format("0,{0},{1},{2},1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16"
                , testAgent.PKey
                , GetBigIntDate(periodData.IntervalTime)
                , GetBigIntTime(periodData.IntervalTime)
                );

            bool updateMccBulkCopyStreamResult = target.UpdateMCCAgentByPeriodStats(periodData);
            target.Close();

            Assert.AreEqual(true, updateMccBulkCopyStreamResult, "UpdateMCCAgentByPeriodStats returned false.");
            string resultsString = GetBulkStreamString(target, "tblData_MCC_AgentPerformanceByPeriod");
            Assert.AreEqual(expected, resultsString);
        }

        [Test]
        public void UpdateFaxQueueByPeriodStatsTest()
        {
            VoiceDeviceStatBulkStream target = new VoiceDeviceStatBulkStream();

            Queue testQueue = new Queue(Guid.NewGuid(), null, "999", "Test", null);

            // Open-media queue data is filled exactly like the email data, except that
            // RepliedToCount is not set.
            MCCOpenMediaQueueByPeriodData queueData = new MCCOpenMediaQueueByPeriodData(testQueue, DateTime.Now);
            queueData.Device.PKey = testQueue.PKey;
            queueData.DeliveredToQueue = 4;
            queueData.Handled = 5;
            queueData.TotalTTAns = 6;
            queueData.ServiceCount = 7;
            queueData.HandledTotalDurationSecs = 8;
            queueData.Completed = 9;
            queueData.CompletedDurationSecs = 10;
            queueData.HoldDurationSecs = 11;
            queueData.NoReply = 12;
            queueData.Junk = 13;
            queueData.ContinuingFromAnExistingCase = 14;
            queueData.HandledByFirstOrUnKnownAgentGroup = 15;
            queueData.HandledBySecondAgentGroup = 16;
            queueData.HandledByThirdAgentGroup = 17;
            queueData.HandledByFourthAgentGroup = 18;
            queueData.InterflowCount = 19;
            queueData.InterflowedTotalDurationSecs = 20;
            queueData.UnavailableCount = 21;
            queueData.ReQueued = 22;
            queueData.TransferredToThisQueue = 23;
            queueData.TransferredToAnotherQueue = 24;
            queueData.TransferredToAnotherAgent = 25;
            queueData.TransferredToNotAnAgentOrQueue = 26;

            // The row is identical to the email queue row except at position 12 after the time.
            // RepliedToCount was left unset there, so the row shows 0 instead of 27.
            string expected = string.Format("0,{0},{1},{2},28,4,5,0,7,8,9,6,10,0,11,0,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,0,0,0"
                , testQueue.PKey, GetBigIntDate(queueData.IntervalTime), GetBigIntTime(queueData.IntervalTime));

            bool updateMccBulkCopyStreamResult = target.UpdateMCCQueueByPeriodStats(queueData);
            target.Close();

            Assert.AreEqual(true, updateMccBulkCopyStreamResult, "UpdateEmailQueueByPeriodStats returned false.");
            string resultsString = GetBulkStreamString(target, "tblData_MCC_QueuePerformanceByPeriod");
            Assert.AreEqual(expected, resultsString);
        }

        [Test]
        public void UpdateOpenMediaAgentshiftStatsTest()
        {
            VoiceDeviceStatBulkStream target = new VoiceDeviceStatBulkStream();

            Guid id = Guid.NewGuid();
            StatisticMgr statsMgr = null;
            MCCMediaServer server = GetTestMccMediaServer(ref statsMgr);
            MCCAgent testAgent = new MCCAgent(id, server, "999", "TEST", statsMgr);
            MCCAgentShifts testAgentShifts = new MCCAgentShifts(testAgent);
            // An open-media shift is filled the same way as the email shift and is expected to
            // produce the same column layout.
            MCCOpenMediaAgentshift shift = new MCCOpenMediaAgentshift(DateTime.Now, testAgentShifts);

            shift.Agent.PKey = testAgent.PKey;
            shift.IdleDurationSecs = 1;
            shift.HandledCount = 2;
            shift.HandledTotalDurationSecs = 3;
            shift.CompletedCount = 4;
            shift.CompletedTotalDurationSecs = 5;
            shift.HoldCount = 6;
            shift.HoldTotalDuration = 7;
            shift.RingingCount = 8;
            shift.RingingDuration = 9;
            shift.MakeBusyCount = 10;
            shift.MakeBusyDurationSecs = 11;
            shift.SystemMakeBusyCount = 12;
            shift.SystemMakeBusyDurationSecs = 13;
            shift.ShortHandledCount = 14;

            string expected = string.Format("0,{0},{1},{2},{3},{4},0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,0,0,0,0"
                , shift.Agent.PKey
                , GetBigIntDate(shift.Login)
                , GetBigIntTime(shift.Login)
                , GetBigIntDate(shift.Logout)
                , GetBigIntTime(shift.Logout)
                );

            bool updateMccBulkCopyStreamResult = target.UpdateMCCAgentEvents(shift);
            target.Close();

            Assert.AreEqual(true, updateMccBulkCopyStreamResult, "UpdateMCCAgentEvents returned false.");
            string resultsString = GetBulkStreamString(target, "tblData_MCC_AgentEvents");
            Assert.AreEqual(expected, resultsString);
        }

        [Test]
        public void UpdateFaxAgentByPeriodStatsTest()
        {
            VoiceDeviceStatBulkStream target = new VoiceDeviceStatBulkStream();

            Guid id = Guid.NewGuid();
            StatisticMgr statsMgr = null;
            MCCMediaServer server = GetTestMccMediaServer(ref statsMgr);
            MCCAgent testAgent = new MCCAgent(id, server, "999", "TEST", statsMgr);
            MCCOpenMediaAgentByPeriodData periodData = new MCCOpenMediaAgentByPeriodData(testAgent, DateTime.Now);
            periodData.Device.PKey = testAgent.PKey;
            periodData.Shift = 1;
            periodData.IdleDurationSecs = 2;
            periodData.CompletedCount = 3;
            periodData.CompletedTotalDurationSecs = 4;
            periodData.HandledCount = 5;
            periodData.HandledTotalDurationSecs = 6;
            periodData.HoldCount = 7;
            periodData.HoldTotalDuration = 8;
            periodData.RequeuedCount = 9;
            periodData.NoReplyNeeded = 10;
            periodData.Junk = 11;
            periodData.ValidAccountCodeCount = 12;
            periodData.MakeBusyCount = 13;
            periodData.MakeBusyDurationSecs = 14;
            periodData.SystemMakeBusyCount = 15;
            periodData.SystemMakeBusyDurationSecs = 16;

            // The open-media period row is expected to match the email period row column for
            // column.
            string expected = string.Format("0,{0},{1},{2},1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16"
                , testAgent.PKey
                , GetBigIntDate(periodData.IntervalTime)
                , GetBigIntTime(periodData.IntervalTime)
                );

            bool updateMccBulkCopyStreamResult = target.UpdateMCCAgentByPeriodStats(periodData);
            target.Close();

            Assert.AreEqual(true, updateMccBulkCopyStreamResult);
            string resultsString = GetBulkStreamString(target, "tblData_MCC_AgentPerformanceByPeriod");
            Assert.AreEqual(expected, resultsString);
        }

        #region Test Helpers

        /// <summary>
        /// Formats a dateTime object as a "bigint" representation of the date.
        /// </summary>
        public Int64 GetBigIntDate(DateTime dateTime)
        {
            // yyyymmdd
            return dateTime.Year * 10000 + dateTime.Month * 100 + dateTime.Day;
        }

        /// <summary>
        /// Formats a dateTime object as a "bigint" representation of the time.
        /// </summary>
        public Int64 GetBigIntTime(DateTime dateTime)
        {
            // hhmmss
            return dateTime.Hour * 10000 + dateTime.Minute * 100 + dateTime.Second;
        }

        /// <summary>
        /// Builds a media server flagged IsLicensedForVoice together with a fresh statistics
        /// manager from a new ObjectLinkerMgr. It hands the manager back through the ref parameter
        /// so the caller can give the same manager to agents on that server.
        /// </summary>
        public MCCMediaServer GetTestMccMediaServer(ref StatisticMgr statsMgr)
        {
            jaltaRen.BAL.DataAnalysis.ObjectLinker.ObjectLinkerMgr linkerMgr = new jaltaRen.BAL.DataAnalysis.ObjectLinker.ObjectLinkerMgr();
            statsMgr = linkerMgr.StatisticManager;
            
            // Each call creates its own linker manager, so tests do not share statistics state
            // through this helper.
            return new MCCMediaServer(Guid.NewGuid(), "1", "MCCTestNode", statsMgr) { IsLicensedForVoice = true };
        }

        #endregion

        #region Statik Helpers
        /// <summary>
        /// Returns the last line of the named bulk file in the stream's data directory. Only that
        /// line is compared, so rows already in the file ahead of it do not affect a test.
        /// </summary>
        private static string GetBulkStreamString(VoiceDeviceStatBulkStream target, string fileName)
        {
            // Stays empty when the file exists but has no lines, so the caller's comparison fails
            // against the expected row.
            string lastLine = "";

            string filePath = Path.Combine(target.CurrentDataFilesDir, fileName);

            if (File.Exists(filePath))
            {
                StreamReader streamReader = new StreamReader(filePath);

                // Peek returns -1 at end of stream. Each pass overwrites lastLine, leaving the
                // final line once the loop ends.
                while (streamReader.Peek() >= 0)
                {
                    lastLine = streamReader.ReadLine();
                }

                streamReader.Close();

                return lastLine;
            }
            else
            {
                // Assert.Fail throws, so a missing file ends the test here with the full path in
                // the message.
                Assert.Fail("The BulkCopy file {0} does not exist. The purpose of this method is to create it and append to it.", filePath);
            }

            // Only reached if Assert.Fail returns without throwing. It gives the method a value on
            // every path the compiler sees.
            return lastLine;
        }

        #endregion
    }
}
