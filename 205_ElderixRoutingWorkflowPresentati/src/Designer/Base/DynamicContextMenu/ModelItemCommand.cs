/*
 * Command behind a context-menu item that acts on the activity the menu targets. It either runs an
 * action inside a ModelItem edit scope or, when built with a configuration key, asks the
 * ActivityConfigurationProvider service to configure the target. The menu's Opened event raises
 * CanExecuteChanged, so WPF asks again about availability each time the menu opens.
 */
namespace Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu
{
	using System;
	using System.Activities.Presentation.Model;
	using System.Windows;
	using System.Windows.Input;

	public class ModelItemCommand : ICommand
	{
		private DynamicContextMenu mRoot;

		private string ConfigurationKey;

		private Action<ModelItem> ExecuteAction;

		private Func<ModelItem, bool> AllowExecuteAction;

		public bool IsAttachedProperty { get; set; }

		public ModelItemCommand(DynamicContextMenu menu, Action<ModelItem> action)
		{
			IsAttachedProperty = false;
			mRoot = menu;
			// Subscribing here makes each opening of the menu re-evaluate CanExecute for the
			// current target.
			mRoot.Opened += mRoot_Opened;
			ExecuteAction = action;
		}

		private void mRoot_Opened(object sender, RoutedEventArgs e)
		{
			if (CanExecuteChanged != null)
			{
				CanExecuteChanged(this, new EventArgs());
			}
		}

		public ModelItemCommand(DynamicContextMenu menu, Action<ModelItem> action, Func<ModelItem, bool> allowAction) : this(menu, action)
		{
			AllowExecuteAction = allowAction;
		}

		public ModelItemCommand(DynamicContextMenu menu, string configurationKey)
		{
			mRoot = menu;
			ConfigurationKey = configurationKey;
		}

		#region ICommand Members

		public bool CanExecute(object parameter)
		{
			if (mRoot.Target != null)
			{
				var test = mRoot.Target.GetEditingContext().Services.GetService<System.Activities.Presentation.View.DesignerView>();
				// A read-only designer view disables every variant of this command before any
				// other rule is checked.
				if (test.IsReadOnly)
				{
					return false;
				}
				// For a configuration command, availability depends only on whether the provider
				// service is registered in the target's editing context.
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
				else
				{
					if (AllowExecuteAction == null)
					{
						return true;
					}
					else
					{
						return AllowExecuteAction(mRoot.Target);
					}
				}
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
						test.RequestConfiguration(mRoot.Target, ConfigurationKey);
					}
				}
				else
				{
					// The edit scope groups the action's changes into one undoable change, named
					// from the delegate's ToString text, and Complete commits it. If the action
					// throws, Complete is skipped, and disposing the scope reverts the edits.
					using (var item = mRoot.Target.BeginEdit(ExecuteAction.ToString()))
					{
						ExecuteAction(mRoot.Target);
						item.Complete();
					}
					if (IsAttachedProperty)
					{
						// Set back the Attached Property since the one above was not attached - it was invoked on the loaded activity!
						using (var item = mRoot.Target.BeginEdit(ExecuteAction.ToString()))
						{
							ExecuteAction(mRoot.Target);
							item.Complete();
						}
					}
				}
			}
		}

		#endregion ICommand Members
	}
}
