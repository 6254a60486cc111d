// Stand-in for Syncfusion XlsIO: the file formats the stand-in workbook reads and writes
// (Excel 2003 XML spreadsheet both ways; a plain .xlsx package written for Excel2007 and later).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Syncfusion.XlsIO
{
    internal static class SpreadsheetXml
    {
        private static readonly XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
        private static readonly XNamespace x = "urn:schemas-microsoft-com:office:excel";
        private static string Inv(double d) { return d.ToString(CultureInfo.InvariantCulture); }

        internal static string Rgb(ExcelKnownColors c)
        {
            switch (c)
            {
                case ExcelKnownColors.Black: return "#000000";
                case ExcelKnownColors.White: return "#FFFFFF";
                case ExcelKnownColors.Red: return "#FF0000";
                case ExcelKnownColors.Green: return "#00FF00";
                case ExcelKnownColors.Blue: return "#0000FF";
                case ExcelKnownColors.Yellow: return "#FFFF00";
                case ExcelKnownColors.Grey_25_percent: return "#C0C0C0";
                case ExcelKnownColors.Grey_50_percent: return "#808080";
                default: return null;
            }
        }

        /// <summary>The fill colour and wrapping a cell shows: its own, else its named style's.</summary>
        internal static KeyValuePair<ExcelKnownColors, bool> Look(Workbook book, Cell c)
        {
            var named = book.NamedStyle(c.StyleName);
            var color = c.Color != ExcelKnownColors.None ? c.Color : named != null ? named.ColorIndex : ExcelKnownColors.None;
            return new KeyValuePair<ExcelKnownColors, bool>(color, c.Wrap ?? (named != null && named.WrapText));
        }

        public static string Write(Workbook book)
        {
            var looks = new List<KeyValuePair<ExcelKnownColors, bool>> { new KeyValuePair<ExcelKnownColors, bool>(ExcelKnownColors.None, false) };
            var styles = new XElement(ss + "Styles", new XElement(ss + "Style", new XAttribute(ss + "ID", "Default")),
                new XElement(ss + "Style", new XAttribute(ss + "ID", "d"), new XElement(ss + "NumberFormat", new XAttribute(ss + "Format", "General Date"))));
            var root = new XElement(ss + "Workbook", new XAttribute("xmlns", ss.NamespaceName), new XAttribute(XNamespace.Xmlns + "ss", ss.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "x", x.NamespaceName), styles);
            foreach (var sheet in book.Sheets)
            {
                var table = new XElement(ss + "Table");
                foreach (var w in sheet.ColumnWidths.OrderBy(k => k.Key))
                    table.Add(new XElement(ss + "Column", new XAttribute(ss + "Index", w.Key), new XAttribute(ss + "Width", Inv(w.Value * 5.25))));
                foreach (var row in sheet.Cells.GroupBy(kv => (int)(kv.Key >> 16)))
                {
                    var xr = new XElement(ss + "Row", new XAttribute(ss + "Index", row.Key));
                    foreach (var kv in row)
                    {
                        int col = (int)(kv.Key & 0xFFFF);
                        var cell = kv.Value;
                        var xc = new XElement(ss + "Cell", new XAttribute(ss + "Index", col));
                        var look = Look(book, cell);
                        if (look.Key != ExcelKnownColors.None || look.Value)
                        {
                            int i = looks.IndexOf(look);
                            if (i < 0)
                            {
                                looks.Add(look); i = looks.Count - 1;
                                styles.Add(new XElement(ss + "Style", new XAttribute(ss + "ID", "s" + i),
                                    look.Value ? new XElement(ss + "Alignment", new XAttribute(ss + "WrapText", "1")) : null,
                                    Rgb(look.Key) != null ? new XElement(ss + "Interior", new XAttribute(ss + "Color", Rgb(look.Key)), new XAttribute(ss + "Pattern", "Solid")) : null));
                            }
                            xc.Add(new XAttribute(ss + "StyleID", "s" + i));
                        }
                        else if (cell.Value is DateTime) xc.Add(new XAttribute(ss + "StyleID", "d"));
                        var merge = sheet.Merges.FirstOrDefault(m => m.Row == (int)(kv.Key >> 16) && m.Column == col);
                        if (merge != null)
                        {
                            if (merge.LastColumn > merge.Column) xc.Add(new XAttribute(ss + "MergeAcross", merge.LastColumn - merge.Column));
                            if (merge.LastRow > merge.Row) xc.Add(new XAttribute(ss + "MergeDown", merge.LastRow - merge.Row));
                        }
                        if (cell.Value != null) xc.Add(Data(cell.Value));
                        xr.Add(xc);
                    }
                    table.Add(xr);
                }
                var p = sheet.PageSetup;
                var options = new XElement(x + "WorksheetOptions",
                    new XElement(x + "PageSetup",
                        new XElement(x + "Layout", new XAttribute(x + "Orientation", p.Orientation.ToString())),
                        new XElement(x + "Header", new XAttribute(x + "Margin", Inv(p.HeaderMargin))),
                        new XElement(x + "Footer", new XAttribute(x + "Margin", Inv(p.FooterMargin)), new XAttribute(x + "Data", "&C" + p.CenterFooter)),
                        new XElement(x + "PageMargins", new XAttribute(x + "Bottom", Inv(p.BottomMargin)), new XAttribute(x + "Left", Inv(p.LeftMargin)),
                            new XAttribute(x + "Right", Inv(p.RightMargin)), new XAttribute(x + "Top", Inv(p.TopMargin)))),
                    p.IsFitToPage ? new XElement(x + "FitToPage") : null,
                    new XElement(x + "Print", new XElement(x + "FitWidth", p.FitToPagesWide), new XElement(x + "FitHeight", p.FitToPagesTall)),
                    sheet.IsGridLinesVisible ? null : new XElement(x + "DoNotDisplayGridlines"),
                    sheet.IsRowColumnHeadersVisible ? null : new XElement(x + "DoNotDisplayHeadings"));
                if (sheet.FrozenRows > 0 || sheet.FrozenColumns > 0)
                    options.Add(new XElement(x + "FreezePanes"), new XElement(x + "FrozenNoSplit"),
                        new XElement(x + "SplitHorizontal", sheet.FrozenRows), new XElement(x + "TopRowBottomPane", sheet.FrozenRows),
                        new XElement(x + "SplitVertical", sheet.FrozenColumns), new XElement(x + "LeftColumnRightPane", sheet.FrozenColumns));
                var names = TitleRows(sheet) is int[] t
                    ? new XElement(ss + "Names", new XElement(ss + "NamedRange", new XAttribute(ss + "Name", "Print_Titles"),
                        new XAttribute(ss + "RefersTo", string.Format("='{0}'!R{1}:R{2}", sheet.Name, t[0], t[1]))))
                    : null;
                root.Add(new XElement(ss + "Worksheet", new XAttribute(ss + "Name", sheet.Name), names, table, options));
            }
            return new XDeclaration("1.0", "utf-8", null) + Environment.NewLine + new XProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"") + Environment.NewLine + root;
        }

        /// <summary>"$2:$3" as rows {2, 3}; null when no title rows are set.</summary>
        internal static int[] TitleRows(Worksheet sheet)
        {
            var parts = sheet.PageSetup.PrintTitleRows.Replace("$", "").Split(':');
            int a, b;
            if (parts.Length != 2 || !int.TryParse(parts[0], out a) || !int.TryParse(parts[1], out b) || a < 1 || b < a) return null;
            return new[] { a, b };
        }

        private static XElement Data(object v)
        {
            string type = v is DateTime ? "DateTime" : v is bool ? "Boolean" : v is string ? "String" : "Number";
            string text = v is DateTime ? ((DateTime)v).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)
                : v is bool ? ((bool)v ? "1" : "0") : Convert.ToString(v, CultureInfo.InvariantCulture);
            return new XElement(ss + "Data", new XAttribute(ss + "Type", type), text);
        }

        public static void Read(Workbook book, string text)
        {
            var doc = XDocument.Parse(text);
            foreach (var xs in doc.Root.Elements(ss + "Worksheet"))
            {
                var sheet = new Worksheet(book, (string)xs.Attribute(ss + "Name") ?? "Sheet" + (book.Sheets.Count + 1));
                book.Sheets.Add(sheet);
                ReadOptions(sheet, xs);
                int r = 0;
                foreach (var xr in xs.Elements(ss + "Table").Elements(ss + "Row"))
                {
                    r = (int?)xr.Attribute(ss + "Index") ?? r + 1;
                    int c = 0;
                    foreach (var xc in xr.Elements(ss + "Cell"))
                    {
                        c = (int?)xc.Attribute(ss + "Index") ?? c + 1;
                        int across = (int?)xc.Attribute(ss + "MergeAcross") ?? 0, down = (int?)xc.Attribute(ss + "MergeDown") ?? 0;
                        if (across > 0 || down > 0) sheet.Merges.Add(new Range(sheet, r, c, r + down, c + across));
                        var data = xc.Element(ss + "Data");
                        if (data != null) sheet.Cell(r, c).Value = Parse((string)data.Attribute(ss + "Type"), data.Value);
                        c += across;
                    }
                }
            }
        }

        /// <summary>Column widths, page setup, gridlines, headings, freeze panes and print titles as Write puts them.</summary>
        private static void ReadOptions(Worksheet sheet, XElement xs)
        {
            int i = 0;
            foreach (var col in xs.Elements(ss + "Table").Elements(ss + "Column"))
            {
                i = (int?)col.Attribute(ss + "Index") ?? i + 1;
                if (col.Attribute(ss + "Width") != null) sheet.ColumnWidths[i] = (double)col.Attribute(ss + "Width") / 5.25;
            }
            var o = xs.Element(x + "WorksheetOptions");
            var titles = xs.Elements(ss + "Names").Elements(ss + "NamedRange").FirstOrDefault(n => (string)n.Attribute(ss + "Name") == "Print_Titles");
            if (titles != null)
            {
                var rows = System.Text.RegularExpressions.Regex.Matches((string)titles.Attribute(ss + "RefersTo"), @"R(\d+)");
                if (rows.Count == 2) sheet.PageSetup.PrintTitleRows = "$" + rows[0].Groups[1].Value + ":$" + rows[1].Groups[1].Value;
            }
            if (o == null) return;
            var p = sheet.PageSetup;
            var setup = o.Element(x + "PageSetup");
            if (setup != null)
            {
                var layout = setup.Element(x + "Layout");
                if (layout != null && (string)layout.Attribute(x + "Orientation") == "Landscape") p.Orientation = ExcelPageOrientation.Landscape;
                var m = setup.Element(x + "PageMargins");
                if (m != null)
                {
                    p.BottomMargin = (double?)m.Attribute(x + "Bottom") ?? p.BottomMargin; p.TopMargin = (double?)m.Attribute(x + "Top") ?? p.TopMargin;
                    p.LeftMargin = (double?)m.Attribute(x + "Left") ?? p.LeftMargin; p.RightMargin = (double?)m.Attribute(x + "Right") ?? p.RightMargin;
                }
                p.HeaderMargin = (double?)setup.Element(x + "Header")?.Attribute(x + "Margin") ?? p.HeaderMargin;
                var footer = setup.Element(x + "Footer");
                p.FooterMargin = (double?)footer?.Attribute(x + "Margin") ?? p.FooterMargin;
                string data = (string)footer?.Attribute(x + "Data");
                if (data != null && data.StartsWith("&C")) p.CenterFooter = data.Substring(2);
            }
            p.IsFitToPage = o.Element(x + "FitToPage") != null;
            p.FitToPagesWide = (int?)o.Element(x + "Print")?.Element(x + "FitWidth") ?? p.FitToPagesWide;
            p.FitToPagesTall = (int?)o.Element(x + "Print")?.Element(x + "FitHeight") ?? p.FitToPagesTall;
            sheet.IsGridLinesVisible = o.Element(x + "DoNotDisplayGridlines") == null;
            sheet.IsRowColumnHeadersVisible = o.Element(x + "DoNotDisplayHeadings") == null;
            sheet.FrozenRows = (int?)o.Element(x + "SplitHorizontal") ?? 0;
            sheet.FrozenColumns = (int?)o.Element(x + "SplitVertical") ?? 0;
        }

        private static object Parse(string type, string s)
        {
            switch (type)
            {
                case "Number": return double.Parse(s, CultureInfo.InvariantCulture);
                case "DateTime": return DateTime.Parse(s, CultureInfo.InvariantCulture);
                case "Boolean": return s == "1";
                default: return s;
            }
        }
    }

    internal static class Xlsx
    {
        private static readonly XNamespace m = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private static readonly XNamespace rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private static readonly XNamespace pr = "http://schemas.openxmlformats.org/package/2006/relationships";
        private const string DocRel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/";

        private static string Col(int c) { var s = ""; for (; c > 0; c = (c - 1) / 26) s = (char)('A' + (c - 1) % 26) + s; return s; }

        public static void Write(Workbook book, string fileName)
        {
            if (File.Exists(fileName)) File.Delete(fileName);
            using (var zip = ZipFile.Open(fileName, ZipArchiveMode.Create))
            {
                var types = new XElement((XNamespace)"http://schemas.openxmlformats.org/package/2006/content-types" + "Types");
                XNamespace ct = types.Name.Namespace;
                types.Add(new XElement(ct + "Default", new XAttribute("Extension", "rels"), new XAttribute("ContentType", "application/vnd.openxmlformats-package.relationships+xml")),
                    new XElement(ct + "Default", new XAttribute("Extension", "xml"), new XAttribute("ContentType", "application/xml")),
                    new XElement(ct + "Override", new XAttribute("PartName", "/xl/workbook.xml"), new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml")),
                    new XElement(ct + "Override", new XAttribute("PartName", "/xl/styles.xml"), new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml")));
                var sheets = new XElement(m + "sheets");
                var bookRels = new XElement(pr + "Relationships", new XElement(pr + "Relationship", new XAttribute("Id", "rIdS"), new XAttribute("Type", DocRel + "styles"), new XAttribute("Target", "styles.xml")));
                var definedNames = new XElement(m + "definedNames");
                var fills = new List<ExcelKnownColors> { ExcelKnownColors.None };
                for (int i = 0; i < book.Sheets.Count; i++)
                {
                    var sheet = book.Sheets[i];
                    string part = "worksheets/sheet" + (i + 1) + ".xml";
                    types.Add(new XElement(ct + "Override", new XAttribute("PartName", "/xl/" + part), new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml")));
                    sheets.Add(new XElement(m + "sheet", new XAttribute("name", sheet.Name), new XAttribute("sheetId", i + 1), new XAttribute(rel + "id", "rId" + (i + 1))));
                    bookRels.Add(new XElement(pr + "Relationship", new XAttribute("Id", "rId" + (i + 1)), new XAttribute("Type", DocRel + "worksheet"), new XAttribute("Target", part)));
                    if (SpreadsheetXml.TitleRows(sheet) is int[] t)
                        definedNames.Add(new XElement(m + "definedName", new XAttribute("name", "_xlnm.Print_Titles"), new XAttribute("localSheetId", i), string.Format("'{0}'!${1}:${2}", sheet.Name, t[0], t[1])));
                    Save(zip, "xl/" + part, SheetXml(book, sheet, fills));
                }
                var fillXml = new XElement(m + "fills", new XElement(m + "fill", new XElement(m + "patternFill", new XAttribute("patternType", "none"))),
                    new XElement(m + "fill", new XElement(m + "patternFill", new XAttribute("patternType", "gray125"))));
                var xfs = new XElement(m + "cellXfs", new XElement(m + "xf", new XAttribute("numFmtId", 0)), new XElement(m + "xf", new XAttribute("numFmtId", 22), new XAttribute("applyNumberFormat", 1)));
                foreach (var f in fills.Skip(1))
                {
                    fillXml.Add(new XElement(m + "fill", new XElement(m + "patternFill", new XAttribute("patternType", "solid"), new XElement(m + "fgColor", new XAttribute("rgb", "FF" + SpreadsheetXml.Rgb(f).Substring(1))))));
                    xfs.Add(new XElement(m + "xf", new XAttribute("numFmtId", 0), new XAttribute("fillId", fillXml.Elements().Count() - 1), new XAttribute("applyFill", 1)));
                }
                Save(zip, "xl/styles.xml", new XElement(m + "styleSheet", new XElement(m + "fonts", new XElement(m + "font", new XElement(m + "sz", new XAttribute("val", 11)), new XElement(m + "name", new XAttribute("val", "Calibri")))),
                    fillXml, new XElement(m + "borders", new XElement(m + "border")), xfs));
                Save(zip, "xl/workbook.xml", new XElement(m + "workbook", new XAttribute(XNamespace.Xmlns + "r", rel.NamespaceName), sheets, definedNames.HasElements ? definedNames : null));
                Save(zip, "xl/_rels/workbook.xml.rels", bookRels);
                Save(zip, "_rels/.rels", new XElement(pr + "Relationships", new XElement(pr + "Relationship", new XAttribute("Id", "rId1"), new XAttribute("Type", DocRel + "officeDocument"), new XAttribute("Target", "xl/workbook.xml"))));
                Save(zip, "[Content_Types].xml", types);
            }
        }

        private static XElement SheetXml(Workbook book, Worksheet sheet, List<ExcelKnownColors> fills)
        {
            var view = new XElement(m + "sheetView", new XAttribute("workbookViewId", 0));
            if (!sheet.IsGridLinesVisible) view.Add(new XAttribute("showGridLines", 0));
            if (!sheet.IsRowColumnHeadersVisible) view.Add(new XAttribute("showRowColHeaders", 0));
            if (sheet.FrozenRows > 0 || sheet.FrozenColumns > 0)
                view.Add(new XElement(m + "pane", sheet.FrozenColumns > 0 ? new XAttribute("xSplit", sheet.FrozenColumns) : null, sheet.FrozenRows > 0 ? new XAttribute("ySplit", sheet.FrozenRows) : null,
                    new XAttribute("topLeftCell", Col(sheet.FrozenColumns + 1) + (sheet.FrozenRows + 1)), new XAttribute("state", "frozen")));
            var cols = sheet.ColumnWidths.Count == 0 ? null : new XElement(m + "cols", sheet.ColumnWidths.OrderBy(k => k.Key).Select(w =>
                new XElement(m + "col", new XAttribute("min", w.Key), new XAttribute("max", w.Key), new XAttribute("width", w.Value.ToString(CultureInfo.InvariantCulture)), new XAttribute("customWidth", 1))));
            var data = new XElement(m + "sheetData");
            foreach (var row in sheet.Cells.GroupBy(kv => (int)(kv.Key >> 16)))
            {
                var xr = new XElement(m + "row", new XAttribute("r", row.Key));
                foreach (var kv in row)
                {
                    var c = kv.Value;
                    var xc = new XElement(m + "c", new XAttribute("r", Col((int)(kv.Key & 0xFFFF)) + row.Key));
                    var color = SpreadsheetXml.Look(book, c).Key;
                    if (SpreadsheetXml.Rgb(color) != null)
                    {
                        if (!fills.Contains(color)) fills.Add(color);
                        xc.Add(new XAttribute("s", 1 + fills.IndexOf(color)));
                    }
                    else if (c.Value is DateTime) xc.Add(new XAttribute("s", 1));
                    if (c.Value is string) xc.Add(new XAttribute("t", "inlineStr"), new XElement(m + "is", new XElement(m + "t", c.Value)));
                    else if (c.Value is bool) xc.Add(new XAttribute("t", "b"), new XElement(m + "v", (bool)c.Value ? 1 : 0));
                    else if (c.Value is DateTime) xc.Add(new XElement(m + "v", ((DateTime)c.Value).ToOADate().ToString(CultureInfo.InvariantCulture)));
                    else if (c.Value != null) xc.Add(new XElement(m + "v", Convert.ToString(c.Value, CultureInfo.InvariantCulture)));
                    xr.Add(xc);
                }
                data.Add(xr);
            }
            var p = sheet.PageSetup;
            return new XElement(m + "worksheet", new XAttribute(XNamespace.Xmlns + "r", rel.NamespaceName),
                p.IsFitToPage ? new XElement(m + "sheetPr", new XElement(m + "pageSetUpPr", new XAttribute("fitToPage", 1))) : null,
                new XElement(m + "sheetViews", view), cols, data,
                sheet.Merges.Count == 0 ? null : new XElement(m + "mergeCells", sheet.Merges.Select(g => new XElement(m + "mergeCell", new XAttribute("ref", Col(g.Column) + g.Row + ":" + Col(g.LastColumn) + g.LastRow)))),
                new XElement(m + "pageMargins", new XAttribute("left", p.LeftMargin), new XAttribute("right", p.RightMargin), new XAttribute("top", p.TopMargin),
                    new XAttribute("bottom", p.BottomMargin), new XAttribute("header", p.HeaderMargin), new XAttribute("footer", p.FooterMargin)),
                new XElement(m + "pageSetup", new XAttribute("orientation", p.Orientation.ToString().ToLowerInvariant()), new XAttribute("fitToWidth", p.FitToPagesWide), new XAttribute("fitToHeight", p.FitToPagesTall)),
                p.CenterFooter.Length == 0 ? null : new XElement(m + "headerFooter", new XElement(m + "oddFooter", "&C" + p.CenterFooter)));
        }

        private static void Save(ZipArchive zip, string name, XElement xml)
        {
            using (var w = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                w.Write(new XDeclaration("1.0", "UTF-8", "yes") + xml.ToString(SaveOptions.DisableFormatting));
        }
    }
}
