/*
 * Cancelable arguments that hold the BusinessObjectContainer about to open in a new window in
 * Entity. Cancel, inherited from CancelEventArgs, starts false and can be set by handlers.
 */
using System.ComponentModel;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.ObjectModel.Types
{
    public class OpeningEntityInNewWindowEventArgs : CancelEventArgs
    {
        #region Private Members
        private BusinessObjectContainer m_entityContainer;
        #endregion

        #region Properties

        public BusinessObjectContainer Entity
        {
            get { return m_entityContainer; }
            set { m_entityContainer = value; }
        }
        #endregion
        #region Constructors
        public OpeningEntityInNewWindowEventArgs(BusinessObjectContainer container)
        {
            m_entityContainer = container;
        }
        #endregion
    }
}
