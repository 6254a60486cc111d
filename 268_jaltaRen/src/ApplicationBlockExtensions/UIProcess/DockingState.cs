using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Microsoft.ApplicationBlocks.UIProcess;
using System.Windows.Forms;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    /// <summary>
    /// Base state for for winforms in a docking structure
    /// </summary>
    public abstract class DockingState : State
    {
        #region Private Members
        private string mTitle = string.Empty;
        #endregion Private Members

        #region Protected Graph Constructor

        /// <summary>
        /// The shared table is static, so every docking state in the process reads and writes one
        /// Hashtable; it is created once before any state exists so the shared-property methods
        /// never see null.
        /// </summary>
        static DockingState()
        {
            SharedProperties = new System.Collections.Hashtable();
        }

        /// <summary>
        /// Protected Contructor to allow for non-standard dynamic navigation
        /// </summary>
        /// <param name="aStatePersistenceProvider">State Persistence Provider</param>
        protected DockingState(IStatePersistence aStatePersistenceProvider)
            : base(aStatePersistenceProvider)
        {
        }

        /// <summary>
        /// Serialization constructor for state persistence.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected DockingState(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
        {
            // Keys missing from an older saved stream fall back to the given defaults, so
            // DockStyle and AbsoluteDockStyle load as -1 and DockSize as 1 when absent.
            SerializationInfoHelper helper = new SerializationInfoHelper(aInfo);

            IsMDI = helper.GetObject<bool>(cIsFormMdi);

            // The title is set without raising a state change, since the object is still being
            // built from saved data and no listener should react yet.
            SetTitleWithoutNofity(helper.GetObject<string>(cTitle));
            MDILocation = helper.GetObject<Point>(cMdiLocation);
            MDISize = helper.GetObject<Size>(cMdiSize);
            MDIState = helper.GetObject<System.Windows.Forms.FormWindowState>(cMdiState);

            DockStyle = helper.GetObject<int>(cDockStyle, -1);
            DockSize = helper.GetObject<int>(cDockSize, 1);
            DockIsAutoHidden = helper.GetObject<bool>(cDockAutoHidden);
            DockParentTask = helper.GetObject<Guid>(cDockParentTask);
            SelectedTabInGroup = helper.GetObject<Guid>(cSelectedTabInGroup);
            AbsoluteDockStyle = helper.GetObject<int>(cAbsoluteDockStyle, -1);

            // A saved layout may name a dock parent task that no longer has views; this resets it
            // before the state is used so the window still shows.
            ValidateDockParentTask();

            // New serialization so mark it clean since we just loaded from disk.
            IsDirty = false;
            // IsSavedState has a private setter and is only set here, so it marks states built
            // from serialized data as opposed to new ones.
            IsSavedState = true;
        }

        /// <summary>
        /// Simple contructor to create a state for a view
        /// </summary>
        protected DockingState()
        {
        }

        /// <summary>
        /// Simple contructor to create a state for a view
        /// </summary>
        protected DockingState(Guid aTaskId)
            : base(aTaskId)
        {
        }

        /// <summary>
        /// Simple contructor to create a state for a view with a navigational graph file name
        /// </summary>
        protected DockingState(Guid aTaskId, string aNavGraph)
            : base(aTaskId, aNavGraph)
        {
        }

        /// <summary>
        /// Simple contructor to create a state for a view with a navigational graph file name
        /// </summary>
        protected DockingState(Guid aTaskId, string aNavGraph, string aCurrentView)
            : base(aTaskId, aNavGraph, aCurrentView)
        {
        }

        /// <summary>
        /// Contructor to create a state for a dynamic navigation
        /// </summary>
        protected DockingState(Guid aTaskId, string aNavigationGraph, string aCurrentView, string aNavigateValue, IStatePersistence aStatePersistence)
            : base(aTaskId, aNavigationGraph, aCurrentView, aNavigateValue, aStatePersistence)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Indicates if this state is MDI
        /// </summary>
        public bool IsMDI
        {
            get;
            set;
        }

        /// <summary>
        /// The MDI location
        /// </summary>
        public System.Drawing.Point MDILocation
        {
            get;
            set;
        }

        /// <summary>
        /// The MDI size
        /// </summary>
        public System.Drawing.Size MDISize
        {
            get;
            set;
        }

        /// <summary>
        /// The MDI state
        /// </summary>
        public System.Windows.Forms.FormWindowState MDIState
        {
            get;
            set;
        }

        /// <summary>
        /// The Dock style of the state
        /// </summary>
        public int DockStyle
        {
            get;
            set;
        }

        /// <summary>
        /// The Dock style of the state
        /// </summary>
        public int AbsoluteDockStyle
        {
            get;
            set;
        }

        /// <summary>
        /// The Dock size of the state
        /// </summary>
        public int DockSize
        {
            get;
            set;
        }

        /// <summary>
        /// Indicates if state is autohidden
        /// </summary>
        public bool DockIsAutoHidden
        {
            get;
            set;
        }

        /// <summary>
        /// The Guid of the task that should be docked into if this tast is docked.
        /// </summary>
        public Guid DockParentTask
        {
            get;
            set;
        }

        /// <summary>
        /// The view Id that was selected (i.e. active doc) when state was serialized if this task was docked.
        /// </summary>
        public Guid SelectedTabInGroup
        {
            get;
            set;
        }

        /// <summary>
        /// Indicates a state object loaded from a serialized format.
        /// </summary>
        public bool IsSavedState { get; private set; }

        /// <summary>
        /// Indicates whether state properties have changed since last save.
        /// </summary>
        public bool IsDirty
        {
            get;
            set;
        }

        /// <summary>
        /// Title for the window or document
        /// </summary>
        public string Title
        {
            get { return mTitle; }
            set
            {
                // Assigning the same title again raises no event; only a real change fires
                // "MonitorProperties".
                if (!String.Equals(mTitle, value))
                {
                    SetTitleWithoutNofity(value);

                    FireStateChanged("MonitorProperties");
                }
            }
        }

        /// <summary>
        /// Lets callers flag the state for saving; IsDirty is not set by the property setters shown
        /// here.
        /// </summary>
        public void MakeStateDirty()
        {
            IsDirty = true;
        }


        #endregion public properties

        #region Shared Functions

        /// <summary>
        /// This Event is called to notify tasks that a GLOBAL shared property has changed.
        /// </summary>
        public static event Action<SharedPropertyChangedEventArgs> GlobalSharedPropertyChanged;

        /// <summary>
        /// This function is used by All Tasks to add values to the shared properties table.
        /// </summary>
        public void AddSharedProperty(string aPropertyName, object aPropertyValue)
        {
            AddSharedProperty(aPropertyName, aPropertyValue, false);
        }

        /// <summary>
        /// This function is used by All Tasks to GLOBALLY add values to the shared properties table.
        /// </summary>
        public void AddSharedProperty(string aPropertyName, object aPropertyValue, bool aIsGlobalToAllTypes)
        {
            var propertyName = aPropertyName;
            if (!aIsGlobalToAllTypes)
            {
                // Non-global names are prefixed with the runtime type's full name, so two state
                // types using "Foo" get separate entries, for example "My.Ns.SearchState.Foo".
                // Subclasses of one type do not share with their base.
                propertyName = string.Format("{0}.{1}", GetType().FullName, aPropertyName);
            }

            // The static event fires only for global entries; per-type changes are stored
            // silently.
            SharedProperties[propertyName] = aPropertyValue;

            //Each SharedProperty is a Global Instance so "this" doesnt Matter
            if (aIsGlobalToAllTypes)
            {
                // The unprefixed name is passed to listeners, matching the key used for global
                // entries.
                OnGlobalSharedPropertyChanged(aPropertyName, aPropertyValue);
            }
        }


        /// <summary>
        /// This function is used by All Tasks to remove values from the shared properties table.
        /// </summary>
        public void RemoveSharedProperty(string aPropertyName)
        {
            RemoveSharedProperty(aPropertyName, false);
        }

        /// <summary>
        /// This function is used by All Tasks to remove GLOBAL values from the shared properties table.
        /// </summary>
        public void RemoveSharedProperty(string aPropertyName, bool aIsGlobalToAllTypes)
        {
            var propertyName = aPropertyName;
            if (!aIsGlobalToAllTypes)
            {
                propertyName = string.Format("{0}.{1}", GetType().FullName, aPropertyName);
            }

            // Removing a missing key does nothing; a global removal still raises the event with a
            // null value.
            SharedProperties.Remove(propertyName);

            if (aIsGlobalToAllTypes)
            {
                OnGlobalSharedPropertyChanged(aPropertyName, null);
            }
        }



        /// <summary>
        /// Get method to retrieve shared properties.
        /// </summary>
        public object GetSharedProperty(string aPropertyName)
        {
            return GetSharedProperty(aPropertyName, false);
        }


        /// <summary>
        /// Get method to retrieve GLOBAL shared properties.
        /// </summary>
        public object GetSharedProperty(string aPropertyName, bool aIsGlobalToAllTypes)
        {
            var propertyName = aPropertyName;
            if (!aIsGlobalToAllTypes)
            {
                propertyName = string.Format("{0}.{1}", GetType().FullName, aPropertyName);
            }

            // A missing key returns null from the Hashtable rather than throwing, so null cannot
            // tell absent from a stored null.
            return SharedProperties[propertyName];
        }

        /// <summary>
        /// Global Property must be statically entered.  They should be used when a property value should be applicable
        /// to any state (login session, signin info, etc.).  This method should be called for both injection and purging of
        /// the global container.
        /// </summary>
        public static void SetGlobalProperty(string aPropertyName, object aPropertyValue)
        {
            // A DataSet always counts as changed, so its listeners are notified even for the same
            // instance whose contents may have changed in place.
            var isTheSame = SharedProperties.ContainsKey(aPropertyName) &&
                            Equals(aPropertyValue, SharedProperties[aPropertyName]) && !(aPropertyValue is DataSet);

            // The value is stored even when unchanged; storing null keeps the key rather than
            // removing it.
            SharedProperties[aPropertyName] = aPropertyValue;

            if (!isTheSame)
            {
                OnGlobalSharedPropertyChanged(aPropertyName, aPropertyValue);    
            }
        }

        /// <summary>
        /// Global Propery getter.
        /// </summary>
        public static object GetGlobalProperty(string aPropertyName)
        {
            return SharedProperties.ContainsKey(aPropertyName) == false ? null : SharedProperties[aPropertyName];
        }
        #endregion    

        #region ApplicationBlock methods

        /// <summary>
        /// This method is called when the state needs to save itself to the state persistence store.  It should be overridden to store
        /// any local values.
        /// </summary>
        /// <param name="aInfo"></param>
        /// <param name="aContext"></param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
        {
            base.GetObjectData(aInfo, aContext);

            // Runs before writing so a stale dock parent is never saved back to the layout.
            ValidateDockParentTask();

            aInfo.AddValue(cIsFormMdi, IsMDI);
            aInfo.AddValue(cTitle, Title);
            aInfo.AddValue(cMdiLocation, MDILocation);
            aInfo.AddValue(cMdiSize, MDISize);
            aInfo.AddValue(cMdiState, MDIState);
            aInfo.AddValue(cDockStyle, DockStyle);
            aInfo.AddValue(cDockSize, DockSize);
            aInfo.AddValue(cDockAutoHidden, DockIsAutoHidden);
            aInfo.AddValue(cDockParentTask, DockParentTask);
            aInfo.AddValue(cSelectedTabInGroup, SelectedTabInGroup);
            aInfo.AddValue(cAbsoluteDockStyle, AbsoluteDockStyle);
        }

        #endregion ApplicationBlock methods

        #region Private

        internal static System.Collections.Hashtable SharedProperties { get; set; }
        protected static IConfigurationProvider ConfigProvider { get { return WinForm_Applications.ClientShell.Configuration.App.Configuration; } }

        /// <summary>
        /// Raised on the caller's thread with no locking; handlers that touch controls must marshal
        /// themselves.
        /// </summary>
        protected static void OnGlobalSharedPropertyChanged(string propertyName, object propertyValue)
        {
            if (GlobalSharedPropertyChanged != null)
            {
                GlobalSharedPropertyChanged(new SharedPropertyChangedEventArgs(propertyName, propertyValue));
            }
        }
        #endregion Private

        #region Protected

        protected void SetTitleWithoutNofity(string value)
        {
            mTitle = value;
        }

        #endregion Protected

        #region Serialization Constants

        /// <summary>
        /// These names are the keys in saved layouts; renaming one makes older saved state load the
        /// default for that field.
        /// </summary>
        private const string cIsFormMdi = "FormIsMDI";
        private const string cTitle = "FormMDITitle";
        private const string cMdiLocation = "FormMDILocation";
        private const string cMdiSize = "FormMDISize";
        private const string cMdiState = "FormMDIState";
        private const string cDockStyle = "DockStyle";
        private const string cAbsoluteDockStyle = "AbsoluteDockStyle";
        private const string cDockSize = "NewFormDockSize";
        private const string cDockAutoHidden = "FormDockAutoHidden";
        private const string cDockParentTask = "FormDockParent";
        private const string cSelectedTabInGroup = "SelectedTabInGroup";

        private void ValidateDockParentTask()
        {
            // Check if the task that we are supposed to dock into actually still exists.
            if (DockParentTask != Guid.Empty && WindowsFormViewManager.GetCurrentViews(DockParentTask) == null)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "{0} Couldn't find task {1} to dock.  Changing dock style.", "Lost Docking Parent Task", DockParentTask);
                // Dock parent doesn't exist.  Just change the dock style so that we'll be visible.
                DockParentTask = Guid.Empty;
                // Fallback when the parent is gone: dock style 3 with a size of 200, replacing the
                // saved values.
                DockStyle = 3;
                DockSize = 200;
            }
        }
        #endregion Serialization Constants
    }
}
