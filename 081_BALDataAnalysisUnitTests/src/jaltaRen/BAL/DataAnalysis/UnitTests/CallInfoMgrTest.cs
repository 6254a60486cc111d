/*
 * NUnit tests for the call-analysis engine. One test checks how time is bucketed into minute
 * intervals. The others feed ACD and SMDR record strings through a CallInfoMgr and inspect the
 * CallInfo it builds. [SetUp] creates a blank site, a license-loaded StatisticMgr with a
 * conversation tracker, and an SMDRRecordMatcher before every test. GetACDRecord or GetSMDRRecord
 * first parses and pre-processes each record against one media server and one CallSequencer, then
 * CallInfoMgr.ProcessRecord receives it in scenario order, so the order of calls defines the call
 * history. The SetUpBasicTest and SetUpBasePFWKTTest helpers store the queue, agent, extension,
 * manager and resulting call in fields for the tests to assert on, sometimes reaching private
 * members through reflection.
 */
#region Using directives

using System;
using System.Collections.Generic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using System.Linq;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Reflection;

#endregion
namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
    [TestFixture]
    public class CallInfoMgrTest
    {
        /// <summary>
        /// StatisticMgr loaded in Setup; m_dm below refers to this same object, and the tests use
        /// both names interchangeably.
        /// </summary>
        StatisticMgr m_statsMgr;
        /// <summary>
        /// ACD simulation stream for media ID "1", used to generate record strings for
        /// classification-code, worktimer and MKB events.
        /// </summary>
        SX2KACDSimulationStream sim;
        StatisticMgr m_dm;
        /// <summary>
        /// Matcher used by the GetSMDRRecord calls that pass this field; some tests declare a local
        /// matcher with the same name that hides it.
        /// </summary>
        SMDRRecordMatcher recordMatcher;
        /// <summary>
        /// queue, agent, extn and call are assigned by the setup helpers, not by Setup, so a test
        /// must run a helper before reading them.
        /// </summary>
        VoiceQueue queue;
        VoiceAgent agent;
        VoiceExtn extn;
        CallInfo call;
        /// <summary>
        /// Sequencer, manager and media server read by InjectACDRecord; each setup helper replaces
        /// them.
        /// </summary>
        CallSequencer callSequencer;
        CallInfoMgr callInfoMgr;
        MediaServer mediaServer;
        /// <summary>
        /// Second agent that only takes the requeued leg in SetUpBasicTest; the device-list test
        /// checks that it stays out of the main call.
        /// </summary>
        VoiceAgent requeueAgent;

        /// <summary>
        /// NUnit runs this before every test, so each test starts with a new site, statistics
        /// manager and matcher.
        /// </summary>
        [SetUp]
        public void Setup()
        {

            YoursiteFactory dsFactory = new YoursiteFactory();
            // Replaces the global site data, so devices and codes added by an earlier test are not
            // visible to the next one.
            Global.YoursiteDS = dsFactory.CreateBlankOnlySite();
            sim = new SX2KACDSimulationStream("1", new SX2KACDParser());

            // Two nodes numbered 1 and 2 are added; the tests later fetch media server "1" with
            // GetMedia.
            dsFactory.AddNode(Global.YoursiteDS, 1, Guid.Empty);
            dsFactory.AddNode(Global.YoursiteDS, 2, Guid.Empty);

            m_statsMgr = new StatisticMgr();

            // The license values are set before Load, which receives them; the test stops here if
            // Load returns false.
            LicenseInformation licenseInfo = new LicenseInformation();
            licenseInfo.TotalCCPremiumEmployeeLicenses = 100;
            licenseInfo.IsLicensedForCCNetworkLicense = true;
            licenseInfo.SetAllocation(new LicenseAllocation());
            m_statsMgr.HideInReportPhoneNumbers = new PhoneNumberCollection();

            Assert.IsTrue(m_statsMgr.Load(licenseInfo));

            // The cast yields the same instance as m_statsMgr; that instance goes to the tracker,
            // the CallInfoMgr constructors and each AccCode.
            m_dm = m_statsMgr as StatisticMgr;
            m_statsMgr.CallTracking = new ConversationTracker(m_dm);


            recordMatcher = new SMDRRecordMatcher();

        }

        #region MinuteInterval and MinuteIntervalManager tests

        [Test]
        public void TestCallTimeIntervalManager()
        {

            // One start time is bucketed with several interval lengths. The expected start is the
            // time of day rounded down to a multiple of the length, and the offset is the
            // interval's index within the day. For 20 minutes, 14:55:30 gives 14:40 to 15:00, and
            // 880 / 20 = 44.
            DateTime startDate = new DateTime(2008, 1, 20, 14, 55, 30);
            List<string> testStrData = new List<string>();
            testStrData.Add("This Interval Starts Should start at Jan 20, 2008 at 2:50 PM");
            MinuteIntervalManager<string> testStrMgr = new MinuteIntervalManager<string>(20);
            MinuteInterval<string> newInterval = testStrMgr.GetCreateInterval(startDate);
            newInterval.Credit(testStrData.First());
            ValidateCallTimeIntervalTestResults(newInterval, new DateTime(2008, 1, 20, 14, 40, 00), new DateTime(2008, 1, 20, 15, 0, 00), testStrData, 44);

            Guid testGuid = Guid.NewGuid();
            List<Guid> testGuidData = new List<Guid>();
            testGuidData.Add(testGuid);
            // With 90-minute intervals, 14:55:30 falls in 13:30 to 15:00, and 810 / 90 = 9.
            MinuteIntervalManager<Guid> testGuidMgr = new MinuteIntervalManager<Guid>(90);
            MinuteInterval<Guid> testGuidInterval = testGuidMgr.GetCreateInterval(startDate);
            testGuidInterval.Credit(testGuid);
            ValidateCallTimeIntervalTestResults(testGuidInterval, new DateTime(2008, 1, 20, 13, 30, 00), new DateTime(2008, 1, 20, 15, 0, 00), testGuidData, 9);

            int testInt = 255;
            List<int> testIntData = new List<int>();
            testIntData.Add(testInt);
            // With 240-minute intervals the bucket is 12:00 to 16:00, offset 720 / 240 = 3.
            MinuteIntervalManager<int> testIntMgr = new MinuteIntervalManager<int>(240);
            MinuteInterval<int> testIntInterval = testIntMgr.GetCreateInterval(startDate);
            testIntInterval.Credit(testInt);
            ValidateCallTimeIntervalTestResults(testIntInterval, new DateTime(2008, 1, 20, 12, 00, 00), new DateTime(2008, 1, 20, 16, 00, 00), testIntData, 3);

            float testFloat = 2.5F;
            List<float> testFloatData = new List<float>();
            testFloatData.Add(testFloat);
            MinuteIntervalManager<float> testFloatMgr = new MinuteIntervalManager<float>(15);
            // With 15-minute intervals and an early-morning time, 02:55:30 gives 02:45 to 03:00,
            // offset 165 / 15 = 11.
            MinuteInterval<float> testFloatInterval = testFloatMgr.GetCreateInterval(new DateTime(2008, 1, 20, 2, 55, 30));
            testFloatInterval.Credit(testFloat);
            ValidateCallTimeIntervalTestResults(testFloatInterval, new DateTime(2008, 1, 20, 2, 45, 00), new DateTime(2008, 1, 20, 3, 0, 00), testFloatData, 11);

            List<Guid> testMultipleIntervalGuidDataOne = new List<Guid>();
            List<Guid> testMultipleIntervalGuidDataTwo = new List<Guid>();
            // One manager serves two times in adjacent 90-minute intervals; each interval must
            // keep only the values credited to it.
            MinuteIntervalManager<Guid> testMultipleIntervalGuidMgr = new MinuteIntervalManager<Guid>(90);

            MinuteInterval<Guid> testFirstMultipeIntervalDay = testMultipleIntervalGuidMgr.GetCreateInterval(new DateTime(2008, 1, 20, 14, 55, 30));
            // 15:15:20 lies in 15:00 to 16:30, offset 900 / 90 = 10.
            MinuteInterval<Guid> testSecondMultipeIntervalDay = testMultipleIntervalGuidMgr.GetCreateInterval(new DateTime(2008, 1, 20, 15, 15, 20));

            Guid firstValueToCredit = Guid.NewGuid();
            testFirstMultipeIntervalDay.Credit(firstValueToCredit);
            testMultipleIntervalGuidDataOne.Add(firstValueToCredit);

            Guid secondValueToCredit = Guid.NewGuid();
            testFirstMultipeIntervalDay.Credit(secondValueToCredit);
            testMultipleIntervalGuidDataOne.Add(secondValueToCredit);

            Guid thirdValueToCredit = Guid.NewGuid();
            testFirstMultipeIntervalDay.Credit(thirdValueToCredit);
            testMultipleIntervalGuidDataOne.Add(thirdValueToCredit);

            Guid firstValueToCreditInterval2 = Guid.NewGuid();
            testSecondMultipeIntervalDay.Credit(firstValueToCreditInterval2);
            testMultipleIntervalGuidDataTwo.Add(firstValueToCreditInterval2);

            Guid secondValueToCreditInterval2 = Guid.NewGuid();
            testSecondMultipeIntervalDay.Credit(secondValueToCreditInterval2);
            testMultipleIntervalGuidDataTwo.Add(secondValueToCreditInterval2);

            ValidateCallTimeIntervalTestResults(testFirstMultipeIntervalDay, new DateTime(2008, 1, 20, 13, 30, 00), new DateTime(2008, 1, 20, 15, 0, 00), testMultipleIntervalGuidDataOne, 9);
            ValidateCallTimeIntervalTestResults(testSecondMultipeIntervalDay, new DateTime(2008, 1, 20, 15, 00, 00), new DateTime(2008, 1, 20, 16, 30, 00), testMultipleIntervalGuidDataTwo, 10);

        }


        /// <summary>
        /// Compares start and end field by field down to whole seconds, so sub-second parts are
        /// ignored. It only checks that each expected value is in Data, not that Data holds nothing
        /// else. Dirty must be true after a Credit.
        /// </summary>
        private static void ValidateCallTimeIntervalTestResults<T>(MinuteInterval<T> interval, DateTime expectedStart, DateTime expectedEnd, IEnumerable<T> expectedData, short expectedOffset)
        {
            Assert.IsNotNull(interval);
            Assert.IsTrue(interval.Start.Year == expectedStart.Year);
            Assert.IsTrue(interval.Start.Month == expectedStart.Month);
            Assert.IsTrue(interval.Start.Day == expectedStart.Day);
            Assert.IsTrue(interval.Start.Hour == expectedStart.Hour);
            Assert.IsTrue(interval.Start.Minute == expectedStart.Minute);
            Assert.IsTrue(interval.Start.Second == expectedStart.Second);

            Assert.IsTrue(interval.End.Year == expectedEnd.Year);
            Assert.IsTrue(interval.End.Month == expectedEnd.Month);
            Assert.IsTrue(interval.End.Day == expectedEnd.Day);
            Assert.IsTrue(interval.End.Hour == expectedEnd.Hour);
            Assert.IsTrue(interval.End.Minute == expectedEnd.Minute);
            Assert.IsTrue(interval.End.Second == expectedEnd.Second);

            Assert.IsTrue(interval.Offset == expectedOffset);
            foreach (T testData in expectedData)
            {
                Assert.IsTrue(interval.Data.Contains(testData));
            }
            Assert.IsTrue(object.Equals(interval.Dirty, true));
        }
        #endregion


        #region Manager Tests

        /// <summary>
        /// Builds one queue call from ringing through note, SMDR record, worktimer and end. It
        /// checks that two lookups with different times and keys return the same call, that events
        /// keep their raw record, and that the note text survives.
        /// </summary>
        [Test]
        public void TestCallInfoMgrGetCallInfoObject()
        {

            CallInfoMgr callInfoManager = new CallInfoMgr(m_dm);

            MediaServer mediaServer = m_dm.GetMedia("1");

            // Sets every media server's clock to midnight of the day used in the GetCallInfo
            // lookups below.
            m_statsMgr.SetAllMediaServersTime(new DateTime(2007, 7, 13, 0, 0, 0));
            
            // add the extn to the data manager
            m_statsMgr.Extns.Add("0011126", new VoiceExtn(Guid.NewGuid(), mediaServer, "1126", "Lee Morgan", m_statsMgr));
            
            // add the queue to the data manager
            m_statsMgr.Queues.Add("0011920", new VoiceQueue(Guid.NewGuid(), mediaServer, "P192", "Dial 0 Queue", m_statsMgr));
            
            // add the agent to the data manager
            m_statsMgr.Agents.Add("0012050", new VoiceAgent(Guid.NewGuid(), mediaServer, "2050", "Lee Morgan", m_statsMgr));

            // an object to do call sequencing -- this is state info but in the real world of production everything would be on the same server
            CallSequencer call_seq = new CallSequencer();

            // an object to do record matching, this a global object that is shared across all media servers
            SMDRRecordMatcher recordMatcher = new SMDRRecordMatcher();

            // Each record passes through GetACDRecord, which asserts that it parses and
            // pre-processes. It then goes to the manager in time order, always with the same
            // sequencer.
            callInfoManager.ProcessRecord(GetACDRecord("55T111538P192   2050   00", mediaServer, call_seq));

            callInfoManager.ProcessRecord(GetACDRecord("57G111547P192   2050   00", mediaServer, call_seq));

            // This lookup runs before the extension has joined the call, so extn is null and only
            // the agent id is given.
            CallInfo call = callInfoManager.GetCallInfo("1", new DateTime(2007, 7, 13, 11, 15, 47), null, "2050");

            callInfoManager.ProcessRecord(GetACDRecord("60N1115551126   2050   00", mediaServer, call_seq));

            callInfoManager.ProcessRecord(GetACDRecord("--a1115591126   2050   AAAAABBBBBCCCCCDDDDD   10.1.3.33:5492          Hello Mary Check Me out", mediaServer, call_seq));

            // The SMDR record is matched with the local matcher declared above, not the field.
            callInfoManager.ProcessRecord(GetSMDRRecord(2007, " 07/13 11:15:47  0000:00:14 T8101   0009 P192 105 105                2050           X X9999                001   5555550123           7777               C0017573 A C0017924        ", mediaServer, call_seq, recordMatcher));

            callInfoManager.ProcessRecord(GetACDRecord("62L1116011126   2050   00", mediaServer, call_seq));

            callInfoManager.ProcessRecord(GetACDRecord("63M1116081126   2050   00", mediaServer, call_seq));

            // Second lookup, with a later time and the extension now set.
            CallInfo call1 = callInfoManager.GetCallInfo("1", new DateTime(2007, 7, 13, 11, 15, 57), "1126", "2050");

            // Both lookups must resolve to the same call id. The first event must hold the first
            // record processed, as an IACDRecord whose parser still carries the raw string.
            Assert.IsTrue(call.GlobalCallID == call1.GlobalCallID);
            Assert.IsTrue( (call.CallEvents[0].Record as IACDRecord) != null );
            Assert.IsTrue((call.CallEvents[0].Record as IACDRecord).Parser.Record == "55T111538P192   2050   00");

            bool found = false;
            // Stops at the first CallNote event; found stays false if there is none or if its text
            // differs from the trailing text of the note record.
            foreach (CallEvent currentCallEvent in call1.CallEvents)
            {
                if (currentCallEvent.EventType == CallEventType.CallNote)
                {
                    found = (currentCallEvent.Record as IACDRecord).Parser.CallInfo == "Hello Mary Check Me out";
                    break;
                }

            }
            Assert.IsTrue(found);
        }

        /// <summary>
        /// Checks that a classification-code record from the simulator, processed during the
        /// worktimer, is linked to the call.
        /// </summary>
        [Test]
        public void CallClassificationRecordAssociated_ACDRecord()
        {
            DateTime baseTime = new DateTime(2007, 7, 13, 11, 15, 38);

            CallInfoMgr callInfoManager = new CallInfoMgr(m_dm);

            MediaServer mediaServer = m_dm.GetMedia("1");

            m_statsMgr.SetAllMediaServersTime(new DateTime(2007, 7, 13, 0, 0, 0));

            // add the extn to the data manager
            m_statsMgr.Extns.Add("0011126", new VoiceExtn(Guid.NewGuid(), mediaServer, "1126", "Lee Morgan", m_statsMgr));

            // add the queue to the data manager
            m_statsMgr.Queues.Add("0011920", new VoiceQueue(Guid.NewGuid(), mediaServer, "P192", "Dial 0 Queue", m_statsMgr));

            // add the agent to the data manager
            m_statsMgr.Agents.Add("0012050", new VoiceAgent(Guid.NewGuid(), mediaServer, "2050", "Lee Morgan", m_statsMgr));

            // Add a classification code to the media server
            AccCode accCode = new AccCode(Guid.NewGuid(), "1", "1", m_dm, true, Guid.Empty);
            // The key is the Guid string followed by the code id; the assertion confirms
            // GetAccCode("1", Guid.Empty) finds this entry before the scenario depends on it.
            m_statsMgr.AccCodes.Add(Guid.Empty.ToString() + "1", accCode);
            Assert.IsNotNull(m_statsMgr.GetAccCode("1", Guid.Empty), "Classification code not successfully entered");


            // Stamped 25 seconds after baseTime, for extension 1126 and agent 2050, carrying
            // accCode.ID.
            string classificationRecord = sim.CreateMiTAIExtnAddClassificationCode(baseTime.AddSeconds(25), "1126", "2050", accCode.ID);

            // an object to do call sequencing -- this is state info but in the real world of production everything would be on the same server
            CallSequencer call_seq = new CallSequencer();

            callInfoManager.ProcessRecord(GetACDRecord("55T111538P192   2050   00", mediaServer, call_seq));
            callInfoManager.ProcessRecord(GetACDRecord("57G111547P192   2050   00", mediaServer, call_seq));

            // Fetched before the later records; the final assertions read this same object, so
            // later processing must update it in place.
            CallInfo call = callInfoManager.GetCallInfo("1", new DateTime(2007, 7, 13, 11, 15, 47), null, "2050");

            //the call object should not be null
            Assert.IsNotNull(call, "Unable to load call");

            callInfoManager.ProcessRecord(GetACDRecord("60N1115551126   2050   00", mediaServer, call_seq));
            callInfoManager.ProcessRecord(GetACDRecord("--a1115591126   2050   1190   10.1.3.33:5492          Hello Mary Check Me out", mediaServer, call_seq));

            callInfoManager.ProcessRecord(GetSMDRRecord(2007, " 07/13 11:15:47  0000:00:14 T8101   0009 P192 105 105                2050           X X9999                001   5555550123           7777               C0017573 A C0017924        ", mediaServer, call_seq, recordMatcher));

            callInfoManager.ProcessRecord(GetACDRecord("62L1116011126   2050   00", mediaServer, call_seq));

            // Processed between the worktimer record and the final record.
            callInfoManager.ProcessRecord(GetACDRecord(classificationRecord, mediaServer, call_seq));

            callInfoManager.ProcessRecord(GetACDRecord("63M1116081126   2050   00", mediaServer, call_seq));

            //the call should now contain the classification code record 'linked' to it
            Assert.IsTrue(call.ContainsClassificationCodes, "Failed to add classification code to list");
            Assert.AreEqual(1, call.ClassificationCodes.Length, "Incorrect number of classification codes");
            // AreSame requires the very AccCode instance registered above, not an equal copy.
            Assert.AreSame(accCode, call.ClassificationCodes[0], "Got wrong classification code");

            // Classification code should exist in call events
            Assert.AreEqual(7, call.CallEvents.Count, "Wrong number of call events");
        }

        /// <summary>
        /// Here the code travels in an SMDR record: the first SMDR record carries "1" in the slot
        /// that CreateSmdrRecord fills from accountCode, and a second SMDR record follows the note.
        /// </summary>
        [Test]
        public void CallClassificationRecordAssociated_SMDRRecord()
        {
            DateTime baseTime = new DateTime(2007, 7, 13, 11, 15, 38);

            CallInfoMgr callInfoManager = new CallInfoMgr(m_dm);

            MediaServer mediaServer = m_dm.GetMedia("1");

            m_statsMgr.SetAllMediaServersTime(new DateTime(2007, 7, 13, 0, 0, 0));

            // add the extn to the data manager
            m_statsMgr.Extns.Add("0011126", new VoiceExtn(Guid.NewGuid(), mediaServer, "1126", "Lee Morgan", m_statsMgr));

            // add the queue to the data manager
            m_statsMgr.Queues.Add("0011920", new VoiceQueue(Guid.NewGuid(), mediaServer, "P192", "Dial 0 Queue", m_statsMgr));

            // add the agent to the data manager
            m_statsMgr.Agents.Add("0012050", new VoiceAgent(Guid.NewGuid(), mediaServer, "2050", "Lee Morgan", m_statsMgr));

            // Add a classification code to the media server
            AccCode accCode = new AccCode(Guid.NewGuid(), "1", "1", m_dm, true, Guid.Empty);
            m_statsMgr.AccCodes.Add(Guid.Empty.ToString() + "1", accCode);
            Assert.IsNotNull(m_statsMgr.GetAccCode("1", Guid.Empty), "Classification code not successfully entered");

            SX2KSMDRParser parser = new SX2KSMDRParser(2007);
            SX2KSMDRSimulationStream_GoldenRules smdrSim = new SX2KSMDRSimulationStream_GoldenRules(mediaServer.ID, parser);

            // an object to do call sequencing -- this is state info but in the real world of production everything would be on the same server
            CallSequencer call_seq = new CallSequencer();

            callInfoManager.ProcessRecord(GetACDRecord("55T111538P192   2050   00", mediaServer, call_seq));
            callInfoManager.ProcessRecord(GetACDRecord("57G111547P192   2050   00", mediaServer, call_seq));

            callInfoManager.ProcessRecord(GetSMDRRecord(2007, " 07/13 11:15:50  0000:00:14 T8101   0000 P192 105 105                2050           X X9999              1 001   5555550123           7777               C0017573 A C0017924        ", mediaServer, call_seq, recordMatcher));

            callInfoManager.ProcessRecord(GetACDRecord("60N1115551126   2050   00", mediaServer, call_seq));
            callInfoManager.ProcessRecord(GetACDRecord("--a1115591126   2050   1190   10.1.3.33:5492          Hello Mary Check Me out", mediaServer, call_seq));

            // A second SMDR record for the same queue and agent, 3 seconds long.
            callInfoManager.ProcessRecord(GetSMDRRecord(2007, " 07/13 11:15:47  0000:00:03 T8101   0009 P192 105 105                2050           X X9999                001   5555550123           7777               C0017573 A C0017924        ", mediaServer, call_seq, recordMatcher));

            callInfoManager.ProcessRecord(GetACDRecord("62L1116041126   2050   00", mediaServer, call_seq));
            callInfoManager.ProcessRecord(GetACDRecord("63M1116081126   2050   00", mediaServer, call_seq));

            // Looked up by a time one second after baseTime, not an exact record time.
            CallInfo call = callInfoManager.GetCallInfo("1", new DateTime(2007, 7, 13, 11, 15, 39), null, "2050");

            //the call object should not be null
            Assert.IsNotNull(call, "Unable to load call");

            //the call should now contain the classification code record 'linked' to it
            Assert.IsTrue(call.ContainsClassificationCodes, "Failed to add classification code to list");
            // Exactly one code must be linked, even though the call has two SMDR records.
            Assert.AreEqual(1, call.ClassificationCodes.Length, "Incorrect number of classification codes");
            Assert.AreSame(accCode, call.ClassificationCodes[0], "Got wrong classification code");

            // Classification code should exist in call events
            Assert.AreEqual(8, call.CallEvents.Count, "Wrong number of call events");
        }

        /// <summary>
        /// Basic scenario with an unrelated call during the worktimer; five events are expected in
        /// total.
        /// </summary>
        [Test]
        public void CallInfoLinksEndWorktimerWithIntermediateEvent()
        {
            SetUpBasicTest(false, true);
            Assert.AreEqual(5, call.CallEvents.Count, "Incorrect number of call events");
            
            // Last event should be end w/t since intervening call does not link
            Assert.AreEqual(CallEventType.FinishWorktimer, call.CallEvents[4].EventType, "Last event is of wrong type");
        }

        /// <summary>
        /// Without IncludeWorkTimer the duration is the SMDR talk time 0000:56:50, which is 56 × 60
        /// + 50 = 3410 seconds.
        /// </summary>
        [Test]
        public void CallInfoDurationNotIncludingWorktimerTest()
        {
            SetUpBasicTest(false, false);
            Assert.AreEqual(3410, call.Duration, "Call duration incorrect");
        }

        /// <summary>
        /// With IncludeWorkTimer set on the queue the duration becomes 3530, which is 120 seconds
        /// more than the 3410 without it.
        /// </summary>
        [Test]
        public void CallInfoDurationIncludingWorktimerTest()
        {
            SetUpBasicTest(true, false);
            Assert.AreEqual(3530, call.Duration, "Call duration incorrect");
        }

        /// <summary>
        /// Reads the private device set, which must contain exactly agent, extension and queue.
        /// </summary>
        [Test]
        public void AffectedDeviceListTest()
        {
            SetUpBasicTest(false, false);
            HashSet<Device> deviceList = GetDeviceList(call);
            Assert.IsNotNull(deviceList, "List of affected devices should not be null");
            Assert.AreEqual(3, deviceList.Count, "Incorrect number of devices in list");
            Assert.IsTrue(deviceList.Contains(agent), "Device list should contain agent");
            Assert.IsTrue(deviceList.Contains(extn), "Device list should contain extn");
            Assert.IsTrue(deviceList.Contains(queue), "Device list should contain queue");
        }

        /// <summary>
        /// AddSummaryEvent must add exactly one Summary event whose duration equals the call's
        /// Duration.
        /// </summary>
        [Test]
        public void SummaryEventTest()
        {
            SetUpBasicTest(false, false);
            call.AddSummaryEvent();
            CallEvent[] summaryEvents = call.CallEvents.FindAll(current => current.EventType == CallEventType.Summary).ToArray();
            Assert.AreEqual(1, summaryEvents.Length, "Incorrect number of summary events");
            Assert.AreEqual(call.Duration, summaryEvents[0].Duration, "Incorrect duration in Summary event");
        }

        /// <summary>
        /// Calls the private instance method GetAffectedDevices by reflection. The result is null
        /// if it is not a HashSet&lt;Device&gt;. If the method is renamed, GetMethod returns null
        /// and the Invoke call throws.
        /// </summary>
        private static HashSet<Device> GetDeviceList(CallInfo aCall)
        {
            return aCall.GetType().GetMethod("GetAffectedDevices", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).
                Invoke(aCall, new Object[0]) as HashSet<Device>;
        }

        /// <summary>
        /// The requeue leg handled by requeueAgent runs first; the set must still hold only the
        /// three devices of the main call.
        /// </summary>
        [Test]
        public void AffectedDeviceListDoesntIncludeAgentFromRequeuedCall()
        {
            SetUpBasicTest(false, false, true);
            HashSet<Device> deviceList = GetDeviceList(call);
            Assert.IsNotNull(deviceList, "List of affected devices should not be null");
            Assert.AreEqual(3, deviceList.Count, "Incorrect number of devices in list");
            Assert.IsTrue(deviceList.Contains(agent), "Device list should contain agent");
            Assert.IsTrue(deviceList.Contains(extn), "Device list should contain extn");
            Assert.IsTrue(deviceList.Contains(queue), "Device list should contain queue");
        }

        /// <summary>
        /// A duration of 14 holds whether or not the talk time is split: with a code, the two SMDR
        /// records last 3 and 11 seconds, and 3 + 11 = 14.
        /// </summary>
        [Test]
        public void CallInfoMgrHandlesPFWKTRecordsTest()
        {
            SetUpPFWKTTest(true);
            Assert.IsNotNull(call, "Somehow lost CallInfo object");
            Assert.AreEqual(14, call.Duration, "Call has wrong duration");
            Assert.AreEqual(6, call.CallEvents.Count, "Incorrect event count");
        }

        /// <summary>
        /// Mandatory queue and no code yet: the private EnforceClassificationCodeRequirements,
        /// called through TypeUtil.Invoke, must add one default code.
        /// </summary>
        [Test]
        public void DefaultNonComplianceAddedToCallInfoIfComplianceFailed()
        {
            SetUpBasePFWKTTest(false, true);
            Assert.AreEqual(0, call.ClassificationCodes.Length, "Should not have a classification code associated yet");
            TypeUtil.Invoke(call, "EnforceClassificationCodeRequirements", new object[0]);
            Assert.AreEqual(1, call.ClassificationCodes.Length, "Failed to add default non-compliance code to call");
        }

        /// <summary>
        /// Same enforcement call on a queue where the code is not mandatory; no default code may be
        /// added.
        /// </summary>
        [Test]
        public void DefaultNonComplianceNotAddedToCallInfoIfNotMandatory()
        {
            SetUpBasePFWKTTest(false, false);
            Assert.AreEqual(0, call.ClassificationCodes.Length, "Should not have a classification code associated yet");
            TypeUtil.Invoke(call, "EnforceClassificationCodeRequirements", new object[0]);
            Assert.AreEqual(0, call.ClassificationCodes.Length, "Should not have added a default code when it was not needed");
        }

        /// <summary>
        /// The code is already linked through the second SMDR record, so enforcement must not add
        /// another.
        /// </summary>
        [Test]
        public void DefaultNonComplianceNotAddedToCallInfoIfAlreadyInCompliance()
        {
            SetUpBasePFWKTTest(true, true);
            Assert.AreEqual(1, call.ClassificationCodes.Length, "Should have a classification code associated already");
            TypeUtil.Invoke(call, "EnforceClassificationCodeRequirements", new object[0]);
            Assert.AreEqual(1, call.ClassificationCodes.Length, "Should not have added a second classification code");
        }

        /// <summary>
        /// An unrelated SMDR record arrives 40 seconds after baseTime, during the worktimer. A code
        /// record at +50 s must still link to the call once the worktimer is removed at +60 s.
        /// </summary>
        [Test]
        public void LinkClassificationCodeAfterInterveningCall()
        {
            // This local matcher hides the field for the intervening record only; the base setup
            // used the field's matcher.
            SMDRRecordMatcher recordMatcher = new SMDRRecordMatcher();
            DateTime baseTime = SetUpBasePFWKTTest(false, true);
            callInfoMgr.ProcessRecord(GetSMDRRecord(2007, String.Format(" 07/13 {0}  0000:00:05 T8101   0009 P192 105 105                2050           X X9999                001   5555550123           7777               C0017579 A C0017929        ", 
                baseTime.AddSeconds(40).ToString("HH:mm:ss")), mediaServer, callSequencer, recordMatcher));
            Assert.AreEqual(0, call.ClassificationCodes.Length, "Should not have a classification code linked at this point");
            InjectACDRecord(sim.CreateMiTAIExtnAddClassificationCode(baseTime.AddSeconds(50), extn.ID, agent.ID, "1"));
            InjectACDRecord(sim.CreateACDRemoveWorktimer(baseTime.AddSeconds(60), extn.ID, agent.ID, 0));
            // Checked only after the worktimer removal has been processed.
            Assert.AreEqual(1, call.ClassificationCodes.Length, "Failed to link classification code after intervening call");
            Assert.AreEqual("1", call.ClassificationCodes[0].ID, "Incorrect classification code linked to call");
        }

        /// <summary>
        /// Finishes the base scenario by removing the MKB: the request at +59 s and the removal at
        /// +60 s, after the worktimer that started at +25 s.
        /// </summary>
        private void SetUpPFWKTTest(bool includeFirstClassificationCode)
        {
            DateTime baseTime = SetUpBasePFWKTTest(includeFirstClassificationCode, true);
            
            InjectACDRecord(sim.CreateMiTAIAgentRemoveMKBRequest(baseTime.AddSeconds(59), extn.ID, agent.ID, 0));
            InjectACDRecord(sim.CreateACDRemoveMKB(baseTime.AddSeconds(60), extn.ID, agent.ID, 0));
        }

        /// <summary>
        /// Builds a queue-answered call with a worktimer and returns its baseTime for follow-up
        /// records. With includeClassificationCode the talk time is split into two SMDR records: 3
        /// s from +9 s, then 11 s from +12 s carrying code "1". Without it, a single 14 s record is
        /// used. classificationCodeMandatory is written to the queue for the enforcement tests.
        /// </summary>
        private DateTime SetUpBasePFWKTTest(bool includeClassificationCode, bool classificationCodeMandatory)
        {
            DateTime baseTime = new DateTime(2007, 7, 13, 11, 15, 38);
            callInfoMgr = new CallInfoMgr(m_dm);
            mediaServer = m_dm.GetMedia("1");

            queue = new VoiceQueue(Guid.NewGuid(), mediaServer, "P192", "Dial 0 Queue", m_statsMgr);
            extn = new VoiceExtn(Guid.NewGuid(), mediaServer, "1126", "Lee Morgan", m_statsMgr);
            agent = new VoiceAgent(Guid.NewGuid(), mediaServer, "2050", "Lee Morgan", m_statsMgr);

            m_statsMgr.SetAllMediaServersTime(new DateTime(2007, 7, 13, 0, 0, 0));

            // Devices are keyed with MakeKey here rather than with literal keys.
            m_statsMgr.Extns.Add(extn.MakeKey(), extn);
            m_statsMgr.Queues.Add(queue.MakeKey(), queue);
            m_statsMgr.Agents.Add(agent.MakeKey(), agent);
            // Add a classification code to the media server
            AccCode accCode = new AccCode(Guid.NewGuid(), "1", "1", m_dm, true, Guid.Empty);
            m_statsMgr.AccCodes.Add(Guid.Empty.ToString() + "1", accCode);
            Assert.IsNotNull(m_statsMgr.GetAccCode("1", Guid.Empty), "Classification code not successfully entered");
            queue.IsClassificationCodeMandatory = classificationCodeMandatory;

            SX2KSMDRParser parser = new SX2KSMDRParser(2007);
            SX2KSMDRSimulationStream_GoldenRules smdrSim = new SX2KSMDRSimulationStream_GoldenRules(mediaServer.ID, parser);
            callSequencer = new CallSequencer();

            // Ringing at baseTime, answered 9 seconds later.
            InjectACDRecord(sim.CreateACDRinging(baseTime, queue.ID, agent.ID, 0));
            InjectACDRecord(sim.CreateACDAnswerACD(baseTime.AddSeconds(9), queue.ID, agent.ID, 0));
            TimeSpan callDuration = TimeSpan.FromSeconds(14);
            if (includeClassificationCode)
            {
                callDuration = TimeSpan.FromSeconds(3);
            }
            // Time to answer is 9 s, matching the gap between ringing and answer; " " leaves the
            // account-code slot blank.
            string smdrRecord = CreateSmdrRecord(baseTime.AddSeconds(9), callDuration, TimeSpan.FromSeconds(9), " ");
            callInfoMgr.ProcessRecord(GetSMDRRecord(2007, smdrRecord, mediaServer, callSequencer, recordMatcher));
            if (includeClassificationCode)
            {
                // Starts at +12 s, which is +9 s plus the first record's 3 s duration.
                string secondSmdrRecord = CreateSmdrRecord(baseTime.AddSeconds(12), TimeSpan.FromSeconds(11), TimeSpan.Zero, accCode.ID);
                callInfoMgr.ProcessRecord(GetSMDRRecord(2007, secondSmdrRecord, mediaServer, callSequencer, recordMatcher));
            }
            // The worktimer starts at +25 s; 9 + 3 + 11 = 23 and 9 + 14 = 23 both put it 2 seconds
            // after talk ends.
            InjectACDRecord(sim.CreateACDWorktimer(baseTime.AddSeconds(25), extn.ID, agent.ID, 0));

            // Lookup on media "1", one second after baseTime, with no extension and agent 2050.
            call = callInfoMgr.GetCallInfo("1", new DateTime(2007, 7, 13, 11, 15, 39), null, "2050");
            Assert.IsNotNull(call, "Unable to load call");
            return baseTime;
        }

        /// <summary>
        /// Builds an SMDR line in the same layout as the literal records above. Duration goes
        /// through a DateTime and only minutes and seconds are printed, so it must be under an
        /// hour. Time to answer prints only seconds after a literal 00, so it must be under a
        /// minute. Example: 14 s and 9 s give 0000:00:14 and 0009.
        /// </summary>
        private static string CreateSmdrRecord(DateTime baseTime, TimeSpan duration, TimeSpan timeToAnswer, string accountCode)
        {
            return String.Format(" 07/13 {0}  0000:{2:mm:ss} T8101   00{3:ss} P192 105 105                2050           X X9999              {1} 001   5555550123           7777               C0017573 A C0017924        ",
                    baseTime.ToString("HH:mm:ss"), accountCode, new DateTime(duration.Ticks), new DateTime(timeToAnswer.Ticks));
        }

        /// <summary>
        /// Overload without the requeue leg.
        /// </summary>
        private void SetUpBasicTest(bool includeWorktimerInDuration, bool includeIntermediateCall)
        {
            SetUpBasicTest(includeWorktimerInDuration, includeIntermediateCall, false);
        }

        /// <summary>
        /// Builds a queue call for agent 1251 with a long talk time, a worktimer and optional
        /// extras. includeRequeue first runs a short call through the same queue for agent 1252.
        /// includeIntermediateCall adds an unrelated call during the worktimer. Each run replaces
        /// the queue, extn, agent, requeueAgent and call fields.
        /// </summary>
        private void SetUpBasicTest(bool includeWorktimerInDuration, bool includeIntermediateCall, bool includeRequeue)
        {
            // Epoch time is 2008-04-04 09:43:12
            DateTime baseTime = new DateTime(2008, 4, 4, 9, 43, 12);
            callInfoMgr = new CallInfoMgr(m_dm);
            mediaServer = m_dm.GetMedia("1");

            queue = new VoiceQueue(Guid.NewGuid(), mediaServer, "P286", "CS Queue", m_statsMgr);
            extn = new VoiceExtn(Guid.NewGuid(), mediaServer, "1251", "Kim Reed", m_statsMgr);
            agent = new VoiceAgent(Guid.NewGuid(), mediaServer, "1251", "Kim Reed", m_statsMgr);
            requeueAgent = new VoiceAgent(Guid.NewGuid(), mediaServer, "1252", "requeue agent", m_statsMgr);
            if (includeWorktimerInDuration)
            {
                // Set by reflection; the duration tests depend on it to get 3530 instead of 3410.
                TypeUtil.SetPropertyValue(queue, "IncludeWorkTimer", true);
            }

            // add the extn to the data manager
            m_statsMgr.SetAllMediaServersTime(new DateTime(baseTime.Year, baseTime.Month, baseTime.Day, 0, 0, 0));

            m_statsMgr.Extns.Add(extn.MakeKey(), extn);
            m_statsMgr.Queues.Add(queue.MakeKey(), queue);
            m_statsMgr.Agents.Add(agent.MakeKey(), agent);
            // requeueAgent is registered even when no requeue is simulated.
            m_statsMgr.Agents.Add(requeueAgent.MakeKey(), requeueAgent);

            callSequencer = new CallSequencer();

            if (includeRequeue)
            {
                InjectACDRecord("83T094250P286   1252   00");
                InjectACDRecord("84B0943121252   1252   00");
                callInfoMgr.ProcessRecord(GetSMDRRecord(2008, " 04/04 09:42:50  0000:00:22 X9999   **** P286 606101                                R 1252                 006   T18103               101                A0013470 C                 ", 
                    mediaServer, callSequencer, recordMatcher));
            }

            InjectACDRecord("65T094312P286   1251   00");
            InjectACDRecord("68S094318P286   1251   00");
            InjectACDRecord("82L1040081251   1251   00");
            callInfoMgr.ProcessRecord(GetSMDRRecord(2008, "+04/04 09:43:18  0000:56:50 X9999   0006 P286 606101                 1251                                  006   T18103               101                A0013470 C                 ", mediaServer, callSequencer, recordMatcher));

            if (includeIntermediateCall)
            {
                // The intermediate call's records fall between the worktimer start and its end
                // record.
                InjectACDRecord("95H1040251251   1251   00");
                InjectACDRecord("15J1040471251   1251   000");
                callInfoMgr.ProcessRecord(GetSMDRRecord(2008, " 04/04 10:40:25  0000:00:24 1140    0006 1251                      I 1251                                  006                                                                      ", 
                    mediaServer, callSequencer, recordMatcher));
            }
            InjectACDRecord("81M1042081251   1251   00");

            // Looked up by baseTime with both the extension and the agent id.
            call = callInfoMgr.GetCallInfo(mediaServer.ID, baseTime, extn.ID, agent.ID);
            Assert.IsNotNull(call, "Unable to obtain call object");
        }

        /// <summary>
        /// Relies on callInfoMgr, mediaServer and callSequencer set by a setup helper; the
        /// parameter accepts any ACD record, not only ringing.
        /// </summary>
        private void InjectACDRecord(string recRingingACD)
        {
            callInfoMgr.ProcessRecord(GetACDRecord(recRingingACD, mediaServer, callSequencer));
        }

        /// <summary>
        /// Fills an SMDR simulator field by field, starting from ResetSMDRRecord. The same DateTime
        /// sets both the record date and time, and the duration is split into hours, minutes and
        /// seconds. The transfer/conference flag is set to 'X' only when a third party is given.
        /// </summary>
        private static string CreateAccountCodeRecord(ISMDRSimulationStream smdrSim, DateTime time, TimeSpan duration,
            string localExtn, string trunk, string dd, string accountCode, string thirdparty, int tta, string ani,
            string dnis)
        {
            smdrSim.ResetSMDRRecord();
            smdrSim.SetAccountCode(accountCode);
            smdrSim.SetCallingParty(trunk);
            smdrSim.SetCalledParty(localExtn);
            smdrSim.SetDigitsDialed(dd);
            smdrSim.SetDurationTime(duration.Hours, duration.Minutes, duration.Seconds);
            smdrSim.SetTimeToAnswer(tta);
            smdrSim.SetRecordDate(time);
            smdrSim.SetRecordTime(time);
            smdrSim.SetThirdParty(thirdparty);
            if (!String.IsNullOrEmpty(thirdparty))
            {
                smdrSim.SetTransConf('X');
            }
            smdrSim.SetANI(ani);
            smdrSim.SetDNIS(dnis);
            return smdrSim.GetRecordString();
        }

        #region Parsers

        /// <summary>
        /// Get record. Still need to use call in process record
        /// </summary>
        private IACDRecord GetACDRecord(string record, MediaServer media, ICallSequencer callSeq)
        {
            // A new parser for each record, so no parse state carries between records; the
            // sequencer passed in is the shared part.
            SX2KACDParser parser = new SX2KACDParser();
            SX2KACDRecord acdRecord = new SX2KACDRecord(media, m_statsMgr, callSeq, parser);
            // Echoes the raw record to the test output.
            Console.WriteLine(record);
            // Both parsing and pre-processing must succeed, or the test stops here.
            Assert.IsTrue(parser.Parse(record));
            Assert.IsTrue(acdRecord.ProcessRecord());

            return acdRecord;
        }

        /// <summary>
        /// Gets the SMDR record
        /// </summary>
        private ISMDRRecord GetSMDRRecord(int year, string record, MediaServer media, ICallSequencer callSeq, SMDRRecordMatcher recordMatcher)
        {
            // The year comes from the caller because the date in these lines gives only month and
            // day.
            SX2KSMDRParser parser = new SX2KSMDRParser(year);
            SX2KSMDRRecord smdrRecord = new SX2KSMDRRecord(media, m_statsMgr, callSeq, parser, string.Empty);
            // The matcher is attached before ProcessRecord so that it is in place when the record
            // is processed.
            smdrRecord.RecordMatcher = recordMatcher;
            Console.WriteLine(record);
            Assert.IsTrue(parser.Parse(record));
            Assert.IsTrue(smdrRecord.ProcessRecord());

            return smdrRecord;
        }

        #endregion

        #endregion

    }
}
