using Elderix.Routing.Workflow.Activities.Base;
using System;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.View;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Elderix.Routing.Workflow.Presentation.Designer.DocumentOutline
{
    /// <summary>
    /// Interaction logic for WorkflowDocumentOutline.xaml
    /// </summary>
    public partial class WorkflowDocumentOutline : System.Windows.Controls.UserControl, Interfaces.IContextControl, Base.DynamicContextMenu.IDynamicContextMenuSource
    {
        #region PROPERTIES
        /// <summary>
        /// Registered DependencyProperty for the Context, use with data binding
        /// </summary>
        public static DependencyProperty ContextProperty = DependencyProperty.Register(
            "Context",
            typeof(EditingContext),
            typeof(WorkflowDocumentOutline),
            new PropertyMetadata(ContextChanged));
        /// <summary>
        /// Gets or sets the current context to display. Should be bound to the Service Container
        /// </summary>
        public EditingContext Context
        {
            get { return GetValue(ContextProperty) as EditingContext; }
            set { SetValue(ContextProperty, value); }
        }
        /// <summary>
        /// Registered DependencyProperty for RootModelItems
        /// </summary>
        public static DependencyProperty RootModelItemsProperty = DependencyProperty.Register(
            "RootModelItems",
            typeof(ObservableCollection<ModelItem>),
            typeof(WorkflowDocumentOutline));
        /// <summary>
        /// Gets or sets the real model items to display
        /// </summary>
        public ObservableCollection<ModelItem> RootModelItems
        {
            get { return GetValue(RootModelItemsProperty) as ObservableCollection<ModelItem>; }
            private set { SetValue(RootModelItemsProperty, value); }
        }
        /// <summary>
        /// Registered DependencyProperty for RootViewItems
        /// </summary>
        public static DependencyProperty RootViewItemsProperty = DependencyProperty.Register(
            "RootViewItems",
            typeof(ObservableCollection<ModelObjectWrapper>),
            typeof(WorkflowDocumentOutline));
        /// <summary>
        /// Gets or sets the root view items to display, used for binding to items source
        /// </summary>
        public ObservableCollection<ModelObjectWrapper> RootViewItems
        {
            get { return GetValue(RootViewItemsProperty) as ObservableCollection<ModelObjectWrapper>; }
            private set { SetValue(RootViewItemsProperty, value); }
        }
        /// <summary>
        /// Registered DependencyProperty for the filter, use with data binding
        /// </summary>
        public static DependencyProperty FilterProperty = DependencyProperty.Register(
            "Filter",
            typeof(Func<EditingContext, IEnumerable<ModelItem>>),
            typeof(WorkflowDocumentOutline),
            new PropertyMetadata(FilterChanged));
        /// <summary>
        /// Gets or sets the filter currently applied to the outline
        /// </summary>
        public Func<EditingContext, IEnumerable<ModelItem>> Filter
        {
            get { return GetValue(FilterProperty) as Func<EditingContext, IEnumerable<ModelItem>>; }
            set { SetValue(FilterProperty, value); }
        }
        /// <summary>
        /// Registered DependencyProperty for the SearchText, use with data binding
        /// </summary>
        public static DependencyProperty SearchTextProperty = DependencyProperty.Register(
            "SearchText",
            typeof(string),
            typeof(WorkflowDocumentOutline),
            new PropertyMetadata(string.Empty, OnSearchTextChanged));
        /// <summary>
        /// Gets or sets the searchtext in the Search Bar
        /// </summary>
        public string SearchText
        {
            get { return GetValue(SearchTextProperty) as string; }
            set { SetValue(SearchTextProperty, value); }
        }
        /// <summary>
        /// Registered DependencyProperty for the Selection property, use with data binding
        /// </summary>
        public static DependencyProperty SelectionProperty = DependencyProperty.Register(
            "Selection",
            typeof(Selection),
            typeof(WorkflowDocumentOutline),
            new PropertyMetadata(OnSelectionChanged));
        /// <summary>
        /// Gets or sets the selection to highlight. Can be set by either the tree selection or workflow designer
        /// </summary>
        public Selection Selection
        {
            get { return GetValue(SelectionProperty) as Selection; }
            set { SetValue(SelectionProperty, value); }
        }
        /// <summary>
        /// Controls whether the outline will publish it's selection changes to the editing context. Defaults to false
        /// </summary>
        public bool ShouldPublishSelection
        { get; set; }
        /// <summary>
        /// Registered DependencyProperty for the ShowCommand used in the Dynamic Context Menu
        /// </summary>
        public static DependencyProperty ShowCommandProperty = DependencyProperty.Register(
            "ShowCommand",
            typeof(Base.EditingContextCommand),
            typeof(WorkflowDocumentOutline));
        /// <summary>
        /// Gets or sets the command to display the Document Outline in the right click menu
        /// </summary>
        public Base.EditingContextCommand ShowCommand
        {
            get { return GetValue(ShowCommandProperty) as Base.EditingContextCommand; }
            set { SetValue(ShowCommandProperty, value); }
        }
        /// <summary>
        /// Subscriber to interact with WorkflowDataSource
        /// </summary>
        private SubscribeServiceCallback<Base.ContextItems.WorkflowDataSource> sscWorkflowDataSource;
        /// <summary>
        /// Subscriber to interact with ModelService
        /// </summary>
        private SubscribeServiceCallback<ModelService> sscModelService;
        /// <summary>
        /// Subscriber to interact with DynamicContextMenuProvider
        /// </summary>
        private SubscribeServiceCallback<Base.ContextServices.DynamicContextMenuProvider> ssc_ContextMenuService;
        /// <summary>
        /// Subscriber to handle Dispose Event
        /// </summary>
        private SubscribeContextCallback<Base.ContextItems.WorkflowDisposing> sccWorkflowDisposing;
        /// <summary>
        /// Default filter to display all activities in the workflow
        /// </summary>
        static Func<EditingContext, IEnumerable<ModelItem>> fDefaultSearchFilter = (EditingContext context) =>
        {
            List<ModelItem> retval = new List<ModelItem>();
            ModelService ms = context.Services.GetService<ModelService>();
            if (ms != null)
            {
                retval.AddRange(ms.Find(ms.Root, typeof(AsyncNativeActivity)));
            }
            return retval;
        };
        /// <summary>
        /// Filter to display only the root activity
        /// </summary>
        static Func<EditingContext, IEnumerable<ModelItem>> fRootOnlyFilter = (EditingContext context) =>
        {
            List<ModelItem> retval = new List<ModelItem>();
            ModelService ms = context.Services.GetService<ModelService>();
            if (ms != null)
            {
                retval.AddRange(ms.Find(ms.Root, typeof(WorkflowCanvasBase)));
            }
            return retval;
        };
        /// <summary>
        /// Queue for throttling the keystrokes typed into the search bar
        /// </summary>
        private Queue<string> SearchThrottle = new Queue<string>();
        /// <summary>
        /// Timer to track search entry
        /// </summary>
        private Timer SearchTimer = new Timer(300);
        /// <summary>
        /// Delegate used to set the search text on the dispatcher thread
        /// </summary>
        private delegate void SetSearchTextDelegate();
        #endregion
        #region CONSTRUCTORS AND DESTRUCTORS
        /// <summary>
        /// Initializes the new instance of the Workflow Document Outline
        /// </summary>
        public WorkflowDocumentOutline()
        {
            InitializeComponent();
            ShouldPublishSelection = false;
            SearchTimer.Elapsed += SearchTimer_Elapsed;
            this.SetValue(RootModelItemsProperty, new ObservableCollection<ModelItem>());
            this.SetValue(RootViewItemsProperty, new ObservableCollection<ModelObjectWrapper>());
            RootModelItems.CollectionChanged += RootModelItems_CollectionChanged;
            ActivityTree.SetValue(TreeView.ItemsSourceProperty, RootViewItems);
            sscModelService = (ModelService ms) =>
            {
                ms.ModelChanged += ModelChanged;
                ApplyFilter();
            };
            ssc_ContextMenuService = (Base.ContextServices.DynamicContextMenuProvider dcmp) =>
            {
                dcmp.Register(this);
            };
            sccWorkflowDisposing = Subscribe_WorkflowDisposing;
            sscWorkflowDataSource = Subscribe_WorkflowDataSource;
            GhostText.Text = global::Elderix.Routing.Workflow.Presentation.Properties.Resources.WorkflowOutline_GhostTextSearch;
            ActivityTree.Focus();
        }

        /// <summary>
        /// Event callback when the SearchTimer fires it's elapsed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread, so the timer is stopped before the queue is
            // trimmed and the dependency property is set later on the dispatcher.
            SearchTimer.Stop();
            string text;
            lock (SearchThrottle)
            {
                if (SearchThrottle.Count == 0)
                    return;
                /// Removes all but the most recent entry from the throttle queue
                while (SearchThrottle.Count != 1)
                    SearchThrottle.Dequeue();
                text = SearchThrottle.Dequeue();
            }
            // SearchText is a dependency property and has to be set on the UI thread; the lambda
            // uses the single entry taken from the queue above.
            Dispatcher.BeginInvoke(new SetSearchTextDelegate(() =>
            {
                SearchText = text;
            }), DispatcherPriority.Normal);
        }
        /// <summary>
        /// Callback to handle WorkflowDataSource Update
        /// </summary>
        private void Subscribe_WorkflowDataSource(Base.ContextItems.WorkflowDataSource datasource)
        {
            ModelChanged(this, null);
        }
        /// <summary>
        /// Callback to handle Disposing event
        /// </summary>
        private void Subscribe_WorkflowDisposing(Base.ContextItems.WorkflowDisposing disposing)
        {
            Context.Items.Unsubscribe<Base.ContextItems.WorkflowDisposing>(sccWorkflowDisposing);
            Context = null;
            SearchTimer.Stop();
        }

        #endregion
        #region CALLBACKS
        /// <summary>
        /// Callback for when the search bar text changes
        /// </summary>
        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Every keystroke restarts the 300 ms timer, so the search runs only once typing has
            // paused for 300 ms, and only the newest text is used.
            if (!SearchTimer.Enabled)
            {
                lock (SearchThrottle)
                    SearchThrottle.Enqueue(SearchBar.Text);
                SearchTimer.Start();
            }
            else
            {
                SearchTimer.Stop();
                lock (SearchThrottle)
                    SearchThrottle.Enqueue(SearchBar.Text);
                SearchTimer.Start();
            }
        }
        /// <summary>
        /// Callback for when the user selects an item in the tree
        /// </summary>
        private void ActivityTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (e.NewValue is ModelItemWrapper)
            {
                Selection = new Selection((e.NewValue as ModelItemWrapper).DataSource as ModelItem);
            }
        }

        /// <summary>
        /// Callback for when root model items collection changes.
        /// Updates RootViewItems with ModelObjectWrappers.
        /// </summary>
        private void RootModelItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Brings RootViewItems in line with RootModelItems: wrappers whose item is gone are
            // removed and disposed, missing ones are created, then the order is matched.
            RootViewItems.Where(rvi => !RootModelItems.Contains(rvi.DataSource)).ToList().ForEach(rvi =>
            {
                RootViewItems.Remove(rvi);
                rvi.Dispose();
            });
            RootModelItems.Where(rmi => !RootViewItems.Any(rvi => rvi.DataSource == rmi)).ToList().ForEach(rmi =>
            {
                RootViewItems.Add(new ModelItemWrapper(this, rmi));
            });
            // Single throws unless exactly one wrapper shares the item, so RootModelItems must
            // never hold the same ModelItem twice.
            RootModelItems.ToList().ForEach(rmi =>
            {
                ModelObjectWrapper rvi = RootViewItems.Single(o => o.DataSource == rmi);
                // Moving each wrapper to its model index in sequence leaves the view list in the
                // same order as the model list, e.g. a model order [B, A] moves B to index 0 and A
                // to index 1.
                RootViewItems.Move(RootViewItems.IndexOf(rvi), RootModelItems.IndexOf(rmi));
                rvi.RespondModelChanged(null);
            });
        }
        /// <summary>
        /// Helper method to handle ClearButton_Click event.
        /// </summary>
        private void ClearButton_Click(object sender, RoutedEventArgs e)
        {
            SearchBar.Text = string.Empty;
        }

        /// <summary>
        /// Helper method to handle the Visible Changed event of GhostText.
        /// </summary>
        private void GhostText_VisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The ghost text appears only when the box is empty and unfocused, so a leftover clear
            // button at that moment means the search text should be reset.
            if(GhostText.IsVisible && ClearButton.IsVisible)
            {
                ClearButton_Click(null, null);
            }
        }
        /// <summary>
        /// Helper method to filter the root model items based on search text
        /// </summary>
        private static List<ModelItem> FilterByName(WorkflowDocumentOutline outline)
        {
            List<ModelItem> rootModelItems = new List<ModelItem>();
            // Context must be non-null here; ApplyFilter checks this before calling.
            if(outline.Context.Services.GetService<ModelService>() != null)
            {
                if (outline.Filter != null)
                {
                    // Searching matches DisplayName or SystemName as a case-insensitive substring,
                    // e.g. "inc" matches "Incoming Call".
                    if (outline.SearchText != null && outline.SearchText != string.Empty)
                        rootModelItems.AddRange(outline.Filter.Invoke(outline.Context).Where(mi =>
                            (mi.Properties["DisplayName"].ComputedValue.ToString().IndexOf(outline.SearchText, StringComparison.OrdinalIgnoreCase) >= 0
                            || mi.Properties["SystemName"].ComputedValue.ToString().IndexOf(outline.SearchText, StringComparison.OrdinalIgnoreCase) >= 0)
                            ));
                    else
                        rootModelItems.AddRange(outline.Filter.Invoke(outline.Context));
                }
                else if (outline.SearchText != null && outline.SearchText != string.Empty)
                    rootModelItems.AddRange(fDefaultSearchFilter.Invoke(outline.Context).Where(mi =>
                        (mi.Properties["DisplayName"].ComputedValue.ToString().IndexOf(outline.SearchText, StringComparison.OrdinalIgnoreCase) >= 0
                        || mi.Properties["SystemName"].ComputedValue.ToString().IndexOf(outline.SearchText, StringComparison.OrdinalIgnoreCase) >= 0)
                        ));
                else
                    rootModelItems.AddRange(fRootOnlyFilter.Invoke(outline.Context));
            }
            return rootModelItems;
        }
        /// <summary>
        /// Helper method to apply the current filter to the outline
        /// </summary>
        private void ApplyFilter()
        {
            if(Context != null)
            {
                // The list is cleared and rebuilt, so each Add raises CollectionChanged and the
                // view wrappers are resynchronized item by item.
                RootModelItems.Clear();
                foreach (ModelItem mi in FilterByName(this))
                    RootModelItems.Add(mi);
            }
        }
        /// <summary>
        /// Callback when the model of the service changes
        /// </summary>
        private void ModelChanged(object sender, ModelChangedEventArgs e)
        {
            // A null argument only comes from Subscribe_WorkflowDataSource, which forces a
            // refilter without a real model change.
            if (e == null) // sender will be 'this', workaround of sorts
                ApplyFilter();
            else if ((e.ModelChangeInfo.ModelChangeType == ModelChangeType.CollectionItemAdded && typeof(System.Activities.Activity).IsAssignableFrom(e.ModelChangeInfo.Value.ItemType))
                ||  (e.ModelChangeInfo.ModelChangeType == ModelChangeType.CollectionItemRemoved && typeof(System.Activities.Activity).IsAssignableFrom(e.ModelChangeInfo.Value.ItemType))
                || (e.ModelChangeInfo.ModelChangeType == ModelChangeType.PropertyChanged && (e.ModelChangeInfo.PropertyName == "DisplayName" || e.ModelChangeInfo.PropertyName == "SystemName")))
                ApplyFilter();
        }
        /// <summary>
        /// Callback for when the user clicks on a item in the tree at the rowlevel. This function exists to allow select multiple elements in the tree.
        /// </summary>
        private void OnBeforeClick(object sender, MouseButtonEventArgs e)
        {
            Grid g = sender as Grid;
            ModelObjectWrapper mow = g.Tag as ModelObjectWrapper;
            // Without Ctrl the click replaces the selection, so every wrapper at every depth is
            // cleared first; with Ctrl the clicked item's state is toggled.
            if (!Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl))
                foreach (ModelObjectWrapper wrapper in RootViewItems)
                    foreach (ModelObjectWrapper re in wrapper.GetAll())
                        re.IsSelected = false;
            mow.IsSelected = !mow.IsSelected;
            List<ModelObjectWrapper> unsortedselection = new List<ModelObjectWrapper>();
            foreach (ModelObjectWrapper wrapper in RootViewItems)
                unsortedselection.AddRange(wrapper.GetAll());
            // Only wrappers around ModelItems can go into a designer Selection.
            unsortedselection = unsortedselection.Where(w => w.DataSource is ModelItem && w.IsSelected).ToList();
            Selection sel = new Selection();
            foreach (ModelObjectWrapper wrapper in unsortedselection)
            {
                IEnumerable<ModelItem> intermediary = sel.SelectedObjects.Union(new List<ModelItem> { wrapper.DataSource as ModelItem });
                // OrderBy puts false before true, so the clicked item sorts first; Union keeps
                // items unique when a ModelItem appears more than once.
                sel = new Selection(intermediary.OrderBy(mi => mi != mow.DataSource));
            }
            /// Force a User Selection
            Selection = sel;
        }
        /// <summary>
        /// Callback for when the context changes. Resets several things.
        /// </summary>
        private static void ContextChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            WorkflowDocumentOutline wdo = sender as WorkflowDocumentOutline;
            // The handler is detached while both lists are cleared, so the clear does not start a
            // resync against half-reset lists.
            wdo.RootModelItems.CollectionChanged -= wdo.RootModelItems_CollectionChanged;
            wdo.RootModelItems.Clear();
            foreach (ModelObjectWrapper mow in wdo.RootViewItems)
                mow.Dispose();
            wdo.RootViewItems.Clear();
            wdo.RootModelItems.CollectionChanged += wdo.RootModelItems_CollectionChanged;
            // Resetting SearchText runs OnSearchTextChanged, which calls ApplyFilter once the new
            // Context is set.
            wdo.SearchText = string.Empty;
            if (e.OldValue is EditingContext)
            {
                ModelService ms = (e.OldValue as EditingContext).Services.GetService<ModelService>();
                if (ms != null)
                    ms.ModelChanged -= wdo.ModelChanged;
                (e.OldValue as EditingContext).Services.Unsubscribe(wdo.sscModelService);
                (e.OldValue as EditingContext).Services.Unsubscribe(wdo.ssc_ContextMenuService);
                (e.OldValue as EditingContext).Services.Unsubscribe(wdo.sscWorkflowDataSource);
                (e.OldValue as EditingContext).Items.Unsubscribe(wdo.sccWorkflowDisposing);
            }
            if (e.NewValue is EditingContext)
            {
                (e.NewValue as EditingContext).Services.Subscribe(wdo.sscModelService);
                (e.NewValue as EditingContext).Services.Subscribe(wdo.ssc_ContextMenuService);
                (e.NewValue as EditingContext).Services.Subscribe(wdo.sscWorkflowDataSource);
                (e.NewValue as EditingContext).Items.Subscribe(wdo.sccWorkflowDisposing);
                // ApplyFilter is called directly as well, because the ModelService callback runs
                // only once that service is available.
                wdo.ApplyFilter();
            }
        }
        /// <summary>
        /// Callback for when the filter changes
        /// </summary>
        private static void FilterChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as WorkflowDocumentOutline).ApplyFilter();
        }
        /// <summary>
        /// Callback for when the search text changes
        /// </summary>
        private static void OnSearchTextChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            WorkflowDocumentOutline wdo = sender as WorkflowDocumentOutline;
            (sender as WorkflowDocumentOutline).ClearButton.Visibility = (e.NewValue is string && e.NewValue.ToString() != string.Empty) ? Visibility.Visible : Visibility.Hidden;
            wdo.SearchIcon.Visibility = (e.NewValue is string && e.NewValue.ToString() != string.Empty) ? Visibility.Hidden : Visibility.Visible;
            wdo.ApplyFilter();
        }
        /// <summary>
        /// Callback for when the selection changes
        /// </summary>
        private static void OnSelectionChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            WorkflowDocumentOutline wdo = sender as WorkflowDocumentOutline;
            Selection sel = e.NewValue as System.Activities.Presentation.View.Selection;
            // Outline selections reach the designer only when ShouldPublishSelection is true;
            // otherwise Selection is kept locally.
            if (sel != null && wdo.Context != null && wdo.ShouldPublishSelection)
            {
                wdo.Context.Items.SetValue(sel as ContextItem);
                // Only the primary selection is scrolled into view, and only when its view is a
                // FrameworkElement.
                if (sel.PrimarySelection != null && sel.PrimarySelection.View is FrameworkElement)
                    (sel.PrimarySelection.View as FrameworkElement).BringIntoView();
            }
        }
        #endregion
        #region CONTEXT MENU RESPONSES
        public List<Base.DynamicContextMenu.IDynamicObject> GetWorkflowContextMenu(EditingContext context)
        {
            return new List<Base.DynamicContextMenu.IDynamicObject>
            {
                new Base.DynamicContextMenu.DynamicMenuItem()
                {
                    Header = global::Elderix.Routing.Workflow.Presentation.Properties.Resources.RightClickMenu_ShowOutline,
                    Icon = Base.ContextItems.ThemeBitmap.BitmapImage_Outline,
                    Command = ShowCommand
                }
            };
        }

        public List<Base.DynamicContextMenu.IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            throw new NotSupportedException();
        }

        public List<Base.DynamicContextMenu.IDynamicObject> GetPropertyContextMenu(ModelProperty target)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
