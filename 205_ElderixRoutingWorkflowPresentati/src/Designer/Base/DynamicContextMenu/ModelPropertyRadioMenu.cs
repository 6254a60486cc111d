/*
 * Builds a context-menu item whose children act as a radio group over the values of a bool or enum
 * property of the target activity, optionally filtered by a rule that receives the editing
 * context. Children keep the menu open on click and re-read the current property value each time
 * their radio loads. They write the chosen value through the menu root's indexer. When
 * UpdateHeader is set, choosing a value can also rename the activity's DisplayName.
 */
namespace Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu
{
	using System;
	using System.Activities.Presentation;
	using System.Activities.Presentation.Model;
	using System.Windows;
	using System.Windows.Controls;

	public class ModelPropertyRadioMenu<T> : ModelPropertyMenuItem
	{
		public string PropertyName { get; private set; }

		public DisplayConverter<T> DisplayConverter { get; private set; }

		private Func<EditingContext, T, bool> IncludeRule;

		public bool UpdateHeader
		{
			get; private set;
		}

		public ModelPropertyRadioMenu(string propertyName, DisplayConverter<T> displayConverter, bool updateHeader = false) : base(propertyName, string.Empty)
		{
			PropertyName = propertyName;
			DisplayConverter = displayConverter;
			UpdateHeader = updateHeader;
		}

		/// <summary>
		/// A rule-based menu never updates the header, because this constructor passes false.
		/// </summary>
		public ModelPropertyRadioMenu(string propertyName, DisplayConverter<T> displayConverter, Func<EditingContext, T, bool> includeRule) : this(propertyName, displayConverter, false)
		{
			IncludeRule = includeRule;
		}

		#region Override Members

		protected override void PostGenerateOperations(DynamicContextMenu root, MenuItem toConfigure)
		{
			base.PostGenerateOperations(root, toConfigure);

			// This allows us to use this menu item as a command.  This is also a departure from the OOB design which expected people to nest the menu items.

			this[MenuItem.CommandProperty] = null;

			//This call is critical.  It sets the binded command value (above) to the underlying command.
			toConfigure.SetValue(MenuItem.CommandProperty, this[MenuItem.CommandProperty]);

			GenerateChildren(root, this, toConfigure, UpdateHeader);
		}

		#endregion Override Members

		#region Helper Methods

		protected void GenerateChildren(DynamicContextMenu root, ModelPropertyRadioMenu<T> parentSource, MenuItem toConfigure, bool updateHeader)
		{
			if (typeof(T) == typeof(bool))
			{
				toConfigure.Items.Add(GenerateChild(root, parentSource, true, updateHeader));
				toConfigure.Items.Add(GenerateChild(root, parentSource, false, updateHeader));
			}
			else
			{
				if (typeof(Enum).IsAssignableFrom(typeof(T)))
				{
					foreach (T item in System.Enum.GetValues(typeof(T)))
					{
						// Enum values for which the rule returns false get no child; the rule is
						// not applied to bool properties.
						if (IncludeRule == null || IncludeRule(root.Target.GetEditingContext(), item))
						{
							toConfigure.Items.Add(GenerateChild(root, parentSource, item, updateHeader));
						}
					}
				}
			}
		}

		protected static MenuItem GenerateChild(DynamicContextMenu root, ModelPropertyRadioMenu<T> parentSource, object valueToSet, bool updateHeader)
		{
			var radioTemplate = new RadioButton() { GroupName = parentSource.PropertyName, Tag = valueToSet };
			radioTemplate.Checked +=
				(object sender, RoutedEventArgs args) =>
				{
					if ((sender as RadioButton).IsChecked.Value)
					{
						root[parentSource.PropertyName] = valueToSet;
						if (updateHeader)
						{
							// The DisplayName is replaced only while it still equals the resource
							// text of some enum member. For example, if it reads the text for
							// member A and B is chosen, it becomes B's text, while a custom name
							// is left alone. For bool properties nothing matches, so the name
							// never changes.
							bool matched = false;
							if (typeof(Enum).IsAssignableFrom(typeof(T)))
							{
								foreach (T item in System.Enum.GetValues(typeof(T)))
								{
									if (Properties.Resources.ResourceManager.GetString(item.ToString()) == root["DisplayName"].ToString())
									{
										matched = true;
										break;
									}
								}
							}
							if (matched)
								root["DisplayName"] = Properties.Resources.ResourceManager.GetString(valueToSet.ToString());
						}
					}
				};

			// Re-syncing on Loaded keeps the check mark correct each time the menu is shown again
			// after the value changed elsewhere.
			radioTemplate.Loaded += (sender, args) =>
			{
				(sender as RadioButton).IsChecked = root[parentSource.PropertyName].Equals(valueToSet);
			};
			var menuItem = new MenuItem()
			{
				Icon = radioTemplate,
				Header = parentSource.DisplayConverter.Convert(valueToSet, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture),
				StaysOpenOnClick = true
			};
			// Clicking anywhere on the item checks its radio, which fires the Checked handler
			// above; StaysOpenOnClick keeps the menu open after the choice.
			menuItem.Click += (sender, args) =>
			{
				((sender as MenuItem).Icon as RadioButton).IsChecked = true;
			};
			return menuItem;
		}

		#endregion Helper Methods
	}
}
