using System;
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
    /// <summary>
    /// The renderer raises this before swapping the Guid for a name. Setting Handled skips that
    /// swap and the tip text, so a handler that sets it must fill the cell value itself.
    /// </summary>
    public class LookupCellRendererPrepareViewStyleInfoEventArgs : EventArgs
    {
        private GridPrepareViewStyleInfoEventArgs m_gridPrepareViewStyleInfoEventArgs;
        private bool m_handled;

        /// <summary>
        /// Gets or sets whether the event has been handled and no further processing is required
        /// </summary>
        public bool Handled
        {
            get { return m_handled; }
            set { m_handled = value; }
        }

        /// <summary>
        /// Gets or sets a reference to the <see cref="Syncfusion.Windows.Forms.Grid.GridPrepareViewStyleInfoEventArgs"/> object.
        /// </summary>
        public GridPrepareViewStyleInfoEventArgs GridPrepareViewStyleInfoEventArgs
        {
            // These are the grid's own arguments, so editing their Style changes what the grid
            // draws for this cell.
            get { return m_gridPrepareViewStyleInfoEventArgs; }
            set { m_gridPrepareViewStyleInfoEventArgs = value; }
        }

        /// <summary>
        /// <see cref="LookupCellRendererPrepareViewStyleInfoEventArgs"/> constructor.
        /// </summary>
        /// <param name="args"></param>
        public LookupCellRendererPrepareViewStyleInfoEventArgs(GridPrepareViewStyleInfoEventArgs args)
        {
            m_gridPrepareViewStyleInfoEventArgs = args;
        }
    }

    /// <summary>
    /// Inherits Cancel from CancelEventArgs and adds its own Handled flag. The two flags are
    /// separate and both start false.
    /// </summary>
    public class LookupCellRendererBeforeDrawEventArgs : System.ComponentModel.CancelEventArgs
    {
        private System.Drawing.Graphics m_graphics;
        private System.Drawing.Rectangle m_rectangle;
        private int m_rowIndex;
        private int m_colIndex;
        private GridStyleInfo m_gridStyleInfo;
        private bool m_handled;

        /// <summary>
        /// Gets or sets whether the event has been handled and no further processing is required
        /// </summary>
        public bool Handled
        {
            get { return m_handled; }
            set { m_handled = value; }
        }

        /// <summary>
        /// GridStyleInfo object associted with this cell.
        /// </summary>
        public GridStyleInfo GridStyleInfo
        {
            get { return m_gridStyleInfo; }
            set { m_gridStyleInfo = value; }
        }

        /// <summary>
        /// Column index which needs to be refreshed.
        /// </summary>
        public int ColIndex
        {
            get { return m_colIndex; }
            set { m_colIndex = value; }
        }

        /// <summary>
        /// Row index which needs to be refreshed.
        /// </summary>
        public int RowIndex
        {
            get { return m_rowIndex; }
            set { m_rowIndex = value; }
        }

        /// <summary>
        /// Rectangle of the cell which needs to be refreshed.
        /// </summary>
        public System.Drawing.Rectangle Rectangle
        {
            get { return m_rectangle; }
            set { m_rectangle = value; }
        }

        /// <summary>
        /// Graphics used to paint the client area of the grid.
        /// </summary>
        public System.Drawing.Graphics Graphics
        {
            get { return m_graphics; }
            set { m_graphics = value; }
        }

        /// <summary>
        /// Stores the references as given without null checks. Graphics and Rectangle describe the
        /// cell being painted.
        /// </summary>
        public LookupCellRendererBeforeDrawEventArgs(System.Drawing.Graphics g, System.Drawing.Rectangle aRectangle, int aRow, int aColumn, GridStyleInfo aStyle)
        {
            m_graphics = g;
            m_rectangle = aRectangle;
            m_rowIndex = aRow;
            m_colIndex = aColumn;
            m_gridStyleInfo = aStyle;
        }
    }
}
