namespace Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu
{
	using System;
	using System.Activities.Presentation.Model;
	using System.Windows.Controls;

	/// <summary>
	/// Menu item that attaches a ModelPropertyCommand for one named property of the menu's target.
	/// </summary>
	public class ModelPropertyMenuItem : DynamicMenuItem
	{
		private string mPropertyName;
		private string mConfigKey;
		private Action<ModelProperty> mAction;
		private Func<ModelProperty, bool> mAllowAction;

		public ModelPropertyMenuItem(string propertyName, Action<ModelProperty> action, Func<ModelProperty, bool> allowAction)
		{
			mPropertyName = propertyName;
			mAction = action;
			mAllowAction = allowAction;
		}

		/// <summary>
		/// Without a predicate the command is always allowed, apart from the read-only and
		/// no-target checks in the command.
		/// </summary>
		public ModelPropertyMenuItem(string propertyName, Action<ModelProperty> action) : this(propertyName, action, (mp) => { return true; })
		{
		}

		public ModelPropertyMenuItem(string propertyName, string configurationKey)
		{
			mPropertyName = propertyName;
			mConfigKey = configurationKey;
		}

		#region Override Members

		/// <summary>
		/// A non-null configuration key takes precedence, so the action and predicate are ignored
		/// whenever a key is supplied.
		/// </summary>
		protected override void PostGenerateOperations(DynamicContextMenu root, MenuItem toConfigure)
		{
			base.PostGenerateOperations(root, toConfigure);

			// This makes the menu item function as a command in this very special way that has it call the configured event.  Its kind of backward IMO and only works for MenuItems.

			if (mConfigKey != null)
			{
				this[MenuItem.CommandProperty] = new ModelPropertyCommand(root, mPropertyName, mConfigKey);
			}
			else
			{
				this[MenuItem.CommandProperty] = new ModelPropertyCommand(root, mPropertyName, mAction, mAllowAction);
			}

			//This call is critical.  It sets the binded command value (above) to the underlying command.
			toConfigure.SetValue(MenuItem.CommandProperty, this[MenuItem.CommandProperty]);
		}

		#endregion Override Members
	}
}
