/*
 * Holds the persisted layout and appearance of the main shell window: bounds and window state,
 * status bar visibility, active tasks, bar layout and visibility, dock style, custom bar
 * positions, colour, toolbar style, icon choice and a profile version. GetObjectData writes each
 * of these under a string key. The protected constructor reads them back and treats most later
 * keys as optional, so data that lacks them still loads with defaults. Shared docking properties
 * live in the static DockingState.SharedProperties table, so saving copies that table and loading
 * replaces it. The appearance setters and the indexer call FireStateChanged with the public key
 * constants as names.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections.Generic;

using Microsoft.ApplicationBlocks.UIProcess;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.WinForms.Controls.ExtenderProviders;
using jaltaRen.EventLogger.ClientEventLogger;
using jaltaRen.ApplicationBlockExtensions.UIProcess;

namespace jaltaRen.WinForm_Applications.ClientShell
{
	/// <summary>
    /// This class represents the state of the main form for the ClientShell application.
	/// </summary>
	[Serializable()]
	public class ShellState : State
	{
        #region Variable Declarations
        /// <summary>
        /// These names are the entry keys in the serialization stream. Renaming one means entries
        /// saved under the old name are no longer found, and that field falls back to its default.
        /// </summary>
        private const string FORM_LOCATION = "FormLocation";
		private const string FORM_SIZE = "FormSize";
		private const string FORM_STATUSBAR_VISIBLE = "FormStatusBarVisible";
		private const string FORM_WINDOW_STATE = "FormWindowState";
		private const string FORM_ACTIVE_TASKS = "ActiveTasks";
        private const string FORM_ACTIVE_CONTROL_TASKS = "ActiveControlTasks";
        private const string FORM_BAR_STATE = "FormBarState";
        private const string FORM_BAR_VISIBILITY = "FormBarVisibility";
        private const string FORM_DOCK_STATE = "FormDockState";
        private const string SHARED_PROPERTIES = "SharedProperties";
        /// <summary>
        /// Serves both as the serialized entry name for the icon flag and as the name passed to
        /// FireStateChanged when UseClassicIcons changes.
        /// </summary>
        public const string USE_CLASSIC_ICONS = "UseClassicIcons";
        /// <summary>
        /// The background color key for state change binding events.
        /// </summary>
        public const string BACKGROUND_COLOR = "BackgroundColor";
        /// <summary>
        /// The toolbar style key for state change binding events.
        /// </summary>
        public const string TOOLBAR_STYLE = "ToolbarStyle";

        //used to fire a state change event so that the textbox for good control name can be
        //set when a user opens up their profile, but they have never chosen a background color.
        public const string NEW_PROFILE = "NewProfile";
        //used to notify the textbox of the good control name when the profile name is changed.
        public const string PROFILE_NAME_CHANGE = "ProfileChanged";
        public const string STATUS_BAR = "StatusBar";
        /// <summary>
        /// Entry names for the custom bar dictionary and the profile version in the serialization
        /// stream.
        /// </summary>
        public const string CUSTOM_BAR_STATE = "CustomBarState";
        public const string PROFILE_VERSION = "ProfileVersion";

        private bool m_newProfileLoaded;
        private bool m_isShellDialog = false;
        private bool m_showNewProfileDialogAsSaveAs = false;
        private bool m_showProfileSelectionAsOpen = false;
		/// <summary>
		/// These are the values for a state created fresh, or for a loaded state whose reads stop
		/// early: origin, 400 by 300, status bar shown, maximized.
		/// </summary>
		private Point m_location = new Point(0, 0);
		private Size m_size = new Size(400, 300);
		private bool m_statusVisible = true;
		private FormWindowState m_windowState = FormWindowState.Maximized;
		private ArrayList m_activeTasks = new ArrayList();
        private Hashtable m_activeControlTasks = new Hashtable();
		private string m_barState;
        private string m_currentProfileName;
        private Hashtable m_barVisibility = new Hashtable();
        private bool m_usingClassicIcons;
        /// <summary>
        /// Set to true by the three appearance setters when a value actually changes; it is cleared
        /// only through the IsDirty setter.
        /// </summary>
        private bool m_isDirty = false;
        private Color m_backgroundColor = Color.Cornsilk;//backColor for controls
        private int m_toolbarTypeStyle = 2;
        private bool m_hasNotifiedFailedLoad = false;
        private AppBarDockStyle m_dockState = AppBarDockStyle.None;
        /// <summary>
        /// This is null after the ordinary constructors. Deserialization either reads it from the
        /// stream or, when that read throws, creates an empty dictionary.
        /// </summary>
        private Dictionary<string, CustomBarState> m_customBarState;
        private short m_profileVersion = 0;
        #endregion

        /// <summary>
        /// Reads pass straight to the base. Every assignment, whatever the key, stores the value
        /// and then raises a PROFILE_NAME_CHANGE event.
        /// </summary>
        public override object this[string key]
		{
			get
			{
				return base[key];
			}
			set
			{
				base[key] = value;
                FireStateChanged(PROFILE_NAME_CHANGE);
			}
		}

        #region Serialization Code
        /// <summary>
        /// Field initializers run before this body, so any field not read back keeps its declared
        /// default. The first six reads share the outer try: if one fails, the rest of the body is
        /// skipped, the exception is logged, and the remaining fields keep their defaults.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter), SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		protected ShellState(SerializationInfo si, StreamingContext context) : base(si, context)
		{
            try
            {
                m_location = (Point)si.GetValue(FORM_LOCATION, typeof(Point));
				m_size = (Size)si.GetValue(FORM_SIZE, typeof(Size));
				m_statusVisible = (bool)si.GetValue(FORM_STATUSBAR_VISIBLE, typeof(bool));
				m_windowState = (FormWindowState)si.GetValue(FORM_WINDOW_STATE, typeof(FormWindowState));
				m_activeTasks = (ArrayList)si.GetValue(FORM_ACTIVE_TASKS, typeof(ArrayList));
				m_barState = (string)si.GetValue(FORM_BAR_STATE, typeof(string));
                // From here on, each entry is read in its own try, so a missing entry leaves only
                // that one field at its default.
                try { m_barVisibility = si.GetValue(FORM_BAR_VISIBILITY, typeof(Hashtable)) as Hashtable; } catch { }
                // This assigns the static table shared by all DockingState objects, so loading one
                // shell state replaces the shared properties seen by every docking state.
                try { DockingState.SharedProperties = si.GetValue(SHARED_PROPERTIES, typeof(Hashtable)) as Hashtable; } catch { }
                try { m_backgroundColor = (Color)si.GetValue(BACKGROUND_COLOR, typeof(Color)); } catch { }
                try { m_toolbarTypeStyle = si.GetInt32(TOOLBAR_STYLE); } catch { }
                try { m_usingClassicIcons = si.GetBoolean(USE_CLASSIC_ICONS); } catch { }
                try { m_activeControlTasks = (Hashtable)si.GetValue(FORM_ACTIVE_CONTROL_TASKS, typeof(Hashtable)); } catch { } //do nothing just relying on defaults values for this new feature affecting everything
                //force a state change event for new profiles or profiles that don't have a control good name in its shared props yet.
                try { FireStateChanged(NEW_PROFILE); } catch { }
                // Dock state, custom bars and version are read after the NEW_PROFILE event fires,
                // so handlers of that event still see their default values.
                try
                {
                    m_dockState = (AppBarDockStyle)si.GetValue(FORM_DOCK_STATE, typeof(AppBarDockStyle));
                }
                catch
                { 
                    m_dockState = AppBarDockStyle.None; //do nothing just using a defualt value. 
                }
                try
                {
                    // If the stored entry is null, the field becomes null here; an empty
                    // dictionary is substituted only when the read throws.
                    m_customBarState = si.GetValue(CUSTOM_BAR_STATE, typeof(Dictionary<string, CustomBarState>)) as Dictionary<string, CustomBarState>;
                }
                catch
                {
                    m_customBarState = new Dictionary<string, CustomBarState>();
                }
                try
                {
                    // Data saved without this entry throws here, so its version reads as 0.
                    m_profileVersion = si.GetInt16(PROFILE_VERSION);
                }
                catch (Exception)
                {
                    m_profileVersion = 0;
                    //do nothing just using a defualt value. 
                }
            }
            catch (Exception ex)
            {
                // The exception is logged rather than rethrown, so the formatter still receives a
                // usable object built from whatever was read before the failure.
                ClientEventLogger.GetInstance().LogEvent(ex);
            }
		}

        /// <summary>
        /// Writes every persisted field, including the optional ones, under the same keys the
        /// constructor reads. IsDirty, CurrentProfileName, the dialog flags and the other runtime
        /// flags are not saved.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue(FORM_LOCATION, m_location);
			info.AddValue(FORM_SIZE, m_size);
			info.AddValue(FORM_STATUSBAR_VISIBLE, m_statusVisible);
			info.AddValue(FORM_WINDOW_STATE, m_windowState);
			info.AddValue(FORM_ACTIVE_TASKS, m_activeTasks);
            info.AddValue(FORM_ACTIVE_CONTROL_TASKS, m_activeControlTasks);
			info.AddValue(FORM_BAR_STATE, m_barState);
            info.AddValue(FORM_BAR_VISIBILITY, m_barVisibility);
            // This is a copy of the live static table, so non-serializable entries are removed
            // only from the saved copy.
            Hashtable sharedProps = new Hashtable(DockingState.SharedProperties);
            // The keys are copied to an array first, because removing from a Hashtable while
            // enumerating its Keys collection throws.
            object[] keyList = new object[sharedProps.Keys.Count];
            sharedProps.Keys.CopyTo(keyList, 0);
            //only serialize the properties that should be serialized.
            foreach (object key in keyList)
            {
                // An entry is dropped from the copy only when its value's type lacks the
                // serializable mark; an int or string value, for example, is kept.
                if (!sharedProps[key].GetType().IsSerializable)
                {
                    sharedProps.Remove(key);
                }
            }
            info.AddValue(SHARED_PROPERTIES, sharedProps);
            info.AddValue(BACKGROUND_COLOR, m_backgroundColor);
            info.AddValue(TOOLBAR_STYLE, m_toolbarTypeStyle);
            info.AddValue(USE_CLASSIC_ICONS, m_usingClassicIcons);
            // Enums, the colour and the dictionary are written as objects, and the constructor
            // casts each one back to the matching type.
            info.AddValue(FORM_DOCK_STATE, m_dockState);
            info.AddValue(CUSTOM_BAR_STATE, m_customBarState);
            info.AddValue(PROFILE_VERSION, m_profileVersion);
        }

        #endregion

        #region Properties
        public Point Location
		{ 
			get { return this.m_location; }
			set { this.m_location = value; }
		}

		public Size Size
		{
			get { return this.m_size; }
			set { this.m_size = value; }
		}

		public bool StatusVisible
		{
			get { return this.m_statusVisible; }
			set { this.m_statusVisible = value; }
		}

		public FormWindowState WindowState
		{
			get { return this.m_windowState; }
			set { this.m_windowState = value; }
		}

		/// <summary>
		/// Returns the live list with no setter, so callers change the active tasks in place.
		/// ActiveControlTasks and BarVisibility work the same way.
		/// </summary>
		public ArrayList ActiveTasks
		{
			get { return this.m_activeTasks; }
		}

        public Hashtable ActiveControlTasks
        {
            get { return this.m_activeControlTasks; }
        }

		public string BarState
		{
			get { return this.m_barState; }
			set { this.m_barState = value; }
		}

        public Hashtable BarVisibility
        {
            get { return this.m_barVisibility; }
        }

        /// <summary>
        /// This flag and ShowNewProfileDialogAsSaveAs are runtime-only and are not written by
        /// GetObjectData.
        /// </summary>
        public bool ShowProfileSelectionAsOpen
        {
            get {  return this.m_showProfileSelectionAsOpen; }
            set { this.m_showProfileSelectionAsOpen = value; }
        }

        public bool ShowNewProfileDialogAsSaveAs
        {
            get { return this.m_showNewProfileDialogAsSaveAs; }
            set { this.m_showNewProfileDialogAsSaveAs = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The ordinary constructors only forward to the base, so every field keeps its declared
        /// default and the custom bar dictionary stays null.
        /// </summary>
        public ShellState(IStatePersistence statePersistenceProvider)
			: base(statePersistenceProvider)
		{
		}
        
        public ShellState()
		{
		}

		public ShellState(Guid taskId) : base(taskId)
		{
		}

		public ShellState(Guid taskId, string navGraph) : base(taskId, navGraph)
		{
		}

		public ShellState(Guid taskId, string navGraph, string currentView) : base(taskId, navGraph, currentView)
		{
		}

        public ShellState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
		{
	    }

        #endregion

        #region Methods
		private void startTaskHandler(string taskName, TaskArgumentsHolder taskArgumentHodler)
		{
			UIPManager.StartNavigationTask(taskName, taskArgumentHodler);
        }
        #endregion

        #region ShellState Properties

        /// <summary>
        /// A Property to temporarily hold the current profile name as look up string.
        /// </summary>
        public string CurrentProfileName
        {
            get { return this.m_currentProfileName; }
            set { this.m_currentProfileName = value; }
        }

        /// <summary>
        /// Assigning the current value does nothing. A different value is stored, the state is
        /// marked dirty, and USE_CLASSIC_ICONS is raised.
        /// </summary>
        public bool UseClassicIcons
        {
            get { return this.m_usingClassicIcons; }
            set
            {
                if (m_usingClassicIcons != value)
                {
                    this.m_usingClassicIcons = value;
                    this.m_isDirty = true;
                    FireStateChanged(USE_CLASSIC_ICONS);
                }
            }
        }

        /// <summary>
        /// Follows the same rule as UseClassicIcons: the dirty mark and the BACKGROUND_COLOR event
        /// happen only on a real change of colour.
        /// </summary>
        public Color BackgroundColor
        {
            get { return this.m_backgroundColor; }
            set
            {
                if (m_backgroundColor != value)
                {
                    this.m_backgroundColor = value;
                    this.m_isDirty = true;
                    FireStateChanged(BACKGROUND_COLOR);
                }
            }
        }

        /// <summary>
        /// A change is accepted only when the stored style is non-negative and the new value
        /// differs. With the default 2, setting 3 stores it, marks the state dirty and raises
        /// TOOLBAR_STYLE; setting 2 again does nothing.
        /// </summary>
        public int ToolbarStyle
        {
            get { return this.m_toolbarTypeStyle; }
            set
            {
                if (m_toolbarTypeStyle >= 0 && m_toolbarTypeStyle != value)
                {
                    this.m_toolbarTypeStyle = value;
                    this.m_isDirty = true;
                    FireStateChanged(TOOLBAR_STYLE);
                }
            }
        }

        /// <summary>
        /// The appearance setters raise this flag; nothing in this class clears it, so callers
        /// reset it through this setter.
        /// </summary>
        public bool IsDirty
        {
            get { return this.m_isDirty; }
            set { this.m_isDirty = value; }
        }

        public bool HasNotifiedFailedLoad
        {
            get { return this.m_hasNotifiedFailedLoad; }
            set { this.m_hasNotifiedFailedLoad = value; }
        }

        public bool IsShellDialog
        {
            get { return m_isShellDialog; }
            set { this.m_isShellDialog = value; }
        }

        public bool NewProfileLoaded
        {
            get { return this.m_newProfileLoaded; }
            set { this.m_newProfileLoaded = value; }
        }

        public AppBarDockStyle ShellDockState
        {
            get { return this.m_dockState; }
            set { this.m_dockState = value; }
        }

        /// <summary>
        /// Returns the live dictionary, which is null after the ordinary constructors unless a
        /// caller assigns one.
        /// </summary>
        public Dictionary<string, CustomBarState> SavedCustomBarState
        {
            get {  return this.m_customBarState; }
            set {  this.m_customBarState = value; }
        }

        public short ProfileVersion
        {
            get { return m_profileVersion; }
            set { this.m_profileVersion = value; }
        }

        #endregion ShellState Properties

        /// <summary>
        /// Marked serializable because instances are stored in the dictionary written under
        /// CUSTOM_BAR_STATE. Because it is a struct, a value read from that dictionary is a copy,
        /// so changing its properties has no effect until it is stored back.
        /// </summary>
        [Serializable()]
        public struct CustomBarState
        {
            private bool m_isCommandBar;
            private int m_barRow;
            private int m_barPosition;
            private string m_barName;
            private CommandBarDockState m_dockState;

            public CustomBarState(bool isCommandBar, int barRow, int barPosition,string barName, CommandBarDockState dockState)
            {
                this.m_barPosition = barPosition;
                this.m_barRow = barRow;
                this.m_isCommandBar = isCommandBar;
                this.m_barName = barName;
                this.m_dockState = dockState;
            }
            
            public int BarPosition
            {
                get { return this.m_barPosition; }
                set { this.m_barPosition = value; }
            }
            public int BarRow
            {
                get { return this.m_barRow; }
                set { this.m_barRow = value; }
            }
            public bool IsCommandBar
            {
                get { return this.m_isCommandBar; }
                set { this.m_isCommandBar = value; }
            }
            public string BarName
            {
                get { return this.m_barName; }
                set { this.m_barName = value; }
            }
            public CommandBarDockState DockState
            {
                get { return this.m_dockState; }
                set { this.m_dockState = value; }
            }
        }
    }
}
