/*
 * Builds the page's controls, nests them into tabs, tables and group boxes, applies localized
 * resources and wires their event handlers.
 */
using System;
using System.Windows.Forms;
using YourSiteExplorer.Controls;
using System.Collections.Generic;
using System.Resources;
using jaltaRen.Common;
using Csla.Core;
using System.Drawing;
using System.IO.Ports;
using jaltaRen.CustomControls.CellModel;

namespace YourSiteExplorer.Pages
{
    public partial class ICP3300MediaServerPage : MediaServerBasePage
    {
        /// <summary>
        /// Layout stays suspended while properties are set, so the controls are laid out together
        /// in the resume calls at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ICP3300MediaServerPage));
            this.splitContainerDataCollection = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.tableLayoutPanelDataCollection = new System.Windows.Forms.TableLayoutPanel();
            this.kryptonCheckButtonComPort = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kryptonCheckButtonSimulation = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kryptonCheckButtonTCP = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kryptonCheckButtonOPSManager = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelDataCollectionContent = new System.Windows.Forms.Panel();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.tabPageMyLocation = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.grpBoxDigits = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxOutboundDialingPrefix = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.numMaxDigits = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.label11 = new System.Windows.Forms.Label();
            this.numMinDigits = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.label8 = new System.Windows.Forms.Label();
            this.mSelectAreaControl = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mSelectCountryControl = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.lblArea = new System.Windows.Forms.Label();
            this.lblCountry = new System.Windows.Forms.Label();
            this.tabPageSystem = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tabControlCCS = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageAdvSystemOptions = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.systemOptionPage = new YourSiteExplorer.Pages.SystemOptionPage();
            this.pnlFeatureCode = new System.Windows.Forms.Panel();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.txtFeatureAccessCode = new System.Windows.Forms.TextBox();
            this.lblFeatureAccessCodeRules = new System.Windows.Forms.Label();
            this.lblFeatureAccessCode = new System.Windows.Forms.Label();
            this.tabPageAdvSMDROptions = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.mSmdrOptionsPage = new YourSiteExplorer.Pages.SMDROptionsPage();
            this.tabPageAdvCOS = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.cosCategorySplitLayoutPage = new YourSiteExplorer.Pages.COSCategorySplitLayoutPage();
            this.tabPageAdv2 = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.corCategorySplitLayoutPage = new YourSiteExplorer.Pages.CORCategorySplitLayoutPage();
            this.tabPageClusterSetting = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.gbClusterSettings = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.mClusterIdDigitsLabel = new System.Windows.Forms.Label();
            this.lblClusterName = new System.Windows.Forms.Label();
            this.lblClusterID = new System.Windows.Forms.Label();
            this.mPrimaryNodeIdLabel = new System.Windows.Forms.Label();
            this.mClusterIdDigitsTextBox = new System.Windows.Forms.TextBox();
            this.cmbClusterName = new System.Windows.Forms.ComboBox();
            this.txtClusterID = new System.Windows.Forms.TextBox();
            this.mPrimaryNodeIdTextBox = new System.Windows.Forms.TextBox();
            this.chkElderixCluster = new System.Windows.Forms.CheckBox();
            this.tabPageDataSummary = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.groupBoxACDOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxIgnoreACDSequenceErrorsAsRecordErrors = new System.Windows.Forms.CheckBox();
            this.checkBoxFileAllACDRedundentEvents = new System.Windows.Forms.CheckBox();
            this.grpBoxAgentState = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.mStartAwayTimerOnCallEndCheckBox = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblChangeRingingState = new System.Windows.Forms.Label();
            this.tmChangeRingingState = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbSecondaryHoldTime = new System.Windows.Forms.ComboBox();
            this.cmbHoldTime = new System.Windows.Forms.ComboBox();
            this.cmbPrimaryHoldTime = new System.Windows.Forms.ComboBox();
            this.chkIgnoreSecLine = new System.Windows.Forms.CheckBox();
            this.grpBoxOptions = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.chk24hrs = new System.Windows.Forms.CheckBox();
            this.numericUpDownMaxMitai = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.chkUnAnsOutbound = new System.Windows.Forms.CheckBox();
            this.chkRingingState = new System.Windows.Forms.CheckBox();
            this.labelLeading = new System.Windows.Forms.Label();
            this.txtPostFixDigits = new System.Windows.Forms.TextBox();
            this.chkTraceReporting = new System.Windows.Forms.CheckBox();
            this.txtPrefixDigits = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.mMediaRecordingTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtSCRIPAddress2 = new System.Windows.Forms.TextBox();
            this.txtSCRIPAddress1 = new System.Windows.Forms.TextBox();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.lblIPAddress1 = new System.Windows.Forms.Label();
            this.mMediaRecordingOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.mMediaRecordingOptionsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mRecorderTypeLabel = new System.Windows.Forms.Label();
            this.mRecorderTypeComboBox = new System.Windows.Forms.ComboBox();
            this.lblMIRCallRecordingServerAddressSSLInfo = new System.Windows.Forms.Label();
            this.mRecorderConnectionInfoView = new System.Windows.Forms.DataGridView();
            this.tabPageDataCollection = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tabPageMiTAIOptions = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.labelAutoSync = new System.Windows.Forms.Label();
            this.comboBoxAutoSyncIntervals = new System.Windows.Forms.ComboBox();
            this.txtConfirmPassword = new System.Windows.Forms.TextBox();
            this.labelConfirmPassword = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.mHasACDHotDeskingCheckBox = new System.Windows.Forms.CheckBox();
            this.mSiteLbl = new System.Windows.Forms.Label();
            this.labelIpAddress = new System.Windows.Forms.Label();
            this.textBoxIpAddress = new System.Windows.Forms.TextBox();
            this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.lblNodeID = new System.Windows.Forms.Label();
            this.entityCollectionSite = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mEnabledForAlarmsCheckBox = new System.Windows.Forms.CheckBox();
            this.mPbxVersionTextBox = new System.Windows.Forms.TextBox();
            this.mIsInGdmModeCheckBox = new System.Windows.Forms.CheckBox();
            this.lblMediaServerID = new System.Windows.Forms.Label();
            this.labelComputerName = new System.Windows.Forms.Label();
            this.mPbxVersionLabel = new System.Windows.Forms.Label();
            this.entityCollectionComputerName = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.groupBoxConnection = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.mTestConnectionButton = new System.Windows.Forms.Button();
            this.testConnectionSettingsPanel = new System.Windows.Forms.Panel();
            this.mTestConnectionResultLabel = new System.Windows.Forms.Label();
            this.mTestConnectionProgress = new System.Windows.Forms.ProgressBar();
            this.checkBoxLicenseCA = new System.Windows.Forms.CheckBox();
            this.kryptonCheckSetDataCollection = new ComponentFactory.Krypton.Toolkit.KryptonCheckSet(this.components);
            this.groupBoxLicensing = new System.Windows.Forms.GroupBox();
            this.tlpLicensing = new System.Windows.Forms.TableLayoutPanel();
            this.btnMakeHistorical = new System.Windows.Forms.Button();
            this.designTimeTabTypeLoader = new Syncfusion.Reflection.TypeLoader(this.components);
            this.mTestResultError = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelBottom = new System.Windows.Forms.Panel();
            this.tlpGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.tlpEndpoints = new System.Windows.Forms.TableLayoutPanel();
            this.gflEndpoints = new jaltaRen.CustomControls.GroupingFilteredList();
            this.pnlEndpointHeader = new System.Windows.Forms.Panel();
            this.lblEndpoints = new System.Windows.Forms.Label();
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
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDataCollection)).BeginInit();
            this.splitContainerDataCollection.Panel1.SuspendLayout();
            this.splitContainerDataCollection.Panel2.SuspendLayout();
            this.splitContainerDataCollection.SuspendLayout();
            this.tableLayoutPanelDataCollection.SuspendLayout();
            this.tabPageMyLocation.SuspendLayout();
            this.grpBoxDigits.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDigits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinDigits)).BeginInit();
            this.tabPageSystem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlCCS)).BeginInit();
            this.tabControlCCS.SuspendLayout();
            this.tabPageAdvSystemOptions.SuspendLayout();
            this.pnlFeatureCode.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.tabPageAdvSMDROptions.SuspendLayout();
            this.tabPageAdvCOS.SuspendLayout();
            this.tabPageAdv2.SuspendLayout();
            this.tabPageClusterSetting.SuspendLayout();
            this.gbClusterSettings.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabPageDataSummary.SuspendLayout();
            this.groupBoxACDOptions.SuspendLayout();
            this.grpBoxAgentState.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.grpBoxOptions.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxMitai)).BeginInit();
            this.mMediaRecordingTab.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.mMediaRecordingOptionsGroupBox.SuspendLayout();
            this.mMediaRecordingOptionsFlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mRecorderConnectionInfoView)).BeginInit();
            this.tabPageDataCollection.SuspendLayout();
            this.tabPageMiTAIOptions.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupBoxGeneral.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.groupBoxConnection.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.testConnectionSettingsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonCheckSetDataCollection)).BeginInit();
            this.groupBoxLicensing.SuspendLayout();
            this.tlpLicensing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTestResultError)).BeginInit();
            this.tlpGeneral.SuspendLayout();
            this.tlpEndpoints.SuspendLayout();
            this.pnlEndpointHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageMiTAIOptions);
            this.tabControlMain.Controls.Add(this.tabPageMyLocation);
            this.tabControlMain.Controls.Add(this.tabPageSystem);
            this.tabControlMain.Controls.Add(this.tabPageDataSummary);
            this.tabControlMain.Controls.Add(this.mMediaRecordingTab);
            this.tabControlMain.Controls.Add(this.tabPageDataCollection);
            resources.ApplyResources(this.tabControlMain, "tabControlMain");
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageDataCollection, 0);
            this.tabControlMain.Controls.SetChildIndex(this.mMediaRecordingTab, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageDataSummary, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageSystem, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageMyLocation, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageMiTAIOptions, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageAgentGreeting, 0);
            this.tabControlMain.Controls.SetChildIndex(this.mTabPageResponseRouting, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageOutboundRouting, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageInboundRouting, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageGeneral, 0);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.tlpGeneral);
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            // 
            // tabPageInboundRouting
            // 
            resources.ApplyResources(this.tabPageInboundRouting, "tabPageInboundRouting");
            // 
            // tabPageOutboundRouting
            // 
            resources.ApplyResources(this.tabPageOutboundRouting, "tabPageOutboundRouting");
            // 
            // mTabPageResponseRouting
            // 
            resources.ApplyResources(this.mTabPageResponseRouting, "mTabPageResponseRouting");
            this.mTabPageResponseRouting.TabVisible = false;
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
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Cursor = System.Windows.Forms.Cursors.Default;
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Stretch;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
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
            // splitContainerDataCollection
            // 
            this.splitContainerDataCollection.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerDataCollection.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.splitContainerDataCollection, "splitContainerDataCollection");
            this.splitContainerDataCollection.IgnoreThemeBackground = true;
            this.splitContainerDataCollection.IsSplitterFixed = true;
            this.splitContainerDataCollection.Name = "splitContainerDataCollection";
            // 
            // splitContainerDataCollection.Panel1
            // 
            this.splitContainerDataCollection.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128))))));
            this.splitContainerDataCollection.Panel1.Controls.Add(this.tableLayoutPanelDataCollection);
            this.splitContainerDataCollection.Panel1.Controls.Add(this.flowLayoutPanel1);
            this.splitContainerDataCollection.Panel1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.splitContainerDataCollection.Panel1, "splitContainerDataCollection.Panel1");
            // 
            // splitContainerDataCollection.Panel2
            // 
            this.splitContainerDataCollection.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128))))));
            this.splitContainerDataCollection.Panel2.Controls.Add(this.panelDataCollectionContent);
            this.splitContainerDataCollection.Panel2.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.splitContainerDataCollection.Panel2, "splitContainerDataCollection.Panel2");
            this.splitContainerDataCollection.SplitterDistance = 150;
            this.splitContainerDataCollection.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Office2010;
            // 
            // tableLayoutPanelDataCollection
            // 
            this.tableLayoutPanelDataCollection.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tableLayoutPanelDataCollection, "tableLayoutPanelDataCollection");
            this.tableLayoutPanelDataCollection.Controls.Add(this.kryptonCheckButtonComPort, 0, 0);
            this.tableLayoutPanelDataCollection.Controls.Add(this.kryptonCheckButtonSimulation, 0, 3);
            this.tableLayoutPanelDataCollection.Controls.Add(this.kryptonCheckButtonTCP, 0, 1);
            this.tableLayoutPanelDataCollection.Controls.Add(this.kryptonCheckButtonOPSManager, 0, 2);
            this.tableLayoutPanelDataCollection.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanelDataCollection.Name = "tableLayoutPanelDataCollection";
            // 
            // kryptonCheckButtonComPort
            // 
            this.kryptonCheckButtonComPort.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.kryptonCheckButtonComPort.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.kryptonCheckButtonComPort, "kryptonCheckButtonComPort");
            this.kryptonCheckButtonComPort.Name = "kryptonCheckButtonComPort";
            this.kryptonCheckButtonComPort.Values.ExtraText = resources.GetString("kryptonCheckButtonComPort.Values.ExtraText");
            this.kryptonCheckButtonComPort.Values.Text = resources.GetString("kryptonCheckButtonComPort.Values.Text");
            // 
            // kryptonCheckButtonSimulation
            // 
            this.kryptonCheckButtonSimulation.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.kryptonCheckButtonSimulation.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.kryptonCheckButtonSimulation, "kryptonCheckButtonSimulation");
            this.kryptonCheckButtonSimulation.Name = "kryptonCheckButtonSimulation";
            this.kryptonCheckButtonSimulation.Values.ExtraText = resources.GetString("kryptonCheckButtonSimulation.Values.ExtraText");
            this.kryptonCheckButtonSimulation.Values.Text = resources.GetString("kryptonCheckButtonSimulation.Values.Text");
            // 
            // kryptonCheckButtonTCP
            // 
            this.kryptonCheckButtonTCP.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.kryptonCheckButtonTCP.Checked = true;
            this.kryptonCheckButtonTCP.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.kryptonCheckButtonTCP, "kryptonCheckButtonTCP");
            this.kryptonCheckButtonTCP.Name = "kryptonCheckButtonTCP";
            this.kryptonCheckButtonTCP.Values.ExtraText = resources.GetString("kryptonCheckButtonTCP.Values.ExtraText");
            this.kryptonCheckButtonTCP.Values.Text = resources.GetString("kryptonCheckButtonTCP.Values.Text");
            // 
            // kryptonCheckButtonOPSManager
            // 
            this.kryptonCheckButtonOPSManager.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.kryptonCheckButtonOPSManager.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.kryptonCheckButtonOPSManager, "kryptonCheckButtonOPSManager");
            this.kryptonCheckButtonOPSManager.Name = "kryptonCheckButtonOPSManager";
            this.kryptonCheckButtonOPSManager.Values.ExtraText = resources.GetString("kryptonCheckButtonOPSManager.Values.ExtraText");
            this.kryptonCheckButtonOPSManager.Values.Text = resources.GetString("kryptonCheckButtonOPSManager.Values.Text");
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // panelDataCollectionContent
            // 
            this.panelDataCollectionContent.BackColor = System.Drawing.Color.White;
            this.panelDataCollectionContent.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.panelDataCollectionContent, "panelDataCollectionContent");
            this.panelDataCollectionContent.Name = "panelDataCollectionContent";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblName.Name = "lblName";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtName.Name = "txtName";
            // 
            // tabPageMyLocation
            // 
            this.tabPageMyLocation.Controls.Add(this.grpBoxDigits);
            this.tabPageMyLocation.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageMyLocation, "tabPageMyLocation");
            this.tabPageMyLocation.Image = null;
            this.tabPageMyLocation.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageMyLocation.Name = "tabPageMyLocation";
            this.tabPageMyLocation.ShowCloseButton = true;
            this.tabPageMyLocation.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageMyLocation.ThemesEnabled = false;
            // 
            // grpBoxDigits
            // 
            this.grpBoxDigits.Controls.Add(this.tableLayoutPanel5);
            this.grpBoxDigits.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.grpBoxDigits, "grpBoxDigits");
            this.grpBoxDigits.Name = "grpBoxDigits";
            this.grpBoxDigits.TabStop = false;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.textBoxOutboundDialingPrefix, 1, 4);
            this.tableLayoutPanel5.Controls.Add(this.label10, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.numMaxDigits, 1, 3);
            this.tableLayoutPanel5.Controls.Add(this.label11, 0, 4);
            this.tableLayoutPanel5.Controls.Add(this.numMinDigits, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.label8, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.mSelectAreaControl, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.mSelectCountryControl, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.lblArea, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.lblCountry, 0, 0);
            this.tableLayoutPanel5.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // textBoxOutboundDialingPrefix
            // 
            resources.ApplyResources(this.textBoxOutboundDialingPrefix, "textBoxOutboundDialingPrefix");
            this.textBoxOutboundDialingPrefix.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textBoxOutboundDialingPrefix.Name = "textBoxOutboundDialingPrefix";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Cursor = System.Windows.Forms.Cursors.Default;
            this.label10.Name = "label10";
            // 
            // numMaxDigits
            // 
            resources.ApplyResources(this.numMaxDigits, "numMaxDigits");
            this.numMaxDigits.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.numMaxDigits.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.numMaxDigits.Cursor = System.Windows.Forms.Cursors.Default;
            this.numMaxDigits.MaxLength = 3;
            this.numMaxDigits.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.numMaxDigits.Name = "numMaxDigits";
            this.numMaxDigits.Tag = "MaxDigitsDialed";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Cursor = System.Windows.Forms.Cursors.Default;
            this.label11.Name = "label11";
            // 
            // numMinDigits
            // 
            resources.ApplyResources(this.numMinDigits, "numMinDigits");
            this.numMinDigits.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.numMinDigits.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.numMinDigits.Cursor = System.Windows.Forms.Cursors.Default;
            this.numMinDigits.MaxLength = 3;
            this.numMinDigits.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.numMinDigits.Name = "numMinDigits";
            this.numMinDigits.Tag = "MinDigitsDialed";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Cursor = System.Windows.Forms.Cursors.Default;
            this.label8.Name = "label8";
            // 
            // mSelectAreaControl
            // 
            resources.ApplyResources(this.mSelectAreaControl, "mSelectAreaControl");
            this.mSelectAreaControl.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.mSelectAreaControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mSelectAreaControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.mSelectAreaControl.CustomHandlingOfClear = false;
            this.mSelectAreaControl.Name = "mSelectAreaControl";
            this.mSelectAreaControl.ShowClearButton = false;
            this.mSelectAreaControl.ShowClearButtonOnDisabled = false;
            this.mSelectAreaControl.ShowLaunchButton = false;
            this.mSelectAreaControl.ShowLaunchButtonOnDisabled = false;
            this.mSelectAreaControl.Tag = "AreaCodeID";
            this.mSelectAreaControl.LaunchSelectionDialog += new System.EventHandler(this.OnLaunchAreaSelectionDialog);
            // 
            // mSelectCountryControl
            // 
            resources.ApplyResources(this.mSelectCountryControl, "mSelectCountryControl");
            this.mSelectCountryControl.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.mSelectCountryControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mSelectCountryControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.mSelectCountryControl.CustomHandlingOfClear = false;
            this.mSelectCountryControl.Name = "mSelectCountryControl";
            this.mSelectCountryControl.ShowClearButton = false;
            this.mSelectCountryControl.ShowClearButtonOnDisabled = false;
            this.mSelectCountryControl.ShowLaunchButton = false;
            this.mSelectCountryControl.ShowLaunchButtonOnDisabled = false;
            this.mSelectCountryControl.Tag = "CountryRefID";
            this.mSelectCountryControl.LaunchSelectionDialog += new System.EventHandler(this.OnLaunchCountrySelectionDialog);
            // 
            // lblArea
            // 
            resources.ApplyResources(this.lblArea, "lblArea");
            this.lblArea.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblArea.Name = "lblArea";
            // 
            // lblCountry
            // 
            resources.ApplyResources(this.lblCountry, "lblCountry");
            this.lblCountry.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCountry.Name = "lblCountry";
            // 
            // tabPageSystem
            // 
            resources.ApplyResources(this.tabPageSystem, "tabPageSystem");
            this.tabPageSystem.Controls.Add(this.tabControlCCS);
            this.tabPageSystem.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabPageSystem.Image = null;
            this.tabPageSystem.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageSystem.Name = "tabPageSystem";
            this.tabPageSystem.ShowCloseButton = true;
            this.tabPageSystem.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageSystem.ThemesEnabled = false;
            // 
            // tabControlCCS
            // 
            resources.ApplyResources(this.tabControlCCS, "tabControlCCS");
            this.tabControlCCS.Controls.Add(this.tabPageAdvSystemOptions);
            this.tabControlCCS.Controls.Add(this.tabPageAdvSMDROptions);
            this.tabControlCCS.Controls.Add(this.tabPageAdvCOS);
            this.tabControlCCS.Controls.Add(this.tabPageAdv2);
            this.tabControlCCS.Controls.Add(this.tabPageClusterSetting);
            this.tabControlCCS.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabControlCCS.FocusOnTabClick = false;
            this.tabControlCCS.HotTrack = true;
            this.tabControlCCS.Name = "tabControlCCS";
            this.tabControlCCS.RotateTextWhenVertical = true;
            this.tabControlCCS.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlCCS.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.tabControlCCS.SelectedIndexChanged += new System.EventHandler(this.tabControlCCS_SelectedIndexChanged);
            // 
            // tabPageAdvSystemOptions
            // 
            this.tabPageAdvSystemOptions.Controls.Add(this.systemOptionPage);
            this.tabPageAdvSystemOptions.Controls.Add(this.pnlFeatureCode);
            this.tabPageAdvSystemOptions.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageAdvSystemOptions, "tabPageAdvSystemOptions");
            this.tabPageAdvSystemOptions.Image = null;
            this.tabPageAdvSystemOptions.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageAdvSystemOptions.Name = "tabPageAdvSystemOptions";
            this.tabPageAdvSystemOptions.ShowCloseButton = true;
            this.tabPageAdvSystemOptions.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageAdvSystemOptions.ThemesEnabled = false;
            // 
            // systemOptionPage
            // 
            resources.ApplyResources(this.systemOptionPage, "systemOptionPage");
            this.systemOptionPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.systemOptionPage.BackColor = System.Drawing.Color.White;
            this.systemOptionPage.Cursor = System.Windows.Forms.Cursors.Default;
            this.systemOptionPage.DataSourceContainer = null;
            this.systemOptionPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.systemOptionPage.GradientStartColor = System.Drawing.Color.White;
            this.systemOptionPage.HeaderVisible = false;
            this.systemOptionPage.Image = null;
            this.systemOptionPage.Name = "systemOptionPage";
            this.systemOptionPage.ShowInformationBar = false;
            // 
            // pnlFeatureCode
            // 
            resources.ApplyResources(this.pnlFeatureCode, "pnlFeatureCode");
            this.pnlFeatureCode.Controls.Add(this.tableLayoutPanel9);
            this.pnlFeatureCode.Cursor = System.Windows.Forms.Cursors.Default;
            this.pnlFeatureCode.Name = "pnlFeatureCode";
            // 
            // tableLayoutPanel9
            // 
            resources.ApplyResources(this.tableLayoutPanel9, "tableLayoutPanel9");
            this.tableLayoutPanel9.Controls.Add(this.txtFeatureAccessCode, 2, 0);
            this.tableLayoutPanel9.Controls.Add(this.lblFeatureAccessCodeRules, 0, 1);
            this.tableLayoutPanel9.Controls.Add(this.lblFeatureAccessCode, 0, 0);
            this.tableLayoutPanel9.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            // 
            // txtFeatureAccessCode
            // 
            resources.ApplyResources(this.txtFeatureAccessCode, "txtFeatureAccessCode");
            this.txtFeatureAccessCode.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtFeatureAccessCode.Name = "txtFeatureAccessCode";
            // 
            // lblFeatureAccessCodeRules
            // 
            resources.ApplyResources(this.lblFeatureAccessCodeRules, "lblFeatureAccessCodeRules");
            this.tableLayoutPanel9.SetColumnSpan(this.lblFeatureAccessCodeRules, 3);
            this.lblFeatureAccessCodeRules.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFeatureAccessCodeRules.Name = "lblFeatureAccessCodeRules";
            // 
            // lblFeatureAccessCode
            // 
            resources.ApplyResources(this.lblFeatureAccessCode, "lblFeatureAccessCode");
            this.tableLayoutPanel9.SetColumnSpan(this.lblFeatureAccessCode, 2);
            this.lblFeatureAccessCode.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFeatureAccessCode.Name = "lblFeatureAccessCode";
            // 
            // tabPageAdvSMDROptions
            // 
            this.tabPageAdvSMDROptions.Controls.Add(this.mSmdrOptionsPage);
            this.tabPageAdvSMDROptions.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageAdvSMDROptions, "tabPageAdvSMDROptions");
            this.tabPageAdvSMDROptions.Image = null;
            this.tabPageAdvSMDROptions.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageAdvSMDROptions.Name = "tabPageAdvSMDROptions";
            this.tabPageAdvSMDROptions.ShowCloseButton = true;
            this.tabPageAdvSMDROptions.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageAdvSMDROptions.ThemesEnabled = false;
            // 
            // mSmdrOptionsPage
            // 
            resources.ApplyResources(this.mSmdrOptionsPage, "mSmdrOptionsPage");
            this.mSmdrOptionsPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mSmdrOptionsPage.BackColor = System.Drawing.Color.White;
            this.mSmdrOptionsPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mSmdrOptionsPage.Cursor = System.Windows.Forms.Cursors.Default;
            this.mSmdrOptionsPage.DataSourceContainer = null;
            this.mSmdrOptionsPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.mSmdrOptionsPage.GradientStartColor = System.Drawing.Color.White;
            this.mSmdrOptionsPage.HeaderVisible = false;
            this.mSmdrOptionsPage.Image = null;
            this.mSmdrOptionsPage.IsPartiallyLoaded = false;
            this.mSmdrOptionsPage.Name = "mSmdrOptionsPage";
            // 
            // tabPageAdvCOS
            // 
            this.tabPageAdvCOS.Controls.Add(this.cosCategorySplitLayoutPage);
            this.tabPageAdvCOS.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageAdvCOS, "tabPageAdvCOS");
            this.tabPageAdvCOS.Image = null;
            this.tabPageAdvCOS.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageAdvCOS.Name = "tabPageAdvCOS";
            this.tabPageAdvCOS.ShowCloseButton = true;
            this.tabPageAdvCOS.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageAdvCOS.ThemesEnabled = false;
            // 
            // cosCategorySplitLayoutPage
            // 
            resources.ApplyResources(this.cosCategorySplitLayoutPage, "cosCategorySplitLayoutPage");
            this.cosCategorySplitLayoutPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.cosCategorySplitLayoutPage.BackColor = System.Drawing.Color.White;
            this.cosCategorySplitLayoutPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cosCategorySplitLayoutPage.Cursor = System.Windows.Forms.Cursors.Default;
            this.cosCategorySplitLayoutPage.HeaderVisible = false;
            this.cosCategorySplitLayoutPage.Name = "cosCategorySplitLayoutPage";
            this.cosCategorySplitLayoutPage.PageIsDirty = false;
            // 
            // tabPageAdv2
            // 
            this.tabPageAdv2.Controls.Add(this.corCategorySplitLayoutPage);
            this.tabPageAdv2.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageAdv2, "tabPageAdv2");
            this.tabPageAdv2.Image = null;
            this.tabPageAdv2.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageAdv2.Name = "tabPageAdv2";
            this.tabPageAdv2.ShowCloseButton = true;
            this.tabPageAdv2.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageAdv2.ThemesEnabled = false;
            // 
            // corCategorySplitLayoutPage
            // 
            resources.ApplyResources(this.corCategorySplitLayoutPage, "corCategorySplitLayoutPage");
            this.corCategorySplitLayoutPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.corCategorySplitLayoutPage.BackColor = System.Drawing.Color.White;
            this.corCategorySplitLayoutPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.corCategorySplitLayoutPage.Cursor = System.Windows.Forms.Cursors.Default;
            this.corCategorySplitLayoutPage.HeaderVisible = false;
            this.corCategorySplitLayoutPage.Name = "corCategorySplitLayoutPage";
            this.corCategorySplitLayoutPage.PageIsDirty = false;
            // 
            // tabPageClusterSetting
            // 
            this.tabPageClusterSetting.Controls.Add(this.gbClusterSettings);
            this.tabPageClusterSetting.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageClusterSetting, "tabPageClusterSetting");
            this.tabPageClusterSetting.Image = null;
            this.tabPageClusterSetting.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageClusterSetting.Name = "tabPageClusterSetting";
            this.tabPageClusterSetting.ShowCloseButton = true;
            this.tabPageClusterSetting.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageClusterSetting.ThemesEnabled = false;
            // 
            // gbClusterSettings
            // 
            this.gbClusterSettings.Controls.Add(this.tableLayoutPanel1);
            this.gbClusterSettings.Controls.Add(this.chkElderixCluster);
            this.gbClusterSettings.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.gbClusterSettings, "gbClusterSettings");
            this.gbClusterSettings.Name = "gbClusterSettings";
            this.gbClusterSettings.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.mClusterIdDigitsLabel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblClusterName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblClusterID, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.mPrimaryNodeIdLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.mClusterIdDigitsTextBox, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cmbClusterName, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtClusterID, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.mPrimaryNodeIdTextBox, 1, 0);
            this.tableLayoutPanel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // mClusterIdDigitsLabel
            // 
            resources.ApplyResources(this.mClusterIdDigitsLabel, "mClusterIdDigitsLabel");
            this.mClusterIdDigitsLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mClusterIdDigitsLabel.Name = "mClusterIdDigitsLabel";
            // 
            // lblClusterName
            // 
            resources.ApplyResources(this.lblClusterName, "lblClusterName");
            this.lblClusterName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblClusterName.Name = "lblClusterName";
            // 
            // lblClusterID
            // 
            resources.ApplyResources(this.lblClusterID, "lblClusterID");
            this.lblClusterID.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblClusterID.Name = "lblClusterID";
            // 
            // mPrimaryNodeIdLabel
            // 
            resources.ApplyResources(this.mPrimaryNodeIdLabel, "mPrimaryNodeIdLabel");
            this.mPrimaryNodeIdLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mPrimaryNodeIdLabel.Name = "mPrimaryNodeIdLabel";
            // 
            // mClusterIdDigitsTextBox
            // 
            resources.ApplyResources(this.mClusterIdDigitsTextBox, "mClusterIdDigitsTextBox");
            this.mClusterIdDigitsTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.mClusterIdDigitsTextBox.Name = "mClusterIdDigitsTextBox";
            this.mClusterIdDigitsTextBox.Tag = "ClusterIdDigits";
            // 
            // cmbClusterName
            // 
            resources.ApplyResources(this.cmbClusterName, "cmbClusterName");
            this.cmbClusterName.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbClusterName.FormattingEnabled = true;
            this.cmbClusterName.Name = "cmbClusterName";
            this.cmbClusterName.Leave += new System.EventHandler(this.cmbClusterName_Leave);
            // 
            // txtClusterID
            // 
            resources.ApplyResources(this.txtClusterID, "txtClusterID");
            this.txtClusterID.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtClusterID.Name = "txtClusterID";
            // 
            // mPrimaryNodeIdTextBox
            // 
            resources.ApplyResources(this.mPrimaryNodeIdTextBox, "mPrimaryNodeIdTextBox");
            this.mPrimaryNodeIdTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.mPrimaryNodeIdTextBox.Name = "mPrimaryNodeIdTextBox";
            // 
            // chkElderixCluster
            // 
            resources.ApplyResources(this.chkElderixCluster, "chkElderixCluster");
            this.chkElderixCluster.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkElderixCluster.Name = "chkElderixCluster";
            this.chkElderixCluster.UseVisualStyleBackColor = true;
            this.chkElderixCluster.CheckedChanged += new System.EventHandler(this.chkElderixCluster_CheckedChanged);
            // 
            // tabPageDataSummary
            // 
            this.tabPageDataSummary.Controls.Add(this.groupBoxACDOptions);
            this.tabPageDataSummary.Controls.Add(this.grpBoxAgentState);
            this.tabPageDataSummary.Controls.Add(this.grpBoxOptions);
            this.tabPageDataSummary.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageDataSummary, "tabPageDataSummary");
            this.tabPageDataSummary.Image = null;
            this.tabPageDataSummary.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageDataSummary.Name = "tabPageDataSummary";
            this.tabPageDataSummary.ShowCloseButton = true;
            this.tabPageDataSummary.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageDataSummary.ThemesEnabled = false;
            // 
            // groupBoxACDOptions
            // 
            this.groupBoxACDOptions.Controls.Add(this.checkBoxIgnoreACDSequenceErrorsAsRecordErrors);
            this.groupBoxACDOptions.Controls.Add(this.checkBoxFileAllACDRedundentEvents);
            this.groupBoxACDOptions.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.groupBoxACDOptions, "groupBoxACDOptions");
            this.groupBoxACDOptions.Name = "groupBoxACDOptions";
            this.groupBoxACDOptions.TabStop = false;
            // 
            // checkBoxIgnoreACDSequenceErrorsAsRecordErrors
            // 
            this.checkBoxIgnoreACDSequenceErrorsAsRecordErrors.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.checkBoxIgnoreACDSequenceErrorsAsRecordErrors, "checkBoxIgnoreACDSequenceErrorsAsRecordErrors");
            this.checkBoxIgnoreACDSequenceErrorsAsRecordErrors.Name = "checkBoxIgnoreACDSequenceErrorsAsRecordErrors";
            this.checkBoxIgnoreACDSequenceErrorsAsRecordErrors.UseVisualStyleBackColor = true;
            // 
            // checkBoxFileAllACDRedundentEvents
            // 
            this.checkBoxFileAllACDRedundentEvents.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.checkBoxFileAllACDRedundentEvents, "checkBoxFileAllACDRedundentEvents");
            this.checkBoxFileAllACDRedundentEvents.Name = "checkBoxFileAllACDRedundentEvents";
            this.checkBoxFileAllACDRedundentEvents.UseVisualStyleBackColor = true;
            // 
            // grpBoxAgentState
            // 
            this.grpBoxAgentState.Controls.Add(this.tableLayoutPanel3);
            this.grpBoxAgentState.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.grpBoxAgentState, "grpBoxAgentState");
            this.grpBoxAgentState.Name = "grpBoxAgentState";
            this.grpBoxAgentState.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.mStartAwayTimerOnCallEndCheckBox, 0, 5);
            this.tableLayoutPanel3.Controls.Add(this.label4, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblChangeRingingState, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.tmChangeRingingState, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.label5, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.cmbSecondaryHoldTime, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.cmbHoldTime, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.cmbPrimaryHoldTime, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.chkIgnoreSecLine, 0, 4);
            this.tableLayoutPanel3.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // label3
            // 
            this.label3.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.Tag = "AuditHoldingCalls";
            // 
            // mStartAwayTimerOnCallEndCheckBox
            // 
            resources.ApplyResources(this.mStartAwayTimerOnCallEndCheckBox, "mStartAwayTimerOnCallEndCheckBox");
            this.tableLayoutPanel3.SetColumnSpan(this.mStartAwayTimerOnCallEndCheckBox, 2);
            this.mStartAwayTimerOnCallEndCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mStartAwayTimerOnCallEndCheckBox.Name = "mStartAwayTimerOnCallEndCheckBox";
            this.mStartAwayTimerOnCallEndCheckBox.Tag = "StartAwayTimerOnCallEnd";
            this.mStartAwayTimerOnCallEndCheckBox.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.label4.Tag = "AuditPrinmeLineCalls";
            // 
            // lblChangeRingingState
            // 
            this.lblChangeRingingState.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblChangeRingingState, "lblChangeRingingState");
            this.lblChangeRingingState.Name = "lblChangeRingingState";
            // 
            // tmChangeRingingState
            // 
            this.tmChangeRingingState.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.tmChangeRingingState.BackColor = System.Drawing.Color.White;
            this.tmChangeRingingState.BorderColor = System.Drawing.Color.SteelBlue;
            this.tmChangeRingingState.ChangeSecondsManually = true;
            this.tmChangeRingingState.Cursor = System.Windows.Forms.Cursors.Default;
            this.tmChangeRingingState.DefaultSelection = 1;
            this.tmChangeRingingState.DisplaySeconds = true;
            resources.ApplyResources(this.tmChangeRingingState, "tmChangeRingingState");
            this.tmChangeRingingState.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
            this.tmChangeRingingState.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.tmChangeRingingState.Name = "tmChangeRingingState";
            this.tmChangeRingingState.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Minutes;
            this.tmChangeRingingState.Tag = "AgentRingingStateTime";
            this.tmChangeRingingState.Value = System.TimeSpan.Parse("00:01:00");
            // 
            // label5
            // 
            this.label5.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.label5.Tag = "AuditSecondaryCalls";
            // 
            // cmbSecondaryHoldTime
            // 
            this.cmbSecondaryHoldTime.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.cmbSecondaryHoldTime, "cmbSecondaryHoldTime");
            this.cmbSecondaryHoldTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSecondaryHoldTime.FormattingEnabled = true;
            this.cmbSecondaryHoldTime.Name = "cmbSecondaryHoldTime";
            this.cmbSecondaryHoldTime.Tag = "AuditSecondaryCalls";
            // 
            // cmbHoldTime
            // 
            this.cmbHoldTime.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.cmbHoldTime, "cmbHoldTime");
            this.cmbHoldTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHoldTime.FormattingEnabled = true;
            this.cmbHoldTime.Name = "cmbHoldTime";
            this.cmbHoldTime.Tag = "AuditHoldingCalls";
            // 
            // cmbPrimaryHoldTime
            // 
            this.cmbPrimaryHoldTime.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.cmbPrimaryHoldTime, "cmbPrimaryHoldTime");
            this.cmbPrimaryHoldTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrimaryHoldTime.FormattingEnabled = true;
            this.cmbPrimaryHoldTime.Name = "cmbPrimaryHoldTime";
            this.cmbPrimaryHoldTime.Tag = "AuditPrimeLineCalls";
            // 
            // chkIgnoreSecLine
            // 
            resources.ApplyResources(this.chkIgnoreSecLine, "chkIgnoreSecLine");
            this.tableLayoutPanel3.SetColumnSpan(this.chkIgnoreSecLine, 2);
            this.chkIgnoreSecLine.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkIgnoreSecLine.Name = "chkIgnoreSecLine";
            this.chkIgnoreSecLine.Tag = "IgnoreAllAgentSecondaryLines";
            this.chkIgnoreSecLine.UseVisualStyleBackColor = true;
            this.chkIgnoreSecLine.CheckedChanged += new System.EventHandler(this.chkIgnoreSecLine_CheckedChanged);
            // 
            // grpBoxOptions
            // 
            this.grpBoxOptions.Controls.Add(this.tableLayoutPanel2);
            this.grpBoxOptions.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.grpBoxOptions, "grpBoxOptions");
            this.grpBoxOptions.Name = "grpBoxOptions";
            this.grpBoxOptions.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.chk24hrs, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.numericUpDownMaxMitai, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.chkUnAnsOutbound, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.chkRingingState, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.labelLeading, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.txtPostFixDigits, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.chkTraceReporting, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtPrefixDigits, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.label14, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.label9, 0, 5);
            this.tableLayoutPanel2.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // chk24hrs
            // 
            resources.ApplyResources(this.chk24hrs, "chk24hrs");
            this.tableLayoutPanel2.SetColumnSpan(this.chk24hrs, 2);
            this.chk24hrs.Cursor = System.Windows.Forms.Cursors.Default;
            this.chk24hrs.Name = "chk24hrs";
            this.chk24hrs.Tag = "EnterpriseOperates24hrs";
            this.chk24hrs.UseVisualStyleBackColor = true;
            // 
            // numericUpDownMaxMitai
            // 
            this.numericUpDownMaxMitai.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.numericUpDownMaxMitai.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.numericUpDownMaxMitai.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.numericUpDownMaxMitai, "numericUpDownMaxMitai");
            this.numericUpDownMaxMitai.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownMaxMitai.MaxLength = 4;
            this.numericUpDownMaxMitai.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.numericUpDownMaxMitai.Name = "numericUpDownMaxMitai";
            this.numericUpDownMaxMitai.Tag = "MinDigitsDialed";
            // 
            // chkUnAnsOutbound
            // 
            resources.ApplyResources(this.chkUnAnsOutbound, "chkUnAnsOutbound");
            this.tableLayoutPanel2.SetColumnSpan(this.chkUnAnsOutbound, 2);
            this.chkUnAnsOutbound.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkUnAnsOutbound.Name = "chkUnAnsOutbound";
            this.chkUnAnsOutbound.Tag = "CreditUnansweredCalls";
            this.chkUnAnsOutbound.UseVisualStyleBackColor = true;
            // 
            // chkRingingState
            // 
            resources.ApplyResources(this.chkRingingState, "chkRingingState");
            this.tableLayoutPanel2.SetColumnSpan(this.chkRingingState, 2);
            this.chkRingingState.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkRingingState.Name = "chkRingingState";
            this.chkRingingState.Tag = "MonitorAgentRingingState";
            this.chkRingingState.UseVisualStyleBackColor = true;
            // 
            // labelLeading
            // 
            this.labelLeading.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.labelLeading, "labelLeading");
            this.labelLeading.Name = "labelLeading";
            // 
            // txtPostFixDigits
            // 
            this.txtPostFixDigits.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtPostFixDigits, "txtPostFixDigits");
            this.txtPostFixDigits.Name = "txtPostFixDigits";
            this.txtPostFixDigits.Tag = "PostfixDigits";
            // 
            // chkTraceReporting
            // 
            resources.ApplyResources(this.chkTraceReporting, "chkTraceReporting");
            this.tableLayoutPanel2.SetColumnSpan(this.chkTraceReporting, 2);
            this.chkTraceReporting.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkTraceReporting.Name = "chkTraceReporting";
            this.chkTraceReporting.UseVisualStyleBackColor = true;
            // 
            // txtPrefixDigits
            // 
            this.txtPrefixDigits.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtPrefixDigits, "txtPrefixDigits");
            this.txtPrefixDigits.Name = "txtPrefixDigits";
            this.txtPrefixDigits.Tag = "PrefixDigits";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Cursor = System.Windows.Forms.Cursors.Default;
            this.label14.Name = "label14";
            // 
            // label9
            // 
            this.label9.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // mMediaRecordingTab
            // 
            this.mMediaRecordingTab.Controls.Add(this.groupBox1);
            this.mMediaRecordingTab.Controls.Add(this.mMediaRecordingOptionsGroupBox);
            this.mMediaRecordingTab.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mMediaRecordingTab, "mMediaRecordingTab");
            this.mMediaRecordingTab.Image = null;
            this.mMediaRecordingTab.ImageSize = new System.Drawing.Size(16, 16);
            this.mMediaRecordingTab.Name = "mMediaRecordingTab";
            this.mMediaRecordingTab.ShowCloseButton = true;
            this.mMediaRecordingTab.TabBackColor = System.Drawing.Color.Transparent;
            this.mMediaRecordingTab.ThemesEnabled = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.txtSCRIPAddress2);
            this.groupBox1.Controls.Add(this.txtSCRIPAddress1);
            this.groupBox1.Controls.Add(this.lblAddress2);
            this.groupBox1.Controls.Add(this.lblIPAddress1);
            this.groupBox1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label13
            // 
            this.label13.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // txtSCRIPAddress2
            // 
            this.txtSCRIPAddress2.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtSCRIPAddress2, "txtSCRIPAddress2");
            this.txtSCRIPAddress2.Name = "txtSCRIPAddress2";
            this.txtSCRIPAddress2.Tag = "IPAddress_SCR2";
            // 
            // txtSCRIPAddress1
            // 
            this.txtSCRIPAddress1.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtSCRIPAddress1, "txtSCRIPAddress1");
            this.txtSCRIPAddress1.Name = "txtSCRIPAddress1";
            this.txtSCRIPAddress1.Tag = "IPAddress_SCR1";
            // 
            // lblAddress2
            // 
            resources.ApplyResources(this.lblAddress2, "lblAddress2");
            this.lblAddress2.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblAddress2.Name = "lblAddress2";
            // 
            // lblIPAddress1
            // 
            resources.ApplyResources(this.lblIPAddress1, "lblIPAddress1");
            this.lblIPAddress1.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblIPAddress1.Name = "lblIPAddress1";
            // 
            // mMediaRecordingOptionsGroupBox
            // 
            this.mMediaRecordingOptionsGroupBox.Controls.Add(this.mMediaRecordingOptionsFlowLayoutPanel);
            this.mMediaRecordingOptionsGroupBox.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mMediaRecordingOptionsGroupBox, "mMediaRecordingOptionsGroupBox");
            this.mMediaRecordingOptionsGroupBox.Name = "mMediaRecordingOptionsGroupBox";
            this.mMediaRecordingOptionsGroupBox.TabStop = false;
            // 
            // mMediaRecordingOptionsFlowLayoutPanel
            // 
            this.mMediaRecordingOptionsFlowLayoutPanel.Controls.Add(this.mRecorderTypeLabel);
            this.mMediaRecordingOptionsFlowLayoutPanel.Controls.Add(this.mRecorderTypeComboBox);
            this.mMediaRecordingOptionsFlowLayoutPanel.Controls.Add(this.lblMIRCallRecordingServerAddressSSLInfo);
            this.mMediaRecordingOptionsFlowLayoutPanel.Controls.Add(this.mRecorderConnectionInfoView);
            resources.ApplyResources(this.mMediaRecordingOptionsFlowLayoutPanel, "mMediaRecordingOptionsFlowLayoutPanel");
            this.mMediaRecordingOptionsFlowLayoutPanel.Name = "mMediaRecordingOptionsFlowLayoutPanel";
            // 
            // mRecorderTypeLabel
            // 
            resources.ApplyResources(this.mRecorderTypeLabel, "mRecorderTypeLabel");
            this.mRecorderTypeLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecorderTypeLabel.Name = "mRecorderTypeLabel";
            // 
            // mRecorderTypeComboBox
            // 
            this.mRecorderTypeComboBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecorderTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.mRecorderTypeComboBox, "mRecorderTypeComboBox");
            this.mRecorderTypeComboBox.FormattingEnabled = true;
            this.mRecorderTypeComboBox.Name = "mRecorderTypeComboBox";
            this.mRecorderTypeComboBox.Tag = "CallRecorderType";
            this.mRecorderTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.onRecorderTypeChanged);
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
            this.mRecorderConnectionInfoView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.mRecorderConnectionInfoView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mRecorderConnectionInfoView.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mRecorderConnectionInfoView, "mRecorderConnectionInfoView");
            this.mRecorderConnectionInfoView.Name = "mRecorderConnectionInfoView";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mRecorderConnectionInfoView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.mRecorderConnectionInfoView.RowHeadersVisible = false;
            this.mRecorderConnectionInfoView.ShowEditingIcon = false;
            this.mRecorderConnectionInfoView.Tag = "CallRecorderConnectionInfo";
            // 
            // tabPageDataCollection
            // 
            this.tabPageDataCollection.Controls.Add(this.splitContainerDataCollection);
            this.tabPageDataCollection.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageDataCollection, "tabPageDataCollection");
            this.tabPageDataCollection.Image = null;
            this.tabPageDataCollection.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageDataCollection.Name = "tabPageDataCollection";
            this.tabPageDataCollection.ShowCloseButton = true;
            this.tabPageDataCollection.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageDataCollection.ThemesEnabled = false;
            // 
            // tabPageMiTAIOptions
            // 
            this.tabPageMiTAIOptions.Controls.Add(this.tableLayoutPanel4);
            this.tabPageMiTAIOptions.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageMiTAIOptions, "tabPageMiTAIOptions");
            this.tabPageMiTAIOptions.Image = null;
            this.tabPageMiTAIOptions.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageMiTAIOptions.Name = "tabPageMiTAIOptions";
            this.tabPageMiTAIOptions.ShowCloseButton = true;
            this.tabPageMiTAIOptions.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageMiTAIOptions.ThemesEnabled = false;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.labelAutoSync, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.comboBoxAutoSyncIntervals, 1, 1);
            this.tableLayoutPanel4.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // labelAutoSync
            // 
            this.labelAutoSync.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.labelAutoSync, "labelAutoSync");
            this.labelAutoSync.Name = "labelAutoSync";
            // 
            // comboBoxAutoSyncIntervals
            // 
            this.comboBoxAutoSyncIntervals.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.comboBoxAutoSyncIntervals, "comboBoxAutoSyncIntervals");
            this.comboBoxAutoSyncIntervals.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAutoSyncIntervals.FormattingEnabled = true;
            this.comboBoxAutoSyncIntervals.Items.AddRange(new object[] {
            resources.GetString("comboBoxAutoSyncIntervals.Items"),
            resources.GetString("comboBoxAutoSyncIntervals.Items1"),
            resources.GetString("comboBoxAutoSyncIntervals.Items2"),
            resources.GetString("comboBoxAutoSyncIntervals.Items3"),
            resources.GetString("comboBoxAutoSyncIntervals.Items4")});
            this.comboBoxAutoSyncIntervals.Name = "comboBoxAutoSyncIntervals";
            // 
            // txtConfirmPassword
            // 
            resources.ApplyResources(this.txtConfirmPassword, "txtConfirmPassword");
            this.txtConfirmPassword.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.Tag = "ConfirmPassword";
            this.txtConfirmPassword.UseSystemPasswordChar = true;
            this.txtConfirmPassword.TextChanged += new System.EventHandler(this.txtConfirmPassword_TextChanged);
            // 
            // labelConfirmPassword
            // 
            resources.ApplyResources(this.labelConfirmPassword, "labelConfirmPassword");
            this.labelConfirmPassword.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelConfirmPassword.Name = "labelConfirmPassword";
            // 
            // txtUsername
            // 
            resources.ApplyResources(this.txtUsername, "txtUsername");
            this.txtUsername.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Tag = "Username";
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblUserName.Name = "lblUserName";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Tag = global::YourSiteExplorer.Pages.ICP3300MediaServerPage.cPasswordKeyName;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.Enter += new System.EventHandler(this.txtPassword_Enter);
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPassword.Name = "lblPassword";
            // 
            // mHasACDHotDeskingCheckBox
            // 
            resources.ApplyResources(this.mHasACDHotDeskingCheckBox, "mHasACDHotDeskingCheckBox");
            this.mHasACDHotDeskingCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mHasACDHotDeskingCheckBox.Name = "mHasACDHotDeskingCheckBox";
            this.mHasACDHotDeskingCheckBox.Tag = "HasACDHotDesking";
            this.mHasACDHotDeskingCheckBox.UseVisualStyleBackColor = true;
            // 
            // mSiteLbl
            // 
            resources.ApplyResources(this.mSiteLbl, "mSiteLbl");
            this.mSiteLbl.Cursor = System.Windows.Forms.Cursors.Default;
            this.mSiteLbl.Name = "mSiteLbl";
            // 
            // labelIpAddress
            // 
            resources.ApplyResources(this.labelIpAddress, "labelIpAddress");
            this.labelIpAddress.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelIpAddress.Name = "labelIpAddress";
            // 
            // textBoxIpAddress
            // 
            resources.ApplyResources(this.textBoxIpAddress, "textBoxIpAddress");
            this.textBoxIpAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textBoxIpAddress.Name = "textBoxIpAddress";
            // 
            // groupBoxGeneral
            // 
            resources.ApplyResources(this.groupBoxGeneral, "groupBoxGeneral");
            this.groupBoxGeneral.Controls.Add(this.tableLayoutPanel6);
            this.groupBoxGeneral.Cursor = System.Windows.Forms.Cursors.Default;
            this.groupBoxGeneral.Name = "groupBoxGeneral";
            this.groupBoxGeneral.TabStop = false;
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.txtName, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.lblNodeID, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.entityCollectionSite, 1, 2);
            this.tableLayoutPanel6.Controls.Add(this.mEnabledForAlarmsCheckBox, 0, 5);
            this.tableLayoutPanel6.Controls.Add(this.lblName, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.mPbxVersionTextBox, 1, 4);
            this.tableLayoutPanel6.Controls.Add(this.mIsInGdmModeCheckBox, 1, 5);
            this.tableLayoutPanel6.Controls.Add(this.lblMediaServerID, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.mSiteLbl, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.labelComputerName, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.mHasACDHotDeskingCheckBox, 0, 6);
            this.tableLayoutPanel6.Controls.Add(this.mPbxVersionLabel, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.entityCollectionComputerName, 1, 3);
            this.tableLayoutPanel6.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // lblNodeID
            // 
            resources.ApplyResources(this.lblNodeID, "lblNodeID");
            this.lblNodeID.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblNodeID.Name = "lblNodeID";
            // 
            // entityCollectionSite
            // 
            resources.ApplyResources(this.entityCollectionSite, "entityCollectionSite");
            this.entityCollectionSite.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.entityCollectionSite.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.entityCollectionSite.Cursor = System.Windows.Forms.Cursors.Default;
            this.entityCollectionSite.CustomHandlingOfClear = false;
            this.entityCollectionSite.Name = "entityCollectionSite";
            this.entityCollectionSite.ShowClearButton = false;
            this.entityCollectionSite.ShowClearButtonOnDisabled = false;
            this.entityCollectionSite.ShowLaunchButton = false;
            this.entityCollectionSite.ShowLaunchButtonOnDisabled = false;
            this.entityCollectionSite.LaunchSelectionDialog += new System.EventHandler(this.entityCollectionSite_LaunchSelectionDialog);
            // 
            // mEnabledForAlarmsCheckBox
            // 
            resources.ApplyResources(this.mEnabledForAlarmsCheckBox, "mEnabledForAlarmsCheckBox");
            this.mEnabledForAlarmsCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mEnabledForAlarmsCheckBox.Name = "mEnabledForAlarmsCheckBox";
            this.mEnabledForAlarmsCheckBox.Tag = "";
            this.mEnabledForAlarmsCheckBox.UseVisualStyleBackColor = true;
            // 
            // mPbxVersionTextBox
            // 
            resources.ApplyResources(this.mPbxVersionTextBox, "mPbxVersionTextBox");
            this.mPbxVersionTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.mPbxVersionTextBox.Name = "mPbxVersionTextBox";
            this.mPbxVersionTextBox.ReadOnly = true;
            this.mPbxVersionTextBox.Tag = "PbxVersion";
            // 
            // mIsInGdmModeCheckBox
            // 
            resources.ApplyResources(this.mIsInGdmModeCheckBox, "mIsInGdmModeCheckBox");
            this.mIsInGdmModeCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mIsInGdmModeCheckBox.Name = "mIsInGdmModeCheckBox";
            this.mIsInGdmModeCheckBox.Tag = "IsInGdmMode";
            this.mIsInGdmModeCheckBox.UseVisualStyleBackColor = true;
            // 
            // lblMediaServerID
            // 
            resources.ApplyResources(this.lblMediaServerID, "lblMediaServerID");
            this.lblMediaServerID.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblMediaServerID.Name = "lblMediaServerID";
            // 
            // labelComputerName
            // 
            resources.ApplyResources(this.labelComputerName, "labelComputerName");
            this.labelComputerName.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelComputerName.Name = "labelComputerName";
            // 
            // mPbxVersionLabel
            // 
            resources.ApplyResources(this.mPbxVersionLabel, "mPbxVersionLabel");
            this.mPbxVersionLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mPbxVersionLabel.Name = "mPbxVersionLabel";
            // 
            // entityCollectionComputerName
            // 
            resources.ApplyResources(this.entityCollectionComputerName, "entityCollectionComputerName");
            this.entityCollectionComputerName.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.entityCollectionComputerName.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.entityCollectionComputerName.Cursor = System.Windows.Forms.Cursors.Default;
            this.entityCollectionComputerName.CustomHandlingOfClear = false;
            this.entityCollectionComputerName.Name = "entityCollectionComputerName";
            this.entityCollectionComputerName.ShowClearButton = false;
            this.entityCollectionComputerName.ShowClearButtonOnDisabled = false;
            this.entityCollectionComputerName.ShowLaunchButton = false;
            this.entityCollectionComputerName.ShowLaunchButtonOnDisabled = false;
            this.entityCollectionComputerName.LaunchSelectionDialog += new System.EventHandler(this.entityCollectionComputerName_LaunchSelectionDialog);
            // 
            // groupBoxConnection
            // 
            resources.ApplyResources(this.groupBoxConnection, "groupBoxConnection");
            this.groupBoxConnection.Controls.Add(this.tableLayoutPanel7);
            this.groupBoxConnection.Cursor = System.Windows.Forms.Cursors.Default;
            this.groupBoxConnection.Name = "groupBoxConnection";
            this.groupBoxConnection.TabStop = false;
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.textBoxIpAddress, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.txtConfirmPassword, 1, 3);
            this.tableLayoutPanel7.Controls.Add(this.labelIpAddress, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.mTestConnectionButton, 0, 4);
            this.tableLayoutPanel7.Controls.Add(this.txtUsername, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.labelConfirmPassword, 0, 3);
            this.tableLayoutPanel7.Controls.Add(this.lblUserName, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.txtPassword, 1, 2);
            this.tableLayoutPanel7.Controls.Add(this.lblPassword, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.testConnectionSettingsPanel, 1, 4);
            this.tableLayoutPanel7.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // mTestConnectionButton
            // 
            resources.ApplyResources(this.mTestConnectionButton, "mTestConnectionButton");
            this.mTestConnectionButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.mTestConnectionButton.Name = "mTestConnectionButton";
            this.mTestConnectionButton.UseVisualStyleBackColor = true;
            this.mTestConnectionButton.Click += new System.EventHandler(this.OnTestConnectionButtonClick);
            // 
            // testConnectionSettingsPanel
            // 
            resources.ApplyResources(this.testConnectionSettingsPanel, "testConnectionSettingsPanel");
            this.testConnectionSettingsPanel.Controls.Add(this.mTestConnectionResultLabel);
            this.testConnectionSettingsPanel.Controls.Add(this.mTestConnectionProgress);
            this.testConnectionSettingsPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.testConnectionSettingsPanel.Name = "testConnectionSettingsPanel";
            // 
            // mTestConnectionResultLabel
            // 
            this.mTestConnectionResultLabel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mTestConnectionResultLabel, "mTestConnectionResultLabel");
            this.mTestConnectionResultLabel.Name = "mTestConnectionResultLabel";
            // 
            // mTestConnectionProgress
            // 
            this.mTestConnectionProgress.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mTestConnectionProgress, "mTestConnectionProgress");
            this.mTestConnectionProgress.Name = "mTestConnectionProgress";
            this.mTestConnectionProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // checkBoxLicenseCA
            // 
            resources.ApplyResources(this.checkBoxLicenseCA, "checkBoxLicenseCA");
            this.checkBoxLicenseCA.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkBoxLicenseCA.Name = "checkBoxLicenseCA";
            this.checkBoxLicenseCA.UseVisualStyleBackColor = true;
            // 
            // kryptonCheckSetDataCollection
            // 
            this.kryptonCheckSetDataCollection.CheckButtons.Add(this.kryptonCheckButtonTCP);
            this.kryptonCheckSetDataCollection.CheckButtons.Add(this.kryptonCheckButtonOPSManager);
            this.kryptonCheckSetDataCollection.CheckButtons.Add(this.kryptonCheckButtonSimulation);
            this.kryptonCheckSetDataCollection.CheckButtons.Add(this.kryptonCheckButtonComPort);
            this.kryptonCheckSetDataCollection.CheckedButton = this.kryptonCheckButtonTCP;
            this.kryptonCheckSetDataCollection.CheckedButtonChanged += new System.EventHandler(this.kryptonCheckSetDataCollection_CheckedButtonChanged);
            // 
            // groupBoxLicensing
            // 
            resources.ApplyResources(this.groupBoxLicensing, "groupBoxLicensing");
            this.groupBoxLicensing.Controls.Add(this.tlpLicensing);
            this.groupBoxLicensing.Cursor = System.Windows.Forms.Cursors.Default;
            this.groupBoxLicensing.Name = "groupBoxLicensing";
            this.groupBoxLicensing.TabStop = false;
            // 
            // tlpLicensing
            // 
            resources.ApplyResources(this.tlpLicensing, "tlpLicensing");
            this.tlpLicensing.Controls.Add(this.checkBoxLicenseCA, 0, 0);
            this.tlpLicensing.Controls.Add(this.btnMakeHistorical, 1, 0);
            this.tlpLicensing.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlpLicensing.Name = "tlpLicensing";
            // 
            // btnMakeHistorical
            // 
            resources.ApplyResources(this.btnMakeHistorical, "btnMakeHistorical");
            this.btnMakeHistorical.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnMakeHistorical.Name = "btnMakeHistorical";
            this.btnMakeHistorical.UseVisualStyleBackColor = true;
            this.btnMakeHistorical.Click += new System.EventHandler(this.btnMakeHistorical_Click);
            // 
            // designTimeTabTypeLoader
            // 
            this.designTimeTabTypeLoader.InvokeMemberName = "TabStyleName";
            // 
            // mTestResultError
            // 
            this.mTestResultError.ContainerControl = this;
            // 
            // panelBottom
            // 
            this.panelBottom.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // tlpGeneral
            // 
            resources.ApplyResources(this.tlpGeneral, "tlpGeneral");
            this.tlpGeneral.Controls.Add(this.groupBoxLicensing, 0, 1);
            this.tlpGeneral.Controls.Add(this.tlpEndpoints, 1, 1);
            this.tlpGeneral.Controls.Add(this.groupBoxConnection, 1, 0);
            this.tlpGeneral.Controls.Add(this.groupBoxGeneral, 0, 0);
            this.tlpGeneral.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlpGeneral.Name = "tlpGeneral";
            // 
            // tlpEndpoints
            // 
            resources.ApplyResources(this.tlpEndpoints, "tlpEndpoints");
            this.tlpEndpoints.Controls.Add(this.gflEndpoints, 0, 1);
            this.tlpEndpoints.Controls.Add(this.pnlEndpointHeader, 0, 0);
            this.tlpEndpoints.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlpEndpoints.Name = "tlpEndpoints";
            // 
            // gflEndpoints
            // 
            this.gflEndpoints.AllwaysDisableDeleteButton = false;
            resources.ApplyResources(this.gflEndpoints, "gflEndpoints");
            this.gflEndpoints.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.gflEndpoints.Cursor = System.Windows.Forms.Cursors.Default;
            this.gflEndpoints.EnableAddButton = true;
            this.gflEndpoints.EnableGroupButton = true;
            this.gflEndpoints.EnableUngroupButton = true;
            this.gflEndpoints.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.gflEndpoints.GroupByNothingText = "";
            this.gflEndpoints.IsInSelectAllCheckboxToggle = false;
            this.gflEndpoints.Name = "gflEndpoints";
            this.gflEndpoints.ShowAddButton = false;
            this.gflEndpoints.ShowDeleteButton = false;
            this.gflEndpoints.ShowExportButton = false;
            this.gflEndpoints.ShowGroupByToolBar = false;
            this.gflEndpoints.ShowImportButton = false;
            this.gflEndpoints.ShowQuickSetup = false;
            this.gflEndpoints.ShowSearchToolBar = false;
            this.gflEndpoints.ShowToolStripTopContainer = false;
            // 
            // pnlEndpointHeader
            // 
            this.pnlEndpointHeader.BackgroundImage = global::YourSiteExplorer.Properties.Resources.pageHeaderBackground;
            this.pnlEndpointHeader.Controls.Add(this.lblEndpoints);
            this.pnlEndpointHeader.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.pnlEndpointHeader, "pnlEndpointHeader");
            this.pnlEndpointHeader.Name = "pnlEndpointHeader";
            // 
            // lblEndpoints
            // 
            this.lblEndpoints.BackColor = System.Drawing.Color.Transparent;
            this.lblEndpoints.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblEndpoints, "lblEndpoints");
            this.lblEndpoints.Name = "lblEndpoints";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ICP3300MediaServerPage";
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
            this.splitContainerDataCollection.Panel1.ResumeLayout(false);
            this.splitContainerDataCollection.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDataCollection)).EndInit();
            this.splitContainerDataCollection.ResumeLayout(false);
            this.tableLayoutPanelDataCollection.ResumeLayout(false);
            this.tabPageMyLocation.ResumeLayout(false);
            this.grpBoxDigits.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDigits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinDigits)).EndInit();
            this.tabPageSystem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlCCS)).EndInit();
            this.tabControlCCS.ResumeLayout(false);
            this.tabPageAdvSystemOptions.ResumeLayout(false);
            this.tabPageAdvSystemOptions.PerformLayout();
            this.pnlFeatureCode.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.tabPageAdvSMDROptions.ResumeLayout(false);
            this.tabPageAdvCOS.ResumeLayout(false);
            this.tabPageAdv2.ResumeLayout(false);
            this.tabPageClusterSetting.ResumeLayout(false);
            this.gbClusterSettings.ResumeLayout(false);
            this.gbClusterSettings.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tabPageDataSummary.ResumeLayout(false);
            this.groupBoxACDOptions.ResumeLayout(false);
            this.grpBoxAgentState.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.grpBoxOptions.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxMitai)).EndInit();
            this.mMediaRecordingTab.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.mMediaRecordingOptionsGroupBox.ResumeLayout(false);
            this.mMediaRecordingOptionsFlowLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mRecorderConnectionInfoView)).EndInit();
            this.tabPageDataCollection.ResumeLayout(false);
            this.tabPageMiTAIOptions.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.groupBoxGeneral.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.groupBoxConnection.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.testConnectionSettingsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonCheckSetDataCollection)).EndInit();
            this.groupBoxLicensing.ResumeLayout(false);
            this.tlpLicensing.ResumeLayout(false);
            this.tlpLicensing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTestResultError)).EndInit();
            this.tlpGeneral.ResumeLayout(false);
            this.tlpEndpoints.ResumeLayout(false);
            this.pnlEndpointHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
