using System;
using System.Data;
using System.Text;
using System.Resources;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using jaltaRen.Configuration;
using ExcelNS = Interop.ExcelStrong;

namespace jaltaRen.Forecasting.ReportBuilder
{
    public partial class ExcelReportBuilder : IDisposable
    {
        /// <summary>
        /// Changes the chart title for a particular chart.
        /// </summary>
        /// <param name="MyChart">Chart object on which to change the title.</param>
        private void AmendChartTitle(ExcelChart MyChart)
        {
            StringBuilder oChartTitle = new StringBuilder();

            // The resource text and the device and date line are split by a newline, so the title
            // shows on two lines.
            oChartTitle.Append(m_ResMan.GetString(MyChart.ChartTitleResKey));
            oChartTitle.Append('\n');
            oChartTitle.Append(this.GetFullDeviceName());
            oChartTitle.Append(" ");
            oChartTitle.Append(this.CreateDateRangeString());
            // The first chart object on the chart sheet is the one retitled.
            MyChart.ChartSheet.ChartObjects(1).Chart.ChartTitle.Characters.Text = oChartTitle.ToString();
        }

        /// <summary>
        /// Gets the full device name
        /// </summary>
        /// <returns>string</returns>
        private string GetFullDeviceName()
        {
            string sMediaSrvrName = null;
            string sSubSystem = null;
            string sDevice = null;
            string sFullDevName = null;

            sFullDevName = string.Empty;

            System.Diagnostics.Trace.WriteLine("Calling to get media server name property");
            sMediaSrvrName = GetProperty("MediaServerName");
            System.Diagnostics.Trace.WriteLine(string.Format("MediaServerName is: {0}", sMediaSrvrName));

            sSubSystem = GetProperty("Reporting");
            System.Diagnostics.Trace.WriteLine(string.Format("Reporting is: {0}", sSubSystem));

            sDevice = GetProperty("DeviceName");
            System.Diagnostics.Trace.WriteLine(string.Format("DeviceName is: {0}", sDevice));

            // Each part is compared with string.Empty only, so a null property takes the non-empty
            // branch. The server name is bracketed ahead of the rest, as in "[server] Sub -
            // Device".
            if (sMediaSrvrName != string.Empty)
            {
                sFullDevName = "[" + sMediaSrvrName + "] ";
            }

            // Without a subsystem the device name stands alone, with no " - " separator.
            if (sSubSystem != string.Empty)
            {
                sFullDevName = sFullDevName + sSubSystem + " - " + sDevice;
            }
            else //just device
            {
                sFullDevName = sFullDevName + sDevice;
            }

            System.Diagnostics.Trace.WriteLine(string.Format("Full device name is: {0}", sFullDevName));

            return sFullDevName;
        }

        /// <summary>
        /// Creates string to be used as part of chart titles, etc. describing the current start/end date, and optionally, the current time interval range.
        /// </summary>
        /// <returns>String describing the overall date range (and optionally time interval range) being used in the report.</returns>
        private string CreateDateRangeString()
        {
            StringBuilder oDateRangeString = new StringBuilder();
            string sLowTimeIntervalString = string.Empty;

            sLowTimeIntervalString = GetProperty("LowTimeIntervalString");

            oDateRangeString.Append(GetProperty("StartDateString"));
            oDateRangeString.Append(" - ");
            oDateRangeString.Append(GetProperty("EndDateString"));

            // The time window is added only when a low bound is present, and the high bound is
            // read only in that case.
            if (sLowTimeIntervalString != string.Empty)
            {
                oDateRangeString.Append(" ");
                oDateRangeString.Append(sLowTimeIntervalString);
                oDateRangeString.Append(" - ");
                oDateRangeString.Append(GetProperty("HighTimeIntervalString"));
            }

            string sOverMidnight = GetProperty("OverMidnight");
            // The flag is converted only when it is non-empty, because Convert.ToBoolean rejects
            // an empty string. Any other text that is not "True" or "False" still throws.
            if (sOverMidnight != string.Empty && Convert.ToBoolean(sOverMidnight))
            {
                oDateRangeString.Append(" ");
                oDateRangeString.Append(m_ResMan.GetString((564).ToString()));
            }

            return oDateRangeString.ToString();
        }

        /// <summary>
        /// Deletes unpopulated rows of a given range
        /// </summary>
        /// <param name="MySheet">Name of Excel spreadsheet to hold range</param>
        /// <param name="iRowsRequired">Number of rows required</param>
        /// <param name="sRangeName">Range name</param>
        private void DeleteRows(ExcelNS.Worksheet MySheet, int iRowsRequired, string sRangeName)
        {
            string sRange = null;
            int i = 0;
            int j = 0;
            int iTempRow = 0;
            string sRangeStart = null;
            string sRangeEnd = null;
            bool bSpecialCase = false;

            ExcelNS.Range oRange = MySheet.get_Range(sRangeName, System.Type.Missing);
            try
            {
                // The slack is the range's row count minus the rows needed. A slack of exactly 1
                // deletes the last row alone; a larger slack is reduced by one so the row just
                // above the deleted block is kept. For example, 12 rows with 5 required gives 7,
                // reduced to 6, so six rows ending at the range's last row are deleted.
                i = oRange.Rows.Count - iRowsRequired;
                if (i == 1)
                {
                    bSpecialCase = true;
                }
                else
                {
                    i -= 1;
                }

                // Zero or negative slack, meaning the range already fits or is short of rows,
                // deletes nothing.
                if (i > 0)
                {
                    j = oRange.Cells.Count;
                    // The last cell of the range gives the bottom row number, and the block to
                    // delete is counted upward from it.
                    iTempRow = this.NumberFromAddress((MySheet.get_Range(oRange.Cells[j], System.Type.Missing).Address).ToString());
                    sRangeEnd = "A" + iTempRow.ToString();
                    if (bSpecialCase)
                    {
                        sRangeStart = "A" + iTempRow.ToString();
                    }
                    else
                    {
                        // With a slack of 7 reduced to 6 and a bottom row of 20, this gives
                        // A14:A20, which is seven rows. Those are the reduced slack plus the
                        // bottom row itself.
                        sRangeStart = "A" + (iTempRow - i).ToString();
                    }
                    sRange = sRangeStart + ":" + sRangeEnd;
                    //Delete Range
                    MySheet.Select(System.Type.Missing);
                    MySheet.Range[sRange, System.Type.Missing].Select();
                    MySheet.Application.Selection.EntireRow.Delete(System.Type.Missing);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // The COM wrapper is released in every case, so a failed delete leaves no
                // reference holding Excel open.
                Marshal.ReleaseComObject(oRange);
                oRange = null;
            }
        }

        /// <summary>
        /// Converts the address from range to number
        /// </summary>
        private int NumberFromAddress(string sAddress)
        {
            int iIndexOfDollar = 0;
            int iRetValue = 0;
            // The text after the last '$' is read as the row, so an absolute address like "$A$20"
            // yields 20. An address with no '$' has no row part to cut out and would fail in
            // ToInt32.
            iIndexOfDollar = sAddress.LastIndexOf("$");
            iRetValue = Convert.ToInt32(sAddress.Substring(iIndexOfDollar + 1));
            return iRetValue;
        } //End of NumberFromAddress Method

        /// <summary>
        /// Adds a bottom border to the specified range in the specified worksheet.
        /// </summary>
        /// <param name="MySheet">Worksheet to hold the range.</param>
        /// <param name="sRangeName">Range name</param>
        private void AddBottomBorderToRange(ExcelNS.Worksheet MySheet, string sRangeName)
        {
            // No border is drawn when the range is missing or the rule options turn the border
            // off.
            if (this.RangeExists(sRangeName, MySheet) && !m_XMLRule.Options.SupressAddBottomBorderToDataRange)
            {
                MySheet.Range[sRangeName, System.Type.Missing].Borders[ExcelNS.XlBordersIndex.xlEdgeBottom].LineStyle = ExcelNS.XlLineStyle.xlContinuous;
                MySheet.Range[sRangeName, System.Type.Missing].Borders[ExcelNS.XlBordersIndex.xlEdgeBottom].Weight = ExcelNS.XlBorderWeight.xlMedium;
                MySheet.Range[sRangeName, System.Type.Missing].Borders[ExcelNS.XlBordersIndex.xlEdgeBottom].ColorIndex = ExcelNS.XlColorIndex.xlColorIndexAutomatic;
            }
        } //End of AddBottomBorderToRange Method

        /// <summary>
        /// Checks row count to ensure multiple lines of data are visible. If isn't,
        /// calls to colorize rows.
        /// </summary>
        /// <param name="MySheet">Worksheet on which rows need checking.</param>
        /// <param name="iRowCount">Current row count.</param>
        private void CheckColorizeRows(ExcelNS.Worksheet MySheet, int iRowCount)
        {
            if (RangeExists(S_RANGE_DATA, MySheet))
            {
                // Reports with fewer than 8 rows have their data range shaded so the separate
                // lines can be told apart.
                if (iRowCount < 8)
                {
                    ColorizeRows(MySheet, S_RANGE_DATA, 2);
                }
            }
        }//End of CheckColorizeRows function
    }
}
