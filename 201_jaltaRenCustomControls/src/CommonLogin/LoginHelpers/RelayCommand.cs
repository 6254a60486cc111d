namespace jaltaRen.CustomControls.CommonLogin.LoginHelpers
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// Defines the base command class. 
    /// </summary>
    /// <typeparam name="T">Type of command</typeparam>
    public class RelayCommand<T> : ICommand
    {
        /// <summary>
        /// The action to execute.
        /// </summary>
        private readonly Action<T> _execute;

        /// <summary>
        /// The execute can action.
        /// </summary>
        private readonly Func<T, bool> _canExecute;

        /// <summary>
        /// Initializes a new instance of the RelayCommand class that can always execute.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        public RelayCommand(Action<T> execute)
            : this(execute, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the RelayCommand class with option to allow the command to execute.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        /// <param name="canExecute">The execution status logic.</param>
        /// <exception cref="System.ArgumentNullException">When execute action is null.</exception>
        public RelayCommand(Action<T> execute, Func<T, bool> canExecute)
        {
            // Rejecting a missing action here means every constructed command has something to
            // run.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            this._execute = execute;
            // A null predicate leaves the field null, and CanExecute treats that as always
            // executable.
            if (canExecute != null)
            {
                this._canExecute = canExecute;
            }
        }

        /// <summary>
        /// Occurs when changes occur that affect whether or not the command should execute.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Raise the changed event.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            // Copying to a local means a handler removed after the null check cannot cause a null
            // invocation.
            EventHandler handler = this.CanExecuteChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">
        /// Data used by the command.  If the command does not require data to be passed, this object can
        /// be set to null.
        /// </param>
        /// <returns>
        /// true if this command can be executed; otherwise, false.
        /// </returns>
        public bool CanExecute(object parameter)
        {
            if (this._canExecute == null)
            {
                return true;
            }

            // a missing value-type parameter is passed on as its default value
            if (parameter == null && typeof(T).IsValueType)
            {
                return this._canExecute(default(T));
            }

            // Unlike Execute, no conversion happens here, so a parameter of another type throws
            // InvalidCastException.
            return this._canExecute((T)parameter);
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">
        /// Data used by the command.  If the command does not require data to be passed, this object
        /// can be set to null.
        /// </param>
        public void ExecuteType(T parameter)
        {
            // The value goes through Execute, so it meets the same conversion and CanExecute check
            // as a binding call.
            this.Execute(parameter);
        }

        /// <summary>
        /// The execute.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public virtual void Execute(object parameter)
        {
            object recastParameter = parameter;

            // Converts a different IConvertible type to T. For example, with T as int the string
            // "5" becomes 5, while "abc" throws FormatException. Convert.ChangeType with a null
            // provider uses the current culture.
            if (parameter != null &&
                parameter.GetType() != typeof(T) &&
                parameter is IConvertible)
            {
                recastParameter = Convert.ChangeType(parameter, typeof(T), null);
            }

            // The check is repeated here, so a direct call is ignored while the command cannot
            // execute.
            if (this.CanExecute(recastParameter))
            {
                if (this._execute != null)
                {
                    if (recastParameter == null)
                    {
                        // A missing value-type argument becomes default(T), for example 0 for int,
                        // the same as in CanExecute.
                        if (typeof(T).IsValueType)
                        {
                            this._execute(default(T));
                        }
                        else
                        {
                            // For reference types, null is passed through unchanged.
                            this._execute((T)recastParameter);
                        }
                    }
                    else
                    {
                        this._execute((T)recastParameter);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A command without a parameter (the login view's exit, minimize and sign-in buttons).
    /// </summary>
    public class RelayCommand : RelayCommand<object>
    {
        public RelayCommand(Action execute)
            : this(execute, null)
        {
        }

        public RelayCommand(Action execute, Func<bool> canExecute)
            : base(execute == null ? null : new Action<object>(p => execute()),
                   canExecute == null ? null : new Func<object, bool>(p => canExecute()))
        {
        }
    }
}
