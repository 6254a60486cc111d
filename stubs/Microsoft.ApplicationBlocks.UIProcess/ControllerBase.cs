// Stand-in for Microsoft.ApplicationBlocks.UIProcess: the base of a task's controllers. It reaches
// the task's shared state and moves the task on through its Navigator.
using System;

namespace Microsoft.ApplicationBlocks.UIProcess
{
    public abstract class ControllerBase
    {
        private readonly Navigator mNavigator;

        protected ControllerBase(Navigator navigator)
        {
            mNavigator = navigator;
        }

        public Navigator Navigator
        {
            get { return mNavigator; }
        }

        public State State
        {
            get { return mNavigator == null ? null : mNavigator.CurrentState; }
        }

        /// <summary>Called once when the task starts, before its first view shows.</summary>
        public virtual void EnterTask(TaskArgumentsHolder taskArguments)
        {
        }

        /// <summary>Moves to the view that the state's NavigateValue leads to.</summary>
        public void Navigate()
        {
            mNavigator.Navigate(State.NavigateValue);
        }

        public void Navigate(string navigateValue)
        {
            mNavigator.Navigate(navigateValue);
        }

        /// <summary>Called before the task's views close. The state is not saved here: only an
        /// explicit State.Save() writes it (the shell's close asks the user first).</summary>
        protected virtual void SuspendTask()
        {
        }

        public void CallSuspendTask()
        {
            SuspendTask();
        }

        /// <summary>Ends the task: its views close and its state is dropped from the running tasks.</summary>
        public virtual void CompleteTask()
        {
            mNavigator.CompleteTask();
        }
    }
}
