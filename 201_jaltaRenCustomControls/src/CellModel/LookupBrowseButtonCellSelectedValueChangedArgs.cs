using System;

namespace jaltaRen.CustomControls.CellModel
{
    /// <summary>
    /// Handled lets a LookupCellSelectedValueChanged handler mark the change as already dealt with.
    /// </summary>
    public class LookupBrowseButtonCellSelectedValueChangedArgs : EventArgs
    {
        private bool m_handled;

        /// <summary>
        /// Gets or sets whether the event has been handled and no further processing is required
        /// </summary>
        public bool Handled
        {
            get { return m_handled; }
            set { m_handled = value; }
        }

        public LookupBrowseButtonCellSelectedValueChangedArgs()
        {

        }
    }
}
