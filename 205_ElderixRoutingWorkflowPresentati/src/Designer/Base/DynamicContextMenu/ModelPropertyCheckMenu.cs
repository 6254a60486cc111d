/*
 * Builds a context-menu item that shows one radio-button child for each possible value of a bool
 * or enum property of the target activity. The parent item's command is cleared, so clicking a
 * child changes the property through the menu root's indexer, and clicking the parent does not.
 */
namespace Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu
{
	using System;
	using System.Windows;
	using System.Windows.Controls;

	public class ModelPropertyCheckMenu<T> : ModelPropertyMenuItem
	{
		public string PropertyName { get; private set; }

		public DisplayConverter<T> DisplayConverter { get; private set; }

		/// <summary>
		/// Passes an empty configuration key to the base, so the base command setup takes the
		/// configuration branch; PostGenerateOperations then replaces that command with null.
		/// </summary>
		public ModelPropertyCheckMenu(string propertyName, DisplayConverter<T> displayConverter) : base(propertyName, string.Empty)
		{
			PropertyName = propertyName;
			DisplayConverter = displayConverter;
		}

		#region Override Members

		protected override void PostGenerateOperations(DynamicContextMenu root, MenuItem toConfigure)
		{
			base.PostGenerateOperations(root, toConfigure);

			// This allows us to use his menu item as a command.  This is also a departure from the OOB design which expected people to nest the menu items.

			this[MenuItem.CommandProperty] = null;

			//This call is critical.  It sets the binded command value (above) to the underlying command.
			toConfigure.SetValue(MenuItem.CommandProperty, this[MenuItem.CommandProperty]);

			GenerateChildren(root, this, toConfigure);
		}

		#endregion Override Members

		#region Helper Methods

		protected static void GenerateChildren(DynamicContextMenu root, ModelPropertyCheckMenu<T> parentSource, MenuItem toConfigure)
		{
			// A bool gives exactly two children, true then false. An enum type gives one child per
			// declared value, in Enum.GetValues order. Any other T gives no children.
			if (typeof(T) == typeof(bool))
			{
				toConfigure.Items.Add(GenerateChild(root, parentSource, true));
				toConfigure.Items.Add(GenerateChild(root, parentSource, false));
			}
			else
			{
				if (typeof(Enum).IsAssignableFrom(typeof(T)))
				{
					foreach (T item in System.Enum.GetValues(typeof(T)))
					{
						toConfigure.Items.Add(GenerateChild(root, parentSource, item));
					}
				}
			}
		}

		protected static MenuItem GenerateChild(DynamicContextMenu root, ModelPropertyCheckMenu<T> parentSource, object valueToSet)
		{
			var radioTemplate = new RadioButton() { GroupName = parentSource.PropertyName, Tag = valueToSet };
			// The radio's initial state is fixed here from the property value at generation time
			// and is not refreshed afterwards.
			radioTemplate.SetValue(RadioButton.IsCheckedProperty, ((T)root[parentSource.PropertyName]).Equals(valueToSet));
			radioTemplate.Checked +=
				(object sender, RoutedEventArgs args) =>
				{
					// Only the change to checked writes back, so the value is stored once per
					// selection.
					if ((sender as RadioButton).IsChecked.Value)
					{
						root[parentSource.PropertyName] = valueToSet;
					}
				};
			return new MenuItem()
			{
				Icon = radioTemplate,
				Header = parentSource.DisplayConverter.Convert(valueToSet, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture)
			};
		}

		#endregion Helper Methods
	}
}
