// Stand-in for Syncfusion's Excel-to-PDF converter (no registry serves it): lays each worksheet's
// used cells out as a text table (column widths, page orientation and margins from the sheet,
// print-title rows repeated, centre footer with &P/&N page numbers) on the pages of a PdfDocument.
// No cell formatting, pictures or charts are drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.Pdf;
using Syncfusion.XlsIO;

namespace Syncfusion.ExcelToPdfConverter
{
    public enum LayoutOptions { Automatic, FitSheetOnOnePage, NoScaling, FitAllRowsOnOnePage, FitAllColumnsOnOnePage }
    public enum GridLinesDisplayStyle { Auto, Invisible, Visible }

    public class ExcelToPdfConverterSettings
    {
        public LayoutOptions LayoutOptions { get; set; }
        public PdfDocument TemplateDocument { get; set; }
        public GridLinesDisplayStyle DisplayGridLines { get; set; }
    }

    public class ExcelToPdfConverter : IDisposable
    {
        private const float FontSize = 8f, CharWidth = 4.6f, A4Short = 595f, A4Long = 842f;
        private readonly Workbook m_book;

        public ExcelToPdfConverter(string fileName) { m_book = (Workbook)new ExcelEngine().Excel.Workbooks.Open(fileName); }
        public ExcelToPdfConverter(IWorkbook workbook) { m_book = (Workbook)workbook; }

        public PdfDocument Convert() { return Convert(new ExcelToPdfConverterSettings()); }

        public PdfDocument Convert(ExcelToPdfConverterSettings settings)
        {
            var doc = settings.TemplateDocument ?? new PdfDocument();
            foreach (var sheet in m_book.Sheets) Draw(sheet, doc, settings);
            return doc;
        }

        private static void Draw(Worksheet sheet, PdfDocument doc, ExcelToPdfConverterSettings settings)
        {
            var used = sheet.UsedRange;
            var p = sheet.PageSetup;
            bool landscape = p.Orientation == ExcelPageOrientation.Landscape;
            float w = landscape ? A4Long : A4Short, h = landscape ? A4Short : A4Long;
            float left = (float)p.LeftMargin * 72, top = (float)p.TopMargin * 72;
            float availW = w - left - (float)p.RightMargin * 72, availH = h - top - (float)p.BottomMargin * 72;

            var widths = new List<float>();
            for (int c = used.Column; c <= used.LastColumn; c++)
            {
                double chars;
                if (!sheet.ColumnWidths.TryGetValue(c, out chars))
                    chars = Enumerable.Range(used.Row, used.LastRow - used.Row + 1).Select(r => sheet.Find(r, c)).Where(x => x != null).Select(x => x.Text.Length + 1).DefaultIfEmpty(8).Max();
                widths.Add((float)chars * CharWidth);
            }
            int rows = used.LastRow - used.Row + 1;
            float totalW = widths.Sum(), lineH = FontSize * 1.3f;
            float scale = 1f;
            if (settings.LayoutOptions == LayoutOptions.FitSheetOnOnePage) scale = Math.Min(1f, Math.Min(availW / totalW, availH / (rows * lineH)));
            else if (settings.LayoutOptions == LayoutOptions.FitAllColumnsOnOnePage || (p.IsFitToPage && p.FitToPagesWide == 1)) scale = Math.Min(1f, availW / totalW);
            int perPage = Math.Max(1, (int)(availH / (lineH * scale)));

            var titles = SpreadsheetTitleRows(sheet, used.Row);
            var pages = new List<List<int>>();
            var body = Enumerable.Range(used.Row, rows).Where(r => !titles.Contains(r)).ToList();
            int bodyPerPage = Math.Max(1, perPage - titles.Count);
            for (int i = 0; i < body.Count || pages.Count == 0; i += bodyPerPage)
                pages.Add(titles.Concat(body.Skip(i).Take(bodyPerPage)).OrderBy(r => r).ToList());

            bool grid = settings.DisplayGridLines == GridLinesDisplayStyle.Visible || (settings.DisplayGridLines == GridLinesDisplayStyle.Auto && sheet.IsGridLinesVisible);
            for (int n = 0; n < pages.Count; n++)
            {
                var page = doc.AddPage(w, h);
                float y = top;
                foreach (int r in pages[n])
                {
                    float x = left;
                    for (int i = 0; i < widths.Count; i++)
                    {
                        var cell = sheet.Find(r, used.Column + i);
                        float cw = widths[i] * scale;
                        if (cell != null && cell.Value != null)
                        {
                            string text = cell.Text;
                            int fit = Math.Max(1, (int)(cw / (CharWidth * scale)));
                            page.Text(x + 1, y + lineH * scale * 0.8f, FontSize * scale, text.Length > fit ? text.Substring(0, fit) : text);
                        }
                        if (grid) page.Line(x, y, x, y + lineH * scale);
                        x += cw;
                    }
                    if (grid) { page.Line(left, y, x, y); page.Line(x, y, x, y + lineH * scale); page.Line(left, y + lineH * scale, x, y + lineH * scale); }
                    y += lineH * scale;
                }
                string footer = Footer(p.CenterFooter, n + 1, pages.Count);
                if (footer.Length > 0) page.Text(w / 2 - footer.Length * CharWidth / 2, h - (float)p.FooterMargin * 72, FontSize, footer);
            }
        }

        private static HashSet<int> SpreadsheetTitleRows(Worksheet sheet, int firstRow)
        {
            var parts = sheet.PageSetup.PrintTitleRows.Replace("$", "").Split(':');
            int a, b;
            var set = new HashSet<int>();
            if (parts.Length == 2 && int.TryParse(parts[0], out a) && int.TryParse(parts[1], out b))
                for (int r = Math.Max(a, firstRow); r <= b; r++) set.Add(r);
            return set;
        }

        /// <summary>A header/footer text: &P the page, &N the page count, &&amp; an ampersand; font codes (&7, &B ...) dropped.</summary>
        private static string Footer(string code, int page, int count)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < code.Length; i++)
            {
                if (code[i] != '&' || i + 1 == code.Length) { sb.Append(code[i]); continue; }
                char k = code[++i];
                if (k == 'P') sb.Append(page);
                else if (k == 'N') sb.Append(count);
                else if (k == '&') sb.Append('&');
                else while (i + 1 < code.Length && char.IsDigit(code[i + 1])) i++;
            }
            return sb.ToString();
        }

        public void Dispose() { }
    }
}
