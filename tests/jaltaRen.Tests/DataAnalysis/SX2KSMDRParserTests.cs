using System;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using Xunit;

namespace jaltaRen.Tests.DataAnalysis
{
    /// <summary>
    /// SX2K SMDR lines read by the statistics engine's own parser: the regular layout's call ID
    /// sequence, and one parser reused for lines with and without seconds.
    /// </summary>
    public class SX2KSMDRParserTests
    {
        /// <summary>
        /// A regular-layout line (start time without seconds, hh:mm:ss duration) with a call ID at
        /// column 113, its sequence letter at 121 and the blank separator at 122.
        /// </summary>
        static string RegularRecord()
        {
            char[] record = new string(' ', 131).ToCharArray();
            Put(record, 1, "09/24 16:45");
            Put(record, 14, "00:04:12");
            Put(record, 23, "2006");
            Put(record, 33, "3005");
            Put(record, 61, "3005");
            Put(record, 113, "A0010997");
            Put(record, 121, "B");
            return new string(record);
        }

        static void Put(char[] record, int column, string text)
        {
            text.CopyTo(0, record, column, text.Length);
        }

        [Fact]
        public void RegularRecordKeepsItsCallIdSequence()
        {
            var parser = new SX2KSMDRParser(2004);

            Assert.True(parser.Parse(RegularRecord()));
            Assert.Equal(SMDRFormat.Regular, parser.Format);
            Assert.Equal("A0010997", parser.CallID);
            Assert.Equal('B', parser.CallIDSeq);
        }

        [Fact]
        public void ReusedParserDropsTheSecondsOfTheLineBefore()
        {
            var parser = new SX2KSMDRParser(2004);
            Assert.True(parser.Parse(" 10/18 14:02:24  0000:00:06 ATT1   ***** P260 230                  I P260                                  001                                                                                      1"));
            Assert.Equal(new DateTime(2004, 10, 18, 14, 2, 24), parser.RecordTime);

            Assert.True(parser.Parse(RegularRecord()));

            Assert.Equal(new DateTime(2004, 9, 24, 16, 45, 0), parser.RecordTime);
            // 16:45 plus 4:12 ends within minute 16:49.
            Assert.Equal(16 * 3600 + 49 * 60, parser.RecordGeneratedTime_HHMMSS_InSecs);
        }
    }
}
