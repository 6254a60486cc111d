/*
 * Exercises SX2KSMDRParser and SX2KSMDRRecord in two ways. The golden-rules tests build a record
 * string field by field with a simulation stream, parse it and check that every field comes back
 * unchanged. Most other tests feed captured fixed-width SMDR lines through ParseAndProcessRecord
 * and check the ANI or outbound dialed digits after ProcessRecord. Setup rebuilds a fake media
 * server before every test and registers it with a fresh StatisticMgr, so regional settings
 * changed inside one test do not leak into the next. The shared parser and record fields always
 * hold the most recently processed line, which is what each assertion reads.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.Common;
using System;
using System.Linq;
using System.Reflection;
using BAL.DataAnalysis.UnitTests.TestingMocks;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
    /// <summary>
    /// NUnit creates fresh fixture state through Setup before each test. The fields below are
    /// reassigned by the tests and helpers rather than kept across tests.
    /// </summary>
    [TestFixture]
    public class SMDRRecordTest
    {
        /// <summary>
        /// Owns the media collection that Setup adds myMedia to. It is passed to every
        /// SX2KSMDRRecord built by ParseAndProcessRecord.
        /// </summary>
        private StatisticMgr statisticMgr;
        /// <summary>
        /// Fake media server configured in Setup with cluster digits, dial-out prefix and node
        /// type. All records built by the helper are processed against it.
        /// </summary>
        private global::BAL.DataAnalysis.UnitTests.FakeMediaServer myMedia;
        /// <summary>
        /// A test sequencer shared by every record in a test, so several lines processed in one
        /// test all go through the same instance.
        /// </summary>
        private TestingCallSequencer testingCallSequencer;
        /// <summary>
        /// Parser of the line last handed to ParseAndProcessRecord or parsed inline. Tests assert
        /// on parser.ANIDigits right after each call.
        /// </summary>
        private SX2KSMDRParser parser;
        /// <summary>
        /// Record built from parser. It is replaced on every helper call, so
        /// record.OutboundPulsedDigitsDialed and record.Parser always refer to the latest line.
        /// </summary>
        private SX2KSMDRRecord record;

        /// <summary>
        /// Runs before each test. The media ID "1" given to the constructor and the key used in
        /// statisticMgr.Media must match for lookups by that ID.
        /// </summary>
        [SetUp]
        public void Setup()
        {
            statisticMgr = new StatisticMgr();
            myMedia = new global::BAL.DataAnalysis.UnitTests.FakeMediaServer(Guid.NewGuid(), "1", "Media 1", statisticMgr);

            // Sets the cluster ID digits and cluster ID on the media before any record is
            // processed. The ANI-stripping expectations below are written against these values.
            myMedia.SetClusterIDDigits("194");
            myMedia.SetClusterID("14");

            // Default dial-out prefix list for every test. StripPrefixFromNumber overrides it with
            // "8" partway through.
            myMedia.PhoneRegionalSettings.DialOutPrefix = "9;194";

            testingCallSequencer = new TestingCallSequencer();
            // Writes the non-public instance field by reflection so the media is set to
            // NodeTypes.ACD. If the field is renamed or removed, GetField returns null and the
            // SetValue call throws NullReferenceException in every test.
            myMedia.GetType().GetField("m_NodeType", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(myMedia, NodeTypes.ACD);

            // Registers the media under key "1". Adding the same key twice to this collection
            // would fail, which is why Setup creates a new StatisticMgr each time.
            statisticMgr.Media.Add("1", myMedia);
        }

        /// <summary>
        /// Round-trip test: each value set on the simulation stream must come back from the parser
        /// that reads the generated string.
        /// </summary>
        [Test]
        public void TestSMDRGoldenRulesSimulator()
        {
            // A local, empty statistic manager is used here instead of the fixture's. The record
            // is built only so its Parser property can be read back, and ProcessRecord is never
            // called.
            var _statisticMgr = new StatisticMgr();
            var callSequencer = new CallSequencer();
            // The stream is given its own parser for the current year. Parsing of the generated
            // string is done by the separate smdrParser below.
            var smdrSimulationStream = new SX2KSMDRSimulationStream_GoldenRules("1", new SX2KSMDRParser(DateTime.Now.Year));

            string _mediaID = "1";
            string _accCode = "1234567";
            string _aniDigits = "1234567";
            string _assocCallID = "1234567";
            char _attendantFlag = 'A';
            string _attendantLdn = "123456";
            char _cCompFlag = 'I';
            string _calledParty = "1234567";
            string _callId = "1234567";
            char _idSeq = 'A';
            string _callingParty = "1234567";
            string _digitsDialed = "1234567";
            string _dnisDigits = "1234567";
            // 4567 seconds is 1 h 16 min 7 s. SetDurationTime receives (1, 16, 7), and the parser
            // must rebuild 4567 from those parts, as checked later.
            TimeSpan _callDurationTimespan = TimeSpan.FromSeconds(4567);
            char _priorityLevel = 'A';
            // A fixed date and time, so the record year passed to the parser below is 2013
            // regardless of the current date.
            DateTime _recordDateTime = new DateTime(2013, 4, 10, 12, 0, 0);
            char _routeOptFlag = 'A';
            char _speedFwdFlag = 'S';
            string _thirdPartyName = "1234567";
            int _timeToAnswerSecs = 123;
            char _transconfFlag = 'X';
            string _bChannel = "123456";
            string _calledHotDesk = "123456";
            string _callingHotDesk = "123456";

            // Clears any fields left over before each Set call writes its value into the record
            // string being built.
            smdrSimulationStream.ResetSMDRRecord();
            smdrSimulationStream.SetAccountCode(_accCode);
            smdrSimulationStream.SetANI(_aniDigits);
            smdrSimulationStream.SetAssociatedCallID(_assocCallID);
            smdrSimulationStream.SetAttendant(_attendantFlag);
            smdrSimulationStream.SetAttendantLDN(_attendantLdn);
            smdrSimulationStream.SetCallCompletion(_cCompFlag);
            smdrSimulationStream.SetCalledParty(_calledParty);
            smdrSimulationStream.SetCallID(_callId);
            smdrSimulationStream.SetCallIDSeq(_idSeq);
            smdrSimulationStream.SetCallingParty(_callingParty);
            smdrSimulationStream.SetDigitsDialed(_digitsDialed);
            smdrSimulationStream.SetDNIS(_dnisDigits);
            // Duration is passed as separate hour, minute and second parts. A span of 24 hours or
            // more would lose its days here, because only TimeSpan.Hours is used.
            smdrSimulationStream.SetDurationTime(_callDurationTimespan.Hours, _callDurationTimespan.Minutes, _callDurationTimespan.Seconds);
            smdrSimulationStream.SetPriorityLevel(_priorityLevel);
            smdrSimulationStream.SetRecordDate(_recordDateTime);
            smdrSimulationStream.SetRecordTime(_recordDateTime);
            smdrSimulationStream.SetRouteOptFlag(_routeOptFlag);
            smdrSimulationStream.SetSpeedCallOrForward(_speedFwdFlag);
            smdrSimulationStream.SetThirdParty(_thirdPartyName);
            smdrSimulationStream.SetTimeToAnswer(_timeToAnswerSecs);
            smdrSimulationStream.SetTransConf(_transconfFlag);
            smdrSimulationStream.SetBChannelTransferIdentifier(_bChannel);
            smdrSimulationStream.SetCalledHotDeskUser(_calledHotDesk);
            smdrSimulationStream.SetCallingHotDeskUser(_callingHotDesk);

            // The parser is created with the record's year, and the same instance is given to the
            // record, so record.Parser reflects the Parse call below.
            var smdrParser = new SX2KSMDRParser(_recordDateTime.Year);
            var record = new SX2KSMDRRecord(_statisticMgr.GetMedia(_mediaID), _statisticMgr, callSequencer, smdrParser, string.Empty);
            // Produces the full SMDR line from all the fields set above.
            string recordString = smdrSimulationStream.GetRecordString();
            // Parse must report success before the field checks mean anything. A false here fails
            // the test before any field is compared.
            Assert.IsTrue(smdrParser.Parse(recordString));

            // Each assertion pairs a value set on the stream with the matching parser property.
            // For example, the attendant LDN set with SetAttendantLDN is read back as LdnCalled.
            Assert.AreEqual(_accCode, record.Parser.AccCode);
            Assert.AreEqual(_aniDigits, record.Parser.ANIDigits);
            Assert.AreEqual(_assocCallID, record.Parser.AssocCallID);
            Assert.AreEqual(_attendantFlag, record.Parser.AttendantFlag);
            Assert.AreEqual(_attendantLdn, record.Parser.LdnCalled);
            Assert.AreEqual(_cCompFlag, record.Parser.CallCompletionFlag);
            Assert.AreEqual(_calledParty, record.Parser.CalledParty);
            Assert.AreEqual(_callId, record.Parser.CallID);
            Assert.AreEqual(_idSeq, record.Parser.CallIDSeq);
            Assert.AreEqual(_callingParty, record.Parser.CallingParty);
            Assert.AreEqual(_digitsDialed, record.Parser.DigitsDialed);
            Assert.AreEqual(_dnisDigits, record.Parser.DNISDigits);
            // Compares total seconds, so the check covers the hour, minute and second split made
            // at SetDurationTime: 1*3600 + 16*60 + 7 = 4567.
            Assert.AreEqual(_callDurationTimespan.TotalSeconds, record.Parser.CallDurationTotalSecs);
            Assert.AreEqual(_priorityLevel, record.Parser.CallPriorityLevel);
            // Only the date part is compared, so the time set with SetRecordTime is not checked
            // here.
            Assert.AreEqual(_recordDateTime.Date, record.Parser.RecordGenerated.Date);
            Assert.AreEqual(_routeOptFlag, record.Parser.RouteOptFlag);
            Assert.AreEqual(_speedFwdFlag, record.Parser.SpeedForwardCallFlag);
            Assert.AreEqual(_thirdPartyName, record.Parser.ThirdParty);
            Assert.AreEqual(_timeToAnswerSecs, record.Parser.TimeToAnswerSecs);
            Assert.AreEqual(_transconfFlag, record.Parser.TransConfFlag);
            Assert.AreEqual(_bChannel, record.Parser.BChannelTransferIdentifier);
            Assert.AreEqual(_calledHotDesk, record.Parser.CalledHotDeskUser);
            Assert.AreEqual(_callingHotDesk, record.Parser.CallingHotDeskUser);
        }

        /// <summary>
        /// Same round trip as above, but the attendant flag and time-to-answer are written with the
        /// _ExtendedTTA setters and carry a four-digit answer time.
        /// </summary>
        [Test]
        public void TestSMDRGoldenRulesSimulatorExtendedTTA()
        {
            var _statisticMgr = new StatisticMgr();
            var callSequencer = new CallSequencer();
            // Here the stream's parser gets a fixed year of 2013 rather than the current year.
            var smdrSimulationStream = new SX2KSMDRSimulationStream_GoldenRules("1", new SX2KSMDRParser(2013));

            string _mediaID = "1";
            string _accCode = "1234567";
            string _aniDigits = "1234567";
            string _assocCallID = "1234567";
            char _attendantFlag = 'A';
            string _attendantLdn = "123456";
            char _cCompFlag = 'I';
            string _calledParty = "1234567";
            string _callId = "1234567";
            char _idSeq = 'A';
            string _callingParty = "1234567";
            string _digitsDialed = "1234567";
            string _dnisDigits = "1234567";
            TimeSpan _callDurationTimespan = TimeSpan.FromSeconds(4567);
            char _priorityLevel = 'A';
            DateTime _recordDateTime = new DateTime(2013, 7, 11, 5, 17, 42);
            char _routeOptFlag = 'A';
            char _speedFwdFlag = 'S';
            string _thirdPartyName = "1234567";
            // 1234 has one more digit than the 123 used in the basic test. It is written through
            // SetTimeToAnswer_ExtendedTTA and must parse back unchanged.
            int _timeToAnswerSecs = 1234;
            char _transconfFlag = 'X';
            string _bChannel = "123456";
            string _calledHotDesk = "123456";
            string _callingHotDesk = "123456";

            smdrSimulationStream.ResetSMDRRecord();
            smdrSimulationStream.SetAccountCode(_accCode);
            smdrSimulationStream.SetANI(_aniDigits);
            smdrSimulationStream.SetAssociatedCallID(_assocCallID);
            // Uses the extended-TTA variant of the attendant setter, paired with the extended
            // time-to-answer setter below.
            smdrSimulationStream.SetAttendant_ExtendedTTA(_attendantFlag);
            smdrSimulationStream.SetAttendantLDN(_attendantLdn);
            smdrSimulationStream.SetCallCompletion(_cCompFlag);
            smdrSimulationStream.SetCalledParty(_calledParty);
            smdrSimulationStream.SetCallID(_callId);
            smdrSimulationStream.SetCallIDSeq(_idSeq);
            smdrSimulationStream.SetCallingParty(_callingParty);
            smdrSimulationStream.SetDigitsDialed(_digitsDialed);
            smdrSimulationStream.SetDNIS(_dnisDigits);
            smdrSimulationStream.SetDurationTime(_callDurationTimespan.Hours, _callDurationTimespan.Minutes, _callDurationTimespan.Seconds);
            smdrSimulationStream.SetPriorityLevel(_priorityLevel);
            smdrSimulationStream.SetRecordDate(_recordDateTime);
            smdrSimulationStream.SetRecordTime(_recordDateTime);
            smdrSimulationStream.SetRouteOptFlag(_routeOptFlag);
            smdrSimulationStream.SetSpeedCallOrForward(_speedFwdFlag);
            smdrSimulationStream.SetThirdParty(_thirdPartyName);
            smdrSimulationStream.SetTimeToAnswer_ExtendedTTA(_timeToAnswerSecs);
            smdrSimulationStream.SetTransConf(_transconfFlag);
            smdrSimulationStream.SetBChannelTransferIdentifier(_bChannel);
            smdrSimulationStream.SetCalledHotDeskUser(_calledHotDesk);
            smdrSimulationStream.SetCallingHotDeskUser(_callingHotDesk);

            // The parser year comes from the 2013 record date, and the record wraps this same
            // parser instance.
            var smdrParser = new SX2KSMDRParser(_recordDateTime.Year);
            var record = new SX2KSMDRRecord(_statisticMgr.GetMedia(_mediaID), _statisticMgr, callSequencer, smdrParser, string.Empty);
            Assert.IsTrue(smdrParser.Parse(smdrSimulationStream.GetRecordString()));

            Assert.AreEqual(_accCode, record.Parser.AccCode);
            Assert.AreEqual(_aniDigits, record.Parser.ANIDigits);
            Assert.AreEqual(_assocCallID, record.Parser.AssocCallID);
            Assert.AreEqual(_attendantFlag, record.Parser.AttendantFlag);
            Assert.AreEqual(_attendantLdn, record.Parser.LdnCalled);
            Assert.AreEqual(_cCompFlag, record.Parser.CallCompletionFlag);
            Assert.AreEqual(_calledParty, record.Parser.CalledParty);
            Assert.AreEqual(_callId, record.Parser.CallID);
            Assert.AreEqual(_idSeq, record.Parser.CallIDSeq);
            Assert.AreEqual(_callingParty, record.Parser.CallingParty);
            Assert.AreEqual(_digitsDialed, record.Parser.DigitsDialed);
            Assert.AreEqual(_dnisDigits, record.Parser.DNISDigits);
            Assert.AreEqual(_callDurationTimespan.TotalSeconds, record.Parser.CallDurationTotalSecs);
            Assert.AreEqual(_priorityLevel, record.Parser.CallPriorityLevel);
            // Unlike the basic test, this one checks RecordStarted rather than RecordGenerated.
            // Again only the date part is compared.
            Assert.AreEqual(_recordDateTime.Date, record.Parser.RecordStarted.Date);
            Assert.AreEqual(_routeOptFlag, record.Parser.RouteOptFlag);
            Assert.AreEqual(_speedFwdFlag, record.Parser.SpeedForwardCallFlag);
            Assert.AreEqual(_thirdPartyName, record.Parser.ThirdParty);
            // Confirms the four-digit value 1234 survives the extended-TTA encoding.
            Assert.AreEqual(_timeToAnswerSecs, record.Parser.TimeToAnswerSecs);
            Assert.AreEqual(_transconfFlag, record.Parser.TransConfFlag);
            Assert.AreEqual(_bChannel, record.Parser.BChannelTransferIdentifier);
            Assert.AreEqual(_calledHotDesk, record.Parser.CalledHotDeskUser);
            Assert.AreEqual(_callingHotDesk, record.Parser.CallingHotDeskUser);
        }

        /// <summary>
        /// NUnit skips this test. When enabled, it expects 19495550175 in
        /// OutboundPulsedDigitsDialed after processing.
        /// </summary>
        [Ignore("")]
        [Test]
        public void StripPrefixFromNumberWhenRegistryKeySet()
        {
            string smdr = " 07/01 10:02:20  0000:01:47 2808         19495550175               A T3223                                 003   32808                                   C0033799 A";
            ParseAndProcessRecord(smdr);

            Assert.AreEqual("19495550175", record.OutboundPulsedDigitsDialed);
        }

        /// <summary>
        /// Checks the outbound dialed digits twice: first with the dial-out prefix list from Setup,
        /// then with the prefix changed to "8".
        /// </summary>
        [Test]
        public void StripPrefixFromNumber()
        {
            string smdr = " 07/01 10:02:20  0000:01:47 2808         1949951                   A T3223                                 003   32808                                   C0033799 A";
            ParseAndProcessRecord(smdr);

            // With the Setup prefix list, the expected digits are the same 1949951 that appear in
            // the line.
            Assert.AreEqual("1949951", record.OutboundPulsedDigitsDialed);

            // Changing the prefix on the shared media affects only the second record of this test,
            // because Setup rebuilds myMedia before the next test.
            myMedia.PhoneRegionalSettings.DialOutPrefix = "8";
            smdr = " 07/27 15:10:56  0000:00:16 1393         1393 86135550147            X9999                                 006   61393                                   A0062349 A                 ";
            ParseAndProcessRecord(smdr);

            // The line carries 86135550147, and the test expects 6135550147, i.e. the digits with
            // the "8" prefix just set removed.
            Assert.AreEqual("6135550147", record.OutboundPulsedDigitsDialed);
        }

        /// <summary>
        /// Both lines are processed against the same media. Each assertion reads record.Parser,
        /// which the helper has just replaced.
        /// </summary>
        [Test]
        public void IsANIStrippedCorrectlyOnInternalCall()
        {
            string smdr = " 05/06 09:37:42  0000:00:40 X9999   0004 1932818                     2818                                  003   55675                                   A0052286 B";
            ParseAndProcessRecord(smdr);
            // Worked case: the line carries 55675, and the expected ANI is 5675, with one leading
            // digit removed.
            Assert.AreEqual("5675", record.Parser.ANIDigits, "Failed to strip SysID");
            smdr = " 05/06 10:38:44  0000:00:03 T3202   0003 2858 7888 5130             SX1423                                 003   T33202               2858               A0032070 A";
            ParseAndProcessRecord(smdr);
            // Worked case for a trunk-style value: the line carries T33202, and the expected ANI
            // is T3202. The T is kept and the digit after it is removed.
            Assert.AreEqual("T3202", record.Parser.ANIDigits, "Failed to strip SysID from T");
        }

        /// <summary>
        /// Three lines, labelled inbound, outbound and network ACD by their assertion messages.
        /// Each is checked right after its own processing.
        /// </summary>
        [Test]
        public void StripANIFromTrunkReportedCall()
        {
            string smdr = " 05/06 10:38:44  0000:00:03 T3202   0003 2858 7888 5130             SX1423                                 003   T33202               2858               A0032070 A";
            ParseAndProcessRecord(smdr);
            // Reads the fixture parser field, which ParseAndProcessRecord replaced on the line
            // above.
            Assert.AreEqual("T3202", parser.ANIDigits, "Inbound");
            smdr = " 05/06 10:38:44  0000:00:01 T3202        5130                      ASX1423                                 003   T33202                                  A0032070 B";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("T3202", parser.ANIDigits, "Outbound");
            // This line has an extra character after the time field that the others lack. It must
            // still parse and process successfully.
            smdr = " 06/20 10:37:12A 0000:00:40 X9999   0009 4003 P800 6037501           9000                                  003   74003                                   A0070337 F";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("4003", parser.ANIDigits, "Network ACD");
        }

        /// <summary>
        /// Worked case: the line carries 173803, and the expected ANI is 3803.
        /// </summary>
        [Test]
        public void StripANIWhenDialingOut()
        {
            string smdr = " 05/05 13:00:40  0000:01:18 X9999   0001 916505550127                T223                                  002   173803                                  A0171158 B";
            ParseAndProcessRecord(smdr);
            // The assertion message says Inbound, although the test name refers to dialing out.
            Assert.AreEqual("3803", parser.ANIDigits, "Inbound");
        }

        /// <summary>
        /// The line carries the longer value 3235554800, and the expected ANI is the four-digit
        /// 4800.
        /// </summary>
        [Test]
        public void StripANIOnInboundInternalWithLargeANI()
        {
            string smdr = " 05/05 10:17:04  0000:02:50 T102    0007 4800                        4813                                  005   3235554800           4800               A0052159 A";
            // Creates extension 4800 on the media's device manager before processing, so the
            // record is handled with that extension already present.
            myMedia.DeviceManager.GetCreateExtn(myMedia.ID, "4800");

            ParseAndProcessRecord(smdr);
            Assert.AreEqual("4800", parser.ANIDigits, "Inbound");
        }

        /// <summary>
        /// Three lines from one scenario, processed in order against the same media and sequencer.
        /// Each checks the ANI of the line just processed.
        /// </summary>
        [Test]
        public void GoExternalAndCallMyself()
        {
            //pbxa sets up transfer back to pbxb
            string smdr = " 06/18 11:16:55  0000:00:12 T8103   0001 T6135550100 7777 2198      S2225           X 70                   001   6135550100           7777               A0012534 A";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("6135550100", parser.ANIDigits, "Move to voicemail?");

            //pbxb - Dials back to pbxa
            smdr = " 06/18 11:16:55  0000:00:18 1423         1423 6135550100           A T8111                                 001   11423                                   A0012528 A";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("1423", parser.ANIDigits, "Initial Call");

            //pbxa - Dials voicemail
            smdr = " 06/18 11:17:07  0000:00:06 T8103   0000 1423 70                     1174                                  001   6135550100           7777               A0011267 A A0012534";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("6135550100", parser.ANIDigits, "Dial Voicemail");
        }

        /// <summary>
        /// A short line that ends after its fourth field, with no trailing ANI section.
        /// </summary>
        [Test]
        public void CallOnSamePBX()
        {
            string smdr = " 06/18 11:20:13  0000:00:04 1423    0008 1123                      I 1123                                  001";
            ParseAndProcessRecord(smdr);
            // Expects string.Empty rather than null when the line has no ANI.
            Assert.AreEqual(string.Empty, parser.ANIDigits, "No ANI");
        }

        /// <summary>
        /// Three lines from one scenario. The second line ends with an extra associated ID that
        /// matches the first line's ID, and both are expected to report the same external ANI.
        /// </summary>
        [Test]
        public void GoExternalAndCallSamePBX()
        {
            //pbxa goes external
            string smdr = " 06/18 11:27:44  0000:00:08 T8102   0001 T6135550100 7777 2198      S2230           X 1123                 001   6135550100           7777               A0010102 A";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("6135550100", parser.ANIDigits, "Transfer");

            //pbxb - Routes inbound
            smdr = " 06/18 11:28:03  0000:00:04 T8102   0011 1123                        1123                                  001   6135550100           7777               A0011378 A A0010102";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("6135550100", parser.ANIDigits, "Calling");

            //pbxb - Dials back to pbxa
            smdr = " 06/18 11:27:44  0000:00:23 1423         1423 6135550100           A T8111                                 001   11423                                   A0011381 A";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("1423", parser.ANIDigits, "Initial Outbound Call");
        }

        /// <summary>
        /// Four lines from calls between two switches. The first two lines share a call ID and both
        /// expect 1412; the last two share another ID and both expect 1423.
        /// </summary>
        [Test]
        public void IntraswitchCall()
        {
            //pbxa - Calls pbxb
            string smdr = " 06/18 11:34:09  0000:01:40 X9999   0001 1412 6011168                1182                                  001   61412                                   A0068771 B";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("1412", parser.ANIDigits, "1229 -> 1423 as seen on pbxa");

            //pbxb - pbxa calls in
            smdr = " 06/18 11:36:24  0000:01:39 1412         1412 6011168              A X9999                                 006   61412                                   A0068771 A";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("1412", parser.ANIDigits, "1229 -> 1423 as seen on pbxb");

            //pbxb - Calls pbxa back
            smdr = " 06/18 11:41:12  0000:00:11 1423         1423 6061229              A X9999                                 001   11423                                   A0010228 A";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("1423", parser.ANIDigits, "1423 -> 1229 as seen on pbxa");

            //pbxa - Call is routed inbound
            smdr = " 06/18 11:43:27  0000:00:11 X9999   0013 1423 6061229                1229                                  006   11423                                   A0010228 B";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("1423", parser.ANIDigits, "1423 -> 1229 as seen on pbxb");
        }

        /// <summary>
        /// Five lines from one scenario, including lines marked M and E in the field where most
        /// others have A. Each assertion checks only the line just processed.
        /// </summary>
        [Test]
        public void CallExternalToPfprimFromACD1()
        {
            //pbxa - Goes external
            string smdr = " 06/18 11:38:40  0000:00:09 T8102   0001 T6135550100 7777 2198      S2232           X 1423                 001   6135550100           7777               A0010196 A";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("6135550100", parser.ANIDigits, "1229 -> 1423 as seen on pbxa");

            //pbxa - Routes inbound
            smdr = " 06/18 11:38:53  0000:00:06 T8102   0004 1423                        1423                                  001   6135550100           7777               A0011487 A A0010196";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("6135550100", parser.ANIDigits, "1229 -> 1423 as seen on pbxa");

            //pbxb - Routes outbound
            smdr = " 06/18 11:38:40  0000:00:20 X9999   0002 1229 86135550100            T8111                                 001   61229                                   M0062397 B";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("1229", parser.ANIDigits, "1229 -> 1423 as seen on pbxa");

            //pbxb - Routes inbound to pbxa
            smdr = " 06/18 11:38:18  0000:00:11 1229         1229 6011423              A X9999                                 006   61229                                   E0066673 A";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("1229", parser.ANIDigits, "1229 -> 1423 as seen on pbxb");

            //pbxa - Routes outbound
            smdr = " 06/18 11:40:55  0000:00:20 1229         1229 86135550100          A X9999                                 006   61229                                   M0062397 A";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("1229", parser.ANIDigits, "1229 -> 1423 as seen on pbxb");

        }

        /// <summary>
        /// Four lines chained by trailing associated IDs. The first three records are linked
        /// through those IDs.
        /// </summary>
        [Test]
        public void CallExternalToACD1FromPfprim()
        {
            //Processor - Goes external 
            string smdr = " 06/18 11:45:00  0000:00:10 T8105   0000 T6135550100 7777 2198      S2225           X X9999                001   6135550100           7777               A0010308 A A0010315";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("6135550100", parser.ANIDigits, "1423 -> 1229 as seen on pbxa");

            //pbxa -> ACD1 inbound
            smdr = " 06/18 11:45:16  0000:00:03 T8105   0006 6061229                     X9999                                 001   6135550100           7777               A0010319 A A0010308";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("6135550100", parser.ANIDigits, "1423 -> 1229 as seen on pbxa");

            //pbxa -> ACD1 outbound
            smdr = " 06/18 11:45:16  0000:00:03 2225         2225 6061229              ASX9999                                 001   12225                                   A0010315 A A0010319";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("2225", parser.ANIDigits, "1423 -> 1229 as seen on pbxa");

            //pbxa -> ACD1 inbound to ACD1
            smdr = " 06/18 11:47:31  0000:00:02 X9999   0007 T6135550100 6061229         1229                                  006   6135550100           1229               A0010315 B";
            ParseAndProcessRecord(smdr);
            Assert.AreEqual("6135550100", parser.ANIDigits, "1423 -> 1229 as seen on pbxb");
        }

        /// <summary>
        /// The line has **** where other lines carry four digits. It must still process
        /// successfully.
        /// </summary>
        [Test]
        public void TestAbandonedCall()
        {
            string smdr = " 05/01 11:33:34  0000:00:00 X9999   **** 1932818 95550702            2818                                  003   26135                                   C0025639 B";
            ParseAndProcessRecord(smdr);

            // Worked case: the line carries 26135, and the expected ANI is 6135.
            Assert.AreEqual("6135", parser.ANIDigits);
        }        

        /// <summary>
        /// The line begins with "+" instead of a space, and its ANI has no extra leading digit to
        /// remove.
        /// </summary>
        [Test]
        public void TestOutboundCallSysIDSameAsANI()
        {
            string smdr = "+07/15 08:12:31  0000:32:52 T8102        T8045550102 606101        A X9999                                 008   8045550102                              C0081011 B                 ";
            ParseAndProcessRecord(smdr);

            // The whole ten-digit value 8045550102 is expected to be kept.
            Assert.AreEqual("8045550102", parser.ANIDigits, "");
        }

        /// <summary>
        /// Worked case: the line carries 21999, and the expected ANI is 1999.
        /// </summary>
        [Test]
        public void TestStripANIOnInternalQueueCall()
        {
            string smdr = " 07/10 14:08:57  0000:00:07 X9999   0003 P321 310 310                X9999                                 001   21999                                   A0020626 B                 ";
            ParseAndProcessRecord(smdr);

            Assert.AreEqual("1999", parser.ANIDigits, "");
        }

        #region HELPERS
        /// <summary>
        /// Shared helper: parses a line, wraps it in a record bound to the fixture's media,
        /// statistic manager and sequencer, and processes it. It overwrites the parser and record
        /// fields, so the caller's next assertion sees this line.
        /// </summary>
        private void ParseAndProcessRecord(string smdrText)
        {
            // A new parser with year 2009 is made for every line, so no parse state carries over
            // between lines in a test.
            parser = new SX2KSMDRParser(2009);
            parser.Parse(smdrText);
            // The empty final argument is passed the same way in every record built in this file.
            record = new SX2KSMDRRecord(myMedia, statisticMgr, testingCallSequencer, parser, string.Empty);
            // Replaces the record matcher with a mock before processing, so these tests do not
            // depend on matching against earlier records. The matching test below uses a real
            // matcher instead.
            record.RecordMatcher = new RecordMatcherMock(null);
            // The assertion fails the test at this point if processing returns false, before the
            // caller's field check runs.
            Assert.IsTrue(record.ProcessRecord(), "Failed to process record");
        }
        #endregion

        /// <summary>
        /// Checks that a second record is linked to the first when both share one matcher.
        /// </summary>
        [Test]
        public void AbleToRetrieveLastRecordWhenInternalCallsThirdPartyIsCallingTrunk()
        {
            // One real SMDRRecordMatcher instance is given to both records, so the second record
            // can find the first.
            var recordMatcher = new SMDRRecordMatcher();
            string smdr = " 05/15 12:05:56  0000:00:58 X210    0000 P003 003 003               S135            T 2402              48 001   T1210                                   O0014274 A";
            parser = new SX2KSMDRParser(2009);
            parser.Parse(smdr);

            // The matcher is assigned in the object initializer, so it is in place before
            // ProcessRecord runs.
            record = new SX2KSMDRRecord(myMedia, statisticMgr, testingCallSequencer, parser, string.Empty)
            {
                RecordMatcher = recordMatcher
            };
            Assert.IsTrue(record.ProcessRecord(), "Failed to process record");

            // Keeps a reference to the first record before the record field is overwritten by the
            // second line.
            var firstRecord = record;

            // The second line is shorter and ends after the 001 field.
            smdr = " 05/15 12:06:37  0000:00:17 135     0000 2402                      CS2402           T X210              48 001   ";
            parser = new SX2KSMDRParser(2009);
            parser.Parse(smdr);

            record = new SX2KSMDRRecord(myMedia, statisticMgr, testingCallSequencer, parser, string.Empty)
            {
                RecordMatcher = recordMatcher
            };

            Assert.IsTrue(record.ProcessRecord(), "Failed to process record");
            // This is a reference comparison. It passes only if the second record's PreviousRecord
            // is the same object as the first record.
            Assert.AreEqual(firstRecord, record.PreviousRecord, "Records should link together");
        }

        [Test]
        public void IsInterflowedPropertiesTest()
        {
            // This test reads the interflow properties straight after construction, without
            // calling ProcessRecord or setting a matcher.
            SX2KSMDRParser smdrParser = new SX2KSMDRParser(2013);
            smdrParser.Parse(" 03/26 16:02:08  0000:00:30 T833    **** P621 799                    P621           I 55*5                 000   01975550123          555                A0008512 A");
            record = new SX2KSMDRRecord(myMedia, statisticMgr, testingCallSequencer, smdrParser, string.Empty);
            // For this line, the record is expected to be an interflowed call but not an
            // interflowed abandoned call.
            Assert.IsFalse(record.IsInterflowedAbandonedCall);
            Assert.IsTrue(record.IsInterflowedCall);
        }
    }
}
