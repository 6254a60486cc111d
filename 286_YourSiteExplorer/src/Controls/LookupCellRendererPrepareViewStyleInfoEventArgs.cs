using System;
using Syncfusion.Windows.Forms.Grid;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// used to check whether the PrepareViewStyle event has been handled by the Model
    /// </summary>
    public class LookupCellRendererPrepareViewStyleInfoEventArgs : System.EventArgs
    {
        /// <summary>
        /// Passed to the cell model so it can handle the view style itself and set Handled to stop
        /// the renderer's default lookup text.
        /// </summary>
        private GridPrepareViewStyleInfoEventArgs m_gridPrepareViewStyleInfoEventArgs;
        private bool m_handled;

        public bool Handled
        {
            get { return m_handled; }
            set { m_handled = value; }
        }

        /// <summary>
        /// stores the GridPrepareViewStyleInfoEventArgs
        /// </summary>
        public GridPrepareViewStyleInfoEventArgs GridPrepareViewStyleInfoEventArgs
        {
            get { return m_gridPrepareViewStyleInfoEventArgs; }
            set { m_gridPrepareViewStyleInfoEventArgs = value; }
        }

        public LookupCellRendererPrepareViewStyleInfoEventArgs(GridPrepareViewStyleInfoEventArgs args)
        {
            m_gridPrepareViewStyleInfoEventArgs = args;
        }
    }
}
