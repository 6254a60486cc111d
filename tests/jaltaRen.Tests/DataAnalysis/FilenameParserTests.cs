using System;
using jaltaRen.BAL.DataAnalysis.FtpCollector;
using Xunit;

namespace jaltaRen.Tests.DataAnalysis
{
    /// <summary>
    /// The FTP collector's reading of a remote file name's date, used to pick the files newer than
    /// the last one transferred.
    /// </summary>
    public class FilenameParserTests
    {
        [Fact]
        public void TextFileWhoseTrailingDigitsAreNoDateGivesNoDate()
        {
            Assert.Equal(new DateTime(2024, 1, 15),
                FilenameParser.GetDateFromFilename("1.00112233AABB.10.0.0.5-1752.3.20240115.txt"));

            // A stray text file beside the SMDR files is skipped, not fatal to the listing.
            Assert.Equal(DateTime.MinValue, FilenameParser.GetDateFromFilename("readme2.txt"));
        }
    }
}
