/*
 * The application's main ribbon window. The constructor builds the ribbon, docking panes, tabbed
 * MDI area and status strip, creates the timers, and wires enterprise, application, workflow and
 * system events. Order matters: InitializeComponent must run first because every later step uses
 * the controls it creates. The status items are created before SetupSiteBasedSecurityControls so
 * it can hide or show them. That method chooses what is visible from the enterprise's site-based
 * security flag and whether the current user is an enterprise admin.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Collections;
using System.Windows.Forms;
using Microsoft.Win32;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Monitoring.Client.Alarms;
using Syncfusion.Linq;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class MainForm : Syncfusion.Windows.Forms.Tools.RibbonForm, YourSiteExplorer.Plugins.IProgressViewer
    {
        /// <summary>
        /// Image-only status strip label that shows the current alarm severity; SetAlarmStatus sets
        /// it, starting at Info.
        /// </summary>
        private readonly System.Windows.Forms.ToolStripItem mAlarmStatusPicture;
        /// <summary>
        /// Timer that raises UpdateAlarmStatus; its interval comes from the AlarmRefreshFrequency
        /// setting.
        /// </summary>
        private readonly System.Timers.Timer mAlarmTimer;
        /// <summary>
        /// One-shot timer whose Elapsed handler runs on the UI thread because SynchronizingObject
        /// is this form.
        /// </summary>
        private readonly System.Timers.Timer mTollFraudChangedTimer;
        private readonly Syncfusion.Windows.Forms.Tools.TabbedMDIManager m_tabbedMDIManager;
        private readonly System.Windows.Forms.ToolStripMenuItem windowToolStripMenuItem;
        private Syncfusion.Windows.Forms.Tools.DockingManager dockingManager;
        private YourSiteExplorer.Controls.DockableWpfElementHost ehOutline;
        private YourSiteExplorer.ObjectModel.Types.BusinessObjectContainer m_enterpriseDataSourceContainer;
        private jaltaRen.CustomControls.Dialog.ModalProgressBar mModalProgressBar;
        private SyncScheduleToolStripItem mSyncScheduleRibbonItem;
        private bool mAdditionalSaveRequested;
        private EntityCollectionControlToolStripItem mDefaultSecurityPicker;
        private EntityCollectionControlToolStripItem mDefaultSchedulePicker;
        private EntityCollectionControlToolStripItem mDefaultSitePicker;
        private LoadingProgressForm mLoadingProgressForm;
        private System.Windows.Forms.ToolStripButton mActiveDirectorySyncButton;
        private Syncfusion.Windows.Forms.Tools.ToolStripTabItem mActiveDirectoryToolStripTab;
        private System.Windows.Forms.ToolStripButton mAdEmployeePickerButton;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx mAdUpdateEmployeeToolStripGroup;
        private string mApplyToAllQueueMessageBoxString;
        private System.Windows.Forms.ToolStripButton mFeedToolStripButton;
        private Dictionary<Guid, string> mDevicesInToolStripGallery;
        private Syncfusion.Windows.Forms.Tools.ToolStripCheckBox mDisplayAccountCodesInCategoriesCheckBox;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx mAccountCodeCategoryGroup;
        private IDisposable mMemoryMonitor;
        private System.Windows.Forms.ToolStripLabel mEnterpriseStatusToolStripLabel;


        public MainForm()
        {
            EO.WebBrowser.Runtime.AddLicense("YOUR_EO_WEBBROWSER_LICENSE_KEY");

            InitializeComponent();
            ribbonControlAdv.MenuButtonText = Properties.Resources.File;
            ribbonControlAdv.MinimizeToolTip = Properties.Resources.ribbonControlAdvMinimizeToolTip;
            ribbonControlAdv.MaximizeToolTip = Properties.Resources.ribbonControlAdvMaximizeToolTip;
            this.HelpButtonToolTip = Properties.Resources.HelpButtonToolTip;

            ribbonControlAdv.Header.AddQuickItem(toolStripButtonSave);
            ribbonControlAdv.Header.AddQuickItem(toolStripButtonSaveAll);
            ribbonControlAdv.Header.AddQuickItem(mRefreshToolStripSplitButton);

            InitializeActiveDirectoryRibbonGroup();
            InitializeAccountCodeActions();
            InitializeSyncRibbonGroup();
            InitializeToolTips();
            InitializeRibbonTabGroups();
            InitializeRibbonButtons();
            InitializeDockingWindows();

            HookEnterpriseEvents();
            HookApplicationEvents();

            InitializeGroupBar();
            toolStripTabQueueItem.Visible = false;
            mDataLinkToolStrip.Visible = false;             
            // Adjust tab color to better suit office 2010 theme.
            toolStripTabQueueItem.BackColor = System.Drawing.Color.FromArgb(199, 216, 237);

            // Invoke Event "Elapsed" on UI thread to eliminate race conditions
            mTollFraudChangedTimer = new System.Timers.Timer() { AutoReset = false, SynchronizingObject = this };
            // Two seconds gives an Interval of 2000 ms; with AutoReset false, Elapsed fires once,
            // 2000 ms after each Start.
            System.TimeSpan s = TimeSpan.FromSeconds(2);
            mTollFraudChangedTimer.Interval = s.TotalMilliseconds;

            mTollFraudChangedTimer.Elapsed += OnTollFraudChangedTimer_Elapsed;

            // In device read-only mode the YourSite and CA ribbon tabs are hidden.
            if (App.DeviceReadOnlyEnabled)
            {
                toolStripTabYourSiteItem.Visible = false;
                toolStripTabCAItem.Visible = false;
            }

            // The tabbed MDI manager is built in code rather than the designer; attaching it to
            // this form turns MDI children into tabs, and TabControlAdded/Removed are hooked so
            // tab strips can be handled as they appear.
            m_tabbedMDIManager = new TabbedMDIManager();
            m_tabbedMDIManager.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            m_tabbedMDIManager.AttachedTo = this;
            m_tabbedMDIManager.DropDownButtonVisible = true;
            m_tabbedMDIManager.CloseOnMiddleButtonClick = true;
            m_tabbedMDIManager.ShowCloseButton = true;
            m_tabbedMDIManager.ShowCloseButtonForActiveTabOnly = false;
            m_tabbedMDIManager.UseIconsInTabs = false;
            m_tabbedMDIManager.ContextMenuItem.Style = VisualStyle.Office2010;
            m_tabbedMDIManager.ImageSize = new System.Drawing.Size(16, 24);
            m_tabbedMDIManager.CloseButtonBackColor = System.Drawing.Color.FromArgb(199, 216, 237);
            m_tabbedMDIManager.TabControlAdded += m_tabbedMDIManager_TabControlAdded;
            m_tabbedMDIManager.TabControlRemoved += m_tabbedMDIManager_TabControlRemoved;
            // Created before SetupTabContextMenu runs; the field is readonly, so it can only be
            // assigned here.
            windowToolStripMenuItem = new ToolStripMenuItem() {Text = YourSiteExplorer.Properties.Resources.ActiveWindows};
            SetupTabContextMenu();
            // Disable the ribbon tab context menu (Show above/below ribbon).
            ribbonControlAdv.BeforeContextMenuOpen += (aSender, aArgs) => { aArgs.Cancel = true; };
            dockingManager.DockVisibilityChanging += dockingManager_DockVisibilityChanging;
            dockingManager.DockVisibilityChanged += dockingManager_DockVisibilityChanged;
            dockingManager.DockStateChanged += dockingManager_DockStateChanged;

            dockingManager.BorderColor = System.Drawing.Color.FromArgb(199, 216, 237);
            dockingManager.MetroColor = System.Drawing.Color.FromArgb(199, 216, 237);
            this.BackColor = System.Drawing.Color.FromArgb(189, 211, 247);

            // Saving is enabled only when App.Tabs is non-null and has at least one entry. For
            // example, a null list or zero tabs gives false, and both Save and Save All start
            // disabled.
            YourSiteExplorer.ObjectModel.App.SaveButtonEnabled =
                (App.Tabs != null) && App.Tabs.Count > 0;
            ToggleSaveButtonEnabledState(App.SaveButtonEnabled);
            ToggleSaveAllButtonEnabledState(App.SaveButtonEnabled);
            // When we launch to the Yourtsite Configuration tab make sure the ToolstripEx it contains is not hidden
            toolStripExYourSiteConfigInsert.Visible = true;
            tsButtonExecutePBXSync.Click += tsButtonExecutePBXSync_Click;
            toolStripButton6.Click += toolStripButtonCopyQueueID_Click;
            // Update the user name in the welcome bar that is show after logon
            statusStripUsername.Text = App.CurrentIdentity.Name;
            // The designer's tooltip text serves as a format template; the user name fills its
            // placeholder.
            statusStripUsername.ToolTipText = string.Format(statusStripUsername.ToolTipText,
                App.CurrentIdentity.Name);

            // The three status items below are created here and appended after the designer's
            // items, in the order: enterprise label, feed button, alarm picture.
            mAlarmStatusPicture = new ToolStripLabel()
            {
                DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image,
                AutoToolTip = false
            };
            mFeedToolStripButton = new ToolStripButton(
                null, Properties.Resources.feed_icon_28x28, OnFeedClick)
            {
                AutoToolTip = false
            };
            mEnterpriseStatusToolStripLabel = new ToolStripLabel(Properties.Resources.EnterpriseStatus)

            {
                AutoToolTip = false
            };
            statusStripEx.Items.AddRange(new ToolStripItem[] { mEnterpriseStatusToolStripLabel, mFeedToolStripButton, mAlarmStatusPicture });

            // This must follow the AddRange above because it changes the visibility of the three
            // new status items.
            SetupSiteBasedSecurityControls();

            // Only items in the strip at this point get the MouseUp handler; items added later
            // would not.
            foreach (ToolStripItem item in statusStripEx.Items)
            {
                item.MouseUp += statusStripEx_ToolStripItem_MouseUp;
            }
            statusStripEx.MouseUp += statusStripEx_ContextMenu_MouseUp;

            // Info severity is shown until the first alarm refresh.
            SetAlarmStatus(AlarmSeverity.Info);
            mAlarmTimer = new System.Timers.Timer(Properties.Settings.Default.AlarmRefreshFrequency.TotalMilliseconds);
            mAlarmTimer.Elapsed += UpdateAlarmStatus;

            // TimeChanged is a static system event, so this subscription keeps a reference to the
            // form until it is removed.
            SystemEvents.TimeChanged += TimeHandler;

            this.SizeChanged += MainForm_SizeChanged;
            // Called once directly so the initial size is applied without waiting for a resize.
            MainForm_SizeChanged(this, EventArgs.Empty);
            // Runs before the App.WorkflowManager Closing and Loaded subscriptions below.
            InitializeWorkflowManager();

            App.BeforeSave += App_BeforeSave;
            App.WorkflowManager.Closing += WorkflowManager_Closing;
            App.WorkflowManager.Loaded += WorkflowManager_Loaded;


            StartMemoryMonitor();
            HookRibbonPanelPaintEventsToDrawBorder();
        }
        /// <summary>
        /// Three outcomes. Without site-based security, only the site switcher is hidden. With it,
        /// a non-admin user has the PBX sync read/write options disabled and the sync settings,
        /// site switcher and three status items hidden, and the method returns early. An enterprise
        /// admin gets the status strip, site switcher and sync options enabled. In both site-based
        /// cases the default schedule picker is hidden.
        /// </summary>
        private void SetupSiteBasedSecurityControls()
        {
            if (LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                mDefaultSchedulePicker.Visible = false;
                // Checks the identity held by Authentication.Instance, not App.CurrentIdentity
                // used elsewhere in the constructor.
                if (!Utils.SecurityRoleHelper.IsCurrentUserEnterpriseAdmin(Authentication.Instance.CurrentIdentity))
                {
                    tsPBXSyncReadOptions.Enabled = false;
                    tsPBXSyncWriteOptions.Enabled = false;
                    toolStripSyncSettings.Visible = false;
                    mSiteSwitchToolStripEx.Visible = false;
                    mEnterpriseStatusToolStripLabel.Visible= false;
                    mFeedToolStripButton.Visible = false;
                    mAlarmStatusPicture.Visible = false;
                    return;
                }

                // Only show the status bar when in site mode
                statusStripEx.Visible = true;
                mSiteSwitchToolStripEx.Visible = true;
                tsPBXSyncReadOptions.Enabled = true;
                tsPBXSyncWriteOptions.Enabled = true;
                // Enables the sync settings but does not set its Visible property.
                toolStripSyncSettings.Enabled = true;

                // Hides every child Control hosted in the strip's Controls collection; the
                // ToolStripItems in Items are separate and are not affected.
                statusStripEx.Controls.ForEach<System.Windows.Forms.Control>(control => control.Visible = false);
            }
            else
            {
                mSiteSwitchToolStripEx.Visible = false;
            }
        }
        /// <summary>
        /// When the workflow designer closes, the IQ docking windows are notified with false.
        /// </summary>
        private void WorkflowManager_Closing(object sender, Elderix.Routing.Workflow.Presentation.Designer.Base.WorkflowClosingEventArgs e)
        {
            this.NotifyIQDockingWindows(false);
        }

        /// <summary>
        /// Hides the strip's context menu on mouse up. The sender is cast directly, so it must be a
        /// StatusStripEx with a non-null ContextMenuStrip, or this throws.
        /// </summary>
        static void statusStripEx_ContextMenu_MouseUp(object sender, EventArgs e)
        {
            ((Syncfusion.Windows.Forms.Tools.StatusStripEx) sender).ContextMenuStrip.Visible = false;
        }
    }
}
