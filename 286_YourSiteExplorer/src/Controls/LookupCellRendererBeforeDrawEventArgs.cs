/*
 * Cancelable event data for drawing a lookup cell, carrying the graphics surface, rectangle, row,
 * column and style, each settable by handlers. Besides the Cancel flag from CancelEventArgs, it
 * holds its own Handled flag.
 */
using System.Drawing;
using System.ComponentModel;
using Syncfusion.Windows.Forms.Grid;

namespace YourSiteExplorer.Controls
{
    public class LookupCellRendererBeforeDrawEventArgs : System.ComponentModel.CancelEventArgs
    {
        #region Declarations ---------------------------------------------------------------------------
        private Graphics m_graphics;
        private Rectangle m_rectangle;
        private int m_rowIndex;
        private int m_colIndex;
        private GridStyleInfo m_gridStyleInfo;
        /// <summary>
        /// Separate from Cancel; both start false because the constructor sets neither.
        /// </summary>
        private bool m_handled;

        public bool Handled
        {
            get { return m_handled; }
            set { m_handled = value; }
        }

        /// <summary>
        /// Holds the style instance that was passed in, so changes made through it reach that same
        /// object.
        /// </summary>
        public GridStyleInfo GridStyleInfo
        {
            get { return m_gridStyleInfo; }
            set { m_gridStyleInfo = value; }
        }

        public int ColIndex
        {
            get { return m_colIndex; }
            set { m_colIndex = value; }
        }

        public int RowIndex
        {
            get { return m_rowIndex; }
            set { m_rowIndex = value; }
        }

        public Rectangle Rectangle
        {
            get { return m_rectangle; }
            set { m_rectangle = value; }
        }

        public Graphics Graphics
        {
            get { return m_graphics; }
            set { m_graphics = value; }
        }
        #endregion

        #region Ctor -----------------------------------------------------------------------------------
        /// <summary>
        /// Stores the values as given; a null Graphics or style is not checked here.
        /// </summary>
        public LookupCellRendererBeforeDrawEventArgs(Graphics g, Rectangle aRectangle, int aRow, int aColumn, GridStyleInfo aStyle)
        {
            m_graphics = g;
            m_rectangle = aRectangle;
            m_rowIndex = aRow;
            m_colIndex = aColumn;
            m_gridStyleInfo = aStyle;
        }
        #endregion
    }
}
