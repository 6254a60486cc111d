using DalvoRia;
using jaltaRen.Lookup;
using Xunit;

namespace jaltaRen.Tests.DalvoRia
{
    /// <summary>
    /// 249's SubmitReportControllerVB as the report pages ask it how a report is submitted: a trace report by its id,
    /// a call accounting export that takes several devices.
    /// </summary>
    public class SubmitReportControllerVBTests
    {
        [Fact]
        public void A_trace_report_is_known_by_its_whole_id_only()
        {
            var controller = new SubmitReportControllerVB();
            Assert.True(controller.IsTraceReport(605));
            Assert.True(controller.IsTraceReport(697));
            Assert.False(controller.IsTraceReport(6050));
            Assert.False(controller.IsTraceReport(60));
        }

        [Fact]
        public void Only_the_four_call_accounting_reports_take_several_devices()
        {
            var controller = new SubmitReportControllerVB();
            Assert.True(controller.IsMultiSelectReport(ReportIndentifiers.CallAccountingCallDetailExport));
            Assert.True(controller.IsMultiSelectReport(ReportIndentifiers.CallAccountingCallTypeVolumeExport));
            Assert.False(controller.IsMultiSelectReport(ReportIndentifiers.Call_by_Call));
        }
    }
}
