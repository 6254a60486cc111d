/*
 * Command that runs a delegate with an EditingContext; it can execute whenever a delegate was
 * supplied.
 */
using System;
using System.Activities.Presentation;
using System.Windows.Input;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base
{
  public class EditingContextCommand : ICommand
  {
    private Action<EditingContext> m_Action;

    public EditingContextCommand(Action<EditingContext> action)
    {
      m_Action = action;
    }

    public bool CanExecute(object parameter)
    {
      return m_Action != null;
    }

    public event EventHandler CanExecuteChanged;

    private void RaiseCanExecuteChanged()
    {
      if (CanExecuteChanged != null)
        CanExecuteChanged(this, EventArgs.Empty);
    }

    public void Execute(object parameter)
    {
      // Any parameter that is not an EditingContext, including null, reaches the delegate as null.
      if (parameter is EditingContext)
        m_Action(parameter as EditingContext);
      else
        m_Action(null);
    }
  }
}
