using System;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// fire this event after user've click dialog OK button and before DualLookupBrowseButtonCellModel set it's 
    /// selected value
    /// </summary>
    public class DualLookupBrowseButtonCellSelectedValueChangedArgs : EventArgs
    {
        /// <summary>
        /// When set by a handler, the model leaves the bound property unchanged but still ends the
        /// record edit.
        /// </summary>
        private bool m_handled;

        /// <summary>
        /// If Handled is true, then DualLookupBrowseButtonCellModel will donesn't modify this cell's value
        /// It indicate that client want to modify this cell value by them owner
        /// </summary>
        public bool Handled
        {
            get
            {
                return m_handled;
            }
            set
            {
                m_handled = value;
            }
        }

        /// <summary>
        /// Grid row of the cell whose value is being changed.
        /// </summary>
        public int RowIndex { get; set; }
    }
}
