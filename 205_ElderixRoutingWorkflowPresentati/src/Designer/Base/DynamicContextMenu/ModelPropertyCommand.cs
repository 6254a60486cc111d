/*
 * Command that applies an action, or a configuration request, to one named property of the
 * activity the context menu targets. Each call looks the property up again through
 * Target.Properties[PropertyName], so it follows whichever item the menu currently points at.
 * Opening the menu raises CanExecuteChanged so WPF re-evaluates availability.
 */
namespace Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu
{
	using System;
	using System.Activities.Presentation.Model;
	using System.Windows;
	using System.Windows.Input;

	public class ModelPropertyCommand : ICommand
	{
		private DynamicContextMenu mRoot;

		private string PropertyName;

		private string ConfigurationKey;

		private Action<ModelProperty> ExecuteAction;

		private Func<ModelProperty, bool> AllowExecuteAction;

		public ModelPropertyCommand(DynamicContextMenu menu, string PropertyName, Action<ModelProperty> action, Func<ModelProperty, bool> allowAction)
		{
			mRoot = menu;
			mRoot.Opened += mRoot_Opened;
			this.PropertyName = PropertyName;
			ExecuteAction = action;
			AllowExecuteAction = allowAction;
		}

		private void mRoot_Opened(object sender, RoutedEventArgs e)
		{
			if (CanExecuteChanged != null)
			{
				CanExecuteChanged(this, new EventArgs());
			}
		}

		/// <summary>
		/// Without an allow rule, the command is enabled whenever the designer is writable.
		/// </summary>
		public ModelPropertyCommand(DynamicContextMenu menu, string PropertyName, Action<ModelProperty> action) : this(menu, PropertyName, action, (mp) => { return true; })
		{
		}

		/// <summary>
		/// Passes a null action and rule, so CanExecute depends only on the provider service. An
		/// empty string still counts as a key here; only null skips the configuration branch.
		/// </summary>
		public ModelPropertyCommand(DynamicContextMenu menu, string PropertyName, string configurationKey) : this(menu, PropertyName, null, null)
		{
			ConfigurationKey = configurationKey;
		}

		#region ICommand Members

		public bool CanExecute(object parameter)
		{
			if (mRoot.Target != null)
			{
				var test = mRoot.Target.GetEditingContext().Services.GetService<System.Activities.Presentation.View.DesignerView>();
				if (test.IsReadOnly)
				{
					return false;
				}
				if (ConfigurationKey != null)
				{
					var test2 = mRoot.Target.GetEditingContext().Services.GetService<Base.ContextServices.ActivityConfigurationProvider>();
					if (test2 != null)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				// A command built with a null rule and no key is never enabled.
				return AllowExecuteAction != null ? AllowExecuteAction(mRoot.Target.Properties[PropertyName]) : false;
			}
			else
			{
				return false;
			}
		}

		public event EventHandler CanExecuteChanged;

		public void Execute(object parameter)
		{
			if (mRoot.Target != null)
			{
				if (ConfigurationKey != null)
				{
					var test = mRoot.Target.GetEditingContext().Services.GetService<Base.ContextServices.ActivityConfigurationProvider>();
					if (test != null)
					{
						test.RequestConfiguration(mRoot.Target.Properties[PropertyName], ConfigurationKey);
					}
				}
				else
				{
					// Property changes run inside an edit scope on the target item, so they form
					// one undoable change and are committed only by Complete.
					using (var item = mRoot.Target.BeginEdit(ExecuteAction.ToString()))
					{
						ExecuteAction(mRoot.Target.Properties[PropertyName]);
						item.Complete();
					}
				}
			}
		}

		#endregion ICommand Members
	}
}
