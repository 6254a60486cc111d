/*
 * Adjusts 3D chart spacing by exact row count, writes localized labels beside subtotal marker
 * cells, and blanks repeated key values in the report table. The subtotal and duplicate steps read
 * their settings from m_XMLRule. SuppressDups changes m_Report.Tables[0] in place. Errors in
 * either step are only traced, never rethrown.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Resources;
using System.Diagnostics;

using Excel = Interop.ExcelStrong;

using jaltaRen.Forecasting.ReportBuilder;

namespace jaltaRen.Forecasting.ReportBuilder
{
    public partial class ExcelReportBuilder : IDisposable
    {
        private void SetChartGapDepth(Excel.Worksheet MySheet, int iChartNumber, int iRowCount)
        {
            // Only row counts 16, 17 and 40 set a gap depth (17 rows gives 100); any other count
            // leaves the chart unchanged.
            switch (iRowCount)
            {
                case 16:
                    MySheet.ChartObjects(iChartNumber).Chart.GapDepth = 50;
                    break;
                case 17:
                    MySheet.ChartObjects(iChartNumber).Chart.GapDepth = 100;
                    break;
                case 40:
                    MySheet.ChartObjects(iChartNumber).Chart.GapDepth = 150;
                    break;
            }
        }
        private void SetChartDepth(Excel.Worksheet MySheet, int iChartNumber, int iRowCount)
        {
            // Uses the same three counts as SetChartGapDepth, so 40 rows gives 1200 here and 150
            // there; other counts change nothing.
            switch (iRowCount)
            {
                case 16:
                    MySheet.ChartObjects(iChartNumber).Chart.DepthPercent = 200;
                    break;
                case 17:
                    MySheet.ChartObjects(iChartNumber).Chart.DepthPercent = 400;
                    break;
                case 40:
                    MySheet.ChartObjects(iChartNumber).Chart.DepthPercent = 1200;
                    break;
            }
        }

        private void HandleSubtotalRow(Excel.Worksheet mySheet)
        {
            Excel.Range SubtotalRange = null;
            Excel.Range curr_cell = null;
            int i = 0;
            int iSize = 0;

            try
            {
                if (m_XMLRule.Subtotals.Count == 0)
                {
                    return;
                }
                foreach (ExcelSubtotalRow currSubtotal in m_XMLRule.Subtotals)
                {
                    // SubTotalRange is an address string resolved against this sheet.
                    SubtotalRange = mySheet.get_Range(currSubtotal.SubTotalRange);
                    iSize = SubtotalRange.Cells.Count;
                    // Excel cell indexes are 1-based, so the loop runs from 1 to Count inclusive.
                    for (i = 1; i <= iSize; i++)
                    {
                        // Empty cells have a null Value and are skipped before ToString is called.
                        if (SubtotalRange.Cells[i].Value != null)
                        {

                            // Both sides are compared as text, so the match is exact and
                            // case-sensitive.
                            if (SubtotalRange.Cells[i].Value.ToString().Equals(currSubtotal.SubtotalIndicator.ToString()))
                            {
                                // The label goes on the marker's row, SubTotalLabelOffset columns
                                // away; the cell is formatted before its text is set.
                                curr_cell = SubtotalRange.Cells[i].Offset(0, currSubtotal.SubTotalLabelOffset);
                                FormatSubtotalRow(curr_cell);
                                curr_cell.Value = m_ResMan.GetString(currSubtotal.ResourseKey.ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // One failure stops all remaining subtotal rules, and labels already written stay.
                Trace.WriteLine(string.Format("Error formattting subtotal row {0}", e.Message));
            }

        }

        /// <summary>
        /// Suppresses any "duplicates" in multiple columns (each column's dup depends on the previous one)
        /// </summary>
        private void SuppressDups()
        {
            if (m_XMLRule.SuppressDuplicates.Count > 0)
            {
                DataTable reportTable = m_Report.Tables[0];

                // Only the first SuppressDuplicates rule is used.
                SupressDuplicates supDuplicates = m_XMLRule.SuppressDuplicates[0] as SupressDuplicates;
                List<int> iColumnsList = supDuplicates.Columns;
                List<String> strColumnsList = new List<string>();

                try
                {
                    foreach (DataRow row in reportTable.Rows)
                    {
                        foreach (int iCol in iColumnsList)
                        {
                            strColumnsList.Add(row[iCol].ToString());
                        }
                        // SetCurrentValue runs only for rows that are not duplicates, so a blanked
                        // row never changes the value later rows are compared with.
                        if (supDuplicates.IsDuplicate(strColumnsList))
                        {
                            foreach (int iCol in iColumnsList)
                            {
                                row[iCol] = string.Empty;
                            }
                        }
                        else
                        {
                            supDuplicates.SetCurrentValue(strColumnsList);
                        }
                        // The list is reused for every row, so it must be cleared or keys would
                        // pile up.
                        strColumnsList.Clear();
                    }
                }
                catch (Exception e)
                {
                    // An error stops the pass midway, and rows already blanked stay blank.
                    Trace.WriteLine("Error suppressing multi columns duplicates" + e.ToString());
                }
            }
        }
    }
}
