/*
 * Builds the compact phone view. It refuses to start when another softphone already holds the
 * instance mutex, unless the setting allows more than one. It wires the view into the soft-phone
 * state, the real-time client and presence updates, and restores or chooses the phone extension.
 * It also builds per-device context menus of call actions. Initialize must run before the rest is
 * usable, because it creates the audio wrapper, attaches the event handlers and starts the
 * extension flow. CloseView detaches those handlers and releases the mutex. enableSoftPhoneControl
 * combines m_deviceController capabilities, the device type and a numeric device state into a menu
 * of allowed actions, or null.
 */
namespace jaltaRen.WinForms.SoftPhone
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Timers;
    using System.Windows;
    using System.Windows.Forms;
    using Microsoft.ApplicationBlocks.UIProcess;
    using NAudio.CoreAudioApi;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using jaltaRen.Application.Data.Configuration;
    using jaltaRen.Application.Data.RealTime;
    using jaltaRen.ApplicationBlockExtensions.UIProcess;
    using jaltaRen.Client.CallControl;
    using jaltaRen.Common.WaveLib;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.ContactCenterManagement;
    using jaltaRen.Lookup;
    using jaltaRen.RTClient;
    using jaltaRen.Security;
    using jaltaRen.WinForm_Applications.ClientShell;
    using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
    using jaltaRen.WinForm_Applications.ClientShell.Configuration;
    using jaltaRen.WinForm_Applications.ClientShell.Properties;
    using jaltaRen.WinForm_Applications.ClientShell.Winforms.PINLogin;
    using jaltaRen.WinForms.SoftPhone.Dialogs;
    using jaltaRen.WinForms.SoftPhone.Properties;
    using Syncfusion.Windows.Forms.Tools;
    using Syncfusion.Windows.Forms.Tools.XPMenus;
    using StateChangedEventHandler = Microsoft.ApplicationBlocks.UIProcess.State.StateChangedEventHandler;
    using CommandBar = Syncfusion.Windows.Forms.Tools.CommandBar;
    using RibbonPanel = Syncfusion.Windows.Forms.Tools.RibbonPanel;
    using MessageBox = System.Windows.Forms.MessageBox;

    public partial class MiniPhoneView : WindowsFormControlView
    {
        /// <summary>
        /// Public key name that other code can use to look up the ringing screen-pop setting; its
        /// value must stay stable for callers that match on it.
        /// </summary>
        public const string c_NEW_SCREENPOP_VARIABLE = "ScreenPopOnRinging";
        public const string c_GlobalCallIDsList = "GlobalCallIDs";
        /// <summary>
        /// Win32 message number posted to a window when a hot key registered through RegisterHotKey
        /// is pressed.
        /// </summary>
        private const int WM_HOTKEY = 786;
        private const string mSoftphoneMutexName = "SoftphoneMutex";
        private string m_strRingSoundLocation = String.Empty;
        private string m_strCurrentPrimeLineCallID = String.Empty;
        private string m_strScreenPopCommand = String.Empty;
        /// <summary>
        /// Holds a Guid, not a bool, despite the prefix; it starts as Guid.Empty.
        /// </summary>
        private Guid m_bLoggedInHotDeskAgentOrUserPkey = Guid.Empty;
        private string m_bLoginPin = String.Empty;

        /// <summary>
        /// Culture-aware, case-insensitive comparer, so strings differing only in letter case
        /// compare equal.
        /// </summary>
        private readonly StringComparer m_caseInsensitiveComparer = StringComparer.CurrentCultureIgnoreCase;

private readonly object  syncPhoneFunctionToolBarUpdate = new object();

        private string deviceName = "?";
        private bool m_bEnableAutomaticDeviceLogin = true;
        private bool m_softphoneWasDown;

        /// <summary>
        /// Starts as a neutral agent state in the constructor: empty key, zero available and event
        /// states, and DateTime.MinValue as start time.
        /// </summary>
        private jaltaRen.Realtime.AgentStateData m_agentState;
        private Guid m_agentPKey;
        private TimeSpan m_clientServerTimeDiff; // client time - server time
        private DeviceViewController m_deviceController;
        private bool m_bCanShowExtendedCallInfo;
        private bool m_bCanPerformScreenPop;
        private bool m_bCanPerformNewScreenPop;
        private bool m_bIsScreenPopWebPage;
        private bool m_bCanLoadScreenPopConnector;
        private bool m_bHasForwardingEnabled;
        private string m_previousScreenPopCallID = String.Empty;

        MyInternalForm m_keyCaptureForm;
        bool m_inacall;
        /// <summary>
        /// Maps an integer shortcut id to its handler; the same dictionary object is given to
        /// m_keyCaptureForm in the constructor.
        /// </summary>
        readonly Dictionary<int, EventHandler> m_shortcutKeyMaps;

        private bool m_bLogginPressed;
        private bool m_bLogoutPressed;
        readonly Dictionary<PhoneButtonDefinition, List<ToolStripItem>> m_functionsToolbar; // check RTClient.PhoneFunctions for order
        /// <summary>
        /// Fires every second once started, because AutoReset is set in the constructor; its
        /// Elapsed handler refreshes the agent-state button icon.
        /// </summary>
        private readonly System.Timers.Timer StateInTimeUpdateTimer = new System.Timers.Timer(1000);
        readonly object mTimerLocker = new object();
        /// <summary>
        /// Windows Forms timer, so its Tick runs on the UI thread; Tick is wired to OnTimedEvent in
        /// the constructor.
        /// </summary>
        readonly System.Windows.Forms.Timer btnActionTimer;
        private AudioWrapper m_audioWppr;
        bool isHotDeskingUserLoggedIn;
        private bool m_bSoftphoneToolBarIsLocked;

        /// <summary>
        /// Required fields to be supplied for new ScreenPop
        /// </summary>
        string[] m_requiredFieldsForScreenpop;

        private WaveOut m_ringWaveOut;
        private WaveOut m_dtmfWaveOut;
        private IHeadsetAdapter m_headsetAdapter;

        private readonly LoginPinState loginPinState;
        private bool saveLoginPin;
        private bool hideLoginFailMsg;
        private bool isAgtPresentInGroup;

        private bool disableDialTone;
        private bool disableControls;

        private jaltaRen.Client.CallControl.CallControlConnectionState prevMitaiConnStatus;

        private bool m_bAgentMonitorAdded;
        // Ignore monitor reset until flag is cleared.
        private bool m_bIgnoreMonitorReset;
        private DateTime m_WorkTimerExpiryTime;
        private const string m_RingGroupExtensionKeyValue = "...";

        /// <summary>
        /// Static, so one mutex reference is shared by every MiniPhoneView in the process;
        /// m_MutexAcquired records whether this instance took it.
        /// </summary>
        private static Mutex m_SoftphoneMutex;
        private bool m_MutexAcquired;

        private IContainer components;
        private ToolStrip phoneFunctionsStrip;
        private ToolStripButton btnAgentState;
        private ToolStripDropDownButton btnAgentActions;
        private ToolStripMenuItem mnuLogin;
        private ToolStripMenuItem mnuLogout;
        private PhoneLinesView phoneLinesView1;
        private System.Windows.Forms.Timer tmrRingPlay;
        private ToolStripMenuItem mnuSetMKB;
        private ToolStripMenuItem mnuRemoveMKB;
        private ToolStripMenuItem mnuSetDND;
        private ToolStripMenuItem mnuRemoveDND;
        private ContextMenuStrip phoneContextMenu;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem mnuViewPhoneToolbar;
        private ToolStripMenuItem mnuViewFunctionsToolbar;
        private ContextMenuStrip phoneTrayMenu;
        private ToolStripMenuItem traymnuActions;
        private ToolStripMenuItem traymnuLogin;
        private ToolStripMenuItem traymnuLogout;
        private ToolStripMenuItem traymnuSetMKB;
        private ToolStripMenuItem traymnuRemoveMKB;
        private ToolStripMenuItem traymnuSetDND;
        private ToolStripMenuItem traymnuRemoveDND;
        private ImageList stateImageList;
        private ToolStripMenuItem configureToolStripMenuItem;
        private ToolStripMenuItem mnuCancelWorkTimer;
        private ToolStripMenuItem traymnuCancelWorkTimer;
        private ImageList stateImageListSmall;
        private ImageList trayImageList;
        private ToolStripMenuItem agentsToolStripMenuItem;
        private ToolStripMenuItem hotDeskingUsersToolStripMenuItem;
        private ToolStripMenuItem toolStripTrayMenuAgentLogin;
        private ToolStripMenuItem toolStripTrayMenuHotDeskingUserLogin;
        private ToolStripMenuItem mnuJoinLeaveAgentGroup;
        private ToolStripMenuItem mnuCancelReseizeTimer;
        private ToolStripMenuItem traymnuCancelReseizeTimer;

        /// <summary>
        /// Win32 imports for system-wide hot keys; GlobalAddAtom and GlobalDeleteAtom create and
        /// release global atom ids, which are commonly used as unique hot-key ids.
        /// </summary>
        [DllImport("user32", EntryPoint = "RegisterHotKey")]
        public static extern int RegisterHotKey(IntPtr hwnd, int id, int fsModifiers, int vk);

        [DllImport("user32", EntryPoint = "UnregisterHotKey")]
        static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        [DllImport("kernel32", CharSet = CharSet.Auto, SetLastError = true)]
        static extern int GlobalAddAtom(string lpString);

        [DllImport("kernel32", ExactSpelling = true, SetLastError = true)]
        static extern int GlobalDeleteAtom(int nAtom);



        private preAnnounceEvaluator m_evaluator;
        private AsyncCallback m_evaluatorResult;
        private frmConversation m_conversationWin;

        private IDisposable mStateUpdateTimeTicker;
        private static AudioDeviceNotificationClient audioDeviceNotificationClient;
        public bool DeviceChangeDetected = false;

        /// <summary>
        /// Reset to false on every Initialize.
        /// </summary>
        private bool IgniteIsRunning = false;

        #region initialization

        /// <summary>
        /// Creates the non-designer state in an order the rest of the view relies on: agent state
        /// and timers first, then the designer controls, then the renderers and the hidden
        /// key-capture form that need those controls.
        /// </summary>
        public MiniPhoneView()
        {
            m_agentPKey = Guid.Empty;

            loginPinState = new LoginPinState();

            // Gives the view a defined agent state before any agent is known, so readers of
            // m_agentState never meet null.
            m_agentState = new jaltaRen.Realtime.AgentStateData(Guid.Empty);
            m_agentState.AvailableState = 0;
            m_agentState.EventStartedAt = DateTime.MinValue;
            m_agentState.EventState = 0;
            m_agentState.ReasonCodeIfMakeBusyOrDnd = Guid.Empty;
            m_clientServerTimeDiff = TimeSpan.Zero;

            btnActionTimer = new System.Windows.Forms.Timer();
            btnActionTimer.Tick += OnTimedEvent;

            m_shortcutKeyMaps = new Dictionary<int, EventHandler>();
            m_functionsToolbar = new Dictionary<PhoneButtonDefinition, List<ToolStripItem>>();

            // Must run before the following lines, because phoneFunctionsStrip and phoneLinesView1
            // are designer fields that are null until this call creates them.
            InitializeComponent();

            phoneFunctionsStrip.BackColor = Color.Transparent;
            phoneFunctionsStrip.Renderer = new MySR();

            phoneLinesView1.BackColor = Color.Transparent;

            // Showing and then hiding the form forces its window handle to be created while
            // leaving it invisible, so it can receive window messages from the start.
            m_keyCaptureForm = new MyInternalForm(m_shortcutKeyMaps);
            m_keyCaptureForm.Show();
            m_keyCaptureForm.Hide();
            LoadConfigRequiredFieldsForScreenpop();

            // System.Timers.Timer raises Elapsed on a thread-pool thread, so
            // updateBtnAgentStateIcon runs off the UI thread. The timer is not started here.
            StateInTimeUpdateTimer.AutoReset = true;
            StateInTimeUpdateTimer.Elapsed +=
                (sender, e) => { updateBtnAgentStateIcon(); };
        }

        /// <summary>
        /// Initializes ActionView with the objects it has been passed from other partners.
        /// </summary>
        /// <param name="args">An object that contains additional information.</param>
        /// <param name="settings">The object that contains the settings that were saved on last use.</param>
        public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
        {
            // Single-instance check. A setting value that fails bool.TryParse leaves the flag
            // false, so the mutex is then required. If the mutex cannot be acquired, the user is
            // told, the host form's phone buttons are disabled, and the method returns before
            // base.Initialize, so the view stays uninitialized.
            try
            {
                bool canRunMultipleSoftphone;
                bool.TryParse(jaltaRen.WinForm_Applications.ClientShell.Properties.Settings.Default.canRunMultipleSoftphone, out canRunMultipleSoftphone);
                Logger.Log(Level.Info, "canRunMultipleSoftphone is [{0}]", canRunMultipleSoftphone);
                if (!canRunMultipleSoftphone && !AcquireSoftphoneMutex())
                {

                    MessageBox.Show(
      MyResources.MultipleSoftphoneInstanceMsg,
      "",
      MessageBoxButtons.OK,
      MessageBoxIcon.Error);

                    // Finds the hosting SolnoVanForm by walking up a fixed number of parents,
                    // depending on the container type. It is three levels above a FloatSoftPhone,
                    // two above a CommandBar, and the parent form of a RibbonPanel. Any other
                    // container leaves myParent null, and no buttons are disabled.
                    SolnoVanForm myParent = null;
                    if (Parent != null)
                    {
                        if (Parent is FloatSoftPhone)
                        {
                            FloatSoftPhone floatSoftPhone = (FloatSoftPhone)Parent;
                            myParent = floatSoftPhone.Parent.Parent.Parent as SolnoVanForm;
                        }
                        else if (Parent is CommandBar)
                        {
                            CommandBar commandBar = (CommandBar)Parent;
                            myParent = commandBar.Parent.Parent as SolnoVanForm;
                        }
                        else if (Parent is RibbonPanel)
                        {
                            RibbonPanel ribbonPanel = (RibbonPanel)Parent;
                            myParent = ribbonPanel.ParentForm as SolnoVanForm;
                        }
                    }
                    if (myParent != null)
                    {
                        myParent.DisableSoftPhoneButton("hang up");
                        myParent.DisableSoftPhoneButton("answer");
                        myParent.DisableSoftPhoneButton("cancel");
                        myParent.DisableSoftPhoneButton("dial pad");
                    }

                    return;
                }
            }
            catch (Exception ex)
            {
                // Any failure in the single-instance check is logged and also ends initialization
                // early, skipping base.Initialize.
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
                return;
            }
            base.Initialize(args, settings);

            try
            {
                // Runs only after the instance check has passed; the rest of the method attaches
                // handlers and starts the extension flow.
                SoftPhoneState.InitializeState();

                phoneFunctionsStrip.Click += Item_Click;

                
                // The contact provider is initialized only while a profile is being loaded.
                if (jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.IsLoadingProfile)
                {
                    SoftPhoneState.InitializeContactProvider();
                }
                SoftPhoneState.ReadRecentNumbers();

                SoftPhoneState.StateChanged += SoftPhoneState_StateChanged;

                // be careful!!! subscribe only while the actionview instance is alive
                SoftPhoneState.MainViewActive = true;

                // registering with the RT client
                IRealTimeClient rtClient = RealTimeFactory.GetRealtimeClient();

                ((IMonitorEvents)rtClient).AgentStateChanged += MiniPhoneView_AgentStateChanged;
                ((IMonitorEvents)rtClient).MediaTimeChanged += MiniPhoneView_MediaTimeChanged;
                // Each real-time subscription here has a matching removal in CloseView.
                rtClient.OnClientDetailsReceived += MiniPhoneView_OnClientDetailsReceived;
                rtClient.CallAnnotationsReceived += MiniPhoneView_AnnotationsReceived;
                rtClient.LoggedIn += Client_LoginRC;

                // Gives the incoming-queue conditions the same CCC application data set the rest
                // of the state uses.
                IncomingQueueCondition.InitializeDataSet(SoftPhoneController.SoftPhoneState.GetCccDataAdapter().Data);

                // removing event subscriptions in case the MiniPhoneView is initialized multiple times:

	            jaltaRen.WinForm_Applications.ClientShell.Configuration.App.StateUpdater.AgentPresenceChanged -= MiniPhoneview_OnAgentPresenceChanged;
	            // Removing before adding means this handler is attached at most once to
	            // AgentPresenceChanged, even if Initialize runs again.
	            jaltaRen.WinForm_Applications.ClientShell.Configuration.App.StateUpdater.AgentPresenceChanged += MiniPhoneview_OnAgentPresenceChanged;


	            // The wrapper is created per Initialize and published through SoftPhoneState, so
	            // other users of the state reach the same instance.
	            m_audioWppr = new AudioWrapper(SoftPhoneController);
                SoftPhoneState.AudioWrapper = m_audioWppr;

                // Pre-announce audio is played through the hard phone only when the state uses
                // audio devices.
                SoftPhoneState.AudioWrapper.PlayPreAnnounceHardPhone = SoftPhoneState.UseAudioDevices;


                IgniteIsRunning = false;

                // A new task goes straight to configuration. Otherwise, a saved extension is
                // reused only for non-public profiles with RememberExtension set; every other case
                // starts with a new extension.
                if (!SoftPhoneState.IsNewTask)
                {
                    if (!SoftPhoneController.IsPublicProfile() && SoftPhoneState.RememberExtension)
                    {
                        ApplicationData masterXmlDataSet = SoftPhoneState.GetCccDataAdapter().Data;

                        bool canStartWithSavedExtension = false;
                        // The saved key is looked up both as an extension and as an agent. An
                        // extension match is always accepted. An agent match is accepted only when
                        // external hot-desking is enabled for it. When either match has external
                        // hot-desking enabled, the device id and type (User or Agent) are recorded
                        // for phone init.
                        ApplicationData.tblConfig_ExtensionRow hotDeskingUsersRowForExtension = masterXmlDataSet.tblConfig_Extension.FindByPkey(SoftPhoneState.SelectedExtension);
                        ApplicationData.tblConfig_AgentRow hotDeskingAgentRow = masterXmlDataSet.tblConfig_Agent.FindByPkey(SoftPhoneState.SelectedExtension);

                        if (hotDeskingUsersRowForExtension != null)
                        {
                            canStartWithSavedExtension = true;
                            if (hotDeskingUsersRowForExtension.IsExternalHotDeskUserEnabled)
                            {
                                SoftPhoneState.ExternalHotDeskingDeviceID = SoftPhoneState.SelectedExtension;
                                SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit = ExternalHotDeskingType.User;
                            }
                        }
                        else if (hotDeskingAgentRow != null && hotDeskingAgentRow.IsExternalHotDeskUserEnabled)
                        {
                            canStartWithSavedExtension = true;
                            SoftPhoneState.ExternalHotDeskingDeviceID = SoftPhoneState.SelectedExtension;
                            SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit = ExternalHotDeskingType.Agent;
                        }

                        if (canStartWithSavedExtension)
                        {
                            // For a softphone, the emulation must start for the saved extension's
                            // ICP IP and DN before the extension is used. If it fails to start,
                            // this method starts no extension at all.
                            if (SoftPhoneState.IsSoftphone)
                            {
                                ExtensionInfo extensionInfo = getExtensionInfo(SoftPhoneState.SelectedExtension);
                                if (tryStartSoftphoneEmulation(extensionInfo.ICPIP, extensionInfo.DN))
                                {
                                    startWithNewExtension(SoftPhoneState.SelectedExtension);
                                }
                            }
                            else
                            {
                                startWithNewExtension(SoftPhoneState.SelectedExtension);
                            }
                        }
                        else
                        {
                            // The saved extension cannot be reused, so the user is told and a
                            // fresh extension is started instead.
                            MessageBox.Show(MyResources.MessageDifferentExtension, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            startWithNewExtension();
                        }
                    }
                    else
                    {
                        startWithNewExtension();
                    }
                }
                else
                {
                    gotoConfiguration();
                }

                try
                {
                    // Any exception from creating the screen-pop connector is swallowed, so a
                    // connector failure never aborts initialization.
                    ScreenPopConnector.GetInstance();
                }
                catch
                {
                }

                // The toolbar is enabled only when the state allows use of the phone-set manager.
                EnableSoftphoneToolBar(SoftPhoneState.CanUsePhoneSetManager());
            }
            catch (Exception initException)
            {
                // On failure only the state-change handler is removed here. CloseView then removes
                // the real-time and presence handlers and releases the mutex.
                SoftPhoneState.StateChanged -= SoftPhoneState_StateChanged;
                Logger.Log(Level.Error, "MiniPhoneView::Initialize {0} {1}", initException.Message, initException.StackTrace);
                MessageBox.Show(MyResources.AddMonitorFailedMessage, MyResources.TrayIconTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                CloseView();
            }
        }

        #endregion initialization

        #region properties

        /// <summary>
        /// Gets an instance of controller.
        /// </summary>
        public SoftPhoneController SoftPhoneController => Controller as SoftPhoneController;

        /// <summary>
        /// Gets action state from Controller.
        /// </summary>
        public SoftPhoneState SoftPhoneState => this.SoftPhoneController != null ? this.SoftPhoneController.SoftPhoneState : null;

        #endregion properties

        #region public methods

        /// <summary>
        /// Disposes itself when the profile is closed.
        /// </summary>
        public void CloseView()
        {
            // unregister with the RT client
            IRealTimeClient rtClient = RealTimeFactory.GetRealtimeClient();

            ((IMonitorEvents)rtClient).AgentStateChanged -= MiniPhoneView_AgentStateChanged;
            ((IMonitorEvents)rtClient).MediaTimeChanged -= MiniPhoneView_MediaTimeChanged;
            rtClient.OnClientDetailsReceived -= MiniPhoneView_OnClientDetailsReceived;
            rtClient.CallAnnotationsReceived -= MiniPhoneView_AnnotationsReceived;
            rtClient.LoggedIn -= Client_LoginRC;

            jaltaRen.WinForm_Applications.ClientShell.Configuration.App.StateUpdater.AgentPresenceChanged -= MiniPhoneview_OnAgentPresenceChanged;

            DisposeUpdateTimer();

            unloadClientForm(true);

            DisposeOfSoftphoneMutex();
        }

        /// <summary>
        /// Sets a delegate which would be called to tear down MiniPhoneView.
        /// </summary>
        public TearDownMiniPhoneViewDelegate TearDownDelegate
        {
            // The private getter means only this class can invoke the teardown delegate; outside
            // code can only set it.
            private get;
            set;
        }
        #endregion public methods

        #region Methods

        #region Software Phone & Hard Phone Functionality

        /// <summary>
        /// Builds the context menu of call actions for one directory device. It returns null when
        /// no dialable number is found or no action is allowed. Otherwise the menu's items follow a
        /// fixed order: consult, blind transfer, request help, pickup, answer, call, forward,
        /// silent monitor. Every handler captures the final retrievedExtension, so it dials the
        /// resolved number rather than the extension that was passed in.
        /// </summary>
        public ShowContextMenuEventReturnData? enableSoftPhoneControl( object sender,
            DeviceTypes deviceType, Guid deviceId, string extension, sbyte deviceState )
        {
            ShowContextMenuEventReturnData? retval = null;
            // "Itself" means the device is the prime line, the first line of the monitored device;
            // the agent and voice-extension cases below widen this test.
            bool itself = ( extension == SoftPhoneState.DeviceState.MonitoredDevice.Lines[ 0 ].Key );
            bool silentMonitorAvailable = false;

            // Calling is offered for any device whenever a new call can be made, so a menu appears
            // for most devices with a resolved number.
            bool transferAvailable = m_deviceController.CanMakeNewCall;
            // can't let the prime line be a target for takeOverCalls
            bool takeOverAvailable = ( m_deviceController.CanMakeNewCall && deviceState == 12 && !itself );
            // Answer needs the prime line itself in state 12; takeover needs the same state on a
            // different device.
            bool answerAvailable = ( m_deviceController.CanAnswer && deviceState == 12 ) && itself;
            bool conferenceAvailable = ( m_deviceController.CanConsult && deviceType != DeviceTypes.Queue && deviceState == 2 );
            bool blindTransferAvailable = false;
            bool forwardAvailable = false;
            bool mandatoryAssign = ( m_deviceController.CanRequestHelp && deviceType != DeviceTypes.Queue && deviceState == 2 && !itself );
            // Stays empty for a null or empty extension; an empty result at the end suppresses the
            // menu.
            string retrievedExtension = !string.IsNullOrEmpty( extension ) ? extension : string.Empty;
            string FeatureAccessCode = string.Empty;

            switch ( deviceType )
            {
                case DeviceTypes.Agent:
                    {
                        // Only voice-media agents contribute a number; any other agent clears the
                        // extension, so no menu is returned.
                        ApplicationData.tblConfig_AgentRow agentRow = this.SoftPhoneState.GetAgentDataAdapter().Data.tblConfig_Agent.FindByPkey(deviceId);

                        if ( agentRow != null && EnterpriseDataHelper.IsVoiceMedia( agentRow.tblEnterpriseConfig_NodeRow.FKNodeType ) )
                        {
                            if ( !itself )
                            {
                                // The agent also counts as itself when its reporting number is the
                                // prime line or when it is the current agent.
                                itself = ( agentRow.Reporting == SoftPhoneState.DeviceState.MonitoredDevice.Lines[ 0 ].Key )
                                    || m_agentPKey == agentRow.Pkey;
                            }

                            // The agent's reporting number replaces the given extension except in
                            // state 1, and also fills an empty extension even in state 1.
                            if ( deviceState != 1 ) // not login
                            {
                                retrievedExtension = agentRow.Reporting;
                            }

                            if ( retrievedExtension == String.Empty )
                            {
                                retrievedExtension = agentRow.Reporting;
                            }


                            // Silent monitoring needs a non-empty feature access code and the
                            // device on the same node. It is withdrawn while the prime line is
                            // already silent monitoring, so only one monitor runs at a time.
                            if ( !itself &&
                                deviceState != 0 && // not available
                                deviceState != 1 ) // not login
                            {
                                if ( isAllowedToSilentMonitor() )
                                {
                                    FeatureAccessCode = getFeatureAccessCodeForSilentMonitoring( deviceId );
                                    silentMonitorAvailable = ( FeatureAccessCode != String.Empty && IsOnTheSameNodeAsDevice( deviceId ) );
                                }
                                if ( SoftPhoneState.DeviceState.LineStates[ SoftPhoneState.DeviceState.MonitoredDevice.Lines[ 0 ].Key ].IsSilentMonitoring )
                                    silentMonitorAvailable = false;
                            }
                            // Agents need a state above 1 for transfer and forward. Voice
                            // extensions below need only above 0, so a device in state 1 can be
                            // transferred as an extension but not as an agent.
                            blindTransferAvailable = m_deviceController.CanConsult && deviceState > 1 && deviceState != 9 && !itself;
                            forwardAvailable = m_deviceController.CanForward && deviceState > 1 && deviceState != 9 && !itself;
                        }
                        else
                        {
                            retrievedExtension = String.Empty;
                        }
                    }
                    break;

                case DeviceTypes.Employee:
                    // Employees get no actions beyond those computed above unless an extension was
                    // passed in.
                    if ( retrievedExtension != String.Empty )
                    {
                        // The logged-in employee is also excluded from silent monitoring of
                        // itself.
                        if ( !itself &&
                            deviceState != 0 && // available
                            deviceState != 1 && // login
                            isAllowedToSilentMonitor() &&
                            this.SoftPhoneController.LoggedInEmployeeID != deviceId )
                        {
                            FeatureAccessCode = getFeatureAccessCodeForSilentMonitoring( deviceId );

                            // With no feature access code for the employee itself, the code falls
                            // back to the device that owns the reporting number. The node check
                            // then uses that device too.
                            if ( FeatureAccessCode == String.Empty )
                            {
                                if ( extension != string.Empty )
                                {
                                    Guid pkeyOfReportingNumber = getPKeyOfReportingNumber( extension );
                                    if ( pkeyOfReportingNumber != Guid.Empty )
                                    {
                                        FeatureAccessCode = getFeatureAccessCodeForSilentMonitoring( pkeyOfReportingNumber );
                                        silentMonitorAvailable = ( FeatureAccessCode != String.Empty && IsOnTheSameNodeAsDevice( pkeyOfReportingNumber ) );
                                    }
                                    else
                                    {
                                        Logger.Log( Level.Error, "MiniPhoneView::enableSoftPhoneControl - Failed to SilentMonitor - DeviceType is [eEmployee] but cannot find PKey of the extension: {0} in tbl ext or tbl agent.", extension );
                                    }
                                }
                                else
                                {
                                    Logger.Log( Level.Error, "MiniPhoneView::enableSoftPhoneControl - Failed to SilentMonitor - DeviceType is [eEmployee] but cannot call getPKeyOfReportingNumber because extension is empty" );
                                }
                            }
                            else // FeatureAccessCode != String.Empty
                            {
                                silentMonitorAvailable = ( FeatureAccessCode != String.Empty && IsOnTheSameNodeAsDevice( deviceId ) );
                            }

                            if ( SoftPhoneState.DeviceState.LineStates[ SoftPhoneState.DeviceState.MonitoredDevice.Lines[ 0 ].Key ].IsSilentMonitoring )
                                silentMonitorAvailable = false;
                        }
                        blindTransferAvailable = m_deviceController.CanConsult && deviceState > 1 && deviceState != 9 && !itself;
                        forwardAvailable = m_deviceController.CanForward && deviceState > 1 && deviceState != 9 && !itself;
                    }
                    break;

                case DeviceTypes.VoiceExtension:
                    {
                        // Tries the device as a voice-media agent first, then as a voice-media
                        // extension. If neither matches, the passed extension is kept and "itself"
                        // is not recomputed.
                        ApplicationData.tblConfig_AgentRow agentRow = this.SoftPhoneState.GetAgentDataAdapter().Data.tblConfig_Agent.FindByPkey(deviceId);

                        if ( agentRow != null && EnterpriseDataHelper.IsVoiceMedia( agentRow.tblEnterpriseConfig_NodeRow.FKNodeType ) )
                        {
                            retrievedExtension = agentRow.Reporting;
                            itself = ( agentRow.Reporting == SoftPhoneState.DeviceState.MonitoredDevice.Lines[ 0 ].Key )
                                || m_agentPKey == agentRow.Pkey;
                        }
                        else
                        {
                            // Check if the current user has extension attached or not
                            ApplicationData.tblConfig_ExtensionRow extensionRow = this.SoftPhoneState.GetCccDataAdapter().Data.tblConfig_Extension.FindByPkey(deviceId);

                            if ( extensionRow != null && EnterpriseDataHelper.IsVoiceMedia( extensionRow.tblEnterpriseConfig_NodeRow.FKNodeType ) )
                            {
                                retrievedExtension = extensionRow.Reporting;
                                itself = ( retrievedExtension == SoftPhoneState.DeviceState.MonitoredDevice.Lines[ 0 ].Key );
                            }
                        }

                        if ( !itself &&
                            deviceState != 60 && // stQueue
                            isAllowedToSilentMonitor() )
                        {
                            FeatureAccessCode = getFeatureAccessCodeForSilentMonitoring( deviceId );
                            silentMonitorAvailable = ( FeatureAccessCode != String.Empty && IsOnTheSameNodeAsDevice( deviceId ) );
                            if ( SoftPhoneState.DeviceState.LineStates[ SoftPhoneState.DeviceState.MonitoredDevice.Lines[ 0 ].Key ].IsSilentMonitoring )
                                silentMonitorAvailable = false;
                        }
                        // Example: deviceState 5 on another device with CanConsult true gives a
                        // blind transfer; state 9, or the prime line itself, gives none.
                        blindTransferAvailable = m_deviceController.CanConsult && deviceState > 0 && deviceState != 9 && !itself;
                        forwardAvailable = m_deviceController.CanForward && deviceState > 0 && deviceState != 9 && !itself;
                    }
                    break;

                case DeviceTypes.Queue:
                    // A queue is dialed by its Dialable number, and only if it is voice media.
                    // Consult and request help are already false for queues from their initial
                    // conditions.
                    retrievedExtension = String.Empty;
                    ApplicationData.tblConfig_QueueRow queueRow = this.SoftPhoneState.GetQueueHelper().Data.tblConfig_Queue.FindByPkey( deviceId );

                    if ( queueRow != null && EnterpriseDataHelper.IsVoiceMedia( queueRow.tblEnterpriseConfig_NodeRow.FKNodeType ) )
                    {
                        retrievedExtension = queueRow.Dialable;
                        blindTransferAvailable = m_deviceController.CanConsult && deviceState == 2 && !itself; // stActive
                        forwardAvailable = m_deviceController.CanForward && deviceState == 2 && !itself; // stActive
                    }
                    break;
                case DeviceTypes.ePhoneSet:
                    // The dialing rule for the softphone's node pairs a local-area-code length
                    // (Key) with a dial prefix (Value). Example: with Key 7 and prefix "9",
                    // "5551234" becomes "95551234", while "1234" is shorter than 7 and stays
                    // unchanged.
                    KeyValuePair<int, string> dialPrefixInfo = SoftPhoneController.SoftPhoneState.GetEnterpriseData().DialingRulesInfo[SoftPhoneController.SoftPhoneState.SoftPhoneNode];
                    int localAreaCodeLength = dialPrefixInfo.Key;
                    string dialPrefix_LocalCode = dialPrefixInfo.Value;
                    // the dial prefix is only added when the number is at least as long as the local area code
                    if (extension.Length >= localAreaCodeLength)
                    {
                        retrievedExtension = dialPrefix_LocalCode + extension;
                    }
                    else
                    {
                        retrievedExtension = extension;
                    }

                    break;
                // Trunks and voicemail keep the passed extension unchanged; only the general flags
                // computed above apply to them.
                case DeviceTypes.Trunk: // Trunk
                    break;

                case DeviceTypes.Voicemail: // Voicemail
                    break;
            }

            // A menu is built only when a number was resolved and at least one action flag is set.
            if ( retrievedExtension != string.Empty &&
                (
                transferAvailable ||
                conferenceAvailable ||
                forwardAvailable ||
                mandatoryAssign ||
                takeOverAvailable ||
                blindTransferAvailable ||
                answerAvailable ||
                silentMonitorAvailable
                ) )
            {
                ContextMenuStrip popup = new ContextMenuStrip();

                if ( conferenceAvailable )
                {
                    popup.Items.Add( MyResources.PhoneActionLongTransConf, null, ( obj, e ) => m_deviceController.PerformConsult( retrievedExtension ) );
                }
                if ( blindTransferAvailable )
                {
                    popup.Items.Add( MyResources.PhoneActionTransferCall, null, ( obj, e ) => m_deviceController.PerformBlindTransfer( retrievedExtension ) );
                }
                if ( mandatoryAssign )
                {
                    popup.Items.Add( MyResources.PhoneActionRequestHelp, null, ( obj, e ) => m_deviceController.PerformRequestHelp( retrievedExtension ) );
                }
                if ( takeOverAvailable )
                {
                    popup.Items.Add( MyResources.PhoneActionPickup, null, ( obj, e ) => m_deviceController.PerformPickup( retrievedExtension ) );
                }
                if ( answerAvailable )
                {
                    popup.Items.Add( MyResources.PhoneActionPickup, null, ( obj, e ) => m_deviceController.PerformAnswer() );
                }
                if ( transferAvailable )
                {
                    popup.Items.Add( MyResources.PhoneActionCall, null, ( obj, e ) => m_deviceController.PerformBranNewCall( retrievedExtension ) );
                }
                if ( forwardAvailable )
                {
                    popup.Items.Add( MyResources.PhoneActionForward, null, ( obj, e ) => m_deviceController.PerformForward( retrievedExtension ) );
                }

                // Silent monitoring also requires the security role check for the resolved number.
                // Without it, the item is left out and a warning is logged.
                bool IsSilentMonitorDeviceAllowed = SilentMonitorDeviceAllowed( retrievedExtension );

                if ( silentMonitorAvailable && IsSilentMonitorDeviceAllowed )
                {
                    popup.Items.Add( MyResources.PhoneActionSilentMonitor, null, ( obj, e ) =>
                    {
                        Logger.Log( Level.Info, "Silent Monitoring - Started silent-monitoring DN: {0}-{1}", FeatureAccessCode, retrievedExtension );
                        // Silent monitoring is a new call to the feature access code followed by
                        // the number. Example: code "*8" and number "2001" dial "*82001".
                        m_deviceController.PerformBranNewCall( FeatureAccessCode + retrievedExtension );
                    } );
                }
                else if ( silentMonitorAvailable && !IsSilentMonitorDeviceAllowed )
                {
                    Logger.Log( Level.Warn, "User does not have permission to silent monitor DN: {0} - check security role.", retrievedExtension );
                }

                // The menu is returned with its ordering category; it is not shown here.
                retval = new ShowContextMenuEventReturnData( popup, MenuTypeOrder.eSoftPhoneCommands );
            }

            return retval;
        }

        #endregion SoftPhone & Hardphone Functionality
        #endregion
    }
}
