/*
 * Post-processes a generated Excel report sheet: it formats subtotal rows, shades sections, moves
 * ranges, and writes translated or resource text into cells. Most methods walk a list of
 * name/value pairs from m_XMLRule. In each pair the name is a range address on the sheet, and the
 * value is a parameter such as a resource key, a target range, a column offset or a translator
 * type name. Resource keys are looked up through m_ResMan. LoadResFile builds a ResourceManager
 * whose base name follows the OutputLanguageKey property.
 */
using System;
using System.Text;
using System.Xml.XPath;
using System.Reflection;
using System.Resources;
using System.Threading;
using Interop.ExcelStrong;

using jaltaRen.Framework.Common;

using jaltaRen.Lookup.Translation;

namespace jaltaRen.Forecasting.ReportBuilder {
	using System.Diagnostics;

	using System.Windows.Forms;


	using Microsoft.Office.Interop.Excel;

	public partial class ExcelReportBuilder : IDisposable {

        /// <summary>
        /// Splits the subtotal row at its own first column. From the data range's first column up
        /// to that column, cells are emptied and given a thin bottom border. From that column to
        /// the data range's last column, cells are made bold, shaded and boxed. For example, with
        /// data range A1:H50 and row C12:H12, A12:C12 is cleared and C12:H12 is styled. Column C
        /// falls in both ranges, so its value is cleared too. Exceptions are only traced, so a
        /// failure partway leaves the row partly formatted.
        /// </summary>
        private void FormatSubtotalRow(global::Interop.ExcelStrong.Range myRow) {

            int intSubtotalRow = 0;
            string firstColumn = null;
            string lastColumn = null;
            string myColumn = null;

            try {

                // Set before the address parsing so the trace message can still name the row if
                // parsing throws.
                intSubtotalRow = myRow.Row;

                // Only the outer columns of the data range are taken from this address; its rows
                // are ignored.
                ExcelAddress workbookInfo = new ExcelAddress(m_DataSheet.Range[S_RANGE_DATA, System.Type.Missing].Address[System.Type.Missing, System.Type.Missing, global::Interop.ExcelStrong.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing]);

                lastColumn = workbookInfo.LastColumn;
                firstColumn = workbookInfo.FirstColumn;

                // The same ExcelAddress is reused, and its row and first column are read again
                // after Address is reassigned to the subtotal row.
                workbookInfo.Address = myRow.Address[System.Type.Missing, System.Type.Missing, global::Interop.ExcelStrong.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing];

                intSubtotalRow = workbookInfo.FirstRow;

                myColumn = workbookInfo.FirstColumn;

                global::Interop.ExcelStrong.Range firstRange = m_DataSheet.Range[string.Format("${0}${1}:${2}${3}", firstColumn, intSubtotalRow, myColumn, intSubtotalRow), System.Type.Missing];
                firstRange.Cells.Value = string.Empty;

                firstRange.Borders[global::Interop.ExcelStrong.XlBordersIndex.xlEdgeBottom].LineStyle = global::Interop.ExcelStrong.XlLineStyle.xlContinuous;
                firstRange.Borders[global::Interop.ExcelStrong.XlBordersIndex.xlEdgeBottom].Weight = global::Interop.ExcelStrong.XlBorderWeight.xlThin;

                global::Interop.ExcelStrong.Range secondRange = m_DataSheet.Range[string.Format("${0}${1}:${2}${3}", myColumn, intSubtotalRow, lastColumn, intSubtotalRow), System.Type.Missing];
                secondRange.Font.Bold = true;

                secondRange.Interior.ColorIndex = 54;
                secondRange.Interior.Pattern = global::Interop.ExcelStrong.Constants.xlBoth;
                secondRange.Interior.PatternColorIndex = global::Interop.ExcelStrong.Constants.xlAutomatic;

                secondRange.Borders[global::Interop.ExcelStrong.XlBordersIndex.xlEdgeLeft].LineStyle = global::Interop.ExcelStrong.XlLineStyle.xlContinuous;
                secondRange.Borders[global::Interop.ExcelStrong.XlBordersIndex.xlEdgeLeft].Weight = global::Interop.ExcelStrong.XlBorderWeight.xlThin;

                secondRange.Borders[global::Interop.ExcelStrong.XlBordersIndex.xlEdgeBottom].LineStyle = global::Interop.ExcelStrong.XlLineStyle.xlContinuous;
                secondRange.Borders[global::Interop.ExcelStrong.XlBordersIndex.xlEdgeBottom].Weight = global::Interop.ExcelStrong.XlBorderWeight.xlThin;

                secondRange.Borders[global::Interop.ExcelStrong.XlBordersIndex.xlEdgeTop].LineStyle = global::Interop.ExcelStrong.XlLineStyle.xlContinuous;
                secondRange.Borders[global::Interop.ExcelStrong.XlBordersIndex.xlEdgeTop].Weight = global::Interop.ExcelStrong.XlBorderWeight.xlThin;

            }
            catch (Exception myException) {
                Trace.WriteLine(string.Format("Row {0} had an exception {1}", intSubtotalRow, myException.Message));
            }
        }

        /// <summary>
        /// For each pair, the name is a range and the value is a 1-based column within it that
        /// holds the section key. Starting at the range's second row, a non-blank key draws a top
        /// border and flips the shading toggle, and every row is shaded while the toggle is on. For
        /// example, keys X, blank, Y, blank in rows 2 to 5 shade rows 2 and 3 and leave 4 and 5
        /// plain.
        /// </summary>
        private void LoadColorizeSectionsByNonBlankValueToSheet(global::Interop.ExcelStrong.Worksheet MySheet) {
            // Declared outside the loop, so the toggle state carries from one configured range
            // into the next.
            bool blnColor = false;
            Trace.WriteLine("Processing colorized sections");
            if (m_XMLRule.ColorizeSectionsByNonBlankValue.Count == 0) {
                return;
            }
            foreach (NameValue nv in m_XMLRule.ColorizeSectionsByNonBlankValue) {
                global::Interop.ExcelStrong.Range rangeOfCells = MySheet.Range[nv.Name, System.Type.Missing];
                int intRow = 0;
                int intColumn = 0;
                // int.Parse is not guarded, so a non-numeric value throws out of the method.
                int intOption = int.Parse(nv.Value);
                // Despite its name, this holds the number of rows in the range and is the loop
                // bound.
                intColumn = rangeOfCells.Rows.Count;
                for (intRow = 2; intRow <= intColumn; intRow++) {
                    global::Interop.ExcelStrong.Range oRange = rangeOfCells.Rows[intRow, System.Type.Missing];

                    if (Convert.ToString((object)oRange.Cells[intOption, System.Type.Missing].Value) != string.Empty) {
                        oRange.Borders[global::Interop.ExcelStrong.XlBordersIndex.xlEdgeTop].LineStyle = global::Interop.ExcelStrong.XlLineStyle.xlContinuous;
                        oRange.Borders[global::Interop.ExcelStrong.XlBordersIndex.xlEdgeTop].Weight = global::Interop.ExcelStrong.XlBorderWeight.xlThin;
                        oRange.Borders[global::Interop.ExcelStrong.XlBordersIndex.xlEdgeTop].ColorIndex = global::Interop.ExcelStrong.XlColorIndex.xlColorIndexAutomatic;

                        blnColor = !blnColor;
                    }
                    if (blnColor) {
                        oRange.Interior.ColorIndex = 9;
                        oRange.Interior.Pattern = global::Interop.ExcelStrong.Constants.xlBoth;
                        oRange.Interior.PatternColorIndex = global::Interop.ExcelStrong.Constants.xlAutomatic;
                    }
                }
            }
        }

		/// <summary>
		/// Each pair cuts the range named by the name and pastes it at the range named by the
		/// value. The paste goes through Selection and ActiveSheet, so MySheet has to be the active
		/// sheet for this to reach it.
		/// </summary>
		private void MoveRanges(global::Interop.ExcelStrong.Worksheet MySheet) {

			foreach(NameValue nv in m_XMLRule.MoveRanges) {
				m_ExcelApp.CutCopyMode = XlCutCopyMode.xlCut;
				MySheet.Range[nv.Name, System.Type.Missing].Select();
				m_ExcelApp.Selection.Cut();
				MySheet.Range[nv.Value, System.Type.Missing].Select();
				m_ExcelApp.ActiveSheet.Paste();
				// Restored after every move so the next iteration starts from the same cut-mode
				// state.
				m_ExcelApp.CutCopyMode = XlCutCopyMode.xlCopy;
			}
        }

		/// <summary>
		/// Each value is a type name that is created with the output language as its single
		/// constructor argument. Every non-blank cell in the named range is then replaced by that
		/// translator's result for the cell's content. A failed cell is blanked, and a failure over
		/// the whole range is silently skipped.
		/// </summary>
		private void LoadDynamicTranslationsToSheet(global::Interop.ExcelStrong.Worksheet MySheet) {
			// Enum.Parse throws if the OutputLanguageKey text is not a member name of Languages.
			object[] arguments = new Object[] {Enum.Parse(typeof(jaltaRen.Lookup.Languages), this.GetProperty("OutputLanguageKey"))};

            System.Diagnostics.Trace.WriteLine("Load Dynamic Translation to Shee Language: " + this.GetProperty("OutputLanguageKey"));

			foreach (NameValue nv in m_XMLRule.DynamicTranslations) {
				// Instantiate the type with the parameter
				TranslatorBase oTranslator = (TranslatorBase)Activator.CreateInstance(System.Type.GetType(nv.Value), arguments);

				// Assign the translation

				try {
					foreach(global::Interop.ExcelStrong.Range oCell in MySheet.Range[nv.Name, System.Type.Missing].Cells) {
						try {
							if (oCell.Value != null && Convert.ToString(oCell.Value) != string.Empty) {
								oCell.Value = oTranslator.getSingleStringValueForKey(oCell.Value);

							}
						}
						catch {
							oCell.Value = string.Empty;
						}
					}
				}
				catch {
				}
			}
		}

		/// <summary>
		/// Prepends the resource string to the range's current value, so running it twice adds the
		/// prefix twice.
		/// </summary>
		private void LoadPrefixToRangeValuesToSheet(global::Interop.ExcelStrong.Worksheet MySheet) {
			foreach (NameValue nv in m_XMLRule.PrefixToRangeValues) {
				global::Interop.ExcelStrong.Range oCell = MySheet.Range[nv.Name, System.Type.Missing];
				oCell.Value = string.Concat(m_ResMan.GetString(nv.Value), MySheet.Range[nv.Name, System.Type.Missing].Value);
			}
		}

		/// <summary>
		/// Mirror of the prefix method; the resource string is appended after the current value.
		/// </summary>
		private void LoadPostfixToRangeValuesToSheet(global::Interop.ExcelStrong.Worksheet MySheet) {
			foreach (NameValue nv in m_XMLRule.PostfixToRangeValues) {
				global::Interop.ExcelStrong.Range oCell = MySheet.Range[nv.Name, System.Type.Missing];
				oCell.Value = string.Concat(MySheet.Range[nv.Name, System.Type.Missing].Value, m_ResMan.GetString(nv.Value));
			}
		}

		/// <summary>
		/// Overwrites each range outright with the resource string. ResourceManager.GetString
		/// yields null for an unknown key.
		/// </summary>
		private void LoadTranslationsToSheet(global::Interop.ExcelStrong.Worksheet MySheet) {
			foreach (NameValue nv in m_XMLRule.Translations)
				MySheet.Range[nv.Name, System.Type.Missing].Value = m_ResMan.GetString(nv.Value);
		}

		/// <summary>
		/// Maps the output language to a culture name and builds a ResourceManager on this assembly
		/// with that name as part of the base name. For example, French becomes the base name
		/// ending in "Resources.fr-CA".
		/// </summary>
		private ResourceManager LoadResFile() {

            // This starting value is always replaced, because the default branch also assigns a
            // culture name.
            string cultureName = System.Threading.Thread.CurrentThread.CurrentCulture.Name;

			switch ((Lookup.Languages)Enum.Parse(typeof(jaltaRen.Lookup.Languages), this.GetProperty("OutputLanguageKey"))) {
				case Lookup.Languages.English_UnitedStates:
				case Lookup.Languages.EnglishUS:
					cultureName =  "en";
					break;
				case Lookup.Languages.Dutch:
					cultureName =  "nl";
					break;
				case Lookup.Languages.French:
					cultureName =  "fr-CA";
					break;
				case Lookup.Languages.Spanish:
					cultureName =  "es-ES";
					break;
				case Lookup.Languages.German:
					cultureName =  "de-DE";
					break;
				case Lookup.Languages.Italian:
					cultureName =  "it-IT";
					break;
				case Lookup.Languages.SpanishChile:
					cultureName =  "es-CL";
					break;
				case Lookup.Languages.FrenchFrance:
					cultureName =  "fr-FR";
					break;
                case Lookup.Languages.ChineseSimplified:
                    cultureName = "zh-CN";
                    break;
                case Lookup.Languages.PortugueseBrazil:
                    cultureName = "pt-BR";
                    break;
				// Any language without its own case, including ones added to the enum later, falls
				// back to English resources.
				default:
					cultureName = "en";
					break;
			}
			return new ResourceManager("jaltaRen.Forecasting.ReportBuilder.Resources." + cultureName, System.Reflection.Assembly.GetExecutingAssembly());
		}
	}
}
