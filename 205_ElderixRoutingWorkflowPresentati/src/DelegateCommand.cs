/*
 * Wraps an execute delegate and an optional enabling predicate as an ICommand. CanExecute asks the
 * predicate on every call. Nothing here raises CanExecuteChanged by itself, so callers must call
 * RaiseCanExecuteChanged whenever the predicate's answer may have changed.
 */
using System;
using System.Windows.Input;

namespace Elderix.Routing.Workflow.Presentation
{
    public class DelegateCommand : ICommand
    {
        #region Fields

        private Func<object, bool> canExecute;
        private Action<object> executeAction;

        #endregion Fields

        #region Constructors

        public DelegateCommand(Action<object> executeAction)
            : this(executeAction, null)
        {
        }

        public DelegateCommand(Action<object> executeAction, Func<object, bool> canExecute)
        {
            // A null action is rejected at construction, so Execute never needs its own null
            // check.
            if (executeAction == null)
            {
                throw new ArgumentNullException("executeAction");
            }

            this.executeAction = executeAction;
            this.canExecute = canExecute;
        }

        #endregion Constructors

        #region Events

        public event EventHandler CanExecuteChanged;

        #endregion Events

        #region Methods

        public bool CanExecute(object parameter)
        {
            bool result = true;
            // With no predicate the command is always enabled, for any parameter.
            var canExecuteHandler = this.canExecute;
            if (canExecuteHandler != null)
            {
                result = canExecuteHandler(parameter);
            }

            return result;
        }

        public void RaiseCanExecuteChanged()
        {
            // The handler is copied to a local first, so a subscriber detaching between the null
            // check and the call cannot cause a null reference.
            var canExecuteChangedHandler = this.CanExecuteChanged;
            if (canExecuteChangedHandler != null)
            {
                canExecuteChangedHandler(this, new EventArgs());
            }
        }

        public void Execute(object parameter)
        {
            this.executeAction(parameter);
        }

        #endregion Methods
    }
}
