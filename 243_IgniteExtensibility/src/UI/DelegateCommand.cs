using System;
using System.Windows.Input;

namespace Ignite.Extensibility.UI
{
    /// <summary>
    /// A command that runs an action, enabled while its optional check allows; the command
    /// parameter is ignored.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action mExecute;
        private readonly Func<bool> mCanExecute;

        public DelegateCommand(Action execute, Func<bool> canExecute = null)
        {
            mExecute = execute;
            mCanExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute()
        {
            return mCanExecute == null || mCanExecute();
        }

        public void Execute()
        {
            mExecute();
        }

        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute();
        }

        void ICommand.Execute(object parameter)
        {
            Execute();
        }
    }

    /// <summary>
    /// A command that runs an action on its parameter, enabled while its optional check allows.
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> mExecute;
        private readonly Func<T, bool> mCanExecute;

        public DelegateCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            mExecute = execute;
            mCanExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return mCanExecute == null || mCanExecute(parameter == null ? default(T) : (T)parameter);
        }

        public void Execute(object parameter)
        {
            mExecute(parameter == null ? default(T) : (T)parameter);
        }
    }
}
