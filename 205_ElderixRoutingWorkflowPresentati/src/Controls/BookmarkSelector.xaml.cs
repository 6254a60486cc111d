/*
 * A drop-down picker for choosing a bookmark from the workflow currently open in the designer.
 * When Context is set, the control reads the single canvas model item and builds the tree's root
 * wrappers from it. If the workflow's data source is a Subroutine, a parent-workflow root is added
 * as well. Choosing a node in the tree writes its DataSourceBookmark to SelectedValue. Each change
 * to SelectedValue looks the value up in the roots and shows the first match in SelectionDisplay.
 * IsBinding is shared by these paths so that selection changes made while the tree is being
 * rebuilt are not written back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities.Presentation;

namespace Elderix.Routing.Workflow.Presentation.Controls
{
    public partial class BookmarkSelector : UserControl
    {
        #region Fields

        /// <summary>
        /// Changing Context throws away the current roots and rebuilds them from that context's
        /// model, so the tree always reflects the most recently assigned EditingContext.
        /// </summary>
        public static DependencyProperty ContextProperty =
            DependencyProperty.Register(
                "Context",
                typeof(EditingContext),
                typeof(BookmarkSelector),
                new PropertyMetadata(OnContextPropertyChanged));

        /// <summary>
        /// Replacing the collection reattaches it as the tree's ItemsSource in the change callback.
        /// </summary>
        public static DependencyProperty RootViewItemsProperty =
            DependencyProperty.Register(
                "RootViewItems",
                typeof(ObservableCollection<BookmarkableWrapper>),
                typeof(BookmarkSelector),
                new PropertyMetadata(OnRootViewItemsPropertyChanged));

        /// <summary>
        /// Holds the chosen bookmark; null means nothing is chosen, and the change callback
        /// refreshes the text shown in the closed picker.
        /// </summary>
        public static DependencyProperty SelectedValueProperty =
            DependencyProperty.Register(
                "SelectedValue",
                typeof(IBookmarkExtension),
                typeof(BookmarkSelector),
                new PropertyMetadata(OnSelectedValueChanged));

        /// <summary>
        /// True only while the roots or ItemsSource are being rebuilt; during that window
        /// ActivityTree_SelectedItemChanged ignores tree selection changes, so clearing or
        /// refilling the tree cannot overwrite SelectedValue.
        /// </summary>
        public bool IsBinding
        {
            get;
            private set;
        }

        #endregion

        #region Properties

        public EditingContext Context
        {
            get { return GetValue(ContextProperty) as EditingContext; }
            set { this.SetValue(ContextProperty, value); }
        }

        public ObservableCollection<BookmarkableWrapper> RootViewItems
        {
            get { return GetValue(RootViewItemsProperty) as ObservableCollection<BookmarkableWrapper>; }
            set { this.SetValue(RootViewItemsProperty, value); }
        }

        public IBookmarkExtension SelectedValue
        {
            get { return GetValue(SelectedValueProperty) as IBookmarkExtension; }
            set { this.SetValue(SelectedValueProperty, value); }
        }        

        #endregion

        #region Constructors

        public BookmarkSelector()
        {
            InitializeComponent();

            IsBinding = false;
            // InitializeComponent must run first, because assigning RootViewItems fires
            // OnRootViewItemsPropertyChanged, which touches BookmarkTree.
            RootViewItems = new ObservableCollection<BookmarkableWrapper>();

            this.BookmarkTree.Tag = this;
            this.BookmarkTree.ItemsSource = RootViewItems;
            this.BookmarkTree.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(ActivityTree_SelectedItemChanged);

            this.Popup.Opened += new EventHandler(Popup_Opened);
            this.Popup.Closed += new EventHandler(Popup_Closed);

            // Expanded and Collapsed are marked handled here so they do not bubble past this
            // control to enclosing designer elements.
            this.AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(OnTreeViewItemExpanded));
            this.AddHandler(TreeViewItem.CollapsedEvent, new RoutedEventHandler(OnTreeViewItemCollapsed));
        }

        #endregion

        #region Methods

        private void Popup_Opened(object sender, EventArgs e)
        {
            // Only the matched node's direct parent is expanded; a match deeper than one level
            // below a root is selected without opening the ancestors above that parent.
            foreach (var rootItem in RootViewItems)
            {
                BookmarkableWrapper selectedItem = rootItem.Find(SelectedValue);
                if (selectedItem != null && selectedItem.IsRoot == false)
                {
                    selectedItem.Parent.IsExpanded = true;
                    selectedItem.IsSelected = true;
                }
            }
        }
        
        private void Popup_Closed(object sender, EventArgs e)
        {
            // IsChecked != false covers both true and the indeterminate null, so the toggle always
            // ends unchecked once the popup closes.
            if (this.Root.IsChecked != false)
            {
                this.Root.IsChecked = false;
            }
        }

        private void OnTreeViewItemCollapsed(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        private void OnTreeViewItemExpanded(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        private void ActivityTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The value is written only when it differs from the current one, which avoids a
            // redundant SelectedValue change and the display refresh it triggers; any non-wrapper
            // selection, including none, clears the value.
            if (!IsBinding)
            {
                if (this.BookmarkTree.SelectedItem is BookmarkableWrapper)
                {
                    if (SelectedValue != null)
                    {
                        if (!SelectedValue.Equals((this.BookmarkTree.SelectedItem as BookmarkableWrapper).DataSourceBookmark))
                        {
                            SelectedValue = (this.BookmarkTree.SelectedItem as BookmarkableWrapper).DataSourceBookmark;
                        }
                    }
                    else
                    {
                        SelectedValue = (this.BookmarkTree.SelectedItem as BookmarkableWrapper).DataSourceBookmark;
                    }
                }
                else
                {
                    SelectedValue = null;
                }
            }
        }

        private static void OnContextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var bm = sender as BookmarkSelector;
            // IsBinding is raised before Clear because removing the items can raise
            // SelectedItemChanged, which would otherwise set SelectedValue to null.
            bm.IsBinding = true;
            bm.RootViewItems.Clear();

            if (args.NewValue is EditingContext)
            {
                EditingContext context = args.NewValue as EditingContext;
                ModelService modelService = context.Services.GetService<ModelService>();

                if (modelService != null)
                {
                    // Single() requires exactly one ICanvas item in the model; zero or several
                    // throw here.
                    var canvasItems = modelService.Find(modelService.Root, typeof(Activities.Interfaces.ICanvas));
                    var template = canvasItems.Single().GetCurrentValue() as IBookmarkIndex;

                    BookmarkableWrapper wrapper = new BookmarkableWrapper(context) { DataSource = template };
                    wrapper.Select(bm.SelectedValue);

                    var ds = context.Items.GetValue<WorkflowDataSource>();

                    // When the workflow is a Subroutine, the parent-workflow root is added before
                    // the template root, so it is listed first and is searched first by
                    // OnSelectedValueChanged.
                    if (ds != null &&
                        ds is WorkflowEntityDataSource &&
                        (ds as WorkflowEntityDataSource).Source is Subroutine)
                    {
                        BookmarkableWrapper parentWrapper = new BookmarkableWrapper(context) { DataSource = ParentWorkflowBookmark.Instance };
                        parentWrapper.Select(bm.SelectedValue);

                        bm.RootViewItems.Add(parentWrapper);
                    }

                    bm.RootViewItems.Add(wrapper);                  
                }                
            }
 
            bm.IsBinding = false;
        }

        /// <summary>
        /// Only a non-null collection is attached; ItemsSource is read back from the property,
        /// which is the same collection as NewValue.
        /// </summary>
        private static void OnRootViewItemsPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            if (args.NewValue is ObservableCollection<BookmarkableWrapper>)
            {
                (sender as BookmarkSelector).IsBinding = true;
                (sender as BookmarkSelector).BookmarkTree.ItemsSource = (sender as BookmarkSelector).RootViewItems;
                (sender as BookmarkSelector).IsBinding = false;
            }
        }

        private static void OnSelectedValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BookmarkSelector tvSelect = d as BookmarkSelector;           

            // With no roots, or a null or non-bookmark value, the display is emptied. Otherwise
            // every root is searched and the first hit wins: for a subroutine, a match under the
            // parent-workflow root is shown before one under the template root.
            if (e.NewValue is IBookmarkExtension && tvSelect.RootViewItems.Count != 0)
            {
                List<BookmarkableWrapper> foundReferences = new List<BookmarkableWrapper>();               
                foreach (BookmarkableWrapper node in tvSelect.RootViewItems)
                {
                    BookmarkableWrapper result = node.Find(e.NewValue as IBookmarkExtension);

                    if (result != null)
                    {
                        foundReferences.Add(result);
                    }
                }                

                tvSelect.SelectionDisplay.Content = foundReferences.FirstOrDefault();
            }
            else
            {
                tvSelect.SelectionDisplay.Content = null;
            }            
        }

        #endregion

        private void Root_Checked_1(object sender, RoutedEventArgs e)
        {
            // An indeterminate toggle is treated as unchecked, so the popup opens only when
            // IsChecked is exactly true.
            this.Popup.IsOpen = this.Root.IsChecked ?? false;
        }

        private void Popup_Closed_1(object sender, EventArgs e)
        {
            if (this.Root.IsChecked == true)
            {
                this.Root.IsChecked = false;
            }
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            // Deselection is done through the realized TreeViewItem containers. SelectedValue is
            // also set to null directly, so the value is cleared even when no container was
            // selected.
            ClearTreeViewItemsControlSelection(BookmarkTree.Items, BookmarkTree.ItemContainerGenerator);

            SelectedValue = null;
        }

        private static void ClearTreeViewItemsControlSelection(ItemCollection ic, ItemContainerGenerator icg)
        {
            if ((ic != null) && (icg != null))
            {
                for (int i = 0; i < ic.Count; i++)
                {
                    // ContainerFromIndex returns null for items whose containers have not been
                    // generated, for example under a node that was never expanded; those items are
                    // skipped. Children are cleared before their parent.
                    TreeViewItem tvi = icg.ContainerFromIndex(i) as TreeViewItem;
                    if (tvi != null)
                    {
                        ClearTreeViewItemsControlSelection(tvi.Items, tvi.ItemContainerGenerator);
                        tvi.IsSelected = false;
                    }
                }
            }
        }
        /// <summary>
        /// Scrolls the popup so the selected node sits at the top of the visible area, measured
        /// from the top of the ScrollViewer's content.
        /// </summary>
        private void BookmarkTree_Selected(object sender, RoutedEventArgs e)
        {
            var selectedItem = e.OriginalSource as FrameworkElement;

            // p is the node's offset inside the ScrollViewer's visible area; adding the current
            // VerticalOffset turns it into a position within the whole content. For example, an
            // offset of 120 plus p.Y of 40 gives 160.
            var p = selectedItem.TranslatePoint(new Point(0, 0), this.ScrollView);
            var top = this.ScrollView.VerticalOffset + p.Y;
            // The target is computed before BringIntoView, because that call may scroll and change
            // both VerticalOffset and the translated point.
            selectedItem.BringIntoView();
            this.ScrollView.ScrollToVerticalOffset(top);
        }
    }
}
