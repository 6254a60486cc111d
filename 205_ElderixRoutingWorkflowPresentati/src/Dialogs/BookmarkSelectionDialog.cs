/*
 * Shows the workflow's bookmarks in a tree and keeps the SelectedValue dependency property in step
 * with that tree in both directions. Setting Context rebuilds the root items from the single
 * workflow canvas in the model, placing a parent-workflow entry first when the data source is a
 * subroutine entity, and replacing RootViewItems rebinds the tree. Clicking an item writes its
 * bookmark to SelectedValue, while setting SelectedValue from code finds and selects the matching
 * items and shows the first one in SelectionDisplay. The IsBinding flag, shared by the context
 * callback and the tree handler, stops a rebuild from overwriting SelectedValue. Context must be
 * set before SelectedValue, because the lookup needs root items.
 */
namespace Elderix.Routing.Workflow.Presentation.Dialogs
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Activities.Presentation;
	using System.Activities.Presentation.Model;
	using System.Activities.Presentation.Services;
	using System.Windows;

	using System.Windows.Documents;
	using System.Windows.Automation;
	using System.Windows.Controls;

	using jaltaRen.Framework.Common;

	using Activities.Base;
	using Activities.Extensions;
	using Controls;
	using Designer.Base.ContextItems;

	/// <summary>
	///   Interaction logic for BookmarkSelectionDialog.xaml
	/// </summary>
	public partial class BookmarkSelectionDialog : Window
	{
		#region public static dependency properties.

		/// <summary>
		/// Changing Context discards the current tree and rebuilds it through
		/// OnContextPropertyChanged.
		/// </summary>
		public static DependencyProperty ContextProperty = DependencyProperty.Register("Context",
            typeof(EditingContext), typeof(BookmarkSelectionDialog), new PropertyMetadata(new PropertyChangedCallback(OnContextPropertyChanged)));

		public static DependencyProperty RootViewItemsProperty = DependencyProperty.Register("RootViewItems",
            typeof(ObservableCollection<BookmarkableWrapper>), typeof(BookmarkSelectionDialog), new PropertyMetadata(new PropertyChangedCallback(OnRootViewItemsPropertyChanged)));

		/// <summary>
		/// Set either by the tree handler or by callers, and in both cases OnSelectedValueChanged
		/// reflects the value in the tree and in SelectionDisplay.
		/// </summary>
		public static DependencyProperty SelectedValueProperty = DependencyProperty.Register("SelectedValue",
            typeof(IBookmarkExtension), typeof(BookmarkSelectionDialog), new PropertyMetadata(new PropertyChangedCallback(OnSelectedValueChanged)));

		#endregion

		#region public properties

		/// <summary>
		/// True only while OnContextPropertyChanged replaces the tree, and tree selection events
		/// raised in that time are ignored.
		/// </summary>
		public bool IsBinding { get; private set; }

		public EditingContext Context
		{
			get
			{
				return (EditingContext)GetValue(ContextProperty);
			}
			set
			{
				SetValue(ContextProperty, value);
			}
		}

		public ObservableCollection<BookmarkableWrapper> RootViewItems
		{
			get
			{
				return (ObservableCollection<BookmarkableWrapper>)GetValue(RootViewItemsProperty);
			}
			set
			{
				SetValue(RootViewItemsProperty, value);
			}
		}

		public IBookmarkExtension SelectedValue
		{
			get
			{
				return GetValue(SelectedValueProperty) as IBookmarkExtension;
			}
			set
			{
				SetValue(SelectedValueProperty, value);
			}
		}

		#endregion

		#region constructors

		public BookmarkSelectionDialog()
		{
			this.InitializeComponent();

			this.IsBinding = false;
            // Assigning a new collection fires OnRootViewItemsPropertyChanged, which already
            // points the tree at it, and the explicit ItemsSource assignment below repeats that.
            this.RootViewItems = new ObservableCollection<BookmarkableWrapper>();

			BookmarkTree.Tag = this;

			BookmarkTree.ItemsSource = RootViewItems;
			BookmarkTree.SelectedItemChanged += this.ActivityTree_SelectedItemChanged;
		}

		#endregion

        /// <summary>
        ///   Handle if you select an item from the activity tree
        /// </summary>
        /// <param name="sender">
        /// </param>
        /// <param name="e">
        /// </param>
        private void ActivityTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// Ignored during a context rebuild, so the passing selection changes of clearing and
			// refilling the tree do not replace SelectedValue. Any selected item that is not a
			// BookmarkableWrapper sets SelectedValue to null.
			if (IsBinding == false)
			{
				if (BookmarkTree.SelectedItem is BookmarkableWrapper)
				{
					SelectedValue = (BookmarkTree.SelectedItem as BookmarkableWrapper).DataSourceBookmark;
				}
				else
				{
					SelectedValue = null;
				}
			}
		}

        private static void OnContextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
            BookmarkSelectionDialog dialog = sender as BookmarkSelectionDialog;
			// Raised before the items are touched, so the tree handler ignores selection changes
			// caused by clearing and rebuilding.
			dialog.IsBinding = true;

			// Clearing the old collection empties the tree even when the new value is not an
			// EditingContext, in which case the tree stays empty.
			dialog.RootViewItems.Clear();

			if (args.NewValue is EditingContext)
			{
				var rootItems = new ObservableCollection<BookmarkableWrapper>();
				EditingContext context = (args.NewValue as EditingContext);
				ModelService modelService = context.Services.GetService<ModelService>();

				// Single throws unless the model holds exactly one WorkflowCanvasBase.
				WorkflowCanvasBase workflow = modelService.Find(modelService.Root, typeof(WorkflowCanvasBase)).Single().GetCurrentValue() as WorkflowCanvasBase;

				var viewItem = new BookmarkableWrapper(context) {DataSource = (workflow as IBookmarkIndex)};

                WorkflowDataSource dataSource = context.Items.GetValue<WorkflowDataSource>();
                // Only a subroutine backed by an entity data source gets the extra parent-workflow
                // root, and it is added before the workflow so it shows first.
                if (dataSource != null && dataSource is WorkflowEntityDataSource)
                {
                    if ((dataSource as WorkflowEntityDataSource).Source is jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Subroutine)
                    {
                        BookmarkableWrapper bookmarkWrapper = new BookmarkableWrapper(context) { DataSource = ParentWorkflowBookmark.Instance };
                        rootItems.Add(bookmarkWrapper);
                    }
                }
				rootItems.Add(viewItem);

				// Replacing the property instead of filling the old collection fires
				// OnRootViewItemsPropertyChanged, which rebinds the tree.
				dialog.RootViewItems = rootItems;
			}

			dialog.IsBinding = false;
		}

        private static void OnRootViewItemsPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
            // A null replacement is skipped, which leaves the tree bound to the previous
            // collection.
            if (args.NewValue is ObservableCollection<BookmarkableWrapper>)
			{
				(sender as BookmarkSelectionDialog).BookmarkTree.ItemsSource = (sender as BookmarkSelectionDialog).RootViewItems;
			}
		}

        private static void OnSelectedValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dialog = d as BookmarkSelectionDialog;
            // With no root items, as when SelectedValue is set before Context, this branch is
            // skipped and the display is only cleared. A null value also empties SelectionDisplay.
            if (e.NewValue is IBookmarkExtension && dialog.RootViewItems.Count > 0)
            {
                var results = new List<BookmarkableWrapper>();

                // we may have more than one instance of this bookmark, for now we just deal with the first.
                foreach (BookmarkableWrapper viewItem in dialog.RootViewItems)
                {
                    // Every root is searched, so a bookmark found under both the parent-workflow
                    // root and the workflow root is selected in both, but only the first one found
                    // is displayed.
                    BookmarkableWrapper result = viewItem.Find(e.NewValue as IBookmarkExtension);
                    if (result != null)
                    {
                        if (result.IsRoot == false)
                        {
                            // Expanding the immediate parent makes the selected child visible in
                            // the tree.
                            result.Parent.IsExpanded = true;
                        }
                        result.IsSelected = true;
                        results.Add(result);
                    }
                }

                dialog.SelectionDisplay.Content = results.FirstOrDefault();
            }
            else
            {
                dialog.SelectionDisplay.Content = null;
            }
        }

        private void DialogOK_Click_1(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window that was shown with ShowDialog and returns this
            // value to the caller.
            this.DialogResult = true;
        }

        private void DialogCancel_Click_1(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void BookmarkTree_Selected(object sender, RoutedEventArgs e)
        {
            FrameworkElement item = e.OriginalSource as FrameworkElement;

            // The offset is taken before BringIntoView so the scroll targets the item's position
            // within the scrolled content.
            Point wellPosition = item.TranslatePoint(new Point(0, ScrollView.VerticalOffset), ScrollView);

            item.BringIntoView();
            // Scrolling to the saved content offset after BringIntoView moves the item's top to
            // the top of the scroll viewer.
            ScrollView.ScrollToVerticalOffset(wellPosition.Y);
        }
    }
}
