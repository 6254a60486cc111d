// Stand-in for Xceed Grid for .NET (Xceed.Grid.GridPrintDocument, Theme): prints a grid's column
// titles and data rows' text, page after page.
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Xceed.Grid
{
    public class Theme
    {
        public static Theme Default => new Theme();
        public static Theme SystemTheme => new Theme();
    }

    public class GridPrintDocument : PrintDocument
    {
        private readonly GridControl m_grid;
        private int m_next;
        public GridPrintDocument(GridControl grid) { m_grid = grid; }
        public GridControl GridControl => m_grid;
        protected override void OnBeginPrint(PrintEventArgs e) { m_next = 0; base.OnBeginPrint(e); }
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            var cols = m_grid.Columns.Displayed.ToList();
            var font = m_grid.Font;
            int lineHeight = font.Height + 4;
            var bounds = e.MarginBounds;
            int y = bounds.Top;
            int x = bounds.Left;
            if (m_next == 0 && !string.IsNullOrEmpty(m_grid.Title)) { TextRenderer.DrawText(e.Graphics, m_grid.Title, font, new Rectangle(x, y, bounds.Width, lineHeight), Color.Black, TextFormatFlags.EndEllipsis); y += lineHeight; }
            foreach (var c in cols) { TextRenderer.DrawText(e.Graphics, c.Title, font, new Rectangle(x, y, c.Width, lineHeight), Color.Black, TextFormatFlags.EndEllipsis); x += c.Width; }
            y += lineHeight;
            var rows = m_grid.DataRows.Where(r => r.Visible).ToList();
            while (m_next < rows.Count && y + lineHeight <= bounds.Bottom)
            {
                x = bounds.Left;
                foreach (var c in cols)
                {
                    var cell = rows[m_next].Cells[c];
                    TextRenderer.DrawText(e.Graphics, cell?.GetDisplayText() ?? "", font, new Rectangle(x, y, c.Width, lineHeight), Color.Black, TextFormatFlags.EndEllipsis);
                    x += c.Width;
                }
                y += lineHeight; m_next++;
            }
            e.HasMorePages = m_next < rows.Count;
        }
    }
}
