/*
 * Command that runs an action against the designer view of the activity the context menu targets,
 * typed as a specific WorkflowViewElement subclass T. It is enabled only when that view is a T.
 * Like the other menu commands, it can instead forward a configuration key to the
 * ActivityConfigurationProvider service. Opening the menu raises CanExecuteChanged, so
 * availability is checked again for the current target.
 */
namespace Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu
{
	using System;
	using System.Activities.Presentation;
	using System.Activities.Presentation.Model;
	using System.Windows;
	using System.Windows.Input;

	public class ModelViewCommand<T> : ICommand where T : WorkflowViewElement
	{
		private DynamicContextMenu mRoot;

		private string ConfigurationKey;

		private Action<T> ExecuteAction;

		private Func<T, bool> AllowExecuteAction;

		public ModelViewCommand(DynamicContextMenu menu, Action<T> action)
		{
			mRoot = menu;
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

		public ModelViewCommand(DynamicContextMenu menu, Action<T> action, Func<T, bool> allowAction) : this(menu, action)
		{
			AllowExecuteAction = allowAction;
		}

		public ModelViewCommand(DynamicContextMenu menu, string configurationKey)
		{
			mRoot = menu;
			ConfigurationKey = configurationKey;
		}

		#region ICommand Members

		public bool CanExecute(object parameter)
		{
			// Unlike the model commands, this does not check whether the designer is read-only; a
			// view of another type disables it.
			if (mRoot.Target != null && mRoot.Target.View is T)
			{
				if (ConfigurationKey != null && mRoot.Target != null)
				{
					var test = mRoot.Target.GetEditingContext().Services.GetService<Base.ContextServices.ActivityConfigurationProvider>();
					if (test != null)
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
						return AllowExecuteAction(mRoot.Target.View as T);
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
					// The edit scope lives on the model item, so changes the action makes through
					// the view's model are grouped into one undoable change.
					using (var item = mRoot.Target.BeginEdit(ExecuteAction.ToString()))
					{
						ExecuteAction(mRoot.Target.View as T);
						item.Complete();
					}
				}
			}
		}

		#endregion ICommand Members
	}
}
