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

        [Fact]
        public void A_flexible_report_run_reads_back_the_dates_it_was_given()
        {
            var document = new jaltaRen.RDL.RDLDocument();
            document.Load(
                "<Report xmlns=\"http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition\">" +
                "<DataSets><DataSet Name=\"ReportData\"><Query><DataSourceName>DS</DataSourceName><CommandText>proc</CommandText>" +
                "<QueryParameters><QueryParameter Name=\"@StartDate\"><Value>=Parameters!StartDate.Value</Value></QueryParameter>" +
                "<QueryParameter Name=\"@EndDate\"><Value>=Parameters!EndDate.Value</Value></QueryParameter></QueryParameters>" +
                "</Query></DataSet></DataSets><Body><Height>1in</Height></Body><Width>1in</Width></Report>",
                jaltaRen.Lookup.Languages.English_UnitedStates);

            document.UpdateQueryParameters("", new DateTime(2024, 3, 20), new DateTime(2024, 3, 27));

            Assert.Equal(new DateTime(2024, 3, 20), document.StartDate);
            Assert.Equal(new DateTime(2024, 3, 27), document.EndDate);
        }

        [Fact]
        public void A_width_in_centimetres_converts_to_pixels_at_72_per_inch()
        {
            Assert.Equal(57, jaltaRen.RDL.Utility.ConvertCmToPixel("2cm"));
        }
    }
}
