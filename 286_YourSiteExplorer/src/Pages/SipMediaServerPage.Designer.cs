#region

using System.ComponentModel;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using YourSiteExplorer.Controls;
using YourSiteExplorer.Properties;

#endregion

namespace YourSiteExplorer.Pages
{
    public partial class SipMediaServerPage
    {
        #region Fields (156) 

        private IContainer components;
        private System.Windows.Forms.Integration.ElementHost ehOutbound;
        private System.Windows.Forms.Integration.ElementHost ehInbound;
        private jaltaRen.CustomControls.GroupingFilteredList gflPBXAddresses;
        private GroupBox gbGeneral;
        private TableLayoutPanel tlpGeneralInner;
        private Label lblName;
        private TextBox txtName;
        private Label lblSite;
        protected EntityCollectionControl eccSite;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tpaLocation;
        private GroupBox gbLocation;
        private TableLayoutPanel tlpLocation;
        private Label lblCountry;
        private Label lblArea;
        private Label lblMinDigits;
        private Label lblMaxDigits;
        private Label lblPortState;
        private ComboBox cmbPortState;
        private Label lblNodeIDLabel;
        private Label lblNodeID;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabDataSummaryOptions;
        private GroupBox grpDataSummaryOptions;
        private TableLayoutPanel tableLayoutPanel1;
        private CheckBox chkOperates24Hours;
        private CheckBox chkResetMakeBusy;
        private CheckBox chkTraceReports;
        private CheckBox chkUnAnsOut;
        private TableLayoutPanel tlpAdvanced;
        private Panel panel1;
        private Label testConnectionResultsLabel;
        private ProgressBar testConnectionProgressBar;
        protected EntityCollectionControl eccCountry;
        protected EntityCollectionControl eccArea;
        private NumericUpDown nudMinDigits;
        private NumericUpDown nudMaxDigits;
        private Label lblOutboundPrefix;
        private TextBox textBoxOutboundDialingPrefix;
        private GroupBox gbEndpoints;
        private TableLayoutPanel tlpGeneralRoot;
        private Label lbCTIServer;
        private ComboBox cboServerType;
        private TextBox txtCTIServer;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabAdvanced;
        private TableLayoutPanel tlpAvanced;
        private GroupBox gbAudio;
        private TableLayoutPanel tlpAudio;
        private AudioCodecSelector acsAudioCodecs;
        private GroupBox gbSRTP;
        private TableLayoutPanel tlpSRTP;
        private CheckBox cbIsSecurity;
        private TextBox txtSRTPcertPass;
        private Label lblSRTPCertPass;
        private GroupBox gbPortConfig;
        private TableLayoutPanel tlpPortConfig;
        private NumericUpDown nudSipPortRangeMin;
        private NumericUpDown nudRtpPortAudioMin;
        private NumericUpDown nudRtpPortAudioMax;
        private NumericUpDown nudSipPortRangeMax;
        private CheckBox cbRTPPortRange;
        private Label label1;
        private CheckBox cbSIPPortRange;
        private Label label2;
        private Label lblSIPPortRangeAudio;
        private Label labUseTLS;
        private Label labRTPPortRange;
        private Label labSIPPortRange;
        private Label labEnableAlarms;
        private CheckBox checkBoxEnabledForAlarms;
        private Button cmdHistorical;
        private GroupBox grpMoHAltRing;
        private TableLayoutPanel tlpOptions;
        private TableLayoutPanel tableLayoutPanelRingtone;
        private Syncfusion.Windows.Forms.ButtonAdv baRingToneClear;
        private Syncfusion.Windows.Forms.ButtonAdv baRingToneSearch;
        private TextBox txtRingTone;
        private Label lblRingTone;
        private EntityCollectionControl ucMusicOnHold;
        private Label lblMusicOnHoldPlaylist;
        private GroupBox grpConnectionSettings;
        private TableLayoutPanel tlbConnectionSettings;
        private Label lblIPAddress;
        private Panel pnlIPAddresses;
        private EntityCollectionControl eccIPAddresses;
        private TextBox txtIPAddress;
        private Button testConnectionButton;
        private GroupBox grpCTISettings;
        private TableLayoutPanel tlpCTISettings;
        private Label lbServerType;
        private LinkLabel helpLink;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel2;
        private Label lblPrefixDigits;
        private TextBox txtARSDigits;
        private GroupBox grpEnableSummary;
        private TableLayoutPanel tlpEnableSummary;
        private CheckBox chkMaintenanceSummary;
        private CheckBox chkManualSummary;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabCallRecording;
        private GroupBox grpRecorderOptions;
        private ComboBox cmdRecorderType;
        private Label label3;
        private DataGridView mRecorderConnectionInfoView;
        private TableLayoutPanel tlpCallRecording;
        private FlowLayoutPanel flowLayoutPanelRecorderOptions;
        private Label lblMIRCallRecordingServerAddressSSLInfo;
        private TextBox textBoxLocalOfficeNumber;
        private Label labelLocalOfficeNumber;

        #endregion Fields 

        #region Methods (3) 

        // Protected Methods (1) 

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Private Methods (1) 

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SipMediaServerPage));
            this.kryptonHeader = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.gbGeneral = new System.Windows.Forms.GroupBox();
            this.tlpGeneralInner = new System.Windows.Forms.TableLayoutPanel();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblNodeIDLabel = new System.Windows.Forms.Label();
            this.lblNodeID = new System.Windows.Forms.Label();
            this.lblSite = new System.Windows.Forms.Label();
            this.eccSite = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.lblPortState = new System.Windows.Forms.Label();
            this.cmbPortState = new System.Windows.Forms.ComboBox();
            this.labEnableAlarms = new System.Windows.Forms.Label();
            this.checkBoxEnabledForAlarms = new System.Windows.Forms.CheckBox();
            this.cmdHistorical = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.testConnectionResultsLabel = new System.Windows.Forms.Label();
            this.testConnectionProgressBar = new System.Windows.Forms.ProgressBar();
            this.gflPBXAddresses = new jaltaRen.CustomControls.GroupingFilteredList();
            this.ehInbound = new System.Windows.Forms.Integration.ElementHost();
            this.ehOutbound = new System.Windows.Forms.Integration.ElementHost();
            this.tpaLocation = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.gbLocation = new System.Windows.Forms.GroupBox();
            this.tlpLocation = new System.Windows.Forms.TableLayoutPanel();
            this.eccCountry = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.eccArea = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.nudMinDigits = new System.Windows.Forms.NumericUpDown();
            this.nudMaxDigits = new System.Windows.Forms.NumericUpDown();
            this.lblCountry = new System.Windows.Forms.Label();
            this.lblArea = new System.Windows.Forms.Label();
            this.lblMinDigits = new System.Windows.Forms.Label();
            this.lblMaxDigits = new System.Windows.Forms.Label();
            this.lblOutboundPrefix = new System.Windows.Forms.Label();
            this.textBoxOutboundDialingPrefix = new System.Windows.Forms.TextBox();
            this.tabDataSummaryOptions = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tlpAdvanced = new System.Windows.Forms.TableLayoutPanel();
            this.grpDataSummaryOptions = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkTraceReports = new System.Windows.Forms.CheckBox();
            this.chkOperates24Hours = new System.Windows.Forms.CheckBox();
            this.chkUnAnsOut = new System.Windows.Forms.CheckBox();
            this.chkResetMakeBusy = new System.Windows.Forms.CheckBox();
            this.grpEnableSummary = new System.Windows.Forms.GroupBox();
            this.tlpEnableSummary = new System.Windows.Forms.TableLayoutPanel();
            this.chkMaintenanceSummary = new System.Windows.Forms.CheckBox();
            this.chkManualSummary = new System.Windows.Forms.CheckBox();
            this.gbEndpoints = new System.Windows.Forms.GroupBox();
            this.tlpGeneralRoot = new System.Windows.Forms.TableLayoutPanel();
            this.grpCTISettings = new System.Windows.Forms.GroupBox();
            this.tlpCTISettings = new System.Windows.Forms.TableLayoutPanel();
            this.lbServerType = new System.Windows.Forms.Label();
            this.cboServerType = new System.Windows.Forms.ComboBox();
            this.lbCTIServer = new System.Windows.Forms.Label();
            this.txtCTIServer = new System.Windows.Forms.TextBox();
            this.helpLink = new System.Windows.Forms.LinkLabel();
            this.grpConnectionSettings = new System.Windows.Forms.GroupBox();
            this.tlbConnectionSettings = new System.Windows.Forms.TableLayoutPanel();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.pnlIPAddresses = new System.Windows.Forms.Panel();
            this.eccIPAddresses = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.testConnectionButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPrefixDigits = new System.Windows.Forms.Label();
            this.txtARSDigits = new System.Windows.Forms.TextBox();
            this.tabAdvanced = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tlpAvanced = new System.Windows.Forms.TableLayoutPanel();
            this.grpMoHAltRing = new System.Windows.Forms.GroupBox();
            this.tlpOptions = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelRingtone = new System.Windows.Forms.TableLayoutPanel();
            this.baRingToneClear = new Syncfusion.Windows.Forms.ButtonAdv();
            this.baRingToneSearch = new Syncfusion.Windows.Forms.ButtonAdv();
            this.txtRingTone = new System.Windows.Forms.TextBox();
            this.lblRingTone = new System.Windows.Forms.Label();
            this.ucMusicOnHold = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.lblMusicOnHoldPlaylist = new System.Windows.Forms.Label();
            this.gbAudio = new System.Windows.Forms.GroupBox();
            this.tlpAudio = new System.Windows.Forms.TableLayoutPanel();
            this.gbSRTP = new System.Windows.Forms.GroupBox();
            this.acsAudioCodecs = new YourSiteExplorer.Controls.AudioCodecSelector();
            this.tlpSRTP = new System.Windows.Forms.TableLayoutPanel();
            this.labUseTLS = new System.Windows.Forms.Label();
            this.cbIsSecurity = new System.Windows.Forms.CheckBox();
            this.txtSRTPcertPass = new System.Windows.Forms.TextBox();
            this.lblSRTPCertPass = new System.Windows.Forms.Label();
            this.gbPortConfig = new System.Windows.Forms.GroupBox();
            this.tlpPortConfig = new System.Windows.Forms.TableLayoutPanel();
            this.labRTPPortRange = new System.Windows.Forms.Label();
            this.labSIPPortRange = new System.Windows.Forms.Label();
            this.nudSipPortRangeMin = new System.Windows.Forms.NumericUpDown();
            this.nudRtpPortAudioMin = new System.Windows.Forms.NumericUpDown();
            this.nudRtpPortAudioMax = new System.Windows.Forms.NumericUpDown();
            this.nudSipPortRangeMax = new System.Windows.Forms.NumericUpDown();
            this.cbRTPPortRange = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbSIPPortRange = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblSIPPortRangeAudio = new System.Windows.Forms.Label();
            this.tabCallRecording = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tlpCallRecording = new System.Windows.Forms.TableLayoutPanel();
            this.grpRecorderOptions = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelRecorderOptions = new System.Windows.Forms.FlowLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdRecorderType = new System.Windows.Forms.ComboBox();
            this.lblMIRCallRecordingServerAddressSSLInfo = new System.Windows.Forms.Label();
            this.mRecorderConnectionInfoView = new System.Windows.Forms.DataGridView();
            this.labelLocalOfficeNumber = new System.Windows.Forms.Label();
            this.textBoxLocalOfficeNumber = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).BeginInit();
            this.tabControlMain.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageInboundRouting.SuspendLayout();
            this.tabPageOutboundRouting.SuspendLayout();
            this.mTabPageResponseRouting.SuspendLayout();
            this.tabPageAgentGreeting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.gbGeneral.SuspendLayout();
            this.tlpGeneralInner.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tpaLocation.SuspendLayout();
            this.gbLocation.SuspendLayout();
            this.tlpLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinDigits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxDigits)).BeginInit();
            this.tabDataSummaryOptions.SuspendLayout();
            this.tlpAdvanced.SuspendLayout();
            this.grpDataSummaryOptions.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.grpEnableSummary.SuspendLayout();
            this.tlpEnableSummary.SuspendLayout();
            this.gbEndpoints.SuspendLayout();
            this.tlpGeneralRoot.SuspendLayout();
            this.grpCTISettings.SuspendLayout();
            this.tlpCTISettings.SuspendLayout();
            this.grpConnectionSettings.SuspendLayout();
            this.tlbConnectionSettings.SuspendLayout();
            this.pnlIPAddresses.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tabAdvanced.SuspendLayout();
            this.tlpAvanced.SuspendLayout();
            this.grpMoHAltRing.SuspendLayout();
            this.tlpOptions.SuspendLayout();
            this.tableLayoutPanelRingtone.SuspendLayout();
            this.gbAudio.SuspendLayout();
            this.gbSRTP.SuspendLayout();
            this.tlpSRTP.SuspendLayout();
            this.gbPortConfig.SuspendLayout();
            this.tlpPortConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSipPortRangeMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRtpPortAudioMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRtpPortAudioMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSipPortRangeMax)).BeginInit();
            this.tabCallRecording.SuspendLayout();
            this.tlpCallRecording.SuspendLayout();
            this.grpRecorderOptions.SuspendLayout();
            this.flowLayoutPanelRecorderOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mRecorderConnectionInfoView)).BeginInit();
            this.SuspendLayout();

            //
            // tabControlMain
            //
            this.tabControlMain.Controls.Add(this.tpaLocation);
            this.tabControlMain.Controls.Add(this.tabDataSummaryOptions);
            this.tabControlMain.Controls.Add(this.tabAdvanced);
            this.tabControlMain.Controls.Add(this.tabCallRecording);
            resources.ApplyResources(this.tabControlMain, "tabControlMain");
            this.tabControlMain.Controls.SetChildIndex(this.tabCallRecording, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabAdvanced, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabDataSummaryOptions, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tpaLocation, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageAgentGreeting, 0);
            this.tabControlMain.Controls.SetChildIndex(this.mTabPageResponseRouting, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageOutboundRouting, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageInboundRouting, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageGeneral, 0);

            //
            // tabPageGeneral
            //
            this.tabPageGeneral.Controls.Add(this.tlpGeneralRoot);
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");

            //
            // tabPageInboundRouting
            //
            this.tabPageInboundRouting.Controls.Add(this.ehInbound);
            resources.ApplyResources(this.tabPageInboundRouting, "tabPageInboundRouting");
            this.tabPageInboundRouting.Controls.SetChildIndex(this.InboundDesignSurfaceHost, 0);
            this.tabPageInboundRouting.Controls.SetChildIndex(this.ehInbound, 0);

            //
            // tabPageOutboundRouting
            //
            this.tabPageOutboundRouting.Controls.Add(this.ehOutbound);
            resources.ApplyResources(this.tabPageOutboundRouting, "tabPageOutboundRouting");
            this.tabPageOutboundRouting.Controls.SetChildIndex(this.OutboundDesignSurfaceHost, 0);
            this.tabPageOutboundRouting.Controls.SetChildIndex(this.ehOutbound, 0);

            //
            // mTabPageResponseRouting
            //
            resources.ApplyResources(this.mTabPageResponseRouting, "mTabPageResponseRouting");

            //
            // InboundDesignSurfaceHost
            //
            resources.ApplyResources(this.InboundDesignSurfaceHost, "InboundDesignSurfaceHost");
            this.InboundDesignSurfaceHost.Child = null;

            //
            // OutboundDesignSurfaceHost
            //
            resources.ApplyResources(this.OutboundDesignSurfaceHost, "OutboundDesignSurfaceHost");
            this.OutboundDesignSurfaceHost.Child = null;

            //
            // mResponseDesignSurfaceHost
            //
            resources.ApplyResources(this.mResponseDesignSurfaceHost, "mResponseDesignSurfaceHost");
            this.mResponseDesignSurfaceHost.Child = null;

            //
            // AgentGreetingSurfaceHost
            //
            resources.ApplyResources(this.AgentGreetingSurfaceHost, "AgentGreetingSurfaceHost");
            this.AgentGreetingSurfaceHost.Child = null;

            //
            // tabPageAgentGreeting
            //
            resources.ApplyResources(this.tabPageAgentGreeting, "tabPageAgentGreeting");

            //
            // mSyncIncompleteTimer
            //
            this.mSyncIncompleteTimer.Enabled = false;

            //
            // panelContentContainer
            //
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");

            //
            // panelBaseHeader
            //
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);

            //
            // kryptonHeader
            //
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.BottomRight;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));

            //
            // informationBarControl
            //
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");

            //
            // gbGeneral
            //
            resources.ApplyResources(this.gbGeneral, "gbGeneral");
            this.gbGeneral.Controls.Add(this.tlpGeneralInner);
            this.gbGeneral.Cursor = System.Windows.Forms.Cursors.Default;
            this.gbGeneral.Name = "gbGeneral";
            this.gbGeneral.TabStop = false;

            //
            // tlpGeneralInner
            //
            resources.ApplyResources(this.tlpGeneralInner, "tlpGeneralInner");
            this.tlpGeneralInner.Controls.Add(this.lblName, 0, 0);
            this.tlpGeneralInner.Controls.Add(this.txtName, 1, 0);
            this.tlpGeneralInner.Controls.Add(this.lblNodeIDLabel, 0, 1);
            this.tlpGeneralInner.Controls.Add(this.lblNodeID, 1, 1);
            this.tlpGeneralInner.Controls.Add(this.lblSite, 0, 2);
            this.tlpGeneralInner.Controls.Add(this.eccSite, 1, 2);
            this.tlpGeneralInner.Controls.Add(this.lblPortState, 0, 3);
            this.tlpGeneralInner.Controls.Add(this.cmbPortState, 1, 3);
            this.tlpGeneralInner.Controls.Add(this.labEnableAlarms, 0, 4);
            this.tlpGeneralInner.Controls.Add(this.checkBoxEnabledForAlarms, 1, 4);
            this.tlpGeneralInner.Controls.Add(this.cmdHistorical, 0, 5);
            this.tlpGeneralInner.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlpGeneralInner.Name = "tlpGeneralInner";

            //
            // lblName
            //
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblName.Name = "lblName";

            //
            // txtName
            //
            this.txtName.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";

            //
            // lblNodeIDLabel
            //
            resources.ApplyResources(this.lblNodeIDLabel, "lblNodeIDLabel");
            this.lblNodeIDLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblNodeIDLabel.Name = "lblNodeIDLabel";

            //
            // lblNodeID
            //
            resources.ApplyResources(this.lblNodeID, "lblNodeID");
            this.lblNodeID.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblNodeID.Name = "lblNodeID";

            //
            // lblSite
            //
            resources.ApplyResources(this.lblSite, "lblSite");
            this.lblSite.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSite.Name = "lblSite";

            //
            // eccSite
            //
            this.eccSite.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.eccSite, "eccSite");
            this.eccSite.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.eccSite.Cursor = System.Windows.Forms.Cursors.Default;
            this.eccSite.CustomHandlingOfClear = false;
            this.eccSite.Name = "eccSite";
            this.eccSite.ShowClearButton = false;
            this.eccSite.ShowClearButtonOnDisabled = false;
            this.eccSite.ShowLaunchButton = false;
            this.eccSite.ShowLaunchButtonOnDisabled = false;
            this.eccSite.LaunchSelectionDialog += new System.EventHandler(this.eccSite_LaunchSelectionDialog);
            this.eccSite.ClearButtonClicked += new System.EventHandler(this.eccSite_ClearButtonClicked);

            //
            // lblPortState
            //
            resources.ApplyResources(this.lblPortState, "lblPortState");
            this.lblPortState.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPortState.Name = "lblPortState";

            //
            // cmbPortState
            //
            this.cmbPortState.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.cmbPortState, "cmbPortState");
            this.cmbPortState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortState.FormattingEnabled = true;
            this.cmbPortState.Name = "cmbPortState";

            //
            // labEnableAlarms
            //
            resources.ApplyResources(this.labEnableAlarms, "labEnableAlarms");
            this.labEnableAlarms.Cursor = System.Windows.Forms.Cursors.Default;
            this.labEnableAlarms.Name = "labEnableAlarms";

            //
            // checkBoxEnabledForAlarms
            //
            resources.ApplyResources(this.checkBoxEnabledForAlarms, "checkBoxEnabledForAlarms");
            this.checkBoxEnabledForAlarms.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkBoxEnabledForAlarms.Name = "checkBoxEnabledForAlarms";
            this.checkBoxEnabledForAlarms.UseVisualStyleBackColor = true;

            //
            // cmdHistorical
            //
            resources.ApplyResources(this.cmdHistorical, "cmdHistorical");
            this.cmdHistorical.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdHistorical.Name = "cmdHistorical";
            this.cmdHistorical.UseVisualStyleBackColor = true;
            this.cmdHistorical.Click += new System.EventHandler(this.cmdHistorical_Click);

            //
            // panel1
            //
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.testConnectionResultsLabel);
            this.panel1.Controls.Add(this.testConnectionProgressBar);
            this.panel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.panel1.Name = "panel1";

            //
            // testConnectionResultsLabel
            //
            this.testConnectionResultsLabel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.testConnectionResultsLabel, "testConnectionResultsLabel");
            this.testConnectionResultsLabel.Name = "testConnectionResultsLabel";

            //
            // testConnectionProgressBar
            //
            this.testConnectionProgressBar.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.testConnectionProgressBar, "testConnectionProgressBar");
            this.testConnectionProgressBar.Name = "testConnectionProgressBar";
            this.testConnectionProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;

            //
            // gflPBXAddresses
            //
            this.gflPBXAddresses.AllwaysDisableDeleteButton = false;
            resources.ApplyResources(this.gflPBXAddresses, "gflPBXAddresses");
            this.gflPBXAddresses.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.gflPBXAddresses.Grid.ChildGroupOptions.CaptionText = "{CategoryCaption}: {Category} - {RecordCount} " + Properties.Resources.Items;
            this.gflPBXAddresses.Cursor = System.Windows.Forms.Cursors.Default;
            this.gflPBXAddresses.EnableAddButton = true;
            this.gflPBXAddresses.EnableGroupButton = true;
            this.gflPBXAddresses.EnableUngroupButton = true;
            this.gflPBXAddresses.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.gflPBXAddresses.GroupByNothingText = "";
            this.gflPBXAddresses.IsInSelectAllCheckboxToggle = false;
            resources.ApplyResources(this.gflPBXAddresses, "gflPBXAddresses");
            this.gflPBXAddresses.Name = "gflPBXAddresses";
            this.gflPBXAddresses.ShowAddButton = false;
            this.gflPBXAddresses.ShowDeleteButton = false;
            this.gflPBXAddresses.ShowExportButton = false;
            this.gflPBXAddresses.ShowGroupByToolBar = false;
            this.gflPBXAddresses.ShowImportButton = false;
            this.gflPBXAddresses.ShowQuickSetup = false;
            this.gflPBXAddresses.ShowSearchToolBar = false;
            this.gflPBXAddresses.ShowToolStripTopContainer = false;

            //
            // ehInbound
            //
            this.ehInbound.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.ehInbound, "ehInbound");
            this.ehInbound.Name = "ehInbound";
            this.ehInbound.Child = null;

            //
            // ehOutbound
            //
            this.ehOutbound.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.ehOutbound, "ehOutbound");
            this.ehOutbound.Name = "ehOutbound";
            this.ehOutbound.Child = null;

            //
            // tpaLocation
            //
            this.tpaLocation.Controls.Add(this.gbLocation);
            this.tpaLocation.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tpaLocation, "tpaLocation");
            this.tpaLocation.Image = null;
            this.tpaLocation.ImageSize = new System.Drawing.Size(16, 16);
            this.tpaLocation.Name = "tpaLocation";
            this.tpaLocation.ShowCloseButton = true;
            this.tpaLocation.TabBackColor = System.Drawing.Color.FromArgb(199, 216, 237);
            this.tpaLocation.ThemesEnabled = false;

            //
            // gbLocation
            //
            this.gbLocation.Controls.Add(this.tlpLocation);
            this.gbLocation.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.gbLocation, "gbLocation");
            this.gbLocation.Name = "gbLocation";
            this.gbLocation.TabStop = false;

            //
            // tlpLocation
            //
            resources.ApplyResources(this.tlpLocation, "tlpLocation");
            this.tlpLocation.Controls.Add(this.eccCountry, 1, 0);
            this.tlpLocation.Controls.Add(this.eccArea, 1, 1);
            this.tlpLocation.Controls.Add(this.nudMinDigits, 1, 2);
            this.tlpLocation.Controls.Add(this.nudMaxDigits, 1, 3);
            this.tlpLocation.Controls.Add(this.lblCountry, 0, 0);
            this.tlpLocation.Controls.Add(this.lblArea, 0, 1);
            this.tlpLocation.Controls.Add(this.lblMinDigits, 0, 2);
            this.tlpLocation.Controls.Add(this.lblMaxDigits, 0, 3);
            this.tlpLocation.Controls.Add(this.lblOutboundPrefix, 0, 4);
            this.tlpLocation.Controls.Add(this.textBoxOutboundDialingPrefix, 1, 4);
            this.tlpLocation.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlpLocation.Name = "tlpLocation";

            //
            // eccCountry
            //
            this.eccCountry.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.eccCountry, "eccCountry");
            this.eccCountry.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.eccCountry.Cursor = System.Windows.Forms.Cursors.Default;
            this.eccCountry.CustomHandlingOfClear = false;
            this.eccCountry.Name = "eccCountry";
            this.eccCountry.ShowClearButton = false;
            this.eccCountry.ShowClearButtonOnDisabled = false;
            this.eccCountry.ShowLaunchButton = false;
            this.eccCountry.ShowLaunchButtonOnDisabled = false;
            this.eccCountry.LaunchSelectionDialog += new System.EventHandler(this.eccCountry_LaunchSelectionDialog);
            this.eccCountry.ClearButtonClicked += new System.EventHandler(this.eccCountry_ClearButtonClicked);

            //
            // eccArea
            //
            this.eccArea.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.eccArea, "eccArea");
            this.eccArea.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.eccArea.Cursor = System.Windows.Forms.Cursors.Default;
            this.eccArea.CustomHandlingOfClear = false;
            this.eccArea.Name = "eccArea";
            this.eccArea.ShowClearButton = false;
            this.eccArea.ShowClearButtonOnDisabled = false;
            this.eccArea.ShowLaunchButton = false;
            this.eccArea.ShowLaunchButtonOnDisabled = false;
            this.eccArea.LaunchSelectionDialog += new System.EventHandler(this.eccArea_LaunchSelectionDialog);
            this.eccArea.ClearButtonClicked += new System.EventHandler(this.eccArea_ClearButtonClicked);

            //
            // nudMinDigits
            //
            resources.ApplyResources(this.nudMinDigits, "nudMinDigits");
            this.nudMinDigits.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.nudMinDigits.Cursor = System.Windows.Forms.Cursors.Default;
            this.nudMinDigits.Name = "nudMinDigits";

            //
            // nudMaxDigits
            //
            resources.ApplyResources(this.nudMaxDigits, "nudMaxDigits");
            this.nudMaxDigits.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.nudMaxDigits.Cursor = System.Windows.Forms.Cursors.Default;
            this.nudMaxDigits.Name = "nudMaxDigits";

            //
            // lblCountry
            //
            resources.ApplyResources(this.lblCountry, "lblCountry");
            this.lblCountry.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCountry.Name = "lblCountry";

            //
            // lblArea
            //
            resources.ApplyResources(this.lblArea, "lblArea");
            this.lblArea.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblArea.Name = "lblArea";

            //
            // lblMinDigits
            //
            resources.ApplyResources(this.lblMinDigits, "lblMinDigits");
            this.lblMinDigits.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblMinDigits.Name = "lblMinDigits";

            //
            // lblMaxDigits
            //
            resources.ApplyResources(this.lblMaxDigits, "lblMaxDigits");
            this.lblMaxDigits.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblMaxDigits.Name = "lblMaxDigits";

            //
            // lblOutboundPrefix
            //
            resources.ApplyResources(this.lblOutboundPrefix, "lblOutboundPrefix");
            this.lblOutboundPrefix.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblOutboundPrefix.Name = "lblOutboundPrefix";

            //
            // textBoxOutboundDialingPrefix
            //
            this.textBoxOutboundDialingPrefix.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.textBoxOutboundDialingPrefix, "textBoxOutboundDialingPrefix");
            this.textBoxOutboundDialingPrefix.Name = "textBoxOutboundDialingPrefix";

            //
            // tabDataSummaryOptions
            //
            this.tabDataSummaryOptions.Controls.Add(this.tlpAdvanced);
            this.tabDataSummaryOptions.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabDataSummaryOptions, "tabDataSummaryOptions");
            this.tabDataSummaryOptions.Image = null;
            this.tabDataSummaryOptions.ImageSize = new System.Drawing.Size(16, 16);
            this.tabDataSummaryOptions.Name = "tabDataSummaryOptions";
            this.tabDataSummaryOptions.ShowCloseButton = true;
            this.tabDataSummaryOptions.TabBackColor = System.Drawing.Color.FromArgb(199, 216, 237);
            this.tabDataSummaryOptions.ThemesEnabled = false;

            //
            // tlpAdvanced
            //
            resources.ApplyResources(this.tlpAdvanced, "tlpAdvanced");
            this.tlpAdvanced.Controls.Add(this.grpDataSummaryOptions, 0, 0);
            this.tlpAdvanced.Controls.Add(this.grpEnableSummary, 0, 1);
            this.tlpAdvanced.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlpAdvanced.Name = "tlpAdvanced";

            //
            // grpDataSummaryOptions
            //
            resources.ApplyResources(this.grpDataSummaryOptions, "grpDataSummaryOptions");
            this.grpDataSummaryOptions.Controls.Add(this.tableLayoutPanel1);
            this.grpDataSummaryOptions.Cursor = System.Windows.Forms.Cursors.Default;
            this.grpDataSummaryOptions.Name = "grpDataSummaryOptions";
            this.grpDataSummaryOptions.TabStop = false;

            //
            // tableLayoutPanel1
            //
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.chkTraceReports, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkOperates24Hours, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkUnAnsOut, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkResetMakeBusy, 0, 2);
            this.tableLayoutPanel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";

            //
            // chkTraceReports
            //
            resources.ApplyResources(this.chkTraceReports, "chkTraceReports");
            this.chkTraceReports.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkTraceReports.Name = "chkTraceReports";
            this.chkTraceReports.UseVisualStyleBackColor = true;

            //
            // chkOperates24Hours
            //
            resources.ApplyResources(this.chkOperates24Hours, "chkOperates24Hours");
            this.chkOperates24Hours.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkOperates24Hours.Name = "chkOperates24Hours";
            this.chkOperates24Hours.UseVisualStyleBackColor = true;

            //
            // chkUnAnsOut
            //
            resources.ApplyResources(this.chkUnAnsOut, "chkUnAnsOut");
            this.chkUnAnsOut.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkUnAnsOut.Name = "chkUnAnsOut";
            this.chkUnAnsOut.UseVisualStyleBackColor = true;

            //
            // chkResetMakeBusy
            //
            resources.ApplyResources(this.chkResetMakeBusy, "chkResetMakeBusy");
            this.chkResetMakeBusy.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkResetMakeBusy.Name = "chkResetMakeBusy";
            this.chkResetMakeBusy.UseVisualStyleBackColor = true;

            //
            // grpEnableSummary
            //
            resources.ApplyResources(this.grpEnableSummary, "grpEnableSummary");
            this.grpEnableSummary.Controls.Add(this.tlpEnableSummary);
            this.grpEnableSummary.Name = "grpEnableSummary";
            this.grpEnableSummary.TabStop = false;

            //
            // tlpEnableSummary
            //
            resources.ApplyResources(this.tlpEnableSummary, "tlpEnableSummary");
            this.tlpEnableSummary.Controls.Add(this.chkMaintenanceSummary, 0, 1);
            this.tlpEnableSummary.Controls.Add(this.chkManualSummary, 0, 0);
            this.tlpEnableSummary.Name = "tlpEnableSummary";

            //
            // chkMaintenanceSummary
            //
            resources.ApplyResources(this.chkMaintenanceSummary, "chkMaintenanceSummary");
            this.chkMaintenanceSummary.Name = "chkMaintenanceSummary";
            this.chkMaintenanceSummary.UseVisualStyleBackColor = true;

            //
            // chkManualSummary
            //
            resources.ApplyResources(this.chkManualSummary, "chkManualSummary");
            this.chkManualSummary.Name = "chkManualSummary";
            this.chkManualSummary.UseVisualStyleBackColor = true;

            //
            // gbEndpoints
            //
            resources.ApplyResources(this.gbEndpoints, "gbEndpoints");
            this.gbEndpoints.Controls.Add(this.gflPBXAddresses);
            this.gbEndpoints.Cursor = System.Windows.Forms.Cursors.Default;
            this.gbEndpoints.Name = "gbEndpoints";
            this.tlpGeneralRoot.SetRowSpan(this.gbEndpoints, 4);
            this.gbEndpoints.TabStop = false;

            //
            // tlpGeneralRoot
            //
            resources.ApplyResources(this.tlpGeneralRoot, "tlpGeneralRoot");
            this.tlpGeneralRoot.Controls.Add(this.grpCTISettings, 0, 2);
            this.tlpGeneralRoot.Controls.Add(this.gbGeneral, 0, 0);
            this.tlpGeneralRoot.Controls.Add(this.grpConnectionSettings, 0, 1);
            this.tlpGeneralRoot.Controls.Add(this.gbEndpoints, 1, 0);
            this.tlpGeneralRoot.Controls.Add(this.groupBox1, 0, 3);
            this.tlpGeneralRoot.Name = "tlpGeneralRoot";

            //
            // grpCTISettings
            //
            resources.ApplyResources(this.grpCTISettings, "grpCTISettings");
            this.grpCTISettings.Controls.Add(this.tlpCTISettings);
            this.grpCTISettings.Cursor = System.Windows.Forms.Cursors.Default;
            this.grpCTISettings.Name = "grpCTISettings";
            this.grpCTISettings.TabStop = false;

            //
            // tlpCTISettings
            //
            resources.ApplyResources(this.tlpCTISettings, "tlpCTISettings");
            this.tlpCTISettings.Controls.Add(this.lbServerType, 0, 0);
            this.tlpCTISettings.Controls.Add(this.cboServerType, 1, 0);
            this.tlpCTISettings.Controls.Add(this.lbCTIServer, 0, 1);
            this.tlpCTISettings.Controls.Add(this.txtCTIServer, 1, 1);
            this.tlpCTISettings.Controls.Add(this.helpLink, 2, 1);
            this.tlpCTISettings.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlpCTISettings.Name = "tlpCTISettings";

            //
            // lbServerType
            //
            resources.ApplyResources(this.lbServerType, "lbServerType");
            this.lbServerType.Name = "lbServerType";

            //
            // cboServerType
            //
            this.tlpCTISettings.SetColumnSpan(this.cboServerType, 1);
            resources.ApplyResources(this.cboServerType, "cboServerType");
            this.cboServerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboServerType.FormattingEnabled = true;
            this.cboServerType.Name = "cboServerType";

            //
            // lbCTIServer
            //
            resources.ApplyResources(this.lbCTIServer, "lbCTIServer");
            this.lbCTIServer.Name = "lbCTIServer";

            //
            // txtCTIServer
            //
            resources.ApplyResources(this.txtCTIServer, "txtCTIServer");
            this.txtCTIServer.Name = "txtCTIServer";

            //
            // helpLink
            //
            resources.ApplyResources(this.helpLink, "helpLink");
            this.helpLink.Image = (System.Drawing.Image)Properties.Resources.help2;
            this.helpLink.Name = "helpLink";
            this.helpLink.TabStop = true;
            this.helpLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpLinkClicked);

            //
            // grpConnectionSettings
            //
            resources.ApplyResources(this.grpConnectionSettings, "grpConnectionSettings");
            this.grpConnectionSettings.Controls.Add(this.tlbConnectionSettings);
            this.grpConnectionSettings.Cursor = System.Windows.Forms.Cursors.Default;
            this.grpConnectionSettings.Name = "grpConnectionSettings";
            this.grpConnectionSettings.TabStop = false;

            //
            // tlbConnectionSettings
            //
            resources.ApplyResources(this.tlbConnectionSettings, "tlbConnectionSettings");
            this.tlbConnectionSettings.Controls.Add(this.lblIPAddress, 0, 0);
            this.tlbConnectionSettings.Controls.Add(this.pnlIPAddresses, 1, 0);
            this.tlbConnectionSettings.Controls.Add(this.testConnectionButton, 0, 2);
            this.tlbConnectionSettings.Controls.Add(this.panel1, 1, 2);
            this.tlbConnectionSettings.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlbConnectionSettings.Name = "tlbConnectionSettings";

            //
            // lblIPAddress
            //
            resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
            this.lblIPAddress.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblIPAddress.Name = "lblIPAddress";

            //
            // pnlIPAddresses
            //
            resources.ApplyResources(this.pnlIPAddresses, "pnlIPAddresses");
            this.pnlIPAddresses.Controls.Add(this.eccIPAddresses);
            this.pnlIPAddresses.Controls.Add(this.txtIPAddress);
            this.pnlIPAddresses.Name = "pnlIPAddresses";

            //
            // eccIPAddresses
            //
            this.eccIPAddresses.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.eccIPAddresses, "eccIPAddresses");
            this.eccIPAddresses.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.eccIPAddresses.Cursor = System.Windows.Forms.Cursors.Default;
            this.eccIPAddresses.CustomHandlingOfClear = false;
            this.eccIPAddresses.Name = "eccIPAddresses";
            this.eccIPAddresses.ShowClearButton = false;
            this.eccIPAddresses.ShowClearButtonOnDisabled = false;
            this.eccIPAddresses.ShowLaunchButton = false;
            this.eccIPAddresses.ShowLaunchButtonOnDisabled = false;

            //
            // txtIPAddress
            //
            this.txtIPAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
            this.txtIPAddress.Name = "txtIPAddress";

            //
            // testConnectionButton
            //
            resources.ApplyResources(this.testConnectionButton, "testConnectionButton");
            this.testConnectionButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.testConnectionButton.Name = "testConnectionButton";
            this.testConnectionButton.UseVisualStyleBackColor = true;

            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;

            //
            // tableLayoutPanel2
            //
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.textBoxLocalOfficeNumber, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblPrefixDigits, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtARSDigits, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelLocalOfficeNumber, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";

            //
            // lblPrefixDigits
            //
            resources.ApplyResources(this.lblPrefixDigits, "lblPrefixDigits");
            this.lblPrefixDigits.Name = "lblPrefixDigits";

            //
            // txtARSDigits
            //
            resources.ApplyResources(this.txtARSDigits, "txtARSDigits");
            this.txtARSDigits.Name = "txtARSDigits";

            //
            // tabAdvanced
            //
            resources.ApplyResources(this.tabAdvanced, "tabAdvanced");
            this.tabAdvanced.Controls.Add(this.tlpAvanced);
            this.tabAdvanced.Image = null;
            this.tabAdvanced.ImageSize = new System.Drawing.Size(16, 16);
            this.tabAdvanced.Name = "tabAdvanced";
            this.tabAdvanced.ShowCloseButton = true;
            this.tabAdvanced.TabBackColor = System.Drawing.Color.FromArgb(199, 216, 237);
            this.tabAdvanced.ThemesEnabled = false;

            //
            // tlpAvanced
            //
            resources.ApplyResources(this.tlpAvanced, "tlpAvanced");
            this.tlpAvanced.Controls.Add(this.grpMoHAltRing, 0, 0);
            this.tlpAvanced.Controls.Add(this.gbAudio, 0, 1);
            this.tlpAvanced.Controls.Add(this.gbSRTP, 0, 2);
            this.tlpAvanced.Controls.Add(this.gbPortConfig, 0, 3);
            this.tlpAvanced.Name = "tlpAvanced";

            //
            // grpMoHAltRing
            //
            resources.ApplyResources(this.grpMoHAltRing, "grpMoHAltRing");
            this.grpMoHAltRing.Controls.Add(this.tlpOptions);
            this.grpMoHAltRing.Name = "grpMoHAltRing";
            this.grpMoHAltRing.TabStop = false;

            //
            // tlpOptions
            //
            this.tlpOptions.AllowDrop = true;
            resources.ApplyResources(this.tlpOptions, "tlpOptions");
            this.tlpOptions.Controls.Add(this.tableLayoutPanelRingtone, 1, 1);
            this.tlpOptions.Controls.Add(this.lblRingTone, 0, 1);
            this.tlpOptions.Controls.Add(this.ucMusicOnHold, 1, 0);
            this.tlpOptions.Controls.Add(this.lblMusicOnHoldPlaylist, 0, 0);
            this.tlpOptions.Name = "tlpOptions";

            //
            // tableLayoutPanelRingtone
            //
            resources.ApplyResources(this.tableLayoutPanelRingtone, "tableLayoutPanelRingtone");
            this.tableLayoutPanelRingtone.Controls.Add(this.baRingToneClear, 2, 0);
            this.tableLayoutPanelRingtone.Controls.Add(this.baRingToneSearch, 1, 0);
            this.tableLayoutPanelRingtone.Controls.Add(this.txtRingTone, 0, 0);
            this.tableLayoutPanelRingtone.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanelRingtone.Name = "tableLayoutPanelRingtone";

            //
            // baRingToneClear
            //
            resources.ApplyResources(this.baRingToneClear, "baRingToneClear");
            this.baRingToneClear.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.baRingToneClear.Cursor = System.Windows.Forms.Cursors.Default;
            this.baRingToneClear.Image = (System.Drawing.Image)YourSiteExplorer.Properties.Resources.Eraser16x16;
            this.baRingToneClear.Name = "baRingToneClear";
            this.baRingToneClear.UseVisualStyle = true;

            //
            // baRingToneSearch
            //
            resources.ApplyResources(this.baRingToneSearch, "baRingToneSearch");
            this.baRingToneSearch.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.baRingToneSearch.Cursor = System.Windows.Forms.Cursors.Default;
            this.baRingToneSearch.Image = (System.Drawing.Image)YourSiteExplorer.Properties.Resources.btn_browse14x14;
            this.baRingToneSearch.Name = "baRingToneSearch";
            this.baRingToneSearch.UseVisualStyle = true;

            //
            // txtRingTone
            //
            this.txtRingTone.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtRingTone, "txtRingTone");
            this.txtRingTone.Name = "txtRingTone";
            this.txtRingTone.ReadOnly = true;

            //
            // lblRingTone
            //
            resources.ApplyResources(this.lblRingTone, "lblRingTone");
            this.lblRingTone.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblRingTone.Name = "lblRingTone";

            //
            // ucMusicOnHold
            //
            resources.ApplyResources(this.ucMusicOnHold, "ucMusicOnHold");
            this.ucMusicOnHold.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.ucMusicOnHold.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucMusicOnHold.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucMusicOnHold.CustomHandlingOfClear = false;
            this.ucMusicOnHold.Name = "ucMusicOnHold";
            this.ucMusicOnHold.ShowClearButton = false;
            this.ucMusicOnHold.ShowClearButtonOnDisabled = false;
            this.ucMusicOnHold.ShowLaunchButton = false;
            this.ucMusicOnHold.ShowLaunchButtonOnDisabled = false;

            //
            // lblMusicOnHoldPlaylist
            //
            resources.ApplyResources(this.lblMusicOnHoldPlaylist, "lblMusicOnHoldPlaylist");
            this.lblMusicOnHoldPlaylist.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblMusicOnHoldPlaylist.Name = "lblMusicOnHoldPlaylist";

            //
            // gbAudio
            //
            resources.ApplyResources(this.gbAudio, "gbAudio");
            this.gbAudio.Controls.Add(this.tlpAudio);
            this.gbAudio.Name = "gbAudio";
            this.gbAudio.TabStop = false;

            //
            // tlpAudio
            //
            resources.ApplyResources(this.tlpAudio, "tlpAudio");
            this.tlpAudio.Controls.Add(this.acsAudioCodecs, 0, 0);
            this.tlpAudio.Name = "tlpAudio";

            //
            // acsAudioCodecs
            //
            resources.ApplyResources(this.acsAudioCodecs, "acsAudioCodecs");
            this.acsAudioCodecs.DataSource = null;
            this.acsAudioCodecs.Name = "acsAudioCodecs";

            //
            // gbSRTP
            //
            resources.ApplyResources(this.gbSRTP, "gbSRTP");
            this.gbSRTP.Controls.Add(this.tlpSRTP);
            this.gbSRTP.Name = "gbSRTP";
            this.gbSRTP.TabStop = false;

            //
            // tlpSRTP
            //
            this.tlpSRTP.AllowDrop = true;
            resources.ApplyResources(this.tlpSRTP, "tlpSRTP");
            this.tlpSRTP.Controls.Add(this.labUseTLS, 0, 0);
            this.tlpSRTP.Controls.Add(this.cbIsSecurity, 1, 0);
            this.tlpSRTP.Controls.Add(this.txtSRTPcertPass, 1, 1);
            this.tlpSRTP.Controls.Add(this.lblSRTPCertPass, 0, 1);
            this.tlpSRTP.Name = "tlpSRTP";

            //
            // labUseTLS
            //
            resources.ApplyResources(this.labUseTLS, "labUseTLS");
            this.labUseTLS.Name = "labUseTLS";

            //
            // cbIsSecurity
            //
            resources.ApplyResources(this.cbIsSecurity, "cbIsSecurity");
            this.cbIsSecurity.Name = "cbIsSecurity";
            this.cbIsSecurity.UseVisualStyleBackColor = true;
            this.cbIsSecurity.CheckedChanged += new System.EventHandler(this.cbIsSecurity_CheckedChanged);

            //
            // txtSRTPcertPass
            //
            resources.ApplyResources(this.txtSRTPcertPass, "txtSRTPcertPass");
            this.txtSRTPcertPass.Name = "txtSRTPcertPass";
            this.txtSRTPcertPass.UseSystemPasswordChar = true;

            //
            // lblSRTPCertPass
            //
            resources.ApplyResources(this.lblSRTPCertPass, "lblSRTPCertPass");
            this.lblSRTPCertPass.Name = "lblSRTPCertPass";

            //
            // gbPortConfig
            //
            resources.ApplyResources(this.gbPortConfig, "gbPortConfig");
            this.gbPortConfig.Controls.Add(this.tlpPortConfig);
            this.gbPortConfig.Name = "gbPortConfig";
            this.gbPortConfig.TabStop = false;

            //
            // tlpPortConfig
            //
            resources.ApplyResources(this.tlpPortConfig, "tlpPortConfig");
            this.tlpPortConfig.Controls.Add(this.labRTPPortRange, 1, 2);
            this.tlpPortConfig.Controls.Add(this.labSIPPortRange, 1, 1);
            this.tlpPortConfig.Controls.Add(this.nudSipPortRangeMin, 3, 1);
            this.tlpPortConfig.Controls.Add(this.nudRtpPortAudioMin, 3, 2);
            this.tlpPortConfig.Controls.Add(this.nudRtpPortAudioMax, 5, 2);
            this.tlpPortConfig.Controls.Add(this.nudSipPortRangeMax, 5, 1);
            this.tlpPortConfig.Controls.Add(this.cbRTPPortRange, 0, 2);
            this.tlpPortConfig.Controls.Add(this.label1, 4, 1);
            this.tlpPortConfig.Controls.Add(this.cbSIPPortRange, 0, 1);
            this.tlpPortConfig.Controls.Add(this.label2, 4, 2);
            this.tlpPortConfig.Controls.Add(this.lblSIPPortRangeAudio, 2, 2);
            this.tlpPortConfig.Name = "tlpPortConfig";

            //
            // labRTPPortRange
            //
            resources.ApplyResources(this.labRTPPortRange, "labRTPPortRange");
            this.labRTPPortRange.Name = "labRTPPortRange";

            //
            // labSIPPortRange
            //
            resources.ApplyResources(this.labSIPPortRange, "labSIPPortRange");
            this.labSIPPortRange.Name = "labSIPPortRange";

            //
            // nudSipPortRangeMin
            //
            resources.ApplyResources(this.nudSipPortRangeMin, "nudSipPortRangeMin");
            this.nudSipPortRangeMin.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudSipPortRangeMin.Name = "nudSipPortRangeMin";

            //
            // nudRtpPortAudioMin
            //
            resources.ApplyResources(this.nudRtpPortAudioMin, "nudRtpPortAudioMin");
            this.nudRtpPortAudioMin.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudRtpPortAudioMin.Name = "nudRtpPortAudioMin";

            //
            // nudRtpPortAudioMax
            //
            resources.ApplyResources(this.nudRtpPortAudioMax, "nudRtpPortAudioMax");
            this.nudRtpPortAudioMax.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudRtpPortAudioMax.Name = "nudRtpPortAudioMax";

            //
            // nudSipPortRangeMax
            //
            resources.ApplyResources(this.nudSipPortRangeMax, "nudSipPortRangeMax");
            this.nudSipPortRangeMax.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudSipPortRangeMax.Name = "nudSipPortRangeMax";

            //
            // cbRTPPortRange
            //
            resources.ApplyResources(this.cbRTPPortRange, "cbRTPPortRange");
            this.cbRTPPortRange.Name = "cbRTPPortRange";
            this.cbRTPPortRange.UseVisualStyleBackColor = true;

            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";

            //
            // cbSIPPortRange
            //
            resources.ApplyResources(this.cbSIPPortRange, "cbSIPPortRange");
            this.cbSIPPortRange.Name = "cbSIPPortRange";
            this.cbSIPPortRange.UseVisualStyleBackColor = true;

            //
            // label2
            //
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";

            //
            // lblSIPPortRangeAudio
            //
            resources.ApplyResources(this.lblSIPPortRangeAudio, "lblSIPPortRangeAudio");
            this.lblSIPPortRangeAudio.Name = "lblSIPPortRangeAudio";

            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;

            //
            // tableLayoutPanel2
            //
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblPrefixDigits, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtARSDigits, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";

            //
            // lblPrefixDigits
            //
            resources.ApplyResources(this.lblPrefixDigits, "lblPrefixDigits");
            this.lblPrefixDigits.Name = "lblPrefixDigits";

            //
            // txtARSDigits
            //
            resources.ApplyResources(this.txtARSDigits, "txtARSDigits");

            //
            // tabCallRecording
            //
            this.tabCallRecording.Controls.Add(this.tlpCallRecording);
            this.tabCallRecording.Image = null;
            this.tabCallRecording.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabCallRecording, "tabCallRecording");
            this.tabCallRecording.Name = "tabCallRecording";
            this.tabCallRecording.ShowCloseButton = true;
            this.tabCallRecording.TabBackColor = System.Drawing.Color.FromArgb(199, 216, 237);
            this.tabCallRecording.ThemesEnabled = false;

            //
            // tlpCallRecording
            //
            resources.ApplyResources(this.tlpCallRecording, "tlpCallRecording");
            this.tlpCallRecording.Controls.Add(this.grpRecorderOptions, 0, 0);
            this.tlpCallRecording.Name = "tlpCallRecording";

            //
            // grpRecorderOptions
            //
            this.grpRecorderOptions.Controls.Add(this.flowLayoutPanelRecorderOptions);
            this.grpRecorderOptions.Controls.Add(this.cmdRecorderType);
            this.grpRecorderOptions.Controls.Add(this.label3);
            resources.ApplyResources(this.grpRecorderOptions, "grpRecorderOptions");
            this.grpRecorderOptions.Name = "grpRecorderOptions";
            this.grpRecorderOptions.TabStop = false;

            //
            // flowLayoutPanelRecorderOptions
            //
            this.flowLayoutPanelRecorderOptions.Controls.Add(this.label3);
            this.flowLayoutPanelRecorderOptions.Controls.Add(this.cmdRecorderType);
            this.flowLayoutPanelRecorderOptions.Controls.Add(this.lblMIRCallRecordingServerAddressSSLInfo);
            this.flowLayoutPanelRecorderOptions.Controls.Add(this.mRecorderConnectionInfoView);
            resources.ApplyResources(this.flowLayoutPanelRecorderOptions, "flowLayoutPanelRecorderOptions");
            this.flowLayoutPanelRecorderOptions.Name = "flowLayoutPanelRecorderOptions";

            //
            // label3
            //
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";

            //
            // cmdRecorderType
            //
            this.cmdRecorderType.FormattingEnabled = true;
            resources.ApplyResources(this.cmdRecorderType, "cmdRecorderType");
            this.cmdRecorderType.Name = "cmdRecorderType";
            this.cmdRecorderType.Tag = "CallRecorderType";
            this.cmdRecorderType.SelectedIndexChanged += new System.EventHandler(this.onRecorderTypeChanged);

            //
            // lblMIRCallRecordingServerAddressSSLInfo
            //
            resources.ApplyResources(this.lblMIRCallRecordingServerAddressSSLInfo, "lblMIRCallRecordingServerAddressSSLInfo");
            this.lblMIRCallRecordingServerAddressSSLInfo.Name = "lblMIRCallRecordingServerAddressSSLInfo";

            //
            // mRecorderConnectionInfoView
            //
            this.mRecorderConnectionInfoView.AllowUserToAddRows = false;
            this.mRecorderConnectionInfoView.AllowUserToDeleteRows = false;
            this.mRecorderConnectionInfoView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.mRecorderConnectionInfoView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.mRecorderConnectionInfoView, "mRecorderConnectionInfoView");
            this.mRecorderConnectionInfoView.Name = "mRecorderConnectionInfoView";
            this.mRecorderConnectionInfoView.RowHeadersVisible = false;
            this.mRecorderConnectionInfoView.ShowEditingIcon = false;
            this.mRecorderConnectionInfoView.Tag = "CallRecorderConnectionInfo";

            //
            // labelLocalOfficeNumber
            //
            resources.ApplyResources(this.labelLocalOfficeNumber, "labelLocalOfficeNumber");
            this.labelLocalOfficeNumber.Name = "labelLocalOfficeNumber";

            //
            // textBoxLocalOfficeNumber
            //
            resources.ApplyResources(this.textBoxLocalOfficeNumber, "textBoxLocalOfficeNumber");
            this.textBoxLocalOfficeNumber.Name = "textBoxLocalOfficeNumber";

            //
            // $this
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Name = "SipMediaServerPage";
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).EndInit();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageInboundRouting.ResumeLayout(false);
            this.tabPageOutboundRouting.ResumeLayout(false);
            this.mTabPageResponseRouting.ResumeLayout(false);
            this.tabPageAgentGreeting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.gbGeneral.ResumeLayout(false);
            this.gbGeneral.PerformLayout();
            this.tlpGeneralInner.ResumeLayout(false);
            this.tlpGeneralInner.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tpaLocation.ResumeLayout(false);
            this.gbLocation.ResumeLayout(false);
            this.gbLocation.PerformLayout();
            this.tlpLocation.ResumeLayout(false);
            this.tlpLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinDigits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxDigits)).EndInit();
            this.tabDataSummaryOptions.ResumeLayout(false);
            this.tlpAdvanced.ResumeLayout(false);
            this.tlpAdvanced.PerformLayout();
            this.grpDataSummaryOptions.ResumeLayout(false);
            this.grpDataSummaryOptions.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.grpEnableSummary.ResumeLayout(false);
            this.tlpEnableSummary.ResumeLayout(false);
            this.tlpEnableSummary.PerformLayout();
            this.gbEndpoints.ResumeLayout(false);
            this.gbEndpoints.PerformLayout();
            this.tlpGeneralRoot.ResumeLayout(false);
            this.tlpGeneralRoot.PerformLayout();
            this.grpCTISettings.ResumeLayout(false);
            this.grpCTISettings.PerformLayout();
            this.tlpCTISettings.ResumeLayout(false);
            this.tlpCTISettings.PerformLayout();
            this.grpConnectionSettings.ResumeLayout(false);
            this.grpConnectionSettings.PerformLayout();
            this.tlbConnectionSettings.ResumeLayout(false);
            this.tlbConnectionSettings.PerformLayout();
            this.pnlIPAddresses.ResumeLayout(false);
            this.pnlIPAddresses.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tabAdvanced.ResumeLayout(false);
            this.tlpAvanced.ResumeLayout(false);
            this.tlpAvanced.PerformLayout();
            this.grpMoHAltRing.ResumeLayout(false);
            this.grpMoHAltRing.PerformLayout();
            this.tlpOptions.ResumeLayout(false);
            this.tlpOptions.PerformLayout();
            this.tableLayoutPanelRingtone.ResumeLayout(false);
            this.tableLayoutPanelRingtone.PerformLayout();
            this.gbAudio.ResumeLayout(false);
            this.gbAudio.PerformLayout();
            this.tlpAudio.ResumeLayout(false);
            this.tlpAudio.PerformLayout();
            this.gbSRTP.ResumeLayout(false);
            this.gbSRTP.PerformLayout();
            this.tlpSRTP.ResumeLayout(false);
            this.tlpSRTP.PerformLayout();
            this.gbPortConfig.ResumeLayout(false);
            this.gbPortConfig.PerformLayout();
            this.tlpPortConfig.ResumeLayout(false);
            this.tlpPortConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSipPortRangeMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRtpPortAudioMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRtpPortAudioMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSipPortRangeMax)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tabCallRecording.ResumeLayout(false);
            this.tlpCallRecording.ResumeLayout(false);
            this.grpRecorderOptions.ResumeLayout(false);
            this.flowLayoutPanelRecorderOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mRecorderConnectionInfoView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Methods 
    }
}
