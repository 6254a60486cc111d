using jaltaRen.ConfigHarvest;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// ConfigHarvest's (166) command line, in the forms its usage text gives:
    /// /mode={1|2|3} /baseline="path" /grid={1|0} /silent, with the short names and -name:value.
    /// </summary>
    public class ConfigHarvestArgumentsTests
    {
        [Fact]
        public void The_usage_line_parses_to_its_values_with_quotes_off_and_drive_colons_kept()
        {
            var args = new Arguments(new[] { "/mode=2", "/baseline=\"C:\\ZENVAFEN\\Baseline Config.xml\"", "-d:C:\\Diff.xml", "--import", "Import.xml", "/grid:1", "/silent" });

            Assert.Equal("2", args["mode"]);
            Assert.Equal("C:\\ZENVAFEN\\Baseline Config.xml", args["BASELINE"]);
            Assert.Equal("C:\\Diff.xml", args["d"]);
            Assert.Equal("Import.xml", args["import"]);
            Assert.Equal("1", args["grid"]);
            Assert.Equal("true", args["silent"]);
            Assert.Equal(6, args.Length);
        }

        [Fact]
        public void A_switch_followed_by_a_switch_is_a_flag_the_first_value_wins_and_a_missing_one_is_null()
        {
            var args = new Arguments(new[] { "/h", "/m=1", "/m=3", "stray" });

            Assert.Equal("true", args["h"]);
            Assert.Equal("1", args["m"]);
            Assert.Null(args["baseline"]);
        }
    }
}
