using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using Xunit;

namespace jaltaRen.Tests.Reporting
{
    /// <summary>
    /// The reporting DataSet as the service's messages carry it: written and read back through the XML
    /// serializer, which hands it to DSReporting's own ReadXmlSerializable.
    /// </summary>
    public class DSReportingTests
    {
        [Fact]
        public void A_submitted_report_crosses_the_wire_into_typed_tables()
        {
            var ds = new DSReporting();
            var report = ds.tblReport_Base.NewtblReport_BaseRow();
            report.Pkey = Guid.NewGuid();
            report.FKUser = Guid.NewGuid();
            report.FKReport = (int)jaltaRen.Lookup.ReportIndentifiers.QueuePerformanceByPeriod;
            report.RequestDate = new DateTime(2024, 5, 6, 7, 8, 9);
            report.SetExcelDistFKMailGroupNull();
            ds.tblReport_Base.AddtblReport_BaseRow(report);
            var standard = ds.tblReport_Standard.NewtblReport_StandardRow();
            standard.FKBaseReport = report.Pkey;
            standard.IncludeDataForMon = true;
            ds.tblReport_Standard.AddtblReport_StandardRow(standard);

            var serializer = new XmlSerializer(typeof(DSReporting));
            var text = new StringWriter();
            serializer.Serialize(text, ds);
            var back = (DSReporting)serializer.Deserialize(new StringReader(text.ToString()));

            var row = back.tblReport_Base.FindByPkey(report.Pkey);
            Assert.Equal(report.FKUser, row.FKUser);
            Assert.Equal(1, row.FKReport);
            Assert.Equal(report.RequestDate, row.RequestDate);
            Assert.True(row.IsExcelDistFKMailGroupNull());
            Assert.True(back.tblReport_Standard[0].IncludeDataForMon);
            Assert.Equal(0, back.tblReport_SingleDevice.Count);
        }

        [Fact]
        public void A_report_with_no_mail_recipient_is_not_marked_for_mail()
        {
            var row = new PlainReport().BaseRow(new DSReporting());

            Assert.Equal(0, row.ExcelDistFKMailState);
        }

        [Fact]
        public void A_report_gives_the_thread_back_its_own_number_format()
        {
            var thread = Thread.CurrentThread;
            var culture = thread.CurrentCulture;
            var uiCulture = thread.CurrentUICulture;
            try
            {
                thread.CurrentUICulture = new CultureInfo("en-US");
                thread.CurrentCulture = new CultureInfo("de-DE");
                var report = new PlainReport();

                report.SwitchCulture();
                report.ResetCulture();

                Assert.Equal("de-DE", thread.CurrentCulture.Name);
            }
            finally
            {
                thread.CurrentCulture = culture;
                thread.CurrentUICulture = uiCulture;
            }
        }

        private class PlainReport : ReportNoParams
        {
            public PlainReport() : base(jaltaRen.Lookup.Languages.English_UnitedStates)
            {
            }

            public DSReporting.tblReport_BaseRow BaseRow(DSReporting ds)
            {
                return GetReportBaseRow(ds);
            }

            public void SwitchCulture()
            {
                ChangeCulture();
            }
        }
    }
}
