/*
 * Pairs a notification and a cancellable pre-notification for refreshing a data entity identified
 * by a Guid. The "-ing" variant inherits Cancel from CancelEventArgs, so a handler can set it to
 * ask that the refresh not go ahead.
 */
using System;

using System.ComponentModel;

namespace YourSiteExplorer.ObjectModel.Types
{
    public class DataEntityRefreshEventArgs : EventArgs
    {
        private Guid m_dataEntityID;

        public Guid DataEntityID
        {
            get { return m_dataEntityID; }
            set { m_dataEntityID = value; }
        }

        public DataEntityRefreshEventArgs(Guid dataEntity)
        {
            m_dataEntityID = dataEntity;
        }
    }

    public class DataEntityRefreshingEventArgs : CancelEventArgs
    {
        private Guid m_dataEntityID;

        public Guid DataEntityID
        {
            get { return m_dataEntityID; }
            set { m_dataEntityID = value; }
        }

        public DataEntityRefreshingEventArgs(Guid dataEntity)
        {
            m_dataEntityID = dataEntity;
        }
    }
}
