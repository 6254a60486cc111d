using System;
using System.IO;
using System.Threading;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using jaltaRen.Helpers.DevExpressGridView;
using jaltaRen.WinForms.Controls;
using Syncfusion.XlsIO;
using Xunit;

namespace jaltaRen.Tests.Inspectors
{
    /// <summary>
    /// An inspector's "export to Excel": the controller hands the shown grid to the inspectors'
    /// state, which writes what the grid displays to the chosen workbook and then reports it done.
    /// </summary>
    public class InspectorExportTests
    {
        [Fact]
        public void Excel_export_writes_the_grids_shown_rows_and_reports_the_file()
        {
            string file = Path.Combine(Path.GetTempPath(), "inspector-export-" + Guid.NewGuid().ToString("N") + ".xls");
            try
            {
                InspectorsController controller = new InspectorsController();
                InspectorsState state = controller.State;
                // The ACD inspector's function-code names, as the state fills them for its grids.
                GridControl grid = new GridControl();
                GridView view = new GridView(grid);
                grid.DataSource = state.DSSearchResult.ACDFunctionCodeLookup;
                view.PopulateColumns();

                ExportCompleteEventArgs done = null;
                using (ManualResetEvent finished = new ManualResetEvent(false))
                {
                    state.ExportComplete += (sender, e) => { done = e; finished.Set(); };
                    controller.ExportTo(ExportTypes.ExportType.MSExcel, view, file);
                    Assert.True(finished.WaitOne(TimeSpan.FromSeconds(20)), "no ExportComplete");
                }

                Assert.False(done.HasErrors, done.Errors);
                Assert.Equal(file, done.FileName);
                IWorksheet sheet = new ExcelEngine().Excel.Workbooks.Open(file).Worksheets[0];
                Assert.Equal("PKey", sheet[1, 1].Text);
                Assert.Equal("Description", sheet[1, 2].Text);
                Assert.Equal(state.DSSearchResult.ACDFunctionCodeLookup.Rows.Count + 1, sheet.UsedRange.Rows.Length);
                Assert.Equal("65", sheet[2, 1].Text);
                Assert.Equal("Agent Login", sheet[2, 2].Text);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void A_failed_export_is_reported_with_its_file_and_once_only_until_the_flag_is_reset()
        {
            string file = Path.Combine(Path.GetTempPath(), "no-such-folder-" + Guid.NewGuid().ToString("N"), "export.xls");
            InspectorsController controller = new InspectorsController();
            InspectorsState state = controller.State;
            GridControl grid = new GridControl();
            GridView view = new GridView(grid);
            grid.DataSource = state.DSSearchResult.ACDFunctionCodeLookup;
            view.PopulateColumns();

            int reports = 0;
            ExportCompleteEventArgs done = null;
            using (AutoResetEvent finished = new AutoResetEvent(false))
            {
                state.ExportComplete += (sender, e) => { reports++; done = e; finished.Set(); };
                controller.ExportTo(ExportTypes.ExportType.MSExcel, view, file);
                Assert.True(finished.WaitOne(TimeSpan.FromSeconds(20)), "no ExportComplete");
                Assert.True(done.HasErrors);
                Assert.Equal(file, done.FileName);

                // A second export before ResetExportedFlag runs but reports nothing. The state sets its
                // once-only flag on the export's thread just after the handlers return: let it.
                Thread.Sleep(500);
                controller.ExportTo(ExportTypes.ExportType.MSExcel, view, file);
                Assert.False(finished.WaitOne(TimeSpan.FromSeconds(2)));
                state.ResetExportedFlag();
                controller.ExportTo(ExportTypes.ExportType.MSExcel, view, file);
                Assert.True(finished.WaitOne(TimeSpan.FromSeconds(20)), "no ExportComplete after the reset");
            }
            Assert.Equal(2, reports);
        }
    }
}
