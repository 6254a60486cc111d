// Stand-in for Microsoft.ApplicationBlocks.UIProcess: runs one task along its navigation graph.
// It owns the task's state and controllers, opens the view that a navigate value leads to from
// the current view, and closes the view it leaves unless that view stays open.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.ApplicationBlocks.UIProcess
{
    public class Navigator
    {
        private readonly NavigationGraphSettings mGraph;
        private readonly Dictionary<Type, ControllerBase> mControllers = new Dictionary<Type, ControllerBase>();
        private State mState;
        private TaskArgumentsHolder mTaskArguments;

        internal Navigator(NavigationGraphSettings graph, State state, TaskArgumentsHolder taskArguments)
        {
            mGraph = graph;
            mState = state;
            mTaskArguments = taskArguments;
        }

        public string Name
        {
            get { return mGraph.Name; }
        }

        public State CurrentState
        {
            get { return mState; }
        }

        /// <summary>Opens the view that navigateValue leads to from the state's current view.</summary>
        public void Navigate(string navigateValue)
        {
            string nextView = mGraph.NextView(mState.CurrentView, navigateValue);
            if (string.IsNullOrEmpty(nextView))
            {
                throw new UIPException("Navigation graph '" + Name + "' has no transition '" + navigateValue + "' from view '" + mState.CurrentView + "'.");
            }
            mState.NavigateValue = navigateValue;
            mState.PreviousNavigateValue = navigateValue;
            ShowView(nextView, null);
        }

        /// <summary>The controller of the given type for this task, made once.</summary>
        internal ControllerBase GetController(ViewSettings settings)
        {
            Type type = UIPConfiguration.GetType(settings.Controller);
            ControllerBase controller;
            if (!mControllers.TryGetValue(type, out controller))
            {
                controller = (ControllerBase)Activator.CreateInstance(type, this);
                mControllers[type] = controller;
            }
            return controller;
        }

        internal TaskArgumentsHolder TaskArguments
        {
            get { return mTaskArguments; }
        }

        internal ControllerBase StartController
        {
            get { return GetController(UIPConfiguration.Current.GetView(mGraph.StartView)); }
        }

        internal string StartView
        {
            get { return mGraph.StartView; }
        }

        /// <summary>Opens viewName (or hands the given view instance that role) in this task.</summary>
        internal void ShowView(string viewName, IView instance)
        {
            ViewSettings settings = UIPConfiguration.Current.GetView(viewName);
            string previousName = mState.CurrentView;
            IView previous = previousName == null ? null : WindowsFormViewManager.GetView(mState.TaskId, previousName);

            IView view = instance ?? WindowsFormViewManager.GetView(mState.TaskId, viewName);
            bool isNew = view == null || instance != null;
            if (view == null)
            {
                view = (IView)Activator.CreateInstance(UIPConfiguration.GetType(settings.Type));
            }

            mState.CurrentView = viewName;
            if (instance != null && instance.TaskId != Guid.Empty && instance.TaskId != mState.TaskId)
            {
                // A view handed on from an earlier task (the main window when its task restarts).
                WindowsFormViewManager.Unregister(instance.TaskId, instance.ViewName, instance);
            }
            if (isNew)
            {
                view.Attach(this, GetController(settings), viewName);
                WindowsFormViewManager.Register(mState.TaskId, viewName, view);
                view.Initialize(mTaskArguments, settings);
            }

            if (previous != null && previous != view && !UIPConfiguration.Current.GetView(previousName).StayOpen)
            {
                Form previousForm = previous as Form;
                if (previousForm != null)
                {
                    previousForm.Close();
                }
            }

            Form form = view as Form;
            if (form != null)
            {
                if (string.Equals(settings["openModal"], "true", StringComparison.OrdinalIgnoreCase))
                {
                    if (!form.Visible)
                    {
                        form.ShowDialog();
                    }
                }
                else if (!form.Visible)
                {
                    form.Show();
                }
                else
                {
                    form.Activate();
                }
            }
        }

        internal void CompleteTask()
        {
            foreach (IView view in WindowsFormViewManager.Unregister(mState.TaskId))
            {
                Form form = view as Form;
                if (form != null && !form.IsDisposed)
                {
                    form.Close();
                }
            }
        }
    }
}
