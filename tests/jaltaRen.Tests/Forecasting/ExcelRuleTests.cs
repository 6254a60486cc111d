using System;
using System.IO;
using System.Reflection;
using jaltaRen.Forecasting.ReportBuilder;
using Xunit;

namespace jaltaRen.Tests.Forecasting
{
    // 087's report rule file (forecast_rule.xml) as CreateXMLRuleClass loads it: a file that
    // starts with its report element, with no XML declaration, names the template and the ranges
    // whose cells are shown as times.
    public class ExcelRuleTests
    {
        [Fact]
        public void RuleFileWithoutDeclarationLoadsItsTimeRanges()
        {
            string ruleFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "_forecast_rule.xml");
            File.WriteAllText(ruleFile,
                "<report>" +
                "<templatefilename>Forecast.xlt</templatefilename>" +
                "<timerange name=\"IntervalTimes\"/>" +
                "</report>");
            try
            {
                var rule = (ExcelRule)Activator.CreateInstance(typeof(ExcelRule),
                    BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { ruleFile }, null);

                Assert.Equal("Forecast.xlt", rule.TemplateFileName);
                Assert.Equal(new object[] { "IntervalTimes" }, rule.TimeRanges.ToArray());
            }
            finally
            {
                File.Delete(ruleFile);
            }
        }
    }
}
