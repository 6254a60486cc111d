using System;
using System.ComponentModel;

namespace YourSiteExplorer.ObjectModel.Types
{
    /// <summary>
    /// Argument used when data source selection is being changed.
    /// </summary>
    public class DataSourceChangedEventArgs : EventArgs
    {
        private Guid m_dataEntityID;

        public Guid DataEntityID
        {
            get { return m_dataEntityID; }
            set { m_dataEntityID = value; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dataEntityID">ID of data source being selected.</param>
        public DataSourceChangedEventArgs(Guid dataEntityID)
        {
            m_dataEntityID = dataEntityID;
        }
    }

    /// <summary>
    /// Argument used when data source selection is about to change.
    /// </summary>
    public class DataSourceChangingEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Setting Cancel to true stops the data source from changing to DataEntityID.
        /// </summary>
        private Guid m_dataEntityID;

        public Guid DataEntityID
        {
            get { return m_dataEntityID; }
            set { m_dataEntityID= value; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dataEntityID">ID of data source being selected.</param>
        public DataSourceChangingEventArgs(Guid dataEntityID)
        {
            m_dataEntityID = dataEntityID;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dataEntityID">ID of data source being selected.</param>
        /// <param name="cancel">Cancel the data source change.</param>
        public DataSourceChangingEventArgs(Guid dataEntityID, Boolean cancel)
            : base(cancel)
        {
            m_dataEntityID = dataEntityID;
        }
    }
}
