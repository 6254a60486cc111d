/*
 * Finishes report formatting by recalculating Excel and selecting cell A1 on the data sheet. It
 * also reads the row count of the report's first table and sets chart axis tick spacing from a row
 * count.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Interop.ExcelStrong;
using Excel = Microsoft.Office.Interop.Excel;
using jaltaRen.CustomControls;

#endregion

namespace jaltaRen.Forecasting.ReportBuilder
{
    public partial class ExcelReportBuilder : IDisposable
    {
        void CommonFormatting_End()
        {
            // The recalculation runs before A1 is activated, so the sheet is left showing computed
            // values.
            m_ExcelApp.Calculate();
            ((_Worksheet)m_DataSheet).Range["A1", Type.Missing].Activate();
        }
        int GetPrimaryTableRowCount()
        {
            return m_Report.Tables[0].Rows.Count;
        }
        void SetChartTickDist(Worksheet MySheetSheet, int iChartNumber, int iRowCount, XlAxisType vAxesType)
        {
            // Only the exact counts 0, 17 and 40 match. For example, 17 rows spaces ticks every
            // second point, while 20 rows hits no case and leaves the axis spacing untouched.
            switch (iRowCount)
            {
                case 0:
                    // In each case, mark spacing and label spacing are set to the same value.
                    MySheetSheet.ChartObjects(iChartNumber).Chart.Axes(vAxesType).TickMarkSpacing = 1;
                    MySheetSheet.ChartObjects(iChartNumber).Chart.Axes(vAxesType).TickLabelSpacing = 1;
                    break;
                case 17:
                    MySheetSheet.ChartObjects(iChartNumber).Chart.Axes(vAxesType).TickMarkSpacing = 2;
                    MySheetSheet.ChartObjects(iChartNumber).Chart.Axes(vAxesType).TickLabelSpacing = 2;
                    break;
                case 40:
                    MySheetSheet.ChartObjects(iChartNumber).Chart.Axes(vAxesType).TickMarkSpacing = 4;
                    MySheetSheet.ChartObjects(iChartNumber).Chart.Axes(vAxesType).TickLabelSpacing = 4;
                    break;
            }
        }
    }
}
