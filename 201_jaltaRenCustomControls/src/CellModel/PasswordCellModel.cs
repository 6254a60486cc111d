/*
 * Text-box cell type whose cells display one '●' per character of the cell's formatted or active
 * text instead of the text itself, and show no tip text. Only drawing is replaced; all other
 * behaviour is inherited from GridTextBoxCellRenderer. The masked text is drawn in the style's
 * text colour and font, left-aligned and vertically centred.
 */
using Syncfusion.Windows.Forms.Grid;
using System.Windows.Forms;
using DrawingSize = System.Drawing.Size;
using DrawingColor = System.Drawing.Color;
using DrawingFont = System.Drawing.Font;
using DrawingGraphics = System.Drawing.Graphics;
using DrawingRectangle = System.Drawing.Rectangle;
using DrawingSolidBrush = System.Drawing.SolidBrush;
using DrawingStringAlignment = System.Drawing.StringAlignment;
using DrawingStringFormat = System.Drawing.StringFormat;

namespace jaltaRen.CustomControls.CellModel
{
    public class PasswordCellModel : GridTextBoxCellModel
    {
        public PasswordCellModel(GridModel aGrid)
            : base(aGrid)
        {
        }

        public override GridCellRendererBase CreateRenderer(GridControlBase aGrid)
        {
            return new PasswordCellRender(aGrid, this);
        }

        private class PasswordCellRender : GridTextBoxCellRenderer
        {
            /// <summary>
            /// The mask keeps the text's length, so "abc" is drawn as three of these characters.
            /// </summary>
            private const char cPasswordChar = '●';

            public PasswordCellRender(GridControlBase aGrid, GridCellModelBase aCellModel)
                : base(aGrid, aCellModel)
            {
            }

            protected override void OnDraw(DrawingGraphics aGraphics, DrawingRectangle aClientRectangle, int aRowIndex, int aColIndex, GridStyleInfo aStyle)
            {
                DrawingStringFormat stringFormat = new DrawingStringFormat(DrawingStringFormat.GenericDefault);
                stringFormat.Alignment = DrawingStringAlignment.Near;
                stringFormat.LineAlignment = DrawingStringAlignment.Center;
                using (DrawingSolidBrush textBrush = new DrawingSolidBrush(aStyle.TextColor))
                {
                    aGraphics.DrawString(MaskText(Model.GetFormattedOrActiveTextAt(aRowIndex, aColIndex, aStyle)), aStyle.Font.GdipFont, textBrush, aClientRectangle, stringFormat);
                }
                stringFormat.Dispose();
                // Cleared on every draw, so no tooltip text is shown for the cell.
                aStyle.CellTipText = string.Empty;
            }

            private static string MaskText(string aCellValue)
            {
                // A null value masks to an empty string; any other string becomes as many mask
                // characters as it has characters, so a six-character value draws six bullets.
                int length = (aCellValue != null) ? aCellValue.Length : 0;
                return string.Empty.PadRight(length, cPasswordChar); 
            }
        }
    }
}
