using YourSiteExplorer.Controls;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    partial class SMTPServerPage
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMTPServerPage));
            Syncfusion.Windows.Forms.BannerTextInfo bannerTextInfo1 = new Syncfusion.Windows.Forms.BannerTextInfo();
            Syncfusion.Windows.Forms.BannerTextInfo bannerTextInfo2 = new Syncfusion.Windows.Forms.BannerTextInfo();
            Syncfusion.Windows.Forms.BannerTextInfo bannerTextInfo3 = new Syncfusion.Windows.Forms.BannerTextInfo();
            Syncfusion.Windows.Forms.BannerTextInfo bannerTextInfo4 = new Syncfusion.Windows.Forms.BannerTextInfo();
            Syncfusion.Windows.Forms.BannerTextInfo bannerTextInfo5 = new Syncfusion.Windows.Forms.BannerTextInfo();
            Syncfusion.Windows.Forms.BannerTextInfo bannerTextInfo6 = new Syncfusion.Windows.Forms.BannerTextInfo();
            Syncfusion.Windows.Forms.BannerTextInfo bannerTextInfo7 = new Syncfusion.Windows.Forms.BannerTextInfo();
            this.progressBarTestOutgoingConnection = new System.Windows.Forms.ProgressBar();
            this.groupBoxLogonInformation = new System.Windows.Forms.GroupBox();
            this.logonInfoLayout = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxSMTPAuthenticationRequired = new System.Windows.Forms.CheckBox();
            this.textBoxDomain = new System.Windows.Forms.TextBox();
            this.labelUserName = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.labelDomain = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.groupBoxUserInformation = new System.Windows.Forms.GroupBox();
            this.userInfoPanel = new System.Windows.Forms.TableLayoutPanel();
            this.labelFromName = new System.Windows.Forms.Label();
            this.textBoxFromEmailAddress = new System.Windows.Forms.TextBox();
            this.textBoxFromName = new System.Windows.Forms.TextBox();
            this.labelFromEmailAddress = new System.Windows.Forms.Label();
            this.lblAliases = new System.Windows.Forms.Label();
            this.textBoxAliases = new System.Windows.Forms.TextBox();
            this.groupBoxServerInformation = new System.Windows.Forms.GroupBox();
            this.serverInfoLayout = new System.Windows.Forms.TableLayoutPanel();
            this.labelName = new System.Windows.Forms.Label();
            this.numericUpDownOutgoingConnectionTimeout = new System.Windows.Forms.NumericUpDown();
            this.labelSMTPPort = new System.Windows.Forms.Label();
            this.numericUpDownSMTPPort = new System.Windows.Forms.NumericUpDown();
            this.textBoxSMTPMailServer = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBoxSSL = new System.Windows.Forms.CheckBox();
            this.labelOutgoingServerProtocol = new System.Windows.Forms.Label();
            this.comboBoxOutgoingServerProtocol = new System.Windows.Forms.ComboBox();
            this.groupBoxIncomingServerInfo = new System.Windows.Forms.GroupBox();
            this.inServerLayout = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxTLS = new System.Windows.Forms.CheckBox();
            this.textBoxIncommingFolder = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ddlServerProtocol = new System.Windows.Forms.ComboBox();
            this.numericUpDownIncommingConnectionTimeout = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtIncommingServer = new System.Windows.Forms.TextBox();
            this.numericUpDownIncommingPort = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonAdvTestOutgoingConnection = new Syncfusion.Windows.Forms.ButtonAdv();
            this.groupBoxIncomingLogonInfo = new System.Windows.Forms.GroupBox();
            this.inLogonInfoLayout = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxIncommingLogonSameAsOutgoing = new System.Windows.Forms.CheckBox();
            this.textBoxIncommingDomain = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxIncommingPassword = new System.Windows.Forms.TextBox();
            this.textBoxIncommingUsername = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.progressBarTestIncomingConnection = new System.Windows.Forms.ProgressBar();
            this.buttonAdvTestIncomingConnection = new Syncfusion.Windows.Forms.ButtonAdv();
            this.tabControlMain = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageOutgoing = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.outgoingLayout = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanelTestOutgoingConnection = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanelTestOutgoingConnection = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxEnableRebexTestOutgoingConnectionLogs = new System.Windows.Forms.CheckBox();
            this.tabPageIncoming = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.incomingLayout = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanelTestIncomingConnection = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanelTestIncomingConnection = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxEnableRebexTestIncomingConnectionLogs = new System.Windows.Forms.CheckBox();
            this.tabPageAdvOAuth = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.flowLayoutPanelOAuth = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBoxOAuthUserInformation = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelOAuthUserInformation = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxOAuthFromName = new System.Windows.Forms.TextBox();
            this.labelOAuthAliases = new System.Windows.Forms.Label();
            this.labelOAuthFromName = new System.Windows.Forms.Label();
            this.labelOAuthFromEmailAddress = new System.Windows.Forms.Label();
            this.textBoxOAuthFromEmailAddress = new System.Windows.Forms.TextBox();
            this.textBoxOAuthAliases = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelOAuthGmailServerInformation = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBoxOAuthGmailServerInformation = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelOAuthGmailServerInformation = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxOAuthServiceAccountKey = new System.Windows.Forms.TextBox();
            this.labelOAuthGmailUsername = new System.Windows.Forms.Label();
            this.labelOAuthServiceAccountKey = new System.Windows.Forms.Label();
            this.textBoxOAuthGmailUsername = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelOAuthMicrosoftServerInformation = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBoxOAuthMicrosoftServerInformation = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelOAuthMicrosoftServerInformation = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxOAuthMicrosoftUsername = new System.Windows.Forms.TextBox();
            this.labelOAuthClientSecret = new System.Windows.Forms.Label();
            this.labelOAuthMicrosoftUsername = new System.Windows.Forms.Label();
            this.textBoxOAuthClientSecret = new System.Windows.Forms.TextBox();
            this.labelOAuthServer = new System.Windows.Forms.Label();
            this.labelOAuthClientId = new System.Windows.Forms.Label();
            this.textBoxOAuthClientId = new System.Windows.Forms.TextBox();
            this.labelOAuthTenantId = new System.Windows.Forms.Label();
            this.textBoxOAuthTenantId = new System.Windows.Forms.TextBox();
            this.textBoxOAuthServer = new System.Windows.Forms.TextBox();
            this.groupBoxOAuthServerSettings = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelOAuthIncomingConnectionTimeout = new System.Windows.Forms.Label();
            this.labelOAuthOutgoingConnectionTimeout = new System.Windows.Forms.Label();
            this.labelOAuthIncomingFolder = new System.Windows.Forms.Label();
            this.textBoxOAuthIncomingFolder = new System.Windows.Forms.TextBox();
            this.numericUpDownOAuthIncomingConnectionTimeout = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownOAuthOutgoingConnectionTimeout = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanelOAuthConnection = new System.Windows.Forms.TableLayoutPanel();
            this.buttonAdvTestRebexOAuthIncomingConnection = new Syncfusion.Windows.Forms.ButtonAdv();
            this.buttonAdvTestRebexOAuthOutgoingConnection = new Syncfusion.Windows.Forms.ButtonAdv();
            this.progressBarRebexOAuthOutgoingConnection = new System.Windows.Forms.ProgressBar();
            this.progressBarRebexOAuthIncomingConnection = new System.Windows.Forms.ProgressBar();
            this.checkBoxEnableRebexOAuthTestOutgoingConnectionLogs = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableRebexOAuthTestIncomingConnectionLogs = new System.Windows.Forms.CheckBox();
            this.bannerTextProvider1 = new Syncfusion.Windows.Forms.BannerTextProvider(this.components);
            this.entityCollectionAliases = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.entityCollectionOAuthAliases = new YourSiteExplorer.Controls.EntityCollectionControl();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.groupBoxLogonInformation.SuspendLayout();
            this.logonInfoLayout.SuspendLayout();
            this.groupBoxUserInformation.SuspendLayout();
            this.userInfoPanel.SuspendLayout();
            this.groupBoxServerInformation.SuspendLayout();
            this.serverInfoLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOutgoingConnectionTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSMTPPort)).BeginInit();
            this.groupBoxIncomingServerInfo.SuspendLayout();
            this.inServerLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIncommingConnectionTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIncommingPort)).BeginInit();
            this.groupBoxIncomingLogonInfo.SuspendLayout();
            this.inLogonInfoLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).BeginInit();
            this.tabControlMain.SuspendLayout();
            this.tabPageOutgoing.SuspendLayout();
            this.outgoingLayout.SuspendLayout();
            this.flowLayoutPanelTestOutgoingConnection.SuspendLayout();
            this.tableLayoutPanelTestOutgoingConnection.SuspendLayout();
            this.tabPageIncoming.SuspendLayout();
            this.incomingLayout.SuspendLayout();
            this.flowLayoutPanelTestIncomingConnection.SuspendLayout();
            this.tableLayoutPanelTestIncomingConnection.SuspendLayout();
            this.tabPageAdvOAuth.SuspendLayout();
            this.flowLayoutPanelOAuth.SuspendLayout();
            this.groupBoxOAuthUserInformation.SuspendLayout();
            this.tableLayoutPanelOAuthUserInformation.SuspendLayout();
            this.flowLayoutPanelOAuthGmailServerInformation.SuspendLayout();
            this.groupBoxOAuthGmailServerInformation.SuspendLayout();
            this.tableLayoutPanelOAuthGmailServerInformation.SuspendLayout();
            this.flowLayoutPanelOAuthMicrosoftServerInformation.SuspendLayout();
            this.groupBoxOAuthMicrosoftServerInformation.SuspendLayout();
            this.tableLayoutPanelOAuthMicrosoftServerInformation.SuspendLayout();
            this.groupBoxOAuthServerSettings.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOAuthIncomingConnectionTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOAuthOutgoingConnectionTimeout)).BeginInit();
            this.tableLayoutPanelOAuthConnection.SuspendLayout();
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
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.LeftBottom;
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
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Controls.Add(this.tabControlMain);
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            // 
            // progressBarTestOutgoingConnection
            // 
            resources.ApplyResources(this.progressBarTestOutgoingConnection, "progressBarTestOutgoingConnection");
            this.progressBarTestOutgoingConnection.Cursor = System.Windows.Forms.Cursors.Default;
            this.progressBarTestOutgoingConnection.Name = "progressBarTestOutgoingConnection";
            this.progressBarTestOutgoingConnection.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // groupBoxLogonInformation
            // 
            resources.ApplyResources(this.groupBoxLogonInformation, "groupBoxLogonInformation");
            this.groupBoxLogonInformation.Controls.Add(this.logonInfoLayout);
            this.groupBoxLogonInformation.Cursor = System.Windows.Forms.Cursors.Default;
            this.groupBoxLogonInformation.Name = "groupBoxLogonInformation";
            this.groupBoxLogonInformation.TabStop = false;
            // 
            // logonInfoLayout
            // 
            resources.ApplyResources(this.logonInfoLayout, "logonInfoLayout");
            this.logonInfoLayout.Controls.Add(this.checkBoxSMTPAuthenticationRequired, 0, 0);
            this.logonInfoLayout.Controls.Add(this.textBoxDomain, 1, 3);
            this.logonInfoLayout.Controls.Add(this.labelUserName, 0, 1);
            this.logonInfoLayout.Controls.Add(this.textBoxPassword, 1, 2);
            this.logonInfoLayout.Controls.Add(this.textBoxUsername, 1, 1);
            this.logonInfoLayout.Controls.Add(this.labelDomain, 0, 3);
            this.logonInfoLayout.Controls.Add(this.labelPassword, 0, 2);
            this.logonInfoLayout.Name = "logonInfoLayout";
            // 
            // checkBoxSMTPAuthenticationRequired
            // 
            resources.ApplyResources(this.checkBoxSMTPAuthenticationRequired, "checkBoxSMTPAuthenticationRequired");
            this.logonInfoLayout.SetColumnSpan(this.checkBoxSMTPAuthenticationRequired, 2);
            this.checkBoxSMTPAuthenticationRequired.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkBoxSMTPAuthenticationRequired.Name = "checkBoxSMTPAuthenticationRequired";
            this.checkBoxSMTPAuthenticationRequired.UseVisualStyleBackColor = true;
            this.checkBoxSMTPAuthenticationRequired.CheckedChanged += new System.EventHandler(this.CheckBoxSMTPAuthenticationRequiredCheckedChanged);
            // 
            // textBoxDomain
            // 
            resources.ApplyResources(this.textBoxDomain, "textBoxDomain");
            this.textBoxDomain.Name = "textBoxDomain";
            this.textBoxDomain.TextChanged += new System.EventHandler(this.TextBoxDomainTextChanged);
            // 
            // labelUserName
            // 
            resources.ApplyResources(this.labelUserName, "labelUserName");
            this.labelUserName.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelUserName.Name = "labelUserName";
            // 
            // textBoxPassword
            // 
            resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.TextChanged += new System.EventHandler(this.TextBoxPasswordTextChanged);
            // 
            // textBoxUsername
            // 
            resources.ApplyResources(this.textBoxUsername, "textBoxUsername");
            bannerTextInfo1.Visible = true;
            this.bannerTextProvider1.SetBannerText(this.textBoxUsername, bannerTextInfo1);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.TextChanged += new System.EventHandler(this.TextBoxUsernameTextChanged);
            // 
            // labelDomain
            // 
            resources.ApplyResources(this.labelDomain, "labelDomain");
            this.labelDomain.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelDomain.Name = "labelDomain";
            // 
            // labelPassword
            // 
            resources.ApplyResources(this.labelPassword, "labelPassword");
            this.labelPassword.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelPassword.Name = "labelPassword";
            // 
            // groupBoxUserInformation
            // 
            resources.ApplyResources(this.groupBoxUserInformation, "groupBoxUserInformation");
            this.groupBoxUserInformation.Controls.Add(this.userInfoPanel);
            this.groupBoxUserInformation.Cursor = System.Windows.Forms.Cursors.Default;
            this.groupBoxUserInformation.Name = "groupBoxUserInformation";
            this.groupBoxUserInformation.TabStop = false;
            // 
            // userInfoPanel
            // 
            resources.ApplyResources(this.userInfoPanel, "userInfoPanel");
            this.userInfoPanel.Controls.Add(this.labelFromName, 0, 0);
            this.userInfoPanel.Controls.Add(this.textBoxFromEmailAddress, 1, 1);
            this.userInfoPanel.Controls.Add(this.textBoxFromName, 1, 0);
            this.userInfoPanel.Controls.Add(this.labelFromEmailAddress, 0, 1);
            this.userInfoPanel.Controls.Add(this.lblAliases, 0, 2);
            this.userInfoPanel.Controls.Add(this.textBoxAliases, 1, 2);
            this.userInfoPanel.Name = "userInfoPanel";
            // 
            // labelFromName
            // 
            resources.ApplyResources(this.labelFromName, "labelFromName");
            this.labelFromName.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelFromName.Name = "labelFromName";
            // 
            // textBoxFromEmailAddress
            // 
            resources.ApplyResources(this.textBoxFromEmailAddress, "textBoxFromEmailAddress");
            bannerTextInfo2.Visible = true;
            this.bannerTextProvider1.SetBannerText(this.textBoxFromEmailAddress, bannerTextInfo2);
            this.textBoxFromEmailAddress.Name = "textBoxFromEmailAddress";
            // 
            // textBoxFromName
            // 
            resources.ApplyResources(this.textBoxFromName, "textBoxFromName");
            this.textBoxFromName.Name = "textBoxFromName";
            // 
            // labelFromEmailAddress
            // 
            resources.ApplyResources(this.labelFromEmailAddress, "labelFromEmailAddress");
            this.labelFromEmailAddress.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelFromEmailAddress.Name = "labelFromEmailAddress";
            // 
            // lblAliases
            // 
            resources.ApplyResources(this.lblAliases, "lblAliases");
            this.lblAliases.Name = "lblAliases";
            // 
            // textBoxAliases
            // 
            resources.ApplyResources(this.textBoxAliases, "textBoxAliases");
            this.textBoxAliases.Name = "textBoxAliases";
            // 
            // groupBoxServerInformation
            // 
            resources.ApplyResources(this.groupBoxServerInformation, "groupBoxServerInformation");
            this.groupBoxServerInformation.Controls.Add(this.serverInfoLayout);
            this.groupBoxServerInformation.Cursor = System.Windows.Forms.Cursors.Default;
            this.groupBoxServerInformation.Name = "groupBoxServerInformation";
            this.groupBoxServerInformation.TabStop = false;
            // 
            // serverInfoLayout
            // 
            resources.ApplyResources(this.serverInfoLayout, "serverInfoLayout");
            this.serverInfoLayout.Controls.Add(this.labelName, 0, 2);
            this.serverInfoLayout.Controls.Add(this.numericUpDownOutgoingConnectionTimeout, 1, 4);
            this.serverInfoLayout.Controls.Add(this.labelSMTPPort, 0, 3);
            this.serverInfoLayout.Controls.Add(this.numericUpDownSMTPPort, 1, 3);
            this.serverInfoLayout.Controls.Add(this.textBoxSMTPMailServer, 1, 2);
            this.serverInfoLayout.Controls.Add(this.label6, 0, 4);
            this.serverInfoLayout.Controls.Add(this.checkBoxSSL, 0, 0);
            this.serverInfoLayout.Controls.Add(this.labelOutgoingServerProtocol, 0, 1);
            this.serverInfoLayout.Controls.Add(this.comboBoxOutgoingServerProtocol, 1, 1);
            this.serverInfoLayout.Name = "serverInfoLayout";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelName.Name = "labelName";
            // 
            // numericUpDownOutgoingConnectionTimeout
            // 
            resources.ApplyResources(this.numericUpDownOutgoingConnectionTimeout, "numericUpDownOutgoingConnectionTimeout");
            this.numericUpDownOutgoingConnectionTimeout.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.numericUpDownOutgoingConnectionTimeout.Cursor = System.Windows.Forms.Cursors.Default;
            this.numericUpDownOutgoingConnectionTimeout.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownOutgoingConnectionTimeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownOutgoingConnectionTimeout.Name = "numericUpDownOutgoingConnectionTimeout";
            this.numericUpDownOutgoingConnectionTimeout.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // labelSMTPPort
            // 
            resources.ApplyResources(this.labelSMTPPort, "labelSMTPPort");
            this.labelSMTPPort.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelSMTPPort.Name = "labelSMTPPort";
            // 
            // numericUpDownSMTPPort
            // 
            resources.ApplyResources(this.numericUpDownSMTPPort, "numericUpDownSMTPPort");
            this.numericUpDownSMTPPort.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.numericUpDownSMTPPort.Cursor = System.Windows.Forms.Cursors.Default;
            this.numericUpDownSMTPPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownSMTPPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSMTPPort.Name = "numericUpDownSMTPPort";
            this.numericUpDownSMTPPort.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // textBoxSMTPMailServer
            // 
            resources.ApplyResources(this.textBoxSMTPMailServer, "textBoxSMTPMailServer");
            bannerTextInfo3.Visible = true;
            this.bannerTextProvider1.SetBannerText(this.textBoxSMTPMailServer, bannerTextInfo3);
            this.textBoxSMTPMailServer.Name = "textBoxSMTPMailServer";
            this.textBoxSMTPMailServer.TextChanged += new System.EventHandler(this.SmtpMailServerNameChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Cursor = System.Windows.Forms.Cursors.Default;
            this.label6.Name = "label6";
            // 
            // checkBoxSSL
            // 
            resources.ApplyResources(this.checkBoxSSL, "checkBoxSSL");
            this.checkBoxSSL.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkBoxSSL.Name = "checkBoxSSL";
            this.checkBoxSSL.UseVisualStyleBackColor = true;
            this.checkBoxSSL.CheckedChanged += new System.EventHandler(this.checkBoxSSL_CheckedChanged);
            // 
            // labelOutgoingServerProtocol
            // 
            resources.ApplyResources(this.labelOutgoingServerProtocol, "labelOutgoingServerProtocol");
            this.labelOutgoingServerProtocol.Name = "labelOutgoingServerProtocol";
            // 
            // comboBoxOutgoingServerProtocol
            // 
            resources.ApplyResources(this.comboBoxOutgoingServerProtocol, "comboBoxOutgoingServerProtocol");
            this.comboBoxOutgoingServerProtocol.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboBoxOutgoingServerProtocol.FormattingEnabled = true;
            this.comboBoxOutgoingServerProtocol.Name = "comboBoxOutgoingServerProtocol";
            this.comboBoxOutgoingServerProtocol.SelectedIndexChanged += new System.EventHandler(this.OutgoingServerProtocolSelectedIndexChanged);
            // 
            // groupBoxIncomingServerInfo
            // 
            resources.ApplyResources(this.groupBoxIncomingServerInfo, "groupBoxIncomingServerInfo");
            this.groupBoxIncomingServerInfo.Controls.Add(this.inServerLayout);
            this.groupBoxIncomingServerInfo.Cursor = System.Windows.Forms.Cursors.Default;
            this.groupBoxIncomingServerInfo.Name = "groupBoxIncomingServerInfo";
            this.groupBoxIncomingServerInfo.TabStop = false;
            // 
            // inServerLayout
            // 
            resources.ApplyResources(this.inServerLayout, "inServerLayout");
            this.inServerLayout.Controls.Add(this.checkBoxTLS, 0, 0);
            this.inServerLayout.Controls.Add(this.textBoxIncommingFolder, 1, 5);
            this.inServerLayout.Controls.Add(this.label1, 0, 1);
            this.inServerLayout.Controls.Add(this.label5, 0, 5);
            this.inServerLayout.Controls.Add(this.ddlServerProtocol, 1, 1);
            this.inServerLayout.Controls.Add(this.numericUpDownIncommingConnectionTimeout, 1, 4);
            this.inServerLayout.Controls.Add(this.label2, 0, 2);
            this.inServerLayout.Controls.Add(this.label4, 0, 4);
            this.inServerLayout.Controls.Add(this.txtIncommingServer, 1, 2);
            this.inServerLayout.Controls.Add(this.numericUpDownIncommingPort, 1, 3);
            this.inServerLayout.Controls.Add(this.label3, 0, 3);
            this.inServerLayout.Name = "inServerLayout";
            // 
            // checkBoxTLS
            // 
            resources.ApplyResources(this.checkBoxTLS, "checkBoxTLS");
            this.inServerLayout.SetColumnSpan(this.checkBoxTLS, 2);
            this.checkBoxTLS.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkBoxTLS.Name = "checkBoxTLS";
            this.checkBoxTLS.UseVisualStyleBackColor = true;
            this.checkBoxTLS.CheckedChanged += new System.EventHandler(this.CheckBoxTslCheckedChanged);
            // 
            // textBoxIncommingFolder
            // 
            resources.ApplyResources(this.textBoxIncommingFolder, "textBoxIncommingFolder");
            bannerTextInfo4.Visible = true;
            this.bannerTextProvider1.SetBannerText(this.textBoxIncommingFolder, bannerTextInfo4);
            this.textBoxIncommingFolder.Name = "textBoxIncommingFolder";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.label1.Name = "label1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Cursor = System.Windows.Forms.Cursors.Default;
            this.label5.Name = "label5";
            // 
            // ddlServerProtocol
            // 
            resources.ApplyResources(this.ddlServerProtocol, "ddlServerProtocol");
            this.ddlServerProtocol.Cursor = System.Windows.Forms.Cursors.Default;
            this.ddlServerProtocol.FormattingEnabled = true;
            this.ddlServerProtocol.Name = "ddlServerProtocol";
            this.ddlServerProtocol.SelectedIndexChanged += new System.EventHandler(this.ServerProtocolSelectedIndexChanged);
            // 
            // numericUpDownIncommingConnectionTimeout
            // 
            resources.ApplyResources(this.numericUpDownIncommingConnectionTimeout, "numericUpDownIncommingConnectionTimeout");
            this.numericUpDownIncommingConnectionTimeout.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.numericUpDownIncommingConnectionTimeout.Cursor = System.Windows.Forms.Cursors.Default;
            this.numericUpDownIncommingConnectionTimeout.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownIncommingConnectionTimeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownIncommingConnectionTimeout.Name = "numericUpDownIncommingConnectionTimeout";
            this.numericUpDownIncommingConnectionTimeout.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Cursor = System.Windows.Forms.Cursors.Default;
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Cursor = System.Windows.Forms.Cursors.Default;
            this.label4.Name = "label4";
            // 
            // txtIncommingServer
            // 
            resources.ApplyResources(this.txtIncommingServer, "txtIncommingServer");
            bannerTextInfo5.Visible = true;
            this.bannerTextProvider1.SetBannerText(this.txtIncommingServer, bannerTextInfo5);
            this.txtIncommingServer.Name = "txtIncommingServer";
            this.txtIncommingServer.TextChanged += new System.EventHandler(this.TxtIncommingServerTextChanged);
            // 
            // numericUpDownIncommingPort
            // 
            resources.ApplyResources(this.numericUpDownIncommingPort, "numericUpDownIncommingPort");
            this.numericUpDownIncommingPort.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.numericUpDownIncommingPort.Cursor = System.Windows.Forms.Cursors.Default;
            this.numericUpDownIncommingPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownIncommingPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownIncommingPort.Name = "numericUpDownIncommingPort";
            this.numericUpDownIncommingPort.Value = new decimal(new int[] {
            143,
            0,
            0,
            0});
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Cursor = System.Windows.Forms.Cursors.Default;
            this.label3.Name = "label3";
            // 
            // buttonAdvTestOutgoingConnection
            // 
            resources.ApplyResources(this.buttonAdvTestOutgoingConnection, "buttonAdvTestOutgoingConnection");
            this.buttonAdvTestOutgoingConnection.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.buttonAdvTestOutgoingConnection.Cursor = System.Windows.Forms.Cursors.Default;
            this.buttonAdvTestOutgoingConnection.Name = "buttonAdvTestOutgoingConnection";
            this.buttonAdvTestOutgoingConnection.UseVisualStyle = true;
            this.buttonAdvTestOutgoingConnection.Click += new System.EventHandler(this.ButtonOutgoingTestEmailClick);
            // 
            // groupBoxIncomingLogonInfo
            // 
            resources.ApplyResources(this.groupBoxIncomingLogonInfo, "groupBoxIncomingLogonInfo");
            this.groupBoxIncomingLogonInfo.Controls.Add(this.inLogonInfoLayout);
            this.groupBoxIncomingLogonInfo.Cursor = System.Windows.Forms.Cursors.Default;
            this.groupBoxIncomingLogonInfo.Name = "groupBoxIncomingLogonInfo";
            this.groupBoxIncomingLogonInfo.TabStop = false;
            // 
            // inLogonInfoLayout
            // 
            resources.ApplyResources(this.inLogonInfoLayout, "inLogonInfoLayout");
            this.inLogonInfoLayout.Controls.Add(this.checkBoxIncommingLogonSameAsOutgoing, 0, 0);
            this.inLogonInfoLayout.Controls.Add(this.textBoxIncommingDomain, 1, 3);
            this.inLogonInfoLayout.Controls.Add(this.label8, 0, 1);
            this.inLogonInfoLayout.Controls.Add(this.textBoxIncommingPassword, 1, 2);
            this.inLogonInfoLayout.Controls.Add(this.textBoxIncommingUsername, 1, 1);
            this.inLogonInfoLayout.Controls.Add(this.label7, 0, 3);
            this.inLogonInfoLayout.Controls.Add(this.label9, 0, 2);
            this.inLogonInfoLayout.Name = "inLogonInfoLayout";
            // 
            // checkBoxIncommingLogonSameAsOutgoing
            // 
            resources.ApplyResources(this.checkBoxIncommingLogonSameAsOutgoing, "checkBoxIncommingLogonSameAsOutgoing");
            this.inLogonInfoLayout.SetColumnSpan(this.checkBoxIncommingLogonSameAsOutgoing, 2);
            this.checkBoxIncommingLogonSameAsOutgoing.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkBoxIncommingLogonSameAsOutgoing.Name = "checkBoxIncommingLogonSameAsOutgoing";
            this.checkBoxIncommingLogonSameAsOutgoing.UseVisualStyleBackColor = true;
            this.checkBoxIncommingLogonSameAsOutgoing.CheckedChanged += new System.EventHandler(this.CheckBoxIncommingLogonSameAsOutgoingCheckedChanged);
            // 
            // textBoxIncommingDomain
            // 
            resources.ApplyResources(this.textBoxIncommingDomain, "textBoxIncommingDomain");
            this.textBoxIncommingDomain.Name = "textBoxIncommingDomain";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Cursor = System.Windows.Forms.Cursors.Default;
            this.label8.Name = "label8";
            // 
            // textBoxIncommingPassword
            // 
            resources.ApplyResources(this.textBoxIncommingPassword, "textBoxIncommingPassword");
            this.textBoxIncommingPassword.Name = "textBoxIncommingPassword";
            // 
            // textBoxIncommingUsername
            // 
            resources.ApplyResources(this.textBoxIncommingUsername, "textBoxIncommingUsername");
            bannerTextInfo6.Visible = true;
            this.bannerTextProvider1.SetBannerText(this.textBoxIncommingUsername, bannerTextInfo6);
            this.textBoxIncommingUsername.Name = "textBoxIncommingUsername";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Cursor = System.Windows.Forms.Cursors.Default;
            this.label7.Name = "label7";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Cursor = System.Windows.Forms.Cursors.Default;
            this.label9.Name = "label9";
            // 
            // progressBarTestIncomingConnection
            // 
            resources.ApplyResources(this.progressBarTestIncomingConnection, "progressBarTestIncomingConnection");
            this.progressBarTestIncomingConnection.Cursor = System.Windows.Forms.Cursors.Default;
            this.progressBarTestIncomingConnection.Name = "progressBarTestIncomingConnection";
            this.progressBarTestIncomingConnection.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // buttonAdvTestIncomingConnection
            // 
            this.buttonAdvTestIncomingConnection.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.buttonAdvTestIncomingConnection.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.buttonAdvTestIncomingConnection, "buttonAdvTestIncomingConnection");
            this.buttonAdvTestIncomingConnection.Name = "buttonAdvTestIncomingConnection";
            this.buttonAdvTestIncomingConnection.UseVisualStyle = true;
            this.buttonAdvTestIncomingConnection.Click += new System.EventHandler(this.ButtonIncomingTestEmailClick);
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageOutgoing);
            this.tabControlMain.Controls.Add(this.tabPageIncoming);
            this.tabControlMain.Controls.Add(this.tabPageAdvOAuth);
            resources.ApplyResources(this.tabControlMain, "tabControlMain");
            this.tabControlMain.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlMain.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            // 
            // tabPageOutgoing
            // 
            resources.ApplyResources(this.tabPageOutgoing, "tabPageOutgoing");
            this.tabPageOutgoing.Controls.Add(this.outgoingLayout);
            this.tabPageOutgoing.Image = null;
            this.tabPageOutgoing.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageOutgoing.Name = "tabPageOutgoing";
            this.tabPageOutgoing.ShowCloseButton = true;
            this.tabPageOutgoing.ThemesEnabled = false;
            // 
            // outgoingLayout
            // 
            resources.ApplyResources(this.outgoingLayout, "outgoingLayout");
            this.outgoingLayout.Controls.Add(this.flowLayoutPanelTestOutgoingConnection, 0, 3);
            this.outgoingLayout.Controls.Add(this.groupBoxServerInformation, 0, 0);
            this.outgoingLayout.Controls.Add(this.groupBoxLogonInformation, 0, 2);
            this.outgoingLayout.Controls.Add(this.groupBoxUserInformation, 0, 1);
            this.outgoingLayout.Name = "outgoingLayout";
            // 
            // flowLayoutPanelTestOutgoingConnection
            // 
            resources.ApplyResources(this.flowLayoutPanelTestOutgoingConnection, "flowLayoutPanelTestOutgoingConnection");
            this.flowLayoutPanelTestOutgoingConnection.Controls.Add(this.tableLayoutPanelTestOutgoingConnection);
            this.flowLayoutPanelTestOutgoingConnection.Name = "flowLayoutPanelTestOutgoingConnection";
            // 
            // tableLayoutPanelTestOutgoingConnection
            // 
            resources.ApplyResources(this.tableLayoutPanelTestOutgoingConnection, "tableLayoutPanelTestOutgoingConnection");
            this.tableLayoutPanelTestOutgoingConnection.Controls.Add(this.buttonAdvTestOutgoingConnection, 0, 0);
            this.tableLayoutPanelTestOutgoingConnection.Controls.Add(this.checkBoxEnableRebexTestOutgoingConnectionLogs, 2, 0);
            this.tableLayoutPanelTestOutgoingConnection.Controls.Add(this.progressBarTestOutgoingConnection, 1, 0);
            this.tableLayoutPanelTestOutgoingConnection.Name = "tableLayoutPanelTestOutgoingConnection";
            // 
            // checkBoxEnableRebexTestOutgoingConnectionLogs
            // 
            resources.ApplyResources(this.checkBoxEnableRebexTestOutgoingConnectionLogs, "checkBoxEnableRebexTestOutgoingConnectionLogs");
            this.checkBoxEnableRebexTestOutgoingConnectionLogs.Name = "checkBoxEnableRebexTestOutgoingConnectionLogs";
            this.checkBoxEnableRebexTestOutgoingConnectionLogs.UseVisualStyleBackColor = false;
            // 
            // tabPageIncoming
            // 
            resources.ApplyResources(this.tabPageIncoming, "tabPageIncoming");
            this.tabPageIncoming.Controls.Add(this.incomingLayout);
            this.tabPageIncoming.Image = null;
            this.tabPageIncoming.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageIncoming.Name = "tabPageIncoming";
            this.tabPageIncoming.ShowCloseButton = true;
            this.tabPageIncoming.ThemesEnabled = false;
            // 
            // incomingLayout
            // 
            resources.ApplyResources(this.incomingLayout, "incomingLayout");
            this.incomingLayout.Controls.Add(this.groupBoxIncomingServerInfo, 0, 1);
            this.incomingLayout.Controls.Add(this.flowLayoutPanelTestIncomingConnection, 0, 3);
            this.incomingLayout.Controls.Add(this.groupBoxIncomingLogonInfo, 0, 2);
            this.incomingLayout.Name = "incomingLayout";
            // 
            // flowLayoutPanelTestIncomingConnection
            // 
            resources.ApplyResources(this.flowLayoutPanelTestIncomingConnection, "flowLayoutPanelTestIncomingConnection");
            this.flowLayoutPanelTestIncomingConnection.Controls.Add(this.tableLayoutPanelTestIncomingConnection);
            this.flowLayoutPanelTestIncomingConnection.Name = "flowLayoutPanelTestIncomingConnection";
            // 
            // tableLayoutPanelTestIncomingConnection
            // 
            resources.ApplyResources(this.tableLayoutPanelTestIncomingConnection, "tableLayoutPanelTestIncomingConnection");
            this.tableLayoutPanelTestIncomingConnection.Controls.Add(this.buttonAdvTestIncomingConnection, 0, 0);
            this.tableLayoutPanelTestIncomingConnection.Controls.Add(this.checkBoxEnableRebexTestIncomingConnectionLogs, 2, 0);
            this.tableLayoutPanelTestIncomingConnection.Controls.Add(this.progressBarTestIncomingConnection, 1, 0);
            this.tableLayoutPanelTestIncomingConnection.Name = "tableLayoutPanelTestIncomingConnection";
            // 
            // checkBoxEnableRebexTestIncomingConnectionLogs
            // 
            resources.ApplyResources(this.checkBoxEnableRebexTestIncomingConnectionLogs, "checkBoxEnableRebexTestIncomingConnectionLogs");
            this.checkBoxEnableRebexTestIncomingConnectionLogs.Name = "checkBoxEnableRebexTestIncomingConnectionLogs";
            this.checkBoxEnableRebexTestIncomingConnectionLogs.UseVisualStyleBackColor = true;
            // 
            // tabPageAdvOAuth
            // 
            resources.ApplyResources(this.tabPageAdvOAuth, "tabPageAdvOAuth");
            this.tabPageAdvOAuth.Controls.Add(this.flowLayoutPanelOAuth);
            this.tabPageAdvOAuth.Image = null;
            this.tabPageAdvOAuth.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageAdvOAuth.Name = "tabPageAdvOAuth";
            this.tabPageAdvOAuth.ShowCloseButton = true;
            this.tabPageAdvOAuth.ThemesEnabled = false;
            // 
            // flowLayoutPanelOAuth
            // 
            this.flowLayoutPanelOAuth.Controls.Add(this.groupBoxOAuthUserInformation);
            this.flowLayoutPanelOAuth.Controls.Add(this.flowLayoutPanelOAuthGmailServerInformation);
            this.flowLayoutPanelOAuth.Controls.Add(this.flowLayoutPanelOAuthMicrosoftServerInformation);
            this.flowLayoutPanelOAuth.Controls.Add(this.groupBoxOAuthServerSettings);
            this.flowLayoutPanelOAuth.Controls.Add(this.tableLayoutPanelOAuthConnection);
            resources.ApplyResources(this.flowLayoutPanelOAuth, "flowLayoutPanelOAuth");
            this.flowLayoutPanelOAuth.Name = "flowLayoutPanelOAuth";
            // 
            // groupBoxOAuthUserInformation
            // 
            this.groupBoxOAuthUserInformation.Controls.Add(this.tableLayoutPanelOAuthUserInformation);
            this.groupBoxOAuthUserInformation.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.groupBoxOAuthUserInformation, "groupBoxOAuthUserInformation");
            this.groupBoxOAuthUserInformation.Name = "groupBoxOAuthUserInformation";
            this.groupBoxOAuthUserInformation.TabStop = false;
            // 
            // tableLayoutPanelOAuthUserInformation
            // 
            resources.ApplyResources(this.tableLayoutPanelOAuthUserInformation, "tableLayoutPanelOAuthUserInformation");
            this.tableLayoutPanelOAuthUserInformation.Controls.Add(this.textBoxOAuthFromName, 1, 0);
            this.tableLayoutPanelOAuthUserInformation.Controls.Add(this.labelOAuthAliases, 0, 2);
            this.tableLayoutPanelOAuthUserInformation.Controls.Add(this.labelOAuthFromName, 0, 0);
            this.tableLayoutPanelOAuthUserInformation.Controls.Add(this.labelOAuthFromEmailAddress, 0, 1);
            this.tableLayoutPanelOAuthUserInformation.Controls.Add(this.textBoxOAuthFromEmailAddress, 1, 1);
            this.tableLayoutPanelOAuthUserInformation.Controls.Add(this.textBoxOAuthAliases, 1, 2);
            this.tableLayoutPanelOAuthUserInformation.Name = "tableLayoutPanelOAuthUserInformation";
            // 
            // textBoxOAuthFromName
            // 
            resources.ApplyResources(this.textBoxOAuthFromName, "textBoxOAuthFromName");
            this.textBoxOAuthFromName.Name = "textBoxOAuthFromName";
            // 
            // labelOAuthAliases
            // 
            resources.ApplyResources(this.labelOAuthAliases, "labelOAuthAliases");
            this.labelOAuthAliases.Name = "labelOAuthAliases";
            // 
            // labelOAuthFromName
            // 
            resources.ApplyResources(this.labelOAuthFromName, "labelOAuthFromName");
            this.labelOAuthFromName.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelOAuthFromName.Name = "labelOAuthFromName";
            // 
            // labelOAuthFromEmailAddress
            // 
            resources.ApplyResources(this.labelOAuthFromEmailAddress, "labelOAuthFromEmailAddress");
            this.labelOAuthFromEmailAddress.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelOAuthFromEmailAddress.Name = "labelOAuthFromEmailAddress";
            // 
            // textBoxOAuthFromEmailAddress
            // 
            resources.ApplyResources(this.textBoxOAuthFromEmailAddress, "textBoxOAuthFromEmailAddress");
            this.textBoxOAuthFromEmailAddress.Name = "textBoxOAuthFromEmailAddress";
            // 
            // textBoxOAuthAliases
            // 
            resources.ApplyResources(this.textBoxOAuthAliases, "textBoxOAuthAliases");
            this.textBoxOAuthAliases.Name = "textBoxOAuthAliases";
            // 
            // flowLayoutPanelOAuthGmailServerInformation
            // 
            this.flowLayoutPanelOAuthGmailServerInformation.Controls.Add(this.groupBoxOAuthGmailServerInformation);
            resources.ApplyResources(this.flowLayoutPanelOAuthGmailServerInformation, "flowLayoutPanelOAuthGmailServerInformation");
            this.flowLayoutPanelOAuthGmailServerInformation.Name = "flowLayoutPanelOAuthGmailServerInformation";
            // 
            // groupBoxOAuthGmailServerInformation
            // 
            this.groupBoxOAuthGmailServerInformation.Controls.Add(this.tableLayoutPanelOAuthGmailServerInformation);
            resources.ApplyResources(this.groupBoxOAuthGmailServerInformation, "groupBoxOAuthGmailServerInformation");
            this.groupBoxOAuthGmailServerInformation.Name = "groupBoxOAuthGmailServerInformation";
            this.groupBoxOAuthGmailServerInformation.TabStop = false;
            // 
            // tableLayoutPanelOAuthGmailServerInformation
            // 
            resources.ApplyResources(this.tableLayoutPanelOAuthGmailServerInformation, "tableLayoutPanelOAuthGmailServerInformation");
            this.tableLayoutPanelOAuthGmailServerInformation.Controls.Add(this.textBoxOAuthServiceAccountKey, 1, 1);
            this.tableLayoutPanelOAuthGmailServerInformation.Controls.Add(this.labelOAuthGmailUsername, 0, 0);
            this.tableLayoutPanelOAuthGmailServerInformation.Controls.Add(this.labelOAuthServiceAccountKey, 0, 1);
            this.tableLayoutPanelOAuthGmailServerInformation.Controls.Add(this.textBoxOAuthGmailUsername, 1, 0);
            this.tableLayoutPanelOAuthGmailServerInformation.Name = "tableLayoutPanelOAuthGmailServerInformation";
            // 
            // textBoxOAuthServiceAccountKey
            // 
            resources.ApplyResources(this.textBoxOAuthServiceAccountKey, "textBoxOAuthServiceAccountKey");
            this.textBoxOAuthServiceAccountKey.Name = "textBoxOAuthServiceAccountKey";
            // 
            // labelOAuthGmailUsername
            // 
            resources.ApplyResources(this.labelOAuthGmailUsername, "labelOAuthGmailUsername");
            this.labelOAuthGmailUsername.Name = "labelOAuthGmailUsername";
            // 
            // labelOAuthServiceAccountKey
            // 
            resources.ApplyResources(this.labelOAuthServiceAccountKey, "labelOAuthServiceAccountKey");
            this.labelOAuthServiceAccountKey.Name = "labelOAuthServiceAccountKey";
            // 
            // textBoxOAuthGmailUsername
            // 
            resources.ApplyResources(this.textBoxOAuthGmailUsername, "textBoxOAuthGmailUsername");
            this.textBoxOAuthGmailUsername.Name = "textBoxOAuthGmailUsername";
            // 
            // flowLayoutPanelOAuthMicrosoftServerInformation
            // 
            this.flowLayoutPanelOAuthMicrosoftServerInformation.Controls.Add(this.groupBoxOAuthMicrosoftServerInformation);
            resources.ApplyResources(this.flowLayoutPanelOAuthMicrosoftServerInformation, "flowLayoutPanelOAuthMicrosoftServerInformation");
            this.flowLayoutPanelOAuthMicrosoftServerInformation.Name = "flowLayoutPanelOAuthMicrosoftServerInformation";
            // 
            // groupBoxOAuthMicrosoftServerInformation
            // 
            resources.ApplyResources(this.groupBoxOAuthMicrosoftServerInformation, "groupBoxOAuthMicrosoftServerInformation");
            this.groupBoxOAuthMicrosoftServerInformation.Controls.Add(this.tableLayoutPanelOAuthMicrosoftServerInformation);
            this.groupBoxOAuthMicrosoftServerInformation.Cursor = System.Windows.Forms.Cursors.Default;
            this.groupBoxOAuthMicrosoftServerInformation.Name = "groupBoxOAuthMicrosoftServerInformation";
            this.groupBoxOAuthMicrosoftServerInformation.TabStop = false;
            // 
            // tableLayoutPanelOAuthMicrosoftServerInformation
            // 
            resources.ApplyResources(this.tableLayoutPanelOAuthMicrosoftServerInformation, "tableLayoutPanelOAuthMicrosoftServerInformation");
            this.tableLayoutPanelOAuthMicrosoftServerInformation.Controls.Add(this.textBoxOAuthMicrosoftUsername, 1, 4);
            this.tableLayoutPanelOAuthMicrosoftServerInformation.Controls.Add(this.labelOAuthClientSecret, 0, 3);
            this.tableLayoutPanelOAuthMicrosoftServerInformation.Controls.Add(this.labelOAuthMicrosoftUsername, 0, 4);
            this.tableLayoutPanelOAuthMicrosoftServerInformation.Controls.Add(this.textBoxOAuthClientSecret, 1, 3);
            this.tableLayoutPanelOAuthMicrosoftServerInformation.Controls.Add(this.labelOAuthServer, 0, 0);
            this.tableLayoutPanelOAuthMicrosoftServerInformation.Controls.Add(this.labelOAuthClientId, 0, 2);
            this.tableLayoutPanelOAuthMicrosoftServerInformation.Controls.Add(this.textBoxOAuthClientId, 1, 2);
            this.tableLayoutPanelOAuthMicrosoftServerInformation.Controls.Add(this.labelOAuthTenantId, 0, 1);
            this.tableLayoutPanelOAuthMicrosoftServerInformation.Controls.Add(this.textBoxOAuthTenantId, 1, 1);
            this.tableLayoutPanelOAuthMicrosoftServerInformation.Controls.Add(this.textBoxOAuthServer, 1, 0);
            this.tableLayoutPanelOAuthMicrosoftServerInformation.Name = "tableLayoutPanelOAuthMicrosoftServerInformation";
            // 
            // textBoxOAuthMicrosoftUsername
            // 
            resources.ApplyResources(this.textBoxOAuthMicrosoftUsername, "textBoxOAuthMicrosoftUsername");
            this.textBoxOAuthMicrosoftUsername.Name = "textBoxOAuthMicrosoftUsername";
            // 
            // labelOAuthClientSecret
            // 
            resources.ApplyResources(this.labelOAuthClientSecret, "labelOAuthClientSecret");
            this.labelOAuthClientSecret.Name = "labelOAuthClientSecret";
            // 
            // labelOAuthMicrosoftUsername
            // 
            resources.ApplyResources(this.labelOAuthMicrosoftUsername, "labelOAuthMicrosoftUsername");
            this.labelOAuthMicrosoftUsername.Name = "labelOAuthMicrosoftUsername";
            // 
            // textBoxOAuthClientSecret
            // 
            resources.ApplyResources(this.textBoxOAuthClientSecret, "textBoxOAuthClientSecret");
            this.textBoxOAuthClientSecret.Name = "textBoxOAuthClientSecret";
            this.textBoxOAuthClientSecret.UseSystemPasswordChar = true;
            // 
            // labelOAuthServer
            // 
            resources.ApplyResources(this.labelOAuthServer, "labelOAuthServer");
            this.labelOAuthServer.Name = "labelOAuthServer";
            // 
            // labelOAuthClientId
            // 
            resources.ApplyResources(this.labelOAuthClientId, "labelOAuthClientId");
            this.labelOAuthClientId.Name = "labelOAuthClientId";
            // 
            // textBoxOAuthClientId
            // 
            resources.ApplyResources(this.textBoxOAuthClientId, "textBoxOAuthClientId");
            this.textBoxOAuthClientId.Name = "textBoxOAuthClientId";
            // 
            // labelOAuthTenantId
            // 
            resources.ApplyResources(this.labelOAuthTenantId, "labelOAuthTenantId");
            this.labelOAuthTenantId.Name = "labelOAuthTenantId";
            // 
            // textBoxOAuthTenantId
            // 
            resources.ApplyResources(this.textBoxOAuthTenantId, "textBoxOAuthTenantId");
            this.textBoxOAuthTenantId.Name = "textBoxOAuthTenantId";
            // 
            // textBoxOAuthServer
            // 
            resources.ApplyResources(this.textBoxOAuthServer, "textBoxOAuthServer");
            bannerTextInfo7.Visible = true;
            this.bannerTextProvider1.SetBannerText(this.textBoxOAuthServer, bannerTextInfo7);
            this.textBoxOAuthServer.Name = "textBoxOAuthServer";
            // 
            // groupBoxOAuthServerSettings
            // 
            resources.ApplyResources(this.groupBoxOAuthServerSettings, "groupBoxOAuthServerSettings");
            this.groupBoxOAuthServerSettings.Controls.Add(this.tableLayoutPanel1);
            this.groupBoxOAuthServerSettings.Name = "groupBoxOAuthServerSettings";
            this.groupBoxOAuthServerSettings.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelOAuthIncomingConnectionTimeout, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelOAuthOutgoingConnectionTimeout, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelOAuthIncomingFolder, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBoxOAuthIncomingFolder, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDownOAuthIncomingConnectionTimeout, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDownOAuthOutgoingConnectionTimeout, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelOAuthIncomingConnectionTimeout
            // 
            resources.ApplyResources(this.labelOAuthIncomingConnectionTimeout, "labelOAuthIncomingConnectionTimeout");
            this.labelOAuthIncomingConnectionTimeout.AutoEllipsis = true;
            this.labelOAuthIncomingConnectionTimeout.Name = "labelOAuthIncomingConnectionTimeout";
            // 
            // labelOAuthOutgoingConnectionTimeout
            // 
            resources.ApplyResources(this.labelOAuthOutgoingConnectionTimeout, "labelOAuthOutgoingConnectionTimeout");
            this.labelOAuthOutgoingConnectionTimeout.Name = "labelOAuthOutgoingConnectionTimeout";
            // 
            // labelOAuthIncomingFolder
            // 
            resources.ApplyResources(this.labelOAuthIncomingFolder, "labelOAuthIncomingFolder");
            this.labelOAuthIncomingFolder.Name = "labelOAuthIncomingFolder";
            // 
            // textBoxOAuthIncomingFolder
            // 
            resources.ApplyResources(this.textBoxOAuthIncomingFolder, "textBoxOAuthIncomingFolder");
            this.textBoxOAuthIncomingFolder.Name = "textBoxOAuthIncomingFolder";
            // 
            // numericUpDownOAuthIncomingConnectionTimeout
            // 
            resources.ApplyResources(this.numericUpDownOAuthIncomingConnectionTimeout, "numericUpDownOAuthIncomingConnectionTimeout");
            this.numericUpDownOAuthIncomingConnectionTimeout.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDownOAuthIncomingConnectionTimeout.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownOAuthIncomingConnectionTimeout.Name = "numericUpDownOAuthIncomingConnectionTimeout";
            this.numericUpDownOAuthIncomingConnectionTimeout.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // numericUpDownOAuthOutgoingConnectionTimeout
            // 
            resources.ApplyResources(this.numericUpDownOAuthOutgoingConnectionTimeout, "numericUpDownOAuthOutgoingConnectionTimeout");
            this.numericUpDownOAuthOutgoingConnectionTimeout.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDownOAuthOutgoingConnectionTimeout.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownOAuthOutgoingConnectionTimeout.Name = "numericUpDownOAuthOutgoingConnectionTimeout";
            this.numericUpDownOAuthOutgoingConnectionTimeout.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // tableLayoutPanelOAuthConnection
            // 
            resources.ApplyResources(this.tableLayoutPanelOAuthConnection, "tableLayoutPanelOAuthConnection");
            this.tableLayoutPanelOAuthConnection.Controls.Add(this.buttonAdvTestRebexOAuthIncomingConnection, 0, 1);
            this.tableLayoutPanelOAuthConnection.Controls.Add(this.buttonAdvTestRebexOAuthOutgoingConnection, 0, 0);
            this.tableLayoutPanelOAuthConnection.Controls.Add(this.progressBarRebexOAuthOutgoingConnection, 1, 0);
            this.tableLayoutPanelOAuthConnection.Controls.Add(this.progressBarRebexOAuthIncomingConnection, 1, 1);
            this.tableLayoutPanelOAuthConnection.Controls.Add(this.checkBoxEnableRebexOAuthTestOutgoingConnectionLogs, 0, 2);
            this.tableLayoutPanelOAuthConnection.Controls.Add(this.checkBoxEnableRebexOAuthTestIncomingConnectionLogs, 1, 2);
            this.tableLayoutPanelOAuthConnection.Name = "tableLayoutPanelOAuthConnection";
            // 
            // buttonAdvTestRebexOAuthIncomingConnection
            // 
            resources.ApplyResources(this.buttonAdvTestRebexOAuthIncomingConnection, "buttonAdvTestRebexOAuthIncomingConnection");
            this.buttonAdvTestRebexOAuthIncomingConnection.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.buttonAdvTestRebexOAuthIncomingConnection.Cursor = System.Windows.Forms.Cursors.Default;
            this.buttonAdvTestRebexOAuthIncomingConnection.Name = "buttonAdvTestRebexOAuthIncomingConnection";
            this.buttonAdvTestRebexOAuthIncomingConnection.UseVisualStyle = true;
            this.buttonAdvTestRebexOAuthIncomingConnection.Click += new System.EventHandler(this.ButtonIncomingTestEmailClick);
            // 
            // buttonAdvTestRebexOAuthOutgoingConnection
            // 
            resources.ApplyResources(this.buttonAdvTestRebexOAuthOutgoingConnection, "buttonAdvTestRebexOAuthOutgoingConnection");
            this.buttonAdvTestRebexOAuthOutgoingConnection.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.buttonAdvTestRebexOAuthOutgoingConnection.Cursor = System.Windows.Forms.Cursors.Default;
            this.buttonAdvTestRebexOAuthOutgoingConnection.Name = "buttonAdvTestRebexOAuthOutgoingConnection";
            this.buttonAdvTestRebexOAuthOutgoingConnection.UseVisualStyle = true;
            this.buttonAdvTestRebexOAuthOutgoingConnection.Click += new System.EventHandler(this.ButtonOutgoingTestEmailClick);
            // 
            // progressBarRebexOAuthOutgoingConnection
            // 
            resources.ApplyResources(this.progressBarRebexOAuthOutgoingConnection, "progressBarRebexOAuthOutgoingConnection");
            this.progressBarRebexOAuthOutgoingConnection.Cursor = System.Windows.Forms.Cursors.Default;
            this.progressBarRebexOAuthOutgoingConnection.Name = "progressBarRebexOAuthOutgoingConnection";
            this.progressBarRebexOAuthOutgoingConnection.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // progressBarRebexOAuthIncomingConnection
            // 
            resources.ApplyResources(this.progressBarRebexOAuthIncomingConnection, "progressBarRebexOAuthIncomingConnection");
            this.progressBarRebexOAuthIncomingConnection.Cursor = System.Windows.Forms.Cursors.Default;
            this.progressBarRebexOAuthIncomingConnection.Name = "progressBarRebexOAuthIncomingConnection";
            this.progressBarRebexOAuthIncomingConnection.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // checkBoxEnableRebexOAuthTestOutgoingConnectionLogs
            // 
            resources.ApplyResources(this.checkBoxEnableRebexOAuthTestOutgoingConnectionLogs, "checkBoxEnableRebexOAuthTestOutgoingConnectionLogs");
            this.checkBoxEnableRebexOAuthTestOutgoingConnectionLogs.Name = "checkBoxEnableRebexOAuthTestOutgoingConnectionLogs";
            this.checkBoxEnableRebexOAuthTestOutgoingConnectionLogs.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableRebexOAuthTestIncomingConnectionLogs
            // 
            resources.ApplyResources(this.checkBoxEnableRebexOAuthTestIncomingConnectionLogs, "checkBoxEnableRebexOAuthTestIncomingConnectionLogs");
            this.checkBoxEnableRebexOAuthTestIncomingConnectionLogs.Name = "checkBoxEnableRebexOAuthTestIncomingConnectionLogs";
            this.checkBoxEnableRebexOAuthTestIncomingConnectionLogs.UseVisualStyleBackColor = true;
            // 
            // entityCollectionAliases
            // 
            this.entityCollectionAliases.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.entityCollectionAliases, "entityCollectionAliases");
            this.entityCollectionAliases.CustomHandlingOfClear = true;
            this.entityCollectionAliases.Name = "entityCollectionAliases";
            this.entityCollectionAliases.ShowClearButtonOnDisabled = false;
            this.entityCollectionAliases.ShowLaunchButtonOnDisabled = false;
            this.entityCollectionAliases.UseCustomToolTip = true;
            this.entityCollectionAliases.LaunchSelectionDialog += new System.EventHandler(this.OnFromEmailLaunchEditDialog);
            this.entityCollectionAliases.ClearButtonClicked += new System.EventHandler(this.OnFromEmailClearButtonClicked);
            // 
            // entityCollectionOAuthAliases
            // 
            this.entityCollectionOAuthAliases.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.entityCollectionOAuthAliases, "entityCollectionOAuthAliases");
            this.entityCollectionOAuthAliases.CustomHandlingOfClear = true;
            this.entityCollectionOAuthAliases.Name = "entityCollectionOAuthAliases";
            this.entityCollectionOAuthAliases.ShowClearButtonOnDisabled = false;
            this.entityCollectionOAuthAliases.ShowLaunchButtonOnDisabled = false;
            this.entityCollectionOAuthAliases.UseCustomToolTip = true;
            this.entityCollectionOAuthAliases.LaunchSelectionDialog += new System.EventHandler(this.OnMicrosoftOAuthFromEmailLaunchEditDialog);
            this.entityCollectionOAuthAliases.ClearButtonClicked += new System.EventHandler(this.OnMicrosoftOAuthFromEmailClearButtonClicked);
            // 
            // SMTPServerPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SMTPServerPage";
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.groupBoxLogonInformation.ResumeLayout(false);
            this.groupBoxLogonInformation.PerformLayout();
            this.logonInfoLayout.ResumeLayout(false);
            this.logonInfoLayout.PerformLayout();
            this.groupBoxUserInformation.ResumeLayout(false);
            this.groupBoxUserInformation.PerformLayout();
            this.userInfoPanel.ResumeLayout(false);
            this.userInfoPanel.PerformLayout();
            this.groupBoxServerInformation.ResumeLayout(false);
            this.groupBoxServerInformation.PerformLayout();
            this.serverInfoLayout.ResumeLayout(false);
            this.serverInfoLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOutgoingConnectionTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSMTPPort)).EndInit();
            this.groupBoxIncomingServerInfo.ResumeLayout(false);
            this.groupBoxIncomingServerInfo.PerformLayout();
            this.inServerLayout.ResumeLayout(false);
            this.inServerLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIncommingConnectionTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIncommingPort)).EndInit();
            this.groupBoxIncomingLogonInfo.ResumeLayout(false);
            this.groupBoxIncomingLogonInfo.PerformLayout();
            this.inLogonInfoLayout.ResumeLayout(false);
            this.inLogonInfoLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).EndInit();
            this.tabControlMain.ResumeLayout(false);
            this.tabControlMain.PerformLayout();
            this.tabPageOutgoing.ResumeLayout(false);
            this.tabPageOutgoing.PerformLayout();
            this.outgoingLayout.ResumeLayout(false);
            this.outgoingLayout.PerformLayout();
            this.flowLayoutPanelTestOutgoingConnection.ResumeLayout(false);
            this.tableLayoutPanelTestOutgoingConnection.ResumeLayout(false);
            this.tabPageIncoming.ResumeLayout(false);
            this.tabPageIncoming.PerformLayout();
            this.incomingLayout.ResumeLayout(false);
            this.incomingLayout.PerformLayout();
            this.flowLayoutPanelTestIncomingConnection.ResumeLayout(false);
            this.tableLayoutPanelTestIncomingConnection.ResumeLayout(false);
            this.tableLayoutPanelTestIncomingConnection.PerformLayout();
            this.tabPageAdvOAuth.ResumeLayout(false);
            this.flowLayoutPanelOAuth.ResumeLayout(false);
            this.groupBoxOAuthUserInformation.ResumeLayout(false);
            this.tableLayoutPanelOAuthUserInformation.ResumeLayout(false);
            this.tableLayoutPanelOAuthUserInformation.PerformLayout();
            this.flowLayoutPanelOAuthGmailServerInformation.ResumeLayout(false);
            this.groupBoxOAuthGmailServerInformation.ResumeLayout(false);
            this.tableLayoutPanelOAuthGmailServerInformation.ResumeLayout(false);
            this.tableLayoutPanelOAuthGmailServerInformation.PerformLayout();
            this.flowLayoutPanelOAuthMicrosoftServerInformation.ResumeLayout(false);
            this.groupBoxOAuthMicrosoftServerInformation.ResumeLayout(false);
            this.groupBoxOAuthMicrosoftServerInformation.PerformLayout();
            this.tableLayoutPanelOAuthMicrosoftServerInformation.ResumeLayout(false);
            this.tableLayoutPanelOAuthMicrosoftServerInformation.PerformLayout();
            this.groupBoxOAuthServerSettings.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOAuthIncomingConnectionTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOAuthOutgoingConnectionTimeout)).EndInit();
            this.tableLayoutPanelOAuthConnection.ResumeLayout(false);
            this.tableLayoutPanelOAuthConnection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
        private System.Windows.Forms.GroupBox groupBoxIncomingServerInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox ddlServerProtocol;
        private System.Windows.Forms.ProgressBar progressBarTestOutgoingConnection;
        private System.Windows.Forms.GroupBox groupBoxLogonInformation;
        private System.Windows.Forms.CheckBox checkBoxSMTPAuthenticationRequired;
        private System.Windows.Forms.TextBox textBoxDomain;
        private System.Windows.Forms.Label labelDomain;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.TextBox textBoxUsername;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.GroupBox groupBoxUserInformation;
        private System.Windows.Forms.TextBox textBoxFromName;
        private System.Windows.Forms.Label labelFromName;
        private System.Windows.Forms.TextBox textBoxFromEmailAddress;
        private System.Windows.Forms.Label labelFromEmailAddress;
        private System.Windows.Forms.GroupBox groupBoxServerInformation;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxSMTPMailServer;
        private System.Windows.Forms.NumericUpDown numericUpDownSMTPPort;
        private System.Windows.Forms.CheckBox checkBoxSSL;
        private System.Windows.Forms.Label labelSMTPPort;
        private System.Windows.Forms.TextBox txtIncommingServer;
        private System.Windows.Forms.Label label2;
        private Syncfusion.Windows.Forms.ButtonAdv buttonAdvTestOutgoingConnection;
        private System.Windows.Forms.NumericUpDown numericUpDownIncommingConnectionTimeout;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownIncommingPort;
        private System.Windows.Forms.CheckBox checkBoxTLS;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxIncommingFolder;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericUpDownOutgoingConnectionTimeout;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBoxIncomingLogonInfo;
        private System.Windows.Forms.CheckBox checkBoxIncommingLogonSameAsOutgoing;
        private System.Windows.Forms.TextBox textBoxIncommingDomain;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxIncommingUsername;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxIncommingPassword;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlMain;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageOutgoing;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageIncoming;
        private Syncfusion.Windows.Forms.ButtonAdv buttonAdvTestIncomingConnection;
        private System.Windows.Forms.ProgressBar progressBarTestIncomingConnection;
        private Syncfusion.Windows.Forms.BannerTextProvider bannerTextProvider1;
        private System.Windows.Forms.TableLayoutPanel serverInfoLayout;
        private System.Windows.Forms.TableLayoutPanel userInfoPanel ;
        private System.Windows.Forms.TableLayoutPanel logonInfoLayout;
        private System.Windows.Forms.TableLayoutPanel inServerLayout;
        private System.Windows.Forms.TableLayoutPanel inLogonInfoLayout;
        private System.Windows.Forms.TableLayoutPanel outgoingLayout;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTestOutgoingConnection;
        private System.Windows.Forms.TableLayoutPanel incomingLayout;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTestIncomingConnection;
        private EntityCollectionControl entityCollectionAliases;
        private System.Windows.Forms.Label lblAliases;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdvOAuth;
        private System.Windows.Forms.GroupBox groupBoxOAuthMicrosoftServerInformation;
        private System.Windows.Forms.Label labelOAuthClientId;
        private System.Windows.Forms.Label labelOAuthTenantId;
        private System.Windows.Forms.Label labelOAuthClientSecret;
        private System.Windows.Forms.Label labelOAuthServer;
        private System.Windows.Forms.Label labelOAuthMicrosoftUsername;
        private System.Windows.Forms.TextBox textBoxOAuthClientId;
        private System.Windows.Forms.TextBox textBoxOAuthTenantId;
        private System.Windows.Forms.TextBox textBoxOAuthClientSecret;
        private System.Windows.Forms.TextBox textBoxOAuthServer;
        private System.Windows.Forms.TextBox textBoxOAuthMicrosoftUsername;
        private Syncfusion.Windows.Forms.ButtonAdv buttonAdvTestRebexOAuthOutgoingConnection;
        private System.Windows.Forms.ProgressBar progressBarRebexOAuthOutgoingConnection;
        private System.Windows.Forms.ProgressBar progressBarRebexOAuthIncomingConnection;
        private Syncfusion.Windows.Forms.ButtonAdv buttonAdvTestRebexOAuthIncomingConnection;
        private System.Windows.Forms.CheckBox checkBoxEnableRebexOAuthTestOutgoingConnectionLogs;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTestOutgoingConnection;
        private System.Windows.Forms.CheckBox checkBoxEnableRebexTestOutgoingConnectionLogs;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTestIncomingConnection;
        private System.Windows.Forms.CheckBox checkBoxEnableRebexTestIncomingConnectionLogs;
        private System.Windows.Forms.GroupBox groupBoxOAuthUserInformation;
        private System.Windows.Forms.Label labelOAuthFromName;
        private System.Windows.Forms.TextBox textBoxOAuthFromEmailAddress;
        private System.Windows.Forms.TextBox textBoxOAuthFromName;
        private System.Windows.Forms.Label labelOAuthFromEmailAddress;
        private System.Windows.Forms.Label labelOAuthAliases;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOAuthConnection;
        private EntityCollectionControl entityCollectionOAuthAliases;
        private System.Windows.Forms.Label labelOutgoingServerProtocol;
        private System.Windows.Forms.ComboBox comboBoxOutgoingServerProtocol;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOAuthUserInformation;
        private System.Windows.Forms.TextBox textBoxOAuthAliases;
        private System.Windows.Forms.TextBox textBoxAliases;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOAuthMicrosoftServerInformation;
        private System.Windows.Forms.Label labelOAuthServiceAccountKey;
        private System.Windows.Forms.TextBox textBoxOAuthServiceAccountKey;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelOAuth;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelOAuthMicrosoftServerInformation;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelOAuthGmailServerInformation;
        private System.Windows.Forms.GroupBox groupBoxOAuthGmailServerInformation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOAuthGmailServerInformation;
        private System.Windows.Forms.Label labelOAuthGmailUsername;
        private System.Windows.Forms.TextBox textBoxOAuthGmailUsername;
        private System.Windows.Forms.GroupBox groupBoxOAuthServerSettings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelOAuthIncomingConnectionTimeout;
        private System.Windows.Forms.Label labelOAuthOutgoingConnectionTimeout;
        private System.Windows.Forms.Label labelOAuthIncomingFolder;
        private System.Windows.Forms.TextBox textBoxOAuthIncomingFolder;
        private System.Windows.Forms.NumericUpDown numericUpDownOAuthIncomingConnectionTimeout;
        private System.Windows.Forms.NumericUpDown numericUpDownOAuthOutgoingConnectionTimeout;
        private System.Windows.Forms.CheckBox checkBoxEnableRebexOAuthTestIncomingConnectionLogs;
    }
}
