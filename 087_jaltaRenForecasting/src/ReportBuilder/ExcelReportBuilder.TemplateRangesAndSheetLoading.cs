/*
 * Fills an Excel workbook built from a template with report data, driven by the rule object loaded
 * from an XML rule file. CreateXMLRuleClass sets m_XMLRule, and LoadTemplate opens the template
 * into m_WorkBook; the other rule-driven methods then read lists from m_XMLRule and act on
 * m_DataSheet. Each list entry is a range name, a column letter or a NameValue pair that ties a
 * table, property or formula to a named range. Tables from the m_Report DataSet become 2D arrays
 * that are written to a range in one assignment, after DeleteRows is called with the row count.
 * Named ranges are looked up at workbook level through RangeExists before optional cells are
 * filled.
 */
using System;
using System.Data;
using System.Resources;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;

namespace jaltaRen.Forecasting.ReportBuilder
{
    public partial class ExcelReportBuilder : IDisposable
    {
        /// <summary>
        /// Uses the last table in the report DataSet as the key/value property bag that GetProperty
        /// searches, and sorts its default view on the Key column.
        /// </summary>
        private void SetPropertyBagTable()
        {
            if (m_Report != null)
            {
                m_PropertyBagTable = ((DataSet)m_Report).Tables[((DataSet)m_Report).Tables.Count - 1];
                m_PropertyBagTable.DefaultView.Sort = "Key";
            }
            else if (m_Report == null && mEnterpriseData != null)
            {
                m_PropertyBagTable = m_Report.Tables[cPROPERTYBAGTABLENAME];
                m_PropertyBagTable.DefaultView.Sort = "Key";
            }
        }

        /// <summary>
        /// When the rule options call for a custom formatter, creates it by reflection from the
        /// configured type name using its parameterless constructor, and hands it this builder. The
        /// instance is not stored here, so it stays in use only through whatever SetReportBuilder
        /// does with the builder.
        /// </summary>
        private void LoadCustomFormatter()
        {
            if (m_XMLRule.Options.SupportsCustomFormatter())
            {
                ICustomExcelFormatter customFormatter;
                customFormatter = (ICustomExcelFormatter)Activator.CreateInstance(Type.GetType(m_XMLRule.Options.CustomFormatterString));
                customFormatter.SetReportBuilder(this);
            }
        }

        /// <summary>
        /// Runs each macro named in the rule through Excel's Application.Run, in the order the rule
        /// lists them.
        /// </summary>
        private void RunMacros()
        {
            foreach (var macro in m_XMLRule.RunMacros)
            {
                m_ExcelApp.Run(macro);
            }
        }

        /// <summary>
        /// Applies DeleteAllButFirstCellValueInRange to each range name in the rule list.
        /// </summary>
        private void KeepFirstValueInRangeDeleteTheRest()
        {
            foreach (var aRange in m_XMLRule.KeepFirstValueDeleteAllOthersInRange)
            {
                DeleteAllButFirstCellValueInRange(aRange.ToString());
            }
        }
        /// <summary>
        /// Applies the single-range de-duplication below to each range name in the rule list.
        /// </summary>
        private void KeepFirstValueDeleteDupsInRange()
        {
            foreach (var aRange in m_XMLRule.KeepFirstValueDeleteDupsInRange)
            {
                KeepFirstValueDeleteDupsInRangeForSingleRange(aRange.ToString());
            }
        }
        /// <summary>
        /// Blanks the values of each listed range but leaves its cells in place, so nothing below
        /// or to the right shifts, unlike Range.Delete.
        /// </summary>
        private void ClearRangesWithoutDelete()
        {
            foreach (var aRange in m_XMLRule.ClearRangesWithoutDelete)
            {
                m_DataSheet.Range[aRange].Value = string.Empty;
            }
        }

        private void DeleteAllButFirstCellValueInRange(string sRangeName)
        {
            int i;
            global::Interop.ExcelStrong.Range myRange = null;
            int iSize;

            myRange = m_DataSheet.Range[sRangeName];
            iSize = myRange.Cells.Count;
            // Excel cell indexes are 1-based and run across a multi-column range row by row, so
            // starting at 2 keeps only the first cell. For a five-cell range, cells 2 to 5 are
            // blanked.
            for (i = 2; i <= iSize; i++)
            {
                myRange.Cells[i] = string.Empty;
            }
            myRange = null;
        }

        /// <summary>
        /// Blanks each cell whose text matches the last value kept, so runs of repeated labels show
        /// only their first entry. For A, A, B, B, A the result is A, blank, B, blank, A, because
        /// only adjacent repeats are compared.
        /// </summary>
        private void KeepFirstValueDeleteDupsInRangeForSingleRange(string sRangeName)
        {
            int i;
            string sPrevValue = null;
            global::Interop.ExcelStrong.Range myRange = null;
            int iSize;

            myRange = m_DataSheet.Range[sRangeName];
            iSize = myRange.Cells.Count;
            sPrevValue = string.Empty;
            for (i = 1; i <= iSize; i++)
            {
                string sValue = myRange.Cells[i].Value;
                if (i == 0)
                {
                    sPrevValue = sValue;
                }
                else if (sValue == sPrevValue)
                {
                    myRange.Cells[i] = "";
                }
                else if (sValue != string.Empty)
                {
                    sPrevValue = sValue;
                }
            }
            myRange = null;
        }

        /// <summary>
        /// Each NameValue pairs a table name (Name) with a range (Value). When the report has no
        /// such table, the range is deleted outright, and with Type.Missing Excel chooses the
        /// direction in which the remaining cells shift.
        /// </summary>
        private void DeleteRangesForNoTables()
        {
            foreach (var aTable in m_XMLRule.RangesToDeleteIfTableNotExist)
            {
                if (!m_Report.Tables.Contains(((NameValue)aTable).Name))
                {
                    m_DataSheet.Range[((NameValue)aTable).Value].Delete(Type.Missing);
                }
            }
        }

        /// <summary>
        /// Errors are swallowed for each range, so one bad or missing range name does not stop
        /// borders being added to the others.
        /// </summary>
        private void AddBottomBorderToRanges()
        {
            foreach (var aRange in m_XMLRule.AddBottomBorderToRanges)
            {
                try
                {
                    AddBottomBorderToRange(m_DataSheet, aRange.ToString());
                }
                catch { }
            }
        }

        /// <summary>
        /// As with borders, a failure on one range is ignored and the loop goes on to the next
        /// range.
        /// </summary>
        private void ColorRowsInRanges()
        {
            foreach (var aRange in m_XMLRule.ColorRowsInRanges)
            {
                try
                {
                    ColorizeRows(m_DataSheet, aRange.ToString(), 2);
                }
                catch { }
            }
        }

        /// <summary>
        /// For each table the report actually contains, passes its row count and the paired range
        /// name to DeleteRows. Tables that are absent are skipped.
        /// </summary>
        private void TrimRangesForTableRowCount()
        {
            foreach (var aTable in m_XMLRule.TrimRangesForTableRowCount)
            {
                if (m_Report.Tables.Contains(((NameValue)aTable).Name))
                {
                    DeleteRows(m_DataSheet, (m_Report.Tables[((NameValue)aTable).Name]).Rows.Count, ((NameValue)aTable).Value);
                }
            }
        }

        /// <summary>
        /// Creates the workbook from the template file, then copies sheets until there is one
        /// worksheet per enterprise data entry. A missing template raises FileNotFoundException,
        /// and nothing else can run without m_WorkBook.
        /// </summary>
        private void LoadTemplate()
        {
            string TemplateFileName;

            TemplateFileName = System.IO.Path.Combine(m_ZENVAFENExcelTemplatesDirectory, m_XMLRule.TemplateFileName);
            System.Diagnostics.Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("LoadTemplate::Loading template " + TemplateFileName));
            if (System.IO.File.Exists(TemplateFileName))
            {
                try
                {
                    m_WorkBook = m_ExcelApp.Workbooks.Add(TemplateFileName) as global::Interop.ExcelStrong.Workbook;
                    // Number of extra sheets needed. For 3 entries and a one-sheet template this
                    // is 2. When it is zero or negative the loop does not run, and no sheets are
                    // removed.
                    int numsheets = this.mEnterpriseData.Count - m_WorkBook.Worksheets.Count;
                    for (int x = 0; x < numsheets; x++)
                    {
                        global::Interop.ExcelStrong.Worksheet worksheet = m_WorkBook.Worksheets[m_WorkBook.Worksheets.Count] as global::Interop.ExcelStrong.Worksheet;
                        System.Diagnostics.Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("LoadTemplate::Adding sheet " + x.ToString()));
                        // Copies the last sheet and places the copy after it, so each new sheet is
                        // a clone of the template layout appended at the end.
                        worksheet.Copy(Type.Missing, worksheet);
                    }
                    System.Diagnostics.Trace.WriteLine(DebugManager.GetMsgWithElapsedTime(String.Format("LoadTemplate::Workbook Open, contains {0} sheets", this.m_WorkBook.Worksheets.Count)));
                }
                catch (Exception ex)
                {
                    // Errors while opening or copying are traced and then passed back to the
                    // caller.
                    System.Diagnostics.Trace.WriteLine(ex.ToString());
                    throw;
                }
            }
            else
            {
                string strMessage = string.Format("LoadTemplate:: Unable to find template file: {0}. Can not continue. Copy the template and try again.", TemplateFileName);
                System.Diagnostics.Trace.WriteLine(DebugManager.GetMsgWithElapsedTime(strMessage));
                throw new FileNotFoundException(strMessage);
            }
        }

        /// <summary>
        /// Alerts and visibility are switched together. Failures are only traced, so a call that
        /// fails here never stops the report build.
        /// </summary>
        private void ToggleExcelVisible(bool bOn)
        {
            try
            {
                m_ExcelApp.DisplayAlerts = bOn;
                m_ExcelApp.Visible = bOn;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("ToggleExcelVisible::Error" + ex.ToString()));
            }
        }

        /// <summary>
        /// Loads the ExcelRule from forecast_rule.xml in the configured directory into m_XMLRule,
        /// which every rule-driven method in this file reads. If the file is absent, a
        /// FileNotFoundException is thrown that gives the expected path.
        /// </summary>
        private void CreateXMLRuleClass()
        {
            const string cRULEFILENAME = "forecast_rule.xml";
            // The directory and file name are joined by Combine, which adds a path separator
            // when the directory setting does not end with one.
            string ruleFile = System.IO.Path.Combine(this.m_CCMXMLRuleFileDirectory, cRULEFILENAME);

            System.Diagnostics.Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("CreateXMLRuleClass: XML rule file = " + ruleFile));
            if (System.IO.File.Exists(ruleFile))
            {
                System.Diagnostics.Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("CreateXMLRuleClass: File exists. Load Rules."));
                this.m_XMLRule = new ExcelRule(ruleFile);
            }
            else
            {
                System.Diagnostics.Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("CreateXMLRuleClass: Rule file doesnt exists. Expecting file = " + ruleFile));
                throw new FileNotFoundException(string.Format("The rule file can not be found.  Place a copy of it here {0}  and try again.", ruleFile));
            }
        }

        /// <summary>
        /// Hides one whole column for each column letter listed in the rule.
        /// </summary>
        private void HideColumnsOnSheet()
        {
            foreach (var aColumn in m_XMLRule.HiddenColumns)
            {
                HideSingleColumn(this.m_DataSheet, aColumn.ToString());
            }
        }

        /// <summary>
        /// Both formula lists go through the same R1C1 writer. Here Name is the range and Value is
        /// the formula text, which is the reverse of the order used by the Properties list.
        /// </summary>
        private void AddRangeHardFormulas()
        {
            foreach (var aRangeFormula in m_XMLRule.RangeHardFormulas)
            {
                AddRangeRCFormulaToSheet(((NameValue)aRangeFormula).Name, this.m_DataSheet, ((NameValue)aRangeFormula).Value);
            }
        }
        private void AddRangeRCFormulas()
        {
            foreach (var aRangeFormula in m_XMLRule.RangeRCFormulas)
            {
                AddRangeRCFormulaToSheet(((NameValue)aRangeFormula).Name, this.m_DataSheet, ((NameValue)aRangeFormula).Value);
            }
        }
        /// <summary>
        /// Runs ConvertRangeToTime on each range listed in the rule.
        /// </summary>
        private void ConvertTimeRangesOnSheet()
        {
            foreach (var aRange in m_XMLRule.TimeRanges)
            {
                ConvertRangeToTime(aRange.ToString(), this.m_DataSheet);
            }
        }

        /// <summary>
        /// Name is the property key and Value is the target range. A failure on one property is
        /// traced and the loop continues with the next one.
        /// </summary>
        private void LoadPropertiesToSheet()
        {
            foreach (var aRange in m_XMLRule.Properties)
            {
                try
                {
                    AddPropertyToSheet(((NameValue)aRange).Name, this.m_DataSheet, ((NameValue)aRange).Value);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("LoadPropertiesToSheet::Could not write value to Excel range on sheet, error was: {0}", ex.Message));
                }
            }
        }

        /// <summary>
        /// With a single enterprise data entry the cell gets the plain device name. Otherwise the
        /// sheet name is appended in upper case, so a sheet named North gets "name - NORTH" and the
        /// sheets can be told apart.
        /// </summary>
        private void LoadEnterpriseFullDeviceNameToSheet()
        {
            if (RangeExists("Device", m_DataSheet))
            {
                string strTitle = GetFullDeviceName();
                this.m_DataSheet.Range["Device", Type.Missing].Value = mEnterpriseData.Count == 1 ? strTitle : (strTitle + " - " + this.m_DataSheet.Name.ToUpper());
            }
        }
        /// <summary>
        /// Writes the full device name into the Device named range, only when the workbook defines
        /// that name.
        /// </summary>
        private void LoadFullDeviceNameToSheet()
        {
            if (RangeExists("Device", m_DataSheet))
            {
                this.m_DataSheet.Range["Device"].Value = GetFullDeviceName();
            }
        }

        /// <summary>
        /// Each child-relation definition is prepared with the resource manager before it is
        /// written, and only when its table exists in the report.
        /// </summary>
        private void LoadTablesWithChildRelationToSheet()
        {
            foreach (TableWithChildRelation MyTableWithChildRelation in m_XMLRule.TablesWithChildRelation)
            {
                if (m_Report.Tables.Contains(MyTableWithChildRelation.TableName))
                {
                    MyTableWithChildRelation.Prepare(this.m_ResMan);
                    AddTableWithChildRelationToRange(MyTableWithChildRelation, this.m_DataSheet);
                }
            }
        }

        /// <summary>
        /// Only the first row of each listed table is used. Each column name doubles as a named
        /// range, so a column Region holding West writes West into the range Region. DBNull and
        /// conversion failures become empty text, and any other failure is traced for that column
        /// only.
        /// </summary>
        private void LoadSingleRowTableToColumnNameRangeMatchesToSheet()
        {
            foreach (var aTableName in m_XMLRule.SingleRowTableToColumnNameRangeMatches)
            {
                DataTable MyTable;
                DataRow MyRow;
                // The DataTableCollection indexer returns null for an unknown name, which the null
                // check below then skips.
                MyTable = m_Report.Tables[(string)aTableName];

                if (MyTable != null)
                {
                    if (MyTable.Rows.Count > 0)
                    {
                        MyRow = MyTable.Rows[0];
                        foreach (DataColumn MyColumn in MyTable.Columns)
                        {
                            try
                            {
                                if ((MyRow[MyColumn.ColumnName] == DBNull.Value))
                                {
                                    this.m_DataSheet.Range[MyColumn.ColumnName].Value = string.Empty;
                                }
                                else
                                {
                                    try
                                    {
                                        this.m_DataSheet.Range[MyColumn.ColumnName].Value = MyRow[MyColumn.ColumnName].ToString();
                                    }
                                    catch
                                    {
                                        this.m_DataSheet.Range[MyColumn.ColumnName].Value = string.Empty;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                System.Diagnostics.Trace.WriteLine(string.Format("LoadSingleRowTableToColumnNameRangeMatchesToSheet::Could not write value to Excel range on sheet, error was: {0}", ex.Message));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Name is the report table and Value is the target range. A horizontal page break is added
        /// at the range before it is filled when the rule's PageBreaks list holds that range name.
        /// </summary>
        private void LoadTablesToSheet()
        {
            DataTable MyTable = null;
            foreach (var aTableNameRangePair in m_XMLRule.Tables)
            {
                // A table missing from the report passes this check and is then skipped by the
                // Contains check below. An empty table deletes one row of its range.
                if (!m_Report.Tables.Contains(((NameValue)aTableNameRangePair).Name) || m_Report.Tables[((NameValue)aTableNameRangePair).Name].Rows.Count > 0)
                {
                    if (m_Report.Tables.Contains(((NameValue)aTableNameRangePair).Name))
                    {
                        if (m_XMLRule.PageBreaks.Contains(((NameValue)aTableNameRangePair).Value))
                        {
                            m_DataSheet.HPageBreaks.Add(m_DataSheet.Range[((NameValue)aTableNameRangePair).Value]);
                        }
                        MyTable = m_Report.Tables[((NameValue)aTableNameRangePair).Name];
                        AddTableToRange(MyTable, this.m_DataSheet, ((NameValue)aTableNameRangePair).Value);
                    }
                }
                else
                {
                    DeleteRows(m_DataSheet, 1, ((NameValue)aTableNameRangePair).Value);
                }
            }

        }

        /// <summary>
        /// Writes each listed table to its range in transposed form, skipping tables the report
        /// does not contain.
        /// </summary>
        private void LoadTablesColumnsToRowsToSheet()
        {
            DataTable MyTable = null;
            foreach (var aTableNameRangePair in m_XMLRule.TablesColumnsToRows)
            {
                if (m_Report.Tables.Contains(((NameValue)aTableNameRangePair).Name))
                {
                    MyTable = m_Report.Tables[((NameValue)aTableNameRangePair).Name];
                    AddTableToRangeByColumns(MyTable, this.m_DataSheet, ((NameValue)aTableNameRangePair).Value);
                }
            }
        }

        /// <summary>
        /// Name holds "table,column", for example "Sales,Amount". It must split into exactly two
        /// parts, and the parts are not trimmed, so "Sales, Amount" looks for a column named "
        /// Amount".
        /// </summary>
        private void LoadTableColumnsToSheet()
        {
            DataTable MyTable = null;
            string[] arrTableAndColumn = null;

            foreach (var aTableNameColumnRangePair in m_XMLRule.TableColumns)
            {
                arrTableAndColumn = ((NameValue)aTableNameColumnRangePair).Name.Split(',');
                if ((arrTableAndColumn.Length == 2) && (m_Report.Tables.Contains(arrTableAndColumn[0]) && (m_Report.Tables[arrTableAndColumn[0]].Columns.Contains(arrTableAndColumn[1]))))
                {
                    MyTable = m_Report.Tables[arrTableAndColumn[0]];
                    AddTableColumnToRange(MyTable, arrTableAndColumn[1], this.m_DataSheet, ((NameValue)aTableNameColumnRangePair).Value);
                }
            }
        }

        /// <summary>
        /// Each NameValue pairs a report table with a multi-area range. The table is spread across
        /// the areas by AddTableToDisconnectedRange.
        /// </summary>
        private void LoadTablesForDisconnectedRangeToSheet()
        {
            DataTable MyTable = null;
            foreach (var aTableNameRangePair in m_XMLRule.TablesForDisconnectedRange)
            {
                MyTable = m_Report.Tables[((NameValue)aTableNameRangePair).Name];
                AddTableToDisconnectedRange(MyTable, this.m_DataSheet, ((NameValue)aTableNameRangePair).Value);
            }
        }

        /// <summary>
        /// Builds a new DataTable from the child-relation definition, converts it to an array,
        /// calls DeleteRows with its row count, and then writes the whole array to the named range.
        /// </summary>
        private void AddTableWithChildRelationToRange(TableWithChildRelation MyTableWithChildRelation, global::Interop.ExcelStrong.Worksheet MyWorkSheet)
        {
            DataTable MyDataTable;
            object[,] arrResults;

            MyDataTable = this.MakeNewDataTableForTableWithChildRelation(MyTableWithChildRelation);

            arrResults = this.MakeArrayForTable(MyDataTable);
            DeleteRows(m_DataSheet, MyDataTable.Rows.Count, MyTableWithChildRelation.RangeName);
            MyWorkSheet.Range[MyTableWithChildRelation.RangeName].Value = arrResults;
        }

        /// <summary>
        /// Transposes the table: each source row becomes a column and each source column becomes a
        /// row. For 3 source rows with 2 columns and a 4-row range, the new table is 4 by 3, rows 0
        /// and 1 hold the data, and rows 2 and 3 stay blank.
        /// </summary>
        private void AddTableToRangeByColumns(DataTable MyTable, global::Interop.ExcelStrong.Worksheet MyWorkSheet, string sRangeName)
        {
            DataTable newTable = new DataTable();
            DataColumn aDataColumn = null;
            DataRow dataRow = null;

            for (int i = 0; i <= (MyTable.Rows.Count - 1); i++)
            {
                // The default of empty text makes unfilled cells blank rather than DBNull when the
                // array is built.
                aDataColumn = new DataColumn("Column" + i.ToString(), typeof(System.String));
                aDataColumn.DefaultValue = string.Empty;
                newTable.Columns.Add(aDataColumn);
            }
            // One row is created for each row of the target range, so the transposed block matches
            // the range height.
            for (int i = 1; i <= MyWorkSheet.Range[sRangeName].Rows.Count; i++)
            {
                dataRow = newTable.NewRow();
                newTable.Rows.Add(dataRow);
            }
            for (int i = 0; i <= (MyTable.Rows.Count - 1); i++)
            {
                DataRow currentRow = MyTable.Rows[i];
                int nextPos = i;
                for (int j = 0; j <= (MyTable.Columns.Count - 1); j++)
                {
                    newTable.Rows[j][nextPos] = currentRow[j];
                }
            }
            AddTableToRange(newTable, MyWorkSheet, sRangeName);
        }
        /// <summary>
        /// Converting to a 2D array allows the whole block to be written in one COM assignment.
        /// DeleteRows is called with the table's row count before that write.
        /// </summary>
        private void AddTableToRange(DataTable MyTable, global::Interop.ExcelStrong.Worksheet MyWorkSheet, string sRangeName)
        {
            object[,] arrResults;

            arrResults = this.MakeArrayForTable(MyTable);
            DeleteRows(m_DataSheet, MyTable.Rows.Count, sRangeName);
            MyWorkSheet.Range[sRangeName].Value = arrResults;
            arrResults = null;
        }

        /// <summary>
        /// Same sequence as AddTableToRange, but the array comes from a single column of the table.
        /// </summary>
        private void AddTableColumnToRange(DataTable MyTable, string sColName, global::Interop.ExcelStrong.Worksheet MyWorkSheet, string sRangeName)
        {
            object arrResults;

            arrResults = this.MakeArrayForTableColumn(MyTable, sColName);
            DeleteRows(m_DataSheet, MyTable.Rows.Count, sRangeName);
            MyWorkSheet.Range[sRangeName].Value = arrResults;
            arrResults = null;
        }

        /// <summary>
        /// Maps array column Xpos to area Xpos of a non-contiguous range. With a one-row table and
        /// an address of "$A$1,$C$1,$E$1", columns 0, 1 and 2 go to A1, C1 and E1.
        /// </summary>
        private void AddTableToDisconnectedRange(DataTable MyTable, global::Interop.ExcelStrong.Worksheet MyWorkSheet, string sRangeName)
        {
            object[,] arrResults;
            int MaxX;
            int MaxY;
            int Xpos = 0;
            int Ypos = 0;
            string[] sRanges = null;

            arrResults = this.MakeArrayForTable(MyTable);
            MaxX = arrResults.GetUpperBound(1);
            MaxY = arrResults.GetUpperBound(0);
            // The A1-style address of a multi-area range lists its areas separated by commas,
            // which is why Split(',') yields one address per area.
            sRanges = MyWorkSheet.Range[sRangeName].get_Address(Type.Missing, Type.Missing, global::Interop.ExcelStrong.XlReferenceStyle.xlA1, Type.Missing, Type.Missing).Split(',');
            for (Ypos = 0; Ypos <= MaxY; Ypos++)
            {
                for (Xpos = 0; Xpos <= MaxX; Xpos++)
                {
                    MyWorkSheet.Range[sRanges[Xpos]].Value = arrResults[Ypos, Xpos];
                }
            }
        }

        /// <summary>
        /// Any failure while reading or writing the property leaves the target range holding empty
        /// text instead of stopping the load.
        /// </summary>
        private void AddPropertyToSheet(string sPropertyName, global::Interop.ExcelStrong.Worksheet MyWorkSheet, string sRangeName)
        {
            try
            {
                MyWorkSheet.Range[sRangeName].Value = this.GetProperty(sPropertyName);
            }
            catch
            {
                MyWorkSheet.Range[sRangeName].Value = string.Empty;
            }
        }

        /// <summary>
        /// Rows.Find searches by the table's primary key, so the property bag table needs one. A
        /// key that is not found returns empty text.
        /// </summary>
        private string GetProperty(string sKey)
        {
            DataRow aRow = null;

            aRow = m_PropertyBagTable.Rows.Find(sKey);
            if (aRow != null)
            {
                return aRow["Value"].ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Writes the same R1C1 formula into each cell. Relative references resolve from each cell,
        /// so =R[-1]C+1 refers to the cell directly above in every row.
        /// </summary>
        private void AddRangeRCFormulaToSheet(string sRangeName, global::Interop.ExcelStrong.Worksheet MySheet, string sFormula)
        {
            global::Interop.ExcelStrong.Range MyRange = null;
            MyRange = null;
            try
            {
                MyRange = MySheet.Range[sRangeName];
                foreach (global::Interop.ExcelStrong.Range aCell in MyRange.Cells)
                {
                    aCell.FormulaR1C1 = sFormula;
                }
                return;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The range COM object is released whether the call succeeds or fails. If
                // MySheet.Range threw, MyRange is still null here and nothing is released.
                if (MyRange != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(MyRange);
                }
                MyRange = null;
            }
        }
        /// <summary>
        /// Divides each cell's value by 86400, the number of seconds in a day, turning a count of
        /// seconds into Excel's day-fraction time. For example, 3600 becomes about 0.0417, which
        /// shows as 1:00 in a time format.
        /// </summary>
        private void ConvertRangeToTime(string sRangeName, global::Interop.ExcelStrong.Worksheet MySheet)
        {
            global::Interop.ExcelStrong.Range MyRange = null;
            MyRange = null;
            try
            {
                MyRange = MySheet.Range[sRangeName];

                foreach (var myCell in MyRange.Cells)
                {
                    global::Interop.ExcelStrong.Range myRange = myCell as global::Interop.ExcelStrong.Range;
                    myRange.Value = (myCell as global::Interop.ExcelStrong.Range).Value / 86400;
                }

                return;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Releases the range COM object on both success and failure. If MySheet.Range
                // threw, MyRange is still null and nothing is released.
                if (MyRange != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(MyRange);
                }
                MyRange = null;
            }
        }
        /// <summary>
        /// Turns a letter such as "c" into the column reference "C:C" and hides that whole column.
        /// </summary>
        private void HideSingleColumn(global::Interop.ExcelStrong.Worksheet MySheet, string sColumnLetter)
        {
            MySheet.Columns[(sColumnLetter.ToUpper() + ":" + sColumnLetter.ToUpper()), Type.Missing].entirecolumn.hidden = true;
        }
        /// <summary>
        /// Fills the date-range text and the creation date into their named ranges, each only when
        /// the workbook defines that name.
        /// </summary>
        private void CommonFormatting_Start()
        {
            if (RangeExists(S_RANGE_DATE, m_DataSheet))
            {
                this.m_DataSheet.Range[S_RANGE_DATE].Value = CreateDateRangeString();
            }
            if (RangeExists("Create_Date", this.m_DataSheet))
            {
                this.m_DataSheet.Range["Create_Date"].Value = this.m_CreateDate;
            }
        }
        /// <summary>
        /// Searches the workbook-level Names collection through the sheet's parent workbook,
        /// comparing without regard to case, and stops at the first match. It returns false when
        /// the name is absent.
        /// </summary>
        private bool RangeExists(string sRangeName, global::Interop.ExcelStrong.Worksheet MySheet)
        {
            bool Rtn = false;
            foreach (var aName in MySheet.Parent.Names)
            {
                if (string.Compare(((global::Interop.ExcelStrong.Name)aName).Name.ToString(), sRangeName, true) == 0)
                {
                    Rtn = true;
                    break;
                }
            }
            return Rtn;
        }
    }
}
