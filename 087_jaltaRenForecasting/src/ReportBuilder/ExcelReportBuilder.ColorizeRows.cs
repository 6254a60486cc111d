/*
 * Bands the rows of a named worksheet range through Excel interop: every row's fill is cleared
 * first, then every iRowMod-th row gets a fill and thin top and bottom borders. The whole pass is
 * skipped when the rule options loaded into m_XMLRule ask to suppress alternate row coloring.
 */
using System;
using PFSExcel = Interop.ExcelStrong;
using Interop.ExcelStrong;
using Microsoft.Win32;
using jaltaRen.Forecasting.ReportBuilder;
using System.Reflection;

namespace jaltaRen.Forecasting.ReportBuilder
{
	/// <summary>
	/// Sets up many of the formatting rules involved in an Excel Report
	/// </summary>
	public partial class ExcelReportBuilder : IDisposable
	{
		/// <summary>
		/// Rows are counted from the top of the named range, not the sheet, so banding stays
		/// aligned with the range even when it starts lower down.
		/// </summary>
		private void ColorizeRows(PFSExcel.Worksheet MySheet, string sRangeName, int iRowMod)
		{
			// colorization of every iRowMod-th row of the range
			if (m_XMLRule.Options.SupressAlternateRowColoring) return;
			int iCount = 0;
			int iCount2 = 0;
			// The row count is read once before the loop, so it fixes how many rows are visited.
			iCount = ((PFSExcel._Worksheet)MySheet).get_Range(sRangeName, (object)Missing.Value).Rows.Count;
			
			// Excel row indexes start at 1, so the loop runs from 1 through iCount inclusive.
			for (iCount2 = 1; iCount2 <= iCount; iCount2++)
				{
					((PFSExcel._Worksheet)MySheet).get_Range(sRangeName, (object)Missing.Value).Rows[iCount2].Interior.ColorIndex = PFSExcel.XlColorIndex.xlColorIndexNone;
					
					// With iRowMod 2 and five rows, rows 2 and 4 are banded; iRowMod must be
					// nonzero whenever the range has rows.
					if (iCount2%iRowMod == 0)
					{
						((PFSExcel._Worksheet)MySheet).get_Range(sRangeName, (object)Missing.Value).Rows[iCount2].Interior.ColorIndex = 9;
						((PFSExcel._Worksheet)MySheet).get_Range(sRangeName, (object)Missing.Value).Rows[iCount2].Interior.Pattern = PFSExcel.Constants.xlBoth;
						((PFSExcel._Worksheet)MySheet).get_Range(sRangeName, (object)Missing.Value).Rows[iCount2].Interior.PatternColorIndex = PFSExcel.Constants.xlAutomatic;

						((PFSExcel._Worksheet)MySheet).get_Range(sRangeName, (object)Missing.Value).Rows[iCount2].Borders[PFSExcel.XlBordersIndex.xlEdgeTop].LineStyle = PFSExcel.XlLineStyle.xlContinuous;
						((PFSExcel._Worksheet)MySheet).get_Range(sRangeName, (object)Missing.Value).Rows[iCount2].Borders[PFSExcel.XlBordersIndex.xlEdgeTop].Weight = PFSExcel.XlBorderWeight.xlThin;
						((PFSExcel._Worksheet)MySheet).get_Range(sRangeName, (object)Missing.Value).Rows[iCount2].Borders[PFSExcel.XlBordersIndex.xlEdgeTop].ColorIndex = PFSExcel.XlColorIndex.xlColorIndexAutomatic;
						((PFSExcel._Worksheet)MySheet).get_Range(sRangeName, (object)Missing.Value).Rows[iCount2].Borders[PFSExcel.XlBordersIndex.xlEdgeBottom].LineStyle = PFSExcel.XlLineStyle.xlContinuous;
						((PFSExcel._Worksheet)MySheet).get_Range(sRangeName, (object)Missing.Value).Rows[iCount2].Borders[PFSExcel.XlBordersIndex.xlEdgeBottom].Weight = PFSExcel.XlBorderWeight.xlThin;
						((PFSExcel._Worksheet)MySheet).get_Range(sRangeName, (object)Missing.Value).Rows[iCount2].Borders[PFSExcel.XlBordersIndex.xlEdgeBottom].ColorIndex = PFSExcel.XlColorIndex.xlColorIndexAutomatic;
					} 
				}

		}
	}
}
