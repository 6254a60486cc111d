/*
 * Describes a cancellable refresh request: the refresh type, the ID of the refreshed item, and the
 * entity before and after the refresh. It also has slots for the save results and dialog result of
 * a save-before-refresh query. Constructors set only the type, the ID and the entities; the other
 * properties are left for handlers to fill.
 */
using System;
using System.ComponentModel;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Messages;

namespace YourSiteExplorer.ObjectModel.Types
{
    public class RefreshEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Guid.Empty marks that no specific item was given; the one-argument constructor keeps
        /// this value.
        /// </summary>
        private Guid m_refreshedItemID = Guid.Empty;

        private RefreshType m_refreshType;
        public Guid RefreshedItemID
        {
            get { return m_refreshedItemID; }
            set { m_refreshedItemID = value; }
        }

        public RefreshType RefreshType
        {
            get { return m_refreshType; }
            set { m_refreshType = value; }
        }

        public IEntity OldEntity
        {
            get;
            set;
        }

        public IEntity RefreshEntity
        {
            get;
            set;
        }

        public SaveResponse QuerySaveBeforeRefreshSaveResponse
        {
            get;
            set;
        }

        public BeforeSaveResponse QuerySaveBeforeRefreshBeforeSaveResponse
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to DialogResult.None until it is assigned.
        /// </summary>
        public System.Windows.Forms.DialogResult DialogResult
        {
            get;
            set;
        }

        public RefreshEventArgs(RefreshType refreshType)
        {
            m_refreshType = refreshType;
        }

        public RefreshEventArgs(RefreshType refreshType, Guid refreshedItemID)
        {
            m_refreshType = refreshType;
            m_refreshedItemID = refreshedItemID;
        }

        /// <summary>
        /// Both entities are stored as given, and null is accepted for either.
        /// </summary>
        public RefreshEventArgs(RefreshType refreshType, Guid refreshedItemID, IEntity oldEntity, IEntity refreshEntity)
        {
            m_refreshType = refreshType;
            m_refreshedItemID = refreshedItemID;
            OldEntity = oldEntity;
            RefreshEntity = refreshEntity;
        }

    }
}
