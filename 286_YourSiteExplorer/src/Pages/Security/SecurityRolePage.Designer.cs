using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages.Security
{
    partial class SecurityRolePage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecurityRolePage));
            this.tblListProperties = new System.Windows.Forms.TableLayoutPanel();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.tabCtrl = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabGeneral = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tlpCCC = new System.Windows.Forms.TableLayoutPanel();
            this.grpApps = new System.Windows.Forms.GroupBox();
            this.chkPortal = new System.Windows.Forms.CheckBox();
            this.chkWFS = new System.Windows.Forms.CheckBox();
            this.chkYSE = new System.Windows.Forms.CheckBox();
            this.chkAccessZENVAFENWeb = new System.Windows.Forms.CheckBox();
            this.chkRTApps = new System.Windows.Forms.CheckBox();
            this.tabRealtime = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tlpRTControl = new System.Windows.Forms.TableLayoutPanel();
            this.grpControl = new System.Windows.Forms.GroupBox();
            this.chkControlPresence = new System.Windows.Forms.CheckBox();
            this.chkControlMyPresence = new System.Windows.Forms.CheckBox();
            this.labPresenece = new System.Windows.Forms.Label();
            this.ucPresenceList = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.grpICCState = new System.Windows.Forms.GroupBox();
            this.chkControlDevices = new System.Windows.Forms.CheckBox();
            this.chkControlMyDevice = new System.Windows.Forms.CheckBox();
            this.labRTDeviceList = new System.Windows.Forms.Label();
            this.ucControlDevList = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.grpDeviceView = new System.Windows.Forms.GroupBox();
            this.chkCanViewRT = new System.Windows.Forms.CheckBox();
            this.labViewTheseDevices = new System.Windows.Forms.Label();
            this.ucViewDevices = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.tabCCC = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tlpContactCenterClient = new System.Windows.Forms.TableLayoutPanel();
            this.grpMonitors = new System.Windows.Forms.GroupBox();
            this.labMonitors = new System.Windows.Forms.Label();
            this.ucMontiorList = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.grpCCC = new System.Windows.Forms.GroupBox();
            this.chkACDInsepctor = new System.Windows.Forms.CheckBox();
            this.chkSMDRInspector = new System.Windows.Forms.CheckBox();
            this.chkSoftphone = new System.Windows.Forms.CheckBox();
            this.chkAuditor = new System.Windows.Forms.CheckBox();
            this.chkForecasting = new System.Windows.Forms.CheckBox();
            this.chkMgmtConsole = new System.Windows.Forms.CheckBox();
            this.grpProfiles = new System.Windows.Forms.GroupBox();
            this.tlpProfilesNCards = new System.Windows.Forms.TableLayoutPanel();
            this.ucCardList = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.chkPersonalCards = new System.Windows.Forms.CheckBox();
            this.chkSharedCards = new System.Windows.Forms.CheckBox();
            this.labProfile = new System.Windows.Forms.Label();
            this.ucProfileList = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.chkPersonalProfile = new System.Windows.Forms.CheckBox();
            this.chkShareProfiles = new System.Windows.Forms.CheckBox();
            this.labTheseProfiles = new System.Windows.Forms.Label();
            this.labCard = new System.Windows.Forms.Label();
            this.labCardList = new System.Windows.Forms.Label();
            this.grpChat = new System.Windows.Forms.GroupBox();
            this.chkCanChat = new System.Windows.Forms.CheckBox();
            this.ucUsers = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.labChatUsers = new System.Windows.Forms.Label();
            this.tabIgnite = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.grpIgnite = new System.Windows.Forms.GroupBox();
            this.chkIgniteMaySeeSuggestions = new System.Windows.Forms.CheckBox();
            this.chkIgniteJunk = new System.Windows.Forms.CheckBox();
            this.chkIgniteTransfer = new System.Windows.Forms.CheckBox();
            this.chkIgnitePickNReply = new System.Windows.Forms.CheckBox();
            this.grpContactConfiguration = new System.Windows.Forms.GroupBox();
            this.chkIgniteMayDeleteContacts = new System.Windows.Forms.CheckBox();
            this.chkIgniteMayEditContacts = new System.Windows.Forms.CheckBox();
            this.chkIgniteMayImportContacts = new System.Windows.Forms.CheckBox();
            this.grpSilentMonitor = new System.Windows.Forms.GroupBox();
            this.labSilentMonitor = new System.Windows.Forms.Label();
            this.ucSilentMonitorDeviceList = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.tabZENVAFENWeb = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tlpReporting = new System.Windows.Forms.TableLayoutPanel();
            this.grpWebsite = new System.Windows.Forms.GroupBox();
            this.tlpZENVAFENWeb = new System.Windows.Forms.TableLayoutPanel();
            this.lblDeviceList = new System.Windows.Forms.Label();
            this.labReportList = new System.Windows.Forms.Label();
            this.ucReportList = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.ucDeviceList = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.chkCDR = new System.Windows.Forms.CheckBox();
            this.chkLC = new System.Windows.Forms.CheckBox();
            this.chkContacts = new System.Windows.Forms.CheckBox();
            this.chkReporting = new System.Windows.Forms.CheckBox();
            this.tabYSE = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tlpYSE = new System.Windows.Forms.TableLayoutPanel();
            this.grpYoursite = new System.Windows.Forms.GroupBox();
            this.chkEnterpriseConfig = new System.Windows.Forms.CheckBox();
            this.chkSecurity = new System.Windows.Forms.CheckBox();
            this.chkWallboard = new System.Windows.Forms.CheckBox();
            this.grpESConfig = new System.Windows.Forms.GroupBox();
            this.rbESFull = new System.Windows.Forms.RadioButton();
            this.rbESReadWrite = new System.Windows.Forms.RadioButton();
            this.rbESRead = new System.Windows.Forms.RadioButton();
            this.rbESNone = new System.Windows.Forms.RadioButton();
            this.grpDevice = new System.Windows.Forms.GroupBox();
            this.rbDevFull = new System.Windows.Forms.RadioButton();
            this.rbDevReadWrite = new System.Windows.Forms.RadioButton();
            this.rbDevRead = new System.Windows.Forms.RadioButton();
            this.rbDevNone = new System.Windows.Forms.RadioButton();
            this.grpIVRDevice = new System.Windows.Forms.GroupBox();
            this.rbIVRDevReadWrite = new System.Windows.Forms.RadioButton();
            this.rbIVRDevRead = new System.Windows.Forms.RadioButton();
            this.rbIVRDevNone = new System.Windows.Forms.RadioButton();
            this.grpWorkflow = new System.Windows.Forms.GroupBox();
            this.rbIVRWFReadWrite = new System.Windows.Forms.RadioButton();
            this.rbIVRWFRead = new System.Windows.Forms.RadioButton();
            this.rbIVRWFNone = new System.Windows.Forms.RadioButton();
            this.grpPrompt = new System.Windows.Forms.GroupBox();
            this.rbIVRPromptReadWrite = new System.Windows.Forms.RadioButton();
            this.rbIVRPromptRead = new System.Windows.Forms.RadioButton();
            this.rbIVRPromptNone = new System.Windows.Forms.RadioButton();
            this.tabWFS = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tlpPortal = new System.Windows.Forms.TableLayoutPanel();
            this.grpPortal = new System.Windows.Forms.GroupBox();
            this.chkTimeOff = new System.Windows.Forms.CheckBox();
            this.chkTrade = new System.Windows.Forms.CheckBox();
            this.chkAvailability = new System.Windows.Forms.CheckBox();
            this.chkViewEmpsofSched = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.tblListProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrl)).BeginInit();
            this.tabCtrl.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tlpCCC.SuspendLayout();
            this.grpApps.SuspendLayout();
            this.tabRealtime.SuspendLayout();
            this.tlpRTControl.SuspendLayout();
            this.grpControl.SuspendLayout();
            this.grpICCState.SuspendLayout();
            this.grpDeviceView.SuspendLayout();
            this.tabCCC.SuspendLayout();
            this.tlpContactCenterClient.SuspendLayout();
            this.grpMonitors.SuspendLayout();
            this.grpCCC.SuspendLayout();
            this.grpProfiles.SuspendLayout();
            this.tlpProfilesNCards.SuspendLayout();
            this.grpChat.SuspendLayout();
            this.tabIgnite.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.grpIgnite.SuspendLayout();
            this.grpContactConfiguration.SuspendLayout();
            this.grpSilentMonitor.SuspendLayout();
            this.tabZENVAFENWeb.SuspendLayout();
            this.tlpReporting.SuspendLayout();
            this.grpWebsite.SuspendLayout();
            this.tlpZENVAFENWeb.SuspendLayout();
            this.tabYSE.SuspendLayout();
            this.tlpYSE.SuspendLayout();
            this.grpYoursite.SuspendLayout();
            this.grpESConfig.SuspendLayout();
            this.grpDevice.SuspendLayout();
            this.grpIVRDevice.SuspendLayout();
            this.grpWorkflow.SuspendLayout();
            this.grpPrompt.SuspendLayout();
            this.tabWFS.SuspendLayout();
            this.tlpPortal.SuspendLayout();
            this.grpPortal.SuspendLayout();
            this.SuspendLayout();
            // 
            // mSyncIncompleteTimer
            // 
            this.mSyncIncompleteTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            // 
            // 
            // 
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Tile;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.tblListProperties);
            this.panelContentContainer.Controls.Add(this.tabCtrl);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            // 
            // tblListProperties
            // 
            resources.ApplyResources(this.tblListProperties, "tblListProperties");
            this.tblListProperties.Controls.Add(this.lblName, 0, 0);
            this.tblListProperties.Controls.Add(this.txtName, 1, 0);
            this.tblListProperties.Controls.Add(this.lblDescription, 0, 1);
            this.tblListProperties.Controls.Add(this.txtDescription, 1, 1);
            this.tblListProperties.Name = "tblListProperties";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            // 
            // tabCtrl
            // 
            this.tabCtrl.Controls.Add(this.tabGeneral);
            this.tabCtrl.Controls.Add(this.tabRealtime);
            this.tabCtrl.Controls.Add(this.tabCCC);
            this.tabCtrl.Controls.Add(this.tabIgnite);
            this.tabCtrl.Controls.Add(this.tabZENVAFENWeb);
            this.tabCtrl.Controls.Add(this.tabYSE);
            this.tabCtrl.Controls.Add(this.tabWFS);
            this.tabCtrl.FocusOnTabClick = false;
            resources.ApplyResources(this.tabCtrl, "tabCtrl");
            this.tabCtrl.HotTrack = true;
            this.tabCtrl.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.TabStop = false;
            this.tabCtrl.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.tlpCCC);
            this.tabGeneral.Image = null;
            this.tabGeneral.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabGeneral, "tabGeneral");
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.ShowCloseButton = true;
            this.tabGeneral.TabBackColor = System.Drawing.Color.Transparent;
            this.tabGeneral.ThemesEnabled = false;
            // 
            // tlpCCC
            // 
            resources.ApplyResources(this.tlpCCC, "tlpCCC");
            this.tlpCCC.Controls.Add(this.grpApps, 0, 0);
            this.tlpCCC.Name = "tlpCCC";
            // 
            // grpApps
            // 
            this.grpApps.Controls.Add(this.chkPortal);
            this.grpApps.Controls.Add(this.chkWFS);
            this.grpApps.Controls.Add(this.chkYSE);
            this.grpApps.Controls.Add(this.chkAccessZENVAFENWeb);
            this.grpApps.Controls.Add(this.chkRTApps);
            resources.ApplyResources(this.grpApps, "grpApps");
            this.grpApps.Name = "grpApps";
            this.grpApps.TabStop = false;
            // 
            // chkPortal
            // 
            resources.ApplyResources(this.chkPortal, "chkPortal");
            this.chkPortal.Name = "chkPortal";
            this.chkPortal.UseVisualStyleBackColor = true;
            this.chkPortal.CheckedChanged += new System.EventHandler(this.chkPortal_CheckedChanged);
            // 
            // chkWFS
            // 
            resources.ApplyResources(this.chkWFS, "chkWFS");
            this.chkWFS.Name = "chkWFS";
            this.chkWFS.UseVisualStyleBackColor = true;
            // 
            // chkYSE
            // 
            resources.ApplyResources(this.chkYSE, "chkYSE");
            this.chkYSE.Name = "chkYSE";
            this.chkYSE.UseVisualStyleBackColor = true;
            this.chkYSE.CheckedChanged += new System.EventHandler(this.chkYSE_CheckedChanged);
            // 
            // chkAccessZENVAFENWeb
            // 
            resources.ApplyResources(this.chkAccessZENVAFENWeb, "chkAccessZENVAFENWeb");
            this.chkAccessZENVAFENWeb.Name = "chkAccessZENVAFENWeb";
            this.chkAccessZENVAFENWeb.UseVisualStyleBackColor = true;
            this.chkAccessZENVAFENWeb.CheckedChanged += new System.EventHandler(this.chkAccessZENVAFENWeb_CheckedChanged);
            // 
            // chkRTApps
            // 
            resources.ApplyResources(this.chkRTApps, "chkRTApps");
            this.chkRTApps.Name = "chkRTApps";
            this.chkRTApps.UseVisualStyleBackColor = true;
            this.chkRTApps.CheckedChanged += new System.EventHandler(this.chkRTApps_CheckedChanged);
            // 
            // tabRealtime
            // 
            this.tabRealtime.Controls.Add(this.tlpRTControl);
            this.tabRealtime.Image = null;
            this.tabRealtime.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabRealtime, "tabRealtime");
            this.tabRealtime.Name = "tabRealtime";
            this.tabRealtime.ShowCloseButton = true;
            this.tabRealtime.ThemesEnabled = false;
            // 
            // tlpRTControl
            // 
            resources.ApplyResources(this.tlpRTControl, "tlpRTControl");
            this.tlpRTControl.Controls.Add(this.grpControl, 0, 2);
            this.tlpRTControl.Controls.Add(this.grpICCState, 0, 1);
            this.tlpRTControl.Controls.Add(this.grpDeviceView, 0, 0);
            this.tlpRTControl.Name = "tlpRTControl";
            // 
            // grpControl
            // 
            this.grpControl.Controls.Add(this.chkControlPresence);
            this.grpControl.Controls.Add(this.chkControlMyPresence);
            this.grpControl.Controls.Add(this.labPresenece);
            this.grpControl.Controls.Add(this.ucPresenceList);
            resources.ApplyResources(this.grpControl, "grpControl");
            this.grpControl.Name = "grpControl";
            this.grpControl.TabStop = false;
            // 
            // chkControlPresence
            // 
            resources.ApplyResources(this.chkControlPresence, "chkControlPresence");
            this.chkControlPresence.Name = "chkControlPresence";
            this.chkControlPresence.UseVisualStyleBackColor = true;
            // 
            // chkControlMyPresence
            // 
            resources.ApplyResources(this.chkControlMyPresence, "chkControlMyPresence");
            this.chkControlMyPresence.Name = "chkControlMyPresence";
            this.chkControlMyPresence.UseVisualStyleBackColor = true;
            // 
            // labPresenece
            // 
            resources.ApplyResources(this.labPresenece, "labPresenece");
            this.labPresenece.Name = "labPresenece";
            // 
            // ucPresenceList
            // 
            this.ucPresenceList.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucPresenceList, "ucPresenceList");
            this.ucPresenceList.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucPresenceList.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucPresenceList.CustomHandlingOfClear = false;
            this.ucPresenceList.Name = "ucPresenceList";
            this.ucPresenceList.ShowClearButton = false;
            this.ucPresenceList.ShowClearButtonOnDisabled = false;
            this.ucPresenceList.ShowLaunchButton = false;
            this.ucPresenceList.ShowLaunchButtonOnDisabled = false;
            this.ucPresenceList.ClearButtonClicked += new System.EventHandler(this.ucPresenceList_ClearButtonClicked);
            this.ucPresenceList.LaunchSelectionDialog += new System.EventHandler(this.ucPresenceList_LaunchSelectionDialog);
            // 
            // grpICCState
            // 
            this.grpICCState.Controls.Add(this.chkControlDevices);
            this.grpICCState.Controls.Add(this.chkControlMyDevice);
            this.grpICCState.Controls.Add(this.labRTDeviceList);
            this.grpICCState.Controls.Add(this.ucControlDevList);
            resources.ApplyResources(this.grpICCState, "grpICCState");
            this.grpICCState.Name = "grpICCState";
            this.grpICCState.TabStop = false;
            // 
            // chkControlDevices
            // 
            resources.ApplyResources(this.chkControlDevices, "chkControlDevices");
            this.chkControlDevices.Name = "chkControlDevices";
            this.chkControlDevices.UseVisualStyleBackColor = true;
            // 
            // chkControlMyDevice
            // 
            resources.ApplyResources(this.chkControlMyDevice, "chkControlMyDevice");
            this.chkControlMyDevice.Name = "chkControlMyDevice";
            this.chkControlMyDevice.UseVisualStyleBackColor = true;
            // 
            // labRTDeviceList
            // 
            resources.ApplyResources(this.labRTDeviceList, "labRTDeviceList");
            this.labRTDeviceList.Name = "labRTDeviceList";
            // 
            // ucControlDevList
            // 
            this.ucControlDevList.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucControlDevList, "ucControlDevList");
            this.ucControlDevList.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucControlDevList.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucControlDevList.CustomHandlingOfClear = false;
            this.ucControlDevList.Name = "ucControlDevList";
            this.ucControlDevList.ShowClearButton = false;
            this.ucControlDevList.ShowClearButtonOnDisabled = false;
            this.ucControlDevList.ShowLaunchButton = false;
            this.ucControlDevList.ShowLaunchButtonOnDisabled = false;
            this.ucControlDevList.ClearButtonClicked += new System.EventHandler(this.ucControlDevList_ClearButtonClicked);
            this.ucControlDevList.LaunchSelectionDialog += new System.EventHandler(this.ucControlDevList_LaunchSelectionDialog);
            // 
            // grpDeviceView
            // 
            this.grpDeviceView.Controls.Add(this.chkCanViewRT);
            this.grpDeviceView.Controls.Add(this.labViewTheseDevices);
            this.grpDeviceView.Controls.Add(this.ucViewDevices);
            resources.ApplyResources(this.grpDeviceView, "grpDeviceView");
            this.grpDeviceView.Name = "grpDeviceView";
            this.grpDeviceView.TabStop = false;
            // 
            // chkCanViewRT
            // 
            resources.ApplyResources(this.chkCanViewRT, "chkCanViewRT");
            this.chkCanViewRT.Name = "chkCanViewRT";
            this.chkCanViewRT.UseVisualStyleBackColor = true;
            // 
            // labViewTheseDevices
            // 
            resources.ApplyResources(this.labViewTheseDevices, "labViewTheseDevices");
            this.labViewTheseDevices.Name = "labViewTheseDevices";
            // 
            // ucViewDevices
            // 
            this.ucViewDevices.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucViewDevices, "ucViewDevices");
            this.ucViewDevices.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucViewDevices.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucViewDevices.CustomHandlingOfClear = false;
            this.ucViewDevices.Name = "ucViewDevices";
            this.ucViewDevices.ShowClearButton = false;
            this.ucViewDevices.ShowClearButtonOnDisabled = false;
            this.ucViewDevices.ShowLaunchButton = false;
            this.ucViewDevices.ShowLaunchButtonOnDisabled = false;
            this.ucViewDevices.ClearButtonClicked += new System.EventHandler(this.ucViewDevices_ClearButtonClicked);
            this.ucViewDevices.LaunchSelectionDialog += new System.EventHandler(this.ucViewDevices_LaunchSelectionDialog);
            // 
            // tabCCC
            // 
            this.tabCCC.Controls.Add(this.tlpContactCenterClient);
            this.tabCCC.Image = null;
            this.tabCCC.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabCCC, "tabCCC");
            this.tabCCC.Name = "tabCCC";
            this.tabCCC.ShowCloseButton = true;
            this.tabCCC.ThemesEnabled = false;
            // 
            // tlpContactCenterClient
            // 
            resources.ApplyResources(this.tlpContactCenterClient, "tlpContactCenterClient");
            this.tlpContactCenterClient.Controls.Add(this.grpMonitors, 0, 1);
            this.tlpContactCenterClient.Controls.Add(this.grpCCC, 0, 0);
            this.tlpContactCenterClient.Controls.Add(this.grpProfiles, 0, 2);
            this.tlpContactCenterClient.Controls.Add(this.grpChat, 0, 3);
            this.tlpContactCenterClient.Name = "tlpContactCenterClient";
            // 
            // grpMonitors
            // 
            this.grpMonitors.Controls.Add(this.labMonitors);
            this.grpMonitors.Controls.Add(this.ucMontiorList);
            resources.ApplyResources(this.grpMonitors, "grpMonitors");
            this.grpMonitors.Name = "grpMonitors";
            this.grpMonitors.TabStop = false;
            // 
            // labMonitors
            // 
            resources.ApplyResources(this.labMonitors, "labMonitors");
            this.labMonitors.Name = "labMonitors";
            // 
            // ucMontiorList
            // 
            this.ucMontiorList.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucMontiorList, "ucMontiorList");
            this.ucMontiorList.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucMontiorList.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucMontiorList.CustomHandlingOfClear = false;
            this.ucMontiorList.Name = "ucMontiorList";
            this.ucMontiorList.ShowClearButton = false;
            this.ucMontiorList.ShowClearButtonOnDisabled = false;
            this.ucMontiorList.ShowLaunchButton = false;
            this.ucMontiorList.ShowLaunchButtonOnDisabled = false;
            this.ucMontiorList.ClearButtonClicked += new System.EventHandler(this.ucMontiorList_ClearButtonClicked);
            this.ucMontiorList.LaunchSelectionDialog += new System.EventHandler(this.ucMontiorList_LaunchSelectionDialog);
            // 
            // grpCCC
            // 
            this.grpCCC.Controls.Add(this.chkACDInsepctor);
            this.grpCCC.Controls.Add(this.chkSMDRInspector);
            this.grpCCC.Controls.Add(this.chkSoftphone);
            this.grpCCC.Controls.Add(this.chkAuditor);
            this.grpCCC.Controls.Add(this.chkForecasting);
            this.grpCCC.Controls.Add(this.chkMgmtConsole);
            resources.ApplyResources(this.grpCCC, "grpCCC");
            this.grpCCC.Name = "grpCCC";
            this.grpCCC.TabStop = false;
            // 
            // chkACDInsepctor
            // 
            resources.ApplyResources(this.chkACDInsepctor, "chkACDInsepctor");
            this.chkACDInsepctor.Name = "chkACDInsepctor";
            this.chkACDInsepctor.UseVisualStyleBackColor = true;
            // 
            // chkSMDRInspector
            // 
            resources.ApplyResources(this.chkSMDRInspector, "chkSMDRInspector");
            this.chkSMDRInspector.Name = "chkSMDRInspector";
            this.chkSMDRInspector.UseVisualStyleBackColor = true;
            // 
            // chkSoftphone
            // 
            resources.ApplyResources(this.chkSoftphone, "chkSoftphone");
            this.chkSoftphone.Name = "chkSoftphone";
            this.chkSoftphone.UseVisualStyleBackColor = true;
            // 
            // chkAuditor
            // 
            resources.ApplyResources(this.chkAuditor, "chkAuditor");
            this.chkAuditor.Name = "chkAuditor";
            this.chkAuditor.UseVisualStyleBackColor = true;
            // 
            // chkForecasting
            // 
            resources.ApplyResources(this.chkForecasting, "chkForecasting");
            this.chkForecasting.Name = "chkForecasting";
            this.chkForecasting.UseVisualStyleBackColor = true;
            // 
            // chkMgmtConsole
            // 
            resources.ApplyResources(this.chkMgmtConsole, "chkMgmtConsole");
            this.chkMgmtConsole.Name = "chkMgmtConsole";
            this.chkMgmtConsole.UseVisualStyleBackColor = true;
            // 
            // grpProfiles
            // 
            this.grpProfiles.Controls.Add(this.tlpProfilesNCards);
            resources.ApplyResources(this.grpProfiles, "grpProfiles");
            this.grpProfiles.Name = "grpProfiles";
            this.grpProfiles.TabStop = false;
            // 
            // tlpProfilesNCards
            // 
            resources.ApplyResources(this.tlpProfilesNCards, "tlpProfilesNCards");
            this.tlpProfilesNCards.Controls.Add(this.ucCardList, 2, 3);
            this.tlpProfilesNCards.Controls.Add(this.chkPersonalCards, 1, 1);
            this.tlpProfilesNCards.Controls.Add(this.chkSharedCards, 2, 1);
            this.tlpProfilesNCards.Controls.Add(this.labProfile, 0, 0);
            this.tlpProfilesNCards.Controls.Add(this.ucProfileList, 2, 2);
            this.tlpProfilesNCards.Controls.Add(this.chkPersonalProfile, 1, 0);
            this.tlpProfilesNCards.Controls.Add(this.chkShareProfiles, 2, 0);
            this.tlpProfilesNCards.Controls.Add(this.labTheseProfiles, 0, 2);
            this.tlpProfilesNCards.Controls.Add(this.labCard, 0, 1);
            this.tlpProfilesNCards.Controls.Add(this.labCardList, 0, 3);
            this.tlpProfilesNCards.Name = "tlpProfilesNCards";
            // 
            // ucCardList
            // 
            resources.ApplyResources(this.ucCardList, "ucCardList");
            this.ucCardList.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.ucCardList.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucCardList.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucCardList.CustomHandlingOfClear = false;
            this.ucCardList.Name = "ucCardList";
            this.ucCardList.ShowClearButton = false;
            this.ucCardList.ShowClearButtonOnDisabled = false;
            this.ucCardList.ShowLaunchButton = false;
            this.ucCardList.ShowLaunchButtonOnDisabled = false;
            this.ucCardList.ClearButtonClicked += new System.EventHandler(this.ucCardList_ClearButtonClicked);
            this.ucCardList.LaunchSelectionDialog += new System.EventHandler(this.ucCardList_LaunchSelectionDialog);
            // 
            // chkPersonalCards
            // 
            resources.ApplyResources(this.chkPersonalCards, "chkPersonalCards");
            this.chkPersonalCards.Name = "chkPersonalCards";
            this.chkPersonalCards.UseVisualStyleBackColor = true;
            // 
            // chkSharedCards
            // 
            resources.ApplyResources(this.chkSharedCards, "chkSharedCards");
            this.chkSharedCards.Name = "chkSharedCards";
            this.chkSharedCards.UseVisualStyleBackColor = true;
            // 
            // labProfile
            // 
            resources.ApplyResources(this.labProfile, "labProfile");
            this.labProfile.Name = "labProfile";
            // 
            // ucProfileList
            // 
            resources.ApplyResources(this.ucProfileList, "ucProfileList");
            this.ucProfileList.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.ucProfileList.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucProfileList.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucProfileList.CustomHandlingOfClear = false;
            this.ucProfileList.Name = "ucProfileList";
            this.ucProfileList.ShowClearButton = false;
            this.ucProfileList.ShowClearButtonOnDisabled = false;
            this.ucProfileList.ShowLaunchButton = false;
            this.ucProfileList.ShowLaunchButtonOnDisabled = false;
            this.ucProfileList.ClearButtonClicked += new System.EventHandler(this.ucProfileList_ClearButtonClicked);
            this.ucProfileList.LaunchSelectionDialog += new System.EventHandler(this.ucProfileList_LaunchSelectionDialog);
            // 
            // chkPersonalProfile
            // 
            resources.ApplyResources(this.chkPersonalProfile, "chkPersonalProfile");
            this.chkPersonalProfile.Name = "chkPersonalProfile";
            this.chkPersonalProfile.UseVisualStyleBackColor = true;
            // 
            // chkShareProfiles
            // 
            resources.ApplyResources(this.chkShareProfiles, "chkShareProfiles");
            this.chkShareProfiles.Name = "chkShareProfiles";
            this.chkShareProfiles.UseVisualStyleBackColor = true;
            // 
            // labTheseProfiles
            // 
            resources.ApplyResources(this.labTheseProfiles, "labTheseProfiles");
            this.tlpProfilesNCards.SetColumnSpan(this.labTheseProfiles, 2);
            this.labTheseProfiles.Name = "labTheseProfiles";
            // 
            // labCard
            // 
            resources.ApplyResources(this.labCard, "labCard");
            this.labCard.Name = "labCard";
            // 
            // labCardList
            // 
            resources.ApplyResources(this.labCardList, "labCardList");
            this.tlpProfilesNCards.SetColumnSpan(this.labCardList, 2);
            this.labCardList.Name = "labCardList";
            // 
            // grpChat
            // 
            this.grpChat.Controls.Add(this.chkCanChat);
            this.grpChat.Controls.Add(this.ucUsers);
            this.grpChat.Controls.Add(this.labChatUsers);
            resources.ApplyResources(this.grpChat, "grpChat");
            this.grpChat.Name = "grpChat";
            this.grpChat.TabStop = false;
            // 
            // chkCanChat
            // 
            resources.ApplyResources(this.chkCanChat, "chkCanChat");
            this.chkCanChat.Name = "chkCanChat";
            this.chkCanChat.UseVisualStyleBackColor = true;
            // 
            // ucUsers
            // 
            resources.ApplyResources(this.ucUsers, "ucUsers");
            this.ucUsers.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.ucUsers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucUsers.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucUsers.CustomHandlingOfClear = false;
            this.ucUsers.Name = "ucUsers";
            this.ucUsers.ShowClearButton = false;
            this.ucUsers.ShowClearButtonOnDisabled = false;
            this.ucUsers.ShowLaunchButton = false;
            this.ucUsers.ShowLaunchButtonOnDisabled = false;
            this.ucUsers.ClearButtonClicked += new System.EventHandler(this.ucUsers_ClearButtonClicked);
            this.ucUsers.LaunchSelectionDialog += new System.EventHandler(this.ucUsers_LaunchSelectionDialog);
            // 
            // labChatUsers
            // 
            resources.ApplyResources(this.labChatUsers, "labChatUsers");
            this.labChatUsers.Name = "labChatUsers";
            // 
            // tabIgnite
            // 
            this.tabIgnite.Controls.Add(this.tableLayoutPanel1);
            this.tabIgnite.Image = null;
            this.tabIgnite.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabIgnite, "tabIgnite");
            this.tabIgnite.Name = "tabIgnite";
            this.tabIgnite.ShowCloseButton = true;
            this.tabIgnite.ThemesEnabled = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.grpIgnite, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpContactConfiguration, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.grpSilentMonitor, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // grpIgnite
            // 
            this.grpIgnite.Controls.Add(this.chkIgniteMaySeeSuggestions);
            this.grpIgnite.Controls.Add(this.chkIgniteJunk);
            this.grpIgnite.Controls.Add(this.chkIgniteTransfer);
            this.grpIgnite.Controls.Add(this.chkIgnitePickNReply);
            resources.ApplyResources(this.grpIgnite, "grpIgnite");
            this.grpIgnite.Name = "grpIgnite";
            this.grpIgnite.TabStop = false;
            // 
            // chkIgniteMaySeeSuggestions
            // 
            resources.ApplyResources(this.chkIgniteMaySeeSuggestions, "chkIgniteMaySeeSuggestions");
            this.chkIgniteMaySeeSuggestions.Name = "chkIgniteMaySeeSuggestions";
            this.chkIgniteMaySeeSuggestions.UseVisualStyleBackColor = true;
            // 
            // chkIgniteJunk
            // 
            resources.ApplyResources(this.chkIgniteJunk, "chkIgniteJunk");
            this.chkIgniteJunk.Name = "chkIgniteJunk";
            this.chkIgniteJunk.UseVisualStyleBackColor = true;
            // 
            // chkIgniteTransfer
            // 
            resources.ApplyResources(this.chkIgniteTransfer, "chkIgniteTransfer");
            this.chkIgniteTransfer.Name = "chkIgniteTransfer";
            this.chkIgniteTransfer.UseVisualStyleBackColor = true;
            // 
            // chkIgnitePickNReply
            // 
            resources.ApplyResources(this.chkIgnitePickNReply, "chkIgnitePickNReply");
            this.chkIgnitePickNReply.Name = "chkIgnitePickNReply";
            this.chkIgnitePickNReply.UseVisualStyleBackColor = true;
            // 
            // grpContactConfiguration
            // 
            this.grpContactConfiguration.Controls.Add(this.chkIgniteMayDeleteContacts);
            this.grpContactConfiguration.Controls.Add(this.chkIgniteMayEditContacts);
            this.grpContactConfiguration.Controls.Add(this.chkIgniteMayImportContacts);
            resources.ApplyResources(this.grpContactConfiguration, "grpContactConfiguration");
            this.grpContactConfiguration.Name = "grpContactConfiguration";
            this.grpContactConfiguration.TabStop = false;
            // 
            // chkIgniteMayDeleteContacts
            // 
            resources.ApplyResources(this.chkIgniteMayDeleteContacts, "chkIgniteMayDeleteContacts");
            this.chkIgniteMayDeleteContacts.Name = "chkIgniteMayDeleteContacts";
            this.chkIgniteMayDeleteContacts.UseVisualStyleBackColor = true;
            // 
            // chkIgniteMayEditContacts
            // 
            resources.ApplyResources(this.chkIgniteMayEditContacts, "chkIgniteMayEditContacts");
            this.chkIgniteMayEditContacts.Name = "chkIgniteMayEditContacts";
            this.chkIgniteMayEditContacts.UseVisualStyleBackColor = true;
            // 
            // chkIgniteMayImportContacts
            // 
            resources.ApplyResources(this.chkIgniteMayImportContacts, "chkIgniteMayImportContacts");
            this.chkIgniteMayImportContacts.Name = "chkIgniteMayImportContacts";
            this.chkIgniteMayImportContacts.UseVisualStyleBackColor = true;
            // 
            // grpSilentMonitor
            // 
            this.grpSilentMonitor.Controls.Add(this.labSilentMonitor);
            this.grpSilentMonitor.Controls.Add(this.ucSilentMonitorDeviceList);
            resources.ApplyResources(this.grpSilentMonitor, "grpSilentMonitor");
            this.grpSilentMonitor.Name = "grpSilentMonitor";
            this.grpSilentMonitor.TabStop = false;
            // 
            // labSilentMonitor
            // 
            resources.ApplyResources(this.labSilentMonitor, "labSilentMonitor");
            this.labSilentMonitor.Name = "labSilentMonitor";
            // 
            // ucSilentMonitorDeviceList
            // 
            this.ucSilentMonitorDeviceList.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucSilentMonitorDeviceList, "ucSilentMonitorDeviceList");
            this.ucSilentMonitorDeviceList.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucSilentMonitorDeviceList.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucSilentMonitorDeviceList.CustomHandlingOfClear = false;
            this.ucSilentMonitorDeviceList.Name = "ucSilentMonitorDeviceList";
            this.ucSilentMonitorDeviceList.ShowClearButton = false;
            this.ucSilentMonitorDeviceList.ShowClearButtonOnDisabled = false;
            this.ucSilentMonitorDeviceList.ShowLaunchButton = false;
            this.ucSilentMonitorDeviceList.ShowLaunchButtonOnDisabled = false;
            this.ucSilentMonitorDeviceList.ClearButtonClicked += new System.EventHandler(this.ucSilentMonitorDeviceList_ClearButtonClicked);
            this.ucSilentMonitorDeviceList.LaunchSelectionDialog += new System.EventHandler(this.ucSilentMonitorDeviceList_LaunchSelectionDialog);
            // 
            // tabZENVAFENWeb
            // 
            this.tabZENVAFENWeb.Controls.Add(this.tlpReporting);
            this.tabZENVAFENWeb.Image = null;
            this.tabZENVAFENWeb.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabZENVAFENWeb, "tabZENVAFENWeb");
            this.tabZENVAFENWeb.Name = "tabZENVAFENWeb";
            this.tabZENVAFENWeb.ShowCloseButton = true;
            this.tabZENVAFENWeb.TabBackColor = System.Drawing.Color.Transparent;
            this.tabZENVAFENWeb.ThemesEnabled = false;
            // 
            // tlpReporting
            // 
            resources.ApplyResources(this.tlpReporting, "tlpReporting");
            this.tlpReporting.Controls.Add(this.grpWebsite, 0, 0);
            this.tlpReporting.Name = "tlpReporting";
            // 
            // grpWebsite
            // 
            this.grpWebsite.Controls.Add(this.tlpZENVAFENWeb);
            this.grpWebsite.Controls.Add(this.chkCDR);
            this.grpWebsite.Controls.Add(this.chkLC);
            this.grpWebsite.Controls.Add(this.chkContacts);
            this.grpWebsite.Controls.Add(this.chkReporting);
            resources.ApplyResources(this.grpWebsite, "grpWebsite");
            this.grpWebsite.Name = "grpWebsite";
            this.grpWebsite.TabStop = false;
            // 
            // tlpZENVAFENWeb
            // 
            resources.ApplyResources(this.tlpZENVAFENWeb, "tlpZENVAFENWeb");
            this.tlpZENVAFENWeb.Controls.Add(this.lblDeviceList, 0, 6);
            this.tlpZENVAFENWeb.Controls.Add(this.labReportList, 0, 5);
            this.tlpZENVAFENWeb.Controls.Add(this.ucReportList, 1, 5);
            this.tlpZENVAFENWeb.Controls.Add(this.ucDeviceList, 1, 6);
            this.tlpZENVAFENWeb.Name = "tlpZENVAFENWeb";
            // 
            // lblDeviceList
            // 
            resources.ApplyResources(this.lblDeviceList, "lblDeviceList");
            this.lblDeviceList.Name = "lblDeviceList";
            // 
            // labReportList
            // 
            resources.ApplyResources(this.labReportList, "labReportList");
            this.labReportList.Name = "labReportList";
            // 
            // ucReportList
            // 
            resources.ApplyResources(this.ucReportList, "ucReportList");
            this.ucReportList.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.ucReportList.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucReportList.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucReportList.CustomHandlingOfClear = false;
            this.ucReportList.Name = "ucReportList";
            this.ucReportList.ShowClearButton = false;
            this.ucReportList.ShowClearButtonOnDisabled = false;
            this.ucReportList.ShowLaunchButton = false;
            this.ucReportList.ShowLaunchButtonOnDisabled = false;
            this.ucReportList.ClearButtonClicked += new System.EventHandler(this.ucReportList_ClearButtonClicked);
            this.ucReportList.LaunchSelectionDialog += new System.EventHandler(this.ucReportList_LaunchSelectionDialog);
            // 
            // ucDeviceList
            // 
            resources.ApplyResources(this.ucDeviceList, "ucDeviceList");
            this.ucDeviceList.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.ucDeviceList.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucDeviceList.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucDeviceList.CustomHandlingOfClear = false;
            this.ucDeviceList.Name = "ucDeviceList";
            this.ucDeviceList.ShowClearButton = false;
            this.ucDeviceList.ShowClearButtonOnDisabled = false;
            this.ucDeviceList.ShowLaunchButton = false;
            this.ucDeviceList.ShowLaunchButtonOnDisabled = false;
            this.ucDeviceList.ClearButtonClicked += new System.EventHandler(this.ucDeviceList_ClearButtonClicked);
            this.ucDeviceList.LaunchSelectionDialog += new System.EventHandler(this.ucDeviceList_LaunchSelectionDialog);
            // 
            // chkCDR
            // 
            resources.ApplyResources(this.chkCDR, "chkCDR");
            this.chkCDR.Name = "chkCDR";
            this.chkCDR.UseVisualStyleBackColor = true;
            // 
            // chkLC
            // 
            resources.ApplyResources(this.chkLC, "chkLC");
            this.chkLC.Name = "chkLC";
            this.chkLC.UseVisualStyleBackColor = true;
            // 
            // chkContacts
            // 
            resources.ApplyResources(this.chkContacts, "chkContacts");
            this.chkContacts.Name = "chkContacts";
            this.chkContacts.UseVisualStyleBackColor = true;
            // 
            // chkReporting
            // 
            resources.ApplyResources(this.chkReporting, "chkReporting");
            this.chkReporting.Name = "chkReporting";
            this.chkReporting.UseVisualStyleBackColor = true;
            // 
            // tabYSE
            // 
            this.tabYSE.Controls.Add(this.tlpYSE);
            this.tabYSE.Image = null;
            this.tabYSE.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabYSE, "tabYSE");
            this.tabYSE.Name = "tabYSE";
            this.tabYSE.ShowCloseButton = true;
            this.tabYSE.TabBackColor = System.Drawing.Color.Transparent;
            this.tabYSE.ThemesEnabled = false;
            // 
            // tlpYSE
            // 
            resources.ApplyResources(this.tlpYSE, "tlpYSE");
            this.tlpYSE.Controls.Add(this.grpYoursite, 0, 0);
            this.tlpYSE.Controls.Add(this.grpESConfig, 1, 0);
            this.tlpYSE.Controls.Add(this.grpDevice, 2, 0);
            this.tlpYSE.Controls.Add(this.grpIVRDevice, 0, 1);
            this.tlpYSE.Controls.Add(this.grpWorkflow, 1, 1);
            this.tlpYSE.Controls.Add(this.grpPrompt, 2, 1);
            this.tlpYSE.Name = "tlpYSE";
            // 
            // grpYoursite
            // 
            this.grpYoursite.Controls.Add(this.chkEnterpriseConfig);
            this.grpYoursite.Controls.Add(this.chkSecurity);
            this.grpYoursite.Controls.Add(this.chkWallboard);
            resources.ApplyResources(this.grpYoursite, "grpYoursite");
            this.grpYoursite.Name = "grpYoursite";
            this.grpYoursite.TabStop = false;
            // 
            // chkEnterpriseConfig
            // 
            resources.ApplyResources(this.chkEnterpriseConfig, "chkEnterpriseConfig");
            this.chkEnterpriseConfig.Name = "chkEnterpriseConfig";
            this.chkEnterpriseConfig.UseVisualStyleBackColor = true;
            this.chkEnterpriseConfig.CheckedChanged += new System.EventHandler(this.chkEnterpriseConfig_CheckedChanged);
            // 
            // chkSecurity
            // 
            resources.ApplyResources(this.chkSecurity, "chkSecurity");
            this.chkSecurity.Name = "chkSecurity";
            this.chkSecurity.UseVisualStyleBackColor = true;
            // 
            // chkWallboard
            // 
            resources.ApplyResources(this.chkWallboard, "chkWallboard");
            this.chkWallboard.Name = "chkWallboard";
            this.chkWallboard.UseVisualStyleBackColor = true;
            // 
            // grpESConfig
            // 
            this.grpESConfig.Controls.Add(this.rbESFull);
            this.grpESConfig.Controls.Add(this.rbESReadWrite);
            this.grpESConfig.Controls.Add(this.rbESRead);
            this.grpESConfig.Controls.Add(this.rbESNone);
            resources.ApplyResources(this.grpESConfig, "grpESConfig");
            this.grpESConfig.Name = "grpESConfig";
            this.grpESConfig.TabStop = false;
            // 
            // rbESFull
            // 
            resources.ApplyResources(this.rbESFull, "rbESFull");
            this.rbESFull.Name = "rbESFull";
            this.rbESFull.TabStop = true;
            this.rbESFull.UseVisualStyleBackColor = true;
            this.rbESFull.CheckedChanged += new System.EventHandler(this.rbESFull_CheckedChanged);
            // 
            // rbESReadWrite
            // 
            resources.ApplyResources(this.rbESReadWrite, "rbESReadWrite");
            this.rbESReadWrite.Name = "rbESReadWrite";
            this.rbESReadWrite.TabStop = true;
            this.rbESReadWrite.UseVisualStyleBackColor = true;
            this.rbESReadWrite.CheckedChanged += new System.EventHandler(this.rbESReadWrite_CheckedChanged);
            // 
            // rbESRead
            // 
            resources.ApplyResources(this.rbESRead, "rbESRead");
            this.rbESRead.Name = "rbESRead";
            this.rbESRead.TabStop = true;
            this.rbESRead.UseVisualStyleBackColor = true;
            this.rbESRead.CheckedChanged += new System.EventHandler(this.rbESRead_CheckedChanged);
            // 
            // rbESNone
            // 
            resources.ApplyResources(this.rbESNone, "rbESNone");
            this.rbESNone.Name = "rbESNone";
            this.rbESNone.TabStop = true;
            this.rbESNone.UseVisualStyleBackColor = true;
            this.rbESNone.CheckedChanged += new System.EventHandler(this.rbESNone_CheckedChanged);
            // 
            // grpDevice
            // 
            this.grpDevice.Controls.Add(this.rbDevFull);
            this.grpDevice.Controls.Add(this.rbDevReadWrite);
            this.grpDevice.Controls.Add(this.rbDevRead);
            this.grpDevice.Controls.Add(this.rbDevNone);
            resources.ApplyResources(this.grpDevice, "grpDevice");
            this.grpDevice.Name = "grpDevice";
            this.grpDevice.TabStop = false;
            // 
            // rbDevFull
            // 
            resources.ApplyResources(this.rbDevFull, "rbDevFull");
            this.rbDevFull.Name = "rbDevFull";
            this.rbDevFull.TabStop = true;
            this.rbDevFull.UseVisualStyleBackColor = true;
            this.rbDevFull.CheckedChanged += new System.EventHandler(this.rbDevFull_CheckedChanged);
            // 
            // rbDevReadWrite
            // 
            resources.ApplyResources(this.rbDevReadWrite, "rbDevReadWrite");
            this.rbDevReadWrite.Name = "rbDevReadWrite";
            this.rbDevReadWrite.TabStop = true;
            this.rbDevReadWrite.UseVisualStyleBackColor = true;
            this.rbDevReadWrite.CheckedChanged += new System.EventHandler(this.rbDevReadWrite_CheckedChanged);
            // 
            // rbDevRead
            // 
            resources.ApplyResources(this.rbDevRead, "rbDevRead");
            this.rbDevRead.Name = "rbDevRead";
            this.rbDevRead.TabStop = true;
            this.rbDevRead.UseVisualStyleBackColor = true;
            this.rbDevRead.CheckedChanged += new System.EventHandler(this.rbDevRead_CheckedChanged);
            // 
            // rbDevNone
            // 
            resources.ApplyResources(this.rbDevNone, "rbDevNone");
            this.rbDevNone.Name = "rbDevNone";
            this.rbDevNone.TabStop = true;
            this.rbDevNone.UseVisualStyleBackColor = true;
            this.rbDevNone.CheckedChanged += new System.EventHandler(this.rbDevNone_CheckedChanged);
            // 
            // grpIVRDevice
            // 
            this.grpIVRDevice.Controls.Add(this.rbIVRDevReadWrite);
            this.grpIVRDevice.Controls.Add(this.rbIVRDevRead);
            this.grpIVRDevice.Controls.Add(this.rbIVRDevNone);
            resources.ApplyResources(this.grpIVRDevice, "grpIVRDevice");
            this.grpIVRDevice.Name = "grpIVRDevice";
            this.grpIVRDevice.TabStop = false;
            // 
            // rbIVRDevReadWrite
            // 
            resources.ApplyResources(this.rbIVRDevReadWrite, "rbIVRDevReadWrite");
            this.rbIVRDevReadWrite.Name = "rbIVRDevReadWrite";
            this.rbIVRDevReadWrite.TabStop = true;
            this.rbIVRDevReadWrite.UseVisualStyleBackColor = true;
            this.rbIVRDevReadWrite.CheckedChanged += new System.EventHandler(this.rbIVRDevReadWrite_CheckedChanged);
            // 
            // rbIVRDevRead
            // 
            resources.ApplyResources(this.rbIVRDevRead, "rbIVRDevRead");
            this.rbIVRDevRead.Name = "rbIVRDevRead";
            this.rbIVRDevRead.TabStop = true;
            this.rbIVRDevRead.UseVisualStyleBackColor = true;
            this.rbIVRDevRead.CheckedChanged += new System.EventHandler(this.rbIVRDevRead_CheckedChanged);
            // 
            // rbIVRDevNone
            // 
            resources.ApplyResources(this.rbIVRDevNone, "rbIVRDevNone");
            this.rbIVRDevNone.Name = "rbIVRDevNone";
            this.rbIVRDevNone.TabStop = true;
            this.rbIVRDevNone.UseVisualStyleBackColor = true;
            this.rbIVRDevNone.CheckedChanged += new System.EventHandler(this.rbIVRDevNone_CheckedChanged);
            // 
            // grpWorkflow
            // 
            this.grpWorkflow.Controls.Add(this.rbIVRWFReadWrite);
            this.grpWorkflow.Controls.Add(this.rbIVRWFRead);
            this.grpWorkflow.Controls.Add(this.rbIVRWFNone);
            resources.ApplyResources(this.grpWorkflow, "grpWorkflow");
            this.grpWorkflow.Name = "grpWorkflow";
            this.grpWorkflow.TabStop = false;
            // 
            // rbIVRWFReadWrite
            // 
            resources.ApplyResources(this.rbIVRWFReadWrite, "rbIVRWFReadWrite");
            this.rbIVRWFReadWrite.Name = "rbIVRWFReadWrite";
            this.rbIVRWFReadWrite.TabStop = true;
            this.rbIVRWFReadWrite.UseVisualStyleBackColor = true;
            this.rbIVRWFReadWrite.CheckedChanged += new System.EventHandler(this.rbIVRWFReadWrite_CheckedChanged);
            // 
            // rbIVRWFRead
            // 
            resources.ApplyResources(this.rbIVRWFRead, "rbIVRWFRead");
            this.rbIVRWFRead.Name = "rbIVRWFRead";
            this.rbIVRWFRead.TabStop = true;
            this.rbIVRWFRead.UseVisualStyleBackColor = true;
            this.rbIVRWFRead.CheckedChanged += new System.EventHandler(this.rbIVRWFRead_CheckedChanged);
            // 
            // rbIVRWFNone
            // 
            resources.ApplyResources(this.rbIVRWFNone, "rbIVRWFNone");
            this.rbIVRWFNone.Name = "rbIVRWFNone";
            this.rbIVRWFNone.TabStop = true;
            this.rbIVRWFNone.UseVisualStyleBackColor = true;
            this.rbIVRWFNone.CheckedChanged += new System.EventHandler(this.rbIVRWFNone_CheckedChanged);
            // 
            // grpPrompt
            // 
            this.grpPrompt.Controls.Add(this.rbIVRPromptReadWrite);
            this.grpPrompt.Controls.Add(this.rbIVRPromptRead);
            this.grpPrompt.Controls.Add(this.rbIVRPromptNone);
            resources.ApplyResources(this.grpPrompt, "grpPrompt");
            this.grpPrompt.Name = "grpPrompt";
            this.grpPrompt.TabStop = false;
            // 
            // rbIVRPromptReadWrite
            // 
            resources.ApplyResources(this.rbIVRPromptReadWrite, "rbIVRPromptReadWrite");
            this.rbIVRPromptReadWrite.Name = "rbIVRPromptReadWrite";
            this.rbIVRPromptReadWrite.TabStop = true;
            this.rbIVRPromptReadWrite.UseVisualStyleBackColor = true;
            this.rbIVRPromptReadWrite.CheckedChanged += new System.EventHandler(this.rbIVRPromptReadWrite_CheckedChanged);
            // 
            // rbIVRPromptRead
            // 
            resources.ApplyResources(this.rbIVRPromptRead, "rbIVRPromptRead");
            this.rbIVRPromptRead.Name = "rbIVRPromptRead";
            this.rbIVRPromptRead.TabStop = true;
            this.rbIVRPromptRead.UseVisualStyleBackColor = true;
            this.rbIVRPromptRead.CheckedChanged += new System.EventHandler(this.rbIVRPromptRead_CheckedChanged);
            // 
            // rbIVRPromptNone
            // 
            resources.ApplyResources(this.rbIVRPromptNone, "rbIVRPromptNone");
            this.rbIVRPromptNone.Name = "rbIVRPromptNone";
            this.rbIVRPromptNone.TabStop = true;
            this.rbIVRPromptNone.UseVisualStyleBackColor = true;
            this.rbIVRPromptNone.CheckedChanged += new System.EventHandler(this.rbIVRPromptNone_CheckedChanged);
            // 
            // tabWFS
            // 
            this.tabWFS.Controls.Add(this.tlpPortal);
            this.tabWFS.Image = null;
            this.tabWFS.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabWFS, "tabWFS");
            this.tabWFS.Name = "tabWFS";
            this.tabWFS.ShowCloseButton = true;
            this.tabWFS.TabBackColor = System.Drawing.Color.Transparent;
            this.tabWFS.ThemesEnabled = false;
            // 
            // tlpPortal
            // 
            resources.ApplyResources(this.tlpPortal, "tlpPortal");
            this.tlpPortal.Controls.Add(this.grpPortal, 0, 1);
            this.tlpPortal.Name = "tlpPortal";
            // 
            // grpPortal
            // 
            this.grpPortal.Controls.Add(this.chkTimeOff);
            this.grpPortal.Controls.Add(this.chkTrade);
            this.grpPortal.Controls.Add(this.chkAvailability);
            this.grpPortal.Controls.Add(this.chkViewEmpsofSched);
            resources.ApplyResources(this.grpPortal, "grpPortal");
            this.grpPortal.Name = "grpPortal";
            this.grpPortal.TabStop = false;
            // 
            // chkTimeOff
            // 
            resources.ApplyResources(this.chkTimeOff, "chkTimeOff");
            this.chkTimeOff.Name = "chkTimeOff";
            this.chkTimeOff.UseVisualStyleBackColor = true;
            // 
            // chkTrade
            // 
            resources.ApplyResources(this.chkTrade, "chkTrade");
            this.chkTrade.Name = "chkTrade";
            this.chkTrade.UseVisualStyleBackColor = true;
            // 
            // chkAvailability
            // 
            resources.ApplyResources(this.chkAvailability, "chkAvailability");
            this.chkAvailability.Name = "chkAvailability";
            this.chkAvailability.UseVisualStyleBackColor = true;
            // 
            // chkViewEmpsofSched
            // 
            resources.ApplyResources(this.chkViewEmpsofSched, "chkViewEmpsofSched");
            this.chkViewEmpsofSched.Name = "chkViewEmpsofSched";
            this.chkViewEmpsofSched.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SecurityRolePage";
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.panelBaseHeader.ResumeLayout(false);
            this.tblListProperties.ResumeLayout(false);
            this.tblListProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrl)).EndInit();
            this.tabCtrl.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tlpCCC.ResumeLayout(false);
            this.grpApps.ResumeLayout(false);
            this.grpApps.PerformLayout();
            this.tabRealtime.ResumeLayout(false);
            this.tlpRTControl.ResumeLayout(false);
            this.grpControl.ResumeLayout(false);
            this.grpControl.PerformLayout();
            this.grpICCState.ResumeLayout(false);
            this.grpICCState.PerformLayout();
            this.grpDeviceView.ResumeLayout(false);
            this.grpDeviceView.PerformLayout();
            this.tabCCC.ResumeLayout(false);
            this.tlpContactCenterClient.ResumeLayout(false);
            this.grpMonitors.ResumeLayout(false);
            this.grpMonitors.PerformLayout();
            this.grpCCC.ResumeLayout(false);
            this.grpCCC.PerformLayout();
            this.grpProfiles.ResumeLayout(false);
            this.tlpProfilesNCards.ResumeLayout(false);
            this.tlpProfilesNCards.PerformLayout();
            this.grpChat.ResumeLayout(false);
            this.grpChat.PerformLayout();
            this.tabIgnite.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.grpIgnite.ResumeLayout(false);
            this.grpIgnite.PerformLayout();
            this.grpContactConfiguration.ResumeLayout(false);
            this.grpContactConfiguration.PerformLayout();
            this.grpSilentMonitor.ResumeLayout(false);
            this.grpSilentMonitor.PerformLayout();
            this.tabZENVAFENWeb.ResumeLayout(false);
            this.tlpReporting.ResumeLayout(false);
            this.grpWebsite.ResumeLayout(false);
            this.grpWebsite.PerformLayout();
            this.tlpZENVAFENWeb.ResumeLayout(false);
            this.tlpZENVAFENWeb.PerformLayout();
            this.tabYSE.ResumeLayout(false);
            this.tlpYSE.ResumeLayout(false);
            this.grpYoursite.ResumeLayout(false);
            this.grpYoursite.PerformLayout();
            this.grpESConfig.ResumeLayout(false);
            this.grpESConfig.PerformLayout();
            this.grpDevice.ResumeLayout(false);
            this.grpDevice.PerformLayout();
            this.grpIVRDevice.ResumeLayout(false);
            this.grpIVRDevice.PerformLayout();
            this.grpWorkflow.ResumeLayout(false);
            this.grpWorkflow.PerformLayout();
            this.grpPrompt.ResumeLayout(false);
            this.grpPrompt.PerformLayout();
            this.tabWFS.ResumeLayout(false);
            this.tlpPortal.ResumeLayout(false);
            this.grpPortal.ResumeLayout(false);
            this.grpPortal.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblListProperties;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtDescription;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabCtrl;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabZENVAFENWeb;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabYSE;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TableLayoutPanel tlpYSE;
        private System.Windows.Forms.TableLayoutPanel tlpPortal;
        private System.Windows.Forms.TableLayoutPanel tlpReporting;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabGeneral;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabWFS;
        private System.Windows.Forms.GroupBox grpWebsite;
        private System.Windows.Forms.GroupBox grpYoursite;
        private System.Windows.Forms.CheckBox chkEnterpriseConfig;
        private System.Windows.Forms.CheckBox chkSecurity;
        private System.Windows.Forms.CheckBox chkWallboard;
        private System.Windows.Forms.GroupBox grpESConfig;
        private System.Windows.Forms.RadioButton rbESFull;
        private System.Windows.Forms.RadioButton rbESReadWrite;
        private System.Windows.Forms.RadioButton rbESRead;
        private System.Windows.Forms.RadioButton rbESNone;
        private System.Windows.Forms.GroupBox grpDevice;
        private System.Windows.Forms.RadioButton rbDevFull;
        private System.Windows.Forms.RadioButton rbDevReadWrite;
        private System.Windows.Forms.RadioButton rbDevRead;
        private System.Windows.Forms.RadioButton rbDevNone;
        private System.Windows.Forms.GroupBox grpIVRDevice;
        private System.Windows.Forms.RadioButton rbIVRDevReadWrite;
        private System.Windows.Forms.RadioButton rbIVRDevRead;
        private System.Windows.Forms.RadioButton rbIVRDevNone;
        private System.Windows.Forms.GroupBox grpWorkflow;
        private System.Windows.Forms.RadioButton rbIVRWFReadWrite;
        private System.Windows.Forms.RadioButton rbIVRWFRead;
        private System.Windows.Forms.RadioButton rbIVRWFNone;
        private System.Windows.Forms.GroupBox grpPrompt;
        private System.Windows.Forms.RadioButton rbIVRPromptReadWrite;
        private System.Windows.Forms.RadioButton rbIVRPromptRead;
        private System.Windows.Forms.RadioButton rbIVRPromptNone;
        private System.Windows.Forms.TableLayoutPanel tlpCCC;
        private System.Windows.Forms.GroupBox grpPortal;
        private System.Windows.Forms.CheckBox chkTimeOff;
        private System.Windows.Forms.CheckBox chkTrade;
        private System.Windows.Forms.CheckBox chkAvailability;
        private System.Windows.Forms.CheckBox chkViewEmpsofSched;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabRealtime;
        private System.Windows.Forms.TableLayoutPanel tlpRTControl;
        private System.Windows.Forms.GroupBox grpICCState;
        private EntityCollectionControl ucControlDevList;
        private System.Windows.Forms.GroupBox grpDeviceView;
        private System.Windows.Forms.Label labViewTheseDevices;
        private EntityCollectionControl ucViewDevices;
        private System.Windows.Forms.TableLayoutPanel tlpZENVAFENWeb;
        private System.Windows.Forms.Label lblDeviceList;
        private System.Windows.Forms.Label labReportList;
        private EntityCollectionControl ucReportList;
        private EntityCollectionControl ucDeviceList;
        private System.Windows.Forms.Label labRTDeviceList;
        private System.Windows.Forms.GroupBox grpApps;
        private System.Windows.Forms.GroupBox grpControl;
        private EntityCollectionControl ucPresenceList;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabCCC;
        private System.Windows.Forms.TableLayoutPanel tlpContactCenterClient;
        private System.Windows.Forms.GroupBox grpMonitors;
        private System.Windows.Forms.Label labMonitors;
        private EntityCollectionControl ucMontiorList;
        private System.Windows.Forms.GroupBox grpCCC;
        private System.Windows.Forms.GroupBox grpProfiles;
        private System.Windows.Forms.TableLayoutPanel tlpProfilesNCards;
        private EntityCollectionControl ucCardList;
        private System.Windows.Forms.CheckBox chkPersonalCards;
        private System.Windows.Forms.CheckBox chkSharedCards;
        private System.Windows.Forms.Label labProfile;
        private EntityCollectionControl ucProfileList;
        private System.Windows.Forms.CheckBox chkPersonalProfile;
        private System.Windows.Forms.CheckBox chkShareProfiles;
        private System.Windows.Forms.Label labTheseProfiles;
        private System.Windows.Forms.Label labCard;
        private System.Windows.Forms.Label labCardList;
        private System.Windows.Forms.GroupBox grpChat;
        private EntityCollectionControl ucUsers;
        private System.Windows.Forms.Label labChatUsers;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabIgnite;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox grpIgnite;
        private System.Windows.Forms.CheckBox chkIgniteJunk;
        private System.Windows.Forms.CheckBox chkIgniteTransfer;
        private System.Windows.Forms.CheckBox chkIgnitePickNReply;
        private System.Windows.Forms.CheckBox chkControlMyPresence;
        private System.Windows.Forms.CheckBox chkControlPresence;
        private System.Windows.Forms.Label labPresenece;
        private System.Windows.Forms.CheckBox chkControlDevices;
        private System.Windows.Forms.CheckBox chkControlMyDevice;
        private System.Windows.Forms.CheckBox chkCanViewRT;
        private System.Windows.Forms.CheckBox chkCanChat;
        private System.Windows.Forms.CheckBox chkPortal;
        private System.Windows.Forms.CheckBox chkWFS;
        private System.Windows.Forms.CheckBox chkYSE;
        private System.Windows.Forms.CheckBox chkAccessZENVAFENWeb;
        private System.Windows.Forms.CheckBox chkRTApps;
        private System.Windows.Forms.CheckBox chkACDInsepctor;
        private System.Windows.Forms.CheckBox chkSMDRInspector;
        private System.Windows.Forms.CheckBox chkSoftphone;
        private System.Windows.Forms.CheckBox chkAuditor;
        private System.Windows.Forms.CheckBox chkForecasting;
        private System.Windows.Forms.CheckBox chkMgmtConsole;
        private System.Windows.Forms.CheckBox chkCDR;
        private System.Windows.Forms.CheckBox chkLC;
        private System.Windows.Forms.CheckBox chkContacts;
        private System.Windows.Forms.CheckBox chkReporting;
        private System.Windows.Forms.CheckBox chkIgniteMaySeeSuggestions;
        private System.Windows.Forms.GroupBox grpContactConfiguration;
        private System.Windows.Forms.CheckBox chkIgniteMayImportContacts;
        private System.Windows.Forms.CheckBox chkIgniteMayEditContacts;
        private System.Windows.Forms.CheckBox chkIgniteMayDeleteContacts;
        private System.Windows.Forms.GroupBox grpSilentMonitor;
        private System.Windows.Forms.Label labSilentMonitor;
        private EntityCollectionControl ucSilentMonitorDeviceList;
        
    }
}
