using System.Text.RegularExpressions;
using Xunit;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // Quick add of digit patterns reads "path:calltype:rate"; a comma-joined path whose last step
    // holds a wildcard still gives the call type and the rate apart.
    public class QuickAddDigitPatternTests
    {
        [Fact]
        public void WildcardInLastStepKeepsCallTypeAndRateApart()
        {
            Match match = Regex.Match("9,12*4:Local:0.05", global::YourSiteExplorer.ObjectModel.App.QUICK_ADD_DIGIT_PATTTERN_REGEX);

            Assert.Equal("9,12*4", match.Groups["path"].Value);
            Assert.Equal("Local", match.Groups["calltype"].Value);
            Assert.Equal("0.05", match.Groups["rate"].Value);
        }
    }
}
