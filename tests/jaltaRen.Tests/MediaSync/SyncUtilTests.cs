using jaltaRen.DataSynchronizationEngine;
using Xunit;

namespace jaltaRen.Tests.MediaSync
{
    /// <summary>
    /// The reporting number a synchronized device gets (SyncUtil.FindUniqueNumberInList): a free number stays
    /// as asked; a taken or blank one becomes one below the smallest used number, else the first gap, else one
    /// past the largest; used values that are not numbers are ignored.
    /// </summary>
    public class SyncUtilTests
    {
        [Theory]
        [InlineData("7", new[] { "5", "9" }, "7")]
        [InlineData("5", new[] { "5", "9" }, "4")]
        [InlineData("", new[] { "0", "1", "3", "A" }, "2")]
        [InlineData("1", new[] { "0", "1", "2" }, "3")]
        public void A_taken_or_blank_reporting_number_gets_the_first_free_one(string aAsked, string[] aUsed, string aExpected)
        {
            Assert.Equal(aExpected, SyncUtil.FindUniqueNumberInList(aAsked, aUsed));
        }
    }
}
