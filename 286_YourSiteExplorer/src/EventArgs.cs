/*
 * Defines three event-argument types. The first carries an action, an optional selection and a
 * data source type taken from a container or from the selection. The second carries the current
 * and new containers when a data page swaps entities. The third carries the id of a clicked
 * breadcrumb button. Constructors or property setters fill the fields, and no value is checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Types;


namespace YourSiteExplorer
{
    /// <summary>
    /// Constructors fill DataSourceType from the container's GetDataSourceType or from the runtime
    /// type of the first selected entity; otherwise it stays null.
    /// </summary>
    public class ContextSensitiveInfoEventArgs : EventArgs
    {
        private Actions m_actions;

        /// <summary>
        /// Public field set only by the selection constructor; every other constructor leaves it
        /// null.
        /// </summary>
        public IEnumerable<IEntity> Selection;

        private Type mDataSourceType = null;

        public Type DataSourceType
        {
            get { return this.mDataSourceType; }
            set { this.mDataSourceType = value; }
        }
       
        public Actions Actions
        {
            get { return m_actions; }
            set { m_actions = value; }
        }
        
        /// <summary>
        /// Chains with a null container, so the result has Actions.Reset and a null DataSourceType.
        /// </summary>
        public ContextSensitiveInfoEventArgs()
            : this(null as IBusinessObjectContainer)
        {

        }
        /// <summary>
        /// Sets only the action; DataSourceType and Selection stay null.
        /// </summary>
        public ContextSensitiveInfoEventArgs(Actions actions)
        {
            m_actions = actions;
        }

        public ContextSensitiveInfoEventArgs(IBusinessObjectContainer aContainer)
            : this(aContainer, Actions.Reset)
        {
        }

        /// <summary>
        /// A null container is accepted and leaves DataSourceType null.
        /// </summary>
        public ContextSensitiveInfoEventArgs(IBusinessObjectContainer aContainer, Actions actions)
        {
            if (aContainer != null)
            {
                mDataSourceType = aContainer.GetDataSourceType();
            }
            m_actions = actions;
        }

        /// <summary>
        /// Selection must not be null, since Any() is called on it. If the first item is of type X,
        /// DataSourceType becomes X even when later items differ; an empty selection keeps it null.
        /// </summary>
        public ContextSensitiveInfoEventArgs(IEnumerable<IEntity> selection, Actions actions)
        {
            Selection = selection;
            m_actions = actions;
            if (selection.Any())
            {
                mDataSourceType = selection.First().GetType();
            }
        }
    }

    /// <summary>
    /// Both containers default to null and can be given through the constructor or later through
    /// the setters.
    /// </summary>
    public class DataPageEntitySwappingEventArgs : EventArgs
    {

        public BusinessObjectContainer NewEntityContainer
        {
            get { return m_newEntityContainer; }
            set { m_newEntityContainer = value; }
        }

        public BusinessObjectContainer CurrentEntityContainer
        {
            get { return m_currentEntityContainer; }
            set { m_currentEntityContainer = value; }
        }

        public DataPageEntitySwappingEventArgs()
        {
        }

        public DataPageEntitySwappingEventArgs(BusinessObjectContainer currentEntity, BusinessObjectContainer newEntity)
        {
            m_currentEntityContainer = currentEntity;
            m_newEntityContainer = newEntity;
        }

        private BusinessObjectContainer m_currentEntityContainer = null;
        private BusinessObjectContainer m_newEntityContainer = null;
    }

    /// <summary>
    /// Holds only the id passed to the constructor; the setter can replace it afterwards.
    /// </summary>
    public class DigitPatternBreadCrumbButtonClickEventArgs : EventArgs
    {
        public Guid DigitPatternId
        {
            get { return m_digitPatternId; }
            set { m_digitPatternId = value; }
        }

        public DigitPatternBreadCrumbButtonClickEventArgs(Guid id)
        {
            m_digitPatternId = id;
        }

        private Guid m_digitPatternId;
    }
}
