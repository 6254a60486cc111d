/*
 * Backs a Windows Forms settings page for a single ICP3300 media server record, typed through the
 * DataSource property. The constructor wires two background workers and sets which controls and
 * tabs are visible from licensing and site-based security. LoadState registers each editor control
 * with AddBoundControl while binding is suspended, fills the embedded option pages and the cluster
 * list, and then hands over to base.LoadState in a finally block. ResetState undoes this in
 * roughly the reverse order: it detaches the embedded pages' containers, resets them, and clears
 * per-server data sources. Lifecycle calls (PageLoad, PageShown, Activate, IsClosing) are passed
 * on to the embedded COS and COR pages, and an IP address edit on a saved server has to be
 * confirmed before it is accepted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls;
using jaltaRen.Framework.Common;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using Syncfusion.Reflection;
using Syncfusion.Windows.Forms.Tools;
using Category = YourSiteExplorer.ObjectModel.Types.Category;
using WorkflowType = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType;
using Authentication = jaltaRen.Configuration.EnterpriseServices.Client.Authentication;
using jaltaRen.Xml.Utilities.Workflow;
using YourSiteExplorer.Utils;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class ICP3300MediaServerPage : MediaServerBasePage
    {
        /// <summary>
        /// Holds the data-collection sub page currently hosted in panelDataCollectionContent. It
        /// may be null. When it is set, IsClosing passes the closing flag to it, and ResetState
        /// resets it and removes it from the panel.
        /// </summary>
        private DataPageBase m_activeDataCollectionPage;
        /// <summary>
        /// This field is readonly, so it is assigned only in the constructor, where its DoWork and
        /// RunWorkerCompleted handlers are also attached. Each instance of the page therefore has
        /// exactly one test-connection worker.
        /// </summary>
        private readonly BackgroundWorker mTestConnectionWorker;
        private int m_kryptonCheckSetDataIndexSelected;
        private LoadingProgressForm mLoadingProgressForm;
        private bool mRoutingInitialized;
        /// <summary>
        /// Because this field is static, its value is shared by every instance of this page rather
        /// than stored per server.
        /// </summary>
        public static bool RoutingTabActive = false;
        private WorkflowType m_InboundWorkflowType;
        private IContainer components;
        private Label lblName;
        private TextBox txtName;
        private TextBox txtPassword;
        private TextBox txtUsername;
        private Label lblPassword;
        private Label lblUserName;
        private TabPageAdv tabPageDataSummary;
        private GroupBox grpBoxOptions;
        private CheckBox chk24hrs;
        private CheckBox chkTraceReporting;
        private CheckBox chkUnAnsOutbound;
        private CheckBox chkRingingState;
        private GroupBox grpBoxAgentState;
        private CheckBox chkIgnoreSecLine;
        private Label label5;
        private Label label4;
        private ComboBox cmbHoldTime;
        private Label label3;
        private ComboBox cmbSecondaryHoldTime;
        private ComboBox cmbPrimaryHoldTime;
        private TextBox txtConfirmPassword;
        private Label labelConfirmPassword;
        private TabPageAdv tabPageMyLocation;
        private GroupBox grpBoxDigits;
        private NumericUpDownExt numMaxDigits;
        private NumericUpDownExt numMinDigits;
        private Label label10;
        private Label label8;
        private Label lblArea;
        private Label lblCountry;
        private TabPageAdv mMediaRecordingTab;
        private GroupBox mMediaRecordingOptionsGroupBox;
        private ComboBox mRecorderTypeComboBox;
        private Label mRecorderTypeLabel;
        private CheckBox mHasACDHotDeskingCheckBox;
        private GroupBox groupBox1;
        private TextBox txtSCRIPAddress2;
        private TextBox txtSCRIPAddress1;
        private Label lblAddress2;
        private Label lblIPAddress1;
        private Label lblChangeRingingState;
        private jaltaRen.CustomControls.CellModel.TimeSpanEditControl tmChangeRingingState;
        private Label mSiteLbl;
        private Label labelIpAddress;
        private TextBox textBoxIpAddress;
        private GroupBox groupBoxGeneral;
        private GroupBox groupBoxConnection;
        private TabPageAdv tabPageSystem;
        private TabControlAdv tabControlCCS;
        private TabPageAdv tabPageAdvSystemOptions;
        private TabPageAdv tabPageAdvSMDROptions;
        private TabPageAdv tabPageAdvCOS;
        private SystemOptionPage systemOptionPage;
        private TabPageAdv tabPageAdv2;
        private COSCategorySplitLayoutPage cosCategorySplitLayoutPage;
        private CORCategorySplitLayoutPage corCategorySplitLayoutPage;
        private Label label13;
        private SMDROptionsPage mSmdrOptionsPage;
        private Label labelLeading;
        private TextBox txtPostFixDigits;
        private TextBox txtPrefixDigits;
        private Label label9;
        private TextBox textBoxOutboundDialingPrefix;
        private Label label11;
        private Label label14;
        private NumericUpDownExt numericUpDownMaxMitai;
        private TabPageAdv tabPageDataCollection;
        private GroupBox gbClusterSettings;
        private Label lblClusterID;
        private TextBox txtClusterID;
        private ComboBox cmbClusterName;
        private Label lblClusterName;
        private CheckBox chkElderixCluster;
        private Label labelComputerName;
        private CheckBox checkBoxLicenseCA;
        private GroupBox groupBoxLicensing;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckSet kryptonCheckSetDataCollection;
        private GroupBox groupBoxACDOptions;
        private CheckBox checkBoxIgnoreACDSequenceErrorsAsRecordErrors;
        private CheckBox checkBoxFileAllACDRedundentEvents;
        private TypeLoader designTimeTabTypeLoader;
        private SplitContainerAdv splitContainerDataCollection;
        private FlowLayoutPanel flowLayoutPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kryptonCheckButtonTCP;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kryptonCheckButtonOPSManager;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kryptonCheckButtonSimulation;
        private Panel panelDataCollectionContent;
        private TableLayoutPanel tableLayoutPanelDataCollection;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kryptonCheckButtonComPort;
        private TabPageAdv tabPageMiTAIOptions;
        private ComboBox comboBoxAutoSyncIntervals;
        private Label labelAutoSync;
        private Button mTestConnectionButton;
        private Label mTestConnectionResultLabel;
        private Label lblNodeID;
        private Label lblMediaServerID;
        private DataGridView mRecorderConnectionInfoView;
        private Label mClusterIdDigitsLabel;
        private TextBox mClusterIdDigitsTextBox;
        private CheckBox mStartAwayTimerOnCallEndCheckBox;
        private Panel pnlFeatureCode;
        private TextBox txtFeatureAccessCode;
        private Label lblFeatureAccessCodeRules;
        private Label lblFeatureAccessCode;
        private EntityCollectionControl mSelectCountryControl;
        private EntityCollectionControl mSelectAreaControl;
        private TextBox mPbxVersionTextBox;
        private Label mPbxVersionLabel;
        private CheckBox mIsInGdmModeCheckBox;
        private EntityCollectionControl entityCollectionComputerName;
        private EntityCollectionControl entityCollectionSite;
        private Button btnMakeHistorical;
        private CheckBox mEnabledForAlarmsCheckBox;
        private ErrorProvider mTestResultError;
        private TabPageAdv tabPageClusterSetting;
        private ProgressBar mTestConnectionProgress;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel4;
        private Panel panelBottom;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel7;
        private TableLayoutPanel tableLayoutPanel9;
        private Panel testConnectionSettingsPanel;
        private Label mPrimaryNodeIdLabel;
        private TextBox mPrimaryNodeIdTextBox;
        private TableLayoutPanel tlpGeneral;
        private TableLayoutPanel tlpEndpoints;
        private GroupingFilteredList gflEndpoints;
        private Panel pnlEndpointHeader;
        private Label lblEndpoints;
        private TableLayoutPanel tlpLicensing;
        private Label lblMIRCallRecordingServerAddressSSLInfo;
        private FlowLayoutPanel mMediaRecordingOptionsFlowLayoutPanel;
        private bool m_smdrOptionsTabPartiallyLoaded = true;
        private Dictionary<Type, List<Guid>> mDirtiedCollections = new Dictionary<Type, List<Guid>>();
        /// <summary>
        /// Created in the field initializer so the constructor can attach its DoWork and
        /// RunWorkerCompleted handlers straight away.
        /// </summary>
        private BackgroundWorker mFixItWorker = new BackgroundWorker();
        private WorkflowType m_OutboundWorkflowType = WorkflowType.Agent;
        private Guid m_newInboundCallflowId = Guid.Empty;
        private Guid m_newOutboundCallflowId = Guid.Empty;

        private Guid m_newAgentGreetingId = Guid.Empty;

        public ICP3300MediaServerPage()
        {
            // This must run first. Every control that the following lines subscribe to or
            // configure is created here, and before this call those fields are null.
            InitializeComponent();

            mRecorderConnectionInfoView.DataSourceChanged += OnRecorderConnectionInfoView_DataSourceChanged;
            mRecorderConnectionInfoView.DataBindingComplete += MRecorderConnectionInfoView_DataBindingComplete;
            mTestConnectionWorker = new BackgroundWorker();
            mTestConnectionWorker.DoWork += OnTestConnectionWorker_OnDoWork;
            mTestConnectionWorker.RunWorkerCompleted += OnTestConnectionWorker_OnRunWorkerCompleted;

            // Connects the base page's HistoricalMediaServer event to this page's handler, once
            // for the lifetime of the page.
            HistoricalMediaServer += ICP3300MediaServerPage_HistoricalMediaServer;

            // The chained assignment sets ShowLaunchButton to true and then ShowClearButton to
            // that same value, so both buttons are shown for the selector.
            entityCollectionSite.ShowClearButton = entityCollectionSite.ShowLaunchButton = true;
            entityCollectionComputerName.ShowClearButton = entityCollectionComputerName.ShowLaunchButton = true;

            mFixItWorker.DoWork += BackgroundWorker_DoWork;
            mFixItWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;

            // Read once at construction, so the computer-name visibility does not follow a later
            // change to this enterprise setting while the page exists.
            var isSiteBasedSecurity = LookUpManager.Enterprise.UseSiteBasedSecurity;
            // The computer selector and its label are shown when site-based security is off, or
            // when it is on and the current user is an enterprise admin. For example, with
            // security on and a non-admin user, the left side gives true && false = false and the
            // right side gives !true = false, so both are hidden.
            entityCollectionComputerName.Visible =
                labelComputerName.Visible = (
                                                    isSiteBasedSecurity &&
                                                    SecurityRoleHelper.IsCurrentUserEnterpriseAdmin(Authentication.Instance.CurrentIdentity)
                                                )
                                            || !isSiteBasedSecurity;

            tabPageInboundRouting.TabVisible = false;

            tabPageOutboundRouting.TabVisible = false;

            // After the visibility is set, the tab is removed and added again. Add appends it, so
            // the agent greeting tab always ends up last in the main tab control.
            tabPageAgentGreeting.TabVisible = App.LicenseInfo.IsLicensedForAcd;
            tabControlMain.TabPages.Remove(tabPageAgentGreeting);
            tabControlMain.TabPages.Add(tabPageAgentGreeting);

            chkIgnoreSecLine.Visible = false; // This is a slightly deceptive label.  It refers to treating an observation on a second line as the same call
        }

        public override bool IsClosing
        {
            get { return base.IsClosing; }
            set
            {
                // One chained assignment gives the same closing flag to the base page and to all
                // four embedded pages, so none of them keeps working on data after the parent
                // starts closing.
                base.IsClosing = mSmdrOptionsPage.IsClosing = systemOptionPage.IsClosing = cosCategorySplitLayoutPage.IsClosing = corCategorySplitLayoutPage.IsClosing = value;
                if (m_activeDataCollectionPage != null)
                {
                    // Reads the getter, which returns base.IsClosing that was just set to value,
                    // so the active data-collection page gets the same flag.
                    m_activeDataCollectionPage.IsClosing = IsClosing;
                }
            }
        }

        public ICP3300MediaServer DataSource
        {
            get
            {
                // The as cast returns null when the base data source is missing or of another
                // type. updateHeader checks for that case, but LoadState and ControlChanged
                // dereference the result directly, so they need an ICP3300MediaServer to be bound.
                return (base.DataSource as ICP3300MediaServer);
            }
        }

        public override void ResetState()
        {
            // This section added for NEP-78286 to prevent removal of COR/COS by SplitlayoutPage from deleting
            // those elements from within the Enterprise object tree.
            if (cosCategorySplitLayoutPage != null && cosCategorySplitLayoutPage.DataSourceContainer != null)
            {
                cosCategorySplitLayoutPage.DataSourceContainer.IsChildContainer = false;
            }
            if (corCategorySplitLayoutPage != null && corCategorySplitLayoutPage.DataSourceContainer != null)
            {
                corCategorySplitLayoutPage.DataSourceContainer.IsChildContainer = false;
            }

            if (systemOptionPage != null && systemOptionPage.DataSourceContainer != null)
            {
                systemOptionPage.DataSourceContainer.IsChildContainer = false;
            }
            if (mSmdrOptionsPage != null && mSmdrOptionsPage.DataSourceContainer != null)
            {
                mSmdrOptionsPage.DataSourceContainer.IsChildContainer = false;
            }

            // These resets run only after the four containers above have been detached. Each
            // embedded page therefore clears its own state against containers that are no longer
            // marked as children.
            cosCategorySplitLayoutPage.ResetState();
            corCategorySplitLayoutPage.ResetState();
            systemOptionPage.ResetState();
            mSmdrOptionsPage.ResetState();
            // The active data-collection page is reset, and its hosted control is removed from the
            // panel, so the next server loaded starts with an empty content panel.
            if (m_activeDataCollectionPage != null)
            {
                m_activeDataCollectionPage.ResetState();
                panelDataCollectionContent.Controls.Clear();
            }

            // Turns the buttons and tabs back on. LoadState disables btnMakeHistorical and the
            // test button when saving is not allowed, and without this reset that disabled state
            // would carry over to the next server shown.
            btnMakeHistorical.Enabled = tabPageDataCollection.Enabled = tabPageDataSummary.Enabled =
                mTestConnectionButton.Enabled = true;
                
            base.ResetState();
            // Data sources are cleared after base.ResetState. This leaves the cluster combo and
            // the endpoint grid with no rows from the previous server until LoadState fills them
            // again.
            if (cmbClusterName != null)
            {
                cmbClusterName.DataSource = null;
            }
            gflEndpoints.Grid.DataSource = null;
        }

        public override void LoadState()
        {
            //NEP-82634 Remove old error message on new load
            mTestResultError.Clear();
            // Stays set while every control is registered below. Registration completes with
            // base.LoadState in the finally block, after all the AddBoundControl calls.
            BindingSuspended = true;

            try
            {
                // Clears the result of a previous test so the page does not show another server's
                // connection outcome.
                mTestConnectionButton.Enabled = true;
                mTestConnectionResultLabel.Text = string.Empty;

                //Page setup country and area
                BindCountrySelector(mSelectCountryControl, lblCountry);
                BindAreaSelector(mSelectAreaControl, lblArea);

                // Controls passed with a property descriptor or name are bound to that property.
                // The others in this block are registered with the control alone.
                AddBoundControl(new BindingInfo(txtName, ICP3300MediaServer.Properties.Name));
                AddBoundControl(
                        new BindingInfo(
                            lblNodeID,
                            ICP3300MediaServer.Properties.NodeID.Name,
                            true, true, relatedControl: lblMediaServerID));
                AddBoundControl(new BindingInfo(chk24hrs));
                AddBoundControl(new BindingInfo(chkIgnoreSecLine));
                AddBoundControl(new BindingInfo(chkRingingState));
                AddBoundControl(new BindingInfo(chkTraceReporting, ICP3300MediaServer.Properties.IsTraceReportingEnabled));
                AddBoundControl(new BindingInfo(chkUnAnsOutbound));
                AddBoundControl(
                    new BindingInfo(
                        textBoxIpAddress,
                        ICP3300MediaServer.Properties.IPAddress.Name,
                        true, true, relatedControls:
                        new Control[] {
                            labelIpAddress
                        }));
                AddBoundControl(
                    new BindingInfo(
                        txtPassword,
                        ICP3300MediaServer.Properties.Password.Name,
                        true, true, relatedControls:
                        new Control[] {
                            lblPassword
                        }));
                AddBoundControl(
                    new BindingInfo(
                        txtUsername,
                        ICP3300MediaServer.Properties.Username.Name,
                        true, true, relatedControl: lblUserName));

                // Confirm-password is registered without a property name. ControlChanged passes
                // change events to the base only when binding info has a property name, so edits
                // here do not take that path.
                AddBoundControl(
                    new BindingInfo(txtConfirmPassword, true, true, relatedControl: labelConfirmPassword));
                AddBoundControl(new BindingInfo(numMaxDigits));
                AddBoundControl(new BindingInfo(numMinDigits));
                AddBoundControl(new BindingInfo(txtPostFixDigits));
                AddBoundControl(new BindingInfo(txtPrefixDigits));
                AddBoundControl(new BindingInfo(mRecorderTypeComboBox));
                AddBoundControl(new BindingInfo(mRecorderConnectionInfoView));
                AddBoundControl(new BindingInfo(mHasACDHotDeskingCheckBox));
                AddBoundControl(new BindingInfo(txtSCRIPAddress1));
                AddBoundControl(new BindingInfo(txtSCRIPAddress2));
                AddBoundControl(new BindingInfo(tmChangeRingingState));
                AddBoundControl(new BindingInfo(textBoxOutboundDialingPrefix, ICP3300MediaServer.Properties.OutboundDialingPrefix));
                AddBoundControl(new BindingInfo(numericUpDownMaxMitai, ICP3300MediaServer.Properties.MaxMitaiMonitors));
                // ValueMember is set, and the old list dropped, before the new lookup list is
                // assigned. SelectedIndex -1 then leaves nothing selected until the
                // ClusterNameRefId binding registered further down supplies the stored ID.
                cmbClusterName.ValueMember = "ID";
                cmbClusterName.DataSource = null;
                // Wrapping the lookup values in a new BindingList gives the combo its own list for
                // each load, rather than reusing the previous server's list.
                cmbClusterName.DataSource = new BindingList<LookupValue>(LookupManagerEx.GetLookupValueList<ClusterCollection>());
                cmbClusterName.DisplayMember = "Name";
                cmbClusterName.SelectedIndex = -1;
                // The check box is registered under the name "ClusterSetting". Its checked state
                // is then set explicitly in the finally block from the loaded ClusterID.
                AddBoundControl(new BindingInfo(chkElderixCluster, "ClusterSetting"));
                AddBoundControl(
                    new BindingInfo(
                        mPrimaryNodeIdTextBox,
                        ICP3300MediaServer.Properties.PrimaryNodeId));
                AddBoundControl(new BindingInfo(txtClusterID, ICP3300MediaServer.Properties.ClusterID));
                AddBoundControl(new BindingInfo(mClusterIdDigitsTextBox, ICP3300MediaServer.Properties.ClusterIdDigits));
                AddBoundControl(
                    new BindingInfo(
                        cmbClusterName,
                        ICP3300MediaServer.Properties.ClusterNameRefId.Name,
                        true, true, relatedControl: lblClusterName));               
                AddBoundControl(new BindingInfo(mStartAwayTimerOnCallEndCheckBox, ICP3300MediaServer.Properties.StartAwayTimerOnCallEnd));
                AddBoundControl(new BindingInfo(mPbxVersionTextBox));
                AddBoundControl(new BindingInfo(mIsInGdmModeCheckBox));

                // The COR and COS split layout pages are themselves registered as bound controls,
                // with flag values that differ from the editor bindings above.
                AddBoundControl(new BindingInfo(corCategorySplitLayoutPage, false, true, false));
                AddBoundControl(new BindingInfo(cosCategorySplitLayoutPage, false, true, false));

                // The system options, data summary and data-collection content are loaded here,
                // after the basic editor bindings, so they run within the same suspended-binding
                // window.
                LoadSystemOptions();
                LoadDataSummary();
                LoadDataCollection();

                // Fills the recorder type combo from the current data source. The false argument
                // is passed through as shown.
                PageUtil.LoadMediaRecorderTypesInto(mRecorderTypeComboBox, DataSource, false);

                LoadSmdrOptions();
                LoadMiTAIOptions();

                // The call-accounting licence flag is bound through the MediaServerBase property
                // descriptor rather than the ICP3300 one.
                AddBoundControl(
                    new BindingInfo(
                        checkBoxLicenseCA,
                        MediaServerBase.Properties.IsLicensedForCallAccounting));

                LoadSiteControlState();

                // An agent greeting workflow is set up only for a server that is still new, has
                // none yet, and runs under an Enterprise or Workgroup licence. Existing servers
                // are never given one here.
                if (DataSource.IsNew)
                {
                    if (DataSource.AgentGreetingWorkflow == null) // V11.1 added IsNew condition, because we only want to do this when creating a new mediaserver.
                    {
                        if (App.LicenseInfo.IsEnterpriseEdition || App.LicenseInfo.IsWorkgroupEdition)
                        {
                            InitAgentGreeting();
                        }
                    }
                }

                // The name is looked up in the computer lookup list each time the selector asks
                // for it, so the selector stores only the reference ID.
                entityCollectionComputerName.DisplayMemberFunc = id => LookupManagerEx.GetLookupValueList<ComputerCollection>().FindNameByID(id);

                AddBoundControl(
                    new BindingInfo(
                        entityCollectionComputerName,
                        MCCMediaServer.Properties.ComputerRefID));

                // The historical button state is refreshed after the bindings above are registered
                // and before the COS and COR grid is loaded.
                RefreshHistoricalButtonState();

                LoadCOSandCORGrid();

                AddBoundControl(new BindingInfo(mEnabledForAlarmsCheckBox, ICP3300MediaServer.Properties.EnabledForAlarms));
                InitializeEndpointsControl();
            }
            finally
            {
                // Cluster membership is derived from whether the loaded server has a cluster ID,
                // not from the text box, which may still show the previous server. This runs in
                // finally so the check box state and the enabled state of the cluster controls are
                // set even if binding failed part way.
                chkElderixCluster.Checked = !string.IsNullOrEmpty(Convert.ToString(DataSource.ClusterID));
                // The base load runs after the cluster check box has been set from ClusterID.
                // SetClusterControlsEnabled then reads that final checked state, so the cluster
                // fields are enabled exactly when the server has a cluster ID.
                base.LoadState();
                SetClusterControlsEnabled(chkElderixCluster.Checked);
                // Set after base.LoadState, so a new server always starts with the ringing-state
                // option checked, whatever the bound load wrote into the check box.
                if (DataSource.IsNew)
                {
                    chkRingingState.Checked = true;
                }
            }

            // This block sits outside the try/finally, so it runs only when loading completed
            // without an exception. When saving is disabled, the test, cluster and historical
            // controls are locked, and ResetState turns them back on for the next load.
            if (!App.SaveButtonEnabled)
            {
                mTestConnectionButton.Enabled = false;
                chkElderixCluster.Enabled = false;
                txtClusterID.Enabled = false;
                mClusterIdDigitsTextBox.Enabled = false;
                cmbClusterName.Enabled = false;
                btnMakeHistorical.Enabled = false;
            }
        }

        /// <summary>
        /// With site-based security off, the site selector is bound to SiteRefId and shows site
        /// names through the site lookup. With it on, no binding is registered, and the selector
        /// and its label are hidden and disabled.
        /// </summary>
        private void LoadSiteControlState()
        {
            if (!jaltaRen.Configuration.BusinessObjects.LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                entityCollectionSite.DisplayMemberFunc = id => LookupManagerEx.GetLookupValueList<SiteCollection>().FindNameByID(id);

                AddBoundControl(
                    new BindingInfo(
                        entityCollectionSite,
                        MCCMediaServer.Properties.SiteRefId));
            }
            else
            {
                entityCollectionSite.Enabled = false;
                entityCollectionSite.Visible = false;
                mSiteLbl.Visible = false;
            }
        }

        public override void PageLoad()
        {
           // The base page loads first, then the embedded COS and COR pages, so each child loads
           // after its parent.
           base.PageLoad();
           cosCategorySplitLayoutPage.PageLoad();
           corCategorySplitLayoutPage.PageLoad();
        }

        public override void PageShown()
        {
            // Passes the shown notification to the embedded COS and COR pages after the base page
            // has handled it.
            base.PageShown();
            cosCategorySplitLayoutPage.PageShown();
            corCategorySplitLayoutPage.PageShown();
        }

        public override void Activate()
        {
            // After the base activation, the COR page is activated before the COS page, which is
            // the reverse of the order used in PageLoad and PageShown.
            base.Activate();
            corCategorySplitLayoutPage.Activate();
            cosCategorySplitLayoutPage.Activate();
        }

        /// <summary>
        /// Marks this page dirty, then finds the category that owns this page's container. Every
        /// open tab showing a split layout page for that category has its grouping list
        /// invalidated. If no category or no tabs are found, only the dirty flag changes.
        /// </summary>
        public void DirtyCategoryGrid()
        {
            PageIsDirty = true;
            // Should Only get tabs in the scope of the current category.
            Category category = App.GetCategoryForContainer(DataSourceContainer);
            if (category != null)
            {
                // find the tab that contains the grid.
                List<YourSiteExplorer.Tab> tabs = App.Tabs.FindAllTabsContainingBusinessObjectContainer(category);
                if (tabs != null)
                {
                    foreach (YourSiteExplorer.Tab tab in tabs)
                    {
                        // Tabs whose page is not a split layout page, or that have no category
                        // page, are skipped.
                        DataSplitLayoutPageBase page = tab.Page as DataSplitLayoutPageBase;
                        if (page != null && page.CategoryPage != null)
                        {
                            page.CategoryPage.InvalidiateGroupingFilteredList();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Change events from non-controls, from controls with no binding info, and from bindings
        /// without a property name never reach the base handler.
        /// </summary>
        protected override void ControlChanged(object aSender, EventArgs aArgs)
        {
            Control control = aSender as Control;
            if (control != null)
            {
                BindingInfo bindingInfo = GetBindingInfo(control);
                if (bindingInfo != null && !string.IsNullOrEmpty(bindingInfo.PropertyName))
                {
                    // The confirmation prompt applies only to the IP address binding on a server
                    // that has already been saved. A new server accepts any IP edit directly.
                    if (bindingInfo.PropertyName == VoiceMediaServerBase.Properties.IPAddress.Name
                        && !DataSource.IsNew)
                    {
                        DataCollectionChangeEventArgs args =
                            new DataCollectionChangeEventArgs(
                                Resources.ChangeIP_Text, Resources.ChangeIP_Caption);

                        // The handler writes the user's choice into args.ChangeValue, which is
                        // read right after the call returns.
                        MediaServerPage_DataChangeCollection(this, args);
                        if (!args.ChangeValue)
                        {
                            // The handler is detached while the text is reverted to the stored
                            // IPAddress. Without this, the revert would fire TextChanged, come
                            // back into this method, and prompt again. Returning skips the base
                            // handler, so the declined edit is never recorded.
                            control.TextChanged -= ControlChanged;
                            control.Text = DataSource.IPAddress;
                            control.TextChanged += ControlChanged;
                            return;
                        }
                    }
                    base.ControlChanged(aSender, aArgs);
                }
            }
        }

        protected override void updateHeader()
        {
            // With a server bound, the header shows its name with the 3300 media server caption.
            // Otherwise the base default header is used.
            if (DataSource != null)
            {
                base.updateHeader(true, DataSource.Name, YourSiteExplorer.Properties.Resources.MediaServer3300);
            }
            else
            {
                base.updateHeader();
            }
        }
    }
}
