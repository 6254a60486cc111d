/*
 * Exercises SX2KSMDRParser on one fixed-width call record per test. Each test builds a new parser
 * with a year, passes a single line to Parse, and then asserts nearly every property the parser
 * exposes. The year comes only from the constructor, because each record line begins with month
 * and day alone. Single-character flags are compared through an int cast, so 32 means a blank
 * column, 65 is 'A', 70 is 'F', 73 is 'I' and 42 is '*'. The cases are an outbound trunk call, an
 * answered inbound ACD call, an unanswered queued call, a networked answered call whose time
 * carries seconds, and a record whose duration columns are blank.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.Engine;


#endregion

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
    /// <summary>
    /// Test class for SX2KSMDRParserTest
    /// </summary>
	[TestFixture]
	public class SX2KSMDRParserTest
	{
        /// <summary>
        /// Checks construction alone: Year and ParserType are expected to be set before any Parse
        /// call.
        /// </summary>
        [Test]
        public void TestCreate()
        {
            // The constructor argument becomes Year. The parse tests show it being combined with
            // the month and day read from the record to build RecordTime, RecordStarted and
            // RecordGenerated.
            SX2KSMDRParser rc = new SX2KSMDRParser(2004);
            Assert.IsNotNull(rc);
            Assert.AreEqual(2004, rc.Year, "Year");
            // ParserType does not depend on input; each parse test asserts the same value again
            // after Parse.
            Assert.AreEqual(jaltaRen.Framework.ContactCenterManagement.Interfaces.ParserTypes.SX2K_SMDR, rc.ParserType, "Parser Type");
        }

        /// <summary>
        /// Outbound call from an extension onto a trunk. The record time has hours and minutes
        /// only, with no seconds and no AM/PM letter.
        /// </summary>
        [Test]
        public void TestLongDistanceOutbound()
        {
            // Each test creates its own parser, so no parsed state carries from one test into
            // another.
            SX2KSMDRParser rc = new SX2KSMDRParser(2004);

            // Fields are taken by column position, not split on whitespace. The digits dialed
            // "1106 16125550123" contain a space yet land in one property. Any edit to this
            // literal must therefore keep its spacing exactly.
            rc.Parse(" 09/24 16:45  0000:04:12 2006         1106 16125550123          A T8112                                 001   11106                                   G0010997 A         ");

            Assert.AreEqual(String.Empty, rc.AccCode, "Account Code");
            // No letter follows 16:45, so the AM/PM column reads as a blank (32) and the hour
            // stays 16.
            Assert.AreEqual(32, (int)rc.AMPM, "AMPM");
            // The ANI "11106" has five digits. Neither the three-digit area code nor the six-digit
            // area-plus-office code is derived from it, so both stay empty; compare the ten-digit
            // ANI in TestACDInbound.
            Assert.AreEqual(String.Empty, rc.ANIAreaCode, "ANI Area Code");
            Assert.AreEqual(String.Empty, rc.ANIAreaOfficeCode, "ANI Area Office Code");
            Assert.AreEqual("11106", rc.ANIDigits, "ANI Digits");
            Assert.AreEqual(String.Empty, rc.AnsweringAgentGrp, "Answering Agent Grp");
            Assert.AreEqual(String.Empty, rc.AssocCallID, "Assoc Call ID");
            // 65 is 'A', read from the flag column just before the called party "T8112".
            Assert.AreEqual(65, (int)rc.CallCompletionFlag, "Call Compleation Flag");
            Assert.AreEqual(0, rc.CallDurationHours, "Call Duration Hours");
            Assert.AreEqual(4, rc.CallDurationMins, "Call Duration Mins");
            Assert.AreEqual(12, rc.CallDurationSecs, "Call Duration Secs");
            // The total is hours*3600 + minutes*60 + seconds, from the "0000:04:12" field: 0 +
            // 4*60 + 12 = 252.
            Assert.AreEqual(252, rc.CallDurationTotalSecs, "Call Duration Total Secs");
            Assert.AreEqual("T8112", rc.CalledParty, "Called Party");
            // CallID is the eight-character token near the end of the line. Its second to fourth
            // characters give CallIDNode: "G0010997" yields "001". The flag that follows gives
            // CallIDSeq, 'A' (65) here.
            Assert.AreEqual("G0010997", rc.CallID, "Call ID");
            Assert.AreEqual("001", rc.CallIDNode, "Call ID Node");
            Assert.AreEqual(65, (int)rc.CallIDSeq, "Call ID Seq Num");
            Assert.AreEqual("2006", rc.CallingParty, "Calling Party");
            Assert.AreEqual(24, rc.Day, "Day");
            // DefaultANIAreaCode is "000" in every test in this fixture, whatever the record
            // holds.
            Assert.AreEqual("000", rc.DefaultANIAreaCode, "Default ANI Area Code");
            // The dialed digits keep their internal space. They hold no P-prefixed queue token, so
            // DoesDigitsDialedContainQueueReporting is false.
            Assert.AreEqual("1106 16125550123", rc.DigitsDialed, "Digits Dialed");
            Assert.AreEqual(String.Empty, rc.DNISDigits, "DNIS Digits");
            Assert.AreEqual(false, rc.DoesDigitsDialedContainQueueReporting, "Does Digits Dialed Contain a Queue Reporting");
            Assert.AreEqual(16, rc.Hours, "Hours");
            Assert.AreEqual(false, rc.IsAccCodeValid, "Is Account Code Valid");
            Assert.AreEqual(true, rc.IsANIValid, "Is ANI Valid");
            Assert.AreEqual(true, rc.IsAnsweredCall, "Is Answered Call");
            Assert.AreEqual(false, rc.IsAssocCallIDValid, "Is Assoc Call ID Valid");
            Assert.AreEqual(false, rc.IsCallDurationBlank, "Is Call Duration Blank");
            Assert.AreEqual(false, rc.IsCalledPartyQueue, "Is Called Party Queue");
            // A called party starting with 'T' counts as a trunk. That makes the call
            // IsExternalOut and not IsInboundCall.
            Assert.AreEqual(true, rc.IsCalledPartyTrunk, "Is Called Party Trunk");
            Assert.AreEqual(true, rc.IsCalledPartyValid, "Is Called Party Valid");
            Assert.AreEqual(true, rc.IsCallIDValid, "Is Call ID Valid");
            Assert.AreEqual(false, rc.IsCallingPartyQueue, "Is Calling Party Queue");
            Assert.AreEqual(false, rc.IsCallingPartyTrunk, "Is Calling Party Trunk");
            Assert.AreEqual(true, rc.IsCallingPartyValid, "Is Calling Party Valid");
            Assert.AreEqual(true, rc.IsDigitsDialedValid, "Is Digits Dialed Valid");
            Assert.AreEqual(false, rc.IsDNISDigitsValid, "Is DNIS Digits Valid");
            Assert.AreEqual(true, rc.IsExternalOut, "Is External Out");
            Assert.AreEqual(false, rc.IsInboundCall, "Is Inbound Call");
            Assert.AreEqual(true, rc.IsParsed, "Is Parsed");
            Assert.AreEqual(true, rc.IsParsedSuccessfully, "Is Parsed Successfully");
            Assert.AreEqual(false, rc.IsRouteOptimizedIncomplete, "Is Route Optimized Incompleate");
            // SysID "001" sits in its own column before the ANI digits, separate from CallIDNode,
            // even though the two values match here.
            Assert.AreEqual(true, rc.IsSysIDValid, "Is Sys ID Valid");
            Assert.AreEqual(false, rc.IsThirdPartyQueue, "Is ThirdParty Queue");
            Assert.AreEqual(false, rc.IsThirdPartyTrunk, "Is ThirdParty Trunk");
            Assert.AreEqual(false, rc.IsThirdPartyValid, "Is ThirdParty Valid");
            Assert.AreEqual(jaltaRen.BAL.DataAnalysis.Interfaces.SMDRParserErrors.NoError, rc.LastError, "Last Error");
            Assert.AreEqual(45, rc.Minutes, "Minutes");
            Assert.AreEqual(9, rc.Month, "Month");
            Assert.AreEqual(String.Empty, rc.NormalizedAccCode);
            // Normalizing a trunk strips its leading letter: "T8112" becomes "8112". The calling
            // party "2006" is not a trunk, so its normalized value stays empty.
            Assert.AreEqual("8112", rc.NormalizedCalledPartyTrunk, "Normalized Called Party Trunk");
            Assert.AreEqual(String.Empty, rc.NormalizedCallingPartyTrunk, "Normalized Calling Party Trunk");
            Assert.AreEqual(String.Empty, rc.NormalizedThirdPartyTrunk, "Normalized Third Party Trunk");
            Assert.AreEqual(jaltaRen.Framework.ContactCenterManagement.Interfaces.ParserTypes.SX2K_SMDR, rc.ParserType, "Parser Type");
            // RecordGenerated is RecordTime plus the call duration: 16:45:00 + 4 min 12 s =
            // 16:49:12.
            Assert.AreEqual(new DateTime(2004, 9, 24, 16, 49, 12), rc.RecordGenerated, "Record Generated");
            // The hours and minutes of RecordGenerated expressed in seconds: 16*3600 + 49*60 =
            // 57600 + 2940 = 60540.
            Assert.AreEqual(60540, rc.RecordGeneratedTime_HHMM_InSecs, "Record Generated Time (HHMM)");
            // This test expects 60540 here as well, not 60552. Because this record's time has no
            // seconds column, the 12 seconds of the generated time are not added. In the tests
            // whose record time carries seconds, they are added.
            Assert.AreEqual(60540, rc.RecordGeneratedTime_HHMMSS_InSecs, "Record Generated Time (HHMMSS)");
            // With no time to answer, RecordStarted equals RecordTime.
            Assert.AreEqual(new DateTime(2004, 9, 24, 16, 45, 0), rc.RecordStarted, "Record Started");
            Assert.AreEqual(new DateTime(2004, 9, 24, 16, 45, 0), rc.RecordTime, "Record Time");
            Assert.AreEqual(32, (int)rc.RouteOptFlag, "Route Opt Flag");
            Assert.AreEqual(0, rc.Seconds, "Seconds");
            Assert.AreEqual("001", rc.SysID, "Sys ID");
            Assert.AreEqual(String.Empty, rc.ThirdParty, "Third Party");
            Assert.AreEqual(String.Empty, rc.TimeToAnswer, "Time To Answer");
            // An empty TimeToAnswer gives -1 rather than 0, which keeps it distinct from an answer
            // after zero seconds.
            Assert.AreEqual(-1, rc.TimeToAnswerSecs, "Time to answer seconds");
            // All three trailing flags (route optimization, transfer/conference and AM/PM) are
            // blank columns in this record, so each reads as 32.
            Assert.AreEqual(32, (int)rc.TransConfFlag, "Trans Conf Flag");
            Assert.AreEqual(2004, rc.Year, "Year");
        }

        /// <summary>
        /// Inbound call from trunk X40, routed through queue P301, with a 12-hour time carrying an
        /// 'A' and a leading '-' in the first column.
        /// </summary>
        [Test]
        public void TestACDInbound()
        {
            SX2KSMDRParser rc = new SX2KSMDRParser(2004);

            // The leading '-' does not prevent a parse: LastError stays NoError, and Month and Day
            // come out as 4 and 23. The year again comes from the constructor.
            rc.Parse("-04/23 07:37A 0000:08:31 X40      014 P301 800 800                *1801                               4105550174 4848");

            Assert.AreEqual(String.Empty, rc.AccCode, "Account Code");
            // The 'A' after 07:37 is stored as 65, and the hour is kept as 7.
            Assert.AreEqual(65, (int)rc.AMPM, "AMPM");
            // With a ten-digit ANI, the area code is its first three digits ("410") and the
            // area-plus-office code its first six ("410555").
            Assert.AreEqual("410", rc.ANIAreaCode, "ANI Area Code");
            Assert.AreEqual("410555", rc.ANIAreaOfficeCode, "ANI Area Office Code");
            Assert.AreEqual("4105550174", rc.ANIDigits, "ANI Digits");
            // The answering agent group "800" is taken from the dialed digits that follow the
            // queue token P301.
            Assert.AreEqual("800", rc.AnsweringAgentGrp, "Answering Agent Grp");
            Assert.AreEqual(String.Empty, rc.AssocCallID, "Assoc Call ID");
            // This record has no completion flag, so the column is blank (32). IsAnsweredCall is
            // still true, so the flag alone does not decide whether the call counts as answered.
            Assert.AreEqual(32, (int)rc.CallCompletionFlag, "Call Compleation Flag");
            Assert.AreEqual(0, rc.CallDurationHours, "Call Duration Hours");
            Assert.AreEqual(8, rc.CallDurationMins, "Call Duration Mins");
            Assert.AreEqual(31, rc.CallDurationSecs, "Call Duration Secs");
            // 8*60 + 31 = 511 seconds, from "0000:08:31".
            Assert.AreEqual(511, rc.CallDurationTotalSecs, "Call Duration Total Secs");
            // "*1801" is a valid called party but is neither a trunk nor a queue, because it
            // starts with neither 'T' nor 'P'.
            Assert.AreEqual("*1801", rc.CalledParty, "Called Party");
            Assert.AreEqual(String.Empty, rc.CallID, "Call ID");
            Assert.AreEqual(String.Empty, rc.CallIDNode, "Call ID Node");
            Assert.AreEqual(32, (int)rc.CallIDSeq, "Call ID Seq Num");
            Assert.AreEqual("X40", rc.CallingParty, "Calling Party");
            Assert.AreEqual(23, rc.Day, "Day");
            Assert.AreEqual("000", rc.DefaultANIAreaCode, "Default ANI Area Code");
            Assert.AreEqual("P301 800 800", rc.DigitsDialed, "Digits Dialed");
            // DNIS is the last token on the line, "4848". Its presence makes IsDNISDigitsValid
            // true.
            Assert.AreEqual("4848", rc.DNISDigits, "DNIS Digits");
            // The P-prefixed token in "P301 800 800" makes DoesDigitsDialedContainQueueReporting
            // true.
            Assert.AreEqual(true, rc.DoesDigitsDialedContainQueueReporting, "Does Digits Dialed Contain a Queue Reporting");
            Assert.AreEqual(7, rc.Hours, "Hours");
            Assert.AreEqual(false, rc.IsAccCodeValid, "Is Account Code Valid");
            Assert.AreEqual(true, rc.IsANIValid, "Is ANI Valid");
            Assert.AreEqual(true, rc.IsAnsweredCall, "Is Answered Call");
            Assert.AreEqual(false, rc.IsAssocCallIDValid, "Is Assoc Call ID Valid");
            Assert.AreEqual(false, rc.IsCallDurationBlank, "Is Call Duration Blank");
            Assert.AreEqual(false, rc.IsCalledPartyQueue, "Is Called Party Queue");
            Assert.AreEqual(false, rc.IsCalledPartyTrunk, "Is Called Party Trunk");
            Assert.AreEqual(true, rc.IsCalledPartyValid, "Is Called Party Valid");
            Assert.AreEqual(false, rc.IsCallIDValid, "Is Call ID Valid");
            Assert.AreEqual(false, rc.IsCallingPartyQueue, "Is Calling Party Queue");
            // A calling party starting with 'X' counts as a trunk, which makes the call inbound.
            Assert.AreEqual(true, rc.IsCallingPartyTrunk, "Is Calling Party Trunk");
            Assert.AreEqual(true, rc.IsCallingPartyValid, "Is Calling Party Valid");
            Assert.AreEqual(true, rc.IsDigitsDialedValid, "Is Digits Dialed Valid");
            Assert.AreEqual(true, rc.IsDNISDigitsValid, "Is DNIS Digits Valid");
            Assert.AreEqual(false, rc.IsExternalOut, "Is External Out");
            Assert.AreEqual(true, rc.IsInboundCall, "Is Inbound Call");
            Assert.AreEqual(true, rc.IsParsed, "Is Parsed");
            Assert.AreEqual(true, rc.IsParsedSuccessfully, "Is Parsed Successfully");
            Assert.AreEqual(false, rc.IsRouteOptimizedIncomplete, "Is Route Optimized Incompleate");
            // This record has no system ID or call ID columns filled, so SysID, CallID and
            // CallIDNode are all empty and their validity flags are false.
            Assert.AreEqual(false, rc.IsSysIDValid, "Is Sys ID Valid");
            Assert.AreEqual(false, rc.IsThirdPartyQueue, "Is ThirdParty Queue");
            Assert.AreEqual(false, rc.IsThirdPartyTrunk, "Is ThirdParty Trunk");
            Assert.AreEqual(false, rc.IsThirdPartyValid, "Is ThirdParty Valid");
            Assert.AreEqual(jaltaRen.BAL.DataAnalysis.Interfaces.SMDRParserErrors.NoError, rc.LastError, "Last Error");
            Assert.AreEqual(37, rc.Minutes, "Minutes");
            Assert.AreEqual(4, rc.Month, "Month");
            Assert.AreEqual(String.Empty, rc.NormalizedAccCode);
            Assert.AreEqual(String.Empty, rc.NormalizedCalledPartyTrunk, "Normalized Called Party Trunk");
            // "X40" normalizes to "40" by dropping the leading letter.
            Assert.AreEqual("40", rc.NormalizedCallingPartyTrunk, "Normalized Calling Party Trunk");
            Assert.AreEqual(String.Empty, rc.NormalizedThirdPartyTrunk, "Normalized Third Party Trunk");
            Assert.AreEqual(jaltaRen.Framework.ContactCenterManagement.Interfaces.ParserTypes.SX2K_SMDR, rc.ParserType, "Parser Type");
            // RecordGenerated is RecordTime plus duration: 07:37:00 + 8 min 31 s = 07:45:31.
            // Adding the duration to RecordStarted instead would give 07:45:17.
            Assert.AreEqual(new DateTime(2004, 4, 23, 7, 45, 31), rc.RecordGenerated, "Record Generated");
            // 7*3600 + 45*60 = 25200 + 2700 = 27900. The HHMMSS value matches it because this
            // record time has no seconds column.
            Assert.AreEqual(27900, rc.RecordGeneratedTime_HHMM_InSecs, "Record Generated Time (HHMM)");
            Assert.AreEqual(27900, rc.RecordGeneratedTime_HHMMSS_InSecs, "Record Generated Time (HHMMSS)");
            // RecordStarted is RecordTime minus the time to answer: 07:37:00 − 14 s = 07:36:46.
            Assert.AreEqual(new DateTime(2004, 4, 23, 7, 36, 46), rc.RecordStarted, "Record Started");
            Assert.AreEqual(new DateTime(2004, 4, 23, 7, 37, 0), rc.RecordTime, "Record Time");
            Assert.AreEqual(32, (int)rc.RouteOptFlag, "Route Opt Flag");
            Assert.AreEqual(0, rc.Seconds, "Seconds");
            Assert.AreEqual(String.Empty, rc.SysID, "Sys ID");
            Assert.AreEqual(String.Empty, rc.ThirdParty, "Third Party");
            // The time to answer is kept as the raw text "014", and TimeToAnswerSecs converts it
            // to 14.
            Assert.AreEqual("014", rc.TimeToAnswer, "Time To Answer");
            Assert.AreEqual(14, rc.TimeToAnswerSecs, "Time to answer seconds");
            Assert.AreEqual(32, (int)rc.TransConfFlag, "Trans Conf Flag");
            Assert.AreEqual(2004, rc.Year, "Year");
        }

        /// <summary>
        /// Queued call that was not answered. The time carries seconds, and the attendant column
        /// holds '*'.
        /// </summary>
        [Test]
        public void TestACDUnanswered()
        {
            SX2KSMDRParser rc = new SX2KSMDRParser(2004);

            // "14:02:24" includes a seconds field, and "ATT1" is the calling party.
            rc.Parse(" 10/18 14:02:24  0000:00:06 ATT1   ***** P260 230                  I P260                                  001                                                                                      1");

            Assert.AreEqual(String.Empty, rc.AccCode, "Account Code");
            Assert.AreEqual("230", rc.AnsweringAgentGrp, "Answering Agent Grp");
            // 73 is 'I', read from the flag column before the called party "P260". IsAnsweredCall
            // is false here even though the 6-second duration is not blank.
            Assert.AreEqual(73, (int)rc.CallCompletionFlag, "Call Compleation Flag");
            Assert.AreEqual(0, rc.CallDurationHours, "Call Duration Hours");
            Assert.AreEqual(0, rc.CallDurationMins, "Call Duration Mins");
            Assert.AreEqual(6, rc.CallDurationSecs, "Call Duration Secs");
            Assert.AreEqual(6, rc.CallDurationTotalSecs, "Call Duration Total Secs");
            // A called party starting with 'P' counts as a queue. Together with the queue token in
            // the dialed digits, that makes the call inbound, although "ATT1" is neither trunk nor
            // queue.
            Assert.AreEqual("P260", rc.CalledParty, "Called Party");
            Assert.AreEqual(32, (int)rc.CallIDSeq, "Call ID Seq Num");
            Assert.AreEqual("ATT1", rc.CallingParty, "Calling Party");
            Assert.AreEqual(18, rc.Day, "Day");
            Assert.AreEqual("000", rc.DefaultANIAreaCode, "Default ANI Area Code");
            // The answering agent group "230" is the token after the queue P260 in these dialed
            // digits.
            Assert.AreEqual("P260 230", rc.DigitsDialed, "Digits Dialed");
            Assert.AreEqual("", rc.DNISDigits, "DNIS Digits");
            Assert.AreEqual(true, rc.DoesDigitsDialedContainQueueReporting, "Does Digits Dialed Contain a Queue Reporting");
            Assert.AreEqual(14, rc.Hours, "Hours");
            Assert.AreEqual(false, rc.IsAccCodeValid, "Is Account Code Valid");
            // The ANI column is empty here, so IsANIValid is false and the ANI-derived values are
            // not asserted.
            Assert.AreEqual(false, rc.IsANIValid, "Is ANI Valid");
            Assert.AreEqual(false, rc.IsAnsweredCall, "Is Answered Call");
            Assert.AreEqual(false, rc.IsAssocCallIDValid, "Is Assoc Call ID Valid");
            Assert.AreEqual(false, rc.IsCallDurationBlank, "Is Call Duration Blank");
            Assert.AreEqual(true, rc.IsCalledPartyQueue, "Is Called Party Queue");
            Assert.AreEqual(false, rc.IsCalledPartyTrunk, "Is Called Party Trunk");
            Assert.AreEqual(true, rc.IsCalledPartyValid, "Is Called Party Valid");
            Assert.AreEqual(false, rc.IsCallIDValid, "Is Call ID Valid");
            Assert.AreEqual(false, rc.IsCallingPartyQueue, "Is Calling Party Queue");
            Assert.AreEqual(false, rc.IsCallingPartyTrunk, "Is Calling Party Trunk");
            Assert.AreEqual(true, rc.IsCallingPartyValid, "Is Calling Party Valid");
            Assert.AreEqual(true, rc.IsDigitsDialedValid, "Is Digits Dialed Valid");
            Assert.AreEqual(false, rc.IsDNISDigitsValid, "Is DNIS Digits Valid");
            Assert.AreEqual(false, rc.IsExternalOut, "Is External Out");
            Assert.AreEqual(true, rc.IsInboundCall, "Is Inbound Call");
            Assert.AreEqual(true, rc.IsParsed, "Is Parsed");
            Assert.AreEqual(true, rc.IsParsedSuccessfully, "Is Parsed Successfully");
            Assert.AreEqual(false, rc.IsRouteOptimizedIncomplete, "Is Route Optimized Incompleate");
            Assert.AreEqual(true, rc.IsSysIDValid, "Is Sys ID Valid");
            Assert.AreEqual(false, rc.IsThirdPartyQueue, "Is ThirdParty Queue");
            Assert.AreEqual(false, rc.IsThirdPartyTrunk, "Is ThirdParty Trunk");
            Assert.AreEqual(false, rc.IsThirdPartyValid, "Is ThirdParty Valid");
            Assert.AreEqual(jaltaRen.BAL.DataAnalysis.Interfaces.SMDRParserErrors.NoError, rc.LastError, "Last Error");
            Assert.AreEqual(2, rc.Minutes, "Minutes");
            Assert.AreEqual(10, rc.Month, "Month");
            Assert.AreEqual(String.Empty, rc.NormalizedAccCode);
            Assert.AreEqual(String.Empty, rc.NormalizedCalledPartyTrunk, "Normalized Called Party Trunk");
            Assert.AreEqual(String.Empty, rc.NormalizedCallingPartyTrunk, "Normalized Calling Party Trunk");
            Assert.AreEqual(String.Empty, rc.NormalizedThirdPartyTrunk, "Normalized Third Party Trunk");
            Assert.AreEqual(jaltaRen.Framework.ContactCenterManagement.Interfaces.ParserTypes.SX2K_SMDR, rc.ParserType, "Parser Type");
            // RecordGenerated is 14:02:24 + 6 s = 14:02:30.
            Assert.AreEqual(new DateTime(2004, 10, 18, 14, 2, 30), rc.RecordGenerated, "Record Generated");
            // The hours and minutes give 14*3600 + 2*60 = 50520. Because this record time carries
            // seconds, HHMMSS adds the generated seconds: 50520 + 30 = 50550.
            Assert.AreEqual(50520, rc.RecordGeneratedTime_HHMM_InSecs, "Record Generated Time (HHMM)");
            Assert.AreEqual(50550, rc.RecordGeneratedTime_HHMMSS_InSecs, "Record Generated Time (HHMMSS)");
            // With no numeric time to answer, RecordStarted equals RecordTime, including its 24
            // seconds.
            Assert.AreEqual(new DateTime(2004, 10, 18, 14, 2, 24), rc.RecordStarted, "Record Started");
            Assert.AreEqual(new DateTime(2004, 10, 18, 14, 2, 24), rc.RecordTime, "Record Time");
            Assert.AreEqual(32, (int)rc.RouteOptFlag, "Route Opt Flag");
            Assert.AreEqual(24, rc.Seconds, "Seconds");
            Assert.AreEqual("001", rc.SysID, "Sys ID");
            Assert.AreEqual(String.Empty, rc.ThirdParty, "Third Party");
            // The run of five '*' characters splits into TimeToAnswer "****" and an AttendantFlag
            // of '*' (42). Non-numeric text gives a TimeToAnswerSecs of -1.
            Assert.AreEqual("****", rc.TimeToAnswer, "Time To Answer");
            Assert.AreEqual(-1, rc.TimeToAnswerSecs, "Time to answer seconds");
            Assert.AreEqual(32, (int)rc.TransConfFlag, "Trans Conf Flag");
            Assert.AreEqual(42, (int)rc.AttendantFlag, "Attendant Flag");
            Assert.AreEqual(2004, rc.Year, "Year");
        }

        /// <summary>
        /// Networked call answered after a delay, with a time carrying both seconds and 'A', parsed
        /// with year 2006.
        /// </summary>
        [Test]
        public void TestParseNetworkACDAnsweredWithSeconds()
        {
            SX2KSMDRParser rc = new SX2KSMDRParser(2006);
            // "10:37:12A" supplies hour, minute, second and the AM/PM letter together. "X9999" is
            // the calling trunk.
            rc.Parse(" 06/20 10:37:12A 0000:00:40 X9999   0009 4003 P800 6037501           9000                                  003   74003                                   A0070337 F");

            Assert.AreEqual(String.Empty, rc.AccCode, "Account Code");
            Assert.AreEqual(65, (int)rc.AMPM, "AMPM");
            Assert.AreEqual("74003", rc.ANIDigits, "ANI Digits");
            Assert.AreEqual(0, rc.CallDurationHours, "Call Duration Hours");
            Assert.AreEqual(0, rc.CallDurationMins, "Call Duration Mins");
            Assert.AreEqual(40, rc.CallDurationSecs, "Call Duration Secs");
            Assert.AreEqual(40, rc.CallDurationTotalSecs, "Call Duration Total Secs");
            Assert.AreEqual("9000", rc.CalledParty, "Called Party");
            // For "A0070337", characters two to four give CallIDNode "007". The trailing 'F' gives
            // CallIDSeq 70.
            Assert.AreEqual("A0070337", rc.CallID, "Call ID");
            Assert.AreEqual("007", rc.CallIDNode, "Call ID Node");
            Assert.AreEqual(70, (int)rc.CallIDSeq, "Call ID Seq Num");
            Assert.AreEqual("X9999", rc.CallingParty, "Calling Party");
            Assert.AreEqual(20, rc.Day, "Day");
            Assert.AreEqual("000", rc.DefaultANIAreaCode, "Default ANI Area Code");
            // The digits contain the queue token P800 but begin with "4003". So
            // DoesDigitsDialedContainQueueReporting is true while DoesDigitsDialedStartWithQueue
            // is false.
            Assert.AreEqual("4003 P800 6037501", rc.DigitsDialed, "Digits Dialed");
            Assert.AreEqual("", rc.DNISDigits, "DNIS Digits");
            Assert.AreEqual(true, rc.DoesDigitsDialedContainQueueReporting, "Does Digits Dialed Contain a Queue Reporting");
            Assert.AreEqual(false, rc.DoesDigitsDialedStartWithQueue, "Does Digits Dialed Start with a Queue Reporting");
            Assert.AreEqual(10, rc.Hours, "Hours");
            Assert.AreEqual(false, rc.IsAccCodeValid, "Is Account Code Valid");
            Assert.AreEqual(true, rc.IsANIValid, "Is ANI Valid");
            Assert.AreEqual(true, rc.IsAnsweredCall, "Is Answered Call");
            Assert.AreEqual(false, rc.IsAssocCallIDValid, "Is Assoc Call ID Valid");
            Assert.AreEqual(false, rc.IsCallDurationBlank, "Is Call Duration Blank");
            Assert.AreEqual(false, rc.IsCalledPartyQueue, "Is Called Party Queue");
            Assert.AreEqual(false, rc.IsCalledPartyTrunk, "Is Called Party Trunk");
            Assert.AreEqual(true, rc.IsCalledPartyValid, "Is Called Party Valid");
            Assert.AreEqual(true, rc.IsCallIDValid, "Is Call ID Valid");
            Assert.AreEqual(false, rc.IsCallingPartyQueue, "Is Calling Party Queue");
            // The 'X' prefix makes "X9999" a calling trunk and the call inbound. Its normalized
            // form is "9999".
            Assert.AreEqual(true, rc.IsCallingPartyTrunk, "Is Calling Party Trunk");
            Assert.AreEqual(true, rc.IsCallingPartyValid, "Is Calling Party Valid");
            Assert.AreEqual(true, rc.IsDigitsDialedValid, "Is Digits Dialed Valid");
            Assert.AreEqual(false, rc.IsDNISDigitsValid, "Is DNIS Digits Valid");
            Assert.AreEqual(false, rc.IsExternalOut, "Is External Out");
            Assert.AreEqual(true, rc.IsInboundCall, "Is Inbound Call");
            Assert.AreEqual(true, rc.IsParsed, "Is Parsed");
            Assert.AreEqual(true, rc.IsParsedSuccessfully, "Is Parsed Successfully");
            Assert.AreEqual(false, rc.IsRouteOptimizedIncomplete, "Is Route Optimized Incompleate");
            Assert.AreEqual(true, rc.IsSysIDValid, "Is Sys ID Valid");
            Assert.AreEqual(false, rc.IsThirdPartyQueue, "Is ThirdParty Queue");
            Assert.AreEqual(false, rc.IsThirdPartyTrunk, "Is ThirdParty Trunk");
            Assert.AreEqual(false, rc.IsThirdPartyValid, "Is ThirdParty Valid");
            Assert.AreEqual(jaltaRen.BAL.DataAnalysis.Interfaces.SMDRParserErrors.NoError, rc.LastError, "Last Error");
            Assert.AreEqual(37, rc.Minutes, "Minutes");
            Assert.AreEqual(6, rc.Month, "Month");
            Assert.AreEqual(String.Empty, rc.NormalizedAccCode);
            Assert.AreEqual(String.Empty, rc.NormalizedCalledPartyTrunk, "Normalized Called Party Trunk");
            Assert.AreEqual("9999", rc.NormalizedCallingPartyTrunk, "Normalized Calling Party Trunk");
            Assert.AreEqual(String.Empty, rc.NormalizedThirdPartyTrunk, "Normalized Third Party Trunk");
            Assert.AreEqual(jaltaRen.Framework.ContactCenterManagement.Interfaces.ParserTypes.SX2K_SMDR, rc.ParserType, "Parser Type");
            // RecordGenerated is RecordTime plus 40 s: 10:37:12 becomes 10:37:52.
            Assert.AreEqual(new DateTime(2006, 6, 20, 10, 37, 52), rc.RecordGenerated, "Record Generated");
            // 10*3600 + 37*60 = 36000 + 2220 = 38220. HHMMSS adds the 52 generated seconds: 38272.
            Assert.AreEqual(38220, rc.RecordGeneratedTime_HHMM_InSecs, "Record Generated Time (HHMM)");
            Assert.AreEqual(38272, rc.RecordGeneratedTime_HHMMSS_InSecs, "Record Generated Time (HHMMSS)");
            // RecordStarted is RecordTime minus the time to answer: 10:37:12 − 9 s = 10:37:03.
            Assert.AreEqual(new DateTime(2006, 6, 20, 10, 37, 3), rc.RecordStarted, "Record Started");
            Assert.AreEqual(new DateTime(2006, 6, 20, 10, 37, 12), rc.RecordTime, "Record Time");
            Assert.AreEqual(32, (int)rc.RouteOptFlag, "Route Opt Flag");
            Assert.AreEqual(12, rc.Seconds, "Seconds");
            Assert.AreEqual("003", rc.SysID, "Sys ID");
            Assert.AreEqual(String.Empty, rc.ThirdParty, "Third Party");
            // The four-digit text "0009" is kept as is, and TimeToAnswerSecs converts it to 9.
            Assert.AreEqual("0009", rc.TimeToAnswer, "Time To Answer");
            Assert.AreEqual(9, rc.TimeToAnswerSecs, "Time to answer seconds");
            Assert.AreEqual(32, (int)rc.TransConfFlag, "Trans Conf Flag");
            Assert.AreEqual(2006, rc.Year, "Year");

        }

        /// <summary>
        /// Outbound trunk call whose duration columns are blank, while its time carries seconds.
        /// </summary>
        [Test]
        public void TestParseSMDRWithSecondsBlankDuration()
        {
            SX2KSMDRParser rc = new SX2KSMDRParser(2006);

            // After "14:19:27" the duration field is all spaces. The parse still succeeds with
            // NoError.
            rc.Parse(" 08/10 14:19:27             7756         14035550143                 T223                                  001   17756                                   A0012172 A         ");

            Assert.AreEqual(String.Empty, rc.AccCode, "Account Code");
            Assert.AreEqual(32, (int)rc.AMPM, "AMPM");
            Assert.AreEqual(String.Empty, rc.ANIAreaCode, "ANI Area Code");
            Assert.AreEqual(String.Empty, rc.ANIAreaOfficeCode, "ANI Area Office Code");
            Assert.AreEqual("17756", rc.ANIDigits, "ANI Digits");
            Assert.AreEqual(String.Empty, rc.AnsweringAgentGrp, "Answering Agent Grp");
            Assert.AreEqual(String.Empty, rc.AssocCallID, "Assoc Call ID");
            // No completion flag is present, so this reads as 32.
            Assert.AreEqual(32, (int)rc.CallCompletionFlag, "Call Compleation Flag");
            Assert.AreEqual(0, rc.CallDurationHours, "Call Duration Hours");
            Assert.AreEqual(0, rc.CallDurationMins, "Call Duration Mins");
            Assert.AreEqual(0, rc.CallDurationSecs, "Call Duration Secs");
            // A blank duration gives zero for every duration part and the total.
            // IsCallDurationBlank, not an error, marks the case.
            Assert.AreEqual(0, rc.CallDurationTotalSecs, "Call Duration Total Secs");
            Assert.AreEqual("T223", rc.CalledParty, "Called Party");
            Assert.AreEqual("A0012172", rc.CallID, "Call ID");
            Assert.AreEqual("001", rc.CallIDNode, "Call ID Node");
            Assert.AreEqual(65, (int)rc.CallIDSeq, "Call ID Seq Num");
            Assert.AreEqual("7756", rc.CallingParty, "Calling Party");
            Assert.AreEqual(10, rc.Day, "Day");
            Assert.AreEqual("000", rc.DefaultANIAreaCode, "Default ANI Area Code");
            // These digits hold no queue token, so queue reporting is false.
            Assert.AreEqual("14035550143", rc.DigitsDialed, "Digits Dialed");
            Assert.AreEqual(String.Empty, rc.DNISDigits, "DNIS Digits");
            Assert.AreEqual(false, rc.DoesDigitsDialedContainQueueReporting, "Does Digits Dialed Contain a Queue Reporting");
            Assert.AreEqual(14, rc.Hours, "Hours");
            Assert.AreEqual(false, rc.IsAccCodeValid, "Is Account Code Valid");
            Assert.AreEqual(true, rc.IsANIValid, "Is ANI Valid");
            // IsAnsweredCall is false in this blank-duration case, even though the called party is
            // a valid trunk.
            Assert.AreEqual(false, rc.IsAnsweredCall, "Is Answered Call");
            Assert.AreEqual(false, rc.IsAssocCallIDValid, "Is Assoc Call ID Valid");
            Assert.AreEqual(true, rc.IsCallDurationBlank, "Is Call Duration Blank");
            Assert.AreEqual(false, rc.IsCalledPartyQueue, "Is Called Party Queue");
            // "T223" is a trunk, which makes the call IsExternalOut. It normalizes to "223".
            Assert.AreEqual(true, rc.IsCalledPartyTrunk, "Is Called Party Trunk");
            Assert.AreEqual(true, rc.IsCalledPartyValid, "Is Called Party Valid");
            Assert.AreEqual(true, rc.IsCallIDValid, "Is Call ID Valid");
            Assert.AreEqual(false, rc.IsCallingPartyQueue, "Is Calling Party Queue");
            Assert.AreEqual(false, rc.IsCallingPartyTrunk, "Is Calling Party Trunk");
            Assert.AreEqual(true, rc.IsCallingPartyValid, "Is Calling Party Valid");
            Assert.AreEqual(true, rc.IsDigitsDialedValid, "Is Digits Dialed Valid");
            Assert.AreEqual(false, rc.IsDNISDigitsValid, "Is DNIS Digits Valid");
            Assert.AreEqual(true, rc.IsExternalOut, "Is External Out");
            Assert.AreEqual(false, rc.IsInboundCall, "Is Inbound Call");
            Assert.AreEqual(true, rc.IsParsed, "Is Parsed");
            Assert.AreEqual(true, rc.IsParsedSuccessfully, "Is Parsed Successfully");
            Assert.AreEqual(false, rc.IsRouteOptimizedIncomplete, "Is Route Optimized Incompleate");
            Assert.AreEqual(true, rc.IsSysIDValid, "Is Sys ID Valid");
            Assert.AreEqual(false, rc.IsThirdPartyQueue, "Is ThirdParty Queue");
            Assert.AreEqual(false, rc.IsThirdPartyTrunk, "Is ThirdParty Trunk");
            Assert.AreEqual(false, rc.IsThirdPartyValid, "Is ThirdParty Valid");
            Assert.AreEqual(jaltaRen.BAL.DataAnalysis.Interfaces.SMDRParserErrors.NoError, rc.LastError, "Last Error");
            Assert.AreEqual(19, rc.Minutes, "Minutes");
            Assert.AreEqual(8, rc.Month, "Month");
            Assert.AreEqual(String.Empty, rc.NormalizedAccCode);
            Assert.AreEqual("223", rc.NormalizedCalledPartyTrunk, "Normalized Called Party Trunk");
            Assert.AreEqual(String.Empty, rc.NormalizedCallingPartyTrunk, "Normalized Calling Party Trunk");
            Assert.AreEqual(String.Empty, rc.NormalizedThirdPartyTrunk, "Normalized Third Party Trunk");
            Assert.AreEqual(jaltaRen.Framework.ContactCenterManagement.Interfaces.ParserTypes.SX2K_SMDR, rc.ParserType, "Parser Type");
            // With a zero duration, RecordGenerated, RecordStarted and RecordTime all equal
            // 14:19:27.
            Assert.AreEqual(new DateTime(2006, 8, 10, 14, 19, 27), rc.RecordGenerated, "Record Generated");
            // 14*3600 + 19*60 = 50400 + 1140 = 51540. HHMMSS adds the 27 seconds: 51567.
            Assert.AreEqual(51540, rc.RecordGeneratedTime_HHMM_InSecs, "Record Generated Time (HHMM)");
            Assert.AreEqual(51567, rc.RecordGeneratedTime_HHMMSS_InSecs, "Record Generated Time (HHMMSS)");
            Assert.AreEqual(new DateTime(2006, 8, 10, 14, 19, 27), rc.RecordStarted, "Record Started");
            Assert.AreEqual(new DateTime(2006, 8, 10, 14, 19, 27), rc.RecordTime, "Record Time");
            Assert.AreEqual(32, (int)rc.RouteOptFlag, "Route Opt Flag");
            Assert.AreEqual(27, rc.Seconds, "Seconds");
            Assert.AreEqual("001", rc.SysID, "Sys ID");
            Assert.AreEqual(String.Empty, rc.ThirdParty, "Third Party");
            Assert.AreEqual(String.Empty, rc.TimeToAnswer, "Time To Answer");
            // TimeToAnswer is empty, so TimeToAnswerSecs is -1 and RecordStarted is not shifted.
            Assert.AreEqual(-1, rc.TimeToAnswerSecs, "Time to answer seconds");
            Assert.AreEqual(32, (int)rc.TransConfFlag, "Trans Conf Flag");
            Assert.AreEqual(2006, rc.Year, "Year");
        }
    }
}
