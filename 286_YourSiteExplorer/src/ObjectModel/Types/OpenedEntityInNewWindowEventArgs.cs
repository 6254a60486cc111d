/*
 * Holds the container opened in a new window; the Entity property holds a BusinessObjectContainer,
 * not an entity, and can be replaced after construction.
 */
using System;

namespace YourSiteExplorer.ObjectModel.Types
{
    public class OpenedEntityInNewWindowEventArgs : EventArgs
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
        public OpenedEntityInNewWindowEventArgs(BusinessObjectContainer container)
        {
            m_entityContainer = container;
        }
        #endregion
    }
}
