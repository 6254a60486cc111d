using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using System.Windows.Forms;

namespace jaltaRen.WinForm_Applications.ClientShell
{
    /// <summary>
    /// Summary description for SolnoVanForm.
    /// </summary>
    public partial class SolnoVanForm : WindowsFormRibbonView, IDynamicUI
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolnoVanForm));
            this.SetShortcut(this.greenToolStripMenuItem, Keys.None);
            this.greenToolStripMenuItem.Click += new System.EventHandler(this.ChartColor_Click);
            // 
            // violetToolStripMenuItem
            // 
            resources.ApplyResources(this.violetToolStripMenuItem, "violetToolStripMenuItem");
            this.violetToolStripMenuItem.Name = "violetToolStripMenuItem";
            this.SetShortcut(this.violetToolStripMenuItem, Keys.None);
            this.violetToolStripMenuItem.Click += new System.EventHandler(this.ChartColor_Click);
            // 
            // grayToolStripMenuItem
            // 
            resources.ApplyResources(this.grayToolStripMenuItem, "grayToolStripMenuItem");
            this.grayToolStripMenuItem.Name = "grayToolStripMenuItem";
            this.SetShortcut(this.grayToolStripMenuItem, Keys.None);
            this.grayToolStripMenuItem.Click += new System.EventHandler(this.ChartColor_Click);
            // 
            // aquaToolStripMenuItem
            // 
            resources.ApplyResources(this.aquaToolStripMenuItem, "aquaToolStripMenuItem");
            this.aquaToolStripMenuItem.Name = "aquaToolStripMenuItem";
            this.SetShortcut(this.aquaToolStripMenuItem, Keys.None);
            this.aquaToolStripMenuItem.Click += new System.EventHandler(this.ChartColor_Click);
            // 
            // orangeToolStripMenuItem
            // 
            resources.ApplyResources(this.orangeToolStripMenuItem, "orangeToolStripMenuItem");
            this.orangeToolStripMenuItem.Name = "orangeToolStripMenuItem";
            this.SetShortcut(this.orangeToolStripMenuItem, Keys.None);
            this.orangeToolStripMenuItem.Click += new System.EventHandler(this.ChartColor_Click);
            // 
            // darkShadesToolStripMenuItem
            // 
            resources.ApplyResources(this.darkShadesToolStripMenuItem, "darkShadesToolStripMenuItem");
            this.darkShadesToolStripMenuItem.Name = "darkShadesToolStripMenuItem";
            this.SetShortcut(this.darkShadesToolStripMenuItem, Keys.None);
            this.darkShadesToolStripMenuItem.Click += new System.EventHandler(this.ChartColor_Click);
            // 
            // caravanToolStripMenuItem
            // 
            resources.ApplyResources(this.caravanToolStripMenuItem, "caravanToolStripMenuItem");
            this.caravanToolStripMenuItem.Name = "caravanToolStripMenuItem";
            this.SetShortcut(this.caravanToolStripMenuItem, Keys.None);
            this.caravanToolStripMenuItem.Click += new System.EventHandler(this.ChartColor_Click);
            // 
            // picassoToolStripMenuItem
            // 
            resources.ApplyResources(this.picassoToolStripMenuItem, "picassoToolStripMenuItem");
            this.picassoToolStripMenuItem.Name = "picassoToolStripMenuItem";
            this.SetShortcut(this.picassoToolStripMenuItem, Keys.None);
            this.picassoToolStripMenuItem.Click += new System.EventHandler(this.ChartColor_Click);
            // 
            // dullShadesToolStripMenuItem
            // 
            resources.ApplyResources(this.dullShadesToolStripMenuItem, "dullShadesToolStripMenuItem");
            this.dullShadesToolStripMenuItem.Name = "dullShadesToolStripMenuItem";
            this.SetShortcut(this.dullShadesToolStripMenuItem, Keys.None);
            this.dullShadesToolStripMenuItem.Click += new System.EventHandler(this.ChartColor_Click);
            // 
            // sandyShadesToolStripMenuItem
            // 
            resources.ApplyResources(this.sandyShadesToolStripMenuItem, "sandyShadesToolStripMenuItem");
            this.sandyShadesToolStripMenuItem.Name = "sandyShadesToolStripMenuItem";
            this.SetShortcut(this.sandyShadesToolStripMenuItem, Keys.None);
            this.sandyShadesToolStripMenuItem.Click += new System.EventHandler(this.ChartColor_Click);
            // 
            // spiderWebToolStripMenuItem
            // 
            resources.ApplyResources(this.spiderWebToolStripMenuItem, "spiderWebToolStripMenuItem");
            this.spiderWebToolStripMenuItem.Name = "spiderWebToolStripMenuItem";
            this.SetShortcut(this.spiderWebToolStripMenuItem, Keys.None);
            this.spiderWebToolStripMenuItem.Click += new System.EventHandler(this.ChartColor_Click);
            // 
            // candleLightToolStripMenuItem
            // 
            resources.ApplyResources(this.candleLightToolStripMenuItem, "candleLightToolStripMenuItem");
            this.candleLightToolStripMenuItem.Name = "candleLightToolStripMenuItem";
            this.SetShortcut(this.candleLightToolStripMenuItem, Keys.None);
            this.candleLightToolStripMenuItem.Click += new System.EventHandler(this.ChartColor_Click);
            // 
            // chartPointLabelToolStripEx
            // 
            resources.ApplyResources(this.chartPointLabelToolStripEx, "chartPointLabelToolStripEx");
            this.chartPointLabelToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chartPointLabelToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.chartPointLabelToolStripEx.Image = null;
            this.chartPointLabelToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.chartPointsLabelToolStripButton });
            this.chartPointLabelToolStripEx.Name = "chartPointLabelToolStripEx";
            this.chartPointLabelToolStripEx.Office12Mode = false;
            this.chartPointLabelToolStripEx.ShowLauncher = false;
            // 
            // chartPointsLabelToolStripButton
            // 
            this.chartPointsLabelToolStripButton.CheckOnClick = true;
            this.chartPointsLabelToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Points;
            resources.ApplyResources(this.chartPointsLabelToolStripButton, "chartPointsLabelToolStripButton");
            this.chartPointsLabelToolStripButton.Name = "chartPointsLabelToolStripButton";
            this.SetShortcut(this.chartPointsLabelToolStripButton, Keys.None);
            this.chartPointsLabelToolStripButton.Click += new System.EventHandler(this.ChartPointsLabels_Click);
            // 
            // chartTypeToolStripEx
            // 
            resources.ApplyResources(this.chartTypeToolStripEx, "chartTypeToolStripEx");
            this.chartTypeToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chartTypeToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.chartTypeToolStripEx.Image = null;
            this.chartTypeToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.chartTypeToolStripDropDownButton });
            this.chartTypeToolStripEx.Name = "chartTypeToolStripEx";
            this.chartTypeToolStripEx.Office12Mode = false;
            this.chartTypeToolStripEx.ShowLauncher = false;
            // 
            // chartTypeToolStripDropDownButton
            // 
            this.chartTypeToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.chartTypeToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.columnToolStripMenuItem,
            this.lineToolStripMenuItem,
            this.splineToolStripMenuItem});
            this.chartTypeToolStripDropDownButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Type;
            resources.ApplyResources(this.chartTypeToolStripDropDownButton, "chartTypeToolStripDropDownButton");
            this.chartTypeToolStripDropDownButton.Name = "chartTypeToolStripDropDownButton";
            this.SetShortcut(this.chartTypeToolStripDropDownButton, Keys.None);
            // 
            // columnToolStripMenuItem
            //
            resources.ApplyResources(this.columnToolStripMenuItem, "columnToolStripMenuItem");
            this.columnToolStripMenuItem.Name = "columnToolStripMenuItem";
            this.SetShortcut(this.columnToolStripMenuItem, Keys.None);
            this.columnToolStripMenuItem.Click += new System.EventHandler(this.ChartTypeSelectionItemOnClick);
            // 
            // lineToolStripMenuItem
            // 
            resources.ApplyResources(this.lineToolStripMenuItem, "lineToolStripMenuItem");
            this.lineToolStripMenuItem.Name = "lineToolStripMenuItem";
            this.SetShortcut(this.lineToolStripMenuItem, Keys.None);
            this.lineToolStripMenuItem.Click += new System.EventHandler(this.ChartTypeSelectionItemOnClick);
            // 
            // splineToolStripMenuItem
            // 
            resources.ApplyResources(this.splineToolStripMenuItem, "splineToolStripMenuItem");
            this.splineToolStripMenuItem.Name = "splineToolStripMenuItem";
            this.SetShortcut(this.splineToolStripMenuItem, Keys.None);
            this.splineToolStripMenuItem.Click += new System.EventHandler(this.ChartTypeSelectionItemOnClick);
            // 
            // employeeEmployeeToolStripTabItem
            // 
            resources.ApplyResources(this.employeeEmployeeToolStripTabItem, "employeeEmployeeToolStripTabItem");
            this.employeeEmployeeToolStripTabItem.Name = "employeeEmployeeToolStripTabItem";
            this.employeeEmployeeToolStripTabItem.Panel.Controls.Add(this.employeeSoftPhoneToolStripEx);
            this.employeeEmployeeToolStripTabItem.Panel.Controls.Add(this.mEmployeeChatToolStripEx);
            this.employeeEmployeeToolStripTabItem.Panel.Controls.Add(this.mEmployeeEmployeeAllMediaToolStripEx);
            this.employeeEmployeeToolStripTabItem.Panel.Name = "ribbonPanel7";
            this.employeeEmployeeToolStripTabItem.Panel.ScrollPosition = 0;
            resources.ApplyResources(this.employeeEmployeeToolStripTabItem.Panel, "ribbonControlAdv1.ribbonPanel7");
            this.employeeEmployeeToolStripTabItem.Position = 6;
            this.SetShortcut(this.employeeEmployeeToolStripTabItem, Keys.None);
            // 
            // employeeSoftPhoneToolStripEx
            // 
            resources.ApplyResources(this.employeeSoftPhoneToolStripEx, "employeeSoftPhoneToolStripEx");
            this.employeeSoftPhoneToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.employeeSoftPhoneToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.employeeSoftPhoneToolStripEx.Image = null;
            this.employeeSoftPhoneToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.employeeSoftPhoneToolStripDropDownButton });
            this.employeeSoftPhoneToolStripEx.Name = "employeeSoftPhoneToolStripEx";
            this.employeeSoftPhoneToolStripEx.Office12Mode = false;
            this.employeeSoftPhoneToolStripEx.ShowCaption = true;
            this.employeeSoftPhoneToolStripEx.ShowLauncher = false;
            // 
            // employeeSoftPhoneToolStripDropDownButton
            // 
            this.employeeSoftPhoneToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.employeeSoftPhoneToolStripDropDownButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Softphone;
            resources.ApplyResources(this.employeeSoftPhoneToolStripDropDownButton, "employeeSoftPhoneToolStripDropDownButton");
            this.employeeSoftPhoneToolStripDropDownButton.Name = "employeeSoftPhoneToolStripDropDownButton";
            this.SetShortcut(this.employeeSoftPhoneToolStripDropDownButton, Keys.None);
            // 
            // mEmployeeChatToolStripEx
            // 
            resources.ApplyResources(this.mEmployeeChatToolStripEx, "mEmployeeChatToolStripEx");
            this.mEmployeeChatToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.mEmployeeChatToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mEmployeeChatToolStripEx.Image = null;
            this.mEmployeeChatToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mEmployeeChatToolStripDrownDownButton });
            this.mEmployeeChatToolStripEx.Name = "mEmployeeChatToolStripEx";
            this.mEmployeeChatToolStripEx.Office12Mode = false;
            this.mEmployeeChatToolStripEx.ShowLauncher = false;
            // 
            // mEmployeeChatToolStripDrownDownButton
            // 
            this.mEmployeeChatToolStripDrownDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mEmployeeChatToolStripDrownDownButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Chat;
            resources.ApplyResources(this.mEmployeeChatToolStripDrownDownButton, "mEmployeeChatToolStripDrownDownButton");
            this.mEmployeeChatToolStripDrownDownButton.Name = "mEmployeeChatToolStripDrownDownButton";
            this.SetShortcut(this.mEmployeeChatToolStripDrownDownButton, Keys.None);
            // 
            // mEmployeeEmployeeAllMediaToolStripEx
            // 
            resources.ApplyResources(this.mEmployeeEmployeeAllMediaToolStripEx, "mEmployeeEmployeeAllMediaToolStripEx");
            this.mEmployeeEmployeeAllMediaToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.mEmployeeEmployeeAllMediaToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mEmployeeEmployeeAllMediaToolStripEx.Image = null;
            this.mEmployeeEmployeeAllMediaToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mEmployeeAllMediaToolStripPanel });
            this.mEmployeeEmployeeAllMediaToolStripEx.Name = "mEmployeeEmployeeAllMediaToolStripEx";
            this.mEmployeeEmployeeAllMediaToolStripEx.Office12Mode = false;
            // 
            // mEmployeeAllMediaToolStripPanel
            // 
            this.mEmployeeAllMediaToolStripPanel.CausesValidation = false;
            this.mEmployeeAllMediaToolStripPanel.ForeColor = System.Drawing.Color.MidnightBlue;
            this.mEmployeeAllMediaToolStripPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mEmployeeAllMediaSetMakeBusyToolStripButton,
            this.mEmployeeAllMediaSetDndToolStripButton,
            this.employeeEmployeeVoiceCancelWorkTimerToolStripButton,
            this.mEmployeeAllMediaRemoveMakeBusyToolStripButton,
            this.mEmployeeAllMediaRemoveDndToolStripButton,
            this.mEmployeeAllMediaLogOffAllToolStripButton,
            this.employeeEmployeeVoiceCancelReseizeTimerToolStripButton,
            this.mEmployeeVoiceJoinLeaveAgentGroupToolStripButton,
            this.employeeEmployeeVoiceLogInToolStripDropDownButton});
            this.mEmployeeAllMediaToolStripPanel.Name = "mEmployeeAllMediaToolStripPanel";
            this.mEmployeeAllMediaToolStripPanel.Padding = new System.Windows.Forms.Padding(2, 5, 2, 2);
            this.SetShortcut(this.mEmployeeAllMediaToolStripPanel, Keys.None);
            resources.ApplyResources(this.mEmployeeAllMediaToolStripPanel, "mEmployeeAllMediaToolStripPanel");
            this.mEmployeeAllMediaToolStripPanel.Transparent = true;
            // 
            // mEmployeeAllMediaSetMakeBusyToolStripButton
            // 
            this.mEmployeeAllMediaSetMakeBusyToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.setmakebusy1;
            resources.ApplyResources(this.mEmployeeAllMediaSetMakeBusyToolStripButton, "mEmployeeAllMediaSetMakeBusyToolStripButton");
            this.mEmployeeAllMediaSetMakeBusyToolStripButton.Name = "mEmployeeAllMediaSetMakeBusyToolStripButton";
            this.SetShortcut(this.mEmployeeAllMediaSetMakeBusyToolStripButton, Keys.None);
            // 
            // mEmployeeAllMediaSetDndToolStripButton
            // 
            this.mEmployeeAllMediaSetDndToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.setdonotdisturb1;
            resources.ApplyResources(this.mEmployeeAllMediaSetDndToolStripButton, "mEmployeeAllMediaSetDndToolStripButton");
            this.mEmployeeAllMediaSetDndToolStripButton.Name = "mEmployeeAllMediaSetDndToolStripButton";
            this.SetShortcut(this.mEmployeeAllMediaSetDndToolStripButton, Keys.None);
            // 
            // employeeEmployeeVoiceCancelWorkTimerToolStripButton
            // 
            this.employeeEmployeeVoiceCancelWorkTimerToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.clock_cancel;
            resources.ApplyResources(this.employeeEmployeeVoiceCancelWorkTimerToolStripButton, "employeeEmployeeVoiceCancelWorkTimerToolStripButton");
            this.employeeEmployeeVoiceCancelWorkTimerToolStripButton.Name = "employeeEmployeeVoiceCancelWorkTimerToolStripButton";
            this.SetShortcut(this.employeeEmployeeVoiceCancelWorkTimerToolStripButton, Keys.None);
            // 
            // mEmployeeAllMediaRemoveMakeBusyToolStripButton
            // 
            this.mEmployeeAllMediaRemoveMakeBusyToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.RemoveMBDND;
            resources.ApplyResources(this.mEmployeeAllMediaRemoveMakeBusyToolStripButton, "mEmployeeAllMediaRemoveMakeBusyToolStripButton");
            this.mEmployeeAllMediaRemoveMakeBusyToolStripButton.Name = "mEmployeeAllMediaRemoveMakeBusyToolStripButton";
            this.SetShortcut(this.mEmployeeAllMediaRemoveMakeBusyToolStripButton, Keys.None);
            // 
            // mEmployeeAllMediaRemoveDndToolStripButton
            // 
            this.mEmployeeAllMediaRemoveDndToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.cancelBig;
            resources.ApplyResources(this.mEmployeeAllMediaRemoveDndToolStripButton, "mEmployeeAllMediaRemoveDndToolStripButton");
            this.mEmployeeAllMediaRemoveDndToolStripButton.Name = "mEmployeeAllMediaRemoveDndToolStripButton";
            this.SetShortcut(this.mEmployeeAllMediaRemoveDndToolStripButton, Keys.None);
            // 
            // mEmployeeAllMediaLogOffAllToolStripButton
            // 
            this.mEmployeeAllMediaLogOffAllToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.cancelBig1;
            resources.ApplyResources(this.mEmployeeAllMediaLogOffAllToolStripButton, "mEmployeeAllMediaLogOffAllToolStripButton");
            this.mEmployeeAllMediaLogOffAllToolStripButton.Name = "mEmployeeAllMediaLogOffAllToolStripButton";
            this.SetShortcut(this.mEmployeeAllMediaLogOffAllToolStripButton, Keys.None);
            // 
            // employeeEmployeeVoiceCancelReseizeTimerToolStripButton
            // 
            this.employeeEmployeeVoiceCancelReseizeTimerToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.clock_cancel;
            resources.ApplyResources(this.employeeEmployeeVoiceCancelReseizeTimerToolStripButton, "employeeEmployeeVoiceCancelReseizeTimerToolStripButton");
            this.employeeEmployeeVoiceCancelReseizeTimerToolStripButton.Name = "employeeEmployeeVoiceCancelReseizeTimerToolStripButton";
            this.SetShortcut(this.employeeEmployeeVoiceCancelReseizeTimerToolStripButton, Keys.None);
            // 
            // mEmployeeVoiceJoinLeaveAgentGroupToolStripButton
            // 
            this.mEmployeeVoiceJoinLeaveAgentGroupToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.agentgroup;
            resources.ApplyResources(this.mEmployeeVoiceJoinLeaveAgentGroupToolStripButton, "mEmployeeVoiceJoinLeaveAgentGroupToolStripButton");
            this.mEmployeeVoiceJoinLeaveAgentGroupToolStripButton.Name = "mEmployeeVoiceJoinLeaveAgentGroupToolStripButton";
            this.SetShortcut(this.mEmployeeVoiceJoinLeaveAgentGroupToolStripButton, Keys.None);
            // 
            // employeeEmployeeVoiceLogInToolStripDropDownButton
            // 
            this.employeeEmployeeVoiceLogInToolStripDropDownButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.check;
            resources.ApplyResources(this.employeeEmployeeVoiceLogInToolStripDropDownButton, "employeeEmployeeVoiceLogInToolStripDropDownButton");
            this.employeeEmployeeVoiceLogInToolStripDropDownButton.Name = "employeeEmployeeVoiceLogInToolStripDropDownButton";
            this.SetShortcut(this.employeeEmployeeVoiceLogInToolStripDropDownButton, Keys.None);
            // 
            // employeeMonitorToolStripTabItem
            // 
            resources.ApplyResources(this.employeeMonitorToolStripTabItem, "employeeMonitorToolStripTabItem");
            this.employeeMonitorToolStripTabItem.Name = "employeeMonitorToolStripTabItem";
            this.employeeMonitorToolStripTabItem.Panel.Controls.Add(this.mEmployeeMonitorAllMediaToolStripEx);
            this.employeeMonitorToolStripTabItem.Panel.Name = "ribbonPanel8";
            this.employeeMonitorToolStripTabItem.Panel.ScrollPosition = 0;
            resources.ApplyResources(this.employeeMonitorToolStripTabItem.Panel, "ribbonControlAdv1.ribbonPanel8");
            this.employeeMonitorToolStripTabItem.Position = 7;
            this.SetShortcut(this.employeeMonitorToolStripTabItem, Keys.None);
            // 
            // mEmployeeMonitorAllMediaToolStripEx
            // 
            this.mEmployeeMonitorAllMediaToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.mEmployeeMonitorAllMediaToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mEmployeeMonitorAllMediaToolStripEx.Image = null;
            this.mEmployeeMonitorAllMediaToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripPanelItem1 });
            this.mEmployeeMonitorAllMediaToolStripEx.LauncherStyle = Syncfusion.Windows.Forms.Tools.LauncherStyle.Metro;
            resources.ApplyResources(this.mEmployeeMonitorAllMediaToolStripEx, "mEmployeeMonitorAllMediaToolStripEx");
            this.mEmployeeMonitorAllMediaToolStripEx.Name = "mEmployeeMonitorAllMediaToolStripEx";
            this.mEmployeeMonitorAllMediaToolStripEx.Office12Mode = false;
            // 
            // toolStripPanelItem1
            // 
            this.toolStripPanelItem1.CausesValidation = false;
            this.toolStripPanelItem1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripPanelItem1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mEmployeeMonitorAllMediaSetMakeBusyToolStripButton,
            this.mEmployeeMonitorAllMediaSetDndToolStripButton,
            this.employeeMonitorVoiceCancelReseizeTimerToolStripButton,
            this.mEmployeeMonitorAllMediaRemoveMakeBusyToolStripButton,
            this.mEmployeeMonitorAllMediaRemoveDndToolStripButton,
            this.mEmployeeMonitorAllMediaLogOffToolStripButton,
            this.employeeMonitorVoiceCancelWorkTimerToolStripButton});
            this.toolStripPanelItem1.Name = "toolStripPanelItem1";
            this.toolStripPanelItem1.Padding = new Padding(3);
            this.SetShortcut(this.toolStripPanelItem1, Keys.None);
            resources.ApplyResources(this.toolStripPanelItem1, "toolStripPanelItem1");
            this.toolStripPanelItem1.Transparent = true;
            // 
            // mEmployeeMonitorAllMediaSetMakeBusyToolStripButton
            // 
            this.mEmployeeMonitorAllMediaSetMakeBusyToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.setmakebusy1;
            resources.ApplyResources(this.mEmployeeMonitorAllMediaSetMakeBusyToolStripButton, "mEmployeeMonitorAllMediaSetMakeBusyToolStripButton");
            this.mEmployeeMonitorAllMediaSetMakeBusyToolStripButton.Name = "mEmployeeMonitorAllMediaSetMakeBusyToolStripButton";
            this.SetShortcut(this.mEmployeeMonitorAllMediaSetMakeBusyToolStripButton, Keys.None);
            // 
            // mEmployeeMonitorAllMediaSetDndToolStripButton
            // 
            this.mEmployeeMonitorAllMediaSetDndToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.setdonotdisturb1;
            resources.ApplyResources(this.mEmployeeMonitorAllMediaSetDndToolStripButton, "mEmployeeMonitorAllMediaSetDndToolStripButton");
            this.mEmployeeMonitorAllMediaSetDndToolStripButton.Name = "mEmployeeMonitorAllMediaSetDndToolStripButton";
            this.SetShortcut(this.mEmployeeMonitorAllMediaSetDndToolStripButton, Keys.None);
            // 
            // employeeMonitorVoiceCancelReseizeTimerToolStripButton
            // 
            this.employeeMonitorVoiceCancelReseizeTimerToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.clock_cancel;
            resources.ApplyResources(this.employeeMonitorVoiceCancelReseizeTimerToolStripButton, "employeeMonitorVoiceCancelReseizeTimerToolStripButton");
            this.employeeMonitorVoiceCancelReseizeTimerToolStripButton.Name = "employeeMonitorVoiceCancelReseizeTimerToolStripButton";
            this.SetShortcut(this.employeeMonitorVoiceCancelReseizeTimerToolStripButton, Keys.None);
            // 
            // mEmployeeMonitorAllMediaRemoveMakeBusyToolStripButton
            // 
            this.mEmployeeMonitorAllMediaRemoveMakeBusyToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.RemoveMBDND;
            resources.ApplyResources(this.mEmployeeMonitorAllMediaRemoveMakeBusyToolStripButton, "mEmployeeMonitorAllMediaRemoveMakeBusyToolStripButton");
            this.mEmployeeMonitorAllMediaRemoveMakeBusyToolStripButton.Name = "mEmployeeMonitorAllMediaRemoveMakeBusyToolStripButton";
            this.SetShortcut(this.mEmployeeMonitorAllMediaRemoveMakeBusyToolStripButton, Keys.None);
            // 
            // mEmployeeMonitorAllMediaRemoveDndToolStripButton
            // 
            this.mEmployeeMonitorAllMediaRemoveDndToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.cancelBig;
            resources.ApplyResources(this.mEmployeeMonitorAllMediaRemoveDndToolStripButton, "mEmployeeMonitorAllMediaRemoveDndToolStripButton");
            this.mEmployeeMonitorAllMediaRemoveDndToolStripButton.Name = "mEmployeeMonitorAllMediaRemoveDndToolStripButton";
            this.SetShortcut(this.mEmployeeMonitorAllMediaRemoveDndToolStripButton, Keys.None);
            // 
            // mEmployeeMonitorAllMediaLogOffToolStripButton
            // 
            this.mEmployeeMonitorAllMediaLogOffToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.cancelBig1;
            resources.ApplyResources(this.mEmployeeMonitorAllMediaLogOffToolStripButton, "mEmployeeMonitorAllMediaLogOffToolStripButton");
            this.mEmployeeMonitorAllMediaLogOffToolStripButton.Name = "mEmployeeMonitorAllMediaLogOffToolStripButton";
            this.SetShortcut(this.mEmployeeMonitorAllMediaLogOffToolStripButton, Keys.None);
            // 
            // employeeMonitorVoiceCancelWorkTimerToolStripButton
            // 
            this.employeeMonitorVoiceCancelWorkTimerToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.clock_cancel;
            resources.ApplyResources(this.employeeMonitorVoiceCancelWorkTimerToolStripButton, "employeeMonitorVoiceCancelWorkTimerToolStripButton");
            this.employeeMonitorVoiceCancelWorkTimerToolStripButton.Name = "employeeMonitorVoiceCancelWorkTimerToolStripButton";
            this.SetShortcut(this.employeeMonitorVoiceCancelWorkTimerToolStripButton, Keys.None);
            // 
            // agentAgentToolStripTabItem
            // 
            resources.ApplyResources(this.agentAgentToolStripTabItem, "agentAgentToolStripTabItem");
            this.agentAgentToolStripTabItem.Name = "agentAgentToolStripTabItem";
            this.agentAgentToolStripTabItem.Panel.Controls.Add(this.agentAgentToolStripEx);
            this.agentAgentToolStripTabItem.Panel.Controls.Add(this.agentConversationToolStripEx);
            this.agentAgentToolStripTabItem.Panel.Controls.Add(this.agentSoftPhoneToolStripEx);
            this.agentAgentToolStripTabItem.Panel.Controls.Add(this.agentChatToolStripEx);
            this.agentAgentToolStripTabItem.Panel.Controls.Add(this.agentCallRecordingToolStripEx);
            this.agentAgentToolStripTabItem.Panel.Name = "ribbonPanel9";
            this.agentAgentToolStripTabItem.Panel.ScrollPosition = 0;
            resources.ApplyResources(this.agentAgentToolStripTabItem.Panel, "ribbonControlAdv1.ribbonPanel9");
            this.agentAgentToolStripTabItem.Position = 8;
            this.SetShortcut(this.agentAgentToolStripTabItem, Keys.None);
            // 
            // agentAgentToolStripEx
            // 
            resources.ApplyResources(this.agentAgentToolStripEx, "agentAgentToolStripEx");
            this.agentAgentToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.agentAgentToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.agentAgentToolStripEx.Image = null;
            this.agentAgentToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.agentAgentToolStripPanelItem });
            this.agentAgentToolStripEx.Name = "agentAgentToolStripEx";
            this.agentAgentToolStripEx.Office12Mode = false;
            this.agentAgentToolStripEx.ShowLauncher = false;
            // 
            // agentAgentToolStripPanelItem
            // 
            this.agentAgentToolStripPanelItem.CausesValidation = false;
            this.agentAgentToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.agentAgentToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.agentAgentSetMakeBusyToolStripDropDownButton,
            this.agentAgentSetDoNotDisturbToolStripDropDownButton,
            this.mAgentMultimediaAgentCancelWorkTimerToolStripButton,
            this.agentAgentRemoveMakeBusyToolStripButton,
            this.agentAgentRemoveDoNotDisturbToolStripButton,
            this.mAgentVoiceAgentLogOffToolStripButton,
            this.agentAgentGroupToolStripButton,
            this.mAgentVoiceAgentCancelReseizeTimerToolStripButton,
            this.mAgentVoiceAgentLogInDropDownToolStripButton});
            this.agentAgentToolStripPanelItem.Name = "agentAgentToolStripPanelItem";
            this.agentAgentToolStripPanelItem.Padding = new System.Windows.Forms.Padding(3);
            this.SetShortcut(this.agentAgentToolStripPanelItem, Keys.None);
            resources.ApplyResources(this.agentAgentToolStripPanelItem, "agentAgentToolStripPanelItem");
            this.agentAgentToolStripPanelItem.Transparent = true;
            // 
            // agentAgentSetMakeBusyToolStripDropDownButton
            // 
            this.agentAgentSetMakeBusyToolStripDropDownButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.setmakebusy1;
            resources.ApplyResources(this.agentAgentSetMakeBusyToolStripDropDownButton, "agentAgentSetMakeBusyToolStripDropDownButton");
            this.agentAgentSetMakeBusyToolStripDropDownButton.Name = "agentAgentSetMakeBusyToolStripDropDownButton";
            this.SetShortcut(this.agentAgentSetMakeBusyToolStripDropDownButton, Keys.None);
            // 
            // agentAgentSetDoNotDisturbToolStripDropDownButton
            // 
            this.agentAgentSetDoNotDisturbToolStripDropDownButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.setdonotdisturb1;
            resources.ApplyResources(this.agentAgentSetDoNotDisturbToolStripDropDownButton, "agentAgentSetDoNotDisturbToolStripDropDownButton");
            this.agentAgentSetDoNotDisturbToolStripDropDownButton.Name = "agentAgentSetDoNotDisturbToolStripDropDownButton";
            this.SetShortcut(this.agentAgentSetDoNotDisturbToolStripDropDownButton, Keys.None);
            // 
            // mAgentMultimediaAgentCancelWorkTimerToolStripButton
            // 
            resources.ApplyResources(this.mAgentMultimediaAgentCancelWorkTimerToolStripButton, "mAgentMultimediaAgentCancelWorkTimerToolStripButton");
            this.mAgentMultimediaAgentCancelWorkTimerToolStripButton.Name = "mAgentMultimediaAgentCancelWorkTimerToolStripButton";
            this.SetShortcut(this.mAgentMultimediaAgentCancelWorkTimerToolStripButton, Keys.None);
            // 
            // agentAgentRemoveMakeBusyToolStripButton
            // 
            this.agentAgentRemoveMakeBusyToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.RemoveMBDND;
            resources.ApplyResources(this.agentAgentRemoveMakeBusyToolStripButton, "agentAgentRemoveMakeBusyToolStripButton");
            this.agentAgentRemoveMakeBusyToolStripButton.Name = "agentAgentRemoveMakeBusyToolStripButton";
            this.SetShortcut(this.agentAgentRemoveMakeBusyToolStripButton, Keys.None);
            // 
            // agentAgentRemoveDoNotDisturbToolStripButton
            // 
            this.agentAgentRemoveDoNotDisturbToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.cancelBig;
            resources.ApplyResources(this.agentAgentRemoveDoNotDisturbToolStripButton, "agentAgentRemoveDoNotDisturbToolStripButton");
            this.agentAgentRemoveDoNotDisturbToolStripButton.Name = "agentAgentRemoveDoNotDisturbToolStripButton";
            this.SetShortcut(this.agentAgentRemoveDoNotDisturbToolStripButton, Keys.None);
            // 
            // mAgentVoiceAgentLogOffToolStripButton
            // 
            this.mAgentVoiceAgentLogOffToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.cancelBig;
            resources.ApplyResources(this.mAgentVoiceAgentLogOffToolStripButton, "mAgentVoiceAgentLogOffToolStripButton");
            this.mAgentVoiceAgentLogOffToolStripButton.Name = "mAgentVoiceAgentLogOffToolStripButton";
            this.SetShortcut(this.mAgentVoiceAgentLogOffToolStripButton, Keys.None);
            // 
            // agentAgentGroupToolStripButton
            //
            this.agentAgentGroupToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.agentgroup1;
            resources.ApplyResources(this.agentAgentGroupToolStripButton, "agentAgentGroupToolStripButton");
            this.agentAgentGroupToolStripButton.Name = "agentAgentGroupToolStripButton";
            this.SetShortcut(this.agentAgentGroupToolStripButton, Keys.None);
            // 
            // mAgentVoiceAgentCancelReseizeTimerToolStripButton
            // 
            this.mAgentVoiceAgentCancelReseizeTimerToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.clock_cancel;
            resources.ApplyResources(this.mAgentVoiceAgentCancelReseizeTimerToolStripButton, "mAgentVoiceAgentCancelReseizeTimerToolStripButton");
            this.mAgentVoiceAgentCancelReseizeTimerToolStripButton.Name = "mAgentVoiceAgentCancelReseizeTimerToolStripButton";
            this.SetShortcut(this.mAgentVoiceAgentCancelReseizeTimerToolStripButton, Keys.None);
            // 
            // mAgentVoiceAgentLogInDropDownToolStripButton
            // 
            this.mAgentVoiceAgentLogInDropDownToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.check;
            resources.ApplyResources(this.mAgentVoiceAgentLogInDropDownToolStripButton, "mAgentVoiceAgentLogInDropDownToolStripButton");
            this.mAgentVoiceAgentLogInDropDownToolStripButton.Name = "mAgentVoiceAgentLogInDropDownToolStripButton";
            this.SetShortcut(this.mAgentVoiceAgentLogInDropDownToolStripButton, Keys.None);
            // 
            // agentConversationToolStripEx
            // 
            resources.ApplyResources(this.agentConversationToolStripEx, "agentConversationToolStripEx");
            this.agentConversationToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.agentConversationToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.agentConversationToolStripEx.Image = null;
            this.agentConversationToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.agentConversationSilentMonitorTagToolStripPanelItem, this.agentConversationToolStripPanelItem });
            this.agentConversationToolStripEx.Name = "agentConversationToolStripEx";
            this.agentConversationToolStripEx.Office12Mode = false;
            this.agentConversationToolStripEx.ShowLauncher = false;
            // 
            // agentConversationSilentMonitorTagToolStripPanelItem
            // 
            this.agentConversationSilentMonitorTagToolStripPanelItem.CausesValidation = false;
            this.agentConversationSilentMonitorTagToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.agentConversationSilentMonitorTagToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.agentConversationTagSilentMonitorToolStripButton});
            this.agentConversationSilentMonitorTagToolStripPanelItem.Name = "agentConversationSilentMonitorTagToolStripPanelItem";
            this.agentConversationSilentMonitorTagToolStripPanelItem.Padding = new System.Windows.Forms.Padding(3);
            this.SetShortcut(this.agentConversationSilentMonitorTagToolStripPanelItem, Keys.None);
            resources.ApplyResources(this.agentConversationSilentMonitorTagToolStripPanelItem, "agentConversationSilentMonitorTagToolStripPanelItem");
            this.agentConversationSilentMonitorTagToolStripPanelItem.Transparent = true;
            // 
            // agentConversationTagSilentMonitorToolStripButton
            // 
            this.agentConversationTagSilentMonitorToolStripButton.CheckOnClick = true;
            this.agentConversationTagSilentMonitorToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.user_headphones;
            resources.ApplyResources(this.agentConversationTagSilentMonitorToolStripButton, "agentConversationTagSilentMonitorToolStripButton");
            this.agentConversationTagSilentMonitorToolStripButton.Name = "agentConversationTagSilentMonitorToolStripButton";
            this.SetShortcut(this.agentConversationTagSilentMonitorToolStripButton, Keys.None);
            // 
            // agentConversationToolStripPanelItem
            // 
            this.agentConversationToolStripPanelItem.CausesValidation = false;
            this.agentConversationToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.agentConversationToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.agentConversationSilentMonitorToolStripButton,
            this.agentConversationCoachToolStripButton,
            this.agentConversationBargeToolStripButton});
            this.agentConversationToolStripPanelItem.Name = "agentConversationToolStripPanelItem";
            this.agentConversationToolStripPanelItem.Padding = new System.Windows.Forms.Padding(3);
            this.SetShortcut(this.agentConversationToolStripPanelItem, Keys.None);
            resources.ApplyResources(this.agentConversationToolStripPanelItem, "agentConversationToolStripPanelItem");
            this.agentConversationToolStripPanelItem.Transparent = true;
            // 
            // agentConversationSilentMonitorToolStripButton
            // 
            this.agentConversationSilentMonitorToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.user_headphones;
            resources.ApplyResources(this.agentConversationSilentMonitorToolStripButton, "agentConversationSilentMonitorToolStripButton");
            this.agentConversationSilentMonitorToolStripButton.Name = "agentConversationSilentMonitorToolStripButton";
            this.SetShortcut(this.agentConversationSilentMonitorToolStripButton, Keys.None);
            // 
            // agentConversationCoachToolStripButton
            // 
            this.agentConversationCoachToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.user_headset;
            resources.ApplyResources(this.agentConversationCoachToolStripButton, "agentConversationCoachToolStripButton");
            this.agentConversationCoachToolStripButton.Name = "agentConversationCoachToolStripButton";
            this.SetShortcut(this.agentConversationCoachToolStripButton, Keys.None);
            // 
            // agentConversationBargeToolStripButton
            // 
            this.agentConversationBargeToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.users_back;
            resources.ApplyResources(this.agentConversationBargeToolStripButton, "agentConversationBargeToolStripButton");
            this.agentConversationBargeToolStripButton.Name = "agentConversationBargeToolStripButton";
            this.SetShortcut(this.agentConversationBargeToolStripButton, Keys.None);
            // 
            // agentSoftPhoneToolStripEx
            // 
            resources.ApplyResources(this.agentSoftPhoneToolStripEx, "agentSoftPhoneToolStripEx");
            this.agentSoftPhoneToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.agentSoftPhoneToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.agentSoftPhoneToolStripEx.Image = null;
            this.agentSoftPhoneToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.agentSoftPhoneToolStripDropDownButton });
            this.agentSoftPhoneToolStripEx.Name = "agentSoftPhoneToolStripEx";
            this.agentSoftPhoneToolStripEx.Office12Mode = false;
            this.agentSoftPhoneToolStripEx.ShowCaption = true;
            this.agentSoftPhoneToolStripEx.ShowLauncher = false;
            // 
            // agentSoftPhoneToolStripDropDownButton
            // 
            this.agentSoftPhoneToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.agentSoftPhoneToolStripDropDownButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Softphone;
            resources.ApplyResources(this.agentSoftPhoneToolStripDropDownButton, "agentSoftPhoneToolStripDropDownButton");
            this.agentSoftPhoneToolStripDropDownButton.Margin = new Padding(3);
            this.agentSoftPhoneToolStripDropDownButton.Name = "agentSoftPhoneToolStripDropDownButton";
            this.SetShortcut(this.agentSoftPhoneToolStripDropDownButton, Keys.None);
            // 
            // agentChatToolStripEx
            // 
            resources.ApplyResources(this.agentChatToolStripEx, "agentChatToolStripEx");
            this.agentChatToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.agentChatToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.agentChatToolStripEx.Image = null;
            this.agentChatToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.agentChatToolStripDropDownButton });
            this.agentChatToolStripEx.Name = "agentChatToolStripEx";
            this.agentChatToolStripEx.Office12Mode = false;
            this.agentChatToolStripEx.ShowLauncher = false;
            // 
            // agentChatToolStripDropDownButton
            // 
            this.agentChatToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.agentChatToolStripDropDownButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Chat;
            resources.ApplyResources(this.agentChatToolStripDropDownButton, "agentChatToolStripDropDownButton");
            this.agentChatToolStripDropDownButton.Margin = new Padding(3);
            this.agentChatToolStripDropDownButton.Name = "agentChatToolStripDropDownButton";
            this.SetShortcut(this.agentChatToolStripDropDownButton, Keys.None);
            // 
            // agentCallRecordingToolStripEx
            // 
            resources.ApplyResources(this.agentCallRecordingToolStripEx, "agentCallRecordingToolStripEx");
            this.agentCallRecordingToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.agentCallRecordingToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.agentCallRecordingToolStripEx.Image = null;
            this.agentCallRecordingToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.agentCallRecordingToolStripDropDownButton });
            this.agentCallRecordingToolStripEx.Name = "agentCallRecordingToolStripEx";
            this.agentCallRecordingToolStripEx.Office12Mode = false;
            this.agentCallRecordingToolStripEx.ShowLauncher = false;
            // 
            // agentCallRecordingToolStripDropDownButton
            // 
            resources.ApplyResources(this.agentCallRecordingToolStripDropDownButton, "agentCallRecordingToolStripDropDownButton");
            this.agentCallRecordingToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.agentCallRecordingToolStripDropDownButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.CallRecording;
            this.agentCallRecordingToolStripDropDownButton.Margin = new Padding(3);
            this.agentCallRecordingToolStripDropDownButton.Name = "agentCallRecordingToolStripDropDownButton";
            this.SetShortcut(this.agentCallRecordingToolStripDropDownButton, Keys.None);
            // 
            // agentMonitorToolStripTabItem
            // 
            resources.ApplyResources(this.agentMonitorToolStripTabItem, "agentMonitorToolStripTabItem");
            this.agentMonitorToolStripTabItem.Name = "agentMonitorToolStripTabItem";
            this.agentMonitorToolStripTabItem.Panel.Controls.Add(this.agentMonitorToolStripEx);
            this.agentMonitorToolStripTabItem.Panel.Name = "ribbonPanel10";
            this.agentMonitorToolStripTabItem.Panel.ScrollPosition = 0;
            resources.ApplyResources(this.agentMonitorToolStripTabItem.Panel, "ribbonControlAdv1.ribbonPanel10");
            this.agentMonitorToolStripTabItem.Position = 9;
            this.SetShortcut(this.agentMonitorToolStripTabItem, Keys.None);
            // 
            // agentMonitorToolStripEx
            // 
            resources.ApplyResources(this.agentMonitorToolStripEx, "agentMonitorToolStripEx");
            this.agentMonitorToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.agentMonitorToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.agentMonitorToolStripEx.Image = null;
            this.agentMonitorToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.agentMonitorToolStripPanelItem });
            this.agentMonitorToolStripEx.Name = "agentMonitorToolStripEx";
            this.agentMonitorToolStripEx.Office12Mode = false;
            this.agentMonitorToolStripEx.ShowLauncher = false;
            // 
            // agentMonitorToolStripPanelItem
            // 
            this.agentMonitorToolStripPanelItem.CausesValidation = false;
            this.agentMonitorToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.agentMonitorToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.agentMonitorSetMakeBusyToolStripDropDownButton,
            this.agentMonitorSetDoNotDisturbToolStripDropDownButton,
            this.agentMonitorCancelWorkTimerToolStripButton,
            this.agentMonitorRemoveMakeBusyToolStripButton,
            this.agentMonitorRemoveDoNotDisturbToolStripButton,
            this.mAgentMonitorVoiceAgentsLogOffToolStripButton,
            this.agentMonitorAgentGroupToolStripButton,
            this.mAgentMonitorVoiceCancelReseizeTimerToolStripButton});
            this.agentMonitorToolStripPanelItem.Margin = new Padding(3);
            this.agentMonitorToolStripPanelItem.Name = "agentMonitorToolStripPanelItem";
            this.agentMonitorToolStripPanelItem.Padding = new Padding(0);
            this.SetShortcut(this.agentMonitorToolStripPanelItem, Keys.None);
            resources.ApplyResources(this.agentMonitorToolStripPanelItem, "agentMonitorToolStripPanelItem");
            this.agentMonitorToolStripPanelItem.Transparent = true;
            // 
            // agentMonitorSetMakeBusyToolStripDropDownButton
            // 
            this.agentMonitorSetMakeBusyToolStripDropDownButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.setmakebusy1;
            resources.ApplyResources(this.agentMonitorSetMakeBusyToolStripDropDownButton, "agentMonitorSetMakeBusyToolStripDropDownButton");
            this.agentMonitorSetMakeBusyToolStripDropDownButton.Name = "agentMonitorSetMakeBusyToolStripDropDownButton";
            this.SetShortcut(this.agentMonitorSetMakeBusyToolStripDropDownButton, Keys.None);
            // 
            // agentMonitorSetDoNotDisturbToolStripDropDownButton
            // 
            this.agentMonitorSetDoNotDisturbToolStripDropDownButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.setdonotdisturb1;
            resources.ApplyResources(this.agentMonitorSetDoNotDisturbToolStripDropDownButton, "agentMonitorSetDoNotDisturbToolStripDropDownButton");
            this.agentMonitorSetDoNotDisturbToolStripDropDownButton.Name = "agentMonitorSetDoNotDisturbToolStripDropDownButton";
            this.SetShortcut(this.agentMonitorSetDoNotDisturbToolStripDropDownButton, Keys.None);
            // 
            // agentMonitorCancelWorkTimerToolStripButton
            // 
            this.agentMonitorCancelWorkTimerToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.clock_cancel1;
            resources.ApplyResources(this.agentMonitorCancelWorkTimerToolStripButton, "agentMonitorCancelWorkTimerToolStripButton");
            this.agentMonitorCancelWorkTimerToolStripButton.Name = "agentMonitorCancelWorkTimerToolStripButton";
            this.SetShortcut(this.agentMonitorCancelWorkTimerToolStripButton, Keys.None);
            // 
            // agentMonitorRemoveMakeBusyToolStripButton
            // 
            this.agentMonitorRemoveMakeBusyToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.RemoveMBDND;
            resources.ApplyResources(this.agentMonitorRemoveMakeBusyToolStripButton, "agentMonitorRemoveMakeBusyToolStripButton");
            this.agentMonitorRemoveMakeBusyToolStripButton.Name = "agentMonitorRemoveMakeBusyToolStripButton";
            this.SetShortcut(this.agentMonitorRemoveMakeBusyToolStripButton, Keys.None);
            // 
            // agentMonitorRemoveDoNotDisturbToolStripButton
            // 
            this.agentMonitorRemoveDoNotDisturbToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.cancelBig;
            resources.ApplyResources(this.agentMonitorRemoveDoNotDisturbToolStripButton, "agentMonitorRemoveDoNotDisturbToolStripButton");
            this.agentMonitorRemoveDoNotDisturbToolStripButton.Name = "agentMonitorRemoveDoNotDisturbToolStripButton";
            this.SetShortcut(this.agentMonitorRemoveDoNotDisturbToolStripButton, Keys.None);
            // 
            // mAgentMonitorVoiceAgentsLogOffToolStripButton
            // 
            this.mAgentMonitorVoiceAgentsLogOffToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.cancelBig;
            resources.ApplyResources(this.mAgentMonitorVoiceAgentsLogOffToolStripButton, "mAgentMonitorVoiceAgentsLogOffToolStripButton");
            this.mAgentMonitorVoiceAgentsLogOffToolStripButton.Name = "mAgentMonitorVoiceAgentsLogOffToolStripButton";
            this.SetShortcut(this.mAgentMonitorVoiceAgentsLogOffToolStripButton, Keys.None);
            // 
            // agentMonitorAgentGroupToolStripButton
            // 
            this.agentMonitorAgentGroupToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.agentgroup1;
            resources.ApplyResources(this.agentMonitorAgentGroupToolStripButton, "agentMonitorAgentGroupToolStripButton");
            this.agentMonitorAgentGroupToolStripButton.Name = "agentMonitorAgentGroupToolStripButton";
            this.SetShortcut(this.agentMonitorAgentGroupToolStripButton, Keys.None);
            // 
            // mAgentMonitorVoiceCancelReseizeTimerToolStripButton
            // 
            this.mAgentMonitorVoiceCancelReseizeTimerToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.clock_cancel;
            resources.ApplyResources(this.mAgentMonitorVoiceCancelReseizeTimerToolStripButton, "mAgentMonitorVoiceCancelReseizeTimerToolStripButton");
            this.mAgentMonitorVoiceCancelReseizeTimerToolStripButton.Name = "mAgentMonitorVoiceCancelReseizeTimerToolStripButton";
            this.SetShortcut(this.mAgentMonitorVoiceCancelReseizeTimerToolStripButton, Keys.None);
            // 
            // monitorOptionsToolStripTabItem
            // 
            resources.ApplyResources(this.monitorOptionsToolStripTabItem, "monitorOptionsToolStripTabItem");
            this.monitorOptionsToolStripTabItem.Name = "monitorOptionsToolStripTabItem";
            this.monitorOptionsToolStripTabItem.Panel.Controls.Add(this.monitorAlarmsToolStripEx);
            this.monitorOptionsToolStripTabItem.Panel.Controls.Add(this.monitorOptionsToolStripEx);
            this.monitorOptionsToolStripTabItem.Panel.Controls.Add(this.queueControlToolStripEx);
            this.monitorOptionsToolStripTabItem.Panel.Controls.Add(this.monitorControlToolStripEx);
            this.monitorOptionsToolStripTabItem.Panel.Name = "ribbonPanel11";
            this.monitorOptionsToolStripTabItem.Panel.ScrollPosition = 0;
            resources.ApplyResources(this.monitorOptionsToolStripTabItem.Panel, "ribbonControlAdv1.ribbonPanel11");
            this.monitorOptionsToolStripTabItem.Position = 10;
            this.SetShortcut(this.monitorOptionsToolStripTabItem, Keys.None);
            // 
            // monitorAlarmsToolStripEx
            // 
            resources.ApplyResources(this.monitorAlarmsToolStripEx, "monitorAlarmsToolStripEx");
            this.monitorAlarmsToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.monitorAlarmsToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.monitorAlarmsToolStripEx.Image = null;
            this.monitorAlarmsToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.monitorAlarmsClearToolStripButton, this.monitorAlarmsSetToolStripButton});
            this.monitorAlarmsToolStripEx.Name = "monitorAlarmsToolStripEx";
            this.monitorAlarmsToolStripEx.Office12Mode = false;
            this.monitorAlarmsToolStripEx.ShowLauncher = false;
            // 
            // monitorAlarmsClearToolStripButton
            // 
            this.monitorAlarmsClearToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.AditorStop;
            resources.ApplyResources(this.monitorAlarmsClearToolStripButton, "monitorAlarmsClearToolStripButton");
            this.monitorAlarmsClearToolStripButton.Name = "monitorAlarmsClearToolStripButton";
            this.SetShortcut(this.monitorAlarmsClearToolStripButton, Keys.None);
            this.monitorAlarmsClearToolStripButton.Click += new System.EventHandler(this.ClearMonitorAlarms_Click);
            // 
            // monitorAlarmsSetToolStripButton
            // 
            this.monitorAlarmsSetToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.AditorStart;
            resources.ApplyResources(this.monitorAlarmsSetToolStripButton, "monitorAlarmsSetToolStripButton");
            this.monitorAlarmsSetToolStripButton.Name = "monitorAlarmsSetToolStripButton";
            this.SetShortcut(this.monitorAlarmsSetToolStripButton, Keys.None);
            this.monitorAlarmsSetToolStripButton.Click += new System.EventHandler(this.SetMonitorAlarms_Click);
            // 
            // monitorOptionsToolStripEx
            // 
            resources.ApplyResources(this.monitorOptionsToolStripEx, "monitorOptionsToolStripEx");
            this.monitorOptionsToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.monitorOptionsToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.monitorOptionsToolStripEx.Image = null;
            this.monitorOptionsToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.monitorOptionsToolStripPanelItem });
            this.monitorOptionsToolStripEx.Name = "monitorOptionsToolStripEx";
            this.monitorOptionsToolStripEx.Office12Mode = false;
            this.monitorOptionsToolStripEx.ShowLauncher = false;
            // 
            // monitorOptionsToolStripPanelItem
            // 
            this.monitorOptionsToolStripPanelItem.CausesValidation = false;
            this.monitorOptionsToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.monitorOptionsToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.monitorAddRemoveDevicesToolStripButton, this.monitorPropertiesToolStripButton });
            this.monitorOptionsToolStripPanelItem.Margin = new System.Windows.Forms.Padding(1, 13, 1, 0);
            this.monitorOptionsToolStripPanelItem.Name = "monitorOptionsToolStripPanelItem";
            this.SetShortcut(this.monitorOptionsToolStripPanelItem, Keys.None);
            resources.ApplyResources(this.monitorOptionsToolStripPanelItem, "monitorOptionsToolStripPanelItem");
            this.monitorOptionsToolStripPanelItem.Transparent = true;
            // 
            // monitorAddRemoveDevicesToolStripButton
            // 
            this.monitorAddRemoveDevicesToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.QueueGroup;
            resources.ApplyResources(this.monitorAddRemoveDevicesToolStripButton, "monitorAddRemoveDevicesToolStripButton");
            this.monitorAddRemoveDevicesToolStripButton.Name = "monitorAddRemoveDevicesToolStripButton";
            this.SetShortcut(this.monitorAddRemoveDevicesToolStripButton, Keys.None);
            this.monitorAddRemoveDevicesToolStripButton.Click += new System.EventHandler(this.FilterMonitor_Click);
            // 
            // monitorPropertiesToolStripButton
            // 
            this.monitorPropertiesToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Properties;
            resources.ApplyResources(this.monitorPropertiesToolStripButton, "monitorPropertiesToolStripButton");
            this.monitorPropertiesToolStripButton.Name = "monitorPropertiesToolStripButton";
            this.SetShortcut(this.monitorPropertiesToolStripButton, Keys.None);
            this.monitorPropertiesToolStripButton.Click += new System.EventHandler(this.SetMonitorProperties_Click);
            // 
            // queueControlToolStripEx
            // 
            resources.ApplyResources(this.queueControlToolStripEx, "queueControlToolStripEx");
            this.queueControlToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.queueControlToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.queueControlToolStripEx.Image = null;
            this.queueControlToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.queueControlToolStripPanelItem });
            this.queueControlToolStripEx.Name = "queueControlToolStripEx";
            this.queueControlToolStripEx.Office12Mode = false;
            this.queueControlToolStripEx.ShowLauncher = false;
            // 
            // queueControlToolStripPanelItem
            // 
            this.queueControlToolStripPanelItem.CausesValidation = false;
            this.queueControlToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.queueControlToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.queueControlSetDndToolStripButton, this.queueControlRemoveDndToolStripButton});
            this.queueControlToolStripPanelItem.Margin = new System.Windows.Forms.Padding(1, 13, 1, 0);
            this.queueControlToolStripPanelItem.Name = "queueControlToolStripPanelItem";
            this.queueControlToolStripPanelItem.RowCount = 2;
            this.SetShortcut(this.queueControlToolStripPanelItem, Keys.None);
            resources.ApplyResources(this.queueControlToolStripPanelItem, "queueControlToolStripPanelItem");
            this.queueControlToolStripPanelItem.Transparent = true;
            // 
            // queueControlSetDndToolStripButton
            // 
            this.queueControlSetDndToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.setdndqueue;
            resources.ApplyResources(this.queueControlSetDndToolStripButton, "queueControlSetDndToolStripButton");
            this.queueControlSetDndToolStripButton.Name = "queueControlSetDndToolStripButton";
            this.SetShortcut(this.queueControlSetDndToolStripButton, Keys.None);
            // 
            // queueControlRemoveDndToolStripButton
            // 
            this.queueControlRemoveDndToolStripButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.setdndqueue;
            resources.ApplyResources(this.queueControlRemoveDndToolStripButton, "queueControlRemoveDndToolStripButton");
            this.queueControlRemoveDndToolStripButton.Name = "queueControlRemoveDndToolStripButton";
            this.SetShortcut(this.queueControlRemoveDndToolStripButton, Keys.None);
            // 
            // monitorControlToolStripEx
            // 
            resources.ApplyResources(this.monitorControlToolStripEx, "monitorControlToolStripEx");
            this.monitorControlToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.monitorControlToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.monitorControlToolStripEx.Image = null;
            this.monitorControlToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.monitorControlToolStripPanelItem });
            this.monitorControlToolStripEx.Name = "monitorControlToolStripEx";
            this.monitorControlToolStripEx.Office12Mode = false;
            this.monitorControlToolStripEx.ShowLauncher = false;
            // 
            // monitorControlToolStripPanelItem
            // 
            this.monitorControlToolStripPanelItem.CausesValidation = false;
            this.monitorControlToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.monitorControlToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.monitorControlSetDndToolStripButton, this.monitorControlRemoveDndToolStripButton });
            this.monitorControlToolStripPanelItem.Margin = new System.Windows.Forms.Padding(1, 13, 1, 0);
        }
    }
}
