/*
 * Serves as the base form for real-time monitor windows. It ties a monitor to its
 * MonitorController and the shared real-time client, greys out registered controls while the
 * connection is down, and switches info messages and alarm actions between live and auditor mode.
 * Initialize hooks state, docking and real-time events, creates the monitor and calls
 * SetupListeners. Derived monitors override SetupListeners, and it runs again when displayed
 * devices change or the connection returns. Context-menu builders are registered with a shared
 * provider and answer only for this monitor. Closing and Dispose undo these subscriptions, and
 * Dispose destroys the monitor only once.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using Xceed.Grid;
using Xceed.Grid.Collections;
using jaltaRen.Realtime;
using System.Drawing;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.RTStream;
using jaltaRen.Interfaces.MiTAI;
using System.Threading;
using System.Collections;
using jaltaRen.Lookup;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl;
using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Properties;
using jaltaRen.Alarms.Common;
using System.Collections.Specialized;
using jaltaRen.RTClient;
using System.Collections.Generic;
using static jaltaRen.WinForm_Applications.ClientShell.Configuration.App;
using jaltaRen.CCS.Client.TimebarView;
using jaltaRen.WinForms.Monitors.Charts;
using jaltaRen.WinForms.Monitors.Reusable;
using jaltaRen.Common;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.WinForms.Controls;
using DevExpress.XtraEditors;
using Strings = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings;
using ShellResources = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Derived monitors supply listeners, device objects, menu handlers and extra menu items by
    /// overriding the virtual members. The base keeps connection greying, auditor handling and
    /// alarm bookkeeping around them.
    /// </summary>
    public class MonitorBase : WindowsFormView, IClientForm, ISynchReceiver
    {
        #region "Constants"

        /// <summary>
        /// Column name from which ResetRowVisibility(DataRowList, string) reads each row's device
        /// Guid in the state's default DataView.
        /// </summary>
        public const string cPkey = "Pkey";

        #endregion

        /// <summary>
        /// Started by DisableGrids and stopped by EnableGrids.
        /// </summary>
        private System.Windows.Forms.Timer tmrRealTimeState;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;

        #region Members

        private System.ComponentModel.IContainer components;
        protected readonly System.Resources.ResourceManager m_rm;
        protected jaltaRen.Windows.Forms.Controls.InformationDisplayControl infoDisplayControl;
        /// <summary>
        /// this boolean is true if realtime is connected, false otherwise
        /// this boolean answers the question: Should grids be enabled?
        /// it is true if they should and false otherwise
        /// </summary>
        private bool m_bisConnected = true;
        /// <summary>
        /// Set once Dispose has torn down listeners and destroyed the monitor, so a repeated
        /// Dispose(true) does neither again.
        /// </summary>
        protected bool m_bMonitorDestroyed;

        /// <summary>
        /// Alpha (0 to 255) of the grey fill drawn over affected controls while disconnected. At
        /// 160 the fill covers about 63% of what lies beneath, and EnableGrids resets it to 0.
        /// </summary>
        private int m_iAlphaLevel;
        /// <summary>
        /// Controls whose Paint event is hooked by SetRealTimeStatusControl. It is null until that
        /// method is called, and while null InvalidateAffectedControls does nothing.
        /// </summary>
        private List<Control> m_controlsToAffect;
        private readonly ClientFormErrorStateCollection m_errorStateCollection;
        /// <summary>
        /// When false, checkReplayMode brings panel1 over the monitor in auditor mode. It is set
        /// through WorksInAuditorMode.
        /// </summary>
        private bool m_bWorksInAuditor = true;
        /// <summary>
        /// Last Form parent whose LocationChanged is hooked, kept so the hook can be removed on
        /// reparenting or closing.
        /// </summary>
        private Form m_oldParent;
        /// <summary>
        /// Maps an agent PKey to the path Guid seen for it in agent state events.
        /// RealTime_AgentStateChanged fills it, and it is handed to the DeviceControl menus.
        /// </summary>
        private readonly Dictionary<Guid, Guid> m_agentPathQueueAssociation;
        protected ContextMenuStrip contextMenuStrip;
        /// <summary>
        /// Filled by ProcessCallback during GetControl; it stays IntPtr.Zero until a matching
        /// window is found.
        /// </summary>
        protected IntPtr m_MainWindowHandle;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <b>MonitorBase</b> class.
        /// </summary>
        public MonitorBase()
        {
            // Must run first, because infoDisplayControl is created here and its event is hooked a
            // few lines below.
            InitializeComponent();

            m_rm = Strings.ResourceManager;

            m_agentPathQueueAssociation = new Dictionary<Guid, Guid>();
            infoDisplayControl.MessageLinkClicked += infoDisplayControl_MessageLinkClicked;
            m_errorStateCollection = new ClientFormErrorStateCollection();

            SizeChanged += MonitorBase_SizeChanged;
            LocationChanged += MonitorBase_LocationChanged;
            ParentChanged += MonitorBase_ParentChanged;
            Closing += MonitorBase_Closing;
            // The registry receives device-control results that ClientAck queues by client message
            // tag. It is started here, before Initialize subscribes ClientAck.
            CommandList = new AsyncCommandRegistry();
            CommandList.ThreadStart();
        }
        

        #region IClientForm Members

        public event BringToFrontHanlder BringClientFormToFront;
        public event StartNewTaskHandler OnStartNewTask;

        /// <summary>
        /// Passes this form to the handlers and does nothing when none is attached.
        /// </summary>
        public virtual void FireBringClientToFront()
        {
            if (BringClientFormToFront != null)
                BringClientFormToFront(this);
        }

        public virtual void FireOnStartNewTask(object sender, string navGraph, object args)
        {
            if (OnStartNewTask != null)
                OnStartNewTask(sender, navGraph, args);
        }

        #endregion

        public ClientFormErrorStateCollection ErrorStates
        {
            get { return m_errorStateCollection; }
        }

        /// <summary>
        /// Null when the controller is not a MonitorController. Initialize, the alarm helpers and
        /// the context-menu builders dereference it without a check, so they require one to be
        /// assigned.
        /// </summary>
        public MonitorController MonitorController
        {
            get
            {
                return Controller as MonitorController;
            }
        }

        /// <summary>
        /// Order matters here. The base call attaches the controller. Task parameters are copied
        /// only if the state has none yet. CreateMonitor runs before SetupListeners, so listeners
        /// register against a created monitor. A client that is disconnected at start only sets the
        /// grey level and repaints controls already registered; unlike DisableGrids, it neither
        /// starts the timer nor disables the form.
        /// </summary>
        public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
        {
            // Call the base so that ViewContextChanged is called if a MonitorController exists
            base.Initialize(args, settings);

            // Add the property values to the Monitor State
            if (args != null && MonitorController.MonitorState.Parameters == null)
                MonitorController.MonitorState.Parameters = args.TaskArguments as StringDictionary;

            // Add a reference to the monitor in the monitor state
            MonitorController.MonitorState.Monitor = this;

            // Listen for changes in the Shared Docking State
            DockingState.GlobalSharedPropertyChanged += DockingState_GlobalSharedPropertyChanged;
            // Applies the current global hour, time and day formats once; later changes arrive
            // through DockingState_GlobalSharedPropertyChanged. A null property leaves that format
            // as it is.
            setHourFormat(DockingState.GetGlobalProperty("PFHourFormat"));
            setTimeFormat(DockingState.GetGlobalProperty("PFTimeFormat"));
            setDayFormat(DockingState.GetGlobalProperty("PFDayFormat"));

            // Listen for the changes in the state, namely IntervalsToDisplay, DevicesToDisplay, and/or LastUpdate
            Controller.State.StateChanged += StateStateChanged;

            // Base class will handle the message registration
            MonitorController.CreateMonitor();

            // Removed again in TeardownListeners. An override of TeardownListeners that does not
            // call the base leaves this handler attached.
            RealTimeFactory.GetRealtimeClient().Acknowledgement += new Action<SrvrAckEventArgs>(ClientAck);
            // Call this public method that must be implemented by all inheritors
            SetupListeners();

            IRealTimeClient rTClient = RealTimeFactory.GetRealtimeClient();
            if (!rTClient.IsConnected)
            {
                m_bisConnected = false;
                // Same level as DisableGrids uses, so a monitor opened while disconnected looks
                // like one that lost the connection.
                m_iAlphaLevel = 160;
                InvalidateAffectedControls();
            }

            // Listen for changes in real time so the clear link and control usage can be disabled/enabled
            rTClient.Connected += Realtime_Connected;
            // These subscriptions are removed in MonitorBase_Closing.
            rTClient.Disconnected += Realtime_Disconnected;
            rTClient.ReplayModeChanged += new EventHandler(MonitorBase_ReplayModeChanged);
            rTClient.AgentStateChanged += new EventHandler<AgentStateChangedEventArgs>(RealTime_AgentStateChanged);

            // Check to see if there is devices set for this monitor
            if (MonitorController.MonitorState.GetDisplayedDevices().Count == 0 && !MonitorCanContainNoDevice)
            {
                // Show another information display message
                showNoDeviceMessage();
            }
            else
            {
                // There are display devices so make sure the check
                // for replay mode happens -- not otherwise
                checkReplayMode();
            }

            // Each builder returns null unless this monitor is the sender, so requests raised for
            // other monitors get no menu from this one.
            ContextFunctionalityProvider.GetInstance().RegisterForShowMonitorContextMenuEvent(enableProperties);
            ContextFunctionalityProvider.GetInstance().RegisterForShowMonitorContextMenuEvent(enableAlarms);
            ContextFunctionalityProvider.GetInstance().RegisterForShowDeviceContextMenuEvent(enableDeviceControl);
            // Runs after every registration; the base version adds nothing to the strip.
            this.initContextMenu(contextMenuStrip);
        }

        /// <summary>
        /// The base ignores assignments and always reports false.
        /// </summary>
        public virtual bool ContainsTimeAlarms
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// When false, a monitor with no displayed devices shows the no-device message at
        /// Initialize instead of checking replay mode.
        /// </summary>
        public virtual bool MonitorCanContainNoDevice { get { return false; } }

        /// <summary>
        /// This flag indicates if the add remove device menu item should be visible on this monitor
        /// The default is to show the menu item.
        /// </summary>
        public virtual bool ShowAddRemoveDevices { get { return true; } }
        /// <summary>
        /// When overridden to return false, enableProperties leaves out the print item.
        /// </summary>
        public virtual bool ShowPrintMonitor { get { return true; } }

        /// <summary>
        /// Set by the constructor; ClientAck checks it for null because it can be assigned
        /// publicly.
        /// </summary>
        public IAsyncCommandRegistry CommandList { get; set; }

        /// <summary>
        /// Callback for window enumeration. For a window whose owning process id equals lParam and
        /// that maps to a WinForms Form, it stores the application's main form handle rather than
        /// hWnd and returns false, which stops an EnumWindows enumeration. Otherwise it returns
        /// true to continue. If MainForm is null, a matching window is skipped.
        /// </summary>
        public bool ProcessCallback(IntPtr hWnd, IntPtr lParam)
        {

            bool retVal = true;
            uint lpdwProcessId;
            ProcessUtil.GetWindowThreadProcessId(hWnd, out lpdwProcessId);

            // The uint process id and the int are both widened to long for this comparison.
            if (lpdwProcessId == (int)lParam)
            {
                Control control = FromHandle(hWnd);
                if (control is Form
                    && jaltaRen.WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm != null)
                {
                    m_MainWindowHandle = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm.Handle;
                    retVal = false;
                }
            }

            return retVal;

        }


        /// <summary>
        /// After enumeration, m_MainWindowHandle holds the main form handle if any window matched,
        /// otherwise its earlier value. Control.FromHandle returns null when no control owns that
        /// handle, including IntPtr.Zero.
        /// </summary>
        public Control GetControl()
        {
            ProcessUtil.EnumWindows(new ProcessUtil.EnumWindowsProc(ProcessCallback));
            return Control.FromHandle(m_MainWindowHandle);
        }



        #region "Member Functions"

        /// <summary>
        /// Returns the live dictionary, not a copy, so callers see later additions and can change
        /// it.
        /// </summary>
        public Dictionary<Guid, Guid> GetAgentPathQueueAssociation()
        {
            return m_agentPathQueueAssociation;
        }

        /// <summary>
        /// Keeps only the rows whose first primary-key column holds a displayed device Guid. A
        /// table without a primary key throws IndexOutOfRangeException at PrimaryKey[0]. Example:
        /// with displayed devices {A, B} and rows keyed A and C, the view holds only the A row.
        /// </summary>
        protected DataView CreateGridSourceFrom(DataTable aDataTable)
        {
            string lPrimaryKey = aDataTable.PrimaryKey[0].ColumnName;
            IList<Guid> lDisplayedDevices = MonitorController.MonitorState.GetDisplayedDevices();

            var lf = from lDataRow in aDataTable.AsEnumerable()
                     where lDisplayedDevices.Contains(lDataRow.Field<Guid>(lPrimaryKey))
                     select lDataRow;
            return lf.AsDataView();
        }

        /// <summary>
        /// Before closing, every alarm action is undone and disabled, colour actions included
        /// because inAuditor is false. This step is skipped when no MonitorController is attached.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if(MonitorController != null)
                stopAlarmActions(false, null);
            base.OnFormClosing(e);
        }

        /// <summary>
        /// The state listener is unhooked on every disposing call that has a controller.
        /// TeardownListeners and DestroyMonitor run only the first time, guarded by
        /// m_bMonitorDestroyed. Calls with aIsDisposing false go straight to the base.
        /// </summary>
        protected override void Dispose(bool aIsDisposing)
        {
            if (aIsDisposing && Controller!=null)
            {
                Controller.State.StateChanged -= StateStateChanged;

                if (!m_bMonitorDestroyed)
                {
                    // Release any events listeners
                    TeardownListeners();

                    // Destroy the monitor and associated resources
                    if (MonitorController != null)
                        MonitorController.DestroyMonitor();

                    m_bMonitorDestroyed = true;
                }
            }

            // Call the base
            base.Dispose(aIsDisposing);
        }

        protected void SetRealTimeStatusControl(Control controlToAffect)
        {
            List<Control> controlsToAffect = new List<Control> { controlToAffect };
            SetRealTimeStatusControl(controlsToAffect);
        }

        /// <summary>
        /// The given list becomes m_controlsToAffect, and each control's Paint event is hooked. For
        /// a TimebarView, the field is replaced by a new list of that control's leaf descendants,
        /// whose Paint events are hooked as well. The foreach keeps walking the list passed in,
        /// because it evaluated the collection once. The TimebarView itself still gets the Paint
        /// hook but is not in the new list.
        /// </summary>
        protected void SetRealTimeStatusControl(List<Control> controlsToAffect)
        {
            m_controlsToAffect = controlsToAffect;
            foreach (Control c in m_controlsToAffect)
            {
                if (c is TimebarView) //This is because an ElementHost by default contains an ElementHost which itself contains a wpf UserControl
                {
                    m_controlsToAffect = new List<Control>();
                    recursivePaintHook(c);
                }

                c.Paint += new PaintEventHandler(m_controlToAffect_Paint);
            }

        }

        /// <summary>
        /// Walks depth first: only controls with no children are added and hooked, and containers
        /// are walked but not hooked. Example: a TimebarView holding an ElementHost with no
        /// WinForms children adds just that ElementHost, which then takes the ElementHost branch of
        /// the paint handler.
        /// </summary>
        private void recursivePaintHook(Control control)
        {
            if (control.Controls.Count == 0)
            {
                m_controlsToAffect.Add(control);
                control.Paint += new PaintEventHandler(m_controlToAffect_Paint);
            }
            else
            {
                foreach (Control c in control.Controls)
                {
                    recursivePaintHook(c);
                }
            }
        }

        /// <summary>
        /// Builds the agent Path Queue association
        /// Any client that needs this association can call GetAgentPathQueueAssociation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RealTime_AgentStateChanged(object sender, AgentStateChangedEventArgs e)
        {
            // Only events with EventState 3 or 12 are used. The first non-empty path seen for a
            // PKey is kept, later paths for that PKey are ignored, and entries are never removed,
            // so the map only grows.
            if (e.Stats.EventState == 3 || e.Stats.EventState == 12)
            {
                if (!m_agentPathQueueAssociation.ContainsKey(e.Stats.PKey) && e.Stats.Path != Guid.Empty)
                {
                    m_agentPathQueueAssociation.Add(e.Stats.PKey, e.Stats.Path);
                }
            }
        }

        #region "Receiver Stuff"
        #endregion
        #endregion

        #region "Member Functions For OverRide"

        /// <summary>
        /// A derived monitor calls this to say whether it stays usable in auditor mode. Initialize
        /// calls checkReplayMode, which reads the flag, so it must be set before Initialize to
        /// apply at startup.
        /// </summary>
        protected void WorksInAuditorMode(bool worksInAuditor)
        {
            m_bWorksInAuditor = worksInAuditor;
        }

        /// <summary>
        /// Overrides must return the monitor's device objects whenever monitor-wide alarms (key
        /// Guid.Empty) exist, because ClearAllAlarms and stopAlarmActions enumerate this then.
        /// DataRowView items are unwrapped to their Row by the callers.
        /// </summary>
        protected virtual IEnumerable GetDeviceObjects()
        {
            throw new NotSupportedException("Base monitor class does not implement getDeviceObjects");
        }

        /// <summary>
        /// Reacts only to the "DisplayedDevices" key. Removed devices first go through
        /// stopAlarmActions with their Guid. Then the no-device message is shown, or replay mode is
        /// rechecked and SetupListeners runs again, so SetupListeners overrides must cope with
        /// repeated calls. Unlike Initialize, the empty case here does not consult
        /// MonitorCanContainNoDevice.
        /// </summary>
        protected virtual void StateStateChanged(object aSender, StateChangedEventArgs aArgs)
        {
            if (aArgs.Key == "DisplayedDevices")
            {
                MonitorStateChangedEventArgs lMonitorStateChangedEventArgs = aArgs as MonitorStateChangedEventArgs;
                if (lMonitorStateChangedEventArgs != null)
                {
                    foreach (Guid item in lMonitorStateChangedEventArgs.DisplayedDevicesRemoved)
                    {
                        stopAlarmActions(false, item);
                    }
                }
                if (MonitorController.MonitorState.GetDisplayedDevices().Count == 0)
                {
                    showNoDeviceMessage();
                }
                else
                {
                    checkReplayMode();

                    SetupListeners();
                }
            }
        }

        #region "Events"
        /// <summary>
        /// Virtual Event handler for Add/Remove items clicked.  Default is to ask the controller to show the device selection form,
        /// but you can override this function if custom behavior is needed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void AddRemoveItem_Click(object sender, System.EventArgs e)
        {
            MonitorController.ShowDeviceSelection();
        }
        #endregion

        #region "Events Registration"
        /// <summary>
        /// Any registration of realtime events should happen in this function.  This function is called upon a state change to the 
        /// MonitorRTState.DevicesToDisplay.
        /// </summary>
        protected virtual void SetupListeners()
        {
            // To be implemented by the inheritors
        }
        /// <summary>
        /// De-register all the events for the grids so no further events are sent to the grid.
        /// </summary>
        protected virtual void TeardownListeners()
        {
            // Wrapping ClientAck in a new delegate still removes the earlier subscription, because
            // delegates with the same target and method compare equal. Overrides should call the
            // base so that ClientAck and the Closing handler are detached.
            RealTimeFactory.GetRealtimeClient().Acknowledgement -= new Action<SrvrAckEventArgs>(ClientAck);
            // To be implemented by the inheritors
            Closing -= new System.ComponentModel.CancelEventHandler(MonitorBase_Closing);
        }
        #endregion

        #region "Context Menu Helper Functions"
        /// <summary>
        /// Add the context menu items to the context menu list
        /// </summary>
        protected virtual void initContextMenu(ContextMenuStrip aContextMenuStrip)
        {
        }
        /// <summary>
        /// Enable the common properties context menu item. This adds the add/remove menu item, the properties menu item, and the print menu item
        /// </summary>
        protected ShowContextMenuEventReturnData? enableProperties(object sender)
        {
            // Builds a fresh menu on each request: add/remove devices if ShowAddRemoveDevices,
            // then properties, then print without an image if ShowPrintMonitor. The menu is tagged
            // eMonitorProperties.
            ShowContextMenuEventReturnData? contextMenu = null;

            if (sender == this)
            {
                ContextMenuStrip menu = new ContextMenuStrip();

                if (ShowAddRemoveDevices)
                {
                    menu.Items.Add(Strings.AddRemoveDevice_Text, ShellResources.queue, new EventHandler(AddRemoveItem_Click));
                }
                menu.Items.Add(Strings.Properties_Text, ShellResources.preferences, new EventHandler(PropertiesItem_Click));
                if (ShowPrintMonitor)
                {
                    menu.Items.Add(Strings.PrintGridItem_Text, null, new EventHandler(PrintGridItem_Click));
                }
                contextMenu = new ShowContextMenuEventReturnData(menu, MenuTypeOrder.eMonitorProperties);
            }

            return contextMenu;
        }

        protected ShowContextMenuEventReturnData? enableAlarms(object sender)
        {
            ShowContextMenuEventReturnData? contextMenu = null;

            if (sender == this)
            {
                ContextMenuStrip menu = new ContextMenuStrip();

                // Both items call virtual handlers that do nothing in the base class.
                menu.Items.Add(Strings.ClearAlarmsMenu, ShellResources.alarmclock_stop, new EventHandler(ClearAlarmsItem_Click));
                menu.Items.Add(Strings.SetAlarm_Text, ShellResources.alarmclock_run, new EventHandler(AlarmItem_Click));

                contextMenu = new ShowContextMenuEventReturnData(menu, MenuTypeOrder.eAlarms);
            }

            return contextMenu;
        }

        protected ShowContextMenuEventReturnData? enableDeviceControl(
                object sender,
                DeviceTypes deviceType,
                Guid deviceId,
                string extension,
                sbyte deviceState)
        {
            ShowContextMenuEventReturnData? contextMenu = null;

            if (sender == this)
            {
                // The equality check above guarantees that sender is this monitor, so the cast
                // cannot fail.
                MonitorBase clickedMonitor = (MonitorBase)sender;

                ContextMenuStrip menu = new ContextMenuStrip();
                bool isNotLicensedForAnyMedia = false;

                if (MonitorController.MonitorState.LicenseInformation != null)
                {
                    // True only when license information exists and grants voice while granting
                    // none of chat, email or open media; with no license information it stays
                    // false. Example: voice only gives true; voice and email gives false; nothing
                    // licensed gives false.
                    isNotLicensedForAnyMedia = (!MonitorController.MonitorState.LicenseInformation.IsLicensedForChat
                                && !MonitorController.MonitorState.LicenseInformation.IsLicensedForEmail
                                && !MonitorController.MonitorState.LicenseInformation.IsLicensedForOpenMedia
                                && MonitorController.MonitorState.LicenseInformation.IsLicensedForVoice);
                }

                // DeviceControl fills the menu items, using the agent path map collected from
                // agent state events.
                DeviceControl.InitializeContextMenu(clickedMonitor,
                                                                menu,
                                                                deviceType,
                                                                deviceId,
                                                                m_agentPathQueueAssociation,
                                                                extension,
                                                                isNotLicensedForAnyMedia);

                contextMenu = new ShowContextMenuEventReturnData(menu, MenuTypeOrder.eDeviceControl);
            }

            return contextMenu;
        }
        #region Protected Methods
        #region Events
        /// <summary>
        /// The base click handlers do nothing; derived monitors override the ones they offer.
        /// </summary>
        protected virtual void AlarmItem_Click(object sender, System.EventArgs e) { }
        protected virtual void PropertiesItem_Click(object sender, System.EventArgs e) { }
        protected virtual void ClearAlarmsItem_Click(object sender, System.EventArgs e) { }
        protected virtual void PrintGridItem_Click(object sender, System.EventArgs e) { }
        #endregion
        /// <summary>
        /// Each grid row's Index is used as a position in the default view of the table named by
        /// the first row's ParentGrid.DataMember. All rows must therefore come from one grid whose
        /// row order matches that view. The key is read from the cPkey column, and Visible is
        /// assigned only when it differs from the current value. An empty list does nothing.
        /// </summary>
        protected void ResetRowVisibility(DataRowList aRowList, string aPkeyColumnName)
        {
            IDictionary<Guid, Guid> lDevices = MonitorController.MonitorState.GetIndexedDisplayedDevices();
            DataView lDataView = null;
            bool lShouldBeVisible;

            foreach (Xceed.Grid.DataRow lDataRow in aRowList)
            {
                if (lDataView == null)
                {
                    lDataView = MonitorController.MonitorState.DeviceData.Tables[lDataRow.ParentGrid.DataMember].DefaultView;
                }

                lShouldBeVisible = lDevices.ContainsKey((Guid)lDataView[lDataRow.Index][cPkey]);
                if (lDataRow.Visible != lShouldBeVisible)
                {
                    lDataRow.Visible = lShouldBeVisible;
                }

            }

        }

        protected void ResetRowVisibility(Xceed.Grid.DataRow aRow, string aPkeyColumnName)
        {
            // Reads the key from the named cell; a null or non-Guid value makes the cast throw.
            aRow.Visible = MonitorController.MonitorState.GetIndexedDisplayedDevices().ContainsKey((Guid)aRow.Cells[aPkeyColumnName].Value);
        }

        #endregion

        #region Real Time Related Helper Methods
        /// <summary>
        /// Recreates the monitor and listeners before re-enabling. If these steps throw
        /// NotConnectedException, it is logged and the grids stay disabled; any other exception
        /// propagates.
        /// </summary>
        protected virtual void realTimeConnected()
        {
            try
            {
                MonitorController.CreateMonitor();

                SetupListeners();
                EnableGrids();
            }
            catch (NotConnectedException nce)
            {
                Logger.Log(Level.General, nce);
            }
        }

        /// <summary>
        /// Only greys and disables the form; listeners stay registered.
        /// </summary>
        protected virtual void realTimeDisconnected()
        {
            DisableGrids();
        }
        #endregion
        #endregion
        #endregion

        #region "SignalR gains"

        /// <summary>
        /// Marshals the same way as the real-time handlers. SignalRConnected only re-enables the
        /// grids; it does not recreate the monitor or listeners as realTimeConnected does.
        /// </summary>
        protected void SignalRDisconnected()
        {
            CccObjectModel.Invoke(new MethodInvoker(DisableGrids));
        }

        protected void SignalRConnected()
        {
            CccObjectModel.Invoke(new MethodInvoker(EnableGrids));
        }

        #endregion

        /// <summary>
        /// Handles acknowledgements for DeviceCtrlMsg only. The result starts as -2 cast to
        /// MITAI_RETURN_CODE. MiTAI codes are cast directly, an application error with RC 1 becomes
        /// eSTATE_VIOLATION, and device-control server codes become RTServerReturnCode. A result
        /// still equal to the starting value is dropped, including a MiTAI RC of -2. A boxed
        /// RTServerReturnCode never equals that boxed value because the types differ, so it is
        /// always queued, keyed by ClientMsgTag.
        /// </summary>
        private void ClientAck(SrvrAckEventArgs e)
        {
            //Here we are listening for responses to forced states
            if (e.Msg.OriginatingMessage is DeviceCtrlMsg)
            {
                object result = unchecked((MITAI_RETURN_CODE)(-2));

                if (e.Msg.RCType == RealtimeRCType.MiTAI)
                {
                    result = (MITAI_RETURN_CODE)e.Msg.RC;
                }
                else if (e.Msg.RCType == RealtimeRCType.eAppError && e.Msg.RC == 1)
                {
                    result = MITAI_RETURN_CODE.eSTATE_VIOLATION;
                }
                else if (e.Msg.RCType == RealtimeRCType.RTSERVER_DEVICECTRL)
                {
                    result = (RTServerReturnCode)e.Msg.RC;
                }

                if (CommandList != null && !object.Equals(result, unchecked((MITAI_RETURN_CODE)(-2))))
                    CommandList.Enqueue(e.Msg.ClientMsgTag, result);
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitorBase));
            this.infoDisplayControl = new jaltaRen.Windows.Forms.Controls.InformationDisplayControl();
            this.tmrRealTimeState = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // infoDisplayControl
            // 
            this.infoDisplayControl.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.infoDisplayControl, "infoDisplayControl");
            this.infoDisplayControl.Icon = ((System.Drawing.Image)(resources.GetObject("infoDisplayControl.Icon")));
            this.infoDisplayControl.LinkEnabled = true;
            this.infoDisplayControl.Name = "infoDisplayControl";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.AllowMerge = false;
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // MonitorBase
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.infoDisplayControl);
            this.KeyPreview = true;
            this.Name = "MonitorBase";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Event Handler Functions

        /// <summary>
        /// The link is enabled only by the no-device message, so clicks reach here from that state.
        /// </summary>
        private void infoDisplayControl_MessageLinkClicked(object sender, EventArgs e)
        {
            // Force the device selection form to show.
            MonitorController.ShowDeviceSelection();
        }

        /// <summary>
        /// Invalidate queues a repaint, so each control later runs m_controlToAffect_Paint with the
        /// current alpha and connection flag.
        /// </summary>
        private void InvalidateAffectedControls()
        {
            if (m_controlsToAffect != null)
            {
                foreach (Control c in m_controlsToAffect)
                {
                    c.Invalidate();
                }
            }
        }

        private void Realtime_Connected(object sender, EventArgs e)
        {
            // Invoke the event handler onto the main process thread (if required)
            CccObjectModel.Invoke(new MethodInvoker(realTimeConnected));
        }

        private void Realtime_Disconnected(object sender, EventArgs e)
        {
            // Invoke the event handler onto the main process thread (if required)
            CccObjectModel.Invoke(new MethodInvoker(realTimeDisconnected));
        }

        /// <summary>
        /// The flag and alpha change before the invalidate, so the repaint sees the connected state
        /// and chart monitors are told they are reconnected.
        /// </summary>
        private void EnableGrids()
        {
            tmrRealTimeState.Stop();

            m_bisConnected = true;
            m_iAlphaLevel = 0;
            InvalidateAffectedControls();
            Enabled = true;
        }

        private void DisableGrids()
        {
            m_bisConnected = false;
            // The overlay is set to alpha 160 here, and the timer is started. The paint handler
            // uses m_iAlphaLevel for the grey fill.
            m_iAlphaLevel = 160;
            InvalidateAffectedControls();
            tmrRealTimeState.Start();
            // Disabling the form blocks input to every child, not only to the greyed controls.
            Enabled = false;
        }

        private void MonitorBase_ReplayModeChanged(object sender, EventArgs e)
        {
            checkReplayMode();
        }

        /// <summary>
        /// A missing property (null) means live mode. Convert.ToBoolean treats a nonzero number as
        /// true. In auditor mode, panel1 covers only monitors that do not work in auditor, and
        /// non-colour actions are disabled and undone. In live mode, the message and panel are
        /// hidden and every action's Disabled flag is cleared, including actions disabled for other
        /// reasons.
        /// </summary>
        private void checkReplayMode()
        {
            //get the replay mode flag from the state, returns a 1 if it is in replay otherwise
            //we are in realtime mode and the state does not exist.
            object oAuditorMode = MonitorController.MonitorState.GetSharedProperty("IsInAuditorMode", true);
            bool bIsInAuditor = (oAuditorMode != null) && Convert.ToBoolean(oAuditorMode);

            if (bIsInAuditor)
            {
                showInAuditorMessage();

                if (!m_bWorksInAuditor)
                {
                    panel1.Visible = true;
                    panel1.BringToFront();
                }

                disableNonAuditorAlarms();
            }
            else
            {
                infoDisplayControl.HideMessage();
                panel1.Visible = false;

                enableAllAlarms();
            }
        }

        /// <summary>
        /// Undoes what this monitor's alarms did, leaving them enabled: the monitor-wide alarms
        /// (under Guid.Empty) on each device object shown, the others on their own device.
        /// </summary>
        protected void ClearAllAlarms()
        {
            if (MonitorController.MonitorState.Alarms.Contains(Guid.Empty))
            {
                foreach (Alarm alarm in (AlarmCollection)MonitorController.MonitorState.Alarms[Guid.Empty])
                {
                    foreach (object deviceObject in GetDeviceObjects())
                    {
                        alarm.UnperformActions(deviceObject is DataRowView ? ((DataRowView)deviceObject).Row : deviceObject);
                    }
                }
            }
            else
            {
                foreach (Alarm alarm in MonitorController.MonitorState.Alarms.Values.Cast<AlarmCollection>()
                    .SelectMany(alarmCollection => alarmCollection.Cast<Alarm>()))
                {
                    alarm.UnperformActions();
                }
            }
        }

        private void disableNonAuditorAlarms()
        {
            // Passing inAuditor true keeps colour actions running and stops only the others.
            stopAlarmActions(true, null);
        }

        /// <summary>
        /// If monitor-wide alarms (key Guid.Empty) exist, only they are processed. With no
        /// deviceID, each selected action is disabled and undone for every device object; with a
        /// deviceID, it is only undone for that device and stays enabled. Without monitor-wide
        /// alarms, a deviceID stops only that device's alarms if it has any, and no deviceID stops
        /// the alarms under every key. Example: with inAuditor true, a colour action and one other
        /// action, only the other action is affected.
        /// </summary>
        private void stopAlarmActions(bool inAuditor, object deviceID)
        {
            // Check to see if there is any alarms associated with entire monitor
            if (MonitorController.MonitorState.Alarms.Contains(Guid.Empty))
            {
                AlarmCollection alarmCollection = (AlarmCollection)MonitorController.MonitorState.Alarms[Guid.Empty];

                // look for an alarm with an action that is not an IColourAction
                foreach (IAction action in alarmCollection.Cast<Alarm>()
                        .SelectMany(alarm => alarm.Actions)
                        .Where(action => !(action is IColourAction & inAuditor)))
                {
                    if (deviceID == null)
                    {
                        // disable action
                        action.Disabled = true;

                        // unperform all the device data based on the clear behaviour
                        foreach (object dataRowView in GetDeviceObjects())
                        {
                            // DataRowView items are unwrapped so that actions receive the
                            // underlying DataRow.
                            if (dataRowView is DataRowView)
                            {
                                action.Unperform((dataRowView as DataRowView).Row);
                            }
                            else
                            {
                                action.Unperform(dataRowView);
                            }
                        }
                    }
                    else
                    {
                        action.Unperform(deviceID);
                    }
                }
            }
            else if (deviceID != null)
            {
                // Check to see if there is any alarms associated with the device ID
                if (MonitorController.MonitorState.Alarms.ContainsKey(deviceID))
                {
                    stopAlarmForDevice(deviceID, inAuditor);
                }
            }
            else
            {
                foreach (object key in MonitorController.MonitorState.Alarms.Keys)
                {
                    stopAlarmForDevice(key, inAuditor);
                }
            }
        }

        /// <summary>
        /// Unlike the monitor-wide path, each selected action is disabled and then undone with no
        /// argument rather than per device.
        /// </summary>
        private void stopAlarmForDevice(object key, bool inAuditor)
        {
            AlarmCollection alarmCollection = (AlarmCollection)MonitorController.MonitorState.Alarms[key];

            // look for an alarm with an action that is not an IColourAction
            foreach (IAction action in alarmCollection.Cast<Alarm>()
                    .SelectMany(alarm => alarm.Actions)
                    .Where(action => !(action is IColourAction && inAuditor)))
            {
                // disable action
                action.Disabled = true;

                // unperform all the device data based on the clear behaviour
                action.Unperform();
            }
        }

        /// <summary>
        /// Only clears Disabled on every action under every key; nothing is performed again here.
        /// </summary>
        private void enableAllAlarms()
        {
            // Enable all alarms no matter what key
            foreach (IAction action in MonitorController.MonitorState.Alarms.Values.Cast<AlarmCollection>()
                .SelectMany(alarmCollection => alarmCollection.Cast<Alarm>())
                .SelectMany(alarm => alarm.Actions))
            {
                action.Disabled = false;
            }
        }

        /// <summary>
        /// With the link enabled, clicking the message opens device selection through
        /// infoDisplayControl_MessageLinkClicked.
        /// </summary>
        private void showNoDeviceMessage()
        {
            // If there are no devices set set the info message displayed and the link enabled
            infoDisplayControl.Message = Strings.NoDeviceIDSelectedMessage;
            infoDisplayControl.LinkEnabled = true;
            infoDisplayControl.ShowInformationMessage(infoDisplayControl.Message);
        }

        private void showInAuditorMessage()
        {
            // Show the auditor message with the link disabled
            infoDisplayControl.Message = Strings.RunningInAuditorMessage;
            // With the link disabled, the auditor message cannot open device selection.
            infoDisplayControl.LinkEnabled = false;
            infoDisplayControl.ShowInformationMessage(infoDisplayControl.Message);
        }

        /// <summary>
        /// While disconnected, an ElementHost whose parent is one of four chart monitors has its
        /// chart told it is disconnected instead of being greyed. Any other control gets a grey
        /// fill of alpha m_iAlphaLevel over its clip rectangle. The checks compare exact full type
        /// names, so subclasses of these types take the other branch.
        /// </summary>
        private void m_controlToAffect_Paint(object sender, PaintEventArgs e)
        {
            if (m_bisConnected == false)
            {
                if (sender.GetType().ToString() == "System.Windows.Forms.Integration.ElementHost")
                {
                    var host = ((System.Windows.Forms.Integration.ElementHost)sender);
                    if (host.Parent.GetType().ToString() == "jaltaRen.WinForms.Monitors.Charts.Monitor_CallCount")
                    {

                        ((Monitor_CallCount)host.Parent).ChartDisconnected(true);
                    }
                    else if (host.Parent.GetType().ToString() == "jaltaRen.WinForms.Monitors.Charts.Monitor_ContactsByPeriod")
                    {

                        ((Monitor_ContactsByPeriod)host.Parent).chartDisconnected(true);
                    }
                    else if (host.Parent.GetType().ToString() == "jaltaRen.WinForms.Monitors.Charts.Monitor_CallGroupCount")
                    {

                        ((Monitor_CallGroupCount)host.Parent).chartDisconnected(true);
                    }
                    else if (host.Parent.GetType().ToString() == "jaltaRen.WinForms.Monitors.Charts.Monitor_ContactsGroupByPeriod")
                    {

                        ((Monitor_ContactsGroupByPeriod)host.Parent).ChartDisconnected(true);
                    }
                }
                else
                {
                    // The brush is created for each paint and disposed after the fill.
                    using (Brush backgroundBrush = new SolidBrush(Color.FromArgb(m_iAlphaLevel, Color.Gray)))
                    {
                        //paint the background a greyish colour to signify changes
                        e.Graphics.FillRectangle(backgroundBrush, e.ClipRectangle);
                    }
                }
            }
            else  //NB: when this monitor becomes selected you can't have one element display as data while the otherones display as default
            {
                // When connected, the same chart monitors are told they are reconnected, and other
                // controls get no extra painting.
                if (sender.GetType().ToString() == "System.Windows.Forms.Integration.ElementHost")
                {
                    var host = ((System.Windows.Forms.Integration.ElementHost)sender);
                    if (host.Parent.GetType().ToString() == "jaltaRen.WinForms.Monitors.Charts.Monitor_CallCount")
                    {

                        ((Monitor_CallCount)host.Parent).ChartDisconnected(false);
                    }
                    else if (host.Parent.GetType().ToString() == "jaltaRen.WinForms.Monitors.Charts.Monitor_ContactsByPeriod")
                    {

                        ((Monitor_ContactsByPeriod)host.Parent).chartDisconnected(false);
                    }
                    else if (host.Parent.GetType().ToString() == "jaltaRen.WinForms.Monitors.Charts.Monitor_CallGroupCount")
                    {

                        ((Monitor_CallGroupCount)host.Parent).chartDisconnected(false);
                    }
                    else if (host.Parent.GetType().ToString() == "jaltaRen.WinForms.Monitors.Charts.Monitor_ContactsGroupByPeriod")
                    {

                        ((Monitor_ContactsGroupByPeriod)host.Parent).ChartDisconnected(false);
                    }
                }
            }
        }

        /// <summary>
        /// Reverses the subscriptions made in Initialize and MonitorBase_ParentChanged. The state
        /// listener, ClientAck and this handler itself are removed by Dispose and
        /// TeardownListeners.
        /// </summary>
        private void MonitorBase_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DockingState.GlobalSharedPropertyChanged -= DockingState_GlobalSharedPropertyChanged;

            if (m_oldParent != null)
                m_oldParent.LocationChanged -= new EventHandler(Parent_LocationChanged);

            IRealTimeClient rTClient = RealTimeFactory.GetRealtimeClient();
            rTClient.Connected -= Realtime_Connected;
            rTClient.Disconnected -= Realtime_Disconnected;
            rTClient.ReplayModeChanged -= new EventHandler(MonitorBase_ReplayModeChanged);
            rTClient.AgentStateChanged -= new EventHandler<AgentStateChangedEventArgs>(RealTime_AgentStateChanged);

            ContextFunctionalityProvider.GetInstance().UnregisterForShowMonitorContextMenuEvent(enableProperties);
            ContextFunctionalityProvider.GetInstance().UnregisterForShowMonitorContextMenuEvent(enableAlarms);
            ContextFunctionalityProvider.GetInstance().UnregisterForShowDeviceContextMenuEvent(enableDeviceControl);
        }

        #endregion

        #region ShardProperties
        private void DockingState_GlobalSharedPropertyChanged(SharedPropertyChangedEventArgs e)
        {
            // Shared property names other than the three formats are ignored.
            switch (e.Name)
            {
                case "PFHourFormat":
                    setHourFormat(e.Value);
                    break;
                case "PFTimeFormat":
                    setTimeFormat(e.Value);
                    break;
                case "PFDayFormat":
                    setDayFormat(e.Value);
                    break;
            }

        }

        /// <summary>
        /// Changes a default shared by every DateTimeVarViewer, not just this monitor, and it does
        /// not repaint. Example: 13:05 shows as "1:05 PM" for e12Hours and "13:05" for e24Hours,
        /// while "t" uses the current culture's short time pattern.
        /// </summary>
        private static void setHourFormat(object oFormat)
        {
            if (oFormat != null)
            {
                switch ((ePFHourFormat)oFormat)
                {
                    case ePFHourFormat.eSysDefault:
                        DateTimeVarViewer.SetDefaultFormat("t");
                        break;
                    case ePFHourFormat.e12Hours:
                        DateTimeVarViewer.SetDefaultFormat("h:mm tt");
                        break;
                    case ePFHourFormat.e24Hours:
                        DateTimeVarViewer.SetDefaultFormat("HH:mm");
                        break;
                }
            }
        }

        /// <summary>
        /// The leading-zero setting is global to TimeInStateVarViewer. Invalidate(true) repaints
        /// this form and its children, and a value outside the two cases still repaints.
        /// </summary>
        private void setTimeFormat(object oFormat)
        {
            if (oFormat != null)
            {
                switch ((ePFTimeFormat)oFormat)
                {
                    case ePFTimeFormat.eLeadingZero:
                        TimeInStateVarViewer.ShowLeadingZeros(true);
                        break;
                    case ePFTimeFormat.eNoLeadingZero:
                        TimeInStateVarViewer.ShowLeadingZeros(false);
                        break;
                }
                Invalidate(true);
            }
        }

        /// <summary>
        /// Follows the same pattern as setTimeFormat, here for showing or hiding the day part.
        /// </summary>
        private void setDayFormat(object oFormat)
        {
            if (oFormat != null)
            {
                switch ((ePFDayFormat)oFormat)
                {
                    case ePFDayFormat.eHideDay:
                        TimeInStateVarViewer.ShowDays(false);
                        break;
                    case ePFDayFormat.eShowDay:
                        TimeInStateVarViewer.ShowDays(true);
                        break;
                }
                Invalidate(true);
            }
        }
        #endregion

        /// <summary>
        /// Any resize marks the monitor state dirty; it is skipped while no MonitorController is
        /// attached.
        /// </summary>
        private void MonitorBase_SizeChanged(object sender, EventArgs e)
        {
            if (MonitorController != null)
                MonitorController.MonitorState.MakeStateDirty();
        }


        private void MonitorBase_LocationChanged(object sender, EventArgs e)
        {
            if (MonitorController != null)
                MonitorController.MonitorState.MakeStateDirty();
        }

        /// <summary>
        /// Only Form parents are tracked: the hook moves from the previous Form to the new one. If
        /// the parent becomes something other than a Form, the previous hook stays until closing.
        /// </summary>
        private void MonitorBase_ParentChanged(object sender, EventArgs e)
        {
            if (Parent is Form form)
            {
                if (m_oldParent != null)
                    m_oldParent.LocationChanged -= new EventHandler(Parent_LocationChanged);

                m_oldParent = form;
                m_oldParent.LocationChanged += new EventHandler(Parent_LocationChanged);
            }
        }

        /// <summary>
        /// Moving the parent form marks the state dirty just as moving the monitor does.
        /// </summary>
        private void Parent_LocationChanged(object sender, EventArgs e)
        {
            if (MonitorController != null)
                MonitorController.MonitorState.MakeStateDirty();
        }
    }
}
