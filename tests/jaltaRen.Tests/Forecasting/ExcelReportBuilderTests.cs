using System;
using System.Collections.Generic;
using System.Data;
using jaltaRen.Forecasting.ReportBuilder;
using Xunit;

namespace jaltaRen.Tests.Forecasting
{
    // 087's Excel report as ExportForecasting hands it over: the report's property bag (its last
    // table) names the output language, which picks the builder's resources; with no Excel on the
    // machine the build ends in the builder's own "Excel could not be started" error.
    public class ExcelReportBuilderTests
    {
        static DataSet Report(string language)
        {
            var report = new DataSet();
            DataTable data = report.Tables.Add("Forecast");
            data.Columns.Add("Interval", typeof(string));
            data.Columns.Add("Calls", typeof(int));
            data.Rows.Add("08:00", 12);
            DataTable propertyBag = report.Tables.Add("PropertyBag");
            DataColumn key = propertyBag.Columns.Add("Key", typeof(string));
            propertyBag.Columns.Add("Value", typeof(string));
            propertyBag.PrimaryKey = new[] { key };
            propertyBag.Rows.Add("OutputLanguageKey", language);
            propertyBag.Rows.Add("ReportIdentifier", "forecast_rule");
            propertyBag.Rows.Add("StartDateString", "Mon-Fri");
            propertyBag.Rows.Add("EndDateString", "");
            propertyBag.Rows.Add("DeviceName", "P100");
            return report;
        }

        [Theory]
        [InlineData("1")]
        [InlineData("French")]
        public void BuildWorkbookStopsWhereExcelIsNotInstalled(string language)
        {
            var builder = new ExcelReportBuilder();
            DataSet report = Report(language);
            builder.SetReport(report);
            builder.EnterpriseReportData = new Dictionary<string, DataSet> { { "Voice", report } };
            builder.SetViewMode(ViewMode.NotInteractive);

            Exception e = Assert.Throws<Exception>(() => builder.BuildWorkbook());

            Assert.StartsWith("Excel could not be started", e.Message);
        }

        [Fact]
        public void DisposeAfterExcelCouldNotStartReleasesNothing()
        {
            var builder = new ExcelReportBuilder();
            DataSet report = Report("1");
            builder.SetReport(report);
            builder.EnterpriseReportData = new Dictionary<string, DataSet> { { "Voice", report } };
            Assert.Throws<Exception>(() => builder.BuildWorkbook());

            builder.Dispose();
            builder.Dispose();
        }
    }
}
