/*
 * Checks that SX2KACDParser splits fixed-layout ACD text lines into time, call ID, extension,
 * agent, an optional global call ID and the trailing call info, for recording ('g'), detail ('w')
 * and annotation ('a') lines. Each test parses a line and reads the result back from the parser's
 * properties. It checks LastError against NoError first, then the time through AssertParsedTime,
 * then each field. Paired tests give the same line with and without a 'G' marker in front of the
 * call ID, so the extra global ID must be cut out without shifting the other fields.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Engine;

namespace BAL.DataAnalysis.UnitTests
{
    /// <summary>
    /// Test fixture for the ACD parser when parsing the new CallID field with GlobalCallID in it.
    /// </summary>
    [TestFixture]
    public class AcdParsingGlobalCallIdTests
    {
        /// <summary>
        /// Baseline recording line: the six digits after the type letter give 14:23:06. With no 'G'
        /// marker, GlobalCallID must stay null while the whole URL, percent-encoded tail included,
        /// is kept as CallInfo.
        /// </summary>
        [Test]
        public void CanParseCallRecordingWithoutGlobalCallId()
        {
            SX2KACDParser acdParser = new SX2KACDParser();
            acdParser.Parse("--g1423061168   1145   http://10.1.1.20/WebReplay?.AutoPlay=1&.ExtraCallInfo=CallId=df5831b3-efb6-4df3-bba3-7d17453a2259%09");
            
            Assert.AreEqual(jaltaRen.BAL.DataAnalysis.Interfaces.ACDParserReturnCodes.NoError, acdParser.LastError);
            AssertParsedTime(14, 23, 6, acdParser);
            Assert.AreEqual("1168", acdParser.CallID, "CallID");
            Assert.AreEqual("1145", acdParser.Extn, "Extn");
            Assert.AreEqual(null, acdParser.GlobalCallID, "GlobalCallID");
            Assert.AreEqual("http://10.1.1.20/WebReplay?.AutoPlay=1&.ExtraCallInfo=CallId=df5831b3-efb6-4df3-bba3-7d17453a2259%09", acdParser.CallInfo, "CallInfo");
        }

        [Test]
        public void CanParseCallRecordingWithGlobalCallId()
        {
            SX2KACDParser acdParser = new SX2KACDParser();
            // Here 'G' sits in front of the call ID, so 'G1168' plus two spaces fills the same
            // seven characters as '1168' plus three did. The 40-character block right after the
            // extension column is expected as GlobalCallID and must be absent from CallInfo.
            acdParser.Parse("--g142306G1168  1145   1234567890123456789012345678901234567890http://10.1.1.20/WebReplay?.AutoPlay=1&.ExtraCallInfo=CallId=df5831b3-efb6-4df3-bba3-7d17453a2259%09");

            Assert.AreEqual(jaltaRen.BAL.DataAnalysis.Interfaces.ACDParserReturnCodes.NoError, acdParser.LastError);
            AssertParsedTime(14, 23, 6, acdParser);
            Assert.AreEqual("1168", acdParser.CallID, "CallID");
            Assert.AreEqual("1145", acdParser.Extn, "Extn");
            Assert.AreEqual("1234567890123456789012345678901234567890", acdParser.GlobalCallID, "GlobalCallId");
            Assert.AreEqual("http://10.1.1.20/WebReplay?.AutoPlay=1&.ExtraCallInfo=CallId=df5831b3-efb6-4df3-bba3-7d17453a2259%09", acdParser.CallInfo, "CallInfo");
        }

        [Test]
        public void CanParseCallDetailWithoutGlobalCallId()
        {
            SX2KACDParser acdParser = new SX2KACDParser();
            // Detail line: 155430 reads as 15:54:30, and the three-digit call ID '660' is expected
            // without its padding, while the XML payload comes back unchanged as CallInfo.
            acdParser.Parse("--w155430660    4566   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFVERIFIEDCOLLECTEDDIGITS>164</PFVERIFIEDCOLLECTEDDIGITS>");
            
            Assert.AreEqual(jaltaRen.BAL.DataAnalysis.Interfaces.ACDParserReturnCodes.NoError, acdParser.LastError);
            AssertParsedTime(15, 54, 30, acdParser);
            Assert.AreEqual("660", acdParser.CallID, "CallID");
            Assert.AreEqual("4566", acdParser.Extn, "Extn");
            Assert.AreEqual(null, acdParser.GlobalCallID, "GlobalCallID");
            Assert.AreEqual("<?xml version=\"1.0\" encoding=\"utf-16\"?><PFVERIFIEDCOLLECTEDDIGITS>164</PFVERIFIEDCOLLECTEDDIGITS>", acdParser.CallInfo, "CallInfo");
        }

        [Test]
        public void CanParseCallDetailWithGlobalCallId()
        {
            SX2KACDParser acdParser = new SX2KACDParser();
            // Same detail line with the 'G' marker: the 40 characters before the XML must land in
            // GlobalCallID, and CallInfo must start at the XML declaration.
            acdParser.Parse("--w155430G660   4566   1234567890123456789012345678901234567890<?xml version=\"1.0\" encoding=\"utf-16\"?><PFVERIFIEDCOLLECTEDDIGITS>164</PFVERIFIEDCOLLECTEDDIGITS>");

            Assert.AreEqual(jaltaRen.BAL.DataAnalysis.Interfaces.ACDParserReturnCodes.NoError, acdParser.LastError);
            AssertParsedTime(15, 54, 30, acdParser);
            Assert.AreEqual("660", acdParser.CallID, "CallID");
            Assert.AreEqual("4566", acdParser.Extn, "Extn");
            Assert.AreEqual("1234567890123456789012345678901234567890", acdParser.GlobalCallID, "GlobalCallID");
            Assert.AreEqual("<?xml version=\"1.0\" encoding=\"utf-16\"?><PFVERIFIEDCOLLECTEDDIGITS>164</PFVERIFIEDCOLLECTEDDIGITS>", acdParser.CallInfo, "CallInfo");
        }

        [Test]
        public void CanParseCallAnnotationWithoutGlobalCallId()
        {
            SX2KACDParser acdParser = new SX2KACDParser();
            // Annotation lines order the fields differently: extension, then agent, then call ID.
            // The address-and-port column before the text is not part of CallInfo.
            acdParser.Parse("--a1554301000   2000   1234   255.255.255.255:12345   Fake call annotation");

            Assert.AreEqual(jaltaRen.BAL.DataAnalysis.Interfaces.ACDParserReturnCodes.NoError, acdParser.LastError);
            AssertParsedTime(15, 54, 30, acdParser);
            Assert.AreEqual("1234", acdParser.CallID, "CallID");
            Assert.AreEqual("1000", acdParser.Extn, "Extn");
            Assert.AreEqual("2000", acdParser.Agent, "Agent");
            Assert.AreEqual(null, acdParser.GlobalCallID, "GlobalCallID");
            Assert.AreEqual("Fake call annotation", acdParser.CallInfo, "CallInfo");

            // The same instance is reused with a shorter address padded with more spaces, so the
            // column is still 24 characters wide and every field must come out as it did for the
            // first line.
            acdParser.Parse("--a1554301000   2000   1234   10.1.5.30:58131         Fake call annotation");

            Assert.AreEqual(jaltaRen.BAL.DataAnalysis.Interfaces.ACDParserReturnCodes.NoError, acdParser.LastError);
            AssertParsedTime(15, 54, 30, acdParser);
            Assert.AreEqual("1234", acdParser.CallID, "CallID");
            Assert.AreEqual("1000", acdParser.Extn, "Extn");
            Assert.AreEqual("2000", acdParser.Agent, "Agent");
            Assert.AreEqual(null, acdParser.GlobalCallID, "GlobalCallID");
            Assert.AreEqual("Fake call annotation", acdParser.CallInfo, "CallInfo");
        }

        [Test]
        public void CanParseCallAnnotationWithGlobalCallId()
        {
            SX2KACDParser acdParser = new SX2KACDParser();
            // With a 'G' annotation, the 20 digits after the marker become GlobalCallID and CallID
            // is expected as an empty string rather than null. Only single spaces separate the
            // fields that follow.
            acdParser.Parse("--a1554301000   2000   G12345678901234567890 255.255.255.255:12345 call annotation");

            Assert.AreEqual(jaltaRen.BAL.DataAnalysis.Interfaces.ACDParserReturnCodes.NoError, acdParser.LastError);
            AssertParsedTime(15, 54, 30, acdParser);
            Assert.AreEqual("", acdParser.CallID, "CallID");
            Assert.AreEqual("1000", acdParser.Extn, "Extn");
            Assert.AreEqual("2000", acdParser.Agent, "Agent");
            Assert.AreEqual("12345678901234567890", acdParser.GlobalCallID, "GlobalCallID");
            Assert.AreEqual("call annotation", acdParser.CallInfo, "CallInfo");
        }

        /// <summary>
        /// Compares Hours, Minutes and Seconds separately, each with its own message, so a failure
        /// names the part that was parsed wrong.
        /// </summary>
        private static void AssertParsedTime(int hours, int minutes, int seconds, SX2KACDParser parser)
        {
            Assert.AreEqual(hours, parser.Hours, "Parsed hours incorrect");
            Assert.AreEqual(minutes, parser.Minutes, "Parsed minutes incorrect");
            Assert.AreEqual(seconds, parser.Seconds, "Parsed seconds incorrect");
        }
    }
}
