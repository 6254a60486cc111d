/*
 * Wraps a parameterless Action as an ICommand for binding; the command parameter is ignored and
 * the command always reports itself executable.
 */
using System;
using System.Windows.Input;

namespace Mi.GridComponent
{
	public class DelegateCommand : ICommand
    {
        private readonly Action mAction;

        /// <summary>
        /// Handlers added here are discarded and the event is never raised, because CanExecute
        /// never changes.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        #region Constructors/Destructor

        public DelegateCommand(Action action)
        {
            mAction = action;
        }

        #endregion Constructors/Destructor

        #region ICommand Implementation

        public void Execute(object parameter)
        {
            mAction();
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        #endregion ICommand Implementation
    }
}
