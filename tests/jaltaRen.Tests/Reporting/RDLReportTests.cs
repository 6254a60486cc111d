using System;
using System.IO;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Reporting.Rendering;
using Xunit;

namespace jaltaRen.Tests.Reporting
{
    /// <summary>
    /// 310's RDLReport reading a report definition's parameters, and the reporting service's step
    /// (044 Reports) that then gives each parameter its run-time value through ParameterProperties.
    /// </summary>
    public class RDLReportTests : IDisposable
    {
        private readonly string mFile = Path.Combine(Path.GetTempPath(), "rdl-" + Guid.NewGuid().ToString("N") + ".rdl");

        public void Dispose()
        {
            File.Delete(mFile);
        }

        private RDLReport Load(string parameter, bool flexible)
        {
            File.WriteAllText(mFile,
                "<Report xmlns=\"http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition\">" +
                "<ReportParameters>" + parameter + "</ReportParameters><Body><ReportItems /></Body></Report>");
            return new RDLReport(mFile, flexible);
        }

        [Fact]
        public void A_multi_value_parameter_keeps_each_of_its_default_values()
        {
            var report = Load("<ReportParameter Name=\"Queue\" MultiValue=\"true\"><DataType>String</DataType>" +
                              "<DefaultValue><Values><Value>P100</Value><Value>P200</Value></Values></DefaultValue></ReportParameter>", false);

            Assert.Equal(new[] { "P100", "P200" }, report.ReportParameters["Queue"].Cast<string>());
        }

        [Fact]
        public void A_flex_parameter_whose_default_comes_from_a_data_set_runs_with_an_empty_value()
        {
            var render = Load("<ReportParameter Name=\"Agent\"><DataType>String</DataType>" +
                              "<DefaultValue><DataSetReference><DataSetName>Agents</DataSetName><ValueField>Pkey</ValueField></DataSetReference></DefaultValue></ReportParameter>", true);
            var report = Report.EmptyReport;
            report.ReportParameters = new Parameters();

            var parameter = render.ParameterProperties.Single(p => p.Name == "Agent");
            parameter.SetCurrentValue(report);

            Assert.Equal("", parameter.GetRDLValue());
        }
    }
}
