/*
 * Cell model for a text box cell with a 20-pixel button bar, drawn by FKCellRendererSelectNew; its
 * preferred size adds 20 pixels of width for that button.
 */
using System;
using Syncfusion.Windows.Forms.Grid;
using System.Drawing;
using System.Runtime.Serialization;

namespace YourSiteExplorer.Controls
{
    [Serializable()]
    public class FKCellModelSelectNew : GridTextBoxCellModel
    {
        #region Ctor -----------------------------------------------------------------------------------
        /// <summary>
        /// The deserialization constructor sets the same button bar size as the normal one, so a
        /// restored model lays out the same way.
        /// </summary>
        protected FKCellModelSelectNew(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.ButtonBarSize = new Size(20, 20);
        }

        public FKCellModelSelectNew(GridModel grid)
            : base(grid)
        {
            this.ButtonBarSize = new Size(20, 20);
        }
        #endregion

        #region CreateRenderer -------------------------------------------------------------------------
        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new FKCellRendererSelectNew(control, this);
        }
        #endregion

        protected override Size OnQueryPrefferedClientSize(Graphics g, int rowIndex, int colIndex, 
            GridStyleInfo style, GridQueryBounds GridQueryBounds)
        {
            Size z = base.OnQueryPrefferedClientSize(g, rowIndex, colIndex, style, GridQueryBounds);
            // For example, a base width of 80 gives 100, which leaves the text its full room.
            return new System.Drawing.Size(z.Width + 20, z.Height);
        }
    }
}
