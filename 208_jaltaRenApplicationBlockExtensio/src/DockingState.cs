namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
	using System;
    using System.Drawing;
	using System.Reflection;
    using System.Collections;
			
	using System.Runtime.Serialization;
	using Microsoft.ApplicationBlocks.UIProcess;
	using System.Windows.Forms;
	using jaltaRen.EventLogger.ClientEventLogger;

    // Global shared property notification
    public delegate void GlobalSharedPropertyChangedHandler(SharedPropertyChangedEventArgs e);

	/// <summary>
	/// Base for task states that also carry window layout (MDI or docked) and share a process-wide
	/// property table. Serialization reads are tolerant of missing keys so older saved profiles
	/// still load.
	/// </summary>
	public abstract class DockingState : State
	{
        private const string FORM_DOCKING_STATE = "FormDockingState";
        private const string FORM_OLD_DOCK_SIZE = "FormDockSize";
        private const string FORM_IS_MDI        = "FormIsMDI";
        private const string FORM_TITLE         = "FormMDITitle";
        private const string FORM_MDI_LOCATION  = "FormMDILocation";
		private const string FORM_MDI_SIZE      = "FormMDISize";
		private const string FORM_MDI_STATE     = "FormMDIState";
        private const string FORM_DOCK_STYLE    = "DockStyle";
        private const string FORM_DOCK_SIZE     = "NewFormDockSize";
        private const string FORM_DOCK_AUTO_HIDDEN = "FormDockAutoHidden";
        private const string FORM_DOCK_PARENT_TASK = "FormDockParent";

        private string                  m_strDockingState;
        private Size                    m_oldDockSize;
        private bool                    m_isMDI;
        private string                  m_strTitle;
        private Point                   m_mdiLocation;
		private Size                    m_mdiSize;
		private System.Windows.Forms.FormWindowState m_mdiState;
        private int                     m_dockStyle;
        private int                     m_dockSize;
        private bool                    m_dockAutoHidden;
        private Guid                    m_dockParentTask;
        private bool                    m_bIsDirty          = false;
        private bool                    m_isSavedState      = false;
		private static Hashtable        sharedProperties    = new Hashtable();

        /// <summary>
        /// Creates an instance of the DockingState class.
        /// </summary>
        public DockingState(IStatePersistence statePersistenceProvider) : base(statePersistenceProvider)
		{
		}

		/// <summary>
		/// This constructor is used by the runtime to deserialize
		/// the task state class.
		/// </summary>
		/// <param name="si">Serialization Info</param>
		/// <param name="context">Streaming Context</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected DockingState(SerializationInfo si, StreamingContext context) : base(si, context)
		{
            // read serialized members
            try //not critical
            {
                // Only older profiles carry this key; a missing entry leaves an empty string.
                m_strDockingState = (string)si.GetValue(FORM_DOCKING_STATE, typeof(string));
            }
            catch { m_strDockingState = string.Empty; }

            try //not critical
            {
                // Legacy dock size, now saved as an int under FORM_DOCK_SIZE; profiles without it
                // fall back to Size.Empty.
                m_oldDockSize = (Size)si.GetValue(FORM_OLD_DOCK_SIZE, typeof(Size));
            }
            catch { m_oldDockSize = Size.Empty; }

            // Not guarded, so a profile without the MDI flag, location, size or window state fails
            // to deserialize.
            m_isMDI     = (bool)    si.GetValue(FORM_IS_MDI, typeof(bool));

            try
            {
                // A missing title leaves null rather than an empty string.
                m_strTitle = (string)si.GetValue(FORM_TITLE, typeof(string));
            }
            catch
            {
                m_strTitle = null;
            }

            m_mdiLocation = (Point) si.GetValue(FORM_MDI_LOCATION, typeof(Point));
            m_mdiSize = (Size)      si.GetValue(FORM_MDI_SIZE, typeof(Size));
            m_mdiState = (FormWindowState)si.GetValue(FORM_MDI_STATE, typeof(FormWindowState));

			// Newer field; -1 marks "no dock style saved" for profiles written before it existed.
			try //not critical
			{
				m_dockStyle = si.GetInt32(FORM_DOCK_STYLE);
			}
			catch //could be an upgrade
			{
				m_dockStyle = -1;
			}

			// Profiles written before this key existed fall back to 1.
			try //not critical
			{
				m_dockSize = si.GetInt32(FORM_DOCK_SIZE);
			}
			catch //could be an upgrade
			{
				m_dockSize = 1;
			}

			// Both values sit in one try, so if either key is missing both fall back to their
			// defaults, even when the first was read.
			try //not critical
			{
				//try here incase an upgrade
				m_dockAutoHidden = si.GetBoolean(FORM_DOCK_AUTO_HIDDEN);
				m_dockParentTask = (Guid)si.GetValue(FORM_DOCK_PARENT_TASK, typeof(Guid));
			}
			catch
			{
				m_dockAutoHidden = false;
				m_dockParentTask = Guid.Empty;
			}

            // Runs before the dirty flag is cleared, so a parent-task repair made here does not
            // itself mark the state dirty.
            ValidateDockParentTask();
            
            // Clearing has to come last, after every field has been assigned.
            m_bIsDirty = false; //Serialization may set it dirty, so clear it
            // Only this constructor sets the flag, so it marks states loaded from a saved profile
            // as opposed to newly created ones.
            m_isSavedState = true;
		}

        public DockingState() : base()
        {
        }

        public DockingState(Guid taskId) : base(taskId)
        {
        }

        public DockingState(Guid taskId, string navGraph) : base(taskId, navGraph)
        {
        }

        public DockingState(Guid taskId, string navGraph, string currentView) : base(taskId, navGraph, currentView)
        {
        }

        public DockingState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence) : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
		{
		}

        //----------------------------------------------
        //Properties                                
        //----------------------------------------------
        [System.Obsolete("No longer used for profile serialization.  Kept for usage in the upgrade tool.")]
        public string SerializedDockingState
        {
            get { return m_strDockingState; }
        }

        [System.Obsolete("No longer used, now saved as an int.")]
        public Size OldDockSize
        {
            get { return m_oldDockSize; }
        }

        public bool IsMDI
        {
            get         { return m_isMDI; }
            set         { m_isMDI = value; }
        }

        public string Title
        {
            get         { return m_strTitle; }
            set         { m_strTitle = value; }
        }
		
        public Point MDILocation
		{
            get         { return m_mdiLocation; }
            set         { m_mdiLocation = value; }
		}

		public Size MDISize
		{
            get         { return m_mdiSize; }
            set         { m_mdiSize = value; }
		}

		public FormWindowState MDIState
		{
            get{ return m_mdiState; }
            set{ m_mdiState = value; }
		}

		public int DockStyle
		{
            get { return m_dockStyle; }
            set { m_dockStyle = value; }
		}

		public int DockSize
		{
            get { return m_dockSize; }
            set { m_dockSize = value; }
		}

        public bool DockIsAutoHidden
        {
            get { return m_dockAutoHidden; }
            set { m_dockAutoHidden = value; }
        }

		public System.Guid DockParentTask
		{
			get { return m_dockParentTask; }
			set { m_dockParentTask = value; }
		}

        public bool IsSavedState
        {
            get { return m_isSavedState; }
        }

        public bool IsDirty
        {
            get { return m_bIsDirty; }
        }

        /// <summary>
        /// Raw access to the static table is limited to callers whose assembly name is exactly
        /// "SolnoVan"; any other caller gets InvalidOperationException and must use the
        /// Add/Get/Remove methods.
        /// </summary>
        public static Hashtable SharedProperties
        {
            get
            {
                // GetCallingAssembly reports the assembly of the immediate caller, so a call
                // routed through another assembly is rejected.
                Assembly assemb = Assembly.GetCallingAssembly();
                if (assemb.GetName().Name.Equals("SolnoVan"))
                    return sharedProperties;
                else
                    throw new InvalidOperationException("This property is only acessible from the shell.  Use the appropriate methods.");
            }
            set 
            {
                Assembly assemb = Assembly.GetCallingAssembly();
                if (assemb.GetName().Name.Equals("SolnoVan"))
                    sharedProperties = value;
                else
                    throw new InvalidOperationException("This property is only acessible from the shell.  Use the appropriate methods.");
            }
        }
        //----------------------------------------------
        //End Properties
        //----------------------------------------------

        //Say the data has changed so that it's saved at the next opportunity
        public void MakeStateDirty()
        {
            m_bIsDirty = true;
        }

        //Say that the data has been saved, so we don't need to save it
        public void MakeStateClean()
        {
            m_bIsDirty = false;
        }
		
		public void AddSharedProperty(string propertyName, object propertyValue)
		{
			AddSharedProperty(propertyName, propertyValue, false);
		}
		
		/// <summary>
		/// Non-global names are keyed as "&lt;runtime type full name&gt;.&lt;name&gt;", so a
		/// property is shared only among instances of the same concrete state type. Global names
		/// are stored as given and raise the change event; per-type ones raise nothing.
		/// </summary>
		public void AddSharedProperty(string propertyName, object propertyValue, bool isGlobalToAllTypes)
		{
            //Get class name if not global
            string prefix = propertyName;
			if (isGlobalToAllTypes == false)
				prefix = this.GetType().FullName + "." + propertyName;

            //Save Shared Property
            sharedProperties[prefix] = propertyValue;

            //Notify Task of the update
            if (isGlobalToAllTypes)
                OnGlobalSharedPropertyChanged(propertyName, propertyValue);
		}
		
        public void RemoveSharedProperty(string propertyName)
		{
			RemoveSharedProperty(propertyName, false);
		}

		/// <summary>
		/// The key prefix must match the one used when adding, so isGlobalToAllTypes has to be the
		/// same value as on add. Removing a global property raises the change event with a null
		/// value.
		/// </summary>
		public void RemoveSharedProperty(string propertyName, bool isGlobalToAllTypes)
		{
			//Get class name if not global
			string prefix = propertyName;
			if (isGlobalToAllTypes == false)
				prefix = this.GetType().FullName + "." + propertyName;

            //Remove shared property
			sharedProperties.Remove(prefix);

			//Notify all state objects that a global property changed
			if (isGlobalToAllTypes)
				OnGlobalSharedPropertyChanged(propertyName, null);
		}

		public object GetSharedProperty(string propertyName)
		{
			return GetSharedProperty(propertyName, false);
		}
		
		/// <summary>
		/// Returns null when the key is absent, because Hashtable's indexer returns null for
		/// missing keys.
		/// </summary>
		public object GetSharedProperty(string propertyName, bool isGlobalToAllTypes)
		{
			//Get class name if not global
			string prefix = propertyName;
			if (isGlobalToAllTypes == false)
				prefix = this.GetType().FullName + "." + propertyName;

			//Return shared property
			return sharedProperties[prefix];
		}

		/// <summary>
		/// Sets a global property for use by all views, tasks, and states.
		/// </summary>
		/// <param name="propertyName">Property name</param>
		/// <param name="propertyValue">Property value</param>
		public static void SetGlobalProperty(string propertyName, object propertyValue)
		{
            //Don't fire the event if the value isn't actually changing
            bool isUnchanged = false;
            // isUnchanged is true when the value is unchanged. The event is then
            // suppressed when the key exists and the new value is non-null and Equals the old one.
            // Null values and DataSets always fire.
            if (sharedProperties.ContainsKey(propertyName) == true &&
                propertyValue != null &&
                propertyValue.Equals(sharedProperties[propertyName]) &&
                !(propertyValue is System.Data.DataSet))
            {
                isUnchanged = true;
            }
            
            //Update the value
            sharedProperties[propertyName] = propertyValue;

            //If we are setting a DataSet, always fire the event.  DataSet doesn't send accurate change events.
            if (!isUnchanged)
                OnGlobalSharedPropertyChanged(propertyName, propertyValue);
		}
		
        /// <summary>
        /// These global keys share the table with per-type keys but carry no type prefix. Absent
        /// keys return null.
        /// </summary>
        public static object GetGlobalProperty(string propertyName)
		{
            //Get the value
		    object retProp=null;
            if (sharedProperties.ContainsKey(propertyName) == true)
            {
                retProp = sharedProperties[propertyName];
            }		
			return retProp;
		}

        /// <summary>
        /// Static event, so subscribers stay referenced by the class until they unsubscribe.
        /// </summary>
        public static event GlobalSharedPropertyChangedHandler GlobalSharedPropertyChanged;
        
		/// <summary>
		/// Fires the OnGlobalSharedPropertyChanged event, which detects when a global shared property has
		/// changed so that all active state information can be updated.
		/// </summary>
		/// <param name="propertyName">Property name that changed</param>
		/// <param name="propertyValue">New value of the property</param>
        protected static void OnGlobalSharedPropertyChanged(string propertyName, object propertyValue)
        {
            // Invokes all subscribers synchronously on the caller's thread, in subscription order.
            if (GlobalSharedPropertyChanged != null)
            {
                GlobalSharedPropertyChanged( new SharedPropertyChangedEventArgs(propertyName, propertyValue) );
            }
        }
		
        /// <summary>
        /// When the saved dock parent task has no current views, the state falls back to docking
        /// left at size 200 with no parent and logs an error.
        /// </summary>
        private void ValidateDockParentTask()
        {
            if (this.DockParentTask != Guid.Empty)
            {
                //This means that the view is going to be docked (first time we're doing a 
                //DockTo(). Thus, make sure that the parent task (that we're doing the 
                //docking to) actually exists.  If not attach to a different parent and change
                //the dock style.
                if (WindowsFormViewManager.GetCurrentViews(this.DockParentTask) == null)
                {
                    ClientEventLogger.GetInstance().LogError("Lost Docking Parent Task", "Couldn't find task " + this.DockParentTask + " to dock.  Changing dock style.");
                    this.DockParentTask = Guid.Empty;
                    this.DockStyle = (int)System.Windows.Forms.DockStyle.Left;
                    this.DockSize = 200;
                }
            }
        }
        /// <summary>
        /// Called by the runtime to allow this object to serialize itself.
        /// </summary>
        /// <param name="info">Serialization Info</param>
        /// <param name="context">Streaming Context</param>
        override public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
			// Also validates on save, so a parent task that has since closed is not written back
			// into the profile.
			base.GetObjectData(info, context);
            ValidateDockParentTask();

			//Add serializable class members
            info.AddValue(FORM_IS_MDI,       m_isMDI);
            info.AddValue(FORM_TITLE,        m_strTitle);
			info.AddValue(FORM_MDI_LOCATION, m_mdiLocation);
			info.AddValue(FORM_MDI_SIZE,     m_mdiSize);
			info.AddValue(FORM_MDI_STATE,    m_mdiState);
			info.AddValue(FORM_DOCK_STYLE,	 m_dockStyle);
			info.AddValue(FORM_DOCK_SIZE,	 m_dockSize);
			info.AddValue(FORM_DOCK_AUTO_HIDDEN, m_dockAutoHidden);
			info.AddValue(FORM_DOCK_PARENT_TASK, m_dockParentTask);
        }
    }
}
