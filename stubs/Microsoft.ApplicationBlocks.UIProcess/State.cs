// Stand-in for Microsoft.ApplicationBlocks.UIProcess: the state a task's controllers and views
// share. It keeps the task id, the navigation graph, the current view and the navigate value,
// plus a keyed bag of values; it raises StateChanged and saves itself through its IStatePersistence.
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace Microsoft.ApplicationBlocks.UIProcess
{
    [Serializable]
    public class StateChangedEventArgs : EventArgs
    {
        private readonly string mKey;

        public StateChangedEventArgs(string key)
        {
            mKey = key;
        }

        public string Key
        {
            get { return mKey; }
        }
    }

    /// <summary>Saves and loads the states of tasks by task id.</summary>
    public interface IStatePersistence
    {
        void Save(State state);
        State Load(Guid taskId);
    }

    [Serializable]
    public class State : ISerializable
    {
        public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs e);

        private const string cTaskId = "UIP.TaskId";
        private const string cNavigationGraph = "UIP.NavigationGraph";
        private const string cCurrentView = "UIP.CurrentView";
        private const string cNavigateValue = "UIP.NavigateValue";
        private const string cItems = "UIP.Items";

        private Guid mTaskId;
        private string mNavigationGraph;
        private string mCurrentView;
        private string mNavigateValue;
        private Hashtable mItems = new Hashtable();

        [NonSerialized]
        private IStatePersistence mPersistence;

        [field: NonSerialized]
        public event StateChangedEventHandler StateChanged;

        public State()
        {
        }

        public State(IStatePersistence statePersistenceProvider)
        {
            mPersistence = statePersistenceProvider;
        }

        public State(Guid taskId)
        {
            mTaskId = taskId;
        }

        public State(Guid taskId, string navGraph) : this(taskId)
        {
            mNavigationGraph = navGraph;
        }

        public State(Guid taskId, string navGraph, string currentView) : this(taskId, navGraph)
        {
            mCurrentView = currentView;
        }

        public State(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence)
            : this(taskId, navigationGraph, currentView)
        {
            mNavigateValue = navigateValue;
            mPersistence = statePersistence;
        }

        protected State(SerializationInfo info, StreamingContext context)
        {
            mTaskId = (Guid)info.GetValue(cTaskId, typeof(Guid));
            mNavigationGraph = info.GetString(cNavigationGraph);
            mCurrentView = info.GetString(cCurrentView);
            mNavigateValue = info.GetString(cNavigateValue);
            mItems = (Hashtable)info.GetValue(cItems, typeof(Hashtable)) ?? new Hashtable();
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(cTaskId, mTaskId);
            info.AddValue(cNavigationGraph, mNavigationGraph);
            info.AddValue(cCurrentView, mCurrentView);
            info.AddValue(cNavigateValue, mNavigateValue);
            info.AddValue(cItems, mItems);
        }

        public Guid TaskId
        {
            get { return mTaskId; }
            set { mTaskId = value; }
        }

        public string NavigationGraph
        {
            get { return mNavigationGraph; }
            set { mNavigationGraph = value; }
        }

        public string CurrentView
        {
            get { return mCurrentView; }
            set { mCurrentView = value; }
        }

        public string NavigateValue
        {
            get { return mNavigateValue; }
            set { mNavigateValue = value; }
        }

        /// <summary>The navigate value of the last navigation made, which controllers compare
        /// against so that a repeated request does not open the same view again.</summary>
        public string PreviousNavigateValue { get; set; }

        public IStatePersistence StatePersistence
        {
            get { return mPersistence; }
            set { mPersistence = value; }
        }

        public virtual object this[string key]
        {
            get { return mItems[key]; }
            set
            {
                mItems[key] = value;
                FireStateChanged(key);
            }
        }

        public virtual void Save()
        {
            if (mPersistence != null)
            {
                mPersistence.Save(this);
            }
        }

        /// <summary>Called when a task is done with its state; the base state holds nothing to
        /// release, derived states unhook their own handlers and call it last.</summary>
        public virtual void Cleanup()
        {
        }

        public void FireStateChanged(string key)
        {
            FireStateChanged(new StateChangedEventArgs(key));
        }

        public void FireStateChanged(StateChangedEventArgs args)
        {
            StateChangedEventHandler handler = StateChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
