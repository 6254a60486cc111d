using Elderix.Routing.Workflow.Presentation.Designer.ShellBar;
using System;
using System.Activities.Presentation;
using System.Activities.Presentation.View;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using Elderix.Routing.Workflow.Presentation.Designer;
namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices
{

    /// <summary>
    /// Exposes the related WorkflowShell (mostly through ShellBarItems collection) of the associated Activity Designer for use by Activity Designer ContextItems or other Activity Designer infrastructure.
    /// </summary>
    public class WorkflowShellProvider : INotifyPropertyChanged, IDisposable
    {
        private SubscribeServiceCallback<DesignerView> ssc_DesignerView;
        private ObservableCollection<IShellBarItem> mShellBarItems;
        private IShellBarItem mActiveItem;
        private EditingContext mContext;

        #region Public Properties

        /// <summary>
        /// Holds all of the shell bar items.
        /// </summary>
        public ObservableCollection<IShellBarItem> ShellBarItems
        {
            get { return mShellBarItems; }
        }

        /// <summary>
        /// Gets or sets the current item selected in the shell bar.
        /// </summary>
        public IShellBarItem ActiveItem
        {
            get { return mActiveItem; }
            set
            {
                // Only members of ShellBarItems or null are accepted; any other value is ignored
                // silently, with no change and no notification.
                if (mShellBarItems.Contains(value) || value == null)
                {
                    mActiveItem = value;

                    NotifyPropertyChanged("ActiveItem");
                    // ActiveItemTemplate is derived from ActiveItem, so bindings to it must be
                    // told to refresh as well.
                    NotifyPropertyChanged("ActiveItemTemplate");
                }
            }
        }

        /// <summary>
        /// Gets the GUI template for the active item.
        /// </summary>
        public DataTemplate ActiveItemTemplate
        {
            get
            {
                if (ActiveItem == null)
                {
                    return null;
                }
                return ActiveItem.PopupTemplate;
            }
        }

        public DesignerView CommandTarget
        {
            // Resolved on each read, so this is null until the context publishes a DesignerView;
            // Subscribe_DesignerView raises the change once it arrives.
            get { return mContext.Services.GetService<DesignerView>(); }
        }

        #endregion

        /// <summary>
        /// Creates a new WorkflowShellProvider using the provided context.
        /// </summary>
        /// <param name="context"></param>
        public WorkflowShellProvider(EditingContext context)
        {
            mShellBarItems = new ObservableCollection<IShellBarItem>();
            mShellBarItems.CollectionChanged += new NotifyCollectionChangedEventHandler(mShellBarItems_CollectionChanged);

            // The callback is kept in a field so Dispose can hand the same instance to
            // Unsubscribe.
            ssc_DesignerView = new SubscribeServiceCallback<DesignerView>(Subscribe_DesignerView);
            mContext = context;
            mContext.Services.Subscribe(ssc_DesignerView);
        }

        /// <summary>
        /// Whenever items are removed, replaced or cleared, the selection is cleared if it no
        /// longer belongs to the collection, so ActiveItem never points at an item outside the bar.
        /// </summary>
        private void mShellBarItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The active item was removed from the shell bar
            if (ActiveItem != null && !mShellBarItems.Contains(ActiveItem))
            {
                ActiveItem = null;
            }
        }

        private void Subscribe_DesignerView(DesignerView service)
        {
            // Hides the designer's built-in shell bar items, since this provider supplies its own
            // ShellBarItems.
            service.WorkflowShellBarItemVisibility = ShellBarItemVisibility.None;

            NotifyPropertyChanged("CommandTarget");
        }

        #region INotifyPropertyChanged

        /// <summary>
        /// Implements INotifyPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        protected void NotifyPropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }

        #endregion

        /// <summary>
        /// Cleans up references.
        /// </summary>
        public void Dispose()
        {
            // The handler is detached before Clear below, so clearing does not run the handler and
            // reset ActiveItem during disposal.
            mShellBarItems.CollectionChanged -= new NotifyCollectionChangedEventHandler(mShellBarItems_CollectionChanged);

            mContext.Services.Unsubscribe(ssc_DesignerView);

            // Any use of CommandTarget after Dispose throws, because mContext is null.
            mContext = null;

            mShellBarItems.Clear();
            mShellBarItems = null;
        }
    }
}
