/*
 * Holds one line of text with its measured size and the x and y position where it is drawn.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IXVIRA.Instruments.Common {
    internal class LineItem {
        public string   text;
        public SizeF    size;
        public float    xPos;
        public float    yPos;

        public LineItem(string text) {
            this.text = text;
        }
    }
}
