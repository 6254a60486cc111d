/*
 * Builds and runs the main ribbon window of the client shell. The constructor sizes the window,
 * hooks it into the docking, tray, configuration and alarm services, and stores itself in a static
 * instance that the static accessors read. ConfigureUI then creates the auxiliary views and
 * taskbar thumbnail buttons once, and Initialize connects the tray icon, the real-time client and
 * the profile buttons. On the first activation afterwards, OnActivated either sends an old profile
 * to the upgrade tool and closes, or starts loading the views. WndProc watches mouse, move,
 * minimize and close messages to mark profile state dirty, save it, or cancel shutdown.
 */
namespace jaltaRen.WinForm_Applications.ClientShell
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Linq;
	using System.Reactive;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Text;
	using System.Threading;
	using System.Windows.Forms;
	using Microsoft.ApplicationBlocks.UIProcess;
	using StateChangedEventHandler = Microsoft.ApplicationBlocks.UIProcess.State.StateChangedEventHandler;
	using Microsoft.Win32;
	using Microsoft.WindowsAPICodePack;
	using Microsoft.WindowsAPICodePack.Dialogs;
	using Microsoft.WindowsAPICodePack.Taskbar;
	using jaltaRen.ApplicationBlockExtensions.UIProcess;
	using jaltaRen.Application.Data;
	using static jaltaRen.Application.Data.Configuration.ApplicationData;
	using jaltaRen.Application.Data.RealTime;
	using jaltaRen.CallControl.Toolkit.Proserv;
	using jaltaRen.CallRecording;
	using jaltaRen.Common;
	using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
	using jaltaRen.Framework.Common;
	using jaltaRen.Framework.Common.Collections;
	using jaltaRen.Framework.Common.Logging;
	using jaltaRen.RTClient;
	using jaltaRen.WinForm_Applications.ClientShell.Configuration;
	using jaltaRen.WinForms.Chat;
	using jaltaRen.WinForms.Controls;
	using jaltaRen.WinForms.Monitors;
	using jaltaRen.WinForms.Monitors.AuditorControl;
	using jaltaRen.WinForms.Monitors.Charts;
	using jaltaRen.WinForms.SoftPhone;
	using Color = System.Drawing.Color;
	using Rectangle = System.Drawing.Rectangle;
	using Size = System.Drawing.Size;
	using Syncfusion.Windows.Forms;
	using Syncfusion.Windows.Forms.Tools;
	using Timer = System.Timers.Timer;
	using System.ComponentModel;
	using jaltaRen.Client;
	using CommandBar = Syncfusion.Windows.Forms.Tools.CommandBar;

	/// <summary>
	/// Main Form of the jaltaRen Client Shell Application.
	/// </summary>
	public partial class SolnoVanForm : WindowsFormRibbonView, IDynamicUI
	{
	    /// <summary>
	    /// Both flags start enabled.
	    /// </summary>
	    private bool mCanUseSoftphone = true;
	    private bool mCanUseAuditor = true;

		private readonly ReportDistribution mReportDistribution = new ReportDistribution();

	    /// <summary>
	    /// Created unsignaled, so any wait on it blocks until something calls Set.
	    /// </summary>
	    private readonly ManualResetEvent mResetEvent = new ManualResetEvent(false);

	    /// <summary>
        /// A <see cref="Dictionary"/> of <see cref="EventHandler"/> to store a link button event.
        /// </summary>
        private readonly Dictionary<string, EventHandler> mEventHandlerDictionary = new Dictionary<string, EventHandler>();
        /// <summary>
        /// Command bars gathered here are meant to be started once startup finishes.
        /// </summary>
        private readonly List<CommandBar> mCommandbarsToRunAtStartup = new List<CommandBar>();
        private readonly Dictionary<string, EventHandler<ThumbnailButtonClickedEventArgs>> mThumbnailEventDictionary = new Dictionary<string, EventHandler<ThumbnailButtonClickedEventArgs>>();
        private readonly List<Guid> mSilentMonitorTags = new List<Guid>();
        /// <summary>
        /// Pre-seeded with an empty list for each of the four ribbon event types, so handlers can
        /// be added under those keys without first checking that the key exists.
        /// </summary>
        private readonly Dictionary<RibbonEventType, List<Pair<ToolStripItem, EventHandler>>> mEventTypeEvents = new Dictionary<RibbonEventType, List<Pair<ToolStripItem, EventHandler>>>()
            {
                { RibbonEventType.Agent, new List<Pair<ToolStripItem, EventHandler>>() },
                { RibbonEventType.Employee, new List<Pair<ToolStripItem, EventHandler>>() },
                { RibbonEventType.Extension, new List<Pair<ToolStripItem, EventHandler>>() },
                { RibbonEventType.Queue, new List<Pair<ToolStripItem, EventHandler>>() }
            };
		/// <summary>
		/// Starts as Guid.Empty until an agent is picked in the state-by-time or state-by-position
		/// monitors.
		/// </summary>
		private Guid mSelectedAgentIdInStateOrPositionMonitor = Guid.Empty;
        
	    /// <summary>
	    /// Initialize sets this back to true, so the next OnActivated runs the one-time workspace
	    /// setup again.
	    /// </summary>
	    private bool m_bFirstActivation = true;

        public SolnoVanForm()
        {
            // Registers the web browser runtime license before InitializeComponent creates any
            // controls that might use it.
            EO.WebBrowser.Runtime.AddLicense("YOUR_EO_WEBBROWSER_LICENSE_KEY");
            Thread.CurrentThread.Name = @"Main";
            this.InitializeComponent();
            // Localizes the ribbon's built-in strings after the designer has created the ribbon.
            this.LocalizeSyncfusionRibbonControlStrings();
            var maxsize = SystemInformation.PrimaryMonitorMaximizedWindowSize;
			var formsize = this.Size;
			// Keeps the designer size only if it fits the primary monitor's maximized size in both
			// dimensions. For example, a 2000x900 form with a 1920x1080 limit takes the 1920x1080
			// size, because the width is too large.
			if( formsize.Height <= maxsize.Height && formsize.Width <= maxsize.Width )
                this.Size = formsize;
			else
                this.Size = maxsize;
            // Maximized anyway, so the size above is the one used when the user restores the
            // window.
            this.WindowState = FormWindowState.Maximized;

            mRealtimeDependantToolbarItems = new Hashtable();

            SizeChanged += SolnoVanForm_SizeChanged;
            Move += SolnoVanForm_Move;
            Closed += SolnoVanForm_Closed;

            SetBackColor(Color.WhiteSmoke);
            this.ribbonControlAdv1.TitleColor = Color.Black;

            // The MDI client area is the docking container and shows the shell context menu when
            // empty space is right-clicked.
            MdiClient client = this.GetMdiClient();

            ClientShellDockingManager.SetContainer(client);
            client.ContextMenuStrip = this.m_ContextMenu;

            client.ControlAdded += MDIClient_ControlAdded;
            ClientShellDockingManager.DockVisibilityChanged += ClientShellDockingManager_DockVisibilityChanged;
            ClientFormBarManager.Style = VisualStyle.Office2003;
            ClientShellDockingManager.DockControlActivated += ClientShellDockingManager_DockControlActivated;

            // Stores the static instance used by GetDockingManager, GetBarManager,
            // GetRibbonControlAdv, IsStatusBarVisible and ShowProgressDialog. Those static members
            // depend on a form having been constructed.
            mInstance = this;

            ClientFormBarManager.GetCommandBarManager().DockBarContextMenu.BeforePopup += DockBarContextMenu_BeforePopup;

            SystemTrayNotification.GetInstance().SystemTrayIconChange += OnShowSystemTrayIconChange;
            ContextFunctionalityProvider.GetInstance().RegisterForShowMonitorContextMenuEvent(GetShellMenuPortion);
            ContextFunctionalityProvider.GetInstance().RegisterForShowSystemTrayContextMenuEvent(GetSystemTrayBaseMenuItem);

			Application.Idle += Application_Idle;

			WinForm_Applications.ClientShell.Configuration.App.SetMainForm( this );

			WinForm_Applications.ClientShell.Configuration.App.Configuration.RestoreStarted += OnRestoreStarted;
			WinForm_Applications.ClientShell.Configuration.App.Configuration.RestoreComplete += OnRestoreComplete;

			ErrorMonitorDataTable errorMonitor = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().ErrorMonitor;
			// Row changes and row deletions in the error monitor table both go to the same
			// handler.
			errorMonitor.RowChanged += ErrorMonitorRowChanged;
			errorMonitor.RowDeleted += ErrorMonitorRowChanged;
			DockingState.GlobalSharedPropertyChanged += DockingStateOnGlobalSharedPropertyChanged;

			// Refreshes the alarm status once right away so the status bar is correct before the
			// first timer tick. The timer created next is only set up here and is not started.
			UpdateAlarmStatus( this, new EventArgs() );
			mAlarmTimer = new Timer( Properties.Settings.Default.AlarmRefreshFrequency.TotalMilliseconds );
			mAlarmTimer.Elapsed += UpdateAlarmStatus;

			alarmStatusLabel.Text = Properties.Resources.EnterpriseStatus;
			mJoinLeaveRingGroup.Text = Properties.Resources.JoinLeave;

		    var visListPresent = WinForm_Applications.ClientShell.Configuration.App.GetIdentity().EmployeeSupervisorLicense > 0;
		    // && binds tighter than ||. The alarm and RSS controls show either without site-based
		    // security when the identity has a supervisor license, or with site-based security
		    // when the user is an enterprise user.
		    bool vis = !WinForm_Applications.ClientShell.Configuration.App.UsingSiteBasedSecurity && visListPresent || WinForm_Applications.ClientShell.Configuration.App.UsingSiteBasedSecurity && WinForm_Applications.ClientShell.Configuration.App.IsEnterpriseUser();
			alarmStatusPicture.Visible = rssFeedButton.Visible = vis;
			alarmStatusLabel.Visible = vis;

			this.SetBackStageButtonToolTipsOnTruncatedText();
			Monitor_AgentStateByTime.NotifyOfAgentStateChange += OnNotifyOfAgentStateChange;
			Monitor_AgentStateByPosition.NotifyOfAgentStateChange += OnNotifyOfAgentStateChange;
		}

        /// <summary>
        /// Runs only once. IsConfigured is set in the finally block, so a failure partway through
        /// is logged and the remaining steps are not retried on a later call.
        /// </summary>
        public void ConfigureUI()
        {
            if ( IsConfigured )
                return;

            try
            {
                this.mFormAuditorControl = new Form_AuditorControl();
                this.mFormAuditorControl.Tag = "AuditorTask";
                this.auditorModeToolStripButton.ToolTipText = Strings.ClickToEnable;
                this.mMiniPhoneView = new MiniPhoneView();
                this.mMiniPhoneView.Tag = "SoftPhoneMiniTask";
                this.softPhoneToolStripButton.ToolTipText = Strings.ClickToEnable;
                this.mChatClientCommandBarView = new ChatClientCommandBarView();
                this.mChatClientCommandBarView.Tag = "ChatClientCommandBarViewTask";
                this.mVoiceLegend = new jaltaRen.Winforms.Monitors.VoiceLegend();
                this.mVoiceLegend.Tag = null;
                this.mChatLegend = new jaltaRen.Winforms.Monitors.ChatLegend();
                this.mChatLegend.Tag = null;
                this.mEmailLegend = new jaltaRen.Winforms.Monitors.EmailLegend();
                this.mEmailLegend.Tag = null;
                this.mSmsLegend = new jaltaRen.Winforms.Monitors.SmsLegend();
                this.mSmsLegend.Tag = null;
                this.mOpenMediaLegend = new jaltaRen.Winforms.Monitors.OpenMediaLegend();
                this.mOpenMediaLegend.Tag = null;
                // The plugin button shows only if a plugin configuration exists and lists at least
                // one command bar.
                this.mPluginToolStripButton.Visible = PluginConfiguration.GetConfiguration() != null && PluginConfiguration.GetConfiguration().CommandBars != null && PluginConfiguration.GetConfiguration().CommandBars.Any();
                // The five thumbnail buttons exist only on platforms that support them. They start
                // hidden, and EnableSoftPhoneButton and DisableSoftPhoneButton also check the
                // platform before touching them.
                if ( IsShellLibraryPlatformSupported() )
                {
                    thumbnailToolBarButtonOne = new ThumbnailToolBarButton(Properties.Resources.answer, "");
                    thumbnailToolBarButtonTwo = new ThumbnailToolBarButton(Properties.Resources.hold, "");
                    thumbnailToolBarButtonThree = new ThumbnailToolBarButton(Properties.Resources.cancelBigIcon, "");
                    thumbnailToolBarButtonFour = new ThumbnailToolBarButton(Properties.Resources.hangup, "");
                    thumbnailToolBarButtonFive = new ThumbnailToolBarButton(Properties.Resources.dialPadBig, "");

                    thumbnailToolBarButtonOne.Visible = false;
                    thumbnailToolBarButtonTwo.Visible = false;
                    thumbnailToolBarButtonThree.Visible = false;
                    thumbnailToolBarButtonFour.Visible = false;
                    thumbnailToolBarButtonFive.Visible = false;
                }
                this.CheckLicenseAndSecurity();
                this.CreateCustomCommandBars();
                CheckDataMiningAccess();
            }
            catch ( Exception ex )
            {
                Logger.Log( Level.Err, @"{0} {1} {2}", ex.Message, ex.Source, ex.StackTrace );
            }
            finally
            {
                IsConfigured = true;
            }
        }

        /// <summary>
        /// Each call rebinds application settings to the shell state and re-arms the
        /// first-activation setup. The tray icon is created only on the first call.
        /// </summary>
        public override void Initialize( TaskArgumentsHolder args, ViewSettings settings )
        {
            base.Initialize( args, settings );
            WinForm_Applications.ClientShell.Configuration.App.Settings = ShellController.ShellState;
            m_bFirstActivation = true;
            if ( mTrayIcon == null )
            {
                // GetHicon creates an unmanaged icon handle that Icon.FromHandle does not own. So
                // the tray keeps a clone, the wrapper is disposed, and the raw handle is released
                // with DestroyIcon below.
                IntPtr ptr = ( (Bitmap) imgListSysTray.Images[ 4 ] ).GetHicon();
                Icon icon = Icon.FromHandle( ptr );
                mTrayIcon = new SystemTrayNotifyIcon( this, true, Text, (Icon) icon.Clone(), ShellNotifyIconContextMenuStrip );
                icon.Dispose();
                mTrayIcon.DoubleClick += ShellNotifyIcon_DoubleClick;
				mTrayIcon.LoadIcons(imgListSysTray, new[] { 0, 1, 2, 3 });
                mTrayIcon.OpeningContextMenu += ContextMenuStrip_Opening;
                mTrayIcon.iconType = eSystemTrayIcon.NORMAL;
				DestroyIcon(ptr);
            }
            mRealTimeClient = RealTimeFactory.GetRealtimeClient();
			WinForm_Applications.ClientShell.Configuration.App.StateUpdater.MediaTimeChanged += mediaTimeChangedHandler;
            // Applies the current connection state once before subscribing, so the UI is right
            // even if no connection event fires later.
            if ( mRealTimeClient.IsConnected )
                RealTimeClient_Connected( mRealTimeClient, EventArgs.Empty );
            else
                RealTimeClient_Disconnected( mRealTimeClient, EventArgs.Empty );
            mRealTimeClient.Connected += RealTimeClient_Connected;
            mRealTimeClient.Disconnected += RealTimeClient_Disconnected;
            mRealTimeClient.Reconnecting += realTimeClient_Reconnecting;
            m_taskLoadHandler = TaskLoadEvent;

			bool canManageProfiles = ShellController.CheckPersonalProfileManagement();
	        // Opening another profile is allowed with management rights or when the user has more
	        // than one profile. For example, a user with one profile and no management rights gets
	        // the open buttons disabled.
	        int nrOfProfiles = WinForm_Applications.ClientShell.Configuration.App.GetPrincipal().ProfileProvider.GetProfilesForUser().Count;
            newToolStripButton.Enabled = canManageProfiles;
			openToolStripButton.Enabled = canManageProfiles || nrOfProfiles > 1;
			openFromFileToolStripButton.Enabled = canManageProfiles || nrOfProfiles > 1;
			backStageButtonNew.Enabled = canManageProfiles;  // state-based button
			backStageButtonOpen.Enabled = canManageProfiles || nrOfProfiles > 1; // state-based button
			backStageButtonOpenFromFile.Enabled = canManageProfiles || nrOfProfiles > 1; // state-based button

			// Save depends on the current profile, while Save As depends only on management
			// rights.
			bool currentProfileCanBeSaved = ShellController.CanSaveCurrentProfile();
			saveToolStripButton.Enabled = currentProfileCanBeSaved;
			saveAsToolStripButton.Enabled = canManageProfiles;
			saveAsFileToolStripButton.Enabled = canManageProfiles;
			backStageButtonSave.Enabled = currentProfileCanBeSaved; // state-based button
			backStageButtonSaveAs.Enabled = canManageProfiles; // state-based button
			backStageButtonSaveAsFile.Enabled = canManageProfiles; // state-based button

			AutoResizeRibbons();
        }

		/// <summary>
		/// Shows a message box owned by a temporary 1x1 topmost form. The message box gets an owner
		/// independent of the main window's state, and the owner is disposed once the box returns.
		/// </summary>
		public static DialogResult Show( string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon )
		{
			var invisibleOwner = new Form()
			  {
					Size = new Size( 1, 1 ),
					StartPosition = FormStartPosition.Manual
			  };
			var bounds = SystemInformation.VirtualScreen;
			// The owner is placed from the virtual screen bounds plus 10 pixels.
			invisibleOwner.Location = new Point( bounds.Bottom + 10, bounds.Right + 10 );
			invisibleOwner.Show();
			invisibleOwner.Focus();
			invisibleOwner.BringToFront();
			invisibleOwner.TopMost = true;

			DialogResult result =
			  MessageBox.Show( invisibleOwner, message, title, buttons, icon );

			invisibleOwner.Dispose();

			return result;
	    }

	    /// <summary>
	    /// Reads the static instance without a null check, so this needs a constructed form.
	    /// </summary>
	    public static PFDockingManager GetDockingManager()
        {
            return mInstance.ClientShellDockingManager;
        }

        /// <summary>
        /// Returns null before a form has been constructed, instead of throwing.
        /// </summary>
        public static Syncfusion.Windows.Forms.Tools.XPMenus.MainFrameBarManager GetBarManager()
        {
            Syncfusion.Windows.Forms.Tools.XPMenus.MainFrameBarManager ret = null;

            if ( mInstance != null )
                ret = mInstance.ClientFormBarManager;

            return ret;
        }

        public static RibbonControlAdv GetRibbonControlAdv()
        {
            RibbonControlAdv ret = null;

            if ( mInstance != null )
                ret = mInstance.ribbonControlAdv1;

            return ret;
        }
        
        /// <summary>
        /// Both progress helpers go through delegates, and showing passes the main form instance.
        /// </summary>
        public static SaveLoadProfileProgress ShowProgressDialog( string formTitle )
        {
            return ShowProgressDialogDel( mInstance, formTitle );
        }

        public static void HideProgressDialog( SaveLoadProfileProgress instance )
        {
            HideProgressDialogDel( instance );
        }
        
        /// <summary>
        /// Invoke is synchronous, so a call from a worker thread waits until the UI thread has
        /// saved the state.
        /// </summary>
        public void SaveCurrentProfile()
        {
            if ( InvokeRequired )
            {
				Invoke( new MethodInvoker( ShellController.SaveState ) );
            }
            else
            {
                ShellController.SaveState();
            }
        }

        /// <summary>
        /// Restores the window first. Then, only if the tray icon is in either alert state, it
        /// raises the tray double-click notification with that icon type.
        /// </summary>
        public void ShellNotifyIcon_DoubleClick( object sender, EventArgs e )
        {
            RestoreFromTaskBar( () =>
                {
                    if ( mTrayIcon != null )
                    {
                        if ( mTrayIcon.iconType == eSystemTrayIcon.alertIcon || mTrayIcon.iconType == eSystemTrayIcon.whiteAlertIcon )
                        {
                            SystemTrayNotification.GetInstance().OnsystemTrayDblClick( this, new SystemTrayEventArgs( mTrayIcon.iconType ) );
                        }
                    }
                } );
        }

        public void RestoreWindow()
        {
            // Restores from the taskbar with nothing to run afterwards.
            RestoreFromTaskBar( () => { });
        }

        /// <summary>
        /// Reads and writes the status bar of the static instance, so it needs a constructed form.
        /// </summary>
        public static bool IsStatusBarVisible
        {
            get { return mInstance.mainStatusBar.Visible; }
            set { mInstance.mainStatusBar.Visible = value; }
        }

        public bool IsConfigured { get; private set; }

        public Guid ShellTaskId { get { return State.TaskId; } }
        public string ShellNavGraph { get { return State.NavigationGraph; } }

        /// <summary>
        /// Matches the softphone button text to a thumbnail button. Text that matches none of them
        /// changes nothing. "answer" also flashes the taskbar entry. The buttons must have been
        /// created by ConfigureUI on a supported platform.
        /// </summary>
        public void EnableSoftPhoneButton( string text )
        {
            if ( IsShellLibraryPlatformSupported() )
            {
                if ( text == "answer" )
                {
                    thumbnailToolBarButtonOne.Enabled = true;
                    FlashWindow( Handle, true );
                }
                else if ( text == SoftphoneBtnHold )
                {
                    thumbnailToolBarButtonTwo.Enabled = true;
                }
                else if ( text == "cancel" )
                {
                    thumbnailToolBarButtonThree.Enabled = true;
                }
                else if ( text == "hang up" )
                {
                    thumbnailToolBarButtonFour.Enabled = true;
                }
                else if ( text == "dial pad" )
                {
                    thumbnailToolBarButtonFive.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Uses the same text-to-button mapping as EnableSoftPhoneButton, but disables the button
        /// and does not flash.
        /// </summary>
        public void DisableSoftPhoneButton( string text )
        {
            if ( IsShellLibraryPlatformSupported() )
            {
                if ( text == "answer" )
                {
                    thumbnailToolBarButtonOne.Enabled = false;
                }
                else if ( text == SoftphoneBtnHold )
                {
                    thumbnailToolBarButtonTwo.Enabled = false;
                }
                else if ( text == "cancel" )
                {
                    thumbnailToolBarButtonThree.Enabled = false;
                }
                else if ( text == "hang up" )
                {
                    thumbnailToolBarButtonFour.Enabled = false;
                }
                else if ( text == "dial pad" )
                {
                    thumbnailToolBarButtonFive.Enabled = false;
                }
            }
        }

		public void ShowSoftPhoneTab()
		{
			// Selects the softphone tab only when phone context is on and the phone is not
			// floating.
			if (ShellController.ShellState.ContextPhone && softPhoneFloatToolStripCheckBox.Checked == false)
			{
				this.ribbonControlAdv1.SelectedTab = this.softPhoneToolStripTabItem;
			}
		}
        
		/// <summary>
		/// Copies the legend state of the active chart monitor onto the ribbon toggle. If any other
		/// control is active, the toggle keeps its state.
		/// </summary>
		public void ChartLegendContextUpdate()
		{
			var activeControl = GetActiveControl();
			if( activeControl != null )
			{
                if(activeControl is Monitor_CallCount)
                {
                    var chart = activeControl as Monitor_CallCount;
                    this.chartLegendEnabledToolStripButton.Checked = chart.LegendChecked();
                }
                else if(activeControl is Monitor_CallGroupCount)
                {
                    var chart = activeControl as Monitor_CallGroupCount;
                    this.chartLegendEnabledToolStripButton.Checked = chart.LegendChecked();
                }
                else if(activeControl is Monitor_ContactsByPeriod)
                {
                    var chart = activeControl as Monitor_ContactsByPeriod;
                    this.chartLegendEnabledToolStripButton.Checked = chart.LegendChecked();
                }
                else if(activeControl is Monitor_ContactsGroupByPeriod)
                {
                    var chart = activeControl as Monitor_ContactsGroupByPeriod;
                    this.chartLegendEnabledToolStripButton.Checked = chart.LegendChecked();
                }
			}
		}

		/// <summary>
		/// Does the same as the legend update, but for the points-label toggle.
		/// </summary>
		public void ChartPointsLabelsContextUpdate()
		{
			var activeControl = GetActiveControl();
			if( activeControl != null )
			{
                if(activeControl is Monitor_CallCount)
                {
                    var chart = activeControl as Monitor_CallCount;
                    this.chartPointsLabelToolStripButton.Checked = chart.PointsLabelChecked();
                }
                else if(activeControl is Monitor_CallGroupCount)
                {
                    var chart = activeControl as Monitor_CallGroupCount;
                    this.chartPointsLabelToolStripButton.Checked = chart.PointsLabelChecked();
                }
                else if(activeControl is Monitor_ContactsByPeriod)
                {
                    var chart = activeControl as Monitor_ContactsByPeriod;
                    this.chartPointsLabelToolStripButton.Checked = chart.PointsLabelChecked();
                }
                else if(activeControl is Monitor_ContactsGroupByPeriod)
                {
                    var chart = activeControl as Monitor_ContactsGroupByPeriod;
                    this.chartPointsLabelToolStripButton.Checked = chart.PointsLabelChecked();
                }
			}
		}

		/// <summary>
        /// Overriding WndProc to detect when the system is in a modal move state for the dockable tabs.
        /// </summary>
        /// <param name="m">Message object.</param>
        protected override void WndProc( ref Message m )
		{
			// Records the first mouse-down in the client or non-client area. From then on, message
			// 3 marks the shell state dirty, but only while it is not already dirty.
			if( !m_bMouseDown )
			{
				if( m.Msg == WM_NCLBUTTONDOWN || m.Msg == WM_LBUTTONDOWN )
				{
					m_bMouseDown = true;
				}
			}
			if( m_bMouseDown && !ShellController.StateIsDirty )
			{
				if( m.Msg == 3 )
					ShellController.StateIsDirty = true;
			}

		    // A system close request flags the application as closing. A minimize request saves
		    // the current state first.
		    if ( m.Msg == WM_SYSCOMMAND ) 
		    { 
			    if ( (int)m.WParam == SC_CLOSE )
			        WinForm_Applications.ClientShell.Configuration.App.IsApplicationClosing = true;
                else if ( (int)m.WParam == SC_MINIMIZE )
		            ShellController.saveCurrentState(false);
		    }
		    // CloseApp decides whether the close goes ahead. On Cancel the closing flag is cleared
		    // and the method returns before base.WndProc, so the window is never destroyed.
		    if( m.Msg == WM_CLOSE )
			{
                var result = ShellController.CloseApp();
                if (result == DialogResult.Cancel)
                {
                    WinForm_Applications.ClientShell.Configuration.App.IsApplicationClosing = false;
                    return;
                }
			}

            // added logic to handle minimize and restore windows according to phone width
		    if (m.Msg == WM_SYSCOMMAND && (int)m.WParam == mWnMaximize)
		        BeginInvoke( (MethodInvoker)SetMiniPhoneViewWidth );
            else if (m.Msg == WM_SYSCOMMAND && (int)m.WParam == mWnRestore)
		        BeginInvoke( (MethodInvoker)SetMiniPhoneViewWidth );
            
			base.WndProc( ref m );
		}

        /// <summary>
        /// Only ContextMenuStrip senders are handled. The current tray icon type goes to the tray
        /// menu listeners, and Cancel is cleared so the menu opens.
        /// </summary>
        protected void ContextMenuStrip_Opening( object sender, CancelEventArgs e )
        {
            var s = sender as ContextMenuStrip;
            if ( s != null )
            {
                var args = new SystemTrayEventArgs();
                if ( mTrayIcon != null )
                {
                    args.iconType = mTrayIcon.iconType;
                }
                ContextFunctionalityProvider.GetInstance().FireShowSystemTrayContextMenuEvent( this, s, args );
                e.Cancel = false;
            }
        }

		protected override void OnActivated(EventArgs e)
		{
            // Needed so the workspace is only initialized when the application first loads.
            base.OnActivated(e);

			// Runs once per Initialize. The wait cursor is set here and is not reset in this
			// method.
			if (m_bFirstActivation)
            {
                Cursor = Cursors.WaitCursor;
                m_bFirstActivation = false;

                ShellState state = ShellController.State as ShellState;
                if (state != null)
                {
	                bool continueAche = true;
					// A profile with version below 1 that is not the default profile must be
					// upgraded. Both OK and Cancel close the shell, and OK first launches the
					// upgrade tool.
					if (state.ProfileVersion < 1 && !WinForm_Applications.ClientShell.Configuration.App.GetPrincipal().ProfileProvider.CurrentProfile.IsDefaultProfile)
					{
						DialogResult diagRes = MessageBox.Show(Strings.ProfileNeedsUpgrade, Strings.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
						if (diagRes == DialogResult.OK)
						{
							// Builds arguments such as: /displayprogress /cccpath:"<assembly
							// path>" then either /file:"<local file>" or, without a local file,
							// /profile:"<profile id>".
							StringBuilder cmdLineArgs = new StringBuilder();
							cmdLineArgs.Append("/displayprogress");
							cmdLineArgs.Append(" /cccpath:\"");
							cmdLineArgs.Append(Assembly.GetExecutingAssembly().Location);
							cmdLineArgs.Append("\"");

							string fileName = WinForm_Applications.ClientShell.Configuration.App.GetPrincipal().ProfileProvider.CurrentProfile.Provider.LocalFileName;
							if (!String.IsNullOrEmpty(fileName))
							{
								cmdLineArgs.Append(" /file:\"");
								cmdLineArgs.Append(fileName);
								cmdLineArgs.Append("\"");
							}
							else
							{
								cmdLineArgs.Append(" /profile:\"");
								cmdLineArgs.Append(WinForm_Applications.ClientShell.Configuration.App.GetPrincipal().ProfileProvider.CurrentProfile.ProfileUID);
								cmdLineArgs.Append("\"");
							}

							ProcessStartInfo prGstart = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CCCProfileUpgradeTool\\CCCProfileUpgradeTool.exe"), cmdLineArgs.ToString());
							prGstart.UseShellExecute = false;
							Process prG = new Process();
							prG.StartInfo = prGstart;
							prG.Start();
							Close();
						}
						else
						{
							Close();
						}
						continueAche = false;
					}

	                // Views are activated on a thread-pool thread. The handler is subscribed and
	                // then called once by hand with "NewProfile", so the current profile is
	                // applied even if no change event fires.
	                if (continueAche)
	                {
						//this removes a ui pause and errors after load and collapse are complete
						ThreadPool.QueueUserWorkItem(ActivateViews, state);

						//this is needed for correctly restoring on Dynamic UIs.
						state.StateChanged += ShellState_StateChanged;
						ShellState_StateChanged(null, new StateChangedEventArgs("NewProfile"));
	                }
                }
            }
		}

	    /// <summary>
	    /// Updates the mini phone width before the base class raises SizeChanged.
	    /// </summary>
	    protected override void OnSizeChanged( EventArgs e )
	    {
			InvokeMiniPhoneWidthSet();

            base.OnSizeChanged(e);
	    }
    }
}
