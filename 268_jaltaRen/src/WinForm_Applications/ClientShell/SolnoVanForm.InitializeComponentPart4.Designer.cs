namespace jaltaRen.WinForm_Applications.ClientShell
{
    public partial class SolnoVanForm : Microsoft.ApplicationBlocks.UIProcess.WindowsFormRibbonView, jaltaRen.ApplicationBlockExtensions.UIProcess.IDynamicUI
    {
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolnoVanForm));
            // 
            // monitorControlToolStripPanelItem
            // 
            this.monitorControlToolStripPanelItem.Name = "monitorControlToolStripPanelItem";
            this.monitorControlToolStripPanelItem.RowCount = 2;
            this.SetShortcut(this.monitorControlToolStripPanelItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.monitorControlToolStripPanelItem, "monitorControlToolStripPanelItem");
            this.monitorControlToolStripPanelItem.Transparent = true;
            // 
            // monitorControlSetDndToolStripButton
            // 
            this.monitorControlSetDndToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.QueueGroupDND;
            resources.ApplyResources(this.monitorControlSetDndToolStripButton, "monitorControlSetDndToolStripButton");
            this.monitorControlSetDndToolStripButton.Name = "monitorControlSetDndToolStripButton";
            this.SetShortcut(this.monitorControlSetDndToolStripButton, System.Windows.Forms.Keys.None);
            // 
            // monitorControlRemoveDndToolStripButton
            // 
            this.monitorControlRemoveDndToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.QueueGroupDND;
            resources.ApplyResources(this.monitorControlRemoveDndToolStripButton, "monitorControlRemoveDndToolStripButton");
            this.monitorControlRemoveDndToolStripButton.Name = "monitorControlRemoveDndToolStripButton";
            this.SetShortcut(this.monitorControlRemoveDndToolStripButton, System.Windows.Forms.Keys.None);
            // 
            // extensionExtensionToolStripTabItem
            // 
            resources.ApplyResources(this.extensionExtensionToolStripTabItem, "extensionExtensionToolStripTabItem");
            this.extensionExtensionToolStripTabItem.Name = "extensionExtensionToolStripTabItem";
            this.extensionExtensionToolStripTabItem.Panel.Controls.Add(this.mExtensionChatToolStripEx);
            this.extensionExtensionToolStripTabItem.Panel.Controls.Add(this.extensionExtensionToolStripEx);
            this.extensionExtensionToolStripTabItem.Panel.Controls.Add(this.extensionSoftPhoneToolStripEx);
            this.extensionExtensionToolStripTabItem.Panel.Controls.Add(this.extensionCallRecordingToolStripEx);
            this.extensionExtensionToolStripTabItem.Panel.Name = "ribbonPanel12";
            this.extensionExtensionToolStripTabItem.Panel.ScrollPosition = 0;
            resources.ApplyResources(this.extensionExtensionToolStripTabItem.Panel, "ribbonControlAdv1.ribbonPanel12");
            this.extensionExtensionToolStripTabItem.Position = 11;
            this.SetShortcut(this.extensionExtensionToolStripTabItem, System.Windows.Forms.Keys.None);
            // 
            // mExtensionChatToolStripEx
            // 
            resources.ApplyResources(this.mExtensionChatToolStripEx, "mExtensionChatToolStripEx");
            this.mExtensionChatToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.mExtensionChatToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mExtensionChatToolStripEx.Image = null;
            this.mExtensionChatToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mExtensionChatToolStripDropDownButton});
            this.mExtensionChatToolStripEx.Name = "mExtensionChatToolStripEx";
            this.mExtensionChatToolStripEx.Office12Mode = false;
            this.mExtensionChatToolStripEx.ShowLauncher = false;
            // 
            // mExtensionChatToolStripDropDownButton
            // 
            this.mExtensionChatToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mExtensionChatToolStripDropDownButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Chat;
            resources.ApplyResources(this.mExtensionChatToolStripDropDownButton, "mExtensionChatToolStripDropDownButton");
            this.mExtensionChatToolStripDropDownButton.Name = "mExtensionChatToolStripDropDownButton";
            this.SetShortcut(this.mExtensionChatToolStripDropDownButton, System.Windows.Forms.Keys.None);
            // 
            // extensionExtensionToolStripEx
            // 
            resources.ApplyResources(this.extensionExtensionToolStripEx, "extensionExtensionToolStripEx");
            this.extensionExtensionToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.extensionExtensionToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.extensionExtensionToolStripEx.Image = null;
            this.extensionExtensionToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.extensionExtensionToolStripPanelItem});
            this.extensionExtensionToolStripEx.Name = "extensionExtensionToolStripEx";
            this.extensionExtensionToolStripEx.Office12Mode = false;
            this.extensionExtensionToolStripEx.ShowLauncher = false;
            // 
            // extensionExtensionToolStripPanelItem
            // 
            this.extensionExtensionToolStripPanelItem.CausesValidation = false;
            this.extensionExtensionToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.extensionExtensionToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.extensionExtensionLogInToolStripDropDownButton,
            this.extensionExtensionSetDoNotDisturbToolStripDropDownButton,
            this.extensionExtensionRemoveDoNotDisturbToolStripButton,
            this.mJoinLeaveRingGroup});
            this.extensionExtensionToolStripPanelItem.Name = "extensionExtensionToolStripPanelItem";
            this.extensionExtensionToolStripPanelItem.Padding = new System.Windows.Forms.Padding(2, 5, 2, 2);
            this.SetShortcut(this.extensionExtensionToolStripPanelItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.extensionExtensionToolStripPanelItem, "extensionExtensionToolStripPanelItem");
            this.extensionExtensionToolStripPanelItem.Transparent = true;
            // 
            // extensionExtensionLogInToolStripDropDownButton
            // 
            this.extensionExtensionLogInToolStripDropDownButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.check1;
            resources.ApplyResources(this.extensionExtensionLogInToolStripDropDownButton, "extensionExtensionLogInToolStripDropDownButton");
            this.extensionExtensionLogInToolStripDropDownButton.Name = "extensionExtensionLogInToolStripDropDownButton";
            this.SetShortcut(this.extensionExtensionLogInToolStripDropDownButton, System.Windows.Forms.Keys.None);
            // 
            // extensionExtensionSetDoNotDisturbToolStripDropDownButton
            // 
            this.extensionExtensionSetDoNotDisturbToolStripDropDownButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.setdonotdisturb1;
            resources.ApplyResources(this.extensionExtensionSetDoNotDisturbToolStripDropDownButton, "extensionExtensionSetDoNotDisturbToolStripDropDownButton");
            this.extensionExtensionSetDoNotDisturbToolStripDropDownButton.Name = "extensionExtensionSetDoNotDisturbToolStripDropDownButton";
            this.SetShortcut(this.extensionExtensionSetDoNotDisturbToolStripDropDownButton, System.Windows.Forms.Keys.None);
            // 
            // extensionExtensionRemoveDoNotDisturbToolStripButton
            // 
            this.extensionExtensionRemoveDoNotDisturbToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.cancelBig;
            resources.ApplyResources(this.extensionExtensionRemoveDoNotDisturbToolStripButton, "extensionExtensionRemoveDoNotDisturbToolStripButton");
            this.extensionExtensionRemoveDoNotDisturbToolStripButton.Name = "extensionExtensionRemoveDoNotDisturbToolStripButton";
            this.SetShortcut(this.extensionExtensionRemoveDoNotDisturbToolStripButton, System.Windows.Forms.Keys.None);
            // 
            // mJoinLeaveRingGroup
            // 
            this.mJoinLeaveRingGroup.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.agentgroup1;
            resources.ApplyResources(this.mJoinLeaveRingGroup, "mJoinLeaveRingGroup");
            this.mJoinLeaveRingGroup.Name = "mJoinLeaveRingGroup";
            this.SetShortcut(this.mJoinLeaveRingGroup, System.Windows.Forms.Keys.None);
            // 
            // extensionSoftPhoneToolStripEx
            // 
            resources.ApplyResources(this.extensionSoftPhoneToolStripEx, "extensionSoftPhoneToolStripEx");
            this.extensionSoftPhoneToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.extensionSoftPhoneToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.extensionSoftPhoneToolStripEx.Image = null;
            this.extensionSoftPhoneToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.extensionSoftPhoneToolStripDropDownButton});
            this.extensionSoftPhoneToolStripEx.Name = "extensionSoftPhoneToolStripEx";
            this.extensionSoftPhoneToolStripEx.Office12Mode = false;
            this.extensionSoftPhoneToolStripEx.ShowCaption = true;
            this.extensionSoftPhoneToolStripEx.ShowLauncher = false;
            // 
            // extensionSoftPhoneToolStripDropDownButton
            // 
            this.extensionSoftPhoneToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.extensionSoftPhoneToolStripDropDownButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Softphone;
            resources.ApplyResources(this.extensionSoftPhoneToolStripDropDownButton, "extensionSoftPhoneToolStripDropDownButton");
            this.extensionSoftPhoneToolStripDropDownButton.Name = "extensionSoftPhoneToolStripDropDownButton";
            this.SetShortcut(this.extensionSoftPhoneToolStripDropDownButton, System.Windows.Forms.Keys.None);
            // 
            // extensionCallRecordingToolStripEx
            // 
            resources.ApplyResources(this.extensionCallRecordingToolStripEx, "extensionCallRecordingToolStripEx");
            this.extensionCallRecordingToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.extensionCallRecordingToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.extensionCallRecordingToolStripEx.Image = null;
            this.extensionCallRecordingToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.extensionCallRecordingToolStripDropDownButton});
            this.extensionCallRecordingToolStripEx.Name = "extensionCallRecordingToolStripEx";
            this.extensionCallRecordingToolStripEx.Office12Mode = false;
            this.extensionCallRecordingToolStripEx.ShowLauncher = false;
            // 
            // extensionCallRecordingToolStripDropDownButton
            // 
            resources.ApplyResources(this.extensionCallRecordingToolStripDropDownButton, "extensionCallRecordingToolStripDropDownButton");
            this.extensionCallRecordingToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.extensionCallRecordingToolStripDropDownButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.CallRecording;
            this.extensionCallRecordingToolStripDropDownButton.Name = "extensionCallRecordingToolStripDropDownButton";
            this.SetShortcut(this.extensionCallRecordingToolStripDropDownButton, System.Windows.Forms.Keys.None);
            // 
            // extensionMonitorToolStripTabItem
            // 
            resources.ApplyResources(this.extensionMonitorToolStripTabItem, "extensionMonitorToolStripTabItem");
            this.extensionMonitorToolStripTabItem.Name = "extensionMonitorToolStripTabItem";
            this.extensionMonitorToolStripTabItem.Panel.Controls.Add(this.extensionMonitorToolStripEx);
            this.extensionMonitorToolStripTabItem.Panel.Name = "ribbonPanel13";
            this.extensionMonitorToolStripTabItem.Panel.ScrollPosition = 0;
            resources.ApplyResources(this.extensionMonitorToolStripTabItem.Panel, "ribbonControlAdv1.ribbonPanel13");
            this.extensionMonitorToolStripTabItem.Position = 12;
            this.SetShortcut(this.extensionMonitorToolStripTabItem, System.Windows.Forms.Keys.None);
            // 
            // extensionMonitorToolStripEx
            // 
            resources.ApplyResources(this.extensionMonitorToolStripEx, "extensionMonitorToolStripEx");
            this.extensionMonitorToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.extensionMonitorToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.extensionMonitorToolStripEx.Image = null;
            this.extensionMonitorToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.extensionMonitorToolStripPanelItem});
            this.extensionMonitorToolStripEx.Name = "extensionMonitorToolStripEx";
            this.extensionMonitorToolStripEx.Office12Mode = false;
            this.extensionMonitorToolStripEx.ShowLauncher = false;
            // 
            // extensionMonitorToolStripPanelItem
            // 
            this.extensionMonitorToolStripPanelItem.CausesValidation = false;
            this.extensionMonitorToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.extensionMonitorToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.extensionMonitorSetDoNotDisturbToolStripDropDownButton,
            this.extensionMonitorRemoveDoNotDisturbToolStripButton});
            this.extensionMonitorToolStripPanelItem.Margin = new System.Windows.Forms.Padding(1, 10, 1, 0);
            this.extensionMonitorToolStripPanelItem.Name = "extensionMonitorToolStripPanelItem";
            this.extensionMonitorToolStripPanelItem.Padding = new System.Windows.Forms.Padding(2, 5, 2, 2);
            this.SetShortcut(this.extensionMonitorToolStripPanelItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.extensionMonitorToolStripPanelItem, "extensionMonitorToolStripPanelItem");
            this.extensionMonitorToolStripPanelItem.Transparent = true;
            // 
            // extensionMonitorSetDoNotDisturbToolStripDropDownButton
            // 
            this.extensionMonitorSetDoNotDisturbToolStripDropDownButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.setdonotdisturb1;
            resources.ApplyResources(this.extensionMonitorSetDoNotDisturbToolStripDropDownButton, "extensionMonitorSetDoNotDisturbToolStripDropDownButton");
            this.extensionMonitorSetDoNotDisturbToolStripDropDownButton.Name = "extensionMonitorSetDoNotDisturbToolStripDropDownButton";
            this.SetShortcut(this.extensionMonitorSetDoNotDisturbToolStripDropDownButton, System.Windows.Forms.Keys.None);
            // 
            // extensionMonitorRemoveDoNotDisturbToolStripButton
            // 
            this.extensionMonitorRemoveDoNotDisturbToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.cancelBig;
            resources.ApplyResources(this.extensionMonitorRemoveDoNotDisturbToolStripButton, "extensionMonitorRemoveDoNotDisturbToolStripButton");
            this.extensionMonitorRemoveDoNotDisturbToolStripButton.Name = "extensionMonitorRemoveDoNotDisturbToolStripButton";
            this.SetShortcut(this.extensionMonitorRemoveDoNotDisturbToolStripButton, System.Windows.Forms.Keys.None);
            // 
            // newToolStripButton
            // 
            resources.ApplyResources(this.newToolStripButton, "newToolStripButton");
            this.newToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.new_icon;
            this.newToolStripButton.Name = "newToolStripButton";
            this.SetShortcut(this.newToolStripButton, System.Windows.Forms.Keys.None);
            this.ribbonControlAdv1.SetUseInCustomQuickAccessDialog(this.newToolStripButton, false);
            this.newToolStripButton.Click += new System.EventHandler(this.NewItem_Click);
            // 
            // openToolStripButton
            // 
            resources.ApplyResources(this.openToolStripButton, "openToolStripButton");
            this.openToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Open32;
            this.openToolStripButton.Name = "openToolStripButton";
            this.SetShortcut(this.openToolStripButton, System.Windows.Forms.Keys.None);
            this.ribbonControlAdv1.SetUseInCustomQuickAccessDialog(this.openToolStripButton, false);
            this.openToolStripButton.Click += new System.EventHandler(this.OpenItem_Click);
            // 
            // saveToolStripButton
            // 
            resources.ApplyResources(this.saveToolStripButton, "saveToolStripButton");
            this.saveToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.save_icon;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.SetShortcut(this.saveToolStripButton, System.Windows.Forms.Keys.None);
            this.ribbonControlAdv1.SetUseInCustomQuickAccessDialog(this.saveToolStripButton, false);
            this.saveToolStripButton.Click += new System.EventHandler(this.SaveItem_Click);
            // 
            // openFromFileToolStripButton
            // 
            this.openFromFileToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.open_icon;
            resources.ApplyResources(this.openFromFileToolStripButton, "openFromFileToolStripButton");
            this.openFromFileToolStripButton.Name = "openFromFileToolStripButton";
            this.SetShortcut(this.openFromFileToolStripButton, System.Windows.Forms.Keys.None);
            this.ribbonControlAdv1.SetUseInCustomQuickAccessDialog(this.openFromFileToolStripButton, false);
            this.openFromFileToolStripButton.Click += new System.EventHandler(this.OpenFromFileItem_Click);
            // 
            // officeMenuToolStripSeparator1
            // 
            this.officeMenuToolStripSeparator1.Name = "officeMenuToolStripSeparator1";
            this.SetShortcut(this.officeMenuToolStripSeparator1, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.officeMenuToolStripSeparator1, "officeMenuToolStripSeparator1");
            // 
            // saveAsToolStripButton
            // 
            this.saveAsToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.saveas_icon;
            resources.ApplyResources(this.saveAsToolStripButton, "saveAsToolStripButton");
            this.saveAsToolStripButton.Name = "saveAsToolStripButton";
            this.SetShortcut(this.saveAsToolStripButton, System.Windows.Forms.Keys.None);
            this.ribbonControlAdv1.SetUseInCustomQuickAccessDialog(this.saveAsToolStripButton, false);
            this.saveAsToolStripButton.Click += new System.EventHandler(this.SaveAsItem_Click);
            // 
            // saveAsFileToolStripButton
            // 
            this.saveAsFileToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.saveas_wordother_icon;
            resources.ApplyResources(this.saveAsFileToolStripButton, "saveAsFileToolStripButton");
            this.saveAsFileToolStripButton.Name = "saveAsFileToolStripButton";
            this.SetShortcut(this.saveAsFileToolStripButton, System.Windows.Forms.Keys.None);
            this.ribbonControlAdv1.SetUseInCustomQuickAccessDialog(this.saveAsFileToolStripButton, false);
            this.saveAsFileToolStripButton.Click += new System.EventHandler(this.SaveAsFileItem_Click);
            // 
            // officeMenuToolStripSeparator2
            // 
            this.officeMenuToolStripSeparator2.Name = "officeMenuToolStripSeparator2";
            this.SetShortcut(this.officeMenuToolStripSeparator2, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.officeMenuToolStripSeparator2, "officeMenuToolStripSeparator2");
            // 
            // optionsToolStripButton
            // 
            this.optionsToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Configuration;
            resources.ApplyResources(this.optionsToolStripButton, "optionsToolStripButton");
            this.optionsToolStripButton.Name = "optionsToolStripButton";
            this.SetShortcut(this.optionsToolStripButton, System.Windows.Forms.Keys.None);
            this.optionsToolStripButton.Click += new System.EventHandler(this.ItemOptions_Click);
            // 
            // exitToolStripButton
            // 
            this.exitToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.exit;
            this.exitToolStripButton.Name = "exitToolStripButton";
            this.SetShortcut(this.exitToolStripButton, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.exitToolStripButton, "exitToolStripButton");
            this.ribbonControlAdv1.SetUseInCustomQuickAccessDialog(this.exitToolStripButton, false);
            this.exitToolStripButton.Click += new System.EventHandler(this.Application_ExitItem_Click);
            // 
            // logoutToolStripButton
            // 
            resources.ApplyResources(this.logoutToolStripButton, "logoutToolStripButton");
            this.logoutToolStripButton.Name = "logoutToolStripButton";
            this.SetShortcut(this.logoutToolStripButton, System.Windows.Forms.Keys.None);
            this.ribbonControlAdv1.SetUseInCustomQuickAccessDialog(this.logoutToolStripButton, false);
            this.logoutToolStripButton.Click += new System.EventHandler(this.LogoutItem_Click);
            // 
            // aboutToolStripButton
            // 
            this.aboutToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.CCCIcon;
            this.aboutToolStripButton.Name = "aboutToolStripButton";
            this.SetShortcut(this.aboutToolStripButton, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.aboutToolStripButton, "aboutToolStripButton");
            this.aboutToolStripButton.Click += new System.EventHandler(this.aboutToolStripButton_Click);
            // 
            // statusBarLyncChat
            // 
            this.statusBarLyncChat.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            resources.ApplyResources(this.statusBarLyncChat, "statusBarLyncChat");
            this.statusBarLyncChat.Border3DStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.statusBarLyncChat.BorderSides = System.Windows.Forms.Border3DSide.Left;
            this.statusBarLyncChat.Name = "statusBarLyncChat";
            // 
            // tmrRealTimeState
            // 
            this.tmrRealTimeState.Interval = 1000;
            // 
            // ShellNotifyIconContextMenuStrip
            // 
            this.ShellNotifyIconContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RestoreSystemTraytoolStripMenuItem,
            this.CloseSystemTraytoolStripMenuItem});
            this.ShellNotifyIconContextMenuStrip.Name = "ShellNotifyIconContextMenuStrip";
            resources.ApplyResources(this.ShellNotifyIconContextMenuStrip, "ShellNotifyIconContextMenuStrip");
            // 
            // RestoreSystemTraytoolStripMenuItem
            // 
            this.RestoreSystemTraytoolStripMenuItem.Name = "RestoreSystemTraytoolStripMenuItem";
            this.SetShortcut(this.RestoreSystemTraytoolStripMenuItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.RestoreSystemTraytoolStripMenuItem, "RestoreSystemTraytoolStripMenuItem");
            this.RestoreSystemTraytoolStripMenuItem.Click += new System.EventHandler(this.RestoreSystemTraytoolStripMenuItem_Click);
            // 
            // CloseSystemTraytoolStripMenuItem
            // 
            this.CloseSystemTraytoolStripMenuItem.Name = "CloseSystemTraytoolStripMenuItem";
            this.SetShortcut(this.CloseSystemTraytoolStripMenuItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.CloseSystemTraytoolStripMenuItem, "CloseSystemTraytoolStripMenuItem");
            this.CloseSystemTraytoolStripMenuItem.Click += new System.EventHandler(this.CloseSystemTraytoolStripMenuItem_Click);
            // 
            // imgListSysTray
            // 
            this.imgListSysTray.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSysTray.ImageStream")));
            this.imgListSysTray.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListSysTray.Images.SetKeyName(0, "clienticon_1.png");
            this.imgListSysTray.Images.SetKeyName(1, "clienticon_2.png");
            this.imgListSysTray.Images.SetKeyName(2, "clienticon_3.png");
            this.imgListSysTray.Images.SetKeyName(3, "clienticon_4.png");
            this.imgListSysTray.Images.SetKeyName(4, "clienticon_disconnect.png");
            this.imgListSysTray.Images.SetKeyName(5, "server_error.png");
            this.imgListSysTray.Images.SetKeyName(6, "server_warning.png");
            this.imgListSysTray.Images.SetKeyName(7, "leaveMsgSmall.png");
            this.imgListSysTray.Images.SetKeyName(8, "leaveMsgSmallRed.png");
            this.imgListSysTray.Images.SetKeyName(9, "server.png");
            // 
            // profileName
            // 
            this.profileName.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.profileName.Border3DStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.profileName.BorderSides = System.Windows.Forms.Border3DSide.Left;
            resources.ApplyResources(this.profileName, "profileName");
            this.profileName.Name = "profileName";
            this.profileName.SizeToContent = true;
            // 
            // timeStatus
            // 
            this.timeStatus.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.timeStatus.Border3DStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.timeStatus.BorderSides = System.Windows.Forms.Border3DSide.Left;
            resources.ApplyResources(this.timeStatus, "timeStatus");
            this.timeStatus.Name = "timeStatus";
            this.timeStatus.SizeToContent = true;
            // 
            // progressStatus
            // 
            this.progressStatus.Controls.Add(this.connectingBar);
            resources.ApplyResources(this.progressStatus, "progressStatus");
            this.progressStatus.Name = "progressStatus";
            // 
            // connectingBar
            // 
            this.connectingBar.BackColor = System.Drawing.Color.White;
            this.connectingBar.BackGradientEndColor = System.Drawing.Color.White;
            this.connectingBar.BackGradientStartColor = System.Drawing.Color.LightGray;
            this.connectingBar.BackMultipleColors = new System.Drawing.Color[0];
            this.connectingBar.BackSegments = false;
            this.connectingBar.BackTubeEndColor = System.Drawing.Color.White;
            this.connectingBar.BackTubeStartColor = System.Drawing.Color.LightGray;
            this.connectingBar.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.connectingBar.BorderColor = System.Drawing.Color.Black;
            this.connectingBar.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.connectingBar.CustomText = null;
            this.connectingBar.CustomWaitingRender = false;
            resources.ApplyResources(this.connectingBar, "connectingBar");
            this.connectingBar.FontColor = System.Drawing.Color.White;
            this.connectingBar.ForegroundImage = null;
            this.connectingBar.GradientEndColor = System.Drawing.Color.Yellow;
            this.connectingBar.GradientStartColor = System.Drawing.Color.White;
            this.connectingBar.MultipleColors = new System.Drawing.Color[0];
            this.connectingBar.Name = "connectingBar";
            this.connectingBar.ProgressStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.WaitingGradient;
            this.connectingBar.SegmentWidth = 12;
            this.connectingBar.TextVisible = false;
            this.connectingBar.ThemesEnabled = false;
            this.connectingBar.TubeEndColor = System.Drawing.Color.Black;
            this.connectingBar.TubeStartColor = System.Drawing.Color.Red;
            this.connectingBar.WaitingGradientWidth = 200;
            // 
            // connectStatus
            // 
            this.connectStatus.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.connectStatus.Border3DStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.connectStatus.BorderSides = System.Windows.Forms.Border3DSide.Right;
            this.connectStatus.BorderSingle = System.Windows.Forms.ButtonBorderStyle.Outset;
            resources.ApplyResources(this.connectStatus, "connectStatus");
            this.connectStatus.Name = "connectStatus";
            this.connectStatus.SizeToContent = true;
            // 
            // mainStatusBar
            // 
            this.mainStatusBar.AutoHeightControls = false;
            resources.ApplyResources(this.mainStatusBar, "mainStatusBar");
            this.mainStatusBar.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.mainStatusBar.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mainStatusBar.Controls.Add(this.connectStatus);
            this.mainStatusBar.Controls.Add(this.progressStatus);
            this.mainStatusBar.Controls.Add(this.timeStatus);
            this.mainStatusBar.Controls.Add(this.profileName);
            this.mainStatusBar.Controls.Add(this.statusBarLyncChat);
            this.mainStatusBar.Controls.Add(this.rssFeedPanel);
            this.mainStatusBar.CustomLayoutBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.mainStatusBar.Name = "mainStatusBar";
            this.mainStatusBar.Spacing = new System.Drawing.Size(2, 2);
            // 
            // rssFeedPanel
            // 
            resources.ApplyResources(this.rssFeedPanel, "rssFeedPanel");
            this.rssFeedPanel.BorderColor = System.Drawing.Color.Transparent;
            this.rssFeedPanel.BorderSingle = System.Windows.Forms.ButtonBorderStyle.None;
            this.rssFeedPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rssFeedPanel.Controls.Add(this.enterpriseStatusControlsHolder);
            this.rssFeedPanel.HAlign = Syncfusion.Windows.Forms.Tools.HorzFlowAlign.Center;
            this.rssFeedPanel.Name = "rssFeedPanel";
            // 
            // enterpriseStatusControlsHolder
            // 
            resources.ApplyResources(this.enterpriseStatusControlsHolder, "enterpriseStatusControlsHolder");
            this.enterpriseStatusControlsHolder.Controls.Add(this.rssFeedButton, 2, 0);
            this.enterpriseStatusControlsHolder.Controls.Add(this.alarmStatusPicture, 1, 0);
            this.enterpriseStatusControlsHolder.Controls.Add(this.alarmStatusLabel, 0, 0);
            this.enterpriseStatusControlsHolder.Name = "enterpriseStatusControlsHolder";
            // 
            // rssFeedButton
            // 
            this.rssFeedButton.BackColor = System.Drawing.Color.Transparent;
            this.rssFeedButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.rssFeedButton, "rssFeedButton");
            this.rssFeedButton.ForeColor = System.Drawing.Color.Transparent;
            this.rssFeedButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.feed_icon_16x16;
            this.rssFeedButton.Name = "rssFeedButton";
            this.rssFeedButton.UseVisualStyleBackColor = false;
            this.rssFeedButton.Click += new System.EventHandler(this.RssFeedButtonClick);
            // 
            // alarmStatusPicture
            // 
            resources.ApplyResources(this.alarmStatusPicture, "alarmStatusPicture");
            this.alarmStatusPicture.Name = "alarmStatusPicture";
            this.alarmStatusPicture.TabStop = false;
            // 
            // alarmStatusLabel
            // 
            resources.ApplyResources(this.alarmStatusLabel, "alarmStatusLabel");
            this.alarmStatusLabel.Name = "alarmStatusLabel";
            // 
            // screenDockFormEx1
            // 
            this.screenDockFormEx1.AppBarDock = jaltaRen.WinForms.Controls.ExtenderProviders.AppBarDockStyle.None;
            this.screenDockFormEx1.IdealSize = new System.Drawing.Size(200, 200);
            // 
            // ClientShellDockingManager
            // 
            this.ClientShellDockingManager.ActiveCaptionFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.ClientShellDockingManager.DisallowFloating = true;
            this.ClientShellDockingManager.DockLayoutStream = ((System.IO.MemoryStream)(resources.GetObject("ClientShellDockingManager.DockLayoutStream")));
            this.ClientShellDockingManager.HostControl = this;
            this.ClientShellDockingManager.InActiveCaptionFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.ClientShellDockingManager.MetroButtonColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ClientShellDockingManager.MetroCaptionColor = System.Drawing.Color.White;
            this.ClientShellDockingManager.MetroColor = System.Drawing.Color.FromArgb(17, 158, 218);
            this.ClientShellDockingManager.ReduceFlickeringInRtl = false;
            this.ClientShellDockingManager.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Close, "CloseButton"));
            this.ClientShellDockingManager.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Pin, "PinButton"));
            this.ClientShellDockingManager.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Menu, "MenuButton"));
            this.ClientShellDockingManager.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Maximize, "MaximizeButton"));
            this.ClientShellDockingManager.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Restore, "RestoreButton"));
            // 
            // m_ContextMenu
            // 
            this.m_ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewToolStripMenuItem});
            this.m_ContextMenu.Name = "m_ContextMenu";
            resources.ApplyResources(this.m_ContextMenu, "m_ContextMenu");
            this.m_ContextMenu.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.windowsToolStripMenuItemOwner_Closed);
            this.m_ContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.m_ContextMenu_Opening);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainMenuToolStripMenuItem,
            this.statusBarToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.SetShortcut(this.viewToolStripMenuItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            // 
            // mainMenuToolStripMenuItem
            // 
            this.mainMenuToolStripMenuItem.Checked = true;
            this.mainMenuToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mainMenuToolStripMenuItem.Name = "mainMenuToolStripMenuItem";
            this.SetShortcut(this.mainMenuToolStripMenuItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.mainMenuToolStripMenuItem, "mainMenuToolStripMenuItem");
            this.mainMenuToolStripMenuItem.Click += new System.EventHandler(this.mainMenuToolStripMenuItem_Click);
            // 
            // statusBarToolStripMenuItem
            // 
            this.statusBarToolStripMenuItem.Checked = true;
            this.statusBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusBarToolStripMenuItem.Name = "statusBarToolStripMenuItem";
            this.SetShortcut(this.statusBarToolStripMenuItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.statusBarToolStripMenuItem, "statusBarToolStripMenuItem");
            this.statusBarToolStripMenuItem.Click += new System.EventHandler(this.viewStatBarItem_Click);
            // 
            // windowsToolStripMenuItem
            // 
            this.windowsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cascadeToolStripMenuItem,
            this.tileVerticallyToolStripMenuItem,
            this.tileHorizontallyToolStripMenuItem,
            this.contextMenuToolStripSeparator1,
            this.dockCCCToolStripMenuItem,
            this.contextMenuToolStripSeparator2,
            this.alwaysOnTopToolStripMenuItem,
            this.contextMenuToolStripSeparator3});
            this.windowsToolStripMenuItem.Name = "windowsToolStripMenuItem";
            this.SetShortcut(this.windowsToolStripMenuItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.windowsToolStripMenuItem, "windowsToolStripMenuItem");
            this.windowsToolStripMenuItem.OwnerChanged += new System.EventHandler(this.windowsToolStripMenuItem_OwnerChanged);
            // 
            // cascadeToolStripMenuItem
            // 
            this.cascadeToolStripMenuItem.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_cascade;
            this.cascadeToolStripMenuItem.Name = "cascadeToolStripMenuItem";
            this.SetShortcut(this.cascadeToolStripMenuItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.cascadeToolStripMenuItem, "cascadeToolStripMenuItem");
            this.cascadeToolStripMenuItem.Click += new System.EventHandler(this.CascadeItem_Click);
            // 
            // tileVerticallyToolStripMenuItem
            // 
            this.tileVerticallyToolStripMenuItem.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_vertical;
            this.tileVerticallyToolStripMenuItem.Name = "tileVerticallyToolStripMenuItem";
            this.SetShortcut(this.tileVerticallyToolStripMenuItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.tileVerticallyToolStripMenuItem, "tileVerticallyToolStripMenuItem");
            this.tileVerticallyToolStripMenuItem.Click += new System.EventHandler(this.TileVerticalItem_Click);
            // 
            // tileHorizontallyToolStripMenuItem
            // 
            this.tileHorizontallyToolStripMenuItem.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_horizontal;
            this.tileHorizontallyToolStripMenuItem.Name = "tileHorizontallyToolStripMenuItem";
            this.SetShortcut(this.tileHorizontallyToolStripMenuItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.tileHorizontallyToolStripMenuItem, "tileHorizontallyToolStripMenuItem");
            this.tileHorizontallyToolStripMenuItem.Click += new System.EventHandler(this.TileHorizontalItem_Click);
            // 
            // contextMenuToolStripSeparator1
            // 
            this.contextMenuToolStripSeparator1.Name = "contextMenuToolStripSeparator1";
            this.SetShortcut(this.contextMenuToolStripSeparator1, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.contextMenuToolStripSeparator1, "contextMenuToolStripSeparator1");
            // 
            // dockCCCToolStripMenuItem
            // 
            this.dockCCCToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dockTopToolStripMenuItem,
            this.dockBottomToolStripMenuItem,
            this.dockLeftToolStripMenuItem,
            this.dockRightToolStripMenuItem,
            this.dockNoneToolStripMenuItem});
            this.dockCCCToolStripMenuItem.Name = "dockCCCToolStripMenuItem";
            this.SetShortcut(this.dockCCCToolStripMenuItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.dockCCCToolStripMenuItem, "dockCCCToolStripMenuItem");
            // 
            // dockTopToolStripMenuItem
            // 
            this.dockTopToolStripMenuItem.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_north;
            this.dockTopToolStripMenuItem.Name = "dockTopToolStripMenuItem";
            this.SetShortcut(this.dockTopToolStripMenuItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.dockTopToolStripMenuItem, "dockTopToolStripMenuItem");
            this.dockTopToolStripMenuItem.Click += new System.EventHandler(this.ScreenDockingTopItem_Click);
            // 
            // dockBottomToolStripMenuItem
            // 
            this.dockBottomToolStripMenuItem.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_south;
            this.dockBottomToolStripMenuItem.Name = "dockBottomToolStripMenuItem";
            this.SetShortcut(this.dockBottomToolStripMenuItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.dockBottomToolStripMenuItem, "dockBottomToolStripMenuItem");
            this.dockBottomToolStripMenuItem.Click += new System.EventHandler(this.ScreenDockingBottomItem_Click);
            // 
            // dockLeftToolStripMenuItem
            // 
            this.dockLeftToolStripMenuItem.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_west;
            this.dockLeftToolStripMenuItem.Name = "dockLeftToolStripMenuItem";
            this.SetShortcut(this.dockLeftToolStripMenuItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.dockLeftToolStripMenuItem, "dockLeftToolStripMenuItem");
            this.dockLeftToolStripMenuItem.Click += new System.EventHandler(this.ScreenDockingLeftItem_Click);
            // 
            // dockRightToolStripMenuItem
            // 
            this.dockRightToolStripMenuItem.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_east;
            this.dockRightToolStripMenuItem.Name = "dockRightToolStripMenuItem";
            this.SetShortcut(this.dockRightToolStripMenuItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.dockRightToolStripMenuItem, "dockRightToolStripMenuItem");
            this.dockRightToolStripMenuItem.Click += new System.EventHandler(this.ScreenDockingRightItem_Click);
            // 
            // dockNoneToolStripMenuItem
            // 
            this.dockNoneToolStripMenuItem.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_none;
            this.dockNoneToolStripMenuItem.Name = "dockNoneToolStripMenuItem";
            this.SetShortcut(this.dockNoneToolStripMenuItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.dockNoneToolStripMenuItem, "dockNoneToolStripMenuItem");
            this.dockNoneToolStripMenuItem.Click += new System.EventHandler(this.ScreenDockingNoneItem_Click);
            // 
            // contextMenuToolStripSeparator2
            // 
            this.contextMenuToolStripSeparator2.Name = "contextMenuToolStripSeparator2";
            this.SetShortcut(this.contextMenuToolStripSeparator2, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.contextMenuToolStripSeparator2, "contextMenuToolStripSeparator2");
            // 
            // alwaysOnTopToolStripMenuItem
            // 
            this.alwaysOnTopToolStripMenuItem.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.table_selection_all;
            this.alwaysOnTopToolStripMenuItem.Name = "alwaysOnTopToolStripMenuItem";
            this.SetShortcut(this.alwaysOnTopToolStripMenuItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.alwaysOnTopToolStripMenuItem, "alwaysOnTopToolStripMenuItem");
            this.alwaysOnTopToolStripMenuItem.Click += new System.EventHandler(this.AlwaysOnTopItem_Click);
            // 
            // contextMenuToolStripSeparator3
            // 
            this.contextMenuToolStripSeparator3.Name = "contextMenuToolStripSeparator3";
            this.SetShortcut(this.contextMenuToolStripSeparator3, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.contextMenuToolStripSeparator3, "contextMenuToolStripSeparator3");
            // 
            // m_MenuStrip
            // 
            this.m_MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.windowsToolStripMenuItem});
            resources.ApplyResources(this.m_MenuStrip, "m_MenuStrip");
            this.m_MenuStrip.MdiWindowListItem = this.windowsToolStripMenuItem;
            this.m_MenuStrip.Name = "m_MenuStrip";
            // 
            // ClientFormBarManager
            // 
            this.ClientFormBarManager.BarPositionInfo = ((System.IO.MemoryStream)(resources.GetObject("ClientFormBarManager.BarPositionInfo")));
            this.ClientFormBarManager.CurrentBaseFormType = "Microsoft.ApplicationBlocks.UIProcess.WindowsFormRibbonView";
            this.ClientFormBarManager.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ClientFormBarManager.Form = this;
            this.ClientFormBarManager.MetroColor = System.Drawing.Color.FromArgb(17, 110, 218);
            this.ClientFormBarManager.ResetCustomization = false;
            // 
            // errorMonitorToolStripEx
            // 
            this.errorMonitorToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.errorMonitorToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.errorMonitorToolStripEx.Image = null;
            resources.ApplyResources(this.errorMonitorToolStripEx, "errorMonitorToolStripEx");
            this.errorMonitorToolStripEx.Name = "errorMonitorToolStripEx";
            this.errorMonitorToolStripEx.ShowLauncher = false;
            // 
            // toolStripEx1
            // 
            this.toolStripEx1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripEx1.Image = null;
            resources.ApplyResources(this.toolStripEx1, "toolStripEx1");
            this.toolStripEx1.Name = "toolStripEx1";
            // 
            // agentAgentCancelWorkTimerToolStripButton
            // 
            resources.ApplyResources(this.agentAgentCancelWorkTimerToolStripButton, "agentAgentCancelWorkTimerToolStripButton");
            this.agentAgentCancelWorkTimerToolStripButton.Name = "agentAgentCancelWorkTimerToolStripButton";
            this.SetShortcut(this.agentAgentCancelWorkTimerToolStripButton, System.Windows.Forms.Keys.None);
            // 
            // employeeMonitorVoiceLogOffToolStripButton
            // 
            this.employeeMonitorVoiceLogOffToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.cancelBig1;
            resources.ApplyResources(this.employeeMonitorVoiceLogOffToolStripButton, "employeeMonitorVoiceLogOffToolStripButton");
            this.employeeMonitorVoiceLogOffToolStripButton.Name = "employeeMonitorVoiceLogOffToolStripButton";
            this.SetShortcut(this.employeeMonitorVoiceLogOffToolStripButton, System.Windows.Forms.Keys.None);
            // 
            // mEmployeeMonitorFaxCancelWorkTimerToolstripButton
            // 
            resources.ApplyResources(this.mEmployeeMonitorFaxCancelWorkTimerToolstripButton, "mEmployeeMonitorFaxCancelWorkTimerToolstripButton");
            this.mEmployeeMonitorFaxCancelWorkTimerToolstripButton.Name = "mEmployeeMonitorFaxCancelWorkTimerToolstripButton";
            this.SetShortcut(this.mEmployeeMonitorFaxCancelWorkTimerToolstripButton, System.Windows.Forms.Keys.None);
            // 
            // employeeMonitorFaxToolStripPanelItem
            // 
            this.employeeMonitorFaxToolStripPanelItem.CausesValidation = false;
            this.employeeMonitorFaxToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.employeeMonitorFaxToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mEmployeeMonitorFaxCancelWorkTimerToolstripButton});
            this.employeeMonitorFaxToolStripPanelItem.Name = "employeeMonitorFaxToolStripPanelItem";
            this.employeeMonitorFaxToolStripPanelItem.Padding = new System.Windows.Forms.Padding(2, 5, 2, 2);
            this.SetShortcut(this.employeeMonitorFaxToolStripPanelItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.employeeMonitorFaxToolStripPanelItem, "employeeMonitorFaxToolStripPanelItem");
            this.employeeMonitorFaxToolStripPanelItem.Transparent = true;
            // 
            // employeeMonitorFaxToolStripEx
            // 
            resources.ApplyResources(this.employeeMonitorFaxToolStripEx, "employeeMonitorFaxToolStripEx");
            this.employeeMonitorFaxToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.employeeMonitorFaxToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.employeeMonitorFaxToolStripEx.Image = null;
            this.employeeMonitorFaxToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.employeeMonitorFaxToolStripPanelItem});
            this.employeeMonitorFaxToolStripEx.Name = "employeeMonitorFaxToolStripEx";
            this.employeeMonitorFaxToolStripEx.Office12Mode = false;
            this.employeeMonitorFaxToolStripEx.ShowLauncher = false;
            // 
            // mEmployeeMonitorChatCancelWorkTimerToolStripButton
            // 
            resources.ApplyResources(this.mEmployeeMonitorChatCancelWorkTimerToolStripButton, "mEmployeeMonitorChatCancelWorkTimerToolStripButton");
            this.mEmployeeMonitorChatCancelWorkTimerToolStripButton.Name = "mEmployeeMonitorChatCancelWorkTimerToolStripButton";
            this.SetShortcut(this.mEmployeeMonitorChatCancelWorkTimerToolStripButton, System.Windows.Forms.Keys.None);
            // 
            // employeeMonitorChatToolStripPanelItem
            // 
            this.employeeMonitorChatToolStripPanelItem.CausesValidation = false;
            this.employeeMonitorChatToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.employeeMonitorChatToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mEmployeeMonitorChatCancelWorkTimerToolStripButton});
            this.employeeMonitorChatToolStripPanelItem.Name = "employeeMonitorChatToolStripPanelItem";
            this.employeeMonitorChatToolStripPanelItem.Padding = new System.Windows.Forms.Padding(2, 5, 2, 2);
            this.SetShortcut(this.employeeMonitorChatToolStripPanelItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.employeeMonitorChatToolStripPanelItem, "employeeMonitorChatToolStripPanelItem");
            this.employeeMonitorChatToolStripPanelItem.Transparent = true;
            // 
            // employeeMonitorChatToolStripEx
            // 
            resources.ApplyResources(this.employeeMonitorChatToolStripEx, "employeeMonitorChatToolStripEx");
            this.employeeMonitorChatToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.employeeMonitorChatToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.employeeMonitorChatToolStripEx.Image = null;
            this.employeeMonitorChatToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.employeeMonitorChatToolStripPanelItem});
            this.employeeMonitorChatToolStripEx.Name = "employeeMonitorChatToolStripEx";
            this.employeeMonitorChatToolStripEx.Office12Mode = false;
            this.employeeMonitorChatToolStripEx.ShowLauncher = false;
            // 
            // mEmployeeMonitorEmailCancelWorkTimerToolStripButton
            // 
            this.mEmployeeMonitorEmailCancelWorkTimerToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.clock_cancel1;
            resources.ApplyResources(this.mEmployeeMonitorEmailCancelWorkTimerToolStripButton, "mEmployeeMonitorEmailCancelWorkTimerToolStripButton");
            this.mEmployeeMonitorEmailCancelWorkTimerToolStripButton.Name = "mEmployeeMonitorEmailCancelWorkTimerToolStripButton";
            this.SetShortcut(this.mEmployeeMonitorEmailCancelWorkTimerToolStripButton, System.Windows.Forms.Keys.None);
            // 
            // employeeMonitorEmailToolStripPanelItem
            // 
            this.employeeMonitorEmailToolStripPanelItem.CausesValidation = false;
            this.employeeMonitorEmailToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.employeeMonitorEmailToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mEmployeeMonitorEmailCancelWorkTimerToolStripButton});
            this.employeeMonitorEmailToolStripPanelItem.Name = "employeeMonitorEmailToolStripPanelItem";
            this.employeeMonitorEmailToolStripPanelItem.Padding = new System.Windows.Forms.Padding(2, 5, 2, 2);
            this.SetShortcut(this.employeeMonitorEmailToolStripPanelItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.employeeMonitorEmailToolStripPanelItem, "employeeMonitorEmailToolStripPanelItem");
            this.employeeMonitorEmailToolStripPanelItem.Transparent = true;
            // 
            // employeeMonitorEmailToolStripEx
            // 
            resources.ApplyResources(this.employeeMonitorEmailToolStripEx, "employeeMonitorEmailToolStripEx");
            this.employeeMonitorEmailToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.employeeMonitorEmailToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.employeeMonitorEmailToolStripEx.Image = null;
        }
    }
}
