/*
 * Helpers for an Excel report builder. They relabel chart series, chart points and workbook sheets
 * from resource strings, switch and restore the thread culture, and reshape report DataTables into
 * flattened string tables or object arrays. They also convert time columns to day fractions and
 * hold settings and event raisers. The chart helpers reach the first chart object on the chart's
 * sheet through late-bound COM calls. Each NameValue entry's Name is parsed as a 1-based index and
 * its Value is a resource key looked up in m_ResMan. Culture-dependent formatting and lookups here
 * follow whatever ChangeThread set until RestoreThread puts m_DefaultCulture back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.Data;
using System.Diagnostics;

namespace jaltaRen.Forecasting.ReportBuilder
{
    public partial class ExcelReportBuilder : IDisposable
    {
        #region Private Methods

        private void LoadSeriesNamesToChart(ExcelChart MyChart)
        {
            // Each Name is parsed as a series number, so a non-numeric Name makes Convert.ToInt32
            // throw; the translated text becomes that series' legend name.
            foreach (NameValue MyNameValue in MyChart.SeriesNames)
                ((dynamic)((global::Interop.ExcelStrong._Worksheet)MyChart.ChartSheet).ChartObjects(1)).Chart.SeriesCollection(Convert.ToInt32(MyNameValue.Name)).Name = m_ResMan.GetString(MyNameValue.Value);

        }

        private void LoadSeriesPointsNamesToChart(ExcelChart MyChart)
        {
            string SeriesPointName = null;
            double Percent = 0;
            int iSeriesPoint = 0;

            // Point labels are only ever written to series 1 of the first chart object.
            global::Interop.ExcelStrong.Series SeriesOne = (global::Interop.ExcelStrong.Series)((dynamic)((global::Interop.ExcelStrong._Worksheet)MyChart.ChartSheet).ChartObjects(1)).Chart.SeriesCollection(1);
            foreach (NameValue MyNameValue in MyChart.SeriesPointNames)
            {
                iSeriesPoint = Convert.ToInt32(MyNameValue.Name);
                // The point's value is read late-bound by its index and rounded to one decimal,
                // e.g. 37.46 becomes 37.5, giving a label such as "<resource text> 37.5%";
                // ToString uses the current culture, so the decimal separator follows any culture
                // set by ChangeThread.
                Percent = System.Math.Round(((dynamic)SeriesOne.Values)()(iSeriesPoint), 1);
                SeriesPointName = (m_ResMan.GetString(MyNameValue.Value) + " " + Percent.ToString() + "%");
                ((dynamic)SeriesOne.DataLabels(Type.Missing))(iSeriesPoint).Text = SeriesPointName;

            }

        }

        private void LoadSeriesCollectionXValuesToChart(ExcelChart MyChart)
        {
            // The looked-up resource string is assigned to the series' Values property of the
            // numbered series.
            foreach (NameValue MyNameValue in MyChart.SeriesCollectionXValues)
                ((dynamic)((global::Interop.ExcelStrong._Worksheet)MyChart.ChartSheet).ChartObjects(1)).Chart.SeriesCollection(Convert.ToInt32(MyNameValue.Name)).Values = m_ResMan.GetString(MyNameValue.Value);

        }

        private void ChangeThread(string sCode)
        {
            Trace.WriteLine("Changing Thread culture : " + sCode);

            // CreateSpecificCulture turns a neutral code like "fr" into a region-specific culture
            // so number and date formats are defined; an unrecognised code throws. The UI culture
            // is set to match so m_ResMan returns strings in the same language.
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(sCode);
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

            Trace.WriteLine("Culture of the current thread is : " + Thread.CurrentThread.CurrentCulture.Name);
            Trace.WriteLine("Culture of the current UI thread is : " + Thread.CurrentThread.CurrentUICulture.Name);
        }

        private void RestoreThread()
        {
            Trace.WriteLine("Restoring Thread culture to : " + m_DefaultCulture.Name);

            // Both cultures go back to m_DefaultCulture, undoing ChangeThread.
            Thread.CurrentThread.CurrentCulture = m_DefaultCulture;
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

            Trace.WriteLine("Culture of the current thread is : " + Thread.CurrentThread.CurrentCulture.Name);
            Trace.WriteLine("Culture of the current UI thread is : " + Thread.CurrentThread.CurrentUICulture.Name);
        }

        private void LoadCreatedDataForLanguage()
        {
            // ToShortDateString formats with the current culture, so calling this after
            // ChangeThread gives the date in the report's language.
            m_CreateDate = System.DateTime.Today.ToShortDateString();
            
        }

        private DataTable MakeNewDataTableForTableWithChildRelation(TableWithChildRelation MyTableWithChildRelation)
        {
            DataTable t_OriginalTable = null;
            DataTable t_NewTable = new DataTable();
            DataColumn t_NewColumn = null;
            int iColCount = 0;

            t_OriginalTable = m_Report.Tables[MyTableWithChildRelation.TableName];
            // Number of child columns to copy, e.g. 6 child columns with IgnoreColumnsOnRight 1
            // gives 5.
            iColCount = t_OriginalTable.ChildRelations[MyTableWithChildRelation.RelationName].ChildTable.Columns.Count - MyTableWithChildRelation.IgnoreColumnsOnRight;

            // The new table is as wide as the parent and every column is a string named Column1,
            // Column2 and so on; indented child cells must fit inside this width or the indexer
            // throws.
            for (int iColumn = 1; iColumn <= t_OriginalTable.Columns.Count; iColumn++)
            {
                t_NewColumn = new DataColumn("Column" + iColumn.ToString(), System.Type.GetType("System.String"));
                t_NewTable.Columns.Add(t_NewColumn);
            }
            foreach (DataRow t_OriginalTableRow in t_OriginalTable.Rows)
            {
                DataRow t_NewRow = null;

                t_NewRow = t_NewTable.NewRow();
                for (int i = 0; i <= t_OriginalTableRow.Table.Columns.Count - 1; i++)
                {
                    t_NewRow[i] = t_OriginalTableRow[i];
                }

                t_NewTable.Rows.Add(t_NewRow);

                // Only parents that have children get a heading row followed by their child rows;
                // other parents appear as a single copied row.
                if (t_OriginalTableRow.GetChildRows(MyTableWithChildRelation.RelationName).Length != 0)
                {
                    t_NewRow = t_NewTable.NewRow();
                    for (int i = 0; i <= MyTableWithChildRelation.LeftColumnIndent - 1; i++)
                    {
                        t_NewRow[i] = string.Empty;
                    }

                    int t_StringCounter = 0;
                    // The loop runs from LeftColumnIndent to iColCount inclusive, so it needs
                    // iColCount - LeftColumnIndent + 1 resource strings, e.g. indent 2 and
                    // iColCount 5 fill columns 2 to 5 with four strings.
                    for (int iColumn = MyTableWithChildRelation.LeftColumnIndent; iColumn <= iColCount; iColumn++)
                    {
                        t_NewRow[iColumn] = MyTableWithChildRelation.ResourceStrings[t_StringCounter];
                        t_StringCounter += 1;

                    }
                    t_NewTable.Rows.Add(t_NewRow);

                    foreach (DataRow DR in t_OriginalTableRow.GetChildRows(MyTableWithChildRelation.RelationName))
                    {
                        t_NewRow = t_NewTable.NewRow();
                        // Child values shift right by the indent, e.g. indent 2 and iColCount 5
                        // fill columns 2 to 6, so the parent must have at least 7 columns.
                        for (int i = 0; i <= iColCount - 1; i++)
                        {
                            t_NewRow[i + MyTableWithChildRelation.LeftColumnIndent] = DR[i];
                        }
                        t_NewTable.Rows.Add(t_NewRow);
                    }

                }
            }

            // The returned table now belongs to this DataSet, and a DataTable can belong to only
            // one DataSet at a time.
            DataSet t_NewDS = new DataSet();
            t_NewDS.Tables.Add(t_NewTable);

            return t_NewTable;
        }

        private object[,] MakeArrayForTable(DataTable MyTable)
        {
            int iRow = 0;
            int iCol = 0;
            int iColCount = MyTable.Columns.Count;
            int iRowCount = MyTable.Rows.Count;
            // The loops count rows from 1 but write at iRow - 1, so the array is zero-based with
            // one entry per row and column; an empty table yields an empty array.
            object[,] t_TempArray = new object[MyTable.Rows.Count, MyTable.Columns.Count];

            for (iRow = 1; iRow <= iRowCount; iRow++)
            {
                for (iCol = 0; iCol <= iColCount - 1; iCol++)
                {
                    t_TempArray[iRow - 1, iCol] = MyTable.Rows[iRow - 1].ItemArray[iCol];
                }
            }

            return t_TempArray;
        }

        /// <summary>
        /// Returns an object[] typed as object, holding the named column's value for each row in
        /// order; an unknown column name makes the indexer throw.
        /// </summary>
        private object MakeArrayForTableColumn(DataTable MyTable, string sColName)
        {
            int iRow = 0;
            int iRowCount = MyTable.Rows.Count;
            object[] t_TempArray = new object[MyTable.Rows.Count];

            for (iRow = 1; iRow <= iRowCount; iRow++)
            {
                t_TempArray[iRow - 1] = MyTable.Rows[iRow - 1][sColName];
            }

            return t_TempArray;

        }

        private void LoadSheetNamesToWorkBook()
        {
            // Each Name is a sheet number in the workbook's Sheets collection, and the translated
            // Value becomes that sheet's name.
            if (m_worksheetcount != 0)
            {
                foreach (NameValue MyNameValue in m_XMLRule.SheetNames)
                    m_WorkBook.Sheets[Convert.ToInt32(MyNameValue.Name)].name = m_ResMan.GetString(MyNameValue.Value);
            }
        }

        private void AdjustTimeConvertColumns()
        {
            foreach (NameValue Columnitem in m_XMLRule.TimeConvertColumns)
            {
                // Each Name is a table name and each Value a column index; names not found in the
                // report are skipped.
                if (m_Report.Tables.Contains(Columnitem.Name))
                {
                    System.Data.DataTable t_Table = m_Report.Tables[Columnitem.Name];
                    int ColumnIndex = System.Convert.ToInt32(Columnitem.Value);
                    // 1/24/60/60
                    foreach (DataRow dr in t_Table.Rows)
                    {
                        if (dr[ColumnIndex] != System.DBNull.Value)
                        {
                            // The value is divided by 86400, the seconds in a day, giving the day
                            // fraction Excel uses for times, e.g. 5400 becomes 0.0625 (1:30);
                            // DBNull cells are left alone and float.Parse follows the current
                            // culture.
                            dr[ColumnIndex] = float.Parse(dr[ColumnIndex].ToString()) / (24.0 * 3600.0);
                        }
                    }

                }
            }
        }

        #endregion //Private Methods

        #region Public Properties

        public global::Interop.ExcelStrong.Worksheet DataSheet
        {
            get { return m_DataSheet; }
        }

        public DataSet ReportDataSet
        {
            get { return m_Report; }
        }

        public Dictionary<string, DataSet> EnterpriseReportData
        {
            get { return mEnterpriseData; }
            set { mEnterpriseData = value; }
        }

        public string EnterpriseDeviceName { get; set; }
        public List<DateTime> EnterpriseSelectedDates { get; set; }

        public string CCMXMLRuleFileDirectory
        {
            get { return m_CCMXMLRuleFileDirectory; }
            set
            {
                m_CCMXMLRuleFileDirectory = value;

                // A trailing backslash is added so file names can be appended directly; setting
                // null makes EndsWith throw.
                if (!m_CCMXMLRuleFileDirectory.EndsWith("\\"))
                {
                    m_CCMXMLRuleFileDirectory += "\\";
                }
            }
        }

        public string ZENVAFENExcelTemplatesDirectory
        {
            get { return m_ZENVAFENExcelTemplatesDirectory; }
            set
            {
                m_ZENVAFENExcelTemplatesDirectory = value;

                // Same rule as the rule-file directory: a backslash is added when missing.
                if (!m_ZENVAFENExcelTemplatesDirectory.EndsWith("\\"))
                {
                    m_ZENVAFENExcelTemplatesDirectory += "\\";
                }
            }
        }

        #endregion //Public Properties

        #region Events

        private void RaiseReportCompleteEvent()
        {
            // With no subscribers the event is null and nothing is raised.
            if (ReportComplete != null)
                ReportComplete(this, new System.EventArgs());
        }

        private void RaiseTablesLoadedToSheetEvent()
        {
            if (TablesLoadedToSheet != null)
                TablesLoadedToSheet(this, new System.EventArgs());
        }

        #endregion //Events
    }
}
