/*
 * Arguments for a change to a lookup cell's selected value, with a settable Handled flag that is
 * false until a handler sets it.
 */
using System;

namespace YourSiteExplorer.ObjectModel.Types
{
    public class LookupCellSelectedValueChangedArgs : EventArgs
    {
        
        #region Private Members
        private bool m_handled;
        #endregion
        #region Properties

        public bool Handled
        {
            get { return m_handled; }
            set { m_handled = value; }
        }
        #endregion
        #region Constructors
        public LookupCellSelectedValueChangedArgs()
        {
        }
        #endregion
    }
}
