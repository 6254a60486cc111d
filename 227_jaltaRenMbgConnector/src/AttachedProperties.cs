/*
 * Adds an attachable true/false setting for Expander controls that hides the expander's arrow and
 * lets the header content take the full header width. Setting it to false shows the arrow again
 * and returns the content to its own column. The change works on the expander's visual tree, which
 * exists only after loading, so changes made before then wait for the Loaded event.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace jaltaRen.MbgConnector
{
	internal class AttachedProperties
	{
		public static readonly DependencyProperty HideExpanderArrowProperty = DependencyProperty.RegisterAttached
		(
			"HideExpanderArrow",
			typeof (bool),
			typeof (AttachedProperties),
			new UIPropertyMetadata (false, OnHideExpanderArrowChanged)
		);

		[AttachedPropertyBrowsableForType (typeof (Expander))]
		public static bool GetHideExpanderArrow (DependencyObject aObject)
		{
			return (bool) aObject.GetValue (HideExpanderArrowProperty);
		}

		[AttachedPropertyBrowsableForType (typeof (Expander))]
		public static void SetHideExpanderArrow (DependencyObject aObject, bool aValue)
		{
			aObject.SetValue (HideExpanderArrowProperty, aValue);
		}

		/// <summary>
		/// The cast requires the property to be set on an Expander; any other element throws
		/// InvalidCastException.
		/// </summary>
		private static void OnHideExpanderArrowChanged (DependencyObject aObject, DependencyPropertyChangedEventArgs aArgs)
		{
			var lExpander = (Expander) aObject;

			if (lExpander.IsLoaded)
			{
				UpdateExpanderArrow (lExpander, (bool) aArgs.NewValue);
			}
			else
			{
				// The value is captured now, so the Loaded handler applies the value from this
				// change.
				lExpander.Loaded += (aSender, aLoadedArgs) => UpdateExpanderArrow (lExpander, (bool) aArgs.NewValue);
			}
		}

		private static void UpdateExpanderArrow (Expander aExpander, bool aVisible)
		{
			// Walks five levels of first children down the expander's template to reach the header
			// Grid. This throws if a custom template has a different shape.
			var lGrid = (Grid) VisualTreeHelper.GetChild
			(
				VisualTreeHelper.GetChild
				(
					VisualTreeHelper.GetChild
					(
						VisualTreeHelper.GetChild
						(
							VisualTreeHelper.GetChild (aExpander, 0),
							0
						),
						0
					),
					0
				),
				0
			);

			// The loop stops before the last child, so every element before the ContentPresenter
			// is collapsed or shown.
			for (var i = 0; i < lGrid.Children.Count - 1; i++)
			{
				lGrid.Children[i].Visibility = aVisible ? Visibility.Collapsed : Visibility.Visible;
			}

			var lContentPresenter = (ContentPresenter) lGrid.Children[lGrid.Children.Count - 1];
			// When the arrow is hidden, the presenter moves from column 1 to column 0 and spans
			// both columns. When the arrow is shown, its 4-unit left margin sets it apart from the
			// arrow.
			lContentPresenter.SetValue (Grid.ColumnProperty, aVisible ? 0 : 1);
			lContentPresenter.SetValue (Grid.ColumnSpanProperty, aVisible ? 2 : 1);
			lContentPresenter.HorizontalAlignment = HorizontalAlignment.Stretch;
			lContentPresenter.SetValue (FrameworkElement.MarginProperty, aVisible ? new Thickness (0) : new Thickness (4, 0, 0, 0));
		}
	}
}
