// Stand-in for Microsoft.ApplicationBlocks.UIProcess: starts tasks. A task runs one navigation
// graph of the uipConfiguration section; its state is resumed from the graph's IStatePersistence
// when the task already has an id, else made new from the graph's state type.
using System;
using System.Windows.Forms;

namespace Microsoft.ApplicationBlocks.UIProcess
{
    public static class UIPManager
    {
        public static void StartNavigationTask(string navigationGraph, ITask task)
        {
            StartNavigationTask(navigationGraph, task, (WindowsFormView)null);
        }

        /// <summary>Starts the task; the given view, when not null, is its first view.</summary>
        public static void StartNavigationTask(string navigationGraph, ITask task, WindowsFormView firstView)
        {
            Guid taskId = task == null ? Guid.Empty : task.Get();
            Navigator navigator = CreateNavigator(navigationGraph, taskId, null);
            if (navigator == null)
            {
                return;
            }
            if (task != null && taskId != navigator.CurrentState.TaskId)
            {
                task.Create(navigator.CurrentState.TaskId);
            }
            Start(navigator, firstView);
        }

        public static void StartNavigationTask(string navigationGraph, TaskArgumentsHolder taskArguments)
        {
            StartNavigationTask(navigationGraph, Guid.Empty, taskArguments);
        }

        /// <summary>Starts the task under the given id, resuming its saved state if there is one.</summary>
        public static void StartNavigationTask(string navigationGraph, Guid taskId, TaskArgumentsHolder taskArguments)
        {
            Navigator navigator = CreateNavigator(navigationGraph, taskId, taskArguments);
            if (navigator != null)
            {
                Start(navigator, null);
            }
        }

        public static void StartUserControlsTask(WindowsFormControlView control, string navigationGraph)
        {
            StartUserControlsTask(control, navigationGraph, Guid.Empty);
        }

        /// <summary>Starts a task whose first view is the given user control, hosted by the caller.</summary>
        public static void StartUserControlsTask(WindowsFormControlView control, string navigationGraph, Guid taskId)
        {
            Navigator navigator = CreateNavigator(navigationGraph, taskId, null);
            if (navigator != null)
            {
                Start(navigator, control);
            }
        }

        private static void Start(Navigator navigator, IView firstView)
        {
            navigator.StartController.EnterTask(navigator.TaskArguments);
            navigator.CurrentState.CurrentView = null;
            navigator.ShowView(navigator.StartView, firstView);
        }

        private static Navigator CreateNavigator(string navigationGraph, Guid taskId, TaskArgumentsHolder taskArguments)
        {
            UIPConfiguration config = UIPConfiguration.Current;
            NavigationGraphSettings graph = config.GetGraph(navigationGraph);

            if (!string.IsNullOrEmpty(graph.ValidatorType))
            {
                ITaskValidator validator = (ITaskValidator)Activator.CreateInstance(UIPConfiguration.GetType(graph.ValidatorType));
                string message;
                if (!validator.ValidateTask(navigationGraph, out message))
                {
                    MessageBox.Show(message, navigationGraph, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return null;
                }
            }

            IStatePersistence persistence = StatePersistenceFactory.Create(navigationGraph);

            State state = null;
            if (taskId != Guid.Empty)
            {
                state = persistence.Load(taskId);
            }
            if (state == null)
            {
                if (taskId == Guid.Empty)
                {
                    taskId = Guid.NewGuid();
                }
                state = CreateState(graph, taskId, persistence);
            }
            state.TaskId = taskId;
            state.NavigationGraph = graph.Name;
            state.StatePersistence = persistence;
            return new Navigator(graph, state, taskArguments);
        }

        private static State CreateState(NavigationGraphSettings graph, Guid taskId, IStatePersistence persistence)
        {
            if (string.IsNullOrEmpty(graph.StateType))
            {
                return new State(taskId, graph.Name, graph.StartView, null, persistence);
            }
            // A new state is made through its persistence provider's constructor, where the
            // states set their defaults (AdherenceGridMonitorState's caches, MarqueeState's
            // message definitions); the task's id and graph are set on it afterwards.
            Type type = UIPConfiguration.GetType(graph.StateType);
            if (type.GetConstructor(new[] { typeof(IStatePersistence) }) != null)
            {
                return (State)Activator.CreateInstance(type, persistence);
            }
            if (type.GetConstructor(new[] { typeof(Guid), typeof(string), typeof(string), typeof(string), typeof(IStatePersistence) }) != null)
            {
                return (State)Activator.CreateInstance(type, taskId, graph.Name, graph.StartView, null, persistence);
            }
            return (State)Activator.CreateInstance(type);
        }
    }

    /// <summary>Keeps saved states in memory for the life of the process; used by graphs that
    /// name no statePersist type.</summary>
    internal class MemoryStatePersistence : IStatePersistence
    {
        public static readonly MemoryStatePersistence Instance = new MemoryStatePersistence();
        private readonly System.Collections.Generic.Dictionary<Guid, State> mStates = new System.Collections.Generic.Dictionary<Guid, State>();

        public void Save(State state)
        {
            lock (mStates)
            {
                mStates[state.TaskId] = state;
            }
        }

        public State Load(Guid taskId)
        {
            lock (mStates)
            {
                State state;
                return mStates.TryGetValue(taskId, out state) ? state : null;
            }
        }
    }
}
