using System;

using System.ComponentModel;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaSync;

namespace YourSiteExplorer.ObjectModel.Types
{
    #region Application events

    /// <summary>
    /// Argument used when closing a tab.
    /// </summary>
    public class ClosingTabEventArgs : EventArgs
    {
        /// <summary>
        /// Container of the tab being closed.
        /// </summary>
        public YourSiteExplorer.ObjectModel.Base.IBusinessObjectContainer Container { get; set; }

        /// <summary>
        /// Container may be null; this type does not check it.
        /// </summary>
        public ClosingTabEventArgs(YourSiteExplorer.ObjectModel.Base.IBusinessObjectContainer container)
        {
            Container = container;
        }
    }

    /// <summary>
    /// Arg used with notifing listeners that a collection has chanaged.
    /// </summary>
    public class DataCollectionChangeEventArgs : EventArgs
    {

        /// <summary>
        /// Indicates if change in collection should result in user notificaiton.
        /// </summary>
        public bool ChangeValue { get; set; }

        public string CaptionText { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// Both strings default to empty rather than null, and ChangeValue still starts as true.
        /// </summary>
        public DataCollectionChangeEventArgs()
            : this(string.Empty, string.Empty)
        {}

        public DataCollectionChangeEventArgs(string text, string captionText)
        {
            Text = text;
            CaptionText = captionText;
            // Notification is on by default, so a handler has to clear this explicitly to make the
            // change silent.
            ChangeValue = true;
        }
    }

    /// <summary>
    /// Both properties start unset: SyncPreview is null and SkipToDeviceSelectionStep is false
    /// until a caller assigns them.
    /// </summary>
    public class PbxSynchronizationEventArgs : CancelEventArgs
    {
        public SyncPreview SyncPreview { get; set; }
        public bool SkipToDeviceSelectionStep { get; set; }

        public PbxSynchronizationEventArgs()
        {}
    }

    public class ResetClientsEventArgs : CancelEventArgs
    {
        public ResetClientsEventArgs()
        { }
    }

    public class ReSyncClientsEventArgs : CancelEventArgs
    {
        public ReSyncClientsEventArgs()
        { }
    }

    /// <summary>
    /// Used when notifing of changes in the active section.
    /// </summary>
    public class ActiveSectionChangedEventArgs : EventArgs
    {

        /// <summary>
        /// Reads App.ActiveSection each time it is accessed instead of capturing it, so a handler
        /// sees the section current at read time, not at raise time.
        /// </summary>
        public Section ActiveSection
        {
            get { return App.ActiveSection; }
        }

        public ActiveSectionChangedEventArgs()
        {}
    }

    public class AddCategoryEventArgs : CancelEventArgs
    {
        /// <summary>
        /// A Position of -1 means no explicit position was requested.
        /// </summary>
        private int mPosition = -1;
        /// <summary>
        /// Guid.Empty means no section override was given.
        /// </summary>
        private Guid mSectionIDOverride = Guid.Empty;
        /// <summary>
        /// New categories are shown in the tree unless a handler turns this off.
        /// </summary>
        private bool mShowInTree = true;

        /// <summary>
        /// Delegates with Guid.Empty, so no section override applies.
        /// </summary>
        public AddCategoryEventArgs(YourSiteExplorer.ObjectModel.Types.Category category)
            : this(category, Guid.Empty)
        {}

        public AddCategoryEventArgs(YourSiteExplorer.ObjectModel.Types.Category category, Guid sectionIDOverride)
        {
            this.Category = category;
            mSectionIDOverride = sectionIDOverride;
        }

        public Guid SectionIDOverride
        {
            get { return mSectionIDOverride; }
            set { mSectionIDOverride = value; }
        }


        public bool ShowInTree
        {
            get { return mShowInTree; }
            set { mShowInTree = value; }
        }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>The category.</value>
        public YourSiteExplorer.ObjectModel.Types.Category Category { get; set; }


        public int Position
        {
            get { return mPosition; }
            set { mPosition = value; }
        }
    }

    #endregion Application events

    public class AddNewEventArgs : EventArgs
    {
        private Category m_category;
        /// <summary>
        /// This field is public, so NewItem can also be changed through it directly.
        /// </summary>
        public object m_newItem;
        private string m_name;

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>The category.</value>
        public Category Category
        {
            get { return m_category; }
            set { m_category = value; }
        }

        /// <summary>
        /// Gets or sets the new item.
        /// </summary>
        /// <value>The new item.</value>
        public object NewItem
        {
            get { return m_newItem; }
            set { m_newItem = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// All fields stay null here, including Name, unlike the other constructors, which default
        /// Name to empty.
        /// </summary>
        public AddNewEventArgs()
        {}

        public AddNewEventArgs(Category category) : this(category, null, string.Empty)
        {}

        public AddNewEventArgs(Category category, object newItem) : this(category, newItem, string.Empty)
        {}

        public AddNewEventArgs(Category category, object newItem, string name)
        {
            m_category = category;
            m_newItem = newItem;
            m_name = name;
        }
    }
}
