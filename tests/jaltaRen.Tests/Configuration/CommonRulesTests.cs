using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.Util;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// The business objects' stock rules (Util.CommonRules), read against an object's property the
    /// way ValidationRules hands it to them.
    /// </summary>
    public class CommonRulesTests
    {
        private static RuleArgs Args() => new RuleArgs("IPAddress", RuleSeverity.Error);

        private static PingCommand With(string value) => new PingCommand(value);

        [Fact]
        public void A_blank_string_breaks_the_required_rule_and_the_rule_gives_a_description()
        {
            var args = Args();
            Assert.False(CommonRules.StringRequired(With("  "), args));
            Assert.False(string.IsNullOrEmpty(args.Description));
            Assert.True(CommonRules.StringRequired(With("x"), Args()));
        }

        [Theory]
        [InlineData("10.1.2.3", true)]
        [InlineData("pbx.example.local", true)]
        [InlineData("10.1.2", false)]
        [InlineData("10.1.2.300", false)]
        [InlineData("", false)]
        public void Ip_address_or_host_name(string value, bool valid)
        {
            Assert.Equal(valid, CommonRules.CheckIPAddressOrDNS(With(value), Args()));
        }

        [Theory]
        [InlineData("1234567", true)]
        [InlineData("*12#", true)]
        [InlineData("12345678", false)]
        [InlineData("12a", false)]
        [InlineData("", false)]
        public void A_dialable_number_takes_digits_star_and_hash_within_the_range(string value, bool valid)
        {
            var args = CommonRules.DialableValidator("IPAddress", new Range(1, 7));
            Assert.Equal(valid, CommonRules.RegExMatch(With(value), args));
        }

        [Theory]
        [InlineData("", true)]
        [InlineData("9", true)]
        [InlineData("9a", false)]
        public void An_optional_dialable_number_passes_when_blank(string value, bool valid)
        {
            var args = new CommonRules.RegExRuleArgs("IPAddress", CommonRules.RegExPatterns.DialableNumber, RuleSeverity.Error, "invalid",
                CommonRules.RegExRuleArgs.NullResultOptions.NullOrEmptyReturnTrue);
            Assert.Equal(valid, CommonRules.RegExMatch(With(value), args));
        }

        [Fact]
        public void A_character_may_appear_only_as_often_as_the_count_allows()
        {
            var args = new CommonRules.CharacterCountRuleArgs("IPAddress", RuleSeverity.Error, null, ',', 1);
            Assert.True(CommonRules.RestrictedCharacterCount(With("Smith, John"), args));
            Assert.False(CommonRules.RestrictedCharacterCount(With("a,b,c"), args));
        }
    }
}
