using System;
using System.Windows.Forms;
using jaltaRen.CustomControls.CellModel;

namespace YourSiteExplorer.Pages
{
	partial class SitePage
	{
		private System.ComponentModel.IContainer components = null;
        private static int serverPortDefault = 5060;
        private static int clientPortDefault = 5090;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SitePage));
            this.mCallbackSettingPage = new YourSiteExplorer.Pages.CallbackSettingPage();
            this.checkBoxEnableChat = new System.Windows.Forms.CheckBox();
            this.labelChatCaution = new System.Windows.Forms.Label();
            this.tabControlMain = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageGeneral = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tableLayoutPanelGeneralTab = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxTimeZone = new System.Windows.Forms.ComboBox();
            this.comboBoxSiteLanguage = new System.Windows.Forms.ComboBox();
            this.labelTimeZone = new System.Windows.Forms.Label();
            this.labelSiteLanguage = new System.Windows.Forms.Label();
            this.labelSiteLanguageNotification = new System.Windows.Forms.Label();
            this.labelSiteName = new System.Windows.Forms.Label();
            this.textBoxSiteName = new System.Windows.Forms.TextBox();
            this.mDefaultServerLabel = new System.Windows.Forms.Label();
            this.ucServers = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.cbIsAgentGreetingEnabled = new System.Windows.Forms.CheckBox();
            this.checkBoxReasonCode = new System.Windows.Forms.CheckBox();
            this.labelVwmLicenseType = new System.Windows.Forms.Label();
            this.comboBoxVwmLicenseType = new System.Windows.Forms.ComboBox();
            this.tabPageCallbackRequests = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tabPageSpeechRecognition = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tableLayoutPanelASR = new System.Windows.Forms.TableLayoutPanel();
            this.labelClientPortASR = new System.Windows.Forms.Label();
            this.labelServerPortASR = new System.Windows.Forms.Label();
            this.textBoxIPAddressASR = new System.Windows.Forms.TextBox();
            this.labelIpAddressASR = new System.Windows.Forms.Label();
            this.numericUpDownServerPortASR = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownClientPortASR = new System.Windows.Forms.NumericUpDown();
            this.tabPageTextToSpeech = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tableLayoutPanelTTS = new System.Windows.Forms.TableLayoutPanel();
            this.labelClientPortTTS = new System.Windows.Forms.Label();
            this.labelServerPortTTS = new System.Windows.Forms.Label();
            this.textBoxIPAddressTTS = new System.Windows.Forms.TextBox();
            this.labelIpAddressTTS = new System.Windows.Forms.Label();
            this.gflTTSVoices = new jaltaRen.CustomControls.GroupingFilteredList();
            this.labelTTSVoices = new System.Windows.Forms.Label();
            this.numericUpDownServerPortTTS = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownClientPortTTS = new System.Windows.Forms.NumericUpDown();
            this.tabPageCaseManagment = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tableLayoutPanelCaseManagement = new System.Windows.Forms.TableLayoutPanel();
            this.numericUpDownDaysBeforeResolvingCasesWaitingForCustomerInput = new jaltaRen.CustomControls.CellModel.NullableNumericUpDown();
            this.lblMaxDaysToSearchBackForReusableOpenCase = new System.Windows.Forms.Label();
            this.lblDaysBeforeClosingResolvedCases = new System.Windows.Forms.Label();
            this.lblDaysBeforeResolvingCasesWaitingForCustomerInput = new System.Windows.Forms.Label();
            this.numericUpDownDaysBeforeClosingResolvedCases = new jaltaRen.CustomControls.CellModel.NullableNumericUpDown();
            this.numericUpDownMaxDaysToSearchBackForReusableOpenCase = new jaltaRen.CustomControls.CellModel.NullableNumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).BeginInit();
            this.tabControlMain.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tableLayoutPanelGeneralTab.SuspendLayout();
            this.tableLayoutPanelGeneral.SuspendLayout();
            this.tabPageCallbackRequests.SuspendLayout();
            this.tabPageSpeechRecognition.SuspendLayout();
            this.tableLayoutPanelASR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownServerPortASR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownClientPortASR)).BeginInit();
            this.tabPageTextToSpeech.SuspendLayout();
            this.tableLayoutPanelTTS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownServerPortTTS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownClientPortTTS)).BeginInit();
            this.tabPageCaseManagment.SuspendLayout();
            this.tableLayoutPanelCaseManagement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDaysBeforeResolvingCasesWaitingForCustomerInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDaysBeforeClosingResolvedCases)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxDaysToSearchBackForReusableOpenCase)).BeginInit();
            this.SuspendLayout();
            // 
            // mSyncIncompleteTimer
            // 
            this.mSyncIncompleteTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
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
            this.panelContentContainer.Controls.Add(this.tabControlMain);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            // 
            // mCallbackSettingPage
            // 
            resources.ApplyResources(this.mCallbackSettingPage, "mCallbackSettingPage");
            this.mCallbackSettingPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mCallbackSettingPage.BackColor = System.Drawing.Color.White;
            this.mCallbackSettingPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mCallbackSettingPage.Cursor = System.Windows.Forms.Cursors.Default;
            this.mCallbackSettingPage.DataSourceContainer = null;
            this.mCallbackSettingPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.mCallbackSettingPage.GradientStartColor = System.Drawing.Color.White;
            this.mCallbackSettingPage.HeaderVisible = false;
            this.mCallbackSettingPage.Image = null;
            this.mCallbackSettingPage.Name = "mCallbackSettingPage";
            // 
            // checkBoxEnableChat
            // 
            resources.ApplyResources(this.checkBoxEnableChat, "checkBoxEnableChat");
            this.checkBoxEnableChat.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkBoxEnableChat.Name = "checkBoxEnableChat";
            this.checkBoxEnableChat.UseVisualStyleBackColor = true;
            this.checkBoxEnableChat.CheckedChanged += new System.EventHandler(this.OnEnableChatCheckedChanged);
            // 
            // labelChatCaution
            // 
            resources.ApplyResources(this.labelChatCaution, "labelChatCaution");
            this.labelChatCaution.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelChatCaution.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelChatCaution.Name = "labelChatCaution";
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageGeneral);
            this.tabControlMain.Controls.Add(this.tabPageCallbackRequests);
            this.tabControlMain.Controls.Add(this.tabPageSpeechRecognition);
            this.tabControlMain.Controls.Add(this.tabPageTextToSpeech);
            this.tabControlMain.Controls.Add(this.tabPageCaseManagment);
            this.tabControlMain.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabControlMain, "tabControlMain");
            this.tabControlMain.FocusOnTabClick = false;
            this.tabControlMain.HotTrack = true;
            this.tabControlMain.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlMain.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.tableLayoutPanelGeneralTab);
            this.tabPageGeneral.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Image = null;
            this.tabPageGeneral.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.ShowCloseButton = true;
            this.tabPageGeneral.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageGeneral.ThemesEnabled = false;
            // 
            // tableLayoutPanelGeneralTab
            // 
            resources.ApplyResources(this.tableLayoutPanelGeneralTab, "tableLayoutPanelGeneralTab");
            this.tableLayoutPanelGeneralTab.Controls.Add(this.tableLayoutPanelGeneral, 0, 5);
            this.tableLayoutPanelGeneralTab.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanelGeneralTab.Name = "tableLayoutPanelGeneralTab";
            // 
            // tableLayoutPanelGeneral
            // 
            resources.ApplyResources(this.tableLayoutPanelGeneral, "tableLayoutPanelGeneral");
            this.tableLayoutPanelGeneral.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelGeneral.Controls.Add(this.labelChatCaution, 1, 8);
            this.tableLayoutPanelGeneral.Controls.Add(this.checkBoxEnableChat, 1, 7);
            this.tableLayoutPanelGeneral.Controls.Add(this.comboBoxTimeZone, 1, 1);
            this.tableLayoutPanelGeneral.Controls.Add(this.comboBoxSiteLanguage, 1, 2);
            this.tableLayoutPanelGeneral.Controls.Add(this.labelTimeZone, 0, 1);
            this.tableLayoutPanelGeneral.Controls.Add(this.labelSiteLanguage, 0, 2);
            this.tableLayoutPanelGeneral.Controls.Add(this.labelSiteLanguageNotification, 1, 3);
            this.tableLayoutPanelGeneral.Controls.Add(this.labelSiteName, 0, 0);
            this.tableLayoutPanelGeneral.Controls.Add(this.textBoxSiteName, 1, 0);
            this.tableLayoutPanelGeneral.Controls.Add(this.mDefaultServerLabel, 0, 4);
            this.tableLayoutPanelGeneral.Controls.Add(this.ucServers, 1, 4);
            this.tableLayoutPanelGeneral.Controls.Add(this.cbIsAgentGreetingEnabled, 1, 6);
            this.tableLayoutPanelGeneral.Controls.Add(this.checkBoxReasonCode, 1, 5);
            this.tableLayoutPanelGeneral.Controls.Add(this.labelVwmLicenseType, 0, 9);
            this.tableLayoutPanelGeneral.Controls.Add(this.comboBoxVwmLicenseType, 1, 9);
            this.tableLayoutPanelGeneral.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanelGeneral.Name = "tableLayoutPanelGeneral";
            // 
            // comboBoxTimeZone
            // 
            this.comboBoxTimeZone.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.comboBoxTimeZone, "comboBoxTimeZone");
            this.comboBoxTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeZone.FormattingEnabled = true;
            this.comboBoxTimeZone.Name = "comboBoxTimeZone";
            // 
            // comboBoxSiteLanguage
            // 
            this.comboBoxSiteLanguage.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.comboBoxSiteLanguage, "comboBoxSiteLanguage");
            this.comboBoxSiteLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSiteLanguage.FormattingEnabled = true;
            this.comboBoxSiteLanguage.Name = "comboBoxSiteLanguage";
            // 
            // labelTimeZone
            // 
            resources.ApplyResources(this.labelTimeZone, "labelTimeZone");
            this.labelTimeZone.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelTimeZone.Name = "labelTimeZone";
            // 
            // labelSiteLanguage
            // 
            resources.ApplyResources(this.labelSiteLanguage, "labelSiteLanguage");
            this.labelSiteLanguage.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelSiteLanguage.Name = "labelSiteLanguage";
            // 
            // labelSiteLanguageNotification
            // 
            resources.ApplyResources(this.labelSiteLanguageNotification, "labelSiteLanguageNotification");
            this.labelSiteLanguageNotification.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelSiteLanguageNotification.Name = "labelSiteLanguageNotification";
            // 
            // labelSiteName
            // 
            resources.ApplyResources(this.labelSiteName, "labelSiteName");
            this.labelSiteName.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelSiteName.Name = "labelSiteName";
            // 
            // textBoxSiteName
            // 
            this.textBoxSiteName.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.textBoxSiteName, "textBoxSiteName");
            this.textBoxSiteName.Name = "textBoxSiteName";
            // 
            // mDefaultServerLabel
            // 
            resources.ApplyResources(this.mDefaultServerLabel, "mDefaultServerLabel");
            this.mDefaultServerLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mDefaultServerLabel.Name = "mDefaultServerLabel";
            // 
            // ucServers
            // 
            this.ucServers.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucServers, "ucServers");
            this.ucServers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucServers.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucServers.CustomHandlingOfClear = false;
            this.ucServers.Name = "ucServers";
            this.ucServers.ShowClearButton = false;
            this.ucServers.ShowClearButtonOnDisabled = false;
            this.ucServers.ShowLaunchButton = false;
            this.ucServers.ShowLaunchButtonOnDisabled = false;
            this.ucServers.LaunchSelectionDialog += new System.EventHandler(this.OnLaunchSelectionDialog);
            // 
            // cbIsAgentGreetingEnabled
            // 
            resources.ApplyResources(this.cbIsAgentGreetingEnabled, "cbIsAgentGreetingEnabled");
            this.cbIsAgentGreetingEnabled.Cursor = System.Windows.Forms.Cursors.Default;
            this.cbIsAgentGreetingEnabled.Name = "cbIsAgentGreetingEnabled";
            this.cbIsAgentGreetingEnabled.UseVisualStyleBackColor = true;
            // 
            // checkBoxReasonCode
            // 
            resources.ApplyResources(this.checkBoxReasonCode, "checkBoxReasonCode");
            this.checkBoxReasonCode.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkBoxReasonCode.Name = "checkBoxReasonCode";
            this.checkBoxReasonCode.UseVisualStyleBackColor = true;
            // 
            // labelVwmLicenseType
            // 
            resources.ApplyResources(this.labelVwmLicenseType, "labelVwmLicenseType");
            this.labelVwmLicenseType.Name = "labelVwmLicenseType";
            // 
            // comboBoxVwmLicenseType
            // 
            resources.ApplyResources(this.comboBoxVwmLicenseType, "comboBoxVwmLicenseType");
            this.comboBoxVwmLicenseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVwmLicenseType.FormattingEnabled = true;
            this.comboBoxVwmLicenseType.Name = "comboBoxVwmLicenseType";
            // 
            // tabPageCallbackRequests
            // 
            resources.ApplyResources(this.tabPageCallbackRequests, "tabPageCallbackRequests");
            this.tabPageCallbackRequests.Controls.Add(this.mCallbackSettingPage);
            this.tabPageCallbackRequests.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabPageCallbackRequests.Image = null;
            this.tabPageCallbackRequests.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageCallbackRequests.Name = "tabPageCallbackRequests";
            this.tabPageCallbackRequests.ShowCloseButton = true;
            this.tabPageCallbackRequests.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageCallbackRequests.ThemesEnabled = false;
            // 
            // tabPageSpeechRecognition
            // 
            this.tabPageSpeechRecognition.Controls.Add(this.tableLayoutPanelASR);
            this.tabPageSpeechRecognition.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageSpeechRecognition, "tabPageSpeechRecognition");
            this.tabPageSpeechRecognition.Image = null;
            this.tabPageSpeechRecognition.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageSpeechRecognition.Name = "tabPageSpeechRecognition";
            this.tabPageSpeechRecognition.ShowCloseButton = true;
            this.tabPageSpeechRecognition.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageSpeechRecognition.ThemesEnabled = false;
            // 
            // tableLayoutPanelASR
            // 
            resources.ApplyResources(this.tableLayoutPanelASR, "tableLayoutPanelASR");
            this.tableLayoutPanelASR.Controls.Add(this.labelClientPortASR, 0, 2);
            this.tableLayoutPanelASR.Controls.Add(this.labelServerPortASR, 0, 1);
            this.tableLayoutPanelASR.Controls.Add(this.textBoxIPAddressASR, 1, 0);
            this.tableLayoutPanelASR.Controls.Add(this.labelIpAddressASR, 0, 0);
            this.tableLayoutPanelASR.Controls.Add(this.numericUpDownServerPortASR, 1, 1);
            this.tableLayoutPanelASR.Controls.Add(this.numericUpDownClientPortASR, 1, 2);
            this.tableLayoutPanelASR.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanelASR.Name = "tableLayoutPanelASR";
            // 
            // labelClientPortASR
            // 
            resources.ApplyResources(this.labelClientPortASR, "labelClientPortASR");
            this.labelClientPortASR.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelClientPortASR.Name = "labelClientPortASR";
            // 
            // labelServerPortASR
            // 
            resources.ApplyResources(this.labelServerPortASR, "labelServerPortASR");
            this.labelServerPortASR.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelServerPortASR.Name = "labelServerPortASR";
            // 
            // textBoxIPAddressASR
            // 
            this.textBoxIPAddressASR.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.textBoxIPAddressASR, "textBoxIPAddressASR");
            this.textBoxIPAddressASR.Name = "textBoxIPAddressASR";
            // 
            // labelIpAddressASR
            // 
            resources.ApplyResources(this.labelIpAddressASR, "labelIpAddressASR");
            this.labelIpAddressASR.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelIpAddressASR.Name = "labelIpAddressASR";
            // 
            // numericUpDownServerPortASR
            // 
            this.numericUpDownServerPortASR.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.numericUpDownServerPortASR.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.numericUpDownServerPortASR, "numericUpDownServerPortASR");
            this.numericUpDownServerPortASR.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownServerPortASR.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownServerPortASR.Name = "numericUpDownServerPortASR";
            this.numericUpDownServerPortASR.Value = new decimal(new int[] {
            5060,
            0,
            0,
            0});
            // 
            // numericUpDownClientPortASR
            // 
            this.numericUpDownClientPortASR.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.numericUpDownClientPortASR.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.numericUpDownClientPortASR, "numericUpDownClientPortASR");
            this.numericUpDownClientPortASR.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownClientPortASR.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownClientPortASR.Name = "numericUpDownClientPortASR";
            this.numericUpDownClientPortASR.Value = new decimal(new int[] {
            5090,
            0,
            0,
            0});
            // 
            // tabPageTextToSpeech
            // 
            this.tabPageTextToSpeech.Controls.Add(this.tableLayoutPanelTTS);
            this.tabPageTextToSpeech.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageTextToSpeech, "tabPageTextToSpeech");
            this.tabPageTextToSpeech.Image = null;
            this.tabPageTextToSpeech.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageTextToSpeech.Name = "tabPageTextToSpeech";
            this.tabPageTextToSpeech.ShowCloseButton = true;
            this.tabPageTextToSpeech.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageTextToSpeech.ThemesEnabled = false;
            // 
            // tableLayoutPanelTTS
            // 
            resources.ApplyResources(this.tableLayoutPanelTTS, "tableLayoutPanelTTS");
            this.tableLayoutPanelTTS.Controls.Add(this.labelClientPortTTS, 0, 2);
            this.tableLayoutPanelTTS.Controls.Add(this.labelServerPortTTS, 0, 1);
            this.tableLayoutPanelTTS.Controls.Add(this.textBoxIPAddressTTS, 1, 0);
            this.tableLayoutPanelTTS.Controls.Add(this.labelIpAddressTTS, 0, 0);
            this.tableLayoutPanelTTS.Controls.Add(this.gflTTSVoices, 1, 3);
            this.tableLayoutPanelTTS.Controls.Add(this.labelTTSVoices, 0, 3);
            this.tableLayoutPanelTTS.Controls.Add(this.numericUpDownServerPortTTS, 1, 1);
            this.tableLayoutPanelTTS.Controls.Add(this.numericUpDownClientPortTTS, 1, 2);
            this.tableLayoutPanelTTS.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanelTTS.Name = "tableLayoutPanelTTS";
            // 
            // labelClientPortTTS
            // 
            resources.ApplyResources(this.labelClientPortTTS, "labelClientPortTTS");
            this.labelClientPortTTS.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelClientPortTTS.Name = "labelClientPortTTS";
            // 
            // labelServerPortTTS
            // 
            resources.ApplyResources(this.labelServerPortTTS, "labelServerPortTTS");
            this.labelServerPortTTS.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelServerPortTTS.Name = "labelServerPortTTS";
            // 
            // textBoxIPAddressTTS
            // 
            this.textBoxIPAddressTTS.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.textBoxIPAddressTTS, "textBoxIPAddressTTS");
            this.textBoxIPAddressTTS.Name = "textBoxIPAddressTTS";
            // 
            // labelIpAddressTTS
            // 
            resources.ApplyResources(this.labelIpAddressTTS, "labelIpAddressTTS");
            this.labelIpAddressTTS.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelIpAddressTTS.Name = "labelIpAddressTTS";
            // 
            // gflTTSVoices
            // 
            this.gflTTSVoices.AllwaysDisableDeleteButton = false;
            resources.ApplyResources(this.gflTTSVoices, "gflTTSVoices");
            this.gflTTSVoices.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.gflTTSVoices.Cursor = System.Windows.Forms.Cursors.Default;
            this.gflTTSVoices.EnableAddButton = true;
            this.gflTTSVoices.EnableGroupButton = true;
            this.gflTTSVoices.EnableUngroupButton = true;
            this.gflTTSVoices.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.gflTTSVoices.GroupByNothingText = "";
            this.gflTTSVoices.IsInSelectAllCheckboxToggle = false;
            this.gflTTSVoices.Name = "gflTTSVoices";
            this.gflTTSVoices.ShowAddButton = false;
            this.gflTTSVoices.ShowDeleteButton = false;
            this.gflTTSVoices.ShowExportButton = false;
            this.gflTTSVoices.ShowGroupByToolBar = false;
            this.gflTTSVoices.ShowImportButton = false;
            this.gflTTSVoices.ShowQuickSetup = false;
            this.gflTTSVoices.ShowSearchToolBar = false;
            this.gflTTSVoices.ShowToolStripTopContainer = false;
            // 
            // labelTTSVoices
            // 
            resources.ApplyResources(this.labelTTSVoices, "labelTTSVoices");
            this.labelTTSVoices.BackColor = System.Drawing.Color.Transparent;
            this.labelTTSVoices.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelTTSVoices.Name = "labelTTSVoices";
            // 
            // numericUpDownServerPortTTS
            // 
            this.numericUpDownServerPortTTS.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.numericUpDownServerPortTTS.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.numericUpDownServerPortTTS, "numericUpDownServerPortTTS");
            this.numericUpDownServerPortTTS.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownServerPortTTS.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownServerPortTTS.Name = "numericUpDownServerPortTTS";
            this.numericUpDownServerPortTTS.Value = new decimal(new int[] {
            5060,
            0,
            0,
            0});
            // 
            // numericUpDownClientPortTTS
            // 
            this.numericUpDownClientPortTTS.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.numericUpDownClientPortTTS.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.numericUpDownClientPortTTS, "numericUpDownClientPortTTS");
            this.numericUpDownClientPortTTS.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownClientPortTTS.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownClientPortTTS.Name = "numericUpDownClientPortTTS";
            this.numericUpDownClientPortTTS.Value = new decimal(new int[] {
            5090,
            0,
            0,
            0});
            // 
            // tabPageCaseManagment
            // 
            this.tabPageCaseManagment.Controls.Add(this.tableLayoutPanelCaseManagement);
            this.tabPageCaseManagment.Image = null;
            this.tabPageCaseManagment.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabPageCaseManagment, "tabPageCaseManagment");
            this.tabPageCaseManagment.Name = "tabPageCaseManagment";
            this.tabPageCaseManagment.ShowCloseButton = true;
            this.tabPageCaseManagment.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageCaseManagment.ThemesEnabled = false;
            // 
            // tableLayoutPanelCaseManagement
            // 
            resources.ApplyResources(this.tableLayoutPanelCaseManagement, "tableLayoutPanelCaseManagement");
            this.tableLayoutPanelCaseManagement.Controls.Add(this.numericUpDownDaysBeforeResolvingCasesWaitingForCustomerInput, 1, 0);
            this.tableLayoutPanelCaseManagement.Controls.Add(this.lblMaxDaysToSearchBackForReusableOpenCase, 0, 2);
            this.tableLayoutPanelCaseManagement.Controls.Add(this.lblDaysBeforeClosingResolvedCases, 0, 1);
            this.tableLayoutPanelCaseManagement.Controls.Add(this.lblDaysBeforeResolvingCasesWaitingForCustomerInput, 0, 0);
            this.tableLayoutPanelCaseManagement.Controls.Add(this.numericUpDownDaysBeforeClosingResolvedCases, 1, 1);
            this.tableLayoutPanelCaseManagement.Controls.Add(this.numericUpDownMaxDaysToSearchBackForReusableOpenCase, 1, 2);
            this.tableLayoutPanelCaseManagement.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanelCaseManagement.Name = "tableLayoutPanelCaseManagement";
            // 
            // numericUpDownDaysBeforeResolvingCasesWaitingForCustomerInput
            // 
            this.numericUpDownDaysBeforeResolvingCasesWaitingForCustomerInput.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.numericUpDownDaysBeforeResolvingCasesWaitingForCustomerInput.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.numericUpDownDaysBeforeResolvingCasesWaitingForCustomerInput, "numericUpDownDaysBeforeResolvingCasesWaitingForCustomerInput");
            this.numericUpDownDaysBeforeResolvingCasesWaitingForCustomerInput.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownDaysBeforeResolvingCasesWaitingForCustomerInput.Name = "numericUpDownDaysBeforeResolvingCasesWaitingForCustomerInput";
            this.numericUpDownDaysBeforeResolvingCasesWaitingForCustomerInput.Value = new decimal(new int[] {
            14,
            0,
            0,
            0});
            // 
            // lblMaxDaysToSearchBackForReusableOpenCase
            // 
            resources.ApplyResources(this.lblMaxDaysToSearchBackForReusableOpenCase, "lblMaxDaysToSearchBackForReusableOpenCase");
            this.lblMaxDaysToSearchBackForReusableOpenCase.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblMaxDaysToSearchBackForReusableOpenCase.Name = "lblMaxDaysToSearchBackForReusableOpenCase";
            // 
            // lblDaysBeforeClosingResolvedCases
            // 
            resources.ApplyResources(this.lblDaysBeforeClosingResolvedCases, "lblDaysBeforeClosingResolvedCases");
            this.lblDaysBeforeClosingResolvedCases.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDaysBeforeClosingResolvedCases.Name = "lblDaysBeforeClosingResolvedCases";
            // 
            // lblDaysBeforeResolvingCasesWaitingForCustomerInput
            // 
            resources.ApplyResources(this.lblDaysBeforeResolvingCasesWaitingForCustomerInput, "lblDaysBeforeResolvingCasesWaitingForCustomerInput");
            this.lblDaysBeforeResolvingCasesWaitingForCustomerInput.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDaysBeforeResolvingCasesWaitingForCustomerInput.Name = "lblDaysBeforeResolvingCasesWaitingForCustomerInput";
            // 
            // numericUpDownDaysBeforeClosingResolvedCases
            // 
            this.numericUpDownDaysBeforeClosingResolvedCases.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.numericUpDownDaysBeforeClosingResolvedCases.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.numericUpDownDaysBeforeClosingResolvedCases, "numericUpDownDaysBeforeClosingResolvedCases");
            this.numericUpDownDaysBeforeClosingResolvedCases.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownDaysBeforeClosingResolvedCases.Name = "numericUpDownDaysBeforeClosingResolvedCases";
            this.numericUpDownDaysBeforeClosingResolvedCases.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // numericUpDownMaxDaysToSearchBackForReusableOpenCase
            // 
            this.numericUpDownMaxDaysToSearchBackForReusableOpenCase.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.numericUpDownMaxDaysToSearchBackForReusableOpenCase.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.numericUpDownMaxDaysToSearchBackForReusableOpenCase, "numericUpDownMaxDaysToSearchBackForReusableOpenCase");
            this.numericUpDownMaxDaysToSearchBackForReusableOpenCase.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownMaxDaysToSearchBackForReusableOpenCase.Name = "numericUpDownMaxDaysToSearchBackForReusableOpenCase";
            this.numericUpDownMaxDaysToSearchBackForReusableOpenCase.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // SitePage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SitePage";
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).EndInit();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.tableLayoutPanelGeneralTab.ResumeLayout(false);
            this.tableLayoutPanelGeneralTab.PerformLayout();
            this.tableLayoutPanelGeneral.ResumeLayout(false);
            this.tableLayoutPanelGeneral.PerformLayout();
            this.tabPageCallbackRequests.ResumeLayout(false);
            this.tabPageCallbackRequests.PerformLayout();
            this.tabPageSpeechRecognition.ResumeLayout(false);
            this.tabPageSpeechRecognition.PerformLayout();
            this.tableLayoutPanelASR.ResumeLayout(false);
            this.tableLayoutPanelASR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownServerPortASR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownClientPortASR)).EndInit();
            this.tabPageTextToSpeech.ResumeLayout(false);
            this.tableLayoutPanelTTS.ResumeLayout(false);
            this.tableLayoutPanelTTS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownServerPortTTS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownClientPortTTS)).EndInit();
            this.tabPageCaseManagment.ResumeLayout(false);
            this.tableLayoutPanelCaseManagement.ResumeLayout(false);
            this.tableLayoutPanelCaseManagement.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDaysBeforeResolvingCasesWaitingForCustomerInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDaysBeforeClosingResolvedCases)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxDaysToSearchBackForReusableOpenCase)).EndInit();
            this.ResumeLayout(false);

		}

        private CheckBox checkBoxEnableChat;
        private Label labelChatCaution;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlMain;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageGeneral;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageSpeechRecognition;
        private TableLayoutPanel tableLayoutPanelGeneralTab;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageCallbackRequests;
        private Label mDefaultServerLabel;
        private CallbackSettingPage mCallbackSettingPage;


        protected Controls.EntityCollectionControl ucServers;
        private CheckBox cbIsAgentGreetingEnabled;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageTextToSpeech;
        private TableLayoutPanel tableLayoutPanelTTS;
        private Label labelClientPortTTS;
        private Label labelServerPortTTS;
        private TextBox textBoxIPAddressTTS;
        private Label labelIpAddressTTS;
        private jaltaRen.CustomControls.GroupingFilteredList gflTTSVoices;
        private Label labelTTSVoices;
        private NumericUpDown numericUpDownServerPortTTS;
        private NumericUpDown numericUpDownClientPortTTS;
        private TableLayoutPanel tableLayoutPanelASR;
        private Label labelClientPortASR;
        private Label labelServerPortASR;
        private TextBox textBoxIPAddressASR;
        private Label labelIpAddressASR;
        private NumericUpDown numericUpDownServerPortASR;
        private NumericUpDown numericUpDownClientPortASR;
        private TableLayoutPanel tableLayoutPanelGeneral;
        private ComboBox comboBoxTimeZone;
        private ComboBox comboBoxSiteLanguage;
        private Label labelTimeZone;
        private Label labelSiteLanguage;
        private Label labelSiteLanguageNotification;
        private Label labelSiteName;
        private TextBox textBoxSiteName;
        private CheckBox checkBoxReasonCode;
        private Label labelVwmLicenseType;
        private ComboBox comboBoxVwmLicenseType;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageCaseManagment;
        private TableLayoutPanel tableLayoutPanelCaseManagement;
        private NumericUpDown numericUpDownDaysBeforeResolvingCasesWaitingForCustomerInput;
        private Label lblMaxDaysToSearchBackForReusableOpenCase;
        private Label lblDaysBeforeClosingResolvedCases;
        private Label lblDaysBeforeResolvingCasesWaitingForCustomerInput;
        private NumericUpDown numericUpDownDaysBeforeClosingResolvedCases;
        private NumericUpDown numericUpDownMaxDaysToSearchBackForReusableOpenCase;
	}
}
