// Stand-in for Syncfusion XlsIO (no registry serves it): workbooks of typed cells kept in memory.
// Open reads an XML spreadsheet (Excel 2003 XML) or a CSV file (what the ReportViewer stand-in
// renders); Save/SaveAs write an Excel 2003 XML spreadsheet, or an .xlsx package for Excel2007 and
// later, with the sheet names, cells, column widths, fill colours, merges, freeze panes and page
// setup that the code sets. Formulas, charts and the binary .xls format are not supported.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

[assembly: InternalsVisibleTo("Syncfusion.ExcelToPDFConverter.Base")]

namespace Syncfusion.XlsIO.Interfaces { internal static class NamespaceHolder { } }

namespace Syncfusion.XlsIO
{
    public enum ExcelVersion { Excel97to2003, Excel2007, Excel2010, Excel2013, Excel2016 }
    public enum ExcelPageOrientation { Portrait = 1, Landscape = 2 }
    [Flags] public enum ExcelIgnoreError { None = 0, EvaluateToError = 1, EmptyCellReferences = 2, NumberAsText = 4, Omitted = 8, InconsistantFormula = 16, TwoDigitTextYear = 32, UnlockedFormulaCells = 64 }
    [Flags] public enum ExcelFindType { Text = 1, Formula = 2, FormulaStringValue = 4, Error = 8, Number = 16, FormulaValue = 32 }
    [Flags] public enum ExcelFindOptions { None = 0, MatchCase = 1, MatchEntireCellContent = 2 }
    public enum ExcelKnownColors { None = 0, Black = 8, White = 9, Red = 10, Green = 11, Blue = 12, Yellow = 13, Grey_25_percent = 22, Grey_50_percent = 23 }

    public interface IApplication { int StandardFontSize { get; set; } WorkbookCollection Workbooks { get; } }
    public interface IStyle { bool WrapText { get; set; } ExcelKnownColors ColorIndex { get; set; } void BeginUpdate(); void EndUpdate(); }

    public interface IWorkbook
    {
        WorksheetCollection Worksheets { get; }
        StyleCollection Styles { get; }
        WorksheetGroup WorksheetGroup { get; }
        ExcelVersion Version { get; set; }
        void SaveAs(string fileName);
        void Save();
        void Close();
    }

    public interface IWorksheet
    {
        string Name { get; set; }
        IRange this[int row, int column] { get; }
        RangeIndexer Range { get; }
        IRange[] Rows { get; }
        IRange UsedRange { get; }
        IRange[] UsedCells { get; }
        bool UsedRangeIncludesFormatting { get; set; }
        int HorizontalSplit { get; set; }
        int VerticalSplit { get; set; }
        bool IsGridLinesVisible { get; set; }
        bool IsRowColumnHeadersVisible { get; set; }
        PageSetup PageSetup { get; }
        int ImportDataTable(DataTable dataTable, bool isFieldNameShown, int firstRow, int firstColumn, bool preserveTypes);
        IRange FindFirst(string findValue, ExcelFindType flags, ExcelFindOptions findOptions);
    }

    public interface IRange
    {
        int Row { get; }
        int Column { get; }
        int LastRow { get; }
        int LastColumn { get; }
        string Value { get; set; }
        string Text { get; set; }
        bool HasDateTime { get; }
        DateTime DateTime { get; }
        bool IsMerged { get; }
        IRange MergeArea { get; }
        IRange[] Rows { get; }
        IRange[] Columns { get; }
        IStyle CellStyle { get; }
        string CellStyleName { get; set; }
        ExcelIgnoreError IgnoreErrorOptions { get; set; }
        void AutofitColumns();
        void FreezePanes();
    }

    public class ExcelEngine : IDisposable
    {
        public ExcelEngine() { Excel = new Application(); }
        public IApplication Excel { get; private set; }
        public bool ThrowNotSavedOnDestroy { get; set; }
        public void Dispose() { }
    }

    internal class Application : IApplication
    {
        public Application() { Workbooks = new WorkbookCollection(this); }
        public int StandardFontSize { get; set; } = 10;
        public WorkbookCollection Workbooks { get; private set; }
    }

    public class WorkbookCollection
    {
        private readonly Application m_app;
        internal WorkbookCollection(Application app) { m_app = app; }

        public IWorkbook Create(int sheetCount)
        {
            var book = new Workbook();
            for (int i = 1; i <= sheetCount; i++) book.Sheets.Add(new Worksheet(book, "Sheet" + i));
            return book;
        }

        public IWorkbook Open(string fileName) { return Open(fileName, ExcelVersion.Excel97to2003); }

        /// <summary>Reads an XML spreadsheet, or else a CSV file, into a new workbook.</summary>
        public IWorkbook Open(string fileName, ExcelVersion version)
        {
            var book = new Workbook { Version = version, FileName = fileName };
            string text = File.ReadAllText(fileName);
            if (text.TrimStart().StartsWith("<")) SpreadsheetXml.Read(book, text);
            else
            {
                var sheet = new Worksheet(book, Path.GetFileNameWithoutExtension(fileName));
                book.Sheets.Add(sheet);
                int r = 1;
                foreach (var row in Csv.Parse(text))
                {
                    for (int c = 0; c < row.Count; c++)
                        if (row[c].Length > 0) sheet.Cell(r, c + 1).Value = Cell.Guess(row[c]);
                    r++;
                }
            }
            return book;
        }
    }

    public class Workbook : IWorkbook
    {
        internal readonly List<Worksheet> Sheets = new List<Worksheet>();
        internal string FileName;
        internal Workbook() { Worksheets = new WorksheetCollection(Sheets); Styles = new StyleCollection(); WorksheetGroup = new WorksheetGroup(Sheets); }
        public WorksheetCollection Worksheets { get; private set; }
        public StyleCollection Styles { get; private set; }
        public WorksheetGroup WorksheetGroup { get; private set; }
        public ExcelVersion Version { get; set; } = ExcelVersion.Excel97to2003;

        public void SaveAs(string fileName)
        {
            if (Version >= ExcelVersion.Excel2007) Xlsx.Write(this, fileName);
            else File.WriteAllText(fileName, SpreadsheetXml.Write(this), Encoding.UTF8);
            FileName = fileName;
        }

        public void Save()
        {
            if (FileName == null) throw new InvalidOperationException("The workbook has no file name: use SaveAs.");
            SaveAs(FileName);
        }

        public void Close() { }

        internal Style NamedStyle(string name) { Style s; return name != null && Styles.Items.TryGetValue(name, out s) ? s : null; }
    }

    public class WorksheetCollection
    {
        private readonly List<Worksheet> m_sheets;
        internal WorksheetCollection(List<Worksheet> sheets) { m_sheets = sheets; }
        public IWorksheet this[int index] { get { return index >= 0 && index < m_sheets.Count ? m_sheets[index] : null; } }
        public IWorksheet this[string name] { get { return m_sheets.FirstOrDefault(s => s.Name == name); } }
        public int Count { get { return m_sheets.Count; } }
    }

    public class StyleCollection
    {
        internal readonly Dictionary<string, Style> Items = new Dictionary<string, Style>();
        public IStyle Add(string name)
        {
            if (Items.ContainsKey(name)) throw new ArgumentException("A style named " + name + " exists already.");
            return Items[name] = new Style(name);
        }
        public IStyle this[string name] { get { return Items[name]; } }
        public bool Contains(string name) { return Items.ContainsKey(name); }
    }

    public class Style : IStyle
    {
        internal Style(string name) { Name = name; }
        public string Name { get; private set; }
        public bool WrapText { get; set; }
        public ExcelKnownColors ColorIndex { get; set; }
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }

    /// <summary>The style of a range: what is set applies to each cell of the range.</summary>
    internal class RangeStyle : IStyle
    {
        private readonly Range m_range;
        public RangeStyle(Range range) { m_range = range; }
        private Cell First { get { return m_range.Sheet.Cell(m_range.Row, m_range.Column); } }
        public bool WrapText { get { return First.Wrap ?? false; } set { foreach (var c in m_range.AllCells()) c.Wrap = value; } }
        public ExcelKnownColors ColorIndex { get { return First.Color; } set { foreach (var c in m_range.AllCells()) c.Color = value; } }
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }

    /// <summary>Page setup values; a worksheet group's setup hands each value on to all its sheets.</summary>
    public class PageSetup
    {
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>();
        private readonly IEnumerable<Worksheet> m_group;
        internal PageSetup(IEnumerable<Worksheet> group) { m_group = group; }
        private T Get<T>(T fallback, [CallerMemberName] string name = null) { object v; return m_values.TryGetValue(name, out v) ? (T)v : fallback; }
        private void Set(object value, [CallerMemberName] string name = null)
        {
            m_values[name] = value;
            if (m_group != null) foreach (var s in m_group) s.PageSetup.m_values[name] = value;
        }
        public double TopMargin { get { return Get(1.0); } set { Set(value); } }
        public double BottomMargin { get { return Get(1.0); } set { Set(value); } }
        public double LeftMargin { get { return Get(0.75); } set { Set(value); } }
        public double RightMargin { get { return Get(0.75); } set { Set(value); } }
        public double HeaderMargin { get { return Get(0.5); } set { Set(value); } }
        public double FooterMargin { get { return Get(0.5); } set { Set(value); } }
        public int FitToPagesTall { get { return Get(1); } set { Set(value); } }
        public int FitToPagesWide { get { return Get(1); } set { Set(value); } }
        public bool IsFitToPage { get { return Get(false); } set { Set(value); } }
        public ExcelPageOrientation Orientation { get { return Get(ExcelPageOrientation.Portrait); } set { Set(value); } }
        public string CenterFooter { get { return Get(""); } set { Set(value); } }
        public string PrintTitleRows { get { return Get(""); } set { Set(value); } }
    }

    public class WorksheetGroup
    {
        private readonly List<Worksheet> m_sheets;
        internal WorksheetGroup(List<Worksheet> sheets) { m_sheets = sheets; PageSetup = new PageSetup(sheets); }
        public PageSetup PageSetup { get; private set; }
        public bool IsGridLinesVisible { get { return m_sheets.All(s => s.IsGridLinesVisible); } set { m_sheets.ForEach(s => s.IsGridLinesVisible = value); } }
        public bool IsRowColumnHeadersVisible { get { return m_sheets.All(s => s.IsRowColumnHeadersVisible); } set { m_sheets.ForEach(s => s.IsRowColumnHeadersVisible = value); } }
    }

    internal class Cell
    {
        public object Value;
        public string StyleName;
        public ExcelKnownColors Color;
        public bool? Wrap;

        public string Text
        {
            get
            {
                if (Value is DateTime) return ((DateTime)Value).ToString(((DateTime)Value).TimeOfDay == TimeSpan.Zero ? "d" : "g", CultureInfo.CurrentCulture);
                return Convert.ToString(Value, CultureInfo.CurrentCulture) ?? "";
            }
        }

        /// <summary>A number or a date when the text reads as one, else the text.</summary>
        public static object Guess(string s)
        {
            double d; DateTime t;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            if (s.IndexOfAny(new[] { '/', '-', ':' }) > 0 && DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out t)) return t;
            return s;
        }
    }

    public class RangeIndexer
    {
        private readonly Worksheet m_sheet;
        internal RangeIndexer(Worksheet sheet) { m_sheet = sheet; }
        public IRange this[int row, int column] { get { return new Range(m_sheet, row, column, row, column); } }
        public IRange this[int row, int column, int lastRow, int lastColumn] { get { return new Range(m_sheet, row, column, lastRow, lastColumn); } }

        /// <summary>An A1-style address ("B3", "A1:C4"); null when it is not one.</summary>
        public IRange this[string address]
        {
            get
            {
                var parts = (address ?? "").Replace("$", "").Split(':');
                int r1, c1, r2, c2;
                if (parts.Length > 2 || !Parse(parts[0], out r1, out c1)) return null;
                if (parts.Length == 1) { r2 = r1; c2 = c1; }
                else if (!Parse(parts[1], out r2, out c2)) return null;
                return new Range(m_sheet, r1, c1, r2, c2);
            }
        }

        private static bool Parse(string a, out int row, out int col)
        {
            row = col = 0; int i = 0;
            a = a.ToUpperInvariant();
            for (; i < a.Length && a[i] >= 'A' && a[i] <= 'Z'; i++) col = col * 26 + (a[i] - 'A' + 1);
            return i > 0 && i <= 3 && int.TryParse(a.Substring(i), NumberStyles.None, CultureInfo.InvariantCulture, out row) && row > 0;
        }
    }

    public class Worksheet : IWorksheet
    {
        internal readonly Workbook Book;
        internal readonly SortedDictionary<long, Cell> Cells = new SortedDictionary<long, Cell>();
        internal readonly Dictionary<int, double> ColumnWidths = new Dictionary<int, double>();
        internal readonly List<Range> Merges = new List<Range>();
        internal int FrozenRows, FrozenColumns;

        internal Worksheet(Workbook book, string name)
        {
            Book = book; Name = name; Range = new RangeIndexer(this); PageSetup = new PageSetup(null);
            IsGridLinesVisible = IsRowColumnHeadersVisible = true;
        }

        private static long Key(int row, int col) { return ((long)row << 16) | (uint)col; }
        internal Cell Cell(int row, int col)
        {
            Cell c;
            if (!Cells.TryGetValue(Key(row, col), out c)) Cells[Key(row, col)] = c = new Cell();
            return c;
        }
        internal Cell Find(int row, int col) { Cell c; return Cells.TryGetValue(Key(row, col), out c) ? c : null; }
        internal IEnumerable<KeyValuePair<int, int>> Used { get { return Cells.Where(kv => kv.Value.Value != null).Select(kv => new KeyValuePair<int, int>((int)(kv.Key >> 16), (int)(kv.Key & 0xFFFF))); } }

        public string Name { get; set; }
        public IRange this[int row, int column] { get { return Range[row, column]; } }
        public RangeIndexer Range { get; private set; }
        public bool UsedRangeIncludesFormatting { get; set; } = true;
        public int HorizontalSplit { get; set; }
        public int VerticalSplit { get; set; }
        public bool IsGridLinesVisible { get; set; }
        public bool IsRowColumnHeadersVisible { get; set; }
        public PageSetup PageSetup { get; private set; }
        internal ExcelIgnoreError IgnoreErrors;

        private IEnumerable<KeyValuePair<int, int>> Extent
        {
            get { return UsedRangeIncludesFormatting ? Cells.Keys.Select(k => new KeyValuePair<int, int>((int)(k >> 16), (int)(k & 0xFFFF))) : Used; }
        }

        public IRange UsedRange
        {
            get
            {
                var cells = Extent.ToList();
                if (cells.Count == 0) return new Range(this, 1, 1, 1, 1);
                return new Range(this, cells.Min(c => c.Key), cells.Min(c => c.Value), cells.Max(c => c.Key), cells.Max(c => c.Value));
            }
        }

        public IRange[] UsedCells { get { return Used.Select(c => (IRange)new Range(this, c.Key, c.Value, c.Key, c.Value)).ToArray(); } }

        public IRange[] Rows { get { return UsedRange.Rows; } }

        /// <summary>Writes the table at firstRow/firstColumn (1-based), its column names first when asked; returns the rows written.</summary>
        public int ImportDataTable(DataTable dataTable, bool isFieldNameShown, int firstRow, int firstColumn, bool preserveTypes)
        {
            int r = firstRow;
            if (isFieldNameShown)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++) Cell(r, firstColumn + c).Value = dataTable.Columns[c].ColumnName;
                r++;
            }
            foreach (DataRow row in dataTable.Rows)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++)
                {
                    object v = row[c];
                    if (v == null || v == DBNull.Value) continue;
                    Cell(r, firstColumn + c).Value = preserveTypes ? (v is string ? v : (v is DateTime || v is bool ? v : (object)Convert.ToDouble(v, CultureInfo.InvariantCulture))) : Convert.ToString(v, CultureInfo.CurrentCulture);
                }
                r++;
            }
            return r - firstRow;
        }

        public IRange FindFirst(string findValue, ExcelFindType flags, ExcelFindOptions findOptions)
        {
            var cmp = (findOptions & ExcelFindOptions.MatchCase) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            bool whole = (findOptions & ExcelFindOptions.MatchEntireCellContent) != 0;
            foreach (var c in Used)
            {
                var cell = Find(c.Key, c.Value);
                bool isText = cell.Value is string;
                if (isText ? (flags & ExcelFindType.Text) == 0 : (flags & ExcelFindType.Number) == 0) continue;
                string t = cell.Text;
                if (whole ? string.Equals(t, findValue, cmp) : t.IndexOf(findValue, cmp) >= 0) return new Range(this, c.Key, c.Value, c.Key, c.Value);
            }
            return null;
        }
    }

    public class Range : IRange
    {
        internal readonly Worksheet Sheet;
        internal Range(Worksheet sheet, int row, int col, int lastRow, int lastCol)
        {
            Sheet = sheet; Row = Math.Min(row, lastRow); Column = Math.Min(col, lastCol); LastRow = Math.Max(row, lastRow); LastColumn = Math.Max(col, lastCol);
        }
        public int Row { get; private set; }
        public int Column { get; private set; }
        public int LastRow { get; private set; }
        public int LastColumn { get; private set; }

        internal IEnumerable<Cell> AllCells()
        {
            for (int r = Row; r <= LastRow; r++) for (int c = Column; c <= LastColumn; c++) yield return Sheet.Cell(r, c);
        }
        private Cell First { get { return Sheet.Find(Row, Column); } }

        public string Value
        {
            get { var c = First; return c == null || c.Value == null ? "" : c.Value is DateTime ? ((DateTime)c.Value).ToString(CultureInfo.CurrentCulture) : c.Text; }
            set { foreach (var c in AllCells()) c.Value = string.IsNullOrEmpty(value) ? null : Syncfusion.XlsIO.Cell.Guess(value); }
        }
        public string Text
        {
            get { var c = First; return c == null ? "" : c.Text; }
            set { foreach (var c in AllCells()) c.Value = value; }
        }
        public bool HasDateTime { get { var c = First; return c != null && c.Value is DateTime; } }
        public DateTime DateTime { get { var c = First; return c != null && c.Value is DateTime ? (DateTime)c.Value : DateTime.MinValue; } }

        public IRange MergeArea { get { return Sheet.Merges.FirstOrDefault(m => m.Row <= Row && Row <= m.LastRow && m.Column <= Column && Column <= m.LastColumn); } }
        public bool IsMerged { get { return MergeArea != null; } }

        public IRange[] Rows { get { return Enumerable.Range(Row, LastRow - Row + 1).Select(r => (IRange)new Range(Sheet, r, Column, r, LastColumn)).ToArray(); } }
        public IRange[] Columns { get { return Enumerable.Range(Column, LastColumn - Column + 1).Select(c => (IRange)new Range(Sheet, Row, c, LastRow, c)).ToArray(); } }

        public IStyle CellStyle { get { return new RangeStyle(this); } }
        public string CellStyleName
        {
            get { var c = First; return c == null ? "Normal" : c.StyleName ?? "Normal"; }
            set { if (value != "Normal" && Sheet.Book.NamedStyle(value) == null) throw new ArgumentException("No style named " + value); foreach (var c in AllCells()) c.StyleName = value; }
        }
        public ExcelIgnoreError IgnoreErrorOptions { get { return Sheet.IgnoreErrors; } set { Sheet.IgnoreErrors = value; } }

        /// <summary>Sets each column's width to its longest cell text in this range (in characters).</summary>
        public void AutofitColumns()
        {
            for (int c = Column; c <= LastColumn; c++)
            {
                int longest = 0;
                for (int r = Row; r <= LastRow; r++) { var cell = Sheet.Find(r, c); if (cell != null) longest = Math.Max(longest, cell.Text.Length); }
                Sheet.ColumnWidths[c] = Math.Max(longest + 1, 3);
            }
        }

        /// <summary>Freezes the rows above and the columns left of this cell.</summary>
        public void FreezePanes() { Sheet.FrozenRows = Row - 1; Sheet.FrozenColumns = Column - 1; }
    }

    internal static class Csv
    {
        public static IEnumerable<List<string>> Parse(string text)
        {
            var row = new List<string>(); var field = new StringBuilder(); bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (quoted)
                {
                    if (ch != '"') field.Append(ch);
                    else if (i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
                    else quoted = false;
                }
                else if (ch == '"') quoted = true;
                else if (ch == ',') { row.Add(field.ToString()); field.Clear(); }
                else if (ch == '\n' || ch == '\r')
                {
                    if (ch == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
                    row.Add(field.ToString()); field.Clear(); yield return row; row = new List<string>();
                }
                else field.Append(ch);
            }
            if (field.Length > 0 || row.Count > 0) { row.Add(field.ToString()); yield return row; }
        }
    }
}
