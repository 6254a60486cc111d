/*
 * Sets up the form's ribbon tabs, toolstrip groups and buttons, applies localized resources and
 * images, and connects their clicks to form handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using Syncfusion.Windows.Forms.Tools;

namespace jaltaRen.WinForm_Applications.ClientShell
{
    public partial class SolnoVanForm : WindowsFormRibbonView, IDynamicUI
    {
        /// <summary>
        /// Every item gets Keys.None as its shortcut, and the four legend-position gallery items
        /// are tagged Left, Right, Top and Bottom.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolnoVanForm));
            Syncfusion.Windows.Forms.Tools.ToolStripGalleryItem toolStripGalleryItem1 = new Syncfusion.Windows.Forms.Tools.ToolStripGalleryItem();
            Syncfusion.Windows.Forms.Tools.ToolStripGalleryItem toolStripGalleryItem2 = new Syncfusion.Windows.Forms.Tools.ToolStripGalleryItem();
            Syncfusion.Windows.Forms.Tools.ToolStripGalleryItem toolStripGalleryItem3 = new Syncfusion.Windows.Forms.Tools.ToolStripGalleryItem();
            Syncfusion.Windows.Forms.Tools.ToolStripGalleryItem toolStripGalleryItem4 = new Syncfusion.Windows.Forms.Tools.ToolStripGalleryItem();

            // 
            // queuePerformanceChartToolStripButton
            // 
            base.SetShortcut(queuePerformanceChartToolStripButton, System.Windows.Forms.Keys.None);
            this.queuePerformanceChartToolStripButton.Click += new System.EventHandler(this.ContactCountsByPeriod_Click);
            // 
            // queueGroupPerformanceChartToolStripButton
            // 
            this.queueGroupPerformanceChartToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.chartgroup));
            resources.ApplyResources(this.queueGroupPerformanceChartToolStripButton, "queueGroupPerformanceChartToolStripButton");
            this.queueGroupPerformanceChartToolStripButton.Name = "queueGroupPerformanceChartToolStripButton";
            base.SetShortcut(queueGroupPerformanceChartToolStripButton, System.Windows.Forms.Keys.None);
            this.queueGroupPerformanceChartToolStripButton.Click += new System.EventHandler(this.ContactGroupCountsByPeriod_Click);
            // 
            // nowToolStripEx
            // 
            resources.ApplyResources(this.nowToolStripEx, "nowToolStripEx");
            this.nowToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.nowToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.nowToolStripEx.Image = null;
            this.nowToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nowToolStripPanelItem});
            this.nowToolStripEx.Name = "nowToolStripEx";
            this.nowToolStripEx.Office12Mode = false;
            this.nowToolStripEx.ShowItemToolTips = true;
            this.nowToolStripEx.ShowLauncher = false;
            // 
            // nowToolStripPanelItem
            // 
            this.nowToolStripPanelItem.CausesValidation = false;
            this.nowToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.nowToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.queueToolStripButton,
            this.queueGroupToolStripButton,
            this.interactiveVisualQueueToolStripButton,
            this.queueChartToolStripButton,
            this.queueGroupChartToolStripButton,
            this.mExtensionNowToolStripButton});
            this.nowToolStripPanelItem.Name = "nowToolStripPanelItem";
            this.nowToolStripPanelItem.Padding = new System.Windows.Forms.Padding(2, 5, 2, 2);
            base.SetShortcut(nowToolStripPanelItem, System.Windows.Forms.Keys.None);
            this.nowToolStripPanelItem.ShowItemToolTips = true;
            resources.ApplyResources(this.nowToolStripPanelItem, "nowToolStripPanelItem");
            this.nowToolStripPanelItem.Transparent = true;
            // 
            // queueToolStripButton
            // 
            this.queueToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.QueueGroup));
            resources.ApplyResources(this.queueToolStripButton, "queueToolStripButton");
            this.queueToolStripButton.Name = "queueToolStripButton";
            base.SetShortcut(queueToolStripButton, System.Windows.Forms.Keys.None);
            this.queueToolStripButton.Click += new System.EventHandler(this.QueueNow_Click);
            // 
            // queueGroupToolStripButton
            // 
            this.queueGroupToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.QueueGroup));
            resources.ApplyResources(this.queueGroupToolStripButton, "queueGroupToolStripButton");
            this.queueGroupToolStripButton.Name = "queueGroupToolStripButton";
            base.SetShortcut(queueGroupToolStripButton, System.Windows.Forms.Keys.None);
            this.queueGroupToolStripButton.Click += new System.EventHandler(this.QueueGroupNow_Click);
            // 
            // interactiveVisualQueueToolStripButton
            // 
            this.interactiveVisualQueueToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.IVQueue));
            resources.ApplyResources(this.interactiveVisualQueueToolStripButton, "interactiveVisualQueueToolStripButton");
            this.interactiveVisualQueueToolStripButton.Name = "interactiveVisualQueueToolStripButton";
            base.SetShortcut(interactiveVisualQueueToolStripButton, System.Windows.Forms.Keys.None);
            this.interactiveVisualQueueToolStripButton.Click += new System.EventHandler(this.VisualQ_Click);
            // 
            // queueChartToolStripButton
            // 
            this.queueChartToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Chart));
            resources.ApplyResources(this.queueChartToolStripButton, "queueChartToolStripButton");
            this.queueChartToolStripButton.Name = "queueChartToolStripButton";
            base.SetShortcut(queueChartToolStripButton, System.Windows.Forms.Keys.None);
            this.queueChartToolStripButton.Click += new System.EventHandler(this.CallCount_Click);
            // 
            // queueGroupChartToolStripButton
            // 
            this.queueGroupChartToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.chartgroup));
            resources.ApplyResources(this.queueGroupChartToolStripButton, "queueGroupChartToolStripButton");
            this.queueGroupChartToolStripButton.Name = "queueGroupChartToolStripButton";
            base.SetShortcut(queueGroupChartToolStripButton, System.Windows.Forms.Keys.None);
            this.queueGroupChartToolStripButton.Click += new System.EventHandler(this.CallGroupCount_Click);
            // 
            // mExtensionNowToolStripButton
            // 
            this.mExtensionNowToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Extension));
            resources.ApplyResources(this.mExtensionNowToolStripButton, "mExtensionNowToolStripButton");
            this.mExtensionNowToolStripButton.Name = "mExtensionNowToolStripButton";
            base.SetShortcut(mExtensionNowToolStripButton, System.Windows.Forms.Keys.None);
            this.mExtensionNowToolStripButton.Click += new System.EventHandler(this.OnExtensionNowToolStripButtonClicked);
            // 
            // adherenceToolStripEx
            // 
            resources.ApplyResources(this.adherenceToolStripEx, "adherenceToolStripEx");
            this.adherenceToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.adherenceToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.adherenceToolStripEx.Image = null;
            this.adherenceToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.adherenceToolStripDropDownButton});
            this.adherenceToolStripEx.Name = "adherenceToolStripEx";
            this.adherenceToolStripEx.Office12Mode = false;
            this.adherenceToolStripEx.ShowItemToolTips = true;
            this.adherenceToolStripEx.ShowLauncher = false;
            // 
            // adherenceToolStripDropDownButton
            // 
            this.adherenceToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.adherenceToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.detailGridToolStripMenuItem,
            this.timebarsToolStripMenuItem});
            this.adherenceToolStripDropDownButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Adhereance));
            resources.ApplyResources(this.adherenceToolStripDropDownButton, "adherenceToolStripDropDownButton");
            this.adherenceToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(2);
            this.adherenceToolStripDropDownButton.Name = "adherenceToolStripDropDownButton";
            base.SetShortcut(adherenceToolStripDropDownButton, System.Windows.Forms.Keys.None);
            // 
            // detailGridToolStripMenuItem
            // 
            this.detailGridToolStripMenuItem.Name = "detailGridToolStripMenuItem";
            base.SetShortcut(detailGridToolStripMenuItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.detailGridToolStripMenuItem, "detailGridToolStripMenuItem");
            this.detailGridToolStripMenuItem.Click += new System.EventHandler(this.AdherenceGrid_Click);
            // 
            // timebarsToolStripMenuItem
            // 
            this.timebarsToolStripMenuItem.Name = "timebarsToolStripMenuItem";
            base.SetShortcut(timebarsToolStripMenuItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.timebarsToolStripMenuItem, "timebarsToolStripMenuItem");
            this.timebarsToolStripMenuItem.Click += new System.EventHandler(this.AdherenceTimebars_Click);
            // 
            // marqueeToolStripEx
            // 
            resources.ApplyResources(this.marqueeToolStripEx, "marqueeToolStripEx");
            this.marqueeToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.marqueeToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.marqueeToolStripEx.Image = null;
            this.marqueeToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.marqueeToolStripButton});
            this.marqueeToolStripEx.Name = "marqueeToolStripEx";
            this.marqueeToolStripEx.Office12Mode = false;
            this.marqueeToolStripEx.ShowItemToolTips = true;
            this.marqueeToolStripEx.ShowLauncher = false;
            // 
            // marqueeToolStripButton
            // 
            this.marqueeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.marqueeToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Marquee));
            resources.ApplyResources(this.marqueeToolStripButton, "marqueeToolStripButton");
            this.marqueeToolStripButton.Margin = new System.Windows.Forms.Padding(2);
            this.marqueeToolStripButton.Name = "marqueeToolStripButton";
            base.SetShortcut(marqueeToolStripButton, System.Windows.Forms.Keys.None);
            this.marqueeToolStripButton.Click += new System.EventHandler(this.Marquee_Click);
            // 
            // callbacksToolStripEx
            // 
            resources.ApplyResources(this.callbacksToolStripEx, "callbacksToolStripEx");
            this.callbacksToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.callbacksToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.callbacksToolStripEx.Image = null;
            this.callbacksToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.callbacksToolStripButton});
            this.callbacksToolStripEx.Name = "callbacksToolStripEx";
            this.callbacksToolStripEx.Office12Mode = false;
            this.callbacksToolStripEx.ShowItemToolTips = true;
            this.callbacksToolStripEx.ShowLauncher = false;
            // 
            // callbacksToolStripButton
            // 
            this.callbacksToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.callbacksToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Callback));
            resources.ApplyResources(this.callbacksToolStripButton, "callbacksToolStripButton");
            this.callbacksToolStripButton.Margin = new System.Windows.Forms.Padding(2);
            this.callbacksToolStripButton.Name = "callbacksToolStripButton";
            base.SetShortcut(callbacksToolStripButton, System.Windows.Forms.Keys.None);
            this.callbacksToolStripButton.Click += new System.EventHandler(this.CallbacksGlobal_Click);
            // 
            // portsToolStripEx
            // 
            resources.ApplyResources(this.portsToolStripEx, "portsToolStripEx");
            this.portsToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.portsToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.portsToolStripEx.Image = null;
            this.portsToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.portsToolStripButton});
            this.portsToolStripEx.Name = "portsToolStripEx";
            this.portsToolStripEx.Office12Mode = false;
            this.portsToolStripEx.ShowItemToolTips = true;
            this.portsToolStripEx.ShowLauncher = false;
            // 
            // portsToolStripButton
            // 
            this.portsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.portsToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Ports1));
            resources.ApplyResources(this.portsToolStripButton, "portsToolStripButton");
            this.portsToolStripButton.Margin = new System.Windows.Forms.Padding(2);
            this.portsToolStripButton.Name = "portsToolStripButton";
            base.SetShortcut(portsToolStripButton, System.Windows.Forms.Keys.None);
            this.portsToolStripButton.Click += new System.EventHandler(this.Port_Click);
            // 
            // endpointsToolStripEx
            // 
            resources.ApplyResources(this.endpointsToolStripEx, "endpointsToolStripEx");
            this.endpointsToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.endpointsToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.endpointsToolStripEx.Image = null;
            this.endpointsToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.endpointsToolStripButton});
            this.endpointsToolStripEx.Name = "endpointsToolStripEx";
            this.endpointsToolStripEx.Office12Mode = false;
            this.endpointsToolStripEx.ShowItemToolTips = true;
            this.endpointsToolStripEx.ShowLauncher = false;
            // 
            // endpointsToolStripButton
            // 
            this.endpointsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.endpointsToolStripButton.ForeColor = System.Drawing.SystemColors.MenuText;
            this.endpointsToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Ports1));
            resources.ApplyResources(this.endpointsToolStripButton, "endpointsToolStripButton");
            this.endpointsToolStripButton.Margin = new System.Windows.Forms.Padding(2);
            this.endpointsToolStripButton.Name = "endpointsToolStripButton";
            base.SetShortcut(endpointsToolStripButton, System.Windows.Forms.Keys.None);
            this.endpointsToolStripButton.Click += new System.EventHandler(this.LaunchIvrEndpointWebBrowser);
            // 
            // webToolStripEx
            // 
            resources.ApplyResources(this.webToolStripEx, "webToolStripEx");
            this.webToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.webToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.webToolStripEx.Image = null;
            this.webToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.webToolStripButton});
            this.webToolStripEx.Name = "webToolStripEx";
            this.webToolStripEx.Office12Mode = false;
            this.webToolStripEx.ShowItemToolTips = true;
            this.webToolStripEx.ShowLauncher = false;
            // 
            // webToolStripButton
            // 
            this.webToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.webToolStripButton, "webToolStripButton");
            this.webToolStripButton.Margin = new System.Windows.Forms.Padding(2);
            this.webToolStripButton.Name = "webToolStripButton";
            base.SetShortcut(webToolStripButton, System.Windows.Forms.Keys.None);
            this.webToolStripButton.Click += new System.EventHandler(this.LaunchWebBrowser);
            // 
            // auditorToolStripTabItem
            // 
            resources.ApplyResources(this.auditorToolStripTabItem, "auditorToolStripTabItem");
            this.auditorToolStripTabItem.Name = "auditorToolStripTabItem";
            this.auditorToolStripTabItem.Panel.Controls.Add(this.auditorModeToolStripEx);
            this.auditorToolStripTabItem.Panel.Name = "ribbonPanel2";
            this.auditorToolStripTabItem.Panel.ScrollPosition = 0;
            resources.ApplyResources(this.auditorToolStripTabItem.Panel, "ribbonControlAdv1.ribbonPanel2");
            this.auditorToolStripTabItem.Position = 1;
            base.SetShortcut(auditorToolStripTabItem, System.Windows.Forms.Keys.None);
            // 
            // auditorModeToolStripEx
            // 
            resources.ApplyResources(this.auditorModeToolStripEx, "auditorModeToolStripEx");
            this.auditorModeToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.auditorModeToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.auditorModeToolStripEx.Image = null;
            this.auditorModeToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.auditorModeToolStripButton});
            this.auditorModeToolStripEx.Name = "auditorModeToolStripEx";
            this.auditorModeToolStripEx.Office12Mode = false;
            this.auditorModeToolStripEx.ShowItemToolTips = true;
            this.auditorModeToolStripEx.ShowLauncher = false;
            // 
            // auditorModeToolStripButton
            // 
            this.auditorModeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.auditorModeToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.AditorStop));
            resources.ApplyResources(this.auditorModeToolStripButton, "auditorModeToolStripButton");
            this.auditorModeToolStripButton.Margin = new System.Windows.Forms.Padding(4, 2, 2, 2);
            this.auditorModeToolStripButton.Name = "auditorModeToolStripButton";
            this.auditorModeToolStripButton.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            base.SetShortcut(auditorModeToolStripButton, System.Windows.Forms.Keys.None);
            this.auditorModeToolStripButton.Click += new System.EventHandler(this.AuditorEnabled_Click);
            // 
            // softPhoneToolStripTabItem
            // 
            resources.ApplyResources(this.softPhoneToolStripTabItem, "softPhoneToolStripTabItem");
            this.softPhoneToolStripTabItem.Name = "softPhoneToolStripTabItem";
            this.softPhoneToolStripTabItem.Panel.Controls.Add(this.softPhoneToolStripEx);
            this.softPhoneToolStripTabItem.Panel.Name = "ribbonPanel3";
            this.softPhoneToolStripTabItem.Panel.ScrollPosition = 0;
            resources.ApplyResources(this.softPhoneToolStripTabItem.Panel, "ribbonControlAdv1.ribbonPanel3");
            this.softPhoneToolStripTabItem.Position = 2;
            base.SetShortcut(softPhoneToolStripTabItem, System.Windows.Forms.Keys.None);
            // 
            // softPhoneToolStripEx
            // 
            resources.ApplyResources(this.softPhoneToolStripEx, "softPhoneToolStripEx");
            this.softPhoneToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.softPhoneToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.softPhoneToolStripEx.Image = null;
            this.softPhoneToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.softPhoneToolStripButton,
            this.softPhoneToolStripPanelItem});
            this.softPhoneToolStripEx.Name = "softPhoneToolStripEx";
            this.softPhoneToolStripEx.Office12Mode = false;
            this.softPhoneToolStripEx.ShowItemToolTips = true;
            this.softPhoneToolStripEx.ShowLauncher = false;
            // 
            // softPhoneToolStripButton
            // 
            this.softPhoneToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.softPhoneToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Softphone));
            resources.ApplyResources(this.softPhoneToolStripButton, "softPhoneToolStripButton");
            this.softPhoneToolStripButton.Margin = new System.Windows.Forms.Padding(4, 2, 2, 2);
            this.softPhoneToolStripButton.Name = "softPhoneToolStripButton";
            base.SetShortcut(softPhoneToolStripButton, System.Windows.Forms.Keys.None);
            this.softPhoneToolStripButton.Click += new System.EventHandler(this.Softphone_Click);
            // 
            // softPhoneToolStripPanelItem
            // 
            this.softPhoneToolStripPanelItem.CausesValidation = false;
            this.softPhoneToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.softPhoneToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.softPhoneConfigToolStripButton,
            this.softPhoneFloatToolStripCheckBox});
            this.softPhoneToolStripPanelItem.Name = "softPhoneToolStripPanelItem";
            this.softPhoneToolStripPanelItem.Padding = new System.Windows.Forms.Padding(1, 16, 1, 0);
            base.SetShortcut(softPhoneToolStripPanelItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.softPhoneToolStripPanelItem, "softPhoneToolStripPanelItem");
            this.softPhoneToolStripPanelItem.Transparent = true;
            // 
            // softPhoneConfigToolStripButton
            // 
            this.softPhoneConfigToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Properties));
            resources.ApplyResources(this.softPhoneConfigToolStripButton, "softPhoneConfigToolStripButton");
            this.softPhoneConfigToolStripButton.Name = "softPhoneConfigToolStripButton";
            base.SetShortcut(softPhoneConfigToolStripButton, System.Windows.Forms.Keys.None);
            this.softPhoneConfigToolStripButton.Click += new System.EventHandler(this.SoftphoneConfig_Click);
            // 
            // softPhoneFloatToolStripCheckBox
            // 
            this.softPhoneFloatToolStripCheckBox.Name = "softPhoneFloatToolStripCheckBox";
            this.softPhoneFloatToolStripCheckBox.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            base.SetShortcut(softPhoneFloatToolStripCheckBox, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.softPhoneFloatToolStripCheckBox, "softPhoneFloatToolStripCheckBox");
            this.softPhoneFloatToolStripCheckBox.Click += new System.EventHandler(this.SoftPhoneFloat_Click);
            // 
            // toolsToolStripTabItem
            // 
            resources.ApplyResources(this.toolsToolStripTabItem, "toolsToolStripTabItem");
            this.toolsToolStripTabItem.Name = "toolsToolStripTabItem";
            this.toolsToolStripTabItem.Panel.Controls.Add(this.managementToolStripEx);
            this.toolsToolStripTabItem.Panel.Controls.Add(this.diagnosticsToolStripEx);
            this.toolsToolStripTabItem.Panel.Controls.Add(this.dataMiningToolStripEx);
            this.toolsToolStripTabItem.Panel.Name = "ribbonPanel4";
            this.toolsToolStripTabItem.Panel.ScrollPosition = 0;
            resources.ApplyResources(this.toolsToolStripTabItem.Panel, "ribbonControlAdv1.ribbonPanel4");
            this.toolsToolStripTabItem.Position = 3;
            base.SetShortcut(toolsToolStripTabItem, System.Windows.Forms.Keys.None);
            // 
            // managementToolStripEx
            // 
            resources.ApplyResources(this.managementToolStripEx, "managementToolStripEx");
            this.managementToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.managementToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.managementToolStripEx.Image = null;
            this.managementToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.managementToolStripButton});
            this.managementToolStripEx.Name = "managementToolStripEx";
            this.managementToolStripEx.Office12Mode = false;
            this.managementToolStripEx.ShowLauncher = false;
            // 
            // managementToolStripButton
            // 
            this.managementToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Properties));
            resources.ApplyResources(this.managementToolStripButton, "managementToolStripButton");
            this.managementToolStripButton.Margin = new System.Windows.Forms.Padding(4, 2, 2, 2);
            this.managementToolStripButton.Name = "managementToolStripButton";
            base.SetShortcut(managementToolStripButton, System.Windows.Forms.Keys.None);
            this.managementToolStripButton.Click += new System.EventHandler(this.ManagementConsole_Click);
            // 
            // diagnosticsToolStripEx
            // 
            this.diagnosticsToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.diagnosticsToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.diagnosticsToolStripEx.Image = null;
            this.diagnosticsToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.diagnosticsToolStripPanelItem});
            resources.ApplyResources(this.diagnosticsToolStripEx, "diagnosticsToolStripEx");
            this.diagnosticsToolStripEx.Name = "diagnosticsToolStripEx";
            this.diagnosticsToolStripEx.Office12Mode = false;
            this.diagnosticsToolStripEx.ShowLauncher = false;
            // 
            // diagnosticsToolStripPanelItem
            // 
            this.diagnosticsToolStripPanelItem.CausesValidation = false;
            this.diagnosticsToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.diagnosticsToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logMonitorToolStripButton,
            this.errorMonitorToolStripButton});
            this.diagnosticsToolStripPanelItem.Margin = new System.Windows.Forms.Padding(1, 15, 1, 0);
            this.diagnosticsToolStripPanelItem.Name = "diagnosticsToolStripPanelItem";
            base.SetShortcut(diagnosticsToolStripPanelItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.diagnosticsToolStripPanelItem, "diagnosticsToolStripPanelItem");
            this.diagnosticsToolStripPanelItem.Transparent = true;
            // 
            // logMonitorToolStripButton
            // 
            this.logMonitorToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.document));
            this.logMonitorToolStripButton.Name = "logMonitorToolStripButton";
            base.SetShortcut(logMonitorToolStripButton, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.logMonitorToolStripButton, "logMonitorToolStripButton");
            this.logMonitorToolStripButton.Click += new System.EventHandler(this.ViewLogMonitor_Click);
            // 
            // errorMonitorToolStripButton
            // 
            this.errorMonitorToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.document_delete));
            this.errorMonitorToolStripButton.Name = "errorMonitorToolStripButton";
            base.SetShortcut(errorMonitorToolStripButton, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.errorMonitorToolStripButton, "errorMonitorToolStripButton");
            this.errorMonitorToolStripButton.Click += new System.EventHandler(this.ViewErrorMonitor_Click);
            // 
            // dataMiningToolStripEx
            // 
            resources.ApplyResources(this.dataMiningToolStripEx, "dataMiningToolStripEx");
            this.dataMiningToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.dataMiningToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.dataMiningToolStripEx.Image = null;
            this.dataMiningToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataMiningStripPanelItem});
            this.dataMiningToolStripEx.Name = "dataMiningToolStripEx";
            this.dataMiningToolStripEx.Office12Mode = false;
            this.dataMiningToolStripEx.ShowLauncher = false;
            // 
            // dataMiningStripPanelItem
            // 
            this.dataMiningStripPanelItem.CausesValidation = false;
            this.dataMiningStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.dataMiningStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.forecastingToolStripButton,
            this.inspectorsToolStripButton});
            this.dataMiningStripPanelItem.Margin = new System.Windows.Forms.Padding(1, 15, 1, 0);
            this.dataMiningStripPanelItem.Name = "dataMiningStripPanelItem";
            base.SetShortcut(dataMiningStripPanelItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.dataMiningStripPanelItem, "dataMiningStripPanelItem");
            this.dataMiningStripPanelItem.Transparent = true;
            // 
            // forecastingToolStripButton
            // 
            this.forecastingToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Type));
            resources.ApplyResources(this.forecastingToolStripButton, "forecastingToolStripButton");
            this.forecastingToolStripButton.Name = "forecastingToolStripButton";
            base.SetShortcut(forecastingToolStripButton, System.Windows.Forms.Keys.None);
            this.forecastingToolStripButton.Click += new System.EventHandler(this.Forecasting_Click);
            // 
            // inspectorsToolStripButton
            // 
            resources.ApplyResources(this.inspectorsToolStripButton, "inspectorsToolStripButton");
            this.inspectorsToolStripButton.Name = "inspectorsToolStripButton";
            base.SetShortcut(inspectorsToolStripButton, System.Windows.Forms.Keys.None);
            this.inspectorsToolStripButton.Click += new System.EventHandler(this.Inspectors_Click);
            // 
            // viewToolStripTabItem
            // 
            resources.ApplyResources(this.viewToolStripTabItem, "viewToolStripTabItem");
            this.viewToolStripTabItem.Name = "viewToolStripTabItem";
            this.viewToolStripTabItem.Panel.Controls.Add(this.windowDockingToolStripEx);
            this.viewToolStripTabItem.Panel.Controls.Add(this.screenDockingToolStripEx);
            this.viewToolStripTabItem.Panel.Controls.Add(this.alwaysOnTopToolStripEx);
            this.viewToolStripTabItem.Panel.Controls.Add(this.statusBarToolStripEx);
            this.viewToolStripTabItem.Panel.Controls.Add(this.legendToolStripEx);
            this.viewToolStripTabItem.Panel.Controls.Add(this.switchWindowsToolStripEx);
            this.viewToolStripTabItem.Panel.Controls.Add(this.mPluginToolStripButton);
            this.viewToolStripTabItem.Panel.Name = "ribbonPanel5";
            this.viewToolStripTabItem.Panel.ScrollPosition = 0;
            resources.ApplyResources(this.viewToolStripTabItem.Panel, "ribbonControlAdv1.ribbonPanel5");
            this.viewToolStripTabItem.Position = 4;
            base.SetShortcut(viewToolStripTabItem, System.Windows.Forms.Keys.None);
            // 
            // windowDockingToolStripEx
            // 
            this.windowDockingToolStripEx.CaptionTextStyle = Syncfusion.Windows.Forms.Tools.CaptionTextStyle.Shadow;
            resources.ApplyResources(this.windowDockingToolStripEx, "windowDockingToolStripEx");
            this.windowDockingToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.windowDockingToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.windowDockingToolStripEx.Image = null;
            this.windowDockingToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.windowDockingToolStripPanelItem});
            this.windowDockingToolStripEx.Name = "windowDockingToolStripEx";
            this.windowDockingToolStripEx.Office12Mode = false;
            this.windowDockingToolStripEx.ShowLauncher = false;
            // 
            // windowDockingToolStripPanelItem
            // 
            this.windowDockingToolStripPanelItem.CausesValidation = false;
            this.windowDockingToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.windowDockingToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cascadeToolStripButton,
            this.tileVerticallyToolStripButton,
            this.tileHorizontallyToolStripButton});
            this.windowDockingToolStripPanelItem.Name = "windowDockingToolStripPanelItem";
            this.windowDockingToolStripPanelItem.Padding = new System.Windows.Forms.Padding(2, 5, 2, 2);
            base.SetShortcut(windowDockingToolStripPanelItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.windowDockingToolStripPanelItem, "windowDockingToolStripPanelItem");
            this.windowDockingToolStripPanelItem.Transparent = true;
            // 
            // cascadeToolStripButton
            // 
            this.cascadeToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_cascade));
            resources.ApplyResources(this.cascadeToolStripButton, "cascadeToolStripButton");
            this.cascadeToolStripButton.Name = "cascadeToolStripButton";
            base.SetShortcut(cascadeToolStripButton, System.Windows.Forms.Keys.None);
            this.cascadeToolStripButton.Click += new System.EventHandler(this.CascadeItem_Click);
            // 
            // tileVerticallyToolStripButton
            // 
            this.tileVerticallyToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_vertical));
            resources.ApplyResources(this.tileVerticallyToolStripButton, "tileVerticallyToolStripButton");
            this.tileVerticallyToolStripButton.Name = "tileVerticallyToolStripButton";
            base.SetShortcut(tileVerticallyToolStripButton, System.Windows.Forms.Keys.None);
            this.tileVerticallyToolStripButton.Click += new System.EventHandler(this.TileVerticalItem_Click);
            // 
            // tileHorizontallyToolStripButton
            // 
            this.tileHorizontallyToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_horizontal));
            resources.ApplyResources(this.tileHorizontallyToolStripButton, "tileHorizontallyToolStripButton");
            this.tileHorizontallyToolStripButton.Name = "tileHorizontallyToolStripButton";
            base.SetShortcut(tileHorizontallyToolStripButton, System.Windows.Forms.Keys.None);
            this.tileHorizontallyToolStripButton.Click += new System.EventHandler(this.TileHorizontalItem_Click);
            // 
            // screenDockingToolStripEx
            // 
            resources.ApplyResources(this.screenDockingToolStripEx, "screenDockingToolStripEx");
            this.screenDockingToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.screenDockingToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.screenDockingToolStripEx.Image = null;
            this.screenDockingToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.screenDockingToolStripPanelItem});
            this.screenDockingToolStripEx.Name = "screenDockingToolStripEx";
            this.screenDockingToolStripEx.Office12Mode = false;
            this.screenDockingToolStripEx.ShowLauncher = false;
            // 
            // screenDockingToolStripPanelItem
            // 
            this.screenDockingToolStripPanelItem.CausesValidation = false;
            this.screenDockingToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.screenDockingToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.screenDockingLeftToolStripButton,
            this.screenDockingRightToolStripButton,
            this.screenDockingTopToolStripButton,
            this.screenDockingBottomToolStripButton,
            this.screenDockingNoneToolStripButton});
            this.screenDockingToolStripPanelItem.Name = "screenDockingToolStripPanelItem";
            this.screenDockingToolStripPanelItem.Padding = new System.Windows.Forms.Padding(2, 17, 2, 2);
            this.screenDockingToolStripPanelItem.RowCount = 2;
            base.SetShortcut(screenDockingToolStripPanelItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.screenDockingToolStripPanelItem, "screenDockingToolStripPanelItem");
            this.screenDockingToolStripPanelItem.Transparent = true;
            // 
            // screenDockingLeftToolStripButton
            // 
            this.screenDockingLeftToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_west));
            resources.ApplyResources(this.screenDockingLeftToolStripButton, "screenDockingLeftToolStripButton");
            this.screenDockingLeftToolStripButton.Name = "screenDockingLeftToolStripButton";
            base.SetShortcut(screenDockingLeftToolStripButton, System.Windows.Forms.Keys.None);
            this.screenDockingLeftToolStripButton.Click += new System.EventHandler(this.ScreenDockingLeftItem_Click);
            // 
            // screenDockingRightToolStripButton
            // 
            this.screenDockingRightToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_east));
            resources.ApplyResources(this.screenDockingRightToolStripButton, "screenDockingRightToolStripButton");
            this.screenDockingRightToolStripButton.Name = "screenDockingRightToolStripButton";
            base.SetShortcut(screenDockingRightToolStripButton, System.Windows.Forms.Keys.None);
            this.screenDockingRightToolStripButton.Click += new System.EventHandler(this.ScreenDockingRightItem_Click);
            // 
            // screenDockingTopToolStripButton
            // 
            this.screenDockingTopToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_north));
            resources.ApplyResources(this.screenDockingTopToolStripButton, "screenDockingTopToolStripButton");
            this.screenDockingTopToolStripButton.Name = "screenDockingTopToolStripButton";
            base.SetShortcut(screenDockingTopToolStripButton, System.Windows.Forms.Keys.None);
            this.screenDockingTopToolStripButton.Click += new System.EventHandler(this.ScreenDockingTopItem_Click);
            // 
            // screenDockingBottomToolStripButton
            // 
            this.screenDockingBottomToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_south));
            resources.ApplyResources(this.screenDockingBottomToolStripButton, "screenDockingBottomToolStripButton");
            this.screenDockingBottomToolStripButton.Name = "screenDockingBottomToolStripButton";
            base.SetShortcut(screenDockingBottomToolStripButton, System.Windows.Forms.Keys.None);
            this.screenDockingBottomToolStripButton.Click += new System.EventHandler(this.ScreenDockingBottomItem_Click);
            // 
            // screenDockingNoneToolStripButton
            // 
            this.screenDockingNoneToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_none));
            resources.ApplyResources(this.screenDockingNoneToolStripButton, "screenDockingNoneToolStripButton");
            this.screenDockingNoneToolStripButton.Name = "screenDockingNoneToolStripButton";
            base.SetShortcut(screenDockingNoneToolStripButton, System.Windows.Forms.Keys.None);
            this.screenDockingNoneToolStripButton.Click += new System.EventHandler(this.ScreenDockingNoneItem_Click);
            // 
            // alwaysOnTopToolStripEx
            // 
            resources.ApplyResources(this.alwaysOnTopToolStripEx, "alwaysOnTopToolStripEx");
            this.alwaysOnTopToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.alwaysOnTopToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.alwaysOnTopToolStripEx.Image = null;
            this.alwaysOnTopToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AlwaysOnTopToolStripButton});
            this.alwaysOnTopToolStripEx.Name = "alwaysOnTopToolStripEx";
            this.alwaysOnTopToolStripEx.Office12Mode = false;
            this.alwaysOnTopToolStripEx.ShowLauncher = false;
            // 
            // AlwaysOnTopToolStripButton
            // 
            this.AlwaysOnTopToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.table_selection_all));
            this.AlwaysOnTopToolStripButton.Name = "AlwaysOnTopToolStripButton";
            base.SetShortcut(AlwaysOnTopToolStripButton, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.AlwaysOnTopToolStripButton, "AlwaysOnTopToolStripButton");
            this.AlwaysOnTopToolStripButton.Click += new System.EventHandler(this.AlwaysOnTopItem_Click);
            // 
            // statusBarToolStripEx
            // 
            resources.ApplyResources(this.statusBarToolStripEx, "statusBarToolStripEx");
            this.statusBarToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.statusBarToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.statusBarToolStripEx.Image = null;
            this.statusBarToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusBarToolStripButton});
            this.statusBarToolStripEx.Name = "statusBarToolStripEx";
            this.statusBarToolStripEx.Office12Mode = false;
            this.statusBarToolStripEx.ShowLauncher = false;
            // 
            // statusBarToolStripButton
            // 
            this.statusBarToolStripButton.Checked = true;
            this.statusBarToolStripButton.CheckOnClick = true;
            this.statusBarToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusBarToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.console));
            resources.ApplyResources(this.statusBarToolStripButton, "statusBarToolStripButton");
            this.statusBarToolStripButton.Margin = new System.Windows.Forms.Padding(2);
            this.statusBarToolStripButton.Name = "statusBarToolStripButton";
            base.SetShortcut(statusBarToolStripButton, System.Windows.Forms.Keys.None);
            this.statusBarToolStripButton.Click += new System.EventHandler(this.StatusBar_Click);
            // 
            // legendToolStripEx
            // 
            resources.ApplyResources(this.legendToolStripEx, "legendToolStripEx");
            this.legendToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.legendToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.legendToolStripEx.Image = null;
            this.legendToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.legendToolStripPanelItem});
            this.legendToolStripEx.Name = "legendToolStripEx";
            this.legendToolStripEx.Office12Mode = false;
            this.legendToolStripEx.ShowLauncher = false;
            // 
            // legendToolStripPanelItem
            // 
            this.legendToolStripPanelItem.CausesValidation = false;
            this.legendToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.legendToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.voiceLegendToolStripButton,
            this.emailLegendToolStripButton,
            this.chatLegendToolStripButton,
            this.mSmsLedgendToolStripButton,
            this.mOpenMediaLegendToolStripButton});
            this.legendToolStripPanelItem.Name = "legendToolStripPanelItem";
            base.SetShortcut(legendToolStripPanelItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.legendToolStripPanelItem, "legendToolStripPanelItem");
            this.legendToolStripPanelItem.Transparent = true;
            // 
            // voiceLegendToolStripButton
            // 
            this.voiceLegendToolStripButton.CheckOnClick = true;
            resources.ApplyResources(this.voiceLegendToolStripButton, "voiceLegendToolStripButton");
            this.voiceLegendToolStripButton.Name = "voiceLegendToolStripButton";
            base.SetShortcut(voiceLegendToolStripButton, System.Windows.Forms.Keys.None);
            this.voiceLegendToolStripButton.Click += new System.EventHandler(this.LegendBar_Click);
            // 
            // emailLegendToolStripButton
            // 
            this.emailLegendToolStripButton.CheckOnClick = true;
            resources.ApplyResources(this.emailLegendToolStripButton, "emailLegendToolStripButton");
            this.emailLegendToolStripButton.Name = "emailLegendToolStripButton";
            base.SetShortcut(emailLegendToolStripButton, System.Windows.Forms.Keys.None);
            this.emailLegendToolStripButton.Click += new System.EventHandler(this.LegendBar_Click);
            // 
            // chatLegendToolStripButton
            // 
            this.chatLegendToolStripButton.CheckOnClick = true;
            resources.ApplyResources(this.chatLegendToolStripButton, "chatLegendToolStripButton");
            this.chatLegendToolStripButton.Name = "chatLegendToolStripButton";
            base.SetShortcut(chatLegendToolStripButton, System.Windows.Forms.Keys.None);
            this.chatLegendToolStripButton.Click += new System.EventHandler(this.LegendBar_Click);
            // 
            // mSmsLedgendToolStripButton
            // 
            this.mSmsLedgendToolStripButton.CheckOnClick = true;
            resources.ApplyResources(this.mSmsLedgendToolStripButton, "mSmsLedgendToolStripButton");
            this.mSmsLedgendToolStripButton.Name = "mSmsLedgendToolStripButton";
            base.SetShortcut(mSmsLedgendToolStripButton, System.Windows.Forms.Keys.None);
            this.mSmsLedgendToolStripButton.Click += new System.EventHandler(this.LegendBar_Click);
            // 
            // mOpenMediaLegendToolStripButton
            // 
            this.mOpenMediaLegendToolStripButton.CheckOnClick = true;
            resources.ApplyResources(this.mOpenMediaLegendToolStripButton, "mOpenMediaLegendToolStripButton");
            this.mOpenMediaLegendToolStripButton.Name = "mOpenMediaLegendToolStripButton";
            base.SetShortcut(mOpenMediaLegendToolStripButton, System.Windows.Forms.Keys.None);
            this.mOpenMediaLegendToolStripButton.Click += new System.EventHandler(this.LegendBar_Click);
            // 
            // switchWindowsToolStripEx
            // 
            resources.ApplyResources(this.switchWindowsToolStripEx, "switchWindowsToolStripEx");
            this.switchWindowsToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.switchWindowsToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.switchWindowsToolStripEx.Image = null;
            this.switchWindowsToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.switchWindowsToolStripDropDownButton});
            this.switchWindowsToolStripEx.Name = "switchWindowsToolStripEx";
            this.switchWindowsToolStripEx.Office12Mode = false;
            this.switchWindowsToolStripEx.ShowCaption = true;
            this.switchWindowsToolStripEx.ShowLauncher = false;
            // 
            // switchWindowsToolStripDropDownButton
            // 
            this.switchWindowsToolStripDropDownButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.windows));
            resources.ApplyResources(this.switchWindowsToolStripDropDownButton, "switchWindowsToolStripDropDownButton");
            this.switchWindowsToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(2);
            this.switchWindowsToolStripDropDownButton.Name = "switchWindowsToolStripDropDownButton";
            base.SetShortcut(switchWindowsToolStripDropDownButton, System.Windows.Forms.Keys.None);
            this.switchWindowsToolStripDropDownButton.DropDownOpening += switchWindowsToolStripDropDownButton_DropDownOpening;
            // 
            // mPluginToolStripButton
            // 
            this.mPluginToolStripButton.ForeColor = System.Drawing.Color.MidnightBlue;
            this.mPluginToolStripButton.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mPluginToolStripButton.Image = null;
            this.mPluginToolStripButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mPluginVisibleToolStripButton});
            resources.ApplyResources(this.mPluginToolStripButton, "mPluginToolStripButton");
            this.mPluginToolStripButton.Name = "mPluginToolStripButton";
            this.mPluginToolStripButton.Office12Mode = false;
            this.mPluginToolStripButton.ShowLauncher = false;
            // 
            // mPluginVisibleToolStripButton
            // 
            this.mPluginVisibleToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.proserveplugin));
            this.mPluginVisibleToolStripButton.Name = "mPluginVisibleToolStripButton";
            base.SetShortcut(mPluginVisibleToolStripButton, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.mPluginVisibleToolStripButton, "mPluginVisibleToolStripButton");

            this.mPluginVisibleToolStripButton.Click += new System.EventHandler(this.mPluginVisibleToolStripButton_Click);
            // 
            // chartOptionsToolStripTabItem
            // 
            this.chartOptionsToolStripTabItem.Name = "chartOptionsToolStripTabItem";
            this.chartOptionsToolStripTabItem.Panel.Controls.Add(this.chartAlarmsToolStripEx);
            this.chartOptionsToolStripTabItem.Panel.Controls.Add(this.chartPropertiesToolStripEx);
            this.chartOptionsToolStripTabItem.Panel.Controls.Add(this.chartLegendToolStripEx);
            this.chartOptionsToolStripTabItem.Panel.Controls.Add(this.chartColorToolStripEx);
            this.chartOptionsToolStripTabItem.Panel.Controls.Add(this.chartPointLabelToolStripEx);
            this.chartOptionsToolStripTabItem.Panel.Controls.Add(this.chartTypeToolStripEx);
            this.chartOptionsToolStripTabItem.Panel.Name = "ribbonPanel6";
            this.chartOptionsToolStripTabItem.Panel.ScrollPosition = 0;
            resources.ApplyResources(this.chartOptionsToolStripTabItem.Panel, "ribbonControlAdv1.ribbonPanel6");
            this.chartOptionsToolStripTabItem.Position = 5;
            base.SetShortcut(chartOptionsToolStripTabItem, System.Windows.Forms.Keys.None);
            resources.ApplyResources(this.chartOptionsToolStripTabItem, "chartOptionsToolStripTabItem");
            // 
            // chartAlarmsToolStripEx
            // 
            resources.ApplyResources(this.chartAlarmsToolStripEx, "chartAlarmsToolStripEx");
            this.chartAlarmsToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chartAlarmsToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.chartAlarmsToolStripEx.Image = null;
            this.chartAlarmsToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chartClearAlarmsToolStripButton,
            this.chartSetAlarmsToolStripButton});
            this.chartAlarmsToolStripEx.Name = "chartAlarmsToolStripEx";
            this.chartAlarmsToolStripEx.Office12Mode = false;
            this.chartAlarmsToolStripEx.ShowLauncher = false;
            // 
            // chartClearAlarmsToolStripButton
            // 
            this.chartClearAlarmsToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.AditorStop));
            resources.ApplyResources(this.chartClearAlarmsToolStripButton, "chartClearAlarmsToolStripButton");
            this.chartClearAlarmsToolStripButton.Name = "chartClearAlarmsToolStripButton";
            base.SetShortcut(chartClearAlarmsToolStripButton, System.Windows.Forms.Keys.None);
            this.chartClearAlarmsToolStripButton.Click += new System.EventHandler(this.ClearChartAlarms_Click);
            // 
            // chartSetAlarmsToolStripButton
            // 
            this.chartSetAlarmsToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.AditorStart));
            resources.ApplyResources(this.chartSetAlarmsToolStripButton, "chartSetAlarmsToolStripButton");
            this.chartSetAlarmsToolStripButton.Name = "chartSetAlarmsToolStripButton";
            base.SetShortcut(chartSetAlarmsToolStripButton, System.Windows.Forms.Keys.None);
            this.chartSetAlarmsToolStripButton.Click += new System.EventHandler(this.SetChartAlarms_Click);
            // 
            // chartPropertiesToolStripEx
            // 
            resources.ApplyResources(this.chartPropertiesToolStripEx, "chartPropertiesToolStripEx");
            this.chartPropertiesToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chartPropertiesToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.chartPropertiesToolStripEx.Image = null;
            this.chartPropertiesToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chartPropertiesToolStripButton});
            this.chartPropertiesToolStripEx.Name = "chartPropertiesToolStripEx";
            this.chartPropertiesToolStripEx.Office12Mode = false;
            this.chartPropertiesToolStripEx.ShowLauncher = false;
            // 
            // chartPropertiesToolStripButton
            // 
            this.chartPropertiesToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Properties));
            resources.ApplyResources(this.chartPropertiesToolStripButton, "chartPropertiesToolStripButton");
            this.chartPropertiesToolStripButton.Name = "chartPropertiesToolStripButton";
            base.SetShortcut(chartPropertiesToolStripButton, System.Windows.Forms.Keys.None);
            this.chartPropertiesToolStripButton.Click += new System.EventHandler(this.ChartProperties_Click);
            // 
            // chartLegendToolStripEx
            // 
            resources.ApplyResources(this.chartLegendToolStripEx, "chartLegendToolStripEx");
            this.chartLegendToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chartLegendToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.chartLegendToolStripEx.Image = null;
            this.chartLegendToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chartLegendEnabledToolStripButton,
            this.chartLegendPositionToolStripGallery});
            this.chartLegendToolStripEx.Name = "chartLegendToolStripEx";
            this.chartLegendToolStripEx.Office12Mode = false;
            this.chartLegendToolStripEx.ShowLauncher = false;
            // 
            // chartLegendEnabledToolStripButton
            // 
            this.chartLegendEnabledToolStripButton.CheckOnClick = true;
            this.chartLegendEnabledToolStripButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Type));
            resources.ApplyResources(this.chartLegendEnabledToolStripButton, "chartLegendEnabledToolStripButton");
            this.chartLegendEnabledToolStripButton.Name = "chartLegendEnabledToolStripButton";
            base.SetShortcut(chartLegendEnabledToolStripButton, System.Windows.Forms.Keys.None);
            this.chartLegendEnabledToolStripButton.Click += new System.EventHandler(this.ChartLegendEnabled_Click);
            // 
            // chartLegendPositionToolStripGallery
            // 
            this.chartLegendPositionToolStripGallery.BorderStyle = Syncfusion.Windows.Forms.Tools.ToolstripGalleryBorderStyle.None;
            this.chartLegendPositionToolStripGallery.CaptionText = "";
            this.chartLegendPositionToolStripGallery.Dimensions = new System.Drawing.Size(2, 2);
            this.chartLegendPositionToolStripGallery.DropDownMinimumSize = new System.Drawing.Size(160, 155);
            this.chartLegendPositionToolStripGallery.ItemBackColor = System.Drawing.Color.Empty;
            this.chartLegendPositionToolStripGallery.ItemImageSize = new System.Drawing.Size(15, 15);
            this.chartLegendPositionToolStripGallery.ItemPadding = new System.Windows.Forms.Padding(1);
            toolStripGalleryItem1.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_west));
            toolStripGalleryItem1.Tag = "Left";
            resources.ApplyResources(toolStripGalleryItem1, "toolStripGalleryItem1");
            toolStripGalleryItem1.ToolTipText = "";
            toolStripGalleryItem2.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_east));
            toolStripGalleryItem2.Tag = "Right";
            resources.ApplyResources(toolStripGalleryItem2, "toolStripGalleryItem2");
            toolStripGalleryItem2.ToolTipText = "";
            toolStripGalleryItem3.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_north));
            toolStripGalleryItem3.Tag = "Top";
            resources.ApplyResources(toolStripGalleryItem3, "toolStripGalleryItem3");
            toolStripGalleryItem3.ToolTipText = "";
            toolStripGalleryItem4.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_south));
            toolStripGalleryItem4.Tag = "Bottom";
            resources.ApplyResources(toolStripGalleryItem4, "toolStripGalleryItem4");
            toolStripGalleryItem4.ToolTipText = "";

            this.chartLegendPositionToolStripGallery.Items.Add(toolStripGalleryItem1);
            this.chartLegendPositionToolStripGallery.Items.Add(toolStripGalleryItem2);
            this.chartLegendPositionToolStripGallery.Items.Add(toolStripGalleryItem3);
            this.chartLegendPositionToolStripGallery.Items.Add(toolStripGalleryItem4);
            this.chartLegendPositionToolStripGallery.ItemSize = new System.Drawing.Size(60, 34);
            this.chartLegendPositionToolStripGallery.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.chartLegendPositionToolStripGallery.Name = "chartLegendPositionToolStripGallery";
            base.SetShortcut(chartLegendPositionToolStripGallery, System.Windows.Forms.Keys.None);
            this.chartLegendPositionToolStripGallery.ShowToolTip = true;
            resources.ApplyResources(this.chartLegendPositionToolStripGallery, "chartLegendPositionToolStripGallery");
            this.chartLegendPositionToolStripGallery.GalleryItemClicked += new Syncfusion.Windows.Forms.Tools.ToolStripGalleryItemEventHandler(this.ChartLegendPosition_Click);
            // 
            // chartColorToolStripEx
            // 
            resources.ApplyResources(this.chartColorToolStripEx, "chartColorToolStripEx");
            this.chartColorToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chartColorToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.chartColorToolStripEx.Image = null;
            this.chartColorToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chartColorToolStripDropDownButton});
            this.chartColorToolStripEx.Name = "chartColorToolStripEx";
            this.chartColorToolStripEx.Office12Mode = false;
            this.chartColorToolStripEx.ShowLauncher = false;
            // 
            // chartColorToolStripDropDownButton
            // 
            this.chartColorToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.chartColorToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.default1ToolStripMenuItem,
            this.default2ToolStripMenuItem,
            this.redToolStripMenuItem,
            this.blueToolStripMenuItem,
            this.greenToolStripMenuItem,
            this.violetToolStripMenuItem,
            this.grayToolStripMenuItem,
            this.aquaToolStripMenuItem,
            this.orangeToolStripMenuItem,
            this.darkShadesToolStripMenuItem,
            this.caravanToolStripMenuItem,
            this.picassoToolStripMenuItem,
            this.dullShadesToolStripMenuItem,
            this.sandyShadesToolStripMenuItem,
            this.spiderWebToolStripMenuItem,
            this.candleLightToolStripMenuItem});
            this.chartColorToolStripDropDownButton.Image = ((System.Drawing.Image)(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.colors));
            resources.ApplyResources(this.chartColorToolStripDropDownButton, "chartColorToolStripDropDownButton");
            this.chartColorToolStripDropDownButton.Name = "chartColorToolStripDropDownButton";
            base.SetShortcut(chartColorToolStripDropDownButton, System.Windows.Forms.Keys.None);
            // 
            // default1ToolStripMenuItem
            // 
            resources.ApplyResources(this.default1ToolStripMenuItem, "default1ToolStripMenuItem");
            this.default1ToolStripMenuItem.Name = "default1ToolStripMenuItem";
            base.SetShortcut(default1ToolStripMenuItem, System.Windows.Forms.Keys.None);
            this.default1ToolStripMenuItem.Click += new System.EventHandler(this.ChartColor_Click);
            // 
            // default2ToolStripMenuItem
            // 
            resources.ApplyResources(this.default2ToolStripMenuItem, "default2ToolStripMenuItem");
            this.default2ToolStripMenuItem.Name = "default2ToolStripMenuItem";
            base.SetShortcut(default2ToolStripMenuItem, System.Windows.Forms.Keys.None);
            this.default2ToolStripMenuItem.Click += new System.EventHandler(this.ChartColor_Click);
            // 
            // redToolStripMenuItem
            // 
            resources.ApplyResources(this.redToolStripMenuItem, "redToolStripMenuItem");
            this.redToolStripMenuItem.Name = "redToolStripMenuItem";
            base.SetShortcut(redToolStripMenuItem, System.Windows.Forms.Keys.None);
            this.redToolStripMenuItem.Click += new System.EventHandler(this.ChartColor_Click);
            // 
            // blueToolStripMenuItem
            // 
            resources.ApplyResources(this.blueToolStripMenuItem, "blueToolStripMenuItem");
            this.blueToolStripMenuItem.Name = "blueToolStripMenuItem";
            base.SetShortcut(blueToolStripMenuItem, System.Windows.Forms.Keys.None);
            this.blueToolStripMenuItem.Click += new System.EventHandler(this.ChartColor_Click);
            // 
            // greenToolStripMenuItem
            // 
            resources.ApplyResources(this.greenToolStripMenuItem, "greenToolStripMenuItem");
            this.greenToolStripMenuItem.Name = "greenToolStripMenuItem";
        }
    }
}
