using System.Drawing;
using System.Windows.Forms;

namespace Mi.GridComponent
{
    /// <summary>
    /// The owner of this ToolStripItem must be a ToolStrip where Orientation = Horizontal
    /// <para>If the owner ToolStrip contains only one of these ToolStrip then it will
    /// take all remaining width. If the owner contains more that one, then it will share
    /// the remaining width.</para>
    /// <para>When on the overflow menu or when the owner ToolStrip is 
    /// Vertical, this ToolStripItem will collapse to its minimum size</para>
    /// </summary>
    public class ToolStripSpringTextBox : ToolStripTextBox
    {
        public override Size GetPreferredSize(Size constrainingSize)
        {
            // Owner is read without a null check, so the item must already belong to a ToolStrip.
            if (IsOnOverflow || Owner.Orientation == Orientation.Vertical)
                return DefaultSize;

            var width = Owner.DisplayRectangle.Width;

            if (Owner.OverflowButton.Visible)
                width = width - Owner.OverflowButton.Width - Owner.OverflowButton.Margin.Horizontal;

            var springBoxes = 0;
            foreach (ToolStripItem item in Owner.Items)
            {
                if (item.IsOnOverflow) continue;

                // Spring boxes subtract only their margins, so what remains is the free width they
                // share.
                if (item is ToolStripSpringTextBox)
                {
                    springBoxes++;
                    width -= item.Margin.Horizontal;
                }
                else
                {
                    width = width - item.Width - item.Margin.Horizontal;
                }
            }

            // For example, 300 pixels left over with two spring boxes gives each 150.
            if (springBoxes > 1)
                width /= springBoxes;

            // Never shrink below the default width, even when the toolbar is full.
            if (width < DefaultSize.Width)
                width = DefaultSize.Width;

            // Height comes from the base calculation; only the width is replaced.
            var preferredSize = base.GetPreferredSize(constrainingSize);
            preferredSize.Width = width;

            return preferredSize;
        }
    }
}
