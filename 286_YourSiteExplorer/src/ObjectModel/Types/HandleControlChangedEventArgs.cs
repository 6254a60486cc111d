/*
 * Carries the BindingInfo for a control binding that changed.
 */
using System;
using System.Windows.Forms;

namespace YourSiteExplorer.ObjectModel.Types
{
    public class HandleControlChangedEventArgs : EventArgs
    {
        #region Private Members
        private BindingInfo m_binding;
        #endregion

        #region Properties

        public BindingInfo Binding
        {
            get { return m_binding; }
            set { m_binding = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves Binding null until a handler or caller sets it.
        /// </summary>
        public HandleControlChangedEventArgs()
        {
        }

        public HandleControlChangedEventArgs(BindingInfo binding)        
        {
            m_binding = binding;
        }
        #endregion
    }
}
