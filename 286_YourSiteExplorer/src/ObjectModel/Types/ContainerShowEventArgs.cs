/*
 * Cancelable arguments for showing a container; the container is fixed at construction, and the
 * collections pass the event on only while Cancel is false.
 */
using System.ComponentModel;
using YourSiteExplorer.ObjectModel.Base;

namespace YourSiteExplorer.ObjectModel.Types
{
    public class ContainerShowEventArgs : CancelEventArgs
    {
        #region Private Members
        private readonly IBusinessObjectContainer m_container;
        #endregion

        #region Properties

        public IBusinessObjectContainer Container
        {
            get { return m_container; }
        }

        #endregion

        #region Constructors
        public ContainerShowEventArgs(IBusinessObjectContainer container)
        {
            m_container = container;
        }
        #endregion
    }
}
