namespace Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu
{
	using System;
	using System.Activities.Presentation;
	using System.Windows.Controls;
	using System.Windows.Data;

	/// <summary>
	/// Menu item that runs an action on the target's view, enabled only when that view is a T.
	/// </summary>
	public class ModelViewMenuItem<T> : DynamicMenuItem where T : WorkflowViewElement
	{
		public Action<T> ViewAction { get; private set; }

		public Func<T, bool> ViewActionEnabled { get; set; }

		public ModelViewMenuItem(Action<T> viewAction)
		{
			ViewAction = viewAction;
		}

		#region Override Members

		protected override void PostGenerateOperations(DynamicContextMenu root, MenuItem toConfigure)
		{
			base.PostGenerateOperations(root, toConfigure);

			// This makes the menu item function as a command in this very special way that has it call the configured event.  Its kind of backward IMO and only works for MenuItems.

			if (ViewActionEnabled != null)
			{
				this[MenuItem.CommandProperty] = new ModelViewCommand<T>(root, ViewAction, ViewActionEnabled);
			}
			else
			{
				this[MenuItem.CommandProperty] = new ModelViewCommand<T>(root, ViewAction);
			}

			//This call is critical.  It sets the binded command value (above) to the underlying command.
			toConfigure.SetValue(MenuItem.CommandProperty, this[MenuItem.CommandProperty]);
			//We also need to set the "MenuParameter", the target ref, in this case. To avoid deep modifications, we can cache it here.
			toConfigure.SetBinding(MenuItem.CommandParameterProperty, new Binding("Target.View")
			{
				Source = root,
				Mode = BindingMode.OneWay
			});
		}

		#endregion Override Members
	}
}
