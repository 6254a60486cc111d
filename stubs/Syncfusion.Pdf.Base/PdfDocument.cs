// Stand-in for Syncfusion PDF (no registry serves it): a document of pages holding text lines and
// rules in the standard Helvetica font, written as a plain PDF 1.4 file by Save. Only what the
// Excel-to-PDF converter stand-in draws is supported.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

[assembly: InternalsVisibleTo("Syncfusion.ExcelToPDFConverter.Base")]

namespace Syncfusion.Pdf
{
    internal class PdfPageContent
    {
        public float Width, Height;
        public readonly StringBuilder Ops = new StringBuilder();
        private static string F(float v) { return v.ToString("0.##", CultureInfo.InvariantCulture); }

        /// <summary>Text with its baseline at (x, y), y counted from the top of the page.</summary>
        public void Text(float x, float y, float size, string text)
        {
            var esc = new StringBuilder();
            foreach (char c in text) { if (c == '(' || c == ')' || c == '\\') esc.Append('\\'); esc.Append(c < ' ' ? ' ' : c); }
            Ops.AppendFormat("BT /F1 {0} Tf {1} {2} Td ({3}) Tj ET\n", F(size), F(x), F(Height - y), esc);
        }

        public void Line(float x1, float y1, float x2, float y2)
        {
            Ops.AppendFormat("0.5 w {0} {1} m {2} {3} l S\n", F(x1), F(Height - y1), F(x2), F(Height - y2));
        }
    }

    public class PdfDocument
    {
        internal readonly List<PdfPageContent> Content = new List<PdfPageContent>();
        private bool m_closed;

        internal PdfPageContent AddPage(float width, float height)
        {
            var p = new PdfPageContent { Width = width, Height = height };
            Content.Add(p);
            return p;
        }

        public int PageCount { get { return Content.Count; } }

        public void Save(string fileName)
        {
            using (var s = File.Create(fileName)) Save(s);
        }

        /// <summary>Writes catalog, page tree, font and each page with its content stream, then the xref table.</summary>
        public void Save(Stream stream)
        {
            if (m_closed) throw new InvalidOperationException("The document is closed.");
            if (Content.Count == 0) AddPage(595, 842);
            var enc = Encoding.GetEncoding(1252);
            var offsets = new List<long>();
            var buf = new MemoryStream();
            Action<string> put = t => { var b = enc.GetBytes(t); buf.Write(b, 0, b.Length); };
            Action<int, string> obj = (n, body) => { offsets.Add(buf.Position); put(n + " 0 obj\n" + body + "\nendobj\n"); };
            put("%PDF-1.4\n");
            var kids = new StringBuilder();
            for (int i = 0; i < Content.Count; i++) kids.Append(4 + 2 * i).Append(" 0 R ");
            obj(1, "<< /Type /Catalog /Pages 2 0 R >>");
            obj(2, "<< /Type /Pages /Kids [" + kids + "] /Count " + Content.Count + " >>");
            obj(3, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            for (int i = 0; i < Content.Count; i++)
            {
                var p = Content[i];
                obj(4 + 2 * i, string.Format(CultureInfo.InvariantCulture, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /Font << /F1 3 0 R >> >> /Contents {2} 0 R >>",
                    p.Width, p.Height, 5 + 2 * i));
                string ops = p.Ops.ToString();
                obj(5 + 2 * i, "<< /Length " + enc.GetByteCount(ops) + " >>\nstream\n" + ops + "endstream");
            }
            long xref = buf.Position;
            var x = new StringBuilder("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
            foreach (var o in offsets) x.Append(o.ToString("0000000000")).Append(" 00000 n \n");
            x.Append("trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            put(x.ToString());
            buf.WriteTo(stream);
        }

        public void Close(bool completely)
        {
            if (completely) { Content.Clear(); m_closed = true; }
        }

        public void Close() { Close(false); }
    }
}
