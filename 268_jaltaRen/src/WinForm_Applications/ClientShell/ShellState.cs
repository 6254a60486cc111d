/*
 * Holds the client shell's saved window layout and user preferences as a UIProcess State that can
 * be serialized. GetObjectData writes each value under a string key, and the protected
 * deserialization constructor reads them back under the same keys. Some keys are read with
 * fallback defaults, so saved data that lacks them still loads. The appearance setters (classic
 * icons, background colour, always on top, toolbar style, ribbon visibility) act only when the
 * value changes; they then set IsDirty and raise FireStateChanged with the matching key. The other
 * properties are plain fields that raise no notification.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.WinForms.Controls.ExtenderProviders;
using Syncfusion.Windows.Forms.Tools;

namespace jaltaRen.WinForm_Applications.ClientShell
{
    /// <summary>
    /// Serialization goes through GetObjectData and the SerializationInfo constructor, so any new
    /// persisted field must be added to both under one key.
    /// </summary>
    [Serializable]
    public class ShellState : State
    {
        /// <summary>
        /// Used both as the initial page size and as the fallback when saved data has no page-size
        /// entry.
        /// </summary>
        private const int cDefaultPageSize = 500;
        /// <summary>
        /// These initializers also run before the deserialization constructor body, so any value
        /// that constructor fails to read keeps the default shown here.
        /// </summary>
        private Point m_location = new Point(0, 0);
        private Size m_size = new Size(400, 300);
        private bool m_statusVisible = true;
        private FormWindowState m_windowState = FormWindowState.Maximized;
        /// <summary>
        /// Readonly only guards the reference: the deserialization constructor replaces the list,
        /// and callers change its contents through ActiveTasks.
        /// </summary>
        private readonly ArrayList m_activeTasks = new ArrayList();
        /// <summary>
        /// Same ownership as m_activeTasks: the table is replaced on load and filled by callers
        /// through ActiveControlTasks.
        /// </summary>
        private readonly Hashtable m_activeControlTasks = new Hashtable();
        /// <summary>
        /// Filled by callers through BarVisibility and persisted under FORM_BAR_VISIBILITY.
        /// </summary>
        private readonly Hashtable m_barVisibility = new Hashtable();
        /// <summary>
        /// This flag and the three after it are never written by GetObjectData, so they reset to
        /// their defaults whenever the state is reloaded.
        /// </summary>
        private bool m_newProfileLoaded;
        private bool m_isShellDialog = false;
        private bool m_showNewProfileDialogAsSaveAs;
        private bool m_showProfileSelectionAsOpen;

        private string m_barState;
        /// <summary>
        /// Not persisted; like IsDirty and HasNotifiedFailedLoad, it lives only for the running
        /// session.
        /// </summary>
        private string m_currentProfileName = null;
        private bool m_usingClassicIcons;
        private Color m_backgroundColor = Color.WhiteSmoke;
        /// <summary>
        /// Stays at 2 on a fresh instance; the ToolbarStyle setter changes it only while the
        /// current value is zero or more.
        /// </summary>
        private int m_toolbarTypeStyle = 2;
        /// <summary>
        /// Set to true by the change-notifying setters; nothing in this class sets it back to
        /// false, so callers clear it through IsDirty.
        /// </summary>
        private bool m_isDirty = false;
        private bool m_hasNotifiedFailedLoad = false;
        private AppBarDockStyle m_dockState = AppBarDockStyle.None;
        private bool mHideWhenMinimized = false;
        /// <summary>
        /// A fresh instance starts at 99, but loaded data without a version entry gets 0, so the
        /// two cases can be told apart.
        /// </summary>
        private short m_profileVersion = 99;
        /// <summary>
        /// Null on a fresh instance; after loading it is either the saved dictionary or, if the key
        /// is missing, an empty one.
        /// </summary>
        private Dictionary<string, CustomBarState> m_customBarState = null;
        private bool mAlwaysOnTop = false;
        private int mPageSize = cDefaultPageSize;
        /// <summary>
        /// Defaults to true here and also when loaded data has no ContextMonitor entry.
        /// </summary>
        private bool m_contextMonitor = true;
        private bool m_contextPhone = false;
        private bool m_floatPhone = false;

        private bool mRibbonVisible = true;
        private bool mRibbonCollapsed = false;

        /// <summary>
        /// The public names serve both as serialization keys and as the names passed to
        /// FireStateChanged; NEW_PROFILE is only used as a notification name.
        /// </summary>
        public const string USE_CLASSIC_ICONS = "UseClassicIcons";
        public const string BACKGROUND_COLOR = "BackgroundColor";
        public const string TOOLBAR_STYLE = "ToolbarStyle";
        public const string NEW_PROFILE = "NewProfile";
        public const string STATUS_BAR = "StatusBar";
        public const string RibbonVisibility = "RibbonVisibility";

        /// <summary>
        /// Private serialization keys; each stored value is found only by this exact string.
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
        private const string CUSTOM_BAR_STATE = "CustomBarState";
        private const string PROFILE_VERSION = "ProfileVersion";
        /// <summary>
        /// Notification name raised by every indexer assignment.
        /// </summary>
        private const string PROFILE_NAME_CHANGE = "ProfileChanged";
        private const string cHideWhenMinized = "cHideWhenMinized";
        private const string cAlwaysOnTop = "AlwaysOnTop";
        private const string cPageSize = "PageSize";
        private const string CONTEXT_MONITOR = "ContextMonitor";
        private const string CONTEXT_PHONE = "ContextPhone";
        private const string FLOAT_PHONE = "FloatPhone";

        public const string mCustomCommandBar = "CustomCommandBar";
        private const string mHasMdiLayoutId = "HasMdiLayout";
        private const string mMdiLayoutId = "MdiLayout";
        private const string mRibbonCollapsedId = "RibbonCollapsed";

        public ShellState(IStatePersistence statePersistenceProvider) :
            base(statePersistenceProvider)
        {
        }

        // Constructor
        //**************

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true),
        System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags =
                                                            System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected ShellState(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
            // Any exception while reading is logged below and swallowed, so fields read before the
            // failure keep their loaded values and the rest keep their initializer defaults.
            try
            {
                // Wraps si; the one-argument GetObject overload is used for keys read without a
                // fallback, and the two-argument overload supplies a default when the key is
                // absent.
                SerializationInfoHelper sh = new SerializationInfoHelper(si);
                m_location = sh.GetObject<Point>(FORM_LOCATION);
                m_size = sh.GetObject<Size>(FORM_SIZE);
                m_statusVisible = sh.GetObject<bool>(FORM_STATUSBAR_VISIBLE);
                m_windowState = sh.GetObject<FormWindowState>(FORM_WINDOW_STATE);
                m_activeTasks = sh.GetObject<ArrayList>(FORM_ACTIVE_TASKS);
                m_barState = sh.GetObject<string>(FORM_BAR_STATE);
                mAlwaysOnTop = sh.GetObject<bool>(cAlwaysOnTop);
                m_barVisibility = sh.GetObject<Hashtable>(FORM_BAR_VISIBILITY);
                // The shared docking properties are kept in DockingState.SharedProperties, not in
                // a field of this object.
                DockingState.SharedProperties = sh.GetObject<Hashtable>(SHARED_PROPERTIES);
                m_toolbarTypeStyle = sh.GetObject<int>(TOOLBAR_STYLE);
                m_backgroundColor = sh.GetObject<Color>(BACKGROUND_COLOR);
                m_usingClassicIcons = sh.GetObject<bool>(USE_CLASSIC_ICONS);
                m_activeControlTasks = sh.GetObject<Hashtable>(FORM_ACTIVE_CONTROL_TASKS);
                // Listeners notified here see only the values read above; dock state, custom bars,
                // version, page size and the context and ribbon flags still hold their defaults at
                // this point.
                FireStateChanged(NEW_PROFILE);

                // These keys have explicit fallbacks, for example a missing page size gives 500
                // and a missing ribbon-collapsed flag gives false.
                m_dockState = sh.GetObject<AppBarDockStyle>(FORM_DOCK_STATE, AppBarDockStyle.None);
                m_customBarState = sh.GetObject(CUSTOM_BAR_STATE, new Dictionary<string, CustomBarState>());
                m_profileVersion = sh.GetObject(PROFILE_VERSION, (short)0);
                // A missing entry gives true, although a freshly constructed state starts with
                // false.
                mHideWhenMinimized = sh.GetObject(cHideWhenMinized, true);
                mPageSize = sh.GetObject(cPageSize, cDefaultPageSize);
                mRibbonCollapsed = sh.GetObject(mRibbonCollapsedId, false);

                // A null result is taken as the key being absent, so saved data without
                // ContextMonitor loads as true rather than false.
                if (sh.GetObject<object>(CONTEXT_MONITOR) == null)
                {
                    m_contextMonitor = true;
                }
                else
                {
                    m_contextMonitor = sh.GetObject<bool>(CONTEXT_MONITOR);
                }
                // Read without a fallback value, unlike ContextMonitor.
                m_contextPhone = sh.GetObject<bool>(CONTEXT_PHONE);
                m_floatPhone = sh.GetObject<bool>(FLOAT_PHONE);

                // Same absent-means-true rule as ContextMonitor: without a RibbonVisibility entry
                // the ribbon is shown.
                if (sh.GetObject<object>(RibbonVisibility) == null)
                {
                    mRibbonVisible = true;
                }
                else
                {
                    mRibbonVisible = sh.GetObject<bool>(RibbonVisibility);
                }
            }
            catch (System.Exception ex)
            {
                // Logs the message, source and stack trace without rethrowing, so a damaged
                // profile yields a partly loaded state instead of an error.
                Logger.Log(Level.Error, "{0} {1} {2}", ex.Message, ex.Source, ex.StackTrace);
            }
        }


        /// <summary>
        /// Leaves every field at its initializer default and calls the parameterless base
        /// constructor.
        /// </summary>
        public ShellState() { }

        /// <summary>
        /// This constructor and the overloads below only pass their arguments to the base State and
        /// leave all shell fields at their defaults.
        /// </summary>
        public ShellState(System.Guid taskId) :
            base(taskId)
        {
        }

        public ShellState(System.Guid taskId, string navGraph) :
          base(taskId, navGraph)
        {

        }

        public ShellState(System.Guid taskId, string navGraph, string currentView) :
            base(taskId, navGraph, currentView)
        {

        }

        public ShellState(System.Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence) :
            base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
        }

        #region Serialization Methods
        /// <summary>
        /// The keys written here must match those read in the SerializationInfo constructor, or the
        /// value falls back to its default on load.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the base State's data first, then the shell's own values.
            base.GetObjectData(info, context);
            info.AddValue(FORM_LOCATION, m_location);
            info.AddValue(FORM_SIZE, m_size);
            info.AddValue(FORM_STATUSBAR_VISIBLE, m_statusVisible);
            info.AddValue(FORM_WINDOW_STATE, m_windowState);
            info.AddValue(FORM_ACTIVE_TASKS, m_activeTasks);
            info.AddValue(FORM_ACTIVE_CONTROL_TASKS, m_activeControlTasks);
            info.AddValue(FORM_BAR_STATE, m_barState);
            info.AddValue(FORM_BAR_VISIBILITY, m_barVisibility);
            Hashtable sharedProperties = DockingState.SharedProperties;

            // see if we need to remove any non-serializable objects
            object[] keys = new object[sharedProperties.Keys.Count];
            // The keys are copied to an array first because removing entries from a Hashtable
            // while enumerating its Keys collection throws.
            sharedProperties.Keys.CopyTo(keys, 0);
            foreach (object key in keys)
            {
                // Any entry whose runtime type is not marked serializable is removed from the
                // table before it is written.
                if (sharedProperties[key].GetType().IsSerializable == false)
                {
                    sharedProperties.Remove(key);
                }
            }

            info.AddValue(SHARED_PROPERTIES, sharedProperties);
            info.AddValue(BACKGROUND_COLOR, m_backgroundColor);
            info.AddValue(TOOLBAR_STYLE, m_toolbarTypeStyle);
            info.AddValue(USE_CLASSIC_ICONS, m_usingClassicIcons);
            info.AddValue(FORM_DOCK_STATE, m_dockState);
            info.AddValue(CUSTOM_BAR_STATE, m_customBarState);
            info.AddValue(PROFILE_VERSION, m_profileVersion);
            // Written through the public getters, which return the same backing fields.
            info.AddValue(cAlwaysOnTop, AlwaysOnTop);
            info.AddValue(cHideWhenMinized, HideWhenMinimized);
            info.AddValue(cPageSize, PageSize);
            info.AddValue(CONTEXT_MONITOR, m_contextMonitor);
            info.AddValue(CONTEXT_PHONE, m_contextPhone);
            info.AddValue(FLOAT_PHONE, m_floatPhone);

            // Both ribbon flags are persisted, but only RibbonVisible raises a change notification
            // when set.
            info.AddValue(RibbonVisibility, mRibbonVisible);
            info.AddValue(mRibbonCollapsedId, mRibbonCollapsed);
        }
        #endregion

        #region ShellState Public Interface

        /// <summary>
        /// Plain store with no dirty flag or notification, unlike RibbonVisible.
        /// </summary>
        public bool RibbonCollapsed
        {
            get
            {
                return mRibbonCollapsed;
            }
            set
            {
                mRibbonCollapsed = value;
            }
        }



        /// <summary>
        /// Saved location of form
        /// </summary>
        public Point Location
        {
            get { return m_location; }
            set { m_location = value; }
        }

        /// <summary>
        /// Saved size of form
        /// </summary>
        public Size Size
        {
            get { return m_size; }
            set { m_size = value; }
        }

        /// <summary>
        /// Whether status bar was visible
        /// </summary>
        public bool StatusVisible
        {
            get { return m_statusVisible; }
            set { m_statusVisible = value; }
        }

        /// <summary>
        /// WindowState of form
        /// </summary>
        public FormWindowState WindowState
        {
            get { return m_windowState; }
            set { m_windowState = value; }
        }


        /// <summary>
        /// Collection of Active Task ids
        /// </summary>
        public ArrayList ActiveTasks
        {
            // Has no setter; callers add and remove task ids on the returned list in place.
            get { return m_activeTasks; }
        }

        /// <summary>
        /// Collection of Active Control Tasks
        /// </summary>
        public Hashtable ActiveControlTasks
        {
            get { return m_activeControlTasks; }
        }

        public string BarState
        {
            get { return m_barState; }
            set { m_barState = value; }
        }

        /// <summary>
        /// Hashtable of BarCodes and Visibility
        /// </summary>
        public Hashtable BarVisibility
        {
            // Has no setter; callers fill the returned table, and it is persisted as is.
            get { return m_barVisibility; }
        }

        /// <summary>
        /// Runtime-only, not written by GetObjectData.
        /// </summary>
        public bool ShowProfileSelectionAsOpen
        {
            get { return m_showProfileSelectionAsOpen; }
            set { m_showProfileSelectionAsOpen = value; }
        }

        public bool ShowNewProfileDialogAsSaveAs
        {
            get { return m_showNewProfileDialogAsSaveAs; }
            set { m_showNewProfileDialogAsSaveAs = value; }
        }

        /// <summary>
        /// Not persisted, so it is null again after the state is reloaded.
        /// </summary>
        public string CurrentProfileName
        {
            get { return m_currentProfileName; }
            set { m_currentProfileName = value; }
        }

        /// <summary>
        /// Assigning the current value does nothing; a real change sets IsDirty and raises
        /// USE_CLASSIC_ICONS for listeners.
        /// </summary>
        public bool UseClassicIcons
        {
            get { return m_usingClassicIcons; }
            set
            {
                if (m_usingClassicIcons != value)
                {
                    m_usingClassicIcons = value;
                    m_isDirty = true;
                    FireStateChanged(USE_CLASSIC_ICONS);
                }
            }
        }

        /// <summary>
        /// Compared with Color's != operator, so the same named colour assigned again raises no
        /// notification.
        /// </summary>
        public Color BackgroundColor
        {
            get { return m_backgroundColor; }
            set
            {
                if (m_backgroundColor != value)
                {
                    m_backgroundColor = value;
                    m_isDirty = true;
                    FireStateChanged(BACKGROUND_COLOR);
                }
            }
        }

        /// <summary>
        /// Same change-only pattern, raising the cAlwaysOnTop key as the notification name.
        /// </summary>
        public bool AlwaysOnTop
        {
            get { return mAlwaysOnTop; }
            set
            {
                if (mAlwaysOnTop != value)
                {
                    mAlwaysOnTop = value;
                    m_isDirty = true;
                    FireStateChanged(cAlwaysOnTop);
                }
            }
        }

        /// <summary>
        /// Updates only when the stored style is zero or more and differs from the new value; then
        /// marks dirty and raises TOOLBAR_STYLE.
        /// </summary>
        public int ToolbarStyle
        {
            get { return m_toolbarTypeStyle; }
            set
            {
                if (m_toolbarTypeStyle >= 0 && m_toolbarTypeStyle != value)
                {
                    m_toolbarTypeStyle = value;
                    m_isDirty = true;
                    FireStateChanged(TOOLBAR_STYLE);
                }
            }
        }

        /// <summary>
        /// Set by the notifying setters; cleared only when a caller assigns false here.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        public bool HasNotifiedFailedLoad
        {
            get { return m_hasNotifiedFailedLoad; }
            set { m_hasNotifiedFailedLoad = value; }
        }

        public bool IsShellDialog
        {
            get { return m_isShellDialog; }
            set { m_isShellDialog = value; }
        }

        public bool NewProfileLoaded
        {
            get { return m_newProfileLoaded; }
            set { m_newProfileLoaded = value; }
        }

        public AppBarDockStyle ShellDockState
        {
            get { return m_dockState; }
            set { m_dockState = value; }
        }

        /// <summary>
        /// May be null on a fresh instance, so callers need a null check before using it.
        /// </summary>
        public Dictionary<string, CustomBarState> SavedCustomBarState
        {
            get { return m_customBarState; }
            set { m_customBarState = value; }
        }

        public short ProfileVersion
        {
            get { return m_profileVersion; }
            set { m_profileVersion = value; }
        }

        public bool HideWhenMinimized
        {
            get { return mHideWhenMinimized; }
            set { mHideWhenMinimized = value; }
        }

        /// <summary>
        /// Stored without range checks; the default and the load fallback are both 500.
        /// </summary>
        public int PageSize
        {
            get { return mPageSize; }
            set { mPageSize = value; }
        }

        /// <summary>
        /// Every assignment raises PROFILE_NAME_CHANGE, whatever the key and even if the value is
        /// unchanged, and it does not set IsDirty.
        /// </summary>
        public override object this[string key]
        {
            set
            {
                base[key] = value;
                FireStateChanged(PROFILE_NAME_CHANGE);
            }
            get
            {
                return base[key];
            }
        }

        public bool ContextMonitor
        {
            get { return m_contextMonitor; }
            set { m_contextMonitor = value; }
        }

        public bool ContextPhone
        {
            get { return m_contextPhone; }
            set { m_contextPhone = value; }
        }

        public bool FloatPhone
        {
            get { return m_floatPhone; }
            set { m_floatPhone = value; }
        }

        /// <summary>
        /// The change-only setter marks the state dirty and raises RibbonVisibility.
        /// </summary>
        public bool RibbonVisible
        {
            get
            {
                return mRibbonVisible;
            }
            set
            {
                if (mRibbonVisible != value)
                {
                    mRibbonVisible = value;
                    m_isDirty = true;
                    FireStateChanged(RibbonVisibility);
                }
            }
        }


        #endregion

        #region CustomBarState

        // Used for Serialization
        // *************

        [Serializable]
        public struct CustomBarState
        {
            private bool m_isCommandBar;
            private int m_barRow;
            private int m_barPosition;
            private string m_barName;
            private CommandBarDockState m_dockState;

            /// <summary>
            /// Because CustomBarState is a struct, an entry read from SavedCustomBarState is a
            /// copy; property changes on it persist only when the copy is stored back into the
            /// dictionary.
            /// </summary>
            public CustomBarState(bool isCommandBar, int barRow, int barPosition, string barName, CommandBarDockState dockState)
            {
                m_barPosition = barPosition;
                m_barRow = barRow;
                m_isCommandBar = isCommandBar;
                m_barName = barName;
                m_dockState = dockState;
            }

            public int BarPosition
            {
                get { return m_barPosition; }
                set { m_barPosition = value; }
            }

            public int BarRow
            {
                get { return m_barRow; }
                set { m_barRow = value; }
            }

            public bool IsCommandBar
            {
                get { return m_isCommandBar; }
                set { m_isCommandBar = value; }
            }

            public string BarName
            {
                get { return m_barName; }
                set { m_barName = value; }
            }
            public CommandBarDockState DockState
            {
                get { return m_dockState; }
                set { m_dockState = value; }
            }
        }
        #endregion
    }
}
