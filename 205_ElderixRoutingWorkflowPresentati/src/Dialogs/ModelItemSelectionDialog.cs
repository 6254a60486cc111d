namespace Elderix.Routing.Workflow.Presentation.Dialogs
{
	using System;
    using System.Collections;
    using System.Collections.Generic;
	using System.ComponentModel;

	using System.Activities.Presentation;
	using System.Activities.Presentation.Model;
	using System.Activities.Presentation.View;

    using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;

	using Activities.Extensions;
    using Designer.DocumentOutline;

	/// <summary>
	/// Interaction logic for ModelItemSelectionDialog.xaml
	/// </summary>
	public partial class ModelItemSelectionDialog : Window
	{
		#region public dependency properties.

		public static DependencyProperty SelectionProperty = DependencyProperty.Register("Selection",
            typeof(Selection), typeof(ModelItemSelectionDialog), new PropertyMetadata(new PropertyChangedCallback(SelectionChanged)));

		public static DependencyProperty HostProperty = DependencyProperty.Register("Host",
            typeof(EditingContext), typeof(ModelItemSelectionDialog), new PropertyMetadata(new PropertyChangedCallback(HostChanged)));

		public static DependencyProperty FilterProperty = DependencyProperty.Register("Filter",
            typeof(Func<EditingContext, IEnumerable<ModelItem>>), typeof(ModelItemSelectionDialog), new PropertyMetadata(new PropertyChangedCallback(FilterChanged)));

		#endregion

		#region public properties

		public Selection Selection
		{
			get
			{
				return GetValue(SelectionProperty) as Selection;
			}
			set
			{
				SetValue(SelectionProperty, value);
			}
		}

		public EditingContext Host
		{
			get
			{
				return GetValue(HostProperty) as EditingContext;
			}
			set
			{
				SetValue(HostProperty, value);
			}
		}

		public Func<EditingContext, IEnumerable<ModelItem>> Filter
		{
			get
			{
				return GetValue(FilterProperty) as Func<EditingContext, IEnumerable<ModelItem>>;
			}
			set
			{
				SetValue(FilterProperty, value);
			}
		}
		#endregion

		#region constructors

		public ModelItemSelectionDialog()
		{
			this.InitializeComponent();
		}

		public ModelItemSelectionDialog(EditingContext context, Func<EditingContext, IEnumerable<ModelItem>> filter)
			: this(context, filter, null)
		{
		}

		/// <summary>
		/// Order matters: Host must be set before SetSelection, which reads it, and the outline
		/// must have its context and filter before its items are searched.
		/// </summary>
		public ModelItemSelectionDialog(EditingContext context, Func<EditingContext, IEnumerable<ModelItem>> filter, ModelProperty target)
			: this()
		{
			Host = context;
			Filter = filter;

			Outline.Context = context;
			Outline.Filter = Filter;

			SetSelection(context, target);

			// From here on Selection follows the outline one way; values set earlier by
			// SetSelection are replaced when the outline's selection changes.
			SetBinding(SelectionProperty, new Binding() { Source = Outline, Path = new PropertyPath(WorkflowDocumentOutline.SelectionProperty), Mode = BindingMode.OneWay });
		}
		#endregion

        /// <summary>
        /// OnHostChanged invoked by the static HostProperty changed event
        /// </summary>
        private static void HostChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
		}

        /// <summary>
        /// OnFilterChanged invoked by the static FilterProperty changed event
        /// </summary>
        private static void FilterChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
		}

        /// <summary>
        /// OnSelectionChanged invoked by the static SelectionProperty changed event
        /// </summary>
        private static void SelectionChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
            // A null new value falls back to the old selection's objects; if both are null this
            // throws.
            ModelItemSelectionDialog dialog = sender as ModelItemSelectionDialog;
			if (e.NewValue != null)
			{
				dialog.CurrentSelection.ItemsSource = (e.NewValue as Selection).SelectedObjects;
			}
			else
			{
				dialog.CurrentSelection.ItemsSource = (e.OldValue as Selection).SelectedObjects;
			}
		}

		/// <summary>
		///   OK button clicked
		/// </summary>
		/// <param name="sender"> </param>
		/// <param name="e"> </param>
		private void DialogOK_Click_1(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
		}

		/// <summary>
		///   Cancel button clicked
		/// </summary>
		/// <param name="sender"> </param>
		/// <param name="e"> </param>
		private void DialogCancel_Click_1(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}

        /// <summary>
        /// Sets the selection.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="target">The target.</param>
		private void SetSelection(EditingContext context, ModelProperty target)
		{
			// With no target the dialog starts with an empty selection; a target whose goto cannot
			// be resolved leaves Selection unset.
			if (target != null)
			{
				ModelItem goTo = FindGotoModelItem(Host, target.Parent, target.ComputedValue as IBookmarkExtension);
				bool found = false;
				if (goTo != null)
				{
					// find the element in the tree
					foreach (ModelObjectWrapper viewItem in Outline.RootViewItems)
					{
						foreach (ModelObjectWrapper item in viewItem.GetAll())
						{
							if (item.DataSource.Equals(goTo))
							{
								// Marks only the first matching tree item; both loops stop once
								// found.
								item.IsSelected = found = true;
								break;
							}
						}
						if (found)
						{
							break;
						}
					}

					// found a bookmark item, set it as the current selection
					Selection = new Selection(new ModelItem[] { goTo });
				}
			}
			else
			{
				Selection = new Selection();
			}
		}

        /// <summary>
        /// Finds the goto model item.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="target">The target.</param>
        /// <returns>ModelItem.</returns>
		private ModelItem FindGotoModelItem(EditingContext context, ModelItem parent, IBookmarkExtension target)
		{
			// A null target means there is nothing to resolve.
			if (target == null)
			{
				return null;
			}

			ModelItem result = null;

			/* Going on the assumption that the target is valid, we start at the bottom and work our way up looking
             * for a bookmark that has the same id as our goto target 
             */

            Designer.Base.ContextServices.WorkflowScopeProvider provider = context.Services.GetService<Designer.Base.ContextServices.WorkflowScopeProvider>();

            // Without a scope provider no goto can be resolved and null is returned.
            if (provider != null)
            {
                // order them by the IsRootWorkflow then by name.  if the same bookmark id exist somewhere
                // in the following bookmarks, the following code will select the first one, and that should be the root one.
                var bookmarks = provider.GetScopeHeirarchy(parent.Properties["Bookmark"].ComputedValue as IBookmarkExtension);

                if (bookmarks != null)
                {
                    // find siblings under all bookmarks found
                    foreach (ModelItem numerator in bookmarks)
                    {
                        foreach (ModelItem bookmark in provider.GetBookmarksInScope(numerator.Properties["Bookmark"].ComputedValue as IBookmarkExtension))
                        {
                            if (target.BookmarkID == (bookmark.Properties["Bookmark"].ComputedValue as IBookmarkExtension).BookmarkID)
                            {
                                result = bookmark;
                                break;
                            }
                        }
                        if (result != null)
                        {
                            break;
                        }
                    }
                }
            }
            return result;
		}
	}
}
