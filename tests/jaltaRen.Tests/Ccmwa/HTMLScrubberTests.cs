using jaltaRen.Ccmwa;
using Xunit;

namespace jaltaRen.Tests.Ccmwa
{
    public class HTMLScrubberTests
    {
        [Fact]
        public void AMailtoLinkIsKeptWhenUnsupportedProtocolsAreRemoved()
        {
            var scrubber = new HTMLScrubber("//script", false, false, false, true, "");

            Assert.Contains("<a href=\"mailto:agent@example.com\">mail us</a>", scrubber.RemoveBlacklistedItems("<p><a href=\"mailto:agent@example.com\">mail us</a></p>"));
        }

        [Fact]
        public void AStyleExpressionIsEmptiedInWhitelistModeWithoutAnAttributeList()
        {
            var scrubber = new HTMLScrubber("p,#text", "", true, false, false, "");

            Assert.DoesNotContain("expression(100)", scrubber.RetainWhiteListedItems("<p style=\"width: expression(100)\">hello</p>"));
        }
    }
}
