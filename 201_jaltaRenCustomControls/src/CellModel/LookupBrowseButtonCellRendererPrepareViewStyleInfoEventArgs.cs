using System;
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
    /// <summary>
    /// Carries the grid's prepare-view arguments to handlers. Handled marks that no further
    /// processing is wanted.
    /// </summary>
    public class LookupBrowseButtonCellRendererPrepareViewStyleInfoEventArgs : EventArgs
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
            get { return m_gridPrepareViewStyleInfoEventArgs; }
            set { m_gridPrepareViewStyleInfoEventArgs = value; }
        }

        /// <summary>
        /// <see cref="LookupBrowseButtonCellRendererPrepareViewStyleInfoEventArgs"/> constructor.
        /// </summary>
        /// <param name="args"></param>
        public LookupBrowseButtonCellRendererPrepareViewStyleInfoEventArgs(GridPrepareViewStyleInfoEventArgs args)
        {
            // Keeps the grid's own arguments, so a handler's style changes reach the drawn cell.
            m_gridPrepareViewStyleInfoEventArgs = args;
        }
    }
}
